/*
 * Assembles a single PDF from a project XML document, two existing PDF files and a set of section
 * writer classes, with the layout picked by a document-type string. WritePdf and WritePdfOld
 * follow the same flow with different writer classes. Each first chooses an XPath root prefix from
 * the file at xmlPath and opens the output file named by cache.strPath. It then reads the project
 * element, inserts the supplied PDFs, and for each unit element creates a chapter, runs a fixed
 * sequence of writers, adds the chapter and starts a new page. The writers get only pdf and cache,
 * so per-unit data travels on the shared GlobalCache (doc_temp, strDwgcMC, strDwgcBH, chap), and
 * progress goes through ReportProgress to the owner's ShowLbl.
 */
namespace CynonexPdfExport
{
    using System;
    using System.Linq;
    using System.Xml;
    using System.IO;
    using Alvorio.ZTB.Core;
    using System.Xml.XPath;

    /// <summary>
    /// Holds the progress owner and a boolean flag; the export methods otherwise work only through
    /// their pdf and cache arguments. Because those arguments carry mutable per-unit state, two
    /// exports sharing one cache must not run at the same time.
    /// </summary>
    class CynonexPdfExporter
    {
        /// <summary>
        /// Receives every progress report through ReportProgress. A null creator makes the first
        /// progress call throw, which happens in every branch once the output PDF has been opened.
        /// </summary>
        private ElvaLio.TELLANOCreate owner;
        private bool flag;
        public CynonexPdfExporter(ElvaLio.TELLANOCreate creator, bool initialFlag)
        {
            // Runs before any field is assigned, with no arguments and no result used.
            fQ0078ftHNsVMivDa8.WrXcpjImEryZrOWwSw.RAuFSR0zi2aQJ();

            // Both fields are reset to their defaults and then overwritten below, so after
            // construction owner is creator and flag is initialFlag.
            this.owner = null;
            this.flag = false;

            this.owner = creator;

            // The initial value goes through SetFlag, so SetFlag also runs during construction;
            // GetFlag simply returns the stored value.
            this.SetFlag(initialFlag);
        }
        public bool GetFlag()
        {
            return this.flag;
        }
        public void SetFlag(bool value)
        {
            this.flag = value;
        }
        /// <summary>
        /// Only two document-type values produce output. Any other value returns without creating
        /// or opening a file. The XML at xmlPath is parsed first, unless xmlPath is the finished
        /// PDF that the tender branch merges.
        /// </summary>
        public void WritePdf(string docType, string xmlPath, string extraPath, string secondPdfPath, string firstPdfPath, PDFGenerate pdf, ElvaLio.GlobalCache cache)
        {
            // When xmlPath ends with the looked-up suffix it is handled as a PDF: no XPathDocument
            // is built, and navigator and iterator both stay null. Otherwise the whole file is
            // parsed here, so a missing or malformed file throws before any output file is
            // created.
            XPathDocument xpathDoc = null;
            if (!xmlPath.EndsWith(H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5846)))
                xpathDoc = new XPathDocument(xmlPath);
            XPathNavigator navigator = xpathDoc == null ? null : xpathDoc.CreateNavigator();
            string rootPath = "";
            // Probes the first root expression. The same string becomes the prefix for every later
            // ReadNode and ReadNodes call, so the probe and the prefix always agree.
            XPathNodeIterator iterator = navigator == null ? null : navigator.Select(H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(52712));
            // If the probe matches at least one node, rootPath is the probed expression. If it
            // matches none, or iterator is null because xmlPath was a PDF, the second expression
            // is used. The root is detected from the file at xmlPath, while later reads go through
            // cache loaded from cache.strXml, so both must share the same layout.
            if (iterator != null && iterator.Count > 0)
                rootPath = H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(52712);
            else
                rootPath = H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(85562);
            // String == in C# is an ordinal, case-sensitive comparison, so a docType that differs
            // only in case matches neither branch.
            if (docType == H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5820))
            {
                // Declared outside try so finally can see it. It remains null if NewDocumentFor416
                // throws before assigning the out parameter, which is why finally checks for null.
                FileStream stream = null;
                try
                {
                    // The output location comes from cache.strPath, not from any argument. The
                    // stream handed back through the out parameter is closed in finally, and the
                    // writer is expected on pdf.Pdfwriter.
                    pdf.NewDocumentFor416(cache.strPath, out stream);
                    // A null writer aborts before OpenPdf is reached, yet finally still calls
                    // ClosePdf and closes any stream.
                    if (pdf.Pdfwriter == null)
                        throw new Exception(H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5828));
                    // OpenPdf has to come before every InsertPDF, writer and chapter call below,
                    // since all of them target the same pdf object.
                    pdf.OpenPdf();
                    // PDF-input case: no XML is read. The output is firstPdfPath, then
                    // secondPdfPath, then the xmlPath file itself, appended in that order while
                    // progress reports 30, 60 and 100.
                    if (xmlPath.EndsWith(H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5846)))
                    {
                        this.ReportProgress(30, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5858), "");
                        pdf.InsertPDF(firstPdfPath, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5874));
                        this.ReportProgress(60, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5898), "");
                        pdf.InsertPDF(secondPdfPath, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5922));
                        this.ReportProgress(100, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5898), "");
                        pdf.InsertPDF(xmlPath, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5942));
                    }
                    else
                    {
                        // Loads cache.strXml into the cache so that ReadNode and ReadNodes query
                        // it. This must run before the project lookup on the next line.
                        cache.InitXML(cache.strXml);
                        // The project element must exist under rootPath, because the cast and
                        // GetAttribute on the next line assume a non-null XmlElement.
                        XmlNode projectNode = cache.ReadNode(rootPath + H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(85590));
                        // The project attribute is stored on the shared cache. Since writers
                        // receive only pdf and cache, anything they need from this method has to
                        // be placed on cache before they are called.
                        cache.strXMMC = ((XmlElement)projectNode).GetAttribute(H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(64));
                        this.ReportProgress(20, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5966), "");
                        // In this branch the cover writer runs before the two supplied PDFs are
                        // inserted. The other document type inserts them before its cover writer.
                        CYNONEX.ZB.Cover_Sl.WriteCover(pdf, cache);
                        this.ReportProgress(60, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5858), "");
                        pdf.InsertPDF(firstPdfPath, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5874));
                        this.ReportProgress(100, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5898), "");
                        pdf.InsertPDF(secondPdfPath, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5922));
                        // Every unit element under rootPath is fetched in document order. An empty
                        // list skips the loop, so the output holds only the cover and the two
                        // inserted PDFs.
                        XmlNodeList unitNodes = cache.ReadNodes(rootPath + H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(86540));
                        foreach (object unitNode in unitNodes)
                        {
                            // Each returned node has to be an element; the cast throws on any
                            // other node type.
                            XmlElement unitElement = (XmlElement)unitNode;
                            // doc_temp is reloaded with this unit's markup on every pass,
                            // replacing the previous unit, so the writers called below only ever
                            // find the current unit in it.
                            cache.doc_temp.LoadXml(unitElement.OuterXml);
                            cache.strDwgcMC = unitElement.GetAttribute(H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(37448));
                            cache.strDwgcBH = unitElement.GetAttribute(H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(37460));
                            // One chapter is created per unit, titled from the unit number and
                            // stored on cache.chap where every writer in this pass can reach it.
                            cache.chap = pdf.CreateChapter(cache.strDwgcBH);
                            // The bookmark is number + separator + name + suffix, using two
                            // looked-up strings. For example, number "01" and name "A" give "01",
                            // then the separator, then "A", then the suffix.
                            cache.chap.BookmarkTitle = cache.strDwgcBH + H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(6052) + cache.strDwgcMC + H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(6058);

                            // The percent for each step is a fixed constant, not derived from the
                            // unit count, so the same sequence repeats for every unit: 18 for the
                            // first four writers, then 36, 45, 54, 63, and 100 when the unit
                            // finishes.
                            this.ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135210));
                            // The writers are called in this fixed order with the same pdf and
                            // cache, so their order here is the order in which they run for the
                            // unit.
                            CYNONEX.ZB.GCLQDHZ.WriteGclqdhz(pdf, cache);

                            this.ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135234));
                            CYNONEX.ZB.FBFX_JZ.WriteJZFbfx(pdf, cache);

                            this.ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135264));
                            CYNONEX.ZB.FBFX_JD.WriteJDFbfx(pdf, cache);

                            this.ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135304));
                            CYNONEX.ZB.FBFX_JS.WriteJSFbfx(pdf, cache);

                            this.ReportProgress(Convert.ToInt32(36.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135348));
                            CYNONEX.ZB.Csxm1.WriteCsxm1(pdf, cache);

                            // Convert.ToInt32 on a double rounds to the nearest integer, so
                            // 44.99999999999999 becomes 45.
                            this.ReportProgress(Convert.ToInt32(44.99999999999999), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135364));
                            CYNONEX.ZB.Qtxm.WriteQtxm(pdf, cache);

                            this.ReportProgress(Convert.ToInt32(54.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135380));
                            CYNONEX.ZB.Lxgz.WriteJrg(pdf, cache);

                            this.ReportProgress(Convert.ToInt32(63.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135400));
                            CYNONEX.ZB.Zbgycl.WriteZbgycl(pdf, cache);

                            this.ReportProgress(100, cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(6234));
                            // The chapter is added only after every writer has run for this unit.
                            // NewPage then makes the next unit, or whatever follows, start on a
                            // fresh page.
                            pdf.AddInChapter(cache.chap, true);
                            pdf.NewPage();
                        }
                    }
                    // A final 100 with a fixed message is reported once, after the PDF-input path
                    // or after the last unit.
                    this.ReportProgress(100, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(4846), "");
                }
                catch (Exception caught)
                {
                    Exception ex = caught;
                    throw ex;
                }
                finally
                {
                    // finally runs on success and on failure. ClosePdf goes first, then the
                    // stream, so the output file is released even when a writer throws; the
                    // exception then continues to the caller.
                    pdf.ClosePdf();
                    if (stream != null)
                        stream.Close();
                }
            }
            else if (docType == H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(6254))
            {
                FileStream stream = null;
                try
                {
                    pdf.NewDocumentFor416(cache.strPath, out stream);
                    if (pdf.Pdfwriter == null)
                        throw new Exception(H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5828));
                    pdf.OpenPdf();
                    cache.InitXML(cache.strXml);
                    // Same project lookup as the first branch; it needs the InitXML call above and
                    // an existing project element.
                    XmlNode projectNode = cache.ReadNode(rootPath + H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(85590));
                    cache.strXMMC = ((XmlElement)projectNode).GetAttribute(H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(64));
                    // strDXGCMC takes the project attribute only when it is exactly the empty
                    // string. For example, "" with project attribute "P" becomes "P", while any
                    // non-empty value is kept. A null value is not equal to "" and stays null.
                    if (cache.strDXGCMC == "")
                    {
                        cache.strDXGCMC = cache.strXMMC;
                    }
                    // Every progress call before the unit loop in this branch reports 100.
                    this.ReportProgress(100, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5858), "");
                    pdf.InsertPDF(firstPdfPath, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5874));
                    this.ReportProgress(100, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5898), "");
                    pdf.InsertPDF(secondPdfPath, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5922));
                    this.ReportProgress(100, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135424), "");

                    // Here the supplied PDFs are inserted first and Zongjia.WriteCover runs after
                    // them, the reverse of the first branch.
                    CYNONEX.TB.Zongjia.WriteCover(pdf, cache);

                    XmlNodeList unitNodes = cache.ReadNodes(rootPath + H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(86540));
                    foreach (object unitNode in unitNodes)
                    {
                        XmlElement unitElement = (XmlElement)unitNode;
                        // doc_temp is loaded from the unit markup here and again two lines down
                        // with the same OuterXml, so it holds this unit when the writers run.
                        cache.doc_temp.LoadXml(unitElement.OuterXml);

                        cache.strDwgcMC = unitElement.GetAttribute(H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(37448));
                        cache.strDwgcBH = unitElement.GetAttribute(H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(37460));
                        cache.doc_temp.LoadXml(unitElement.OuterXml);
                        // Per-unit chapter and bookmark, built exactly as in the first branch.
                        cache.chap = pdf.CreateChapter(cache.strDwgcBH);
                        cache.chap.BookmarkTitle = cache.strDwgcBH + H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(6052) + cache.strDwgcMC + H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(6058);

                        // Percents in this loop are 3, then 18, 18, 18, 12, 15, 18, 18, and 39 for
                        // every later step, so the bar does not rise steadily within a unit.
                        this.ReportProgress(Convert.ToInt32(3.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135210));
                        CYNONEX.TB.tGcxmzjb.WriteGcxmzjb(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135442));
                        CYNONEX.TB.tFBFX_JZ.WriteJZFbfx(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135478));
                        CYNONEX.TB.tFBFX_JD.WriteJDFbfx(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135524));
                        CYNONEX.TB.tFBFX_JS.WriteJSFbfx(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(12.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135574));
                        CYNONEX.TB.tCsxm.WriteCsxm1(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(15.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135596));
                        CYNONEX.TB.tQtxm.WriteQtxm(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135618));
                        CYNONEX.TB.tLxgz.WriteJrg(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135640));
                        CYNONEX.TB.tQdhz.WriteQdhz(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135664));
                        CYNONEX.TB.tPbzc.WritePbzc(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135696));
                        CYNONEX.TB.tZbgycl.WriteZbgycl(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135724));
                        CYNONEX.TB.tZycl.WriteZycl(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135750));
                        CYNONEX.TB.tZyclyl.WriteZyclyl(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135772));
                        ocTQoAsICDuV68fb0A.alssDcUBBQgZoDaeqL.R6myGNHlFU(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135796));
                        CYNONEX.TB.tTbgycl.WriteTbgycl(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135830));
                        CYNONEX.TB.tDjjs.WriteDjjs(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(29310));
                        RIOw1U9PXgD7CBW3If.fLZPxwMUWlScoD1jm0.N5osseaZcA(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(29056));
                        CYNONEX.TB.tFdjjsb.WriteFjsb(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(28802));
                        CYNONEX.TB.tSdjjsb.WriteSjsb(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(28432));
                        CYNONEX.TB.tSsljsb.WriteSsljsb(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135844));
                        CYNONEX.TB.tSslgxdjb.WriteSslgxdjb(pdf, cache);

                        this.ReportProgress(100, cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(6234));
                        // As in the first branch, the chapter is added after the last writer and a
                        // new page is started before the next unit.
                        pdf.AddInChapter(cache.chap, true);
                        pdf.NewPage();
                    }
                    this.ReportProgress(100, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(4846), "");
                }
                catch (Exception caught)
                {
                    Exception ex = caught;
                    throw ex;
                }
                finally
                {
                    pdf.ClosePdf();
                    if (stream != null)
                        stream.Close();
                }
            }
        }
        /// <summary>
        /// Takes the same parameters and follows the same root detection, file handling and chapter
        /// loop as WritePdf, but calls the _Old writer classes; the differences are noted where
        /// they occur.
        /// </summary>
        public void WritePdfOld(string docType, string xmlPath, string extraPath, string secondPdfPath, string firstPdfPath, PDFGenerate pdf, ElvaLio.GlobalCache cache)
        {
            XPathDocument xpathDoc = null;
            if (!xmlPath.EndsWith(H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5846)))
                xpathDoc = new XPathDocument(xmlPath);
            XPathNavigator navigator = xpathDoc == null ? null : xpathDoc.CreateNavigator();
            string rootPath = "";
            XPathNodeIterator iterator = navigator == null ? null : navigator.Select(H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(52712));
            if (iterator != null && iterator.Count > 0)
                rootPath = H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(52712);
            else
                rootPath = H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(85562);
            if (docType == H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5820))
            {
                FileStream stream = null;
                try
                {
                    pdf.NewDocumentFor416(cache.strPath, out stream);
                    if (pdf.Pdfwriter == null)
                        throw new Exception(H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5828));
                    pdf.OpenPdf();
                    if (xmlPath.EndsWith(H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5846)))
                    {
                        this.ReportProgress(30, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5858), "");
                        pdf.InsertPDF(firstPdfPath, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5874));
                        this.ReportProgress(60, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5898), "");
                        pdf.InsertPDF(secondPdfPath, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5922));
                        this.ReportProgress(100, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5898), "");
                        pdf.InsertPDF(xmlPath, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5942));
                    }
                    else
                    {
                        cache.InitXML(cache.strXml);
                        XmlNode projectNode = cache.ReadNode(rootPath + H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(85590));
                        cache.strXMMC = ((XmlElement)projectNode).GetAttribute(H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(64));
                        this.ReportProgress(20, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5966), "");
                        // The cover comes from Cover_Sl_Old and still precedes the two inserted
                        // PDFs.
                        CYNONEX.ZB.Cover_Sl_Old.WriteCover(pdf, cache);
                        this.ReportProgress(60, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5858), "");
                        pdf.InsertPDF(firstPdfPath, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5874));
                        this.ReportProgress(100, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5898), "");
                        pdf.InsertPDF(secondPdfPath, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5922));
                        XmlNodeList unitNodes = cache.ReadNodes(rootPath + H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(86540));
                        foreach (object unitNode in unitNodes)
                        {
                            XmlElement unitElement = (XmlElement)unitNode;
                            cache.doc_temp.LoadXml(unitElement.OuterXml);
                            cache.strDwgcMC = unitElement.GetAttribute(H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(37448));
                            cache.strDwgcBH = unitElement.GetAttribute(H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(37460));
                            cache.chap = pdf.CreateChapter(cache.strDwgcBH);
                            cache.chap.BookmarkTitle = cache.strDwgcBH + H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(6052) + cache.strDwgcMC + H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(6058);

                            this.ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135210));
                            CYNONEX.ZB.GCLQDHZ_Old.WriteGclqdhz(pdf, cache);

                            this.ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135234));
                            CYNONEX.ZB.FBFX_JZ_Old.WriteJZFbfx(pdf, cache);

                            this.ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135264));
                            CYNONEX.ZB.FBFX_JD_Old.WriteJDFbfx(pdf, cache);

                            this.ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135304));
                            CYNONEX.ZB.FBFX_JS_Old.WriteJSFbfx(pdf, cache);

                            this.ReportProgress(Convert.ToInt32(36.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135348));
                            CYNONEX.ZB.Csxm1_Old.WriteCsxm1(pdf, cache);

                            this.ReportProgress(Convert.ToInt32(44.99999999999999), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135364));
                            CYNONEX.ZB.Qtxm_Old.WriteQtxm(pdf, cache);

                            this.ReportProgress(Convert.ToInt32(54.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135380));
                            CYNONEX.ZB.Lxgz_Old.WriteJrg(pdf, cache);

                            this.ReportProgress(Convert.ToInt32(63.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135400));
                            CYNONEX.ZB.Zbgycl_Old.WriteZbgycl(pdf, cache);

                            // This layout runs one more writer, Zbgyss_Old at 81 percent, after
                            // Zbgycl_Old and before the unit's chapter is added.
                            this.ReportProgress(Convert.ToInt32(81.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(29664));
                            CYNONEX.ZB.Zbgyss_Old.WriteZbgyss(pdf, cache);

                            this.ReportProgress(100, cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(6234));
                            pdf.AddInChapter(cache.chap, true);
                            pdf.NewPage();
                        }
                    }
                    this.ReportProgress(100, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(4846), "");
                }
                catch (Exception caught)
                {
                    Exception ex = caught;
                    throw ex;
                }
                finally
                {
                    pdf.ClosePdf();
                    if (stream != null)
                        stream.Close();
                }
            }
            else if (docType == H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(6254))
            {
                FileStream stream = null;
                try
                {
                    pdf.NewDocumentFor416(cache.strPath, out stream);
                    if (pdf.Pdfwriter == null)
                        throw new Exception(H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5828));
                    pdf.OpenPdf();
                    cache.InitXML(cache.strXml);
                    XmlNode projectNode = cache.ReadNode(rootPath + H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(85590));
                    cache.strXMMC = ((XmlElement)projectNode).GetAttribute(H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(64));
                    // Same fallback as in WritePdf: strDXGCMC is filled from the project attribute
                    // only when it equals "".
                    if (cache.strDXGCMC == "")
                    {
                        cache.strDXGCMC = cache.strXMMC;
                    }

                    this.ReportProgress(100, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(0), "");
                    // This layout writes a tCover_Old page before the supplied PDFs and
                    // Zongjia_Old after them. The output therefore has a cover-type section on
                    // both sides of the inserted files.
                    CYNONEX.TB.tCover_Old.WriteCover(pdf, cache);
                    this.ReportProgress(100, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5858), "");
                    pdf.InsertPDF(firstPdfPath, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5874));
                    this.ReportProgress(100, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5898), "");
                    pdf.InsertPDF(secondPdfPath, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(5922));
                    this.ReportProgress(100, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135424), "");

                    CYNONEX.TB.Zongjia_Old.WriteCover(pdf, cache);

                    // Unit loop as in WritePdf; each unit element must be an XmlElement, and an
                    // empty list leaves only the covers and the inserted PDFs.
                    XmlNodeList unitNodes = cache.ReadNodes(rootPath + H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(86540));
                    foreach (object unitNode in unitNodes)
                    {
                        XmlElement unitElement = (XmlElement)unitNode;
                        cache.doc_temp.LoadXml(unitElement.OuterXml);

                        cache.strDwgcMC = unitElement.GetAttribute(H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(37448));
                        cache.strDwgcBH = unitElement.GetAttribute(H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(37460));
                        cache.doc_temp.LoadXml(unitElement.OuterXml);
                        cache.chap = pdf.CreateChapter(cache.strDwgcBH);
                        cache.chap.BookmarkTitle = cache.strDwgcBH + H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(6052) + cache.strDwgcMC + H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(6058);

                        this.ReportProgress(Convert.ToInt32(3.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135210));
                        CYNONEX.TB.tGcxmzjb_Old.WriteGcxmzjb(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135442));
                        CYNONEX.TB.tFBFX_JZ_Old.WriteJZFbfx(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135478));
                        CYNONEX.TB.tFBFX_JD_Old.WriteJDFbfx(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135524));
                        CYNONEX.TB.tFBFX_JS_Old.WriteJSFbfx(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(12.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135574));
                        CYNONEX.TB.tCsxm_Old.WriteCsxm1(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(15.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135596));
                        CYNONEX.TB.tQtxm_Old.WriteQtxm(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135618));
                        CYNONEX.TB.tLxgz_Old.WriteJrg(pdf, cache);

                        // The order differs from WritePdf: tDjjs_Old runs before tQdhz_Old, and
                        // tTbgycl_Old before tPbzc_Old. Several steps are also called through
                        // differently named classes.
                        this.ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135830));
                        CYNONEX.TB.tDjjs_Old.WriteDjjs(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(18.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135640));
                        CYNONEX.TB.tQdhz_Old.WriteQdhz(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135796));
                        CYNONEX.TB.tTbgycl_Old.WriteTbgycl(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135664));
                        CYNONEX.TB.tPbzc_Old.WritePbzc(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135696));
                        CYNONEX.TB.tZbgycl_Old.WriteZbgycl(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135724));
                        CYNONEX.TB.tZycl_Old.WriteZycl(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135772));
                        nivGvnmITRjZymcfsa.u4jwoCtJ4YDqfqY8sL.xVuyj9nEgJ(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135864));
                        TSDT3pccupUkXKrCJt.k3IMC1asPPGTdSeGiH.PKly9FxoGv(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135894));
                        AjSVKk2ec8Vl9ejkoZ.oxtHPQwk5iTI5aayrL.gC6sO3SXd3(pdf, cache);

                        this.ReportProgress(Convert.ToInt32(39.0), cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(135750));
                        CYNONEX.TB.tZyclyl_Old.WriteZyclyl(pdf, cache);

                        this.ReportProgress(100, cache.strDwgcMC, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(6234));
                        // The chapter is added only after all the unit's writers, then a new page
                        // follows.
                        pdf.AddInChapter(cache.chap, true);
                        pdf.NewPage();
                    }
                    this.ReportProgress(100, H1344CvQoskluUm9Ik.fefIMy6CSAZ6Xmeo0Y.G9uKGKyk5M(4846), "");
                }
                catch (Exception caught)
                {
                    Exception ex = caught;
                    throw ex;
                }
                finally
                {
                    // Same cleanup order as in the other branches: ClosePdf, then the stream if
                    // one was returned.
                    pdf.ClosePdf();
                    if (stream != null)
                        stream.Close();
                }
            }
        }
        /// <summary>
        /// Forwards its arguments unchanged to owner.ShowLbl. Callers pass the step percent, a
        /// title that is either a fixed label or the current unit name, and a detail that is empty
        /// or the step label.
        /// </summary>
        private void ReportProgress(int percent, string title, string detail)
        {
            this.owner.ShowLbl(percent, title, detail);
        }
    }
}
