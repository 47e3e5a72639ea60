/*
 * Menu action that unpacks a chosen Q&A file into a folder the user picks. The file is split into
 * a temporary folder through ZBFileInfo. The bill-of-quantities XML is written out under an
 * extension chosen by project type, the tender files are copied next to it, and the temporary
 * folder is then deleted. The result folder is opened in Explorer.
 */
using System;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using System.IO;
using System.Windows.Forms;
using System.Data;
using AlvorioWinLib.Common;
using System.Xml;

namespace LorroLin.ExpFile
{
   /// <summary>
   /// The attribute registers this runner under the given menu key. The host is expected to set
   /// TBContext before calling RunModule.
   /// </summary>
   [TBUI("M_ExpDYFile", true)]
    public class DYFileExp:IRunner
    {
        #region IRunner 成员

        private TBContext m_TBContext;
        public TBContext TBContext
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
        public DYFileExp() { 
        }
        public virtual void RunModule(params object[] parameters)
        {

            OpenFileDialog Openfile = new OpenFileDialog();
            Openfile.Title = "选择答疑文件";
            // The filter pattern is "*" followed by the context's FileFilter plus "CF".
            Openfile.Filter = "答疑文件|*" + TBContext.BasicDB.FileFilter + "CF";
            if (Openfile.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            FolderBrowserDialog dir = new FolderBrowserDialog();
            dir.Description = "请选择解开后招标文件存放目录";
            if (dir.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            Guid covguid = Guid.NewGuid();
            // A new GUID folder under FileTemp keeps concurrent or repeated runs from sharing
            // temporary files.
            string TempFileDir = Application.StartupPath + Path.DirectorySeparatorChar + "FileTemp" + Path.DirectorySeparatorChar + covguid.ToString();
            Directory.CreateDirectory(TempFileDir);
            // InitFormFile must run before SeparateZBFile, which fills the ZB subfolder and the
            // properties read below.
            ZBFileInfo zbfileinfo = ZBFileInfo.CreateInstance(this.TBContext.Area, TempFileDir);
            zbfileinfo.InitFormFile(Openfile.FileName);
            zbfileinfo.SeparateZBFile();
            // The folder name is the hour, minute and second without padding, so 9:05:07 gives
            // "957".
            string Eco_TBRoot = dir.SelectedPath + Path.DirectorySeparatorChar +
                DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString();
            string Eco_TBPath = Eco_TBRoot + Path.DirectorySeparatorChar + zbfileinfo.BiaoDuanMC;
            // If the section name would place the output outside the timestamp folder, the
            // temporary folder is removed and the method returns without a message.
            if (!Path.GetFullPath(Eco_TBPath).StartsWith(Path.GetFullPath(Eco_TBRoot) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            {
                Directory.Delete(TempFileDir, true);
                return;
            }
            if (Directory.Exists(Eco_TBPath))
            {
                Directory.Delete(Eco_TBPath, true);
            }
            Directory.CreateDirectory(Eco_TBPath);
            // XMType 2 and 3 select their own extensions; any other value keeps ".xml".
            string extName = ".xml";
            //添加动态后缀
            if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
            {
                extName = ".xml";
            }
            else if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
            {
                extName = ".JXJTZB";
            }
            else if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
            {
                extName = ".JXSLZB";
            }
            // Template codes are compared exactly. Only codes outside this list with ProjectType
            // "1" get the JingJiBiao node rewritten; all other cases copy EcoMain.xml unchanged.
            if (zbfileinfo.UseZBTempCode != "JXZFCG" && zbfileinfo.UseZBTempCode != "JXFWSZZS2 " && zbfileinfo.UseZBTempCode != "JXYXCBZB" && zbfileinfo.UseZBTempCode != "JXGLZB" && zbfileinfo.UseZBTempCode != "ZDGC-FJZG")
            {
                if (zbfileinfo.ProjectType == "1")
                {
                    XmlDocument tmpdoc = new XmlDocument();
                    tmpdoc.XmlResolver = null;
                    tmpdoc.Load(TempFileDir + "\\ZB\\EcoMain.xml");
                    XmlNode EcoNode = tmpdoc.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                    XmlNode NewNode = tmpdoc.CreateElement("清单计价文件");
                    // Appending an attribute or child to NewNode moves it out of EcoNode, so each
                    // count drops until the loop ends.
                    while (EcoNode.Attributes.Count > 0)
                    {
                        NewNode.Attributes.Append(EcoNode.Attributes[0]);
                    }
                    while (EcoNode.ChildNodes.Count > 0)
                    {
                        NewNode.AppendChild(EcoNode.ChildNodes[0]);
                    }
                    // RemoveAll empties the document so that the declaration and the renamed
                    // element become its only content.
                    tmpdoc.RemoveAll();
                    tmpdoc.AppendChild(tmpdoc.CreateXmlDeclaration("1.0", "UTF-8", ""));
                    tmpdoc.AppendChild(NewNode);
                    // A DataType of "zip" means the element text is base64. The decoded bytes are
                    // written as-is instead of as XML.
                    if (NewNode.Attributes["DataType"] != null && NewNode.Attributes["DataType"].Value == "zip")
                    {
                        byte[] b = Convert.FromBase64String(NewNode.InnerText);
                        File.WriteAllBytes(Eco_TBPath + "\\工程量清单" + extName, b);
                    }
                    else
                    {
                        MemoryStream ms = new MemoryStream();
                        tmpdoc.Save(ms);
                        ms.Position = 0;
                        byte[] b = new byte[ms.Length];
                        ms.Read(b, 0, b.Length);
                        File.WriteAllBytes(Eco_TBPath + "\\工程量清单" + extName, b);
                    }
                }
                else
                {
                    File.Copy(TempFileDir + "\\ZB\\EcoMain.xml", Eco_TBPath + "\\工程量清单" + extName, true);
                }
            }
            else
            {
                File.Copy(TempFileDir + "\\ZB\\EcoMain.xml", Eco_TBPath + "\\工程量清单" + extName, true);
            }
            DataView dvTenderFile = zbfileinfo.GetZBFileTender();
            foreach (DataRowView rowview in dvTenderFile)
            {
                // Path.GetFileName strips any directories from the stored name, so each copy stays
                // directly inside the output folder. Copy throws if the target already exists.
                File.Copy(TempFileDir + Path.DirectorySeparatorChar + "ZB" + Path.DirectorySeparatorChar + Path.GetFileName(Convert.ToString(rowview["FileName"])),
                    Eco_TBPath + Path.DirectorySeparatorChar + Path.GetFileName(Convert.ToString(rowview["FileName"])));
            }
            MsgBox.ShowInformation("招标文件解开成功!" + Environment.NewLine + "请查看" + Eco_TBPath + "目录");
            // The temporary folder is deleted only after the success message is dismissed.
            Directory.Delete(TempFileDir, true);
            System.Diagnostics.Process.Start("Explorer", Eco_TBPath);
        }

        #endregion
    }
}
