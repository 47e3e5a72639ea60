// Own code written for the build: the program-wide state the print window (PrintView) clears when it closes: the
// open print window, the open report's page state (GlobalData.XmData) and the ribbon's inventory tab
// (RibbonHelper). Only the members it uses.
using ActiproSoftware.Windows.Controls.Ribbon;

namespace Alvorio.WPF.ZaoJia.Print
{
    public static class GlobalData
    {
        /// <summary>The print window that is open, or null.</summary>
        public static PrintView currPrintView;

        /// <summary>The state of the report open in the print window.</summary>
        public static PrintXmData XmData = new PrintXmData();
    }

    /// <summary>What the print window has open: the page view, the report file and whether several pages are open.</summary>
    public class PrintXmData
    {
        public string FacadePageViewName { get; set; }
        public string RtsFullPath { get; set; }
        public bool IsMultipageOpened { get; set; }
    }

    public static class RibbonHelper
    {
        /// <summary>The ribbon's inventory (清单) tab, enabled while a report is open; null until the ribbon sets it.</summary>
        public static RibbonTabItem InventoryTabItem { get; set; }
    }
}
