/*
 * Builds the 评审结果表 section of a PDF from the XML held in globalCache.doc_temp. WriteReport indexes
 * every Sgqd row by its 内容与范围Id, then walks two trees: the Qdfb part with gcdj_1 and the
 * Jyfbdjb/Fbb part with gcdj_2. For each list that has rows, a walker writes a heading and a
 * two-line header from CreateTableHeader. It then writes one seven-cell table line per Row, chosen
 * by its 章无表 value, and some of those lines are followed by detail lines that reach through the
 * list's Jexj children into the shared index. Cells are handed to pdfGenerate without naming a
 * table, so the order matters: the header table is made first, the rows come next, and the table
 * is placed in the section last. The index is built once, and after that it is only read.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;

namespace Reports.Gcdj
{
    /// <summary>
    /// 评审结果表
    /// </summary>
    public class UnitPriceReportWriter
    {
        /// <summary>
        /// 生成清单表格表头
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTableHeader(PDFGenerate pdfGenerate, GlobalCache gCache, XmlNode qdxmsNode)
        {
            // Sets the header font before any header cell is created. The caller calls the
            // two-argument SetFont right after this returns, so body cells do not keep the style
            // argument 1 used here.
            pdfGenerate.SetFont("宋体", 10f, 1);
            // Seven relative column widths that add up to 16. The second column, which holds
            // names, gets 4/16 (a quarter of the width) and each of the other six gets 2/16 (an
            // eighth). These seven columns match the seven labels below and the seven cells that
            // every body line adds.
            float[] widths = new float[]
            {
        2f,
        4f,
        2f,
        2f,
        2f,
        2f,
        2f
            };
            // This outer table is the one returned. The caller fills it with body lines and then
            // places it in the section.
            PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
            // In iTextSharp, HeaderRows = 1 repeats the table's first row on every page the table
            // spans. That first row is the nested header table added at the end of this method, so
            // both header lines reappear after a page break.
            table.HeaderRows = 1;
            // Gathers one "章节名称" fragment per matching row. It stays empty when the node has no
            // such rows, and the header's wide cell then shows nothing.
            string chapterText = "";
            // The same widths again, for the nested header table, so that its seven columns line
            // up exactly with the outer table's.
            widths = new float[]
            {
        2f,
        4f,
        2f,
        2f,
        2f,
        2f,
        2f
            };
            // The inner table holds the two header lines. It is not returned. It goes into the
            // outer table as a single cell by the AddToCell2 call below.
            PdfPTable headerTable = pdfGenerate.CreatePDFTable(widths);
            // An Fbb node keeps its chapter rows one level down, under Sgqdxms; any other node
            // keeps them as direct Row children. gcdj_1 passes Qd nodes and gcdj_2 passes Sgqd
            // nodes, so on those paths the else branch runs.
            if (qdxmsNode.LocalName == "Fbb")
            {
                foreach (XmlNode chapterNode in qdxmsNode.SelectNodes("Sgqdxms/Row"))
                {
                    XmlElement chapter = (XmlElement)chapterNode;
                    // Each fragment is the label, then 序号, a space, 名称 and five spaces. For
                    // example, rows (序号 1, 名称 A) and (序号 2, 名称 B) give "章节名称: 1 A     章节名称: 2 B
                    // ", with the trailing spaces kept.
                    chapterText = chapterText + "章节名称: " + chapter.GetAttribute("序号") + " " + chapter.GetAttribute("名称") + "     ";
                }
            }
            else
            {
                // These are the same Row children the caller loops over for the body. The header
                // therefore names every row, including rows whose 章无表 matches no case and so
                // produce no body line.
                foreach (XmlNode chapterNode in qdxmsNode.SelectNodes("Row"))
                {
                    XmlElement chapter = (XmlElement)chapterNode;
                    chapterText = chapterText + "章节名称: " + chapter.GetAttribute("序号") + " " + chapter.GetAttribute("名称") + "     ";
                }
            }
            // First header line: a 序号 cell, then the chapter text spanning the other six columns.
            // 1 + 6 = 7 fills the row.
            headerTable.AddCell(pdfGenerate.CreateCell2("序号"));
            headerTable.AddCell(pdfGenerate.CreateCell2(chapterText, 1, 6));
            // Second header line: seven labels in the same order the body lines fill their cells
            // (ordinal, name, features, unit, quantity, unit price, amount). Body lines put the
            // item's 说明 or a dash in the 计量单位 column.
            headerTable.AddCell(pdfGenerate.CreateCell2("编号"));
            headerTable.AddCell(pdfGenerate.CreateCell2("名称"));
            headerTable.AddCell(pdfGenerate.CreateCell2("项目特征"));
            headerTable.AddCell(pdfGenerate.CreateCell2("计量单位"));
            headerTable.AddCell(pdfGenerate.CreateCell2("工程量"));
            headerTable.AddCell(pdfGenerate.CreateCell2("单价"));
            headerTable.AddCell(pdfGenerate.CreateCell2("金额"));
            // Hands the whole inner table to pdfGenerate as one cell spanning 1 and 7. The outer
            // table is not passed here, nor in the body calls of gcdj_1 and gcdj_2, so the cells
            // reach `table` only because pdfGenerate created it above. Making another table before
            // the body rows are written would break that link.
            pdfGenerate.AddToCell2(headerTable, 1, 7);
            // Returns the outer table, which now carries the header as its first row. The caller
            // adds it to the section only after every body line is in.
            return table;
        }

        /// <summary>
        /// 写评审结果表
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //清单报价的节点
            globalCache.ReadNode("清单报价");
            // Opens the one section both walkers write into, numbered through globalCache.chap.
            // All lists from both parts end up as consecutive content of this section.
            Section currSection = pdfGenerate.CreateSection("评审结果表", 1, globalCache.chap);
            // 18-point font for the title paragraph only. Each walker sets 9 point before a list
            // heading and 10 point before its body.
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "评审结果表"), currSection);
            // The "//" path picks up Sgqd rows anywhere in doc_temp, not only those under one
            // part. A detail line in either walker can therefore point at a row from any list.
            XmlNodeList rowNodes = globalCache.doc_temp.SelectNodes("//Sgqd/Row");
            // Maps 内容与范围Id to its Sgqd row. It is filled once here and then only read by every
            // recursion level of gcdj_1 and gcdj_2.
            Dictionary<string, XmlNode> rowsById = new Dictionary<string, XmlNode>();
            foreach (XmlNode rowNode in rowNodes)
            {
                XmlElement row = (XmlElement)rowNode;
                // For a repeated Id the first row in document order wins, and the later duplicate
                // is skipped. Without this check, Dictionary.Add would throw ArgumentException on
                // the second row with, for example, Id "A1".
                if (!rowsById.ContainsKey(row.GetAttribute("内容与范围Id")))
                    rowsById.Add(row.GetAttribute("内容与范围Id"), rowNode);
            }
            // Takes the first Qdfb element in document order. gcdj_1 calls SelectNodes on it
            // straight away, so if it is missing a NullReferenceException stops the report here.
            XmlNode listNode = globalCache.doc_temp.SelectSingleNode("//Qdfb");
            ArrayList itemList = new ArrayList();
            // The 清单 part is written first, so all of its tables come before those of the second
            // part in the section.
            gcdj_1(pdfGenerate, globalCache, itemList, listNode, rowsById, currSection);
            // The second walk starts at the first Fbb under Jyfbdjb. It has the same requirement
            // as above: gcdj_2 dereferences it at once.
            listNode = globalCache.doc_temp.SelectSingleNode("//Jyfbdjb/Fbb");
            itemList = new ArrayList();
            // Reuses the index built above, with no rebuild.
            gcdj_2(pdfGenerate, globalCache, itemList, listNode, rowsById, currSection);
        }

        /// <summary>
        /// 写清单分部的评审表（含下级分部）
        /// </summary>
        /// <param name="pdfGenerate">文档</param>
        /// <param name="globalCache">缓存</param>
        /// <param name="itemList">子项集合</param>
        /// <param name="parentNode">分部节点</param>
        /// <param name="rowsById">清单行</param>
        /// <param name="section">章节</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void gcdj_1(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList itemList, XmlNode parentNode, Dictionary<string, XmlNode> rowsById, Section section)
        {
            // Recurses into child Qdfbb parts before handling this node's own Qd lists, so nested
            // parts print first. For example, a Qdfb holding Qd X and a child Qdfbb holding Qd Y
            // prints Y's table, then X's.
            foreach (XmlNode childNode in parentNode.SelectNodes("Qdfbb"))
            {
                gcdj_1(pdfGenerate, globalCache, itemList, childNode, rowsById, section);
            }
            // Each Qd list with rows becomes a heading, one table and a page break, in the order
            // the Qd elements appear under this part.
            foreach (XmlNode listNode in parentNode.SelectNodes("Qd"))
            {
                XmlElement listElement = (XmlElement)listNode;
                // A list with no Row children prints nothing at all: no heading, no table and no
                // page break.
                if (listNode.SelectNodes("Row").Count != 0)
                {
                    // 9-point font for the four heading paragraphs that come before the table.
                    pdfGenerate.SetFont("宋体", 9f);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
                    // The list's 名称 as a paragraph, using the same first argument 1 that
                    // WriteReport uses for the report title.
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, listElement.GetAttribute("名称")), section);
                    // A dotted lead-in followed by 序号 and 说明 joined by " - ". If both attributes
                    // are blank the line still ends in " - ".
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "..........................部分     " + listElement.GetAttribute("序号") + " - " + listElement.GetAttribute("说明")), section);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
                    //表头
                    PdfPTable table = CreateTableHeader(pdfGenerate, globalCache, listNode);
                    // Switches to the 10-point body font after CreateTableHeader set its own
                    // header font.
                    pdfGenerate.SetFont("宋体", 10f);
                    // Only ordinary chapter-15 rows use this counter. It restarts at 1 for every
                    // list, so numbering never carries over between tables.
                    int rowNumber = 1;
                    decimal chapter1Amount = 0.0m;
                    decimal chapter2Amount = 0.0m;
                    decimal chapter3Amount = 0.0m;
                    decimal chapter4Amount = 0.0m;
                    decimal chapter5Amount = 0.0m;
                    decimal chapter6Amount = 0.0m;
                    decimal chapter7Amount = 0.0m;
                    decimal chapter8Amount = 0.0m;
                    decimal chapter9Amount = 0.0m;
                    decimal chapter10Amount = 0.0m;
                    decimal chapter11Amount = 0.0m;
                    decimal chapter12Amount = 0.0m;
                    decimal chapter13Amount = 0.0m;
                    decimal chapter14Amount = 0.0m;
                    decimal chapter15Amount = 0.0m;
                    decimal chapter16Amount = 0.0m;
                    decimal chapter17Amount = 0.0m;
                    decimal chapter18Amount = 0.0m;
                    // Set only by a chapter-14 row, and read only by the 零星工作项目表 row of chapter
                    // 15. The result therefore depends on whether the chapter-14 row comes earlier
                    // in the list.
                    bool chapter14Written = false;
                    // Rows are handled in document order. Every branch writes whole groups of
                    // seven cells, one per column, which keeps later lines aligned. A branch that
                    // wrote a different count would shift every cell after it.
                    foreach (XmlNode rowNode in listNode.SelectNodes("Row"))
                    {
                        XmlElement row = (XmlElement)rowNode;
                        // 章无表 selects the layout. Any value other than "1" to "18", including a
                        // missing attribute (which GetAttribute returns as an empty string),
                        // matches no case, so the row writes no cells.
                        string chapter = row.GetAttribute("章无表");
                        switch (chapter)
                        {
                            case "1":
                                // A blank 金额 is read as "0". Any other non-numeric text makes
                                // Convert.ToDecimal throw FormatException under the current
                                // culture's number rules, which stops the whole report.
                                chapter1Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                // Chapters 1 to 8 take the Chinese numerals 一 to 八 as their
                                // ordinal. A summary line is: ordinal, left-aligned name, empty
                                // features, a dash for unit, empty quantity and price, then the
                                // amount right-aligned.
                                pdfGenerate.AddToCell2("一");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                // ConvertJE receives the raw 金额 text, not the parsed decimal. A
                                // blank attribute reaches it as an empty string, not as 0.
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                continue;
                            case "2":
                                chapter2Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("二");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                continue;
                            // Chapter 9 opens the first Arabic-numbered group ("1"; chapters 10
                            // and 11 follow as "2" and "3"). Its summary line is followed by the
                            // Jexj detail lines whose item has 章无表 "1".
                            case "9":
                                chapter9Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("1");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                // Details come from the list's own Jexj element. If there is no
                                // Jexj, only the summary line is written.
                                if (listNode.SelectSingleNode("Jexj") != null)
                                {
                                    // Each child of Jexj is cast to XmlElement, so Jexj must
                                    // contain only elements. The whole Jexj is scanned again for
                                    // every chapter 6, 8, 9, 10, 11 or 13 row, and each scan keeps
                                    // only the items of its own kind.
                                    foreach (XmlNode detailNode in listNode.SelectSingleNode("Jexj").ChildNodes)
                                    {
                                        XmlElement detail = (XmlElement)detailNode;
                                        // A detail line needs a non-empty Id that exists in
                                        // rowsById. Any other detail is skipped with nothing
                                        // written.
                                        if (detail.GetAttribute("内容与范围Id") != "" && rowsById.ContainsKey(detail.GetAttribute("内容与范围Id").ToString()))
                                        {
                                            // The indexed Sgqd row supplies the name, features, 说明
                                            // (shown in the unit column), its own 章无表 and its
                                            // price 金额. The detail element supplies only the
                                            // quantity.
                                            XmlNode itemNode = rowsById[detail.GetAttribute("内容与范围Id").ToString()];
                                            XmlElement item = (XmlElement)itemNode;
                                            string remark = item.GetAttribute("说明");
                                            string itemChapter = item.GetAttribute("章无表");
                                            decimal quantity = Convert.ToDecimal((detail.GetAttribute("工程量") == "") ? "0" : detail.GetAttribute("工程量"));
                                            decimal price = Convert.ToDecimal((item.GetAttribute("金额") == "") ? "0" : item.GetAttribute("金额"));
                                            // Only items whose own 章无表 is "1" appear under chapter
                                            // 9. Items of other kinds wait for the scan under
                                            // their own chapter.
                                            if (itemChapter == "1")
                                            {
                                                pdfGenerate.AddToCell2("");
                                                pdfGenerate.AddToCell2_Left(item.GetAttribute("名称"), 1, 1);
                                                pdfGenerate.AddToCell2_Left(item.GetAttribute("项目特征"), 1, 1);
                                                pdfGenerate.AddToCell2(remark);
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(quantity.ToString()), 1, 1);
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(price.ToString()), 1, 1);
                                                // Amount is price × quantity, rounded to 2 places
                                                // with halves away from zero. For example, price
                                                // 10.25 and quantity 0.5 give 5.125, which becomes
                                                // 5.13; the default banker's rounding would give
                                                // 5.12.
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                            }
                                        }
                                    }
                                }
                                continue;
                            case "10":
                                // Chapter 10 is numbered "2" and is followed by detail lines for
                                // 章无表 "2" items.
                                chapter10Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("2");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                if (listNode.SelectSingleNode("Jexj") != null)
                                {
                                    foreach (XmlNode detailNode in listNode.SelectSingleNode("Jexj").ChildNodes)
                                    {
                                        XmlElement detail = (XmlElement)detailNode;
                                        if (detail.GetAttribute("内容与范围Id") != "" && rowsById.ContainsKey(detail.GetAttribute("内容与范围Id").ToString()))
                                        {
                                            XmlNode itemNode = rowsById[detail.GetAttribute("内容与范围Id").ToString()];
                                            XmlElement item = (XmlElement)itemNode;
                                            string remark = item.GetAttribute("说明");
                                            string itemChapter = item.GetAttribute("章无表");
                                            string auditFlag = item.GetAttribute("审计远离");
                                            decimal quantity = Convert.ToDecimal((detail.GetAttribute("工程量") == "") ? "0" : detail.GetAttribute("工程量"));
                                            // The estimate is read from the detail element, not
                                            // from the indexed row. It is used only by the 材料暂估价
                                            // layout below.
                                            decimal estimatedPrice = Convert.ToDecimal((detail.GetAttribute("预估单价") == "") ? "0" : detail.GetAttribute("预估单价"));
                                            decimal price = Convert.ToDecimal((item.GetAttribute("金额") == "") ? "0" : item.GetAttribute("金额"));
                                            // Only items with 章无表 "2", a non-empty 说明 and 审计远离
                                            // exactly "0" qualify. Other 审计远离 values are listed
                                            // under chapters 6, 8 and 13 instead.
                                            if (itemChapter == "2" && remark != "" && auditFlag == "0")
                                            {
                                                // A 材料暂估价 item shows the estimate in the quantity
                                                // column, "1" as the price and the estimate again as
                                                // the amount, i.e. estimate × 1. For example, 预估单价
                                                // 8000 gives 8000 | 1 | 8000. Its 工程量 and 金额 are not
                                                // shown.
                                                if (remark == "材料暂估价")
                                                {
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(item.GetAttribute("名称"), 1, 1);
                                                    pdfGenerate.AddToCell2_Left(item.GetAttribute("项目特征"), 1, 1);
                                                    // The unit column gets a dash instead of the 说明 text
                                                    // for this layout.
                                                    pdfGenerate.AddToCell2("—");
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(estimatedPrice.ToString()), 1, 1);
                                                    pdfGenerate.AddToCell2_Right("1", 1, 1);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(estimatedPrice.ToString()), 1, 1);
                                                }
                                                else
                                                {
                                                    // Any other 说明 uses the same quantity × price line
                                                    // as chapter 9, with the 说明 text in the unit column.
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(item.GetAttribute("名称"), 1, 1);
                                                    pdfGenerate.AddToCell2_Left(item.GetAttribute("项目特征"), 1, 1);
                                                    pdfGenerate.AddToCell2(remark);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(quantity.ToString()), 1, 1);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(price.ToString()), 1, 1);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                }
                                            }
                                        }
                                    }
                                }
                                continue;
                            case "11":
                                // Chapter 11 is numbered "3" and lists 章无表 "3" items, expanding
                                // those that have sub rows.
                                chapter11Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("3");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                if (listNode.SelectSingleNode("Jexj") != null)
                                {
                                    foreach (XmlNode detailNode in listNode.SelectSingleNode("Jexj").ChildNodes)
                                    {
                                        XmlElement detail = (XmlElement)detailNode;
                                        if (detail.GetAttribute("内容与范围Id") != "" && rowsById.ContainsKey(detail.GetAttribute("内容与范围Id").ToString()))
                                        {
                                            XmlNode itemNode = rowsById[detail.GetAttribute("内容与范围Id").ToString()];
                                            XmlElement item = (XmlElement)itemNode;
                                            string remark = item.GetAttribute("说明");
                                            string itemChapter = item.GetAttribute("章无表");
                                            decimal quantity = Convert.ToDecimal((detail.GetAttribute("工程量") == "") ? "0" : detail.GetAttribute("工程量"));
                                            decimal price = Convert.ToDecimal((item.GetAttribute("金额") == "") ? "0" : item.GetAttribute("金额"));
                                            decimal estimatedPrice = Convert.ToDecimal((detail.GetAttribute("预估单价") == "") ? "0" : detail.GetAttribute("预估单价"));
                                            // Qualifies items with 章无表 "3" whose 说明 is neither
                                            // blank nor the single dash "-".
                                            if (itemChapter == "3" && remark != "" && remark != "-")
                                            {
                                                // If the item has Jsxj/Row sub rows, they replace
                                                // the item's own line. Each sub row is resolved
                                                // through rowsById by its own Id.
                                                XmlNodeList subRows = itemNode.SelectNodes("Jsxj/Row");
                                                if (subRows.Count > 0)
                                                {
                                                    foreach (XmlNode subRowNode in subRows)
                                                    {
                                                        XmlElement subRow = (XmlElement)subRowNode;
                                                        // The sub row's quantity is multiplied by the detail
                                                        // quantity of the parent item below. A blank value
                                                        // counts as 0, which zeroes both the quantity and
                                                        // amount cells.
                                                        decimal subQuantity = Convert.ToDecimal((subRow.GetAttribute("工程量") == "") ? "0" : subRow.GetAttribute("工程量"));
                                                        // Sub rows whose Id is not in the index are skipped,
                                                        // and the rest of the item's sub rows still print.
                                                        if (rowsById.ContainsKey(subRow.GetAttribute("内容与范围Id").ToString()))
                                                        {
                                                            XmlNode subItemNode = rowsById[subRow.GetAttribute("内容与范围Id").ToString()];
                                                            XmlElement subItem = (XmlElement)subItemNode;
                                                            decimal subPrice = Convert.ToDecimal((subItem.GetAttribute("金额") == "") ? "0" : subItem.GetAttribute("金额"));
                                                            pdfGenerate.AddToCell2("");
                                                            pdfGenerate.AddToCell2_Left(subItem.GetAttribute("名称"), 1, 1);
                                                            pdfGenerate.AddToCell2_Left(subItem.GetAttribute("项目特征"), 1, 1);
                                                            pdfGenerate.AddToCell2(subItem.GetAttribute("说明"));
                                                            // Quantity is subQuantity × quantity rounded to 6
                                                            // places; amount is subQuantity × quantity ×
                                                            // subPrice rounded to 2. For example, sub quantity
                                                            // 1.5, detail quantity 2 and price 10.25 give 3 and
                                                            // 30.75.
                                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subQuantity * quantity, 6, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                            // The price cell passes the sub item's raw 金额 text
                                                            // to ConvertJE, while the amount uses the parsed
                                                            // value, where a blank counts as 0.
                                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subItem.GetAttribute("金额")), 1, 1);
                                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subQuantity * quantity * subPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                        }
                                                    }
                                                }
                                                else if (remark == "材料暂估价")
                                                {
                                                    // With no sub rows, a 材料暂估价 item uses the same
                                                    // estimate × 1 layout as chapter 10.
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(item.GetAttribute("名称"), 1, 1);
                                                    pdfGenerate.AddToCell2_Left(item.GetAttribute("项目特征"), 1, 1);
                                                    pdfGenerate.AddToCell2("—");
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(estimatedPrice.ToString()), 1, 1);
                                                    pdfGenerate.AddToCell2_Right("1", 1, 1);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(estimatedPrice.ToString()), 1, 1);
                                                }
                                                else
                                                {
                                                    // Otherwise the item shows quantity, its 金额 as
                                                    // price, and their product rounded to 2 places, half
                                                    // away from zero.
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(item.GetAttribute("名称"), 1, 1);
                                                    pdfGenerate.AddToCell2_Left(item.GetAttribute("项目特征"), 1, 1);
                                                    pdfGenerate.AddToCell2(remark);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(quantity.ToString()), 1, 1);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(price.ToString()), 1, 1);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                }
                                            }
                                        }
                                    }
                                }
                                continue;
                            case "3":
                                // Chapters 3, 4, 5 and 7 write only their summary line, with no
                                // detail lines.
                                chapter3Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("三");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                continue;
                            case "4":
                                chapter4Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("四");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                continue;
                            case "5":
                                chapter5Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("五");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                continue;
                            case "6":
                                // Chapter 6 is followed by lines that price the difference between
                                // each item's 金额 and 金额管理费.
                                chapter6Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("六");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                if (listNode.SelectSingleNode("Jexj") != null)
                                {
                                    foreach (XmlNode detailNode in listNode.SelectSingleNode("Jexj").ChildNodes)
                                    {
                                        XmlElement detail = (XmlElement)detailNode;
                                        if (detail.GetAttribute("内容与范围Id") != "" && rowsById.ContainsKey(detail.GetAttribute("内容与范围Id").ToString()))
                                        {
                                            XmlNode itemNode = rowsById[detail.GetAttribute("内容与范围Id").ToString()];
                                            XmlElement item = (XmlElement)itemNode;
                                            string remark = item.GetAttribute("说明");
                                            string itemChapter = item.GetAttribute("章无表");
                                            string auditFlag = item.GetAttribute("审计远离");
                                            decimal quantity = Convert.ToDecimal((detail.GetAttribute("工程量") == "") ? "0" : detail.GetAttribute("工程量"));
                                            decimal price = Convert.ToDecimal((item.GetAttribute("金额") == "") ? "0" : item.GetAttribute("金额"));
                                            // A blank 金额管理费 counts as 0. The difference below is
                                            // then negative whenever 金额 is positive, and such
                                            // items still qualify because the two prices differ.
                                            decimal priceWithFee = Convert.ToDecimal((item.GetAttribute("金额管理费") == "") ? "0" : item.GetAttribute("金额管理费"));
                                            // Difference = fee-inclusive price − plain price. For
                                            // example, 金额 100 and 金额管理费 103 give 3.
                                            decimal priceDifference = priceWithFee - price;
                                            decimal estimatedPrice = Convert.ToDecimal((detail.GetAttribute("预估单价") == "") ? "0" : detail.GetAttribute("预估单价"));
                                            // && binds tighter than ||, so the test reads: (章无表
                                            // "2" with 审计远离 "0") or 章无表 "3", and in both cases 金额
                                            // must differ from 金额管理费. Equal prices produce no
                                            // line.
                                            if ((itemChapter == "2" && auditFlag == "0" || itemChapter == "3") && price != priceWithFee)
                                            {
                                                // Sub rows, when present, replace the item's line,
                                                // as in chapter 11, but here they show fee
                                                // differences rather than prices.
                                                XmlNodeList subRows = itemNode.SelectNodes("Jsxj/Row");
                                                if (subRows.Count > 0)
                                                {
                                                    foreach (XmlNode subRowNode in subRows)
                                                    {
                                                        XmlElement subRow = (XmlElement)subRowNode;
                                                        decimal subQuantity = Convert.ToDecimal((subRow.GetAttribute("工程量") == "") ? "0" : subRow.GetAttribute("工程量"));
                                                        if (rowsById.ContainsKey(subRow.GetAttribute("内容与范围Id").ToString()))
                                                        {
                                                            XmlNode subItemNode = rowsById[subRow.GetAttribute("内容与范围Id").ToString()];
                                                            XmlElement subItem = (XmlElement)subItemNode;
                                                            decimal subPrice = Convert.ToDecimal((subItem.GetAttribute("金额") == "") ? "0" : subItem.GetAttribute("金额"));
                                                            decimal subPriceWithFee = Convert.ToDecimal((subItem.GetAttribute("金额管理费") == "") ? "0" : subItem.GetAttribute("金额管理费"));
                                                            // Each sub item is shown only if its own difference
                                                            // is non-zero. A parent that qualifies can still end
                                                            // up with no visible lines.
                                                            if (subPriceWithFee - subPrice != decimal.Zero)
                                                            {
                                                                pdfGenerate.AddToCell2("");
                                                                pdfGenerate.AddToCell2_Left(subItem.GetAttribute("名称"), 1, 1);
                                                                pdfGenerate.AddToCell2_Left(subItem.GetAttribute("项目特征"), 1, 1);
                                                                pdfGenerate.AddToCell2(subItem.GetAttribute("说明"));
                                                                // Quantity is sub quantity × detail quantity (6
                                                                // places). Price is the rounded difference, and
                                                                // amount is the product (2 places). For example, 2 ×
                                                                // 3 with 金额 50 and 金额管理费 52.5 gives 6, 2.5 and 15.
                                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subQuantity * quantity, 6, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subPriceWithFee - subPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subQuantity * quantity * (subPriceWithFee - subPrice), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Without sub rows, the item's own line is written,
                                                    // with 说明 in the unit column.
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(item.GetAttribute("名称"), 1, 1);
                                                    pdfGenerate.AddToCell2_Left(item.GetAttribute("项目特征"), 1, 1);
                                                    pdfGenerate.AddToCell2(remark);
                                                    if (remark == "材料暂估价")
                                                    {
                                                        // The quantity cell is the decimal's own ToString
                                                        // text, not passed through ConvertJE. It keeps the
                                                        // scale parsed from 工程量, so "12.50" prints as
                                                        // "12.50".
                                                        pdfGenerate.AddToCell2_Right(quantity.ToString(), 1, 1);
                                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(priceDifference, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                        // For 材料暂估价 the amount is divided by 100. A
                                                        // difference of 3 with quantity 50 gives 1.5 here,
                                                        // against 150 in the branch below.
                                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(priceDifference * quantity / 100m, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                    }
                                                    else
                                                    {
                                                        pdfGenerate.AddToCell2_Right(quantity.ToString(), 1, 1);
                                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(priceDifference, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                        // The plain case is difference × quantity rounded to
                                                        // 2 places, half away from zero. For example, 3 × 50
                                                        // = 150.
                                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(priceDifference * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                continue;
                            case "7":
                                chapter7Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("七");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                continue;
                            case "12":
                                // Chapter 12 writes two lines without an ordinal: "零星" and then
                                // "合计". Both show this row's own 金额, so the 合计 line repeats that
                                // figure rather than adding anything up.
                                chapter12Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Left("零星", 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                // The second line of the pair, still seven cells, so the table
                                // stays aligned.
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Left("合计", 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                continue;
                            case "8":
                                // Chapter 8 is followed by items with 章无表 "2" and 审计远离 "2", priced
                                // at their fee-inclusive 金额管理费.
                                chapter8Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("八");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                if (listNode.SelectSingleNode("Jexj") != null)
                                {
                                    foreach (XmlNode detailNode in listNode.SelectSingleNode("Jexj").ChildNodes)
                                    {
                                        XmlElement detail = (XmlElement)detailNode;
                                        if (detail.GetAttribute("内容与范围Id") != "" && rowsById.ContainsKey(detail.GetAttribute("内容与范围Id").ToString()))
                                        {
                                            XmlNode itemNode = rowsById[detail.GetAttribute("内容与范围Id").ToString()];
                                            XmlElement item = (XmlElement)itemNode;
                                            string remark = item.GetAttribute("说明");
                                            string itemChapter = item.GetAttribute("章无表");
                                            string auditFlag = item.GetAttribute("审计远离");
                                            decimal quantity = Convert.ToDecimal((detail.GetAttribute("工程量") == "") ? "0" : detail.GetAttribute("工程量"));
                                            decimal priceWithFee = Convert.ToDecimal((item.GetAttribute("金额管理费") == "") ? "0" : item.GetAttribute("金额管理费"));
                                            decimal estimatedPrice = Convert.ToDecimal((detail.GetAttribute("预估单价") == "") ? "0" : detail.GetAttribute("预估单价"));
                                            // Only 审计远离 "2" qualifies here. "0" belongs to
                                            // chapters 6 and 10, and "1" to chapter 13.
                                            if (itemChapter == "2" && auditFlag == "2")
                                            {
                                                pdfGenerate.AddToCell2("");
                                                pdfGenerate.AddToCell2_Left(item.GetAttribute("名称"), 1, 1);
                                                pdfGenerate.AddToCell2_Left(item.GetAttribute("项目特征"), 1, 1);
                                                pdfGenerate.AddToCell2(remark);
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(quantity.ToString()), 1, 1);
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(priceWithFee.ToString()), 1, 1);
                                                // Amount is priceWithFee × quantity rounded to 2
                                                // places, half away from zero. For example, 12.5 × 4
                                                // = 50.
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(priceWithFee * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                            }
                                        }
                                    }
                                }
                                continue;
                            case "14":
                                // Chapter 14 takes 十四 and records that it appeared, which shifts
                                // the later 零星工作项目表 line to 十五.
                                chapter14Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("十四");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                chapter14Written = true;
                                continue;
                            case "13":
                                // Chapter 13 opens a second Arabic-numbered group at "1" (16 →
                                // "2", 17 → "3", 18 → "4"), followed by the 审计远离 "1" items.
                                chapter13Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("1");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                if (listNode.SelectSingleNode("Jexj") != null)
                                {
                                    foreach (XmlNode detailNode in listNode.SelectSingleNode("Jexj").ChildNodes)
                                    {
                                        XmlElement detail = (XmlElement)detailNode;
                                        if (detail.GetAttribute("内容与范围Id") != "" && rowsById.ContainsKey(detail.GetAttribute("内容与范围Id").ToString()))
                                        {
                                            XmlNode itemNode = rowsById[detail.GetAttribute("内容与范围Id").ToString()];
                                            XmlElement item = (XmlElement)itemNode;
                                            string remark = item.GetAttribute("说明");
                                            string itemChapter = item.GetAttribute("章无表");
                                            string auditFlag = item.GetAttribute("审计远离");
                                            decimal quantity = Convert.ToDecimal((detail.GetAttribute("工程量") == "") ? "0" : detail.GetAttribute("工程量"));
                                            decimal priceWithFee = Convert.ToDecimal((item.GetAttribute("金额管理费") == "") ? "0" : item.GetAttribute("金额管理费"));
                                            decimal estimatedPrice = Convert.ToDecimal((detail.GetAttribute("预估单价") == "") ? "0" : detail.GetAttribute("预估单价"));
                                            // The same fee-inclusive line as chapter 8, but for
                                            // 审计远离 "1".
                                            if (itemChapter == "2" && auditFlag == "1")
                                            {
                                                pdfGenerate.AddToCell2("");
                                                pdfGenerate.AddToCell2_Left(item.GetAttribute("名称"), 1, 1);
                                                pdfGenerate.AddToCell2_Left(item.GetAttribute("项目特征"), 1, 1);
                                                pdfGenerate.AddToCell2(remark);
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(quantity.ToString()), 1, 1);
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(priceWithFee.ToString()), 1, 1);
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(priceWithFee * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                            }
                                        }
                                    }
                                }
                                continue;
                            case "16":
                                // Chapters 16, 17 and 18 write only their numbered summary line.
                                chapter16Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("2");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                continue;
                            case "17":
                                chapter17Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("3");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                continue;
                            case "18":
                                chapter18Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("4");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                continue;
                            case "15":
                                // The chapter-15 row whose 序号 is exactly "零星工作项目表" takes the next
                                // Chinese numeral instead of a counter value. It gets 十五 if a
                                // chapter-14 row came earlier in this list, and 十四 otherwise.
                                if (row.GetAttribute("序号") == "零星工作项目表")
                                {
                                    if (chapter14Written)
                                    {
                                        pdfGenerate.AddToCell2("十五");
                                    }
                                    else
                                    {
                                        pdfGenerate.AddToCell2("十四");
                                    }
                                    pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("—");
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                    continue;
                                }
                                // Other chapter-15 rows are numbered from the counter. The
                                // post-increment shows the current value first, so rows A,
                                // 零星工作项目表, B print "1", 十四 (or 十五), "2".
                                pdfGenerate.AddToCell2((rowNumber++).ToString());
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                chapter15Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                continue;
                        }
                    }
                    // The filled table goes into the section only after every row is written, so a
                    // table is never placed while still partly built.
                    pdfGenerate.AddInSection(table, section);
                    // Each list is followed by a new page, so the next list's heading starts on a
                    // fresh page.
                    pdfGenerate.NewSectionPage(section);
                }
            }
        }

        /// <summary>
        /// 写建议定价分部的评审表（含下级分部）
        /// </summary>
        /// <param name="pdfGenerate">文档</param>
        /// <param name="globalCache">缓存</param>
        /// <param name="itemList">子项集合</param>
        /// <param name="parentNode">分部节点</param>
        /// <param name="rowsById">清单行</param>
        /// <param name="section">章节</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void gcdj_2(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList itemList, XmlNode parentNode, Dictionary<string, XmlNode> rowsById, Section section)
        {
            // Mirrors gcdj_1 for the proposed-pricing part: it recurses into child Fbb parts first
            // and then writes this node's Sgqd lists.
            foreach (XmlNode childNode in parentNode.SelectNodes("Fbb"))
            {
                gcdj_2(pdfGenerate, globalCache, itemList, childNode, rowsById, section);
            }
            // Each Sgqd list with rows becomes one heading, one table and one page break, in
            // document order.
            foreach (XmlNode listNode in parentNode.SelectNodes("Sgqd"))
            {
                XmlElement listElement = (XmlElement)listNode;
                // Empty Sgqd lists produce no output at all.
                if (listNode.SelectNodes("Row").Count != 0)
                {
                    // Heading font and paragraphs identical to gcdj_1, so both parts look the same
                    // in the section.
                    pdfGenerate.SetFont("宋体", 9f);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, listElement.GetAttribute("名称")), section);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "..........................部分     " + listElement.GetAttribute("序号") + " - " + listElement.GetAttribute("说明")), section);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
                    //表头
                    PdfPTable table = CreateTableHeader(pdfGenerate, globalCache, listNode);
                    // Body font set after the header, as in gcdj_1.
                    pdfGenerate.SetFont("宋体", 10f);
                    // Restarts numbering of ordinary chapter-15 rows for this list.
                    int rowNumber = 1;
                    decimal chapter1Amount = 0.0m;
                    decimal chapter2Amount = 0.0m;
                    decimal chapter3Amount = 0.0m;
                    decimal chapter4Amount = 0.0m;
                    decimal chapter5Amount = 0.0m;
                    decimal chapter6Amount = 0.0m;
                    decimal chapter7Amount = 0.0m;
                    decimal chapter8Amount = 0.0m;
                    decimal chapter9Amount = 0.0m;
                    decimal chapter10Amount = 0.0m;
                    decimal chapter11Amount = 0.0m;
                    decimal chapter12Amount = 0.0m;
                    decimal chapter13Amount = 0.0m;
                    decimal chapter14Amount = 0.0m;
                    decimal chapter15Amount = 0.0m;
                    decimal chapter16Amount = 0.0m;
                    decimal chapter17Amount = 0.0m;
                    decimal chapter18Amount = 0.0m;
                    // Again order-dependent: it only affects a 零星工作项目表 row that comes after the
                    // chapter-14 row.
                    bool chapter14Written = false;
                    foreach (XmlNode rowNode in listNode.SelectNodes("Row"))
                    {
                        XmlElement row = (XmlElement)rowNode;
                        string chapter = row.GetAttribute("章无表");
                        // The cases match gcdj_1 case for case, so lines of both parts are laid
                        // out alike. Unlisted 章无表 values again write nothing.
                        switch (chapter)
                        {
                            case "1":
                                // Blank 金额 is read as 0; non-numeric text throws and ends the
                                // report, as in gcdj_1.
                                chapter1Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("一");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                continue;
                            case "2":
                                chapter2Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("二");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                continue;
                            case "9":
                                // Chapter 9 is numbered "1" and followed by the Jexj items whose
                                // own 章无表 is "1".
                                chapter9Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("1");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                if (listNode.SelectSingleNode("Jexj") != null)
                                {
                                    foreach (XmlNode detailNode in listNode.SelectSingleNode("Jexj").ChildNodes)
                                    {
                                        XmlElement detail = (XmlElement)detailNode;
                                        // Details need a non-empty Id present in the shared index,
                                        // which also covers rows from the 清单 part.
                                        if (detail.GetAttribute("内容与范围Id") != "" && rowsById.ContainsKey(detail.GetAttribute("内容与范围Id").ToString()))
                                        {
                                            XmlNode itemNode = rowsById[detail.GetAttribute("内容与范围Id").ToString()];
                                            XmlElement item = (XmlElement)itemNode;
                                            string remark = item.GetAttribute("说明");
                                            string itemChapter = item.GetAttribute("章无表");
                                            decimal quantity = Convert.ToDecimal((detail.GetAttribute("工程量") == "") ? "0" : detail.GetAttribute("工程量"));
                                            decimal price = Convert.ToDecimal((item.GetAttribute("金额") == "") ? "0" : item.GetAttribute("金额"));
                                            if (itemChapter == "1")
                                            {
                                                pdfGenerate.AddToCell2("");
                                                pdfGenerate.AddToCell2_Left(item.GetAttribute("名称"), 1, 1);
                                                pdfGenerate.AddToCell2_Left(item.GetAttribute("项目特征"), 1, 1);
                                                pdfGenerate.AddToCell2(remark);
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(quantity.ToString()), 1, 1);
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(price.ToString()), 1, 1);
                                                // For example, price 7.333 and quantity 3 give
                                                // 21.999, which rounds to 22.00.
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                            }
                                        }
                                    }
                                }
                                continue;
                            case "10":
                                // Chapter 10 is numbered "2", with 章无表 "2" items whose 审计远离 is
                                // "0".
                                chapter10Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("2");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                if (listNode.SelectSingleNode("Jexj") != null)
                                {
                                    foreach (XmlNode detailNode in listNode.SelectSingleNode("Jexj").ChildNodes)
                                    {
                                        XmlElement detail = (XmlElement)detailNode;
                                        if (detail.GetAttribute("内容与范围Id") != "" && rowsById.ContainsKey(detail.GetAttribute("内容与范围Id").ToString()))
                                        {
                                            XmlNode itemNode = rowsById[detail.GetAttribute("内容与范围Id").ToString()];
                                            XmlElement item = (XmlElement)itemNode;
                                            string remark = item.GetAttribute("说明");
                                            string itemChapter = item.GetAttribute("章无表");
                                            string auditFlag = item.GetAttribute("审计远离");
                                            decimal quantity = Convert.ToDecimal((detail.GetAttribute("工程量") == "") ? "0" : detail.GetAttribute("工程量"));
                                            decimal estimatedPrice = Convert.ToDecimal((detail.GetAttribute("预估单价") == "") ? "0" : detail.GetAttribute("预估单价"));
                                            decimal price = Convert.ToDecimal((item.GetAttribute("金额") == "") ? "0" : item.GetAttribute("金额"));
                                            if (itemChapter == "2" && remark != "" && auditFlag == "0")
                                            {
                                                // The estimate × 1 layout. For example, 预估单价 1200
                                                // gives 1200 | 1 | 1200 across quantity, price and
                                                // amount.
                                                if (remark == "材料暂估价")
                                                {
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(item.GetAttribute("名称"), 1, 1);
                                                    pdfGenerate.AddToCell2_Left(item.GetAttribute("项目特征"), 1, 1);
                                                    pdfGenerate.AddToCell2("—");
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(estimatedPrice.ToString()), 1, 1);
                                                    pdfGenerate.AddToCell2_Right("1", 1, 1);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(estimatedPrice.ToString()), 1, 1);
                                                }
                                                else
                                                {
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(item.GetAttribute("名称"), 1, 1);
                                                    pdfGenerate.AddToCell2_Left(item.GetAttribute("项目特征"), 1, 1);
                                                    pdfGenerate.AddToCell2(remark);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(quantity.ToString()), 1, 1);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(price.ToString()), 1, 1);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                }
                                            }
                                        }
                                    }
                                }
                                continue;
                            case "11":
                                // Chapter 11 is numbered "3", with 章无表 "3" items whose 说明 is
                                // neither blank nor "-".
                                chapter11Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("3");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                if (listNode.SelectSingleNode("Jexj") != null)
                                {
                                    foreach (XmlNode detailNode in listNode.SelectSingleNode("Jexj").ChildNodes)
                                    {
                                        XmlElement detail = (XmlElement)detailNode;
                                        if (detail.GetAttribute("内容与范围Id") != "" && rowsById.ContainsKey(detail.GetAttribute("内容与范围Id").ToString()))
                                        {
                                            XmlNode itemNode = rowsById[detail.GetAttribute("内容与范围Id").ToString()];
                                            XmlElement item = (XmlElement)itemNode;
                                            string remark = item.GetAttribute("说明");
                                            string itemChapter = item.GetAttribute("章无表");
                                            decimal quantity = Convert.ToDecimal((detail.GetAttribute("工程量") == "") ? "0" : detail.GetAttribute("工程量"));
                                            decimal price = Convert.ToDecimal((item.GetAttribute("金额") == "") ? "0" : item.GetAttribute("金额"));
                                            decimal estimatedPrice = Convert.ToDecimal((detail.GetAttribute("预估单价") == "") ? "0" : detail.GetAttribute("预估单价"));
                                            if (itemChapter == "3" && remark != "" && remark != "-")
                                            {
                                                // Sub rows take the place of the item line; with
                                                // none, one of the two layouts below is used.
                                                XmlNodeList subRows = itemNode.SelectNodes("Jsxj/Row");
                                                if (subRows.Count > 0)
                                                {
                                                    foreach (XmlNode subRowNode in subRows)
                                                    {
                                                        XmlElement subRow = (XmlElement)subRowNode;
                                                        decimal subQuantity = Convert.ToDecimal((subRow.GetAttribute("工程量") == "") ? "0" : subRow.GetAttribute("工程量"));
                                                        if (rowsById.ContainsKey(subRow.GetAttribute("内容与范围Id").ToString()))
                                                        {
                                                            XmlNode subItemNode = rowsById[subRow.GetAttribute("内容与范围Id").ToString()];
                                                            XmlElement subItem = (XmlElement)subItemNode;
                                                            decimal subPrice = Convert.ToDecimal((subItem.GetAttribute("金额") == "") ? "0" : subItem.GetAttribute("金额"));
                                                            pdfGenerate.AddToCell2("");
                                                            pdfGenerate.AddToCell2_Left(subItem.GetAttribute("名称"), 1, 1);
                                                            pdfGenerate.AddToCell2_Left(subItem.GetAttribute("项目特征"), 1, 1);
                                                            pdfGenerate.AddToCell2(subItem.GetAttribute("说明"));
                                                            // For example, sub quantity 0.25, detail quantity 8
                                                            // and sub price 40 give quantity 2 and amount 80.
                                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subQuantity * quantity, 6, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subItem.GetAttribute("金额")), 1, 1);
                                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subQuantity * quantity * subPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                        }
                                                    }
                                                }
                                                else if (remark == "材料暂估价")
                                                {
                                                    // Estimate × 1 layout for a 材料暂估价 item that has no
                                                    // sub rows.
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(item.GetAttribute("名称"), 1, 1);
                                                    pdfGenerate.AddToCell2_Left(item.GetAttribute("项目特征"), 1, 1);
                                                    pdfGenerate.AddToCell2("—");
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(estimatedPrice.ToString()), 1, 1);
                                                    pdfGenerate.AddToCell2_Right("1", 1, 1);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(estimatedPrice.ToString()), 1, 1);
                                                }
                                                else
                                                {
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(item.GetAttribute("名称"), 1, 1);
                                                    pdfGenerate.AddToCell2_Left(item.GetAttribute("项目特征"), 1, 1);
                                                    pdfGenerate.AddToCell2(remark);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(quantity.ToString()), 1, 1);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(price.ToString()), 1, 1);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                }
                                            }
                                        }
                                    }
                                }
                                continue;
                            case "3":
                                chapter3Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("三");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                continue;
                            case "4":
                                chapter4Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("四");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                continue;
                            case "5":
                                chapter5Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("五");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                continue;
                            case "6":
                                // Chapter 6 lists fee differences, with the same combined test as
                                // gcdj_1.
                                chapter6Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("六");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                if (listNode.SelectSingleNode("Jexj") != null)
                                {
                                    foreach (XmlNode detailNode in listNode.SelectSingleNode("Jexj").ChildNodes)
                                    {
                                        XmlElement detail = (XmlElement)detailNode;
                                        if (detail.GetAttribute("内容与范围Id") != "" && rowsById.ContainsKey(detail.GetAttribute("内容与范围Id").ToString()))
                                        {
                                            XmlNode itemNode = rowsById[detail.GetAttribute("内容与范围Id").ToString()];
                                            XmlElement item = (XmlElement)itemNode;
                                            string remark = item.GetAttribute("说明");
                                            string itemChapter = item.GetAttribute("章无表");
                                            string auditFlag = item.GetAttribute("审计远离");
                                            decimal quantity = Convert.ToDecimal((detail.GetAttribute("工程量") == "") ? "0" : detail.GetAttribute("工程量"));
                                            decimal price = Convert.ToDecimal((item.GetAttribute("金额") == "") ? "0" : item.GetAttribute("金额"));
                                            decimal priceWithFee = Convert.ToDecimal((item.GetAttribute("金额管理费") == "") ? "0" : item.GetAttribute("金额管理费"));
                                            decimal priceDifference = priceWithFee - price;
                                            decimal estimatedPrice = Convert.ToDecimal((detail.GetAttribute("预估单价") == "") ? "0" : detail.GetAttribute("预估单价"));
                                            // Qualifies (章无表 "2" and 审计远离 "0") or 章无表 "3",
                                            // provided 金额 and 金额管理费 differ.
                                            if ((itemChapter == "2" && auditFlag == "0" || itemChapter == "3") && price != priceWithFee)
                                            {
                                                XmlNodeList subRows = itemNode.SelectNodes("Jsxj/Row");
                                                if (subRows.Count > 0)
                                                {
                                                    foreach (XmlNode subRowNode in subRows)
                                                    {
                                                        XmlElement subRow = (XmlElement)subRowNode;
                                                        decimal subQuantity = Convert.ToDecimal((subRow.GetAttribute("工程量") == "") ? "0" : subRow.GetAttribute("工程量"));
                                                        if (rowsById.ContainsKey(subRow.GetAttribute("内容与范围Id").ToString()))
                                                        {
                                                            XmlNode subItemNode = rowsById[subRow.GetAttribute("内容与范围Id").ToString()];
                                                            XmlElement subItem = (XmlElement)subItemNode;
                                                            decimal subPrice = Convert.ToDecimal((subItem.GetAttribute("金额") == "") ? "0" : subItem.GetAttribute("金额"));
                                                            decimal subPriceWithFee = Convert.ToDecimal((subItem.GetAttribute("金额管理费") == "") ? "0" : subItem.GetAttribute("金额管理费"));
                                                            // A sub item with equal prices is left out even when
                                                            // its parent qualifies.
                                                            if (subPriceWithFee - subPrice != decimal.Zero)
                                                            {
                                                                pdfGenerate.AddToCell2("");
                                                                pdfGenerate.AddToCell2_Left(subItem.GetAttribute("名称"), 1, 1);
                                                                pdfGenerate.AddToCell2_Left(subItem.GetAttribute("项目特征"), 1, 1);
                                                                pdfGenerate.AddToCell2(subItem.GetAttribute("说明"));
                                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subQuantity * quantity, 6, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subPriceWithFee - subPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                                // For example, sub quantity 1 × detail quantity 10
                                                                // with a difference of 0.125 gives 10 and 1.25.
                                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subQuantity * quantity * (subPriceWithFee - subPrice), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // The item's own line, used when there are no sub
                                                    // rows.
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(item.GetAttribute("名称"), 1, 1);
                                                    pdfGenerate.AddToCell2_Left(item.GetAttribute("项目特征"), 1, 1);
                                                    pdfGenerate.AddToCell2(remark);
                                                    if (remark == "材料暂估价")
                                                    {
                                                        pdfGenerate.AddToCell2_Right(quantity.ToString(), 1, 1);
                                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(priceDifference, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                        // The 材料暂估价 amount is divided by 100. A difference
                                                        // of 4 with quantity 25 gives 1 here, against 100 in
                                                        // the branch below.
                                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(priceDifference * quantity / 100m, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                    }
                                                    else
                                                    {
                                                        pdfGenerate.AddToCell2_Right(quantity.ToString(), 1, 1);
                                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(priceDifference, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(priceDifference * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                continue;
                            case "7":
                                chapter7Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("七");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                continue;
                            case "12":
                                // The "零星" and "合计" pair, both showing this row's 金额, as in
                                // gcdj_1.
                                chapter12Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Left("零星", 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Left("合计", 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                continue;
                            case "8":
                                // Chapter 8, with 章无表 "2" items whose 审计远离 is "2", priced at
                                // 金额管理费.
                                chapter8Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("八");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                if (listNode.SelectSingleNode("Jexj") != null)
                                {
                                    foreach (XmlNode detailNode in listNode.SelectSingleNode("Jexj").ChildNodes)
                                    {
                                        XmlElement detail = (XmlElement)detailNode;
                                        if (detail.GetAttribute("内容与范围Id") != "" && rowsById.ContainsKey(detail.GetAttribute("内容与范围Id").ToString()))
                                        {
                                            XmlNode itemNode = rowsById[detail.GetAttribute("内容与范围Id").ToString()];
                                            XmlElement item = (XmlElement)itemNode;
                                            string remark = item.GetAttribute("说明");
                                            string itemChapter = item.GetAttribute("章无表");
                                            string auditFlag = item.GetAttribute("审计远离");
                                            decimal quantity = Convert.ToDecimal((detail.GetAttribute("工程量") == "") ? "0" : detail.GetAttribute("工程量"));
                                            decimal priceWithFee = Convert.ToDecimal((item.GetAttribute("金额管理费") == "") ? "0" : item.GetAttribute("金额管理费"));
                                            decimal estimatedPrice = Convert.ToDecimal((detail.GetAttribute("预估单价") == "") ? "0" : detail.GetAttribute("预估单价"));
                                            // For example, 金额管理费 20 and quantity 2.5 give an
                                            // amount of 50.
                                            if (itemChapter == "2" && auditFlag == "2")
                                            {
                                                pdfGenerate.AddToCell2("");
                                                pdfGenerate.AddToCell2_Left(item.GetAttribute("名称"), 1, 1);
                                                pdfGenerate.AddToCell2_Left(item.GetAttribute("项目特征"), 1, 1);
                                                pdfGenerate.AddToCell2(remark);
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(quantity.ToString()), 1, 1);
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(priceWithFee.ToString()), 1, 1);
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(priceWithFee * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                            }
                                        }
                                    }
                                }
                                continue;
                            case "14":
                                // Chapter 14 sets the flag read by the 零星工作项目表 line.
                                chapter14Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("十四");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                chapter14Written = true;
                                continue;
                            case "13":
                                // Chapter 13 restarts Arabic numbering at "1", with 审计远离 "1" items
                                // listed after it.
                                chapter13Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("1");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                if (listNode.SelectSingleNode("Jexj") != null)
                                {
                                    foreach (XmlNode detailNode in listNode.SelectSingleNode("Jexj").ChildNodes)
                                    {
                                        XmlElement detail = (XmlElement)detailNode;
                                        if (detail.GetAttribute("内容与范围Id") != "" && rowsById.ContainsKey(detail.GetAttribute("内容与范围Id").ToString()))
                                        {
                                            XmlNode itemNode = rowsById[detail.GetAttribute("内容与范围Id").ToString()];
                                            XmlElement item = (XmlElement)itemNode;
                                            string remark = item.GetAttribute("说明");
                                            string itemChapter = item.GetAttribute("章无表");
                                            string auditFlag = item.GetAttribute("审计远离");
                                            decimal quantity = Convert.ToDecimal((detail.GetAttribute("工程量") == "") ? "0" : detail.GetAttribute("工程量"));
                                            decimal priceWithFee = Convert.ToDecimal((item.GetAttribute("金额管理费") == "") ? "0" : item.GetAttribute("金额管理费"));
                                            decimal estimatedPrice = Convert.ToDecimal((detail.GetAttribute("预估单价") == "") ? "0" : detail.GetAttribute("预估单价"));
                                            // Only 审计远离 "1" items appear here, priced the same way
                                            // as under chapter 8.
                                            if (itemChapter == "2" && auditFlag == "1")
                                            {
                                                pdfGenerate.AddToCell2("");
                                                pdfGenerate.AddToCell2_Left(item.GetAttribute("名称"), 1, 1);
                                                pdfGenerate.AddToCell2_Left(item.GetAttribute("项目特征"), 1, 1);
                                                pdfGenerate.AddToCell2(remark);
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(quantity.ToString()), 1, 1);
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(priceWithFee.ToString()), 1, 1);
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(priceWithFee * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                            }
                                        }
                                    }
                                }
                                continue;
                            case "16":
                                // Chapters 16, 17 and 18 are numbered "2", "3" and "4" with no
                                // detail lines.
                                chapter16Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("2");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                continue;
                            case "17":
                                chapter17Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("3");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                continue;
                            case "18":
                                chapter18Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                pdfGenerate.AddToCell2("4");
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                continue;
                            case "15":
                                // 零星工作项目表 takes 十五 after a chapter-14 row and 十四 otherwise. It
                                // does not touch the counter.
                                if (row.GetAttribute("序号") == "零星工作项目表")
                                {
                                    if (chapter14Written)
                                    {
                                        pdfGenerate.AddToCell2("十五");
                                    }
                                    else
                                    {
                                        pdfGenerate.AddToCell2("十四");
                                    }
                                    pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("—");
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                    continue;
                                }
                                // Parsed before the cells are written, so non-numeric 金额 text
                                // fails before this row adds anything to the table.
                                chapter15Amount = Convert.ToDecimal((row.GetAttribute("金额") == "") ? "0" : row.GetAttribute("金额"));
                                // Ordinary chapter-15 rows count up from 1 within this list.
                                pdfGenerate.AddToCell2((rowNumber++).ToString());
                                pdfGenerate.AddToCell2_Left(row.GetAttribute("名称"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("—");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("金额")), 1, 1);
                                continue;
                        }
                    }
                    // The table is placed only after all rows are in, as in gcdj_1.
                    pdfGenerate.AddInSection(table, section);
                    // Page break after every list of this part as well.
                    pdfGenerate.NewSectionPage(section);
                }
            }
        }
    }
}
