// Missing own code: the part of ElroNo.QDManage.frmXMLQD (the bill-of-quantities form [TBUI("3")]) that
// frmXMLQD.cs and frmXMLQD.2.cs use but do not hold, and the virtual members the 11 area frmXMLQD
// classes override or reach through base. Written from those callers: the form imports the bill XML,
// checks it against the schema, shows the cover, instructions and bill as PDFs in three panes, and turns
// the bill into the node's PDF.
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DSkin.Controls;
using TorveRex.Bizlogic.Component;

namespace ElroNo.QDManage
{
    public partial class frmXMLQD
    {
        /// <summary>The imported bill file.</summary>
        protected string filePath;
        /// <summary>Range that a converter's sub-progress is mapped into (start, width in percent).</summary>
        protected int startPos;
        protected int Percent;
        /// <summary>Whether the quick-bill (快速组价) entry is shown.</summary>
        protected bool isShowKszj;
        /// <summary>PDFs of the filling instructions and of the cover.</summary>
        protected string SMPDFFile = string.Empty;
        protected string CoverPDFFile = string.Empty;
        protected DSkinPanel panelTopQD;
        protected DSkinButton btnSCQD;
        protected DSkinButton btnAddQD;
        protected TabControl tabUploadQD;
        protected TabPage tabPageCover;
        protected TabPage tabPageInstrucion;
        protected TabPage tabPageQD;
        /// <summary>Bill, its PDF, and cover panes.</summary>
        protected FileShowCtl basePdf1;
        protected FileShowCtl basePdf2;
        protected FileShowCtl basePdfCover;
        protected DataGridView dgvList;
        /// <summary>The bill's rows shown in dgvList (the areas fill it in InitDataGrid).</summary>
        protected DataTable dt;
        /// <summary>The tips above the cover, the instructions and the bill.</summary>
        protected Label tipCover = new Label { Name = "tipCover", Dock = DockStyle.Top, AutoEllipsis = true };
        protected Label tipInstrucion = new Label { Name = "tipInstrucion", Dock = DockStyle.Top, AutoEllipsis = true };
        protected Label tipQD = new Label { Name = "tipQD", Dock = DockStyle.Top, AutoEllipsis = true };
        /// <summary>The import tabs and their bar, as the velderio form names them.</summary>
        protected TabControl tabControlImportQD { get { return tabUploadQD; } }
        protected Control tabBarImportQD { get { return panelTopQD; } }

        public frmXMLQD()
        {
            panelTopQD = new DSkinPanel { Name = "panelTopQD", Dock = DockStyle.Top, Height = 40 };
            btnAddQD = new DSkinButton { Name = "btnAddQD", Text = "导入清单", Dock = DockStyle.Left };
            btnSCQD = new DSkinButton { Name = "btnSCQD", Text = "上传清单", Dock = DockStyle.Left };
            panelTopQD.Controls.Add(btnSCQD);
            panelTopQD.Controls.Add(btnAddQD);
            tabUploadQD = new TabControl { Name = "tabUploadQD", Dock = DockStyle.Fill };
            tabPageCover = new TabPage("封面资料") { Name = "tabPageCover" };
            tabPageInstrucion = new TabPage("填报须知") { Name = "tabPageInstrucion" };
            tabPageQD = new TabPage("清单") { Name = "tabPageQD" };
            basePdfCover = new FileShowCtl { Name = "basePdfCover", Dock = DockStyle.Fill };
            basePdf2 = new FileShowCtl { Name = "basePdf2", Dock = DockStyle.Fill };
            basePdf1 = new FileShowCtl { Name = "basePdf1", Dock = DockStyle.Right, Width = 400 };
            dgvList = new DataGridView { Name = "dgvList", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
            dgvList.Columns.AddRange(Column1, FileName, Column3, Column4);
            tabPageCover.Controls.Add(basePdfCover);
            tabPageInstrucion.Controls.Add(basePdf2);
            tabPageQD.Controls.Add(dgvList);
            tabPageQD.Controls.Add(basePdf1);
            tabPageCover.Controls.Add(tipCover);
            tabPageInstrucion.Controls.Add(tipInstrucion);
            tabPageQD.Controls.Add(tipQD);
            tabUploadQD.TabPages.AddRange(new[] { tabPageCover, tabPageInstrucion, tabPageQD });
            mainPanel.Controls.Add(tabUploadQD);
            mainPanel.Controls.Add(panelTopQD);
            btnAddQD.Click += (s, e) => btnAddQD_Click(s, e);
            btnSCQD.Click += (s, e) => toolBtnSCQD_Click(s, e);
            tabUploadQD.SelectedIndexChanged += (s, e) => tabUploadQD_SelectedIndexChanged(s, e);
        }

        /// <summary>Shows the step's pane as done (finish) or waiting.</summary>
        public virtual void SetTabPageView(bool finish, QDStep step)
        {
            switch (step)
            {
                case QDStep.Cover:
                    basePdfCover.Visible = finish;
                    break;
                case QDStep.Instrucion:
                    basePdf2.Visible = finish;
                    break;
                default:
                    dgvList.Visible = finish;
                    btnSCQD.Enabled = !finish;
                    break;
            }
        }

        public virtual void SetDefaultView()
        {
            SetTabPageView(false, QDStep.Import);
        }

        /// <summary>Loads the imported bill XML into the list.</summary>
        protected virtual void InitDataGrid(string filePath)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return;
            }
            System.Data.DataSet ds = new System.Data.DataSet();
            ds.ReadXml(filePath);
            dgvList.DataSource = ds.Tables.Count > 0 ? ds.Tables[0] : null;
        }

