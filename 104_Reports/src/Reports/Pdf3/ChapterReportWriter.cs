/*
 * Renders a list chapter of a PDF report from the XML template in globalCache.doc_temp. Two
 * subtrees of the template are walked recursively, and each qualifying item element becomes a few
 * heading paragraphs followed by a seven-column table whose rows are chosen by the sort attribute
 * of each item_data child. Detail rows look up their data in MxList by pc4_id, parse prices and
 * quantities as decimals and print amounts rounded to two places. All output is gathered in one
 * shared Section and moved into pdfGenerate.document after each subtree and after every 300
 * tables. The static count tracks that batch position across calls, and WriteGcdj resets it before
 * drawing.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using PdfWriterDialog2;
using StringResources;

namespace Reports.Pdf3
{
    /// <summary>
    /// All members are static, so count is the only state kept between calls; everything else comes
    /// in through the arguments.
    /// </summary>
    public class ChapterReportWriter
    {
        /// <summary>
        /// Number of tables drawn since WriteGcdj last reset it. DrawTable increments it and
        /// flushes the section at each multiple of 300. It is not reset between the two subtrees,
        /// so one batch can span both.
        /// </summary>
        public static int count = 0;

        /// <summary>
        /// Creates the seven-column table and writes its header cells in bold 9-point. Widths are
        /// relative: out of a total of 18, the second and third columns get 4 each (about 22% of
        /// the width) and the rest get 2 each (about 11%). globalCache is not used. DrawTable calls
        /// SetFont again right after this returns, to leave bold for the data rows.
        /// </summary>
        private static PdfPTable getTitle2(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont(StringTable.Get(0), 9, iTextSharp.text.Font.BOLD);
            float[] fs = new float[] { 2, 4, 4, 2, 2, 2, 2 };
            PdfPTable gcdj = pdfGenerate.CreatePDFTable(7, fs);
            pdfGenerate.AddToCell2_Left("定额编号", 1, 7);
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("规  格");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("单价");
            pdfGenerate.AddToCell2("合价");
            pdfGenerate.AddToCell2("其中预算价");

            return gcdj;
        }

        /// <summary>
        /// Entry point for the chapter. The section is created from the current chapter before that
        /// chapter goes to AddInChapter and globalCache.chap is replaced. The method then draws the
        /// two subtrees, flushing the section after each, and finishes with a new section page and
        /// another fresh chapter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteGcdj(PDFGenerate pdfGenerate, GlobalCache globalCache, Dictionary<string, XmlNode> MxList)
        {
            Section section = pdfGenerate.CreateSection("工程量清单", 1, globalCache.chap);
            pdfGenerate.AddInChapter(globalCache.chap, true);
            globalCache.chap = new Chapter(1);
            pdfGenerate.SetFont(StringTable.Get(0), 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(iTextSharp.text.Element.ALIGN_CENTER, "工程量清单"), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(iTextSharp.text.Element.ALIGN_LEFT, StringTable.Get(4710)), section);
            // Restarts the 300-table batch counter for this chapter.
            count = 0;

            // The template must contain this subject. If SelectSingleNode returns null,
            // DrawForecast2 fails when it reads ChildNodes.
            XmlNode cont_itemList = globalCache.doc_temp.SelectSingleNode("//company/tds/subject[@name='qdnr']");
            DrawForecast2(pdfGenerate, globalCache, cont_itemList, MxList, section);

            // Moves everything the first subtree produced into the document and empties the
            // section, so the second subtree starts without it.
            foreach (iTextSharp.text.IElement iEle in section)
                pdfGenerate.document.Add(iEle);
            section.Clear();

            XmlNode cont_itemList2 = globalCache.doc_temp.SelectSingleNode("//company/tds/subject[@name='qdnr2']");
            DrawForecast1(pdfGenerate, globalCache, cont_itemList2, MxList, section);

            foreach (iTextSharp.text.IElement iEle in section)
                pdfGenerate.document.Add(iEle);
            section.Clear();

            pdfGenerate.NewSectionPage(section);
            globalCache.chap = new Chapter(1);
        }

        /// <summary>
        /// Walks the subtree depth-first. group elements recurse. item elements with isparent "1"
        /// are drawn with the narrow filter and not at parent level, while items whose isparent
        /// equals entry 696 are drawn at parent level with the wide filter. Items without item_data
        /// children, and all other elements, are skipped. Every child is cast to XmlElement, so a
        /// text or comment node in the template throws InvalidCastException.
        /// </summary>
        private static void DrawForecast2(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode cont_itemList, Dictionary<string, XmlNode> MxList, Section section)
        {
            foreach (XmlNode node in cont_itemList.ChildNodes)
            {
                XmlElement qdnr = (XmlElement)node;
                if (qdnr.LocalName == "group")
                {
                    DrawForecast2(pdfGenerate, globalCache, qdnr, MxList, section);
                }
                else if (qdnr.LocalName == "item" && qdnr.GetAttribute("isparent") == "1")
                {
                    if (node.SelectNodes("item_data").Count > 0)
                    {
                        DrawTable(pdfGenerate, globalCache, qdnr, "mc", "item[@isparent='3']", true, false, MxList, section);
                    }
                }
                else if (qdnr.LocalName == "item" && qdnr.GetAttribute("isparent") == StringTable.Get(696))
                {
                    if (node.SelectNodes("item_data").Count > 0)
                    {
                        DrawTable(pdfGenerate, globalCache, qdnr, "mc", "item[@isparent='3']", false, true, MxList, section);
                    }
                }
            }
        }

        /// <summary>
        /// Walks the second subtree the same way, but takes its element names from the string
        /// table. The narrow filter is switched on only when some item_data has sort equal to entry
        /// 4964; the loop stops at the first match. parentLevel is always false here, so
        /// DrawTable's 4964 block can run for these items.
        /// </summary>
        private static void DrawForecast1(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode cont_itemList, Dictionary<string, XmlNode> MxList, Section section)
        {
            foreach (XmlNode node in cont_itemList.ChildNodes)
            {
                XmlElement qdnr = (XmlElement)node;
                if (qdnr.LocalName == StringTable.Get(16902))
                {
                    DrawForecast1(pdfGenerate, globalCache, qdnr, MxList, section);
                }
                else if (qdnr.LocalName == StringTable.Get(21624))
                {
                    if (node.SelectNodes("item_data").Count > 0)
                    {
                        XmlNodeList wes = qdnr.SelectNodes("item_data");
                        bool shes = false;
                        foreach (XmlNode node2 in wes)
                        {
                            XmlElement qdnrDetail = (XmlElement)node2;
                            if (qdnrDetail.GetAttribute("sort") == StringTable.Get(4964))
                            {
                                shes = true;
                                break;
                            }
                        }

                        DrawTable(pdfGenerate, globalCache, qdnr, StringTable.Get(16050), StringTable.Get(21640), shes, false, MxList, section);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one item's heading paragraphs and its table into section. Each item_data child
        /// yields one row or a block of rows, chosen by the first sort branch that matches. A block
        /// lists the detailPath children of qdnr whose pc4_id is in MxList, skips the rest, and
        /// filters them by the MxList element's attribute named by entry 21528 (fylx). Every row
        /// writes exactly seven cells to match the columns, so adding or removing a cell shifts
        /// every later cell.
        /// </summary>
        private static void DrawTable(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlElement qdnr, string nameAttribute, string detailPath, bool narrowRateFilter, bool parentLevel, Dictionary<string, XmlNode> MxList, Section section)
        {
            pdfGenerate.SetFont(StringTable.Get(0), 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(iTextSharp.text.Element.ALIGN_LEFT, StringTable.Get(4710)), section);
            // The title is the item's nameAttribute value plus a fixed suffix. GetAttribute
            // returns an empty string for an absent attribute, so only the suffix would show.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(iTextSharp.text.Element.ALIGN_CENTER, qdnr.GetAttribute(nameAttribute) + StringTable.Get(21352)), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(iTextSharp.text.Element.ALIGN_LEFT, StringTable.Get(21362) + qdnr.GetAttribute(StringTable.Get(622)) + StringTable.Get(21372) + qdnr.GetAttribute("jldwmc")), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(iTextSharp.text.Element.ALIGN_LEFT, StringTable.Get(4710)), section);

            PdfPTable gcdj = getTitle2(pdfGenerate, globalCache);

            // Switches back to regular weight after the bold header row.
            pdfGenerate.SetFont(StringTable.Get(0), 9);

            // item_data children are handled in document order, so the table rows follow the
            // template's order.
            foreach (XmlNode node2 in qdnr.SelectNodes("item_data"))
            {
                XmlElement qdnrDetail = (XmlElement)node2;
                string sort = qdnrDetail.GetAttribute("sort");
                if (sort == StringTable.Get(696))
                {
                    AddSummaryRow(pdfGenerate, StringTable.Get(696), qdnrDetail.GetAttribute("xmmc"), qdnrDetail);
                }
                else if (sort == "1")
                {
                    AddSummaryRow(pdfGenerate, StringTable.Get(4876), qdnrDetail.GetAttribute("xmmc"), qdnrDetail);
                }
                else if (sort == StringTable.Get(4916))
                {
                    AddSummaryRow(pdfGenerate, StringTable.Get(21514), qdnrDetail.GetAttribute("xmmc"), qdnrDetail);
                    // Lists detail rows whose fylx equals entry 696. The amount is total times
                    // quantity, rounded half away from zero: a total of 12.345 and a quantity of 2
                    // give 24.69.
                    foreach (XmlNode node3 in qdnr.SelectNodes(detailPath))
                    {
                        XmlElement qdnrDetail2 = (XmlElement)node3;
                        if (!MxList.ContainsKey(qdnrDetail2.GetAttribute("pc4_id")))
                            continue;
                        XmlElement xe = (XmlElement)MxList[qdnrDetail2.GetAttribute("pc4_id")];
                        if (xe.GetAttribute(StringTable.Get(21528)) == StringTable.Get(696))
                        {
                            decimal countNumber = ToAmount(qdnrDetail2.GetAttribute(StringTable.Get(7476)));
                            decimal take_total = ToAmount(xe.GetAttribute("total"));
                            AddMaterialCells(pdfGenerate, xe);
                            pdfGenerate.AddToCell2(xe.GetAttribute("jldwmc"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(qdnrDetail2.GetAttribute(StringTable.Get(7476))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xe.GetAttribute("total")), 1, 1);
                            // The "#.00" format drops the leading zero, so 0.5 prints as ".50" and
                            // 0 as ".00" before ConvertQDJE sees the text.
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(Math.Round(take_total * countNumber, 2, MidpointRounding.AwayFromZero).ToString("#.00")), 1, 1);
                        }
                    }
                }
                else if (sort == StringTable.Get(4926))
                {
                    AddSummaryRow(pdfGenerate, StringTable.Get(21542), qdnrDetail.GetAttribute("xmmc"), qdnrDetail);
                    foreach (XmlNode node3 in qdnr.SelectNodes(detailPath))
                    {
                        XmlElement qdnrDetail2 = (XmlElement)node3;
                        if (!MxList.ContainsKey(qdnrDetail2.GetAttribute("pc4_id")))
                            continue;
                        XmlElement xe = (XmlElement)MxList[qdnrDetail2.GetAttribute("pc4_id")];
                        string fylx = xe.GetAttribute(StringTable.Get(21528));
                        bool show;
                        // With the narrow filter, only fylx "1" or entry 4976 qualify. Without it,
                        // entry 4780 is admitted as well.
                        if (narrowRateFilter)
                            show = fylx == "1" || fylx == StringTable.Get(4976);
                        else
                            show = fylx == "1" || fylx == StringTable.Get(4780) || fylx == StringTable.Get(4976);
                        if (show)
                        {
                            decimal countNumber = ToAmount(qdnrDetail2.GetAttribute(StringTable.Get(7476)));
                            decimal take_total = ToAmount(xe.GetAttribute("total"));
                            AddMaterialCells(pdfGenerate, xe);
                            string xmmc = xe.GetAttribute("xmmc");
                            // The last argument switches AddPriceCells to its alternate layout for
                            // two specific item names.
                            AddPriceCells(pdfGenerate, qdnrDetail2, xe, countNumber, take_total, xmmc == StringTable.Get(7846) || xmmc == StringTable.Get(21568));
                        }
                    }
                }
                else if (sort == StringTable.Get(5258))
                {
                    AddSummaryRow(pdfGenerate, StringTable.Get(21596), qdnrDetail.GetAttribute("xmmc"), qdnrDetail);
                    foreach (XmlNode node3 in qdnr.SelectNodes(detailPath))
                    {
                        XmlElement qdnrDetail2 = (XmlElement)node3;
                        if (!MxList.ContainsKey(qdnrDetail2.GetAttribute("pc4_id")))
                            continue;
                        XmlElement xe = (XmlElement)MxList[qdnrDetail2.GetAttribute("pc4_id")];
                        string fylx = xe.GetAttribute(StringTable.Get(21528));
                        // This block keeps only rows whose fylx equals entry 4826 or entry 4964.
                        if (fylx == StringTable.Get(4826) || fylx == StringTable.Get(4964))
                        {
                            decimal countNumber = ToAmount(qdnrDetail2.GetAttribute(StringTable.Get(7476)));
                            decimal take_total = ToAmount(xe.GetAttribute("total"));
                            AddMaterialCells(pdfGenerate, xe);
                            AddPriceCells(pdfGenerate, qdnrDetail2, xe, countNumber, take_total, xe.GetAttribute("xmmc") == StringTable.Get(21610));
                        }
                    }
                }
                else if (sort == StringTable.Get(4826))
                {
                    // Rate rows have no detail block. Their first cell is a fixed label taken from
                    // a different table entry than the sort value.
                    AddRateRow(pdfGenerate, StringTable.Get(4886), qdnrDetail);
                }
                else if (sort == StringTable.Get(4780))
                {
                    AddRateRow(pdfGenerate, "1", qdnrDetail);
                }
                else if (sort == StringTable.Get(4958))
                {
                    AddRateRow(pdfGenerate, StringTable.Get(4826), qdnrDetail);
                }
                else if (sort == StringTable.Get(4976))
                {
                    AddRateRow(pdfGenerate, StringTable.Get(4780), qdnrDetail);
                    // Lists price differences: the budget price from entry 19196 minus the total.
                    // Rows with a zero difference, or with fylx 696, 4958 or 4964, are left out.
                    // For a budget price of 10, a total of 8.5 and a quantity of 4, the row shows
                    // 1.50 and an amount of 6.00, or 0.06 when the unit is a rate unit.
                    foreach (XmlNode node3 in qdnr.SelectNodes(detailPath))
                    {
                        XmlElement qdnrDetail2 = (XmlElement)node3;
                        if (!MxList.ContainsKey(qdnrDetail2.GetAttribute("pc4_id")))
                            continue;
                        XmlElement xe = (XmlElement)MxList[qdnrDetail2.GetAttribute("pc4_id")];
                        decimal countNumber = ToAmount(qdnrDetail2.GetAttribute(StringTable.Get(7476)));
                        decimal budgetPrice = ToAmount(xe.GetAttribute(StringTable.Get(19196)));
                        decimal take_total = ToAmount(xe.GetAttribute("total"));
                        decimal difference = budgetPrice - take_total;
                        string fylx = xe.GetAttribute(StringTable.Get(21528));
                        if (difference != decimal.Zero && fylx != StringTable.Get(696) && fylx != StringTable.Get(4958) && fylx != StringTable.Get(4964))
                        {
                            AddMaterialCells(pdfGenerate, xe);
                            pdfGenerate.AddToCell2(xe.GetAttribute("jldwmc"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(qdnrDetail2.GetAttribute(StringTable.Get(7476))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(Math.Round(difference, 2, MidpointRounding.AwayFromZero).ToString("#.00")), 1, 1);
                            AddAmountCell(pdfGenerate, xe.GetAttribute("jldwmc"), difference * countNumber);
                        }
                    }
                }
                else if (!parentLevel && sort == StringTable.Get(4964))
                {
                    AddRateRow(pdfGenerate, StringTable.Get(4958), qdnrDetail);
                    foreach (XmlNode node3 in qdnr.SelectNodes(detailPath))
                    {
                        XmlElement qdnrDetail2 = (XmlElement)node3;
                        if (!MxList.ContainsKey(qdnrDetail2.GetAttribute("pc4_id")))
                            continue;
                        XmlElement xe = (XmlElement)MxList[qdnrDetail2.GetAttribute("pc4_id")];
                        decimal countNumber = ToAmount(qdnrDetail2.GetAttribute(StringTable.Get(7476)));
                        decimal take_total = ToAmount(xe.GetAttribute("total"));
                        if (xe.GetAttribute(StringTable.Get(21528)) == StringTable.Get(4780))
                        {
                            AddMaterialCells(pdfGenerate, xe);
                            pdfGenerate.AddToCell2(xe.GetAttribute("jldwmc"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(qdnrDetail2.GetAttribute(StringTable.Get(7476))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xe.GetAttribute("total")), 1, 1);
                            AddAmountCell(pdfGenerate, xe.GetAttribute("jldwmc"), take_total * countNumber);
                        }
                    }
                }
                else if (sort == StringTable.Get(5340))
                {
                    // At parent level the first cell uses entry 4958, the same label the 4964
                    // block writes when it runs below parent level.
                    AddRateRow(pdfGenerate, parentLevel ? StringTable.Get(4958) : StringTable.Get(4976), qdnrDetail);
                }
                else if (sort == StringTable.Get(4970))
                {
                    // Unlike the other summary rows, the name comes from entry 248 rather than
                    // xmmc, and the first cell is empty.
                    AddSummaryRow(pdfGenerate, "", StringTable.Get(248), qdnrDetail);
                }
            }
            // The table is added only after all rows are written. An item whose item_data match no
            // branch still gets its headings and a header-only table.
            pdfGenerate.AddInSection(gcdj, section);

            count++;
            const int sectionBatch = 300;
            // Every 300th table flushes the section into the document and forces a collection. The
            // 300th and 600th tables trigger it; the 301st does not.
            if (count % sectionBatch == 0)
            {
                foreach (iTextSharp.text.IElement iEle in section)
                    pdfGenerate.document.Add(iEle);
                section.Clear();
                GC.Collect();
            }
        }

        /// <summary>
        /// Writes seven cells: the label, the name, an empty spec cell, the unit text from entry
        /// 17464, the value of the attribute named by entry 226, an empty price cell and the
        /// subtotal.
        /// </summary>
        private static void AddSummaryRow(PDFGenerate pdfGenerate, string firstCell, string name, XmlElement qdnrDetail)
        {
            pdfGenerate.AddToCell2(firstCell);
            pdfGenerate.AddToCell2_Left(name, 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2(StringTable.Get(17464));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(qdnrDetail.GetAttribute(StringTable.Get(226))), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(qdnrDetail.GetAttribute("subtotal")), 1, 1);
        }

        /// <summary>
        /// Works like AddSummaryRow, but the entry 226 value gets the suffix from entry 21556,
        /// which is one of the units IsRateUnit accepts. If the value is "0" or empty, it goes
        /// through ConvertQDJE instead. The next cell is blank in both cases.
        /// </summary>
        private static void AddRateRow(PDFGenerate pdfGenerate, string firstCell, XmlElement qdnrDetail)
        {
            pdfGenerate.AddToCell2(firstCell);
            pdfGenerate.AddToCell2_Left(qdnrDetail.GetAttribute("xmmc"), 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2(StringTable.Get(17464));
            string quantity = qdnrDetail.GetAttribute(StringTable.Get(226));
            if (quantity == "0" || string.IsNullOrEmpty(quantity))
            {
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(quantity), 1, 1);
                pdfGenerate.AddToCell2("");
            }
            else
            {
                pdfGenerate.AddToCell2_Right(quantity + StringTable.Get(21556), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
            }
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(qdnrDetail.GetAttribute("subtotal")), 1, 1);
        }

        /// <summary>
        /// Writes the first three cells of a detail row: an empty code cell, the item's xmmc and
        /// its gggxh. Callers must add four more cells to complete the row.
        /// </summary>
        private static void AddMaterialCells(PDFGenerate pdfGenerate, XmlElement xe)
        {
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(xe.GetAttribute("xmmc"), 1, 1);
            pdfGenerate.AddToCell2_Left(xe.GetAttribute("gggxh"), 1, 1);
        }

        /// <summary>
        /// Completes a detail row with four cells. When the unit is a rate unit and nameMatches
        /// holds, the detail's entry 21582 value goes in both the quantity and amount columns, with
        /// entry 696 as the price. Otherwise the row shows the unit, the quantity, the total and
        /// the computed amount.
        /// </summary>
        private static void AddPriceCells(PDFGenerate pdfGenerate, XmlElement qdnrDetail2, XmlElement xe, decimal countNumber, decimal take_total, bool nameMatches)
        {
            string unit = xe.GetAttribute("jldwmc");
            if (IsRateUnit(unit) && nameMatches)
            {
                pdfGenerate.AddToCell2(StringTable.Get(17464));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(qdnrDetail2.GetAttribute(StringTable.Get(21582))), 1, 1);
                pdfGenerate.AddToCell2_Right(StringTable.Get(696), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(qdnrDetail2.GetAttribute(StringTable.Get(21582))), 1, 1);
            }
            else
            {
                pdfGenerate.AddToCell2(unit);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(qdnrDetail2.GetAttribute(StringTable.Get(7476))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xe.GetAttribute("total")), 1, 1);
                AddAmountCell(pdfGenerate, unit, take_total * countNumber);
            }
        }

        /// <summary>
        /// Rounds to two places, half away from zero, and first divides by 100 for rate units. An
        /// amount of 350 prints as 3.50 with a rate unit and as 350.00 otherwise. A value of 2.125
        /// rounds to 2.13, not to the 2.12 that banker's rounding would give.
        /// </summary>
        private static void AddAmountCell(PDFGenerate pdfGenerate, string unit, decimal amount)
        {
            if (IsRateUnit(unit))
            {
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(Math.Round(amount / 100, 2, MidpointRounding.AwayFromZero).ToString("#.00")), 1, 1);
            }
            else
            {
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString("#.00")), 1, 1);
            }
        }

        /// <summary>
        /// Units are matched by exact string comparison against two table entries, so any
        /// difference in case or surrounding spaces makes a unit count as an ordinary one.
        /// </summary>
        private static bool IsRateUnit(string unit)
        {
            return unit == StringTable.Get(21556) || unit == StringTable.Get(21562);
        }

        /// <summary>
        /// A missing or empty attribute counts as zero. Any other text goes to Convert.ToDecimal,
        /// which parses with the current culture and throws FormatException if the text is not a
        /// number.
        /// </summary>
        private static decimal ToAmount(string value)
        {
            return Convert.ToDecimal(string.IsNullOrEmpty(value) ? "0" : value);
        }
    }

}
