/*
 * Builds one PDF section of schedule tables from the XML template held in globalCache.doc_temp,
 * taking quantities from the detail entries passed in MxList. WriteReport opens the section and
 * writes its heading, then hands the jzgcdjQd node to writexssgms. That method walks bigchapter
 * nodes recursively and handles the bigchapterList children of each chapter. For each list that
 * has echapter children, CreateHeaderTable starts a six-column table with its header cells, the
 * echapter and echapterList elements add data rows, and the finished table goes into the section
 * followed by a new page. A dictionary keyed by the list's c1 attribute is shared across the whole
 * walk and suppresses any list whose gcsl1 amount repeats one already seen for the same c1.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Runtime.CompilerServices;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace Reports.Pdf
{
    /// <summary>
    /// 单位工程进度计划
    /// </summary>
    public partial class PdfReportWriter
    {
        /// <summary>
        /// Starts a six-column table for one bigchapterList and writes its header rows: an
        /// identification block, a full-width signature line and a caption row. Cells go out
        /// through pdfGenerate calls in strict order. Reading the last integer argument as a column
        /// span, each header row adds up to six columns: 1+1+1+3, 1+3+1+1, then a single 6. The
        /// table comes back with no data rows, and the caller appends them before placing it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlElement XHalfRow, XmlElement XBase) {
            // The six entries sum to 14. As relative widths, the second column, which holds c4
            // text in data rows, gets 4/14 of the width and every other column gets 2/14.
            var widths = new float[]
            { 2,4,2,2,
                2, 2
            };
            // The column count passed here has to match the six entries in widths and the six
            // cells every data row writes in writexssgms.
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            pdfGenerate.AddToCell2(",");
            // XHalfRow is the enclosing chapter element, so c8 comes from the chapter. XBase is
            // the bigchapterList element, so c4, c1 and danwei on the following cells come from
            // the list itself.
            pdfGenerate.AddToCell2_Left(XHalfRow.GetAttribute("c8"),1,1);
            pdfGenerate.AddToCell2(",");
            pdfGenerate.AddToCell2_Left(XBase.GetAttribute("c4"),1,3);
            pdfGenerate.AddToCell2("(月)");
            pdfGenerate.AddToCell2_Left(XBase.GetAttribute("c1"),1,3);
            pdfGenerate.AddToCell2("中心里程");
            pdfGenerate.AddToCell2_Left(XBase.GetAttribute("danwei"),1,1);
            // A single cell for the signature and date labels fills a whole row. The blank runs
            // inside the literal are the only spacing between the labels.
            pdfGenerate.AddToCell2_Left("企业负责人:            技术负责人:            编制人:           编制日期:                    ",1,6);
            // The caption font is set here and remains in effect after return. The caller
            // therefore calls SetFont again before it writes any data rows.
            pdfGenerate.SetFont(globalCache.fontpath,9,1);
            // The caption row has six cells. The first and last are blank, so the captions sit
            // over columns two to five.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("工程及作业内容");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工（作）量");
            pdfGenerate.AddToCell2("备注");
            pdfGenerate.AddToCell2("");
            return table;
        }

        /// <summary>
        /// Entry point for the section. It creates the section, writes the heading paragraph and a
        /// blank spacer paragraph, and then starts the recursive walk from the template's jzgcdjQd
        /// node. Tables are added to the section as the walk produces them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReport(PDFGenerate pdfGenerate, GlobalCache globalCache, Dictionary<string, XmlNode> MxList)
        {
            // The section number comes from globalCache.chap, so the caller decides where this
            // section falls among the others.
            Section sectionSB = pdfGenerate.CreateSection("2. 单位工程进度计划书(基础资料表+单位工程进度计划明细表+单位工程进度计划必选表)",1,globalCache.chap);
            pdfGenerate.SetFont(globalCache.fontpath, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,"2单位工程进度计划书(基础资料表+单位工程进度计划明细表+单位工程进度计划必选表)"),sectionSB);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0," "), sectionSB);
            // The dictionary is new on each call, so duplicate suppression covers one WriteReport
            // run and nothing earlier.
            Dictionary<string, List<XmlElement>> XHalfRowsDict = new Dictionary<string, List<XmlElement>>();
            // If this path is missing from doc_temp, SelectSingleNode returns null and the walk
            // throws a NullReferenceException when it first reads ChildNodes.
            XmlNode DWGCNode = globalCache.doc_temp.SelectSingleNode("/root/sgximpl/jzgcdjQd");
            writexssgms(pdfGenerate, globalCache, DWGCNode, MxList, sectionSB, ref XHalfRowsDict);
        }

        /// <summary>
        /// Recursive walk over one node's children. The dictionary is passed along unchanged, so
        /// every nested level sees the lists that earlier branches registered. Output is appended
        /// to sectionSB in document order, one table and page per qualifying bigchapterList.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void writexssgms(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode DWGCNode, Dictionary<string, XmlNode> MxList, Section sectionSB, ref Dictionary<string, List<XmlElement>> XHalfRowsDict)
        {
            foreach (XmlNode bigchapterNode in DWGCNode.ChildNodes)
            {
                // The cast comes before any name check, so every child must be an element. A text
                // or comment child makes this line throw InvalidCastException.
                XmlElement bigchapterxe = (XmlElement)bigchapterNode;
                // Only children whose rowType is "1" are processed. A nested bigchapter recurses
                // with the same section and dictionary. Children with any other name or rowType
                // are skipped silently.
                if (bigchapterNode.LocalName == "bigchapter" && bigchapterxe.GetAttribute("rowType") == "1")
                {
                    writexssgms(pdfGenerate, globalCache, bigchapterNode, MxList, sectionSB, ref XHalfRowsDict);
                }
                else if(bigchapterNode.LocalName == "chapter" && bigchapterxe.GetAttribute("rowType") == "1")
                {
                    // Each bigchapterList under a chapter becomes at most one table. The rows for
                    // that table come both from its echapter children and from its echapterList
                    // children.
                    foreach (XmlNode hnode in bigchapterNode.SelectNodes("bigchapterList"))
                    {
                        // The wrapper exists so that MatchesAmount can be passed to List.Find as a
                        // predicate bound to the current element.
                        RowMatcher withblock = new RowMatcher();
                        withblock.Element = (XmlElement)hnode;
                        //判断是否重复产生一样的
                        if (XHalfRowsDict.ContainsKey(withblock.Element.GetAttribute("c1")))
                        {
                            // decimal.Parse runs on gcsl1 of both elements, with empty read as 0.
                            // A non-numeric gcsl1 therefore throws FormatException, but only once a
                            // second entry with the same c1 arrives.
                            if (XHalfRowsDict[withblock.Element.GetAttribute("c1")].Find(withblock.MatchesAmount) != null)
                                continue;
                            // Same c1 but a new gcsl1 amount: the element is recorded and then
                            // rendered normally. For example, lists with c1 "A" and gcsl1 "", "0"
                            // and "2.5" render the first, skip the second because empty counts as
                            // 0, and render the third.
                            XHalfRowsDict[withblock.Element.GetAttribute("c1")].Add(withblock.Element);
                        }
                        // First occurrence of this c1 value: a new list is created and holds just
                        // this element. Because a matching key always exists after this block,
                        // later elements with the same c1 take the branch above.
                        if (!XHalfRowsDict.ContainsKey(withblock.Element.GetAttribute("c1")))
                        {
                            XHalfRowsDict.Add(withblock.Element.GetAttribute("c1"), new List<XmlElement>());
                            XHalfRowsDict[withblock.Element.GetAttribute("c1")].Add(withblock.Element);
                        }
                        //产生一个单独的标
                        if (hnode.SelectNodes("echapter").Count > 0)
                        {
                            pdfGenerate.SetFont(globalCache.fontpath, 9);
                            // The chapter element and the bigchapterList element supply the header
                            // values, as described at CreateHeaderTable.
                            PdfPTable table1 = CreateHeaderTable(pdfGenerate, globalCache, bigchapterxe, withblock.Element);
                            // Overrides the caption font left active by CreateHeaderTable, so data
                            // rows use the two-argument setting.
                            pdfGenerate.SetFont(globalCache.fontpath, 9);
                            foreach (XmlElement echapterNode in hnode.SelectNodes("echapter"))
                            {
                                // Each branch below writes a group-heading row of six cells. The
                                // cells are a fixed literal in the first column, c4 left-aligned,
                                // "n", two blank cells, and c6 formatted by ConvertJE and
                                // right-aligned. An echapter whose rowType matches no branch
                                // writes nothing.
                                if (echapterNode.GetAttribute("rowType") == "1")
                                {
                                    pdfGenerate.AddToCell2("1");
                                    pdfGenerate.AddToCell2_Left(echapterNode.GetAttribute("c4"),1,1);
                                    pdfGenerate.AddToCell2("n");
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(echapterNode.GetAttribute("c6")),1,1);
                                }
                                else if (echapterNode.GetAttribute("rowType") == "4")
                                {
                                    // rowType "4" writes the same row as rowType "1", including
                                    // the same leading literal.
                                    pdfGenerate.AddToCell2("1");
                                    pdfGenerate.AddToCell2_Left(echapterNode.GetAttribute("c4"),1,1);
                                    pdfGenerate.AddToCell2("n");
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(echapterNode.GetAttribute("c6")),1,1);
                                }
                                else if (echapterNode.GetAttribute("rowType") == "list")
                                {
                                    // A heading row, followed by detail rows drawn from MxList.
                                    pdfGenerate.AddToCell2("8");
                                    pdfGenerate.AddToCell2_Left(echapterNode.GetAttribute("c4"),1,1);
                                    pdfGenerate.AddToCell2("n");
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(echapterNode.GetAttribute("c6")),1,1);
                                    // echapterList is selected from hnode, the bigchapterList, and
                                    // not from this echapter. Every list-type echapter in the same
                                    // list therefore scans the same entries, and each keeps
                                    // different ones through its own filter.
                                    foreach (XmlElement echapterList in hnode.SelectNodes("echapterList"))
                                    {
                                        // Entries whose bszmxb_QDXH has no key in MxList are
                                        // skipped without output.
                                        if (MxList.ContainsKey(echapterList.GetAttribute("bszmxb_QDXH")))
                                        {
                                            XmlNode KGMxNode = MxList[echapterList.GetAttribute("bszmxb_QDXH")];
                                            XmlElement Mxxe = (XmlElement)KGMxNode;
                                            // Empty attributes are read as 0. Convert.ToDecimal
                                            // parses with the current culture, so the decimal
                                            // separator in qdsl and gcsl1 has to match the culture
                                            // of the machine running the report.
                                            decimal g1 = Convert.ToDecimal(echapterList.GetAttribute("qdsl") == "" ? "0" : echapterList.GetAttribute("qdsl"));
                                            decimal g2 = Convert.ToDecimal(Mxxe.GetAttribute("gcsl1") == "" ? "0" : Mxxe.GetAttribute("gcsl1"));
                                            string h1 = Mxxe.GetAttribute("bszmxb_QDSYMC");
                                            // Only detail entries whose bszmxb_QDSYMC is "1" get a
                                            // row here. Every other entry is parsed and then
                                            // dropped.
                                            if (h1 == "1")
                                            {
                                                pdfGenerate.AddToCell2("");
                                                pdfGenerate.AddToCell2_Left(Mxxe.GetAttribute("c4"),1,1);
                                                pdfGenerate.AddToCell2(Mxxe.GetAttribute("danwei"));
                                                // The quantity cell passes the raw qdsl string to
                                                // ConvertJE, so an empty attribute reaches the
                                                // formatter as "". The product in the last cell
                                                // treats it as 0.
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(echapterList.GetAttribute("qdsl")),1,1);
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Mxxe.GetAttribute("gcsl1")),1,1);
                                                // For example, qdsl 3 and gcsl1 2.345 give 7.035.
                                                // Rounding to two places with AwayFromZero turns
                                                // that into 7.04.
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(g2 * g1, 2, MidpointRounding.AwayFromZero).ToString()),1,1);
                                            }
                                        }
                                    }
                                }
                                else if (echapterNode.GetAttribute("rowType") == "list2")
                                {
                                    // A heading row, followed by detail rows filtered on
                                    // bszmxb_QDSYMC "4", a danwei other than "无", and bszmxb_QDLX
                                    // "0".
                                    pdfGenerate.AddToCell2("5");
                                    pdfGenerate.AddToCell2_Left(echapterNode.GetAttribute("c4"),1,1);
                                    pdfGenerate.AddToCell2("n");
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(echapterNode.GetAttribute("c6")),1,1);
                                    foreach (XmlElement echapterList in hnode.SelectNodes("echapterList"))
                                    {
                                        if (MxList.ContainsKey(echapterList.GetAttribute("bszmxb_QDXH")))
                                        {
                                            XmlNode KGMxNode = MxList[echapterList.GetAttribute("bszmxb_QDXH")];
                                            XmlElement Mxxe = (XmlElement)KGMxNode;
                                            decimal g1 = Convert.ToDecimal(echapterList.GetAttribute("qdsl") == "" ? "0" : echapterList.GetAttribute("qdsl"));
                                            decimal g3 = Convert.ToDecimal(echapterList.GetAttribute("jrsl") == "" ? "0" : echapterList.GetAttribute("jrsl"));
                                            decimal g2 = Convert.ToDecimal(Mxxe.GetAttribute("gcsl1") == "" ? "0" : Mxxe.GetAttribute("gcsl1"));
                                            string h1 = Mxxe.GetAttribute("bszmxb_QDSYMC");
                                            string h2 = Mxxe.GetAttribute("danwei");
                                            string h3 = Mxxe.GetAttribute("bszmxb_QDLX");
                                            if (h1 == "4" && h2 != "无" && h3 == "0")
                                            {
                                                // For the units m3 and 10m3, the product is divided
                                                // by 100 before rounding. For example, qdsl 250 and
                                                // gcsl1 12 give 3000 / 100 = 30.00.
                                                if (h2 == "m3" || h2 == "10m3")
                                                {
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(Mxxe.GetAttribute("c4"),1,1);
                                                    pdfGenerate.AddToCell2(h2);
                                                    // These cells format the parsed values, so an empty
                                                    // qdsl or gcsl1 is shown as the formatted "0". The
                                                    // list branch instead passes the raw string.
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(g1.ToString()),1,1);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(g2.ToString()),1,1);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(g2 * g1 / new decimal(100), 2, MidpointRounding.AwayFromZero).ToString()),1,1);
                                                }
                                                else
                                                {
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(Mxxe.GetAttribute("c4"),1,1);
                                                    pdfGenerate.AddToCell2(h2);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(g1.ToString()),1,1);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(g2.ToString()),1,1);
                                                    // Other units keep the plain product. For example,
                                                    // qdsl 4 and gcsl1 1.255 give 5.02.
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(g2 * g1, 2, MidpointRounding.AwayFromZero).ToString()),1,1);
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (echapterNode.GetAttribute("rowType") == "list3")
                                {
                                    // A heading row, followed by detail rows that keep
                                    // bszmxb_QDSYMC "3" and drop the units "无" and "元".
                                    // bszmxb_QDLX is not checked in this branch.
                                    pdfGenerate.AddToCell2("6");
                                    pdfGenerate.AddToCell2_Left(echapterNode.GetAttribute("c4"),1,1);
                                    pdfGenerate.AddToCell2("n");
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(echapterNode.GetAttribute("c6")),1,1);
                                    foreach (XmlElement echapterList in hnode.SelectNodes("echapterList"))
                                    {
                                        if (MxList.ContainsKey(echapterList.GetAttribute("bszmxb_QDXH")))
                                        {
                                            XmlNode KGMxNode = MxList[echapterList.GetAttribute("bszmxb_QDXH")];
                                            XmlElement Mxxe = (XmlElement)KGMxNode;
                                            decimal g1 = Convert.ToDecimal(echapterList.GetAttribute("qdsl") == "" ? "0" : echapterList.GetAttribute("qdsl"));
                                            decimal g3 = Convert.ToDecimal(echapterList.GetAttribute("jrsl") == "" ? "0" : echapterList.GetAttribute("jrsl"));
                                            decimal g2 = Convert.ToDecimal(Mxxe.GetAttribute("gcsl1") == "" ? "0" : Mxxe.GetAttribute("gcsl1"));
                                            string h1 = Mxxe.GetAttribute("bszmxb_QDSYMC");
                                            string h3 = Mxxe.GetAttribute("danwei");
                                            if (h1 == "3" && h3 != "无" && h3 != "元")
                                            {
                                                if (h3 == "m3" || h3 == "10m3")
                                                {
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(Mxxe.GetAttribute("c4"),1,1);
                                                    pdfGenerate.AddToCell2(h3);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(g1.ToString()),1,1);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(g2.ToString()),1,1);
                                                    // Uses the same divide-by-100 scaling for m3 and
                                                    // 10m3 as the list2 branch.
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(g2 * g1 / new decimal(100), 2, MidpointRounding.AwayFromZero).ToString()),1,1);
                                                }
                                                else
                                                {
                                                    pdfGenerate.AddToCell2("");
                                                    pdfGenerate.AddToCell2_Left(Mxxe.GetAttribute("c4"),1,1);
                                                    pdfGenerate.AddToCell2(h3);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(g1.ToString()),1,1);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(g2.ToString()),1,1);
                                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(g2 * g1, 2, MidpointRounding.AwayFromZero).ToString()),1,1);
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (echapterNode.GetAttribute("rowType") == "3")
                                {
                                    // A heading row with no detail rows. Its fourth and fifth
                                    // cells depend on tdwrc1.
                                    pdfGenerate.AddToCell2("4");
                                    pdfGenerate.AddToCell2_Left(echapterNode.GetAttribute("c4"),1,1);
                                    pdfGenerate.AddToCell2("n");
                                    // This test is true only when tdwrc1 is empty or exactly "0".
                                    // A value such as "0.0" takes the else branch.
                                    if (echapterNode.GetAttribute("tdwrc1") == "" || echapterNode.GetAttribute("tdwrc1") == "0" || string.IsNullOrEmpty(echapterNode.GetAttribute("tdwrc1")))
                                    {
                                        // With no usable tdwrc1, the fourth cell shows tdwrc1
                                        // through ConvertFl and the fifth is left blank, which
                                        // keeps the row at six cells.
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(echapterNode.GetAttribute("tdwrc1")),1,1);
                                        pdfGenerate.AddToCell2("");
                                    }
                                    else
                                    {
                                        // Otherwise the raw tdwrc1 text has "m3" appended and
                                        // tdwrc2 is formatted by ConvertJE. For example, tdwrc1
                                        // "120" and tdwrc2 "35.5" give "120m3" followed by the
                                        // formatted 35.5.
                                        pdfGenerate.AddToCell2_Right(echapterNode.GetAttribute("tdwrc1") + "m3",1,1);
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(echapterNode.GetAttribute("tdwrc2")),1,1);
                                    }
                                    // Both tdwrc1 branches write two cells, so the c6 cell always
                                    // lands in the sixth column.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(echapterNode.GetAttribute("c6")),1,1);
                                }
                                else if (echapterNode.GetAttribute("rowType") == "table")
                                {
                                    // table, table2, table3 and table5 write the same row as
                                    // rowType "3". They differ only in the literal in the first
                                    // cell.
                                    pdfGenerate.AddToCell2("9");
                                    pdfGenerate.AddToCell2_Left(echapterNode.GetAttribute("c4"),1,1);
                                    pdfGenerate.AddToCell2("n");
                                    if (echapterNode.GetAttribute("tdwrc1") == "" || echapterNode.GetAttribute("tdwrc1") == "0" || string.IsNullOrEmpty(echapterNode.GetAttribute("tdwrc1")))
                                    {
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(echapterNode.GetAttribute("tdwrc1")),1,1);
                                        pdfGenerate.AddToCell2("");
                                    }
                                    else
                                    {
                                        pdfGenerate.AddToCell2_Right(echapterNode.GetAttribute("tdwrc1") + "m3",1,1);
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(echapterNode.GetAttribute("tdwrc2")),1,1);
                                    }
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(echapterNode.GetAttribute("c6")),1,1);
                                }
                                else if (echapterNode.GetAttribute("rowType") == "table2")
                                {
                                    pdfGenerate.AddToCell2("15");
                                    pdfGenerate.AddToCell2_Left(echapterNode.GetAttribute("c4"),1,1);
                                    pdfGenerate.AddToCell2("n");
                                    if (echapterNode.GetAttribute("tdwrc1") == "" || echapterNode.GetAttribute("tdwrc1") == "0" || string.IsNullOrEmpty(echapterNode.GetAttribute("tdwrc1")))
                                    {
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(echapterNode.GetAttribute("tdwrc1")),1,1);
                                        pdfGenerate.AddToCell2("");
                                    }
                                    else
                                    {
                                        pdfGenerate.AddToCell2_Right(echapterNode.GetAttribute("tdwrc1") + "m3",1,1);
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(echapterNode.GetAttribute("tdwrc2")),1,1);
                                    }
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(echapterNode.GetAttribute("c6")),1,1);
                                }
                                else if (echapterNode.GetAttribute("rowType") == "table3")
                                {
                                    pdfGenerate.AddToCell2("16");
                                    pdfGenerate.AddToCell2_Left(echapterNode.GetAttribute("c4"),1,1);
                                    pdfGenerate.AddToCell2("n");
                                    if (echapterNode.GetAttribute("tdwrc1") == "" || echapterNode.GetAttribute("tdwrc1") == "0" || string.IsNullOrEmpty(echapterNode.GetAttribute("tdwrc1")))
                                    {
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(echapterNode.GetAttribute("tdwrc1")),1,1);
                                        pdfGenerate.AddToCell2("");
                                    }
                                    else
                                    {
                                        pdfGenerate.AddToCell2_Right(echapterNode.GetAttribute("tdwrc1") + "m3",1,1);
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(echapterNode.GetAttribute("tdwrc2")),1,1);
                                    }
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(echapterNode.GetAttribute("c6")),1,1);
                                }
                                else if (echapterNode.GetAttribute("rowType") == "table4")
                                {
                                    // A heading row like rowType "3", followed by detail rows.
                                    // These rows read gcsl2 instead of gcsl1 and keep entries
                                    // whose bszmxb_QDSYMC and bszmxb_QDLX are both "4".
                                    pdfGenerate.AddToCell2("17");
                                    pdfGenerate.AddToCell2_Left(echapterNode.GetAttribute("c4"),1,1);
                                    pdfGenerate.AddToCell2("n");
                                    if (echapterNode.GetAttribute("tdwrc1") == "" || echapterNode.GetAttribute("tdwrc1") == "0" || string.IsNullOrEmpty(echapterNode.GetAttribute("tdwrc1")))
                                    {
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(echapterNode.GetAttribute("tdwrc1")),1,1);
                                        pdfGenerate.AddToCell2("");
                                    }
                                    else
                                    {
                                        pdfGenerate.AddToCell2_Right(echapterNode.GetAttribute("tdwrc1") + "m3",1,1);
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(echapterNode.GetAttribute("tdwrc2")),1,1);
                                    }
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(echapterNode.GetAttribute("c6")),1,1);
                                    foreach (XmlElement echapterList in hnode.SelectNodes("echapterList"))
                                    {
                                        if (MxList.ContainsKey(echapterList.GetAttribute("bszmxb_QDXH")))
                                        {
                                            XmlNode KGMxNode = MxList[echapterList.GetAttribute("bszmxb_QDXH")];
                                            XmlElement Mxxe = (XmlElement)KGMxNode;
                                            decimal g1 = Convert.ToDecimal(echapterList.GetAttribute("qdsl") == "" ? "0" : echapterList.GetAttribute("qdsl"));
                                            decimal g2 = Convert.ToDecimal(Mxxe.GetAttribute("gcsl2") == "" ? "0" : Mxxe.GetAttribute("gcsl2"));
                                            string h1 = Mxxe.GetAttribute("bszmxb_QDSYMC");
                                            string h3 = Mxxe.GetAttribute("bszmxb_QDLX");
                                            string h2 = Mxxe.GetAttribute("danwei");
                                            // No unit scaling is applied here, so m3 entries also
                                            // use the plain product. For example, qdsl 10 and
                                            // gcsl2 0.125 give 1.25.
                                            if (h1 == "4" && h3 == "4")
                                            {
                                                pdfGenerate.AddToCell2("");
                                                pdfGenerate.AddToCell2_Left(Mxxe.GetAttribute("c4"),1,1);
                                                pdfGenerate.AddToCell2(h2);
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(g1.ToString()),1,1);
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(g2.ToString()),1,1);
                                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(g2 * g1, 2, MidpointRounding.AwayFromZero).ToString()),1,1);
                                            }
                                        }
                                    }
                                }
                                else if (echapterNode.GetAttribute("rowType") == "table5")
                                {
                                    pdfGenerate.AddToCell2("14");
                                    pdfGenerate.AddToCell2_Left(echapterNode.GetAttribute("c4"),1,1);
                                    pdfGenerate.AddToCell2("n");
                                    if (echapterNode.GetAttribute("tdwrc1") == "" || echapterNode.GetAttribute("tdwrc1") == "0" || string.IsNullOrEmpty(echapterNode.GetAttribute("tdwrc1")))
                                    {
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(echapterNode.GetAttribute("tdwrc1")),1,1);
                                        pdfGenerate.AddToCell2("");
                                    }
                                    else
                                    {
                                        pdfGenerate.AddToCell2_Right(echapterNode.GetAttribute("tdwrc1") + "m3",1,1);
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(echapterNode.GetAttribute("tdwrc2")),1,1);
                                    }
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(echapterNode.GetAttribute("c6")),1,1);
                                }
                                else if (echapterNode.GetAttribute("rowType") == "table7")
                                {
                                    // Writes two six-cell rows. Each has blank first and second
                                    // cells, "n" and the node's c6, and neither reads MxList.
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Left("",1,1);
                                    pdfGenerate.AddToCell2("n");
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(echapterNode.GetAttribute("c6")),1,1);
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Left("",1,1);
                                    pdfGenerate.AddToCell2("n");
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(echapterNode.GetAttribute("c6")),1,1);
                                }
                                else if (echapterNode.GetAttribute("rowType") == "table6")
                                {
                                    // Writes no heading row. It writes a single detail row for the
                                    // MxList entry keyed by tdwrxh, or nothing at all if that key
                                    // is missing.
                                    if (MxList.ContainsKey(echapterNode.GetAttribute("tdwrxh")))
                                    {
                                        XmlNode tdwrnod = MxList[echapterNode.GetAttribute("tdwrxh")];
                                        XmlElement tdwrxe = (XmlElement)tdwrnod;
                                        // tdwrc1 and tdwrc2 are read as 0 when empty. Any other
                                        // non-numeric text makes Convert.ToDecimal throw
                                        // FormatException.
                                        decimal g1 = Convert.ToDecimal(echapterNode.GetAttribute("tdwrc1") == "" ? "0" : echapterNode.GetAttribute("tdwrc1"));
                                        decimal g3 = Convert.ToDecimal(echapterNode.GetAttribute("tdwrc2") == "" ? "0" : echapterNode.GetAttribute("tdwrc2"));
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2_Left(tdwrxe.GetAttribute("c4"),1,1);
                                        pdfGenerate.AddToCell2(tdwrxe.GetAttribute("danwei"));
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(echapterNode.GetAttribute("tdwrc1")),1,1);
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(echapterNode.GetAttribute("tdwrc2")),1,1);
                                        // The m3 and 10m3 scaling follows danwei on the MxList
                                        // entry. For example, tdwrc1 40 and tdwrc2 5 give 200, or
                                        // 2.00 after dividing by 100.
                                        if (tdwrxe.GetAttribute("danwei") == "m3" || tdwrxe.GetAttribute("danwei") == "10m3")
                                        {
                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(g3 * g1 / new decimal(100), 2, MidpointRounding.AwayFromZero).ToString()),1,1);
                                        }
                                        else
                                        {
                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(g3 * g1, 2, MidpointRounding.AwayFromZero).ToString()),1,1);
                                        }
                                    }
                                }
                            }
                            // The table goes into the section only after every echapter of this
                            // list has written its rows.
                            pdfGenerate.AddInSection(table1, sectionSB);
                            // Each list's table is followed by a new page, so every bigchapterList
                            // that produces a table starts the next one on a fresh page.
                            pdfGenerate.NewSectionPage(sectionSB);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wraps the candidate bigchapterList element so that its amount comparison can be used as
        /// a Predicate by List.Find during duplicate checks.
        /// </summary>
        private sealed class RowMatcher
        {
            /// <summary>
            /// Must be set before MatchesAmount runs. writexssgms assigns it right after
            /// construction, and while it is null the predicate throws NullReferenceException.
            /// </summary>
            public XmlElement Element;
            /// <summary>
            /// Two entries are equal when their gcsl1 parse to the same decimal. An empty value
            /// counts as 0; any other value must parse, or decimal.Parse throws.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesAmount(XmlElement row) => decimal.Parse(row.GetAttribute("gcsl1") == "" ? "0" : row.GetAttribute("gcsl1")) == decimal.Parse(Element.GetAttribute("gcsl1") == "" ? "0" : Element.GetAttribute("gcsl1"));
        }
    }
}
