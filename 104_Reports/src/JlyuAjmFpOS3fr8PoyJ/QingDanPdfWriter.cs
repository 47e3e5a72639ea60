/*
 * Builds a PDF report from the bill XML held in a GlobalCache, choosing a layout by a type string
 * ("gcyslqd" or "stylqd", with "alt_stylqd" also accepted in some paths) and writing through a
 * PDFGenerate object. For the types they accept, the three public methods open an output document,
 * in most paths load the XML and read the qd element for the project name and number, then write a
 * cover, merge prepared PDF files and emit sections either once or for each dxc element, closing
 * the document in a finally block. The GlobalCache is shared state: name, number, doc_temp and the
 * current chapter are overwritten just before each section writer runs, so every writer call
 * receives the values set immediately before it. Progress text goes through DoProgress to the
 * TELLANOCreate object given to the constructor.
 */
using Alvorio.ZTB.Core;
using ElvaLio;
using System;
using System.IO;
using System.Xml;

namespace JlyuAjmFpOS3fr8PoyJ
{
    /// <summary>
    /// Keeps no per-report state; apart from the progress target, everything a report needs arrives
    /// through method parameters and the GlobalCache instance passed in.
    /// </summary>
    class QingDanPdfWriter
    {
        /// <summary>
        /// Progress target set once by the constructor; DoProgress is its only user, so every
        /// progress update goes through this reference.
        /// </summary>
        private TELLANOCreate pdfCreate;

        /// <summary>
        /// The reference is stored without a null check, so a null pCreate surfaces only later, at
        /// the first DoProgress call.
        /// </summary>
        public QingDanPdfWriter(TELLANOCreate pCreate)
        {
            pdfCreate = null;
            pdfCreate = pCreate;
        }

