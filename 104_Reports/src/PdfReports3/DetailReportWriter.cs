/*
 * Builds one PDF section holding a seven-column table of the Item elements under the BidPrice02
 * node, with nested Item children listed beneath their parent and a final summary row.
 * WriteSection sets the title and body fonts, writes the header row and walks the top-level items.
 * It hands each item to WriteChildItems, which recurses through deeper Item levels. The finished
 * table is added to the section before NewSectionPage is called.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports3
{
    public class DetailReportWriter
    {
        public static void WriteSection(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section03 = pdfGenerate.CreateSection("预备项工程量清单分类鉴定表", 1, globalCache.chap);
            pdfGenerate.SetFont(pdfGenerate.SimSunFont, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "预备项工程量清单分类鉴定表"), section03);


            pdfGenerate.SetFont(pdfGenerate.SimSunFont, 9);
            Phrase ph1 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk Ch1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            Phrase ph_2 = pdfGenerate.AddChunk(ph1, Ch1);
            pdfGenerate.AddInSection(ph_2, section03);

            #region 表头
            // Relative widths for the seven columns out of 15 shares in all, so the first column
            // takes one fifteenth of the table width and the second and third three fifteenths
            // each.
            float[] widths = new float[] { 1f, 3f, 3f, 2f, 2f, 2f, 2f };
            PdfPTable dtTable = pdfGenerate.CreatePDFTable(7, widths);
            // The seven AddToCell2 calls below fill this one header row, so adding or removing a
            // column means changing the count, the widths and these calls together.
            dtTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目编码");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("项目特征");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程数量");
            pdfGenerate.AddToCell2("备注");
            #endregion
            // Sums Total only for top-level items; child rows written by WriteChildItems are
            // printed but never added.
            decimal total = 0;

            // A missing BidPrice02 node leaves this null, and the loop below is then skipped.
            XmlNode bidPriceNode = globalCache.ReadNode("//BidPrice02");
            if (bidPriceNode != null)
            foreach (XmlNode dw in bidPriceNode.SelectNodes("Item"))
            {

                // Each data row is seven cell calls in the same order as the header, and the two
                // blank cells keep Remark in the seventh column.
                XmlElement itm = (XmlElement)dw;
                pdfGenerate.AddToCell2(itm.GetAttribute("Code"));
                pdfGenerate.AddToCell2_Left(itm.GetAttribute("ItemName"), 1, 1);
                pdfGenerate.AddToCell2_Left(itm.GetAttribute("Characteristic"), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(itm.GetAttribute("Total")), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(itm.GetAttribute("Remark"), 1, 1);
                // Children are written before the next top-level item, so each nested row sits
                // directly under its parent.
                WriteChildItems(pdfGenerate, globalCache, dw);
                // An empty Total counts as 0; any other text goes through Convert.ToDecimal, which
                // throws on text it cannot parse. Example: totals 10.5 and empty add up to 10.5.
                total += Convert.ToDecimal(itm.GetAttribute("Total") == "" ? "0" : itm.GetAttribute("Total"));
            }
            pdfGenerate.AddToCell2("合计", 1, 3);
            // Rounds to two places away from zero, so a sum of 12.345 is passed on as 12.35.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(dtTable, section03);

            pdfGenerate.NewSectionPage(section03);
        }
        /// <summary>
        /// Depth-first recursion over the Item children of dwNode, using the same seven-cell row
        /// layout as the top level; it stops at nodes with no Item children.
        /// </summary>
        private static void WriteChildItems(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlNode dwNode)
        {
            foreach (XmlNode itmNode in dwNode.SelectNodes("Item"))
            {
                XmlElement itm = (XmlElement)itmNode;
                pdfGenerate.AddToCell2(itm.GetAttribute("Code"));
                pdfGenerate.AddToCell2_Left(itm.GetAttribute("ItemName"), 1, 1);
                pdfGenerate.AddToCell2_Left(itm.GetAttribute("Characteristic"), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(itm.GetAttribute("Total")), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(itm.GetAttribute("Remark"), 1, 1);
                WriteChildItems(pdfGenerate, globalCache, itmNode);
            }
        }
    }
}
