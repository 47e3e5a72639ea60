/*
 * Writes a section whose four-column table lists every row of 合同段造价表 in document order, below the
 * project name and number line. Each XML row becomes one table row, with no filtering and no
 * total.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using System.Xml;
using iTextSharp.text;
using PdfWriterDialog2;

namespace Reports.Pdf4
{
    public class DrawingSummaryReport
    {
        /// <summary>
        /// Header cells use relative column widths 2:4:5:3 and are written through o, which holds
        /// the table just created.
        /// </summary>
        private static PdfPTable CreateGcxmzjbTable(PDFGenerate o)
        {
            o.SetFont(PDFGenerate.HeiTi, 9f);
            float[] arrtableWithsgcxmzj = new float[] { 2, 4,5,3 };
            PdfPTable pdfTabletableWithsgcxmzj = o.CreatePDFTable(4, arrtableWithsgcxmzj);
            o.AddToCell2("");
            o.AddToCell2("工程项目名称");
            o.AddToCell2("合同段（子目）名称");
            o.AddToCell2("合同/专项金额");
           
            return pdfTabletableWithsgcxmzj;
        }
        public static void WriteSummary(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section sectionGcxmzjb = pdfGenerate.CreateSection("工程项目造价表", 1, globalCache.chap);
            pdfGenerate.SetFont(PDFGenerate.HeiTi, 18f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程项目造价表"), sectionGcxmzjb);

            pdfGenerate.SetFont(PDFGenerate.HeiTi, 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("  ");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "  编号 " + globalCache.strDwgcBH + "  ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), sectionGcxmzjb);
          
            PdfPTable pdfTablegcxmzjb = CreateGcxmzjbTable(pdfGenerate);

            XmlNodeList nodelist2PdfTable = globalCache.doc_temp.SelectNodes("/投标文档/商务标/合同段造价表/row");
            foreach (XmlNode xn2 in nodelist2PdfTable)
            {
                XmlElement xe2 = (XmlElement)xn2;
                // Each row writes exactly four cells, so the columns stay aligned. A missing
                // attribute passes an empty string, because GetAttribute returns "" rather than
                // null.
                pdfGenerate.AddToCell2(xe2.GetAttribute("project_name"));
                pdfGenerate.AddToCell2(xe2.GetAttribute("xiangmumingcheng"));
                pdfGenerate.AddToCell2_Left(xe2.GetAttribute("xiahuaxian"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("zhaotoubiaosheji")), 1, 1);
            }
            pdfGenerate.AddInSection(pdfTablegcxmzjb, sectionGcxmzjb);
            pdfGenerate.NewSectionPage(sectionGcxmzjb);
        }
    }
}
