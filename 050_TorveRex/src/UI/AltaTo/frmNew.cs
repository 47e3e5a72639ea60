/*
 * Finishes creating a project file on the form's UI thread, opens the new project in a MainForm,
 * and can then offer to save a stored quantity-list file to disk. CreateFinish first sets OK,
 * unhooks the progress handlers and opens the main window, and only then looks for the stored
 * binary. GetZBQDVersion reads a version string from the stored FileType 911 file, which may be
 * compressed, plain XML or a zip. That version and XMType choose the file extension used in the
 * save dialog, with GetStandardVersion as the first lookup for XMType "3".
 */
namespace TorveRex.UI.AltaTo
{
    using DelSole.DotZLibCompressor;
    using TorveRex.Bizlogic;
    using TorveRex.Bizlogic.Common;
    using TorveRex.Bizlogic.global;
    using LorroLin;
    using AlvorioWinLib.Common;
    using System;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    [TBUI("M_NewFile", true)]
    public class frmNew : LorroLin.frmNew
    {
        protected override void CreateFinish(string FileName)
        {
            // Callers may run on a worker thread, so the call is re-posted through Invoke and
            // every form step below runs on the UI thread.
            if (base.InvokeRequired)
            {
                frmNew.dlgCreateFinish method = new frmNew.dlgCreateFinish(this.CreateFinish);
                base.Invoke(method, new object[] { FileName });
            }
            else
            {
                base.DialogResult = DialogResult.OK;
                this.InsertQDZBFile();
                // The progress handlers are detached here so that this dialog no longer gets
                // progress events once the main window takes over the shared TBContext.
                base.TBContext.InitProcessBar -= new global::TorveRex.Bizlogic.global.TBContext.ProcessHandler(base.TBContext_InitProcessBar);
                base.TBContext.DoProcess -= new global::TorveRex.Bizlogic.global.TBContext.ProcessHandler(base.TBContext_DoProcess);
                MainForm mainForm = new MainForm(FileName);
                mainForm.TBContext = base.TBContext;
                mainForm.frmHomeBase = base.frmHomeBase;
                // If the main window refuses to open, the export offer is skipped entirely.
                if (!mainForm.OnPrepareOpen())
                {
                    return;
                }
                base.OpenNewFrm(mainForm, "");
                if (!this.TBContext.CanExpQD)
                {
                    return;
                }
                string rName = "工程量清单.zip";
                byte[] BinFile1 = null;
                // The newest FileType 12 row with the fixed archive name wins because rows are
                // ordered by ZBDYTimes descending. In that case rName keeps the fixed name.
                DataView dvFileName1 = this.TBContext.ProjectFileInfo.ExecuteDataView(string.Concat("select BinFile,RealName from TBFiles where FileType=12 and RealName ='", rName, "' order by ZBDYTimes desc"), null);
                if (dvFileName1.Count != 0 && dvFileName1[0]["BinFile"] != null)
                {
                    BinFile1 = (dvFileName1[0]["BinFile"] as byte[]);
                }
                else
                {
                    // With no such row, FileType 911 is tried and then 99, and each call also
                    // replaces rName with the stored name.
                    BinFile1 = this.TBContext.ProjectFileInfo.GetFileByFileType("911", out rName, 0);
                    if (BinFile1 == null)
                    {
                        BinFile1 = this.TBContext.ProjectFileInfo.GetFileByFileType("99", out rName, 0);
                    }
                }
                // Nothing is written when no bytes were found, when the array is empty, or when
                // the user answers No.
                if (BinFile1 == null || BinFile1.Length <= 0 || !AlvorioWinLib.Common.MsgBox.ShowQuestionYesNo("是否需要导出工程量清单?"))
                {
                    return;
                }
                // The basic database's filter is the extension used when XMType is not "1", "2" or
                // "3".
                string str2 = this.TBContext.BasicDB.EconZBFileFilter;
                string zBQDVersion = this.GetZBQDVersion();
                // Example: XMType "1" with version "1.0" gives "xjbz", and any other version,
                // including "", gives "xjzb".
                if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                {
                    if (zBQDVersion == "2.1")
                    {
                        str2 = "xjnczb";
                    }
                    else
                    {
                        str2 = "ylglzb";
                    }
                }
                else if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    if (zBQDVersion == "1.0")
                    {
                        str2 = "xjbz";
                    }
                    else
                    {
                        str2 = "xjzb";
                    }
                }
                else if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    if (zBQDVersion == "3.1" || zBQDVersion == "3.2" || zBQDVersion == "3.4")
                    {
                        str2 = "slzbx";
                    }
                    else if (zBQDVersion == "1.0")
                    {
                        str2 = "xml";
                    }
                    else
                    {
                        str2 = "ylslzb";
                    }
                }
                // Replace changes every "xml" substring, so a stored name "a.xml" becomes "a.xjbz"
                // in the example above. A name without "xml" stays as it is.
                rName = rName.Replace("xml", str2);
                SaveFileDialog sFDlg = new SaveFileDialog()
                {
                    FileName = string.Concat(this.TBContext.ProjectFileInfo.CurrentProject.XiangMuMC, rName),
                    Filter = string.Concat("工程量清单|*.", str2)
                };
                if (sFDlg.ShowDialog() == DialogResult.OK)
                {
                    File.WriteAllBytes(sFDlg.FileName, BinFile1);
                    // Explorer's /select switch opens the folder with the saved file highlighted.
                    ComFunction.CallAppExRun("Explorer", string.Concat("/select,", sFDlg.FileName));
                }
            }
        }
        private string GetZBQDVersion()
        {
            string str = "";
            // The highest ZBDYTimes over all TBFiles rows selects which version of the 911 file
            // path is looked up.
            int num = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles", null);
            byte[] fileBinary = this.TBContext.ProjectFileInfo.GetFileBinary("工程量清单.xml", "-1", num, "0");
            string str1 = "";
            string filePathByFileType = this.TBContext.ProjectFileInfo.GetFilePathByFileType("911", out str1, num);
            // When the 911 file is not on disk, no version is read and "" is returned.
            if (File.Exists(filePathByFileType))
            {
                str1 = this.TBContext.ProjectFileInfo.ExecuteToString("select FileName from TBFiles where FileType=911", null);
                string templatePath = this.TBContext.GetTemplatePath() + "\\解密招标清单.xml";
                try
                {
                    // If decompression throws, the original path is kept and is loaded as if it
                    // were plain XML.
                    DotZLib.Decompress(filePathByFileType, templatePath);
                    filePathByFileType = templatePath;
                }
                catch
                {
                }

                if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                {
                    XmlDocument xmlDocuments = new XmlDocument();
                    xmlDocuments.Load(filePathByFileType);
                    XmlNode itemOf = xmlDocuments.SelectSingleNode("/JingJiBiao");
                    try
                    {
                        // A missing Bbh attribute throws NullReferenceException, which falls back
                        // to the Version attribute of the same root node.
                        str = itemOf.Attributes["Bbh"].Value.ToString();
                    }
                    catch
                    {
                        str = itemOf.Attributes["Version"].Value.ToString();
                    }
                }
                else if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    XmlDocument xmlDocuments1 = new XmlDocument();
                    xmlDocuments1.Load(filePathByFileType);
                    // An attribute on the root element takes priority. The JingJiBiao Version
                    // attribute is read only when that attribute is missing or empty.
                    str = this.GetStandardVersion(xmlDocuments1);
                    if (!string.IsNullOrEmpty(str))
                    {
                        return str;
                    }
                    XmlNode itemOf1 = xmlDocuments1.SelectSingleNode("/JingJiBiao");
                    str = itemOf1.Attributes["Version"].Value.ToString();
                }
                else if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    try
                    {
                        XmlDocument xmlDocument = new XmlDocument();
                        xmlDocument.Load(filePathByFileType);
                        XmlNode xmlNodes = xmlDocument.SelectSingleNode("/JingJiBiao");
                        // Any failure here means the file is not readable this way, so the catch
                        // treats the 911 file as a zip archive instead.
                        str = xmlNodes.Attributes["Version"].Value.ToString();
                    }
                    catch (Exception)
                    {
                        string filePathByFileType1 = this.TBContext.ProjectFileInfo.GetFilePathByFileType("911", out str1, num);
                        string str2 = string.Concat(this.TBContext.TemplatePath, "\\招标解压清单");
                        if (Directory.Exists(str2))
                        {
                            // The extract folder is deleted first so that files from an earlier
                            // extraction cannot be read as part of this archive.
                            Directory.Delete(str2, true);
                        }
                        (new ZipFile()).UnZipFile(filePathByFileType1, str2, "");
                        filePathByFileType1 = string.Concat(str2, "\\XM.xml");
                        XmlDocument xmlDocument1 = new XmlDocument();
                        xmlDocument1.Load(filePathByFileType1);
                        XmlNode itemOf2 = xmlDocument1.SelectSingleNode("/Jsxm");
                        // For this archive form, the version comes from the Bzbbh attribute of the
                        // Jsxm root in XM.xml.
                        str = itemOf2.Attributes["Bzbbh"].Value.ToString();
                    }
                }
            }
            // XMType values other than "1", "2" and "3" leave the version as "".
            return str;
        }

        private string GetStandardVersion(XmlDocument xdoc)
        {
            // An empty document has no DocumentElement, so "" is returned instead of throwing. The
            // caller then falls back to the JingJiBiao node.
            if (xdoc.DocumentElement == null || xdoc.DocumentElement.Attributes == null)
            {
                return "";
            }
            else
            {
                XmlAttribute xmlAttribute = xdoc.DocumentElement.Attributes["标准版本号"];
                if (xmlAttribute != null)
                {
                    return xmlAttribute.Value;
                }
                return "";
            }
        }
    }
}
