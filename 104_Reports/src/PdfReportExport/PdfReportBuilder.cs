/*
 * Builds PDF reports with iTextSharp through a PDFGenerate helper. The input is either an XML
 * document loaded into GlobalCache or a DataSet read from an XML file. Each Generate method opens
 * a writer on globalcache.strPath and turns every distinct value of a category column into one
 * chapter. It keeps that chapter in globalcache.chap while filling it with headings, sections and
 * tables, then closes the PDF and its file stream in a finally block. The static Build*Table
 * methods turn filtered DataViews into PdfPTable instances, and several of them merge runs of
 * equal neighbouring cells into spans. Each report ends by calling the owner's AdjustHostHeight
 * with 100.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace PdfReportExport
{
    internal partial class PdfReportBuilder
    {
        /// <summary>
        /// Host object whose AdjustHostHeight is called, through globalAjusthostheight, once a
        /// report has been produced.
        /// </summary>
        private TELLANOCreate owner;
        /// <summary>
        /// Keeps the given TELLANOCreate as owner. Nothing is checked here, so a null owner fails
        /// only later, when globalAjusthostheight dereferences it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]  
        public PdfReportBuilder(TELLANOCreate o)
        {
            owner = null;

            owner = o;
        }

        /// <summary>
        /// Writes a report from the XML in globalcache.strXml. For each distinct category it may
        /// first insert an embedded PDF, then adds a numbered chapter with a table built from that
        /// category's nodes. startPath, path, rows and rowname are not read here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]  
        public void GenerateXmlReport(string startPath, string path, string outpath, string rows, string rowname, Alvorio.ZTB.Core.PDFGenerate pdfgenerate, GlobalCache globalcache)
        {
            FileStream fs = null;
            // The XML must be loaded before any ReadNodes call below, because every query in this
            // method runs against it.
            globalcache.InitXML(globalcache.strXml);
            // NewDocumentFor416 returns the writer and hands back the underlying FileStream
            // through fs; the finally block closes both.
            pdfgenerate.Pdfwriter = pdfgenerate.NewDocumentFor416(globalcache.strPath, out fs);
            if (null == pdfgenerate.Pdfwriter)
                throw new Exception(StringResources.GetString(103582));

            // The document has to be open before chapters, sections or inserted pages can be
            // added.
            pdfgenerate.OpenPdf();

            XmlNodeList xn = globalcache.ReadNodes(StringResources.GetString(106914));

            XmlNodeList cc = globalcache.ReadNodes(StringResources.GetString(106948));
            // Two-column scratch table with one row per node from the first query, holding two of
            // its attributes. Duplicate pairs are kept; they are collapsed in the next step.
            System.Data.DataTable catName = new System.Data.DataTable();
            catName.Columns.Add(StringResources.GetString(106996));
            catName.Columns.Add(StringResources.GetString(107008));
            foreach (XmlNode xnT in xn)
            {
                string caa = ((XmlElement)xnT).GetAttribute(StringResources.GetString(74982));
                string cab = ((XmlElement)xnT).GetAttribute(StringResources.GetString(83938));
                System.Data.DataRow drowcat = catName.NewRow();
                drowcat[StringResources.GetString(106996)] = caa;
                drowcat[StringResources.GetString(107008)] = cab;
                catName.Rows.Add(drowcat);
            }

            // ToTable(true, column) keeps one row per distinct first-column value, in first-seen
            // order. For category values A, B, A, C this gives A, B, C, which become chapters 1 to
            // 3.
            System.Data.DataView view = catName.Copy().DefaultView;
            DataTable cat2 = view.ToTable(true, StringResources.GetString(106996));
            try
            {
                // The zero-based index i yields both the chapter heading number (i + 1) and the
                // positional part of the XPath query for the embedded file.
                for (int i = 0; i < cat2.Rows.Count; i++)
                {
                    string catname = cat2.Rows[i][StringResources.GetString(106996)].ToString();
                    // The last 11 characters of outpath are replaced by the category name plus a
                    // fixed suffix. For a 30-character outpath the first 19 characters are kept.
                    // Substring throws if outpath is shorter than 11 characters.
                    string pdfpath = outpath.Substring(0, outpath.Length - 11) + catname + StringResources.GetString(107020);
                    string number = catname + StringResources.GetString(107032);
                    // Only the first matching node is used below; when nothing matches, no file is
                    // written and the chapter is still produced.
                    XmlNodeList pdfList = globalcache.ReadNodes(StringResources.GetString(107048) + (i + 1).ToString() + StringResources.GetString(1740) + number + StringResources.GetString(107130));
                    // The derived pdfpath is written only if it resolves inside the directory that
                    // holds outpath. A category name containing relative segments therefore cannot
                    // place the file elsewhere.
                    if (pdfList.Count > 0 && IsUnderDirectory(pdfpath, Path.GetDirectoryName(Path.GetFullPath(outpath))))
                    {
                        // The attribute is Base64-decoded and written over any existing file at
                        // pdfpath. Convert.FromBase64String throws FormatException on malformed
                        // text, and that exception leaves through the finally block.
                        File.WriteAllBytes(pdfpath, Convert.FromBase64String(((XmlElement)pdfList[0]).GetAttribute(StringResources.GetString(107138))));

                        //  判断插入的文件是否存在
                        if (File.Exists(pdfpath))
                        {
                            pdfgenerate.InsertPDF(pdfpath, number);
                        }
                    }

                    // Each iteration replaces globalcache.chap with a new chapter, which is filled
                    // and then committed by AddInChapter at the end of the same iteration.
                    globalcache.chap = pdfgenerate.CreateChapter(catname);
                    globalcache.chap.BookmarkTitle = catname;
                    // In iTextSharp a NumberDepth of 0 suppresses the automatic chapter number in
                    // the title, so only the category name is shown.
                    globalcache.chap.NumberDepth = 0;
                    Section section = pdfgenerate.CreateSection(StringResources.GetString(107160), 0, globalcache.chap);

                    pdfgenerate.SetFont(StringResources.GetString(0), 14, 0);
                    // The visible heading number comes from the loop index: for i = 2 the
                    // paragraph text starts with "3".
                    pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(0, (i + 1).ToString() + StringResources.GetString(107174)), section);
                    pdfgenerate.SetFont(StringResources.GetString(0), 14, 0);
                    pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, StringResources.GetString(516)), section);

                    // Selects the nodes belonging to this category by splicing catname into an
                    // XPath expression; these nodes feed the table rows.
                    XmlNodeList xndd = globalcache.ReadNodes(StringResources.GetString(107202) + catname + StringResources.GetString(107130));

                    int lindex = 0;
                    // lindex runs from 0 and is passed to AddCell for each node, so row positions
                    // follow document order of the selected nodes.
                    PdfPTable table = PdfTableHelper.TableHeader(pdfgenerate, globalcache);
                    pdfgenerate.SetFont(StringResources.GetString(0), 9);
                    foreach (XmlNode xnT in xndd)
                    {
                        PdfTableHelper.AddCell((XmlElement)xnT, lindex++, pdfgenerate, globalcache);
                    }

                    // Order matters here: the table goes into the section, the section is closed
                    // with a page break, and only then is the chapter added and a new page
                    // started. The next chapter therefore begins on a fresh page.
                    pdfgenerate.AddInSection(table, section);
                    pdfgenerate.NewSectionPage(section);

                    pdfgenerate.AddInChapter(globalcache.chap, true);
                    pdfgenerate.NewPage();
                }
                // Reached only when every category has been written; an exception skips this call
                // but still runs the finally block.
                globalAjusthostheight(100, StringResources.GetString(103500), StringResources.GetString(0));
            }
            catch (DocumentException documentException)
            {
                throw documentException;
            }
            finally
            {
                // Runs on success and on any exception, so the PDF is closed and the stream
                // released even when writing fails part-way.
                pdfgenerate.ClosePdf();
                fs.Close();
            }
        }
        /// <summary>
        /// Tests whether filePath lies inside directory after both are resolved to absolute paths.
        /// The comparison ignores case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]  
        private static bool IsUnderDirectory(string filePath, string directory)
        {
            // Exactly one separator is appended so that a sibling sharing a prefix is rejected.
            // For example "C:\out" becomes "C:\out\", so "C:\outside\a.pdf" fails, while
            // "C:\out\..\a.pdf" resolves to "C:\a.pdf" and also fails.
            string dir = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(filePath).StartsWith(dir, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Passes the values straight to owner.AdjustHostHeight.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]  
        private void globalAjusthostheight(int height, string info, string str)
        {
            owner.AdjustHostHeight(height, info, str);
        }

        /// <summary>
        /// Builds a report from a DataSet read from path. For each distinct category it adds a
        /// chapter with an index table of entries, then one section per entry holding that entry's
        /// data table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]  
        //  数据最终表格类型
        public void GenerateDataSetReport(string startPath, string path, string outpath, string knotname, string reportname, Alvorio.ZTB.Core.PDFGenerate pdfgenerate, GlobalCache globalcache)
        {
            FileStream fs = null;

            DataSet ds = new DataSet();
            // ReadXml infers the schema, so each table and column exists only if the file contains
            // matching elements. Missing names make ds.Tables[...] return null and fail on first
            // use.
            ds.ReadXml(path);

            //  创建pdf文档
            try
            {
                pdfgenerate.Pdfwriter = pdfgenerate.NewDocumentFor416(globalcache.strPath, out fs);
                if (null == pdfgenerate.Pdfwriter)
                    throw new Exception(StringResources.GetString(103582));
                pdfgenerate.OpenPdf();

                // Distinct category values, in first-seen order; each one becomes one chapter.
                DataTable dtCatName = ds.Tables[StringResources.GetString(101902)].DefaultView.ToTable(true, StringResources.GetString(74982));
                //  遍历目录(章)
                foreach (DataRow knotname1 in dtCatName.Rows)
                {
                    globalcache.chap = pdfgenerate.CreateChapter(knotname1[StringResources.GetString(74982)].ToString());

                    globalcache.chap.BookmarkTitle = knotname1[StringResources.GetString(74982)].ToString();
                    Section sec = pdfgenerate.CreateSection(StringResources.GetString(101902), 0, globalcache.chap);

                    pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, StringResources.GetString(101902)), sec);

                    pdfgenerate.SetFont(StringResources.GetString(0), 14, 1);
                    pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(0, knotname1[StringResources.GetString(74982)].ToString()), sec);

                    pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, StringResources.GetString(101902)), sec);

                    pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, StringResources.GetString(1626)), sec);

                    // The view is built on a copy, so setting RowFilter here does not change the
                    // DataSet table's own DefaultView. The filter text is built by splicing the
                    // category value between two fixed fragments.
                    DataView dvReference = ds.Tables[StringResources.GetString(101902)].Copy().DefaultView;
                    dvReference.RowFilter = StringResources.GetString(107270) + knotname1[StringResources.GetString(74982)].ToString() + StringResources.GetString(15574);
                    // The index table lists every row that passed the filter, including any row at
                    // or after the stop marker checked in the loop below.
                    PdfPTable pdfTable = BuildNumberedTable(pdfgenerate, dvReference);
                    pdfgenerate.AddInSection(pdfTable, sec);

                    pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, StringResources.GetString(1626)), sec);

                    pdfgenerate.NewSectionPage(sec);

                    // Walks the same filtered rows in view order. Hitting the marker value ends
                    // the loop, so no section is produced for that row or for any row after it in
                    // this chapter.
                    foreach (DataRowView knotname2 in dvReference)
                    {
                        if (knotname2[StringResources.GetString(107302)].ToString() == StringResources.GetString(102132))
                        {
                            break;
                        }

                        // sec now points to a new section in the same chapter; the earlier section
                        // has already received its table and page break.
                        sec = pdfgenerate.CreateSection(knotname2[StringResources.GetString(107302)].ToString(), 0, globalcache.chap);

                        pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, knotname2[StringResources.GetString(107302)].ToString()), sec);

                        pdfgenerate.SetFont(StringResources.GetString(0), 14, 1);
                        pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, knotname2[StringResources.GetString(107302)].ToString()), sec);

                        pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, StringResources.GetString(1626)), sec);

                        string tname = knotname2[StringResources.GetString(107302)].ToString();
                        DataView dvTable2 = new DataView();
                        // Three entry names take their column headers from a companion table, and
                        // the third is looked up under the second one's tables. Every other name
                        // leaves dvTable2 as an empty, unused DataView.
                        if (tname == StringResources.GetString(107320) || tname == StringResources.GetString(107338) || tname == StringResources.GetString(107360))
                        {
                            if (tname == StringResources.GetString(107360))
                                tname = StringResources.GetString(107338);

                            // The companion table name is the entry name plus a fixed suffix,
                            // filtered to the same category as the main table.
                            dvTable2 = ds.Tables[tname + StringResources.GetString(107392)].Copy().DefaultView;
                            dvTable2.RowFilter = StringResources.GetString(107270) + knotname1[StringResources.GetString(74982)].ToString() + StringResources.GetString(15574);
                        }
                        // The main data table has the same name as the entry, or the remapped name
                        // for the third special case.
                        DataView dvMainTable = ds.Tables[tname].Copy().DefaultView;
                        dvMainTable.RowFilter = StringResources.GetString(107270) + knotname1[StringResources.GetString(74982)].ToString() + StringResources.GetString(15574);
                        // The original entry name is passed rather than the remapped tname;
                        // BuildDynamicTable checks all three names itself.
                        PdfPTable mainTable = BuildDynamicTable(pdfgenerate, dvMainTable, dvTable2, knotname2[StringResources.GetString(107302)].ToString());
                        pdfgenerate.AddInSection(mainTable, sec);
                        pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, StringResources.GetString(1626)), sec);
                        pdfgenerate.NewSectionPage(sec);
                    }
                    pdfgenerate.AddInChapter(globalcache.chap, true);
                    pdfgenerate.NewPage();
                }
            }
            catch (DocumentException dex)
            {
                throw dex;
            }
            finally
            {
                // Unlike the XML report, the owner is notified inside finally, so AdjustHostHeight
                // is called even when generation throws. DoEvents lets pending window messages run
                // first.
                Application.DoEvents();
                globalAjusthostheight(100, StringResources.GetString(103500), StringResources.GetString(0));
                pdfgenerate.ClosePdf();
                // fs stays null if NewDocumentFor416 threw before assigning it, hence the null
                // check.
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// Builds a report from a DataSet with one chapter per distinct category. Each chapter
        /// holds a single detail table of that category's rows, sorted by a fixed expression.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]  
        public void GenerateSortedReport(string startPath, string path, string outpath, string knotname, string reportname, Alvorio.ZTB.Core.PDFGenerate pdfgenerate, GlobalCache globalcache)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(path);

            FileStream fs = null;

            try
            {
                pdfgenerate.Pdfwriter = pdfgenerate.NewDocumentFor416(globalcache.strPath, out fs);
                if (null == pdfgenerate.Pdfwriter)
                    throw new Exception(StringResources.GetString(103582));
                pdfgenerate.OpenPdf();

                DataTable dtCatName = ds.Tables[StringResources.GetString(107398)].DefaultView.ToTable(true, StringResources.GetString(74982));
                foreach (DataRow knotname1 in dtCatName.Rows)
                {
                    globalcache.chap = pdfgenerate.CreateChapter(knotname1[StringResources.GetString(74982)].ToString());

                    globalcache.chap.BookmarkTitle = knotname1[StringResources.GetString(74982)].ToString();
                    Section sec = pdfgenerate.CreateSection(StringResources.GetString(107398), 0, globalcache.chap);

                    pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, StringResources.GetString(107398)), sec);

                    pdfgenerate.SetFont(StringResources.GetString(0), 14, 1);
                    pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(0, knotname1[StringResources.GetString(74982)].ToString()), sec);

                    pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, StringResources.GetString(107398)), sec);

                    pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, StringResources.GetString(1626)), sec);

                    DataView dvReference = ds.Tables[StringResources.GetString(107398)].Copy().DefaultView;
                    dvReference.RowFilter = StringResources.GetString(107270) + knotname1[StringResources.GetString(74982)].ToString() + StringResources.GetString(15574);
                    // The sort fixes row order in the detail table; it applies to this copy only.
                    dvReference.Sort = StringResources.GetString(107424);

                    // Both flags start true and are cleared when the category name occurs as a
                    // substring of a fixed list string. A category that is part of a longer listed
                    // name also matches.
                    bool bLeftMerge = true;
                    bool bRightMerge = true;
                    if (StringResources.GetString(107440).Contains(knotname1[StringResources.GetString(74982)].ToString()))
                    {
                        bLeftMerge = false;
                    }
                    if (StringResources.GetString(107478).Contains(knotname1[StringResources.GetString(74982)].ToString()))
                    {
                        bRightMerge = false;
                    }

                    // bRightMerge picks a five-column or four-column layout, and bLeftMerge
                    // changes one header label; see BuildDetailTable.
                    PdfPTable pdfTable = BuildDetailTable(pdfgenerate, dvReference, bLeftMerge, bRightMerge);

                    pdfgenerate.AddInSection(pdfTable, sec);

                    pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, StringResources.GetString(1626)), sec);

                    pdfgenerate.NewSectionPage(sec);

                    pdfgenerate.AddInChapter(globalcache.chap, true);
                    pdfgenerate.NewPage();
                }
            }
            catch (DocumentException dex)
            {
                throw dex;
            }
            finally
            {
                Application.DoEvents();
                globalAjusthostheight(100, StringResources.GetString(103500), StringResources.GetString(0));
                pdfgenerate.ClosePdf();
                if (fs != null) fs.Close();
            }
        }
        /// <summary>
        /// Builds a report from up to two tables, each handled only if present in the DataSet. For
        /// each category, the rows are grouped by a second column, and each group gets its own
        /// heading, table and page break.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]  
        public void GenerateNestedReport(string startPath, string path, string outpath, string knotname, string reportname, Alvorio.ZTB.Core.PDFGenerate pdfgenerate, GlobalCache globalcache)
        {
            FileStream fs = null;

            DataSet ds = new DataSet();
            ds.ReadXml(path);

            try
            {
                pdfgenerate.Pdfwriter = pdfgenerate.NewDocumentFor416(globalcache.strPath, out fs);
                if (null == pdfgenerate.Pdfwriter)
                    throw new Exception(StringResources.GetString(103582));

                pdfgenerate.OpenPdf();

                // When this table is missing its whole block is skipped. If both tables are
                // missing the PDF is opened and closed with no chapters.
                if (ds.Tables.Contains(StringResources.GetString(107542)))
                {
                    // This uses the table's own DefaultView rather than a copy, so every RowFilter
                    // set below stays on the DataSet table. dtCatName is taken before any filter
                    // is set, so it holds all categories.
                    DataView dview = ds.Tables[StringResources.GetString(107542)].DefaultView;
                    DataTable dtCatName = dview.ToTable(true, StringResources.GetString(74982));
                    foreach (DataRow knotname1 in dtCatName.Rows)
                    {
                        globalcache.chap = pdfgenerate.CreateChapter(knotname1[StringResources.GetString(74982)].ToString());

                        globalcache.chap.BookmarkTitle = knotname1[StringResources.GetString(74982)].ToString();
                        Section sec = pdfgenerate.CreateSection(StringResources.GetString(107542), 0, globalcache.chap);

                        pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, StringResources.GetString(107542)), sec);

                        pdfgenerate.SetFont(StringResources.GetString(0), 14, 1);
                        pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(0, knotname1[StringResources.GetString(74982)].ToString()), sec);

                        pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, StringResources.GetString(107542)), sec);

                        pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, StringResources.GetString(1626)), sec);

                        // Filtering to the current category first makes the distinct second-column
                        // values group only this chapter's rows.
                        dview.RowFilter = StringResources.GetString(107270) + knotname1[StringResources.GetString(74982)].ToString() + StringResources.GetString(15574);
                        DataTable diName = dview.ToTable(true, StringResources.GetString(83938));
                        foreach (DataRow diRel in diName.Rows)
                        {
                            pdfgenerate.SetFont(StringResources.GetString(0), 14, 1);
                            pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(0, StringResources.GetString(107560) + diRel[StringResources.GetString(83938)].ToString()), sec);
                            pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, StringResources.GetString(1626)), sec);

                            // Narrows the same view to category and group. It is reset to the
                            // category-level filter on the next chapter, so leftover filters do
                            // not carry over.
                            dview.RowFilter = StringResources.GetString(107270) + knotname1[StringResources.GetString(74982)].ToString() + StringResources.GetString(107572) + diRel[StringResources.GetString(83938)].ToString() + StringResources.GetString(107618);
                            PdfPTable pdfTable = BuildCompactTable(pdfgenerate, dview);
                            pdfgenerate.AddInSection(pdfTable, sec);
                            pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, StringResources.GetString(1626)), sec);

                            pdfgenerate.NewSectionPage(sec);
                        }

                        pdfgenerate.AddInChapter(globalcache.chap, true);
                        pdfgenerate.NewPage();
                    }
                }

                // Second optional table, handled the same way but with BuildSummaryTable and a
                // category-dependent filter tail.
                if (ds.Tables.Contains(StringResources.GetString(107626)))
                {
                    DataView dvFjName = ds.Tables[StringResources.GetString(107626)].DefaultView;
                    DataTable dtCatName = dvFjName.ToTable(true, StringResources.GetString(74982));
                    foreach (DataRow knotname2 in dtCatName.Rows)
                    {
                        globalcache.chap = pdfgenerate.CreateChapter(knotname2[StringResources.GetString(74982)].ToString());

                        globalcache.chap.BookmarkTitle = knotname2[StringResources.GetString(74982)].ToString();
                        Section sec = pdfgenerate.CreateSection(StringResources.GetString(107626), 0, globalcache.chap);

                        pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, StringResources.GetString(107626)), sec);

                        pdfgenerate.SetFont(StringResources.GetString(0), 14, 1);
                        pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(0, knotname2[StringResources.GetString(74982)].ToString()), sec);

                        pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, StringResources.GetString(107626)), sec);

                        pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, StringResources.GetString(1626)), sec);

                        // Four specific category names use the same filter closing as elsewhere;
                        // every other category gets a different closing fragment appended.
                        if (knotname2[StringResources.GetString(74982)].ToString() == StringResources.GetString(107644) || knotname2[StringResources.GetString(74982)].ToString() == StringResources.GetString(107658) || knotname2[StringResources.GetString(74982)].ToString() == StringResources.GetString(107670) || knotname2[StringResources.GetString(74982)].ToString() == StringResources.GetString(107686))
                        {
                            dvFjName.RowFilter = StringResources.GetString(107270) + knotname2[StringResources.GetString(74982)].ToString() + StringResources.GetString(15574);
                        }
                        else
                        {
                            dvFjName.RowFilter = StringResources.GetString(107270) + knotname2[StringResources.GetString(74982)].ToString() + StringResources.GetString(107698);
                        }
                        // Groups are taken from rows matching the category-level filter chosen
                        // above.
                        DataTable diName = dvFjName.ToTable(true, StringResources.GetString(83938));
                        foreach (DataRow diRel in diName.Rows)
                        {
                            pdfgenerate.SetFont(StringResources.GetString(0), 14, 1);
                            pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(0, StringResources.GetString(107560) + diRel[StringResources.GetString(83938)].ToString()), sec);
                            pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, StringResources.GetString(1626)), sec);

                            if (knotname2[StringResources.GetString(74982)].ToString() == StringResources.GetString(107644) || knotname2[StringResources.GetString(74982)].ToString() == StringResources.GetString(107658) || knotname2[StringResources.GetString(74982)].ToString() == StringResources.GetString(107670) || knotname2[StringResources.GetString(74982)].ToString() == StringResources.GetString(107686))
                            {
                                // The group-level filter repeats the same four-name choice, so
                                // both levels use the same closing for a given category.
                                dvFjName.RowFilter = StringResources.GetString(107270) + knotname2[StringResources.GetString(74982)].ToString() + StringResources.GetString(107572) + diRel[StringResources.GetString(83938)].ToString() + StringResources.GetString(107618);
                            }
                            else
                            {
                                dvFjName.RowFilter = StringResources.GetString(107270) + knotname2[StringResources.GetString(74982)].ToString() + StringResources.GetString(107572) + diRel[StringResources.GetString(83938)].ToString() + StringResources.GetString(107698);
                            }
                            PdfPTable pdfTable = BuildSummaryTable(pdfgenerate, dvFjName);
                            pdfgenerate.AddInSection(pdfTable, sec);
                            pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, StringResources.GetString(1626)), sec);

                            pdfgenerate.NewSectionPage(sec);
                        }

                        pdfgenerate.AddInChapter(globalcache.chap, true);
                        pdfgenerate.NewPage();
                    }
                }
            }
            catch (DocumentException dex)
            {
                throw dex;
            }
            finally
            {
                Application.DoEvents();
                globalAjusthostheight(100, StringResources.GetString(103500), StringResources.GetString(0));
                pdfgenerate.ClosePdf();
                if (fs != null) fs.Close();
            }
        }
        /// <summary>
        /// Builds a table whose first four data columns merge equal neighbours into row and column
        /// spans, followed by three plain columns. The fifth column's text is shortened through
        /// SortString. The view needs at least one row, because dv[0] is read unconditionally.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]  
        public static PdfPTable BuildSummaryTable(PDFGenerate pdfgenerate, DataView dv) // dv table
        {
            // Sorting before projection puts equal values next to each other, which the span logic
            // relies on. desc keeps the first sorted row's category and stays empty for an empty
            // view.
            dv.Sort = StringResources.GetString(107424);
            string desc = string.Empty;
            if (dv.Count > 0)
            {
                desc = dv[0][StringResources.GetString(74982)].ToString();
            }

            // ToTable(false, ...) keeps duplicate rows and the sorted order while reducing the
            // view to seven named columns in a fixed order, so the index-based reads below work.
            dv = dv.ToTable(false, new string[] { StringResources.GetString(107748), StringResources.GetString(107770), StringResources.GetString(107790), StringResources.GetString(107812), StringResources.GetString(96058), StringResources.GetString(107832), StringResources.GetString(107852) }).DefaultView;

            // Each of the first four columns that is empty in the first row reduces the count. For
            // example, if columns 2 and 3 are empty, cols = 2 and the table gets 5 columns.
            int cols = 4;
            for (int i = 0; i < 4; i++)
            {
                if (string.IsNullOrEmpty(dv[0][i].ToString())) cols--;
            }
            pdfgenerate.SetFont(StringResources.GetString(0), 9);
            // All widths are equal relative values of 3, so every column gets the same share of
            // the table width.
            float[] widths = new float[cols + 3];
            for (int i = 0; i < cols + 3; i++)
            {
                widths[i] = 3;
            }
            PdfPTable table = pdfgenerate.CreatePDFTable(cols + 3, widths);
            pdfgenerate.AddToCell2(StringResources.GetString(107872), 0, 0, 1, cols, 1);
            pdfgenerate.AddToCell2(StringResources.GetString(107890), 0, 1, 1, 1, 1);
            pdfgenerate.AddToCell2(StringResources.GetString(107902), 0, 2, 1, 1, 1);
            // StringNameTable maps several names onto one value; that value, or one other specific
            // desc, selects the alternative header label.
            if (StringNameTable(desc) != StringResources.GetString(107914) && desc != StringResources.GetString(107686))
                pdfgenerate.AddToCell2(StringResources.GetString(92), 0, 2, 1, 1, 1);
            else pdfgenerate.AddToCell2(StringResources.GetString(107940), 0, 2, 1, 1, 1);
            int rows = 0;
            // Output row numbers are offset by one, because row 0 holds the header.
            for (rows = 0; rows < dv.Count; rows++)
            {
                int c = 0;
                while (c < 4)
                {
                    int rs = 1;
                    int cs = 1;
                    string s = dv[rows][c].ToString();
                    // Empty cells are never drawn and never start a span.
                    if (string.IsNullOrEmpty(s))
                    {
                        c++;
                        continue;
                    }
                    // Vertical span for column c. The first row counts equal rows below it; a
                    // later row equal to the one above gets rs = 0 because an earlier span covers
                    // it. For column values A, A, B: row 0 gets rs = 2, row 1 gets 0 and row 2
                    // gets 1.
                    if (dv.Count > 1)
                    {
                        for (int j = rows + 1; j <= dv.Count; j++)
                        {
                            if (rows == 0 && j != dv.Count)
                            {
                                string s1 = dv[j][c].ToString();
                                if (!s.Equals(s1)) break;
                                rs++;
                            }
                            else
                            {
                                if (rows == dv.Count - 1)
                                {
                                    string sb = dv[rows - 1][c].ToString();
                                    if (s.Equals(sb))
                                    {
                                        rs = 0;
                                        break;
                                    }
                                    rs = 1;
                                    break;
                                }
                                if (j == dv.Count) break;
                                string sa = dv[rows - 1][c].ToString();
                                if (s.Equals(sa))
                                {
                                    rs = 0;
                                    break;
                                }
                                string s1 = dv[j][c].ToString();
                                if (!s.Equals(s1))
                                    break;
                                rs++;
                            }
                        }
                    }
                    // Horizontal span. Column 0 counts equal cells to its right, up to index 4.
                    // Columns 1 and 2 get cs = 0 when equal to their left neighbour and otherwise
                    // count rightward, stopping at index 4. Column 3 gets 0 or 1 from its left
                    // neighbour only.
                    for (int j = c + 1; j <= 4; j++)
                    {
                        if (c == 0)
                        {
                            string s1 = dv[rows][j].ToString();
                            if (!s.Equals(s1)) break;
                            cs++;
                        }
                        else
                        {
                            if (c == 3)
                            {
                                string sb = dv[rows][c - 1].ToString();
                                if (s.Equals(sb))
                                {
                                    cs = 0;
                                    break;
                                }
                                cs = 1;
                                break;
                            }
                            string sa = dv[rows][c - 1].ToString();
                            if (s.Equals(sa))
                            {
                                cs = 0;
                                break;
                            }
                            string s1 = dv[rows][j].ToString();
                            if (!s.Equals(s1) || j == 4)
                                break;
                            cs++;
                        }
                    }
                    // Cells with this particular value always keep a row span of 1, even when they
                    // were found to be covered from above.
                    if (s == StringResources.GetString(107958))
                    {
                        rs = 1;
                    }
                    // A zero in either span means another cell's span already covers this
                    // position, so nothing is added.
                    if (cs != 0 && rs != 0 && !string.IsNullOrEmpty(s))
                    {
                        pdfgenerate.AddToCell2(s, rows + 1, c, rs, cs, 1, 1);
                    }
                    c++;
                }
                // Columns 4 to 6 are never merged; column 4 text over 200 characters is cut by
                // SortString.
                for (int c1 = 4; c1 < 7; c1++)
                {
                    string txt = dv[rows][c1].ToString();
                    if (c1 == 4) txt = SortString(dv[rows][c1].ToString());
                    pdfgenerate.AddToCell2(txt, rows + 1, c1, 1, 1, 1, 1);
                }

            }
            return table;
        }
        /// <summary>
        /// Returns a fixed replacement name when str occurs as a substring of a fixed list string,
        /// and otherwise returns str unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]  
        public static string StringNameTable(string str)
        {
            if (StringResources.GetString(107970).Contains(str))
                str = StringResources.GetString(107914);
            return str;
        }
        /// <summary>
        /// Same span-merging layout as BuildSummaryTable for the first four columns, followed by
        /// one plain column. The rows are not sorted here, so spans form only where the caller's
        /// view already has equal neighbours. At least one row is required, because dv[0] is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]  
        public static PdfPTable BuildCompactTable(PDFGenerate pdfgenerate, DataView dv) // dv table
        {
            // Projects to five named columns in a fixed order while keeping duplicates and the
            // view's row order.
            dv = dv.ToTable(false, new string[] { StringResources.GetString(107748), StringResources.GetString(107770), StringResources.GetString(107790), StringResources.GetString(107812), StringResources.GetString(107832) }).DefaultView;

            // Columns that are empty in the first row reduce the merged-column count; the table
            // gets cols + 1 columns.
            int cols = 4;
            for (int i = 0; i < 4; i++)
            {
                if (string.IsNullOrEmpty(dv[0][i].ToString())) cols--;
            }

            pdfgenerate.SetFont(StringResources.GetString(0), 9);
            float[] widths = new float[cols + 1];
            for (int i = 0; i < cols + 1; i++)
            {
                widths[i] = 3;
            }
            PdfPTable table = pdfgenerate.CreatePDFTable(cols + 1, widths);

            pdfgenerate.AddToCell2(StringResources.GetString(107872), 0, 0, 1, cols, 1);
            pdfgenerate.AddToCell2(StringResources.GetString(108052), 0, 1, 1, 1, 1);

            for (int rows = 0; rows < dv.Count; rows++)
            {
                int c = 0;
                while (c < 4)
                {
                    int rs = 1;
                    int cs = 1;
                    string s = dv[rows][c].ToString();
                    if (string.IsNullOrEmpty(s))
                    {
                        c++;
                        continue;
                    }

                    // Like the summary table, the dv.Count > 1 condition keeps a single row out of
                    // the last-row branch, where rows - 1 would be -1.
                    for (int j = rows + 1; j <= dv.Count && dv.Count > 1; j++)
                    {
                        if (rows == 0 && j < dv.Count)
                        {
                            string s1 = dv[j][c].ToString();
                            if (!s.Equals(s1)) break;
                            rs++;
                        }
                        else
                        {
                            if (rows == dv.Count - 1)
                            {
                                string sb = dv[rows - 1][c].ToString();
                                if (s.Equals(sb))
                                {
                                    rs = 0;
                                    break;
                                }
                                rs = 1;
                                break;
                            }
                            if (j == dv.Count) break;
                            string sa = dv[rows - 1][c].ToString();
                            if (s.Equals(sa))
                            {
                                rs = 0;
                                break;
                            }
                            string s1 = dv[j][c].ToString();
                            if (!s.Equals(s1)) break;
                            rs++;
                        }
                    }
                    // Horizontal span, using the same neighbour rules as the summary table.
                    for (int j = c + 1; j <= 4; j++)
                    {
                        if (c == 0)
                        {
                            string s1 = dv[rows][j].ToString();
                            if (!s.Equals(s1)) break;
                            cs++;
                        }
                        else
                        {
                            if (c == 3)
                            {
                                string sb = dv[rows][c - 1].ToString();
                                if (s.Equals(sb))
                                {
                                    cs = 0;
                                    break;
                                }
                                cs = 1;
                                break;
                            }
                            string sa = dv[rows][c - 1].ToString();
                            if (s.Equals(sa))
                            {
                                cs = 0;
                                break;
                            }
                            string s1 = dv[rows][j].ToString();
                            if (!s.Equals(s1))
                                break;
                            cs++;
                        }
                    }

                    if (cs != 0 && rs != 0 && !string.IsNullOrEmpty(s))
                    {
                        pdfgenerate.AddToCell2(s, rows + 1, c, rs, cs, 1, 1);
                    }
                    c++;
                }
                // The fifth projected column is always written as a single unmerged cell in table
                // column 4.
                pdfgenerate.AddToCell2(dv[rows][4].ToString(), rows + 1, 4, 1, 1, 1, 1);
            }
            return table;
        }
        /// <summary>
        /// Builds an index table: a running number followed by three named fields for each row of
        /// the view. An empty view yields a header-only table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]  
        public static PdfPTable BuildNumberedTable(PDFGenerate pdfgenerate, DataView dvall) // dv table
        {
            pdfgenerate.SetFont(StringResources.GetString(0), 9);
            // The relative widths make the number column two thirds as wide as each of the other
            // three.
            float[] widths = new float[4] { 2, 3, 3, 3 };
            PdfPTable table = pdfgenerate.CreatePDFTable(4, widths);

            pdfgenerate.AddToCell2(StringResources.GetString(8), 0, 0, 1, 1, 1);
            pdfgenerate.AddToCell2(StringResources.GetString(108072), 0, 1, 1, 1, 1);
            pdfgenerate.AddToCell2(StringResources.GetString(108080), 0, 2, 1, 1, 1);
            pdfgenerate.AddToCell2(StringResources.GetString(92), 0, 2, 1, 1, 1);

            // The running number is the view position plus one, so it follows the caller's filter
            // and order rather than any stored value.
            for (int rows = 0; rows < dvall.Count; rows++)
            {
                pdfgenerate.AddToCell2((rows + 1).ToString(), rows + 1, 0, 1, 1, 1, 1);
                pdfgenerate.AddToCell2(dvall[rows][StringResources.GetString(107302)].ToString(), rows + 1, 1, 1, 1, 1, 1);
                pdfgenerate.AddToCell2(dvall[rows][StringResources.GetString(108102)].ToString(), rows + 1, 2, 1, 1, 1, 1);
                pdfgenerate.AddToCell2(dvall[rows][StringResources.GetString(108116)].ToString(), rows + 1, 3, 1, 1, 1, 1);
            }
            return table;

        }
        /// <summary>
        /// Builds the data table for one entry. For three special names the cells come as a flat
        /// list that is reshaped into rows using column names from dvColumns. For any other name
        /// the view's own columns are used, minus the last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]  
        public static PdfPTable BuildDynamicTable(PDFGenerate pdfgenerate, DataView dv, DataView dvColumns, string tname) // dv table
        {
            if (tname == StringResources.GetString(107320) || tname == StringResources.GetString(107338) || tname == StringResources.GetString(107360))
            {
                float[] widths = new float[dvColumns.Count];
                for (int i = 0; i < dvColumns.Count; i++)
                {
                    widths[i] = 3;
                }
                DataTable dt = new DataTable();
                // Each row of dvColumns supplies one column name. A repeated name makes
                // DataColumnCollection.Add throw DuplicateNameException.
                foreach (DataRowView column in dvColumns)
                {
                    dt.Columns.Add(column[StringResources.GetString(108132)].ToString());
                }
                // Values are read row-major from consecutive view rows. With 3 columns and 7
                // values this gives 2 rows, and the 7th value is dropped by integer division. An
                // empty dvColumns makes the division throw DivideByZeroException.
                for (int rows = 0; rows < dv.Count / dt.Columns.Count; rows++)
                {
                    string[] fields = new string[dt.Columns.Count];
                    for (int c = 0; c < dt.Columns.Count; c++)
                    {
                        fields[c] = dv[rows * dt.Columns.Count + c][StringResources.GetString(96022)].ToString();
                    }
                    AddNewRow(dt, fields);
                }
                PdfPTable table = pdfgenerate.CreatePDFTable(dt.Columns.Count, widths);
                pdfgenerate.SetFont(StringResources.GetString(0), 9);
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    pdfgenerate.AddToCell2(dt.Columns[i].ColumnName, 0, i, 1, 1, 1, 1);
                }

                for (int rows = 0; rows < dt.Rows.Count; rows++)
                {
                    // Column 0 always shows a 1-based sequence number in place of the stored first
                    // value.
                    pdfgenerate.AddToCell2((rows + 1).ToString(), rows + 1, 0, 1, 1, 1, 1);

                    for (int c = 1; c < dt.Columns.Count; c++)
                    {
                        pdfgenerate.AddToCell2(dt.Rows[rows][c].ToString(), rows + 1, c, 1, 1, 1, 1);
                    }
                }
                return table;
            }
            else
            {
                // The table's last column is left out of both the header and the data.
                float[] widths = new float[dv.Table.Columns.Count - 1];
                for (int i = 0; i < dv.Table.Columns.Count - 1; i++)
                {
                    widths[i] = 3;
                }
                PdfPTable table = pdfgenerate.CreatePDFTable(dv.Table.Columns.Count - 1, widths);
                pdfgenerate.SetFont(StringResources.GetString(0), 9);
                for (int i = 0; i < dv.Table.Columns.Count - 1; i++)
                {
                    pdfgenerate.AddToCell2(dv.Table.Columns[i].ColumnName, 0, i, 1, 1, 1, 1);
                }

                for (int rows = 0; rows < dv.Count; rows++)
                {
                    // As in the special case, column 0 shows the sequence number, and data starts
                    // at index 1.
                    pdfgenerate.AddToCell2((rows + 1).ToString(), rows + 1, 0, 1, 1, 1, 1);

                    for (int c = 1; c < dv.Table.Columns.Count - 1; c++)
                    {
                        pdfgenerate.AddToCell2(dv[rows][c].ToString(), rows + 1, c, 1, 1, 1, 1);
                    }
                }

                return table;
            }
        }
        /// <summary>
        /// Builds the detail table from the caller's sorted view. With bright set it shows the
        /// first five columns as they are; otherwise it first removes one named column and shows
        /// four. A cleared bleft swaps the header label of column 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]  
        public static PdfPTable BuildDetailTable(PDFGenerate pdfgenerate, DataView dv, bool bleft, bool bright) // dv table
        {
            pdfgenerate.SetFont(StringResources.GetString(0), 9);
            float[] widths = new float[4];
            PdfPTable table;
            // Column names come from dv.Table, the copied table's schema, while cell values follow
            // the view's filter and sort.
            if (bright)
            {
                widths = new float[5];
                for (int i = 0; i < 5; i++)
                {
                    widths[i] = 3;
                }
                table = pdfgenerate.CreatePDFTable(5, widths);
                pdfgenerate.SetFont(StringResources.GetString(0), 9);
                for (int i = 0; i < 5; i++)
                {
                    string sname = dv.Table.Columns[i].ColumnName;
                    // Only the header text changes; the cell values in column 1 are written the
                    // same way in either case.
                    if (!bleft && i == 1)
                        sname = StringResources.GetString(108164);

                    if (!bright && i == 3)
                        sname = StringResources.GetString(92);

                    pdfgenerate.AddToCell2(sname, 0, i, 1, 1, 1, 1);
                }

                for (int rows = 0; rows < dv.Count; rows++)
                {
                    for (int c = 0; c < 5; c++)
                    {
                        pdfgenerate.AddToCell2(dv[rows][c].ToString(), rows + 1, c, 1, 1, 1, 1);
                    }
                }
            }
            else
            {
                // ToTable keeps the view's filter and sort, so removing the column on the new
                // table leaves the ordering intact. Remove throws if the named column is missing.
                DataTable dt = dv.ToTable();
                dt.Columns.Remove(StringResources.GetString(108152));
                dv = dt.DefaultView;

                for (int i = 0; i < 4; i++)
                {
                    widths[i] = 3;
                }
                table = pdfgenerate.CreatePDFTable(4, widths);
                pdfgenerate.SetFont(StringResources.GetString(0), 9);
                for (int i = 0; i < 4; i++)
                {
                    string sname = dv.Table.Columns[i].ColumnName;
                    if (!bleft && i == 1)
                        sname = StringResources.GetString(108164);

                    pdfgenerate.AddToCell2(sname, 0, i, 1, 1, 1, 1);
                }

                for (int rows = 0; rows < dv.Count; rows++)
                {
                    for (int c = 0; c < 4; c++)
                    {
                        pdfgenerate.AddToCell2(dv[rows][c].ToString(), rows + 1, c, 1, 1, 1, 1);
                    }
                }
            }


            return table;

        }
        /// <summary>
        /// Appends one row whose values are the given strings in column order. ItemArray throws
        /// ArgumentException when more values than columns are given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]  
        private static void AddNewRow(DataTable dt, string[] fields)
        {
            DataRow row = dt.NewRow();
            row.ItemArray = fields;
            dt.Rows.Add(row);
        }
        /// <summary>
        /// Leaves strings of up to 200 characters unchanged. Longer ones are cut to their first 200
        /// characters plus a fixed suffix, so 250 characters become 200 plus the suffix.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]  
        private static string SortString(string str)
        {
            if (str.Length <= 200) return str;

            str = str.Substring(0, 200);

            return str + StringResources.GetString(108176);
        }


    }

}
