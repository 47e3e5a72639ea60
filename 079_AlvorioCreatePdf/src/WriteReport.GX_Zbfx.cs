/*
 * Builds one unit project's economic-indicator table into the PDF chapter. Two strings taken from
 * the Dwgc choose the layout. Qdgf, read from gc.DicData, selects the 2016一般 group or the 2016简易
 * group. Tzld, the Mc of the last grandchild under the decimal entries of gc.ListQtxmEx, selects
 * one of six project-type layouts inside that group. Each layout opens a section under chap, adds
 * a centred title and a spacer, then fills one PdfPTable row by row: header cells come from
 * pdfCommon.AddToCell, and figure cells come from writeline, which is fed a node that GetChild
 * finds under those same decimal entries. The header and figure rows are sized so that their
 * column spans add up to the table width, and the finished table goes into the section before
 * Section.NewPage.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Linq;
using DataBaseInterFace;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
        #region 经济指标分析生成
        /// <summary>
        /// Entry point for the indicator chapter of one Dwgc. Only gc, chap, report and pdfCommon
        /// drive the output here. When Qdgf or Tzld matches no branch, the method adds no section
        /// and no table; only the first pdfCommon.NewPage(1) call takes effect.
        /// </summary>
        public static void WriteZbfx_GX(DataBaseInterFace.Model.XmData xm, DataBaseInterFace.Model.Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // This call comes before any branch test, so it runs even when the strings below match
            // nothing and no table follows.
            pdfCommon.NewPage(1);
            // A missing key gives an empty string, which equals neither "2016一般" nor "2016简易". In
            // that case both groups are skipped and the method ends after the NewPage call.
            string Qdgf = gc.DicData.ContainsKey("Qdgf") ? gc.DicData["Qdgf"] : "";

            // Tzld starts empty. If no decimal entry has any children it stays "", and no
            // project-type branch in either group runs.
            string Tzld = "";
            // Only entries whose DataType is EnumDataType.Decimal are scanned. Every later
            // GetChild loop uses the same filter, so the layout choice and the data nodes come
            // from the same entries.
            foreach (var child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
            {
                // Each grandchild overwrites Tzld, so the last child of the last decimal entry
                // decides. With decimal entries A (children 土建工程) and B (children 安装工程), the loops
                // end with 安装工程.
                foreach (var grandChild in child.Children)
                {
                    // Branches compare Mc exactly. "安装工程_2015" and "市政工程_2014" therefore pick
                    // their own layouts rather than the plain 安装工程 or 市政工程 ones.
                    Tzld = grandChild.Mc;
                }
            }
            // In this group the table titles say 一般计税法, and the tax key in the first-level key
            // lists is 增值税. The 2016简易 group below uses 税金 as that key.
            if (Qdgf == "2016一般")
            {
                // Layout for 土建工程. It uses a 16-column table: a 12-row cost block, a 6-row
                // quantity block and a 3-row material block, each headed by its own first-column
                // label.
                if (Tzld == "土建工程")
                {
                    //土建工程造价经济指标分析表
                    pdfCommon.NewPage(1);
                    // The section text passed here is shorter than the printed heading. The
                    // paragraph below carries the full title, including the tax method.
                    Section subCatPart = pdfCommon.CreateSection("土建工程造价经济指标分析表", 1, chap);
                    // The title style comes from report.ReportTitle, so styling changes made to
                    // the Report flow in without edits here.
                    Paragraph paraTitle = new Paragraph("建筑装饰装修工程造价经济指标分析表（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    paraTitle.Alignment = Element.ALIGN_CENTER;
                    // Title and spacer are added to the section before the table, so they print
                    // above it.
                    subCatPart.Add(paraTitle);
                    //添加表格
                    Paragraph aTitle1 = new Paragraph("\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    // This newline-only paragraph, in fixed 9pt 宋体 black, acts as vertical space
                    // between title and table. Its font does not follow report styling.
                    aTitle1.Alignment = Element.ALIGN_LEFT;
                    subCatPart.Add(aTitle1);

                    // Sixteen equal relative widths. Each row added later must fill 16 columns,
                    // including the first column that a row-spanning group label holds.
                    float[] widths1 = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    // Cells added to this table flow left to right and wrap at 16 columns. A row
                    // that comes up short or long would shift every later cell.
                    iTextSharp.text.pdf.PdfPTable table = pdfCommon.CreatePDFTable(widths1);
                    // One content font serves header and figure cells alike in this layout.
                    Font fontH1 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // The vertical label, one character per line, uses the two numbers as row span
                    // 12 and column span 1. Twelve equals the block's rows: 1 header row, 3 figure
                    // rows, then two parts of 1 header plus 3 figure rows each (1+3+4+4).
                    pdfCommon.AddToCell(table, "工\n程\n经\n济\n指\n标", 12, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // This blank two-column cell heads the label column. The later 金额, 单方造价 and
                    // 占总造价比例 labels are also two wide, so they sit under it.
                    pdfCommon.AddToCell(table, "", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // The 工程总造价 header takes one column. The first row now holds 1+2+1 = 4
                    // columns.
                    pdfCommon.AddToCell(table, "工程总造价", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);

                    // A nested six-column table carries the 其中1 caption over six cost names. The
                    // outer row sees it as a single cell.
                    float[] widths3 = { 2f, 2f, 2f, 2f, 2f, 2f };
                    iTextSharp.text.pdf.PdfPTable table3 = pdfCommon.CreatePDFTable(widths3);
                    // The caption spans all six nested columns. The nested table therefore has two
                    // rows: the caption, then one name per column.
                    pdfCommon.AddToCell(table3, "其中1", 1, 6, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table3, "分部分项和单价措施项目工程费", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table3, "总价措施项目费", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table3, "其他项目费", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // 税前项目费 appears in the 土建, 市政 and 园林 layouts but not in the 安装 ones. That is
                    // why those layouts use five-column 其中1 tables.
                    pdfCommon.AddToCell(table3, "税前项目费", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table3, "规费", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table3, "增值税", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // The nested table is placed with column span 6, bringing the first row to 4+6
                    // = 10 columns.
                    pdfCommon.AddToCell(table, table3, 1, 6);
                    float[] widths5 = { 2f, 2f, 2f, 2f, 2f };
                    // table3 is reassigned for the 其中2 group. The six-column table is already held
                    // by the outer row's cell.
                    table3 = pdfCommon.CreatePDFTable(widths5);
                    pdfCommon.AddToCell(table3, "其中2", 1, 5, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // Leading and trailing newlines make these name cells taller than the 其中1
                    // names. The height comes from the text itself.
                    pdfCommon.AddToCell(table3, "\n\n人工费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table3, "\n\n材料费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table3, "\n\n机械费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table3, "\n\n管理费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table3, "\n\n利润\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // Column span 5 brings the first row to 15 columns.
                    pdfCommon.AddToCell(table, table3, 1, 5);
                    float[] widths4 = { 2f };
                    // A one-column nested table stacks the 其中3 caption above its single item.
                    table3 = pdfCommon.CreatePDFTable(widths4);
                    pdfCommon.AddToCell(table3, "其中3", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table3, "安全防护文明施工措施费\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);

                    // Span 1 closes the first row at exactly 16 columns: 1+2+1+6+5+1.
                    pdfCommon.AddToCell(table, table3, 1, 1);
                    // These 13 keys follow the header's column order: 工程总造价, the six 其中1 items,
                    // the five 其中2 items and the 其中3 item. This gives one figure cell per header
                    // column.
                    string[] Jd_List_tj = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,增值税,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费".Split(',');
                    // Stays null if gc.ListQtxmEx has no decimal entry, since the loop body then
                    // never runs.
                    DataBaseInterFace.Model.QingBiaoData DwData = null;
                    // Each decimal entry is searched for its 单位工程经济指标 child. The variable keeps
                    // the result from the last entry, so earlier entries' results are discarded.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        DwData = GetChild(childNode, "单位工程经济指标");
                        // Reading Children.Count dereferences the lookup result. A null returned
                        // by GetChild therefore ends the method with an exception before any
                        // figure row is added.
                        int count = DwData.Children.Count;
                    }

                    // The row label spans two columns under the blank header cell. With the first
                    // column still held by the group label, the row is 1+2+13 = 16.
                    pdfCommon.AddToCell(table, "金额(元)", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // Arguments are the key list, twelve name slots, the figure name, the data
                    // node, and the table and font. All slots are empty here, matching the 13
                    // single-column header cells above. The figure name 金额 goes with the row label
                    // just added.
                    writeline(Jd_List_tj, "", "", "", "", "", "", "", "", "", "", "", "", "金额", DwData, pdfCommon, table, fontH1);

                    // Each of the three figure rows re-adds a two-column label before its figures,
                    // so the label column stays aligned.
                    pdfCommon.AddToCell(table, "单方造价(元 / m2)", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // Same keys and node as the 金额 row; only the figure name changes to 单方造价.
                    // Keeping the key list identical keeps the columns under the same headers.
                    writeline(Jd_List_tj, "", "", "", "", "", "", "", "", "", "", "", "", "单方造价", DwData, pdfCommon, table, fontH1);

                    pdfCommon.AddToCell(table, "占总造价比例 % ", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // The third figure row of the block asks for 占总造价比例, completing the 1+3 rows
                    // counted by the group label's span.
                    writeline(Jd_List_tj, "", "", "", "", "", "", "", "", "", "", "", "", "占总造价比例", DwData, pdfCommon, table, fontH1);

                    // Opens the first breakdown part with a two-column label. This header row
                    // holds 11 item names, two of them two wide: 2+9+4 = 15, plus the first
                    // column.
                    pdfCommon.AddToCell(table, "分部分项和单价措施项目工程", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    //二级节点->分部工程费
                    pdfCommon.AddToCell(table, "土石方工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "桩与地基基础工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砌筑工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // 砼及钢筋工程 spans two columns, as does the 保温隔热防腐工程 cell below: 9×1 + 2×2 = 13
                    // columns after the label.
                    pdfCommon.AddToCell(table, "砼及钢筋工程", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "木结构工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "金属结构工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "屋面防水工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // The header text orders its words as 保温隔热防腐工程, while the key list below uses
                    // 防腐隔热保温工程. Only the key string goes to writeline.
                    pdfCommon.AddToCell(table, "保温隔热防腐工程", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "楼地面工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "墙柱面工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // 天棚工程 is the eleventh header, closing this row at 16 columns.
                    pdfCommon.AddToCell(table, "天棚工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);

                    //分部工程填数据
                    string[] FBGC_LIST1_tj = "土石方工程,桩与地基基础工程,砌筑工程,砼及钢筋工程,木结构工程,金属结构工程,屋面防水工程,防腐隔热保温工程,楼地面工程,墙柱面工程,天棚工程".Split(',');
                    // Moves the data node to each decimal entry's 分部分项和单价措施经济指标 child, with the
                    // last entry winning. With no decimal entries, the node from the previous loop
                    // stays in place.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        // 分部工程分项工程
                        DwData = GetChild(childNode, "分部分项和单价措施经济指标");
                    }
                    // Label for the first of three breakdown figure rows. Together with the
                    // header, these make the 4 rows of this part.
                    pdfCommon.AddToCell(table, "分项造价（元）", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // The two filled slots hold exactly the entries whose header cell spans two
                    // columns. The row reaches 16 only if their figure cells are two wide as well:
                    // 9 + 2×2 = 13 after the label.
                    writeline(FBGC_LIST1_tj, "砼及钢筋工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "", "", "", "分项造价", DwData, pdfCommon, table, fontH1);

                    pdfCommon.AddToCell(table, "单方造价(元 / m2)", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // Same wide-entry names as the 分项造价 row; changing one row's slots without the
                    // others would misalign the columns between rows.
                    writeline(FBGC_LIST1_tj, "砼及钢筋工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "", "", "", "单方造价", DwData, pdfCommon, table, fontH1);

                    pdfCommon.AddToCell(table, "占总造价比例 % ", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // The last row of the first breakdown part; the next header starts the second
                    // part.
                    writeline(FBGC_LIST1_tj, "砼及钢筋工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "", "", "", "占总造价比例", DwData, pdfCommon, table, fontH1);

                    //分部工程->分项工程
                    pdfCommon.AddToCell(table, "分部分项和单价措施项目工程", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "门窗工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "油漆涂料裱糊工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "其他装饰工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "脚手架工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "垂直运输工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "模板工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // 混凝土运输及泵送工程 and the next header each span two columns. The row is 9 + 2×2 =
                    // 13 after the label.
                    pdfCommon.AddToCell(table, "混凝土运输及泵送工程", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "大型机械设备基础安拆及进退场费", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "材料二次运输", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "成品保护工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // The header reads 其他, while the key list below ends with 其它. The header
                    // string and the key are separate values.
                    pdfCommon.AddToCell(table, "其他", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);

                    //分项工程填数据
                    string[] FFGC_LIST1_tj = "门窗工程,油漆涂料裱糊工程,其他装饰工程,脚手架工程,垂直运输工程,模板工程,混凝土运输及泵送工程,大型机械设备基础安拆及进退场费,材料二次运输,成品保护工程,其它".Split(',');
                    // No new GetChild loop precedes this part. The node from the 分部分项和单价措施经济指标
                    // lookup serves both breakdown parts.
                    pdfCommon.AddToCell(table, "分项造价（元）", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // The two names are the two-column headers of this part, giving 9 single cells
                    // plus 2 double ones = 13.
                    writeline(FFGC_LIST1_tj, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "", "", "", "分项造价", DwData, pdfCommon, table, fontH1);

                    pdfCommon.AddToCell(table, "单方造价(元 / m2)", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // Same node and key list, now reading 单方造价 for each breakdown item.
                    writeline(FFGC_LIST1_tj, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "", "", "", "单方造价", DwData, pdfCommon, table, fontH1);

                    pdfCommon.AddToCell(table, "占总造价比例 % ", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // Closes the second breakdown part. The 12 rows promised by the vertical label
                    // are now filled: 1+3+1+3+1+3.
                    writeline(FFGC_LIST1_tj, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "", "", "", "占总造价比例", DwData, pdfCommon, table, fontH1);

                    // Switches the node to the 主要工程量指标 child for the two quantity parts that
                    // follow.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        DwData = GetChild(childNode, "主要工程量指标");
                    }

                    //每平方米主要工程量指标
                    pdfCommon.AddToCell(table, "每平方米建筑面积主要工程量指标", 6, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // 项目名称 fills the two-column label slot of the header row; 13 one-column
                    // quantity headers follow.
                    pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "土石方挖方(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "土石方填方(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "桩基础(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // 桩基础 appears twice with different units. The key list tells them apart as 桩基础
                    // and 桩基础m.
                    pdfCommon.AddToCell(table, "桩基础(m)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砌体(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砼基础(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砼柱(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砼梁(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砼墙(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砼楼板(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砼其他(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "钢筋(t)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "金属结构(t)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);

                    //分项工程填数据
                    string[] MPF_LIST_tj = "土石方挖方,土石方填方,桩基础,桩基础m,砌体,砼基础,砼柱,砼梁,砼墙,砼楼板,砼其他,钢筋,金属结构".Split(',');
                    pdfCommon.AddToCell(table, "总工程量", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // All headers in this part are one column wide, so every name slot stays
                    // empty. 总工程量 is the figure shown.
                    writeline(MPF_LIST_tj, "", "", "", "", "", "", "", "", "", "", "", "", "总工程量", DwData, pdfCommon, table, fontH1);

                    pdfCommon.AddToCell(table, "百方指标", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // Second row of the first quantity part, using the 百方指标 figure from the same
                    // node.
                    writeline(MPF_LIST_tj, "", "", "", "", "", "", "", "", "", "", "", "", "百方指标", DwData, pdfCommon, table, fontH1);

                    // Header of the second quantity part. Its 13 single-column items give 2+13 =
                    // 15, plus the spanned first column.
                    pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "屋面(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "楼地面(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "内墙装饰(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "外墙装饰(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "门(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "窗(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "基础模板(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "柱模板(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "梁模板(m2))", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砼墙模板(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "楼板模板(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "其他模板(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "外墙脚手架(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);

                    //分项工程填数据
                    string[] MPF_LIST1_tj = "屋面,楼地面,内墙装饰,外墙装饰,门,窗,基础模板,柱模板,梁模板,砼墙模板,楼板模板,其他模板,外墙脚手架".Split(',');
                    pdfCommon.AddToCell(table, "总工程量", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // Same node as the first quantity part, since no lookup sits between the two
                    // parts.
                    writeline(MPF_LIST1_tj, "", "", "", "", "", "", "", "", "", "", "", "", "总工程量", DwData, pdfCommon, table, fontH1);

                    pdfCommon.AddToCell(table, "百方指标", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // Ends the six rows covered by the quantity label's span.
                    writeline(MPF_LIST1_tj, "", "", "", "", "", "", "", "", "", "", "", "", "百方指标", DwData, pdfCommon, table, fontH1);

                    // Switches the node to the 主要工料指标 child for the material part.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        DwData = GetChild(childNode, "主要工料指标");
                    }
                    //每平方米主要工料指标
                    pdfCommon.AddToCell(table, "每平方米建筑面积主要工料指标", 3, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "人工费（元)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "商品砼(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "钢筋(t)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "水泥(t)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砂(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "石(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "木材(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砌块(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砖(千块)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "胶合板(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "地板砖(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // 墙面砖 is the only two-column header here: 11 + 2 = 13 after the label.
                    pdfCommon.AddToCell(table, "墙面砖(m2)", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);

                    // Keys differ in wording from the headers, for example 人工 against 人工费（元) and
                    // 砌块m3 against 砌块(m3). The key strings are the ones passed to writeline.
                    string[] MPF_LIST2_tj = "人工,商品砼,钢筋,水泥,砂,石,木材,砌块m3,砖,胶合板,地板砖,墙面砖".Split(',');
                    pdfCommon.AddToCell(table, "总工料量", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // 墙面砖 fills the first slot, mirroring its two-column header cell.
                    writeline(MPF_LIST2_tj, "墙面砖", "", "", "", "", "", "", "", "", "", "", "", "总工料量", DwData, pdfCommon, table, fontH1);

                    pdfCommon.AddToCell(table, "百方指标", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // The last figure row of the 土建 table. Group label spans total 12+6+3 = 21
                    // rows.
                    writeline(MPF_LIST2_tj, "墙面砖", "", "", "", "", "", "", "", "", "", "", "", "百方指标", DwData, pdfCommon, table, fontH1);

                    // The table is handed to the section only after all rows are in, so the
                    // section receives it complete.
                    pdfCommon.AddInSection(table, subCatPart);

                    // Requests a page break within the section after the table.
                    subCatPart.NewPage();
                }
                else if (Tzld == "安装工程")
                {
                    // Runs before the section is created, as in the other layouts of this group.
                    pdfCommon.NewPage(1);

                    #region 建筑安装工程造价经济指标分析表
                    // Both this layout and the 2016简易 one use the same section text for 安装工程. Only
                    // the printed title tells the tax method apart.
                    Section subCatPart2 = pdfCommon.CreateSection("建筑安装工程造价经济指标分析表", 1, chap);
                    // Printed heading for the installation table under 一般计税法.
                    Paragraph paraTitle2 = new Paragraph("建筑安装工程造价经济指标分析表（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    paraTitle2.Alignment = Element.ALIGN_CENTER;
                    subCatPart2.Add(paraTitle2);
                    //添加表格
                    Paragraph aTitle2 = new Paragraph("\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    // Spacer paragraph, fixed 9pt 宋体, as in every layout here.
                    aTitle2.Alignment = Element.ALIGN_LEFT;
                    subCatPart2.Add(aTitle2);

                    // 16 equal columns for the installation layout.
                    float[] widths2 = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    // This table's rows must add to 16 columns, as in the 土建 layout.
                    iTextSharp.text.pdf.PdfPTable table2 = pdfCommon.CreatePDFTable(widths2);
                    // One content-font instance serves every cell of this table.
                    Font aTitle2_H = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

                    // The label here is horizontal text, not stacked characters. Its row span 8
                    // covers 1 header row, 3 figure rows, 1 breakdown header and 3 breakdown rows.
                    pdfCommon.AddToCell(table2, "工程经济指标", 8, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // Blank two-column cell heading the label column, as in the other layouts.
                    pdfCommon.AddToCell(table2, "", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // One-column 工程总造价 header; the row holds 1+2+1 = 4 columns so far.
                    pdfCommon.AddToCell(table2, "工程总造价", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);

                    // Five columns, because this layout's 其中1 group has no 税前项目费.
                    float[] widths_4 = { 2f, 2f, 2f, 2f, 2f };
                    iTextSharp.text.pdf.PdfPTable table3_4 = pdfCommon.CreatePDFTable(widths_4);
                    // The caption spans all five nested columns, above the five cost names.
                    pdfCommon.AddToCell(table3_4, "其中1", 1, 5, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table3_4, "分部分项和单价措施项目工程费", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table3_4, "总价措施项目费", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table3_4, "其他项目费", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table3_4, "规费", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table3_4, "增值税", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // Placed with span 5, so the row reaches 4+5 = 9.
                    pdfCommon.AddToCell(table2, table3_4, 1, 5);

                    // A fresh width array and table for 其中2; the 其中1 table is already in its cell.
                    widths_4 = new float[] { 2f, 2f, 2f, 2f, 2f };
                    table3_4 = pdfCommon.CreatePDFTable(widths_4);
                    pdfCommon.AddToCell(table3_4, "其中2", 1, 5, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table3_4, "\n\n人工费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // 材料(设备)费 has no padding newlines, unlike its neighbours in this nested table.
                    pdfCommon.AddToCell(table3_4, "材料(设备)费", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table3_4, "\n\n机械费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table3_4, "\n\n管理费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table3_4, "\n\n利润\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // The row reaches 14 columns after 其中2.
                    pdfCommon.AddToCell(table2, table3_4, 1, 5);

                    widths_4 = new float[] { 2f };
                    table3_4 = pdfCommon.CreatePDFTable(widths_4);
                    // 其中3 caption over its single item in a one-column nested table.
                    pdfCommon.AddToCell(table3_4, "其中3", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table3_4, "安全防护文明施工措施费\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // Span 2, not 1 as in 土建, closes this row at 1+2+1+5+5+2 = 16.
                    pdfCommon.AddToCell(table2, table3_4, 1, 2);

                    // Twelve keys: no 税前项目费, and 材料设备费 in place of 材料费. This matches the headers
                    // of this layout.
                    string[] Jd_List = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,规费,增值税,人工费,材料设备费,机械费,管理费,利润,其中安全防护文明施工措施费".Split(',');

                    // Null until the first matching decimal entry is found.
                    DataBaseInterFace.Model.QingBiaoData Dw_Model = null;

                    // The same decimal filter picks the entries that hold this layout's data.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        // The last decimal entry's 单位工程经济指标 child becomes the node for the three
                        // figure rows.
                        Dw_Model = GetChild(childNode, "单位工程经济指标");
                        int count = Dw_Model.Children.Count;
                    }

                    //一级节点 建安表

                    pdfCommon.AddToCell(table2, "金额(元)", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // Only 其中安全防护文明施工措施费 fills a slot, because it is the one item whose header was
                    // placed two wide: 11 + 2 = 13 after the label.
                    writeline(Jd_List, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "", "", "", "金额", Dw_Model, pdfCommon, table2, aTitle2_H);

                    pdfCommon.AddToCell(table2, "单方造价(元 / m2)", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // The same slot choice repeats on each figure row, keeping the 其中3 column two
                    // wide throughout.
                    writeline(Jd_List, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "", "", "", "单方造价", Dw_Model, pdfCommon, table2, aTitle2_H);

                    pdfCommon.AddToCell(table2, "占总造价比例 % ", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // Third figure row; the first-level part of this table is now 4 rows including
                    // its header.
                    writeline(Jd_List, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "", "", "", "占总造价比例", Dw_Model, pdfCommon, table2, aTitle2_H);

                    //二级节点 建安表
                    pdfCommon.AddToCell(table2, "分部分项和单价措施项目工程", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);

                    // 电气 is one column wide; the six headers after it take two each: 1 + 6×2 = 13.
                    pdfCommon.AddToCell(table2, "电气", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "给排水", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "消防", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "楼宇智能", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "通风空调", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "燃气", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);

                    // 其他 closes the breakdown header row at 16 columns.
                    pdfCommon.AddToCell(table2, "其他", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);

                    // Seven keys in header order.
                    string[] FBGC_List3 = "电气,给排水,消防,楼宇智能,通风空调,燃气,其他".Split(',');

                    // Node moves to the 分部分项和单价措施经济指标 child of the last decimal entry.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        // 分部工程分项工程
                        Dw_Model = GetChild(childNode, "分部分项和单价措施经济指标");
                    }

                    pdfCommon.AddToCell(table2, "分项造价（元）", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // The six names are the two-column headers. 电气 alone stays single, giving the
                    // 13 columns after the label.
                    writeline(FBGC_List3, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "", "", "分项造价", Dw_Model, pdfCommon, table2, aTitle2_H);

                    pdfCommon.AddToCell(table2, "单方造价(元 / m2)", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // Same slots and node, reading 单方造价.
                    writeline(FBGC_List3, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "", "", "单方造价", Dw_Model, pdfCommon, table2, aTitle2_H);

                    pdfCommon.AddToCell(table2, "占总造价比例 % ", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // Closes the 8 rows covered by the 工程经济指标 label.
                    writeline(FBGC_List3, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "", "", "占总造价比例", Dw_Model, pdfCommon, table2, aTitle2_H);

                    // This layout reads its quantities from the 各项工料指标 child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        Dw_Model = GetChild(childNode, "各项工料指标");
                    }
                    //各项工料指标表格
                    pdfCommon.AddToCell(table2, "各项工料指标", 6, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // Two-column 项目名称 slot, then 13 single-column quantity headers.
                    pdfCommon.AddToCell(table2, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "电线(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "电缆(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "电视线(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "电话线(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "网络线(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "信号线(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "电线管(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "灯具(套)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "开关(个)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "插座(个)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "电视插座(个)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "电话插座(个)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "网络插座(个)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);

                    // Thirteen keys for the thirteen single-column headers above, so no name slot
                    // is filled below.
                    string[] FBGC_List5 = "电线,电缆,电视线,电话线,网络线,信号线,电线管,灯具,开关,插座,电视插座,电话插座,网络插座".Split(',');
                    // The row label text differs from the figure name 工程量 passed below. Only the
                    // figure name reaches writeline.
                    pdfCommon.AddToCell(table2, "工程量）", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // Empty slots: every header of this part is one column.
                    writeline(FBGC_List5, "", "", "", "", "", "", "", "", "", "", "", "", "工程量", Dw_Model, pdfCommon, table2, aTitle2_H);

                    pdfCommon.AddToCell(table2, "平米用量", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // 平米用量 row for the same keys and node.
                    writeline(FBGC_List5, "", "", "", "", "", "", "", "", "", "", "", "", "平米用量", Dw_Model, pdfCommon, table2, aTitle2_H);

                    // Header of the second quantity part. Its only two-column item is 室内消火栓: 12 +
                    // 2 = 14? No: 1+1+2+9 = 13 after the label.
                    pdfCommon.AddToCell(table2, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "探测器(个)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "喷头(个)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // The two-column 室内消火栓 cell is matched by the single filled slot in the two
                    // rows below.
                    pdfCommon.AddToCell(table2, "室内消火栓(套)", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "消防水管(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "空调水管(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "给水管(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "排水管(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "燃气管道(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "卫生洁具(套)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "风管(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "风口(个)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "风机盘管(台)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);

                    // Twelve keys for this part's headers, in order.
                    string[] FBGC_List6 = "探测器,喷头,室内消火栓,消防水管,空调水管,给水管,排水管,燃气管道,卫生洁具,风管,风口,风机盘管".Split(',');
                    pdfCommon.AddToCell(table2, "工程量", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // 室内消火栓 in the first slot mirrors its two-column header.
                    writeline(FBGC_List6, "室内消火栓", "", "", "", "", "", "", "", "", "", "", "", "工程量", Dw_Model, pdfCommon, table2, aTitle2_H);

                    pdfCommon.AddToCell(table2, "平米用量", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // The second row of this part closes the 6-row span.
                    writeline(FBGC_List6, "室内消火栓", "", "", "", "", "", "", "", "", "", "", "", "平米用量", Dw_Model, pdfCommon, table2, aTitle2_H);

                    // The finished installation table is placed into its section.
                    pdfCommon.AddInSection(table2, subCatPart2);

                    // Page break within the section after the table.
                    subCatPart2.NewPage();
                    #endregion
                }
                else if (Tzld == "市政工程")
                {
                    #region    1.市政工程造价经济指标分析表
                    // Runs before the 市政 section is created.
                    pdfCommon.NewPage(1);
                    // The section text is shared with the 市政工程_2014 layout; the two layouts differ
                    // in their rows, not in this text.
                    Section subCatPart3 = pdfCommon.CreateSection("市政工程造价经济指标分析表", 1, chap);
                    // Printed heading naming 一般计税法.
                    Paragraph paraTitle3 = new Paragraph("市政工程造价经济指标分析表（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    paraTitle3.Alignment = Element.ALIGN_CENTER;
                    subCatPart3.Add(paraTitle3);
                    //添加表格
                    Paragraph aTitle3 = new Paragraph("\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    // Left-aligned spacer paragraph between title and table.
                    aTitle3.Alignment = Element.ALIGN_LEFT;
                    subCatPart3.Add(aTitle3);

                    // The 市政 table also uses 16 equal columns.
                    float[] widths3_table = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    // Every row below is laid out to total 16 columns.
                    iTextSharp.text.pdf.PdfPTable table3_table = pdfCommon.CreatePDFTable(widths3_table);
                    // A content font is built once and reused for every cell.
                    Font font1 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // Vertical label with row span 8: 1 header, 3 figure rows, and one breakdown
                    // part of 1 header plus 3 rows.
                    pdfCommon.AddToCell(table3_table, "工\n程\n经\n济\n指\n标", 8, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // One-column 工程总造价 header after the blank two-column cell: 4 columns so far.
                    pdfCommon.AddToCell(table3_table, "工程总造价", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);

                    // Six nested columns, because this layout keeps 税前项目费 in 其中1.
                    float[] widths3_4 = { 2f, 2f, 2f, 2f, 2f, 2f };
                    iTextSharp.text.pdf.PdfPTable table3_4_2 = pdfCommon.CreatePDFTable(widths3_4);
                    // The caption spans the six names listed below it.
                    pdfCommon.AddToCell(table3_4_2, "其中1", 1, 6, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "分部分项和单价措施项目工程费", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "总价措施项目费", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "其他项目费", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "税前项目费", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "规费", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "增值税", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    // Placed with span 6, so 10 columns.
                    pdfCommon.AddToCell(table3_table, table3_4_2, 1, 6);

                    // Five columns for 其中2, the same cost items as the 土建 layout.
                    widths3_4 = new float[] { 2f, 2f, 2f, 2f, 2f };
                    table3_4_2 = pdfCommon.CreatePDFTable(widths3_4);
                    pdfCommon.AddToCell(table3_4_2, "其中2", 1, 5, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "\n\n人工费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "\n\n材料费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "\n\n机械费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "\n\n管理费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "\n\n利润\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    // The row reaches 15 after 其中2.
                    pdfCommon.AddToCell(table3_table, table3_4_2, 1, 5);

                    widths3_4 = new float[] { 2f };
                    table3_4_2 = pdfCommon.CreatePDFTable(widths3_4);
                    // Single-column 其中3 caption and item.
                    pdfCommon.AddToCell(table3_4_2, "其中3", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "安全防护文明施工措施费\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    // Span 1 closes the row at 16: 1+2+1+6+5+1.
                    pdfCommon.AddToCell(table3_table, table3_4_2, 1, 1);

                    // Thirteen first-level keys, identical to the 土建 list of this group.
                    string[] Bodies_List = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,增值税,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费".Split(',');

                    // Null unless a decimal entry exists for the loop to read.
                    DataBaseInterFace.Model.QingBiaoData Data3 = null;

                    // Same lookup as the 土建 layout, keeping the last decimal entry's child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        Data3 = GetChild(childNode, "单位工程经济指标");
                        // As in the other layouts, this dereference makes a null lookup result end
                        // the method here.
                        int count = Data3.Children.Count;
                    }

                    //一级节点 市政表

                    pdfCommon.AddToCell(table3_table, "金额(元)", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // All slots empty: the 13 first-level headers are single columns.
                    writeline(Bodies_List, "", "", "", "", "", "", "", "", "", "", "", "", "金额", Data3, pdfCommon, table3_table, font1);

                    pdfCommon.AddToCell(table3_table, "单方造价(元 / m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // 单方造价 row, same keys and node.
                    writeline(Bodies_List, "", "", "", "", "", "", "", "", "", "", "", "", "单方造价", Data3, pdfCommon, table3_table, font1);

                    pdfCommon.AddToCell(table3_table, "占总造价比例 % ", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // 占总造价比例 row, closing the first-level part.
                    writeline(Bodies_List, "", "", "", "", "", "", "", "", "", "", "", "", "占总造价比例", Data3, pdfCommon, table3_table, font1);

                    //二级节点 市政表
                    pdfCommon.AddToCell(table3_table, "分部分项工程", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // The first six breakdown headers are single columns.
                    pdfCommon.AddToCell(table3_table, "土石方工程", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "道路工程", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "管网工程", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "交通设施", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "路灯", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "施工护栏", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    // This header and the next two each span two columns: 7×1 + 3×2 = 13 after the
                    // label.
                    pdfCommon.AddToCell(table3_table, "大型机械进退场及安拆费", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // The header keeps the 、 separator, while the key below drops it (施工排水降水).
                    // Keys and labels are edited separately.
                    pdfCommon.AddToCell(table3_table, "施工排水、降水", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "筑岛、便道、便桥", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // 其他工程 closes the breakdown header at 16.
                    pdfCommon.AddToCell(table3_table, "其他工程", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);

                    // Bodies_List is reused for the ten breakdown keys. The first-level list is no
                    // longer needed once its rows are written.
                    Bodies_List = "土石方工程,道路工程,管网工程,交通设施,路灯,施工护栏,大型机械进退场及安拆费,施工排水降水,筑岛便道便桥,其他工程".Split(',');

                    // Node moves to the 分部分项和单价措施经济指标 child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        // 分部工程分项工程
                        Data3 = GetChild(childNode, "分部分项和单价措施经济指标");
                    }

                    pdfCommon.AddToCell(table3_table, "分项造价（元）", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // The three filled slots name the two-column headers. Their order here need
                    // not follow the list order, as the reversed sequence shows.
                    writeline(Bodies_List, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "", "", "", "分项造价", Data3, pdfCommon, table3_table, font1);

                    pdfCommon.AddToCell(table3_table, "单方造价(元 / m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // The figure name here is 造价, while the row label reads 单方造价.
                    writeline(Bodies_List, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "", "", "", "造价", Data3, pdfCommon, table3_table, font1);

                    pdfCommon.AddToCell(table3_table, "占总造价比例 % ", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // Closes this table's 8-row cost block.
                    writeline(Bodies_List, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "", "", "", "占总造价比例", Data3, pdfCommon, table3_table, font1);

                    // Node moves to the 每公里主要工程量指标 child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        Data3 = GetChild(childNode, "每公里主要工程量指标");
                    }

                    //每公里主要工程量指标
                    pdfCommon.AddToCell(table3_table, "每公里主要工程量指标", 3, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    // Two-column 项目名称 cell; then 3 single and 5 double headers.
                    pdfCommon.AddToCell(table3_table, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "土石方挖方(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "土石方填方(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "道路面层(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    // From 人行道 onward the five headers are two wide: 3 + 5×2 = 13.
                    pdfCommon.AddToCell(table3_table, "人行道(m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "桥梁面积(m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "隧道长度(m)", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "排水主管道铺设(m", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "给水、燃气主管道铺设(m)", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);

                    //分项工程填数据
                    Bodies_List = "土石方挖方,土石方填方,道路面层,人行道,桥梁面积,隧道长度,排水主管道铺设,给水燃气管道铺设".Split(',');
                    pdfCommon.AddToCell(table3_table, "总工程量", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // The five filled slots match the five two-column headers.
                    writeline(Bodies_List, "人行道", "桥梁面积", "隧道长度", "排水主管道铺设", "给水燃气管道铺设", "", "", "", "", "", "", "", "总工程量", Data3, pdfCommon, table3_table, font1);

                    pdfCommon.AddToCell(table3_table, "公里指标", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // Per-kilometre row using the 公里指标 figure.
                    writeline(Bodies_List, "人行道", "桥梁面积", "隧道长度", "排水主管道铺设", "给水燃气管道铺设", "", "", "", "", "", "", "", "公里指标", Data3, pdfCommon, table3_table, font1);

                    // Node moves to the 每公里主要工料指标 child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        Data3 = GetChild(childNode, "每公里主要工料指标");
                    }
                    //每公里主要工料指标
                    pdfCommon.AddToCell(table3_table, "每公里主要工料指标", 3, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    // The material header that follows is 13 single-column cells after this label.
                    pdfCommon.AddToCell(table3_table, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "人工费(元)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "普通钢筋(t)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "预应力钢筋(t)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "水泥混凝土(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "沥青混凝土(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "普通沥青(t)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "改性沥青(t)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "水泥(t)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "砾石(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "碎石(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "砂(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "片石(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "排水管(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);

                    // Thirteen keys in header order, with 人工 for the 人工费(元) header.
                    string[] Data3_List1 = "人工,普通钢筋,预应力钢筋,水泥混凝土,沥青混凝土,普通沥青,改性沥青,水泥,砾石,碎石,砂,片石,排水管".Split(',');
                    pdfCommon.AddToCell(table3_table, "总工料量", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // Empty slots: no material header here is wider than one column.
                    writeline(Data3_List1, "", "", "", "", "", "", "", "", "", "", "", "", "总工料量", Data3, pdfCommon, table3_table, font1);

                    pdfCommon.AddToCell(table3_table, "公里指标", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // The final row of the 市政 table.
                    writeline(Data3_List1, "", "", "", "", "", "", "", "", "", "", "", "", "公里指标", Data3, pdfCommon, table3_table, font1);

                    // The table is handed to the 市政 section.
                    pdfCommon.AddInSection(table3_table, subCatPart3);

                    // Page break within the section after the table.
                    subCatPart3.NewPage();

                    #endregion
                }
                else if (Tzld == "园林工程")
                {
                    #region 园林绿化工程
                    //园林工程造价经济指标分析表
                    pdfCommon.NewPage(1);
                    // Section for the 园林 layout. The printed title below is longer and names 仿古建筑
                    // as well.
                    Section subCatPart2 = pdfCommon.CreateSection("园林工程造价经济指标分析表", 1, chap);
                    // Printed heading with 一般计税法.
                    Paragraph paraTitle2 = new Paragraph("园林绿化及仿古建筑工程造价经济指标分析表（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    paraTitle2.Alignment = Element.ALIGN_CENTER;
                    subCatPart2.Add(paraTitle2);
                    //添加表格
                    Paragraph aTitle2 = new Paragraph("\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    // Spacer paragraph under the title.
                    aTitle2.Alignment = Element.ALIGN_LEFT;
                    subCatPart2.Add(aTitle2);

                    // Sixteen equal columns.
                    float[] widths_table = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    // Rows below use spans of 1, 2 and 3, all summing to 16.
                    iTextSharp.text.pdf.PdfPTable table_table = pdfCommon.CreatePDFTable(widths_table);
                    // One content font for every cell.
                    Font font_table = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // Row span 8: 1 header, 3 figure rows, 1 breakdown header and 3 breakdown
                    // rows.
                    pdfCommon.AddToCell(table_table, "工\n程\n经\n济\n指\n标", 8, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // This layout's 工程总造价 header carries its unit in the text.
                    pdfCommon.AddToCell(table_table, "工程总造价(元)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);

                    // Six-column 其中1 table, including 税前项目费.
                    float[] widths_table_4 = { 2f, 2f, 2f, 2f, 2f, 2f };
                    iTextSharp.text.pdf.PdfPTable table_table_4 = pdfCommon.CreatePDFTable(widths_table_4);
                    // The caption spans six nested columns.
                    pdfCommon.AddToCell(table_table_4, "其中1", 1, 6, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "分部分项和单价措施项目工程费", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "总价措施项目费", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "其他项目费", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "税前项目费", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "规费", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "增值税", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // The first row reaches 10 columns.
                    pdfCommon.AddToCell(table_table, table_table_4, 1, 6);

                    // A five-column 其中2 table replaces the reference; the earlier one stays in its
                    // cell.
                    widths_table_4 = new float[] { 2f, 2f, 2f, 2f, 2f };
                    table_table_4 = pdfCommon.CreatePDFTable(widths_table_4);
                    pdfCommon.AddToCell(table_table_4, "其中2", 1, 5, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "\n\n人工费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "\n\n材料费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "\n\n机械费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "\n\n管理费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "\n\n利润\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // The first row reaches 15.
                    pdfCommon.AddToCell(table_table, table_table_4, 1, 5);

                    // One-column 其中3 table.
                    widths_table_4 = new float[] { 2f };
                    table_table_4 = pdfCommon.CreatePDFTable(widths_table_4);
                    pdfCommon.AddToCell(table_table_4, "其中3", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "安全防护文明施工措施费\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // The first row closes at 16.
                    pdfCommon.AddToCell(table_table, table_table_4, 1, 1);

                    // Thirteen first-level keys, identical to the 土建 and 市政 lists of this group.
                    string[] Bodies_Garden = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,增值税,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费".Split(',');

                    // Null until the lookup below assigns it.
                    DataBaseInterFace.Model.QingBiaoData Dw_Garden = null;

                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        // The last decimal entry's 单位工程经济指标 child feeds the three figure rows.
                        Dw_Garden = GetChild(childNode, "单位工程经济指标");
                        int count = Dw_Garden.Children.Count;
                    }

                    // 一级节点

                    pdfCommon.AddToCell(table_table, "金额(元)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // No slots are filled: all 13 first-level headers are one column.
                    writeline(Bodies_Garden, "", "", "", "", "", "", "", "", "", "", "", "", "金额", Dw_Garden, pdfCommon, table_table, font_table);

                    pdfCommon.AddToCell(table_table, "单方造价(元 / m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // The figure name is 造价 under the 单方造价 row label.
                    writeline(Bodies_Garden, "", "", "", "", "", "", "", "", "", "", "", "", "造价", Dw_Garden, pdfCommon, table_table, font_table);

                    pdfCommon.AddToCell(table_table, "占总造价比例 % ", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // Closes the first-level part.
                    writeline(Bodies_Garden, "", "", "", "", "", "", "", "", "", "", "", "", "占总造价比例", Dw_Garden, pdfCommon, table_table, font_table);

                    //二级节点
                    pdfCommon.AddToCell(table_table, "分部分项和单价措施项目工程", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);

                    // The five breakdown headers use spans 2, 2, 3, 3, 3, totalling 13 after the
                    // label.
                    pdfCommon.AddToCell(table_table, "绿化种植", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "土石方工程", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // The first of three three-column headers.
                    pdfCommon.AddToCell(table_table, "亭（廊）工程", 1, 3, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "园路园桥", 1, 3, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // 其他（小品、桌椅等） closes the row at 16.
                    pdfCommon.AddToCell(table_table, "其他（小品、桌椅等）", 1, 3, 1, Element.ALIGN_MIDDLE, font_table, null);

                    // Five keys in header order. The bracketed notes of the headers are not part
                    // of the keys.
                    string[] Data3_List = "绿化种植,土石方工程,亭廊工程,园路园桥,其他".Split(',');

                    // Node moves to the 分部分项和单价措施经济指标 child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        // 分部工程分项工程
                        Dw_Garden = GetChild(childNode, "分部分项和单价措施经济指标");
                    }

                    pdfCommon.AddToCell(table_table, "分项造价（元）", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // Slots 1–2 hold the two-column names, slots 3–7 stay empty, and slots 8–10
                    // hold the three-column names. The slot position tracks header width:
                    // 2+2+3+3+3 = 13.
                    writeline(Data3_List, "绿化种植", "土石方工程", "", "", "", "", "", "亭廊工程", "园路园桥", "其他", "", "", "分项造价", Dw_Garden, pdfCommon, table_table, font_table);

                    pdfCommon.AddToCell(table_table, "单方造价(元 / m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // The figure name is 造价 here as well.
                    writeline(Data3_List, "绿化种植", "土石方工程", "", "", "", "", "", "亭廊工程", "园路园桥", "其他", "", "", "造价", Dw_Garden, pdfCommon, table_table, font_table);

                    pdfCommon.AddToCell(table_table, "占总造价比例 % ", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // Closes the 8 rows of this table's cost block.
                    writeline(Data3_List, "绿化种植", "土石方工程", "", "", "", "", "", "亭廊工程", "园路园桥", "其他", "", "", "占总造价比例", Dw_Garden, pdfCommon, table_table, font_table);

                    // Node moves to the 每平方主要工程量指标 child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        Dw_Garden = GetChild(childNode, "每平方主要工程量指标");
                    }

                    //每平方米主要工程量指标
                    pdfCommon.AddToCell(table_table, "每平方主要工程量指标", 3, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // After 项目名称, six headers are two wide and 草坪 one: 6×2 + 1 = 13.
                    pdfCommon.AddToCell(table_table, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "乔木、棕榈科植物（株", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "孤植灌木（株）（含花卉、竹类等）", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "片植灌木（m2）（含花卉、水生、攀缘植物等）", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // 草坪 is the only single-column header, so it is the only key absent from the
                    // slots below.
                    pdfCommon.AddToCell(table_table, "草坪(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "园路（m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "园桥（m2）", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "挖填土石方量（m3）", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);

                    //分项工程填数据
                    Bodies_Garden = "乔木,孤植灌木,片植灌木,草坪,园路,园桥,挖填土石方量".Split(',');
                    pdfCommon.AddToCell(table_table, "工程量", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // Six filled slots, one for each two-column header.
                    writeline(Bodies_Garden, "乔木", "孤植灌木", "片植灌木", "园路", "园桥", "挖填土石方量", "", "", "", "", "", "", "工程量", Dw_Garden, pdfCommon, table_table, font_table);

                    pdfCommon.AddToCell(table_table, "平方米指标", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // 平方米指标 row, same slots.
                    writeline(Bodies_Garden, "乔木", "孤植灌木", "片植灌木", "园路", "园桥", "挖填土石方量", "", "", "", "", "", "", "平方米指标", Dw_Garden, pdfCommon, table_table, font_table);

                    // Node moves to the 每平方主要工料指标 child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        Dw_Garden = GetChild(childNode, "每平方主要工料指标");
                    }
                    //每平方米主要工料指标
                    pdfCommon.AddToCell(table_table, "每平方主要工料指标", 3, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "人工费(元)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "园林景观项目商品砼（m3）", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "园林景观项目木材（m3）", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // 砌块 spans three columns, the rest two: 5×2 + 3 = 13.
                    pdfCommon.AddToCell(table_table, "园林景观项目砌块（千块）", 1, 3, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "园林景观项目地面砖（m2", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "园林景观项目石材（m2）", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);

                    // Six keys in header order.
                    string[] MPF_List2 = "人工费,园林景观项目商品砼,园林景观项目木材,园林景观项目砌块,园林景观项目地面砖,园林景观项目石材".Split(',');
                    pdfCommon.AddToCell(table_table, "总工料量", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // The five two-column names fill slots 1–5 and the three-column 砌块 fills slot
                    // 8.
                    writeline(MPF_List2, "人工费", "园林景观项目商品砼", "园林景观项目木材", "园林景观项目地面砖", "园林景观项目石材", "", "", "园林景观项目砌块", "", "", "", "", "总工料量", Dw_Garden, pdfCommon, table_table, font_table);

                    pdfCommon.AddToCell(table_table, "平米指标", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // The figure name 平方指标 is passed under the row label 平米指标.
                    writeline(MPF_List2, "人工费", "园林景观项目商品砼", "园林景观项目木材", "园林景观项目地面砖", "园林景观项目石材", "", "", "园林景观项目砌块", "", "", "", "", "平方指标", Dw_Garden, pdfCommon, table_table, font_table);

                    // The garden table goes into its section.
                    pdfCommon.AddInSection(table_table, subCatPart2);

                    // Page break within the section.
                    subCatPart2.NewPage();
                    #endregion
                }
                else if (Tzld == "市政工程_2014")
                {
                    #region    1
                    //市政工程造价经济指标分析表
                    pdfCommon.NewPage(1);
                    // Same section text as the 市政工程 layout; the rows differ.
                    Section subCatPart4 = pdfCommon.CreateSection("市政工程造价经济指标分析表", 1, chap);
                    // Printed heading with 一般计税法.
                    Paragraph paraTitle4 = new Paragraph("市政工程造价经济指标分析表（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    paraTitle4.Alignment = Element.ALIGN_CENTER;
                    subCatPart4.Add(paraTitle4);
                    //添加表格
                    Paragraph aTitle4 = new Paragraph("\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    // Spacer under the title.
                    aTitle4.Alignment = Element.ALIGN_LEFT;
                    subCatPart4.Add(aTitle4);

                    // Sixteen equal columns.
                    float[] widths4_table = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    // Spans below add to 16 per row.
                    iTextSharp.text.pdf.PdfPTable table4_table = pdfCommon.CreatePDFTable(widths4_table);
                    // One content font for every cell.
                    Font font4 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // Row span 12: 1 header plus 3 figure rows, then two breakdown parts of 1
                    // header and 3 rows each (4+4+4).
                    pdfCommon.AddToCell(table4_table, "工\n程\n经\n济\n指\n标", 12, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // One-column 工程总造价 header: 4 columns so far.
                    pdfCommon.AddToCell(table4_table, "工程总造价", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);

                    // Six-column 其中1 table including 税前项目费.
                    float[] widths4_4 = { 2f, 2f, 2f, 2f, 2f, 2f };
                    iTextSharp.text.pdf.PdfPTable table4_4 = pdfCommon.CreatePDFTable(widths4_4);
                    // Caption over the six cost names.
                    pdfCommon.AddToCell(table4_4, "其中1", 1, 6, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "分部分项和单价措施项目工程费", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "总价措施项目费", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "其他项目费", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "税前项目费", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "规费", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "增值税", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    // The first row reaches 10.
                    pdfCommon.AddToCell(table4_table, table4_4, 1, 6);

                    // Five-column 其中2 table.
                    widths4_4 = new float[] { 2f, 2f, 2f, 2f, 2f };
                    table4_4 = pdfCommon.CreatePDFTable(widths4_4);
                    pdfCommon.AddToCell(table4_4, "其中2", 1, 5, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "\n\n人工费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "\n\n材料费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "\n\n机械费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "\n\n管理费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "\n\n利润\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    // The first row reaches 15.
                    pdfCommon.AddToCell(table4_table, table4_4, 1, 5);

                    // One-column 其中3 table.
                    widths4_4 = new float[] { 2f };
                    table4_4 = pdfCommon.CreatePDFTable(widths4_4);
                    pdfCommon.AddToCell(table4_4, "其中3", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "安全防护文明施工措施费\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    // The first row closes at 16.
                    pdfCommon.AddToCell(table4_table, table4_4, 1, 1);

                    // First-level keys, the same thirteen as the 市政 layout.
                    string[] sz_List = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,增值税,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费".Split(',');

                    // Null until assigned by the lookup.
                    DataBaseInterFace.Model.QingBiaoData sz_Model = null;

                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        // The last decimal entry's 单位工程经济指标 child feeds the first-level rows.
                        sz_Model = GetChild(childNode, "单位工程经济指标");
                        int count = sz_Model.Children.Count;
                    }

                    //一级节点 市政表

                    pdfCommon.AddToCell(table4_table, "金额(元)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Empty slots; all first-level headers are single columns.
                    writeline(sz_List, "", "", "", "", "", "", "", "", "", "", "", "", "金额", sz_Model, pdfCommon, table4_table, font4);

                    // This layout labels its second row per kilometre instead of per square metre.
                    pdfCommon.AddToCell(table4_table, "造价(元/公里)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // The figure name 造价 pairs with the per-kilometre label.
                    writeline(sz_List, "", "", "", "", "", "", "", "", "", "", "", "", "造价", sz_Model, pdfCommon, table4_table, font4);

                    pdfCommon.AddToCell(table4_table, "占总造价比例 (%) ", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Closes the first-level part.
                    writeline(sz_List, "", "", "", "", "", "", "", "", "", "", "", "", "占总造价比例", sz_Model, pdfCommon, table4_table, font4);

                    //二级节点 市政表
                    pdfCommon.AddToCell(table4_table, "分部分项\n项目工程", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Five breakdown headers span two columns and 管网工程 spans three: 5×2 + 3 = 13.
                    pdfCommon.AddToCell(table4_table, "土石方工程", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "道路工程", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // The only three-column header in this part, which is why 管网工程 goes to slot 8
                    // below.
                    pdfCommon.AddToCell(table4_table, "管网工程", 1, 3, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "交通设施", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);

                    // 桥涵 spans two columns, like its neighbours.
                    pdfCommon.AddToCell(table4_table, "桥涵", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);

                    // 其他工程 closes the breakdown header at 16.
                    pdfCommon.AddToCell(table4_table, "其他工程", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);

                    // Six keys in header order.
                    sz_List = "土石方工程,道路工程,管网工程,交通设施,桥涵,其他工程".Split(',');

                    // Node moves to the 分部分项和单价措施经济指标 child. The second breakdown part reuses it
                    // without another lookup.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        // 分部工程分项工程
                        sz_Model = GetChild(childNode, "分部分项和单价措施经济指标");
                    }

                    pdfCommon.AddToCell(table4_table, "分项造价（元）", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Slots 1–5 hold the two-column names and slot 8 the three-column 管网工程.
                    writeline(sz_List, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "", "管网工程", "", "", "", "", "分项造价", sz_Model, pdfCommon, table4_table, font4);

                    pdfCommon.AddToCell(table4_table, "造价(元/公里)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Per-kilometre figure row, same slots.
                    writeline(sz_List, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "", "管网工程", "", "", "", "", "造价", sz_Model, pdfCommon, table4_table, font4);

                    pdfCommon.AddToCell(table4_table, "占总造价比例 % ", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Closes the first breakdown part.
                    writeline(sz_List, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "", "管网工程", "", "", "", "", "占总造价比例", sz_Model, pdfCommon, table4_table, font4);

                    // Header of the 单价措施 part; its items come from the same node.
                    pdfCommon.AddToCell(table4_table, "单价措施\n项目工程", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);

                    // Five two-column headers plus one three-column one, as in the previous part:
                    // 5×2 + 3 = 13.
                    pdfCommon.AddToCell(table4_table, "脚手架", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "施工护栏", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Three-column header, placed in slot 8 below.
                    pdfCommon.AddToCell(table4_table, "大型机械进退场及安拆费", 1, 3, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "施工排水、降水", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "筑岛围堰", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "便道、便桥", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);

                    // Six keys; separators in the header text are dropped.
                    sz_List = "脚手架,施工护栏,大型机械进退场及安拆费,施工排水降水,筑岛围堰,便道便桥".Split(',');

                    pdfCommon.AddToCell(table4_table, "分项造价（元）", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Slots 1–5 hold the two-column names, slot 8 the three-column one.
                    writeline(sz_List, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "", "大型机械进退场及安拆费", "", "", "", "", "分项造价", sz_Model, pdfCommon, table4_table, font4);

                    pdfCommon.AddToCell(table4_table, "造价(元/公里)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Per-kilometre row for the 单价措施 part.
                    writeline(sz_List, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "", "大型机械进退场及安拆费", "", "", "", "", "造价", sz_Model, pdfCommon, table4_table, font4);

                    pdfCommon.AddToCell(table4_table, "占总造价比例 % ", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Closes the 12 rows counted by the vertical label's span.
                    writeline(sz_List, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "", "大型机械进退场及安拆费", "", "", "", "", "占总造价比例", sz_Model, pdfCommon, table4_table, font4);

                    // Node moves to the 每公里主要工程量指标 child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        sz_Model = GetChild(childNode, "每公里主要工程量指标");
                    }

                    //每公里主要工程量指标
                    pdfCommon.AddToCell(table4_table, "每公里主要工程量指标", 3, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    // 项目名称 takes the two-column label slot.
                    pdfCommon.AddToCell(table4_table, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "土石方挖方(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "土石方填方(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "水泥砼面层(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "沥青砼面层(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "水泥稳定层(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    // From 碎石(级配)层 onward the four headers are two wide: 5 + 4×2 = 13.
                    pdfCommon.AddToCell(table4_table, "碎石(级配)层(m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "人行道(m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "排水主管道铺设(m)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "给水、燃气主管道铺设(m)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);

                    //分项工程填数据
                    sz_List = "土石方挖方,土石方填方,水泥砼面层,沥青砼面层,水泥稳定层,碎石级配层,人行道,排水主管道铺设,给水燃气主管道铺设".Split(',');
                    pdfCommon.AddToCell(table4_table, "总工程量", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Four filled slots match the four two-column headers.
                    writeline(sz_List, "人行道", "碎石级配层", "给水燃气主管道铺设", "排水主管道铺设", "", "", "", "", "", "", "", "", "总工程量", sz_Model, pdfCommon, table4_table, font4);

                    pdfCommon.AddToCell(table4_table, "公里指标", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // 公里指标 row with the same slots.
                    writeline(sz_List, "人行道", "碎石级配层", "给水燃气主管道铺设", "排水主管道铺设", "", "", "", "", "", "", "", "", "公里指标", sz_Model, pdfCommon, table4_table, font4);

                    // Node moves to the 每公里主要工料指标 child for both material parts.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        sz_Model = GetChild(childNode, "每公里主要工料指标");
                    }
                    //每公里主要工料指标
                    pdfCommon.AddToCell(table4_table, "每公里主要工料指标", 6, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    // After 项目名称, the one-column 人工费 and six two-column headers: 1 + 6×2 = 13.
                    pdfCommon.AddToCell(table4_table, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "人工费(元)", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    // The first of six two-column material headers.
                    pdfCommon.AddToCell(table4_table, "普通钢筋(t)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "水泥混凝土(m3)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "沥青混凝土(m3)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "普通沥青(t)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "改性沥青(t)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "碎石(m3)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);

                    // Seven keys in header order.
                    string[] MPF_List3 = "人工,普通钢筋,水泥混凝土,沥青混凝土,普通沥青,改性沥青,碎石".Split(',');
                    pdfCommon.AddToCell(table4_table, "总工料量", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // The six two-column names fill slots 1–6 in a different order from the list.
                    // 人工 is left out because its header is single.
                    writeline(MPF_List3, "水泥混凝土", "沥青混凝土", "普通沥青", "改性沥青", "普通钢筋", "碎石", "", "", "", "", "", "", "总工料量", sz_Model, pdfCommon, table4_table, font4);

                    pdfCommon.AddToCell(table4_table, "公里指标", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // 公里指标 row, same slots.
                    writeline(MPF_List3, "水泥混凝土", "沥青混凝土", "普通沥青", "改性沥青", "普通钢筋", "碎石", "", "", "", "", "", "", "公里指标", sz_Model, pdfCommon, table4_table, font4);

                    // Header of the second material part, on the same node.
                    pdfCommon.AddToCell(table4_table, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // 砾石 is single, and the six headers after it are two wide: 1 + 12 = 13.
                    pdfCommon.AddToCell(table4_table, "砾石(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "砂砾石(m3)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "砂(m3)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "片石(m3)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "人行道砖(m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "排水管(m)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "给水、燃气管(m)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);

                    // Seven keys; 给水燃气管 drops the 、 of its header.
                    string[] MPF_List4 = "砾石,砂砾石,砂,片石,人行道砖,排水管,给水燃气管".Split(',');
                    pdfCommon.AddToCell(table4_table, "总工料量", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Six filled slots for the six two-column headers.
                    writeline(MPF_List4, "砂砾石", "砂", "片石", "人行道砖", "排水管", "给水燃气管", "", "", "", "", "", "", "总工料量", sz_Model, pdfCommon, table4_table, font4);

                    pdfCommon.AddToCell(table4_table, "公里指标", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Closes the 6-row span of the material label.
                    writeline(MPF_List4, "砂砾石", "砂", "片石", "人行道砖", "排水管", "给水燃气管", "", "", "", "", "", "", "公里指标", sz_Model, pdfCommon, table4_table, font4);

                    // The table goes into its section.
                    pdfCommon.AddInSection(table4_table, subCatPart4);

                    // Page break within the section.
                    subCatPart4.NewPage();

                    #endregion
                }
                else if (Tzld == "安装工程_2015")
                {
                    // Runs before the 安装_2015 section is created.
                    pdfCommon.NewPage(1);
                    #region 安装工程
                    //安装工程造价经济指标分析表
                    Section subCatPart2 = pdfCommon.CreateSection("安装工程造价经济指标分析表", 1, chap);
                    // Printed heading with 一般计税法.
                    Paragraph paraTitle2 = new Paragraph("安装工程造价经济指标分析表（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    paraTitle2.Alignment = Element.ALIGN_CENTER;
                    // The title is added ahead of the spacer and table.
                    subCatPart2.Add(paraTitle2);
                    //添加表格
                    Paragraph aTitle2 = new Paragraph("\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    aTitle2.Alignment = Element.ALIGN_LEFT;
                    // Spacer under the title.
                    subCatPart2.Add(aTitle2);

                    // Eighteen equal columns, two more than the other layouts. This leaves room
                    // for the three two-column items in the first-level figure rows.
                    float[] widths_table2 = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    // Rows below must total 18 columns.
                    iTextSharp.text.pdf.PdfPTable table_table2 = pdfCommon.CreatePDFTable(widths_table2);
                    // One content font for every cell.
                    Font font_table2 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // Row span 8: 1 header, 3 figure rows, 1 breakdown header and 3 breakdown
                    // rows.
                    pdfCommon.AddToCell(table_table2, "工程经济指标", 8, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Blank two-column cell over the label column.
                    pdfCommon.AddToCell(table_table2, "", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // 工程总造价 spans two columns here, so the row holds 1+2+2 = 5 so far.
                    pdfCommon.AddToCell(table_table2, "工程总造价", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);

                    // Six width-1 nested columns for 其中1, five items with the first one
                    // double-wide.
                    float[] widths_table_4 = { 1f, 1f, 1f, 1f, 1f, 1f };
                    iTextSharp.text.pdf.PdfPTable table_table_4 = pdfCommon.CreatePDFTable(widths_table_4);
                    // The caption spans all six nested columns.
                    pdfCommon.AddToCell(table_table_4, "其中1", 1, 6, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Spans two nested columns: 2+1+1+1+1 = 6 under the caption.
                    pdfCommon.AddToCell(table_table_4, "分部分项\n和单价措施\n项目工程费", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table_4, "总价措施项目费", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table_4, "其他项目费", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table_4, "规费", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table_4, "增值税", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Span 6 brings the row to 11.
                    pdfCommon.AddToCell(table_table2, table_table_4, 1, 6);

                    // Five width-1 columns for 其中2.
                    widths_table_4 = new float[] { 1f, 1f, 1f, 1f, 1f };
                    table_table_4 = pdfCommon.CreatePDFTable(widths_table_4);
                    pdfCommon.AddToCell(table_table_4, "其中2", 1, 5, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Padding here uses fewer newlines than the 16-column layouts.
                    pdfCommon.AddToCell(table_table_4, "\n人工费\n", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table_4, "材料(设备)费", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table_4, "\n机械费\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table_4, "\n管理费\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table_4, "\n利润\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // The row reaches 16 after 其中2.
                    pdfCommon.AddToCell(table_table2, table_table_4, 1, 5);

                    // A two-column nested table lets the 其中3 caption and item each span both
                    // columns.
                    widths_table_4 = new float[] { 1f, 1f };
                    table_table_4 = pdfCommon.CreatePDFTable(widths_table_4);
                    pdfCommon.AddToCell(table_table_4, "其中3", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Line breaks inside the text wrap the long item name over three lines.
                    pdfCommon.AddToCell(table_table_4, "\n安全防护\n文明施工\n措施费", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Span 2 closes the row at 18: 1+2+2+6+5+2.
                    pdfCommon.AddToCell(table_table2, table_table_4, 1, 2);

                    // Twelve keys without 税前项目费, with 材料设备费 for the 材料(设备)费 header.
                    string[] Bodies_List2 = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,规费,增值税,人工费,材料设备费,机械费,管理费,利润,其中安全防护文明施工措施费".Split(',');

                    // Null until the lookup assigns it.
                    DataBaseInterFace.Model.QingBiaoData Data_Model = null;

                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        // The last decimal entry's 单位工程经济指标 child feeds the first-level rows.
                        Data_Model = GetChild(childNode, "单位工程经济指标");
                        int count = Data_Model.Children.Count;
                    }

                    //一级节点 建安表

                    pdfCommon.AddToCell(table_table2, "金额(元)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Three two-column names: 其中3, 工程总造价 and the double-wide 分部分项 item. That gives
                    // 9 + 3×2 = 15, and 1 + 2 + 15 = 18.
                    writeline(Bodies_List2, "其中安全防护文明施工措施费", "工程总造价", "分部分项和单价措施项目工程费", "", "", "", "", "", "", "", "", "", "金额", Data_Model, pdfCommon, table_table2, font_table2);

                    pdfCommon.AddToCell(table_table2, "单方造价(元 / m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // 单方造价 row, same three wide names.
                    writeline(Bodies_List2, "其中安全防护文明施工措施费", "工程总造价", "分部分项和单价措施项目工程费", "", "", "", "", "", "", "", "", "", "单方造价", Data_Model, pdfCommon, table_table2, font_table2);

                    pdfCommon.AddToCell(table_table2, "占总造价比例 (%) ", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Closes the first-level part.
                    writeline(Bodies_List2, "其中安全防护文明施工措施费", "工程总造价", "分部分项和单价措施项目工程费", "", "", "", "", "", "", "", "", "", "占总造价比例", Data_Model, pdfCommon, table_table2, font_table2);

                    //二级节点 建安表
                    pdfCommon.AddToCell(table_table2, "分部分项和单价措施项目工程", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);

                    // Seven headers span two columns and 燃气 one: 7×2 + 1 = 15 after the label.
                    pdfCommon.AddToCell(table_table2, "电气", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "给排水", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "消防水", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "消防电", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "楼宇智能", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "通风空调", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // The only single-column breakdown header, so it is the only key missing from
                    // the slots below.
                    pdfCommon.AddToCell(table_table2, "燃气", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);

                    // 其他 closes the breakdown header at 18.
                    pdfCommon.AddToCell(table_table2, "其他", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);

                    // Eight keys in header order.
                    string[] BodiesList2 = "电气,给排水,消防水,消防电,楼宇智能,通风空调,燃气,其他".Split(',');

                    // Node moves to the 分部分项和单价措施经济指标 child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        // 分部工程分项工程
                        Data_Model = GetChild(childNode, "分部分项和单价措施经济指标");
                    }

                    pdfCommon.AddToCell(table_table2, "分项造价（元）", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Seven filled slots, one per two-column header, in an order unrelated to the
                    // list.
                    writeline(BodiesList2, "消防电", "楼宇智能", "通风空调", "消防水", "其他", "给排水", "电气", "", "", "", "", "", "分项造价", Data_Model, pdfCommon, table_table2, font_table2);

                    pdfCommon.AddToCell(table_table2, "单方造价(元 / m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // 单方造价 row, same slots.
                    writeline(BodiesList2, "消防电", "楼宇智能", "通风空调", "消防水", "其他", "给排水", "电气", "", "", "", "", "", "单方造价", Data_Model, pdfCommon, table_table2, font_table2);

                    pdfCommon.AddToCell(table_table2, "占总造价比例 % ", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Closes the 8 rows of the 工程经济指标 label.
                    writeline(BodiesList2, "消防电", "楼宇智能", "通风空调", "消防水", "其他", "给排水", "电气", "", "", "", "", "", "占总造价比例", Data_Model, pdfCommon, table_table2, font_table2);

                    // This layout reads the quantity parts from the 主要工程量指标 child, although the
                    // label added next reads 各项工料指标.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        Data_Model = GetChild(childNode, "主要工程量指标");
                    }
                    //各项工料指标表格
                    pdfCommon.AddToCell(table_table2, "各项工料指标", 6, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Two-column label slot; then 13 single headers and 探测器 at two: 2+13+2 = 17,
                    // plus the spanned first column.
                    pdfCommon.AddToCell(table_table2, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "电线(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "电缆(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "电视线(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "电话线(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "网络线(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "信号线(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "电线管(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "灯具(套)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "开关(个)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "插座(个)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "电视插座(个)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "电话插座(个)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "网络插座(个)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // 探测器 is the only two-column header of this part.
                    pdfCommon.AddToCell(table_table2, "探测器(个)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);

                    // Fourteen keys in header order.
                    string[] Bodies_List5 = "电线,电缆,电视线,电话线,网络线,信号线,电线管,灯具,开关,插座,电视插座,电话插座,网络插座,探测器".Split(',');
                    pdfCommon.AddToCell(table_table2, "工程量", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // 探测器 in slot 1 mirrors its two-column header.
                    writeline(Bodies_List5, "探测器", "", "", "", "", "", "", "", "", "", "", "", "工程量", Data_Model, pdfCommon, table_table2, font_table2);

                    pdfCommon.AddToCell(table_table2, "平米用量", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // 平米用量 row, same slot.
                    writeline(Bodies_List5, "探测器", "", "", "", "", "", "", "", "", "", "", "", "平米用量", Data_Model, pdfCommon, table_table2, font_table2);

                    // Header of the second quantity part.
                    pdfCommon.AddToCell(table_table2, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "喷头(个)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Two-column header, as are 燃气管道, 卫生洁具 and 风机盘管 further on: 7×1 + 4×2 = 15
                    // after the label.
                    pdfCommon.AddToCell(table_table2, "室内消火栓(套)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "消防水管(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "空调水管(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "给水管(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "排水管(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "燃气管道(m)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "卫生洁具(套)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "风管(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "风口(个)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // The last header reads 风机盘管(台), while the last key below is 制冷主机.
                    pdfCommon.AddToCell(table_table2, "风机盘管(台)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);

                    // Eleven keys in header order. The header text and the key for the last column
                    // are different strings.
                    string[] Bodies_List6 = "喷头,室内消火栓,消防水管,空调水管,给水管,排水管,燃气管道,卫生洁具,风管,风口,制冷主机".Split(',');
                    pdfCommon.AddToCell(table_table2, "工程量", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Four filled slots for the four two-column headers.
                    writeline(Bodies_List6, "制冷主机", "室内消火栓", "燃气管道", "卫生洁具", "", "", "", "", "", "", "", "", "工程量", Data_Model, pdfCommon, table_table2, font_table2);

                    pdfCommon.AddToCell(table_table2, "平米用量", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Closes the 6-row span of the quantity label.
                    writeline(Bodies_List6, "制冷主机", "室内消火栓", "燃气管道", "卫生洁具", "", "", "", "", "", "", "", "", "平米用量", Data_Model, pdfCommon, table_table2, font_table2);

                    // The table goes into its section.
                    pdfCommon.AddInSection(table_table2, subCatPart2);

                    // Page break within the section.
                    subCatPart2.NewPage();
                    #endregion
                }
            }
            else if (Qdgf == "2016简易")
            {
                // The 土建工程 layout of the 简易 group. Its rows and spans match the 一般 one; the title
                // and one key differ.
                if (Tzld == "土建工程")
                {
                    //土建工程造价经济指标分析表
                    pdfCommon.NewPage(1);
                    // Section text identical to the 一般 group's.
                    Section subCatPart = pdfCommon.CreateSection("土建工程造价经济指标分析表", 1, chap);
                    // Printed heading naming 简易计税法.
                    Paragraph paraTitle = new Paragraph("建筑装饰装修工程造价经济指标分析表（简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    paraTitle.Alignment = Element.ALIGN_CENTER;
                    subCatPart.Add(paraTitle);
                    //添加表格
                    Paragraph aTitle1 = new Paragraph("\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    // Spacer under the title.
                    aTitle1.Alignment = Element.ALIGN_LEFT;
                    subCatPart.Add(aTitle1);

                    // Sixteen equal columns.
                    float[] widths1 = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    // Rows below total 16 columns.
                    iTextSharp.text.pdf.PdfPTable table = pdfCommon.CreatePDFTable(widths1);
                    Font fontH = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
                    // The font used by every cell of this table.
                    Font fontH1 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // Vertical label spanning 12 rows, as in the 一般 土建 layout.
                    pdfCommon.AddToCell(table, "工\n程\n经\n济\n指\n标", 12, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // One-column 工程总造价 header after the blank cell.
                    pdfCommon.AddToCell(table, "工程总造价", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);

                    // Six-column 其中1 table.
                    float[] widths3 = { 2f, 2f, 2f, 2f, 2f, 2f };
                    iTextSharp.text.pdf.PdfPTable table3 = pdfCommon.CreatePDFTable(widths3);
                    // Caption over six names.
                    pdfCommon.AddToCell(table3, "其中1", 1, 6, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table3, "分部分项和单价措施项目工程费", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table3, "总价措施项目费", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table3, "其他项目费", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table3, "税前项目费", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table3, "规费", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // The header still reads 增值税 in this group.
                    pdfCommon.AddToCell(table3, "增值税", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // The first row reaches 10.
                    pdfCommon.AddToCell(table, table3, 1, 6);
                    float[] widths5 = { 2f, 2f, 2f, 2f, 2f };
                    // Five-column 其中2 table.
                    table3 = pdfCommon.CreatePDFTable(widths5);
                    pdfCommon.AddToCell(table3, "其中2", 1, 5, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table3, "\n\n人工费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table3, "\n\n材料费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table3, "\n\n机械费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table3, "\n\n管理费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table3, "\n\n利润\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // The first row reaches 15.
                    pdfCommon.AddToCell(table, table3, 1, 5);
                    float[] widths4 = { 2f };
                    // One-column 其中3 table.
                    table3 = pdfCommon.CreatePDFTable(widths4);
                    pdfCommon.AddToCell(table3, "其中3", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table3, "安全防护文明施工措施费\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);

                    // The first row closes at 16.
                    pdfCommon.AddToCell(table, table3, 1, 1);
                    // The sixth key is 税金 here, while the header cell above reads 增值税. The key,
                    // not the label, is what writeline receives.
                    string[] Jd_List_tj = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,税金,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费".Split(',');
                    // Null until assigned by the lookup.
                    DataBaseInterFace.Model.QingBiaoData DwData = null;
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        // The last decimal entry's 单位工程经济指标 child feeds the first-level rows.
                        DwData = GetChild(childNode, "单位工程经济指标");
                        int count = DwData.Children.Count;
                    }

                    pdfCommon.AddToCell(table, "金额(元)", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // Empty slots; all 13 first-level headers are single.
                    writeline(Jd_List_tj, "", "", "", "", "", "", "", "", "", "", "", "", "金额", DwData, pdfCommon, table, fontH1);

                    pdfCommon.AddToCell(table, "单方造价(元 / m2)", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // 单方造价 row.
                    writeline(Jd_List_tj, "", "", "", "", "", "", "", "", "", "", "", "", "单方造价", DwData, pdfCommon, table, fontH1);

                    pdfCommon.AddToCell(table, "占总造价比例 % ", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // Closes the first-level part.
                    writeline(Jd_List_tj, "", "", "", "", "", "", "", "", "", "", "", "", "占总造价比例", DwData, pdfCommon, table, fontH1);

                    // First breakdown header, two-column label.
                    pdfCommon.AddToCell(table, "分部分项和单价措施项目工程", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    //二级节点->分部工程费
                    pdfCommon.AddToCell(table, "土石方工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "桩与地基基础工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砌筑工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // One of two two-column headers in this row: 9 + 4 = 13 after the label.
                    pdfCommon.AddToCell(table, "砼及钢筋工程", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "木结构工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "金属结构工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "屋面防水工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // The second two-column header; its key below is worded 防腐隔热保温工程.
                    pdfCommon.AddToCell(table, "保温隔热防腐工程", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "楼地面工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "墙柱面工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "天棚工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);

                    //分部工程填数据
                    string[] FBGC_LIST1_tj = "土石方工程,桩与地基基础工程,砌筑工程,砼及钢筋工程,木结构工程,金属结构工程,屋面防水工程,防腐隔热保温工程,楼地面工程,墙柱面工程,天棚工程".Split(',');
                    // Node moves to the 分部分项和单价措施经济指标 child, shared by both breakdown parts.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        // 分部工程分项工程
                        DwData = GetChild(childNode, "分部分项和单价措施经济指标");
                    }
                    // Label of the first breakdown figure row.
                    pdfCommon.AddToCell(table, "分项造价（元）", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // The two wide names, matching the two-column headers.
                    writeline(FBGC_LIST1_tj, "砼及钢筋工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "", "", "", "分项造价", DwData, pdfCommon, table, fontH1);

                    pdfCommon.AddToCell(table, "单方造价(元 / m2)", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // 单方造价 row, same slots.
                    writeline(FBGC_LIST1_tj, "砼及钢筋工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "", "", "", "单方造价", DwData, pdfCommon, table, fontH1);

                    pdfCommon.AddToCell(table, "占总造价比例 % ", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // Closes the first breakdown part.
                    writeline(FBGC_LIST1_tj, "砼及钢筋工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "", "", "", "占总造价比例", DwData, pdfCommon, table, fontH1);

                    //分部工程->分项工程
                    pdfCommon.AddToCell(table, "分部分项和单价措施项目工程", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // Second breakdown header, same node.
                    pdfCommon.AddToCell(table, "门窗工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "油漆涂料裱糊工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "其他装饰工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "脚手架工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "垂直运输工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "模板工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // Two-column header, as is the next one.
                    pdfCommon.AddToCell(table, "混凝土运输及泵送工程", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "大型机械设备基础安拆及进退场费", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "材料二次运输", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "成品保护工程", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // 其他 header; its key below is 其它.
                    pdfCommon.AddToCell(table, "其他", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);

                    //分项工程填数据
                    string[] FFGC_LIST1_tj = "门窗工程,油漆涂料裱糊工程,其他装饰工程,脚手架工程,垂直运输工程,模板工程,混凝土运输及泵送工程,大型机械设备基础安拆及进退场费,材料二次运输,成品保护工程,其它".Split(',');
                    // Label of the second breakdown figure row.
                    pdfCommon.AddToCell(table, "分项造价（元）", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // The two wide names of this part.
                    writeline(FFGC_LIST1_tj, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "", "", "", "分项造价", DwData, pdfCommon, table, fontH1);

                    pdfCommon.AddToCell(table, "单方造价(元 / m2)", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // 单方造价 row.
                    writeline(FFGC_LIST1_tj, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "", "", "", "单方造价", DwData, pdfCommon, table, fontH1);

                    pdfCommon.AddToCell(table, "占总造价比例 % ", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // Closes the 12-row span of the vertical label.
                    writeline(FFGC_LIST1_tj, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "", "", "", "占总造价比例", DwData, pdfCommon, table, fontH1);

                    // Node moves to the 主要工程量指标 child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        DwData = GetChild(childNode, "主要工程量指标");
                    }

                    //每平方米主要工程量指标
                    pdfCommon.AddToCell(table, "每平方米建筑面积主要工程量指标", 6, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // Two-column label slot, then 13 single headers.
                    pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "土石方挖方(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "土石方填方(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "桩基础(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // The metre-based 桩基础 column, keyed 桩基础m below.
                    pdfCommon.AddToCell(table, "桩基础(m)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砌体(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砼基础(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砼柱(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砼梁(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砼墙(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砼楼板(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砼其他(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "钢筋(t)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "金属结构(t)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);

                    //分项工程填数据
                    string[] MPF_LIST_tj = "土石方挖方,土石方填方,桩基础,桩基础m,砌体,砼基础,砼柱,砼梁,砼墙,砼楼板,砼其他,钢筋,金属结构".Split(',');
                    // Label of the first quantity row.
                    pdfCommon.AddToCell(table, "总工程量", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // All slots empty; no header here is wider than one column.
                    writeline(MPF_LIST_tj, "", "", "", "", "", "", "", "", "", "", "", "", "总工程量", DwData, pdfCommon, table, fontH1);

                    pdfCommon.AddToCell(table, "百方指标", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // 百方指标 row.
                    writeline(MPF_LIST_tj, "", "", "", "", "", "", "", "", "", "", "", "", "百方指标", DwData, pdfCommon, table, fontH1);

                    // Second quantity header, same node.
                    pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "屋面(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "楼地面(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "内墙装饰(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "外墙装饰(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "门(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "窗(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "基础模板(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "柱模板(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "梁模板(m2))", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砼墙模板(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "楼板模板(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "其他模板(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "外墙脚手架(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);

                    //分项工程填数据
                    string[] MPF_LIST1_tj = "屋面,楼地面,内墙装饰,外墙装饰,门,窗,基础模板,柱模板,梁模板,砼墙模板,楼板模板,其他模板,外墙脚手架".Split(',');
                    // Label of the second part's first row.
                    pdfCommon.AddToCell(table, "总工程量", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // Same empty slots as the first quantity part.
                    writeline(MPF_LIST1_tj, "", "", "", "", "", "", "", "", "", "", "", "", "总工程量", DwData, pdfCommon, table, fontH1);

                    pdfCommon.AddToCell(table, "百方指标", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // Closes the 6-row quantity span.
                    writeline(MPF_LIST1_tj, "", "", "", "", "", "", "", "", "", "", "", "", "百方指标", DwData, pdfCommon, table, fontH1);

                    // Node moves to the 主要工料指标 child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        DwData = GetChild(childNode, "主要工料指标");
                    }
                    //每平方米主要工料指标
                    pdfCommon.AddToCell(table, "每平方米建筑面积主要工料指标", 3, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // Two-column label slot for the material header.
                    pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "人工费（元)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "商品砼(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "钢筋(t)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "水泥(t)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砂(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "石(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "木材(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砌块(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "砖(千块)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "胶合板(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    pdfCommon.AddToCell(table, "地板砖(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // The only two-column material header: 11 + 2 = 13.
                    pdfCommon.AddToCell(table, "墙面砖(m2)", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);

                    // Twelve keys in header order.
                    string[] MPF_LIST2_tj = "人工,商品砼,钢筋,水泥,砂,石,木材,砌块m3,砖,胶合板,地板砖,墙面砖".Split(',');
                    pdfCommon.AddToCell(table, "总工料量", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // 墙面砖 in slot 1.
                    writeline(MPF_LIST2_tj, "墙面砖", "", "", "", "", "", "", "", "", "", "", "", "总工料量", DwData, pdfCommon, table, fontH1);

                    pdfCommon.AddToCell(table, "百方指标", 1, 2, 1, Element.ALIGN_MIDDLE, fontH1, null);
                    // Closes the material part.
                    writeline(MPF_LIST2_tj, "墙面砖", "", "", "", "", "", "", "", "", "", "", "", "百方指标", DwData, pdfCommon, table, fontH1);

                    // The table goes into the section.
                    pdfCommon.AddInSection(table, subCatPart);

                    // Page break within the section.
                    subCatPart.NewPage();
                }
                else if (Tzld == "安装工程")
                {
                    #region 建筑安装工程造价经济指标分析表
                    // No NewPage(1) call precedes the section in this branch; only the call at the
                    // top of the method applies.
                    Section subCatPart2 = pdfCommon.CreateSection("建筑安装工程造价经济指标分析表", 1, chap);
                    // Printed heading naming 简易计税法.
                    Paragraph paraTitle2 = new Paragraph("建筑安装工程造价经济指标分析表（简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    paraTitle2.Alignment = Element.ALIGN_CENTER;
                    subCatPart2.Add(paraTitle2);
                    //添加表格
                    Paragraph aTitle2 = new Paragraph("\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    // Spacer under the title.
                    aTitle2.Alignment = Element.ALIGN_LEFT;
                    subCatPart2.Add(aTitle2);

                    // Sixteen equal columns.
                    float[] widths2 = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    // Rows below total 16.
                    iTextSharp.text.pdf.PdfPTable table2 = pdfCommon.CreatePDFTable(widths2);
                    // One content font for every cell.
                    Font aTitle2_H = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

                    // Horizontal label with row span 8.
                    pdfCommon.AddToCell(table2, "工程经济指标", 8, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // One-column 工程总造价 header.
                    pdfCommon.AddToCell(table2, "工程总造价", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);

                    // Five-column 其中1 table, without 税前项目费.
                    float[] widths_4 = { 2f, 2f, 2f, 2f, 2f };
                    iTextSharp.text.pdf.PdfPTable table3_4 = pdfCommon.CreatePDFTable(widths_4);
                    // Caption over five names.
                    pdfCommon.AddToCell(table3_4, "其中1", 1, 5, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table3_4, "分部分项和单价措施项目工程费", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table3_4, "总价措施项目费", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table3_4, "其他项目费", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table3_4, "规费", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table3_4, "增值税", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // The first row reaches 9.
                    pdfCommon.AddToCell(table2, table3_4, 1, 5);

                    // Five-column 其中2 table.
                    widths_4 = new float[] { 2f, 2f, 2f, 2f, 2f };
                    table3_4 = pdfCommon.CreatePDFTable(widths_4);
                    pdfCommon.AddToCell(table3_4, "其中2", 1, 5, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table3_4, "\n\n人工费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table3_4, "材料(设备)费", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table3_4, "\n\n机械费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table3_4, "\n\n管理费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table3_4, "\n\n利润\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // The first row reaches 14.
                    pdfCommon.AddToCell(table2, table3_4, 1, 5);

                    // One-column 其中3 table.
                    widths_4 = new float[] { 2f };
                    table3_4 = pdfCommon.CreatePDFTable(widths_4);
                    pdfCommon.AddToCell(table3_4, "其中3", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table3_4, "安全防护文明施工措施费\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // Span 2 closes the row at 16.
                    pdfCommon.AddToCell(table2, table3_4, 1, 2);

                    // Twelve keys, using 税金 where the header reads 增值税.
                    string[] Jd_List = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,规费,税金,人工费,材料设备费,机械费,管理费,利润,其中安全防护文明施工措施费".Split(',');

                    // Null until assigned.
                    DataBaseInterFace.Model.QingBiaoData Dw_Model = null;

                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        // The last decimal entry's 单位工程经济指标 child.
                        Dw_Model = GetChild(childNode, "单位工程经济指标");
                        int count = Dw_Model.Children.Count;
                    }

                    //一级节点 建安表

                    pdfCommon.AddToCell(table2, "金额(元)", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // 其中3 fills the only slot, matching its two-column placement.
                    writeline(Jd_List, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "", "", "", "金额", Dw_Model, pdfCommon, table2, aTitle2_H);

                    pdfCommon.AddToCell(table2, "单方造价(元 / m2)", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // 单方造价 row.
                    writeline(Jd_List, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "", "", "", "单方造价", Dw_Model, pdfCommon, table2, aTitle2_H);

                    pdfCommon.AddToCell(table2, "占总造价比例 % ", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // Closes the first-level part.
                    writeline(Jd_List, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "", "", "", "占总造价比例", Dw_Model, pdfCommon, table2, aTitle2_H);

                    //二级节点 建安表
                    pdfCommon.AddToCell(table2, "分部分项和单价措施项目工程", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);

                    // Single-column 电气; the other six breakdown headers are two wide.
                    pdfCommon.AddToCell(table2, "电气", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "给排水", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "消防", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "楼宇智能", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "通风空调", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "燃气", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);

                    // Closes the breakdown header at 16.
                    pdfCommon.AddToCell(table2, "其他", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);

                    // Seven keys in header order.
                    string[] FBGC_List3 = "电气,给排水,消防,楼宇智能,通风空调,燃气,其他".Split(',');

                    // Node moves to the 分部分项和单价措施经济指标 child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        // 分部工程分项工程
                        Dw_Model = GetChild(childNode, "分部分项和单价措施经济指标");
                    }

                    pdfCommon.AddToCell(table2, "分项造价（元）", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // The six two-column names.
                    writeline(FBGC_List3, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "", "", "分项造价", Dw_Model, pdfCommon, table2, aTitle2_H);

                    pdfCommon.AddToCell(table2, "单方造价(元 / m2)", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // 单方造价 row.
                    writeline(FBGC_List3, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "", "", "单方造价", Dw_Model, pdfCommon, table2, aTitle2_H);

                    pdfCommon.AddToCell(table2, "占总造价比例 % ", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // Closes the 8-row span.
                    writeline(FBGC_List3, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "", "", "占总造价比例", Dw_Model, pdfCommon, table2, aTitle2_H);

                    // Node moves to the 各项工料指标 child, as in the 一般 installation layout.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        Dw_Model = GetChild(childNode, "各项工料指标");
                    }
                    //各项工料指标表格
                    pdfCommon.AddToCell(table2, "各项工料指标", 6, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // Two-column label slot, then 13 single headers.
                    pdfCommon.AddToCell(table2, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "电线(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "电缆(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "电视线(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "电话线(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "网络线(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "信号线(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "电线管(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "灯具(套)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "开关(个)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "插座(个)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "电视插座(个)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "电话插座(个)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "网络插座(个)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);

                    // Thirteen keys in header order.
                    string[] FBGC_List5 = "电线,电缆,电视线,电话线,网络线,信号线,电线管,灯具,开关,插座,电视插座,电话插座,网络插座".Split(',');
                    // Label of the first quantity row.
                    pdfCommon.AddToCell(table2, "工程量", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // Empty slots for single-column headers.
                    writeline(FBGC_List5, "", "", "", "", "", "", "", "", "", "", "", "", "工程量", Dw_Model, pdfCommon, table2, aTitle2_H);

                    pdfCommon.AddToCell(table2, "平米用量", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // 平米用量 row.
                    writeline(FBGC_List5, "", "", "", "", "", "", "", "", "", "", "", "", "平米用量", Dw_Model, pdfCommon, table2, aTitle2_H);

                    // Second quantity header.
                    pdfCommon.AddToCell(table2, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "探测器(个)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "喷头(个)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // The only two-column header of this part.
                    pdfCommon.AddToCell(table2, "室内消火栓(套)", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "消防水管(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "空调水管(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "给水管(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "排水管(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // 燃气管道 is single-column, as in the 一般 installation layout.
                    pdfCommon.AddToCell(table2, "燃气管道(m)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "卫生洁具(套)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "风管(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "风口(个)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    pdfCommon.AddToCell(table2, "风机盘管(台)", 1, 1, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);

                    // Twelve keys in header order.
                    string[] FBGC_List6 = "探测器,喷头,室内消火栓,消防水管,空调水管,给水管,排水管,燃气管道,卫生洁具,风管,风口,风机盘管".Split(',');
                    pdfCommon.AddToCell(table2, "工程量", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // 室内消火栓 in slot 1.
                    writeline(FBGC_List6, "室内消火栓", "", "", "", "", "", "", "", "", "", "", "", "工程量", Dw_Model, pdfCommon, table2, aTitle2_H);

                    pdfCommon.AddToCell(table2, "平米用量", 1, 2, 1, Element.ALIGN_MIDDLE, aTitle2_H, null);
                    // Closes the 6-row span.
                    writeline(FBGC_List6, "室内消火栓", "", "", "", "", "", "", "", "", "", "", "", "平米用量", Dw_Model, pdfCommon, table2, aTitle2_H);

                    // The table goes into the section.
                    pdfCommon.AddInSection(table2, subCatPart2);

                    // Page break within the section.
                    subCatPart2.NewPage();
                    #endregion
                }
                else if (Tzld == "市政工程")
                {
                    #region    1.市政工程造价经济指标分析表
                    // Runs before the 市政 section of this group.
                    pdfCommon.NewPage(1);
                    // Same section text as the 一般 group's 市政 layout.
                    Section subCatPart3 = pdfCommon.CreateSection("市政工程造价经济指标分析表", 1, chap);
                    // Printed heading naming 简易计税法.
                    Paragraph paraTitle3 = new Paragraph("市政工程造价经济指标分析表（简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    paraTitle3.Alignment = Element.ALIGN_CENTER;
                    subCatPart3.Add(paraTitle3);
                    //添加表格
                    Paragraph aTitle3 = new Paragraph("\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    // Spacer under the title.
                    aTitle3.Alignment = Element.ALIGN_LEFT;
                    subCatPart3.Add(aTitle3);

                    // Sixteen equal columns.
                    float[] widths3_table = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    // Rows below total 16.
                    iTextSharp.text.pdf.PdfPTable table3_table = pdfCommon.CreatePDFTable(widths3_table);
                    Font font1 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // Vertical label with row span 8.
                    pdfCommon.AddToCell(table3_table, "工\n程\n经\n济\n指\n标", 8, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "工程总造价", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);

                    // Six-column 其中1 table.
                    float[] widths3_4 = { 2f, 2f, 2f, 2f, 2f, 2f };
                    iTextSharp.text.pdf.PdfPTable table3_4_2 = pdfCommon.CreatePDFTable(widths3_4);
                    pdfCommon.AddToCell(table3_4_2, "其中1", 1, 6, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "分部分项和单价措施项目工程费", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "总价措施项目费", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "其他项目费", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "税前项目费", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "规费", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "增值税", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    // The first row reaches 10.
                    pdfCommon.AddToCell(table3_table, table3_4_2, 1, 6);

                    // Five-column 其中2 table.
                    widths3_4 = new float[] { 2f, 2f, 2f, 2f, 2f };
                    table3_4_2 = pdfCommon.CreatePDFTable(widths3_4);
                    pdfCommon.AddToCell(table3_4_2, "其中2", 1, 5, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "\n\n人工费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "\n\n材料费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "\n\n机械费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "\n\n管理费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "\n\n利润\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    // The first row reaches 15.
                    pdfCommon.AddToCell(table3_table, table3_4_2, 1, 5);

                    widths3_4 = new float[] { 2f };
                    // One-column 其中3 table.
                    table3_4_2 = pdfCommon.CreatePDFTable(widths3_4);
                    pdfCommon.AddToCell(table3_4_2, "其中3", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_4_2, "安全防护文明施工措施费\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    // The first row closes at 16.
                    pdfCommon.AddToCell(table3_table, table3_4_2, 1, 1);

                    // Thirteen keys with 税金 as the sixth.
                    string[] Bodies_List = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,税金,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费".Split(',');

                    // Null until assigned.
                    DataBaseInterFace.Model.QingBiaoData Data3 = null;

                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        // The last decimal entry's 单位工程经济指标 child.
                        Data3 = GetChild(childNode, "单位工程经济指标");
                        int count = Data3.Children.Count;
                    }

                    //一级节点 市政表

                    pdfCommon.AddToCell(table3_table, "金额(元)", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // Empty slots for 13 single headers.
                    writeline(Bodies_List, "", "", "", "", "", "", "", "", "", "", "", "", "金额", Data3, pdfCommon, table3_table, font1);

                    pdfCommon.AddToCell(table3_table, "单方造价(元 / m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // 单方造价 row.
                    writeline(Bodies_List, "", "", "", "", "", "", "", "", "", "", "", "", "单方造价", Data3, pdfCommon, table3_table, font1);

                    pdfCommon.AddToCell(table3_table, "占总造价比例 % ", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // Closes the first-level part.
                    writeline(Bodies_List, "", "", "", "", "", "", "", "", "", "", "", "", "占总造价比例", Data3, pdfCommon, table3_table, font1);

                    //二级节点 市政表
                    pdfCommon.AddToCell(table3_table, "分部分项工程", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // The first six breakdown headers are single.
                    pdfCommon.AddToCell(table3_table, "土石方工程", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "道路工程", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "管网工程", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "交通设施", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "路灯", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "施工护栏", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    // The first of three two-column headers: 7 + 6 = 13.
                    pdfCommon.AddToCell(table3_table, "大型机械进退场及安拆费", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "施工排水、降水", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "筑岛、便道、便桥", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // Closes the breakdown header.
                    pdfCommon.AddToCell(table3_table, "其他工程", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);

                    // Ten breakdown keys.
                    Bodies_List = "土石方工程,道路工程,管网工程,交通设施,路灯,施工护栏,大型机械进退场及安拆费,施工排水降水,筑岛便道便桥,其他工程".Split(',');

                    // Node moves to the 分部分项和单价措施经济指标 child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        // 分部工程分项工程
                        Data3 = GetChild(childNode, "分部分项和单价措施经济指标");
                    }

                    pdfCommon.AddToCell(table3_table, "分项造价（元）", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // The three two-column names.
                    writeline(Bodies_List, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "", "", "", "分项造价", Data3, pdfCommon, table3_table, font1);

                    pdfCommon.AddToCell(table3_table, "单方造价(元 / m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // The figure name is 造价 under the 单方造价 label.
                    writeline(Bodies_List, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "", "", "", "造价", Data3, pdfCommon, table3_table, font1);

                    pdfCommon.AddToCell(table3_table, "占总造价比例 % ", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // Closes the 8-row span.
                    writeline(Bodies_List, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "", "", "", "占总造价比例", Data3, pdfCommon, table3_table, font1);

                    // Node moves to the 每公里主要工程量指标 child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        Data3 = GetChild(childNode, "每公里主要工程量指标");
                    }

                    //每公里主要工程量指标
                    pdfCommon.AddToCell(table3_table, "每公里主要工程量指标", 3, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    // Two-column label slot.
                    pdfCommon.AddToCell(table3_table, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "土石方挖方(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "土石方填方(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "道路面层(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    // Five two-column headers from here: 3 + 10 = 13.
                    pdfCommon.AddToCell(table3_table, "人行道(m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "桥梁面积(m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "隧道长度(m)", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "排水主管道铺设(m", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "给水、燃气主管道铺设(m)", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);

                    //分项工程填数据
                    Bodies_List = "土石方挖方,土石方填方,道路面层,人行道,桥梁面积,隧道长度,排水主管道铺设,给水燃气管道铺设".Split(',');
                    // Label of the first quantity row.
                    pdfCommon.AddToCell(table3_table, "总工程量", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // Five filled slots for the two-column headers.
                    writeline(Bodies_List, "人行道", "桥梁面积", "隧道长度", "排水主管道铺设", "给水燃气管道铺设", "", "", "", "", "", "", "", "总工程量", Data3, pdfCommon, table3_table, font1);

                    pdfCommon.AddToCell(table3_table, "公里指标", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // 公里指标 row.
                    writeline(Bodies_List, "人行道", "桥梁面积", "隧道长度", "排水主管道铺设", "给水燃气管道铺设", "", "", "", "", "", "", "", "公里指标", Data3, pdfCommon, table3_table, font1);

                    // Node moves to the 每公里主要工料指标 child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        Data3 = GetChild(childNode, "每公里主要工料指标");
                    }
                    //每公里主要工料指标
                    pdfCommon.AddToCell(table3_table, "每公里主要工料指标", 3, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    // Two-column label slot, then 13 single headers.
                    pdfCommon.AddToCell(table3_table, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "人工费(元)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "普通钢筋(t)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "预应力钢筋(t)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "水泥混凝土(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "沥青混凝土(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "普通沥青(t)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "改性沥青(t)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "水泥(t)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "砾石(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "碎石(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "砂(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "片石(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);
                    pdfCommon.AddToCell(table3_table, "排水管(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font1, null);

                    // Thirteen keys.
                    string[] Data3_List1 = "人工,普通钢筋,预应力钢筋,水泥混凝土,沥青混凝土,普通沥青,改性沥青,水泥,砾石,碎石,砂,片石,排水管".Split(',');
                    pdfCommon.AddToCell(table3_table, "总工料量", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // Empty slots.
                    writeline(Data3_List1, "", "", "", "", "", "", "", "", "", "", "", "", "总工料量", Data3, pdfCommon, table3_table, font1);

                    pdfCommon.AddToCell(table3_table, "公里指标", 1, 2, 1, Element.ALIGN_MIDDLE, font1, null);
                    // Final row of this table.
                    writeline(Data3_List1, "", "", "", "", "", "", "", "", "", "", "", "", "公里指标", Data3, pdfCommon, table3_table, font1);

                    // The table goes into the section.
                    pdfCommon.AddInSection(table3_table, subCatPart3);

                    // Page break within the section.
                    subCatPart3.NewPage();

                    #endregion
                }
                else if (Tzld == "园林工程")
                {
                    #region 园林绿化工程
                    //园林工程造价经济指标分析表
                    pdfCommon.NewPage(1);
                    // Section for the 园林 layout of this group.
                    Section subCatPart2 = pdfCommon.CreateSection("园林工程造价经济指标分析表", 1, chap);
                    // Printed heading naming 简易计税法.
                    Paragraph paraTitle2 = new Paragraph("园林绿化及仿古建筑工程造价经济指标分析表（简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    paraTitle2.Alignment = Element.ALIGN_CENTER;
                    subCatPart2.Add(paraTitle2);
                    //添加表格
                    Paragraph aTitle2 = new Paragraph("\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    // Spacer under the title.
                    aTitle2.Alignment = Element.ALIGN_LEFT;
                    subCatPart2.Add(aTitle2);

                    // Sixteen equal columns.
                    float[] widths_table = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    iTextSharp.text.pdf.PdfPTable table_table = pdfCommon.CreatePDFTable(widths_table);
                    Font font_table = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // Vertical label with row span 8.
                    pdfCommon.AddToCell(table_table, "工\n程\n经\n济\n指\n标", 8, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // 工程总造价 header with its unit.
                    pdfCommon.AddToCell(table_table, "工程总造价(元)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);

                    // Six-column 其中1 table.
                    float[] widths_table_4 = { 2f, 2f, 2f, 2f, 2f, 2f };
                    iTextSharp.text.pdf.PdfPTable table_table_4 = pdfCommon.CreatePDFTable(widths_table_4);
                    pdfCommon.AddToCell(table_table_4, "其中1", 1, 6, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "分部分项和单价措施项目工程费", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "总价措施项目费", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "其他项目费", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "税前项目费", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "规费", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "增值税", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // The first row reaches 10.
                    pdfCommon.AddToCell(table_table, table_table_4, 1, 6);

                    // Five-column 其中2 table.
                    widths_table_4 = new float[] { 2f, 2f, 2f, 2f, 2f };
                    table_table_4 = pdfCommon.CreatePDFTable(widths_table_4);
                    pdfCommon.AddToCell(table_table_4, "其中2", 1, 5, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "\n\n人工费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "\n\n材料费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "\n\n机械费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "\n\n管理费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "\n\n利润\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // The first row reaches 15.
                    pdfCommon.AddToCell(table_table, table_table_4, 1, 5);

                    widths_table_4 = new float[] { 2f };
                    // One-column 其中3 table.
                    table_table_4 = pdfCommon.CreatePDFTable(widths_table_4);
                    pdfCommon.AddToCell(table_table_4, "其中3", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table_4, "安全防护文明施工措施费\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // The first row closes at 16.
                    pdfCommon.AddToCell(table_table, table_table_4, 1, 1);

                    // Thirteen keys with 税金.
                    string[] Bodies_Garden = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,税金,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费".Split(',');

                    // Null until assigned.
                    DataBaseInterFace.Model.QingBiaoData Dw_Garden = null;

                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        // The last decimal entry's 单位工程经济指标 child.
                        Dw_Garden = GetChild(childNode, "单位工程经济指标");
                        int count = Dw_Garden.Children.Count;
                    }

                    // 一级节点

                    pdfCommon.AddToCell(table_table, "金额(元)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // Empty slots.
                    writeline(Bodies_Garden, "", "", "", "", "", "", "", "", "", "", "", "", "金额", Dw_Garden, pdfCommon, table_table, font_table);

                    pdfCommon.AddToCell(table_table, "单方造价(元 / m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // The figure name is 造价.
                    writeline(Bodies_Garden, "", "", "", "", "", "", "", "", "", "", "", "", "造价", Dw_Garden, pdfCommon, table_table, font_table);

                    pdfCommon.AddToCell(table_table, "占总造价比例 % ", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // Closes the first-level part.
                    writeline(Bodies_Garden, "", "", "", "", "", "", "", "", "", "", "", "", "占总造价比例", Dw_Garden, pdfCommon, table_table, font_table);

                    //二级节点
                    pdfCommon.AddToCell(table_table, "分部分项和单价措施项目工程", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);

                    // Breakdown spans 2, 2, 3, 3, 3.
                    pdfCommon.AddToCell(table_table, "绿化种植", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "土石方工程", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "亭（廊）工程", 1, 3, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "园路园桥", 1, 3, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "其他（小品、桌椅等）", 1, 3, 1, Element.ALIGN_MIDDLE, font_table, null);

                    // Five keys.
                    string[] Data3_List = "绿化种植,土石方工程,亭廊工程,园路园桥,其他".Split(',');

                    // Node moves to the 分部分项和单价措施经济指标 child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        // 分部工程分项工程
                        Dw_Garden = GetChild(childNode, "分部分项和单价措施经济指标");
                    }

                    pdfCommon.AddToCell(table_table, "分项造价（元）", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // Slots 1–2 and 8–10, split by header width.
                    writeline(Data3_List, "绿化种植", "土石方工程", "", "", "", "", "", "亭廊工程", "园路园桥", "其他", "", "", "分项造价", Dw_Garden, pdfCommon, table_table, font_table);

                    pdfCommon.AddToCell(table_table, "单方造价(元 / m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // 造价 row.
                    writeline(Data3_List, "绿化种植", "土石方工程", "", "", "", "", "", "亭廊工程", "园路园桥", "其他", "", "", "造价", Dw_Garden, pdfCommon, table_table, font_table);

                    pdfCommon.AddToCell(table_table, "占总造价比例 % ", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // Closes the 8-row span.
                    writeline(Data3_List, "绿化种植", "土石方工程", "", "", "", "", "", "亭廊工程", "园路园桥", "其他", "", "", "占总造价比例", Dw_Garden, pdfCommon, table_table, font_table);

                    // Node moves to the 每平方主要工程量指标 child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        Dw_Garden = GetChild(childNode, "每平方主要工程量指标");
                    }

                    //每平方米主要工程量指标
                    pdfCommon.AddToCell(table_table, "每平方主要工程量指标", 3, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // Two-column label slot; six double headers and one single.
                    pdfCommon.AddToCell(table_table, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "乔木、棕榈科植物（株", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "孤植灌木（株）（含花卉、竹类等）", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "片植灌木（m2）（含花卉、水生、攀缘植物等）", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // 草坪, the only single-column header.
                    pdfCommon.AddToCell(table_table, "草坪(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "园路（m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "园桥（m2）", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "挖填土石方量（m3）", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);

                    //分项工程填数据
                    Bodies_Garden = "乔木,孤植灌木,片植灌木,草坪,园路,园桥,挖填土石方量".Split(',');
                    // Label of the first quantity row.
                    pdfCommon.AddToCell(table_table, "工程量", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // Six filled slots.
                    writeline(Bodies_Garden, "乔木", "孤植灌木", "片植灌木", "园路", "园桥", "挖填土石方量", "", "", "", "", "", "", "工程量", Dw_Garden, pdfCommon, table_table, font_table);

                    pdfCommon.AddToCell(table_table, "平方米指标", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // 平方米指标 row.
                    writeline(Bodies_Garden, "乔木", "孤植灌木", "片植灌木", "园路", "园桥", "挖填土石方量", "", "", "", "", "", "", "平方米指标", Dw_Garden, pdfCommon, table_table, font_table);

                    // Node moves to the 每平方主要工料指标 child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        Dw_Garden = GetChild(childNode, "每平方主要工料指标");
                    }
                    //每平方米主要工料指标
                    pdfCommon.AddToCell(table_table, "每平方主要工料指标", 3, 1, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // Two-column label slot.
                    pdfCommon.AddToCell(table_table, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "人工费(元)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "园林景观项目商品砼（m3）", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "园林景观项目木材（m3）", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // Three-column 砌块 header.
                    pdfCommon.AddToCell(table_table, "园林景观项目砌块（千块）", 1, 3, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "园林景观项目地面砖（m2", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    pdfCommon.AddToCell(table_table, "园林景观项目石材（m2）", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);

                    // Six keys.
                    string[] MPF_List2 = "人工费,园林景观项目商品砼,园林景观项目木材,园林景观项目砌块,园林景观项目地面砖,园林景观项目石材".Split(',');
                    pdfCommon.AddToCell(table_table, "总工料量", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // Slots 1–5 and slot 8.
                    writeline(MPF_List2, "人工费", "园林景观项目商品砼", "园林景观项目木材", "园林景观项目地面砖", "园林景观项目石材", "", "", "园林景观项目砌块", "", "", "", "", "总工料量", Dw_Garden, pdfCommon, table_table, font_table);

                    pdfCommon.AddToCell(table_table, "平米指标", 1, 2, 1, Element.ALIGN_MIDDLE, font_table, null);
                    // Figure name 平方指标 under the 平米指标 label.
                    writeline(MPF_List2, "人工费", "园林景观项目商品砼", "园林景观项目木材", "园林景观项目地面砖", "园林景观项目石材", "", "", "园林景观项目砌块", "", "", "", "", "平方指标", Dw_Garden, pdfCommon, table_table, font_table);

                    // The table goes into the section.
                    pdfCommon.AddInSection(table_table, subCatPart2);

                    // Page break within the section.
                    subCatPart2.NewPage();
                    #endregion
                }
                else if (Tzld == "市政工程_2014")
                {
                    #region    1
                    //市政工程造价经济指标分析表
                    pdfCommon.NewPage(1);
                    // Section for the 市政工程_2014 layout of this group.
                    Section subCatPart4 = pdfCommon.CreateSection("市政工程造价经济指标分析表", 1, chap);
                    // Printed heading naming 简易计税法.
                    Paragraph paraTitle4 = new Paragraph("市政工程造价经济指标分析表（简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    paraTitle4.Alignment = Element.ALIGN_CENTER;
                    subCatPart4.Add(paraTitle4);
                    //添加表格
                    Paragraph aTitle4 = new Paragraph("\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    // Spacer under the title.
                    aTitle4.Alignment = Element.ALIGN_LEFT;
                    subCatPart4.Add(aTitle4);

                    // Sixteen equal columns.
                    float[] widths4_table = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    iTextSharp.text.pdf.PdfPTable table4_table = pdfCommon.CreatePDFTable(widths4_table);
                    Font font4 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // Vertical label with row span 12.
                    pdfCommon.AddToCell(table4_table, "工\n程\n经\n济\n指\n标", 12, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // One-column 工程总造价 header.
                    pdfCommon.AddToCell(table4_table, "工程总造价", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);

                    // Six-column 其中1 table.
                    float[] widths4_4 = { 2f, 2f, 2f, 2f, 2f, 2f };
                    iTextSharp.text.pdf.PdfPTable table4_4 = pdfCommon.CreatePDFTable(widths4_4);
                    pdfCommon.AddToCell(table4_4, "其中1", 1, 6, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "分部分项和单价措施项目工程费", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "总价措施项目费", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "其他项目费", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "税前项目费", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "规费", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "增值税", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    // The first row reaches 10.
                    pdfCommon.AddToCell(table4_table, table4_4, 1, 6);

                    // Five-column 其中2 table.
                    widths4_4 = new float[] { 2f, 2f, 2f, 2f, 2f };
                    table4_4 = pdfCommon.CreatePDFTable(widths4_4);
                    pdfCommon.AddToCell(table4_4, "其中2", 1, 5, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "\n\n人工费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "\n\n材料费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "\n\n机械费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "\n\n管理费\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "\n\n利润\n\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    // The first row reaches 15.
                    pdfCommon.AddToCell(table4_table, table4_4, 1, 5);

                    widths4_4 = new float[] { 2f };
                    // One-column 其中3 table.
                    table4_4 = pdfCommon.CreatePDFTable(widths4_4);
                    pdfCommon.AddToCell(table4_4, "其中3", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_4, "安全防护文明施工措施费\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    // The first row closes at 16.
                    pdfCommon.AddToCell(table4_table, table4_4, 1, 1);

                    // Thirteen keys with 税金.
                    string[] sz_List = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,税金,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费".Split(',');

                    // Null until assigned.
                    DataBaseInterFace.Model.QingBiaoData sz_Model = null;

                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        // The last decimal entry's 单位工程经济指标 child.
                        sz_Model = GetChild(childNode, "单位工程经济指标");
                        int count = sz_Model.Children.Count;
                    }

                    //一级节点 市政表

                    pdfCommon.AddToCell(table4_table, "金额(元)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Empty slots.
                    writeline(sz_List, "", "", "", "", "", "", "", "", "", "", "", "", "金额", sz_Model, pdfCommon, table4_table, font4);

                    pdfCommon.AddToCell(table4_table, "造价(元/公里)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Per-kilometre 造价 row.
                    writeline(sz_List, "", "", "", "", "", "", "", "", "", "", "", "", "造价", sz_Model, pdfCommon, table4_table, font4);

                    pdfCommon.AddToCell(table4_table, "占总造价比例 (%)  ", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Closes the first-level part.
                    writeline(sz_List, "", "", "", "", "", "", "", "", "", "", "", "", "占总造价比例", sz_Model, pdfCommon, table4_table, font4);

                    //二级节点 市政表
                    pdfCommon.AddToCell(table4_table, "分部分项\n项目工程", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Five two-column headers and one three-column one.
                    pdfCommon.AddToCell(table4_table, "土石方工程", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "道路工程", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // 管网工程, the three-column header.
                    pdfCommon.AddToCell(table4_table, "管网工程", 1, 3, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "交通设施", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);

                    pdfCommon.AddToCell(table4_table, "桥涵", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);

                    pdfCommon.AddToCell(table4_table, "其他工程", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);

                    // Six keys.
                    sz_List = "土石方工程,道路工程,管网工程,交通设施,桥涵,其他工程".Split(',');

                    // Node moves to the 分部分项和单价措施经济指标 child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        // 分部工程分项工程
                        sz_Model = GetChild(childNode, "分部分项和单价措施经济指标");
                    }

                    pdfCommon.AddToCell(table4_table, "分项造价（元）", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Slots 1–5 and slot 8.
                    writeline(sz_List, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "", "管网工程", "", "", "", "", "分项造价", sz_Model, pdfCommon, table4_table, font4);

                    pdfCommon.AddToCell(table4_table, "造价(元/公里)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Per-kilometre row.
                    writeline(sz_List, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "", "管网工程", "", "", "", "", "造价", sz_Model, pdfCommon, table4_table, font4);

                    pdfCommon.AddToCell(table4_table, "占总造价比例 %", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Closes the first breakdown part.
                    writeline(sz_List, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "", "管网工程", "", "", "", "", "占总造价比例", sz_Model, pdfCommon, table4_table, font4);

                    // 单价措施 header, same node.
                    pdfCommon.AddToCell(table4_table, "单价措施\n项目工程", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);

                    pdfCommon.AddToCell(table4_table, "脚手架", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "施工护栏", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Three-column header.
                    pdfCommon.AddToCell(table4_table, "大型机械进退场及安拆费", 1, 3, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "施工排水、降水", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "筑岛围堰", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "便道、便桥", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);

                    // Six keys.
                    sz_List = "脚手架,施工护栏,大型机械进退场及安拆费,施工排水降水,筑岛围堰,便道便桥".Split(',');

                    pdfCommon.AddToCell(table4_table, "分项造价（元）", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Slots 1–5 and slot 8.
                    writeline(sz_List, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "", "大型机械进退场及安拆费", "", "", "", "", "分项造价", sz_Model, pdfCommon, table4_table, font4);

                    pdfCommon.AddToCell(table4_table, "造价(元/公里)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Per-kilometre row.
                    writeline(sz_List, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "", "大型机械进退场及安拆费", "", "", "", "", "造价", sz_Model, pdfCommon, table4_table, font4);

                    pdfCommon.AddToCell(table4_table, "占总造价比例 % ", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Closes the 12-row span.
                    writeline(sz_List, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "", "大型机械进退场及安拆费", "", "", "", "", "占总造价比例", sz_Model, pdfCommon, table4_table, font4);

                    // Node moves to the 每公里主要工程量指标 child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        sz_Model = GetChild(childNode, "每公里主要工程量指标");
                    }

                    //每公里主要工程量指标
                    pdfCommon.AddToCell(table4_table, "每公里主要工程量指标", 3, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Two-column label slot.
                    pdfCommon.AddToCell(table4_table, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "土石方挖方(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "土石方填方(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "水泥砼面层(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "沥青砼面层(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "水泥稳定层(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    // The first of four two-column headers.
                    pdfCommon.AddToCell(table4_table, "碎石(级配)层(m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "人行道(m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "排水主管道铺设(m)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "给水、燃气主管道铺设(m)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);

                    //分项工程填数据
                    sz_List = "土石方挖方,土石方填方,水泥砼面层,沥青砼面层,水泥稳定层,碎石级配层,人行道,排水主管道铺设,给水燃气主管道铺设".Split(',');
                    // Label of the first quantity row.
                    pdfCommon.AddToCell(table4_table, "总工程量", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Four filled slots.
                    writeline(sz_List, "人行道", "碎石级配层", "给水燃气主管道铺设", "排水主管道铺设", "", "", "", "", "", "", "", "", "总工程量", sz_Model, pdfCommon, table4_table, font4);

                    pdfCommon.AddToCell(table4_table, "公里指标", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // 公里指标 row.
                    writeline(sz_List, "人行道", "碎石级配层", "给水燃气主管道铺设", "排水主管道铺设", "", "", "", "", "", "", "", "", "公里指标", sz_Model, pdfCommon, table4_table, font4);

                    // Node moves to the 每公里主要工料指标 child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        sz_Model = GetChild(childNode, "每公里主要工料指标");
                    }
                    //每公里主要工料指标
                    pdfCommon.AddToCell(table4_table, "每公里主要工料指标", 6, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Two-column label slot.
                    pdfCommon.AddToCell(table4_table, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "人工费(元)", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    // The first of six two-column headers.
                    pdfCommon.AddToCell(table4_table, "普通钢筋(t)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "水泥混凝土(m3)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "沥青混凝土(m3)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "普通沥青(t)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "改性沥青(t)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "碎石(m3)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);

                    // Seven keys.
                    string[] MPF_List3 = "人工,普通钢筋,水泥混凝土,沥青混凝土,普通沥青,改性沥青,碎石".Split(',');
                    pdfCommon.AddToCell(table4_table, "总工料量", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Six filled slots.
                    writeline(MPF_List3, "水泥混凝土", "沥青混凝土", "普通沥青", "改性沥青", "普通钢筋", "碎石", "", "", "", "", "", "", "总工料量", sz_Model, pdfCommon, table4_table, font4);

                    pdfCommon.AddToCell(table4_table, "公里指标", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // 公里指标 row.
                    writeline(MPF_List3, "水泥混凝土", "沥青混凝土", "普通沥青", "改性沥青", "普通钢筋", "碎石", "", "", "", "", "", "", "公里指标", sz_Model, pdfCommon, table4_table, font4);

                    // Second material header.
                    pdfCommon.AddToCell(table4_table, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "砾石(m3)", 1, 1, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "砂砾石(m3)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "砂(m3)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "片石(m3)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "人行道砖(m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "排水管(m)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    pdfCommon.AddToCell(table4_table, "给水、燃气管(m)", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);

                    // Seven keys.
                    string[] MPF_List4 = "砾石,砂砾石,砂,片石,人行道砖,排水管,给水燃气管".Split(',');
                    pdfCommon.AddToCell(table4_table, "总工料量", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Six filled slots.
                    writeline(MPF_List4, "砂砾石", "砂", "片石", "人行道砖", "排水管", "给水燃气管", "", "", "", "", "", "", "总工料量", sz_Model, pdfCommon, table4_table, font4);

                    pdfCommon.AddToCell(table4_table, "公里指标", 1, 2, 1, Element.ALIGN_MIDDLE, font4, null);
                    // Closes the 6-row span.
                    writeline(MPF_List4, "砂砾石", "砂", "片石", "人行道砖", "排水管", "给水燃气管", "", "", "", "", "", "", "公里指标", sz_Model, pdfCommon, table4_table, font4);

                    // The table goes into the section.
                    pdfCommon.AddInSection(table4_table, subCatPart4);

                    // Page break within the section.
                    subCatPart4.NewPage();

                    #endregion
                }
                else if (Tzld == "安装工程_2015")
                {
                    // Runs before the 安装_2015 section of this group.
                    pdfCommon.NewPage(1);
                    #region 安装工程
                    //安装工程造价经济指标分析表
                    Section subCatPart2 = pdfCommon.CreateSection("安装工程造价经济指标分析表", 1, chap);
                    // The title font comes from report.ReportTitle.
                    Paragraph paraTitle2 = new Paragraph("安装工程造价经济指标分析表简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    paraTitle2.Alignment = Element.ALIGN_CENTER;
                    subCatPart2.Add(paraTitle2);
                    //添加表格
                    Paragraph aTitle2 = new Paragraph("\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                    // Spacer under the title.
                    aTitle2.Alignment = Element.ALIGN_LEFT;
                    subCatPart2.Add(aTitle2);

                    // Eighteen equal columns.
                    float[] widths_table2 = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    iTextSharp.text.pdf.PdfPTable table_table2 = pdfCommon.CreatePDFTable(widths_table2);
                    Font font_table2 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // Label with row span 8.
                    pdfCommon.AddToCell(table_table2, "工程经济指标", 8, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Two-column 工程总造价 header.
                    pdfCommon.AddToCell(table_table2, "工程总造价", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);

                    // Six-column 其中1 table.
                    float[] widths_table_4 = { 1f, 1f, 1f, 1f, 1f, 1f };
                    iTextSharp.text.pdf.PdfPTable table_table_4 = pdfCommon.CreatePDFTable(widths_table_4);
                    pdfCommon.AddToCell(table_table_4, "其中1", 1, 6, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Double-wide first item.
                    pdfCommon.AddToCell(table_table_4, "分部分项\n和单价措施\n项目工程费", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table_4, "总价措施项目费", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table_4, "其他项目费", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table_4, "规费", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table_4, "增值税", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // The first row reaches 11.
                    pdfCommon.AddToCell(table_table2, table_table_4, 1, 6);

                    // Five-column 其中2 table.
                    widths_table_4 = new float[] { 1f, 1f, 1f, 1f, 1f };
                    table_table_4 = pdfCommon.CreatePDFTable(widths_table_4);
                    pdfCommon.AddToCell(table_table_4, "其中2", 1, 5, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table_4, "\n人工费\n", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table_4, "材料(设备)费", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table_4, "\n机械费\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table_4, "\n管理费\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table_4, "\n利润\n\n", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // The first row reaches 16.
                    pdfCommon.AddToCell(table_table2, table_table_4, 1, 5);

                    // Two-column 其中3 table.
                    widths_table_4 = new float[] { 1f, 1f };
                    table_table_4 = pdfCommon.CreatePDFTable(widths_table_4);
                    pdfCommon.AddToCell(table_table_4, "其中3", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table_4, "\n安全防护\n文明施工\n措施费", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // The first row closes at 18.
                    pdfCommon.AddToCell(table_table2, table_table_4, 1, 2);

                    // Twelve keys with 税金.
                    string[] Bodies_List2 = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,规费,税金,人工费,材料设备费,机械费,管理费,利润,其中安全防护文明施工措施费".Split(',');

                    // Null until assigned.
                    DataBaseInterFace.Model.QingBiaoData Data_Model = null;

                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        // The last decimal entry's 单位工程经济指标 child.
                        Data_Model = GetChild(childNode, "单位工程经济指标");
                        int count = Data_Model.Children.Count;
                    }

                    //一级节点 建安表

                    pdfCommon.AddToCell(table_table2, "金额(元)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Three wide names: 9 + 6 = 15.
                    writeline(Bodies_List2, "其中安全防护文明施工措施费", "工程总造价", "分部分项和单价措施项目工程费", "", "", "", "", "", "", "", "", "", "金额", Data_Model, pdfCommon, table_table2, font_table2);

                    pdfCommon.AddToCell(table_table2, "单方造价(元 / m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // 单方造价 row.
                    writeline(Bodies_List2, "其中安全防护文明施工措施费", "工程总造价", "分部分项和单价措施项目工程费", "", "", "", "", "", "", "", "", "", "单方造价", Data_Model, pdfCommon, table_table2, font_table2);

                    pdfCommon.AddToCell(table_table2, "占总造价比例 (%)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Closes the first-level part.
                    writeline(Bodies_List2, "其中安全防护文明施工措施费", "工程总造价", "分部分项和单价措施项目工程费", "", "", "", "", "", "", "", "", "", "占总造价比例", Data_Model, pdfCommon, table_table2, font_table2);

                    //二级节点 建安表
                    pdfCommon.AddToCell(table_table2, "分部分项和单价措施项目工程", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);

                    // Seven two-column headers plus single 燃气.
                    pdfCommon.AddToCell(table_table2, "电气", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "给排水", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "消防水", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "消防电", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "楼宇智能", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "通风空调", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // The only single breakdown header.
                    pdfCommon.AddToCell(table_table2, "燃气", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "其他", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);

                    // Eight keys.
                    string[] BodiesList2 = "电气,给排水,消防水,消防电,楼宇智能,通风空调,燃气,其他".Split(',');

                    // Node moves to the 分部分项和单价措施经济指标 child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        // 分部工程分项工程
                        Data_Model = GetChild(childNode, "分部分项和单价措施经济指标");
                    }

                    pdfCommon.AddToCell(table_table2, "分项造价（元）", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Seven filled slots.
                    writeline(BodiesList2, "消防水", "楼宇智能", "通风空调", "消防电", "其他", "电气", "给排水", "", "", "", "", "", "分项造价", Data_Model, pdfCommon, table_table2, font_table2);

                    pdfCommon.AddToCell(table_table2, "单方造价(元 / m2)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // 单方造价 row.
                    writeline(BodiesList2, "消防水", "楼宇智能", "通风空调", "消防电", "其他", "电气", "给排水", "", "", "", "", "", "单方造价", Data_Model, pdfCommon, table_table2, font_table2);

                    pdfCommon.AddToCell(table_table2, "占总造价比例 % ", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Closes the 8-row span.
                    writeline(BodiesList2, "消防水", "楼宇智能", "通风空调", "消防电", "其他", "电气", "给排水", "", "", "", "", "", "占总造价比例", Data_Model, pdfCommon, table_table2, font_table2);

                    // Node moves to the 主要工程量指标 child.
                    foreach (DataBaseInterFace.Model.QingBiaoData childNode in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Decimal))
                    {
                        Data_Model = GetChild(childNode, "主要工程量指标");
                    }
                    //各项工料指标表格
                    pdfCommon.AddToCell(table_table2, "各项工料指标", 6, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Two-column label slot.
                    pdfCommon.AddToCell(table_table2, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "电线(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "电缆(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "电视线(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "电话线(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "网络线(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "信号线(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "电线管(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "灯具(套)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "开关(个)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "插座(个)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "电视插座(个)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "电话插座(个)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "网络插座(个)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Two-column 探测器.
                    pdfCommon.AddToCell(table_table2, "探测器(个)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);

                    // Fourteen keys.
                    string[] Bodies_List5 = "电线,电缆,电视线,电话线,网络线,信号线,电线管,灯具,开关,插座,电视插座,电话插座,网络插座,探测器".Split(',');
                    pdfCommon.AddToCell(table_table2, "工程量", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // 探测器 in slot 1.
                    writeline(Bodies_List5, "探测器", "", "", "", "", "", "", "", "", "", "", "", "工程量", Data_Model, pdfCommon, table_table2, font_table2);

                    pdfCommon.AddToCell(table_table2, "平米用量", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // 平米用量 row.
                    writeline(Bodies_List5, "探测器", "", "", "", "", "", "", "", "", "", "", "", "平米用量", Data_Model, pdfCommon, table_table2, font_table2);

                    // Second quantity header.
                    pdfCommon.AddToCell(table_table2, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "喷头(个)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "室内消火栓(套)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "消防水管(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "空调水管(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "给水管(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "排水管(m)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "燃气管道(m)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "卫生洁具(套)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "风管(m2)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    pdfCommon.AddToCell(table_table2, "风口(个)", 1, 1, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Two-column header for the last column.
                    pdfCommon.AddToCell(table_table2, "风机盘管(台)", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);

                    // Eleven keys; the last is 制冷主机.
                    string[] Bodies_List6 = "喷头,室内消火栓,消防水管,空调水管,给水管,排水管,燃气管道,卫生洁具,风管,风口,制冷主机".Split(',');
                    pdfCommon.AddToCell(table_table2, "工程量", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Four filled slots.
                    writeline(Bodies_List6, "制冷主机", "室内消火栓", "燃气管道", "卫生洁具", "", "", "", "", "", "", "", "", "工程量", Data_Model, pdfCommon, table_table2, font_table2);

                    pdfCommon.AddToCell(table_table2, "平米用量", 1, 2, 1, Element.ALIGN_MIDDLE, font_table2, null);
                    // Closes the 6-row span.
                    writeline(Bodies_List6, "制冷主机", "室内消火栓", "燃气管道", "卫生洁具", "", "", "", "", "", "", "", "", "平米用量", Data_Model, pdfCommon, table_table2, font_table2);
                    // The table goes into the section.
                    pdfCommon.AddInSection(table_table2, subCatPart2);

                    // Page break within the section.
                    subCatPart2.NewPage();
                    #endregion
                }
            }
        }

        #endregion
    }
}
