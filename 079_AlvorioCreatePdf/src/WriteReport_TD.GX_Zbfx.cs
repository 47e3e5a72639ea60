/*
 * Builds the cost and quantity index pages of a PDF report for the project gc. The tax method
 * comes from gc.DicData["Qdgf"] and the discipline from the names of the children of its Jzs
 * entries; together they pick one of twelve branches, six disciplines under each of 2016一般 and
 * 2016简易. Each branch lays out one 16-column iTextSharp table row by row: header cells, small
 * nested tables for the 其中 groups, and value rows that writeline fills from a sub-node that
 * GetChild takes from the Jzs data. The sub-node held in Gcdata is switched before each block, so
 * the order of the lookups and the writeline calls decides which data each row shows. A one-cell
 * footer built from the software entries of xm.QtxxList follows the table in a new Section under
 * chap, and a page break ends that section. A tax method or discipline that matches no branch
 * leaves only the opening pdfCommon.NewPage(1) call.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using System.Linq;
using System.Data;
using System;

namespace Alvorio.CreatePdf
{
    partial class WriteReport_TD
    {
        #region 造价经济指标分析
        /// <summary>
        /// 造价经济指标分析
        /// </summary>
        public static void WriteZbfx_GX(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            #region 新页面
            // Runs before the tax method and the discipline are read, so it happens on every call;
            // most branches below call NewPage(1) once more before opening their own section.
            pdfCommon.NewPage(1);
            #endregion
            // Read under the key Qdgf from the project's DicData. Only the exact strings 2016一般
            // and 2016简易 lead anywhere below; any other value, including one with extra spaces,
            // produces no table.
            string Jsfa = gc.DicData["Qdgf"];//计税方法
            // Filled by the loop below. It stays the empty string when no Jzs entry has children,
            // and then none of the discipline tests matches.
            string dt = "";//专业大类
            // Every child of every Jzs entry overwrites dt in turn, so the last child of the last
            // Jzs entry that has children decides. Example: entries holding [土建工程] and then [安装工程,
            // 市政工程] leave dt as 市政工程, and only the municipal table is drawn.
            foreach (QingBiaoData jzrwdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
            {
                foreach (QingBiaoData jz in jzrwdata.Children)
                {
                    dt = jz.Mc;
                }
            }
            #region 2016一般计税
            // General tax method. The discipline tests inside are separate if statements, not an
            // else chain, but dt holds one value, so at most one of them writes a section per
            // call.
            if (Jsfa == "2016一般")
            {
                #region 土建
                // Building table. Its first column holds three vertical group labels spanning 12,
                // 6 and 3 rows, so the table has 21 rows under its heading.
                if (dt == "土建工程")
                {
                    #region 土建经济指标
                    #region 新页面
                    // Second NewPage(1) of this call; the first ran before the tax method was
                    // read.
                    pdfCommon.NewPage(1);
                    #endregion

                    // The first argument is the title handed to CreateSection. The heading printed
                    // in the body is the centred paragraph below, which adds （一般计税法）.
                    Section NewsectionG = pdfCommon.CreateSection("土建工程造价经济指标分析表", 1, chap);
                    //报告标题
                    Paragraph paraG = new Paragraph("土建工程造价经济指标分析表（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    //报告标题居中
                    paraG.Alignment = Element.ALIGN_CENTER;
                    // The heading goes into the section first; the project line follows, and the
                    // two tables are added only at the end of the branch.
                    NewsectionG.Add(paraG);
                    // Project name from gc.Mc. The two trailing line breaks leave empty lines
                    // before the table. This line's font is fixed at 宋体, 9 pt, normal, black
                    // instead of coming from the report settings.
                    Paragraph NewParaG = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    NewParaG.Alignment = Element.ALIGN_LEFT;
                    NewsectionG.Add(NewParaG);
                    // Sixteen equal relative widths. PdfPTable places cells left to right and
                    // starts a new row when a row is full, so every row below must add up to
                    // exactly 16 columns, or the later cells drift into the wrong row.
                    float[] NewTableWidthsG = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    // Every header and value cell of the three blocks goes into this one table; it
                    // is added to the section only after the footer text has been built.
                    PdfPTable NewTableG = pdfCommon.CreatePDFTable(NewTableWidthsG);
                    // Despite its name, this font is built from report.ReportTableContent, and it
                    // is passed to every header and value cell of this table alike.
                    Font HeaderFontG = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // Read the two numbers after the text as row span and column span. This label
                    // then fills column one for the next 12 rows: the header row and three value
                    // rows of each of the three cost blocks. The line breaks stack its six
                    // characters in that narrow column.
                    pdfCommon.AddToCell(NewTableG, "工\n程\n经\n济\n指\n标", 12, 1, 1, 5, HeaderFontG);

                    //第一行表格标题
                    pdfCommon.AddToCell(NewTableG, "项目名称", 1, 2, 1, 5, HeaderFontG);
                    // Every row starts with a two-column label cell: 项目名称 here, 金额(元) and the
                    // other row names below, so values line up under their headers. The total cost
                    // gets one column because it has no breakdown, and with the nested groups of
                    // six, five and one columns the header row comes to 1 + 2 + 1 + 6 + 5 + 1 =
                    // 16.
                    pdfCommon.AddToCell(NewTableG, "工程总造价", 1, 1, 1, 5, HeaderFontG);
                    float[] NewTableG6 = { 2f, 2f, 2f, 2f, 2f, 2f };
                    // First 其中 group as a six-column nested table. Its heading cell spans all six
                    // columns and forms a row of its own, then the six fee names follow one per
                    // column.
                    PdfPTable NewTable61 = pdfCommon.CreatePDFTable(NewTableG6);
                    pdfCommon.AddToCell(NewTable61, "其中1", 1, 6, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTable61, "分部分项和单价措施项目工程费", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTable61, "总价措施项目费", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTable61, "其他项目费", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTable61, "税前项目费", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTable61, "规费", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTable61, "增值税", 1, 1, 1, 5, HeaderFontG);
                    // The nested table enters the main table as one cell spanning six columns. Its
                    // six names sit above the second to seventh of the 13 value cells that the
                    // rows below write.
                    pdfCommon.AddToCell(NewTableG, NewTable61, 1, 6);

                    //第一行表格数据
                    float[] NewTableG51 = { 2f, 2f, 2f, 2f, 2f };
                    // Second 其中 group, five columns for labour, materials, machinery, overhead and
                    // profit. They follow the same order the lookup list uses for value cells
                    // eight to twelve.
                    PdfPTable NewTable511 = pdfCommon.CreatePDFTable(NewTableG51);
                    pdfCommon.AddToCell(NewTable511, "其中2", 1, 5, 1, 5, HeaderFontG);
                    // The blank lines before and after the short names make these cells taller,
                    // closer to the height of the first group, whose long fee names wrap over
                    // several lines.
                    pdfCommon.AddToCell(NewTable511, "\n\n人工费\n\n\n", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTable511, "\n\n材料费\n\n\n", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTable511, "\n\n机械费\n\n\n", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTable511, "\n\n管理费\n\n\n", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTable511, "\n\n利润\n\n\n", 1, 1, 1, 5, HeaderFontG);
                    // A span of 5 puts this group over value cells eight to twelve.
                    pdfCommon.AddToCell(NewTableG, NewTable511, 1, 5);

                    float[] NewTableG1 = { 2f };
                    // Third 其中 group, a single column for the safety and civilised construction
                    // fee; it sits over the thirteenth and last value cell.
                    PdfPTable NewTableG11 = pdfCommon.CreatePDFTable(NewTableG1);
                    pdfCommon.AddToCell(NewTableG11, "其中3", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG11, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, HeaderFontG);
                    // A span of 1 closes the header row at 16 columns.
                    pdfCommon.AddToCell(NewTableG, NewTableG11, 1, 1);
                    // Thirteen lookup names in header order: 工程总造价, the six 其中1 fees, the five 其中2
                    // components and the safety fee. The two-column row label plus these 13 cells
                    // make 15; the sixteenth column is held by the vertical label.
                    string[] sring = { "工程总造价", "分部分项和单价措施项目工程费", "总价措施项目费", "其他项目费", "税前项目费", "规费", "增值税", "人工费", "材料费", "机械费", "管理费", "利润", "其中安全防护文明施工措施费" };
                    // Null until the loop below. writeline receives whatever node this variable
                    // holds at the moment of each call.
                    QingBiaoData Gcdata = null;
                    // Every Jzs entry overwrites Gcdata with its 单位工程经济指标 child, so with several
                    // entries the last one is used. With no Jzs entry the body never runs and the
                    // value rows receive null.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "单位工程经济指标");
                        string mname = Gcdata.Children.Count.ToString();
                    }
                    // Row label for the first value row; its span of 2 matches the 项目名称 cell
                    // above.
                    pdfCommon.AddToCell(NewTableG, "金额(元)", 1, 2, 1, 5, HeaderFontG);
                    // All nine name slots are empty, so no item is widened and each of the 13
                    // names takes one column, as the one-column headers above need. The last
                    // argument, 金额, names the figure of each item that this row shows.
                    writeline(sring, "", "", "", "", "", "", "", "", "", "金额", Gcdata, pdfCommon, NewTableG, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "单方造价(元 / m2)", 1, 2, 1, 5, HeaderFontG);
                    // Same names and node; the figure 单方造价 is the per-square-metre cost the label
                    // cell announces.
                    writeline(sring, "", "", "", "", "", "", "", "", "", "单方造价", Gcdata, pdfCommon, NewTableG, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "占总造价比例 % ", 1, 2, 1, 5, HeaderFontG);
                    // Third value row of the first block. The header plus these three rows make
                    // four of the twelve rows the vertical label spans.
                    writeline(sring, "", "", "", "", "", "", "", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableG, HeaderFontG);

                    //第二行表格标题
                    pdfCommon.AddToCell(NewTableG, "分部分项和单价措施项目工程", 1, 2, 1, 5, HeaderFontG);
                    // Second header row. After its two-column label, 土石方 to 金属结构 take one column
                    // each, the roofing and insulation items two each, and three more items one
                    // each: 6 + 2 + 2 + 3 = 13 item columns.
                    pdfCommon.AddToCell(NewTableG, "土石方工程", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "桩与地基基础工程", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "砌筑工程", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "砼及钢筋工程", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "木结构工程", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "金属结构工程", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "屋面防水工程", 1, 2, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "保温隔热防腐工程", 1, 2, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "楼地面工程", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "墙柱面工程", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "天棚工程", 1, 1, 1, 5, HeaderFontG);

                    //第二行表格数据
                    sring = "土石方工程,桩与地基基础工程,砌筑工程,砼及钢筋工程,木结构工程,金属结构工程,屋面防水工程,防腐隔热保温工程,楼地面工程,墙柱面工程,天棚工程".Split(',');
                    // The list set just above names the eleven header cells in order. 防腐隔热保温工程
                    // orders its words differently from the header text 保温隔热防腐工程, and only the
                    // list reaches writeline. This loop then moves Gcdata to the 分部分项和单价措施经济指标
                    // child.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "分部分项和单价措施经济指标");
                    }
                    pdfCommon.AddToCell(NewTableG, "分项造价（元）", 1, 2, 1, 5, HeaderFontG);
                    // The first two slots name the items under two-column headers, so the row
                    // fills 9 × 1 + 2 × 2 = 13 cells. Across this method the header spans show the
                    // pattern: the first six slots stand for two-column cells, and slots seven to
                    // nine for three-column cells.
                    writeline(sring, "屋面防水工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "分项造价", Gcdata, pdfCommon, NewTableG, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "单方造价(元 / m2)", 1, 2, 1, 5, HeaderFontG);
                    // Per-square-metre row for the eleven items, with the same two widened cells.
                    writeline(sring, "屋面防水工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "单方造价", Gcdata, pdfCommon, NewTableG, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "占总造价比例 % ", 1, 2, 1, 5, HeaderFontG);
                    // Share-of-total row; it brings the rows under the vertical label to eight.
                    writeline(sring, "屋面防水工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableG, HeaderFontG);

                    //第三行表格标题
                    pdfCommon.AddToCell(NewTableG, "分部分项和单价措施项目工程", 1, 2, 1, 5, HeaderFontG);
                    // Third header row: six one-column items from 门窗 to 模板, the concrete pumping
                    // and large machinery items at two columns each, then 材料二次运输, 成品保护工程 and 其他.
                    // That is again 6 + 2 + 2 + 3 = 13.
                    pdfCommon.AddToCell(NewTableG, "门窗工程", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "油漆涂料裱糊工程", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "其他装饰工程", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "脚手架工程", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "垂直运输工程", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "模板工程", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "混凝土运输及泵送工程", 1, 2, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "大型机械设备基础安拆及进退场费", 1, 2, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "材料二次运输", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "成品保护工程", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "其他", 1, 1, 1, 5, HeaderFontG);

                    //第三行表格数据
                    sring = "门窗工程,油漆涂料裱糊工程,其他装饰工程,脚手架工程,垂直运输工程,模板工程,混凝土运输及泵送工程,大型机械设备基础安拆及进退场费,材料二次运输,成品保护工程,其它".Split(',');
                    // No GetChild call comes before this row, so Gcdata still holds the node
                    // chosen for the second block.
                    pdfCommon.AddToCell(NewTableG, "分项造价（元）", 1, 2, 1, 5, HeaderFontG);
                    // The widened slots now name 混凝土运输及泵送工程 and the machinery item, matching their
                    // two-column headers: 9 + 4 = 13 cells.
                    writeline(sring, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "分项造价", Gcdata, pdfCommon, NewTableG, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "单方造价(元 / m2)", 1, 2, 1, 5, HeaderFontG);
                    writeline(sring, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "单方造价", Gcdata, pdfCommon, NewTableG, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "占总造价比例 % ", 1, 2, 1, 5, HeaderFontG);
                    // Last of the twelve rows the first vertical label spans.
                    writeline(sring, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableG, HeaderFontG);
                    #endregion

                    #region 土建工程量指标

                    #region 每平方米建筑面积主要工程量指标

                    // Moves Gcdata to 主要工程量指标 before the quantity rows. As before the last Jzs
                    // entry wins, and with none Gcdata stays null.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "主要工程量指标");
                    }
                    // A new vertical label in column one, spanning 6 rows: two header rows, each
                    // followed by 总工程量 and 百方指标. Its text has no line breaks, so it wraps by
                    // width.
                    pdfCommon.AddToCell(NewTableG, "每平方米建筑面积主要工程量指标", 6, 1, 1, 5, HeaderFontG);

                    // Header row of thirteen one-column quantities after the two-column label: the
                    // new label cell, 2 and 13 make 1 + 2 + 13 = 16, since the 12-row label above
                    // has ended.
                    pdfCommon.AddToCell(NewTableG, "项目名称", 1, 2, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "土石方挖方(m3)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "土石方填方(m3)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "桩基础(m3)", 1, 1, 1, 5, HeaderFontG);
                    // 桩基础 appears twice, once by volume and once by length; the lookup list tells
                    // the two apart as 桩基础 and 桩基础m.
                    pdfCommon.AddToCell(NewTableG, "桩基础(m)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "砌体(m3)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "砼基础(m3)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "砼柱(m3)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "砼梁(m3)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "砼墙(m3)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "砼楼板(m3)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "砼其他(m3)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "钢筋(t)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "金属结构(t)", 1, 1, 1, 5, HeaderFontG);

                    // Thirteen names in header order. 桩基础m is the key for the length column, so
                    // swapping it with 桩基础 would swap the two pile figures.
                    sring = "土石方挖方,土石方填方,桩基础,桩基础m,砌体,砼基础,砼柱,砼梁,砼墙,砼楼板,砼其他,钢筋,金属结构".Split(',');
                    // Label cell for the totals row, span 2 as in every row of this table.
                    pdfCommon.AddToCell(NewTableG, "总工程量", 1, 2, 1, 5, HeaderFontG);
                    // Totals for the thirteen quantities from the 主要工程量指标 node; no cell is
                    // widened.
                    writeline(sring, "", "", "", "", "", "", "", "", "", "总工程量", Gcdata, pdfCommon, NewTableG, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "百方指标", 1, 2, 1, 5, HeaderFontG);
                    // 百方指标 is both the label text and the figure name asked of each item.
                    writeline(sring, "", "", "", "", "", "", "", "", "", "百方指标", Gcdata, pdfCommon, NewTableG, HeaderFontG);

                    //第二行表格标题
                    pdfCommon.AddToCell(NewTableG, "项目名称", 1, 2, 1, 5, HeaderFontG);
                    // Second quantity header: thirteen one-column items, from roofing area to
                    // external scaffolding, after the two-column label.
                    pdfCommon.AddToCell(NewTableG, "屋面(m2)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "楼地面(m2)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "内墙装饰(m2)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "外墙装饰(m2)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "门(m2)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "窗(m2)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "基础模板(m2)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "柱模板(m2)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "梁模板(m2))", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "砼墙模板(m2)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "楼板模板(m2)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "其他模板(m2)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "外墙脚手架(m2)", 1, 1, 1, 5, HeaderFontG);

                    //第二行表格数据
                    sring = "屋面,楼地面,内墙装饰,外墙装饰,门,窗,基础模板,柱模板,梁模板,砼墙模板,楼板模板,其他模板,外墙脚手架".Split(',');
                    // The list just above has thirteen names that match the header cells one to
                    // one. writeline writes one cell per name here, so a header added above also
                    // needs a name in the list, or the row falls short of 13 cells and the next
                    // row shifts.
                    pdfCommon.AddToCell(NewTableG, "总工程量", 1, 2, 1, 5, HeaderFontG);
                    // Totals from the same node as the first quantity header; no lookup runs in
                    // between.
                    writeline(sring, "", "", "", "", "", "", "", "", "", "总工程量", Gcdata, pdfCommon, NewTableG, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "百方指标", 1, 2, 1, 5, HeaderFontG);
                    // Last of the six rows under the quantity label.
                    writeline(sring, "", "", "", "", "", "", "", "", "", "百方指标", Gcdata, pdfCommon, NewTableG, HeaderFontG);
                    #endregion

                    #region 每平方米建筑面积主要工料指标
                    // Moves Gcdata to 主要工料指标 for the materials block.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "主要工料指标");
                    }
                    // Third vertical label, spanning 3 rows: one header and the two value rows.
                    pdfCommon.AddToCell(NewTableG, "每平方米建筑面积主要工料指标", 3, 1, 1, 5, HeaderFontG);

                    pdfCommon.AddToCell(NewTableG, "项目名称", 1, 2, 1, 5, HeaderFontG);
                    // 人工费 is given in yuan, while the others are material quantities; all of them
                    // take one column except 墙面砖.
                    pdfCommon.AddToCell(NewTableG, "人工费（元)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "商品砼(m3)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "钢筋(t)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "水泥(t)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "砂(m3)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "石(m3)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "木材(m3)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "砌块(m3)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "砖(千块)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "胶合板(m2)", 1, 1, 1, 5, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "地板砖(m2)", 1, 1, 1, 5, HeaderFontG);
                    // 墙面砖 spans two columns, so the eleven one-column items plus it make 11 + 2 =
                    // 13.
                    pdfCommon.AddToCell(NewTableG, "墙面砖(m2)", 1, 2, 1, 5, HeaderFontG);

                    //第二行表格数据
                    sring = "人工,商品砼,钢筋,水泥,砂,石,木材,砌块m3,砖,胶合板,地板砖,墙面砖".Split(',');
                    // The twelve names just above include 砌块m3, the key behind the 砌块(m3) header,
                    // and 人工, the key behind 人工费（元).
                    pdfCommon.AddToCell(NewTableG, "总工料量", 1, 2, 1, 5, HeaderFontG);
                    // 墙面砖 in the first slot gives it the two-column cell its header has: 11 × 1 +
                    // 2 = 13.
                    writeline(sring, "墙面砖", "", "", "", "", "", "", "", "", "总工料量", Gcdata, pdfCommon, NewTableG, HeaderFontG);
                    pdfCommon.AddToCell(NewTableG, "百方指标", 1, 2, 1, 5, HeaderFontG);
                    // Closes the three-row materials block and the 21 rows of the table.
                    writeline(sring, "墙面砖", "", "", "", "", "", "", "", "", "百方指标", Gcdata, pdfCommon, NewTableG, HeaderFontG);
                    #endregion

                    #region 软件信息
                    //创建报告内容模块
                    float[] NewTableWidth2 = { 9f, 9f };
                    // The footer table is created from NewTableG1, the one-width array of the
                    // third 其中 group, so it has a single column and the software line fills one
                    // cell.
                    PdfPTable NewTable2 = pdfCommon.CreatePDFTable(NewTableG1);
                    // Empty defaults: if QtxxList has no entry for a key, that part of the footer
                    // stays blank.
                    string mc = "";
                    string Vcode = "";
                    string no = "";
                    // Checks each extra-info entry's Key. When two entries share a key, the later
                    // entry's Value replaces the earlier one.
                    foreach (QingBiaoData qtxx in xm.QtxxList)
                    {
                        if (qtxx.DicData["Key"] == "软件名称")
                        {
                            mc = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "版本号")
                        {
                            Vcode = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "软件测评合格编号")
                        {
                            // The test number is split on '*' and the first piece containing an
                            // uppercase A is kept. string.Contains compares ordinally, so a
                            // lowercase a does not count. Example: X1*A208*A3 gives X1, A208, A3,
                            // and no becomes A208.
                            string[] arr = qtxx.DicData["Value"].Split('*');
                            foreach (string sd in arr)
                            {
                                if (sd.Contains("A"))
                                {
                                    no = sd;
                                    // break leaves only the inner loop. The outer loop goes on, so
                                    // a later entry with the same key can still change no; if no
                                    // piece contains A, no keeps its earlier value.
                                    break;
                                }
                            }
                        }
                    }
                    // Name and version are joined with no separator, so 计价 and V2 print as 计价V2.
                    // The run of spaces sets the number apart on the same line, and 号 follows it.
                    string span = "软件名称及版本号：" + mc + Vcode + "                   软件测评合格编号：" + no + "号";
                    // Adds the text as the footer table's only cell, with the spans 1 and 1.
                    pdfCommon.AddCellNoBoard(NewTable2, span, HeaderFontG, 1, 1);
                    // The main table goes in first and the footer second, so the software line
                    // prints below the indices in the same section.
                    pdfCommon.AddInSection(NewTableG, NewsectionG);
                    pdfCommon.AddInSection(NewTable2, NewsectionG);
                    #endregion

                    #region 新页面
                    // Adds a page break to the section after both tables, so whatever is written
                    // after this section starts on a new page.
                    NewsectionG.NewPage();
                    #endregion

                    #endregion
                }
                #endregion

                #region 安装
                // Installation table. One vertical label spans 8 rows for the cost indices and
                // another spans 6 for the material quantities, 14 rows in all.
                if (dt == "安装工程")
                {
                    #region 安装经济指标
                    #region 新页面
                    // Page break before the section, as in the building branch.
                    pdfCommon.NewPage(1);
                    #endregion                    

                    //第一行表格标题
                    Section NewsectionA = pdfCommon.CreateSection("建筑安装工程造价经济指标分析表", 1, chap);
                    //报告标题
                    Paragraph paraA = new Paragraph("建筑安装工程造价经济指标分析表（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    //报告标题居中
                    paraA.Alignment = Element.ALIGN_CENTER;
                    NewsectionA.Add(paraA);
                    Paragraph NewParaA = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    NewParaA.Alignment = Element.ALIGN_LEFT;
                    NewsectionA.Add(NewParaA);
                    // The same sixteen equal columns as the building table; the spans below are
                    // set to fill them exactly.
                    float[] NewTableWidthsA = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    PdfPTable NewTableA = pdfCommon.CreatePDFTable(NewTableWidthsA);
                    // Table-content settings again, used for every cell despite the Header name.
                    Font HeaderFontA = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // Unlike the building label, this text has no line breaks, so it wraps by
                    // column width. Its 8 rows are two header rows with three value rows each.
                    pdfCommon.AddToCell(NewTableA, "工程经济指标", 8, 1, 1, 5, HeaderFontA);

                    //第一行表格标题
                    pdfCommon.AddToCell(NewTableA, "项目名称", 1, 2, 1, 5, HeaderFontA);
                    // 项目名称 spans 2 and 工程总造价 spans 1, the same start as the building table.
                    pdfCommon.AddToCell(NewTableA, "工程总造价", 1, 1, 1, 5, HeaderFontA);
                    float[] NewTableA5 = { 2f, 2f, 2f, 2f, 2f };
                    // The first 其中 group has five columns here, because 税前项目费 is not part of this
                    // table.
                    PdfPTable NewTableA51 = pdfCommon.CreatePDFTable(NewTableA5);
                    pdfCommon.AddToCell(NewTableA51, "其中1", 1, 5, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA51, "分部分项和单价措施项目工程费", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA51, "总价措施项目费", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA51, "其他项目费", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA51, "规费", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA51, "增值税", 1, 1, 1, 5, HeaderFontA);
                    // A span of 5 puts the first group over value cells two to six.
                    pdfCommon.AddToCell(NewTableA, NewTableA51, 1, 5);

                    //第一行表格数据
                    NewTableA5 = new float[] { 2f, 2f, 2f, 2f, 2f };
                    // The width array and table variables are rebound for the second group. The
                    // first nested table is already in the main table, so rebinding the variables
                    // leaves it as placed.
                    NewTableA51 = pdfCommon.CreatePDFTable(NewTableA5);
                    pdfCommon.AddToCell(NewTableA51, "其中2", 1, 5, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA51, "\n\n人工费\n\n\n", 1, 1, 1, 5, HeaderFontA);
                    // 材料(设备)费 is the only name of this group without blank-line padding.
                    pdfCommon.AddToCell(NewTableA51, "材料(设备)费", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA51, "\n\n机械费\n\n\n", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA51, "\n\n管理费\n\n\n", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA51, "\n\n利润\n\n\n", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, NewTableA51, 1, 5);

                    // NewTableA5 now holds a single width, and the footer table further down is
                    // built from this same array.
                    NewTableA5 = new float[] { 2f };
                    NewTableA51 = pdfCommon.CreatePDFTable(NewTableA5);
                    pdfCommon.AddToCell(NewTableA51, "其中3", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA51, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, HeaderFontA);
                    // The one-column safety group goes in with span 2, which closes the header row
                    // at 1 + 2 + 1 + 5 + 5 + 2 = 16.
                    pdfCommon.AddToCell(NewTableA, NewTableA51, 1, 2);
                    // Twelve names, one per value column; the last spans two, as its 其中3 header does.
                    // There is no 税前项目费, and 材料设备费 stands where the building list has 材料费.
                    string[] sring = { "工程总造价", "分部分项和单价措施项目工程费", "总价措施项目费", "其他项目费", "规费", "增值税", "人工费", "材料设备费", "机械费", "管理费", "利润", "其中安全防护文明施工措施费" };
                    // Null until the loop below, with the same rule as in the building branch: the
                    // last Jzs entry wins, and none leaves it null.
                    QingBiaoData Gcdata = null;
                    // Takes the 单位工程经济指标 child of each Jzs entry in turn and keeps the last.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "单位工程经济指标");
                        string mname = Gcdata.Children.Count.ToString();
                    }
                    pdfCommon.AddToCell(NewTableA, "金额(元)", 1, 2, 1, 5, HeaderFontA);
                    // Only the safety fee is widened, so 11 one-column cells plus one two-column
                    // cell make 13 after the row label.
                    writeline(sring, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "金额", Gcdata, pdfCommon, NewTableA, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "单方造价(元 / m2)", 1, 2, 1, 5, HeaderFontA);
                    // 单方造价 row with the same twelve names and the same widened safety fee.
                    writeline(sring, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "单方造价", Gcdata, pdfCommon, NewTableA, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "占总造价比例 % ", 1, 2, 1, 5, HeaderFontA);
                    // Fourth row of the first block, the last before the discipline header.
                    writeline(sring, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableA, HeaderFontA);

                    //第二行表格标题
                    pdfCommon.AddToCell(NewTableA, "分部分项和单价措施项目工程", 1, 2, 1, 5, HeaderFontA);
                    // Header spans: 电气 one column, then six items of two columns each: 1 + 6 × 2 =
                    // 13.
                    pdfCommon.AddToCell(NewTableA, "电气", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "给排水", 1, 2, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "消防", 1, 2, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "楼宇智能", 1, 2, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "通风空调", 1, 2, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "燃气", 1, 2, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "其他", 1, 2, 1, 5, HeaderFontA);

                    //第二行表格数据
                    sring = "电气,给排水,消防,楼宇智能,通风空调,燃气,其他".Split(',');
                    // The list just above holds the seven names in header order; 电气 is left out of
                    // the widened slots, so it stays one column. This loop moves Gcdata to the
                    // 分部分项和单价措施经济指标 child.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "分部分项和单价措施经济指标");
                    }
                    pdfCommon.AddToCell(NewTableA, "分项造价（元）", 1, 2, 1, 5, HeaderFontA);
                    // Slots one to six hold the six two-column items, so the row fills 1 + 12 = 13
                    // cells.
                    writeline(sring, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "分项造价", Gcdata, pdfCommon, NewTableA, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "单方造价(元 / m2)", 1, 2, 1, 5, HeaderFontA);
                    writeline(sring, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "单方造价", Gcdata, pdfCommon, NewTableA, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "占总造价比例 % ", 1, 2, 1, 5, HeaderFontA);
                    // Completes the 8 rows the first vertical label spans.
                    writeline(sring, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableA, HeaderFontA);

                    // Moves Gcdata to 各项工料指标; both quantity header blocks below read this node.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "各项工料指标");
                    }
                    // Second vertical label, spanning 6 rows: two header rows, each followed by
                    // 工程量 and 平米用量.
                    pdfCommon.AddToCell(NewTableA, "各项工料指标", 6, 1, 1, 5, HeaderFontA);

                    pdfCommon.AddToCell(NewTableA, "项目名称", 1, 2, 1, 5, HeaderFontA);
                    // Thirteen one-column headers for wires, conduit and fittings after the
                    // two-column label.
                    pdfCommon.AddToCell(NewTableA, "电线(m)", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "电缆(m)", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "电视线(m)", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "电话线(m)", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "网络线(m)", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "信号线(m)", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "电线管(m)", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "灯具(套)", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "开关(个)", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "插座(个)", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "电视插座(个)", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "电话插座(个)", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "网络插座(个)", 1, 1, 1, 5, HeaderFontA);

                    // Thirteen names, one per header cell, none widened.
                    sring = "电线,电缆,电视线,电话线,网络线,信号线,电线管,灯具,开关,插座,电视插座,电话插座,网络插座".Split(',');
                    pdfCommon.AddToCell(NewTableA, "工程量）", 1, 2, 1, 5, HeaderFontA);
                    // Quantity row, figure 工程量, taken from the 各项工料指标 node.
                    writeline(sring, "", "", "", "", "", "", "", "", "", "工程量", Gcdata, pdfCommon, NewTableA, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "平米用量", 1, 2, 1, 5, HeaderFontA);
                    // 平米用量 row for the same thirteen items.
                    writeline(sring, "", "", "", "", "", "", "", "", "", "平米用量", Gcdata, pdfCommon, NewTableA, HeaderFontA);

                    pdfCommon.AddToCell(NewTableA, "项目名称", 1, 2, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "探测器(个)", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "喷头(个)", 1, 1, 1, 5, HeaderFontA);
                    // 室内消火栓 takes two columns, so eleven one-column items plus it make 13.
                    pdfCommon.AddToCell(NewTableA, "室内消火栓(套)", 1, 2, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "消防水管(m)", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "空调水管(m)", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "给水管(m)", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "排水管(m)", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "燃气管道(m)", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "卫生洁具(套)", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "风管(m2)", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "风口(个)", 1, 1, 1, 5, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "风机盘管(台)", 1, 1, 1, 5, HeaderFontA);

                    // Twelve names. This installation list ends with 风机盘管, where the 2015
                    // installation table ends with 制冷主机.
                    sring = "探测器,喷头,室内消火栓,消防水管,空调水管,给水管,排水管,燃气管道,卫生洁具,风管,风口,风机盘管".Split(',');
                    pdfCommon.AddToCell(NewTableA, "工程量）", 1, 2, 1, 5, HeaderFontA);
                    // 室内消火栓 in the first slot gets the two-column cell: 11 + 2 = 13.
                    writeline(sring, "室内消火栓", "", "", "", "", "", "", "", "", "工程量", Gcdata, pdfCommon, NewTableA, HeaderFontA);
                    pdfCommon.AddToCell(NewTableA, "平米用量", 1, 2, 1, 5, HeaderFontA);
                    // Last row of the quantity block; the table now has all 14 rows.
                    writeline(sring, "室内消火栓", "", "", "", "", "", "", "", "", "平米用量", Gcdata, pdfCommon, NewTableA, HeaderFontA);
                    #endregion

                    #region 软件信息
                    //创建报告内容模块
                    float[] NewTableWidth2 = { 9f, 9f };
                    // Footer created from NewTableA5, which by now holds the single width set for
                    // the safety group, so it has one column.
                    PdfPTable NewTable2 = pdfCommon.CreatePDFTable(NewTableA5);
                    string mc = "";
                    string Vcode = "";
                    string no = "";
                    foreach (QingBiaoData qtxx in xm.QtxxList)
                    {
                        if (qtxx.DicData["Key"] == "软件名称")
                        {
                            mc = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "版本号")
                        {
                            Vcode = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "软件测评合格编号")
                        {
                            // Same split on '*' as in the building branch; the first piece
                            // containing A becomes the number.
                            string[] arr = qtxx.DicData["Value"].Split('*');
                            foreach (string sd in arr)
                            {
                                if (sd.Contains("A"))
                                {
                                    no = sd;
                                    break;
                                }
                            }
                        }
                    }
                    // Footer text built the same way as in the building branch: name and version
                    // joined directly, then the number and 号.
                    string span = "软件名称及版本号：" + mc + Vcode + "                   软件测评合格编号：" + no + "号";
                    pdfCommon.AddCellNoBoard(NewTable2, span, HeaderFontA, 1, 1);
                    // Main table before footer, both in this section.
                    pdfCommon.AddInSection(NewTableA, NewsectionA);
                    pdfCommon.AddInSection(NewTable2, NewsectionA);
                    #endregion

                    #region 新页面
                    // Page break closing the installation section.
                    NewsectionA.NewPage();
                    #endregion

                }
                #endregion

                #region 市政
                // Municipal road table, with vertical labels of 8, 3 and 3 rows for cost,
                // per-kilometre quantities and per-kilometre materials.
                if (dt == "市政工程")
                {
                    #region 市政经济指标
                    #region 新页面
                    // Page break before the municipal section.
                    pdfCommon.NewPage(1);
                    #endregion

                    // Section title for the road table; the body heading adds the tax method.
                    Section NewsectionS = pdfCommon.CreateSection("市政道路工程造价经济指标分析表", 1, chap);
                    //报告标题
                    Paragraph paraS = new Paragraph("市政道路工程造价经济指标分析表（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    //报告标题居中
                    paraS.Alignment = Element.ALIGN_CENTER;
                    NewsectionS.Add(paraS);
                    Paragraph NewParaS = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    NewParaS.Alignment = Element.ALIGN_LEFT;
                    NewsectionS.Add(NewParaS);
                    float[] NewTableWidthsS = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    PdfPTable NewTableS = pdfCommon.CreatePDFTable(NewTableWidthsS);
                    Font HeaderFontS = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // Vertical label over 8 rows: the header and three value rows of the total
                    // cost block, then the 分部分项工程 header and its three rows.
                    pdfCommon.AddToCell(NewTableS, "工\n程\n经\n济\n指\n标", 8, 1, 1, 5, HeaderFontS);

                    //第一行表格标题
                    pdfCommon.AddToCell(NewTableS, "项目名称", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "工程总造价", 1, 1, 1, 5, HeaderFontS);
                    // Six-column first group that includes 税前项目费, as in the building table, so the
                    // header row sums to 1 + 2 + 1 + 6 + 5 + 1 = 16.
                    float[] NewTableS6 = { 2f, 2f, 2f, 2f, 2f, 2f };
                    PdfPTable NewTable61 = pdfCommon.CreatePDFTable(NewTableS6);
                    pdfCommon.AddToCell(NewTable61, "其中1", 1, 6, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable61, "分部分项和单价措施项目工程费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable61, "总价措施项目费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable61, "其他项目费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable61, "税前项目费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable61, "规费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable61, "增值税", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, NewTable61, 1, 6);

                    //第一行表格数据
                    float[] NewTableS5 = { 2f, 2f, 2f, 2f, 2f };
                    PdfPTable NewTable511 = pdfCommon.CreatePDFTable(NewTableS5);
                    pdfCommon.AddToCell(NewTable511, "其中2", 1, 5, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "\n\n人工费\n\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "\n\n材料费\n\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "\n\n机械费\n\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "\n\n管理费\n\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "\n\n利润\n\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, NewTable511, 1, 5);

                    // One-width array for the safety group; the footer table reuses it later.
                    float[] NewTableS1 = { 2f };
                    PdfPTable NewTableS11 = pdfCommon.CreatePDFTable(NewTableS1);
                    pdfCommon.AddToCell(NewTableS11, "其中3", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS11, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, NewTableS11, 1, 1);
                    // The same thirteen names as the building table. None is widened, so 13
                    // one-column cells follow the label.
                    string[] sring = { "工程总造价", "分部分项和单价措施项目工程费", "总价措施项目费", "其他项目费", "税前项目费", "规费", "增值税", "人工费", "材料费", "机械费", "管理费", "利润", "其中安全防护文明施工措施费" };
                    QingBiaoData Gcdata = null;
                    // Keeps the 单位工程经济指标 child of the last Jzs entry; with no entries Gcdata stays
                    // null.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "单位工程经济指标");
                        string mname = Gcdata.Children.Count.ToString();
                    }
                    pdfCommon.AddToCell(NewTableS, "金额(元)", 1, 2, 1, 5, HeaderFontS);
                    // Each of the 13 names gets one column; the figure is 金额.
                    writeline(sring, "", "", "", "", "", "", "", "", "", "金额", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "单方造价(元 / m2)", 1, 2, 1, 5, HeaderFontS);
                    // This row asks for 单方造价.
                    writeline(sring, "", "", "", "", "", "", "", "", "", "单方造价", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "占总造价比例 % ", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableS, HeaderFontS);

                    //第二行表格标题
                    pdfCommon.AddToCell(NewTableS, "分部分项工程", 1, 2, 1, 5, HeaderFontS);
                    // Header: six one-column items from 土石方工程 to 施工护栏, three two-column measure
                    // items, then 其他工程: 6 + 3 × 2 + 1 = 13.
                    pdfCommon.AddToCell(NewTableS, "土石方工程", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "道路工程", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "管网工程", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "交通设施", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "路灯", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "施工护栏", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "大型机械进退场及安拆费", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "施工排水、降水", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "筑岛、便道、便桥", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "其他工程", 1, 1, 1, 5, HeaderFontS);

                    //第二行表格数据
                    sring = "土石方工程,道路工程,管网工程,交通设施,路灯,施工护栏,大型机械进退场及安拆费,施工排水降水,筑岛便道便桥,其他工程".Split(',');
                    // The list just above has ten names. 施工排水降水 and 筑岛便道便桥 drop the 、 marks shown
                    // in the header text, and only these forms are passed on. The loop moves
                    // Gcdata to 分部分项和单价措施经济指标.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "分部分项和单价措施经济指标");
                    }
                    pdfCommon.AddToCell(NewTableS, "分项造价（元）", 1, 2, 1, 5, HeaderFontS);
                    // The three two-column items sit in slots one to three, in an order different
                    // from the list. All three slots stand for two-column cells, so the row still
                    // comes to 7 × 1 + 3 × 2 = 13.
                    writeline(sring, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "分项造价", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "单方造价(元 / m2)", 1, 2, 1, 5, HeaderFontS);
                    // In this branch the per-area row asks for the figure 造价, though its label
                    // reads 单方造价(元 / m2); the building table asks for 单方造价.
                    writeline(sring, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "造价", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "占总造价比例 % ", 1, 2, 1, 5, HeaderFontS);
                    // Closes the 8-row cost block.
                    writeline(sring, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableS, HeaderFontS);

                    // Moves Gcdata to 每公里主要工程量指标.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "每公里主要工程量指标");
                    }
                    // Vertical label over 3 rows: the header, 总工程量 and 公里指标.
                    pdfCommon.AddToCell(NewTableS, "每公里主要工程量指标", 3, 1, 1, 5, HeaderFontS);

                    pdfCommon.AddToCell(NewTableS, "项目名称", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "土石方挖方(m3)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "土石方填方(m3)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "道路面层(m2)", 1, 1, 1, 5, HeaderFontS);
                    // 人行道 and the four items after it take two columns each: 3 × 1 + 5 × 2 = 13.
                    pdfCommon.AddToCell(NewTableS, "人行道(m2)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "桥梁面积(m2)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "隧道长度(m)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "排水主管道铺设(m", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "给水、燃气主管道铺设(m)", 1, 2, 1, 5, HeaderFontS);

                    // Eight names. 给水燃气管道铺设 is the key behind the header 给水、燃气主管道铺设(m).
                    sring = "土石方挖方,土石方填方,道路面层,人行道,桥梁面积,隧道长度,排水主管道铺设,给水燃气管道铺设".Split(',');
                    pdfCommon.AddToCell(NewTableS, "总工程量", 1, 2, 1, 5, HeaderFontS);
                    // The five two-column items fill slots one to five: 3 + 10 = 13 cells.
                    writeline(sring, "人行道", "桥梁面积", "隧道长度", "排水主管道铺设", "给水燃气管道铺设", "", "", "", "", "总工程量", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "公里指标", 1, 2, 1, 5, HeaderFontS);
                    // 公里指标 is both the label and the figure requested.
                    writeline(sring, "人行道", "桥梁面积", "隧道长度", "排水主管道铺设", "给水燃气管道铺设", "", "", "", "", "公里指标", Gcdata, pdfCommon, NewTableS, HeaderFontS);

                    // Moves Gcdata to 每公里主要工料指标.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "每公里主要工料指标");
                    }
                    // Another 3-row label, a header and two value rows, bringing the table to 8 +
                    // 3 + 3 = 14 rows.
                    pdfCommon.AddToCell(NewTableS, "每公里主要工料指标", 3, 1, 1, 5, HeaderFontS);

                    pdfCommon.AddToCell(NewTableS, "项目名称", 1, 2, 1, 5, HeaderFontS);
                    // Thirteen one-column material headers, with labour cost first.
                    pdfCommon.AddToCell(NewTableS, "人工费(元)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "普通钢筋(t)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "预应力钢筋(t)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "水泥混凝土(m3)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "沥青混凝土(m3)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "普通沥青(t)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "改性沥青(t)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "水泥(t)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "砾石(m3)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "碎石(m3)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "砂(m3)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "片石(m3)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "排水管(m)", 1, 1, 1, 5, HeaderFontS);

                    // Thirteen names in header order, none widened.
                    sring = "人工,普通钢筋,预应力钢筋,水泥混凝土,沥青混凝土,普通沥青,改性沥青,水泥,砾石,碎石,砂,片石,排水管".Split(',');
                    pdfCommon.AddToCell(NewTableS, "总工料量", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "总工料量", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "公里指标", 1, 2, 1, 5, HeaderFontS);
                    // Last row of the municipal table.
                    writeline(sring, "", "", "", "", "", "", "", "", "", "公里指标", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    #endregion

                    #region 软件信息
                    //创建报告内容模块
                    float[] NewTableWidth2 = { 9f, 9f };
                    // Footer created from NewTableS1, the one-width array of the safety group, so
                    // it has one column.
                    PdfPTable NewTable2 = pdfCommon.CreatePDFTable(NewTableS1);

                    string mc = "";
                    string Vcode = "";
                    string no = "";
                    // Same extra-info scan as in the other branches: a later entry with the same
                    // key overwrites the earlier one.
                    foreach (QingBiaoData qtxx in xm.QtxxList)
                    {
                        if (qtxx.DicData["Key"] == "软件名称")
                        {
                            mc = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "版本号")
                        {
                            Vcode = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "软件测评合格编号")
                        {
                            string[] arr = qtxx.DicData["Value"].Split('*');
                            foreach (string sd in arr)
                            {
                                if (sd.Contains("A"))
                                {
                                    no = sd;
                                    break;
                                }
                            }
                        }
                    }
                    // Joins software name and version directly, then adds the number and 号.
                    string span = "软件名称及版本号：" + mc + Vcode + "                   软件测评合格编号：" + no + "号";
                    pdfCommon.AddCellNoBoard(NewTable2, span, HeaderFontS, 1, 1);
                    // Main table, then footer.
                    pdfCommon.AddInSection(NewTableS, NewsectionS);
                    pdfCommon.AddInSection(NewTable2, NewsectionS);
                    #endregion

                    #region 新页面
                    // Page break closing the municipal section.
                    NewsectionS.NewPage();
                    #endregion

                }
                #endregion

                #region 园林
                // Landscaping table, with vertical labels of 8, 3 and 3 rows; its item headers use
                // wider spans of two and three columns.
                if (dt == "园林工程")
                {
                    #region 园林经济指标
                    #region 新页面
                    pdfCommon.NewPage(1);
                    #endregion

                    // Section title for the landscaping table.
                    Section NewsectionYL = pdfCommon.CreateSection("园林绿化工程造价经济指标分析表", 1, chap);
                    //报告标题
                    Paragraph paraYL = new Paragraph("园林绿化工程造价经济指标分析表（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    //报告标题居中
                    paraYL.Alignment = Element.ALIGN_CENTER;
                    NewsectionYL.Add(paraYL);
                    Paragraph NewParaYL = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    NewParaYL.Alignment = Element.ALIGN_LEFT;
                    NewsectionYL.Add(NewParaYL);
                    float[] NewTableWidthsYL = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    PdfPTable NewTableYL = pdfCommon.CreatePDFTable(NewTableWidthsYL);
                    Font HeaderFontYL = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // Vertical label over 8 rows: the first block's header and three value rows,
                    // then the 分部分项 header and its three rows.
                    pdfCommon.AddToCell(NewTableYL, "工\n程\n经\n济\n指\n标", 8, 1, 1, 5, HeaderFontYL);

                    //第一行表格标题
                    pdfCommon.AddToCell(NewTableYL, "项目名称", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "工程总造价", 1, 1, 1, 5, HeaderFontYL);
                    // Six-column first group, including 税前项目费.
                    float[] NewTableYL6 = { 2f, 2f, 2f, 2f, 2f, 2f };
                    PdfPTable NewTable61 = pdfCommon.CreatePDFTable(NewTableYL6);
                    pdfCommon.AddToCell(NewTable61, "其中1", 1, 6, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable61, "分部分项和单价措施项目工程费", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable61, "总价措施项目费", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable61, "其他项目费", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable61, "税前项目费", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable61, "规费", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable61, "增值税", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, NewTable61, 1, 6);

                    //第一行表格数据
                    NewTableYL6 = new float[] { 2f, 2f, 2f, 2f, 2f };
                    // NewTableYL6 was just rebound to a five-width array for the second group; the
                    // six-column table already placed is not touched by this.
                    PdfPTable NewTable511 = pdfCommon.CreatePDFTable(NewTableYL6);
                    pdfCommon.AddToCell(NewTable511, "其中2", 1, 5, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable511, "\n\n人工费\n\n\n", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable511, "\n\n材料费\n\n\n", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable511, "\n\n机械费\n\n\n", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable511, "\n\n管理费\n\n\n", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable511, "\n\n利润\n\n\n", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, NewTable511, 1, 5);

                    // Rebound again, to one width, for the safety group; the footer table later
                    // uses this array.
                    NewTableYL6 = new float[] { 2f };
                    NewTable511 = pdfCommon.CreatePDFTable(NewTableYL6);
                    pdfCommon.AddToCell(NewTable511, "其中3", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable511, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, NewTable511, 1, 1);
                    // Thirteen names as in the building table, all in one-column cells.
                    string[] sring = { "工程总造价", "分部分项和单价措施项目工程费", "总价措施项目费", "其他项目费", "税前项目费", "规费", "增值税", "人工费", "材料费", "机械费", "管理费", "利润", "其中安全防护文明施工措施费" };
                    QingBiaoData Gcdata = null;
                    // Takes the 单位工程经济指标 child of the last Jzs entry.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "单位工程经济指标");
                        string mname = Gcdata.Children.Count.ToString();
                    }
                    pdfCommon.AddToCell(NewTableYL, "金额(元)", 1, 2, 1, 5, HeaderFontYL);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "金额", Gcdata, pdfCommon, NewTableYL, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "单方造价(元 / m2)", 1, 2, 1, 5, HeaderFontYL);
                    // The per-area row asks for 造价 here, under the label 单方造价(元 / m2).
                    writeline(sring, "", "", "", "", "", "", "", "", "", "造价", Gcdata, pdfCommon, NewTableYL, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "占总造价比例 % ", 1, 2, 1, 5, HeaderFontYL);
                    // Fourth row of the first block.
                    writeline(sring, "", "", "", "", "", "", "", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableYL, HeaderFontYL);

                    //第二行表格标题
                    pdfCommon.AddToCell(NewTableYL, "分部分项和单价措施项目工程", 1, 2, 1, 5, HeaderFontYL);
                    // Header spans: 绿化种植 2, 土石方工程 2, then three items of 3 each: 2 + 2 + 3 + 3 + 3
                    // = 13.
                    pdfCommon.AddToCell(NewTableYL, "绿化种植", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "土石方工程", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "亭（廊）工程", 1, 3, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "园路园桥", 1, 3, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "其他（小品、桌椅等）", 1, 3, 1, 5, HeaderFontYL);

                    //第二行表格数据
                    sring = "绿化种植,土石方工程,亭廊工程,园路园桥,其他".Split(',');
                    // The list just above has five names; 亭廊工程 and 其他 are the bare keys behind
                    // headers written with brackets. The loop moves Gcdata to the item cost node.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "分部分项和单价措施经济指标");
                    }
                    pdfCommon.AddToCell(NewTableYL, "分项造价（元）", 1, 2, 1, 5, HeaderFontYL);
                    // Slots one and two widen 绿化种植 and 土石方工程 to two columns. Slots three to six
                    // stay empty, and slots seven to nine widen the last three items to three
                    // columns, matching the header row.
                    writeline(sring, "绿化种植", "土石方工程", "", "", "", "", "亭廊工程", "园路园桥", "其他", "分项造价", Gcdata, pdfCommon, NewTableYL, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "单方造价(元 / m2)", 1, 2, 1, 5, HeaderFontYL);
                    // Per-area row; the figure requested is 造价.
                    writeline(sring, "绿化种植", "土石方工程", "", "", "", "", "亭廊工程", "园路园桥", "其他", "造价", Gcdata, pdfCommon, NewTableYL, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "占总造价比例 % ", 1, 2, 1, 5, HeaderFontYL);
                    writeline(sring, "绿化种植", "土石方工程", "", "", "", "", "亭廊工程", "园路园桥", "其他", "占总造价比例", Gcdata, pdfCommon, NewTableYL, HeaderFontYL);
                    // Moves Gcdata to 每平方主要工程量指标.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "每平方主要工程量指标");
                    }
                    // 3-row label: the header and two value rows.
                    pdfCommon.AddToCell(NewTableYL, "每平方主要工程量指标", 3, 1, 1, 5, HeaderFontYL);

                    pdfCommon.AddToCell(NewTableYL, "项目名称", 1, 2, 1, 5, HeaderFontYL);
                    // Header spans 2 + 2 + 2 + 1 + 2 + 2 + 2 = 13; only 草坪 has one column.
                    pdfCommon.AddToCell(NewTableYL, "乔木、棕榈科植物（株", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "孤植灌木（株）（含花卉、竹类等）", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "片植灌木（m2）（含花卉、水生、攀缘植物等）", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "草坪(m2)", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "园路（m2", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "园桥（m2）", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "挖填土石方量（m3）", 1, 2, 1, 5, HeaderFontYL);

                    // Seven names in header order.
                    sring = "乔木,孤植灌木,片植灌木,草坪,园路,园桥,挖填土石方量".Split(',');
                    pdfCommon.AddToCell(NewTableYL, "工程量", 1, 2, 1, 5, HeaderFontYL);
                    // Six two-column items in slots one to six, with 草坪 in one column: 6 × 2 + 1 =
                    // 13.
                    writeline(sring, "乔木", "孤植灌木", "片植灌木", "园路", "园桥", "挖填土石方量", "", "", "", "工程量", Gcdata, pdfCommon, NewTableYL, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "平方米指标", 1, 2, 1, 5, HeaderFontYL);
                    // The figure 平方米指标 matches the label.
                    writeline(sring, "乔木", "孤植灌木", "片植灌木", "园路", "园桥", "挖填土石方量", "", "", "", "平方米指标", Gcdata, pdfCommon, NewTableYL, HeaderFontYL);
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        // Moves Gcdata to 每平方主要工料指标.
                        Gcdata = GetChild(gcdata, "每平方主要工料指标");
                    }
                    // 3-row label for the materials block.
                    pdfCommon.AddToCell(NewTableYL, "每平方主要工料指标", 3, 1, 1, 5, HeaderFontYL);

                    pdfCommon.AddToCell(NewTableYL, "项目名称", 1, 2, 1, 5, HeaderFontYL);
                    // Header spans 2 + 2 + 2 + 3 + 2 + 2 = 13; the block item has three columns.
                    pdfCommon.AddToCell(NewTableYL, "人工费(元)", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "园林景观项目商品砼（m3）", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "园林景观项目木材（m3）", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "园林景观项目砌块（千块）", 1, 3, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "园林景观项目地面砖（m2", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "园林景观项目石材（m2）", 1, 2, 1, 5, HeaderFontYL);

                    // Six names. This list uses 人工费 where the building and municipal lists use 人工.
                    sring = "人工费,园林景观项目商品砼,园林景观项目木材,园林景观项目砌块,园林景观项目地面砖,园林景观项目石材".Split(',');
                    pdfCommon.AddToCell(NewTableYL, "总工料量", 1, 2, 1, 5, HeaderFontYL);
                    // Five two-column items in slots one to five, slot six empty, and 园林景观项目砌块 in
                    // slot seven for its three-column header: 5 × 2 + 3 = 13.
                    writeline(sring, "人工费", "园林景观项目商品砼", "园林景观项目木材", "园林景观项目地面砖", "园林景观项目石材", "", "园林景观项目砌块", "", "", "总工料量", Gcdata, pdfCommon, NewTableYL, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "平米指标", 1, 2, 1, 5, HeaderFontYL);
                    // The label cell reads 平米指标, and the figure requested is 平方指标.
                    writeline(sring, "人工费", "园林景观项目商品砼", "园林景观项目木材", "园林景观项目地面砖", "园林景观项目石材", "", "园林景观项目砌块", "", "", "平方指标", Gcdata, pdfCommon, NewTableYL, HeaderFontYL);
                    #endregion

                    #region 软件信息
                    //创建报告内容模块
                    float[] NewTableWidth2 = { 9f, 9f };
                    // Footer from NewTableYL6, which now holds one width, so it has one column.
                    PdfPTable NewTable2 = pdfCommon.CreatePDFTable(NewTableYL6);
                    string mc = "";
                    string Vcode = "";
                    string no = "";
                    foreach (QingBiaoData qtxx in xm.QtxxList)
                    {
                        if (qtxx.DicData["Key"] == "软件名称")
                        {
                            mc = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "版本号")
                        {
                            Vcode = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "软件测评合格编号")
                        {
                            string[] arr = qtxx.DicData["Value"].Split('*');
                            foreach (string sd in arr)
                            {
                                if (sd.Contains("A"))
                                {
                                    no = sd;
                                    break;
                                }
                            }
                        }
                    }
                    // Same footer text pattern: name and version back to back, then the number and
                    // 号.
                    string span = "软件名称及版本号：" + mc + Vcode + "                   软件测评合格编号：" + no + "号";
                    pdfCommon.AddCellNoBoard(NewTable2, span, HeaderFontYL, 1, 1);
                    // Main table first, footer second.
                    pdfCommon.AddInSection(NewTableYL, NewsectionYL);
                    pdfCommon.AddInSection(NewTable2, NewsectionYL);
                    #endregion

                    #region 新页面
                    // Page break closing the landscaping section.
                    NewsectionYL.NewPage();
                    #endregion

                }
                #endregion

                #region 市政2014
                // 2014 municipal table, with vertical labels of 12, 3 and 6 rows and a separate
                // header block for unit-price measures.
                if (dt == "市政工程_2014")
                {
                    #region 市政经济指标
                    #region 新页面
                    pdfCommon.NewPage(1);
                    #endregion
                    // Shares its section title with the other municipal table; only dt tells them
                    // apart.
                    Section NewsectionS = pdfCommon.CreateSection("市政道路工程造价经济指标分析表", 1, chap);
                    //报告标题
                    Paragraph paraS = new Paragraph("市政道路工程造价经济指标分析表（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    //报告标题居中
                    paraS.Alignment = Element.ALIGN_CENTER;
                    NewsectionS.Add(paraS);
                    Paragraph NewParaS = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    NewParaS.Alignment = Element.ALIGN_LEFT;
                    NewsectionS.Add(NewParaS);
                    float[] NewTableWidthsS = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    PdfPTable NewTableS = pdfCommon.CreatePDFTable(NewTableWidthsS);
                    Font HeaderFontS = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // Vertical label over 12 rows: the total cost block, the 分部分项 block and the
                    // 单价措施 block, each a header plus three value rows.
                    pdfCommon.AddToCell(NewTableS, "工\n程\n经\n济\n指\n标", 12, 1, 1, 5, HeaderFontS);

                    //第一行表格标题
                    pdfCommon.AddToCell(NewTableS, "项目名称", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "工程总造价", 1, 1, 1, 5, HeaderFontS);
                    // Six-column first group with 税前项目费; the row sums to 16 as in the building
                    // table.
                    float[] NewTableS6 = { 2f, 2f, 2f, 2f, 2f, 2f };
                    PdfPTable NewTable61 = pdfCommon.CreatePDFTable(NewTableS6);
                    pdfCommon.AddToCell(NewTable61, "其中1", 1, 6, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable61, "分部分项和单价措施项目工程费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable61, "总价措施项目费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable61, "其他项目费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable61, "税前项目费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable61, "规费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable61, "增值税", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, NewTable61, 1, 6);

                    //第一行表格数据
                    float[] NewTableS5 = { 2f, 2f, 2f, 2f, 2f };
                    PdfPTable NewTable511 = pdfCommon.CreatePDFTable(NewTableS5);
                    pdfCommon.AddToCell(NewTable511, "其中2", 1, 5, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "\n\n人工费\n\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "\n\n材料费\n\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "\n\n机械费\n\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "\n\n管理费\n\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "\n\n利润\n\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, NewTable511, 1, 5);

                    float[] NewTableS1 = { 2f };
                    PdfPTable NewTableS11 = pdfCommon.CreatePDFTable(NewTableS1);
                    pdfCommon.AddToCell(NewTableS11, "其中3", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS11, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, NewTableS11, 1, 1);
                    // Thirteen names, all one column.
                    string[] sring = { "工程总造价", "分部分项和单价措施项目工程费", "总价措施项目费", "其他项目费", "税前项目费", "规费", "增值税", "人工费", "材料费", "机械费", "管理费", "利润", "其中安全防护文明施工措施费" };
                    QingBiaoData Gcdata = null;
                    // Keeps the 单位工程经济指标 child of the last Jzs entry.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "单位工程经济指标");
                        string mname = Gcdata.Children.Count.ToString();
                    }
                    pdfCommon.AddToCell(NewTableS, "金额(元)", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "金额", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "单方造价(元 / m2)", 1, 2, 1, 5, HeaderFontS);
                    // The per-area row asks for 造价.
                    writeline(sring, "", "", "", "", "", "", "", "", "", "造价", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "占总造价比例 % ", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableS, HeaderFontS);

                    //第二行表格标题
                    pdfCommon.AddToCell(NewTableS, "分部分项\n项目工程", 1, 2, 1, 5, HeaderFontS);
                    // The line break in the label cell just above splits it over two lines. Item
                    // spans are 2 + 2 + 3 + 2 + 2 + 2 = 13.
                    pdfCommon.AddToCell(NewTableS, "土石方工程", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "道路工程", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "管网工程", 1, 3, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "交通设施", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "桥涵", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "其他工程", 1, 2, 1, 5, HeaderFontS);

                    //第二行表格数据
                    sring = "土石方工程,道路工程,管网工程,交通设施,桥涵,其他工程".Split(',');
                    // The list just above has six names. The loop moves Gcdata to 分部分项和单价措施经济指标,
                    // which the 单价措施 block below also reads.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "分部分项和单价措施经济指标");
                    }
                    pdfCommon.AddToCell(NewTableS, "分项造价（元）", 1, 2, 1, 5, HeaderFontS);
                    // Five two-column items in slots one to five, slot six empty, and 管网工程 in slot
                    // seven for three columns: 5 × 2 + 3 = 13.
                    writeline(sring, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "管网工程", "", "", "分项造价", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "单方造价(元 / m2)", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "管网工程", "", "", "造价", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "占总造价比例 % ", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "管网工程", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableS, HeaderFontS);

                    // Unit-price measures header, written with no new lookup, so the rows below
                    // read the node chosen for the 分部分项 block. Spans are 2 + 2 + 3 + 2 + 2 + 2 =
                    // 13.
                    pdfCommon.AddToCell(NewTableS, "单价措施\n项目工程", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "脚手架", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "施工护栏", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "大型机械进退场及安拆费", 1, 3, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "施工排水、降水", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "筑岛围堰", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "便道、便桥", 1, 2, 1, 5, HeaderFontS);

                    //第二行表格数据
                    sring = "脚手架,施工护栏,大型机械进退场及安拆费,施工排水降水,筑岛围堰,便道便桥".Split(',');
                    // The list just above has six names; 施工排水降水 and 便道便桥 drop the 、 marks of their
                    // headers.
                    pdfCommon.AddToCell(NewTableS, "分项造价（元）", 1, 2, 1, 5, HeaderFontS);
                    // Same slot pattern: five two-column items, and 大型机械进退场及安拆费 in slot seven for
                    // three columns.
                    writeline(sring, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "大型机械进退场及安拆费", "", "", "分项造价", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    // This label speaks of cost per kilometre, and the figure requested is 造价, the
                    // same name the first block's per-area row uses.
                    pdfCommon.AddToCell(NewTableS, "造价(元/公里)", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "大型机械进退场及安拆费", "", "", "造价", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "占总造价比例 % ", 1, 2, 1, 5, HeaderFontS);
                    // Last of the twelve rows under the first label.
                    writeline(sring, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "大型机械进退场及安拆费", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableS, HeaderFontS);

                    // Moves Gcdata to 每公里主要工程量指标.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "每公里主要工程量指标");
                    }
                    // 3-row label: the header, 总工程量 and 公里指标.
                    pdfCommon.AddToCell(NewTableS, "每公里主要工程量指标", 3, 1, 1, 5, HeaderFontS);

                    pdfCommon.AddToCell(NewTableS, "项目名称", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "土石方挖方(m3)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "土石方填方(m3)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "水泥砼面层(m2)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "沥青砼面层(m2)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "水泥稳定层(m2)", 1, 1, 1, 5, HeaderFontS);
                    // 碎石(级配)层 and the three items after it take two columns each: 5 × 1 + 4 × 2 =
                    // 13.
                    pdfCommon.AddToCell(NewTableS, "碎石(级配)层(m2)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "人行道(m2)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "排水主管道铺设(m)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "给水、燃气主管道铺设(m)", 1, 2, 1, 5, HeaderFontS);

                    // Nine names; 碎石级配层 and 给水燃气主管道铺设 drop the brackets and 、 of their headers.
                    sring = "土石方挖方,土石方填方,水泥砼面层,沥青砼面层,水泥稳定层,碎石级配层,人行道,排水主管道铺设,给水燃气主管道铺设".Split(',');
                    pdfCommon.AddToCell(NewTableS, "总工程量", 1, 2, 1, 5, HeaderFontS);
                    // Four widened slots for the four two-column items: 5 + 8 = 13.
                    writeline(sring, "人行道", "碎石级配层", "给水燃气主管道铺设", "排水主管道铺设", "", "", "", "", "", "总工程量", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "公里指标", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "人行道", "碎石级配层", "给水燃气主管道铺设", "排水主管道铺设", "", "", "", "", "", "公里指标", Gcdata, pdfCommon, NewTableS, HeaderFontS);

                    // Moves Gcdata to 每公里主要工料指标; both materials headers below read it.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "每公里主要工料指标");
                    }
                    // Label over 6 rows: two header rows, each with 总工料量 and 公里指标.
                    pdfCommon.AddToCell(NewTableS, "每公里主要工料指标", 6, 1, 1, 5, HeaderFontS);

                    pdfCommon.AddToCell(NewTableS, "项目名称", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "人工费(元)", 1, 1, 1, 5, HeaderFontS);
                    // 人工费 one column and six materials two columns each: 1 + 12 = 13.
                    pdfCommon.AddToCell(NewTableS, "普通钢筋(t)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "水泥混凝土(m3)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "沥青混凝土(m3)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "普通沥青(t)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "改性沥青(t)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "碎石(m3)", 1, 2, 1, 5, HeaderFontS);

                    // Seven names; the first, 人工, is the key behind 人工费(元).
                    sring = "人工,普通钢筋,水泥混凝土,沥青混凝土,普通沥青,改性沥青,碎石".Split(',');
                    pdfCommon.AddToCell(NewTableS, "总工料量", 1, 2, 1, 5, HeaderFontS);
                    // The six two-column materials fill slots one to six, and 人工 stays in one
                    // column.
                    writeline(sring, "水泥混凝土", "沥青混凝土", "普通沥青", "改性沥青", "普通钢筋", "碎石", "", "", "", "总工料量", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "公里指标", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "水泥混凝土", "沥青混凝土", "普通沥青", "改性沥青", "普通钢筋", "碎石", "", "", "", "公里指标", Gcdata, pdfCommon, NewTableS, HeaderFontS);

                    pdfCommon.AddToCell(NewTableS, "项目名称", 1, 2, 1, 5, HeaderFontS);
                    // Second materials header: 砾石 one column, six more items two columns each: 1 +
                    // 12 = 13.
                    pdfCommon.AddToCell(NewTableS, "砾石(m3)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "砂砾石(m3)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "砂(m3)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "片石(m3)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "人行道砖(m2)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "排水管(m)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "给水、燃气管(m)", 1, 2, 1, 5, HeaderFontS);

                    // Seven names; 给水燃气管 drops the 、 of its header.
                    sring = "砾石,砂砾石,砂,片石,人行道砖,排水管,给水燃气管".Split(',');
                    pdfCommon.AddToCell(NewTableS, "总工料量", 1, 2, 1, 5, HeaderFontS);
                    // Slots one to six list the six two-column items, and 砾石 stays in one column.
                    writeline(sring, "砂砾石", "砂", "片石", "人行道砖", "排水管", "给水燃气管", "", "", "", "总工料量", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "公里指标", 1, 2, 1, 5, HeaderFontS);
                    // Closes the 2014 municipal table at 12 + 3 + 6 = 21 rows.
                    writeline(sring, "砂砾石", "砂", "片石", "人行道砖", "排水管", "给水燃气管", "", "", "", "公里指标", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    #endregion

                    #region 软件信息
                    //创建报告内容模块
                    float[] NewTableWidth2 = { 9f, 9f };
                    // Footer from NewTableS1, the one-width safety array, so it has one column.
                    PdfPTable NewTable2 = pdfCommon.CreatePDFTable(NewTableS1);
                    string mc = "";
                    string Vcode = "";
                    string no = "";
                    foreach (QingBiaoData qtxx in xm.QtxxList)
                    {
                        if (qtxx.DicData["Key"] == "软件名称")
                        {
                            mc = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "版本号")
                        {
                            Vcode = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "软件测评合格编号")
                        {
                            string[] arr = qtxx.DicData["Value"].Split('*');
                            foreach (string sd in arr)
                            {
                                if (sd.Contains("A"))
                                {
                                    no = sd;
                                    break;
                                }
                            }
                        }
                    }
                    // Name and version joined directly, then the number and 号.
                    string span = "软件名称及版本号：" + mc + Vcode + "                   软件测评合格编号：" + no + "号";
                    pdfCommon.AddCellNoBoard(NewTable2, span, HeaderFontS, 1, 1);
                    // Main table first, then the footer line.
                    pdfCommon.AddInSection(NewTableS, NewsectionS);
                    pdfCommon.AddInSection(NewTable2, NewsectionS);
                    #endregion

                    #region 新页面
                    // Page break closing the section.
                    NewsectionS.NewPage();
                    #endregion

                }
                #endregion

                #region 安装2015
                // 2015 installation table: 8 cost rows and 6 quantity rows. Its discipline header
                // splits 消防 into 消防水 and 消防电, and its second quantity header ends with 制冷主机.
                if (dt == "安装工程_2015")
                {
                    #region 安装经济指标
                    #region 新页面
                    pdfCommon.NewPage(1);
                    #endregion
                    // The section title carries （2015版) to tell it from the other installation
                    // table.
                    Section NewsectionNzj = pdfCommon.CreateSection("安装工程造价经济指标分析表（2015版)", 1, chap);
                    //报告标题
                    Paragraph paraNzj = new Paragraph("安装工程造价经济指标分析表（2015版)（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    //报告标题居中
                    paraNzj.Alignment = Element.ALIGN_CENTER;
                    NewsectionNzj.Add(paraNzj);
                    Paragraph NewParaNzj = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    NewParaNzj.Alignment = Element.ALIGN_LEFT;
                    NewsectionNzj.Add(NewParaNzj);
                    float[] NewTableWidthsNzj = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    PdfPTable NewTableNzj = pdfCommon.CreatePDFTable(NewTableWidthsNzj);
                    Font HeaderFontS = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // Label over 8 rows: two header rows with three value rows each.
                    pdfCommon.AddToCell(NewTableNzj, "工程经济指标", 8, 1, 1, 5, HeaderFontS);

                    //第一行表格标题
                    pdfCommon.AddToCell(NewTableNzj, "项目名称", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "工程总造价", 1, 1, 1, 5, HeaderFontS);
                    // Five-column first group, without 税前项目费.
                    float[] NewTableNzj5 = { 2f, 2f, 2f, 2f, 2f };
                    PdfPTable NewTable511 = pdfCommon.CreatePDFTable(NewTableNzj5);
                    pdfCommon.AddToCell(NewTable511, "其中1", 1, 5, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "分部分项和单价措施项目工程费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "总价措施项目费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "其他项目费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "规费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "增值税", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, NewTable511, 1, 5);

                    //第一行表格数据
                    NewTableNzj5 = new float[] { 2f, 2f, 2f, 2f, 2f };
                    // The width and table variables were rebound just above for the second group;
                    // the first table is already placed.
                    NewTable511 = pdfCommon.CreatePDFTable(NewTableNzj5);
                    pdfCommon.AddToCell(NewTable511, "其中2", 1, 5, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "\n\n人工费\n\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "材料(设备)费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "\n\n机械费\n\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "\n\n管理费\n\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "\n\n利润\n\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, NewTable511, 1, 5);

                    // The safety group is a two-column nested table whose two cells each span both
                    // columns, so heading and fee name stack in two rows. Placed with span 2, it
                    // closes the row at 1 + 2 + 1 + 5 + 5 + 2 = 16.
                    NewTableNzj5 = new float[] { 2f, 2f };
                    NewTable511 = pdfCommon.CreatePDFTable(NewTableNzj5);
                    pdfCommon.AddToCell(NewTable511, "\n\n其中3\n\n", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "安全防护文明施工措施费", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, NewTable511, 1, 2);
                    // Twelve names matching the other installation table: no 税前项目费, and 材料设备费 for
                    // materials.
                    string[] sring = { "工程总造价", "分部分项和单价措施项目工程费", "总价措施项目费", "其他项目费", "规费", "增值税", "人工费", "材料设备费", "机械费", "管理费", "利润", "其中安全防护文明施工措施费" };
                    QingBiaoData Gcdata = null;
                    // Keeps the 单位工程经济指标 child of the last Jzs entry.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "单位工程经济指标");
                        string mname = Gcdata.Children.Count.ToString();
                    }
                    pdfCommon.AddToCell(NewTableNzj, "金额(元)", 1, 2, 1, 5, HeaderFontS);
                    // The safety fee is widened: 11 + 2 = 13.
                    writeline(sring, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "金额", Gcdata, pdfCommon, NewTableNzj, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "单方造价(元 / m2)", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "单方造价", Gcdata, pdfCommon, NewTableNzj, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "占总造价比例 % ", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableNzj, HeaderFontS);

                    //第二行表格标题
                    pdfCommon.AddToCell(NewTableNzj, "分部分项和单价措施项目工程", 1, 2, 1, 5, HeaderFontS);
                    // Header spans 1 + 2 + 1 + 1 + 2 + 2 + 2 + 2 = 13, with 电气, 消防水 and 消防电 one
                    // column each.
                    pdfCommon.AddToCell(NewTableNzj, "电气", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "给排水", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "消防水", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "消防电", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "楼宇智能", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "通风空调", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "燃气", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "其他", 1, 2, 1, 5, HeaderFontS);

                    //第二行表格数据
                    sring = "电气,给排水,消防水,消防电,楼宇智能,通风空调,燃气,其他".Split(',');
                    // The list just above has eight names, one per header. The loop moves Gcdata
                    // to the item cost node.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "分部分项和单价措施经济指标");
                    }
                    pdfCommon.AddToCell(NewTableNzj, "分项造价（元）", 1, 2, 1, 5, HeaderFontS);
                    // Five widened slots for 给排水 and the four items after 消防电; 电气, 消防水 and 消防电
                    // stay one column: 3 + 5 × 2 = 13.
                    writeline(sring, "给排水", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "分项造价", Gcdata, pdfCommon, NewTableNzj, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "单方造价(元 / m2)", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "给排水", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "单方造价", Gcdata, pdfCommon, NewTableNzj, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "占总造价比例 % ", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "给排水", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableNzj, HeaderFontS);

                    // Reads 主要工程量指标 for the quantity rows, the child name the building table uses,
                    // where the other installation table reads 各项工料指标.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "主要工程量指标");
                    }
                    // Label over 6 rows: two header rows, each followed by a quantity row and a
                    // per-square-metre row.
                    pdfCommon.AddToCell(NewTableNzj, "工程量指标", 6, 1, 1, 5, HeaderFontS);

                    pdfCommon.AddToCell(NewTableNzj, "项目名称", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "电线(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "电缆(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "电视线(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "电话线(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "网络线(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "信号线(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "电线管(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "灯具(套)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "开关(个)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "插座(个)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "电视插座(个)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "电话插座(个)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "网络插座(个)", 1, 1, 1, 5, HeaderFontS);

                    // Thirteen one-column names for wires and fittings.
                    sring = "电线,电缆,电视线,电话线,网络线,信号线,电线管,灯具,开关,插座,电视插座,电话插座,网络插座".Split(',');
                    pdfCommon.AddToCell(NewTableNzj, "工程量）", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "工程量", Gcdata, pdfCommon, NewTableNzj, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "平米用量", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "平米用量", Gcdata, pdfCommon, NewTableNzj, HeaderFontS);

                    pdfCommon.AddToCell(NewTableNzj, "项目名称", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "探测器(个)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "喷头(个)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "室内消火栓(套)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "消防水管(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "空调水管(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "给水管(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "排水管(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "燃气管道(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "卫生洁具(套)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "风管(m2)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "风口(个)", 1, 1, 1, 5, HeaderFontS);
                    // 制冷主机 spans two columns: 11 + 2 = 13.
                    pdfCommon.AddToCell(NewTableNzj, "制冷主机(台)", 1, 2, 1, 5, HeaderFontS);

                    // Twelve names, ending with 制冷主机.
                    sring = "探测器,喷头,室内消火栓,消防水管,空调水管,给水管,排水管,燃气管道,卫生洁具,风管,风口,制冷主机".Split(',');
                    pdfCommon.AddToCell(NewTableNzj, "工程量）", 1, 2, 1, 5, HeaderFontS);
                    // 制冷主机 in the first slot gets its two-column cell.
                    writeline(sring, "制冷主机", "", "", "", "", "", "", "", "", "工程量", Gcdata, pdfCommon, NewTableNzj, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "平米用量", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "制冷主机", "", "", "", "", "", "", "", "", "平米用量", Gcdata, pdfCommon, NewTableNzj, HeaderFontS);
                    #endregion

                    #region 软件信息
                    //创建报告内容模块
                    float[] NewTableWidth2 = { 9f, 9f };
                    // Footer from an inline one-width array, one column.
                    PdfPTable NewTable2 = pdfCommon.CreatePDFTable(new float[] { 2f });
                    string mc = "";
                    string Vcode = "";
                    string no = "";
                    foreach (QingBiaoData qtxx in xm.QtxxList)
                    {
                        if (qtxx.DicData["Key"] == "软件名称")
                        {
                            mc = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "版本号")
                        {
                            Vcode = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "软件测评合格编号")
                        {
                            string[] arr = qtxx.DicData["Value"].Split('*');
                            foreach (string sd in arr)
                            {
                                if (sd.Contains("A"))
                                {
                                    no = sd;
                                    break;
                                }
                            }
                        }
                    }
                    // Same footer text pattern as the other branches.
                    string span = "软件名称及版本号：" + mc + Vcode + "                   软件测评合格编号：" + no + "号";
                    pdfCommon.AddCellNoBoard(NewTable2, span, HeaderFontS, 1, 1);
                    // Main table first, then the footer.
                    pdfCommon.AddInSection(NewTableNzj, NewsectionNzj);
                    pdfCommon.AddInSection(NewTable2, NewsectionNzj);
                    #endregion

                    #region 新页面
                    // Page break closing the 2015 installation section.
                    NewsectionNzj.NewPage();
                    #endregion

                }
                #endregion
            }
            #endregion
            #region 2016简易计税
            else if (Jsfa == "2016简易")
            {
                #region 土建
                // Simple tax method, building: the same 21-row grid as the general-method building
                // table. The headings say （简易计税法）, and the seventh lookup name is 税金.
                if (dt == "土建工程")
                {
                    #region 土建
                    #region 新页面
                    pdfCommon.NewPage(1);
                    #endregion
                    // Same section title as the general-method building table.
                    Section NewsectionJL = pdfCommon.CreateSection("土建工程造价经济指标分析表", 1, chap);
                    //报告标题
                    Paragraph paraJL = new Paragraph("土建工程造价经济指标分析表（简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    //报告标题居中
                    paraJL.Alignment = Element.ALIGN_CENTER;
                    NewsectionJL.Add(paraJL);
                    Paragraph NewParaJL = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    NewParaJL.Alignment = Element.ALIGN_LEFT;
                    NewsectionJL.Add(NewParaJL);
                    float[] NewTableWidthsJL = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    PdfPTable NewTableJL = pdfCommon.CreatePDFTable(NewTableWidthsJL);
                    Font HeaderFontJL = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
                    // This content font is passed to every cell of the table, headers included.
                    Font DataFontJL = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // Label over 12 rows, for the three cost blocks.
                    pdfCommon.AddToCell(NewTableJL, "工\n程\n经\n济\n指\n标", 12, 1, 1, 5, DataFontJL);

                    //第一行表格标题
                    pdfCommon.AddToCell(NewTableJL, "项目名称", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "工程总造价", 1, 1, 1, 5, DataFontJL);
                    // Six-column first group; the header row sums to 16 as before.
                    float[] NewTableJL6 = { 2f, 2f, 2f, 2f, 2f, 2f };
                    PdfPTable NewTable61 = pdfCommon.CreatePDFTable(NewTableJL6);
                    pdfCommon.AddToCell(NewTable61, "其中1", 1, 6, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable61, "分部分项和单价措施项目工程费", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable61, "总价措施项目费", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable61, "其他项目费", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable61, "税前项目费", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable61, "规费", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable61, "增值税", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, NewTable61, 1, 6);

                    //第一行表格数据
                    float[] NewTableJL5 = { 2f, 2f, 2f, 2f, 2f };
                    PdfPTable NewTable511 = pdfCommon.CreatePDFTable(NewTableJL5);
                    pdfCommon.AddToCell(NewTable511, "其中2", 1, 5, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable511, "\n\n人工费\n\n\n", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable511, "\n\n材料费\n\n\n", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable511, "\n\n机械费\n\n\n", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable511, "\n\n管理费\n\n\n", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable511, "\n\n利润\n\n\n", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, NewTable511, 1, 5);

                    // NewTableJL5 is rebound to one width for the safety group; the footer table
                    // reuses it.
                    NewTableJL5 = new float[] { 2f };
                    NewTable511 = pdfCommon.CreatePDFTable(NewTableJL5);
                    pdfCommon.AddToCell(NewTable511, "其中3", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable511, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, NewTable511, 1, 1);
                    // 税金 stands seventh where the general-method list has 增值税; the 其中1 header cell
                    // above still shows 增值税.
                    string[] sring = { "工程总造价", "分部分项和单价措施项目工程费", "总价措施项目费", "其他项目费", "税前项目费", "规费", "税金", "人工费", "材料费", "机械费", "管理费", "利润", "其中安全防护文明施工措施费" };
                    QingBiaoData Gcdata = null;
                    // Keeps the 单位工程经济指标 child of the last Jzs entry.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "单位工程经济指标");
                        string mname = Gcdata.Children.Count.ToString();
                    }
                    pdfCommon.AddToCell(NewTableJL, "金额(元)", 1, 2, 1, 5, DataFontJL);
                    // All thirteen names in one-column cells.
                    writeline(sring, "", "", "", "", "", "", "", "", "", "金额", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "单方造价(元 / m2)", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "单方造价", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "占总造价比例 % ", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableJL, DataFontJL);

                    //第二行表格标题
                    pdfCommon.AddToCell(NewTableJL, "分部分项和单价措施项目工程", 1, 2, 1, 5, DataFontJL);
                    // Header spans as in the general-method table: 6 + 2 + 2 + 3 = 13.
                    pdfCommon.AddToCell(NewTableJL, "土石方工程", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "桩与地基基础工程", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "砌筑工程", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "砼及钢筋工程", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "木结构工程", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "金属结构工程", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "屋面防水工程", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "保温隔热防腐工程", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "楼地面工程", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "墙柱面工程", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "天棚工程", 1, 1, 1, 5, DataFontJL);

                    //第二行表格数据
                    sring = "土石方工程,桩与地基基础工程,砌筑工程,砼及钢筋工程,木结构工程,金属结构工程,屋面防水工程,防腐隔热保温工程,楼地面工程,墙柱面工程,天棚工程".Split(',');
                    // The names just above repeat the general-method list, including 防腐隔热保温工程. The
                    // loop moves Gcdata to the item cost node.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "分部分项和单价措施经济指标");
                    }
                    pdfCommon.AddToCell(NewTableJL, "分项造价（元）", 1, 2, 1, 5, DataFontJL);
                    // The roofing and insulation items widened: 9 + 4 = 13.
                    writeline(sring, "屋面防水工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "分项造价", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "单方造价(元 / m2)", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "屋面防水工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "单方造价", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "占总造价比例 % ", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "屋面防水工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableJL, DataFontJL);

                    //第三行表格标题
                    pdfCommon.AddToCell(NewTableJL, "分部分项和单价措施项目工程", 1, 2, 1, 5, DataFontJL);
                    // Third header row, again 6 + 2 + 2 + 3 = 13.
                    pdfCommon.AddToCell(NewTableJL, "门窗工程", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "油漆涂料裱糊工程", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "其他装饰工程", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "脚手架工程", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "垂直运输工程", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "模板工程", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "混凝土运输及泵送工程", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "大型机械设备基础安拆及进退场费", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "材料二次运输", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "成品保护工程", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "其他", 1, 1, 1, 5, DataFontJL);

                    //第三行表格数据
                    sring = "门窗工程,油漆涂料裱糊工程,其他装饰工程,脚手架工程,垂直运输工程,模板工程,混凝土运输及泵送工程,大型机械设备基础安拆及进退场费,材料二次运输,成品保护工程,其它".Split(',');
                    // The list just above ends with 其它; no lookup comes before this row.
                    pdfCommon.AddToCell(NewTableJL, "分项造价（元）", 1, 2, 1, 5, DataFontJL);
                    // Reads the same 分部分项和单价措施经济指标 node as the second block.
                    writeline(sring, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "分项造价", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "单方造价(元 / m2)", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "单方造价", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "占总造价比例 % ", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    #endregion

                    #region 土建工程量指标

                    #region 每平方米建筑面积主要工程量指标

                    // Moves Gcdata to 主要工程量指标.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "主要工程量指标");
                    }
                    // Label over 6 rows for the two quantity headers.
                    pdfCommon.AddToCell(NewTableJL, "每平方米建筑面积主要工程量指标", 6, 1, 1, 5, DataFontJL);

                    pdfCommon.AddToCell(NewTableJL, "项目名称", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "土石方挖方(m3)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "土石方填方(m3)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "桩基础(m3)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "桩基础(m)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "砌体(m3)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "砼基础(m3)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "砼柱(m3)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "砼梁(m3)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "砼墙(m3)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "砼楼板(m3)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "砼其他(m3)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "钢筋(t)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "金属结构(t)", 1, 1, 1, 5, DataFontJL);

                    // Thirteen names; 桩基础m is the length column.
                    sring = "土石方挖方,土石方填方,桩基础,桩基础m,砌体,砼基础,砼柱,砼梁,砼墙,砼楼板,砼其他,钢筋,金属结构".Split(',');
                    pdfCommon.AddToCell(NewTableJL, "总工程量", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "总工程量", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "百方指标", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "百方指标", Gcdata, pdfCommon, NewTableJL, DataFontJL);

                    //第二行表格标题
                    pdfCommon.AddToCell(NewTableJL, "项目名称", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "屋面(m2)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "楼地面(m2)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "内墙装饰(m2)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "外墙装饰(m2)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "门(m2)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "窗(m2)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "基础模板(m2)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "柱模板(m2)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "梁模板(m2))", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "砼墙模板(m2)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "楼板模板(m2)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "其他模板(m2)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "外墙脚手架(m2)", 1, 1, 1, 5, DataFontJL);

                    //第二行表格数据
                    sring = "屋面,楼地面,内墙装饰,外墙装饰,门,窗,基础模板,柱模板,梁模板,砼墙模板,楼板模板,其他模板,外墙脚手架".Split(',');
                    // The list just above matches the thirteen headers one to one.
                    pdfCommon.AddToCell(NewTableJL, "总工程量", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "总工程量", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "百方指标", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "百方指标", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    #endregion

                    #region 每平方米建筑面积主要工料指标
                    // Moves Gcdata to 主要工料指标.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "主要工料指标");
                    }
                    // 3-row label for the materials.
                    pdfCommon.AddToCell(NewTableJL, "每平方米建筑面积主要工料指标", 3, 1, 1, 5, DataFontJL);

                    pdfCommon.AddToCell(NewTableJL, "项目名称", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "人工费（元)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "商品砼(m3)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "钢筋(t)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "水泥(t)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "砂(m3)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "石(m3)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "木材(m3)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "砌块(m3)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "砖(千块)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "胶合板(m2)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "地板砖(m2)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "墙面砖(m2)", 1, 2, 1, 5, DataFontJL);

                    //第二行表格数据
                    sring = "人工,商品砼,钢筋,水泥,砂,石,木材,砌块m3,砖,胶合板,地板砖,墙面砖".Split(',');
                    // 墙面砖 is widened in the call below, giving 11 + 2 = 13.
                    pdfCommon.AddToCell(NewTableJL, "总工料量", 1, 2, 1, 5, DataFontJL);
                    // Materials totals from the 主要工料指标 node.
                    writeline(sring, "墙面砖", "", "", "", "", "", "", "", "", "总工料量", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "百方指标", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "墙面砖", "", "", "", "", "", "", "", "", "百方指标", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    #endregion

                    #region 软件信息
                    //创建报告内容模块
                    float[] NewTableWidth2 = { 9f, 9f };
                    // Footer from NewTableJL5, now one width.
                    PdfPTable NewTable2 = pdfCommon.CreatePDFTable(NewTableJL5);
                    string mc = "";
                    string Vcode = "";
                    string no = "";
                    foreach (QingBiaoData qtxx in xm.QtxxList)
                    {
                        if (qtxx.DicData["Key"] == "软件名称")
                        {
                            mc = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "版本号")
                        {
                            Vcode = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "软件测评合格编号")
                        {
                            string[] arr = qtxx.DicData["Value"].Split('*');
                            foreach (string sd in arr)
                            {
                                if (sd.Contains("A"))
                                {
                                    no = sd;
                                    break;
                                }
                            }
                        }
                    }
                    // Software name and version joined directly, then the number and 号.
                    string span = "软件名称及版本号：" + mc + Vcode + "                   软件测评合格编号：" + no + "号";
                    pdfCommon.AddCellNoBoard(NewTable2, span, DataFontJL, 1, 1);
                    // Main table before the footer.
                    pdfCommon.AddInSection(NewTableJL, NewsectionJL);
                    pdfCommon.AddInSection(NewTable2, NewsectionJL);
                    #endregion

                    #region 新页面
                    // Page break closing the section.
                    NewsectionJL.NewPage();
                    #endregion
                    #endregion
                }
                #endregion

                #region 安装
                // Simple-method installation: the same 8 + 6 row grid as the general-method
                // installation table, with 税金 in its lookup list.
                if (dt == "安装工程")
                {
                    #region 安装经济指标
                    // Same section title as the general-method installation table.
                    Section NewsectionJL = pdfCommon.CreateSection("建筑安装工程造价经济指标分析表", 1, chap);
                    //报告标题
                    Paragraph paraJL = new Paragraph("建筑安装工程造价经济指标分析表（简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    //报告标题居中
                    paraJL.Alignment = Element.ALIGN_CENTER;
                    NewsectionJL.Add(paraJL);
                    Paragraph NewParaJL = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    NewParaJL.Alignment = Element.ALIGN_LEFT;
                    NewsectionJL.Add(NewParaJL);
                    float[] NewTableWidthsJL = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    PdfPTable NewTableJL = pdfCommon.CreatePDFTable(NewTableWidthsJL);
                    // Content font for every cell.
                    Font DataFontJL = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // Label over 8 rows.
                    pdfCommon.AddToCell(NewTableJL, "工程经济指标", 8, 1, 1, 5, DataFontJL);

                    //第一行表格标题
                    pdfCommon.AddToCell(NewTableJL, "项目名称", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "工程总造价", 1, 1, 1, 5, DataFontJL);
                    // Five-column first group without 税前项目费.
                    float[] NewTableJL5 = { 2f, 2f, 2f, 2f, 2f };
                    PdfPTable NewTable511 = pdfCommon.CreatePDFTable(NewTableJL5);
                    pdfCommon.AddToCell(NewTable511, "其中1", 1, 5, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable511, "分部分项和单价措施项目工程费", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable511, "总价措施项目费", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable511, "其他项目费", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable511, "规费", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable511, "增值税", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, NewTable511, 1, 5);

                    //第一行表格数据
                    NewTableJL5 = new float[] { 2f, 2f, 2f, 2f, 2f };
                    // Second group on rebound variables.
                    NewTable511 = pdfCommon.CreatePDFTable(NewTableJL5);
                    pdfCommon.AddToCell(NewTable511, "其中2", 1, 5, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable511, "\n\n人工费\n\n\n", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable511, "材料(设备)费", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable511, "\n\n机械费\n\n\n", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable511, "\n\n管理费\n\n\n", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable511, "\n\n利润\n\n\n", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, NewTable511, 1, 5);

                    // One width for the safety group, reused by the footer.
                    NewTableJL5 = new float[] { 2f };
                    NewTable511 = pdfCommon.CreatePDFTable(NewTableJL5);
                    pdfCommon.AddToCell(NewTable511, "其中3", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable511, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, NewTable511, 1, 2);
                    // Twelve names with 税金 sixth; no 税前项目费.
                    string[] sring = { "工程总造价", "分部分项和单价措施项目工程费", "总价措施项目费", "其他项目费", "规费", "税金", "人工费", "材料设备费", "机械费", "管理费", "利润", "其中安全防护文明施工措施费" };
                    QingBiaoData Gcdata = null;
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "单位工程经济指标");
                        string mname = Gcdata.Children.Count.ToString();
                    }
                    pdfCommon.AddToCell(NewTableJL, "金额(元)", 1, 2, 1, 5, DataFontJL);
                    // The safety fee is widened: 11 + 2 = 13.
                    writeline(sring, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "金额", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "单方造价(元 / m2)", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "单方造价", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "占总造价比例 % ", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableJL, DataFontJL);

                    //第二行表格标题
                    pdfCommon.AddToCell(NewTableJL, "分部分项和单价措施项目工程", 1, 2, 1, 5, DataFontJL);
                    // 电气 one column and six items two columns each: 1 + 12 = 13.
                    pdfCommon.AddToCell(NewTableJL, "电气", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "给排水", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "消防", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "楼宇智能", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "通风空调", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "燃气", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "其他", 1, 2, 1, 5, DataFontJL);

                    //第二行表格数据
                    sring = "电气,给排水,消防,楼宇智能,通风空调,燃气,其他".Split(',');
                    // Moves Gcdata to the item cost node for the seven disciplines.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "分部分项和单价措施经济指标");
                    }
                    pdfCommon.AddToCell(NewTableJL, "分项造价（元）", 1, 2, 1, 5, DataFontJL);
                    // Six widened slots, so 电气 is the only one-column cell.
                    writeline(sring, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "分项造价", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "单方造价(元 / m2)", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "单方造价", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "占总造价比例 % ", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    // Moves Gcdata to 各项工料指标.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "各项工料指标");
                    }
                    // Label over 6 rows.
                    pdfCommon.AddToCell(NewTableJL, "各项工料指标", 6, 1, 1, 5, DataFontJL);

                    pdfCommon.AddToCell(NewTableJL, "项目名称", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "电线(m)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "电缆(m)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "电视线(m)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "电话线(m)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "网络线(m)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "信号线(m)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "电线管(m)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "灯具(套)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "开关(个)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "插座(个)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "电视插座(个)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "电话插座(个)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "网络插座(个)", 1, 1, 1, 5, DataFontJL);

                    // Thirteen one-column names.
                    sring = "电线,电缆,电视线,电话线,网络线,信号线,电线管,灯具,开关,插座,电视插座,电话插座,网络插座".Split(',');
                    pdfCommon.AddToCell(NewTableJL, "工程量）", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "工程量", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "平米用量", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "平米用量", Gcdata, pdfCommon, NewTableJL, DataFontJL);

                    pdfCommon.AddToCell(NewTableJL, "项目名称", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "探测器(个)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "喷头(个)", 1, 1, 1, 5, DataFontJL);
                    // 室内消火栓 spans two columns.
                    pdfCommon.AddToCell(NewTableJL, "室内消火栓(套)", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "消防水管(m)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "空调水管(m)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "给水管(m)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "排水管(m)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "燃气管道(m)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "卫生洁具(套)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "风管(m2)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "风口(个)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "风机盘管(台)", 1, 1, 1, 5, DataFontJL);

                    // Twelve names, ending with 风机盘管.
                    sring = "探测器,喷头,室内消火栓,消防水管,空调水管,给水管,排水管,燃气管道,卫生洁具,风管,风口,风机盘管".Split(',');
                    pdfCommon.AddToCell(NewTableJL, "工程量）", 1, 2, 1, 5, DataFontJL);
                    // 室内消火栓 widened: 11 + 2 = 13.
                    writeline(sring, "室内消火栓", "", "", "", "", "", "", "", "", "工程量", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "平米用量", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "室内消火栓", "", "", "", "", "", "", "", "", "平米用量", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    #endregion

                    #region 软件信息
                    //创建报告内容模块
                    float[] NewTableWidth2 = { 9f, 9f };
                    // Footer from NewTableJL5, now one width.
                    PdfPTable NewTable2 = pdfCommon.CreatePDFTable(NewTableJL5);
                    string mc = "";
                    string Vcode = "";
                    string no = "";
                    foreach (QingBiaoData qtxx in xm.QtxxList)
                    {
                        if (qtxx.DicData["Key"] == "软件名称")
                        {
                            mc = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "版本号")
                        {
                            Vcode = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "软件测评合格编号")
                        {
                            string[] arr = qtxx.DicData["Value"].Split('*');
                            foreach (string sd in arr)
                            {
                                if (sd.Contains("A"))
                                {
                                    no = sd;
                                    break;
                                }
                            }
                        }
                    }
                    // Same footer text pattern.
                    string span = "软件名称及版本号：" + mc + Vcode + "                   软件测评合格编号：" + no + "号";
                    pdfCommon.AddCellNoBoard(NewTable2, span, DataFontJL, 1, 1);
                    // Main table first.
                    pdfCommon.AddInSection(NewTableJL, NewsectionJL);
                    pdfCommon.AddInSection(NewTable2, NewsectionJL);
                    #endregion

                    #region 新页面
                    // Page break closing the section.
                    NewsectionJL.NewPage();
                    #endregion

                }
                #endregion

                #region 市政
                // Simple-method municipal road table, with labels of 8, 3 and 3 rows as in the
                // general-method version.
                if (dt == "市政工程")
                {
                    #region 市政经济指标
                    #region 新页面
                    pdfCommon.NewPage(1);
                    #endregion
                    Section NewsectionJL = pdfCommon.CreateSection("市政道路工程造价经济指标分析表", 1, chap);
                    //报告标题
                    Paragraph paraJL = new Paragraph("市政道路工程造价经济指标分析表（简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    //报告标题居中
                    paraJL.Alignment = Element.ALIGN_CENTER;
                    NewsectionJL.Add(paraJL);
                    Paragraph NewParaJL = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    NewParaJL.Alignment = Element.ALIGN_LEFT;
                    NewsectionJL.Add(NewParaJL);
                    float[] NewTableWidthsJL = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    PdfPTable NewTableJL = pdfCommon.CreatePDFTable(NewTableWidthsJL);
                    Font DataFontJL = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // Label over 8 rows.
                    pdfCommon.AddToCell(NewTableJL, "工\n程\n经\n济\n指\n标", 8, 1, 1, 5, DataFontJL);

                    //第一行表格标题
                    pdfCommon.AddToCell(NewTableJL, "项目名称", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "工程总造价", 1, 1, 1, 5, DataFontJL);
                    // Six-column first group with 税前项目费.
                    float[] NewTableJL6 = { 2f, 2f, 2f, 2f, 2f, 2f };
                    PdfPTable NewTable61 = pdfCommon.CreatePDFTable(NewTableJL6);
                    pdfCommon.AddToCell(NewTable61, "其中1", 1, 6, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable61, "分部分项和单价措施项目工程费", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable61, "总价措施项目费", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable61, "其他项目费", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable61, "税前项目费", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable61, "规费", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable61, "增值税", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, NewTable61, 1, 6);

                    //第一行表格数据
                    float[] NewTableJL5 = { 2f, 2f, 2f, 2f, 2f };
                    PdfPTable NewTable511 = pdfCommon.CreatePDFTable(NewTableJL5);
                    pdfCommon.AddToCell(NewTable511, "其中2", 1, 5, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable511, "\n\n人工费\n\n\n", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable511, "\n\n材料费\n\n\n", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable511, "\n\n机械费\n\n\n", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable511, "\n\n管理费\n\n\n", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTable511, "\n\n利润\n\n\n", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, NewTable511, 1, 5);

                    // One-width array for the safety group, reused by the footer.
                    float[] NewTableJL1 = { 2f };
                    PdfPTable NewTableJL11 = pdfCommon.CreatePDFTable(NewTableJL1);
                    pdfCommon.AddToCell(NewTableJL11, "其中3", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL11, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, NewTableJL11, 1, 1);
                    // 税金 replaces 增值税 as the seventh lookup name.
                    string[] sring = { "工程总造价", "分部分项和单价措施项目工程费", "总价措施项目费", "其他项目费", "税前项目费", "规费", "税金", "人工费", "材料费", "机械费", "管理费", "利润", "其中安全防护文明施工措施费" };
                    QingBiaoData Gcdata = null;
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "单位工程经济指标");
                        string mname = Gcdata.Children.Count.ToString();
                    }
                    pdfCommon.AddToCell(NewTableJL, "金额(元)", 1, 2, 1, 5, DataFontJL);
                    // Thirteen one-column cells.
                    writeline(sring, "", "", "", "", "", "", "", "", "", "金额", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "单方造价(元 / m2)", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "单方造价", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "占总造价比例 % ", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableJL, DataFontJL);

                    //第二行表格标题
                    pdfCommon.AddToCell(NewTableJL, "分部分项工程", 1, 2, 1, 5, DataFontJL);
                    // Header spans 6 + 3 × 2 + 1 = 13.
                    pdfCommon.AddToCell(NewTableJL, "土石方工程", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "道路工程", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "管网工程", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "交通设施", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "路灯", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "施工护栏", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "大型机械进退场及安拆费", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "施工排水、降水", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "筑岛、便道、便桥", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "其他工程", 1, 1, 1, 5, DataFontJL);

                    //第二行表格数据
                    sring = "土石方工程,道路工程,管网工程,交通设施,路灯,施工护栏,大型机械进退场及安拆费,施工排水降水,筑岛便道便桥,其他工程".Split(',');
                    // Moves Gcdata to the item cost node.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "分部分项和单价措施经济指标");
                    }
                    pdfCommon.AddToCell(NewTableJL, "分项造价（元）", 1, 2, 1, 5, DataFontJL);
                    // Three widened measure items: 7 + 6 = 13.
                    writeline(sring, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "分项造价", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "单方造价(元 / m2)", 1, 2, 1, 5, DataFontJL);
                    // The per-area row asks for 造价.
                    writeline(sring, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "造价", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "占总造价比例 % ", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    // Moves Gcdata to 每公里主要工程量指标.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "每公里主要工程量指标");
                    }
                    // 3-row label.
                    pdfCommon.AddToCell(NewTableJL, "每公里主要工程量指标", 3, 1, 1, 5, DataFontJL);

                    pdfCommon.AddToCell(NewTableJL, "项目名称", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "土石方挖方(m3)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "土石方填方(m3)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "道路面层(m2)", 1, 1, 1, 5, DataFontJL);
                    // From 人行道 on, five two-column items: 3 + 10 = 13.
                    pdfCommon.AddToCell(NewTableJL, "人行道(m2)", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "桥梁面积(m2)", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "隧道长度(m)", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "排水主管道铺设(m", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "给水、燃气主管道铺设(m)", 1, 2, 1, 5, DataFontJL);

                    // Eight names, ending with 给水燃气管道铺设.
                    sring = "土石方挖方,土石方填方,道路面层,人行道,桥梁面积,隧道长度,排水主管道铺设,给水燃气管道铺设".Split(',');
                    pdfCommon.AddToCell(NewTableJL, "总工程量", 1, 2, 1, 5, DataFontJL);
                    // Five widened slots.
                    writeline(sring, "人行道", "桥梁面积", "隧道长度", "排水主管道铺设", "给水燃气管道铺设", "", "", "", "", "总工程量", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "公里指标", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "人行道", "桥梁面积", "隧道长度", "排水主管道铺设", "给水燃气管道铺设", "", "", "", "", "公里指标", Gcdata, pdfCommon, NewTableJL, DataFontJL);

                    // Moves Gcdata to 每公里主要工料指标.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "每公里主要工料指标");
                    }
                    // 3-row label.
                    pdfCommon.AddToCell(NewTableJL, "每公里主要工料指标", 3, 1, 1, 5, DataFontJL);

                    pdfCommon.AddToCell(NewTableJL, "项目名称", 1, 2, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "人工费(元)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "普通钢筋(t)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "预应力钢筋(t)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "水泥混凝土(m3)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "沥青混凝土(m3)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "普通沥青(t)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "改性沥青(t)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "水泥(t)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "砾石(m3)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "碎石(m3)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "砂(m3)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "片石(m3)", 1, 1, 1, 5, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "排水管(m)", 1, 1, 1, 5, DataFontJL);

                    // Thirteen one-column names.
                    sring = "人工,普通钢筋,预应力钢筋,水泥混凝土,沥青混凝土,普通沥青,改性沥青,水泥,砾石,碎石,砂,片石,排水管".Split(',');
                    pdfCommon.AddToCell(NewTableJL, "总工料量", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "总工料量", Gcdata, pdfCommon, NewTableJL, DataFontJL);
                    pdfCommon.AddToCell(NewTableJL, "公里指标", 1, 2, 1, 5, DataFontJL);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "公里指标", Gcdata, pdfCommon, NewTableJL, DataFontJL);

                    #endregion

                    #region 软件信息
                    //创建报告内容模块
                    float[] NewTableWidth2 = { 9f, 9f };
                    // Footer from NewTableJL1, one width.
                    PdfPTable NewTable2 = pdfCommon.CreatePDFTable(NewTableJL1);

                    string mc = "";
                    string Vcode = "";
                    string no = "";
                    foreach (QingBiaoData qtxx in xm.QtxxList)
                    {
                        if (qtxx.DicData["Key"] == "软件名称")
                        {
                            mc = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "版本号")
                        {
                            Vcode = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "软件测评合格编号")
                        {
                            string[] arr = qtxx.DicData["Value"].Split('*');
                            foreach (string sd in arr)
                            {
                                if (sd.Contains("A"))
                                {
                                    no = sd;
                                    break;
                                }
                            }
                        }
                    }
                    // Same footer text pattern.
                    string span = "软件名称及版本号：" + mc + Vcode + "                   软件测评合格编号：" + no + "号";
                    pdfCommon.AddCellNoBoard(NewTable2, span, DataFontJL, 1, 1);
                    pdfCommon.AddInSection(NewTableJL, NewsectionJL);
                    pdfCommon.AddInSection(NewTable2, NewsectionJL);
                    #endregion

                    #region 新页面
                    // Page break closing the section.
                    NewsectionJL.NewPage();
                    #endregion

                }
                #endregion

                #region 园林
                // Simple-method landscaping table: labels of 8, 3 and 3 rows and headers of two
                // and three columns, as in the general-method version.
                if (dt == "园林工程")
                {
                    #region 园林经济指标
                    #region 新页面
                    pdfCommon.NewPage(1);
                    #endregion

                    Section NewsectionYL = pdfCommon.CreateSection("园林绿化工程造价经济指标分析表", 1, chap);
                    //报告标题
                    Paragraph paraYL = new Paragraph("园林绿化工程造价经济指标分析表（简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    //报告标题居中
                    paraYL.Alignment = Element.ALIGN_CENTER;
                    NewsectionYL.Add(paraYL);
                    Paragraph NewParaYL = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    NewParaYL.Alignment = Element.ALIGN_LEFT;
                    NewsectionYL.Add(NewParaYL);
                    float[] NewTableWidthsYL = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    PdfPTable NewTableYL = pdfCommon.CreatePDFTable(NewTableWidthsYL);
                    Font HeaderFontYL = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // Label over 8 rows.
                    pdfCommon.AddToCell(NewTableYL, "工\n程\n经\n济\n指\n标", 8, 1, 1, 5, HeaderFontYL);

                    //第一行表格标题
                    pdfCommon.AddToCell(NewTableYL, "项目名称", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "工程总造价", 1, 1, 1, 5, HeaderFontYL);
                    // Six-column first group.
                    float[] NewTableYL6 = { 2f, 2f, 2f, 2f, 2f, 2f };
                    PdfPTable NewTable61 = pdfCommon.CreatePDFTable(NewTableYL6);
                    pdfCommon.AddToCell(NewTable61, "其中1", 1, 6, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable61, "分部分项和单价措施项目工程费", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable61, "总价措施项目费", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable61, "其他项目费", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable61, "税前项目费", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable61, "规费", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable61, "增值税", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, NewTable61, 1, 6);

                    //第一行表格数据
                    NewTableYL6 = new float[] { 2f, 2f, 2f, 2f, 2f };
                    // NewTableYL6 was rebound just above to five widths for the second group.
                    PdfPTable NewTable511 = pdfCommon.CreatePDFTable(NewTableYL6);
                    pdfCommon.AddToCell(NewTable511, "其中2", 1, 5, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable511, "\n\n人工费\n\n\n", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable511, "\n\n材料费\n\n\n", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable511, "\n\n机械费\n\n\n", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable511, "\n\n管理费\n\n\n", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable511, "\n\n利润\n\n\n", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, NewTable511, 1, 5);

                    // Rebound to one width; the footer uses it.
                    NewTableYL6 = new float[] { 2f };
                    NewTable511 = pdfCommon.CreatePDFTable(NewTableYL6);
                    pdfCommon.AddToCell(NewTable511, "其中3", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTable511, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, NewTable511, 1, 1);
                    // 税金 seventh in the lookup list.
                    string[] sring = { "工程总造价", "分部分项和单价措施项目工程费", "总价措施项目费", "其他项目费", "税前项目费", "规费", "税金", "人工费", "材料费", "机械费", "管理费", "利润", "其中安全防护文明施工措施费" };
                    QingBiaoData Gcdata = null;
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "单位工程经济指标");
                        string mname = Gcdata.Children.Count.ToString();
                    }
                    pdfCommon.AddToCell(NewTableYL, "金额(元)", 1, 2, 1, 5, HeaderFontYL);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "金额", Gcdata, pdfCommon, NewTableYL, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "单方造价(元 / m2)", 1, 2, 1, 5, HeaderFontYL);
                    // The per-area row asks for 造价.
                    writeline(sring, "", "", "", "", "", "", "", "", "", "造价", Gcdata, pdfCommon, NewTableYL, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "占总造价比例 % ", 1, 2, 1, 5, HeaderFontYL);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableYL, HeaderFontYL);

                    //第二行表格标题
                    pdfCommon.AddToCell(NewTableYL, "分部分项和单价措施项目工程", 1, 2, 1, 5, HeaderFontYL);
                    // Spans 2 + 2 + 3 + 3 + 3 = 13.
                    pdfCommon.AddToCell(NewTableYL, "绿化种植", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "土石方工程", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "亭（廊）工程", 1, 3, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "园路园桥", 1, 3, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "其他（小品、桌椅等）", 1, 3, 1, 5, HeaderFontYL);

                    //第二行表格数据
                    sring = "绿化种植,土石方工程,亭廊工程,园路园桥,其他".Split(',');
                    // Moves Gcdata to the item cost node.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "分部分项和单价措施经济指标");
                    }
                    pdfCommon.AddToCell(NewTableYL, "分项造价（元）", 1, 2, 1, 5, HeaderFontYL);
                    // Slots one and two widen to two columns, slots seven to nine to three.
                    writeline(sring, "绿化种植", "土石方工程", "", "", "", "", "亭廊工程", "园路园桥", "其他", "分项造价", Gcdata, pdfCommon, NewTableYL, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "单方造价(元 / m2)", 1, 2, 1, 5, HeaderFontYL);
                    // Per-area row, figure 造价.
                    writeline(sring, "绿化种植", "土石方工程", "", "", "", "", "亭廊工程", "园路园桥", "其他", "造价", Gcdata, pdfCommon, NewTableYL, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "占总造价比例 % ", 1, 2, 1, 5, HeaderFontYL);
                    writeline(sring, "绿化种植", "土石方工程", "", "", "", "", "亭廊工程", "园路园桥", "其他", "占总造价比例", Gcdata, pdfCommon, NewTableYL, HeaderFontYL);
                    // Moves Gcdata to 每平方主要工程量指标.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "每平方主要工程量指标");
                    }
                    // 3-row label.
                    pdfCommon.AddToCell(NewTableYL, "每平方主要工程量指标", 3, 1, 1, 5, HeaderFontYL);

                    pdfCommon.AddToCell(NewTableYL, "项目名称", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "乔木、棕榈科植物（株", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "孤植灌木（株）（含花卉、竹类等）", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "片植灌木（m2）（含花卉、水生、攀缘植物等）", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "草坪(m2)", 1, 1, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "园路（m2", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "园桥（m2）", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "挖填土石方量（m3）", 1, 2, 1, 5, HeaderFontYL);

                    // Seven names; 草坪 is the only one-column item.
                    sring = "乔木,孤植灌木,片植灌木,草坪,园路,园桥,挖填土石方量".Split(',');
                    pdfCommon.AddToCell(NewTableYL, "工程量", 1, 2, 1, 5, HeaderFontYL);
                    // Six widened slots: 6 × 2 + 1 = 13.
                    writeline(sring, "乔木", "孤植灌木", "片植灌木", "园路", "园桥", "挖填土石方量", "", "", "", "工程量", Gcdata, pdfCommon, NewTableYL, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "平方米指标", 1, 2, 1, 5, HeaderFontYL);
                    writeline(sring, "乔木", "孤植灌木", "片植灌木", "园路", "园桥", "挖填土石方量", "", "", "", "平方米指标", Gcdata, pdfCommon, NewTableYL, HeaderFontYL);
                    // Moves Gcdata to 每平方主要工料指标.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "每平方主要工料指标");
                    }
                    // 3-row label.
                    pdfCommon.AddToCell(NewTableYL, "每平方主要工料指标", 3, 1, 1, 5, HeaderFontYL);

                    pdfCommon.AddToCell(NewTableYL, "项目名称", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "人工费(元)", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "园林景观项目商品砼（m3）", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "园林景观项目木材（m3）", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "园林景观项目砌块（千块）", 1, 3, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "园林景观项目地面砖（m2", 1, 2, 1, 5, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "园林景观项目石材（m2）", 1, 2, 1, 5, HeaderFontYL);

                    // Six names, with 人工费 first.
                    sring = "人工费,园林景观项目商品砼,园林景观项目木材,园林景观项目砌块,园林景观项目地面砖,园林景观项目石材".Split(',');
                    pdfCommon.AddToCell(NewTableYL, "总工料量", 1, 2, 1, 5, HeaderFontYL);
                    // Five two-column items and 砌块 in slot seven: 10 + 3 = 13.
                    writeline(sring, "人工费", "园林景观项目商品砼", "园林景观项目木材", "园林景观项目地面砖", "园林景观项目石材", "", "园林景观项目砌块", "", "", "总工料量", Gcdata, pdfCommon, NewTableYL, HeaderFontYL);
                    pdfCommon.AddToCell(NewTableYL, "平米指标", 1, 2, 1, 5, HeaderFontYL);
                    // The label reads 平米指标; the figure requested is 平方指标.
                    writeline(sring, "人工费", "园林景观项目商品砼", "园林景观项目木材", "园林景观项目地面砖", "园林景观项目石材", "", "园林景观项目砌块", "", "", "平方指标", Gcdata, pdfCommon, NewTableYL, HeaderFontYL);
                    #endregion

                    #region 软件信息
                    //创建报告内容模块
                    float[] NewTableWidth2 = { 9f, 9f };
                    // Footer from NewTableYL6, now one width.
                    PdfPTable NewTable2 = pdfCommon.CreatePDFTable(NewTableYL6);
                    string mc = "";
                    string Vcode = "";
                    string no = "";
                    foreach (QingBiaoData qtxx in xm.QtxxList)
                    {
                        if (qtxx.DicData["Key"] == "软件名称")
                        {
                            mc = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "版本号")
                        {
                            Vcode = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "软件测评合格编号")
                        {
                            string[] arr = qtxx.DicData["Value"].Split('*');
                            foreach (string sd in arr)
                            {
                                if (sd.Contains("A"))
                                {
                                    no = sd;
                                    break;
                                }
                            }
                        }
                    }
                    // Same footer text pattern.
                    string span = "软件名称及版本号：" + mc + Vcode + "                   软件测评合格编号：" + no + "号";
                    pdfCommon.AddCellNoBoard(NewTable2, span, HeaderFontYL, 1, 1);
                    pdfCommon.AddInSection(NewTableYL, NewsectionYL);
                    pdfCommon.AddInSection(NewTable2, NewsectionYL);
                    #endregion

                    #region 新页面
                    // Page break closing the section.
                    NewsectionYL.NewPage();
                    #endregion

                }
                #endregion

                #region 市政2014
                // Simple-method 2014 municipal table: labels of 12, 3 and 6 rows, with the 单价措施
                // block reading the 分部分项 node.
                if (dt == "市政工程_2014")
                {
                    #region 市政经济指标
                    #region 新页面
                    pdfCommon.NewPage(1);
                    #endregion
                    Section NewsectionS = pdfCommon.CreateSection("市政道路工程造价经济指标分析表", 1, chap);
                    //报告标题
                    Paragraph paraS = new Paragraph("市政道路工程造价经济指标分析表（简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    //报告标题居中
                    paraS.Alignment = Element.ALIGN_CENTER;
                    NewsectionS.Add(paraS);
                    Paragraph NewParaS = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    NewParaS.Alignment = Element.ALIGN_LEFT;
                    NewsectionS.Add(NewParaS);
                    float[] NewTableWidthsS = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    PdfPTable NewTableS = pdfCommon.CreatePDFTable(NewTableWidthsS);
                    Font HeaderFontS = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // Label over 12 rows.
                    pdfCommon.AddToCell(NewTableS, "工\n程\n经\n济\n指\n标", 12, 1, 1, 5, HeaderFontS);

                    //第一行表格标题
                    pdfCommon.AddToCell(NewTableS, "项目名称", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "工程总造价", 1, 1, 1, 5, HeaderFontS);
                    // Six-column first group.
                    float[] NewTableS6 = { 2f, 2f, 2f, 2f, 2f, 2f };
                    PdfPTable NewTable61 = pdfCommon.CreatePDFTable(NewTableS6);
                    pdfCommon.AddToCell(NewTable61, "其中1", 1, 6, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable61, "分部分项和单价措施项目工程费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable61, "总价措施项目费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable61, "其他项目费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable61, "税前项目费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable61, "规费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable61, "增值税", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, NewTable61, 1, 6);

                    //第一行表格数据
                    float[] NewTableS5 = { 2f, 2f, 2f, 2f, 2f };
                    PdfPTable NewTable511 = pdfCommon.CreatePDFTable(NewTableS5);
                    pdfCommon.AddToCell(NewTable511, "其中2", 1, 5, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "\n\n人工费\n\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "\n\n材料费\n\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "\n\n机械费\n\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "\n\n管理费\n\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "\n\n利润\n\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, NewTable511, 1, 5);

                    float[] NewTableS1 = { 2f };
                    PdfPTable NewTableS11 = pdfCommon.CreatePDFTable(NewTableS1);
                    pdfCommon.AddToCell(NewTableS11, "其中3", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS11, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, NewTableS11, 1, 1);
                    // 税金 seventh.
                    string[] sring = { "工程总造价", "分部分项和单价措施项目工程费", "总价措施项目费", "其他项目费", "税前项目费", "规费", "税金", "人工费", "材料费", "机械费", "管理费", "利润", "其中安全防护文明施工措施费" };
                    QingBiaoData Gcdata = null;
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "单位工程经济指标");
                        string mname = Gcdata.Children.Count.ToString();
                    }
                    pdfCommon.AddToCell(NewTableS, "金额(元)", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "金额", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "单方造价(元 / m2)", 1, 2, 1, 5, HeaderFontS);
                    // The per-area row asks for 造价.
                    writeline(sring, "", "", "", "", "", "", "", "", "", "造价", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "占总造价比例 % ", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableS, HeaderFontS);

                    //第二行表格标题
                    pdfCommon.AddToCell(NewTableS, "分部分项\n项目工程", 1, 2, 1, 5, HeaderFontS);
                    // Spans 2 + 2 + 3 + 2 + 2 + 2 = 13.
                    pdfCommon.AddToCell(NewTableS, "土石方工程", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "道路工程", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "管网工程", 1, 3, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "交通设施", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "桥涵", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "其他工程", 1, 2, 1, 5, HeaderFontS);

                    //第二行表格数据
                    sring = "土石方工程,道路工程,管网工程,交通设施,桥涵,其他工程".Split(',');
                    // Moves Gcdata to the item cost node, which the measures block also reads.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "分部分项和单价措施经济指标");
                    }
                    pdfCommon.AddToCell(NewTableS, "分项造价（元）", 1, 2, 1, 5, HeaderFontS);
                    // 管网工程 in slot seven for three columns.
                    writeline(sring, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "管网工程", "", "", "分项造价", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "单方造价(元 / m2)", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "管网工程", "", "", "造价", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "占总造价比例 % ", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "管网工程", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableS, HeaderFontS);

                    // Measures header with no new lookup before its rows.
                    pdfCommon.AddToCell(NewTableS, "单价措施\n项目工程", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "脚手架", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "施工护栏", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "大型机械进退场及安拆费", 1, 3, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "施工排水、降水", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "筑岛围堰", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "便道、便桥", 1, 2, 1, 5, HeaderFontS);

                    //第二行表格数据
                    sring = "脚手架,施工护栏,大型机械进退场及安拆费,施工排水降水,筑岛围堰,便道便桥".Split(',');
                    pdfCommon.AddToCell(NewTableS, "分项造价（元）", 1, 2, 1, 5, HeaderFontS);
                    // 大型机械进退场及安拆费 in slot seven for three columns.
                    writeline(sring, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "大型机械进退场及安拆费", "", "", "分项造价", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "造价(元/公里)", 1, 2, 1, 5, HeaderFontS);
                    // Per-kilometre row, figure 造价.
                    writeline(sring, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "大型机械进退场及安拆费", "", "", "造价", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "占总造价比例 % ", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "大型机械进退场及安拆费", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableS, HeaderFontS);

                    // Moves Gcdata to 每公里主要工程量指标.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "每公里主要工程量指标");
                    }
                    // 3-row label.
                    pdfCommon.AddToCell(NewTableS, "每公里主要工程量指标", 3, 1, 1, 5, HeaderFontS);

                    pdfCommon.AddToCell(NewTableS, "项目名称", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "土石方挖方(m3)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "土石方填方(m3)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "水泥砼面层(m2)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "沥青砼面层(m2)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "水泥稳定层(m2)", 1, 1, 1, 5, HeaderFontS);
                    // 碎石(级配)层 and the three items after it take two columns: 5 + 8 = 13.
                    pdfCommon.AddToCell(NewTableS, "碎石(级配)层(m2)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "人行道(m2)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "排水主管道铺设(m)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "给水、燃气主管道铺设(m)", 1, 2, 1, 5, HeaderFontS);

                    // Nine names.
                    sring = "土石方挖方,土石方填方,水泥砼面层,沥青砼面层,水泥稳定层,碎石级配层,人行道,排水主管道铺设,给水燃气主管道铺设".Split(',');
                    pdfCommon.AddToCell(NewTableS, "总工程量", 1, 2, 1, 5, HeaderFontS);
                    // Four widened slots.
                    writeline(sring, "人行道", "碎石级配层", "给水燃气主管道铺设", "排水主管道铺设", "", "", "", "", "", "总工程量", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "公里指标", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "人行道", "碎石级配层", "给水燃气主管道铺设", "排水主管道铺设", "", "", "", "", "", "公里指标", Gcdata, pdfCommon, NewTableS, HeaderFontS);

                    // Moves Gcdata to 每公里主要工料指标.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "每公里主要工料指标");
                    }
                    // Label over 6 rows.
                    pdfCommon.AddToCell(NewTableS, "每公里主要工料指标", 6, 1, 1, 5, HeaderFontS);

                    pdfCommon.AddToCell(NewTableS, "项目名称", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "人工费(元)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "普通钢筋(t)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "水泥混凝土(m3)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "沥青混凝土(m3)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "普通沥青(t)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "改性沥青(t)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "碎石(m3)", 1, 2, 1, 5, HeaderFontS);

                    sring = "人工,普通钢筋,水泥混凝土,沥青混凝土,普通沥青,改性沥青,碎石".Split(',');
                    pdfCommon.AddToCell(NewTableS, "总工料量", 1, 2, 1, 5, HeaderFontS);
                    // Six widened materials, 人工 in one column.
                    writeline(sring, "水泥混凝土", "沥青混凝土", "普通沥青", "改性沥青", "普通钢筋", "碎石", "", "", "", "总工料量", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "公里指标", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "水泥混凝土", "沥青混凝土", "普通沥青", "改性沥青", "普通钢筋", "碎石", "", "", "", "公里指标", Gcdata, pdfCommon, NewTableS, HeaderFontS);

                    pdfCommon.AddToCell(NewTableS, "项目名称", 1, 2, 1, 5, HeaderFontS);
                    // 砾石 one column, six items of two.
                    pdfCommon.AddToCell(NewTableS, "砾石(m3)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "砂砾石(m3)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "砂(m3)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "片石(m3)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "人行道砖(m2)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "排水管(m)", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "给水、燃气管(m)", 1, 2, 1, 5, HeaderFontS);

                    sring = "砾石,砂砾石,砂,片石,人行道砖,排水管,给水燃气管".Split(',');
                    pdfCommon.AddToCell(NewTableS, "总工料量", 1, 2, 1, 5, HeaderFontS);
                    // Six widened slots: 1 + 12 = 13.
                    writeline(sring, "砂砾石", "砂", "片石", "人行道砖", "排水管", "给水燃气管", "", "", "", "总工料量", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    pdfCommon.AddToCell(NewTableS, "公里指标", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "砂砾石", "砂", "片石", "人行道砖", "排水管", "给水燃气管", "", "", "", "公里指标", Gcdata, pdfCommon, NewTableS, HeaderFontS);
                    #endregion

                    #region 软件信息
                    //创建报告内容模块
                    float[] NewTableWidth2 = { 9f, 9f };
                    // Footer from NewTableS1, one width.
                    PdfPTable NewTable2 = pdfCommon.CreatePDFTable(NewTableS1);
                    string mc = "";
                    string Vcode = "";
                    string no = "";
                    foreach (QingBiaoData qtxx in xm.QtxxList)
                    {
                        if (qtxx.DicData["Key"] == "软件名称")
                        {
                            mc = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "版本号")
                        {
                            Vcode = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "软件测评合格编号")
                        {
                            string[] arr = qtxx.DicData["Value"].Split('*');
                            foreach (string sd in arr)
                            {
                                if (sd.Contains("A"))
                                {
                                    no = sd;
                                    break;
                                }
                            }
                        }
                    }
                    // Same footer text pattern.
                    string span = "软件名称及版本号：" + mc + Vcode + "                   软件测评合格编号：" + no + "号";
                    pdfCommon.AddCellNoBoard(NewTable2, span, HeaderFontS, 1, 1);
                    pdfCommon.AddInSection(NewTableS, NewsectionS);
                    pdfCommon.AddInSection(NewTable2, NewsectionS);
                    #endregion

                    #region 新页面
                    // Page break closing the section.
                    NewsectionS.NewPage();
                    #endregion

                }
                #endregion

                #region 安装2015
                // Simple-method 2015 installation table: 8 cost rows and 6 quantity rows, with 消防水
                // and 消防电 kept apart.
                if (dt == "安装工程_2015")
                {
                    #region 安装经济指标
                    #region 新页面
                    pdfCommon.NewPage(1);
                    #endregion
                    Section NewsectionNzj = pdfCommon.CreateSection("安装工程造价经济指标分析表（2015版)", 1, chap);
                    //报告标题
                    Paragraph paraNzj = new Paragraph("安装工程造价经济指标分析表（2015版)（简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    //报告标题居中
                    paraNzj.Alignment = Element.ALIGN_CENTER;
                    NewsectionNzj.Add(paraNzj);
                    Paragraph NewParaNzj = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    NewParaNzj.Alignment = Element.ALIGN_LEFT;
                    NewsectionNzj.Add(NewParaNzj);
                    float[] NewTableWidthsNzj = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    PdfPTable NewTableNzj = pdfCommon.CreatePDFTable(NewTableWidthsNzj);
                    Font HeaderFontS = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // Label over 8 rows.
                    pdfCommon.AddToCell(NewTableNzj, "工程经济指标", 8, 1, 1, 5, HeaderFontS);

                    //第一行表格标题
                    pdfCommon.AddToCell(NewTableNzj, "项目名称", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "工程总造价", 1, 1, 1, 5, HeaderFontS);
                    // Five-column first group without 税前项目费.
                    float[] NewTableNzj5 = { 2f, 2f, 2f, 2f, 2f };
                    PdfPTable NewTable511 = pdfCommon.CreatePDFTable(NewTableNzj5);
                    pdfCommon.AddToCell(NewTable511, "其中1", 1, 5, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "分部分项和单价措施项目工程费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "总价措施项目费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "其他项目费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "规费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "增值税", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, NewTable511, 1, 5);

                    //第一行表格数据
                    NewTableNzj5 = new float[] { 2f, 2f, 2f, 2f, 2f };
                    NewTable511 = pdfCommon.CreatePDFTable(NewTableNzj5);
                    pdfCommon.AddToCell(NewTable511, "其中2", 1, 5, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "\n\n人工费\n\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "材料(设备)费", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "\n\n机械费\n\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "\n\n管理费\n\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "\n\n利润\n\n\n", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, NewTable511, 1, 5);

                    // Two-column safety group whose cells each span both columns; placed with span
                    // 2.
                    NewTableNzj5 = new float[] { 2f, 2f };
                    NewTable511 = pdfCommon.CreatePDFTable(NewTableNzj5);
                    pdfCommon.AddToCell(NewTable511, "\n\n其中3\n\n", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTable511, "安全防护文明施工措施费", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, NewTable511, 1, 2);
                    // Twelve names with 税金 sixth.
                    string[] sring = { "工程总造价", "分部分项和单价措施项目工程费", "总价措施项目费", "其他项目费", "规费", "税金", "人工费", "材料设备费", "机械费", "管理费", "利润", "其中安全防护文明施工措施费" };
                    QingBiaoData Gcdata = null;
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "单位工程经济指标");
                        string mname = Gcdata.Children.Count.ToString();
                    }
                    pdfCommon.AddToCell(NewTableNzj, "金额(元)", 1, 2, 1, 5, HeaderFontS);
                    // The safety fee is widened: 11 + 2 = 13.
                    writeline(sring, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "金额", Gcdata, pdfCommon, NewTableNzj, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "单方造价(元 / m2)", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "单方造价", Gcdata, pdfCommon, NewTableNzj, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "占总造价比例 % ", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableNzj, HeaderFontS);

                    //第二行表格标题
                    pdfCommon.AddToCell(NewTableNzj, "分部分项和单价措施项目工程", 1, 2, 1, 5, HeaderFontS);
                    // Spans 1 + 2 + 1 + 1 + 2 + 2 + 2 + 2 = 13.
                    pdfCommon.AddToCell(NewTableNzj, "电气", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "给排水", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "消防水", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "消防电", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "楼宇智能", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "通风空调", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "燃气", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "其他", 1, 2, 1, 5, HeaderFontS);

                    //第二行表格数据
                    sring = "电气,给排水,消防水,消防电,楼宇智能,通风空调,燃气,其他".Split(',');
                    // Moves Gcdata to the item cost node.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        Gcdata = GetChild(gcdata, "分部分项和单价措施经济指标");
                    }
                    pdfCommon.AddToCell(NewTableNzj, "分项造价（元）", 1, 2, 1, 5, HeaderFontS);
                    // Five widened slots: 3 + 10 = 13.
                    writeline(sring, "给排水", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "分项造价", Gcdata, pdfCommon, NewTableNzj, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "单方造价(元 / m2)", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "给排水", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "单方造价", Gcdata, pdfCommon, NewTableNzj, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "占总造价比例 % ", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "给排水", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "占总造价比例", Gcdata, pdfCommon, NewTableNzj, HeaderFontS);

                    // Quantity rows read the 主要工程量指标 child.
                    foreach (QingBiaoData gcdata in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jzs))
                    {
                        // The last Jzs entry's node is kept.
                        Gcdata = GetChild(gcdata, "主要工程量指标");
                    }
                    // Label over 6 rows.
                    pdfCommon.AddToCell(NewTableNzj, "工程量指标", 6, 1, 1, 5, HeaderFontS);

                    pdfCommon.AddToCell(NewTableNzj, "项目名称", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "电线(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "电缆(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "电视线(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "电话线(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "网络线(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "信号线(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "电线管(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "灯具(套)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "开关(个)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "插座(个)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "电视插座(个)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "电话插座(个)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "网络插座(个)", 1, 1, 1, 5, HeaderFontS);

                    sring = "电线,电缆,电视线,电话线,网络线,信号线,电线管,灯具,开关,插座,电视插座,电话插座,网络插座".Split(',');
                    pdfCommon.AddToCell(NewTableNzj, "工程量）", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "工程量", Gcdata, pdfCommon, NewTableNzj, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "平米用量", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "", "", "", "", "", "", "", "", "", "平米用量", Gcdata, pdfCommon, NewTableNzj, HeaderFontS);

                    pdfCommon.AddToCell(NewTableNzj, "项目名称", 1, 2, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "探测器(个)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "喷头(个)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "室内消火栓(套)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "消防水管(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "空调水管(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "给水管(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "排水管(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "燃气管道(m)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "卫生洁具(套)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "风管(m2)", 1, 1, 1, 5, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "风口(个)", 1, 1, 1, 5, HeaderFontS);
                    // 制冷主机 spans two columns.
                    pdfCommon.AddToCell(NewTableNzj, "制冷主机(台)", 1, 2, 1, 5, HeaderFontS);

                    // Twelve names, ending with 制冷主机.
                    sring = "探测器,喷头,室内消火栓,消防水管,空调水管,给水管,排水管,燃气管道,卫生洁具,风管,风口,制冷主机".Split(',');
                    pdfCommon.AddToCell(NewTableNzj, "工程量）", 1, 2, 1, 5, HeaderFontS);
                    // 制冷主机 widened: 11 + 2 = 13.
                    writeline(sring, "制冷主机", "", "", "", "", "", "", "", "", "工程量", Gcdata, pdfCommon, NewTableNzj, HeaderFontS);
                    pdfCommon.AddToCell(NewTableNzj, "平米用量", 1, 2, 1, 5, HeaderFontS);
                    writeline(sring, "制冷主机", "", "", "", "", "", "", "", "", "平米用量", Gcdata, pdfCommon, NewTableNzj, HeaderFontS);
                    #endregion

                    #region 软件信息
                    //创建报告内容模块
                    float[] NewTableWidth2 = { 9f, 9f };
                    // Footer from an inline one-width array.
                    PdfPTable NewTable2 = pdfCommon.CreatePDFTable(new float[] { 2f });
                    string mc = "";
                    string Vcode = "";
                    string no = "";
                    foreach (QingBiaoData qtxx in xm.QtxxList)
                    {
                        if (qtxx.DicData["Key"] == "软件名称")
                        {
                            mc = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "版本号")
                        {
                            Vcode = qtxx.DicData["Value"];
                        }
                        else if (qtxx.DicData["Key"] == "软件测评合格编号")
                        {
                            string[] arr = qtxx.DicData["Value"].Split('*');
                            foreach (string sd in arr)
                            {
                                if (sd.Contains("A"))
                                {
                                    no = sd;
                                    break;
                                }
                            }
                        }
                    }
                    // Same footer text pattern.
                    string span = "软件名称及版本号：" + mc + Vcode + "                   软件测评合格编号：" + no + "号";
                    pdfCommon.AddCellNoBoard(NewTable2, span, HeaderFontS, 1, 1);
                    pdfCommon.AddInSection(NewTableNzj, NewsectionNzj);
                    pdfCommon.AddInSection(NewTable2, NewsectionNzj);
                    #endregion

                    #region 新页面
                    // Page break closing the last branch's section.
                    NewsectionNzj.NewPage();
                    #endregion

                }
                #endregion
            }
            #endregion
        }
        #endregion
    }
}
