/*
 * Builds a chapter, rather than a section, that sums cost over every unit project in Gcxx. Each
 * Gcxx row gets one table row with its name and the Fywj amount flagged by Zjbz, and a grand total
 * follows. The project name line comes from a separate Gcxx query. The chapter is added to the
 * document only after its table is complete.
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
    class SingleProjectSummaryWriter
    {
        /// <summary>
        /// Bold three-column header: index, unit project name and amount.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, iTextSharp.text.Font.BOLD);
            
            float[] FWidth = { 1, 5, 2 };
            PdfPTable fatherTable = pdfGenerate.CreatePDFTable(3, FWidth);
            fatherTable.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("单位工程名称");
            pdfGenerate.AddToCell2("金额(元)");

            return fatherTable;
        }

        /// <summary>
        /// Two decimals with banker's rounding; unparsable text is returned as given.
        /// </summary>
        private static String convert(String strNum)
        {
            try
            {
                decimal num = Convert.ToDecimal(strNum);
                num = Math.Round(num, 2);
                return num.ToString("0.00");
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

        public static void WriteDwhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            
            String strDwgcmc;
            int iID = 1;
            // Amount of the current row, reassigned on each pass.
            decimal dZzhj = 0;
            // Grand total across all rows.
            decimal HJ = 0;

            Chapter objChapter = pdfGenerate.CreateChapter("单项工程造价汇总表");

            pdfGenerate.SetFont("宋体", 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "单项工程造价汇总表"), objChapter);

            pdfGenerate.SetFont("宋体", 9);
            Phrase p = pdfGenerate.CreatePhrase("工程名称：");
            // GetDataValue on the Gcmc query supplies the project name shown under the title.
            Chunk ch = pdfGenerate.CreateChunk(Common.GetDataValue(globalCache, "select Gcmc from Gcxx"));
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(p, ch), objChapter);

            PdfPTable newFatherTable = TableHeader(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9);


            DataTable tableXZBM_GCXX = Common.GetDataTable(globalCache,
                   "select * from Gcxx");
            // Each Gcxx row is one unit project, and its Dwgcbh links it to its Fywj fee rows.
            foreach (DataRow row_gcxx in tableXZBM_GCXX.Rows)
            {
                strDwgcmc = row_gcxx["Dwgcmc"].ToString();

                // The same lookup runs twice: once to test for an empty result, which becomes 0,
                // and once to get the value itself.
                dZzhj = Convert.ToDecimal(Common.GetDataValue(globalCache,
                    "select Fyje from Fywj where " +
                    "bh = '"+SqlText(row_gcxx["Dwgcbh"].ToString())+"' and Zjbz = True").ToString() == "" ? "0" : Common.GetDataValue(globalCache,
                    "select Fyje from Fywj where " +
                    "bh = '"+SqlText(row_gcxx["Dwgcbh"].ToString())+"' and Zjbz = True")
                         .ToString());


                // The grand total sums unrounded amounts; rounding happens only when it is
                // printed.
                HJ = HJ + dZzhj;
                var hjgf= Common.GetDataValue(globalCache,
                    "select sum(zhhj) from csxm where (mc like '%环境保护费%' or mc like '%文明施工费%'or mc like '%安全施工费%' or mc like '%临时设施费%') and bh='" + SqlText(row_gcxx["Dwgcbh"].ToString()) + "'");
                decimal dhjgf = Convert.ToDecimal(hjgf == "" ? "0" : hjgf);
                var gf = Common.GetDataValue(globalCache,
                  "select fyje from Fywj where mc like '%规费%' and bh='" + SqlText(row_gcxx["Dwgcbh"].ToString()) + "'");
                decimal dgf = Convert.ToDecimal(gf == "" ? "0" : gf);
                decimal dqtf = dZzhj - dhjgf - dgf;
                
                pdfGenerate.AddToCell2(iID.ToString());
                pdfGenerate.AddToCell2_Left(strDwgcmc, 1, 1);

                // Each amount is rounded to two decimals for display only.
                pdfGenerate.AddToCell2_Right(convert(dZzhj.ToString()), 1, 1);
                iID = iID + 1;
            }

            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("合计", 1, 1);
            pdfGenerate.AddToCell2_Right(convert(HJ.ToString()), 1, 1);

            pdfGenerate.AddInChapter(newFatherTable, objChapter);

            // This runs last, after the table is already in the chapter.
            pdfGenerate.AddInChapter(objChapter, true);
        }
    }
}
