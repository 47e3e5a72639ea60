/*
 * Writes the 商务价评分表 as a numbered sub-section of globalCache.chap, with one row per child of the
 * 评分导出 node in globalCache.doc_temp. Each child supplies six attributes in the order of the six
 * header columns, so it fills exactly one row. The two amounts pass through ConvertJE and are
 * right-aligned, while the names are left-aligned. No closing blank row is added before the table
 * joins the section and NewSectionPage is called.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog2;
using Reports.Pdf2;

namespace Reports.Pdf2
{
    public class XpsclSectionWriter
    {
        private static PdfPTable CreateSheelTable2(PDFGenerate pdf)
        {
            pdf.SetFont(BaseFont.SIMSUN, 9, Font.BOLD); //设置字体
            float[] widths2 = { 1, 5, 5, 2, 2, 2 };
            PdfPTable table2 = pdf.CreatePDFTable(6, widths2);
            table2.HeaderRows = 1;
            pdf.AddToCell2("序号");
            pdf.AddToCell2("单位工程名称（或费用名称）");
            pdf.AddToCell2("投标单位");
            pdf.AddToCell2("统一社会信用代码");
            pdf.AddToCell2("投标单位报价");
            pdf.AddToCell2("加权后报价");
            return table2;
        }

        public static void WriteXpscl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section chap = pdfGenerate.CreateSection("商务价评分表", 1, globalCache.chap);
            //标题	
            pdfGenerate.SetFont(BaseFont.SIMSUN, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "商务价评分表"), chap);
            pdfGenerate.SetFont(BaseFont.SIMSUN, 9);
            Phrase ps = pdfGenerate.CreatePhrase("投标人名称及报价：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ps, chunk), chap);
            //表格
            PdfPTable table2 = CreateSheelTable2(pdfGenerate);
            pdfGenerate.SetFont(BaseFont.SIMSUN, 9);
            // SelectSingleNode returns null when 评分导出 is absent, and reading ChildNodes would then
            // throw. Any non-element child, such as a comment, fails the cast to XmlElement.
            System.Xml.XmlNode sectionObjectNode2 = globalCache.doc_temp.SelectSingleNode("评分导出");
            foreach (XmlNode n in sectionObjectNode2.ChildNodes)
            {
                XmlElement queryitemNode = (XmlElement)n;
                pdfGenerate.AddToCell2(queryitemNode.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(queryitemNode.GetAttribute("公司名称"), 1, 1);
                // The 投标单位 column is filled from the 合作单位 attribute. A missing attribute gives an
                // empty cell, because GetAttribute returns an empty string.
                pdfGenerate.AddToCell2_Left(queryitemNode.GetAttribute("合作单位"), 1, 1);
                pdfGenerate.AddToCell2(queryitemNode.GetAttribute("统一社会信用代码"));
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(queryitemNode.GetAttribute("加权前报价")), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(queryitemNode.GetAttribute("加权后报价")), 1, 1);
            }
            pdfGenerate.AddInSection(table2, chap);
            pdfGenerate.NewSectionPage(chap);
        }
    }
}
