/*
 * Builds four report pages of a bid document on the shared pdfCommon document and writer: a table
 * of variable weights with price indices, a bid cover drawn at fixed coordinates, a bid summary by
 * single project, and a summary of one project by unit project. Each method starts with
 * pdfCommon.NewPage and takes its fonts, title and chapter settings from the Report it is given.
 * The two summary methods fill a Chapter and add it to the document at the end. The cover adds an
 * empty chapter first and then writes straight onto the page. The weights table adds a Section
 * under the caller's Chapter, so the caller must add that chapter to the document.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Linq;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 过程文件打印—简易版
    /// </summary>
    partial class WriteReport_TD
    {
        /// <summary>
        /// 变值权重差表(证书)
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        public static void WriteCbrclZs_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Starts a fresh page so the section never shares a page with the report before it.
            pdfCommon.NewPage();
            //章节
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            // The report title is centred and comes first in the section, above the project name
            // line and the table.
            Paragraph para = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para.Alignment = Element.ALIGN_CENTER;
            section.Add(para);

            Font fontHead = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // The project label and the name chunk use a fixed 9pt font rather than the Report's
            // fonts; the name is shown as Mc followed by Bh in parentheses.
            Phrase phrase = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9.0f, Font.NORMAL, Color.BLACK));
            Chunk Chunkgc = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9.0f, Font.NORMAL, Color.BLACK));
            phrase.Add(Chunkgc);
            section.Add(phrase);

            //添加表格标题
            float[] progressTableHeaders = { 1f, 4f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreatePDFTable(progressTableHeaders);
            // With HeaderRows set to 1, iTextSharp repeats the first row when the table breaks
            // across pages, so exactly six header cells must come first.
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table, "名称、规格、型号", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table, "变值权重B", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table, "基本价格指数F0", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table, "现行价格指数Ft", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, fontHead);

            QingBiaoData qdd = null;
            // Only the other-item rows whose DataType is ChengBaoRenZsCl become variable-weight
            // rows; each one fills exactly six cells, so the table stays aligned.
            var ListQtxm = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.ChengBaoRenZsCl).ToList();
            for (int i = 0; i < ListQtxm.Count(); i++)
            {
                qdd = ListQtxm[i];
                pdfCommon.AddToCell(table, qdd.DicData["Xh"], 1, 1, 1, 5, fontContent);
                // Name and spec are joined by a single space, so an empty spec leaves a trailing
                // blank in the cell.
                pdfCommon.AddToCell(table, qdd.DicData["Mc"] + " " + qdd.DicData["Gg"], 1, 1, 0, 5, fontContent);
                // B, F0 and Ft are shown through ConvertToJe, which turns the stored strings into
                // display amounts; Xh and Bz are printed as stored.
                pdfCommon.AddToCell(table, qdd.DicData["QzB"].ConvertToJe(), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, qdd.DicData["F0"].ConvertToJe(), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, qdd.DicData["Ft"].ConvertToJe(), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, qdd.DicData["Bz"], 1, 1, 0, 5, fontContent);
            }
            //添加定值权重A项
            string QzA = null;
            // TryGetValue lets a project without a QzA entry still print the fixed-weight row,
            // with an empty value cell.
            gc.DicData.TryGetValue("QzA", out QzA);
            if (string.IsNullOrEmpty(QzA))
            {
                QzA = "";
            }
            // The fixed weight A gets its own row after the variable weights, with no serial
            // number and with "-" under both price indices.
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
            pdfCommon.AddToCell(table, "定值权重A", 1, 1, 0, 5, fontContent);
            pdfCommon.AddToCell(table, QzA, 1, 1, 2, 5, fontContent);
            pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, fontContent);
            pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, fontContent);
            pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontContent);
            //添加合计项
            if (report.ReportTableSum.IsPrint)
            {
                Font fontSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The label spans two columns, so with the four cells after it the row fills all
                // six columns.
                pdfCommon.AddToCell(table, "合计", 1, 2, 1, 5, fontSum);
                // The weight total is the constant 1, not a sum of the rows above.
                pdfCommon.AddToCell(table, "1", 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontContent);
            }

            // The table is added only after every row is built.
            pdfCommon.AddInSection(table, section);
            // Puts a page break after the table, so the next report starts on its own page.
            section.NewPage();
        }

        /// <summary>
        /// 投标封面
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFm_TB_LN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // The cover uses absolute coordinates, so it needs its own page.
            pdfCommon.NewPage();
            // 定义一个Chapter，用以保存整个章节
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter);
            //向PDF的Chapter中写入数据 
            pdfCommon.document.Add(chapter);
            //设置标题
            //显示文本内容
            PdfContentByte over = pdfCommon.pdfwriter.DirectContent;
            //调用begineText方法后，直到endText方法之前的所有操作都是以文本为目标      
            over.BeginText();
            // Num is the number of characters that fit on one underline. fontWidth builds up the
            // extra downward shift as wrapped lines are added.
            int Num = 25;
            Int32 fontWidth = 0;
            //设置模板对象中下一个文本操作的字体（text-font）、大小（size）
            over.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);

            // The title sits at a fixed y of 800 with no shift, whatever the page height.
            over.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2, 800 - fontWidth, 0);
            //**************投标书封皮***********

            //添加标题
            over.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            #region【招标人】

            // The tenderer's name either fits on one line or is split in half over two lines. It
            // is never split into more than two.
            string all = xm.Ztbxx.DicData["Zbr"];

            // The test is strictly below Num, so a 25-character name is already split. For a
            // 31-character name, the first line shows 15 characters (31/2) and the second shows
            // the other 16.
            if (all.Length < Num)
            {
                over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130, 0);
                over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, all, 130, pdfCommon.document.PageSize.Height - 127, 0);
            }
            else
            {
                over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130, 0);
                over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, all.Substring(0, all.Length / 2), 130, pdfCommon.document.PageSize.Height - 128, 0);

                // This sets the shift rather than adding to it; at this point the shift is still
                // 0, so the result is the same.
                fontWidth = 20;
                // The continuation underline is padded with spaces so its line starts where the
                // first underline does after its label.
                over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130 - fontWidth, 0);
                over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, all.Substring(all.Length / 2), 130, pdfCommon.document.PageSize.Height - 128 - fontWidth, 0);
            }

            #endregion

            #region【工程名】

            // The project name is cut into pieces of Num characters, one per underline, and each
            // piece pushes later blocks 20 points further down.
            all = xm.Xmxx.Mc;
            int num = 0;
            // This is a ceiling division. A 60-character name gives 60 % 25 = 10, so 60/25 + 1 = 3
            // lines of 25, 25 and 10 characters. An empty name gives 0 lines, so no project-name
            // line is drawn and the shift stays the same.
            num = all.Length % Num == 0 ? all.Length / Num : all.Length / Num + 1;

            for (int i = 0; i < num; i++)
            {
                string strlest = "";
                if (i == num - 1)
                {
                    // The last piece takes the remainder, or a full Num when the length divides
                    // evenly. For 50 characters the second piece is Substring(25, 25).
                    strlest = all.Substring(i * Num, all.Length % Num != 0 ? all.Length % Num : Num);
                    fontWidth += 20;
                }
                else
                {
                    strlest = all.Substring(i * Num, Num);
                    fontWidth += 20;
                }

                // Only the first piece gets the label; later pieces get a blank-padded underline.
                if (i == 0)
                {
                    over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - fontWidth, 0);
                }
                else
                {
                    over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - fontWidth, 0);
                }

                // Text sits 2 points above its underline, because the underline is drawn at the
                // 160 offset and the text at 158. The labels and values below keep the same
                // 2-point gap.
                over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strlest, 130, pdfCommon.document.PageSize.Height - 158 - fontWidth, 0);
            }

            #endregion

            #region【投标总价】

            all = xm.Ztbxx.DicData["Zzj"];
            // Both total lines are placed relative to the accumulated shift, so a long tenderer or
            // project name moves them down.
            over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标总价(小写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 190 - fontWidth, 0);
            over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, all, 180, pdfCommon.document.PageSize.Height - 188 - fontWidth, 0);

            over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "        (大写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 210 - fontWidth, 0);
            // An empty Zzj counts as zero. A non-numeric value throws here, after the figure has
            // already been drawn.
            all = Alvorio.CreatePdf.WriteCommon.MoneyChange(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(all));
            over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, all, 180, pdfCommon.document.PageSize.Height - 208 - fontWidth, 0);

            #endregion

            #region【投标人】

            // The same half-split as the tenderer's name is used, but the value starts at x 180 to
            // clear the wider label.
            all = xm.Ztbxx.DicData["Tbr"];

            if (all.Length < Num)
            {
                over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 330 - fontWidth, 0);
                over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, all, 180, pdfCommon.document.PageSize.Height - 328 - fontWidth, 0);
            }
            else
            {
                over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 330 - fontWidth, 0);
                over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, all.Substring(0, all.Length / 2), 180, pdfCommon.document.PageSize.Height - 328 - fontWidth, 0);

                // Here the shift is added to, because the project name may already have moved it.
                fontWidth += 20;
                over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "            __________________________________________________", 50, pdfCommon.document.PageSize.Height - 330 - fontWidth, 0);
                over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, all.Substring(all.Length / 2), 180, pdfCommon.document.PageSize.Height - 328 - fontWidth, 0);
            }

            #endregion

            #region【投标人代表】

            // The representative label takes two lines: the first part stands alone 20 points
            // above the underlined line.
            all = xm.Ztbxx.DicData["TbrDb"];
            over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", 50, pdfCommon.document.PageSize.Height - 450 - fontWidth, 0);
            over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 470 - fontWidth, 0);
            over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, all, 180, pdfCommon.document.PageSize.Height - 468 - fontWidth, 0);

            #endregion

            #region【编制时间】

            all =xm.Ztbxx.DicData["BzTime"];

            // An empty date is printed as the bare label. Any other value goes through
            // Convert.ToDateTime with the current culture, and an unparsable string throws.
            if (all != "")
            {
                // The date is shown as year, month and day, each followed by its Chinese unit
                // character.
                all = Convert.ToDateTime(all).ToString("yyyy年MM月dd日");
            }

            string BzTime = "编 制 时 间: " + all;
            over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, BzTime, 50, pdfCommon.document.PageSize.Height - 710 - fontWidth, 0);

            #endregion

            // The stamp notes use a smaller 10pt font. Each sits 20 points below the underline it
            // belongs to: the tenderer's line at 330 and the representative's line at 470.
            over.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            //添加盖章标题
            over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 350 - fontWidth, 0);
            over.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(法人盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 490 - fontWidth, 0);

            // This closes the text block that BeginText opened above; every ShowTextAligned call
            // must come between the two.
            over.EndText();
        }

        /// <summary>
        /// 投标报价汇总表
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteXmhz_LN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage();
            //章节
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter);
            Paragraph para = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para.Alignment = Element.ALIGN_CENTER;
            chapter.Add(para);

            Phrase phrase = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9.0f, Font.NORMAL, Color.BLACK));
            Chunk Chunkgc = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9.0f, Font.NORMAL, Color.BLACK));
            phrase.Add(Chunkgc);
            chapter.Add(phrase);

            //7个列(记录要显示的单元格数量)
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f };
            Font fontHead = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            PdfPTable table = pdfCommon.CreatePDFTable(widths);

            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table, "单项工程名称", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, fontHead);
            widths = new float[] { 2f, 2f, 2f, 2f };
            PdfPTable table1 = pdfCommon.CreatePDFTable(widths);
            // The nested table's first cell spans all four of its columns. Its next four cells
            // form the sub-header row, so the nested table has two rows.
            pdfCommon.AddToCell(table1, "其中：(元)", 1, 4, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "暂估价", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "安全文明施工费、文明施工和环境保护费", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "规费", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "税金", 1, 1, 1, 5, fontHead);
            // Placing the nested table across four columns completes the header row, alongside the
            // three single cells.
            pdfCommon.AddToCell(table, table1, 1, 4);

            int indexNum = 1;
            decimal zzj = 0;
            decimal zgj = 0;
            decimal aqwmf = 0;
            decimal gf = 0;
            decimal sj = 0;
            // Each project with Lb 2 fills one row of seven cells, numbered on from indexNum.
            foreach (var a in xm.gGcList.Where(s => s.Lb == 2))
            {
                pdfCommon.AddToCell(table, (indexNum++).ToString(), 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table, a.DicData["Mc"], 1, 1, 0, 5, fontContent);
                // Each amount is rounded to four places before it is added to its running total,
                // so the totals are sums of rounded figures.
                var Zzj = WriteCommon.MathRound(a.DicData["Zzj"].ConvertToDecimal(), 4);
                zzj += Zzj;
                pdfCommon.AddToCell(table, Zzj.ToString().ConvertToJe(), 1, 1, 2, 5, fontContent);
                var Zgj = WriteCommon.MathRound(a.DicData["Zgj"].ConvertToDecimal(), 4);
                zgj += Zgj;
                pdfCommon.AddToCell(table, Zgj.ToString().ConvertToJe()
                    , 1, 1, 2, 5, fontContent);
                var Aqwmf = WriteCommon.MathRound(a.DicData["Aqwmf"].ConvertToDecimal(), 4);
                aqwmf += Aqwmf;
                pdfCommon.AddToCell(table, Aqwmf.ToString().ConvertToJe(), 1, 1, 2, 5, fontContent);
                var Gf = WriteCommon.MathRound(a.DicData["Gf"].ConvertToDecimal(), 4);
                gf += Gf;
                pdfCommon.AddToCell(table, Gf.ToString().ConvertToJe(), 1, 1, 2, 5, fontContent);
                // Tax has no stored field here. It is the sum of Hj over every child's summary
                // lines with Fylb "7", and it is not rounded.
                decimal Sj = 0;
                foreach (var b in a.Children)
                {
                    foreach (var c in b.ListDwhz.Where(s => s.Fylb == "7"))
                    {
                        Sj += c.Hj;
                    }
                }
                sj += Sj;
                pdfCommon.AddToCell(table, Sj.ToString().ConvertToJe(), 1, 1, 2, 5, fontContent);
            }

            // Other items follow the projects and keep the same numbering. Their Value adds only
            // to the total-price column, so the four breakdown cells stay empty.
            foreach (var xh in xm.QtxxList)
            {
                pdfCommon.AddToCell(table, (indexNum++).ToString(), 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table, xh.DicData["Key"], 1, 1, 0, 5, fontContent);
                var Value = WriteCommon.MathRound(xh.DicData["Value"].ConvertToDecimal(), 4);
                zzj += Value;
                pdfCommon.AddToCell(table, Value.ToString().ConvertToJe(), 1, 1, 2, 5, fontContent);
                // The empty cells use the header font; since they have no text, the font does not
                // show.
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, fontHead);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, fontHead);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, fontHead);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, fontHead);
            }

            if (report.ReportTableSum.IsPrint)
            {
                Font fontSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The label spans two columns, like the serial and name cells, so the five totals
                // line up under the amount columns.
                pdfCommon.AddToCell(table, "合计", 1, 2, 1, 5, fontSum);
                pdfCommon.AddToCell(table, zzj.ToString().ConvertToJe(), 1, 1, 2, 5, fontSum);
                pdfCommon.AddToCell(table, zgj.ToString().ConvertToJe(), 1, 1, 2, 5, fontSum);
                pdfCommon.AddToCell(table, aqwmf.ToString().ConvertToJe(), 1, 1, 2, 5, fontSum);
                pdfCommon.AddToCell(table, gf.ToString().ConvertToJe(), 1, 1, 2, 5, fontSum);
                pdfCommon.AddToCell(table, sj.ToString().ConvertToJe(), 1, 1, 2, 5, fontSum);
            }


            chapter.Add(table);
            // The page break is added inside the chapter before the chapter goes to the document,
            // so the next report starts on a new page.
            chapter.NewPage();
            pdfCommon.document.Add(chapter);
        }

        /// <summary>
        /// 投标单项工程报价汇总表
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteDxhz_TB_LN(XmData xm, Report report, PdfCommon pdfCommon)
        {

            pdfCommon.NewPage();
            //章节
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter);
            Paragraph para = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para.Alignment = Element.ALIGN_CENTER;
            chapter.Add(para);

            Phrase phrase = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9.0f, Font.NORMAL, Color.BLACK));
            Chunk Chunkgc = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9.0f, Font.NORMAL, Color.BLACK));
            phrase.Add(Chunkgc);
            chapter.Add(phrase);

            //7个列(记录要显示的单元格数量)
            float[] widths = new float[] { 1f, 4f, 3f, 2f, 2f, 2f, 2f };
            Font fontHead = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            PdfPTable table = pdfCommon.CreatePDFTable(widths);

            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table, "单位工程名称", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, fontHead);
            widths = new float[] { 2f, 2f, 2f, 2f };
            PdfPTable table1 = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(table1, "其中：(元)", 1, 4, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "暂估价", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "安全文明施工费、文明施工和环境保护费", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "规费", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table1, "税金", 1, 1, 1, 5, fontHead);
            pdfCommon.AddToCell(table, table1, 1, 4);

            // The *All totals run across all unit projects and feed the total row.
            decimal zzjAll = 0;
            decimal zgjAll = 0;
            decimal aqwmfAll = 0;
            decimal gfAll = 0;
            decimal sjAll = 0;

            // zzj, gf and sj are reset per unit project with the other two, so a unit with no
            // Fylb 8, 5 or 7 line leaves that cell blank.
            decimal zzj = 0;//整体
            decimal gf = 0;
            decimal sj = 0;

            // The unit's provisional-sum and safety-fee figures are built from three lists: the
            // cost summary, the other items and the measure items.
            decimal zgjxm = 0;
            decimal aqwmfxm = 0;
            int indexNum = 1;
            //输出单位工程
            foreach (var a in xm.gGcList.Where(s => s.Lb == 3))
            {
                zzj = 0;
                gf = 0;
                sj = 0;
                zgjxm = 0;
                aqwmfxm = 0;
                pdfCommon.AddToCell(table, (indexNum++).ToString(), 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table, a.DicData["Mc"], 1, 1, 0, 5, fontContent);
                // Each cost-summary line goes to one column by its Fylb: 8 is the total, 5 the
                // fees, 7 the tax, 11 the safety fee, and 1 gives Zgj. A later line with the same
                // Fylb replaces the unit's figure, but every matching line is added to the total.
                // An empty Hj or Zgj counts as 0.
                foreach (var b in a.ListDwhz)
                {
                    if (b.DicData["Fylb"] == "8")
                    {
                        zzj = Convert.ToDecimal(b.DicData["Hj"] == "" ? "0" : b.DicData["Hj"]);
                        zzjAll += zzj;
                    }
                    else if (b.DicData["Fylb"] == "5")
                    {
                        gf = Convert.ToDecimal(b.DicData["Hj"] == "" ? "0" : b.DicData["Hj"]);
                        gfAll += gf;
                    }
                    else if (b.DicData["Fylb"] == "7")
                    {
                        sj = Convert.ToDecimal(b.DicData["Hj"] == "" ? "0" : b.DicData["Hj"]);
                        sjAll += sj;
                    }
                    else if (b.DicData["Fylb"] == "1")
                    {
                        zgjxm = Convert.ToDecimal(b.DicData["Zgj"] == "" ? "0" : b.DicData["Zgj"]);
                        zgjAll += zgjxm;
                    }
                    else if (b.DicData["Fylb"] == "11")
                    {
                        aqwmfxm = Convert.ToDecimal(b.DicData["Hj"] == "" ? "0" : b.DicData["Hj"]);
                        aqwmfAll += aqwmfxm;
                    }
                }
                // The amount cell is written before the other lists are read, because it depends
                // only on Fylb 8.
                pdfCommon.AddToCell(table, (zzj).MathRound(2).ToString().ConvertToJe(), 1, 1, 2, 5, fontContent);

                foreach (var b in a.ListQtxm)
                {
                    // Other items with Xmlb "2" add their Hj to both the unit's provisional sum
                    // and the running total.
                    if (b.DicData["Xmlb"] == "2")
                    {
                        zgjxm += Convert.ToDecimal(b.DicData["Hj"] == "" ? "0" : b.DicData["Hj"]);
                        zgjAll += Convert.ToDecimal(b.DicData["Hj"] == "" ? "0" : b.DicData["Hj"]);
                    }
                }

                pdfCommon.AddToCell(table, (zgjxm).MathRound(2).ToString().ConvertToJe(), 1, 1, 2, 5, fontContent);

                foreach (var b in a.ListCsxm)
                {
                    string Xmlb = null;
                    // Measure items may lack Xmlb. TryGetValue and the empty default let those
                    // items be skipped instead of failing.
                    b.DicData.TryGetValue("Xmlb", out Xmlb);
                    if (string.IsNullOrEmpty(Xmlb))
                    {
                        Xmlb = "";
                    }
                    // Only measure items with Xmlb "1" add to the safety-fee figure, on top of any
                    // Fylb 11 amount.
                    if (Xmlb == "1")
                    {
                        aqwmfxm += Convert.ToDecimal(b.DicData["Hj"] == "" ? "0" : b.DicData["Hj"]);
                        aqwmfAll += Convert.ToDecimal(b.DicData["Hj"] == "" ? "0" : b.DicData["Hj"]);
                    }
                }
                // Each figure is rounded to two places only for display; the totals collect the
                // unrounded values.
                pdfCommon.AddToCell(table, (aqwmfxm).MathRound(2).ToString().ConvertToJe(), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, (gf).MathRound(2).ToString().ConvertToJe(), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, (sj).MathRound(2).ToString().ConvertToJe(), 1, 1, 2, 5, fontContent);
            }

            if (report.ReportTableSum.IsPrint)
            {
                Font fontSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "合计", 1, 2, 1, 5, fontSum);
                // The total row rounds each grand total once. It can therefore differ in the last
                // digit from the sum of the rounded cells above it, and it uses the content font
                // rather than the sum font.
                pdfCommon.AddToCell(table, zzjAll.MathRound(2).ToString().ConvertToJe(), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, zgjAll.MathRound(2).ToString().ConvertToJe(), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, aqwmfAll.MathRound(2).ToString().ConvertToJe(), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, gfAll.MathRound(2).ToString().ConvertToJe(), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, sjAll.MathRound(2).ToString().ConvertToJe(), 1, 1, 2, 5, fontContent);
            }


            chapter.Add(table);
            // A page break inside the chapter, then the chapter is added to the document, as in
            // the project summary.
            chapter.NewPage();
            pdfCommon.document.Add(chapter);
        }
    }


}
