/*
 * Lays out pages of the tender control price report in a PDF through a shared PdfCommon helper: an
 * item list table and two cover-style pages. WriteSqqd_GX flows its content into a Section under a
 * Chapter the caller supplies, with fonts taken from the Report settings. WriteFm_BD_GX and
 * WriteFy_BD_GX each create and add their own Chapter, then draw text at fixed coordinates
 * straight onto the writer's DirectContent. Both drawn pages wrap the project name every 18
 * characters and move later text down by a per-line offset, so long names do not overlap the rest
 * of the page. Most values come from string dictionaries on the model objects, with amounts and
 * dates parsed from those strings.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;

using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
	internal partial class WriteReport_TD
	{
        #region 招标控制价报表
        /// <summary>
        /// 工程项目清单表
        /// </summary>
        public static void WriteSqqd_GX(Dwgc gc,Chapter chap,Report report,PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            // The section is built under the caller's chapter, and the title, project name line
            // and table below are all added to it.
            Section section1 = pdfCommon.CreateSection(report.ReportChapter, 1,chap);
            Paragraph TitleParagraph1 = new Paragraph(report.ReportTitle.Title,
                     pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                    report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            TitleParagraph1.Alignment = Element.ALIGN_CENTER;
            section1.Add(TitleParagraph1);

            // font1 styles the header cells and font2 every body cell, both read from the report
            // settings; the project name line below uses a fixed 9-point font instead.
            Font font1 = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                    report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);

            Font font2 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                   report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // Writes the project name after a fixed label, above the table.
            Phrase phrase0 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chunk = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phrase0.Add(chunk);
            section1.Add(phrase0);

            // Seven relative column widths. Each data row below makes seven AddToCell calls, one
            // per entry, so adding or removing a column means changing this array and every row
            // together.
            float[] widths = new float[] { 1f,3f,5f,2f, 2f, 2f, 2f};
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            // Marks the first row as the header so iTextSharp repeats it at the top of each page
            // the table spans; the two-level amount heading is packed into that one row through
            // the nested table1.
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, font1);
            pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, 5, font1);
            pdfCommon.AddToCell(table, "项目名称及项目特征描述", 1, 1, 1, 5, font1);
            pdfCommon.AddToCell(table, "计量单位", 1, 1, 1, 5, font1);
            pdfCommon.AddToCell(table, "工程量", 1, 1, 1, 5, font1);

            // The amount heading is a nested table: a title cell over the unit price and total
            // price sub-headings. It is added to the outer table as a single cell that finishes
            // the header row.
            widths = new float[] { 2,2};
            PdfPTable table1 = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(table1, "金  额(元)", 1, 2, 1, 5, font1);
            pdfCommon.AddToCell(table1, "单  价", 1, 1, 1, 5, font1);
            pdfCommon.AddToCell(table1, "合  价", 1, 1, 1, 5, font1);
            pdfCommon.AddToCell(table, table1, 1, 2);

            #region 写子节点
            // xh numbers printed items consecutively across all groups, and zrgclz accumulates
            // their totals for the sum row.
            int xh = 1;
            decimal zrgclz = 0;
            // nRoot is the Level of the first DXMC entry, or -1 when the list has none; it decides
            // which QBFBFX entries are printed below.
            int  nRoot=-1;
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.DXMC))
            {
                nRoot = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.DXMC).Level;
            }
            Font fontHe;
                // A single pass over ListFbfx in list order, so rows appear in the order entries
                // occur, with DXMC children emitted right after their group row.
                foreach (QingBiaoData obj in gc.ListFbfx)
                {
                    // A DXMC entry is printed only when its isSqxm value is exactly the string
                    // "true" and it has children. It produces one row holding its name with the
                    // other six cells blank, then one numbered row per child.
                    if (obj.DataType == EnumDataType.DXMC)
                    {
                        if (obj.DicData["isSqxm"]== "true" && obj.Children.Count != 0)
                        {
                            Font fontHeji = pdfCommon.SetFont("宋体", 9, Font.BOLD, Color.BLACK);
                            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, font2);
                            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, font2);
                            pdfCommon.AddToCell(table, obj.DicData["Mc"], 1, 1, 0, 5, font2);
                            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, font2);
                            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, font2);
                            pdfCommon.AddToCell(table, "", 1, 1, 0, 5, font2);
                            pdfCommon.AddToCell(table, "", 1, 1, 0, 5, font2);
                            foreach (QingBiaoData objchild in obj.Children)
                            {
                                Font fontXmNeirong = pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK);
                                pdfCommon.AddToCell(table, (xh++).ToString(), 1, 1, 1, 5, font2);
                                pdfCommon.AddToCell(table, objchild.DicData["Bh"], 1, 1, 1, 5, font2);
                                pdfCommon.AddToCell(table, objchild.DicData["Mc"], 1, 1, 0, 5, font2);
                                pdfCommon.AddToCell(table, objchild.DicData["Dw"], 1, 1, 2, 5, font2);
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(objchild.DicData["Sl"]), 1, 1, 2, 5, font2);
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(objchild.DicData["Dj"]), 1, 1, 2, 5, font2);
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(objchild.DicData["Hj"]), 1, 1, 2, 5, font2);
                                decimal hjChild;
                                // A child total that is not a valid decimal, for example an empty
                                // string, is still shown through ConvertToJe but is left out of
                                // the sum. With totals 100.50, empty and 20, the sum is 120.50.
                                if (decimal.TryParse(objchild.DicData["Hj"], out hjChild)) zrgclz += hjChild;
                            }
                        }
                    }
                    else if (obj.DataType == EnumDataType.QBFBFX)
                    {
                        // With no DXMC entries, every QBFBFX entry is printed. Otherwise only
                        // those at the same Level as the first DXMC are printed, so QBFBFX entries
                        // at other levels are not listed here.
                        if (nRoot == -1 || obj.Level == nRoot)
                        {
                            Font fontXmNeirong = pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK);
                            pdfCommon.AddToCell(table, (xh++).ToString(), 1, 1, 1, 5, font2);
                            pdfCommon.AddToCell(table, obj.DicData["Bh"], 1, 1, 1, 5, font2);
                            pdfCommon.AddToCell(table, obj.DicData["Mc"], 1, 1, 0, 5, font2);
                            pdfCommon.AddToCell(table, obj.DicData["Dw"], 1, 1, 2, 5, font2);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(obj.DicData["Sl"]), 1, 1, 2, 5, font2);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(obj.DicData["Dj"]), 1, 1, 0, 5, font2);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(obj.DicData["Hj"]), 1, 1, 0, 5, font2);
                            decimal hjItem;
                            // Same rule as for children: only totals that parse as decimals add to
                            // zrgclz.
                            if (decimal.TryParse(obj.DicData["Hj"], out hjItem)) zrgclz += hjItem;
                        }
                    }
                }
                #endregion

                // The sum row is optional. When printed, it ends with zrgclz in its last cell, and
                // that figure covers only the rows printed above.
                if (report.ReportTableSum.IsPrint)
            {
                fontHe = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize,
                report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "合计", 1, 3, 1, 5, fontHe);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, font2);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, font2);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, font2);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zrgclz.ToString()), 1, 1, 0, 5, font2);
            }

            // The table is attached to the section only after all rows are added.
            pdfCommon.AddInSection(table, section1);

            section1.NewPage();
        }

        /// <summary>
        /// 封面
        /// </summary>
        public static void WriteFm_BD_GX(XmData xm,  Report report, PdfCommon pdfCommon)
        {
            
            //添加封面
            pdfCommon.NewPage(1);
            // Creating and adding a Chapter places this page in the document's chapter structure.
            // The page content itself is then drawn as absolutely positioned text on
            // DirectContent, outside the flowing layout.
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);
            PdfContentByte pdfCont = pdfCommon.pdfwriter.DirectContent;
            // Every ShowTextAligned call must sit between BeginText and EndText, and each uses the
            // font and size set by the most recent SetFontAndSize.
            pdfCont.BeginText();
            pdfCont.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            //设置数据
            string mc = xm.Xmxx.Mc;
            string zbr = xm.Ztbxx.DicData["KzZbr"];
            string ztbRqs = xm.Ztbxx.DicData["KzFhTime"];
            // An empty date stays empty. Any other value must be parseable by Convert.ToDateTime,
            // which throws FormatException otherwise, and is reformatted as year, two-digit month
            // and two-digit day.
            if (ztbRqs != "")
            {
                DateTime time1 = Convert.ToDateTime(ztbRqs);
                ztbRqs = time1.ToString("yyyy年MM月dd日");
            }
            ////截取工程名称
            int i = 0;
            string gclbjq = mc;
            int iJqsl = 18;
            int yh = 0;
            // mc1 is the number of 18-character lines the name needs, rounded up. A 40-character
            // name gives 40/18 = 2 plus 1 for the remainder, so 3 lines; an empty name gives 0
            // lines and nothing is drawn.
            int mc1 = (gclbjq.Length % iJqsl) == 0 ? (gclbjq.Length / iJqsl) : (gclbjq.Length / iJqsl) + 1;
            // bb is a row of 36 underscores drawn just under each name line.
            string bb = "".PadLeft(iJqsl * 2, '_');

            for (i = 0; i < mc1; i++)
            {
                string jqgcmc = "";
                // The last line takes only the leftover characters (40 % 18 = 4 in the example),
                // unless the length divides evenly, in which case it takes a full 18.
                if (i == mc1 - 1)
                {
                    if (gclbjq.Length % iJqsl != 0)
                    {
                        jqgcmc = gclbjq.Substring(i * iJqsl, gclbjq.Length % iJqsl);
                    }
                    else
                    {
                        jqgcmc = gclbjq.Substring(i * iJqsl, iJqsl);
                    }
                    bb = "    " + bb + "工程"; 
                }
                else
                {
                    jqgcmc = gclbjq.Substring(i * iJqsl, iJqsl);
                    // yh grows by 30 for every line except the last. A 3-line name gives yh = 60
                    // and pushes the title and every field below down by 60 units; a one-line name
                    // gives 0.
                    yh = yh + 30; 
                }
                // PDF y coordinates rise from the bottom, so each further name line is drawn 50
                // units lower. The underline is drawn 2 units below the text at the same centre.
                pdfCont.ShowTextAligned(PdfContentByte.ALIGN_CENTER, jqgcmc, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                pdfCont.ShowTextAligned(PdfContentByte.ALIGN_CENTER, bb, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);

            }

            //招标控制价
            pdfCont.SetFontAndSize(pdfCommon.SetBaseFont(), 26);
            string xiebao = "招标控制价";
            // The title position is fixed from the page bottom, while the fields below are
            // measured from the page height; both groups shift only by yh.
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_CENTER, xiebao, pdfCommon.document.PageSize.Width / 2 + 18, 580 - yh, 0);
            pdfCont.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            //招标人
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 470 - yh, 0);
            // The value is drawn 2 units above its label's underline, starting at x 180, so it
            // sits over the blank part of the line.
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Ztbxx.DicData["KzZbr"], 180, pdfCommon.document.PageSize.Height - 468 - yh, 0);
            //造价咨询公司
            string zjzxgs = xm.Ztbxx.DicData["KzZxrDb"];
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 590 - yh, 0);
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Ztbxx.DicData["KzZxrDb"], 180, pdfCommon.document.PageSize.Height - 588 - yh, 0);
            //时间
            string shi = ztbRqs;
            // When no date was given this is an empty string, so nothing visible is drawn.
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_CENTER, shi, pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 710 - yh, 0);
            //"(单位盖章)"
            pdfCont.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The two stamp notes are drawn 20 units below the two party lines, which sit 470 and
            // 590 units from the top.
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 490 - yh, 0);
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - yh, 0);
            pdfCont.EndText();

        }

        /// <summary>
        /// 附表一 工程建设项目招标控制价表（单位工程招标控制价）
        /// </summary>
        public static void WriteFy_BD_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            //添加封面
            pdfCommon.NewPage(1);
            // Same pattern as the cover: add the chapter, then draw on DirectContent at fixed
            // coordinates.
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);
            PdfContentByte pdfCont = pdfCommon.pdfwriter.DirectContent;

            pdfCont.BeginText();
            pdfCont.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            //设置数据
            string mc = xm.Xmxx.Mc;
            string gczj = xm.Ztbxx.DicData["KzZzj"];
            string zbr = xm.Ztbxx.DicData["KzZbr"];
            string zjzxrDb = xm.Ztbxx.DicData["KzZxrDb"];
            string zbrDb = xm.Ztbxx.DicData["KzZbrDb"];
            string zxr = xm.Ztbxx.DicData["KzZxr"];
            string dcr = xm.Ztbxx.DicData["KzBzr"];
            string shr = xm.Ztbxx.DicData["KzFhr"];
            string bztime = xm.Ztbxx.DicData["KzBzTime"];
            // Both dates follow the cover's rule: empty stays empty and is later printed as a
            // blank date template, and anything else must parse as a date.
            if (bztime != "")
            {
                DateTime time1 = Convert.ToDateTime(bztime);
                bztime = time1.ToString("yyyy年MM月dd日");
            }
            string fhtime = xm.Ztbxx.DicData["KzFhTime"];
            if (fhtime != "")
            {
                DateTime time1 = Convert.ToDateTime(fhtime);
                fhtime = time1.ToString("yyyy年MM月dd日");
            }
            pdfCont.SetFontAndSize(pdfCommon.SetBaseFont(), 17);

            ////截取工程名称
            int i = 0;
            string gclbjq = mc;
            int iJqsl = 18;
            // Same name wrapping as the cover, but here the loop counter i is kept after the loop.
            // It ends equal to mc1, and every later y coordinate subtracts i * 50, so each name
            // line moves all following content down 50 units.
            int mc1 = (gclbjq.Length % iJqsl) == 0 ? (gclbjq.Length / iJqsl) : (gclbjq.Length / iJqsl) + 1;
            //iJqsl * gclb.Length   用下划线封住空缺的位置
            string bb = "".PadLeft(iJqsl * 2, '_');
            for (i = 0; i < mc1; i++)
            {
                string jqgcmc = "";
                if (i == mc1 - 1)
                {
                    if (gclbjq.Length % iJqsl != 0)
                    {
                        jqgcmc = gclbjq.Substring(i * iJqsl, gclbjq.Length % iJqsl);
                    }
                    else
                    {
                        jqgcmc = gclbjq.Substring(i * iJqsl, iJqsl);
                    }
                    bb = "    " + bb + "工程"; //保证最后一行 凃过之后的效果和倒数第二行所涂过的位数相同
                }
                else
                {
                    jqgcmc = gclbjq.Substring(i * iJqsl, iJqsl);
                }
                pdfCont.ShowTextAligned(PdfContentByte.ALIGN_CENTER, jqgcmc, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                pdfCont.ShowTextAligned(PdfContentByte.ALIGN_CENTER, bb, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);

            }

            //招投标控制价
            pdfCont.SetFontAndSize(pdfCommon.SetBaseFont(), 21);
            // For a 2-line name i is 2, so the title lands at 730 - 100 = 630.
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "招   标   控   制   价", pdfCommon.document.PageSize.Width / 2 + 18, 730 - i * 50, 0);

            //招标控制价金额
            pdfCont.SetFontAndSize(pdfCommon.SetBaseFont(), 12);
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "招标控制价(小写): ___________________________________", pdfCommon.document.PageSize.Width / 2 - 7, 670 - i * 50, 0);
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_CENTER, gczj, pdfCommon.document.PageSize.Width / 2 + 18, 670 - i * 50, 0);
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "       (大写): ___________________________________", pdfCommon.document.PageSize.Width / 2 + 3, 640 - i * 50, 0);
            // gczj must be a valid decimal string here, because Convert.ToDecimal throws
            // FormatException on an empty or non-numeric value. The MoneyChange result is drawn on
            // the uppercase line.
            string gczjdx = WriteCommon.MoneyChange(Convert.ToDecimal(gczj));
            if (gczjdx.Length <= 15)
            {
                pdfCont.ShowTextAligned(PdfContentByte.ALIGN_CENTER, gczjdx, pdfCommon.document.PageSize.Width / 2 + 43, 640 - i * 50, 0);
            }
            else
            {
                pdfCont.ShowTextAligned(PdfContentByte.ALIGN_CENTER, gczjdx.Substring(0, 15), pdfCommon.document.PageSize.Width / 2 + 43, 640 - i * 50, 0);
                pdfCont.ShowTextAligned(PdfContentByte.ALIGN_CENTER, gczjdx.Substring(15), pdfCommon.document.PageSize.Width / 2 + 43, 612 - i * 50, 0);
                pdfCont.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "  ___________________________________", pdfCommon.document.PageSize.Width / 2 + 43, 610 - i * 50, 0);
            }

            pdfCont.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            //招标人
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 30, 520 - i * 50, 0);
            // A signer name over 10 characters is split: the first 10 go 20 units above the
            // underline and the rest sit on it, so a 14-character name prints 10, then 4
            // characters.
            if (zbr.Length <= 10)
            {
                pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, zbr, pdfCommon.document.PageSize.Left + 110, 522 - i * 50, 0);
            }
            else
            {
                pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, zbr.Substring(0, 10), pdfCommon.document.PageSize.Left + 110, 542 - i * 50, 0);
                pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, zbr.Substring(10), pdfCommon.document.PageSize.Left + 110, 522 - i * 50, 0);
            }
            //造价咨询公司
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left + 300, 520 - i * 50, 0);
            // Same 10-character split for the consultant, placed in the right-hand column.
            if (zjzxrDb.Length <= 10)
            {
                pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, zjzxrDb, pdfCommon.document.PageSize.Left + 398, 522 - i * 50, 0);
            }
            else
            {
                pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, zjzxrDb.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 542 - i * 50, 0);
                pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, zjzxrDb.Substring(10), pdfCommon.document.PageSize.Left + 398, 522 - i * 50, 0);
            }

            //招标人法定代表人或其授权人
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 30, 440 - i * 50, 0);
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: __________________", pdfCommon.document.PageSize.Left + 30, 420 - i * 50, 0);
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, zbrDb, pdfCommon.document.PageSize.Left + 125, 422 - i * 50, 0);
            //法定代表人或其授权人
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 440 - i * 50, 0);
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: __________________", pdfCommon.document.PageSize.Left + 300, 420 - i * 50, 0);
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, zxr, pdfCommon.document.PageSize.Left + 398, 422 - i * 50, 0);

            //编制人

            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 30, 320 - i * 50, 0);
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, dcr, pdfCommon.document.PageSize.Left + 125, 322 - i * 50, 0);

            //复核人
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 300, 320 - i * 50, 0);
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, shr, pdfCommon.document.PageSize.Left + 393, 322 - i * 50, 0);
            //编制时间:
            if (bztime.Length == 0)
            {
                pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制时间: 年 月 日", pdfCommon.document.PageSize.Left + 30, 220 - i * 50, 0);
            }
            else
            {
                pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制时间:" + bztime, pdfCommon.document.PageSize.Left + 30, 220 - i * 50, 0);
            }

            //复核时间:
            if (fhtime.Length == 0)
            {
                pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复核时间: 年 月 日", pdfCommon.document.PageSize.Left + 300, 220 - i * 50, 0);
            }
            else
            {
                pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复核时间:" + fhtime, pdfCommon.document.PageSize.Left + 300, 220 - i * 50, 0);
            }


            //"(单位盖章)"
            pdfCont.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // Stamp and signature notes are drawn in 10-point, each 10 units below the label row
            // it belongs to (520, 420 and 320, minus the name offset).
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 510 - i * 50, 0);

            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 440, 510 - i * 50, 0);

            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 410 - i * 50, 0);

            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 410 - i * 50, 0);

            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字)", pdfCommon.document.PageSize.Left + 138, 310 - i * 50, 0);
            pdfCont.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 310 - i * 50, 0);
            pdfCont.EndText();
        }
      
        #endregion

    }
}
