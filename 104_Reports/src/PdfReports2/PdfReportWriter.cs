/*
 * Builds one section of a PDF report as a quote table, reading its rows from the XML held in
 * globalCache.doc_temp. WriteJrg creates the section under globalCache.chap and writes the title
 * and a line holding globalCache.strDwgcMC. It then calls CreateJRGHeader, which returns an
 * eight-column table with its header row already filled. Cells are added through pdfGenerate
 * rather than on the returned table, so pdfGenerate carries the current table and font between
 * calls, and the order of calls is the order of cells, left to right and row by row. Each JRG2
 * group gets a heading row, one row per child and a subtotal row, and two closing rows end the
 * table before it is placed in the section.
 */
using System.Data.SqlClient;
using PdfWriterDialog;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace PdfReports2
{
    public partial class PdfReportWriter
    {
        /// <summary>
        /// Creates the eight-column table for WriteJrg and fills its header row; body cells must be
        /// added after this returns, and the caller must reset the font because bold 9 is still
        /// set.
        /// </summary>
        private static PdfPTable CreateJRGHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9, Font.BOLD);
            // Widths are relative, so the name column gets 4 of the 16 shares (a quarter of the
            // width) and the serial and unit columns get 1 share each.
            float[] tableFloats4 = new float[8] { 1f, 4f, 1f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable pdfTable41 = pdfGenerate.CreatePDFTable(8, tableFloats4);
            // With one header row, iTextSharp repeats the first row at the top of each page the
            // table runs onto.
            pdfTable41.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("投标报价下浮率%");
            pdfGenerate.AddToCell2("安全文明施工措施费");
            pdfGenerate.AddToCell2("金额");
            // The last header cell is a two-column nested table holding a spanning heading cell
            // with two sub-heading cells under it.
            float[] tableFloats444 = new float[2] { 2, 2 };
            PdfPTable tablegdxc = pdfGenerate.CreatePDFTable(tableFloats444);
            tablegdxc.AddCell(pdfGenerate.CreateCell2("报价下浮率%", 1, 2));
            tablegdxc.AddCell(pdfGenerate.CreateCell2("基本费"));
            tablegdxc.AddCell(pdfGenerate.CreateCell2("增收费"));
            // Six single cells plus this nested cell, added with arguments 1 and 2, make up the
            // header row; each body row below adds up to the same eight columns.
            pdfGenerate.AddToCell2(tablegdxc, 1, 2);
            return pdfTable41;
        }
        
        /// <summary>
        /// Writes the whole section; the order of calls matters because cells land in the table in
        /// the order they are added.
        /// </summary>
        public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section jrg = pdfGenerate.CreateSection("安全文明施工措施费报价表", 1, globalCache.chap);
            //投标报价下浮率、安全文明施工措施费报价表
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "安全文明施工措施费报价表"), jrg);
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);
            Phrase phrase = pdfGenerate.CreatePhrase("投标单编号");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), jrg);
            PdfPTable jrgTable = CreateJRGHeader(pdfGenerate);
            // Needed because CreateJRGHeader returns with the bold font still set; without this
            // line the body would print bold.
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);
            // Only JRG2 elements directly under the JRG1 root are read; an empty list still
            // produces the header and the two closing rows.
            XmlNodeList xnl14 = globalCache.doc_temp.SelectNodes("/JRG1/JRG2");
            for (int i = 0; i < xnl14.Count; i++)
            {
                XmlNode xn14 = xnl14[i];
                XmlElement xe14 = (XmlElement)xn14;
                // The three branches differ only in the subtotal label. A group whose type
                // attribute has any other value, or is missing (GetAttribute then returns an empty
                // string), is skipped entirely.
                if (xe14.GetAttribute("type").ToString() == "1")
                {
                    // Group heading row: serial number and name, then six blanks to reach eight
                    // cells.
                    pdfGenerate.AddToCell2(xe14.GetAttribute("xh").ToString());
                    pdfGenerate.AddToCell2_Left(xe14.GetAttribute("xmmc").ToString(), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    foreach (XmlNode xn14i in xn14.ChildNodes)
                    {
                        // The cast assumes every child is an element; a text or comment child
                        // would throw InvalidCastException and stop the section.
                        XmlElement xe14i = (XmlElement)xn14i;
                        pdfGenerate.AddToCell2(xe14i.GetAttribute("xh"));
                        pdfGenerate.AddToCell2_Left(xe14i.GetAttribute("xmmc"), 1, 1);
                        pdfGenerate.AddToCell2(xe14i.GetAttribute("dw"));
                        // Only the sr value is formatted, through ConvertJE, and right-aligned;
                        // the four columns after it are left blank.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe14i.GetAttribute("sr")), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                    }

                    // The label is given a span of 6, and the two blanks that follow complete the
                    // eight columns.
                    pdfGenerate.AddToCell2("单项工程合计", 1, 6);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(""); 
                }
                else if (xe14.GetAttribute("type").ToString() == "2")
                {
                    pdfGenerate.AddToCell2(xe14.GetAttribute("xh").ToString());
                    pdfGenerate.AddToCell2_Left(xe14.GetAttribute("xmmc").ToString(), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    foreach (XmlNode xn14i in xn14.ChildNodes)
                    {
                        XmlElement xe14i = (XmlElement)xn14i;
                        pdfGenerate.AddToCell2(xe14i.GetAttribute("xh"));
                        pdfGenerate.AddToCell2_Left(xe14i.GetAttribute("xmmc"), 1, 1);
                        pdfGenerate.AddToCell2(xe14i.GetAttribute("dw"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe14i.GetAttribute("sr")), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                    }
                    pdfGenerate.AddToCell2(" 单位工程合计", 1, 6);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
                else if (xe14.GetAttribute("type").ToString() == "3")
                {
                    pdfGenerate.AddToCell2(xe14.GetAttribute("xh").ToString());
                    pdfGenerate.AddToCell2_Left(xe14.GetAttribute("xmmc").ToString(), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    foreach (XmlNode xn14i in xn14.ChildNodes)
                    {
                        XmlElement xe14i = (XmlElement)xn14i;
                        pdfGenerate.AddToCell2(xe14i.GetAttribute("xh"));
                        pdfGenerate.AddToCell2_Left(xe14i.GetAttribute("xmmc"), 1, 1);
                        pdfGenerate.AddToCell2(xe14i.GetAttribute("dw"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe14i.GetAttribute("sr")), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                    }

                    pdfGenerate.AddToCell2(" 分部分项工程量合计", 1, 6);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                } 
            }
            // The two closing rows come after all groups and use the same layout of a six-column
            // label plus two blanks.
            pdfGenerate.AddToCell2("总计", 1, 6);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("安全防护、文明施工措施费报价:", 1, 6);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            // The table goes into the section only after every row is added, and NewSectionPage
            // then ends the section.
            pdfGenerate.AddInSection(jrgTable, jrg);
            pdfGenerate.NewSectionPage(jrg);
        }

    }
}
