/*
 * Builds the rejected-bid section of the report: a bold title, a line naming the bid section, and
 * an eight-column table with one row per qualifying bidder node from the XML document. WriteFbrCl
 * drives the work and calls CreateHeader to start the table before writing rows. All text goes
 * through pdfGenerate, so fonts set there stay in effect for later cells.
 */
using System.Xml;

using PdfWriterDialog;
using Alvorio.ZTB.Core;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports
{
    public class UnitReportWriter     //清单评标报告的报表生成器
    {
        /// <summary>
        /// Header cells are written through pdfGenerate rather than to pdfTable, so this must run
        /// before any row cells for the table.
        /// </summary>
        static PdfPTable CreateHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("黑体", 9);

            float[] widths = new float[] { 1.0f, 4.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f };//各列宽度依次为
            PdfPTable pdfTable = pdfGenerate.CreatePDFTable(8, widths);
            pdfTable.HeaderRows = 1;    //设置为跨页列为1行

            // Eight cells fill exactly one row of the eight columns, the row that HeaderRows
            // repeats.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("投标人名称");
            pdfGenerate.AddToCell2("初审");
            pdfGenerate.AddToCell2("最小评标价(元)");
            pdfGenerate.AddToCell2("复审(元)");
            pdfGenerate.AddToCell2("各分部工程价");
            pdfGenerate.AddToCell2("总价优惠系数");
            pdfGenerate.AddToCell2("备注");
            return pdfTable;
        }

        static public void WriteFbrCl(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlDocument xmlDanWeiGCDoc)
        {
            Section chap = pdfGenerate.CreateSection("废标文件", 1, globalCache.chap);
            pdfGenerate.SetFont("黑体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "废标文件"), chap);
            // The font goes back to size 9 after the bold title so the label line and table use
            // body text.
            pdfGenerate.SetFont("黑体", 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase("标段：");
            // Two tabs separate the section number from its name, and the trailing tabs pad the
            // line.
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcBH + "\t\t" + globalCache.strDwgcMC + "\t\t\t\t\t\t\t\t\t\t");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), chap);
            //-----------------------------------------------------
            PdfPTable table = CreateHeader(pdfGenerate);
            // n advances only when a row is written, so numbering stays 1, 2, 3 even when nodes
            // are skipped.
            int n = 1; //序号
            XmlNodeList xmlDanWeiGCNodeList = xmlDanWeiGCDoc.SelectNodes("DataBuffer/DWTB/RWBH[@BZ='300']");
            foreach (XmlNode xmlDanWeiGCNode in xmlDanWeiGCNodeList)
            {
                XmlElement xmlDanWeiGCEle = (XmlElement)xmlDanWeiGCNode;

                // The XPath already requires BZ='300'; RWJB must also be "300", otherwise the node
                // adds no row.
                if (xmlDanWeiGCEle.GetAttribute("RWJB") == "300")
                {
                    // Each match writes exactly eight cells in column order, with the fifth left
                    // blank, so rows stay aligned.
                    pdfGenerate.AddToCell2(n++.ToString());
                    pdfGenerate.AddToCell2_Left(xmlDanWeiGCEle.GetAttribute("DWBM") + "-" + xmlDanWeiGCEle.GetAttribute("BDHM"), 1, 1);
                    pdfGenerate.AddToCell2(xmlDanWeiGCEle.GetAttribute("WZGS"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlDanWeiGCEle.GetAttribute("MC")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlDanWeiGCEle.GetAttribute("ZYQK"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlDanWeiGCEle.GetAttribute("SL"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlDanWeiGCEle.GetAttribute("BZ"), 1, 1);
                }
            }
            // With no matching nodes the section still gets a header-only table.
            pdfGenerate.AddInSection(table, chap);

            pdfGenerate.NewSectionPage(chap);
        }
    }
}
