/*
 * Drives the bid-document page. It can preview a merged PDF of the listed files, generate the
 * unencrypted bid files and, when a CA certificate is present, the encrypted ones, verify them by
 * re-importing, and open per-file and batch signing viewers. pStepGen_Click is the main path: it
 * runs Check1, Check2, Check3, CheckSignCount and CheckTBFileForm in that order, builds TB.xml
 * (and TB2.xml when IXSXF returns true) through TBContext.BiaoShuManage, passes them to
 * TBContext.CAContext.CreateTBFile, then copies the results to a backup folder and a chosen folder
 * and compares hashes of source and copy. Shared state lives in TBContext: certificate mode,
 * project database, template paths and progress-bar events, so each step reads what earlier steps
 * wrote there. ViewBSFile and CheckBS report through retViewBs and a returned message rather than
 * by throwing.
 */
using TorveRex.UI.GenBiaoShu;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.dradarix;
using AlvorioWinLib.Common;
using LorroLin;
using NorvoBex;

using BiaoShuManage = TorveRex.Bizlogic.@global.BiaoShuManage;
namespace TorveRex.UI.DORRIRIA
{
    using ComFunction = TorveRex.Bizlogic.ComFunction;
    using TBContext = TorveRex.Bizlogic.@global.TBContext;
    /// <summary>
    /// Page class that overrides the base GenBiaoShu.GenTouBiaoFile of the same name, replacing its
    /// preview, generation, verification and signing behaviour, and adds the header checks
    /// IsZipOrRar and IsPDF plus CheckIsPersionalKey and IsAnBiaoCatalog.
    /// </summary>
    [TBUI("-100", true)]
    public class GenTouBiaoFile : GenBiaoShu.GenTouBiaoFile
    {
        /// <summary>
        /// Builds a preview PDF of the listed files. It filters rows by FileTypeForPrint, collects
        /// each row's PDF path into an XML &lt;files&gt; list, merges them with the merger matching
        /// TBContext.BasicDB.PdfOpenType, and copies the result to TemplateSavaPath. Results go out
        /// through retViewBs: index 1 gets a notice text and index 0 the merged temp path. Index 0
        /// is set only when every step succeeds; a merge error shows the GZ012 tip and returns with
        /// index 0 untouched.
        /// </summary>
        protected override void ViewBSFile()
        {
            // Holding the instance lock makes two preview requests on the same page run one after
            // another, so they do not both write the same temp PDF names at once.
            lock (this)
            {
                DataView dataView = GetListData();
                // Check1 and then Check2 must both pass; either failing ends the preview before
                // any progress bar or file work starts.
                if (!Check1(dataView)) return;
                if (!Check2(dataView)) return;

                string pdfFileName = "投标文件(预览)" + ".pdf";

                TBContext.FireInitProcessBar("准备预览标书", 0, 100, ProcessEventArgs.SowType.ProcessDone, false);
                // The progress values here are fixed milestones (10, 60, 70, 80, 100), not
                // measured progress. The scanned-file PDF is built first so it can be appended
                // after all rows.
                TBContext.FireDoProcess("下载扫描件...", 10/*固定值*/);
                // scanFile is used only if a file exists at that path after this call; when there
                // is none, the scan entry is simply left out of the list.
                string scanFile = GenScanFilePDF();

                TBContext.FireDoProcess("文件转换准备中...", 60/*固定值*/);
                string strMtxFiles = @"<files>";
                ArrayList alFileNameList = new ArrayList();
                int i = 0;
                for (i = 0; i < dataView.Count; i++)
                {//不显示-1 扫描件-9 图纸文件-7	
                    // For the 加密 print type, a row is kept only if its DisplayType is -1 or its
                    // FileLX is 9 or 7. For example, DisplayType 5 with FileLX 3 is skipped.
                    if (FileTypeForPrint == BiaoShuManage.GenType.加密 &&
                        dataView[i]["DisplayType"].ToString() != "-1" &&
                        dataView[i]["FileLX"].ToString() != "9" &&
                        dataView[i]["FileLX"].ToString() != "7")
                        continue;
                    // For 不加密 the FileLX rule is reversed: rows with FileLX 9 or 7 are skipped
                    // unless DisplayType is -1. Any other print type keeps every row at this
                    // stage.
                    if (FileTypeForPrint == BiaoShuManage.GenType.不加密 &&
                        dataView[i]["DisplayType"].ToString() != "-1" &&
                        (dataView[i]["FileLX"].ToString() == "9" ||
                        dataView[i]["FileLX"].ToString() == "7"))
                        continue;

                    // Rows with DisplayType 31 and FileLX 66 whose stored file resolves to the
                    // "ofd" tag are left out of the preview.
                    if (dataView[i]["DisplayType"].ToString() == "31" &&
                       dataView[i]["FileLX"].ToString() == "66" &&
                       TBContext.ProjectFileInfo.GetFileTagByFileLx(TBContext.ProjectFileInfo.GetFileLX(dataView[i]["FileName"].ToString(), dataView[i]["FileCatalog"].ToString(), 0)) == "ofd")
                        continue;

                    // A RealName that is already listed means the temp PDF at
                    // TemplateTmpPath+RealName+".pdf" belongs to the earlier row. That file is
                    // moved to a free name and the earlier entries are repointed to it, so the
                    // earlier entry keeps pointing at its own file.
                    if (alFileNameList.Contains(dataView[i]["RealName"].ToString()))
                    {
                        string temppath1 = TBContext.TemplateTmpPath + dataView[i]["RealName"].ToString() + ".pdf";
                        string strFileName = FileOpi.GetAvailableFileName(temppath1);
                        System.IO.File.Move(temppath1, strFileName);
                        // Replace rewrites every occurrence of the old path in the list built so
                        // far, not just the last entry.
                        strMtxFiles = strMtxFiles.Replace(temppath1, strFileName);
                    }

                    // DisplayType 1 rows do not map to one PDF. They expand into every FileType 1
                    // PDF registered under the technical tree.
                    if (dataView[i]["DisplayType"].ToString() == "1")
                    {
                        // The tree rows are ordered by ID, which fixes the order of the merged
                        // technical pages.
                        DataView alldvFile = TBContext.ProjectFileInfo.ExecuteDataView("select *,(select FileType from TechPDFFile where FileName=TechTreeList.FileName) as RealType from TechTreeList  order by ID");
                        // Depth-2 nodes are used when any exist; otherwise the filter falls back
                        // to depth 1, so a tree with only top-level nodes still yields entries.
                        alldvFile.RowFilter = " NodeDepth=2";
                        if (alldvFile.Count == 0)
                            alldvFile.RowFilter = " NodeDepth=1";

                        foreach (DataRowView drv1 in alldvFile)
                        {
                            // TechPDFFile rows are matched on Ehash equal to the node's NodeName,
                            // and the name goes through ComFunction.ReplaceSql before it is placed
                            // in the query.
                            DataView dvFile = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechPDFFile where Ehash='" + ComFunction.ReplaceSql(Convert.ToString(drv1["NodeName"])) + "'");

                            foreach (DataRowView drv in dvFile)
                            {
                                if (drv["FileType"].ToString() == "1")
                                {
                                    string strFileName = TBContext.ProjectFileInfo.GetTechPDFFile(drv["FileName"].ToString());
                                    // bname joins RealName, Ehash and FileName with '-' and then
                                    // strips '|'. For example, RealName A, Ehash B and FileName C
                                    // give "A-B-C" before escaping.
                                    strMtxFiles += "<file id='" + i + "' bname='" + ComFunction.ReplaceZhunYiFileName(dataView[i]["RealName"].ToString() + "-" + drv["Ehash"] + "-" + drv["FileName"]).Replace("|", "") + "'>" + ComFunction.ReplaceZhunYiFileName(strFileName) + "</file>";
                                }
                            }
                        }
                    }
                    else
                    {
                        // Every other row maps to a single PDF resolved from its RealName and
                        // FileCatalog.
                        string strFileName = TBContext.ProjectFileInfo.GetPDFFile(dataView[i]["RealName"].ToString(), dataView[i]["FileCatalog"].ToString());
                        strMtxFiles += "<file id='" + i + "' bname='" + ComFunction.ReplaceZhunYiFileName(dataView[i]["RealName"].ToString()) + "'>" + ComFunction.ReplaceZhunYiFileName(strFileName) + "</file>";
                    }

                    // The name is recorded after the entry is written, so a later row with the
                    // same RealName triggers the rename step above.
                    alFileNameList.Add(dataView[i]["RealName"].ToString());
                }
                // After the loop i equals dataView.Count, so the scan entry takes the next id
                // after every row; for example, 4 rows give the scan file id 4.
                if (System.IO.File.Exists(scanFile))
                    strMtxFiles += "<file id='" + i + "' bname='扫描件打印'>" + ComFunction.ReplaceZhunYiFileName(scanFile) + "</file>";
                strMtxFiles += "</files>";
                TBContext.FireDoProcess("文件转换PDF格式中，请耐心等待...", 70/*固定值*/);
                // The merge target is a fixed name in TemplateTmpPath; it is copied to
                // TemplateSavaPath once merging succeeds.
                string strFile = TBContext.TemplateTmpPath + pdfFileName;
                // Without an EMP sign type the merger is chosen from PdfOpenType; with one, the
                // plain MergePDF branch at the end is used.
                if (!ExistEMPSignType())
                {

                    #region 如果当前投标文件是西数文件
                    // Every branch follows the same contract. The merger returns an empty string
                    // on success, or a message that is shown in the GZ012 tip dialog before the
                    // progress bar is closed and the preview abandoned.
                    if (TorveRex.Bizlogic.Common.MergePdfFiles.IsXSPDF(TBContext.BasicDB.PdfOpenType))
                    {
                        string strMsg = TorveRex.Bizlogic.Common.MergePdfFiles.MergePDFWidhQZandLog(strFile, strMtxFiles, false, false, "", "");
                        if (!string.IsNullOrEmpty(strMsg))
                        {
                            Dictionary<string, string> param = new Dictionary<string, string>();
                            param.Add("Message", strMsg);
                            param.Add("_solutionTitle", "解决方法：");

                            MsgTips frmMsg = new MsgTips("GZ012", param);
                            frmMsg.ShowDialog();

                            TBContext.FireDoProcess("", 100/*固定值*/);
                            return;
                        }
                        // The notice put in retViewBs[1] differs by branch: this branch and the H5
                        // branch mention only drawings, while the others also mention signature
                        // information.
                        retViewBs[1] = "此处预览将不会显示图纸文件，不会影响正常投标。";
                    }
                    #endregion
                    else if (TorveRex.Bizlogic.Common.MergePdfFiles.IsDJPDF(TBContext.BasicDB.PdfOpenType))
                    {
                        string strMsg = TorveRex.Bizlogic.Common.MergePdfFiles.MergePDFWidhQZ4DJ(strFile, strMtxFiles, false, false, "", "");
                        if (!string.IsNullOrEmpty(strMsg))
                        {
                            Dictionary<string, string> param = new Dictionary<string, string>();
                            param.Add("Message", strMsg);
                            param.Add("_solutionTitle", "解决方法：");

                            MsgTips frmMsg = new MsgTips("GZ012", param);
                            frmMsg.ShowDialog();

                            TBContext.FireDoProcess("", 100/*固定值*/);
                            return;
                        }
                        retViewBs[1] = "此处预览将不会显示签章信息以及图纸文件，不会影响正常投标。\r\n如果需要打印带章的文件，请在下面列表中点击查看！";
                    }
                    #region 如果当前投标文件是H5版本的
                    else if (TorveRex.Bizlogic.Common.MergePdfFiles.IsH5PDF(TBContext.BasicDB.PdfOpenType) ||
                            (TBContext.BasicDB.PdfOpenType == "204"))
                    {
                        // This branch is reached for any value IsH5PDF accepts and also for
                        // PdfOpenType "204".
                        string strMsg = TorveRex.Bizlogic.Common.MergePdfFiles.MergePdfFilesOverloadXML(strFile, strMtxFiles, false, false, "", "");
                        if (!string.IsNullOrEmpty(strMsg))
                        {
                            Dictionary<string, string> param = new Dictionary<string, string>();
                            param.Add("Message", strMsg);
                            param.Add("_solutionTitle", "解决方法：");

                            MsgTips frmMsg = new MsgTips("GZ012", param);
                            frmMsg.ShowDialog();

                            TBContext.FireDoProcess("", 100/*固定值*/);
                            return;
                        }
                        retViewBs[1] = "此处预览将不会显示图纸文件，不会影响正常投标。";
                    }
                    #endregion
                    else
                    {
                        // This is the fallback for every PdfOpenType that none of the checks above
                        // accept.
                        string strMsg = TorveRex.Bizlogic.Common.MergePdfFiles.MergePDF(strFile, strMtxFiles, false, false, "", "");
                        if (!string.IsNullOrEmpty(strMsg))
                        {
                            Dictionary<string, string> param = new Dictionary<string, string>();
                            param.Add("Message", strMsg);
                            param.Add("_solutionTitle", "解决方法：");

                            MsgTips frmMsg = new MsgTips("GZ012", param);
                            frmMsg.ShowDialog();

                            TBContext.FireDoProcess("", 100/*固定值*/);
                            return;
                        }
                        retViewBs[1] = "此处预览将不会显示签章信息以及图纸文件，不会影响正常投标。\r\n如果需要打印带章的文件，请在下面列表中点击查看！";
                    }
                }
                else
                {
                    // The EMP sign-type case uses the same merger and notice as the final fallback
                    // above.
                    string strMsg = TorveRex.Bizlogic.Common.MergePdfFiles.MergePDF(strFile, strMtxFiles, false, false, "", "");
                    if (!string.IsNullOrEmpty(strMsg))
                    {
                        Dictionary<string, string> param = new Dictionary<string, string>();
                        param.Add("Message", strMsg);
                        param.Add("_solutionTitle", "解决方法：");

                        MsgTips frmMsg = new MsgTips("GZ012", param);
                        frmMsg.ShowDialog();

                        TBContext.FireDoProcess("", 100/*固定值*/);
                        return;
                    }
                    retViewBs[1] = "此处预览将不会显示签章信息以及图纸文件，不会影响正常投标。\r\n如果需要打印带章的文件，请在下面列表中点击查看！";
                }

                TBContext.FireDoProcess("文件保存中...", 80/*固定值*/);
                // Any earlier saved preview is removed first, and then the new merged file is
                // copied in.
                FileOpi.Delete(TBContext.TemplateSavaPath + pdfFileName);
                TBContext.FileOpi.Copy(strFile, TBContext.TemplateSavaPath + pdfFileName);
                TBContext.FireDoProcess("文件合并完成", 100/*固定值*/);
                // This is set last, so callers see a path only after both the merge and the copy
                // have run.
                retViewBs[0] = strFile;
            }
        }

