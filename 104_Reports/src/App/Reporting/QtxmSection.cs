/*
 * Builds the 其他项目 PDF section: a heading, caption lines and a three-column table with one row per
 * XMJGBGPB node of the project XML. The header row is written first. Rows are then appended
 * through the shared PDFGenerate object without a reference to the table, and the table joins the
 * section only after the loop.
 */
using Alvorio.ZTB.Core;
using System.Xml;
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace App.Reporting
{
    public class QtxmSection
    {
        private static PdfPTable CreateTable1(PDFGenerate o)
        {
            o.SetFont("SimSun", 9, Font.BOLD);
            float[] widths = new float[] { 3.0f, 3.0f, 3.0f };
            PdfPTable pTable = o.CreatePDFTable(3, widths);
            o.AddToCell2("合同包号");
            o.AddToCell2("子目编码");
            o.AddToCell2("预算金额");
            return pTable;
        }

        public static void WriteQtxm(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {

            Section sectionFBFX = pdfGenerate.CreateSection("其他项目", 1, globalCache.chap);
            pdfGenerate.SetFont("SimSun", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "其他项目"), sectionFBFX);

            pdfGenerate.SetFont("SimSun", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "金额单位："), sectionFBFX);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "采购人：" + globalCache.strDwgcMC), sectionFBFX);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "金额单位："), sectionFBFX);

            PdfPTable pTable = CreateTable1(pdfGenerate);
            // Regular weight for the data rows after the bold header cells.
            pdfGenerate.SetFont("SimSun", 9);
            XmlNodeList nodes = globalCache.ReadNodes("/projectinfo/XMJGBGPB");
            for (int i = 0; i < nodes.Count; i++)
            {
                // Each node adds exactly three cells, the last always empty, so rows line up with
                // the three columns. An empty node list leaves only the header row.
                XmlElement subNodeElement = (XmlElement)nodes[i];
                pdfGenerate.AddToCell2(subNodeElement.GetAttribute("TreeXH"));
                pdfGenerate.AddToCell2_Left(subNodeElement.GetAttribute("ZDMC"), 1, 1);
                pdfGenerate.AddToCell2("");
            }
            pdfGenerate.AddInSection(pTable, sectionFBFX);
            pdfGenerate.NewSectionPage(sectionFBFX);

        }
    }
}
