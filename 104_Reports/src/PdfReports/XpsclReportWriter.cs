/*
 * Writes a quotation section to the PDF: a title, a line naming the quoting unit from globalCache,
 * and a table of components and their processing quotes taken from the XML rows in
 * globalCache.doc_temp. The header row comes from getBankTableDWHJB. WriteXpscl then adds six
 * cells per XML row and a final totals row, and the table joins the section only after the last
 * cell. Because cells are added without naming a column, call order alone decides where each value
 * lands.
 */
using System;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using ElvaLio;
using System.Xml;

namespace PdfReports
{
	/// <summary>
	/// 快印组件加工
	/// </summary>
	public class XpsclReportWriter   
	{
        public static void WriteXpscl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNode subNode;
            XmlElement element;
            XmlNodeList subNodeList;
            Section secDWHJPB = pdfGenerate.CreateSection("所需组件及加工报价表", 1, globalCache.chap);
            pdfGenerate.SetFont(PDFGenerate.DefaultHeiti, 18.0F, PDFGenerate.ITEXT_ALIGN_CENTER);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "所需组件及加工报价表"), secDWHJPB);
            pdfGenerate.SetFont(PDFGenerate.DefaultHeiti, 9f);
            Phrase branch = pdfGenerate.CreatePhrase("报价单位：");
            // The unit name is followed by its code in parentheses.
            Chunk branchname = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(branch, branchname), secDWHJPB);
            PdfPTable pdfBankTableDWHJB = getBankTableDWHJB(pdfGenerate);
            pdfGenerate.SetFont(PDFGenerate.DefaultHeiti, 9f);
            subNodeList = globalCache.doc_temp.SelectNodes("/业务数据/组件加工报价表/行");
            //金额
            Decimal decimalEstjine = 0;
            // Serial numbers are counted here, not read from the XML, so they stay consecutive
            // from 1.
            int iIndexXh = 1;
            for (int i = 0; i < subNodeList.Count; i++)
            {
                subNode = subNodeList[i];
                element = (XmlElement)subNode;
                pdfGenerate.AddToCell2((iIndexXh++).ToString());
                pdfGenerate.AddToCell2_Left(element.GetAttribute("name"), PDFGenerate.ITEXT_ALIGN_CENTER, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute("shuxing"), PDFGenerate.ITEXT_ALIGN_CENTER, 1);
                pdfGenerate.AddToCell2(element.GetAttribute("danwei"));
                // Empty or absent attributes count as zero; non-numeric text makes
                // Convert.ToDecimal throw FormatException and stops the report.
                Decimal attrEstSl = Convert.ToDecimal(element.GetAttribute("estshuliang") == "" || element.GetAttribute("estshuliang") == null ? "0" : element.GetAttribute("estshuliang"));
                Decimal attrEstDj = Convert.ToDecimal(element.GetAttribute("estdanjia") == "" || element.GetAttribute("estdanjia") == null ? "0" : element.GetAttribute("estdanjia"));
                // Display rounding is half away from zero to two decimals, e.g. 0.125 shows as
                // 0.13; the total below still sums the unrounded quantity times price.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(attrEstSl, 2, MidpointRounding.AwayFromZero).ToString()), PDFGenerate.ITEXT_ALIGN_CENTER, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(attrEstDj, 2, MidpointRounding.AwayFromZero).ToString()), PDFGenerate.ITEXT_ALIGN_CENTER, 1);
                //累加
                decimalEstjine += attrEstSl * attrEstDj;
            }
            // Five filler and label cells come before the total, keeping the six-column layout
            // intact.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decimalEstjine, 2, MidpointRounding.AwayFromZero).ToString()), PDFGenerate.ITEXT_ALIGN_CENTER, 1);
            pdfGenerate.AddInSection(pdfBankTableDWHJB, secDWHJPB);

            // Ends the section with a page break, so later content starts on a new page.
            pdfGenerate.NewSectionPage(secDWHJPB);

        }

        static PdfPTable getBankTableDWHJB(PDFGenerate doc)
        {
            doc.SetFont(PDFGenerate.DefaultHeiti, 9f, PDFGenerate.ITEXT_ALIGN_CENTER);
            //算出表格宽度
            float[] colswidth =
            {
                1f, 4f, 4f, 2f, 2f, 2f
            };
            // Column widths 1:4:4:2:2:2 are relative shares of the table width.
            PdfPTable table = doc.CreatePDFTable(6, colswidth);
            table.HeaderRows = 1;
            doc.AddToCell2("序号");
            doc.AddToCell2("名称");
            doc.AddToCell2("属性");
            doc.AddToCell2("单位");
            doc.AddToCell2("数量");
            doc.AddToCell2("单价");
            return table;
        }
    }
}
