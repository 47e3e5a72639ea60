// Own code written for the build: the state and helpers of the settlement project page's view model
// (XmPageViewModel_Jssh) that its file and its view call and no part holds, written from those callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Jssh.ViewModel
{
    public partial class XmPageViewModel_Jssh
    {
        /// <summary>The page's view.</summary>
        public global::Interface.IView View { get; set; }
        /// <summary>The values handed to the page.</summary>
        public Dictionary<string, object> TransParameters { get; set; }
        /// <summary>The project node whose information the page shows.</summary>
        public ZaoJia_Property XmxxInfo { get; set; }
        /// <summary>The groups of the summary grid.</summary>
        public ObservableCollection<object> RcjGroupInfo { get; } = new ObservableCollection<object>();
        /// <summary>The project the page's imports go into.</summary>
        public XmProject_Data XmSet { get; set; }

        /// <summary>The kind of file open: a settlement file or a resource file.</summary>
        public EnumLxEpt FileLx { get; set; }
        /// <summary>The selected tree node.</summary>
        public FileInfo tree_SelInfo_CurSel { get; set; }
        public string TreeFileName { get; set; }
        public string StrJsshID { get; set; }
        public string StrJsshXxjID { get; set; }
        /// <summary>The assembly (组装) whose layers are applied to other nodes.</summary>
        public Guid Assembly { get; set; }

        /// <summary>The rows of the scheme grid, the resource rows, and the rows copied in their stored order.</summary>
        public ObservableCollection<StrcutRcjHz> RcjHz { get; set; } = new ObservableCollection<StrcutRcjHz>();
        public ObservableCollection<StrcutRcjHz> Rcj { get; set; } = new ObservableCollection<StrcutRcjHz>();
        public ObservableCollection<StrcutRcjHz> CopyRcjHzList { get; set; }
        /// <summary>The scheme row followed by the resource node.</summary>
        public StrcutRcjHz Zalremex { get; set; }
        /// <summary>The selected cells of the settlement grid, and the selection's scheme list and node.</summary>
        public List<StructCeil> XmJsshMxList { get; set; } = new List<StructCeil>();
        public StructCeil XmJsshMxList_St { get; set; } = new StructCeil();
        public List<ZaoJia_GC_Zalremex> tcj_pz_HZsheets { get; set; }
        public string tcj_pz_lType { get; set; }
        /// <summary>The selected settlement type.</summary>
        public string Wbslx { get; set; }
        /// <summary>The current scheme, as library\name (empty when none is chosen).</summary>
        public string ZalremexPath { get; set; }
        public string ztflag { get; set; }
        /// <summary>The grid of the selected scheme's rows (row 0 the scheme's header).</summary>
        public C1FlexGrid CurrJsshRCJ { get; set; }
        private ResourseTreeView resourseTree;
        private RcjMxWindow rcjMxWindow;

        /// <summary>The tree of the resource files (made when first read).</summary>
        public ResourseTreeView uiTreeViewResourse
        {
            get { return resourseTree ?? (resourseTree = new ResourseTreeView()); }
            set { resourseTree = value; }
        }

        /// <summary>The resource-detail window (made when first opened).</summary>
        public RcjMxWindow tcj_pz_RcjMxWindow
        {
            get { return rcjMxWindow ?? (rcjMxWindow = new RcjMxWindow()); }
        }
        public object tcj_pz_viewmodel { get; set; }

        /// <summary>Starts the page's lists empty.</summary>
        public void Init(object arg)
        {
            RcjHz = new ObservableCollection<StrcutRcjHz>();
            Rcj = new ObservableCollection<StrcutRcjHz>();
            XmJsshMxList = new List<StructCeil>();
            tcj_pz_viewmodel = this;
        }

        /// <summary>Reads the main materials' consumption of the opened project. The settlement page keeps no main
        /// materials, so there is nothing to read.</summary>
        public void GetZbclXhl()
        {
        }

        /// <summary>Loads a settlement file as the plain project page does.</summary>
        protected void LoadDataBase(string guid)
        {
            base.LoadData(guid);
        }

        /// <summary>Adds a scheme's summary rows to the resource rows (one row of the sheet itself when it stores none).</summary>
        protected void Zalremex2(ZaoJia_GC_Zalremex sheet, List<StrcutRcjHz> rows, ZaoJia_Property gc)
        {
            foreach (StrcutRcjHz row in rows ?? new List<StrcutRcjHz> { SchemeContentVM.GetStrcutRcjHz(sheet, true) })
            {
                Rcj.Add(row);
            }
        }

        /// <summary>Closes the page's file.</summary>
        protected void PageFileClose()
        {
            Application_Static.Processor.Handle(1, EnumFileCommand.PageFileClose, TreeFileName);
        }

        /// <summary>Makes the named scheme of the library the current one.</summary>
        protected void SetCurrZalremex(string name, string library)
        {
            ZalremexPath = library + "\\" + name;
        }

        /// <summary>The key of the selected tree node, copied for pasting.</summary>
        protected string Copyorpastegc()
        {
            return tree_SelInfo_CurSel == null ? null : tree_SelInfo_CurSel.guid;
        }

        /// <summary>Applies the node's scheme to the file's other works.</summary>
        protected void ApplyToOtherWorks(FileInfo node)
        {
            Application_Static.Processor.Handle(1, EnumFileCommand.ApplyScheme, TreeFileName, node.guid, node.pid);
        }

        /// <summary>Reads an area statement: runs it and takes its second column (the value) as a number, 0 when it
        /// gives none.</summary>
        public static class Calculation
        {
            public static double ReadCalculation(string sql, SqlHelper helper)
            {
                DataTable dt = helper.GetDataTable(sql);
                double value;
                return dt.Rows.Count > 0 && dt.Columns.Count > 1
                    && double.TryParse(Convert.ToString(dt.Rows[0][1], CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
            }
        }

        /// <summary>The evaluator of a [..] expression in an area text.</summary>
        public static class Delegate
        {
            public static readonly Func<string, string> exedelegate = text =>
                Convert.ToString(new DataTable().Compute(text, null), CultureInfo.InvariantCulture);
        }
    }
}
