/*
 * Builds two PDF sections for one unit project, each with a title, a project name and number line,
 * and a priced bill table. Both read the same rows, filtered by project number, through
 * DataAccessHelper. AddMaterialSection prints every row in query order and numbers it by its tree
 * level. AddCostSummarySection scans the rows three times, once per category, and prints category
 * headers, subtotals and a grand total. Each header builder must run before its rows are added,
 * because cells go through o rather than to the returned table.
 */
using System;
using System.Data;
using ElvaLio;
using DataAccess;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Data.SQLite;

namespace PdfReports2
{
    internal class ReportSections
    {

        //生成框架协议合同价清单表头
        private static PdfPTable CreateFramework_QD_Table(PDFGenerate o)
        {
            // The font is set to bold before the header cells are added, and callers set it back
            // to regular size 9 afterwards, so the data rows are not bold.
            o.SetFont(GlobalCache.Font_SIM_BASE_FILE, 9, Font.BOLD);
            float[] widths = new float[] { 1f, 6f, 2f, 2f, 2f, 2f };
            PdfPTable table = o.CreatePDFTable(6, widths);
            //加上表头
            table.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("招标工程量清单项目名称");
            o.AddToCell2("单位");
            o.AddToCell2("数量");

            // The nested two-column table puts a caption above the unit-price and total
            // sub-headers. It is added with arguments 1, 2, so with the four cells before it the
            // header row fills six columns.
            widths = new float[] { 2f, 2f };
            PdfPTable prc = o.CreatePDFTable(widths);
            prc.AddCell(o.CreateCell2("暂估价(元)", 1, 2));
            prc.AddCell(o.CreateCell2("综合单价"));
            prc.AddCell(o.CreateCell2("合价"));
            o.AddToCell2(prc, 1, 2);
            return table;
        }

