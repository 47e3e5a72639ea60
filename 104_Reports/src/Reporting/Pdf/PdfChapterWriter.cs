/*
 * Builds one chapter of a PDF report with iTextSharp: a section with a large heading, then a
 * heading table, explanatory paragraphs and a seven-column cost table for each priced package
 * found in the cached XML document. WriteChapter12 is the entry point. It first turns a template
 * node of globalCache.doc_temp into a DataTable used to look up item prices by name. It then makes
 * two recursive passes over the same document: WritePackageNodes handles SubPkg elements and
 * WriteTableNodes handles Table elements, and both append to the one section. Rows are chosen by
 * each Item's ItemCode attribute, and rows are built by a fixed sequence of cell calls on the
 * shared PDFGenerate helper, so the order of those calls sets the cell order.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace Reporting.Pdf
{
    /// <summary>
    /// Stateless holder of static writers. Everything a call needs comes in through the PDFGenerate
    /// helper, the GlobalCache and the section passed between the methods.
    /// </summary>
    public class PdfChapterWriter
    {
        /// <summary>
        /// Starts the cost table for one package and returns it with its title and column headers
        /// already in place, so callers only append data rows. The relative widths 2,3,2,2,2,2,2
        /// make the second (name) column half again as wide as each of the others, about 3/15 of
        /// the table. The title cell is given 7 as its last argument, matching the seven columns,
        /// and the seven header calls that follow produce one label per column. The 9-point font
        /// set here carries an extra argument that the callers' later SetFont(…,9) calls omit,
        /// which is why callers reset the font after this returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreatePriceTable(PDFGenerate pdf, GlobalCache cache, XmlNode node)
        {
            pdf.SetFont(PDFGenerate.FTYPE_SIMSUN,9,1);
            float[] widths = new float[]{2
                ,3
                ,2
                ,2
                ,2
                ,2
                ,2};
            PdfPTable table = pdf.CreatePDFTable(7
                ,widths);
            pdf.AddToCell2_Left("数量清单计价表",1,7);
            pdf.AddToCell2("序号");
            pdf.AddToCell2("子目名称");
            pdf.AddToCell2("单位");
            pdf.AddToCell2("数量");
            pdf.AddToCell2("单价");
            pdf.AddToCell2("工程量清单单价");
            pdf.AddToCell2("合价");
            return table;
        }
        /// <summary>
        /// Entry point for the chapter. It creates the section, writes its heading, loads the price
        /// lookup table, runs the SubPkg pass and then the Table pass, and finally calls
        /// NewSectionPage. Both passes add to the same section, so every SubPkg block appears
        /// before every Table block regardless of how they interleave in the XML.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteChapter12(PDFGenerate pdfGenerate
            ,GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("配套需要提交的证明材料及证件复印件",1,globalCache.chap);
            // The heading is written at 18 points; each package block later sets its own 9-point
            // font before adding cells, so this size does not leak into the tables.
            pdfGenerate.SetFont(PDFGenerate.FTYPE_SIMSUN,18,1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,"配套需要提交的证明材料及证件复印件"),section);
            // The template node is found by its ItemCode attribute and must exist:
            // SelectSingleNode returns null on no match, and reading OuterXml from null would
            // throw before any package is written.
            DataSet dataSet = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode("PointDefine_Data_Cache[@ItemCode='PPT_COMPLETOR_TAG_template']").OuterXml);
            // priceTable stays null when the converted DataSet has no tables. Every
            // itemised-detail loop below checks for null, so in that case only the one-line
            // summary rows are printed and no lookups run.
            DataTable priceTable = null;
            if (dataSet.Tables.Count > 0)
                priceTable = dataSet.Tables[0];
            XmlNode root = globalCache.doc_temp.SelectSingleNode("Alvorio_Document");
            // A fresh list goes to each pass, so the SubPkg pass and the Table pass never share
            // list contents.
            ArrayList list = new ArrayList();
            WritePackageNodes(pdfGenerate,globalCache,list,root,priceTable,section);
            // The second pass starts from a different root node than the first and walks it with
            // WriteTableNodes, which matches a different set of element names.
            root = globalCache.doc_temp.SelectSingleNode("bSubPkg=Y/DocumentElement");
            list = new ArrayList();
            WriteTableNodes(pdfGenerate,globalCache,list,root,priceTable,section);
            // Called only after both passes, so the page handling for the section follows all
            // package blocks.
            pdfGenerate.NewSectionPage(section);
        }
        /// <summary>
        /// Depth-first walk over parent's children in document order. A Node child is descended
        /// into; a SubPkg child that has Item children produces a full block. That block is a
        /// heading table, two or three paragraphs, and a cost table with one row per recognised
        /// Item. Any other child, including text and comment nodes, is skipped, and a SubPkg's own
        /// children are never searched for further SubPkg elements. Example: Node &gt; Node &gt;
        /// SubPkg(title="A") and Node &gt; SubPkg(title="B") yield block A and then block B.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WritePackageNodes(PDFGenerate pdf
            ,GlobalCache cache
            ,ArrayList list
            ,XmlNode parent
            ,DataTable priceTable
            ,iTextSharp.text.Section section)
        {
            foreach (XmlNode child in parent.ChildNodes)
            {
                if (child.LocalName=="Node")
                {
                    // Recursion passes the same list, price table and section through, so nested
                    // packages append to the same chapter in the order they are met.
                    WritePackageNodes(pdf,cache,list,child,priceTable,section);
                }
                else if (child.LocalName=="SubPkg")
                {
                    XmlElement element = (XmlElement)child;
                    // A SubPkg with no Item children is skipped entirely, so it gets no heading,
                    // paragraphs or empty table.
                    if (child.SelectNodes("Item").Count>0)
                    {
                        // Seven equal relative widths for the heading table, so each column gets
                        // one seventh of the width; this differs from the 2,3,… widths of the cost
                        // table built later.
                        float[] widths = new float[]{2
                        ,2
                        ,2
                        ,2
                        ,2
                        ,2
                        ,2};
                        PdfPTable table = pdf.CreatePDFTable(7
                        ,widths);
                        // Font must be set before the cell calls below, because the heading cells
                        // are created through the helper rather than styled afterwards.
                        pdf.SetFont(PDFGenerate.FTYPE_SIMSUN,9);
                        // The heading row is laid out as two blank borderless cells, the package
                        // title, a left-aligned currency-unit label and two more blanks.
                        pdf.AddToCell2_NoBoard("");
                        pdf.AddToCell2_NoBoard("");
                        // The title cell is built here but added with table.AddCell directly, so
                        // its border and alignment can be changed first.
                        PdfPCell titleCell = pdf.CreateCell2_NoBorder(element.GetAttribute("title")
                            ,1
                            ,2);
                        // Only the bottom border is kept, which underlines the title while the
                        // blank cells around it stay borderless.
                        titleCell.Border=PdfPCell.BOTTOM_BORDER;
                        // Bottom alignment puts the title text on the underline instead of
                        // floating in the middle of a tall row.
                        titleCell.VerticalAlignment=PdfPCell.ALIGN_BOTTOM;
                        table.AddCell(titleCell);
                        pdf.AddToCell2_NoBoard_Left("单位：人民币元");
                        pdf.AddToCell2_NoBoard("");
                        pdf.AddToCell2_NoBoard("");
                        // Joins the Text of every Item that has a name attribute with the
                        // enumeration comma "、". For Texts "A", "B", "C" the result is "A、B、C"; a
                        // single item gives "A" with no separator; no matching items give an empty
                        // string, and the scope sentence then ends right after its fixed wording.
                        string names = "";
                        XmlNodeList nameNodes = child.SelectNodes("Item[@name]");
                        for (int i = 0;i<nameNodes.Count;i++)
                        {
                            XmlElement nameElement = (XmlElement)nameNodes[i];
                            names+=nameElement.GetAttribute("Text");
                            // The separator is added after every item except the last, which
                            // avoids a trailing "、".
                            if (i<nameNodes.Count-1)
                            {
                                names+="、";
                            }
                        }
                        // Section content appears in call order: a cost-standard paragraph, the
                        // heading table, the scope paragraph naming the items, the cost-standard
                        // paragraph again, and finally the cost table once all rows are added.
                        pdf.AddInSection(pdf.CreateParagraph(0,"(二)费用标准"),section);
                        pdf.AddInSection(table,section);
                        pdf.AddInSection(pdf.CreateParagraph(0,"(一)"+element.GetAttribute("title")+"的主要组成和范围包括"+names),section);
                        pdf.AddInSection(pdf.CreateParagraph(0,"(二)费用标准"),section);
                        // The variable now points at a new table; the heading table was already
                        // added to the section above, so reusing the name loses nothing.
                        table = CreatePriceTable(pdf,cache,child);
                        // Restores the plain 9-point font after CreatePriceTable switched to its
                        // header style, so data rows do not inherit the header formatting.
                        pdf.SetFont(PDFGenerate.FTYPE_SIMSUN,9);
                        // Rows follow the XML order of the Items, not the numeral labels in the
                        // first column. An Item whose ItemCode matches no branch adds nothing, and
                        // two Items with the same ItemCode give two identical summary rows. Each
                        // branch emits exactly seven cells per row to fill the seven columns; a
                        // branch that emits a different count would shift every later cell across
                        // rows.
                        foreach (XmlElement item in child.SelectNodes("Item"))
                        {
                            // Summary row: a numeral label, a fixed description, blank quantity,
                            // the unit, two blank price cells, and the Item's Text right-aligned
                            // in the amount column.
                            if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_CN")
                            {
                                pdf.AddToCell2("一");
                                pdf.AddToCell2_Left("工程师、工程技术人员",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("人.月");
                                pdf.AddToCell2("");
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_TP")
                            {
                                pdf.AddToCell2("二");
                                pdf.AddToCell2_Left("技术员、资料员、行政人员",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("人.月");
                                pdf.AddToCell2("");
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_RS")
                            {
                                pdf.AddToCell2("三");
                                pdf.AddToCell2_Left("工人(建筑、安装、拆除)",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("人.月");
                                pdf.AddToCell2("");
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                                // Detail rows under this summary. The inner loop scans every Item
                                // with an ItemName in the whole package, not just ones tied to
                                // this ItemCode. So the price table's Unit (and, in other
                                // branches, Code) columns decide which detail rows show up here. A
                                // price row that passes the filters of several branches is printed
                                // under each of them.
                                if (priceTable!=null)
                                {
                                    foreach (XmlElement priceItem in child.SelectNodes("Item[@ItemName]"))
                                    {
                                        // Lookup by the Item's Text in the price table's Name
                                        // column. Doubling single quotes keeps a name such as
                                        // O'Neil inside the quoted literal of the DataTable filter
                                        // expression (it becomes 'O''Neil'). Only rows[0] is used,
                                        // so when names repeat the first matching row wins; an
                                        // unmatched name adds no row.
                                        DataRow[] rows = priceTable.Select("Name='"+priceItem.GetAttribute("Text").Replace("'","''")+"'");
                                        if (rows.Length!=0)
                                        {
                                            // Only price rows whose Unit value is "一" are listed
                                            // under this summary.
                                            if (rows[0]["Unit"].ToString()=="一")
                                            {
                                                // Detail row cells: blank label, the row's ItemCode
                                                // and Code, its Name, the Item's Standard, the row's
                                                // FStandard as unit price, and the Item's Money as
                                                // the amount.
                                                pdf.AddToCell2("");
                                                pdf.AddToCell2_Left(rows[0]["ItemCode"].ToString(),1,1);
                                                pdf.AddToCell2_Left(rows[0]["Code"].ToString(),1,1);
                                                pdf.AddToCell2(rows[0]["Name"].ToString());
                                                pdf.AddToCell2_Right(priceItem.GetAttribute("Standard"),1,1);
                                                pdf.AddToCell2_Right(rows[0]["FStandard"].ToString(),1,1);
                                                pdf.AddToCell2_Right(priceItem.GetAttribute("Money"),1,1);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_JX")
                            {
                                pdf.AddToCell2("四");
                                pdf.AddToCell2_Left("机械使用费、折旧费、检修费、维护费、动力燃料费",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("台.月");
                                pdf.AddToCell2("");
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                                // Same scan as the previous branch, but a price row must match
                                // both Unit "一" and Code "台班" to be listed here; any such row also
                                // passed the previous branch's filter and so appears there too.
                                if (priceTable!=null)
                                {
                                    foreach (XmlElement priceItem in child.SelectNodes("Item[@ItemName]"))
                                    {
                                        DataRow[] rows = priceTable.Select("Name='"+priceItem.GetAttribute("Text").Replace("'","''")+"'");
                                        if (rows.Length!=0)
                                        {
                                            if (rows[0]["Unit"].ToString()=="一" && rows[0]["Code"].ToString()=="台班")
                                            {
                                                pdf.AddToCell2("");
                                                pdf.AddToCell2_Left(rows[0]["ItemCode"].ToString(),1,1);
                                                pdf.AddToCell2_Left(rows[0]["Code"].ToString(),1,1);
                                                pdf.AddToCell2(rows[0]["Name"].ToString());
                                                pdf.AddToCell2_Right(priceItem.GetAttribute("Standard"),1,1);
                                                // Here the sixth cell takes the Code column, the
                                                // same value as the third cell, rather than
                                                // FStandard, and the amount is the Item's Money as
                                                // given.
                                                pdf.AddToCell2_Right(rows[0]["Code"].ToString(),1,1);
                                                pdf.AddToCell2_Right(priceItem.GetAttribute("Money"),1,1);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_CL")
                            {
                                pdf.AddToCell2("五");
                                pdf.AddToCell2_Left("材料费",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2("");
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                                if (priceTable!=null)
                                {
                                    foreach (XmlElement priceItem in child.SelectNodes("Item[@ItemName]"))
                                    {
                                        DataRow[] rows = priceTable.Select("Name='"+priceItem.GetAttribute("Text").Replace("'","''")+"'");
                                        if (rows.Length!=0)
                                        {
                                            // Material rows are the price rows with Unit "二", so
                                            // none of them can also appear under the branches that
                                            // require Unit "一".
                                            if (rows[0]["Unit"].ToString()=="二")
                                            {
                                                pdf.AddToCell2("");
                                                pdf.AddToCell2_Left(rows[0]["ItemCode"].ToString(),1,1);
                                                pdf.AddToCell2_Left(rows[0]["Code"].ToString(),1,1);
                                                pdf.AddToCell2(rows[0]["Name"].ToString());
                                                pdf.AddToCell2_Right(priceItem.GetAttribute("Standard"),1,1);
                                                pdf.AddToCell2_Right(rows[0]["FStandard"].ToString(),1,1);
                                                pdf.AddToCell2_Right(priceItem.GetAttribute("Money"),1,1);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_HZ")
                            {
                                pdf.AddToCell2("六");
                                pdf.AddToCell2_Left("半成品及其它直接材料费",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2("");
                                pdf.AddToCell2("");
                                // No detail rows for this summary; only the Item's own Text is
                                // shown as the amount.
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_JSF")
                            {
                                pdf.AddToCell2("七");
                                pdf.AddToCell2_Left("旅差费",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                // The fifth cell shows the Item's Key attribute followed by a
                                // fixed suffix. A missing Key reads as an empty string through
                                // GetAttribute, so the cell then holds just the suffix.
                                pdf.AddToCell2_Right(item.GetAttribute("Key")+"施工组织设计",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_GLFY")
                            {
                                pdf.AddToCell2("八");
                                pdf.AddToCell2_Left("工程管理费",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2_Right(item.GetAttribute("Key")+"施工组织设计",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_QT")
                            {
                                pdf.AddToCell2("九");
                                pdf.AddToCell2_Left("其他管理费",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2("");
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_ZJ")
                            {
                                pdf.AddToCell2("十一");
                                // The label here comes from the Item's title attribute instead of
                                // a fixed description, so an Item without one gets a blank label
                                // cell.
                                pdf.AddToCell2_Left(item.GetAttribute("title"),1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2("");
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                                if (priceTable!=null)
                                {
                                    foreach (XmlElement priceItem in child.SelectNodes("Item[@ItemName]"))
                                    {
                                        DataRow[] rows = priceTable.Select("Name='"+priceItem.GetAttribute("Text").Replace("'","''")+"'");
                                        if (rows.Length!=0)
                                        {
                                            // Requires both Unit and Code to be "一". Unlike the
                                            // branches above, the amount cell is computed rather
                                            // than read from the Item.
                                            if (rows[0]["Unit"].ToString()=="一" && rows[0]["Code"].ToString()=="一")
                                            {
                                                pdf.AddToCell2("");
                                                pdf.AddToCell2_Left(rows[0]["ItemCode"].ToString(),1,1);
                                                pdf.AddToCell2_Left(rows[0]["Code"].ToString(),1,1);
                                                pdf.AddToCell2(rows[0]["Name"].ToString());
                                                pdf.AddToCell2_Right(priceItem.GetAttribute("Standard"),1,1);
                                                pdf.AddToCell2_Right(rows[0]["FStandard"].ToString(),1,1);
                                                // Empty Standard or FStandard is mapped to "0"
                                                // first, so a missing value yields an amount of
                                                // 0.00; non-numeric text would still make
                                                // Convert.ToDecimal throw a FormatException, and it
                                                // parses with the current culture.
                                                decimal standard = Convert.ToDecimal(priceItem.GetAttribute("Standard")==""?"0"
                                                    :priceItem.GetAttribute("Standard"));
                                                decimal price = Convert.ToDecimal(rows[0]["FStandard"].ToString()==""?"0":rows[0]["FStandard"].ToString());
                                                // The amount is Standard × FStandard rounded to two
                                                // decimals, with ties going away from zero before
                                                // ConvertJE formats it. Example: 0.5 × 0.01 = 0.005
                                                // rounds to 0.01, where the default banker's
                                                // rounding would give 0.00; 2.5 × 3.333 = 8.3325
                                                // rounds to 8.33.
                                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(standard*price,2,MidpointRounding.AwayFromZero).ToString()),1,1);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_QTFY")
                            {
                                pdf.AddToCell2("十二");
                                pdf.AddToCell2_Left("其他费用",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2_Right(item.GetAttribute("Key")+"施工组织设计",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_ZRGC")
                            {
                                // This branch writes an empty string through the right-aligned
                                // call for the fifth cell, keeping the column count at seven with
                                // no reference text.
                                pdf.AddToCell2("十");
                                pdf.AddToCell2_Left("直接工程费",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2_Right("",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_CSF")
                            {
                                // This branch and the three after it use the labels three to six
                                // again, a second numbering run separate from the labels one to
                                // twelve used for the direct-cost rows above.
                                pdf.AddToCell2("三");
                                pdf.AddToCell2_Left("措施费",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2_Right("",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                                if (priceTable!=null)
                                {
                                    // Uses the same Unit "一" and Code "一" filter as the
                                    // title-labelled branch, so each qualifying price row is
                                    // printed under both summaries, with the same computed amount
                                    // in each.
                                    foreach (XmlElement priceItem in child.SelectNodes("Item[@ItemName]"))
                                    {
                                        DataRow[] rows = priceTable.Select("Name='"+priceItem.GetAttribute("Text").Replace("'","''")+"'");
                                        if (rows.Length!=0)
                                        {
                                            if (rows[0]["Unit"].ToString()=="一" && rows[0]["Code"].ToString()=="一")
                                            {
                                                pdf.AddToCell2("");
                                                pdf.AddToCell2_Left(rows[0]["ItemCode"].ToString(),1,1);
                                                pdf.AddToCell2_Left(rows[0]["Code"].ToString(),1,1);
                                                pdf.AddToCell2(rows[0]["Name"].ToString());
                                                pdf.AddToCell2_Right(priceItem.GetAttribute("Standard"),1,1);
                                                pdf.AddToCell2_Right(rows[0]["FStandard"].ToString(),1,1);
                                                decimal standard = Convert.ToDecimal(priceItem.GetAttribute("Standard")==""?"0"
                                                    :priceItem.GetAttribute("Standard"));
                                                decimal price = Convert.ToDecimal(rows[0]["FStandard"].ToString()==""?"0":rows[0]["FStandard"].ToString());
                                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(standard*price,2,MidpointRounding.AwayFromZero).ToString()),1,1);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_GF")
                            {
                                // Fee row: the reference text in the fifth cell comes from the
                                // Item's Key attribute plus the fixed suffix, and the amount comes
                                // from its Text.
                                pdf.AddToCell2("四");
                                pdf.AddToCell2_Left("规费",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2_Right(item.GetAttribute("Key")+"施工组织设计",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_SJ")
                            {
                                pdf.AddToCell2("五");
                                pdf.AddToCell2_Left("税金",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2_Right(item.GetAttribute("Key")+"施工组织设计",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_LR")
                            {
                                pdf.AddToCell2("六");
                                pdf.AddToCell2_Left("利润",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2_Right(item.GetAttribute("Key")+"施工组织设计",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_GCZJF")
                            {
                                // Total block: two rows with blank labels, the first for the total
                                // and the second for the provisional-sum part of it. Both show the
                                // same Item's Text in the amount column, so the second row repeats
                                // the first row's figure.
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Left("工程总价",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2("");
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Left("其中：暂估价",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2("");
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                        }
                        // The cost table is added to the section only after every Item has been
                        // processed, so it lands after the paragraphs written above.
                        pdf.AddInSection(table,section);
                    }
                }
            }
        }
        /// <summary>
        /// Same block layout as WritePackageNodes, over a different tree shape. It descends into
        /// children whose local name is "bSubPkg=N" and writes a block for each "Table" child that
        /// has Item children. The scope sentence lists Items by their ItemName attribute rather
        /// than a name attribute. In the itemised detail rows the third cell is left blank instead
        /// of showing the price row's Code. Summary rows, filters and amount calculations are the
        /// same, so a change to one method's row logic usually needs the matching change in the
        /// other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteTableNodes(PDFGenerate pdf
            ,GlobalCache cache
            ,ArrayList list
            ,XmlNode parent
            ,DataTable priceTable
            ,iTextSharp.text.Section section)
        {
            foreach (XmlNode child in parent.ChildNodes)
            {
                // Only children with this local name are descended into; Table children are not
                // searched for further Table elements, and any other node is ignored.
                if (child.LocalName=="bSubPkg=N")
                {
                    WriteTableNodes(pdf,cache,list,child,priceTable,section);
                }
                else if (child.LocalName=="Table")
                {
                    XmlElement element = (XmlElement)child;
                    // A Table with no Item children produces nothing, keeping empty tables and
                    // their paragraphs out of the chapter.
                    if (child.SelectNodes("Item").Count>0)
                    {
                        float[] widths = new float[]{2
                        ,2
                        ,2
                        ,2
                        ,2
                        ,2
                        ,2};
                        PdfPTable table = pdf.CreatePDFTable(7
                        ,widths);
                        // The 9-point font is set before the heading cells, as in the SubPkg pass,
                        // because cells take the helper's current font when created.
                        pdf.SetFont(PDFGenerate.FTYPE_SIMSUN,9);
                        pdf.AddToCell2_NoBoard("");
                        pdf.AddToCell2_NoBoard("");
                        // The title comes from the Table's title attribute; if absent,
                        // GetAttribute yields an empty string and the underlined cell is blank.
                        PdfPCell titleCell = pdf.CreateCell2_NoBorder(element.GetAttribute("title")
                            ,1
                            ,2);
                        titleCell.Border=PdfPCell.BOTTOM_BORDER;
                        titleCell.VerticalAlignment=PdfPCell.ALIGN_BOTTOM;
                        table.AddCell(titleCell);
                        pdf.AddToCell2_NoBoard_Left("单位：人民币元");
                        pdf.AddToCell2_NoBoard("");
                        pdf.AddToCell2_NoBoard("");
                        string names = "";
                        // Items are chosen here by the ItemName attribute, the same attribute the
                        // detail-row loops below use. So the scope sentence names exactly the
                        // Items that can get detail rows, joined with "、" as in "A、B".
                        XmlNodeList nameNodes = child.SelectNodes("Item[@ItemName]");
                        for (int i = 0;i<nameNodes.Count;i++)
                        {
                            XmlElement nameElement = (XmlElement)nameNodes[i];
                            names+=nameElement.GetAttribute("Text");
                            if (i<nameNodes.Count-1)
                            {
                                names+="、";
                            }
                        }
                        // Same content order as the SubPkg pass: cost-standard paragraph, heading
                        // table, scope paragraph, cost-standard paragraph, then the cost table
                        // once filled.
                        pdf.AddInSection(pdf.CreateParagraph(0,"(二)费用标准"),section);
                        pdf.AddInSection(table,section);
                        pdf.AddInSection(pdf.CreateParagraph(0,"(一)"+element.GetAttribute("title")+"的主要组成和范围包括"+names),section);
                        pdf.AddInSection(pdf.CreateParagraph(0,"(二)费用标准"),section);
                        // A new cost table with its header replaces the local reference; the
                        // heading table is already in the section.
                        table = CreatePriceTable(pdf,cache,child);
                        pdf.SetFont(PDFGenerate.FTYPE_SIMSUN,9);
                        // Row order follows the Items in the XML. Unknown ItemCodes add no row,
                        // and each branch keeps to seven cells per row.
                        foreach (XmlElement item in child.SelectNodes("Item"))
                        {
                            if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_CN")
                            {
                                pdf.AddToCell2("一");
                                pdf.AddToCell2_Left("工程师、工程技术人员",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("人.月");
                                pdf.AddToCell2("");
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_TP")
                            {
                                pdf.AddToCell2("二");
                                pdf.AddToCell2_Left("技术员、资料员、行政人员",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("人.月");
                                pdf.AddToCell2("");
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_RS")
                            {
                                pdf.AddToCell2("三");
                                pdf.AddToCell2_Left("工人(建筑、安装、拆除)",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("人.月");
                                pdf.AddToCell2("");
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                                // Detail rows are skipped when the template produced no price
                                // table.
                                if (priceTable!=null)
                                {
                                    foreach (XmlElement priceItem in child.SelectNodes("Item[@ItemName]"))
                                    {
                                        // The price-row lookup escapes quotes as in the SubPkg
                                        // pass and takes only the first match.
                                        DataRow[] rows = priceTable.Select("Name='"+priceItem.GetAttribute("Text").Replace("'","''")+"'");
                                        if (rows.Length!=0)
                                        {
                                            if (rows[0]["Unit"].ToString()=="一")
                                            {
                                                pdf.AddToCell2("");
                                                pdf.AddToCell2_Left(rows[0]["ItemCode"].ToString(),1,1);
                                                // The third cell is blank here, where the SubPkg
                                                // pass prints the price row's Code; the remaining
                                                // cells match.
                                                pdf.AddToCell2("");
                                                pdf.AddToCell2(rows[0]["Name"].ToString());
                                                pdf.AddToCell2_Right(priceItem.GetAttribute("Standard"),1,1);
                                                pdf.AddToCell2_Right(rows[0]["FStandard"].ToString(),1,1);
                                                pdf.AddToCell2_Right(priceItem.GetAttribute("Money"),1,1);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_JX")
                            {
                                pdf.AddToCell2("四");
                                pdf.AddToCell2_Left("机械使用费、折旧费、检修费、维护费、动力燃料费",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("台.月");
                                pdf.AddToCell2("");
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                                if (priceTable!=null)
                                {
                                    foreach (XmlElement priceItem in child.SelectNodes("Item[@ItemName]"))
                                    {
                                        DataRow[] rows = priceTable.Select("Name='"+priceItem.GetAttribute("Text").Replace("'","''")+"'");
                                        if (rows.Length!=0)
                                        {
                                            // Machinery detail rows need Unit "一" and Code "台班",
                                            // and the sixth cell again shows Code rather than
                                            // FStandard.
                                            if (rows[0]["Unit"].ToString()=="一" && rows[0]["Code"].ToString()=="台班")
                                            {
                                                pdf.AddToCell2("");
                                                pdf.AddToCell2_Left(rows[0]["ItemCode"].ToString(),1,1);
                                                pdf.AddToCell2("");
                                                pdf.AddToCell2(rows[0]["Name"].ToString());
                                                pdf.AddToCell2_Right(priceItem.GetAttribute("Standard"),1,1);
                                                pdf.AddToCell2_Right(rows[0]["Code"].ToString(),1,1);
                                                pdf.AddToCell2_Right(priceItem.GetAttribute("Money"),1,1);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_CL")
                            {
                                pdf.AddToCell2("五");
                                pdf.AddToCell2_Left("材料费",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2("");
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                                if (priceTable!=null)
                                {
                                    foreach (XmlElement priceItem in child.SelectNodes("Item[@ItemName]"))
                                    {
                                        DataRow[] rows = priceTable.Select("Name='"+priceItem.GetAttribute("Text").Replace("'","''")+"'");
                                        if (rows.Length!=0)
                                        {
                                            // Material detail rows are the Unit "二" price rows,
                                            // disjoint from the Unit "一" rows listed under the
                                            // labour and machinery summaries.
                                            if (rows[0]["Unit"].ToString()=="二")
                                            {
                                                pdf.AddToCell2("");
                                                pdf.AddToCell2_Left(rows[0]["ItemCode"].ToString(),1,1);
                                                pdf.AddToCell2("");
                                                pdf.AddToCell2(rows[0]["Name"].ToString());
                                                pdf.AddToCell2_Right(priceItem.GetAttribute("Standard"),1,1);
                                                pdf.AddToCell2_Right(rows[0]["FStandard"].ToString(),1,1);
                                                pdf.AddToCell2_Right(priceItem.GetAttribute("Money"),1,1);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_HZ")
                            {
                                pdf.AddToCell2("六");
                                pdf.AddToCell2_Left("半成品及其它直接材料费",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2("");
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_JSF")
                            {
                                pdf.AddToCell2("七");
                                pdf.AddToCell2_Left("旅差费",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                // The reference cell joins the Item's Key with the fixed suffix;
                                // the amount column shows the Item's Text.
                                pdf.AddToCell2_Right(item.GetAttribute("Key")+"施工组织设计",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_GLFY")
                            {
                                pdf.AddToCell2("八");
                                pdf.AddToCell2_Left("工程管理费",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2_Right(item.GetAttribute("Key")+"施工组织设计",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_QT")
                            {
                                pdf.AddToCell2("九");
                                pdf.AddToCell2_Left("其他管理费",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2("");
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_ZJ")
                            {
                                pdf.AddToCell2("十一");
                                // The label cell reads the Item's title attribute, so this row's
                                // description comes from the data rather than a fixed string.
                                pdf.AddToCell2_Left(item.GetAttribute("title"),1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2("");
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                                if (priceTable!=null)
                                {
                                    foreach (XmlElement priceItem in child.SelectNodes("Item[@ItemName]"))
                                    {
                                        DataRow[] rows = priceTable.Select("Name='"+priceItem.GetAttribute("Text").Replace("'","''")+"'");
                                        if (rows.Length!=0)
                                        {
                                            if (rows[0]["Unit"].ToString()=="一" && rows[0]["Code"].ToString()=="一")
                                            {
                                                pdf.AddToCell2("");
                                                pdf.AddToCell2_Left(rows[0]["ItemCode"].ToString(),1,1);
                                                pdf.AddToCell2("");
                                                pdf.AddToCell2(rows[0]["Name"].ToString());
                                                pdf.AddToCell2_Right(priceItem.GetAttribute("Standard"),1,1);
                                                pdf.AddToCell2_Right(rows[0]["FStandard"].ToString(),1,1);
                                                // Empty attributes become "0" before conversion,
                                                // giving a 0.00 amount instead of an exception for
                                                // blank values.
                                                decimal standard = Convert.ToDecimal(priceItem.GetAttribute("Standard")==""?"0"
                                                    :priceItem.GetAttribute("Standard"));
                                                decimal price = Convert.ToDecimal(rows[0]["FStandard"].ToString()==""?"0":rows[0]["FStandard"].ToString());
                                                // Rounded to two places with ties away from zero:
                                                // Standard 4 and FStandard 1.2345 give 4.938, shown
                                                // as 4.94 after ConvertJE.
                                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(standard*price,2,MidpointRounding.AwayFromZero).ToString()),1,1);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_QTFY")
                            {
                                pdf.AddToCell2("十二");
                                pdf.AddToCell2_Left("其他费用",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2_Right(item.GetAttribute("Key")+"施工组织设计",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_ZRGC")
                            {
                                pdf.AddToCell2("十");
                                pdf.AddToCell2_Left("直接工程费",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                // The empty fifth cell keeps this row at seven cells with no
                                // reference text.
                                pdf.AddToCell2_Right("",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_CSF")
                            {
                                pdf.AddToCell2("三");
                                pdf.AddToCell2_Left("措施费",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2_Right("",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                                if (priceTable!=null)
                                {
                                    foreach (XmlElement priceItem in child.SelectNodes("Item[@ItemName]"))
                                    {
                                        DataRow[] rows = priceTable.Select("Name='"+priceItem.GetAttribute("Text").Replace("'","''")+"'");
                                        if (rows.Length!=0)
                                        {
                                            // Same filter as the title-labelled branch, so
                                            // matching price rows appear under both summaries with
                                            // identical computed amounts.
                                            if (rows[0]["Unit"].ToString()=="一" && rows[0]["Code"].ToString()=="一")
                                            {
                                                pdf.AddToCell2("");
                                                pdf.AddToCell2_Left(rows[0]["ItemCode"].ToString(),1,1);
                                                pdf.AddToCell2("");
                                                pdf.AddToCell2(rows[0]["Name"].ToString());
                                                pdf.AddToCell2_Right(priceItem.GetAttribute("Standard"),1,1);
                                                pdf.AddToCell2_Right(rows[0]["FStandard"].ToString(),1,1);
                                                decimal standard = Convert.ToDecimal(priceItem.GetAttribute("Standard")==""?"0"
                                                    :priceItem.GetAttribute("Standard"));
                                                decimal price = Convert.ToDecimal(rows[0]["FStandard"].ToString()==""?"0":rows[0]["FStandard"].ToString());
                                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(standard*price,2,MidpointRounding.AwayFromZero).ToString()),1,1);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_GF")
                            {
                                pdf.AddToCell2("四");
                                pdf.AddToCell2_Left("规费",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                // Fee row with Key-based reference text, as in the other fee
                                // branches.
                                pdf.AddToCell2_Right(item.GetAttribute("Key")+"施工组织设计",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_SJ")
                            {
                                pdf.AddToCell2("五");
                                pdf.AddToCell2_Left("税金",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2_Right(item.GetAttribute("Key")+"施工组织设计",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_LR")
                            {
                                pdf.AddToCell2("六");
                                pdf.AddToCell2_Left("利润",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2_Right(item.GetAttribute("Key")+"施工组织设计",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                            else if (item.GetAttribute("ItemCode")=="CXS_PUB_MONEYNAME_GCZJF")
                            {
                                // The total and its provisional-sum line both print this Item's
                                // Text, so the two amounts are always equal.
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Left("工程总价",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2("");
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Left("其中：暂估价",1,1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2("元");
                                pdf.AddToCell2("");
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(item.GetAttribute("Text"),1,1);
                            }
                        }
                        // Added after the Item loop, so the finished table follows the paragraphs
                        // for this Table element.
                        pdf.AddInSection(table,section);
                    }
                }
            }
        }
    }
}
