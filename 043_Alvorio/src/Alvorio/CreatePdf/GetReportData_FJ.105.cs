/*
 * Turns the line items of a ReportData into report output. Three methods build one TableContext
 * page each: a header map holds the title under MC2 and the rounded total under MC6, and each row
 * is a dictionary keyed XM and MC1 to MC6. Which rows appear depends on each item's Lx value.
 * WriteZhdj_YC13 instead writes straight into an iTextSharp chapter section. It builds one
 * 12-column table per qualifying item by calling the InsertXM_YC13, InsertDeBt_YC13,
 * InsertDeData_YC13 and material-detail helpers in a fixed order.
 */
using System;
using System.Collections.Generic;
using ReportModels2;
using DataBaseInterFace.Model;
using System.Data;
using System.Linq;
using ReportModels;
using iTextSharp.text.pdf;
using iTextSharp.text;
using PdfWriting;
using System.Runtime.CompilerServices;


namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {

        /// <summary>
        /// 人材费及管理费计算表
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteRcjhz_YC13(ReportData gc, string args1, string args2)
        {
            // The result always holds exactly one page, and every row goes onto it however many
            // items there are.
            List<TableContext> pageList = new List<TableContext>();
            TableContext page = new TableContext();
            page.SetRowMaps(new List<Dictionary<string, string>>());

            #region 页头设置

            Dictionary<string, string> head = new Dictionary<string, string>();
            // The header map gets MC2 here and MC6 only after all loops. Dictionary.Add throws on
            // a duplicate key, so each header key must be added once.
            page.SetRowMap(new Dictionary<string, string>());
            page.GetRowMap().Add("MC2", "单项流水席费用计算表" + gc.Mc + "（" + gc.Bh + "）");
            #endregion

            #region 人材机信息
            // jsCount numbers the rows inside one group and is reset before each later group. For
            // example, two labor items are numbered 1 and 2, and the first machinery item starts
            // again at 1.
            int jsCount = 1;
            decimal renCaiHeJi = 0;
            decimal renGongHeJi = 0;
            decimal cailiaoHeJi = 0;
            decimal jiangBanHeJi = 0;
            // A group heading row carries the same seven keys as the item rows, with only XM and
            // MC2 filled, so every row has the same column set.
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("XM", "标准指标名称");
            data.Add("MC1", "");
            data.Add("MC2", "人工费");
            data.Add("MC3", "");
            data.Add("MC4", "");
            data.Add("MC5", "");
            data.Add("MC6", "");
            page.GetRowMaps().Add(data);


            // Only items whose Lx equals the group label exactly are listed. Items with any other
            // Lx appear in no group and add nothing to the total.
            foreach (QingBiaoData item in gc.ListRcjhzMx.Where(r => r.Lx == "人工费"))
            {
                data = new Dictionary<string, string>();
                data.Add("XM", (jsCount++).ToString());
                data.Add("MC1", item.Bh);
                // The description column is the item name, two spaces, then the item's Gz entry
                // from DicData.
                data.Add("MC2", item.Mc + "  " + item.DicData["Gz"]);
                data.Add("MC3", item.Dw);
                // Quantity and amount are formatted by ConvertToJe and unit price by ConvertToFl,
                // so each column's display format is decided by those helpers.
                data.Add("MC4", WriteCommon.ConvertToJe(item.Sl.ToString()));
                data.Add("MC5", WriteCommon.ConvertToFl(item.Dj.ToString()));
                data.Add("MC6", WriteCommon.ConvertToJe(item.Hj.ToString()));
                page.GetRowMaps().Add(data);
                renGongHeJi += item.Hj;
                // renCaiHeJi sums the raw Hj of every row in all three groups. For example, labor
                // 100.5, machinery 20 and material 30.25 give 150.75.
                renCaiHeJi += item.Hj;
                
            }

            // Numbering restarts for the machinery group.
            jsCount = 1;

            data = new Dictionary<string, string>();
            data.Add("XM", "二、机械费");
            data.Add("MC1", "");
            data.Add("MC2", "机械费");
            data.Add("MC3", "");
            data.Add("MC4", "");
            data.Add("MC5", "");
            data.Add("MC6", "");
            page.GetRowMaps().Add(data);

            foreach (QingBiaoData item in gc.ListRcjhzMx.Where(r => r.Lx == "机械费"))
            {
                data = new Dictionary<string, string>();
                data.Add("XM", (jsCount++).ToString());
                data.Add("MC1", item.Bh);
                data.Add("MC2", item.Mc + "  " + item.DicData["Gz"]);
                data.Add("MC3", item.Dw);
                data.Add("MC4", WriteCommon.ConvertToJe(item.Sl.ToString()));
                data.Add("MC5", WriteCommon.ConvertToFl(item.Dj.ToString()));
                data.Add("MC6", WriteCommon.ConvertToJe(item.Hj.ToString()));
                page.GetRowMaps().Add(data);
                jiangBanHeJi += item.Hj;
                renCaiHeJi += item.Hj;
            }

            // Numbering restarts for the material group.
            jsCount = 1;

            data = new Dictionary<string, string>();
            data.Add("XM", "三、材料费");
            data.Add("MC1", "");
            data.Add("MC2", "材料费");
            data.Add("MC3", "");
            data.Add("MC4", "");
            data.Add("MC5", "");
            data.Add("MC6", "");
            page.GetRowMaps().Add(data);

            foreach (QingBiaoData item in gc.ListRcjhzMx.Where(r => r.Lx == "材料费"))
            {
                data = new Dictionary<string, string>();
                data.Add("XM", (jsCount++).ToString());
                data.Add("MC1", item.Bh);
                data.Add("MC2", item.Mc + "  " + item.DicData["Gz"]);
                data.Add("MC3", item.Dw);
                data.Add("MC4", WriteCommon.ConvertToJe(item.Sl.ToString()));
                data.Add("MC5", WriteCommon.ConvertToFl(item.Dj.ToString()));
                data.Add("MC6", WriteCommon.ConvertToJe(item.Hj.ToString()));
                page.GetRowMaps().Add(data);
                cailiaoHeJi += item.Hj;
                renCaiHeJi += item.Hj;
            }

            #endregion
            // The grand total is rounded to two places once, after summing the unrounded amounts,
            // and is then formatted like the row amounts.
            page.GetRowMap().Add("MC6", WriteCommon.ConvertToJe(WriteCommon.MathRound(renCaiHeJi, 2).ToString()));
            pageList.Add(page);
            return pageList;
        }

        /// <summary>
        /// 单位申报
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteDwsb_YC13(ReportData gc, string args1, string args2)
        {
            // This builds the same page shape as WriteRcjhz_YC13 but as one flat list with no
            // group headings, and its rows have no MC1 key.
            List<TableContext> pageList = new List<TableContext>();
            TableContext page = new TableContext();
            page.SetRowMaps(new List<Dictionary<string, string>>());

            Dictionary<string, string> head = new Dictionary<string, string>();
            page.SetRowMap(new Dictionary<string, string>());

            page.GetRowMap().Add("MC2", "单项流水席费用计算表" + gc.Mc + "（" + gc.Bh + "）");
            int jsCount = 1;
            decimal renCaiHeJi = 0;

            Dictionary<string, string> data;

            // Only items with Lx "项目名称表" are listed and summed. If there are none, the page has no
            // rows and its total is zero.
            foreach (QingBiaoData item in gc.ListRcjhzMx.Where(r => r.Lx == "项目名称表"))
            {
                data = new Dictionary<string, string>();
                data.Add("XM", (jsCount++).ToString());
                data.Add("MC2", item.Mc + "  " + item.DicData["Gz"]);
                data.Add("MC3", item.Dw);
                data.Add("MC4", WriteCommon.ConvertToJe(item.Sl.ToString()));
                data.Add("MC5", WriteCommon.ConvertToFl(item.Dj.ToString()));
                data.Add("MC6", WriteCommon.ConvertToJe(item.Hj.ToString()));
                page.GetRowMaps().Add(data);
                renCaiHeJi += item.Hj;
            }

            // The rounded sum of the listed Hj values goes into the header map under MC6.
            page.GetRowMap().Add("MC6", WriteCommon.ConvertToJe(WriteCommon.MathRound(renCaiHeJi, 2).ToString()));
            pageList.Add(page);
            return pageList;
        }


        /// <summary>
        /// 单位自测
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteDwZc_YC13(ReportData gc, string args1, string args2)
        {
            // This builds the same single-page layout again, this time for items with Lx "个人所得税".
            List<TableContext> pageList = new List<TableContext>();
            TableContext page = new TableContext();
            page.SetRowMaps(new List<Dictionary<string, string>>());

            Dictionary<string, string> head = new Dictionary<string, string>();
            page.SetRowMap(new Dictionary<string, string>());

            page.GetRowMap().Add("MC2", "单项流水席费用计算表" + gc.Mc + "（" + gc.Bh + "）");
            int jsCount = 1;
            decimal renCaiHeJi = 0;

            Dictionary<string, string> data;

            foreach (QingBiaoData item in gc.ListRcjhzMx.Where(r => r.Lx == "个人所得税"))
            {
                data = new Dictionary<string, string>();
                data.Add("XM", (jsCount++).ToString());
                // Here the name and the Gz entry are joined with no separator.
                data.Add("MC2", item.Mc + item.DicData["Gz"]);
                data.Add("MC3", item.Dw);
                data.Add("MC4", WriteCommon.ConvertToJe(item.Sl.ToString()));
                data.Add("MC5", WriteCommon.ConvertToFl(item.Dj.ToString()));
                data.Add("MC6", WriteCommon.ConvertToJe(item.Hj.ToString()));
                page.GetRowMaps().Add(data);
                renCaiHeJi += item.Hj;
            }
            // The total is rounded once after the loop, as in the other two list methods.
            page.GetRowMap().Add("MC6", WriteCommon.ConvertToJe(WriteCommon.MathRound(renCaiHeJi, 2).ToString()));
            pageList.Add(page);
            return pageList;
        }

        /// <summary>
        /// 计算表
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZhdj_YC13(ReportData gc, Chapter chap, ReportEntry report, PdfReportWriter pdfCommon)
        {
            // When ZhbbLx is "一般计税" nothing is written: no section, no title and no page break.
            if (gc.DicData["ZhbbLx"] == "一般计税")
            {
                return;
            }
            // The depth is set before the section is created at level 1 under chap.
            pdfCommon.SetSectionNumDepth(1);
            Section section = pdfCommon.AddSection2(report.ReportChapter, 1, chap);

            //插入单项工程标头

            Paragraph ReportTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.FontSet(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            ReportTitle.Alignment = Element.ALIGN_CENTER;
            section.Add(ReportTitle);


            //补充一个项目名称
            Paragraph xmmc = new Paragraph("项目名称：" + gc.Mc + "（" + gc.Bh + "）", pdfCommon.FontSet("宋体", 9, 0, iTextSharp.text.Color.BLACK));
            xmmc.Alignment = Element.ALIGN_LEFT;
            section.Add(xmmc);

            // Twelve equal relative column widths. The cells that the helpers add per row must fit
            // this column count.
            float[] ColumnOrigin = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            PdfPTable tableOrigin = null;
            // The header font goes to the item heading row and the content font to every other
            // cell.
            Font fontHead = pdfCommon.FontSet(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontText = pdfCommon.FontSet(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            List<QingBiaoData> listRcjh = gc.ListRcjhzMx;
            // All tables depend on ListRcjhzMx being non-null and non-empty, even though the loops
            // walk ListFbfx and ListCsxm. Otherwise only the title, the project name and the page
            // break are written.
            if (gc.ListRcjhzMx!=null&&listRcjh.Count>0)
            {

                // Each item gets its own fresh table, filled in a fixed order: item heading, title
                // cell, column headings, data rows, then material detail rows. The table is then
                // added to the section.
                foreach (QingBiaoData item in gc.ListFbfx.Where(r => r.Lx == "项目名称表"))
                {
                    tableOrigin = pdfCommon.CreateTable(ColumnOrigin);
                 
                    InsertXM_YC13(pdfCommon, tableOrigin, item, fontHead);
                    pdfCommon.AddTableCell(tableOrigin, "流水席费用计算表", 1, 12, 1, 5, fontText, null);//标题

                    InsertDeBt_YC13(pdfCommon, tableOrigin,fontText);
                    InsertDeData_YC13(gc, pdfCommon, tableOrigin, item, fontText);
                    InsertClfMx_YC13(gc, pdfCommon, tableOrigin, item, fontText);
                

                    pdfCommon.AddElementToSection(tableOrigin, section);

                }
                // Only ListCsxm items with a non-zero Dj are considered. A table is only added to
                // the section when ListQtxmEx holds at least one entry whose Pid equals the item's
                // Sid.
                foreach (QingBiaoData item in gc.ListCsxm.Where(r => r.Dj != 0))
                {
                    tableOrigin = pdfCommon.CreateTable(ColumnOrigin);
                    if (item.Dj != 0)
                    {
                        if (gc.ListQtxmEx.Where(r => r.Pid == item.Sid) != null)
                        {
                            if (gc.ListQtxmEx.Where(r => r.Pid == item.Sid).Count() != 0)
                            {
                                InsertXM_YC13(pdfCommon, tableOrigin, item, fontHead);
                                pdfCommon.AddTableCell(tableOrigin, "流水席费用计算表", 1, 12, 1, 5, fontText, null);//标题

                                InsertDeBt_YC13(pdfCommon, tableOrigin,fontText);
                                InsertDeData_YC13(gc, pdfCommon, tableOrigin, item, fontText);
                                // These items get their detail rows from InsertCsClfMx_YC13 rather
                                // than InsertClfMx_YC13.
                                InsertCsClfMx_YC13(gc, pdfCommon, tableOrigin, item, fontText);
                 

                                pdfCommon.AddElementToSection(tableOrigin, section);
                            }
                        }
                    }

                }
            }
            

            // The section ends with a new page whether or not any table was added, so the next
            // report starts on a fresh page.
            section.NewPage();
        }
    }
}
