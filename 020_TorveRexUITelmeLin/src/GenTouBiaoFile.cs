/*
 * Generates, checks, previews and signs bid files for the page. pStepGen_Click runs Check1,
 * Check2, Check3, CheckSignCount, CheckTBFileForm and CheckTBDW in that order and stops at the
 * first failure. It then gathers options through ShowConvertFrm and builds the bid XML through
 * BiaoShuManage. If a certificate serial number is present and IsNeedJM allows it, the XML is
 * encrypted through CAContext. The outputs are copied into a backup folder and then into the save
 * folder, with hashes compared after the copy. ViewBSFile merges node PDFs into one preview, and
 * PDFQZ and pStepQZ_Click open the signing viewers. CheckSignCount leaves
 * TBContext.BasicDB.PdfOpenType set, and ViewBSFile later reads it to pick a merge routine.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using TorveRex.UI;
using TorveRex.UI.GenBiaoShu;
using AlvorioWinLib.Common;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;
using static TorveRex.Bizlogic.Golobal;

namespace TorveRex.UI.TelmeLin
{
    /// <summary>
    /// The class is not declared partial and does not declare basepdf1, basepdf2, dlgSaveTBFile,
    /// mainPanel, retViewBs, FileTypeForPrint or DialogResult, so these members come from the base
    /// class in UI.GenBiaoShu.
    /// </summary>
    [TBUI("-100", true)]
    public class GenTouBiaoFile : UI.GenBiaoShu.GenTouBiaoFile
    {

        /// <summary>
        /// Native call used only by CheckTBDW. The returned pointer is read with
        /// Marshal.PtrToStringAnsi. CheckTBDW expects the resulting text to contain at least one
        /// ';', because it reads the second ';' segment.
        /// </summary>
        [DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);

        /// <summary>
        /// The four ref values are outputs of the options dialog. pStepGen_Click abandons
        /// generation when this returns false. The lstPdfLinks list it passes here is the one
        /// Check3 filled.
        /// </summary>
        protected override bool ShowConvertFrm(ref bool IsRegistCert, ref DataTable KBYLB, ref bool IsNeedCheckBS, ref bool IsLimitBS, List<string> lstPdfLinks)
        {
            // The outputs are reset before the dialog opens. A cancelled dialog therefore hands
            // back three false flags and a null KBYLB rather than whatever values the caller
            // passed in.
            IsRegistCert = false;
            IsNeedCheckBS = false;
            IsLimitBS = false;
            KBYLB = null;

            BiaoShuInfoConfirm biaoShuInfo = new BiaoShuInfoConfirm();
            biaoShuInfo.TopMost = true;
            biaoShuInfo.TBContext = this.TBContext;
            biaoShuInfo.lstPdfLinks = lstPdfLinks;
            if (biaoShuInfo.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            // The values are copied back only after an OK result, so the caller sees the dialog's
            // choices or the reset defaults, never a mix.
            KBYLB = biaoShuInfo.KBYLB;
            IsRegistCert = biaoShuInfo.IsRegistCert;
            IsNeedCheckBS = biaoShuInfo.IsNeedCheckBS;
            IsLimitBS = biaoShuInfo.IsLimitBS;
            return true;
        }


        /// <summary>
        /// Validates a generated bid file by re-reading it. The file is split into parts under
        /// tmpKb, the tender bill list is optionally compared, the parts are imported into a
        /// temporary database, and CheckBSExtern runs over that database. It returns "" when every
        /// stage passes and an error message otherwise. Every failure inside the outer try becomes
        /// a returned message instead of an exception. pStepGen_Click calls it once for TB.xml and,
        /// if that passes, again for TB2.xml.
        /// </summary>
        protected override string CheckBS(string UnJMFile, Bizlogic.@global.BiaoShuManage.GenType TBFileType)
        {
            // The temporary database defaults to a .mdb name and switches to .db3 when
            // BasicDB.Instance.IsSpliteQB is set. Any old copy is deleted first so the import
            // starts from no file. Errors from that delete are ignored.
            string tmpFileTBDb = TBContext.TemplateTmpPath + "123.mdb";
            try
            {
                if (BasicDB.Instance.IsSpliteQB) { tmpFileTBDb = TBContext.TemplateTmpPath + "123.db3"; }
                FileOpi.Delete(tmpFileTBDb);
            }
            catch { }
            TBContext.FireInitProcessBar("准备校验标书", 0, 100, ProcessEventArgs.SowType.Value, false);
            // tmpKb is deleted and recreated empty on every call. When CheckBS runs twice in a
            // row, the parts split from the first file therefore cannot mix with those of the
            // second.
            string tmpKb = TBContext.GetTemplatePath() + "\\tmpKB";
            if (Directory.Exists(tmpKb)) { Directory.Delete(tmpKb, true); }
            Directory.CreateDirectory(tmpKb);
            KaiBiaoManage kbManage = new KaiBiaoManage(TBContext);

            try
            {
                string strQD, strKBFile, strTBXML, strLZFXML;
                try
                {
                    // SeparateBS returns the paths of the split parts through its out arguments.
                    // strQD feeds the bill list comparison, and strKBFile and strTBXML feed the
                    // import below.
                    kbManage.SeparateBS(UnJMFile, tmpKb, out strQD, out strKBFile, out strTBXML, out strLZFXML);
                    // Only for the LimitTJW part: if the project holds any TBFiles row of FileType
                    // 330 but the split produced no strQD file, the part is rejected. That
                    // specific message is caught by the catch just below, which logs it and
                    // replaces it with the generic message, so only the log keeps the detail.
                    if (TBFileType == Bizlogic.@global.BiaoShuManage.GenType.LimitTJW)
                    {
                        string sql = "select BinFile,RealName,FileGuid,FileCatalog from TBFiles where FileType=330";
                        DataView dv_TouBiaoQD = TBContext.ProjectFileInfo.ExecuteDataView(sql, null);
                        if (dv_TouBiaoQD.Count > 0 && !File.Exists(strQD)) { throw new Exception("标书文件存在问题:投标清单不存在，请重新生成标书！"); }
                    }
                }
                catch(Exception ex)
                {
                    Log.Error("拆分标书出错", ex);
                    throw new Exception("标书文件存在问题!");
                }
                try
                {
                    // The bill comparison runs only when XMType and BiaoDuanType are both "1" and
                    // the split actually produced a bill list file. Otherwise this block is
                    // skipped and the import runs directly.
                    if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1" && TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1"
                        && File.Exists(strQD))
                    {
                        CheckBSForm checkbsForm = new CheckBSForm();
                        checkbsForm.TBContext = TBContext;
                        string qdPath = TBContext.TemplateTmpPath + "招标工程量清单.xml";
                        // The tender bill list is taken from the highest ZBDYTimes version. File
                        // type "911" is tried first and "99" is used when that lookup is null or
                        // empty. If both come back null, WriteAllBytes throws, and the catch
                        // reports the bill list error message.
                        int iVersion = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles", null);
                        var byteqd = TBContext.ProjectFileInfo.GetFileByFileType("911", iVersion);
                        if (byteqd == null || byteqd.Length == 0) { byteqd = TBContext.ProjectFileInfo.GetFileByFileType("99", iVersion); }//招标工程量清单
                        if (File.Exists(qdPath)) { File.Delete(qdPath); }
                        File.WriteAllBytes(qdPath, byteqd);
                        checkbsForm.CheckBS(strQD, qdPath, false, false);
                    }
                }
                catch(Exception ex)
                {
                    Log.Error("导入清单出错", ex);
                    throw new Exception("清单文件中存在问题!");
                }
                // The bid parts are imported into tmpFileTBDb, which CheckBSExtern then inspects.
                // Import errors are logged and replaced by a fixed message.
                try { kbManage.ImportBiaoShu(strKBFile, strTBXML, tmpFileTBDb); }
                catch(Exception ex)
                {
                    Log.Error("导入标书出错", ex);
                    throw new Exception("标书文件中存在问题!");
                }
                // A non-empty result from CheckBSExtern is returned unchanged as the failure text.
                // An empty result means the file passed.
                string result= CheckBSExtern(tmpFileTBDb);
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }

                return "";
            }
            catch(Exception ex) { return ex.Message; }
            finally { TBContext.FireProcessEnd();
                // This runs on every exit from the try, including the returned messages. It closes
                // the progress bar opened above and removes the temporary database. Delete errors
                // are ignored so they cannot replace the result.
                try { if (File.Exists(tmpFileTBDb)) { File.Delete(tmpFileTBDb); } } catch { }
            }
            
        }


        /// <summary>
        /// Confirms that every TBFiles row marked for signing has at least one signature in its
        /// PDF. It returns true at once for ZhongZhao projects. It returns false after a warning
        /// listing unsigned files, or silently when any exception occurs. pStepGen_Click stops
        /// generation on false.
        /// </summary>
        protected override bool CheckSignCount()
        {
            if (TBContext.BasicDB.IsZhongZhaoProject)
            {
                return true;
            }
            string path = "";
            string NoPass = "";
            try
            {
                // The condition accepts both 1 and true, so it matches the flag whether the column
                // holds a number or a boolean.
                var dv_TBFiles = TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfiles where isqianzhang = 1 or isqianzhang = true", null);
                for (int i = 0; i < dv_TBFiles.Count; i++)
                {
                    var dv_TBFile = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFileForm where FileCatalog = '" + ComFunction.ReplaceSql(dv_TBFiles[i]["FileCatalog"].ToString()) + "'", null);
                    // DisplayType "1" marks a menu-mode node whose content is a set of TechPDFFile
                    // entries. Every other display type has a single PDF named after RealName.
                    if (dv_TBFile.Count > 0 && dv_TBFile[0]["DisplayType"].ToString() == "1")
                    {
                        // This query is not filtered by catalog. Each menu-mode row therefore
                        // checks every TechPDFFile row whose FileType is "1".
                        var dv_PdfFile = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechPDFFile", null);

                        foreach (DataRowView dr in dv_PdfFile)
                        {
                            if (dr["FileType"].ToString() == "1")
                            {
                                path = TBContext.ProjectFileInfo.GetTechPDFFile(dr["FileName"].ToString());
                                var SignatureType = dr["SignatureType"].ToString();
                  
                                // PdfOpenType selects the signature reader and stays set on the
                                // shared BasicDB after this method returns. An empty SignatureType
                                // uses BZT_PdfOpenType when IsScanCode is true and OrgPdfOpenType
                                // otherwise. "38" is stored as "200", and any other value is used
                                // as it is. For example, SignatureType "38" gives PdfOpenType
                                // "200".
                                if (string.IsNullOrEmpty(SignatureType))
                                {
                                    TBContext.BasicDB.PdfOpenType = TBContext.IsScanCode ? TBContext.BasicDB.BZT_PdfOpenType : TBContext.BasicDB.OrgPdfOpenType;
                                }
                                else
                                {
                                    if (dr["SignatureType"].ToString() == "38")
                                    {
                                        TBContext.BasicDB.PdfOpenType = "200";
                                    }
                                    else
                                    {
                                        TBContext.BasicDB.PdfOpenType = dr["SignatureType"].ToString();
                                    }
                                }
                                int Count;
                                // basepdf1 counts signatures only when PdfOpenType equals its
                                // control's ControlType. Every other open type goes to basepdf2.
                                if (TBContext.BasicDB.PdfOpenType.Equals(basepdf1.AlvorioPDFControl1.ControlType))
                                {
                                    Count = basepdf1.GetSignCount(path);
                                }
                                else
                                {
                                    Count = basepdf2.GetSignCount(path);
                                }
                                if (Count < 1)
                                {
                                    // Menu-mode entries are reported as RealName-Ehash-FileName,
                                    // one per line, so the warning names the exact PDF inside the
                                    // node.
                                    NoPass = NoPass + dv_TBFiles[i]["RealName"] + "-" + dr["Ehash"] + "-" + dr["FileName"] + "\r\n";
                                }
                            }
                        }
                    }
                    else
                    {
                        // The saved PDF is copied into the temp folder and counted there. The temp
                        // copy is deleted first because File.Copy without the overwrite flag
                        // throws when the target exists. The catalog subfolder is tried first,
                        // then the save folder root. If neither file exists, Copy throws and the
                        // method returns false.
                        path = TBContext.TemplateTmpPath + "\\" + dv_TBFiles[i]["RealName"].ToString() + ".pdf";//获取文件地址
                        FileOpi.Delete(path);
                        var Path = TBContext.TemplateSavaPath + dv_TBFiles[i]["FileCatalog"].ToString() + "\\" + dv_TBFiles[i]["RealName"].ToString() + ".pdf";
                        if (!System.IO.File.Exists(Path))
                        {
                            Path = TBContext.TemplateSavaPath + dv_TBFiles[i]["RealName"].ToString() + ".pdf";
                        }
                        File.Copy(Path, path);
                        var SignatureType = dv_TBFiles[i]["SignatureType"].ToString();
                        if (string.IsNullOrEmpty(SignatureType))
                        {
                            TBContext.BasicDB.PdfOpenType = TBContext.IsScanCode ? TBContext.BasicDB.BZT_PdfOpenType : TBContext.BasicDB.OrgPdfOpenType;
                        }
                        else
                        {
                            if (dv_TBFiles[i]["SignatureType"].ToString() == "38")
                            {
                                TBContext.BasicDB.PdfOpenType = "200";
                            }
                            else
                            {
                                TBContext.BasicDB.PdfOpenType = dv_TBFiles[i]["SignatureType"].ToString();
                            }
                        }
                        int Count;
                        if (TBContext.BasicDB.PdfOpenType.Equals(basepdf1.AlvorioPDFControl1.ControlType))
                        {
                            Count = basepdf1.GetSignCount(path);
                        }
                        else
                        {
                            Count = basepdf2.GetSignCount(path);
                        }
                        if (Count < 1)
                        {
                            NoPass = NoPass + dv_TBFiles[i]["RealName"] + "\r\n";
                        }
                    }
                }
                // Any unsigned file blocks generation. The warning lists the entries collected
                // above, one per line.
                if (!string.IsNullOrEmpty(NoPass))
                {
                    MsgBoxA.ShowWarning("经检测，以下文件中不存在电子印章，请确认！\r\n" + NoPass);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions end the check with false and no message shown, so generation stops
                // without explanation on screen.
                return false;
            }
            finally
            {
                // Both viewers are closed on every exit so the counted PDFs are released before
                // later steps copy or merge them.
                if (basepdf1 != null) basepdf1.CloseFile();
                if (basepdf2 != null) basepdf2.CloseFile();
            }

        }
        /// <summary>
        /// Compares the bidder unit name in the stored bill list (file type "330") with the
        /// certificate unit name and with the unit name derived from the list's SoftNum or
        /// Realname. Both of its returns give true. A mismatch shows an information message but
        /// does not stop generation, and exceptions inside the comparison are swallowed. Failures
        /// while writing, unzipping or loading the list happen before that try and are not caught
        /// here.
        /// </summary>
        private bool CheckTBDW()
        {

            string qdFiles = "";
            XmlDocument doc_XM = null;
            // The call returns the file bytes and, through qdFiles, the file name used for the
            // temporary copy.
            var u_Files = TBContext.ProjectFileInfo.GetFileByFileType("330", out qdFiles, 0);
            if (u_Files == null)
            {
                // With no bill list stored there is nothing to compare, so the method returns true
                // immediately.
                DialogResult = DialogResult.OK;
                return true;
            }
            string tmpQD = TBContext.TemplateTmpPath;
            if (File.Exists(tmpQD + "\\" + qdFiles))
            {
                File.Delete(tmpQD + "\\" + qdFiles);
            }
            File.WriteAllBytes(tmpQD + "\\" + qdFiles, u_Files);
            doc_XM = new XmlDocument();
            // When ISFJQD is "1", the stored file is a zip. It is extracted into a freshly cleared
            // folder, and the XM.xml inside is copied into the temp folder and becomes the file
            // that is loaded and read.
            if (TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD")=="1")
            {
                string cleared = TBContext.TemplatePath + "\\投标解压清单";
                if (Directory.Exists(cleared))
                {
                    Directory.Delete(cleared, true);
                }
                new ZipFile().UnZipFile(tmpQD + "\\" + qdFiles, cleared);
                qdFiles = "XM.xml";
                if (File.Exists(tmpQD + "\\" + qdFiles))
                {
                    File.Delete(tmpQD + "\\" + qdFiles);
                }
                File.Copy(cleared+"\\XM.xml", tmpQD + "\\" + qdFiles);
            }
            // Load throws on malformed XML before any attribute is read. The attributes themselves
            // are read by the XmlReader passes below.
            doc_XM.Load(tmpQD + "\\" + qdFiles);
            string Version = "";
            string cryptkey_TB = "";
            string cryptkey_XM = "";
            string TouBiaoZiXun = "";
            string tbrName = TBContext.CAContext.GetCertUnitName();
            string Realname = "";

            // For XMType "1", SoftNum is taken from JingJiBiao and reading stops at the first
            // TouBiaoXx, or in ISFJQD mode at the first Tbxx, which also supplies Realname.
            // Version is filled only if JingJiBiao comes before the element that stops the read.
            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
            {
                XmlReader reader_TB = XmlReader.Create(tmpQD + "\\" + qdFiles);
                while (reader_TB.Read())
                {
                    if (reader_TB.NodeType == XmlNodeType.Element)
                    {
                        if (reader_TB.Name == "JingJiBiao")
                        {
                            Version = reader_TB.GetAttribute("SoftNum");
                        }
                        else if (reader_TB.Name == "TouBiaoXx")
                        {
                            TouBiaoZiXun = reader_TB.GetAttribute("Tbr");
                            break;
                        }
                        else if ((reader_TB.Name == "Tbxx") && (TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1"))
                        {
                            TouBiaoZiXun = reader_TB.GetAttribute("Tbr");
                            Realname = reader_TB.GetAttribute("Realname");
                            break;
                        }
                    }
                }
                reader_TB.Close();

            }
            else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2"
                || TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
            {
                XmlReader reader_TB = XmlReader.Create(tmpQD + "\\" + qdFiles);
                while (reader_TB.Read())
                {
                    if (reader_TB.NodeType == XmlNodeType.Element)
                    {
                        if (reader_TB.Name == "TouBiaoXx")
                        {
                            TouBiaoZiXun = reader_TB.GetAttribute("Tbr");
                        }
                        else if (reader_TB.Name == "Jyxx")
                        {
                            Version = reader_TB.GetAttribute("SoftNum");
                            break;
                        }
                    }
                }
                reader_TB.Close();
            }



            try
            {
                // The native call turns Version into a ';'-separated string whose second segment
                // is compared below as the unit name.
                cryptkey_TB =Marshal.PtrToStringAnsi(StringSet(Version));
                if (TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1")
                {
                    try
                    {
                        // In ISFJQD mode the key is rebuilt from CryptoTool output, which is split
                        // on the full-width semicolon '；', not on ';'. For example, output "A；B"
                        // gives "11111;A". Empty output gives "11111;", and an exception leaves
                        // the native result in place.
                        cryptkey_TB = "11111" + ";" + ExecuteCryptoToolSync(Realname).Split('；')[0];
                    }catch(Exception ex)
                    {

                    }
                    
                }
                Log.Error("SoftNum信息：" + cryptkey_TB + "锁单位信息：" + tbrName);
                // The message appears when Tbr differs from the certificate unit name, or when
                // either differs from the second ';' segment. With Tbr "X", certificate "X" and
                // key "11111;X", nothing is shown. A key without ';' makes Split(...)[1] throw,
                // and the catch below then skips the message.
                if (!TouBiaoZiXun.Equals(tbrName) || (!TouBiaoZiXun.Equals(cryptkey_TB.Split(';')[1]) || !tbrName.Equals(cryptkey_TB.Split(';')[1])))
                {
                    MsgBoxA.ShowInformation("制作工程量清单中的单位名称与投标文件锁中单位不一致，请修改工程量清单中的单位名称后再上传。");
                }
            }
            catch { }
            return true;
        }


        /// <summary>
        /// The returned text is used as the name of the subfolder holding CryptoTool.exe. "未知" is
        /// returned only if the check throws, which leads ExecuteCryptoToolSync to a path that
        /// normally does not exist.
        /// </summary>
        private string GetOSArchitecture()
        {
            try
            {
                return Environment.Is64BitOperatingSystem ? "64位" : "32位";
            }
            catch (Exception ex)
            {
                Log.Error("获取操作系统位数失败: " + ex.Message, ex);
                return "未知";
            }
        }



        /// <summary>
        /// Runs CryptoTool.exe for Realname and returns its trimmed standard output. It returns ""
        /// when the executable is missing, the process cannot start, it times out, it exits
        /// non-zero with no output, or any exception occurs, so callers never see an exception from
        /// it.
        /// </summary>
        protected string ExecuteCryptoToolSync(string Realname)
        {
            // 根据操作系统位数选择对应的exe
            string exeToUse = GetOSArchitecture() + "\\CryptoTool.exe";
            // The executable is looked up under the application startup folder, in the subfolder
            // chosen by GetOSArchitecture.
            string exePath = Path.Combine(Application.StartupPath, exeToUse);

            if (!File.Exists(exePath))
            {
                Log.Error("找不到加密工具: " + exePath);
                return "";
            }

            try
            {
                // Realname is wrapped in quotes, and embedded quotes are escaped with a backslash:
                // a"b is passed as "a\"b". Realname null becomes "". The tool also receives the
                // argument 2 and a fixed quoted third argument. Output is redirected so that it
                // can be read after the process exits.
                var startInfo = new ProcessStartInfo
                {
                    FileName = exePath,
                    Arguments = "\"" + (Realname ?? "").Replace("\"", "\\\"") + "\"" + " 2 \"<CRYPTO_TOOL_KEY>\" ", // 需要传入的参数
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    WorkingDirectory = Path.GetDirectoryName(exePath),

                };

                using (var process = Process.Start(startInfo))
                {
                    if (process == null)
                    {
                        Log.Error("无法启动加密工具进程");
                        return "";
                    }

                    // 设置超时时间（5秒）
                    bool exited = process.WaitForExit(5000);

                    // After 5000 ms the process is killed if it is still running and "" is
                    // returned. A failure to kill is only logged.
                    if (!exited)
                    {
                        try
                        {
                            if (!process.HasExited)
                                process.Kill();
                        }
                        catch (Exception ex)
                        {
                            Log.Warn("尝试终止超时进程失败: " + ex.Message, ex);
                        }
                        return "";
                    }

                    // 读取输出
                    string output = process.StandardOutput.ReadToEnd().Trim();
                    string error = process.StandardError.ReadToEnd().Trim();

                    Log.Info($"CryptoTool 执行详情 - 退出代码: {process.ExitCode}, 输出: '{output}', 错误: '{error}'");

                    // Non-empty output counts as success whatever the exit code. Empty output
                    // counts as success only with exit code 0, and then "" is returned.
                    if (!string.IsNullOrEmpty(output))
                    {
                        Log.Info("成功获取 CryptoTool 输出");
                        return output;
                    }
                    else if (process.ExitCode == 0)
                    {
                        return output; // 即使输出为空，退出代码0表示成功
                    }
                    else
                    {
                        string errorMsg = "程序执行失败，退出代码:" + process.ExitCode;
                        if (!string.IsNullOrEmpty(error))
                            errorMsg += ", 错误信息: " + error;

                        Log.Error(errorMsg);
                        return "";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("执行 CryptoTool64.exe 失败:" + ex.Message, ex);
                return "";
            }
        }

        #region 生产文件

        /// <summary>
        /// Main generation handler. Every early return before the outer try hides the opaque layer,
        /// and after the progress bar has started it also ends the bar. Returns inside the try rely
        /// on finally to refresh the page and hide the layer.
        /// </summary>
        protected override void pStepGen_Click(object sender, EventArgs e)
        {
            ShowOpaqueLayer(mainPanel, 125, true, false);
            if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.none)
            {
                MsgBoxA.ShowInformation("请先选择证书认证方式！");
                HideOpaqueLayer();
                return;
            }
            // A non-empty repository notice is only shown to the user and does not stop
            // generation.
            string GongGao = ComFunction.GetRepositoryFile();
            if (!string.IsNullOrEmpty(GongGao))
            {
                MsgBox.ShowInformation(GongGao);
            }

            TBContext.FireInitProcessBar("文件检测中，请稍后....", 0, 100, ProcessEventArgs.SowType.Value, false);
            // lstPdfLinks is assigned only by Check3 through its out parameter and is then handed
            // to ShowConvertFrm.
            List<string> lstPdfLinks;
            DataView dv = GetListData();
            TBContext.FireDoProcess("检测文件是否完成", 20);
            Log.Info("检测文件是否完成");
            // The checks run in a fixed order with progress at 20, 40, 60, 80 and 99. Each one
            // stops generation on false. Check1 changes dv.RowFilter, so later checks receive dv
            // with the filter Check1 left.
            if (!Check1(dv))
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            TBContext.FireDoProcess("检测是否转PDF", 40);
            Log.Info("检测是否转PDF");
            if (!Check2(dv))
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            TBContext.FireDoProcess("检测PDF超链接是否正常", 60);
            Log.Info("检测PDF超链接是否正常");
            if (!Check3(dv, out lstPdfLinks))
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            TBContext.FireDoProcess("检测PDF文件中是否存在章", 80);
            Log.Info("检测PDF文件中是否存在章");
            if (!CheckSignCount())
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            TBContext.FireDoProcess("检测投标文件菜单是否符合招标文件要求", 99);
            Log.Info("检测投标文件菜单是否符合招标文件要求");
            if (!CheckTBFileForm())
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }

            #region 检测投标单位名称是否与制作工程量清单中的一致
            if (!CheckTBDW())
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            #endregion
            // The progress bar is closed before the options dialog so that it does not stay on
            // screen while the dialog waits.
            TBContext.FireProcessEnd();
            bool IsRegistCert = false;
            bool IsNeedCheckBS = false;
            bool IsLimitBS = false;
            DataTable KbYlb = null;
            if (!ShowConvertFrm(ref IsRegistCert, ref KbYlb, ref IsNeedCheckBS, ref IsLimitBS, lstPdfLinks))
            {
                HideOpaqueLayer();
                return;
            }
            // A failed Check5 stops generation only when the dialog set IsLimitBS. Otherwise
            // generation continues with that check failed.
            if (!Check5(dv))
            {
                if (IsLimitBS)
                {
                    HideOpaqueLayer();
                    return;
                }
            }

            // IsMulFile selects two-part output: an economic part in TB.xml and a technical part
            // in TB2.xml. Otherwise a single TB.xml is produced.
            bool IsMulFile = IXSXF();
            string DWName = ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCMC);
            string GCBH = ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH);

            // Extensions are built from FileFilter. With FileFilter ".abc", p is ".abcTF", nq is
            // ".nabcTF" and nqS is ".tabcTF". When IsZGYS is 1, p and nq use "SF" instead of "TF",
            // but nqS keeps "TF".
            string p = TBContext.BasicDB.FileFilter + "TF";
            string nq = TBContext.BasicDB.FileFilter.Replace(".", ".n") + "TF";//非加密
            string nqS = ".t" + TBContext.BasicDB.FileFilter.Replace(".", "") + "TF";
            if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
            {
                nq = nq.Replace("TF", "SF");
                p = p.Replace("TF", "SF");
            }
            // The backup folder is StartupPath\标书备份\<GCBH>. Old outputs are deleted here because
            // the File.Copy calls below do not overwrite and would throw on an existing file.
            string TBFileSavaPath = Application.StartupPath + "\\" + "标书备份" + "\\" + GCBH;
            DirectoryOpi.Exists(TBFileSavaPath, true);
            #region 删除之前存在的文件
            FileOpi.Delete(TBFileSavaPath + "\\" + DWName + "(不加密)" + nq);
            FileOpi.Delete(TBFileSavaPath + "\\" + DWName + p);
            FileOpi.Delete(TBFileSavaPath + "\\" + DWName + "(不加密经济标)" + nq);
            FileOpi.Delete(TBFileSavaPath + "\\" + DWName + "(不加密技术标)" + nq);
            FileOpi.Delete(TBFileSavaPath + "\\" + DWName + "(加密经济标)" + p);
            FileOpi.Delete(TBFileSavaPath + "\\" + DWName + "(加密技术标)" + nqS);

            #endregion
            try
            {
                TBContext.FireInitProcessBar("文件生成中，请稍候....", 0, 100, ProcessEventArgs.SowType.Value, false);
                #region 投标一体机检查
                // When the all-in-one device is installed, its registered company must equal the
                // certificate unit name exactly. An empty or different name is logged, written to
                // the operation log and shown, and generation stops.
                if (TBContext.TalmeLiaContext.IsInstallTalmeLia())
                {
                    string allOneName = TBContext.TalmeLiaContext.GetCompanyName();
                    if (string.IsNullOrEmpty(allOneName) || !allOneName.Equals(TBContext.CAContext.GetCertUnitName()))
                    {
                        Log.Error("当前投标单位非投标一体机注册单位，无法生成文件！一体机：" + allOneName + ";CA锁：" + TBContext.CAContext.GetCertUnitName());
                        TBContext.WriteOperationLog("当前投标单位非投标一体机注册单位，无法生成文件！一体机：" + allOneName + ";CA锁：" + TBContext.CAContext.GetCertUnitName());
                        MsgBoxA.ShowError("当前投标单位非投标一体机注册单位，无法生成文件！\r\n一体机单位名称为：" + allOneName + "\r\n当前CA锁单位名称为：" + TBContext.CAContext.GetCertUnitName());
                        TBContext.FireProcessEnd();
                        return;
                    }
                }
                #endregion
                // A missing certificate serial number asks for confirmation only when IsZGYS is
                // not 1 and ModeZSGS is neither "1" nor "2". Because of short-circuit evaluation,
                // the question box is shown only when those conditions hold, and answering No
                // stops generation.
                string certKeySN = TBContext.CAContext.GetCertSN();
                if (string.IsNullOrEmpty(certKeySN) && TBContext.ProjectFileInfo.CurrentProject.IsZGYS != 1
                    && TBContext.BasicDB.ModeZSGS != "1" && TBContext.BasicDB.ModeZSGS != "2"
                    && !MsgBoxA.ShowQuestionYesNo("未检测到CA锁，将无法生成加密文件！是否继续？"))
                {
                    TBContext.FireProcessEnd();
                    return;
                }
                // TBDW is filled in order: the existing value, then the certificate unit name,
                // then DWName from QyXinYongList. The values "none", " " and empty all count as
                // missing at the first step.
                if (string.IsNullOrEmpty(TBContext.TBDW) || TBContext.TBDW == "none" || TBContext.TBDW == " ") //判断获取不到锁的名字
                {
                    TBContext.TBDW = TBContext.CAContext.GetCertUnitName();
                }
                if (TBContext.TBDW == "none" || TBContext.TBDW == "" || TBContext.TBDW == null)
                {
                    //如果是无锁模式，使用诚信库数据
                    TBContext.TBDW = TBContext.ProjectFileInfo.ExecuteToString("select DWName from QyXinYongList", null);
                }
                // IsHaveCAZhengShu, together with IsNeedJM(), gates both the encryption block and
                // every later copy of encrypted output.
                TBContext.IsHaveCAZhengShu = !string.IsNullOrEmpty(certKeySN);
                // TB.xml and TB2.xml are deleted first so that a failed CreatXMLFiles cannot leave
                // an earlier run's XML to be encrypted or copied.
                string needXslt = TBContext.TemplatePath + "\\TB.xml";
                FileOpi.Delete(needXslt);//先删除
                string needXslt2 = TBContext.TemplatePath + "\\TB2.xml";
                FileOpi.Delete(needXslt2);//先删除
                #region 处理生成的标书文件
                string tbPath = TBContext.TemplatePath + "\\temp_TB";
                if (Directory.Exists(tbPath))
                {
                    Directory.Delete(tbPath, true);
                }
                Directory.CreateDirectory(tbPath);

                string TBInfo = "";
                string tbInfoTechPart = "";
                // CreatXMLFiles reads the mode from BiaoShuManage.genType, so genType must be set
                // before each call. In two-part mode, LimitTJW writes TB.xml and LimitSWVote
                // writes TB2.xml. The returned strings later become FileGLGuid.
                if (IsMulFile)
                {
                    TBContext.BiaoShuManage.genType = BiaoShuManage.GenType.LimitTJW;
                    TBInfo = TBContext.BiaoShuManage.CreatXMLFiles(needXslt, KbYlb);
                    TBContext.BiaoShuManage.genType = BiaoShuManage.GenType.LimitSWVote;
                    tbInfoTechPart = TBContext.BiaoShuManage.CreatXMLFiles(needXslt2, KbYlb);
                }
                else
                {
                    TBContext.BiaoShuManage.genType = BiaoShuManage.GenType.None;
                    TBInfo = TBContext.BiaoShuManage.CreatXMLFiles(needXslt, KbYlb);
                }

                #region 进行一次XSD确认
                TBContext.FireDoProcess("XSD校验", 55);
                string existTBXML = ""; //加密文件
                string existTechXML = ""; //技术文件加密
                #endregion
                if (TBContext.IsHaveCAZhengShu && IsNeedJM())
                {
                    #region 加密 1
                    // A unit name shorter than five characters needs confirmation in the GZ007
                    // tip. Any result other than OK stops generation.
                    if (TBContext.TBDW.Length < 5)
                    {
                        if (new MsgTips("GZ007", new Dictionary<string, string>{{ "TBDW" , TBContext.TBDW },
                            { "_solutionTitle", "具体步骤：" } }).ShowDialog() != DialogResult.OK)
                        {
                            TBContext.FireProcessEnd();
                            return;
                        }
                    }
                    existTBXML = TBContext.TemplatePath + "\\TB(加密).xml";
                    existTechXML = TBContext.TemplatePath + "\\TB技术标(加密).xml";
                    FileOpi.Delete(existTBXML);
                    string cerPath = TBContext.TemplatePath + "\\ZBRcer.cer";
                    FileOpi.Delete(cerPath);
                    // The first ZBRPubKey row's key bytes are Base64-encoded and wrapped in
                    // certificate header and footer lines into ZBRcer.cer, which is passed as
                    // CertPath. With no row, dv_ZBR[0] throws and the outer catch reports the
                    // failure.
                    DataView dv_ZBR = TBContext.ProjectFileInfo.ExecuteDataView("select ZBREncryptPubKey from ZBRPubKey", null);
                    byte[] file = (Byte[])dv_ZBR[0][0];
                    string exportCert = Convert.ToBase64String(file);
                    exportCert = exportCert.Replace('\r', ' ');
                    exportCert = exportCert.Replace(" ", "");
                    string Zstr = "-----BEGIN CERTIFICATE-----" + "\r\n" + exportCert + "\r\n" + "-----END CERTIFICATE-----";
                    File.WriteAllText(cerPath, Zstr);
                    //判断文件大小不可大于100M int型范围
                    long size = new FileInfo(needXslt).Length;
                    if (size >= 100 * 1024 * 1024)
                    {
                        if (new MsgTips("GZ001", new Dictionary<string, string>
                        {
                                {"FileSize","100" }
                        }).ShowDialog() != DialogResult.OK)
                        {
                            TBContext.FireProcessEnd();
                            return;
                        }
                    }
                    //判断文件大小需要大于50M且小于100M
                    if (size >= 50 * 1024 * 1024 & size < 100 * 1024 * 1024)
                    {
                        if (new MsgTips("GZ001", new Dictionary<string, string>{{"FileSize","50" }}).ShowDialog() != DialogResult.OK)
                        {
                            TBContext.FireProcessEnd();
                            return;
                        }
                    }
                    TBContext.FireDoProcess("文件加密", 60);
                    NorvoBex.CABase.importProcess += new NorvoBex.CABase.ProcessHandle(ImportProgressBar);
                    string softVersion = BasicDB.Instance.BanBenHao;
                    // FileType is the hash string of the UTF-8 bytes of the software version
                    // number BanBenHao.
                    string FileType = ComFunction.ComputeHashString(Encoding.UTF8.GetBytes(softVersion));
                    string BiaoDuanNo = ComFunction.ReplaceZhunYiFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH);
                    string BiaoDuanName = ComFunction.ReplaceZhunYiFileName(TBContext.ProjectFileInfo.CurrentProject.GCMC).Replace("m³", "立方米");
                    Dictionary<string, string> tbcfg = TBContext.CAContext.CAParamInstance();
                    // Paths for two parts are joined with the separator "*_@_#". The output path
                    // list holds two entries only when IsMulFile is set and TBFileCount is "2".
                    // Otherwise only existTBXML is produced.
                    tbcfg["OrgFilePath"] = IsMulFile ? (existTechXML + "*_@_#" + needXslt) : needXslt;
                    tbcfg["TBFilePath"] = IsMulFile && TBContext.BasicDB.TBFileCount == "2" ? (existTBXML + "*_@_#" + existTechXML) : existTBXML;
                    // CryptType is "4" when IsZGYS is 1, otherwise the numeric JiaMi setting. The
                    // listed template codes force it back to JiaMi even when IsZGYS is 1.
                    tbcfg["CryptType"] = TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 ? "4" : ((int)BasicDB.Instance.JiaMi).ToString();
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZSLZGSC" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZSLZGSC"
                        || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZZGYS" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZZGYSTYWFB"
                        || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSZZCBYS")//监管中标候选人投标文件建议制作资格预审资料所需的模式1进行投标
                    {
                        tbcfg["CryptType"] = ((int)BasicDB.Instance.JiaMi).ToString();
                    }
                    // AppSecret is blanked unless the active CA type matches EMPCAType. The
                    // ZhongZhao branch below can still set it again.
                    if (!TBContext.CAContext.CAType.ToString().Equals(TBContext.Instance.EMPCAType))
                    {
                        tbcfg["AppSecret"] = "";
                    }
                    // ZhongZhao projects with the QG CA type use EncryMode "5", pass the ZZ
                    // service settings and use QrCodeType "2". AppSecret is supplied only for one
                    // trading system code. All other cases use QrCodeType "9" with EncryMode 3 or
                    // 1.
                    if (TBContext.BasicDB.IsZhongZhaoProject)//如果是中招项目，加密时进行设置
                    {
                        if (TBContext.CAContext.GetRecognitionInfo("catype").Equals(TBContext.QGCAType))
                        {
                            tbcfg["CryptType"] = ((int)BasicDB.Instance.JiaMi).ToString();
                            tbcfg["EncryMode"] = "5";
                            tbcfg["ZZTradingSystemCode"] = TBContext.BasicDB.ZZ_TradingSystemCode;
                            tbcfg["ZZCaShareComponentServiceUrl"] = TBContext.BasicDB.ZZ_ServiceUrl;
                            tbcfg["ZZClientId"] = TBContext.BasicDB.ZZ_ClientId;
                            tbcfg["ZZClientSecret"] = TBContext.BasicDB.ZZ_ClientSecret;
                            tbcfg["ZZSignatureSecret"] = TBContext.BasicDB.ZZ_SignatureSecret;
                            tbcfg["QrCodeType"] = "2";
                            if (TBContext.BasicDB.ZZ_TradingSystemCode == "BSCZDD7M")
                            {
                                tbcfg["AppSecret"] = TBContext.BasicDB.AppSecret;
                            }
                        }
                        else
                        {
                            tbcfg["QrCodeType"] = "9";
                            //EncryMode取值不为5就为其他的两种加密方式 1为123加密  3为sm123加密  在都传进用户已选择的加密方式
                            tbcfg["EncryMode"] = (TBContext.BasicDB.IsSMAlgorithm ? 3 : 1).ToString();
                        }
                    }
                    else
                    {
                        tbcfg["QrCodeType"] = "9";
                        //EncryMode取值不为5就为其他的两种加密方式 1为123加密  3为sm123加密  在都传进用户已选择的加密方式
                        tbcfg["EncryMode"] = (TBContext.BasicDB.IsSMAlgorithm ? 3 : 1).ToString();
                    }
                    // EnvelopeAlgorithm and Digest follow IsSMAlgorithm in every branch: 3 and "3"
                    // when it is set, 1 and "" when it is not.
                    tbcfg["EnvelopeAlgorithm"] = (TBContext.BasicDB.IsSMAlgorithm ? 3 : 1).ToString();
                    tbcfg["ZBBCertCAType"] = "";
                    tbcfg["ZBBCertPaths"] = "";
                    tbcfg["ZBRCertCAType"] = TBContext.ProjectFileInfo.CurrentProject.ZBFileCAType;
                    tbcfg["CertPath"] = cerPath;
                    tbcfg["TBFileGuid"] = TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid;
                    tbcfg["FileGLGuid"] = IsMulFile ? (tbInfoTechPart + "*_@_#" + TBInfo) : TBInfo;
                    tbcfg["BiaoDuanNo"] = BiaoDuanNo;//标段编号
                    tbcfg["BiaoDuanName"] = BiaoDuanName;//标段名称
                    tbcfg["Version"] = BasicDB.Instance.DataFileVersion.Replace("V", "");
                    tbcfg["SoftVersion"] = softVersion;
                    tbcfg["FileType"] = FileType;
                    tbcfg["Digest"] = TBContext.BasicDB.IsSMAlgorithm ? "3" : "";
                    tbcfg["UnitName"] = TBContext.TBDW;
                    if (TBContext.BasicDB.IsUseEpReadFile)
                    {
                        tbcfg["MachineKey"] = TBContext.CAContext.GetCurrentMachineKey2();
                    }
                    if (!string.IsNullOrEmpty(TBContext.BasicDB.IsNeedTBRCertInfo))
                    {
                        tbcfg["isNeedTBRCertInfo"] = TBContext.BasicDB.IsNeedTBRCertInfo;
                    }

                    NorvoBex.TBFile.RtnMsg rt = TBContext.CAContext.CreateTBFile(tbcfg);
                    // Only "1" counts as success. C010 becomes a plain exception, so the catch
                    // below shows it. Other codes become NorvoBexException, which the
                    // catch rethrows.
                    if (rt.RtnCode != "1")
                    {
                        Log.Error("生成最终加密投标文件XML失败！ 返回值：" + rt.RtnCode + "--" + rt.RtnContent);
                        if (rt.RtnCode == "C010")
                        {
                            throw new Exception(rt.RtnCode + ":" + rt.RtnContent);
                        }
                        else
                        {
                            throw new NorvoBexException("生成最终加密投标文件XML失败：" + rt.RtnCode + "！\r\n" + rt.RtnContent);
                        }
                    }
                    // A success code without the output file is still a failure. gen.xml, which
                    // records the main inputs, is written to TemplatePath and left there before
                    // the exception is thrown.
                    if (!File.Exists(existTBXML))
                    {
                        string webstr = "<genconfig>\r\n<cfg Name='strOrgFilePath'>TB.xml</cfg>\r\n<cfg Name='strTBFilePath'>TB(加密).xml</cfg>\r\n<cfg Name='strCertPath'>ZBRcer.cer</cfg>\r\n<cfg Name='intCryptType'>" + BasicDB.Instance.JiaMi + "</cfg>\r\n<cfg Name='nDigest'>0</cfg>\r\n<cfg Name='TBFileGuid'>" + TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid + "</cfg>\r\n<cfg Name='FileGLGuid'>" + TBInfo + "</cfg>\r\n<cfg Name='strBiaoDuanNo'>" + BiaoDuanNo + "</cfg>\r\n<cfg Name='strBiaoDuanName'>" + BiaoDuanName + "</cfg>\r\n<cfg Name='strVersion'>" + BasicDB.Instance.DataFileVersion.Replace("V", "") + "</cfg>\r\n</genconfig>";
                        string webPath = TBContext.TemplatePath + "\\gen.xml";
                        FileOpi.Delete(webPath);
                        File.WriteAllText(webPath, webstr, Encoding.UTF8);
                        Log.Error("生成最终加密投标文件XML失败！ 返回值：null");
                        throw new NorvoBexException("生成最终加密投标文件XML失败：未找到生成后的加密文件");
                    }
                    // The loop polls every two seconds, with no limit, until
                    // ComFunction.IsFileOpen reports the encrypted file as no longer open.
                    while (true)
                    {
                        if (!ComFunction.IsFileOpen(existTBXML))
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(2000);
                    }
                    //当加密后的技术标生成标书时技术标进行校验
                    string addRst = ComFunction.CheckGenTBXML(TBContext, existTBXML, TBContext.BasicDB.XSDCheckArea,
                            TBContext.ProjectFileInfo.CurrentProject.XMType,
                            TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType,
                            "");
                    // The validation message is cut to 300 characters. A 450-character result
                    // becomes its first 300 characters followed by "...".
                    if (!string.IsNullOrEmpty(addRst))
                    {
                        if (addRst.Length > 300)
                        {
                            addRst = addRst.Substring(0, 300) + "...";
                        }
                        throw new Exception("生成的投标文件存在问题:\r\n" + addRst);
                    }
                    #endregion 加密 1
                }
                //清除签名数据
                TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set EncryptIV=null,EncryptKey=null", null);
                #endregion
                TBContext.FireDoProcess("文件生成成功", 100);
                TBContext.FireProcessEnd();
                #region 出nq文件
                // Backup copies go into TBFileSavaPath under the same names used in the save
                // folder. Each encrypted copy is then passed to CheckTBREncrpt.
                if (IsMulFile)
                {
                    File.Copy(needXslt2, TBFileSavaPath + "\\" + DWName + "(不加密技术标)" + nq);
                    File.Copy(needXslt, TBFileSavaPath + "\\" + DWName + "(不加密经济标)" + nq);
                }
                else
                {
                    File.Copy(needXslt, TBFileSavaPath + "\\" + DWName + "(不加密)" + nq);
                }

                if (TBContext.IsHaveCAZhengShu && IsNeedJM())
                {
                    if (IsMulFile && TBContext.BasicDB.TBFileCount == "2")
                    {
                        File.Copy(existTBXML, TBFileSavaPath + "\\" + DWName + "(加密经济标)" + p);
                        CheckTBREncrpt(TBFileSavaPath + "\\" + DWName + "(加密经济标)" + p);
                        File.Copy(existTechXML, TBFileSavaPath + "\\" + DWName + "(加密技术标)" + nqS);
                        CheckTBREncrpt(TBFileSavaPath + "\\" + DWName + "(加密技术标)" + nqS);
                    }
                    else
                    {
                        File.Copy(existTBXML, TBFileSavaPath + "\\" + DWName + p);
                        CheckTBREncrpt(TBFileSavaPath + "\\" + DWName + p);
                    }
                }
                #endregion
                // In AlvoRio open mode the folder dialog is skipped. In any open mode other than
                // none, the project file's folder replaces the chosen path.
                if (TBContext.OpenModel == TBContext.OCType.AlvoRio || dlgSaveTBFile.ShowDialog() == DialogResult.OK)
                {
                    string saveFilePath = dlgSaveTBFile.SelectedPath;
                    if (TBContext.OpenModel != TBContext.OCType.none)
                    {
                        saveFilePath = Path.GetDirectoryName(TBContext.ProjectFilePathName);
                    }
                    // TB.xml is checked as LimitTJW, and TB2.xml as LimitSWVote only if it exists
                    // and the first check passed. On failure the error is shown, the backup folder
                    // is truncated and the device, if installed, receives false. The copies below
                    // still run either way.
                    if (IsNeedCheckBS)
                    {
                        string rst = CheckBS(needXslt, BiaoShuManage.GenType.LimitTJW);
                        if (File.Exists(needXslt2) && string.IsNullOrEmpty(rst))
                        {
                            rst = CheckBS(needXslt2, BiaoShuManage.GenType.LimitSWVote);
                        }
                        if (!string.IsNullOrEmpty(rst))
                        {
                            MsgBox.ShowError("标书校验失败：" + rst);
                            DirectoryOpi.TruncateDirPath(Application.StartupPath + "\\" + "标书备份" + "\\" + ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH), false);
                            if (TBContext.TalmeLiaContext.IsInstallTalmeLia())
                            {
                                TBContext.TalmeLiaContext.SendTBCheckResult(TBContext.ProjectFileInfo.CurrentProject.CreateGuid, false);
                            }
                        }
                        else if (TBContext.TalmeLiaContext.IsInstallTalmeLia())
                        {
                            TBContext.TalmeLiaContext.SendTBCheckResult(TBContext.ProjectFileInfo.CurrentProject.CreateGuid, true);
                        }
                    }
                    //复制文件前还要将文件名遗留的删除
                    FileOpi.Delete(saveFilePath + "\\" + DWName + "(加密经济标)" + p);
                    FileOpi.Delete(saveFilePath + "\\" + DWName + "(加密技术标)" + nqS);
                    FileOpi.Delete(saveFilePath + "\\" + DWName + "(不加密经济标)" + nq);
                    FileOpi.Delete(saveFilePath + "\\" + DWName + "(不加密技术标)" + nq);

                    FileOpi.Delete(saveFilePath + "\\" + DWName + "(加密)" + p);
                    FileOpi.Delete(saveFilePath + "\\" + DWName + "(不加密)" + nq);
                    // The source hashes pair with the copy hashes: hashtbxml with hashfilePathEn,
                    // hashTechXml with hashfilePathTechEn, hashTBXML with hashfilePath, and
                    // hashFeTBXML with hashfilePath2. In single-file mode hashTechXml holds
                    // TB.xml's hash, and the two-part hashes stay "" on both sides.
                    string hashtbxml = "";
                    if (File.Exists(existTBXML))
                    {
                        hashtbxml = FileOpi.HashFile(existTBXML);
                    }
                    string hashTechXml = "";
                    string hashTBXML = "";
                    string hashFeTBXML = "";
                    if (IsMulFile)
                    {
                        if (TBContext.BasicDB.TBFileCount == "2" && File.Exists(existTechXML))
                        {
                            hashTechXml = FileOpi.HashFile(existTechXML);
                        }
                        hashTBXML = FileOpi.HashFile(needXslt);
                        hashFeTBXML = FileOpi.HashFile(needXslt2);
                    }
                    else
                    {
                        hashTechXml = FileOpi.HashFile(needXslt);
                    }
                    string filePathEn = "";
                    string filePathTechEn = "";
                    string filePath = "";
                    string filePath2 = "";
                    if (IsMulFile)
                    {
                        if (TBContext.IsHaveCAZhengShu && IsNeedJM())
                        {
                            if (TBContext.BasicDB.TBFileCount == "1")
                            {
                                File.Copy(existTBXML, saveFilePath + "\\" + DWName + "(加密)" + p);
                                filePathEn = saveFilePath + "\\" + DWName + "(加密)" + p;
                            }
                            else if (TBContext.BasicDB.TBFileCount == "2")
                            {
                                File.Copy(existTBXML, saveFilePath + "\\" + DWName + "(加密经济标)" + p);
                                File.Copy(existTechXML, saveFilePath + "\\" + DWName + "(加密技术标)" + nqS);
                                filePathEn = saveFilePath + "\\" + DWName + "(加密经济标)" + p;
                                filePathTechEn = saveFilePath + "\\" + DWName + "(加密技术标)" + nqS;
                            }
                        }
                        File.Copy(needXslt, saveFilePath + "\\" + DWName + "(不加密经济标)" + nq);
                        File.Copy(needXslt2, saveFilePath + "\\" + DWName + "(不加密技术标)" + nq);
                        filePath = saveFilePath + "\\" + DWName + "(不加密经济标)" + nq;
                        filePath2 = saveFilePath + "\\" + DWName + "(不加密技术标)" + nq;
                    }
                    else
                    {
                        if (TBContext.IsHaveCAZhengShu && IsNeedJM())
                        {
                            File.Copy(existTBXML, saveFilePath + "\\" + DWName + "(加密)" + p);
                            filePathEn = saveFilePath + "\\" + DWName + "(加密)" + p;
                        }
                        File.Copy(needXslt, saveFilePath + "\\" + DWName + "(不加密)" + nq);
                        filePath = saveFilePath + "\\" + DWName + "(不加密)" + nq;
                    }
                    // Paths that were not produced are passed as "". Unlike the other device calls
                    // in this method, this call is not guarded by IsInstallTalmeLia.
                    TBContext.TalmeLiaContext.PushTBFilesPath(
                    TBContext.ProjectFileInfo.CurrentProject.CreateGuid,
                    filePath,
                    filePathEn,
                    filePath2,
                    filePathTechEn
                    );
                    // Unencrypted single-file without a certificate: existTBXML is "" so hashtbxml
                    // is "", and no "(加密)" file exists so hashfilePathEn is "". Every pair then
                    // matches as long as the plain copy's hash equals TB.xml's hash.
                    string hashfilePathEn = "";
                    string hashfilePathTechEn = "";
                    string hashfilePath = "";
                    string hashfilePath2 = "";
                    if (IsMulFile)
                    {
                        if (TBContext.BasicDB.TBFileCount == "1")
                        {
                            if (File.Exists(saveFilePath + "\\" + DWName + "(加密)" + p))
                            {
                                hashfilePathEn = FileOpi.HashFile(saveFilePath + "\\" + DWName + "(加密)" + p);
                            }
                        }
                        else if (TBContext.BasicDB.TBFileCount == "2")
                        {
                            if (File.Exists(saveFilePath + "\\" + DWName + "(加密经济标)" + p))
                            {
                                hashfilePathEn = FileOpi.HashFile(saveFilePath + "\\" + DWName + "(加密经济标)" + p);
                            }
                            if (File.Exists(saveFilePath + "\\" + DWName + "(加密技术标)" + nqS))
                            {
                                hashfilePathTechEn = FileOpi.HashFile(saveFilePath + "\\" + DWName + "(加密技术标)" + nqS);
                            }
                        }
                        hashfilePath = FileOpi.HashFile(saveFilePath + "\\" + DWName + "(不加密经济标)" + nq);
                        hashfilePath2 = FileOpi.HashFile(saveFilePath + "\\" + DWName + "(不加密技术标)" + nq);
                    }
                    else
                    {
                        if (File.Exists(saveFilePath + "\\" + DWName + "(加密)" + p))
                        {
                            hashfilePathEn = FileOpi.HashFile(saveFilePath + "\\" + DWName + "(加密)" + p);
                        }
                        hashfilePathTechEn = FileOpi.HashFile(saveFilePath + "\\" + DWName + "(不加密)" + nq);
                    }
                    // Any hash mismatch deletes all six possible output names in the save folder,
                    // logs both hash sets and returns. The finally block still refreshes the page.
                    if (hashtbxml != hashfilePathEn || hashTechXml != hashfilePathTechEn || hashTBXML != hashfilePath || hashFeTBXML != hashfilePath2)
                    {
                        FileOpi.Delete(saveFilePath + "\\" + DWName + "(不加密)" + nq);
                        FileOpi.Delete(saveFilePath + "\\" + DWName + "(加密)" + p);
                        FileOpi.Delete(saveFilePath + "\\" + DWName + "(加密经济标)" + p);
                        FileOpi.Delete(saveFilePath + "\\" + DWName + "(加密技术标)" + nqS);
                        FileOpi.Delete(saveFilePath + "\\" + DWName + "(不加密经济标)" + nq);
                        FileOpi.Delete(saveFilePath + "\\" + DWName + "(不加密技术标)" + nq);
                        TBContext.WriteOperationLog("原md5:" + hashtbxml + "和" + hashTechXml
                     + " 复制后md5:" + hashfilePathEn + "和" + hashfilePathTechEn);
                        Log.Error("投标文件生成出错!\r\n复制到指定目录时失败，原md5:" + hashtbxml + "和" + hashTechXml
                            + " 复制后md5:" + hashfilePathEn + "和" + hashfilePathTechEn);
                        MsgBox.ShowError("投标文件生成出错，请重新生成!\r\n复制到指定目录时失败");
                        return;
                    }
                    MsgBox.ShowInformation("文件生成成功！请务必携带当前生成标书时所持有的证书设备按招标文件要求进行解密！");

                    // Explorer opens with the unencrypted file selected, which is the economic
                    // part in two-part mode.
                    if (IsMulFile)
                    {
                        ComFunction.CallAppExRun("Explorer", "/select," + saveFilePath + "\\" + DWName + "(不加密经济标)" + nq);
                    }
                    else
                    {
                        ComFunction.CallAppExRun("Explorer", "/select," + saveFilePath + "\\" + DWName + "(不加密)" + nq);
                    }
                }
            }
            catch (Exception o)
            {
                // Other exceptions are logged, shown and written to the operation log, and the
                // project's backup folder is truncated so no partial output remains there.
                TBContext.FireProcessEnd();
                #region 判断是否为证书功能问题，是否需要单独的提醒证书功能报错
                Type t = o.GetType();
                // The type is matched by name only. The exception is rethrown as a new
                // NorvoBexException carrying just the message, so the log, the error box
                // and the backup cleanup below are skipped. The finally block still refreshes the
                // page and hides the layer.
                if (t.Name == "NorvoBexException")//不使用项目中的Exception
                {
                    throw new NorvoBexException(o.Message);
                }
                #endregion
                Log.Info(o.ToString());
                Log.Error("生成失败", o);
                TBContext.WriteOperationLog("生成失败-" + o.Message);
                MsgBox.ShowError("生成失败:" + o.Message);
                DirectoryOpi.TruncateDirPath(Application.StartupPath + "\\" + "标书备份" + "\\" + ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH), false);

            }
            finally
            {
                // This runs after every path through the try, including early returns and the
                // rethrown NorvoBexException.
                RefreshPage();
                HideOpaqueLayer();
            }
        }

        #endregion
        #region 预览方法

        /// <summary>
        /// Builds a merged preview PDF from the node PDFs. The path goes into retViewBs[0] and an
        /// explanatory note into retViewBs[1], and both are set only when the merge succeeds. The
        /// lock serialises concurrent preview calls on the same page instance.
        /// </summary>
        protected override void ViewBSFile()
        {
            lock (this)
            {
                DataView dv = GetListData();
                if (!Check1(dv))
                {
                    return;
                }
                if (!Check2(dv))
                {
                    return;
                }
                string destFile = "投标文件(预览).pdf";
                TBContext.FireInitProcessBar("准备预览标书", 0, 100, ProcessEventArgs.SowType.Value, false);

                TBContext.FireDoProcess("下载扫描件...", 10);

                string scanfile = "";
                // The same five template codes are excluded here, when the scan file is appended,
                // and in Check1. The scan PDF is generated only for other templates.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFJSZJLFB" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFJSZZCB"
                    && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFJSZJL" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFJSGWFB"
                    && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFWSZXXQZ")
                {
                    scanfile = GenScanFilePDF();
                }

                TBContext.FireDoProcess("自动生成标书文件目录...", 40);
                string mulufile = GenDirectoryPDFFile(dv);
                TBContext.FireDoProcess("文件转换准备中...", 60);
                string needToPdfFiles = "<files>";
                if (File.Exists(mulufile))
                {
                    needToPdfFiles += "<file id='" + 0 + "' bname='目录'>" + mulufile + "</file>";
                }

                List<string> lstfilenames = new List<string>();

                int i = 0;
                for (i = 0; i < dv.Count; i++)
                {
                    // Under LimitSWVote only rows with DisplayType "-1" or FileLX "9" or "7" are
                    // kept. Under LimitTJW those FileLX rows are dropped unless DisplayType is
                    // "-1". Any other mode keeps all rows. DisplayType "31" with FileLX "66" is
                    // always skipped.
                    if (FileTypeForPrint == BiaoShuManage.GenType.LimitSWVote)
                    {
                        if (dv[i]["DisplayType"].ToString() != "-1"
                            && dv[i]["FileLX"].ToString() != "9"
                            && dv[i]["FileLX"].ToString() != "7")
                        {
                            continue;
                        }
                    }
                    if (FileTypeForPrint == BiaoShuManage.GenType.LimitTJW)
                    {
                        if (dv[i]["DisplayType"].ToString() != "-1"
                            && (dv[i]["FileLX"].ToString() == "9"
                            || dv[i]["FileLX"].ToString() == "7"))
                        {
                            continue;
                        }
                    }
                    if (dv[i]["DisplayType"].ToString() == "31")
                    {
                        if (dv[i]["FileLX"].ToString() == "66")
                        {
                            continue;
                        }
                    }
                    // For a repeated RealName, the earlier entry's temp PDF is moved to a free
                    // name and every occurrence of its path in the list text is rewritten, so the
                    // next entry of that name does not point to the same file.
                    if (lstfilenames.Contains(dv[i]["RealName"].ToString()))
                    {
                        string Filep = TBContext.TemplateTmpPath + dv[i]["RealName"].ToString() + ".pdf";
                        string fuzhi = FileOpi.GetAvailableFileName(Filep);
                        File.Move(Filep, fuzhi);
                        needToPdfFiles = needToPdfFiles.Replace(Filep, fuzhi);
                    }
                    
                    if (dv[i]["DisplayType"].ToString() == "1")//菜单模式还需要把PDF给过去
                    {
                        // Menu-mode rows expand into their TechPDFFile entries. Depth-2 tree nodes
                        // are used, or depth-1 nodes when there are none, and each node's NodeName
                        // is matched against Ehash. Only FileType "1" entries are added.
                        DataView dv_tmp = TBContext.ProjectFileInfo.ExecuteDataView("select *,(select FileType from TechPDFFile where FileName=TechTreeList.FileName) as RealType from TechTreeList  order by ID", null);
                        dv_tmp.RowFilter = "NodeDepth=2";
                        if (dv_tmp.Count == 0)
                        {
                            dv_tmp.RowFilter = "NodeDepth=1";
                        }
                        foreach (DataRowView dr in dv_tmp)
                        {
                            var dv_TechPDFFile = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechPDFFile where Ehash='" + ComFunction.ReplaceSql(Convert.ToString(dr["NodeName"])) + "'", null);
                            foreach (DataRowView pr in dv_TechPDFFile)
                            {
                                if (pr["FileType"].ToString() == "1")
                                {
                                    var path = TBContext.ProjectFileInfo.GetTechPDFFile(pr["FileName"].ToString());
                                    needToPdfFiles += "<file id='" + i + "' bname='" + ComFunction.ReplaceZhunYiFileName(dv[i]["RealName"] + "-" + pr["Ehash"] + "-" + pr["FileName"]).Replace("|", "") + "'>" + path + "</file>";
                                }
                            }
                        }
                    }
                    else
                    {
                        string path = TBContext.ProjectFileInfo.GetPDFFile(dv[i]["RealName"].ToString(), dv[i]["FileCatalog"].ToString());

                        needToPdfFiles += "<file id='" + i + "' bname='" + dv[i]["RealName"] + "'>" + path + "</file>";
                    }
                    // The name is recorded after its entry is added, so only later rows with the
                    // same RealName trigger the rename above.
                    lstfilenames.Add(dv[i]["RealName"].ToString());
                }
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFJSZJLFB" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFJSZZCB"
                    && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFJSZJL" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFJSGWFB"
                    && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFWSZXXQZ")
                {
                    if (File.Exists(scanfile))
                    {
                        // The scan PDF takes the loop counter's final value, dv.Count, as its id
                        // and is placed last.
                        needToPdfFiles += "<file id='" + i + "' bname='扫描件打印'>" + scanfile + "</file>";
                    }
                }
                needToPdfFiles += "</files>";
                //执行合并PDF文件功能
                TBContext.FireDoProcess("文件转换PDF格式中，请耐心等待...", 70);
                string destFilePDF = TBContext.TemplateTmpPath + destFile;
                //对文件列表进行转换
                if (!ExistEMPSignType())
                {
                    if (MergePdfFiles.IsXSPDF(TBContext.BasicDB.PdfOpenType))
                    {
                        string result = MergePdfFiles.MergePdfFilesOverloadXML(destFilePDF, needToPdfFiles, false, true);
                        if (!string.IsNullOrEmpty(result))
                        {
                            new MsgTips("GZ012", new Dictionary<string, string>{{"Message",result },
                                { "_solutionTitle", "解决方法：" } }).ShowDialog();
                            TBContext.FireDoProcess("", 100);
                            return;
                        }
                        retViewBs[1] = "此处预览将不会显示图纸文件，不会影响正常投标。";
                    }
                    else if (MergePdfFiles.IsDJPDF(TBContext.BasicDB.PdfOpenType))
                    {
                        string result = MergePdfFiles.MergePDFWidhQZ4DJ(destFilePDF, needToPdfFiles, false);
                        if (!string.IsNullOrEmpty(result))
                        {
                            new MsgTips("GZ012", new Dictionary<string, string>{{"Message",result },
                                { "_solutionTitle", "解决方法：" } }).ShowDialog();
                            TBContext.FireDoProcess("", 100);
                            return;
                        }
                        retViewBs[1] = "此处预览将不会显示签章信息以及图纸文件，不会影响正常投标。\r\n如果需要打印带章的文件，请在下面列表中点击查看！";
                    }
                    else
                    {
                        string result = MergePdfFiles.MergePdfFilesOverloadXML(destFilePDF, needToPdfFiles, false, true);
                        if (!string.IsNullOrEmpty(result))
                        {
                            new MsgTips("GZ012", new Dictionary<string, string>{{"Message",result },
                                { "_solutionTitle", "解决方法：" } }).ShowDialog();
                            TBContext.FireDoProcess("", 100);
                            return;
                        }
                        retViewBs[1] = "此处预览将不会显示图纸文件，不会影响正常投标。";
                    }
                }
                else
                {
                    string result = MergePdfFiles.MergePdfFilesOverloadXML(destFilePDF, needToPdfFiles, false, true);
                    if (!string.IsNullOrEmpty(result))
                    {
                        new MsgTips("GZ012", new Dictionary<string, string>{{"Message",result },
                                { "_solutionTitle", "解决方法：" } }).ShowDialog();
                        TBContext.FireDoProcess("", 100);
                        return;
                    }
                    retViewBs[1] = "此处预览将不会显示图纸文件，不会影响正常投标。";
                }
                TBContext.FireDoProcess("文件保存中...", 80);
                // The merged file is copied into TemplateSavaPath after the old copy is deleted,
                // but retViewBs[0] receives the temp-folder path.
                FileOpi.Delete(TBContext.TemplateSavaPath + destFile);
                TBContext.FileOpi.Copy(destFilePDF, TBContext.TemplateSavaPath + destFile, false);
                TBContext.FireDoProcess("文件合并完成", 100);
                retViewBs[0] = destFilePDF;
            }
        }

        /// <summary>
        /// Returns false with a tip when required content is missing. It changes dv.RowFilter
        /// several times and returns true with the filter left at "IsGen =0", so callers that reuse
        /// dv see that filter unless they reset it.
        /// </summary>
        public override bool Check1(DataView dv)
        {
            #region 是否制作
            dv.RowFilter = "IsGen =0";
            string strNodeName = "";
            foreach (DataRowView dr in dv)
            {
                strNodeName += dr["RealName"] + "\r\n";
            }
            // The trailing line break is removed in two steps: "A\r\nB\r\n" becomes "A\r\nB".
            strNodeName = strNodeName.TrimEnd('\n');
            strNodeName = strNodeName.TrimEnd('\r');
            // When exactly one node is unfinished and it has DisplayType 2, 1, 17 or 37, unbound
            // tech nodes are reported first. If none are found, the general missing-content tip
            // below still fires for that node.
            if (dv.Count == 1)
            {
                if (dv[0]["DisplayType"].ToString() == "2"
                    || dv[0]["DisplayType"].ToString() == "1"
                    || dv[0]["DisplayType"].ToString() == "17"
                    || dv[0]["DisplayType"].ToString() == "37")
                {
                    var nodelist = TBContext.ProjectFileInfo.GetUnBandedTechNode();
                    if (!string.IsNullOrEmpty(nodelist))
                    {
                        new MsgTips("GTech003", new Dictionary<string, string>{{
                            "NodeName" , dv[0]["RealName"].ToString() },{
                            "NodeList" , nodelist },
                            { "_solutionTitle", "节点名称：" }
                        }).ShowDialog();
                        return false;
                    }
                }
            }

            dv.RowFilter = "";

            if (!string.IsNullOrEmpty(strNodeName))
            {
                new MsgTips("GZ008", new Dictionary<string, string>{{"NodeList" , strNodeName},
                    { "Message","请按照招标文件要求在对应节点中导入文档，若有疑问请咨询招标代理!" },
                    { "_solutionTitle", "节点名称：" } }).ShowDialog();
                return false;
            }
            #endregion

            #region 判断分标段下是否有人员
            // For CJZFJSZJLFB, at least one chosen person of MyType '0' and one of MyType '1' are
            // required. An empty QyPMList asks for a sync. Otherwise the tip names whichever role
            // has no choice, checking MyType '0' first.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSZJLFB")//监理企业认证资料（新版分标段）
            {
                int JLFZR = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyPMList where IsChoose=true and isnode = 0 and MyType='0'", null);
                int ZYJLGCS = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyPMList where IsChoose=true and isnode = 0 and MyType='1'", null);
                if (JLFZR == 0 || ZYJLGCS == 0)
                {
                    int PMcount = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyPMList", null);
                    if (PMcount == 0)
                    {
                        new MsgTips("GZ010", new Dictionary<string, string>{{ "NodeList" , "项目总监理工程师,专业监理工程师" },
                            { "Message", "请先点击【同步诚信库】获取会员库信息，再点击【挑选材料】进行资料挑选！" },
                            { "_solutionTitle", "菜单名称：" } }).ShowDialog();
                    }
                    else if (JLFZR == 0)
                    {
                        new MsgTips("GZ010", new Dictionary<string, string>{{ "NodeList" , "项目总监理工程师" },
                            { "Message", "请先返回以下菜单，再点击【挑选材料】进行资料挑选！" },
                            { "_solutionTitle", "菜单名称：" } }).ShowDialog();
                    }
                    else
                    {
                        new MsgTips("GZ010", new Dictionary<string, string>{{ "NodeList" , "专业监理工程师" },
                            { "Message", "请先返回以下菜单，再点击【挑选材料】进行资料挑选！" },
                            { "_solutionTitle", "菜单名称：" } }).ShowDialog();
                    }
                    return false;
                }
            }
            #endregion

            #region 判断项目负责人是否有值
            // For CJZFWSZXXQZ, QyPMList must hold at least one person, or the sync tip is shown
            // and the check fails.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWSZXXQZ")
            {
                int xmfzrcount = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyPMList", null);
                if (xmfzrcount == 0)
                {
                    new MsgTips("GZ010", new Dictionary<string, string>{{ "NodeList" , "项目负责人" },
                        { "Message", "请先点击【同步诚信库】获取会员库信息，再点击【挑选材料】进行资料挑选！" },
                        { "_solutionTitle", "菜单名称：" } }).ShowDialog();
                    return false;
                }
            }
            #endregion
            // Credit-material nodes (DisplayType 23, 5, 6 or 7) need chosen QyXinYongList entries,
            // but only when NetZiLiao contains a clbm 'A0' row. The tip lists those nodes'
            // FileName values.
            dv.RowFilter = "DisplayType =23 or DisplayType=5 or DisplayType=6 or DisplayType=7";//判断诚信库是否挑选
            if (dv.Count > 0)
            {
                string note = "";
                foreach (DataRowView xydd in dv)
                {
                    note = note + xydd["FileName"] + "\r\n";
                }
                dv.RowFilter = "IsGen =0";
                int u = TBContext.ProjectFileInfo.ExecuteToInt("SELECT count(1) from NetZiLiao where clbm='A0'", null);
                if (u > 0)
                {
                    int xycount = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList where IsChoose=true and isnode = 0", null);
                    if (xycount == 0)
                    {
                        xycount = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList", null);
                        if (xycount == 0)
                        {
                            new MsgTips("GZ010", new Dictionary<string, string>{{ "NodeList" , note },
                            { "Message", "请先点击【同步诚信库】获取会员库信息，再点击【挑选材料】进行资料挑选！" },
                            { "_solutionTitle", "菜单名称：" } }).ShowDialog();
                        }
                        else
                        {
                            new MsgTips("GZ010", new Dictionary<string, string>{{ "NodeList" , note },
                            { "Message", "请先返回以下菜单，再点击【挑选材料】进行资料挑选！" },
                            { "_solutionTitle", "菜单名称：" } }).ShowDialog();
                        }

                        return false;
                    }
                }
            }
            dv.RowFilter = "IsGen =0";

            #region 判断是否有其他资料没上传文档
            // For templates outside the five excluded codes, missing uploaded materials produce
            // the GZ014 tip. OK lets the check pass anyway, and any other answer fails it.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFJSZJLFB" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFJSZZCB"
                && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFJSZJL" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFJSGWFB"
                && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFWSZXXQZ")
            {
                HyZhiLiaoManage hyzlMg = new HyZhiLiaoManage();
                string tishi = hyzlMg.GetZhiliaoUpInfo(TBContext, "", "");
                if (!string.IsNullOrEmpty(tishi))
                {
                    if (new MsgTips("GZ014", new Dictionary<string, string>{{ "Message" , tishi },
                            { "_solutionTitle", "资料名称：" } }).ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                }
            }
            #endregion
            return true;
        }
        /// <summary>
        /// Opens the signing viewer for one file. A CA mode must be selected, and DisplayType must
        /// map to a non-null entry in FormTypelst. That entry is only checked, while a plain
        /// BaseForm supplies the PDF path. An empty path ends the method without opening anything.
        /// </summary>
        protected override void PDFQZ(string FileName, string DisplayType, string FileCatalog)
        {
            if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.none)
            {
                MsgBoxA.ShowInformation("请先选择证书认证方式！");
                return;
            }
            if (!TBContext.FormTypelst.ContainsKey(DisplayType)) { return; }
            Type t = TBContext.FormTypelst[DisplayType];
            if (t == null) { return; }
            BaseForm CurForm = new BaseForm();
            CurForm.TBContext = TBContext;
            CurForm.OpenNodeName = FileName;
            CurForm.FileCatalog = FileCatalog;
            string path = CurForm.GetPDFPath();//获取文件地址
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            LorroLin.frmViewPDF FrmViewPDF = new LorroLin.frmViewPDF();
            FrmViewPDF.FilePath = path;
            FrmViewPDF.Width = 1000;
            FrmViewPDF.Height = 700;
            FrmViewPDF.OpenNodeName = FileName;
            FrmViewPDF.OpenFileCatalog = FileCatalog;
            FrmViewPDF.TBContext = TBContext;
            FrmViewPDF.IsQianZhang = true;
            // A FileName of null is queried as "". The stored SignatureType decides whether the
            // viewer may sign.
            string qzType = TBContext.ProjectFileInfo.ExecuteToString("select SignatureType from TBFiles where SignatureType <> '' and FileCatalog<>'-1' and RealName='"+ComFunction.ReplaceSql(FileName ?? "")+"'", null);
            // Signature type "156" requires the QG CA type, and any other non-empty type requires
            // a different CA type. With "156" under another CA, the file opens read-only with sign
            // verification off. An empty type allows signing under any CA.
            if ((qzType == "156" && !TBContext.CAContext.GetRecognitionInfo("catype").Equals(TBContext.QGCAType))
                || (qzType != "" && qzType != "156" && TBContext.CAContext.GetRecognitionInfo("catype").Equals(TBContext.QGCAType)))
            {
                MsgBoxA.ShowInformation("当前文件已存在签章类型与证书认证方式不一致，仅可查看！");
                FrmViewPDF.IsQianZhang = false;
                if (qzType == "156")
                {
                    FrmViewPDF.basePdf1.CanVerifySign = false;
                }
            }
            FrmViewPDF.ShowInTaskbar = true;
            FrmViewPDF.Text = "文件签章";
            FrmViewPDF.AfterSign += cvrtFrm_AfterSign;
            FrmViewPDF.AfterDelSign += cvrtFrm_AfterDelSign;
            FrmViewPDF.StartPosition = FormStartPosition.CenterScreen;
            FrmViewPDF.ShowDialog();
            // The list is refreshed after the viewer closes so signing results show on the page.
            ShowDataView();
        }
        /// <summary>
        /// Batch signing of all files needing a seal. It needs a selected CA mode and a passing
        /// Check1. It refuses when no file needs signing and when the CA is an old QG CA, which
        /// must sign file by file.
        /// </summary>
        protected override void pStepQZ_Click(object sender, EventArgs e)
        {
            ShowOpaqueLayer(mainPanel, 125, true, false);
            if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.none)//CA证书认证方式
            {
                MsgBoxA.ShowInformation("请先选择证书认证方式！");
                HideOpaqueLayer();
                return;
            }
            DataView dv = GetListData();
            if (!Check1(dv))
            {
                HideOpaqueLayer();
                return;
            }
            // This filter replaces the one Check1 left, so the signing window receives only rows
            // whose IsNeedQianZhang is not 0.
            dv.RowFilter = "IsNeedQianZhang<>0 ";
            if (dv.Count == 0)
            {
                MsgBoxA.ShowInformation("根据招标文件要求此次投标无需签章！");
                HideOpaqueLayer();
                return;
            }
            if (TBContext.CAContext.IsOldQGCA)
            {
                MsgBoxA.ShowInformation("请逐个文件进行签章！");
                HideOpaqueLayer();
                return;

            }
            // qzType ends up either "" or "156" here. The refusal below therefore fires only when
            // some file already carries type "156" and the current CA type is not QG.
            string qzType = "";
            var dv_qzType = TBContext.ProjectFileInfo.ExecuteDataView("select SignatureType from TBFiles where SignatureType <> '' and FileCatalog<>'-1'", null);
            foreach (DataRowView dr in dv_qzType)
            {
                if (dr["SignatureType"].ToString() == "156")
                {
                    qzType = dr["SignatureType"].ToString();
                }
            }

            if ((qzType == "156" && !TBContext.CAContext.GetRecognitionInfo("catype").Equals(TBContext.QGCAType))
                || (qzType != "" && qzType != "156" && TBContext.CAContext.GetRecognitionInfo("catype").Equals(TBContext.QGCAType)))
            {
                MsgBoxA.ShowInformation("当前文件已存在签章类型与证书认证方式不一致，无法进行签章！");
                HideOpaqueLayer();
                return;
            }
            // The window is modal and maximized, and the page is refreshed after it closes so new
            // signatures show.
            Form frmqz = new SignfrmViewPDF(dv, TBContext)
            {
                IsQianZhang = true,
                WindowState = FormWindowState.Maximized
            };
            frmqz.ShowDialog();
            RefreshPage();
            HideOpaqueLayer();
        }

        #endregion
    }
}
