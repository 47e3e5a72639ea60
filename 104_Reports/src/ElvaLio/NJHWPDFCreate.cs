/*
 * Renders bid-document PDFs from XML data with iTextSharp, through the shared PDFGenerate helper.
 * Each of the four public Start methods opens a document at globalCache.strPath and adds a chapter
 * for each BookMarkName package, filled with sections of paragraphs and tables. Each one closes
 * the document and its stream in its finally block. The static builders below turn a filtered
 * DataView into a PdfPTable, and CreateJSCSTable and CreateJSXNTable merge repeated values in the
 * first four columns into row and column spans. The chapter being filled is held in
 * globalCache.chap between CreateChapter and AddInChapter, and progress goes back through the
 * parent's ShowLbl.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;


namespace ElvaLio
{
    /// <summary>
    /// Keeps no document state of its own: the writer, open document and current chapter are
    /// reached through the PDFGenerate and GlobalCache passed to each call, and the parent is used
    /// only for progress messages.
    /// </summary>
    class NJHWPDFCreate
    {
        /// <summary>
        /// Receives the ShowLbl progress calls; it is used without a null check, so the constructor
        /// must be given a non-null parent before any Start method reaches ShowLbl.
        /// </summary>
        private TELLANOCreate parent = null;

        public NJHWPDFCreate(TELLANOCreate parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Produces the equipment-response report: for each package found in QdCSData it may embed
        /// a stored PDF attachment, then adds a chapter holding a numbered heading and the table
        /// built by TenderReports.NJHWQD.
        /// </summary>
        public void StartNJHWQD(string FileType, string xmlPath, string outPDFPath,
               string ShuoMingPDFPath, string CoverPDFPath, Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            System.IO.FileStream fs = null;
            // Reloads the cached XML from globalCache.strXml; every ReadNodes query below runs
            // against it, so this must come first.
            globalCache.InitXML(globalCache.strXml);
            // The output stream comes back through fs and is closed in the finally block, after
            // ClosePdf.
            pdfGenerate.Pdfwriter = pdfGenerate.NewDocumentFor416(globalCache.strPath, out fs);
            // This throw happens before the try block, so the finally block's ClosePdf and
            // fs.Close do not run for this failure.
            if (pdfGenerate.Pdfwriter == null) throw new Exception("创建PDF出错");

            pdfGenerate.OpenPdf();

            XmlNodeList nodeQD = globalCache.ReadNodes("//QdCS/QdCSData");
            XmlNodeList nodeQdCsGK = globalCache.ReadNodes("//QdCS/QdCSGK/QdCSDaGK");

            DataTable dtWork = new DataTable();
            dtWork.Columns.Add("sysp"); //包名称
            dtWork.Columns.Add("sysc");//单位工程名称
            // Copies each QdCSData element's BookMarkName and DanWeiGcName into dtWork, so a
            // package name repeats once for every element that carries it.
            foreach (XmlNode node in nodeQD)
            {
                string sysp = (node as XmlElement).GetAttribute("BookMarkName");//包名称
                string sysc = (node as XmlElement).GetAttribute("DanWeiGcName");//单位工程名称
                DataRow row = dtWork.NewRow();

                row["sysp"] = sysp;
                row["sysc"] = sysc;

                dtWork.Rows.Add(row);
            }

            DataView dv = dtWork.Copy().DefaultView;
            // ToTable with distinct set to true keeps one row per package name, in the order the
            // names first appear in the XML; ii later numbers them from 1.
            DataTable Tabsyssbbh = dv.ToTable(true, new string[] { "sysp" });

            try
            {
                for (int ii = 0; ii < Tabsyssbbh.Rows.Count; ii++)
                {
                    string sysp = Tabsyssbbh.Rows[ii]["sysp"].ToString();
                    // Drops the last 11 characters of outPDFPath and appends the package name:
                    // "D:\out\report1.pdf" gives base "D:\out\", and package "A" gives
                    // "D:\out\A.pdf". A path shorter than 11 characters makes Substring throw
                    // ArgumentOutOfRangeException.
                    string destBasePath = outPDFPath.Substring(0, outPDFPath.Length - 11);
                    string destFileName = destBasePath + sysp + ".pdf";

                    string wjmc = sysp + "响应方案描述";
                    // Looks up the overview node by position and package, e.g. the first package
                    // "A" matches BookMarkName "1.A响应方案描述"; the same ii + 1 number is reused in
                    // the heading below.
                    XmlNodeList nodeGk = globalCache.ReadNodes("/QdCS/QdCSGK/QdCSDaGK[@BookMarkName = '" + (ii + 1) + "." + wjmc + "']");
                    // The attachment is written only when such a node exists and the target file
                    // stays in destBasePath's folder; otherwise the package gets just its table
                    // chapter.
                    if (nodeGk.Count > 0 && IsInBaseFolder(destBasePath, destFileName))
                    {
                        // QdCsGkPdf holds the PDF as Base64: Convert.FromBase64String throws
                        // FormatException on malformed text, and WriteAllBytes overwrites any
                        // existing file of that name.
                        System.IO.File.WriteAllBytes(destFileName, Convert.FromBase64String((nodeGk[0] as XmlElement).GetAttribute("QdCsGkPdf")));
                        if (System.IO.File.Exists(destFileName))
                        {
                            pdfGenerate.InsertPDF(destFileName, wjmc);
                        }
                    }

                    // The new chapter replaces the previous package's in globalCache.chap and
                    // stays there until AddInChapter passes it to the document; NumberDepth 0
                    // stops iText from putting the chapter number in front of its title.
                    globalCache.chap = pdfGenerate.CreateChapter(sysp);
                    globalCache.chap.BookmarkTitle = sysp;
                    globalCache.chap.NumberDepth = 0;
                    Section secQD = pdfGenerate.CreateSection("设备响应表", 0, globalCache.chap);
                    pdfGenerate.SetFont("宋体", 14, 0);
                    // The heading number follows the package position, so the second package gets
                    // "2.2 投标主要设备响应表"; the font is set just before each paragraph is created.
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, (ii + 1).ToString() + ".2 投标主要设备响应表"), secQD);
                    pdfGenerate.SetFont("宋体", 14, 0);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "    "), secQD);

                    // Selects every data element of this package; AddCell gets a running index
                    // starting at 0 for each package, so numbering restarts per package.
                    XmlNodeList sysQD = globalCache.ReadNodes("/QdCS/QdCSData[@BookMarkName = '" + sysp + "']");
                    int index = 0;
                    // TableHeader builds TabQD; the AddCell calls below receive no table argument,
                    // and TabQD is added to the section only after all of them have run.
                    PdfPTable TabQD = TenderReports.NJHWQD.TableHeader(pdfGenerate, globalCache);
                    pdfGenerate.SetFont("宋体", 9);
                    foreach (XmlNode node in sysQD)
                    {
                        TenderReports.NJHWQD.AddCell(node as XmlElement, index++, pdfGenerate, globalCache);

                    }

                    // The table goes into the section, NewSectionPage ends the section, the
                    // chapter is then added to the document, and NewPage starts the next package
                    // on a fresh page.
                    pdfGenerate.AddInSection(TabQD, secQD);

                    pdfGenerate.NewSectionPage(secQD);
                    pdfGenerate.AddInChapter(globalCache.chap, true);
                    pdfGenerate.NewPage();


                }



                // Completion is reported only when the loop finishes; an exception skips it, while
                // the other Start methods report from finally.
                ShowLbl(100, "全部完成", "");

            }
            catch (iTextSharp.text.DocumentException ex)
            {
                throw ex;
            }
            finally
            {
                // ClosePdf is called before the stream it writes to is closed.
                pdfGenerate.ClosePdf();
                fs.Close();
            }

        }

        /// <summary>
        /// Forwards a progress value, a title and a message to the parent; each report ends with
        /// 100 and "全部完成".
        /// </summary>
        private void ShowLbl(int iValue, string gcMc, string strInfo)
        {
            parent.ShowLbl(iValue, gcMc, strInfo);
        }

        /// <summary>
        /// Returns true only when both paths resolve to the same directory, compared
        /// case-insensitively. Example: base "D:\out\" with package "..\x" resolves to "D:\x.pdf",
        /// whose folder "D:\" differs from "D:\out", so the attachment is not written.
        /// </summary>
        private static bool IsInBaseFolder(string basePath, string filePath)
        {
            // Appending "_" makes GetDirectoryName treat the base as a folder plus a file-name
            // stem: "D:\out\" becomes "D:\out\_" and gives "D:\out", and "D:\out\bid" gives
            // "D:\out" as well; GetFullPath resolves any ".." segments first.
            string baseDir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(basePath + "_"));
            string fileDir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(filePath));
            return string.Equals(baseDir, fileDir, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 生成框架投标文件发包人报价汇总
        /// </summary>
        /// <param name="FileType">标书类型</param>
        /// <param name="xmlPath">标书Xml</param>
        /// <param name="outPDFPath">投标文件PDF</param>
        /// <param name="smPDFPath">说明函PDF</param>
        /// <param name="CoverPDFPath">投标文件封面PDF</param>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public void StartNJHWFBFXHZ(string FileType, string xmlPath, string outPDFPath,
                   string smPDFPath, string CoverPDFPath, Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // ReadXml builds the DataTables that are looked up by name below; it runs before the
            // try block, so if it throws, no document has been opened and no completion message is
            // sent.
            System.IO.FileStream fs = null;
            DataSet ds = new DataSet();
            ds.ReadXml(xmlPath);
            try
            {

                // Here the document is created inside the try block, so the finally block still
                // runs when creation fails; fs may then be null, which is why its Close is
                // guarded.
                pdfGenerate.Pdfwriter = pdfGenerate.NewDocumentFor416(globalCache.strPath, out fs);
                if (pdfGenerate.Pdfwriter == null) throw new Exception("创建PDF出错");

                pdfGenerate.OpenPdf();

                //按包生成报价汇总表
                DataTable dtOut = ds.Tables["投标报价汇总表"].DefaultView.ToTable(true, new string[] { "BookMarkName" });
                // dtOut holds the distinct BookMarkName values of 投标报价汇总表 in first-seen order;
                // each one becomes a chapter with a summary section followed by one section per
                // priced item.
                foreach (DataRow dr in dtOut.Rows)
                {
                    globalCache.chap = pdfGenerate.CreateChapter(dr["BookMarkName"].ToString());
                    globalCache.chap.BookmarkTitle = dr["BookMarkName"].ToString();
                    // The section title and the first paragraph both read 投标报价汇总表; the font
                    // changes after that paragraph, so the package name and the repeated title use
                    // 宋体 14 with style 1.
                    Section secHZ = pdfGenerate.CreateSection("投标报价汇总表", 0, globalCache.chap);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标报价汇总表"), secHZ);
                    pdfGenerate.SetFont("宋体", 14, 1);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, dr["BookMarkName"].ToString()), secHZ);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标报价汇总表"), secHZ);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, " "), secHZ);

                    // Filtering a copy leaves the DataSet's own default view untouched; dv serves
                    // both as the summary table's rows and as the list of item sections rendered
                    // below.
                    DataView dv = ds.Tables["投标报价汇总表"].Copy().DefaultView;
                    dv.RowFilter = "BookMarkName='" + dr["BookMarkName"].ToString() + "'";
                    PdfPTable TabHZ = CreateHZTable(pdfGenerate, dv);
                    pdfGenerate.AddInSection(TabHZ, secHZ);

                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, " "), secHZ);

                    pdfGenerate.NewSectionPage(secHZ);


                    // Walks this package's summary rows in view order and renders one itemized
                    // section per Content value.
                    foreach (DataRowView drv in dv)
                    {
                        // Rows from the first 税费 onward get no section of their own and appear
                        // only in the summary: with Content values A, 税费, B, only A gets a
                        // section.
                        if (drv["Content"].ToString() == "税费")
                        {
                            break;
                        }
                        //2定义节
                        secHZ = pdfGenerate.CreateSection(drv["Content"].ToString(), 0, globalCache.chap);
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, drv["Content"].ToString()), secHZ);
                        pdfGenerate.SetFont("宋体", 14, 1);
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, drv["Content"].ToString()), secHZ);
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, " "), secHZ);
                        string strContent = drv["Content"].ToString();
                        DataView dvbt = new DataView();
                        // Only the three goods tables have a companion table named Content + "头"
                        // whose rows give the column titles; for any other Content, dvbt stays an
                        // empty DataView, which the itemized builder's else branch never reads.
                        if (strContent == "货物分项报价表" || strContent == "主要部件分项报价表" || strContent == "专用仪器仪表及工具分项报价表")
                        {
                            // The 专用仪器仪表及工具 table borrows the 主要部件分项报价表头 header rows; the data
                            // table and the chart name passed on still use the original Content.
                            if (strContent == "专用仪器仪表及工具分项报价表") strContent = "主要部件分项报价表";
                            dvbt = ds.Tables[strContent + "头"].Copy().DefaultView;
                            dvbt.RowFilter = "BookMarkName='" + dr["BookMarkName"].ToString() + "'";
                        }
                        // Each Content value before 税费 must name a table in ds: the indexer
                        // returns null for an unknown name, and Copy then throws
                        // NullReferenceException.
                        DataView dvbj = ds.Tables[drv["Content"].ToString()].Copy().DefaultView;
                        dvbj.RowFilter = "BookMarkName='" + dr["BookMarkName"].ToString() + "'";
                        PdfPTable TabBJ = CreateHZTable(pdfGenerate, dvbj, dvbt, drv["Content"].ToString());
                        pdfGenerate.AddInSection(TabBJ, secHZ);

                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, " "), secHZ);

                        pdfGenerate.NewSectionPage(secHZ);

                    }
                    // The chapter is added only once all its sections are built, and NewPage
                    // starts the next package on a new page.
                    pdfGenerate.AddInChapter(globalCache.chap, true);
                    pdfGenerate.NewPage();
                }

            }
            catch (iTextSharp.text.DocumentException ex)
            {
                throw ex;
            }
            finally
            {
                // DoEvents lets pending Windows Forms messages run before the final progress call;
                // because this is the finally block, "全部完成" is reported even when generation
                // threw.
                System.Windows.Forms.Application.DoEvents();
                ShowLbl(100, "全部完成", "");
                pdfGenerate.ClosePdf();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// 生成框架投标文件结构性能响应
        /// </summary>
        /// <param name="FileType">标书类型</param>
        /// <param name="xmlPath">标书Xml</param>
        /// <param name="outPDFPath">投标文件PDF</param>
        /// <param name="smPDFPath">说明函PDF</param>
        /// <param name="CoverPDFPath">投标文件封面PDF</param>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public void StartNJHWJGXN(string FileType, string xmlPath, string outPDFPath,
                   string smPDFPath, string CoverPDFPath, Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            System.IO.FileStream fs = null;
            DataSet ds = new DataSet();
            ds.ReadXml(xmlPath);
            try
            {

                pdfGenerate.Pdfwriter = pdfGenerate.NewDocumentFor416(globalCache.strPath, out fs);
                if (pdfGenerate.Pdfwriter == null) throw new Exception("创建PDF出错");

                pdfGenerate.OpenPdf();


                // One chapter per distinct BookMarkName in 主要部件结构性能响应表, in first-seen order.
                DataTable dtOut = ds.Tables["主要部件结构性能响应表"].DefaultView.ToTable(true, new string[] { "BookMarkName" });
                foreach (DataRow dr in dtOut.Rows)
                {
                    globalCache.chap = pdfGenerate.CreateChapter(dr["BookMarkName"].ToString());
                    globalCache.chap.BookmarkTitle = dr["BookMarkName"].ToString();
                    Section secJGXN = pdfGenerate.CreateSection("主要部件结构性能响应表", 0, globalCache.chap);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主要部件结构性能响应表"), secJGXN);
                    pdfGenerate.SetFont("宋体", 14, 1);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, dr["BookMarkName"].ToString()), secJGXN);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主要部件结构性能响应表"), secJGXN);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, " "), secJGXN);
                    DataView dv = ds.Tables["主要部件结构性能响应表"].Copy().DefaultView;
                    dv.RowFilter = "BookMarkName='" + dr["BookMarkName"].ToString() + "'";
                    // Rows are ordered by px ascending, and CreateJGXNTable keeps that order
                    // because it reads through this view.
                    dv.Sort = "px asc";
                    bool IsGgxh = true;
                    bool IsNeedZYCS = true;


                    // String.Contains checks whether the package name occurs anywhere in the
                    // semicolon-joined list, so whole entries such as 自动扶梯 match, as do substrings
                    // of them; matching packages get their second column titled 结构型式.
                    if ("垂直电梯类;自动扶梯;自动人行道类".Contains(dr["BookMarkName"].ToString()))
                    {
                        IsGgxh = false;
                    }
                    // Packages matched by this second list get a table without the 主要参数 column.
                    if ("多联式空调（热泵）机组;风冷热泵冷(热)水机组;水冷冷水机组".Contains(dr["BookMarkName"].ToString()))
                    {
                        IsNeedZYCS = false;
                    }

                    PdfPTable TabJGXN = CreateJGXNTable(pdfGenerate, dv, IsGgxh, IsNeedZYCS);
                    pdfGenerate.AddInSection(TabJGXN, secJGXN);

                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, " "), secJGXN);

                    pdfGenerate.NewSectionPage(secJGXN);
                    pdfGenerate.AddInChapter(globalCache.chap, true);
                    pdfGenerate.NewPage();

                }

            }
            catch (iTextSharp.text.DocumentException ex)
            {
                throw ex;
            }
            finally
            {
                System.Windows.Forms.Application.DoEvents();
                ShowLbl(100, "全部完成", "");
                pdfGenerate.ClosePdf();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// 生成框架投标文件技术商务及其他要求
        /// </summary>
        /// <param name="FileType">标书类型</param>
        /// <param name="xmlPath">标书Xml</param>
        /// <param name="outPDFPath">投标文件PDF</param>
        /// <param name="smPDFPath">说明函PDF</param>
        /// <param name="CoverPDFPath">投标文件封面PDF</param>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public void StartNJHWJSCS(string FileType, string xmlPath, string outPDFPath,
                   string smPDFPath, string CoverPDFPath, Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            System.IO.FileStream fs = null;
            DataSet ds = new DataSet();
            ds.ReadXml(xmlPath);
            try
            {

                pdfGenerate.Pdfwriter = pdfGenerate.NewDocumentFor416(globalCache.strPath, out fs);
                if (pdfGenerate.Pdfwriter == null) throw new Exception("创建PDF出错");

                pdfGenerate.OpenPdf();


                //按包生成技术性能参数表
                if (ds.Tables.Contains("技术性能参数表"))
                {
                    // The table's own DefaultView is used, so the RowFilter values set below stay
                    // on ds's table; dtOut is taken before any filter is set, so it lists every
                    // package.
                    DataView dvOut = ds.Tables["技术性能参数表"].DefaultView;
                    DataTable dtOut = dvOut.ToTable(true, new string[] { "BookMarkName" });
                    foreach (DataRow dr in dtOut.Rows)
                    {
                        globalCache.chap = pdfGenerate.CreateChapter(dr["BookMarkName"].ToString());
                        globalCache.chap.BookmarkTitle = dr["BookMarkName"].ToString();
                        Section secJSCS = pdfGenerate.CreateSection("技术性能参数表", 0, globalCache.chap);
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "技术性能参数表"), secJSCS);
                        pdfGenerate.SetFont("宋体", 14, 1);
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, dr["BookMarkName"].ToString()), secJSCS);
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "技术性能参数表"), secJSCS);
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, " "), secJSCS);

                        // Narrows the view to this package; dtPM then takes its distinct
                        // DanWeiGcName values, and each one becomes a 品目号 subheading followed by
                        // its own table.
                        dvOut.RowFilter = "BookMarkName='" + dr["BookMarkName"].ToString() + "'";
                        DataTable dtPM = dvOut.ToTable(true, new string[] { "DanWeiGcName" });
                        foreach (DataRow drpm in dtPM.Rows)
                        {
                            pdfGenerate.SetFont("宋体", 14, 1);
                            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "品目号：" + drpm["DanWeiGcName"].ToString()), secJSCS);
                            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, " "), secJSCS);
                            // Re-filters the same view to one package and one item, replacing the
                            // package filter, which dtPM no longer needs.
                            dvOut.RowFilter = "BookMarkName='" + dr["BookMarkName"].ToString() + "' and  DanWeiGcName='" + drpm["DanWeiGcName"].ToString() + "' ";
                            // CreateJSXNTable copies the filtered rows with ToTable, so the view
                            // can be re-filtered on the next pass.
                            PdfPTable TabJSXN = CreateJSXNTable(pdfGenerate, dvOut);
                            pdfGenerate.AddInSection(TabJSXN, secJSCS);

                            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, " "), secJSCS);

                            pdfGenerate.NewSectionPage(secJSCS);

                        }
                        pdfGenerate.AddInChapter(globalCache.chap, true);
                        pdfGenerate.NewPage();

                    }
                }


                //按包生成技术参数响应表
                if (ds.Tables.Contains("技术参数响应表"))
                {
                    // Same package-then-item layout as above, applied to the 技术参数响应表 table.
                    DataView dvOut = ds.Tables["技术参数响应表"].DefaultView;
                    DataTable dtOut = dvOut.ToTable(true, new string[] { "BookMarkName" });
                    foreach (DataRow dr in dtOut.Rows)
                    {

                        globalCache.chap = pdfGenerate.CreateChapter(dr["BookMarkName"].ToString());
                        globalCache.chap.BookmarkTitle = dr["BookMarkName"].ToString();
                        Section secJSCS = pdfGenerate.CreateSection("技术参数响应表", 0, globalCache.chap);
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "技术参数响应表"), secJSCS);
                        pdfGenerate.SetFont("宋体", 14, 1);
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, dr["BookMarkName"].ToString()), secJSCS);
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "技术参数响应表"), secJSCS);
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, " "), secJSCS);

                        // The three lift categories and 控制部分 keep every row; other packages drop
                        // rows whose FourthCol is 功能要求, both when listing items and when building
                        // each item's table. These tests use exact equality, unlike the Contains
                        // checks in StartNJHWJGXN.
                        if (dr["BookMarkName"].ToString() == "垂直电梯类" || dr["BookMarkName"].ToString() == "自动扶梯" || dr["BookMarkName"].ToString() == "自动人行道类" || dr["BookMarkName"].ToString() == "控制部分")
                        {
                            dvOut.RowFilter = "BookMarkName='" + dr["BookMarkName"].ToString() + "'";
                        }
                        else
                        {
                            dvOut.RowFilter = "BookMarkName='" + dr["BookMarkName"].ToString() + "' and FourthCol<>'功能要求'";
                        }
                        DataTable dtPM = dvOut.ToTable(true, new string[] { "DanWeiGcName" });
                        foreach (DataRow drpm in dtPM.Rows)
                        {
                            pdfGenerate.SetFont("宋体", 14, 1);
                            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "品目号：" + drpm["DanWeiGcName"].ToString()), secJSCS);
                            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, " "), secJSCS);
                            if (dr["BookMarkName"].ToString() == "垂直电梯类" || dr["BookMarkName"].ToString() == "自动扶梯" || dr["BookMarkName"].ToString() == "自动人行道类" || dr["BookMarkName"].ToString() == "控制部分")
                            {
                                dvOut.RowFilter = "BookMarkName='" + dr["BookMarkName"].ToString() + "' and  DanWeiGcName='" + drpm["DanWeiGcName"].ToString() + "' ";
                            }
                            else
                            {
                                dvOut.RowFilter = "BookMarkName='" + dr["BookMarkName"].ToString() + "' and  DanWeiGcName='" + drpm["DanWeiGcName"].ToString() + "' and FourthCol<>'功能要求'";
                            }
                            // CreateJSCSTable sets Sort to px ascending on this same view, so from
                            // then on the item lists taken for later packages follow px order
                            // instead of table order.
                            PdfPTable TabJSCS = CreateJSCSTable(pdfGenerate, dvOut);
                            pdfGenerate.AddInSection(TabJSCS, secJSCS);

                            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, " "), secJSCS);

                            pdfGenerate.NewSectionPage(secJSCS);


                        }


                        pdfGenerate.AddInChapter(globalCache.chap, true);
                        pdfGenerate.NewPage();
                    }
                }

            }
            catch (iTextSharp.text.DocumentException ex)
            {
                throw ex;
            }
            finally
            {
                System.Windows.Forms.Application.DoEvents();
                ShowLbl(100, "全部完成", "");
                pdfGenerate.ClosePdf();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// 生成技术参数响应表
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        public static PdfPTable CreateJSCSTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, DataView dv)
        {
            // The sort is set on the caller's view itself, and after sorting, the row with the
            // smallest px supplies tmpStr.
            dv.Sort = "px asc";
            string tmpStr = "";
            if (dv.Count > 0) tmpStr = dv[0]["BookMarkName"].ToString();
            // ToTable(false, …) copies the filtered, sorted rows with the columns reordered:
            // indexes 0–3 are the hierarchy levels from FourthCol down to FirstCol, 4 is
            // CanShuNumber, and 5 and 6 are FifthCol and SixthCol. The index loops below rely on
            // this order.
            dv = dv.ToTable(false, new string[] { "FourthCol", "ThirdCol", "SecondCol", "FirstCol", "CanShuNumber", "FifthCol", "SixthCol" }).DefaultView;
            // Nums counts the non-empty hierarchy columns of the first row only: a first row of
            // ("A","B","","C") gives Nums 3 and a table of 3 + 3 = 6 equal-width columns. An empty
            // view throws here on dv[0].
            int Nums = 4;
            for (int j = 0; j < 4; j++)
            {
                if (string.IsNullOrEmpty(dv[0][j].ToString())) Nums--;
            }


            pdfGenerate.SetFont("宋体", 9);
            float[] width = new float[Nums + 3];
            for (int j = 0; j < (Nums + 3); j++)
            {
                width[j] = 3;
            }

            PdfPTable tbquad = pdfGenerate.CreatePDFTable(Nums + 3, width);
            // The 技术参数及要求 header spans Nums columns across the hierarchy part.
            pdfGenerate.AddToCell2("技术参数及要求", 0, 0, 1, Nums, 1);
            pdfGenerate.AddToCell2("招标要求", 0, 1, 1, 1, 1);
            pdfGenerate.AddToCell2("投标响应", 0, 2, 1, 1, 1);
            // The last header reads 正（负）偏离值 when the package is 控制部分 or maps through GetLb to the
            // multi-split air-conditioner group, and 备注 otherwise; e.g. 新风机组室内机 maps to that
            // group.
            if (GetLb(tmpStr) != "多联式空调（热泵）机组" && tmpStr != "控制部分") pdfGenerate.AddToCell2("备注", 0, 2, 1, 1, 1);
            else pdfGenerate.AddToCell2("正（负）偏离值", 0, 2, 1, 1, 1);
            int ii = 0;
            for (ii = 0; ii < dv.Count; ii++)
            {
                int j = 0;
                string rowValue;
                // Each hierarchy column is skipped when empty, emitted as a cell spanning n rows
                // and m columns, or suppressed when n or m is 0 because an earlier cell's span
                // already covers it.
                while (j < 4)
                {
                    int n = 1;
                    int m = 1;
                    rowValue = dv[ii][j].ToString();
                    if (string.IsNullOrEmpty(rowValue))
                    {
                        j++;
                        continue;
                    }
                    // Vertical span: n counts the consecutive following rows that repeat rowValue
                    // in column j, and becomes 0 when the row above already holds it. Only column
                    // j is compared. Column-0 values "X","X","Y" give n = 2 for row 0, 0 for row 1
                    // and 1 for row 2.
                    if (dv.Count > 1)
                    {
                        for (int k = ii + 1; k <= dv.Count; k++)
                        {
                            // The first row has no row above, so it only counts matches below,
                            // until the first different value or the end of the view.
                            if (ii == 0 && (k != dv.Count))
                            {
                                string otherRow = dv[k][j].ToString();
                                if (!rowValue.Equals(otherRow))
                                {
                                    break;
                                }
                                else
                                {
                                    n++;
                                }
                            }
                            else if (ii == dv.Count - 1)
                            {
                                // The last row has nothing below it, so it is either covered by
                                // the span above (n = 0) or stands alone (n = 1).
                                string otherRow = dv[ii - 1][j].ToString();
                                if (rowValue.Equals(otherRow))
                                {
                                    n = 0;
                                    break;
                                }
                                else
                                {
                                    n = 1;
                                    break;
                                }

                            }
                            else if (k == dv.Count)
                            {
                                break;
                            }
                            else
                            {
                                // A middle row whose row above holds the same value is covered (n
                                // = 0); otherwise matches below are counted, and the k == Count
                                // branch ends the count after the last row.
                                string otherRow = dv[ii - 1][j].ToString();
                                if (rowValue.Equals(otherRow))
                                {
                                    n = 0;
                                    break;
                                }
                                otherRow = dv[k][j].ToString();
                                if (!rowValue.Equals(otherRow))
                                {
                                    break;
                                }
                                else
                                {
                                    n++;
                                }
                            }
                        }
                    }

                    // Horizontal span: m counts the following columns of the same row that repeat
                    // rowValue, and becomes 0 when the column to the left already holds it. A row
                    // ("P","Q","Q","R") gives m = 1 at column 0, 2 at column 1, 0 at column 2 and
                    // 1 at column 3.
                    for (int k = j + 1; k <= 4; k++)
                    {
                        // Column 0 has no left neighbour and compares columns 1 through 4 in turn.
                        if (j == 0)
                        {
                            string otherRow = dv[ii][k].ToString();
                            if (!rowValue.Equals(otherRow))
                            {
                                break;
                            }
                            else
                            {
                                m++;
                            }
                        }
                        else if (j == 3)
                        {
                            // Column 3 is the last hierarchy column: it never spans to the right
                            // and only checks whether column 2 already covers it.
                            string otherRow = dv[ii][j - 1].ToString();
                            if (rowValue.Equals(otherRow))
                            {
                                m = 0;
                                break;
                            }
                            else
                            {
                                m = 1;
                            }
                            break;
                        }
                        else
                        {
                            string otherRow = dv[ii][j - 1].ToString();
                            if (rowValue.Equals(otherRow))
                            {
                                m = 0;
                                break;
                            }
                            otherRow = dv[ii][k].ToString();
                            // Columns 1 and 2 stop counting when they reach index 4, so their
                            // spans stay inside the hierarchy columns.
                            if (!rowValue.Equals(otherRow) || k == 4)
                            {
                                break;
                            }
                            else
                            {
                                m++;
                            }
                        }
                    }
                    // A 功能要求 value is never merged downward: n is reset to 1 even when the row
                    // above holds the same value, so the value is printed on every row.
                    if (rowValue == "功能要求")
                    {
                        n = 1;
                    }
                    // Row index ii + 1 skips the header row at index 0.
                    if (m != 0 && n != 0 && !string.IsNullOrEmpty(rowValue))
                    {
                        pdfGenerate.AddToCell2(rowValue, ii + 1, j, n, m, 1, 1);
                    }
                    j++;
                }
                // add 主要参数                    
                for (j = 4; j < 7; j++)
                {
                    // Columns 4 to 6 are always written as single cells at fixed indexes, with
                    // CanShuNumber shortened by GetString.
                    rowValue = dv[ii][j].ToString();
                    if (j == 4) rowValue = GetString(dv[ii][j].ToString());
                    pdfGenerate.AddToCell2(rowValue, ii + 1, j, 1, 1, 1, 1);
                }
            }
            return tbquad;

        }

        /// <summary>
        /// Returns 多联式空调（热泵）机组 for any name that String.Contains finds in the semicolon-joined
        /// list, including a substring of an entry, and returns every other name unchanged.
        /// </summary>
        public static string GetLb(string lbName)
        {
            if ("多联式空调室内机;多联式空调室外机;新风机组室内机;新风机组室外机;全热交换器".Contains(lbName))
                lbName = "多联式空调（热泵）机组";
            return lbName;
        }

        /// <summary>
        /// 生成技术性能参数表
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        public static PdfPTable CreateJSXNTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, DataView dv)
        {
            // Uses the same column layout as CreateJSCSTable minus CanShuNumber and SixthCol:
            // indexes 0–3 are the hierarchy levels and 4 is FifthCol. No sort is applied, so rows
            // keep the caller's view order.
            dv = dv.ToTable(false, new string[] { "FourthCol", "ThirdCol", "SecondCol", "FirstCol", "FifthCol" }).DefaultView;
            // As in CreateJSCSTable, Nums comes from the first row's non-empty hierarchy columns
            // and the table gets Nums + 1 columns; an empty view throws on dv[0].
            int Nums = 4;
            for (int j = 0; j < 4; j++)
            {
                if (string.IsNullOrEmpty(dv[0][j].ToString())) Nums--;
            }


            pdfGenerate.SetFont("宋体", 9);
            float[] width = new float[Nums + 1];
            for (int j = 0; j < (Nums + 1); j++)
            {
                width[j] = 3;
            }

            PdfPTable tbquad = pdfGenerate.CreatePDFTable(Nums + 1, width);

            pdfGenerate.AddToCell2("技术参数及要求", 0, 0, 1, Nums, 1);
            pdfGenerate.AddToCell2("技术、性能、参数", 0, 1, 1, 1, 1);
            for (int ii = 0; ii < dv.Count; ii++)
            {
                for (int j = 0; j < 4; j++)
                {
                    int n = 1;
                    int m = 1;
                    string rowValue = dv[ii][j].ToString();
                    if (string.IsNullOrEmpty(rowValue))
                    {
                        continue;
                    }
                    // Same vertical-span rules as CreateJSCSTable, but a one-row view is handled
                    // inside the loop: k starts at 1, which equals Count, so the k == Count branch
                    // leaves n at 1.
                    for (int k = ii + 1; k <= dv.Count; k++)
                    {
                        if (ii == 0 && k < dv.Count)
                        {
                            string otherRow = dv[k][j].ToString();
                            if (!rowValue.Equals(otherRow))
                            {
                                break;
                            }
                            else
                            {
                                n++;
                            }
                        }
                        else if (ii > 0 && ii == dv.Count - 1)
                        {
                            // The ii > 0 test keeps a single row, which is both first and last,
                            // away from the dv[ii - 1] read.
                            string otherRow = dv[ii - 1][j].ToString();
                            if (rowValue.Equals(otherRow))
                            {
                                n = 0;
                                break;
                            }
                            else
                            {
                                n = 1;
                                break;
                            }

                        }
                        else if (k == dv.Count)
                        {
                            break;
                        }
                        else
                        {
                            string otherRow = dv[ii - 1][j].ToString();
                            if (rowValue.Equals(otherRow))
                            {
                                n = 0;
                                break;
                            }
                            otherRow = dv[k][j].ToString();
                            if (!rowValue.Equals(otherRow))
                            {
                                break;
                            }
                            else
                            {
                                n++;
                            }
                        }
                    }

                    // Same horizontal-span rules, except that columns 1 and 2 can also extend into
                    // FifthCol at index 4, since no stop at k == 4 is applied here.
                    for (int k = j + 1; k <= 4; k++)
                    {
                        if (j == 0)
                        {
                            string otherRow = dv[ii][k].ToString();
                            if (!rowValue.Equals(otherRow))
                            {
                                break;
                            }
                            else
                            {
                                m++;
                            }
                        }
                        else if (j == 3)
                        {
                            string otherRow = dv[ii][j - 1].ToString();
                            if (rowValue.Equals(otherRow))
                            {
                                m = 0;
                                break;
                            }
                            else
                            {
                                m = 1;
                            }

                            break;
                        }
                        else
                        {
                            string otherRow = dv[ii][j - 1].ToString();
                            if (rowValue.Equals(otherRow))
                            {
                                m = 0;
                                break;
                            }
                            otherRow = dv[ii][k].ToString();
                            if (!rowValue.Equals(otherRow))
                            {
                                break;
                            }
                            else
                            {
                                m++;
                            }
                        }
                    }
                    // There is no 功能要求 exception here; a covered cell is simply not written.
                    if (m != 0 && n != 0 && !string.IsNullOrEmpty(rowValue))
                    {
                        pdfGenerate.AddToCell2(rowValue, ii + 1, j, n, m, 1, 1);
                    }

                }
                // FifthCol is always written as a single cell at index 4.
                pdfGenerate.AddToCell2(dv[ii][4].ToString(), ii + 1, 4, 1, 1, 1, 1);
            }
            return tbquad;


        }

        /// <summary>
        /// 生成报价汇总表
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        public static PdfPTable CreateHZTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, DataView dv)
        {

            // Four fixed columns, the first narrower (2 against 3); rows are numbered from 1 in
            // view order, followed by the Content, Price and BeiZhu values, which the view must
            // supply as columns.
            pdfGenerate.SetFont("宋体", 9);
            float[] width1 = new float[] { 2, 3, 3, 3 };
            PdfPTable tbHZ = pdfGenerate.CreatePDFTable(4, width1);
            pdfGenerate.AddToCell2("序号", 0, 0, 1, 1, 1);
            pdfGenerate.AddToCell2("内容", 0, 1, 1, 1, 1);
            pdfGenerate.AddToCell2("价格（人民币万元）", 0, 2, 1, 1, 1);
            pdfGenerate.AddToCell2("备注", 0, 2, 1, 1, 1);

            for (int ii = 0; ii < dv.Count; ii++)
            {
                pdfGenerate.AddToCell2((ii + 1).ToString(), ii + 1, 0, 1, 1, 1, 1);
                pdfGenerate.AddToCell2(dv[ii]["Content"].ToString(), ii + 1, 1, 1, 1, 1, 1);
                pdfGenerate.AddToCell2(dv[ii]["Price"].ToString(), ii + 1, 2, 1, 1, 1, 1);
                pdfGenerate.AddToCell2(dv[ii]["BeiZhu"].ToString(), ii + 1, 3, 1, 1, 1, 1);
            }


            return tbHZ;
        }

        /// <summary>
        /// 生成分项报价表
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        public static PdfPTable CreateHZTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, DataView dv, DataView dvbt, string CharptName)
        {


            // The three goods tables store one CanShuData value per row, and this branch regroups
            // those values into a grid whose column titles come from dvbt; any other table is
            // printed column by column as stored.
            if (CharptName == "货物分项报价表" || CharptName == "主要部件分项报价表" || CharptName == "专用仪器仪表及工具分项报价表")
            {
                float[] width1 = new float[dvbt.Count];
                for (int i = 0; i < dvbt.Count; i++)
                {
                    width1[i] = 3;
                }
                DataTable dttmp = new DataTable();
                // Adds one column per header row, titled by its FirstRow value in header order;
                // Columns.Add throws DuplicateNameException if two header rows share a title.
                foreach (DataRowView drv in dvbt)
                {

                    dttmp.Columns.Add(drv["FirstRow"].ToString());
                }
                // Each grid row takes the next Columns.Count values, so value i * Columns.Count +
                // ii goes to row i, column ii. With 3 header rows and 7 values this gives 7 / 3 =
                // 2 rows, and the seventh value is not shown; an empty dvbt makes the divisor 0
                // and throws DivideByZeroException.
                for (int i = 0; i < dv.Count / dttmp.Columns.Count; i++)
                {
                    string[] str = new string[dttmp.Columns.Count];
                    for (int ii = 0; ii < dttmp.Columns.Count; ii++)
                    {
                        str[ii] = dv[i * dttmp.Columns.Count + ii]["CanShuData"].ToString();
                    }
                    AddDataRow(dttmp, str);
                }
                PdfPTable tbquad = pdfGenerate.CreatePDFTable(dttmp.Columns.Count, width1);

                pdfGenerate.SetFont("宋体", 9);
                for (int j = 0; j < dttmp.Columns.Count; j++)
                {

                    pdfGenerate.AddToCell2(dttmp.Columns[j].ColumnName, 0, j, 1, 1, 1, 1);
                }
                for (int ii = 0; ii < dttmp.Rows.Count; ii++)
                {
                    // Column 0 gets the running row number instead of the stored value, so stored
                    // data appears only from column 1 on.
                    pdfGenerate.AddToCell2((ii + 1).ToString(), ii + 1, 0, 1, 1, 1, 1);
                    for (int j = 1; j < dttmp.Columns.Count; j++)
                    {
                        pdfGenerate.AddToCell2(dttmp.Rows[ii][j].ToString(), ii + 1, j, 1, 1, 1, 1);

                    }
                }
                return tbquad;
            }
            else
            {
                // Every column of the underlying table except the last becomes a PDF column titled
                // by its column name, so a five-column table gives four PDF columns.
                float[] width1 = new float[dv.Table.Columns.Count - 1];
                for (int i = 0; i < dv.Table.Columns.Count - 1; i++)
                {
                    width1[i] = 3;
                }
                PdfPTable tbquad = pdfGenerate.CreatePDFTable(dv.Table.Columns.Count - 1, width1);

                pdfGenerate.SetFont("宋体", 9);
                for (int j = 0; j < dv.Table.Columns.Count - 1; j++)
                {

                    pdfGenerate.AddToCell2(dv.Table.Columns[j].ColumnName, 0, j, 1, 1, 1, 1);
                }
                // Only the filtered rows are printed, through dv[ii], and column 0 again shows the
                // running number.
                for (int ii = 0; ii < dv.Count; ii++)
                {
                    pdfGenerate.AddToCell2((ii + 1).ToString(), ii + 1, 0, 1, 1, 1, 1);
                    for (int j = 1; j < dv.Table.Columns.Count - 1; j++)
                    {
                        pdfGenerate.AddToCell2(dv[ii][j].ToString(), ii + 1, j, 1, 1, 1, 1);

                    }
                }
                return tbquad;
            }
        }

        /// <summary>
        /// 生成主要部件结构性能表
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        public static PdfPTable CreateJGXNTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, DataView dv, bool IsGgxh, bool IsNeedZYCS)
        {
            pdfGenerate.SetFont("宋体", 9);
            PdfPTable tbquad;
            // Without 主要参数, the view's rows are copied (ToTable keeps its filter and px order) and
            // that column is removed, leaving four; the table must contain a 主要参数 column, or
            // Remove throws ArgumentException.
            if (!IsNeedZYCS)
            {
                DataTable dtTmp = dv.ToTable();
                dtTmp.Columns.Remove("主要参数");
                dv = dtTmp.DefaultView;
                float[] width1 = new float[4];
                for (int ii = 0; ii < 4; ii++)
                {
                    width1[ii] = 3;
                }
                tbquad = pdfGenerate.CreatePDFTable(4, width1);

                pdfGenerate.SetFont("宋体", 9);
                for (int j = 0; j < 4; j++)
                {
                    string strTmp = dv.Table.Columns[j].ColumnName;
                    // Header titles are the table's own column names in order, except that for
                    // lift-type packages the second becomes 结构型式.
                    if (!IsGgxh && j == 1) strTmp = "结构型式";
                    pdfGenerate.AddToCell2(strTmp, 0, j, 1, 1, 1, 1);
                }
                for (int ii = 0; ii < dv.Count; ii++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        pdfGenerate.AddToCell2(dv[ii][j].ToString(), ii + 1, j, 1, 1, 1, 1);
                    }
                }
            }
            else
            {
                // With 主要参数 kept, the first five columns of the view's table are printed.
                float[] width1 = new float[5];
                for (int ii = 0; ii < 5; ii++)
                {
                    width1[ii] = 3;
                }

                tbquad = pdfGenerate.CreatePDFTable(5, width1);

                pdfGenerate.SetFont("宋体", 9);
                for (int j = 0; j < 5; j++)
                {
                    string strTmp = dv.Table.Columns[j].ColumnName;
                    if (!IsGgxh && j == 1) strTmp = "结构型式";
                    if (!IsNeedZYCS && j == 3) strTmp = "";
                    pdfGenerate.AddToCell2(strTmp, 0, j, 1, 1, 1, 1);
                }
                for (int ii = 0; ii < dv.Count; ii++)
                {
                    for (int j = 0; j < 5; j++)
                    {
                        pdfGenerate.AddToCell2(dv[ii][j].ToString(), ii + 1, j, 1, 1, 1, 1);
                    }
                }
            }

            return tbquad;
        }

        /// <summary>
        /// 添加行
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="valus"></param>
        private static void AddDataRow(DataTable dt, string[] valus)
        {
            // ItemArray fills the columns in order, and an array longer than the column count
            // throws ArgumentException; the only caller passes exactly one value per column.
            DataRow row = dt.NewRow();
            row.ItemArray = valus;
            dt.Rows.Add(row);

        }

        private static string GetString(string value)
        {
            // Values up to 200 characters come back unchanged; longer ones are cut to their first
            // 200 characters with "...（详见招标文件正文）" appended, so a 250-character value becomes 200
            // characters plus that suffix.
            if (value.Length <= 200) return value;
            else
            {
                value = value.Substring(0, 200);
                return value + "...（详见招标文件正文）";
            }
        }

    }
}