        /// <summary>
        /// Writes the report with the ProjectChapterWriter/SummaryChapterWriter family of writers,
        /// one block of sections per dxc element; chapters are created and titled here and left in
        /// pGlobalCache.chap for the writer calls that follow.
        /// </summary>
        public void GenerateReport(string pstrType, string pstrFxqdPath, string pstrQingDanPath, string pstrFinalQingDanPath, string pstrFinalMoneyPath, PDFGenerate pPdfGenerate, GlobalCache pGlobalCache)
        {
            // Any type other than these two returns at once, so nothing is opened, written or
            // closed for it.
            if (pstrType != "gcyslqd" && pstrType != "stylqd")
            {
                return;
            }
            // Declared outside the try so the finally block can close whatever stream
            // NewDocumentFor416 hands back; it stays null if that call fails before assigning it.
            FileStream fs = null;
            try
            {
                // From this point pstrType is known to be one of the two accepted values, so
                // exactly one of the two branches runs.
                if (pstrType == "gcyslqd")
                {
                    // Creates the output document at pGlobalCache.strPath and returns its
                    // FileStream through the out parameter, which this method then owns and
                    // closes.
                    pPdfGenerate.NewDocumentFor416(pGlobalCache.strPath, out fs);
                    // A missing writer is turned into an exception here, before OpenPdf, so
                    // nothing is written to a half-built document; the finally block still runs
                    // ClosePdf.
                    if(pPdfGenerate.Pdfwriter == null) { throw new Exception("打开PDF用于输出失败！ mhCpgMkT9"); }
                    pPdfGenerate.OpenPdf();
                    // Receives pGlobalCache.strXml and is called in every XML-reading path ahead
                    // of the ReadNode and ReadNodes queries.
                    pGlobalCache.WxSmNMNga(pGlobalCache.strXml);
                    // Progress counter shared by the cover step and every section step below; it
                    // is never reset between dxc elements, so each step reports a larger number
                    // than the one before.
                    int percent = 1;
                    XmlNode xn;//封面
                    // Expects the XPath .//qd to find an element: the cast and the GetAttribute
                    // calls need a non-null XmlElement, and a missing attribute yields an empty
                    // string.
                    xn = pGlobalCache.ReadNode(".//qd");
                    pGlobalCache.strXMMC = ((XmlElement)xn).GetAttribute("qdmc");
                    pGlobalCache.strXMBH = ((XmlElement)xn).GetAttribute("qdbh");
                    // DQInfo is used without a null check here, so it must be set before this
                    // method is called; the comparison ignores case because of ToLower.
                    if (pGlobalCache.DQInfo.ToLower() == "wh")
                    {
                        DoProgress(100, "正在合并封面.mhCpgMkT9....", "");
                        pPdfGenerate.InsertPDF(pstrFinalQingDanPath, "合并清单");
                    }
                    else
                    {
                        DoProgress(100, "正在合并封面.mhCpgMkT9....", "");
                        pPdfGenerate.InsertPDF(pstrFinalMoneyPath, "合并预算");
                    }
                    // With percent starting at 1 this reports 10 + 20 * 1 = 30 and leaves percent
                    // at 2 for the first section step.
                    DoProgress(10 + 20 * percent++, pGlobalCache.strDwgcMC, "正在生成封面.mhCpgMkT9");
                    //封面
                    PageHeaderWriter.NOk01qEwQ(pPdfGenerate, pGlobalCache);
                    // Starts a new page so the sections that follow do not share the cover's last
                    // page.
                    pPdfGenerate.NewPage();
                    //内容
                    XmlNodeList xnl = pGlobalCache.ReadNodes(".//dxc");
                    if (xnl.Count != 0)
                    {
                        // The cast in foreach holds because .//dxc selects only elements.
                        foreach(XmlElement xe in xnl)  //去每一个单项工程
                        {
                            // Replaces doc_temp's contents with a standalone copy of the current
                            // dxc element, so anything reading pGlobalCache.doc_temp sees only
                            // this element's subtree.
                            pGlobalCache.doc_temp.LoadXml(xe.OuterXml);
                            // Overwrites the number left by the previous element; it is also used
                            // as the chapter key and in the bookmark title.
                            pGlobalCache.strDwgcBH = xe.GetAttribute("dxh");//主键，不能重复
                            pGlobalCache.strDwgcMC = xe.GetAttribute("dxmc");
                            // This branch obtains the chapter through the static
                            // PDFGenerate.Instance, not through pPdfGenerate.
                            pGlobalCache.chap = PDFGenerate.Instance.CreateChapter(pGlobalCache.strDwgcBH);//构建章节格式
                            // The bookmark text joins number and name with a colon and then
                            // appends a fixed suffix, for example "01:Main building" followed by
                            // that suffix.
                            pGlobalCache.chap.BookmarkTitle = pGlobalCache.strDwgcBH + ":" + pGlobalCache.strDwgcMC + "mhCpgMkT9"; ;//或建章节标题
                            // GetAttribute gives "" for a missing attribute and the test is
                            // case-sensitive, so only the exact text "true" enables a step. With
                            // every flag true on the first element, the five steps report 24, 34,
                            // 44, 54 and 64 and leave percent at 7, so the next element starts at
                            // 74.
                            if (xe.GetAttribute("fbriscalculatesource") == "true")
                            {
                                DoProgress(4 + 10 * percent++, pGlobalCache.strDwgcMC, "正在生成分布分项明细表mhCpgMkT9");
                                ProjectChapterWriter.ax.LEmkI5Pac(pPdfGenerate, pGlobalCache);
                            }
                            if (xe.GetAttribute("fbriscalculatesource") == "true")
                            {
                                DoProgress(4 + 10 * percent++, pGlobalCache.strDwgcMC, "正在生成分部分项费.mhCpgMkT9");
                                CostChapterWriter.av.LEmkI5Pac(pPdfGenerate, pGlobalCache);
                            }
                            // This step is gated by a different attribute from its neighbours, so
                            // it can run while the others are skipped, and the reverse.
                            if (xe.GetAttribute("buildingisCalculateSourceRevised") == "true")
                            {
                                DoProgress(4 + 10 * percent++, pGlobalCache.strDwgcMC, "正在生成单位工程预.mhCpgMkT9");
                                EquipmentChapterWriter.dM2rYEZcCd88kBtL4x.LEmkI5Pac(pPdfGenerate, pGlobalCache);
                            }
                            if (xe.GetAttribute("fbriscalculatesource") == "true")
                            {
                                DoProgress(4 + 10 * percent++, pGlobalCache.strDwgcMC, "正在生成工程量清.mhCpgMkT9");
                                LaborChapterWriter.aw.LEmkI5Pac(pPdfGenerate, pGlobalCache);
                            }
                            // Gated by its own attribute name, spelled as shown; a step whose flag
                            // is not "true" also leaves percent unchanged.
                            if (xe.GetAttribute("fbricsalculateprice") == "true")
                            {
                                DoProgress(4 + 10 * percent++, pGlobalCache.strDwgcMC, "正在生成单.mhCpgMkT9");
                                LaborChapterWriter.aw.LEmkI5Pac(pPdfGenerate, pGlobalCache);
                            }
                            // Each dxc element ends on a fresh page, so the next element's
                            // sections start on a new page.
                            pPdfGenerate.NewPage();
                        }
                    }
                }
                else if (pstrType == "stylqd")
                {
                    // Same open sequence as the other branch: create the document at strPath,
                    // reject a null writer, then open it.
                    pPdfGenerate.NewDocumentFor416(pGlobalCache.strPath, out fs);
                    if (pPdfGenerate.Pdfwriter == null) { throw new Exception("打开PDF用于输出失败！ mhCpgMkT9"); }
                    pPdfGenerate.OpenPdf();
                    pGlobalCache.WxSmNMNga(pGlobalCache.strXml);
                    int percent = 1;
                    // In this layout the cover is written first, before the final list PDF is
                    // merged behind it.
                    DoProgress(1, "正在输出封面.mhCpgMkT9", "");
                    CoverSectionWriter.dL145iuBi0womKEaU2.Llimf2HB6(pPdfGenerate, pGlobalCache);
                    DoProgress(100, "正在合并封面.mhCpgMkT9....", "");
                    // Merges pstrFinalQingDanPath regardless of DQInfo, unlike the other branch,
                    // which picks between two files.
                    pPdfGenerate.InsertPDF(pstrFinalQingDanPath, "合并清单");
                    // Reports 10 + 20 * 1 = 30 and moves percent to 2, just as in the other
                    // branch.
                    DoProgress(10 + 20 * percent++, pGlobalCache.strDwgcMC, "正在生成封面.mhCpgMkT9");
                    // The summary runs before the qd element is read below, so it receives
                    // whatever strXMMC and strXMBH held from earlier use of this cache.
                    SummaryChapterWriter.yPH5dqLcex1EAvY85r.PUCQeHIeG(pPdfGenerate, pGlobalCache);
                    pPdfGenerate.NewPage();
                    XmlNode xn;//封面
                    // Project name and number are set only after the cover and summary have been
                    // written; the section writers in the loop see the new values.
                    xn = pGlobalCache.ReadNode(".//qd");
                    pGlobalCache.strXMMC = ((XmlElement)xn).GetAttribute("qdmc");
                    pGlobalCache.strXMBH = ((XmlElement)xn).GetAttribute("qdbh");
                    //内容
                    XmlNodeList xnl = pGlobalCache.ReadNodes(".//dxc");
                    if (xnl.Count != 0)
                    {
                        foreach (XmlElement xe in xnl)  //去每一个单项工程
                        {
                            pGlobalCache.doc_temp.LoadXml(xe.OuterXml);
                            pGlobalCache.strDwgcBH = xe.GetAttribute("dxh");//主键，不能重复
                            pGlobalCache.strDwgcMC = xe.GetAttribute("dxmc");
                            pGlobalCache.chap = PDFGenerate.Instance.CreateChapter(pGlobalCache.strDwgcBH);//构建章节格式
                            pGlobalCache.chap.BookmarkTitle = pGlobalCache.strDwgcBH + ":" + pGlobalCache.strDwgcMC + "mhCpgMkT9"; ;//或建章节标题
                            // Same attribute rules and progress arithmetic as in the other branch,
                            // with a different set of writers.
                            if (xe.GetAttribute("fbriscalculatesource") == "true")
                            {
                                DoProgress(4 + 10 * percent++, pGlobalCache.strDwgcMC, "正在生成分布分项明细表mhCpgMkT9");
                                TopicChapterWriter.WMP8TABX418tVnVpAW.PUCQeHIeG(pPdfGenerate, pGlobalCache);
                            }
                            if (xe.GetAttribute("fbriscalculatesource") == "true")
                            {
                                DoProgress(4 + 10 * percent++, pGlobalCache.strDwgcMC, "正在生成工程措施明细表.mhCpgMkT9");
                                MaterialChapterWriter.XEMjhMJFSWnOZ5yTAn.PUCQeHIeG(pPdfGenerate, pGlobalCache);
                            }
                            if (xe.GetAttribute("buildingisCalculateSourceRevised") == "true")
                            {
                                DoProgress(4 + 10 * percent++, pGlobalCache.strDwgcMC, "正在生成其他项目清单mhCpgMkT9");
                                ConstructionChapterWriter.au.PUCQeHIeG(pPdfGenerate, pGlobalCache);
                            }
                            if (xe.GetAttribute("fbriscalculatesource") == "true")
                            {
                                DoProgress(4 + 10 * percent++, pGlobalCache.strDwgcMC, "正在生成单.mhCpgMkT9");
                                SupplementChapterWriter.PUCQeHIeG(pPdfGenerate, pGlobalCache);
                            }
                            pPdfGenerate.NewPage();
                        }
                    }

                }

            }
            catch (Exception msg)
            {
                // Rethrows to the caller; the finally block below still runs first to close the
                // document and stream.
                throw msg;
            }
            finally
            {
                // Runs on success and on every exception, including the case where the writer was
                // null and OpenPdf was never reached.
                pPdfGenerate.ClosePdf();
                // Closed after ClosePdf, keeping that order, so the document is finished while its
                // stream is still open.
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// Writes the full report; the writer set depends on whether DQInfo is "wh" (ignoring case)
        /// and on pstrType, and a type a branch does not list produces no output and no error.
        /// </summary>
        public void GenerateFullReport(string pstrType, string pstrFxqdPath, string pstrQingDanPath, string pstrFinalQingDanPath, string pstrFinalMoneyPath, PDFGenerate pPdfGenerate, GlobalCache pGlobalCache)
        {
            // Guards against null and empty DQInfo before ToLower, so an unset DQInfo falls
            // through to the else branch.
            if (!(string.IsNullOrEmpty(pGlobalCache.DQInfo)) && pGlobalCache.DQInfo.ToLower() == "wh")
            {
                // In this branch "gcyslqd" gets either a plain merge of three files or a generated
                // single-chapter report, depending on pstrFxqdPath.
                if (pstrType == "gcyslqd")
                {
                    FileStream fs = null;
                    try
                    {
                        pPdfGenerate.NewDocumentFor416(pGlobalCache.strPath, out fs);
                        if (pPdfGenerate.Pdfwriter == null) { throw new Exception("打开PDF用于输出失败！ mhCpgMkT9"); }
                        pPdfGenerate.OpenPdf();
                        // The EndsWith test is case-sensitive; when it matches, no XML is loaded
                        // and the output consists only of the three merged files in the order
                        // below.
                        if (pstrFxqdPath.EndsWith("qd"))
                        {
                            DoProgress(30, "正在输出封面.mhCpgMkT9", "");
                            // The merge order here puts pstrFinalMoneyPath first, then
                            // pstrFinalQingDanPath, then pstrFxqdPath itself.
                            pPdfGenerate.InsertPDF(pstrFinalMoneyPath, "合并清单");
                            DoProgress(60, "正在生成附录qd", "");
                            pPdfGenerate.InsertPDF(pstrFinalQingDanPath, "合并附录qd");
                            DoProgress(100, "正在生成附录", "");
                            pPdfGenerate.InsertPDF(pstrFxqdPath, "合并附录往期");
                        }
                        else
                        {
                            // Generated path: the XML is loaded and a single chapter is built from
                            // the qd element rather than from dxc elements.
                            pGlobalCache.WxSmNMNga(pGlobalCache.strXml);
                            XmlNode xn = pGlobalCache.ReadNode(".//qd");
                            pGlobalCache.strXMMC = ((XmlElement)xn).GetAttribute("qdmc");
                            // Name and number come from attributes on the qd element itself, so
                            // this path produces exactly one chapter keyed by the qd element's dxh
                            // value.
                            pGlobalCache.strDwgcMC = ((XmlElement)xn).GetAttribute("dxmc");
                            pGlobalCache.strDwgcBH = ((XmlElement)xn).GetAttribute("dxh");
                            DoProgress(20, "正在生成封面.mhCpgMkT9", "");
                            // The cover is written before the two merges, so it comes first in the
                            // output.
                            CYNONEX.ZB.Cover_LZ.WriteCover(pPdfGenerate, pGlobalCache);
                            DoProgress(60, "正在生成附录qd", "");
                            pPdfGenerate.InsertPDF(pstrFinalMoneyPath, "合并附录qd");
                            DoProgress(100, "正在生成附录", "");
                            pPdfGenerate.InsertPDF(pstrFinalQingDanPath, "合并附录往期");
                            // The chapter is created after the merged files, so its sections
                            // follow them in the document.
                            pGlobalCache.chap = pPdfGenerate.CreateChapter(pGlobalCache.strDwgcBH);//构建章节格式
                            pGlobalCache.chap.BookmarkTitle = pGlobalCache.strDwgcBH + ":" + pGlobalCache.strDwgcMC + "mhCpgMkT9"; ;//或建章节标题
                            //内容
                            DoProgress(Convert.ToInt32(36), pGlobalCache.strDwgcMC, "正在生成措施项.mhCpgMkT9");
                            CYNONEX.ZB.Csxm1.WriteCsxm1(pPdfGenerate, pGlobalCache);

                            DoProgress(Convert.ToInt32(18), pGlobalCache.strDwgcMC, "正在生成分布分.mhCpgMkT9");
                            CYNONEX.ZB.FBFX_LZ.WriteFbfx(pPdfGenerate, pGlobalCache);

                            DoProgress(Convert.ToInt32(54), pGlobalCache.strDwgcMC, "正在生成单位工程.mhCpgMkT9");
                            CYNONEX.ZB.Lxgz.WriteJrg(pPdfGenerate, pGlobalCache);

                            // Worked value: 36 * 7 is the integer 252, dividing by 0.8 gives
                            // 315.0, dividing by 7 gives 45.0, multiplying by 7 and dividing by 7
                            // returns 45.0, and Convert.ToInt32 yields 45.
                            DoProgress(Convert.ToInt32(36 * 7 / 0.8 / 7 * 7 / 7), pGlobalCache.strDwgcMC, "正在生成其他项目清.mhCpgMkT9");
                            CYNONEX.ZB.Qtxm_LZ.WriteQtxm(pPdfGenerate, pGlobalCache);
                            
                            DoProgress(Convert.ToInt32(63), pGlobalCache.strDwgcMC, "正在生成单位工程.mhCpgMkT9");
                            CYNONEX.ZB.Zbgycl.WriteFbrCl(pPdfGenerate, pGlobalCache);

                            DoProgress(Convert.ToInt32(72), pGlobalCache.strDwgcMC, "正在生成暂列金额清.mhCpgMkT9");
                            CYNONEX.ZB.Zbgyjx_LZ.WriteFbrCl(pPdfGenerate, pGlobalCache);

                            DoProgress(Convert.ToInt32(81), pGlobalCache.strDwgcMC, "正在生成专业工程暂估价.mhCpgMkT9");
                            CYNONEX.ZB.Zbgyss.WriteFbrCl(pPdfGenerate, pGlobalCache);

                            DoProgress(100, pGlobalCache.strDwgcMC, "正在生成汇总表.mhCpgMkT9");
                            // The chapter is handed to the document only after all of its section
                            // writers have run; NewPage then starts the next page.
                            pPdfGenerate.AddInChapter(pGlobalCache.chap, true);
                            pPdfGenerate.NewPage();
                        }
                        // Reported on both the merge-only path and the generated path, just before
                        // the finally block closes the document.
                        DoProgress(100, "正在导出pdf", "");
                    }
                    catch (Exception msg)
                    {
                        throw msg;
                    }
                    finally
                    {
                        pPdfGenerate.ClosePdf();
                        if (fs != null) fs.Close();
                    }
                }
                else if (pstrType == "stylqd" || pstrType == "alt_stylqd")
                {
                    {
                        // The extra braces only scope fs; the open, write and close sequence
                        // matches the other branches.
                        FileStream fs = null;
                        try
                        {
                            pPdfGenerate.NewDocumentFor416(pGlobalCache.strPath, out fs);
                            if (pPdfGenerate.Pdfwriter == null) { throw new Exception("打开PDF用于输出失败！ mhCpgMkT9"); }
                            pPdfGenerate.OpenPdf();
                            pGlobalCache.WxSmNMNga(pGlobalCache.strXml);
                            XmlNode xn = pGlobalCache.ReadNode(".//qd");
                            pGlobalCache.strXMMC = ((XmlElement)xn).GetAttribute("qdmc");
                            // dxmc on the qd element is optional: GetAttribute returns "" when it
                            // is absent, and the check below then falls back to the project name.
                            pGlobalCache.strDXGCMC = ((XmlElement)xn).GetAttribute("dxmc");
                            if (pGlobalCache.strDXGCMC == "")
                            {
                                pGlobalCache.strDXGCMC = pGlobalCache.strXMMC;
                            }
                            //内容
                            XmlNodeList xnl = pGlobalCache.ReadNodes(".//dxc");//去所有单项工程
                            //封面
                            DoProgress(100, "正在输出封面.mhCpgMkT9", "");
                            // Order in this layout: cover, two merged files, total page, then one
                            // chapter per dxc element, then optional attachments.
                            CYNONEX.TB.tCover_LZ.WriteCover(pPdfGenerate, pGlobalCache);
                            DoProgress(100, "正在生成附录quantitylist", "");
                            pPdfGenerate.InsertPDF(pstrFinalMoneyPath, "合并附录qd");
                            DoProgress(100, "正在生成附录", "");
                            pPdfGenerate.InsertPDF(pstrFinalQingDanPath, "合并附录往期");
                            //总价
                            DoProgress(100, "正在输出总价.mhCpgMkT9", "");
                            // The total page is written once, before the per-element chapters.
                            CYNONEX.TB.Zongjia_LZ.WriteCover(pPdfGenerate, pGlobalCache);

                            // Each dxc element gets its own chapter, titled from its dxh and dxmc
                            // attributes and added to the document after its five writers have
                            // run.
                            if (xnl.Count != 0)
                            {
                                foreach (XmlElement xe in xnl)  //去每一个单项工程
                                {
                                    pGlobalCache.strDwgcMC = xe.GetAttribute("dxmc");
                                    pGlobalCache.strDwgcBH = xe.GetAttribute("dxh");
                                    // Loaded after name and number are set; all three are in place
                                    // before CreateChapter and the writers run.
                                    pGlobalCache.doc_temp.LoadXml(xe.OuterXml);
                                    pGlobalCache.chap = pPdfGenerate.CreateChapter(pGlobalCache.strDwgcBH);//构建章节格式
                                    pGlobalCache.chap.BookmarkTitle = pGlobalCache.strDwgcBH + ":" + pGlobalCache.strDwgcMC + "mhCpgMkT9"; ;//或建章节标题
                                    //内容                                           
                                    DoProgress(Convert.ToInt32(Convert.ToDouble(6)), pGlobalCache.strDwgcMC, "正在生成分部分项工程和单价措施项目费表.mhCpgMkT9");
                                    CYNONEX.TB.tFbfx.WriteFbfx(pPdfGenerate, pGlobalCache);

                                    DoProgress(Convert.ToInt32(Convert.ToDouble(12)), pGlobalCache.strDwgcMC, "正在生成总价措施项目费表.mhCpgMkT9");
                                    CYNONEX.TB.tCsxm_LZ.WriteCsxm1(pPdfGenerate, pGlobalCache);

                                    DoProgress(Convert.ToInt32(Convert.ToDouble(15)), pGlobalCache.strDwgcMC, "正在生成其他项目费表.mhCpgMkT9");
                                    CYNONEX.TB.tQtxm.WriteQtxm(pPdfGenerate, pGlobalCache);

                                    DoProgress(Convert.ToInt32(Convert.ToDouble(18)), pGlobalCache.strDwgcMC, "正在生成规费、税金项目计价表.mhCpgMkT9");
                                    CYNONEX.TB.tLxgz_LZ.WriteJrg(pPdfGenerate, pGlobalCache);

                                    DoProgress(Convert.ToInt32(Convert.ToDouble(3)), pGlobalCache.strDwgcMC, "正在生成单项工程费汇总表.mhCpgMkT9");
                                    CYNONEX.TB.Gcxmzjb_LZ.WriteGcxmzjb(pPdfGenerate, pGlobalCache);

                                    DoProgress(100, pGlobalCache.strDwgcMC, "正在添加章节.mhCpgMkT9");
                                    // Adding the chapter and starting a new page closes out one
                                    // dxc element before the next one overwrites the cache fields.
                                    pPdfGenerate.AddInChapter(pGlobalCache.chap, true);
                                    pPdfGenerate.NewPage();
                                }
                            }
                            // Each optional attachment path is merged only when it differs from
                            // the empty string, in the fixed order shown, after all chapters.
                            if (pGlobalCache.TbrDFSS != "")
                            {
                                DoProgress(100, "正在合并地方税收文件！.mhCpgMkT9", "");
                                pPdfGenerate.InsertPDF(pGlobalCache.TbrDFSS, "合并地方税收文件");
                            }
                            if (pGlobalCache.TbrHNT != "")
                            {
                                DoProgress(100, "正在合并建设工程施工合同.mhCpgMkT9", "");
                                pPdfGenerate.InsertPDF(pGlobalCache.TbrHNT, "合并建设工程施工合同");
                            }
                            if (pGlobalCache.ZbrTgsgJx != "")
                            {
                                DoProgress(100, "正在合并招标控制价承诺.mhCpgMkT9", "");
                                pPdfGenerate.InsertPDF(pGlobalCache.ZbrTgsgJx, "合并招标控制价承诺件");
                                
                            }
                            if (pGlobalCache.TbrZbSgJx != "")
                            {
                                DoProgress(100, "正在合并投标承诺件.mhCpgMkT9", "");
                                pPdfGenerate.InsertPDF(pGlobalCache.TbrZbSgJx, "合并投标承诺件");
                            }
                            if (pGlobalCache.ZjxmFl != "")
                            {
                                DoProgress(100, "正在合并总价项目费.mhCpgMkT9", "");
                                pPdfGenerate.InsertPDF(pGlobalCache.ZjxmFl, "合并总价项目费");
                            }
                            if (pGlobalCache.Gcdjjs != "")
                            {
                                DoProgress(100, "正在合并工程担保函.mhCpgMkT9", "");
                                pPdfGenerate.InsertPDF(pGlobalCache.Gcdjjs, "合并工程担保函");
                            }
                            if (pGlobalCache.RgfDjhzb != "")
                            {
                                DoProgress(100, "正在合并人工费单价汇总.mhCpgMkT9", "");
                                // This merge reuses the bookmark label of the attachment before
                                // it.
                                pPdfGenerate.InsertPDF(pGlobalCache.RgfDjhzb, "合并工程担保函");
                            }
                            // Final progress is reported before the finally block runs ClosePdf.
                            DoProgress(100, "正在导出pdf", "");
                        }
                        catch (Exception msg)
                        {
                            throw msg;
                        }
                        finally
                        {
                            // Cleanup mirrors the other branches: ClosePdf first, then the stream
                            // if one was returned.
                            pPdfGenerate.ClosePdf();
                            if (fs != null) fs.Close();
                        }
                    }
                }
            }

            else
            {
                // Reached when DQInfo is null, empty or anything other than "wh"; "gcyslqd"
                // produces a single chapter from the qd element, without a dxc loop.
                if (pstrType == "gcyslqd")
                {
                    FileStream fs = null;
                    try
                    {
                        // Same open sequence as above; a null writer throws before OpenPdf.
                        pPdfGenerate.NewDocumentFor416(pGlobalCache.strPath, out fs);
                        if (pPdfGenerate.Pdfwriter == null) { throw new Exception("打开PDF用于输出失败！ mhCpgMkT9"); }
                        pPdfGenerate.OpenPdf();
                        pGlobalCache.WxSmNMNga(pGlobalCache.strXml);
                        XmlNode xn = pGlobalCache.ReadNode(".//qd");
                        pGlobalCache.strXMMC = ((XmlElement)xn).GetAttribute("qdmc");
                        pGlobalCache.strDwgcMC = ((XmlElement)xn).GetAttribute("dxmc");
                        pGlobalCache.strDwgcBH = ((XmlElement)xn).GetAttribute("dxh");
                        DoProgress(20, "正在生成封面.mhCpgMkT9", "");
                        // The cover is written before the merge, so it comes first in the output.
                        CYNONEX.ZB.Cover.WriteCover(pPdfGenerate, pGlobalCache);
                        // Chooses which prepared file follows the cover: pstrFinalQingDanPath when
                        // DQInfo is "wh", otherwise pstrFinalMoneyPath.
                        if (!string.IsNullOrEmpty(pGlobalCache.DQInfo) && pGlobalCache.DQInfo.ToLower() == "wh")
                        {
                            DoProgress(100, "正在合并封面.mhCpgMkT9....", "");
                            pPdfGenerate.InsertPDF(pstrFinalQingDanPath, "合并清单");
                        }
                        else
                        {
                            DoProgress(100, "正在合并封面.mhCpgMkT9....", "");
                            pPdfGenerate.InsertPDF(pstrFinalMoneyPath, "合并预算");
                        }
                        // Keyed by the qd element's dxh value read above; an absent attribute
                        // gives an empty key.
                        pGlobalCache.chap = pPdfGenerate.CreateChapter(pGlobalCache.strDwgcBH);//构建章节格式
                        pGlobalCache.chap.BookmarkTitle = pGlobalCache.strDwgcBH + ":" + pGlobalCache.strDwgcMC + "mhCpgMkT9"; ;//或建章节标题
                        //内容
                        DoProgress(Convert.ToInt32(18), pGlobalCache.strDwgcMC, "正在生成分布分.mhCpgMkT9");
                        CYNONEX.ZB.FBFX.WriteFbfx(pPdfGenerate, pGlobalCache);

                        DoProgress(Convert.ToInt32(36), pGlobalCache.strDwgcMC, "正在生成措施项.mhCpgMkT9");
                        CYNONEX.ZB.Csxm1.WriteCsxm1(pPdfGenerate, pGlobalCache);

                        // Same arithmetic as in the "wh" branch: 252 / 0.8 = 315.0, then / 7 * 7 /
                        // 7 gives 45.0, reported as 45.
                        DoProgress(Convert.ToInt32(36 * 7 / 0.8 / 7 * 7 / 7), pGlobalCache.strDwgcMC, "正在生成其他项目清.mhCpgMkT9");
                        CYNONEX.ZB.Qtxm.WriteQtxm(pPdfGenerate, pGlobalCache);

                        DoProgress(Convert.ToInt32(54), pGlobalCache.strDwgcMC, "正在生成单位工程.mhCpgMkT9");
                        CYNONEX.ZB.Lxgz.WriteJrg(pPdfGenerate, pGlobalCache);

                        DoProgress(Convert.ToInt32(63), pGlobalCache.strDwgcMC, "正在生成单位工程.mhCpgMkT9");
                        CYNONEX.ZB.Zbgycl.WriteFbrCl(pPdfGenerate, pGlobalCache);

                        DoProgress(Convert.ToInt32(72), pGlobalCache.strDwgcMC, "正在生成暂列金额清.mhCpgMkT9");
                        CYNONEX.ZB.Zbgyjx.WriteFbrCl(pPdfGenerate, pGlobalCache);

                        DoProgress(Convert.ToInt32(81), pGlobalCache.strDwgcMC, "正在生成专业工程暂估价.mhCpgMkT9");
                        CYNONEX.ZB.Zbgyss.WriteFbrCl(pPdfGenerate, pGlobalCache);

                        DoProgress(100, pGlobalCache.strDwgcMC, "正在生成汇总表.mhCpgMkT9");
                        // Added after its seven writers so the chapter holds all of their output
                        // before the next page starts.
                        pPdfGenerate.AddInChapter(pGlobalCache.chap, true);
                        pPdfGenerate.NewPage();


                        DoProgress(100, "正在导出pdf", "");
                    }
                    catch (Exception msg)
                    {
                        throw msg;
                    }
                    finally
                    {
                        pPdfGenerate.ClosePdf();
                        if (fs != null) fs.Close();
                    }
                }
                else if (pstrType == "stylqd")
                {
                    // "alt_stylqd" is not accepted on this path; only "stylqd" reaches it.
                    FileStream fs = null;
                    try
                    {
                        pPdfGenerate.NewDocumentFor416(pGlobalCache.strPath, out fs);
                        if (pPdfGenerate.Pdfwriter == null) { throw new Exception("打开PDF用于输出失败！ mhCpgMkT9"); }
                        pPdfGenerate.OpenPdf();
                        pGlobalCache.WxSmNMNga(pGlobalCache.strXml);
                        XmlNode xn = pGlobalCache.ReadNode(".//qd");
                        pGlobalCache.strXMMC = ((XmlElement)xn).GetAttribute("qdmc");
                        pGlobalCache.strDXGCMC = ((XmlElement)xn).GetAttribute("dxmc");
                        if (pGlobalCache.strDXGCMC == "")
                        {
                            pGlobalCache.strDXGCMC = pGlobalCache.strXMMC;
                        }
                        //内容
                        XmlNodeList xnl = pGlobalCache.ReadNodes(".//dxc");//去所有单项工程


                        //封面
                        DoProgress(100, "正在输出封面.mhCpgMkT9", "");
                        // Unlike the "wh" layout, the two merged files come before the cover and
                        // total page here.
                        pPdfGenerate.InsertPDF(pstrFinalMoneyPath, "合并清单");
                        DoProgress(100, "正在生成附录", "");
                        pPdfGenerate.InsertPDF(pstrFinalQingDanPath, "合并附录往期");
                        DoProgress(100, "正在生成封面.mhCpgMkT9", "");
                        CYNONEX.TB.tCover.WriteCover(pPdfGenerate, pGlobalCache);

                        DoProgress(100, "正在输出总价.mhCpgMkT9", "");
                        // Written once, before the per-element chapters.
                        CYNONEX.TB.Zongjia.WriteCover(pPdfGenerate, pGlobalCache);
                        // Per dxc element this path runs a longer sequence of table writers, all
                        // sharing the doc_temp, name and number set at the start of the iteration.
                        if (xnl.Count != 0)
                        {
                            foreach (XmlElement xe in xnl)  //去每一个单项工程
                            {
                                pGlobalCache.strDwgcMC = xe.GetAttribute("dxmc");
                                pGlobalCache.strDwgcBH = xe.GetAttribute("dxh");
                                pGlobalCache.doc_temp.LoadXml(xe.OuterXml);
                                pGlobalCache.chap = pPdfGenerate.CreateChapter(pGlobalCache.strDwgcBH);//构建章节格式
                                pGlobalCache.chap.BookmarkTitle = pGlobalCache.strDwgcBH + ":" + pGlobalCache.strDwgcMC + "mhCpgMkT9"; ;//或建章节标题
                                //内容                                           
                                DoProgress(Convert.ToInt32(Convert.ToDouble(3)), pGlobalCache.strDwgcMC, "正在生成单项工程费汇总表.mhCpgMkT9");
                                // Progress values in this sequence are passed to DoProgress as
                                // given; each is a whole number, so the Convert calls return it
                                // unchanged.
                                CYNONEX.TB.Gcxmzjb.WriteGcxmzjb(pPdfGenerate, pGlobalCache);

                                DoProgress(Convert.ToInt32(Convert.ToDouble(6)), pGlobalCache.strDwgcMC, "正在生成分部分项工程.mhCpgMkT9");
                                CYNONEX.TB.tQdxm.WriteFbfx(pPdfGenerate, pGlobalCache);

                                DoProgress(Convert.ToInt32(Convert.ToDouble(9)), pGlobalCache.strDwgcMC, "正在生成分部分项工程和单价措施项目费表.mhCpgMkT9");
                                CYNONEX.TB.tQdxm1.WriteFbfx(pPdfGenerate, pGlobalCache);
                                DoProgress(Convert.ToInt32(Convert.ToDouble(18)), pGlobalCache.strDwgcMC, "正在生成合价.mhCpgMkT9");
                                CYNONEX.TB.tQdxm.WriteFbfx(pPdfGenerate, pGlobalCache);


                                DoProgress(Convert.ToInt32(Convert.ToDouble(12)), pGlobalCache.strDwgcMC, "正在生成总价措施项目费表.mhCpgMkT9");
                                CYNONEX.TB.tCsxm.WriteCsxm1(pPdfGenerate, pGlobalCache);

                                DoProgress(Convert.ToInt32(Convert.ToDouble(15)), pGlobalCache.strDwgcMC, "正在生成其他项目费表.mhCpgMkT9");
                                CYNONEX.TB.tQtxm.WriteZlje(pPdfGenerate, pGlobalCache);

                                DoProgress(Convert.ToInt32(Convert.ToDouble(18)), pGlobalCache.strDwgcMC, "正在生成规费、税金项目计价表.mhCpgMkT9");
                                CYNONEX.TB.tLxgz.WriteJrg(pPdfGenerate, pGlobalCache);

                                DoProgress(Convert.ToInt32(Convert.ToDouble(24)), pGlobalCache.strDwgcMC, "正在生成发包人提供材料和工程设备一览表.mhCpgMkT9");
                                CYNONEX.TB.tQdhz.WriteFbfx(pPdfGenerate, pGlobalCache);

                                DoProgress(Convert.ToInt32(Convert.ToDouble(33)), pGlobalCache.strDwgcMC, "正在生成承包人提供材料和工程设备一览表.mhCpgMkT9");
                                CYNONEX.TB.tQcfl.WriteQcfl(pPdfGenerate, pGlobalCache);

                                DoProgress(Convert.ToInt32(Convert.ToDouble(45)), pGlobalCache.strDwgcMC, "正在生成主要材料、工程设备一览表.mhCpgMkT9");
                                CYNONEX.TB.tTbgycl.WriteTbgycl(pPdfGenerate, pGlobalCache);

                                DoProgress(Convert.ToInt32(Convert.ToDouble(36)), pGlobalCache.strDwgcMC, "正在生成发包人发包专业工程.mhCpgMkT9");
                                CYNONEX.TB.tPbzc.WritePbzc(pPdfGenerate, pGlobalCache);

                                DoProgress(Convert.ToInt32(Convert.ToDouble(39)), pGlobalCache.strDwgcMC, "正在生成暂估材料表.mhCpgMkT9");
                                CYNONEX.TB.tZbgycl.WriteFbrCl(pPdfGenerate, pGlobalCache);

                                DoProgress(Convert.ToInt32(Convert.ToDouble(45)), pGlobalCache.strDwgcMC, "正在生成承包人提供施工机械台班(台次).mhCpgMkT9");
                                CYNONEX.TB.tTbrcg.WriteTbrcg(pPdfGenerate, pGlobalCache);

                                DoProgress(Convert.ToInt32(Convert.ToDouble(42)), pGlobalCache.strDwgcMC, "正在生成暂估专业分包一览表.mhCpgMkT9");
                                CYNONEX.TB.tZbgyjx.WriteZbgyjx(pPdfGenerate, pGlobalCache);

                                DoProgress(Convert.ToInt32(Convert.ToDouble(48)), pGlobalCache.strDwgcMC, "正在生成承包人自行采购材料设备表.mhCpgMkT9");
                                CYNONEX.TB.tTbgyjx.WriteTbgyjx(pPdfGenerate, pGlobalCache);

                                DoProgress(Convert.ToInt32(Convert.ToDouble(54)), pGlobalCache.strDwgcMC, "正在生成电汇一览表.mhCpgMkT9");
                                CYNONEX.TB.tJzgcdj12.WriteJzgcdj12(pPdfGenerate, pGlobalCache);

                                DoProgress(Convert.ToInt32(Convert.ToDouble(60)), pGlobalCache.strDwgcMC, "正在生成人工费调整汇总表.mhCpgMkT9");
                                CYNONEX.TB.tRgfdjhz.WriteRgfdjhz(pPdfGenerate, pGlobalCache);

                                // The chapter for this dxc element is added only after every
                                // writer above has run.
                                DoProgress(100, pGlobalCache.strDwgcMC, "正在添加章节.mhCpgMkT9");
                                pPdfGenerate.AddInChapter(pGlobalCache.chap, true);
                                pPdfGenerate.NewPage();
                            }
                        }
                        // Reported before cleanup; an exception from any writer skips it and goes
                        // to the catch and finally blocks.
                        DoProgress(100, "正在导出pdf", "");
                    }
                    catch (Exception msg)
                    {
                        throw msg;
                    }
                    finally
                    {
                        pPdfGenerate.ClosePdf();
                        if (fs != null) fs.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Writes the variant that uses the _DZ writer methods where they exist; the structure
        /// matches GenerateFullReport's non-"wh" layouts, and any other type produces nothing.
        /// </summary>
        public void GenerateDzReport(string pstrType, string pstrFxqdPath, string pstrQingDanPath, string pstrFinalQingDanPath, string pstrFinalMoneyPath, PDFGenerate pPdfGenerate, GlobalCache pGlobalCache)
        {//电子
            // The two type checks are separate if statements, but because the tested values
            // differ, at most one block runs per call.
            if (pstrType == "gcyslqd")
            {
                FileStream fs = null;
                try
                {
                    // Open sequence as in the other methods: create at strPath, require a writer,
                    // then open.
                    pPdfGenerate.NewDocumentFor416(pGlobalCache.strPath, out fs);
                    if (pPdfGenerate.Pdfwriter == null) { throw new Exception("打开PDF用于输出失败！ mhCpgMkT9"); }
                    pPdfGenerate.OpenPdf();
                    pGlobalCache.WxSmNMNga(pGlobalCache.strXml);
                    XmlNode xn = pGlobalCache.ReadNode(".//qd");
                    pGlobalCache.strXMMC = ((XmlElement)xn).GetAttribute("qdmc");
                    pGlobalCache.strDwgcMC = ((XmlElement)xn).GetAttribute("dxmc");
                    pGlobalCache.strDwgcBH = ((XmlElement)xn).GetAttribute("dxh");
                    DoProgress(20, "正在生成封面.mhCpgMkT9", "");
                    // The cover comes first, followed by one merged file selected by DQInfo.
                    CYNONEX.ZB.Cover.WriteCover_DZ(pPdfGenerate, pGlobalCache);
                    // DQInfo is used without a null check in this method, so it must be set before
                    // the call; the comparison ignores case.
                    if (pGlobalCache.DQInfo.ToLower() == "wh")
                    {
                        DoProgress(100, "正在合并封面.mhCpgMkT9....", "");
                        pPdfGenerate.InsertPDF(pstrFinalQingDanPath, "合并清单");
                    }
                    else
                    {
                        DoProgress(100, "正在合并封面.mhCpgMkT9....", "");
                        pPdfGenerate.InsertPDF(pstrFinalMoneyPath, "合并预算");
                    }
                    // One chapter built from the qd element's dxh and dxmc values; its writers run
                    // next, and it is added once they finish.
                    pGlobalCache.chap = pPdfGenerate.CreateChapter(pGlobalCache.strDwgcBH);//构建章节格式
                    pGlobalCache.chap.BookmarkTitle = pGlobalCache.strDwgcBH + ":" + pGlobalCache.strDwgcMC + "mhCpgMkT9"; ;//或建章节标题
                    //内容
                    DoProgress(Convert.ToInt32(18), pGlobalCache.strDwgcMC, "正在生成分布分.mhCpgMkT9");
                    CYNONEX.ZB.FBFX.WriteFbfx_DZ(pPdfGenerate, pGlobalCache);

                    DoProgress(Convert.ToInt32(36), pGlobalCache.strDwgcMC, "正在生成措施项.mhCpgMkT9");
                    CYNONEX.ZB.Csxm1.WriteCsxm1(pPdfGenerate, pGlobalCache);

                    // Reports 45, by the same steps as the other uses of this expression.
                    DoProgress(Convert.ToInt32(36 * 7 / 0.8 / 7 * 7 / 7), pGlobalCache.strDwgcMC, "正在生成其他项目清.mhCpgMkT9");
                    CYNONEX.ZB.Qtxm.WriteQtxm_DZ(pPdfGenerate, pGlobalCache);

                    DoProgress(Convert.ToInt32(54), pGlobalCache.strDwgcMC, "正在生成单位工程.mhCpgMkT9");
                    CYNONEX.ZB.Lxgz.WriteJrg_DZ(pPdfGenerate, pGlobalCache);

                    DoProgress(Convert.ToInt32(63), pGlobalCache.strDwgcMC, "正在生成单位工程.mhCpgMkT9");
                    CYNONEX.ZB.Zbgycl.WriteFbrCl(pPdfGenerate, pGlobalCache);

                    DoProgress(Convert.ToInt32(72), pGlobalCache.strDwgcMC, "正在生成暂列金额清.mhCpgMkT9");
                    CYNONEX.ZB.Zbgyjx.WriteFbrCl(pPdfGenerate, pGlobalCache);

                    DoProgress(Convert.ToInt32(81), pGlobalCache.strDwgcMC, "正在生成专业工程暂估价.mhCpgMkT9");
                    CYNONEX.ZB.Zbgyss.WriteFbrCl(pPdfGenerate, pGlobalCache);

                    DoProgress(100, pGlobalCache.strDwgcMC, "正在生成汇总表.mhCpgMkT9");
                    // The chapter is added after all seven writers, then a new page is started.
                    pPdfGenerate.AddInChapter(pGlobalCache.chap, true);
                    pPdfGenerate.NewPage();
                    DoProgress(100, "正在导出pdf", "");
                }
                catch (Exception msg)
                {
                    throw msg;
                }
                finally
                {
                    pPdfGenerate.ClosePdf();
                    if (fs != null) fs.Close();
                }
            }
            // "alt_stylqd" is treated exactly like "stylqd" here.
            if (pstrType == "stylqd" || pstrType == "alt_stylqd")
            {
                {
                    FileStream fs = null;
                    try
                    {
                        pPdfGenerate.NewDocumentFor416(pGlobalCache.strPath, out fs);
                        if (pPdfGenerate.Pdfwriter == null) { throw new Exception("打开PDF用于输出失败！ mhCpgMkT9"); }
                        pPdfGenerate.OpenPdf();
                        pGlobalCache.WxSmNMNga(pGlobalCache.strXml);
                        XmlNode xn = pGlobalCache.ReadNode(".//qd");
                        pGlobalCache.strXMMC = ((XmlElement)xn).GetAttribute("qdmc");
                        // Falls back to the project name when the qd element has no dxmc value.
                        pGlobalCache.strDXGCMC = ((XmlElement)xn).GetAttribute("dxmc");
                        if (pGlobalCache.strDXGCMC == "")
                        {
                            pGlobalCache.strDXGCMC = pGlobalCache.strXMMC;
                        }
                        //内容
                        XmlNodeList xnl = pGlobalCache.ReadNodes(".//dxc");//去所有单项工程


                        //封面
                        DoProgress(100, "正在输出封面.mhCpgMkT9", "");
                        // Order in this layout: cover, one merged file, total page, then one
                        // chapter per dxc element; no optional attachments are merged in this
                        // method.
                        CYNONEX.TB.tCover.WriteCover_DZ(pPdfGenerate, pGlobalCache);
                        DoProgress(100, "正在生成封面.mhCpgMkT9", "");
                        // Only pstrFinalQingDanPath is merged in this layout; pstrFinalMoneyPath
                        // is not used here.
                        pPdfGenerate.InsertPDF(pstrFinalQingDanPath, "合并清单");
                        DoProgress(100, "正在输出总价.mhCpgMkT9", "");
                        CYNONEX.TB.Zongjia.WriteCover_DZ(pPdfGenerate, pGlobalCache);
                        if (xnl.Count != 0)
                        {
                            // Each iteration sets name, number and doc_temp before creating the
                            // chapter, so the writers receive this element's values.
                            foreach (XmlElement xe in xnl)  //去每一个单项工程
                            {
                                pGlobalCache.strDwgcMC = xe.GetAttribute("dxmc");
                                pGlobalCache.strDwgcBH = xe.GetAttribute("dxh");
                                pGlobalCache.doc_temp.LoadXml(xe.OuterXml);
                                pGlobalCache.chap = pPdfGenerate.CreateChapter(pGlobalCache.strDwgcBH);//构建章节格式
                                pGlobalCache.chap.BookmarkTitle = pGlobalCache.strDwgcBH + ":" + pGlobalCache.strDwgcMC + "mhCpgMkT9"; ;//或建章节标题
                                //内容                                           
                                DoProgress(Convert.ToInt32(Convert.ToDouble(3)), pGlobalCache.strDwgcMC, "正在生成单项工程费汇.mhCpgMkT9");
                                CYNONEX.TB.Gcxmzjb.WriteGcxmzjb_DZ(pPdfGenerate, pGlobalCache);

                                DoProgress(Convert.ToInt32(Convert.ToDouble(6)), pGlobalCache.strDwgcMC, "正在生成分部分项工程.mhCpgMkT9");
                                CYNONEX.TB.tFbfx_DZ.WriteFbfx_DZ(pPdfGenerate, pGlobalCache);

                              
                                DoProgress(Convert.ToInt32(Convert.ToDouble(12)), pGlobalCache.strDwgcMC, "正在生成总价措施项目费表.mhCpgMkT9");
                                CYNONEX.TB.tCsxm.WriteCsxm1_DZ(pPdfGenerate, pGlobalCache);

                                DoProgress(Convert.ToInt32(Convert.ToDouble(15)), pGlobalCache.strDwgcMC, "正在生成其他项目费表.mhCpgMkT9");
                                CYNONEX.TB.tQtxm.WriteZlje_DZ(pPdfGenerate, pGlobalCache);

                                DoProgress(Convert.ToInt32(Convert.ToDouble(18)), pGlobalCache.strDwgcMC, "正在生成规费、税金项目计价表.mhCpgMkT9");
                                CYNONEX.TB.tLxgz.WriteJrg_DZ(pPdfGenerate, pGlobalCache);
                                // After the five writers, the chapter is added and a new page is
                                // started before the next element overwrites the cache fields.
                                DoProgress(100, pGlobalCache.strDwgcMC, "正在添加章节.mhCpgMkT9");
                                pPdfGenerate.AddInChapter(pGlobalCache.chap, true);
                                pPdfGenerate.NewPage();
                            }
                        }
                        // Final progress before the finally block closes the document and stream.
                        DoProgress(100, "正在导出pdf", "");
                    }
                    catch (Exception msg)
                    {
                        throw msg;
                    }
                    finally
                    {
                        pPdfGenerate.ClosePdf();
                        if (fs != null) fs.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Forwards the three values unchanged; value is not clamped or checked, so callers'
        /// numbers reach the display as given.
        /// </summary>
        private void DoProgress(int value, string pstrDxgcmc, string pstrMsg)
        {
            // Uses the object stored by the constructor, so this requires that a non-null
            // TELLANOCreate was supplied.
            pdfCreate.ShowLbl(value, pstrDxgcmc, pstrMsg);
        }
    }
}
