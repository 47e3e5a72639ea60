/*
 * Renders the daywork pricing table for the current project into a new PDF section. WriteJrg
 * writes the title and the project name with its number in parentheses. It then has TableHeader
 * start a six-column table with one repeating heading row, and reads the project's Lxgz rows in id
 * order, writing six cells per row. The cells go through pdfGenerate's AddToCell2 calls rather
 * than onto the returned table, so they must come after TableHeader and before the table is added
 * to the section and a new section page is started. convert and convert2 format totals to two
 * decimals and unit prices to three.
 */
using System;
using System.Data;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;

namespace BidReports
{
    class DayworkSheet
    {
        /// <summary>
        /// Four single heading cells plus one nested two-column table spanning two columns fill all
        /// six columns of a single heading row. HeaderRows = 1 repeats that row, nested table
        /// included, on every page.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9.0f, Font.BOLD);

            float[] widths = { 1.0f, 6.0f, 2.0f, 2.0f, 2.0f, 2.0f };
            PdfPTable table10 = pdfGenerate.CreatePDFTable(6, widths);
            table10.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名    称");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("数量");
            
            widths = (new float[] { 2.0f, 2.0f });
            PdfPTable tableJE1 = pdfGenerate.CreatePDFTable(widths);
            // The amount heading spans both nested columns, so it sits above the unit-price and
            // total sub-headings.
            PdfPCell cell3_0 = pdfGenerate.CreateCell2("金额（元）", 1, 2);
            PdfPCell cell3_1 = pdfGenerate.CreateCell2("综合单价");
            PdfPCell cell3_2 = pdfGenerate.CreateCell2("合价");

            tableJE1.AddCell(cell3_0);
            tableJE1.AddCell(cell3_1);
            tableJE1.AddCell(cell3_2);

            pdfGenerate.AddToCell2(tableJE1, 1, 2);
            return table10;
        }
        /// <summary>
        /// Rounds to two decimals with decimal banker's rounding, e.g. "12.345" gives "12.34" and
        /// "12.355" gives "12.36". Text that Convert.ToDecimal cannot parse is returned unchanged
        /// instead of throwing.
        /// </summary>
        private static String convert(String s)
        {
            try
            {
                decimal d = Convert.ToDecimal(s);
                d = Math.Round(d, 2);
                return d.ToString("0.00");
            }
            catch
            {
                return s;
            }
        }
        /// <summary>
        /// Same as convert but at three decimals, e.g. "2.5" gives "2.500".
        /// </summary>
        private static String convert2(String s)
        {
            try
            {
                decimal d = Convert.ToDecimal(s);
                d = Math.Round(d, 3);
                return d.ToString("0.000");
            }
            catch
            {
                return s;
            }
        }



        public static void WriteJrg(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            String lxgzmc, lxgzdw, lxgzxh;
            Double lxgzsl, lxgzdj, lxgzhj;
            lxgzmc = "";
            lxgzdw = "";
            lxgzxh = "";
            lxgzsl = 0;
            lxgzdj = 0;
            lxgzhj = 0;

            Section section = pdfGenerate.CreateSection("零星工作项目计价表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18.0f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "零星工作项目计价表"), section);
            pdfGenerate.SetFont("宋体", 9.0f);
            Phrase pr11 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk cr11 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pr11, cr11), section);
            PdfPTable table12 = TableHeader(pdfGenerate);

            // Switches back to regular 9-point after the bold heading so body rows are not bold.
            pdfGenerate.SetFont("宋体", 9.0f);

            // Single quotes in the project number are doubled to keep it inside the SQL literal,
            // and a null number is treated as empty. The id order fixes the row order that the
            // numbering below depends on.
            DataTable dtqdlx = ElvaLio.Common.GetDataTable(globalCache, "select * from Lxgz where bh = '" + (globalCache.strDwgcBH ?? "").Replace("'", "''") + "' order by id");
            // i, k and m number the sub-items of the three groups and are never reset, so
            // sub-numbers run on through the whole table. For example, xmlb 4, 1, 1, 5, 2 prints
            // 1, 1.1, 1.2, 2, 2.1.
            int i = 1, k = 1, m = 1;
            foreach (DataRow row in dtqdlx.Rows)
            {
                // xmlb 4, 5 and 6 are group rows numbered 1, 2 and 3, and xmlb 1, 2 and 3 are
                // their items. Values 7 to 10 print no number, and any other value leaves lxgzxh
                // as it was for the previous row.
                if (row["xmlb"].ToString() == "4")              //1、人工
                    lxgzxh = "1";
                else if (row["xmlb"].ToString() == "1")
                {
                    lxgzxh = "1." + i.ToString();
                    i++;
                }
                else if (row["xmlb"].ToString() == "7"|| row["xmlb"].ToString() == "8" || row["xmlb"].ToString() == "9"|| row["xmlb"].ToString() == "10")
                {
                    lxgzxh = "";
                }
                else if (row["xmlb"].ToString() == "5")         //2、材料
                    lxgzxh = "2";
                else if (row["xmlb"].ToString() == "2")
                {
                    lxgzxh = "2." + k.ToString();
                    k++;
                }
                else if (row["xmlb"].ToString() == "6")         //3、机械
                    lxgzxh = "3";
                else if (row["xmlb"].ToString() == "3")
                {
                    lxgzxh = "3." + m.ToString();
                    m++;
                }
                lxgzmc = row["Mc"].ToString();
                lxgzdw = row["Dw"].ToString();
                // Empty fields, including database nulls whose ToString is empty, count as 0;
                // other non-numeric text makes Double.Parse throw.
                lxgzsl = Double.Parse(row["Sl"].ToString() == "" ? "0" : row["Sl"].ToString());
                lxgzdj = Double.Parse(row["Dj"].ToString() == "" ? "0" : row["Dj"].ToString());
                lxgzhj = Double.Parse(row["Hj"].ToString() == "" ? "0" : row["Hj"].ToString());


                pdfGenerate.AddToCell2(lxgzxh);
                pdfGenerate.AddToCell2_Left(lxgzmc, 1, 1);
                pdfGenerate.AddToCell2(lxgzdw);
                // Quantity is rounded half away from zero to three places before ConvertJE. Unit
                // price goes to three places through convert2 and total to two places through
                // convert.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(lxgzsl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(convert2(lxgzdj.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(convert(lxgzhj.ToString()), 1, 1);
            }


            pdfGenerate.AddInSection(table12, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
