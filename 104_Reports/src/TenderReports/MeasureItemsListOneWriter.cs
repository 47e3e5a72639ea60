/*
 * Writes measure-items list one: a two-column table that numbers from 1 the names of the current
 * unit project's Csxm rows with Lb = 1, in id order. The title and project line go into the
 * section first. The table is attached only after all rows are filled.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;
using System.Data;


namespace TenderReports
{
    internal class MeasureItemsListOneWriter
    {
        #region TableHeader
        //-----------------------------------------------------------------------------------------
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, iTextSharp.text.Font.BOLD);
            float[] intWidths = { 1, 5 };
            PdfPTable pdftable = pdfGenerate.CreatePDFTable(2, intWidths);
            // The column titles repeat on each page the table spans.
            pdftable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            return pdftable;
        }
        #endregion


        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            int xh = 1;
            string mc;
            Section section1 = pdfGenerate.CreateSection("措施项目清单（一）", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "措施项目清单（一）"), section1);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section1);
            PdfPTable pdftable1 = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9);
            // Single quotes are doubled so the code stays inside the SQL literal; a null code is
            // treated as empty.
            string bh = (globalCache.strDwgcBH ?? "").Replace("'", "''");
            DataTable dt1 = Common.GetDataTable(globalCache, "select * from Csxm where bh = '" + bh + "'and Lb = 1 order by id");
            foreach (DataRow dr in dt1.Rows)
            {
                mc = dr["Mc"].ToString();
                pdfGenerate.AddToCell2(xh + "");
                pdfGenerate.AddToCell2_Left(mc, 1, 1);
                // The number advances once per printed row, so the sequence runs 1, 2, 3 with no
                // gaps.
                xh++;
            }
            pdfGenerate.AddInSection(pdftable1, section1);
            pdfGenerate.NewSectionPage(section1);
        }
    }
}
