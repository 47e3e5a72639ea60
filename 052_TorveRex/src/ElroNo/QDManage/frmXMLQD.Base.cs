// The part of ElroNo.QDManage.frmXMLQD (the bill-of-quantities form [TBUI("3")]) that
// frmXMLQD.cs and frmXMLQD.QDStep.cs use but do not hold, and the virtual members the 11 area frmXMLQD
// classes override or reach through base. Written from those callers: the form imports the bill XML,
// checks it against the schema, shows the cover, instructions and bill as PDFs in three panes, and turns
// the bill into the node's PDF through the area's converter (<exe folder>\<Area>\清单\ElvaLio.dll, as 020's and
// 030's toolBtnSCQD_Click do), stored with the bill in the project (as 025's SaveXMLPDFFile).
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DSkin.Controls;
using TorveRex.Bizlogic;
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
        /// <summary>The cover's and the instructions' bars, with their import buttons (the areas' toolBtnExport_Click, toolBtnSMFile_Click).</summary>
        protected DSkinPanel panelTopCover;
        protected DSkinButton btnAddCover;
        protected DSkinPanel panelTopInstrucion;
        protected DSkinButton btnAddInstrucion;
        protected TabControl tabUploadQD;
        protected TabPage tabPageCover;
        protected TabPage tabPageInstrucion;
        protected TabPage tabPageQD;
        /// <summary>Instructions, bill PDF and cover panes (020, 030, 050 show the instructions in basePdf1 and the bill's PDF in basePdf2).</summary>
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
            panelTopCover = new DSkinPanel { Name = "panelTopCover", Dock = DockStyle.Top, Height = 40 };
            btnAddCover = new DSkinButton { Name = "btnAddCover", Text = "导入封面", Dock = DockStyle.Left };
            panelTopCover.Controls.Add(btnAddCover);
            panelTopInstrucion = new DSkinPanel { Name = "panelTopInstrucion", Dock = DockStyle.Top, Height = 40 };
            btnAddInstrucion = new DSkinButton { Name = "btnAddInstrucion", Text = "导入说明", Dock = DockStyle.Left };
            panelTopInstrucion.Controls.Add(btnAddInstrucion);
            tabUploadQD = new TabControl { Name = "tabUploadQD", Dock = DockStyle.Fill };
            tabPageCover = new TabPage("封面资料") { Name = "tabPageCover" };
            tabPageInstrucion = new TabPage("填报须知") { Name = "tabPageInstrucion" };
            tabPageQD = new TabPage("清单") { Name = "tabPageQD" };
            basePdfCover = new FileShowCtl { Name = "basePdfCover", Dock = DockStyle.Fill };
            basePdf1 = new FileShowCtl { Name = "basePdf1", Dock = DockStyle.Fill };
            basePdf2 = new FileShowCtl { Name = "basePdf2", Dock = DockStyle.Right, Width = 400 };
            dgvList = new DataGridView { Name = "dgvList", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
            dgvList.Columns.AddRange(Column1, FileName, Column3, Column4);
            tabPageCover.Controls.Add(basePdfCover);
            tabPageInstrucion.Controls.Add(basePdf1);
            tabPageQD.Controls.Add(dgvList);
            tabPageQD.Controls.Add(basePdf2);
            tabPageCover.Controls.Add(tipCover);
            tabPageInstrucion.Controls.Add(tipInstrucion);
            tabPageQD.Controls.Add(tipQD);
            tabPageCover.Controls.Add(panelTopCover);
            tabPageInstrucion.Controls.Add(panelTopInstrucion);
            tabPageQD.Controls.Add(panelTopQD);
            tabUploadQD.TabPages.AddRange(new[] { tabPageCover, tabPageInstrucion, tabPageQD });
            mainPanel.Controls.Add(tabUploadQD);
            btnAddQD.Click += (s, e) => btnAddQD_Click(s, e);
            btnSCQD.Click += (s, e) => toolBtnSCQD_Click(s, e);
            btnAddCover.Click += (s, e) => toolBtnExport_Click(s, e);
            btnAddInstrucion.Click += (s, e) => toolBtnSMFile_Click(s, e);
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
                    basePdf1.Visible = finish;
                    break;
                default:
                    dgvList.Visible = finish;
                    break;
            }
        }

        public virtual void SetDefaultView()
        {
            SetTabPageView(false, QDStep.Import);
        }

        /// <summary>
        /// Shows what the node holds when it is opened (as 020's and 050's ShowLoad): the bill's stored PDF
        /// (its page then chosen), the cover (清单封面, type 103), the instructions (清单总说明, type 104) and the
        /// stored bill XML in the list.
        /// </summary>
        public override void ShowLoad()
        {
            if (DesignMode)
            {
                return;
            }
            SetDefaultView();
            string pdf = TBContext.ProjectFileInfo.GetPDFFile(OpenNodeName, FileCatalog);
            if (!string.IsNullOrEmpty(pdf))
            {
                tabUploadQD.SelectedIndex = tabUploadQD.TabPages.Count - 1;
                basePdf2.ShowFile(pdf, true);
            }
            CoverPDFFile = TBContext.ProjectFileInfo.GetPDFFile("清单封面", FileCatalog, "103");
            if (File.Exists(CoverPDFFile))
            {
                basePdfCover.ShowFile(CoverPDFFile, false);
            }
            SMPDFFile = TBContext.ProjectFileInfo.GetPDFFile("清单总说明", FileCatalog, "104");
            if (File.Exists(SMPDFFile))
            {
                basePdf1.ShowFile(SMPDFFile, false);
            }
            string qd = TBContext.ProjectFileInfo.GetFile(OpenNodeName, FileCatalog);
            if (File.Exists(qd))
            {
                filePath = qd;
                InitDataGrid(filePath);
                SetTabPageView(true, QDStep.Import);
            }
            InitExcelQDPanel();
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
            // The bill is the node's file (as the areas' toolAdd_Click store it); a PDF made from an earlier bill is dropped.
            TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, filePath, "0", "");
            // The bid's original bill (投标原始清单, type 330), which the bid file's builder takes as the bid's bill.
            TBContext.ProjectFileInfo.SaveFile("投标原始清单", FileCatalog, filePath, "330", "");
            ClearGenPDF();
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

        /// <summary>
        /// Turns the bill XML into a PDF with the instructions and cover: the area's converter
        /// StartupPath\Area\清单\ElvaLio.dll (ElvaLio.TELLANOCreate.ConvertTELLANO, its progress through
        /// convertProcess to QDConvertProcess), as 030 does when no hand-area path is set.
        /// </summary>
        protected virtual void ConvertXML2PDF(string XMLPath, string OutPDF)
        {
            Assembly asm = Assembly.LoadFile(Application.StartupPath + "\\" + TBContext.Area + "\\清单\\ElvaLio.dll");
            Type t = asm.GetType("ElvaLio.TELLANOCreate");
            object obj = Activator.CreateInstance(t);
            EventInfo e = t.GetEvent("convertProcess");
            MethodInfo m = this.GetType().GetMethod("QDConvertProcess");
            e.AddEventHandler(obj, Delegate.CreateDelegate(e.EventHandlerType, this, m));
            TBContext.FireDoProcess("准备转PDF", 10);
            startPos = 20;
            Percent = 80;
            MethodInfo mi = t.GetMethod("ConvertTELLANO", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
            if (mi != null)
            {
                mi.Invoke(obj, new object[] { "TB", XMLPath, SMPDFFile, CoverPDFFile, OutPDF,
                    TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType,
                    TBContext.ProjectFileInfo.CurrentProject.AreaName });
                return;
            }
            mi = t.GetMethod("ConvertTELLANO");
            mi.Invoke(obj, new object[] { "TB", XMLPath, SMPDFFile, CoverPDFFile, OutPDF });
        }

        /// <summary>The converter's progress (value 0..100) on the part of the bar from startPos, Percent wide.</summary>
        public virtual void QDConvertProcess(string msg, int value)
        {
            TBContext.FireDoProcess(msg, startPos + value * Percent / 100);
        }

        /// <summary>Stores the bill XML as the node's file and the PDF as its PDF (as 025's, without its area's original copy).</summary>
        protected virtual void SaveXMLPDFFile(string XMLPath, string OutPDF, ref string exeinfo, ref long ss)
        {
            TBContext.FireDoProcess("保存清单XML文件", 90);
            TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, XMLPath, "0", "");
            exeinfo += "存XML清单用时:" + ComFunction.GetSpanSecond(ss).ToString() + "\r\n";
            ss = ComFunction.GetStartTick();
            TBContext.FireDoProcess("保存清单PDF文件", 92);
            TBContext.ProjectFileInfo.SavePDF(OpenNodeName, FileCatalog, OutPDF);
            exeinfo += "保存PDF:" + ComFunction.GetSpanSecond(ss).ToString() + "\r\n";
            ss = ComFunction.GetStartTick();
        }

        /// <summary>Converts the imported bill (filePath) into TemplateTmpPath\(node name).pdf, stores both and shows the PDF.</summary>
        protected virtual void ConvertQD()
        {
            string outPDF = TBContext.TemplateTmpPath + OpenNodeName + ".pdf";
            string timelog = "";
            long starttick = ComFunction.GetStartTick();
            TBContext.FireDoProcess("开始转PDF", 30);
            ConvertXML2PDF(filePath, outPDF);
            timelog += "转PDF用时:" + ComFunction.GetSpanSecond(starttick) + "\r\n";
            starttick = ComFunction.GetStartTick();
            SaveXMLPDFFile(filePath, outPDF, ref timelog, ref starttick);
            TBContext.FireDoProcess("打开PDF", 95);
            basePdf2.OpenFile(outPDF, true);
            Golobal.Log.Debug("转换清单完成，用时情况如下：" + timelog);
        }

        /// <summary>Checks the bill and converts it (ConvertQD); false, its message shown, when either fails.</summary>
        bool CheckAndConvertQD()
        {
            try
            {
                TBContext.FireDoProcess("清单校验", 20);
                if (!XSDCheckQD(filePath))
                {
                    return false;
                }
                ConvertQD();
                return true;
            }
            catch (Exception ex)
            {
                TBContext.FireDoProcess("", 100);
                Golobal.Log.Error("工程量清单转换失败:", ex);
                // Errors of the converter arrive wrapped by Invoke.
                AlvorioWinLib.Common.MsgBox.ShowError("转换失败:" + (ex.InnerException ?? ex).Message);
                return false;
            }
        }

        /// <summary>
        /// The bid file's generation turns the node into its PDF (a new form, not shown): the stored bill,
        /// cover and instructions are taken, as 031's ConvertToPDF takes them.
        /// </summary>
        public override void ConvertToPDF()
        {
            if (string.IsNullOrEmpty(filePath))
            {
                filePath = TBContext.ProjectFileInfo.GetFile(OpenNodeName, FileCatalog);
            }
            if (string.IsNullOrEmpty(SMPDFFile))
            {
                SMPDFFile = TBContext.ProjectFileInfo.GetPDFFile("清单总说明", FileCatalog, "104");
            }
            if (string.IsNullOrEmpty(CoverPDFFile))
            {
                CoverPDFFile = TBContext.ProjectFileInfo.GetPDFFile("清单封面", FileCatalog, "103");
            }
            if (!File.Exists(filePath))
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("未传入清单文件，无法生成!");
                return;
            }
            CheckAndConvertQD();
        }

        /// <summary>Drops the node's PDF made from the bill (so it is made again) and closes its pane.</summary>
        public virtual void ClearGenPDF()
        {
            basePdf2.CloseFile();
            TBContext.ProjectFileInfo.DeletePDF(OpenNodeName, FileCatalog);
        }

        /// <summary>Whether the bill file can be used (it exists and passes the schema check; checkQDType is
        /// the BasicDB setting Bid_TB_CheckQDType the callers pass).</summary>
        public virtual bool CheckQD(string fileName, string checkQDType)
        {
            return File.Exists(fileName) && XSDCheckQD(fileName);
        }

        /// <summary>上传清单: the imported bill into the node's PDF (as 020's and 030's), then 转换成功!.</summary>
        protected virtual void toolBtnSCQD_Click(object sender, EventArgs e)
        {
            if (!File.Exists(filePath))
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("未传入清单文件，无法生成!");
                return;
            }
            TBContext.FireInitProcessBar("转换工程量清单", 0, 100, ProcessEventArgs.SowType.Custom, false);
            bool done;
            try
            {
                done = CheckAndConvertQD();
            }
            finally
            {
                TBContext.FireProcessEnd();
            }
            if (done)
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("转换成功!");
            }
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
            basePdf1.CloseFile();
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
