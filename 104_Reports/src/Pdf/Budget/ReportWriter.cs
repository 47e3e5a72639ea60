/*
 * Builds one PDF section of labour, material and machine summary tables from XML held in
 * GlobalCache. WriteReport opens the section and loads the cost items in PlatformDataSource into a
 * DataView. It then hands two XML groups, the standard one first and the self-compiled one second,
 * to two recursive readers with identical bodies. For each CommonControl node a reader writes a
 * heading block, a note and header block, and one seven-column row per XMGLBQFGCCLF child, and
 * five CalAttr values also add sub-item rows looked up by ItemCode in the DataView. Fonts and cell
 * placement are held inside PDFGenerate rather than passed around, so each SetFont call has to
 * come before the paragraphs and cells it is meant to style.
 */
using System;
using System.Collections;
using System.Data;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using PdfWriterDialog;

namespace Pdf.Budget
{
    /// <summary>
    /// Has no fields and only static methods, so all state lives in the PDFGenerate and GlobalCache
    /// passed in. WriteReport is the one public entry point, and the other methods are reached only
    /// through it.
    /// </summary>
    public class ReportWriter
    {
        /// <summary>
        /// Writes the note and column-header block for one control and returns a separate
        /// seven-column table that has no cells yet. The note text comes from the target's
        /// conclusion attribute and the header labels are fixed. Both go into tableNote, which is
        /// handed to pdfGenerate.AddToCell2 instead of being returned.
        /// </summary>
        private static PdfPTable GenerateBidCompareTable(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode target)
        {
            // Bold 10-point type is set before any cell here is created. Both readers switch to
            // regular 10-point type right after this method returns, before they write their data
            // rows.
            pdfGenerate.SetFont("宋体", 10f, Font.BOLD);
            // Seven widths for seven columns, matching the seven cells each data row writes. The
            // second column, which the readers fill with names, gets 4 against 2 for each of the
            // others, out of a total of 16.
            float[] colWidth = { 2f, 4f, 2f, 2f, 2f, 2f, 2f };

            PdfPTable table1 = pdfGenerate.CreatePDFTable(7, colWidth);
            // table1 is the table the caller adds to the section after its rows are written.
            // HeaderRows = 1 tells iTextSharp to repeat the table's first row on each page the
            // table spans.
            table1.HeaderRows = 1;
            // Stays empty unless the Words check below passes. The note row is written either way,
            // with a blank text cell when there is no conclusion.
            string strPar1 = "";
            colWidth = new float[] { 2f, 4f, 2f, 2f, 2f, 2f, 2f };
            // A second table with the same seven widths, made through the CreatePDFTable overload
            // that takes no column count. It carries the note row and then the header labels.
            PdfPTable tableNote = pdfGenerate.CreatePDFTable(colWidth);
            // The cast holds for the CommonControl nodes the readers pass in, because SelectNodes
            // returns them as elements. A target that is not an element would throw
            // InvalidCastException here.
            XmlElement ele = (XmlElement)target;
            if (target.SelectSingleNode("Words") != null)
            {
                // The target's conclusion attribute is taken once when it has a Words child. Two
                // Words children with conclusion "X" give "X", and none gives an empty note.
                strPar1 = ele.GetAttribute("conclusion");
            }
            // Note row: a label cell, then the conclusion text built with the arguments 1 and 6.
            tableNote.AddCell(pdfGenerate.CreateCell2("注解："));
            tableNote.AddCell(pdfGenerate.CreateCell2(strPar1, 1, 6));
            #region table1
            // Seven header labels, one per column, go into the same table as the note and come
            // after it.
            tableNote.AddCell(pdfGenerate.CreateCell2("项目编码"));
            tableNote.AddCell(pdfGenerate.CreateCell2("内容"));
            tableNote.AddCell(pdfGenerate.CreateCell2("编制人"));
            tableNote.AddCell(pdfGenerate.CreateCell2("工程量"));
            tableNote.AddCell(pdfGenerate.CreateCell2("单价"));
            tableNote.AddCell(pdfGenerate.CreateCell2("合价"));
            tableNote.AddCell(pdfGenerate.CreateCell2("承包人详细价格"));
            // The whole note and header table is passed to pdfGenerate.AddToCell2 with 1 and 7,
            // the same pair the readers use for their full-width scheme row.
            pdfGenerate.AddToCell2(tableNote, 1, 7);
            #endregion
            // No cell is added to table1 in this method. It is returned with only its widths and
            // its header-row setting.
            return table1;
        }


