/*
 * Writes another report section: a heading, a project line from globalCache, and a three-column
 * table of items read from /root/CSXM2_ShuJu in globalCache.doc_temp. Children named Sec1_ShuJu
 * become a bold group row followed by one regular row per nested element. Any other child becomes
 * a single row. A closing total row ends the table before it is added to the section and
 * NewSectionPage is called.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp;
using System.Xml;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace PdfReports2
{
    /// <summary>
    /// 报价清标(招标控制价,审定价)数据导出
    /// </summary>
    public class CsxmReportTwo
    {
        /// <summary>
        /// Uses a bold 10pt font for the header row. The widths 1,5,3 give the name column 5/9 of
        /// the table width.
        /// </summary>
        private static PdfPTable getMCol(PDFGenerate o)
        {
            o.SetFont(PDFEncoding.get(), 10f, 1);
            float[] widths = { 1, 5, 3 };
            PdfPTable table = o.CreatePDFTable(3, widths);
            table.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("项目名称");
            o.AddToCell2("金额(元)");

            return table;
        }

        /// <summary>
        /// 导出建安项目构成费用
        /// </summary>
        public static void WriteCsxm2(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section1 = pdfGenerate.CreateSection("六、建安项目构成", 1, globalCache.chap);

            pdfGenerate.SetFont(PDFEncoding.get(), 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "六、建安项目构成"), section1);

            // The label phrase is created in bold. The font is then switched to regular before the
            // chunk is created, so the name and number appear unbolded.
            pdfGenerate.SetFont(PDFEncoding.get(), 12f, 1);

            Phrase phrase1 = pdfGenerate.CreatePhrase("项目工程名称:");
            pdfGenerate.SetFont(PDFEncoding.get(), 12f);
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "        项目工程编号:" + globalCache.strDwgcBH);

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section1);

            PdfPTable table1 = getMCol(pdfGenerate);

            // getMCol left the font bold, so it is reset here to keep ordinary rows regular.
            pdfGenerate.SetFont(PDFEncoding.get(), 10f);

            XmlNode childList = globalCache.doc_temp.SelectSingleNode("/root/CSXM2_ShuJu");
            foreach (XmlNode node in childList.ChildNodes)
            {
                XmlElement myXe = (XmlElement)node;
                if (node.LocalName == "Sec1_ShuJu")
                {
                    // Group rows are bold, and the font is reset to regular only inside the inner
                    // loop. If a group has no child elements, the bold font carries over to the
                    // next row.
                    pdfGenerate.SetFont(PDFEncoding.get(), 10f, 1);

                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(myXe.GetAttribute("xmmc"));
                    pdfGenerate.AddToCell2("");

                    foreach (XmlElement node_1 in node.ChildNodes)
                    {
                        pdfGenerate.SetFont(PDFEncoding.get(), 10f);
                        pdfGenerate.AddToCell2(node_1.GetAttribute("xh"));
                        pdfGenerate.AddToCell2_Left(node_1.GetAttribute("xmmc"));
                        pdfGenerate.AddToCell2("");
                    }

                }
                else
                {
                    pdfGenerate.AddToCell2(myXe.GetAttribute("xh"));
                    pdfGenerate.AddToCell2_Left(myXe.GetAttribute("xmmc"));
                    pdfGenerate.AddToCell2("");
                }
            }
            // The label spans two columns and the empty cell fills the third, completing the row.
            pdfGenerate.AddToCell2("合计（去除暂列金额,暂估价）",1,2);
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(table1, section1);
            pdfGenerate.NewSectionPage(section1);
        }
    }
}
