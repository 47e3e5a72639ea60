/*
 * Extends the shared new-project form and the clarification-file export module for this area.
 * btnNew_Click checks the chosen bid file, target folder, name and CA certificate, then parses the
 * bid file with ZBFileInfo, letting the user pick a section when there are several. After the
 * version and overwrite checks it starts DoCreateProject on a separate STA thread. CreateFinish
 * may run off the UI thread; it opens the new project in MainForm and offers to export the bill of
 * quantities. DYFileExp unpacks a clarification file into a GUID temp folder, writes out the
 * economics section and the tender files, then deletes the temp folder.
 */
using System;
using System.Data;
using System.Windows.Forms;

using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using AlvorioWinLib.Common.Entity;
using LorroLin.ExpFile;
using System.Xml;
using System.IO;
using TorveRex.Bizlogic.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;
using LorroLin;
using AlvorioWinLib.Common;
using ResourceManager;
using AlvorioWinLib.Common.Controls;
using System.Threading;

namespace TorveRex.UI.DQSytaVik
{
    [TBUI("M_NewFile", true)]
    public class frmNew : LorroLin.frmNew
    {

        /// <summary>
        /// Order matters here: the dialog result is set and the handlers attached in btnNew_Click
        /// are detached before the main form opens, and the export offer comes only after the
        /// project is shown.
        /// </summary>
        protected override void CreateFinish(string FileName)
        {

            // When reached from the worker thread, the call is replayed synchronously on the UI
            // thread and this pass returns, so the body below runs once, on the UI thread.
            if (InvokeRequired)
            {
                dlgCreateFinish dlg = new dlgCreateFinish(CreateFinish);
                Invoke(dlg, new object[] { FileName });
                return;
            }

            this.DialogResult = DialogResult.OK;

            this.InsertQDZBFile();


            //关闭初始化时启动的线程
            TBContext.InitProcessBar -= new TBContext.ProcessHandler(TBContext_InitProcessBar);
            // A freshly built delegate unsubscribes the earlier one, because delegate equality
            // compares target and method; without this the shared TBContext would keep calling
            // this form's progress handlers.
            TBContext.DoProcess -= new TBContext.ProcessHandler(TBContext_DoProcess);

            MainForm mfrm = new MainForm(FileName);
            mfrm.TBContext = TBContext;
            mfrm.frmHomeBase = frmHomeBase;
            // If the main form refuses to prepare, nothing is opened and no export is offered.
            if (!mfrm.OnPrepareOpen())
                return;
            this.OpenNewFrm(mfrm, "");

            if (TBContext.CanExpQD)
            {                                              
                string xmlName = "工程量清单.zip";
                byte[] qdzbBuf = null;
                // Sorting by ZBDYTimes descending makes row 0 the newest stored list with this
                // exact name.
                DataView dv = TBContext.ProjectFileInfo.ExecuteDataView(string.Format("select BinFile,RealName from TBFiles where FileType=12 and RealName ='{0}' order by ZBDYTimes desc", xmlName));
                if (dv.Count != 0 && dv[0]["BinFile"] != null)
                    qdzbBuf = dv[0]["BinFile"] as byte[];
                else
                {
                    // The out parameter replaces xmlName with the stored file's own name, which
                    // drives the save-file name below.
                    qdzbBuf = TBContext.ProjectFileInfo.GetFileByFileType("99", out xmlName, 0);
                }
                // A null or empty buffer means there is nothing to export, so the user is not
                // asked.
                if (qdzbBuf != null && qdzbBuf.Length != 0)
                {
                    if (MsgBox.ShowQuestionYesNo("是否需要导出工程量清单?"))
                    {
                        // Type 3 converts the bill XML (type 99); without it, the stored list is
                        // saved as it is.
                        string fileName = "";
                        byte[] fileBuf = TBContext.ProjectFileInfo.CurrentProject.XMType == "3" ? TBContext.ProjectFileInfo.GetFileByFileType("99", out fileName, 0) : null;
                        if (fileBuf != null)
                        {
                            XmlDocument document2 = new XmlDocument();
                            MemoryStream stream = new MemoryStream(fileBuf);
                            document2.Load(stream);
                            // Both layouts are accepted: JingJiBiao under a XiangMuInfo root, or
                            // JingJiBiao as the root itself.
                            XmlNode node = document2.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                            if (node == null)
                            {
                                node = document2.SelectSingleNode("/JingJiBiao");
                            }
                            XmlNode oldChild = document2.SelectSingleNode("/XiangMuInfo/JingJiBiao/KBInfo");
                            if (oldChild == null)
                            {
                                oldChild = document2.SelectSingleNode("/JingJiBiao/KBInfo");
                            }
                            if (oldChild != null)
                            {
                                ((XmlElement)node).RemoveChild(oldChild);
                            }
                            // The FileBase64 attribute carries the file to export; its decoded
                            // bytes are written unchanged.
                            var xmlsb = Convert.FromBase64String(((XmlElement)node).GetAttribute("FileBase64"));
                            var endfix = "slzb";
                            // Every "xml" in the name is replaced, e.g. "工程量清单.xml" becomes
                            // "工程量清单.slzb"; a name without "xml" keeps its extension.
                            xmlName = xmlName.Replace("xml", endfix);
                            SaveFileDialog sfd = new SaveFileDialog();
                            // The project name is prefixed with no separator before the stored
                            // file name.
                            sfd.FileName = TBContext.ProjectFileInfo.CurrentProject.XiangMuMC + xmlName;
                            sfd.Filter = "工程量清单|*." + endfix;
                            if (DialogResult.OK == sfd.ShowDialog())
                            {
                                File.WriteAllBytes(sfd.FileName, xmlsb);
                                // Explorer is opened with the saved file selected.
                                ComFunction.CallAppExRun("Explorer", "/select," + sfd.FileName);
                            }
                        }
                        else
                        {
                            // This branch saves the stored buffer found above as it is, only
                            // choosing the extension from EconZBFileFilter.
                            string endfix = TBContext.BasicDB.EconZBFileFilter;
                            xmlName = xmlName.Replace("xml", endfix);
                            SaveFileDialog sfd = new SaveFileDialog();
                            sfd.FileName = TBContext.ProjectFileInfo.CurrentProject.XiangMuMC + xmlName;
                            sfd.Filter = "工程量清单|*." + endfix;
                            if (DialogResult.OK == sfd.ShowDialog())
                            {
                                File.WriteAllBytes(sfd.FileName, qdzbBuf);
                                ComFunction.CallAppExRun("Explorer", "/select," + sfd.FileName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates in a fixed order and stops at the first failure; every early return calls
        /// GetButtonState(true) to undo the GetButtonState(false) made at the start.
        /// </summary>
        protected override void btnNew_Click(object sender, EventArgs e)
        {
            GetButtonState(false);

            EpModule em = new EpModule();
            em.ModuleCode = "M_CloseProj";
            // The M_CloseProj module is run through frmHomeBase before any input is checked.
            frmHomeBase.OpenCustomForm(em, null);

            // The selected bid or clarification file must exist on disk.
            if (cboZBFilePath.SelectedValue == null || !File.Exists(cboZBFilePath.SelectedValue.ToString()))
            {
                MsgBox.ShowWarning("请选择招标或答疑文件!");
                GetButtonState(true);
                return;
            }

            // Both tabs apply the same rules to their own control: the folder must exist and the
            // name must be non-empty and at most 100 characters, so a 101-character name is
            // rejected.
            if (tabControlNew.SelectedTab == tabPageNew)//新建
            {
                if (string.IsNullOrEmpty(tbProjectNew.FilePath) || !System.IO.Directory.Exists(tbProjectNew.FilePath))
                {
                    MsgBox.ShowWarning("请选择投标工程文件保存的路径或者所选目录不存在!");
                    GetButtonState(true);
                    return;
                }

                if (string.IsNullOrEmpty(tbProjectNew.FileName))
                {
                    MsgBox.ShowWarning("投标工程文件名称未填写，请修改!");
                    GetButtonState(true);
                    return;
                }
                if (tbProjectNew.FileName.Length > 100)
                {
                    MsgBox.ShowWarning("请限制投标工程文件名称在100字符以内!");
                    GetButtonState(true);
                    return;
                }
            }
            else//复制
            {
                if (string.IsNullOrEmpty(tbProjectCopy.FilePath) || !System.IO.Directory.Exists(tbProjectCopy.FilePath))
                {
                    MsgBox.ShowWarning("请选择投标工程文件保存的路径或者所选目录不存在!");
                    GetButtonState(true);
                    return;
                }

                if (string.IsNullOrEmpty(tbProjectCopy.FileName))
                {
                    MsgBox.ShowWarning("投标工程文件名称未填写，请修改!");
                    GetButtonState(true);
                    return;
                }
                if (tbProjectCopy.FileName.Length > 100)
                {
                    MsgBox.ShowWarning("请限制投标工程文件名称在100字符以内!");
                    GetButtonState(true);
                    return;
                }
            }

            // Any non-empty ErrorInfo from the certificate lookup aborts with that message.
            CaCerInfo ci = new ZtbCaExternalProxy().GetCertInfo(TBContext.BasicDB.Bid_CAType, TBContext.BasicDB.Bid_KeyType, "GetCertSN★GetCertUnitName", null);
            if (!string.IsNullOrEmpty(ci.ErrorInfo))
            {
                AlvorioWinLib.Common.MsgBox.ShowError(ci.ErrorInfo);
                GetButtonState(true);
                return;
            }

            GetButtonState(false);

            TBContext.TBDW = ci.CertUnitName;
            // The certificate flag is true only when a serial number came back.
            TBContext.IsHaveCAZhengShu = !string.IsNullOrEmpty(ci.CertSN);

            pross.Minimum = 0;
            pross.Maximum = 100;
            pross.Value = 0;

            ZBFileInfo zbfi = ZBFileInfo.CreateInstance(TBContext.Area, "");
            try
            {
                zbfi.InitFormFile(cboZBFilePath.SelectedValue.ToString());

                // With more than one section number, the user chooses one; cancelling aborts, and
                // the chosen index is stored before SeparateZBFile runs.
                if (zbfi.MultBiaoDuanNo != null && zbfi.MultBiaoDuanNo.Length > 1)
                {
                    SelBD frm = new SelBD();

                    frm.BiaoDuanS = zbfi.MultBiaoDuanName;
                    frm.BiaoDuanN = zbfi.MultBiaoDuanNo;
                    if (frm.ShowDialog() != DialogResult.OK)
                    {
                        GetButtonState(true);
                        return;
                    }

                    zbfi.MultIndex = frm.index;
                }

                zbfi.SeparateZBFile();
                // The area check needs the separated file, so it comes after SeparateZBFile.
                if (zbfi.AreaName == "DQSytaVikNew")
                {
                    MsgBox.ShowInformation("请使用【示例投标文件制作软件(示例公共资源)】制作投标文件！");
                    GetButtonState(true);
                    return;
                }
                // These subscriptions are the ones CreateFinish later removes.
                TBContext.InitProcessBar += new TBContext.ProcessHandler(TBContext_InitProcessBar);
                TBContext.DoProcess += new TBContext.ProcessHandler(TBContext_DoProcess);
                TBContext.FireInitProcessBar("新建工程", 0, 100, ProcessEventArgs.SowType.Word, false);
            }
            catch (Exception e1)
            {
                GetButtonState(true);
                Golobal.Log.Error("招标或答疑文件有问题，无法正常解析", e1);

                // Only this exact exception message gets its own text; every other parse failure
                // shows the NZB001 tip.
                if (e1.Message.ToString().Equals("该版本不支持接受该招标文件！"))
                {
                    MsgBox.ShowError("目前版本不支持接受该招标文件，请联系客服人员！");
                }
                else
                {
                    new MsgTips("NZB001").ShowDialog();
                }
                return;
            }

            //版本控制

            #region 版本控制

            if (!string.IsNullOrEmpty(zbfi.Version) && new Version(zbfi.Version.TrimStart('V') + (zbfi.Version.Contains(".") ? "" : ".0")) < new Version("2.0"))
            {
                // Reached for versions below 2.0: the leading V is trimmed and ".0" is added when
                // there is no dot, because Version needs at least two parts, so "V1" becomes 1.0
                // and is rejected while "V2.1" passes.
                GetButtonState(true);
                MsgBox.ShowWarning("该招标文件需要用老版的投标工具来打开！");
                return;
            }

            #endregion

            // A path already set on the context is kept; otherwise it is built from the active
            // tab's folder, name and the project extension.
            if (String.IsNullOrEmpty(TBContext.ProjectFilePathName))
            {
                if (tabControlNew.SelectedTab == tabPageNew)
                {
                    TBContext.ProjectFilePathName = tbProjectNew.FilePath + "\\" + tbProjectNew.FileName + TBContext.BasicDB.ExtendFileName;
                }
                else
                {
                    TBContext.ProjectFilePathName = tbProjectCopy.FilePath + "\\" + tbProjectCopy.FileName + TBContext.BasicDB.ExtendFileName;
                }
            }

            // An existing file is replaced only when the user answers yes.
            if (File.Exists(TBContext.ProjectFilePathName) && !MsgBox.ShowQuestionYesNo("目录下已存在相同文件，是否替换？"))
            {
                GetButtonState(true);
                return;
            }

            if (TBContext.OpenModel == TBContext.OCType.Bid)
            {
                TBContext.ZbFilePathName = tbProjectNew.FileName;
            }

            // Thread.Start takes a single object, so the path and parsed file travel in one object
            // array that DoCreateProject must unpack in this order; the thread runs in a
            // single-threaded apartment.
            thd = new Thread(DoCreateProject);
            thd.SetApartmentState(ApartmentState.STA);
            thd.Start(new object[] { TBContext.ProjectFilePathName, zbfi });
        }
    }

    [TBUI("M_ExpDYFile", true)]
    public class DYFileExp : LorroLin.ExpFile.DYFileExp
    {
        /// <summary>
        /// Asks for the source file and then the output folder, and stops quietly if either dialog
        /// is cancelled.
        /// </summary>
        public override void RunModule(params object[] parameters)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "选择文件";
            // Two patterns come from one FileFilter value: if it were ".abc", the filter would
            // list *.abcCF and *.abcCS.
            ofd.Filter = "答疑文件、资审澄清文件|*" + this.TBContext.BasicDB.FileFilter + "CF;*" + this.TBContext.BasicDB.FileFilter + "CS;";
            if (ofd.ShowDialog() != DialogResult.OK)
                return;

            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = "请选择解开后招标文件存放目录";
            if (fbd.ShowDialog() != DialogResult.OK)
                return;

            // A new GUID folder per run keeps separate exports from sharing temp files; it is
            // removed once everything has been copied out.
            string zbtemppath = Application.StartupPath + "\\FileTemp\\" + System.Guid.NewGuid().ToString();
            Directory.CreateDirectory(zbtemppath);

            ZBFileInfo zbfi = ZBFileInfo.CreateInstance(TBContext.Area, zbtemppath);
            zbfi.InitFormFile(ofd.FileName);
            zbfi.SeparateZBFile();
            // Hour, minute and second are joined unpadded, so 9:05:07 gives "957", and the section
            // name is then joined under it through CombineWithin.
            string Tempspace = CombineWithin(fbd.SelectedPath + "\\" + DateTime.Now.Hour.ToString()
                + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString(), zbfi.BiaoDuanMC);
            if (!Directory.Exists(Tempspace))
                Directory.CreateDirectory(Tempspace);


            //JingJiBiao内容抽出来
            if (zbfi.BiaoDuanType == "1")
            {
                // "jszb" is mapped to "xml" and a leading dot is ensured, so "xml" becomes ".xml".
                string filterzfb = BasicDB.Instance.EconZBFileFilter;
                if (filterzfb == "jszb")
                {
                    filterzfb = "xml";
                }
                if (filterzfb.StartsWith(".") == false)
                {
                    filterzfb = "." + filterzfb;
                }

                XmlDocument document = new XmlDocument();
                // EcoMain.xml is read from the ZB subfolder that SeparateZBFile filled.
                document.Load(zbtemppath + "\\ZB\\" + "EcoMain.xml");
                XmlNode newChild = document.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                if (newChild == null)
                {
                    newChild = document.SelectSingleNode("/JingJiBiao");
                }
                XmlNode oldChild = document.SelectSingleNode("/XiangMuInfo/JingJiBiao/KBInfo");
                if (oldChild == null)
                {
                    oldChild = document.SelectSingleNode("/JingJiBiao/KBInfo");
                }
                if (oldChild != null)
                {
                    ((XmlElement)newChild).RemoveChild(oldChild);
                }


                // For type 3, only the embedded FileBase64 payload is written; otherwise the whole
                // document, without KBInfo, is saved.
                if (zbfi.ProjectType == "3")
                {
                    var xmlsb = Convert.FromBase64String(((XmlElement)newChild).GetAttribute("FileBase64"));
                    File.WriteAllBytes(Tempspace + "\\工程量清单.slzb", xmlsb);
                }
                else
                {
                    MemoryStream stream = new MemoryStream();
                    document.Save(stream);
                    // The stream is rewound after saving; reading from its end would return no
                    // bytes.
                    stream.Position = 0;
                    byte[] buffer = new byte[stream.Length];
                    stream.Read(buffer, 0, buffer.Length);
                    // If EconZBFileFilter were "abc", ".abc" becomes ".13jz"; when it is "jszb",
                    // the name was already turned into ".xml" and is left unchanged.
                    filterzfb = filterzfb.Replace("." + this.TBContext.BasicDB.EconZBFileFilter, ".13jz");
                    File.WriteAllBytes(Tempspace + "\\工程量清单" + filterzfb, buffer);
                }
            }
            foreach (DataRowView filename in zbfi.GetZBFileTender())
            {
                string name = Convert.ToString(filename["FileName"]);
                // File.Copy without an overwrite flag throws if the target already exists.
                File.Copy(CombineWithin(zbtemppath + "\\ZB", name), CombineWithin(Tempspace, name));
            }
            MsgBox.ShowInformation("答疑文件解开成功!\r\n请查看" + Tempspace + "目录");
            Directory.Delete(zbtemppath, true);

            System.Diagnostics.Process.Start("Explorer", Tempspace);
        }

        /// <summary>
        /// Joins a name under a base folder and throws InvalidDataException when the result leaves
        /// it. For example, base "C:\out" with name "..\a.txt" resolves to "C:\a.txt" and is
        /// rejected. Trimming and then adding one separator treats "C:\out" and "C:\out\" the same,
        /// and stops "C:\out2" from matching the "C:\out" prefix.
        /// </summary>
        private static string CombineWithin(string baseDir, string name)
        {
            string root = Path.GetFullPath(baseDir).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(root + name);
            if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                throw new InvalidDataException(name);
            return full;
        }
    }
}
