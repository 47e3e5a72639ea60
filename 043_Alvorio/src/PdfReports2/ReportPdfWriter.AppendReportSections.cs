/*
 * Writes a change or visa record chapter into the PDF for one project, choosing between two table
 * layouts by the project's PCFZRDWLB value: "87" gives seven columns with amounts for four
 * parties, "88" gives five columns with two parties, and any other value writes nothing. Each
 * branch adds a title, a project-name line and a header whose amount columns come from a nested
 * table. It then writes one row per gGcList item whose GGBM is "gc_gcqz" and an optional totals
 * row, and adds the finished chapter to p.PdfDocument.
 */
using System.Linq;
using iTextSharp.text;
using Color = Alvorio.CreatePdf.Color;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using ReportModels;
using PdfWriting;

namespace PdfReports2
{
    /// <summary>
    /// 签证记录2019
    /// </summary>
    internal partial class ReportPdfWriter
    {
        #region 签证记录2019
        /// <summary>
        /// 签证记录2019
        /// </summary>
        /// <param name="m">实体类</param>
        /// <param name="o">模板</param>
        /// <param name="p">写入的具体内容</param>
        public static void AppendReportSections(XmData m, ReportEntry o, PdfReportWriter p)
        {
            // The two branches repeat the same steps and differ only in title text, column count
            // and which DicData amount keys are read.
            if (m.Xmxx.DicData["PCFZRDWLB"] == "87")
            {
                p.SetMaxCount(1);
                var c = p.CreateChapter(Resources.NativeCryptoHelper.DecryptPayloadText(39260), true);
                var title = new Paragraph("变更记录", p.CreateFont(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
                title.Alignment = Element.ALIGN_CENTER;
                c.Add(title);
                Phrase phrase = new Phrase("工程名称：", p.CreateFont("仿宋", 9, 0, Color.BLACK));//设置文本的新字体和大小 
                Chunk chunk = new Chunk(m.Xmxx.Mc, p.CreateFont("仿宋", 9, 0, Color.BLACK));//设置文本的新字体和大小 
                phrase.Add(chunk);
                c.Add(phrase);
                // Seven relative widths; the header row must fill exactly these seven columns,
                // which it does with three leading cells plus a nested header cell spanning the
                // remaining four.
                float[] widths = new float[] { 1.0f, 5.0f, 3.0f, 3.0f, 3.0f, 3.0f, 3.0f };
                #region
                var rt = p.CreateFont(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
                var rtc = p.CreateFont(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
                var table = p.CreateTable(widths);
                p.AddTableCell(table, "序号", 1, 1, 1, 5, rt);
                p.AddTableCell(table, "内容", 1, 1, 1, 5, rt);
                p.AddTableCell(table, "签证日期", 1, 1, 1, 5, rt);

                // The nested header has four columns: 金额 spans all four on its first row and the
                // four party labels fill its second, giving a two-level header inside one outer
                // cell.
                widths = new float[] { 2.0f,2.0f,2.0f,2.0f };
                var table1 = p.CreateTable(widths);
                p.AddTableCell(table1, "金额", 1, 4, 1, 5, rt);
                p.AddTableCell(table1, "承包(媒体)单位", 1, 1, 1, 5, rt);
                p.AddTableCell(table1, "发包(承包)单位", 1, 1, 1, 5, rt);
                p.AddTableCell(table1, "建设单位", 1, 1, 1, 5, rt);
                p.AddTableCell(table1, "监理单位", 1, 1, 1, 5, rt);
                // Embeds the nested header as one cell spanning four, completing the seven-column
                // header row so data rows start on a fresh row.
                p.AddElementCell(table, table1, 1, 4);
                #endregion
                // Running totals for the 合计 row, one per amount column; starting at zero means an
                // empty item list still yields a totals row of zeros.
                decimal dzj = 0, dcb = 0, dfb = 0, djs = 0, djl = 0;
                int x = 1;
                // Each row writes exactly seven cells, matching the seven columns, so rows stay
                // aligned.
                foreach (var sData in m.gGcList.Where(T => T.DicData["GGBM"] == "gc_gcqz"))
                {
                    // Post-increment numbers the rows 1, 2, 3… in the order the filtered items are
                    // enumerated.
                    p.AddTableCell(table, (x++).ToString(), 1, 1, 1, 5, rtc); //序号

                    p.AddStyledTableCell(table, sData.Mc, 1, 1, 0, 5, rtc, Resources.NativeCryptoHelper.DecryptPayloadText(26516)); //内容

                    // The total comes from the decimal Zzj turned into text, while the party
                    // amounts are the raw DicData strings passed to ConvertToJe.
                    p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(sData.Zzj.ToString()), 1, 1, 2, 5, rtc); //金额-总金额	

                    p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(sData.DicData["CBDWQZJE"]), 1, 1, 2, 5, rtc); //金额-承包	

                    p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(sData.DicData["FBDWQZJE"]), 1, 1, 2, 5, rtc); //金额-发包	

                    p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(sData.DicData["JSDWQZJE"]), 1, 1, 2, 5, rtc); //金额-建设单位	

                    p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(sData.DicData["JLDWQZJE"]), 1, 1, 2, 5, rtc); //金额-监理单位

                    // Totals are summed as decimals rather than from the displayed text. For
                    // example, Zzj values 100.5 and 200 give dzj 300.5, which is turned back into
                    // a string for ConvertToJe.
                    dzj += sData.Zzj;
                    dcb += Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(sData.DicData["CBDWQZJE"]);
                    djs += Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(sData.DicData["JSDWQZJE"]);
                    dfb += Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(sData.DicData["FBDWQZJE"]);
                    djl += Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(sData.DicData["JLDWQZJE"]);
                }
                // Printed only when the template enables it; the blank cell sits under 序号 and 合计
                // under 内容, so the five sums line up under their amount columns.
                if (o.ReportTableSum.IsPrint)
                {
                    var font = p.CreateFont(o.ReportTableSum.Font, o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
                    p.AddTableCell(table, "", 1, 1, 1, 5, font);
                    p.AddTableCell(table, "合计", 1, 1, 1, 5, font);
                    p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(dzj.ToString()), 1, 1, 2, 5, font); //金额-总金额	
                    p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(dcb.ToString()), 1, 1, 2, 5, font); //金额-承包	
                    p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(dfb.ToString()), 1, 1, 2, 5, font); //金额-发包	
                    p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(djs.ToString()), 1, 1, 2, 5, font); //金额-建设单位	
                    p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(djl.ToString()), 1, 1, 2, 5, font); //金额-监理单位	
                }
                // The table joins the chapter only after every row is written, and the chapter is
                // added to the document last, once complete; NewPage puts a page break at the
                // chapter's end.
                c.Add(table);
                c.NewPage();
                p.PdfDocument.Add(c);
            }
            else if (m.Xmxx.DicData["PCFZRDWLB"] == "88")
            {
                p.SetMaxCount(1);
                var c = p.CreateChapter(Resources.NativeCryptoHelper.DecryptPayloadText(39260), true);
                var title = new Paragraph("签证记录", p.CreateFont(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
                title.Alignment = Element.ALIGN_CENTER;
                c.Add(title);
                Phrase phrase = new Phrase("工程名称：", p.CreateFont("仿宋", 9, 0, Color.BLACK));//设置文本的新字体和大小 
                Chunk chunk = new Chunk(m.Xmxx.Mc, p.CreateFont("仿宋", 9, 0, Color.BLACK));//设置文本的新字体和大小 
                phrase.Add(chunk);
                c.Add(phrase);
                // Five columns here: three leading cells plus a nested header spanning two.
                float[] widths = new float[] { 1.0f, 5.0f, 3.0f, 3.0f, 3.0f };
                var rt = p.CreateFont(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
                var rtc = p.CreateFont(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
                var table = p.CreateTable(widths);
                p.AddTableCell(table, "序号", 1, 1, 1, 5, rt);
                p.AddTableCell(table, "内容", 1, 1, 1, 5, rt);
                p.AddTableCell(table, "签证日期", 1, 1, 1, 5, rt);
                var widths1 = new float[] { 2.0f, 2.0f};
                var table1 = p.CreateTable(widths1);
                // 金额 spans both nested columns on the first row; 建设单位 and 审计单位 fill the second.
                p.AddTableCell(table1, "金额", 1, 2, 1, 5, rt);
                p.AddTableCell(table1, "建设单位", 1, 1, 1, 5, rt);
                p.AddTableCell(table1, "审计单位", 1, 1, 1, 5, rt);
                p.AddElementCell(table, table1, 1, 2);
                // dcb sums JSDWQZJE and dfb sums FBDWQZJE, matching the 建设单位 and 审计单位 columns
                // where those keys are shown, which is why the totals row prints dcb before dfb.
                decimal dzj = 0, dcb = 0, dfb = 0;
                int x = 1;
                // Each row writes five cells: number, content, total, then the JSDWQZJE and
                // FBDWQZJE amounts, in the nested header's column order.
                foreach (var sData in m.gGcList.Where(T => T.DicData["GGBM"] == "gc_gcqz"))
                {
                    p.AddTableCell(table, (x++).ToString(), 1, 1, 1, 5, rtc); //序号

                    p.AddStyledTableCell(table, sData.Mc, 1, 1, 0, 5, rtc, Resources.NativeCryptoHelper.DecryptPayloadText(26516)); //内容

                    p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(sData.Zzj.ToString()), 1, 1, 2, 5, rtc); //金额-总金额	

                    p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(sData.DicData["JSDWQZJE"]), 1, 1, 2, 5, rtc); //金额-建设单位

                    p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(sData.DicData["FBDWQZJE"]), 1, 1, 2, 5, rtc); //金额-审计
                    dzj += sData.Zzj;
                    dfb += Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(sData.DicData["FBDWQZJE"]);
                    dcb += Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(sData.DicData["JSDWQZJE"]);
                }
                // Same totals layout as the other branch, reduced to three amount sums.
                if (o.ReportTableSum.IsPrint)
                {
                    var font = p.CreateFont(o.ReportTableSum.Font, o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
                    p.AddTableCell(table, "", 1, 1, 1, 5, font);
                    p.AddTableCell(table, "合计", 1, 1, 1, 5, font);
                    p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(dzj.ToString()), 1, 1, 2, 5, font); //金额-总金额	
                    p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(dcb.ToString()), 1, 1, 2, 5, font); //金额-建设单位	
                    p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(dfb.ToString()), 1, 1, 2, 5, font); //金额-审计
                }
                // As in the other branch, the chapter reaches the document only after its table is
                // complete.
                c.Add(table);
                c.NewPage();
                p.PdfDocument.Add(c);
            }
        }
        #endregion
    }
}
