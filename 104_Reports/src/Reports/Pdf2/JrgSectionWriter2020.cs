/*
 * Writes the quote table as a numbered sub-section of globalCache.chap, with one row per bidder
 * read from the 投标人报价 node of globalCache.doc_temp. CreateSheelTable2 supplies a bold header.
 * Bidder rows and a closing blank row follow in plain 9-point text. The table then joins the
 * section and NewSectionPage is called.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog2;

namespace Reports.Pdf2
{
    public class JrgSectionWriter2020
    {
        private static PdfPTable CreateSheelTable2(PDFGenerate pdf)
        {
            pdf.SetFont(BaseFont.SIMSUN, 9, Font.BOLD); //设置字体
            float[] widths2 = { 4, 2, 2 };
            PdfPTable table2 = pdf.CreatePDFTable(3, widths2);
            table2.HeaderRows = 1;
            pdf.AddToCell2("项目");
            pdf.AddToCell2("统一社会信用代码");
            pdf.AddToCell2("报价（元）");
            return table2;
        }

        public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section chap = pdfGenerate.CreateSection("报价表", 1, globalCache.chap);
            //标题	
            pdfGenerate.SetFont(BaseFont.SIMSUN, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "报价表"), chap);
            pdfGenerate.SetFont(BaseFont.SIMSUN, 9);
            Phrase ps = pdfGenerate.CreatePhrase("单位（工段）名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ps, chunk), chap);
            //表格
            PdfPTable table2 = CreateSheelTable2(pdfGenerate);
            pdfGenerate.SetFont(BaseFont.SIMSUN, 9);
            // The node must exist, because SelectSingleNode returns null when it is missing and
            // reading ChildNodes would then throw. Every child must also be an element, since a
            // comment or text node fails the cast below.
            System.Xml.XmlNode sectionObjectNode2 = globalCache.doc_temp.SelectSingleNode("投标人报价");
            foreach (XmlNode n in sectionObjectNode2.ChildNodes)
            {
                XmlElement queryitemNode = (XmlElement)n;
                pdfGenerate.AddToCell2_Left(queryitemNode.GetAttribute("公司名称"), 1, 1);
                // The middle column is left blank, so each bidder fills exactly three cells, which
                // is one full row.
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Left(queryitemNode.GetAttribute("报价"), 1, 1);
            }

            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table2, chap);
            pdfGenerate.NewSectionPage(chap);
        }
    }
}
