/*
 * A WinForms user control that lets the user build a list of doc/docx files and pick one of three
 * option groups through the radioZBWJ, radioGCLX and radioZDY buttons. On load it takes the file
 * list from SourceForm, saves a copy and sizes panels in proportion to mainPanel1. It also sets up
 * the open-file dialog, builds the grid columns, binds the data and looks up applicationguid. A
 * config string then hides or moves the radio buttons. SourceForm and TBContext must be set before
 * Load runs, because Load uses both of them directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.@global;
using DSkin;
using DSkin.Forms;
using DSkin.Controls;
using TalreNex;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using TalreNex.Template;
namespace TorveRex.Pro.ProForm.DocumentOptimize
{
    public partial class CtrChooseFileNew : DSkinUserControl
    {
        public TBContext TBContext;
        /// <summary>
        /// Supplies lstFile and dicDW on load, and is told about step status after a row is
        /// deleted.
        /// </summary>
        public frmDocumentOptimize SourceForm;
        /// <summary>
        /// Load creates this folder if it does not exist.
        /// </summary>
        public string TemplateFilePath;
        public String AnBiaoTemplateFilePath;
        /// <summary>
        /// mainPanel_SizeChanged passes this path or the GCLX one, depending on the checked radio;
        /// the ZDY branch passes an empty path instead of ZDYAnBiaoPath.
        /// </summary>
        public string ZBWJAnBiaoPath;
        public string GCLXAnBiaoPath;
        public string ZDYAnBiaoPath;
        /// <summary>
        /// Left unchanged unless Load finds a type "7" application that has a child with
        /// workflowcode "100".
        /// </summary>
        public string applicationguid;

        private string selFilePath = "";
        /// <summary>
        /// Load sets this to "doc,docx" and shows it in lblFilter.
        /// </summary>
        private string selFileFileter = "";
        /// <summary>
        /// When SourceForm.lstFile is non-null this is the same list object, so deleting from the
        /// grid also changes the form's list.
        /// </summary>
        public List<FileInfoEntity> FileLists;
        /// <summary>
        /// A new list that holds the same entity references as FileLists did at load time; later
        /// changes to the list do not affect it, but changes to the entities do.
        /// </summary>
        public List<FileInfoEntity> OldFileLists;
        public event EventHandler btnNextClick;
        private frmTabHomeBase m_parentForm;

        public frmTabHomeBase parentForm
        {
            get { return m_parentForm; }
            set { m_parentForm = value; }
        }

        public string iniPath = Application.StartupPath + @"\System\Bizlogic.ini";
        public List<CheckMenu1> ZBWJaniBiaoMenuList = new List<CheckMenu1>();
        public List<CheckMenu1> GCLXaniBiaoMenuList = new List<CheckMenu1>();
        public List<CheckMenu1> ZDYaniBiaoMenuList = new List<CheckMenu1>();

        private System.ComponentModel.IContainer components;
        protected DSkinPanel bottomPanel;
        public BlueButton btnNext;
        protected DSkinPanel mainPanel1;
        protected DSkinPanel pnlRContent;
        protected DSkinPanel pnlIntro;
        protected DSkinLabel lblTitleFunIntro;
        protected DSkinLabel lblR;
        protected DSkinPanel PanelLTop;
        protected DSkinGroupBox dSkinGroupBox2;
        protected DSkinRadioButton radioGCLX;
        protected DSkinRadioButton radioZBWJ;
        protected DSkinRadioButton radioZDY;
        protected DSkinLabel dSkinLabel4;
        protected DSkinTabControl dSkinTabControl1;
        protected DSkinTabPage dSkinTabPage1;
        protected DSkinPanel PanelZBWJ;
        protected OrangeLabel lblFileSuffix;
        protected WhiteBlueButton btnSelectFile;
        protected DSkinLabel lblZBWj;
        protected DSkinLabel lblSelectFile;
        protected DSkinTabPage dSkinTabPage2;
        protected DSkinPanel PanelGCLX;
        protected DSkinLabel lableProjectType;
        protected DSkinLabel lableXiaQu;
        protected DSkinTabPage dSkinTabPage3;
        protected DSkinLabel lblZDY;
        protected DSkinPanel dSkinPanel2;
        protected DSkinPanel pnlLContent;
        protected DSkinPanel pnlSelectFile;
        protected DSkinPanel dSkinPanel1;
        protected WhiteBlueButton btnAddFile;
        protected DSkinLabel lblTitleUpFile;
        protected DSkinLabel lblL;
        protected DSkinLabel lblTipInfo;
        protected DSkinLabel lblSelFileName;
        protected DSkinHtmlLabel htmLblIntro;
        protected DSkinLabel lblFilter;
        protected DSkinPictureBox picUp;
        protected NormalGridList gridFileList;
        protected DSkinButton btnEditZDY;
        protected DSkinLabel lableGCLX;
        protected DropDownList ddlXiaQu;
        protected DropDownList ddlProjectType;
        protected DSkinLabel dSkinLabel1;
        protected DSkinPictureBox btnDelFile;
        protected DSkinPanel tipPanel;
        public BlueButton btnGetAnBiaoJson;
        protected OpenFileDialog openFileDialogBox;
        protected DSkinLabel lableShuoMing;
        protected DSkinPanel ZBWJPanelContent;
        protected DSkinLabel dSkinLabel2;
        protected DSkinLabel dSkinLabel3;
        protected DSkinLabel dSkinLabel5;
        protected DSkinLabel dSkinLabel6;
        protected DSkinPanel GCLXPanelContent;
        protected DSkinPanel ZDYPanelContent;
        protected DSkinLabel dSkinLabel7;
        protected DSkinLabel dSkinLabel8;
        protected DSkinLabel lblZDYtip;


        /// <summary>
        /// The dialog's FileOk is a cancelable event, so the shared handler can keep the dialog
        /// open.
        /// </summary>
        public CtrChooseFileNew()
        {
            InitializeComponent();
            openFileDialogBox.FileOk += new System.ComponentModel.CancelEventHandler(TorveRex.Bizlogic.ComFunction.FileDialog_FileOk);
        }

        public virtual void CtrChooseFileNew_Load(object sender, EventArgs e)
        {
            FileLists = SourceForm.lstFile;
            // A list created here is not written back to SourceForm.lstFile.
            if (FileLists == null)
            {
                FileLists = new List<FileInfoEntity>();
            }
            // Seeds the dictionary with two keys and empty values, but only when the form has none
            // yet.
            if (SourceForm.dicDW == null)
            {
                SourceForm.dicDW = new Dictionary<string, string>()
                {
                    {"标段（包）名称", "" },
                    {"招标单位", "" }
                };
            }

            OldFileLists = new List<FileInfoEntity>(FileLists);
            // The same ratios are reapplied on resize; for example, a 800x600 mainPanel1 gives
            // pnlLContent a width of 400 and the grid a height of 420.
            pnlLContent.Width = Convert.ToInt32(mainPanel1.Width * 0.5);
            gridFileList.Height = Convert.ToInt32(mainPanel1.Height*0.7);
            lblFileSuffix.Width = Convert.ToInt32(PanelZBWJ.Width * 0.6);
            lblSelectFile.Width = Convert.ToInt32(PanelZBWJ.Width * 0.8);

            selFileFileter = "doc,docx";
            lblFilter.Text = "选择" + selFileFileter + "文件";
            openFileDialogBox.Title = "选择文件";
            // Builds a dialog filter that starts with "文件(*." and takes the rest from
            // GetAllFileFilter for doc and docx.
            openFileDialogBox.Filter = "文件(*." + TBContext.BasicDB.GetAllFileFilter(new string[] { "doc", "docx" }, true, "");
            openFileDialogBox.FileName = "";
            lblFileSuffix.Text = "支持文件格式：" + TBContext.BasicDB.GetAllFileFilter(new string[] { "doc", "docx" }, true, "");
            // The columns must exist before RefreshGridData binds the list; each call to
            // SetGridFileList appends four more columns.
            SetGridFileList();
            RefreshGridData();

            // Only the first matching application and its first matching child are used.
            var list = TBContext.PrefectureInfo.applicationlist.FindAll(o => o.applicationtype == "7");
            if (list.Count > 0)
            {
                var list2 = list[0].childapplist.Where(x => x.workflowcode == "100").ToList();
                if (list2.Count > 0)
                {
                    applicationguid = list2[0].applicationguid;
                }
            }


            if (!Directory.Exists(TemplateFilePath))
            {
                Directory.CreateDirectory(TemplateFilePath);
            }

            // Substring checks, so one value such as "ZBWJ,GCLX" can hide several buttons at once.
            string hideFromType = TorveRex.Bizlogic.@global.BasicDB.Instance.HideABCheckFromType;
            if (!string.IsNullOrEmpty(hideFromType))
            {
                if (hideFromType.Contains("ZBWJ"))
                    radioZBWJ.Visible = false;
                if (hideFromType.Contains("GCLX"))
                    radioGCLX.Visible = false;
                if (hideFromType.Contains("ZDY"))
                    radioZDY.Visible = false;

                // If ZBWJ is shown, no button is checked here and only ZDY moves to x=144 when it
                // is also shown. If ZBWJ is hidden, the first visible remaining button is checked
                // and moved to x=8. For example, "ZBWJ" checks GCLX at x=8 and puts ZDY at x=144.
                if (!hideFromType.Contains("ZBWJ"))
                {
                    if (!hideFromType.Contains("ZDY"))
                    {
                        radioZDY.Location = new System.Drawing.Point(144, 17);
                    }
                }
                else if (!hideFromType.Contains("GCLX"))
                {
                    radioGCLX.Checked = true;
                    radioGCLX.Location = new System.Drawing.Point(8, 17);
                    radioZDY.Location = new System.Drawing.Point(144, 17);
                }
                else if (!hideFromType.Contains("ZDY"))
                {
                    radioZDY.Checked = true;
                    radioZDY.Location = new System.Drawing.Point(8, 17);
                }
            }
        }

        /// <summary>
        /// Hides the horizontal scrollbar and colours the vertical one. It then adds four columns
        /// at 10/55/20/15 percent of the grid width: sequence number, name, add date, and an action
        /// text column bound to FilePath and tagged "删除".
        /// </summary>
        public virtual void SetGridFileList()
        {
            gridFileList.HScrollBar.Visible = false;
            gridFileList.HScrollBar.Height = 0;
            gridFileList.VScrollBar.Width = 10;
            gridFileList.VScrollBar.ArrowNormalColor = System.Drawing.Color.FromArgb(22, 159, 244);
            gridFileList.VScrollBar.ArrowHoverColor = gridFileList.VScrollBar.ArrowPressColor = System.Drawing.Color.FromArgb(37, 129, 240);
            gridFileList.VScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(22, 159, 244);
            gridFileList.VScrollBar.ScrollBarHoverColor = gridFileList.VScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(37, 129, 240);

            gridFileList.Columns.Add(new DSkinGridListColumn() { Name = "Xh", Width = Convert.ToInt32(gridFileList.Width * 0.10), DataPropertyName = "Xh" });
            gridFileList.Columns.Add(new DSkinGridListColumn() { Name = "FileName", Width = Convert.ToInt32(gridFileList.Width * 0.55), DataPropertyName = "FileName", DockStyle = DockStyle.Left });
            gridFileList.Columns.Add(new DSkinGridListColumn() { Name = "FileAddDate", Width = Convert.ToInt32(gridFileList.Width * 0.20), DataPropertyName = "FileAddDate", DockStyle = DockStyle.Fill });
            // GridFileList_ItemClick detects a click on this column by index 3, so changing the
            // column order breaks deletion.
            gridFileList.Columns.Add(new DSkinGridListColumn() { Name = "操作", Width = Convert.ToInt32(gridFileList.Width * 0.15), CellTemplate = typeof(GridListTextTemplate), Tag = "删除", DataPropertyName = "FilePath", DockStyle = DockStyle.Fill });

            // The same index-to-value map is applied again after each bind and on every grid
            // resize.
            TorveRex.Bizlogic.ComFunction.SetGridListColumnsWidth(gridFileList, new Dictionary<int, int>() { { 0, 10 }, { 2, 15 }, { 3, 20 } });
        }

        /// <summary>
        /// Binds FileLists when it has items. An empty list hides the grid and clears its rows,
        /// since the grid is not rebound to the empty list. LoadbtnNext("") runs in both cases.
        /// </summary>
        public virtual void RefreshGridData()
        {
            if (FileLists.Count > 0)
            {
                gridFileList.Visible = true;
                gridFileList.DataSource = FileLists;
                gridFileList.DataBind();
                TorveRex.Bizlogic.ComFunction.SetGridListToolTip(gridFileList);
                TorveRex.Bizlogic.ComFunction.SetGridListColumnsWidth(gridFileList, new Dictionary<int, int>() { { 0, 10 }, { 2, 15 }, { 3, 20 } });
            }
            else
            {
                gridFileList.Visible = false;
                gridFileList.Rows.RemoveRange(0, gridFileList.Rows.Count);
            }
            LoadbtnNext("");
        }

        private void GridFileList_SizeChanged(object sender, EventArgs e)
        {
            TorveRex.Bizlogic.ComFunction.SetGridListColumnsWidth(gridFileList, new Dictionary<int, int>() { { 0, 10 }, { 2, 15 }, { 3, 20 } });
        }

        /// <summary>
        /// Recomputes the same size ratios as Load, then reloads content for whichever radio is
        /// checked; if none is checked, nothing is reloaded.
        /// </summary>
        private void mainPanel_SizeChanged(object sender, EventArgs e)
        {
            pnlLContent.Width = Convert.ToInt32(mainPanel1.Width * 0.5);
            gridFileList.Height = Convert.ToInt32(mainPanel1.Height * 0.7);
            lblFileSuffix.Width = Convert.ToInt32(PanelZBWJ.Width * 0.6);
            lblSelectFile.Width = Convert.ToInt32(PanelZBWJ.Width * 0.8);


            if (radioZBWJ.Checked)
                LoadAnBiaoContentXML(ZBWJAnBiaoPath, "招标文件");
            else if (radioGCLX.Checked)
                LoadAnBiaoContentXML(GCLXAnBiaoPath, "工程类项");
            else if (radioZDY.Checked)
                LoadAnBiaoContentXML("", "自定义");
        }

        private void GridFileList_ItemClick(object sender, DSkinGridListMouseEventArgs e)
        {
            if (e != null && e.CellIndex == 3)
            {
                // The sequence number is read before removal so the rows after it can be
                // renumbered.
                int DelXh = (e.Item.RowData as FileInfoEntity).Xh;
                FileLists.Remove(e.Item.RowData as FileInfoEntity);
                // Closes the gap in numbering: deleting Xh 2 from 1,2,3,4 leaves 1,3,4, which
                // becomes 1,2,3.
                FileLists.FindAll(x => x.Xh > DelXh).ForEach(x => x.Xh -= 1);
                RefreshGridData();
                SourceForm.UpdatePrevStepStatus();
                // Besides UpdatePrevStepStatus, an emptied list also makes SourceForm mark the
                // current step as not complete.
                if (FileLists.Count == 0)
                {
                    SourceForm.CompleteNowStep(false);
                }
            }
        }
    }
}
