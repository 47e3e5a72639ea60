/*
 * Writes the 全资金行为日常记录 section of the report under globalCache.chap. Jsfs picks the title text,
 * and a unit-name line follows. Every 详情 element under a 全资金行为日常记录 node of globalCache.doc_temp
 * becomes one eight-cell row of the table, which is added to the section after the loop and
 * followed by a new page.
 */
namespace PdfReports2
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriterDialog;
    using System;
    using System.Xml;

    public class FbrDortavoReportWriter
    {
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("黑体", 9f);
            float[] widths = new float[]
            {
                1f, 4, 1, 2, 2, 3, 3, 2
            };
            PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("记录事项");
            pdfGenerate.AddToCell2("主体");
            pdfGenerate.AddToCell2("客体");
            pdfGenerate.AddToCell2("修改时点");
            pdfGenerate.AddToCell2("本次经办单位");
            pdfGenerate.AddToCell2("流程信息");
            pdfGenerate.AddToCell2("备注");
            return table;
        }

        public static void WriteFbrCl(PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs)
        {
            Section fbr_section = pdfGenerate.CreateSection("全资金行为日常记录", 1, globalCache.chap);
            pdfGenerate.SetFont("黑体", 18, 1);
            // Only the exact string "1" selects the 已成交项目 title. Any other value, including null
            // or an empty string, selects the 已达国有资金支付条件项目 title.
            if (Jsfs == "1")
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "已成交项目全资金行为日常记录"), fbr_section);
            else
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "已达国有资金支付条件项目全资金行为日常记录"), fbr_section);
            pdfGenerate.SetFont("黑体", 9f);
            Phrase dwgcmc = pdfGenerate.CreatePhrase("单位名称    ");
            Chunk ck_dwgcmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "\t\t\t");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(dwgcmc, ck_dwgcmc), fbr_section);
            PdfPTable fbrxs = CreateHeaderTable(pdfGenerate);
            XmlNodeList fbrNodeList = globalCache.doc_temp.SelectNodes("//全资金行为日常记录/详情");
            for (int i = 0; i < fbrNodeList.Count; i++)
            {
                XmlNode nodefbr = fbrNodeList[i];
                XmlElement elementfbr = (XmlElement)nodefbr;
                // The serial column comes from each element's id attribute rather than from a
                // counter. Missing ids therefore give empty cells, and rows follow document order
                // whatever their ids are.
                pdfGenerate.AddToCell2(elementfbr.GetAttribute("id"));
                // subject and recordBlock are concatenated with no separator.
                pdfGenerate.AddToCell2_Left(elementfbr.GetAttribute("subject") + elementfbr.GetAttribute("recordBlock"), 1, 1);
                pdfGenerate.AddToCell2(elementfbr.GetAttribute("mainBody"));
                // An empty bjpj is parsed as "0". Any other value must be a decimal in the current
                // culture, or Convert.ToDecimal throws FormatException and the section is not
                // finished; for example, "12.5" gives 12.5 under a culture that uses a decimal
                // point.
                decimal score = Convert.ToDecimal(elementfbr.GetAttribute("bjpj") == "" ? "0" : elementfbr.GetAttribute("bjpj"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elementfbr.GetAttribute("bjpj")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elementfbr.GetAttribute("oBody")), 1, 1);
                pdfGenerate.AddToCell2_Left(elementfbr.GetAttribute("recordTime"), 1, 1);
                pdfGenerate.AddToCell2_Left(elementfbr.GetAttribute("jbdw"), 1, 1);
                pdfGenerate.AddToCell2_Left(elementfbr.GetAttribute("bak"), 1, 1);
            }
            // The table is added to the section only after all rows are written, and
            // NewSectionPage then starts a new page.
            pdfGenerate.AddInSection(fbrxs, fbr_section);
            pdfGenerate.NewSectionPage(fbr_section);
        }
    }
}
