/*
 * Builds one PDF table listing a project's bill items and unit-price measure items, with
 * subtotals, and adds it to a new report section. WriteFbfx_GX writes the title, the project name
 * and an eight-column header. It then walks gc.ListFbfx and gc.ListCsxm in order, adding cells row
 * by row to the same table while two sets of decimal running totals grow. After each walk it
 * writes a block of labelled subtotal rows, and a final block adds the two sets together. The
 * table lays out correctly only because every row fills exactly eight columns, so cell order and
 * column spans must stay in step.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class WriteReport_TD
    {
        /// <summary>
        /// Writes the whole report in one pass and returns nothing. gc supplies the project name
        /// Mc, the bill rows ListFbfx, the measure rows ListCsxm and the ListJjcx rows used to
        /// match measure items. report supplies the title text and the title, header and content
        /// fonts. The serial number xh runs across both sections, so the first measure item
        /// continues counting after the last bill item instead of restarting at 1.
        /// </summary>
        public static void  WriteFbfx_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // The page break comes before the section is created. The title, the project name line
            // and the table all go into this one section.
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            // The title is centred and uses the font, size, style and colour taken from the report
            // settings.
            Paragraph p1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p1.Alignment = Element.ALIGN_CENTER;
            section.Add(p1);
            Font fontTableHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            // The project name line uses a fixed 9-point 宋体 black font, not the report's content
            // font. The label and gc.Mc are joined in one phrase so they print together.
            Phrase ph = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk ck = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            ph.Add(ck);
            section.Add(ph);
            //写入报表头部
            float[] wid = new float[] { 1, 3, 5, 1, 2, 2, 2, 2 };
            PdfPTable fbfxTitle = pdfCommon.CreatePDFTable(wid);
            // iTextSharp repeats the first row at the top of each page the table spans. That row
            // is these five caption cells plus the nested amount header that is added as one more
            // cell below.
            fbfxTitle.HeaderRows = 1;
            // In every AddToCell call the fourth argument acts as the column span, as the cell
            // counts show. Each caption here takes one column, leaving three columns for the
            // amount header.
            pdfCommon.AddToCell(fbfxTitle, "序号", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableHeader);
            pdfCommon.AddToCell(fbfxTitle, "项目编码", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableHeader);
            pdfCommon.AddToCell(fbfxTitle, "项目名称及项目特征描述", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableHeader);
            pdfCommon.AddToCell(fbfxTitle, "计量单位", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableHeader);
            pdfCommon.AddToCell(fbfxTitle, "工程量", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableHeader);

            // The amount heading is a separate three-column table. Its first cell spans all three
            // columns, so its second row holds the unit price, total and provisional price
            // captions side by side.
            wid = new float[] { 2, 2, 2 };
            PdfPTable fbfxTitleJe = pdfCommon.CreatePDFTable(wid);
            pdfCommon.AddToCell(fbfxTitleJe, "金  额(元)", 1, 3, PdfPCell.ALIGN_CENTER, 5, fontTableHeader);
            pdfCommon.AddToCell(fbfxTitleJe, "综合单价", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableHeader);
            pdfCommon.AddToCell(fbfxTitleJe, "合价", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableHeader);
            pdfCommon.AddToCell(fbfxTitleJe, "其中：\r暂估价", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableHeader);
            // The nested table goes in as a single cell spanning three columns, covering columns
            // six to eight and completing the header row of the main table.
            pdfCommon.AddToCell(fbfxTitle, fbfxTitleJe, 1, 3);

            Font fontTableContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // The bill totals work as follows. je sums the stored Hj values and zhdj sums zgdj
            // times quantity. rgf, clf, jxf, glf and lr sum each cost component times quantity.
            // Every product is rounded to two places before it is added, so a total is a sum of
            // rounded line amounts.
            decimal je = 0;
            decimal zhdj = 0;
            decimal rgf = 0;
            decimal clf = 0;
            decimal jxf = 0;
            decimal glf = 0;
            decimal lr = 0;
            // The cs-prefixed totals mirror the bill totals for the measure section. They are
            // combined with the bill totals only in the final 合计 block.
            decimal csje = 0;
            decimal cszgj = 0;
            decimal csrgf = 0;
            decimal csclf = 0;
            decimal csjxf = 0;
            decimal csglf = 0;
            decimal cslr = 0;

            // xh is the printed serial number and goes only to item rows, never to part rows.
            // topLevel stays -1 when the list holds no part row.
            int xh = 1;
            int topLevel = -1;

            //查询分部分项顶级
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu))
            {
                // The top level is the level of the first part row in list order, not the smallest
                // level present. FirstOrDefault cannot return null here because Any has just found
                // a match. Example: parts at level 1 and then level 0 give topLevel 1.
                topLevel = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            }

            // This is the same list gc holds, so the relation step below works on gc.ListFbfx
            // itself.
            List<QingBiaoData> listFbfx = gc.ListFbfx;

            //设置关系
            DataCommon.SetRelation(listFbfx, 0);

            // Rows are written in list order. A part row writes itself and then its item Children.
            // An item written from this loop appears only when no part exists or its level equals
            // topLevel. Example: for [part L0, item L1, item L1, item L0], topLevel is 0. The part
            // prints with whatever items are in its Children, the L1 rows are skipped when the
            // loop reaches them, and the L0 item prints on its own.
            foreach (var fbfx in listFbfx)
            {
                // These per-row values are reset to zero for every row. gcl is the quantity from
                // Sl, and the others are unit values that are multiplied by it.
                decimal gcl = 0;
                decimal zgdj = 0;
                decimal rgdj = 0;
                decimal cldj = 0;
                decimal jxdj = 0;
                decimal gldj = 0;
                decimal lrdj = 0;
                decimal zcdj = 0;
                decimal sbdj = 0;


                if (fbfx.DataType == EnumDataType.FenBu)
                {
                    //是否为 施工项目
                    if (fbfx.DicData["isSqxm"] == "false")
                    {
                        // GetPartInfo is read at indexes 0 and 1. The first value goes in the
                        // total column and the second in the provisional price column of the part
                        // row.
                        List<decimal> listTj = GetPartInfo(fbfx);
                        // The part row is laid out as: blank serial, code, name spanning the name
                        // and unit columns, blank quantity, blank unit price, then the two part
                        // amounts. That is 1+1+2+1+1+1+1 = 8 cells.
                        pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                        pdfCommon.AddToCell(fbfxTitle, fbfx.DicData["Bh"], 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                        pdfCommon.AddToCell(fbfxTitle, fbfx.DicData["Mc"], 1, 2, PdfPCell.ALIGN_LEFT, 5, fontTableContent);
                        pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                        pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);

                        pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(listTj[0], 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);
                        pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(listTj[1], 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

                        // Only item-type children are written under the part. Each one takes the
                        // next serial number, so numbering stays continuous across parts.
                        foreach (var dw in fbfx.Children.Where(o => o.DataType == EnumDataType.QingDan))
                        {
                            pdfCommon.AddToCell(fbfxTitle, xh++.ToString(), 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                            pdfCommon.AddToCell(fbfxTitle, dw.DicData["Bh"], 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                            pdfCommon.AddToCell(fbfxTitle, dw.DicData["Mc"], 1, 1, PdfPCell.ALIGN_LEFT, 5, fontTableContent);
                            pdfCommon.AddToCell(fbfxTitle, dw.DicData["Dw"], 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                            // The quantity is shown rounded to three places. The unit price Dj and
                            // the total Hj are passed as stored text through ConvertToJe and are
                            // not recomputed.
                            pdfCommon.AddToCell(fbfxTitle, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dw.DicData["Sl"]), 3).ToString(), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);
                            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(dw.DicData["Dj"]), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);
                            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(dw.DicData["Hj"]), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

                            // The provisional cell shows zgdj × gcl rounded to three places. The
                            // running total adds the same product rounded to two places away from
                            // zero, so the cell and the subtotal can differ in the third place.
                            // Example: zgdj 1.005 and gcl 1 put 1.005 into the cell but add 1.01
                            // to zhdj.
                            gcl = WriteCommon.ConvertToDecimal(dw.DicData["Sl"]);
                            zgdj = WriteCommon.ConvertToDecimal(dw.DicData["Zgcldj"]);
                            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgdj * gcl, 3).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

                            rgdj = WriteCommon.ConvertToDecimal(dw.DicData["Rgf"]);
                            cldj = WriteCommon.ConvertToDecimal(dw.DicData["Clf"]);
                            zcdj = WriteCommon.ConvertToDecimal(dw.DicData["Zcf"]);
                            sbdj = WriteCommon.ConvertToDecimal(dw.DicData["Sbf"]);
                            jxdj = WriteCommon.ConvertToDecimal(dw.DicData["Jxf"]);
                            gldj = WriteCommon.ConvertToDecimal(dw.DicData["Glf"]);
                            lrdj = WriteCommon.ConvertToDecimal(dw.DicData["Lr"]);

                            // je adds Hj exactly as stored, so the bill total matches the printed
                            // line totals and not quantity × Dj.
                            je += WriteCommon.ConvertToDecimal(dw.DicData["Hj"]);
                            zhdj += Math.Round(zgdj * gcl, 2, MidpointRounding.AwayFromZero);
                            rgf += WriteCommon.MathRound(rgdj * gcl, 2);
                            // Material adds three unit values before multiplying. Example: Clf 10,
                            // Zcf 5 and Sbf 2.5 with quantity 3 give 17.5 × 3 = 52.5 added to clf.
                            clf += WriteCommon.MathRound((cldj + zcdj + sbdj) * gcl, 2);
                            jxf += WriteCommon.MathRound(jxdj * gcl, 2);
                            glf += WriteCommon.MathRound(gldj * gcl, 2);
                            lr += WriteCommon.MathRound(lrdj * gcl, 2);
                        }
                    }

                }
                else if (fbfx.DataType == EnumDataType.QingDan)
                {
                    //如果顶级为空
                    if (topLevel == -1)
                    {
                        // With no part row anywhere in the list, every item is treated as top
                        // level. It is written directly, with the same eight cells and the same
                        // totals as items written under a part.
                        pdfCommon.AddToCell(fbfxTitle, xh++.ToString(), 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                        pdfCommon.AddToCell(fbfxTitle, fbfx.DicData["Bh"], 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                        pdfCommon.AddToCell(fbfxTitle, fbfx.DicData["Mc"], 1, 1, PdfPCell.ALIGN_LEFT, 5, fontTableContent);
                        pdfCommon.AddToCell(fbfxTitle, fbfx.DicData["Dw"], 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                        pdfCommon.AddToCell(fbfxTitle, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fbfx.DicData["Sl"]), 3).ToString(), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);
                        pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(fbfx.DicData["Dj"]), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);
                        pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(fbfx.DicData["Hj"]), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

                        gcl = WriteCommon.ConvertToDecimal(fbfx.DicData["Sl"]);
                        zgdj = WriteCommon.ConvertToDecimal(fbfx.DicData["Zgcldj"]);
                        pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgdj * gcl, 3).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

                        rgdj = WriteCommon.ConvertToDecimal(fbfx.DicData["Rgf"]);
                        cldj = WriteCommon.ConvertToDecimal(fbfx.DicData["Clf"]);
                        zcdj = WriteCommon.ConvertToDecimal(fbfx.DicData["Zcf"]);
                        sbdj = WriteCommon.ConvertToDecimal(fbfx.DicData["Sbf"]);
                        jxdj = WriteCommon.ConvertToDecimal(fbfx.DicData["Jxf"]);
                        gldj = WriteCommon.ConvertToDecimal(fbfx.DicData["Glf"]);
                        lrdj = WriteCommon.ConvertToDecimal(fbfx.DicData["Lr"]);

                        je += WriteCommon.ConvertToDecimal(fbfx.DicData["Hj"]);
                        zhdj += Math.Round(zgdj * gcl, 2, MidpointRounding.AwayFromZero);
                        rgf += WriteCommon.MathRound(rgdj * gcl, 2);
                        clf += WriteCommon.MathRound((cldj + zcdj + sbdj) * gcl, 2);
                        jxf += WriteCommon.MathRound(jxdj * gcl, 2);
                        glf += WriteCommon.MathRound(gldj * gcl, 2);
                        lr += WriteCommon.MathRound(lrdj * gcl, 2);
                    }
                    else
                    {
                        // Items at any other level are skipped here, because they are expected to
                        // appear through a part's Children. An item that sits in no written part's
                        // Children is therefore left out of both the table and the totals.
                        if (fbfx.Level == topLevel)
                        {
                            pdfCommon.AddToCell(fbfxTitle, xh++.ToString(), 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                            pdfCommon.AddToCell(fbfxTitle, fbfx.DicData["Bh"], 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                            pdfCommon.AddToCell(fbfxTitle, fbfx.DicData["Mc"], 1, 1, PdfPCell.ALIGN_LEFT, 5, fontTableContent);
                            pdfCommon.AddToCell(fbfxTitle, fbfx.DicData["Dw"], 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                            pdfCommon.AddToCell(fbfxTitle, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fbfx.DicData["Sl"]), 3).ToString(), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);
                            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(fbfx.DicData["Dj"]), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);
                            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(fbfx.DicData["Hj"]), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

                            gcl = WriteCommon.ConvertToDecimal(fbfx.DicData["Sl"]);
                            zgdj = WriteCommon.ConvertToDecimal(fbfx.DicData["Zgcldj"]);
                            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgdj * gcl, 3).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

                            rgdj = WriteCommon.ConvertToDecimal(fbfx.DicData["Rgf"]);
                            cldj = WriteCommon.ConvertToDecimal(fbfx.DicData["Clf"]);
                            zcdj = WriteCommon.ConvertToDecimal(fbfx.DicData["Zcf"]);
                            sbdj = WriteCommon.ConvertToDecimal(fbfx.DicData["Sbf"]);
                            jxdj = WriteCommon.ConvertToDecimal(fbfx.DicData["Jxf"]);
                            gldj = WriteCommon.ConvertToDecimal(fbfx.DicData["Glf"]);
                            lrdj = WriteCommon.ConvertToDecimal(fbfx.DicData["Lr"]);

                            je += WriteCommon.ConvertToDecimal(fbfx.DicData["Hj"]);
                            zhdj += Math.Round(zgdj * gcl, 2, MidpointRounding.AwayFromZero);
                            rgf += WriteCommon.MathRound(rgdj * gcl, 2);
                            clf += WriteCommon.MathRound((cldj + zcdj + sbdj) * gcl, 2);
                            jxf += WriteCommon.MathRound(jxdj * gcl, 2);
                            glf += WriteCommon.MathRound(gldj * gcl, 2);
                            lr += WriteCommon.MathRound(lrdj * gcl, 2);
                        }
                    }
                }
            }
            // The label spans the first six columns, so je falls under the total column and zhdj
            // under the provisional price column.
            pdfCommon.AddToCell(fbfxTitle, "分部分项小计", 1, 6, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(zhdj, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

            // Each component row is a six-column label plus one value. The blank cell that follows
            // fills column eight before the next label starts.
            pdfCommon.AddToCell(fbfxTitle, "∑人工费", 1, 6, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgf, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

            // This blank closes the 人工费 row. Removing any of these blanks would shift every later
            // cell by one column and break all the rows that follow.
            pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, "∑材料费", 1, 6, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

            pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, "∑机械费", 1, 6, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxf, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

            pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, "∑管理费", 1, 6, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(glf, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

            pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, "∑利润", 1, 6, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(lr, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

            pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            // This is the measure section's heading row: blank serial and code, the heading in the
            // name column, and five blanks, giving eight cells again.
            pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, "单价措施项目", 1, 1, PdfPCell.ALIGN_LEFT, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);

            //查询分部分项顶级
            topLevel = -1;
            // topLevel is computed again, but only among part rows with Cslb 2, to match the
            // filter on the loop below. When there is no such part it stays -1, and every item row
            // becomes eligible.
            if (gc.ListCsxm.Any(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2))
            {
                // The level is read from the first part row with Cslb 2.
                topLevel = gc.ListCsxm.FirstOrDefault(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2).Level;

            }

            // Only measure rows with Cslb 2 are visited, so rows with other Cslb values add
            // nothing to the table or to the cs totals. Unlike the bill section, parts here are
            // not filtered by isSqxm.
            foreach (var csxm in gc.ListCsxm.Where(o => o.Cslb == 2))
            {
                decimal gcl = 0;
                decimal zgdj = 0;
                decimal rgdj = 0;
                decimal cldj = 0;
                decimal jxdj = 0;
                decimal gldj = 0;
                decimal lrdj = 0;
                decimal zcdj = 0;
                decimal sbdj = 0;

                if (csxm.DataType == EnumDataType.FenBu)
                {
                    // The part row uses the same eight-cell layout as a bill part, with the two
                    // GetPartInfo values in the total and provisional price columns.
                    List<decimal> listAreaTj = GetPartInfo(csxm);

                    pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                    pdfCommon.AddToCell(fbfxTitle, (csxm.DicData["Bh"]), 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                    pdfCommon.AddToCell(fbfxTitle, csxm.DicData["Mc"], 1, 2, PdfPCell.ALIGN_LEFT, 5, fontTableContent);
                    pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                    pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                    pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(listAreaTj[0], 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);
                    pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(listAreaTj[1], 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

                    // Children are written in the order of gc.ListJjcx, not in their own order.
                    // For each ListJjcx row, every child whose QfID equals that row's Fydm is
                    // written. A child matched by two ListJjcx rows is written and summed twice,
                    // and a child matched by none is not written. The children are not filtered by
                    // type.
                    foreach (var mxs in gc.ListJjcx)
                    {
                        foreach (var dw in csxm.Children)
                        {
                            if (mxs.DicData["Fydm"] == dw.DicData["QfID"])
                            {
                                // The matched child takes the next serial number and the same
                                // eight cells as a bill item.
                                pdfCommon.AddToCell(fbfxTitle, xh++.ToString(), 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                                pdfCommon.AddToCell(fbfxTitle, (dw.DicData["Bh"]), 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                                pdfCommon.AddToCell(fbfxTitle, dw.DicData["Mc"], 1, 1, PdfPCell.ALIGN_LEFT, 5, fontTableContent);
                                pdfCommon.AddToCell(fbfxTitle, dw.DicData["Dw"], 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                                pdfCommon.AddToCell(fbfxTitle, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dw.DicData["Sl"]), 3).ToString(), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);
                                pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(dw.DicData["Dj"]), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);
                                pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(dw.DicData["Hj"]), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);
                                gcl = WriteCommon.ConvertToDecimal(dw.DicData["Sl"]);
                                zgdj = WriteCommon.ConvertToDecimal(dw.DicData["Zgcldj"]);
                                pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgdj * gcl, 3).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

                                rgdj = WriteCommon.ConvertToDecimal(dw.DicData["Rgf"]);
                                cldj = WriteCommon.ConvertToDecimal(dw.DicData["Clf"]);
                                zcdj = WriteCommon.ConvertToDecimal(dw.DicData["Zcf"]);
                                sbdj = WriteCommon.ConvertToDecimal(dw.DicData["Sbf"]);
                                jxdj = WriteCommon.ConvertToDecimal(dw.DicData["Jxf"]);
                                gldj = WriteCommon.ConvertToDecimal(dw.DicData["Glf"]);
                                lrdj = WriteCommon.ConvertToDecimal(dw.DicData["Lr"]);

                                // These lines add only to the measure totals. The bill totals are
                                // already final at this point.
                                csje += WriteCommon.ConvertToDecimal(dw.DicData["Hj"]);
                                cszgj += Math.Round(zgdj * gcl, 2, MidpointRounding.AwayFromZero);
                                csrgf += WriteCommon.MathRound(rgdj * gcl, 2);
                                csclf += WriteCommon.MathRound((cldj + zcdj + sbdj) * gcl, 2);
                                csjxf += WriteCommon.MathRound(jxdj * gcl, 2);
                                csglf += WriteCommon.MathRound(gldj * gcl, 2);
                                cslr += WriteCommon.MathRound(lrdj * gcl, 2);
                            }
                        }
                    }
                }
                else
                {
                    // A non-part measure row is matched against the children of each ListJjcx row,
                    // not the ListJjcx rows themselves. The child's Fydm is compared with this
                    // row's QfID. The row is written once for each matching child, so with no
                    // match it is left out. Rows that are neither part nor item pass through these
                    // loops but write nothing.
                    foreach (var mxs in gc.ListJjcx)
                    {
                        foreach (var dw in mxs.Children)
                        {
                            if (csxm.DataType == EnumDataType.QingDan)
                            {
                                //如果顶级为空
                                if (topLevel == -1)
                                {
                                    // In this branch every item row is eligible, because no Cslb 2
                                    // part exists.
                                    if (dw.DicData["Fydm"] == csxm.DicData["QfID"])
                                    {
                                        // All the cells and amounts come from the measure row
                                        // itself. The matched child serves only to decide whether,
                                        // and how many times, the row appears.
                                        pdfCommon.AddToCell(fbfxTitle, xh++.ToString(), 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                                        pdfCommon.AddToCell(fbfxTitle, (csxm.DicData["Bh"]), 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                                        pdfCommon.AddToCell(fbfxTitle, csxm.DicData["Mc"], 1, 1, PdfPCell.ALIGN_LEFT, 5, fontTableContent);
                                        pdfCommon.AddToCell(fbfxTitle, csxm.DicData["Dw"], 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                                        pdfCommon.AddToCell(fbfxTitle, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(csxm.DicData["Sl"]), 3).ToString(), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);
                                        pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(csxm.DicData["Dj"]), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);
                                        pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(csxm.DicData["Hj"]), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

                                        gcl = WriteCommon.ConvertToDecimal(csxm.DicData["Sl"]);
                                        zgdj = WriteCommon.ConvertToDecimal(csxm.DicData["Zgcldj"]);
                                        pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgdj * gcl, 3).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

                                        rgdj = WriteCommon.ConvertToDecimal(csxm.DicData["Rgf"]);
                                        cldj = WriteCommon.ConvertToDecimal(csxm.DicData["Clf"]);
                                        zcdj = WriteCommon.ConvertToDecimal(csxm.DicData["Zcf"]);
                                        sbdj = WriteCommon.ConvertToDecimal(csxm.DicData["Sbf"]);
                                        jxdj = WriteCommon.ConvertToDecimal(csxm.DicData["Jxf"]);
                                        gldj = WriteCommon.ConvertToDecimal(csxm.DicData["Glf"]);
                                        lrdj = WriteCommon.ConvertToDecimal(csxm.DicData["Lr"]);

                                        csje += WriteCommon.ConvertToDecimal(csxm.DicData["Hj"]);
                                        cszgj += Math.Round(zgdj * gcl, 2, MidpointRounding.AwayFromZero);
                                        csrgf += WriteCommon.MathRound(rgdj * gcl, 2);
                                        csclf += WriteCommon.MathRound((cldj + zcdj + sbdj) * gcl, 2);
                                        csjxf += WriteCommon.MathRound(jxdj * gcl, 2);
                                        csglf += WriteCommon.MathRound(gldj * gcl, 2);
                                        cslr += WriteCommon.MathRound(lrdj * gcl, 2);
                                    }
                                }
                                else
                                {
                                    // When a Cslb 2 part exists, only items at its level are
                                    // written here. Deeper items are expected to appear under
                                    // their part.
                                    if (csxm.Level == topLevel)
                                    {
                                        if (dw.DicData["Fydm"] == csxm.DicData["QfID"])
                                        {
                                            pdfCommon.AddToCell(fbfxTitle, xh++.ToString(), 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                                            pdfCommon.AddToCell(fbfxTitle, (csxm.DicData["Bh"]), 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                                            pdfCommon.AddToCell(fbfxTitle, csxm.DicData["Mc"], 1, 1, PdfPCell.ALIGN_LEFT, 5, fontTableContent);
                                            pdfCommon.AddToCell(fbfxTitle, csxm.DicData["Dw"], 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
                                            pdfCommon.AddToCell(fbfxTitle, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(csxm.DicData["Sl"]), 3).ToString(), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);
                                            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(csxm.DicData["Dj"]), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);
                                            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(csxm.DicData["Hj"]), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);
                                            gcl = WriteCommon.ConvertToDecimal(csxm.DicData["Sl"]);
                                            zgdj = WriteCommon.ConvertToDecimal(csxm.DicData["Zgcldj"]);
                                            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgdj * gcl, 3).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

                                            rgdj = WriteCommon.ConvertToDecimal(csxm.DicData["Rgf"]);
                                            cldj = WriteCommon.ConvertToDecimal(csxm.DicData["Clf"]);
                                            zcdj = WriteCommon.ConvertToDecimal(csxm.DicData["Zcf"]);
                                            sbdj = WriteCommon.ConvertToDecimal(csxm.DicData["Sbf"]);
                                            jxdj = WriteCommon.ConvertToDecimal(csxm.DicData["Jxf"]);
                                            gldj = WriteCommon.ConvertToDecimal(csxm.DicData["Glf"]);
                                            lrdj = WriteCommon.ConvertToDecimal(csxm.DicData["Lr"]);

                                            csje += WriteCommon.ConvertToDecimal(csxm.DicData["Hj"]);
                                            cszgj += Math.Round(zgdj * gcl, 2, MidpointRounding.AwayFromZero);
                                            csrgf += WriteCommon.MathRound(rgdj * gcl, 2);
                                            csclf += WriteCommon.MathRound((cldj + zcdj + sbdj) * gcl, 2);
                                            csjxf += WriteCommon.MathRound(jxdj * gcl, 2);
                                            csglf += WriteCommon.MathRound(gldj * gcl, 2);
                                            cslr += WriteCommon.MathRound(lrdj * gcl, 2);
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }

            // The measure subtotal uses the same layout as the bill subtotal: a six-column label,
            // then the total and the provisional amount in columns seven and eight.
            pdfCommon.AddToCell(fbfxTitle, "单价措施小计", 1, 6, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(csje, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(cszgj, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

            pdfCommon.AddToCell(fbfxTitle, "∑人工费", 1, 6, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(csrgf, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

            pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, "∑材料费", 1, 6, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(csclf, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

            pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, "∑机械费", 1, 6, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(csjxf, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

            pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, "∑管理费", 1, 6, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(csglf, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

            pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, "∑利润", 1, 6, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(cslr, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

            pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            // Each grand total row adds a bill total to its measure counterpart and rounds the sum
            // to two places. Example: je 100.004 and csje 50.004 give 150.008, shown as 150.01.
            pdfCommon.AddToCell(fbfxTitle, "合计", 1, 6, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(je + csje, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(zhdj + cszgj, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);
            // This 人工费 row follows directly with no blank before it, because the 合计 row above
            // already filled all eight columns.
            pdfCommon.AddToCell(fbfxTitle, "∑人工费", 1, 6, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgf + csrgf, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

            pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, "∑材料费", 1, 6, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf + csclf, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

            pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, "∑机械费", 1, 6, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxf + csjxf, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

            pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, "∑管理费", 1, 6, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(glf + csglf, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

            pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, "∑利润", 1, 6, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddToCell(fbfxTitle, WriteCommon.ConvertToJe(WriteCommon.MathRound(lr + cslr, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, fontTableContent);

            // This blank completes the final 利润 row. The table is added to the section only after
            // every row is in place.
            pdfCommon.AddToCell(fbfxTitle, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, fontTableContent);
            pdfCommon.AddInSection(fbfxTitle, section);
            // The page break ends the section, so whatever is added after this report starts on a
            // new page.
            section.NewPage();
        }
    }
}
