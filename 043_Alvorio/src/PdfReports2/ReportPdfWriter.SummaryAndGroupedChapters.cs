/*
 * Builds two PDF report sections with iTextSharp through a PdfReportWriter helper, both in the
 * same order: set the page layout, open a section under the given chapter, add a centered title
 * and a "清表" caption followed by m.Mc, fill one PdfPTable, optionally add total rows, then attach
 * the table and force a page break. WriteSummaryChapter2 draws a 12-column table of clearing rows
 * from one of two lists in ReportData and keeps two running totals. WriteGroupedChapter draws a
 * 6-column table that groups m.ListQtxm items under the children of each m.ListJjcx entry by
 * matching UniqueKey. Fonts, title text and whether totals print come from the ReportEntry
 * settings.
 */
using System;
using System.Linq;
using DataBaseInterFace.Model;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.CreatePdf;
using ReportModels;
using PdfWriting;


namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// Writes the 12-column clearing table into a new section of chapter o; fTotal and fTotalGd
        /// are gathered while the rows are written, so the total rows can only be added after the
        /// data loops finish.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteSummaryChapter2(ReportData m, Chapter o, ReportEntry p, PdfReportWriter s)
        {
            s.SetPageLayout(1);

            //创建节
            iTextSharp.text.Section t = s.AddSection2(p.ReportChapter, 1, o);

            //标题
            iTextSharp.text.Paragraph pTitle = new iTextSharp.text.Paragraph(p.ReportTitle.Title, s.GetFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            pTitle.Alignment = Element.ALIGN_CENTER;
            //将pTitle导入section内
            t.Add(pTitle);

            iTextSharp.text.Font font_left_head = s.GetFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            iTextSharp.text.Font font_left = s.GetFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
            // Caption above the table: the fixed label followed directly by m.Mc, both in a fixed
            // 9-point 宋体 black font instead of the fonts configured in the ReportEntry.
            Phrase phrase2 = new Phrase("清表", s.GetFont("宋体", 9, 0, Alvorio.CreatePdf.Color.BLACK));
            iTextSharp.text.Chunk chunkXh = new iTextSharp.text.Chunk(m.Mc, s.GetFont("宋体", 9, 0, Alvorio.CreatePdf.Color.BLACK));
            phrase2.Add(chunkXh);                
            t.Add(phrase2);
            // Twelve relative column widths, where the second column is 2.5 times as wide as each
            // of the others (5 against 2); the variable is reused below for the nested header
            // tables.
            float[] _P = new float[12] { 2f, 5f, 2f,2f,2f,2f,2f,2f,2f,2f,2f,2f};

            //清表
            iTextSharp.text.pdf.PdfPTable table1 = s.CreateTable(_P);
            // The first row is repeated at the top of every page the table runs onto.
            table1.HeaderRows = 1;
            s.AddTableCell(table1, "序号", 1, 1, 1, 5, font_left_head, null); 
            s.AddTableCell(table1, "工程或费用名称", 1, 1, 1, 5, font_left_head, null); 
            s.AddTableCell(table1, "金额", 1, 1, 1, 5, font_left_head, null);
            // Each header group from here is a nested two-column table placed into one cell of
            // table1: a caption cell first, then two unit cells such as m2, cm or 棵.
            _P = new float[2] { 2f, 2f };
            iTextSharp.text.pdf.PdfPTable t1 = s.CreateTable(_P);
            s.AddTableCell(t1, "场地清理", 1, 2, 1, 5, font_left_head, null); 
            s.AddTableCell(t1, "厚0.3m内", 1, 1, 1, 5, font_left_head, null); 
            s.AddTableCell(t1, "m2", 1, 1, 1, 5, font_left_head, null); 
            s.AddElementCell(table1, t1, 1, 2);  
            _P = new float[2] { 2f, 2f};
            t1 = s.CreateTable(_P);
            s.AddTableCell(t1, "挖树根", 1, 2, 1, 5, font_left_head, null); 
            s.AddTableCell(t1, "cm", 1, 1, 1, 5, font_left_head, null); 
            s.AddTableCell(t1, "棵", 1, 1, 1, 5, font_left_head, null); 
            s.AddElementCell(table1, t1, 1, 2); 
            _P = new float[2] { 2f, 2f };
            t1 = s.CreateTable(_P);
            s.AddTableCell(t1, "砍树", 1, 2, 1, 5, font_left_head, null); 
            s.AddTableCell(t1, "cm", 1, 1, 1, 5, font_left_head, null); 
            s.AddTableCell(t1, "棵", 1, 1, 1, 5, font_left_head, null);
            s.AddElementCell(table1, t1, 1, 2);
                    
            _P = new float[2] { 2f, 2f };
            t1 = s.CreateTable(_P);
            s.AddTableCell(t1, "挖竹根", 1, 2, 1, 5, font_left_head, null); 
            s.AddTableCell(t1, "cm", 1, 1, 1, 5, font_left_head, null); 
            s.AddTableCell(t1, "棵", 1, 1, 1, 5, font_left_head, null);
            s.AddElementCell(table1, t1, 1, 2);
            s.AddTableCell(table1, "平整场地", 1, 1, 1, 5, font_left_head, null);
            // XhNumber1 counts only the rows that pass the filter, so numbering stays 1, 2, 3 even
            // when entries are skipped.
            int XhNumber1 = 1;
            decimal fTotal = 0;
            decimal fTotalGd = 0;

            // ListRcjhzMx is used whenever it has any item; ListQtxmEx is read only when it is
            // empty, and on that path fTotalGd is never added to, so its total row shows zero.
            if (m.ListRcjhzMx.Count > 0)
            {
                foreach (QingBiaoData model in m.ListRcjhzMx)
                {
                    // Only entries whose sftfj is exactly "清表" are printed; all others are skipped
                    // without affecting either total.
                    if (model.DicData["sftfj"] == "清表")
                    {
                        if (model.DicData["iscl"] == "是")
                        {
                            // fTotalGd sums Hj rather than tzxe, and only for rows whose iscl is
                            // "是"; those rows are still printed and still add to fTotal.
                            fTotalGd = fTotalGd + model.Hj;
                        }
                        // An empty tzxe counts as 0; any other text must parse as a decimal, or
                        // Convert.ToDecimal throws. Example: tzxe values "12.5", "" and "3" give
                        // fTotal 15.5. The same tzxe text is shown in the seventh column, where
                        // the total row later places fTotal.
                        fTotal = fTotal + Convert.ToDecimal(model.DicData["tzxe"] == "" ? "0" : model.DicData["tzxe"]);
                        // Twelve cells are added per entry, one for each of the twelve column
                        // widths, so consecutive entries stay aligned in the table.
                        s.AddTableCell(table1, (XhNumber1++).ToString(), 1, 1, 1, 5, font_left, null);
                        s.AddAlignedTableCell(table1, model.DicData["szg"] + "至" + model.DicData["ezg"], 1, 1, 0, 5, font_left, Element.ALIGN_CENTER, null);
                        s.AddAlignedTableCell(table1, model.DicData["lcm"], 1, 1, 1, 5, font_left, Element.ALIGN_CENTER, null);
                        s.AddTableCell(table1, WriteCommon.ConvertToJe(model.Sl.ToString()), 1, 1, 2, 5, font_left, null);
                        s.AddTableCell(table1, "", 1, 1, 1, 5, font_left, null);
                        s.AddTableCell(table1, WriteCommon.ConvertToJe(model.DicData["zggd"].ToString()), 1, 1, 2, 5, font_left, null);
                        s.AddTableCell(table1, WriteCommon.ConvertToJe(model.DicData["tzxe"].ToString()), 1, 1, 2, 5, font_left, null);
                        s.AddTableCell(table1, "", 1, 1, 1, 5, font_left, null);
                        s.AddTableCell(table1, "", 1, 1, 1, 5, font_left, null);
                        s.AddTableCell(table1, "", 1, 1, 1, 5, font_left, null);
                        s.AddTableCell(table1, "", 1, 1, 1, 5, font_left, null);
                        s.AddTableCell(table1, "", 1, 1, 0, 5, font_left, null);

                    }
                }

            }
            else
            {             

                // On this path fTotal sums gczj, which is shown in the seventh column; unlike the
                // == test above, calling Equals throws if a row's sftfj value is null.
                foreach (QingBiaoData model in m.ListQtxmEx.Where(r => r.DicData["sftfj"].Equals("清表")))
                {
                    // Same rule as above: an empty gczj counts as 0 and non-numeric text makes
                    // Convert.ToDecimal throw.
                    fTotal = fTotal + Convert.ToDecimal(model.DicData["gczj"] == "" ? "0" : model.DicData["gczj"]);
                    s.AddTableCell(table1, (XhNumber1++).ToString(), 1, 1, 1, 5, font_left, null);
                    s.AddAlignedTableCell(table1, model.DicData["szg"] + "至" + model.DicData["ezg"], 1, 1, 0, 5, font_left, Element.ALIGN_CENTER, null);
                    s.AddAlignedTableCell(table1, model.DicData["lcm"], 1, 1, 1, 5, font_left, Element.ALIGN_CENTER, null);
                    s.AddTableCell(table1, WriteCommon.ConvertToJe(model.DicData["field17"]), 1, 1, 2, 5, font_left, null);
                    s.AddTableCell(table1, WriteCommon.ConvertToJe(model.DicData["field25"]), 1, 1, 2, 5, font_left, null);
                    s.AddTableCell(table1, WriteCommon.ConvertToJe(model.DicData["zggd"]), 1, 1, 2, 5, font_left, null);
                    s.AddTableCell(table1, WriteCommon.ConvertToJe(model.DicData["gczj"]), 1, 1, 2, 5, font_left, null);
                    s.AddTableCell(table1, WriteCommon.ConvertToJe(model.DicData["field22"]), 1, 1, 2, 5, font_left, null);
                    s.AddTableCell(table1, WriteCommon.ConvertToJe(model.DicData["field12"]), 1, 1, 2, 5, font_left, null);
                    s.AddTableCell(table1, WriteCommon.ConvertToJe(model.DicData["field15"]), 1, 1, 2, 5, font_left, null);
                    s.AddTableCell(table1, WriteCommon.ConvertToJe(model.DicData["field18"]), 1, 1, 2, 5, font_left, null);
                    s.AddTableCell(table1, "", 1, 1, 0, 5, font_left, null);
                }
            }
             // Two twelve-cell total rows: the first carries fTotal and the second fTotalGd, each
             // in the seventh column and passed through MathRound with 2 places before formatting.
             if (p.ReportTableSum.IsPrint == true)
             {
                iTextSharp.text.Font f = s.GetFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);

                 s.AddTableCell(table1, "", 1, 1, 1, 5, f, null);
                 s.AddTableCell(table1, "合计", 1, 1, 0, 5, f, null);
                 s.AddTableCell(table1, "", 1, 1, 1, 5, f, null);
                 s.AddTableCell(table1, "", 1, 1, 1, 5, f, null);
                 s.AddTableCell(table1, "", 1, 1, 1, 5, f, null);
                 s.AddTableCell(table1, "", 1, 1, 1, 5, f, null);
                 s.AddTableCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(fTotal, 2).ToString()), 1, 1, 2, 5, f, null);
                 s.AddTableCell(table1, "", 1, 1, 1, 5, f, null);
                 s.AddTableCell(table1, "", 1, 1, 1, 5, f, null);
                 s.AddTableCell(table1, "", 1, 1, 1, 5, f, null);
                 s.AddTableCell(table1, "", 1, 1, 1, 5, f, null);
                 s.AddTableCell(table1, "", 1, 1, 1, 5, f, null);
                 s.AddTableCell(table1, "", 1, 1, 1, 5, f, null);
                 s.AddTableCell(table1, "合计", 1, 1, 0, 5, f, null);
                 s.AddTableCell(table1, "", 1, 1, 1, 5, f, null);
                 s.AddTableCell(table1, "", 1, 1, 1, 5, f, null);
                 s.AddTableCell(table1, "", 1, 1, 1, 5, f, null);
                 s.AddTableCell(table1, "", 1, 1, 1, 5, f, null);
                 s.AddTableCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(fTotalGd, 2).ToString()), 1, 1, 2, 5, f, null);
                 s.AddTableCell(table1, "", 1, 1, 1, 5, f, null);
                 s.AddTableCell(table1, "", 1, 1, 1, 5, f, null);
                 s.AddTableCell(table1, "", 1, 1, 1, 5, f, null);
                 s.AddTableCell(table1, "", 1, 1, 1, 5, f, null);
                 s.AddTableCell(table1, "", 1, 1, 1, 5, f, null);

                
             }
            // The table is attached only after all rows and totals are added, and NewPage then
            // makes the next content start on a fresh page.
            s.AddElementToSection(table1, t);
            //分页显示
            t.NewPage();
        }

        /// <summary>
        /// Writes a six-column grouped table: for each child of each ListJjcx entry, a heading row
        /// with the child's field2, then numbered rows for the ListQtxm items that share its
        /// UniqueKey.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteGroupedChapter(ReportData m, Chapter o, ReportEntry p, PdfReportWriter s)
        {
            s.SetPageLayout(1);

            //创建节
            iTextSharp.text.Section t = s.AddSection2(p.ReportChapter, 1, o);

            //标题
            iTextSharp.text.Paragraph pTitle = new iTextSharp.text.Paragraph(p.ReportTitle.Title, s.GetFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            pTitle.Alignment = Element.ALIGN_CENTER;
            //将pTitle导入section内
            t.Add(pTitle);

            iTextSharp.text.Font font_left_head = s.GetFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            iTextSharp.text.Font font_left = s.GetFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
            Phrase phrase2 = new Phrase("清表", s.GetFont("宋体", 9, 0, Alvorio.CreatePdf.Color.BLACK));
            iTextSharp.text.Chunk chunkXh = new iTextSharp.text.Chunk(m.Mc, s.GetFont("宋体", 9, 0, Alvorio.CreatePdf.Color.BLACK));
            phrase2.Add(chunkXh);
            t.Add(phrase2);
            // Relative widths: the name and unit columns are each three times as wide as the
            // number column.
            float[] _P = new float[6] { 1f, 3f, 3f, 2f,2f,2f};

            iTextSharp.text.pdf.PdfPTable table1 = s.CreateTable(_P);
            table1.HeaderRows = 1;
            s.AddTableCell(table1, "序号", 1, 1, 1, 5, font_left_head, null);
            s.AddTableCell(table1, "分部分项工程名称", 1, 1,1, 5, font_left_head, null);
            s.AddTableCell(table1, "单位", 1, 1, 1, 5, font_left_head, null);
            s.AddTableCell(table1, "工程量", 1, 1, 1, 5, font_left_head, null);
            s.AddTableCell(table1, "综合单价（元）", 1, 1, 1, 5, font_left_head, null);
            s.AddTableCell(table1, "合价", 1, 1, 1, 5, font_left_head, null);
            //清表
            decimal fTotal = 0;
            // Only the Children of each ListJjcx entry produce rows; the entries themselves print
            // nothing, and an entry with no children adds nothing.
            foreach (QingBiaoData modelProject in m.ListJjcx)
            {
                foreach (QingBiaoData model in modelProject.Children)
                {
                    // Group heading row: six cells with field2 in the second column and the rest
                    // blank, so every group starts on its own row even when no item matches it.
                    s.AddTableCell(table1, "", 1, 1, 1, 5, font_left, null);
                    s.AddTableCell(table1, model.DicData["field2"], 1, 1, 0, 5, font_left, null);
                    s.AddTableCell(table1, "", 1, 1, 1, 5, font_left, null);
                    s.AddTableCell(table1, "", 1, 1, 1, 5, font_left, null);
                    s.AddTableCell(table1, "", 1, 1, 1, 5, font_left, null);
                    s.AddTableCell(table1, "", 1, 1, 1, 5, font_left, null);
                    // Numbering restarts at 1 for every group.
                    int XhNumber1 = 1;
                    // Each child scans the whole of ListQtxm for items with its UniqueKey, so the
                    // work grows with children times items; items matching no child never appear
                    // or count.
                    foreach (QingBiaoData tempModel in m.ListQtxm.Where(r => r.UniqueKey == model.UniqueKey))
                    {
                        // Only items with Xmlb "2" produce a row: Hj goes in the fourth column,
                        // under the 工程量 header, and field6 in the sixth.
                        if (Array.IndexOf(new string[] { "2" }, tempModel.Xmlb) >= 0)
                        {
                            s.AddTableCell(table1, (XhNumber1++).ToString(), 1, 1, 1, 5, font_left, null);
                            s.AddAlignedTableCell(table1, tempModel.Mc, 1, 1, 0, 5, font_left, Element.ALIGN_CENTER, null);
                            s.AddAlignedTableCell(table1, "", 1, 1, 0, 5, font_left, Element.ALIGN_CENTER, null);
                            s.AddTableCell(table1, WriteCommon.ConvertToJe(tempModel.Hj.ToString()), 1, 1, 2, 5, font_left, null);
                            s.AddTableCell(table1, "", 1, 1, 2, 5, font_left, null);
                            s.AddAlignedTableCell(table1, tempModel.DicData["field6"], 1, 1, 0, 5, font_left, Element.ALIGN_CENTER, null);
                        }
                        // Items with Xmlb "1" add their Hj to fTotal but print no row, and "2"
                        // items never count toward it. Example: a "1" item with Hj 40 and a "2"
                        // item with Hj 15 print one row showing 15 and give a total of 40.
                        if (tempModel.Xmlb == "1")
                        {
                            fTotal = fTotal + tempModel.Hj;
                        }

                    }

                }

            }
           
            // One six-cell total row, with fTotal passed through MathRound with 2 places and
            // placed in the fourth column.
            if (p.ReportTableSum.IsPrint == true)
            {
                iTextSharp.text.Font f = s.GetFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
                s.AddTableCell(table1, "", 1, 1, 2, 5, f, null);
                s.AddTableCell(table1, "合计", 1, 1, 1, 5, f, null);
                s.AddTableCell(table1, "", 1, 1, 2, 5, f, null);
                s.AddTableCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(fTotal, 2).ToString()), 1, 1, 2, 5, f, null);
                s.AddTableCell(table1, "", 1, 1, 2, 5, f, null);
                s.AddTableCell(table1, "", 1, 1, 2, 5, f, null);
           
            }
            // Attached after the total row, followed by the same page break as in
            // WriteSummaryChapter2.
            s.AddElementToSection(table1, t);
            //分页显示
            t.NewPage();
        }
    }
}
