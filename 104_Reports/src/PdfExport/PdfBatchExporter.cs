/*
 * Builds one PDF at gc.strPath from either existing PDF files or XML bid data, pushing every step
 * through the same PDFGenerate and GlobalCache. Each public export method branches on the version
 * string, and a version matching neither constant writes nothing. Each branch creates the
 * document, checks the writer, opens it, writes content in a fixed order, then closes it in a
 * finally block whether or not writing failed. Table writers share state through gc fields (unit
 * name and number, the current chapter, doc_temp) that this code sets before each call, and
 * progress goes to the owning TELLANOCreate.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.IO;
using ElvaLio;
namespace PdfExport
{
    /// <summary>
    /// Stateless apart from the owner and a flag: every export call gets its writer and cache as
    /// arguments, so one instance can serve several exports as long as callers pass a fresh or
    /// reset PDFGenerate each time.
    /// </summary>
    internal class PdfBatchExporter
    {
        /// <summary>
        /// Set by the constructor and used only by UpDateProgress, which dereferences it without a
        /// null check, so a null owner fails at the first progress report.
        /// </summary>
        private TELLANOCreate _owner=null;
        /// <summary>
        /// Only read and written through IsActive and SetIsActive; neither export method consults
        /// it, so it does not change what gets written.
        /// </summary>
        private bool _isSkzip;
        /// <summary>
        /// Keeps the owner for progress reporting and the initial value of the flag; no file or
        /// writer work happens here.
        /// </summary>
        public PdfBatchExporter(TELLANOCreate owner,bool isSkzip)
        {
            _owner = owner;
            _isSkzip = isSkzip;
        }

        public bool IsActive()
        {
            return _isSkzip;
        }

        public void SetIsActive(bool value)
        {
            _isSkzip = value;
        }

        /// <summary>
        /// 把PDF文件集成到定义好的标签中
        /// </summary>
        /// <param name="version">标书格式版本</param>
        /// <param name="fileZB">招标书文件路径</param>
        /// <param name="fileName">文件名称</param>
        /// <param name="fileHT">合同文件路径</param>
        /// <param name="fileGG">规格文件路径</param>
        public void ExportDocument(string version, string fileZB, string fileName, string fileHT, string fileGG, PDFGenerate pdfWriter,GlobalCache gc)
        {
            
                // String == compares by value, so the caller's version must equal the constant
                // exactly; any other value skips both branches and leaves gc.strPath untouched.
                if (version == TELLANOCreate.PBVERSION_416)
                {
                    // Declared outside the try so the finally block can close it; it stays null if
                    // NewDocumentFor416 throws before assigning it, which the null check at close
                    // handles.
                    FileStream fs = null;
                    try
                    {
                        pdfWriter.NewDocumentFor416(gc.strPath,out fs);
                        // A null Pdfwriter after creation is turned into an exception here; the
                        // finally block still runs, so ClosePdf is called even on this path.
                        if (pdfWriter.Pdfwriter == null)
                            throw new Exception("生成PDF文件失败，请检查文件是否被其他程序占用或者目录不可写！");

                        // Opened before any content is inserted; every InsertPDF and table writer
                        // below relies on an open document.
                        pdfWriter.OpenPdf();
                        // string.EndsWith is case-sensitive here, so "bid.pdf" takes the merge
                        // path while "bid.PDF" falls through to the XML path and fileZB is not
                        // inserted.
                        if (fileZB.EndsWith(".pdf"))
                        {
                            //插入规格文件
                            UpDateProgress(30, "创建服务",string.Empty);
                            // Insertion order fixes page order in the output: specifications, then
                            // contract, then the tender file, each tagged with its own
                            // chapter-sign constant.
                            pdfWriter.InsertPDF(fileGG, TELLANOCreate.CHAP_SIGN_GG);
                            UpDateProgress(60, "创建合同", string.Empty);
                            pdfWriter.InsertPDF(fileHT, TELLANOCreate.CHAP_SIGN_HT);
                            //插入招标书
                            UpDateProgress(100, "创建合同", string.Empty);
                            pdfWriter.InsertPDF(fileZB, TELLANOCreate.CHAP_SIGN_ZBS);
                        }
                        else
                        {
                            //读取XML
                            gc.InitXML(gc.strXml);
                            //写入项目信息
                            XmlNode node = gc.ReadNode("项目信息");
                            // The node is cast to XmlElement before reading attributes;
                            // GetAttribute returns an empty string for a missing attribute, so
                            // these gc fields become "" rather than null.
                            gc.strXMMC = ((XmlElement)node).GetAttribute("项目名称");
                            gc.strDwgcMC = ((XmlElement)node).GetAttribute("单位工程名称");
                            gc.strDwgcBH = ((XmlElement)node).GetAttribute("单位工程编号");
                            UpDateProgress(20, "创建封面", string.Empty);
                            // The cover is written after the three project fields are set on gc
                            // and before any file is inserted, so it comes first in the document.
                            CYNONEX.ZB.Cover.WriteCover(pdfWriter, gc);
                            //导入格式文件到PDF
                            UpDateProgress(60, "创建服务", string.Empty);
                            pdfWriter.InsertPDF(fileGG, TELLANOCreate.CHAP_SIGN_GG);
                            UpDateProgress(100, "创建合同", string.Empty);
                            pdfWriter.InsertPDF(fileHT, TELLANOCreate.CHAP_SIGN_HT);

                            //定义封面标签
                            gc.chap = pdfWriter.CreateChapter(gc.strDwgcBH);
                            gc.chap.BookmarkTitle = gc.strDwgcBH + "::" + gc.strDwgcMC + "::封面";
                            // Convert.ToInt32 on a double rounds to the nearest integer, so 36d
                            // gives 36 and 44.99999999999999 gives 45; the values reported in this
                            // sequence go 36, 18, 54, 45, 63, 72, 81, 100 rather than rising
                            // steadily.
                            UpDateProgress(Convert.ToInt32(36d),gc.strDwgcMC,"插入封面");
                            CYNONEX.ZB.Csxm1.WriteCsxm1(pdfWriter, gc);
                            UpDateProgress(Convert.ToInt32(18d), gc.strDwgcMC, "插入项目编码");
                            CYNONEX.ZB.FBFX.WriteFbfx(pdfWriter, gc);

                            UpDateProgress(Convert.ToInt32(54d), gc.strDwgcMC, "插入北京市房屋建筑和市政基础设施工程工程量清单计价标准计价依据的执行情况");
                            CYNONEX.ZB.Lxgz.WriteJrg(pdfWriter, gc);
                            UpDateProgress(Convert.ToInt32(44.99999999999999), gc.strDwgcMC, "插入本次发包范围情况表");
                            CYNONEX.ZB.Qtxm.WriteQtxm(pdfWriter, gc);
                            UpDateProgress(Convert.ToInt32(63d), gc.strDwgcMC, "插入分部分项工程和单价措施项目清单与计价表(材料设备暂估单价表)");
                            CYNONEX.ZB.Zbgycl.WriteFbrCl(pdfWriter, gc);
                            UpDateProgress(Convert.ToInt32(72d), gc.strDwgcMC, "插入分部分项工程和单价措施项目清单综合单价计算表");
                            CYNONEX.ZB.Zbgyjx.WriteFbrCl(pdfWriter, gc);
                            UpDateProgress(Convert.ToInt32(81d), gc.strDwgcMC, "插入施工技术措施项目清单工料机价格计算表");
                            CYNONEX.ZB.Zbgyss.WriteFbrCl(pdfWriter, gc);
                            UpDateProgress(100, gc.strDwgcMC, "施工技术措施项目清单综合单价计算表");
                            


                            // The chapter is added only after all table writers have run with
                            // gc.chap set, then NewPage starts a fresh page so the next content
                            // does not share the last table's page.
                            pdfWriter.AddInChapter(gc.chap, true);
                            pdfWriter.NewPage();
                        }
                        UpDateProgress(100, "合成PDF文档...", string.Empty);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        // Closed in this order so the document is finished while its stream is
                        // still open; fs is closed only if creation assigned it.
                        pdfWriter.ClosePdf();
                        if (fs != null) fs.Close();
                    }
                }
                else if (version == TELLANOCreate.PBVERSION_4)
                {
                    // This branch always reads XML; fileZB is not checked or inserted here.
                    FileStream fs = null;
                    try
                    {
                        pdfWriter.NewDocumentFor416(gc.strPath, out fs);
                        if (pdfWriter.Pdfwriter == null)
                            throw new Exception("生成PDF文件失败，请检查文件是否被其他程序占用或者目录不可写！");
                         
                        pdfWriter.OpenPdf();

                        //读取XML
                        gc.InitXML(gc.strXml);
                        #region 封面插入
                        // strXMMC and strDXGCMC are both read from the same "项目名称" attribute of
                        // the project node.
                        XmlNode node = gc.ReadNode("项目信息");
                        gc.strXMMC = ((XmlElement)node).GetAttribute("项目名称");
                        gc.strDXGCMC = ((XmlElement)node).GetAttribute("项目名称");
                        if (gc.strDXGCMC == "")
                        {
                            gc.strDXGCMC = gc.strXMMC;
                        }
                        // The unit list is read before the cover and contract files are written,
                        // but iterated only after the summary cover, so every unit chapter follows
                        // it.
                        XmlNodeList nodeList = gc.ReadNodes("单位工程");
                        UpDateProgress(100, "", string.Empty);
                        CYNONEX.TB.tCover.WriteCover(pdfWriter, gc);
                        #endregion
                        //导入格式文件到PDF
                        UpDateProgress(100, "创建服务", string.Empty);
                        pdfWriter.InsertPDF(fileGG, TELLANOCreate.CHAP_SIGN_GG);
                        UpDateProgress(100, "创建合同", string.Empty);
                        pdfWriter.InsertPDF(fileHT, TELLANOCreate.CHAP_SIGN_HT);
                        UpDateProgress(100, "创建封面1", string.Empty);
                        CYNONEX.TB.Zongjia.WriteCover(pdfWriter, gc);
                        // Per unit, the name and number are set on gc and doc_temp is reloaded
                        // with that unit's XML, so each writer sees one unit at a time; an empty
                        // list writes no unit chapters.
                        foreach (XmlElement nd in nodeList)
                        {
                            gc.strDwgcMC = nd.GetAttribute("单位工程名称");
                            gc.strDwgcBH = nd.GetAttribute("单位工程编号");
                            // LoadXml replaces doc_temp's previous contents, so nothing from the
                            // prior unit carries over into this iteration's writers.
                            gc.doc_temp.LoadXml(nd.OuterXml);
                            //定义封面标签
                            gc.chap = pdfWriter.CreateChapter(gc.strDwgcBH);
                            gc.chap.BookmarkTitle = gc.strDwgcBH + "::" + gc.strDwgcMC + "::封面";
                            // Progress in this loop starts at 24, drops to 6, and rounds
                            // 32.99999999999999 to 33 further down; the last call sets 100 before
                            // the chapter is added.
                            UpDateProgress(Convert.ToInt32(24d), gc.strDwgcMC, "插入投标人报价清单漏项及其他情况说明表");
                            CYNONEX.TB.tQdhz.WriteFbfx(pdfWriter, gc);
                            UpDateProgress(Convert.ToInt32(6d), gc.strDwgcMC, "插入项目编码");
                            CYNONEX.TB.tFbfx.WriteFbfx(pdfWriter, gc);
                            UpDateProgress(Convert.ToInt32(12d), gc.strDwgcMC, "插入自主报价项目清单");
                            CYNONEX.TB.tCsxm.WriteCsxm1(pdfWriter, gc);
                            UpDateProgress(Convert.ToInt32(15d), gc.strDwgcMC, "插入缺项及自定义项目清单");
                            CYNONEX.TB.tQtxm.WriteQtxm(pdfWriter, gc);
                            UpDateProgress(Convert.ToInt32(18d), gc.strDwgcMC, "插入项目、措施费用组价表");
                            CYNONEX.TB.tLxgz.WriteJrg(pdfWriter, gc);
                            UpDateProgress(Convert.ToInt32(3d), gc.strDwgcMC, "插入工程概况表");
                            CYNONEX.TB.Gcxmzjb.WriteGcxmzjb(pdfWriter, gc);
                            UpDateProgress(Convert.ToInt32(32.99999999999999), gc.strDwgcMC, "插入投标人报价清单缺项及自定义项目情况表");
                            CYNONEX.TB.tQcfl.WriteQcfl(pdfWriter, gc);
                            UpDateProgress(Convert.ToInt32(39d), gc.strDwgcMC, "插入分部分项工程和单价措施项目清单与计价表(工程量)");
                            CYNONEX.TB.tZbgycl.WriteFbrCl(pdfWriter, gc);
                            UpDateProgress(Convert.ToInt32(44.99999999999999), gc.strDwgcMC, "插入分部分项工程和单价措施项目清单与计价表");
                            CYNONEX.TB.tTbrcg.WriteTbrcg(pdfWriter, gc);
                            UpDateProgress(100, gc.strDwgcMC, "施工技术措施项目清单综合单价计算表");

                            pdfWriter.AddInChapter(gc.chap, true);
                            pdfWriter.NewPage();
                        }
                        // Optional attachments are inserted after all unit chapters in this fixed
                        // order; each check is against "" only, so a null path still passes it and
                        // reaches InsertPDF.
                        if (gc.TbrDFSS != "")
                        {
                            UpDateProgress(100, "插入委托调整(截价)材料表", string.Empty);
                            // Unlike the earlier inserts, the second argument here is a
                            // descriptive title string rather than a chapter-sign constant.
                            pdfWriter.InsertPDF(gc.TbrDFSS, "插入委托调整(截价)材料表");
                        }
                        if (gc.TbrHNT != "")
                        {
                            UpDateProgress(100, "插入工程(变更)索赔审批表", string.Empty);
                            pdfWriter.InsertPDF(gc.TbrHNT, "插入工程(变更)索赔审批表");
                        }
                        if (gc.ZbrTgsgJx != "")
                        {
                            UpDateProgress(100, "插入投标人施工技术措施项目清单综合单价计算表", string.Empty);
                            pdfWriter.InsertPDF(gc.ZbrTgsgJx, "插入投标人施工技术措施项目清单综合单价计算表");
                        }
                        if (gc.TbrZbSgJx != "")
                        {
                            UpDateProgress(100, "插入投标人分部分项工程量清单综合单价计算表", string.Empty);
                            pdfWriter.InsertPDF(gc.TbrZbSgJx, "插入投标人分部分项工程量清单综合单价计算表");
                        }
                        if (gc.ZjxmFl != "")
                        {
                            UpDateProgress(100, "插入人工、机械差价表及计算表", string.Empty);
                            pdfWriter.InsertPDF(gc.ZjxmFl, "插入人工、机械差价表及计算表");
                        }
                        if (gc.Gcdjjs != "")
                        {
                            UpDateProgress(100, "插入二次取费计算表", string.Empty);
                            pdfWriter.InsertPDF(gc.Gcdjjs, "插入二次取费计算表");
                        }
                        if (gc.RgfDjhzb != "")
                        {
                            UpDateProgress(100, "插入人工、机械单价计算表", string.Empty);
                            pdfWriter.InsertPDF(gc.RgfDjhzb, "插入人工、机械单价计算表");
                        }
                        UpDateProgress(100, "合成PDF文档...", string.Empty);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        pdfWriter.ClosePdf();
                        if (fs != null) fs.Close();
                    }
                }
            
        }

        /// <summary>
        /// 把PDF文件集成到定义好的标签中，并添加水印
        /// </summary>
        /// <param name="version">标书格式版本</param>
        /// <param name="fileZB">招标书文件路径</param>
        /// <param name="fileName">文件名称</param>
        /// <param name="fileHT">合同文件路径</param>
        /// <param name="fileGG">规格文件路径</param>
        public void ExportDocumentWithWatermark(string version, string fileZB, string fileName, string fileHT, string fileGG, PDFGenerate pdfWriter, GlobalCache gc)
        {
            // Same structure as ExportDocument, but with a watermark and the _New variants of the
            // writers.
            if (version == TELLANOCreate.PBVERSION_416)
            {
                FileStream fs = null;
                try
                {
                    pdfWriter.NewDocumentFor416(gc.strPath, out fs);
                    if (pdfWriter.Pdfwriter == null)
                        throw new Exception("生成PDF文件失败，请检查文件是否被其他程序占用或者目录不可写！");

                    //添加水印
                    pdfWriter.AddWaterMark(ElvaLio.Properties.Resources.水印, false);
                    pdfWriter.OpenPdf();
                    // The same case-sensitive ".pdf" test as in ExportDocument decides between the
                    // merge path and the XML path.
                    if (fileZB.EndsWith(".pdf"))
                    {
                        //插入规格文件
                        UpDateProgress(30, "创建服务", string.Empty);
                        pdfWriter.InsertPDF(fileGG, TELLANOCreate.CHAP_SIGN_GG);
                        UpDateProgress(60, "创建合同", string.Empty);
                        pdfWriter.InsertPDF(fileHT, TELLANOCreate.CHAP_SIGN_HT);
                        //插入招标书
                        UpDateProgress(100, "创建合同", string.Empty);
                        pdfWriter.InsertPDF(fileZB, TELLANOCreate.CHAP_SIGN_ZBS);
                    }
                    else
                    {
                        //读取XML
                        gc.InitXML(gc.strXml);
                        UpDateProgress(20, "创建封面", string.Empty);
                        // Unlike ExportDocument, this path does not read the project node into gc
                        // before the cover writer runs.
                        CYNONEX.ZB.Cover_New.WriteCover(pdfWriter, gc);
                        //导入格式文件到PDF
                        UpDateProgress(60, "创建服务", string.Empty);
                        pdfWriter.InsertPDF(fileGG, TELLANOCreate.CHAP_SIGN_GG);
                        UpDateProgress(100, "创建合同", string.Empty);
                        pdfWriter.InsertPDF(fileHT, TELLANOCreate.CHAP_SIGN_HT);

                        // Units are read only after the cover, specifications and contract are
                        // written, so all unit chapters follow them.
                        XmlNodeList nodeList = gc.ReadNodes("单位工程");
                        foreach (XmlElement nd in nodeList)
                        {
                            
                            
                            // Only doc_temp and the unit name are refreshed per unit here; the
                            // unit number is not assigned in this method.
                            gc.doc_temp.LoadXml(nd.OuterXml);
                            gc.strDwgcMC = nd.GetAttribute("单位工程名称");
                            //定义封面标签
                            gc.chap = pdfWriter.CreateChapter(gc.strDwgcBH);
                            gc.chap.BookmarkTitle = gc.strDwgcBH + "::" + gc.strDwgcMC + "::封面";
                            UpDateProgress(Convert.ToInt32(18d), gc.strDwgcMC, "插入项目编码");
                            CYNONEX.ZB.FBFX_New.WriteFbfx(pdfWriter, gc);
                            UpDateProgress(Convert.ToInt32(36d), gc.strDwgcMC, "插入封面");
                            CYNONEX.ZB.Csxm1_New.WriteCsxm1(pdfWriter, gc);
                            // Convert.ToInt32(44.99999999999999) rounds to 45, between the 36
                            // before it and the 54 after it.
                            UpDateProgress(Convert.ToInt32(44.99999999999999), gc.strDwgcMC, "插入本次发包范围情况表");
                            CYNONEX.ZB.Qtxm_New.WriteQtxm(pdfWriter, gc);
                            UpDateProgress(Convert.ToInt32(54d), gc.strDwgcMC, "插入北京市房屋建筑和市政基础设施工程工程量清单计价标准计价依据的执行情况");
                            CYNONEX.ZB.Lxgz_New.WriteJrg(pdfWriter, gc);
                            UpDateProgress(Convert.ToInt32(63d), gc.strDwgcMC, "插入分部分项工程和单价措施项目清单与计价表(材料设备暂估单价表)");
                            CYNONEX.ZB.Zbgycl_New.WriteFbrCl(pdfWriter, gc);
                            UpDateProgress(Convert.ToInt32(72d), gc.strDwgcMC, "插入分部分项工程和单价措施项目清单综合单价计算表");
                            CYNONEX.ZB.Zbgyjx_New.WriteFbrCl(pdfWriter, gc);
                            UpDateProgress(Convert.ToInt32(81d), gc.strDwgcMC, "插入施工技术措施项目清单工料机价格计算表");
                            CYNONEX.ZB.Zbgyss_New.WriteFbrCl(pdfWriter, gc);
                            UpDateProgress(100, gc.strDwgcMC, "施工技术措施项目清单综合单价计算表");



                            // Each unit's tables are collected into gc.chap and added as one
                            // chapter, then a page break separates it from the next unit.
                            pdfWriter.AddInChapter(gc.chap, true);
                            pdfWriter.NewPage();
                        }
                        
                    }
                    // Reached only when every step above succeeded; the close still happens in the
                    // finally block.
                    UpDateProgress(100, "合成PDF文档...", string.Empty);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Same close order as the other branches: finish the document first, then
                    // release the stream if it was assigned.
                    pdfWriter.ClosePdf();
                    if (fs != null) fs.Close();
                }
            }
            else if (version == TELLANOCreate.PBVERSION_4)
            {
                FileStream fs = null;
                try
                {
                    // Same creation and null-writer check as the other branches; a failure here
                    // still reaches ClosePdf in finally.
                    pdfWriter.NewDocumentFor416(gc.strPath, out fs);
                    if (pdfWriter.Pdfwriter == null)
                        throw new Exception("生成PDF文件失败，请检查文件是否被其他程序占用或者目录不可写！");

                    //添加水印
                    pdfWriter.AddWaterMark(ElvaLio.Properties.Resources.水印, false);
                    pdfWriter.OpenPdf();

                    //读取XML
                    gc.InitXML(gc.strXml);
                    #region 封面插入
                    // Read before the cover and attachments are written, but iterated only after
                    // the summary cover, as in the unwatermarked version-4 path.
                    XmlNodeList nodeList = gc.ReadNodes("单位工程");
                    UpDateProgress(100, "", string.Empty);
                    CYNONEX.TB.tCover_New.WriteCover(pdfWriter, gc);
                    #endregion
                    //导入格式文件到PDF
                    UpDateProgress(100, "创建服务", string.Empty);
                    pdfWriter.InsertPDF(fileGG, TELLANOCreate.CHAP_SIGN_GG);
                    UpDateProgress(100, "创建合同", string.Empty);
                    pdfWriter.InsertPDF(fileHT, TELLANOCreate.CHAP_SIGN_HT);
                    

                    UpDateProgress(100, "创建封面1", string.Empty);
                    CYNONEX.TB.Zongjia_New.WriteCover(pdfWriter, gc);
                    // Per unit, doc_temp is loaded from that unit's XML before the writers run;
                    // the unit number on gc is not reassigned here, so chapter keys use whatever
                    // value gc already holds.
                    foreach (XmlElement nd in nodeList)
                    {
                        gc.doc_temp.LoadXml(nd.OuterXml);
                        gc.strDwgcMC = nd.GetAttribute("单位工程名称");
                        gc.doc_temp.LoadXml(nd.OuterXml);
                        
                        //定义封面标签
                        gc.chap = pdfWriter.CreateChapter(gc.strDwgcBH);
                        gc.chap.BookmarkTitle = gc.strDwgcBH + "::" + gc.strDwgcMC + "::封面";
                        // This sequence reports 3, 6, 12, 15, 18, 24, 33, 45, 36, 39, 45, 42, 48,
                        // 54 and then 100, so progress can move backwards within one unit.
                        UpDateProgress(Convert.ToInt32(3d), gc.strDwgcMC, "插入工程概况表");
                        CYNONEX.TB.Gcxmzjb_New.WriteGcxmzjb(pdfWriter, gc);
                        UpDateProgress(Convert.ToInt32(6d), gc.strDwgcMC, "插入项目编码");
                        CYNONEX.TB.tFbfx_New.WriteFbfx(pdfWriter, gc);
                        UpDateProgress(Convert.ToInt32(12d), gc.strDwgcMC, "插入自主报价项目清单");
                        CYNONEX.TB.tCsxm_New.WriteCsxm1(pdfWriter, gc);
                        UpDateProgress(Convert.ToInt32(15d), gc.strDwgcMC, "插入缺项及自定义项目清单");
                        CYNONEX.TB.tQtxm_New.WriteQtxm(pdfWriter, gc);
                        UpDateProgress(Convert.ToInt32(18d), gc.strDwgcMC, "插入项目、措施费用组价表");
                        CYNONEX.TB.tLxgz_New.WriteJrg(pdfWriter, gc);
                        UpDateProgress(Convert.ToInt32(24d), gc.strDwgcMC, "插入投标人报价清单漏项及其他情况说明表");
                        CYNONEX.TB.tQdhz_New.WriteFbfx(pdfWriter, gc);
                        UpDateProgress(Convert.ToInt32(32.99999999999999), gc.strDwgcMC, "插入投标人报价清单缺项及自定义项目情况表");
                        CYNONEX.TB.tQcfl_New.WriteQcfl(pdfWriter, gc);
                        UpDateProgress(Convert.ToInt32(44.99999999999999), gc.strDwgcMC, "插入委托调整(截价)材料表");
                        // These writers render, per unit, several tables that the unwatermarked
                        // version-4 path inserts as whole PDF files after the loop; this path has
                        // no such attachment step.
                        CYNONEX.TB.tTbgycl_New.WriteTbgycl(pdfWriter, gc);
                        UpDateProgress(Convert.ToInt32(36d), gc.strDwgcMC, "插入工程(变更)索赔审批表");
                        CYNONEX.TB.tPbzc_New.WritePbzc(pdfWriter, gc);
                        UpDateProgress(Convert.ToInt32(39d), gc.strDwgcMC, "插入分部分项工程和单价措施项目清单与计价表(工程量)");
                        CYNONEX.TB.tZbgycl_New.WriteFbrCl(pdfWriter, gc);
                        UpDateProgress(Convert.ToInt32(44.99999999999999), gc.strDwgcMC, "插入分部分项工程和单价措施项目清单与计价表");
                        CYNONEX.TB.tTbrcg_New.WriteTbrcg(pdfWriter, gc);
                        UpDateProgress(Convert.ToInt32(42d), gc.strDwgcMC, "插入投标人施工技术措施项目清单综合单价计算表");
                        CYNONEX.TB.tZbgyjx_New.WriteZbgyjx(pdfWriter, gc);
                        UpDateProgress(Convert.ToInt32(48d), gc.strDwgcMC, "插入投标人分部分项工程量清单综合单价计算表");
                        CYNONEX.TB.tTbgyjx_New.WriteTbgyjx(pdfWriter, gc);
                        UpDateProgress(Convert.ToInt32(54d), gc.strDwgcMC, "插入二次取费计算表");
                        CYNONEX.TB.tGcdj_New.Writegcdj(pdfWriter, gc);

                        UpDateProgress(100, gc.strDwgcMC, "施工技术措施项目清单综合单价计算表");
                        
                        

                        // The chapter holding all of this unit's tables is appended, then a new
                        // page is started for the next unit.
                        pdfWriter.AddInChapter(gc.chap, true);
                        pdfWriter.NewPage();
                    }
                    UpDateProgress(100, "合成PDF文档...", string.Empty);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // The finally block closes the document and then the stream, on success or
                    // after any exception above.
                    pdfWriter.ClosePdf();
                    if (fs != null) fs.Close();
                }
            }
        }

        /// <summary>
        /// 更新进度条 并显示当前处理的单项工程
        /// </summary>
        /// <param name="value"></param>
        private void UpDateProgress(int value,string activdwgc,string message)
        {
            _owner.UpDataProgressP(value,activdwgc,message);
        }

        
    }
}
