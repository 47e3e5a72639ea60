/*
 * Builds two bid-opening summary tables into PDF chapters. One has six columns and splits each
 * bidder's quote into a net amount, safety fee, 规费 and subtotal. The other has three columns and
 * shows one net quote per bidder. Each public writer titles a chapter, calls its header helper to
 * start the table, then adds cells one after another through the PDFGenerate object, which carries
 * the current font and table between calls. Bidder rows come from the CollectTable data table, and
 * each amount is looked up in the GlobalCache by a key made from a row value plus a fee suffix.
 */
using System;
using System.Data;
using System.Drawing;

using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;

using Alvorio.ZTB.Core;
using ElvaLio;

/// <summary>
/// Holds no state of its own; both writers are static and work only through the PDFGenerate and
/// GlobalCache passed in.
/// </summary>
internal class SettlementPdfReport
{
    /// <summary>
    /// 开标一览表（非最低价）
    /// </summary>
    /// <param name="o"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static PdfPTable CreateDetailedHeaderTable(PDFGenerate o)
    {

        // Sets the bold header font before any header cell is made, and that font stays set on o
        // after return, so callers must reset it. Cells added through o fill the six-column table
        // row by row, so every later row must add exactly six cells or the whole layout shifts.
        o.SetFont("宋体", 9f, iTextSharp.text.Font.BOLD);
        float[] widths = { 1f, 5f, 2f, 3f, 3f, 3f };//各列的相对宽度
        PdfPTable datatable = o.CreatePDFTable(6, widths);
        datatable.HeaderRows = 1;

        o.AddToCell2("序号");
        o.AddToCell2("投标人");
        o.AddToCell2("工期（天）");

        // The three plain captions above plus this three-column nested block, added with arguments
        // 1 and 3, make up the six header columns; its first cell, also made with 1 and 3, sits
        // above the three sub-captions.
        widths = new[] { 1f, 1f, 1f };

        PdfPTable nesttable = o.CreatePDFTable(widths);
        nesttable.AddCell(o.CreateCell2("投标报价", 1, 3));
        nesttable.AddCell(o.CreateCell2("投标报价"));
        nesttable.AddCell(o.CreateCell2("企业补扣／代缴款"));
        nesttable.AddCell(o.CreateCell2("小计（元）"));

        o.AddToCell2(nesttable, 1, 3);



        return datatable;
    }
    /// <summary>
    /// Writes the six-column table: a title and project name, a fixed first row, one row per bidder
    /// in CollectTable order, then fixed footer rows and a grand total. sort numbers bidders from
    /// 1. sum1 holds only the current bidder's quote, while sum2, sum3 and sum4 accumulate quotes,
    /// safety fees and 规费 across bidders for the last row.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WriteDetailedReport(PDFGenerate o, GlobalCache s)
    {
        string BulletinName;
        int sort = 1;
        double sum1 = 0.0;
        double sum2 = 0.0;
        double sum3 = 0.0;
        double sum4 = 0.0;
        Chapter foonote = o.CreateChapter("开标一览表（非最低价）");
        o.SetFont("宋体", 18f, iTextSharp.text.Font.BOLD);
        o.AddInChapter(o.CreateParagraph(1, "开标一览表（非最低价）"), foonote);
        o.SetFont("宋体", 9f);
        Phrase phrase1 = o.CreatePhrase("项目名称：");//创建一个新的Phrase
        Chunk C1 = o.CreateChunk(CacheQuery.GetCurrentSegmentValue(s, "工程名称"));
        o.AddInChapter(o.AddChunk(phrase1, C1), foonote);
        PdfPTable datatable = CreateDetailedHeaderTable(o);
        // The header helper leaves the bold font set, so the regular body font is restored before
        // any data cell is created.
        o.SetFont("宋体", 9f);
        DataTable dt = CacheQuery.GetFileDataTable(s, "CollectTable");
        // A fixed six-cell row with number 1 and the service name comes before the bidder rows.
        o.AddToCell2("1");
        o.AddToCell2_Left("应急抢修服务费", 1, 1);
        o.AddToCell2("");
        o.AddToCell2("");
        o.AddToCell2("");
        o.AddToCell2("");
        // If CollectTable has no rows, all sums stay at zero and only the fixed rows are printed.
        foreach (DataRow dr in dt.Rows)
        {
            BulletinName = dr["开标记录表.单位名称"].ToString();

            // The row's 应急抢修服务费 value is used as a key prefix, so a value X reads key X_报价清单. An
            // empty cache value is read as 0.0, but any other text that is not a number in the
            // current culture makes double.Parse throw and stops the report.
            sum1 = double.Parse(CacheQuery.GetCurrentSegmentValue(s,dr["应急抢修服务费"].ToString()+"_报价清单") == "" ? "0.0" : CacheQuery.GetCurrentSegmentValue(s, dr["应急抢修服务费"].ToString()+"_报价清单").ToString());
            sum2 = sum2 + sum1;
            double SpSpecailVal = 0.0; string SpSpecailValStr = CacheQuery.GetCurrentSegmentValue(s, dr["应急抢修服务费"].ToString() + "_安全生产文明施工措施费"); SpSpecailVal = double.Parse(SpSpecailValStr == "" ? "0.0" : SpSpecailValStr);
            double FillWork = 0.0; string FillworkStr = CacheQuery.GetCurrentSegmentValue(s, dr["应急抢修服务费"].ToString() + "_规费"); FillWork = double.Parse(FillworkStr == "" ? "0.0" : FillworkStr);
            sum3 = sum3 + SpSpecailVal;
            sum4 = sum4 + FillWork;
            double TaxVal = 0.0; string TaxValStr = CacheQuery.GetCurrentSegmentValue(s, dr["应急抢修服务费"].ToString() + "_税金"); TaxVal = double.Parse(TaxValStr == "" ? "0.0" : TaxValStr);
            double OtherVal = 0.0; string OtherValStr = CacheQuery.GetCurrentSegmentValue(s, dr["应急抢修服务费"].ToString() + "_其它费用"); OtherVal = double.Parse(OtherValStr == "" ? "0.0" : OtherValStr);
            // The net amount removes all four fees from the quote: a quote of 1000 with safety fee
            // 30, 规费 50, tax 90 and other costs 10 gives 1000 − 30 − 50 − 90 − 10 = 820. It is
            // printed without the two-place rounding applied to the other columns.
            double ApNm = sum1 - SpSpecailVal - FillWork - TaxVal - OtherVal;
            // The subtotal takes the quoted total and subtracts 规费 and the safety fee. With the
            // numbers above, 1000 − 30 − 50 = 920.
            double CopApAp = sum1 - FillWork - SpSpecailVal;
            // Exactly six cells per bidder keep each row aligned with the six header columns.
            o.AddToCell2(sort.ToString());
            o.AddToCell2_Left(BulletinName, 1, 1);
            o.AddToCell2_Right(PDFGenerate.ConvertJE(ApNm.ToString()), 1, 1);
            // Math.Round with AwayFromZero moves halves away from zero, so 0.125 becomes 0.13
            // rather than the default banker's 0.12.
            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(SpSpecailVal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(FillWork, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(CopApAp, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            sort++;
        }
        // The footer rows read fixed keys under 应急抢修服务费 rather than per-bidder keys, and each
        // amount row shows its value in both the third and sixth columns.
        double Ft1007Value = 0.0;  string Ft1007ValueStr = CacheQuery.GetCurrentSegmentValue(s, "应急抢修服务费_安全生产文明施工措施费");
        Ft1007Value = double.Parse(Ft1007ValueStr == "" ? "0.0" : Ft1007ValueStr); o.AddToCell2("");
        o.AddToCell2_Left("合计", 1, 1);
        o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Ft1007Value, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        o.AddToCell2("");
        o.AddToCell2("");
        o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Ft1007Value, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        // The row numbered 2 carries only its caption, and all its amount cells are empty.
        o.AddToCell2("2");
        o.AddToCell2_Left("结算单价优惠系数", 1, 1);
        o.AddToCell2_Right("", 1, 1);
        o.AddToCell2("");
        o.AddToCell2("");
        o.AddToCell2("");
        double Ft1001Value = 0.0;  string Ft1001ValueStr = CacheQuery.GetCurrentSegmentValue(s, "应急抢修服务费_规费");
        Ft1001Value = double.Parse(Ft1001ValueStr == "" ? "0.0" : Ft1001ValueStr); o.AddToCell2("");
        o.AddToCell2_Left("规费", 1, 1);
        o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Ft1001Value, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        o.AddToCell2("");
        o.AddToCell2("");
        o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Ft1001Value, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        double Ft1002Value = 0.0;  string Ft1002ValueStr = CacheQuery.GetCurrentSegmentValue(s, "应急抢修服务费_税金");
        Ft1002Value = double.Parse(Ft1002ValueStr == "" ? "0.0" : Ft1002ValueStr); o.AddToCell2("");
        o.AddToCell2_Left("税金", 1, 1);
        o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Ft1002Value, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        o.AddToCell2("");
        o.AddToCell2("");
        o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Ft1002Value, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        double Ft1017Value = 0.0;  string Ft1017ValueStr = CacheQuery.GetCurrentSegmentValue(s, "应急抢修服务费_其它费用");
        Ft1017Value = double.Parse(Ft1017ValueStr == "" ? "0.0" : Ft1017ValueStr); o.AddToCell2("");
        o.AddToCell2_Left("其它费用", 1, 1);
        o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Ft1017Value, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        o.AddToCell2("");
        o.AddToCell2("");
        o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Ft1017Value, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        // The grand subtotal equals the sum of the per-bidder subtotals. For example, bidders at
        // 1000/30/50 and 2000/60/100 give 3000 − 90 − 150 = 2760, the same as 920 + 1840. The
        // third column of this row shows the sum of raw quotes, not of the net amounts.
        double CompuSum = sum2 - sum3 - sum4;
        o.AddToCell2("");
        o.AddToCell2_Left("合计", 1, 1);
        o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(CompuSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        // The table is attached to the chapter only after its last cell is added, and the chapter
        // goes to the document last.
        o.AddInChapter(datatable, foonote);
        o.AddInChapter(foonote, true);
    }
    /// <summary>
    /// 开标一览表（最低价）
    /// </summary>
    /// <param name="o"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static PdfPTable CreateSummaryHeaderTable(PDFGenerate o)
    {

        // Relative widths 2:5:3 give the bidder column half the table width. Every later row must
        // add exactly three cells to stay aligned.
        o.SetFont("宋体", 10f, iTextSharp.text.Font.BOLD);
        float[] widths = { 2f, 5f, 3f };//各列的相对宽度
        PdfPTable datatable = o.CreatePDFTable(3, widths);
        datatable.HeaderRows = 1;

        o.AddToCell2("序号");
        o.AddToCell2("投标人");
        o.AddToCell2("投标报价（元）");
        return datatable;
    }
    /// <summary>
    /// Writes the three-column table with one net quote per bidder. It uses the same fixed rows as
    /// the detailed report, but with a single amount column. sum2 gathers the raw quotes across
    /// bidders for the closing total.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WriteSummaryReport(PDFGenerate o, GlobalCache s)
    {
        string BulletinName;
        int sort = 1;
        double sum1 = 0.0;
        double sum2 = 0.0;
        Chapter foonote = o.CreateChapter("开标一览表（最低价）");
        o.SetFont("宋体", 16f, iTextSharp.text.Font.BOLD);
        o.AddInChapter(o.CreateParagraph(1, "开标一览表（最低价）"), foonote);
        // The label is bold and the project name regular because each is created right after its
        // own SetFont call.
        o.SetFont("宋体", 12f, iTextSharp.text.Font.BOLD);
        Phrase phrase1 = o.CreatePhrase("项目名称：");//创建一个新的Phrase
        o.SetFont("宋体", 12.0f);
        Chunk C1 = o.CreateChunk(CacheQuery.GetCurrentSegmentValue(s,"工程名称"));
        o.AddInChapter(o.AddChunk(phrase1, C1), foonote);
        PdfPTable datatable = CreateSummaryHeaderTable(o);
        // Restores the regular body font, since the header helper left it bold.
        o.SetFont("宋体", 10f);
        DataTable dt = CacheQuery.GetFileDataTable(s, "CollectTable");
        o.AddToCell2("1");
        o.AddToCell2_Left("应急抢修服务费", 1, 1);
        o.AddToCell2("");
        foreach (DataRow dr in dt.Rows)
        {
            BulletinName = dr["开标记录表.单位名称"].ToString();

            sum1 = double.Parse(CacheQuery.GetCurrentSegmentValue(s,dr["应急抢修服务费"].ToString()+"_报价清单") == "" ? "0.0" : CacheQuery.GetCurrentSegmentValue(s, dr["应急抢修服务费"].ToString() + "_报价清单").ToString());
            sum2 += sum1;
            double Ft1001Value = 0.0;
            string Ft1001ValueStr = CacheQuery.GetCurrentSegmentValue(s, dr["应急抢修服务费"].ToString() + "_规费");
            Ft1001Value = double.Parse(Ft1001ValueStr == "" ? "0.0" : Ft1001ValueStr);
            double Ft1002Value = 0.0;
            string Ft1002ValueStr = CacheQuery.GetCurrentSegmentValue(s, dr["应急抢修服务费"].ToString() + "_税金");
            Ft1002Value = double.Parse(Ft1002ValueStr == "" ? "0.0" : Ft1002ValueStr);
            double Ft1007Value = 0.0;
            string Ft1007ValueStr = CacheQuery.GetCurrentSegmentValue(s, dr["应急抢修服务费"].ToString() + "_安全生产文明施工措施费");
            Ft1007Value = double.Parse(Ft1007ValueStr == "" ? "0.0" : Ft1007ValueStr);
            double Ft1017Value = 0.0;
            string Ft1017ValueStr = CacheQuery.GetCurrentSegmentValue(s, dr["应急抢修服务费"].ToString() + "_其它费用");
            Ft1017Value = double.Parse(Ft1017ValueStr == "" ? "0.0" : Ft1017ValueStr);
            // Same net amount as the detailed report: a quote of 1000 with 规费 50, tax 90, safety
            // fee 30 and other costs 10 gives 820.
            double ApNm = sum1 - Ft1001Value - Ft1002Value - Ft1007Value - Ft1017Value;
            o.AddToCell2(sort.ToString());
            o.AddToCell2_Left(BulletinName, 1, 1);
            o.AddToCell2_Right(PDFGenerate.ConvertJE(ApNm.ToString()), 1, 1);
            sort++;
        }
        double Ft1007Value1 = 0.0;
        string Ft1007ValueStr1 = CacheQuery.GetCurrentSegmentValue(s, "应急抢修服务费_安全生产文明施工措施费");
        Ft1007Value1 = double.Parse(Ft1007ValueStr1 == "" ? "0.0" : Ft1007ValueStr1);
        // Each footer row adds exactly three cells, reading the fixed 应急抢修服务费 keys with the same
        // empty-as-zero parsing.
        o.AddToCell2("");
        o.AddToCell2_Left("合计", 1, 1);
        o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Ft1007Value1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        o.AddToCell2("2");
        o.AddToCell2_Left("结算单价优惠系数", 1, 1);
        o.AddToCell2("");
        double Ft1001Value1 = 0.0;
        string Ft1001ValueStr1 = CacheQuery.GetCurrentSegmentValue(s, "应急抢修服务费_规费");
        Ft1001Value1 = double.Parse(Ft1001ValueStr1 == "" ? "0.0" : Ft1001ValueStr1);
        o.AddToCell2("");
        o.AddToCell2_Left("规费", 1, 1);
        o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Ft1001Value1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        double Ft1002Value1 = 0.0;
        string Ft1002ValueStr1 = CacheQuery.GetCurrentSegmentValue(s, "应急抢修服务费_税金");
        Ft1002Value1 = double.Parse(Ft1002ValueStr1 == "" ? "0.0" : Ft1002ValueStr1);
        o.AddToCell2("");
        o.AddToCell2_Left("税金", 1, 1);
        o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Ft1002Value1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        double Ft1017Value1 = 0.0;
        string Ft1017ValueStr1 = CacheQuery.GetCurrentSegmentValue(s, "应急抢修服务费_其它费用");
        Ft1017Value1 = double.Parse(Ft1017ValueStr1 == "" ? "0.0" : Ft1017ValueStr1);
        o.AddToCell2("");
        o.AddToCell2_Left("其它费用", 1, 1);
        o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Ft1017Value1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        o.AddToCell2("");
        o.AddToCell2_Left("合计", 1, 1);
        // The closing total shows the sum of raw quotes, not of the net amounts above: two bidders
        // quoting 1000 and 2000 give 3000.
        o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        o.AddInChapter(datatable, foonote);
        o.AddInChapter(foonote, true);
    }
}
