/*
 * Exports the project's quantity list file into a folder the user picks, opening that folder in
 * Explorer afterwards. A stored TBFiles record of type 12 named 工程量清单.zip is written out
 * unchanged. Otherwise the type "99" project file is parsed as XML, its JingJiBiao node is made
 * the document root, and the result is written as decoded base64 zip data, as compressed XML, or
 * as plain XML. A new name for the output is built from the project name and the project's XMType.
 */
using System;
using System.Data;
using System.IO;
using DelSole.DotZLibCompressor;
using TorveRex.Bizlogic;
using Alvorio.Data;
using AlvorioWinLib.Common;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.UI.DorneVik
{
    /// <summary>
    /// Module registered as "M_ExpQD"; TBContext must be set before RunModule is called.
    /// </summary>
    [TBUIAttribute("M_ExpQD", true)]
    public class ZBQDExp : IRunner
    {
        private TorveRex.Bizlogic.@global.TBContext m_TBContext;
        public TorveRex.Bizlogic.@global.TBContext TBContext
        {
            get
            {
                return this.m_TBContext;
            }
            set
            {
                this.m_TBContext = value;
            }
        }

        /// <summary>
        /// Asks for a target folder and stops if the dialog is cancelled.
        /// </summary>
        public void RunModule(params object[] parameters)
        {
            FolderBrowserDialog browser = new FolderBrowserDialog();
            browser.Description = "请选择您要导出清单文件的位置：";
            if (browser.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string filename = "";
            string jingjizhibiaofilename = "工程量清单.zip";
            // A stored zip takes priority over rebuilding the file from the project XML.
            DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select BinFile,RealName from TBFiles where FileType=12 and RealName ='" + jingjizhibiaofilename + "'");
            if (dv.Count == 0)
            {
                // GetFileByFileType also returns the stored file name through filename, which
                // names the output.
                byte[] bs = TBContext.ProjectFileInfo.GetFileByFileType("99", out filename);
                MemoryStream ms1 = new MemoryStream(bs);
                XmlDocument xmldoc1 = new XmlDocument();
                // Bytes that don't parse as XML are treated as no list imported.
                try
                {
                    xmldoc1.Load(ms1);
                }
                catch
                {
                    MsgBox.ShowInformation("您还未导入工程量清单文件，无法导出！");
                    return;
                }
                // A root element with no child also means nothing was imported.
                XmlNode nd1 = xmldoc1.SelectSingleNode("/XiangMuInfo").FirstChild;
                if (nd1 == null)
                {
                    MsgBox.ShowInformation("您还未导入工程量清单文件，无法导出！");
                    return;
                }

                // Only ".xml" is replaced, e.g. "a.xml" with XMType "3" becomes "a.JXSLZB"; types
                // other than "2" or "3" keep ".xml".
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                {
                    if (TBContext.BasicDB.XSDCheckArea.Equals("0"))
                    {
                        filename = filename.Replace(".xml", ".GLZB");
                    }
                    else
                    {
                        filename = filename.Replace(".xml", ".JXJTZB");
                    }
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    filename = filename.Replace(".xml", ".JXSLZB");
                }
                filename = TBContext.ProjectFileInfo.CurrentProject.XiangMuMC + filename;
                // The bytes are parsed again into a fresh document, which is then rebuilt below.
                MemoryStream stream = new MemoryStream(bs);
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(stream);

                XmlNode node = xmldoc.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                // For XMType "1" the node's attributes and children go into a new element named
                // 清单计价文件, which becomes the root.
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    XmlNode new_node = xmldoc.CreateElement("清单计价文件");
                    // Each pass takes item 0 because appending it to new_node removes it from
                    // node; the loops end when node is empty.
                    while (node.Attributes.Count > 0)
                    {
                        new_node.Attributes.Append(node.Attributes[0]);
                    }
                    while (node.ChildNodes.Count > 0)
                    {
                        new_node.AppendChild(node.ChildNodes[0]);
                    }
                    xmldoc.RemoveAll();
                    xmldoc.AppendChild(xmldoc.CreateXmlDeclaration("1.0", "UTF-8", ""));
                    xmldoc.AppendChild(new_node);
                    node = new_node;
                }
                else
                {
                    // Otherwise JingJiBiao itself becomes the root of the emptied document.
                    xmldoc.RemoveAll();
                    xmldoc.AppendChild(xmldoc.CreateXmlDeclaration("1.0", "UTF-8", ""));
                    xmldoc.AppendChild(node);
                }
                // With DataType "zip", the node's text is base64 and is written as raw bytes, not
                // XML.
                if (node.Attributes["DataType"] != null && node.Attributes["DataType"].Value == "zip")
                {
                    if (System.IO.File.Exists(browser.SelectedPath + "\\" + filename))
                    {
                        if (MsgBox.ShowQuestionOKCancel("目标文件已存在，是否覆盖？"))
                        {
                            // A name ending in EconZBFileFilter gets a ".zip" extension; other
                            // names stay as they are.
                            filename = filename.Replace("." + TBContext.BasicDB.EconZBFileFilter, ".zip");
                            byte[] bs1 = Convert.FromBase64String(node.InnerText);
                            File.WriteAllBytes(browser.SelectedPath + "\\" + filename, bs1);
                            MsgBox.ShowInformation("清单文件导出成功，保存在：" + browser.SelectedPath);
                            System.Diagnostics.Process.Start("Explorer", browser.SelectedPath);
                            return;
                        }
                    }
                    else
                    {
                        filename = filename.Replace("." + TBContext.BasicDB.EconZBFileFilter, ".zip");
                        byte[] bs2 = Convert.FromBase64String(node.InnerText);
                        File.WriteAllBytes(browser.SelectedPath + "\\" + filename, bs2);
                        MsgBox.ShowInformation("清单文件导出成功，保存在：" + browser.SelectedPath);
                        System.Diagnostics.Process.Start("Explorer", browser.SelectedPath);
                    }
                }
                else
                {
                    stream = new MemoryStream();
                    xmldoc.Save(stream);
                    stream.Position = 0;
                    bs = new byte[stream.Length];
                    stream.Read(bs, 0, bs.Length);
                    // The overwrite prompt appears only when the file exists; cancelling writes
                    // nothing.
                    if (!System.IO.File.Exists(browser.SelectedPath + "\\" + filename) || MsgBox.ShowQuestionOKCancel("目标文件已存在，是否覆盖？"))
                    {
                        // With XSDCheckArea "0" the XML goes to a fixed temp file under FileTemp
                        // and is compressed into the target; otherwise the bytes are written
                        // unchanged.
                        if (TBContext.BasicDB.XSDCheckArea.Equals("0"))
                        {
                            string tempfilename = Application.StartupPath + @"\FileTemp\Jiemfile.xml";
                            string filename1 = browser.SelectedPath + "\\" + filename;
                            if (File.Exists(tempfilename))
                            {
                                File.Delete(tempfilename);
                            }
                            File.WriteAllBytes(tempfilename, bs);
                            DotZLib.Compress(tempfilename, filename1);
                        }
                        else
                        {
                            File.WriteAllBytes(browser.SelectedPath + "\\" + filename, bs);
                        }
                        MsgBox.ShowInformation("清单文件导出成功，保存在：" + browser.SelectedPath);
                        System.Diagnostics.Process.Start("Explorer", browser.SelectedPath);
                    }
                }

            }
            else
            {
                // The stored bytes are written under the record's own RealName, with no renaming
                // or conversion.
                if (System.IO.File.Exists(browser.SelectedPath + "\\" + dv[0]["RealName"]))
                {
                    if (MsgBox.ShowQuestionOKCancel("目标文件已存在，是否覆盖？"))
                    {
                        byte[] bs1 = dv[0]["BinFile"] as byte[];
                        File.WriteAllBytes(browser.SelectedPath + "\\" + dv[0]["RealName"], bs1);
                        MsgBox.ShowInformation("清单文件导出成功，保存在：" + browser.SelectedPath);
                        System.Diagnostics.Process.Start("Explorer", browser.SelectedPath);
                    }
                }
                else
                {
                    byte[] bs1 = dv[0]["BinFile"] as byte[];
                    File.WriteAllBytes(browser.SelectedPath + "\\" + dv[0]["RealName"], bs1);
                    MsgBox.ShowInformation("清单文件导出成功，保存在：" + browser.SelectedPath);
                    System.Diagnostics.Process.Start("Explorer", browser.SelectedPath);
                }
            }
        }
    }
}
