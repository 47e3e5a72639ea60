/*
 * Builds the second measure-item pricing section: a seven-column table of Csxm items with Lb 2 for
 * the current unit project, then one total row. Each row shows the item's unit, quantity, unit
 * price, amount and labour fee. Amount and labour are summed for the total row. TableHeader
 * creates the table through pdfGenerate and the body cells follow through the same object, seven
 * per row, so their order must match the header.
 */
using System;
using System.Data;

using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace BidReports
{
    class MeasureUnitPriceWriter
    {
        /// <summary>
        /// Bold header of seven cells; the name column is twice as wide as the numeric ones.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, iTextSharp.text.Font.BOLD);
            float[] FWidth = { 1, 4, 2, 2, 2, 2, 2 };
            PdfPTable fatherTable = pdfGenerate.CreatePDFTable(7, FWidth);
            fatherTable.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程数量");
            pdfGenerate.AddToCell2("单价(元)");
            pdfGenerate.AddToCell2("合价(元)");
            pdfGenerate.AddToCell2("其中:人工费");

            return fatherTable;
        }

        /// <summary>
        /// Zero becomes an empty cell, so an item amount or total of 0 shows blank. Other values
        /// get two-decimal banker's rounding, and unparsable text is returned unchanged.
        /// </summary>
        private static String convert(String strNum)
        {
            try
            {
                decimal num = Convert.ToDecimal(strNum);
                if (num == 0) return "";
                num = Math.Round(num, 2);
                return num.ToString("0.00");
            }
            catch
            {
                return strNum;
            }
        }

        /// <summary>
        /// Three decimals with banker's rounding for the unit price, so 3.14159 gives "3.142".
        /// Unlike convert, zero prints as "0.000".
        /// </summary>
        private static String convert2(String strNum)
        {
            try
            {
                decimal num = Convert.ToDecimal(strNum);
                num = Math.Round(num, 3);
                return num.ToString("0.000");
            }
            catch
            {
                return strNum;
            }
        }

        private static String SqlText(String value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        public static void WriteCsxm2(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            int iID = 1;
            String strMC;
            String strDW;
            decimal dSL;
            decimal dZHDJ;
            decimal dZHHJ;
            decimal dRGF;
            decimal dZHHJ_HJ = 0;
            decimal dRGF_HJ = 0;

            Section section = pdfGenerate.CreateSection("措施项目清单计价表（二）", 1, globalCache.chap);

            pdfGenerate.SetFont("宋体", 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "措施项目清单计价表（二）"), section);

            pdfGenerate.SetFont("宋体", 9);
            Phrase p = pdfGenerate.CreatePhrase("工程名称：");
            Chunk ch = pdfGenerate.CreateChunk(globalCache.strDwgcMC+  "("+ globalCache.strDwgcBH+")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, ch), section);

            PdfPTable newFatherTable = TableHeader(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9);


            // Selects the same Lb = 2 items that the cost analysis table lists, in id order.
            DataTable tableXZBM_CSXM = Common.GetDataTable(globalCache,
                                "select * from Csxm where bh = '" + SqlText(globalCache.strDwgcBH)
                                + "'and Lb = 2 order by id");
            foreach (DataRow row_csxm in tableXZBM_CSXM.Rows)
            {
                strMC = row_csxm["Mc"].ToString();
                strDW = row_csxm["Dw"].ToString();
                // Empty or DBNull cells become 0; non-empty cells pass their raw object to
                // Convert.ToDecimal.
                dSL = Convert.ToDecimal(row_csxm["Sl"].ToString() == "" ? "0" : row_csxm["Sl"]);
                dZHDJ = Convert.ToDecimal(row_csxm["Zhdj"].ToString() == "" ? "0" : row_csxm["Zhdj"]);
                dZHHJ = Convert.ToDecimal(row_csxm["Zhhj"].ToString() == "" ? "0" : row_csxm["Zhhj"]);
                dRGF = Convert.ToDecimal(row_csxm["Rgf"].ToString() == "" ? "0" : row_csxm["Rgf"]);
                // Only amount and labour are totalled; quantity and unit price have no total.
                dZHHJ_HJ = dZHHJ_HJ + dZHHJ;
                dRGF_HJ = dRGF_HJ + dRGF;

                pdfGenerate.AddToCell2(iID.ToString());
                pdfGenerate.AddToCell2_Left(strMC, 1, 1);
                pdfGenerate.AddToCell2(strDW);
                // The quantity is rounded to two decimals here, with midpoints away from zero.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dSL, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(convert2(dZHDJ.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(convert(dZHHJ.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dRGF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                iID = iID + 1;
            }

            // The label spans the first five columns so the two totals sit under 合价 and 人工费.
            pdfGenerate.AddToCell2("合     计", 1, 5);
            // A total of exactly 0 prints blank, because it goes through convert.
            pdfGenerate.AddToCell2_Right(convert(dZHHJ_HJ.ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dRGF_HJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddInSection(newFatherTable, section);

            pdfGenerate.NewSectionPage(section);
        }
    }

}
