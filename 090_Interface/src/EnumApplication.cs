namespace Interface
{
    /// <summary>
    /// Application-wide objects the compose factory creates once and hands out (IComposeFactory.GetApplicationData),
    /// and the application parts a message or a view belongs to. Members are those the callers name.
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
