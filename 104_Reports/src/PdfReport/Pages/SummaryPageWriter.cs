/*
 * Draws two cover-style pages by placing text at absolute coordinates on the writer's direct
 * content instead of flowing it through the document. Each method creates and adds a chapter,
 * opens a text block, and alternates labels with values read from s.GCloud.PBProj.BaseInfo by key.
 * It then closes the block and starts a new page. Long values are split into several lines at
 * fixed character counts. In WriteSummaryPage the y positions are fixed. In WriteContractPage they
 * are measured down from the page height and shifted by extra name lines. WriteContractPage also
 * stores one value into the shared cache.
 */
using System;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReport.Pages
{
    class SummaryPageWriter
    {

        /// <summary>
        /// 封面
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteSummaryPage(PDFGenerate o, ElvaLio.GlobalCache s)
        {
            string pbID = string.Empty;
            Chapter ChapterFengmian = o.CreateChapter("封面");
            o.AddInChapter(ChapterFengmian, true);
            // Every ShowTextAligned call must sit between BeginText and EndText, because PDF text
            // operators are only valid inside a text object.
            PdfContentByte pdfContentByte = o.Pdfwriter.DirectContent;
            pdfContentByte.BeginText();
            pdfContentByte.SetFontAndSize(o.SetBaseFont(), 26);
            // The x value is the page centre plus 18. The y value is in points measured up from
            // the bottom of the page.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "工作量清单询价投标报价书", o.GetPageSize().Width / 2 + 18, 730, 0);
            pdfContentByte.SetFontAndSize(o.SetBaseFont(), 16);
            string sText = s.GCloud.PBProj.BaseInfo("xmmc");
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "项目名称: ", o.GetPageSize().Width / 2, 610, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sText, o.GetPageSize().Width / 2 + 18, 612, 0);
            sText = s.GCloud.PBProj.BaseInfo("xmbm");
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "项目编号: ", o.GetPageSize().Width / 2, 575, 0);
            if (sText.Length > 17)
            {
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sText.Substring(0, 17), o.GetPageSize().Width / 2 + 60, 577, 0);
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sText.Substring(17), o.GetPageSize().Width / 2 + 60, 557, 0);
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "标段编号: ", o.GetPageSize().Width / 2, 555, 0);
            }
            else
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sText, o.GetPageSize().Width / 2 + 60, 577, 0);



            sText = s.GCloud.PBProj.BaseInfo("bdmc");
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "标段名称: ", o.GetPageSize().Width / 2, 500, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sText, o.GetPageSize().Width / 2 + 28, 502, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "标段编码: ", o.GetPageSize().Width / 2, 465, 0);
            // The amount in words comes from the "bdmc" value read just above, and is left
            // blank if that text is empty or not numeric.
            decimal dAmount;
            string dxxx = decimal.TryParse(sText, out dAmount) ? PDFCommon.MoneyChange(dAmount) : string.Empty;
            // The same 17-character split is applied to the converted amount, with its second line
            // placed at y 447.
            if (dxxx.Length > 17)
            {
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, dxxx.Substring(0, 17), o.GetPageSize().Width / 2 + 60, 467, 0);
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, dxxx.Substring(17), o.GetPageSize().Width / 2 + 60, 447, 0);
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "标段编号: ", o.GetPageSize().Width / 2, 445, 0);
            }
            else
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, dxxx, o.GetPageSize().Width / 2 + 60, 467, 0);

            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "投标人: ", o.GetPageSize().Width / 2, 340, 0);
            sText = s.GCloud.PBProj.BaseInfo("qdbm");
            // Values up to 20 characters stay on one line. Longer ones break after character 13,
            // so a 25-character value prints as 13 characters at y 340 and 12 at y 320.
            if (sText.Length <= 20)
            {
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sText, o.GetPageSize().Width / 2 + 43, 340, 0);
            }
            else
            {
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sText.Substring(0, 13), o.GetPageSize().Width / 2 + 43, 340, 0);
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sText.Substring(13), o.GetPageSize().Width / 2 + 43, 320, 0);
            }
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "(投标人名称及法人章)", o.GetPageSize().Width / 2 + 16, 290, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "", o.GetPageSize().Width / 2 + 18, 292, 0);
            sText = s.GCloud.PBProj.BaseInfo("zbdw");
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "招标单位: ", o.GetPageSize().Width / 2 + 10, 232, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sText, o.GetPageSize().Width / 2 + 18, 234, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "(招标人名称)", o.GetPageSize().Width / 2 + 18, 215, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "招标人: ", o.GetPageSize().Width / 2 + 10, 170, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "", o.GetPageSize().Width / 2 + 18, 172, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "(招标人名称)", o.GetPageSize().Width / 2 + 18, 152, 0);

            // This is left-aligned from the page's left edge, unlike the centred text above.
            string version = "云e清单  V";
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, version, o.GetPageSize().Left + 87, 112, 0);

            // EndText closes the text object before the page break, so no text operators remain
            // open across pages.
            pdfContentByte.EndText();
            o.NewPage();
        }

        /// <summary>
        /// 投标报价汇总表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteContractPage(PDFGenerate o, ElvaLio.GlobalCache s)
        {
            string pbID = string.Empty;
            Chapter ChapterFengmian = o.CreateChapter("封面");
            o.AddInChapter(ChapterFengmian, true);
            //投标时间
            string sTBSJ = "";

            PdfContentByte pdfContentByte = o.Pdfwriter.DirectContent;
            pdfContentByte.BeginText();
            pdfContentByte.SetFontAndSize(o.SetBaseFont(), 26);
            // Subtracting offsets from the page height keeps the layout anchored to the top edge
            // whatever the page size is.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工作量清单询价投标报价汇总表", o.GetPageSize().Width / 2 - 50, o.GetPageSize().Height - 50, 0);
            pdfContentByte.SetFontAndSize(o.SetBaseFont(), 16);
            string sText = s.GCloud.PBProj.BaseInfo("xmmc");
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "注意:名称栏填写项目名称+标段的全称", 50, o.GetPageSize().Height - 130, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText, 180, o.GetPageSize().Height - 127, 0);
            // Writing into s.strXMMC changes the shared cache, so any code that reads it afterward
            // sees this BaseInfo value.
            s.strXMMC = s.GCloud.PBProj.BaseInfo("xmbm");
            sText = s.strXMMC;
            int juli = 0;
            // Below 25 characters the value stays on one line and juli stays 0. From 25 to 49
            // characters it splits into two halves and juli becomes 20. From 50 up it splits into
            // thirds and juli becomes 40. juli then pushes the following lines down by that many
            // points.
            if (sText.Length < 25)
            {
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "名称: ", 50, o.GetPageSize().Height - 160, 0);
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText, 130, o.GetPageSize().Height - 158, 0);
            }
            else if (sText.Length < 50)
            {
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "名称: ", 50, o.GetPageSize().Height - 160, 0);
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText.Substring(0, sText.Length / 2), 130, o.GetPageSize().Height - 158, 0);

                juli = 20;
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "    ", 50, o.GetPageSize().Height - 160 - juli, 0);
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText.Substring(sText.Length / 2), 130, o.GetPageSize().Height - 158 - juli, 0);
            }
            else
            {
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "名称: ", 50, o.GetPageSize().Height - 160, 0);
                // Integer division sets the cut points. For 50 characters the pieces are [0,16),
                // [16,32) and [32,50), so the last piece takes the remainder.
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText.Substring(0, sText.Length / 3), 130, o.GetPageSize().Height - 158, 0);

                juli = 20;
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "    ", 50, o.GetPageSize().Height - 160 - juli, 0);
                // The two-argument Substring takes exactly Length/3 characters, starting where the
                // first piece ended.
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText.Substring(sText.Length / 3, sText.Length / 3), 130, o.GetPageSize().Height - 158 - juli, 0);

                juli += 20;
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "    ", 50, o.GetPageSize().Height - 160 - juli, 0);
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText.Substring((sText.Length / 3) * 2), 130, o.GetPageSize().Height - 158 - juli, 0);
            }
            sText = s.GCloud.PBProj.BaseInfo("bdmc");
            // juli is subtracted here so the code and total lines sit below however many name
            // lines were drawn.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目编码: ", 50, o.GetPageSize().Height - 190 - juli, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText.ToString(), 180, o.GetPageSize().Height - 188 - juli, 0);
            //投标内容
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标总价: ", 50, o.GetPageSize().Height - 210 - juli, 0);
            // The total is left blank when the "bdmc" value is empty or not numeric.
            decimal qAmount;
            string qbzj = decimal.TryParse(sText, out qAmount) ? PDFCommon.MoneyChange(qAmount) : string.Empty;
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, qbzj, 180, o.GetPageSize().Height - 208 - juli, 0);
            // These later lines ignore juli. At most the total line reaches Height - 250 (210 +
            // 40), which is still above this line at Height - 330.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人: ", 50, o.GetPageSize().Height - 330, 0);
            sText = s.GCloud.PBProj.BaseInfo("qdbm");
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText, 180, o.GetPageSize().Height - 328, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标日期: ", 50, o.GetPageSize().Height - 410, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", 180, o.GetPageSize().Height - 408, 0);
            string TBSJ = "投标日期: " + sTBSJ;
            // The full label and value string is drawn at x 55, a little right of the labels above
            // it at x 50.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TBSJ, 55, o.GetPageSize().Height - 488, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价文件编号:", 55, o.GetPageSize().Height - 490, 0);

            pdfContentByte.EndText();
            PDFGenerate.Instance.NewPage();

        }
    }
}
