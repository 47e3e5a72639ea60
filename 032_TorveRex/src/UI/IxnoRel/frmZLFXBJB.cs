/*
 * Edits and exports an itemized price quote. ShowLoad fills the grid from a locally saved JSON
 * table, or else from a project file fetched by type, adding five columns for the user to fill.
 * Each cell edit deletes the stored PDF, checks tax-rate and unit-price input, sets the row total
 * to quantity times unit price, and refreshes the sum label through CalcTotal. Closing commits the
 * edit, saves the table plus a column-layout file and marks the node complete. ConvertToPDF reads
 * the saved JSON back, checks every editable grid cell, then has CreatePDF draw a landscape table.
 */
using DSkin.Controls;
using Alvorio.ZTB.QingBiao;
using TalreNex.Controls;
using TalreNex.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.OLEDocument;
using TorveRex.UI;
using TorveRex.UI.Controls;
using AlvorioWinLib.Common;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TorveRex.UI.IxnoRel
{
    using Color = System.Drawing.Color;
    /// <summary>
    /// Form for the itemized quote table. The grid columns are fixed by the designer, and the rest
    /// of the class finds them by their Name values.
    /// </summary>
    [TBUIAttribute("72", true)]
    public class frmZLFXBJB : BaseForm
    {
        protected DSkinPanel panelTip;
        private System.ComponentModel.IContainer components;
        private SaveFileDialog saveFileDialog1;
        private DSkinLabel lblTotal;
        private DSkinPanel panelGrid;
        protected NormalDataGridView dataGridView1;
        private DataGridViewTextBoxColumn xh;
        private DataGridViewTextBoxColumn productcommodity;
        private DataGridViewTextBoxColumn productcode;
        private DataGridViewTextBoxColumn product_class;
        private DataGridViewTextBoxColumn specifications;
        private DataGridViewTextBoxColumn model;
        private DataGridViewTextBoxColumn quality;
        private DataGridViewTextBoxColumn unit;
        private DataGridViewTextBoxColumn num;
        /// <summary>
        /// Hidden in the grid and left out of the PDF. CreatePDF shrinks the table by one column
        /// when the data has this field.
        /// </summary>
        private DataGridViewTextBoxColumn lineitemno;
        private DataGridViewTextBoxColumn pinpai;
        private DataGridViewTextBoxColumn shuilv;
        private DataGridViewTextBoxColumn danjia;
        /// <summary>
        /// Read-only: it is filled only by the unit-price handler, as quantity times unit price,
        /// and CalcTotal sums it.
        /// </summary>
        private DataGridViewTextBoxColumn zongjia;
        private DataGridViewTextBoxColumn beizhu;

        public frmZLFXBJB()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 从服务器基础模板或者本地个性化模板中，整理出分项报价表
        /// </summary>
        public override void ShowLoad()
        {
            // A locally saved table takes priority over the template, so earlier edits survive
            // reopening the form.
            string filepath = base.TBContext.TemplateSavaPath + base.FileCatalog + "\\" + "FXBJ.json";
            if (File.Exists(filepath))
            {
                string json = System.IO.File.ReadAllText(filepath);
                System.Data.DataTable dataTable = Bizlogic.Common.JSONHelper.DeserializeObject<System.Data.DataTable>(json);
                this.dataGridView1.DataSource = dataTable;
            }
            else
            {
                string tmpFilePath = base.TBContext.TemplateTmpPath + "FXBJ.json";
                // Picks the file stored under the highest ZBDYTimes value in TBFiles.
                int lastZBDYTimes = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                byte[] bytes_ = this.TBContext.ProjectFileInfo.GetFileByFileType("369", lastZBDYTimes);
                // If no template bytes come back, the grid gets no data source, and the styling
                // and total below run on an empty grid.
                if (bytes_ != null && bytes_.Length > 0)
                {
                    //从文件夹中加载 TemplateTmpPath/FXBJ.json  模板
                    if (File.Exists(tmpFilePath))
                    {
                        File.Delete(tmpFilePath);
                    }
                    // The bytes are written to disk and read back as text, so the template must be
                    // JSON for a DataTable.
                    File.WriteAllBytes(tmpFilePath, bytes_);
                    string json = System.IO.File.ReadAllText(tmpFilePath);
                    System.Data.DataTable dataTable = Bizlogic.Common.JSONHelper.DeserializeObject<System.Data.DataTable>(json);
                    // The template lacks the entry columns, so they are added empty here. Their
                    // names match the designer columns' DataPropertyName values, which lets the
                    // grid bind to them.
                    dataTable.Columns.Add("pinpai");
                    dataTable.Columns.Add("shuilv");
                    dataTable.Columns.Add("danjia");
                    dataTable.Columns.Add("zongjia");
                    dataTable.Columns.Add("beizhu");

                    // A template remark column is carried into the beizhu column and then dropped,
                    // so it does not show up as an extra bound column.
                    if (dataTable.Columns.Contains("item_remark"))
                    {
                        foreach (DataRow dr in dataTable.Rows)
                        {
                            dr["beizhu"] = dr["item_remark"];
                        }
                        dataTable.Columns.Remove("item_remark");
                    }
                    

                    this.dataGridView1.DataSource = dataTable;
                }
            }
            //加载dataGridView
            this.dataGridView1.ClearSelection();
            // Removes the designer's alternating-row and hover colours, so the tint set below is
            // the only background cue.
            this.dataGridView1.AlternatingRowsDefaultCellStyle = null;
            this.dataGridView1.MouseCellBackColor = Color.Empty;
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                // Only columns the user may edit (pinpai, shuilv, danjia, beizhu) get the light
                // orange background; all the other columns are ReadOnly in the designer.
                if (!dataGridView1.Columns[i].ReadOnly)
                {
                    this.dataGridView1.Columns[i].DefaultCellStyle.BackColor = Color.FromArgb(255, 240, 225);
                }
            }
            // Shows the sum for the loaded rows straight away, since a saved table already carries
            // zongjia values.
            CalcTotal();
            base.ShowLoad();

            // Subscribed only after loading and styling, so setting up the grid does not delete
            // the PDF or run the checks.
            this.dataGridView1.CellValueChanged += dataGridView1_CellValueChanged;
        }


        /// <summary>
        /// Adds up every row's zongjia cell. Null, empty or unparseable cells count as 0, because a
        /// failed TryParse leaves x at 0. For example "37.50", "" and "abc" sum to 37.5, and the
        /// label ends with ￥37.50.
        /// </summary>
        protected void CalcTotal()
        {
            double c = 0;
            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
            {
                double x = 0;
                if (this.dataGridView1.Rows[i].Cells["zongjia"].Value != null)
                {
                    if (!string.IsNullOrEmpty(this.dataGridView1.Rows[i].Cells["zongjia"].Value.ToString()))
                    {
                        double.TryParse(this.dataGridView1.Rows[i].Cells["zongjia"].Value.ToString(), out x);
                    }
                    else { x = 0; }
                }
                else { x = 0; }
                c += x;
            }
            this.lblTotal.Text = "总价合计（元）：￥" + c.ToString("0.00");
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <returns></returns>
        protected virtual bool Save()
        {
            // Returns false when the grid is not bound to a DataTable, for example when ShowLoad
            // found no template.
            DataTable dataTable = this.dataGridView1.DataSource as DataTable;
            if (dataTable == null)
            {
                return false;
            }
            // The whole table, entry columns included, goes to the same FXBJ.json that ShowLoad
            // and ConvertToPDF read first.
            File.WriteAllText(base.TBContext.TemplateSavaPath + base.FileCatalog + "\\" + "FXBJ.json", Newtonsoft.Json.JsonConvert.SerializeObject(dataTable));
            //创建布局文件
            DataTable dataTableJu = new DataTable();//布局
            dataTableJu.Columns.Add("ItemKey");//列校队
            dataTableJu.Columns.Add("ItemName");//列文本
            // Pairs table column j with grid column j by position. The grid's columns must
            // therefore match the table's columns in order and count for the header texts to line
            // up.
            for (int j = 0; j < dataTable.Columns.Count; j++)
            {
                DataRow dr = dataTableJu.NewRow();
                dr["ItemKey"] = dataTable.Columns[j].ColumnName;
                dr["ItemName"] = this.dataGridView1.Columns[j].HeaderText;
                dataTableJu.Rows.Add(dr);
            }
            File.WriteAllText(base.TBContext.TemplateSavaPath + base.FileCatalog + "\\" + "btFXBJ.json", Newtonsoft.Json.JsonConvert.SerializeObject(dataTableJu));//写入布局文件
            return true;
        }

        public override bool OnPrepareClose()
        {
            // Commits a cell still in edit mode, so its value reaches the bound table before Save
            // serializes it.
            this.dataGridView1.EndEdit();
            //保存
            this.Save();
            //记录完成状态
            this.TBContext.ProjectFileInfo.NodeCompleteMarked(this.OpenNodeName, this.FileCatalog);
            return base.OnPrepareClose();

        }

        /// <summary>
        /// 转化为PDF
        /// </summary>
        public override void ConvertToPDF()
        {
            //datatable
            System.Data.DataTable dataTable = new System.Data.DataTable();

            // The PDF is built from the last saved JSON, not straight from the grid. A missing
            // file means the form was never saved, so any stale PDF is removed first.
            string tmpJsonPath = this.TBContext.TemplateSavaPath + base.FileCatalog + "\\" + "FXBJ.json";
            if (!File.Exists(tmpJsonPath))
            {
                TBContext.ProjectFileInfo.DeletePDF(this.OpenNodeName, this.FileCatalog);
                throw new Exception("请先编辑" + this.OpenNodeName + "！");
            }
            dataTable = Bizlogic.Common.JSONHelper.DeserializeObject<System.Data.DataTable>(System.IO.File.ReadAllText(tmpJsonPath));


            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
            {
                for (int j = 0; j < this.dataGridView1.Columns.Count; j++)
                {
                    // Every editable cell must be filled. An empty one removes the stored PDF and
                    // stops with an error.
                    if (!this.dataGridView1.Columns[j].ReadOnly)
                    {
                        if (dataGridView1.Rows[i].Cells[j].Value == null)
                        {
                            TBContext.ProjectFileInfo.DeletePDF(this.OpenNodeName, this.FileCatalog);
                            throw new Exception(this.OpenNodeName + "需填写完整！");
                        }
                        if (string.IsNullOrEmpty(dataGridView1.Rows[i].Cells[j].Value.ToString()))
                        {
                            TBContext.ProjectFileInfo.DeletePDF(this.OpenNodeName, this.FileCatalog);
                            throw new Exception(this.OpenNodeName + "需填写完整！");
                        }

                        if (this.dataGridView1.Columns[j].Name == "shuilv")
                        {
                            string number = this.dataGridView1.Rows[i].Cells[j].Value.ToString();
                            // Commas and spaces are rejected before parsing because
                            // decimal.TryParse accepts thousands separators and surrounding
                            // whitespace by default. Without this check "1,000" or " 5" would
                            // pass.
                            if (number.Contains(","))
                            {
                                throw new Exception(this.OpenNodeName + "第" + (i + 1) +  "行税率请修改为正确的数字！");
                            }
                            if (number.Contains(" "))
                            {
                                throw new Exception(this.OpenNodeName + "第" + (i + 1) + "行税率不允许有空格，请返回修改！");
                            }
                            decimal dec = 0;
                            if (!decimal.TryParse(number, out dec))
                            {
                                throw new Exception(this.OpenNodeName + "第" + (i + 1) + "行税率请修改为正确的数字！");
                            }
                            // The tax rate is a percentage, so 0 and 100 are allowed and anything
                            // outside that range is rejected.
                            if (dec < 0)
                            {
                                throw new Exception(this.OpenNodeName + "第" + (i + 1) + "行税率不可小于零，请返回修改！");
                            }
                            if (dec > 100)
                            {
                                throw new Exception(this.OpenNodeName + "第" + (i + 1) + "行税率不可大于100%，请返回修改！");
                            }
                        }
                        if (this.dataGridView1.Columns[j].Name == "danjia")
                        {
                            string number = this.dataGridView1.Rows[i].Cells[j].Value.ToString();
                            if (number.Contains(","))
                            {
                                throw new Exception(this.OpenNodeName + "第" + (i + 1) + "行含税单价请修改为正确的数字！");
                            }
                            if (number.Contains(" "))
                            {
                                throw new Exception(this.OpenNodeName + "第" + (i + 1) + "行含税单价不允许有空格，请返回修改！");
                            }
                            double dec = 0;
                            if (!double.TryParse(number, out dec))
                            {
                                throw new Exception(this.OpenNodeName + "第" + (i + 1) + "行含税单价请修改为正确的数字！");
                            }
                            // The unit price must be strictly positive and at most 1e11. These are
                            // the same limits the cell-edit handler applies.
                            if (dec <= 0)
                            {
                                throw new Exception(this.OpenNodeName + "第" + (i + 1) + "行含税单价必须大于零，请返回修改！");
                            }
                            if (dec > 1e+11)
                            {
                                throw new Exception(this.OpenNodeName + "第" + (i + 1) + "行含税单价过大，请返回修改！");
                            }
                        }
                       
                    }
                }
            }

            // Reports progress to listeners of TBContext at 10, 50, 80 and 100 percent as the PDF
            // is made and stored.
            this.TBContext.FireDoProcess("", 10);
            #region 生成pdf
            //创建PDF
            string PDFFile = base.TBContext.GetTemplatePath() + "\\tmp\\" + base.FileCatalog + ".pdf";
            this.TBContext.FireDoProcess("", 50);
            this.CreatePDF(dataTable, PDFFile);
            // Stores the new PDF under this node once CreatePDF has finished writing the temporary
            // file.
            this.TBContext.ProjectFileInfo.SavePDF(this.OpenNodeName, this.FileCatalog, PDFFile);
            this.TBContext.FireDoProcess("", 80);
            #endregion
            this.TBContext.FireDoProcess("", 100);
        }
        private void CreatePDF(System.Data.DataTable dt, string PDFFile)
        {
            // Calls the three-argument overload with an empty image path; that overload never
            // reads the path.
            this.CreatePDF(dt, PDFFile, "");
        }
        private void CreatePDF(System.Data.DataTable dt, string PDFFile, string stJPGFilePath)
        {
            FileStream fs = null;
            try
            {
                //创建pdf表格样式
                BaseFont bfSun = BaseFont.CreateFont(System.Environment.GetEnvironmentVariable("windir") + "\\fonts\\simsun.ttc,1", "Identity-H", false);
                Document document = new Document(iTextSharp.text.PageSize.A4.Rotate());

                // Any older temporary PDF is deleted first so FileMode.Create starts from an empty
                // file.
                if (System.IO.File.Exists(PDFFile))
                {
                    System.IO.File.Delete(PDFFile);
                }
                fs = new FileStream(PDFFile, FileMode.Create);
                PdfWriter.GetInstance(document, fs);
                document.Open();
                //标题
                iTextSharp.text.Font titleFont = new iTextSharp.text.Font(bfSun, 20f);
                Paragraph piao = new Paragraph(this.OpenNodeName, titleFont);
                piao.Alignment = 1;
                piao.Leading = 25f;
                document.Add(piao);
                iTextSharp.text.Font textFont = new iTextSharp.text.Font(bfSun);
                // The PDF repeats the total label's current text, so CalcTotal must have run
                // before export.
                Paragraph paragraph = new Paragraph(this.lblTotal.Text, textFont);
                paragraph.Alignment = 0;
                paragraph.Leading = 25f;
                document.Add(paragraph);
                //设置一个默认列宽，判断是否有设置列宽的列
                bool unDefine = false;
                List<float> childList = new List<float>();
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (dt.Columns[i].ColumnName == "xh" || dt.Columns[i].ColumnName == "specifications"
                        || dt.Columns[i].ColumnName == "unit" || dt.Columns[i].ColumnName == "shuilv"
                        || dt.Columns[i].ColumnName == "beizhu")
                    {
                        childList.Add(32f);
                    }
                    else if (dt.Columns[i].ColumnName == "danjia" || dt.Columns[i].ColumnName == "zongjia")
                    {
                        childList.Add(90f);
                    }
                    else if (dt.Columns[i].ColumnName == "lineitemno")
                    {
                        unDefine = true;
                    }

                    else
                    {
                        childList.Add(50f);
                    }
                }
                PdfPTable table = null;
                if (unDefine)
                {
                    table = new PdfPTable(dt.Columns.Count - 1);
                }
                else
                {
                    table = new PdfPTable(dt.Columns.Count);
                }

                // SetWidths needs exactly one width per table column, which the skip of lineitemno
                // above keeps true.
                table.SetWidths(childList.ToArray());

                table.SpacingBefore = 25f;
                //加载表头数据
                iTextSharp.text.Font jou = new iTextSharp.text.Font(bfSun);
                PdfPCell cell = null;
                // Header texts come from the grid columns, not the data table, again skipping
                // lineitemno, so the grid and table must list the same columns.
                for (int k = 0; k < dataGridView1.Columns.Count; k++)
                {
                    if (this.dataGridView1.Columns[k].Name != "lineitemno")
                    {
                        cell = new PdfPCell();
                        cell.AddElement(new Paragraph(this.dataGridView1.Columns[k].HeaderText, jou));
                        table.AddCell(cell);
                    }
                }
                // PdfPTable fills cells left to right and wraps to the next row after the column
                // count, so each row's remaining values form one table row.
                foreach (DataRow row in dt.Rows)
                {
                    for (int l = 0; l < dt.Columns.Count; l++)
                    {
                        if (dt.Columns[l].ColumnName != "lineitemno")
                        {
                            table.AddCell(this.GetCellElement(cell, new Paragraph(row[l].ToString(), jou)));
                        }
                    }
                }
                document.Add(table);
                document.Close();
            }
            catch (iTextSharp.text.DocumentException ex)
            {
                // Page-building errors are passed on to the caller. The finally block still lets
                // pending UI messages run and closes the file stream.
                throw ex;
            }
            finally
            {
                System.Windows.Forms.Application.DoEvents();
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }
        /// <summary>
        /// The cell argument is replaced, so every call returns a fresh cell that holds only the
        /// given element.
        /// </summary>
        public PdfPCell GetCellElement(PdfPCell cell, IElement element)
        {
            cell = new PdfPCell();
            cell.AddElement(element);
            return cell;
        }

        /// <summary>
        /// Runs after a committed cell edit. Any change first deletes the stored PDF, so
        /// ConvertToPDF must run again before a PDF exists.
        /// </summary>
        public virtual void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            this.TBContext.ProjectFileInfo.DeletePDF(this.OpenNodeName, this.FileCatalog);

            //判断有没有需要自动变更的地方
            DataGridViewRow rowThis = this.dataGridView1.Rows[e.RowIndex];
            var colName = this.dataGridView1.Columns[e.ColumnIndex].Name;

            // Invalid tax-rate input is cleared. The empty-string guards mean an empty value is
            // cleared silently, while a non-empty bad value shows a warning first. A valid rate
            // changes no other cell.
            if (colName == "shuilv")
            {
                string number = rowThis.Cells["shuilv"].Value.ToString();
                if (number.Contains(","))
                {
                    if (!string.IsNullOrEmpty(number))
                    {
                        MsgBox.ShowWarning("请输入正确的数字!"); 
                    }
                    rowThis.Cells["shuilv"].Value = "";
                    return;
                }
                if (number.Contains(" "))
                {
                    if (!string.IsNullOrEmpty(number))
                    {
                        MsgBox.ShowWarning("不允许有空格!");
                    }
                    rowThis.Cells["shuilv"].Value = "";
                    return;
                }
                decimal dec = 0;
                if (!decimal.TryParse(number, out dec))
                {
                    if (!string.IsNullOrEmpty(number))
                    {
                        MsgBox.ShowWarning("请输入正确的数字!");
                    }
                    rowThis.Cells["shuilv"].Value = "";
                    return;
                }
                if (dec < 0)
                {
                    if (!string.IsNullOrEmpty(number))
                    {
                        MsgBox.ShowWarning("税率不可小于零!");
                    }
                    rowThis.Cells["shuilv"].Value = "";
                    return;
                }
                if (dec > 100)
                {
                    if (!string.IsNullOrEmpty(number))
                    {
                        MsgBox.ShowWarning("税率不可大于100%!");
                    }
                    rowThis.Cells["shuilv"].Value = "";
                    return;
                }
            }
            else if (colName == "danjia")
            {
                // Clearing the unit price also clears the row total. Execution then goes on to the
                // checks below, where an empty string fails to parse and is cleared without a
                // warning.
                if (rowThis.Cells["danjia"].Value == null)
                {
                    rowThis.Cells["zongjia"].Value = "";
                }

                string number = rowThis.Cells["danjia"].Value.ToString();

                if (string.IsNullOrEmpty(number))
                {
                    rowThis.Cells["zongjia"].Value = "";
                }

                if (number.Contains(","))
                {
                    if (!string.IsNullOrEmpty(number))
                    {
                        MsgBox.ShowWarning("请输入正确的数字!");    
                    }
                    rowThis.Cells["danjia"].Value ="";
                    rowThis.Cells["zongjia"].Value = "";
                    return;
                }
                if (number.Contains(" "))
                {
                    if (!string.IsNullOrEmpty(number))
                    {
                        MsgBox.ShowWarning("不允许有空格!");
                    }
                    rowThis.Cells["danjia"].Value = "";
                    rowThis.Cells["zongjia"].Value = "";
                    return;
                }
                double dec = 0;
                if (!double.TryParse(number, out dec))
                {
                    if (!string.IsNullOrEmpty(number))
                    {
                        MsgBox.ShowWarning("请输入正确的数字!");    
                    }
                    
                    rowThis.Cells["danjia"].Value = "";
                    rowThis.Cells["zongjia"].Value = "";
                    return;
                }
                // Unlike the checks above, these two always warn, since a value that parsed cannot
                // be empty.
                if (dec <= 0)
                {
                    MsgBox.ShowWarning("含税单价必须大于零!");
                    rowThis.Cells["danjia"].Value = "";
                    rowThis.Cells["zongjia"].Value = "";
                    return;
                }
                if (dec > 100000000000)
                {
                    MsgBox.ShowWarning("含税单价过大请重新填写!");
                    rowThis.Cells["danjia"].Value = "";
                    rowThis.Cells["zongjia"].Value = "";
                    return;
                }
              
                // Quantity comes from the read-only num cell, and an unparseable quantity counts
                // as 0. For example, num 3 and unit price 12.5 give zongjia "37.50".
                double num = 0;
                double.TryParse(rowThis.Cells["num"].Value.ToString(), out num);
                double danjiaNum = num * dec;

                rowThis.Cells["zongjia"].Value = danjiaNum.ToString("0.00");  
                // Only unit-price edits change totals, so the sum label is refreshed only on this
                // branch.
                this.CalcTotal();//重新统计总费用
            }
        }

        /// <summary>
        /// 清理资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer-created components only on an explicit dispose, then lets the
            // base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmZLFXBJB));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelTip = new DSkin.Controls.DSkinPanel();
            this.lblTotal = new DSkin.Controls.DSkinLabel();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panelGrid = new DSkin.Controls.DSkinPanel();
            this.dataGridView1 = new TalreNex.Controls.NormalDataGridView();
            this.xh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productcommodity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.product_class = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.specifications = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.model = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.quality = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lineitemno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pinpai = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shuilv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.danjia = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.zongjia = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beizhu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mainPanel.SuspendLayout();
            this.panelTip.SuspendLayout();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panTop.Size = new System.Drawing.Size(1115, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.panelGrid);
            this.mainPanel.Controls.Add(this.panelTip);
            this.mainPanel.Size = new System.Drawing.Size(1115, 327);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // panelTip
            // 
            this.panelTip.BackColor = System.Drawing.Color.Transparent;
            this.panelTip.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.panelTip.Controls.Add(this.lblTotal);
            this.panelTip.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTip.Location = new System.Drawing.Point(0, 0);
            this.panelTip.Margin = new System.Windows.Forms.Padding(0);
            this.panelTip.Name = "panelTip";
            this.panelTip.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelTip.RightBottom")));
            this.panelTip.Size = new System.Drawing.Size(1115, 45);
            this.panelTip.TabIndex = 2;
            // 
            // lblTotal
            // 
            this.lblTotal.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTotal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.lblTotal.Location = new System.Drawing.Point(10, 14);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(77, 21);
            this.lblTotal.TabIndex = 8;
            this.lblTotal.Text = "总价合计：";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelGrid
            // 
            this.panelGrid.BackColor = System.Drawing.Color.Transparent;
            this.panelGrid.Controls.Add(this.dataGridView1);
            this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrid.Location = new System.Drawing.Point(0, 45);
            this.panelGrid.Margin = new System.Windows.Forms.Padding(0);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Padding = new System.Windows.Forms.Padding(10);
            this.panelGrid.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelGrid.RightBottom")));
            this.panelGrid.Size = new System.Drawing.Size(1115, 282);
            this.panelGrid.TabIndex = 5;
            this.panelGrid.Text = "dSkinPanel1";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AlternatingCellBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dataGridView1.ColumnFont = null;
            this.dataGridView1.ColumnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(246)))), ((int)(((byte)(239)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 14F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.ColumnHeadersHeight = 40;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.xh,
            this.productcommodity,
            this.productcode,
            this.product_class,
            this.specifications,
            this.model,
            this.quality,
            this.unit,
            this.num,
            this.lineitemno,
            this.pinpai,
            this.shuilv,
            this.danjia,
            this.zongjia,
            this.beizhu});
            this.dataGridView1.ColumnSelectBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            this.dataGridView1.ColumnSelectForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 14F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.dataGridView1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.dataGridView1.HeadFont = new System.Drawing.Font("微软雅黑", 14F);
            this.dataGridView1.HeadForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.dataGridView1.HeadSelectBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.dataGridView1.HeadSelectForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.dataGridView1.LineNumber = false;
            this.dataGridView1.LineNumberForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.dataGridView1.Location = new System.Drawing.Point(10, 10);
            this.dataGridView1.MouseCellBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidth = 50;
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(1095, 262);
            this.dataGridView1.SkinGridColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.TitleBack = null;
            this.dataGridView1.TitleBackColorBegin = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.dataGridView1.TitleBackColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            // 
            // xh
            // 
            this.xh.DataPropertyName = "xh";
            this.xh.FillWeight = 45F;
            this.xh.HeaderText = "序号";
            this.xh.MinimumWidth = 6;
            this.xh.Name = "xh";
            this.xh.ReadOnly = true;
            this.xh.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.xh.Width = 60;
            // 
            // productcommodity
            // 
            this.productcommodity.DataPropertyName = "productcommodity";
            this.productcommodity.HeaderText = "物料名称";
            this.productcommodity.MinimumWidth = 6;
            this.productcommodity.Name = "productcommodity";
            this.productcommodity.ReadOnly = true;
            this.productcommodity.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.productcommodity.Width = 125;
            // 
            // productcode
            // 
            this.productcode.DataPropertyName = "productcode";
            this.productcode.HeaderText = "物料编码";
            this.productcode.MinimumWidth = 6;
            this.productcode.Name = "productcode";
            this.productcode.ReadOnly = true;
            this.productcode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.productcode.Width = 125;
            // 
            // product_class
            // 
            this.product_class.DataPropertyName = "product_class";
            this.product_class.HeaderText = "物料类型";
            this.product_class.MinimumWidth = 6;
            this.product_class.Name = "product_class";
            this.product_class.ReadOnly = true;
            this.product_class.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.product_class.Width = 125;
            // 
            // specifications
            // 
            this.specifications.DataPropertyName = "specifications";
            this.specifications.HeaderText = "规格";
            this.specifications.MinimumWidth = 6;
            this.specifications.Name = "specifications";
            this.specifications.ReadOnly = true;
            this.specifications.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.specifications.Width = 125;
            // 
            // model
            // 
            this.model.DataPropertyName = "model";
            this.model.HeaderText = "型号";
            this.model.MinimumWidth = 6;
            this.model.Name = "model";
            this.model.ReadOnly = true;
            this.model.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.model.Width = 125;
            // 
            // quality
            // 
            this.quality.DataPropertyName = "quality";
            this.quality.HeaderText = "材质";
            this.quality.MinimumWidth = 6;
            this.quality.Name = "quality";
            this.quality.ReadOnly = true;
            this.quality.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.quality.Width = 125;
            // 
            // unit
            // 
            this.unit.DataPropertyName = "unit";
            this.unit.HeaderText = "计量单位";
            this.unit.MinimumWidth = 6;
            this.unit.Name = "unit";
            this.unit.ReadOnly = true;
            this.unit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.unit.Width = 125;
            // 
            // num
            // 
            this.num.DataPropertyName = "num";
            this.num.HeaderText = "数量";
            this.num.MinimumWidth = 6;
            this.num.Name = "num";
            this.num.ReadOnly = true;
            this.num.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.num.Width = 125;
            // 
            // lineitemno
            // 
            this.lineitemno.DataPropertyName = "lineitemno";
            this.lineitemno.HeaderText = "标的物编号";
            this.lineitemno.MinimumWidth = 6;
            this.lineitemno.Name = "lineitemno";
            this.lineitemno.ReadOnly = true;
            this.lineitemno.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.lineitemno.Visible = false;
            this.lineitemno.Width = 125;
            // 
            // pinpai
            // 
            this.pinpai.DataPropertyName = "pinpai";
            this.pinpai.HeaderText = "品牌";
            this.pinpai.MinimumWidth = 6;
            this.pinpai.Name = "pinpai";
            this.pinpai.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.pinpai.Width = 125;
            // 
            // shuilv
            // 
            this.shuilv.DataPropertyName = "shuilv";
            this.shuilv.HeaderText = "税率（%）";
            this.shuilv.MinimumWidth = 6;
            this.shuilv.Name = "shuilv";
            this.shuilv.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.shuilv.Width = 125;
            // 
            // danjia
            // 
            this.danjia.DataPropertyName = "danjia";
            this.danjia.HeaderText = "含税单价（元）";
            this.danjia.MinimumWidth = 6;
            this.danjia.Name = "danjia";
            this.danjia.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.danjia.Width = 125;
            // 
            // zongjia
            // 
            this.zongjia.DataPropertyName = "zongjia";
            this.zongjia.HeaderText = "含税总价（元）";
            this.zongjia.MinimumWidth = 6;
            this.zongjia.Name = "zongjia";
            this.zongjia.ReadOnly = true;
            this.zongjia.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.zongjia.Width = 125;
            // 
            // beizhu
            // 
            this.beizhu.DataPropertyName = "beizhu";
            this.beizhu.HeaderText = "备注信息";
            this.beizhu.MinimumWidth = 6;
            this.beizhu.Name = "beizhu";
            this.beizhu.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.beizhu.Width = 125;
            // 
            // frmZLFXBJB
            // 
            this.ClientSize = new System.Drawing.Size(1115, 375);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "frmZLFXBJB";
            this.Text = "分项报价表";
            this.mainPanel.ResumeLayout(false);
            this.panelTip.ResumeLayout(false);
            this.panelTip.PerformLayout();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
