/*
 * Builds one watermarked PDF report through the PDFGenerate object it is handed, picking a layout
 * from a mode string and reporting progress through the creator passed to the constructor. Each
 * build creates the document at cache.strPath, adds the watermark, opens it, and inserts the
 * signature and overview PDFs. In the XML-driven paths it then loops over every DWGC unit node: it
 * loads that unit into the shared GlobalCache, creates a chapter, runs a fixed sequence of section
 * writers, and appends the chapter followed by a new page. The writers receive only the generator
 * and the cache, so the per-unit cache fields must be set before they run. A finally block closes
 * the PDF and the output stream on success and on failure.
 */
namespace PdfReports2
{
    /// <summary>
    /// Holds the progress sink and a cancellation flag, and drives the section writers for one
    /// export run.
    /// </summary>
    internal class PdfExportJob
    {
        /// <summary>
        /// Target of every ReportProgress call, so it must be non-null before any build method
        /// runs.
        /// </summary>
        private PdfWriterDialog.TELLANOCreate creator = null;
        private bool isCancelled = false;

        /// <summary>
        /// Takes the creator used for progress updates and the initial cancellation state, which is
        /// assigned through the property rather than the field.
        /// </summary>
        public PdfExportJob(PdfWriterDialog.TELLANOCreate creator, bool cancelled)
        {
            this.creator = creator;

            IsCancelled = cancelled;
        }

        public bool IsCancelled
        {
            get { return isCancelled; }
            set { isCancelled = value; }
        }