        /// <summary>Imports a bill file chosen by the user.</summary>
        protected virtual void btnAddQD_Click(object sender, EventArgs e)
        {
            toolAdd_Click(sender, e);
        }

        protected virtual void toolAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = OpenFileDialogMock(new OpenFileDialog { Filter = "清单文件|*.xml" }, this);
            if (string.IsNullOrEmpty(ofd.FileName) || !XSDCheckQD(ofd.FileName))
            {
                return;
            }
            filePath = ofd.FileName;
            InitDataGrid(filePath);
            SetTabPageView(true, QDStep.Import);
        }

        /// <summary>The imported bill is a readable XML file (shows why not and returns false otherwise).</summary>
        protected virtual bool CheckRealName(string XMLPath)
        {
            return XSDCheckQD(XMLPath);
        }

        /// <summary>Checks the bill XML against the area's schema; true when it may be used.</summary>
        protected virtual bool XSDCheckQD(string XMLPath)
        {
            try
            {
                new XmlDocument().Load(XMLPath);
                return true;
            }
            catch (XmlException ex)
            {
                AlvorioWinLib.Common.MsgBox.ShowError(ex.Message);
                return false;
            }
        }

        /// <summary>Turns the bill XML into a PDF (the area's converter does the drawing).</summary>
        protected virtual void ConvertXML2PDF(string XMLPath, string OutPDF)
        {
        }

        /// <summary>Stores the bill PDF as the node's PDF.</summary>
        protected virtual void SaveXMLPDFFile(string XMLPath, string OutPDF, ref string exeinfo, ref long ss)
        {
        }

        /// <summary>Converts the imported bill into the node's PDF.</summary>
        protected virtual void ConvertQD()
        {
        }

        /// <summary>Removes the generated bill PDF so it is made again.</summary>
        public virtual void ClearGenPDF()
        {
            basePdf1.CloseFile();
        }

        /// <summary>Whether the bill file can be used (it exists and passes the schema check; checkQDType is
        /// the BasicDB setting Bid_TB_CheckQDType the callers pass).</summary>
        public virtual bool CheckQD(string fileName, string checkQDType)
        {
            return File.Exists(fileName) && XSDCheckQD(fileName);
        }

        protected virtual void toolBtnSCQD_Click(object sender, EventArgs e)
        {
        }

        public virtual void toolBtnDelQD_Click(object sender, EventArgs e)
        {
            filePath = null;
            dgvList.DataSource = null;
            ClearGenPDF();
            SetTabPageView(false, QDStep.Import);
        }

        public virtual void toolBtnSMDelete_Click(object sender, EventArgs e)
        {
            SMPDFFile = string.Empty;
            basePdf2.CloseFile();
        }

        protected virtual void toolBtnSMFile_Click(object sender, EventArgs e)
        {
        }

        protected virtual void toolBtnExport_Click(object sender, EventArgs e)
        {
        }

        protected virtual void toolBtnDelete_Click(object sender, EventArgs e)
        {
            toolBtnDelQD_Click(sender, e);
        }

        protected virtual void tabUploadQD_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>The Excel-bill import panel (areas that take the bill from Excel).</summary>
        protected virtual void InitExcelQDPanel()
        {
            excelQDImportPanel.TBContext = TBContext;
            excelQDImportPanel.DQInfo = TBContext.BasicDB.XSDCheckArea;
            excelQDImportPanel.FileCatalog = FileCatalog;
            excelQDImportPanel.OpenNodeName = OpenNodeName;
            excelQDImportPanel.Dock = DockStyle.Fill;
            excelQDImportPanel.Visible = false;
            if (excelQDImportPanel.Parent == null)
            {
                excelQDImportPanel.useQDFileclick += excelQDImportPanel_useQDFileclick;
                excelQDImportPanel.RemoveAllQD += excelQDImportPanel_RemoveAllQD;
                tabSelectQD.Controls.Add(excelQDImportPanel);
            }
            if (AllowExcelQDImport && TBContext.ProjectFileInfo.ContainsFile(ExcelQDImportPanel.ExcelFileName, FileCatalog, ExcelQDImportPanel.ExcelFileType))
            {
                ShowExcelQDPanel(true);
                excelQDImportPanel.Init();
            }
        }

        /// <summary>Shows the Excel panel in place of the bill page's other controls, or hides it (the bill file is used then).</summary>
        protected virtual void ShowExcelQDPanel(bool show)
        {
            foreach (Control c in tabSelectQD.Controls)
            {
                c.Visible = !show;
            }
            excelQDImportPanel.Visible = show;
            if (!show)
            {
                excelQDImportPanel.IsUsed = false;
            }
        }

        protected virtual void excelQDImportPanel_useQDFileclick(object sender, EventArgs e)
        {
        }

        protected virtual void excelQDImportPanel_RemoveAllQD(object sender, EventArgs e)
        {
        }
    }
}
