/*
 * Draws one project seal-use decision form onto a PDF page as absolutely positioned text. It opens
 * a new chapter, then writes every string through the writer's direct content layer inside a
 * single BeginText/EndText block, changing font size for each group of text. Field values are read
 * by key from m.Ztbxx.DicData, and two dates are reformatted. The project name is wrapped into
 * lines of 18 characters. The wrapped line count, q, pushes every later block down by 50 points
 * per line, so the form follows the height of the title.
 */
using System;
using DataBaseInterFace.Model;
using System.Drawing.Imaging;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.CreatePdf;
using ReportModels;


namespace PdfReports
{
    internal partial class PdfReportWriter
    {
        /// <summary>
        /// Only o.ReportChapter is taken from the report entry. Every other value comes from the
        /// model's dictionary. A value that is not numeric or not a date makes the Convert calls
        /// below throw.
        /// </summary>
        public static void WriteReportChapter2(XmData m, ReportEntry o, PdfWriting.PdfReportWriter p)
        {
            // The chapter is added to the document before any direct-content drawing starts.
            p.SetMargin(1);
            Chapter myChapter = p.CreateChapter(o.ReportChapter, true);
            p.PdfDocument.Add(myChapter);
            PdfContentByte cb1 = p.Writer.DirectContent;
            cb1.BeginText();
            cb1.SetFontAndSize(p.LoadBaseFont(), 23);
            string xm_mc = m.Xmxx.Mc;
            string LeiBieMing_ZiMaDuiYingXinXiKu_MC = m.Ztbxx.DicData["LeiBieMing"];
            string ShenPiRen =m.Ztbxx.DicData["ShenPiRen"];
            // The key for this field is produced at run time by
            // Resources.NativeCryptoHelper.DecryptPayloadText instead of being written as a
            // literal.
            string FaWenBianHao = m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(58626)];
            string ShenPiRen_ShenPiYiJian =m.Ztbxx.DicData["ShenPiRen_ShenPiYiJian"];
            string ShenPiRen_ShenPiSiJian =m.Ztbxx.DicData["ShenPiRen_ShenPiSiJian"];
            string ShenPiRen_ZhongDaiChuJueDinYinYing =m.Ztbxx.DicData["ShenPiRen_ZhongDaiChuJueDinYinYing"];
            string ShouLiRen_ZhiHanThiJian =m.Ztbxx.DicData["ShouLiRen_ZhiHanThiJian"];
            string BanJieRen_ZhiHanHuiFuRiQi =m.Ztbxx.DicData["BanJieRen_ZhiHanHuiFuRiQi"];
            // An empty string skips conversion and is later printed as a bare label. The "M" and
            // "d" format specifiers do not zero-pad, so single-digit months and days print as one
            // digit.
            if (ShouLiRen_ZhiHanThiJian != "")
            {
                ShouLiRen_ZhiHanThiJian = System.Convert.ToDateTime(ShouLiRen_ZhiHanThiJian).ToString("yyyy年M月d日");
            }
            string ShouLiRen_ZhiHanThiJian1 = m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(58606)];
            if (ShouLiRen_ZhiHanThiJian1 != "")
            {
                ShouLiRen_ZhiHanThiJian1 = System.Convert.ToDateTime(ShouLiRen_ZhiHanThiJian1).ToString("yyyy年M月d日");
            }
            cb1.SetFontAndSize(p.LoadBaseFont(), 17);
            string s = xm_mc;
            int fixLenth = 18;
            // Ceiling division: a 40-character name gives 40 % 18 = 4, so LL = 40 / 18 + 1 = 3
            // lines. An empty name gives LL = 0, the loop never runs, and q stays 0.
            int LL = s.Length % fixLenth == 0 ? s.Length / fixLenth : s.Length / fixLenth + 1;//一行18个字
            // The underline under each title line is 36 underscores, twice the line length.
            string line_next = "".PadLeft(fixLenth * 2, '_');
            // q is declared outside the loop so that it still holds LL afterwards. All later y
            // positions subtract q * 50 from it.
            int q = 0;
            for (q = 0; q < LL; q++)
            {
                string xmmc_txt = "";
                // The last line takes the remainder, or a full 18 characters when the length
                // divides evenly. For the 40-character case that is 4 characters. Only the last
                // underline is wrapped in 《》, and since line_next is changed only here, earlier
                // lines keep the plain underline.
                if (q == LL - 1)
                {
                    xmmc_txt = s.Substring(q * fixLenth, (s.Length % fixLenth != 0 ? s.Length % fixLenth : fixLenth));
                    line_next = "《" + line_next + "》";
                }
                else
                {
                    xmmc_txt = s.Substring(q * fixLenth, fixLenth);
                }
                // For q = 0, 1, 2 the text sits at y = 762, 712, 662. The underline is drawn 2
                // points lower on each row. Both are centred 18 points right of the page centre.
                cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_CENTER, text: xmmc_txt, x: p.PdfDocument.PageSize.Width / 2 + 18, y: 782 - q * 50 - 20, rotation: 0);
                cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_CENTER, text: line_next, x: p.PdfDocument.PageSize.Width / 2 + 18, y: 780 - q * 50 - 20, rotation: 0);
            }
            cb1.SetFontAndSize(p.LoadBaseFont(), 21);
            // The heading sits 50 points below the last title row's slot. With LL = 3 it lands at
            // 730 - 150 = 580.
            cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_CENTER, text: "投资项目用印决定", x: p.PdfDocument.PageSize.Width / 2 + 18, y: 730 - q * 50, rotation: 0);

            cb1.SetFontAndSize(p.LoadBaseFont(), 12);
            cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_CENTER, text: "发文编号", x: p.PdfDocument.PageSize.Width / 2 - 7, y: 670 - q * 50, rotation: 0);
            cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_CENTER, text: ShenPiRen, x: p.PdfDocument.PageSize.Width / 2 + 18, y: 670 - q * 50, rotation: 0);
            cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_CENTER, text: "电脑流水号", x: p.PdfDocument.PageSize.Width / 2 + 3, y: 640 - q * 50, rotation: 0);
            // ShenPiRen is parsed as a decimal and formatted by WriteCommon.MoneyChange. Output
            // longer than 15 characters is split: the first 15 go at 640 and the rest 28 points
            // lower at 612, with "号" added at 610 in the same column.
            string moneyChange = WriteCommon.MoneyChange(Convert.ToDecimal(ShenPiRen));
            if (moneyChange.Length <= 15)
            {
                cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_CENTER, text: moneyChange, x: p.PdfDocument.PageSize.Width / 2 + 43, y: 640 - q * 50, rotation: 0);
            }
            else
            {
                cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_CENTER, text: moneyChange.Substring(0, 15), x: p.PdfDocument.PageSize.Width / 2 + 43, y: 640 - q * 50, rotation: 0);
                cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_CENTER, text: moneyChange.Substring(15), x: p.PdfDocument.PageSize.Width / 2 + 43, y: 612 - q * 50, rotation: 0);

                cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_CENTER, text: "号", x: p.PdfDocument.PageSize.Width / 2 + 43, y: 610 - q * 50, rotation: 0);
            }
            cb1.SetFontAndSize(p.LoadBaseFont(), 16);


            cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "文件类型：", x: p.PdfDocument.PageSize.Left + 30, y: 520 - q * 50, rotation: 0);
            // Values of up to 10 characters print on one line at 522. Longer ones start 20 points
            // higher, at 542, and continue at 522. A 14-character value prints as 10 characters,
            // then 4.
            if (LeiBieMing_ZiMaDuiYingXinXiKu_MC.Length <= 10)
            {
                cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: LeiBieMing_ZiMaDuiYingXinXiKu_MC, x: p.PdfDocument.PageSize.Left + 110, y: 522 - q * 50, rotation: 0);
            }
            else
            {
                cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: LeiBieMing_ZiMaDuiYingXinXiKu_MC.Substring(0, 10), x: p.PdfDocument.PageSize.Left + 110, y: 542 - q * 50, rotation: 0);
                cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: LeiBieMing_ZiMaDuiYingXinXiKu_MC.Substring(10), x: p.PdfDocument.PageSize.Left + 110, y: 522 - q * 50, rotation: 0);
            }

            cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "发文编号：", x: p.PdfDocument.PageSize.Left + 300, y: 520 - q * 50, rotation: 0);
            // Same two-line rule as the type name, using the right-hand column at x offset 398.
            if (FaWenBianHao.Length <= 10)
            {
                cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: FaWenBianHao, x: p.PdfDocument.PageSize.Left + 398, y: 522 - q * 50, rotation: 0);
            }
            else
            {
                cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: FaWenBianHao.Substring(0, 10), x: p.PdfDocument.PageSize.Left + 398, y: 542 - q * 50, rotation: 0);
                cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: FaWenBianHao.Substring(10), x: p.PdfDocument.PageSize.Left + 398, y: 522 - q * 50, rotation: 0);
            }


            cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "印件数量：", x: p.PdfDocument.PageSize.Left + 30, y: 440 - q * 50, rotation: 0);
            cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "经办人：", x: p.PdfDocument.PageSize.Left + 30, y: 420 - q * 50, rotation: 0);
            // Values are drawn 2 points above their labels (422 against 420), a pattern repeated
            // for the other filled fields.
            cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: ShenPiRen_ShenPiYiJian, x: p.PdfDocument.PageSize.Left + 125, y: 422 - q * 50, rotation: 0);

            cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "印件数量：", x: p.PdfDocument.PageSize.Left + 300, y: 440 - q * 50, rotation: 0);
            cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "经办人：", x: p.PdfDocument.PageSize.Left + 300, y: 420 - q * 50, rotation: 0);
            cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: ShenPiRen_ShenPiSiJian, x: p.PdfDocument.PageSize.Left + 398, y: 422 - q * 50, rotation: 0);

            cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "印件名称：", x: p.PdfDocument.PageSize.Left + 30, y: 320 - q * 50, rotation: 0);
            cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: ShenPiRen_ZhongDaiChuJueDinYinYing, x: p.PdfDocument.PageSize.Left + 125, y: 322 - q * 50, rotation: 0);
            cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "抄送部门", x: p.PdfDocument.PageSize.Left + 300, y: 320 - q * 50, rotation: 0);
            cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: BanJieRen_ZhiHanHuiFuRiQi, x: p.PdfDocument.PageSize.Left + 393, y: 322 - q * 50, rotation: 0);

            // A date left empty by the earlier check prints the label alone. Otherwise the
            // formatted date is appended to it.
            if (ShouLiRen_ZhiHanThiJian.Length == 0)
            {
                cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "发文时间：", x: p.PdfDocument.PageSize.Left + 30, y: 220 - q * 50, rotation: 0);
            }
            else
            {
                cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "发文时间：" + ShouLiRen_ZhiHanThiJian, x: p.PdfDocument.PageSize.Left + 30, y: 220 - q * 50, rotation: 0);
            }
            // The second date uses the same rule in the right-hand column.
            if (ShouLiRen_ZhiHanThiJian1.Length == 0)
            {
                cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "办结时间：", x: p.PdfDocument.PageSize.Left + 300, y: 220 - q * 50, rotation: 0);
            }
            else
            {
                cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "办结时间：" + ShouLiRen_ZhiHanThiJian1, x: p.PdfDocument.PageSize.Left + 300, y: 220 - q * 50, rotation: 0);
            }

            // Fixed captions use a 10-point font. They share the same q offset, so they stay
            // aligned with their field blocks.
            cb1.SetFontAndSize(p.LoadBaseFont(), 10);
            cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "承 办处 室", x: p.PdfDocument.PageSize.Left + 172, y: 510 - q * 50, rotation: 0);
            cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "董事 长", x: p.PdfDocument.PageSize.Left + 440, y: 510 - q * 50, rotation: 0);

            cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "打印室", x: p.PdfDocument.PageSize.Left + 172, y: 410 - q * 50, rotation: 0);
            cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "打印室", x: p.PdfDocument.PageSize.Left + 440, y: 410 - q * 50, rotation: 0);
            cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "管理评审委员会", x: p.PdfDocument.PageSize.Left + 138, y: 310 - q * 50, rotation: 0);
            cb1.ShowTextAligned(alignment: PdfContentByte.ALIGN_LEFT, text: "战略决策委员会", x: p.PdfDocument.PageSize.Left + 410, y: 310 - q * 50, rotation: 0);
            // This closes the text block opened after the chapter was added. Every ShowTextAligned
            // call above must sit between BeginText and EndText.
            cb1.EndText();
        }
    }
}
