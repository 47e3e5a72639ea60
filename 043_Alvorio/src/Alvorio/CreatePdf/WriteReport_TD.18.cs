/*
 * Builds the PDF section for one unit project's economic indicator analysis, using iTextSharp
 * tables. It reads the tax mode from gc.DicData["Qdgf"] and a project kind from the children of
 * the project's GCXM items, then takes one of six fixed layouts for each of the two modes. Each
 * layout fills a sixteen-column PdfPTable in reading order: headings come from pdfCommon.AddToCell
 * and value rows from writeline, fed by the node GetChild last found. A one-column footer table
 * with software name, version and test number from xm.QtxxList follows, and both tables go into a
 * new Section under chap.
 */
using System;
using System.Linq;
using iTextSharp.text.pdf;
using iTextSharp.text;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    partial class WriteReport_TD
    {

        /// <summary>
        /// gc supplies the mode key, the project name (Mc) and the indicator tree, xm the footer
        /// data, report the title and table fonts, and chap receives the new section. If
        /// versionname is neither of the two handled strings, or dwgczbdj matches none of the six
        /// kinds in that mode, the call ends after the page break below and adds no section.
        /// </summary>
        public static void WriteZbfx_GX(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // This page request runs before any branch test, so it happens even when no layout is
            // written.
            pdfCommon.NewPage(1);

            // Only the exact strings 2016一般 and 2016简易 lead to output. String == is an ordinal,
            // case-sensitive comparison, so any other spelling falls through both branches without
            // a message.
            string versionname = gc.DicData["Qdgf"];
           
            // dwgczbdj ends as the Mc of the last child of the last GCXM item that has children,
            // because every match overwrites the one before. Example: items A with child 土建工程 and
            // B with child 安装工程 leave 安装工程. With no GCXM item, or none with children, it stays
            // empty and no layout branch runs.
            string dwgczbdj = "";
            foreach (QingBiaoData child1 in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
            {
                foreach (QingBiaoData child2 in child1.Children)
                {
                    dwgczbdj = child2.Mc;
                }
            }

            // General tax mode (一般计税法). Its six layouts differ from the 简易 ones mainly in the
            // title suffix and in using 增值税 as the tax key in the cost list.
            if (versionname == "2016一般")
            {
                // Building layout. tab_Content gets 21 rows: 12 under the stacked label in column
                // 1, 6 under the quantity label and 3 under the material label.
                if (dwgczbdj == "土建工程")
                {
                    pdfCommon.NewPage(1);
                    // The section is created under chap before any content exists. The title and
                    // project-name paragraphs go in first, and both tables are attached only at
                    // the end, after all their cells are written.
                    Section section = pdfCommon.CreateSection("土建工程造价经济指标分析表", 1, chap);
                    Paragraph pZbfx = new Paragraph("土建工程造价经济指标分析表（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    // Alignment 1 is iText's centred alignment. The project-name paragraph below
                    // uses 0, left alignment.
                    pZbfx.Alignment = 1;
                    section.Add(pZbfx);
                    // The two trailing newlines add blank lines between the project name and the
                    // table.
                    Paragraph gc_sectionName = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, iTextSharp.text.Color.BLACK));
                    gc_sectionName.Alignment = 0;
                    section.Add(gc_sectionName);
                    // Sixteen equal weights. Column 1 holds the stacked block labels, so every row
                    // beside a label must span the other fifteen. Heading row: 1 (label) + 2
                    // (项目名称) + 1 (工程总造价) + 6 (其中1 table) + 5 (其中2 table) + 1 (其中3 table) = 16.
                    float[] widths = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    PdfPTable tab_Content = pdfCommon.CreatePDFTable(widths);

                    // fConten is the one font used for every heading, value and footer cell of
                    // this layout. Only the title paragraph uses report.ReportTitle.
                    Font fConten = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    //1行
                    pdfCommon.AddToCell(tab_Content, "工\n程\n经\n济\n指\n标", 12, 1, 1, 5, fConten);
                    // The stacked label just above spans 12 rows: this heading row, the three
                    // 金额/单方造价/比例 rows, and two sub-item blocks of a heading plus three rows (1 + 3
                    // + 4 + 4 = 12). Each newline in its text puts one character on its own line,
                    // so the narrow column shows the label vertically.
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "工程总造价", 1, 1, 1, 5, fConten);
                    // widths is reused for each nested heading table. The weight count must equal
                    // the cells per row of that table: here six sub-headings, under a 其中1 cell
                    // that spans all six.
                    widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };
                    PdfPTable table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中1", 1, 6, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "分部分项和单价措施项目工程费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "总价措施项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "其他项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "税前项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "规费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "增值税", 1, 1, 1, 5, fConten);
                    // The whole nested table becomes one cell spanning six columns of tab_Content,
                    // so its six sub-headings sit above the six value cells written later for
                    // 分部分项… through 增值税.
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 6);

                    widths = new float[] { 2f, 2f, 2f, 2f, 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中2", 1, 5, 1, 5, fConten);
                    // The blank lines around these short labels make each cell several lines tall.
                    // The 其中2 table holds five sub-headings, one per column.
                    pdfCommon.AddToCell(table_temp, "\n\n人工费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n材料费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n机械费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n管理费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n利润\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 5);
                    // From here widths holds a single weight. tab_Content2 near the end is built
                    // from this same array, so the footer table has one column.
                    widths = new float[] { 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中3", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 1);

                    // ss lists the value keys in the same order as the sub-headings above: 1 + 6 +
                    // 5 + 1 = 13 keys. With the two-column row label that gives 2 + 13 = 15 cells,
                    // which fills the row beside the stacked label.
                    string ss = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,增值税,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费";
                    string[] tempss = ss.Split(',');
                    QingBiaoData child3 = null;
                    // Each GCXM item overwrites child3 with its own 单位工程经济指标 node, so the last
                    // item's node is used. With no GCXM item, child3 is still null when it reaches
                    // writeline.
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "单位工程经济指标");
                        int s2 = child3.Children.Count;
                    }

                    // The row label spans two columns. The writeline call after it fills the
                    // remaining thirteen.
                    pdfCommon.AddToCell(tab_Content, "金额(元)", 1, 2, 1, 5, fConten);

                    // The nine slots after tempss name keys whose headings were drawn wider than
                    // one column. They are empty here because every cost sub-heading above is one
                    // column wide. Only the last text argument changes across the three rows that
                    // follow, so all three cover the same thirteen keys.
                    writeline(tempss, "", "", "", "", "", "", "", "", "", "金额", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "单方造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);

                    // Second block of the 12-row group: the heading spans 2, nine sub-headings
                    // span 1, and 屋面防水工程 and 保温隔热防腐工程 span 2 each, so 2 + 9 + 4 = 15.
                    pdfCommon.AddToCell(tab_Content, "分部分项和单价措施项目工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "土石方工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "桩与地基基础工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砌筑工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砼及钢筋工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "木结构工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "金属结构工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "屋面防水工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "保温隔热防腐工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "楼地面工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "墙柱面工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "天棚工程", 1, 1, 1, 5, fConten);


                    // The key for the heading 保温隔热防腐工程 is written 防腐隔热保温工程, and the writeline
                    // calls below name that key. The text in ss is what is passed on, not the
                    // heading text.
                    ss = "土石方工程,桩与地基基础工程,砌筑工程,砼及钢筋工程,木结构工程,金属结构工程,屋面防水工程,防腐隔热保温工程,楼地面工程,墙柱面工程,天棚工程";
                    tempss = ss.Split(',');


                    // child3 switches to the sub-item node. It serves both sub-item blocks,
                    // because no other lookup comes before the quantity section.
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "分部分项和单价措施经济指标");
                    }

                    pdfCommon.AddToCell(tab_Content, "分项造价（元）", 1, 2, 1, 5, fConten);

                    // The two named keys are exactly the two headings drawn two columns wide in
                    // this block: 2 + 9×1 + 2×2 = 15 cells per value row.
                    writeline(tempss, "屋面防水工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "分项造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);


                    writeline(tempss, "屋面防水工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "单方造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "屋面防水工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);

                    // Third and last block under the 12-row label, with the same width rule: 2 +
                    // nine single headings + 混凝土运输及泵送工程 and 大型机械设备基础安拆及进退场费 at 2 each = 15.
                    pdfCommon.AddToCell(tab_Content, "分部分项和单价措施项目工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "门窗工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "油漆涂料裱糊工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "其他装饰工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "脚手架工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "垂直运输工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "模板工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "混凝土运输及泵送工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "大型机械设备基础安拆及进退场费", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "材料二次运输", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "成品保护工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "其他", 1, 1, 1, 5, fConten);

                    ss = "门窗工程,油漆涂料裱糊工程,其他装饰工程,脚手架工程,垂直运输工程,模板工程,混凝土运输及泵送工程,大型机械设备基础安拆及进退场费,材料二次运输,成品保护工程,其它";
                    tempss = ss.Split(',');

                    pdfCommon.AddToCell(tab_Content, "分项造价（元）", 1, 2, 1, 5, fConten);

                    // The named keys are the two wide headings of this block. The row uses child3
                    // from the sub-item lookup made before the previous block.
                    writeline(tempss, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "分项造价", child3, pdfCommon, tab_Content, fConten);

                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "单方造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);



                    // Quantity values come from a separate node, 主要工程量指标, again taken from the
                    // last GCXM item.
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "主要工程量指标");
                    }


                    // The new label in column 1 spans six rows: two groups of heading, 总工程量 and
                    // 百方指标 rows. The first heading row is 2 + 13 single columns = 15.
                    pdfCommon.AddToCell(tab_Content, "每平方米建筑面积主要工程量指标", 6, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "土石方挖方(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "土石方填方(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "桩基础(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "桩基础(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砌体(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砼基础(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砼柱(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砼梁(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砼墙(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砼楼板(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砼其他(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "钢筋(t)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "金属结构(t)", 1, 1, 1, 5, fConten);

                    // 桩基础 is the key for the 桩基础(m3) column and 桩基础m for the 桩基础(m) column, so the
                    // two pile columns have different keys.
                    ss = "土石方挖方,土石方填方,桩基础,桩基础m,砌体,砼基础,砼柱,砼梁,砼墙,砼楼板,砼其他,钢筋,金属结构";
                    tempss = ss.Split(',');


                    pdfCommon.AddToCell(tab_Content, "总工程量", 1, 2, 1, 5, fConten);

                    // All thirteen quantity headings are one column wide, so no key is named in
                    // the nine slots.
                    writeline(tempss, "", "", "", "", "", "", "", "", "", "总工程量", child3, pdfCommon, tab_Content, fConten);

                    pdfCommon.AddToCell(tab_Content, "百方指标", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "百方指标", child3, pdfCommon, tab_Content, fConten);




                    // Second quantity group under the same six-row label, still reading child3
                    // from 主要工程量指标: 2 + 13 single columns = 15.
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "屋面(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "楼地面(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "内墙装饰(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "外墙装饰(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "门(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "窗(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "基础模板(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "柱模板(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "梁模板(m2))", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砼墙模板(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "楼板模板(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "其他模板(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "外墙脚手架(m2)", 1, 1, 1, 5, fConten);
                    ss = "屋面,楼地面,内墙装饰,外墙装饰,门,窗,基础模板,柱模板,梁模板,砼墙模板,楼板模板,其他模板,外墙脚手架";
                    tempss = ss.Split(',');

                    pdfCommon.AddToCell(tab_Content, "总工程量", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "总工程量", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "百方指标", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "百方指标", child3, pdfCommon, tab_Content, fConten);

                    // Switches to the material node. Its label below spans three rows: heading,
                    // 总工料量 and 百方指标.
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "主要工料指标");
                    }


                    // Material heading row: 2 + eleven single columns + 墙面砖 at 2 = 15. This is why
                    // writeline names 墙面砖 below.
                    pdfCommon.AddToCell(tab_Content, "每平方米建筑面积主要工料指标", 3, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "人工费（元)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "商品砼(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "钢筋(t)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "水泥(t)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砂(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "石(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "木材(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砌块(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砖(千块)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "胶合板(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "地板砖(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "墙面砖(m2)", 1, 2, 1, 5, fConten);

                    // Twelve keys matching the twelve headings. In this list only 砌块m3 carries a
                    // unit in its key text.
                    ss = "人工,商品砼,钢筋,水泥,砂,石,木材,砌块m3,砖,胶合板,地板砖,墙面砖";
                    tempss = ss.Split(',');


                    pdfCommon.AddToCell(tab_Content, "总工料量", 1, 2, 1, 5, fConten);

                    writeline(tempss, "墙面砖", "", "", "", "", "", "", "", "", "总工料量", child3, pdfCommon, tab_Content, fConten);

                    pdfCommon.AddToCell(tab_Content, "百方指标", 1, 2, 1, 5, fConten);

                    writeline(tempss, "墙面砖", "", "", "", "", "", "", "", "", "百方指标", child3, pdfCommon, tab_Content, fConten);


                    // widths still holds the single weight from the 其中3 step, so the footer table
                    // has one column.
                    PdfPTable tab_Content2 = pdfCommon.CreatePDFTable(widths);
                    //************************The last line，填充软件名
                    string rjName = "";
                    string rjVersion = "";
                    string rjPingCeNum = "";
                    // Each QtxxList entry carries a key/value pair in its DicData. If a key
                    // repeats, the later entry overwrites the earlier one. A missing key leaves
                    // the empty default, which shows as a gap in the footer line.
                    foreach (QingBiaoData rjob in xm.QtxxList)
                    {
                        if (rjob.DicData["Key"] == "软件名称")
                        {
                            rjName = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "版本号")
                        {
                            rjVersion = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "软件测评合格编号")
                        {
                            // The test-number value may hold several numbers joined by '*'.
                            // Example: 12*A7*A9 splits into 12, A7 and A9, and A7 is kept.
                            string pc = rjob.DicData["Value"];
                            string[] pcs = pc.Split('*');
                            foreach (string p in pcs)
                            {
                                // Contains is case-sensitive, so only an upper-case A counts. The
                                // break keeps the first match. If no part matches, rjPingCeNum
                                // keeps whatever it held before.
                                if (p.Contains("A"))
                                {
                                    rjPingCeNum = p;
                                    break;
                                }
                            }
                        }
                    }
                    // Name and version are joined with no separator, so Calc and 3.0 give Calc3.0.
                    // 号 is appended after the test number even when that number is empty. The
                    // whole line goes into the one cell of the footer table.
                    pdfCommon.AddCellNoBoard(tab_Content2, "软件名称及版本号：" + rjName + rjVersion + "                   软件测评合格编号：" + rjPingCeNum + "号", fConten, 1, 1);
                    //***********************添加单位工程查看 表格
                    pdfCommon.AddInSection(tab_Content, section);
                    // The main table is added before the footer, so the footer line follows the
                    // last material row.
                    pdfCommon.AddInSection(tab_Content2, section);
                    // Ends the section with a page break, so whatever is written next starts on a
                    // fresh page.
                    section.NewPage();
                }
                else if (dwgczbdj == "安装工程")
                {
                    // Installation layout. tab_Content gets 14 rows: 8 under the top label and 6
                    // under the 各项工料指标 label. It has no separate material block.
                    pdfCommon.NewPage(1);
                    Section section = pdfCommon.CreateSection("建筑安装工程造价经济指标分析表", 1, chap);
                    Paragraph pZbfx = new Paragraph("建筑安装工程造价经济指标分析表（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    pZbfx.Alignment = 1;
                    section.Add(pZbfx);
                    Paragraph gc_sectionName = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, iTextSharp.text.Color.BLACK));
                    gc_sectionName.Alignment = 0;
                    section.Add(gc_sectionName);
                    // Sixteen weights, as in the other layouts of this method. Heading row 1 + 2 +
                    // 1 + 5 + 5 + 2 = 16, because the 其中3 table is two wide here.
                    float[] widths = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    PdfPTable tab_Content = pdfCommon.CreatePDFTable(widths);
                    Font fConten = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // This label is written on one line, not stacked. It spans eight rows: the
                    // heading plus three value rows, then the sub-item heading plus three rows (4
                    // + 4).
                    pdfCommon.AddToCell(tab_Content, "工程经济指标", 8, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "工程总造价", 1, 1, 1, 5, fConten);

                    // 其中1 has five parts here. There is no 税前项目费 column, so the cost key list
                    // below has 12 entries instead of 13.
                    widths = new float[] { 2f, 2f, 2f, 2f, 2f };
                    PdfPTable table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中1", 1, 5, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "分部分项和单价措施项目工程费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "总价措施项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "其他项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "规费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "增值税", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 5);

                    widths = new float[] { 2f, 2f, 2f, 2f, 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    // Five sub-headings. 材料(设备)费 has no blank-line padding, unlike its neighbours.
                    pdfCommon.AddToCell(table_temp, "其中2", 1, 5, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n人工费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "材料(设备)费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n机械费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n管理费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n利润\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 5);
                    widths = new float[] { 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中3", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 2);

                    // Twelve keys. 材料设备费 is the key of the 材料(设备)费 heading. Value row: 2 + 11
                    // single columns + the two-wide 安全防护 column = 15.
                    string ss = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,规费,增值税,人工费,材料设备费,机械费,管理费,利润,其中安全防护文明施工措施费";
                    string[] tempss = ss.Split(',');
                    QingBiaoData child3 = null;
                    // Same lookup as in the building layout: the last GCXM item's 单位工程经济指标 node is
                    // used.
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "单位工程经济指标");
                        int s2 = child3.Children.Count;
                    }

                    pdfCommon.AddToCell(tab_Content, "金额(元)", 1, 2, 1, 5, fConten);

                    // The only key named is the 安全防护 cost, because it is the only column in this
                    // row that is two wide.
                    writeline(tempss, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "金额", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "单方造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);




                    // Sub-item heading: 2 + 电气 at 1 + six headings at 2 = 15.
                    pdfCommon.AddToCell(tab_Content, "分部分项和单价措施项目工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电气", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "给排水", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "消防", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "楼宇智能", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "通风空调", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "燃气", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "其他", 1, 2, 1, 5, fConten);


                    ss = "电气,给排水,消防,楼宇智能,通风空调,燃气,其他";
                    tempss = ss.Split(',');


                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "分部分项和单价措施经济指标");
                    }

                    pdfCommon.AddToCell(tab_Content, "分项造价（元）", 1, 2, 1, 5, fConten);

                    // 给排水 through 其他 are named as the six two-wide keys, which leaves 电气 as the
                    // only single column.
                    writeline(tempss, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "分项造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "单方造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);

                    // Both quantity groups of this layout read from 各项工料指标. No further lookup
                    // follows in this branch.
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "各项工料指标");
                    }

                    // The label spans six rows: two groups of heading, 工程量 and 平米用量. First group:
                    // 2 + 13 single columns = 15.
                    pdfCommon.AddToCell(tab_Content, "各项工料指标", 6, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电线(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电缆(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电视线(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电话线(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "网络线(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "信号线(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电线管(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "灯具(套)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "开关(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "插座(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电视插座(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电话插座(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "网络插座(个)", 1, 1, 1, 5, fConten);

                    ss = "电线,电缆,电视线,电话线,网络线,信号线,电线管,灯具,开关,插座,电视插座,电话插座,网络插座";
                    tempss = ss.Split(',');
                    pdfCommon.AddToCell(tab_Content, "工程量）", 1, 2, 1, 5, fConten);
                    writeline(tempss, "", "", "", "", "", "", "", "", "", "工程量", child3, pdfCommon, tab_Content, fConten);

                    pdfCommon.AddToCell(tab_Content, "平米用量", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "平米用量", child3, pdfCommon, tab_Content, fConten);



                    // Second quantity group: 2 + eleven single columns + 室内消火栓 at 2 = 15.
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "探测器(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "喷头(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "室内消火栓(套)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "消防水管(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "空调水管(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "给水管(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "排水管(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "燃气管道(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "卫生洁具(套)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "风管(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "风口(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "风机盘管(台)", 1, 1, 1, 5, fConten);
                    ss = "探测器,喷头,室内消火栓,消防水管,空调水管,给水管,排水管,燃气管道,卫生洁具,风管,风口,风机盘管";
                    tempss = ss.Split(',');

                    pdfCommon.AddToCell(tab_Content, "工程量）", 1, 2, 1, 5, fConten);

                    // 室内消火栓 is named because it is the only two-wide heading in this group.
                    writeline(tempss, "室内消火栓", "", "", "", "", "", "", "", "", "工程量", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "平米用量", 1, 2, 1, 5, fConten);

                    writeline(tempss, "室内消火栓", "", "", "", "", "", "", "", "", "平米用量", child3, pdfCommon, tab_Content, fConten);

                    
                    // widths still holds the single weight set before the 其中3 table, so this
                    // footer table has one column.
                    PdfPTable tab_Content2 = pdfCommon.CreatePDFTable(widths);
                    //************************The last line，填充软件名
                    string rjName = "";
                    string rjVersion = "";
                    string rjPingCeNum = "";
                    // The footer lookup matches the building layout: the last entry wins for each
                    // key, and the test number is the first '*'-separated part containing A.
                    foreach (QingBiaoData rjob in xm.QtxxList)
                    {
                        if (rjob.DicData["Key"] == "软件名称")
                        {
                            rjName = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "版本号")
                        {
                            rjVersion = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "软件测评合格编号")
                        {
                            string pc = rjob.DicData["Value"];
                            string[] pcs = pc.Split('*');
                            foreach (string p in pcs)
                            {
                                if (p.Contains("A"))
                                {
                                    rjPingCeNum = p;
                                    break;
                                }
                            }
                        }
                    }
                    // Builds the same footer line as the other layouts, in one cell.
                    pdfCommon.AddCellNoBoard(tab_Content2, "软件名称及版本号：" + rjName + rjVersion + "                   软件测评合格编号：" + rjPingCeNum + "号", fConten, 1, 1);
                    //***********************添加单位工程查看 表格
                    pdfCommon.AddInSection(tab_Content, section);
                    // Both tables are placed into the section only here, after every cell has been
                    // written, and the page break follows.
                    pdfCommon.AddInSection(tab_Content2, section);
                    section.NewPage();
                }
                else if (dwgczbdj == "市政工程")
                {
                    // Road layout. tab_Content gets 14 rows: 8 under the stacked label, 3 for
                    // per-kilometre quantities and 3 for per-kilometre materials.
                    pdfCommon.NewPage(1);
                    Section section = pdfCommon.CreateSection("市政道路工程造价经济指标分析表", 1, chap);
                    Paragraph pZbfx = new Paragraph("市政道路工程造价经济指标分析表（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    pZbfx.Alignment = 1;
                    section.Add(pZbfx);
                    Paragraph gc_sectionName = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, iTextSharp.text.Color.BLACK));
                    gc_sectionName.Alignment = 0;
                    section.Add(gc_sectionName);
                    float[] widths = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    PdfPTable tab_Content = pdfCommon.CreatePDFTable(widths);

                    Font fConten = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    //1行
                    pdfCommon.AddToCell(tab_Content, "工\n程\n经\n济\n指\n标", 8, 1, 1, 5, fConten);
                    // The stacked label above spans 8 rows: the heading plus three value rows, and
                    // the 分部分项工程 heading plus three rows. The heading row splits 1 + 2 + 1 + 6 + 5
                    // + 1 = 16, as in the building layout.
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "工程总造价", 1, 1, 1, 5, fConten);
                    widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };
                    PdfPTable table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中1", 1, 6, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "分部分项和单价措施项目工程费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "总价措施项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "其他项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "税前项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "规费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "增值税", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 6);

                    widths = new float[] { 2f, 2f, 2f, 2f, 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中2", 1, 5, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n人工费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n材料费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n机械费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n管理费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n利润\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 5);
                    widths = new float[] { 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中3", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 1);

                    // Same thirteen cost keys as the general building layout, so each of the three
                    // value rows has 2 + 13 cells.
                    string ss = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,增值税,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费";
                    string[] tempss = ss.Split(',');
                    QingBiaoData child3 = null;
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "单位工程经济指标");
                        int s2 = child3.Children.Count;
                    }

                    pdfCommon.AddToCell(tab_Content, "金额(元)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "金额", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "单方造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);

                    // Sub-item heading: 2 + seven single headings + 大型机械进退场及安拆费, 施工排水、降水 and
                    // 筑岛、便道、便桥 at 2 each = 2 + 7 + 6 = 15.
                    pdfCommon.AddToCell(tab_Content, "分部分项工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "土石方工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "道路工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "管网工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "交通设施", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "路灯", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "施工护栏", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "大型机械进退场及安拆费", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "施工排水、降水", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "筑岛、便道、便桥", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "其他工程", 1, 1, 1, 5, fConten);


                    // Where the headings contain 、, the keys drop it: 施工排水降水 and 筑岛便道便桥.
                    ss = "土石方工程,道路工程,管网工程,交通设施,路灯,施工护栏,大型机械进退场及安拆费,施工排水降水,筑岛便道便桥,其他工程";
                    tempss = ss.Split(',');


                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "分部分项和单价措施经济指标");
                    }

                    pdfCommon.AddToCell(tab_Content, "分项造价（元）", 1, 2, 1, 5, fConten);

                    // The three named keys are the three two-wide headings. They are listed in a
                    // different order from ss; the value row still follows the order of ss.
                    writeline(tempss, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "分项造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);

                    // Per-kilometre quantities come from the 每公里主要工程量指标 node of the last GCXM
                    // item.
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "每公里主要工程量指标");
                    }
                    // Three rows: heading, 总工程量 and 公里指标. Heading: 2 + three single columns + five
                    // at 2 = 15.
                    pdfCommon.AddToCell(tab_Content, "每公里主要工程量指标", 3, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "土石方挖方(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "土石方填方(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "道路面层(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "人行道(m2)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "桥梁面积(m2)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "隧道长度(m)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "排水主管道铺设(m", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "给水、燃气主管道铺设(m)", 1, 2, 1, 5, fConten);
                    // 给水燃气管道铺设 is the key for the 给水、燃气主管道铺设 heading. The writeline calls below
                    // name the same key text.
                    ss = "土石方挖方,土石方填方,道路面层,人行道,桥梁面积,隧道长度,排水主管道铺设,给水燃气管道铺设";
                    tempss = ss.Split(',');


                    pdfCommon.AddToCell(tab_Content, "总工程量", 1, 2, 1, 5, fConten);

                    // The named keys are the five two-wide headings from 人行道 onwards.
                    writeline(tempss, "人行道", "桥梁面积", "隧道长度", "排水主管道铺设", "给水燃气管道铺设", "", "", "", "", "总工程量", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "公里指标", 1, 2, 1, 5, fConten);

                    writeline(tempss, "人行道", "桥梁面积", "隧道长度", "排水主管道铺设", "给水燃气管道铺设", "", "", "", "", "公里指标", child3, pdfCommon, tab_Content, fConten);


                    // Materials come from 每公里主要工料指标.
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "每公里主要工料指标");
                    }


                    // Heading: 2 + 13 single columns = 15, so no key is named in the writeline
                    // calls below.
                    pdfCommon.AddToCell(tab_Content, "每公里主要工料指标", 3, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "人工费(元)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "普通钢筋(t)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "预应力钢筋(t)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "水泥混凝土(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "沥青混凝土(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "普通沥青(t)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "改性沥青(t)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "水泥(t)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砾石(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "碎石(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砂(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "片石(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "排水管(m)", 1, 1, 1, 5, fConten);
                    ss = "人工,普通钢筋,预应力钢筋,水泥混凝土,沥青混凝土,普通沥青,改性沥青,水泥,砾石,碎石,砂,片石,排水管";
                    tempss = ss.Split(',');

                    pdfCommon.AddToCell(tab_Content, "总工料量", 1, 2, 1, 5, fConten);

                    // All nine slots are empty, matching the single-column material headings.
                    writeline(tempss, "", "", "", "", "", "", "", "", "", "总工料量", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "公里指标", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "公里指标", child3, pdfCommon, tab_Content, fConten);

                    
                    // The footer is again one column, because widths last held a single weight.
                    PdfPTable tab_Content2 = pdfCommon.CreatePDFTable(widths);
                    //************************The last line，填充软件名
                    string rjName = "";
                    string rjVersion = "";
                    string rjPingCeNum = "";
                    foreach (QingBiaoData rjob in xm.QtxxList)
                    {
                        if (rjob.DicData["Key"] == "软件名称")
                        {
                            rjName = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "版本号")
                        {
                            rjVersion = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "软件测评合格编号")
                        {
                            string pc = rjob.DicData["Value"];
                            string[] pcs = pc.Split('*');
                            foreach (string p in pcs)
                            {
                                if (p.Contains("A"))
                                {
                                    rjPingCeNum = p;
                                    break;
                                }
                            }
                        }
                    }
                    pdfCommon.AddCellNoBoard(tab_Content2, "软件名称及版本号：" + rjName + rjVersion + "                   软件测评合格编号：" + rjPingCeNum + "号", fConten, 1, 1);
                    //***********************添加单位工程查看 表格
                    pdfCommon.AddInSection(tab_Content, section);
                    // The footer table follows the main table, then the page break.
                    pdfCommon.AddInSection(tab_Content2, section);
                    section.NewPage();
                }
                else if (dwgczbdj == "园林工程")
                {
                    // Landscaping layout. tab_Content gets 14 rows: 8 under the stacked label,
                    // then three-row blocks for per-square-metre quantities and materials.
                    pdfCommon.NewPage(1);
                    Section section = pdfCommon.CreateSection("园林绿化工程造价经济指标分析表", 1, chap);
                    Paragraph pZbfx = new Paragraph("园林绿化工程造价经济指标分析表（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    pZbfx.Alignment = 1;
                    section.Add(pZbfx);
                    Paragraph gc_sectionName = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, iTextSharp.text.Color.BLACK));
                    gc_sectionName.Alignment = 0;
                    section.Add(gc_sectionName);
                    float[] widths = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    PdfPTable tab_Content = pdfCommon.CreatePDFTable(widths);
                    Font fConten = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // Eight-row stacked label, as in the road layout. The nested 6/5/1 heading
                    // tables give the same sixteen columns.
                    pdfCommon.AddToCell(tab_Content, "工\n程\n经\n济\n指\n标", 8, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "工程总造价", 1, 1, 1, 5, fConten);

                    widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };
                    PdfPTable table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中1", 1, 6, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "分部分项和单价措施项目工程费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "总价措施项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "其他项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "税前项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "规费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "增值税", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 6);

                    widths = new float[] { 2f, 2f, 2f, 2f, 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中2", 1, 5, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n人工费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n材料费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n机械费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n管理费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n利润\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 5);
                    widths = new float[] { 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中3", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 1);

                    // Same thirteen cost keys as the general building and road layouts.
                    string ss = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,增值税,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费";
                    string[] tempss = ss.Split(',');
                    QingBiaoData child3 = null;
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "单位工程经济指标");
                        int s2 = child3.Children.Count;
                    }

                    pdfCommon.AddToCell(tab_Content, "金额(元)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "金额", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);
                    // Five sub-item headings with widths 2, 2, 3, 3, 3. With the two-wide label
                    // that gives 2 + 4 + 9 = 15.
                    pdfCommon.AddToCell(tab_Content, "分部分项和单价措施项目工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "绿化种植", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "土石方工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "亭（廊）工程", 1, 3, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "园路园桥", 1, 3, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "其他（小品、桌椅等）", 1, 3, 1, 5, fConten);


                    // 亭廊工程 is the key for the heading 亭（廊）工程, and 其他 the key for 其他（小品、桌椅等）.
                    ss = "绿化种植,土石方工程,亭廊工程,园路园桥,其他";
                    tempss = ss.Split(',');


                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "分部分项和单价措施经济指标");
                    }

                    pdfCommon.AddToCell(tab_Content, "分项造价（元）", 1, 2, 1, 5, fConten);

                    // Slots one to six take keys whose headings are two wide, and slots seven to
                    // nine take those three wide. Here 绿化种植 and 土石方工程 fill slots one and two, and
                    // the three three-wide keys fill slots seven to nine.
                    writeline(tempss, "绿化种植", "土石方工程", "", "", "", "", "亭廊工程", "园路园桥", "其他", "分项造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "绿化种植", "土石方工程", "", "", "", "", "亭廊工程", "园路园桥", "其他", "造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "绿化种植", "土石方工程", "", "", "", "", "亭廊工程", "园路园桥", "其他", "占总造价比例", child3, pdfCommon, tab_Content, fConten);

                    // Per-square-metre quantities come from the 每平方主要工程量指标 node.
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "每平方主要工程量指标");
                    }

                    // Heading: 2 + six headings at 2 + 草坪 at 1 = 15.
                    pdfCommon.AddToCell(tab_Content, "每平方主要工程量指标", 3, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "乔木、棕榈科植物（株", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "孤植灌木（株）（含花卉、竹类等）", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "片植灌木（m2）（含花卉、水生、攀缘植物等）", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "草坪(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "园路（m2", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "园桥（m2）", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "挖填土石方量（m3）", 1, 2, 1, 5, fConten);
                    // Seven keys. 草坪 is the only one not named in the calls below, matching its
                    // single-column heading.
                    ss = "乔木,孤植灌木,片植灌木,草坪,园路,园桥,挖填土石方量";
                    tempss = ss.Split(',');
                    pdfCommon.AddToCell(tab_Content, "工程量", 1, 2, 1, 5, fConten);

                    // Six two-wide keys fill slots one to six. Slots seven to nine stay empty
                    // because no heading here spans three.
                    writeline(tempss, "乔木", "孤植灌木", "片植灌木", "园路", "园桥", "挖填土石方量", "", "", "", "工程量", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "平方米指标", 1, 2, 1, 5, fConten);

                    writeline(tempss, "乔木", "孤植灌木", "片植灌木", "园路", "园桥", "挖填土石方量", "", "", "", "平方米指标", child3, pdfCommon, tab_Content, fConten);

                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "每平方主要工料指标");
                    }


                    // Material heading: 2 + five headings at 2 + 园林景观项目砌块 at 3 = 15.
                    pdfCommon.AddToCell(tab_Content, "每平方主要工料指标", 3, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "人工费(元)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "园林景观项目商品砼（m3）", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "园林景观项目木材（m3）", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "园林景观项目砌块（千块）", 1, 3, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "园林景观项目地面砖（m2", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "园林景观项目石材（m2）", 1, 2, 1, 5, fConten);

                    ss = "人工费,园林景观项目商品砼,园林景观项目木材,园林景观项目砌块,园林景观项目地面砖,园林景观项目石材";
                    tempss = ss.Split(',');
                    pdfCommon.AddToCell(tab_Content, "总工料量", 1, 2, 1, 5, fConten);

                    // 园林景观项目砌块 goes in slot seven because its heading spans three. The five
                    // two-wide keys fill slots one to five, and slot six is empty.
                    writeline(tempss, "人工费", "园林景观项目商品砼", "园林景观项目木材", "园林景观项目地面砖", "园林景观项目石材", "", "园林景观项目砌块", "", "", "总工料量", child3, pdfCommon, tab_Content, fConten);

                    pdfCommon.AddToCell(tab_Content, "平米指标", 1, 2, 1, 5, fConten);

                    writeline(tempss, "人工费", "园林景观项目商品砼", "园林景观项目木材", "园林景观项目地面砖", "园林景观项目石材", "", "园林景观项目砌块", "", "", "平方指标", child3, pdfCommon, tab_Content, fConten);


                    // widths still holds one weight, so the footer table is single-column.
                    PdfPTable tab_Content2 = pdfCommon.CreatePDFTable(widths);
                    //************************The last line，填充软件名
                    string rjName = "";
                    string rjVersion = "";
                    string rjPingCeNum = "";
                    foreach (QingBiaoData rjob in xm.QtxxList)
                    {
                        if (rjob.DicData["Key"] == "软件名称")
                        {
                            rjName = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "版本号")
                        {
                            rjVersion = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "软件测评合格编号")
                        {
                            string pc = rjob.DicData["Value"];
                            string[] pcs = pc.Split('*');
                            foreach (string p in pcs)
                            {
                                if (p.Contains("A"))
                                {
                                    rjPingCeNum = p;
                                    break;
                                }
                            }
                        }
                    }
                    pdfCommon.AddCellNoBoard(tab_Content2, "软件名称及版本号：" + rjName + rjVersion + "                   软件测评合格编号：" + rjPingCeNum + "号", fConten, 1, 1);
                    //***********************添加单位工程查看 表格
                    pdfCommon.AddInSection(tab_Content, section);
                    // Page break after the landscaping section.
                    pdfCommon.AddInSection(tab_Content2, section);
                    section.NewPage();
                }
                else if (dwgczbdj == "市政工程_2014")
                {
                    // 2014 road layout. tab_Content gets 21 rows: 12 under the stacked label
                    // (heading plus three, 分部分项 plus three, 单价措施 plus three), 3 quantity rows and
                    // 6 material rows.
                    pdfCommon.NewPage(1);
                    Section section = pdfCommon.CreateSection("市政道路工程造价经济指标分析表", 1, chap);
                    Paragraph pZbfx = new Paragraph("市政道路工程造价经济指标分析表（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    pZbfx.Alignment = 1;
                    section.Add(pZbfx);
                    Paragraph gc_sectionName = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, iTextSharp.text.Color.BLACK));
                    gc_sectionName.Alignment = 0;
                    section.Add(gc_sectionName);
                    float[] widths = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    PdfPTable tab_Content = pdfCommon.CreatePDFTable(widths);

                    Font fConten = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    //1行
                    pdfCommon.AddToCell(tab_Content, "工\n程\n经\n济\n指\n标", 12, 1, 1, 5, fConten);
                    // The label above spans 12 rows here, against 8 in the other road layout,
                    // because a 单价措施 block follows the 分部分项 block.
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "工程总造价", 1, 1, 1, 5, fConten);
                    widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };
                    PdfPTable table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中1", 1, 6, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "分部分项和单价措施项目工程费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "总价措施项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "其他项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "税前项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "规费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "增值税", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 6);

                    widths = new float[] { 2f, 2f, 2f, 2f, 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中2", 1, 5, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n人工费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n材料费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n机械费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n管理费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n利润\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 5);
                    widths = new float[] { 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中3", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 1);

                    string ss = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,增值税,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费";
                    string[] tempss = ss.Split(',');
                    QingBiaoData child3 = null;
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "单位工程经济指标");
                        int s2 = child3.Children.Count;
                    }

                    pdfCommon.AddToCell(tab_Content, "金额(元)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "金额", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);

                    // The \n splits this heading over two lines. Widths: 2 + 土石方 2 + 道路 2 + 管网 3 +
                    // 交通 2 + 桥涵 2 + 其他 2 = 15.
                    pdfCommon.AddToCell(tab_Content, "分部分项\n项目工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "土石方工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "道路工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "管网工程", 1, 3, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "交通设施", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "桥涵", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "其他工程", 1, 2, 1, 5, fConten);


                    ss = "土石方工程,道路工程,管网工程,交通设施,桥涵,其他工程";
                    tempss = ss.Split(',');


                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "分部分项和单价措施经济指标");
                    }

                    pdfCommon.AddToCell(tab_Content, "分项造价（元）", 1, 2, 1, 5, fConten);

                    // The five two-wide keys fill slots one to five, and 管网工程 sits in slot seven
                    // for its three-wide heading.
                    writeline(tempss, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "管网工程", "", "", "分项造价", child3, pdfCommon, tab_Content, fConten);

                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "管网工程", "", "", "造价", child3, pdfCommon, tab_Content, fConten);

                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "管网工程", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);

                    // This measures block uses child3 from the earlier 分部分项和单价措施经济指标 lookup, with
                    // no new lookup. Widths: 2 + 2 + 2 + 3 + 2 + 2 + 2 = 15.
                    pdfCommon.AddToCell(tab_Content, "单价措施\n项目工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "脚手架", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "施工护栏", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "大型机械进退场及安拆费", 1, 3, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "施工排水、降水", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "筑岛围堰", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "便道、便桥", 1, 2, 1, 5, fConten);

                    // Six keys. 大型机械进退场及安拆费 is the only one with a three-wide heading.
                    ss = "脚手架,施工护栏,大型机械进退场及安拆费,施工排水降水,筑岛围堰,便道便桥";
                    tempss = ss.Split(',');

                    pdfCommon.AddToCell(tab_Content, "分项造价（元）", 1, 2, 1, 5, fConten);

                    // 大型机械进退场及安拆费 sits in slot seven for its three-wide heading. The other five
                    // keys are two wide.
                    writeline(tempss, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "大型机械进退场及安拆费", "", "", "分项造价", child3, pdfCommon, tab_Content, fConten);

                    pdfCommon.AddToCell(tab_Content, "造价(元/公里)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "大型机械进退场及安拆费", "", "", "造价", child3, pdfCommon, tab_Content, fConten);

                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "大型机械进退场及安拆费", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);

                    // Per-kilometre quantities come from 每公里主要工程量指标.
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "每公里主要工程量指标");
                    }


                    // Three rows. Heading: 2 + five single columns + four at 2 = 15.
                    pdfCommon.AddToCell(tab_Content, "每公里主要工程量指标", 3, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "土石方挖方(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "土石方填方(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "水泥砼面层(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "沥青砼面层(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "水泥稳定层(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "碎石(级配)层(m2)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "人行道(m2)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "排水主管道铺设(m)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "给水、燃气主管道铺设(m)", 1, 2, 1, 5, fConten);
                    ss = "土石方挖方,土石方填方,水泥砼面层,沥青砼面层,水泥稳定层,碎石级配层,人行道,排水主管道铺设,给水燃气主管道铺设";
                    tempss = ss.Split(',');


                    pdfCommon.AddToCell(tab_Content, "总工程量", 1, 2, 1, 5, fConten);

                    // The four named keys are the two-wide headings, listed in a different order
                    // from ss.
                    writeline(tempss, "人行道", "碎石级配层", "给水燃气主管道铺设", "排水主管道铺设", "", "", "", "", "", "总工程量", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "公里指标", 1, 2, 1, 5, fConten);

                    writeline(tempss, "人行道", "碎石级配层", "给水燃气主管道铺设", "排水主管道铺设", "", "", "", "", "", "公里指标", child3, pdfCommon, tab_Content, fConten);


                    // Materials come from 每公里主要工料指标. Two groups follow under one label.
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "每公里主要工料指标");
                    }


                    // The label spans six rows for two three-row material groups. First group: 2 +
                    // 人工费 at 1 + six at 2 = 15.
                    pdfCommon.AddToCell(tab_Content, "每公里主要工料指标", 6, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "人工费(元)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "普通钢筋(t)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "水泥混凝土(m3)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "沥青混凝土(m3)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "普通沥青(t)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "改性沥青(t)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "碎石(m3)", 1, 2, 1, 5, fConten);
                    ss = "人工,普通钢筋,水泥混凝土,沥青混凝土,普通沥青,改性沥青,碎石";
                    tempss = ss.Split(',');

                    pdfCommon.AddToCell(tab_Content, "总工料量", 1, 2, 1, 5, fConten);

                    // 人工 is the only single-column key and the only one left unnamed.
                    writeline(tempss, "水泥混凝土", "沥青混凝土", "普通沥青", "改性沥青", "普通钢筋", "碎石", "", "", "", "总工料量", child3, pdfCommon, tab_Content, fConten);

                    pdfCommon.AddToCell(tab_Content, "公里指标", 1, 2, 1, 5, fConten);

                    writeline(tempss, "水泥混凝土", "沥青混凝土", "普通沥青", "改性沥青", "普通钢筋", "碎石", "", "", "", "公里指标", child3, pdfCommon, tab_Content, fConten);


                    // Second material group, under the same label and reading the same child3: 2 +
                    // 砾石 at 1 + six at 2 = 15.
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砾石(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砂砾石(m3)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砂(m3)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "片石(m3)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "人行道砖(m2)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "排水管(m)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "给水、燃气管(m)", 1, 2, 1, 5, fConten);
                    ss = "砾石,砂砾石,砂,片石,人行道砖,排水管,给水燃气管";
                    tempss = ss.Split(',');

                    pdfCommon.AddToCell(tab_Content, "总工料量", 1, 2, 1, 5, fConten);

                    // 砾石 is the only key left unnamed, matching its single-column heading.
                    writeline(tempss, "砂砾石", "砂", "片石", "人行道砖", "排水管", "给水燃气管", "", "", "", "总工料量", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "公里指标", 1, 2, 1, 5, fConten);

                    writeline(tempss, "砂砾石", "砂", "片石", "人行道砖", "排水管", "给水燃气管", "", "", "", "公里指标", child3, pdfCommon, tab_Content, fConten);



                    // The footer width comes from the last widths value, a single weight.
                    PdfPTable tab_Content2 = pdfCommon.CreatePDFTable(widths);
                    //************************The last line，填充软件名
                    string rjName = "";
                    string rjVersion = "";
                    string rjPingCeNum = "";
                    foreach (QingBiaoData rjob in xm.QtxxList)
                    {
                        if (rjob.DicData["Key"] == "软件名称")
                        {
                            rjName = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "版本号")
                        {
                            rjVersion = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "软件测评合格编号")
                        {
                            string pc = rjob.DicData["Value"];
                            string[] pcs = pc.Split('*');
                            foreach (string p in pcs)
                            {
                                if (p.Contains("A"))
                                {
                                    rjPingCeNum = p;
                                    break;
                                }
                            }
                        }
                    }
                    pdfCommon.AddCellNoBoard(tab_Content2, "软件名称及版本号：" + rjName + rjVersion + "                   软件测评合格编号：" + rjPingCeNum + "号", fConten, 1, 1);
                    //***********************添加单位工程查看 表格
                    pdfCommon.AddInSection(tab_Content, section);
                    // The footer table follows the 21-row main table, then the page break.
                    pdfCommon.AddInSection(tab_Content2, section);
                    section.NewPage();
                }
                else if (dwgczbdj == "安装工程_2015")
                {
                    // 2015 installation layout. It has the same rows as the other installation
                    // layout (8 under the top label, 6 under 工程量指标), but splits 消防 into 消防水 and
                    // 消防电, and builds the 其中3 heading as a real two-column table.
                    pdfCommon.NewPage(1);
                    Section section = pdfCommon.CreateSection("安装工程造价经济指标分析表（2015版)", 1, chap);
                    Paragraph pZbfx = new Paragraph("安装工程造价经济指标分析表（2015版)（一般计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    pZbfx.Alignment = 1;
                    section.Add(pZbfx);
                    Paragraph gc_sectionName = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, iTextSharp.text.Color.BLACK));
                    gc_sectionName.Alignment = 0;
                    section.Add(gc_sectionName);
                    float[] widths = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    PdfPTable tab_Content = pdfCommon.CreatePDFTable(widths);
                    Font fConten = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // The one-line label spans eight rows: heading plus three value rows, sub-item
                    // heading plus three rows.
                    pdfCommon.AddToCell(tab_Content, "工程经济指标", 8, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "工程总造价", 1, 1, 1, 5, fConten);

                    // Five parts under 其中1, with no 税前项目费, as in the other installation layout.
                    widths = new float[] { 2f, 2f, 2f, 2f, 2f };
                    PdfPTable table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中1", 1, 5, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "分部分项和单价措施项目工程费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "总价措施项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "其他项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "规费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "增值税", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 5);

                    widths = new float[] { 2f, 2f, 2f, 2f, 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中2", 1, 5, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n人工费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "材料(设备)费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n机械费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n管理费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n利润\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 5);
                    // Here the 其中3 table has two weights, and both of its cells span both columns.
                    // It therefore fills two columns of tab_Content: 1 + 2 + 1 + 5 + 5 + 2 = 16.
                    widths = new float[] { 2f, 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "\n\n其中3\n\n", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "安全防护文明施工措施费", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 2);

                    // Twelve keys. The last one is the two-wide 安全防护 column.
                    string ss = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,规费,增值税,人工费,材料设备费,机械费,管理费,利润,其中安全防护文明施工措施费";
                    string[] tempss = ss.Split(',');
                    QingBiaoData child3 = null;
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "单位工程经济指标");
                        int s2 = child3.Children.Count;
                    }

                    pdfCommon.AddToCell(tab_Content, "金额(元)", 1, 2, 1, 5, fConten);

                    // Only the two-wide 安全防护 key is named. The other eleven columns are single.
                    writeline(tempss, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "金额", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "单方造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);

                    // Heading: 2 + 电气 1 + 给排水 2 + 消防水 1 + 消防电 1 + four at 2 = 15.
                    pdfCommon.AddToCell(tab_Content, "分部分项和单价措施项目工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电气", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "给排水", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "消防水", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "消防电", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "楼宇智能", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "通风空调", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "燃气", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "其他", 1, 2, 1, 5, fConten);


                    ss = "电气,给排水,消防水,消防电,楼宇智能,通风空调,燃气,其他";
                    tempss = ss.Split(',');


                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "分部分项和单价措施经济指标");
                    }

                    pdfCommon.AddToCell(tab_Content, "分项造价（元）", 1, 2, 1, 5, fConten);

                    // The named keys are the five two-wide headings. 电气, 消防水 and 消防电 are the
                    // single columns.
                    writeline(tempss, "给排水", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "分项造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "给排水", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "单方造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "给排水", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);

                    // This layout reads quantities from 主要工程量指标, while the other installation
                    // layout reads them from 各项工料指标.
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "主要工程量指标");
                    }

                    // Six-row label for two groups. First group: 2 + 13 single columns = 15.
                    pdfCommon.AddToCell(tab_Content, "工程量指标", 6, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电线(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电缆(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电视线(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电话线(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "网络线(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "信号线(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电线管(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "灯具(套)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "开关(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "插座(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电视插座(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电话插座(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "网络插座(个)", 1, 1, 1, 5, fConten);

                    ss = "电线,电缆,电视线,电话线,网络线,信号线,电线管,灯具,开关,插座,电视插座,电话插座,网络插座";
                    tempss = ss.Split(',');
                    pdfCommon.AddToCell(tab_Content, "工程量）", 1, 2, 1, 5, fConten);
                    writeline(tempss, "", "", "", "", "", "", "", "", "", "工程量", child3, pdfCommon, tab_Content, fConten);

                    pdfCommon.AddToCell(tab_Content, "平米用量", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "平米用量", child3, pdfCommon, tab_Content, fConten);



                    // Second group: 室内消火栓 is single here and the last column, 制冷主机, is two wide,
                    // giving 2 + 11 + 2 = 15.
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "探测器(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "喷头(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "室内消火栓(套)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "消防水管(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "空调水管(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "给水管(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "排水管(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "燃气管道(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "卫生洁具(套)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "风管(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "风口(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "制冷主机(台)", 1, 2, 1, 5, fConten);
                    ss = "探测器,喷头,室内消火栓,消防水管,空调水管,给水管,排水管,燃气管道,卫生洁具,风管,风口,制冷主机";
                    tempss = ss.Split(',');

                    pdfCommon.AddToCell(tab_Content, "工程量）", 1, 2, 1, 5, fConten);

                    // 制冷主机 is named as the only two-wide key of this group.
                    writeline(tempss, "制冷主机", "", "", "", "", "", "", "", "", "工程量", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "平米用量", 1, 2, 1, 5, fConten);

                    writeline(tempss, "制冷主机", "", "", "", "", "", "", "", "", "平米用量", child3, pdfCommon, tab_Content, fConten);

                    
                    // An explicit single weight is passed because widths now holds two weights
                    // from the 其中3 table. The footer stays one column.
                    PdfPTable tab_Content2 = pdfCommon.CreatePDFTable(new float[] { 2f });
                    //************************The last line，填充软件名
                    string rjName = "";
                    string rjVersion = "";
                    string rjPingCeNum = "";
                    foreach (QingBiaoData rjob in xm.QtxxList)
                    {
                        if (rjob.DicData["Key"] == "软件名称")
                        {
                            rjName = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "版本号")
                        {
                            rjVersion = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "软件测评合格编号")
                        {
                            string pc = rjob.DicData["Value"];
                            string[] pcs = pc.Split('*');
                            foreach (string p in pcs)
                            {
                                if (p.Contains("A"))
                                {
                                    rjPingCeNum = p;
                                    break;
                                }
                            }
                        }
                    }
                    // Same footer line and lookup rules as the other layouts.
                    pdfCommon.AddCellNoBoard(tab_Content2, "软件名称及版本号：" + rjName + rjVersion + "                   软件测评合格编号：" + rjPingCeNum + "号", fConten, 1, 1);
                    //***********************添加单位工程查看 表格
                    pdfCommon.AddInSection(tab_Content, section);
                    pdfCommon.AddInSection(tab_Content2, section);
                    section.NewPage();
                }
            }
            else if (versionname == "2016简易")
            {
                // Simple tax mode (简易计税法), building layout. Rows and column spans match the
                // general building layout. The title suffix differs, and the cost key list uses 税金
                // in place of 增值税.
                if (dwgczbdj == "土建工程")
                {
                    // Page request at the start of the section, before the title is added.
                    pdfCommon.NewPage(1);
                    Section section = pdfCommon.CreateSection("土建工程造价经济指标分析表", 1, chap);
                    Paragraph pZbfx = new Paragraph("土建工程造价经济指标分析表（简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    pZbfx.Alignment = 1;
                    section.Add(pZbfx);
                    Paragraph gc_sectionName = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, iTextSharp.text.Color.BLACK));
                    gc_sectionName.Alignment = 0;
                    section.Add(gc_sectionName);
                    float[] widths = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    PdfPTable tab_Content = pdfCommon.CreatePDFTable(widths);

                    Font fConten_bold = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
                    Font fConten = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    //1行
                    pdfCommon.AddToCell(tab_Content, "工\n程\n经\n济\n指\n标", 12, 1, 1, 5, fConten);
                    // The stacked label above spans 12 rows, as in the general building layout:
                    // heading plus three rows, and two sub-item blocks of four.
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "工程总造价", 1, 1, 1, 5, fConten);
                    widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };
                    PdfPTable table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中1", 1, 6, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "分部分项和单价措施项目工程费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "总价措施项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "其他项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "税前项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "规费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "增值税", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 6);

                    widths = new float[] { 2f, 2f, 2f, 2f, 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中2", 1, 5, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n人工费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n材料费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n机械费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n管理费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n利润\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 5);
                    widths = new float[] { 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中3", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 1);

                    // The tax key is 税金 in this mode, although the nested heading above still
                    // reads 增值税. The other twelve keys and their order match the general building
                    // layout.
                    string ss = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,税金,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费";
                    string[] tempss = ss.Split(',');
                    QingBiaoData child3 = null;
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "单位工程经济指标");
                        int s2 = child3.Children.Count;
                    }

                    pdfCommon.AddToCell(tab_Content, "金额(元)", 1, 2, 1, 5, fConten);

                    // All thirteen cost headings are single-column, so the nine slots stay empty.
                    writeline(tempss, "", "", "", "", "", "", "", "", "", "金额", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "单方造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);

                    // First sub-item block: 2 + nine single headings + two at 2 = 15.
                    pdfCommon.AddToCell(tab_Content, "分部分项和单价措施项目工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "土石方工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "桩与地基基础工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砌筑工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砼及钢筋工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "木结构工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "金属结构工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "屋面防水工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "保温隔热防腐工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "楼地面工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "墙柱面工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "天棚工程", 1, 1, 1, 5, fConten);


                    ss = "土石方工程,桩与地基基础工程,砌筑工程,砼及钢筋工程,木结构工程,金属结构工程,屋面防水工程,防腐隔热保温工程,楼地面工程,墙柱面工程,天棚工程";
                    tempss = ss.Split(',');


                    // child3 switches to the sub-item node for both sub-item blocks.
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "分部分项和单价措施经济指标");
                    }

                    pdfCommon.AddToCell(tab_Content, "分项造价（元）", 1, 2, 1, 5, fConten);

                    // The named keys are the two two-wide headings. The key for 保温隔热防腐工程 is the ss
                    // text 防腐隔热保温工程.
                    writeline(tempss, "屋面防水工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "分项造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);


                    writeline(tempss, "屋面防水工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "单方造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "屋面防水工程", "防腐隔热保温工程", "", "", "", "", "", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);

                    // Second sub-item block, with the same 2 + 9 + 4 = 15 split. It completes the
                    // 12 rows under the stacked label.
                    pdfCommon.AddToCell(tab_Content, "分部分项和单价措施项目工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "门窗工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "油漆涂料裱糊工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "其他装饰工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "脚手架工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "垂直运输工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "模板工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "混凝土运输及泵送工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "大型机械设备基础安拆及进退场费", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "材料二次运输", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "成品保护工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "其他", 1, 1, 1, 5, fConten);

                    ss = "门窗工程,油漆涂料裱糊工程,其他装饰工程,脚手架工程,垂直运输工程,模板工程,混凝土运输及泵送工程,大型机械设备基础安拆及进退场费,材料二次运输,成品保护工程,其它";
                    tempss = ss.Split(',');

                    pdfCommon.AddToCell(tab_Content, "分项造价（元）", 1, 2, 1, 5, fConten);

                    // 混凝土运输及泵送工程 and 大型机械设备基础安拆及进退场费 are the two-wide keys of this block.
                    writeline(tempss, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "分项造价", child3, pdfCommon, tab_Content, fConten);

                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "单方造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "混凝土运输及泵送工程", "大型机械设备基础安拆及进退场费", "", "", "", "", "", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);



                    // Quantity values come from 主要工程量指标.
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "主要工程量指标");
                    }


                    // Six-row label: two groups of heading, 总工程量 and 百方指标. Each heading row is 2 +
                    // 13 = 15.
                    pdfCommon.AddToCell(tab_Content, "每平方米建筑面积主要工程量指标", 6, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "土石方挖方(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "土石方填方(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "桩基础(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "桩基础(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砌体(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砼基础(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砼柱(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砼梁(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砼墙(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砼楼板(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砼其他(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "钢筋(t)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "金属结构(t)", 1, 1, 1, 5, fConten);

                    ss = "土石方挖方,土石方填方,桩基础,桩基础m,砌体,砼基础,砼柱,砼梁,砼墙,砼楼板,砼其他,钢筋,金属结构";
                    tempss = ss.Split(',');


                    pdfCommon.AddToCell(tab_Content, "总工程量", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "总工程量", child3, pdfCommon, tab_Content, fConten);

                    pdfCommon.AddToCell(tab_Content, "百方指标", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "百方指标", child3, pdfCommon, tab_Content, fConten);




                    // Second quantity group, reading the same child3 as the first.
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "屋面(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "楼地面(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "内墙装饰(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "外墙装饰(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "门(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "窗(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "基础模板(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "柱模板(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "梁模板(m2))", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砼墙模板(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "楼板模板(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "其他模板(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "外墙脚手架(m2)", 1, 1, 1, 5, fConten);
                    ss = "屋面,楼地面,内墙装饰,外墙装饰,门,窗,基础模板,柱模板,梁模板,砼墙模板,楼板模板,其他模板,外墙脚手架";
                    tempss = ss.Split(',');

                    pdfCommon.AddToCell(tab_Content, "总工程量", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "总工程量", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "百方指标", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "百方指标", child3, pdfCommon, tab_Content, fConten);

                    // Materials come from 主要工料指标. The label spans three rows.
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "主要工料指标");
                    }


                    // Heading: 2 + eleven single columns + 墙面砖 at 2 = 15.
                    pdfCommon.AddToCell(tab_Content, "每平方米建筑面积主要工料指标", 3, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "人工费（元)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "商品砼(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "钢筋(t)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "水泥(t)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砂(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "石(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "木材(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砌块(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砖(千块)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "胶合板(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "地板砖(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "墙面砖(m2)", 1, 2, 1, 5, fConten);

                    ss = "人工,商品砼,钢筋,水泥,砂,石,木材,砌块m3,砖,胶合板,地板砖,墙面砖";
                    tempss = ss.Split(',');


                    pdfCommon.AddToCell(tab_Content, "总工料量", 1, 2, 1, 5, fConten);

                    // 墙面砖 is named as the only two-wide material heading.
                    writeline(tempss, "墙面砖", "", "", "", "", "", "", "", "", "总工料量", child3, pdfCommon, tab_Content, fConten);

                    pdfCommon.AddToCell(tab_Content, "百方指标", 1, 2, 1, 5, fConten);

                    writeline(tempss, "墙面砖", "", "", "", "", "", "", "", "", "百方指标", child3, pdfCommon, tab_Content, fConten);


                    // widths holds the single weight from the 其中3 step, so the footer table has
                    // one column.
                    PdfPTable tab_Content2 = pdfCommon.CreatePDFTable(widths);
                    //************************The last line，填充软件名
                    string rjName = "";
                    string rjVersion = "";
                    string rjPingCeNum = "";
                    // A later entry with the same key overwrites an earlier one. Keys that are not
                    // found leave the empty defaults.
                    foreach (QingBiaoData rjob in xm.QtxxList)
                    {
                        if (rjob.DicData["Key"] == "软件名称")
                        {
                            rjName = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "版本号")
                        {
                            rjVersion = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "软件测评合格编号")
                        {
                            // Example: 5*A3 splits into 5 and A3, and A3 is kept. A value with no
                            // upper-case A anywhere leaves the number empty.
                            string pc = rjob.DicData["Value"];
                            string[] pcs = pc.Split('*');
                            foreach (string p in pcs)
                            {
                                if (p.Contains("A"))
                                {
                                    rjPingCeNum = p;
                                    break;
                                }
                            }
                        }
                    }
                    // The footer cell joins name and version with no space and appends 号 after the
                    // number.
                    pdfCommon.AddCellNoBoard(tab_Content2, "软件名称及版本号：" + rjName + rjVersion + "                   软件测评合格编号：" + rjPingCeNum + "号", fConten, 1, 1);
                    //***********************添加单位工程查看 表格
                    pdfCommon.AddInSection(tab_Content, section);
                    // The main table is added first, then the footer, then the page break.
                    pdfCommon.AddInSection(tab_Content2, section);
                    section.NewPage();
                }
                else if (dwgczbdj == "安装工程")
                {
                    // Simple-mode installation layout. Its rows match the general installation
                    // layout; the key list uses 税金.
                    Section section = pdfCommon.CreateSection("建筑安装工程造价经济指标分析表", 1, chap);
                    Paragraph pZbfx = new Paragraph("建筑安装工程造价经济指标分析表（简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    pZbfx.Alignment = 1;
                    section.Add(pZbfx);
                    Paragraph gc_sectionName = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, iTextSharp.text.Color.BLACK));
                    gc_sectionName.Alignment = 0;
                    section.Add(gc_sectionName);
                    float[] widths = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    PdfPTable tab_Content = pdfCommon.CreatePDFTable(widths);
                    Font fConten = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // The one-line label spans eight rows: heading plus three value rows, then the
                    // sub-item heading plus three rows.
                    pdfCommon.AddToCell(tab_Content, "工程经济指标", 8, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "工程总造价", 1, 1, 1, 5, fConten);

                    // Five parts under 其中1, with no 税前项目费.
                    widths = new float[] { 2f, 2f, 2f, 2f, 2f };
                    PdfPTable table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中1", 1, 5, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "分部分项和单价措施项目工程费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "总价措施项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "其他项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "规费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "增值税", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 5);

                    widths = new float[] { 2f, 2f, 2f, 2f, 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中2", 1, 5, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n人工费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "材料(设备)费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n机械费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n管理费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n利润\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 5);
                    // This 其中3 table has one weight but is placed across two columns of
                    // tab_Content, which keeps the heading row at 1 + 2 + 1 + 5 + 5 + 2 = 16.
                    widths = new float[] { 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中3", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 2);

                    // Twelve keys, with 税金 in the tax position. 其中安全防护文明施工措施费 is the two-wide one.
                    string ss = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,规费,税金,人工费,材料设备费,机械费,管理费,利润,其中安全防护文明施工措施费";
                    string[] tempss = ss.Split(',');
                    QingBiaoData child3 = null;
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "单位工程经济指标");
                        int s2 = child3.Children.Count;
                    }

                    pdfCommon.AddToCell(tab_Content, "金额(元)", 1, 2, 1, 5, fConten);

                    // Only the two-wide 安全防护 key is named. The other eleven columns are single.
                    writeline(tempss, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "金额", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "单方造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);




                    // Heading: 2 + 电气 at 1 + six at 2 = 15.
                    pdfCommon.AddToCell(tab_Content, "分部分项和单价措施项目工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电气", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "给排水", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "消防", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "楼宇智能", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "通风空调", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "燃气", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "其他", 1, 2, 1, 5, fConten);


                    ss = "电气,给排水,消防,楼宇智能,通风空调,燃气,其他";
                    tempss = ss.Split(',');


                    // Sub-item values come from the last GCXM item's 分部分项和单价措施经济指标 node.
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "分部分项和单价措施经济指标");
                    }

                    pdfCommon.AddToCell(tab_Content, "分项造价（元）", 1, 2, 1, 5, fConten);

                    // The six named keys are the two-wide headings. 电气 is the single one.
                    writeline(tempss, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "分项造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "单方造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "给排水", "消防", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);

                    // Both quantity groups read from 各项工料指标.
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "各项工料指标");
                    }

                    // Six-row label. First group: 2 + 13 single columns = 15.
                    pdfCommon.AddToCell(tab_Content, "各项工料指标", 6, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电线(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电缆(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电视线(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电话线(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "网络线(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "信号线(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电线管(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "灯具(套)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "开关(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "插座(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电视插座(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电话插座(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "网络插座(个)", 1, 1, 1, 5, fConten);

                    ss = "电线,电缆,电视线,电话线,网络线,信号线,电线管,灯具,开关,插座,电视插座,电话插座,网络插座";
                    tempss = ss.Split(',');
                    pdfCommon.AddToCell(tab_Content, "工程量）", 1, 2, 1, 5, fConten);
                    writeline(tempss, "", "", "", "", "", "", "", "", "", "工程量", child3, pdfCommon, tab_Content, fConten);

                    pdfCommon.AddToCell(tab_Content, "平米用量", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "平米用量", child3, pdfCommon, tab_Content, fConten);



                    // Second group: 2 + eleven single columns + 室内消火栓 at 2 = 15.
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "探测器(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "喷头(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "室内消火栓(套)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "消防水管(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "空调水管(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "给水管(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "排水管(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "燃气管道(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "卫生洁具(套)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "风管(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "风口(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "风机盘管(台)", 1, 1, 1, 5, fConten);
                    ss = "探测器,喷头,室内消火栓,消防水管,空调水管,给水管,排水管,燃气管道,卫生洁具,风管,风口,风机盘管";
                    tempss = ss.Split(',');

                    pdfCommon.AddToCell(tab_Content, "工程量）", 1, 2, 1, 5, fConten);

                    // 室内消火栓 is named as this group's only two-wide heading.
                    writeline(tempss, "室内消火栓", "", "", "", "", "", "", "", "", "工程量", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "平米用量", 1, 2, 1, 5, fConten);

                    writeline(tempss, "室内消火栓", "", "", "", "", "", "", "", "", "平米用量", child3, pdfCommon, tab_Content, fConten);

                    
                    // widths holds one weight from the 其中3 step, so the footer is single-column.
                    PdfPTable tab_Content2 = pdfCommon.CreatePDFTable(widths);
                    //************************The last line，填充软件名
                    string rjName = "";
                    string rjVersion = "";
                    string rjPingCeNum = "";
                    // Last matching entry wins for name and version. The test number is the first
                    // '*'-separated part containing an upper-case A.
                    foreach (QingBiaoData rjob in xm.QtxxList)
                    {
                        if (rjob.DicData["Key"] == "软件名称")
                        {
                            rjName = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "版本号")
                        {
                            rjVersion = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "软件测评合格编号")
                        {
                            string pc = rjob.DicData["Value"];
                            string[] pcs = pc.Split('*');
                            foreach (string p in pcs)
                            {
                                if (p.Contains("A"))
                                {
                                    rjPingCeNum = p;
                                    break;
                                }
                            }
                        }
                    }
                    // Footer line built the same way as in the general installation layout.
                    pdfCommon.AddCellNoBoard(tab_Content2, "软件名称及版本号：" + rjName + rjVersion + "                   软件测评合格编号：" + rjPingCeNum + "号", fConten, 1, 1);
                    //***********************添加单位工程查看 表格
                    pdfCommon.AddInSection(tab_Content, section);
                    pdfCommon.AddInSection(tab_Content2, section);
                    section.NewPage();
                }
                else if (dwgczbdj == "市政工程")
                {
                    // Simple-mode road layout. It matches the general road layout in rows (8 + 3 +
                    // 3) and spans; the cost keys use 税金.
                    pdfCommon.NewPage(1);
                    Section section = pdfCommon.CreateSection("市政道路工程造价经济指标分析表", 1, chap);
                    Paragraph pZbfx = new Paragraph("市政道路工程造价经济指标分析表（简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    pZbfx.Alignment = 1;
                    section.Add(pZbfx);
                    Paragraph gc_sectionName = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, iTextSharp.text.Color.BLACK));
                    gc_sectionName.Alignment = 0;
                    section.Add(gc_sectionName);
                    float[] widths = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    PdfPTable tab_Content = pdfCommon.CreatePDFTable(widths);

                    Font fConten = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    //1行
                    pdfCommon.AddToCell(tab_Content, "工\n程\n经\n济\n指\n标", 8, 1, 1, 5, fConten);
                    // The stacked label above spans eight rows; the heading row splits 1 + 2 + 1 +
                    // 6 + 5 + 1 = 16.
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "工程总造价", 1, 1, 1, 5, fConten);
                    widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };
                    PdfPTable table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中1", 1, 6, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "分部分项和单价措施项目工程费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "总价措施项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "其他项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "税前项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "规费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "增值税", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 6);

                    widths = new float[] { 2f, 2f, 2f, 2f, 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中2", 1, 5, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n人工费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n材料费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n机械费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n管理费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n利润\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 5);
                    widths = new float[] { 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中3", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 1);

                    // Thirteen keys, 税金 in the tax position, and the same order as the nested
                    // headings.
                    string ss = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,税金,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费";
                    string[] tempss = ss.Split(',');
                    QingBiaoData child3 = null;
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "单位工程经济指标");
                        int s2 = child3.Children.Count;
                    }

                    pdfCommon.AddToCell(tab_Content, "金额(元)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "金额", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "单方造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);

                    // Heading: 2 + seven single + three at 2 = 15.
                    pdfCommon.AddToCell(tab_Content, "分部分项工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "土石方工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "道路工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "管网工程", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "交通设施", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "路灯", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "施工护栏", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "大型机械进退场及安拆费", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "施工排水、降水", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "筑岛、便道、便桥", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "其他工程", 1, 1, 1, 5, fConten);


                    // Keys drop the 、 of the headings, as in 施工排水降水 and 筑岛便道便桥.
                    ss = "土石方工程,道路工程,管网工程,交通设施,路灯,施工护栏,大型机械进退场及安拆费,施工排水降水,筑岛便道便桥,其他工程";
                    tempss = ss.Split(',');


                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "分部分项和单价措施经济指标");
                    }

                    pdfCommon.AddToCell(tab_Content, "分项造价（元）", 1, 2, 1, 5, fConten);

                    // The three named keys are the two-wide headings, in another order than ss.
                    writeline(tempss, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "分项造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "筑岛便道便桥", "施工排水降水", "大型机械进退场及安拆费", "", "", "", "", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);

                    // Per-kilometre quantity node.
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "每公里主要工程量指标");
                    }
                    // Three-row block. Heading: 2 + three single + five at 2 = 15.
                    pdfCommon.AddToCell(tab_Content, "每公里主要工程量指标", 3, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "土石方挖方(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "土石方填方(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "道路面层(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "人行道(m2)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "桥梁面积(m2)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "隧道长度(m)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "排水主管道铺设(m", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "给水、燃气主管道铺设(m)", 1, 2, 1, 5, fConten);
                    // Eight keys. 给水燃气管道铺设 stands for the 给水、燃气主管道铺设 heading.
                    ss = "土石方挖方,土石方填方,道路面层,人行道,桥梁面积,隧道长度,排水主管道铺设,给水燃气管道铺设";
                    tempss = ss.Split(',');


                    pdfCommon.AddToCell(tab_Content, "总工程量", 1, 2, 1, 5, fConten);

                    // The five named keys are the two-wide headings from 人行道 on.
                    writeline(tempss, "人行道", "桥梁面积", "隧道长度", "排水主管道铺设", "给水燃气管道铺设", "", "", "", "", "总工程量", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "公里指标", 1, 2, 1, 5, fConten);

                    writeline(tempss, "人行道", "桥梁面积", "隧道长度", "排水主管道铺设", "给水燃气管道铺设", "", "", "", "", "公里指标", child3, pdfCommon, tab_Content, fConten);


                    // Per-kilometre material node.
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "每公里主要工料指标");
                    }


                    // Heading: 2 + 13 single columns = 15.
                    pdfCommon.AddToCell(tab_Content, "每公里主要工料指标", 3, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "人工费(元)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "普通钢筋(t)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "预应力钢筋(t)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "水泥混凝土(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "沥青混凝土(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "普通沥青(t)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "改性沥青(t)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "水泥(t)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砾石(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "碎石(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砂(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "片石(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "排水管(m)", 1, 1, 1, 5, fConten);
                    ss = "人工,普通钢筋,预应力钢筋,水泥混凝土,沥青混凝土,普通沥青,改性沥青,水泥,砾石,碎石,砂,片石,排水管";
                    tempss = ss.Split(',');

                    pdfCommon.AddToCell(tab_Content, "总工料量", 1, 2, 1, 5, fConten);

                    // No key is named, since every material heading is single.
                    writeline(tempss, "", "", "", "", "", "", "", "", "", "总工料量", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "公里指标", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "公里指标", child3, pdfCommon, tab_Content, fConten);

                    
                    // The footer is one column because widths last held a single weight.
                    PdfPTable tab_Content2 = pdfCommon.CreatePDFTable(widths);
                    //************************The last line，填充软件名
                    string rjName = "";
                    string rjVersion = "";
                    string rjPingCeNum = "";
                    foreach (QingBiaoData rjob in xm.QtxxList)
                    {
                        if (rjob.DicData["Key"] == "软件名称")
                        {
                            rjName = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "版本号")
                        {
                            rjVersion = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "软件测评合格编号")
                        {
                            string pc = rjob.DicData["Value"];
                            string[] pcs = pc.Split('*');
                            foreach (string p in pcs)
                            {
                                if (p.Contains("A"))
                                {
                                    rjPingCeNum = p;
                                    break;
                                }
                            }
                        }
                    }
                    // Same footer line as the other layouts.
                    pdfCommon.AddCellNoBoard(tab_Content2, "软件名称及版本号：" + rjName + rjVersion + "                   软件测评合格编号：" + rjPingCeNum + "号", fConten, 1, 1);
                    //***********************添加单位工程查看 表格
                    pdfCommon.AddInSection(tab_Content, section);
                    pdfCommon.AddInSection(tab_Content2, section);
                    section.NewPage();
                }
                else if (dwgczbdj == "园林工程")
                {
                    // Simple-mode landscaping layout. Rows and spans match the general landscaping
                    // layout; the cost keys use 税金.
                    pdfCommon.NewPage(1);
                    Section section = pdfCommon.CreateSection("园林绿化工程造价经济指标分析表", 1, chap);
                    Paragraph pZbfx = new Paragraph("园林绿化工程造价经济指标分析表（简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    pZbfx.Alignment = 1;
                    section.Add(pZbfx);
                    Paragraph gc_sectionName = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, iTextSharp.text.Color.BLACK));
                    gc_sectionName.Alignment = 0;
                    section.Add(gc_sectionName);
                    float[] widths = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    PdfPTable tab_Content = pdfCommon.CreatePDFTable(widths);
                    Font fConten = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // Eight-row stacked label: heading plus three value rows, sub-item heading
                    // plus three rows.
                    pdfCommon.AddToCell(tab_Content, "工\n程\n经\n济\n指\n标", 8, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "工程总造价", 1, 1, 1, 5, fConten);

                    widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };
                    PdfPTable table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中1", 1, 6, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "分部分项和单价措施项目工程费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "总价措施项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "其他项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "税前项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "规费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "增值税", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 6);

                    widths = new float[] { 2f, 2f, 2f, 2f, 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中2", 1, 5, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n人工费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n材料费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n机械费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n管理费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n利润\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 5);
                    widths = new float[] { 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中3", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 1);

                    // Thirteen keys, 税金 in the tax position.
                    string ss = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,税金,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费";
                    string[] tempss = ss.Split(',');
                    QingBiaoData child3 = null;
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "单位工程经济指标");
                        int s2 = child3.Children.Count;
                    }

                    pdfCommon.AddToCell(tab_Content, "金额(元)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "金额", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);
                    // Sub-item widths 2, 2, 3, 3, 3, plus the two-wide label: 2 + 4 + 9 = 15.
                    pdfCommon.AddToCell(tab_Content, "分部分项和单价措施项目工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "绿化种植", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "土石方工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "亭（廊）工程", 1, 3, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "园路园桥", 1, 3, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "其他（小品、桌椅等）", 1, 3, 1, 5, fConten);


                    // 亭廊工程 and 其他 are the keys for 亭（廊）工程 and 其他（小品、桌椅等）.
                    ss = "绿化种植,土石方工程,亭廊工程,园路园桥,其他";
                    tempss = ss.Split(',');


                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "分部分项和单价措施经济指标");
                    }

                    pdfCommon.AddToCell(tab_Content, "分项造价（元）", 1, 2, 1, 5, fConten);

                    // Two-wide keys go in slots one and two, and the three-wide keys in slots
                    // seven to nine.
                    writeline(tempss, "绿化种植", "土石方工程", "", "", "", "", "亭廊工程", "园路园桥", "其他", "分项造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "绿化种植", "土石方工程", "", "", "", "", "亭廊工程", "园路园桥", "其他", "造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "绿化种植", "土石方工程", "", "", "", "", "亭廊工程", "园路园桥", "其他", "占总造价比例", child3, pdfCommon, tab_Content, fConten);

                    // Per-square-metre quantity node.
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "每平方主要工程量指标");
                    }

                    // Heading: 2 + six at 2 + 草坪 at 1 = 15.
                    pdfCommon.AddToCell(tab_Content, "每平方主要工程量指标", 3, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "乔木、棕榈科植物（株", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "孤植灌木（株）（含花卉、竹类等）", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "片植灌木（m2）（含花卉、水生、攀缘植物等）", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "草坪(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "园路（m2", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "园桥（m2）", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "挖填土石方量（m3）", 1, 2, 1, 5, fConten);
                    // Seven keys. 草坪 stays unnamed below.
                    ss = "乔木,孤植灌木,片植灌木,草坪,园路,园桥,挖填土石方量";
                    tempss = ss.Split(',');
                    pdfCommon.AddToCell(tab_Content, "工程量", 1, 2, 1, 5, fConten);

                    // Six two-wide keys in slots one to six; slots seven to nine stay empty.
                    writeline(tempss, "乔木", "孤植灌木", "片植灌木", "园路", "园桥", "挖填土石方量", "", "", "", "工程量", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "平方米指标", 1, 2, 1, 5, fConten);

                    writeline(tempss, "乔木", "孤植灌木", "片植灌木", "园路", "园桥", "挖填土石方量", "", "", "", "平方米指标", child3, pdfCommon, tab_Content, fConten);

                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "每平方主要工料指标");
                    }


                    // Material heading: 2 + five at 2 + 园林景观项目砌块 at 3 = 15.
                    pdfCommon.AddToCell(tab_Content, "每平方主要工料指标", 3, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "人工费(元)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "园林景观项目商品砼（m3）", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "园林景观项目木材（m3）", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "园林景观项目砌块（千块）", 1, 3, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "园林景观项目地面砖（m2", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "园林景观项目石材（m2）", 1, 2, 1, 5, fConten);

                    ss = "人工费,园林景观项目商品砼,园林景观项目木材,园林景观项目砌块,园林景观项目地面砖,园林景观项目石材";
                    tempss = ss.Split(',');
                    pdfCommon.AddToCell(tab_Content, "总工料量", 1, 2, 1, 5, fConten);

                    // 园林景观项目砌块 goes in slot seven for its three-wide heading, with slot six empty.
                    writeline(tempss, "人工费", "园林景观项目商品砼", "园林景观项目木材", "园林景观项目地面砖", "园林景观项目石材", "", "园林景观项目砌块", "", "", "总工料量", child3, pdfCommon, tab_Content, fConten);

                    pdfCommon.AddToCell(tab_Content, "平米指标", 1, 2, 1, 5, fConten);

                    writeline(tempss, "人工费", "园林景观项目商品砼", "园林景观项目木材", "园林景观项目地面砖", "园林景观项目石材", "", "园林景观项目砌块", "", "", "平方指标", child3, pdfCommon, tab_Content, fConten);


                    // One-column footer table, from the single weight still in widths.
                    PdfPTable tab_Content2 = pdfCommon.CreatePDFTable(widths);
                    //************************The last line，填充软件名
                    string rjName = "";
                    string rjVersion = "";
                    string rjPingCeNum = "";
                    foreach (QingBiaoData rjob in xm.QtxxList)
                    {
                        if (rjob.DicData["Key"] == "软件名称")
                        {
                            rjName = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "版本号")
                        {
                            rjVersion = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "软件测评合格编号")
                        {
                            string pc = rjob.DicData["Value"];
                            string[] pcs = pc.Split('*');
                            foreach (string p in pcs)
                            {
                                if (p.Contains("A"))
                                {
                                    rjPingCeNum = p;
                                    break;
                                }
                            }
                        }
                    }
                    // Same footer line and lookup rules as the general landscaping layout.
                    pdfCommon.AddCellNoBoard(tab_Content2, "软件名称及版本号：" + rjName + rjVersion + "                   软件测评合格编号：" + rjPingCeNum + "号", fConten, 1, 1);
                    //***********************添加单位工程查看 表格
                    pdfCommon.AddInSection(tab_Content, section);
                    pdfCommon.AddInSection(tab_Content2, section);
                    section.NewPage();
                }
                else if (dwgczbdj == "市政工程_2014")
                {
                    // Simple-mode 2014 road layout. Rows (12 + 3 + 6) and spans match the general
                    // 2014 road layout; the cost keys use 税金.
                    pdfCommon.NewPage(1);
                    Section section = pdfCommon.CreateSection("市政道路工程造价经济指标分析表", 1, chap);
                    Paragraph pZbfx = new Paragraph("市政道路工程造价经济指标分析表（简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    pZbfx.Alignment = 1;
                    section.Add(pZbfx);
                    Paragraph gc_sectionName = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, iTextSharp.text.Color.BLACK));
                    gc_sectionName.Alignment = 0;
                    section.Add(gc_sectionName);
                    float[] widths = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    PdfPTable tab_Content = pdfCommon.CreatePDFTable(widths);

                    Font fConten = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    //1行
                    pdfCommon.AddToCell(tab_Content, "工\n程\n经\n济\n指\n标", 12, 1, 1, 5, fConten);
                    // The stacked label above spans 12 rows, covering the cost rows, the 分部分项
                    // block and the 单价措施 block.
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "工程总造价", 1, 1, 1, 5, fConten);
                    widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };
                    PdfPTable table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中1", 1, 6, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "分部分项和单价措施项目工程费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "总价措施项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "其他项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "税前项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "规费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "增值税", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 6);

                    widths = new float[] { 2f, 2f, 2f, 2f, 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中2", 1, 5, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n人工费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n材料费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n机械费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n管理费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n利润\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 5);
                    widths = new float[] { 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中3", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "安全防护文明施工措施费\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 1);

                    // Thirteen keys with 税金 in the tax position.
                    string ss = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,税前项目费,规费,税金,人工费,材料费,机械费,管理费,利润,其中安全防护文明施工措施费";
                    string[] tempss = ss.Split(',');
                    QingBiaoData child3 = null;
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "单位工程经济指标");
                        int s2 = child3.Children.Count;
                    }

                    pdfCommon.AddToCell(tab_Content, "金额(元)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "金额", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);

                    // Widths: 2 + 2 + 2 + 3 + 2 + 2 + 2 = 15, with 管网工程 the three-wide heading.
                    pdfCommon.AddToCell(tab_Content, "分部分项\n项目工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "土石方工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "道路工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "管网工程", 1, 3, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "交通设施", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "桥涵", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "其他工程", 1, 2, 1, 5, fConten);


                    ss = "土石方工程,道路工程,管网工程,交通设施,桥涵,其他工程";
                    tempss = ss.Split(',');


                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "分部分项和单价措施经济指标");
                    }

                    pdfCommon.AddToCell(tab_Content, "分项造价（元）", 1, 2, 1, 5, fConten);

                    // Five two-wide keys fill slots one to five, and 管网工程 fills slot seven.
                    writeline(tempss, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "管网工程", "", "", "分项造价", child3, pdfCommon, tab_Content, fConten);

                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "管网工程", "", "", "造价", child3, pdfCommon, tab_Content, fConten);

                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "土石方工程", "道路工程", "交通设施", "桥涵", "其他工程", "", "管网工程", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);

                    // The measures block reuses child3 from the sub-item lookup. Widths: 2 + 2 + 2
                    // + 3 + 2 + 2 + 2 = 15.
                    pdfCommon.AddToCell(tab_Content, "单价措施\n项目工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "脚手架", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "施工护栏", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "大型机械进退场及安拆费", 1, 3, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "施工排水、降水", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "筑岛围堰", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "便道、便桥", 1, 2, 1, 5, fConten);

                    // Six keys. 大型机械进退场及安拆费 has the three-wide heading.
                    ss = "脚手架,施工护栏,大型机械进退场及安拆费,施工排水降水,筑岛围堰,便道便桥";
                    tempss = ss.Split(',');

                    pdfCommon.AddToCell(tab_Content, "分项造价（元）", 1, 2, 1, 5, fConten);

                    // 大型机械进退场及安拆费 sits in slot seven, and the other five keys fill slots one to
                    // five.
                    writeline(tempss, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "大型机械进退场及安拆费", "", "", "分项造价", child3, pdfCommon, tab_Content, fConten);

                    pdfCommon.AddToCell(tab_Content, "造价(元/公里)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "大型机械进退场及安拆费", "", "", "造价", child3, pdfCommon, tab_Content, fConten);

                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "脚手架", "施工护栏", "施工排水降水", "筑岛围堰", "便道便桥", "", "大型机械进退场及安拆费", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);

                    // Per-kilometre quantity node.
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "每公里主要工程量指标");
                    }


                    // Heading: 2 + five single + four at 2 = 15.
                    pdfCommon.AddToCell(tab_Content, "每公里主要工程量指标", 3, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "土石方挖方(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "土石方填方(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "水泥砼面层(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "沥青砼面层(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "水泥稳定层(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "碎石(级配)层(m2)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "人行道(m2)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "排水主管道铺设(m)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "给水、燃气主管道铺设(m)", 1, 2, 1, 5, fConten);
                    ss = "土石方挖方,土石方填方,水泥砼面层,沥青砼面层,水泥稳定层,碎石级配层,人行道,排水主管道铺设,给水燃气主管道铺设";
                    tempss = ss.Split(',');


                    pdfCommon.AddToCell(tab_Content, "总工程量", 1, 2, 1, 5, fConten);

                    // The four named keys are the two-wide headings.
                    writeline(tempss, "人行道", "碎石级配层", "给水燃气主管道铺设", "排水主管道铺设", "", "", "", "", "", "总工程量", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "公里指标", 1, 2, 1, 5, fConten);

                    writeline(tempss, "人行道", "碎石级配层", "给水燃气主管道铺设", "排水主管道铺设", "", "", "", "", "", "公里指标", child3, pdfCommon, tab_Content, fConten);


                    // Per-kilometre material node, used by both groups below.
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "每公里主要工料指标");
                    }


                    // The label spans six rows. First group: 2 + 人工费 at 1 + six at 2 = 15.
                    pdfCommon.AddToCell(tab_Content, "每公里主要工料指标", 6, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "人工费(元)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "普通钢筋(t)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "水泥混凝土(m3)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "沥青混凝土(m3)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "普通沥青(t)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "改性沥青(t)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "碎石(m3)", 1, 2, 1, 5, fConten);
                    ss = "人工,普通钢筋,水泥混凝土,沥青混凝土,普通沥青,改性沥青,碎石";
                    tempss = ss.Split(',');

                    pdfCommon.AddToCell(tab_Content, "总工料量", 1, 2, 1, 5, fConten);

                    // 人工 is the only key left unnamed.
                    writeline(tempss, "水泥混凝土", "沥青混凝土", "普通沥青", "改性沥青", "普通钢筋", "碎石", "", "", "", "总工料量", child3, pdfCommon, tab_Content, fConten);

                    pdfCommon.AddToCell(tab_Content, "公里指标", 1, 2, 1, 5, fConten);

                    writeline(tempss, "水泥混凝土", "沥青混凝土", "普通沥青", "改性沥青", "普通钢筋", "碎石", "", "", "", "公里指标", child3, pdfCommon, tab_Content, fConten);


                    // Second group: 2 + 砾石 at 1 + six at 2 = 15.
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砾石(m3)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砂砾石(m3)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "砂(m3)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "片石(m3)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "人行道砖(m2)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "排水管(m)", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "给水、燃气管(m)", 1, 2, 1, 5, fConten);
                    ss = "砾石,砂砾石,砂,片石,人行道砖,排水管,给水燃气管";
                    tempss = ss.Split(',');

                    pdfCommon.AddToCell(tab_Content, "总工料量", 1, 2, 1, 5, fConten);

                    // 砾石 is the only key left unnamed.
                    writeline(tempss, "砂砾石", "砂", "片石", "人行道砖", "排水管", "给水燃气管", "", "", "", "总工料量", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "公里指标", 1, 2, 1, 5, fConten);

                    writeline(tempss, "砂砾石", "砂", "片石", "人行道砖", "排水管", "给水燃气管", "", "", "", "公里指标", child3, pdfCommon, tab_Content, fConten);

                    

                    // The footer table is one column, from the last widths value.
                    PdfPTable tab_Content2 = pdfCommon.CreatePDFTable(widths);
                    //************************The last line，填充软件名
                    string rjName = "";
                    string rjVersion = "";
                    string rjPingCeNum = "";
                    foreach (QingBiaoData rjob in xm.QtxxList)
                    {
                        if (rjob.DicData["Key"] == "软件名称")
                        {
                            rjName = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "版本号")
                        {
                            rjVersion = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "软件测评合格编号")
                        {
                            string pc = rjob.DicData["Value"];
                            string[] pcs = pc.Split('*');
                            foreach (string p in pcs)
                            {
                                if (p.Contains("A"))
                                {
                                    rjPingCeNum = p;
                                    break;
                                }
                            }
                        }
                    }
                    // Same footer line as the other layouts.
                    pdfCommon.AddCellNoBoard(tab_Content2, "软件名称及版本号：" + rjName + rjVersion + "                   软件测评合格编号：" + rjPingCeNum + "号", fConten, 1, 1);
                    //***********************添加单位工程查看 表格
                    pdfCommon.AddInSection(tab_Content, section);
                    pdfCommon.AddInSection(tab_Content2, section);
                    section.NewPage();
                }
                else if (dwgczbdj == "安装工程_2015")
                {
                    // Simple-mode 2015 installation layout. It matches the general 2015 layout in
                    // rows and spans; the cost keys use 税金.
                    pdfCommon.NewPage(1);
                    Section section = pdfCommon.CreateSection("安装工程造价经济指标分析表（2015版)", 1, chap);
                    Paragraph pZbfx = new Paragraph("安装工程造价经济指标分析表（2015版)（简易计税法）", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                    pZbfx.Alignment = 1;
                    section.Add(pZbfx);
                    Paragraph gc_sectionName = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, iTextSharp.text.Color.BLACK));
                    gc_sectionName.Alignment = 0;
                    section.Add(gc_sectionName);
                    float[] widths = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
                    PdfPTable tab_Content = pdfCommon.CreatePDFTable(widths);
                    Font fConten = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                    // The one-line label spans eight rows.
                    pdfCommon.AddToCell(tab_Content, "工程经济指标", 8, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "工程总造价", 1, 1, 1, 5, fConten);

                    widths = new float[] { 2f, 2f, 2f, 2f, 2f };
                    PdfPTable table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中1", 1, 5, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "分部分项和单价措施项目工程费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "总价措施项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "其他项目费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "规费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "增值税", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 5);

                    widths = new float[] { 2f, 2f, 2f, 2f, 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "其中2", 1, 5, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n人工费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "材料(设备)费", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n机械费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n管理费\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "\n\n利润\n\n\n", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 5);
                    // A real two-column 其中3 table whose cells span both columns. It fills two
                    // columns of tab_Content, keeping the heading row at 16.
                    widths = new float[] { 2f, 2f };
                    table_temp = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddToCell(table_temp, "\n\n其中3\n\n", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(table_temp, "安全防护文明施工措施费", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, table_temp, 1, 2);

                    // Twelve keys, 税金 in the tax position, with the 安全防护 cost the two-wide one.
                    string ss = "工程总造价,分部分项和单价措施项目工程费,总价措施项目费,其他项目费,规费,税金,人工费,材料设备费,机械费,管理费,利润,其中安全防护文明施工措施费";
                    string[] tempss = ss.Split(',');
                    QingBiaoData child3 = null;
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "单位工程经济指标");
                        int s2 = child3.Children.Count;
                    }

                    pdfCommon.AddToCell(tab_Content, "金额(元)", 1, 2, 1, 5, fConten);

                    // Only the two-wide 安全防护 key is named.
                    writeline(tempss, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "金额", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "单方造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "其中安全防护文明施工措施费", "", "", "", "", "", "", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);

                    // Heading: 2 + 电气 1 + 给排水 2 + 消防水 1 + 消防电 1 + four at 2 = 15.
                    pdfCommon.AddToCell(tab_Content, "分部分项和单价措施项目工程", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电气", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "给排水", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "消防水", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "消防电", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "楼宇智能", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "通风空调", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "燃气", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "其他", 1, 2, 1, 5, fConten);


                    // Eight keys, one per sub-item heading.
                    ss = "电气,给排水,消防水,消防电,楼宇智能,通风空调,燃气,其他";
                    tempss = ss.Split(',');


                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "分部分项和单价措施经济指标");
                    }

                    pdfCommon.AddToCell(tab_Content, "分项造价（元）", 1, 2, 1, 5, fConten);

                    // The five named keys are the two-wide headings.
                    writeline(tempss, "给排水", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "分项造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "单方造价(元 / m2)", 1, 2, 1, 5, fConten);

                    writeline(tempss, "给排水", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "单方造价", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "占总造价比例 % ", 1, 2, 1, 5, fConten);

                    writeline(tempss, "给排水", "楼宇智能", "通风空调", "燃气", "其他", "", "", "", "", "占总造价比例", child3, pdfCommon, tab_Content, fConten);

                    // Quantities come from 主要工程量指标, as in the general 2015 layout.
                    foreach (QingBiaoData child in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.GCXM))
                    {
                        child3 = GetChild(child, "主要工程量指标");
                    }

                    // Six-row label. First group: 2 + 13 single columns = 15.
                    pdfCommon.AddToCell(tab_Content, "工程量指标", 6, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电线(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电缆(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电视线(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电话线(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "网络线(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "信号线(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电线管(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "灯具(套)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "开关(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "插座(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电视插座(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "电话插座(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "网络插座(个)", 1, 1, 1, 5, fConten);

                    ss = "电线,电缆,电视线,电话线,网络线,信号线,电线管,灯具,开关,插座,电视插座,电话插座,网络插座";
                    tempss = ss.Split(',');
                    pdfCommon.AddToCell(tab_Content, "工程量）", 1, 2, 1, 5, fConten);
                    writeline(tempss, "", "", "", "", "", "", "", "", "", "工程量", child3, pdfCommon, tab_Content, fConten);

                    pdfCommon.AddToCell(tab_Content, "平米用量", 1, 2, 1, 5, fConten);

                    writeline(tempss, "", "", "", "", "", "", "", "", "", "平米用量", child3, pdfCommon, tab_Content, fConten);



                    // Second group: 2 + eleven single columns + 制冷主机 at 2 = 15.
                    pdfCommon.AddToCell(tab_Content, "项目名称", 1, 2, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "探测器(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "喷头(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "室内消火栓(套)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "消防水管(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "空调水管(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "给水管(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "排水管(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "燃气管道(m)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "卫生洁具(套)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "风管(m2)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "风口(个)", 1, 1, 1, 5, fConten);
                    pdfCommon.AddToCell(tab_Content, "制冷主机(台)", 1, 2, 1, 5, fConten);
                    ss = "探测器,喷头,室内消火栓,消防水管,空调水管,给水管,排水管,燃气管道,卫生洁具,风管,风口,制冷主机";
                    tempss = ss.Split(',');

                    pdfCommon.AddToCell(tab_Content, "工程量）", 1, 2, 1, 5, fConten);

                    // 制冷主机 is named as the group's only two-wide heading.
                    writeline(tempss, "制冷主机", "", "", "", "", "", "", "", "", "工程量", child3, pdfCommon, tab_Content, fConten);


                    pdfCommon.AddToCell(tab_Content, "平米用量", 1, 2, 1, 5, fConten);

                    writeline(tempss, "制冷主机", "", "", "", "", "", "", "", "", "平米用量", child3, pdfCommon, tab_Content, fConten);

                    
                    // An explicit single weight is passed because widths holds two weights at this
                    // point. The footer stays one column.
                    PdfPTable tab_Content2 = pdfCommon.CreatePDFTable(new float[] { 2f });
                    //************************The last line，填充软件名
                    string rjName = "";
                    string rjVersion = "";
                    string rjPingCeNum = "";
                    // A later entry with the same key overwrites an earlier one. The test number
                    // is the first '*'-separated part with an upper-case A.
                    foreach (QingBiaoData rjob in xm.QtxxList)
                    {
                        if (rjob.DicData["Key"] == "软件名称")
                        {
                            rjName = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "版本号")
                        {
                            rjVersion = rjob.DicData["Value"];
                        }
                        else if (rjob.DicData["Key"] == "软件测评合格编号")
                        {
                            string pc = rjob.DicData["Value"];
                            string[] pcs = pc.Split('*');
                            foreach (string p in pcs)
                            {
                                if (p.Contains("A"))
                                {
                                    rjPingCeNum = p;
                                    break;
                                }
                            }
                        }
                    }
                    // Name and version are joined with no separator, and 号 is appended after the
                    // number.
                    pdfCommon.AddCellNoBoard(tab_Content2, "软件名称及版本号：" + rjName + rjVersion + "                   软件测评合格编号：" + rjPingCeNum + "号", fConten, 1, 1);
                    //***********************添加单位工程查看 表格
                    pdfCommon.AddInSection(tab_Content, section);
                    pdfCommon.AddInSection(tab_Content2, section);
                    // Ends the section with a page break after the footer table.
                    section.NewPage();
                }
            }
        }

    }
}
