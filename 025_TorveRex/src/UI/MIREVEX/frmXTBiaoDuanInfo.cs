/*
 * Lets the user fill in tax figures for each row of the EconZiBiaoDuan table in an editable grid,
 * saves them back, and then produces a PDF summary. ShowLoad binds the table to the grid. As cells
 * change, the grid handlers check the numbers and work out the missing figure from the chosen tax
 * type: either the tax-exclusive total from a rate, or the rate from both totals, plus the tax
 * amount. Closing the form runs Save, which rejects half-filled rows through CheckBJ and issues
 * one UPDATE per row by ID. ConvertToPDF then re-reads the table, renders it with iTextSharp and
 * passes the file to the project store.
 */
using CCWin.SkinControl;
using TorveRex.Bizlogic;
using AlvorioWinLib.Common;
using iTextSharp.text;
using iTextSharp.text.pdf;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;


namespace TorveRex.UI.MIREVEX
{
    [TBUIAttribute("361", true)]
    public class frmXTBiaoDuanInfo : BaseForm
    {
        private IContainer components;

        /// <summary>
        /// Grid bound to the EconZiBiaoDuan DataView; Save reads its DataSource back, so edits
        /// reach the database only through this binding.
        /// </summary>
        protected RowMergeView drgbdinfo;

        private DataGridViewTextBoxColumn XH;

        private DataGridViewTextBoxColumn ZiBiaoDuanName;

        private DataGridViewTextBoxColumn BiaoName;

        private DataGridViewTextBoxColumn BiaoDiscription;

        /// <summary>
        /// Combo column whose three literal items, 单一税率, 综合税率 and 清空, are the exact strings every
        /// handler compares against.
        /// </summary>
        private DataGridViewComboBoxColumn Num;

        private DataGridViewTextBoxColumn TotalPrice;

        /// <summary>
        /// Despite its name, this column holds the tax rate as a percentage; the calculations
        /// divide it by 100.
        /// </summary>
        private DataGridViewTextBoxColumn UnitPrice;

        /// <summary>
        /// Despite its name, this column holds the tax-exclusive total.
        /// </summary>
        private DataGridViewTextBoxColumn Unit;

        private DataGridViewTextBoxColumn Summation;

        private DataGridViewTextBoxColumn ID;

        private DataGridViewTextBoxColumn ZiBiaoDuanNo;

        public frmXTBiaoDuanInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Designer columns are kept (AutoGenerateColumns off) and bind by DataPropertyName. Rows
        /// come back ordered by ID, and Save later pulls this same DataView from DataSource.
        /// </summary>
        public override void ShowLoad()
        {
            string sQL_BiaoDuan = "select * from EconZiBiaoDuan order by ID";
            DataView dataView = base.TBContext.ProjectFileInfo.ExecuteDataView(sQL_BiaoDuan);
            drgbdinfo.AutoGenerateColumns = false;
            drgbdinfo.DataSource = dataView;
        }

        private void drgbdinfo_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the header, which has no data cells.
            if (e.RowIndex < 0) return;

            // Rows whose type is 清空 are being blanked by the other handlers, so no figures are
            // derived for them.
            if (drgbdinfo.Rows[e.RowIndex].Cells["Num"].FormattedValue.ToString().Equals("清空"))
            {
                return;
            }

            // An unparseable or non-positive entry is wiped to "". That write raises this event
            // again with an empty value, which Checkvalue accepts, so the second pass runs on.
            if ((e.ColumnIndex == TotalPrice.Index)
                && !Checkvalue(drgbdinfo.Rows[e.RowIndex].Cells[TotalPrice.Index].Value.ToString()))
            {
                drgbdinfo.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                return;
            }
            else if (e.ColumnIndex == Unit.Index
                && !Checkvalue(drgbdinfo.Rows[e.RowIndex].Cells[Unit.Index].Value.ToString()))
            {
                drgbdinfo.Rows[e.RowIndex].Cells[Unit.Index].Value = "";
                return;
            }
            else if (e.ColumnIndex == UnitPrice.Index
               && !Checkvalue(drgbdinfo.Rows[e.RowIndex].Cells[UnitPrice.Index].Value.ToString()))
            {
                drgbdinfo.Rows[e.RowIndex].Cells[UnitPrice.Index].Value = "";
                return;
            }


