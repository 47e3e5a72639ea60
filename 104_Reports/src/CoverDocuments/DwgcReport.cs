/*
 * Builds the "工程报价" section of a PDF report: a title, a "name(code)" subtitle from the cache, and
 * a four-column table of rows read from the cached XML document's /Children/Node elements.
 * WriteDWGCNew and WriteDWGC each create the section, get the header-only table from
 * CreateDWGCTable, walk the nodes in document order, and pick each row's layout from the node's
 * LeiXing attribute. Both collect a comma-separated list of row numbers for the closing total row.
 * Both take the two totals from a LeiXing "07" node rather than summing the rows. WriteDWGCNew
 * labels rows with each node's own XuHao, while WriteDWGC numbers its top rows itself.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog2;

namespace CoverDocuments
{
    /// <summary>
    /// Holds no state of its own; both writers read only from the GlobalCache and emit everything
    /// through the PDFGenerate passed in.
    /// </summary>
    public class DwgcReport
    {
        /// <summary>
        /// Makes the four-column table (sequence, name, amount 1, amount 2) and writes its header
        /// row. Callers then add cells in groups of four so each body row lines up. The header
        /// texts are added through pg, not on the returned table object.
        /// </summary>
        private static PdfPTable CreateDWGCTable(PDFGenerate pg)
        {
            // Relative widths 1:5:2:2 give the name column half the width and each amount column a
            // fifth.
            PdfPTable pdfPTable = pg.CreatePDFTable(4, new float[]
            {
                1f,
                5f,
                2f,
                2f
            });
            // Marks the first row as the header, so iTextSharp repeats it when the table breaks
            // across pages.
            pdfPTable.HeaderRows = 1;
            // Header cells use the three-argument SetFont, the same form used for the 18-point
            // title; body cells later switch back to the two-argument form.
            pg.SetFont("宋体", 9f, 1);
            pg.AddToCell2("序号");
            pg.AddToCell2("名称");
            pg.AddToCell2("金额1（元）");
            pg.AddToCell2("金额2（元）");
            return pdfPTable;
        }


        /// <summary>
        /// Writes the section using each node's own XuHao attribute as its row label, with sub-rows
        /// labelled XuHao.n. It ends with a total row and a new section page.
        /// </summary>
        public static void WriteDWGCNew(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section sect_DWGCBJ = pdfGenerate.CreateSection("工程报价", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程报价"), sect_DWGCBJ);
            pdfGenerate.SetFont("宋体", 9f);
            Phrase bot = pdfGenerate.CreatePhrase("");
            // The subtitle is strDwgcMC followed by strDwgcBH in parentheses; for example, name A
            // and code 01 give A(01).
            Chunk top = pdfGenerate.CreateChunk(string.Concat(new string[]
            {
                globalCache.strDwgcMC,
                "(",
                globalCache.strDwgcBH,
                ")"
            }));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(bot, top), sect_DWGCBJ);
            PdfPTable pdfPTable = CreateDWGCTable(pdfGenerate);
            // Resets the body font after CreateDWGCTable switched to the header font.
            pdfGenerate.SetFont("宋体", 9f);
            // text gathers the row labels named in the total row. d and d2 hold the two totals,
            // which stay 0 unless a LeiXing "07" node is found.
            string text = "";
            decimal d = 0m;
            decimal d2 = 0m;
            int num = 1;
            // Only direct Node children of the Children root are read, and their document order
            // becomes the table's row order.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("/Children/Node");
            foreach (XmlNode node in xmlNodeList)
            {
                // num numbers the sub-rows under one parent and restarts at 1 for every node, so
                // each parent's sub-rows run XuHao.1, XuHao.2, and so on.
                num = 1;
                XmlElement xmlElement = (XmlElement)node;
                // The type checks are exact string matches tried in turn. A node whose LeiXing
                // matches none of them adds no cells.
                if (xmlElement.GetAttribute("LeiXing") == "01")
                {
                    // Only the "01" branch appends without a leading comma. A document that starts
                    // with an 01 node therefore gives "1,2,3" for XuHao 1, 2 and 3; if the first
                    // matched node has another type, the list starts with a comma.
                    text += xmlElement.GetAttribute("XuHao");
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("XuHao"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE1")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE2")), 1, 1);
                    // The XPath matches nodes whose ParentID attribute is present and empty; nodes
                    // without a ParentID attribute are not matched. The same set is listed under
                    // every parent of type 01, 02 or 03, each name prefixed with ├.
                    XmlNodeList xmlNodeList2 = globalCache.doc_temp.SelectNodes("/Children/Node[@ParentID='']");
                    foreach (XmlNode node2 in xmlNodeList2)
                    {
                        XmlElement xmlElement2 = (XmlElement)node2;
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute("XuHao") + "." + num++);
                        pdfGenerate.AddToCell2_Left("├" + xmlElement2.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("JinE1")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("JinE2")), 1, 1);
                    }
                    continue;
                }
                // Type 02 follows the 01 layout, except that its sub-rows leave the amount-2 cell
                // blank.
                if (xmlElement.GetAttribute("LeiXing") == "02")
                {
                    text = text + "," + xmlElement.GetAttribute("XuHao");
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("XuHao"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE1")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE2")), 1, 1);
                    XmlNodeList xmlNodeList3 = globalCache.doc_temp.SelectNodes("/Children/Node[@ParentID='']");
                    foreach (XmlNode node3 in xmlNodeList3)
                    {
                        XmlElement xmlElement3 = (XmlElement)node3;
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute("XuHao") + "." + num++);
                        pdfGenerate.AddToCell2_Left("├" + xmlElement3.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("JinE1")), 1, 1);
                        // The empty right-aligned cell must still be added so the row keeps four
                        // cells and the next row starts in the first column.
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    continue;
                }
                if (xmlElement.GetAttribute("LeiXing") == "03")
                {
                    text = text + "," + xmlElement.GetAttribute("XuHao");
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("XuHao"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE1")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE2")), 1, 1);
                    XmlNodeList xmlNodeList4 = globalCache.doc_temp.SelectNodes("/Children/Node[@ParentID='']");
                    foreach (XmlNode node4 in xmlNodeList4)
                    {
                        XmlElement xmlElement4 = (XmlElement)node4;
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute("XuHao") + "." + num++);
                        pdfGenerate.AddToCell2_Left("├" + xmlElement4.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("JinE1")), 1, 1);
                        // Here the blank fourth cell goes through AddToCell2 instead of
                        // AddToCell2_Right, unlike the 02 sub-rows.
                        pdfGenerate.AddToCell2("");
                    }
                    continue;
                }
                // Type 04 does not list its sub-nodes. It adds a subtotal row and up to two extra
                // rows drawn from the parentless nodes.
                if (xmlElement.GetAttribute("LeiXing") == "04")
                {
                    text = text + "," + xmlElement.GetAttribute("XuHao");
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("XuHao"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE1")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE2")), 1, 1);
                    // num2 sums amount 1 of the matched nodes. v/v2 and v3/v4 keep the name and
                    // amount 1 of a LeiXing 11 and a LeiXing 12 node, and flag and flag2 record
                    // whether each was found.
                    decimal num2 = 0m;
                    string v = "";
                    string v2 = "";
                    string v3 = "";
                    string v4 = "";
                    bool flag = false;
                    bool flag2 = false;
                    XmlNodeList xmlNodeList5 = globalCache.doc_temp.SelectNodes("/Children/Node[@ParentID='']");
                    foreach (XmlNode node5 in xmlNodeList5)
                    {
                        XmlElement xmlElement5 = (XmlElement)node5;
                        // Types 05, 06, 08, 09 and "0" feed the subtotal. The match is on exact
                        // strings, so "5" or "00" would not count.
                        if (xmlElement5.GetAttribute("LeiXing") == "05" || xmlElement5.GetAttribute("LeiXing") == "06" || xmlElement5.GetAttribute("LeiXing") == "08" || xmlElement5.GetAttribute("LeiXing") == "09" || xmlElement5.GetAttribute("LeiXing") == "0")
                        {
                            // An empty JinE1 counts as zero. Any other text must parse as a
                            // decimal in the current culture, or Convert.ToDecimal throws and the
                            // exception leaves the method.
                            num2 += Convert.ToDecimal((xmlElement5.GetAttribute("JinE1") == "") ? "0" : xmlElement5.GetAttribute("JinE1"));
                        }
                        else if (xmlElement5.GetAttribute("LeiXing") == "11")
                        {
                            // If several type 11 nodes exist, the last one in document order wins;
                            // the same holds for type 12 below.
                            v = xmlElement5.GetAttribute("Name");
                            v2 = xmlElement5.GetAttribute("JinE1");
                            flag = true;
                        }
                        else if (xmlElement5.GetAttribute("LeiXing") == "12")
                        {
                            v3 = xmlElement5.GetAttribute("Name");
                            v4 = xmlElement5.GetAttribute("JinE1");
                            flag2 = true;
                        }
                    }
                    // Numbering continues from num: the subtotal is XuHao.1, a type 11 row is
                    // XuHao.2, and a type 12 row is XuHao.3, or XuHao.2 when no type 11 node was
                    // found.
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("XuHao") + "." + num++);
                    pdfGenerate.AddToCell2_Left("措施项目费小计", 1, 1);
                    // The subtotal is rounded to two places with halves moved away from zero; for
                    // example, 10.125 becomes 10.13 and -10.125 becomes -10.13.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    // Each optional row appears only when a matching node exists. Its amount
                    // string is passed to ConvertJE unparsed, unlike the summed subtotal.
                    if (flag)
                    {
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute("XuHao") + "." + num++);
                        pdfGenerate.AddToCell2_Left(v, 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(v2), 1, 1);
                        pdfGenerate.AddToCell2("");
                    }
                    if (flag2)
                    {
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute("XuHao") + "." + num++);
                        pdfGenerate.AddToCell2_Left(v3, 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(v4), 1, 1);
                        pdfGenerate.AddToCell2("");
                    }
                }
                else if (xmlElement.GetAttribute("LeiXing") == "05")
                {
                    // Types 05 and 06 add a single row with no sub-rows, but their labels still
                    // join the total-row list.
                    text = text + "," + xmlElement.GetAttribute("XuHao");
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("XuHao"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE1")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE2")), 1, 1);
                }
                else if (xmlElement.GetAttribute("LeiXing") == "06")
                {
                    text = text + "," + xmlElement.GetAttribute("XuHao");
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("XuHao"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE1")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE2")), 1, 1);
                }
                else if (xmlElement.GetAttribute("LeiXing") == "07")
                {
                    // A type 07 node adds no row; it supplies the two figures for the total row. A
                    // later 07 node overwrites an earlier one, and empty amounts count as zero.
                    d = Convert.ToDecimal((xmlElement.GetAttribute("JinE1") == "") ? "0" : xmlElement.GetAttribute("JinE1"));
                    d2 = Convert.ToDecimal((xmlElement.GetAttribute("JinE2") == "") ? "0" : xmlElement.GetAttribute("JinE2"));
                }
            }
            // The label lists the row numbers collected in text, for example 合计（金额1）1,2,3. This
            // cell is added with the arguments 1, 2 where the other cells use 1, 1.
            pdfGenerate.AddToCell2("合计（金额1）" + text, 1, 2);
            // The totals come from the 07 node, not from adding up the rows above. With no 07
            // node, both are rounded zeros.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is placed in the section only after all its cells have been added, and
            // NewSectionPage is the last step.
            pdfGenerate.AddInSection(pdfPTable, sect_DWGCBJ);
            pdfGenerate.NewSectionPage(sect_DWGCBJ);
        }


        /// <summary>
        /// Uses the same layout as WriteDWGCNew, with three differences. Top rows are numbered 1,
        /// 2, 3 in the order they are written instead of using XuHao. Type 04 lists only its 05 and
        /// 06 sub-nodes, and type 10 gets a row.
        /// </summary>
        public static void WriteDWGC(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section sect_DWGCBJ = pdfGenerate.CreateSection("工程报价", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程报价"), sect_DWGCBJ);
            pdfGenerate.SetFont("宋体", 9f);
            Phrase bot = pdfGenerate.CreatePhrase("");
            Chunk top = pdfGenerate.CreateChunk(string.Concat(new string[]
            {
                globalCache.strDwgcMC,
                "(",
                globalCache.strDwgcBH,
                ")"
            }));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(bot, top), sect_DWGCBJ);
            PdfPTable pdfPTable = CreateDWGCTable(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9f);
            string text = "";
            decimal d = 0m;
            decimal d2 = 0m;
            // num is the next top-row number and rises only after a row is written. num2 numbers
            // sub-rows and restarts at 1 for every node.
            int num = 1;
            int num2 = 1;
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("/Children/Node");
            foreach (XmlNode node in xmlNodeList)
            {
                num2 = 1;
                XmlElement xmlElement = (XmlElement)node;
                if (xmlElement.GetAttribute("LeiXing") == "01")
                {
                    // The list holds the generated numbers; as in WriteDWGCNew, only the 01 branch
                    // omits the leading comma.
                    text += num.ToString();
                    pdfGenerate.AddToCell2(num.ToString());
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE1")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE2")), 1, 1);
                    XmlNodeList xmlNodeList2 = globalCache.doc_temp.SelectNodes("/Children/Node[@ParentID='']");
                    foreach (XmlNode node2 in xmlNodeList2)
                    {
                        XmlElement xmlElement2 = (XmlElement)node2;
                        pdfGenerate.AddToCell2(num.ToString() + "." + num2++);
                        pdfGenerate.AddToCell2_Left("├" + xmlElement2.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("JinE1")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("JinE2")), 1, 1);
                    }
                    num++;
                    continue;
                }
                if (xmlElement.GetAttribute("LeiXing") == "02")
                {
                    text = text + "," + num.ToString();
                    pdfGenerate.AddToCell2(num.ToString());
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE1")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE2")), 1, 1);
                    XmlNodeList xmlNodeList3 = globalCache.doc_temp.SelectNodes("/Children/Node[@ParentID='']");
                    foreach (XmlNode node3 in xmlNodeList3)
                    {
                        XmlElement xmlElement3 = (XmlElement)node3;
                        pdfGenerate.AddToCell2(num.ToString() + "." + num2++);
                        pdfGenerate.AddToCell2_Left("├" + xmlElement3.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("JinE1")), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    num++;
                    continue;
                }
                if (xmlElement.GetAttribute("LeiXing") == "03")
                {
                    text = text + "," + num.ToString();
                    pdfGenerate.AddToCell2(num.ToString());
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE1")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE2")), 1, 1);
                    XmlNodeList xmlNodeList4 = globalCache.doc_temp.SelectNodes("/Children/Node[@ParentID='']");
                    foreach (XmlNode node4 in xmlNodeList4)
                    {
                        XmlElement xmlElement4 = (XmlElement)node4;
                        pdfGenerate.AddToCell2(num.ToString() + "." + num2++);
                        pdfGenerate.AddToCell2_Left("├" + xmlElement4.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("JinE1")), 1, 1);
                        pdfGenerate.AddToCell2("");
                    }
                    num++;
                    continue;
                }
                if (xmlElement.GetAttribute("LeiXing") == "04")
                {
                    text = text + "," + num.ToString();
                    pdfGenerate.AddToCell2(num.ToString());
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE1")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE2")), 1, 1);
                    // No subtotal is computed here. Each parentless node of type 05 or 06 becomes
                    // its own sub-row, and since the outer loop also visits those nodes, their
                    // amounts appear again as top rows through the 05 and 06 branches.
                    XmlNodeList xmlNodeList5 = globalCache.doc_temp.SelectNodes("/Children/Node[@ParentID='']");
                    foreach (XmlNode node5 in xmlNodeList5)
                    {
                        XmlElement xmlElement5 = (XmlElement)node5;
                        // Parentless nodes of any other type are skipped here and do not advance
                        // num2.
                        if ((xmlElement5.GetAttribute("LeiXing") == "05") || (xmlElement5.GetAttribute("LeiXing") == "06"))
                        {
                            pdfGenerate.AddToCell2(num.ToString() + "." + num2++);
                            pdfGenerate.AddToCell2_Left("├" + xmlElement5.GetAttribute("Name"), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute("JinE1")), 1, 1);
                            pdfGenerate.AddToCell2("");
                        }
                    }
                    num++;
                    continue;
                }
                if (xmlElement.GetAttribute("LeiXing") == "05")
                {
                    text = text + "," + num.ToString();
                    pdfGenerate.AddToCell2(num.ToString());
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE1")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE2")), 1, 1);
                    num++;
                    continue;
                }
                if (xmlElement.GetAttribute("LeiXing") == "06")
                {
                    text = text + "," + num.ToString();
                    pdfGenerate.AddToCell2(num.ToString());
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE1")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE2")), 1, 1);
                    num++;
                    continue;
                }
                // Type 10 gets a numbered row but is left out of the total-row list. For example,
                // nodes 01, 02, 10, 04 are numbered 1 to 4, and the label reads 1,2,4.
                if (xmlElement.GetAttribute("LeiXing") == "10")
                {
                    pdfGenerate.AddToCell2(num.ToString());
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE1")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JinE2")), 1, 1);
                    num++;
                    continue;
                }
                // As in WriteDWGCNew, type 07 adds no row and does not advance num, so the next
                // written row keeps that number.
                if (xmlElement.GetAttribute("LeiXing") == "07")
                {
                    d = Convert.ToDecimal((xmlElement.GetAttribute("JinE1") == "") ? "0" : xmlElement.GetAttribute("JinE1"));
                    d2 = Convert.ToDecimal((xmlElement.GetAttribute("JinE2") == "") ? "0" : xmlElement.GetAttribute("JinE2"));
                }
            }
            // Builds the same closing row as WriteDWGCNew, from the generated numbers and the 07
            // totals.
            pdfGenerate.AddToCell2("合计（金额1）" + text, 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(pdfPTable, sect_DWGCBJ);
            pdfGenerate.NewSectionPage(sect_DWGCBJ);
        }
    }
}
