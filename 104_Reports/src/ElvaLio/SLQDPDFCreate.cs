/*
 * Builds tender-document PDFs from the XML held in GlobalCache by driving one shared PDFGenerate
 * through a fixed sequence of inserted PDF files and report writers. Each run creates the document
 * for globalCache.strPath, opens it and loads globalCache.strXml. It then copies header attributes
 * of the /JingJiBiao root into GlobalCache fields and creates a chapter in globalCache.chap, which
 * writers such as KS_Gcxmzjb attach their sections to. StartWriteKSSL picks the layout from
 * FileType: ZB writes a single chapter, while TB and BD load each /JingJiBiao/Gcxx element into
 * globalCache.doc_temp and write a full set of pricing tables for it. Progress goes to the owning
 * TELLANOCreate through ShowLbl, and the PDF and its stream are closed in finally blocks whether
 * or not a step throws.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text.pdf;

namespace ElvaLio
{
    internal class SLQDPDFCreate
    {
        /// <summary>
        /// Set once by the constructor; ShowLbl dereferences it, so constructing with null makes
        /// the first progress report throw NullReferenceException.
        /// </summary>
        TELLANOCreate parent = null;
        public SLQDPDFCreate(TELLANOCreate parent)
        {
            this.parent = parent;
        }
        /// <summary>
        /// 生成分组工程量清单计价PDF
        /// </summary>
        public void StartWriteSL(string FileType, string xmlPath, string outPDFPath, string ShuoMingPDFPath, string CoverPDFPath,
           PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // Declared outside the try so the finally block can close it; it stays null if
            // NewDocumentFor416 throws before handing a stream back.
            System.IO.FileStream fs = null;
            try
            {
                pdfGenerate.NewDocumentFor416(globalCache.strPath, out fs);
                // A null Pdfwriter after creation is treated as failure; the exception still
                // passes through the finally block below before it reaches the caller.
                if (pdfGenerate.Pdfwriter == null)
                    throw new Exception("创建PDF出错");
                pdfGenerate.OpenPdf();
                // Called before the ReadNode calls below, which query /JingJiBiao.
                globalCache.InitXML(globalCache.strXml);
                ShowLbl(0, "工程量清单总说明文件", "");
                // The explanatory PDF goes in first so it comes before the priced tables, and
                // NewPage then starts the grouped list on a fresh page.
                pdfGenerate.InsertPDF(ShuoMingPDFPath, "工程量清单总说明");

                pdfGenerate.NewPage();
                // The node is cast to XmlElement, so a document without a /JingJiBiao root gives
                // null here and the GetAttribute calls throw; a missing attribute only yields an
                // empty string.
                XmlNode xmlNodeGcdLb = globalCache.ReadNode("/JingJiBiao");
                // In this layout strXMMC and strDwgcMC both come from Htdmc and strDwgcBH from
                // Htdbh, unlike the attribute names read in StartWriteKSSL.
                globalCache.strXMMC = ((XmlElement)xmlNodeGcdLb).GetAttribute("Htdmc");
                globalCache.strDwgcBH = ((XmlElement)xmlNodeGcdLb).GetAttribute("Htdbh");
                globalCache.strDwgcMC = ((XmlElement)xmlNodeGcdLb).GetAttribute("Htdmc");
                // chap has to be set before the writers run because they create their sections
                // under globalCache.chap; the bookmark reads name(number), e.g. Htdmc "Lot A" and
                // Htdbh "H-01" give "Lot A(H-01)".
                globalCache.chap = pdfGenerate.CreateChapter(globalCache.strDwgcBH);
                globalCache.chap.BookmarkTitle = globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")";
                ShowLbl(50, globalCache.strDwgcMC + "/分组工程量清单计价表", "");
                // The grouped pricing list is written before the project total table, reported at
                // 50 and 99 percent.
                Boq.Reports.GroupedBoqPricingReport.WriteSLFZGCLQD(pdfGenerate, globalCache);
                ShowLbl(99, globalCache.strDwgcMC + "/工程项目总价表", "");
                Boq.Reports.ProjectTotalPriceReport.WriteSLGcxmzj(pdfGenerate, globalCache);
            }
            catch (Exception ex)
            {
                // Any failure goes back to the caller, but only after the finally block has closed
                // the PDF and the stream.
                throw ex;
            }
            finally
            {
                // Runs on success and on failure; the stream is closed after the PDF, and only
                // when NewDocumentFor416 returned one.
                pdfGenerate.ClosePdf();
                if (fs != null)
                    fs.Close();
            }

        }
        /// <summary>
        /// 按文件类型(ZB/TB/BD)生成清单PDF
        /// </summary>
        public void StartWriteKSSL(string FileType, string xmlPath, string outPDFPath, string ShuoMingPDFPath, string CoverPDFPath,
                PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // strPath must contain a backslash: LastIndexOf returns -1 otherwise, and Substring(0,
            // -1) throws ArgumentOutOfRangeException before any branch runs.
            string tempPath = globalCache.strPath;
            tempPath = tempPath.Substring(0, tempPath.LastIndexOf("\\"));
            // FileType is compared case-sensitively with "ZB", "TB" and "BD"; any other value
            // creates no PDF and returns without an error.
            if (FileType == "ZB")
            {
                System.IO.FileStream fs = null;
                try
                {
                    pdfGenerate.NewDocumentFor416(globalCache.strPath, out fs);
                    if (pdfGenerate.Pdfwriter == null)
                        throw new Exception("创建PDF出错");
                    pdfGenerate.OpenPdf();
                    globalCache.InitXML(globalCache.strXml);

                    XmlNode xmlNodeGcdLb = globalCache.ReadNode("/JingJiBiao");
                    // ZB takes strXMMC from Dxgcmc, strDwgcMC from Gcmc and strDwgcBH from Htbh on
                    // the root element.
                    globalCache.strXMMC = ((XmlElement)xmlNodeGcdLb).GetAttribute("Dxgcmc");
                    globalCache.strDwgcMC = ((XmlElement)xmlNodeGcdLb).GetAttribute("Gcmc");
                    globalCache.strDwgcBH = ((XmlElement)xmlNodeGcdLb).GetAttribute("Htbh");

                    // ToLower makes the region check case-insensitive, so "DQNanJing" also
                    // matches; Nanjing inserts the scanned cover PDF, other regions generate an
                    // electronic cover, and both then insert the explanatory PDF.
                    if (globalCache.DQInfo.ToLower() == "dqnanjing")
                    {

                        //生成清单的主封面片
                        ShowLbl(60, "清单扫描封面", "");
                        pdfGenerate.InsertPDF(CoverPDFPath, "工程量清单封面扫描件");
                        ShowLbl(100, "工程量清单总说明文件", "");
                        pdfGenerate.InsertPDF(ShuoMingPDFPath, "工程量清单总说明");
                    }
                    else
                    {
                        //生成清单的主封面片
                        ShowLbl(20, "清单电子封面", "");
                        Boq.Reports.KS_Cover.WriteCover(pdfGenerate, globalCache);

                        ShowLbl(100, "工程量清单总说明文件", "");
                        pdfGenerate.InsertPDF(ShuoMingPDFPath, "工程量清单总说明");
                    }
                    // The chapter is created after the cover pages so they stay outside it; its
                    // bookmark reads number[name], e.g. Htbh "H-01" and Gcmc "Lot A" give
                    // "H-01[Lot A]".
                    globalCache.chap = pdfGenerate.CreateChapter(globalCache.strDwgcBH);
                    globalCache.chap.BookmarkTitle = globalCache.strDwgcBH + "[" + globalCache.strDwgcMC + "]";

                    // Convert.ToInt32 leaves whole numbers unchanged and rounds doubles to the
                    // nearest integer, so the 44.99999999999999 below reports 45.
                    ShowLbl(Convert.ToInt32(18), globalCache.strDwgcMC, "建筑工程分类分项工程量清单");
                    // The list reports add their sections to chap in this order, which becomes
                    // their order in the PDF.
                    Boq.Reports.KS_FBFX.WriteFbfx(pdfGenerate, globalCache);
                    ShowLbl(Convert.ToInt32(27), globalCache.strDwgcMC, "设备采购和安装工程分类分项工程量清单");
                    Boq.Reports.KS_FBFX1.WriteFbfx(pdfGenerate, globalCache);
                    ShowLbl(Convert.ToInt32(36), globalCache.strDwgcMC, "措施项目");
                    Boq.Reports.KS_Csxm1.WriteCsxm1(pdfGenerate, globalCache);
                    ShowLbl(Convert.ToInt32(44.99999999999999), globalCache.strDwgcMC, "其他项目清单");
                    Boq.Reports.KS_Qtxm.WriteQtxm(pdfGenerate, globalCache);
                    ShowLbl(Convert.ToInt32(54), globalCache.strDwgcMC, "零星工作项目清单");
                    Boq.Reports.KS_Lxgz.WriteJrg(pdfGenerate, globalCache);

                    ShowLbl(Convert.ToInt32(63), globalCache.strDwgcMC, "招标人供应材料价格表");
                    Boq.Reports.KS_Zbgycl.WriteFbrCl(pdfGenerate, globalCache);

                    ShowLbl(Convert.ToInt32(72), globalCache.strDwgcMC, "招标人提供施工设备表");
                    Boq.Reports.KS_Zbgyjx.WriteFbrCl(pdfGenerate, globalCache);

                    ShowLbl(Convert.ToInt32(81), globalCache.strDwgcMC, "招标人提供施工设施表");
                    Boq.Reports.KS_Zbgyss.WriteFbrCl(pdfGenerate, globalCache);

                    ShowLbl(Convert.ToInt32(100), globalCache.strDwgcMC, "完成单位工程章节");
                    // The chapter is added only after every writer has filled it, so all its
                    // sections go in together; NewPage follows before the final progress report.
                    pdfGenerate.AddInChapter(globalCache.chap, true);
                    pdfGenerate.NewPage();
                    ShowLbl(Convert.ToInt32(100), "全部完成", "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    pdfGenerate.ClosePdf();
                    if (fs != null)
                        fs.Close();
                }

            }
            else if (FileType == "TB")
            {
                // TB writes front pages once, then one complete chapter for each Gcxx element.
                System.IO.FileStream fs = null;
                try
                {
                    pdfGenerate.NewDocumentFor416(globalCache.strPath, out fs);
                    if (pdfGenerate.Pdfwriter == null)
                        throw new Exception("创建PDF出错");
                    pdfGenerate.OpenPdf();
                    globalCache.InitXML(globalCache.strXml);

                    XmlNode xmlNodeGcdLb = globalCache.ReadNode("/JingJiBiao");
                    // An empty Dxgcmc, whether blank or missing, falls back to Xmmc, e.g. Xmmc "P"
                    // with no Dxgcmc gives strDXGCMC "P".
                    globalCache.strXMMC = ((XmlElement)xmlNodeGcdLb).GetAttribute("Xmmc");
                    globalCache.strDXGCMC = ((XmlElement)xmlNodeGcdLb).GetAttribute("Dxgcmc");
                    if (globalCache.strDXGCMC == "")
                    {
                        globalCache.strDXGCMC = globalCache.strXMMC;
                    }

                    // Each element in this list becomes one chapter in the loop below; an empty
                    // list leaves only the front pages and the final progress report.
                    XmlNodeList xmlNodeListGc = globalCache.ReadNodes("/JingJiBiao/Gcxx");
                    // The two path parameters carry different content per region: in Nanjing they
                    // are the cover scan and the explanatory PDF, otherwise ShuoMingPDFPath is the
                    // tender letter and CoverPDFPath the five-staff scans, inserted in that order.
                    if (globalCache.DQInfo.ToLower() == "dqnanjing")
                    {
                        //生成清单的主封面扫描片
                        ShowLbl(60, "清单扫描封面", "");
                        pdfGenerate.InsertPDF(CoverPDFPath, "工程量清单封面扫描件");

                        ShowLbl(100, "工程量清单总说明文件", "");
                        pdfGenerate.InsertPDF(ShuoMingPDFPath, "工程量清单总说明");
                    }
                    else
                    {
                        //生成投标书
                        ShowLbl(100, "投标报价书", "");
                        pdfGenerate.InsertPDF(ShuoMingPDFPath, "投标报价书");

                        //生成5大员扫描片
                        ShowLbl(60, "五大员扫描件", "");
                        pdfGenerate.InsertPDF(CoverPDFPath, "五大员扫描件");
                    }
                    // The generated cover and the total-price page follow in both regions, before
                    // the first chapter.
                    ShowLbl(100, "封面", "");
                    TenderReports.KS_tCover.WriteCover(pdfGenerate, globalCache);
                    ShowLbl(100, "投 标 总 价", "");
                    TenderReports.KS_Zongjia.WriteCover(pdfGenerate, globalCache);
                    foreach (XmlNode nodeGc in xmlNodeListGc)
                    {
                        XmlElement xmlGcd = (XmlElement)nodeGc;
                        globalCache.strDwgcMC = ((XmlElement)xmlNodeGcdLb).GetAttribute("Gcmc");
                        globalCache.strDwgcBH = ((XmlElement)xmlNodeGcdLb).GetAttribute("Htbh");
                        // doc_temp is reloaded with only this Gcxx element, which becomes its
                        // root, so writers query paths such as /Gcxx/Gcxmzjb/GcxmzjMx against the
                        // current item alone; each pass replaces the previous contents.
                        globalCache.doc_temp.LoadXml(xmlGcd.OuterXml);
                        // Each pass replaces globalCache.chap with a new chapter, so every item
                        // gets its own set of sections.
                        globalCache.chap = pdfGenerate.CreateChapter(globalCache.strDwgcBH);
                        globalCache.chap.BookmarkTitle = globalCache.strDwgcBH + "[" + globalCache.strDwgcMC + "]";

                        // Progress values restart at 3 for every item; the rounding of
                        // Convert.ToInt32 turns the literals 32.99999999999999, 44.99999999999999,
                        // 56.99999999999999 and 65.99999999999999 into 33, 45, 57 and 66.
                        ShowLbl(Convert.ToInt32(3), globalCache.strDwgcMC, "工程项目总价表");
                        // The writers run in this order and their sections appear in the same
                        // order inside the item's chapter.
                        TenderReports.KS_Gcxmzjb.WriteGcxmzjb(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(6), globalCache.strDwgcMC, "建筑工程分类分项工程量清单计价表");
                        TenderReports.KS_tQdxm.WriteFbfx(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(9), globalCache.strDwgcMC, "设备采购和安装工程分类分项工程量清单计价表");
                        TenderReports.KS_tQdxm1.WriteFbfx(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(12), globalCache.strDwgcMC, "措施项目清单计价表");
                        TenderReports.MeasureItemListPdf.WriteCsxm1(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(15), globalCache.strDwgcMC, "其他项目清单计价表");
                        TenderReports.OtherItemsReport.WriteZlje(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(18), globalCache.strDwgcMC, "零星工作项目计价表");
                        TenderReports.MiscWorkSchedule.WriteJrg(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(21), globalCache.strDwgcMC, "措施项目报价分解表");
                        TenderReports.KS_tCsxmfj.WriteCsxmfj(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(24), globalCache.strDwgcMC, "建筑工程单价汇总表");
                        TenderReports.KS_tQdhz.WriteFbfx(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(27), globalCache.strDwgcMC, "设备采购和安装工程单价汇总表");
                        TenderReports.KS_tQdhz1.WriteFbfx(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(32.99999999999999), globalCache.strDwgcMC, "建筑工程单价费(税)率汇总表");
                        TenderReports.KS_tQcfl.WriteQcfl(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(30), globalCache.strDwgcMC, "设备采购和安装工程单价费(税)率汇总表");
                        TenderReports.KS_tSbfl.WriteSbfl(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(36), globalCache.strDwgcMC, "投标人生产混凝土(砂浆)配合比材料费表");
                        TenderReports.KS_tPbzc.WritePbzc(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(39), globalCache.strDwgcMC, "招标人供应材料价格汇总表");
                        TenderReports.KS_tZbgycl.WriteFbrCl(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(42), globalCache.strDwgcMC, "招标人提供施工机械台时(班)费汇总表");
                        TenderReports.KS_tZbgyjx.WriteZbgyjx(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(44.99999999999999), globalCache.strDwgcMC, "投标人自行采购主要材料及水、电等预算价格汇总表");
                        TenderReports.KS_tTbgycl.WriteTbgycl(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(48), globalCache.strDwgcMC, "投标人自备施工机械台时费汇总表");
                        TenderReports.KS_tTbgyjx.WriteTbgyjx(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(51), globalCache.strDwgcMC, "总价项目分类分项工程分解表");
                        TenderReports.KS_tZjfj.WriteZjfj(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(54), globalCache.strDwgcMC, "建筑工程单价计算表");
                        TenderReports.KS_tJzgcdj.WriteJzgcdj(pdfGenerate, globalCache);

                        // The building unit-price calculation is written by two writers in turn,
                        // KS_tJzgcdj and KS_tJzgcdj12, under the same label.
                        ShowLbl(Convert.ToInt32(54), globalCache.strDwgcMC, "建筑工程单价计算表");
                        TenderReports.KS_tJzgcdj12.WriteJzgcdj12(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(56.99999999999999), globalCache.strDwgcMC, "设备采购和安装工程单价计算表");
                        TenderReports.KS_tAzgcdj.WriteAzgcdj(pdfGenerate, globalCache);

                        // The install unit-price calculation likewise comes from KS_tAzgcdj
                        // followed by KS_tAzgcdj12, both under the same label.
                        ShowLbl(Convert.ToInt32(56.99999999999999), globalCache.strDwgcMC, "设备采购和安装工程单价计算表");
                        TenderReports.KS_tAzgcdj12.WriteAzgcdj12(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(60), globalCache.strDwgcMC, "人工费单价汇总表");
                        TenderReports.KS_tRgfdjhz.WriteRgfdjhz(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(63), globalCache.strDwgcMC, "混凝土、砂浆汇总表");
                        TenderReports.KS_tHnthz.WriteHnthz(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(65.99999999999999), globalCache.strDwgcMC, "主要材料及人工数量汇总表");
                        TenderReports.KS_tZyclhrg.WriteZyclhrg(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(65.99999999999999), globalCache.strDwgcMC, "安全文明措施费分解表");
                        TenderReports.KS_tAqwmcsfjb.WriteAqwmcsfjb(pdfGenerate, globalCache);

                        // The filled chapter is added only after its last section, and NewPage
                        // separates it from the next item's chapter.
                        ShowLbl(Convert.ToInt32(100), globalCache.strDwgcMC, "完成单位工程章节");
                        pdfGenerate.AddInChapter(globalCache.chap, true);
                        pdfGenerate.NewPage();
                    }
                    // Reported once, after the last item, or directly after the front pages when
                    // the list is empty.
                    ShowLbl(100, "全部完成", "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    pdfGenerate.ClosePdf();
                    if (fs != null)
                        fs.Close();
                }
            }
            else if (FileType == "BD")
            {
                // BD reads the same header attributes as TB but inserts no external PDFs; only the
                // total-price page comes before the loop.
                System.IO.FileStream fs = null;
                try
                {
                    pdfGenerate.NewDocumentFor416(globalCache.strPath, out fs);
                    if (pdfGenerate.Pdfwriter == null)
                        throw new Exception("创建PDF出错");
                    pdfGenerate.OpenPdf();
                    globalCache.InitXML(globalCache.strXml);

                    XmlNode xmlNodeGcdLb = globalCache.ReadNode("/JingJiBiao");
                    globalCache.strXMMC = ((XmlElement)xmlNodeGcdLb).GetAttribute("Xmmc");
                    globalCache.strDXGCMC = ((XmlElement)xmlNodeGcdLb).GetAttribute("Dxgcmc");
                    if (globalCache.strDXGCMC == "")
                    {
                        globalCache.strDXGCMC = globalCache.strXMMC;
                    }

                    XmlNodeList xmlNodeListGc = globalCache.ReadNodes("/JingJiBiao/Gcxx");
                    ShowLbl(100, "投 标 总 价", "");
                    BD.BDKS_Zongjia.WriteCover(pdfGenerate, globalCache);
                    // The per-item sequence here matches TB's report for report, from the project
                    // total table to the 安全文明措施费分解表.
                    foreach (XmlNode nodeGc in xmlNodeListGc)
                    {
                        XmlElement xmlGcd = (XmlElement)nodeGc;
                        globalCache.strDwgcMC = ((XmlElement)xmlNodeGcdLb).GetAttribute("Gcmc");
                        globalCache.strDwgcBH = ((XmlElement)xmlNodeGcdLb).GetAttribute("Htbh");
                        globalCache.doc_temp.LoadXml(xmlGcd.OuterXml);
                        globalCache.chap = pdfGenerate.CreateChapter(globalCache.strDwgcBH);
                        globalCache.chap.BookmarkTitle = globalCache.strDwgcBH + "[" + globalCache.strDwgcMC + "]";

                        ShowLbl(Convert.ToInt32(3), globalCache.strDwgcMC, "工程项目总价表");
                        TenderReports.KS_Gcxmzjb.WriteGcxmzjb(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(6), globalCache.strDwgcMC, "建筑工程分类分项工程量清单计价表");
                        TenderReports.KS_tQdxm.WriteFbfx(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(9), globalCache.strDwgcMC, "设备采购和安装工程分类分项工程量清单计价表");
                        TenderReports.KS_tQdxm1.WriteFbfx(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(12), globalCache.strDwgcMC, "措施项目清单计价表");
                        TenderReports.MeasureItemListPdf.WriteCsxm1(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(15), globalCache.strDwgcMC, "其他项目清单计价表");
                        TenderReports.OtherItemsReport.WriteZlje(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(18), globalCache.strDwgcMC, "零星工作项目计价表");
                        TenderReports.MiscWorkSchedule.WriteJrg(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(21), globalCache.strDwgcMC, "措施项目报价分解表");
                        TenderReports.KS_tCsxmfj.WriteCsxmfj(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(24), globalCache.strDwgcMC, "建筑工程单价汇总表");
                        TenderReports.KS_tQdhz.WriteFbfx(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(27), globalCache.strDwgcMC, "设备采购和安装工程单价汇总表");
                        TenderReports.KS_tQdhz1.WriteFbfx(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(32.99999999999999), globalCache.strDwgcMC, "建筑工程单价费(税)率汇总表");
                        TenderReports.KS_tQcfl.WriteQcfl(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(30), globalCache.strDwgcMC, "设备采购和安装工程单价费(税)率汇总表");
                        TenderReports.KS_tSbfl.WriteSbfl(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(36), globalCache.strDwgcMC, "投标人生产混凝土(砂浆)配合比材料费表");
                        TenderReports.KS_tPbzc.WritePbzc(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(39), globalCache.strDwgcMC, "招标人供应材料价格汇总表");
                        TenderReports.KS_tZbgycl.WriteFbrCl(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(42), globalCache.strDwgcMC, "招标人提供施工机械台时(班)费汇总表");
                        TenderReports.KS_tZbgyjx.WriteZbgyjx(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(44.99999999999999), globalCache.strDwgcMC, "投标人自行采购主要材料及水、电等预算价格汇总表");
                        TenderReports.KS_tTbgycl.WriteTbgycl(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(48), globalCache.strDwgcMC, "投标人自备施工机械台时费汇总表");
                        TenderReports.KS_tTbgyjx.WriteTbgyjx(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(51), globalCache.strDwgcMC, "总价项目分类分项工程分解表");
                        TenderReports.KS_tZjfj.WriteZjfj(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(54), globalCache.strDwgcMC, "建筑工程单价计算表");
                        TenderReports.KS_tJzgcdj.WriteJzgcdj(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(54), globalCache.strDwgcMC, "建筑工程单价计算表");
                        TenderReports.KS_tJzgcdj12.WriteJzgcdj12(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(56.99999999999999), globalCache.strDwgcMC, "设备采购和安装工程单价计算表");
                        TenderReports.KS_tAzgcdj.WriteAzgcdj(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(56.99999999999999), globalCache.strDwgcMC, "设备采购和安装工程单价计算表");
                        TenderReports.KS_tAzgcdj12.WriteAzgcdj12(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(60), globalCache.strDwgcMC, "人工费单价汇总表");
                        TenderReports.KS_tRgfdjhz.WriteRgfdjhz(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(63), globalCache.strDwgcMC, "混凝土、砂浆汇总表");
                        TenderReports.KS_tHnthz.WriteHnthz(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(65.99999999999999), globalCache.strDwgcMC, "主要材料及人工数量汇总表");
                        TenderReports.KS_tZyclhrg.WriteZyclhrg(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(65.99999999999999), globalCache.strDwgcMC, "安全文明措施费分解表");
                        TenderReports.KS_tAqwmcsfjb.WriteAqwmcsfjb(pdfGenerate, globalCache);

                        ShowLbl(Convert.ToInt32(100), globalCache.strDwgcMC, "完成单位工程章节");
                        pdfGenerate.AddInChapter(globalCache.chap, true);
                        pdfGenerate.NewPage();
                    }
                    ShowLbl(100, "全部完成", "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // As in the other branches, the PDF is closed first and the stream afterwards,
                    // on success and on failure.
                    pdfGenerate.ClosePdf();
                    if (fs != null)
                        fs.Close();
                }
            }

        }

        /// <summary>
        /// Passes progress and status text on to the owning TELLANOCreate, which must have been set
        /// in the constructor.
        /// </summary>
        void ShowLbl(int iValue, string gcMc, string strInfo)
        {
            parent.ShowLbl(iValue, gcMc, strInfo);
        }
    }
}
