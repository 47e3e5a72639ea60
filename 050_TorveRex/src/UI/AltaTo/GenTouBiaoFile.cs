/*
 * Overrides the bid-file generation step of a base page. A click runs a fixed chain of checks,
 * asks for options in a confirmation dialog, and builds one or two XML bid files. When a
 * certificate is present and encryption is needed, it encrypts them through the CA context. It
 * then copies the results to a backup folder and to a chosen folder and verifies each copy by
 * hash. CheckTBDW compares the bidder name in the bill-of-quantities file with the certificate's
 * unit name and a unit name taken from SoftNum, using the native StringSet export and, for split
 * bills, the external CryptoTool process; GetZBQDVersion and GetStandardVersion supply the
 * tender-bill version that CheckTBDW needs for type-3 projects. The progress bar, the opaque
 * overlay and the temporary files under TBContext's template paths are shared state, so every exit
 * path ends the bar and hides the overlay.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using log4net;
using TorveRex.Bizlogic.Votes;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace TorveRex.UI.AltaTo
{
    [Bizlogic.TBUI("-100", true)]
    public class GenTouBiaoFile : TorveRex.UI.GenBiaoShu.GenTouBiaoFile
    {
        /// <summary>
        /// Native export that takes a string and returns a pointer to a string. In this class
        /// CheckTBDW is its only caller and reads the result with Marshal.PtrToStringAnsi; with no
        /// CharSet given, the argument is marshalled as ANSI.
        /// </summary>
        [DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);

        /// <summary>
        /// Shows the BiaoShuInfoConfirm dialog on top of other windows, handing it the context and
        /// the PDF links gathered by Check3. All four ref values are reset first, so on cancel the
        /// caller gets false flags and a null KBYLB along with the false return. Only an OK result
        /// copies the dialog's registration, check and limit choices and its KBYLB table back.
        /// </summary>
        protected override bool ShowConvertFrm(ref bool IsRegistCert, ref DataTable KBYLB, ref bool IsNeedCheckBS, ref bool IsLimitBS, List<string> lstPdfLinks)
        {
            IsRegistCert = false;
            IsNeedCheckBS = false;
            IsLimitBS = false;
            KBYLB = null;
            BiaoShuInfoConfirm frm = new BiaoShuInfoConfirm();
            frm.TopMost = true;
            frm.TBContext = this.TBContext;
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
        /// 检测投标单位是否与生成工程量清单的单位一致
        /// </summary>
        /// <returns></returns>
        private bool CheckTBDW()
        {
            // Returns true on every path, so a name mismatch only raises an information box and
            // never stops pStepGen_Click. The check is skipped outright when no type-330 file is
            // stored. The stored bytes are written to TemplateTmpPath under their stored name,
            // replacing any earlier copy, and then read back from disk by XmlReader.
            string FileName = "";
            byte[] FileValue = TBContext.ProjectFileInfo.GetFileByFileType("330", out FileName, 0);
            if (FileValue == null)
            {     //这种情况是投标文件创建的时候没有生成工程量清单文件，在07年以前的系统上可能有这种情况
                DialogResult = DialogResult.OK;
                return true;
            }
            string Folder = TBContext.TemplateTmpPath;
            if ((File.Exists(Folder + "\\" + FileName)))
            {
                File.Delete(Folder + "\\" + FileName);
            }
            File.WriteAllBytes(Folder + "\\" + FileName, FileValue);
            string SoftNum = "";
            string loginSerialNo = "";
            string Tbr = "";
            // Unit name from the CA certificate. It must equal both the bidder name read from the
            // file and the second ';'-separated part of SoftNum for the check to pass quietly.
            string DWName = TBContext.CAContext.GetCertUnitName();
            //论标文件里面不生工程量清单文件
            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3" && GetZBQDVersion() == "1.0")
            {
                // Reached only for type-3 projects whose tender bill reports version "1.0". The &&
                // short-circuits, so GetZBQDVersion, which decompresses and parses the tender
                // bill, runs only for type 3.
                return true;
            }

            //解压清单，获取投标人信息
            if (TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1")
            {
                // When the project flag ISFJQD is "1" the stored file is a zip. It is unpacked
                // into a fresh 投标解压清单 folder under TemplatePath, its XM.xml is copied next to the
                // stored file, and FileName is switched so the readers below parse XM.xml instead
                // of the zip.
                string zippath = TBContext.TemplatePath + "\\投标解压清单";
                //先删除之前的目录下的文件
                if (Directory.Exists(zippath))
                {
                    // Removing the old folder first keeps files from an earlier unpack from mixing
                    // with this one.
                    Directory.Delete(zippath, true);
                }

                ZipFile myzip = new Bizlogic.Common.ZipFile();
                myzip.UnZipFile(Folder + "\\" + FileName, zippath, "");
                FileName = "XM.xml";
                if (File.Exists(Folder + "\\" + FileName))
                {
                    File.Delete(Folder + "\\" + FileName);
                }
                File.Copy(zippath + "\\XM.xml", Folder + "\\" + FileName);
            }

            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
            {
                // Type-1 layout: a forward-only scan takes SoftNum from JingJiBiao and stops at
                // the first TouBiaoXx or Tbxx element, so any of these that appears after the
                // stopping element is never read and keeps its empty default. Tbxx supplies Tbr,
                // and the Realname later passed to CryptoTool, only when ISFJQD is "1".
                XmlReader reader1 = XmlReader.Create(Folder + "\\" + FileName);
                while (reader1.Read())
                {
                    if (reader1.NodeType == XmlNodeType.Element)
                    {
                        if (reader1.Name == "JingJiBiao")
                        {
                            SoftNum = reader1.GetAttribute("SoftNum");
                        }
                        else if (reader1.Name == "TouBiaoXx")
                        {
                            Tbr = reader1.GetAttribute("Tbr");
                            break;
                        }
                        else if (reader1.Name == "Tbxx")
                        {
                            if (TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1")
                            {
                                Tbr = reader1.GetAttribute("Tbr");
                                loginSerialNo = reader1.GetAttribute("Realname");
                            }
                            break;
                        }
                    }
                }
                reader1.Close();
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2"
                || TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
            {
                // Types 2 and 3 keep the bidder in TouBiaoXx and SoftNum in Jyxx. The scan stops
                // at Jyxx, so a TouBiaoXx placed after it is not read. A missing Tbr attribute
                // leaves Tbr null, and the comparison below then throws into the silent catch.
                XmlReader reader1 = XmlReader.Create(Folder + "\\" + FileName);
                while (reader1.Read())
                {
                    if (reader1.NodeType == XmlNodeType.Element)
                    {
                        if (reader1.Name == "TouBiaoXx")
                        {
                            Tbr = reader1.GetAttribute("Tbr");
                        }
                        else if (reader1.Name == "Jyxx")
                        {
                            SoftNum = reader1.GetAttribute("SoftNum");
                            break;
                        }
                    }
                }
                reader1.Close();
            }
            try
            {
                // SoftNum from the file is passed through the native StringSet export and the
                // returned pointer is read back as an ANSI string. The comparison below expects
                // the result to contain ';' with the unit name in the second part.
                SoftNum = Marshal.PtrToStringAnsi(StringSet(SoftNum));
                if (TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1")
                {
                    // For split bills the SoftNum decoded above is replaced: CryptoTool's output
                    // is cut at the first full-width '；' and prefixed with a fixed head ending in
                    // ';'. Example: output "UnitA；rest" gives "11111;UnitA", whose Split(';')[1]
                    // is "UnitA". An empty tool output gives "11111;" and an empty second part,
                    // and any exception here keeps the StringSet result.
                    try
                    {
                        string head = "11111;";
                        string content = this.ExecuteCryptoToolSync(loginSerialNo);
                        SoftNum = head + content.Split('；')[0];
                    }
                    catch (Exception)
                    {
                    }
                }
                Golobal.Log.Error("SoftNum信息：" + SoftNum + "锁单位信息：" + DWName);
                //导出工程量清单时没有工程名称,以单位名称和锁单位名称比较
                if (Tbr.Equals(DWName) && Tbr.Equals(SoftNum.Split(';')[1]) && DWName.Equals(SoftNum.Split(';')[1]))
                {

                }
                else
                {
                    // All three comparisons are ordinal and case-sensitive. A SoftNum with no ';'
                    // makes Split(';')[1] throw IndexOutOfRangeException, which the outer catch
                    // swallows, so no message is shown in that case.
                    MsgBoxA.ShowInformation("制作工程量清单中的单位名称与投标文件锁中单位不一致，为防止废标风险，请修改工程量清单中的单位名称后再上传。");
                }
            }
            catch
            {
                //清单Softnum缺失不处理
            }
            return true;
        }

        /// <summary>
        /// 获取操作系统位数（32位或64位）
        /// </summary>
        /// <returns>系统位数字符串</returns>
        private string GetOSArchitecture()
        {
            try
            {
                // The result names the subfolder of the startup directory that
                // ExecuteCryptoToolSync looks in. "未知" is returned only if the property throws,
                // and the tool path is then built under a 未知 folder instead.
                return Environment.Is64BitOperatingSystem ? "64位" : "32位";
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("获取操作系统位数失败: " + ex.Message, ex);
                return "未知";
            }
        }
        /// <summary>
        /// 同步执行CryptoTool.exe，阻塞调用线程直到执行完毕
        /// </summary>
        /// <param name="Realname">命令行参数</param>
        /// <returns>程序输出，失败返回空字符串</returns>
        protected string ExecuteCryptoToolSync(string Realname)
        {
            // 获取当前应用程序目录
            string os = this.GetOSArchitecture() + "\\CryptoTool.exe";
            // Example: on a 64-bit system the tool is looked for at
            // <StartupPath>\64位\CryptoTool.exe. A missing file is logged and gives "", which
            // CheckTBDW turns into a SoftNum of just the fixed head.
            string cryptoToolPath = Path.Combine(Application.StartupPath, os);

            // 检查加密工具是否存在
            if (!File.Exists(cryptoToolPath))
            {
                Golobal.Log.Error("找不到加密工具: " + cryptoToolPath);
                return "";
            }

            try
            {
                // Realname is wrapped in double quotes with inner quotes backslash-escaped, so a
                // name with spaces stays one argument; null becomes an empty quoted argument.
                // Example: a"b is passed as "a\"b". Two fixed arguments follow it.
                string quotedRealname = "\"" + (Realname ?? "").Replace("\"", "\\\"") + "\"";
                // 创建进程启动信息
                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    FileName = cryptoToolPath,
                    Arguments = quotedRealname + " 2 \"<CRYPTO_TOOL_KEY>\" ",
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    WorkingDirectory = Path.GetDirectoryName(cryptoToolPath)
                };

                // Redirecting both output streams requires UseShellExecute false. CreateNoWindow
                // and the hidden window style keep a console from appearing, and a null process is
                // treated as failure.
                using (Process process = Process.Start(startInfo))
                {
                    if (process == null)
                    {
                        Golobal.Log.Error("无法启动加密工具进程");
                        return "";
                    }

                    // Blocks the calling UI thread for up to 5000 ms. A tool still running after
                    // that is killed and yields "", so a hung tool costs at most about five
                    // seconds.
                    bool exited = process.WaitForExit(5000); // 5秒超时

                    if (!exited)
                    {
                        try
                        {
                            // HasExited is checked again because the process can finish between
                            // the timeout and Kill. A failed Kill is only logged.
                            if (!process.HasExited)
                            {
                                process.Kill();
                            }
                        }
                        catch (Exception killEx)
                        {
                            Golobal.Log.Warn("尝试终止超时进程失败: " + killEx.Message, killEx);
                        }
                        return "";
                    }

                    // 读取输出和错误
                    string output = process.StandardOutput.ReadToEnd().Trim();
                    // Both streams are read only after the process has exited, and both are
                    // trimmed of surrounding whitespace.
                    string error = process.StandardError.ReadToEnd().Trim();

                    Golobal.Log.Info($"CryptoTool 执行详情 - 退出代码: {process.ExitCode}, 输出: '{output}', 错误: '{error}'");

                    // 主要判断标准：是否有标准输出
                    // CryptoTool可能不总是返回0，但成功执行时会有输出
                    if (!string.IsNullOrEmpty(output))
                    {
                        // Any non-empty output counts as success, whatever the exit code.
                        Golobal.Log.Info("成功获取 CryptoTool 输出");
                        return output;
                    }

                    // 如果没有输出，再检查退出代码
                    if (process.ExitCode == 0)
                    {
                        // 退出代码为0但没有输出，可能是正常情况
                        return output;
                    }

                    // 既没有输出又有错误退出代码，才算真正失败
                    string errorMessage = $"程序执行失败，退出代码:{process.ExitCode}";
                    // Only empty output with a non-zero exit code reaches here. The error-stream
                    // text is appended to the log entry when present, and "" is returned.
                    if (!string.IsNullOrEmpty(error))
                    {
                        errorMessage += $", 错误信息: {error}";
                    }
                    Golobal.Log.Error(errorMessage);
                    return "";
                }
            }
            catch (Exception ex)
            {
                // Exceptions from starting or reading the process are logged and give "" rather
                // than reaching CheckTBDW.
                Golobal.Log.Error("执行 CryptoTool64.exe 失败:" + ex.Message, ex);
                return "";
            }
        }
        /// <summary>
        /// Runs the whole generation on the UI thread. Checks before the try block hide the overlay
        /// themselves on failure. Once inside the try, every return and exception passes through
        /// finally, which refreshes the page and hides the overlay. The progress bar runs twice:
        /// once for the checks, ending before the options dialog, and once for generation.
        /// </summary>
        protected override void pStepGen_Click(object sender, EventArgs e)
        {
            ShowOpaqueLayer(this.mainPanel, 125);
            // Stops before any progress bar is started when no CA mode has been chosen.
            if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.NoCA)
            {
                TorveRex.Bizlogic.Common.MsgBoxA.ShowInformation("请先选择证书认证方式！");
                HideOpaqueLayer();
                return;
            }

            //判断文件是否残损
            string strRecord = ComFunction.GetRepositoryFile();
            // A non-empty record is only shown; generation continues after it.
            if (!string.IsNullOrEmpty(strRecord))
            {
                TorveRex.Bizlogic.Common.MsgBoxA.ShowInformation(strRecord);
            }

            TBContext.FireInitProcessBar("文件检测中，请稍候....", 0, 100, TorveRex.Bizlogic.ProcessEventArgs.SowType.Step);
            //文件检测
            List<string> lstPdfLinks = null;
            // The same file-list view is handed to Check1, Check2 and Check3 here and to Check5
            // after the dialog.
            DataView dvTBFiles = GetListData();
            TBContext.FireDoProcess("检测文件是否完成", 20);
            Golobal.Log.Info("检测文件是否完成");
            // Each check below advances the bar to a fixed percentage (20, 40, 60, 80, 99) before
            // it runs. A false result ends the bar, hides the overlay and returns, so the order
            // decides which problem the user sees first.
            if (Check1(dvTBFiles) == false)
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            TBContext.FireDoProcess("检测是否转PDF", 40);
            Golobal.Log.Info("检测是否转PDF");
            if (Check2(dvTBFiles) == false)
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            TBContext.FireDoProcess("检测PDF超链接是否正常", 60);
            Golobal.Log.Info("检测PDF超链接是否正常");
            // Check3 also supplies lstPdfLinks through its out parameter, which is later handed to
            // ShowConvertFrm.
            if (Check3(dvTBFiles, out lstPdfLinks) == false)
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            TBContext.FireDoProcess("检测PDF文件中是否存在章", 80);
            Golobal.Log.Info("检测PDF文件中是否存在章");
            if (CheckSignCount() == false)
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            TBContext.FireDoProcess("检测投标文件菜单是否符合招标文件要求", 99);
            Golobal.Log.Info("检测投标文件菜单是否符合招标文件要求");
            if (CheckTBFileForm() == false)
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }

            // IfAllNodesFinish runs only when the ZiZhiCodes setting for the project's tender
            // template code is non-empty after trimming.
            if (!string.IsNullOrEmpty(TBContext.BasicDB.GetConfigFromFBList("ZiZhiCodes", TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode).Trim()))
            {
                if (IfAllNodesFinish() == false)
                {
                    TBContext.FireProcessEnd();
                    HideOpaqueLayer();
                    return;
                }
            }
            if (CheckTBDW() == false)
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            // The check phase's bar ends here, before the modal options dialog opens.
            TBContext.FireProcessEnd();

            bool IsRegistCert = false;//是否需要登记证书
            bool IsNeedCheckBS=false;//是否需要校验
            bool IsLimitBS=false;//是否限定校验次数
            DataTable KBYLB = null;
            // Cancelling the dialog returns before any output path is built. Only the overlay
            // needs hiding, because no progress bar is active.
            if (ShowConvertFrm(ref IsRegistCert, ref KBYLB, ref IsNeedCheckBS,ref IsLimitBS,lstPdfLinks) ==false)
            {
                HideOpaqueLayer();
                return;
            }
            // A failed Check5 blocks generation only when the dialog set IsLimitBS; otherwise
            // generation continues despite the failure.
            if (Check5(dvTBFiles) == false)
            {
                if (IsLimitBS)
                {//限定投标文件校验情况，如果校验失败，则不允许生成解密文件
                    HideOpaqueLayer();
                    return;
                }
            }

            // ifxsxf chooses, for the rest of the method, between one combined bid file and a
            // split pair (TB.xml plus TB2.xml).
            bool ifxsxf = IXSXF();

            #region 变量
            string BuildProjectName = TBContext.ProjectFileInfo.ProjectName;
            // The project code is passed through ReplaceFileName before it is used as the backup
            // subfolder name.
            string gcbh = ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH);
            // Output extensions are derived from FileFilter. Example: with ".abc", NewFilterTF is
            // ".abcTF", NewFilterTF2 ".nabcTF" and NewFilterSF2 ".tabcTF". For IsZGYS == 1 the
            // first two become ".abcSF" and ".nabcSF", while NewFilterSF2 is unchanged.
            string NewFilterTF = TBContext.BasicDB.FileFilter + "TF";
            string NewFilterTF2 = TBContext.BasicDB.FileFilter.Replace(".", ".n") + "TF";
            string NewFilterSF2 = ".t" + TBContext.BasicDB.FileFilter.Replace(".", "") + "TF";
            if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
            {
                NewFilterTF2 = NewFilterTF2.Replace("TF", "SF");
                NewFilterTF = NewFilterTF.Replace("TF", "SF");
            }
            // Backup copies go under <StartupPath>\标书备份\<project code>. The same path is truncated
            // by the catch block and by a failed bid check.
            string BiaoShu_Temp_Path = Application.StartupPath + "\\标书备份\\" + gcbh;
            Bizlogic.Common.DirectoryOpi.Exists(BiaoShu_Temp_Path, true);

            //生成路径
            Bizlogic.Common.FileOpi.Delete(BiaoShu_Temp_Path + "\\" + BuildProjectName + "(不加密)" + NewFilterTF2);
            // Earlier backups with the same names are removed because the later File.Copy calls do
            // not overwrite and would throw on an existing file.
            Bizlogic.Common.FileOpi.Delete(BiaoShu_Temp_Path + "\\" + BuildProjectName + NewFilterTF);
            Bizlogic.Common.FileOpi.Delete(BiaoShu_Temp_Path + "\\" + BuildProjectName + "(不加密经济标)" + NewFilterTF2);
            Bizlogic.Common.FileOpi.Delete(BiaoShu_Temp_Path + "\\" + BuildProjectName + "(不加密技术标)" + NewFilterTF2);
            Bizlogic.Common.FileOpi.Delete(BiaoShu_Temp_Path + "\\" + BuildProjectName + "(加密经济标)" + NewFilterTF);
            Bizlogic.Common.FileOpi.Delete(BiaoShu_Temp_Path + "\\" + BuildProjectName + "(加密技术标)" + NewFilterSF2);
            #endregion


            //XML生成 
            try
            {
                // Second progress run, for generation; every failure path inside the try ends it.
                TBContext.FireInitProcessBar("文件生成中，请稍候....", 0, 100, TorveRex.Bizlogic.ProcessEventArgs.SowType.Step);
                #region 检测CA锁
                // When the all-in-one bidding machine is installed, its registered company name
                // must equal the certificate's unit name. An empty or different name stops
                // generation with an error that lists both names.
                if (TBContext.TalmeLiaContext.IsInstallTalmeLia())
                {
                    string localOrgName = TBContext.TalmeLiaContext.GetCompanyName();
                    if (string.IsNullOrEmpty(localOrgName) || !localOrgName.Equals(TBContext.CAContext.GetCertUnitName()))
                    {
                        Golobal.Log.Error("当前投标单位非投标一体机注册单位，无法生成文件！一体机：" + localOrgName + ";CA锁：" + TBContext.CAContext.GetCertUnitName());
                        TorveRex.Bizlogic.Common.MsgBoxA.ShowError("当前投标单位非投标一体机注册单位，无法生成文件！" + Environment.NewLine + "一体机单位名称为：" + localOrgName + Environment.NewLine + "当前CA锁单位名称为：" + TBContext.CAContext.GetCertUnitName());
                        TBContext.FireProcessEnd();
                        return;
                    }
                }
                // An empty certificate serial number means no CA lock. Outside IsZGYS == 1 the
                // user may still continue, and then only unencrypted files are produced because
                // IsHaveCAZhengShu becomes false.
                string sSignerInfo = TBContext.CAContext.GetCertSN();
                if (string.IsNullOrEmpty(sSignerInfo) && TBContext.ProjectFileInfo.CurrentProject.IsZGYS != 1)
                {
                    if (TorveRex.Bizlogic.Common.MsgBoxA.ShowQuestionYesNo("未检测到CA锁，将无法生成加密文件！是否继续？") == false)
                    {
                        TBContext.FireProcessEnd();
                        return;
                    }
                }
                // Fallback chain for the bidder unit name: a blank, "none" or single-space value
                // is replaced by the certificate unit name. If that is still empty or "none",
                // DWName from QyXinYongList is used.
                if (string.IsNullOrEmpty(TBContext.TBDW) || TBContext.TBDW == "none" || TBContext.TBDW == " ")
                {
                    TBContext.TBDW = TBContext.CAContext.GetCertUnitName();
                }
                if (TBContext.TBDW == "none" || TBContext.TBDW == "" || TBContext.TBDW == null)
                {
                    TBContext.TBDW = TBContext.ProjectFileInfo.ExecuteToString("select DWName from QyXinYongList", null);
                }

                // This flag, together with IsNeedJM(), gates encryption, the encrypted backups and
                // the encrypted output copies.
                TBContext.IsHaveCAZhengShu = !string.IsNullOrEmpty(sSignerInfo);
                #endregion
                #region 开始生成标书
                // TB.xml and TB2.xml are deleted first, so the later existence test on TB2.xml
                // reflects only this run.
                string TbXmlPath = TBContext.TemplatePath + "\\TB.xml";
                Bizlogic.Common.FileOpi.Delete(TbXmlPath);

                //规范中还独立出技术标和商务标，继续添加此功能
                string TbXmlPath2 = TBContext.TemplatePath + "\\TB2.xml";
                Bizlogic.Common.FileOpi.Delete(TbXmlPath2);
                // temp_TB is recreated empty on each run.
                string glFolder = TBContext.TemplatePath + "\\temp_TB";
                if (Directory.Exists(glFolder))
                {
                    Directory.Delete(glFolder, true);
                }
                Directory.CreateDirectory(glFolder);
                //生成标书文件目录
                string gl_Bid_Key = "";
                string gl_Bid_Key2 = "";
                // genType is state read by CreatXMLFiles, so it is set immediately before each
                // call. Split mode writes the STB file to TB.xml and the JSB file to TB2.xml and
                // keeps both returned keys; otherwise only TB.xml is written, with NoXSXF.
                if (ifxsxf)
                {
                    TBContext.BiaoShuManage.genType = BiaoShuManage.GenType.STB;
                    gl_Bid_Key = TBContext.BiaoShuManage.CreatXMLFiles(TbXmlPath, KBYLB);
                    TBContext.BiaoShuManage.genType = BiaoShuManage.GenType.JSB;
                    gl_Bid_Key2 = TBContext.BiaoShuManage.CreatXMLFiles(TbXmlPath2, KBYLB);
                }
                else
                {
                    TBContext.BiaoShuManage.genType = BiaoShuManage.GenType.NoXSXF;
                    gl_Bid_Key = TBContext.BiaoShuManage.CreatXMLFiles(TbXmlPath, KBYLB);
                }
                #endregion

                #region xsd校验
                TBContext.FireDoProcess("XSD校验", 55);

                string checkResult = "";
                string checkResult2 = "";
                // Encryption runs only with a certificate and when IsNeedJM() agrees. Otherwise
                // checkResult and checkResult2 stay empty, and the hash and copy steps below rely
                // on that.
                if (TBContext.IsHaveCAZhengShu && IsNeedJM())
                {
                    #region 检测投标人名称
                    // Names shorter than five characters open the GZ007 tip with the name filled
                    // in; only OK lets generation go on.
                    if (TBContext.TBDW.Length < 5)
                    {//投标人名称内含有数字投标人名称存在为空和数字问题
                        string tag = "GZ007";
                        Dictionary<string, string> d1 = new Dictionary<string, string>();
                        d1.Add("TBDW", TBContext.TBDW);
                        d1.Add("_solutionTitle", "具体步骤：");
                        MsgTips frm2 = new MsgTips(tag, d1);
                        if (frm2.ShowDialog() != DialogResult.OK)
                        {
                            TBContext.FireProcessEnd();
                            return;
                        }
                    }
                    #endregion
                    #region 检测标书大小
                    // Encrypted output paths handed to the CA tool. TB(加密).xml and the tenderer
                    // certificate file are deleted first, so the existence check after encryption
                    // cannot see an old TB(加密).xml.
                    checkResult = TBContext.TemplatePath + "\\TB(加密).xml";
                    checkResult2 = TBContext.TemplatePath + "\\TB技术标(加密).xml";
                    string cerCetaPath = TBContext.TemplatePath + "\\" + "ZBRcer.cer";
                    FileOpi.Delete(checkResult);
                    FileOpi.Delete(cerCetaPath);
                    #region 生成公钥文件
                    // The tenderer's encryption public key comes from the first row of ZBRPubKey;
                    // an empty table makes dv[0] throw, which the catch reports as a generation
                    // failure. The bytes are Base64-encoded and wrapped in PEM certificate
                    // markers, producing the file passed as CertPath.
                    DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select ZBREncryptPubKey from ZBRPubKey");
                    byte[] bt = dv[0][0] as byte[];
                    string pathCertBase64 = Convert.ToBase64String(bt);
                    pathCertBase64 = pathCertBase64.Replace('\r', ' ');
                    pathCertBase64 = pathCertBase64.Replace(" ", "");
                    string tempCer = "-----BEGIN CERTIFICATE-----\r\n" + pathCertBase64 + "\r\n-----END CERTIFICATE-----";
                    File.WriteAllText(cerCetaPath, tempCer);
                    #endregion

                    // The size prompts use binary megabytes: 104857600 is 100 × 1024 × 1024 and
                    // 52428800 is 50 × 1024 × 1024. Example: a 60,000,000-byte TB.xml falls in the
                    // second band and opens GZ001 with FileSize "50"; below 52428800 bytes no
                    // prompt appears. Only TB.xml is measured.
                    long TbXmlPathFileinfo = new FileInfo(TbXmlPath).Length;
                    if (TbXmlPathFileinfo >= 104857600)
                    {
                        string tag = "GZ001";
                        Dictionary<string, string> d1 = new Dictionary<string, string>();
                        d1.Add("FileSize", "100");
                        MsgTips frm2 = new MsgTips(tag, d1);
                        if (frm2.ShowDialog() != DialogResult.OK)
                        {
                            TBContext.FireProcessEnd();
                            return;
                        }
                    }
                    if ((TbXmlPathFileinfo >= 52428800) & (TbXmlPathFileinfo < 104857600))
                    {
                        string tag = "GZ001";
                        Dictionary<string, string> d1 = new Dictionary<string, string>();
                        d1.Add("FileSize", "50");
                        MsgTips frm2 = new MsgTips(tag, d1);
                        if (frm2.ShowDialog() != DialogResult.OK)
                        {
                            TBContext.FireProcessEnd();
                            return;
                        }
                    }
                    #endregion

                    #region 生成加密文件

                    TBContext.FireDoProcess("文件加密", 60);
                    // Routes the CA library's import progress to ImportProgressBar for the
                    // encryption phase.
                    NorvoBex.CABase.importProcess += ImportProgressBar;
                    #region 调用加密
                    string appVersion = BasicDB.Instance.BanBenHao;
                    // The hash of the version string is sent as FileType, and the plain version as
                    // SoftVersion.
                    string appVersionHashed = ComFunction.ComputeHashString(Encoding.UTF8.GetBytes(appVersion));
                    // The section's code and name are both passed through ReplaceZhunYiFileName,
                    // and the name also has "m³" spelled out as 立方米.
                    string NodeCode = ComFunction.ReplaceZhunYiFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH);
                    string NodeName = ComFunction.ReplaceZhunYiFileName(TBContext.ProjectFileInfo.CurrentProject.GCMC).Replace("m³", "立方米");
                    var p = TBContext.CAContext.CAParamInstance();
                    //不加密序列文件路径和技术文件路径(分开投标的路径带*_@_#符号)
                    p["OrgFilePath"] = ifxsxf ? TbXmlPath2 + "*_@_#" + TbXmlPath : TbXmlPath;
                    // Multiple paths are joined with "*_@_#", technical file first, e.g.
                    // "...\TB技术标(加密).xml*_@_#...\TB(加密).xml". Two encrypted outputs are requested
                    // only in split mode with TBFileCount "2". The source list above and
                    // FileGLGuid below use the same order.
                    p["TBFilePath"] = ifxsxf && TBContext.BasicDB.TBFileCount == "2" ? checkResult2 + "*_@_#" + checkResult : checkResult;
                    // IsZGYS == 1 forces CryptType "4", whatever JiaMi says.
                    p["CryptType"] = TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 ? "4" : (BasicDB.Instance.JiaMi.ToString());//触屏版处加密方式设置为不加密
                    // AppSecret is cleared unless the CA type matches EMPCAType; the
                    // special-project branch below sets it again.
                    if (!TBContext.CAContext.CAType.ToString().Equals(TBContext.Instance.EMPCAType))
                    {
                        p["AppSecret"] = "";
                    }
                    // The special-project branch applies only when IsZhongZhaoProject is set and
                    // the certificate's catype equals QGCAType. It sets EncryMode "5", the ZZ
                    // service parameters, AppSecret and QrCodeType "2". Every other case uses
                    // QrCodeType "9", with EncryMode "3" or "1" by IsSMAlgorithm.
                    if (TBContext.BasicDB.IsZhongZhaoProject && TBContext.CAContext.GetRecognitionInfo("catype").Equals(TBContext.QGCAType))
                    {
                        //中招按照中招公司要求传入加密所需参数
                        p["EncryMode"] = "5";//加密模式，国密加密3或者中招使用的RSA加密
                        p["ZZTradingSystemCode"] = TBContext.BasicDB.ZZ_TradingSystemCode;
                        p["ZZCaShareComponentServiceUrl"] = TBContext.BasicDB.ZZ_ServiceUrl;
                        p["ZZClientId"] = TBContext.BasicDB.ZZ_ClientId;
                        p["ZZClientSecret"] = TBContext.BasicDB.ZZ_ClientSecret;
                        p["ZZSignatureSecret"] = TBContext.BasicDB.ZZ_SignatureSecret;
                        p["AppSecret"] = TBContext.BasicDB.AppSecret;
                        p["QrCodeType"] = "2";//中招需求：中招二维码类型 QrCodeType需要额外传入

                    }
                    else
                    {
                        p["QrCodeType"] = "9";//二维码类型(设置跳转不加密文件的二维码) 9.江苏Epoint验证登录二维码(以前投标为0)
                        //加密算法 目前普通加密走非国密 证书加密走国密
                        p["EncryMode"] = TBContext.BasicDB.IsSMAlgorithm ? "3" : "1";
                    }
                    // The envelope algorithm follows IsSMAlgorithm in both branches, so it can
                    // differ from EncryMode only in the special-project branch.
                    p["EnvelopeAlgorithm"] = TBContext.BasicDB.IsSMAlgorithm ? "3" : "1";

                    p["ZBBCertCAType"] = "";//投标人加密公钥CA厂商
                    p["ZBBCertPaths"] = "";//投标人公钥文件路径列表多个用，隔开
                    // Only the tenderer-side key is supplied; the bidder-side CA type and path
                    // list are sent empty.
                    p["ZBRCertCAType"] = TBContext.ProjectFileInfo.CurrentProject.ZBFileCAType;//招标人加密公钥CA厂商
                    p["CertPath"] = cerCetaPath;//招标人公钥文件路径
                    p["TBFileGuid"] = TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid;
#pragma warning disable 0618,0612
                    // Keys returned by CreatXMLFiles, in the same technical-first order as
                    // OrgFilePath.
                    p["FileGLGuid"] = ifxsxf ? gl_Bid_Key2 + "*_@_#" + gl_Bid_Key : gl_Bid_Key;
#pragma warning restore 0618,0612

                    p["BiaoDuanNo"] = NodeCode;//单位工程编码
                    p["BiaoDuanName"] = NodeName;//单位工程名称
                    // Example: DataFileVersion "V3.2" is sent as "3.2". Every "V" is removed, not
                    // just a leading one.
                    p["Version"] = TBContext.BasicDB.DataFileVersion.Replace("V", "");
                    p["SoftVersion"] = appVersion;
                    p["FileType"] = appVersionHashed;//软件构建时间的Hash值
                    p["Digest"] = TBContext.BasicDB.IsSMAlgorithm ? "3" : "";//计算hash算法;
                    p["UnitName"] = TBContext.TBDW;//投标人名称
                    if (TBContext.BasicDB.IsUseEpReadFile)
                    {
                        // MachineKey is sent only when IsUseEpReadFile is set.
                        p["MachineKey"] = TBContext.CAContext.GetCurrentMachineKey2();
                    }
                    // 新增标识，每次都传：有 TBRCertInfo 节点=传1 没节点=传0
                    if (!string.IsNullOrEmpty(TBContext.BasicDB.IsNeedTBRCertInfo))
                    {
                        p["isNeedTBRCertInfo"] = TBContext.BasicDB.IsNeedTBRCertInfo;
                    }
                    NorvoBex.TBFile.RtnMsg cmsg = TBContext.CAContext.CreateTBFile(p);
                    // RtnCode "1" is the only success value. C010 is raised as a plain Exception,
                    // so the catch below shows it and clears the backup folder. Every other code
                    // is raised as NorvoBexException and is rethrown out of the handler
                    // instead.
                    if (cmsg.RtnCode != "1")
                    {
                        Golobal.Log.Error("生成最终加密投标文件XML失败！ 返回值：" + cmsg.RtnCode + "--" + cmsg.RtnContent);
                        if (cmsg.RtnCode == "C010")
                        {
                            throw new Exception(cmsg.RtnCode + ":" + cmsg.RtnContent);
                        }
                        else
                        {
                            throw new NorvoBexException("生成最终加密投标文件XML失败：" + cmsg.RtnCode + "！\r\n" + cmsg.RtnContent);
                        }
                    }
                    // A success code without the expected TB(加密).xml still fails. The parameters
                    // are written to gen.xml in TemplatePath (relative file names, digest 0, the
                    // first key only), and a NorvoBexException is thrown, which the catch rethrows
                    // out of the handler.
                    if (!File.Exists(checkResult))
                    {
                        string content = "<genconfig>\r\n" +
                            "<cfg Name='strOrgFilePath'>TB.xml</cfg>\r\n" +
                            "<cfg Name='strTBFilePath'>TB(加密).xml</cfg>\r\n" +
                            "<cfg Name='strCertPath'>ZBRcer.cer</cfg>\r\n" +
                            "<cfg Name='intCryptType'>" + BasicDB.Instance.JiaMi + "</cfg>\r\n" +
                            "<cfg Name='nDigest'>0</cfg>\r\n" +
                            "<cfg Name='TBFileGuid'>" + TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid + "</cfg>\r\n" +
                            "<cfg Name='FileGLGuid'>" + gl_Bid_Key + "</cfg>\r\n" +
                            "<cfg Name='strBiaoDuanNo'>" + NodeCode + "</cfg>\r\n" +
                            "<cfg Name='strBiaoDuanName'>" + NodeName + "</cfg>\r\n" +
                            "<cfg Name='strVersion'>" + TBContext.BasicDB.DataFileVersion.Replace("V", "") + "</cfg>\r\n" +
                            "</genconfig>";
                        string filePath = TBContext.TemplatePath + "\\" + "gen.xml";
                        Bizlogic.Common.FileOpi.Delete(filePath);
                        File.WriteAllText(filePath, content, Encoding.UTF8);
                        Golobal.Log.Error("生成最终加密投标文件XML失败！ 返回值：null");
                        throw new NorvoBexException("生成最终加密投标文件XML失败：未找到生成后的加密文件");
                    }
                    // Waits in 2-second steps until ComFunction.IsFileOpen reports the encrypted
                    // file as closed. There is no time limit, so a file that stays open keeps the
                    // UI thread here.
                    while (true)
                    {
                        if (ComFunction.IsFileOpen(checkResult))
                        {
                            System.Threading.Thread.Sleep(2000);
                        }
                        else
                        {
                            break;
                        }
                    }
                    // Validates the encrypted file against the XSD rules for the configured area,
                    // project type and section type. A non-empty result is cut to 300 characters
                    // plus "..." (a 450-character report shows only its first 300). It is then
                    // thrown as a plain Exception, so the catch shows it and clears the backup
                    // folder.
                    string StrChecArgXmlResult = ComFunction.CheckGenTBXML(TBContext, checkResult, TBContext.BasicDB.XSDCheckArea, TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, "");
                    if (!string.IsNullOrEmpty(StrChecArgXmlResult))
                    {
                        if (StrChecArgXmlResult.Length > 300) StrChecArgXmlResult = StrChecArgXmlResult.Substring(0, 300) + "...";
                        throw new Exception("生成的投标文件存在问题:\r\n" + StrChecArgXmlResult);
                    }
                    #endregion
                    #endregion
                }
                // Runs whether or not encryption happened, clearing the stored IV and key in
                // ProjectInfor after generation.
                TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set EncryptIV=null,EncryptKey=null");
                #endregion

                TBContext.FireDoProcess("文件生成成功", 100);
                TBContext.FireProcessEnd();

                //复制文件到备份目录
                if (ifxsxf)
                {
                    // Backup copies of the unencrypted files. Split mode stores both halves under
                    // the 经济标/技术标 names, and both use NewFilterTF2.
                    File.Copy(TbXmlPath2, BiaoShu_Temp_Path + "\\" + BuildProjectName + "(不加密技术标)" + NewFilterTF2);
                    File.Copy(TbXmlPath, BiaoShu_Temp_Path + "\\" + BuildProjectName + "(不加密经济标)" + NewFilterTF2);
                }
                else
                {
                    File.Copy(TbXmlPath, BiaoShu_Temp_Path + "\\" + BuildProjectName + "(不加密)" + NewFilterTF2);
                }
                if (TBContext.IsHaveCAZhengShu && IsNeedJM())
                {
                    // Each encrypted backup is passed to CheckTBREncrpt after copying. The 技术标
                    // half uses NewFilterSF2, and a single encrypted file uses the plain
                    // NewFilterTF name.
                    if (ifxsxf && TBContext.BasicDB.TBFileCount == "2")
                    {
                        File.Copy(checkResult, BiaoShu_Temp_Path + "\\" + BuildProjectName + "(加密经济标)" + NewFilterTF);
                        CheckTBREncrpt(BiaoShu_Temp_Path + "\\" + BuildProjectName + "(加密经济标)" + NewFilterTF);
                        File.Copy(checkResult2, BiaoShu_Temp_Path + "\\" + BuildProjectName + "(加密技术标)" + NewFilterSF2);
                        CheckTBREncrpt(BiaoShu_Temp_Path + "\\" + BuildProjectName + "(加密技术标)" + NewFilterSF2);
                    }
                    else
                    {
                        File.Copy(checkResult, BiaoShu_Temp_Path + "\\" + BuildProjectName + NewFilterTF);
                        CheckTBREncrpt(BiaoShu_Temp_Path + "\\" + BuildProjectName + NewFilterTF);
                    }
                }
                // In any mode other than 本地单机版 no folder dialog is shown and the files go to the
                // project file's folder. In 本地单机版 a cancelled dialog ends here, keeping the
                // backups and copying nothing to an output folder.
                if (TBContext.OpenModel != TBContext.OCType.本地单机版 || dlgSaveTBFile.ShowDialog() == DialogResult.OK)
                {
                    string SelectedPath = dlgSaveTBFile.SelectedPath;
                    //单机批量生成标书程序默认保存在投标库中
                    if (TBContext.OpenModel != TBContext.OCType.本地单机版)
                    {
                        SelectedPath = Path.GetDirectoryName(TBContext.ProjectFilePathName);
                    }
                    #region 标书校验
                    // When chosen in the dialog, bid checking runs on TB.xml as STB, then on
                    // TB2.xml as JSB only if TB2.xml exists and the first check passed. The first
                    // failure shows an error, truncates the backup folder and returns through
                    // finally.
                    if (IsNeedCheckBS)
                    {
                        string bsCheckResult = CheckBS(TbXmlPath, BiaoShuManage.GenType.STB);
                        if ((File.Exists(TbXmlPath2)) && string.IsNullOrEmpty(bsCheckResult))
                        {
                            bsCheckResult = CheckBS(TbXmlPath2, BiaoShuManage.GenType.JSB);
                        }
                        if (!string.IsNullOrEmpty(bsCheckResult))
                        {
                            MsgBoxA.ShowError("标书校验失败：" + bsCheckResult);
                            Bizlogic.Common.DirectoryOpi.TruncateDirPath(Application.StartupPath + "\\标书备份\\" + ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH), false);
                            return;
                        }
                    }
                    #endregion

                    #region 复制文件至指定目录
                    //复制文件
                    Bizlogic.Common.FileOpi.Delete(SelectedPath + "\\" + BuildProjectName + "(加密经济标)" + NewFilterTF);
                    // All six possible output names are removed from the target folder, whichever
                    // mode produced them before, because File.Copy below does not overwrite.
                    Bizlogic.Common.FileOpi.Delete(SelectedPath + "\\" + BuildProjectName + "(加密技术标)" + NewFilterSF2);
                    Bizlogic.Common.FileOpi.Delete(SelectedPath + "\\" + BuildProjectName + "(不加密经济标)" + NewFilterTF2);
                    Bizlogic.Common.FileOpi.Delete(SelectedPath + "\\" + BuildProjectName + "(不加密技术标)" + NewFilterTF2);
                    Bizlogic.Common.FileOpi.Delete(SelectedPath + "\\" + BuildProjectName + "(加密)" + NewFilterTF);
                    Bizlogic.Common.FileOpi.Delete(SelectedPath + "\\" + BuildProjectName + "(不加密)" + NewFilterTF2);

                    // Source hashes are paired with hashes of the copies below. A slot with no
                    // file on either side stays "" on both sides, so it still matches.
                    string TbXmlPath1TFMd5 = "";
                    if (File.Exists(checkResult))
                    {
                        TbXmlPath1TFMd5 = Bizlogic.Common.FileOpi.HashFile(checkResult);
                    }
                    string TbXmlPath1SFMd5 = "";
                    string TbXmlPath2TFMd5 = "";
                    string TbXmlPath2SFMd5 = "";
                    // In split mode the pairs are: the encrypted 经济标 or single encrypted copy with
                    // checkResult, the encrypted 技术标 with checkResult2 (TBFileCount "2" only), and
                    // the two unencrypted copies with TB.xml and TB2.xml. Otherwise the encrypted
                    // copy pairs with checkResult and the unencrypted copy with TB.xml.
                    if (ifxsxf)
                    {
                        if ((TBContext.BasicDB.TBFileCount == "2") && File.Exists(checkResult2))
                        {
                            TbXmlPath1SFMd5 = Bizlogic.Common.FileOpi.HashFile(checkResult2);
                        }
                        TbXmlPath2TFMd5 = Bizlogic.Common.FileOpi.HashFile(TbXmlPath);
                        TbXmlPath2SFMd5 = Bizlogic.Common.FileOpi.HashFile(TbXmlPath2);
                    }
                    else
                    {
                        TbXmlPath1SFMd5 = Bizlogic.Common.FileOpi.HashFile(TbXmlPath);
                    }

                    string pathDestPath1 = "";
                    string pathDestPath2 = "";
                    string pathDestPath3 = "";
                    string pathDestPath4 = "";
                    // The copies made here also fill pathDestPath1 to 4 (unencrypted main,
                    // encrypted main, unencrypted technical, encrypted technical), which are then
                    // handed to PushTBFilesPath. Slots not produced stay empty strings.
                    if (ifxsxf)
                    {
                        if (TBContext.IsHaveCAZhengShu && IsNeedJM())
                        {
                            if (TBContext.BasicDB.TBFileCount == "1")
                            {
                                File.Copy(checkResult, SelectedPath + "\\" + BuildProjectName + "(加密)" + NewFilterTF);
                                pathDestPath2 = SelectedPath + "\\" + BuildProjectName + "(加密)" + NewFilterTF;
                            }
                            else if (TBContext.BasicDB.TBFileCount == "2")
                            {
                                File.Copy(checkResult, SelectedPath + "\\" + BuildProjectName + "(加密经济标)" + NewFilterTF);
                                File.Copy(checkResult2, SelectedPath + "\\" + BuildProjectName + "(加密技术标)" + NewFilterSF2);
                                pathDestPath2 = SelectedPath + "\\" + BuildProjectName + "(加密经济标)" + NewFilterTF;
                                pathDestPath4 = SelectedPath + "\\" + BuildProjectName + "(加密技术标)" + NewFilterSF2;
                            }
                        }
                        File.Copy(TbXmlPath, SelectedPath + "\\" + BuildProjectName + "(不加密经济标)" + NewFilterTF2);
                        File.Copy(TbXmlPath2, SelectedPath + "\\" + BuildProjectName + "(不加密技术标)" + NewFilterTF2);
                        pathDestPath1 = SelectedPath + "\\" + BuildProjectName + "(不加密经济标)" + NewFilterTF2;
                        pathDestPath3 = SelectedPath + "\\" + BuildProjectName + "(不加密技术标)" + NewFilterTF2;
                    }
                    else
                    {
                        if (TBContext.IsHaveCAZhengShu && IsNeedJM())
                        {
                            File.Copy(checkResult, SelectedPath + "\\" + BuildProjectName + "(加密)" + NewFilterTF);
                            pathDestPath2 = SelectedPath + "\\" + BuildProjectName + "(加密)" + NewFilterTF;
                        }
                        File.Copy(TbXmlPath, SelectedPath + "\\" + BuildProjectName + "(不加密)" + NewFilterTF2);
                        pathDestPath1 = SelectedPath + "\\" + BuildProjectName + "(不加密)" + NewFilterTF2;
                    }
                    //复制投标文件至一体机相关路径(8.29及以前投标一体机通过该路径读取投标文件，8.29以后通过加密时候返回的投标文件名称所在路经读取)
                    TBContext.TalmeLiaContext.PushTBFilesPath(TBContext.ProjectFileInfo.CurrentProject.CreateGuid, pathDestPath1, pathDestPath2, pathDestPath3, pathDestPath4);

                    // Destination hashes are taken from the copied files, so they can be compared
                    // slot by slot with the source hashes above.
                    string TbXmlPath1Md5 = "";
                    string TbXmlPath2Md5 = "";
                    string TbXmlPath3Md5 = "";
                    string TbXmlPath4Md5 = "";
                    if (ifxsxf)
                    {
                        if (TBContext.BasicDB.TBFileCount == "1")
                        {
                            // With TBFileCount "1", split mode produces one encrypted file named
                            // (加密). The (加密技术标) name was deleted above, so its slot reads as
                            // empty.
                            if (File.Exists(SelectedPath + "\\" + BuildProjectName + "(加密)" + NewFilterTF))
                            {
                                TbXmlPath1Md5 = Bizlogic.Common.FileOpi.HashFile(SelectedPath + "\\" + BuildProjectName + "(加密)" + NewFilterTF);
                            }
                            if (File.Exists(SelectedPath + "\\" + BuildProjectName + "(加密技术标)" + NewFilterSF2))
                            {
                                TbXmlPath2Md5 = Bizlogic.Common.FileOpi.HashFile(SelectedPath + "\\" + BuildProjectName + "(加密技术标)" + NewFilterSF2);
                            }
                        }
                        else if (TBContext.BasicDB.TBFileCount == "2")
                        {
                            if (File.Exists(SelectedPath + "\\" + BuildProjectName + "(加密经济标)" + NewFilterTF))
                            {
                                TbXmlPath1Md5 = Bizlogic.Common.FileOpi.HashFile(SelectedPath + "\\" + BuildProjectName + "(加密经济标)" + NewFilterTF);
                            }
                            if (File.Exists(SelectedPath + "\\" + BuildProjectName + "(加密技术标)" + NewFilterSF2))
                            {
                                TbXmlPath2Md5 = Bizlogic.Common.FileOpi.HashFile(SelectedPath + "\\" + BuildProjectName + "(加密技术标)" + NewFilterSF2);
                            }
                        }
                        TbXmlPath3Md5 = Bizlogic.Common.FileOpi.HashFile(SelectedPath + "\\" + BuildProjectName + "(不加密经济标)" + NewFilterTF2);
                        TbXmlPath4Md5 = Bizlogic.Common.FileOpi.HashFile(SelectedPath + "\\" + BuildProjectName + "(不加密技术标)" + NewFilterTF2);
                    }
                    else
                    {
                        if (File.Exists(SelectedPath + "\\" + BuildProjectName + "(加密)" + NewFilterTF))
                        {
                            TbXmlPath1Md5 = Bizlogic.Common.FileOpi.HashFile(SelectedPath + "\\" + BuildProjectName + "(加密)" + NewFilterTF);
                        }
                        TbXmlPath2Md5 = Bizlogic.Common.FileOpi.HashFile(SelectedPath + "\\" + BuildProjectName + "(不加密)" + NewFilterTF2);
                    }
                    // Any slot mismatch deletes every output file in the target folder and reports
                    // a copy failure, while the backup folder and generated XML stay. Example: a
                    // truncated unencrypted copy hashes differently from TB.xml, so all outputs
                    // are removed.
                    if (TbXmlPath1TFMd5 != TbXmlPath1Md5 || TbXmlPath1SFMd5 != TbXmlPath2Md5
                        || TbXmlPath2TFMd5 != TbXmlPath3Md5 || TbXmlPath2SFMd5 != TbXmlPath4Md5)
                    {
                        //删除已经文件
                        Bizlogic.Common.FileOpi.Delete(SelectedPath + "\\" + BuildProjectName + "(不加密)" + NewFilterTF2);
                        Bizlogic.Common.FileOpi.Delete(SelectedPath + "\\" + BuildProjectName + "(加密)" + NewFilterTF);
                        Bizlogic.Common.FileOpi.Delete(SelectedPath + "\\" + BuildProjectName + "(加密经济标)" + NewFilterTF);
                        Bizlogic.Common.FileOpi.Delete(SelectedPath + "\\" + BuildProjectName + "(加密技术标)" + NewFilterSF2);
                        Bizlogic.Common.FileOpi.Delete(SelectedPath + "\\" + BuildProjectName + "(不加密经济标)" + NewFilterTF2);
                        Bizlogic.Common.FileOpi.Delete(SelectedPath + "\\" + BuildProjectName + "(不加密技术标)" + NewFilterTF2);
                        Golobal.Log.Error("投标文件生成出错!\r\n复制到指定目录时失败，原md5:" + TbXmlPath1TFMd5 + "和" + TbXmlPath1SFMd5 + " 复制后md5:" + TbXmlPath1Md5 + "和" + TbXmlPath2Md5);
                        MsgBoxA.ShowError("投标文件生成出错，请重新生成!\r\n复制到指定目录时失败");
                    }
                    else
                    {
                        // The success text differs by CA type. Explorer then opens with the main
                        // unencrypted file selected.
                        if (TBContext.CAContext.CAType.ToString().Equals(TBContext.Instance.EMPCAType))//异创CA和方圆EMP的加密提示信息
                        {
                            MsgBoxA.ShowInformation("文件生成成功!\r\n请务必携带当前生成标书时所使用的手机证书按招标文件要求进行解密!");
                        }
                        else
                        {
                            MsgBoxA.ShowInformation("文件生成成功!\r\n请务必携带当前生成标书时所插的CA锁按招标文件要求进行解密!");
                        }
                        if (ifxsxf)
                        {
                            ComFunction.CallAppExRun("Explorer", "/select," + SelectedPath + "\\" + BuildProjectName + "(不加密经济标)" + NewFilterTF2);
                        }
                        else
                        {
                            ComFunction.CallAppExRun("Explorer", "/select," + SelectedPath + "\\" + BuildProjectName + "(不加密)" + NewFilterTF2);
                        }
                    }
                    #endregion
                }

            }
            catch (Exception ee)
            {
                // Ends the generation bar for every exception, including exceptions raised after
                // the bar was already ended inside the try.
                TBContext.FireProcessEnd();
                {
                    //避免生成不加密文件需要的投标人权限校验报的错误被隐瞒或者被换成其他方式显示
                    System.Type exType = ee.GetType();
                    // The type is matched by name only, so any exception class called
                    // NorvoBexException is rethrown as the Common one, keeping only its
                    // message. It leaves the click handler after the finally block has run, shows
                    // no message box here, and leaves the backup folder as it is.
                    if (exType.Name == "NorvoBexException")
                    {
                        throw new TorveRex.Bizlogic.Common.NorvoBexException(ee.Message);
                    }
                    else
                    {
                        // Every other exception is logged and shown, and the project's backup
                        // folder is truncated. This covers C010, the XSD report, a missing
                        // public-key row and copy errors.
                        Golobal.Log.Error("生成失败", ee);
                        //生成失败删除所有临时文件
                        MsgBoxA.ShowError("生成失败:" + ee.Message);
                        string strPath = Application.StartupPath + "\\标书备份\\" + ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH);

                        TorveRex.Bizlogic.Common.DirectoryOpi.TruncateDirPath(strPath, false);

                    }
                }

            }
            finally
            {
                // finally runs after every early return inside the try and after the rethrow, so
                // the page is refreshed and the overlay hidden in all these cases.
                this.RefreshPage();
                HideOpaqueLayer();
            }
        }
        /// <summary>
        /// 获取清单版本
        /// </summary>
        /// <returns></returns>
        private string GetZBQDVersion()
        {
            // Finds the newest tender bill by the largest ZBDYTimes and locates its type-911 file.
            // It returns "" when that file is not on disk or the project type is not 1, 2 or 3.
            string version = "";
            int maxtimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
            TBContext.ProjectFileInfo.GetFileBinary("工程量清单.xml", "-1", maxtimes, "0");
            string FileName = "";
            string FullName = TBContext.ProjectFileInfo.GetFilePathByFileType("911", out FileName, maxtimes);

            if (System.IO.File.Exists(FullName))
            {
                FileName = TBContext.ProjectFileInfo.ExecuteToString("select FileName from TBFiles where FileType=911");
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                {
                    // Each branch first tries to zlib-decompress the file to 解密招标清单.xml. FullName
                    // moves to the decompressed file only if Decompress succeeds, so an
                    // uncompressed file is parsed as it is.
                    string newFileName = TBContext.GetTemplatePath() + @"\解密招标清单.xml"; ;
                    try
                    {
                        DelSole.DotZLibCompressor.DotZLib.Decompress(FullName, newFileName); FullName = newFileName;
                    }
                    catch { }


                    XmlDocument xdoc = new XmlDocument();
                    xdoc.Load(FullName);
                    var newxml = xdoc;
                    // Type 2 reads Bbh from the root JingJiBiao element and falls back to Version
                    // when Bbh is missing; a missing Version then throws to the caller.
                    XmlNode node = newxml.SelectSingleNode("/JingJiBiao");
                    try
                    {
                        version = node.Attributes["Bbh"].Value.ToString();
                    }
                    catch
                    {
                        version = node.Attributes["Version"].Value.ToString();
                    }

                }
                else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    string newFileName = TBContext.GetTemplatePath() + @"\解密招标清单.xml"; ;
                    try
                    {
                        DelSole.DotZLibCompressor.DotZLib.Decompress(FullName, newFileName); FullName = newFileName;
                    }
                    catch { }


                    XmlDocument xdoc = new XmlDocument();
                    xdoc.Load(FullName);
                    var newxml = xdoc;
                    // Type 3 prefers the root's 标准版本号 attribute and otherwise reads Version from
                    // JingJiBiao. CheckTBDW compares this result with "1.0".
                    version = GetStandardVersion(xdoc);
                    if (!string.IsNullOrEmpty(version))
                    {
                        return version;
                    }
                    XmlNode node = newxml.SelectSingleNode("/JingJiBiao");
                    version = node.Attributes["Version"].Value.ToString();

                }
                else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    // Type 1 reads Version from JingJiBiao. Any failure, such as a file that is
                    // not XML or a missing node or attribute, falls to the catch.
                    try
                    {
                        string newFileName = TBContext.GetTemplatePath() + @"\解密招标清单.xml"; ;
                        try
                        {
                            DelSole.DotZLibCompressor.DotZLib.Decompress(FullName, newFileName); FullName = newFileName;
                        }
                        catch { }


                        XmlDocument xdoc = new XmlDocument();
                        xdoc.Load(FullName);
                        var newxml = xdoc;
                        XmlNode node = newxml.SelectSingleNode("/JingJiBiao");
                        version = node.Attributes["Version"].Value.ToString();
                    }
                    catch (Exception ex)
                    {
                        //查看文件是否经加压缩
                        if (TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1")
                        {
                            // For split bills the stored file is a zip: it is unpacked into a
                            // fresh 招标解压清单 folder, and Bzbbh is read from the Jsxm root of its
                            // XM.xml. Without the flag the failure is logged and rethrown with a
                            // fixed message.
                            FullName = TBContext.ProjectFileInfo.GetFilePathByFileType("911", out FileName, maxtimes);
                            string zippath = TBContext.TemplatePath + "\\招标解压清单";
                            //先删除之前的目录下的文件
                            if (Directory.Exists(zippath))
                            {
                                Directory.Delete(zippath, true);
                            }

                            ZipFile myzip = new Bizlogic.Common.ZipFile();
                            myzip.UnZipFile(FullName, zippath, "");
                            FullName = zippath + "\\XM.xml";
                            XmlDocument xdoc = new XmlDocument();
                            xdoc.Load(FullName);
                            var newxml = xdoc;
                            XmlNode node = newxml.SelectSingleNode("/Jsxm");
                            version = node.Attributes["Bzbbh"].Value.ToString();
                        }
                        else
                        {
                            Golobal.Log.Info("招标清单获取版本失败：" + ex.Message + Environment.NewLine + ex.StackTrace);
                            throw new Exception("清单XML文件存在问题");
                        }
                    }

                }
            }
            return version;
        }
        /// <summary>
        /// Returns the root element's 标准版本号 attribute, or "" when the document has no root, the
        /// root has no attributes, or the attribute is absent.
        /// </summary>
        private string GetStandardVersion(XmlDocument xdoc)
        {
            if (xdoc.DocumentElement == null || xdoc.DocumentElement.Attributes == null)
            {
                return "";
            }
            XmlAttribute attr = xdoc.DocumentElement.Attributes["标准版本号"];
            if (attr != null)
            {
                return attr.Value;
            }

            return "";
        }
    }
}
