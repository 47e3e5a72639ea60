/*
 * Writes the itemised bill section: a six-column table of the current unit project's Qdxm rows, in
 * id order. Rows whose Lb is "2" print as heading rows that show only the name. Every other row is
 * a numbered bill item showing code, name, features, unit and quantity. Both branches add six
 * cells, so the columns stay aligned whichever kind of row comes next.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;
using System.Data;


namespace TenderReports
{
    internal class ItemizedBillWriter
    {
        #region TableHeader
        //-----------------------------------------------------------------------------------------
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, iTextSharp.text.Font.BOLD);
            float[] intWidths = { 1, 3, 4, 4, 2, 2 };
            PdfPTable pdftable = pdfGenerate.CreatePDFTable(6, intWidths);
            pdftable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目编码");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("项目特征及工作内容");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程数量");
            return pdftable;
        }
        #endregion


        public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // This running item number is shared across the whole loop; heading rows do not
            // consume it.
            int xh = 1;
            string mc, qdbm, xmtz, dw;
            double sl;
            Section section1 = pdfGenerate.CreateSection("分部分项工程量清单", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程量清单"), section1);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section1);
            PdfPTable pdftable1 = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9);
            // Single quotes are doubled so a code containing one stays inside the SQL string
            // literal; null becomes an empty string.
            string bh = (globalCache.strDwgcBH ?? "").Replace("'", "''");
            DataTable dt1 = Common.GetDataTable(globalCache, "select * from Qdxm where bh =  '" + bh + "' order by id");
            foreach (DataRow dr in dt1.Rows)
            {
				qdbm = dr["Qdbm"].ToString();
                mc = dr["Mc"].ToString();
                xmtz = dr["Xmtz"].ToString();
                dw = dr["Dw"].ToString();
                // An empty Sl becomes 0. Any other non-numeric value throws even on heading rows,
                // because the parse happens before the Lb check.
                sl = double.Parse(dr["Sl"].ToString() == "" ? "0" : dr["Sl"].ToString());
                if (dr["Lb"].ToString() == "2")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(mc, 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
                else
                {
                    // The postfix increment prints the current number and then advances it. For
                    // rows with Lb 2, 1, 1 the first column shows blank, 1, 2.
                    pdfGenerate.AddToCell2(xh++ + "");
                    pdfGenerate.AddToCell2(qdbm );
                    pdfGenerate.AddToCell2_Left(mc, 1, 1);
                    pdfGenerate.AddToCell2_Left(xmtz, 1, 1);
                    pdfGenerate.AddToCell2(dw);
                    // The quantity is rounded to 3 places with halves away from zero, e.g. 4.56789
                    // gives 4.568, then formatted by ConvertJE.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
            }
            pdfGenerate.AddInSection(pdftable1, section1);
            pdfGenerate.NewSectionPage(section1);
        }
    }
}
