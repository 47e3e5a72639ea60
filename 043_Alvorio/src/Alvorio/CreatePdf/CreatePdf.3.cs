/*
 * Builds the PDF output for one bid section of a project. It first picks one report settings entry
 * by region keyword, area code and file type. It then either writes a single combined PDF, or
 * writes one PDF per configured report into an output folder with an optional whole PDF and an XML
 * manifest. StartCreatePdf_Config walks the configured report items in order: project-level items,
 * then engineering items (Lb 2), then sub items (Lb 3). Each item goes to a chapter writer
 * (FillReportChapter, BuildChapter, RenderChapter, FillChapter, WriteReportChapter) together with
 * a PdfReportWriter that must be created, checked, optionally given a watermark page, opened,
 * filled and closed in that order. The method shares class fields with the rest of the partial
 * class: it reads path, logger and dataCommon and overwrites maxRowsPerPage and dataModel. Every
 * failure ends in false, whether it is logged on the spot or caught at the end.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml; 
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;
using Ionic.Zip;
using App.Reporting;
using PdfWriting;
using Alvorio.CreatePdf.Resources;

namespace Alvorio.CreatePdf
{
    public partial class CreatePdf : ICreatePdf, IInit
    {
        /// <summary>
        /// 创建标段书PDF文件
        /// </summary>
        /// <param name="xmlPath">项目类型XML的文件名</param>
        /// <param name="outPath">输出PDF文件</param>
        /// <param name="DQInfo">地区信息</param>
        /// <param name="ProjectType">项目类型</param>
        /// <param name="BiaoDuanType">文件类型</param>
        /// <param name="xm">项目信息类</param>
        /// <returns></returns>
        public bool StartCreatePdf_Config(string xmlPath, XmData xm, string outPath, string smPdfPath, string coverPdfPath, string ProjectType, string BiaoDuanType, string DQInfo, string FileType,bool needZhdjfx, string[] arrPdfPath = null, string IsMAb = null, string[] arrXmxx = null)
        {
            // PrintRequest carries the region keyword, the file type and the project data, and
            // becomes operation.KeywordScope. Most filters below read it through that chain, so
            // changing Keyword or Version on it changes which settings and reports match from then
            // on.
            PrintRequest configBean = new PrintRequest();
            configBean.Keyword = DQInfo;
            configBean.FileType = FileType;
            configBean.ReportData = xm;

            // Failures detected inside log and return false. Exceptions also give false through
            // the catch at the end, for example a too-short outPath, a type "2" value that is not
            // valid base64, or a DicData key read with the indexer that is absent.
            try
            {
                PrintFilters operation = new PrintFilters();
                operation.KeywordScope = configBean;
                //PDF文件
                string firstPdfPath = null;
                // The last four characters of outPath are cut off before a looked-up suffix is
                // appended, so outPath is expected to end in a four-character extension such as
                // ".pdf". "D:\out\bid.pdf" becomes "D:\out\bid" plus the suffix. A path shorter
                // than four characters makes Substring throw.
                string outTxt = outPath.Substring(0, outPath.Length - 4) + StringLookup.DecryptPayloadText(0);
                // The combined document is written to tempPdfPath first. At the end, tempPdfPath
                // is passed with outPath, outTxt and the page list to CopyPdfWithoutBlankPages,
                // which produces the final file.
                string tempPdfPath = outPath.Substring(0, outPath.Length - 4) + StringLookup.DecryptPayloadText(22);
                // Receives the page numbers passed to AddPageRange around every appended external
                // PDF (covers, instructions, extracted files, caller-supplied files). It is handed
                // to CopyPdfWithoutBlankPages at the end of the single-document branch.
                List<int> listZhengtiFengmian = new List<int>();
                // firstPdfPath is set only when exactly one extra PDF is supplied. In that case
                // every added type "6" item reuses this one file instead of indexing into
                // arrPdfPath.
                if (arrPdfPath != null && arrPdfPath.Length == 1)
                {
                    firstPdfPath = arrPdfPath[0];
                }
                // Settings are read from the class-level path with the class logger. An empty
                // result stops the run before any file is created.
                List<ReportSettings.ProjectSettings> listCreateXml = ProjectReportConfig.ReportConfigReader.LoadProjectSettings(path, logger);
                if (listCreateXml.Count == 0)
                {
                    logger.WriteLog(StringLookup.DecryptPayloadText(44));
                    return false;
                }

                // If no entry matches the region keyword, the keyword on the shared request is
                // cleared and logged, and the narrowing below runs with the empty keyword. Because
                // the request is shared, every later filter also sees the cleared keyword.
                List<ReportSettings.ProjectSettings> bdCreateTmp = listCreateXml;
                if (!bdCreateTmp.Exists(operation.KeywordScope.MatchesKeyword))
                {
                    logger.WriteLog(StringLookup.DecryptPayloadText(90) + operation.KeywordScope.Keyword + StringLookup.DecryptPayloadText(148));
                    operation.KeywordScope.Keyword = ""; //使用默认地区显示配置
                }
                // MatchesNameParts narrows by whichever keyword survived the check above. Finding
                // nothing even after the fallback is fatal.
                bdCreateTmp = bdCreateTmp.FindAll(operation.KeywordScope.MatchesNameParts);
                if (bdCreateTmp == null || bdCreateTmp.Count == 0)
                {
                    logger.WriteLog(StringLookup.DecryptPayloadText(90) + operation.KeywordScope.Keyword + StringLookup.DecryptPayloadText(148));
                    return false;
                }
                // Version is the "DQBM" value from Xmxx. Ztbxx is consulted only when Xmxx lacks
                // that key, and with neither key Version stays empty.
                operation.Version = "";
                if (operation.KeywordScope.ReportData.Xmxx.DicData.ContainsKey("DQBM"))
                {
                    operation.Version = operation.KeywordScope.ReportData.Xmxx.DicData["DQBM"];
                }
                else if (operation.KeywordScope.ReportData.Ztbxx.DicData.ContainsKey("DQBM"))
                {
                    operation.Version = operation.KeywordScope.ReportData.Ztbxx.DicData["DQBM"];
                }
                // The entry found here is replaced by the next Find. This lookup only decides
                // whether Version is logged and cleared before MatchesVersionAlt runs with the
                // version as it stands after that reset.
                ReportSettings.ProjectSettings bdCreateCur = bdCreateTmp.Find(operation.MatchesVersion);
                if (bdCreateCur == null)
                {
                    logger.WriteLog(StringLookup.DecryptPayloadText(178) + operation.Version + StringLookup.DecryptPayloadText(148));
                    operation.Version = "";
                }
                // bdCreateCur is the entry used for everything that follows. No match at this
                // point ends the run.
                bdCreateCur = bdCreateTmp.Find(operation.MatchesVersionAlt);
                if (bdCreateCur == null)
                {
                    logger.WriteLog(StringLookup.DecryptPayloadText(178) + operation.Version + StringLookup.DecryptPayloadText(148));
                    return false;
                }
                // maxRowsPerPage is class state. It defaults to 50 and is replaced by the number
                // written in the entry's outputFolder when that text is not empty. int.TryParse
                // writes 0 to its out argument when parsing fails, so a non-numeric value leaves 0
                // rather than 50.
                maxRowsPerPage = 50;
                if (!string.IsNullOrEmpty(bdCreateCur.outputFolder))
                {
                    int.TryParse(bdCreateCur.outputFolder, out maxRowsPerPage);
                }
                // Picks the file entry whose type matches FileType. Its report list, watermark,
                // page-number flag, PdfPath and whole-PDF options drive both branches below.
                ReportFiles.ReportFile bdSurfCur = bdCreateCur.GetFiles().Find(operation.KeywordScope.HasFileType);
                if (bdSurfCur == null)
                {
                    logger.WriteLog(StringLookup.DecryptPayloadText(238) + operation.KeywordScope.FileType + StringLookup.DecryptPayloadText(148));
                    return false;
                }
                // The ?? assignment builds a PredicateCache delegate once, stores it, and reuses
                // it on later calls; every cached filter in this method follows the same pattern.
                // listWord keeps only the items this filter accepts, and an empty list ends the
                // run.
                List<PrintReport> listWord = bdSurfCur.GetExtraItems().FindAll(PredicateCache.CachedPrintFilter01 ?? (PredicateCache.CachedPrintFilter01 = new Predicate<PrintReport>(PredicateCache.Instance.IsPrintItemAddOrPrint)));
                if (listWord == null || listWord.Count == 0)
                {
                    logger.WriteLog("没有非word生成项!");
                    return false;
                }

                // When the entry lists allowed numbers in CheckSoftNum (comma separated), the
                // level-three items are passed to IsAllowed. A refusal returns false without
                // writing a log line here.
                if (bdSurfCur.CheckSoftNum != null)
                {
                    if (!IsAllowed(operation.KeywordScope.ReportData.gGcList.Where(PredicateCache.CachedDwgcFilter02 ?? (PredicateCache.CachedDwgcFilter02 = new Func<ReportData, bool>(PredicateCache.Instance.IsGroupLevelThree))).ToList(), bdSurfCur.CheckSoftNum.Split(',')))
                    {
                        return false;
                    }
                }

                // Optional overrides. A non-empty arrXmxx[0] becomes the "QTZS1" value in Xmxx,
                // and a non-empty arrXmxx[1] becomes the Ztbxx value under a looked-up key; each
                // is overwritten if present and added otherwise. This edits the caller's xm data
                // in place before any report reads it.
                if (arrXmxx != null)
                {
                    if (arrXmxx.Length > 0 && !string.IsNullOrEmpty(arrXmxx[0])) {
                        if (operation.KeywordScope.ReportData.Xmxx.DicData.ContainsKey("QTZS1"))
                        {
                            operation.KeywordScope.ReportData.Xmxx.DicData["QTZS1"] = arrXmxx[0];
                        }
                        else
                        {
                            operation.KeywordScope.ReportData.Xmxx.DicData.Add("QTZS1", arrXmxx[0]);
                        }
                    }
                    if (arrXmxx.Length > 1 && !string.IsNullOrEmpty(arrXmxx[1]))
                    {
                        if (operation.KeywordScope.ReportData.Ztbxx.DicData.ContainsKey(StringLookup.DecryptPayloadText(11184)))
                        {
                            operation.KeywordScope.ReportData.Ztbxx.DicData[StringLookup.DecryptPayloadText(11184)] = arrXmxx[1];
                        }
                        else
                        {
                            operation.KeywordScope.ReportData.Ztbxx.DicData.Add(StringLookup.DecryptPayloadText(11184), arrXmxx[1]);
                        }
                    }
                }

                // CreatePdfs false produces one combined document at outPath. True produces one
                // file per report in an output folder, plus the optional whole PDF and manifest.
                if (!bdCreateCur.CreatePdfs)
                {
                    //创建标段书对象
                    ExcludeNonDefaultScope bdPDF = new ExcludeNonDefaultScope();
                    bdPDF.Filters = operation;
                    // A4 page with 36-point margins on every side. The writer is checked for null,
                    // given the optional watermark page, and then opened before anything is added;
                    // every PdfReportWriter in this method follows that order.
                    PdfReportWriter pdfEvent = new PdfReportWriter(tempPdfPath, PageSize.A4, 36f, 36f, 36f, 36f, logger);
                    if (pdfEvent.Writer == null)
                    {
                        logger.WriteLog(StringLookup.DecryptPayloadText(362));
                        return false;
                    }
                    // The watermark image path is resolved against the class-level path, and the
                    // entry's ShowPageNum flag is passed with it.
                    if (!string.IsNullOrEmpty(bdSurfCur.WaterMark))
                    {
                        pdfEvent.AddImagePage(Path.Combine(path, bdSurfCur.WaterMark),
                            bdSurfCur.ShowPageNum);
                    }

                    if (!pdfEvent.OpenDocument())
                    {
                        logger.WriteLog("创建PDF文件失败");
                        return false;
                    }
                    // ShowNonDefault is the success flag for this whole branch. It starts true,
                    // each chapter writer's bool result is stored in it, a false stops the loop
                    // that is running, and its last value is returned.
                    bdPDF.ShowNonDefault = true;
                    // qtwdCount indexes arrPdfPath for project-level type "6" items and counts
                    // them in list order.
                    int qtwdCount = 0;

                    // Holds the temporary extraction folders created for type "2" items; they are
                    // deleted after the final copy.
                    List<string> deleteLs = new List<string>();
                    // bdSurfExcl is walked again by the trailing pass after the engineering items,
                    // so both passes see the same items in the same order.
                    List<PrintReport> bdSurfExcl = listWord.FindAll(bdPDF.Filters.KeywordScope.IsVisibleReport);

                    foreach (PrintReport iSurf in bdSurfExcl)
                    {
                        // Items rejected by isPrintReport are skipped entirely in this pass,
                        // including the qtwdCount step for type "6".
                        if (isPrintReport(iSurf.PDFName))
                        {
                            // dataModel, a class field, is set to the project-level data before
                            // each project report.
                            dataModel = bdPDF.Filters.KeywordScope.ReportData.xmdw;

                            // ReportGuid selects how the item is produced. A continue inside a
                            // case moves to the next item and skips the failure check below it,
                            // and cases that only append files leave ShowNonDefault unchanged.
                            switch (iSurf.ReportGuid)
                            {
                                case "0":
                                    // Cover: used only when IsAdd is set, and skipped when a
                                    // non-empty IsMAb argument equals the item's IsMAb.
                                    if (!iSurf.IsAdd) continue;
                                    //添加封面图
                                    if (!string.IsNullOrEmpty(IsMAb) && IsMAb == iSurf.IsMAb) continue;

                                    // Each appended file is bracketed by two AddPageRange calls on
                                    // listZhengtiFengmian with the writer's current page number,
                                    // false before the append and true after. Every external
                                    // append below keeps this pairing.
                                    pdfEvent.AddPageRange(listZhengtiFengmian,
                                            pdfEvent.Writer.PageNumber, false);
                                    // The cover PDF supplied by the caller is appended under the
                                    // item's chapter name.
                                    pdfEvent.AppendPdfWithChapter(coverPdfPath, iSurf.ReportChapter);
                                    pdfEvent.AddPageRange(listZhengtiFengmian,
                                        pdfEvent.Writer.PageNumber, true);
                                    break;
                                case "1":
                                    if (!iSurf.IsAdd) continue;
                                    //添加说明文件
                                    pdfEvent.AddPageRange(listZhengtiFengmian,
                                            pdfEvent.Writer.PageNumber, false);
                                    pdfEvent.AppendPdfWithChapter(smPdfPath, iSurf.ReportChapter);
                                    pdfEvent.AddPageRange(listZhengtiFengmian,
                                        pdfEvent.Writer.PageNumber, true);
                                    break;
                                case "2":
                                    if (!iSurf.IsAdd) continue;
                                    // iSurf.Data names a project data key as "key" or
                                    // "key,subkey"; the subkey is passed only when the split gives
                                    // exactly two parts. The value read is a base64 zip. An empty
                                    // value skips the item.
                                    string zhengtiFengmian1 = null;
                                    string[] strArrZhengtiFengmian1 = iSurf.Data.Split(',');
                                    string valueZhengtiFengmian1 = dataCommon.GetKeyString(bdPDF.Filters.KeywordScope.ReportData,
                                        strArrZhengtiFengmian1[0],
                                        strArrZhengtiFengmian1.Length == 2 ? strArrZhengtiFengmian1[1] : "");
                                    if (string.IsNullOrEmpty(valueZhengtiFengmian1))
                                    {
                                        continue;
                                    }
                                    // Each type "2" item gets its own GUID-named folder in the
                                    // directory of the project XML file. It is registered in
                                    // deleteLs immediately so the cleanup after the final copy
                                    // removes it.
                                    FileInfo file = new FileInfo(xmlPath);
                                    string dirZip = file.Directory.ToString();
                                    zhengtiFengmian1 = Path.Combine(dirZip, Guid.NewGuid().ToString());
                                    Directory.CreateDirectory(zhengtiFengmian1);
                                    deleteLs.Add(zhengtiFengmian1);
                                    // Convert.FromBase64String throws on text that is not valid
                                    // base64, and the run then ends in the outer catch.
                                    byte[] arrZhengtiFengmian1 = Convert.FromBase64String(valueZhengtiFengmian1);
                                    string pathZip = Path.Combine(zhengtiFengmian1, "CreatePdfEXE.zip");
                                    File.WriteAllBytes(pathZip, arrZhengtiFengmian1);
                                    // Zip entry names are read with an encoding chosen by a
                                    // looked-up name. The same looked-up name is given as the
                                    // encoding of the manifest's XML declaration.
                                    Encoding enc = Encoding.GetEncoding(StringLookup.DecryptPayloadText(11306));
                                    try
                                    {
                                        using (ZipFile zip = new ZipFile(pathZip, enc))
                                        {
                                            // Trailing separators are trimmed and exactly one is
                                            // added back, so the prefix test accepts the folder's
                                            // own contents but not a sibling whose name merely
                                            // starts the same way. For example, root "C:\t\a" does
                                            // not accept "C:\t\ab\x.pdf".
                                            string extractRoot = Path.GetFullPath(zhengtiFengmian1).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                                            string extractPrefix = extractRoot + Path.DirectorySeparatorChar;
                                            foreach (ZipEntry entry in zip)
                                            {
                                                // Each entry's full target path is resolved against
                                                // the extraction root. Entries whose path would fall
                                                // outside it, for example a name containing "..",
                                                // are logged and not extracted; the rest overwrite
                                                // silently.
                                                string entryTarget = Path.GetFullPath(Path.Combine(extractRoot, entry.FileName));
                                                if (!entryTarget.StartsWith(extractPrefix, StringComparison.OrdinalIgnoreCase))
                                                {
                                                    logger.WriteLog("解压错误:" + entry.FileName);
                                                    continue;
                                                }
                                                entry.Extract(zhengtiFengmian1,
                                                    ExtractExistingFileAction.OverwriteSilently);
                                            }
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        // A broken archive is only logged. Whatever PDFs were
                                        // extracted before the error are still looked for and
                                        // appended below.
                                        logger.WriteLog("解压错误:" + e.Message);
                                    }
                                    //添加封面图
                                    string[] strFileZhengtiFengmian1 = Directory.GetFiles(zhengtiFengmian1, "*.pdf",
                                        SearchOption.AllDirectories);
                                    // If no PDF exists anywhere under the folder, the item is
                                    // skipped. Otherwise all PDFs found are appended under the
                                    // same chapter name inside one page bracket, in the order
                                    // Directory.GetFiles returns them.
                                    if (strFileZhengtiFengmian1.Length == 0) continue;
                                    pdfEvent.AddPageRange(listZhengtiFengmian,
                                            pdfEvent.Writer.PageNumber, false);
                                    foreach (string fs in strFileZhengtiFengmian1)
                                    {
                                        pdfEvent.AppendPdfWithChapter(fs, iSurf.ReportChapter);
                                    }
                                    pdfEvent.AddPageRange(listZhengtiFengmian,
                                        pdfEvent.Writer.PageNumber, true);
                                    break;
                                case "3":
                                    // Types "3", "4" and ZHQD are written from project data by
                                    // chapter methods when IsPrint is set. Their bool result
                                    // replaces the success flag.
                                    if (!iSurf.IsPrint) continue;
                                    bdPDF.ShowNonDefault = FillReportChapter(bdPDF.Filters.KeywordScope.ReportData, iSurf,
                                        pdfEvent);

                                    break;
                                case "4":
                                    if (!iSurf.IsPrint) continue;
                                    bdPDF.ShowNonDefault = BuildChapter(bdPDF.Filters.KeywordScope.ReportData, iSurf,
                                        pdfEvent);
                                    break;
                                case CreatePdfConstant.ZHQD:
                                    // ZHQD items flagged IsZHQDFX are written only when needZhdjfx
                                    // is true.
                                    if (iSurf.IsZHQDFX && !needZhdjfx)
                                    {
                                        continue;
                                    }
                                    if (!iSurf.IsPrint)
                                    {
                                        continue;
                                    }
                                    bdPDF.ShowNonDefault = RenderChapter(bdPDF.Filters.KeywordScope.ReportData,
                                        iSurf,
                                        pdfEvent);

                                    break;
                                case "6":
                                    // Type "6" attaches caller-supplied PDFs. Items flagged
                                    // IsLastQtExcel only take an index here and are appended in
                                    // the trailing pass. With one path, each added item reuses
                                    // firstPdfPath; with several, the path at qtwdCount is used if
                                    // it exists and is non-empty. Example: paths {a,b,c} and three
                                    // type "6" items (normal, last, normal) give a now, b later, c
                                    // now.
                                    if (arrPdfPath != null)
                                    {
                                        if (iSurf.IsLastQtExcel)
                                        {
                                            qtwdCount++;
                                        }
                                        else
                                        {
                                            if (arrPdfPath.Length == 1)
                                            {
                                                if (iSurf.IsAdd)
                                                {
                                                    if (!string.IsNullOrEmpty(firstPdfPath))
                                                    {
                                                        pdfEvent.AddPageRange(listZhengtiFengmian,
                                                            pdfEvent.Writer.PageNumber, false);
                                                        pdfEvent.AppendPdfWithChapter(firstPdfPath, iSurf.ReportChapter);
                                                        pdfEvent.AddPageRange(listZhengtiFengmian,
                                                            pdfEvent.Writer.PageNumber, true);
                                                    }
                                                }
                                            }
                                            else if (iSurf.IsAdd && qtwdCount < arrPdfPath.Length &&
                                                     !string.IsNullOrEmpty(arrPdfPath[qtwdCount]))
                                            {
                                                pdfEvent.AddPageRange(listZhengtiFengmian,
                                                    pdfEvent.Writer.PageNumber, false);
                                                pdfEvent.AppendPdfWithChapter(arrPdfPath[qtwdCount], iSurf.ReportChapter);
                                                pdfEvent.AddPageRange(listZhengtiFengmian,
                                                    pdfEvent.Writer.PageNumber, true);
                                            }

                                            // The index advances even when nothing is appended, so
                                            // positions in arrPdfPath follow the order of the type
                                            // "6" items rather than the number of files actually
                                            // used.
                                            qtwdCount++;
                                        }
                                    }
                                    break;
                            }

                            // A false result logs the chapter and leaves the project-level loop.
                            // The engineering loop below is not guarded by the flag and still
                            // starts.
                            if (bdPDF.ShowNonDefault == false)
                            {
                                logger.WriteLog("写入报告出错，报告章节为:" + iSurf.ReportChapter);
                                break;
                            }
                        }
                    }

                    // Engineering items are the entries of gGcList accepted by
                    // bdPDF.IsVisibleItem; the delegate is cached on bdPDF.ExcludeFilter.
                    List<ReportData> listDwgcForBds = bdPDF.Filters.KeywordScope.ReportData.gGcList.FindAll(bdPDF.ExcludeFilter ?? (bdPDF.ExcludeFilter = new Predicate<ReportData>(bdPDF.IsVisibleItem)));

                    foreach (ReportData dwgcForBds in listDwgcForBds)
                    {
                        // DwgcPrintJob pairs the current item with bdPDF. Its MatchesTypeTwo and
                        // MatchesTypeThree predicates filter listWord for this item.
                        DwgcPrintJob dwgcJob = new DwgcPrintJob();
                        dwgcJob.ExcludeScope = bdPDF;
                        dwgcJob.ItemData = dwgcForBds;
                        // Default chapter title is the code, the name and a looked-up suffix. The
                        // checks below can replace it, and later checks override earlier ones:
                        // IsQLXM over Unit over XmType over the FirstCode form.
                        string dwgcForBdsChap = dwgcJob.ItemData.Bh + " " + dwgcJob.ItemData.Mc + StringLookup.DecryptPayloadText(4150);

                        // When the entry's IsInitialQdDeRcj is set, an item lacking the
                        // "RCJsInitialOver" key is prepared: first InitialDwgc if data is loaded
                        // per item, then Initial_QdDeRcj. The FirstCode title form applies only
                        // when IsInitialQdDeRcj is off.
                        if (bdCreateCur.IsInitialQdDeRcj)
                        {
                            if (!dwgcJob.ItemData.DicData.ContainsKey("RCJsInitialOver"))
                            {
                                if (bdPDF.Filters.KeywordScope.ReportData.isByDwgc)
                                {
                                    DataOperate.InitialDwgc(dwgcJob.ItemData);
                                }

                                Initial_QdDeRcj(dwgcJob.ItemData);
                            }
                        }
                        else
                        {
                            if (dwgcJob.ItemData.DicData.ContainsKey("FirstCode"))
                            {
                                dwgcForBdsChap = dwgcJob.ItemData.Bh + " " + dwgcJob.ItemData.Mc + "  " + dwgcJob.ItemData.Zy;
                            }
                        }
                        if (dwgcJob.ItemData.DicData.ContainsKey("XmType") &&
                            dwgcJob.ItemData.DicData["XmType"] == StringLookup.DecryptPayloadText(11444))
                        {
                            dwgcForBdsChap = dwgcJob.ItemData.Mc;
                        }
                        if (dwgcJob.ItemData.DicData.ContainsKey("Unit") &&
                            dwgcJob.ItemData.DicData["Unit"] == StringLookup.DecryptPayloadText(11482))
                        {
                            // The Unit case reads a looked-up DicData key with the indexer. If
                            // that key is absent it throws, and the run ends in the catch.
                            dwgcForBdsChap = dwgcJob.ItemData.DicData[StringLookup.DecryptPayloadText(11494)] + " " + dwgcJob.ItemData.Mc + StringLookup.DecryptPayloadText(4150);
                        }
                        if (dwgcJob.ItemData.DicData.ContainsKey("IsQLXM") &&
                            dwgcJob.ItemData.DicData["IsQLXM"] == StringLookup.DecryptPayloadText(11482))
                        {
                            // An item matching IsQLXM with Lb 2 gets "桥梁 工程项目", a looked-up
                            // separator and its name; any other Lb uses "工点" in place of "工程项目".
                            dwgcForBdsChap = "桥梁 " + (dwgcJob.ItemData.Lb == 2 ? "工程项目" : "工点") + StringLookup.DecryptPayloadText(11558) + dwgcJob.ItemData.Mc;
                        }

                        //添加工程级表首
                        Chapter chap1L = pdfEvent.CreateChapter(dwgcForBdsChap, true);

                        // CreateChap names a data key ("key" or "key,subkey") whose value becomes
                        // the title instead. A second chapter is then created, and the one built
                        // just above is no longer used.
                        if (!string.IsNullOrEmpty(bdCreateCur.CreateChap))
                        {
                            string[] strArr1L = bdCreateCur.CreateChap.Split(',');
                            string path1L = dataCommon.GetKeyString(dwgcJob.ItemData, strArr1L[0], strArr1L.Length == 2 ? strArr1L[1] : "");
                            chap1L = pdfEvent.CreateChapter(path1L, true);
                        }

                        // For an Lb 2 item with no matching reports, continue skips everything
                        // after it: the chapter is not added, the data is not deleted and nothing
                        // is flushed. Otherwise the item's data is loaded when isByDwgc is set,
                        // and dataModel points at the item.
                        if (dwgcJob.ItemData.Lb == 2)
                        {
                            List<PrintReport> bdSurfDwgcs = listWord.FindAll(dwgcJob.MatchesTypeTwo);

                            if (bdSurfDwgcs.Count <= 0) continue;

                            if (bdPDF.Filters.KeywordScope.ReportData.isByDwgc)
                            {
                                DataOperate.InitialDwgc(dwgcJob.ItemData);
                            }
                            dataModel = dwgcJob.ItemData;

                            //页码
                            int pageNum = 0;
                            // pageNum takes the place of qtwdCount and restarts at 0 for each
                            // engineering item, so every item's type "6" reports index arrPdfPath
                            // from the start. IsLastQtExcel gets no special handling at this
                            // level.
                            foreach (PrintReport iSurf in bdSurfDwgcs)
                            {
                                if (isPrintReport(iSurf.PDFName))
                                {
                                    switch (iSurf.ReportGuid)
                                    {
                                        // Type "4" reports are written into chap1L by FillChapter,
                                        // so they become part of this item's chapter, which is
                                        // added to the document further down.
                                        case "4":
                                            if (!iSurf.IsPrint) continue;
                                            bdPDF.ShowNonDefault = FillChapter(dwgcJob.ItemData, chap1L, iSurf,
                                            pdfEvent);
                                            break;
                                        case "6":
                                            if (arrPdfPath != null)
                                            {
                                                if (arrPdfPath.Length == 1)
                                                {
                                                    if (iSurf.IsAdd)
                                                    {
                                                        if (!string.IsNullOrEmpty(firstPdfPath))
                                                        {
                                                            pdfEvent.AddPageRange(listZhengtiFengmian,
                                                                pdfEvent.Writer.PageNumber, false);
                                                            pdfEvent.AppendPdfWithChapter(firstPdfPath, iSurf.ReportChapter);
                                                            pdfEvent.AddPageRange(listZhengtiFengmian,
                                                                pdfEvent.Writer.PageNumber, true);
                                                        }
                                                    }
                                                }
                                                else if (iSurf.IsAdd && pageNum < arrPdfPath.Length)
                                                {
                                                    if (!string.IsNullOrEmpty(arrPdfPath[pageNum]))
                                                    {
                                                        pdfEvent.AddPageRange(listZhengtiFengmian,
                                                            pdfEvent.Writer.PageNumber, false);
                                                        pdfEvent.AppendPdfWithChapter(arrPdfPath[pageNum], iSurf.ReportChapter);
                                                        pdfEvent.AddPageRange(listZhengtiFengmian,
                                                            pdfEvent.Writer.PageNumber, true);
                                                    }
                                                }

                                                pageNum++;
                                            }

                                            // A full garbage collection runs after every type "6"
                                            // item, including when arrPdfPath is null.
                                            GC.Collect();
                                            break;
                                    }

                                    if (bdPDF.ShowNonDefault == false)
                                    {
                                        logger.WriteLog("写入报告出错，报告章节为:" + iSurf.ReportChapter);
                                        break;
                                    }
                                }
                            }

                        }
                        else if (dwgcJob.ItemData.Lb == 3)
                        {
                            // Lb 3 items have no empty-list check and no InitialDwgc call. An item
                            // with any other Lb writes no reports but still goes through the
                            // chapter handling below.
                            dataModel = dwgcJob.ItemData;

                            int pageNum = 0;
                            // The cache field is named TypeTwoFilter but holds MatchesTypeThree.
                            // dwgcJob is created anew for each item, so this cache lasts for one
                            // item only.
                            foreach (PrintReport iSurf in listWord.FindAll(dwgcJob.TypeTwoFilter ?? (dwgcJob.TypeTwoFilter = new Predicate<PrintReport>(dwgcJob.MatchesTypeThree))))
                            { 
                                if (isPrintReport(iSurf.PDFName))
                                {
                                    switch (iSurf.ReportGuid)
                                    {
                                        case "4":
                                            if (!iSurf.IsPrint) continue;
                                            bdPDF.ShowNonDefault = WriteReportChapter(dwgcJob.ItemData, chap1L,
                                                iSurf, pdfEvent);
                                            break;
                                        case CreatePdfConstant.ZHQD:
                                            if (iSurf.IsZHQDFX && !needZhdjfx)
                                            {
                                                continue;
                                            }
                                            if (!iSurf.IsPrint)
                                            {
                                                continue;
                                            }
                                            // RenderChapter receives chap1L by ref, so the chapter
                                            // added to the document below is whatever reference it
                                            // leaves in chap1L.
                                            bdPDF.ShowNonDefault = RenderChapter(
                                                dwgcJob.ItemData,
                                                ref chap1L, iSurf, pdfEvent);
                                            break;
                                        case "6":
                                            if (arrPdfPath != null)
                                            {
                                                if (arrPdfPath.Length == 1)
                                                {
                                                    if (iSurf.IsAdd)
                                                    {
                                                        if (!string.IsNullOrEmpty(firstPdfPath))
                                                        {
                                                            pdfEvent.AddPageRange(listZhengtiFengmian,
                                                                pdfEvent.Writer.PageNumber, false);
                                                            pdfEvent.AppendPdfWithChapter(firstPdfPath, iSurf.ReportChapter);
                                                            pdfEvent.AddPageRange(listZhengtiFengmian,
                                                                pdfEvent.Writer.PageNumber, true);
                                                        }
                                                    }
                                                }
                                                else if (iSurf.IsAdd && pageNum < arrPdfPath.Length)
                                                {
                                                    if (!string.IsNullOrEmpty(arrPdfPath[pageNum]))
                                                    {
                                                        pdfEvent.AddPageRange(listZhengtiFengmian,
                                                            pdfEvent.Writer.PageNumber, false);
                                                        pdfEvent.AppendPdfWithChapter(arrPdfPath[pageNum], iSurf.ReportChapter);
                                                        pdfEvent.AddPageRange(listZhengtiFengmian,
                                                            pdfEvent.Writer.PageNumber, true);
                                                    }
                                                }

                                                pageNum++;
                                            }

                                            GC.Collect();
                                            break;
                                    }

                                    if (bdPDF.ShowNonDefault == false)
                                    {
                                        logger.WriteLog("写入报告出错，报告章节为:" + iSurf.ReportChapter);
                                        break;
                                    }
                                }
                            }
                        }

                        // A failure in this item's reports stops the engineering loop before its
                        // chapter is added. The trailing pass below still runs.
                        if (bdPDF.ShowNonDefault == false) break;

                        // With per-item data loading, DeleteData releases this item's data once
                        // its reports are done.
                        if (bdPDF.Filters.KeywordScope.ReportData.isByDwgc)
                        {
                            DataOperate.DeleteData(dwgcJob.ItemData);
                        }
                        // The chapter is added unless RemoveDwgcChapter is set. Even then it is
                        // added only when IsInitialQdDeRcj is on or the file type differs from one
                        // looked-up value.
                        if (!bdCreateCur.RemoveDwgcChapter)
                        {
                            if (bdCreateCur.IsInitialQdDeRcj || bdPDF.Filters.KeywordScope.FileType != StringLookup.DecryptPayloadText(11564))
                            {
                                pdfEvent.PdfDocument.Add(chap1L);
                            }
                        }
                        // FlushContent on the chapter, Flush(true) on the writer's output stream
                        // and a forced collection run after every engineering item that reaches
                        // this point, whether or not its chapter was added.
                        chap1L.FlushContent();
                        pdfEvent.OutputStream.Flush(true);
                        GC.Collect();
                    }

                    // Trailing pass: qtwdCount restarts at 0 and counts every type "6" item in
                    // bdSurfExcl, this time without the isPrintReport check, but only items
                    // flagged IsLastQtExcel are appended. Type "7" items are written here, after
                    // all engineering items.
                    qtwdCount = 0;
                    foreach (PrintReport iSurf in bdSurfExcl)
                    {
                        switch (iSurf.ReportGuid)
                        {
                            case "6":
                                // A null arrPdfPath only leaves the switch; the loop still reaches
                                // the flag check.
                                if (arrPdfPath == null) break;
                                if (iSurf.IsLastQtExcel && iSurf.IsAdd && qtwdCount < arrPdfPath.Length &&
                                    !string.IsNullOrEmpty(arrPdfPath[qtwdCount]))
                                {
                                    pdfEvent.AddPageRange(listZhengtiFengmian, pdfEvent.Writer.PageNumber,
                                        false);
                                    // The caller's file at the same index the project pass
                                    // reserved is appended under the item's chapter name, inside
                                    // its own page bracket.
                                    pdfEvent.AppendPdfWithChapter(arrPdfPath[qtwdCount], iSurf.ReportChapter);
                                    pdfEvent.AddPageRange(listZhengtiFengmian, pdfEvent.Writer.PageNumber,
                                        true);
                                }

                                qtwdCount++;
                                break;
                            case "7":
                                if (!iSurf.IsPrint) break;
                                bdPDF.ShowNonDefault = BuildChapter(bdPDF.Filters.KeywordScope.ReportData, iSurf, pdfEvent);
                                break;
                        }
                        if (!bdPDF.ShowNonDefault) break;
                    }

                    // The temporary document is closed before CopyPdfWithoutBlankPages reads it.
                    // That call receives tempPdfPath, outPath, outTxt and the collected page list.
                    pdfEvent.CloseDocument();
                    //整合文件
                    pdfEvent.CopyPdfWithoutBlankPages(tempPdfPath, outPath, outTxt, listZhengtiFengmian);
                    // Extraction folders are deleted one at a time. A failure on one folder is
                    // logged, and the remaining folders are still attempted.
                    foreach (string deletePath in deleteLs)
                    {
                        try
                        {
                            if (Directory.Exists(deletePath))
                            {
                                Directory.Delete(deletePath, true);
                            }
                        }
                        catch (Exception deleteEx)
                        {
                            logger.WriteLog(StringLookup.DecryptPayloadText(11602) + deleteEx.Message);
                        }
                    }
                    deleteLs.Clear();

                    // Returns the flag as the last chapter writer left it, or true when none ran.
                    return bdPDF.ShowNonDefault;

                }
                else
                {
                    // Per-report branch. IncludeItems plays the role ShowNonDefault plays above: a
                    // false result stops the running loop and is returned.
                    IncludedItemScope fbfxPdf = new IncludedItemScope();
                    fbfxPdf.VersionScope = operation;
                    fbfxPdf.IncludeItems = true;

                    //定义文件输出目录（Temp文件）
                    if (!Directory.Exists(outPath + StringLookup.DecryptPayloadText(11646) + bdSurfCur.PdfPath))
                    {
                        // The folder is outPath, a looked-up separator and the entry's PdfPath
                        // joined as plain strings. Here outPath is a path prefix, not the PDF file
                        // path used by the other branch, and every file below is written under
                        // this folder.
                        Directory.CreateDirectory(outPath + StringLookup.DecryptPayloadText(11646) + bdSurfCur.PdfPath);
                    }

                    // The whole PDF is optional. zhengtiPdfPageEvent stays null when
                    // CreateZhengtiPdf is off, and each use below is guarded by that flag.
                    PdfReportWriter zhengtiPdfPageEvent = null;
                    if (bdSurfCur.CreateZhengtiPdf)
                    {
                        zhengtiPdfPageEvent = new PdfReportWriter(
                            outPath + StringLookup.DecryptPayloadText(11646) + bdSurfCur.PdfPath + bdSurfCur.ZhengtiPdfName,
                            PageSize.A4, 36f, 36f, 36f, 36f, logger);
                        if (zhengtiPdfPageEvent.Writer == null)
                        {
                            logger.WriteLog(StringLookup.DecryptPayloadText(362));
                            return false;
                        }
                        if (!string.IsNullOrEmpty(bdSurfCur.WaterMark))
                        {
                            zhengtiPdfPageEvent.AddImagePage(Path.Combine(path, bdSurfCur.WaterMark),
                                bdSurfCur.ShowPageNum);
                        }

                        if (!zhengtiPdfPageEvent.OpenDocument())
                        {
                            logger.WriteLog("创建PDF文件失败");
                            return false;
                        }
                    }

                    // headIndex is the file-name prefix for project-level reports. It is rebuilt
                    // for every engineering and sub item below, and the manifest rebuilds the same
                    // prefixes to locate these files again.
                    string headIndex = StringLookup.DecryptPayloadText(11652);
                    // Project-level reports are those accepted by IsVisibleReportAlt; the delegate
                    // is cached on the request's ReportFilter field.
                    foreach (PrintReport iSurf in listWord.FindAll(fbfxPdf.VersionScope.KeywordScope.ReportFilter ?? (fbfxPdf.VersionScope.KeywordScope.ReportFilter = new Predicate<PrintReport>(fbfxPdf.VersionScope.KeywordScope.IsVisibleReportAlt))))
                    {
                        switch (iSurf.ReportGuid)
                        {
                            case "1":
                                // The instructions PDF is appended to the whole PDF whenever IsAdd
                                // is set, before the empty-path check. Its own file is created
                                // only when smPdfPath is non-empty, and the manifest lists it
                                // under the same condition.
                                if (bdSurfCur.CreateZhengtiPdf && iSurf.IsAdd)
                                {
                                    zhengtiPdfPageEvent.AppendPdfWithChapter(smPdfPath, iSurf.ReportChapter);
                                }
                                if (string.IsNullOrEmpty(smPdfPath)) break;
                                //生成文件单项报告
                                PdfReportWriter singlePdfPageEvent = new PdfReportWriter(outPath + StringLookup.DecryptPayloadText(11646) + bdSurfCur.PdfPath + headIndex + iSurf.Name + iSurf.Ext, PageSize.A4, 36f, 36f, 36f, 36f, logger);
                                if (singlePdfPageEvent.Writer == null)
                                {
                                    logger.WriteLog(StringLookup.DecryptPayloadText(362));
                                    return false;
                                }
                                if (!string.IsNullOrEmpty(bdSurfCur.WaterMark))
                                {
                                    singlePdfPageEvent.AddImagePage(Path.Combine(path, bdSurfCur.WaterMark),
                                        bdSurfCur.ShowPageNum);
                                }

                                if (!singlePdfPageEvent.OpenDocument())
                                {
                                    logger.WriteLog("创建PDF文件失败");
                                    return false;
                                }

                                //添加文件

                                if (iSurf.IsAdd)
                                {
                                    singlePdfPageEvent.AppendPdfWithChapter(smPdfPath, iSurf.ReportChapter);
                                }

                                singlePdfPageEvent.CloseDocument();
                                break;
                            // Type "3" is written twice: into the whole PDF when enabled, and into
                            // its own file. IncludeItems keeps only the result of the last call,
                            // so the single-file result decides whether the loop continues.
                            case "3":
                                //生成总体工程的word
                                if (bdSurfCur.CreateZhengtiPdf && iSurf.IsPrint)
                                {
                                    fbfxPdf.IncludeItems = FillReportChapter(fbfxPdf.VersionScope.KeywordScope.ReportData,
                                        iSurf, zhengtiPdfPageEvent);
                                }

                                PdfReportWriter singlePdfPageEvent1 = new PdfReportWriter(outPath + StringLookup.DecryptPayloadText(11646) + bdSurfCur.PdfPath + headIndex + iSurf.Name + iSurf.Ext, PageSize.A4, 36f, 36f, 36f, 36f, logger);
                                if (singlePdfPageEvent1.Writer == null)
                                {
                                    logger.WriteLog(StringLookup.DecryptPayloadText(362));
                                    return false;
                                }
                                if (!string.IsNullOrEmpty(bdSurfCur.WaterMark))
                                {
                                    singlePdfPageEvent1.AddImagePage(Path.Combine(path, bdSurfCur.WaterMark),
                                        bdSurfCur.ShowPageNum);
                                }

                                if (!singlePdfPageEvent1.OpenDocument())
                                {
                                    logger.WriteLog("创建PDF文件失败");
                                    return false;
                                }

                                if (iSurf.IsPrint)
                                {
                                    fbfxPdf.IncludeItems = FillReportChapter(fbfxPdf.VersionScope.KeywordScope.ReportData, iSurf,
                                        singlePdfPageEvent1);
                                }

                                singlePdfPageEvent1.CloseDocument();
                                break;
                            // Type "4" follows the same two-target pattern through BuildChapter.
                            case "4":
                                if (bdSurfCur.CreateZhengtiPdf && iSurf.IsPrint)
                                {
                                    fbfxPdf.IncludeItems = BuildChapter(fbfxPdf.VersionScope.KeywordScope.ReportData,
                                        iSurf, zhengtiPdfPageEvent);
                                }

                                PdfReportWriter singlePdfPageEvent3 = new PdfReportWriter(outPath + StringLookup.DecryptPayloadText(11646) + bdSurfCur.PdfPath + headIndex + iSurf.Name + iSurf.Ext, PageSize.A4, 36f, 36f, 36f, 36f, logger);
                                if (singlePdfPageEvent3.Writer == null)
                                {
                                    logger.WriteLog(StringLookup.DecryptPayloadText(362));
                                    return false;
                                }
                                if (!string.IsNullOrEmpty(bdSurfCur.WaterMark))
                                {
                                    singlePdfPageEvent3.AddImagePage(Path.Combine(path, bdSurfCur.WaterMark),
                                        bdSurfCur.ShowPageNum);
                                }

                                if (!singlePdfPageEvent3.OpenDocument())
                                {
                                    logger.WriteLog("创建PDF文件失败");
                                    return false;
                                }

                                if (iSurf.IsPrint)
                                {
                                    fbfxPdf.IncludeItems = BuildChapter(fbfxPdf.VersionScope.KeywordScope.ReportData, iSurf,
                                        singlePdfPageEvent3);
                                }

                                singlePdfPageEvent3.CloseDocument();
                                break;
                        }
                        // A failure stops the project-level loop. The per-item loop below is not
                        // guarded by the flag.
                        if (!fbfxPdf.IncludeItems) break;
                    }

                    // With per-item loading, once the project reports are done the project-level
                    // lists are cleared. The children and resource lists of each Fbfx and Csxm row
                    // are emptied before the lists that hold those rows.
                    if (fbfxPdf.VersionScope.KeywordScope.ReportData.isByDwgc)
                    {
                        foreach (QingBiaoData fbfx in fbfxPdf.VersionScope.KeywordScope.ReportData.xmdw.ListFbfx)
                        {
                            fbfx.Children.Clear();
                            fbfx.ListRcj.Clear();
                        }
                        foreach (QingBiaoData csxm in fbfxPdf.VersionScope.KeywordScope.ReportData.xmdw.ListCsxm)
                        {
                            csxm.Children.Clear();
                            csxm.ListRcj.Clear();
                        }
                        fbfxPdf.VersionScope.KeywordScope.ReportData.xmdw.ListFbfx.Clear();
                        fbfxPdf.VersionScope.KeywordScope.ReportData.xmdw.ListCsxm.Clear();
                        fbfxPdf.VersionScope.KeywordScope.ReportData.xmdw.ListQtxm.Clear();
                        fbfxPdf.VersionScope.KeywordScope.ReportData.xmdw.ListQtxmEx.Clear();
                        fbfxPdf.VersionScope.KeywordScope.ReportData.xmdw.ListRcjhzMx.Clear();
                        fbfxPdf.VersionScope.KeywordScope.ReportData.xmdw.Children.Clear();
                    }

                    // dwgcIndex and xmIndex number engineering and sub items for file-name
                    // prefixes. dwgcCount is the number of level-two items and decides which
                    // prefix form sub items use.
                    int dwgcIndex = 0;
                    int xmIndex = 0;
                    int dwgcCount = fbfxPdf.VersionScope.KeywordScope.ReportData.gGcList.FindAll(PredicateCache.CachedDwgcFilter01 ?? (PredicateCache.CachedDwgcFilter01 = new Predicate<ReportData>(PredicateCache.Instance.IsGroupLevelTwo))).Count();
                    // Items are taken from gGcList in list order through IsIncludedItem, so a sub
                    // item uses the dwgcIndex of the last engineering item seen before it.
                    foreach (ReportData dwgcItem in fbfxPdf.VersionScope.KeywordScope.ReportData.gGcList.FindAll(fbfxPdf.ItemFilter ?? (fbfxPdf.ItemFilter = new Predicate<ReportData>(fbfxPdf.IsIncludedItem))))
                    {
                        DicTypeFilterScope itemScope = new DicTypeFilterScope();
                        itemScope.IncludedScope = fbfxPdf;
                        itemScope.ItemData = dwgcItem;
                        // rcjMap groups the resource rows of this item's Fbfx and Csxm rows (those
                        // IsDataKindTwo accepts) by RcjId. Union drops rows that QingBiaoData's
                        // equality treats as repeats.
                        Dictionary<string, List<QingBiaoData>> rcjMap = new Dictionary<string, List<QingBiaoData>>();
                        foreach (QingBiaoData qingBiao in itemScope.ItemData.ListFbfx.Union(itemScope.ItemData.ListCsxm).Where(PredicateCache.CachedDataFilter01 ?? (PredicateCache.CachedDataFilter01 = new Func<QingBiaoData, bool>(PredicateCache.Instance.IsDataKindTwo))))
                        {
                            foreach (QingBiaoData rcj in qingBiao.ListRcj)
                            {
                                if (!rcjMap.ContainsKey(rcj.RcjId))
                                {
                                    rcjMap.Add(rcj.RcjId, new List<QingBiaoData>());
                                }
                                rcjMap[rcj.RcjId].Add(rcj);
                            }
                        }
                        if (rcjMap.Count > 0)
                        {
                            // Each project summary row is set as ClRef on every grouped row with
                            // the same RcjId, and the key is then removed. Example: rows with ids
                            // A, A, B and summary rows A1, A2, C give both A rows A1 as ClRef; A2
                            // and C link nothing; B stays unlinked.
                            foreach (QingBiaoData rcjhz in fbfxPdf.VersionScope.KeywordScope.ReportData.xmdw.ListRcjhzMx)
                            {
                                if (rcjMap.ContainsKey(rcjhz.RcjId))
                                {
                                    foreach (QingBiaoData rcj in rcjMap[rcjhz.RcjId])
                                    {
                                        rcj.ClRef = rcjhz;
                                    }
                                    rcjMap.Remove(rcjhz.RcjId);
                                }
                            }
                        }
                        // With per-item loading, this item's lists are cleared after linking and
                        // before its reports are written.
                        if (fbfxPdf.VersionScope.KeywordScope.ReportData.isByDwgc)
                        {
                            foreach (QingBiaoData fbfx in itemScope.ItemData.ListFbfx)
                            {
                                fbfx.Children.Clear();
                                fbfx.ListRcj.Clear();
                            }
                            foreach (QingBiaoData csxm in itemScope.ItemData.ListCsxm)
                            {
                                csxm.Children.Clear();
                                csxm.ListRcj.Clear();
                            }
                            itemScope.ItemData.ListFbfx.Clear();
                            itemScope.ItemData.ListCsxm.Clear();
                            itemScope.ItemData.ListQtxm.Clear();
                            itemScope.ItemData.ListQtxmEx.Clear();
                            itemScope.ItemData.ListRcjhzMx.Clear();
                        }

                        // zhengtiChapter exists only when the whole PDF is enabled. It gathers
                        // this item's reports there and is added after them.
                        Chapter zhengtiChapter = null;
                        if (bdSurfCur.CreateZhengtiPdf)
                        {
                            zhengtiChapter = zhengtiPdfPageEvent.CreateChapter(itemScope.ItemData.Bh + " " + itemScope.ItemData.Mc + StringLookup.DecryptPayloadText(4150), true);
                        }
                        // An Lb 2 item raises dwgcIndex and resets xmIndex, so both count from 1.
                        // Example: the second engineering item gets the looked-up prefix, "2" and
                        // the suffix, and its sub items then count 1, 2, and so on.
                        if (itemScope.ItemData.Lb == 2)
                        {
                            dwgcIndex++;
                            xmIndex = 0;
                            headIndex = StringLookup.DecryptPayloadText(11662) + dwgcIndex + StringLookup.DecryptPayloadText(4150);
                            dataModel = itemScope.ItemData;
                            foreach (PrintReport iSurf in listWord.FindAll(itemScope.TypeTwoFilter ?? (itemScope.TypeTwoFilter = new Predicate<PrintReport>(itemScope.MatchesTypeTwoItem))))
                            {
                                switch (iSurf.ReportGuid)
                                {
                                    // Each type "4" report is written into zhengtiChapter of the
                                    // whole PDF and also into a new file with its own chapter.
                                    // That chapter must be added to the file's document before
                                    // CloseDocument.
                                    case "4":
                                        if (bdSurfCur.CreateZhengtiPdf && iSurf.IsPrint)
                                        {
                                            fbfxPdf.IncludeItems = WriteReportChapter(itemScope.ItemData, zhengtiChapter, iSurf, zhengtiPdfPageEvent);
                                        }
                                        PdfReportWriter itemPdfPageEvent = new PdfReportWriter(outPath + StringLookup.DecryptPayloadText(11646) + bdSurfCur.PdfPath + headIndex + iSurf.Name + iSurf.Ext, PageSize.A4, 36f, 36f, 36f, 36f, logger);
                                        if (itemPdfPageEvent.Writer == null)
                                        {
                                            logger.WriteLog(StringLookup.DecryptPayloadText(362));
                                            return false;
                                        }
                                        if (!string.IsNullOrEmpty(bdSurfCur.WaterMark))
                                        {
                                            itemPdfPageEvent.AddImagePage(Path.Combine(path, bdSurfCur.WaterMark), bdSurfCur.ShowPageNum);
                                        }
                                        if (!itemPdfPageEvent.OpenDocument())
                                        {
                                            logger.WriteLog("创建PDF文件失败");
                                            return false;
                                        }
                                        Chapter itemChapter = itemPdfPageEvent.CreateChapter(itemScope.ItemData.Bh + " " + itemScope.ItemData.Mc + StringLookup.DecryptPayloadText(4150), true);
                                        if (iSurf.IsPrint)
                                        {
                                            fbfxPdf.IncludeItems = WriteReportChapter(itemScope.ItemData, itemChapter, iSurf, itemPdfPageEvent);
                                        }
                                        itemPdfPageEvent.PdfDocument.Add(itemChapter);
                                        itemPdfPageEvent.CloseDocument();
                                        break;
                                    // ZHQD reports follow the same two-target pattern through
                                    // RenderChapter. It gets each chapter by ref, so the chapter
                                    // added afterwards is the reference it leaves.
                                    case CreatePdfConstant.ZHQD:
                                        if (bdSurfCur.CreateZhengtiPdf && iSurf.IsPrint)
                                        {
                                            fbfxPdf.IncludeItems = RenderChapter(itemScope.ItemData, ref zhengtiChapter, iSurf, zhengtiPdfPageEvent);
                                        }
                                        PdfReportWriter itemPdfPageEvent2 = new PdfReportWriter(outPath + StringLookup.DecryptPayloadText(11646) + bdSurfCur.PdfPath + headIndex + iSurf.Name + iSurf.Ext, PageSize.A4, 36f, 36f, 36f, 36f, logger);
                                        if (itemPdfPageEvent2.Writer == null)
                                        {
                                            logger.WriteLog(StringLookup.DecryptPayloadText(362));
                                            return false;
                                        }
                                        if (!string.IsNullOrEmpty(bdSurfCur.WaterMark))
                                        {
                                            itemPdfPageEvent2.AddImagePage(Path.Combine(path, bdSurfCur.WaterMark), bdSurfCur.ShowPageNum);
                                        }
                                        if (!itemPdfPageEvent2.OpenDocument())
                                        {
                                            logger.WriteLog("创建PDF文件失败");
                                            return false;
                                        }
                                        Chapter itemChapter2 = itemPdfPageEvent2.CreateChapter(itemScope.ItemData.Bh + " " + itemScope.ItemData.Mc + StringLookup.DecryptPayloadText(4150), true);
                                        if (iSurf.IsPrint)
                                        {
                                            fbfxPdf.IncludeItems = RenderChapter(itemScope.ItemData, ref itemChapter2, iSurf, itemPdfPageEvent2);
                                        }
                                        itemPdfPageEvent2.PdfDocument.Add(itemChapter2);
                                        itemPdfPageEvent2.CloseDocument();
                                        break;
                                }
                                if (!fbfxPdf.IncludeItems) break;
                            }
                        }
                        else if (itemScope.ItemData.Lb == 3)
                        {
                            // With no level-two items, the sub item prefix is prefix, xmIndex,
                            // suffix; otherwise it is prefix, dwgcIndex, separator, xmIndex,
                            // suffix. For example, the third sub item after engineering item 2
                            // gives prefix, "2", separator, "3", suffix. Without level-two items
                            // xmIndex is never reset, so it counts across the whole list.
                            xmIndex++;
                            if (dwgcCount == 0)
                            {
                                headIndex = StringLookup.DecryptPayloadText(11662) + xmIndex + StringLookup.DecryptPayloadText(4150);
                            }
                            else
                            {
                                headIndex = StringLookup.DecryptPayloadText(11662) + dwgcIndex + StringLookup.DecryptPayloadText(11672) + xmIndex + StringLookup.DecryptPayloadText(4150);
                            }
                            dataModel = itemScope.ItemData;
                            foreach (PrintReport iSurf in listWord.FindAll(itemScope.TypeThreeFilter ?? (itemScope.TypeThreeFilter = new Predicate<PrintReport>(itemScope.MatchesTypeThreeItem))))
                            {
                                switch (iSurf.ReportGuid)
                                {
                                    case "4":
                                        if (bdSurfCur.CreateZhengtiPdf && iSurf.IsPrint)
                                        {
                                            fbfxPdf.IncludeItems = WriteReportChapter(itemScope.ItemData, zhengtiChapter, iSurf, zhengtiPdfPageEvent);
                                        }
                                        PdfReportWriter itemPdfPageEvent3 = new PdfReportWriter(outPath + StringLookup.DecryptPayloadText(11646) + bdSurfCur.PdfPath + headIndex + iSurf.Name + iSurf.Ext, PageSize.A4, 36f, 36f, 36f, 36f, logger);
                                        if (itemPdfPageEvent3.Writer == null)
                                        {
                                            logger.WriteLog(StringLookup.DecryptPayloadText(362));
                                            return false;
                                        }
                                        if (!string.IsNullOrEmpty(bdSurfCur.WaterMark))
                                        {
                                            itemPdfPageEvent3.AddImagePage(Path.Combine(path, bdSurfCur.WaterMark), bdSurfCur.ShowPageNum);
                                        }
                                        if (!itemPdfPageEvent3.OpenDocument())
                                        {
                                            logger.WriteLog("创建PDF文件失败");
                                            return false;
                                        }
                                        // Sub item chapter titles read a looked-up DicData key
                                        // with the indexer. A missing key throws, and the run ends
                                        // in the catch.
                                        Chapter itemChapter3 = itemPdfPageEvent3.CreateChapter(itemScope.ItemData.DicData[StringLookup.DecryptPayloadText(11678)] + " " + itemScope.ItemData.Mc + StringLookup.DecryptPayloadText(4150), true);
                                        if (iSurf.IsPrint)
                                        {
                                            fbfxPdf.IncludeItems = WriteReportChapter(itemScope.ItemData, itemChapter3, iSurf, itemPdfPageEvent3);
                                        }
                                        itemPdfPageEvent3.PdfDocument.Add(itemChapter3);
                                        itemPdfPageEvent3.CloseDocument();
                                        break;
                                    case CreatePdfConstant.ZHQD:
                                        if (bdSurfCur.CreateZhengtiPdf && iSurf.IsPrint)
                                        {
                                            fbfxPdf.IncludeItems = RenderChapter(itemScope.ItemData, ref zhengtiChapter, iSurf, zhengtiPdfPageEvent);
                                        }
                                        PdfReportWriter itemPdfPageEvent4 = new PdfReportWriter(outPath + StringLookup.DecryptPayloadText(11646) + bdSurfCur.PdfPath + headIndex + iSurf.Name + iSurf.Ext, PageSize.A4, 36f, 36f, 36f, 36f, logger);
                                        // When IsPageNumber is set, a PdfPageHelper is attached as
                                        // the writer's page event before the document opens, so it
                                        // is already in place when pages are created.
                                        if (iSurf.IsPageNumber)
                                        {
                                            PdfPageHelper pageEvent = new PdfPageHelper();
                                            itemPdfPageEvent4.Writer.PageEvent = pageEvent;
                                        }
                                        if (itemPdfPageEvent4.Writer == null)
                                        {
                                            logger.WriteLog(StringLookup.DecryptPayloadText(362));
                                            return false;
                                        }
                                        if (!string.IsNullOrEmpty(bdSurfCur.WaterMark))
                                        {
                                            itemPdfPageEvent4.AddImagePage(Path.Combine(path, bdSurfCur.WaterMark), bdSurfCur.ShowPageNum);
                                        }
                                        if (!itemPdfPageEvent4.OpenDocument())
                                        {
                                            logger.WriteLog("创建PDF文件失败");
                                            return false;
                                        }
                                        Chapter itemChapter4 = itemPdfPageEvent4.CreateChapter(itemScope.ItemData.DicData[StringLookup.DecryptPayloadText(11678)] + " " + itemScope.ItemData.Mc + StringLookup.DecryptPayloadText(4150), true);
                                        if (iSurf.IsPrint)
                                        {
                                            fbfxPdf.IncludeItems = RenderChapter(itemScope.ItemData, ref itemChapter4, iSurf, itemPdfPageEvent4);
                                        }
                                        itemPdfPageEvent4.PdfDocument.Add(itemChapter4);
                                        itemPdfPageEvent4.CloseDocument();
                                        break;
                                }
                                if (!fbfxPdf.IncludeItems) break;
                            }
                        }

                        // A failed item stops the loop before its whole-PDF chapter is added.
                        if (!fbfxPdf.IncludeItems) break;
                        if (bdSurfCur.CreateZhengtiPdf)
                        {
                            zhengtiPdfPageEvent.PdfDocument.Add(zhengtiChapter);
                        }
                    }

                    // The whole PDF is closed once after the loop, whether the loop completed or
                    // stopped early.
                    if (bdSurfCur.CreateZhengtiPdf)
                    {
                        zhengtiPdfPageEvent.CloseDocument();
                    }

                    // The manifest is built only when CreateDataXml is set. It uses the same
                    // report lists and prefix rules as the writing loops, and its digests are
                    // computed from the files already on disk, so its names must stay in step with
                    // those loops.
                    if (bdCreateCur.CreateDataXml)
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration(StringLookup.DecryptPayloadText(11686), StringLookup.DecryptPayloadText(11306), null);
                        xmlDoc.AppendChild(xmldecl);

                        XmlElement Linelementroot = xmlDoc.CreateElement("", "项目配置文件", "");

                        // Splitting on '\\' assumes backslash separators. "D:\cfg\road.v1.xml"
                        // gives the file part "road.v1.xml", so dFileName[0] is "road" and the
                        // last part of the dot split of the full path is "xml". A path without any
                        // backslash is treated as a bare file name.
                        string[] strArrFileName = xmlPath.Split('\\');
                        string[] arrFileName = xmlPath.Split('.');
                        string[] dFileName = strArrFileName[strArrFileName.Length - 1].Split('.');

                        Linelementroot.SetAttribute(StringLookup.DecryptPayloadText(11716), fbfxPdf.VersionScope.KeywordScope.ReportData.Xmxx.Bh); //项目编码
                        Linelementroot.SetAttribute("name", fbfxPdf.VersionScope.KeywordScope.ReportData.Xmxx.Mc); //项目名称
                        Linelementroot.SetAttribute(StringLookup.DecryptPayloadText(11740),
                            dFileName[0]); //项目类型

                        Linelementroot.SetAttribute(StringLookup.DecryptPayloadText(11760),
                            StringLookup.DecryptPayloadText(11778) + arrFileName[arrFileName.Length - 1]);

                        Linelementroot.SetAttribute("xmlType",
                            bdSurfCur.XmlPath); //XML类型

                        // xmlSignature holds the GetMD5HashFromFile result for the project XML
                        // file.
                        Linelementroot.SetAttribute("xmlSignature",
                            GetMD5HashFromFile(xmlPath)); //XML签名

                        xmlDoc.AppendChild(Linelementroot);

                        // SelectSingleNode returns the root element just appended, so rootnode and
                        // Linelementroot are the same node.
                        XmlNode rootnode = xmlDoc.SelectSingleNode("项目配置文件");

                        XmlElement sectionsNode = xmlDoc.CreateElement("项目级文档");

                        // Starts from the same looked-up text as the initial headIndex, so
                        // project-level paths match the file names written above.
                        string zhengtiFengmian = StringLookup.DecryptPayloadText(11652);
                        //生成单项报告XML
                        foreach (PrintReport iSurf in listWord.FindAll(PredicateCache.CachedPrintFilter02 ?? (PredicateCache.CachedPrintFilter02 = new Predicate<PrintReport>(PredicateCache.Instance.IsTypeOneReport))))
                        {
                            // Type "1" entries are listed only when smPdfPath is set, matching the
                            // condition used when writing. Every other report accepted by
                            // IsTypeOneReport is listed unconditionally.
                            if (iSurf.ReportGuid == "1")
                            {
                                if (!string.IsNullOrEmpty(smPdfPath))
                                {
                                    XmlElement sectioNode1L = xmlDoc.CreateElement("报告书");
                                    // uuid is the configured FileID for one looked-up file type.
                                    // For any other type it is a new GUID that differs on each
                                    // run.
                                    sectioNode1L.SetAttribute("uuid", fbfxPdf.VersionScope.KeywordScope.FileType == StringLookup.DecryptPayloadText(11878) ? iSurf.FileID : Guid.NewGuid().ToString());
                                    sectioNode1L.SetAttribute("name", iSurf.Name);
                                    sectioNode1L.SetAttribute("ext", iSurf.Ext);
                                    // path is relative to the output folder. message-digest hashes
                                    // the file at the full path built from outPath, so the file
                                    // written earlier must exist.
                                    sectioNode1L.SetAttribute("path",
                                        bdSurfCur.PdfPath + zhengtiFengmian + iSurf.Name + iSurf.Ext);
                                    //生成消息摘要
                                    sectioNode1L.SetAttribute("message-digest",
                                        GetMD5HashFromFile(outPath + StringLookup.DecryptPayloadText(11646) + bdSurfCur.PdfPath +
                                                           zhengtiFengmian + iSurf.Name + iSurf.Ext)); //消息摘要
                                    sectioNode1L.SetAttribute("signature", iSurf.Signature); //数字签名
                                    sectioNode1L.SetAttribute(StringLookup.DecryptPayloadText(11942), iSurf.Type);
                                    sectionsNode.AppendChild(sectioNode1L);
                                }
                            }
                            else
                            {
                                XmlElement sectioNode1L = xmlDoc.CreateElement("报告书");
                                sectioNode1L.SetAttribute("uuid", fbfxPdf.VersionScope.KeywordScope.FileType == StringLookup.DecryptPayloadText(11878) ? iSurf.FileID : Guid.NewGuid().ToString());
                                sectioNode1L.SetAttribute("name", iSurf.Name);
                                sectioNode1L.SetAttribute("ext", iSurf.Ext);
                                sectioNode1L.SetAttribute("path",
                                    bdSurfCur.PdfPath + zhengtiFengmian + iSurf.Name + iSurf.Ext);
                                //生成消息摘要
                                sectioNode1L.SetAttribute("message-digest",
                                    GetMD5HashFromFile(outPath + StringLookup.DecryptPayloadText(11646) + bdSurfCur.PdfPath +
                                                       zhengtiFengmian + iSurf.Name + iSurf.Ext));
                                sectioNode1L.SetAttribute("signature", iSurf.Signature); //数字签名
                                sectioNode1L.SetAttribute(StringLookup.DecryptPayloadText(11942), iSurf.Type);
                                sectionsNode.AppendChild(sectioNode1L);
                            }
                        }

                        rootnode.AppendChild(sectionsNode);

                        //生成工程级文档
                        dwgcIndex = 1;
                        // dwgcIndex restarts at 1 because the writing loop incremented it before
                        // use, so the first engineering item there was also numbered 1.
                        // Engineering items here come from IsGroupLevelTwoAlt.
                        foreach (ReportData dwgc in fbfxPdf.VersionScope.KeywordScope.ReportData.gGcList.FindAll(PredicateCache.CachedDwgcFilter04 ?? (PredicateCache.CachedDwgcFilter04 = new Predicate<ReportData>(PredicateCache.Instance.IsGroupLevelTwoAlt))))
                        {
                            // Rebuilds the engineering prefix exactly as headIndex was built for
                            // Lb 2 items when their files were written.
                            zhengtiFengmian = StringLookup.DecryptPayloadText(11662) + dwgcIndex + StringLookup.DecryptPayloadText(4150);
                            XmlElement dwgcElement = xmlDoc.CreateElement("工程级文档");
                            dwgcElement.SetAttribute(StringLookup.DecryptPayloadText(11974), dwgc.Bh);
                            dwgcElement.SetAttribute("name", dwgc.Mc);
                            XmlElement sectionsNode1 = xmlDoc.CreateElement("项目级文档");
                            foreach (PrintReport iSurf in listWord.FindAll(PredicateCache.CachedPrintFilter03 ?? (PredicateCache.CachedPrintFilter03 = new Predicate<PrintReport>(PredicateCache.Instance.IsTypeTwoReport))))
                            {
                                XmlElement sectioNode1L = xmlDoc.CreateElement("报告书");
                                sectioNode1L.SetAttribute("uuid", fbfxPdf.VersionScope.KeywordScope.FileType == StringLookup.DecryptPayloadText(11878) ? iSurf.FileID : Guid.NewGuid().ToString());
                                sectioNode1L.SetAttribute("name", iSurf.Name);
                                sectioNode1L.SetAttribute("ext", iSurf.Ext);
                                sectioNode1L.SetAttribute("path",
                                    bdSurfCur.PdfPath + zhengtiFengmian + iSurf.Name + iSurf.Ext);
                                //生成消息摘要
                                sectioNode1L.SetAttribute("message-digest",
                                    GetMD5HashFromFile(outPath + StringLookup.DecryptPayloadText(11646) + bdSurfCur.PdfPath +
                                                       zhengtiFengmian + iSurf.Name + iSurf.Ext)); //消息摘要
                                sectioNode1L.SetAttribute("signature", iSurf.Signature); //数字签名
                                sectioNode1L.SetAttribute(StringLookup.DecryptPayloadText(11942), iSurf.Type); //类型
                                sectionsNode1.AppendChild(sectioNode1L);
                            }

                            dwgcElement.AppendChild(sectionsNode1);
                            //子项
                            xmIndex = 1;
                            // Sub items are taken from dwgc.Children with xmIndex counting from 1.
                            // This yields the prefix, index, separator, index, suffix form used
                            // when level-two items exist.
                            foreach (ReportData iItem in dwgc.Children)
                            {
                                zhengtiFengmian = StringLookup.DecryptPayloadText(11662) + dwgcIndex + StringLookup.DecryptPayloadText(11672) + xmIndex + StringLookup.DecryptPayloadText(4150);
                                XmlElement temp = xmlDoc.CreateElement("子项文档");
                                temp.SetAttribute(StringLookup.DecryptPayloadText(12006), iItem.Bh); //子项id
                                temp.SetAttribute("name", iItem.Mc);
                                sectionsNode1 = xmlDoc.CreateElement("项目级文档");
                                foreach (PrintReport iSurf in listWord.FindAll(PredicateCache.CachedPrintFilter04 ?? (PredicateCache.CachedPrintFilter04 = new Predicate<PrintReport>(PredicateCache.Instance.IsTypeThreeReport))))
                                {
                                    XmlElement sectioNode1L = xmlDoc.CreateElement("报告书");
                                    sectioNode1L.SetAttribute("uuid", fbfxPdf.VersionScope.KeywordScope.FileType == StringLookup.DecryptPayloadText(11878) ? iSurf.FileID : Guid.NewGuid().ToString());
                                    sectioNode1L.SetAttribute("name", iSurf.Name);
                                    sectioNode1L.SetAttribute("ext", iSurf.Ext);
                                    sectioNode1L.SetAttribute("path",
                                        bdSurfCur.PdfPath + zhengtiFengmian + iSurf.Name + iSurf.Ext);
                                    //生成消息摘要
                                    sectioNode1L.SetAttribute("message-digest",
                                        GetMD5HashFromFile(outPath +
                                                           StringLookup.DecryptPayloadText(11646) + bdSurfCur.PdfPath +
                                                           zhengtiFengmian + iSurf.Name + iSurf.Ext)); //消息摘要
                                    sectioNode1L.SetAttribute("signature", iSurf.Signature); //数字签名
                                    sectioNode1L.SetAttribute(StringLookup.DecryptPayloadText(11942), iSurf.Type); //类型
                                    sectionsNode1.AppendChild(sectioNode1L);
                                }

                                temp.AppendChild(sectionsNode1);
                                // Each sub item element holds its own report list and is nested
                                // inside its engineering element.
                                dwgcElement.AppendChild(temp);
                                xmIndex++;
                            }

                            rootnode.AppendChild(dwgcElement);

                            dwgcIndex++;

                        }

                        // With no level-two items, level-three items from IsGroupLevelThreeAlt are
                        // listed as engineering documents. dwgcIndex continues from the loop above
                        // and is 1 when that loop found nothing, which matches the prefix, index,
                        // suffix form used when writing.
                        if (dwgcCount == 0)
                        {
                            foreach (ReportData dwgc in fbfxPdf.VersionScope.KeywordScope.ReportData.gGcList.FindAll(PredicateCache.CachedDwgcFilter05 ?? (PredicateCache.CachedDwgcFilter05 = new Predicate<ReportData>(PredicateCache.Instance.IsGroupLevelThreeAlt))))
                            {
                                zhengtiFengmian = StringLookup.DecryptPayloadText(11662) + dwgcIndex + StringLookup.DecryptPayloadText(4150);
                                XmlElement dwgcElement = xmlDoc.CreateElement("工程级文档");
                                dwgcElement.SetAttribute(StringLookup.DecryptPayloadText(11974), dwgc.Bh);
                                dwgcElement.SetAttribute("name", dwgc.Mc);
                                XmlElement sectionsNode1 = xmlDoc.CreateElement("项目级文档");
                                foreach (PrintReport iSurf in listWord.FindAll(PredicateCache.CachedPrintFilter05 ?? (PredicateCache.CachedPrintFilter05 = new Predicate<PrintReport>(PredicateCache.Instance.IsTypeThreeReportAlt))))
                                {
                                    XmlElement sectioNode1L = xmlDoc.CreateElement("报告书");
                                    sectioNode1L.SetAttribute("uuid", fbfxPdf.VersionScope.KeywordScope.FileType == StringLookup.DecryptPayloadText(11878) ? iSurf.FileID : Guid.NewGuid().ToString());
                                    sectioNode1L.SetAttribute("name", iSurf.Name);
                                    sectioNode1L.SetAttribute("ext", iSurf.Ext);
                                    sectioNode1L.SetAttribute("path",
                                        bdSurfCur.PdfPath + zhengtiFengmian + iSurf.Name + iSurf.Ext);
                                    //生成消息摘要
                                    sectioNode1L.SetAttribute("message-digest",
                                        GetMD5HashFromFile(outPath + StringLookup.DecryptPayloadText(11646) + bdSurfCur.PdfPath +
                                                           zhengtiFengmian + iSurf.Name + iSurf.Ext)); //消息摘要
                                    sectioNode1L.SetAttribute("signature", iSurf.Signature); //数字签名
                                    sectioNode1L.SetAttribute(StringLookup.DecryptPayloadText(11942), iSurf.Type); //类型
                                    sectionsNode1.AppendChild(sectioNode1L);
                                }

                                dwgcElement.AppendChild(sectionsNode1);

                                rootnode.AppendChild(dwgcElement);

                                dwgcIndex++;

                            }
                        }

                        // The manifest is saved at outPath plus a looked-up suffix, next to the
                        // generated folder.
                        xmlDoc.Save(outPath + StringLookup.DecryptPayloadText(12018));
                    }

                    // Returns the last chapter-writer result of this branch, or true when none
                    // ran.
                    return fbfxPdf.IncludeItems;
                }
            }
            catch (Exception ex)
            {
                // Any exception from any step above is logged with a fixed message and then the
                // exception itself, and the method returns false. Files already written stay on
                // disk.
                logger.WriteLog("执行报告生成失败，请联系管理人员。");
                logger.WriteLog(ex);
                return false;
            }
        }
    }

}
