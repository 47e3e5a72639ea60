/*
 * Lets the user import a scanned image for the current FileCatalog and keep it, with a PDF copy,
 * under TBContext.IntelligentPath. The image is sent to a remote OCR client, and the recognized
 * fields are shown in a two-column grid where the user can check and edit them before they are
 * saved to the QyZiZhiOrcInfo table. ShowLoad shows any stored PDF, builds the grid rows for the
 * catalog and fills them from the newest saved row. Import copies and converts the file, clears
 * saved rows for the code, then runs recognition, which, once the file is found, ends by inserting
 * the grid as a row with an empty modifyDate. Confirm needs such a row and a filled value in every
 * row, then inserts a row stamped with the current time; every step relies on curZiZhiCode, fileLX
 * and one shared grid row order.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Component;
using TorveRex.Bizlogic.EntityPro;
using static TorveRex.Bizlogic.Golobal;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MsgBox = AlvorioWinLib.Common.MsgBox;

namespace TorveRex.UI.IxriRen
{
    [TBUIAttribute("88", true)]
    public partial class ScanFileUpload : TorveRex.BaseForm
    {
        /// <summary>
        /// The overlay currently shown over mainPanel. It holds only the latest one, so each show
        /// must be paired with a hide or the earlier overlay stays in the panel.
        /// </summary>
        private TalreNex.Controls.LoadingProgress loadingProgress;
        /// <summary>
        /// Parameterless delegate type for ResetStatusEvent.
        /// </summary>
        public delegate void ScanFileUploadEventHanlder();//声明定义

        /// <summary>
        /// Raised after a successful import, once the stored files are replaced and the saved OCR
        /// rows for the code are deleted. It fires before recognition starts, so subscribers see
        /// the cleared state.
        /// </summary>
        public event ScanFileUploadEventHanlder ResetStatusEvent;//声明事件

        /// <summary>
        /// Matches SetLoadingView so the call can be re-posted to the UI thread with Invoke.
        /// </summary>
        public delegate void SetLoadingViewDelegate(bool show, string msg);
        /// <summary>
        /// Shows or hides a full-panel LoadingProgress overlay with the given message, from any
        /// thread. Showing creates a new overlay docked to fill mainPanel and brings it to the
        /// front; hiding removes the one held in loadingProgress. The msg argument matters only
        /// when showLoading is true.
        /// </summary>
        public void SetLoadingView(bool showLoading, string msg = "正在同步，请稍候 . . .")
        {
            if (this.InvokeRequired)
            {
                // Invoke needs a window handle, so a caller on another thread spins here until the
                // handle exists. It gives up quietly if the form is being or has been disposed,
                // since the handle would then never come.
                while (!this.IsHandleCreated)
                {
                    if (this.Disposing || this.IsDisposed)  //窗体是否没有创建好或者句柄没有创建好，窗体句柄没创建好线程是无法等待的。
                    {
                        return;
                    }
                }

                // Runs this same method again on the UI thread with the same arguments and blocks
                // until it finishes, so the InvokeRequired branch is not taken the second time.
                SetLoadingViewDelegate dot = new SetLoadingViewDelegate(SetLoadingView);
                this.Invoke(dot, new object[] { showLoading, msg });
            }
            else
            {
                if (showLoading)
                {
                    // A fresh control is made each time; the old reference is simply overwritten.
                    loadingProgress = new TalreNex.Controls.LoadingProgress();
                    loadingProgress.ProcessInfo = msg;
                    loadingProgress.Dock = DockStyle.Fill;
                    this.mainPanel.Controls.Add(loadingProgress);
                    loadingProgress.BringToFront();
                }
                else
                {
                    // Removing a control that is no longer in the collection does nothing, so a
                    // second hide after the first is harmless. btnImport_Click relies on this when
                    // its finally block hides again.
                    if (loadingProgress != null)
                    {
                        this.mainPanel.Controls.Remove(loadingProgress);
                    }
                }
            }
        }

        /// <summary>
        /// Temporary copy of an imported non-PDF image, under a new GUID name in
        /// TBContext.TemplateTmpPath; it is the input to the PDF conversion.
        /// </summary>
        protected string orgTmpPath = "";
        /// <summary>
        /// PDF that the viewer shows. ShowLoad points it at the stored copy in IntelligentPath,
        /// while an import points it at a temporary file named after OpenNodeName.
        /// </summary>
        protected string pdfTmpPath = "";
        /// <summary>
        /// Copied from FileCatalog in ShowLoad. It names the stored files (code plus extension) and
        /// is the ZiZhiCode key for every query, delete and insert on QyZiZhiOrcInfo.
        /// </summary>
        protected string curZiZhiCode = "";
        /// <summary>
        /// File type value for the stored original, looked up from its extension. btnOCR_Click and
        /// DoOCR turn it back into an extension to find the image and to tell the OCR service the
        /// picture type.
        /// </summary>
        private string fileLX = "";

        private TalreNex.Controls.OpenFileDialogEx openFileDialog1;
        /// <summary>
        /// Supplies OpenFileDialogMock for the import button. It defaults to a plain BaseForm, and
        /// the second constructor can pass another implementation.
        /// </summary>
        protected TorveRex.Bizlogic.Common.ICommonable _common = new TorveRex.BaseForm();

        public ScanFileUpload()
        {
            InitializeComponent();

            // Lets long recognized text, such as a business scope, wrap over several lines inside
            // the fixed 50-pixel rows.
            this.dgvOcrInfo.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;//设置单元格自动换行
        }

        /// <summary>
        /// Builds the form with a caller-supplied ICommonable, which replaces the default used to
        /// show the open-file dialog.
        /// </summary>
        public ScanFileUpload(TorveRex.Bizlogic.Common.ICommonable common)
        {
            InitializeComponent();
            _common = common;
        }

        /// <summary>
        /// Builds the two-column table bound to dgvOcrInfo. The key and value column names match
        /// the grid columns' DataPropertyName, so binding puts labels in the read-only first column
        /// and leaves the second column for input.
        /// </summary>
        private void InitGridData()
        {
            DataTable dt = new DataTable();
            //设置DataTable结构
            dt.Columns.Add(new DataColumn("key", typeof(string)));
            dt.Columns.Add(new DataColumn("value", typeof(string)));
            //根据不同证照类型设置不同输入项名称
            switch (FileCatalog)
            {
                // Each case adds its labels in a fixed order. Those positions are the row indices
                // that InitGridByHistoryInfo, btnOCR_Click and DoSaveOcrDB use to read and write
                // the matching fields, so adding, removing or reordering a label means changing
                // all four places. A FileCatalog that matches no case leaves the table with no
                // rows.
                case "A001":
                    //往表格添加数据行
                    DataRow newRow1 = dt.NewRow();
                    newRow1["key"] = "统一社会信用代码";
                    dt.Rows.Add(newRow1);

                    DataRow newRow2 = dt.NewRow();
                    newRow2["key"] = "名称";
                    dt.Rows.Add(newRow2);

                    DataRow newRow3 = dt.NewRow();
                    newRow3["key"] = "注册资本";
                    dt.Rows.Add(newRow3);

                    DataRow newRow4 = dt.NewRow();
                    newRow4["key"] = "类型";
                    dt.Rows.Add(newRow4);

                    DataRow newRow5 = dt.NewRow();
                    newRow5["key"] = "成立日期";
                    dt.Rows.Add(newRow5);

                    DataRow newRow6 = dt.NewRow();
                    newRow6["key"] = "法定代表人";
                    dt.Rows.Add(newRow6);

                    DataRow newRow7 = dt.NewRow();
                    newRow7["key"] = "经营范围";
                    dt.Rows.Add(newRow7);

                    DataRow newRow8 = dt.NewRow();
                    newRow8["key"] = "有效期";
                    dt.Rows.Add(newRow8);

                    DataRow newRow9 = dt.NewRow();
                    newRow9["key"] = "地址";
                    dt.Rows.Add(newRow9);

                    DataRow newRow10 = dt.NewRow();
                    newRow10["key"] = "登记机关";
                    dt.Rows.Add(newRow10);
                    break;
                case "A002":
                    //往表格添加数据行
                    DataRow newRow21 = dt.NewRow();
                    newRow21["key"] = "企业名称";
                    dt.Rows.Add(newRow21);

                    DataRow newRow22 = dt.NewRow();
                    newRow22["key"] = "法定代表人";
                    dt.Rows.Add(newRow22);

                    DataRow newRow23 = dt.NewRow();
                    newRow23["key"] = "注册资本";
                    dt.Rows.Add(newRow23);

                    DataRow newRow24 = dt.NewRow();
                    newRow24["key"] = "经济性质";
                    dt.Rows.Add(newRow24);

                    DataRow newRow25 = dt.NewRow();
                    newRow25["key"] = "证书编号";
                    dt.Rows.Add(newRow25);

                    DataRow newRow26 = dt.NewRow();
                    newRow26["key"] = "有效期";
                    dt.Rows.Add(newRow26);

                    DataRow newRow27 = dt.NewRow();
                    newRow27["key"] = "资质类别及等级";
                    dt.Rows.Add(newRow27);

                    DataRow newRow28 = dt.NewRow();
                    newRow28["key"] = "签发日期";
                    dt.Rows.Add(newRow28);
                    break;
                case "A003":
                    //往表格添加数据行
                    DataRow newRow31 = dt.NewRow();
                    newRow31["key"] = "编号";
                    dt.Rows.Add(newRow31);

                    DataRow newRow32 = dt.NewRow();
                    newRow32["key"] = "单位名称";
                    dt.Rows.Add(newRow32);

                    DataRow newRow33 = dt.NewRow();
                    newRow33["key"] = "主要负责人";
                    dt.Rows.Add(newRow33);

                    DataRow newRow34 = dt.NewRow();
                    newRow34["key"] = "单位地址";
                    dt.Rows.Add(newRow34);

                    DataRow newRow35 = dt.NewRow();
                    newRow35["key"] = "经济类型";
                    dt.Rows.Add(newRow35);

                    DataRow newRow36 = dt.NewRow();
                    newRow36["key"] = "许可范围";
                    dt.Rows.Add(newRow36);

                    DataRow newRow37 = dt.NewRow();
                    newRow37["key"] = "开始日期";
                    dt.Rows.Add(newRow37);

                    DataRow newRow38 = dt.NewRow();
                    newRow38["key"] = "有效期";
                    dt.Rows.Add(newRow38);
                    break;
                case "A010":
                    //往表格添加数据行
                    DataRow newRow41 = dt.NewRow();
                    newRow41["key"] = "姓名";
                    dt.Rows.Add(newRow41);

                    DataRow newRow42 = dt.NewRow();
                    newRow42["key"] = "性别";
                    dt.Rows.Add(newRow42);

                    DataRow newRow43 = dt.NewRow();
                    newRow43["key"] = "出生日期";
                    dt.Rows.Add(newRow43);

                    DataRow newRow44 = dt.NewRow();
                    newRow44["key"] = "身份证";
                    dt.Rows.Add(newRow44);

                    DataRow newRow45 = dt.NewRow();
                    newRow45["key"] = "学历";
                    dt.Rows.Add(newRow45);

                    DataRow newRow46 = dt.NewRow();
                    newRow46["key"] = "所学专业";
                    dt.Rows.Add(newRow46);

                    DataRow newRow47 = dt.NewRow();
                    newRow47["key"] = "注册号";
                    dt.Rows.Add(newRow47);

                    DataRow newRow48 = dt.NewRow();
                    newRow48["key"] = "注册专业";
                    dt.Rows.Add(newRow48);

                    DataRow newRow49 = dt.NewRow();
                    newRow49["key"] = "注册执业单位";
                    dt.Rows.Add(newRow49);

                    DataRow newRow41_1 = dt.NewRow();
                    newRow41_1["key"] = "有效期";
                    dt.Rows.Add(newRow41_1);
                    break;
                case "A101":
                    //往表格添加数据行
                    DataRow newRow51 = dt.NewRow();
                    newRow51["key"] = "证书类型";
                    dt.Rows.Add(newRow51);


                    DataRow newRow52 = dt.NewRow();
                    newRow52["key"] = "注册编号";
                    dt.Rows.Add(newRow52);

                    DataRow newRow53 = dt.NewRow();
                    newRow53["key"] = "证书编号";
                    dt.Rows.Add(newRow53);

                    DataRow newRow54 = dt.NewRow();
                    newRow54["key"] = "姓名";
                    dt.Rows.Add(newRow54);

                    DataRow newRow55 = dt.NewRow();
                    newRow55["key"] = "身份证号";
                    dt.Rows.Add(newRow55);

                    DataRow newRow56 = dt.NewRow();
                    newRow56["key"] = "注册专业";
                    dt.Rows.Add(newRow56);

                    DataRow newRow57 = dt.NewRow();
                    newRow57["key"] = "聘用企业";
                    dt.Rows.Add(newRow57);

                    DataRow newRow58 = dt.NewRow();
                    newRow58["key"] = "有效期";
                    dt.Rows.Add(newRow58);
                    break;
                case "A202":
                    //往表格添加数据行
                    DataRow newRow61 = dt.NewRow();
                    newRow61["key"] = "姓名";
                    dt.Rows.Add(newRow61);

                    DataRow newRow62 = dt.NewRow();
                    newRow62["key"] = "身份证号码";
                    dt.Rows.Add(newRow62);

                    DataRow newRow63 = dt.NewRow();
                    newRow63["key"] = "单位名称";
                    dt.Rows.Add(newRow63);

                    DataRow newRow64 = dt.NewRow();
                    newRow64["key"] = "证书类型";
                    dt.Rows.Add(newRow64);

                    DataRow newRow65 = dt.NewRow();
                    newRow65["key"] = "证书编号";
                    dt.Rows.Add(newRow65);

                    DataRow newRow66 = dt.NewRow();
                    newRow66["key"] = "有效期";
                    dt.Rows.Add(newRow66);
                    break;
            }


            // Binding creates the grid rows. This is why the colouring loop below has to come
            // after this line.
            this.dgvOcrInfo.DataSource = dt;

            //第二列为可编辑列，设置背景色
            for (int i = 0; i < this.dgvOcrInfo.Rows.Count; i++)
            {
                // Tints every value cell (column 1) to mark it as the editable one; the label
                // column keeps the default white.
                this.dgvOcrInfo.Rows[i].Cells[1].Style.BackColor = Color.FromArgb(255, 240, 225);
            }
        }

        /// <summary>
        /// Prepares the form each time it is shown. It displays the stored PDF if one exists,
        /// otherwise the "no file" placeholder, then rebuilds the grid and fills it from saved
        /// data.
        /// </summary>
        public override void ShowLoad()
        {
            // When IsOnGen is set, nothing is loaded and the form keeps whatever state it had.
            if (IsOnGen) return;

            curZiZhiCode = FileCatalog;
            // For example, with FileCatalog "A001" this is IntelligentPath + "A001.pdf", the copy
            // btnImport_Click writes after each import.
            pdfTmpPath = TBContext.IntelligentPath + curZiZhiCode + ".pdf";
            if (File.Exists(pdfTmpPath))
            {
                this.pnlNoFile.Visible = false;
                this.fileShowCtlPdf.Visible = true;
                this.btnImport.Text = "重新导入";
                // fileLX has to be recovered here because it is otherwise set only during an
                // import. Without it, a later recognize click could not work out the image
                // extension.
                fileLX = FindFileLX();
                fileShowCtlPdf.ShowFile(pdfTmpPath, false, fileLX);
            }
            else
            {
                this.pnlNoFile.Visible = true;
                this.fileShowCtlPdf.Visible = false;
            }

            // The rows must exist before InitGridByHistoryInfo writes values into them by index.
            InitGridData();
            InitGridByHistoryInfo();
        }

        /// <summary>
        /// True for a stored original of curZiZhiCode: same base name, not the PDF copy.
        /// </summary>
        private bool IsOriginalFile(string path)
        {
            // With curZiZhiCode "A001", a path ending in "A001.jpg" matches, while "A001.pdf" and
            // "A0011.jpg" do not. The ".pdf" test is case-sensitive, so a file ending in ".PDF"
            // would count as an original.
            return !path.EndsWith(".pdf") && System.IO.Path.GetFileNameWithoutExtension(path) == curZiZhiCode;
        }

        /// <summary>
        /// Finds the stored original for curZiZhiCode by scanning IntelligentPath and returns its
        /// file type, or "" when there is none. If several files match, the last one listed wins,
        /// but an import deletes older matches so normally there is only one.
        /// </summary>
        private string FindFileLX()
        {
            string fileTag = "";
            string[] files = System.IO.Directory.GetFiles(TBContext.IntelligentPath);
            foreach (string curfilename in files)
            {
                if (IsOriginalFile(curfilename))
                    fileTag = System.IO.Path.GetExtension(curfilename);
            }

            // No stored original, so there is no extension to look up.
            if (fileTag == "")
                return "";
            // Substring(1) drops the leading dot, so ".jpg" is looked up as "jpg".
            return TBContext.ProjectFileInfo.GetFileLXByFileTag(fileTag.Substring(1));
        }

        /// <summary>
        /// Fills the value column from the newest saved QyZiZhiOrcInfo row for curZiZhiCode,
        /// whether it came from recognition or from a confirmed edit. The column list in each query
        /// follows that catalog's grid row order, so column n goes into row n.
        /// </summary>
        private void InitGridByHistoryInfo()
        {
            string sql = "";
            DataView dataView = null;
            switch (FileCatalog)
            {
                case "A001":
                    // Rows are only ever inserted, so ordering by ID descending and reading
                    // dataView[0] picks the latest save. A database NULL becomes "" through
                    // ToString.
                    sql = "select uniformCreditCode,company,registered_capital,economic_type,start_time,name,business_scope,validity_time,address,registration_authority from QyZiZhiOrcInfo where ZiZhiCode=@ZiZhiCode order by ID desc ";
                    dataView = TBContext.ProjectFileInfo.ExecuteDataView(sql, new { ZiZhiCode = curZiZhiCode });
                    // Without a saved row the value cells stay empty, as InitGridData left them.
                    if (dataView.Count > 0)
                    {
                        this.dgvOcrInfo.Rows[0].Cells[1].Value = dataView[0]["uniformCreditCode"].ToString();
                        this.dgvOcrInfo.Rows[1].Cells[1].Value = dataView[0]["company"].ToString();
                        this.dgvOcrInfo.Rows[2].Cells[1].Value = dataView[0]["registered_capital"].ToString();
                        this.dgvOcrInfo.Rows[3].Cells[1].Value = dataView[0]["economic_type"].ToString();
                        this.dgvOcrInfo.Rows[4].Cells[1].Value = dataView[0]["start_time"].ToString();
                        this.dgvOcrInfo.Rows[5].Cells[1].Value = dataView[0]["name"].ToString();
                        this.dgvOcrInfo.Rows[6].Cells[1].Value = dataView[0]["business_scope"].ToString();
                        this.dgvOcrInfo.Rows[7].Cells[1].Value = dataView[0]["validity_time"].ToString();
                        this.dgvOcrInfo.Rows[8].Cells[1].Value = dataView[0]["address"].ToString();
                        this.dgvOcrInfo.Rows[9].Cells[1].Value = dataView[0]["registration_authority"].ToString();
                    }
                    break;
                case "A002":
                    sql = "select company,name,registered_capital,economic_type,certificate_number,validity_time,enterprise_qualification,issuedate from QyZiZhiOrcInfo where ZiZhiCode=@ZiZhiCode order by ID desc ";
                    dataView = TBContext.ProjectFileInfo.ExecuteDataView(sql, new { ZiZhiCode = curZiZhiCode });
                    if (dataView.Count > 0)
                    {
                        this.dgvOcrInfo.Rows[0].Cells[1].Value = dataView[0]["company"].ToString();
                        this.dgvOcrInfo.Rows[1].Cells[1].Value = dataView[0]["name"].ToString();
                        this.dgvOcrInfo.Rows[2].Cells[1].Value = dataView[0]["registered_capital"].ToString();
                        this.dgvOcrInfo.Rows[3].Cells[1].Value = dataView[0]["economic_type"].ToString();
                        this.dgvOcrInfo.Rows[4].Cells[1].Value = dataView[0]["certificate_number"].ToString();
                        this.dgvOcrInfo.Rows[5].Cells[1].Value = dataView[0]["validity_time"].ToString();
                        this.dgvOcrInfo.Rows[6].Cells[1].Value = dataView[0]["enterprise_qualification"].ToString();
                        this.dgvOcrInfo.Rows[7].Cells[1].Value = dataView[0]["issuedate"].ToString();
                    }
                    break;
                case "A003":
                    sql = "select license_id,company,name,address,economic_type,limits,start_time,validity_time from QyZiZhiOrcInfo where ZiZhiCode=@ZiZhiCode order by ID desc ";
                    dataView = TBContext.ProjectFileInfo.ExecuteDataView(sql, new { ZiZhiCode = curZiZhiCode });
                    if (dataView.Count > 0)
                    {
                        this.dgvOcrInfo.Rows[0].Cells[1].Value = dataView[0]["license_id"].ToString();
                        this.dgvOcrInfo.Rows[1].Cells[1].Value = dataView[0]["company"].ToString();
                        this.dgvOcrInfo.Rows[2].Cells[1].Value = dataView[0]["name"].ToString();
                        this.dgvOcrInfo.Rows[3].Cells[1].Value = dataView[0]["address"].ToString();
                        this.dgvOcrInfo.Rows[4].Cells[1].Value = dataView[0]["economic_type"].ToString();
                        this.dgvOcrInfo.Rows[5].Cells[1].Value = dataView[0]["limits"].ToString();
                        this.dgvOcrInfo.Rows[6].Cells[1].Value = dataView[0]["start_time"].ToString();
                        this.dgvOcrInfo.Rows[7].Cells[1].Value = dataView[0]["validity_time"].ToString();


                    }
                    break;
                case "A010":
                    sql = "select name,sex,birth,major,education,eduSpecialty,registrationno,specialty,company,validity_time from QyZiZhiOrcInfo where ZiZhiCode=@ZiZhiCode order by ID desc ";
                    dataView = TBContext.ProjectFileInfo.ExecuteDataView(sql, new { ZiZhiCode = curZiZhiCode });
                    if (dataView.Count > 0)
                    {
                        this.dgvOcrInfo.Rows[0].Cells[1].Value = dataView[0]["name"].ToString();
                        this.dgvOcrInfo.Rows[1].Cells[1].Value = dataView[0]["sex"].ToString();
                        this.dgvOcrInfo.Rows[2].Cells[1].Value = dataView[0]["birth"].ToString();
                        this.dgvOcrInfo.Rows[3].Cells[1].Value = dataView[0]["major"].ToString();
                        this.dgvOcrInfo.Rows[4].Cells[1].Value = dataView[0]["education"].ToString();
                        this.dgvOcrInfo.Rows[5].Cells[1].Value = dataView[0]["eduSpecialty"].ToString();
                        this.dgvOcrInfo.Rows[6].Cells[1].Value = dataView[0]["registrationno"].ToString();
                        this.dgvOcrInfo.Rows[7].Cells[1].Value = dataView[0]["specialty"].ToString();
                        this.dgvOcrInfo.Rows[8].Cells[1].Value = dataView[0]["company"].ToString();
                        this.dgvOcrInfo.Rows[9].Cells[1].Value = dataView[0]["validity_time"].ToString();
                    }
                    break;
                case "A101":
                    sql = "select certificate,number,certno,name,id_card,specialty,company,validity_time from QyZiZhiOrcInfo where ZiZhiCode=@ZiZhiCode order by ID desc ";
                    dataView = TBContext.ProjectFileInfo.ExecuteDataView(sql, new { ZiZhiCode = curZiZhiCode });
                    if (dataView.Count > 0)
                    {
                        this.dgvOcrInfo.Rows[0].Cells[1].Value = dataView[0]["certificate"].ToString();
                        this.dgvOcrInfo.Rows[1].Cells[1].Value = dataView[0]["number"].ToString();
                        this.dgvOcrInfo.Rows[2].Cells[1].Value = dataView[0]["certno"].ToString();
                        this.dgvOcrInfo.Rows[3].Cells[1].Value = dataView[0]["name"].ToString();
                        this.dgvOcrInfo.Rows[4].Cells[1].Value = dataView[0]["id_card"].ToString();
                        this.dgvOcrInfo.Rows[5].Cells[1].Value = dataView[0]["specialty"].ToString();
                        this.dgvOcrInfo.Rows[6].Cells[1].Value = dataView[0]["company"].ToString();
                        this.dgvOcrInfo.Rows[7].Cells[1].Value = dataView[0]["validity_time"].ToString();
                    }
                    break;
                case "A202":
                    sql = "select name,id_card,company,certificate,b_credentials,validity_time from QyZiZhiOrcInfo where ZiZhiCode=@ZiZhiCode order by ID desc ";
                    dataView = TBContext.ProjectFileInfo.ExecuteDataView(sql, new { ZiZhiCode = curZiZhiCode });
                    if (dataView.Count > 0)
                    {
                        this.dgvOcrInfo.Rows[0].Cells[1].Value = dataView[0]["name"].ToString();
                        this.dgvOcrInfo.Rows[1].Cells[1].Value = dataView[0]["id_card"].ToString();
                        this.dgvOcrInfo.Rows[2].Cells[1].Value = dataView[0]["company"].ToString();
                        this.dgvOcrInfo.Rows[3].Cells[1].Value = dataView[0]["certificate"].ToString();
                        this.dgvOcrInfo.Rows[4].Cells[1].Value = dataView[0]["b_credentials"].ToString();
                        this.dgvOcrInfo.Rows[5].Cells[1].Value = dataView[0]["validity_time"].ToString();
                    }
                    break;
            }
        }

        /// <summary>
        /// Asks for an image, stores it under the catalog code, converts it to PDF, shows it,
        /// clears earlier OCR rows and then runs recognition. Any exception shows a generic message
        /// and is logged, and the loading overlay is hidden in every case.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            TalreNex.Controls.OpenFileDialogEx openFileDialog1 = new TalreNex.Controls.OpenFileDialogEx();
            openFileDialog1.Title = "打开";
            openFileDialog1.Filter = "图片文件|*.jpg;*.jpeg;*.png;*.bmp;";
            // The dialog is shown through _common. Its returned FileName is the only result
            // checked: an empty name means the user cancelled.
            openFileDialog1 = _common.OpenFileDialogMock(openFileDialog1);
            if (openFileDialog1.FileName == "")
                return;

            try
            {
                SetLoadingView(true, "正在导入，请稍候...");

                string ext = Path.GetExtension(openFileDialog1.FileName).ToLower();
                // The temporary PDF is named after OpenNodeName. It is deleted first so a stale
                // file from an earlier import cannot be shown if the copy or conversion below
                // fails.
                pdfTmpPath = TBContext.TemplateTmpPath + this.OpenNodeName + ".pdf";
                FileOpi.Delete(pdfTmpPath);

                // PDFs skip conversion, but one with a password or one that cannot be read is
                // rejected with a warning before any stored file is touched.
                if (ext == ".pdf")
                {
                    try
                    {
                        if (ComFunction.CheckPDFHasPassword(openFileDialog1.FileName))
                        {
                            MsgBox.ShowWarning("该PDF中设置了密码，无法导入！请处理后重新导入！");
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        TorveRex.Bizlogic.Golobal.Log.Error("导入的PDF文档存在问题：" + ex.Message);
                        MsgBox.ShowWarning("您导入的PDF文档可能已损坏，请确保PDF能正常打开后再导入！\r\n文件名：" + System.IO.Path.GetFileName(openFileDialog1.FileName));
                        return;
                    }

                    // Copy with overwrite false; the target was just deleted, so it is expected to
                    // be free.
                    TBContext.FileOpi.Copy(openFileDialog1.FileName, pdfTmpPath, false);
                }
                else
                {
                    // A GUID name keeps the converter's input apart from every earlier import.
                    orgTmpPath = TBContext.TemplateTmpPath + System.Guid.NewGuid().ToString() + ext;
                    TBContext.FileOpi.Copy(openFileDialog1.FileName, orgTmpPath, true);
                    // A non-empty return string from the converter means the conversion did not
                    // succeed. The import then stops before the stored files are replaced, and the
                    // finally block hides the overlay.
                    string re = new TorveRex.Bizlogic.Common.ZtbFileExternalProxy().ConvertFile2PDF(orgTmpPath, pdfTmpPath, true, true);
                    if (!string.IsNullOrEmpty(re))
                        return;
                }

                // For example, importing "scan.PNG" for code A001 stores "A001.png", because ext
                // has already been lower-cased.
                string cainPath = TBContext.IntelligentPath + curZiZhiCode + ext;
                // Deletes every earlier original for the code, whatever its extension. This leaves
                // one match for FindFileLX and for the path btnOCR_Click builds.
                foreach (string oldfile in System.IO.Directory.GetFiles(TBContext.IntelligentPath))
                {
                    if (IsOriginalFile(oldfile))
                        FileOpi.Delete(oldfile);
                }
                TBContext.FileOpi.Copy(openFileDialog1.FileName, cainPath, true);

                string pdfPath = TBContext.IntelligentPath + curZiZhiCode + ".pdf";
                // Keeps a PDF under the code name so ShowLoad can show it the next time the form
                // opens.
                TBContext.FileOpi.Copy(pdfTmpPath, pdfPath, true);

                // Set from the new extension, so the recognize call that follows finds the file
                // just stored.
                fileLX = TBContext.ProjectFileInfo.GetFileLXByFileTag(ext.Substring(1));
                this.btnImport.Text = "重新导入";
                fileShowCtlPdf.ShowFile(pdfTmpPath, false, fileLX);
                this.fileShowCtlPdf.Visible = true;
                this.pnlNoFile.Visible = false;
                // Saved rows describe the previous file, so they are removed before the new
                // recognition writes its own.
                TBContext.ProjectFileInfo.ExecuteNonQuery("delete from QyZiZhiOrcInfo where ZiZhiCode=@ZiZhiCode", new { ZiZhiCode = curZiZhiCode });

                if (ResetStatusEvent != null)
                    ResetStatusEvent();
                // Hidden here because btnOCR_Click shows its own recognition overlay; the finally
                // block's second hide then does nothing.
                SetLoadingView(false, "正在同步，请稍候 . . .");

                // Recognition runs straight after a successful import. It reports its own errors,
                // so they do not reach this catch.
                this.btnOCR_Click(null, null);
            }
            catch (System.Exception ex)
            {
                MsgBox.ShowInformation("电子件导入异常！");
                TorveRex.Bizlogic.Golobal.Log.Info("电子件导入异常：" + ex.Message);
            }
            finally
            {
                SetLoadingView(false, "正在同步，请稍候 . . .");
            }
        }

        /// <summary>
        /// Recognizes the stored image for curZiZhiCode and fills the value column from the
        /// returned JSON. Once the image is found, the finally block always inserts the grid as an
        /// unconfirmed row and calls DeleteGenInfo and UpdateStepMenuState, even when recognition
        /// failed, so the user can type the values by hand and confirm them.
        /// </summary>
        private void btnOCR_Click(object sender, EventArgs e)
        {
            //检验文件是否存在
            string imgPath = TBContext.IntelligentPath + curZiZhiCode + "." + TBContext.ProjectFileInfo.GetFileTagByFileLx(fileLX);
            // The path comes from fileLX: a type of "jpg" gives IntelligentPath + code + ".jpg".
            // If no import or stored original set fileLX, the check fails here and returns before
            // the try, so nothing is saved.
            if (!File.Exists(imgPath))
            {
                MsgBox.ShowInformation("请先导入文件再进行识别！");
                return;
            }

            try
            {
                string json = string.Empty;
                try
                {
                    SetLoadingView(true, "正在识别，请稍候...");
                    // The remote call runs on a pool thread so the window is not frozen while it
                    // waits.
                    Task<string> task = Task.Factory.StartNew(() =>
                    {
                        return DoOCR(imgPath);
                    });
                    // Pumps messages every 20 ms until the task ends, which keeps the overlay
                    // painted and the window responsive. Because of this the user can also close
                    // the form during the wait, which the disposed check below handles.
                    while (!task.IsCompleted)
                    {
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                    // If DoOCR threw, Result throws an AggregateException here, which the catch
                    // below logs and turns into a plain exception with the message.
                    json = task.Result;
                }
                catch (Exception ex)
                {
                    TorveRex.Bizlogic.Golobal.Log.Error("系统调用识别接口异常：", ex);
                    // The new exception carries only the message, which the outer catch shows to
                    // the user.
                    throw new Exception("系统调用识别接口异常:" + ex.Message);
                }
                finally
                {
                    SetLoadingView(false, "正在同步，请稍候 . . .");
                }
                // An empty string is DoOCR's result both for a non-200 reply and for a reply with
                // no OCR object. A disposed grid means the form closed during the wait. Both cases
                // skip the delete below and go straight to the warning and the finally block.
                if (this.dgvOcrInfo.IsDisposed || string.IsNullOrEmpty(json))
                    throw new Exception("未能识别到证照信息。");

                // Clears earlier rows for the code before the finally block inserts the new one,
                // so only the row from this attempt is unconfirmed.
                TBContext.ProjectFileInfo.ExecuteNonQuery("delete from QyZiZhiOrcInfo where ZiZhiCode=@ZiZhiCode", new { ZiZhiCode = curZiZhiCode });

                // OcrResultInfo carries the fields for every catalog. Only the ones for the
                // current FileCatalog are copied, each into the row index InitGridData gave its
                // label.
                OcrResultInfo ocrResultInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<OcrResultInfo>(json);
                switch (FileCatalog)
                {
                    case "A001":
                        this.dgvOcrInfo.Rows[0].Cells[1].Value = ocrResultInfo.uniformCreditCode;
                        this.dgvOcrInfo.Rows[1].Cells[1].Value = ocrResultInfo.company;
                        this.dgvOcrInfo.Rows[2].Cells[1].Value = ocrResultInfo.registered_capital;
                        this.dgvOcrInfo.Rows[3].Cells[1].Value = ocrResultInfo.economic_type;
                        this.dgvOcrInfo.Rows[4].Cells[1].Value = ocrResultInfo.start_time;
                        this.dgvOcrInfo.Rows[5].Cells[1].Value = ocrResultInfo.name;
                        this.dgvOcrInfo.Rows[6].Cells[1].Value = ocrResultInfo.business_scope;
                        this.dgvOcrInfo.Rows[7].Cells[1].Value = ocrResultInfo.validity_time;
                        this.dgvOcrInfo.Rows[8].Cells[1].Value = ocrResultInfo.address;
                        this.dgvOcrInfo.Rows[9].Cells[1].Value = ocrResultInfo.registration_authority;
                        break;
                    case "A002":
                        this.dgvOcrInfo.Rows[0].Cells[1].Value = ocrResultInfo.company;
                        this.dgvOcrInfo.Rows[1].Cells[1].Value = ocrResultInfo.name;
                        this.dgvOcrInfo.Rows[2].Cells[1].Value = ocrResultInfo.registered_capital;
                        this.dgvOcrInfo.Rows[3].Cells[1].Value = ocrResultInfo.economic_type;
                        this.dgvOcrInfo.Rows[4].Cells[1].Value = ocrResultInfo.certificate_number;
                        this.dgvOcrInfo.Rows[5].Cells[1].Value = ocrResultInfo.validity_time;
                        this.dgvOcrInfo.Rows[6].Cells[1].Value = ocrResultInfo.enterprise_qualification;
                        this.dgvOcrInfo.Rows[7].Cells[1].Value = ocrResultInfo.issuedate;
                        break;
                    case "A003":
                        this.dgvOcrInfo.Rows[0].Cells[1].Value = ocrResultInfo.license_id;
                        this.dgvOcrInfo.Rows[1].Cells[1].Value = ocrResultInfo.company;
                        this.dgvOcrInfo.Rows[2].Cells[1].Value = ocrResultInfo.name;
                        this.dgvOcrInfo.Rows[3].Cells[1].Value = ocrResultInfo.address;
                        this.dgvOcrInfo.Rows[4].Cells[1].Value = ocrResultInfo.economic_type;
                        this.dgvOcrInfo.Rows[5].Cells[1].Value = ocrResultInfo.limits;
                        this.dgvOcrInfo.Rows[6].Cells[1].Value = ocrResultInfo.start_time;
                        this.dgvOcrInfo.Rows[7].Cells[1].Value = ocrResultInfo.validity_time;
                        break;
                    case "A010":
                        this.dgvOcrInfo.Rows[0].Cells[1].Value = ocrResultInfo.name;
                        this.dgvOcrInfo.Rows[1].Cells[1].Value = ocrResultInfo.sex;
                        this.dgvOcrInfo.Rows[2].Cells[1].Value = ocrResultInfo.birth;
                        this.dgvOcrInfo.Rows[3].Cells[1].Value = ocrResultInfo.major;
                        this.dgvOcrInfo.Rows[4].Cells[1].Value = ocrResultInfo.education;
                        this.dgvOcrInfo.Rows[5].Cells[1].Value = ocrResultInfo.eduSpecialty;
                        this.dgvOcrInfo.Rows[6].Cells[1].Value = ocrResultInfo.registrationno;
                        this.dgvOcrInfo.Rows[7].Cells[1].Value = ocrResultInfo.specialty;
                        this.dgvOcrInfo.Rows[8].Cells[1].Value = ocrResultInfo.company;
                        this.dgvOcrInfo.Rows[9].Cells[1].Value = ocrResultInfo.validate;
                        break;
                    case "A101":
                        this.dgvOcrInfo.Rows[0].Cells[1].Value = ocrResultInfo.certificate;
                        this.dgvOcrInfo.Rows[1].Cells[1].Value = ocrResultInfo.number;
                        this.dgvOcrInfo.Rows[2].Cells[1].Value = ocrResultInfo.certno;
                        this.dgvOcrInfo.Rows[3].Cells[1].Value = ocrResultInfo.name;
                        this.dgvOcrInfo.Rows[4].Cells[1].Value = ocrResultInfo.id_card;
                        this.dgvOcrInfo.Rows[5].Cells[1].Value = ocrResultInfo.specialty;
                        this.dgvOcrInfo.Rows[6].Cells[1].Value = ocrResultInfo.company;
                        this.dgvOcrInfo.Rows[7].Cells[1].Value = ocrResultInfo.validity_time;
                        break;
                    case "A202":
                        this.dgvOcrInfo.Rows[0].Cells[1].Value = ocrResultInfo.name;
                        this.dgvOcrInfo.Rows[1].Cells[1].Value = ocrResultInfo.id_card;
                        this.dgvOcrInfo.Rows[2].Cells[1].Value = ocrResultInfo.company;
                        this.dgvOcrInfo.Rows[3].Cells[1].Value = ocrResultInfo.certificate;
                        this.dgvOcrInfo.Rows[4].Cells[1].Value = ocrResultInfo.b_credentials;
                        this.dgvOcrInfo.Rows[5].Cells[1].Value = ocrResultInfo.validity_time;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing file path in the JSON or bad JSON, ends here
                // with a warning that suggests typing the values by hand.
                MsgBox.ShowWarning(ex.Message + "\r\n请稍后再试，或者直接手填证照信息！");
            }
            finally
            {
                // true writes an empty modifyDate, marking the row as recognized but not yet
                // confirmed. btnOK_Click requires such a row before it will save.
                DoSaveOcrDB(true);
                TBContext.ProjectFileInfo.DeleteGenInfo();
                // Same follow-up as in btnOK_Click, so the rest of the program sees the data as
                // changed after both recognition and confirmation.
                TBContext.ProjectFileInfo.UpdateStepMenuState("-205", false, true);
            }
        }

        /// <summary>
        /// Calls the OCR client with the image path and returns its scan-info JSON, or "" when the
        /// reply header code is not "200" or no OCR object comes back. It runs on the worker thread
        /// started by btnOCR_Click.
        /// </summary>
        private string DoOCR(string imgPath)
        {
            string json = "";

            Alvorio.Minonor.Api.MinonorSaas.MinonorRentarenSClient client = new Alvorio.Minonor.Api.MinonorSaas.MinonorRentarenSClient();
            Alvorio.Minonor.Api.MinonorSaas.model.OcrCheckRequest checkRequest = new Alvorio.Minonor.Api.MinonorSaas.model.OcrCheckRequest();
            // The catalog code is sent as the template type, and the picture type is the extension
            // found from fileLX, without the dot.
            checkRequest.setTemplatetype(curZiZhiCode);
            checkRequest.setFilepath(imgPath);
            string fileTag = TBContext.ProjectFileInfo.GetFileTagByFileLx(fileLX);
            checkRequest.setPictype(fileTag);
            Alvorio.Minonor.Api.MinonorSaas.MinonorRentarenSObject checkResponse = client.checkOcr(checkRequest);
            TorveRex.Bizlogic.Golobal.Log.Info("识别" + imgPath + "的结果是：" + checkResponse.getHeader().getText());
            // On failure the header text is also shown to the user. The empty json then makes
            // btnOCR_Click raise its own "not recognized" warning.
            if (checkResponse.getHeader().getCode() != "200")
            {
                MsgBox.ShowInformation(checkResponse.getHeader().getText() + "\n请联系系统管理员！");
                return json;
            }

            var ocrobj = checkResponse.getOcrCheckObject();
            if (ocrobj != null)
            {
                // Used as returned; the caller parses it into OcrResultInfo.
                json = ocrobj.getScanfileinfo();
            }

            return json;
        }

        /// <summary>
        /// Loads the image file, re-encodes it as JPEG in memory and returns those bytes as a
        /// Base64 string. The result is always JPEG data, whatever the source format was.
        /// </summary>
        private string ImgToBase64String(string imgFilePath)
        {
            Bitmap bmp = new Bitmap(imgFilePath);
            MemoryStream ms = new MemoryStream();
            // Save leaves the stream position at the end, so it is set back to 0 before the whole
            // buffer is read.
            bmp.Save(ms, ImageFormat.Jpeg);
            byte[] arr = new byte[ms.Length];
            ms.Position = 0;
            ms.Read(arr, 0, (int)ms.Length);
            ms.Close();

            return Convert.ToBase64String(arr);
        }

        /// <summary>
        /// Saves the user's reviewed values as a confirmed row. It needs an unconfirmed row for the
        /// code (one exists after a recognition attempt), a non-empty value in every grid row and a
        /// yes to the confirmation question.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Finds rows with an empty or NULL ModifyDate, which only DoSaveOcrDB(true) writes. An
            // import deletes all rows for the code, so confirming straight after an import without
            // recognition is refused.
            string sql1 = "select 1 from QyZiZhiOrcInfo where ZiZhiCode=@ZiZhiCode and (ModifyDate is null or ModifyDate='') ";
            if (TBContext.ProjectFileInfo.ExecuteDataView(sql1, new { ZiZhiCode = curZiZhiCode }).Count == 0)
            {
                MsgBox.ShowInformation("请您先确保导入正确的文件并识别核对完信息后，再点击确定修改按钮！");
                return;
            }

            // Stops at the first empty value and names its label from column 0 in the message.
            for (int i = 0; i < this.dgvOcrInfo.Rows.Count; i++)
            {
                if (string.IsNullOrEmpty(this.dgvOcrInfo.Rows[i].Cells[1].Value.ToString()))
                {
                    MsgBox.ShowInformation("请输入" + this.dgvOcrInfo.Rows[i].Cells[0].Value.ToString() + "，再点击确定修改按钮！");
                    return;
                }
            }

            if (MsgBox.ShowQuestionOKCancel("请您仔细核对数据，是否确定修改？") == false)
                return;
            // false stamps modifyDate with the current time. The earlier unconfirmed row is left
            // in place, and the new row becomes the newest one that InitGridByHistoryInfo reads.
            DoSaveOcrDB(false);
            TBContext.ProjectFileInfo.DeleteGenInfo();
            TBContext.ProjectFileInfo.UpdateStepMenuState("-205", false, true);
            MsgBox.ShowOK("数据保存成功！");
        }

        /// <summary>
        /// Inserts one QyZiZhiOrcInfo row from the grid's value column, using the same
        /// index-to-field mapping as the other switches. ifOrgInfo true stores an empty modifyDate
        /// (recognized, not confirmed); false stores DateTime.Now.ToString(), whose format follows
        /// the current culture. For a FileCatalog that matches no case, sql stays empty and nothing
        /// is run.
        /// </summary>
        private void DoSaveOcrDB(bool ifOrgInfo)
        {
            string sql = "";
            switch (FileCatalog)
            {
                case "A001":
                    // Cell values are passed as they are, so an empty or null cell is stored as
                    // such. Rows are never updated in place; each save adds a row.
                    sql = @"insert into QyZiZhiOrcInfo(ZiZhiCode,ZiZhiName,uniformcreditcode,company,registered_capital,economic_type,start_time,name,business_scope,validity_time,address,registration_authority,modifyDate) 
                                                    values(@ZiZhiCode,@ZiZhiName,@uniformcreditcode,@company,@registered_capital,@economic_type,@start_time,@name,@business_scope,@validity_time,@address,@registration_authority,@modifyDate)";
                    TBContext.ProjectFileInfo.ExecuteNonQuery(sql,
                        new
                        {
                            ZiZhiCode = curZiZhiCode,
                            ZiZhiName = OpenNodeName,
                            uniformcreditcode = this.dgvOcrInfo.Rows[0].Cells[1].Value,
                            company = this.dgvOcrInfo.Rows[1].Cells[1].Value,
                            registered_capital = this.dgvOcrInfo.Rows[2].Cells[1].Value,
                            economic_type = this.dgvOcrInfo.Rows[3].Cells[1].Value,
                            start_time = this.dgvOcrInfo.Rows[4].Cells[1].Value,
                            name = this.dgvOcrInfo.Rows[5].Cells[1].Value,
                            business_scope = this.dgvOcrInfo.Rows[6].Cells[1].Value,
                            validity_time = this.dgvOcrInfo.Rows[7].Cells[1].Value,
                            address = this.dgvOcrInfo.Rows[8].Cells[1].Value,
                            registration_authority = this.dgvOcrInfo.Rows[9].Cells[1].Value,
                            modifyDate = ifOrgInfo ? "" : DateTime.Now.ToString()
                        }
                      );
                    break;
                case "A002":
                    sql = @"insert into QyZiZhiOrcInfo(ZiZhiCode,ZiZhiName,company,name,registered_capital,economic_type,certificate_number,validity_time,enterprise_qualification,issuedate,modifyDate) 
                                                    values(@ZiZhiCode,@ZiZhiName,@company,@name,@registered_capital,@economic_type,@certificate_number,@validity_time,@enterprise_qualification,@issuedate,@modifyDate)";
                    TBContext.ProjectFileInfo.ExecuteNonQuery(sql,
                                           new
                                           {
                                               ZiZhiCode = curZiZhiCode,
                                               ZiZhiName = OpenNodeName,
                                               company = this.dgvOcrInfo.Rows[0].Cells[1].Value,
                                               name = this.dgvOcrInfo.Rows[1].Cells[1].Value,
                                               registered_capital = this.dgvOcrInfo.Rows[2].Cells[1].Value,
                                               economic_type = this.dgvOcrInfo.Rows[3].Cells[1].Value,
                                               certificate_number = this.dgvOcrInfo.Rows[4].Cells[1].Value,
                                               validity_time = this.dgvOcrInfo.Rows[5].Cells[1].Value,
                                               enterprise_qualification = this.dgvOcrInfo.Rows[6].Cells[1].Value,
                                               issuedate = this.dgvOcrInfo.Rows[7].Cells[1].Value,
                                               modifyDate = ifOrgInfo ? "" : DateTime.Now.ToString()
                                           }
                    );
                    break;
                case "A003":
                    sql = @"insert into QyZiZhiOrcInfo(ZiZhiCode,ZiZhiName,license_id,company,name,address,economic_type,limits,start_time,validity_time,modifyDate) 
                                                    values(@ZiZhiCode,@ZiZhiName,@license_id,@company,@name,@address,@economic_type,@limits,@start_time,@validity_time,@modifyDate)";

                    TBContext.ProjectFileInfo.ExecuteNonQuery(sql,
                                          new
                                          {
                                              ZiZhiCode = curZiZhiCode,
                                              ZiZhiName = OpenNodeName,
                                              license_id = this.dgvOcrInfo.Rows[0].Cells[1].Value,
                                              company = this.dgvOcrInfo.Rows[1].Cells[1].Value,
                                              name = this.dgvOcrInfo.Rows[2].Cells[1].Value,
                                              address = this.dgvOcrInfo.Rows[3].Cells[1].Value,
                                              economic_type = this.dgvOcrInfo.Rows[4].Cells[1].Value,
                                              limits = this.dgvOcrInfo.Rows[5].Cells[1].Value,
                                              start_time = this.dgvOcrInfo.Rows[6].Cells[1].Value,
                                              validity_time = this.dgvOcrInfo.Rows[7].Cells[1].Value,
                                              modifyDate = ifOrgInfo ? "" : DateTime.Now.ToString()
                                          }
                   );
                    break;
                case "A010":
                    sql = @"insert into QyZiZhiOrcInfo(ZiZhiCode,ZiZhiName,name,sex,birth,major,education,eduSpecialty,registrationno,specialty,company,validity_time,modifyDate) 
                                                    values(@ZiZhiCode,@ZiZhiName,@name,@sex,@birth,@major,@education,@eduSpecialty,@registrationno,@specialty,@company,@validity_time,@modifyDate)";
                    TBContext.ProjectFileInfo.ExecuteNonQuery(sql,
                                          new
                                          {
                                              ZiZhiCode = curZiZhiCode,
                                              ZiZhiName = OpenNodeName,
                                              name = this.dgvOcrInfo.Rows[0].Cells[1].Value,
                                              sex = this.dgvOcrInfo.Rows[1].Cells[1].Value,
                                              birth = this.dgvOcrInfo.Rows[2].Cells[1].Value,
                                              major = this.dgvOcrInfo.Rows[3].Cells[1].Value,
                                              education = this.dgvOcrInfo.Rows[4].Cells[1].Value,
                                              eduSpecialty = this.dgvOcrInfo.Rows[5].Cells[1].Value,
                                              registrationno = this.dgvOcrInfo.Rows[6].Cells[1].Value,
                                              specialty = this.dgvOcrInfo.Rows[7].Cells[1].Value,
                                              company = this.dgvOcrInfo.Rows[8].Cells[1].Value,
                                              validity_time = this.dgvOcrInfo.Rows[9].Cells[1].Value,
                                              modifyDate = ifOrgInfo ? "" : DateTime.Now.ToString()
                                          }
                   );
                    break;
                case "A101":
                    sql = @"insert into QyZiZhiOrcInfo(ZiZhiCode,ZiZhiName,certificate,number,certno,name,id_card,specialty,company,validity_time,modifyDate) 
                                                    values(@ZiZhiCode,@ZiZhiName,@certificate,@number,@certno,@name,@id_card,@specialty,@company,@validity_time,@modifyDate)";
                    TBContext.ProjectFileInfo.ExecuteNonQuery(sql,
                                          new
                                          {
                                              ZiZhiCode = curZiZhiCode,
                                              ZiZhiName = OpenNodeName,
                                              certificate = this.dgvOcrInfo.Rows[0].Cells[1].Value,
                                              number = this.dgvOcrInfo.Rows[1].Cells[1].Value,
                                              certno = this.dgvOcrInfo.Rows[2].Cells[1].Value,
                                              name = this.dgvOcrInfo.Rows[3].Cells[1].Value,
                                              id_card = this.dgvOcrInfo.Rows[4].Cells[1].Value,
                                              specialty = this.dgvOcrInfo.Rows[5].Cells[1].Value,
                                              company = this.dgvOcrInfo.Rows[6].Cells[1].Value,
                                              validity_time = this.dgvOcrInfo.Rows[7].Cells[1].Value,
                                              modifyDate = ifOrgInfo ? "" : DateTime.Now.ToString()
                                          }
                   );
                    break;
                case "A202":
                    sql = @"insert into QyZiZhiOrcInfo(ZiZhiCode,ZiZhiName,name,id_card,company,certificate,b_credentials,validity_time,modifyDate) 
                                                    values(@ZiZhiCode,@ZiZhiName,@name,@id_card,@company,@certificate,@b_credentials,@validity_time,@modifyDate)";
                    TBContext.ProjectFileInfo.ExecuteNonQuery(sql,
                                         new
                                         {
                                             ZiZhiCode = curZiZhiCode,
                                             ZiZhiName = OpenNodeName,
                                             name = this.dgvOcrInfo.Rows[0].Cells[1].Value,
                                             id_card = this.dgvOcrInfo.Rows[1].Cells[1].Value,
                                             company = this.dgvOcrInfo.Rows[2].Cells[1].Value,
                                             certificate = this.dgvOcrInfo.Rows[3].Cells[1].Value,
                                             b_credentials = this.dgvOcrInfo.Rows[4].Cells[1].Value,
                                             validity_time = this.dgvOcrInfo.Rows[5].Cells[1].Value,
                                             modifyDate = ifOrgInfo ? "" : DateTime.Now.ToString()
                                         }
                  );
                    break;
            }

        }

        /// <summary>
        /// Keeps the preview column at 40% of the middle panel, and the docked right panel takes
        /// the rest.
        /// </summary>
        private void panelMid_SizeChanged(object sender, EventArgs e)
        {
            // For example, a width of 1021 gives 408.4, which Convert.ToInt32 rounds to 408; the
            // designer's starting width of 430 is replaced on the first resize.
            this.panelMidleft.Width = Convert.ToInt32(this.panelMid.Width * 0.4);
        }
    }
}
