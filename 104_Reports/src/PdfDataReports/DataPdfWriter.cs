/*
 * Builds one PDF section that lists the tb_zjzccbb rows whose sbbID equals the cache's strDwgcBH
 * value. The section holds a title, a project line and a three-column table. WriteDetailSection is
 * the entry point. It opens the section, calls CreateTable for the header row, queries the rows
 * and appends three cells per row, then adds the finished table and starts a new page. Cells are
 * added without naming a table, so the call order must stay: CreatePDFTable first, then the header
 * cells, then the body cells.
 */
using System;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Data;

namespace PdfDataReports
{
    class DataPdfWriter
    {
        /// <summary>
        /// Builds a table with column widths in the ratio 1:5:2 and three header cells. HeaderRows
        /// = 1 makes iTextSharp repeat that first row on each page the table spans.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BF.YaHeiHalf, 9, 1);
            float[] widths = new float[] { 1.0f, 5.0f, 2.0f };
            PdfPTable tableFBDQ = pdfGenerate.CreatePDFTable(3, widths);
            tableFBDQ.HeaderRows = 1;
            pdfGenerate.AddToCell2("\u5e8f\u53f7");


            pdfGenerate.AddToCell2("\u5176\u4ed6\u8d39\u7528\u540d\u79f0");

            pdfGenerate.AddToCell2("\u6295\u6807\u4eba\u62a5\u4ef7\u91d1\u989d(\u5143)");
            return tableFBDQ;

        }

        /// <summary>
        /// Rounds to two places with the default banker's rounding and adds thousands separators,
        /// so "1234.565" becomes "1,234.56". Text that does not convert is returned unchanged.
        /// </summary>
        private static string Format_Decimal(string value)
        {
            try
            {
                decimal dValue = Convert.ToDecimal(value);
                dValue = Math.Round(dValue, 2);
                return dValue.ToString("#,##0.00");
            }
            catch
            {
                return value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDetailSection(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            string Name;
            string Xh;
            double myDouble;
            int i = 1;

            Section chap2 = pdfGenerate.CreateSection("\u5176\u4ed6\u8d39\u7528\u540d\u79f0\u53ca\u91d1\u989d\u9644\u8868", 1, globalCache.chap);
            pdfGenerate.SetFont(BF.YaHeiHalf, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "\u5176\u4ed6\u8d39\u7528\u540d\u79f0\u53ca\u91d1\u989d\u9644\u8868"), chap2);
            pdfGenerate.SetFont(BF.YaHeiHalf, 9);
            Phrase phrase = pdfGenerate.CreatePhrase("\u9879\u76ee\u540d\u79f0\uff1a");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "  \u9879\u76ee\u7f16\u53f7\uff1a" + globalCache.strDwgcBH + Resources.StringTable.kuuppCnvBT(90));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), chap2);
            PdfPTable tableFBDQ = CreateTable(pdfGenerate);
            pdfGenerate.SetFont(BF.YaHeiHalf, 9);
            // Single quotes in the filter value are doubled, and a null value becomes an empty
            // string. Rows come back sorted by xidx.
            DataTable dtDBR = DataAccess.DataQuery.GetDataTable(globalCache, "select Name,Dj,CBFDBDRZJ,DWMC,xidx from tb_zjzccbb where sbbID='" + (globalCache.strDwgcBH ?? "").Replace("'", "''") + "'" + " order by xidx");
            foreach (DataRow dr in dtDBR.Rows)
            {
                Name = dr["Name"].ToString();
                // An empty or DBNull Dj counts as 0. Any other text that is not a number makes
                // double.Parse throw and ends the section.
                myDouble = double.Parse(dr["Dj"].ToString() == "" ? "0" : dr["Dj"].ToString());
                // The first column shows CBFDBDRZJ only when it equals one of the two literals;
                // any other value leaves the cell blank.
                if (dr["CBFDBDRZJ"].ToString() == "\u662f")
                {
                    Xh = "\u662f";
                }
                else if (dr["CBFDBDRZJ"].ToString() == "\u9009\u7528")
                {
                    Xh = "\u9009\u7528";
                }
                else
                {
                    Xh = "";
                }

                pdfGenerate.AddToCell2(Xh);
                pdfGenerate.AddToCell2_Left(Name, 1, 1);
                pdfGenerate.AddToCell2_Right(Format_Decimal(myDouble.ToString()), 1, 1);
                i++;
            }
            // The table is added only after every row is appended, so it goes into the section
            // complete.
            pdfGenerate.AddInSection(tableFBDQ, chap2);
            pdfGenerate.NewSectionPage(chap2);

        }


    }
}
