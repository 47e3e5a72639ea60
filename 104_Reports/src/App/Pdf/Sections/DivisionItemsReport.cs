/*
 * Builds the PDF section that compares approved, submitted and budget amounts item by item: a
 * title, a project-name line, an eight-column table, and a footer naming the preparing unit and
 * date. WriteFbfx drives the layout and hands the 单位工程 node with 类别 单项工程 and 专业 0 from the cached
 * XML to WriteRows, which walks it depth first. For each nested 单位工程 that has 专业 1, 2 or 3, or has
 * a qualifying 分部分项 somewhere below it, WriteRows emits a summary row whose total comes from
 * SumAmount, then recurses. Qualifying 分部分项 elements become detail rows. Every row is written cell
 * by cell, eight cells each, through the shared PDFGenerate object.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Xml;

namespace App.Pdf.Sections
{
    /// <summary>
    /// 概预算金额增减原因分析
    /// </summary>
    public class DivisionItemsReport
    {
        /// <summary>
        /// Sets the bold 9-point font, then creates the eight-column table with relative widths
        /// 3:3:5:2:2:3:3:3 and writes one heading cell per column; the cells go through pdf rather
        /// than the returned table, so their order must match the column order.
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            pdf.SetFont("华文仿宋", 9f, 1);
            float[] widths = new float[]
            {
                3f,
                3f,
                5f,
                2f,
                2f,
                3f,
                3f,
                3f
            };
            PdfPTable pdfPTable = pdf.CreatePDFTable(8, widths);
            // Marks the first row as a header so iTextSharp repeats it when the table breaks
            // across pages.
            pdfPTable.HeaderRows = 1;
            pdf.AddToCell2("项目编码");
            pdf.AddToCell2("项目名称");
            pdf.AddToCell2("项目特征");
            pdf.AddToCell2("单位");
            pdf.AddToCell2("审批概算金额（元）");
            pdf.AddToCell2("报审概算或投资估算金额（元）");
            pdf.AddToCell2("预算金额（元）或标后预估价（元）");
            pdf.AddToCell2("备注");
            return pdfPTable;
        }

        /// <summary>
        /// Lays out the section in a fixed order: title, blank line, name line, header and body
        /// rows, two borderless footer rows, then the table is added and a new page started.
        /// </summary>
        public static void WriteFbfx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string FileType)
        {
            Section section = pdfGenerate.CreateSection("概预(估)算金额增减原因分析", 1, globalCache.chap);
            pdfGenerate.SetFont("华文仿宋", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "概预(估)算金额增减原因分析"), section);
            pdfGenerate.SetFont("华文仿宋", 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
            Phrase phrase = new Paragraph();
            phrase.Add(new Chunk("单位工程名称：", pdfGenerate.SetFont("华文仿宋", 9f)));
            // The trailing spaces are part of the underlined chunk, so the underline runs past the
            // name like a fill-in blank; the underlined values below use the same pattern.
            Chunk chunk = new Chunk(globalCache.strXMMC + "             ", pdfGenerate.SetFont("华文仿宋", 9f));
            chunk.SetUnderline(0.1f, -2f);
            phrase.Add(chunk);
            phrase.Add(new Chunk("       工程量：", pdfGenerate.SetFont("华文仿宋", 9f)));
            Chunk chunk2 = new Chunk(globalCache.strDwgcMC + "             ", pdfGenerate.SetFont("华文仿宋", 9f));
            chunk2.SetUnderline(0.1f, -2f);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk2), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
            PdfPTable pdfPTable = DivisionItemsReport.CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont("华文仿宋", 9f);
            // If no node matches, SelectSingleNode returns null and WriteRows throws a
            // NullReferenceException when it reads ChildNodes.
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("/data/单位工程[@类别='单项工程'and @专业='0']");
            DivisionItemsReport.WriteRows(pdfGenerate, globalCache, xmlNode);
            string text = "";
            // FileType only changes this label: "预算" selects 编制单位, and any other value selects the
            // longer label that also names the construction unit.
            if (FileType == "预算")
            {
                text = "编制单位：";
            }
            else
            {
                text = "编制单位(建设单位）：";
            }
            phrase = new Paragraph();
            phrase.Add(new Chunk(text, pdfGenerate.SetFont("华文仿宋", 9f)));
            Chunk chunk3 = new Chunk(globalCache.strTBDW + "        ", pdfGenerate.SetFont("华文仿宋", 9f));
            chunk3.SetUnderline(0.1f, -2f);
            phrase.Add(chunk3);
            phrase.Add(new Chunk("编制日期：", pdfGenerate.SetFont("华文仿宋", 9f)));
            // Spans all eight columns with no border, right-aligned (2) and vertically centred
            // (5), so the footer reads as text under the grid rather than as a data row.
            PdfPCell cell = new PdfPCell(phrase)
            {
                HorizontalAlignment = 2,
                VerticalAlignment = 5,
                Rowspan = 1,
                Colspan = 8,
                PaddingTop = 5f,
                PaddingBottom = 5f,
                Border = 0
            };
            pdfPTable.AddCell(cell);
            phrase = new Paragraph();
            // TbrDFSS should hold 年, 月 and 日 in that order; a part whose markers are missing or
            // out of order is left blank. For "2020年5月6日", num=4, num2=6, num3=8, giving "2020",
            // "5" and "6".
            int num = globalCache.TbrDFSS.IndexOf("年");
            int num2 = globalCache.TbrDFSS.IndexOf("月");
            int num3 = globalCache.TbrDFSS.IndexOf("日");
            string text2 = (num >= 0) ? globalCache.TbrDFSS.Substring(0, num) : "";
            Chunk chunk4 = new Chunk("        " + text2 + "        ", pdfGenerate.SetFont("华文仿宋", 9f));
            chunk4.SetUnderline(0.1f, -2f);
            phrase.Add(chunk4);
            phrase.Add(new Chunk("年", pdfGenerate.SetFont("华文仿宋", 9f)));
            string text3 = (num >= 0 && num2 > num) ? globalCache.TbrDFSS.Substring(num + 1, num2 - (num + 1)) : "";
            Chunk chunk5 = new Chunk("        " + text3 + "        ", pdfGenerate.SetFont("华文仿宋", 9f));
            chunk5.SetUnderline(0.1f, -2f);
            phrase.Add(chunk5);
            phrase.Add(new Chunk("月", pdfGenerate.SetFont("华文仿宋", 9f)));
            string text4 = (num2 >= 0 && num3 > num2) ? globalCache.TbrDFSS.Substring(num2 + 1, num3 - (num2 + 1)) : "";
            Chunk chunk6 = new Chunk("        " + text4 + "        ", pdfGenerate.SetFont("华文仿宋", 9f));
            chunk6.SetUnderline(0.1f, -2f);
            phrase.Add(chunk6);
            phrase.Add(new Chunk("日", pdfGenerate.SetFont("华文仿宋", 9f)));
            // The second footer row uses the same full-width borderless layout and holds the
            // underlined year, month and day parts.
            cell = new PdfPCell(phrase)
            {
                HorizontalAlignment = 2,
                VerticalAlignment = 5,
                Rowspan = 1,
                Colspan = 8,
                PaddingTop = 5f,
                PaddingBottom = 5f,
                Border = 0
            };
            pdfPTable.AddCell(cell);
            // The table is added to the section only after all body and footer rows are written.
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Walks node's children in document order. Each child is cast to XmlElement, so a text or
        /// comment child throws InvalidCastException. A 单位工程 child always has its subtree walked,
        /// even when it gets no summary row itself, so detail rows nested under units that do not
        /// qualify still appear. 分部分项 children are not descended into.
        /// </summary>
        private static void WriteRows(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache, XmlNode node)
        {
            foreach (XmlNode xmlNode in node.ChildNodes)
            {
                XmlElement xmlElement = (XmlElement)xmlNode;
                string attribute = xmlElement.GetAttribute("专业");
                if (xmlNode.LocalName == "单位工程")
                {
                    // A unit qualifies through its own 专业 of 1, 2 or 3, or through a qualifying
                    // detail item anywhere below it, even when its own 专业 is some other value.
                    if (attribute == "1" || attribute == "2" || attribute == "3" || DivisionItemsReport.HasDetailItems(xmlNode))
                    {
                        decimal num = 0m;
                        DivisionItemsReport.SumAmount(xmlNode, ref num);
                        pdf.AddToCell2(xmlElement.GetAttribute("单位名称"));
                        pdf.AddToCell2(xmlElement.GetAttribute(""));
                        pdf.AddToCell2_Left(xmlElement.GetAttribute("专业名称"), 1, 1);
                        pdf.AddToCell2(xmlElement.GetAttribute(""));
                        pdf.AddToCell2_Right("", 1, 1);
                        pdf.AddToCell2_Right("", 1, 1);
                        // The summary total goes in the budget column, rounded to two places with
                        // midpoints away from zero: a sum of 12.345 prints as 12.35.
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdf.AddToCell2_Left(xmlElement.GetAttribute("备注"), 1, 1);
                    }
                    DivisionItemsReport.WriteRows(pdf, cache, xmlNode);
                }
                else if (xmlNode.LocalName == "分部分项")
                {
                    if (attribute == "1" || attribute == "2" || attribute == "3")
                    {
                        pdf.AddToCell2(xmlElement.GetAttribute("项目编码"));
                        pdf.AddToCell2(xmlElement.GetAttribute("项目名称"));
                        // The description cell joins 项目特征, 工程内容 and 项目特征描述 with no separator, and
                        // the empty ones are skipped.
                        string text = xmlElement.GetAttribute("项目特征");
                        if (!string.IsNullOrEmpty(xmlElement.GetAttribute("工程内容")))
                        {
                            text += xmlElement.GetAttribute("工程内容");
                        }
                        if (!string.IsNullOrEmpty(xmlElement.GetAttribute("项目特征描述")))
                        {
                            text += xmlElement.GetAttribute("项目特征描述");
                        }
                        pdf.AddToCell2_Left(text, 1, 1);
                        pdf.AddToCell2(xmlElement.GetAttribute("单位"));
                        // The three amount cells pass the raw attribute strings to ConvertJE,
                        // whereas the summary row rounds its total first.
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("金额1")), 1, 1);
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("金额2")), 1, 1);
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("预算合计金额")), 1, 1);
                        pdf.AddToCell2_Left(xmlElement.GetAttribute("备注"), 1, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Adds into total, recursively, the 金额1 of each 单位工程 that has no child nodes and 专业 1, 2
        /// or 3, plus the 预算合计金额 of each qualifying 分部分项 at any depth of 单位工程 nesting. Empty
        /// attributes count as 0, and other non-numeric text makes Convert.ToDecimal throw. For two
        /// qualifying items with 预算合计金额 "100.5" and "", total grows by 100.5.
        /// </summary>
        private static void SumAmount(XmlNode node, ref decimal total)
        {
            foreach (XmlNode xmlNode in node.ChildNodes)
            {
                if (xmlNode.LocalName == "单位工程")
                {
                    XmlElement xmlElement = (XmlElement)xmlNode;
                    string attribute = xmlElement.GetAttribute("专业");
                    // Only a unit with no child nodes adds its own 金额1; a unit with children is
                    // counted through its children instead, so the unit's amount and its items are
                    // not both added.
                    if (xmlNode.LocalName == "单位工程" && xmlNode.ChildNodes.Count == 0 && (attribute == "1" || attribute == "2" || attribute == "3"))
                    {
                        total += Convert.ToDecimal((xmlElement.GetAttribute("金额1") == "") ? "0" : xmlElement.GetAttribute("金额1"));
                    }
                    DivisionItemsReport.SumAmount(xmlNode, ref total);
                }
                else if (xmlNode.LocalName == "分部分项")
                {
                    XmlElement xmlElement2 = (XmlElement)xmlNode;
                    string attribute2 = xmlElement2.GetAttribute("专业");
                    if (attribute2 == "1" || attribute2 == "2" || attribute2 == "3")
                    {
                        total += Convert.ToDecimal((xmlElement2.GetAttribute("预算合计金额") == "") ? "0" : xmlElement2.GetAttribute("预算合计金额"));
                    }
                }
            }
        }

        /// <summary>
        /// Returns true at the first 分部分项 with 专业 1, 2 or 3 found depth first anywhere below node,
        /// descending into every child, 分部分项 elements included. Returns false when there is none or
        /// node has no children. Every child is cast to XmlElement, so a non-element child throws.
        /// </summary>
        protected static bool HasDetailItems(XmlNode node)
        {
            foreach (XmlNode xmlNode in node.ChildNodes)
            {
                string attribute = ((XmlElement)xmlNode).GetAttribute("专业");
                if (xmlNode.LocalName == "分部分项" && (attribute == "1" || attribute == "2" || attribute == "3"))
                {
                    return true;
                }
                if (DivisionItemsReport.HasDetailItems(xmlNode))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
