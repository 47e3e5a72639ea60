/*
 * Builds the PDF section that lists the materials for review in the current unit project. It
 * writes a bold 18-point title and a project name line, then a six-column table filled from PsCl
 * rows. TableHeader creates the table and its header cells through pdfGenerate. WriteClqd then
 * appends body cells through the same object without naming the table, so every cell must be added
 * between TableHeader and AddInSection, six per row.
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
    class MaterialListWriter
    {
        /// <summary>
        /// Sets the bold 9-point header font and creates a table with relative widths 1:4:4:2:2:2;
        /// the six header cells fill its first row.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, iTextSharp.text.Font.BOLD);
            PdfPTable fatherTable;
             
            float[] FWidth = { 1, 4, 4, 2, 2, 2 };
            fatherTable = pdfGenerate.CreatePDFTable(6, FWidth);
            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of every page the
            // table spans.
            fatherTable.HeaderRows = 1;
             
             
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("材料名称");
            pdfGenerate.AddToCell2("规格、型号等特殊要求");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("单价(元)");
            pdfGenerate.AddToCell2("总用量");
             
            return fatherTable;
        }
         
        /// <summary>
        /// Rounds to three decimals with Math.Round's default banker's rounding, so "1.2345"
        /// becomes "1.234". Text that Convert.ToDecimal cannot parse, such as an empty string,
        /// comes back unchanged.
        /// </summary>
        private static String convert(String strNum)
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

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; null becomes
        /// an empty string.
        /// </summary>
        private static String SqlText(String value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        public static void WriteClqd(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            String strCID;
            String strCMC;
            String strGGXH;
            String strCDW;
            decimal DCDJ;
            decimal DCYL;
             
             
            Section section = pdfGenerate.CreateSection("需评审的材料清单", 1, globalCache.chap);
             
            pdfGenerate.SetFont("宋体", 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "需评审的材料清单"), section);
             
            pdfGenerate.SetFont("宋体", 9);
            Phrase p = pdfGenerate.CreatePhrase("工程名称：");
            Chunk ch = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, ch), section);
             
            PdfPTable newFatherTable = TableHeader(pdfGenerate);
             
            // Body cells would otherwise inherit the bold header font that TableHeader just set.
            pdfGenerate.SetFont("宋体", 9);
             
             
           
            DataTable tableXZBM_CLXQL = new DataTable();
            // Reads the material rows of the current unit project code, in id order; each row
            // becomes one six-cell table row.
            tableXZBM_CLXQL = Common.GetDataTable(globalCache, "select * from PsCl where bh = '"+ SqlText(globalCache.strDwgcBH)+"' order by id");
            foreach (DataRow row_mxb in tableXZBM_CLXQL.Rows)
            {
                strCID = row_mxb["xh"].ToString();
                strCMC = row_mxb["Mc"].ToString();
                strGGXH = row_mxb["Ggxh"].ToString();
                strCDW = row_mxb["Dw"].ToString();
                // DBNull and empty text both print as "", so a missing price or quantity becomes 0
                // instead of throwing; other non-numeric text still throws.
                DCDJ = Convert.ToDecimal(row_mxb["Dj"].ToString() == "" ? "0" : row_mxb["Dj"].ToString());
                DCYL = Convert.ToDecimal(row_mxb["sl"].ToString() == "" ? "0" : row_mxb["sl"].ToString());
                pdfGenerate.AddToCell2(strCID);
                pdfGenerate.AddToCell2_Left(strCMC, 1, 1);
                pdfGenerate.AddToCell2_Left(strGGXH, 1, 1);
                pdfGenerate.AddToCell2(strCDW);
                pdfGenerate.AddToCell2_Right(convert(DCDJ.ToString()), 1, 1);
                // The quantity rounds midpoints away from zero (2.0005 gives 2.001), while the
                // price above goes through convert's banker's rounding (2.0005 gives 2.000).
                pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(Math.Round(DCYL, 3, MidpointRounding.AwayFromZero).ToString()),1, 1);
            }
             
             
            // The table is added only after all rows are written; NewSectionPage is then called
            // for the finished section.
            pdfGenerate.AddInSection(newFatherTable, section);
             
            pdfGenerate.NewSectionPage(section);
        }
    }
}
