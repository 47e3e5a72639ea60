/*
 * Renders the 8.2 recommended-candidate result table as a PDF section. WriteCbrJgzs writes the
 * heading and the project name, then asks GetWsWizBidder2 for a six-column table with its header
 * row. It fills one row per 投标人 element of globalCache.doc_temp, then a totals row and a closing
 * row. Cells go in through pdfGenerate, not through the table object, so rows fill in the order
 * the AddToCell2 calls run after CreatePDFTable.
 */
using System;
using Alvorio.ZTB.Core;
using PdfWriterDialog2;
using com.alvorio.Library.Function;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports3
{
    //推荐中标候选人结果表
    public class CbrJgzsWriter
    {
        /// <summary>
        /// Column widths are relative. Of a total of 13, the second column gets 4/13 of the table
        /// width and each other column gets 1/13 or 2/13. HeaderRows = 1 marks the first row as the
        /// header, so iTextSharp repeats it on each page the table spans.
        /// </summary>
        private static PdfPTable GetWsWizBidder2(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(CommFunc.GetFontPath(), 9f, 1);
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, widths);
            pdfPTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("供应商名称");
            pdfGenerate.AddToCell2("投标文件递交时间");
            pdfGenerate.AddToCell2("回复开标时间");
            pdfGenerate.AddToCell2("报价总得分");
            pdfGenerate.AddToCell2("排名");
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCbrJgzs(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            int num = 1;
            Section section = pdfGenerate.CreateSection("第八部分  结果公示", 1, globalCache.chap);
            pdfGenerate.SetFont(CommFunc.GetFontPath(), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "8.2推荐中标候选人结果表"), section);
            pdfGenerate.SetFont(CommFunc.GetFontPath(), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("项目名称");
            Chunk element = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "\r\n" + globalCache.strDwgcBH + "-");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, element), section);
            PdfPTable table = GetWsWizBidder2(pdfGenerate);
            pdfGenerate.SetFont(CommFunc.GetFontPath(), 9f);
            decimal num2 = 0m;
            decimal num3 = 0m;
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("//投标人列表/投标人");
            // With no bidders the table keeps only its header row, and neither the totals row nor
            // the closing row is written.
            if (xmlNodeList.Count > 0)
            {
                for (int i = 0; i < xmlNodeList.Count; i++)
                {
                    XmlNode xmlNode = xmlNodeList[i];
                    XmlElement xmlElement = (XmlElement)xmlNode;
                    // Reads 总得分 of the candidate whose 排名 equals num and uses 0 when the attribute
                    // is empty. Text that is not a decimal makes Convert.ToDecimal throw.
                    num3 = Convert.ToDecimal((globalCache.ReadNode("//评标结果/推荐的中标候选人/候选人[@排名='" + num + "']").Attributes["总得分"].Value == "") ? "0" : globalCache.ReadNode("//评标结果/推荐的中标候选人/候选人[@排名='" + num + "']").Attributes["总得分"].Value);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("标书编号"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("投标单位单位名") + "\r\n" + xmlElement.GetAttribute("投标单位注册地址"), 1, 1);
                    // An empty 开标标价 counts as 0, so the sum in num2 still advances. Each price is
                    // rounded to three places away from zero only for display, so 1.2345 shows as
                    // 1.235 while num2 keeps the unrounded value.
                    decimal d = Convert.ToDecimal(xmlElement.GetAttribute("开标标价") == "" ? "0" : xmlElement.GetAttribute("开标标价"));
                    num2 += d;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("投标单位资质")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("投标单位业绩")), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("备注"), 1, 1);
                }
                // The totals row has six cells to match the six columns, with the summed price in
                // the third cell.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("未唱价");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("", 1, 2);
                pdfGenerate.AddToCell2_Right("（以下空白）", 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
            }

            // The table joins the section only after all rows are in, and NewSectionPage then
            // starts a new page.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
