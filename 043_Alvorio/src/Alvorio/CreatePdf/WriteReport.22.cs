/*
 * Builds the economic-indicator table for gc as one PDF Section under chap, picking one of twelve
 * layouts by two strings: gc.DicData["Qdgf"] ("2016一般" or "2016简易", the general or simplified tax
 * method) and the Mc of the last child under gc's Grid items. Each layout adds a centred title and
 * a 工程名称 line, then fills one 16-column PdfPTable with fixed header cells from pdfCommon.AddToCell
 * and value rows from writeline, which gets a key list, a column key and a QingBiaoData node
 * fetched by GetChild. Header cells, key lists and block row-spans match only by position, so they
 * must change together. Unmatched strings produce only the opening page break.
 */
using System;
using System.Linq;
using DataBaseInterFace.Model;
using iTextSharp.text.pdf;
using iTextSharp.text;
using DataBaseInterFace;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// 总体经济指标
        /// </summary>
        public static void WriteZbfx_GX(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // The page break is requested before any check, so it happens even when Ybgx or mc
            // matches no case and nothing else is drawn; eleven of the twelve branches below
            // request another break with the same call before creating their section. report
            // supplies the title and table-content fonts, and chap is the parent passed to every
            // CreateSection call in this method.
            pdfCommon.NewPage(1);

            // Ybgx is only compared with the exact strings "2016一般" and "2016简易"; any other stored
            // value, including one that differs only by spaces, falls through both branches and
            // the method ends after the first page break.
            var Ybgx = gc.DicData["Qdgf"];

            // mc keeps the empty string when there are no Grid items or none of them has children,
            // and the empty string matches none of the six kind names, so no table is built in
            // that case.
            string mc = "";

            // The same Where filter on DataType == EnumDataType.Grid is repeated before every
            // GetChild lookup in the method; Where is lazy, so each loop enumerates gc.ListQtxmEx
            // again in its current order.
            foreach (var item in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
            {
                foreach (var item1 in item.Children)
                {
                    // Each assignment overwrites the previous one, so mc ends as the Mc of the
                    // last child of the last Grid item that has children. Example: Grid items with
                    // children [土建工程] and [X, 安装工程] leave mc = "安装工程", which selects the
                    // installation layout.
                    mc = item1.Mc;
                }
            }

                // General-tax branch. The six kind checks inside use ==, an exact ordinal
                // comparison, so "安装工程" and "安装工程_2015" lead to different layouts, and a kind
                // outside these six draws nothing here.
                if (Ybgx == "2016一般")
                {

                    //单位工程减一般计税法
                    if (mc == "土建工程")
                    {
                        //土建报表
                        pdfCommon.NewPage(1);

                        // The section receives the short table title, while the longer title
                        // naming the tax method goes into the paragraph added to it next; the
                        // finished table joins this section only at the end of the branch through
                        // AddInSection.
                        Section TjSection = pdfCommon.CreateSection("土建工程造价经济指标分析表", 1, chap);

                        // The title text ends with the tax method (一般计税法); font name, size, style
                        // and colour all come from report.ReportTitle, and ALIGN_CENTER on the
                        // next line centres it on the page.
                        Paragraph themeTj = new Paragraph("土建工程造价经济指标分析表（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                        themeTj.Alignment = Element.ALIGN_CENTER;
                        TjSection.Add(themeTj);

                        // gc.Mc is printed after the 工程名称 label, and the two trailing newlines
                        // leave blank lines between it and the table. This line uses a fixed 宋体
                        // 9-point normal black font rather than a report setting.
                        Paragraph themeTjGcMc = new Paragraph(String.Format("工程名称：{0}\n\n", gc.Mc), pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                        themeTjGcMc.Alignment = Element.ALIGN_LEFT;
                        TjSection.Add(themeTjGcMc);

                        // Sixteen equal weights give the outer table sixteen equal columns; every
                        // row below is laid out against these sixteen, and the widths passed to
                        // AddToCell in a row must add up to them.
                        float[] t1 = new float[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
                        PdfPTable tabletJ1 = pdfCommon.CreatePDFTable(t1);

                        // This single content font is used for every cell of the table, the header
                        // cells included.
                        Font cellFontTj1 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                        // One character per line stacks the label so it fits a single column. Its
                        // first number, 12, matches the rows of the first block: the header row
                        // plus three value rows, then two work-section groups of one header and
                        // three value rows each (1 + 3 + 4 + 4 = 12); adding or removing a row in
                        // that block means changing this number too.
                        pdfCommon.AddToCell(tabletJ1, "工\n程\n经\n济\n指\n标", 12, 1, 1, 5, cellFontTj1);
                        // The second number passed to AddToCell is the cell's width in columns:
                        // this first row is 1 (label) + 2 (项目名称) + 1 (工程总造价) + 6 (table2) + 5
                        // (table1) + 1 (table4) = 16.
                        pdfCommon.AddToCell(tabletJ1, "项目名称", 1, 2, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "工程总造价", 1, 1, 1, 5, cellFontTj1);
                        // table2 is a six-column table nested inside one cell of the outer table;
                        // its own weights only share out the space of the six outer columns it is
                        // given when it is added.
                        float[] t2 = new float[] { 2, 2, 2, 2, 2, 2 };
                        PdfPTable table2 = pdfCommon.CreatePDFTable(t2);
                        // The 其中1 caption spans all six columns of table2, so the nested table has
                        // two rows: this caption and the six fee headers beneath it.
                        pdfCommon.AddToCell(table2, "其中1", 1, 6, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(table2, "分部分项和单价措施项目工程费", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(table2, "总价措施项目费", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(table2, "其他项目费", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(table2, "税前项目费", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(table2, "规费", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(table2, "增值税", 1, 1, 1, 5, cellFontTj1);
                        // table2 takes six outer columns, one under each of its fee headers, so
                        // the six value cells below it pair with keys two to seven of names.
                        pdfCommon.AddToCell(tabletJ1, table2, 1, 6);

                        // widths is given new arrays rather than having its contents changed, so
                        // the arrays already passed to CreatePDFTable for earlier tables are left
                        // as they were.
                        float[] widths = new float[] { 2, 2, 2, 2, 2 };
                        PdfPTable table1 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(table1, "其中2", 1, 5, 1, 5, cellFontTj1);
                        // The blank lines before and after each short label make these cells
                        // taller than the label text alone would.
                        pdfCommon.AddToCell(table1, "\n\n人工费\n\n\n", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(table1, "\n\n材料费\n\n\n", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(table1, "\n\n机械费\n\n\n", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(table1, "\n\n管理费\n\n\n", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(table1, "\n\n利润\n\n\n", 1, 1, 1, 5, cellFontTj1);
                        // table1 takes five outer columns, one for each of the five cost
                        // components listed in it.
                        pdfCommon.AddToCell(tabletJ1, table1, 1, 5);

                        // A one-column nested table stacks the 其中3 caption above the
                        // safety-measure fee header in the last outer column.
                        widths = new float[] { 2 };
                        PdfPTable table4 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(table4, "其中3", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(table4, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, cellFontTj1);
                        // This width of 1 completes the 16 columns of the first row.
                        pdfCommon.AddToCell(tabletJ1, table4, 1, 1);
                        // Thirteen keys in the left-to-right order of the header columns they
                        // belong to: 工程总造价, the six table2 headers, the five table1 headers and
                        // the safety-measure fee. Each value row below is 2 (row label) + 13 = 15
                        // wide, the space left beside the 12-row label.
                        string names = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,增值税,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费";
                        // Split on ',' yields one key per header column; an extra comma would add
                        // an empty key and shift every later value cell one column to the right.
                        string[] zbfxData = names.Split(',');
                        // qibiao starts null; if gc has no Grid items, none of the lookup loops
                        // assigns it and null is what writeline receives.
                        QingBiaoData qibiao = null;
                        // Every Grid item is visited, but each pass overwrites qibiao, so only the
                        // node that GetChild returns for the last Grid item feeds the rows below.
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            qibiao = GetChild(gcxm, "单位工程经济指标");
                            // Reading Children dereferences the GetChild result, so a null result
                            // for any Grid item stops the method here with a
                            // NullReferenceException before any value row is written.
                            var temptjCount = qibiao.Children.Count;

                        }

                        // Row label two columns wide; with the thirteen value cells that follow,
                        // the row fills the 15 columns beside the block label.
                        pdfCommon.AddToCell(tabletJ1, "金额(元)", 1, 2, 1, 5, cellFontTj1);
                        // All nine slot arguments are empty, matching the one-column headers of
                        // the first row; "金额" is the column key for this row and qibiao is the
                        // 单位工程经济指标 node chosen above.
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "金额", qibiao, pdfCommon, tabletJ1, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontTj1);
                        // Same keys and node as the 金额 row; only the column key changes, to 单方造价,
                        // so all three value rows of this block read one node.
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "单方造价", qibiao, pdfCommon, tabletJ1, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "占总造价比例 % ", 1, 2, 1, 5, cellFontTj1);
                        // Third value row of the first group, column key 占总造价比例; after it the
                        // block has used four of its twelve rows.
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "占总造价比例", qibiao, pdfCommon, tabletJ1, cellFontTj1);

                        // Header for the first group of work sections: 2 (label) + nine one-column
                        // cells + 屋面防水工程 and 保温隔热防腐工程 at two columns each = 15.
                        pdfCommon.AddToCell(tabletJ1, "分部分项和单价措施项目工程", 1, 2, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "土石方工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "桩与地基基础工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砌筑工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砼及钢筋工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "木结构工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "金属结构工程", 1, 1, 1, 5, cellFontTj1);
                        // This header and the next are two columns wide, which is why their names
                        // appear as slot arguments in the value rows of this group.
                        pdfCommon.AddToCell(tabletJ1, "屋面防水工程", 1, 2, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "保温隔热防腐工程", 1, 2, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "楼地面工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "墙柱面工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "天棚工程", 1, 1, 1, 5, cellFontTj1);

                        // Eleven keys in the order of the header cells above. The header reads
                        // 保温隔热防腐工程 but its key is spelled 防腐隔热保温工程, and the slot arguments below
                        // use the key spelling.
                        names = "土石方工程,桩与地基基础工程,砌筑工程,砼及钢筋工程,木结构工程,金属结构工程,屋面防水工程,防腐隔热保温工程,楼地面工程,墙柱面工程,天棚工程";
                        zbfxData = names.Split(',');
                        // Switches qibiao to the 分部分项和单价措施经济指标 node of the last Grid item; the
                        // second group of work sections further down reads from this same node,
                        // since no new lookup comes before it.
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            qibiao = GetChild(gcxm, "分部分项和单价措施经济指标");

                        }

                        // Row label for the cost row of this group; the value cells after it use
                        // the column key 分项造价.
                        pdfCommon.AddToCell(tabletJ1, "分项造价（元）", 1, 2, 1, 5, cellFontTj1);
                        // Across this method, names in the first six slots after zbfxData are
                        // those whose header cells are two columns wide, and names in the last
                        // three slots have three-column headers; here 屋面防水工程 and 防腐隔热保温工程 take
                        // slots one and two. Read that way the row is 2 + 9 + 2 + 2 = 15 columns,
                        // matching its header.
                        writeline(zbfxData, "屋面防水工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "分项造价", qibiao, pdfCommon, tabletJ1, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontTj1);
                        // Same slots and node as the cost row; only the column key changes, to
                        // 单方造价.
                        writeline(zbfxData, "屋面防水工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "单方造价", qibiao, pdfCommon, tabletJ1, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "占总造价比例 % ", 1, 2, 1, 5, cellFontTj1);
                        // Share-of-total row for the first group, again with the two two-column
                        // names in the first slots.
                        writeline(zbfxData, "屋面防水工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "占总造价比例", qibiao, pdfCommon, tabletJ1, cellFontTj1);

                        // Second group of work sections, still inside the 12-row label: 2 + nine
                        // one-column cells + 混凝土运输及泵送工程 and 大型机械设备基础安拆及进退场费 at two columns each =
                        // 15.
                        pdfCommon.AddToCell(tabletJ1, "分部分项和单价措施项目工程", 1, 2, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "门窗工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "油漆涂料裱糊工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "其他装饰工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "脚手架工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "垂直运输工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "模板工程", 1, 1, 1, 5, cellFontTj1);
                        // This cell and the next are the two two-column headers of the group, so
                        // they are the two names passed in the first slots of its value rows.
                        pdfCommon.AddToCell(tabletJ1, "混凝土运输及泵送工程", 1, 2, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "大型机械设备基础安拆及进退场费", 1, 2, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "材料二次运输", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "成品保护工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "其他", 1, 1, 1, 5, cellFontTj1);

                        // Eleven keys for the eleven headers of the second group; they are read
                        // from the same 分部分项和单价措施经济指标 node as the first group.
                        names = "门窗工程,油漆涂料裱糊工程,其他装饰工程,脚手架工程,垂直运输工程,模板工程,混凝土运输及泵送工程,大型机械设备基础安拆及进退场费,材料二次运输,成品保护工程,其它";
                        zbfxData = names.Split(',');
                        pdfCommon.AddToCell(tabletJ1, "分项造价（元）", 1, 2, 1, 5, cellFontTj1);
                        // The two two-column headers of this group go in the first two slots,
                        // keeping the value row at 2 + 9 + 2 + 2 = 15 columns.
                        writeline(zbfxData, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "分项造价", qibiao, pdfCommon, tabletJ1, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontTj1);
                        writeline(zbfxData, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "单方造价", qibiao, pdfCommon, tabletJ1, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "占总造价比例 % ", 1, 2, 1, 5, cellFontTj1);
                        // Last row of the first block; together with the header rows this brings
                        // the block to the twelve rows its label spans.
                        writeline(zbfxData, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "占总造价比例", qibiao, pdfCommon, tabletJ1, cellFontTj1);

                        // Looks up 主要工程量指标; both quantity groups that follow, the structural one
                        // and the finishing and formwork one, read from this node.
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {
                            qibiao = GetChild(gcxm, "主要工程量指标");

                        }

                        // Opens the second block; its label spans 6 rows: a name header, 总工程量 and
                        // 百方指标, then a second name header with its two rows. The label is one
                        // column wide, so each row of the block has 15 columns left.
                        pdfCommon.AddToCell(tabletJ1, "每平方米建筑面积主要工程量指标", 6, 1, 1, 5, cellFontTj1);
                        // 项目名称 is two columns wide so the header lines up with the two-column row
                        // labels 总工程量 and 百方指标 under it: 2 + 13 one-column cells = 15.
                        pdfCommon.AddToCell(tabletJ1, "项目名称", 1, 2, 1, 5, cellFontTj1);

                        pdfCommon.AddToCell(tabletJ1, "土石方挖方(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "土石方填方(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "桩基础(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "桩基础(m)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砌体(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砼基础(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砼柱(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砼梁(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砼墙(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砼楼板(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砼其他(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "钢筋(t)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "金属结构(t)", 1, 1, 1, 5, cellFontTj1);

                        // Thirteen keys for the thirteen one-column headers; 桩基础 and 桩基础m are
                        // separate keys for the two pile columns, measured in m3 and in m.
                        names = "土石方挖方,土石方填方,桩基础,桩基础m,砌体,砼基础,砼柱,砼梁,砼墙,砼楼板,砼其他,钢筋,金属结构";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tabletJ1, "总工程量", 1, 2, 1, 5, cellFontTj1);
                        // No slot names are passed because every header in this group is one
                        // column wide: 2 + 13 = 15.
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "总工程量", qibiao, pdfCommon, tabletJ1, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "百方指标", 1, 2, 1, 5, cellFontTj1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "百方指标", qibiao, pdfCommon, tabletJ1, cellFontTj1);

                        // Second header row of the block; it sits under the same 6-row label and
                        // needs no label cell of its own.
                        pdfCommon.AddToCell(tabletJ1, "项目名称", 1, 2, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "屋面(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "楼地面(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "内墙装饰(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "外墙装饰(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "门(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "窗(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "基础模板(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "柱模板(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "梁模板(m2))", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砼墙模板(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "楼板模板(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "其他模板(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "外墙脚手架(m2)", 1, 1, 1, 5, cellFontTj1);

                        // Thirteen keys for the finishing and formwork headers; values still come
                        // from the 主要工程量指标 node fetched before the first quantity group.
                        names = "屋面,楼地面,内墙装饰,外墙装饰,门,窗,基础模板,柱模板,梁模板,砼墙模板,楼板模板,其他模板,外墙脚手架";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tabletJ1, "总工程量", 1, 2, 1, 5, cellFontTj1);
                        // Quantity row for this group, one column per key like the headers above
                        // it.
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "总工程量", qibiao, pdfCommon, tabletJ1, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "百方指标", 1, 2, 1, 5, cellFontTj1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "百方指标", qibiao, pdfCommon, tabletJ1, cellFontTj1);

                        // Looks up 主要工料指标 for the third block; as with the earlier loops, only the
                        // result for the last Grid item is kept.
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {
                            qibiao = GetChild(gcxm, "主要工料指标");
                        }
                        // The third block label spans 3 rows: the header row, 总工料量 and 百方指标.
                        pdfCommon.AddToCell(tabletJ1, "每平方米建筑面积主要工料指标", 3, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "项目名称", 1, 2, 1, 5, cellFontTj1);

                        pdfCommon.AddToCell(tabletJ1, "人工费（元)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "商品砼(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "钢筋(t)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "水泥(t)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砂(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "石(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "木材(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砌块(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砖(千块)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "胶合板(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "地板砖(m2)", 1, 1, 1, 5, cellFontTj1);
                        // 墙面砖 is the only two-column header in this row: 2 + 11 + 2 = 15.
                        pdfCommon.AddToCell(tabletJ1, "墙面砖(m2)", 1, 2, 1, 5, cellFontTj1);

                        // Twelve keys; the header 人工费（元) pairs with key 人工 and 砌块(m3) with 砌块m3,
                        // so keys do not always equal the header text.
                        names = "人工,商品砼,钢筋,水泥,砂,石,木材,砌块m3,砖,胶合板,地板砖,墙面砖";
                        zbfxData = names.Split(',');
                        pdfCommon.AddToCell(tabletJ1, "总工料量", 1, 2, 1, 5, cellFontTj1);
                        // 墙面砖 in the first slot matches its two-column header, so the value row is
                        // 2 + 11 + 2 = 15 like the header.
                        writeline(zbfxData, "墙面砖", "", "", "", "", "", "", "", "", "总工料量", qibiao, pdfCommon, tabletJ1, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "百方指标", 1, 2, 1, 5, cellFontTj1);
                        writeline(zbfxData, "墙面砖", "", "", "", "", "", "", "", "", "百方指标", qibiao, pdfCommon, tabletJ1, cellFontTj1);
                        // The table is attached to the section only now, after all 21 outer rows
                        // (12 + 6 + 3) are in place.
                        pdfCommon.AddInSection(tabletJ1, TjSection);
                        // Section.NewPage is called after the table is added, so the page break
                        // comes after this table within the section.
                        TjSection.NewPage();
                    }

                    else if (mc == "安装工程")
                    {
                        //安装报表
                        pdfCommon.NewPage(1);

                        // Installation layout; its first row differs from the building layout
                        // because there is no 税前项目费 header.
                        Section AzSection = pdfCommon.CreateSection("建筑安装工程造价经济指标分析表", 1, chap);

                        // Same title handling as the building table, with the installation title
                        // and the 一般计税法 suffix.
                        Paragraph themeAz = new Paragraph("建筑安装工程造价经济指标分析表（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                        themeAz.Alignment = Element.ALIGN_CENTER;
                        AzSection.Add(themeAz);

                        Paragraph themeAzGcmc = new Paragraph(String.Format("工程名称：{0}\n\n", gc.Mc), pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                        themeAzGcmc.Alignment = Element.ALIGN_LEFT;
                        AzSection.Add(themeAzGcmc);

                        // Again sixteen equal columns; the narrower nested tables of this layout
                        // are balanced by a wider safety-fee cell at the end of the first row.
                        float[] t1 = new float[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
                        PdfPTable tableAz = pdfCommon.CreatePDFTable(t1);

                        Font cellFontAz1 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                        // This label is one line of text, not stacked, and spans 8 rows: the
                        // header row, three value rows, the work-section header and its three
                        // value rows.
                        pdfCommon.AddToCell(tableAz, "工程经济指标", 8, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "工程总造价", 1, 1, 1, 5, cellFontAz1);
                        // tableAz2 has five columns instead of six because this layout has no
                        // 税前项目费 column.
                        float[] t2 = new float[] { 2, 2, 2, 2, 2 };
                        PdfPTable tableAz2 = pdfCommon.CreatePDFTable(t2);
                        // The caption spans all five columns of tableAz2, leaving the five fee
                        // headers on the second row of the nested table.
                        pdfCommon.AddToCell(tableAz2, "其中1", 1, 5, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "分部分项和单价措施项目工程费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "总价措施项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "其他项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "规费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "增值税", 1, 1, 1, 5, cellFontAz1);
                        // Five outer columns for the five fee headers.
                        pdfCommon.AddToCell(tableAz, tableAz2, 1, 5);
                        float[] widths = new float[] { 2, 2, 2, 2, 2 };
                        PdfPTable tableAz1 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(tableAz1, "其中2", 1, 5, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n人工费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        // 材料(设备)费 is written without the padding newlines used by its neighbours
                        // in this nested table.
                        pdfCommon.AddToCell(tableAz1, "材料(设备)费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n机械费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n管理费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n利润\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, tableAz1, 1, 5);

                        // One-column nested table for the safety-measure fee, placed two columns
                        // wide when it is added.
                        widths = new float[] { 2 };
                        PdfPTable tableAz3 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(tableAz3, "其中3", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz3, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, cellFontAz1);
                        // Width 2 here makes the first row 1 + 2 + 1 + 5 + 5 + 2 = 16.
                        pdfCommon.AddToCell(tableAz, tableAz3, 1, 2);
                        // Twelve keys: 工程总造价, five for tableAz2, five for tableAz1 and the
                        // safety-measure fee; the key 材料设备费 pairs with the header 材料(设备)费.
                        string names = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,规费,增值税,人工费,材料设备费,机械费,管理费,利润,其中安全防护文明施工措施费";
                        string[] zbfxData = names.Split(',');
                        QingBiaoData qibiao = null;
                        // Fetches 单位工程经济指标 from the last Grid item, as in the building layout; no
                        // Grid items leaves qibiao null.
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            qibiao = GetChild(gcxm, "单位工程经济指标");
                            // A null GetChild result throws here, before anything is written for
                            // this layout.
                            var temptjCount = qibiao.Children.Count;

                        }


                        pdfCommon.AddToCell(tableAz, "金额(元)", 1, 2, 1, 5, cellFontAz1);
                        // The safety-measure fee is in the first slot because its header cell is
                        // two columns wide: 2 + 11 + 2 = 15.
                        writeline(zbfxData, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "金额", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "单方造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "占总造价比例 % ", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "占总造价比例", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // Work-section header: 2 + 电气 (1) + six two-column headers = 15.
                        pdfCommon.AddToCell(tableAz, "分部分项和单价措施项目工程", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电气", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "给排水", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "消防", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "楼宇智能", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "通风空调", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "燃气", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "其他", 1, 2, 1, 5, cellFontAz1);
                        // Seven keys for the seven work-section headers, in header order.
                        names = "电气,给排水,消防,楼宇智能,通风空调,燃气,其他";
                        zbfxData = names.Split(',');
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            // Switches qibiao to the 分部分项和单价措施经济指标 node for the three work-section
                            // rows.
                            qibiao = GetChild(gcxm, "分部分项和单价措施经济指标");

                        }

                        pdfCommon.AddToCell(tableAz, "分项造价（元）", 1, 2, 1, 5, cellFontAz1);
                        // The six two-column names fill slots one to six, giving 2 + 1 + 6 × 2 =
                        // 15.
                        writeline(zbfxData, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "分项造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "单方造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "占总造价比例 % ", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "占总造价比例", qibiao, pdfCommon, tableAz, cellFontAz1);


                        // Looks up 各项工料指标; both material groups of the next block read from this
                        // node.
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {
                            qibiao = GetChild(gcxm, "各项工料指标");

                        }

                        // Second block label spans 6 rows: two name headers, each followed by 工程量
                        // and 平米用量.
                        pdfCommon.AddToCell(tableAz, "各项工料指标", 6, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);

                        // First material header: 2 + 13 one-column cells = 15.
                        pdfCommon.AddToCell(tableAz, "电线(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电缆(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电视线(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电话线(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "网络线(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "信号线(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电线管(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "灯具(套)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "开关(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "插座(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电视插座(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电话插座(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "网络插座(个)", 1, 1, 1, 5, cellFontAz1);

                        // Thirteen keys for the wiring and fitting headers, one per column.
                        names = "电线,电缆,电视线,电话线,网络线,信号线,电线管,灯具,开关,插座,电视插座,电话插座,网络插座";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tableAz, "工程量）", 1, 2, 1, 5, cellFontAz1);
                        // Column key 工程量 with no slots, since all headers in this group are one
                        // column wide.
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "工程量", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "平米用量", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "平米用量", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // Second header row under the same 6-row label: 2 + 室内消火栓 (2) + eleven
                        // one-column cells = 15.
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "探测器(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "喷头(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "室内消火栓(套)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "消防水管(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "空调水管(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "给水管(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "排水管(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "燃气管道(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "卫生洁具(套)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "风管(m2)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "风口(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "风机盘管(台)", 1, 1, 1, 5, cellFontAz1);
                        // Twelve keys for the fire, pipe, sanitary and air-handling headers.
                        names = "探测器,喷头,室内消火栓,消防水管,空调水管,给水管,排水管,燃气管道,卫生洁具,风管,风口,风机盘管";
                        zbfxData = names.Split(',');
                        pdfCommon.AddToCell(tableAz, "工程量", 1, 2, 1, 5, cellFontAz1);
                        // 室内消火栓 in the first slot matches its two-column header.
                        writeline(zbfxData, "室内消火栓", "", "", "", "", "", "", "", "", "工程量", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "平米用量", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "室内消火栓", "", "", "", "", "", "", "", "", "平米用量", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // The finished 14-row table (8 + 6) is attached to the section here.
                        pdfCommon.AddInSection(tableAz, AzSection);
                        AzSection.NewPage();
                    }
                    else if (mc == "市政工程")
                    {
                        // Road layout: keeps the six-column fee table and the stacked label of the
                        // building layout.
                        pdfCommon.NewPage(1);

                        // Section and title text name the road table; the title paragraph again
                        // carries the 一般计税法 suffix.
                        Section AzSection = pdfCommon.CreateSection("市政道路工程造价经济指标分析表", 1, chap);

                        Paragraph themeAz = new Paragraph("市政道路工程造价经济指标分析表（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                        themeAz.Alignment = Element.ALIGN_CENTER;
                        AzSection.Add(themeAz);

                        Paragraph themeAzGcmc = new Paragraph(String.Format("工程名称：{0}\n\n", gc.Mc), pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                        themeAzGcmc.Alignment = Element.ALIGN_LEFT;
                        AzSection.Add(themeAzGcmc);

                        float[] t1 = new float[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
                        PdfPTable tableAz = pdfCommon.CreatePDFTable(t1);

                        Font cellFontAz1 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                        // Label spans 8 rows: header row + three value rows + 分部分项工程 header +
                        // three value rows.
                        pdfCommon.AddToCell(tableAz, "工\n程\n经\n济\n指\n标", 8, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "工程总造价", 1, 1, 1, 5, cellFontAz1);
                        float[] t2 = new float[] { 2, 2, 2, 2, 2, 2 };
                        PdfPTable tableAz2 = pdfCommon.CreatePDFTable(t2);
                        pdfCommon.AddToCell(tableAz2, "其中1", 1, 6, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "分部分项和单价措施项目工程费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "总价措施项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "其他项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "税前项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "规费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "增值税", 1, 1, 1, 5, cellFontAz1);
                        // Six outer columns for the six fee headers, as in the building layout.
                        pdfCommon.AddToCell(tableAz, tableAz2, 1, 6);
                        float[] widths = new float[] { 2, 2, 2, 2, 2 };
                        PdfPTable tableAz1 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(tableAz1, "其中2", 1, 5, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n人工费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n材料费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n机械费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n管理费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n利润\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, tableAz1, 1, 5);

                        widths = new float[] { 2 };
                        PdfPTable tableAz3 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(tableAz3, "其中3", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz3, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, cellFontAz1);
                        // Width 1 completes the first row: 1 + 2 + 1 + 6 + 5 + 1 = 16.
                        pdfCommon.AddToCell(tableAz, tableAz3, 1, 1);
                        // The same thirteen keys as the building table, in header order.
                        string names = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,增值税,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费";
                        string[] zbfxData = names.Split(',');
                        QingBiaoData qibiao = null;
                        // Fetches 单位工程经济指标 from the last Grid item for the three value rows of the
                        // first group.
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            qibiao = GetChild(gcxm, "单位工程经济指标");
                            var temptjCount = qibiao.Children.Count;

                        }

                        pdfCommon.AddToCell(tableAz, "金额(元)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "金额", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "单方造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "占总造价比例 % ", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "占总造价比例", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // Work-section header: 2 + six one-column cells + three two-column cells +
                        // 其他工程 (1) = 15.
                        pdfCommon.AddToCell(tableAz, "分部分项工程", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "土石方工程", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "道路工程", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "管网工程", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "交通设施", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "路灯", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "施工护栏", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "大型机械进退场及安拆费", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "施工排水、降水", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "筑岛、便道、便桥", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "其他工程", 1, 1, 1, 5, cellFontAz1);

                        // Ten keys; the headers 施工排水、降水 and 筑岛、便道、便桥 appear in the keys without
                        // the 、 marks, as 施工排水降水 and 筑岛便道便桥.
                        names = "土石方工程,道路工程,管网工程,交通设施,路灯,施工护栏,大型机械进退场及安拆费,施工排水降水,筑岛便道便桥,其他工程";
                        zbfxData = names.Split(',');
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            // Switches to the 分部分项和单价措施经济指标 node for this group.
                            qibiao = GetChild(gcxm, "分部分项和单价措施经济指标");

                        }

                        pdfCommon.AddToCell(tableAz, "分项造价（元）", 1, 2, 1, 5, cellFontAz1);
                        // The three slot names are the three two-column headers of this group,
                        // listed in a different order from the header row; zbfxData is the list
                        // that follows header order.
                        writeline(zbfxData, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "分项造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "占总造价比例 % ", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "占总造价比例", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // Looks up 每公里主要工程量指标 for the per-kilometre quantity block.
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {
                            qibiao = GetChild(gcxm, "每公里主要工程量指标");

                        }

                        // Block label spans 3 rows: header, 总工程量 and 公里指标.
                        pdfCommon.AddToCell(tableAz, "每公里主要工程量指标", 3, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);

                        // Header: 2 + three one-column cells + five two-column cells = 15.
                        pdfCommon.AddToCell(tableAz, "土石方挖方(m3)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "土石方填方(m3)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "道路面层(m2)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "人行道(m2)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "桥梁面积(m2)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "隧道长度(m)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "排水主管道铺设(m", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "给水、燃气主管道铺设(m)", 1, 2, 1, 5, cellFontAz1);

                        // Eight keys; the last header reads 给水、燃气主管道铺设 while its key is 给水燃气管道铺设,
                        // and the slot arguments use the key spelling.
                        names = "土石方挖方,土石方填方,道路面层,人行道,桥梁面积,隧道长度,排水主管道铺设,给水燃气管道铺设";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tableAz, "总工程量", 1, 2, 1, 5, cellFontAz1);
                        // The five two-column names take the first five slots: 2 + 3 + 5 × 2 = 15.
                        writeline(zbfxData, "人行道", "桥梁面积", "隧道长度", "排水主管道铺设", "给水燃气管道铺设", "", "", "", "", "总工程量", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "公里指标", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "人行道", "桥梁面积", "隧道长度", "排水主管道铺设", "给水燃气管道铺设", "", "", "", "", "公里指标", qibiao, pdfCommon, tableAz, cellFontAz1);

                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {
                            // Looks up 每公里主要工料指标 for the last block.
                            qibiao = GetChild(gcxm, "每公里主要工料指标");

                        }

                        // Block label spans 3 rows: header, 总工料量 and 公里指标.
                        pdfCommon.AddToCell(tableAz, "每公里主要工料指标", 3, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);

                        // Material header: 2 + 13 one-column cells = 15.
                        pdfCommon.AddToCell(tableAz, "人工费(元)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "普通钢筋(t)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "预应力钢筋(t)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "水泥混凝土(m3)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "沥青混凝土(m3)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "普通沥青(t)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "改性沥青(t)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "水泥(t)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "砾石(m3)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "碎石(m3)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "砂(m3)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "片石(m3)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "排水管(m)", 1, 1, 1, 5, cellFontAz1);

                        // Thirteen keys; the header 人工费(元) pairs with key 人工.
                        names = "人工,普通钢筋,预应力钢筋,水泥混凝土,沥青混凝土,普通沥青,改性沥青,水泥,砾石,碎石,砂,片石,排水管";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tableAz, "总工料量", 1, 2, 1, 5, cellFontAz1);
                        // All slots empty because every header in this group is one column wide.
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "总工料量", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "公里指标", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "公里指标", qibiao, pdfCommon, tableAz, cellFontAz1);
                        // Attaches the 14-row table (8 + 3 + 3) to the road section.
                        pdfCommon.AddInSection(tableAz, AzSection);
                        AzSection.NewPage();
                    }
                    else if (mc == "园林工程")
                    {
                        // Landscaping layout; the first block matches the building layout, while
                        // the later groups use wider two- and three-column headers.
                        pdfCommon.NewPage(1);

                        // Section for the landscaping table under chap.
                        Section AzSection = pdfCommon.CreateSection("园林绿化工程造价经济指标分析表", 1, chap);

                        Paragraph themeAz = new Paragraph("园林绿化工程造价经济指标分析表（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                        themeAz.Alignment = Element.ALIGN_CENTER;
                        AzSection.Add(themeAz);

                        Paragraph themeAzGcmc = new Paragraph(String.Format("工程名称：{0}\n\n", gc.Mc), pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                        themeAzGcmc.Alignment = Element.ALIGN_LEFT;
                        AzSection.Add(themeAzGcmc);

                        float[] t1 = new float[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
                        PdfPTable tableAz = pdfCommon.CreatePDFTable(t1);

                        Font cellFontAz1 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                        // Label spans 8 rows: header row, three value rows, work-section header
                        // and three value rows.
                        pdfCommon.AddToCell(tableAz, "工\n程\n经\n济\n指\n标", 8, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "工程总造价", 1, 1, 1, 5, cellFontAz1);
                        float[] t2 = new float[] { 2, 2, 2, 2, 2, 2 };
                        PdfPTable tableAz2 = pdfCommon.CreatePDFTable(t2);
                        pdfCommon.AddToCell(tableAz2, "其中1", 1, 6, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "分部分项和单价措施项目工程费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "总价措施项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "其他项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "税前项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "规费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "增值税", 1, 1, 1, 5, cellFontAz1);
                        // Six outer columns for the six fee headers.
                        pdfCommon.AddToCell(tableAz, tableAz2, 1, 6);
                        float[] widths = new float[] { 2, 2, 2, 2, 2 };
                        PdfPTable tableAz1 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(tableAz1, "其中2", 1, 5, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n人工费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n材料费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n机械费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n管理费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n利润\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, tableAz1, 1, 5);

                        widths = new float[] { 2 };
                        PdfPTable tableAz3 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(tableAz3, "其中3", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz3, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, cellFontAz1);
                        // Completes the first row: 1 + 2 + 1 + 6 + 5 + 1 = 16.
                        pdfCommon.AddToCell(tableAz, tableAz3, 1, 1);
                        // Thirteen keys, the same list as the building and road layouts.
                        string names = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,增值税,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费";
                        string[] zbfxData = names.Split(',');
                        QingBiaoData qibiao = null;
                        // Fetches 单位工程经济指标 from the last Grid item; a null result throws at the
                        // Children read inside the loop.
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            qibiao = GetChild(gcxm, "单位工程经济指标");
                            var temptjCount = qibiao.Children.Count;

                        }

                        pdfCommon.AddToCell(tableAz, "金额(元)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "金额", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "占总造价比例 % ", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "占总造价比例", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // Work-section header: 2 + 绿化种植 (2) + 土石方工程 (2) + three three-column cells
                        // = 15.
                        pdfCommon.AddToCell(tableAz, "分部分项和单价措施项目工程", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "绿化种植", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "土石方工程", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "亭（廊）工程", 1, 3, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "园路园桥", 1, 3, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "其他（小品、桌椅等）", 1, 3, 1, 5, cellFontAz1);

                        // Five keys; 亭（廊）工程 pairs with key 亭廊工程 and 其他（小品、桌椅等） with key 其他.
                        names = "绿化种植,土石方工程,亭廊工程,园路园桥,其他";
                        zbfxData = names.Split(',');
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            // Switches to the 分部分项和单价措施经济指标 node for the work-section rows.
                            qibiao = GetChild(gcxm, "分部分项和单价措施经济指标");

                        }

                        pdfCommon.AddToCell(tableAz, "分项造价（元）", 1, 2, 1, 5, cellFontAz1);
                        // Slots one and two hold the two-column headers and slots seven to nine
                        // the three-column ones, with slots three to six empty: 2 + 2 × 2 + 3 × 3
                        // = 15.
                        writeline(zbfxData, "绿化种植", "土石方工程", "", "", "", "", "亭廊工程", "园路园桥", "其他", "分项造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "绿化种植", "土石方工程", "", "", "", "", "亭廊工程", "园路园桥", "其他", "造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "占总造价比例 % ", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "绿化种植", "土石方工程", "", "", "", "", "亭廊工程", "园路园桥", "其他", "占总造价比例", qibiao, pdfCommon, tableAz, cellFontAz1);

                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {
                            // Looks up 每平方主要工程量指标 for the per-square-metre quantity block.
                            qibiao = GetChild(gcxm, "每平方主要工程量指标");

                        }

                        // Block label spans 3 rows: header, 工程量 and 平方米指标.
                        pdfCommon.AddToCell(tableAz, "每平方主要工程量指标", 3, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);

                        // Header: 2 + six two-column cells + 草坪 (1) = 15.
                        pdfCommon.AddToCell(tableAz, "乔木、棕榈科植物（株", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "孤植灌木（株）（含花卉、竹类等）", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "片植灌木（m2）（含花卉、水生、攀缘植物等）", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "草坪(m2)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "园路（m2)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "园桥（m2）", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "挖填土石方量（m3）", 1, 2, 1, 5, cellFontAz1);

                        // Seven keys, each a short form of its header without the unit and notes.
                        names = "乔木,孤植灌木,片植灌木,草坪,园路,园桥,挖填土石方量";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tableAz, "工程量", 1, 2, 1, 5, cellFontAz1);
                        // The six two-column names fill the first six slots; 草坪 stays one column
                        // wide.
                        writeline(zbfxData, "乔木", "孤植灌木", "片植灌木", "园路", "园桥", "挖填土石方量", "", "", "", "工程量", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "平方米指标", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "乔木", "孤植灌木", "片植灌木", "园路", "园桥", "挖填土石方量", "", "", "", "平方米指标", qibiao, pdfCommon, tableAz, cellFontAz1);

                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {
                            // Looks up 每平方主要工料指标 for the material block.
                            qibiao = GetChild(gcxm, "每平方主要工料指标");

                        }

                        // Block label spans 3 rows: header, 总工料量 and the per-square-metre row.
                        pdfCommon.AddToCell(tableAz, "每平方主要工料指标", 3, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);

                        // Header: 2 + five two-column cells + 砌块 (3) = 15.
                        pdfCommon.AddToCell(tableAz, "人工费(元)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "园林景观项目商品砼（m3）", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "园林景观项目木材（m3）", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "园林景观项目砌块（千块）", 1, 3, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "园林景观项目地面砖（m2", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "园林景观项目石材（m2）", 1, 2, 1, 5, cellFontAz1);

                        // Six keys, each equal to its header text without the unit.
                        names = "人工费,园林景观项目商品砼,园林景观项目木材,园林景观项目砌块,园林景观项目地面砖,园林景观项目石材";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tableAz, "总工料量", 1, 2, 1, 5, cellFontAz1);
                        // The five two-column names take slots one to five and the three-column
                        // 园林景观项目砌块 takes slot seven, giving 2 + 5 × 2 + 3 = 15.
                        writeline(zbfxData, "人工费", "园林景观项目商品砼", "园林景观项目木材", "园林景观项目地面砖", "园林景观项目石材", "", "园林景观项目砌块", "", "", "总工料量", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "平米指标", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "人工费", "园林景观项目商品砼", "园林景观项目木材", "园林景观项目地面砖", "园林景观项目石材", "", "园林景观项目砌块", "", "", "平方指标", qibiao, pdfCommon, tableAz, cellFontAz1);
                        // Attaches the 14-row table (8 + 3 + 3) to the landscaping section.
                        pdfCommon.AddInSection(tableAz, AzSection);
                        AzSection.NewPage();
                    }
                    else if (mc == "市政工程_2014")
                    {
                        // Road layout for the kind 市政工程_2014; section and title text match the
                        // 市政工程 layout, but the table splits work sections from unit-price
                        // measures.
                        pdfCommon.NewPage(1);

                        // Same section title as the 市政工程 layout.
                        Section AzSection = pdfCommon.CreateSection("市政道路工程造价经济指标分析表", 1, chap);

                        Paragraph themeAz = new Paragraph("市政道路工程造价经济指标分析表（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                        themeAz.Alignment = Element.ALIGN_CENTER;
                        AzSection.Add(themeAz);

                        Paragraph themeAzGcmc = new Paragraph(String.Format("工程名称：{0}\n\n", gc.Mc), pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                        themeAzGcmc.Alignment = Element.ALIGN_LEFT;
                        AzSection.Add(themeAzGcmc);

                        float[] t1 = new float[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
                        PdfPTable tableAz = pdfCommon.CreatePDFTable(t1);

                        Font cellFontAz1 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                        // Label spans 12 rows: header + three value rows, 分部分项 header + three
                        // rows, 单价措施 header + three rows.
                        pdfCommon.AddToCell(tableAz, "工\n程\n经\n济\n指\n标", 12, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "工程总造价", 1, 1, 1, 5, cellFontAz1);
                        float[] t2 = new float[] { 2, 2, 2, 2, 2, 2 };
                        PdfPTable tableAz2 = pdfCommon.CreatePDFTable(t2);
                        pdfCommon.AddToCell(tableAz2, "其中1", 1, 6, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "分部分项和单价措施项目工程费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "总价措施项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "其他项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "税前项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "规费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "增值税", 1, 1, 1, 5, cellFontAz1);
                        // Six outer columns for the six fee headers.
                        pdfCommon.AddToCell(tableAz, tableAz2, 1, 6);
                        float[] widths = new float[] { 2, 2, 2, 2, 2 };
                        PdfPTable tableAz1 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(tableAz1, "其中2", 1, 5, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n人工费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n材料费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n机械费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n管理费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n利润\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, tableAz1, 1, 5);

                        widths = new float[] { 2 };
                        PdfPTable tableAz3 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(tableAz3, "其中3", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz3, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, cellFontAz1);
                        // Completes the first row at 16 columns, as in the building layout.
                        pdfCommon.AddToCell(tableAz, tableAz3, 1, 1);
                        // Thirteen keys, the same list as the building layout.
                        string names = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,增值税,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费";
                        string[] zbfxData = names.Split(',');
                        QingBiaoData qibiao = null;
                        // Fetches 单位工程经济指标 for the first group.
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            qibiao = GetChild(gcxm, "单位工程经济指标");
                            var temptjCount = qibiao.Children.Count;

                        }

                        pdfCommon.AddToCell(tableAz, "金额(元)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "金额", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "占总造价比例 % ", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "占总造价比例", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // The embedded newline puts the header on two lines; the row is 2 + 土石方
                        // (2) + 道路 (2) + 管网 (3) + 交通 (2) + 桥涵 (2) + 其他 (2) = 15.
                        pdfCommon.AddToCell(tableAz, "分部分项\n项目工程", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "土石方工程", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "道路工程", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "管网工程", 1, 3, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "交通设施", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "桥涵", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "其他工程", 1, 2, 1, 5, cellFontAz1);

                        // Six keys in header order.
                        names = "土石方工程,道路工程,管网工程,交通设施,桥涵,其他工程";
                        zbfxData = names.Split(',');
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            // The 分部分项和单价措施经济指标 node fetched here also feeds the unit-price
                            // measure group that follows, which has no lookup of its own.
                            qibiao = GetChild(gcxm, "分部分项和单价措施经济指标");

                        }

                        pdfCommon.AddToCell(tableAz, "分项造价（元）", 1, 2, 1, 5, cellFontAz1);
                        // Five two-column names in slots one to five and the three-column 管网工程 in
                        // slot seven: 2 + 5 × 2 + 3 = 15.
                        writeline(zbfxData, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "管网工程", "", "", "分项造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "管网工程", "", "", "造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "占总造价比例 % ", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "管网工程", "", "", "占总造价比例", qibiao, pdfCommon, tableAz, cellFontAz1);
                        // Unit-price measure group, still under the 12-row label: 2 + five
                        // two-column cells + 大型机械进退场及安拆费 (3) = 15.
                        pdfCommon.AddToCell(tableAz, "单价措施\n项目工程", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "脚手架", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "施工护栏", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "大型机械进退场及安拆费", 1, 3, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "施工排水、降水", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "筑岛围堰", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "便道、便桥", 1, 2, 1, 5, cellFontAz1);

                        // Six keys; 施工排水、降水 and 便道、便桥 appear without the 、 marks.
                        names = "脚手架,施工护栏,大型机械进退场及安拆费,施工排水降水,筑岛围堰,便道便桥";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tableAz, "分项造价（元）", 1, 2, 1, 5, cellFontAz1);
                        // Five two-column names in slots one to five and the three-column
                        // 大型机械进退场及安拆费 in slot seven.
                        writeline(zbfxData, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "大型机械进退场及安拆费", "", "", "分项造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        // This row label reads 造价(元/公里), unlike the 单方造价 label used for the same
                        // row in the work-section group.
                        pdfCommon.AddToCell(tableAz, "造价(元/公里)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "大型机械进退场及安拆费", "", "", "造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "占总造价比例 % ", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "大型机械进退场及安拆费", "", "", "占总造价比例", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // Looks up 每公里主要工程量指标 for the quantity block.
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {
                            qibiao = GetChild(gcxm, "每公里主要工程量指标");

                        }

                        // Block label spans 3 rows: header, 总工程量 and 公里指标.
                        pdfCommon.AddToCell(tableAz, "每公里主要工程量指标", 3, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);

                        // Header: 2 + five one-column cells + four two-column cells = 15.
                        pdfCommon.AddToCell(tableAz, "土石方挖方(m3)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "土石方填方(m3)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "水泥砼面层(m2)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "沥青砼面层(m2)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "水泥稳定层(m2)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "碎石(级配)层(m2)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "人行道(m2)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "排水主管道铺设(m)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "给水、燃气主管道铺设(m)", 1, 2, 1, 5, cellFontAz1);

                        // Nine keys in header order; 碎石(级配)层 pairs with key 碎石级配层.
                        names = "土石方挖方,土石方填方,水泥砼面层,沥青砼面层,水泥稳定层,碎石级配层,人行道,排水主管道铺设,给水燃气主管道铺设";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tableAz, "总工程量", 1, 2, 1, 5, cellFontAz1);
                        // The four two-column names fill the first four slots: 2 + 5 + 4 × 2 = 15.
                        writeline(zbfxData, "人行道", "碎石级配层", "给水燃气主管道铺设", "排水主管道铺设", "", "", "", "", "", "总工程量", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "公里指标", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "人行道", "碎石级配层", "给水燃气主管道铺设", "排水主管道铺设", "", "", "", "", "", "公里指标", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // Looks up 每公里主要工料指标; both material groups of the last block read from
                        // this node.
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {
                            qibiao = GetChild(gcxm, "每公里主要工料指标");

                        }

                        // Block label spans 6 rows: two headers, each followed by 总工料量 and 公里指标.
                        pdfCommon.AddToCell(tableAz, "每公里主要工料指标", 6, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);

                        // First material header: 2 + 人工费 (1) + six two-column cells = 15.
                        pdfCommon.AddToCell(tableAz, "人工费(元)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "普通钢筋(t)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "水泥混凝土(m3)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "沥青混凝土(m3)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "普通沥青(t)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "改性沥青(t)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "碎石(m3)", 1, 2, 1, 5, cellFontAz1);

                        // Seven keys; 人工费(元) pairs with key 人工.
                        names = "人工,普通钢筋,水泥混凝土,沥青混凝土,普通沥青,改性沥青,碎石";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tableAz, "总工料量", 1, 2, 1, 5, cellFontAz1);
                        // The six two-column names fill slots one to six, leaving 人工 one column
                        // wide.
                        writeline(zbfxData, "水泥混凝土", "沥青混凝土", "普通沥青", "改性沥青", "普通钢筋", "碎石", "", "", "", "总工料量", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "公里指标", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "水泥混凝土", "沥青混凝土", "普通沥青", "改性沥青", "普通钢筋", "碎石", "", "", "", "公里指标", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // Second material header under the same 6-row label: 2 + 砾石 (1) + six
                        // two-column cells = 15.
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "砾石(m3)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "砂砾石(m3)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "砂(m3)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "片石(m3)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "人行道砖(m2)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "排水管(m)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "给水、燃气管(m)", 1, 2, 1, 5, cellFontAz1);

                        // Seven keys; 给水、燃气管 pairs with key 给水燃气管.
                        names = "砾石,砂砾石,砂,片石,人行道砖,排水管,给水燃气管";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tableAz, "总工料量", 1, 2, 1, 5, cellFontAz1);
                        // The six two-column names fill slots one to six, leaving 砾石 one column
                        // wide.
                        writeline(zbfxData, "砂砾石", "砂", "片石", "人行道砖", "排水管", "给水燃气管", "", "", "", "总工料量", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "公里指标", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "砂砾石", "砂", "片石", "人行道砖", "排水管", "给水燃气管", "", "", "", "公里指标", qibiao, pdfCommon, tableAz, cellFontAz1);
                        // Attaches the 21-row table (12 + 3 + 6) to the section.
                        pdfCommon.AddInSection(tableAz, AzSection);
                        AzSection.NewPage();
                    }
                    else if (mc == "安装工程_2015")
                    {
                        // 2015 installation layout: like the installation layout, but with
                        // separate fire-water and fire-electric columns and a different quantity
                        // lookup.
                        pdfCommon.NewPage(1);

                        // The section and title text carry the 2015版 marker.
                        Section AzSection = pdfCommon.CreateSection("安装工程造价经济指标分析表（2015版)", 1, chap);

                        Paragraph themeAz = new Paragraph("安装工程造价经济指标分析表（2015版)（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                        themeAz.Alignment = Element.ALIGN_CENTER;
                        AzSection.Add(themeAz);

                        Paragraph themeAzGcmc = new Paragraph(String.Format("工程名称：{0}\n\n", gc.Mc), pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                        themeAzGcmc.Alignment = Element.ALIGN_LEFT;
                        AzSection.Add(themeAzGcmc);

                        float[] t1 = new float[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
                        PdfPTable tableAz = pdfCommon.CreatePDFTable(t1);

                        Font cellFontAz1 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                        // Single-line label spanning 8 rows: header row, three value rows,
                        // work-section header and three value rows.
                        pdfCommon.AddToCell(tableAz, "工程经济指标", 8, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "工程总造价", 1, 1, 1, 5, cellFontAz1);
                        // Five fee headers, with no 税前项目费 column.
                        float[] t2 = new float[] { 2, 2, 2, 2, 2 };
                        PdfPTable tableAz2 = pdfCommon.CreatePDFTable(t2);
                        pdfCommon.AddToCell(tableAz2, "其中1", 1, 5, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "分部分项和单价措施项目工程费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "总价措施项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "其他项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "规费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "增值税", 1, 1, 1, 5, cellFontAz1);
                        // Five outer columns for the five fee headers.
                        pdfCommon.AddToCell(tableAz, tableAz2, 1, 5);
                        float[] widths = new float[] { 2, 2, 2, 2, 2 };
                        PdfPTable tableAz1 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(tableAz1, "其中2", 1, 5, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n人工费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "材料(设备)费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n机械费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n管理费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n利润\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, tableAz1, 1, 5);

                        // tableAz3 here has two columns and both of its cells span them, so it
                        // still stacks 其中3 above the fee header; the padding newlines sit around
                        // 其中3 instead.
                        widths = new float[] { 2, 2 };
                        PdfPTable tableAz3 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(tableAz3, "\n\n其中3\n\n", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz3, "安全防护文明施工措施费", 1, 2, 1, 5, cellFontAz1);
                        // Width 2 makes the first row 1 + 2 + 1 + 5 + 5 + 2 = 16.
                        pdfCommon.AddToCell(tableAz, tableAz3, 1, 2);
                        // Twelve keys, the same as the installation layout; 材料设备费 pairs with
                        // 材料(设备)费.
                        string names = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,规费,增值税,人工费,材料设备费,机械费,管理费,利润,其中安全防护文明施工措施费";
                        string[] zbfxData = names.Split(',');
                        QingBiaoData qibiao = null;
                        // Fetches 单位工程经济指标 for the first group.
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            qibiao = GetChild(gcxm, "单位工程经济指标");
                            var temptjCount = qibiao.Children.Count;

                        }

                        pdfCommon.AddToCell(tableAz, "金额(元)", 1, 2, 1, 5, cellFontAz1);
                        // The safety-measure fee goes in the first slot because its header is two
                        // columns wide: 2 + 11 + 2 = 15.
                        writeline(zbfxData, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "金额", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "单方造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "占总造价比例 % ", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "占总造价比例", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // Work-section header: 2 + 电气 (1) + 给排水 (2) + 消防水 (1) + 消防电 (1) + four
                        // two-column cells = 15.
                        pdfCommon.AddToCell(tableAz, "分部分项和单价措施项目工程", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电气", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "给排水", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "消防水", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "消防电", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "楼宇智能", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "通风空调", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "燃气", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "其他", 1, 2, 1, 5, cellFontAz1);
                        // Eight keys in header order, with 消防水 and 消防电 as separate keys.
                        names = "电气,给排水,消防水,消防电,楼宇智能,通风空调,燃气,其他";
                        zbfxData = names.Split(',');
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            // Switches to the 分部分项和单价措施经济指标 node.
                            qibiao = GetChild(gcxm, "分部分项和单价措施经济指标");

                        }

                        pdfCommon.AddToCell(tableAz, "分项造价（元）", 1, 2, 1, 5, cellFontAz1);
                        // The five two-column names fill slots one to five: 2 + 3 + 5 × 2 = 15.
                        writeline(zbfxData, "给排水", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "分项造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "给排水", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "单方造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "占总造价比例 % ", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "给排水", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "占总造价比例", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // This layout looks up 主要工程量指标, where the installation layout reads
                        // 各项工料指标.
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {
                            qibiao = GetChild(gcxm, "主要工程量指标");

                        }

                        // Label spans 6 rows: two headers, each followed by 工程量 and 平米用量.
                        pdfCommon.AddToCell(tableAz, "工程量指标", 6, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);

                        // First header: 2 + 13 one-column cells = 15.
                        pdfCommon.AddToCell(tableAz, "电线(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电缆(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电视线(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电话线(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "网络线(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "信号线(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电线管(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "灯具(套)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "开关(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "插座(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电视插座(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电话插座(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "网络插座(个)", 1, 1, 1, 5, cellFontAz1);

                        // Thirteen keys, one per wiring and fitting column.
                        names = "电线,电缆,电视线,电话线,网络线,信号线,电线管,灯具,开关,插座,电视插座,电话插座,网络插座";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tableAz, "工程量", 1, 2, 1, 5, cellFontAz1);
                        // No slots, since every header in this group is one column wide.
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "工程量", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "平米用量", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "平米用量", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // Second header row under the same 6-row label.
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "探测器(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "喷头(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "室内消火栓(套)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "消防水管(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "空调水管(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "给水管(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "排水管(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "燃气管道(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "卫生洁具(套)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "风管(m2)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "风口(个)", 1, 1, 1, 5, cellFontAz1);
                        // 制冷主机 is the only two-column header here: 2 + 11 + 2 = 15.
                        pdfCommon.AddToCell(tableAz, "制冷主机(台)", 1, 2, 1, 5, cellFontAz1);

                        // Twelve keys; 制冷主机 takes the place of the installation layout's 风机盘管.
                        names = "探测器,喷头,室内消火栓,消防水管,空调水管,给水管,排水管,燃气管道,卫生洁具,风管,风口,制冷主机";
                        zbfxData = names.Split(',');
                        pdfCommon.AddToCell(tableAz, "工程量", 1, 2, 1, 5, cellFontAz1);
                        // 制冷主机 in the first slot matches its two-column header.
                        writeline(zbfxData, "制冷主机", "", "", "", "", "", "", "", "", "工程量", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "平米用量", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "制冷主机", "", "", "", "", "", "", "", "", "平米用量", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // Attaches the 14-row table (8 + 6) to the section.
                        pdfCommon.AddInSection(tableAz, AzSection);
                        AzSection.NewPage();
                    }
                }

                else if (Ybgx == "2016简易")
                {

                    //单位工程减简易计税法
                    if (mc == "土建工程")
                    {
                        //土建报表
                        pdfCommon.NewPage(1);

                        // Simplified-tax branch: its six layouts repeat those of the general-tax
                        // branch, except for the (简易计税法) title suffix and the key 税金 in place of
                        // 增值税 for the tax column, whose header text still reads 增值税.
                        Section TjSection = pdfCommon.CreateSection("土建工程造价经济指标分析表", 1, chap);

                        // Building title with the 简易计税法 suffix.
                        Paragraph themeTj = new Paragraph("土建工程造价经济指标分析表（简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                        themeTj.Alignment = Element.ALIGN_CENTER;
                        TjSection.Add(themeTj);

                        Paragraph themeTjGcMc = new Paragraph(String.Format("工程名称：{0}\n\n", gc.Mc), pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                        themeTjGcMc.Alignment = Element.ALIGN_LEFT;
                        TjSection.Add(themeTjGcMc);

                        // Sixteen equal columns, as in the general-tax building table.
                        float[] t1 = new float[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
                        PdfPTable tabletJ1 = pdfCommon.CreatePDFTable(t1);

                        Font headerFontTj1 = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
                        Font cellFontTj1 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                        // Label spans 12 rows, the same block structure as the general-tax
                        // building table.
                        pdfCommon.AddToCell(tabletJ1, "工\n程\n经\n济\n指\n标", 12, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "项目名称", 1, 2, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "工程总造价", 1, 1, 1, 5, cellFontTj1);
                        float[] t2 = new float[] { 2, 2, 2, 2, 2, 2 };
                        PdfPTable table2 = pdfCommon.CreatePDFTable(t2);
                        pdfCommon.AddToCell(table2, "其中1", 1, 6, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(table2, "分部分项和单价措施项目工程费", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(table2, "总价措施项目费", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(table2, "其他项目费", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(table2, "税前项目费", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(table2, "规费", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(table2, "增值税", 1, 1, 1, 5, cellFontTj1);
                        // Six outer columns for the six fee headers.
                        pdfCommon.AddToCell(tabletJ1, table2, 1, 6);

                        float[] widths = new float[] { 2, 2, 2, 2, 2 };
                        PdfPTable table1 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(table1, "其中2", 1, 5, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(table1, "\n\n人工费\n\n\n", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(table1, "\n\n材料费\n\n\n", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(table1, "\n\n机械费\n\n\n", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(table1, "\n\n管理费\n\n\n", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(table1, "\n\n利润\n\n\n", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, table1, 1, 5);

                        widths = new float[] { 2 };
                        PdfPTable table4 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(table4, "其中3", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(table4, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, cellFontTj1);
                        // Completes the first row: 1 + 2 + 1 + 6 + 5 + 1 = 16.
                        pdfCommon.AddToCell(tabletJ1, table4, 1, 1);
                        // Thirteen keys; the seventh is 税金 while the header above still reads 增值税,
                        // and the two are paired only by position.
                        string names = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,税金,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费";
                        string[] zbfxData = names.Split(',');
                        QingBiaoData qibiao = null;
                        // Keeps the 单位工程经济指标 node of the last Grid item.
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            qibiao = GetChild(gcxm, "单位工程经济指标");
                            // A null GetChild result throws here, before this table gets any value
                            // row.
                            var temptjCount = qibiao.Children.Count;

                        }

                        pdfCommon.AddToCell(tabletJ1, "金额(元)", 1, 2, 1, 5, cellFontTj1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "金额", qibiao, pdfCommon, tabletJ1, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontTj1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "单方造价", qibiao, pdfCommon, tabletJ1, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "占总造价比例 % ", 1, 2, 1, 5, cellFontTj1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "占总造价比例", qibiao, pdfCommon, tabletJ1, cellFontTj1);

                        // First work-section header: 2 + nine one-column cells + two two-column
                        // cells = 15.
                        pdfCommon.AddToCell(tabletJ1, "分部分项和单价措施项目工程", 1, 2, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "土石方工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "桩与地基基础工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砌筑工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砼及钢筋工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "木结构工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "金属结构工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "屋面防水工程", 1, 2, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "保温隔热防腐工程", 1, 2, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "楼地面工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "墙柱面工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "天棚工程", 1, 1, 1, 5, cellFontTj1);

                        // Eleven keys; slot arguments use the key spelling 防腐隔热保温工程.
                        names = "土石方工程,桩与地基基础工程,砌筑工程,砼及钢筋工程,木结构工程,金属结构工程,屋面防水工程,防腐隔热保温工程,楼地面工程,墙柱面工程,天棚工程";
                        zbfxData = names.Split(',');
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            // This node also feeds the second work-section group, which has no
                            // lookup of its own.
                            qibiao = GetChild(gcxm, "分部分项和单价措施经济指标");

                        }

                        pdfCommon.AddToCell(tabletJ1, "分项造价（元）", 1, 2, 1, 5, cellFontTj1);
                        // The two two-column names in slots one and two keep the row at 15
                        // columns.
                        writeline(zbfxData, "屋面防水工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "分项造价", qibiao, pdfCommon, tabletJ1, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontTj1);
                        writeline(zbfxData, "屋面防水工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "单方造价", qibiao, pdfCommon, tabletJ1, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "占总造价比例 % ", 1, 2, 1, 5, cellFontTj1);
                        writeline(zbfxData, "屋面防水工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "占总造价比例", qibiao, pdfCommon, tabletJ1, cellFontTj1);

                        // Second work-section group inside the 12-row label.
                        pdfCommon.AddToCell(tabletJ1, "分部分项和单价措施项目工程", 1, 2, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "门窗工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "油漆涂料裱糊工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "其他装饰工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "脚手架工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "垂直运输工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "模板工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "混凝土运输及泵送工程", 1, 2, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "大型机械设备基础安拆及进退场费", 1, 2, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "材料二次运输", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "成品保护工程", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "其他", 1, 1, 1, 5, cellFontTj1);

                        // Eleven keys for the second group, read from the same node as the first.
                        names = "门窗工程,油漆涂料裱糊工程,其他装饰工程,脚手架工程,垂直运输工程,模板工程,混凝土运输及泵送工程,大型机械设备基础安拆及进退场费,材料二次运输,成品保护工程,其它";
                        zbfxData = names.Split(',');
                        pdfCommon.AddToCell(tabletJ1, "分项造价（元）", 1, 2, 1, 5, cellFontTj1);
                        // 混凝土运输及泵送工程 and 大型机械设备基础安拆及进退场费 are this group's two-column headers.
                        writeline(zbfxData, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "分项造价", qibiao, pdfCommon, tabletJ1, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontTj1);
                        writeline(zbfxData, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "单方造价", qibiao, pdfCommon, tabletJ1, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "占总造价比例 % ", 1, 2, 1, 5, cellFontTj1);
                        writeline(zbfxData, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "占总造价比例", qibiao, pdfCommon, tabletJ1, cellFontTj1);

                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {
                            // Looks up 主要工程量指标 for both quantity groups.
                            qibiao = GetChild(gcxm, "主要工程量指标");

                        }

                        // Label spans 6 rows: two headers, each with 总工程量 and 百方指标.
                        pdfCommon.AddToCell(tabletJ1, "每平方米建筑面积主要工程量指标", 6, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "项目名称", 1, 2, 1, 5, cellFontTj1);

                        pdfCommon.AddToCell(tabletJ1, "土石方挖方(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "土石方填方(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "桩基础(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "桩基础(m)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砌体(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砼基础(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砼柱(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砼梁(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砼墙(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砼楼板(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砼其他(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "钢筋(t)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "金属结构(t)", 1, 1, 1, 5, cellFontTj1);

                        // Thirteen keys, with 桩基础 and 桩基础m for the two pile columns.
                        names = "土石方挖方,土石方填方,桩基础,桩基础m,砌体,砼基础,砼柱,砼梁,砼墙,砼楼板,砼其他,钢筋,金属结构";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tabletJ1, "总工程量", 1, 2, 1, 5, cellFontTj1);
                        // All headers in this group are one column wide, so no slots are passed.
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "总工程量", qibiao, pdfCommon, tabletJ1, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "百方指标", 1, 2, 1, 5, cellFontTj1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "百方指标", qibiao, pdfCommon, tabletJ1, cellFontTj1);

                        pdfCommon.AddToCell(tabletJ1, "项目名称", 1, 2, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "屋面(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "楼地面(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "内墙装饰(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "外墙装饰(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "门(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "窗(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "基础模板(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "柱模板(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "梁模板(m2))", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砼墙模板(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "楼板模板(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "其他模板(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "外墙脚手架(m2)", 1, 1, 1, 5, cellFontTj1);

                        // Thirteen finishing and formwork keys, read from the 主要工程量指标 node.
                        names = "屋面,楼地面,内墙装饰,外墙装饰,门,窗,基础模板,柱模板,梁模板,砼墙模板,楼板模板,其他模板,外墙脚手架";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tabletJ1, "总工程量", 1, 2, 1, 5, cellFontTj1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "总工程量", qibiao, pdfCommon, tabletJ1, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "百方指标", 1, 2, 1, 5, cellFontTj1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "百方指标", qibiao, pdfCommon, tabletJ1, cellFontTj1);

                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {
                            // Looks up 主要工料指标 for the last block.
                            qibiao = GetChild(gcxm, "主要工料指标");
                        }
                        // Block label spans 3 rows.
                        pdfCommon.AddToCell(tabletJ1, "每平方米建筑面积主要工料指标", 3, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "项目名称", 1, 2, 1, 5, cellFontTj1);

                        pdfCommon.AddToCell(tabletJ1, "人工费（元)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "商品砼(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "钢筋(t)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "水泥(t)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砂(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "石(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "木材(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砌块(m3)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "砖(千块)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "胶合板(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "地板砖(m2)", 1, 1, 1, 5, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "墙面砖(m2)", 1, 2, 1, 5, cellFontTj1);

                        // Twelve keys; 人工 and 砌块m3 pair with headers worded differently.
                        names = "人工,商品砼,钢筋,水泥,砂,石,木材,砌块m3,砖,胶合板,地板砖,墙面砖";
                        zbfxData = names.Split(',');
                        pdfCommon.AddToCell(tabletJ1, "总工料量", 1, 2, 1, 5, cellFontTj1);
                        // 墙面砖 in the first slot matches its two-column header: 2 + 11 + 2 = 15.
                        writeline(zbfxData, "墙面砖", "", "", "", "", "", "", "", "", "总工料量", qibiao, pdfCommon, tabletJ1, cellFontTj1);
                        pdfCommon.AddToCell(tabletJ1, "百方指标", 1, 2, 1, 5, cellFontTj1);
                        writeline(zbfxData, "墙面砖", "", "", "", "", "", "", "", "", "百方指标", qibiao, pdfCommon, tabletJ1, cellFontTj1);
                        // Attaches the 21-row table (12 + 6 + 3) to the section.
                        pdfCommon.AddInSection(tabletJ1, TjSection);
                        // Page break after the table, inside the section.
                        TjSection.NewPage();
                    }

                    else if (mc == "安装工程")
                    {
                        //安装报表

                        Section AzSection = pdfCommon.CreateSection("建筑安装工程造价经济指标分析表", 1, chap);

                        // This installation branch creates its section without a NewPage call of
                        // its own, unlike the other eleven layouts; the only earlier break in the
                        // method is the one at its start.
                        Paragraph themeAz = new Paragraph("建筑安装工程造价经济指标分析表（简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                        themeAz.Alignment = Element.ALIGN_CENTER;
                        AzSection.Add(themeAz);

                        Paragraph themeAzGcmc = new Paragraph(String.Format("工程名称：{0}\n\n", gc.Mc), pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                        themeAzGcmc.Alignment = Element.ALIGN_LEFT;
                        AzSection.Add(themeAzGcmc);

                        float[] t1 = new float[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
                        PdfPTable tableAz = pdfCommon.CreatePDFTable(t1);

                        Font cellFontAz1 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                        // Single-line label spanning 8 rows, as in the general-tax installation
                        // table.
                        pdfCommon.AddToCell(tableAz, "工程经济指标", 8, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "工程总造价", 1, 1, 1, 5, cellFontAz1);
                        float[] t2 = new float[] { 2, 2, 2, 2, 2 };
                        PdfPTable tableAz2 = pdfCommon.CreatePDFTable(t2);
                        pdfCommon.AddToCell(tableAz2, "其中1", 1, 5, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "分部分项和单价措施项目工程费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "总价措施项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "其他项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "规费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "增值税", 1, 1, 1, 5, cellFontAz1);
                        // Five outer columns for the five fee headers.
                        pdfCommon.AddToCell(tableAz, tableAz2, 1, 5);
                        float[] widths = new float[] { 2, 2, 2, 2, 2 };
                        PdfPTable tableAz1 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(tableAz1, "其中2", 1, 5, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n人工费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "材料(设备)费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n机械费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n管理费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n利润\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, tableAz1, 1, 5);

                        widths = new float[] { 2 };
                        PdfPTable tableAz3 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(tableAz3, "其中3", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz3, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, cellFontAz1);
                        // The one-column safety-fee table is placed two columns wide: 1 + 2 + 1 +
                        // 5 + 5 + 2 = 16.
                        pdfCommon.AddToCell(tableAz, tableAz3, 1, 2);
                        // Twelve keys; the sixth is 税金, paired by position with the 增值税 header.
                        string names = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,规费,税金,人工费,材料设备费,机械费,管理费,利润,其中安全防护文明施工措施费";
                        string[] zbfxData = names.Split(',');
                        QingBiaoData qibiao = null;
                        // Keeps the 单位工程经济指标 node of the last Grid item.
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            qibiao = GetChild(gcxm, "单位工程经济指标");
                            var temptjCount = qibiao.Children.Count;

                        }


                        pdfCommon.AddToCell(tableAz, "金额(元)", 1, 2, 1, 5, cellFontAz1);
                        // The safety-measure fee goes in the first slot for its two-column header.
                        writeline(zbfxData, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "金额", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "单方造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "占总造价比例 % ", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "占总造价比例", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // Work-section header: 2 + 1 + six two-column cells = 15.
                        pdfCommon.AddToCell(tableAz, "分部分项和单价措施项目工程", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电气", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "给排水", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "消防", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "楼宇智能", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "通风空调", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "燃气", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "其他", 1, 2, 1, 5, cellFontAz1);
                        // Seven keys in header order.
                        names = "电气,给排水,消防,楼宇智能,通风空调,燃气,其他";
                        zbfxData = names.Split(',');
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            // Switches to the 分部分项和单价措施经济指标 node.
                            qibiao = GetChild(gcxm, "分部分项和单价措施经济指标");

                        }

                        pdfCommon.AddToCell(tableAz, "分项造价（元）", 1, 2, 1, 5, cellFontAz1);
                        // The six two-column names fill slots one to six.
                        writeline(zbfxData, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "分项造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "单方造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "占总造价比例 % ", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "占总造价比例", qibiao, pdfCommon, tableAz, cellFontAz1);


                        // Looks up 各项工料指标 for both material groups.
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {
                            qibiao = GetChild(gcxm, "各项工料指标");

                        }

                        // Label spans 6 rows: two headers, each with 工程量 and 平米用量.
                        pdfCommon.AddToCell(tableAz, "各项工料指标", 6, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);

                        pdfCommon.AddToCell(tableAz, "电线(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电缆(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电视线(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电话线(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "网络线(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "信号线(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电线管(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "灯具(套)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "开关(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "插座(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电视插座(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电话插座(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "网络插座(个)", 1, 1, 1, 5, cellFontAz1);

                        // Thirteen one-column keys.
                        names = "电线,电缆,电视线,电话线,网络线,信号线,电线管,灯具,开关,插座,电视插座,电话插座,网络插座";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tableAz, "工程量", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "工程量", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "平米用量", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "平米用量", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // Second header row under the same label: 2 + 室内消火栓 (2) + eleven
                        // one-column cells = 15.
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "探测器(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "喷头(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "室内消火栓(套)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "消防水管(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "空调水管(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "给水管(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "排水管(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "燃气管道(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "卫生洁具(套)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "风管(m2)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "风口(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "风机盘管(台)", 1, 1, 1, 5, cellFontAz1);
                        // Twelve keys, ending with 风机盘管 as in the general-tax installation table.
                        names = "探测器,喷头,室内消火栓,消防水管,空调水管,给水管,排水管,燃气管道,卫生洁具,风管,风口,风机盘管";
                        zbfxData = names.Split(',');
                        pdfCommon.AddToCell(tableAz, "工程量", 1, 2, 1, 5, cellFontAz1);
                        // 室内消火栓 in the first slot matches its two-column header.
                        writeline(zbfxData, "室内消火栓", "", "", "", "", "", "", "", "", "工程量", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "平米用量", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "室内消火栓", "", "", "", "", "", "", "", "", "平米用量", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // Attaches the 14-row table (8 + 6) to the section.
                        pdfCommon.AddInSection(tableAz, AzSection);
                        AzSection.NewPage();
                    }
                    else if (mc == "市政工程")
                    {
                        //单位工程改简易计税法
                        pdfCommon.NewPage(1);

                        // Road layout with the simplified-tax title; the table matches the
                        // general-tax road layout.
                        Section AzSection = pdfCommon.CreateSection("市政道路工程造价经济指标分析表", 1, chap);

                        Paragraph themeAz = new Paragraph("市政道路工程造价经济指标分析表（简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                        themeAz.Alignment = Element.ALIGN_CENTER;
                        AzSection.Add(themeAz);

                        Paragraph themeAzGcmc = new Paragraph(String.Format("工程名称：{0}\n\n", gc.Mc), pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                        themeAzGcmc.Alignment = Element.ALIGN_LEFT;
                        AzSection.Add(themeAzGcmc);

                        float[] t1 = new float[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
                        PdfPTable tableAz = pdfCommon.CreatePDFTable(t1);

                        Font cellFontAz1 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                        // Label spans 8 rows.
                        pdfCommon.AddToCell(tableAz, "工\n程\n经\n济\n指\n标", 8, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "工程总造价", 1, 1, 1, 5, cellFontAz1);
                        float[] t2 = new float[] { 2, 2, 2, 2, 2, 2 };
                        PdfPTable tableAz2 = pdfCommon.CreatePDFTable(t2);
                        pdfCommon.AddToCell(tableAz2, "其中1", 1, 6, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "分部分项和单价措施项目工程费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "总价措施项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "其他项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "税前项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "规费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "增值税", 1, 1, 1, 5, cellFontAz1);
                        // Six outer columns for the six fee headers.
                        pdfCommon.AddToCell(tableAz, tableAz2, 1, 6);
                        float[] widths = new float[] { 2, 2, 2, 2, 2 };
                        PdfPTable tableAz1 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(tableAz1, "其中2", 1, 5, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n人工费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n材料费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n机械费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n管理费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n利润\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, tableAz1, 1, 5);

                        widths = new float[] { 2 };
                        PdfPTable tableAz3 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(tableAz3, "其中3", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz3, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, tableAz3, 1, 1);
                        // Thirteen keys; the seventh, 税金, pairs with the 增值税 header.
                        string names = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,税金,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费";
                        string[] zbfxData = names.Split(',');
                        QingBiaoData qibiao = null;
                        // Keeps the 单位工程经济指标 node of the last Grid item.
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            qibiao = GetChild(gcxm, "单位工程经济指标");
                            var temptjCount = qibiao.Children.Count;

                        }

                        pdfCommon.AddToCell(tableAz, "金额(元)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "金额", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "单方造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "占总造价比例 % ", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "占总造价比例", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // Work-section header: 2 + six one-column cells + three two-column cells +
                        // 1 = 15.
                        pdfCommon.AddToCell(tableAz, "分部分项工程", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "土石方工程", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "道路工程", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "管网工程", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "交通设施", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "路灯", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "施工护栏", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "大型机械进退场及安拆费", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "施工排水、降水", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "筑岛、便道、便桥", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "其他工程", 1, 1, 1, 5, cellFontAz1);

                        // Ten keys, with the 、 marks of two headers left out.
                        names = "土石方工程,道路工程,管网工程,交通设施,路灯,施工护栏,大型机械进退场及安拆费,施工排水降水,筑岛便道便桥,其他工程";
                        zbfxData = names.Split(',');
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            // Switches to the 分部分项和单价措施经济指标 node.
                            qibiao = GetChild(gcxm, "分部分项和单价措施经济指标");

                        }

                        pdfCommon.AddToCell(tableAz, "分项造价（元）", 1, 2, 1, 5, cellFontAz1);
                        // The three two-column headers are the three slot names, in an order
                        // different from the header row.
                        writeline(zbfxData, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "分项造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "占总造价比例 % ", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "占总造价比例", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // Looks up 每公里主要工程量指标.
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {
                            qibiao = GetChild(gcxm, "每公里主要工程量指标");

                        }

                        // Block label spans 3 rows.
                        pdfCommon.AddToCell(tableAz, "每公里主要工程量指标", 3, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);

                        pdfCommon.AddToCell(tableAz, "土石方挖方(m3)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "土石方填方(m3)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "道路面层(m2)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "人行道(m2)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "桥梁面积(m2)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "隧道长度(m)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "排水主管道铺设(m", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "给水、燃气主管道铺设(m)", 1, 2, 1, 5, cellFontAz1);

                        // Eight keys; the slot arguments use the key spelling 给水燃气管道铺设.
                        names = "土石方挖方,土石方填方,道路面层,人行道,桥梁面积,隧道长度,排水主管道铺设,给水燃气管道铺设";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tableAz, "总工程量", 1, 2, 1, 5, cellFontAz1);
                        // Five two-column names in slots one to five: 2 + 3 + 10 = 15.
                        writeline(zbfxData, "人行道", "桥梁面积", "隧道长度", "排水主管道铺设", "给水燃气管道铺设", "", "", "", "", "总工程量", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "公里指标", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "人行道", "桥梁面积", "隧道长度", "排水主管道铺设", "给水燃气管道铺设", "", "", "", "", "公里指标", qibiao, pdfCommon, tableAz, cellFontAz1);

                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {
                            // Looks up 每公里主要工料指标.
                            qibiao = GetChild(gcxm, "每公里主要工料指标");

                        }

                        // Block label spans 3 rows.
                        pdfCommon.AddToCell(tableAz, "每公里主要工料指标", 3, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);

                        pdfCommon.AddToCell(tableAz, "人工费(元)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "普通钢筋(t)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "预应力钢筋(t)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "水泥混凝土(m3)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "沥青混凝土(m3)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "普通沥青(t)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "改性沥青(t)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "水泥(t)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "砾石(m3)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "碎石(m3)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "砂(m3)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "片石(m3)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "排水管(m)", 1, 1, 1, 5, cellFontAz1);

                        // Thirteen one-column keys.
                        names = "人工,普通钢筋,预应力钢筋,水泥混凝土,沥青混凝土,普通沥青,改性沥青,水泥,砾石,碎石,砂,片石,排水管";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tableAz, "总工料量", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "总工料量", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "公里指标", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "公里指标", qibiao, pdfCommon, tableAz, cellFontAz1);
                        // Attaches the 14-row table (8 + 3 + 3) to the section.
                        pdfCommon.AddInSection(tableAz, AzSection);
                        AzSection.NewPage();
                    }
                    else if (mc == "园林工程")
                    {
                        //单位工程改简易计税法
                        pdfCommon.NewPage(1);

                        // Landscaping layout with the simplified-tax title.
                        Section AzSection = pdfCommon.CreateSection("园林绿化工程造价经济指标分析表", 1, chap);

                        Paragraph themeAz = new Paragraph("园林绿化工程造价经济指标分析表（简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                        themeAz.Alignment = Element.ALIGN_CENTER;
                        AzSection.Add(themeAz);

                        Paragraph themeAzGcmc = new Paragraph(String.Format("工程名称：{0}\n\n", gc.Mc), pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                        themeAzGcmc.Alignment = Element.ALIGN_LEFT;
                        AzSection.Add(themeAzGcmc);

                        float[] t1 = new float[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
                        PdfPTable tableAz = pdfCommon.CreatePDFTable(t1);

                        Font cellFontAz1 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                        // Label spans 8 rows.
                        pdfCommon.AddToCell(tableAz, "工\n程\n经\n济\n指\n标", 8, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "工程总造价", 1, 1, 1, 5, cellFontAz1);
                        float[] t2 = new float[] { 2, 2, 2, 2, 2, 2 };
                        PdfPTable tableAz2 = pdfCommon.CreatePDFTable(t2);
                        pdfCommon.AddToCell(tableAz2, "其中1", 1, 6, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "分部分项和单价措施项目工程费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "总价措施项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "其他项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "税前项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "规费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "增值税", 1, 1, 1, 5, cellFontAz1);
                        // Six outer columns for the six fee headers.
                        pdfCommon.AddToCell(tableAz, tableAz2, 1, 6);
                        float[] widths = new float[] { 2, 2, 2, 2, 2 };
                        PdfPTable tableAz1 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(tableAz1, "其中2", 1, 5, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n人工费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n材料费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n机械费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n管理费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n利润\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, tableAz1, 1, 5);

                        widths = new float[] { 2 };
                        PdfPTable tableAz3 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(tableAz3, "其中3", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz3, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, tableAz3, 1, 1);
                        // Thirteen keys; the tax column's key is 税金.
                        string names = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,税金,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费";
                        string[] zbfxData = names.Split(',');
                        QingBiaoData qibiao = null;
                        // Keeps the 单位工程经济指标 node of the last Grid item.
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            qibiao = GetChild(gcxm, "单位工程经济指标");
                            var temptjCount = qibiao.Children.Count;

                        }


                        pdfCommon.AddToCell(tableAz, "金额(元)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "金额", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "占总造价比例 % ", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "占总造价比例", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // Work-section header: 2 + 2 + 2 + 3 + 3 + 3 = 15.
                        pdfCommon.AddToCell(tableAz, "分部分项和单价措施项目工程", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "绿化种植", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "土石方工程", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "亭（廊）工程", 1, 3, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "园路园桥", 1, 3, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "其他（小品、桌椅等）", 1, 3, 1, 5, cellFontAz1);


                        // Five keys, shortened from the header text.
                        names = "绿化种植,土石方工程,亭廊工程,园路园桥,其他";
                        zbfxData = names.Split(',');
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            // Switches to the 分部分项和单价措施经济指标 node.
                            qibiao = GetChild(gcxm, "分部分项和单价措施经济指标");

                        }

                        pdfCommon.AddToCell(tableAz, "分项造价（元）", 1, 2, 1, 5, cellFontAz1);
                        // Two-column names in slots one and two, three-column names in slots seven
                        // to nine.
                        writeline(zbfxData, "绿化种植", "土石方工程", "", "", "", "", "亭廊工程", "园路园桥", "其他", "分项造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "绿化种植", "土石方工程", "", "", "", "", "亭廊工程", "园路园桥", "其他", "造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "占总造价比例 % ", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "绿化种植", "土石方工程", "", "", "", "", "亭廊工程", "园路园桥", "其他", "占总造价比例", qibiao, pdfCommon, tableAz, cellFontAz1);

                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {
                            // Looks up 每平方主要工程量指标.
                            qibiao = GetChild(gcxm, "每平方主要工程量指标");

                        }

                        // Block label spans 3 rows.
                        pdfCommon.AddToCell(tableAz, "每平方主要工程量指标", 3, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);

                        pdfCommon.AddToCell(tableAz, "乔木、棕榈科植物（株", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "孤植灌木（株）（含花卉、竹类等）", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "片植灌木（m2）（含花卉、水生、攀缘植物等）", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "草坪(m2)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "园路（m2)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "园桥（m2）", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "挖填土石方量（m3）", 1, 2, 1, 5, cellFontAz1);

                        // Seven keys in header order.
                        names = "乔木,孤植灌木,片植灌木,草坪,园路,园桥,挖填土石方量";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tableAz, "工程量", 1, 2, 1, 5, cellFontAz1);
                        // Six two-column names in the first six slots; 草坪 stays one column wide.
                        writeline(zbfxData, "乔木", "孤植灌木", "片植灌木", "园路", "园桥", "挖填土石方量", "", "", "", "工程量", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "平方米指标", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "乔木", "孤植灌木", "片植灌木", "园路", "园桥", "挖填土石方量", "", "", "", "平方米指标", qibiao, pdfCommon, tableAz, cellFontAz1);


                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {
                            // Looks up 每平方主要工料指标.
                            qibiao = GetChild(gcxm, "每平方主要工料指标");

                        }

                        // Block label spans 3 rows.
                        pdfCommon.AddToCell(tableAz, "每平方主要工料指标", 3, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);

                        pdfCommon.AddToCell(tableAz, "人工费(元)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "园林景观项目商品砼（m3）", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "园林景观项目木材（m3）", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "园林景观项目砌块（千块）", 1, 3, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "园林景观项目地面砖（m2", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "园林景观项目石材（m2）", 1, 2, 1, 5, cellFontAz1);

                        // Six keys in header order.
                        names = "人工费,园林景观项目商品砼,园林景观项目木材,园林景观项目砌块,园林景观项目地面砖,园林景观项目石材";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tableAz, "总工料量", 1, 2, 1, 5, cellFontAz1);
                        // Two-column names in slots one to five and the three-column 园林景观项目砌块 in
                        // slot seven.
                        writeline(zbfxData, "人工费", "园林景观项目商品砼", "园林景观项目木材", "园林景观项目地面砖", "园林景观项目石材", "", "园林景观项目砌块", "", "", "总工料量", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "平米指标", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "人工费", "园林景观项目商品砼", "园林景观项目木材", "园林景观项目地面砖", "园林景观项目石材", "", "园林景观项目砌块", "", "", "平方指标", qibiao, pdfCommon, tableAz, cellFontAz1);
                        // Attaches the 14-row table (8 + 3 + 3) to the section.
                        pdfCommon.AddInSection(tableAz, AzSection);
                        AzSection.NewPage();
                    }
                    else if (mc == "市政工程_2014")
                    {
                        //单位工程改简易计税法
                        pdfCommon.NewPage(1);

                        // Road layout for 市政工程_2014 with the simplified-tax title.
                        Section AzSection = pdfCommon.CreateSection("市政道路工程造价经济指标分析表", 1, chap);

                        Paragraph themeAz = new Paragraph("市政道路工程造价经济指标分析表（简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                        themeAz.Alignment = Element.ALIGN_CENTER;
                        AzSection.Add(themeAz);

                        Paragraph themeAzGcmc = new Paragraph(String.Format("工程名称：{0}\n\n", gc.Mc), pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                        themeAzGcmc.Alignment = Element.ALIGN_LEFT;
                        AzSection.Add(themeAzGcmc);

                        float[] t1 = new float[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
                        PdfPTable tableAz = pdfCommon.CreatePDFTable(t1);

                        Font cellFontAz1 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                        // Label spans 12 rows: three groups of one header and three value rows
                        // each, the first header being the fee header.
                        pdfCommon.AddToCell(tableAz, "工\n程\n经\n济\n指\n标", 12, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "工程总造价", 1, 1, 1, 5, cellFontAz1);
                        float[] t2 = new float[] { 2, 2, 2, 2, 2, 2 };
                        PdfPTable tableAz2 = pdfCommon.CreatePDFTable(t2);
                        pdfCommon.AddToCell(tableAz2, "其中1", 1, 6, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "分部分项和单价措施项目工程费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "总价措施项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "其他项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "税前项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "规费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "增值税", 1, 1, 1, 5, cellFontAz1);
                        // Six outer columns for the six fee headers.
                        pdfCommon.AddToCell(tableAz, tableAz2, 1, 6);
                        float[] widths = new float[] { 2, 2, 2, 2, 2 };
                        PdfPTable tableAz1 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(tableAz1, "其中2", 1, 5, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n人工费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n材料费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n机械费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n管理费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n利润\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, tableAz1, 1, 5);

                        widths = new float[] { 2 };
                        PdfPTable tableAz3 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(tableAz3, "其中3", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz3, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, tableAz3, 1, 1);
                        // Thirteen keys; the tax column's key is 税金.
                        string names = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,税金,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费";
                        string[] zbfxData = names.Split(',');
                        QingBiaoData qibiao = null;
                        // Keeps the 单位工程经济指标 node of the last Grid item.
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            qibiao = GetChild(gcxm, "单位工程经济指标");
                            var temptjCount = qibiao.Children.Count;

                        }

                        pdfCommon.AddToCell(tableAz, "金额(元)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "金额", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "占总造价比例 % ", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "占总造价比例", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // Two-line header: 2 + 2 + 2 + 3 + 2 + 2 + 2 = 15.
                        pdfCommon.AddToCell(tableAz, "分部分项\n项目工程", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "土石方工程", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "道路工程", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "管网工程", 1, 3, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "交通设施", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "桥涵", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "其他工程", 1, 2, 1, 5, cellFontAz1);

                        // Six keys in header order.
                        names = "土石方工程,道路工程,管网工程,交通设施,桥涵,其他工程";
                        zbfxData = names.Split(',');
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            // This node also feeds the unit-price measure group that follows.
                            qibiao = GetChild(gcxm, "分部分项和单价措施经济指标");

                        }

                        pdfCommon.AddToCell(tableAz, "分项造价（元）", 1, 2, 1, 5, cellFontAz1);
                        // 管网工程 sits in slot seven for its three-column header.
                        writeline(zbfxData, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "管网工程", "", "", "分项造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "管网工程", "", "", "造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "占总造价比例 % ", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "管网工程", "", "", "占总造价比例", qibiao, pdfCommon, tableAz, cellFontAz1);
                        // Unit-price measure group under the same 12-row label, with no lookup of
                        // its own.
                        pdfCommon.AddToCell(tableAz, "单价措施\n项目工程", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "脚手架", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "施工护栏", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "大型机械进退场及安拆费", 1, 3, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "施工排水、降水", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "筑岛围堰", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "便道、便桥", 1, 2, 1, 5, cellFontAz1);

                        // Six keys without the 、 marks.
                        names = "脚手架,施工护栏,大型机械进退场及安拆费,施工排水降水,筑岛围堰,便道便桥";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tableAz, "分项造价（元）", 1, 2, 1, 5, cellFontAz1);
                        // 大型机械进退场及安拆费 sits in slot seven for its three-column header.
                        writeline(zbfxData, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "大型机械进退场及安拆费", "", "", "分项造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "造价(元/公里)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "大型机械进退场及安拆费", "", "", "造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "占总造价比例 % ", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "大型机械进退场及安拆费", "", "", "占总造价比例", qibiao, pdfCommon, tableAz, cellFontAz1);


                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {
                            // Looks up 每公里主要工程量指标.
                            qibiao = GetChild(gcxm, "每公里主要工程量指标");

                        }

                        // Block label spans 3 rows.
                        pdfCommon.AddToCell(tableAz, "每公里主要工程量指标", 3, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);

                        pdfCommon.AddToCell(tableAz, "土石方挖方(m3)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "土石方填方(m3)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "水泥砼面层(m2)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "沥青砼面层(m2)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "水泥稳定层(m2)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "碎石(级配)层(m2)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "人行道(m2)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "排水主管道铺设(m)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "给水、燃气主管道铺设(m)", 1, 2, 1, 5, cellFontAz1);

                        // Nine keys in header order.
                        names = "土石方挖方,土石方填方,水泥砼面层,沥青砼面层,水泥稳定层,碎石级配层,人行道,排水主管道铺设,给水燃气主管道铺设";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tableAz, "总工程量", 1, 2, 1, 5, cellFontAz1);
                        // Four two-column names fill the first four slots.
                        writeline(zbfxData, "人行道", "碎石级配层", "给水燃气主管道铺设", "排水主管道铺设", "", "", "", "", "", "总工程量", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "公里指标", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "人行道", "碎石级配层", "给水燃气主管道铺设", "排水主管道铺设", "", "", "", "", "", "公里指标", qibiao, pdfCommon, tableAz, cellFontAz1);

                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {
                            // Looks up 每公里主要工料指标 for both material groups.
                            qibiao = GetChild(gcxm, "每公里主要工料指标");

                        }

                        // Block label spans 6 rows.
                        pdfCommon.AddToCell(tableAz, "每公里主要工料指标", 6, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);

                        pdfCommon.AddToCell(tableAz, "人工费(元)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "普通钢筋(t)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "水泥混凝土(m3)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "沥青混凝土(m3)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "普通沥青(t)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "改性沥青(t)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "碎石(m3)", 1, 2, 1, 5, cellFontAz1);

                        // Seven keys; 人工 pairs with 人工费(元).
                        names = "人工,普通钢筋,水泥混凝土,沥青混凝土,普通沥青,改性沥青,碎石";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tableAz, "总工料量", 1, 2, 1, 5, cellFontAz1);
                        // Six two-column names fill slots one to six.
                        writeline(zbfxData, "水泥混凝土", "沥青混凝土", "普通沥青", "改性沥青", "普通钢筋", "碎石", "", "", "", "总工料量", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "公里指标", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "水泥混凝土", "沥青混凝土", "普通沥青", "改性沥青", "普通钢筋", "碎石", "", "", "", "公里指标", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // Second material header, no new lookup.
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "砾石(m3)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "砂砾石(m3)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "砂(m3)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "片石(m3)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "人行道砖(m2)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "排水管(m)", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "给水、燃气管(m)", 1, 2, 1, 5, cellFontAz1);

                        // Seven keys; 给水燃气管 pairs with 给水、燃气管.
                        names = "砾石,砂砾石,砂,片石,人行道砖,排水管,给水燃气管";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tableAz, "总工料量", 1, 2, 1, 5, cellFontAz1);
                        // Six two-column names fill slots one to six, leaving 砾石 one column wide.
                        writeline(zbfxData, "砂砾石", "砂", "片石", "人行道砖", "排水管", "给水燃气管", "", "", "", "总工料量", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "公里指标", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "砂砾石", "砂", "片石", "人行道砖", "排水管", "给水燃气管", "", "", "", "公里指标", qibiao, pdfCommon, tableAz, cellFontAz1);
                        // Attaches the 21-row table (12 + 3 + 6) to the section.
                        pdfCommon.AddInSection(tableAz, AzSection);
                        AzSection.NewPage();
                    }
                    else if (mc == "安装工程_2015")
                    {
                        //单位工程改简易计税法
                        pdfCommon.NewPage(1);

                        // 2015 installation layout with the simplified-tax title.
                        Section AzSection = pdfCommon.CreateSection("安装工程造价经济指标分析表（2015版)", 1, chap);

                        Paragraph themeAz = new Paragraph("安装工程造价经济指标分析表（2015版)（简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                        themeAz.Alignment = Element.ALIGN_CENTER;
                        AzSection.Add(themeAz);

                        Paragraph themeAzGcmc = new Paragraph(String.Format("工程名称：{0}\n\n", gc.Mc), pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                        themeAzGcmc.Alignment = Element.ALIGN_LEFT;
                        AzSection.Add(themeAzGcmc);

                        float[] t1 = new float[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
                        PdfPTable tableAz = pdfCommon.CreatePDFTable(t1);

                        Font cellFontAz1 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                        // Single-line label spanning 8 rows.
                        pdfCommon.AddToCell(tableAz, "工程经济指标", 8, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "工程总造价", 1, 1, 1, 5, cellFontAz1);
                        float[] t2 = new float[] { 2, 2, 2, 2, 2 };
                        PdfPTable tableAz2 = pdfCommon.CreatePDFTable(t2);
                        pdfCommon.AddToCell(tableAz2, "其中1", 1, 5, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "分部分项和单价措施项目工程费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "总价措施项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "其他项目费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "规费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz2, "增值税", 1, 1, 1, 5, cellFontAz1);
                        // Five outer columns for the five fee headers.
                        pdfCommon.AddToCell(tableAz, tableAz2, 1, 5);
                        float[] widths = new float[] { 2, 2, 2, 2, 2 };
                        PdfPTable tableAz1 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(tableAz1, "其中2", 1, 5, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n人工费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "材料(设备)费", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n机械费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n管理费\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz1, "\n\n利润\n\n\n", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, tableAz1, 1, 5);

                        // Two-column nested table whose two cells each span both columns, stacking
                        // 其中3 above the fee header.
                        widths = new float[] { 2, 2 };
                        PdfPTable tableAz3 = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(tableAz3, "\n\n其中3\n\n", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz3, "安全防护文明施工措施费", 1, 2, 1, 5, cellFontAz1);
                        // Width 2 completes the first row at 16 columns.
                        pdfCommon.AddToCell(tableAz, tableAz3, 1, 2);
                        // Twelve keys; the sixth is 税金, paired by position with the 增值税 header.
                        string names = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,规费,税金,人工费,材料设备费,机械费,管理费,利润,其中安全防护文明施工措施费";
                        string[] zbfxData = names.Split(',');
                        QingBiaoData qibiao = null;
                        // Keeps the 单位工程经济指标 node of the last Grid item.
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            qibiao = GetChild(gcxm, "单位工程经济指标");
                            var temptjCount = qibiao.Children.Count;

                        }


                        pdfCommon.AddToCell(tableAz, "金额(元)", 1, 2, 1, 5, cellFontAz1);
                        // Safety-measure fee in the first slot for its two-column header.
                        writeline(zbfxData, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "金额", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "单方造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "占总造价比例 % ", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "占总造价比例", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // Work-section header: 2 + 1 + 2 + 1 + 1 + 2 + 2 + 2 + 2 = 15.
                        pdfCommon.AddToCell(tableAz, "分部分项和单价措施项目工程", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电气", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "给排水", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "消防水", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "消防电", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "楼宇智能", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "通风空调", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "燃气", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "其他", 1, 2, 1, 5, cellFontAz1);
                        // Eight keys, with separate 消防水 and 消防电 keys.
                        names = "电气,给排水,消防水,消防电,楼宇智能,通风空调,燃气,其他";
                        zbfxData = names.Split(',');
                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {

                            // Switches to the 分部分项和单价措施经济指标 node.
                            qibiao = GetChild(gcxm, "分部分项和单价措施经济指标");

                        }

                        pdfCommon.AddToCell(tableAz, "分项造价（元）", 1, 2, 1, 5, cellFontAz1);
                        // The five two-column names fill slots one to five.
                        writeline(zbfxData, "给排水", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "分项造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "单方造价(元 / m2)", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "给排水", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "单方造价", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "占总造价比例 % ", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "给排水", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "占总造价比例", qibiao, pdfCommon, tableAz, cellFontAz1);


                        foreach (var gcxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Grid))
                        {
                            // Looks up 主要工程量指标 for both quantity groups.
                            qibiao = GetChild(gcxm, "主要工程量指标");

                        }

                        // Label spans 6 rows.
                        pdfCommon.AddToCell(tableAz, "工程量指标", 6, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);

                        pdfCommon.AddToCell(tableAz, "电线(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电缆(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电视线(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电话线(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "网络线(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "信号线(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电线管(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "灯具(套)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "开关(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "插座(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电视插座(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "电话插座(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "网络插座(个)", 1, 1, 1, 5, cellFontAz1);

                        // Thirteen one-column keys.
                        names = "电线,电缆,电视线,电话线,网络线,信号线,电线管,灯具,开关,插座,电视插座,电话插座,网络插座";
                        zbfxData = names.Split(',');

                        pdfCommon.AddToCell(tableAz, "工程量", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "工程量", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "平米用量", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "", "", "", "", "", "", "", "", "", "平米用量", qibiao, pdfCommon, tableAz, cellFontAz1);

                        pdfCommon.AddToCell(tableAz, "项目名称", 1, 2, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "探测器(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "喷头(个)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "室内消火栓(套)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "消防水管(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "空调水管(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "给水管(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "排水管(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "燃气管道(m)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "卫生洁具(套)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "风管(m2)", 1, 1, 1, 5, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "风口(个)", 1, 1, 1, 5, cellFontAz1);
                        // 制冷主机 is this row's only two-column header: 2 + 11 + 2 = 15.
                        pdfCommon.AddToCell(tableAz, "制冷主机(台)", 1, 2, 1, 5, cellFontAz1);

                        // Twelve keys, ending with 制冷主机.
                        names = "探测器,喷头,室内消火栓,消防水管,空调水管,给水管,排水管,燃气管道,卫生洁具,风管,风口,制冷主机";
                        zbfxData = names.Split(',');
                        pdfCommon.AddToCell(tableAz, "工程量", 1, 2, 1, 5, cellFontAz1);
                        // 制冷主机 in the first slot matches its two-column header.
                        writeline(zbfxData, "制冷主机", "", "", "", "", "", "", "", "", "工程量", qibiao, pdfCommon, tableAz, cellFontAz1);
                        pdfCommon.AddToCell(tableAz, "平米用量", 1, 2, 1, 5, cellFontAz1);
                        writeline(zbfxData, "制冷主机", "", "", "", "", "", "", "", "", "平米用量", qibiao, pdfCommon, tableAz, cellFontAz1);

                        // Attaches the 14-row table (8 + 6) to the section.
                        pdfCommon.AddInSection(tableAz, AzSection);
                        // Page break after the table, inside the section.
                        AzSection.NewPage();
                    }
                }
        }
    }
}
