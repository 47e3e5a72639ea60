// Own code written for the build: the members 089's unit-summary editor (CostGroup/GchzView) uses of the page's view
// model: the tree it edits (DwhzList), the helper that reads and writes a tree row's text (ExtraObject), the
// control-price factor tab, reload and save of the summary; no part holds them.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using Alvorio.WPF.ZaoJia.Core.Controls;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.ViewModel.Gchz
{
    public partial class GchzViewModel
    {
        private Visibility _ucKzjShow = Visibility.Collapsed;

        public GchzExtraObject ExtraObject { get; } = new GchzExtraObject();

        /// <summary>The summary tree the editor shows.</summary>
        public ObservableCollection<TreeRow> DwhzList { get; set; } = new ObservableCollection<TreeRow>();

        /// <summary>Whether the control-price factor tab (控制价系数) shows.</summary>
        public Visibility UC_kzj_show
        {
            get { return _ucKzjShow; }
            set { _ucKzjShow = value; OnPropertyChanged("UC_kzj_show"); }
        }

        public bool IsHaveKzjData { get; set; }

        /// <summary>The id of the project the summary belongs to (the unit project's guid).</summary>
        public string MainID { get { return Guid; } }

        public GchzSysException SysException { get; } = new GchzSysException();

        /// <summary>Reads the control-price factor categories: the unit project's fee rates.</summary>
        public void ExGetKzjFlList()
        {
            Work_Load(null);
        }

        /// <summary>Reloads the summary of the unit project (载入汇总表).</summary>
        public void LoadGchz()
        {
            Work_Load(null);
        }

        /// <summary>Saves the summary tree as an XML file named after the project id, in the working folder (保存汇总表).</summary>
        public void ExportXmlGchzb(string mainId)
        {
            var root = new XElement("Gchzb", new XAttribute("MainID", mainId ?? ""),
                DwhzList.Select(t => new XElement("Dwhz", new XAttribute("Depth", t.Depth), new XAttribute("MC", t.MC ?? ""))));
            root.Save(Path.Combine(Environment.CurrentDirectory, (string.IsNullOrEmpty(mainId) ? "Gchzb" : mainId) + ".xml"));
        }
    }

    /// <summary>Runs a step of the page and shows its error instead of passing it on.</summary>
    public class GchzSysException
    {
        public void RunActionFuncSingleWithTips(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }

    /// <summary>Reads and writes the text of the summary tree's rows.</summary>
    public class GchzExtraObject
    {
        public object ItemSource { get; set; }

        public GchzKzjFlGrid UC_KzjFlFgrid { get; } = new GchzKzjFlGrid();

        /// <summary>Whether the row is a child item (it has a parent item).</summary>
        public bool IsChildNode(C1.WPF.FlexGrid.Row row)
        {
            return row != null && row.DataItem is TreeRow t && t.Parent != null;
        }

        /// <summary>The text of a leaf row.</summary>
        public void SetLeafNodeDwhzPlainText(C1.WPF.FlexGrid.Row row, out string context)
        {
            context = row.DataItem is TreeRow t ? t.MC ?? "" : "";
        }

        /// <summary>The text of a parent row.</summary>
        public void SetParentNodeDwhzPlainText(C1.WPF.FlexGrid.Row row, out string context)
        {
            context = row.DataItem is TreeRow t ? t.MC ?? "" : "";
        }

        /// <summary>Writes the text back into a leaf row: its number text, then the text it held; huanhang counts the
        /// line breaks of the text.</summary>
        public void SetLeafNodeDwhzPlainText(C1.WPF.FlexGrid.Row row, out int huanhang, string context, string numberText)
        {
            context = context ?? "";
            huanhang = context.Count(c => c == '\r');
            if (row.DataItem is TreeRow t)
                t.MC = string.IsNullOrEmpty(context) ? numberText : numberText + context;
        }
    }

    /// <summary>The control-price factor grid's category selection.</summary>
    public class GchzKzjFlGrid
    {
        /// <summary>The selected factor category row.</summary>
        public int SelectedFl { get; private set; } = -1;

        /// <summary>The selected control-price category row.</summary>
        public int SelectedKzjFl { get; private set; } = -1;

        public void FgFl_SelectionChanged(object sender, CellRangeEventArgs e)
        {
            FgFl_SelectionChanged(e.Row);
        }

        public void FgFl_SelectionChanged(int row)
        {
            SelectedFl = row;
        }

        public void FgFl_KzjSelectionChanged(int row)
        {
            SelectedKzjFl = row;
        }
    }
}
