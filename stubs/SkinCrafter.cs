// Stand-in for the SkinCrafter skinning library (DMSoft), a renderer that is not rebuilt here:
// it paints no skin, and every member does nothing. Only the members that Program and Main call.
namespace DMSoft
{
    public class SkinCrafter
    {
        public static void Init() { }

        public static void Terminate() { }

        public void InitLicenKeys(string name, string site, string mail, string key) { }

        public void InitDecoration(bool decorate) { }

        public void LoadSkinFromFile(string path) { }

        public void IncludeWnd(int hWnd, bool children) { }

        public void ExcludeWnd(int hWnd, bool children) { }

        public void ApplySkin() { }
    }
}
