/*
 * Writes the daywork pricing section: a title, a line with the current unit project's name and
 * code, and a four-column table. The table is filled from the Lxgz rows whose bh equals that code,
 * in id order. TableHeader must run first, because the row cells are added through pdfGenerate
 * rather than to pdftable directly. Each row adds exactly four cells, which keeps the columns
 * aligned.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;
using System.Data;


namespace TenderReports
{
    internal class DayworkSheetWriter
    {
        #region TableHeader
        //-----------------------------------------------------------------------------------------
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, iTextSharp.text.Font.BOLD);
            float[] intWidths = { 1, 4, 2, 2 };
            PdfPTable pdftable = pdfGenerate.CreatePDFTable(4, intWidths);
            // HeaderRows = 1 makes iText repeat the column-title row at the top of every page the
            // table spans.
            pdftable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("数量");
            return pdftable;
        }
        #endregion


        public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            string mc, dw,xh;
            double sl;
            Section section1 = pdfGenerate.CreateSection("零星工作项目计价表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "零星工作项目计价表"), section1);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section1);
            PdfPTable pdftable1 = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9);
            // Single quotes are doubled so a code containing one stays inside the SQL string
            // literal; a null code becomes an empty string.
            string bh = (globalCache.strDwgcBH ?? "").Replace("'", "''");
            DataTable dt = Common.GetDataTable(globalCache, "select * from Lxgz where bh = '" + bh + "' order by id");
            foreach (DataRow dr in dt.Rows)
            {
                xh = dr["Xh"].ToString();
                mc = dr["Mc"].ToString();
                dw = dr["Dw"].ToString(); 
                // A blank Sl is read as 0, while any other non-numeric text makes double.Parse
                // throw. The quantity is rounded to 3 places with halves away from zero, e.g.
                // 12.34567 becomes 12.346, before ConvertJE formats it.
                sl = double.Parse(dr["Sl"].ToString() == "" ? "0" : dr["Sl"].ToString());
                pdfGenerate.AddToCell2(xh);
                pdfGenerate.AddToCell2_Left(mc, 1, 1);
                pdfGenerate.AddToCell2(dw);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            }
            pdfGenerate.AddInSection(pdftable1, section1);
            pdfGenerate.NewSectionPage(section1);
        }
    }
}
