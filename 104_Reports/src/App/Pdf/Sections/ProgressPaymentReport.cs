/*
 * Builds a cost summary section of a PDF report from the cached XML document and the project
 * fields held in GlobalCache. WriteReport creates the section and its heading, writes the project
 * and work name line, then gets a four-column table from CreateTitleTable and fills it in two
 * passes over the same XML node list. The first pass writes four fixed categories and captures two
 * amounts. Those amounts feed a safety-fee row and the borderless text rows at the foot of the
 * table. The finished table is added to the section, and then NewSectionPage is called on it.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Xml;
using PdfWriterDialog;

namespace App.Pdf.Sections
{
    public class ProgressPaymentReport
    {
        /// <summary>
        /// Sets a 9-point font with style argument 1 before the four header cells are added.
        /// WriteReport switches back to the plain 9-point font right after this returns. The widths
        /// 2:4:2:2 make the fee-name column twice as wide as each of the other three.
        /// </summary>
        private static PdfPTable CreateTitleTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(GlobalConst.FontPath, 9f, 1);
            float[] cellWidth = new float[] { 2f, 4f, 2f, 2f };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(4, cellWidth);
            pdfGenerate.AddToCell2("分类");
            pdfGenerate.AddToCell2("费用名称");
            pdfGenerate.AddToCell2("金额(万元)");
            pdfGenerate.AddToCell2("备注");
            return pdfPTable;
        }
        
        public static void WriteReport(PDFGenerate pdfGenerate, GlobalCache globalCache,string FileType)
        {
            Section pdfSection = pdfGenerate.CreateSection("工程费用汇总表",1,globalCache.chap);
            pdfGenerate.SetFont(GlobalConst.FontPath, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程费用汇总表"), pdfSection);
            pdfGenerate.SetFont(GlobalConst.FontPath, 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), pdfSection);
            Paragraph paragraph = new Paragraph();
            paragraph.Add(new Chunk("项 目 名 称：", pdfGenerate.SetFont(GlobalConst.FontPath, 9f)));
            Chunk chunk = new Chunk(globalCache.strXMMC + "                                             ", pdfGenerate.SetFont(GlobalConst.FontPath, 9f));
            chunk.SetUnderline(0.1f, -2f);
            paragraph.Add(chunk);
            paragraph.Add(new Chunk("工程名称：", pdfGenerate.SetFont(GlobalConst.FontPath, 9f)));
            Chunk chunk2 = new Chunk(globalCache.strDwgcMC + "                                             ", pdfGenerate.SetFont(GlobalConst.FontPath, 9f));
            chunk2.SetUnderline(0.1f, -2f);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(paragraph, chunk2), pdfSection);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), pdfSection);
            PdfPTable pdfPTable = CreateTitleTable(pdfGenerate);
            pdfGenerate.SetFont(GlobalConst.FontPath, 9f);
            // Selects 第一层 elements at any depth that carry a 分类 attribute, except those whose 分类
            // is 工程建设其他费用. Both loops below walk this same list.
            XmlNodeList xMLNodeList = globalCache.doc_temp.SelectNodes(".//第一层[@分类 and @分类!='工程建设其他费用']");
            // d and d2 are assigned, not summed. If several nodes match a category, the last one
            // in document order wins. If none match, the value stays 0.
            decimal d = 0m;
            decimal d2 = 0m;
            foreach (XmlElement xmlElement in xMLNodeList)
            {
                bool flag = xmlElement.GetAttribute("分类") == "计范围内投资";
                bool flag2 = xmlElement.GetAttribute("分类") == "计范围外投资";
                bool flag3 = xmlElement.GetAttribute("分类") == "非安全生产措施费";
                bool flag4 = xmlElement.GetAttribute("分类") == "安全生产措施费";
                // Only these four categories get a full row in this pass: the category, the fee
                // name, the converted amount and the remark.
                if (flag || flag2 || flag3 || flag4)
                {
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("分类"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("费用名称"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("计算金额")), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("备注"), 1, 1);
                }
                if (xmlElement.GetAttribute("分类") == "计费范围内投资")
                {
                    // An empty 计算金额 attribute is replaced with "0" before conversion. GetAttribute
                    // returns an empty string when the attribute is absent, so a missing amount is
                    // treated the same way.
                    d = PDFCommon.ToDecimal(((xmlElement.GetAttribute("计算金额") == "") ? "0" : xmlElement.GetAttribute("计算金额")), 0m);
                }
                if (xmlElement.GetAttribute("分类") == "其中安全生产费")
                {
                    d2 = PDFCommon.ToDecimal(((xmlElement.GetAttribute("计算金额") == "") ? "0" : xmlElement.GetAttribute("计算金额")), 0m);
                }
            }
            // Adds a fixed row between the two passes: a blank cell, the label, and d2 rounded to
            // two places away from zero (1.235 becomes 1.24), then a blank cell.
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2("其中安全生产费");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            string text = "";
            foreach (XmlElement xmlElement2 in xMLNodeList)
            {
                // The second pass takes every node the first pass skipped, and it also skips the
                // category already shown in the fixed row.
                if (!(xmlElement2.GetAttribute("分类") == "计范围内投资") && !(xmlElement2.GetAttribute("分类") == "计范围外投资") && !(xmlElement2.GetAttribute("分类") == "非安全生产措施费") && !(xmlElement2.GetAttribute("分类") == "安全生产措施费") && !(xmlElement2.GetAttribute("分类") == "其中安全生产费"))
                {
                    string attribute = xmlElement2.GetAttribute("费用名称");
                    string text2 = "";
                    // The suffix starts at the first full-width parenthesis. For example, a fee
                    // name 设计费（含税） gives text2 = （含税）. A name with no such parenthesis falls back
                    // to the node's category.
                    int num = attribute.IndexOf('（');
                    if (num != -1)
                    {
                        text2 = attribute.Substring(num);
                    }
                    else
                    {
                        text2 = xmlElement2.GetAttribute("分类");
                    }
                    pdfGenerate.AddToCell2(attribute, 1, 2);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("计算金额")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    // Each kept suffix is appended with an extra opening parenthesis. After the
                    // example above, text becomes （（含税）. Suffixes whose category is 公示价格 or
                    // 计费范围内投资 are left out of the sentence, but they still get their row.
                    if (!string.IsNullOrEmpty(text2.ToString()) && xmlElement2.GetAttribute("分类") != "公示价格" && xmlElement2.GetAttribute("分类") != "计费范围内投资")
                    {
                        text = text + "（" + text2;
                    }
                }
            }
            paragraph = new Paragraph();
            // The closing parenthesis is always appended. If no suffix was collected, the chunk is
            // just ）.
            paragraph.Add(new Chunk(text + "）", pdfGenerate.SetFont(GlobalConst.FontPath, 9f)));
            Chunk chunk3 = new Chunk(PDFGenerate.ConvertJE(Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString()) + "万元", pdfGenerate.SetFont(GlobalConst.FontPath, 9f));
            chunk3.SetUnderline(0.1f, -2f);
            paragraph.Add(chunk3);
            // Alignment 2 is right and 5 is middle in iTextSharp. Colspan 4 makes this borderless
            // cell fill a whole row of the four-column table. Each text row below uses the same
            // settings.
            PdfPCell pdfPCell = new PdfPCell(paragraph)
            {
                HorizontalAlignment = 2,
                VerticalAlignment = 5,
                Rowspan = 1,
                Colspan = 4,
                PaddingTop = 5f,
                PaddingBottom = 5f,
                Border = 0
            };
            pdfPTable.AddCell(pdfPCell);
            paragraph = new Paragraph();
            paragraph.Add(new Chunk("经审核，项目建安工程费用（含安全文明施工费）合计 ", pdfGenerate.SetFont(GlobalConst.FontPath, 9f)));
            // The unrounded d is passed here to PDFCommon.MoneyChange, while the row above shows d
            // rounded through ConvertJE.
            chunk3 = new Chunk(PDFCommon.MoneyChange(d) + "万元", pdfGenerate.SetFont(GlobalConst.FontPath, 9f));
            chunk3.SetUnderline(0.1f, -2f);
            paragraph.Add(chunk3);
            paragraph.Add(new Chunk("（含规费、税金）。", pdfGenerate.SetFont(GlobalConst.FontPath, 9f)));
            pdfPCell = new PdfPCell(paragraph)
            {
                HorizontalAlignment = 2,
                VerticalAlignment = 5,
                Rowspan = 1,
                Colspan = 4,
                PaddingTop = 5f,
                PaddingBottom = 5f,
                Border = 0
            };
            pdfPTable.AddCell(pdfPCell);
            string text3 = "";
            // The opening wording depends only on whether FileType equals
            // GlobalConst.FileType_HLW_ZT. strTBDW is then written underlined after it.
            if (FileType == GlobalConst.FileType_HLW_ZT)
            {
                text3 = "经初步设计文件技术方案核对，招标设计文";
            }
            else
            {
                text3 = "经修正概算核对";
            }
            paragraph = new Paragraph();
            paragraph.Add(new Chunk(text3, pdfGenerate.SetFont(GlobalConst.FontPath, 9f)));
            Chunk chunk4 = new Chunk(globalCache.strTBDW + "万元", pdfGenerate.SetFont(GlobalConst.FontPath, 9f));
            chunk4.SetUnderline(0.1f, -2f);
            paragraph.Add(chunk4);
            paragraph.Add(new Chunk("在招标范围内项目初步设计文件概算投资", pdfGenerate.SetFont(GlobalConst.FontPath, 9f)));
            pdfPCell = new PdfPCell(paragraph)
            {
                HorizontalAlignment = 2,
                VerticalAlignment = 5,
                Rowspan = 1,
                Colspan = 4,
                PaddingTop = 5f,
                PaddingBottom = 5f,
                Border = 0
            };
            pdfPTable.AddCell(pdfPCell);
            paragraph = new Paragraph();
            // TbrDFSS must contain 万, then 亿, then 千, in that order. A missing or out-of-order
            // marker gives -1 or a negative length, and Substring throws
            // ArgumentOutOfRangeException. For example, 12万3亿4千 gives positions 2, 4 and 6, so the
            // parts are 12, 3 and 4.
            int num2 = globalCache.TbrDFSS.IndexOf("万");
            int num3 = globalCache.TbrDFSS.IndexOf("亿");
            int num4 = globalCache.TbrDFSS.IndexOf("千");
            string str = globalCache.TbrDFSS.Substring(0, num2);
            Chunk chunk5 = new Chunk("万元" + str + "万元", pdfGenerate.SetFont(GlobalConst.FontPath, 9f));
            chunk5.SetUnderline(0.1f, -2f);
            paragraph.Add(chunk5);
            paragraph.Add(new Chunk("万", pdfGenerate.SetFont(GlobalConst.FontPath, 9f)));
            string str2 = globalCache.TbrDFSS.Substring(num2 + 1, num3 - (num2 + 1));
            Chunk chunk6 = new Chunk("万元" + str2 + "万元", pdfGenerate.SetFont(GlobalConst.FontPath, 9f));
            chunk6.SetUnderline(0.1f, -2f);
            paragraph.Add(chunk6);
            paragraph.Add(new Chunk("亿", pdfGenerate.SetFont(GlobalConst.FontPath, 9f)));
            string str3 = globalCache.TbrDFSS.Substring(num3 + 1, num4 - (num3 + 1));
            Chunk chunk7 = new Chunk("万元" + str3 + "万元", pdfGenerate.SetFont(GlobalConst.FontPath, 9f));
            chunk7.SetUnderline(0.1f, -2f);
            paragraph.Add(chunk7);
            paragraph.Add(new Chunk("千", pdfGenerate.SetFont(GlobalConst.FontPath, 9f)));
            pdfPCell = new PdfPCell(paragraph)
            {
                HorizontalAlignment = 2,
                VerticalAlignment = 5,
                Rowspan = 1,
                Colspan = 4,
                PaddingTop = 5f,
                PaddingBottom = 5f,
                Border = 0
            };
            pdfPTable.AddCell(pdfPCell);
            // The table is added to the section only after all the text rows have been appended,
            // and the section is then given its new page.
            pdfGenerate.AddInSection(pdfPTable, pdfSection);
            pdfGenerate.NewSectionPage(pdfSection);
        }
    }
}
