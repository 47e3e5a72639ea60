/*
 * Draws a fixed-layout cover page into a PDF from values stored in the row of TBDUOS_MDB whose
 * IA_ID is 0. WriteCover first registers a chapter with the generator, then writes every label and
 * value straight onto the writer's direct content at absolute coordinates between one
 * BeginText/EndText pair, and finally starts a new page. Each value comes from its own
 * DataAccess.DataQuery.GetString call against globalCache. The project name is also stored on
 * globalCache.strXMMC, so the cache is written as well as read.
 */
using System;
using System.Data;
using System.Text;
using Alvorio.ZTB.Core;

namespace App.Reports2
{
    public class tCover_mdb
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]  public static void   WriteCover(PDFGenerate pdfGenerate,PdfWriterDialog.GlobalCache globalCache)
        {
            string Qdsj = string.Empty;
            // The chapter is created and added to the document before any drawing; the
            // direct-content text that follows is placed by coordinates, not by chapter flow.
            iTextSharp.text.Chapter chapter1 = pdfGenerate.CreateChapter("封面信息");
            pdfGenerate.AddInChapter(chapter1, true);

            string Qdsj_temp =  "";
            // PDF coordinates start at the bottom-left, so every "Height - n" below places text n
            // points down from the top edge.
            iTextSharp.text.pdf.PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            // All ShowTextAligned calls must stay between this BeginText and the EndText near the
            // end of the method.
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "报价签署函（原件）", pdfGenerate.GetPageSize().Width / 2 - 50, pdfGenerate.GetPageSize().Height - 50, 0);
           
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            // projectcode is reused further down for the amount and then for its converted form,
            // so it holds different values over the method.
            string projectcode = DataAccess.DataQuery.GetString(globalCache, "select tpd.V_6_电话 from TBDUOS_MDB tpd where tpd.IA_ID = 0");
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "项目编号：", 50, pdfGenerate.GetPageSize().Height - 130, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, projectcode, 180, pdfGenerate.GetPageSize().Height - 127, 0);
            globalCache.strXMMC = DataAccess.DataQuery.GetString(globalCache, "select Remark from TBDUOS_MDB where IA_ID='0'");
            string projectname = globalCache.strXMMC;
            // mark is the extra drop caused by wrapping the name (0, 20 or 40 points); only the
            // name and amount rows subtract it, and the rows from the bidder label down use fixed
            // offsets.
            int mark = 0;
            // Under 25 characters prints on one line, 25 to 49 on two, 50 or more on three.
            if (projectname.Length < 25)
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "项目名称：", 50, pdfGenerate.GetPageSize().Height - 160, 0);
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, projectname, 130, pdfGenerate.GetPageSize().Height - 158, 0);
            }
            else if ((projectname.Length > 24) && (projectname.Length < 50))
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "项目名称：", 50, pdfGenerate.GetPageSize().Height - 160, 0);
                // The name is split at Length / 2; for 30 characters that gives 0 to 14 and 15 to
                // 29.
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, projectname.Substring(0, projectname.Length / 2), 130, pdfGenerate.GetPageSize().Height - 158, 0);
                mark = 20;
                // A blank string is drawn in the label column so the wrapped line keeps the
                // label/value column layout.
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "                ", 50, pdfGenerate.GetPageSize().Height - 160 - mark, 0);
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, projectname.Substring(projectname.Length / 2), 130, pdfGenerate.GetPageSize().Height - 158 - mark, 0);
            }
            else
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "项目名称：", 50, pdfGenerate.GetPageSize().Height - 160, 0);
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, projectname.Substring(0, projectname.Length / 3), 130, pdfGenerate.GetPageSize().Height - 158, 0);
                mark = 20;
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "                ", 50, pdfGenerate.GetPageSize().Height - 160 - mark, 0);
                // Integer division sets the pieces; for 61 characters the first two are 20 each
                // and the last piece, from index 40, takes the remaining 21.
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, projectname.Substring(projectname.Length / 3, projectname.Length / 3), 130, pdfGenerate.GetPageSize().Height - 158 - mark,
                0);
                mark = mark + 20;
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "                ", 50, pdfGenerate.GetPageSize().Height - 160 - mark, 0);
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, projectname.Substring(projectname.Length / 3 * 2), 130, pdfGenerate.GetPageSize().Height - 158 - mark, 0);

            }
            // The Money column value is printed as-is at x 180 before being converted below.
            projectcode = DataAccess.DataQuery.GetString(globalCache, "select Money from TBDUOS_MDB where IA_ID='0'");
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "金         额：", 50, pdfGenerate.GetPageSize().Height - 190 - mark, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, projectcode.ToString(), 180, pdfGenerate.GetPageSize().Height - 188 - mark, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "大         写：", 50, pdfGenerate.GetPageSize().Height - 210 - mark, 0);
            // Convert.ToDecimal throws on text that isn't a decimal number, which would stop the
            // page after BeginText without reaching EndText.
            projectcode = PDFCommon.MoneyChange(Convert.ToDecimal(projectcode));
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, projectcode, 180, pdfGenerate.GetPageSize().Height - 208 - mark, 0);
            // Signer rows are spaced 80 points apart (330, 410, 490, 570, 650), with each value
            // drawn 2 points higher than its label.
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "投标人：", 50, pdfGenerate.GetPageSize().Height - 330, 0);
            projectname = DataAccess.DataQuery.GetString(globalCache, "select Contacts from TBDUOS_MDB where IA_ID='0'");
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, projectname, 180, pdfGenerate.GetPageSize().Height - 328, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "法定代表人：", 50, pdfGenerate.GetPageSize().Height - 410, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "", 180, pdfGenerate.GetPageSize().Height - 408, 0);
            // The Phone column's value is the one printed in the row drawn next.
            projectname = DataAccess.DataQuery.GetString(globalCache, "select Phone from TBDUOS_MDB where IA_ID='0'");
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "日         期：", 50, pdfGenerate.GetPageSize().Height - 490, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, projectname, 180, pdfGenerate.GetPageSize().Height - 488, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "授权委托代理人 ：", 50, pdfGenerate.GetPageSize().Height - 570, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "", 180, pdfGenerate.GetPageSize().Height - 568, 0);
            projectname = DataAccess.DataQuery.GetString(globalCache, "select HuiZhang from TBDUOS_MDB where IA_ID='0' ");
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "投标人印鉴：", 50, pdfGenerate.GetPageSize().Height - 650, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, projectname, 180, pdfGenerate.GetPageSize().Height - 648, 0);
            string s = "签署日期：" + Qdsj_temp;
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, s, 55, pdfGenerate.GetPageSize().Height - 728, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "                            ", 55, pdfGenerate.GetPageSize().Height - 730, 0);
            // The smaller 10-point font is taken from PDFGenerate.Instance rather than from the
            // pdfGenerate parameter.
            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 10);
            // These two notes sit 20 points below the 490 and 570 rows, near the page's horizontal
            // centre.
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "(投标人公章处)", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 510, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "(投标人公章处)", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 590, 0);
            cb.EndText();
            // NewPage is called on PDFGenerate.Instance, not on the passed pdfGenerate, ending the
            // cover page.
            Alvorio.ZTB.Core.PDFGenerate.Instance.NewPage();
        }
    }
}
