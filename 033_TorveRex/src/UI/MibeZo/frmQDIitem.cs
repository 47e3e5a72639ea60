/*
 * Loads every row of the EconHWQingDanCS table into the grid, where only the TBTotal column can be
 * edited and typing there is limited to digits, dots and backspace. Closing the form calls Save,
 * which replaces the table's contents with the grid's table and, only if that succeeds, calls
 * ConvertToPDF. ConvertToPDF reads the stored rows back, writes them as a four-column A4 PDF and
 * passes the file to SavePDF. ShowLoad must run before Save, because Save takes its rows from the
 * DataView that ShowLoad binds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Alvorio.Data;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entity;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;
using System.IO;

namespace TorveRex.UI.MibeZo
{
    [TBUI("33", true)]
    public partial class frmQDIitem : BaseForm
    {

        public frmQDIitem()
        {
            InitializeComponent();
        }

        public override void ShowLoad()
        {
            string sql = "select ID,BookMarkName,TBTotal,DanWei from EconHWQingDanCS ";
            DataView dv = TBContext.ProjectFileInfo.ExecuteDataView(sql, null);
            // The designer's columns pick their values by DataPropertyName, so the selected names
            // must stay ID, BookMarkName, TBTotal and DanWei.
            dgvList.DataSource = dv;
        }

        public override bool OnPrepareClose()
        {
            // Returns Save's result, so a failed database write gives false to the caller.
            return Save();
        }

        /// <summary>
        /// 投标保存
        /// </summary>
        /// <returns></returns>
        protected virtual bool Save()
        {

            // Edits made in the grid are already in this underlying table, so this table is what
            // gets written.
            DataTable dt = (dgvList.DataSource as DataView).Table;
            DB projectDB = TBContext.ProjectFileInfo.GetProjectDB(); //获取投标数据库
            try
            {
                // Every row is deleted before the grid's table is inserted, so the database ends
                // up holding exactly the rows shown in the grid; if the insert fails after the
                // delete, the error is logged and shown and Save returns false.
                projectDB.ExecuteNonQuery("delete from EconHWQingDanCS", null);
                projectDB.InsertBatch("EconHWQingDanCS", dt);
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("保存清单分项报价出错", ex);
                MsgBoxA.ShowError("保存清单分项报价出错!");
                return false;
            }
            finally
            {
                // The connection is closed whether or not the write succeeded, before any PDF work
                // starts.
                projectDB.CloseConn();
            }

            //保存投标数据库成功后，转换对应PDF并上传服务器
            ConvertToPDF();
            return true;
        }

        public override void ConvertToPDF()
        {
            // The rows are read back from the database rather than from the grid, so the PDF shows
            // what was stored.
            string sql = "select ID,BookMarkName,TBTotal,DanWei from EconHWQingDanCS ";
            DataView dv = TBContext.ProjectFileInfo.ExecuteDataView(sql, null);

            // With a FileCatalog of "A" the file is the template path plus \tmp\A.pdf, and
            // CreatePDF replaces any existing file of that name.
            string pdfPath = TBContext.GetTemplatePath() + "\\tmp\\" + FileCatalog + ".pdf";
            CreatePDF(dv, pdfPath);

            TBContext.ProjectFileInfo.SavePDF(OpenNodeName, FileCatalog, pdfPath);
        }

        private void CreatePDF(DataView dv, string PDFFile)
        {
            FileStream fs = null;
            try
            {

                // The ",1" after the .ttc path picks the collection's second font, IDENTITY_H
                // encodes text as Unicode so the Chinese headings render, and false leaves the
                // font unembedded.
                BaseFont BaseFont = BaseFont.CreateFont(Environment.GetEnvironmentVariable("windir") + "\\fonts\\simsun.ttc,1", BaseFont.IDENTITY_H, false);

                Document document = new Document(PageSize.A4);
                if (File.Exists(PDFFile))
                {
                    File.Delete(PDFFile);
                }
                fs = new FileStream(PDFFile, FileMode.Create);
                // The writer has to be attached to the stream before Open, or nothing reaches the
                // file.
                PdfWriter.GetInstance(document, fs);
                document.Open();

                //设置标题格式
                Font tdFont = new Font(BaseFont, 20);
                Paragraph title = new Paragraph("清单分项报价表", tdFont)
                {
                    Alignment = 1,  //对齐方式,1为居中
                    Leading = 25    //行间距
                };
                document.Add(title);//添加标题

                // These widths are relative: out of a total of 415, the ID column gets 30/415,
                // about 7 percent, and the name column 265/415, about 64 percent.
                List<float> widths = new List<float>();
                widths.Add(30);
                widths.Add(265);
                widths.Add(60);
                widths.Add(60);

                // Cells fill left to right and wrap after every fourth, so the four header cells
                // make the first row and each data row adds exactly four more.
                PdfPTable table = new PdfPTable(4);
                table.SetWidths(widths.ToArray());
                table.SpacingBefore = 25;

                Font fonts = new Font(BaseFont);
                PdfPCell cell = null;

                cell = new PdfPCell();
                cell.AddElement(new Paragraph("序号", fonts));
                table.AddCell(cell);

                cell = new PdfPCell();
                cell.AddElement(new Paragraph("报价名称", fonts));
                table.AddCell(cell);

                cell = new PdfPCell();
                cell.AddElement(new Paragraph("投标报价", fonts));
                table.AddCell(cell);

                cell = new PdfPCell();
                cell.AddElement(new Paragraph("单位", fonts));
                table.AddCell(cell);

                foreach (DataRowView r in dv)
                {
                    cell = new PdfPCell();
                    cell.AddElement(new Paragraph(r["ID"].ToString(), fonts));
                    table.AddCell(cell);

                    cell = new PdfPCell();
                    cell.AddElement(new Paragraph(r["BookMarkName"].ToString(), fonts));
                    table.AddCell(cell);

                    cell = new PdfPCell();
                    cell.AddElement(new Paragraph(r["TBTotal"].ToString(), fonts));
                    table.AddCell(cell);

                    cell = new PdfPCell();
                    cell.AddElement(new Paragraph(r["DanWei"].ToString(), fonts));
                    table.AddCell(cell);
                }

                document.Add(table);
                // Only DocumentException is caught here; any other exception goes to the caller
                // once the finally block has closed the stream.
                document.Close();

            }
            catch (DocumentException ex)
            {
                Golobal.Log.Error("清单分项报价转换出错", ex);
                MsgBoxA.ShowError("清单分项报价转换出错！");
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
                Application.DoEvents();
                GC.Collect();
            }
        }

        private void dgvList_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid may reuse the same text box, so the handler is removed first and added
            // again only for the TBTotal column.
            DataGridViewTextBoxEditingControl editBox = e.Control as DataGridViewTextBoxEditingControl;
            if (editBox != null)
            {
                editBox.KeyPress -= new KeyPressEventHandler(Cells_KeyPress);
            }
            if (dgvList.CurrentCell.RowIndex > -1 && dgvList.CurrentCell.OwningColumn.Name == "TBTotal")
            {
                DataGridViewTextBoxEditingControl textBox = (DataGridViewTextBoxEditingControl)e.Control;
                // With all text selected, the first key typed replaces the old amount.
                textBox.SelectAll();
                textBox.KeyPress += new KeyPressEventHandler(Cells_KeyPress);
            }
        }

        protected virtual void Cells_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key code 8 is backspace; for example "12.5" is accepted, while a letter or minus
            // sign is dropped by setting Handled.
            if (e.KeyChar != 8 && !Char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }
    }
}
