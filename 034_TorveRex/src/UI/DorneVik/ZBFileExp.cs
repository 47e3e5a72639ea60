/*
 * Unpacks a tender or prequalification file chosen by the user into a folder the user picks.
 * ZBFileInfo splits the file into a fresh GUID-named temp folder under the application directory.
 * The bill of quantities (EcoMain.xml) and each listed attachment are then copied into a
 * time-stamped subfolder named after the section. Paths built from the file's contents are checked
 * with IsUnderFolder so they cannot leave their base folder. After a successful run the temp
 * folder is deleted and Explorer opens on the result.
 */
using System;
using TorveRex.Bizlogic;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using TorveRex.Bizlogic.Bean;
using System.IO;
using AlvorioWinLib.Common;
using System.Diagnostics;
namespace TorveRex.UI.DorneVik
{
    [TBUI("M_ExpZBFile", true)]
    public class ZBFileExp : IRunner
    {
        #region IRunner 成员
        private TorveRex.Bizlogic.global.TBContext m_TBContext;

        public ZBFileExp()
        {
        }

        public TorveRex.Bizlogic.global.TBContext TBContext
        {
            get
            {
                return m_TBContext;
            }
            set
            {
                m_TBContext = value;
            }
        }
        #endregion
        #region IRunner 成员
        public virtual void RunModule(params object[] parameters)
        {
            OpenFileDialog openfile = new OpenFileDialog();
            openfile.Title = "选择招标文件";
            // The filter appends ZF and ZS to the context's extension prefix so both file kinds
            // are listed. TBContext must be set before RunModule runs, or this line throws.
            openfile.Filter = "招标文件，资审文件|*" + TBContext.BasicDB.FileFilter + "ZF;*" + TBContext.BasicDB.FileFilter + "ZS";

            if (openfile.ShowDialog() != DialogResult.OK) return;
            //选择目标目录
            FolderBrowserDialog ff = new FolderBrowserDialog();
            ff.Description = "请选择解开后招标文件存放目录";
            if (ff.ShowDialog() != DialogResult.OK) return;

            string strAppPath = Application.StartupPath;

            string strTempPath = "\\FileTemp\\";
            // A new GUID per run keeps repeated runs from sharing a temp folder.
            string strTaskID = Guid.NewGuid().ToString();
            string strFilePath = strAppPath + strTempPath + strTaskID;
            Directory.CreateDirectory(strFilePath);

            global::TorveRex.Bizlogic.global.ZBFileInfo zbfileinfo = TorveRex.Bizlogic.global.ZBFileInfo.CreateInstance(TBContext.Area, strFilePath);
            // The split output lands under strFilePath, and later steps read it from the ZB
            // subfolder there.
            zbfileinfo.InitFormFile(openfile.FileName);

            zbfileinfo.SeparateZBFile();

            // Hour, minute and second are joined without padding, so 9:05:07 gives "957", and the
            // section name from the file is appended after that.
            string strDestPath = ff.SelectedPath + "\\" + System.DateTime.Now.Hour.ToString() + System.DateTime.Now.Minute.ToString() + System
                .DateTime.Now.Second.ToString() + "\\"+ zbfileinfo.BiaoDuanMC;


            // BiaoDuanMC comes from the file, so a name containing ".." or a rooted path would
            // resolve outside the chosen folder. Such a file is rejected with an exception.
            if (!IsUnderFolder(ff.SelectedPath, strDestPath))
            {
                throw new InvalidDataException("招标文件中的标段名称无效：" + zbfileinfo.BiaoDuanMC);
            }
            // An existing folder of the same name is replaced entirely, together with its
            // contents.
            if (System.IO.Directory.Exists(strDestPath))
            {
                System.IO.Directory.Delete(strDestPath,true);
            }
            System.IO.Directory.CreateDirectory(strDestPath);
            // The extension depends on project type: type 1 and any unknown type keep .xml, type 2
            // gives .JXJTZB, and type 3 gives .JXSLZB.
            string strFileExt = ".xml";
            if (zbfileinfo.ProjectType == "1")
            {

                strFileExt = ".xml";
            }
            else if (zbfileinfo.ProjectType == "2")
            {
                strFileExt = ".JXJTZB";
            }
            else if (zbfileinfo.ProjectType == "3")
            {
                strFileExt = ".JXSLZB";
            }

            // Only type-1 projects whose template code is outside this list get the rewritten XML.
            // Listed templates and other project types copy EcoMain.xml unchanged. The comparison
            // is exact and case-sensitive.
            if (zbfileinfo.UseZBTempCode != "JXZFCG" &&
                 zbfileinfo.UseZBTempCode != "JXFWSZZS2 " &&
                 zbfileinfo.UseZBTempCode != "JXYXCBZB" &&
                 zbfileinfo.UseZBTempCode != "JXGLZB" &&
                 zbfileinfo.UseZBTempCode != "ZDGC-FJZG")
                
            {
                if (zbfileinfo.ProjectType == "1")
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(strFilePath + "\\ZB\\EcoMain.xml");

                    XmlNode rootNode = doc.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                    // The JingJiBiao element's attributes and children are moved into a new root
                    // element. Appending a node that is already in the document moves it, which is
                    // why each loop takes index 0 until the source is empty.
                    XmlNode suydynode = doc.CreateElement("清单计价文件");
                    while (rootNode.Attributes.Count > 0)
                    {
                        suydynode.Attributes.Append(rootNode.Attributes[0]);
                    }
                    while (rootNode.ChildNodes.Count > 0)
                    {
                        suydynode.AppendChild(rootNode.ChildNodes[0]);
                    }
                    // rootNode is detached here but still holds no attributes, since they were
                    // moved above; the DataType check below reads suydynode, which now holds them.
                    doc.RemoveAll();

                    // After RemoveAll the document holds only this declaration and the new root.
                    doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", ""));
                    doc.AppendChild(suydynode);
                    // When DataType is zip, the element text is Base64 and its decoded bytes are
                    // written directly. Otherwise the rebuilt XML document itself is saved.
                    if (suydynode.Attributes["DataType"] != null && suydynode.Attributes["DataType"].Value == "zip")
                    {
                        byte[] b1 = Convert.FromBase64String(suydynode.InnerText);
                        File.WriteAllBytes(strDestPath + "\\工程量清单" + strFileExt, b1);
                    }
                    else
                    {
                        // The document is saved into memory and then read back into one array, so
                        // the file is written in a single call.
                        MemoryStream m1 = new MemoryStream();
                        doc.Save(m1);
                        m1.Position = 0;
                        byte[] b = new byte[m1.Length];
                        m1.Read(b, 0, b.Length);
                        File.WriteAllBytes(strDestPath + "\\工程量清单" + strFileExt, b);
                    }
                }
                else
                {
                    File.Copy(strFilePath + "\\ZB\\EcoMain.xml", strDestPath + "\\工程量清单" + strFileExt, true);
                }

            }
            else
            {
                File.Copy(strFilePath + "\\ZB\\EcoMain.xml", strDestPath + "\\工程量清单" + strFileExt, true);
            }
            DataView tendertable = zbfileinfo.GetZBFileTender();
            // Each attachment row is copied from the temp ZB folder, and names that resolve
            // outside either folder are skipped silently. File.Copy without overwrite throws if
            // two rows name the same file.
            foreach (DataRowView row in tendertable)
            {
                string strAttachName = Convert.ToString(row["FileName"]);
                string strSourceFile = strFilePath + "\\ZB\\" + strAttachName;
                string strDestFile = strDestPath + "\\" + strAttachName;
                if (!IsUnderFolder(strFilePath + "\\ZB", strSourceFile) || !IsUnderFolder(strDestPath, strDestFile))
                {
                    continue;
                }
                System.IO.File.Copy(strSourceFile, strDestFile);

            }
            MsgBox.ShowInformation("招标文件解开成功!\r\n请查看" + strDestPath + "目录");
            // This cleanup runs only after every copy succeeded. An exception earlier leaves the
            // temp folder behind.
            Directory.Delete(strFilePath, true);
            Process.Start("Explorer",strDestPath);
        }

        /// <summary>
        /// The base is normalised to a full path ending in exactly one separator, so C:\Out matches
        /// C:\Out\a but not C:\Out2\a. The comparison ignores case, as Windows paths do.
        /// </summary>
        private static bool IsUnderFolder(string baseFolder, string path)
        {
            string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        #endregion
    }
}
