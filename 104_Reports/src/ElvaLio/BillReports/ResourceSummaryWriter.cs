/*
 * Builds the PDF section that summarises the unit prices and quantities of labour, materials and
 * machinery from Dwgcxx/Rcjhz/RcjhzMx. TableHeader lays out a ten-column header in which the
 * quota-price and market-price headings are each a small nested table spanning two columns.
 * WriteRcjhz writes one ten-cell row per summary entry and skips some provisional-price entries.
 * Only the market-price pair is filled in; the quota-price pair and the price-difference column
 * stay blank.
 */
using System.Data.SqlClient;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Xml;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
namespace ElvaLio.BillReports
{
    class ResourceSummaryWriter
    {
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont("宋体", 9F, Font.BOLD);
            // Ten widths for ten columns: five single headings, two nested two-column blocks, and
            // the final price-difference heading (5 + 2 + 2 + 1 = 10).
            float[] widths = new float[] { 1, 2, 3, 1, 2, 2, 2,2,2,2 };
            PdfPTable headerTable = pdfGenerate.CreatePDFTable(10, widths);
            headerTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("代号");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            // Each nested table holds a title cell spanning both of its columns above the two
            // sub-headings. The nested table is then placed into the outer header as a single cell
            // spanning two columns.
            float[] widths3 = new float[] { 2, 2 };
            PdfPTable headerTable2 = pdfGenerate.CreatePDFTable(widths3);
            PdfPCell cell2 = pdfGenerate.CreateCell2("定额价", 1, 2);
            headerTable2.AddCell(cell2);
            headerTable2.AddCell(pdfGenerate.CreateCell2("单价"));
            headerTable2.AddCell(pdfGenerate.CreateCell2("合价"));
            pdfGenerate.AddToCell2(headerTable2, 1, 2);

            float[] widths2 = new float[] { 2, 2 };
            PdfPTable headerTable1 = pdfGenerate.CreatePDFTable(widths2);
            PdfPCell cell1 = pdfGenerate.CreateCell2("市场价", 1, 2);
            headerTable1.AddCell(cell1);
            headerTable1.AddCell(pdfGenerate.CreateCell2("单价"));
            headerTable1.AddCell(pdfGenerate.CreateCell2("合价"));
            pdfGenerate.AddToCell2(headerTable1, 1, 2);

            // The last heading completes the header row at ten columns.
            pdfGenerate.AddToCell2("价差");

            return headerTable;
        }

        public static void WriteRcjhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("人材机单价及数量汇总表", 1, globalCache.chap);
            //基本信息
            pdfGenerate.SetFont("宋体", 18F, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "人材机单价及数量汇总表"), section);
            pdfGenerate.SetFont("宋体", 9F);

            Phrase p = pdfGenerate.CreatePhrase("工程名称：");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), section);


            //表格
            PdfPTable headerTable = TableHeader(pdfGenerate, globalCache);

            pdfGenerate.SetFont("宋体", 9F);

            XmlNodeList ml_node = globalCache.doc_temp.SelectNodes("Dwgcxx/Rcjhz/RcjhzMx");
            for (int i = 0; i < ml_node.Count; i++)
            {
                XmlElement node_rcjhzmx = (XmlElement)ml_node[i];
                // Entries are left out only when Rcjlb is "2" or "5" and Zgjbz is "true". An entry
                // with any other Rcjlb, or with any other Zgjbz value, is printed.
                if ((node_rcjhzmx.GetAttribute("Rcjlb") == "2" || node_rcjhzmx.GetAttribute("Rcjlb") == "5") && node_rcjhzmx.GetAttribute("Zgjbz") == "true")
                {
                    continue;
                }
                else
                {
                    // The 序号 column shows the RcjId attribute, not a running count.
                    pdfGenerate.AddToCell2(node_rcjhzmx.GetAttribute("RcjId"));
                    pdfGenerate.AddToCell2(node_rcjhzmx.GetAttribute("RcjBm"));
                    pdfGenerate.AddToCell2(node_rcjhzmx.GetAttribute("Name"));
                    pdfGenerate.AddToCell2(node_rcjhzmx.GetAttribute("Dw"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node_rcjhzmx.GetAttribute("Sl")), 1, 1);
                    // Two blanks fill the quota-price unit and total sub-columns. Dj and Hj then
                    // go under the market-price pair, and the final blank fills the difference
                    // column, which keeps each row at ten cells.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(node_rcjhzmx.GetAttribute("Dj")));
                    pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(node_rcjhzmx.GetAttribute("Hj")));
                    pdfGenerate.AddToCell2("");
                }
            }


            // No total row is added, so the table ends after the last printed entry.
            pdfGenerate.AddInSection(headerTable, section);


            //分页
            pdfGenerate.NewSectionPage(section);

        }

    }
}
