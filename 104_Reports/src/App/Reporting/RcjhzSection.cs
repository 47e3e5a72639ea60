/*
 * Builds the 人材机汇总表 PDF section: a heading, caption lines and a seven-column table with one row
 * per XMRCJCSDLB node of the project XML. The header is written to the table first. Rows then
 * follow through the shared PDFGenerate object, and only afterwards is the table added to the
 * section and the section page started.
 */
using Alvorio.ZTB.Core;
using System.Xml;
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace App.Reporting
{
    public class RcjhzSection
    {
        private static PdfPTable CreateTable1(PDFGenerate o)
        {
            o.SetFont("SimSun", 9, Font.BOLD);
            // Widths are relative: they sum to 16, so the name column gets 4/16, a quarter of the
            // table, and each other column 2/16, an eighth.
            float[] widths = new float[] { 2.0f, 4.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f };
            PdfPTable pTable = o.CreatePDFTable(7, widths);
            o.AddToCell2("类别编号");
            o.AddToCell2("类别名称");
            o.AddToCell2("计量单位");
            o.AddToCell2("预算数量");
            o.AddToCell2("预算单价 (人民币)");
            o.AddToCell2("预算合价 (人民币)");
            o.AddToCell2("备注");
            return pTable;
        }

        public static void WriteRcjhz(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section sectionRCJHZ = pdfGenerate.CreateSection("人材机汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont("SimSun", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "人材机汇总表"), sectionRCJHZ);

            pdfGenerate.SetFont("SimSun", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "金额单位："), sectionRCJHZ);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "采购人：" + globalCache.strDwgcMC), sectionRCJHZ);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "金额单位："), sectionRCJHZ);

            PdfPTable pTable = CreateTable1(pdfGenerate);
            // Regular weight for the data rows after the bold header.
            pdfGenerate.SetFont("SimSun", 9);
            XmlNodeList nodes = globalCache.ReadNodes("/projectinfo/XMRCJCSDLB");
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlElement subNodeElement = (XmlElement)nodes[i];
                pdfGenerate.AddToCell2(subNodeElement.GetAttribute("BBH"));
                pdfGenerate.AddToCell2_Left(subNodeElement.GetAttribute("ZDMC"), 1, 1);
                pdfGenerate.AddToCell2_Left(subNodeElement.GetAttribute("DW"), 1, 1);
                // Numeric attributes pass through ConvertJE and are right-aligned, while text
                // attributes are left-aligned. Each node adds seven cells, one per column.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subNodeElement.GetAttribute("GCL")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subNodeElement.GetAttribute("DJ_HS")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subNodeElement.GetAttribute("DJ_HS")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subNodeElement.GetAttribute("JE_HS")), 1, 1);
            }
            pdfGenerate.AddInSection(pTable, sectionRCJHZ);
            pdfGenerate.NewSectionPage(sectionRCJHZ);
        }
    }
}