            // The local names are crossed: shuiLv reads the UnitPrice column (rate %), while
            // unitPrice reads the Unit column (tax-exclusive total). Commas and line breaks are
            // stripped so decimal.Parse sees a plain number.
            string type = drgbdinfo.Rows[e.RowIndex].Cells["Num"].Value.ToString();  //税码类型
            string totalPrice = drgbdinfo.Rows[e.RowIndex].Cells["TotalPrice"].Value.ToString().Replace(",", "").Replace("\r\n", "").Trim();  //合同含税总计
            string shuiLv = drgbdinfo.Rows[e.RowIndex].Cells["UnitPrice"].Value.ToString().Replace(",", "").Replace("\r\n", "").Trim();  //税率
            string unitPrice = drgbdinfo.Rows[e.RowIndex].Cells["Unit"].Value.ToString().Replace(",", "").Replace("\r\n", "").Trim();  //不含税总价

            if (!string.IsNullOrEmpty(totalPrice))
            {
                // Math.Round on decimal defaults to banker's rounding, e.g. 12.345 becomes 12.34
                // and 12.355 becomes 12.36. The cell is rewritten only when the rounded text
                // differs, which avoids raising this event again for values already in two-decimal
                // form.
                decimal a = decimal.Parse(totalPrice);

                a = Math.Round(a, 2);
                if (!totalPrice.Equals(a.ToString()))
                {
                    drgbdinfo.Rows[e.RowIndex].Cells["TotalPrice"].Value = a;
                    totalPrice = a.ToString();
                }
            }

            if (!string.IsNullOrEmpty(unitPrice))
            {
                decimal a = decimal.Parse(unitPrice);
                a = Math.Round(a, 2);
                if (!unitPrice.Equals(a.ToString()))
                {
                    drgbdinfo.Rows[e.RowIndex].Cells["Unit"].Value = a;
                    unitPrice = a.ToString();
                }
            }


