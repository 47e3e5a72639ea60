namespace Alvorio.WPF.ZaoJia.Interface
{
    /// <summary>
    /// Application-wide objects and application parts (named as in 090's Interface.EnumApplication, so
    /// ComposeFactoryExtension can map one to the other by name). Members are those the callers name.
    /// </summary>
    public enum EnumApplication
    {
        MainWindow,
        FileUpdater,
        StartUp,
        NotRecord,
        RIBBON_CONTROL,
        QDTZ_WINDOW,
        menuItem,
        Azfy,
        Azfy09XS,
        Csfy07YL,
        Csfy09XS,
        Dxjx,
        GdAzfy,
        Gddnsg,
        Gdhdgc,
        LnAzfy,
        SptCl,
        Ybsj
    }
}
