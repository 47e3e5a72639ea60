/*
 * Builds one PDF chapter that lists selected sub-projects of a project in a seven-column table of
 * amounts, with an optional totals row. A title and the unit name from m.Xmxx.Mc head the chapter,
 * and a nested four-column table serves as the grouped header over the five amount columns. Each
 * qualifying entry of m.gGcList adds one row. The row's amounts come from three lists on that
 * entry: ListDwhz, ListQtxm and ListCsxm. Every amount added to a row is also added to a running
 * FeiYongHeJi total, which the totals row prints once all rows are written.
 */
#pragma warning disable
using System;
using System.Linq;
using System.Data;
using DataBaseInterFace.Model;
using iTextSharp.text.pdf;
using Alvorio.CreatePdf;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace PdfReports
{
    partial class PdfReportWriter
    {
        /// <summary>
        /// Writes straight into p.PdfDocument and returns nothing. The chapter reaches the document
        /// only at the last step, after the table is complete.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSummaryChapter(XmData m, ReportModels.ReportEntry o, PdfWriting.PdfReportWriter p)
        {
            p.SetPageLayout(1);
            iTextSharp.text.Chapter _Chapter = p.CreateChapter(o.ReportChapter, true);
            iTextSharp.text.Paragraph _Paragraph = new iTextSharp.text.Paragraph(o.ReportTitle.Title, p.CreateFont(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
            // In iTextSharp, alignment 1 means centred.
            _Paragraph.Alignment = 1;
            _Chapter.Add(_Paragraph);

            iTextSharp.text.Phrase _Phrase = new iTextSharp.text.Phrase("单位名称：", p.CreateFont("Font/1", 9, 0, Alvorio.CreatePdf.Color.BLACK));
            iTextSharp.text.Chunk _Chunk = new iTextSharp.text.Chunk(m.Xmxx.Mc, p.CreateFont("Font/1", 9, 0, Alvorio.CreatePdf.Color.BLACK));
            _Phrase.Add(_Chunk);
            _Chapter.Add(_Phrase);

            // Seven relative column widths. Each data row below makes seven AddTableCell calls:
            // one for the index, one for the name and five for amounts.
            float[] _widths = { 1, 4, 3, 2, 2, 2, 2 };

            iTextSharp.text.Font _FontHeader = p.CreateFont(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
            iTextSharp.text.Font _FontContent = p.CreateFont(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);

            PdfPTable _PdfPTable = p.CreateTable(_widths);
            p.AddTableCell(_PdfPTable, "工程名称", 1, 1, 1, 5, _FontHeader);
            p.AddTableCell(_PdfPTable, "单位名称", 1, 1, 1, 5, _FontHeader);
            p.AddTableCell(_PdfPTable, "合计", 1, 1, 1, 5, _FontHeader);

            _widths = new float[] { 2, 2, 2, 2 };
            // This four-column table is the grouped header over the amount columns. It goes into
            // the main table as a single element cell rather than cell by cell.
            PdfPTable _PdfPTableSmall = p.CreateTable(_widths);
            p.AddTableCell(_PdfPTableSmall, "第二部分 费用合计", 1, 4, 1, 5, _FontHeader);
            p.AddTableCell(_PdfPTableSmall, "费用", 1, 1, 1, 5, _FontHeader);
            p.AddTableCell(_PdfPTableSmall, "安装工程", 1, 1, 1, 5, _FontHeader);
            p.AddTableCell(_PdfPTableSmall, "装饰装修工程", 1, 1, 1, 5, _FontHeader);
            p.AddTableCell(_PdfPTableSmall, "市政（园林）工程", 1, 1, 1, 5, _FontHeader);
            p.AddElementCell(_PdfPTable, _PdfPTableSmall, 1, 4);

            // The FeiYongHeJi values are running totals across all rows and are never reset. The
            // RenGongFei values hold one row's amounts.
            decimal FeiYongHeJiAnZhuang = 0;
            decimal FeiYongHeJiZhuangShi = 0;
            decimal FeiYongHeJiShengChan = 0;
            decimal FeiYongHeJiShiZheng = 0;
            decimal FeiYongHeJiErCiBanYun = 0;
            decimal RenGongFeiAnZhuang = 0;
            decimal RenGongFeiZhuangShi = 0;
            decimal RenGongFeiShengChan = 0;
            decimal RenGongFeiShiZheng = 0;
            decimal RenGongFeiErCiBanYun = 0;

            int _beginIndex = 1;
            // Only sub-projects whose Sfzdxmgc value is exactly "是" are listed, and _beginIndex
            // numbers them 1, 2, 3 in list order. With no match, the table keeps only its header
            // plus, if enabled, a totals row of zeros.
            foreach (ReportData _Dwgc in m.gGcList.Where(f => f.DicData["Sfzdxmgc"] == "是"))
            {
                // All five RenGongFei values are reset for each row, so a sub-project with no
                // matching summary shows zero.
                RenGongFeiAnZhuang = 0;
                RenGongFeiZhuangShi = 0;
                RenGongFeiShengChan = 0;
                RenGongFeiShiZheng = 0;
                RenGongFeiErCiBanYun = 0;
                p.AddTableCell(_PdfPTable, _beginIndex.ToString(), 1, 1, 1, 5, _FontContent);
                p.AddTableCell(_PdfPTable, _Dwgc.DicData["Dwgcmc"], 1, 1, 0, 5, _FontContent);

                // Each ListDwhz entry is routed by its Hzgclb category into one row variable and
                // one total. An empty Rchj counts as 0.00, but a non-numeric one makes
                // Convert.ToDecimal throw. Row values are assigned while totals are added, so two
                // entries of the same category leave the row showing the later one while the total
                // counts both.
                foreach (QingBiaoData _QingBiaoData in _Dwgc.ListDwhz)
                {
                    if (_QingBiaoData.DicData["Hzgclb"] == "安装工程")
                    {
                        RenGongFeiAnZhuang = Convert.ToDecimal(_QingBiaoData.DicData["Rchj"] == "" ? "0.00" : _QingBiaoData.DicData["Rchj"]);
                        FeiYongHeJiAnZhuang += RenGongFeiAnZhuang;
                    }
                    else if (_QingBiaoData.DicData["Hzgclb"] == "装饰装修工程")
                    {
                        RenGongFeiZhuangShi = Convert.ToDecimal(_QingBiaoData.DicData["Rchj"] == "" ? "0.00" : _QingBiaoData.DicData["Rchj"]);
                        FeiYongHeJiZhuangShi += RenGongFeiZhuangShi;
                    }
                    else if (_QingBiaoData.DicData["Hzgclb"] == "市政（园林）工程")
                    {
                        RenGongFeiShengChan = Convert.ToDecimal(_QingBiaoData.DicData["Rchj"] == "" ? "0.00" : _QingBiaoData.DicData["Rchj"]);
                        FeiYongHeJiShiZheng += RenGongFeiShengChan;
                    }
                    else if (_QingBiaoData.DicData["Hzgclb"] == "二次搬运工程")
                    {
                        // The 二次搬运工程 category reads Hzlsxj rather than Rchj and feeds
                        // RenGongFeiShiZheng, which is the value printed in the second amount
                        // column.
                        RenGongFeiShiZheng = Convert.ToDecimal(_QingBiaoData.DicData["Hzlsxj"] == "" ? "0.00" : _QingBiaoData.DicData["Hzlsxj"]);
                        FeiYongHeJiErCiBanYun += RenGongFeiShiZheng;
                    }
                    else if (_QingBiaoData.DicData["Hzgclb"] == "生成技术措施费")
                    {
                        RenGongFeiErCiBanYun = Convert.ToDecimal(_QingBiaoData.DicData["Rchj"] == "" ? "0.00" : _QingBiaoData.DicData["Rchj"]);
                        FeiYongHeJiShengChan += RenGongFeiErCiBanYun;
                    }
                }
                // First amount column. The other row values are printed only after the ListQtxm
                // and ListCsxm loops have added to them.
                p.AddTableCell(_PdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(RenGongFeiAnZhuang, 2).ToString()), 1, 1, 2, 5, _FontContent);

                // 安全文明施工 entries add their Rchj to the value already taken from ListDwhz. For
                // example, Hzlsxj "120.50" plus one Rchj of "30" gives 150.50 in the second column
                // before formatting. The same 150.50 is added to FeiYongHeJiErCiBanYun.
                foreach (QingBiaoData _QingBiaoData in _Dwgc.ListQtxm)
                {
                    if (_QingBiaoData.DicData["Xmfl"] == "安全文明施工")
                    {
                        RenGongFeiShiZheng += Convert.ToDecimal(_QingBiaoData.DicData["Rchj"] == "" ? "0.00" : _QingBiaoData.DicData["Rchj"]);
                        FeiYongHeJiErCiBanYun += Convert.ToDecimal(_QingBiaoData.DicData["Rchj"] == "" ? "0.00" : _QingBiaoData.DicData["Rchj"]);
                    }
                }
                p.AddTableCell(_PdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(RenGongFeiShiZheng, 2).ToString()), 1, 1, 2, 5, _FontContent);

                // Unlike the other loops, this one tolerates a missing Xmfl key by treating it as
                // empty, so such entries are simply skipped.
                foreach (QingBiaoData _QingBiaoData in _Dwgc.ListCsxm)
                {
                    string type = null;
                    _QingBiaoData.DicData.TryGetValue("Xmfl", out type);
                    if (string.IsNullOrEmpty(type)) type = "";
                    if (type == "二次搬运工程")
                    {
                        RenGongFeiErCiBanYun += Convert.ToDecimal(_QingBiaoData.DicData["Rchj"] == "" ? "0.00" : _QingBiaoData.DicData["Rchj"]);
                        FeiYongHeJiShengChan += Convert.ToDecimal(_QingBiaoData.DicData["Rchj"] == "" ? "0.00" : _QingBiaoData.DicData["Rchj"]);
                    }
                }
                // Third column: the 生成技术措施费 Rchj from ListDwhz plus any 二次搬运工程 Rchj from ListCsxm.
                p.AddTableCell(_PdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(RenGongFeiErCiBanYun, 2).ToString()), 1, 1, 2, 5, _FontContent);

                // The fourth and fifth columns use values set by the ListDwhz loop alone, so they
                // are printed without further adding.
                p.AddTableCell(_PdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(RenGongFeiZhuangShi, 2).ToString()), 1, 1, 2, 5, _FontContent);
                p.AddTableCell(_PdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(RenGongFeiShengChan, 2).ToString()), 1, 1, 2, 5, _FontContent);
                _beginIndex++;
            }

            // The totals row follows the same column order as the data rows. FeiYongHeJiErCiBanYun
            // sums the second column, FeiYongHeJiShengChan the third and FeiYongHeJiShiZheng the
            // fifth. Only the label uses the sum font; the amounts keep the content font.
            if (o.ReportTableSum.IsPrint)
            {
                iTextSharp.text.Font _FontSum = p.CreateFont(o.ReportTableSum.Font, o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
                p.AddTableCell(_PdfPTable, "合计", 1, 2, 1, 5, _FontSum);
                p.AddTableCell(_PdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(FeiYongHeJiAnZhuang, 2).ToString()), 1, 1, 2, 5, _FontContent);
                p.AddTableCell(_PdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(FeiYongHeJiErCiBanYun, 2).ToString()), 1, 1, 2, 5, _FontContent);
                p.AddTableCell(_PdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(FeiYongHeJiShengChan, 2).ToString()), 1, 1, 2, 5, _FontContent);
                p.AddTableCell(_PdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(FeiYongHeJiZhuangShi, 2).ToString()), 1, 1, 2, 5, _FontContent);
                p.AddTableCell(_PdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(FeiYongHeJiShiZheng, 2).ToString()), 1, 1, 2, 5, _FontContent);
            }
            // The chapter gets the table and a page break and is added to the document last. In
            // iTextSharp a chapter is laid out when it is added, so all of its content must be in
            // place by then.
            _Chapter.Add(_PdfPTable);
            _Chapter.NewPage();
            p.PdfDocument.Add(_Chapter);
        }
    }
}

#pragma warning restore
