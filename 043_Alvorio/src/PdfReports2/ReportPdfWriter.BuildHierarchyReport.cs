/*
 * Three builders of the partial ReportPdfWriter class each write one PDF report section. Each one
 * takes the report data m, a parent chapter o, style settings p and the writer helper s. It adds a
 * centred title and a fixed-font info line naming m.Mc and m.Bh, then fills a table through the
 * helper's cell methods and may add a sum row. Last, it attaches the table to the section and ends
 * with a page break. BuildHierarchyReport walks m.ListFbfx into a nine-column table, while
 * BuildAmountReport2 and BuildItemReport walk m.ListGfsj into six columns. The cells of every row,
 * counted with their column spans, must add up to the table's column count.
 */
using iTextSharp.text.pdf;
using System.Linq;
using iTextSharp.text;
using Color = Alvorio.CreatePdf.Color;
using System.Windows.Forms;
using ReportModels;
using Resources;

namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// 构件分析 20240917
        /// </summary>
        /// <param name="m">报表数据</param>
        /// <param name="o">章节</param>
        /// <param name="p">报表样式</param>
        /// <param name="s">写入工具</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildHierarchyReport(DataBaseInterFace.Model.Dwgc m, Chapter o, ReportEntry p, PdfWriting.PdfReportWriter s)
        {
            //此处一级层级为1
            s.SetLevel(1);
            // The section is numbered at depth 1 under chapter o, after the writer's level has
            // been set to 1 just above.
            Section section_2 = s.AddSection2(p.ReportChapter, 1, o);
            var paragraphTitle = new Paragraph(p.ReportTitle.Title, s.GetFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            paragraphTitle.Alignment = Element.ALIGN_CENTER;//中心对齐
            section_2.Add(paragraphTitle);
            var font1 = s.GetFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);

            // The info line is one Phrase in fixed 9-point 宋体 black: the label, then m.Mc, a
            // second label and m.Bh appended as one Chunk. The tab runs only space the parts
            // apart.
            var paragraphInfo = new Phrase("\t\t\t\t\t\t\t\t\t\t全费工程价(元)：", s.GetFont("宋体", 9f, 0, Color.BLACK));
            var bd = new Chunk(m.Mc + "\t\t\t\t\t\t\t\t\t\t专业名称：" + m.Bh + "\t\t\t\t\t\t\t\t\t\t", s.GetFont("宋体", 9f, 0, Color.BLACK));
            paragraphInfo.Add(bd);
            section_2.Add(paragraphInfo);
            // Nine relative widths summing to 20, so the fourth column gets 4/20 of the table
            // width. Every row below must fill these nine columns, where the fourth argument of
            // AddTableCell is the column span (see the note in the builders below).
            var widths = new[] { 1, 3, 3, 4, 1, 2, 2, 2, 2 }.Select(_ => (float)_).ToArray();
            var table = s.CreateTable(widths);
            // The first row repeats on each page. The nested header table built below sits inside
            // that single row, so all three of its rows repeat with it.
            table.HeaderRows = 1;
            // Six single-column header cells, with labels taken from DecryptPayloadText; some keys
            // are shared with the other two builders.
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, font1);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20600), 1, 1, 1, 5, font1);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, font1);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37388), 1, 1, 1, 5, font1);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37404), 1, 1, 1, 5, font1);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20636), 1, 1, 1, 5, font1);

            // The last three header columns are a nested three-column table. Its title cell spans
            // all three columns, then two cells whose third argument is 2 are followed by two
            // single cells. The counts only fit if that third argument is a row span: the two tall
            // cells fill columns 1–2 of rows two and three, and the single cells land in column 3
            // of each.
            var innerWidths = new[] { 2, 2, 2 }.Select(_ => (float)_).ToArray();
            var innerTable = s.CreateTable(innerWidths);
            s.AddTableCell(innerTable, NativeCryptoHelper.DecryptPayloadText(37418), 1, 3, 1, 5, font1);
            s.AddTableCell(innerTable, NativeCryptoHelper.DecryptPayloadText(27256), 2, 1, 1, 5, font1);
            s.AddTableCell(innerTable, NativeCryptoHelper.DecryptPayloadText(20756), 2, 1, 1, 5, font1);
            s.AddTableCell(innerTable, NativeCryptoHelper.DecryptPayloadText(36474), 1, 1, 1, 5, font1);
            s.AddTableCell(innerTable, NativeCryptoHelper.DecryptPayloadText(38250), 1, 1, 1, 5, font1);
            // The nested table goes in as one cell spanning three columns, so the header row fills
            // 6 + 3 = 9.
            s.AddElementCell(table, innerTable, 1, 3);

            //表格数据字体
            var fontContent = s.GetFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);

            // level is the Level of the first Rows entry, or -1 when there is none. Only Rows
            // entries with that same Level are printed below. For example, Rows at levels 2, 3, 2
            // give level 2, and the level-3 entry is skipped. UnitBlock entries are not filtered
            // by it.
            int level = -1;
            if (m.ListFbfx.Any(_ => _.DataType == DataBaseInterFace.Model.EnumDataType.Rows))
            {
                level = m.ListFbfx.FirstOrDefault(_ => _.DataType == DataBaseInterFace.Model.EnumDataType.Rows).Level;
            }
            // Entries of any DataType other than UnitBlock or Rows add no row.
            foreach (var item in m.ListFbfx)
            {
                if (item.DataType == DataBaseInterFace.Model.EnumDataType.UnitBlock)
                {
                    s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);
                    s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);

                    // The block row holds two blanks, the grey mark cell spanning two columns and
                    // five blanks, which makes 9 columns.
                    s.AddColorTableCell(table, item.DicData["mark"], 1, 2, 1, 5, fontContent, "#9C9C9C");

                    s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);
                    s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);
                    s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);
                    s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);
                    s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);
                    // Holds the Level of the last child visited, and stays 0 when the block has no
                    // children.
                    int levelValue = 0;
                    // Every child is printed whatever its own DataType or Level. Its row holds
                    // number, name, grey mark/dw/cl cells, je with a fifth argument of 2, and
                    // three blanks.
                    foreach (var subitem in item.Children)
                    {
                        levelValue = subitem.Level;
                        s.AddTableCell(table, subitem.DicData["number"], 1, 1, 1, 5, fontContent);
                        s.AddTableCell(table, subitem.DicData["mc"], 1, 1, 1, 5, fontContent);

                        s.AddColorTableCell(table, subitem.DicData["mark"], 1, 1, 0, 5, fontContent, "#9C9C9C");
                        s.AddColorTableCell(table, subitem.DicData["dw"], 1, 1, 0, 5, fontContent, "#9C9C9C");
                        s.AddColorTableCell(table, subitem.DicData["cl"], 1, 1, 1, 5, fontContent, "#9C9C9C");
                        s.AddTableCell(table, subitem.DicData["je"], 1, 1, 2, 5, fontContent);
                        s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);
                        s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);
                        s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);
                    }
                    // A closing row follows only when the last child is exactly one level below
                    // the block. For a block of Level 1, a last child at Level 2 gives 2 - 1 = 1
                    // and adds it. A last child at Level 3 gives 2, and no children gives 0 - 1 =
                    // -1, so neither of these adds it.
                    if (levelValue - item.Level == 1)
                    {//说明下面是没有小计或者合计的情况
                        s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);
                        s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);
                        // The label spans two columns, so with two leading and five trailing
                        // blanks the closing row fills nine.
                        s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21740), 1, 2, 1, 5, fontContent);
                        s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);
                        s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);
                        s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);
                        s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);
                        s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);
                    }

                }
                else if (item.DataType == DataBaseInterFace.Model.EnumDataType.Rows)//数据行类型
                {
                    if (level == -1 || item.Level == level)
                    {//根据选择的层级显示指定的层级数据
                        // Same nine-cell layout as a unit block's child row.
                        s.AddTableCell(table, item.DicData["number"], 1, 1, 1, 5, fontContent);
                        s.AddTableCell(table, item.DicData["mc"], 1, 1, 1, 5, fontContent);

                        s.AddColorTableCell(table, item.DicData["mark"], 1, 1, 0, 5, fontContent, "#9C9C9C");
                        s.AddColorTableCell(table, item.DicData["dw"], 1, 1, 0, 5, fontContent, "#9C9C9C");
                        s.AddColorTableCell(table, item.DicData["cl"], 1, 1, 1, 5, fontContent, "#9C9C9C");
                        s.AddTableCell(table, item.DicData["je"], 1, 1, 2, 5, fontContent);
                        s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);
                        s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);
                        s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);
                    }
                }
            }
            // The sum row prints only when the style enables it. Its label spans seven columns and
            // two blank cells finish the nine; this report computes no total.
            if (p.ReportTableSum.IsPrint)
            {
                var fontSum = s.GetFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
                s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(25774), 1, 7, 1, 5, fontSum);
                s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);
                s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);
            }
            // The table is attached only after every row is added. NewPage then makes whatever
            // follows this section start on a fresh page.
            s.AddElementToSection(table, section_2);
            section_2.NewPage();
        }





        /// <summary>
        /// 直接费用分析20240629 AE类
        /// </summary>
        /// <param name="m">报表数据</param>
        /// <param name="o">章节</param>
        /// <param name="p">报表样式</param>
        /// <param name="s">写入工具</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildAmountReport2(DataBaseInterFace.Model.Dwgc m, Chapter o, ReportEntry p, PdfWriting.PdfReportWriter s)
        {
            //此处一级层级为1
            s.SetLevel(1);
            // Section, title and info-line setup match BuildHierarchyReport, but this table has
            // six columns with widths 1, 5, 5, 2, 2, 2 out of 17.
            Section section_2 = s.AddSection2(p.ReportChapter, 1, o);
            var paragraphTitle = new Paragraph(p.ReportTitle.Title, s.GetFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            paragraphTitle.Alignment = Element.ALIGN_CENTER;//中心对齐
            section_2.Add(paragraphTitle);
            var font1 = s.GetFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            var fontContent = s.GetFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);

            var paragraphInfo = new Phrase("\t\t\t\t\t\t\t\t\t\t全费工程价(元)：", s.GetFont("宋体", 9f, 0, Color.BLACK));
            var bd = new Chunk(m.Mc + "\t\t\t\t\t\t\t\t\t\t专业名称：" + m.Bh + "\t\t\t\t\t\t\t\t\t\t", s.GetFont("宋体", 9f, 0, Color.BLACK));
            paragraphInfo.Add(bd);
            section_2.Add(paragraphInfo);
            var widths = new[] { 1, 5, 5, 2, 2, 2 }.Select(_ => (float)_).ToArray();
            var table = s.CreateTable(widths);
            table.HeaderRows = 1;
            // One header row of six single-column cells, so no nested table is needed here.
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, font1);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, font1);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37500), 1, 1, 1, 5, font1);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(38478), 1, 1, 1, 5, font1);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37926), 1, 1, 1, 5, font1);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, font1);
            // SumGcFb is the value shown in the sum row. Each CLFB entry overwrites it rather than
            // adding to it, so it ends as the hj of the last such entry, or 0 when there are none.
            decimal SumGcFb;
            SumGcFb = 0;

            foreach (var item in m.ListGfsj)
            {
                // Entries marked CLFB only supply the total and produce no table row. Every other
                // entry becomes one six-cell row.
                if (item.DicData["clmark"] == "CLFB")
                {
                    SumGcFb = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData["hj"]);
                }
                else
                {
                    s.AddTableCell(table, item.DicData["number"], 1, 1, 1, 5, fontContent);
                    s.AddColorTableCell(table, item.DicData["mark"], 1, 1, 0, 5, fontContent, "#9C9C9C");
                    // This column reads DicData under a key obtained from DecryptPayloadText, not
                    // under a literal key.
                    s.AddColorTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, fontContent, "#9C9C9C");
                    s.AddTableCell(table, item.DicData["wjfx"], 1, 1, 2, 5, fontContent);
                    // The value is converted with ConvertToDecimal and rounded to 4 places by
                    // MathRound before printing. Its fifth argument of 2 matches the wjfx column.
                    s.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData[NativeCryptoHelper.DecryptPayloadText(18922)]), 4).ToString(), 1, 1, 2, 5, fontContent);
                    s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);
                }

            }
            //处理合计标题列
            if (p.ReportTableSum.IsPrint)
            {
                var fontSum = s.GetFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
                // The label spans five columns and the total fills the sixth, rounded to 2 places,
                // where rows use 4. The merge note below applies to this fourth argument.
                s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(25774), 1, 5, 1, 5, fontSum);
                s.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(SumGcFb, 2).ToString(), 1, 1, 2, 5, fontSum);
                //S函数三个参数中的int属性代表列合并
            }
            //添加表格到章节
            s.AddElementToSection(table, section_2);
            // The page break follows the attached table, as in the other builders.
            section_2.NewPage();
        }






        /// <summary>
        /// 直接费用分析20240629 AD类
        /// </summary>
        /// <param name="m">报表数据</param>
        /// <param name="o">章节</param>
        /// <param name="p">报表样式</param>
        /// <param name="s">写入工具</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildItemReport(DataBaseInterFace.Model.Dwgc m, Chapter o, ReportEntry p, PdfWriting.PdfReportWriter s)
        {
            //此处一级层级为1
            s.SetLevel(1);
            // Builds the same title, info line and six-column header as BuildAmountReport2. Its
            // rows carry only number and mark, and its sum row has an empty total.
            Section section_2 = s.AddSection2(p.ReportChapter, 1, o);
            var paragraphTitle = new Paragraph(p.ReportTitle.Title, s.GetFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            paragraphTitle.Alignment = Element.ALIGN_CENTER;//中心对齐
            section_2.Add(paragraphTitle);
            var font1 = s.GetFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            var fontContent = s.GetFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
            var paragraphInfo = new Phrase("\t\t\t\t\t\t\t\t\t\t全费工程价(元)：", s.GetFont("宋体", 9f, 0, Color.BLACK));
            var bd = new Chunk(m.Mc + "\t\t\t\t\t\t\t\t\t\t专业名称：" + m.Bh + "\t\t\t\t\t\t\t\t\t\t", s.GetFont("宋体", 9f, 0, Color.BLACK));
            paragraphInfo.Add(bd);
            section_2.Add(paragraphInfo);
            var widths = new[] { 1, 5, 5, 2, 2, 2 }.Select(_ => (float)_).ToArray();
            var table = s.CreateTable(widths);
            table.HeaderRows = 1;
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, font1);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, font1);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37500), 1, 1, 1, 5, font1);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(38478), 1, 1, 1, 5, font1);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37926), 1, 1, 1, 5, font1);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, font1);
            foreach (var item2 in m.ListGfsj)
            {
                // CLFB entries add no row here either.
                if (item2.DicData["clmark"] == "CLFB")
                {
                    Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item2.DicData["hj"]);
                }
                else
                {
                    // Each other entry gives number, grey mark, a grey blank and three plain
                    // blanks, six cells in all.
                    s.AddTableCell(table, item2.DicData["number"], 1, 1, 1, 5, fontContent);
                    s.AddColorTableCell(table, item2.DicData["mark"], 1, 1, 0, 5, fontContent, "#9C9C9C");
                    s.AddColorTableCell(table, "", 1, 1, 0, 5, fontContent, "#9C9C9C");
                    s.AddTableCell(table, "", 1, 1, 2, 5, fontContent);
                    s.AddTableCell(table, "", 1, 1, 2, 5, fontContent);
                    s.AddTableCell(table, "", 1, 1, 1, 5, fontContent);
                }
            }

            //处理合计标题列
            if (p.ReportTableSum.IsPrint)
            {
                var fontSum = s.GetFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
                // The label spans five columns and a blank total cell completes the sixth.
                s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(25774), 1, 5, 1, 5, fontSum);
                s.AddTableCell(table, "", 1, 1, 2, 5, fontSum);
                //S函数三个参数中的int属性代表列合并
            }
            //添加表格到章节
            s.AddElementToSection(table, section_2);
            // Ends the section with a page break after the table is attached.
            section_2.NewPage();
        }
    }
}
