/*
 * Renders the unit project cost section of a PDF report: a title, the project number and name,
 * then a four-column table with one row per QD_DWGCFYB element under QD_DWGCFYB_INFO in the cached
 * XML document. Rows are copied attribute by attribute and no total is computed. The
 * estimated-price column is always left blank.
 */
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;


namespace Reporting.Pdf
{
    public class ProjectSummaryWriter
    {
        private const string BaseFont_GB = "BaseFont_GB";

        /// <summary>
        /// 工程项目造价表(Table)
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <returns></returns>
        private static PdfPTable CreateGcxmzjTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont_GB, 9);
            float[] widths = new float[] { 2f, 4f, 3f, 3f };
            PdfPTable table = pdfGenerate.CreatePDFTable(4, widths);
            // No HeaderRows is set on this table, so the title row is written once rather than
            // repeated on later pages.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("金额(元)");
            pdfGenerate.AddToCell2("其中:暂估价(元)");
            return table;
        }

        /// <summary>
        /// 工程项目造价表
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteProjectSummary(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section sectgcxmzjb = pdfGenerate.CreateSection("单位工程费用表", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont_GB, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单位工程费用表"), sectgcxmzjb);

            pdfGenerate.SetFont(BaseFont_GB, 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "                            "), sectgcxmzjb);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程编号：" + globalCache.strDwgcBH), sectgcxmzjb);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工 程 名 称：" + globalCache.strDwgcMC), sectgcxmzjb);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "                            "), sectgcxmzjb);

            PdfPTable table = CreateGcxmzjTable(pdfGenerate);

            pdfGenerate.SetFont(BaseFont_GB, 9);

            // SelectNodes returns an empty list when nothing matches, and then the table holds
            // only its title row.
            XmlNodeList xn1 = globalCache.doc_temp.SelectNodes("QD_DWGCFYB_INFO/QD_DWGCFYB");
            foreach (XmlNode xmlNode in xn1)
            {
                // The XPath names elements only, so every node it returns can be cast to
                // XmlElement.
                XmlElement xep = (XmlElement)xmlNode;
                pdfGenerate.AddToCell2(xep.GetAttribute("ORDERNUM"));//序号
                pdfGenerate.AddToCell2_Left(xep.GetAttribute("OUTLINECODE"), 1, 1);//项目名称
                pdfGenerate.AddToCell2_Right(xep.GetAttribute("SUMMONEY"), 1, 1);//金额(元)
                // An empty cell is still written so that each row supplies all four cells the
                // table expects.
                pdfGenerate.AddToCell2_Left("", 1, 1);//其中:暂估价(元)
            }
            pdfGenerate.AddInSection(table, sectgcxmzjb);
            pdfGenerate.NewSectionPage(sectgcxmzjb);
        }
    }
}
