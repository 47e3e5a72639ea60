/*
 * Writes a PDF section listing the measure items of the current unit project, read from the
 * database, with a running serial number and a total row. WriteHeader creates the five-column
 * header. The query joins the pricing rows for the section code in strDwgcBH to their measure
 * names and units. Each returned row adds five cells in column order through the PDFGenerate
 * object, and then the total row and the table are added to the section.
 */
using System;
using System.Data;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao;

using iTextSharp.text.pdf;
using iTextSharp.text;

namespace ItemizedPdfReports
{ 
    class ItemizedCostReport
    {
        private static PdfPTable WriteHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(GlobalConst.BASE_FONT, 9, Font.BOLD);
            float[] widths = new float[] { 1f, 5.5f, 4f,3f,3f };
            PdfPTable t = pdfGenerate.CreatePDFTable(5, widths);
            t.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("措施项目名称");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("合价(元)");

            return t;
        }
        
        /// <summary>
        /// Rounds to two places and always prints two decimals, so 3 becomes "3.00". Input that is
        /// not numeric comes back unchanged. Math.Round here uses banker's rounding, so 2.345
        /// becomes 2.34.
        /// </summary>
        private static string ConvertToStringNumber(string s)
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

        public static void WriteItemizedReport(PDFGenerate o,ElvaLio.GlobalCache s)
        {
            // Serial number for the first column, starting at 1 and counting only the rows the
            // query returns.
            int gj = 1;
            string csxm_MC;
            double curr_Number; //工程量
            double curr_Rate;
            double curr_Fee;
            double heji = 0;
            
            Section fb = o.CreateSection("措施清单", 1, s.chap);
            o.SetFont(GlobalConst.BASE_FONT, 18, Font.BOLD);
            o.AddInSection(o.CreateParagraph(1, "措施清单"), fb);
            o.SetFont(GlobalConst.BASE_FONT, 9);
            Phrase p = o.CreatePhrase("单位工程名称：");
            Chunk gcmc = o.CreateChunk(s.strDwgcMC + "\n【标段】" + s.strDwgcBH + "(单位工程)");

            o.AddInSection(o.AddChunk(p, gcmc), fb);
            PdfPTable fyTable = WriteHeader(o);//最外边的表格 
            o.SetFont(GlobalConst.BASE_FONT, 9);

            #region 查询分区 并绑定费用分区数据到表格

            // Single quotes in strDwgcBH are doubled, and null becomes an empty string, before the
            // value is spliced into the SQL literal; the outer query keeps only rows whose rate is
            // not null.
            DataTable dtfygh = DataAccess.DataQuery.GetDataTable(s, "SELECT * FROM ( SELECT B.M_QD_MEASURENAME 措施项目名称,B.M_QD_UNIT 计量单位, " +
                 "M_QD_AMOUNT 工程量,M_QD_PRICE 费率,M_QD_FEES 合价 FROM COMBOQ_MEASURES_PRICI A INNER JOIN COMBOQ_MEASURES  B ON A.M_QD_COMPILE_SECTION='" +
                 (s.strDwgcBH ?? "").Replace("'", "''") + "' AND A.M_QD_MEASURES_SN=B.M_QD_SN)  WHERE 费率 IS NOT NULL");

            foreach (DataRow r in dtfygh.Rows)		//循环每行
            {
                csxm_MC = r["措施项目名称"].ToString();
                // Empty strings become 0 before double.Parse; other non-numeric text throws, and
                // parsing follows the current culture's number format.
                curr_Number = double.Parse((r["工程量"].ToString() == "" ? "0" : r["工程量"].ToString())); //工程量
                curr_Rate = double.Parse((r["费率"].ToString() == "" ? "0" : r["费率"].ToString()));  //费率
                curr_Fee = double.Parse((r["合价"].ToString() == "" ? "0" : r["合价"].ToString()));  //合价
                // heji sums the unrounded fees; rounding is applied only when the total is
                // printed.
                heji += curr_Fee;

                o.AddToCell2(gj.ToString());
                o.AddToCell2_Left(csxm_MC, 1, 1);	//分部整体项目名称

                o.AddToCell2(r["计量单位"].ToString(), 1, 1);     //计量单位
                o.AddToCell2_Right(curr_Number.ToString(), 1, 1);     //工程量   
                // The fee goes through ToString and back to decimal so it prints with two
                // decimals, e.g. 1.5 as "1.50" and 12.346 as "12.35".
                o.AddToCell2_Right(ConvertToStringNumber(curr_Fee.ToString()), 1, 1);     //合价            
                gj++;
            }

            // The label's span of 4 plus the total cell fills the five columns set in WriteHeader.
            o.AddToCell2("合计(元)", 1, 4);
            o.AddToCell2_Right(ConvertToStringNumber(heji.ToString()), 1, 1);     //合计  
            o.AddInSection(fyTable, fb); //将表格加入section                                      

            #endregion

            o.NewSectionPage(fb);
        }
    }
}
