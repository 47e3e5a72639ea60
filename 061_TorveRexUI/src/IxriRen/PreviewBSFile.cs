/*
 * Specializes the bid-document preview: it picks which project file rows go into a merged preview
 * PDF and how that PDF is produced. TBFileNodeFilter decides for each row whether it is left out.
 * ViewBSFile calls the filter for every row of the project file list while building an XML
 * manifest of PDF paths. It then hands the manifest to one of several MergePdfFiles methods,
 * chosen by region, open type and signature settings, and copies the result from the temp path to
 * the save path. The outcome goes back through retViewBs: index 1 holds a notice text, and index 0
 * holds the merged file path, which is set only on success.
 */
using CefSharp;
using CefSharp.WinForms;
using DSkin;
using DSkin.Controls;
using NorvoBex;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using static TorveRex.Bizlogic.@global.BiaoShuManage;
using TorveRex.UI.GenBiaoShu;
using AlvorioWinLib.Common;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net.Http;
using System.Windows.Forms;

namespace TorveRex.UI.IxriRen
{
    using ComFunction = TorveRex.Bizlogic.ComFunction;

    [TBUI("-206", true)]
    public class PreviewBSFile : TorveRex.UI.GenBiaoShu.PreviewBSFile
    {
        public PreviewBSFile() : base()
        {
        }

        /// <summary>
        /// Returns true when the row must be left out of the preview, because ViewBSFile includes
        /// only rows for which this is false. The first two checks depend on the generation mode
        /// and spare rows whose DisplayType is "-1"; the last two apply in any mode. Example: a row
        /// with DisplayType "5" and FileLX "3" is skipped in FromFile mode, but in Normal mode it
        /// falls through to false and is included.
        /// </summary>
        public override bool TBFileNodeFilter(GenType genType, DataRowView drv)
        {
            if (genType == GenType.FromFile && drv["DisplayType"].ToString() != "-1" && drv["FileLX"].ToString() != "9" && !(drv["FileLX"].ToString() == "7"))
            {
                return true;
            }

            if (genType == GenType.Normal)
            {
                if (drv["DisplayType"].ToString() != "-1" && (drv["FileLX"].ToString() == "9" || drv["FileLX"].ToString() == "7"))
                {
                    return true;
                }
            }

            // Checked after the mode-specific rules, so this pair is excluded in every mode.
            if (drv["DisplayType"].ToString() == "31" && drv["FileLX"].ToString() == "66")
            {
                return true;
            }

            if (drv["DisplayType"].ToString() == "-210" || drv["DisplayType"].ToString() == "-109")
                return true;

            return false;
        }

