namespace AlvorioWinLib.Common.Enum
{
    /// <summary>
    /// Where a module's form opens (written from its callers). The parts name the
    /// same four places under several spellings; each spelling is kept as another name of the value
    /// the main windows handle (080's frmHomeTab: TAB, DIALOG, MAIN, OutBrower; frmHomePro: _blank_New
    /// as a dialog, anything else in the main panel).
    /// </summary>
    public enum FormTarget
    {
        /// <summary>In a tab of the main window (the default).</summary>
        TAB = 0,
        Tab = TAB,
        TabPage = TAB,
        TragetTab = TAB,
        Self = TAB,
        新界面 = TAB,

        /// <summary>As a modal dialog.</summary>
        DIALOG = 1,
        Dialog = DIALOG,
        ModelDialog = DIALOG,
        SubModal = DIALOG,
        Dialog_Small = DIALOG,
        Dialog_Big = DIALOG,
        TragetPopUp = DIALOG,
        _blank = DIALOG,
        _blank_New = DIALOG,

        /// <summary>In place of the main window's content.</summary>
        MAIN = 2,
        Main = MAIN,
        MainForm = MAIN,
        MDIChildForm = MAIN,
        Home = MAIN,
        ContentPanel = MAIN,
        TragetWigetHome = MAIN,
        当前界面 = MAIN,

        /// <summary>In the system's web browser.</summary>
        OutBrower = 3,
        Browser = OutBrower,
        Blank = OutBrower,
        TragetExternalBrowser = OutBrower,

        /// <summary>In a frame of its own (advertising boxes).</summary>
        boxed = 4,
    }
}
