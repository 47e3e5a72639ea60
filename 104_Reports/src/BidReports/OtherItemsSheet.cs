/*
 * Renders the other-items pricing table for the current project into a new PDF section. WriteQtxm
 * writes the title and project-name line and has TableHeader start a three-column table. It then
 * writes three cells for each Qtxm row in id order through pdfGenerate, adds the table to the
 * section and starts a new section page. Rows with xmlb 1 or 2 are group headings numbered 1 and 2
 * with no amount; all other rows are indented, unnumbered entries carrying their amount.
 */
using System;
using System.Data;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;

namespace BidReports
{
    class OtherItemsSheet
    {
        /// <summary>
        /// Three heading cells, one per column, repeated on every page by HeaderRows = 1.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9.0f, Font.BOLD);

            float[] widths = { 1.0f, 5.0f, 2.0f };
            PdfPTable table12 = pdfGenerate.CreatePDFTable(3, widths);
            table12.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("金额(元)");

            return table12;
        }
        /// <summary>
        /// Rounds to two decimals with banker's rounding, e.g. "9.995" gives "10.00"; unparsable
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

        //写入其他项目Table将需要写入的数据写入Table
        public static void WriteQtxm(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            String qtxmxh, qtxmmc;
            Double qtxmje;
            Section section = pdfGenerate.CreateSection("其他项目清单计价表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18.0f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "其他项目清单计价表"), section);
            pdfGenerate.SetFont("宋体", 9.0f);
            Phrase pr11 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk cr11 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pr11, cr11), section);

            PdfPTable table12 = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9.0f);
            // Quotes in the project number are doubled for the SQL literal. Id order is the
            // printed order, so each entry appears after the heading row stored before it.
            DataTable dtqdqt = ElvaLio.Common.GetDataTable(globalCache, "select * from Qtxm where bh = '" + (globalCache.strDwgcBH ?? "").Replace("'", "''") + "' order by id");

            foreach (DataRow row in dtqdqt.Rows)
            {
                // Heading rows never read Je, so any amount stored on them is not shown.
                if (row["xmlb"].ToString() == "1")
                {
                    qtxmxh = "1";
                    qtxmmc = row["Mc"].ToString();
                    pdfGenerate.AddToCell2(qtxmxh);
                    pdfGenerate.AddToCell2_Left(qtxmmc, 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
                else if (row["xmlb"].ToString() == "2")
                {
                    qtxmxh = "2";
                    qtxmmc = row["Mc"].ToString();

                    pdfGenerate.AddToCell2(qtxmxh);
                    pdfGenerate.AddToCell2_Left(qtxmmc, 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
                else
                {
                    // Two leading spaces indent entries under their heading. An empty Je counts as
                    // 0, and non-numeric text makes Double.Parse throw.
                    qtxmmc = "  " + row["Mc"].ToString();
                    qtxmxh = "";
                    qtxmje = Double.Parse(row["Je"].ToString() == "" ? "0" : row["Je"].ToString());
                    pdfGenerate.AddToCell2(qtxmxh);
                    pdfGenerate.AddToCell2_Left(qtxmmc, 1, 1);
                    pdfGenerate.AddToCell2_Right(convert(qtxmje.ToString()), 1, 1);
                }
            }

            pdfGenerate.AddInSection(table12, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