        protected override void ViewBSFile()
        {
            // Locking on the instance serializes preview runs on the same object, so two runs
            // never build the manifest or write the same temp file at once.
            lock (this)
            {
                DataView dv = TBContext.ProjectFileInfo.GetListData(false);
                // If either check fails, the run ends before the progress bar or any file work
                // starts.
                if (!Check1(dv))
                {
                    return;
                }

                if (!Check2(dv))
                {
                    return;
                }

                string fileName = "投标文件(预览).pdf";

                TBContext.FireInitProcessBar("准备预览标书"
                    , 0
                    , 100
                    , ProcessEventArgs.SowType.Horizontal);

                TBContext.FireDoProcess("下载扫描件...", 10);
                string scanFile = "";
                // The scan-file PDF is made only when IsZhuTi is false; otherwise scanFile stays
                // empty and the scan entry at the end is skipped.
                if (!JSExtensions.IsZhuTi(TBContext))
                {
                    scanFile = GenScanFilePDF();
                }

                TBContext.FireDoProcess("自动生成标书文件目录...", 40);

                //生成目录
                string directoryFile = GenDirectoryPDFFile(dv, FileTypeForPrint);

                TBContext.FireDoProcess("文件转换准备中...", 60);

                // The manifest is an XML string of file elements; the id, bname and path text go
                // through ReplaceZhunYiFileName where the code applies it, and the directory PDF,
                // when it exists, comes first with id 0.
                string xml = "<files>";
                if (File.Exists(directoryFile))
                {
                    xml += "<file id='" + 0.ToString() + "' bname='目录'>" + ComFunction.ReplaceZhunYiFileName(directoryFile) + "</file>";
                }

                // Holds the RealName values already added, so repeats across rows can be detected.
                ArrayList array = new ArrayList();
                int i = 0;
                for (i = 0; i < dv.Count; i++)
                {
                    if (!TBFileNodeFilter(FileTypeForPrint, dv[i]))
                    {
                        if (dv[i]["DisplayType"].ToString() == "31" && dv[i]["FileLX"].ToString() == "66")
                        {
                            if (TBContext.ProjectFileInfo.GetFileTagByFileLx(TBContext.ProjectFileInfo.GetFileLX(dv[i]["FileName"].ToString(), dv[i]["FileCatalog"].ToString(), 0)) == "ofd")
                            {
                                continue;
                            }
                        }

                        // When a RealName repeats, the PDF at that name's temp path is moved to a
                        // free name and every occurrence of the old path in the manifest is
                        // rewritten, so the earlier entry refers to the moved file.
                        if (array.Contains(dv[i]["RealName"].ToString()))
                        {
                            string ms = TBContext.TemplateTmpPath + dv[i]["RealName"].ToString() + ".pdf";
                            string availableFileName = FileOpi.GetAvailableFileName(ms);
                            File.Move(ms, availableFileName);
                            xml = xml.Replace(ms, availableFileName);
                        }

                        if (TBContext.ProjectFileInfo.GetTechMakeType(dv[i]["DisplayType"].ToString()) == TBContext.TechMakeType.NoSetConfigAndIsSealById)
                        {
                            // For this make type, one row expands into one entry per matching tree
                            // leaf: depth-2 nodes are used, or depth-1 nodes when there are none,
                            // and for each node the TechTreeList1 rows with NodeType "1" are added
                            // in query order.
                            DataView dr1 = TBContext.ProjectFileInfo.ExecuteDataView("select *,(select FileType from TechPDFFile where FileName=TechTreeList.FileName) as RealType from TechTreeList  order by ID");

                            dr1.RowFilter = "NodeDepth=2";

                            if (dr1.Count == 0)
                                dr1.RowFilter = "NodeDepth=1";

                            foreach (DataRowView drv in dr1)
                            {
                                foreach (DataRowView drv1 in TBContext.ProjectFileInfo.ExecuteDataView(
                                "select * from TechTreeList1 where TreeName=@TreeName"
                                , new { TreeName = drv["NodeName"].ToString() }))
                                {
                                    if (drv1["NodeType"].ToString() == "1")
                                    {
                                        string DrvFile = "";
                                        DrvFile = TBContext.ProjectFileInfo.GetTechPDFFile(drv1["FileName"].ToString());

                                        // All entries from one row share id i; the bname joins
                                        // RealName, TreeName and PFDInTree with hyphens, then
                                        // drops every "|".
                                        xml += "<file id='" + i.ToString() + "' bname='"
                                        + ComFunction.ReplaceZhunYiFileName(dv[i]["RealName"]?.ToString() + "-" + drv1["TreeName"]?.ToString() + "-" + drv1["PFDInTree"]?.ToString()).Replace("|", "") + "'>" + ComFunction.ReplaceZhunYiFileName(DrvFile) + "</file>";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Otherwise the row adds exactly one entry, pointing at the path
                            // GetPDFFile returns for its name and catalog.
                            string hasTechMoban = TBContext.ProjectFileInfo.GetPDFFile(dv[i]["RealName"].ToString(), dv[i]["FileCatalog"].ToString(), true);

                            xml += "<file id='" + i.ToString() + "' bname='"
                                + ComFunction.ReplaceZhunYiFileName(dv[i]["RealName"].ToString()) + "'>" + ComFunction.ReplaceZhunYiFileName(hasTechMoban) + "</file>";
                        }

                        array.Add(dv[i]["RealName"].ToString());
                    }
                }

                // After the loop i equals dv.Count, so the scan entry's id is one past the last
                // row index; with 12 rows it gets id 12.
                if (scanFile != "" && File.Exists(scanFile))
                {
                    xml += "<file id='" + i.ToString() + "' bname='"
                                + "扫描件打印" + "'>" + ComFunction.ReplaceZhunYiFileName(scanFile) + "</file>";
                }

                xml += "</files>";

                TBContext.FireDoProcess("文件转换PDF格式中，请耐心等待...", 70);

                string toFile = TBContext.TemplateTmpPath + fileName;

                string strErrorReturn = "";

                // The question is asked on every run, before a merge branch is chosen, even when
                // the chosen branch ignores the answer.
                bool isQMToPrint = MsgBox.ShowQuestionYesNo(TBContext.ProjectFileInfo.MsgBoxConfig("PreviewBSFile_Ext_001"));

                // Branches are tested in order and the first match picks the merge method, so the
                // region and open-type checks above the signature check take priority over the
                // user's answer.
                if (TBContext.DQInfo == "DQWuXiJGGZ" || TBContext.DQInfo == "DQYiXingX")
                {
                    strErrorReturn = MergePdfFiles.MergePdfFilesOverloadXML(toFile, xml, false, TBContext.BasicDB.IsNeedShowPageNum);

                    retViewBs[1] = "此处预览将不会显示图纸文件，不会影响正常投标。";
                }
                else if (BasicDB.Instance.OrgPdfOpenType == "204")
                {
                    strErrorReturn = MergePdfFiles.MergePdfFilesOverloadXML(toFile, xml, false, TBContext.BasicDB.IsNeedShowPageNum);

                    retViewBs[1] = "此处预览将不会显示图纸文件，不会影响正常投标。";
                }
                else if (MixedSignature() || !isQMToPrint)
                {
                    strErrorReturn = MergePdfFiles.MergePDF(toFile, xml, true, TBContext.BasicDB.IsNeedShowPageNum);

                    retViewBs[1] = "此处预览将不会显示签章信息以及图纸文件，不会影响正常投标。";
                }
                else if (TBContext.DQInfo.ToUpper().Contains("DQCHANGZHOU"))
                {
                    strErrorReturn = MergePdfFiles.MergePdfFilesOverloadXML(toFile, xml, false, TBContext.BasicDB.IsNeedShowPageNum);

                    retViewBs[1] = "此处预览将不会显示图纸文件，不会影响正常投标。";
                }
                else if (MergePdfFiles.IsXSPDF(TBContext.BasicDB.PdfOpenType))
                {
                    // Within this open type, a fixed list of project names uses the plain XML
                    // merge instead of the signature-and-log merge.
                    if (BasicDB.Instance.ProjectName == "国任易保通" || BasicDB.Instance.ProjectName == "紫金投保通" || BasicDB.Instance.ProjectName == "平安投保通" || BasicDB.Instance.ProjectName == "太保投保通" || BasicDB.Instance.ProjectName == "华安投保通")
                    {
                        strErrorReturn = MergePdfFiles.MergePdfFilesOverloadXML(toFile, xml, false, TBContext.BasicDB.IsNeedShowPageNum);
                    }
                    else
                    {
                        strErrorReturn = MergePdfFiles.MergePDFWidhQZandLog(toFile, xml, false, TBContext.BasicDB.IsNeedShowPageNum);
                    }

                    retViewBs[1] = "此处预览将不会显示图纸文件，不会影响正常投标。";
                }
                else if (MergePdfFiles.IsDJPDF(TBContext.BasicDB.PdfOpenType))
                {
                    strErrorReturn = MergePdfFiles.MergePDFWidhQZ4DJ(toFile, xml, false, TBContext.BasicDB.IsNeedShowPageNum);

                    retViewBs[1] = "此处预览将不会显示图纸文件，不会影响正常投标。";
                }
                else if (MergePdfFiles.IsH5PDF(TBContext.BasicDB.PdfOpenType))
                {
                    strErrorReturn = MergePdfFiles.MergePdfFilesOverloadXML(toFile, xml, false, TBContext.BasicDB.IsNeedShowPageNum);

                    retViewBs[1] = "此处预览将不会显示图纸文件，不会影响正常投标。";
                }
                else
                {
                    strErrorReturn = MergePdfFiles.MergePDF(toFile, xml, false, TBContext.BasicDB.IsNeedShowPageNum);

                    retViewBs[1] = "此处预览将不会显示签章信息以及图纸文件，不会影响正常投标。";
                }

                // A non-empty return is treated as an error message: it is shown, progress is set
                // to 100, and retViewBs[0] is left unchanged.
                if (!string.IsNullOrEmpty(strErrorReturn))
                {
                    new MsgTips("GZ012", new Dictionary<string, string>() { { "Message", strErrorReturn }, { "_solutionTitle", "解决方法：" } }).ShowDialog();
                    TBContext.FireDoProcess("", 100);
                    return;
                }

                TBContext.FireDoProcess("文件保存中...", 80);
                // Any earlier saved preview is deleted before the temp result is copied to the
                // save path.
                FileOpi.Delete(TBContext.TemplateSavaPath + fileName);
                TBContext.FileOpi.Copy(toFile, TBContext.TemplateSavaPath + fileName, false);
                
                TBContext.FireDoProcess("文件合并完成", 100);

                // Set last, so a path is reported only after the merge succeeded and the copy step
                // ran.
                retViewBs[0] = toFile;
            }
        }

    }
}
