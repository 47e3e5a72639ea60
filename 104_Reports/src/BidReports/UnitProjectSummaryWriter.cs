/*
 * Builds the cost summary section for the current unit project: a three-column table with one row
 * per Fywj fee entry, in id order. Each row's amount comes from a second query by fee name, and
 * rows named 合计 get a dash in place of a number. The header comes from TableHeader, and the body
 * cells follow through the same pdfGenerate, three per row.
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
    class UnitProjectSummaryWriter
    {
        /// <summary>
        /// Bold three-column header with a wide name column.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, iTextSharp.text.Font.BOLD);
            PdfPTable fatherTable;
             
            float[] FWidth = { 1, 5, 2 };
            fatherTable = pdfGenerate.CreatePDFTable(3, FWidth);
            fatherTable.HeaderRows = 1;
             
             
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("金额(元)");
             
            return fatherTable;
        }
        /// <summary>
        /// Two decimals with banker's rounding; unparsable text is returned unchanged.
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

        public static void WriteDWGC(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            double Dou_tmp = 0;
            String Str_tmp;
            int iID = 1;
             
            Section section = pdfGenerate.CreateSection("单位工程造价汇总表", 1, globalCache.chap);
             
            pdfGenerate.SetFont("宋体", 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单位工程造价汇总表"), section);
             
            pdfGenerate.SetFont("宋体", 9);
            Phrase p = pdfGenerate.CreatePhrase("工程名称：");
            Chunk ch = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, ch), section);
             
            PdfPTable newFatherTable = TableHeader(pdfGenerate);
             
            pdfGenerate.SetFont("宋体", 9);
             
             
          
            DataTable tableXZBM_FYWJ = new DataTable();
            // Every Fywj row of the current unit project becomes a table row, including any row
            // named 合计.
            tableXZBM_FYWJ = Common.GetDataTable(globalCache,
                "select * from Fywj where bh =  '"+SqlText(globalCache.strDwgcBH)+"' order by id");
            foreach (DataRow row_Fywj in tableXZBM_FYWJ.Rows)
            {
                Str_tmp = row_Fywj["Mc"].ToString();
                // The amount is fetched again by name and project code instead of being read from
                // the row. The query runs twice, first to map an empty result to 0.
                Dou_tmp = double.Parse(Common.GetDataValue(globalCache, "select Fyje from Fywj where Mc = '"
                    + SqlText(row_Fywj["Mc"].ToString())
                    + "' AND bh =  '" + SqlText(globalCache.strDwgcBH) + "'").ToString()
                    == "" ? "0" : Common.GetDataValue(globalCache, "select Fyje from Fywj where Mc = '"
                    + SqlText(row_Fywj["Mc"].ToString())
                    + "' AND bh =  '" + SqlText(globalCache.strDwgcBH) + "'")
                         .ToString());
                // A row named 合计 shows "-" in the index column, but iID still advances, so rows A,
                // B, 合计, C are numbered 1, 2, -, 4.
                if (row_Fywj["Mc"].ToString() == "合计")
                {
                    pdfGenerate.AddToCell2("-");
                }
                else
                {
                    pdfGenerate.AddToCell2(iID.ToString());
                }
                pdfGenerate.AddToCell2_Left(Str_tmp, 1, 1);
                // The double amount is formatted to two decimals through convert.
                pdfGenerate.AddToCell2_Right(convert(Dou_tmp.ToString()), 1, 1);
                iID = iID + 1;
            }
             
            pdfGenerate.AddInSection(newFatherTable, section);
             
            pdfGenerate.NewSectionPage(section);
        }
    }
}
