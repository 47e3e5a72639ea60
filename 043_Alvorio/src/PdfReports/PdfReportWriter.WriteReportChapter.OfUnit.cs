/*
 * Builds one report chapter as a PDF section: a centred title, a line naming the item from m.Mc,
 * and an eight-column table filled from two lists of m. Rows come first from m.ListFbfx and then
 * from the ListCsxm items with Cslb 2, matched against m.ListJjcx groups. Each detail row is
 * numbered and its cost columns are added into running totals. Each list ends with its own summary
 * block, and a last block adds the two sets of totals together. The table is added to the section
 * only once every row exists, and then a new page starts.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using System;
using System.Linq;

namespace PdfReports
{
    internal partial class PdfReportWriter
    {
        /// <summary>
        /// Reads m.Mc, m.ListFbfx, m.ListCsxm and m.ListJjcx for the content. reportEvdebexInfo
        /// supplies the chapter, the title text and the fonts for title, header and body. Every
        /// paragraph, cell and table is built through writeCommon, which also attaches the finished
        /// table to the section.
        /// </summary>
        public static void WriteReportChapter(DataBaseInterFace.Model.Dwgc m, Chapter chapter, ReportEntry reportEvdebexInfo, PdfWriting.PdfReportWriter writeCommon)
        {
            writeCommon.SetPageSize(1);

            // Every element of this chapter goes into this section, not into chapter directly; the
            // table joins it only at the end of the method.
            Section section = writeCommon.AddSection2(reportEvdebexInfo.ReportChapter, 1, chapter);
           
            //添加标题
            Paragraph titlePar = new Paragraph(reportEvdebexInfo.ReportTitle.Title, writeCommon.GetFont(reportEvdebexInfo.ReportTitle.Font, reportEvdebexInfo.ReportTitle.FontSize, reportEvdebexInfo.ReportTitle.FontStyle, reportEvdebexInfo.ReportTitle.FontColor));
            titlePar.Alignment = Element.ALIGN_CENTER;
            section.Add(titlePar);

            //表头样式
            iTextSharp.text.Font headerFont = writeCommon.GetFont(reportEvdebexInfo.ReportTableHeader.Font, reportEvdebexInfo.ReportTableHeader.FontSize, reportEvdebexInfo.ReportTableHeader.FontStyle, reportEvdebexInfo.ReportTableHeader.FontColor);

            // This label and the m.Mc chunk use a fixed 9pt 宋体 black font, not the fonts from
            // reportEvdebexInfo.
            Phrase phrase = new Phrase("单位工程：", writeCommon.GetFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk gongcheng = new Chunk(m.Mc, writeCommon.GetFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            phrase.Add(gongcheng);

            section.Add(phrase);

            // Eight relative widths, so the table has eight columns. iTextSharp starts a new row
            // after eight column slots are filled, so each row below must supply exactly that many
            // slots or later rows shift.
            float[] widths = new float[] { 1f, 3f, 5f, 1f, 2f, 2f, 2f, 2f };
            PdfPTable table = writeCommon.CreateTable(widths);
            // iTextSharp repeats the first row on every page the table spans, so the header cells
            // added next must make up exactly one row.
            table.HeaderRows = 1;
            writeCommon.AddTableCell(table, "序号", 1, 1, 1, 5, headerFont);
            writeCommon.AddTableCell(table, "经济", 1, 1, 1, 5, headerFont);
            writeCommon.AddTableCell(table, "核实意见", 1, 1, 1, 5, headerFont);
            writeCommon.AddTableCell(table, "单位", 1, 1, 1, 5, headerFont);
            writeCommon.AddTableCell(table, "申报工程量", 1, 1, 1, 5, headerFont);
            widths = new float[] { 2f, 2f, 2f };
            // A nested three-column table. It holds the "合计" cell followed by "人工费", "材料费" and
            // "机械费", and it goes into the outer header as a single element cell.
            PdfPTable subTable = writeCommon.CreateTable(widths);
            writeCommon.AddTableCell(subTable, "合计", 1, 3, 1, 5, headerFont);
            writeCommon.AddTableCell(subTable, "人工费", 1, 1, 1, 5, headerFont);
            writeCommon.AddTableCell(subTable, "材料费", 1, 1, 1, 5, headerFont);
            writeCommon.AddTableCell(subTable, "机械费", 1, 1, 1, 5, headerFont);
            writeCommon.AddElementCell(table, subTable, 1, 3);


            // Every body, summary and footer cell below uses this content font.
            iTextSharp.text.Font contentFont = writeCommon.GetFont(reportEvdebexInfo.ReportTableContent.Font, reportEvdebexInfo.ReportTableContent.FontSize, reportEvdebexInfo.ReportTableContent.FontStyle, reportEvdebexInfo.ReportTableContent.FontColor);

            // zongJiQty and zongJiSum, together with the five hejiGong totals up to
            // hejiGongLiRunFei, are summed only from ListFbfx rows. The seven from hejiGongLiaoji
            // to hejiGongJingLiF are summed only from ListCsxm rows. The last summary block adds
            // each Fbfx total to its Csxm partner.
            decimal zongJiQty = 0;
            decimal zongJiSum = 0;
            decimal hejiGongRenGongFei = 0;
            decimal hejiGongJixieFei = 0;
            decimal hejiGongShebeifei = 0;
            decimal hejiGongGuanliFei = 0;
            decimal hejiGongLiRunFei = 0;
            decimal hejiGongLiaoji = 0;
            decimal hejiGongShuiLv = 0;
            decimal hejiGongJiTouFei = 0;
            decimal hejiGongJiGaiFei = 0;
            decimal hejiGongGongShangFei = 0;
            decimal hejiGongXianFei = 0;
            decimal hejiGongJingLiF = 0;

            // The running row number is shared by both lists, so Csxm rows continue from the last
            // Fbfx number. Only detail rows take a number; QingDan heading rows show an empty
            // cell.
            int shengYu = 1;
            // -1 means no level filter. It stays -1 when ListFbfx has no QingDan item, and then
            // every DingE item in the list gets a row.
            int dingE = -1;

            //子目
            if (m.ListFbfx.Any(c => c.DataType == EnumDataType.QingDan))
            {
                // The Any check above guarantees a match, so FirstOrDefault does not return null
                // here. Only the level of the first QingDan item counts, even if later QingDan
                // items sit at other levels.
                dingE = m.ListFbfx.FirstOrDefault(c => c.DataType == EnumDataType.QingDan).Level;
            }

            var data = m.ListFbfx;
            // SetRelation runs on the same list before the loop, which then reads each QingDan
            // item's Children.
            DataCommon.SetRelation(data, 0);
            foreach (var xiangmu in data)
            {
                // Per-row values are reset for each item. Each one is overwritten from the row's
                // DicData before it is used, so nothing carries over between rows.
                decimal gongGongRenGongFei = 0;
                decimal gongGongLiaoJi = 0;
                decimal gongGongJixieFei = 0;
                decimal gongGongShebeifei = 0;
                decimal gongGongGuanliFei = 0;
                decimal gongGongLiRunFei = 0;
                decimal gongGongShuiLvFw = 0;
                decimal gongGongErHuaFei = 0;
                decimal gongGongQiTaFei = 0;

                if (xiangmu.DataType == EnumDataType.QingDan)//子项
                {
                    // Only QingDan items whose Col1 is exactly the string "0" are written, and
                    // their DingE children with them. Any other QingDan item adds no rows and
                    // nothing to the totals.
                    if (xiangmu.DicData["Col1"] == "0")
                    {
                        #region 隔离项
                        // CollectTotals returns at least two values. Index 0 and index 1 fill this
                        // heading row's last two cells, rounded to 2 places. They are not added to
                        // any running total.
                        var cntr = CollectTotals(xiangmu);
                        // The heading row has an empty number cell. The Col5 cell is added with
                        // different arguments from the detail rows, and the cells after it are
                        // padded with blanks to fill the row.
                        writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                        writeCommon.AddTableCell(table, xiangmu.DicData["Col3"], 1, 1, 1, 5, contentFont);
                        writeCommon.AddTableCell(table, xiangmu.DicData["Col5"], 1, 2, 0, 5, contentFont);
                        writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                        writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                        writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(cntr[0], 2).ToString()), 1, 1, 2, 5, contentFont);
                        writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(cntr[1], 2).ToString()), 1, 1, 2, 5, contentFont);
                        #region 明细
                        // Only DingE children are listed. Children of any other type are skipped
                        // and add nothing to the totals.
                        foreach (var child in xiangmu.Children.Where(c => c.DataType == EnumDataType.DingE))
                        {

                            // The post-increment shows the current number and then advances it.
                            // With shengYu at 1, this row shows "1" and the next row shows "2".
                            writeCommon.AddTableCell(table, (shengYu++).ToString(), 1, 1, 1, 5, contentFont);
                            writeCommon.AddTableCell(table, child.DicData["Col3"], 1, 1, 1, 5, contentFont);
                            writeCommon.AddTableCell(table, child.DicData["Col5"], 1, 1, 0, 5, contentFont);
                            writeCommon.AddTableCell(table, child.DicData["Col7"], 1, 1, 1, 5, contentFont);

                            // Col9 is shown rounded to 3 places. The same value is the multiplier
                            // for every cost product below.
                            writeCommon.AddTableCell(table, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(child.DicData["Col9"]), 3).ToString(), 1, 1, 2, 5, contentFont);
                            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData["Col11"]), 1, 1, 2, 5, contentFont);

                            // Col18930 is printed as given and also summed into zongJiQty below.
                            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData["Col18930"]), 1, 1, 2, 5, contentFont);


                            gongGongRenGongFei = WriteCommon.ConvertToDecimal(child.DicData["Col9"]);
                            gongGongShuiLvFw = WriteCommon.ConvertToDecimal(child.DicData["Col13"]);
                            // The Col13 × Col9 product is shown rounded to 3 places, but it is
                            // added to zongJiSum rounded to 2. The shown figures may therefore not
                            // sum exactly to the printed subtotal.
                            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gongGongShuiLvFw * gongGongRenGongFei, 3).ToString()), 1, 1, 2, 5, contentFont);
                            gongGongLiaoJi = WriteCommon.ConvertToDecimal(child.DicData["Col15"]);
                            gongGongJixieFei = WriteCommon.ConvertToDecimal(child.DicData["Col17"]);

                            // Col21 and Col23 are not printed. They only join Col17 in the sum
                            // that feeds the "主要材料费" total.
                            gongGongErHuaFei = WriteCommon.ConvertToDecimal(child.DicData["Col21"]);
                            gongGongQiTaFei = WriteCommon.ConvertToDecimal(child.DicData["Col23"]);

                            gongGongShebeifei = WriteCommon.ConvertToDecimal(child.DicData["Col25"]);
                            gongGongGuanliFei = WriteCommon.ConvertToDecimal(child.DicData["Col27"]);
                            gongGongLiRunFei = WriteCommon.ConvertToDecimal(child.DicData["Col29"]);

                            zongJiQty += WriteCommon.ConvertToDecimal(child.DicData["Col18930"]);
                            // Each row is rounded away from zero before it is added. For example,
                            // Col9 = 3 and Col13 = 1.005 give 3.015, which adds 3.02. Two such
                            // rows give 6.04 where rounding the raw sum would give 6.03.
                            zongJiSum += Math.Round(gongGongShuiLvFw *  gongGongRenGongFei,2, MidpointRounding.AwayFromZero);
                            // Each accumulator takes Col9 times one rate column, rounded to 2
                            // places per row. Col15 feeds "人工费", Col17+Col21+Col23 feeds "主要材料费",
                            // Col25 feeds "设备费", Col27 feeds "管理费" and Col29 feeds "利润".
                            hejiGongRenGongFei += WriteCommon.MathRound(gongGongLiaoJi * gongGongRenGongFei, 2);

                            // The three rates are added before multiplying. With Col17 = 2, Col21
                            // = 0.5, Col23 = 0.25 and Col9 = 4, the sum before rounding is 2.75 ×
                            // 4 = 11.
                            hejiGongJixieFei += WriteCommon.MathRound((gongGongJixieFei + gongGongErHuaFei + gongGongQiTaFei) *gongGongRenGongFei ,2);
                            hejiGongShebeifei += WriteCommon.MathRound(gongGongShebeifei * gongGongRenGongFei, 2);
                            hejiGongGuanliFei += WriteCommon.MathRound(gongGongGuanliFei * gongGongRenGongFei, 2);
                            hejiGongLiRunFei += WriteCommon.MathRound(gongGongLiRunFei * gongGongRenGongFei, 2);
                        }
                        #endregion
                        #endregion
                    }
                }
                else if (xiangmu.DataType == EnumDataType.DingE)
                { 

                    // A DingE item at the top of ListFbfx gets a row only when no QingDan exists
                    // or when its Level equals the first QingDan's level. Items at other levels
                    // are skipped and add nothing to the totals.
                    if (dingE == -1 || xiangmu.Level == dingE)
                    {
                        #region 定额
                        // The cells and accumulation match the QingDan detail rows above, but read
                        // from the item itself rather than from a child.
                        writeCommon.AddTableCell(table, (shengYu++).ToString(), 1, 1, 1, 5, contentFont);
                        writeCommon.AddTableCell(table, xiangmu.DicData["Col3"], 1, 1, 1, 5, contentFont);
                        writeCommon.AddTableCell(table, xiangmu.DicData["Col5"], 1, 1, 0, 5, contentFont);
                        writeCommon.AddTableCell(table, xiangmu.DicData["Col7"], 1, 1, 1, 5, contentFont);

                        writeCommon.AddTableCell(table, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(xiangmu.DicData["Col9"]), 3).ToString(), 1, 1, 2, 5, contentFont);
                        writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(xiangmu.DicData["Col11"]), 1, 1, 2, 5, contentFont);

                        writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(xiangmu.DicData["Col18930"]), 1, 1, 2, 5, contentFont);

                        gongGongRenGongFei = WriteCommon.ConvertToDecimal(xiangmu.DicData["Col9"]);
                        gongGongShuiLvFw = WriteCommon.ConvertToDecimal(xiangmu.DicData["Col13"]);
                        writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gongGongShuiLvFw * gongGongRenGongFei, 3).ToString()), 1, 1, 2, 5, contentFont);
                        gongGongLiaoJi = WriteCommon.ConvertToDecimal(xiangmu.DicData["Col15"]);
                        gongGongJixieFei = WriteCommon.ConvertToDecimal(xiangmu.DicData["Col17"]);

                        gongGongErHuaFei = WriteCommon.ConvertToDecimal(xiangmu.DicData["Col21"]);
                        gongGongQiTaFei = WriteCommon.ConvertToDecimal(xiangmu.DicData["Col23"]);

                        gongGongShebeifei = WriteCommon.ConvertToDecimal(xiangmu.DicData["Col25"]);
                        gongGongGuanliFei = WriteCommon.ConvertToDecimal(xiangmu.DicData["Col27"]);
                        gongGongLiRunFei = WriteCommon.ConvertToDecimal(xiangmu.DicData["Col29"]);

                        zongJiQty += WriteCommon.ConvertToDecimal(xiangmu.DicData["Col18930"]);
                        zongJiSum += Math.Round(gongGongShuiLvFw * gongGongRenGongFei, 2, MidpointRounding.AwayFromZero);
                        hejiGongRenGongFei += WriteCommon.MathRound(gongGongLiaoJi * gongGongRenGongFei, 2);

                        hejiGongJixieFei += WriteCommon.MathRound((gongGongJixieFei + gongGongErHuaFei + gongGongQiTaFei) * gongGongRenGongFei, 2);
                        hejiGongShebeifei += WriteCommon.MathRound(gongGongShebeifei * gongGongRenGongFei, 2);
                        hejiGongGuanliFei += WriteCommon.MathRound(gongGongGuanliFei * gongGongRenGongFei, 2);
                        hejiGongLiRunFei += WriteCommon.MathRound(gongGongLiRunFei * gongGongRenGongFei, 2);
                        #endregion
                    }
                }
             
            }

            // Summary block for ListFbfx. The "小计：" row shows zongJiQty and zongJiSum in the last
            // two columns, both rounded to 2 places.
            writeCommon.AddTableCell(table, "小计：", 1, 6, 1, 5, contentFont);
            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zongJiQty, 2).ToString()), 1, 1, 2, 5, contentFont);
            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zongJiSum, 2).ToString()), 1, 1, 2, 5, contentFont);

            // Each cost row has three cells: a label, its total rounded to 2 places, and a blank.
            // The blank keeps the row aligned with the eight columns.
            writeCommon.AddTableCell(table, "人工费:", 1, 6, 1, 5, contentFont);
            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hejiGongRenGongFei, 2).ToString()), 1, 1, 2, 5, contentFont);
            writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
            writeCommon.AddTableCell(table, "主要材料费：", 1, 6, 1, 5, contentFont);
            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hejiGongJixieFei, 2).ToString()), 1, 1, 2, 5, contentFont);
            writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
            writeCommon.AddTableCell(table, "设备费：", 1, 6, 1, 5, contentFont);
            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hejiGongShebeifei, 2).ToString()), 1, 1, 2, 5, contentFont);
            writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
            writeCommon.AddTableCell(table, "管理费：", 1, 6, 1, 5, contentFont);

            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hejiGongGuanliFei, 2).ToString()), 1, 1, 2, 5, contentFont);
            writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
            writeCommon.AddTableCell(table, "利润：", 1, 6, 1, 5, contentFont);
            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hejiGongLiRunFei, 2).ToString()), 1, 1, 2, 5, contentFont);
            writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);

            // A row of eight cells with "审核：" as the third; the other cells are empty.
            writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
            writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
            writeCommon.AddTableCell(table, "审核：", 1, 1, 0, 5, contentFont);
            writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
            writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
            writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
            writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
            writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);

            // The level filter is reset so the level found in ListFbfx does not restrict the
            // ListCsxm rows.
            dingE = -1;

            // The level comes from the first bill item with Cslb 2.
            if (m.ListCsxm.Any(c => c.DataType == EnumDataType.QingDan && c.Cslb == 2))
            {
                dingE = m.ListCsxm.FirstOrDefault(c => c.DataType == EnumDataType.QingDan && c.Cslb == 2).Level;
            }

            // Only ListCsxm items with Cslb 2 are read. Unlike the first list, QingDan items here
            // have no Col1 check.
            foreach (var xiangmu in m.ListCsxm.Where(c => c.Cslb == 2))
            {
                decimal gongGongRenGongFei = 0;
                decimal gongGongShuiLvFw = 0;
                decimal gongGongLiaoJi = 0;
                decimal gongGongJixieFei = 0;
                decimal gongGongShebeifei = 0;
                decimal gongGongGuanliFei = 0;
                decimal gongGongLiRunFei = 0;
                decimal gongGongErHuaFei = 0;
                decimal gongGongQiTaFei = 0;

                if (xiangmu.DataType == EnumDataType.QingDan)//子项
                {
                    // Same heading row as in the first list, built from CollectTotals indices 0
                    // and 1.
                    var cntr = CollectTotals(xiangmu);

                    writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    writeCommon.AddTableCell(table, xiangmu.DicData["Col3"], 1, 1, 1, 5, contentFont);
                    writeCommon.AddTableCell(table, xiangmu.DicData["Col5"], 1, 2, 0, 5, contentFont);
                    writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(cntr[0], 2).ToString()), 1, 1, 2, 5, contentFont);
                    writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(cntr[1], 2).ToString()), 1, 1, 2, 5, contentFont);

                    #region 明细
                    // Detail rows follow the order of the groups in m.ListJjcx and, within each
                    // group, the order of the item's children. A child whose Col132255 matches no
                    // group's Col20146 never appears. A child that matches several groups is
                    // written and counted once per match.
                    foreach (var group in m.ListJjcx)
                    {
                       
                        foreach (var child in xiangmu.Children)
                        {
                            // The match is plain string equality on the two DicData values, so
                            // differences in case or spacing prevent a match. Children are not
                            // filtered by DataType here, unlike the first list.
                            if (group.DicData["Col20146"] == child.DicData["Col132255"])
                            {
                                writeCommon.AddTableCell(table, (shengYu++).ToString(), 1, 1, 1, 5, contentFont);
                                writeCommon.AddTableCell(table, child.DicData["Col3"], 1, 1, 1, 5, contentFont);
                                writeCommon.AddTableCell(table, child.DicData["Col5"], 1, 1, 0, 5, contentFont);
                                writeCommon.AddTableCell(table, child.DicData["Col7"], 1, 1, 1, 5, contentFont);

                                writeCommon.AddTableCell(table, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(child.DicData["Col9"]), 3).ToString(), 1, 1, 2, 5, contentFont);
                                writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData["Col11"]), 1, 1, 2, 5, contentFont);

                                writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(child.DicData["Col18930"]), 1, 1, 2, 5, contentFont);


                                gongGongRenGongFei = WriteCommon.ConvertToDecimal(child.DicData["Col9"]);
                                gongGongShuiLvFw = WriteCommon.ConvertToDecimal(child.DicData["Col13"]);
                                writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gongGongShuiLvFw * gongGongRenGongFei, 3).ToString()), 1, 1, 2, 5, contentFont);
                                gongGongLiaoJi = WriteCommon.ConvertToDecimal(child.DicData["Col15"]);
                                gongGongJixieFei = WriteCommon.ConvertToDecimal(child.DicData["Col17"]);

                                gongGongErHuaFei = WriteCommon.ConvertToDecimal(child.DicData["Col21"]);
                                gongGongQiTaFei = WriteCommon.ConvertToDecimal(child.DicData["Col23"]);

                                gongGongShebeifei = WriteCommon.ConvertToDecimal(child.DicData["Col25"]);
                                gongGongGuanliFei = WriteCommon.ConvertToDecimal(child.DicData["Col27"]);
                                gongGongLiRunFei = WriteCommon.ConvertToDecimal(child.DicData["Col29"]);
                               

                                // The same calculations as for ListFbfx, but the results go into
                                // the second set of accumulators. Col18930 goes to hejiGongLiaoji,
                                // and the rounded Col13 × Col9 product goes to hejiGongShuiLv.
                                hejiGongLiaoji += WriteCommon.ConvertToDecimal(child.DicData["Col18930"]);
                                hejiGongShuiLv += Math.Round(gongGongShuiLvFw * gongGongRenGongFei, 2, MidpointRounding.AwayFromZero);
                                hejiGongJiTouFei += WriteCommon.MathRound(gongGongLiaoJi * gongGongRenGongFei, 2);

                                hejiGongJiGaiFei += WriteCommon.MathRound((gongGongJixieFei + gongGongErHuaFei + gongGongQiTaFei) * gongGongRenGongFei, 2);
                                hejiGongGongShangFei += WriteCommon.MathRound(gongGongShebeifei * gongGongRenGongFei, 2);
                                hejiGongXianFei += WriteCommon.MathRound(gongGongGuanliFei * gongGongRenGongFei, 2);
                                hejiGongJingLiF += WriteCommon.MathRound(gongGongLiRunFei * gongGongRenGongFei, 2);
                            }
                        }
                    }
                    #endregion

                }
                else if (xiangmu.DataType == EnumDataType.DingE)
                {
                    // A DingE item is written once for every group child whose Col20146 equals the
                    // item's Col132255. With two matching children, the row and its costs appear
                    // twice. With no match, the item adds nothing.
                    foreach (var group in m.ListJjcx)
                    {
                        foreach (var child in group.Children)
                        {
                            // The level filter is checked inside the loops, so it uses the level
                            // of the first QingDan with Cslb 2, or no filter when dingE is -1.
                            if (xiangmu.DataType == EnumDataType.DingE && (dingE == -1 || xiangmu.Level == dingE))
                            {
                                if (child.DicData["Col20146"] == xiangmu.DicData["Col132255"])
                                {
                                    writeCommon.AddTableCell(table, (shengYu++).ToString(), 1, 1, 1, 5, contentFont);
                                    writeCommon.AddTableCell(table, xiangmu.DicData["Col3"], 1, 1, 1, 5, contentFont);
                                    writeCommon.AddTableCell(table, xiangmu.DicData["Col5"], 1, 1, 0, 5, contentFont);
                                    writeCommon.AddTableCell(table, xiangmu.DicData["Col7"], 1, 1, 1, 5, contentFont);

                                    writeCommon.AddTableCell(table, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(xiangmu.DicData["Col9"]), 3).ToString(), 1, 1, 2, 5, contentFont);
                                    writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(xiangmu.DicData["Col11"]), 1, 1, 2, 5, contentFont);
                                    writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(xiangmu.DicData["Col18930"]), 1, 1, 2, 5, contentFont);

                                    gongGongRenGongFei = WriteCommon.ConvertToDecimal(xiangmu.DicData["Col9"]);
                                    gongGongShuiLvFw = WriteCommon.ConvertToDecimal(xiangmu.DicData["Col13"]);
                                    writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gongGongShuiLvFw * gongGongRenGongFei, 3).ToString()), 1, 1, 2, 5, contentFont);
                                    gongGongLiaoJi = WriteCommon.ConvertToDecimal(xiangmu.DicData["Col15"]);
                                    gongGongJixieFei = WriteCommon.ConvertToDecimal(xiangmu.DicData["Col17"]);

                                    gongGongErHuaFei = WriteCommon.ConvertToDecimal(xiangmu.DicData["Col21"]);
                                    gongGongQiTaFei = WriteCommon.ConvertToDecimal(xiangmu.DicData["Col23"]);

                                    gongGongShebeifei = WriteCommon.ConvertToDecimal(xiangmu.DicData["Col25"]);
                                    gongGongGuanliFei = WriteCommon.ConvertToDecimal(xiangmu.DicData["Col27"]);
                                    gongGongLiRunFei = WriteCommon.ConvertToDecimal(xiangmu.DicData["Col29"]);

                                    hejiGongLiaoji += WriteCommon.ConvertToDecimal(xiangmu.DicData["Col18930"]);
                                    hejiGongShuiLv += Math.Round(gongGongShuiLvFw * gongGongRenGongFei, 2, MidpointRounding.AwayFromZero);
                                    hejiGongJiTouFei += WriteCommon.MathRound(gongGongLiaoJi * gongGongRenGongFei, 2);

                                    hejiGongJiGaiFei += WriteCommon.MathRound((gongGongJixieFei + gongGongErHuaFei + gongGongQiTaFei) * gongGongRenGongFei, 2);
                                    hejiGongGongShangFei += WriteCommon.MathRound(gongGongShebeifei * gongGongRenGongFei, 2);
                                    hejiGongXianFei += WriteCommon.MathRound(gongGongGuanliFei * gongGongRenGongFei, 2);
                                    hejiGongJingLiF += WriteCommon.MathRound(gongGongLiRunFei * gongGongRenGongFei, 2);
                                }
                            }
                        }
                    }
                }
            }

            // Summary block for ListCsxm only, with the same layout as the ListFbfx block above.
            writeCommon.AddTableCell(table, "小计：", 1, 6, 1, 5, contentFont);
            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hejiGongLiaoji, 2).ToString()), 1, 1, 2, 5, contentFont);
            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hejiGongShuiLv, 2).ToString()), 1, 1, 2, 5, contentFont);

            writeCommon.AddTableCell(table, "人工费:", 1, 6, 1, 5, contentFont);
            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hejiGongJiTouFei, 2).ToString()), 1, 1, 2, 5, contentFont);
            writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
            writeCommon.AddTableCell(table, "主要材料费：", 1, 6, 1, 5, contentFont);
            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hejiGongJiGaiFei, 2).ToString()), 1, 1, 2, 5, contentFont);
            writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
            writeCommon.AddTableCell(table, "设备费：", 1, 6, 1, 5, contentFont);
            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hejiGongGongShangFei, 2).ToString()), 1, 1, 2, 5, contentFont);
            writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
            writeCommon.AddTableCell(table, "管理费：", 1, 6, 1, 5, contentFont);
            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hejiGongXianFei, 2).ToString()), 1, 1, 2, 5, contentFont);
            writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
            writeCommon.AddTableCell(table, "利润：", 1, 6, 1, 5, contentFont);
            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hejiGongJingLiF, 2).ToString()), 1, 1, 2, 5, contentFont);
            writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);


            // Combined block: each value is the ListFbfx total plus its ListCsxm partner, rounded
            // to 2 places. For example, zongJiQty = 10.004 and hejiGongLiaoji = 5 print as the
            // rounded 15.004.
            writeCommon.AddTableCell(table, "小计：", 1, 6, 1, 5, contentFont);
            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zongJiQty + hejiGongLiaoji, 2).ToString()), 1, 1, 2, 5, contentFont);
            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zongJiSum + hejiGongShuiLv, 2).ToString()), 1, 1, 2, 5, contentFont);

            writeCommon.AddTableCell(table, "人工费:", 1, 6, 1, 5, contentFont);
            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hejiGongRenGongFei + hejiGongJiTouFei, 2).ToString()), 1, 1, 2, 5, contentFont);
            writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
            writeCommon.AddTableCell(table, "主要材料费：", 1, 6, 1, 5, contentFont);
            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hejiGongJixieFei + hejiGongJiGaiFei, 2).ToString()), 1, 1, 2, 5, contentFont);
            writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
            writeCommon.AddTableCell(table, "设备费：", 1, 6, 1, 5, contentFont);
            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hejiGongShebeifei + hejiGongGongShangFei, 2).ToString()), 1, 1, 2, 5, contentFont);
            writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
            writeCommon.AddTableCell(table, "管理费：", 1, 6, 1, 5, contentFont);
            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hejiGongGuanliFei + hejiGongXianFei, 2).ToString()), 1, 1, 2, 5, contentFont);
            writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
            writeCommon.AddTableCell(table, "利润：", 1, 6, 1, 5, contentFont);
            writeCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hejiGongLiRunFei + hejiGongJingLiF, 2).ToString()), 1, 1, 2, 5, contentFont);
            writeCommon.AddTableCell(table, "", 1, 1, 1, 5, contentFont);

            // The table goes into the section only after every row is added. A new page then
            // begins, so the next content starts on a fresh page.
            writeCommon.AddElementToSection(table, section);
            section.NewPage();


        }
    }
}
