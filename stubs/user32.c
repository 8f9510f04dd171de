/* Stand-in for the one user32.dll call that Main makes, GetAsyncKeyState, built into
   libuser32.so for Mono. It answers from the X server's keyboard state for the keys that Main
   asks about, 16 (Shift) and 17 (Control), left or right: 0x8000 when held, else 0. */
#include <X11/Xlib.h>
#include <X11/keysym.h>

static Display *display;

static int held(const char *keys, KeySym sym)
{
    KeyCode code = XKeysymToKeycode(display, sym);
    return code != 0 && (keys[code / 8] & (1 << (code % 8)));
}

short GetAsyncKeyState(int key)
{
    char keys[32];

    if (display == NULL)
        display = XOpenDisplay(NULL);
    if (display == NULL)
        return 0;

    XQueryKeymap(display, keys);

    if (key == 16)
        return held(keys, XK_Shift_L) || held(keys, XK_Shift_R) ? (short)0x8000 : 0;
    if (key == 17)
        return held(keys, XK_Control_L) || held(keys, XK_Control_R) ? (short)0x8000 : 0;
    return 0;
}
