/*
 * Builds two iTextSharp report pages for one Dwgc record: a detailed amounts table over items
 * whose XmScode is "GC", and a summary table over five other item codes with a dated signature
 * row. Both methods run the same sequence. They start a page, add a section under mainChapter,
 * then add the centered p.ReportTitle and a line showing m.Mc and m.Bh. Next they build a table
 * through doc, fill it from m.ListQtxmEx and append a sum row only when p.ReportTableSum.IsPrint
 * is set. Finally they attach the table and call section.NewPage so later content starts on a
 * fresh page.
 */
using System;
using System.Linq;
using System.Data;

using DataBaseInterFace.Model;
using DataBaseInterFace;
using Alvorio.CreatePdf;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;

namespace PdfReports {
partial class PdfReportWriter
{
    /// <summary>
    /// Writes the detailed page; header, body and sum fonts all come from the style entries in p.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BuildDetailedReport(DataBaseInterFace.Model.Dwgc m, Chapter mainChapter, ReportModels.ReportEntry p, PdfWriting.PdfReportWriter doc)
    {
        //大众表
        doc.NewPage(1); // 開一段新頁

        // Everything after this goes into the returned section, which AddSection2 places under
        // mainChapter using p.ReportChapter.
        Section section = doc.AddSection2(p.ReportChapter, 1, mainChapter);

        /*----------段落 開始------------*/

        var titleP = new Paragraph(p.ReportTitle.Title, doc.MyFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
        titleP.Alignment = Element.ALIGN_CENTER;
        section.Add(titleP);

        /*---------段落 結束-----------*/

        Font fonthead = doc.MyFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
        Font fontlei = doc.MyFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);

        // The label phrase and the appended chunk share a 9pt black font, so the unit name and
        // project name print as one line.
        Phrase bb = new Phrase("单位名称：", doc.MyFont("", 9f,0, Color.BLACK));
        Chunk cc = new Chunk(m.Mc+"      工  程  名  称："+m.Bh+"         ", doc.MyFont("", 9f, 0, Color.BLACK));
        bb.Add(cc);
        section.Add(bb);


        // Twelve relative widths, so column 2 is five times as wide as column 1. Each data row
        // below supplies exactly twelve cells, one per width.
        float[] zwidths = new float[] { 1f, 5f, 2f,  2f, 2f, 2f, 2f,2f,2f, 2f,2f,2f };
        PdfPTable newtable = doc.CreateTable(zwidths);           // 分配新表格
        // With one header row, iTextSharp repeats the first row at the top of every page the table
        // spans.
        newtable.HeaderRows = 1;

        doc.AddTableCell(newtable, "序号", 1, 1, 1, 5, fonthead);
        doc.AddTableCell(newtable, "工程量汇总表", 1, 1, 1, 5, fonthead);
        doc.AddTableCell(newtable, "审定金额(元)", 1, 1, 1, 5, fonthead);

        //表头

        float[] zwidths8 = new float[] { 2f, 2f };
        // This nested two-column table has a title cell given 2 in the slot where the sub-labels
        // use 1, followed by two sub-labels. AddElementCell then inserts the whole nested table
        // into newtable.
        PdfPTable newtable18 = doc.CreateTable(zwidths8);           // 分配新表格
        doc.AddTableCell(newtable18, "绿化工程", 1, 2, 1, 5, fonthead);
        doc.AddTableCell(newtable18, "施工费用", 1, 1, 1, 5, fonthead);
        doc.AddTableCell(newtable18, "植物养护", 1, 1, 1, 5, fonthead);
        //label label 列 行
        doc.AddElementCell(newtable, newtable18, 1, 2);

        float[] zwidths28 = new float[] { 2f, 2f };
        PdfPTable newtable28 = doc.CreateTable(zwidths28);           // 分配新表格
        doc.AddTableCell(newtable28, "二十四节气相关绿化工程及苗木", 1, 2, 1, 5, fonthead);
        doc.AddTableCell(newtable28, "施工费用", 1, 1, 1, 5, fonthead);
        doc.AddTableCell(newtable28, "植物养护", 1, 1, 1, 5, fonthead);
        //label label 列 行
        doc.AddElementCell(newtable, newtable28, 1, 2);

        float[] zwidths31 = new float[] { 2f, 2f };
        PdfPTable newtable31 = doc.CreateTable(zwidths31);           // 分配新表格
        doc.AddTableCell(newtable31, "建居住区配套绿化工程及苗木", 1, 2, 1, 5, fonthead);
        doc.AddTableCell(newtable31, "施工费用", 1, 1, 1, 5, fonthead);
        doc.AddTableCell(newtable31, "植物养护", 1, 1, 1, 5, fonthead);
        //label label 列 行
        doc.AddElementCell(newtable, newtable31, 1, 2);

        float[] zwidths32 = new float[] { 2f, 2f };
        PdfPTable newtable32 = doc.CreateTable(zwidths32);           // 分配新表格
        doc.AddTableCell(newtable32, "水土保持工程", 1, 2, 1, 5, fonthead);
        doc.AddTableCell(newtable32, "施工费用", 1, 1, 1, 5, fonthead);
        doc.AddTableCell(newtable32, "植物养护", 1, 1, 1, 5, fonthead);
        //label label 列 行
        doc.AddElementCell(newtable, newtable32, 1, 2);

        doc.AddTableCell(newtable, "苗木停车费（如有，扣除）", 1, 1, 1, 5, fonthead);
        
        // Only SZJE is accumulated. DZJE is used per row and never totalled.
        decimal wtotal = 0;
        foreach (QingBiaoData q in m.ListQtxmEx.Where(t=> t.XmScode == "GC" ))
        {
            // An empty string is replaced with "0" before parsing, so DZJE "" gives 0 and "1234.5"
            // gives 1234.5. Convert.ToDecimal parses with the current culture and throws
            // FormatException on non-numeric text.
            decimal mqcost = Convert.ToDecimal(q.DicData["DZJE"] == "" ? "0" : q.DicData["DZJE"]);
            wtotal += Convert.ToDecimal(q.DicData["SZJE"] == "" ? "0" : q.DicData["SZJE"]);
         

            doc.AddTableCell(newtable, q.DicData["nindex"], 1, 1, 1, 5, fontlei);
            doc.AddTableCell(newtable, q.DicData["XMMC"] + "\n" + q.DicData["XMTZ"], 1, 1,  0, 5, fontlei);
            doc.AddTableCell(newtable, q.DicData["DWMC"], 1, 1, 1, 5, fontlei);
            // The fourth cell shows the parsed DZJE after MathRound to six places. The sixth cell
            // shows the same DZJE as its stored string.
            doc.AddTableCell(newtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(mqcost,6).ToString()), 1, 1, 2, 5, fontlei);
            doc.AddTableCell(newtable, "", 1, 1, 1, 5, fontlei);
            // This passes the raw string, not mqcost, so an empty DZJE reaches ConvertToJe as ""
            // here.
            doc.AddTableCell(newtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(q.DicData["DZJE"].ToString()), 1, 1, 2, 5, fontlei);
            doc.AddTableCell(newtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(q.DicData["SZJE"].ToString()), 1, 1, 2, 5, fontlei);
            doc.AddTableCell(newtable, "", 1, 1, 1, 5, fontlei);
            doc.AddTableCell(newtable, "", 1, 1, 1, 5, fontlei);
            doc.AddTableCell(newtable, "", 1, 1, 1, 5, fontlei);
            doc.AddTableCell(newtable, "", 1, 1, 1, 5, fontlei);
            // XMDH fills the twelfth cell, the column under the last header cell.
            doc.AddTableCell(newtable, q.DicData["XMDH"], 1, 1, 0, 5, fontlei);
        }

