namespace IMGManager
{
    /// <summary>
    /// Values for Main's shell32 calls, at their Windows values; only the members that Main uses.
    /// </summary>
    public enum CSIDL
    {
        CSIDL_DESKTOP = 0x0000
    }

    public enum HChangeNotifyEventID
    {
        SHCNE_UPDATEDIR = 0x00001000
    }

    public enum HChangeNotifyFlags
    {
        SHCNF_IDLIST = 0x0000
    }
}
