// Own code written for the build: the dialogs the settlement project page (XmPageViewModel_Jssh) opens and no part
// holds, in their plainest working form, written from that caller: importing a project (from the menu or the tree,
// into the project), renaming a node, the resource-detail window, the resource-file tree and the scheme dialog.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    /// <summary>Imports a project into the settlement file: started from the menu or the tree (an EnumImport name).</summary>
    public class ImportGc_Jssh : Window
    {
        public ImportGc_Jssh(string from) : this(from, null)
        {
        }

        public ImportGc_Jssh(XmProject_Data xm) : this(EnumImport.Tree.ToString(), xm)
        {
        }

        public ImportGc_Jssh(string from, XmProject_Data xm)
        {
            From = from;
            Xm = xm;
            Title = "导入工程";
            Width = 480;
            Height = 320;
        }

        public string From { get; private set; }
        public XmProject_Data Xm { get; private set; }
    }

    /// <summary>Renames (换名) the tree node Wbsguid.</summary>
    public class JsshHl : Window
    {
        public JsshHl()
        {
            Title = "重命名";
            Width = 360;
            Height = 160;
        }

        public Guid Wbsguid { get; set; }
    }

    /// <summary>Shows the resource details of a view model.</summary>
    public class RcjMxWindow : Window
    {
        public void Open(object viewModel)
        {
            DataContext = viewModel;
            Title = "人材机明细";
            ShowDialog();
        }
    }

    /// <summary>The tree of the resource files; SelectGuid is the selected file's key.</summary>
    public class ResourseTreeView : TreeView
    {
        public string SelectGuid { get; set; }
    }
}

namespace Alvorio.WPF.ZaoJia.Jssh.ViewModel.View
{
    /// <summary>Creates the settlement dialogs.</summary>
    public static class ZaoJiaView_Jssh
    {
        /// <summary>The dialog of the command, listing the given settlement-program rows.</summary>
        public static Window FactoryJsshCreate(EnumFileCommand command, List<ZaoJia_GC_Zalremex> rows)
        {
            return new Window
            {
                Title = command.ToString(),
                Width = 640,
                Height = 480,
                Content = new DataGrid { ItemsSource = (IEnumerable)rows ?? new List<ZaoJia_GC_Zalremex>() }
            };
        }
    }
}
