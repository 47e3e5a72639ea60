/*
 * Draws a cover page at fixed coordinates on the PDF page instead of through flowing paragraphs.
 * It adds an empty chapter, reads the total amount from the E36 node and the other cover fields
 * from attributes of the DataSet root. It then writes each label and value with ShowTextAligned
 * inside one BeginText/EndText block. Long values are split over two lines at fixed character
 * counts. As a side effect, it stores the 表头单位 attribute in globalCache.strTBDW on the shared
 * cache object.
 */
using System;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace Reports.Covers
{
    public class BDCover_New
    {
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            String totalmoney = String.Empty;
            XmlNode InitNode = null;
            XmlElement basicEn = null;
            // The chapter has no visible title; the direct-content text below is drawn on the page
            // that is current after it is added.
            iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter("");
            pdfGenerate.AddInChapter(chapter, true);

            //-------------增加审定金额的显示
            InitNode = globalCache.ReadNode("DataSet/Data/E_dwgc/E36");
            basicEn = (XmlElement)InitNode;
            // Kept as text: it is printed as-is on the cover and also converted to decimal for the
            // capital-form line, where an empty or non-numeric value throws.
            totalmoney = basicEn.GetAttribute("总金额");

            // The same two variables are reused for the root node, which holds every other cover
            // field.
            InitNode = globalCache.ReadNode("DataSet");
            basicEn = (XmlElement)InitNode;

            globalCache.strTBDW = basicEn.GetAttribute("表头单位");
            String prjname = basicEn.GetAttribute("标段名称");
            String Project = basicEn.GetAttribute("项目编号");
            String TbPerson = "";
            String TbDate = (basicEn.GetAttribute("投标日期"));
            String ShenhePerson = basicEn.GetAttribute("审核人");
            String ZhirenPerson = basicEn.GetAttribute("编制人姓名");
            String ZhuceNum = basicEn.GetAttribute("证书编号");
            String Shenhedate = (basicEn.GetAttribute("审核人日期"));
            String Zhiredate = (basicEn.GetAttribute("编制日期"));
            String strPM = basicEn.GetAttribute("项目经理");

            if (TbDate != "")
            {
                // Convert.ToDateTime throws if the attribute is not a parseable date, so a
                // malformed 投标日期 aborts the cover; an empty value is left empty.
                TbDate = Convert.ToDateTime(TbDate).ToString("yyyy/MM/dd");
            }
            DateTime shenheParsed;
            // Unlike the date above, this value is reformatted only when TryParse succeeds;
            // otherwise it is kept unchanged.
            if (ShenhePerson != "" && DateTime.TryParse(ShenhePerson, out shenheParsed))
            {
                ShenhePerson = shenheParsed.ToString("yyyy/MM/dd");
            }
            // Direct content draws at absolute positions. y counts up from the bottom edge, so
            // larger y values appear higher on the page.
            iTextSharp.text.pdf.PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            // Every ShowTextAligned call must lie between BeginText and EndText, and a font must
            // be set before the first one.
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 23);

            // Names shorter than 10 characters fit on one line. Longer ones are split at half
            // their length: for example, 15 characters give 7 on the upper line at y 732 and 8 on
            // the lower line at y 700.
            if (prjname.Length < 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "工程名称：", pdfGenerate.GetPageSize().Width / 2 + 18, 730f, 0f);


                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, prjname, pdfGenerate.GetPageSize().Width / 2, 732f, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "工程名称：", pdfGenerate.GetPageSize().Width / 2 + 0f, 730f, 0f);

                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, prjname.Substring(0, (prjname.Length / 2)), pdfGenerate.GetPageSize().Width / 2, 732f, 0);

                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "工程名称：", pdfGenerate.GetPageSize().Width / 2 + 18, 700f, 0f);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, prjname.Substring(prjname.Length / 2), pdfGenerate.GetPageSize().Width / 2, 700f, 0);
            }
            // The heading is drawn at 26pt; the 16pt line below repeats the same text beside the
            // total amount.
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 26);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "施 工 图 预 算", pdfGenerate.GetPageSize().Width / 2 + 18, 660f, 0f);
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "施 工 图 预 算", pdfGenerate.GetPageSize().Width / 2 - 7, 600f, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, totalmoney, pdfGenerate.GetPageSize().Width / 2 + 18, 600f, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "大          写", pdfGenerate.GetPageSize().Width / 2 + 3, 570f, 0);
            String bigNum = PDFCommon.MoneyChange(Convert.ToDecimal(totalmoney));
            if (bigNum.Length <= 15)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, bigNum, pdfGenerate.GetPageSize().Width / 2 + 43, 570f, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, bigNum.Substring(0, 15), pdfGenerate.GetPageSize().Width / 2 + 43, 570f, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, bigNum.Substring(15), pdfGenerate.GetPageSize().Width / 2 + 43, 542f, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "元", pdfGenerate.GetPageSize().Width / 2 + 43, 540f, 0);
            }
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目编号：", pdfGenerate.GetPageSize().Left + 50, 460f, 0);
            // Project numbers longer than 10 characters put the first 10 on a line above, at y
            // 482, and the remainder at the usual y 462.
            if (Project.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Project, pdfGenerate.GetPageSize().Left + 125, 462f, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Project.Substring(0, 10), pdfGenerate.GetPageSize().Left + 125, 482f, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Project.Substring(10), pdfGenerate.GetPageSize().Left + 125, 462f, 0);
            }
            // This label sits 20 points above its value, whereas the other labels share a line
            // with theirs.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目经理：", pdfGenerate.GetPageSize().Left + 317, 480f, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strPM, pdfGenerate.GetPageSize().Left + 320, 460f, 0);
            if (TbPerson.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TbPerson, pdfGenerate.GetPageSize().Left + 390, 462f, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TbPerson.Substring(0, 10), pdfGenerate.GetPageSize().Left + 390, 482f, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TbPerson.Substring(10), pdfGenerate.GetPageSize().Left + 390, 462f, 0);
            }
            // Two signature columns start at x offsets 29 and 300 from the page's left edge, each
            // with a 造 价 人 and a 证书编号 label. ZhuceNum fills the left number and ZhirenPerson the
            // right.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造 价 人：", pdfGenerate.GetPageSize().Left + 29, 360f, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "证书编号：", pdfGenerate.GetPageSize().Left + 29, 340f, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, ZhuceNum, pdfGenerate.GetPageSize().Left + 124, 342f, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造 价 人：", pdfGenerate.GetPageSize().Left + 300, 360f, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "证书编号：", pdfGenerate.GetPageSize().Left + 300, 340f, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, ZhirenPerson, pdfGenerate.GetPageSize().Left + 398, 342f, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制时间：", pdfGenerate.GetPageSize().Left + 50, 220f, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Zhiredate, pdfGenerate.GetPageSize().Left + 125, 222f, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "审核时间：", pdfGenerate.GetPageSize().Left + 320, 220f, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Shenhedate, pdfGenerate.GetPageSize().Left + 393, 222f, 0);
            // The reformatted 投标日期 is appended to the 编制单位 label when present. The next block does
            // the same with the 审核人 value for 审核单位.
            if (TbDate.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制单位：", pdfGenerate.GetPageSize().Left + 42, 130f, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制单位：" + TbDate, pdfGenerate.GetPageSize().Left + 42, 130f, 0);
            }
            if (ShenhePerson.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "审核单位：", pdfGenerate.GetPageSize().Left + 315, 130f, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "审核单位：" + ShenhePerson, pdfGenerate.GetPageSize().Left + 315, 130f, 0);
            }
            // Smaller 10pt hints for stamps and signatures sit beside the fields they belong to,
            // at fixed offsets.
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（签章）", pdfGenerate.GetPageSize().Left + 172, 450f, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（签字）", pdfGenerate.GetPageSize().Left + 440, 450f, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（造价人章）", pdfGenerate.GetPageSize().Left + 172, 330f, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（造价人章）", pdfGenerate.GetPageSize().Left + 440, 330f, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（企业签章）", pdfGenerate.GetPageSize().Left + 138, 210f, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（企业签章）", pdfGenerate.GetPageSize().Left + 410, 210f, 0);
            // Closes the text block opened by BeginText; nothing more is drawn after this.
            cb.EndText();
        }
    }
}