        /// <summary>
        /// Handles only the modes "单建" and "总分包"; any other mode returns without creating a file.
        /// The two modes mainly differ in which writer classes they call and in whether a cover
        /// page is written. The same generator and cache instances are carried through every step.
        /// </summary>
        public void BuildPdf(string mode, string attachmentPdf, string reservedPath, string overviewPdf, string signaturePdf, Alvorio.ZTB.Core.PDFGenerate generator, PdfWriterDialog.GlobalCache cache, string appendixPdf)
        {
            // The "单建" layout has two forms. If attachmentPdf is a PDF path, the output is only
            // concatenated PDFs. Otherwise the output is built from the project XML.
            if (mode == "单建") //工程概况
            {
                // Declared outside the try so that the finally block can close whatever stream
                // NewDocumentFor416 handed back, including when a later step throws.
                System.IO.FileStream fileStream = null;
                try 
                {  
                    // Creates the output document at cache.strPath and returns the underlying file
                    // stream through the out parameter.
                    generator.NewDocumentFor416(cache.strPath, out fileStream);
                    // A null writer means the document could not be created. Throwing here skips
                    // every write, but the finally block still runs ClosePdf.
                    if (generator.Pdfwriter == null)
                        throw new System.Exception("创建文档失败");

                    // The watermark is registered before OpenPdf, so it applies to pages produced
                    // after the document is opened.
                    generator.AddWaterMark(PdfWriterDialog.Properties.Resources.水印, false);

                    generator.OpenPdf();  //需要在NewDocument之后，ClosePdf之前

                    // The match is case-sensitive, so a path ending in ".PDF" takes the XML
                    // branch. In this branch the document is signature, then overview, then
                    // attachment, with progress at 30, 60 and 100.
                    if (attachmentPdf.EndsWith(".pdf"))
                    {
                        ReportProgress(30, "i5RDyVxz7i", "");
                        generator.InsertPDF(signaturePdf, "签章");
                        ReportProgress(60, "qcPPmmpV1i", "");
                        generator.InsertPDF(overviewPdf, "概况3份.pdf");
                        ReportProgress(100, "qcPPmmpV1i", "");
                        generator.InsertPDF(attachmentPdf, "注浆管");
                    }
                    else
                    {
                        // The XML is loaded only in this branch. The attachment branch never reads
                        // the cache's XML.
                        cache.InitXML(cache.strXml);

                        ReportProgress(60, "i5RDyVxz7i", "");
                        generator.InsertPDF(signaturePdf, "签章");
                        ReportProgress(100, "qcPPmmpV1i", "");
                        generator.InsertPDF(overviewPdf, "概况3份.pdf");

                        // Project-level GCXX element. It is cast to XmlElement so that its
                        // attributes can be read inside the unit loop.
                        System.Xml.XmlNode xnGcxx = cache.ReadNode("GCXX");
                        System.Xml.XmlElement elemGcxx = (System.Xml.XmlElement)xnGcxx;

                        System.Xml.XmlNodeList xnlDWGC = cache.ReadNodes("DWGC");  //获取所有单位工程结点
                        // One pass per unit-project node. Every writer inside the loop sees cache
                        // fields that were set for this unit only.
                        foreach (System.Xml.XmlElement xeDWGC in xnlDWGC)
                        {
                            // Replaces doc_temp with a standalone copy of the current unit's
                            // subtree. The writers below can then query this unit in isolation
                            // through the cache.
                            cache.doc_temp.LoadXml(xeDWGC.OuterXml);

                            cache.strDwgcBH = elemGcxx.GetAttribute("DWGC_BH");  //获取对应的单位工程编号

                            cache.strDwgcMC = xeDWGC.GetAttribute("DWGC_MC");  //获取对应的单位工程名称

                            // A new chapter is created for each unit and stored on the cache so
                            // the writers can reach it. Its bookmark is the unit's DWGCBH, the
                            // name, and a fixed suffix; for example, DWGCBH "01" and name "A" give
                            // "01 A 标段表".
                            cache.chap = generator.CreateChapter(xeDWGC.GetAttribute("DWGCBH"));
                            cache.chap.BookmarkTitle = xeDWGC.GetAttribute("DWGCBH") + " " + cache.strDwgcMC + " 标段表";

                            // Convert.ToInt32(3.0) is simply 3. The percent values passed in this
                            // sequence do not rise monotonically.
                            ReportProgress(System.Convert.ToInt32(3.0), cache.strDwgcMC, "单位工程概况");
                            Reporting.Pdf.BasicChapterWriter.WriteGcxmzjb(generator, cache);

                            // First pass: each BDB child is written on its own, wrapped in a
                            // one-element list because the writers take a list of nodes.
                            System.Xml.XmlNodeList xnlBDB = xeDWGC.SelectNodes("BDB");  //选择所有工程标段表结点
                            foreach (System.Xml.XmlNode xnBDB in xnlBDB)  //循环输出各种工程标段表（喷锚支护、深基坑降水、地下管线保护、地下管线开挖工程）
                            {
                                System.Xml.XmlElement xeBDB = (System.Xml.XmlElement)xnBDB;

                                System.Collections.Generic.List<System.Xml.XmlNode> xnsl = new System.Collections.Generic.List<System.Xml.XmlNode>();
                                xnsl.Add(xnBDB);

                                string BDBLX = xeBDB.GetAttribute("XH");
                                // XH "2" or "6" goes to ItemSectionWriter. Every other value goes
                                // to RegisterFormWriter, including an empty string when the
                                // attribute is missing. Each call passes the BDBLX attribute as
                                // the type and BDBMC as the name.
                                if (BDBLX == "2" || BDBLX == "6")
                                {
                                    ReportProgress(50, cache.strDwgcMC + " 登记表", "");
                                    PdfReports.ItemSectionWriter.WriteItemSection(generator, cache, xnsl, xeBDB.GetAttribute("BDBLX"), xeBDB.GetAttribute("BDBMC"));
                                }
                                else
                                {
                                    ReportProgress(50, cache.strDwgcMC + " 登记表", "");
                                    RegisterForms.RegisterFormWriter.WriteRegisterForm(generator, cache, xnsl, xeBDB.GetAttribute("BDBLX"), xeBDB.GetAttribute("BDBMC"));  //生成对应工程的工程标段信息登记表
                                }
                            }

                            // Second pass: for each XH value from 1 to 5, every BDB of this unit
                            // with that XH is collected in document order and written in one call
                            // under a fixed section name. For example, three BDBs with XH "4"
                            // produce one WriteRegisterForm call with a three-element list and the
                            // name "深基坑降水".
                            for (int ii = 1; ii <= 5; ii++)
                            {
                                System.Collections.Generic.List<System.Xml.XmlNode> xnsl = new System.Collections.Generic.List<System.Xml.XmlNode>();

                                // The BDB list is queried again for each XH value, so a unit with
                                // many BDB elements is scanned five times.
                                System.Xml.XmlNodeList xnlBDBAll = xeDWGC.SelectNodes("BDB");
                                foreach (System.Xml.XmlElement xe in xnlBDBAll)
                                {
                                    if (xe.GetAttribute("XH") == ii.ToString())
                                        xnsl.Add(xe);
                                }

                                // An XH value with no matching BDB elements produces no output and
                                // no progress update.
                                if (xnsl.Count > 0)
                                {
                                    System.Xml.XmlElement xe1 = (System.Xml.XmlElement)xnsl[0];

                                    string lx = xe1.GetAttribute("BDBLX");
                                    // Only the first group member's BDBLX is used for the whole
                                    // group. Text from "专项方案" onward is removed; for example,
                                    // "深基坑降水专项方案" becomes "深基坑降水". GetAttribute returns an empty
                                    // string for a missing attribute, which the first check lets
                                    // through unchanged.
                                    if (lx != "" && lx.Contains("专项方案"))
                                        lx = lx.Substring(0, lx.IndexOf("专项方案"));

                                    // Every element in the group has XH equal to ii, so reading it
                                    // from the first element selects the branch for the whole
                                    // group.
                                    string BDBNX = xe1.GetAttribute("XH");
                                    if (BDBNX == "3")
                                    {
                                        ReportProgress(50, cache.strDwgcMC + " 登记表", "");
                                        RegisterForms.RegisterFormWriter.WriteRegisterForm(generator, cache, xnsl, lx, "深基坑土方");
                                    }
                                    else if (BDBNX == "2")
                                    {
                                        ReportProgress(50, cache.strDwgcMC + " 登记表", "");
                                        PdfReports.ItemSectionWriter.WriteItemSection(generator, cache, xnsl, lx, "喷锚支护");
                                    }
                                    else if (BDBNX == "6")
                                    {
                                        ReportProgress(50, cache.strDwgcMC + " 登记表", "");
                                        PdfReports.ItemSectionWriter.WriteItemSection(generator, cache, xnsl, lx, "地下管线保护");
                                    }
                                    else if (BDBNX == "4")
                                    {
                                        ReportProgress(50, cache.strDwgcMC + " 登记表", "");
                                        RegisterForms.RegisterFormWriter.WriteRegisterForm(generator, cache, xnsl, lx, "深基坑降水");
                                    }
                                    else if (BDBNX == "5")
                                    {
                                        ReportProgress(50, cache.strDwgcMC + " 登记表", "");
                                        RegisterForms.RegisterFormWriter.WriteRegisterForm(generator, cache, xnsl, lx, "地下管线开挖");
                                    }
                                }
                            }

                            // The remaining per-unit sections run in a fixed order, and each one
                            // reads the cache state set at the top of the loop.
                            ReportProgress(System.Convert.ToInt32(36.0), cache.strDwgcMC, "专家论证（审查）登记表");
                            Reports.Cost.CostReportWriter.WriteCsxm1(generator, cache);

                            // Convert.ToInt32 rounds to the nearest integer, so 44.99999999999999
                            // is reported as 45.
                            ReportProgress(System.Convert.ToInt32(44.99999999999999), cache.strDwgcMC, "专家论证（审查）问题及修改清单");
                            Reports.Cost.Qtxm.WriteQtxm(generator, cache);

                            ReportProgress(System.Convert.ToInt32(54.0), cache.strDwgcMC, "监理协调会");
                            Reports.Cost.Lxgz.WriteJrg(generator, cache);

                            ReportProgress(System.Convert.ToInt32(24.0), cache.strDwgcMC, "专项方案编制清单");
                            Reports.Cost.WorkItemReportWriter.WriteFbfx(generator, cache);

                            // In this method the appendix PDF is inserted once per unit, inside
                            // the loop, whenever the path is non-empty.
                            if (appendixPdf != "")
                            {
                                ReportProgress(100, "iQcVcFPVwP", "");
                                generator.InsertPDF(appendixPdf, "iQcVcFPVwP");
                            }
                            ReportProgress(100, cache.strDwgcMC, "完");

                            // The chapter is added only after all of its writers have run. NewPage
                            // then starts the next unit on a fresh page.
                            generator.AddInChapter(cache.chap, true);
                            generator.NewPage();
                        }
                    }

                    // The final progress update is reached only when no step threw.
                    ReportProgress(100, "完", "");                   
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Runs whether the build succeeded or failed. The stream is closed only when
                    // NewDocumentFor416 assigned one.
                    generator.ClosePdf();
                    if (fileStream != null)
                        fileStream.Close();
                }
            }
            else if (mode == "总分包")
            {
                // Same stream ownership pattern as the "单建" branch: the finally block closes the
                // PDF and the stream.
                System.IO.FileStream fileStream = null;
                try
                {    
                    generator.NewDocumentFor416(cache.strPath, out fileStream);
                    if (generator.Pdfwriter == null)
                        throw new System.Exception("创建文档失败");

                    generator.AddWaterMark(PdfWriterDialog.Properties.Resources.水印, false);
                    generator.OpenPdf();  //需要在NewDocument之后，ClosePdf之前 

                    // This mode always builds from the XML. Unlike "单建", the attachmentPdf
                    // argument is not read here.
                    cache.InitXML(cache.strXml);

                    System.Xml.XmlNodeList xnlDWGC = cache.ReadNodes("DWGC");  //获取所有单位工程结点

                    // Every progress call in this block reports 100 with no increment, so a
                    // progress display jumps straight to full.
                    ReportProgress(100, "i5RDyVxz7i", "");
                    generator.InsertPDF(signaturePdf, "签章");
                    ReportProgress(100, "qcPPmmpV1i", "");
                    generator.InsertPDF(overviewPdf, "概况3份.pdf");

                    ReportProgress(100, "fORSzYZYpv", "");
                    // A cover page is written after the inserted PDFs and before the first unit
                    // chapter. The "单建" layout has no such step.
                    Reporting.Pdf.Zongjia.WriteCover(generator, cache);

                    System.Xml.XmlNode xnGcxx = cache.ReadNode("GCXX");
                    System.Xml.XmlElement elemGcxx = (System.Xml.XmlElement)xnGcxx;
                    //循环取出子节点
                    foreach (System.Xml.XmlElement xeDWGC in xnlDWGC)  //遍历所有单位工程结点
                    {
                        // Same per-unit cache setup as in "单建". doc_temp holds this unit's
                        // subtree, and the name is copied from DWGC_MC.
                        cache.doc_temp.LoadXml(xeDWGC.OuterXml);

                        cache.strDwgcBH = elemGcxx.GetAttribute("DWGC_BH");  //获取对应的单位工程编号

                        cache.strDwgcMC = xeDWGC.GetAttribute("DWGC_MC");  //获取对应的单位工程名称
                                       
                        cache.doc_temp.LoadXml(xeDWGC.OuterXml);

                        cache.chap = generator.CreateChapter(xeDWGC.GetAttribute("DWGCBH"));
                        cache.chap.BookmarkTitle = xeDWGC.GetAttribute("DWGCBH") + " " + cache.strDwgcMC + " 标段表";

                        ReportProgress(System.Convert.ToInt32(3.0), cache.strDwgcMC, "单位工程概况");
                        // This mode uses a different set of writer classes from "单建" for the same
                        // section titles.
                        Reporting.Pdf.tGcxmzjb.WriteGcxmzjb(generator, cache);

                        System.Xml.XmlNodeList xnlBDB = xeDWGC.SelectNodes("BDB");  //选择所有工程标段表结点
                        // One call per BDB element, with the same XH "2"/"6" split as the "单建"
                        // path but using the subcontract section and register writers.
                        foreach (System.Xml.XmlNode xn in xnlBDB)
                        {
                            System.Xml.XmlElement xe = (System.Xml.XmlElement)xn;

                            System.Collections.Generic.List<System.Xml.XmlNode> xnsl = new System.Collections.Generic.List<System.Xml.XmlNode>();
                            xnsl.Add(xn);

                            string lx = xe.GetAttribute("XH");
                            if (lx == "2" || lx == "6")
                            {
                                ReportProgress(50, cache.strDwgcMC + " 登记表", "");
                                SubcontractSections.SubcontractSectionWriter.WriteSubcontractSection(generator, cache, xnsl, xe.GetAttribute("BDBLX"), xe.GetAttribute("BDBMC"));
                            }
                            else
                            {
                                ReportProgress(50, cache.strDwgcMC + " 登记表", "");
                                SubcontractRegisters.SubcontractRegisterWriter.WriteSubcontractRegister(generator, cache, xnsl, xe.GetAttribute("BDBLX"), xe.GetAttribute("BDBMC"));
                            }
                        }

                        // Groups BDBs by XH from 1 to 5 exactly as in "单建", and uses the part of
                        // BDBLX before "专项方案" as the group type.
                        for (int ii = 1; ii <= 5; ii++)
                        {
                            System.Collections.Generic.List<System.Xml.XmlNode> xnsl = new System.Collections.Generic.List<System.Xml.XmlNode>();

                            System.Xml.XmlNodeList xnlBDBAll = xeDWGC.SelectNodes("BDB");
                            foreach (System.Xml.XmlElement xe in xnlBDBAll)
                            {
                                if (xe.GetAttribute("XH") == ii.ToString())
                                    xnsl.Add(xe);
                            }

                            if (xnsl.Count > 0)
                            {
                                System.Xml.XmlElement xe1 = (System.Xml.XmlElement)xnsl[0];

                                string lx = xe1.GetAttribute("BDBLX");
                                if (lx != "" && lx.Contains("专项方案"))
                                    lx = lx.Substring(0, lx.IndexOf("专项方案"));

                                string BDBNX = xe1.GetAttribute("XH");
                                if (BDBNX == "3")
                                {
                                    ReportProgress(50, cache.strDwgcMC + " 登记表", "");
                                    SubcontractRegisters.SubcontractRegisterWriter.WriteSubcontractRegister(generator, cache, xnsl, lx, "深基坑土方");
                                }
                                else if (BDBNX == "2")
                                {
                                    ReportProgress(50, cache.strDwgcMC + " 登记表", "");
                                    SubcontractSections.SubcontractSectionWriter.WriteSubcontractSection(generator, cache, xnsl, lx, "喷锚支护");
                                }
                                else if (BDBNX == "6")
                                {
                                    ReportProgress(50, cache.strDwgcMC + " 登记表", "");
                                    SubcontractSections.SubcontractSectionWriter.WriteSubcontractSection(generator, cache, xnsl, lx, "地下管线保护");
                                }
                                else if (BDBNX == "4")
                                {
                                    ReportProgress(50, cache.strDwgcMC + " 登记表", "");
                                    SubcontractRegisters.SubcontractRegisterWriter.WriteSubcontractRegister(generator, cache, xnsl, lx, "深基坑降水");
                                }
                                else if (BDBNX == "5")
                                {
                                    ReportProgress(50, cache.strDwgcMC + " 登记表", "");
                                    SubcontractRegisters.SubcontractRegisterWriter.WriteSubcontractRegister(generator, cache, xnsl, lx, "地下管线开挖");
                                }
                            }
                        }

                        // Section order after the grouped pass is fixed: register, issue list,
                        // coordination meeting, plan list, technical briefing, special-work
                        // briefing, then the crane supervision record.
                        ReportProgress(System.Convert.ToInt32(12.0), cache.strDwgcMC, "专家论证（审查）登记表");
                        Reporting.Pdf.tCsxm.WriteCsxm1(generator, cache);  

                        ReportProgress(System.Convert.ToInt32(15.0), cache.strDwgcMC, "专家论证（审查）问题及修改清单");
                        Reporting.Pdf.tQtxm.WriteQtxm(generator, cache);

                        ReportProgress(System.Convert.ToInt32(18.0), cache.strDwgcMC, "监理协调会");
                        Reporting.Pdf.tLxgz.WriteJrg(generator, cache);

                        ReportProgress(System.Convert.ToInt32(24.0), cache.strDwgcMC, "专项方案编制清单");
                        Reporting.Pdf.tQdhz.WriteFbfx(generator, cache);

                        // 32.99999999999999 rounds to 33. The next step reports the same value.
                        ReportProgress(System.Convert.ToInt32(32.99999999999999), cache.strDwgcMC, "专项方案工程技术交底记录");
                        Reporting.Pdf.tQcfl.WriteQcfl(generator, cache);

                        ReportProgress(System.Convert.ToInt32(32.99999999999999), cache.strDwgcMC, "特殊作业安全交底记录");
                        Reporting.Pdf.ItemListSection.WriteTbzxcg(generator, cache);

                        ReportProgress(System.Convert.ToInt32(54.0), cache.strDwgcMC, "建筑起重机械工程安全监理记录");
                        Reporting.Pdf.PdfReportBuilder.WriteChapter(generator, cache);

                        // As in "单建", the appendix is inserted inside the unit loop, so with
                        // several units it is inserted once per unit.
                        if (appendixPdf != "")
                        {
                            ReportProgress(100, "iQcVcFPVwP", "");
                            generator.InsertPDF(appendixPdf, "iQcVcFPVwP");
                        }
                        ReportProgress(100, cache.strDwgcMC, "完");

                        // The chapter is appended and a new page begins before the next unit's
                        // cache fields are overwritten.
                        generator.AddInChapter(cache.chap, true);
                        generator.NewPage();
                    }

                    // Reported only on normal completion. A thrown exception is rethrown from the
                    // catch block after the finally block runs.
                    ReportProgress(100, "完", "");
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Always runs, so an output file opened by NewDocumentFor416 is closed even
                    // when a writer throws.
                    generator.ClosePdf();
                    if (fileStream != null)
                        fileStream.Close();
                }
            }
        }

