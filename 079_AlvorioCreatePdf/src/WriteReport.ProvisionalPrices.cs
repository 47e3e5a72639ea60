/*
 * Builds the provisional-price report pages: a material (engineering equipment) provisional
 * unit-price table and a specialty-project provisional-price table. The specialty-project table
 * comes in two variants that differ only in whether amounts pass through WriteCommon.ConvertToJe.
 * Each method starts a page, creates a section under the given chapter, and adds a centered title
 * and a project-name line built from gc.Mc and gc.Bh. It then fills a PdfPTable that has one
 * repeating header row, taking rows from gc.ListQtxmEx filtered by DataType and reading each
 * item's DicData by key. A running decimal total feeds an optional sum row, and the finished table
 * is added to the section before a closing page break.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// 创建材料（工程设备）暂估单价表
        /// </summary>
        public static void WriteClzg(DataBaseInterFace.Model.Dwgc gc,
            iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon, ClassLog log)
        {
            // A new page is requested before the section is created, so the title and table open a
            // page; the section.NewPage() at the end adds a page break so whatever follows does
            // not share the table's last page.
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph subTitle19 = new Paragraph(report.ReportTitle.Title,
                pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            subTitle19.Alignment = Element.ALIGN_CENTER;
            section.Add(subTitle19);

            // Header, content and sum fonts all come from the report's styling; only the
            // project-name line below uses a fixed 9-point 宋体 font.
            Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font,
                report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle,
                report.ReportTableHeader.FontColor);

            Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font,
                report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle,
                report.ReportTableContent.FontColor);

            // The project line is the label followed by name and code, e.g. Mc "A" and Bh "01"
            // give "工程名称：A(01)".
            Phrase phrase = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk gcBh = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phrase.Add(gcBh);
            section.Add(phrase);

            // The array has 13 entries, and every row below adds cells covering exactly 13
            // columns: the header gives four single cells, four nested tables each added with a
            // span of 2, and 备注, so 4 + 4×2 + 1 = 13.
            float[] cellHeight = { 1, 3, 5, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table19 = pdfCommon.CreatePDFTable(cellHeight);
            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of every page the
            // table breaks onto; the nested tables let that single row carry both heading levels.
            table19.HeaderRows = 1;
            pdfCommon.AddToCell(table19, "序号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table19, "材料编码", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table19, "材料（工程设备）名称、规格、型号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table19, "计量单位", 1, 1, 1, 5, headerFont);
            // Each nested table has two columns: its first cell, added with 1, 2, covers both
            // columns as the group caption, and the next two cells sit beneath it as sub-headings.
            float[] sl = { 2, 2 };
            PdfPTable slc = pdfCommon.CreatePDFTable(sl);
            pdfCommon.AddToCell(slc, "数量", 1, 2, 1, 5, headerFont);
            pdfCommon.AddToCell(slc, "投标", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(slc, "确认", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table19, slc, 1, 2);
            float[] zg = { 2, 2 };
            PdfPTable zgc = pdfCommon.CreatePDFTable(zg);
            pdfCommon.AddToCell(zgc, "暂估（元）", 1, 2, 1, 5, headerFont);
            pdfCommon.AddToCell(zgc, "单价", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(zgc, "合价", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table19, zgc, 1, 2);
            float[] qr = { 2, 2 };
            PdfPTable qrc = pdfCommon.CreatePDFTable(qr);
            pdfCommon.AddToCell(qrc, "确认（元）", 1, 2, 1, 5, headerFont);
            pdfCommon.AddToCell(qrc, "单价", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(qrc, "合价", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table19, qrc, 1, 2);
            float[] cj = { 2, 2 };
            PdfPTable cjc = pdfCommon.CreatePDFTable(cj);
            pdfCommon.AddToCell(cjc, "差额±（元）", 1, 2, 1, 5, headerFont);
            pdfCommon.AddToCell(cjc, "单价", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(cjc, "合价", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table19, cjc, 1, 2);
            pdfCommon.AddToCell(table19, "备注", 1, 1, 1, 5, headerFont);

            // Running total of the Hj values of all Clzg items, kept at full precision and rounded
            // only when written into the sum row.
            decimal hjze = 0;

            //材料暂估单价
            foreach (QingBiaoData qtxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Clzg))
            {
                // A missing Sl key is logged together with every key the item does have, and the
                // quantity stays 0; an empty Sl string also yields 0, while other text goes to
                // Convert.ToDecimal, which parses with the current culture.
                decimal sl1 = 0;
                if (qtxm.DicData.ContainsKey("Sl"))
                    sl1 = Convert.ToDecimal(
                        (string.IsNullOrEmpty(qtxm.DicData["Sl"])) ? "0" : qtxm.DicData["Sl"]);
                else
                {
                    log.WriteLog("key:sl不存在。" 
                        + string.Join("," ,qtxm.DicData.Keys));
                }

                // Unlike Sl, Hj is read without a key check, so each Clzg item is expected to
                // carry it; empty counts as 0, e.g. Hj values "100.5", "" and "20.25" bring the
                // total to 120.75.
                hjze += Convert.ToDecimal(
                     (string.IsNullOrEmpty(qtxm.DicData["Hj"])) ? "0" : qtxm.DicData["Hj"]);

                // The 13 cells per item follow the header order: number, code, name and spec
                // joined by a space, unit, bid quantity, blank confirmed quantity, provisional
                // unit price and amount, four blanks for the confirmed and difference columns,
                // then the remark.
                pdfCommon.AddToCell(table19, qtxm.DicData["Xh"], 1, 1, 1, 5, contentFont);
                pdfCommon.AddToCell(table19, qtxm.DicData["Bh"], 1, 1, 1, 5, contentFont);
                pdfCommon.AddToCell(table19, qtxm.DicData["Mc"] +" " + qtxm.DicData["Gg"], 1, 1, 0, 5, contentFont, "");
                pdfCommon.AddToCell(table19, qtxm.DicData["Dw"], 1, 1, 1, 5, contentFont, "");
                // Numbers pass 2 where text cells pass 0 and headers pass 1, the values of
                // iTextSharp's right, left and centre alignment constants.
                pdfCommon.AddToCell(table19,
                      WriteCommon.ConvertToJe(sl1.ToString()), 1, 1, 2, 5, contentFont);
                pdfCommon.AddToCell(table19, "", 1, 1, 1, 5, contentFont);
                // The displayed Dj and Hj are the raw strings rather than parsed decimals, so an
                // empty Hj is not turned into 0 here as it is in the running total.
                pdfCommon.AddToCell(table19,
                     WriteCommon.ConvertToJe(qtxm.DicData["Dj"].ToString()), 1, 1, 2, 5, contentFont);
                pdfCommon.AddToCell(table19,
                        WriteCommon.ConvertToJe(qtxm.DicData["Hj"].ToString()), 1, 1, 2, 5, contentFont);
                pdfCommon.AddToCell(table19, "", 1, 1, 1, 5, contentFont);
                pdfCommon.AddToCell(table19, "", 1, 1, 1, 5, contentFont);
                pdfCommon.AddToCell(table19, "", 1, 1, 1, 5, contentFont);
                pdfCommon.AddToCell(table19, "", 1, 1, 1, 5, contentFont);
                pdfCommon.AddToCell(table19, qtxm.DicData["Bz"], 1, 1, 0, 5, contentFont, "");
            }

            // The total is accumulated whether or not this row is printed; with no Clzg items the
            // table holds only the header, plus a zero-total sum row when enabled.
            if (report.ReportTableSum.IsPrint)
            {
                Font sumFont=pdfCommon.SetFont(report.ReportTableSum.Font, 
                    report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, 
                    report.ReportTableSum.FontColor);
                // 合计 spans the first four columns, three blanks cover the bid quantity, confirmed
                // quantity and provisional unit price, the total lands under the provisional 合价
                // column, and five blanks fill the rest: 4 + 3 + 1 + 5 = 13.
                pdfCommon.AddToCell(table19, "合计", 1, 4, 1, 5, sumFont);
                pdfCommon.AddToCell(table19, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table19, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table19, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table19, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjze, 2).ToString()), 1, 1, 2, 5, sumFont);
                pdfCommon.AddToCell(table19, "", 1, 1, 1, 5,sumFont);
                pdfCommon.AddToCell(table19, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table19, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table19, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table19, "", 1, 1, 1, 5, sumFont);
            }
            // The table is handed to the section only after every row, including the optional sum
            // row, has been added.
            pdfCommon.AddInSection(table19, section);
            section.NewPage();
        }

        /// <summary>
        /// 创建专业工程暂估价表
        /// </summary>
        public static void WriteZygczg(DataBaseInterFace.Model.Dwgc gc, iTextSharp.text.Chapter chap,
            Report report, PdfCommon pdfCommon)
        {
            // Same page, section, title and project-line sequence as WriteClzg, but with no log
            // parameter because no key is checked before reading.
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph subTitle20 = new Paragraph(report.ReportTitle.Title,
                pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            subTitle20.Alignment = Element.ALIGN_CENTER;
            section.Add(subTitle20);

            Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font,
                report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle,
                report.ReportTableHeader.FontColor);

            Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font,
                report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle,
                report.ReportTableContent.FontColor);

            Phrase phrase = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk gcBh = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phrase.Add(gcBh);
            section.Add(phrase);

            // Seven entries; the header, each item row and the sum row each add cells totalling
            // seven columns.
            float[] cellHeight = { 1, 3, 3, 2, 2, 2, 2 };
            PdfPTable table20 = pdfCommon.CreatePDFTable(cellHeight);
            table20.HeaderRows = 1;

            pdfCommon.AddToCell(table20, "序号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table20, "工程名称", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table20, "工程内容", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table20, "暂估金额（元）", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table20, "结算金额（元）", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table20, "差额±（元）", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table20, "备注", 1, 1, 1, 5, headerFont);

            // Sum of the parsed provisional amounts of all Zygczg items, rounded to two places
            // only in the sum row.
            decimal zyhj = 0;
            //专业工程暂估价
            foreach (QingBiaoData zyxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zygczg))
            {
                // The amount is parsed once and the same decimal is both summed and displayed, so
                // an empty Hj shows as a formatted 0 rather than as an empty string, unlike the
                // Clzg table.
                decimal zygje = Convert.ToDecimal(
                    (string.IsNullOrEmpty(zyxm.DicData["Hj"])) ? "0" : zyxm.DicData["Hj"]);
                zyhj += zygje;
                // Seven cells per item: number, name, work content, provisional amount, blank
                // settlement and difference cells, and remark; Xh, Mc, Gznr and Bz are read
                // without key checks.
                pdfCommon.AddToCell(table20, zyxm.DicData["Xh"], 1, 1, 1, 5, contentFont);
                pdfCommon.AddToCell(table20, zyxm.DicData["Mc"], 1, 1, 0, 5, contentFont, "");
                pdfCommon.AddToCell(table20, zyxm.DicData["Gznr"], 1, 1, 0, 5, contentFont, "");
                pdfCommon.AddToCell(table20,
                        WriteCommon.ConvertToJe(zygje.ToString()), 1, 1, 2, 5, contentFont);
                pdfCommon.AddToCell(table20, "", 1, 1, 1, 5, contentFont);
                pdfCommon.AddToCell(table20, "", 1, 1, 1, 5, contentFont);
                pdfCommon.AddToCell(table20, zyxm.DicData["Bz"], 1, 1, 0, 5, contentFont, "");
            }
            if (report.ReportTableSum.IsPrint)
            {
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font,
                    report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle,
                    report.ReportTableSum.FontColor);
                // 合计 spans the number, name and content columns, the rounded total sits under
                // 暂估金额, and three blanks complete the seven columns.
                pdfCommon.AddToCell(table20, "合计", 1, 3, 1, 5, sumFont);
                pdfCommon.AddToCell(table20,
                        WriteCommon.ConvertToJe(WriteCommon.MathRound(zyhj, 2).ToString()), 1, 1, 2, 5, sumFont);
                pdfCommon.AddToCell(table20, "", 1, 1, 1, 5,sumFont);
                pdfCommon.AddToCell(table20, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table20, "", 1, 1, 1, 5,sumFont);
            }
            pdfCommon.AddInSection(table20, section);
            section.NewPage();
        }

        /// <summary>
        /// 创建专业工程暂估价表(金额不做格式转换)
        /// </summary>
        public static void WriteZygczg_LN(DataBaseInterFace.Model.Dwgc gc, iTextSharp.text.Chapter chap,
            Report report, PdfCommon pdfCommon)
        {
            // Same layout and data flow as WriteZygczg; only the way amounts are turned into text
            // differs.
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph subTitle20 = new Paragraph(report.ReportTitle.Title,
                pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            subTitle20.Alignment = Element.ALIGN_CENTER;
            section.Add(subTitle20);

            Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font,
                report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle,
                report.ReportTableHeader.FontColor);

            Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font,
                report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle,
                report.ReportTableContent.FontColor);

            Phrase phrase = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk gcBh = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phrase.Add(gcBh);
            section.Add(phrase);

            float[] cellHeight = { 1, 3, 3, 2, 2, 2, 2 };
            PdfPTable table20 = pdfCommon.CreatePDFTable(cellHeight);
            table20.HeaderRows = 1;

            pdfCommon.AddToCell(table20, "序号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table20, "工程名称", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table20, "工程内容", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table20, "暂估金额（元）", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table20, "结算金额（元）", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table20, "差额±（元）", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table20, "备注", 1, 1, 1, 5, headerFont);

            decimal zyhj = 0;
            //专业工程暂估价
            foreach (QingBiaoData zyxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zygczg))
            {
                // Empty Hj still counts as 0, and the parsed decimal is what is both totalled and
                // printed.
                decimal zygje = Convert.ToDecimal(
                    (string.IsNullOrEmpty(zyxm.DicData["Hj"])) ? "0" : zyxm.DicData["Hj"]);
                zyhj += zygje;
                pdfCommon.AddToCell(table20, zyxm.DicData["Xh"], 1, 1, 1, 5, contentFont);
                pdfCommon.AddToCell(table20, zyxm.DicData["Mc"], 1, 1, 0, 5, contentFont, "");
                pdfCommon.AddToCell(table20, zyxm.DicData["Gznr"], 1, 1, 0, 5, contentFont, "");
                // decimal.ToString() keeps the scale parsed from the text and formats with the
                // current culture, so "1200.50" prints as 1200.50 and an empty Hj prints as 0.
                pdfCommon.AddToCell(table20,zygje.ToString(), 1, 1, 2, 5, contentFont);
                pdfCommon.AddToCell(table20, "", 1, 1, 1, 5, contentFont);
                pdfCommon.AddToCell(table20, "", 1, 1, 1, 5, contentFont);
                pdfCommon.AddToCell(table20, zyxm.DicData["Bz"], 1, 1, 0, 5, contentFont, "");
            }
            if (report.ReportTableSum.IsPrint)
            {
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font,
                    report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle,
                    report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table20, "合计", 1, 3, 1, 5, sumFont);
                // The rounded total is written with the same plain ToString, e.g. items 1200.50
                // and 300 add up to 1500.50 before rounding.
                pdfCommon.AddToCell(table20,WriteCommon.MathRound(zyhj, 2).ToString(), 1, 1, 2, 5, sumFont);
                pdfCommon.AddToCell(table20, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table20, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table20, "", 1, 1, 1, 5,sumFont);
            }
            // As in the other tables, the completed table goes into the section and a page break
            // follows it.
            pdfCommon.AddInSection(table20, section);
            section.NewPage();
        }
    }
}
