/*
 * Builds one PDF section that holds an itemised cost table for a project, covering its itemised
 * entries and its unit-price measure entries, and closes the table with totals. The method opens a
 * page and a section, then writes the title and the project name. It then builds an eight-column
 * table whose header row nests a three-column amount block. Rows come first from gc.ListFbfx,
 * grouped under each child of gc.ListJjcx, and then from the gc.ListCsxm entries with Cslb 2.
 * While the rows are written, two sets of running decimals, a plain set and a _Dajj set, collect
 * the amounts, which the closing rows add together pair by pair.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
        #region 分部分项
        /// <summary>
        /// Writes everything into pdfCommon's current document through one new section. It reads
        /// gc.ListFbfx, gc.ListJjcx and gc.ListCsxm, and the report's title, table-header and
        /// table-content styles, so all of these must be set before the call.
        /// </summary>
        public static void WriteFbfx_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // The page break comes before the section is created, so the section and its table
            // start on a fresh page.
            pdfCommon.NewPage(1);
            // Every element below is added to mySection, and the table itself is only handed over
            // at the end, after its last row.
            Section mySection = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            // The title uses the report's own title font settings and is centred over the table.
            Paragraph par = new Paragraph(report.ReportTitle.Title,
                pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            par.Alignment = Element.ALIGN_CENTER;
            mySection.Add(par);

            // This header font is used only for the header row; detail and total rows use
            // plainText1, which is built from the table-content settings.
            iTextSharp.text.Font plainText = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            // The project-name label and gc.Mc use a fixed 9pt 宋体 black font whatever the report
            // styles say, so changing the report settings does not affect this line.
            Phrase phrase = new Phrase("工程名称：", pdfCommon.SetFont(
                                                                "宋体", 9f,
                                                                0, iTextSharp.text.Color.BLACK));//创建短语
            Chunk chunk = new Chunk(gc.Mc, pdfCommon.SetFont(
                    "宋体", 9f,
                    0, iTextSharp.text.Color.BLACK));//创建块
            phrase.Add(chunk);//短语中增加块
            mySection.Add(phrase);//文档中增加短语

            //6.创建表格
            float[] widths = new float[] { 1, 3, 5, 1, 2, 2, 2, 2 };
            // These are relative widths that sum to 18, so the name-and-description column gets
            // 5/18 of the table. There are eight columns, so every row below must add exactly
            // eight cells, or the cells shift into the wrong columns.
            PdfPTable wisetable = pdfCommon.CreatePDFTable(widths);

            // In iTextSharp a PdfPTable repeats its HeaderRows at the top of each page, so this
            // header row reappears when the table breaks across pages.
            wisetable.HeaderRows = 1;
            // The five plain header cells cover the first five columns. The nested amount table
            // added below fills the remaining three.
            pdfCommon.AddToCell(wisetable, "序号", 1, 1, 1, 5, plainText);
            pdfCommon.AddToCell(wisetable, "项目编码", 1, 1, 1, 5, plainText);
            pdfCommon.AddToCell(wisetable, "项目名称及项目特征描述", 1, 1, 1, 5, plainText);
            pdfCommon.AddToCell(wisetable, "计量单位", 1, 1, 1, 5, plainText);
            pdfCommon.AddToCell(wisetable, "工程量", 1, 1, 1, 5, plainText);

            widths = new float[] { 2, 2, 2 };
            // The amount heading is a separate three-column table. Its first cell passes 3 where
            // the others pass 1, so it spans the three sub-headings beneath it: unit price, total
            // and provisional estimate.
            PdfPTable hejitable = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(hejitable, "金  额(元)", 1, 3, 1, 5, plainText);
            pdfCommon.AddToCell(hejitable, "综合单价", 1, 1, 1, 5, plainText);
            pdfCommon.AddToCell(hejitable, "合价", 1, 1, 1, 5, plainText);
            pdfCommon.AddToCell(hejitable, "其中：\r暂估价", 1, 1, 1, 5, plainText);

            // The nested table goes in with 3 in the same slot, taking the last three of the eight
            // columns, since 5 + 3 = 8.
            pdfCommon.AddToCell(wisetable, hejitable, 1, 3);

            iTextSharp.text.Font plainText1 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                    report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // The plain totals collect only the itemised rows, and the _Dajj totals below collect
            // only the measure rows. The two sets are combined only in the closing rows.
            decimal allHeJi = new decimal(0);
            decimal allZGCLFDanWei = new decimal(0);
            decimal allRengongzong = new decimal(0);
            decimal allJixiezong = new decimal(0);
            decimal allCailiaozong = new decimal(0);
            decimal allGuanliZong = new decimal(0);
            decimal allLiRunZong = new decimal(0);

            decimal allHeJi_Dajj = new decimal(0);
            decimal allZGCLFDanWei_Dajj = new decimal(0);
            decimal allRengongzong_Dajj = new decimal(0);
            decimal allJixiezong_Dajj = new decimal(0);
            decimal allCailiaozong_Dajj = new decimal(0);
            decimal allGuanLizong_Dajj = new decimal(0);
            decimal allLiRunzong_Dajj = new decimal(0);


            // These are scratch values for one row. They are reset before each matching entry, so
            // no value carries over from an earlier row.
            decimal dRgf = 0;
            decimal dZGCLFDanWei = 0;
            decimal dCailiaofei = 0;
            decimal dZhucaifei = 0;
            decimal dShebeifei = 0;
            decimal dJixiefei = 0;
            decimal dGuanlifei = 0;
            decimal dLirun = 0;
            decimal dHeji = 0;
            decimal dZGCLFHeji = 0;
            decimal dSl = 0;
            // iXh numbers the itemised detail rows and iXh_Dajj numbers the measure rows. Both
            // start at 1, so numbering starts again in the measure part.
            int iXh = 1;
            int iXh_Dajj = 1;


            // -1 means ListFbfx has no Item, and in that case every Item2 is shown. Otherwise the
            // Level of the first Item in list order is used. For example, if that Item has Level
            // 2, an Item2 at Level 2 is printed and an Item2 at Level 3 is skipped.
            int xmxs_fbfx = -1;
            //是否显示 项目细数
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.Item))
            {
                xmxs_fbfx = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.Item).Level;
            }
            // Assigning a List copies the reference, not the items, so SetRelation and the loop
            // below work on gc.ListFbfx itself.
            List<QingBiaoData> ListAllToJBrower = gc.ListFbfx;
            DataBaseInterFace.DataCommon.SetRelation(ListAllToJBrower, 0);
            // For each child of each ListJjcx entry, the code writes a heading row and then scans
            // the whole of ListAllToJBrower for entries that belong to that child. The full list
            // is scanned again for every child.
            foreach (QingBiaoData itemJjcx in gc.ListJjcx)
            {
                //单位以及分部分项细数
                foreach (QingBiaoData itemQfwc in itemJjcx.Children)
                {
                    // A heading row puts the child's Fymc in the name column and leaves the other
                    // seven cells blank, which keeps the row at eight cells.
                    pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
                    pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
                    pdfCommon.AddToCell(wisetable, itemQfwc.DicData["Fymc"], 1, 1, 0, 5, plainText1);
                    pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
                    pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
                    pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
                    pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
                    pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
                    foreach (QingBiaoData itemFbfx in ListAllToJBrower)
                    {
                        // An entry is placed by comparing its GetQfId value with the child's Fydm.
                        // An entry that matches no child is neither printed nor counted in the
                        // totals. If two children share an Fydm, the entry is printed and added to
                        // the totals under each of them.
                        string qfId = GetQfId(itemFbfx);
                        if (qfId == itemQfwc.DicData["Fydm"])
                        {
                            // The scratch values are reset here, once per matching entry.
                            dHeji = 0;
                            dZGCLFHeji = 0;
                            dSl = 0;
                            dZGCLFDanWei = 0;
                            dRgf = 0;
                            dCailiaofei = 0;
                            dJixiefei = 0;
                            dGuanlifei = 0;
                            dLirun = 0;
                            dZhucaifei = 0;
                            dShebeifei = 0;
                            if (itemFbfx.DataType == EnumDataType.Item)
                            {
                                // This is an exact string comparison. Any other value, including
                                // "False" or "true", makes the Item produce no rows and add
                                // nothing to the totals.
                                if (itemFbfx.DicData["isSqxm"] == "false")
                                {
                                    // GetPartInfo must return at least two values, or the List
                                    // indexer throws. Value [0] goes in the total column and value
                                    // [1] in the estimate column, and the unit-price cell is left
                                    // blank. These summary values are only displayed; the totals
                                    // are built from the Item's children below.
                                    List<decimal> dListdtj = GetPartInfo(itemFbfx);
                                    pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
                                    pdfCommon.AddToCell(wisetable, itemFbfx.DicData["Bh"], 1, 1, 1, 5, plainText1);
                                    pdfCommon.AddToCell(wisetable, itemFbfx.DicData["Mc"], 1, 1, 0, 5, plainText1, "");
                                    pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
                                    pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
                                    pdfCommon.AddToCell(wisetable, "", 1, 1, 2, 5, plainText1);
                                    pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(((WriteCommon.MathRound(dListdtj[0], 2)).ToString())), 1, 1, 2, 5, plainText1);
                                    pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(((WriteCommon.MathRound(dListdtj[1], 2)).ToString())), 1, 1, 2, 5, plainText1);
                                    // Only the children of type Item2 become detail rows. Each one
                                    // takes the next iXh number.
                                    foreach (QingBiaoData itemdajj in itemFbfx.Children.Where(o => o.DataType == EnumDataType.Item2))
                                    {
                                        pdfCommon.AddToCell(wisetable, (iXh++).ToString(), 1, 1, 1, 5, plainText1);
                                        pdfCommon.AddToCell(wisetable, itemdajj.DicData["Bh"], 1, 1, 1, 5, plainText1);
                                        pdfCommon.AddToCell(wisetable, itemdajj.DicData["Mc"], 1, 1, 0, 5, plainText1, "");
                                        pdfCommon.AddToCell(wisetable, itemdajj.DicData["Dw"], 1, 1, 1, 5, plainText1, "");
                                        // Quantity, unit price and total are shown from the stored
                                        // strings as they are, not recomputed from each other.
                                        pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(itemdajj.DicData["Sl"]), 1, 1, 2, 5, plainText1);
                                        pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(itemdajj.DicData["Dj"]), 1, 1, 2, 5, plainText1);
                                        pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(itemdajj.DicData["Hj"]), 1, 1, 2, 5, plainText1);
                                        //的金额mingxi
                                        dSl = WriteCommon.ConvertToDecimal(itemdajj.DicData["Sl"]);
                                        // The estimate column shows Zgcldj × Sl rounded to 3
                                        // places. The running total instead adds the same product
                                        // rounded to 2 places away from zero, so the displayed
                                        // cells may not add up exactly to the total.
                                        dZGCLFDanWei = WriteCommon.ConvertToDecimal(itemdajj.DicData["Zgcldj"]);
                                        pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(((WriteCommon.MathRound(dZGCLFDanWei * dSl, 3)).ToString())), 1, 1, 2, 5, plainText1);
                                        dRgf = WriteCommon.ConvertToDecimal(itemdajj.DicData["Rgf"]);
                                        dCailiaofei = WriteCommon.ConvertToDecimal(itemdajj.DicData["Clf"]);
                                        dZhucaifei = WriteCommon.ConvertToDecimal(itemdajj.DicData["Zcf"]);
                                        dShebeifei = WriteCommon.ConvertToDecimal(itemdajj.DicData["Sbf"]);
                                        dJixiefei = WriteCommon.ConvertToDecimal(itemdajj.DicData["Jxf"]);
                                        dGuanlifei = WriteCommon.ConvertToDecimal(itemdajj.DicData["Glf"]);
                                        dLirun = WriteCommon.ConvertToDecimal(itemdajj.DicData["Lr"]);
                                        // Each product is rounded to 2 places before it is added,
                                        // so every total is a sum of rounded lines rather than a
                                        // rounded sum.
                                        allGuanliZong += WriteCommon.MathRound(dGuanlifei * dSl, 2);
                                        allLiRunZong += WriteCommon.MathRound(dLirun * dSl, 2);

                                        //总的金额明细
                                        allHeJi += WriteCommon.ConvertToDecimal(itemdajj.DicData["Hj"]);
                                        // MidpointRounding.AwayFromZero rounds 0.125 to 0.13,
                                        // where Math.Round's default banker's rounding would give
                                        // 0.12.
                                        allZGCLFDanWei += (Math.Round(dZGCLFDanWei * dSl, 2, MidpointRounding.AwayFromZero));
                                        allRengongzong += WriteCommon.MathRound(dRgf * dSl, 2);
                                        // The material total combines three stored fields before
                                        // multiplying. For example, Clf 10, Zcf 5 and Sbf 2.5 with
                                        // Sl 3 give 17.5 × 3 = 52.5.
                                        allCailiaozong += WriteCommon.MathRound((dCailiaofei + dZhucaifei + dShebeifei) * dSl, 2);
                                        allJixiezong += WriteCommon.MathRound(dJixiefei * dSl, 2);

                                    }

                                }
                            }
                            else if (itemFbfx.DataType == EnumDataType.Item2)
                            {
                                // An Item2 that sits directly in the flat list passes the same
                                // level filter worked out above.
                                if (xmxs_fbfx == -1 || itemFbfx.Level == xmxs_fbfx)
                                {
                                    // This row has the same eight-cell layout as an Item's child
                                    // row and uses the same iXh sequence, so the two kinds of row
                                    // number on from each other.
                                    pdfCommon.AddToCell(wisetable, (iXh++).ToString(), 1, 1, 1, 5, plainText1);
                                    pdfCommon.AddToCell(wisetable, itemFbfx.DicData["Bh"], 1, 1, 1, 5, plainText1);
                                    pdfCommon.AddToCell(wisetable, itemFbfx.DicData["Mc"], 1, 1, 0, 5, plainText1, "");
                                    pdfCommon.AddToCell(wisetable, itemFbfx.DicData["Dw"], 1, 1, 1, 5, plainText1, "");
                                    pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(itemFbfx.DicData["Sl"]), 1, 1, 2, 5, plainText1);
                                    pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(itemFbfx.DicData["Dj"]), 1, 1, 2, 5, plainText1);
                                    pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(itemFbfx.DicData["Hj"]), 1, 1, 2, 5, plainText1);
                                    //的金额mingxi
                                    dSl = WriteCommon.ConvertToDecimal(itemFbfx.DicData["Sl"]);
                                    dZGCLFDanWei = WriteCommon.ConvertToDecimal(itemFbfx.DicData["Zgcldj"]);
                                    // As in the child rows, the displayed estimate is rounded to 3
                                    // places while the total adds the 2-place value.
                                    pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(((WriteCommon.MathRound(dZGCLFDanWei * dSl, 3)).ToString())), 1, 1, 2, 5, plainText1);
                                    dRgf = WriteCommon.ConvertToDecimal(itemFbfx.DicData["Rgf"]);
                                    dCailiaofei = WriteCommon.ConvertToDecimal(itemFbfx.DicData["Clf"]);
                                    dZhucaifei = WriteCommon.ConvertToDecimal(itemFbfx.DicData["Zcf"]);
                                    dShebeifei = WriteCommon.ConvertToDecimal(itemFbfx.DicData["Sbf"]);
                                    dJixiefei = WriteCommon.ConvertToDecimal(itemFbfx.DicData["Jxf"]);
                                    dGuanlifei = WriteCommon.ConvertToDecimal(itemFbfx.DicData["Glf"]);
                                    dLirun = WriteCommon.ConvertToDecimal(itemFbfx.DicData["Lr"]);
                                    allGuanliZong += WriteCommon.MathRound(dGuanlifei * dSl, 2);
                                    allLiRunZong += WriteCommon.MathRound(dLirun * dSl, 2);
                                    //总的金额明细
                                    allHeJi += WriteCommon.ConvertToDecimal(itemFbfx.DicData["Hj"]);
                                    allZGCLFDanWei += (Math.Round(dZGCLFDanWei * dSl, 2, MidpointRounding.AwayFromZero));
                                    allRengongzong += WriteCommon.MathRound(dRgf * dSl, 2);
                                    allCailiaozong += WriteCommon.MathRound((dCailiaofei + dZhucaifei + dShebeifei) * dSl, 2);
                                    allJixiezong += WriteCommon.MathRound(dJixiefei * dSl, 2);
                                }
                            }
                        }
                    }
                }
            }




            #region 自由项目费用
            // This fixed row marks the start of the measure entries. It shows the label 单价措施项目
            // with unit 项 and quantity 1, and no amounts.
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "单价措施项目", 1, 1, 0, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "项", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "1", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            // The level filter is worked out again, this time only from the ListCsxm entries with
            // Cslb 2. The itemised setting therefore does not carry over.
            xmxs_fbfx = -1;
            //是否显示 项目细数
            if (gc.ListCsxm.Any(o => o.DataType == EnumDataType.Item && o.Cslb == 2))
            {
                xmxs_fbfx = gc.ListCsxm.FirstOrDefault(o => o.DataType == EnumDataType.Item && o.Cslb == 2).Level;
            }
            // Only entries with Cslb 2 are visited, and they are visited in list order.
            foreach (QingBiaoData itemJJcsxm in
                gc.ListCsxm.Where(o => o.Cslb == 2))
            {
                // The scratch values are reset here, once per measure entry.
                dHeji = 0;
                dZGCLFHeji = 0;
                dSl = 0;
                dZGCLFDanWei = 0;
                dRgf = 0;
                dCailiaofei = 0;
                dJixiefei = 0;
                dGuanlifei = 0;
                dLirun = 0;
                dZhucaifei = 0;
                dShebeifei = 0;


                if (itemJJcsxm.DataType == EnumDataType.Item)
                {
                    // As in the itemised part, [0] and [1] are displayed in the Item's summary
                    // row, and only the Item's children feed the _Dajj totals.
                    List<decimal> dListdtj = GetPartInfo(itemJJcsxm);
                    // The first pass writes a heading row for every child, whether or not it
                    // matches. Each Item of this kind therefore repeats the whole set of headings,
                    // and its summary row follows the heading of any child whose Fydm equals its
                    // QfID.
                    foreach (QingBiaoData itemJjcx in gc.ListJjcx)
                    {
                        foreach (QingBiaoData itemQfwc in itemJjcx.Children)
                        {
                            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
                            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
                            pdfCommon.AddToCell(wisetable, itemQfwc.DicData["Fymc"], 1, 1, 0, 5, plainText1);
                            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
                            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
                            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
                            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
                            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);

                            // The summary row is written right after the matching heading, so it
                            // sits under that heading.
                            if (itemQfwc.DicData["Fydm"] == itemJJcsxm.DicData["QfID"])
                            {
                                pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
                                pdfCommon.AddToCell(wisetable, itemJJcsxm.DicData["Bh"], 1, 1, 1, 5, plainText1);
                                pdfCommon.AddToCell(wisetable, itemJJcsxm.DicData["Mc"], 1, 1, 0, 5, plainText1, "");
                                pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
                                pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
                                pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
                                pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(((WriteCommon.MathRound(dListdtj[0], 2)).ToString())), 1, 1, 2, 5, plainText1);
                                pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(((WriteCommon.MathRound(dListdtj[1], 2)).ToString())), 1, 1, 2, 5, plainText1);
                            }
                        }
                    }

                    // The second pass writes the Item's children only after all its headings. The
                    // children are ordered by the order of ListJjcx's children, not by their own
                    // order. For example, if child A has QfID X, child B has QfID Y, and Y's child
                    // comes first, then B is written before A.
                    foreach (QingBiaoData itemJjcx in gc.ListJjcx)
                    {
                        foreach (QingBiaoData itemQfwc in itemJjcx.Children)
                        {
                            // In this part, every child is considered whatever its DataType, and
                            // no level filter is applied.
                            foreach (QingBiaoData itemdajjFei in itemJJcsxm.Children)
                            {
                                // A child whose QfID equals the Fydm of several children is
                                // written, and added to the totals, once for each of them.
                                if (itemQfwc.DicData["Fydm"] == itemdajjFei.DicData["QfID"])
                                {
                                    // Measure detail rows take their numbers from iXh_Dajj, not
                                    // iXh.
                                    pdfCommon.AddToCell(wisetable, (iXh_Dajj++).ToString(), 1, 1, 1, 5, plainText1);
                                    pdfCommon.AddToCell(wisetable, itemdajjFei.DicData["Bh"], 1, 1, 1, 5, plainText1);
                                    pdfCommon.AddToCell(wisetable, itemdajjFei.DicData["Mc"], 1, 1, 0, 5, plainText1, "");
                                    pdfCommon.AddToCell(wisetable, itemdajjFei.DicData["Dw"], 1, 1, 1, 5, plainText1, "");
                                    pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(itemdajjFei.DicData["Sl"]), 1, 1, 2, 5, plainText1);
                                    pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(itemdajjFei.DicData["Dj"]), 1, 1, 2, 5, plainText1);
                                    pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(itemdajjFei.DicData["Hj"]), 1, 1, 2, 5, plainText1);

                                    //的金额mingxi
                                    dSl = WriteCommon.ConvertToDecimal(itemdajjFei.DicData["Sl"]);
                                    dZGCLFDanWei = WriteCommon.ConvertToDecimal(itemdajjFei.DicData["Zgcldj"]);
                                    pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(((WriteCommon.MathRound(dZGCLFDanWei * dSl, 3)).ToString())), 1, 1, 2, 5, plainText1);
                                    dRgf = WriteCommon.ConvertToDecimal(itemdajjFei.DicData["Rgf"]);
                                    dCailiaofei = WriteCommon.ConvertToDecimal(itemdajjFei.DicData["Clf"]);
                                    dZhucaifei = WriteCommon.ConvertToDecimal(itemdajjFei.DicData["Zcf"]);
                                    dShebeifei = WriteCommon.ConvertToDecimal(itemdajjFei.DicData["Sbf"]);
                                    dJixiefei = WriteCommon.ConvertToDecimal(itemdajjFei.DicData["Jxf"]);
                                    dGuanlifei = WriteCommon.ConvertToDecimal(itemdajjFei.DicData["Glf"]);
                                    dLirun = WriteCommon.ConvertToDecimal(itemdajjFei.DicData["Lr"]);
                                    // Measure rows add to the _Dajj totals only. The same per-line
                                    // rounding as above applies.
                                    allGuanLizong_Dajj += WriteCommon.MathRound(dGuanlifei * dSl, 2);
                                    allLiRunzong_Dajj += WriteCommon.MathRound(dLirun * dSl, 2);
                                    //总的金额明细
                                    allHeJi_Dajj += WriteCommon.ConvertToDecimal(itemdajjFei.DicData["Hj"]);
                                    allZGCLFDanWei_Dajj += (Math.Round(dZGCLFDanWei * dSl, 2, MidpointRounding.AwayFromZero));
                                    allRengongzong_Dajj += WriteCommon.MathRound(dRgf * dSl, 2);
                                    allCailiaozong_Dajj += WriteCommon.MathRound((dCailiaofei + dZhucaifei + dShebeifei) * dSl, 2);
                                    allJixiezong_Dajj += WriteCommon.MathRound(dJixiefei * dSl, 2);

                                }
                            }
                        }
                    }
                }
                else if (itemJJcsxm.DataType == EnumDataType.Item2)
                {
                    // A top-level Item2 that passes the level filter is written without a heading
                    // row, once for each child whose Fydm equals its QfID.
                    if (xmxs_fbfx == -1 || itemJJcsxm.Level == xmxs_fbfx)
                    {
                        foreach (QingBiaoData itemJjcx in gc.ListJjcx)
                        {
                            foreach (QingBiaoData itemQfwc in itemJjcx.Children)
                            {
                                if (itemQfwc.DicData["Fydm"] == itemJJcsxm.DicData["QfID"])
                                {
                                    // The row layout and calculations are the same as for an
                                    // Item's measure children, and the row is numbered from the
                                    // same iXh_Dajj sequence.
                                    pdfCommon.AddToCell(wisetable, (iXh_Dajj++).ToString(), 1, 1, 1, 5, plainText1);
                                    pdfCommon.AddToCell(wisetable, itemJJcsxm.DicData["Bh"], 1, 1, 1, 5, plainText1);
                                    pdfCommon.AddToCell(wisetable, itemJJcsxm.DicData["Mc"], 1, 1, 0, 5, plainText1, "");
                                    pdfCommon.AddToCell(wisetable, itemJJcsxm.DicData["Dw"], 1, 1, 1, 5, plainText1, "");
                                    pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(itemJJcsxm.DicData["Sl"]), 1, 1, 2, 5, plainText1);
                                    pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(itemJJcsxm.DicData["Dj"]), 1, 1, 2, 5, plainText1);
                                    pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(itemJJcsxm.DicData["Hj"]), 1, 1, 2, 5, plainText1);

                                    //的金额mingxi
                                    dSl = WriteCommon.ConvertToDecimal(itemJJcsxm.DicData["Sl"]);
                                    dZGCLFDanWei = WriteCommon.ConvertToDecimal(itemJJcsxm.DicData["Zgcldj"]);
                                    pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(((WriteCommon.MathRound(dZGCLFDanWei * dSl, 3)).ToString())), 1, 1, 2, 5, plainText1);
                                    dRgf = WriteCommon.ConvertToDecimal(itemJJcsxm.DicData["Rgf"]);
                                    dCailiaofei = WriteCommon.ConvertToDecimal(itemJJcsxm.DicData["Clf"]);
                                    dZhucaifei = WriteCommon.ConvertToDecimal(itemJJcsxm.DicData["Zcf"]);
                                    dShebeifei = WriteCommon.ConvertToDecimal(itemJJcsxm.DicData["Sbf"]);
                                    dJixiefei = WriteCommon.ConvertToDecimal(itemJJcsxm.DicData["Jxf"]);
                                    dGuanlifei = WriteCommon.ConvertToDecimal(itemJJcsxm.DicData["Glf"]);
                                    dLirun = WriteCommon.ConvertToDecimal(itemJJcsxm.DicData["Lr"]);
                                    // As above, each product is rounded to 2 places before it is
                                    // added to its _Dajj total.
                                    allGuanLizong_Dajj += WriteCommon.MathRound(dGuanlifei * dSl, 2);
                                    allLiRunzong_Dajj += WriteCommon.MathRound(dLirun * dSl, 2);
                                    //总的金额明细
                                    allHeJi_Dajj += WriteCommon.ConvertToDecimal(itemJJcsxm.DicData["Hj"]);
                                    allZGCLFDanWei_Dajj += (Math.Round(dZGCLFDanWei * dSl, 2, MidpointRounding.AwayFromZero));
                                    allRengongzong_Dajj += WriteCommon.MathRound(dRgf * dSl, 2);
                                    allCailiaozong_Dajj += WriteCommon.MathRound((dCailiaofei + dZhucaifei + dShebeifei) * dSl, 2);
                                    allJixiezong_Dajj += WriteCommon.MathRound(dJixiefei * dSl, 2);
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            // The 合计 row leaves six cells blank. It puts the combined amount total in column seven
            // and the combined estimate total in column eight, each being the plain sum plus the
            // _Dajj sum, rounded to 2 places.
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "合计", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(((WriteCommon.MathRound(allHeJi + allHeJi_Dajj, 2)).ToString())), 1, 1, 2, 5, plainText1);
            pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(((WriteCommon.MathRound(allZGCLFDanWei + allZGCLFDanWei_Dajj, 2)).ToString())), 1, 1, 2, 5, plainText1);
            // The breakdown rows that follow have labels ∑人工费, ∑材料费, ∑机械费, ∑管理费 and ∑利润. Each puts
            // its combined sum in column seven and leaves column eight blank. The blank cell after
            // each amount completes that row, so removing one shifts every later cell by one
            // column.
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "∑人工费", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(((WriteCommon.MathRound(allRengongzong + allRengongzong_Dajj, 2)).ToString())), 1, 1, 2, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "∑材料费", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(((WriteCommon.MathRound(allCailiaozong + allCailiaozong_Dajj, 2)).ToString())), 1, 1, 2, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "∑机械费", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(((WriteCommon.MathRound(allJixiezong + allJixiezong_Dajj, 2)).ToString())), 1, 1, 2, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "∑管理费", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(((WriteCommon.MathRound(allGuanliZong + allGuanLizong_Dajj, 2)).ToString())), 1, 1, 2, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "∑利润", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);
            pdfCommon.AddToCell(wisetable, WriteCommon.ConvertToJe(((WriteCommon.MathRound(allLiRunZong + allLiRunzong_Dajj, 2)).ToString())), 1, 1, 2, 5, plainText1);
            // This blank cell completes the profit row. Without it the row would have only seven
            // of its eight cells.
            pdfCommon.AddToCell(wisetable, "", 1, 1, 1, 5, plainText1);

            // The table goes into the section only after all its rows are added, so every row
            // above ends up in the PDF.
            pdfCommon.AddInSection(wisetable, mySection);
            // A page break after the table makes whatever follows this section start on a new
            // page.
            mySection.NewPage();
        }
        #endregion
    }
}