        /// <summary>
        /// Alternate layout that runs only for mode "总分包"; any other mode does nothing. It uses the
        /// same document setup and unit loop as BuildPdf but calls a separate set of writers. It
        /// inserts the appendix once at the end instead of once per unit.
        /// </summary>
        public void BuildAlternatePdf(string mode, string attachmentPdf, string reservedPath, string overviewPdf, string signaturePdf, Alvorio.ZTB.Core.PDFGenerate generator, PdfWriterDialog.GlobalCache cache, string appendixPdf)
        {
            // No "单建" branch exists here, so calling this method with that mode produces no output
            // file.
            if (mode == "总分包")
            {
                System.IO.FileStream fileStream = null;
                try
                {                     
                    generator.NewDocumentFor416(cache.strPath, out fileStream);
                    if (generator.Pdfwriter == null)
                        throw new System.Exception("创建文档失败");

                    generator.AddWaterMark(PdfWriterDialog.Properties.Resources.水印, false);
                    generator.OpenPdf();  //需要在NewDocument之后，ClosePdf之前 
                    
                    // The XML is loaded before the signature and overview PDFs are inserted. The
                    // DWGC list is read once and reused by the loop below.
                    cache.InitXML(cache.strXml);
                    System.Xml.XmlNodeList xnlDWGC = cache.ReadNodes("DWGC");
                    ReportProgress(100, "i5RDyVxz7i", "");
                    generator.InsertPDF(signaturePdf, "签章");
                    ReportProgress(100, "qcPPmmpV1i", "");
                    generator.InsertPDF(overviewPdf, "概况3份.pdf");

                    ReportProgress(100, "fORSzYZYpv", "");
                    // Cover page for this layout, written after the two inserted PDFs and before
                    // the unit chapters.
                    Reporting.Pdf.TotalAmountCover.WriteCover(generator, cache);

                    System.Xml.XmlNode xnGcxx = cache.ReadNode("GCXX");
                    System.Xml.XmlElement elemGcxx = (System.Xml.XmlElement)xnGcxx;
                    //循环取出子节点
                    foreach (System.Xml.XmlElement xeDWGC in xnlDWGC)
                    {
                        // Sets up the per-unit cache fields that every writer call in this loop
                        // depends on.
                        cache.doc_temp.LoadXml(xeDWGC.OuterXml);

                        cache.strDwgcBH = elemGcxx.GetAttribute("DWGC_BH");

                        cache.strDwgcMC = xeDWGC.GetAttribute("DWGC_MC");
                                       
                        cache.doc_temp.LoadXml(xeDWGC.OuterXml);

                        cache.chap = generator.CreateChapter(xeDWGC.GetAttribute("DWGCBH"));
                        cache.chap.BookmarkTitle = xeDWGC.GetAttribute("DWGCBH") + " " + cache.strDwgcMC + " 标段表";

                        ReportProgress(System.Convert.ToInt32(3.0), cache.strDwgcMC, "单位工程概况");
                        // The first four sections for each unit all report 3 percent, so progress
                        // does not move until the expert-review register.
                        Reporting.Pdf.ProjectSummaryWriter.WriteProjectSummary(generator, cache);

                        // These inspection and crane sections appear only in this layout.
                        ReportProgress(System.Convert.ToInt32(3.0), cache.strDwgcMC, "分部分项检验资料表");
                        InspectionRecords.InspectionRecordWriter.WriteInspectionRecords(generator, cache);

                        ReportProgress(System.Convert.ToInt32(3.0), cache.strDwgcMC, "建筑起重机械自检表");
                        CraneSelfChecks.CraneSelfCheckWriter.WriteSelfChecks(generator, cache);

                        ReportProgress(System.Convert.ToInt32(3.0), cache.strDwgcMC, "建筑起重机械维护保养、规矩记录");
                        CraneMaintenance.CraneMaintenanceWriter.WriteMaintenanceRecords(generator, cache);
                        
                        ReportProgress(System.Convert.ToInt32(12.0), cache.strDwgcMC, "专家论证（审查）登记表");
                        Reporting.Pdf.CostSummaryWriter.WriteCsxm1(generator, cache);

                        ReportProgress(System.Convert.ToInt32(15.0), cache.strDwgcMC, "专家论证（审查）问题及修改清单");
                        Reporting.Pdf.TotalsReport.WriteQtxm(generator, cache);

                        ReportProgress(System.Convert.ToInt32(18.0), cache.strDwgcMC, "监理协调会");
                        Reporting.Pdf.DrawingIndexWriter.WriteJrg(generator, cache);

                        ReportProgress(System.Convert.ToInt32(24.0), cache.strDwgcMC, "专项方案编制清单");
                        Reporting.Pdf.DrawingListReport.WriteFbfx(generator, cache);

                        // Convert.ToInt32(32.99999999999999) gives 33, and the following section
                        // reports the same figure.
                        ReportProgress(System.Convert.ToInt32(32.99999999999999), cache.strDwgcMC, "专项方案工程技术交底记录");
                        Reporting.Pdf.ReviewIndexWriter.WriteQcfl(generator, cache);

                        ReportProgress(System.Convert.ToInt32(32.99999999999999), cache.strDwgcMC, "特殊作业安全交底记录");
                        Reporting.Pdf.ItemListReport.WriteTbzxcg(generator, cache);

                        ReportProgress(System.Convert.ToInt32(54.0), cache.strDwgcMC, "建筑起重机械工程安全监理记录");
                        Reporting.Pdf.PdfChapterWriter.WriteChapter12(generator, cache);

                        // Marks the unit as finished before its chapter is added to the document.
                        ReportProgress(100, cache.strDwgcMC, "完");

                        generator.AddInChapter(cache.chap, true);
                        generator.NewPage();
                    }

                    // Placed after the loop, so the appendix is inserted once, after the last
                    // unit's chapter and page break. An empty path skips it.
                    if (appendixPdf != "")
                    {
                        ReportProgress(100, "iQcVcFPVwP", "");
                        generator.InsertPDF(appendixPdf, "iQcVcFPVwP");
                    }

                    ReportProgress(100, "完", "");
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Closes the document and the stream on both success and failure, as in
                    // BuildPdf.
                    generator.ClosePdf();
                    if (fileStream != null)
                        fileStream.Close();
                }
            }
        }

        /// <summary>
        /// Single path for all progress updates. The title and detail text are passed through
        /// unchanged, and the percent is an integer as given.
        /// </summary>
        private void ReportProgress(int percent, string title, string detail)
        {
            // Forwards every update to the creator supplied to the constructor.
            creator.UpdateProgress(percent, title, detail);
        }
    }
}