            // Single-rate trace: total 113 and rate 13 give rate 0.13, tax-exclusive 113 / 1.13 =
            // 100.00 and tax 113 − 100.00 = 13.00.
            if (type.Equals("单一税率"))
            {

                if (!string.IsNullOrEmpty(totalPrice) && !string.IsNullOrEmpty(shuiLv))
                {
                    decimal rate = (decimal.Parse(shuiLv) / 100);
                    decimal un = (decimal.Parse(totalPrice) / (1 + rate));
                    un = Math.Round(un, 2);
                    // The cell is compared with the string form before writing. Every write
                    // re-enters this handler, so skipping unchanged values keeps the recursion
                    // from repeating.
                    if (!drgbdinfo.Rows[e.RowIndex].Cells["Unit"].Value.Equals(un.ToString()))
                    {
                        drgbdinfo.Rows[e.RowIndex].Cells["Unit"].Value = un.ToString();
                    }

                    if (!string.IsNullOrEmpty(totalPrice) && !string.IsNullOrEmpty(shuiLv))
                    {
                        decimal sum = decimal.Parse(totalPrice) - un;
                        sum = Math.Round(sum, 2);
                        if (!drgbdinfo.Rows[e.RowIndex].Cells[Summation.Index].Value.Equals(sum.ToString()))
                        {
                            drgbdinfo.Rows[e.RowIndex].Cells[Summation.Index].Value = sum.ToString();
                        }
                    }
                }

            }
            else if (type.Equals("综合税率"))
            {
                // Combined-rate mode works backwards: both totals are typed in and the rate is
                // derived.
                if (!string.IsNullOrEmpty(totalPrice) && !string.IsNullOrEmpty(unitPrice))
                {
                    // An exclusive total at or above the inclusive one would give a zero or
                    // negative rate, so the user is told and nothing is written.
                    if (decimal.Parse(unitPrice) >= decimal.Parse(totalPrice))
                    {
                        MsgBox.ShowInformation("不含税总价必须小于含税总价！");
                        return;
                    }
                    // Only the literal text "0" is caught here, stopping before the division
                    // below.
                    if (unitPrice.Equals("0"))
                    {
                        return;
                    }

                    // Trace: totals 110 and 100 give 110 / 100 − 1 = 0.1, rounded to 4 places
                    // 0.1000, times 100 gives 10.0000, rounded to 2 places 10.00. Rounding to 4
                    // places first limits the rate to two decimals of a percent.
                    decimal shuiLv01 = (decimal.Parse(totalPrice) / decimal.Parse(unitPrice)) - 1;
                    shuiLv01 = Math.Round(shuiLv01, 4);
                    shuiLv01 = shuiLv01 * 100;
                    shuiLv01 = Math.Round(shuiLv01, 2);
                    if (shuiLv01 == 0)
                    {
                        MsgBox.ShowInformation("税率计算为零，请检查含税总价和不含税总价！");
                        return;
                    }
                    // Writing the rate re-raises this handler with UnitPrice now filled in. On
                    // that pass shuiLv is non-empty, so the tax amount below gets computed.
                    if (shuiLv01.ToString() != drgbdinfo.Rows[e.RowIndex].Cells[UnitPrice.Index].Value.ToString())
                    {
                        drgbdinfo.Rows[e.RowIndex].Cells[UnitPrice.Index].Value = shuiLv01;
                    }

                    // The tax amount is updated only when the rate cell was non-empty at the time
                    // it was read at the top of this call.
                    if (!string.IsNullOrEmpty(totalPrice) && !string.IsNullOrEmpty(shuiLv))
                    {
                        decimal sum = decimal.Parse(totalPrice) - decimal.Parse(unitPrice);
                        sum = Math.Round(sum, 2);
                        if (!drgbdinfo.Rows[e.RowIndex].Cells[Summation.Index].Value.Equals(sum.ToString()))
                        {
                            drgbdinfo.Rows[e.RowIndex].Cells[Summation.Index].Value = sum.ToString();
                        }
                    }


                }
            }
        }

