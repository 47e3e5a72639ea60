/*
 * Writes a PDF file on A4 pages with centered titles and grid tables built from a DataTable, using
 * a Chinese TrueType font from the Windows font folder. The document, the font and the output
 * FileStream are fields set by OpenWithFileName, so that call must come first. Any number of
 * SetTitle and DrawTable calls can follow, and Close then runs once to finish the file and release
 * the stream. SetPdfPTable only builds the empty table shell that DrawTable fills.
 */
using System;
using System.Linq;
using System.IO;
using System.Data;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;//华文细黑

namespace TorveRex.Bizlogic.Helper
{
    /// <summary>
    /// PDF画表格
    /// </summary>
    public class DrawPDFHelper
    {
        Document document;
        /// <summary>
        /// 是支持中文的字体
        /// </summary>
        private BaseFont bfChinese = null;
        FileStream fs = null;
        public void OpenWithFileName(string pdfPath)
        {
            // The font is looked up under the folder named by the windir environment variable
            // first, with a fallback to the fixed C: Windows path when that file is missing.
            string ziTiPath = System.Environment.GetEnvironmentVariable("windir") + @"/Fonts/STHeiti-Light-GB.ttc";//字体  
            if (!File.Exists(ziTiPath))
            {
                ziTiPath = @"C:\Windows\Fonts\STHeiti-Light-GB.ttc";
            }
            // In iTextSharp the ",0" suffix picks the first font inside the .ttc collection.
            // IDENTITY_H gives horizontal Unicode encoding so Chinese text renders, and false
            // leaves the font unembedded.
            bfChinese = BaseFont.CreateFont(ziTiPath + ",0", BaseFont.IDENTITY_H, false);

            document = new Document(PageSize.A4);
            // Any existing file at pdfPath is removed before the new stream is created, so each
            // call starts a fresh file.
            if (File.Exists(pdfPath))
            {
                File.Delete(pdfPath);
            }
            fs = new FileStream(pdfPath, FileMode.Create);
            PdfWriter.GetInstance(document, fs); //写入到此文档
            // The document must be open before any Add call in SetTitle or DrawTable.
            document.Open();// 打开文档
        }
        /// <summary>
        /// 设置标题
        /// </summary>
        /// <param name="titleText"></param>
        /// <param name="fontSize">字体大小</param>
        /// <param name="SpacingBefore">距离顶距离，紧接着上一段落</param>
        /// <param name="SpacingAfter">距离尾距离，紧接着下一段落</param>
        public void SetTitle(String titleText, int fontSize = 20, float spacingBefore = 0f, float spacingAfter = 25f)
        {
            Font font = new Font(bfChinese, fontSize);
            Paragraph title = new Paragraph(titleText, font);

            title.Alignment = Element.ALIGN_CENTER;
            title.Leading = 25f;//行间距离
            title.SpacingBefore = spacingBefore;
            title.SpacingAfter = spacingAfter;
            document.Add(title);
        }
        /// <summary>
        /// 生成表格
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="SpacingBefore">距离顶距离，紧接着上一段落</param>
        /// <param name="fixedHeight">单元格高度</param>
        public void DrawTable(DataTable dt, float spacingBefore = 30f, float fixedHeight = 0f)
        {
            Font textFont = new Font(bfChinese, 12f);
            // Table width is the page width less 80 points; on A4, about 595 - 80 = 515 points,
            // split evenly across the columns.
            PdfPTable table = SetPdfPTable(dt, document.PageSize.Width - 80f, true, spacingBefore);
            //表头单元格格式
            foreach (DataColumn col in dt.Columns)
            {
                PdfPCell cell = new PdfPCell();
                // Header cells use each column's Caption, which falls back to the column name when
                // no caption was set.
                Paragraph phrase = new Paragraph(col.Caption, textFont);

                cell.UseAscender = true;
                // A fixedHeight of 0 means no fixed height, so each row grows to fit its text.
                if (fixedHeight != 0f)
                    cell.FixedHeight = fixedHeight;
                cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;//显性设置为垂直居中

                phrase.Alignment = Element.ALIGN_CENTER;//水平居中

                // Adding the paragraph with AddElement puts the cell in composite mode, where the
                // paragraph's own Alignment sets the horizontal position; that is why the
                // alignment is set on the phrase rather than on the cell.
                cell.AddElement(phrase); //往Cell里加内容
                table.AddCell(cell);
            }
            //表格数据
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    PdfPCell cell = new PdfPCell();
                    // Cells are added row by row, and the table starts a new row after every
                    // dt.Columns.Count cells, so the header and data rows line up; DBNull values
                    // print as empty text.
                    Paragraph phrase = new Paragraph(dt.Rows[i][j].ToString(), textFont);

                    cell.UseAscender = true;
                    if (fixedHeight != 0f)
                        cell.FixedHeight = fixedHeight;
                    cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;

                    phrase.Alignment = Element.ALIGN_CENTER;//文本水平居中

                    cell.AddElement(phrase);
                    table.AddCell(cell);
                }
            }
            document.Add(table);
        }

        /// <summary>
        /// 获取pdf表格
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="fTotalWidth">表格宽度</param>
        /// <param name="bLockedWidth">是否锁定表格宽度</param>
        /// <param name="fSpacingBefore">距离上个对象的距离</param>
        /// <returns></returns>
        public PdfPTable SetPdfPTable(DataTable dt, float fTotalWidth, bool bLockedWidth, float fSpacingBefore)
        {
            PdfPTable table = new PdfPTable(dt.Columns.Count)
                              {
                                  TotalWidth = fTotalWidth,
                                  LockedWidth = bLockedWidth,
                                  SpacingBefore = fSpacingBefore
                              };
            return table;
        }
        public void Close()
        {
            document.Close();
            // Windows messages are pumped between finishing the document and closing the stream.
            // Close must follow OpenWithFileName, since both fields are null before it.
            Application.DoEvents();
            fs.Close();
        }
    }
}
