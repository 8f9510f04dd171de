/* Stand-in for the shell32.dll calls of Main's refreshDesktop, built into libshell32.so for Mono.
   This desktop has nothing to refresh: the folder location is a null pidl and the change
   notification does nothing. */
#include <stddef.h>

unsigned int SHGetSpecialFolderLocation(void *hWnd, int nFolder, void **pidl)
{
    *pidl = NULL;
    return 0;
}

void SHChangeNotify(int wEventId, unsigned int uFlags, void *dwItem1, void *dwItem2)
{
}
