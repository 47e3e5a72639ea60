namespace Alvorio.WPF.ZaoJia.Interface
{
    /// <summary>
    /// Application-wide objects and application parts (the same members as 090's Interface.EnumApplication,
    /// so ComposeFactoryExtension can map one to the other by name). Members are those the callers name.
    /// </summary>
    public enum EnumApplication
    {
        MainWindow,
        MainWindowView,
        MainWindowViewModel,
        FileUpdater,
        FileConfigUpdate,
        StartUp,
        StartUpFunctions,
        ZaoJia,
        MdEmbed,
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
