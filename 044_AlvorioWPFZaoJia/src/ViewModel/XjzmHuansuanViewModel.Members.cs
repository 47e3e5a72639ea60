// Own code written for the build: the unit project's main view (GCDWGJmainview) model that XjzmHuansuanViewModel
// reads the open project from, and the page's shared data and undo log that its Dispose releases; no part holds them.
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    /// <summary>The unit project's main view model: the project it shows is the program's open one.</summary>
    public class GCDWGJmainviewViewModel : ModelBase
    {
        /// <summary>The open project's data (an XmProject_Data), or null when none is open.</summary>
        public object ObjLCB_Project
        {
            get
            {
                Interface.IXM xm = CommonClass.getCurrentProject();
                return xm == null ? null : xm.xmObj;
            }
        }
    }

    public partial class XjzmHuansuanViewModel
    {
        /// <summary>The data the page shares with its grid.</summary>
        protected object CommonData;
        /// <summary>The page's undo log.</summary>
        protected UndoRedo undoRedo;
    }
}