        /// <summary>
        /// NoInlining keeps the JIT from inlining this method into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNode itemRecordAll = globalCache.ReadNode("ItemRecord");
            // Every paragraph and table from both readers goes into this one section. Its title is
            // the same text as the heading paragraph added below.
            Section section = pdfGenerate.CreateSection("人材机", 1, globalCache.chap);
            // 18-point bold applies only to the section heading. Each CommonControl block resets
            // the font to 9 points before its own paragraphs.
            pdfGenerate.SetFont("宋体", 18f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "人材机"), section);
            // The whole PlatformDataSource element, tags included, is converted to a DataSet.
            // doc_temp must contain that element, because SelectSingleNode returns null otherwise
            // and reading OuterXml then throws NullReferenceException before any table is written.
            DataSet ds = Alvorio.ZTB.Core.PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode("PlatformDataSource").OuterXml);
            DataView dv = null;
            // Only the first DataTable is used. With no tables, dv stays null and the report still
            // runs until the readers reach a sub-item with a non-empty ItemCode under a branch
            // that lists sub-items. The lookup for that sub-item throws on dv.Table.
            if (ds.Tables.Count > 0) dv = ds.Tables[0].DefaultView;
            #region 标准人材机汇总表
            // The standard group is written first. If this path matches nothing, ributeGroup is
            // null and the reader throws at its first SelectNodes call, so the path has to exist.
            XmlNode ributeGroup = globalCache.doc_temp.SelectSingleNode("YL_TenderProject/BQFGCZGRCJHZB1");
            // chapList is a new empty list for each group and is only passed along through the
            // recursion.
            ArrayList chapList = new ArrayList();
            readfromxml_RGHZ(pdfGenerate, globalCache, chapList, ributeGroup, dv, section);
            #endregion
            #region 自编人材机汇总表
            // The self-compiled group reuses the same variables. All of its tables come after
            // every table of the standard group in the section.
            ributeGroup = globalCache.doc_temp.SelectSingleNode("YL_TenderProject/BQFGCZBRCJHZB");
            chapList = new ArrayList();
            readfromxml_ZBRCJ(pdfGenerate, globalCache, chapList, ributeGroup, dv, section);
            #endregion
            // Runs once, after both groups have added all their content to the section.
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Returns the first row of dv's table whose costItemsCode equals code, or null when no row
        /// has it. Single quotes are doubled so the code stays inside the filter's string literal.
        /// </summary>
        private static DataRow FindCostItem(DataView dv, string code)
        {
            // The filter runs against dv.Table and not against the view, so any RowFilter or Sort
            // set on dv has no effect on which row is found. Callers pass GetAttribute results,
            // which are never null, so Replace always gets a string.
            DataRow[] drs = dv.Table.Select("costItemsCode='" + code.Replace("'", "''") + "'");
            // When several rows share a code, the first row Select returns is used and the others
            // are ignored.
            return drs.Length == 0 ? null : drs[0];
        }

        /// <summary>
        /// Walks one XML group depth first and writes four heading paragraphs plus a table for each
        /// CommonControl. Chapter children are handled before the node's own controls. For a node
        /// holding control p1 and Chapter A with control a1, a1's table comes out before p1's even
        /// when p1 comes first in the XML. dv must be non-null whenever a sub-item with an ItemCode
        /// is reached.
        /// </summary>
        private static void readfromxml_RGHZ(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList chapList, XmlNode chapNode, DataView dv, Section section)
        {
            // Only direct Chapter children are selected, so the depth of the recursion follows the
            // nesting of Chapter elements. A chapter with neither Chapter nor CommonControl
            // children adds nothing.
            foreach (XmlNode childnode2 in chapNode.SelectNodes("Chapter"))
            {
                readfromxml_RGHZ(pdfGenerate, globalCache, chapList, childnode2, dv, section);
            }
            // Only direct CommonControl children are taken here. Controls inside a Chapter are
            // reached through the recursion above.
            foreach (XmlNode node in chapNode.SelectNodes("CommonControl"))
            {
                XmlElement re = (XmlElement)node;
                // 9-point regular type for the four heading paragraphs. The previous control left
                // 10-point type in place, so this reset has to run at the top of every block.
                pdfGenerate.SetFont("宋体", 9f);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
                // Paragraph with the control's name. A missing Name attribute gives just a space,
                // since GetAttribute returns an empty string for absent attributes.
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, re.GetAttribute("Name") + " "), section);
                // FormNum follows the tab and the label. When FormNum is absent, the line ends at
                // the colon.
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "人工及主要材料方程\t表号：" + re.GetAttribute("FormNum")), section);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
                // Called once per control, so each control gets its own note block and its own
                // table. The call leaves bold 10-point type set.
                PdfPTable table1 = GenerateBidCompareTable(pdfGenerate, globalCache, node);
                // Regular 10-point type for every data row and for the scheme row below.
                pdfGenerate.SetFont("宋体", 10f);
                decimal 含材料费;
                含材料费 = 0;
                decimal 含设备费;
                含设备费 = 0;
                decimal 措施项目费;
                措施项目费 = 0;
                decimal 人工单价;
                人工单价 = 0;
                decimal 人工工日合计;
                人工工日合计 = 0;
                decimal 辅助工用工;
                辅助工用工 = 0;
                decimal 人工用工;
                人工用工 = 0;
                decimal 材料费;
                材料费 = 0;
                decimal 材料单价计;
                材料单价计 = 0;
                decimal 材料量;
                材料量 = 0;
                decimal 机械费;
                机械费 = 0;
                decimal 设备费;
                设备费 = 0;
                string 施工方案xml;
                // Each XMGLBQFGCCLF child writes at least one seven-cell row, and five CalAttr
                // values also add sub-item rows. The if chain compares CalAttr as an exact,
                // case-sensitive string, and the first match wins. A missing attribute reads as ""
                // and falls through to the final else.
                foreach (XmlNode node1 in node.SelectNodes("XMGLBQFGCCLF"))
                {
                    XmlElement ele = (XmlElement)node1;
                    if (ele.GetAttribute("CalAttr") == "1")
                    {
                        // An empty Total is replaced by "0" before the conversion. Any other text
                        // that is not a number in the current culture makes Convert.ToDecimal
                        // throw FormatException, and nothing in this class catches it.
                        含材料费 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        // Seven cells, one per column: the CalAttr value, the name left-aligned,
                        // an empty unit, the label 人工费, two empty right-aligned cells and the
                        // formatted Total. These calls name no table, so where the cells land is
                        // decided by pdfGenerate's own state.
                        pdfGenerate.AddToCell2("1");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        // The cell gets ConvertJE of the raw Total string, not the decimal above.
                        // An empty Total therefore reaches ConvertJE as "" even though the decimal
                        // became 0.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else if (ele.GetAttribute("CalAttr") == "2")
                    {
                        含设备费 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        pdfGenerate.AddToCell2("2");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else if (ele.GetAttribute("CalAttr") == "3")
                    {
                        // Branch 3 writes its own row and then lists equipment sub-items from
                        // XMGLSGFAS.
                        措施项目费 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        pdfGenerate.AddToCell2("3");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                        // Only the first XMGLSGFAS child of the control is read, and it is looked
                        // up again on the next line. Without it, the branch writes only its own
                        // row.
                        if (node.SelectSingleNode("XMGLSGFAS") != null)
                        {
                            // ChildNodes includes every kind of node, and the cast below needs
                            // each child to be an element. A comment or text node under XMGLSGFAS
                            // throws InvalidCastException.
                            foreach (XmlNode nde in node.SelectSingleNode("XMGLSGFAS").ChildNodes)
                            {
                                XmlElement ele1 = (XmlElement)nde;
                                // Items with an empty or missing ItemCode are skipped before any
                                // lookup.
                                if (ele1.GetAttribute("ItemCode") == "")
                                {
                                    continue;
                                }
                                // The filter is a DataTable expression. Doubling each single quote
                                // keeps an ItemCode such as O'B inside the string literal. Select
                                // returns an empty array when no row has that costItemsCode, and
                                // the item is then skipped. This line also needs dv to be non-null, so
                                // the data source must have held at least one table.
                                DataRow dr = FindCostItem(dv, ele1.GetAttribute("ItemCode"));
                                if (dr == null)
                                {
                                    continue;
                                }
                                // A DBNull class value reads as "" here, because DBNull.ToString
                                // returns an empty string.
                                string zl = dr["costItemsClass"].ToString();
                                // TotalUse is the quantity. An empty value becomes 0, so the
                                // amount cell shows zero times the price.
                                decimal 总量 = Convert.ToDecimal(ele1.GetAttribute("TotalUse") == "" ? "0" : ele1.GetAttribute("TotalUse"));
                                decimal 除税市场价;
                                // untaxMarketPrice is the unit price used for the amount. A DBNull
                                // or empty value also maps to 0 through the same "" check.
                                除税市场价 = Convert.ToDecimal(dr["untaxMarketPrice"].ToString() == "" ? "0" : dr["untaxMarketPrice"].ToString());
                                // Only items whose class is exactly 设备费 are listed under branch 3.
                                if (zl == "设备费")
                                {
                                    // Sub-item row: a blank code cell, the cost item's Name and
                                    // unit from the DataView row, its class, then quantity, unit
                                    // price and amount.
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Left(dr["Name"].ToString(), 1, 1);
                                    pdfGenerate.AddToCell2(dr["unit"].ToString());
                                    pdfGenerate.AddToCell2(zl);
                                    // Quantity and price go through decimal.ToString before
                                    // ConvertJE. A decimal keeps the scale it was parsed with, so
                                    // a TotalUse of "2.50" reaches ConvertJE as "2.50".
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(总量.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(除税市场价.ToString()), 1, 1);
                                    // The amount is price times quantity, rounded to 2 places with
                                    // Math.Round's default banker's rounding. For example, 2.5 ×
                                    // 0.05 = 0.125 gives 0.12, and 3 × 0.335 = 1.005 gives 1.00,
                                    // not 1.01.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(除税市场价 * 总量, 2).ToString()), 1, 1);
                                }
                            }
                        }
                    }
                    else if (ele.GetAttribute("CalAttr") == "4A")
                    {
                        // Branch 4A lists sub-items whose cost item has code 2, is not in class
                        // 设备费, and has an untaxSalePrice text of exactly "0".
                        人工单价 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        pdfGenerate.AddToCell2("4A");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                        if (node.SelectSingleNode("XMGLSGFAS") != null)
                        {
                            foreach (XmlNode nde in node.SelectSingleNode("XMGLSGFAS").ChildNodes)
                            {
                                XmlElement ele1 = (XmlElement)nde;
                                if (ele1.GetAttribute("ItemCode") == "")
                                {
                                    continue;
                                }
                                DataRow dr = FindCostItem(dv, ele1.GetAttribute("ItemCode"));
                                if (dr == null)
                                {
                                    continue;
                                }
                                string code = dr["costItemsCode"].ToString();
                                string zl = dr["costItemsClass"].ToString();
                                // untaxSalePrice is kept as text and compared as a string. Only
                                // "0" itself passes; "0.00" or "0.0" from the data source does
                                // not.
                                string price = dr["untaxSalePrice"].ToString();
                                decimal 总量 = Convert.ToDecimal(ele1.GetAttribute("TotalUse") == "" ? "0" : ele1.GetAttribute("TotalUse"));
                                decimal 除税市场价;
                                除税市场价 = Convert.ToDecimal(dr["untaxMarketPrice"].ToString() == "" ? "0" : dr["untaxMarketPrice"].ToString());
                                // For example, an item with code "2", class "材料" and
                                // untaxSalePrice "0" gets a row. The same item with class 设备费, or
                                // with price "1", does not.
                                if (code == "2" && zl != "设备费" && price == "0")
                                {
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Left(dr["Name"].ToString(), 1, 1);
                                    pdfGenerate.AddToCell2(dr["unit"].ToString());
                                    pdfGenerate.AddToCell2(zl);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(总量.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(除税市场价.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(除税市场价 * 总量, 2).ToString()), 1, 1);
                                }
                            }
                        }
                    }
                    else if (ele.GetAttribute("CalAttr") == "4B")
                    {
                        // Branch 4B lists cost items with code 5 whose class is neither 设备费 nor
                        // 人工. It has no price test.
                        人工工日合计 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        pdfGenerate.AddToCell2("4B");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                        if (node.SelectSingleNode("XMGLSGFAS") != null)
                        {
                            foreach (XmlNode nde in node.SelectSingleNode("XMGLSGFAS").ChildNodes)
                            {
                                XmlElement ele1 = (XmlElement)nde;
                                if (ele1.GetAttribute("ItemCode") == "")
                                {
                                    continue;
                                }
                                DataRow dr = FindCostItem(dv, ele1.GetAttribute("ItemCode"));
                                if (dr == null)
                                {
                                    continue;
                                }
                                string code = dr["costItemsCode"].ToString();
                                string zl = dr["costItemsClass"].ToString();
                                decimal 总量 = Convert.ToDecimal(ele1.GetAttribute("TotalUse") == "" ? "0" : ele1.GetAttribute("TotalUse"));
                                decimal 除税市场价;
                                除税市场价 = Convert.ToDecimal(dr["untaxMarketPrice"].ToString() == "" ? "0" : dr["untaxMarketPrice"].ToString());
                                // A DBNull class reads as "", which is neither of the excluded
                                // values. Such an item with code 5 is therefore listed, with an
                                // empty class cell.
                                if (code == "5" && zl != "设备费" && zl != "人工")
                                {
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Left(dr["Name"].ToString(), 1, 1);
                                    pdfGenerate.AddToCell2(dr["unit"].ToString());
                                    pdfGenerate.AddToCell2(zl);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(总量.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(除税市场价.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(除税市场价 * 总量, 2).ToString()), 1, 1);
                                }
                            }
                        }
                    }
                    else if (ele.GetAttribute("CalAttr") == "5")
                    {
                        // Branch 5 writes only its own row and reads no sub-items.
                        辅助工用工 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        pdfGenerate.AddToCell2("5");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else if (ele.GetAttribute("CalAttr") == "5MissDKJB")
                    {
                        人工用工 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        pdfGenerate.AddToCell2("2");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else if (ele.GetAttribute("CalAttr") == "5ForkBJ")
                    {
                        材料费 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        pdfGenerate.AddToCell2("5");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else if (ele.GetAttribute("CalAttr") == "5ForkCLSB")
                    {
                        材料单价计 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        pdfGenerate.AddToCell2("5MissDKJB");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else if (ele.GetAttribute("CalAttr") == "5ForkGGF")
                    {
                        // Branch 5ForkGGF lists code-2 items whose untaxSalePrice text is "2".
                        // There is no class filter here, so an equipment item can appear.
                        材料量 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        pdfGenerate.AddToCell2("5ForkGGF");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                        if (node.SelectSingleNode("XMGLSGFAS") != null)
                        {
                            foreach (XmlNode nde in node.SelectSingleNode("XMGLSGFAS").ChildNodes)
                            {
                                XmlElement ele1 = (XmlElement)nde;
                                if (ele1.GetAttribute("ItemCode") == "")
                                {
                                    continue;
                                }
                                DataRow dr = FindCostItem(dv, ele1.GetAttribute("ItemCode"));
                                if (dr == null)
                                {
                                    continue;
                                }
                                string code = dr["costItemsCode"].ToString();
                                string price = dr["untaxSalePrice"].ToString();
                                string zl = dr["costItemsClass"].ToString();
                                decimal 总量 = Convert.ToDecimal(ele1.GetAttribute("TotalUse") == "" ? "0" : ele1.GetAttribute("TotalUse"));
                                decimal 除税市场价;
                                除税市场价 = Convert.ToDecimal(dr["untaxMarketPrice"].ToString() == "" ? "0" : dr["untaxMarketPrice"].ToString());
                                // Together with 4A (price "0") and 5ForkHJS (price "1"), this test
                                // splits code-2 items by their sale-price text. An item matches at
                                // most one of the three, and an item with any other text, such as
                                // "3", appears under none of them.
                                if (code == "2" && price == "2")
                                {
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Left(dr["Name"].ToString(), 1, 1);
                                    pdfGenerate.AddToCell2(dr["unit"].ToString());
                                    pdfGenerate.AddToCell2(zl);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(总量.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(除税市场价.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(除税市场价 * 总量, 2).ToString()), 1, 1);
                                }
                            }
                        }
                    }
                    else if (ele.GetAttribute("CalAttr") == "5ForkHJBK")
                    {
                        机械费 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        pdfGenerate.AddToCell2("5ForkBJ");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else if (ele.GetAttribute("CalAttr") == "BQFHJBK")
                    {
                        // No decimal is taken from Total in this branch, so the only handling of
                        // Total is ConvertJE in the last cell.
                        pdfGenerate.AddToCell2("5ForkCLSB");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else if (ele.GetAttribute("CalAttr") == "5ForkHJS")
                    {
                        // Branch 5ForkHJS lists code-2 items whose untaxSalePrice text is "1".
                        // Like 5ForkGGF, it applies no class filter.
                        pdfGenerate.AddToCell2("5ForkHJS");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                        if (node.SelectSingleNode("XMGLSGFAS") != null)
                        {
                            foreach (XmlNode nde in node.SelectSingleNode("XMGLSGFAS").ChildNodes)
                            {
                                XmlElement ele1 = (XmlElement)nde;
                                if (ele1.GetAttribute("ItemCode") == "")
                                {
                                    continue;
                                }
                                DataRow dr = FindCostItem(dv, ele1.GetAttribute("ItemCode"));
                                if (dr == null)
                                {
                                    continue;
                                }
                                string code = dr["costItemsCode"].ToString();
                                string price = dr["untaxSalePrice"].ToString();
                                string zl = dr["costItemsClass"].ToString();
                                decimal 总量 = Convert.ToDecimal(ele1.GetAttribute("TotalUse") == "" ? "0" : ele1.GetAttribute("TotalUse"));
                                decimal 除税市场价;
                                除税市场价 = Convert.ToDecimal(dr["untaxMarketPrice"].ToString() == "" ? "0" : dr["untaxMarketPrice"].ToString());
                                // An item with code "2" and untaxSalePrice "1" is listed here and
                                // under no other code-2 branch. A price text of "1.0" does not
                                // match.
                                if (code == "2" && price == "1")
                                {
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Left(dr["Name"].ToString(), 1, 1);
                                    pdfGenerate.AddToCell2(dr["unit"].ToString());
                                    pdfGenerate.AddToCell2(zl);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(总量.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(除税市场价.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(除税市场价 * 总量, 2).ToString()), 1, 1);
                                }
                            }
                        }
                    }
                    else if (ele.GetAttribute("CalAttr") == "5ForkGCKCXJ")
                    {
                        // 5ForkGCKCXJ, GLF and GF write the same layout as the final else: a blank
                        // first cell, the Name, and the formatted Total.
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else if (ele.GetAttribute("CalAttr") == "GLF")
                    {
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else if (ele.GetAttribute("CalAttr") == "GF")
                    {
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else if (ele.GetAttribute("CalAttr") == "5ForkZBGLY")
                    {
                        // 5ForkZBGLY writes two rows with the Name left blank. In each, the fifth
                        // column shows ConvertFl of Total and the seventh shows ConvertJE of the
                        // same Total, so one value appears in two formats.
                        设备费 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(ele.GetAttribute("Total")), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(ele.GetAttribute("Total")), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else
                    {
                        // Any other CalAttr, including an empty or missing one, gets this generic
                        // row, so no XMGLBQFGCCLF child is left without a row.
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                }
                // The scheme text is reset for each control, so NoteIDs from one table never carry
                // over to the next.
                施工方案xml = "";
                // Without an LY_SGFA child, the scheme row still prints and shows just its label.
                if (node.SelectSingleNode("LY_SGFA") != null)
                {
                    // Only the first LY_SGFA child is read, and each of its children must be an
                    // element for the cast. Each NoteID, or "" when absent, is appended followed
                    // by two spaces.
                    foreach (XmlNode nde3 in node.SelectSingleNode("LY_SGFA").ChildNodes)
                    {
                        XmlElement ele3 = (XmlElement)nde3;
                        施工方案xml += ele3.GetAttribute("NoteID") + "  ";
                    }
                    // Only one character is cut. NoteIDs A and B build "A  B  " and leave "A  B "
                    // with one trailing space. An LY_SGFA with no children leaves the string
                    // empty, and the cut is skipped.
                    if (施工方案xml.EndsWith("  ")) 施工方案xml = 施工方案xml.Substring(0, 施工方案xml.Length - 1);
                }
                // Borderless, left-aligned scheme row built with the arguments 1 and 7, written
                // after all data rows.
                pdfGenerate.AddToCell2_NoBoard_Left("施工方案：" + 施工方案xml, 1, 7);
                // An empty borderless cell with the same arguments follows as a spacer.
                pdfGenerate.AddToCell2_NoBoard("", 1, 7);
                // The table goes into the section only after all its rows are written, so each
                // control's table follows its four heading paragraphs.
                pdfGenerate.AddInSection(table1, section);
            }
        }

        /// <summary>
        /// Same walk and row layout as readfromxml_RGHZ, applied to the self-compiled group. The
        /// two bodies are separate copies. A change to the columns, the CalAttr branches or the
        /// sub-item filters in one leaves the other as it was, and the two groups' tables then
        /// differ.
        /// </summary>
        private static void readfromxml_ZBRCJ(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList chapList, XmlNode chapNode, DataView dv, Section section)
        {
            // Nested chapters come first. For BQFGCZBRCJHZB holding Chapter X, with controls x1
            // and x2, and its own control z1, the tables come out as x1, x2, z1.
            foreach (XmlNode childnode2 in chapNode.SelectNodes("Chapter"))
            {
                readfromxml_ZBRCJ(pdfGenerate, globalCache, chapList, childnode2, dv, section);
            }
            // Each control here yields a heading block and one table, as in the standard group.
            foreach (XmlNode node in chapNode.SelectNodes("CommonControl"))
            {
                XmlElement re = (XmlElement)node;
                // The font has to be reset per control, because the previous control's table left
                // regular 10-point type in place.
                pdfGenerate.SetFont("宋体", 9f);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
                // Name and FormNum come from the CommonControl element itself. Absent attributes
                // print as empty text.
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, re.GetAttribute("Name") + " "), section);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "人工及主要材料方程\t表号：" + re.GetAttribute("FormNum")), section);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
                // Note and header block for this control. It leaves bold 10-point type set, which
                // the next line replaces.
                PdfPTable table1 = GenerateBidCompareTable(pdfGenerate, globalCache, node);
                pdfGenerate.SetFont("宋体", 10f);
                decimal 含材料费;
                含材料费 = 0;
                decimal 含设备费;
                含设备费 = 0;
                decimal 措施项目费;
                措施项目费 = 0;
                decimal 人工单价;
                人工单价 = 0;
                decimal 人工工日合计;
                人工工日合计 = 0;
                decimal 辅助工用工;
                辅助工用工 = 0;
                decimal 人工用工;
                人工用工 = 0;
                decimal 材料费;
                材料费 = 0;
                decimal 材料单价计;
                材料单价计 = 0;
                decimal 材料量;
                材料量 = 0;
                decimal 机械费;
                机械费 = 0;
                decimal 设备费;
                设备费 = 0;
                string 施工方案xml;
                // Rows follow the XML order of the XMGLBQFGCCLF children, not the order of the
                // CalAttr checks. A control with no such children writes only the scheme row and
                // the spacer.
                foreach (XmlNode node1 in node.SelectNodes("XMGLBQFGCCLF"))
                {
                    XmlElement ele = (XmlElement)node1;
                    if (ele.GetAttribute("CalAttr") == "1")
                    {
                        // The decimal parse uses the current culture. Under a culture that uses
                        // commas for decimals, a Total of "1.5" is not read as one and a half.
                        含材料费 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        // The first cell repeats the CalAttr value "1". Columns three to six are
                        // filled the same way as in the other branch rows.
                        pdfGenerate.AddToCell2("1");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else if (ele.GetAttribute("CalAttr") == "2")
                    {
                        含设备费 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        pdfGenerate.AddToCell2("2");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else if (ele.GetAttribute("CalAttr") == "3")
                    {
                        // Branch 3 again lists only 设备费 items from the first XMGLSGFAS child,
                        // after its own row.
                        措施项目费 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        pdfGenerate.AddToCell2("3");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                        if (node.SelectSingleNode("XMGLSGFAS") != null)
                        {
                            // Children are read in document order, so sub-item rows keep the
                            // XMGLSGFAS order.
                            foreach (XmlNode nde in node.SelectSingleNode("XMGLSGFAS").ChildNodes)
                            {
                                XmlElement ele1 = (XmlElement)nde;
                                // An empty ItemCode is skipped before any lookup, so no filter is
                                // ever built from it.
                                if (ele1.GetAttribute("ItemCode") == "")
                                {
                                    continue;
                                }
                                // No matching costItemsCode leaves an empty array, and the item
                                // is skipped. A null dv throws here.
                                DataRow dr = FindCostItem(dv, ele1.GetAttribute("ItemCode"));
                                if (dr == null)
                                {
                                    continue;
                                }
                                // Class comparisons are exact and ordinal. "设备费 " with a trailing
                                // space is not treated as 设备费.
                                string zl = dr["costItemsClass"].ToString();
                                decimal 总量 = Convert.ToDecimal(ele1.GetAttribute("TotalUse") == "" ? "0" : ele1.GetAttribute("TotalUse"));
                                decimal 除税市场价;
                                // Example: a TotalUse of "4" and an untaxMarketPrice of "12.345"
                                // give 49.380, which the amount cell shows rounded to 49.38, while
                                // the price cell shows 12.345.
                                除税市场价 = Convert.ToDecimal(dr["untaxMarketPrice"].ToString() == "" ? "0" : dr["untaxMarketPrice"].ToString());
                                if (zl == "设备费")
                                {
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Left(dr["Name"].ToString(), 1, 1);
                                    pdfGenerate.AddToCell2(dr["unit"].ToString());
                                    pdfGenerate.AddToCell2(zl);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(总量.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(除税市场价.ToString()), 1, 1);
                                    // The amount is computed here from the two decimals, not read
                                    // from the data source.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(除税市场价 * 总量, 2).ToString()), 1, 1);
                                }
                            }
                        }
                    }
                    else if (ele.GetAttribute("CalAttr") == "4A")
                    {
                        // 4A filter: code 2, class other than 设备费, and sale-price text exactly
                        // "0".
                        人工单价 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        pdfGenerate.AddToCell2("4A");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                        if (node.SelectSingleNode("XMGLSGFAS") != null)
                        {
                            foreach (XmlNode nde in node.SelectSingleNode("XMGLSGFAS").ChildNodes)
                            {
                                XmlElement ele1 = (XmlElement)nde;
                                if (ele1.GetAttribute("ItemCode") == "")
                                {
                                    continue;
                                }
                                DataRow dr = FindCostItem(dv, ele1.GetAttribute("ItemCode"));
                                if (dr == null)
                                {
                                    continue;
                                }
                                // code, zl and price are all strings taken with ToString, so the
                                // tests below are plain string equality.
                                string code = dr["costItemsCode"].ToString();
                                string zl = dr["costItemsClass"].ToString();
                                string price = dr["untaxSalePrice"].ToString();
                                decimal 总量 = Convert.ToDecimal(ele1.GetAttribute("TotalUse") == "" ? "0" : ele1.GetAttribute("TotalUse"));
                                decimal 除税市场价;
                                除税市场价 = Convert.ToDecimal(dr["untaxMarketPrice"].ToString() == "" ? "0" : dr["untaxMarketPrice"].ToString());
                                // Example: class "机械" with code "2" and price "0" passes. Code "2"
                                // and price "0" with class 设备费 fails on the middle test.
                                if (code == "2" && zl != "设备费" && price == "0")
                                {
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Left(dr["Name"].ToString(), 1, 1);
                                    pdfGenerate.AddToCell2(dr["unit"].ToString());
                                    pdfGenerate.AddToCell2(zl);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(总量.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(除税市场价.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(除税市场价 * 总量, 2).ToString()), 1, 1);
                                }
                            }
                        }
                    }
                    else if (ele.GetAttribute("CalAttr") == "4B")
                    {
                        // The 4B filter is different: code 5 and no price test.
                        人工工日合计 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        pdfGenerate.AddToCell2("4B");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                        if (node.SelectSingleNode("XMGLSGFAS") != null)
                        {
                            foreach (XmlNode nde in node.SelectSingleNode("XMGLSGFAS").ChildNodes)
                            {
                                XmlElement ele1 = (XmlElement)nde;
                                if (ele1.GetAttribute("ItemCode") == "")
                                {
                                    continue;
                                }
                                DataRow dr = FindCostItem(dv, ele1.GetAttribute("ItemCode"));
                                if (dr == null)
                                {
                                    continue;
                                }
                                string code = dr["costItemsCode"].ToString();
                                string zl = dr["costItemsClass"].ToString();
                                decimal 总量 = Convert.ToDecimal(ele1.GetAttribute("TotalUse") == "" ? "0" : ele1.GetAttribute("TotalUse"));
                                decimal 除税市场价;
                                除税市场价 = Convert.ToDecimal(dr["untaxMarketPrice"].ToString() == "" ? "0" : dr["untaxMarketPrice"].ToString());
                                // Example: code "5" with class "材料" passes. Code "5" with class 人工
                                // or 设备费 fails.
                                if (code == "5" && zl != "设备费" && zl != "人工")
                                {
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Left(dr["Name"].ToString(), 1, 1);
                                    pdfGenerate.AddToCell2(dr["unit"].ToString());
                                    pdfGenerate.AddToCell2(zl);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(总量.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(除税市场价.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(除税市场价 * 总量, 2).ToString()), 1, 1);
                                }
                            }
                        }
                    }
                    else if (ele.GetAttribute("CalAttr") == "5")
                    {
                        // Branch 5 writes its own row only, with no sub-items.
                        辅助工用工 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        pdfGenerate.AddToCell2("5");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else if (ele.GetAttribute("CalAttr") == "5MissDKJB")
                    {
                        人工用工 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        pdfGenerate.AddToCell2("2");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else if (ele.GetAttribute("CalAttr") == "5ForkBJ")
                    {
                        材料费 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        pdfGenerate.AddToCell2("5");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else if (ele.GetAttribute("CalAttr") == "5ForkCLSB")
                    {
                        材料单价计 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        pdfGenerate.AddToCell2("5MissDKJB");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else if (ele.GetAttribute("CalAttr") == "5ForkGGF")
                    {
                        // 5ForkGGF filter: code-2 items with sale-price text "2", of any class.
                        材料量 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        pdfGenerate.AddToCell2("5ForkGGF");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                        if (node.SelectSingleNode("XMGLSGFAS") != null)
                        {
                            foreach (XmlNode nde in node.SelectSingleNode("XMGLSGFAS").ChildNodes)
                            {
                                XmlElement ele1 = (XmlElement)nde;
                                if (ele1.GetAttribute("ItemCode") == "")
                                {
                                    continue;
                                }
                                DataRow dr = FindCostItem(dv, ele1.GetAttribute("ItemCode"));
                                if (dr == null)
                                {
                                    continue;
                                }
                                string code = dr["costItemsCode"].ToString();
                                string price = dr["untaxSalePrice"].ToString();
                                string zl = dr["costItemsClass"].ToString();
                                decimal 总量 = Convert.ToDecimal(ele1.GetAttribute("TotalUse") == "" ? "0" : ele1.GetAttribute("TotalUse"));
                                decimal 除税市场价;
                                除税市场价 = Convert.ToDecimal(dr["untaxMarketPrice"].ToString() == "" ? "0" : dr["untaxMarketPrice"].ToString());
                                // An item with code "2" and untaxSalePrice "2" shows here. If the
                                // data source gives "2.00" instead, the item shows under no
                                // branch.
                                if (code == "2" && price == "2")
                                {
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Left(dr["Name"].ToString(), 1, 1);
                                    pdfGenerate.AddToCell2(dr["unit"].ToString());
                                    pdfGenerate.AddToCell2(zl);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(总量.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(除税市场价.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(除税市场价 * 总量, 2).ToString()), 1, 1);
                                }
                            }
                        }
                    }
                    else if (ele.GetAttribute("CalAttr") == "5ForkHJBK")
                    {
                        机械费 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        pdfGenerate.AddToCell2("5ForkBJ");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else if (ele.GetAttribute("CalAttr") == "BQFHJBK")
                    {
                        pdfGenerate.AddToCell2("5ForkCLSB");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else if (ele.GetAttribute("CalAttr") == "5ForkHJS")
                    {
                        // 5ForkHJS filter: code-2 items with sale-price text "1", of any class.
                        pdfGenerate.AddToCell2("5ForkHJS");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                        if (node.SelectSingleNode("XMGLSGFAS") != null)
                        {
                            foreach (XmlNode nde in node.SelectSingleNode("XMGLSGFAS").ChildNodes)
                            {
                                XmlElement ele1 = (XmlElement)nde;
                                if (ele1.GetAttribute("ItemCode") == "")
                                {
                                    continue;
                                }
                                DataRow dr = FindCostItem(dv, ele1.GetAttribute("ItemCode"));
                                if (dr == null)
                                {
                                    continue;
                                }
                                string code = dr["costItemsCode"].ToString();
                                string price = dr["untaxSalePrice"].ToString();
                                string zl = dr["costItemsClass"].ToString();
                                decimal 总量 = Convert.ToDecimal(ele1.GetAttribute("TotalUse") == "" ? "0" : ele1.GetAttribute("TotalUse"));
                                decimal 除税市场价;
                                除税市场价 = Convert.ToDecimal(dr["untaxMarketPrice"].ToString() == "" ? "0" : dr["untaxMarketPrice"].ToString());
                                // A price text of "1" is the only value accepted here. "01" or
                                // "1.00" fall through, and no row is written for them.
                                if (code == "2" && price == "1")
                                {
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Left(dr["Name"].ToString(), 1, 1);
                                    pdfGenerate.AddToCell2(dr["unit"].ToString());
                                    pdfGenerate.AddToCell2(zl);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(总量.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(除税市场价.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(除税市场价 * 总量, 2).ToString()), 1, 1);
                                }
                            }
                        }
                    }
                    else if (ele.GetAttribute("CalAttr") == "5ForkGCKCXJ")
                    {
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else if (ele.GetAttribute("CalAttr") == "GLF")
                    {
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else if (ele.GetAttribute("CalAttr") == "GF")
                    {
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else if (ele.GetAttribute("CalAttr") == "5ForkZBGLY")
                    {
                        // 5ForkZBGLY stores Total as a decimal, then writes two rows with a blank
                        // name. Each row shows Total through both ConvertFl and ConvertJE.
                        设备费 = Convert.ToDecimal((ele.GetAttribute("Total") == "") ? "0" : ele.GetAttribute("Total"));
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(ele.GetAttribute("Total")), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(ele.GetAttribute("Total")), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                    else
                    {
                        // Fallback row for every other CalAttr value, including values that differ
                        // only in case, such as "4a".
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("人工费");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Total")), 1, 1);
                    }
                }
                // Reset for each control, so one table's NoteIDs never carry over to the next.
                施工方案xml = "";
                if (node.SelectSingleNode("LY_SGFA") != null)
                {
                    // Only the first LY_SGFA child is read, and its children are taken in document
                    // order.
                    foreach (XmlNode nde3 in node.SelectSingleNode("LY_SGFA").ChildNodes)
                    {
                        XmlElement ele3 = (XmlElement)nde3;
                        施工方案xml += ele3.GetAttribute("NoteID") + "  ";
                    }
                    // Trace: a single NoteID "N1" builds "N1  ", which the cut turns into "N1 ".
                    if (施工方案xml.EndsWith("  ")) 施工方案xml = 施工方案xml.Substring(0, 施工方案xml.Length - 1);
                }
                // The label 施工方案： is printed even when no NoteIDs were found.
                pdfGenerate.AddToCell2_NoBoard_Left("施工方案：" + 施工方案xml, 1, 7);
                // An empty borderless spacer with the same arguments as the scheme row.
                pdfGenerate.AddToCell2_NoBoard("", 1, 7);
                // This control's table is added only after all its rows. The next control then
                // starts with a fresh heading block.
                pdfGenerate.AddInSection(table1, section);
            }
        }
    }
}