        // When IsPrint is false the table ends after the item rows and wtotal goes unused.
        if (p.ReportTableSum.IsPrint)
        {
            Font sumfont = doc.MyFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
            // "合计" takes 4 in the slot the nested titles used for spanning, and eight cells
            // follow. Read as a span, that gives 4 + 8 = 12 columns, which puts the total in
            // column 7, under each row's SZJE value.
            doc.AddTableCell(newtable, "合计", 1, 4, 1, 5, sumfont);
            doc.AddTableCell(newtable, "", 1, 1, 1, 5, sumfont);
            doc.AddTableCell(newtable, "", 1, 1, 1, 5, sumfont);
            // The total is rounded to two places only here. For example, SZJE values "10.005" and
            // "" accumulate to 10.005 before rounding.
            doc.AddTableCell(newtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(wtotal, 2).ToString()), 1, 1, 2, 5, sumfont);
            doc.AddTableCell(newtable, "", 1, 1, 1, 5, sumfont);
            doc.AddTableCell(newtable, "", 1, 1, 1, 5, sumfont);
            doc.AddTableCell(newtable, "", 1, 1, 1, 5, sumfont);
            doc.AddTableCell(newtable, "", 1, 1, 1, 5, sumfont);
            doc.AddTableCell(newtable, "", 1, 1, 1, 5, sumfont);
        }
        // The table is attached only after every row has been added, so the section receives it
        // complete.
        doc.AddElementToSection(newtable, section);
        // Starting a page here keeps the next report from sharing this page.
        section.NewPage();
    }

    /// <summary>
    /// 工程量汇总页
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BuildSummaryReport(DataBaseInterFace.Model.Dwgc m, Chapter mainChapter, ReportModels.ReportEntry p, PdfWriting.PdfReportWriter doc)
    {
        //大众表
        doc.NewPage(1); // 開一段新頁

        // Same page setup as the detailed report, with the summary's own table.
        Section section = doc.AddSection2(p.ReportChapter, 1, mainChapter);

        /*----------段落 開始------------*/


        var titleP = new Paragraph(p.ReportTitle.Title, doc.MyFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
        titleP.Alignment = Element.ALIGN_CENTER;
        section.Add(titleP);

        /*---------段落 結束-----------*/

        Font fonthead = doc.MyFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
        Font fontlei = doc.MyFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);

        Phrase bb = new Phrase("单位名称：", doc.MyFont("", 9f, 0, Color.BLACK));
        Chunk cc = new Chunk(m.Mc + "      工  程  名  称：" + m.Bh + "         ", doc.MyFont("", 9f, 0, Color.BLACK));
        bb.Add(cc);
        section.Add(bb);

        // Six widths. Every row below, including the signature row, supplies six cells.
        float[] zwidths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f};
        PdfPTable newtable = doc.CreateTable(zwidths);           // 分配新表格
        newtable.HeaderRows = 1;

        doc.AddTableCell(newtable, "序号", 1, 1, 1, 5, fonthead);
        doc.AddTableCell(newtable, "项目名称", 1, 1, 1, 5, fonthead);
        doc.AddTableCell(newtable, "工程数量", 1, 1, 1, 5, fonthead);
        doc.AddTableCell(newtable, "施工费用", 1, 1, 1, 5, fonthead);
        doc.AddTableCell(newtable, "抚育、浇水费", 1, 1, 1, 5, fonthead);
        doc.AddTableCell(newtable, "养护期", 1, 1, 1, 5, fonthead);



        // Where keeps the order of ListQtxmEx, and items whose code is not one of these five are
        // skipped. "GC" items appear only in the detailed report.
        foreach (QingBiaoData q in m.ListQtxmEx.Where(t => t.XmScode == "RLLH" || t.XmScode == "PTLH" || t.XmScode == "SFBC" || t.XmScode == "STBC" || t.XmScode == "WTCFH"))
        {
            //XMTZ 备注
            doc.AddTableCell(newtable, q.DicData["nindex"], 1, 1, 1, 5, fontlei);
            doc.AddTableCell(newtable, q.DicData["XMMC"] + "\n" + q.DicData["XMTZ"], 1, 1, 0, 5, fontlei);

            // Quantity and fee strings go straight to ConvertToJe without being parsed, unlike the
            // detailed report.
            doc.AddTableCell(newtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(q.DicData["SGGCSL"]), 1, 1, 2, 5, fontlei);
            doc.AddTableCell(newtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(q.DicData["TJSF"]), 1, 1, 2, 5, fontlei);
            doc.AddTableCell(newtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(q.DicData["YHJS"]), 1, 1, 2, 5, fontlei);
            // YHQ is written as stored, with no amount formatting.
            doc.AddTableCell(newtable, q.DicData["YHQ"], 1, 1, 0, 5, fontlei);
        }

        string gpwdstr;
        // When the key is absent, TryGetValue leaves gpwdstr null. The next line turns null or
        // empty into "", so the date cell is simply blank.
        m.DicData.TryGetValue("GPWD", out gpwdstr);
        if (string.IsNullOrEmpty(gpwdstr)) gpwdstr = "";

        // This signature row is added after the item loop regardless of item count, so it still
        // appears when no item matches.
        doc.AddTableCell(newtable, "", 1, 1, 1, 5, fontlei);//空
        doc.AddTableCell(newtable, "编制日期：", 1, 1, 0, 5, fontlei);
        doc.AddTableCell(newtable, gpwdstr, 1, 1, 2, 5, fontlei);
        doc.AddTableCell(newtable, "绿化经济师：", 1, 1, 1, 5, fontlei);
        doc.AddTableCell(newtable, "绿化经济师：", 1, 1, 1, 5, fontlei);
        doc.AddTableCell(newtable, "", 1, 1, 0, 5, fontlei);//空


        if (p.ReportTableSum.IsPrint)
        {
            Font sumfont = doc.MyFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
            // "合计" takes 2 and four cells follow, filling six columns. No totals are computed; the
            // first amount column shows only "/".
            doc.AddTableCell(newtable, "合计", 1, 2, 1, 5, sumfont);
            doc.AddTableCell(newtable, "/", 1, 1, 2, 5, fontlei);
            doc.AddTableCell(newtable, "", 1, 1, 1, 5, fontlei);
            doc.AddTableCell(newtable, "", 1, 1, 1, 5, fontlei);
            doc.AddTableCell(newtable, "", 1, 1, 0, 5, fontlei);
          
        }
        // As in the detailed report, the finished table is attached to the section and a new page
        // is started.
        doc.AddElementToSection(newtable, section);
        section.NewPage();
    }
  }
}
