/*
 * Runs after the new-file dialog has created a project file: it closes the dialog with OK, opens
 * the main window for that file and, when the shared context allows export, offers to save a
 * stored bill-of-quantities file to disk. The save dialog's extension comes from the basic
 * database filter, then the project type (XMType), then the version string returned by
 * GetZBQDVersion, with later rules overriding earlier ones. GetZBQDVersion locates the stored type
 * "911" file for the highest ZBDYTimes, tries to decompress it and reads a version attribute from
 * its XML root.
 */
using DelSole.DotZLibCompressor;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using LorroLin;
using AlvorioWinLib.Common;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.UI.TelmeLin
{
    
    [TBUI("M_NewFile", true)]
    public class frmNew : LorroLin.frmNew
    {
        protected override void CreateFinish(string FileName)
        {
            // When called from a worker thread, re-invokes itself on the UI thread with the same
            // file name and does nothing else on the calling thread.
            if (base.InvokeRequired)
            {
                LorroLin.frmNew.dlgCreateFinish method = new LorroLin.frmNew.dlgCreateFinish(this.CreateFinish);
                base.Invoke(method, new object[] { FileName });
            }
            else
            {
                base.DialogResult = DialogResult.OK;
                this.InsertQDZBFile();
                // Detaches this dialog's progress handlers from the shared TBContext before that
                // context is handed to the new MainForm.
                base.TBContext.InitProcessBar -= new TBContext.ProcessHandler(base.TBContext_InitProcessBar);
                base.TBContext.DoProcess -= new TBContext.ProcessHandler(base.TBContext_DoProcess);
                MainForm form = new MainForm(FileName)
                {
                    TBContext = base.TBContext,
                    frmHomeBase = base.frmHomeBase
                };
                // Only if OnPrepareOpen returns true is the main form opened and export offered.
                if (form.OnPrepareOpen())
                {
                    base.OpenNewFrm(form, "");
                    if (base.TBContext.CanExpQD)
                    {
                        string fileName = "工程量清单.zip";
                        string num = "";
                        byte[] fileByFileType = null;
                        // Takes the row with the highest ZBDYTimes, and fileName keeps its ".zip"
                        // name on this path.
                        DataView dataView = base.TBContext.ProjectFileInfo.ExecuteDataView("select BinFile,RealName from TBFiles where FileType=12 and RealName ='" + fileName + "' order by ZBDYTimes desc", null);
                        if ((dataView.Count != 0) && (dataView[0]["BinFile"] != null))
                        {
                            fileByFileType = dataView[0]["BinFile"] as byte[];
                        }
                        else
                        {
                            // Falls back to file type "911", then "99", and fileName is replaced
                            // by the out value.
                            fileByFileType = base.TBContext.ProjectFileInfo.GetFileByFileType("911", out fileName, 0);
                            if (fileByFileType == null)
                            {
                                fileByFileType = base.TBContext.ProjectFileInfo.GetFileByFileType("99", out fileName, 0);
                            }
                        }
                        // The question is asked only when non-empty bytes were found.
                        if (((fileByFileType != null) && (fileByFileType.Length > 0)) && MsgBox.ShowQuestionYesNo("是否需要导出工程量清单?"))
                        {
                            string xM = base.TBContext.BasicDB.EconZBFileFilter;
                            // Replaces every "xml" in the name with the filter, e.g. "工程量清单.xml"
                            // with filter "abc" becomes "工程量清单.abc"; the file name keeps this even
                            // when xM is overridden below.
                            fileName = fileName.Replace("xml", xM);
                            string str3 = base.TBContext.ProjectFileInfo.CurrentProject.XMType;
                            // XMType "2" gives glzb and "3" gives slzb; any other value keeps the
                            // filter from the basic database.
                            if (str3 != null)
                            {
                                if (str3 == "2")
                                {
                                    xM = "glzb";
                                }
                                else if (str3 == "3")
                                {
                                    xM = "slzb";
                                }
                            }
                            num = this.GetZBQDVersion();
                            // Versions 3.1, 3.2, 3.4 and 3.5 with XMType "3" give slzbx.
                            if(num == "3.1" || num == "3.2" || num == "3.4" || num == "3.5")
                            {
                                if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                                {
                                    xM = "slzbx";
                                }
                            }
                            // With XMType "2", version 2.1 gives xjnczb, while 1.0 and 1.1 give
                            // xjglzbx.
                            if (num == "1.0" || num == "1.1" || num == "2.1")
                            {
                                if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                                {
                                    if(num == "2.1")
                                    {
                                        xM = "xjnczb";
                                    }
                                    else
                                    {
                                        xM = "xjglzbx";
                                    }
                                }
                            }
                            // Version "V1.0" gives xjbz whatever the project type.
                            if (num == "V1.0")
                            {
                                xM = "xjbz";
                            }
                            SaveFileDialog dialog = new SaveFileDialog
                            {
                                FileName = base.TBContext.ProjectFileInfo.CurrentProject.XiangMuMC + fileName,
                                Filter = "工程量清单|*." + xM
                            };
                            // The bytes are written unchanged; then Explorer is started with the
                            // new file selected.
                            if (dialog.ShowDialog() == DialogResult.OK)
                            {
                                File.WriteAllBytes(dialog.FileName, fileByFileType);
                                ComFunction.CallAppExRun("Explorer", "/select," + dialog.FileName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取工程量清单的版本号
        /// </summary>
        private string GetZBQDVersion()
        {
            // Stays empty when the file does not exist, when the project type matches no branch,
            // or when the fallback below is not taken.
            string zBQDVersion = "";
            int time = 0;
            // Highest ZBDYTimes over all rows of TBFiles, used for both file lookups below.
            time= base.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles", null);

            base.TBContext.ProjectFileInfo.GetFileBinary("工程量清单.xml", "-1", time, "0");
            string tiitle = "";
            string fileName = base.TBContext.ProjectFileInfo.GetFilePathByFileType("911",out tiitle, time);
            if (File.Exists(fileName))
            {
                tiitle = base.TBContext.ProjectFileInfo.ExecuteToString("select FileName from TBFiles where FileType=911", null);

                string fileName2 = base.TBContext.GetTemplatePath() + "\\解密招标清单.xml";
                try
                {
                    // If decompression throws, fileName still points at the original file, which
                    // is then loaded directly as XML.
                    DotZLib.Decompress(fileName, fileName2);
                    fileName = fileName2;
                }
                catch
                {
                }
                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(fileName);
                    XmlNode xn = xmlDoc.SelectSingleNode("/JingJiBiao");
                    // Type "2" reads Bbh and falls back to Version if that read throws; types "1"
                    // and "3" read Version directly.
                    if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                    {
                        try
                        {
                            zBQDVersion = xn.Attributes["Bbh"].Value.ToString();
                        }
                        catch
                        {
                            zBQDVersion = xn.Attributes["Version"].Value.ToString();
                        }
                    }
                    else if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                    {
                        zBQDVersion = xn.Attributes["Version"].Value.ToString();
                    }
                    else if(base.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                    {
                        zBQDVersion = xn.Attributes["Version"].Value.ToString();
                    }
                }
                catch (Exception)
                {
                    // Any failure in loading or reading the XML ends here; only this template code
                    // gets the zip fallback, otherwise the empty version is returned.
                    if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWJZHSZJCSSXMSG")
                    {
                        string dirPath = base.TBContext.TemplatePath + "\\招标解压清单";
                        if (Directory.Exists(dirPath))
                        {
                            // The folder is deleted first so that files from an earlier extraction
                            // do not remain beside the new ones.
                            Directory.Delete(dirPath, true);
                        }
                        ZipFile file2 = new ZipFile();
                        file2.UnZipFile(fileName, dirPath, "");
                        fileName = dirPath + "\\XM.xml";
                        XmlDocument document2 = new XmlDocument();
                        document2.XmlResolver = null;
                        document2.Load(fileName);
                        XmlNode node2 = document2.SelectSingleNode("/Jsxm");
                        // The version comes from the Bzbbh attribute of the Jsxm root in XM.xml;
                        // exceptions from this fallback are not caught here.
                        zBQDVersion = node2.Attributes["Bzbbh"].Value.ToString();
                    }
                }
            }
            return zBQDVersion;
        }
    }
}
