// Own code written for the build: another version's main window, as its project-information grid (ZaoJia_GC_Gcxx)
// reads it: the project-tree item clicked (V_ClickItem), whose property sheet the grid edits, and the project view
// (V_XmView1) with its tree's selected item and the winning-bid label. No part holds it; this program's main window is
// the province's MainWindow_Hun, so nothing shows this one.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Alvorio.Provice.ZenbeNo.ViewModel.Gcxx;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.View
{
    public class ZaoJiaMainWindow : Window
    {
        public XmTreeNode V_ClickItem { get; set; }
        public XmView V_XmView1 { get; } = new XmView();
    }

    /// <summary>An item of the project tree: its property sheet (category → fields), construction unit and tax method.</summary>
    public class XmTreeNode
    {
        public Dictionary<string, List<_Property>> Property { get; set; } = new Dictionary<string, List<_Property>>();
        public string Jsdw { get; set; }
        public string Jsfs { get; private set; }

        /// <summary>Takes the tax method chosen for this item.</summary>
        public void ChangeJsfs(ZaoJia_GC_Gcxx.MyEnumYgzJsfs jsfs)
        {
            Jsfs = jsfs == null ? null : jsfs.Value;
        }
    }

    public class XmView
    {
        public XmTreeView MyTreeView { get; } = new XmTreeView();
        public TextBlock Zbj { get; } = new TextBlock();
    }

    public class XmTreeView
    {
        public XmTreeControl myTreeView { get; } = new XmTreeControl();
    }

    public class XmTreeControl
    {
        public XmTreeNode SelectedItem { get; set; }
    }
}

namespace Alvorio.Provice.ZenbeNo.ViewModel
{
    /// <summary>A project item of the tree, with its winning-bid amount.</summary>
    public class Project : Alvorio.WPF.ZaoJia.View.XmTreeNode
    {
        public double Dhje { get; set; }
    }
}
