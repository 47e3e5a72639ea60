/*
 * Builds the 投标工程量清单表 section of a PDF report from the BQB_jdjsb rows for the current project: a
 * title, a line with the project name and code, then an eight-column table. JYJS_CreateJE opens
 * the table and writes its header, and WriteJyjsSection fills one row per record and closes with a
 * total row before adding the table to the section and starting a new page. Fonts and cells are
 * set through the shared pdfGenerate object, so each SetFont call must come before the cells it
 * styles.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using DataAccess;


namespace App.Reports2
{
    public class JyjsReport
    {
        /// <summary>
        /// Creates the table and its bold header row. 实物量名称 gets three shares of the width and each
        /// other column one. HeaderRows = 1 repeats that row on every page the table spans. Cells
        /// are added through pdfGenerate rather than to the returned table, so this must run before
        /// any row cell.
        /// </summary>
        private static PdfPTable JYJS_CreateJE(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, Font.BOLD);
            float[] strColWidth = new float[] { 1, 3, 1, 1, 1, 1, 1, 1};
            PdfPTable pdfTable1 = pdfGenerate.CreatePDFTable(8, strColWidth);
            pdfTable1.HeaderRows = 1;
            pdfGenerate.AddToCell2("序题");
            pdfGenerate.AddToCell2("实物量名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("预算单价");
            pdfGenerate.AddToCell2("预算总价");
            pdfGenerate.AddToCell2("最高下浮率（%）");
            pdfGenerate.AddToCell2("投标总价");
            return pdfTable1;
        }

        public static void WriteJyjsSection(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("投标工程量清单表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标工程量清单表"), section);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "    工程标段：" + globalCache.strDwgcBH + "    标段包编号：1");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable pdfTableJYJS = JYJS_CreateJE(pdfGenerate);
            // Switches back from the bold header font so the data rows print in regular weight.
            pdfGenerate.SetFont("宋体", 9);
            // Single quotes in the project code are doubled so they stay inside the SQL literal; a
            // null code matches an empty code. Rows sort by the integer part of 序号, then by the
            // number after its first dot, so "1.2" follows "1" and precedes "2".
            DataTable dtables = ReportQueries.GetDataTable(globalCache, "Select * from BQB_jdjsb WHERE project_code='" + (globalCache.strDwgcBH ?? "").Replace("'", "''") + "' ORDER BY cast(序号 as int), CASE WHEN instr(序号,'.')>0 THEN cast(substr(序号, instr(序号,'.')+1) as int) ELSE 0 END;");

            decimal hj_je;
            hj_je = 0.00m;
            int i = 1;
            foreach (DataRow dr in dtables.Rows)
            {
                decimal gcl;
                decimal single_je;
                decimal less_rate;
                decimal lg2_je;
                // A blank or null field (DBNull prints as "") counts as 0, while any other
                // non-numeric text makes Convert.ToDecimal throw out of this method.
                gcl = Convert.ToDecimal(dr["工程量"].ToString() == "" ? "0" : dr["工程量"].ToString());
                single_je = Convert.ToDecimal(dr["预算单价"].ToString() == "" ? "0" : dr["预算单价"].ToString());
                less_rate = Convert.ToDecimal(dr["最高下浮率"].ToString() == "" ? "0" : dr["最高下浮率"].ToString());
                lg2_je = Convert.ToDecimal(dr["投标总价"].ToString() == "" ? "0" : dr["投标总价"].ToString());
                //工程量*预算单价=预算总价
                decimal all_gong = (gcl * single_je);
                //最终hj额加单个投标总价
                hj_je = hj_je + lg2_je;
                // The printed number counts rows from 1 in query order and ignores the stored 序号.
                pdfGenerate.AddToCell2((i++).ToString());
                pdfGenerate.AddToCell2(dr["实物量名称"].ToString(), 0, "", 1, 1);
                pdfGenerate.AddToCell2(dr["单位"].ToString(), 1, "", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dr["工程量"].ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dr["预算单价"].ToString()), 1, 1);
                //四舍五入小数点后两位，AwayFromZero在分界点时的情况向偏离0方向进行舍入（ToEven在分界点时的情况将向最近的偶数方向进行舍入如.115⇒.12，.125⇒.12）
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(all_gong, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // The rate is multiplied by 100 for the (%) column, so 0.0525 is shown as 5.25,
                // rounded to three decimals.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(less_rate * 100, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dr["投标总价"].ToString()), 1, 1);
            }
            // After this seven-column label, the total cell fills the eighth column. The total
            // sums 投标总价 as stored, not the computed 预算总价. For example, rows of 100.004 and 200.003
            // sum to 300.007, which prints as 300.01.
            pdfGenerate.AddToCell2("工程量清单合计", 1, 7);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hj_je, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(pdfTableJYJS, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
