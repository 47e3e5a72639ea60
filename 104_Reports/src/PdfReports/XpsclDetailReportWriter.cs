/*
 * Builds a PDF section with a title, a quoting-unit line and a six-column table of components and
 * processing quotes, read from the rows at /业务数据/组件加工报价表/行 in globalCache.doc_temp. WriteXpscl
 * creates the section and gets the table with its header row from getBankTableDWHJB. It then
 * appends six cells for each XML row plus a totals row, in call order, so every row must add
 * exactly six cells. The table is placed in the section only after all rows are filled, and the
 * section is then closed with a new page.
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
	public class XpsclDetailReportWriter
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
            Chunk branchname = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(branch, branchname), secDWHJPB);
            PdfPTable pdfBankTableDWHJB = getBankTableDWHJB(pdfGenerate);
            // getBankTableDWHJB left the font centre-aligned for the header, so the plain 9pt font
            // is set again before the data rows.
            pdfGenerate.SetFont(PDFGenerate.DefaultHeiti, 9f);
            subNodeList = globalCache.doc_temp.SelectNodes("/业务数据/组件加工报价表/行");
            //金额
            Decimal decimalEstjine = 0;
            // Row numbers start at 1 and follow document order of the selected nodes; an empty
            // node list gives a table with only the header and totals rows.
            int iIndexXh = 1;
            for (int i = 0; i < subNodeList.Count; i++)
            {
                subNode = subNodeList[i];
                element = (XmlElement)subNode;
                pdfGenerate.AddToCell2((iIndexXh++).ToString());
                pdfGenerate.AddToCell2_Left(element.GetAttribute("name"), PDFGenerate.ITEXT_ALIGN_CENTER, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute("shuxing"), PDFGenerate.ITEXT_ALIGN_CENTER, 1);
                pdfGenerate.AddToCell2(element.GetAttribute("danwei"));
                // A missing or empty attribute is read as "0"; any other non-numeric text makes
                // Convert.ToDecimal throw FormatException, which ends the whole report.
                Decimal attrEstSl = Convert.ToDecimal(element.GetAttribute("estshuliang") == "" || element.GetAttribute("estshuliang") == null ? "0" : element.GetAttribute("estshuliang"));
                Decimal attrEstDj = Convert.ToDecimal(element.GetAttribute("estdanjia") == "" || element.GetAttribute("estdanjia") == null ? "0" : element.GetAttribute("estdanjia"));
                // Cells show values rounded half away from zero to two places (2.345 shows as
                // 2.35), while the running total adds the unrounded product, e.g. quantity 3 and
                // price 2.5 add 7.5.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(attrEstSl, 2, MidpointRounding.AwayFromZero).ToString()), PDFGenerate.ITEXT_ALIGN_CENTER, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(attrEstDj, 2, MidpointRounding.AwayFromZero).ToString()), PDFGenerate.ITEXT_ALIGN_CENTER, 1);
                //累加
                decimalEstjine += attrEstSl * attrEstDj;
            }
            // A blank cell, the label and three blanks fill five columns, so the rounded total
            // falls in the sixth column.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decimalEstjine, 2, MidpointRounding.AwayFromZero).ToString()), PDFGenerate.ITEXT_ALIGN_CENTER, 1);
            pdfGenerate.AddInSection(pdfBankTableDWHJB, secDWHJPB);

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
            PdfPTable table = doc.CreatePDFTable(6, colswidth);
            // With HeaderRows = 1, iText repeats the first row on every page the table spans.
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
