/*
 * Adds a level-1 section to the given chapter with a centered title, a note line and a four-column
 * table holding one row per record in data.ListDwhz. Fonts for the title, header and body come
 * from the entry's style settings through writer.CreateFont, while the note uses a fixed 9-point
 * black font. Each row reads string values from the record's DicData and turns the last two into
 * decimals before formatting them. The section ends with a page break, so later content starts on
 * a fresh page.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace;
using Alvorio.CreatePdf;
using DataBaseInterFace.Model;
using System.Runtime.CompilerServices;
using ReportModels;
using PdfWriting;
using Resources;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildReportSection2(ReportData data, Chapter chapter, ReportEntry entry, PdfReportWriter writer)
        {
            writer.SetSectionLevel(1);
            Section mySection = writer.AddSection2(entry.ReportChapter, 1, chapter);
            Paragraph title = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            mySection.Add(title);

            Phrase phrase3 = new Phrase("备注:", writer.CreateFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            // The note joins data.Mc, a decoded literal, data.Bh and fixed text; C# concatenation
            // treats a null Mc or Bh as empty.
            Chunk chunk4 = new Chunk(data.Mc + NativeCryptoHelper.DecryptPayloadText(17062) + data.Bh + "能效指数计算,低碳等级划分详见鄂建文[2012]186《湖北省绿色建筑评价实施细则》附录D", writer.CreateFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            phrase3.Add(chunk4);
            mySection.Add(phrase3);
            // These are relative widths: the second column gets 4/9 of the table width, and the
            // others get 1/9, 2/9 and 2/9.
            float[] widths = new float[] 
            { 
                1f, 
                4f, 
                2f, 
                2f 
            };
            iTextSharp.text.Font headerfont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            iTextSharp.text.Font cont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            PdfPTable table = writer.CreateTable(widths);
            writer.AddTableCell(table, "指数名称", 1, 1, 1, 5, headerfont, null);
            writer.AddTableCell(table, "测量仪器/方法", 1, 1, 1, 5, headerfont, null);
            writer.AddTableCell(table, "备注", 1, 1, 1, 5, headerfont, null);
            writer.AddTableCell(table, "系统能效(KWH/M2)", 1, 4, 1, 5, headerfont, null);
            foreach (QingBiaoData m1 in data.ListDwhz)
            {
                writer.AddTableCell(table, m1.DicData["Bz2"], 1, 1, 1, 5, cont, null);
                writer.AddAlignedTableCell(table, m1.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, cont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                // An empty string becomes 0, so a blank field prints as ConvertToJe("0").
                // Non-empty text that is not a number makes Convert.ToDecimal throw under the
                // current culture.
                decimal d1 = Convert.ToDecimal(m1.DicData["Lq_XtnxByw"] == "" ? "0" : m1.DicData["Lq_XtnxByw"]);
                decimal d2 = Convert.ToDecimal(m1.DicData["Lq_NnxzyByw"] == "" ? "0" : m1.DicData["Lq_NnxzyByw"]);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(d1.ToString()), 1, 1, 2, 5, cont, null);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(d2.ToString()), 1, 1, 2, 5, cont, null);
            }
            writer.AddElementToSection(table, mySection);
            mySection.NewPage();
        }
    }
}
