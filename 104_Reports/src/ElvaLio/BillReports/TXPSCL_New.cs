/*
 * Produces the section listing the materials that need review: a title, the project name and code,
 * then a six-column table. WriteXpscl writes one row for every Dwgcxx/JpCl/JpClMx element, in
 * document order and without filtering. It computes no totals. When there are no such elements,
 * the table holds only the header row.
 */
using System.Data.SqlClient;
using iTextSharp.text;
using System.Xml;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;

namespace ElvaLio.BillReports
{
    class tXPSCL_New
    {
        /// <summary>
        /// The narrow first column holds the Xh attribute, and the two wide columns hold the name
        /// and the specification text.
        /// </summary>
        static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9F, Font.BOLD);
            float[] widths_p = new float[] { 1, 5, 5, 2, 2, 2 };
            PdfPTable headerTable = pdfGenerate.CreatePDFTable(6, widths_p);

            headerTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("材料名称");
            pdfGenerate.AddToCell2("规格、型号等特殊要求");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("总用量");
            pdfGenerate.AddToCell2("单价");

            return headerTable;
        }

        public static void WriteXpscl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("需评审的材料表", 1, globalCache.chap);
            //基本信息
            pdfGenerate.SetFont("宋体", 18F, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "需评审的材料表"),section);
            pdfGenerate.SetFont("宋体", 9F);

            Phrase p = pdfGenerate.CreatePhrase("工程名称：");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c),section);


            //表格
            PdfPTable headerTable = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9F);

            XmlNodeList ml_node = globalCache.doc_temp.SelectNodes("Dwgcxx/JpCl/JpClMx");
            // Each entry writes six cells in header order; only quantity and unit price are
            // right-aligned and pass through ConvertJE.
            for (int i = 0; i < ml_node.Count; i++)
            {
                XmlElement node_RcjhzMx = (XmlElement)ml_node[i];
                pdfGenerate.AddToCell2(node_RcjhzMx.GetAttribute("Xh"));
                pdfGenerate.AddToCell2(node_RcjhzMx.GetAttribute("Mc"));
                pdfGenerate.AddToCell2(node_RcjhzMx.GetAttribute("Ggxh"));
                pdfGenerate.AddToCell2(node_RcjhzMx.GetAttribute("Dw"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node_RcjhzMx.GetAttribute("Sl")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node_RcjhzMx.GetAttribute("Dj")), 1, 1);
            }

            // Attached once all rows are written, followed by a page break that ends the section.
            pdfGenerate.AddInSection(headerTable,section);

            //分页
            pdfGenerate.NewSectionPage(section);

        }
    }
}
