/*
 * Builds a PDF bid report from engineering-unit XML, in one of three trade types chosen by an
 * exact string match, through three public entry points. GenerateLegacyReport and GenerateReport
 * open a watermarked writer on a "_1_zb.pdf" part file. They write a cover, insert the list and
 * audit PDFs, and stream each "dwgc" element through a dispatcher to a per-unit writer; in their
 * finally blocks the part paths and collected page numbers go to PdfXmlHelper.wVgTOUtn0Y.
 * GenerateReportDirect writes straight to cache.strPath, with no watermark and no part files.
 * Every step shares one GlobalCache, whose fields (strDwgcBH, strDwgcMC, doc_temp, chap) must be
 * set before the table writers that receive it run. Progress goes to the TELLANOCreate creator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Alvorio.ZTB.Core;
using ElvaLio;
using ElvaLio.Properties;

namespace PdfExport
{
    /// <summary>
    /// One job object can run any of the three entry points, because the cache, writer and paths
    /// come in as arguments and are not kept as fields. The only stored state is the progress sink
    /// and the enabled flag.
    /// </summary>
    internal class PdfReportJob
    {
        /// <summary>
        /// Receives every progress call made through ReportProgress. The constructor does not check
        /// it, so a null creator makes the first progress call throw NullReferenceException.
        /// </summary>
        private ElvaLio.TELLANOCreate _creator;
        /// <summary>
        /// Backing store for IsEnabled. None of the report methods read it.
        /// </summary>
        private bool _isEnabled;

        /// <summary>
        /// Keeps the creator for progress reporting and stores the enabled flag through the
        /// IsEnabled setter. The flag has no effect on any report method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PdfReportJob(ElvaLio.TELLANOCreate creator, bool enabled)
        {
            _creator = null;
            _isEnabled = false;
            _creator = creator;
            IsEnabled = enabled;
        }

        /// <summary>
        /// Plain read/write access to _isEnabled, with no side effects.
        /// </summary>
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        /// <summary>
        /// Older layout, built from the "_31" table writers and dispatched through
        /// WriteLegacyUnits. Each trade branch writes part 1 through pdf, then in finally closes it
        /// and hands part1Path, outputPath, part2Path and the page list to wVgTOUtn0Y. A trade type
        /// that matches none of the three strings writes nothing and returns normally. Any
        /// exception is rethrown after the finally block has closed the writer and the stream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GenerateLegacyReport(string tradeType, string limitPdfPath, string outputPath, string auditPdfPath, string listPdfPath, Alvorio.ZTB.Core.PDFGenerate pdf, ElvaLio.GlobalCache cache)
        {
            // Both part paths stay empty until the Substring lines succeed. If outputPath is
            // shorter than four characters, Substring throws and finally still calls wVgTOUtn0Y
            // with these unset paths.
            string part1Path = "";
            string part2Path = "";
            // The comparisons are exact, ordinal string equality. A null or differently spelled
            // tradeType skips every branch.
            if (tradeType == "场内交易")
            {
                FileStream fileStream = null;
                // Filled by the paired qDQT9DvhaZ calls and read in finally by wVgTOUtn0Y. If an
                // exception comes before the first qDQT9DvhaZ call, the list is still passed on,
                // empty.
                List<int> pageNumbers = new List<int>();
                try
                {
                    // The last four characters of outputPath are dropped, whatever they are, and a
                    // suffix is appended. For example, "report.pdf" gives "report_2_zb.pdf" here
                    // and "report_1_zb.pdf" on the next line.
                    part2Path = outputPath.Substring(0, outputPath.Length - 4) + "_2_zb.pdf";
                    part1Path = outputPath.Substring(0, outputPath.Length - 4) + "_1_zb.pdf";
                    // Only part1Path is opened here. The out fileStream is the handle that finally
                    // closes, so it must be captured here even if later steps throw.
                    pdf.Pdfwriter = pdf.NewDocumentFor416(part1Path, out fileStream);
                    // A null writer ends the job before anything is drawn. finally still runs
                    // ClosePdf and wVgTOUtn0Y on the freshly named part paths.
                    if (pdf.Pdfwriter == null) throw new Exception("打开文档对象出错，程序终止");
                    // The watermark is registered before OpenPdf, so it is in place before any
                    // page content is written.
                    pdf.AddWaterMark(ElvaLio.Properties.Resources.水印, false);
                    pdf.OpenPdf();
                    // EndsWith(string) uses a culture-sensitive comparison. When the limit path
                    // ends with "清单.pdf", the XML is never loaded, and no cover or unit chapters
                    // are written. Only the three PDFs are inserted.
                    if (limitPdfPath.EndsWith("清单.pdf"))
                    {
                        // qDQT9DvhaZ receives the writer's current page number with false before
                        // the inserted block and with true after it. The same list later reaches
                        // wVgTOUtn0Y. Keep these two calls around the whole inserted block if the
                        // order changes.
                        PdfXmlHelper.qDQT9DvhaZ(pageNumbers, pdf.Pdfwriter.PageNumber, false);
                        ReportProgress(30, "插入清单文件...", "");
                        // The order of insertion is the list file, then the audit file, then the
                        // limit file. This is the reverse of where limitPdfPath appears in the
                        // argument list.
                        pdf.InsertPDF(listPdfPath, "清单文件");
                        ReportProgress(60, "插入审核表文件...", "");
                        pdf.InsertPDF(auditPdfPath, "审核表文件");
                        ReportProgress(100, "插入审核表文件...", "");
                        pdf.InsertPDF(limitPdfPath, "最大投标限价设置");
                        PdfXmlHelper.qDQT9DvhaZ(pageNumbers, pdf.Pdfwriter.PageNumber, true);
                    }
                    else
                    {
                        // A non-empty cache.strXml is parsed as XML text. Otherwise the file at
                        // cache.strXmlPath is used. Both helpers are given the same single-element
                        // list { "dwgc" }.
                        if (!string.IsNullOrEmpty(cache.strXml)) //传入单个单位工程的xml字符串
                            cache.xmlDoc = PdfXmlHelper.PASTJOB59H(cache.strXml, new List<string>() { "dwgc" });
                        else //传入单位工程xml
                            cache.xmlDoc = PdfXmlHelper.x2oTwYb95W(cache.strXmlPath, new List<string>() { "dwgc" });

                        // The cast turns a missing /dwgc node into null without error. The
                        // GetAttribute call below then throws NullReferenceException, which ends
                        // the job through finally.
                        XmlNode root = cache.ReadNode("/dwgc");
                        XmlElement xnf0 = (XmlElement)root;

                        // This number is read once from the root and is not refreshed per unit.
                        // Every chapter created later in WriteLegacyTradingUnit is built from this
                        // value.
                        cache.strDwgcBH = xnf0.GetAttribute("DWGCBH");
                        //插入封面
                        ReportProgress(20, "插入封面...", "");
                        // The cover is written before the first qDQT9DvhaZ call. That call
                        // therefore gets the page number after the cover pages.
                        CYNONEX.ZB.Cover_31.WriteCover(pdf, cache);

                        // This bracket has the same false/true pairing as the short path. The
                        // cover is outside it and the unit chapters come after it.
                        PdfXmlHelper.qDQT9DvhaZ(pageNumbers, pdf.Pdfwriter.PageNumber, false);
                        ReportProgress(60, "插入清单文件...", "");
                        pdf.InsertPDF(listPdfPath, "清单文件");

                        ReportProgress(100, "插入审核表文件...", "");
                        pdf.InsertPDF(auditPdfPath, "审核表文件");
                        PdfXmlHelper.qDQT9DvhaZ(pageNumbers, pdf.Pdfwriter.PageNumber, true);

                        // A full garbage collection runs once here, between the inserted PDFs and
                        // the unit loop.
                        GC.Collect();
                        // cache.strXml is passed on to WriteLegacyUnits, which reads it as XML
                        // text, or opens cache.strXmlPath with XmlTextReader when it is empty.
                        WriteLegacyUnits(cache.strXml, cache, pdf, tradeType);
                    }
                    // This final progress call is reached on both the short path and the full
                    // path, but only if no step threw.
                    ReportProgress(100, "数据处理完毕...", "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {

                    // The writer is closed before the stream and before wVgTOUtn0Y, so the part-1
                    // file is finished by the time its path is handed on. Moving wVgTOUtn0Y above
                    // these lines would pass an unclosed file.
                    pdf.ClosePdf();
                    if (fileStream != null)
                    {
                        fileStream.Close();
                        fileStream.Dispose();
                    }

                    // This method never opens part2Path itself. Only its name is derived, and it
                    // is passed here alongside part1Path, outputPath and the page list.
                    PdfXmlHelper.wVgTOUtn0Y(part1Path, outputPath, part2Path, pageNumbers);
                }
            }
            else if (tradeType == "图形交易")
            {
                // The graphic trading branch follows the same steps as the on-site one, with these
                // differences: the cover comes from CYNONEX.TB, a total-price table is written after
                // the audit PDF, and no limit-file short path exists.
                List<int> _pagenum = new List<int>();
                // The stream and the page list are per branch, so each trade branch has its own
                // cleanup state and finally block.
                FileStream _filestream = null;
                try
                {
                    part2Path = outputPath.Substring(0, outputPath.Length - 4) + "_2_zb.pdf";
                    part1Path = outputPath.Substring(0, outputPath.Length - 4) + "_1_zb.pdf";
                    pdf.Pdfwriter = pdf.NewDocumentFor416(part1Path, out _filestream);
                    if (pdf.Pdfwriter == null) throw new Exception("打开文档对象出错，程序终止");
                    pdf.AddWaterMark(ElvaLio.Properties.Resources.水印, false);
                    pdf.OpenPdf();

                    if (!string.IsNullOrEmpty(cache.strXml)) //传入单个单位工程的xml字符串
                        cache.xmlDoc = PdfXmlHelper.PASTJOB59H(cache.strXml, new List<string>() { "dwgc" });
                    else //传入单位工程xml
                        cache.xmlDoc = PdfXmlHelper.x2oTwYb95W(cache.strXmlPath, new List<string>() { "dwgc" });

                    XmlNode root = cache.ReadNode("/dwgc");
                    XmlElement xnf0 = (XmlElement)root;

                    cache.strDwgcBH = xnf0.GetAttribute("DWGCBH");
                    XmlNodeList xml_temps = cache.ReadNodes("//tempXmlStr/dwgc");
                    ReportProgress(100, "", "");
                    //插入封面
                    CYNONEX.TB.tCover_31.WriteCover(pdf, cache);
                    // The first qDQT9DvhaZ call follows the tCover_31 cover, as in the on-site
                    // branch, so it gets the page number after the cover.
                    PdfXmlHelper.qDQT9DvhaZ(_pagenum, pdf.Pdfwriter.PageNumber, false);

                    ReportProgress(100, "插入清单文件...", "");
                    pdf.InsertPDF(listPdfPath, "清单文件");

                    ReportProgress(100, "插入审核表文件...", "");
                    pdf.InsertPDF(auditPdfPath, "审核表文件");
                    // The closing qDQT9DvhaZ call comes before the total-price table, so that
                    // table falls after the bracketed block.
                    PdfXmlHelper.qDQT9DvhaZ(_pagenum, pdf.Pdfwriter.PageNumber, true);

                    //插入总价表
                    ReportProgress(100, "插入总价表...", "");
                    // Zongjia_31.WriteCover draws the total-price table after the audit PDF and
                    // before any unit chapter.
                    CYNONEX.TB.Zongjia_31.WriteCover(pdf, cache);

                    GC.Collect();
                    // The same tradeType string is passed on. It selects
                    // WriteLegacyGraphicTradingUnit inside the dispatcher.
                    WriteLegacyUnits(cache.strXml, cache, pdf, tradeType);

                    ReportProgress(100, "数据处理完毕...", "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    pdf.ClosePdf();
                    if (_filestream != null)
                    {
                        _filestream.Close();
                        _filestream.Dispose();
                    }

                    PdfXmlHelper.wVgTOUtn0Y(part1Path, outputPath, part2Path, _pagenum);
                }
            }
            else if (tradeType == "图形电子标")
            {
                // This branch repeats the "图形交易" branch step for step, with the same tCover_31 and
                // Zongjia_31 writers. The only difference is the tradeType passed to
                // WriteLegacyUnits, which picks WriteLegacyGraphicBidUnit.
                List<int> _pagenum = new List<int>();
                FileStream _filestream = null;
                try
                {
                    part2Path = outputPath.Substring(0, outputPath.Length - 4) + "_2_zb.pdf";
                    part1Path = outputPath.Substring(0, outputPath.Length - 4) + "_1_zb.pdf";
                    pdf.Pdfwriter = pdf.NewDocumentFor416(part1Path, out _filestream);
                    if (pdf.Pdfwriter == null) throw new Exception("打开文档对象出错，程序终止");
                    pdf.AddWaterMark(ElvaLio.Properties.Resources.水印, false);
                    pdf.OpenPdf();

                    if (!string.IsNullOrEmpty(cache.strXml)) //传入单个单位工程的xml字符串
                        cache.xmlDoc = PdfXmlHelper.PASTJOB59H(cache.strXml, new List<string>() { "dwgc" });
                    else //传入单位工程xml
                        cache.xmlDoc = PdfXmlHelper.x2oTwYb95W(cache.strXmlPath, new List<string>() { "dwgc" });

                    XmlNode root = cache.ReadNode("/dwgc");
                    XmlElement xnf0 = (XmlElement)root;

                    cache.strDwgcBH = xnf0.GetAttribute("DWGCBH");
                    XmlNodeList xml_temps = cache.ReadNodes("//tempXmlStr/dwgc");
                    ReportProgress(100, "", "");
                    //插入封面
                    CYNONEX.TB.tCover_31.WriteCover(pdf, cache);
                    PdfXmlHelper.qDQT9DvhaZ(_pagenum, pdf.Pdfwriter.PageNumber, false);

                    ReportProgress(100, "插入清单文件...", "");
                    pdf.InsertPDF(listPdfPath, "清单文件");

                    ReportProgress(100, "插入审核表文件...", "");
                    pdf.InsertPDF(auditPdfPath, "审核表文件");
                    PdfXmlHelper.qDQT9DvhaZ(_pagenum, pdf.Pdfwriter.PageNumber, true);

                    //插入总价表
                    ReportProgress(100, "插入总价表...", "");
                    CYNONEX.TB.Zongjia_31.WriteCover(pdf, cache);

                    GC.Collect();
                    // Here the dispatcher routes each "dwgc" element to WriteLegacyGraphicBidUnit.
                    WriteLegacyUnits(cache.strXml, cache, pdf, tradeType);

                    ReportProgress(100, "数据处理完毕...", "");
                }
                catch (Exception ex)
                {
                    // The exception reaches the caller only after the finally block below has
                    // closed the writer, the stream and called wVgTOUtn0Y.
                    throw ex;
                }
                finally
                {
                    pdf.ClosePdf();
                    if (_filestream != null)
                    {
                        _filestream.Close();
                        _filestream.Dispose();
                    }

                    // The page list passed here was filled by the two qDQT9DvhaZ calls of this
                    // branch only.
                    PdfXmlHelper.wVgTOUtn0Y(part1Path, outputPath, part2Path, _pagenum);
                }
            }
        }

        /// <summary>
        /// Streams the source XML with XmlTextReader and reads each "dwgc" element into a detached
        /// node. It passes that node to the legacy unit writer for tradeType, so the whole source
        /// never has to be loaded into this XmlDocument. The document xDoc only acts as the node
        /// factory for ReadNode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteLegacyUnits(string xmlPath, ElvaLio.GlobalCache cache, Alvorio.ZTB.Core.PDFGenerate pdf, string tradeType)
        {
            XmlDocument xDoc = new XmlDocument();

            using (var pReader = string.IsNullOrEmpty(xmlPath) ? new XmlTextReader(cache.strXmlPath) : new XmlTextReader(new StringReader(xmlPath)))
            {
                // With the resolver set to null, the reader does not fetch external DTDs or
                // entities while streaming.
                pReader.XmlResolver = null;
                // With WhitespaceHandling.Significant, the reader skips insignificant whitespace
                // nodes and still returns xml:space="preserve" whitespace.
                pReader.WhitespaceHandling = WhitespaceHandling.Significant;
                string nodeName = "";
                // The reader starts at NodeType None, so the first pass goes to the else branch
                // and calls Read. The loop ends when EOF is set after the last node.
                while (!pReader.EOF)
                {
                    if (pReader.NodeType == XmlNodeType.Element)
                    {
                        nodeName = pReader.Name;
                        if (nodeName == "dwgc")
                        {
                            // ReadNode consumes the whole element, including its end tag, and
                            // leaves the reader on the next node. This is why no Read follows
                            // here; an extra Read would skip a directly adjacent sibling "dwgc".
                            // It also means any "dwgc" nested inside this element is not visited
                            // separately.
                            XmlNode xnf = xDoc.ReadNode(pReader);
                            // When tradeType matches none of the three strings, the element has
                            // already been read and is simply dropped.
                            if (tradeType == "场内交易")
                            {
                                WriteLegacyTradingUnit((System.Xml.XmlElement)xnf, cache, pdf);
                            }
                            else if (tradeType == "图形交易")
                            {
                                WriteLegacyGraphicTradingUnit((System.Xml.XmlElement)xnf, cache, pdf);
                            }
                            else if (tradeType == "图形电子标")
                            {
                                WriteLegacyGraphicBidUnit((System.Xml.XmlElement)xnf, cache, pdf);
                            }
                        }
                        else
                        {
                            // Any element other than "dwgc", including wrapper elements, is
                            // stepped into with Read. "dwgc" elements at any depth below a
                            // non-dwgc ancestor are therefore still found.
                            pReader.Read();
                            continue;
                        }
                    }
                    else
                    {
                        pReader.Read();
                        continue;
                    }
                }
            }

        }

        /// <summary>
        /// Writes one chapter of "_31" ZB tables for a single unit. The unit's XML is placed in
        /// cache.doc_temp and its name in cache.strDwgcMC before the writers run; they receive only
        /// pdf and cache. The chapter is added to the document and a new page started at the end,
        /// so the next unit begins on a fresh page.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteLegacyTradingUnit(System.Xml.XmlElement unitElement, ElvaLio.GlobalCache cache, Alvorio.ZTB.Core.PDFGenerate pdf)
        {
            // Each call reloads doc_temp from this unit's OuterXml. Whatever the previous unit
            // left there is replaced before any writer runs.
            cache.doc_temp.LoadXml(unitElement.OuterXml);
            cache.strDwgcMC = unitElement.GetAttribute("DWGCMC");
            // The chapter uses cache.strDwgcBH, set from the root by the caller. Only the name
            // part of the bookmark title changes from one unit to the next. For example, with
            // DWGCBH "01" and DWGCMC "A", the title is "01:A工程".
            cache.chap = pdf.CreateChapter(cache.strDwgcBH);
            cache.chap.BookmarkTitle = cache.strDwgcBH + ":" + cache.strDwgcMC + "工程";
            // The percent expression reduces to its first number. For example, 18 * 2.0 = 36.0,
            // divided by 2 gives 18.0, times 100 gives 1800.0, which rounds to 1800, and integer
            // division by 100 gives 18.
            ReportProgress(((int)(Math.Round(18 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-封面        ");
            // The reported percent is the literal in each call, not the step's position. It is 18,
            // 36, 45, 54, 33, 63, 72, 81, 33 and then 100, so the values do not rise in step with
            // the tables.
            CYNONEX.ZB.FBFX_31.WriteFbfx(pdf, cache);
            ReportProgress(((int)(Math.Round(36 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-测算汇总表");
            CYNONEX.ZB.Csxm1_31.WriteCsxm1(pdf, cache);
            ReportProgress(((int)(Math.Round(45 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-施工组织措施费表");
            CYNONEX.ZB.Qtxm_31.WriteQtxm(pdf, cache);
            ReportProgress(((int)(Math.Round(54 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-利息费用");
            CYNONEX.ZB.Lxgz_31.WriteJrg(pdf, cache);
            // Qcfl_31 is called twice per unit: WriteQcfl2 here, after the interest table, and
            // WriteQcfl at the end. Both carry the same "分部小结表" progress label.
            ReportProgress(((int)(Math.Round(33 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-分部小结表");
            CYNONEX.ZB.Qcfl_31.WriteQcfl2(pdf, cache);
            ReportProgress(((int)(Math.Round(63 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-招标供应材料表");
            CYNONEX.ZB.Zbgycl_31.WriteFbrCl(pdf, cache);
            ReportProgress(((int)(Math.Round(72 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-招标供应机械台班");
            CYNONEX.ZB.Zbgyjx_31.WriteFbrCl(pdf, cache);
            ReportProgress(((int)(Math.Round(81 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-招标供应商砼配置");
            CYNONEX.ZB.Zbgyss_31.WriteFbrCl(pdf, cache);
            ReportProgress(((int)(Math.Round(33 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-分部小结表");
            // This is the second Qcfl_31 call, made after the three supply tables.
            CYNONEX.ZB.Qcfl_31.WriteQcfl(pdf, cache);
            ReportProgress(100, cache.strDwgcMC, "工程-加入pdf文档       ");
            // AddInChapter must follow all the writers, because they add to cache.chap. NewPage
            // then separates this unit from the next chapter.
            pdf.AddInChapter(cache.chap, true);
            pdf.NewPage();
        }

        /// <summary>
        /// Writes one chapter of "_31" TB tables for a graphic-trading unit. Before the writers
        /// run, it builds two lookups from the unit's "单项工程" nodes under "工程量清单项目清单". Several
        /// writers receive xml_keys_gcl; only WriteTbgyjx receives xml_keys_hc.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteLegacyGraphicTradingUnit(System.Xml.XmlElement unitElement, ElvaLio.GlobalCache cache, Alvorio.ZTB.Core.PDFGenerate pdf)
        {
            cache.doc_temp.LoadXml(unitElement.OuterXml);
            cache.strDwgcMC = unitElement.GetAttribute("DWGCMC");
            cache.chap = pdf.CreateChapter(cache.strDwgcBH);
            cache.chap.BookmarkTitle = cache.strDwgcBH + ":" + cache.strDwgcMC + "工程";

            //插入单项工程数据
            XmlNodeList xnfs = cache.doc_temp.SelectNodes("//工程量清单项目清单/单项工程");

            // Keyed by the XMBH attribute alone. GetAttribute returns "" for a missing attribute,
            // so every node without XMBH shares the key "".
            Dictionary<string, XmlNode> xml_keys_gcl = new Dictionary<string, XmlNode>();  //工程量清单项目清单
            Dictionary<string, XmlNode> xml_keys_hc = new Dictionary<string, XmlNode>();  //三材价格
            foreach (XmlNode xn in xnfs)
            {
                XmlElement xe = (System.Xml.XmlElement)xn;
                string gclkey = xe.GetAttribute("XMBH");  //项目编号
                // The ContainsKey guard keeps the first node for a repeated key and drops later
                // ones. Add can therefore never throw on duplicates.
                if (!xml_keys_gcl.ContainsKey(gclkey))
                    xml_keys_gcl.Add(gclkey, xn);

                string xmbh = xe.GetAttribute("XMBH");  //项目编号
                string dwgcbh = xe.GetAttribute("DWGCBH");  //单位工程编号
                string sgdwgcbh = xe.GetAttribute("SGDWGCBH");  //施工单位工程编号
                // The composite key joins four attribute values with "-". For XMBH "1", DWGCBH
                // "2", SGDWGCBH "3" and a fourth value "4", the key is "1-2-3-4". Missing
                // attributes leave empty segments, as in "1---".
                string hckey = xmbh + "-" + dwgcbh + "-" + sgdwgcbh + "-" + xe.GetAttribute(StringLookup.hJNbpYYiVI(1866));
                if (!xml_keys_hc.ContainsKey(hckey))
                    xml_keys_hc.Add(hckey, xn);
            }

            // The percent values here are likewise the literals 6, 21, 24, 12, 15, 18, 3, 33 and
            // so on, reduced by the same expression, and then 100.
            ReportProgress(((int)(Math.Round(6 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-三材分析表");
            CYNONEX.TB.tFbfx_31.WriteFbfx(pdf, cache);
            ReportProgress(((int)(Math.Round(21 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-子目分析表     ");
            CYNONEX.TB.tZjfj_31.WriteZjfj(pdf, cache);
            ReportProgress(((int)(Math.Round(24 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-清单汇总表     ");
            CYNONEX.TB.tQdhz_31.WriteFbfx(pdf, cache);
            ReportProgress(((int)(Math.Round(12 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-测算汇总表     ");
            CYNONEX.TB.tCsxm_31.WriteCsxm1(pdf, cache);
            ReportProgress(((int)(Math.Round(15 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-施工组织措施费表");
            CYNONEX.TB.tQtxm_31.WriteQtxm(pdf, cache);
            ReportProgress(((int)(Math.Round(18 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-计日工汇总表   ");
            CYNONEX.TB.tLxgz_31.WriteJrg(pdf, cache);
            ReportProgress(((int)(Math.Round(3 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-工程量清单计价表");
            CYNONEX.TB.Gcxmzjb_31.WriteGcxmzjb(pdf, cache);
            ReportProgress(((int)(Math.Round(33 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-分部小结表");
            CYNONEX.TB.tQcfl_31.WriteQcfl(pdf, cache);
            ReportProgress(((int)(Math.Round(45 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-土建 措施项目报价表");
            CYNONEX.TB.tTbgycl_31.WriteTbgycl(pdf, cache);
            ReportProgress(((int)(Math.Round(36 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-配比资材表");
            CYNONEX.TB.tPbzc_31.WritePbzc(pdf, cache);
            ReportProgress(((int)(Math.Round(39 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-投标供应材料表");
            CYNONEX.TB.tZbgycl_31.WriteFbrCl(pdf, cache);
            ReportProgress(((int)(Math.Round(45 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-投标供应机械表");
            // WriteTbrcg receives the XMBH-keyed lookup. It is built once per unit above and
            // shared, unchanged, with WriteRgfdjhz, MBbSNvWipX and Writegcdjde.
            CYNONEX.TB.tTbrcg_31.WriteTbrcg(pdf, cache, xml_keys_gcl);
            ReportProgress(((int)(Math.Round(42 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-招标供应机械表");
            CYNONEX.TB.tZbgyjx_31.WriteZbgyjx(pdf, cache);
            ReportProgress(((int)(Math.Round(48 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-投标供应机械表");
            // This is the only writer in the method that gets the four-part composite-key lookup.
            CYNONEX.TB.tTbgyjx_31.WriteTbgyjx(pdf, cache, xml_keys_hc);
            ReportProgress(((int)(Math.Round(60 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-人工费调价系数配比");
            CYNONEX.TB.tRgfdjhz_31.WriteRgfdjhz(pdf, cache, xml_keys_gcl);
            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-材料机械价差调整表");
            // QqEepTc2hIj0QYI5gr.WCSSsffWxS is called like the other table writers, with only pdf
            // and cache, and after tRgfdjhz_31.
            tHsu0XnwW4yNLZhnPQ.QqEepTc2hIj0QYI5gr.WCSSsffWxS(pdf, cache);
            ReportProgress(((int)(Math.Round(33 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-分部小结表");
            CYNONEX.TB.tQcfl_31.WriteQcfl2(pdf, cache);
            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-价差调整汇总表");
            // F8tKgDGs9fo1clotg1.MBbSNvWipX is the one unnamed-class writer here that also takes
            // xml_keys_gcl.
            RGY7IgprAnAAt1dmsm.F8tKgDGs9fo1clotg1.MBbSNvWipX(pdf, cache, xml_keys_gcl);
            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-价差调整费用表");
            n69lO154FtApGgsIU2.olT68eDcdKCIqLKSeR.havSOw7FTf(pdf, cache);
            ReportProgress(((int)(Math.Round(54 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-工程单价发现法换算仪表");
            CYNONEX.TB.tGcdjde_31.Writegcdjde(pdf, cache, xml_keys_gcl);
            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-分部小结QCA表    ");
            ggSmX2YBw07JOnmbQ5.pKKrn5xA5fJrgAKcRF.c4T5vdBcRb(pdf, cache);
            ReportProgress(100, cache.strDwgcMC, "工程-加入pdf文档       ");
            // The chapter is added only after the last writer, c4T5vdBcRb, has run.
            pdf.AddInChapter(cache.chap, true);
            pdf.NewPage();
        }

        /// <summary>
        /// Matches WriteLegacyGraphicTradingUnit line for line: the same lookups, the same "_31" TB
        /// writers in the same order, and the same progress values. A change to one of the two
        /// needs the same change in the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteLegacyGraphicBidUnit(System.Xml.XmlElement unitElement, ElvaLio.GlobalCache cache, Alvorio.ZTB.Core.PDFGenerate pdf)
        {
            cache.doc_temp.LoadXml(unitElement.OuterXml);
            cache.strDwgcMC = unitElement.GetAttribute("DWGCMC");
            cache.chap = pdf.CreateChapter(cache.strDwgcBH);
            cache.chap.BookmarkTitle = cache.strDwgcBH + ":" + cache.strDwgcMC + "工程";

            //插入单项工程数据
            XmlNodeList xnfs = cache.doc_temp.SelectNodes("//工程量清单项目清单/单项工程");

            Dictionary<string, XmlNode> xml_keys_gcl = new Dictionary<string, XmlNode>();  //工程量清单项目清单
            Dictionary<string, XmlNode> xml_keys_hc = new Dictionary<string, XmlNode>();  //三材价格
            foreach (XmlNode xn in xnfs)
            {
                XmlElement xe = (System.Xml.XmlElement)xn;
                string gclkey = xe.GetAttribute("XMBH");  //项目编号
                if (!xml_keys_gcl.ContainsKey(gclkey))
                    xml_keys_gcl.Add(gclkey, xn);

                string xmbh = xe.GetAttribute("XMBH");  //项目编号
                string dwgcbh = xe.GetAttribute("DWGCBH");  //单位工程编号
                string sgdwgcbh = xe.GetAttribute("SGDWGCBH");  //施工单位工程编号
                // This builds the same composite key as the graphic-trading variant: XMBH, DWGCBH,
                // SGDWGCBH and the attribute named by StringLookup.hJNbpYYiVI(1866), joined with
                // "-".
                string hckey = xmbh + "-" + dwgcbh + "-" + sgdwgcbh + "-" + xe.GetAttribute(StringLookup.hJNbpYYiVI(1866));
                if (!xml_keys_hc.ContainsKey(hckey))
                    xml_keys_hc.Add(hckey, xn);
            }

            ReportProgress(((int)(Math.Round(6 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-三材分析表");
            CYNONEX.TB.tFbfx_31.WriteFbfx(pdf, cache);
            ReportProgress(((int)(Math.Round(21 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-子目分析表     ");
            CYNONEX.TB.tZjfj_31.WriteZjfj(pdf, cache);
            ReportProgress(((int)(Math.Round(24 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-清单汇总表     ");
            CYNONEX.TB.tQdhz_31.WriteFbfx(pdf, cache);
            ReportProgress(((int)(Math.Round(12 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-测算汇总表     ");
            CYNONEX.TB.tCsxm_31.WriteCsxm1(pdf, cache);
            ReportProgress(((int)(Math.Round(15 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-施工组织措施费表");
            CYNONEX.TB.tQtxm_31.WriteQtxm(pdf, cache);
            ReportProgress(((int)(Math.Round(18 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-计日工汇总表   ");
            CYNONEX.TB.tLxgz_31.WriteJrg(pdf, cache);
            ReportProgress(((int)(Math.Round(3 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-工程量清单计价表");
            CYNONEX.TB.Gcxmzjb_31.WriteGcxmzjb(pdf, cache);
            ReportProgress(((int)(Math.Round(33 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-分部小结表");
            CYNONEX.TB.tQcfl_31.WriteQcfl(pdf, cache);
            ReportProgress(((int)(Math.Round(45 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-土建 措施项目报价表");
            CYNONEX.TB.tTbgycl_31.WriteTbgycl(pdf, cache);
            ReportProgress(((int)(Math.Round(36 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-配比资材表");
            CYNONEX.TB.tPbzc_31.WritePbzc(pdf, cache);
            ReportProgress(((int)(Math.Round(39 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-投标供应材料表");
            CYNONEX.TB.tZbgycl_31.WriteFbrCl(pdf, cache);
            ReportProgress(((int)(Math.Round(45 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-投标供应机械表");
            CYNONEX.TB.tTbrcg_31.WriteTbrcg(pdf, cache, xml_keys_gcl);
            ReportProgress(((int)(Math.Round(42 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-招标供应机械表");
            CYNONEX.TB.tZbgyjx_31.WriteZbgyjx(pdf, cache);
            ReportProgress(((int)(Math.Round(48 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-投标供应机械表");
            CYNONEX.TB.tTbgyjx_31.WriteTbgyjx(pdf, cache, xml_keys_hc);
            ReportProgress(((int)(Math.Round(60 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-人工费调价系数配比");
            CYNONEX.TB.tRgfdjhz_31.WriteRgfdjhz(pdf, cache, xml_keys_gcl);
            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-材料机械价差调整表");
            tHsu0XnwW4yNLZhnPQ.QqEepTc2hIj0QYI5gr.WCSSsffWxS(pdf, cache);
            ReportProgress(((int)(Math.Round(33 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-分部小结表");
            CYNONEX.TB.tQcfl_31.WriteQcfl2(pdf, cache);
            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-价差调整汇总表");
            RGY7IgprAnAAt1dmsm.F8tKgDGs9fo1clotg1.MBbSNvWipX(pdf, cache, xml_keys_gcl);
            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-价差调整费用表");
            n69lO154FtApGgsIU2.olT68eDcdKCIqLKSeR.havSOw7FTf(pdf, cache);
            ReportProgress(((int)(Math.Round(54 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-工程单价发现法换算仪表");
            CYNONEX.TB.tGcdjde_31.Writegcdjde(pdf, cache, xml_keys_gcl);
            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-分部小结QCA表    ");
            ggSmX2YBw07JOnmbQ5.pKKrn5xA5fJrgAKcRF.c4T5vdBcRb(pdf, cache);
            ReportProgress(100, cache.strDwgcMC, "工程-加入pdf文档       ");
            pdf.AddInChapter(cache.chap, true);
            pdf.NewPage();
        }

        /// <summary>
        /// Current layout, with the same outline as GenerateLegacyReport. The differences are the
        /// "_New" cover and total-price writers and dispatch through WriteUnits. Output again goes
        /// to the "_1_zb.pdf" part file first, and wVgTOUtn0Y runs in every finally block.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GenerateReport(string tradeType, string limitPdfPath, string outputPath, string auditPdfPath, string listPdfPath, Alvorio.ZTB.Core.PDFGenerate pdf, ElvaLio.GlobalCache cache)
        {
            string part1Path = "";
            string part2Path = "";
            if (tradeType == "场内交易")
            {
                FileStream fileStream = null;
                List<int> pageNumbers = new List<int>();
                try
                {
                    part2Path = outputPath.Substring(0, outputPath.Length - 4) + "_2_zb.pdf";
                    part1Path = outputPath.Substring(0, outputPath.Length - 4) + "_1_zb.pdf";
                    pdf.Pdfwriter = pdf.NewDocumentFor416(part1Path, out fileStream);
                    if (pdf.Pdfwriter == null) throw new Exception("打开文档对象出错，程序终止");
                    pdf.AddWaterMark(ElvaLio.Properties.Resources.水印, false);
                    pdf.OpenPdf();
                    // Unlike the legacy short path, this one makes no qDQT9DvhaZ calls.
                    // pageNumbers therefore reaches wVgTOUtn0Y empty when the limit file ends with
                    // "清单.pdf".
                    if (limitPdfPath.EndsWith("清单.pdf"))
                    {
                        ReportProgress(30, "插入清单文件...", "");
                        pdf.InsertPDF(listPdfPath, "清单文件");
                        ReportProgress(60, "插入审核表文件...", "");
                        pdf.InsertPDF(auditPdfPath, "审核表文件");
                        ReportProgress(100, "插入审核表文件...", "");
                        pdf.InsertPDF(limitPdfPath, "最大投标限价设置");
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(cache.strXml)) //传入单个单位工程的xml字符串
                            cache.xmlDoc = PdfXmlHelper.PASTJOB59H(cache.strXml, new List<string>() { "dwgc" });
                        else //传入单位工程xml
                            cache.xmlDoc = PdfXmlHelper.x2oTwYb95W(cache.strXmlPath, new List<string>() { "dwgc" });

                        XmlNode root = cache.ReadNode("/dwgc");
                        XmlElement xnf0 = (XmlElement)root;

                        // As in the legacy flow, this root number is the one every later unit
                        // chapter is built from.
                        cache.strDwgcBH = xnf0.GetAttribute("DWGCBH");
                        //插入封面
                        ReportProgress(20, "插入封面...", "");
                        // Cover_New replaces Cover_31. The surrounding steps and the page bracket
                        // are unchanged.
                        CYNONEX.ZB.Cover_New.WriteCover(pdf, cache);

                        PdfXmlHelper.qDQT9DvhaZ(pageNumbers, pdf.Pdfwriter.PageNumber, false);
                        ReportProgress(60, "插入清单文件...", "");
                        pdf.InsertPDF(listPdfPath, "清单文件");

                        ReportProgress(100, "插入审核表文件...", "");
                        pdf.InsertPDF(auditPdfPath, "审核表文件");
                        PdfXmlHelper.qDQT9DvhaZ(pageNumbers, pdf.Pdfwriter.PageNumber, true);

                        GC.Collect();
                        // WriteUnits receives cache.strXml. When that text is empty, it reads the
                        // file at cache.strXmlPath instead.
                        WriteUnits(cache.strXml, cache, pdf, tradeType);
                    }
                    ReportProgress(100, "数据处理完毕...", "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {

                    pdf.ClosePdf();
                    if (fileStream != null)
                    {
                        fileStream.Close();
                        fileStream.Dispose();
                    }

                    // Runs even after a failure, with whatever pages qDQT9DvhaZ had recorded by
                    // then.
                    PdfXmlHelper.wVgTOUtn0Y(part1Path, outputPath, part2Path, pageNumbers);
                }
            }
            else if (tradeType == "图形交易")
            {
                // The writers here are tCover_New and Zongjia_New, and dispatch goes through
                // WriteUnits to WriteGraphicTradingUnit. Otherwise this branch follows the legacy
                // "图形交易" steps.
                FileStream _filestream = null;
                List<int> _pagenum = new List<int>();
                try
                {
                    part2Path = outputPath.Substring(0, outputPath.Length - 4) + "_2_zb.pdf";
                    part1Path = outputPath.Substring(0, outputPath.Length - 4) + "_1_zb.pdf";
                    pdf.Pdfwriter = pdf.NewDocumentFor416(part1Path, out _filestream);
                    if (pdf.Pdfwriter == null) throw new Exception("打开文档对象出错，程序终止");
                    pdf.AddWaterMark(ElvaLio.Properties.Resources.水印, false);
                    pdf.OpenPdf();

                    if (!string.IsNullOrEmpty(cache.strXml)) //传入单个单位工程的xml字符串
                        cache.xmlDoc = PdfXmlHelper.PASTJOB59H(cache.strXml, new List<string>() { "dwgc" });
                    else //传入单位工程xml
                        cache.xmlDoc = PdfXmlHelper.x2oTwYb95W(cache.strXmlPath, new List<string>() { "dwgc" });

                    XmlNode root = cache.ReadNode("/dwgc");
                    XmlElement xnf0 = (XmlElement)root;

                    cache.strDwgcBH = xnf0.GetAttribute("DWGCBH");
                    XmlNodeList xml_temps = cache.ReadNodes("//tempXmlStr/dwgc");
                    ReportProgress(100, "", "");
                    //插入封面
                    CYNONEX.TB.tCover_New.WriteCover(pdf, cache);
                    // The bracket opens after the cover and, below, closes before the Zongjia_New
                    // table.
                    PdfXmlHelper.qDQT9DvhaZ(_pagenum, pdf.Pdfwriter.PageNumber, false);

                    ReportProgress(100, "插入清单文件...", "");
                    pdf.InsertPDF(listPdfPath, "清单文件");

                    ReportProgress(100, "插入审核表文件...", "");
                    pdf.InsertPDF(auditPdfPath, "审核表文件");
                    PdfXmlHelper.qDQT9DvhaZ(_pagenum, pdf.Pdfwriter.PageNumber, true);

                    //插入总价表
                    ReportProgress(100, "插入总价表...", "");
                    CYNONEX.TB.Zongjia_New.WriteCover(pdf, cache);

                    GC.Collect();
                    // Each "dwgc" element reached by WriteUnits goes to WriteGraphicTradingUnit in
                    // this branch.
                    WriteUnits(cache.strXml, cache, pdf, tradeType);

                    ReportProgress(100, "数据处理完毕...", "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    pdf.ClosePdf();
                    if (_filestream != null)
                    {
                        _filestream.Close();
                        _filestream.Dispose();
                    }

                    PdfXmlHelper.wVgTOUtn0Y(part1Path, outputPath, part2Path, _pagenum);
                }
            }
            else if (tradeType == "图形电子标")
            {
                // This branch is identical to the "图形交易" branch above except for the tradeType
                // handed on, which makes WriteUnits call WriteGraphicBidUnit.
                FileStream _filestream = null;
                List<int> _pagenum = new List<int>();
                try
                {
                    part2Path = outputPath.Substring(0, outputPath.Length - 4) + "_2_zb.pdf";
                    part1Path = outputPath.Substring(0, outputPath.Length - 4) + "_1_zb.pdf";
                    pdf.Pdfwriter = pdf.NewDocumentFor416(part1Path, out _filestream);
                    if (pdf.Pdfwriter == null) throw new Exception("打开文档对象出错，程序终止");
                    pdf.AddWaterMark(ElvaLio.Properties.Resources.水印, false);
                    pdf.OpenPdf();

                    if (!string.IsNullOrEmpty(cache.strXml)) //传入单个单位工程的xml字符串
                        cache.xmlDoc = PdfXmlHelper.PASTJOB59H(cache.strXml, new List<string>() { "dwgc" });
                    else //传入单位工程xml
                        cache.xmlDoc = PdfXmlHelper.x2oTwYb95W(cache.strXmlPath, new List<string>() { "dwgc" });

                    XmlNode root = cache.ReadNode("/dwgc");
                    XmlElement xnf0 = (XmlElement)root;

                    cache.strDwgcBH = xnf0.GetAttribute("DWGCBH");
                    XmlNodeList xml_temps = cache.ReadNodes("//tempXmlStr/dwgc");
                    ReportProgress(100, "", "");
                    //插入封面
                    CYNONEX.TB.tCover_New.WriteCover(pdf, cache);
                    PdfXmlHelper.qDQT9DvhaZ(_pagenum, pdf.Pdfwriter.PageNumber, false);

                    ReportProgress(100, "插入清单文件...", "");
                    pdf.InsertPDF(listPdfPath, "清单文件");

                    ReportProgress(100, "插入审核表文件...", "");
                    pdf.InsertPDF(auditPdfPath, "审核表文件");
                    PdfXmlHelper.qDQT9DvhaZ(_pagenum, pdf.Pdfwriter.PageNumber, true);

                    //插入总价表
                    ReportProgress(100, "插入总价表...", "");
                    CYNONEX.TB.Zongjia_New.WriteCover(pdf, cache);

                    GC.Collect();
                    // The "图形电子标" string routes every unit to WriteGraphicBidUnit.
                    WriteUnits(cache.strXml, cache, pdf, tradeType);

                    ReportProgress(100, "数据处理完毕...", "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    pdf.ClosePdf();
                    if (_filestream != null)
                    {
                        _filestream.Close();
                        _filestream.Dispose();
                    }

                    PdfXmlHelper.wVgTOUtn0Y(part1Path, outputPath, part2Path, _pagenum);
                }
            }
        }

        /// <summary>
        /// This streaming dispatcher has the same reader settings and the same loop as
        /// WriteLegacyUnits. It targets the "_New" unit writers. ReadNode advances past each "dwgc"
        /// element, so the loop only calls Read when it does not read a unit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteUnits(string xmlPath, ElvaLio.GlobalCache cache, Alvorio.ZTB.Core.PDFGenerate pdf, string tradeType)
        {
            XmlDocument xDoc = new XmlDocument();

            // The parameter named xmlPath is read as XML text through a StringReader. The file
            // path comes from cache.strXmlPath when that text is null or empty.
            using (var pReader = string.IsNullOrEmpty(xmlPath) ? new XmlTextReader(cache.strXmlPath) : new XmlTextReader(new StringReader(xmlPath)))
            {
                pReader.XmlResolver = null;
                pReader.WhitespaceHandling = WhitespaceHandling.Significant;
                string nodeName = "";
                while (!pReader.EOF)
                {
                    if (pReader.NodeType == XmlNodeType.Element)
                    {
                        nodeName = pReader.Name;
                        if (nodeName == "dwgc")
                        {
                            // The element, with everything inside it, is turned into one detached
                            // node. Nested "dwgc" elements travel inside it rather than being
                            // dispatched again.
                            XmlNode xnf = xDoc.ReadNode(pReader);
                            // An unmatched trade type leaves the element read and unused, and the
                            // loop continues with the next node.
                            if (tradeType == "场内交易")
                            {
                                WriteTradingUnit((System.Xml.XmlElement)xnf, cache, pdf);
                            }
                            else if (tradeType == "图形交易")
                            {
                                WriteGraphicTradingUnit((System.Xml.XmlElement)xnf, cache, pdf);
                            }
                            else if (tradeType == "图形电子标")
                            {
                                WriteGraphicBidUnit((System.Xml.XmlElement)xnf, cache, pdf);
                            }
                        }
                        else
                        {
                            pReader.Read();
                            continue;
                        }
                    }
                    else
                    {
                        pReader.Read();
                        continue;
                    }
                }
            }

        }

        /// <summary>
        /// Writes one chapter of "_New" ZB tables for an on-site unit. The order differs from the
        /// legacy version: Lxgz_New now comes before Qtxm_New, and there is no WriteQcfl2 call.
        /// doc_temp, strDwgcMC and chap are set first, as every writer depends on them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteTradingUnit(System.Xml.XmlElement unitElement, ElvaLio.GlobalCache cache, Alvorio.ZTB.Core.PDFGenerate pdf)
        {
            // doc_temp holds this unit only while its tables are written. The next dispatched unit
            // replaces it.
            cache.doc_temp.LoadXml(unitElement.OuterXml);
            cache.strDwgcMC = unitElement.GetAttribute("DWGCMC");
            // strDwgcBH is not reassigned here, so every unit's chapter number comes from the root
            // read in GenerateReport.
            cache.chap = pdf.CreateChapter(cache.strDwgcBH);
            cache.chap.BookmarkTitle = cache.strDwgcBH + ":" + cache.strDwgcMC + "工程";
            ReportProgress(((int)(Math.Round(18 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-封面        ");
            CYNONEX.ZB.FBFX_New.WriteFbfx(pdf, cache);
            ReportProgress(((int)(Math.Round(36 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-测算汇总表");
            CYNONEX.ZB.Csxm1_New.WriteCsxm1(pdf, cache);
            // The percent passed is 54, reduced from 54 * 2.0 / 2 * 100 = 5400 to 54. It is
            // reported before the 45 step, because the table order was swapped but the numbers
            // were not.
            ReportProgress(((int)(Math.Round(54 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-利息费用");
            CYNONEX.ZB.Lxgz_New.WriteJrg(pdf, cache);
            ReportProgress(((int)(Math.Round(45 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-施工组织措施费表");
            CYNONEX.ZB.Qtxm_New.WriteQtxm(pdf, cache);
            ReportProgress(((int)(Math.Round(63 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-招标供应材料表");
            CYNONEX.ZB.Zbgycl_New.WriteFbrCl(pdf, cache);
            ReportProgress(((int)(Math.Round(72 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-招标供应机械台班");
            CYNONEX.ZB.Zbgyjx_New.WriteFbrCl(pdf, cache);
            ReportProgress(((int)(Math.Round(81 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-招标供应商砼配置");
            CYNONEX.ZB.Zbgyss_New.WriteFbrCl(pdf, cache);
            ReportProgress(((int)(Math.Round(33 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-分部小结表");
            // The subsection summary comes from CYNONEX.TB here, not CYNONEX.ZB, and it is written once
            // for each unit.
            CYNONEX.TB.Qcfl_New.WriteQcfl(pdf, cache);
            // The final 100 is reported per unit, just before the chapter is added.
            ReportProgress(100, cache.strDwgcMC, "工程-加入pdf文档       ");
            pdf.AddInChapter(cache.chap, true);
            pdf.NewPage();
        }

        /// <summary>
        /// Writes one chapter of "_New" TB tables for a graphic-trading unit. It builds both
        /// lookups from the unit's "单项工程" nodes, but here both use the XMBH attribute alone as key.
        /// The writers then run in the same order as the legacy graphic version, except for the
        /// five unnamed-class writers near the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteGraphicTradingUnit(System.Xml.XmlElement unitElement, ElvaLio.GlobalCache cache, Alvorio.ZTB.Core.PDFGenerate pdf)
        {
            cache.doc_temp.LoadXml(unitElement.OuterXml);
            cache.strDwgcMC = unitElement.GetAttribute("DWGCMC");
            cache.chap = pdf.CreateChapter(cache.strDwgcBH);
            cache.chap.BookmarkTitle = cache.strDwgcBH + ":" + cache.strDwgcMC + "工程";

            //插入单项工程数据
            XmlNodeList xnfs = cache.doc_temp.SelectNodes("//工程量清单项目清单/单项工程");

            Dictionary<string, XmlNode> xml_keys_gcl = new Dictionary<string, XmlNode>();  //工程量清单项目清单
            Dictionary<string, XmlNode> xml_keys_hc = new Dictionary<string, XmlNode>();  //三材价格
            foreach (XmlNode xn in xnfs)
            {
                XmlElement xe = (System.Xml.XmlElement)xn;
                string gclkey = xe.GetAttribute("XMBH");  //项目编号
                if (!xml_keys_gcl.ContainsKey(gclkey))
                    xml_keys_gcl.Add(gclkey, xn);

                // Because this key is XMBH again and the same first-wins guard applies,
                // xml_keys_hc ends with exactly the same keys and nodes as xml_keys_gcl.
                string hckey = xe.GetAttribute("XMBH");  //项目编号
                if (!xml_keys_hc.ContainsKey(hckey))
                    xml_keys_hc.Add(hckey, xn);
            }

            ReportProgress(((int)(Math.Round(6 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-三材分析表");
            CYNONEX.TB.tFbfx_New.WriteFbfx(pdf, cache);
            ReportProgress(((int)(Math.Round(21 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-子目分析表     ");
            CYNONEX.TB.tZjfj_New.WriteZjfj(pdf, cache);
            ReportProgress(((int)(Math.Round(24 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-清单汇总表     ");
            CYNONEX.TB.tQdhz_New.WriteFbfx(pdf, cache);
            ReportProgress(((int)(Math.Round(12 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-测算汇总表     ");
            CYNONEX.TB.tCsxm_New.WriteCsxm1(pdf, cache);
            ReportProgress(((int)(Math.Round(15 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-施工组织措施费表");
            CYNONEX.TB.tQtxm_New.WriteQtxm(pdf, cache);
            ReportProgress(((int)(Math.Round(18 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-计日工汇总表   ");
            CYNONEX.TB.tLxgz_New.WriteJrg(pdf, cache);
            ReportProgress(((int)(Math.Round(3 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-工程量清单计价表");
            CYNONEX.TB.Gcxmzjb_New.WriteGcxmzjb(pdf, cache);
            ReportProgress(((int)(Math.Round(33 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-分部小结表");
            CYNONEX.TB.tQcfl_New.WriteQcfl(pdf, cache);
            ReportProgress(((int)(Math.Round(45 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-土建 措施项目报价表");
            CYNONEX.TB.tTbgycl_New.WriteTbgycl(pdf, cache);
            ReportProgress(((int)(Math.Round(36 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-配比资材表");
            CYNONEX.TB.tPbzc_New.WritePbzc(pdf, cache);
            ReportProgress(((int)(Math.Round(39 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-投标供应材料表");
            CYNONEX.TB.tZbgycl_New.WriteFbrCl(pdf, cache);
            ReportProgress(((int)(Math.Round(45 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-投标供应机械表");
            CYNONEX.TB.tTbrcg_New.WriteTbrcg(pdf, cache, xml_keys_gcl);
            ReportProgress(((int)(Math.Round(42 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-招标供应机械表");
            CYNONEX.TB.tZbgyjx_New.WriteZbgyjx(pdf, cache);
            ReportProgress(((int)(Math.Round(48 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-投标供应机械表");
            // WriteTbgyjx gets xml_keys_hc, which in this version holds the same XMBH entries as
            // the lookup the other writers receive.
            CYNONEX.TB.tTbgyjx_New.WriteTbgyjx(pdf, cache, xml_keys_hc);
            ReportProgress(((int)(Math.Round(60 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-人工费调价系数配比");
            CYNONEX.TB.tRgfdjhz_New.WriteRgfdjhz(pdf, cache, xml_keys_gcl);
            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-材料机械价差调整表");
            // zuH53X0iDnm7AxRmH8.k9uSXJ7ea3 sits where the legacy unit called WCSSsffWxS and takes
            // only pdf and cache. The legacy WriteQcfl2 step that followed it has no counterpart
            // here.
            Atg73LSstFf90dtekU.zuH53X0iDnm7AxRmH8.k9uSXJ7ea3(pdf, cache);
            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-价差调整汇总表");
            // wbi5Ei7haZGcC6c6wV.CekSaq3bgV receives the XMBH lookup, in the position of the
            // legacy MBbSNvWipX call.
            XbG32EiMcxGqXQJvtF.wbi5Ei7haZGcC6c6wV.CekSaq3bgV(pdf, cache, xml_keys_gcl);
            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-价差调整费用表");
            xNv7UoIE11EF52R4uE.w6e0jiKEAkIbsDenxZ.PTySFmjA1s(pdf, cache);
            ReportProgress(((int)(Math.Round(54 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-工程单价发现法换算仪表");
            CYNONEX.TB.tGcdjde_New.Writegcdjde(pdf, cache, xml_keys_gcl);
            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-分部小结QCA表    ");
            // R76E2Saomx2cnHjScT.hSU5Mjlr7V is the last writer before the chapter is added and the
            // page advanced.
            CSNe9RtEcFCCU8vDMr.R76E2Saomx2cnHjScT.hSU5Mjlr7V(pdf, cache);
            ReportProgress(100, cache.strDwgcMC, "工程-加入pdf文档       ");
            pdf.AddInChapter(cache.chap, true);
            pdf.NewPage();
        }

        /// <summary>
        /// Matches WriteGraphicTradingUnit line for line, including the XMBH-only keys and the same
        /// writer order. Edits to either method need the same edit in the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteGraphicBidUnit(System.Xml.XmlElement unitElement, ElvaLio.GlobalCache cache, Alvorio.ZTB.Core.PDFGenerate pdf)
        {
            cache.doc_temp.LoadXml(unitElement.OuterXml);
            cache.strDwgcMC = unitElement.GetAttribute("DWGCMC");
            cache.chap = pdf.CreateChapter(cache.strDwgcBH);
            cache.chap.BookmarkTitle = cache.strDwgcBH + ":" + cache.strDwgcMC + "工程";

            //插入单项工程数据
            XmlNodeList xnfs = cache.doc_temp.SelectNodes("//工程量清单项目清单/单项工程");

            Dictionary<string, XmlNode> xml_keys_gcl = new Dictionary<string, XmlNode>();  //工程量清单项目清单
            Dictionary<string, XmlNode> xml_keys_hc = new Dictionary<string, XmlNode>();  //三材价格
            foreach (XmlNode xn in xnfs)
            {
                XmlElement xe = (System.Xml.XmlElement)xn;
                string gclkey = xe.GetAttribute("XMBH");  //项目编号
                if (!xml_keys_gcl.ContainsKey(gclkey))
                    xml_keys_gcl.Add(gclkey, xn);

                // As in the trading variant, this key duplicates gclkey, so both lookups hold
                // identical entries.
                string hckey = xe.GetAttribute("XMBH");  //项目编号
                if (!xml_keys_hc.ContainsKey(hckey))
                    xml_keys_hc.Add(hckey, xn);
            }

            ReportProgress(((int)(Math.Round(6 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-三材分析表");
            CYNONEX.TB.tFbfx_New.WriteFbfx(pdf, cache);
            ReportProgress(((int)(Math.Round(21 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-子目分析表     ");
            CYNONEX.TB.tZjfj_New.WriteZjfj(pdf, cache);
            ReportProgress(((int)(Math.Round(24 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-清单汇总表     ");
            CYNONEX.TB.tQdhz_New.WriteFbfx(pdf, cache);
            ReportProgress(((int)(Math.Round(12 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-测算汇总表     ");
            CYNONEX.TB.tCsxm_New.WriteCsxm1(pdf, cache);
            ReportProgress(((int)(Math.Round(15 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-施工组织措施费表");
            CYNONEX.TB.tQtxm_New.WriteQtxm(pdf, cache);
            ReportProgress(((int)(Math.Round(18 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-计日工汇总表   ");
            CYNONEX.TB.tLxgz_New.WriteJrg(pdf, cache);
            ReportProgress(((int)(Math.Round(3 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-工程量清单计价表");
            CYNONEX.TB.Gcxmzjb_New.WriteGcxmzjb(pdf, cache);
            ReportProgress(((int)(Math.Round(33 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-分部小结表");
            CYNONEX.TB.tQcfl_New.WriteQcfl(pdf, cache);
            ReportProgress(((int)(Math.Round(45 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-土建 措施项目报价表");
            CYNONEX.TB.tTbgycl_New.WriteTbgycl(pdf, cache);
            ReportProgress(((int)(Math.Round(36 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-配比资材表");
            CYNONEX.TB.tPbzc_New.WritePbzc(pdf, cache);
            ReportProgress(((int)(Math.Round(39 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-投标供应材料表");
            CYNONEX.TB.tZbgycl_New.WriteFbrCl(pdf, cache);
            ReportProgress(((int)(Math.Round(45 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-投标供应机械表");
            CYNONEX.TB.tTbrcg_New.WriteTbrcg(pdf, cache, xml_keys_gcl);
            ReportProgress(((int)(Math.Round(42 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-招标供应机械表");
            CYNONEX.TB.tZbgyjx_New.WriteZbgyjx(pdf, cache);
            ReportProgress(((int)(Math.Round(48 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-投标供应机械表");
            CYNONEX.TB.tTbgyjx_New.WriteTbgyjx(pdf, cache, xml_keys_hc);
            ReportProgress(((int)(Math.Round(60 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-人工费调价系数配比");
            CYNONEX.TB.tRgfdjhz_New.WriteRgfdjhz(pdf, cache, xml_keys_gcl);
            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-材料机械价差调整表");
            Atg73LSstFf90dtekU.zuH53X0iDnm7AxRmH8.k9uSXJ7ea3(pdf, cache);
            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-价差调整汇总表");
            XbG32EiMcxGqXQJvtF.wbi5Ei7haZGcC6c6wV.CekSaq3bgV(pdf, cache, xml_keys_gcl);
            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-价差调整费用表");
            xNv7UoIE11EF52R4uE.w6e0jiKEAkIbsDenxZ.PTySFmjA1s(pdf, cache);
            ReportProgress(((int)(Math.Round(54 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-工程单价发现法换算仪表");
            CYNONEX.TB.tGcdjde_New.Writegcdjde(pdf, cache, xml_keys_gcl);
            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-分部小结QCA表    ");
            CSNe9RtEcFCCU8vDMr.R76E2Saomx2cnHjScT.hSU5Mjlr7V(pdf, cache);
            ReportProgress(100, cache.strDwgcMC, "工程-加入pdf文档       ");
            pdf.AddInChapter(cache.chap, true);
            pdf.NewPage();
        }

        /// <summary>
        /// Writes the report in one pass to cache.strPath through the plain-named writers. It loads
        /// the XML with cache.InitXML, adds no watermark, creates no part files and never calls
        /// qDQT9DvhaZ or wVgTOUtn0Y. On-site output is a single chapter built from the root. The
        /// graphic branches loop over "//tempXmlStr/dwgc" elements in memory instead of streaming.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GenerateReportDirect(string tradeType, string limitPdfPath, string outputPath, string auditPdfPath, string listPdfPath, Alvorio.ZTB.Core.PDFGenerate pdf, ElvaLio.GlobalCache cache)
        {
            if (tradeType == "场内交易")
            {
                FileStream fileStream = null;
                try
                {
                    // The target is cache.strPath, not outputPath, which this method never reads.
                    // Only the out fileStream from this call is kept for cleanup in finally.
                    pdf.NewDocumentFor416(cache.strPath, out fileStream);
                    if (pdf.Pdfwriter == null) throw new Exception("打开文档对象出错，程序终止");
                    pdf.OpenPdf();
                    // The same limit-file short path as in GenerateReport: the three PDFs are
                    // inserted and no XML is read.
                    if (limitPdfPath.EndsWith("清单.pdf"))
                    {
                        ReportProgress(30, "插入清单文件...", "");
                        pdf.InsertPDF(listPdfPath, "清单文件");
                        ReportProgress(60, "插入审核表文件...", "");
                        pdf.InsertPDF(auditPdfPath, "审核表文件");
                        ReportProgress(100, "插入审核表文件...", "");
                        pdf.InsertPDF(limitPdfPath, "最大投标限价设置");
                    }
                    else
                    {
                        // InitXML receives the XML text when strXml is non-empty, and otherwise
                        // the path in strXmlPath.
                        if (!string.IsNullOrEmpty(cache.strXml)) cache.InitXML(cache.strXml);
                        else cache.InitXML(cache.strXmlPath);
                        XmlNode nd = cache.ReadNode("/dwgc");
                        // Both strXMMC and strDwgcMC are taken from the DWGCMC attribute here. The
                        // graphic branches instead take strXMMC from XMMC.
                        cache.strXMMC = ((XmlElement)nd).GetAttribute("DWGCMC");
                        cache.strDwgcMC = ((XmlElement)nd).GetAttribute("DWGCMC");
                        cache.strDwgcBH = ((XmlElement)nd).GetAttribute("DWGCBH");
                        ReportProgress(20, "插入封面...", "");
                        CYNONEX.ZB.Cover.WriteCover(pdf, cache);
                        ReportProgress(60, "插入清单文件...", "");
                        pdf.InsertPDF(listPdfPath, "清单文件");
                        ReportProgress(100, "插入审核表文件...", "");
                        pdf.InsertPDF(auditPdfPath, "审核表文件");
                        // Only one chapter is built, for the root element, and it follows the
                        // inserted PDFs. No per-unit iteration happens in this branch.
                        cache.chap = pdf.CreateChapter(cache.strDwgcBH);
                        cache.chap.BookmarkTitle = cache.strDwgcBH + ":" + cache.strDwgcMC + "工程";
                        // The reported percent equals the literal, here 18, through the same
                        // round-and-divide expression as the unit writers.
                        ReportProgress(((int)(Math.Round(18 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-封面        ");
                        CYNONEX.ZB.FBFX.WriteFbfx(pdf, cache);
                        ReportProgress(((int)(Math.Round(36 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-测算汇总表");
                        CYNONEX.ZB.Csxm1.WriteCsxm1(pdf, cache);
                        ReportProgress(((int)(Math.Round(45 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-施工组织措施费表");
                        CYNONEX.ZB.Qtxm.WriteQtxm(pdf, cache);
                        ReportProgress(((int)(Math.Round(54 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-利息费用");
                        CYNONEX.ZB.Lxgz.WriteJrg(pdf, cache);
                        ReportProgress(((int)(Math.Round(63 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-招标供应材料表");
                        CYNONEX.ZB.Zbgycl.WriteFbrCl(pdf, cache);
                        ReportProgress(((int)(Math.Round(72 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-招标供应机械台班");
                        CYNONEX.ZB.Zbgyjx.WriteFbrCl(pdf, cache);
                        ReportProgress(((int)(Math.Round(81 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-招标供应商砼配置");
                        CYNONEX.ZB.Zbgyss.WriteFbrCl(pdf, cache);
                        ReportProgress(((int)(Math.Round(33 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-分部小结表");
                        // The subsection summary here comes from CYNONEX.TB.Qcfl, not from a ZB
                        // class, and is the last table before the chapter is added.
                        CYNONEX.TB.Qcfl.WriteQcfl(pdf, cache);
                        ReportProgress(100, cache.strDwgcMC, "工程-加入pdf文档       ");
                        // The chapter is added after its last table, and NewPage follows, as in
                        // the per-unit writers.
                        pdf.AddInChapter(cache.chap, true);
                        pdf.NewPage();
                    }
                    ReportProgress(100, "数据处理完毕...", "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Cleanup closes the writer and then the stream. There are no part files to
                    // merge, so nothing else runs here.
                    pdf.ClosePdf();
                    if (fileStream != null)
                    {
                        fileStream.Close();
                        fileStream.Dispose();
                    }
                }
            }
            else if (tradeType == "图形交易")
            {
                FileStream fileStream = null;
                try
                {
                    // This also writes to cache.strPath, and the return value is not stored.
                    pdf.NewDocumentFor416(cache.strPath, out fileStream);
                    if (pdf.Pdfwriter == null) throw new Exception("打开文档对象出错，程序终止");
                    pdf.OpenPdf();
                    if (!string.IsNullOrEmpty(cache.strXml)) cache.InitXML(cache.strXml);
                    else cache.InitXML(cache.strXmlPath);
                    XmlNode nd = cache.ReadNode("/dwgc");
                    // strXMMC comes from XMMC here, unlike the on-site branch, which used DWGCMC.
                    cache.strXMMC = ((XmlElement)nd).GetAttribute("XMMC");
                    cache.strDXGCMC = ((XmlElement)nd).GetAttribute("DWGCMC");
                    // ZDFCJMZT is read once from the root and decides, for every unit in the loop,
                    // which price-difference tables are written.
                    string sCopyMoney = ((XmlElement)nd).GetAttribute("ZDFCJMZT");
                    // GetAttribute returns "" for a missing DWGCMC. In that case strDXGCMC falls
                    // back to the project name in strXMMC, so it is only empty when both are
                    // empty.
                    if (cache.strDXGCMC == "")
                    {
                        cache.strDXGCMC = cache.strXMMC;
                    }
                    // The unit list is selected from the loaded document before the cover is
                    // written. If it is empty, the cover, the inserted PDFs and the total table
                    // are still produced, but no unit chapters.
                    XmlNodeList nds = cache.ReadNodes("//tempXmlStr/dwgc");
                    ReportProgress(100, "", "");
                    CYNONEX.TB.tCover.WriteCover(pdf, cache);
                    ReportProgress(100, "插入清单文件...", "");
                    pdf.InsertPDF(listPdfPath, "清单文件");
                    ReportProgress(100, "插入审核表文件...", "");
                    pdf.InsertPDF(auditPdfPath, "审核表文件");
                    ReportProgress(100, "插入总价表...", "");
                    CYNONEX.TB.Zongjia.WriteCover(pdf, cache);
                    // foreach casts each selected node to XmlElement. The XPath selects elements
                    // named "dwgc", so each item is an element.
                    foreach (XmlElement xr in nds)
                    {
                        // The chapter title and number are read from the loop element 'xr', so
                        // they change from one iteration to the next together with doc_temp.
                        cache.strDwgcMC = xr.GetAttribute("DWGCMC");
                        cache.strDwgcBH = xr.GetAttribute("DWGCBH");
                        cache.doc_temp.LoadXml(xr.OuterXml);
                        cache.chap = pdf.CreateChapter(cache.strDwgcBH);
                        cache.chap.BookmarkTitle = cache.strDwgcBH + ":" + cache.strDwgcMC + "工程";
                        // The table order here begins with tZjfj and tQdhz and then tFbfx, which
                        // differs from the "_New" unit writers. The percent literals follow the
                        // table, not its position.
                        ReportProgress(((int)(Math.Round(21 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-子目分析表     ");
                        CYNONEX.TB.tZjfj.WriteZjfj(pdf, cache);
                        ReportProgress(((int)(Math.Round(24 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-清单汇总表     ");
                        CYNONEX.TB.tQdhz.WriteFbfx(pdf, cache);
                        ReportProgress(((int)(Math.Round(6 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-三材分析表");
                        CYNONEX.TB.tFbfx.WriteFbfx(pdf, cache);
                        ReportProgress(((int)(Math.Round(12 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-测算汇总表     ");
                        CYNONEX.TB.tCsxm.WriteCsxm1(pdf, cache);
                        ReportProgress(((int)(Math.Round(15 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-施工组织措施费表");
                        CYNONEX.TB.tQtxm.WriteQtxm(pdf, cache);
                        ReportProgress(((int)(Math.Round(18 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-计日工汇总表   ");
                        CYNONEX.TB.tLxgz.WriteJrg(pdf, cache);
                        ReportProgress(((int)(Math.Round(3 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-工程量清单计价表");
                        CYNONEX.TB.Gcxmzjb.WriteGcxmzjb(pdf, cache);
                        ReportProgress(((int)(Math.Round(33 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-分部小结表");
                        CYNONEX.TB.tQcfl.WriteQcfl(pdf, cache);
                        ReportProgress(((int)(Math.Round(39 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-投标供应材料表");
                        CYNONEX.TB.tZbgycl.WriteFbrCl(pdf, cache);
                        ReportProgress(((int)(Math.Round(45 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-投标供应机械表");
                        // The plain-named writers in this loop take only pdf and cache. No XMBH
                        // lookup is built here.
                        CYNONEX.TB.tTbrcg.WriteTbrcg(pdf, cache);
                        ReportProgress(((int)(Math.Round(60 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-人工费调价系数配比");
                        CYNONEX.TB.tRgfdjhz.WriteRgfdjhz(pdf, cache);
                        // Only the exact string "0" counts. For ZDFCJMZT="0", the unit-price table
                        // here and the three price-difference tables below are written. For "1",
                        // or for a missing attribute that reads as "", both are skipped and only
                        // pIBSQufQ7m runs in their place.
                        if (sCopyMoney == "0")
                        {
                            ReportProgress(((int)(Math.Round(54 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-工程单价发现法换算仪表");
                            CYNONEX.TB.tJzgcdjde.WriteJzgcdjde(pdf, cache);
                        }
                        ReportProgress(((int)(Math.Round(45 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-土建 措施项目报价表");
                        CYNONEX.TB.tTbgycl.WriteTbgycl(pdf, cache);
                        ReportProgress(((int)(Math.Round(36 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-配比资材表");
                        CYNONEX.TB.tPbzc.WritePbzc(pdf, cache);
                        ReportProgress(((int)(Math.Round(48 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-投标供应机械表");
                        CYNONEX.TB.tTbgyjx.WriteTbgyjx(pdf, cache);
                        ReportProgress(((int)(Math.Round(42 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-招标供应机械表");
                        CYNONEX.TB.tZbgyjx.WriteZbgyjx(pdf, cache);
                        // The second check on the same flag picks between three tables
                        // (HpXSGlHKqy, Qi8Skkj0S6, AMqSJCuV61) and the single pIBSQufQ7m table.
                        if (sCopyMoney == "0")
                        {
                            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-价差调整汇总表");
                            S3w9XpCOq8pWWOEuFU.g63amAetA5ZpOIorTX.HpXSGlHKqy(pdf, cache);
                            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-材料机械价差调整表");
                            KSqfFFAjQ45dwSc6gi.tsi7L5fcwcFwckPbfQ.Qi8Skkj0S6(pdf, cache);
                            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-价差调整费用表");
                            YqZr5bbtHns3PN3hgT.WomLPxj5vubw9lcimN.AMqSJCuV61(pdf, cache);
                        }
                        else
                        {
                            // This branch writes one summary table through pIBSQufQ7m, on the same
                            // g63amAetA5ZpOIorTX class used by the "0" branch.
                            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-价差调整汇总表");
                            S3w9XpCOq8pWWOEuFU.g63amAetA5ZpOIorTX.pIBSQufQ7m(pdf, cache);
                        }
                        ReportProgress(100, cache.strDwgcMC, "工程-加入pdf文档       ");
                        // Each loop pass adds its own chapter and starts a new page, so units
                        // appear in the order XPath returned them.
                        pdf.AddInChapter(cache.chap, true);
                        pdf.NewPage();
                    }
                    ReportProgress(100, "数据处理完毕...", "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Cleanup matches the on-site branch: the writer is closed first, then the
                    // stream if one was opened.
                    pdf.ClosePdf();
                    if (fileStream != null)
                    {
                        fileStream.Close();
                        fileStream.Dispose();
                    }
                }
            }
            else if (tradeType == "图形电子标")
            {
                // This branch repeats the "图形交易" direct branch step for step, including the
                // ZDFCJMZT checks and the per-unit loop.
                FileStream fileStream = null;
                try
                {
                    pdf.NewDocumentFor416(cache.strPath, out fileStream);
                    if (pdf.Pdfwriter == null) throw new Exception("打开文档对象出错，程序终止");
                    pdf.OpenPdf();
                    if (!string.IsNullOrEmpty(cache.strXml)) cache.InitXML(cache.strXml);
                    else cache.InitXML(cache.strXmlPath);
                    XmlNode nd = cache.ReadNode("/dwgc");
                    cache.strXMMC = ((XmlElement)nd).GetAttribute("XMMC");
                    cache.strDXGCMC = ((XmlElement)nd).GetAttribute("DWGCMC");
                    // The same ZDFCJMZT flag read as in the graphic branch. Only the exact value
                    // "0" enables the extra tables.
                    string sCopyMoney = ((XmlElement)nd).GetAttribute("ZDFCJMZT");
                    if (cache.strDXGCMC == "")
                    {
                        cache.strDXGCMC = cache.strXMMC;
                    }
                    XmlNodeList nds = cache.ReadNodes("//tempXmlStr/dwgc");
                    ReportProgress(100, "", "");
                    CYNONEX.TB.tCover.WriteCover(pdf, cache);
                    ReportProgress(100, "插入清单文件...", "");
                    pdf.InsertPDF(listPdfPath, "清单文件");
                    ReportProgress(100, "插入审核表文件...", "");
                    pdf.InsertPDF(auditPdfPath, "审核表文件");
                    ReportProgress(100, "插入总价表...", "");
                    CYNONEX.TB.Zongjia.WriteCover(pdf, cache);
                    // As in the graphic branch, each pass reassigns strDwgcMC, strDwgcBH, doc_temp
                    // and chap from the current element before any writer runs.
                    foreach (XmlElement xr in nds)
                    {
                        cache.strDwgcMC = xr.GetAttribute("DWGCMC");
                        cache.strDwgcBH = xr.GetAttribute("DWGCBH");
                        cache.doc_temp.LoadXml(xr.OuterXml);
                        cache.chap = pdf.CreateChapter(cache.strDwgcBH);
                        cache.chap.BookmarkTitle = cache.strDwgcBH + ":" + cache.strDwgcMC + "工程";
                        ReportProgress(((int)(Math.Round(21 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-子目分析表     ");
                        CYNONEX.TB.tZjfj.WriteZjfj(pdf, cache);
                        ReportProgress(((int)(Math.Round(24 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-清单汇总表     ");
                        CYNONEX.TB.tQdhz.WriteFbfx(pdf, cache);
                        ReportProgress(((int)(Math.Round(6 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-三材分析表");
                        CYNONEX.TB.tFbfx.WriteFbfx(pdf, cache);
                        ReportProgress(((int)(Math.Round(12 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-测算汇总表     ");
                        CYNONEX.TB.tCsxm.WriteCsxm1(pdf, cache);
                        ReportProgress(((int)(Math.Round(15 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-施工组织措施费表");
                        CYNONEX.TB.tQtxm.WriteQtxm(pdf, cache);
                        ReportProgress(((int)(Math.Round(18 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-计日工汇总表   ");
                        CYNONEX.TB.tLxgz.WriteJrg(pdf, cache);
                        ReportProgress(((int)(Math.Round(3 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-工程量清单计价表");
                        CYNONEX.TB.Gcxmzjb.WriteGcxmzjb(pdf, cache);
                        ReportProgress(((int)(Math.Round(33 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-分部小结表");
                        CYNONEX.TB.tQcfl.WriteQcfl(pdf, cache);
                        ReportProgress(((int)(Math.Round(39 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-投标供应材料表");
                        CYNONEX.TB.tZbgycl.WriteFbrCl(pdf, cache);
                        ReportProgress(((int)(Math.Round(45 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-投标供应机械表");
                        CYNONEX.TB.tTbrcg.WriteTbrcg(pdf, cache);
                        ReportProgress(((int)(Math.Round(60 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-人工费调价系数配比");
                        CYNONEX.TB.tRgfdjhz.WriteRgfdjhz(pdf, cache);
                        // With ZDFCJMZT not equal to "0", this unit-price table is left out of
                        // every chapter.
                        if (sCopyMoney == "0")
                        {
                            ReportProgress(((int)(Math.Round(54 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-工程单价发现法换算仪表");
                            CYNONEX.TB.tJzgcdjde.WriteJzgcdjde(pdf, cache);
                        }
                        ReportProgress(((int)(Math.Round(45 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-土建 措施项目报价表");
                        CYNONEX.TB.tTbgycl.WriteTbgycl(pdf, cache);
                        ReportProgress(((int)(Math.Round(36 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-配比资材表");
                        CYNONEX.TB.tPbzc.WritePbzc(pdf, cache);
                        ReportProgress(((int)(Math.Round(48 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-投标供应机械表");
                        CYNONEX.TB.tTbgyjx.WriteTbgyjx(pdf, cache);
                        ReportProgress(((int)(Math.Round(42 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-招标供应机械表");
                        CYNONEX.TB.tZbgyjx.WriteZbgyjx(pdf, cache);
                        if (sCopyMoney == "0")
                        {
                            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-价差调整汇总表");
                            S3w9XpCOq8pWWOEuFU.g63amAetA5ZpOIorTX.HpXSGlHKqy(pdf, cache);
                            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-材料机械价差调整表");
                            KSqfFFAjQ45dwSc6gi.tsi7L5fcwcFwckPbfQ.Qi8Skkj0S6(pdf, cache);
                            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-价差调整费用表");
                            YqZr5bbtHns3PN3hgT.WomLPxj5vubw9lcimN.AMqSJCuV61(pdf, cache);
                        }
                        else
                        {
                            ReportProgress(((int)(Math.Round(51 * 2.0 / 2 * 100.0))) / 100, cache.strDwgcMC, "工程-价差调整汇总表");
                            S3w9XpCOq8pWWOEuFU.g63amAetA5ZpOIorTX.pIBSQufQ7m(pdf, cache);
                        }
                        ReportProgress(100, cache.strDwgcMC, "工程-加入pdf文档       ");
                        pdf.AddInChapter(cache.chap, true);
                        pdf.NewPage();
                    }
                    ReportProgress(100, "数据处理完毕...", "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Runs whether the loop finished or a writer threw, before the exception
                    // reaches the caller.
                    pdf.ClosePdf();
                    if (fileStream != null)
                    {
                        fileStream.Close();
                        fileStream.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Forwards progress to the creator unchanged. Top-level steps pass a message as title and
        /// an empty detail. Unit steps pass the unit name as title and a table label, some padded
        /// with spaces, as detail.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReportProgress(int percent, string title, string detail)
        {
            // A throw from tAuTinuSyA propagates into whichever report step called it and ends
            // that report through its finally block.
            _creator.tAuTinuSyA(percent, title, detail);
        }
    }
}
