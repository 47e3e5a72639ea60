/*
 * Builds one PDF section for a report: a centred title, a contract-section line, then one
 * 14-column table per qualifying item. WriteZhdj_YC13QFY is the entry point. For each item it
 * creates a table and fills it in a fixed order: InsertXM_YC13QFY for the item heading, a
 * full-width label row, InsertDeBt_YC13QFY for the column headings, InsertDeData_YC13QFY for child
 * rows and totals, then a detail writer, before adding the table to the section.
 * InsertDeData_YC13QFY expresses each child's quantity as a coefficient of the parent's quantity
 * and prices its materials against the summary list gc.ListRcjhzMx. Cells are appended one after
 * another, and the span counts passed for each row add up to the fourteen columns of mywidths.
 */
using DataBaseInterFace.Model;
using PdfWriting;
using ReportModels;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Codes = Resources.NativeCryptoHelper;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// Returns before writing anything when NDojsmode is "0". Page numbering is set to 1 before
        /// the section is added, and the section ends with NewPage, so whatever follows starts on a
        /// fresh page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZhdj_YC13QFY(ReportData gc, Chapter chap, ReportEntry report, PdfReportWriter pdfCommon)
        {
            // 无用清表不生成
            if (gc.DicData[nameof(gc.NDojsmode)] == "0")
                return;

            pdfCommon.SetPageNumber(1);

            Section section = pdfCommon.AddSection2(report.ReportChapter, 1, chap);
            //标题
            Paragraph p_title = new Paragraph(report.ReportTitle.Title, pdfCommon.MapToiTextsharpFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p_title.Alignment = Element.ALIGN_CENTER;
            section.Add(p_title);

            //项目信息
            Paragraph pr = new Paragraph("（总额计价【" + gc.Mc + "[" + gc.Bh + "]】合同段）", pdfCommon.MapToiTextsharpFont("黑体", 9, 0, Color.BLACK));
            pr.Alignment = Element.ALIGN_LEFT;
            section.Add(pr);


            // Fourteen equal relative widths. Every row the Insert methods build is sized to fill
            // exactly these fourteen columns.
            float[] mywidths = new float[]
            {
                1f,1f,1f,1f,
                1f,1f,1f,1f,
                1f,1f,1f,1f,
                1f,1f
            };
            PdfPTable table = null;
            // Both fonts are mapped once here and reused by every table below.
            var reportTableHeader = pdfCommon.MapToiTextsharpFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var reportTableContent = pdfCommon.MapToiTextsharpFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);


            var rcjhz = gc.ListRcjhzMx;
            // Tables are produced only when the material summary list exists and is non-empty.
            // Otherwise the section holds just the title and the project line.
            if (gc.ListRcjhzMx != null && rcjhz.Count != 0)
            {

                //所有分部分项
                foreach (var fbfx in gc.ListFbfx.Where(v => v.Children.Count != 0))
                {
                    // A fresh table is made for each item that has children. The call order below
                    // fixes the row order: heading, label row, column headings, data rows with
                    // totals, then detail rows.
                    table = pdfCommon.CreateTable(mywidths);

                    InsertXM_YC13QFY(pdfCommon, table, fbfx, reportTableHeader);//表头

                    // The full-width label row uses a span of 14, matching the column count.
                    pdfCommon.AddTableCell(table, "工程子节", 1, 14, 1, 5, reportTableContent);

                    //表头--表格名
                    InsertDeBt_YC13QFY(pdfCommon, table, reportTableContent);

                    // 表格内容--分部分项/清单工程子节
                    InsertDeData_YC13QFY(gc, pdfCommon, table, fbfx, reportTableContent);

                    // 表格内容--工料机清单/清单工程子节
                    InsertClfMx_YC13QFY(gc, pdfCommon, table, fbfx, reportTableContent);

                    pdfCommon.AddElementToSection(table, section);
                }

                //所有措施项
                foreach (var csxm in gc.ListCsxm.Where(v => v.Dj != 0))
                {
                    // Measure items with a zero Dj are already filtered out. A table is still
                    // created for each remaining item, but it is only filled and added when some
                    // ListQtxmEx entry has a nonzero Sl. That test is the same for every item, so
                    // either all measure tables appear or none do.
                    table = pdfCommon.CreateTable(mywidths);

                    if (csxm.Dj != 0)
                    {
                        if (gc.ListQtxmEx.Where(v => v.Sl != 0).Count() != 0)//判断是否有数据
                        {
                            InsertXM_YC13QFY(pdfCommon, table, csxm, reportTableHeader);//表头
                            pdfCommon.AddTableCell(table, "工程子节", 1, 14, 1, 5, reportTableContent);

                            //表头--表格名
                            InsertDeBt_YC13QFY(pdfCommon, table, reportTableContent);

                            InsertDeData_YC13QFY(gc, pdfCommon, table, csxm, reportTableContent);

                            // Measure items use InsertCsClfMx_YC13QFY for their detail rows, not
                            // InsertClfMx_YC13QFY.
                            InsertCsClfMx_YC13QFY(gc, pdfCommon, table, csxm, reportTableContent);

                            pdfCommon.AddElementToSection(table, section);
                        }
                    }
                }
            }

            section.NewPage();

        }

        //表头
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void InsertXM_YC13QFY(PdfReportWriter pdfCommon, PdfPTable table, QingBiaoData fbfxQd, iTextSharp.text.Font tableFont)
        {
            // The spans of this item heading row are 2+2+2+4+1+1+1+1 = 14.
            pdfCommon.AddTableCell(table, "工程子节", 1, 2, 1, 5, tableFont);//1
            pdfCommon.AddTableCell(table, fbfxQd.DicData[nameof(fbfxQd.Bh)], 1, 2, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "工程子节名称", 1, 2, 1, 5, tableFont);
            pdfCommon.AddAlignedTableCell(table, fbfxQd.DicData[nameof(fbfxQd.Mc)], 1, 4, 1, 5, tableFont, "center");
            pdfCommon.AddTableCell(table, "表号", 1, 1, 1, 5, tableFont);
            pdfCommon.AddAlignedTableCell(table, fbfxQd.DicData[nameof(fbfxQd.ZbBh)], 1, 1, 1, 5, tableFont, "center");
            pdfCommon.AddTableCell(table, "单位", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, fbfxQd.DicData[nameof(fbfxQd.Dw)], 1, 1, 1, 5, tableFont);
        }

        //生成表格
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void InsertDeBt_YC13QFY(PdfReportWriter pdfCommon, PdfPTable table, iTextSharp.text.Font tableFont)
        {
            // The fourth arguments sum to 24. The first four cells (third argument 2) plus the two
            // 5-wide group cells make 14. The ten 1-wide cells that follow equal the width of the
            // two 5-wide groups.
            pdfCommon.AddTableCell(table, "预算价格", 2, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "单位或系数", 2, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "工程量", 2, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "工料机名称", 2, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "简称", 1, 5, 1, 5, tableFont);//1
            pdfCommon.AddTableCell(table, "浮动标底", 1, 5, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "规格单位", 1, 1, 1, 5, tableFont);

            pdfCommon.AddTableCell(table, "数量", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "单价", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "金额", 1, 1, 1, 5, tableFont);

            pdfCommon.AddTableCell(table, "数量", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "规格单位", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "数量", 1, 1, 1, 5, tableFont);

            pdfCommon.AddTableCell(table, "单价", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "金额", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "数量", 1, 1, 1, 5, tableFont);
        }

        //生成表格数据
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void InsertDeData_YC13QFY(ReportData gc, PdfReportWriter pdfCommon, PdfPTable table, QingBiaoData fbfxQd, iTextSharp.text.Font tableFont)
        {
            // These four parent values are re-read from the parent on every loop pass and stay 0
            // when no child has a nonzero Sl. They feed only the totals row.
            decimal yjj = 0;//预算价
            decimal dw = 0;//浮动标准
            decimal wjj = 0;//省标价
            decimal jbfx = 0;
            decimal fbfxDisJM = 0;//分部分项金额含类型
            decimal fbfxJMz = 0;//分部分项金额含类型总计

            var rcjhzs = gc.ListRcjhzMx;

            //循环数据
            foreach (var v in fbfxQd.Children.Where(c => c.Sl != 0))
            {
                // Each child row has 14 single cells: code, name, ZbBh, the coefficient, five unit
                // values, then the same five values scaled by the coefficient.
                pdfCommon.AddTableCell(table, v.DicData[nameof(v.Bh)], 1, 1, 1, 5, tableFont);
                pdfCommon.AddAlignedTableCell(table, v.DicData[nameof(v.Mc)], 1, 1, 0, 5, tableFont, "center");
                pdfCommon.AddAlignedTableCell(table, v.DicData[nameof(v.ZbBh)], 1, 1, 1, 5, tableFont, "center");//空数据中间对齐

                var sl = v.Sl;//每个人材机的含量
                var slH = fbfxQd.Sl;//每个人材机的含量的总体含量
                // Empty strings become "0" before conversion. Any other non-numeric text makes
                // Convert.ToDecimal throw a FormatException.
                yjj = Convert.ToDecimal(fbfxQd.DicData["DJ"] == "" ? "0" : fbfxQd.DicData["DJ"]);//预算价
                dw = Convert.ToDecimal(fbfxQd.DicData["FBBH"] == "" ? "0" : fbfxQd.DicData["FBBH"]);//浮动标准
                wjj = Convert.ToDecimal(fbfxQd.DicData["SBJE"] == "" ? "0" : fbfxQd.DicData["SBJE"]);//省标价
                jbfx = Convert.ToDecimal(fbfxQd.DicData["JBFXDBJ"] == "" ? "0" : fbfxQd.DicData["JBFXDBJ"]);

                // The coefficient is child Sl over parent Sl, e.g. 3 / 4 = 0.75. A zero parent Sl
                // gives 0 instead of a DivideByZeroException.
                if (slH != 0) sl = sl / slH;
                else sl = 0;

                sl = Math.Round(sl, 6, MidpointRounding.AwayFromZero);//人材机价格系数
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(sl.ToString()), 1, 1, 2, 5, tableFont);


                decimal yja = 0;
                decimal ylhrcfy = 0;//预算含人材机费用
                decimal fbbh = 0;
                decimal wja = 0;
                decimal csfbjsy = 0;
                decimal tsfy = 0;//特定工料机费用
                decimal ptfy = 0;//其余工料机费用

                // Material cost is rebuilt from the summary list. If that list is null or empty,
                // ylhrcfy stays 0.
                if (rcjhzs != null && rcjhzs.Count != 0)
                {
                    foreach (var rcj in v.ListRcj)
                    {
                        // Only the first summary entry with the same Bh is used. Materials with no
                        // match add nothing.
                        var hz = rcjhzs.FirstOrDefault(x => x.Bh == rcj.Bh);
                        if (hz != null)
                        {
                            // Entries whose Bh equals one of the six codes from
                            // Codes.DecryptPayloadText go to tsfy, and all others go to ptfy. Each
                            // price-times-quantity product is rounded to 6 places before it is
                            // added.
                            if (hz.Bh == Codes.DecryptPayloadText(26588) || hz.Bh == Codes.DecryptPayloadText(26612) || hz.Bh == Codes.DecryptPayloadText(26636)
                                || hz.Bh == Codes.DecryptPayloadText(26660) || hz.Bh == Codes.DecryptPayloadText(26684) || hz.Bh == Codes.DecryptPayloadText(26708))
                            {
                                tsfy += Math.Round(hz.Dj * rcj.Sl, 6, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                ptfy += Math.Round(hz.Dj * rcj.Sl, 6, MidpointRounding.AwayFromZero);
                            }
                        }
                    }
                    // tsfy is rounded to 2 places and ptfy to 6. For example, tsfy 1.234567 and
                    // ptfy 2.5 give 1.23 + 2.5 = 3.73; with a coefficient of 0.75 the scaled
                    // column then shows 2.7975, rounded to 2.80.
                    ylhrcfy = Math.Round(tsfy, 2, MidpointRounding.AwayFromZero) + Math.Round(ptfy, 6, MidpointRounding.AwayFromZero);

                }



                // The same empty-to-zero conversion is applied here to the child's own values.
                yja = Convert.ToDecimal(v.DicData["DJ"] == "" ? "0" : v.DicData["DJ"]);
                fbbh = Convert.ToDecimal(v.DicData["FBBH"] == "" ? "0" : v.DicData["FBBH"]);
                wja = Convert.ToDecimal(v.DicData["SBJE"] == "" ? "0" : v.DicData["SBJE"]);
                csfbjsy = Convert.ToDecimal(v.DicData["JBFXDBJ"] == "" ? "0" : v.DicData["JBFXDBJ"]);

                //预算价
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(yja, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                //预算含人材机费用
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(ylhrcfy, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(fbbh, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(wja, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(csfbjsy, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);

                // Each scaled value is multiplied from the unrounded unit value and rounded only
                // afterwards, so it can differ slightly from the rounded unit value shown times
                // the coefficient.
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(yja * sl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(ylhrcfy * sl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(fbbh * sl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(wja * sl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(csfbjsy * sl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);

                // fbfxDisJM sums the same rounded figures shown in the scaled material column, so
                // the total agrees with the visible rows.
                fbfxDisJM += Math.Round(ylhrcfy * sl, 2, MidpointRounding.AwayFromZero);
                fbfxJMz += Convert.ToDecimal(v.DicData["ZJDBFY"] == "" ? "0" : v.DicData["ZJDBFY"]);
            }

            //合计行
            pdfCommon.AddTableCell(table, "合计（以最终审计核定为准）", 1, 4, 1, 5, tableFont);
            // The totals row has spans 4 + 5 + five single cells = 14. Only the material figure is
            // summed from child rows; the other four come from the parent's own fields.
            pdfCommon.AddTableCell(table, "其中:130+131+132", 1, 5, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(yjj, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fbfxDisJM, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dw, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(wjj, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jbfx, 2).ToString()), 1, 1, 2, 5, tableFont);


            // This row has spans 4 + 5 + 5 = 14.
            pdfCommon.AddTableCell(table, fbfxQd.DicData["hzfbfysj"], 1, 4, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "（1）预算金额大于审计金额", 1, 5, 1, 5, tableFont);

            decimal sj = 0;
            decimal dbz = 0;
            // The parent's ZJDBFY is divided by the parent's Sl, e.g. 1000 / 4 = 250.00. A zero Sl
            // yields 0.
            sj = Convert.ToDecimal(fbfxQd.DicData["ZJDBFY"] == "" ? "0" : fbfxQd.DicData["ZJDBFY"]);
            dbz = fbfxQd.Sl;
            if (dbz != 0)
            {
                sj = sj / dbz;//审计价
            }
            else
            {
                sj = 0;
            }
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(sj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 5, 2, 5, tableFont);//最终核定费用	


            // The closing row has spans 9 + 5 = 14. TZGS is passed to ConvertToJe as stored text,
            // without first being converted to decimal.
            pdfCommon.AddTableCell(table, "单位（局）", 1, 9, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["TZGS"]), 1, 5, 2, 5, tableFont);

        }
    }
}