        //生成框架协议合同价清单部分
        public static void AddMaterialSection(PDFGenerate o, GlobalCache cache)
        {
            // These locals live outside the loop, so serial_number keeps its previous value for
            // any row whose level matches no branch below.
            string GCLMC = "";//工程量名称
            string DW = "";//单位
            string serial_number = "";//序号
            double SL = 0, ZHDJ = 0, HJ = 0;
            Section subsection = o.CreateSection("框 架 协 议 价 格 清 单", 1, cache.chap);
            o.SetFont(GlobalCache.Font_SIM_BASE_FILE, 18, Font.BOLD);
            o.AddInSection(o.CreateParagraph(1, "框 架 协 议 价 格 清 单"), subsection);
            o.SetFont(GlobalCache.Font_SIM_BASE_FILE, 9);
            Phrase name = o.CreatePhrase("工程名称:");
            Chunk phcname = o.CreateChunk(cache.strDwgcMC + "\n编号:" + cache.strDwgcBH + "\n");
            o.AddInSection(o.AddChunk(name, phcname), subsection);

            PdfPTable task_table = CreateFramework_QD_Table(o);
            o.SetFont(GlobalCache.Font_SIM_BASE_FILE, 9);
            // Quotes in the project number are doubled before being put in the filter, so A'1
            // becomes 'A''1'. A null number becomes an empty string.
            DataTable dt = DataAccessHelper.GetDataTable(cache, "WHERE DWGC_BH='" + (cache.strDwgcBH ?? "").Replace("'", "''") + "'");
            // The three counters run independently and are never reset. Each counts only its own
            // level, giving labels like 第1 and 第2 across the whole table.
            int serial_number1 = 1;//第一层序列号
            int serial_number2 = 1;//第二层序列号
            int serial_number3 = 1;//第三层序列号
            foreach (DataRow dr in dt.Rows)
            {
                if (dr[GlobalCache.QDXiangMuNeiRong_TREE_CUR_LEVER].ToString() == GlobalCache.CurLevelNo_WBGCL)
                {
                    // This level's label is a fixed constant from GlobalCache, not a count.
                    serial_number = GlobalCache.CurLevelNo_BXGCL;
                }
                else if (dr[GlobalCache.QDXiangMuNeiRong_TREE_CUR_LEVER].ToString() == GlobalCache.CurLevelNo_BXGCL)
                {
                    serial_number = "第" + serial_number1++.ToString();
                }
                else if (dr[GlobalCache.QDXiangMuNeiRong_TREE_CUR_LEVER].ToString() == GlobalCache.CurLevelNo_ZYGCL||
                    dr[GlobalCache.QDXiangMuNeiRong_TREE_CUR_LEVER].ToString() == GlobalCache.CurLevelNo_GCLZJ||
                    dr[GlobalCache.QDXiangMuNeiRong_TREE_CUR_LEVER].ToString()==GlobalCache.CurLevelNo_WGMXZYYX||
                    dr[GlobalCache.QDXiangMuNeiRong_TREE_CUR_LEVER].ToString()==GlobalCache.CurLevelNo_FBZXMZYYX)
                {
                    // Summary and description levels get an empty serial cell.
                    serial_number = "";
                }
                else if (dr[GlobalCache.QDXiangMuNeiRong_TREE_CUR_LEVER].ToString() == GlobalCache.CurLevelNo_XJFBGCL)
                {
                    serial_number = GlobalCache.CurLevelNo_XJFBZYGCL;
                }
                else if (dr[GlobalCache.QDXiangMuNeiRong_TREE_CUR_LEVER].ToString() == GlobalCache.CurLevelNo_XJFBZYGCL)
                {
                    serial_number = "第" + serial_number2++.ToString();
                }
                else if (dr[GlobalCache.QDXiangMuNeiRong_TREE_CUR_LEVER].ToString() == GlobalCache.CurLevelNo_BXGCZGCL)
                {
                    serial_number = GlobalCache.CurLevelNo_BXGCZYGCL;
                }
                else if (dr[GlobalCache.QDXiangMuNeiRong_TREE_CUR_LEVER].ToString() == GlobalCache.CurLevelNo_BXGCZYGCL)
                {
                    serial_number = "第" + serial_number3++.ToString();
                }
                GCLMC = dr[GlobalCache.QDXiangMuNeiRong_GCLMC].ToString();
                DW = dr[GlobalCache.QDXiangMuNeiRong_DW].ToString();
                // An empty cell, which includes a DBNull value, is read as 0. Any other
                // non-numeric text makes double.Parse throw, which aborts the section.
                SL = double.Parse(dr[GlobalCache.QDXiangMuNeiRong_SL].ToString() == "" ? "0" : dr[GlobalCache.QDXiangMuNeiRong_SL].ToString());
                ZHDJ = double.Parse(dr[GlobalCache.QDXiangMuNeiRong_ZHDJ].ToString() == "" ? "0" : dr[GlobalCache.QDXiangMuNeiRong_ZHDJ].ToString());
               
                HJ = double.Parse(dr[GlobalCache.QDXiangMuNeiRong_HJ].ToString() == "" ? "0" : dr[GlobalCache.QDXiangMuNeiRong_HJ].ToString());
                
                o.AddToCell2(serial_number);
                o.AddToCell2_Left(GCLMC, 1, 1);
                o.AddToCell2(DW);
                // Math.Round without a mode rounds halves to even, so 0.125 shows as 0.12. The
                // cost-summary section rounds the same value to 0.13.
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(SL, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ZHDJ, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(HJ, 2).ToString()), 1, 1);
            }
            // The table is added to the section only after all its rows are written.
            o.AddInSection(task_table, subsection);
            o.NewSectionPage(subsection);
        }

        //生成招标工程清单表头
        private static PdfPTable CreateZhaobiao_QD_Table(PDFGenerate o)
        {
            o.SetFont(GlobalCache.Font_SIM_BASE_FILE, 9, Font.BOLD);
            float[] widths = new float[] { 1f, 3f, 2f, 2f, 2f, 2f };
            PdfPTable table = o.CreatePDFTable(6, widths);
            //加上表头
            table.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("名称");
            o.AddToCell2("单位");
            o.AddToCell2("数量");
            o.AddToCell2("综合单价");
            o.AddToCell2("合价");
            return table;
        }

        //输出类别标题行
        private static void AddCategoryHeader(PDFGenerate o, string serial, string title)
        {
            // This fills all six columns so the row stays aligned: serial, left-aligned title, and
            // four empty cells.
            o.AddToCell2(serial);
            o.AddToCell2_Left(title, 1, 1);
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("");
        }

