/*
 * Writes the totals quote table as a numbered sub-section of globalCache.chap. Rows come only from
 * child ranges of 投标人报价 whose Name attribute is 汇总. Each Item under such a range gives one
 * three-cell row: the company name, a blank cell and its 不平衡偏差率 value. Its 报价 is added into a
 * running decimal sum. The table then gets a closing blank row, joins the section, and
 * NewSectionPage follows.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Reports.Pdf2;
using PdfWriterDialog2;

namespace Reports.Pdf2
{
    /// <summary>
    /// 报价表
    /// </summary>
    public class JrgTotalsSectionWriter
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
            System.Xml.XmlNode sectionObjectNode = globalCache.doc_temp.SelectSingleNode("投标人报价");
            decimal totalbj = 0;
            foreach (XmlNode fanwei in sectionObjectNode.ChildNodes)
            {
                XmlElement fanweiNode = (XmlElement)fanwei;
                // GetAttribute returns an empty string for a missing attribute, so a range without
                // Name is skipped rather than failing; every child must still be an element to
                // pass the cast above.
                if (fanweiNode.GetAttribute("Name") == "汇总")
                {
                    foreach (XmlElement queryitemNode in fanwei.SelectNodes("Item"))
                    {
                        pdfGenerate.AddToCell2_Left(queryitemNode.GetAttribute("公司名称"), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        // An empty 报价 counts as zero, so quotes "100.5", "" and "20" give a sum of
                        // 120.5. Any other non-numeric text makes decimal.Parse throw, and the
                        // parse follows the current culture's number format.
                        totalbj += decimal.Parse(queryitemNode.GetAttribute("报价") == "" ? "0" : queryitemNode.GetAttribute("报价"));
                        pdfGenerate.AddToCell2_Left(queryitemNode.GetAttribute("不平衡偏差率"), 1, 1);
                    }
                }
            }
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table2, chap);
            pdfGenerate.NewSectionPage(chap);
        }
    }
}
