/*
 * Builds one PDF report for a project from the report tree in config_report.xml. It loads the
 * config and hands the whole job to StartCreatePdf_Config when any entry sets UseNewConfig.
 * Otherwise it narrows the entries by region, falling back to entries with an empty region, and
 * then by the project's Version and the requested FileType. It opens a PdfCommon document, writes
 * the project-level entries (ReportType 1), then writes one chapter per unit in xm.gGcList: Lb 2
 * units are filled from ReportType 2 entries and Lb 3 units from ReportType 3 entries. Each
 * entry's ReportGuid picks a writer on WriteReport, WriteReport_SL, WriteReport_TD or
 * GetReportData_FJ, or an InsertPDF of an external file, and its IsPrint or IsAdd flag decides
 * whether that step runs. Every step shares the one PdfCommon instance, so the order is fixed:
 * construct, optional watermark, OpenPdf, project pages, NewPage, unit chapters, ClosePdf.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Alvorio.CreatePdf
{
    /// <summary>  
    /// 生成报表(新规范)  
    /// </summary>  
    public partial class CreatePdf : ICreatePdf, IInit
    {
        /// <summary>  
        /// 生成pdf文件  
        /// </summary>  
        /// <param name="xm">项目数据</param>  
        /// <param name="outPath">输出PDF文件路径</param>  
        /// <param name="smPdfPath">编制说明PDF文件</param>  
        /// <param name="coverPdfPath">封面PDF文件</param>  
        /// <param name="ProjectType">项目类型</param>  
        /// <param name="BiaoDuanType">标段类型（施工/监理/批量招标）</param>  
        /// <param name="DQInfo">地区特征</param>  
        public bool StartCreatePdf(XmData xm, string outPath, string smPdfPath, string coverPdfPath, string ProjectType, string BiaoDuanType, string DQInfo, string FileType, bool needZhdjfx, string[] arrPdfPath = null)
        {

            // PdfCreate is declared outside the try so the catch block can reach it. It stays null
            // until the PdfCommon constructor returns. An exception while loading or filtering the
            // config therefore leaves it null, and the catch block skips all cleanup because this
            // method has not opened any output yet.
            PdfCommon PdfCreate = null;
            try
            {
                string partPdf = null;
                // partPdf gets a value only when the caller passes an array holding exactly one
                // path. A null array, an empty array or an array of two or more paths all leave
                // partPdf null. Only the ZHQDFX cases read it, once at project level and again for
                // each Lb 3 unit. The whole array, whatever its length, is still forwarded
                // unchanged when the new-config path is taken.
                if (arrPdfPath != null && arrPdfPath.Length == 1)
                {
                    partPdf = arrPdfPath[0];
                }

                //获取报表配置信息  
                List<ReportTree> listReportTree = ReportConfig.LoadReportConfig(path, log);

                // LoadReportConfig reads the report tree from the directory held in the shared
                // path field and reports problems through log. An empty result is treated as a
                // broken config: the method logs and returns false before any PdfCommon is
                // created, so this path never opens the output file.
                if (listReportTree.Count == 0)
                {
                    log.WriteLog("config_report.xml配置异常");
                    return false;
                }


                //兼容新旧版配置(config文件增加UseNewConfig属性，设置true将用新版配置)  
                if (listReportTree.Any(s => s.UseNewConfig))
                {
                    // One entry with UseNewConfig set is enough to hand the whole job to
                    // StartCreatePdf_Config, and its bool comes back unchanged. The check runs on
                    // the full list before any region, version or file-type filtering, so an entry
                    // for any region moves every call onto the new path. An exception thrown
                    // inside StartCreatePdf_Config is still caught by the catch block below,
                    // logged, and turned into false.
                    return StartCreatePdf_Config(xm, outPath, smPdfPath, coverPdfPath,
                        ProjectType, BiaoDuanType, DQInfo, FileType, needZhdjfx, arrPdfPath);
                }

                //如果没有当前地区的配置，改为全部地区  
                if (!listReportTree.Exists(o => o.DQInfo.ToLower() == DQInfo.ToLower()))
                {
                    // Reached when no entry's DQInfo equals the argument after both sides are
                    // lower-cased, so the match ignores case: a caller passing "ab" finds an entry
                    // configured as "AB". A null DQInfo argument makes ToLower throw in the check
                    // above, which ends in the catch block and a false result.
                    log.WriteLog("config_report.xml未配置DQInfo为" + DQInfo + "的配置项");
                    // Clearing DQInfo makes the entries with an empty DQInfo the default set for
                    // any region that has no entries of its own. The parameter itself is
                    // overwritten, so the Zhdj, Zhdj_LN and Zhdj_QH writers further down receive
                    // the empty string instead of the caller's value. Example: a call with "XY"
                    // against a config holding only "" and "ZZ" entries logs once, continues with
                    // "", and keeps just the "" entries.
                    DQInfo = "";
                }

                // FindAll returns a new list, empty rather than null when nothing matches, and
                // keeps the surviving entries in config order. After a region match this keeps
                // every entry for that region. After the fallback it keeps every entry whose
                // DQInfo is empty.
                listReportTree = listReportTree.FindAll(o => o.DQInfo.ToLower() == DQInfo.ToLower());
                if (listReportTree == null || listReportTree.Count == 0)
                {
                    // Only reachable after the fallback above, when the config has no empty-DQInfo
                    // entries either, so the logged message shows an empty region value.
                    log.WriteLog("config_report.xml未配置DQInfo为" + DQInfo + "的配置项");
                    return false;
                }
                // The project's Version string comes from xm.Xmxx.DicData. If that lookup throws
                // for a missing key, the catch block logs it and the method returns false. The
                // comparison below uses string ==, which is exact and case-sensitive. Find returns
                // only the first match, so a second entry with the same region and Version is
                // never used.
                string version = xm.Xmxx.DicData["Version"];
                ReportTree reportList = listReportTree.Find(o => o.Version == version);
                // A null result means the project's Version has no entry in the selected region,
                // or in the default set after the fallback. Version has no fallback of its own, so
                // the method stops here with false and never creates the PDF.
                if (reportList == null)
                {
                    log.WriteLog("config_report.xml未配置Version为" + version + "的配置项");
                    return false;
                }
                // FileType is matched the same way, exactly and case-sensitively, among the
                // ReportBt entries of the chosen version, and the first match wins. The chosen
                // ReportBt supplies the watermark settings and the list of reports for every
                // section below. A miss logs the requested FileType and returns false with no
                // fallback.
                ReportBt fileType = reportList.listReportBt.Find(o => o.FileType == FileType);
                if (fileType == null)
                {
                    log.WriteLog("config_report.xml未配置FileType为" + FileType + "的配置项");
                    return false;
                }
                // Entries with neither IsAdd nor IsPrint are dropped here, but each case below
                // tests only the flag that fits it. A generated table with only IsAdd set, or an
                // insert entry such as Fm_Out with only IsPrint set, survives this filter and then
                // does nothing. Example: three entries, one print-only, one add-only Fm_Out, one
                // with both flags off, leave two in the list, and both run.
                List<Report> reportTree = fileType.listReport.FindAll(o => o.IsAdd || o.IsPrint);
                if (reportTree == null || reportTree.Count == 0)
                {
                    // Reached when the chosen file type lists no entries at all, or every listed
                    // entry has both flags off.
                    log.WriteLog("config_report.xml未配置打印或添加的配置项");
                    return false;
                }

                // PdfCreate is built from outPath, A4 page size, four values of 36 and the shared
                // log. From here on PdfCreate is non-null, so any later exception reaches the
                // cleanup in the catch block. Every writer and insert below receives this same
                // instance, so all generated pages, inserted files and unit chapters go into one
                // output in the order they are written.
                PdfCreate = new PdfCommon(outPath, PageSize.A4, 36, 36, 36, 36, log);
                // When construction leaves pdfwriter null, the method logs and returns false
                // without reaching OpenPdf. The logged text blames a locked file or missing write
                // permission for outPath.
                if (PdfCreate.pdfwriter == null)
                {
                    log.WriteLog("创建PDF文件异常:文件被占用或输出路径权限不足");
                    return false;
                }
                //增加水印  
                if (!string.IsNullOrEmpty(fileType.WaterMark))
                {
                    // The watermark file name from the config is combined with the same path
                    // directory the config was loaded from, so the file has to sit next to the
                    // config. The file and the ShowPageNum flag both come from the selected
                    // ReportBt. The call runs before OpenPdf, and an empty or null WaterMark skips
                    // it entirely.
                    PdfCreate.AddWaterMark(System.IO.Path.Combine(path, fileType.WaterMark), fileType.ShowPageNum);
                }
                // Every write below needs an open document. A failed open closes the writer
                // created above and returns false.
                if (!PdfCreate.OpenPdf())
                {
                    log.WriteLog("打开PDF文件异常");
                    PdfCreate.ClosePdf();
                    return false;
                }
                //工程节为离线打印  
                foreach (Report reportTitle in reportTree.FindAll(o => o.ReportType == 1 && (string.IsNullOrWhiteSpace(o.Jsfs) || xm.Xmxx.DicData["Jsfs"].Contains(o.Jsfs))))
                {
                    // Entries run in config list order, not in the order of the cases below. Only
                    // ReportType 1 entries are taken. The Jsfs filter keeps an entry when its Jsfs
                    // is blank or is a substring of the project's Jsfs value: with a project value
                    // "AB", entries with "", "A" or "AB" run and one with "C" does not. The
                    // project's Jsfs key is read only when an entry has a non-blank Jsfs.
                    switch (reportTitle.ReportGuid)
                    {
                        // The switch has no default branch, so a ReportGuid not listed here is
                        // skipped without a log line. A guid listed twice in the config is written
                        // twice. Each generated case opens with an IsPrint guard; its break leaves
                        // only the switch, so the loop goes on to the next entry.
                        case "Fm":
                            if (!reportTitle.IsPrint) { break; }
                            //封面 - 签批页  
                            WriteReport.WriteFm(xm, reportTitle, PdfCreate);
                            break;
                        // Project-level writers get the whole project xm, the config entry and
                        // PdfCreate, but no Chapter. The unit chapters created later are the only
                        // Chapter objects this method passes to writers.
                        case "Fm_TB":
                            if (!reportTitle.IsPrint) { break; }
                            //封面 - 投标页  
                            WriteReport.WriteFm_TB(xm, reportTitle, PdfCreate);
                            break;
                        // The Fy keys come in ZB, TB and BD forms, each with its own WriteReport
                        // method. The config decides which of them appear and in what order.
                        case "Fy_ZB":
                            if (!reportTitle.IsPrint) { break; }
                            //废页  
                            WriteReport.WriteFy_ZB(xm, reportTitle, PdfCreate);
                            break;
                        case "Fy_TB":
                            if (!reportTitle.IsPrint) { break; }
                            //废页(投标)  
                            WriteReport.WriteFy_TB(xm, reportTitle, PdfCreate);
                            break;
                        case "Fy_BD":
                            if (!reportTitle.IsPrint) { break; }
                            //废页(清标)  
                            WriteReport.WriteFy_BD(xm, reportTitle, PdfCreate);
                            break;
                        // The two Out cases insert external PDF files instead of generating pages,
                        // so they are gated by IsAdd rather than IsPrint. Here coverPdfPath is
                        // inserted with the entry's ReportChapter. Because entries run in config
                        // order, listing Fm_Out first puts the external cover ahead of every
                        // generated page, and listing it later puts it after the pages written so
                        // far.
                        case "Fm_Out":
                            if (!reportTitle.IsAdd) { break; }
                            PdfCreate.InsertPDF(coverPdfPath, reportTitle.ReportChapter);
                            break;
                        // smPdfPath reaches the document only through this case, with the same
                        // IsAdd gate and ReportChapter handling as the cover insert above.
                        case "Zsm_Out":
                            if (!reportTitle.IsAdd) { break; }
                            PdfCreate.InsertPDF(smPdfPath, reportTitle.ReportChapter);
                            break;
                        // Xmhz and the two Dxhz keys are separate writers for the project-level
                        // summary tables. The TB or BD variant is picked only by which key the
                        // config lists.
                        case "Xmhz":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteXmhz(xm, reportTitle, PdfCreate);
                            break;
                        case "Dxhz_TB":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteDxhz_TB(xm, reportTitle, PdfCreate);
                            break;
                        case "Dxhz_BD":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteDxhz_BD(xm, reportTitle, PdfCreate);
                            break;
                        //以下是另一种输出目录格式  
                        case "Fm_LN":
                            if (!reportTitle.IsPrint) { break; }
                            //封面 - 签批页  
                            WriteReport.WriteFm_LN(xm, reportTitle, PdfCreate);
                            break;
                        case "Fm_TB_LN":
                            if (!reportTitle.IsPrint) { break; }
                            //封面 - 投标页  
                            WriteReport.WriteFm_TB_LN(xm, reportTitle, PdfCreate);
                            break;
                        case "Fy_TB_LN":
                            if (!reportTitle.IsPrint) { break; }
                            //废页(投标)  
                            WriteReport.WriteFy_TB_LN(xm, reportTitle, PdfCreate);
                            break;
                        case "Xmhz_LN":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteXmhz_LN(xm, reportTitle, PdfCreate);
                            break;
                        case "Dxhz_TB_LN":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteDxhz_TB_LN(xm, reportTitle, PdfCreate);
                            break;
                        case "Fy_ZB_LN":
                            if (!reportTitle.IsPrint) { break; }
                            //废页  
                            WriteReport.WriteFy_ZB_LN(xm, reportTitle, PdfCreate);
                            break;
                        case "Fy_BD_LN":
                            if (!reportTitle.IsPrint) { break; }
                            //废页(清标)  
                            WriteReport.WriteFy_BD_LN(xm, reportTitle, PdfCreate);
                            break;
                        // Fm_BD_LN has no plain counterpart among the cover keys of the first
                        // group.
                        case "Fm_BD_LN":
                            if (!reportTitle.IsPrint) { break; }
                            //封面清标页  
                            WriteReport.WriteFm_BD_LN(xm, reportTitle, PdfCreate);
                            break;
                        // The four SL keys call WriteReport_SL instead of WriteReport, with the
                        // same project-level arguments: xm, entry and PdfCreate.
                        case "Fm_SL":
                            if (!reportTitle.IsPrint) { break; }
                            //湖南长沙封面清刷页  
                            WriteReport_SL.WriteFm(xm, reportTitle, PdfCreate);
                            break;
                        case "Fm_TB_SL":
                            if (!reportTitle.IsPrint) { break; }
                            //湖南长沙封面清刷页  
                            WriteReport_SL.WriteFm_TB(xm, reportTitle, PdfCreate);
                            break;
                        case "Fy_TB_SL":
                            if (!reportTitle.IsPrint) { break; }
                            //湖南长沙封面清刷页  
                            WriteReport_SL.WriteFy_TB(xm, reportTitle, PdfCreate);
                            break;
                        case "Fm_BD_SL":
                            if (!reportTitle.IsPrint) { break; }
                            //湖南长沙封面清刷页  
                            WriteReport_SL.WriteFm_BD(xm, reportTitle, PdfCreate);
                            break;
                        // ZongSMwrite generates its pages through WriteReport, unlike Zsm_Out,
                        // which copies the external smPdfPath file.
                        case "ZongSMwrite":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.ZongSMwrite(xm, reportTitle, PdfCreate);
                            break;
                        // Each GX project key has its own writer. Fm_TB_GX and Fy_TB_GX call
                        // methods without the Write prefix that the rest of the group uses, so a
                        // search for "Write" misses them.
                        case "Fm_TB_GX":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.Fm_TB_GX(xm, reportTitle, PdfCreate);
                            break;
                        case "Fy_TB_GX":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.Fy_TB_GX(xm, reportTitle, PdfCreate);
                            break;
                        case "Xmhz_GX":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteXmhz_GX(xm, reportTitle, PdfCreate);
                            break;
                        // GX splits its summaries into plain and BD forms, and its covers and Fy
                        // pages into TB, ZB and BD forms. Each form has a separate writer.
                        case "Xmhz_BD_GX":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteXmhz_BD_GX(xm, reportTitle, PdfCreate);
                            break;
                        case "Dxhz_GX":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteDxhz_GX(xm, reportTitle, PdfCreate);
                            break;
                        case "Dxhz_BD_GX":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteDxhz_BD_GX(xm, reportTitle, PdfCreate);
                            break;
                        case "Fm_ZB_GX":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteFm_ZB_GX(xm, reportTitle, PdfCreate);
                            break;
                        case "Fy_ZB_GX":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteFy_ZB_GX(xm, reportTitle, PdfCreate);
                            break;
                        case "Fm_BD_GX":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteFm_BD_GX(xm, reportTitle, PdfCreate);
                            break;
                        case "Fy_BD_GX":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteFy_BD_GX(xm, reportTitle, PdfCreate);
                            break;
                        // BZ_Fy_TB is the one project-level case handled by GetReportData_FJ,
                        // through its WriteFy_TB_QH method.
                        case "BZ_Fy_TB":
                            if (!reportTitle.IsPrint) { break; }
                            //废页(投标  
                            GetReportData_FJ.WriteFy_TB_QH(xm, reportTitle, PdfCreate);
                            break;
                        // BZ_Xmhz and BZ_Dxhz call the same WritePDF_BZ overload, and the Report
                        // entry is the only argument that differs, so everything that separates
                        // the two tables comes from that entry.
                        case "BZ_Xmhz":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_BZ(xm, reportTitle, PdfCreate);
                            break;
                        case "BZ_Dxhz":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_BZ(xm, reportTitle, PdfCreate);
                            break;

                        //以下是黑龙江和长春1022的封面  
                        case "WritePDFXm_JALRIREN":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDFXm_JALRIREN(xm, reportTitle, PdfCreate);
                            break;
                        case "WriteCover_JALRIREN":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteCover_JALRIREN(xm, reportTitle, PdfCreate);
                            break;
                        case "WriteCover1_JALRIREN":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteCover1_JALRIREN(xm, reportTitle, PdfCreate);
                            break;
                        case "WriteCover_Qi_JALRIREN":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteCover_Qi_JALRIREN(xm, reportTitle, PdfCreate);
                            break;
                        case "WriteCover1_Qi_JALRIREN":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteCover1_Qi_JALRIREN(xm, reportTitle, PdfCreate);
                            break;
                        case "WriteBDCover_JALRIREN":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteBDCover_JALRIREN(xm, reportTitle, PdfCreate);
                            break;
                        case "WriteBDCover1_JALRIREN":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteBDCover1_JALRIREN(xm, reportTitle, PdfCreate);
                            break;
                        case "WriteBDCover_Qi_JALRIREN":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteBDCover_Qi_JALRIREN(xm, reportTitle, PdfCreate);
                            break;
                        case "WriteBDCover1_Qi_JALRIREN":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteBDCover1_Qi_JALRIREN(xm, reportTitle, PdfCreate);
                            break;
                        case "WriteZBCover_JALRIREN":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteZBCover_JALRIREN(xm, reportTitle, PdfCreate);
                            break;
                        case "WriteZBCover1_JALRIREN":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteZBCover1_JALRIREN(xm, reportTitle, PdfCreate);
                            break;
                        case "WriteZBCover_Qi_JALRIREN":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteZBCover_Qi_JALRIREN(xm, reportTitle, PdfCreate);
                            break;
                        case "WriteZBCover1_Qi_JALRIREN":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteZBCover1_Qi_JALRIREN(xm, reportTitle, PdfCreate);
                            break;

                        //山西本地化  
                        case "Fm_ZB_SH":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteFm_ZB_SH(xm, reportTitle, PdfCreate);
                            break;
                        case "Fy_ZB_SH":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteFy_ZB_SH(xm, reportTitle, PdfCreate);
                            break;
                        case "Fm_TB_SH":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteFm_TB_SH(xm, reportTitle, PdfCreate);
                            break;
                        case "Fy_TB_SH":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteFy_TB_SH(xm, reportTitle, PdfCreate);
                            break;
                        case "Fm_BD_SH":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteFm_ZB_SH(xm, reportTitle, PdfCreate);
                            break;
                        case "Fy_BD_SH":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteFy_BD_SH(xm, reportTitle, PdfCreate);
                            break;
                        case "Xmhz_SH":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_SH(xm, reportTitle, PdfCreate);
                            break;
                        case "Dxhz_SH":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_SH(xm, reportTitle, PdfCreate);
                            break;

                        #region CQ322  
                        //以下是CQ322的封面  
                        case "WritetZBCover_CQ322":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritetZBCover_CQ322(xm, reportTitle, PdfCreate);
                            break;
                        case "WritetCover_CQ322":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritetCover_CQ322(xm, reportTitle, PdfCreate);
                            break;
                        case "WriteXmhz_CQ322":
                            if (!reportTitle.IsPrint) { break; }
                            // Several CQ322 and HN project summaries are written through the JALRIREN
                            // writer. Their layout comes from the Report entry, not from the
                            // method name.
                            WriteReport.WritePDFXm_JALRIREN(xm, reportTitle, PdfCreate);
                            break;
                        case "WriteDxhz_CQ322":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDFXm_JALRIREN(xm, reportTitle, PdfCreate);
                            break;
                        case "WritetBDCover_CQ322":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritetBDCover_CQ322(xm, reportTitle, PdfCreate);
                            break;
                        #endregion  
                        #region 河南省  
                        //以下是河南省的封面  
                        case "WritetCover_HN":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritetCover_HN(xm, reportTitle, PdfCreate);
                            break;
                        case "WritetCover1_HN":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritetCover1_HN(xm, reportTitle, PdfCreate);
                            break;
                        case "WriteBDCover_HN":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteBDCover_HN(xm, reportTitle, PdfCreate);
                            break;
                        case "WriteBDCover1_HN":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteBDCover1_HN(xm, reportTitle, PdfCreate);
                            break;
                        case "WriteZBCover_HN":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteZBCover_HN(xm, reportTitle, PdfCreate);
                            break;
                        case "WriteZBCover1_HN":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteZBCover1_HN(xm, reportTitle, PdfCreate);
                            break;
                        case "WriteDxhz_HN":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDFXm_JALRIREN(xm, reportTitle, PdfCreate);
                            break;
                        #endregion  

                        #region 搜不到地区  
                        //搜不到地区  
                        case "Fm_ZB_ShBh":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteFm_ZB_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "Fy_ZB_ShBh":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteFy_ZB_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "Fm_TB_ShBh":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteFm_TB_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "Fy_TB_ShBh":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteFy_TB_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "Fm_BD_ShBh":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteFm_ZB_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "Fy_BD_ShBh":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteFy_BD_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        // From here to the end of the region, each ShBh_Xm key differs only in the
                        // entry handed to WritePDF_ShBh. Adding a new project-level ShBh table
                        // therefore needs only a new case string and a config entry, with no new
                        // writer.
                        case "ShBh_Xmhz":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "ShBh_Xm_Csxm":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "ShBh_Xm_Aqwm":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "ShBh_Xm_Qtcs":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "ShBh_Xm_Djcs":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "ShBh_Xm_Djcsfxb":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "ShBh_Xm_Qtxm":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "ShBh_Xm_Zlje":
                            if (!reportTitle.IsPrint) { break; }
                            //暂列金额  
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "ShBh_Xm_Clzg":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "ShBh_Xm_Zygczg":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "ShBh_Xm_Jrg":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "ShBh_Xm_Zcbfwf":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "ShBh_Xm_Gfsj":
                            if (!reportTitle.IsPrint) { break; }
                            //国防费  
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "ShBh_Xm_Zycl":
                            if (!reportTitle.IsPrint) { break; }
                            //材料汇总  
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "ShBh_Xm_Zyzhdj":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        #endregion  
                        #region 通用增加  
                        //增加指定清单分析表  
                        case "ZHQDFX":
                            // ZHQDFX inserts the caller's single extra PDF with the entry's
                            // ReportChapter when IsAdd is set. The guard skips it when partPdf is
                            // the empty string. At this level it runs before any unit chapter
                            // exists; the same key under ReportType 3 inserts the file again while
                            // each Lb 3 unit is processed.
                            if (!reportTitle.IsAdd || partPdf == "") { break; }
                            PdfCreate.InsertPDF(partPdf, reportTitle.ReportChapter);
                            break;
                        #endregion  
                        #region 造价咨询  
                        //造价咨询  

                        case "Fm_ZB_YJ":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteFm_ZB_YJ(xm, reportTitle, PdfCreate);
                            break;
                        case "Fm_TB_YJ":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteFm_TB_YJ(xm, reportTitle, PdfCreate);
                            break;
                        case "Fm_BD_YJ":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteFm_BD_YJ(xm, reportTitle, PdfCreate);
                            break;
                        case "Fyhz_YJ":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "Fbfx_YJ":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "Zlje_YJ":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "Zygczg_YJ":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "Clzg_YJ":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "Jrg_YJ":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "Jrg_ZB_YJ":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "Zcbfwf_YJ":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "GfSj_YJ":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "Csxm_YJ":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "Csxm_ZB_YJ":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "Qtxm_YJ":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "Qtxm_ZB_YJ":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "Rcjhz_YJ":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        case "ZyRcjhz_YJ":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_ShBh(xm, reportTitle, PdfCreate);
                            break;
                        #endregion  
                        #region YC  
                        // Xmhz_YC and Dxhz_YC share WritePDF_YC, while the two Fy keys have
                        // dedicated writers.
                        case "Xmhz_YC":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_YC(xm, reportTitle, PdfCreate);
                            break;
                        case "Dxhz_YC":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WritePDF_YC(xm, reportTitle, PdfCreate);
                            break;
                        // Fy_ZB_YC and Fy_TB_YC close the project-level switch. After it, the loop
                        // goes to the next type-1 entry or, when none are left, on to the page
                        // break before the units.
                        case "Fy_ZB_YC":
                            if (!reportTitle.IsPrint) { break; }
                            WriteReport.WriteFy_ZB_YC(xm, reportTitle, PdfCreate);
                            break;
                        case "Fy_TB_YC":
                            if (!reportTitle.IsPrint) { break; }
                            //废页(投标)  
                            WriteReport.WriteFy_TB_YC(xm, reportTitle, PdfCreate);
                            break;
                            #endregion  

                    }
                }


                // NewPage(1) runs exactly once, after every project-level entry and before the
                // first unit chapter, whether or not any project-level entry wrote anything.
                PdfCreate.NewPage(1);


                //单位工程节离线打印  
                foreach (Dwgc dw in xm.gGcList.FindAll(o => o.Lb != 1))
                {
                    // Units come from xm.gGcList in list order, and the filter on the loop drops
                    // every unit with Lb 1. Each remaining unit gets a chapter titled from its Bh
                    // and Mc: Bh "01" and Mc "Main" give "01[Main]". A unit whose Lb is neither 2
                    // nor 3 matches neither branch below, yet its empty chapter is still added to
                    // the document afterwards.
                    Chapter c = PdfCreate.CreateChapter(dw.Bh + "[" + dw.Mc + "]", true);
                    // Lb 2 units take the ReportType 2 entries, with the same Jsfs rule as the
                    // project section. The list is built again for every Lb 2 unit but holds the
                    // same entries each time.
                    if (dw.Lb == 2)
                    {
                        //单项汇总表  
                        var List_Report = reportTree.FindAll(o => o.ReportType == 2 && (string.IsNullOrWhiteSpace(o.Jsfs) || xm.Xmxx.DicData["Jsfs"].Contains(o.Jsfs)));
                        // With no type-2 entries left, continue jumps straight to the next unit.
                        // This unit's chapter is never added to the document, and the DeleteData,
                        // FlushContent, Flush and GC.Collect steps after the branches are skipped
                        // for it.
                        if (List_Report.Count == 0) { continue; }
                        foreach (Report report in List_Report)
                        {
                            // Every key in this switch goes to the five-argument WritePDF_ShBh
                            // overload with the project, the unit and its chapter; the key only
                            // decides whether the call happens. Keys such as Fyhz_YJ also appear
                            // in the project-level switch, but the entry's ReportType decides
                            // which switch sees it, so the same guid under type 1 and type 2 gives
                            // two separate tables.
                            switch (report.ReportGuid)
                            {
                                case "ShBh_Dxhz":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "ShBh_Csxm":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "ShBh_Aqwm":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "ShBh_Qtcs":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "ShBh_Djcs":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "ShBh_Djcsfxb":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "ShBh_Qtxm":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "ShBh_Zlje":
                                    if (!report.IsPrint) { break; }
                                    //暂列金额  
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "ShBh_Clzg":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "ShBh_Zygczg":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "ShBh_Jrg":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "ShBh_Zcbfwf":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "ShBh_Gfsj":
                                    if (!report.IsPrint) { break; }
                                    //国防费  
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                // ShBh_Zyclhzg and ShBh_Zycl are separate config keys with an
                                // identical call, so the entry passed in is the only difference
                                // between them.
                                case "ShBh_Zyclhzg":
                                    if (!report.IsPrint) { break; }
                                    //材料汇总  
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "ShBh_Zycl":
                                    if (!report.IsPrint) { break; }
                                    //材料汇总  
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "ShBh_Zyzhdj":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                #region 造价咨询  
                                case "Fyhz_YJ":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "Fbfx_YJ":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "Zlje_YJ":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "Zygczg_YJ":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "Clzg_YJ":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "Jrg_YJ":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "Jrg_ZB_YJ":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "Zcbfwf_YJ":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "GfSj_YJ":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "Csxm_YJ":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "Csxm_ZB_YJ":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "Qtxm_YJ":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "Qtxm_ZB_YJ":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "Rcjhz_YJ":
                                    if (!report.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate);
                                    break;
                                case "ZyRcjhz_YJ":
                                    // This last case tests IsPrint positively instead of breaking
                                    // early. The effect is the same as the guard form used
                                    // everywhere else.
                                    if (report.IsPrint)
                                    { WriteReport.WritePDF_ShBh(xm, dw, c, report, PdfCreate); }
                                    break;
                                    #endregion  
                            }
                        }

                    }
                    else if (dw.Lb == 3)
                    {
                        // When xm.isByDwgc is set, DataOperate.InitialDwgc runs on the unit before
                        // any type-3 writer receives it, and DataOperate.DeleteData runs on it
                        // after the writers. InitialDwgc runs only for Lb 3 units, while the
                        // DeleteData step after the branches runs for every unit that reaches it.
                        if (xm.isByDwgc) { DataOperate.InitialDwgc(dw); }
                        // Unlike the Lb 2 branch, an empty list here does not skip the unit. The
                        // loop runs zero times and the empty chapter is still added, flushed and
                        // followed by a collection.
                        var List_Report = reportTree.FindAll(o => o.ReportType == 3 && (string.IsNullOrWhiteSpace(o.Jsfs) || xm.Xmxx.DicData["Jsfs"].Contains(o.Jsfs)));
                        //单位工程表格  
                        foreach (Report gc in List_Report)
                        {
                            // Unit-level writers receive the unit dw, its chapter c and the entry,
                            // and some also the whole project xm. The chapter reaches the document
                            // only after every entry for this unit has run, so the unit's tables
                            // appear inside one chapter in config order.
                            switch (gc.ReportGuid)
                            {
                                case "Dwhz":
                                    if (!gc.IsPrint) { break; }
                                    //汇总表  
                                    WriteReport.WriteDwhz(dw, c, gc, PdfCreate);
                                    break;
                                case "Fbfx":
                                    if (!gc.IsPrint) { break; }
                                    //分部分析表  
                                    WriteReport.WriteFbfx(dw, c, gc, PdfCreate);
                                    break;
                                case "Zhdj":
                                    // needZhdjfx is checked only by Zhdj, Zhdj_LN, Zhdj_GX and
                                    // Zhdj_QH. Other unit-price keys, such as Zhdj_YJ, Zhdj_HB13,
                                    // the Zhdj_YC group, BZ_FbfxZhdj, ShBh_Zyzhdj and
                                    // WriteZhdj_JALRIREN, print on IsPrint alone. This writer also
                                    // receives DQInfo, which is the empty string when the region
                                    // fallback was taken.
                                    if (!needZhdjfx || !gc.IsPrint) { break; }
                                    //综合单价分析表  
                                    WriteReport.WriteZhdj(dw, c, gc, PdfCreate, DQInfo);
                                    break;
                                case "Csxm1":
                                    if (!gc.IsPrint) { break; }
                                    //措施*组*综合单价分析表  
                                    WriteReport.WriteCsxm1(dw, c, gc, PdfCreate);
                                    break;
                                case "Qtxm":
                                    if (!gc.IsPrint) { break; }
                                    //其他项目表  
                                    WriteReport.WriteQtxm(dw, c, gc, PdfCreate);
                                    break;
                                case "Zlje":
                                    if (!gc.IsPrint) { break; }
                                    //暂列金额表  
                                    WriteReport.WriteZlje(dw, c, gc, PdfCreate);
                                    break;
                                case "Clzg":
                                    if (!gc.IsPrint) { break; }
                                    //材料暂估价表  
                                    WriteReport.WriteClzg(dw, c, gc, PdfCreate, log);
                                    break;
                                case "Zygczg":
                                    if (!gc.IsPrint) { break; }
                                    //专业工程暂估价汇总表  
                                    WriteReport.WriteZygczg(dw, c, gc, PdfCreate);
                                    break;
                                case "Jrg":
                                    if (!gc.IsPrint) { break; }
                                    //计日工表  
                                    WriteReport.WriteJrg(dw, c, gc, PdfCreate);
                                    break;
                                case "Zcbfwf":
                                    if (!gc.IsPrint) { break; }
                                    //总承包服务费  
                                    WriteReport.WriteZcbfwf(dw, c, gc, PdfCreate);
                                    break;
                                case "Gfsj":
                                    if (!gc.IsPrint) { break; }
                                    //规费税金表  
                                    WriteReport.WriteGfsj(dw, c, gc, PdfCreate);
                                    break;
                                case "Zjxmjdk":
                                    if (!gc.IsPrint) { break; }
                                    //增减项目监督卡  
                                    WriteReport.WriteZjxmjdk(dw, c, gc, PdfCreate);
                                    break;
                                case "Fbrcl":
                                    if (!gc.IsPrint) { break; }
                                    //分部人材机表  
                                    WriteReport.WriteFbrcl(dw, c, gc, PdfCreate);
                                    break;
                                case "Cbrcl":
                                    if (!gc.IsPrint) { break; }
                                    //措施*组*人材机汇总表  
                                    WriteReport.WriteCbrcl(dw, c, gc, PdfCreate);
                                    break;
                                //另一种输出格式的读宏文件的处理方式  
                                //分部分析表  
                                case "Fbfx_LN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteFbfx_LN(dw, c, gc, PdfCreate);
                                    break;
                                case "Fbfx_LN_ZB":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteFbfx_LN_ZB(dw, c, gc, PdfCreate);
                                    break;
                                //总承包服务费  
                                case "Zcbfwf_LN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteZcbfwf_LN(dw, c, gc, PdfCreate);
                                    break;
                                case "Zcbfwf_LN_ZB":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteZcbfwf_LN_ZB(dw, c, gc, PdfCreate);
                                    break;
                                //材料暂估价表  
                                case "Clzg_LN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteClzg_LN(dw, c, gc, PdfCreate);
                                    break;//有cell改写  
                                //暂列金额表  
                                case "Zlje_LN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteZlje_LN(dw, c, gc, PdfCreate);
                                    break;//有cell改写  
                                //专业工程暂估价汇总表  
                                case "Zygczg_LN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteZygczg_LN(dw, c, gc, PdfCreate);
                                    break;//有cell改写（可省略）  
                                //计日工表  
                                case "Jrg_LN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteJrg_LN(dw, c, gc, PdfCreate);
                                    break;//有cell改写  
                                case "Jrg_LN_ZB":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteJrg_LN_ZB(dw, c, gc, PdfCreate);
                                    break;//有cell改写  
                                //分部_人材机  
                                case "Fbrcl_LN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteFbrcl_LN(dw, c, gc, PdfCreate);
                                    break;//分页处理方式不同  
                                          //措施*组*人材机汇总表  
                                case "CbrclCe_LN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteCbrclCe_LN(dw, c, gc, PdfCreate);
                                    break;//有cell改写  
                                case "CbrclZs_LN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteCbrclZs_LN(dw, c, gc, PdfCreate);
                                    break;//有cell改写  
                                case "CbrclZs_LN_ZB":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteCbrclZs_LN_ZB(dw, c, gc, PdfCreate);
                                    break;//有cell改写  
                                case "Dwhz_LN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteDwhz_LN(dw, c, gc, PdfCreate);
                                    break;//简单替换  
                                case "Dwhz_BD_LN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteDwhz_BD_LN(dw, c, gc, PdfCreate);
                                    break;//简单替换  
                                case "Zhdj_LN":
                                    // Zhdj_LN follows the same needZhdjfx and DQInfo rules as
                                    // Zhdj.
                                    if (!needZhdjfx || !gc.IsPrint) { break; }
                                    WriteReport.WriteZhdj_LN(dw, c, gc, PdfCreate, DQInfo);
                                    break;//简单替换  
                                case "Csxm1_LN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteCsxm1_LN(dw, c, gc, PdfCreate);
                                    break;//简单替换  
                                case "Gfsj_LN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteGfsj_LN(dw, c, gc, PdfCreate);
                                    break;//简单替换  
                                case "Gfsj_LN_ZB":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteGfsj_LN_ZB(dw, c, gc, PdfCreate);
                                    break;//简单替换  
                                case "Qtxm_LN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteQtxm_LN(dw, c, gc, PdfCreate);
                                    break;//简单替换  
                                //湖南的表  
                                //工程单位（专业）工程结算汇总表  
                                case "JzgcDjJs_SL":
                                    // The Zenbeno settlement tables print only for the "12编规"
                                    // standard. A project without a "Bggf" key throws here and
                                    // aborts the whole PDF.
                                    if (xm.Xmxx.DicData["Bggf"] != "12编规" || !gc.IsPrint) { break; }
                                    WriteReport_SL.WriteJzgcDjJs_SL(dw, c, gc, PdfCreate);
                                    break;
                                //设备采购及安装工程结算汇总表  
                                case "SbcghazgcDjJs_SL":
                                    if (xm.Xmxx.DicData["Bggf"] != "12编规" || !gc.IsPrint) { break; }
                                    WriteReport_SL.WriteSbcghazgcDjJs_SL(dw, c, gc, PdfCreate);
                                    break;
                                //工程单位（专业）工程结算汇总表  
                                case "JzgcDjJs_SL3":
                                    // The SL3 and SL2 settlement tables take the whole project xm
                                    // and, unlike JzgcDjJs_SL, carry no Bggf condition.
                                    if (!gc.IsPrint) { break; }
                                    WriteReport_SL.WriteJzgcDjJs_SL3(xm, dw, c, gc, PdfCreate);
                                    break;
                                //分部分项、措施项目清单计价表  
                                case "JzgcDjJs_SL2":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport_SL.WriteJzgcDjJs_SL2(xm, dw, c, gc, PdfCreate);
                                    break;
                                //广西表格第十二章  
                                case "Dwhz_GX":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteDwhz_GX(dw, c, gc, PdfCreate);
                                    break; // 单位汇总  
                                case "Fbfx_GX":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteFbfx_GX(dw, c, gc, PdfCreate);
                                    break;// 分部分项  
                                case "Zhdj_GX":
                                    if (!needZhdjfx || !gc.IsPrint) { break; }
                                    WriteReport.WriteZhdj_GX(dw, c, gc, PdfCreate);
                                    break;// 单价分析  
                                case "ZyqdGlj_GX":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteZyqdGlj_GX(dw, c, gc, PdfCreate);
                                    break;// 主要清单分析表  
                                case "Zjcs_GX":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteZjcs_GX(dw, c, gc, PdfCreate);
                                    break;// 增减措施表  
                                case "Zjcs_GX_ZB":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteZjcs_GX_ZB(dw, c, gc, PdfCreate);
                                    break;// 增减措施表  
                                case "Qtxm_GX":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteQtxm_GX(dw, c, gc, PdfCreate);
                                    break;// 其他项目  
                                case "Qtxm_GX_ZB":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteQtxm_GX_ZB(dw, c, gc, PdfCreate);
                                    break;// 其他项目  
                                case "Zlje_GX":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteZlje_GX(dw, c, gc, PdfCreate);
                                    break;// 暂列金额  
                                case "Clzg_GX":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteClzg_GX(dw, c, gc, PdfCreate);
                                    break;// 材料暂估价  
                                // The GX11 forms exist only for Clzg and Zcbfw, each with its own
                                // writer beside the plain GX one.
                                case "Clzg_GX11":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteClzg_GX11(dw, c, gc, PdfCreate);
                                    break;// 材料暂估价  
                                case "Zygczg_GX":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteZygczg_GX(dw, c, gc, PdfCreate);
                                    break;// 专业工程  
                                case "Jrg_GX":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteJrg_GX(dw, c, gc, PdfCreate);
                                    break;// 计日工  
                                case "Zcbfw_GX":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteZcbfw_GX(dw, c, gc, PdfCreate);
                                    break;// 总承包服务  
                                case "Zcbfw_GX11":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteZcbfw_GX11(dw, c, gc, PdfCreate);
                                    break;// 总承包服务  
                                case "Gfsj_GX":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteGfsj_GX(dw, c, gc, PdfCreate);
                                    break;// 规费、税金  
                                case "Gfsj_GX_ZB":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteGfsj_GX_ZB(dw, c, gc, PdfCreate);
                                    break;// 规费、税金  
                                case "CbrclCe_GX":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteCbrclCe_GX(dw, c, gc, PdfCreate);
                                    break;// 措施、组、分人材机  
                                case "CbrclCe_GX_ZB":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteCbrclCe_GX_ZB(dw, c, gc, PdfCreate);
                                    break;// 措施、组、分人材机  
                                case "CbrclZs_GX":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteCbrclZs_GX(dw, c, gc, PdfCreate);
                                    break;// 措施、组、总人材机  
                                case "CbrclZs_GX_ZB":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteCbrclZs_GX_ZB(dw, c, gc, PdfCreate);
                                    break;// 措施、组、总人材机  
                                case "Fbrcl_GX":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteFbrcl_GX(dw, c, gc, PdfCreate);
                                    break;// 分部分项人材机  
                                case "Sqqd_GX":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteSqqd_GX(dw, c, gc, PdfCreate);
                                    break; // 数量清单  
                                case "Zbfx_GX":
                                    if (!gc.IsPrint) { break; }
                                    // Zbfx_GX is the one GX unit writer that also receives the
                                    // project xm.
                                    WriteReport.WriteZbfx_GX(xm, dw, c, gc, PdfCreate);
                                    break; // 指标分析  
                                // Zhdj_QH goes to GetReportData_FJ instead of WriteReport, with
                                // the same needZhdjfx gate and DQInfo argument as Zhdj.
                                case "Zhdj_QH":
                                    if (!needZhdjfx || !gc.IsPrint) { break; }
                                    GetReportData_FJ.WriteZhdj_QH(dw, c, gc, PdfCreate, DQInfo);
                                    break;
                                //以下是专用的  
                                case "BZ_Dwhz":
                                    // Most BZ unit keys share the four-argument WritePDF_BZ
                                    // overload, which receives no project xm, so the entry is all
                                    // that tells these tables apart. BZ_Tbbjb, BZ_JzgcDjJs and
                                    // BZ_AzgcDjJs are the three that go to other writers.
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 单位工程造价汇总表  
                                case "BZ_Gcxmzjb":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 工程项目总价表  
                                case "BZ_JzFbfx":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 建筑-分部工程费用分析表  
                                case "BZ_AzFbfx":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 安装-分部工程费用分析表  
                                case "BZ_Csxm1":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 措施项目费用表  
                                case "BZ_Csxm2":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 措施项目费用明细表  
                                case "BZ_Qtxm":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 其他项目费用明细表  
                                case "BZ_Zlje":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 暂列金额明细表  
                                case "BZ_Clzg":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 材料（工程设备）暂估单价及调整表  
                                case "BZ_Zygczg":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 专业工程暂估价表  
                                case "BZ_Jrg":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 计日工表  
                                case "BZ_Zcbfwf":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 总承包服务费计价表  
                                case "BZ_Gfsj":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 规费、税金项目计价表  
                                case "BZ_Csxmfj":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 措施项目综合单价分析表  
                                case "BZ_JzDjHz":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 建筑 定额子目汇总表  
                                case "BZ_AzDjHz":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 安装 定额子目汇总表  
                                case "BZ_JzDjFl":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 建筑 定额子目费用分类表  
                                case "BZ_AzDjFl":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 安装 定额子目费用分类表  
                                case "BZ_Pbzc":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 屏保暂存  
                                case "BZ_FbrCl":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 分部分项人材机  
                                case "BZ_CbrCe":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 措施项目总人材机  
                                case "BZ_CbrZs":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 措施项目单组分人材机  
                                case "BZ_Jpcl":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 甲供材料  
                                case "BZ_Zbgyjx":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 招标控制价表格  
                                case "BZ_Zbgyss":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 招标控制价报送表格  
                                case "BZ_Tbgycl":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 投标工程量清单项目综合单价分析表  
                                case "BZ_Tbgyjx":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 投标工程量清单项目最高投标限价  
                                case "BZ_Zjxmfjb":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 增减项目监督卡  
                                case "BZ_JzgcDjJs":
                                    // These BZ keys go to the Zenbeno SL writers under the same
                                    // "12编规" condition as JzgcDjJs_SL.
                                    if (xm.Xmxx.DicData["Bggf"] != "12编规" || !gc.IsPrint) { break; }
                                    WriteReport_SL.WriteJzgcDjJs_SL(dw, c, gc, PdfCreate);
                                    break; // 建筑结算 湖南的表  
                                case "BZ_AzgcDjJs":
                                    if (xm.Xmxx.DicData["Bggf"] != "12编规" || !gc.IsPrint) { break; }
                                    WriteReport_SL.WriteSbcghazgcDjJs_SL(dw, c, gc, PdfCreate);
                                    break; // 安装结算 湖南的表  
                                case "BZ_Rgfdjhz":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 人工费用汇总表  
                                case "BZ_Hnthz":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 海南甘蔗  
                                case "BZ_Zyclhzg":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 主要材料汇总单  
                                case "BZ_Aqwmcsfjb":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 安全文明施工措施费计算表  
                                // BZ_Tbbjb is the only case in this method that calls
                                // WriteReport_TD.
                                case "BZ_Tbbjb":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport_TD.WriteTbbj_CQ(dw, c, gc, PdfCreate);
                                    break; // 投标报价表  
                                case "BZ_FbfxZhdj":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 综合单价分析表  
                                case "BZ_Rcjhz":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 综合单价分析  
                                case "BZ_Dwsb":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 单位设备  
                                case "BZ_Dwzc":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break; // 单位主材  
                                           //以下是黑龙江长春公共报表  
                                case "WritePDF_JALRIREN":
                                    // WritePDF_JALRIREN and WritePDF_HLJr are two config keys for
                                    // one writer call.
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break; //废页表  
                                case "WritePDF_HLJr":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break; //废页表  
                                // At unit level ZHQDFX runs once for each Lb 3 unit whose type-3
                                // list includes it, so the same partPdf is inserted again and
                                // again: with three Lb 3 units it goes in three times, plus once
                                // more if the project-level entry is also set. InsertPDF is not
                                // given the chapter c.
                                case "ZHQDFX":
                                    if (!gc.IsAdd || partPdf == "") { break; }
                                    PdfCreate.InsertPDF(partPdf, gc.ReportChapter);
                                    break;
                                //以下是黑龙江长春专有的表格  
                                case "WriteZhdj_JALRIREN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteZhdj_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break; //综合单价分析表  
                                //以下是山西本地化  
                                case "SH_Dwhz":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_SH(xm, dw, c, gc, PdfCreate);
                                    break; //汇总表  
                                case "SH_Fbfx":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_SH(xm, dw, c, gc, PdfCreate);
                                    break; //分部分析表  
                                case "SH_Aqwm":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_SH(xm, dw, c, gc, PdfCreate);
                                    break; //安全文明  
                                case "SH_Qtcs":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_SH(xm, dw, c, gc, PdfCreate);
                                    break; //其他措施  
                                case "SH_Qtxm":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_SH(xm, dw, c, gc, PdfCreate);
                                    break; //其他项目  
                                case "SH_Djcs":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_SH(xm, dw, c, gc, PdfCreate);
                                    break; //单价措施  
                                case "SH_Zlje":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_SH(xm, dw, c, gc, PdfCreate);
                                    break; //暂列金额  
                                case "SH_Clzg":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_SH(xm, dw, c, gc, PdfCreate);
                                    break; //材料暂估  
                                case "SH_Zygczg":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_SH(xm, dw, c, gc, PdfCreate);
                                    break; //专业工程暂估  
                                case "SH_Jrg":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_SH(xm, dw, c, gc, PdfCreate);
                                    break; //计日工  
                                case "SH_Zcbfwf":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_SH(xm, dw, c, gc, PdfCreate);
                                    break; //总承包服务费  
                                case "SH_Gfsj":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_SH(xm, dw, c, gc, PdfCreate);
                                    break; //规费税金  
                                case "SH_Zyclhzg":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_SH(xm, dw, c, gc, PdfCreate);
                                    break; //主要材料汇总表  
                                           //CQ322自定义表格  
                                case "WriteDwhz_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    // Most CQ322 and HN unit tables go through the JALRIREN writer and
                                    // are told apart by the Report entry. The listed exceptions
                                    // have their own writers.
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //汇总表  
                                case "WriteCshz_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //措施项目费用汇总表  
                                case "WriteZBCshz_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //造价工程量清单项目综合单价分析表  
                                case "WriteFbfx_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //工程量清单项目综合单价分析表  
                                case "WriteJscs_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //环保税  
                                case "WriteFbfxZhdj1_CQ322":
                                    // The four Zhdj CQ322 keys are the exceptions with dedicated
                                    // writers: WriteFbfxZhdj1, WriteJscsZhdj1, WriteFbfxZhdj2 and
                                    // WriteJscsZhdj2, each with the _CQ322 suffix.
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteFbfxZhdj1_CQ322(xm, dw, c, gc, PdfCreate);
                                    break;
                                //增值税  
                                case "WriteJscsZhdj1_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteJscsZhdj1_CQ322(xm, dw, c, gc, PdfCreate);
                                    break;
                                //工程量清单项目综合单价分析表  
                                case "WriteFbfxZhdj2_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteFbfxZhdj2_CQ322(xm, dw, c, gc, PdfCreate);
                                    break;
                                //工程量清单项目综合单价分析表  
                                case "WriteJscsZhdj2_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteJscsZhdj2_CQ322(xm, dw, c, gc, PdfCreate);
                                    break;
                                //总价措施项目费用计价表  
                                case "WriteZzcs_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //总价措施项目清单与计价表  
                                case "WriteZBZzcs_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "WriteQtxm_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //其他项目计价表  
                                case "WriteQtxmZB_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //其他项目清单与计价表  
                                case "WriteZlje_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "WriteClzg_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "WriteZygczg_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "WriteJrg_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "WriteZcbfwf_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "WriteZcbfwfZB_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "WriteSpqz_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //规费税金计价表  
                                case "WriteGFSJ_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "WriteCljg_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "WriteFbrCl_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //分部人材机  
                                case "WriteClzs_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //措施项目人材机汇总表  
                                case "WriteClzsZB_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //招标工程量清单定价材料表  
                                case "WriteClce_CQ322":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //表2.1.1工程项目总价表  
                                case "WriteDwhz_HN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //表33.1.1工程量清单综合单价（不计价措施）输出  
                                //（2.08）表11-3-1 工程量清单综合单价分析表  
                                case "WriteGclqdzj_HN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                // WriteZjfysb_HN begins the HN keys that have dedicated writers:
                                // the Zjfysb, Qdrcjylydj and Qdfyjs families, each with a Cs
                                // variant, and for Qdrcjylydj also _JY variants. Every other HN
                                // unit key uses WritePDF_JALRIREN.
                                case "WriteZjfysb_HN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteZjfysb_HN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //(1.08)表05.1-1-1单位工程工、料、机汇总表  
                                case "WriteZjfysbCs_HN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteZjfysbCs_HN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //（2.08）表05.4-1-1 分部分项直接费汇总表  
                                case "WriteQdrcjylydj_HN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteQdrcjylydj_HN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //（2.08）表05.6-1-1 分部分项直接费汇总表（机械施工部分）  
                                case "WriteQdrcjylydj_JY_HN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteQdrcjylydj_JY_HN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //（1.08）表数05.4-1-1工程量清单人工、材料、施工机械使用费统计表  
                                case "WriteQdrcjylydjCs_HN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteQdrcjylydjCs_HN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //（1.08）表数05.6-1-1工程量清单人工、材料、施工机械使用费统计表（机械施工部分）  
                                case "WriteQdrcjylydjCs_JY_HN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteQdrcjylydjCs_JY_HN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //造价工程量清单项目工料机汇总表  
                                case "WriteQdfyjs_HN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteQdfyjs_HN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //表xx工程量清单项目工料机汇总表  
                                case "WriteQdfyjsCs_HN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WriteQdfyjsCs_HN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //措施项目费用汇总表  
                                case "WriteZjcs_HN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //措施*组*计价表  
                                case "WriteQtxm_HN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //其他项目费用汇总表  
                                case "WriteZlje_HN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //暂列金额计价表  
                                case "WriteClzg_HN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //材料（工程设备）暂估单价表  
                                case "WriteZygczg_HN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //专业工程暂估价表 （02.17）表-13-2-1 专业工程暂估价表  
                                case "WriteJrg_HN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //计日工计价表  
                                case "WriteZcbfwf_HN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //总承包服务费计价表  
                                case "WriteFbrCl_HN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //规费税金计价表  
                                case "WriteRcj_HN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //单位工程人材机汇总表  
                                case "WriteGF_HN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //分部分项工程和单价措施项目清单综合单价分析表  
                                case "WritePscl_HN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //批量甲供材料表格  
                                case "WritePsqd_HN":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_JALRIREN(xm, dw, c, gc, PdfCreate);
                                    break;
                                //表23.11.1招标工程量清单项目综合单价分析表  
                                //以下是鉴于通用增加  
                                case "ShBh_Dwhz":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break; // 单位工程费用汇总表  
                                case "ShBh_Fbfx":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break; //分部分析表  
                                case "ShBh_Csxm":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break; // 措施项目费用表  
                                case "ShBh_Aqwm":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break; //安全文明施工措施费用计算表  
                                case "ShBh_Qtcs":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break;
                                    //其他措施项目费用明细表  
                                case "ShBh_Djcsfxb":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break; //单价措施  
                                case "ShBh_Djcs":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break; //单价措施项目分析  
                                case "ShBh_Qtxm":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break; //其他项目费用明细表  
                                case "ShBh_Zlje":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break;//暂列金额明细表  
                                case "ShBh_Clzg":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break;//材料暂估价表  
                                case "ShBh_Zygczg":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break;//专业工程暂估价表  
                                case "ShBh_Jrg":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break;//计日工表  
                                case "ShBh_Zcbfwf":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break;//总承包服务费计价表  
                                //提示：湖南的ShBh_Gfsj与Gfsj_SL重复  
                                case "ShBh_Gfsj":
                                    // ShBh_Gfsj shares the ShBh writer. The preceding note warns
                                    // that the Zenbeno configuration also has a Gfsj_SL table
                                    // covering the same content.
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break; //规费税金项目计价表  
                                case "ShBh_Zyclhzg":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break; //主要材料hz表  
                                case "ShBh_Zycl":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break; //主要材料单价表  
                                case "ShBh_Zyzhdj":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break; //综合单价分析表(关键词)  
                                #region 造价咨询  
                                // The YJ unit keys here include Zhdj_YJ, which the Lb 2 switch
                                // lacks, so a Zhdj_YJ entry under ReportType 2 hits no case and is
                                // skipped.
                                case "Fyhz_YJ":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "Fbfx_YJ":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "Zhdj_YJ":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "Zlje_YJ":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "Zygczg_YJ":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "Clzg_YJ":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "Jrg_YJ":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "Jrg_ZB_YJ":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "Zcbfwf_YJ":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "GfSj_YJ":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "Csxm_YJ":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "Csxm_ZB_YJ":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "Qtxm_YJ":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "Qtxm_ZB_YJ":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "Rcjhz_YJ":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break;
                                case "ZyRcjhz_YJ":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_ShBh(xm, dw, c, gc, PdfCreate);
                                    break;
                                #endregion  
                                // Zhdj_HB13 and Zhdj_HBQFY go through GetReportData_FJ and take
                                // neither xm nor DQInfo.
                                case "Zhdj_HB13":
                                    if (!gc.IsPrint) { break; }
                                    GetReportData_FJ.WriteZhdj_HB13(dw, c, gc, PdfCreate);
                                    break;
                                //以下是核对的核对表  
                                case "Zhdj_HBQFY":
                                    if (!gc.IsPrint) { break; }
                                    GetReportData_FJ.WriteZhdj_HBQFY(dw, c, gc, PdfCreate);
                                    break; // 以下是市政部门的上传表格  
                                           //总表  
                                case "SX_YJ_ZongBiao_ZB":
                                    // The SX_YJ keys, in _ZB and plain forms, all use the
                                    // four-argument WritePDF_BZ overload.
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break;
                                //工程清单表  
                                case "SX_YJ_SGQD_ZB":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break;
                                //措施费  
                                case "SX_YJ_Csf_ZB":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break;
                                //综合单价分析表  
                                case "SX_YJ_Zhdjfxb_ZB":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break;
                                //总表  
                                case "SX_YJ_ZongBiao":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break;
                                //工程清单表  
                                case "SX_YJ_SGQD":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break;
                                //措施费  
                                case "SX_YJ_Csf":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break;
                                //综合单价分析表  
                                case "SX_YJ_Zhdjfxb":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_BZ(dw, c, gc, PdfCreate);
                                    break;
                                // YC unit keys use the four-argument WritePDF_YC overload, except
                                // the Zhdj_YC family further down.
                                case "Dwhz_YC":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_YC(dw, c, gc, PdfCreate);
                                    break;
                                case "Fbfx_YC":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_YC(dw, c, gc, PdfCreate);
                                    break;
                                case "Zjcs_YC":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_YC(dw, c, gc, PdfCreate);
                                    break;
                                case "Qtxm_YC":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_YC(dw, c, gc, PdfCreate);
                                    break;
                                case "Zlje_YC":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_YC(dw, c, gc, PdfCreate);
                                    break;
                                case "Clzg_YC":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_YC(dw, c, gc, PdfCreate);
                                    break;
                                case "Zygczg_YC":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_YC(dw, c, gc, PdfCreate);
                                    break;
                                case "Jrg_YC":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_YC(dw, c, gc, PdfCreate);
                                    break;
                                case "Zcbfwf_YC":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_YC(dw, c, gc, PdfCreate);
                                    break;
                                case "Gfsj_YC":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_YC(dw, c, gc, PdfCreate);
                                    break;
                                case "FbrCl_YC":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_YC(dw, c, gc, PdfCreate);
                                    break;
                                case "CbrCe_YC":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_YC(dw, c, gc, PdfCreate);
                                    break;
                                case "CbrZs_YC":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_YC(dw, c, gc, PdfCreate);
                                    break;
                                case "FbfxZhdj_YC":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_YC(dw, c, gc, PdfCreate);
                                    break;
                                case "Rcjhz_YC":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_YC(dw, c, gc, PdfCreate);
                                    break;
                                case "Dwsb_YC":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_YC(dw, c, gc, PdfCreate);
                                    break;
                                case "Dwzc_YC":
                                    if (!gc.IsPrint) { break; }
                                    WriteReport.WritePDF_YC(dw, c, gc, PdfCreate);
                                    break;
                                // Zhdj_YC, Zhdj_YCQFY, Zhdj_YC13 and Zhdj_YC13QFY each call a
                                // GetReportData_FJ method of matching name and take only
                                // unit-level arguments.
                                case "Zhdj_YC":
                                    if (!gc.IsPrint) { break; }
                                    GetReportData_FJ.WriteZhdj_YC(dw, c, gc, PdfCreate);
                                    break;
                                case "Zhdj_YCQFY":
                                    if (!gc.IsPrint) { break; }
                                    GetReportData_FJ.WriteZhdj_YCQFY(dw, c, gc, PdfCreate);
                                    break;
                                case "Zhdj_YC13":
                                    if (!gc.IsPrint) { break; }
                                    GetReportData_FJ.WriteZhdj_YC13(dw, c, gc, PdfCreate);
                                    break;
                                case "Zhdj_YC13QFY":
                                    // A positive IsPrint test, with the same effect as the guard
                                    // form.
                                    if (gc.IsPrint)
                                    { GetReportData_FJ.WriteZhdj_YC13QFY(dw, c, gc, PdfCreate); }
                                    break;
                            }
                        }
                    }
                    // DeleteData runs before the chapter is added to the document. It runs for
                    // every unit that reaches this point while isByDwgc is set, including Lb 2
                    // units and units of other Lb values for which InitialDwgc was never called.
                    if (xm.isByDwgc) { DataOperate.DeleteData(dw); }
                    // The chapter is added once, after all of the unit's entries have run, even
                    // when no writer put anything into it.
                    PdfCreate.document.Add(c);
                    // In iTextSharp a Chapter is a large element, and FlushContent drops the parts
                    // already written to the document, so memory does not keep growing with each
                    // unit.
                    c.FlushContent();
                    // Flush(true) pushes buffered bytes through to the output file after each unit
                    // instead of only at close.
                    PdfCreate.fs.Flush(true);
                    // A full collection after each unit lets the memory used for this unit's
                    // tables be reclaimed before the next unit starts. With many units this trades
                    // speed for a lower peak.
                    GC.Collect();
                }

                // The document is closed here on success. On an exception the catch block logs the
                // error, closes the document and file stream, and returns false.
                PdfCreate.ClosePdf();

                // true only means no exception escaped. A run in which every entry was skipped by
                // its flags also returns true.
                return true;

            }
            catch (Exception ex)
            {
                // An exception from the config lookups, a writer, InsertPDF or
                // StartCreatePdf_Config lands here. It is logged in two entries: the fixed message
                // first, then the exception.
                log.WriteLog("生成报表PDF文件异常:");
                log.WriteLog(ex);
                // PdfCreate is null when the exception came before the PdfCommon constructor
                // returned, and then there is nothing to close.
                if (PdfCreate != null)
                {
                    // Each close sits in its own try with an empty catch, so a failure closing the
                    // document does not stop the file stream from being closed and does not escape
                    // the method. ClosePdf is not used on this path, and nothing here removes what
                    // was already written at outPath.
                    try { if (PdfCreate.document != null) { PdfCreate.document.Close(); } } catch { }
                    try { if (PdfCreate.fs != null) { PdfCreate.fs.Close(); } } catch { }
                }
                // Callers see only false, and the details are in the log.
                return false;
            }
        }


    }
}