        //输出某一类别的清单行，返回该类别合价小计
        private static double AddCategoryRows(PDFGenerate o, DataTable dt, string levelNo)
        {
            // The subtotal adds unrounded amounts. Two rows of 0.125 each display as 0.13, but the
            // subtotal prints 0.25, not 0.26.
            double subtotal = 0;
            // Numbering restarts at 1 for each category, independent of the other categories.
            int serial_number = 1;
            foreach (DataRow dr in dt.Rows)
            {
                // Rows are picked by the tree-level column, the same column the framework section
                // uses to number rows; the level-type column is not interchangeable with it.
                if (dr[GlobalCache.QDXiangMuNeiRong_TREE_CUR_LEVER].ToString() != levelNo)
                {
                    continue;
                }
                string name1 = dr[GlobalCache.QDXiangMuNeiRong_GCLMC].ToString();
                string dw = dr[GlobalCache.QDXiangMuNeiRong_DW].ToString();
                double sl = double.Parse(dr[GlobalCache.QDXiangMuNeiRong_SL].ToString() == "" ? "0" : dr[GlobalCache.QDXiangMuNeiRong_SL].ToString());
                double zhdj = double.Parse(dr[GlobalCache.QDXiangMuNeiRong_ZHDJ].ToString() == "" ? "0" : dr[GlobalCache.QDXiangMuNeiRong_ZHDJ].ToString());
                double hj = double.Parse(dr[GlobalCache.QDXiangMuNeiRong_HJ].ToString() == "" ? "0" : dr[GlobalCache.QDXiangMuNeiRong_HJ].ToString());
                subtotal += hj;
                o.AddToCell2(serial_number++.ToString());
                o.AddToCell2_Left(name1, 1, 1);
                o.AddToCell2(dw);
                // Quantity keeps three decimals and prices keep two. All three use AwayFromZero,
                // so a half always rounds up in magnitude.
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zhdj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            }
            return subtotal;
        }

        //生成招标工程清单
        public static void AddCostSummarySection(PDFGenerate o, GlobalCache cache)
        {
            // The newline between each character makes the title print as a vertical column of
            // characters.
            Section subsection = o.CreateSection("分\r\n部\r\n分\r\n项\r\n工\r\n程\r\n量\r\n清\r\n单", 1, cache.chap);
            o.SetFont(GlobalCache.Font_SIM_BASE_FILE, 18, Font.BOLD);
            o.AddInSection(o.CreateParagraph(1, "分\r\n部\r\n分\r\n项\r\n工\r\n程\r\n量\r\n清\r\n单"), subsection);
            o.SetFont(GlobalCache.Font_SIM_BASE_FILE, 9);
            Phrase name = o.CreatePhrase("工程名称:");
            Chunk phcname = o.CreateChunk(cache.strDwgcMC + "\n编号:" + cache.strDwgcBH + "\n");
            o.AddInSection(o.AddChunk(name, phcname), subsection);

            PdfPTable task_table = CreateZhaobiao_QD_Table(o);
            o.SetFont(GlobalCache.Font_SIM_BASE_FILE, 9);
            // The same rows are scanned once for each of the three categories. A row whose tree
            // level matches none of them is not printed.
            DataTable dt = DataAccessHelper.GetDataTable(cache, "WHERE DWGC_BH='" + (cache.strDwgcBH ?? "").Replace("'", "''") + "'");

            // Calls are ordered header, rows, subtotal for each category. Because cells are
            // appended in call order, reordering them would move rows under the wrong heading.
            AddCategoryHeader(o, "一", "分类一");
            double sum1 = AddCategoryRows(o, dt, GlobalCache.CurLevelNo_BXGCL);
            // The label is given arguments 1, 5, so with the amount cell after it the subtotal row
            // fills six columns.
            o.AddToCell2("分类一小计", 1, 5);
            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            AddCategoryHeader(o, "二", "分类二");
            double sum2 = AddCategoryRows(o, dt, GlobalCache.CurLevelNo_XJFBZYGCL);
            o.AddToCell2("分类二小计", 1, 5);
            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            AddCategoryHeader(o, "三", "分类三");
            double sum3 = AddCategoryRows(o, dt, GlobalCache.CurLevelNo_BXGCZYGCL);
            // The grand total adds the three unrounded subtotals and is rounded only once, so it
            // can differ by a cent from the sum of the printed subtotals.
            double total = sum3 + sum1 + sum2;
            o.AddToCell2("分类三小计", 1, 5);
            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The total row uses the same five-plus-one layout as the subtotal rows, so its amount
            // sits under the 合价 column.
            o.AddToCell2("合计", 1, 5);
            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            o.AddInSection(task_table, subsection);
            o.NewSectionPage(subsection);
        }
    }
}
