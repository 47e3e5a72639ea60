/*
 * Writes measure-items list two: a five-column table of the current unit project's Csxm rows with
 * Lb = 2, in id order. Rows are numbered from 1 and show name, features, unit and rounded
 * quantity. List one reads the Lb = 1 rows of the same table, so the two lists divide Csxm between
 * them.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;
using System.Data;


namespace TenderReports
{
    internal class MeasureItemsListTwoWriter
    {
        #region TableHeader
        //-----------------------------------------------------------------------------------------
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, iTextSharp.text.Font.BOLD);
            // These are relative widths: they sum to 13, so name and features each get 4 of 13
            // shares of the table width.
            float[] intWidths = { 1, 4, 4, 2, 2 };
            PdfPTable pdftable = pdfGenerate.CreatePDFTable(5, intWidths);
            pdftable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("项目特征及工作内容");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程数量");
            return pdftable;
        }
        #endregion


        public static void WriteCsxm2(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            int xh = 1;
            string mc, dw, xmtz;
            double sl;
            Section section1 = pdfGenerate.CreateSection("措施项目清单（二）", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "措施项目清单（二）"), section1);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section1);
            PdfPTable pdftable1 = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9);
            // Single quotes are doubled so the code stays inside the SQL string literal; null
            // becomes empty.
            string bh = (globalCache.strDwgcBH ?? "").Replace("'", "''");
            DataTable dt1 = Common.GetDataTable(globalCache, "select * from Csxm where bh = '" + bh + "'and Lb = 2 order by id");
            foreach (DataRow dr in dt1.Rows)
            {
                mc = dr["Mc"].ToString();
                dw = dr["Dw"].ToString();
                xmtz = dr["xmtz"].ToString();
                // A blank Sl counts as 0, and other non-numeric text makes double.Parse throw. The
                // value is later rounded to 3 places with halves away from zero, so 3.14159 prints
                // from 3.142.
                sl = double.Parse(dr["Sl"].ToString() == "" ? "0" : dr["Sl"].ToString());
                pdfGenerate.AddToCell2(xh + "");
                pdfGenerate.AddToCell2_Left(mc, 1, 1);
                pdfGenerate.AddToCell2_Left(xmtz, 1, 1);
                pdfGenerate.AddToCell2(dw);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                xh++;
            }
            pdfGenerate.AddInSection(pdftable1, section1);
            pdfGenerate.NewSectionPage(section1);
        }
    }
}
