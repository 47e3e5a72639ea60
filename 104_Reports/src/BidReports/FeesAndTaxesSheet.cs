/*
 * Renders the fees-and-taxes pricing table for the current project into a new PDF section.
 * WriteGFSJ writes the title and project-name line and has TableHeader start a five-column table.
 * It then writes five cells per GfSjQd row in id order through pdfGenerate, adds the table to the
 * section and starts a new section page. A row named 合计 shows only its number, name and amount.
 */
using System;
using System.Data;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;

namespace BidReports
{
    class FeesAndTaxesSheet
    {
        /// <summary>
        /// Each of the five heading cells fills one column, and HeaderRows = 1 repeats them on
        /// every page.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9.0f, Font.BOLD);

            float[] widths = { 1.0f, 4.0f, 6.0f, 1.5f,2.0f };

            PdfPTable table11 = pdfGenerate.CreatePDFTable(5,widths);
            table11.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("取费基数");
            pdfGenerate.AddToCell2("费率（%）");
            pdfGenerate.AddToCell2("金额(元)");

            return table11;
        }
        /// <summary>
        /// Rounds to two decimals with banker's rounding, e.g. "7.125" gives "7.12"; unparsable
        /// text is returned unchanged.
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

        public static void WriteGFSJ(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            String gfqdmc, xh;
            decimal gfqdjs, gfqdfl, gfqdje;

            Section sectionGF = pdfGenerate.CreateSection("规费和税金清单计价表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18.0f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "规费和税金清单计价表"), sectionGF);
            pdfGenerate.SetFont("宋体", 9.0f);
            Phrase pr11 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk cr11 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pr11, cr11), sectionGF);

            PdfPTable table12 = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9.0f);

            // Quotes in the project number are doubled for the SQL literal. Rows come back in id
            // order and their Xh values are printed as stored, so query order is printed order.
            DataTable dtqdgf = ElvaLio.Common.GetDataTable(globalCache, "select * from GfSjQd where bh = '" + (globalCache.strDwgcBH ?? "").Replace("'", "''") + "' order by id");

            foreach (DataRow row in dtqdgf.Rows)
            {
                xh = row["Xh"].ToString();
                gfqdmc = row["Mc"].ToString();

                // Empty fields become 0; non-numeric text makes Convert.ToDecimal throw.
                gfqdjs = Convert.ToDecimal(row["Js"].ToString() == "" ? "0" : row["Js"].ToString());
                gfqdfl = Convert.ToDecimal(row["Fl"].ToString() == "" ? "0" : row["Fl"].ToString());
                gfqdje = Convert.ToDecimal(row["Je"].ToString() == "" ? "0" : row["Je"].ToString());

                // The total row leaves the base and rate cells empty and prints only its amount.
                if (gfqdmc == "合计")
                {
                    pdfGenerate.AddToCell2(xh);
                    pdfGenerate.AddToCell2_Left(gfqdmc, 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(convert(gfqdje.ToString()), 1, 1);
                }
                else
                {
                    pdfGenerate.AddToCell2(xh);
                    pdfGenerate.AddToCell2_Left(gfqdmc, 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gfqdjs, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // The rate is not padded to a fixed width: rounding to three places half away
                    // from zero turns 3.14159 into 3.142 but leaves 3.5 as 3.5.
                    pdfGenerate.AddToCell2_Right(Math.Round(gfqdfl, 3, MidpointRounding.AwayFromZero).ToString(), 1, 1);
                    pdfGenerate.AddToCell2_Right(convert(gfqdje.ToString()), 1, 1);
                }
            }


            pdfGenerate.AddInSection(table12, sectionGF);
            pdfGenerate.NewSectionPage(sectionGF);

        }
    }
}
