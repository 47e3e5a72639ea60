/*
 * Renders the bill-of-quantities pricing table for the current project into a new PDF section and
 * totals it. WriteFbfx writes the title and project-name line, has TableHeader start a nine-column
 * table, then writes nine cells for each Qdxm row in id order through pdfGenerate. Rows with Lb 2
 * show only a name. Every other row gets a running number, its figures and a labour cost of unit
 * labour times quantity, and adds its total and labour cost to the sums printed in a closing total
 * row. The table is then added to the section and a new section page started.
 */
using System;
using System.Data;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;

namespace BidReports
{
    class ItemPricingSheet
    {
        /// <summary>
        /// Six single heading cells plus a nested three-column table spanning three columns make up
        /// the nine columns of the one repeating heading row.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9.0f, Font.BOLD);

            float[] widths = { 1.0f, 4.0f, 4.0f, 4.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f };
            PdfPTable table11 = pdfGenerate.CreatePDFTable(9, widths);
            table11.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目编码");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("项目特征");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程数量");

            widths = (new float[] { 2.0f, 2.0f, 2.0f });
            PdfPTable tableJE = pdfGenerate.CreatePDFTable(widths);
            // The amount heading spans all three nested columns, above unit price, total and
            // labour cost.
            PdfPCell cellJE0 = pdfGenerate.CreateCell2("金额(元)", 1, 3);
            PdfPCell cellJE1 = pdfGenerate.CreateCell2("综合单价");
            PdfPCell cellJE2 = pdfGenerate.CreateCell2("合价");
            PdfPCell cellJE3 = pdfGenerate.CreateCell2("其中:人工费");


            tableJE.AddCell(cellJE0);
            tableJE.AddCell(cellJE1);
            tableJE.AddCell(cellJE2);
            tableJE.AddCell(cellJE3);
            pdfGenerate.AddToCell2(tableJE, 1, 3);

            return table11;
        }
        /// <summary>
        /// Zero becomes an empty string, so zero totals print as blank cells. Other values round to
        /// two decimals with banker's rounding, e.g. "3.125" gives "3.12", and unparsable text is
        /// returned unchanged.
        /// </summary>
        private static String convert(String s)
        {
            try
            {
                decimal d = Convert.ToDecimal(s);
                if (d == 0)
                    return "";
                d = Math.Round(d, 2);
                return d.ToString("0.00");
            }
            catch
            {
                return s;

            }
        }
        /// <summary>
        /// Rounds to three decimals with banker's rounding, e.g. "1.5" gives "1.500"; unparsable
        /// text is returned unchanged.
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
        //写入分部分项工程量清单Table
        public static void WriteFbfx(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            // j numbers only the priced rows. dHjHj and dRgf collect those rows' unrounded totals
            // and labour costs for the closing row.
            int j = 1;
            String qdbm, qdmc, qdxmtz, dw;
            Double sl, dj, hj, rgf;
            Double dHjHj = 0.0;
            Double dRgf = 0.0;

            Section section = pdfGenerate.CreateSection("分部分项工程量清单计价表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18.0f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程量清单计价表"), section);
            pdfGenerate.SetFont("宋体", 9.0f);
            Phrase pr11 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk cr11 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pr11, cr11), section);

            PdfPTable table11 = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9.0f);

            // Quotes in the project number are doubled for the SQL literal, and id order is the
            // printed order.
            DataTable dtQd = ElvaLio.Common.GetDataTable(globalCache, "select * from Qdxm where bh =  '" + (globalCache.strDwgcBH ?? "").Replace("'", "''") + "' order by id");

            foreach (DataRow row in dtQd.Rows)
            {
                qdbm = row["Qdbm"].ToString();
                qdmc = row["Mc"].ToString();
                qdxmtz = row["Xmtz"].ToString();
                dw = row["Dw"].ToString();
                // Empty fields count as 0; non-numeric text makes Double.Parse throw.
                sl = Double.Parse(row["Sl"].ToString() == "" ? "0" : row["Sl"].ToString());
                dj = Double.Parse(row["Zhdj"].ToString() == "" ? "0" : row["Zhdj"].ToString());
                hj = Double.Parse(row["Zhhj"].ToString() == "" ? "0" : row["Zhhj"].ToString());
                rgf = Double.Parse(row["Rgf"].ToString() == "" ? "0" : row["Rgf"].ToString());

                // Lb 2 rows are headings. They show only the name in nine cells, take no number
                // and add nothing to the totals.
                if (row["Lb"].ToString() == "2")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(qdmc, 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
                else
                {
                    pdfGenerate.AddToCell2(j.ToString());
                    pdfGenerate.AddToCell2(qdbm);
                    pdfGenerate.AddToCell2_Left(qdmc, 1, 1);
                    pdfGenerate.AddToCell2_Left(qdxmtz, 1, 1);
                    pdfGenerate.AddToCell2_Left(dw, 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(convert2(dj.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(convert(hj.ToString()), 1, 1);
                    // Rgf is per unit, so this cell and dRgf use rgf times quantity, e.g. 12.5 × 4
                    // = 50.00.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rgf * sl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    dHjHj += hj;
                    dRgf += rgf * sl;

                    j++;
                }

            }
            // The label spans the first seven columns, leaving the last two for the sums. The sums
            // are of unrounded values, so they can differ by a cent from adding up the printed
            // rows. An empty table prints a blank total because convert maps 0 to an empty string.
            pdfGenerate.AddToCell2("合计", 1, 7);

            pdfGenerate.AddToCell2_Right(convert(dHjHj.ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dRgf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddInSection(table11, section);
            pdfGenerate.NewSectionPage(section);
        }

    }
}