        /// <summary>
        /// Reads the file's first two bytes and classifies them with the byte overload. A missing
        /// file returns false at once. If opening or reading throws, the error is swallowed, buffer
        /// stays null and the overload returns false. A file shorter than two bytes leaves the
        /// unread slot at zero.
        /// </summary>
        public static bool IsZipOrRar(string filename)
        {
            if (!FileOpi.Exists(filename)) return false;

            FileStream fs = null;
            byte[] buffer = null;
            try
            {
                fs = System.IO.File.OpenRead(filename);
                buffer = new byte[2]; ;
                BufferedStream bs = new BufferedStream(fs);
                bs.Read(buffer, 0, 2);

            }
            catch (Exception)
            {
            }
            finally
            {
                // The stream is closed whether or not reading succeeded.
                if (fs != null)
                    fs.Close();
            }
            return IsZipOrRar(buffer);
        }

        /// <summary>
        /// Returns true when the first two bytes equal either of the two fixed pairs tested below;
        /// null or empty input returns false. The test reads index 1, and the file overload always
        /// passes a two-byte buffer.
        /// </summary>
        public static bool IsZipOrRar(byte[] fbts)
        {
            if (fbts != null && fbts.Length > 0)
            {
                if ((fbts[0] == 0x52 && fbts[1] == 0x61) || (fbts[0] == 0x50 && fbts[1] == 0x4B))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// For a personal certificate, warns the user, sets the selection mode back to UnSelected
        /// and CertUnitName to null, then returns false. pStepGen_Click then asks for certificate
        /// selection again on the next attempt. Any other key returns true with no side effects.
        /// </summary>
        protected bool CheckIsPersionalKey()
        {
            if (TBContext.CAContext.cbase.IsPersionalKey())
            {
                TorveRex.Bizlogic.Common.MsgBoxA.ShowWarning("个人证书无法生成投标文件，请重新认证更换为企业证书后点击“生成标书”，再次生成投标文件。");
                TBContext.Instance.IsSelectedEntity = BasicDB.CAModeSelected.UnSelected;
                TBContext.Instance.CAContext.CertUnitName = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Compares the project's TBYiLanBiao rows with the child items of zbInfo.GetKBInfo() using
        /// CompareDataTable. With no such node it returns true. Both sides are reduced to MC, Type,
        /// DW and AttributeBeiZhu and ordered by MC, so row order in the database or the XML does
        /// not matter.
        /// </summary>
        protected override bool CheckKBInfo(ZBFileInfo zbInfo)
        {
            DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select MC,Type,DW,AttributeBeiZhu from TBYiLanBiao");
            // The sort only takes effect through ToTable below, which copies rows in view order.
            dv.Sort = "MC ASC";
            XmlNode XmlNKBInfo = zbInfo.GetKBInfo();
            if (XmlNKBInfo == null)
                return true;
            DataTable dtTBYiLanBiao = new DataTable();

            dtTBYiLanBiao.Columns.Add("MC");
            dtTBYiLanBiao.Columns.Add("Type");
            dtTBYiLanBiao.Columns.Add("DW");
            dtTBYiLanBiao.Columns.Add("AttributeBeiZhu");

            foreach (XmlNode xn in XmlNKBInfo.ChildNodes)
            {
                DataRow dr = dtTBYiLanBiao.NewRow();
                dr["MC"] = xn.Attributes["MC"].Value;
                dr["Type"] = xn.Attributes["Type"].Value;
                dr["DW"] = xn.Attributes["DW"].Value;
                // A missing AttributeBeiZhu attribute becomes an empty string so it can equal an
                // empty database value. MC, Type and DW are read directly and must be present on
                // every item.
                if (xn.Attributes["AttributeBeiZhu"] == null)
                {
                    dr["AttributeBeiZhu"] = "";
                }
                else
                {
                    dr["AttributeBeiZhu"] = xn.Attributes["AttributeBeiZhu"].Value;
                }
                dtTBYiLanBiao.Rows.Add(dr);
            }
            dtTBYiLanBiao.AcceptChanges();
            {
                DataView dv1 = dtTBYiLanBiao.DefaultView;
                dv1.Sort = "MC ASC";
                // ToTable yields MC-ordered tables from both views; for example, XML items B, A
                // and database rows A, B compare as the same order.
                if (!CompareDataTable(dv.ToTable(), dv1.ToTable()))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Generates the bid files, and the order of steps matters. First come the certificate-mode
        /// checks, the five content checks and the confirmation dialogs. Inside the try come the
        /// certificate and clock checks, XML creation, optional encryption and validation, backup
        /// copies, optional re-import verification, the copy to the save folder and a hash
        /// comparison. Exits before the try call HideOpaqueLayer themselves; later exits rely on
        /// the finally block.
        /// </summary>
        protected override void pStepGen_Click(object sender, EventArgs e)
        {
            // The overlay stays up until one of the HideOpaqueLayer calls below, so every return
            // path must clear it.
            ShowOpaqueLayer(mainPanel, 125, true);
            if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.UnSelected)
            {
                MsgBoxA.ShowInformation("请先选择证书认证方式！");
                HideOpaqueLayer();
                return;
            }
            else if (TBContext.CAContext.IsCertInit == 0 && TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.ElectronicLock)
            {
                MsgBoxA.ShowInformation("请先选择证书认证方式！");
                HideOpaqueLayer();
                return;
            }
            // A repository-file error is only displayed; generation continues after the message.
            string err = ComFunction.GetRepositoryFile();
            if (!string.IsNullOrEmpty(err))
            {
                MsgBox.ShowInformation(err);
            }
            TBContext.FireInitProcessBar("文件检测中，请稍候....", 0, 100, ProcessEventArgs.SowType.ProcessDone, false);
            DataView dataView = GetListData();
            TBContext.FireDoProcess("检测文件是否完成", 20/*固定值*/);
            Golobal.Log.Info("检测文件是否完成");
            // Each failed check closes the progress bar and clears the overlay before returning.
            // The percentages from 20 to 99 only mark which check is running.
            if (!Check1(dataView))
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            TBContext.FireDoProcess("检测是否转PDF", 40);
            Golobal.Log.Info("检测是否转PDF");
            if (!Check2(dataView))
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            TBContext.FireDoProcess("检测PDF超链接是否正常", 60);
            Golobal.Log.Info("检测PDF超链接是否正常");
            List<string> lstPdfLinks;
            // Check3 also returns the PDF link list, which is later passed to the confirmation
            // form.
            if (!Check3(dataView, out lstPdfLinks))
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            TBContext.FireDoProcess("检测PDF文件中是否存在章", 80);
            Golobal.Log.Info("检测PDF文件中是否存在章");
            if (!CheckSignCount())
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            TBContext.FireDoProcess("检测投标文件菜单是否符合招标文件要求", 99);
            Golobal.Log.Info("检测投标文件菜单是否符合招标文件要求");
            if (!CheckTBFileForm())
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            string cerSN;
            // In UkeyUse mode an empty certificate serial stops generation here with a request to
            // scan; other modes are checked for a serial later.
            if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.UkeyUse)
            {
                cerSN = TBContext.CAContext.GetCertSN();
                if (string.IsNullOrEmpty(cerSN))
                {
                    MsgBox.ShowWarning("请扫码后重新生成文件！");
                    TBContext.FireProcessEnd();
                    HideOpaqueLayer();
                    return;
                }
            }
            // The check progress bar is closed before the dialogs below; a new one is opened
            // inside the try.
            TBContext.FireProcessEnd();

            bool IsRegistCert = false, IsNeedCheckBS = false, IsLimitBS = false;
            DataTable dtKbyLable = null;
            // Projects with IsZGYS 1 skip the confirmation form, so dtKbyLable stays null and
            // IsNeedCheckBS stays false, which also skips the verification step later.
            if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS != 1)
            {
                if (!ShowConvertFrm(ref IsRegistCert, ref dtKbyLable, ref IsNeedCheckBS, ref IsLimitBS, lstPdfLinks))
                {
                    HideOpaqueLayer();
                    return;
                }
            }
            if (!MsgBox.ShowQuestionYesNo("加密版文件须通过电子平台递交。"))
            {
                HideOpaqueLayer();
                return;
            }
            // IsCanBreak decides the split. When true, two XML files are produced (TB.xml with 不加密
            // and TB2.xml with 加密); otherwise a single TB.xml is produced with 全部.
            bool IsCanBreak = IXSXF();
            string projectName = TBContext.ProjectFileInfo.ProjectName;
            string strGCBH = ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH);
            //创建显示文件ext
            string jmExt = TBContext.BasicDB.FileFilter + "TF";
            // For example, with FileFilter ".abc", jmExt is ".abcTF", jmExtCopy ".nabcTF" and
            // jmExtTechCopy ".tabcTF". Unencrypted copies use jmExtCopy, encrypted files use
            // jmExt, and the encrypted technical part uses jmExtTechCopy.
            string jmExtCopy = TBContext.BasicDB.FileFilter.Replace(".", ".n") + "TF";
            string jmExtTechCopy = ".t" + TBContext.BasicDB.FileFilter.Replace(".", "") + "TF";

            // For IsZGYS 1 the TF suffix becomes SF on jmExt and jmExtCopy only; jmExtTechCopy
            // keeps TF.
            if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)//招投标云
            {
                jmExtCopy = jmExtCopy.Replace("TF", "SF");
                jmExt = jmExt.Replace("TF", "SF");
            }
            //生成备份路径
            string bphPath = Application.StartupPath + @"\标书备份\" + strGCBH;
            // bphPath is keyed by the project code after ReplaceFileName, so each project keeps
            // its own backup folder under 标书备份.
            DirectoryOpi.Exists(bphPath, true);
            //生成之前删除之前生成的文件
            FileOpi.Delete(bphPath + @"\" + projectName + "(不加密)" + jmExtCopy);
            // Backups under every naming variant are removed first, because File.Copy further down
            // does not overwrite existing targets.
            FileOpi.Delete(bphPath + @"\" + projectName + jmExt);
            FileOpi.Delete(bphPath + @"\" + projectName + "(不加密经济标)" + jmExtCopy);
            FileOpi.Delete(bphPath + @"\" + projectName + "(不加密技术标)" + jmExtCopy);
            FileOpi.Delete(bphPath + @"\" + projectName + "(加密经济标)" + jmExt);
            FileOpi.Delete(bphPath + @"\" + projectName + "(加密技术标)" + jmExtTechCopy);
            try
            {
                TBContext.FireInitProcessBar("文件生成中，请稍候....", 0, 100, ProcessEventArgs.SowType.ProcessDone, false);
                // An empty company name from TalmeLiaContext fails this check whatever the
                // certificate's unit name is.
                if (TBContext.TalmeLiaContext.IsInstallTalmeLia())
                {//检查注册单位和CA锁单位是否一致
                    string allOneCompanyName = TBContext.TalmeLiaContext.GetCompanyName();
                    if (string.IsNullOrEmpty(allOneCompanyName)
                        || !allOneCompanyName.Equals(TBContext.CAContext.GetCertUnitName()))
                    {
                        Golobal.Log.Error("当前投标单位非投标一体机注册单位，无法生成文件！一体机：" + allOneCompanyName
                            + ";CA锁：" + TBContext.CAContext.GetCertUnitName());
                        MsgBox.ShowError("当前投标单位非投标一体机注册单位，无法生成文件！\r\n一体机单位名称为：" + allOneCompanyName
                            + "\r\n当前CA锁单位名称为：" + TBContext.CAContext.GetCertUnitName());
                        TBContext.FireProcessEnd();
                        return;
                    }
                }
                // The serial is read again here for every mode. It is mandatory only when IsZGYS
                // is not 1, and its presence alone sets IsHaveCAZhengShu, which later gates
                // encryption and the clock and expiry checks.
                cerSN = TBContext.CAContext.GetCertSN();
                if (string.IsNullOrEmpty(cerSN) && TBContext.ProjectFileInfo.CurrentProject.IsZGYS != 1)
                {
                    MsgBox.ShowWarning("请插入CA后重新生成!");
                    TBContext.FireProcessEnd();
                    return;
                }
                // The bidder unit falls back in two steps. A blank value, "none" or a single space
                // takes the certificate's unit name; if that is still "none", empty or null,
                // DWName is read from QyXinYongList.
                if (string.IsNullOrEmpty(TBContext.TBDW) || TBContext.TBDW == "none" || TBContext.TBDW == " ")
                {
                    TBContext.TBDW = TBContext.CAContext.GetCertUnitName();
                }

                if (TBContext.TBDW == "none" || TBContext.TBDW == "" || TBContext.TBDW == null)
                {
                    TBContext.TBDW = TBContext.ProjectFileInfo.ExecuteToString("select DWName from QyXinYongList");
                }
                TBContext.IsHaveCAZhengShu = !String.IsNullOrEmpty(cerSN);
                if (TBContext.IsHaveCAZhengShu)
                {
                    // With network access, a local clock more than five days behind the standard
                    // time stops generation. For example, a standard time of day 10 rejects a
                    // local clock on day 4 but accepts day 6.
                    if (ComFunction.IsNetConnect())
                    {
                        DateTime dtSatndardTime = ComFunction.DataStandardTime(5);
                        if (DateTime.Now < dtSatndardTime.AddDays(-5))
                        {
                            MsgBox.ShowWarning("系统时间与标准时间不正确!");
                            TBContext.FireProcessEnd();
                            return;
                        }
                    }
                    // Even offline, a clock earlier than the executable's creation time is
                    // rejected.
                    if (DateTime.Now < new FileInfo(Application.ExecutablePath).CreationTime)
                    {
                        MsgBox.ShowWarning("系统时间与标准时间不正确!");
                        TBContext.FireProcessEnd();
                        return;
                    }
                    DateTime dtNow = DateTime.Now;
                    string strEndDate = null;
                    try
                    {
                        // A failure to read the validity date is rethrown as a plain exception,
                        // which the catch at the end reports as a generation failure.
                        strEndDate = TBContext.CAContext.GetCertValidDate();
                    }
                    catch
                    {
                        throw (new Exception("未获取到证书时间，请插入CA后重新生成!"));
                    }
                    DateTime dtCllM;
                    // TryParse leaves DateTime.MinValue when the string does not parse, so an
                    // unreadable date compares as already past and is reported as expired.
                    DateTime.TryParse(strEndDate, out dtCllM);
                    if (DateTime.Compare(dtNow, dtCllM) > 0)
                    {
                        MsgBox.ShowWarning("证书已过期，请续签后重新生成!");
                        TBContext.FireProcessEnd();
                        return;
                    }
                }

                // TB.xml, TB2.xml and temp_TB are cleared so nothing from a previous run is taken
                // as this run's output. The later File.Exists(fileNameTB2) test depends on this.
                string fileNameTB = TBContext.TemplatePath + @"\TB.xml";
                FileOpi.Delete(fileNameTB);
                string fileNameTB2 = TBContext.TemplatePath + @"\TB2.xml";
                FileOpi.Delete(fileNameTB2);

                string tempTBPath = TBContext.TemplatePath + @"\temp_TB";
                if (Directory.Exists(tempTBPath))
                {
                    Directory.Delete(tempTBPath, true);
                }
                Directory.CreateDirectory(tempTBPath);
                //生成文件

                string strXMLMD5 = "";//Md5
                string strBSGLMD5 = "";//Md5

                // CreatXMLFiles reads genType from the shared BiaoShuManage, so genType must be
                // set before each call. The returned strings become FileGLGuid for encryption.
                if (IsCanBreak)
                {
                    //创建生成商务标的XML文件
                    TBContext.BiaoShuManage.genType = BiaoShuManage.GenType.不加密;
                    strXMLMD5 = TBContext.BiaoShuManage.CreatXMLFiles(fileNameTB, dtKbyLable);

                    //创建生成技术标的XML文件

                    TBContext.BiaoShuManage.genType = BiaoShuManage.GenType.加密;
                    strBSGLMD5 = TBContext.BiaoShuManage.CreatXMLFiles(fileNameTB2, dtKbyLable);
                }
                else
                {
                    TBContext.BiaoShuManage.genType = BiaoShuManage.GenType.全部;
                    strXMLMD5 = TBContext.BiaoShuManage.CreatXMLFiles(fileNameTB, dtKbyLable);
                }
                //XSD校验
                TBContext.FireDoProcess("XSD校验", 55);
                // Both names stay empty unless encryption runs. The copy and hash steps below test
                // File.Exists on them, which is false for an empty path.
                string EncryFileName = "";
                string EncryFileName2 = "";
                // Encryption needs both a certificate serial and IsNeedJM() returning true.
                if (TBContext.IsHaveCAZhengShu && IsNeedJM())
                {
                    EncryFileName = TBContext.TemplatePath + @"\TB(加密).xml";
                    EncryFileName2 = TBContext.TemplatePath + @"\TB技术标(加密).xml";
                    FileOpi.Delete(EncryFileName);
                    string certPath = TBContext.TemplatePath + @"\ZBRcer.cer";
                    FileOpi.Delete(certPath);
                    DataView dvZBRPubKey = TBContext.ProjectFileInfo.ExecuteDataView("select ZBREncryptPubKey from ZBRPubKey");

                    // The key from the first row and column of ZBRPubKey is base64-encoded and
                    // stripped of carriage returns and spaces. It is then wrapped in BEGIN/END
                    // CERTIFICATE lines in ZBRcer.cer, which CertPath hands to CreateTBFile.
                    byte[] pubKeyBytes = dvZBRPubKey[0][0] as byte[];
                    string tempStr = Convert.ToBase64String(pubKeyBytes);
                    tempStr = tempStr.Replace('\r', ' ');
                    tempStr = tempStr.Replace(" ", "");
                    string fileCer = "-----BEGIN CERTIFICATE-----\r\n" + tempStr + "\r\n-----END CERTIFICATE-----";
                    File.WriteAllText(certPath, fileCer);

                    long fileLength = new FileInfo(fileNameTB).Length;
                    // 200L * 1024 * 1024 is 209,715,200 bytes. At or above that size the GZ002 tip
                    // asks for confirmation, and any answer but OK cancels. Only TB.xml is
                    // measured, not TB2.xml.
                    if (fileLength >= 200L * 1024 * 1024)
                    {
                        Dictionary<string, string> param = new Dictionary<string, string>();
                        param.Add("FileSize", "200");
                        MsgTips frmMsg = new MsgTips("GZ002", param);
                        if (frmMsg.ShowDialog() != DialogResult.OK)
                        {
                            TBContext.FireProcessEnd();
                            return;
                        }
                    }
                    TBContext.FireDoProcess("文件加密", 60);
                    // Progress events from CABase are routed to ImportProgressBar during
                    // encryption.
                    CABase.importProcess += new CABase.ProcessHandle(ImportProgressBar);

                    string banbenhao = BasicDB.Instance.BanBenHao;
                    // FileType is the ComputeHashString result over the UTF-8 bytes of the version
                    // number.
                    string strFileType = ComFunction.ComputeHashString(Encoding.UTF8.GetBytes(banbenhao));
                    string strProjectCode = ComFunction.ReplaceZhunYiFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH);
                    // The project code and name are escaped with ReplaceZhunYiFileName, and "m³"
                    // in the name is also replaced with 立方米.
                    string strProjectName = ComFunction.ReplaceZhunYiFileName(TBContext.ProjectFileInfo.CurrentProject.GCMC).Replace("m³", "立方米");
                    Dictionary<string, string> _params = TBContext.CAContext.CAParamInstance();
                    // Split runs pass two input paths joined by "*_@_#", TB2.xml first and then
                    // TB.xml. The output path is split the same way only when TBFileCount is "2";
                    // otherwise one encrypted file is requested.
                    _params["OrgFilePath"] = IsCanBreak ? fileNameTB2 + "*_@_#" + fileNameTB : fileNameTB;
                    _params["TBFilePath"] = IsCanBreak && TBContext.BasicDB.TBFileCount == "2" ? EncryFileName2 + "*_@_#" + EncryFileName : EncryFileName;
                    // CryptType starts as "4" for IsZGYS 1 or as the configured JiaMi value
                    // otherwise. It may be overwritten by the template-code checks below.
                    _params["CryptType"] = TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 ? "4" : BasicDB.Instance.JiaMi.ToString();
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZTJBDBXWFB" ||
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZTJWFBWQDDJM"
                        || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZTJBDDXLYWFB"
                        || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZTJBDJTWFB"
                        || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZTJBDCGWJFB"
                        )
                        _params["CryptType"] = ((NorvoBex.AlvorioCAType.EpCreateTBFileSKCryptType)4).ToString();


                    //2017-05-15 修改目标投标文件版本不获取相应开标方式的模板Code
                    string strBM = "";


                    // For these template codes, CryptType follows the KaiBiaoMethod attribute on
                    // /XiangMuInfo in the PbzbPath XML. "2" is passed through, and anything else,
                    // including a missing value, uses the value-4 enum text. With an empty
                    // PbzbPath no document is loaded, root is null, the attribute read throws into
                    // the empty catch and strBM stays empty.
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTJBDBXWJFB" ||
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTJBDCGWJFB" ||
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTJBDZBWJFB" ||
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTJBDZGYSWJFB" ||
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTZBWJFB" ||
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTBXWJFB" ||
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTZGYSWJFB" ||
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTCGWJFB" ||
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTJBDZBWJFBX" ||
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTJBDZBWJFBB" ||
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGDXZSZBWJMM" ||
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGHBXWJFB" ||
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGDXJGHBXZSWJFB" ||
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGHZGYSWJMB" ||
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGDXJGHQBXWJFB" ||
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTZBWJFB-JSBAB" ||
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTBXWJFB-JSBAB" ||
                         TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTCGWJFB-JSBAB"
                        )
                    {

                        XmlDocument xmlDoc = new XmlDocument();
                        // With XmlResolver null, the loader resolves no external entities or DTDs.
                        xmlDoc.XmlResolver = null;
                        if (!string.IsNullOrEmpty(TBContext.ProjectFileInfo.PbzbPath))
                        {
                            xmlDoc.Load(TBContext.ProjectFileInfo.PbzbPath);
                        }
                        XmlNode root = xmlDoc.SelectSingleNode(@"/XiangMuInfo");

                        try
                        {
                            strBM = root.Attributes["KaiBiaoMethod"].Value;
                        }
                        catch (Exception)
                        {
                        }

                        if (!string.IsNullOrEmpty(strBM) && strBM == "1")
                        {
                            _params["CryptType"] = ((NorvoBex.AlvorioCAType.EpCreateTBFileSKCryptType)4).ToString();
                        }
                        else if (!string.IsNullOrEmpty(strBM) && strBM == "2")
                        {
                            _params["CryptType"] = (root.Attributes["KaiBiaoMethod"].Value).ToString();
                        }
                        else
                        {
                            _params["CryptType"] = ((NorvoBex.AlvorioCAType.EpCreateTBFileSKCryptType)4).ToString();
                        }
                    }



                    // EncryMode, EnvelopeAlgorithm and Digest all switch on IsSMAlgorithm. When it
                    // is set they are 3, 3 and 3; otherwise they are 1, 1 and an empty digest.
                    _params["EncryMode"] = (TBContext.BasicDB.IsSMAlgorithm ? 3 : 1).ToString();
                    _params["EnvelopeAlgorithm"] = (TBContext.BasicDB.IsSMAlgorithm ? 3 : 1).ToString();
                    _params["ZBBCertCAType"] = "";
                    _params["ZBBCertPaths"] = "";
                    _params["ZBRCertCAType"] = string.IsNullOrEmpty(TBContext.ProjectFileInfo.CurrentProject.ZBFileCAType) ? BasicDB.Instance.Bid_CAType.ToString() : TBContext.ProjectFileInfo.CurrentProject.ZBFileCAType;
                    _params["CertPath"] = certPath;
                    _params["TBFileGuid"] = TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid;
                    // FileGLGuid is paired in the same order as OrgFilePath: strBSGLMD5 from
                    // TB2.xml comes before strXMLMD5.
                    _params["FileGLGuid"] = IsCanBreak ? strBSGLMD5 + "*_@_#" + strXMLMD5 : strXMLMD5;
                    _params["BiaoDuanNo"] = strProjectCode;
                    _params["BiaoDuanName"] = strProjectName;
                    _params["Version"] = TBContext.BasicDB.DataFileVersion.Replace("V", "");
                    _params["SoftVersion"] = banbenhao;
                    _params["FileType"] = strFileType;


                    //2017-06-06 加上符合条件的“isNeedTBRCertInfo”参数
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZTJBDBXWFB" ||
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZTJWFBWQDDJM"
                        || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZTJBDDXLYWFB"
                        || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZTJBDJTWFB"
                        || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZTJBDCGWJFB"
                        || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTJBDBXWJFB"
                        || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTJBDCGWJFB"
                        || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTJBDZBWJFB"
                        || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTJBDZGYSWJFB"
                        || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTZBWJFB"
                        || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTBXWJFB"
                        || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTZGYSWJFB"
                        || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTCGWJFB"
                        || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTJBDZBWJFBX"
                        || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTJBDZBWJFBB"
                        || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGDXZSZBWJMM"
                        || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGHBXWJFB"
                        || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGDXJGHBXZSWJFB"
                        || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGHZGYSWJMB" ||
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGDXJGHQBXWJFB" ||
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTBXWJFB-JSBAB" ||
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTZBWJFB-JSBAB" ||
                        TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1
                        )
                        _params["isNeedTBRCertInfo"] = "1";

                    // isNeedTBRCertInfo is set just above for the listed template codes and for
                    // IsZGYS 1 projects; other projects keep whatever CAParamInstance supplied.
                    _params["Digest"] = TBContext.BasicDB.IsSMAlgorithm ? 3.ToString() : "";
                    _params["QrCodeType"] = "9";
                    _params["UnitName"] = TBContext.TBDW;
                    // AppSecret is blanked unless the session is in scan-code mode, and MachineKey
                    // is added only when IsUseEpReadFile is set.
                    if (!TBContext.Instance.IsScanCode)
                        _params["AppSecret"] = "";
                    if (TBContext.BasicDB.IsUseEpReadFile)
                        _params["MachineKey"] = TBContext.CAContext.GetCurrentMachineKey2();
                    NorvoBex.TBFile.RtnMsg aio = TBContext.CAContext.CreateTBFile(_params);
                    // Any RtnCode other than "1" aborts. "C010" becomes a plain Exception, which
                    // the catch below shows; every other code becomes a NorvoBexException, which
                    // the catch rethrows to the caller.
                    if (aio.RtnCode != "1")
                    {
                        Golobal.Log.Error("生成最终加密投标文件XML失败！ 返回值：" + aio.RtnCode + "--" + aio.RtnContent);
                        if (aio.RtnCode == "C010")
                        {
                            throw (new Exception(aio.RtnCode + ":" + aio.RtnContent));
                        }
                        throw (new Bizlogic.Common.NorvoBexException("生成最终加密投标文件XML失败：" + aio.RtnCode + "！\r\n" + aio.RtnContent));
                    }

                    // A successful return that still leaves no encrypted file writes gen.xml
                    // describing the request into the template folder, shows an error and stops.
                    // The finally block still refreshes the page.
                    if (!System.IO.File.Exists(EncryFileName))
                    {
                        string strGenConfig = "<genconfig>\r\n" +
                                "<cfg Name='strOrgFilePath'>TB.xml</cfg>\r\n" +
                                "<cfg Name='strTBFilePath'>TB(加密).xml</cfg>\r\n" +
                                "<cfg Name='strCertPath'>ZBRcer.cer</cfg>\r\n" +
                                "<cfg Name='intCryptType'>" + BasicDB.Instance.JiaMi + "</cfg>\r\n" +
                                "<cfg Name='nDigest'>0</cfg>\r\n" +
                                "<cfg Name='TBFileGuid'>" +
                                TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid +
                                "</cfg>\r\n" +
                                "<cfg Name='FileGLGuid'>" + strXMLMD5 + "</cfg>\r\n" +
                                "<cfg Name='strBiaoDuanNo'>" + strProjectCode + "</cfg>\r\n" +
                                "<cfg Name='strBiaoDuanName'>" + strProjectName + "</cfg>\r\n" +
                                "<cfg Name='strVersion'>" + TBContext.BasicDB.DataFileVersion.Replace("V", "") + "</cfg>\r\n" +
                                "</genconfig>";
                        string strGenFile = TBContext.GetTemplatePath() + @"\gen.xml";
                        if (System.IO.File.Exists(strGenFile))
                        {
                            System.IO.File.Delete(strGenFile);
                        }
                        System.IO.File.WriteAllText(strGenFile, strGenConfig, Encoding.UTF8);
                        MsgBox.ShowError("生成最终加密投标文件XML失败！ 返回值：null");
                        return;
                    }

                    // Polls every 2000 ms until ComFunction.IsFileOpen reports the encrypted file
                    // as free, and only then validates it.
                    while (true)
                    {
                        if (!ComFunction.IsFileOpen(EncryFileName))
                        {
                            break;
                        }
                        else
                        {
                            Thread.Sleep(2000);
                        }
                    }
                    // CheckGenTBXML validates the encrypted XML against the XSD check area,
                    // project type and section type; any returned message fails generation.
                    string retErrMsg = ComFunction.CheckGenTBXML(TBContext, EncryFileName, TBContext.BasicDB.XSDCheckArea, TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType);
                    //校验文件是否是正确的投标文件
                    if (!string.IsNullOrEmpty(retErrMsg))
                    {
                        // Long messages are cut to 300 characters plus "...", so a 450-character
                        // message shows its first 300.
                        if (retErrMsg.Length > 300)
                        {
                            retErrMsg = retErrMsg.Substring(0, 300) + "...";
                        }
                        throw (new Exception("生成的投标文件存在问题:\r\n" + retErrMsg));
                    }
                }
                // This runs whether or not encryption happened: EncryptIV and EncryptKey in
                // ProjectInfor are cleared after each run that gets this far.
                TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set EncryptIV=null,EncryptKey=null");
                TBContext.FireDoProcess("文件生成成功", 100);

                //生成完成提示
                TBContext.FireProcessEnd();

                //生成完成后 是否可以直接打开文件 弹出文件保存对话框进行打开
                if (IsCanBreak)
                {
                    // In the backup, TB2.xml becomes the (不加密技术标) copy and TB.xml the (不加密经济标)
                    // copy. File.Copy throws if a target exists, which the deletes near the top of
                    // the method prevent.
                    File.Copy(fileNameTB2, bphPath + @"\" + projectName + "(不加密技术标)" + jmExtCopy);
                    File.Copy(fileNameTB, bphPath + @"\" + projectName + "(不加密经济标)" + jmExtCopy);
                }
                else
                {
                    File.Copy(fileNameTB, bphPath + @"\" + projectName + "(不加密)" + jmExtCopy);
                }
                if (TBContext.IsHaveCAZhengShu && IsNeedJM())
                {
                    if (IsCanBreak && TBContext.BasicDB.TBFileCount == "2")
                    {
                        File.Copy(EncryFileName, bphPath + @"\" + projectName + "(加密经济标)" + jmExt);
                        // CheckTBREncrpt runs on each encrypted backup right after it is copied.
                        CheckTBREncrpt(bphPath + @"\" + projectName + "(加密经济标)" + jmExt);
                        File.Copy(EncryFileName2, bphPath + @"\" + projectName + "(加密技术标)" + jmExtTechCopy);
                        CheckTBREncrpt(bphPath + @"\" + projectName + "(加密技术标)" + jmExtTechCopy);
                    }
                    else
                    {
                        File.Copy(EncryFileName, bphPath + @"\" + projectName + jmExt);
                        CheckTBREncrpt(bphPath + @"\" + projectName + jmExt);
                    }
                }
                // In normal open mode the user picks a folder, and cancelling ends the run with
                // only the backups written. Otherwise the files go next to the project file.
                string tmpFileSavePath = dlgSaveTBFile.SelectedPath;
                if (TBContext.OpenModel == TBContext.OCType.normal)
                {
                    if (dlgSaveTBFile.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    tmpFileSavePath = dlgSaveTBFile.SelectedPath;
                }
                else
                {
                    tmpFileSavePath = Path.GetDirectoryName(TBContext.ProjectFilePathName);
                }
                //生成完毕后即刻验证解密，若失败则提示。
                if (IsNeedCheckBS)
                {
                    // Verification runs CheckBS on TB.xml first, and on TB2.xml only if it exists
                    // and the first check passed. A failure calls TruncateDirPath on the backup
                    // folder and stops before anything is copied to the save folder.
                    string errorMsg = CheckBS(fileNameTB, BiaoShuManage.GenType.不加密);
                    if (File.Exists(fileNameTB2) && string.IsNullOrEmpty(errorMsg))
                    {
                        errorMsg = CheckBS(fileNameTB2, BiaoShuManage.GenType.加密);
                    }
                    if (!string.IsNullOrEmpty(errorMsg))
                    {
                        MsgBox.ShowError("标书校验失败：" + errorMsg);
                        DirectoryOpi.TruncateDirPath(Application.StartupPath + @"\标书备份\" + ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH), false);
                        return;
                    }
                }

                // All six possible target names are removed first so File.Copy below never meets
                // an existing file.
                FileOpi.Delete(tmpFileSavePath + @"\" + projectName + "(加密经济标)" + jmExt);
                FileOpi.Delete(tmpFileSavePath + @"\" + projectName + "(加密技术标)" + jmExtTechCopy);
                FileOpi.Delete(tmpFileSavePath + @"\" + projectName + "(不加密经济标)" + jmExtCopy);
                FileOpi.Delete(tmpFileSavePath + @"\" + projectName + "(不加密技术标)" + jmExtCopy);
                FileOpi.Delete(tmpFileSavePath + @"\" + projectName + "(加密)" + jmExt);
                FileOpi.Delete(tmpFileSavePath + @"\" + projectName + "(不加密)" + jmExtCopy);
                // Source hashes are taken before copying: tmpEncryMD5 and tmpEncry2MD5 for
                // encrypted or single files, and tmpEncrySavePath and tmpEncry2SavePath for the
                // two unencrypted split files. Any that are not set stay empty.
                string tmpEncryMD5 = "";
                if (File.Exists(EncryFileName))
                    tmpEncryMD5 = FileOpi.HashFile(EncryFileName);

                string tmpEncry2MD5 = "";
                string tmpEncrySavePath = ""; string tmpEncry2SavePath = "";
                string tmpEncryXMLSavePath = ""; string tmpEncryXML2SavePath = "";
                if (IsCanBreak)
                {
                    if (TBContext.BasicDB.TBFileCount == "2" && File.Exists(EncryFileName2))
                        tmpEncry2MD5 = FileOpi.HashFile(EncryFileName2);

                    tmpEncrySavePath = FileOpi.HashFile(fileNameTB);
                    tmpEncry2SavePath = FileOpi.HashFile(fileNameTB2);
                }
                else
                {
                    // Without a split, tmpEncry2MD5 holds the hash of TB.xml, which is matched
                    // against the (不加密) copy below.
                    tmpEncry2MD5 = FileOpi.HashFile(fileNameTB);
                }
                if (IsCanBreak)
                {
                    if (TBContext.IsHaveCAZhengShu && IsNeedJM())
                    {
                        if (TBContext.BasicDB.TBFileCount == "1")
                        {
                            File.Copy(EncryFileName, tmpFileSavePath + @"\" + projectName + "(加密)" + jmExt);
                        }
                        else if (TBContext.BasicDB.TBFileCount == "2")
                        {
                            File.Copy(EncryFileName, tmpFileSavePath + @"\" + projectName + "(加密经济标)" + jmExt);
                            File.Copy(EncryFileName2, tmpFileSavePath + @"\" + projectName + "(加密技术标)" + jmExtTechCopy);
                        }
                    }
                    File.Copy(fileNameTB, tmpFileSavePath + @"\" + projectName + "(不加密经济标)" + jmExtCopy);
                    File.Copy(fileNameTB2, tmpFileSavePath + @"\" + projectName + "(不加密技术标)" + jmExtCopy);
                }
                else
                {
                    if (TBContext.IsHaveCAZhengShu && IsNeedJM())
                    {
                        File.Copy(EncryFileName, tmpFileSavePath + @"\" + projectName + "(加密)" + jmExt);
                    }
                    File.Copy(fileNameTB, tmpFileSavePath + @"\" + projectName + "(不加密)" + jmExtCopy);
                }

                // Copy hashes mirror the source hashes slot by slot. A file that was not copied
                // was deleted above, so File.Exists is false and its slot stays empty, just like
                // its source.
                string strAntimacroMD5 = "", strAntimacroMD52 = "";
                if (IsCanBreak)
                {
                    // With TBFileCount "1" only the (加密) copy exists, so the technical slot and
                    // tmpEncry2MD5 both stay empty and still match.
                    if (TBContext.BasicDB.TBFileCount == "1")
                    {
                        if (File.Exists(tmpFileSavePath + @"\" + projectName + "(加密)" + jmExt))
                            strAntimacroMD5 = FileOpi.HashFile(tmpFileSavePath + @"\" + projectName + "(加密)" + jmExt);
                        if (File.Exists(tmpFileSavePath + @"\" + projectName + "(加密技术标)" + jmExtTechCopy))
                            strAntimacroMD52 = FileOpi.HashFile(tmpFileSavePath + @"\" + projectName + "(加密技术标)" + jmExtTechCopy);
                    }
                    else if (TBContext.BasicDB.TBFileCount == "2")
                    {
                        if (File.Exists(tmpFileSavePath + @"\" + projectName + "(加密经济标)" + jmExt))
                            strAntimacroMD5 = FileOpi.HashFile(tmpFileSavePath + @"\" + projectName + "(加密经济标)" + jmExt);
                        if (File.Exists(tmpFileSavePath + @"\" + projectName + "(加密技术标)" + jmExtTechCopy))
                            strAntimacroMD52 = FileOpi.HashFile(tmpFileSavePath + @"\" + projectName + "(加密技术标)" + jmExtTechCopy);
                    }
                    tmpEncryXMLSavePath = FileOpi.HashFile(tmpFileSavePath + @"\" + projectName + "(不加密经济标)" + jmExtCopy);
                    tmpEncryXML2SavePath = FileOpi.HashFile(tmpFileSavePath + @"\" + projectName + "(不加密技术标)" + jmExtCopy);
                }
                else
                {
                    if (File.Exists(tmpFileSavePath + @"\" + projectName + "(加密)" + jmExt))
                        strAntimacroMD5 = FileOpi.HashFile(tmpFileSavePath + @"\" + projectName + "(加密)" + jmExt);
                    strAntimacroMD52 = FileOpi.HashFile(tmpFileSavePath + @"\" + projectName + "(不加密)" + jmExtCopy);
                }

                // Any mismatched pair deletes all six possible outputs, logs both sets of hashes
                // and asks for regeneration. For example, in a split run with TBFileCount "1", the
                // tuple (hash of TB(加密).xml, "", hash of TB.xml, hash of TB2.xml) must equal the
                // hashes of the (加密) copy, the absent technical encrypted copy and the two
                // unencrypted copies.
                if (tmpEncryMD5 != strAntimacroMD5 || tmpEncry2MD5 != strAntimacroMD52
                    || tmpEncrySavePath != tmpEncryXMLSavePath || tmpEncry2SavePath != tmpEncryXML2SavePath)
                {
                    FileOpi.Delete(tmpFileSavePath + @"\" + projectName + "(不加密)" + jmExtCopy);
                    FileOpi.Delete(tmpFileSavePath + @"\" + projectName + "(加密)" + jmExt);
                    FileOpi.Delete(tmpFileSavePath + @"\" + projectName + "(加密经济标)" + jmExt);
                    FileOpi.Delete(tmpFileSavePath + @"\" + projectName + "(加密技术标)" + jmExtTechCopy);
                    FileOpi.Delete(tmpFileSavePath + @"\" + projectName + "(不加密经济标)" + jmExtCopy);
                    FileOpi.Delete(tmpFileSavePath + @"\" + projectName + "(不加密技术标)" + jmExtCopy);
                    Golobal.Log.Error("投标文件生成出错!\r\n复制到指定目录时失败，原md5:" + tmpEncryMD5 + "和" + tmpEncry2MD5 +
                                      " 复制后md5:" + strAntimacroMD5 + "和" + strAntimacroMD52);
                    MsgBox.ShowError("投标文件生成出错，请重新生成!\r\n复制到指定目录时失败");
                    return;
                }
                // The reminder to bring the signing CA lock is left out for these five template
                // codes and when the CA type equals EMPCAType.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZTJZGYSWFB" ||
                   TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZTJBDBXWFB"
                   || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZTJBDJTWFB"
                   || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZTJBDDXLYWFB"
                   || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZTJBDCGWJFB"
                   )
                {
                    MsgBoxA.ShowInformation("文件生成成功!");
                }
                else if (TBContext.CAContext.CAType.ToString().Equals(TBContext.Instance.EMPCAType))
                {
                    MsgBoxA.ShowInformation("文件生成成功!");
                }
                else
                {
                    MsgBoxA.ShowInformation("文件生成成功!\r\n请务必携带当前生成标书时所插的CA锁按招标文件要求进行解密!");
                }
                if (IsCanBreak)
                {
                    // Explorer's /select argument opens the save folder with the named unencrypted
                    // file highlighted.
                    ComFunction.CallAppExRun("Explorer", "/select," + tmpFileSavePath +
                                                                  @"\" + projectName + "(不加密经济标)" + jmExtCopy/*上报文件名称*/);
                }
                else
                {
                    ComFunction.CallAppExRun("Explorer", "/select," + tmpFileSavePath +
                                                                  @"\" + projectName + "(不加密)" + jmExtCopy/*上报文件名称*/);
                }
            }
            catch (Exception exp)
            {
                // A NorvoBexException is recognised by its type name and rethrown as a new one
                // with the same message, so it reaches the caller. Any other exception is logged
                // and shown, and the project's backup folder is truncated.
                TBContext.FireProcessEnd();
                Type tp = exp.GetType();
                if (tp.Name == "NorvoBexException")
                {
                    throw new Bizlogic.Common.NorvoBexException(exp.Message);
                }
                Golobal.Log.Error("生成失败", exp);
                MsgBox.ShowError("生成失败:" + exp.Message);
                DirectoryOpi.TruncateDirPath(Application.StartupPath + @"\标书备份\" + ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH), false);
            }
            finally
            {
                // This runs for every exit from the try, including the early returns, so the page
                // is refreshed and the overlay is removed.
                this.RefreshPage();
                HideOpaqueLayer();
            }
        }


        /// <summary>
        /// 转换提示框
        /// </summary>
        /// <returns>true转换，false取消</returns>
        protected override bool ShowConvertFrm(ref bool IsRegistCert, ref DataTable KBYLB, ref bool IsNeedCheckBS, ref bool IsLimitBS, List<string> lstPdfLinks)
        {
            // The outputs are reset before the dialog so that a cancel leaves them false or null;
            // they are copied from the form only on OK. The form is topmost and receives TBContext
            // and the PDF link list from Check3.
            IsRegistCert = false;
            IsNeedCheckBS = false;
            IsLimitBS = false;
            KBYLB = null;
            BiaoShuInfoConfirm frm = new BiaoShuInfoConfirm();
            frm.TopMost = true;
            frm.TBContext = TBContext;
            frm.lstPdfLinks = lstPdfLinks;
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            KBYLB = frm.KBYLB;
            IsRegistCert = frm.IsRegistCert;
            IsNeedCheckBS = frm.IsNeedCheckBS;
            IsLimitBS = frm.IsLimitBS;

            return true;
        }




        /// <summary>
        /// Verifies one generated file. It splits the file with KaiBiaoManage.SeparateBS, checks
        /// each file in ProjectFileInfo.TBFileList, optionally checks the bill of quantities,
        /// imports into a temporary database and runs CheckBSExtern on it. Returns "" on success or
        /// a message otherwise. Each stage maps its exceptions to a fixed message, which the outer
        /// catch returns instead of throwing.
        /// </summary>
        protected override string CheckBS(string UnJMFile, BiaoShuManage.GenType TBFileType)
        {
            // The temporary database is 123.mdb, or 123.db3 when IsSpliteQB is set. A failed
            // delete of a leftover file is ignored.
            var path = TBContext.TemplateTmpPath + "123.mdb";
            try
            {
                if (BasicDB.Instance.IsSpliteQB)
                    path = TBContext.TemplateTmpPath + "123.db3";
                FileOpi.Delete(path);
            }
            catch { }
            TBContext.FireInitProcessBar("准备校验标书", 0, 100, ProcessEventArgs.SowType.ProcessDone, false);

            // TemplateTmpKBPath is emptied and recreated so the split output starts in an empty
            // folder.
            string tmpPath = TBContext.TemplateTmpKBPath;
            if (Directory.Exists(tmpPath))
            {
                Directory.Delete(tmpPath, true);
            }
            Directory.CreateDirectory(tmpPath);

            KaiBiaoManage kbManage = new KaiBiaoManage(TBContext);
            string strTBXMLFile, strTBCostXMLFile, strTBOther, strQDXMLFile;
            try
            {
                try
                {
                    kbManage.SeparateBS(UnJMFile, tmpPath,
                        out strTBXMLFile, out strTBCostXMLFile, out strTBOther, out strQDXMLFile);
                    foreach (var kv in TBContext.ProjectFileInfo.TBFileList)
                    {
                        foreach (string item in kv.Value)
                        {
                            // Each listed file must exist, and files with a .pdf extension in any
                            // letter case must also pass the IsPDF header test.
                            if (!System.IO.File.Exists(item))
                                throw new Exception("【" + item + "】不存在，请重新生成标书！");
                            if (System.IO.Path.GetExtension(item).ToLower().Equals(".pdf"))
                            {
                                using (var fs = new System.IO.FileStream(item, FileMode.Open, FileAccess.Read))
                                {
                                    byte[] btsIsPdf;
                                    try
                                    {
                                        // Only four bytes are read into a five-byte buffer, and
                                        // IsPDF looks at indexes 1 to 3.
                                        btsIsPdf = new byte[5];
                                        fs.Read(btsIsPdf, 0, 4);
                                        if (!IsPDF(btsIsPdf))
                                            throw new Exception("【" + item + "】此节点非PDF文件，请重新导入文件生成标书！");
                                    }
                                    catch (Exception ex)
                                    {
                                        // This catch also receives the not-PDF exception thrown
                                        // just above, so both cases end as the damaged-document
                                        // message. The outer catch then turns that into
                                        // "标书文件存在问题!".
                                        Golobal.Log.Error("文档已损坏", ex);
                                        throw new Exception("【" + item + "】文档已损坏，请重新导入文件生成标书！");
                                    }
                                    finally
                                    {
                                        if (fs != null)
                                            fs.Close();
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("拆分标书出错", ex);
                    throw new Exception("标书文件存在问题!");
                }
                try
                {
                    {
                        //如果清单存在，先校验清单
                        //20170826修改为：如果是清单计价模式，就需要校验清单
                        if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS != 1 && TBContext.ProjectFileInfo.CurrentProject.XMType == "1" && TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
                        {
                            // This check runs only when IsZGYS is not 1 and both XMType and
                            // BiaoDuanType are "1". The file stored under file type "99" is
                            // written to tmp\招标工程量清单.xml and checked against the split XML by
                            // CheckBSForm.
                            CheckBSForm frmCheck = new CheckBSForm();
                            frmCheck.TBContext = TBContext;
                            string QDxmlPath = TBContext.GetTemplatePath() + @"\tmp\招标工程量清单.xml";
                            byte[] QDzbData = TBContext.ProjectFileInfo.GetFileByFileType("99");
                            if (File.Exists(QDxmlPath))
                            {
                                File.Delete(QDxmlPath);
                            }
                            File.WriteAllBytes(QDxmlPath, QDzbData);

                            frmCheck.CheckBS(strTBXMLFile, QDxmlPath, false, true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("导入清单出错", ex);
                    throw new Exception("清单文件中存在问题!");
                }
                try
                {
                    // ImportBiaoShu fills the temporary database at path, which CheckBSExtern then
                    // inspects.
                    kbManage.ImportBiaoShu(strTBCostXMLFile, strTBOther, path);
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("导入标书出错", ex);
                    throw new Exception("标书文件中存在问题!");
                }
                //20170813根据校验实际报价和清单、图纸之和相等，增加校验
                string errorMsg = CheckBSExtern(path);//数据检查
                if (!string.IsNullOrEmpty(errorMsg))
                {
                    return errorMsg;
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                // The progress bar is always closed and the temporary database removed, with
                // delete errors ignored.
                TBContext.FireProcessEnd();
                try
                {
                    if (File.Exists(path)) File.Delete(path);
                }
                catch { }
            }
            return "";
        }

        /// <summary>
        /// Compares the bytes at indexes 1, 2 and 3 with fixed values and ignores index 0. Null or
        /// empty arrays return false, and any non-empty array must have at least four elements, as
        /// CheckBS's five-byte buffer does.
        /// </summary>
        public bool IsPDF(byte[] fbts)
        {
            if (fbts != null && fbts.Length > 0)
            {
                if (fbts[1] == 0x50 && fbts[2] == 0x44 && fbts[3] == 0x46)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Handles clicks on three grid columns (convert, view and sign) for data rows only, since
        /// header clicks have a RowIndex below 0. The row's DisplayType picks the handler.
        /// </summary>
        protected override void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.ColumnIndex == colConvertBS.Index) && e.RowIndex >= 0)
            {
                DataRowView mRow = dataGridView1.Rows[e.RowIndex].DataBoundItem as DataRowView;
                // DisplayType 23 rows must pass Check1 on a one-row view before converting; other
                // rows convert directly. The list reloads afterwards in both cases.
                if (mRow["DisplayType"].ToString() == "23")
                {
                    if (Check1(SingleDr2Dv(GetListData(), e.RowIndex)))
                    {
                        ConvertPDF(mRow["RealName"].ToString(), mRow["DisplayType"].ToString(), mRow["FileCatalog"].ToString());
                    }
                }
                else
                {
                    ConvertPDF(mRow["RealName"].ToString(), mRow["DisplayType"].ToString(), mRow["FileCatalog"].ToString());
                }
                ShowLoad();
            }
            else if ((e.ColumnIndex == colViewBS.Index) && e.RowIndex >= 0)
            {
                if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.UnSelected)
                {
                    MsgBoxA.ShowInformation("未认证成功，请重新认证后签章。");
                    return;
                }
                DataRowView mRow = dataGridView1.Rows[e.RowIndex].DataBoundItem as DataRowView;
                // For DisplayType 17 and 1 the drawings notice is only informational and the
                // viewer still opens; DisplayType 30 stops here.
                if (mRow["DisplayType"].ToString() == "17" || mRow["DisplayType"].ToString() == "1")
                {
                    MsgBoxA.ShowInformation("转换后的文件无法查看图纸文件，请在查看工具中查看对应文件！");
                }
                if (mRow["DisplayType"].ToString() == "30")
                {
                    MsgBoxA.ShowInformation("该菜单不支持查看，请在查看工具中查看对应文件！");
                    return;
                }
                // Technical rows (DisplayType 1) open TechQZ with its last flag false from the
                // view column and true from the sign column. Every other row uses PDFQZ in both
                // columns.
                if (mRow["DisplayType"].ToString() == "1")
                {
                    TechQZ(mRow["RealName"].ToString(), mRow["DisplayType"].ToString(), mRow["FileCatalog"].ToString(), false);
                }
                else
                {
                    PDFQZ(mRow["RealName"].ToString(), mRow["DisplayType"].ToString(), mRow["FileCatalog"].ToString());
                }
            }
            else if ((e.ColumnIndex == colBSQZ.Index) && e.RowIndex >= 0)
            {

                if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.UnSelected)
                {
                    MsgBoxA.ShowInformation("未认证成功，请重新认证后签章。");
                    return;
                }
                DataRowView mRow = dataGridView1.Rows[e.RowIndex].DataBoundItem as DataRowView;
                if (mRow["DisplayType"].ToString() == "1")
                {
                    TechQZ(mRow["RealName"].ToString(), mRow["DisplayType"].ToString(), mRow["FileCatalog"].ToString(), true);
                }
                else
                {
                    PDFQZ(mRow["RealName"].ToString(), mRow["DisplayType"].ToString(), mRow["FileCatalog"].ToString());
                }
            }
        }

        /// <summary>
        /// Opens one file's PDF in LorroLin.frmViewPDF for viewing and signing, then reloads the
        /// grid through ShowDataView. It returns silently when the DisplayType has no non-null
        /// entry in FormTypelst or when BaseForm.GetPDFPath yields no path.
        /// </summary>
        protected override void PDFQZ(string FileName, string DisplayType, string FileCatalog)
        {
            if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.UnSelected)
            {
                MsgBoxA.ShowInformation("请先选择证书认证方式！");
                return;
            }
            else if (TBContext.CAContext.IsCertInit == 0 && TBContext.Instance.IsSelectedEntity == Bizlogic.@global.BasicDB.CAModeSelected.ElectronicLock)
            {
                MsgBoxA.ShowInformation("请先选择证书认证方式！");
                return;
            }
            string cerSN = TBContext.CAContext.GetCertSN();
            if (string.IsNullOrEmpty(cerSN))
            {
                // An empty serial resets the mode to UnSelected without a message, so the next
                // attempt asks for certificate selection.
                TBContext.Instance.IsSelectedEntity = BasicDB.CAModeSelected.UnSelected;
                return;
            }
            if (!TBContext.FormTypelst.ContainsKey(DisplayType))
                return;
            Type tp = TBContext.FormTypelst[DisplayType];
            if (tp == null) return;

            BaseForm frm = new BaseForm();
            frm.TBContext = TBContext;
            frm.OpenNodeName = FileName;
            frm.FileCatalog = FileCatalog;
            string strPath = frm.GetPDFPath();
            if (string.IsNullOrEmpty(strPath)) return;
            bool IsQianZhang = true;
            // Catalogs recognised by IsAnBiaoCatalog open with IsQianZhang set to false.
            if (IsAnBiaoCatalog(FileCatalog))
            {
                IsQianZhang = false;
            }
            LorroLin.frmViewPDF form = new LorroLin.frmViewPDF();
            form.FilePath = strPath;
            form.Width = 1000; form.Height = 700;
            form.OpenNodeName = FileName;
            form.OpenFileCatalog = FileCatalog;
            form.TBContext = TBContext;
            form.IsQianZhang = IsQianZhang;
            form.ShowInTaskbar = true;
            form.Text = "文件签章";
            // Sign and delete-sign events go to cvrtFrm_AfterSign and cvrtFrm_AfterDelSign while
            // the modal viewer is open.
            form.AfterSign += new EventHandler<EventArgs>(cvrtFrm_AfterSign);
            form.AfterDelSign += new EventHandler<EventArgs>(cvrtFrm_AfterDelSign);
            form.StartPosition = FormStartPosition.CenterScreen;
            form.ShowDialog();
            ShowDataView();
        }

        /// <summary>
        /// Returns true only for the two -JSBAB template codes, and only when FileCatalog appears
        /// in the semicolon-separated AnBiaoFileCatalog project setting and TBFileForm gives that
        /// catalog DisplayType "25". For example, the setting "A; B;" splits into "A" and " B", so
        /// catalog "B" matches after trimming, provided its DisplayType is 25.
        /// </summary>
        protected bool IsAnBiaoCatalog(string FileCatalog)
        {
            bool IsAnBiaoCatalog = false;
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTZBWJFB-JSBAB" ||
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGTTBXWJFB-JSBAB")
            {
                //特殊类型，允许菜单双方盖章 
                string strMenu = TBContext.ProjectFileInfo.GetProjectInforEx("AnBiaoFileCatalog");
                if (!string.IsNullOrEmpty(strMenu))
                {
                    // The DisplayType is queried once before the loop, and the catalog text goes
                    // through ReplaceSql first.
                    string strDisplayType = TBContext.ProjectFileInfo.ExecuteToString("select DisplayType from TBFileForm where FileCatalog ='" + ComFunction.ReplaceSql(FileCatalog) + "'");

                    var vType = strMenu.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var item in vType)
                    {
                        if (item.Trim() == FileCatalog.Trim() && strDisplayType == "25")
                        {
                            IsAnBiaoCatalog = true;
                            break;
                        }
                    }
                }
            }
            return IsAnBiaoCatalog;
        }

        /// <summary>
        /// Runs batch signing after the same certificate checks as PDFQZ plus Check1. It opens
        /// SignfrmViewPDF maximised over the rows whose IsNeedQianZhang is non-zero, then refreshes
        /// the page. If no row needs a signature, it ends with an information message.
        /// </summary>
        protected override void pStepQZ_Click(object sender, EventArgs e)
        {
            ShowOpaqueLayer(mainPanel, 125, true);
            if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.UnSelected)
            {
                MsgBoxA.ShowInformation("请先选择证书认证方式！");
                HideOpaqueLayer();
                return;
            }
            else if (TBContext.CAContext.IsCertInit == 0 && TBContext.Instance.IsSelectedEntity == Bizlogic.@global.BasicDB.CAModeSelected.ElectronicLock)
            {
                MsgBoxA.ShowInformation("请先选择证书认证方式！");
                HideOpaqueLayer();
                return;
            }
            string cerSN = TBContext.CAContext.GetCertSN();
            if (string.IsNullOrEmpty(cerSN))
            {
                TBContext.Instance.IsSelectedEntity = BasicDB.CAModeSelected.UnSelected;
                HideOpaqueLayer();
                return;
            }
            DataView mdv = GetListData();
            if (!Check1(mdv))
            {
                HideOpaqueLayer();
                return; //检查所有文件是否转换完毕
            }

            // RowFilter narrows the same view that is passed to the signing form.
            mdv.RowFilter = "IsNeedQianZhang<>0 ";

            if (mdv.Count == 0)
            {
                MsgBoxA.ShowInformation("根据招标文件要求此次投标无需签章！");
                HideOpaqueLayer();
                return;
            }
            // Batch mode on TBCABase is turned on only when the recognition mode is "CA" with an
            // electronic lock. The static flags IsBatchSign and IsH5Init are both reset to false
            // once the dialog closes.
            if (TBContext.Instance.CAContext.GetRecognitionInfo("mode").Equals("CA")
               && TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.ElectronicLock)
            {
                TBCABase.IsBatchSign = true;
            }
            var frm = new SignfrmViewPDF(mdv, TBContext);
            frm.IsQianZhang = true;
            frm.WindowState = FormWindowState.Maximized;
            frm.ShowDialog();
            this.RefreshPage();
            HideOpaqueLayer();
            TBCABase.IsBatchSign = false;
            TBCABase.IsH5Init = false;
        }
    }
}