        /// <summary>
        /// Empty input counts as valid so cleared cells pass. Zero, negatives and any text
        /// decimal.Parse rejects (caught as an exception) return false.
        /// </summary>
        public bool Checkvalue(string val)
        {
            try
            {
                if (string.IsNullOrEmpty(val))
                {
                    return true;
                }
                else
                {
                    if (decimal.Parse(val) <= 0)
                    {
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception)
            {

                return false;
            }
        }

        /// <summary>
        /// The close hook returns whatever Save returns, so a failed completeness check yields
        /// false.
        /// </summary>
        public override bool OnPrepareClose()
        {
            return Save();
        }

        protected virtual bool Save()
        {
            TBContext.FireInitProcessBar("开始保存数据", 0, 100, ProcessEventArgs.SowType.SType01, false);
            // CheckBJ gets a copy made by ToTable, while the updates read the view's underlying
            // table directly.
            DataView dataView = this.drgbdinfo.DataSource as DataView;
            if (!CheckBJ(dataView.ToTable(), true))
            {
                MsgBox.ShowInformation("还存在填写项未填写！");
                return false;
            }
            TBContext.FireDoProcess("数据保存中...", 50m);
            DataTable table = dataView.Table;

            // 保存数据
            for (int i = 0; i < table.Rows.Count; i++)
            {
                string id = table.Rows[i]["ID"].ToString();
                // Single quotes are doubled because the values are spliced into SQL string
                // literals. The ID goes in unquoted as a number.
                string num = table.Rows[i]["Num"].ToString().Replace("'", "''");
                string totalp = table.Rows[i]["TotalPrice"].ToString().Replace("'", "''");
                string up = table.Rows[i]["UnitPrice"].ToString().Replace("'", "''");
                string u = table.Rows[i]["Unit"].ToString().Replace("'", "''");
                string s = table.Rows[i]["Summation"].ToString().Replace("'", "''");


                string countSql = "update EconZiBiaoDuan set Num='" + num
                              + "',TotalPrice='" + totalp
                              + "' ,UnitPrice='" + up + "'"
                              + ",Unit='" + u + "'"
                              + ",Summation='" + s + "' "
                              + " where  ID=" + id;
                base.TBContext.ProjectFileInfo.ExecuteToInt(countSql);
            }

            // The PDF is produced after all updates, so it reflects the values just written.
            ConvertToPDF();

            TBContext.FireDoProcess("数据保存中...", 90m);
            TBContext.FireDoProcess("导入成功！", 100m);
            TBContext.FireProcessEnd();
            return true;
        }

        /// <summary>
        /// 校验填写项是否为必填项
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool CheckBJ(DataTable dt, bool retsql = false)
        {
            // Each row counts missing fields among type (where 清空 counts as missing), inclusive
            // total, rate and exclusive total. Zero missing means complete and four means
            // untouched; both pass. Any count from 1 to 3, e.g. a type chosen with no figures (3
            // missing), fails and stops the scan. Summation is not checked.
            bool flag = true;
            try
            {
                foreach (DataRowView dtRow in dt.DefaultView)
                {
                    int j = 0;
                    if (string.IsNullOrEmpty(dtRow["Num"].ToString()) || dtRow["Num"].ToString().Equals("清空"))
                    {
                        j++;
                    }
                    if (string.IsNullOrEmpty(dtRow["TotalPrice"].ToString()))
                    {
                        j++;
                    }
                    if (string.IsNullOrEmpty(dtRow["UnitPrice"].ToString()))
                    {
                        j++;
                    }
                    if (string.IsNullOrEmpty(dtRow["Unit"].ToString()))
                    {
                        j++;
                    }
                    if (j > 0 && j < 4)
                    {
                        flag = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while reading the rows is logged and treated as a failed check.
                Golobal.Log.Error("校验填写项失败：" + ex);
                return false;
            }
            return flag;
        }

        public override void ConvertToPDF()
        {
            // This query has no ORDER BY, so PDF rows follow whatever order the database returns.
            string sql = "select XH,ZiBiaoDuanName,BiaoName,BiaoDiscription,Num,TotalPrice," +
                "UnitPrice,Unit,Summation from EconZiBiaoDuan";
            DataView dataView = TBContext.ProjectFileInfo.ExecuteDataView(sql);
            TBContext.FireDoProcess("", 10m);
            //生成PDF文件
            string strPDFFile = TBContext.GetTemplatePath() + "\\tmp\\" + FileCatalog + ".pdf";
            TBContext.FireDoProcess("", 50m);
            CreatePDF(dataView, strPDFFile);
            TBContext.ProjectFileInfo.SavePDF(OpenNodeName, base.FileCatalog, strPDFFile);
            TBContext.FireDoProcess("", 80m);
            TBContext.FireDoProcess("", 100m);
        }

        private void CreatePDF(DataView dv, string PDFFile)
        {
            FileStream fs = null;
            try
            {
                // Index 1 selects a face inside the SimSun font collection. IDENTITY_H encoding
                // lets iTextSharp draw the Chinese text. The final false leaves the font
                // unembedded.
                BaseFont baseFont = BaseFont.CreateFont(Environment.GetEnvironmentVariable("windir") + "\\fonts\\simsun.ttc,1", BaseFont.IDENTITY_H, false);
                Document doc = new Document(PageSize.A4);
                // An existing file is deleted first so each save writes a fresh PDF.
                if (File.Exists(PDFFile))
                {
                    File.Delete(PDFFile);
                }
                fs = new FileStream(PDFFile, FileMode.Create);
                PdfWriter writer = PdfWriter.GetInstance(doc, fs);
                doc.Open();
                //添加一个标题
                Font fontHeader = new Font(baseFont, 20f);
                Paragraph header = new Paragraph("标段明细表", fontHeader);
                // In iTextSharp, alignment 1 is centred.
                header.Alignment = 1;
                header.Leading = 25f;   //行间距 
                doc.Add(header);
                // Nine relative widths for the nine columns, in the same order as the header cells
                // added below.
                List<float> Widths = new List<float>();
                Widths.Add(30f);
                Widths.Add(55f);
                Widths.Add(55f);
                Widths.Add(55f);
                Widths.Add(40f);
                Widths.Add(40f);
                Widths.Add(40f);
                Widths.Add(40f);
                Widths.Add(55f);
                PdfPTable table = new PdfPTable(9);
                table.SetWidths(Widths.ToArray());
                table.SpacingBefore = 25f;
                Font fontContent = new Font(baseFont);
                PdfPCell cell = null;
                //添加头部
                cell = new PdfPCell();
                cell.AddElement(new Paragraph("序号", fontContent));
                table.AddCell(cell);
                cell = new PdfPCell();
                cell.AddElement(new Paragraph("标段号", fontContent));
                table.AddCell(cell);
                cell = new PdfPCell();
                cell.AddElement(new Paragraph("项目分期", fontContent));
                table.AddCell(cell);
                cell = new PdfPCell();
                cell.AddElement(new Paragraph("标段范围", fontContent));
                table.AddCell(cell);
                cell = new PdfPCell();
                cell.AddElement(new Paragraph("税码类型", fontContent));
                table.AddCell(cell);
                cell = new PdfPCell();
                cell.AddElement(new Paragraph("含税总价（元）", fontContent));
                table.AddCell(cell);
                cell = new PdfPCell();
                cell.AddElement(new Paragraph("税率%（可抵扣）", fontContent));
                table.AddCell(cell);
                cell = new PdfPCell();
                cell.AddElement(new Paragraph("不含税总价（元）", fontContent));
                table.AddCell(cell);
                cell = new PdfPCell();
                cell.AddElement(new Paragraph("税金(元)", fontContent));
                table.AddCell(cell);

                //添加数据行
                foreach (DataRowView dr in dv)
                {
                    cell = new PdfPCell();
                    cell.AddElement(new Paragraph(dr["XH"].ToString(), fontContent));
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.AddElement(new Paragraph(dr["ZiBiaoDuanName"].ToString(), fontContent));
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.AddElement(new Paragraph(dr["BiaoName"].ToString(), fontContent));
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.AddElement(new Paragraph(dr["BiaoDiscription"].ToString(), fontContent));
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    // Rows set to 清空 print a blank type cell instead of the marker text.
                    if (dr["Num"].ToString().Equals("清空"))
                    {
                        cell.AddElement(new Paragraph("", fontContent));
                    }
                    else
                    {
                        cell.AddElement(new Paragraph(dr["Num"].ToString(), fontContent));
                    }
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.AddElement(new Paragraph(dr["TotalPrice"].ToString(), fontContent));
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.AddElement(new Paragraph(dr["UnitPrice"].ToString(), fontContent));
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.AddElement(new Paragraph((dr["Unit"]).ToString(), fontContent));
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.AddElement(new Paragraph(dr["Summation"].ToString(), fontContent));
                    table.AddCell(cell);
                }
                doc.Add(table);
                doc.Close();
                return;
            }
            catch (DocumentException ex)
            {
                throw ex;
            }
            finally
            {
                // Application.DoEvents lets the UI process pending messages before the stream is
                // closed.
                Application.DoEvents();
                fs.Close();
            }
        }

        private void drgbdinfo_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // With EditOnEnter this fires as soon as a cell is entered. The combo handler is
            // attached here and removes itself after its first selection.
            if (drgbdinfo.CurrentCell.OwningColumn.Name == "Num"
               && drgbdinfo.CurrentCell.RowIndex > -1)
            {
                ComboBox com = (ComboBox)e.Control;
                com.SelectedIndexChanged += ComboBox_SelectedIndexChanged;

            }

            // The three numeric columns share a text editing control; its text is selected so
            // typing replaces it, and keystrokes are filtered by Cells_KeyPress.
            if (drgbdinfo.CurrentCell.RowIndex > -1 &&
                (drgbdinfo.CurrentCell.OwningColumn.Name == "TotalPrice" ||
                drgbdinfo.CurrentCell.OwningColumn.Name == "UnitPrice" ||
                drgbdinfo.CurrentCell.OwningColumn.Name == "Unit"))
            {
                DataGridViewTextBoxEditingControl control = (DataGridViewTextBoxEditingControl)e.Control;
                control.SelectAll();
                control.KeyPress += Cells_KeyPress;
            }

        }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = (ComboBox)sender;
            // Choosing 清空 blanks all four figure cells of the current row. Exceptions from these
            // writes are swallowed.
            if (cmb.SelectedIndex > -1 && cmb.SelectedItem != null)
            {
                if (cmb.SelectedItem.Equals("清空"))
                {
                    try
                    {
                        drgbdinfo.Rows[drgbdinfo.CurrentRow.Index].Cells["TotalPrice"].Value = "";
                        drgbdinfo.Rows[drgbdinfo.CurrentRow.Index].Cells["UnitPrice"].Value = "";
                        drgbdinfo.Rows[drgbdinfo.CurrentRow.Index].Cells["Unit"].Value = "";
                        drgbdinfo.Rows[drgbdinfo.CurrentRow.Index].Cells["Summation"].Value = "";
                    }
                    catch (Exception)
                    {


                    }

                }

                // Detaching here means each attachment in EditingControlShowing handles one
                // selection change.
                cmb.SelectedIndexChanged -= ComboBox_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Clicking a row applies its tax type to the editable cells. For 清空 the three entry cells
        /// are blanked.
        /// </summary>
        private void drgbdinfo_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                string type = drgbdinfo.Rows[e.RowIndex].Cells["Num"].FormattedValue.ToString();// 税码
                if (type.Equals("清空"))
                {
                    if (drgbdinfo.Rows[drgbdinfo.CurrentRow.Index].Cells["TotalPrice"].Value.ToString() != "")
                    {
                        drgbdinfo.Rows[drgbdinfo.CurrentRow.Index].Cells["TotalPrice"].Value = "";
                    }
                    if (drgbdinfo.Rows[drgbdinfo.CurrentRow.Index].Cells["Unit"].Value.ToString() != "")
                    {
                        drgbdinfo.Rows[drgbdinfo.CurrentRow.Index].Cells["Unit"].Value = "";
                    }
                    if (drgbdinfo.Rows[drgbdinfo.CurrentRow.Index].Cells["UnitPrice"].Value.ToString() != "")
                    {
                        drgbdinfo.Rows[drgbdinfo.CurrentRow.Index].Cells["UnitPrice"].Value = "";
                    }
                }

                // Single rate: the rate is typed and the exclusive total is computed, so Unit
                // becomes read-only. Combined rate reverses this, matching the direction of the
                // calculation in CellValueChanged.
                if (type.Equals("单一税率"))
                {
                    drgbdinfo.Rows[e.RowIndex].Cells["Unit"].ReadOnly = true;
                    drgbdinfo.Rows[e.RowIndex].Cells["UnitPrice"].ReadOnly = false;
                }
                if (type.Equals("综合税率"))
                {
                    drgbdinfo.Rows[e.RowIndex].Cells["Unit"].ReadOnly = false;
                    drgbdinfo.Rows[e.RowIndex].Cells["UnitPrice"].ReadOnly = true;

                }
            }

        }

        protected virtual void Cells_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only backspace (8), digits and '.' (46) get through, so a minus sign or comma cannot
            // be typed. Pasted or bound values still pass through Checkvalue.
            if ((e.KeyChar != 8) && (!char.IsDigit(e.KeyChar)) && (e.KeyChar != 46))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 检查对象中是否存在某个事件
        /// </summary>
        /// <param name="control">控件</param>
        /// <param name="eventName">事件名</param>
        /// <param name="methodName">消息名</param>
        /// <returns></returns>
        public static bool HaveEventHandler(Control control, string eventName, string methodName)
        {

            try
            {
                // Reads the control's protected Events list through reflection.
                EventHandlerList list = (EventHandlerList)typeof(Control).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control, null);
                // 获取所有方法
                MethodInfo[] mi = Assembly.GetAssembly(control.GetType()).GetType(control.GetType().FullName, true).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (MethodInfo m in mi)
                {
                    //判断是否有你输入的方法名
                    if (m.Name.Equals(eventName))
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {

                // Reflection errors are rethrown unchanged to the caller.
                throw;
            }


            return false;
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing from managed code and when the designer
            // created it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// EditOnEnter and the three combo items defined here drive the handlers above.
        /// AllowUserToAddRows is off, so Save only ever updates existing IDs. ZiBiaoDuanNo has no
        /// DataPropertyName and stays unbound.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle79 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle78 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle80 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmXTBiaoDuanInfo));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle77 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle82 = new System.Windows.Forms.DataGridViewCellStyle();
            this.drgbdinfo = new RowMergeView();
            this.XH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ZiBiaoDuanName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BiaoName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BiaoDiscription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Num = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.TotalPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnitPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Summation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ZiBiaoDuanNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drgbdinfo)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.drgbdinfo);
            this.mainPanel.Size = new System.Drawing.Size(792, 417);
            // 
            // drgbdinfo
            // 
            this.drgbdinfo.AllowUserToAddRows = false;
            this.drgbdinfo.AllowUserToDeleteRows = false;
            dataGridViewCellStyle79.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(246)))), ((int)(((byte)(253)))));
            this.drgbdinfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle79;
            this.drgbdinfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.drgbdinfo.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.drgbdinfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this.drgbdinfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.drgbdinfo.ColumnFont = null;
            this.drgbdinfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle78.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle78.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle78.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle78.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle78.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle78.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle78.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.drgbdinfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle78;
            this.drgbdinfo.ColumnHeadersHeight = 26;
            this.drgbdinfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.drgbdinfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.XH,
            this.ZiBiaoDuanName,
            this.BiaoName,
            this.BiaoDiscription,
            this.Num,
            this.TotalPrice,
            this.UnitPrice,
            this.Unit,
            this.Summation,
            this.ID,
            this.ZiBiaoDuanNo});
            this.drgbdinfo.ColumnSelectForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle80.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle80.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle80.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle80.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle80.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(188)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle80.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle80.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.drgbdinfo.DefaultCellStyle = dataGridViewCellStyle80;
            this.drgbdinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drgbdinfo.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.drgbdinfo.EnableHeadersVisualStyles = false;
            this.drgbdinfo.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.drgbdinfo.HeadFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.drgbdinfo.HeadSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.drgbdinfo.Location = new System.Drawing.Point(0, 0);
            this.drgbdinfo.MergeColumnHeaderBackColor = System.Drawing.SystemColors.Control;
            this.drgbdinfo.MergeColumnNames = ((System.Collections.Generic.List<string>)(resources.GetObject("drgbdinfo.MergeColumnNames")));
            this.drgbdinfo.Name = "drgbdinfo";
            this.drgbdinfo.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.drgbdinfo.RowHeadersVisible = false;
            this.drgbdinfo.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle77.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle77.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle77.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle77.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.drgbdinfo.RowsDefaultCellStyle = dataGridViewCellStyle77;
            this.drgbdinfo.RowTemplate.Height = 23;
            this.drgbdinfo.Size = new System.Drawing.Size(792, 417);
            this.drgbdinfo.TabIndex = 4;
            this.drgbdinfo.TitleBack = null;
            this.drgbdinfo.TitleBackColorBegin = System.Drawing.Color.White;
            this.drgbdinfo.TitleBackColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.drgbdinfo.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.drgbdinfo_CellClick);
            this.drgbdinfo.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.drgbdinfo_CellValueChanged);
            this.drgbdinfo.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.drgbdinfo_EditingControlShowing);
            // 
            // XH
            // 
            this.XH.DataPropertyName = "XH";
            dataGridViewCellStyle82.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.XH.DefaultCellStyle = dataGridViewCellStyle82;
            this.XH.FillWeight = 91.37057F;
            this.XH.HeaderText = "序号";
            this.XH.Name = "XH";
            this.XH.ReadOnly = true;
            this.XH.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ZiBiaoDuanName
            // 
            this.ZiBiaoDuanName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ZiBiaoDuanName.DataPropertyName = "ZiBiaoDuanName";
            this.ZiBiaoDuanName.FillWeight = 101.0787F;
            this.ZiBiaoDuanName.HeaderText = "标段号";
            this.ZiBiaoDuanName.Name = "ZiBiaoDuanName";
            this.ZiBiaoDuanName.ReadOnly = true;
            this.ZiBiaoDuanName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // BiaoName
            // 
            this.BiaoName.DataPropertyName = "BiaoName";
            this.BiaoName.FillWeight = 101.0787F;
            this.BiaoName.HeaderText = "项目分期";
            this.BiaoName.Name = "BiaoName";
            this.BiaoName.ReadOnly = true;
            this.BiaoName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // BiaoDiscription
            // 
            this.BiaoDiscription.DataPropertyName = "BiaoDiscription";
            this.BiaoDiscription.FillWeight = 101.0787F;
            this.BiaoDiscription.HeaderText = "标段范围";
            this.BiaoDiscription.Name = "BiaoDiscription";
            this.BiaoDiscription.ReadOnly = true;
            this.BiaoDiscription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;                                            
            // 
            // Num
            // 
            this.Num.DataPropertyName = "Num";
            this.Num.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            this.Num.FillWeight = 101.0787F;
            this.Num.HeaderText = "税码类型";
            this.Num.Items.AddRange(new object[] {
            "单一税率",
            "综合税率",
            "清空"});
            this.Num.Name = "Num";
            this.Num.Resizable = DataGridViewTriState.True;
            // 
            // TotalPrice
            // 
            this.TotalPrice.DataPropertyName = "TotalPrice";
            this.TotalPrice.FillWeight = 101.0787F;
            this.TotalPrice.HeaderText = "含税总价（元）";
            this.TotalPrice.Name = "TotalPrice";
            this.TotalPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // UnitPrice
            // 
            this.UnitPrice.DataPropertyName = "UnitPrice";
            this.UnitPrice.FillWeight = 101.0787F;
            this.UnitPrice.HeaderText = "税率%（可抵扣）";
            this.UnitPrice.Name = "UnitPrice";
            this.UnitPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Unit
            // 
            this.Unit.DataPropertyName = "Unit";
            this.Unit.HeaderText = "不含税总价（元）";
            this.Unit.Name = "Unit";
            // 
            // Summation
            // 
            this.Summation.DataPropertyName = "Summation";
            this.Summation.HeaderText = "税金（元）";
            this.Summation.Name = "Summation";
            this.Summation.ReadOnly = true;
            // 
            // ID
            // 
            this.ID.DataPropertyName = "ID";
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Visible = false;
            // 
            // ZiBiaoDuanNo
            // 
            this.ZiBiaoDuanNo.HeaderText = "ZiBiaoDuanNo";
            this.ZiBiaoDuanNo.Name = "ZiBiaoDuanNo";
            this.ZiBiaoDuanNo.ReadOnly = true;
            this.ZiBiaoDuanNo.Visible = false;
            // 
            // frmXTBiaoDuanInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Name = "frmXTBiaoDuanInfo";
            this.Text = "frmXTBiaoDuanInfo";
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drgbdinfo)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
