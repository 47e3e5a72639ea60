/*
 * Shows and edits the price index weight table stored in JX_JiaGeQuanZhong. On open, InitGrid
 * fills an empty table from the project's embedded XML file, with a fixed-part row added first and
 * a total row added last. ShowLoad then binds that table to the grid. Edits to the suggestion
 * column are checked against the row's range and the running sum, and the fixed-part row is kept
 * at 1 minus the other suggestions. On close, Save replaces the stored rows with the grid's table.
 * ConvertToPDF writes the table to XML and renders it to PDF through an assembly loaded by
 * reflection.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using TorveRex.Bizlogic;
using static TorveRex.Bizlogic.Golobal;
using AlvorioWinLib.Common;

namespace TorveRex.UI.DorneVik
{
    [TBUIAttribute("26")]
    public partial class frmJGQZTable : TorveRex.BaseForm
    {
        /// <summary>
        /// Set only by GetJGQZ and read by ConvertToPDF, so it stays empty until a conversion has
        /// written the XML.
        /// </summary>
        string filePath = "";
        public frmJGQZTable()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so these settings override designer values such as
            // the ButtonHighlight background and the AutoSize header height mode.
            SetDataViewStyle(this.dgvList); 
        }

        public override bool OnPrepareOpen()
        {
            // Seeding happens before the base open logic runs, so the table already has rows by
            // the time it is read.
            InitGrid();
            return base.OnPrepareOpen();
        }

        public override void ShowLoad()
        {
            DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select * from JX_JiaGeQuanZhong order by id");
            // The grid columns come from the designer and map by DataPropertyName, so
            // auto-generation is off to keep extra query columns hidden.
            dgvList.AutoGenerateColumns = false;
            dgvList.DataSource = dv;
            base.ShowLoad();
        }

        void frmEdit_OnRefreshEvent(object sender, EventArgs e)
        {
            ShowLoad();
        }

        /// <summary>
        /// 加载价格指数权重表
        /// </summary>
        public void InitGrid()
        {

            // Seeding happens only when the table has no rows at all; a single existing row skips
            // it, so saved edits survive reopening.
            int dtCount = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from JX_JiaGeQuanZhong");
            if (dtCount == 0)
            {

                Byte[] XmlBytes;
                XmlBytes = TBContext.ProjectFileInfo.GetFileByFileName("价格指数权重表");
                MemoryStream stream = new MemoryStream(XmlBytes);
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, the loader fetches no external DTDs or entities that the XML
                // references.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(stream);
                DataSet ds111 = new DataSet();
                ds111.ReadXml(new XmlNodeReader(xmlDoc));
                // Source rows must come from a table named "ds"; if it is absent, dt is null and
                // the loop below throws inside the try, which is then logged and reported.
                DataTable dt = ds111.Tables["ds"];
                DBOper db = new DBOper(TBContext.ProjectFileInfo.GetDbConnection());

                try
                {
                    db.Open();
                    // The always-false condition returns no rows but gives the table schema, so
                    // NewRow has every column of JX_JiaGeQuanZhong.
                    DataTable dth = db.ExecuteDataView("select * from JX_JiaGeQuanZhong where 1<>1 ").Table;

                    // The fixed-part row goes in first and gets no suggestion here; SetFixedPart
                    // later fills its TBJYZhi by finding it by its DZName text.
                    DataRow dr_new = dth.NewRow();
                    dr_new["DZName"] = "定值部分";
                    dr_new["QZDaiHao"] = "A";
                    dth.Rows.Add(dr_new);

                    foreach (System.Data.DataRow row in dt.Rows)
                    {
                        dr_new = dth.NewRow();
                        // Every source value is copied as a string; a DBNull converts to "".
                        dr_new["DZName"] = Convert.ToString(row["DZName"]);
                        dr_new["JGDaiHao"] = Convert.ToString(row["JGDaiHao"]);
                        dr_new["JGZhiShu"] = Convert.ToString(row["JGZhiShu"]);
                        dr_new["QZDaiHao"] = Convert.ToString(row["QZDaiHao"]);
                        dr_new["MinValue"] = Convert.ToString(row["MinValue"]);
                        dr_new["MaxValue"] = Convert.ToString(row["MaxValue"]);
                        dr_new["JGLaiYuan"] = Convert.ToString(row["JGLaiYuan"]);
                        dth.Rows.Add(dr_new);
                    }
                    dr_new = dth.NewRow();
                    // The total row is found by this DZName text in SuggestionSum and is left out
                    // of the sum; its TBJYZhi is preset to "1".
                    dr_new["DZName"] = "合计";
                    dr_new["TBJYZhi"] = "1";
                    dth.Rows.Add(dr_new);

                    // Any error from here or from the row copying is logged and shown to the user,
                    // and the connection is closed in finally.
                    db.InsertBatch("JX_JiaGeQuanZhong", dth);
                }
                catch (Exception error)
                {
                    Golobal.Log.Error("解析价格指数权重表出错", error);
                    AlvorioWinLib.Common.MsgBox.ShowError("解析价格指数权重表出错!");
                }
                finally
                {
                    db.Close();
                }
            }
        }

        public override bool OnPrepareClose()
        {
            // Save runs on every close. Its errors are shown but do not stop the close, because
            // Save returns true in every case.
            Save();
            return base.OnPrepareClose();
        }

        protected virtual bool Save()
        {
            // Commits a cell that is still being edited, so its value reaches the DataView before
            // the table is written.
            dgvList.EndEdit();
            DataTable dtss = (dgvList.DataSource as DataView).Table;
            DBOper db = new DBOper(this.TBContext.ProjectFileInfo.GetDbConnection());
            try
            {
                db.Open();
                // The whole table is cleared and the grid's DataTable is inserted again, so row
                // order and content follow the grid.
                db.ExecuteNonQuery("delete from JX_JiaGeQuanZhong");
                db.InsertBatch("JX_JiaGeQuanZhong", dtss);
            }
            catch (Exception error)
            {
                Golobal.Log.Error("解析价格指数权重表出错", error);
                AlvorioWinLib.Common.MsgBox.ShowError("解析价格指数权重表出错!");
            }
            finally
            {
                db.Close();
            }
            return true;
        }

        /// <summary>
        /// 单元格值修改后
        /// 如果合计不能为1给出提示，定值部分自动计算
        /// </summary>
        private void dgvList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only the suggestion column is validated; RowIndex -1 is the header row.
            if (e.ColumnIndex == this.TBJYZhi.Index && e.RowIndex >= 0)
            {
                string strValue = this.dgvList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();//编辑的当前单元格的值
                decimal decValue = 0;
                // Accepts an optional minus, digits, an optional dot and more digits. So "0.25",
                // "-3" and "5." match, while ".5", "+1" and "1e-3" do not.
                Regex objAlphaNumericRegex = new Regex(@"^[-]?\d+[.]?\d*$");
                if (objAlphaNumericRegex.IsMatch(strValue))
                {
                    try
                    {
                        // Negative numbers pass the regex, so they are refused here. The cell is
                        // cleared and the fixed part is recomputed without this value.
                        decValue = Convert.ToDecimal(strValue);//投标人建议值
                        if (decValue < 0)
                        {
                            MsgBox.ShowWarning("投标人建议值不能为负数！");
                            this.dgvList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                            UpdateFixedPart();
                            return;
                        }
                    }
                    catch
                    {
                        // .NET's \d also matches non-ASCII digits such as full-width ones, which
                        // Convert.ToDecimal rejects, so they end up here.
                        MsgBox.ShowWarning("投标人建议值中包含非法字符！（比如：全角类型）");
                        this.dgvList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                        UpdateFixedPart();
                        return;
                    }
                }
                else
                {
                    // An empty entry is cleared without a warning.
                    if (!string.IsNullOrEmpty(strValue))
                    {
                        MsgBox.ShowWarning("投标人建议值不是合法的数字");
                    }
                    this.dgvList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                    // The fixed part itself is not recalculated here: a value the regex refuses
                    // (such as "1E-16") would be written back and refused again without end.
                    if (Convert.ToString(this.dgvList.Rows[e.RowIndex].Cells["DZName"].Value) != "定值部分")
                    {
                        UpdateFixedPart();
                    }
                    return;
                }

                // The grid already holds the new value, so it is included in the sum.
                double dTBJY = SuggestionSum();

                try
                {
                    double currentTbJy = Convert.ToDouble((dgvList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.Equals("") ? 0 : dgvList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));//当前编辑的单元格的值
                    double currentMinValue = Convert.ToDouble((dgvList.Rows[e.RowIndex].Cells["MinValue"].Value.Equals("") ? 0 : dgvList.Rows[e.RowIndex].Cells["MinValue"].Value));//当前编辑的行的最小值
                    double currentMaxValue = Convert.ToDouble((dgvList.Rows[e.RowIndex].Cells["MaxValue"].Value.Equals("") ? 0 : dgvList.Rows[e.RowIndex].Cells["MaxValue"].Value));//当前编辑的行的最大值
                    // Bounds are inclusive. With Min 0.15 and Max 0.3, an entry of 0.3 is kept and
                    // 0.31 is cleared.
                    if (currentTbJy < currentMinValue || currentTbJy > currentMaxValue)
                    {
                        MsgBox.ShowWarning("投标人建议值不在允许范围内");
                        this.dgvList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                        UpdateFixedPart();
                        return;
                    }
                    // The sum already includes the new value. For example, with others at 0.6 and
                    // a new 0.5, the sum is 1.1 and the entry is cleared, so the fixed part
                    // becomes 0.4. A sum of exactly 1 is allowed and sets the fixed part to 0.
                    if (dTBJY > 1)
                    {
                        MsgBox.ShowWarning("合计不能大于1");
                        this.dgvList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                        UpdateFixedPart();
                        return;
                    }
                    else
                    {
                        //更新定值
                        SetFixedPart(dTBJY);
                    }
                }
                catch
                { }

                // Reached after an accepted entry and also after an exception swallowed above;
                // either way the stored PDF is marked stale.
                this.initPDF();
            }
            // Edits to the source text are not validated; they only mark the PDF stale.
            if (e.ColumnIndex == this.JGLaiYuan.Index && e.RowIndex >= 0)
            {
                this.initPDF();
            }
        }
        /// <summary>
        /// 重新计算定值部分
        /// </summary>
        private void UpdateFixedPart()
        {
            SetFixedPart(SuggestionSum());
        }
        /// <summary>
        /// Sums every entered suggestion except the total and fixed rows.
        /// </summary>
        private double SuggestionSum()
        {
            // Empty suggestion cells are skipped, and so are rows named as total or fixed part.
            double dTBJY = 0;
            foreach (DataGridViewRow row in dgvList.Rows)
            {
                if (!string.IsNullOrEmpty(Convert.ToString(row.Cells["TBJYZhi"].Value)) && Convert.ToString(row.Cells["DZName"].Value) != "合计" && Convert.ToString(row.Cells["DZName"].Value) != "定值部分")
                {
                    dTBJY += Convert.ToDouble(row.Cells["TBJYZhi"].Value);
                }
            }
            return dTBJY;
        }
        /// <summary>
        /// Sets the fixed-part row to 1 minus the given sum of suggestions.
        /// </summary>
        private void SetFixedPart(double dTBJY)
        {
            foreach (DataGridViewRow row in dgvList.Rows)
            {
                if (Convert.ToString(row.Cells["DZName"].Value) == "定值部分")
                {
                    double dDZ = 1 - dTBJY;
                    // Writing the cell raises CellValueChanged again for the fixed-part row, so
                    // the handler runs once more on this value.
                    row.Cells["TBJYZhi"].Value = Convert.ToString(dDZ);
                }
            }
        }
        /// <summary>
        /// 设置pdf已经修改或者生成投标人签章需要重新生成
        /// </summary>
        public void initPDF()
        {
            // Clears both flags for the file with this fixed RealName, so the PDF and the bidder's
            // signature must be produced again.
            string sql = "Update TBFiles Set IsPdfMarked=0,IsQianZhang=0 Where RealName='" + "价格指数权重表" + "'";
            this.TBContext.ProjectFileInfo.ExecuteNonQuery(sql);
        }
        public override void ConvertToPDF()
        {
            // GetJGQZ throws when a required suggestion is empty, and that exception leaves
            // ConvertToPDF before any conversion. On success it also sets filePath, which is
            // passed below.
            string path = this.GetJGQZ();
            // On failure nothing is saved and "转换成功" is not shown, but the progress bar still
            // reaches 100.
            bool converted = this.ConvertJGQZPDF(filePath, this.OpenNodeName, this.DisplayType);
            if (converted)
            {
                // Stores the XML and the PDF rendered into the tmp folder, both under the open
                // node's name.
                this.TBContext.ProjectFileInfo.SaveFile(this.OpenNodeName + ".xml", this.FileCatalog, path);
                this.TBContext.ProjectFileInfo.SavePDF(this.OpenNodeName, this.FileCatalog, this.TBContext.GetTemplatePath() + "\\tmp\\" + this.OpenNodeName + ".pdf");
            }
            this.TBContext.FireDoProcess("", 100);
            if (converted)
                MsgBox.ShowInformation("转换成功!");
            base.ConvertToPDF();
        }
        private string GetJGQZ()
        {
            // Uses one fixed path in the tmp folder; any earlier file there is deleted before
            // writing.
            string path = this.TBContext.GetTemplatePath() + "\\tmp\\JGQZ.xml";
            DataSet ds = new DataSet();
            string sql = "select DZName,JGDaiHao ,JGZhiShu,QZDaiHao ,MinValue ,MaxValue ,TBJYZhi ,JGLaiYuan from JX_JiaGeQuanZhong";
            DataView DVData = this.TBContext.ProjectFileInfo.ExecuteDataView(sql);
            string result = string.Empty;
            foreach (DataRowView Row in DVData)
            {
                // A suggestion is required only on rows that have both bounds, so the fixed-part
                // and total rows, which have none, are never listed.
                if (!string.IsNullOrEmpty(Convert.ToString(Row["MinValue"])) && !string.IsNullOrEmpty(Convert.ToString(Row["MaxValue"])) && string.IsNullOrEmpty(Convert.ToString(Row["TBJYZhi"])))
                {
                    result += Convert.ToString(Row["DZName"]) + "\r\n";
                }
            }
            if (!string.IsNullOrEmpty(result))
            {
                result = "以下名称的投标人建议值中必须填写内容：\r\n" + result;
                throw new Exception("价格指数权重表转换存在问题:\r\n" + result);
            }
            DataTable dt1 = DVData.ToTable();
            dt1.TableName = "价格指数权重表";
            ds.Tables.Add(dt1);
            bool isSchema = true;
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            // isSchema is always true, so the schema is written with the data and column types can
            // be restored when the file is read.
            ds.WriteXml(path, isSchema ? XmlWriteMode.WriteSchema : XmlWriteMode.IgnoreSchema);
            filePath = path;
            return path;
        }

        protected bool ConvertJGQZPDF(string filePath, string FileName, string DisplayType)
        {
            // The converter assembly is looked up under the startup folder, in a subfolder named
            // after the current area.
            string assemblyPath = Application.StartupPath + "\\" + this.TBContext.Area + "\\清单\\" + "ElvaLio.dll";//加载动态加载库
            if (!File.Exists(assemblyPath))
            {
                MsgBox.ShowError("转换PDF处理程序不存在!");
                return false;
            }
            if (!File.Exists(filePath))
            {
                MsgBox.ShowWarning("未传入清单文件，无法生成!");
                return false;
            }
            OpenFileDialog dlg = new OpenFileDialog();
            try
            {

                string newDllPath = this.TBContext.GetTemplatePath() + "\\tmp\\" + FileName + ".pdf";
                // The type and the method are resolved by name. A missing type makes GetType
                // return null, so CreateInstance throws and the catch returns false.
                System.Reflection.Assembly L_Assembly = System.Reflection.Assembly.LoadFile(assemblyPath);
                Type AssemblyType = L_Assembly.GetType("ElvaLio.TELLANOCreate");
                object AssemblyInst = System.Activator.CreateInstance(AssemblyType);
                System.Reflection.MethodInfo MethodQX = AssemblyType.GetMethod("ConvertTELLANO",
                        new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });//这里可以动态选择不同参数个数和类型的方法
                // If no overload with eight string parameters exists, nothing is invoked but true
                // is still returned, so ConvertToPDF goes on to save.
                if (MethodQX != null)
                {
                    // The first argument "TB" and DisplayType passed twice are positional. Their
                    // order must match ConvertTELLANO.
                    MethodQX.Invoke(AssemblyInst, new Object[] { "TB", filePath, "", "", newDllPath, DisplayType, DisplayType, this.TBContext.ProjectFileInfo.CurrentProject.AreaName });//调用
                }
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside the invoked method arrive wrapped in
                // TargetInvocationException, so the message shown is the wrapper's.
                TorveRex.Bizlogic.Golobal.Log.Error(FileName + "转换失败:", ex);
                MsgBox.ShowError("转换失败:" + ex.Message);
                return false;
            }
        }

        #region  设置DataGridView的显示样式
        /// <summary>
        /// Takes any number of grids and applies the same style to each one.
        /// </summary>
        public void SetDataViewStyle(params DataGridView[] grids)
        {
            foreach (DataGridView dataGridView in grids)
            {
                dataGridView.BackgroundColor = Color.White;
                dataGridView.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                dataGridView.ColumnHeadersHeight = 25;
                dataGridView.GridColor = Color.FromArgb(189, 219, 255);
                dataGridView.RowHeadersVisible = false;
                dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 255, 192);
                dataGridView.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.Black;
                dataGridView.RowsDefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 255, 192);
                dataGridView.RowsDefaultCellStyle.SelectionForeColor = Color.Black;
                dataGridView.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            }
        }
        #endregion
    }
}
