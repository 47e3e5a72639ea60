/*
 * Builds one PDF section holding a unit price analysis table for the project in gc: a centred
 * title, a project-name line, and a 12-column table whose header row nests a 6-column sub-table.
 * The rows come from two passes. The first pass walks gc.ListFbfx after a fixed "分部分项工程" label
 * row. The second, after a "单价措施项目" label row, prints the gc.ListCsxm entries with Cslb 2 whose
 * QfID matches the Fydm of a child of a gc.ListJjcx entry. Both passes share the running row
 * number int_param and reuse the level filter variable. Every row appends exactly twelve cells so
 * the table's left-to-right filling keeps the columns aligned.
 */
using System.Linq;

using System.Data;

using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// Appends the section to chap and fills it from gc; report supplies the title text and the
        /// title, header and content fonts. report.ReportTitle, ReportTableHeader and
        /// ReportTableContent are dereferenced directly, and their FontSize and FontStyle values
        /// are cast to float and int for SetFont. Nothing is returned: the table only reaches the
        /// document through the section at the end.
        /// </summary>
        public static void WriteZhdj_GX(Dwgc gc, Chapter chap, Report report,PdfCommon pdfCommon)
        {           
            pdfCommon.NewPage(1);
            
            // The section is created under chap with the chapter text from report.ReportChapter
            // and level 1. Every element built below, including the finished table, is added to
            // this one section object.
            Section sec_ZHDJ2_1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph par_tit = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, (float)report.ReportTitle.FontSize, (int)report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            par_tit.Alignment = Element.ALIGN_CENTER;
            sec_ZHDJ2_1.Add(par_tit);

            // Header font for both header tables; the body rows use font_param, built separately
            // from ReportTableContent below.
            Font font_param1 = pdfCommon.SetFont(report.ReportTableHeader.Font, (float)report.ReportTableHeader.FontSize, (int)report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            
            // The project-name line uses a fixed 宋体 9pt black font rather than a report font. The
            // label phrase and the gc.Mc chunk share that font so they render as one continuous
            // line under the title.
            Phrase phr_ZHDJ = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk param_chun = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phr_ZHDJ.Add(param_chun);
            sec_ZHDJ2_1.Add(phr_ZHDJ);

            float[] wd_list;
            // Twelve widths give twelve columns, so every row below must supply exactly twelve
            // cells. The widths sum to 29 (2 + 4 + 5 + nine times 2). If they are taken as
            // relative widths, the name column gets 5/29 of the table width and each 2-wide column
            // gets 2/29.
            wd_list = new float[] { 2f, 4, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table_param = pdfCommon.CreatePDFTable(wd_list);
            // With HeaderRows set to 1, PdfPTable repeats the first row at the top of every page
            // the table spans. That row includes the nested sub-table, so both header levels
            // repeat.
            table_param.HeaderRows = 1;

            // The first six header cells each take one column (rowspan 1, colspan 1). They cover
            // the number, code, name, unit, quantity and unit price columns.
            pdfCommon.AddToCell(table_param, "序号", 1, 1, Element.ALIGN_CENTER, 5, font_param1, null);
            pdfCommon.AddToCell(table_param, "项目编码", 1, 1, Element.ALIGN_CENTER, 5, font_param1, null);
            pdfCommon.AddToCell(table_param, "项目名称及项目特征描述", 1, 1, Element.ALIGN_CENTER, 5, font_param1, null);
            pdfCommon.AddToCell(table_param, "单位", 1, 1, Element.ALIGN_CENTER, 5, font_param1, null);
            pdfCommon.AddToCell(table_param, "工程量", 1, 1, Element.ALIGN_CENTER, 5, font_param1, null);
            pdfCommon.AddToCell(table_param, "综合单价(元)", 1, 1, Element.ALIGN_CENTER, 5, font_param1, null);

            // The six equal widths match the six right-hand columns of the outer table, each width
            // 2 there as well. The columns of the sub-table therefore line up with the data cells
            // below it.
            wd_list = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table_param2 = pdfCommon.CreatePDFTable(wd_list);
            
            // The first cell spans all six sub-table columns and forms a caption row. The next six
            // cells form the second row and label the cost breakdown columns.
            pdfCommon.AddToCell(table_param2, "综合单价分析", 1, 6, Element.ALIGN_CENTER, 5, font_param1, null);
            pdfCommon.AddToCell(table_param2, "人工费", 1, 1, Element.ALIGN_CENTER, 5, font_param1, null);
            pdfCommon.AddToCell(table_param2, "材料费", 1, 1, Element.ALIGN_CENTER, 5, font_param1, null);
            pdfCommon.AddToCell(table_param2, "机械费", 1, 1, Element.ALIGN_CENTER, 5, font_param1, null);
            pdfCommon.AddToCell(table_param2, "管理费", 1, 1, Element.ALIGN_CENTER, 5, font_param1, null);
            pdfCommon.AddToCell(table_param2, "利润", 1, 1, Element.ALIGN_CENTER, 5, font_param1, null);
            pdfCommon.AddToCell(table_param2, "其中：\r暂估价", 1, 1, Element.ALIGN_CENTER, 5, font_param1, null);

            // The nested table goes into a single cell spanning six columns. Together with the six
            // single cells before it, this completes the 12-column header row.
            pdfCommon.AddToCell(table_param, table_param2, 1, 6);

            Font font_param = pdfCommon.SetFont(report.ReportTableContent.Font, (float)report.ReportTableContent.FontSize, (int)report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            
            // Running row number. It is incremented only on rows printed with a number and is
            // never reset between the two passes. If the first pass numbers 5 rows, the first
            // numbered measure row shows 6.
            int int_param = 1;

            // Label row for the first pass: only the third cell has text, and the other eleven are
            // blank so the row still has twelve cells.
            pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
            pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
            pdfCommon.AddToCell(table_param, "分部分项工程", 1, 1, Element.ALIGN_LEFT, 5, font_param, "");
            pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
            pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
            pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
            pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
            pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
            pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
            pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
            pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
            pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);

            // level stays -1 when ListFbfx has no FenBu entry. Otherwise it takes the Level of the
            // first FenBu entry. The Any check guarantees FirstOrDefault returns an item, so
            // reading .Level cannot hit null.
            int level = -1;
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu))
            {
                level = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            }
            decimal clf, zcf, sbf;

            // Items are printed in list order. A FenBu item prints a group row followed by its De
            // children. A De item prints only if it passes the level filter, and items of any
            // other DataType add no rows.
            foreach (QingBiaoData qd in gc.ListFbfx)
            {                
                clf = 0;
                zcf = 0;
                sbf = 0;
                // Group row: code and name only, with no number. The remaining cells are blank so
                // the row stays twelve cells wide.
                if (qd.DataType == EnumDataType.FenBu)
                {
                    pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                    pdfCommon.AddToCell(table_param, qd.DicData["Bh"], 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                    pdfCommon.AddToCell(table_param, qd.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, font_param, "");
                    pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                    pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                    pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                    pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                    pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                    pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                    pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                    pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                    pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                    
                    // Only children whose DataType is De are printed here. Each gets the next row
                    // number, followed by its own children as unnumbered rows.
                    foreach (QingBiaoData dy in qd.Children.Where(o => o.DataType == EnumDataType.De))
                    {
                        // The three values are parsed from DicData strings by
                        // WriteCommon.ConvertToDecimal and summed into one cell below.
                        clf = WriteCommon.ConvertToDecimal(dy.DicData["Clf"]);
                        zcf = WriteCommon.ConvertToDecimal(dy.DicData["Zcf"]);
                        sbf = WriteCommon.ConvertToDecimal(dy.DicData["Sbf"]);
                        pdfCommon.AddToCell(table_param, (int_param++).ToString(), 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                        pdfCommon.AddToCell(table_param, dy.DicData["Bh"], 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                        pdfCommon.AddToCell(table_param, dy.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, font_param, "");
                        pdfCommon.AddToCell(table_param, dy.DicData["Dw"], 1, 1, Element.ALIGN_CENTER, 5, font_param, "");
                        pdfCommon.AddToCell(table_param, dy.Sl.ToString(), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                        // The six cells after the quantity follow the header order: unit price
                        // from Dj, then Rgf, the summed value, Jxf, Glf, Lr and Zgcldj. Each value
                        // is formatted by WriteCommon.ConvertToJe.
                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Rgf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                        // The column under the 材料费 header shows Clf + Sbf + Zcf. For example, with
                        // values 10, 2 and 3, ConvertToJe receives the string "15".
                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe((clf + sbf + zcf).ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Jxf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Glf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Lr"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Zgcldj"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);

                        // Each child of the De row gets an unnumbered row in the same
                        // twelve-column layout. Its first cell is blank, so only its parent
                        // carries an index.
                        foreach (QingBiaoData szd in dy.Children)
                        {
                            clf = WriteCommon.ConvertToDecimal(szd.DicData["Clf"]);
                            zcf = WriteCommon.ConvertToDecimal(szd.DicData["Zcf"]);
                            sbf = WriteCommon.ConvertToDecimal(szd.DicData["Sbf"]);
                            pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                            pdfCommon.AddToCell(table_param, szd.DicData["Bh"], 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                            pdfCommon.AddToCell(table_param, szd.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, font_param, "");
                            pdfCommon.AddToCell(table_param, szd.DicData["Dw"], 1, 1, Element.ALIGN_CENTER, 5, font_param, "");
                            pdfCommon.AddToCell(table_param, szd.Sl.ToString(), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                            pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(szd.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                            pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(szd.DicData["Rgf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                            pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe((clf + sbf + zcf).ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                            pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(szd.DicData["Jxf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                            pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(szd.DicData["Glf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                            pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(szd.DicData["Lr"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                            pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(szd.DicData["Zgcldj"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                        }
                    }
                    // Ends this item's processing once its group and children have been written.
                    continue;
                }

                if (qd.DataType == EnumDataType.De)
                {
                    // De items are printed only when no FenBu exists (level -1) or when their
                    // Level equals the first FenBu's Level. For example, if that FenBu has Level
                    // 1, a De with Level 1 is printed and a De with Level 2 produces no row here.
                    if (level == -1 || qd.Level == level)
                    {
                        clf = WriteCommon.ConvertToDecimal(qd.DicData["Clf"]);
                        zcf = WriteCommon.ConvertToDecimal(qd.DicData["Zcf"]);
                        sbf = WriteCommon.ConvertToDecimal(qd.DicData["Sbf"]);
                        pdfCommon.AddToCell(table_param, (int_param++).ToString(), 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                        pdfCommon.AddToCell(table_param, qd.DicData["Bh"], 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                        pdfCommon.AddToCell(table_param, qd.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, font_param, "");
                        pdfCommon.AddToCell(table_param, qd.DicData["Dw"], 1, 1, Element.ALIGN_CENTER, 5, font_param, "");
                        pdfCommon.AddToCell(table_param, qd.Sl.ToString(), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(qd.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(qd.DicData["Rgf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe((clf + sbf + zcf).ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(qd.DicData["Jxf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(qd.DicData["Glf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(qd.DicData["Lr"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(qd.DicData["Zgcldj"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);

                        // All children of a printed De item are written unnumbered and unfiltered
                        // by DataType. Their quantity is passed through ConvertToJe.
                        foreach (QingBiaoData dy in qd.Children)
                        {
                            clf = WriteCommon.ConvertToDecimal(dy.DicData["Clf"]);
                            zcf = WriteCommon.ConvertToDecimal(dy.DicData["Zcf"]);
                            sbf = WriteCommon.ConvertToDecimal(dy.DicData["Sbf"]);
                            pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                            pdfCommon.AddToCell(table_param, dy.DicData["Bh"], 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                            pdfCommon.AddToCell(table_param, dy.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, font_param, "");
                            pdfCommon.AddToCell(table_param, dy.DicData["Dw"], 1, 1, Element.ALIGN_CENTER, 5, font_param, "");
                            pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.Sl.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                            pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                            pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Rgf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                            pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe((clf + sbf + zcf).ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                            pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Jxf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                            pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Glf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                            pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Lr"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                            pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Zgcldj"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                        }
                    }                    
                }
            }

            // Label row for the measures pass. Its unit cell holds "项", and the remaining cells
            // are blank so the row has twelve cells.
            pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
            pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
            pdfCommon.AddToCell(table_param, "单价措施项目", 1, 1, Element.ALIGN_LEFT, 5, font_param, "");
            pdfCommon.AddToCell(table_param, "项", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
            pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
            pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
            pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
            pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
            pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
            pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
            pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
            pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
            

            // level is reset before reuse; otherwise a value found in ListFbfx would filter the
            // measure items. It now comes from the first ListCsxm entry that is FenBu with Cslb 2,
            // or stays -1 if there is none.
            level = -1;
            if (gc.ListCsxm.Any(o => o.DataType == EnumDataType.FenBu && o.Cslb==2))
            {
                level = gc.ListCsxm.FirstOrDefault(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2).Level;
            }
            // Output order follows ListJjcx, then each entry's children, then ListCsxm order.
            // Every child dj rescans all Cslb 2 entries of ListCsxm, so the cost grows with the
            // product of the two counts.
            foreach (QingBiaoData dh in gc.ListJjcx)
            {
                foreach (QingBiaoData dj in dh.Children)
                {
                    foreach (QingBiaoData qd in gc.ListCsxm.Where(o => o.Cslb == 2))
                    {
                        clf = 0;
                        zcf = 0;
                        sbf = 0;
                        // A measure item is printed once for every dj whose Fydm equals its QfID.
                        // If two dj children share a Fydm, the matching items appear twice. If
                        // several items share one QfID, a single dj prints all of them.
                        if (dj.DicData["Fydm"] == qd.DicData["QfID"])
                        {
                            // A matched FenBu prints a group row and then all of its children,
                            // with no DataType filter on them. Each child is numbered and its own
                            // children follow unnumbered.
                            if (qd.DataType == EnumDataType.FenBu)
                            {
                                pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                                pdfCommon.AddToCell(table_param, qd.DicData["Bh"], 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                                pdfCommon.AddToCell(table_param, qd.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, font_param, "");
                                pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                                pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                                pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                                pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                                pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                                pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                                pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                                pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                                pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);

                                foreach (QingBiaoData dy in qd.Children)
                                {
                                    clf = WriteCommon.ConvertToDecimal(dy.DicData["Clf"]);
                                    zcf = WriteCommon.ConvertToDecimal(dy.DicData["Zcf"]);
                                    sbf = WriteCommon.ConvertToDecimal(dy.DicData["Sbf"]);
                                    pdfCommon.AddToCell(table_param, (int_param++).ToString(), 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                                    pdfCommon.AddToCell(table_param, dy.DicData["Bh"], 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                                    pdfCommon.AddToCell(table_param, dy.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, font_param, "");
                                    pdfCommon.AddToCell(table_param, dy.DicData["Dw"], 1, 1, Element.ALIGN_CENTER, 5, font_param, "");
                                    pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.Sl.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                    pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                    pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Rgf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                    pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe((clf + sbf + zcf).ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                    pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Jxf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                    pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Glf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                    pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Lr"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                    pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Zgcldj"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);

                                    // Grandchildren rows are unnumbered and keep the same
                                    // twelve-cell layout, with the quantity formatted through
                                    // ConvertToJe.
                                    foreach (QingBiaoData szd in dy.Children)
                                    {
                                        clf = WriteCommon.ConvertToDecimal(szd.DicData["Clf"]);
                                        zcf = WriteCommon.ConvertToDecimal(szd.DicData["Zcf"]);
                                        sbf = WriteCommon.ConvertToDecimal(szd.DicData["Sbf"]);
                                        pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                                        pdfCommon.AddToCell(table_param, szd.DicData["Bh"], 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                                        pdfCommon.AddToCell(table_param, szd.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, font_param, "");
                                        pdfCommon.AddToCell(table_param, szd.DicData["Dw"], 1, 1, Element.ALIGN_CENTER, 5, font_param, "");
                                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(szd.Sl.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(szd.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(szd.DicData["Rgf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe((clf + sbf + zcf).ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(szd.DicData["Jxf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(szd.DicData["Glf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(szd.DicData["Lr"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(szd.DicData["Zgcldj"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                    }
                                }
                                // The group and its children are done, so the De check below is
                                // skipped for this item.
                                continue;
                            }

                            if (qd.DataType == EnumDataType.De)
                            {
                                // The same level filter as in the first pass, using the level
                                // found in ListCsxm: a matched De prints only when no qualifying
                                // FenBu exists or its Level equals that FenBu's Level.
                                if (level == -1 || qd.Level == level)
                                {
                                    clf = WriteCommon.ConvertToDecimal(qd.DicData["Clf"]);
                                    zcf = WriteCommon.ConvertToDecimal(qd.DicData["Zcf"]);
                                    sbf = WriteCommon.ConvertToDecimal(qd.DicData["Sbf"]);
                                    pdfCommon.AddToCell(table_param, (int_param++).ToString(), 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                                    pdfCommon.AddToCell(table_param, qd.DicData["Bh"], 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                                    pdfCommon.AddToCell(table_param, qd.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, font_param, "");
                                    pdfCommon.AddToCell(table_param, qd.DicData["Dw"], 1, 1, Element.ALIGN_CENTER, 5, font_param, "");
                                    pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(qd.Sl.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                    pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(qd.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                    pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(qd.DicData["Rgf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                    pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe((clf + sbf + zcf).ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                    pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(qd.DicData["Jxf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                    pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(qd.DicData["Glf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                    pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(qd.DicData["Lr"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                    pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(qd.DicData["Zgcldj"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);

                                    // Children of a matched De are written as unnumbered rows;
                                    // their own children are not visited here.
                                    foreach (QingBiaoData dy in qd.Children)
                                    {
                                        clf = WriteCommon.ConvertToDecimal(dy.DicData["Clf"]);
                                        zcf = WriteCommon.ConvertToDecimal(dy.DicData["Zcf"]);
                                        sbf = WriteCommon.ConvertToDecimal(dy.DicData["Sbf"]);
                                        pdfCommon.AddToCell(table_param, "", 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                                        pdfCommon.AddToCell(table_param, dy.DicData["Bh"], 1, 1, Element.ALIGN_CENTER, 5, font_param, null);
                                        pdfCommon.AddToCell(table_param, dy.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, font_param, "");
                                        pdfCommon.AddToCell(table_param, dy.DicData["Dw"], 1, 1, Element.ALIGN_CENTER, 5, font_param, "");
                                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.Sl.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Rgf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe((clf + sbf + zcf).ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Jxf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Glf"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Lr"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                        pdfCommon.AddToCell(table_param, WriteCommon.ConvertToJe(dy.DicData["Zgcldj"]), 1, 1, Element.ALIGN_RIGHT, 5, font_param, null);
                                    }
                                }
                            }
                        }                        
                    }
                }
            }

            // The table is added only after every row has been appended, so the section receives
            // the complete table, with its repeating header, in one step.
            pdfCommon.AddInSection(table_param, sec_ZHDJ2_1);
            // Section.NewPage appends a page break to the section, so whatever follows it in the
            // chapter starts on a new page.
            sec_ZHDJ2_1.NewPage();
            
        }


    }
}
