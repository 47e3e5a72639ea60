/*
 * Lists the materials to be reviewed for the current project in a four-column PDF table inside a
 * new section. WriteClqd writes the title and project-name line and has TableHeader start the
 * table. It then writes each PsCl row's stored number, name, specification and unit through
 * pdfGenerate in id order, and adds the table to the section.
 */
using System;
using System.Data;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace TenderReports
{
    class MaterialReviewSheet
    {
        /// <summary>
        /// Four heading cells, one per column, repeated on every page by HeaderRows = 1.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9.0f, Font.BOLD);

            float[] widths = { 1.0f, 4.0f, 4.0f, 2.0f };
            PdfPTable table7 = pdfGenerate.CreatePDFTable(4,widths);
            table7.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("材料名称");
            pdfGenerate.AddToCell2("规格、型号等特殊要求");
            pdfGenerate.AddToCell2("单位");

            
            return table7;
        }

        public static void WriteClqd(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            String zyclmc, zyclggxh, zycldw,zyclxh;

            Section section = pdfGenerate.CreateSection("需评审的材料清单", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18.0f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "需评审的材料清单"), section);
            pdfGenerate.SetFont("宋体", 9.0f);
            Phrase pr11 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk cr11 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pr11, cr11), section);

            PdfPTable table12 = TableHeader(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9.0f);

            // Quotes in the project number are doubled for the SQL literal. Rows print in id order
            // with their stored xh as the number, so nothing here renumbers them.
            DataTable dtZycl = ElvaLio.Common.GetDataTable(globalCache, "select * from PsCl where bh = '" + (globalCache.strDwgcBH ?? "").Replace("'", "''") + "' order by id");
            foreach (DataRow row in dtZycl.Rows)
            {
                zyclxh = row["xh"].ToString();
                zyclmc = row["Mc"].ToString();
                zyclggxh = row["Ggxh"].ToString();
                zycldw = row["Dw"].ToString();
              
                // Each row writes exactly four cells, so the next row starts in the first column.
                pdfGenerate.AddToCell2(zyclxh);
                pdfGenerate.AddToCell2_Left(zyclmc, 1, 1);
                pdfGenerate.AddToCell2_Left(zyclggxh, 1, 1);
                pdfGenerate.AddToCell2(zycldw);
               
            }


            pdfGenerate.AddInSection(table12, section);
        }

    }
}
