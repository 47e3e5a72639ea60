/*
 * Builds the first measure-item pricing section: a five-column table of Csxm items with Lb 1 for
 * the current unit project, each showing its name, base, rate and amount, followed by one total
 * row. TableHeader supplies the header, and the body cells are then appended through the same
 * pdfGenerate. The order and count of body cells, five per row, must therefore match the columns.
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
    class MeasureItemsWriter
    {
        /// <summary>
        /// Bold header of five cells with relative widths 1:5.5:4:3:3.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, iTextSharp.text.Font.BOLD);
            PdfPTable fatherTable;
             
            float[] FWidth = {1, 5.5f, 4, 3, 3};
            fatherTable = pdfGenerate.CreatePDFTable(5, FWidth);
            fatherTable.HeaderRows = 1;
             
             
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("取费基数");
            pdfGenerate.AddToCell2("费率(%)");
            pdfGenerate.AddToCell2("金额(元)");
             
            return fatherTable;
        }
         
        /// <summary>
        /// Two decimals with banker's rounding, so 7.125 gives "7.12"; unparsable text is returned
        /// unchanged.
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

        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            int iID = 1;
            String strQFJS;
            String strMC;
            double dQFJS;
            double dFL; //费率
            double dZHHJ;
            double dZHHJ_HJ = 0;
             
            Section section = pdfGenerate.CreateSection("措施项目清单计价表（一）", 1, globalCache.chap);
             
            pdfGenerate.SetFont("宋体", 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "措施项目清单计价表（一）"), section);
             
            pdfGenerate.SetFont("宋体", 9);
            Phrase p = pdfGenerate.CreatePhrase("工程名称：");
            Chunk ch = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, ch), section);
             
            PdfPTable newFatherTable = TableHeader(pdfGenerate);
             
            pdfGenerate.SetFont("宋体", 9);
             
             
           
            DataTable tableXZBM_CSXM = new DataTable();
            // Only items with Lb = 1 are listed, ordered by id.
            tableXZBM_CSXM = Common.GetDataTable(globalCache, "select * from Csxm where bh = '"+ SqlText(globalCache.strDwgcBH)+"'and Lb = 1 order by id");
            foreach (DataRow row_csxm in tableXZBM_CSXM.Rows)
            {
                strMC = row_csxm["Mc"].ToString();
                // Empty or DBNull values become 0; any other text that double.Parse cannot read
                // throws and stops the section.
                dQFJS = double.Parse(row_csxm["QFJS"].ToString() == "" ? "0" : row_csxm["QFJS"].ToString());
                dFL = double.Parse(row_csxm["FL"].ToString() == "" ? "0" : row_csxm["FL"].ToString());
                dZHHJ = double.Parse(row_csxm["Zhhj"].ToString() == "" ? "0" : row_csxm["Zhhj"].ToString());
                // The total sums unrounded amounts, so it can differ from the printed cells. Two
                // amounts of 0.004 show as 0.00 each, but their total 0.008 prints as 0.01.
                dZHHJ_HJ = dZHHJ_HJ + dZHHJ;
                pdfGenerate.AddToCell2(iID.ToString());
                pdfGenerate.AddToCell2_Left(strMC, 1, 1);
                // The base is printed with the default double format, with no rounding.
                pdfGenerate.AddToCell2_Right(dQFJS.ToString(), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(dFL, 2, MidpointRounding.AwayFromZero).ToString()),1, 1);
                pdfGenerate.AddToCell2_Right(convert(dZHHJ.ToString()),1, 1);
                iID = iID + 1;
            }
             
            // The label cell spans four columns so the total lands under 金额(元) and the row keeps
            // five columns.
            pdfGenerate.AddToCell2("合     计",1, 4);
            pdfGenerate.AddToCell2_Right(convert(dZHHJ_HJ.ToString()),1, 1);
             
            pdfGenerate.AddInSection(newFatherTable, section);
             
            pdfGenerate.NewSectionPage(section);
        }
    }
}
