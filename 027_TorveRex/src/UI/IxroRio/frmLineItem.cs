/*
 * Lets the user price procurement line items stored in the project table EconHWQingDanCS: the
 * table is seeded from an XML file on first open, prices are edited in the grid, moved in and out
 * through Excel workbooks, and rendered to a PDF. OnPrepareOpen fills the table only when it is
 * empty, and ShowLoad then binds the grid to a DataView over it. Cell edits check the price
 * columns and recompute the total. Save, called after an import, on close and from the
 * designer-hidden button, replaces every stored row with the grid's table. Export writes header
 * names that import renames back to table columns, so both depend on the same bid-currency
 * setting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using TorveRex.Bizlogic;
using AlvorioWinLib.Common;
using iTextSharp.text;
using iTextSharp.text.pdf;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System.Data.OleDb;


namespace TorveRex.UI.IxroRio
{
    [TorveRex.Bizlogic.TBUI(TBUIAttribute.UIType.Edit, true)]
    public partial class frmLineItem : BaseForm
    {
        public frmLineItem()
        {
            // InitializeComponent must run first, because it creates dataGridView1, which the next
            // line then styles.
            InitializeComponent();
            this.dataGridView1.SetDefaultStyle();
        }
        public override bool OnPrepareOpen()
        {
            // Seeding happens only when the table has no rows at all, so a reopen never overwrites
            // prices that were already entered.
            if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from EconHWQingDanCS") == 0)
            {
                // When this XML file is absent, nothing is seeded and the grid later shows an
                // empty table.
                string pathname = TBContext.GetTemplatePath() + "\\tmp\\BiaoDuanInfo.xml";
                if (System.IO.File.Exists(pathname))
                {
                    System.Xml.XmlDocument doc = new XmlDocument();
                    doc.Load(pathname);
                    try
                    {
                        // The 1<>1 condition returns no rows but keeps the table's full column
                        // schema, so NewRow below has every column the batch insert expects.
                        DataTable dt = TBContext.ProjectFileInfo.GetProjectDB().ExecuteDataView("select * from EconHWQingDanCS where 1<>1 ").Table;
                        foreach (System.Xml.XmlNode ChildNode in doc.SelectNodes("/xmlroot/BiaoDuanInfo"))
                        {
                            // This selects only the CaiGouItem nodes under ChildNode. Each row
                            // takes the next sequential ID across all sections.
                            foreach (System.Xml.XmlNode ChildNode1 in ChildNode.SelectNodes("CaiGouItemList/CaiGouItem"))
                            {
                                DataRow dr = dt.NewRow();
                                dr["ID"] = dt.Rows.Count + 1;
                                // The first four values come from the section node, so every item
                                // in one section repeats the same section fields; the next five
                                // come from the item node itself.
                                dr["BookMarkName"] = GetNodeValue(ChildNode, "BiaoDuanGuid");
                                dr["DanWeiGcName"] = GetNodeValue(ChildNode, "ProjectName");
                                dr["Count"] = GetNodeValue(ChildNode, "ProjectNo");
                                dr["GuiGe"] = GetNodeValue(ChildNode, "BiaoDuanNo");
                                dr["TBCanShu"] = GetNodeValue(ChildNode1, "RowGuid");
                                dr["ZBReMark"] = GetNodeValue(ChildNode1, "ItemNo");
                                dr["TBTotal"] = GetNodeValue(ChildNode1, "ItemName");
                                dr["DanWei"] = GetNodeValue(ChildNode1, "CaiGouSl");
                                dr["ZZShName"] = GetNodeValue(ChildNode1, "ShangPinDw");
                                // Prices start blank; ConvertToPDF later refuses to build while
                                // any numbered row still has an empty DanJia or PinPai.
                                dr["DanJia"] = "";
                                dr["PinPai"] = "";
                                // Columns this form never displays still get an empty string or
                                // DBNull, so each column of the new row has a value for the
                                // insert.
                                dr["Depth"] = DBNull.Value;
                                dr["RealXH"] = DBNull.Value;
                                dr["ChanDi"] = "";
                                dr["QDNO"] = "";
                                dr["DanWeiGcNo"] = "";
                                dr["BiaoZunOrTuHao"] = "";
                                dr["JiaoHuoAddress"] = "";
                                dr["ShouHuoRen"] = "";
                                dr["JiaoHuoStatus"] = "";
                                dr["JiaoHuoTiaoJian"] = "";
                                dr["JiaoHuoDate"] = "";
                                dr["YZFDanjia"] = "";
                                dr["DZDanjia"] = "";
                                dr["DZTotal"] = "";
                                dr["YunJu"] = "";
                                dr["YSzj"] = "";
                                dr["ItemGuid"] = "";
                                dt.Rows.Add(dr);

                            }
                        }
                        // The table is cleared before the batch insert so the rows built here
                        // become its only content; an exception from parsing or from either
                        // statement is logged and reported, and the form still opens.
                        TBContext.ProjectFileInfo.GetProjectDB().ExecuteNonQuery("delete from EconHWQingDanCS");
                        TBContext.ProjectFileInfo.GetProjectDB().InsertBatch("EconHWQingDanCS", dt);
                    }
                    catch (Exception ex)
                    {
                        Golobal.Log.Error("解析子标段信息出错", ex);
                        MsgBox.ShowError("解析子标段信息出错!");
                    }
                    finally
                    {
                        // The connection is closed whether the insert succeeded or not.
                        TBContext.ProjectFileInfo.GetProjectDB().CloseConn();
                    }
                }

            }
            return base.OnPrepareOpen();
        }
        public override void ShowLoad()
        {
            string SqlCommandUnBalance = "select * from EconHWQingDanCS";
            DataView dvUnBalance = this.TBContext.ProjectFileInfo.ExecuteDataView(SqlCommandUnBalance);
            // The grid columns are defined in the designer and matched by DataPropertyName, so
            // auto-generation is off to keep the table's many other columns out of the grid.
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.DataSource = dvUnBalance;
            // With a bid currency set, the full-width '（元）' suffix in both price headers is
            // replaced; for currency USD, '单价（元）' becomes '单价（USD）'. Columns are looked up by
            // Name, which the designer set to the bound names DanJia and PinPai.
            if (!string.IsNullOrEmpty(TBContext.ProjectFileInfo.GetProjectInforEx("投标货币")))
            {
                dataGridView1.Columns["DanJia"].HeaderText = dataGridView1.Columns["DanJia"].HeaderText.Replace("（元）", "（" + TBContext.ProjectFileInfo.GetProjectInforEx("投标货币") + "）");
                dataGridView1.Columns["PinPai"].HeaderText = dataGridView1.Columns["PinPai"].HeaderText.Replace("（元）", "（" + TBContext.ProjectFileInfo.GetProjectInforEx("投标货币") + "）");
            }
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            base.ShowLoad();
        }

        /// <summary>
        /// Handles edits to the two editable columns: the field Unit is the column bound to DanJia
        /// and UnitPrice the one bound to PinPai. Each branch requires a number above zero with at
        /// most two decimals, and clears the edited cell and the PinPai cell when the text fails.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only the DanJia column drives the computed total; events for the header row carry
            // RowIndex -1 and are skipped.
            if (e.ColumnIndex == Unit.Index&& e.RowIndex >= 0)
            {
                string realJine = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                double real = 0;
                // Clearing the price also clears the total.
                if (realJine == "")
                {
                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                    dataGridView1.Rows[e.RowIndex].Cells[UnitPrice.Index].Value = "";
                }
                else
                {
                    if (!double.TryParse(realJine, out real))
                    {
                        MsgBox.ShowWarning("请输入正确的数字!");
                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                        dataGridView1.Rows[e.RowIndex].Cells[UnitPrice.Index].Value = "";
                    }
                    if (real <= 0)
                    {
                        MsgBox.ShowWarning("单价必须大于零!");
                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                        dataGridView1.Rows[e.RowIndex].Cells[UnitPrice.Index].Value = "";
                    }
                    // The decimal check works on the raw text: '12.345' splits into '12' and
                    // '345', whose three digits trigger the warning and reset real to 0.
                    string[] ss = realJine.Split('.');
                    if (ss.Length > 1)
                    {
                        if (ss[ss.Length - 1].Length > 2)
                        {
                            MsgBox.ShowWarning("单价最多填写两位小数!");
                            dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                            dataGridView1.Rows[e.RowIndex].Cells[UnitPrice.Index].Value = "";
                            real = 0;
                        }
                    }
                }

                // The quantity is read from the column bound to DanWei; text that does not parse
                // leaves it at 0.
                string Shuliang = dataGridView1.Rows[e.RowIndex].Cells[BiaoDiscription.Index].Value.ToString();
                double ShuLiang = 0;
                double.TryParse(Shuliang, out ShuLiang);
                // Worked example: quantity 3 and price 2.5 give 7.5, which is written as '7.50'.
                double TatalPrice = ShuLiang * real;
                // A zero product is written only when the quantity is 0 and a price is present,
                // giving '0.00'; when the price was cleared or rejected, real is 0 and the price
                // cell is empty, so the already cleared total stays blank.
                if (TatalPrice != 0 || (ShuLiang == 0 && dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() != ""))
                {
                    dataGridView1.Rows[e.RowIndex].Cells[UnitPrice.Index].Value = TatalPrice.ToString("0.00");
                }
                // Each DanJia edit ends with DeletePDF for this node and catalog, the same call
                // Save makes after a successful write.
                TBContext.ProjectFileInfo.DeletePDF(OpenNodeName, FileCatalog);
            }
            // Edits to the PinPai column are checked the same way but nothing is recomputed; a
            // total that passes is kept as typed.
            if (e.ColumnIndex == UnitPrice.Index && e.RowIndex >= 0)
            {
                string realJine = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                double real = 0;
                if (realJine == "")
                {
                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                    dataGridView1.Rows[e.RowIndex].Cells[UnitPrice.Index].Value = "";
                }
                else
                {
                    if (!double.TryParse(realJine, out real))
                    {
                        MsgBox.ShowWarning("请输入正确的数字!");
                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                        dataGridView1.Rows[e.RowIndex].Cells[UnitPrice.Index].Value = "";
                    }
                    if (real <= 0)
                    {
                        MsgBox.ShowWarning("总价必须大于零!");
                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                        dataGridView1.Rows[e.RowIndex].Cells[UnitPrice.Index].Value = "";
                    }
                    // The same two-decimal text rule as for the price, applied to the total.
                    string[] ss = realJine.Split('.');
                    if (ss.Length > 1)
                    {
                        if (ss[ss.Length - 1].Length > 2)
                        {
                            MsgBox.ShowWarning("总价最多填写两位小数!");
                            dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                            dataGridView1.Rows[e.RowIndex].Cells[UnitPrice.Index].Value = "";
                            real = 0;
                        }
                    }
                }
            }
        }
        public override bool OnPrepareClose()
        {
            // Setting CurrentCell to null ends any pending cell edit, which commits the typed
            // value and raises CellValueChanged before Save reads the table.
            this.dataGridView1.CurrentCell = null;
            // The result of Save is not checked, so an empty or failed save does not stop the form
            // from closing.
            Save();
            return base.OnPrepareClose();
        }

        /// <summary>
        /// Replaces every stored row with the rows of the bound table. Returns false without
        /// writing when that table is empty, and false after logging when the delete or insert
        /// throws.
        /// </summary>
        protected virtual bool Save()
        {
            DataTable dt = null;
            // After ShowLoad the grid is bound to a DataView. After an import it is bound directly
            // to the stored table with the imported prices. Both cases are handled here.
            dt = this.dataGridView1.DataSource as DataTable;
            if (dt == null)
            {
                dt = (this.dataGridView1.DataSource as DataView).Table;
            }
            // An empty grid is not saved, so it can never wipe the stored rows.
            if (dt.Rows.Count == 0)
            {
                return false;
            }
            try
            {
                // The delete and insert are two separate statements; if the insert throws after
                // the delete has run, the error is logged and false is returned.
                this.TBContext.ProjectFileInfo.GetProjectDB().ExecuteNonQuery("delete from EconHWQingDanCS");
                this.TBContext.ProjectFileInfo.GetProjectDB().InsertBatch("EconHWQingDanCS", dt);
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("解析行项目信息出错", ex);
                MsgBox.ShowError("解析行项目信息出错!");
                return false;
            }
            finally
            {
                this.TBContext.ProjectFileInfo.GetProjectDB().CloseConn();
            }
            // Reached only after a successful write, so a failed save leaves the stored PDF in
            // place.
            this.TBContext.ProjectFileInfo.DeletePDF(OpenNodeName, FileCatalog);
            return true;
        }

        /// <summary>
        /// btnSave is hidden in the designer, so this handler runs only if the button is made
        /// visible; the message appears only when Save returns true.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {

            if (Save())
            {
                MsgBox.ShowInformation("保存成功!");
            }
        }

        /// <summary>
        /// The PDF is built from the stored table, not from the grid, so it reflects the last save.
        /// </summary>
        public override void ConvertToPDF()
        {
            DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select ID,ZBReMark,TBTotal,DanWei,ZZShName,DanJia,PinPai from EconHWQingDanCS");
            // The filter matches numbered rows that lack a price or a total; any match throws
            // before a file is written. Rows whose ID is null are not checked.
            dv.RowFilter = "ID is not null and (DanJia is null or DanJia = '' or PinPai is null or PinPai = '')";
            if (dv.Count > 0)
            {
                throw new Exception("行项目报价表中存在单价或总价未填写，请检查！");
            }
            // Clearing the filter brings back all rows, including those with a null ID, for the
            // PDF table.
            dv.RowFilter = "";
            // Progress is reported at 10, 50, 80 and 100 percent around the steps; 80 and 100 are
            // sent back to back once the PDF is stored.
            TBContext.FireDoProcess("", 10);

            // The PDF is written into the template's tmp folder under the FileCatalog name, and
            // SavePDF then stores it for this node.
            string temppath = TBContext.GetTemplatePath() + "\\tmp\\" + this.FileCatalog + ".pdf";//直接保存PDF文件
            TBContext.FireDoProcess("", 50);
            CreatePDF(dv, temppath);
            TBContext.ProjectFileInfo.SavePDF(this.OpenNodeName, FileCatalog, temppath);
            TBContext.FireDoProcess("", 80);
            TBContext.FireDoProcess("", 100);
        }

        /// <summary>
        /// Delegates to the three-argument overload, passing an empty string as the third argument.
        /// </summary>
        private void CreatePDF(DataView dv, string PDFFile)
        {
            CreatePDF(dv, PDFFile, "");
        }

        /// <summary>
        /// 生成PDF文件
        /// </summary>
        private void CreatePDF(DataView dv, string PDFFile, string stJPGFilePath)
        {
            FileStream superStream = null;

            try
            {
                // The font is taken from the fonts folder under the windir directory, as face
                // index 1 of simsun.ttc, with IDENTITY_H encoding so the Chinese title, headers
                // and cell text can be drawn.
                BaseFont baseFont = BaseFont.CreateFont(System.Environment.GetEnvironmentVariable("windir") + @"\fonts\simsun.ttc,1", BaseFont.IDENTITY_H, false);
                Document doc = new Document(PageSize.A4);
                // An existing file at the path is deleted before FileMode.Create opens a new one.
                if (File.Exists(PDFFile))
                {
                    File.Delete(PDFFile);
                }
                superStream = new FileStream(PDFFile, FileMode.Create);
                // GetInstance ties the document to the stream, and Open must come before any
                // content is added.
                PdfWriter writer = PdfWriter.GetInstance(doc, superStream);
                doc.Open();
                Font largeFont = new Font(baseFont, 20);
                Paragraph p = new Paragraph("行项目报价表", largeFont);
                p.Alignment = Element.ALIGN_CENTER;
                p.Leading = 25;
                doc.Add(p);

                Font titleFont = new Font(baseFont);


                // The seven widths are relative: SetWidths shares the table width in the ratio
                // 30:60:50:60:60:60:60, so the ID column gets 30/380 of it.
                List<float> widthData = new List<float>();
                widthData.Add(30);
                widthData.Add(60);
                widthData.Add(50);
                widthData.Add(60);
                widthData.Add(60);
                widthData.Add(60);
                widthData.Add(60);
                PdfPTable table = new PdfPTable(7);
                table.SetWidths(widthData.ToArray());
                // SpacingBefore leaves 25 points between the title and the table.
                table.SpacingBefore = 25;

                Font fontNormal = new Font(baseFont);
                PdfPCell cell = null;
                cell = new PdfPCell();
                cell.AddElement(new Paragraph("序号", fontNormal));
                table.AddCell(cell);
                cell = new PdfPCell();
                cell.AddElement(new Paragraph("物料号", fontNormal));
                table.AddCell(cell);
                cell = new PdfPCell();
                cell.AddElement(new Paragraph("物料描述", fontNormal));
                table.AddCell(cell);
                cell = new PdfPCell();
                cell.AddElement(new Paragraph("数量", fontNormal));
                table.AddCell(cell);
                cell = new PdfPCell();
                cell.AddElement(new Paragraph("单位", fontNormal));
                table.AddCell(cell);
                // The PDF headers use half-width parentheses, unlike the full-width ones in the
                // grid headers.
                if (!string.IsNullOrEmpty(TBContext.ProjectFileInfo.GetProjectInforEx("投标货币")))
                {
                    cell = new PdfPCell();
                    cell.AddElement(new Paragraph("单价(" + TBContext.ProjectFileInfo.GetProjectInforEx("投标货币") + ")", fontNormal));
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.AddElement(new Paragraph("总价(" + TBContext.ProjectFileInfo.GetProjectInforEx("投标货币") + ")", fontNormal));
                    table.AddCell(cell);
                }
                else
                {
                    cell = new PdfPCell();
                    cell.AddElement(new Paragraph("单价(元)", fontNormal));
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.AddElement(new Paragraph("总价(元)", fontNormal));
                    table.AddCell(cell);
                }
                cell = new PdfPCell();


                // Each row of dv adds seven cells in header order, so the table fills one row at a
                // time.
                foreach (DataRowView dr in dv)
                {

                    cell = new PdfPCell();
                    cell.AddElement(new Paragraph(dr["ID"].ToString(), fontNormal));
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.AddElement(new Paragraph(dr["ZBReMark"].ToString(), fontNormal));
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.AddElement(new Paragraph(dr["TBTotal"].ToString(), fontNormal));
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.AddElement(new Paragraph(dr["DanWei"].ToString(), fontNormal));
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.AddElement(new Paragraph(dr["ZZShName"].ToString(), fontNormal));
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.AddElement(new Paragraph(dr["DanJia"].ToString(), fontNormal));
                    table.AddCell(cell);
                    cell = new PdfPCell();
                    cell.AddElement(new Paragraph(dr["PinPai"].ToString(), fontNormal));
                    table.AddCell(cell);
                    cell = new PdfPCell();
                }

                // The table is added only after all rows are in it; Close then finishes the
                // document, and the finally block closes the file stream.
                doc.Add(table);
                doc.Close();
                return;
            }
            catch (DocumentException de) { throw de; }
            finally
            {
                // DoEvents lets the UI handle pending messages before the stream is closed.
                Application.DoEvents();

                superStream.Close();
            }


        }

        /// <summary>
        /// Returns the inner text of the first direct child whose name matches NodeName ignoring
        /// case, so 'itemno' also finds an ItemNo element. Deeper descendants are not searched, and
        /// a null node or no match gives an empty string.
        /// </summary>
        public string GetNodeValue(System.Xml.XmlNode node, string NodeName)
        {
            if (node == null)
            {
                return "";
            }
            foreach (System.Xml.XmlNode ChildNode in node.ChildNodes)
            {
                if (ChildNode.Name.ToLower().Equals(NodeName.ToLower()))
                {
                    return ChildNode.InnerText;
                }
            }
            return "";
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            Alvorio.Data.DB db = TBContext.ProjectFileInfo.GetProjectDB();
            // The aliases become the sheet's column headers, and they are exactly the names
            // btnImport_Click_1 renames back to table columns. The price aliases are quoted
            // because they contain parentheses.
            string SqlCommandUnBalance = "select ID as 序号,ZBReMark as 物料号,TBTotal as 物料描述,DanWei as 数量,ZZShName as 单位,DanJia as '单价(元)',PinPai as '总价(元)'  from EconHWQingDanCS";
            if (!string.IsNullOrEmpty(TBContext.ProjectFileInfo.GetProjectInforEx("投标货币")))
            {
                // Replaces each 元 in the SQL, which occurs only in the two price aliases; with
                // currency EUR they become '单价(EUR)' and '总价(EUR)', the names import looks for.
                // Single quotes in the currency are doubled because the aliases are quoted
                // literals.
                SqlCommandUnBalance = SqlCommandUnBalance.Replace("元", TBContext.ProjectFileInfo.GetProjectInforEx("投标货币").Replace("'", "''"));
            }
            DataView dt = db.ExecuteDataView(SqlCommandUnBalance).Table.DefaultView;
            // An empty table exports nothing and shows no message.
            if (dt.Count > 0)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.DefaultExt = "xls";
                sfd.Filter = "Excel文件(*.xls,xlsx)|*.xls;*.xlsx";
                sfd.Title = "导出为Excel文件";
                sfd.FileName = OpenNodeName + ".xls";
                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                string fileName = sfd.FileName;
                if (fileName.Trim() == "")
                {
                    return;
                }
                FileInfo file = new FileInfo(fileName);
                // An existing file at the chosen path is deleted before the new workbook is
                // written.
                if (file.Exists)
                {
                    file.Delete();
                }
                IWorkbook m_Workbook = null;
                // FilterIndex 1 builds an HSSF workbook, the .xls format; any other index builds
                // an XSSF .xlsx workbook.
                if (sfd.FilterIndex == 1)
                {
                    m_Workbook = new HSSFWorkbook();
                }
                else
                {
                    m_Workbook = new XSSFWorkbook();
                }
                ISheet sheet = (ISheet)m_Workbook.CreateSheet("sheet1");
                IRow headerRow = sheet.CreateRow(0);
                ICell FristCell = headerRow.CreateCell(0);
                string firstHead = "行项目报价表";
                FristCell.SetCellValue(firstHead);

                // Row 0 holds the column names, which import reads as headers because of HDR=YES;
                // data rows follow from row 1 in the table's row order.
                for (int i = 0; i < dt.Table.Columns.Count; i++)
                {
                    headerRow.CreateCell(i).SetCellValue(dt.Table.Columns[i].ToString());
                }
                for (int i = 0; i < dt.Table.Rows.Count; i++)
                {
                    IRow dataRow = sheet.CreateRow(i + 1);
                    for (int j = 0; j < dt.Table.Columns.Count; j++)
                    {
                        // Every value is written as a string through ToString, so numbers land in
                        // the sheet as text.
                        dataRow.CreateCell(j).SetCellValue(dt.Table.Rows[i][j].ToString());
                    }
                }
                for (int i = 0; i <= dt.Table.Columns.Count; i++)
                {
                    sheet.AutoSizeColumn(i, true);
                }

                // The workbook is first written to memory, then copied to the file in a single
                // write.
                MemoryStream ms = new MemoryStream();
                m_Workbook.Write(ms);
                m_Workbook = null;
                using (FileStream fs = new FileStream(sfd.FileName, FileMode.Create, FileAccess.Write))
                {
                    byte[] data = ms.ToArray();
                    fs.Write(data, 0, data.Length);
                    fs.Flush();
                }
                ms.Close();
                ms.Dispose();
                db.CloseConn();
                MessageBox.Show("保存成功", "提示", MessageBoxButtons.OK);
                // Explorer is started with /select so the saved file is highlighted in its folder.
                ComFunction.CallAppExRun("Explorer", "/select," + sfd.FileName);


            }
        }

        /// <summary>
        /// Imports prices from a workbook made by the export. It reads Sheet1 through OLE DB, maps
        /// header names to table columns, checks IDs and prices, and requires that the row count,
        /// the IDs and the first five columns match the stored rows in order. Only DanJia and
        /// PinPai are then copied into the stored rows and saved.
        /// </summary>
        private void btnImport_Click_1(object sender, EventArgs e)
        {
            OpenFileDialog openFileDiag = new OpenFileDialog();
            openFileDiag.FileOk += TorveRex.Bizlogic.ComFunction.FileDialog_FileOk;
            openFileDiag.Filter = "Excel文件(*.xls,xlsx)|*.xls;*.xlsx";
            openFileDiag.Title = "导入Excel文件";

            if (openFileDiag.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The chosen file is copied into the template's tmp folder under a new GUID name that
            // keeps its extension, such as '.xlsx'; the reader opens this copy, not the user's
            // file.
            string bendiPath = TBContext.GetTemplatePath() + "\\tmp\\" + Guid.NewGuid().ToString() + openFileDiag.FileName.Substring(openFileDiag.FileName.LastIndexOf("."), openFileDiag.FileName.Length - openFileDiag.FileName.LastIndexOf("."));
            string xieyPath = TBContext.GetTemplatePath() + "\\tmp\\" + Guid.NewGuid().ToString() + openFileDiag.FileName.Substring(openFileDiag.FileName.LastIndexOf("."), openFileDiag.FileName.Length - openFileDiag.FileName.LastIndexOf("."));
            File.Copy(openFileDiag.FileName, bendiPath, true);
            File.Copy(openFileDiag.FileName, xieyPath, true);
            string FilePath = bendiPath;

            string ConStr = "";
            // The provider follows the extension: Jet 4.0 for .xls and ACE 12.0 for .xlsx. HDR=YES
            // takes the first row as column names, and IMEX=1 reads mixed-type columns as text.
            // Any other extension leaves ConStr empty.
            if (FilePath.ToLower().EndsWith("xls"))
            {
                ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source= " + FilePath + ";Extended Properties='Excel 8.0;HDR=YES;IMEX=1'";
            }
            if (FilePath.ToLower().EndsWith("xlsx"))
            {
                try
                {
                    ConStr = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source = " + FilePath + ";Extended Properties = 'Excel 12.0 Xml;HDR=YES;IMEX=1'";
                }
                catch
                {
                    ConStr = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source = " + FilePath + ";Extended Properties = 'Excel 12.0;HDR=YES;IMEX=1'";
                }
            }
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            // Only the sheet named Sheet1 is read; the export names its sheet 'sheet1'.
            string cmdText = " SELECT * FROM [Sheet1$]";
            DataTable table = null;
            DataSet Wssj = new DataSet();
            try
            {
                OleDbDataAdapter odda = new OleDbDataAdapter(cmdText, Conn);
                odda.Fill(Wssj);
                table = Wssj.Tables[0];
            }
            catch
            {
                MsgBox.ShowError("您导入的Excel存在问题，请修改后重新导入！");
                return;
            }
            Conn.Close();
            try
            {

                // Renaming maps the exported headers back to table column names; a missing header
                // throws, and the outer catch reports it as a template mismatch.
                table.Columns["序号"].ColumnName = "ID";
                table.Columns["物料号"].ColumnName = "ZBReMark";
                table.Columns["物料描述"].ColumnName = "TBTotal";
                table.Columns["数量"].ColumnName = "DanWei";
                table.Columns["单位"].ColumnName = "ZZShName";
                // The expected price headers depend on the current bid currency, so a file
                // exported under a different currency setting fails here.
                if (!string.IsNullOrEmpty(TBContext.ProjectFileInfo.GetProjectInforEx("投标货币")))
                {
                    table.Columns["单价(" + TBContext.ProjectFileInfo.GetProjectInforEx("投标货币") + ")"].ColumnName = "DanJia";
                    table.Columns["总价(" + TBContext.ProjectFileInfo.GetProjectInforEx("投标货币") + ")"].ColumnName = "PinPai";
                }
                else
                {
                    table.Columns["单价(元)"].ColumnName = "DanJia";
                    table.Columns["总价(元)"].ColumnName = "PinPai";
                }
                // The added column raises Columns.Count to eight for a seven-column sheet, and the
                // comparison loop below takes its bound from that count.
                table.Columns.Add("TBCanShu", typeof(string));


                // The checks use column positions 0, 5 and 6 for ID, price and total. Inside a
                // catch, continue moves to the next column, so a non-numeric cell is tolerated
                // only when columns 1 to 6 of that row are all blank once spaces are removed.
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    for (int j = 0; j < 7; j++)
                    {
                        if (j == 0)
                        {
                            try
                            {
                                // The ID must parse as an Int32: '3' passes, while '3a' fails
                                // unless the rest of the row is blank.
                                Convert.ToInt32(table.Rows[i][j].ToString());
                            }
                            catch
                            {
                                int count = 0;
                                for (int ii = 1; ii < 7; ii++)
                                {
                                    if (!string.IsNullOrEmpty(table.Rows[i][ii].ToString().Replace(" ", "")))
                                    {
                                        count++;
                                    }
                                }
                                if (count == 0)
                                {
                                    continue;
                                }
                                MsgBox.ShowError("序号必须为数字类型！");
                                return;
                            }
                        }
                        if (j == 6)
                        {
                            try
                            {
                                // An empty total is allowed and skips the check.
                                if (table.Rows[i][j].ToString() == "")
                                {
                                    continue;
                                }
                                // Decimals are counted on the parsed double's string form, so
                                // '12.50' becomes 12.5 and passes, while '12.345' keeps three
                                // digits and is rejected.
                                double old = Convert.ToDouble(table.Rows[i][j].ToString());
                                string[] ss = old.ToString().Split('.');
                                if (ss.Length > 1)
                                {
                                    if (ss[ss.Length - 1].Length > 2)
                                    {
                                        MsgBox.ShowWarning("总价最多填写两位小数!");
                                        return;
                                    }
                                }
                            }
                            catch
                            {
                                int count = 0;
                                for (int ii = 1; ii < 7; ii++)
                                {
                                    if (!string.IsNullOrEmpty(table.Rows[i][ii].ToString().Replace(" ", "")))
                                    {
                                        count++;
                                    }
                                }
                                if (count == 0)
                                {
                                    continue;
                                }
                                MsgBox.ShowError("总价必须为数字类型！");
                                return;
                            }
                        }
                        if (j == 5)
                        {
                            try
                            {
                                if (table.Rows[i][j].ToString() == "")
                                {
                                    continue;
                                }
                                double old = Convert.ToDouble(table.Rows[i][j].ToString());
                                string[] ss = old.ToString().Split('.');
                                if (ss.Length > 1)
                                {
                                    if (ss[ss.Length - 1].Length > 2)
                                    {
                                        MsgBox.ShowWarning("单价最多填写两位小数!");
                                        return;
                                    }
                                }
                            }
                            catch
                            {
                                int count = 0;
                                for (int ii = 1; ii < 7; ii++)
                                {
                                    if (!string.IsNullOrEmpty(table.Rows[i][ii].ToString().Replace(" ", "")))
                                    {
                                        count++;
                                    }
                                }
                                if (count == 0)
                                {
                                    continue;
                                }
                                MsgBox.ShowError("单价必须为数字类型！");
                                return;
                            }
                        }
                    }
                }
            }
            catch
            {
                MsgBox.ShowError("您导入的Excel格式与模板不符，请修改后重新导入！");
                return;
            }
            // The sheet must have exactly as many rows as the stored table, because rows are
            // matched purely by position from here on.
            if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from EconHWQingDanCS") != table.Rows.Count)
            {
                MsgBox.ShowError("您导入的行项目数量与原始数据不一致，请修改后重新导入！");
                return;

            }
            // Every pair of rows is compared by the text of ID, so two rows that both show '5' are
            // rejected; the check grows with the square of the row count.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                string sqID = table.Rows[i]["ID"].ToString();
                for (int j = i + 1; j < table.Rows.Count; j++)
                {
                    string jjID = table.Rows[j]["ID"].ToString();
                    if (sqID == jjID)
                    {
                        MsgBox.ShowError("您导入的Excel序号有重复，请修改后重新导入！");
                        return;
                    }
                }
            }
            // Sheet row i is compared with stored row i. With seven exported columns plus
            // TBCanShu, Columns.Count - 3 is 5, so positions 0 to 4 are compared as text: ID,
            // ZBReMark, TBTotal, DanWei and ZZShName. Any difference stops the import with nothing
            // written.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataTable dttmp1 = TBContext.ProjectFileInfo.GetProjectDB().ExecuteDataView("select ID,ZBReMark,TBTotal,DanWei,ZZShName ,DanJia ,PinPai,TBCanShu from EconHWQingDanCS").Table;
                for (int j = 0; j < table.Columns.Count - 3; j++)
                {
                    DataView dv = dttmp1.DefaultView;

                    if (table.Rows[i][j].ToString() != dv.Table.Rows[i][j].ToString())
                    {
                        Golobal.Log.Error("导入的模板中：" + dv.Table.Rows[i][j].ToString() + "不符合");
                        MsgBox.ShowError("您导入的模板与系统中不符合，请确认后重新导入");
                        return;
                    }
                }
            }
            // The grid now holds the stored rows with the imported prices, and that is what Save
            // writes back.
            DataTable full = TBContext.ProjectFileInfo.GetProjectDB().ExecuteDataView("select * from EconHWQingDanCS").Table;
            // Only the two price columns are taken from the sheet, again by row position; the
            // other stored columns keep the values just read.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                full.Rows[i]["DanJia"] = table.Rows[i]["DanJia"];
                full.Rows[i]["PinPai"] = table.Rows[i]["PinPai"];
            }
            this.dataGridView1.DataSource = full;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            // A failed save stops before the original file is archived.
            if (!Save())
            {
                return;
            }
            // The extension of the user's original file, lowercased and without the dot, is passed
            // to GetFileLXByFileTag.
            string fileType = openFileDiag.FileName.Substring(openFileDiag.FileName.LastIndexOf(".") + 1).ToLower();
            string lx = TBContext.ProjectFileInfo.GetFileLXByFileTag(fileType);//01，程序生成报价封面pdf；02，程序生成封面补充16个表格pdf；03，WPS或Excel填写的excel；04，pdf格式 06，扫描件pdf 
            // The user's original file, not the tmp copy, is stored under the fixed name
            // 行项目报价Excel原始文档 for this catalog. The update then sets its FileLx, with quotes in
            // FileCatalog doubled for the SQL literal.
            TBContext.ProjectFileInfo.SaveFile("行项目报价Excel原始文档", this.FileCatalog, openFileDiag.FileName, "0", "");//存档
            TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set FileLx=" + lx + " where RealName='行项目报价Excel原始文档' and FileCatalog='" + (this.FileCatalog ?? "").Replace("'", "''") + "'");

            // ShowLoad rebinds the grid to a fresh DataView of the saved table, replacing the
            // DataTable bound above.
            this.ShowLoad();

        }

        private static string GetCellValue(ICell cell)
        {
            if (cell == null)
                return string.Empty;
            switch (cell.CellType)
            {
                case CellType.Blank:
                    return string.Empty;
                case CellType.Boolean:
                    return cell.BooleanCellValue.ToString();
                case CellType.Error:
                    return cell.ErrorCellValue.ToString();
                case CellType.Numeric:
                    if (DateUtil.IsCellDateFormatted(cell))
                    {
                        return cell.DateCellValue.ToString();
                    }
                    else
                    {
                        return cell.NumericCellValue.ToString();
                    }
                case CellType.String:
                    return cell.StringCellValue;
                case CellType.Formula:
                    try
                    {
                        HSSFFormulaEvaluator formula = new HSSFFormulaEvaluator(cell.Sheet.Workbook);
                        formula.EvaluateInCell(cell);
                        return cell.ToString();
                    }
                    catch
                    {
                        return cell.NumericCellValue.ToString();
                    }
                default:
                    return cell.ToString();
            }
        }

    }


}
