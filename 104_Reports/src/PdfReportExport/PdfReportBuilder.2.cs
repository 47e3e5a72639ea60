/*
 * Builds a bid report PDF for the tender types "资格预审" and "公开招标". Each export opens an output
 * document through PDFGenerate, writes covers, and inserts the price and uploaded PDFs. It then
 * appends one chapter of tables per unit found in the bill XML. ExportPdf and ExportPdfByXPath
 * stream globalCache.strXml through DataTableObject or DataTableObject_two, while ExportPdfLegacy
 * walks nodes returned by globalCache.ReadNodes. Every unit step stores the unit's XML, name,
 * number and chapter in the shared GlobalCache before calling static writers that receive only
 * generate and globalCache.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using PdfWriterDialog.Properties;
using Reports.Pdf;
using App.Cover;

namespace PdfReportExport
{
    partial class PdfReportBuilder
    {
        /// <summary>
        /// Receives every progress update through Pbar and is set only by the constructor.
        /// </summary>
        TELLANOCreate dlgHost;
        /// <summary>
        /// The false initializer is overwritten by the constructor argument, and IsCancelled reads
        /// and writes this same field.
        /// </summary>
        private bool _locked = false;

        /// <summary>
        /// The parameter named _locked hides the field, so the field has to be written through
        /// this; a bare assignment would only copy the parameter onto itself.
        /// </summary>
        public PdfReportBuilder(TELLANOCreate dlgHost, bool _locked)
        {
            this.dlgHost = dlgHost;
            this._locked = _locked;
        }

        /// <summary>
        /// Gives direct access to _locked, so setting it replaces whatever value the constructor
        /// stored.
        /// </summary>
        public bool IsCancelled
        {
            get { return _locked; }
            set { _locked = value; }
        }

        /// <summary>
        /// Only the two exact tendertype strings tested below do anything. Any other value, null
        /// included, returns without creating a document. Unlike the other two exports, this one
        /// adds a watermark and writes per-unit chapters through DataTableObject.
        /// </summary>
        public void ExportPdf(string tendertype, string xmlsod, string xmlgcqd, string cover_path, string price_path, PDFGenerate generate, GlobalCache globalCache)
        {
            if (tendertype == "资格预审")
            {
                // Declared outside the try so the finally block can close it. It stays null unless
                // NewDocumentFor416 assigns it before failing.
                FileStream fs = null;
                try
                {
                    // Creates the output at globalCache.strPath and returns its backing stream.
                    // The Pdfwriter check then turns a failed open into an exception, and the
                    // finally block still runs.
                    generate.NewDocumentFor416(globalCache.strPath, out fs);
                    if (generate.Pdfwriter == null)
                        throw new Exception("打开PDF失败");
                    // The watermark is registered before OpenPdf. ExportPdfByXPath and
                    // ExportPdfLegacy make no AddWaterMark call, so among the three exports only
                    // this one's output carries it.
                    generate.AddWaterMark(Resources.水印, false);
                    generate.OpenPdf();
                    // EndsWith here is case-sensitive, so a bill named "x.PDF" takes the XML
                    // branch. A bill that is already a PDF is appended after the price and
                    // uploaded files, and no cover or unit chapters are generated.
                    if (xmlsod.EndsWith(".pdf"))
                    {
                        Pbar(30, "正在添加报价", "请稍后");
                        generate.InsertPDF(price_path, "报价文件");
                        Pbar(60, "正在添加已上传的文件", "请稍后");
                        generate.InsertPDF(cover_path, "已上传文件");
                        Pbar(100, "正在添加已上传的文件", "请稍后");
                        generate.InsertPDF(xmlsod, "清单文件");
                    }
                    else
                    {
                        // The generated cover comes first, then the two inserted PDFs, then the
                        // unit chapters. The chapters are read from globalCache.strXml, not from
                        // xmlsod.
                        Pbar(20, "正在生成封面", "请稍后");
                        Cover_LS.WriteCover(generate, globalCache);
                        Pbar(60, "正在添加报价", "请稍后");
                        generate.InsertPDF(price_path, "报价文件");
                        Pbar(100, "正在添加已上传的文件", "请稍后");
                        generate.InsertPDF(cover_path, "已上传文件");
                        // Forces a full collection after the inserted PDFs are appended and before
                        // the unit chapters are built.
                        GC.Collect();
                        DataTableObject(globalCache.strXml, globalCache, generate, tendertype);
                    }
                    Pbar(100, "操作成功", "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Runs on success and failure alike, and closes the document before the stream
                    // it writes into.
                    generate.ClosePdf();
                    if (fs != null)
                        fs.Close();
                }
            }
            else if (tendertype == "公开招标")
            {
                FileStream fs = null;
                try
                {
                    generate.NewDocumentFor416(globalCache.strPath, out fs);
                    if (generate.Pdfwriter == null)
                        throw new Exception("打开PDF失败");
                    generate.AddWaterMark(Resources.水印, false);
                    generate.OpenPdf();

                    // Every Pbar call in this branch passes 100, so the step value does not rise
                    // as the parts are written.
                    Pbar(100, "正在生成清单封面", "请稍后");
                    tCover_Ls.WriteCover(generate, globalCache);
                    Pbar(100, "正在添加报价", "请稍后");
                    generate.InsertPDF(price_path, "报价文件");
                    Pbar(100, "正在添加已上传的文件", "请稍后");
                    generate.InsertPDF(cover_path, "已上传文件");

                    // This summary is written after both inserted PDFs and before any unit
                    // chapter, so it sits between them in the output.
                    Pbar(100, "正在生成分部分项汇总表", "请稍后");
                    CoverPageWriter.WriteCover(generate, globalCache);

                    GC.Collect();
                    DataTableObject(globalCache.strXml, globalCache, generate, tendertype);
                    Pbar(100, "操作成功", "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    generate.ClosePdf();
                    if (fs != null)
                        fs.Close();
                }
            }
        }

        /// <summary>
        /// Walks the bill file forward-only with XmlTextReader instead of loading it whole. Only
        /// elements named "单位工程" are materialized, one at a time, and each is passed to the handler
        /// chosen by tendertype.
        /// </summary>
        void DataTableObject(string xmlfile, GlobalCache globalCache, PDFGenerate generate, string tendertype)
        {
            XmlDocument xmlDoc = new XmlDocument();
            string strNodeName = "";
            using (XmlTextReader textReader = new XmlTextReader(xmlfile))
            {
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                textReader.XmlResolver = null;
                // Insignificant whitespace produces no nodes, so the loop steps only over nodes
                // that carry content.
                textReader.WhitespaceHandling = WhitespaceHandling.Significant;
                // A new reader sits before the first node with NodeType None, so the first pass
                // falls through to Read.
                while (!textReader.EOF)
                {
                    if (textReader.NodeType == XmlNodeType.Element)
                    {
                        strNodeName = textReader.Name;
                        if (strNodeName == "单位工程")
                        {
                            // ReadNode consumes the whole element and leaves the reader on the
                            // node after its end tag, which is why the loop continues without
                            // calling Read. For example, with two sibling "单位工程" elements, the
                            // first ReadNode stops on the second start tag, and an extra Read
                            // would skip past it. A "单位工程" nested inside another is swallowed with
                            // its parent.
                            XmlNode node = xmlDoc.ReadNode(textReader);
                            // For any other tendertype the unit element is still read and then
                            // discarded.
                            if (tendertype == "资格预审")//资格报价文件
                            {
                                DwgcNode_LS((XmlElement)node, globalCache, generate);
                            }
                            else if (tendertype == "公开招标")//公开招标文件
                            {
                                DwgcNode_gkzbtb_LS((XmlElement)node, globalCache, generate);
                            }
                            continue;
                        }
                    }
                    textReader.Read();
                }
            }
        }

        /// <summary>
        /// Fills the shared GlobalCache for one unit and then runs ten table writers in a fixed
        /// order. Each writer gets only generate and globalCache, so the unit's XML, name, number
        /// and chapter must all be set first.
        /// </summary>
        void DwgcNode_LS(XmlElement dwgcNode, GlobalCache globalCache, PDFGenerate generate)
        {
            // doc_temp is replaced for every unit, so the writers see only this unit's XML and
            // nothing left from the previous one.
            globalCache.doc_temp.LoadXml(dwgcNode.OuterXml);
            // GetAttribute returns an empty string for a missing attribute. For example, number
            // "A1" and name "主楼" give the bookmark "A1 主楼清单报价", and a unit with neither attribute
            // gives " 清单报价".
            globalCache.strDwgcMC = dwgcNode.GetAttribute("名称");
            globalCache.strDwgcBH = dwgcNode.GetAttribute("编号");
            // The chapter has to be stored in globalCache before the writers run, because it
            // reaches them only that way.
            globalCache.chap = generate.CreateChapter(globalCache.strDwgcBH);
            globalCache.chap.BookmarkTitle = globalCache.strDwgcBH + " " + globalCache.strDwgcMC + "清单报价";

            Pbar(Convert.ToInt32(18.0), globalCache.strDwgcMC, "清单汇总表");
            BillSummaryWriter.WriteGclqdhz(generate, globalCache);
            Pbar(Convert.ToInt32(18.0), globalCache.strDwgcMC, "分部分项清单表");
            BillReportWriter.WriteSection(generate, globalCache);
            Pbar(Convert.ToInt32(18.0), globalCache.strDwgcMC, "分部分项清单措施项目表");
            BillOfItemsReport.WriteJDFbfx(generate, globalCache);
            Pbar(Convert.ToInt32(18.0), globalCache.strDwgcMC, "分部分项清单其它项目表");
            FbfxSectionWriter.WriteJSFbfx(generate, globalCache);
            Pbar(Convert.ToInt32(36.0), globalCache.strDwgcMC, "措施项目清单表");
            ProjectItemReport.WriteCsxm1(generate, globalCache);
            // Convert.ToInt32 rounds to the nearest integer, so 44.99999999999999 becomes 45. The
            // steps in this method run 18, 18, 18, 18, 36, 45, 54, 63, 81, then 100.
            Pbar(Convert.ToInt32(44.99999999999999), globalCache.strDwgcMC, "其他项目清单表");
            ProjectSummaryWriter.WriteQtxm(generate, globalCache);
            Pbar(Convert.ToInt32(54.0), globalCache.strDwgcMC, "零星工作项目表");
            BudgetReportWriter.WriteJrg(generate, globalCache);
            Pbar(Convert.ToInt32(63.0), globalCache.strDwgcMC, "主要材料（工程设备）价格表");
            MaterialListWriter.WriteZbgycl(generate, globalCache);
            Pbar(Convert.ToInt32(81.0), globalCache.strDwgcMC, "主要材料（工程设备）暂估价表");
            ProjectSummaryWriter2.WriteZbgyss(generate, globalCache);
            Pbar(100, globalCache.strDwgcMC, "操作成功");

            // The chapter is added only after all writers have run. NewPage then makes the next
            // unit start on a fresh page.
            generate.AddInChapter(globalCache.chap, true);
            generate.NewPage();
        }

        /// <summary>
        /// Same unit setup as DwgcNode_LS, followed by a longer "公开招标" table sequence. Its steps go
        /// 3, 18, 18, 18, 12, 15, 18, 18, then 39 for the rest, so they do not only increase. The
        /// label "清单汇总表" is shown for two different writers.
        /// </summary>
        void DwgcNode_gkzbtb_LS(XmlElement dwgcNode, GlobalCache globalCache, PDFGenerate generate)
        {
            globalCache.doc_temp.LoadXml(dwgcNode.OuterXml);
            globalCache.strDwgcMC = dwgcNode.GetAttribute("名称");
            globalCache.strDwgcBH = dwgcNode.GetAttribute("编号");
            globalCache.chap = generate.CreateChapter(globalCache.strDwgcBH);
            globalCache.chap.BookmarkTitle = globalCache.strDwgcBH + " " + globalCache.strDwgcMC + "清单报价";

            Pbar(Convert.ToInt32(3.0), globalCache.strDwgcMC, "清单汇总表");
            ProjectSummaryReport.WriteProjectSummary(generate, globalCache);
            Pbar(Convert.ToInt32(18d), globalCache.strDwgcMC, "分部分项和措施项目表(使用清单项目计价)");
            ItemizedCostReport.WriteItemizedSection(generate, globalCache);
            Pbar(Convert.ToInt32(18d), globalCache.strDwgcMC, "分部分项和措施项目表(使用定额项目计价)");
            ItemListReport.WriteJDFbfx(generate, globalCache);
            Pbar(Convert.ToInt32(18d), globalCache.strDwgcMC, "分部分项和措施项目表(使用部分清单项目计价)");
            BudgetSummaryReport.WriteJSFbfx(generate, globalCache);
            Pbar(Convert.ToInt32(12d), globalCache.strDwgcMC, "措施项目表");
            CsxmReportWriter.WriteCsxm1(generate, globalCache);
            Pbar(Convert.ToInt32(15d), globalCache.strDwgcMC, "其它项目表");
            PdfReportWriter.WriteQtxm(generate, globalCache);
            Pbar(Convert.ToInt32(18d), globalCache.strDwgcMC, "暂估价汇总表(无详细材料表)");
            ReportSectionWriter.WriteJrg(generate, globalCache);
            Pbar(Convert.ToInt32(18d), globalCache.strDwgcMC, "清单汇总表");
            SummaryReport.WriteSummary(generate, globalCache);
            Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "工单价分析表");
            SectionWriter.WritePbzc(generate, globalCache);
            Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "主要材料表");
            ItemListTableWriter.WriteZbgycl(generate, globalCache);
            Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "主要材料表(不含暂估价)");
            ItemSummarySection.WriteZycl(generate, globalCache);
            Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "主要材料(不含暂估价)表(使用与分部分项清单相同规则)");
            ProjectSummarySection.WriteZyclyl(generate, globalCache);
            Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "发包人提供的材料表");
            tFbrgzc_Ls.WriteFbrgzc(generate, globalCache);
            Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "暂估价材料、设备表");
            CategorizedEntryTableWriter.WriteTbgycl(generate, globalCache);
            Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "定额基数表");
            ReportWriter.WriteDjjs(generate, globalCache);

            Pbar(100, globalCache.strDwgcMC, "操作成功");
            generate.AddInChapter(globalCache.chap, true);
            generate.NewPage();

            // A forced collection follows each unit in this variant, whereas DwgcNode_LS has none.
            GC.Collect();
        }

        /// <summary>
        /// Same streaming walk as DataTableObject, including the continue after ReadNode, but
        /// dispatches to the _two unit handlers.
        /// </summary>
        void DataTableObject_two(string xmlfile, GlobalCache globalCache, PDFGenerate generate, string tendertype)
        {
            XmlDocument xmlDoc = new XmlDocument();
            string strNodeName = "";
            using (XmlTextReader textReader = new XmlTextReader(xmlfile))
            {
                textReader.XmlResolver = null;
                textReader.WhitespaceHandling = WhitespaceHandling.Significant;
                while (!textReader.EOF)
                {
                    if (textReader.NodeType == XmlNodeType.Element)
                    {
                        strNodeName = textReader.Name;
                        if (strNodeName == "单位工程")
                        {
                            XmlNode node = xmlDoc.ReadNode(textReader);
                            if (tendertype == "资格预审")//资格报价文件
                            {
                                DwgcNode_LS_two((XmlElement)node, globalCache, generate);
                            }
                            else if (tendertype == "公开招标")//公开招标文件
                            {
                                DwgcNode_gkzbtb_LS_two((XmlElement)node, globalCache, generate);
                            }
                            continue;
                        }
                    }
                    textReader.Read();
                }
            }
        }

        /// <summary>
        /// Runs the same order and steps as DwgcNode_LS up to the 63 step, but with the _two writer
        /// set. There is no 暂估价 table here, so progress jumps from 63 straight to 100.
        /// </summary>
        void DwgcNode_LS_two(XmlElement dwgcNode, GlobalCache globalCache, PDFGenerate generate)
        {
            globalCache.doc_temp.LoadXml(dwgcNode.OuterXml);
            globalCache.strDwgcMC = dwgcNode.GetAttribute("名称");
            globalCache.strDwgcBH = dwgcNode.GetAttribute("编号");
            globalCache.chap = generate.CreateChapter(globalCache.strDwgcBH);
            globalCache.chap.BookmarkTitle = globalCache.strDwgcBH + " " + globalCache.strDwgcMC + "清单报价";

            Pbar(Convert.ToInt32(18.0), globalCache.strDwgcMC, "清单汇总表");
            GCLQDHZ.WriteGclqdhz(generate, globalCache);
            Pbar(Convert.ToInt32(18.0), globalCache.strDwgcMC, "分部分项清单表");
            FBFX_JZ.WriteJZFbfx(generate, globalCache);
            Pbar(Convert.ToInt32(18.0), globalCache.strDwgcMC, "分部分项清单措施项目表");
            FBFX_JD.WriteJDFbfx(generate, globalCache);
            Pbar(Convert.ToInt32(18.0), globalCache.strDwgcMC, "分部分项清单其它项目表");
            FBFX_JS.WriteJSFbfx(generate, globalCache);
            Pbar(Convert.ToInt32(36.0), globalCache.strDwgcMC, "措施项目清单表");
            Csxm1.WriteCsxm1(generate, globalCache);
            Pbar(Convert.ToInt32(44.99999999999999), globalCache.strDwgcMC, "其他项目清单表");
            Qtxm.WriteQtxm(generate, globalCache);
            Pbar(Convert.ToInt32(54.0), globalCache.strDwgcMC, "零星工作项目表");
            Lxgz.WriteJrg(generate, globalCache);
            Pbar(Convert.ToInt32(63.0), globalCache.strDwgcMC, "主要材料（工程设备）价格表");
            Zbgycl.WriteZbgycl(generate, globalCache);
            Pbar(100, globalCache.strDwgcMC, "操作成功");

            generate.AddInChapter(globalCache.chap, true);
            generate.NewPage();
        }

        /// <summary>
        /// Follows DwgcNode_gkzbtb_LS's sequence with the t-prefixed writers. After 定额基数表 it adds
        /// five further tables, each at step 39.
        /// </summary>
        void DwgcNode_gkzbtb_LS_two(XmlElement dwgcNode, GlobalCache globalCache, PDFGenerate generate)
        {
            globalCache.doc_temp.LoadXml(dwgcNode.OuterXml);
            globalCache.strDwgcMC = dwgcNode.GetAttribute("名称");
            globalCache.strDwgcBH = dwgcNode.GetAttribute("编号");
            globalCache.chap = generate.CreateChapter(globalCache.strDwgcBH);
            globalCache.chap.BookmarkTitle = globalCache.strDwgcBH + " " + globalCache.strDwgcMC + "清单报价";

            Pbar(Convert.ToInt32(3.0), globalCache.strDwgcMC, "清单汇总表");
            tGcxmzjb.WriteGcxmzjb(generate, globalCache);
            Pbar(Convert.ToInt32(18d), globalCache.strDwgcMC, "分部分项和措施项目表(使用清单项目计价)");
            tFBFX_JZ.WriteJZFbfx(generate, globalCache);
            Pbar(Convert.ToInt32(18d), globalCache.strDwgcMC, "分部分项和措施项目表(使用定额项目计价)");
            tFBFX_JD.WriteJDFbfx(generate, globalCache);
            Pbar(Convert.ToInt32(18d), globalCache.strDwgcMC, "分部分项和措施项目表(使用部分清单项目计价)");
            tFBFX_JS.WriteJSFbfx(generate, globalCache);
            Pbar(Convert.ToInt32(12d), globalCache.strDwgcMC, "措施项目表");
            tCsxm.WriteCsxm1(generate, globalCache);
            Pbar(Convert.ToInt32(15d), globalCache.strDwgcMC, "其它项目表");
            tQtxm.WriteQtxm(generate, globalCache);
            Pbar(Convert.ToInt32(18d), globalCache.strDwgcMC, "暂估价汇总表(无详细材料表)");
            tLxgz.WriteJrg(generate, globalCache);
            Pbar(Convert.ToInt32(18d), globalCache.strDwgcMC, "清单汇总表");
            tQdhz.WriteQdhz(generate, globalCache);
            Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "工单价分析表");
            tPbzc.WritePbzc(generate, globalCache);
            Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "主要材料表");
            tZbgycl.WriteZbgycl(generate, globalCache);
            Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "主要材料表(不含暂估价)");
            tZycl.WriteZycl(generate, globalCache);
            Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "主要材料(不含暂估价)表(使用与分部分项清单相同规则)");
            tZyclyl.WriteZyclyl(generate, globalCache);
            Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "发包人提供的材料表");
            tFbrgzc.WriteFbrgzc(generate, globalCache);
            Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "暂估价材料、设备表");
            tTbgycl.WriteTbgycl(generate, globalCache);
            Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "定额基数表");
            tDjjs.WriteDjjs(generate, globalCache);
            Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "发包人供应材料表");
            tFbrgyclb.WriteFbrgyclb(generate, globalCache);
            Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "分担金属表");
            tFdjjsb.WriteFjsb(generate, globalCache);
            Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "赛点金属表");
            tSdjjsb.WriteSjsb(generate, globalCache);
            Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "送审金属表");
            tSsljsb.WriteSsljsb(generate, globalCache);
            Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "送审临建材料数量");
            tSslgxdjb.WriteSslgxdjb(generate, globalCache);
            Pbar(100, globalCache.strDwgcMC, "操作成功");

            generate.AddInChapter(globalCache.chap, true);
            generate.NewPage();

            GC.Collect();
        }

        /// <summary>
        /// Loads the bill file through XPath (the section path is fixed), then builds the PDF. The
        /// cover and unit chapters use the *_two writers.
        /// </summary>
        public void ExportPdfByXPath(string tendertype, string xmlsod, string xmlgcqd,
            string cover_path, string price_path, PDFGenerate generate, GlobalCache globalCache)
        {
            // A bill that is not a PDF is still loaded here, so an unreadable one fails before any
            // file is opened. The reader is closed once XPathDocument has loaded it, so the bill
            // file is not left locked during the export.
            if (!xmlsod.EndsWith(".pdf"))
                using (XmlTextReader docReader = new XmlTextReader(xmlsod) { XmlResolver = null })
                    new XPathDocument(docReader);
            // The section path is the same whether or not the bill has a 投标人须知 node, so it is
            // not looked up.
            string _XML_node_gongdandt = "/工程/工程特征/标段信息/投标人须知";
            // No watermark is added in this method, so OpenPdf directly follows the Pdfwriter
            // check.
            if (tendertype == "资格预审")
            {
                FileStream fs = null;
                try
                {
                    generate.NewDocumentFor416(globalCache.strPath, out fs);
                    if (generate.Pdfwriter == null)
                        throw new Exception("打开PDF失败");

                    generate.OpenPdf();
                    if (xmlsod.EndsWith(".pdf"))
                    {
                        Pbar(30, "正在添加报价", "请稍后");
                        generate.InsertPDF(price_path, "报价文件");

                        Pbar(60, "正在添加已上传的文件", "请稍后");
                        generate.InsertPDF(cover_path, "已上传文件");

                        Pbar(100, "正在添加已上传的文件", "请稍后");
                        generate.InsertPDF(xmlsod, "清单文件");
                    }
                    else
                    {
                        // No InitXML call precedes this ReadNode, unlike in ExportPdfLegacy. The
                        // query path is "/工程/工程特征/标段信息/投标人须知/投标人组织结构设置". If ReadNode returns null,
                        // the cast yields null and GetAttribute throws; the exception then passes
                        // through catch and finally.
                        XmlNode _XML_node_xm = globalCache.ReadNode(_XML_node_gongdandt + "/投标人组织结构设置");
                        globalCache.strXMMC = ((XmlElement)_XML_node_xm).GetAttribute("项目名称");

                        Pbar(20, "正在生成封面", "请稍后");
                        // strXMMC is set before this writer runs, and the writer can reach it only
                        // through globalCache.
                        Cover_Sl.WriteCover(generate, globalCache);

                        Pbar(60, "正在添加报价", "请稍后");
                        generate.InsertPDF(price_path, "报价文件");

                        Pbar(100, "正在添加已上传的文件", "请稍后");
                        generate.InsertPDF(cover_path, "已上传文件");

                        GC.Collect();
                        // The unit chapters come from streaming globalCache.strXml, not from the
                        // node read above.
                        DataTableObject_two(globalCache.strXml, globalCache, generate, tendertype);
                    }
                    Pbar(100, "操作成功", "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    generate.ClosePdf();
                    if (fs != null)
                        fs.Close();
                }
            }
            else if (tendertype == "公开招标")
            {
                // This branch writes no cover before the price file. The Zongjia summary comes
                // after both inserted PDFs and is followed by the unit chapters.
                FileStream fs = null;
                try
                {
                    generate.NewDocumentFor416(globalCache.strPath, out fs);
                    if (generate.Pdfwriter == null)
                        throw new Exception("打开PDF失败");
                    generate.OpenPdf();

                    XmlNode _XML_node_xm = globalCache.ReadNode(_XML_node_gongdandt + "/投标人组织结构设置");
                    globalCache.strXMMC = ((XmlElement)_XML_node_xm).GetAttribute("项目名称");
                    // Only an exact empty string is replaced, so a null strDXGCMC stays null. For
                    // example, "" with 项目名称 "X" becomes "X".
                    if (globalCache.strDXGCMC == "")
                    {
                        globalCache.strDXGCMC = globalCache.strXMMC;
                    }

                    Pbar(100, "正在添加报价", "请稍后");
                    generate.InsertPDF(price_path, "报价文件");

                    Pbar(100, "正在添加已上传的文件", "请稍后");
                    generate.InsertPDF(cover_path, "已上传文件");

                    Pbar(100, "正在生成分部分项汇总表", "请稍后");
                    Zongjia.WriteCover(generate, globalCache);

                    GC.Collect();
                    DataTableObject_two(globalCache.strXml, globalCache, generate, tendertype);
                    Pbar(100, "操作成功", "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    generate.ClosePdf();
                    if (fs != null)
                        fs.Close();
                }
            }
        }

        /// <summary>
        /// Has the same prelude and branches as ExportPdfByXPath, but calls InitXML first and uses
        /// the _Old writers. Units are taken from ReadNodes on "/工程项目" under the section path
        /// instead of being streamed.
        /// </summary>
        public void ExportPdfLegacy(string tendertype, string xmlsod, string xmlgcqd,
            string cover_path, string price_path, PDFGenerate generate, GlobalCache globalCache)
        {
            if (!xmlsod.EndsWith(".pdf"))
                using (XmlTextReader docReader = new XmlTextReader(xmlsod) { XmlResolver = null })
                    new XPathDocument(docReader);
            string _XML_node_gongdandt = "/工程/工程特征/标段信息/投标人须知";
            if (tendertype == "资格预审")
            {
                FileStream fs = null;
                try
                {
                    generate.NewDocumentFor416(globalCache.strPath, out fs);
                    if (generate.Pdfwriter == null)
                        throw new Exception("打开PDF失败");

                    generate.OpenPdf();
                    if (xmlsod.EndsWith(".pdf"))
                    {
                        Pbar(30, "正在添加报价", "请稍后");
                        generate.InsertPDF(price_path, "报价文件");

                        Pbar(60, "正在添加已上传的文件", "请稍后");
                        generate.InsertPDF(cover_path, "已上传文件");

                        Pbar(100, "正在添加已上传的文件", "请稍后");
                        generate.InsertPDF(xmlsod, "清单文件");
                    }
                    else
                    {
                        // InitXML is given strXml before the node reads, so both ReadNode and
                        // ReadNodes below run after it.
                        globalCache.InitXML(globalCache.strXml);
                        XmlNode _XML_node_xm = globalCache.ReadNode(_XML_node_gongdandt + "/投标人组织结构设置");
                        globalCache.strXMMC = ((XmlElement)_XML_node_xm).GetAttribute("项目名称");

                        Pbar(20, "正在生成封面", "请稍后");
                        Cover_Sl_Old.WriteCover(generate, globalCache);

                        Pbar(60, "正在添加报价", "请稍后");
                        generate.InsertPDF(price_path, "报价文件");

                        Pbar(100, "正在添加已上传的文件", "请稍后");
                        generate.InsertPDF(cover_path, "已上传文件");

                        // An empty result writes no chapters, but the cover and both inserted PDFs
                        // are still in the output.
                        XmlNodeList _XML_nodelist = globalCache.ReadNodes(_XML_node_gongdandt + "/工程项目");

                        // The loop variable is typed XmlElement, so each returned node is cast to
                        // it.
                        foreach (XmlElement _XML_ele_dwgc in _XML_nodelist)
                        {
                            // Each unit overwrites doc_temp, name, number and chapter in
                            // GlobalCache before its writers run, the same setup the streamed
                            // handlers do.
                            globalCache.doc_temp.LoadXml(_XML_ele_dwgc.OuterXml);

                            globalCache.strDwgcMC = _XML_ele_dwgc.GetAttribute("名称");
                            globalCache.strDwgcBH = _XML_ele_dwgc.GetAttribute("编号");
                            globalCache.chap = generate.CreateChapter(globalCache.strDwgcBH);
                            globalCache.chap.BookmarkTitle = globalCache.strDwgcBH + " " + globalCache.strDwgcMC + "清单报价";

                            Pbar(Convert.ToInt32(18.0), globalCache.strDwgcMC, "清单汇总表");
                            GCLQDHZ_Old.WriteGclqdhz(generate, globalCache);
                            Pbar(Convert.ToInt32(18.0), globalCache.strDwgcMC, "分部分项清单表");
                            FBFX_JZ_Old.WriteJZFbfx(generate, globalCache);
                            Pbar(Convert.ToInt32(18.0), globalCache.strDwgcMC, "分部分项清单措施项目表");
                            FBFX_JD_Old.WriteJDFbfx(generate, globalCache);
                            Pbar(Convert.ToInt32(18.0), globalCache.strDwgcMC, "分部分项清单其它项目表");
                            FBFX_JS_Old.WriteJSFbfx(generate, globalCache);
                            Pbar(Convert.ToInt32(36.0), globalCache.strDwgcMC, "措施项目清单表");
                            Csxm1_Old.WriteCsxm1(generate, globalCache);
                            Pbar(Convert.ToInt32(44.99999999999999), globalCache.strDwgcMC, "其他项目清单表");
                            Qtxm_Old.WriteQtxm(generate, globalCache);
                            Pbar(Convert.ToInt32(54.0), globalCache.strDwgcMC, "零星工作项目表");
                            Lxgz_Old.WriteJrg(generate, globalCache);
                            Pbar(Convert.ToInt32(63.0), globalCache.strDwgcMC, "主要材料（工程设备）价格表");
                            Zbgycl_Old.WriteZbgycl(generate, globalCache);
                            // This is the only _Old step at 81, and it matches DwgcNode_LS's tenth
                            // table.
                            Pbar(Convert.ToInt32(81.0), globalCache.strDwgcMC, "主要材料（工程设备）暂估价表");
                            Zbgyss_Old.WriteZbgyss(generate, globalCache);
                            Pbar(100, globalCache.strDwgcMC, "操作成功");

                            // Adds the chapter after the unit's last writer and starts a new page,
                            // so each unit in the list begins on its own page.
                            generate.AddInChapter(globalCache.chap, true);
                            generate.NewPage();
                        }
                    }
                    Pbar(100, "操作成功", "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    generate.ClosePdf();
                    if (fs != null)
                        fs.Close();
                }
            }
            else if (tendertype == "公开招标")
            {
                FileStream fs = null;
                try
                {
                    generate.NewDocumentFor416(globalCache.strPath, out fs);
                    if (generate.Pdfwriter == null)
                        throw new Exception("打开PDF失败");

                    generate.OpenPdf();
                    // InitXML runs right after OpenPdf here and before the project name is read,
                    // so a failure in either still reaches the finally block.
                    globalCache.InitXML(globalCache.strXml);
                    XmlNode _XML_node_xm = globalCache.ReadNode(_XML_node_gongdandt + "/投标人组织结构设置");
                    globalCache.strXMMC = ((XmlElement)_XML_node_xm).GetAttribute("项目名称");
                    if (globalCache.strDXGCMC == "")
                    {
                        globalCache.strDXGCMC = globalCache.strXMMC;
                    }
                    Pbar(100, "正在生成清单封面", "请稍后");
                    // This branch writes a list cover before the price file, which
                    // ExportPdfByXPath's "公开招标" branch does not.
                    tCover_Old.WriteCover(generate, globalCache);

                    Pbar(100, "正在添加报价", "请稍后");
                    generate.InsertPDF(price_path, "报价文件");

                    Pbar(100, "正在添加已上传的文件", "请稍后");
                    generate.InsertPDF(cover_path, "已上传文件");

                    Pbar(100, "正在生成分部分项汇总表", "请稍后");
                    Zongjia_Old.WriteCover(generate, globalCache);

                    // Units are listed only after the summary has been written, so the summary
                    // precedes every unit chapter.
                    XmlNodeList _XML_nodelist = globalCache.ReadNodes(_XML_node_gongdandt + "/工程项目");

                    foreach (XmlElement _XML_ele_dwgc in _XML_nodelist)
                    {
                        // doc_temp is loaded twice with the same XML, once before and once after
                        // the name and number are read.
                        globalCache.doc_temp.LoadXml(_XML_ele_dwgc.OuterXml);
                        globalCache.strDwgcMC = _XML_ele_dwgc.GetAttribute("名称");
                        globalCache.strDwgcBH = _XML_ele_dwgc.GetAttribute("编号");
                        globalCache.doc_temp.LoadXml(_XML_ele_dwgc.OuterXml);
                        globalCache.chap = generate.CreateChapter(globalCache.strDwgcBH);
                        globalCache.chap.BookmarkTitle = globalCache.strDwgcBH + " " + globalCache.strDwgcMC + "清单报价";
                        Pbar(Convert.ToInt32(3.0), globalCache.strDwgcMC, "清单汇总表");
                        tGcxmzjb_Old.WriteGcxmzjb(generate, globalCache);
                        Pbar(Convert.ToInt32(18d), globalCache.strDwgcMC, "分部分项和措施项目表(使用清单项目计价)");
                        tFBFX_JZ_Old.WriteJZFbfx(generate, globalCache);
                        Pbar(Convert.ToInt32(18d), globalCache.strDwgcMC, "分部分项和措施项目表(使用定额项目计价)");
                        tFBFX_JD_Old.WriteJDFbfx(generate, globalCache);
                        Pbar(Convert.ToInt32(18d), globalCache.strDwgcMC, "分部分项和措施项目表(使用部分清单项目计价)");
                        tFBFX_JS_Old.WriteJSFbfx(generate, globalCache);
                        Pbar(Convert.ToInt32(12d), globalCache.strDwgcMC, "措施项目表");
                        tCsxm_Old.WriteCsxm1(generate, globalCache);
                        Pbar(Convert.ToInt32(15d), globalCache.strDwgcMC, "其它项目表");
                        tQtxm_Old.WriteQtxm(generate, globalCache);
                        Pbar(Convert.ToInt32(18d), globalCache.strDwgcMC, "暂估价汇总表(无详细材料表)");
                        tLxgz_Old.WriteJrg(generate, globalCache);
                        // In this list 定额基数表 comes right after the 暂估价汇总表 step and 甲供材料汇总表 is
                        // included. The order differs from DwgcNode_gkzbtb_LS_two.
                        Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "定额基数表");
                        tDjjs_Old.WriteDjjs(generate, globalCache);
                        Pbar(Convert.ToInt32(18d), globalCache.strDwgcMC, "清单汇总表");
                        tQdhz_Old.WriteQdhz(generate, globalCache);
                        Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "暂估价材料、设备表");
                        tTbgycl_Old.WriteTbgycl(generate, globalCache);
                        Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "工单价分析表");
                        tPbzc_Old.WritePbzc(generate, globalCache);
                        Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "主要材料表");
                        tZbgycl_Old.WriteZbgycl(generate, globalCache);
                        Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "主要材料表(不含暂估价)");
                        tZycl_Old.WriteZycl(generate, globalCache);
                        Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "发包人提供的材料表");
                        tFbrgzc_Old.WriteFbrgzc(generate, globalCache);
                        Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "甲供材料汇总表");
                        tJgclhzb_Old.WriteJgclhzb(generate, globalCache);
                        Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "发包人供应材料表");
                        tFbrgyclb_Old.WriteFbrgyclb(generate, globalCache);
                        Pbar(Convert.ToInt32(39d), globalCache.strDwgcMC, "主要材料(不含暂估价)表(使用与分部分项清单相同规则)");
                        tZyclyl_Old.WriteZyclyl(generate, globalCache);

                        Pbar(100, globalCache.strDwgcMC, "操作成功");

                        // Adds the finished chapter and starts a new page before the next unit's
                        // data replaces doc_temp.
                        generate.AddInChapter(globalCache.chap, true);
                        generate.NewPage();
                    }

                    Pbar(100, "操作成功", "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    generate.ClosePdf();
                    if (fs != null)
                        fs.Close();
                }
            }
        }

        /// <summary>
        /// Forwards the values unchanged with no clamping or accumulation, so callers pass the step
        /// as they want it shown, such as 45 or 100.
        /// </summary>
        void Pbar(int step, string title, string desc)
        {
            dlgHost.UpdateProgressBar(step, title, desc);
        }
    }
}
