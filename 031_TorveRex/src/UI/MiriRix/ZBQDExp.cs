/*
 * Exports a project's bill-of-quantities file to a folder the user picks, trying several stored
 * sources in a fixed order. After the template checks, the newest record for file type 911 is
 * copied if its file exists on disk. Otherwise a zip stored in TBFiles as file type 12 is written
 * out. When that blob is missing, the type-99 XML is loaded, cut down to its JingJiBiao element
 * and saved under a region-dependent name, in some cases decoded from base64 or compressed. Each
 * branch that writes a file uses the same overwrite-or-Guid-prefix rule and ends at labFinished,
 * which reports the folder and opens it in Explorer; branches that return early show no success
 * message.
 */
using System;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using LorroLin.Model;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.Common;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Data;
namespace TorveRex.UI.MiriRix
{
    [TBUI("M_ExpQD", true)]
    public class ZBQDExp : LorroLin.ExpFile.ZBQDExp
    {
        /// <summary>
        /// The parameters are not read; the inputs come from TBContext, the TBFiles table and the
        /// folder dialog.
        /// </summary>
        public override void RunModule(params object[] parameters)
        {
            // zbFileInfo is used only for the second template check below, which reads its
            // template code rather than the current project's.
            ZBFileInfo zbFileInfo = ZBFileInfo.CreateInstance(TBContext.Area, "");
            // The template checks run before the folder dialog, so for these templates the user
            // gets a message at once and nothing is asked or written.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CZFJZDJ")
            {
                MsgBox.ShowInformation("该模板无需导出清单");
                return;
            }

            if (zbFileInfo.UseZBTempCode == "SXSGWORD")
            {

                MsgBox.ShowInformation("该模板的工程量清单为WORD格式，请直接查看PDF");
                return;
            }

            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = "请选择您要导出清单文件的位置：";
            // Cancelling the dialog returns without writing anything and without the success
            // message.
            if (dlg.ShowDialog() != DialogResult.OK) return;
            string saveFilePath = "";
            // filetimes is the highest ZBDYTimes in TBFiles and selects which generation of the
            // type-911 path and the type-99 file is read; the type-12 zip queries ignore it and
            // take the newest row by ordering on ZBDYTimes instead.
            int filetimes=TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

            string curFileName ="";

            string zipFileName = "工程量清单.zip";


            // GetFilePathByFileType also fills curFileName, but the copy branch below replaces it
            // with the FileName column of the matching TBFiles row.
            string path =TBContext.ProjectFileInfo.GetFilePathByFileType("911", out curFileName, filetimes);

            if (FileOpi.Exists(path))
            {

               // The exported copy takes the name stored in TBFiles for this type and generation,
               // not the name of the file on disk.
               curFileName= TBContext.ProjectFileInfo.ExecuteToString("select FileName from TBFiles where FileType=911 and ZBDYTimes ="+ filetimes);

               saveFilePath = dlg.SelectedPath + "\\" + curFileName;
                // Collision rule used throughout: when a file of that name exists and the user
                // agrees, it is overwritten; if the user declines, a new Guid is prefixed, so
                // "x.zip" becomes "<guid>x.zip" and the existing file is kept.
                if (FileOpi.Exists(saveFilePath) )
                {
                    if (!MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？"))
                    {
                        saveFilePath = dlg.SelectedPath + "\\" + Guid.NewGuid() + curFileName;
                    }
                }
                
                // The overwrite flag matters only when the user accepted overwriting, because a
                // freshly Guid-prefixed name is not expected to exist.
                File.Copy(path, saveFilePath, true);

                
            }
            else if(this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode=="HZSLFB")
            {
                 // For HZSLFB the stored zip is matched on FileName, while the default branch
                 // matches RealName; ordering by ZBDYTimes descending makes dv[0] the newest row.
                 DataView dv =this.TBContext.ProjectFileInfo.ExecuteDataView("select BinFile,FileName from TBFiles where FileType=12 and FileName ='" + zipFileName + "' order by ZBDYTimes desc");
                 // The export is rebuilt from the type-99 XML when there is no row or the newest
                 // row has no blob; an empty byte array in BinFile is not treated as missing and
                 // goes to the write branch below.
                 if (dv.Count == 0 || dv[0]["BinFile"] == null || dv[0]["BinFile"] == DBNull.Value)
                 {
                     // GetFileByFileType fills curFileName, whose ".xml" extension is rewritten
                     // below; a null result means there is no type-99 file for this generation.
                     byte[] getFile = this.TBContext.ProjectFileInfo.GetFileByFileType("99", out curFileName, filetimes);
                     if (getFile == null)
                     {
                         MsgBox.ShowWarning("清单文件不存在");
                         return;
                     }
                     // Worked example: curFileName "a.xml", EconZBFileFilter "abc" and XiangMuMC
                     // "P" give "Pa.abc"; with the filter "jszb" the name stays "Pa.xml".
                     if (TBContext.BasicDB.EconZBFileFilter != "jszb")
                         curFileName = curFileName.Replace(".xml", "." + TBContext.BasicDB.EconZBFileFilter);

                     curFileName = this.TBContext.ProjectFileInfo.CurrentProject.XiangMuMC + curFileName;
                     MemoryStream ms = new MemoryStream(getFile);
                     XmlDocument cmpdoc = new XmlDocument();
                     cmpdoc.Load(ms);
                     // JingJiBiao may sit under XiangMuInfo or be the document root, so both paths
                     // are tried before giving up.
                     XmlNode JIngjiNode = cmpdoc.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                     if (JIngjiNode == null)
                     {
                         JIngjiNode = cmpdoc.SelectSingleNode("/JingJiBiao");
                     }
                     if (JIngjiNode == null)
                     {
                         // Without a JingJiBiao element, control passes to InsertQDZBFile and this
                         // method returns without its own success message.
                         this.InsertQDZBFile();
                         return;
                     }
                     // RemoveAll clears the document, but JIngjiNode stays usable as a detached
                     // node, so appending it makes it the only element of the document.
                     cmpdoc.RemoveAll();
                     cmpdoc.AppendChild(JIngjiNode);
                     if (JIngjiNode.Attributes["DataType"] != null)
                     {
                         // Only "zip" is compared case-insensitively; "EZB", "xls" and "xlsx" must
                         // match exactly. For these types the element text is decoded from base64
                         // and written as the file, instead of the XML.
                         if (JIngjiNode.Attributes["DataType"].Value.ToLower() == "zip" || JIngjiNode.Attributes["DataType"].Value == "EZB" || JIngjiNode.Attributes["DataType"].Value == "xls" || JIngjiNode.Attributes["DataType"].Value == "xlsx")
                         {
                             // Continuing the example, DataType "xlsx" turns "Pa.abc" into
                             // "Pa.xlsx".
                             curFileName = curFileName.Replace("." + TBContext.BasicDB.EconZBFileFilter, "." + JIngjiNode.Attributes["DataType"].Value);
                             byte[] tmpFile = Convert.FromBase64String(JIngjiNode.InnerText);

                             if (File.Exists(dlg.SelectedPath + "\\" + curFileName))
                             {
                                 if (MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？"))
                                 {
                                     File.WriteAllBytes(dlg.SelectedPath + "\\" + curFileName, tmpFile);

                                 }
                                 else
                                 {
                                     File.WriteAllBytes(dlg.SelectedPath + "\\" + Guid.NewGuid().ToString() + curFileName, tmpFile);
                                 }
                             }
                             else
                             {
                                 File.WriteAllBytes(dlg.SelectedPath + "\\" + curFileName, tmpFile);
                             }
                             // Jumps past the XML save below, straight to the success message.
                             goto labFinished;
                         }
                     }

                     // Serialises the trimmed document, which now holds only the JingJiBiao
                     // element, back to bytes for writing.
                     ms = new MemoryStream();
                     cmpdoc.Save(ms);
                     ms.Position = 0;
                     getFile = new byte[ms.Length];
                     ms.Read(getFile, 0, getFile.Length);

                     if (File.Exists(dlg.SelectedPath + "\\" + curFileName))
                     {
                         if (MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？"))
                         {
                             File.WriteAllBytes(dlg.SelectedPath + "\\" + curFileName, getFile);

                         }
                         else
                         {
                             File.WriteAllBytes(dlg.SelectedPath + "\\" + Guid.NewGuid().ToString() + curFileName, getFile);
                         }
                     }
                     else
                     {
                         File.WriteAllBytes(dlg.SelectedPath + "\\" + curFileName, getFile);
                     }
                 }
                 else
                 {
                     // The stored blob is written unchanged under the row's FileName, with the
                     // same overwrite-or-Guid rule.
                     byte[] getFile =dv[0]["BinFile"] as byte[];


                     if (File.Exists(dlg.SelectedPath + "\\" + dv[0]["FileName"]))
                     {
                         if (MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？"))
                         {
                             File.WriteAllBytes(dlg.SelectedPath + "\\" + dv[0]["FileName"], getFile);

                         }
                         else
                         {
                             File.WriteAllBytes(dlg.SelectedPath + "\\" + Guid.NewGuid().ToString() + dv[0]["FileName"], getFile);
                         }
                     }
                     else
                     {
                         File.WriteAllBytes(dlg.SelectedPath + "\\" + dv[0]["FileName"], getFile);
                     }
                 }

            }
            else
            {
                // Same lookup as in the HZSLFB branch, but keyed on RealName, and a found blob is
                // later saved under RealName.
                DataView dv = this.TBContext.ProjectFileInfo.ExecuteDataView("select BinFile,RealName from TBFiles where FileType=12 and RealName ='" + zipFileName + "' order by ZBDYTimes desc");


                if (dv.Count == 0 || dv[0]["BinFile"] == null || dv[0]["BinFile"] == DBNull.Value)
                {
                    byte[] getFile = this.TBContext.ProjectFileInfo.GetFileByFileType("99", out curFileName, filetimes);
                    if (getFile == null)
                    {
                        MsgBox.ShowWarning("清单文件不存在");
                        return;
                    }

                    // Extension choice: XMType "2" in the first region group gives ".glzb", XMType
                    // "3" in HuZhou or CangNan gives ".sezb", and every other case gets
                    // EconZBFileFilter. HuZhou is compared case-insensitively and the other region
                    // codes exactly.
                    if ((TBContext.DQInfo.Equals("DQTaiShun") || TBContext.DQInfo.ToLower() == "dqhuzhou" || TBContext.DQInfo.Equals("00") || TBContext.DQInfo.Equals("DQCangNan")) && this.TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                    {
                        curFileName = curFileName.Replace(".xml", ".glzb");

                    }
                    else if ((TBContext.DQInfo.ToLower() == "dqhuzhou" || TBContext.DQInfo.Equals("DQCangNan")) && this.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                    {
                        curFileName = curFileName.Replace(".xml", ".sezb");

                    }
                    else
                    {
                        curFileName = curFileName.Replace(".xml", "." + TBContext.BasicDB.EconZBFileFilter);

                    }
                    curFileName = this.TBContext.ProjectFileInfo.CurrentProject.XiangMuMC + curFileName;
                    MemoryStream ms = new MemoryStream(getFile);
                    XmlDocument cmpdoc = new XmlDocument();
                    cmpdoc.Load(ms);
                   

                    XmlNode JIngjiNode = cmpdoc.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                    if (JIngjiNode == null)
                    {
                        JIngjiNode = cmpdoc.SelectSingleNode("/JingJiBiao");
                    }

                    // KBInfo is looked up under both root layouts and detached from JingJiBiao, so
                    // it is left out of the exported XML.
                    XmlNode KeBiaoIngjiNode = cmpdoc.SelectSingleNode("/XiangMuInfo/JingJiBiao/KBInfo");
                    if (KeBiaoIngjiNode == null)
                    {
                        KeBiaoIngjiNode = cmpdoc.SelectSingleNode("/JingJiBiao/KBInfo");
                    }

                    if (KeBiaoIngjiNode != null)
                    {
                        JIngjiNode.RemoveChild(KeBiaoIngjiNode);
                    }
          

                    // If no JingJiBiao was found, the document is left empty, so every lookup
                    // below finds nothing and the method ends in InsertQDZBFile.
                    cmpdoc.RemoveAll();
                    if (JIngjiNode != null)
                    {
                        cmpdoc.AppendChild(JIngjiNode);
                    }

                    // For these regions the element is renamed by plain text replacement over the
                    // whole InnerXml, so every occurrence of "JingJiBiao", including any in
                    // attribute values or text, is replaced. The new name depends on which marker
                    // text the document contains, and the markers are checked in this order.
                    if (this.TBContext.DQInfo.ToLower() == "miririx" || TBContext.DQInfo.ToLower() == "dqsydaza" || TBContext.DQInfo.ToLower() == "dqlishui" || TBContext.DQInfo.ToLower() == "dqxinchang" || TBContext.DQInfo.ToLower() == "dqshengzhou" || TBContext.DQInfo.ToLower() == "dqtongxiang" || TBContext.DQInfo.ToLower() == "dqzhuji" || TBContext.DQInfo.Equals("00") || TBContext.DQInfo.Equals("DQCangNan") || TBContext.DQInfo.Equals("DQTaiShun"))
                    {
                        if (cmpdoc.InnerXml.Contains("水利项目信息表"))
                        {
                            cmpdoc.InnerXml = cmpdoc.InnerXml.Replace("JingJiBiao", "浙江省水利工程建设项目");
                        }
                        else if (cmpdoc.InnerXml.Contains("建设项目信息表"))
                        {
                            cmpdoc.InnerXml = cmpdoc.InnerXml.Replace("JingJiBiao", "浙江省建设工程计价成果文件数据标准");

                        }

                    }


                    // The root is looked up again because setting InnerXml reparsed the document,
                    // and the earlier node reference no longer belongs to it.
                    XmlNode rootJingjiBiao = cmpdoc.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                    if (rootJingjiBiao == null)
                    {
                        rootJingjiBiao = cmpdoc.SelectSingleNode("/JingJiBiao");
                    }


                   
                    // Same region list as above; the renamed root is found under the name that was
                    // just written, and when neither marker text is present the JingJiBiao lookup
                    // above stays in effect.
                    if (TBContext.DQInfo.ToLower() == "miririx" || TBContext.DQInfo.ToLower() == "dqsydaza" || TBContext.DQInfo.ToLower() == "dqlishui" || TBContext.DQInfo.ToLower() == "dqxinchang" || TBContext.DQInfo.ToLower() == "dqshengzhou" || TBContext.DQInfo.ToLower() == "dqtongxiang" || TBContext.DQInfo.ToLower() == "dqzhuji" || TBContext.DQInfo.Equals("00") || TBContext.DQInfo.Equals("DQCangNan") || TBContext.DQInfo.Equals("DQTaiShun"))
                    {
                        if (cmpdoc.InnerXml.Contains("水利项目信息表"))
                        {
                            rootJingjiBiao = cmpdoc.SelectSingleNode("/浙江省水利工程建设项目");
                        }
                        else if (cmpdoc.InnerXml.Contains("建设项目信息表"))
                        {
                            rootJingjiBiao = cmpdoc.SelectSingleNode("/浙江省建设工程计价成果文件数据标准");

                        }

                    }
                  

                    if (rootJingjiBiao == null)
                    {
                        this.InsertQDZBFile();
                        return;
                    }

                    // SydaZa takes its own path further down. Every other region goes through
                    // the version-based naming and the optional compression.
                    if (TBContext.DQInfo.ToLower() != "dqsydaza")
                    {
                        // With a pdf or PM data type, these regions write no file and the user is
                        // told to download the list themselves.
                        if (rootJingjiBiao.Attributes["DataType"] != null && (rootJingjiBiao.Attributes["DataType"].Value=="pdf" || rootJingjiBiao.Attributes["DataType"].Value=="PM"))
                        {
                            MsgBox.ShowInformation("清单请自行下载！");
                            return;
                        }

                        string InterfaceVersion="";
                        // A missing InterfaceVersion attribute makes the indexer return null and
                        // the .Value access throw; the catch turns that into an empty version,
                        // which adds no suffix below.
                        try
                        {
                            InterfaceVersion = rootJingjiBiao.Attributes["InterfaceVersion"].Value.ToString();
                        }
                        catch (Exception)
                        {

                            InterfaceVersion = "";
                        }
                        // Example: "Pa.abc" becomes "Pa.abcx". Version "2.0" adds the suffix only
                        // for regions "00", DQAnJi and DQAnJiNew, compared exactly; version "2.1"
                        // adds it for every region except CangNan, compared case-insensitively.
                        if (InterfaceVersion=="2.0")
                        {
                            if (TBContext.DQInfo == "00" || TBContext.DQInfo == "DQAnJi" || TBContext.DQInfo == "DQAnJiNew")
                            {
                                curFileName = curFileName.Replace("." + TBContext.BasicDB.EconZBFileFilter, "." + TBContext.BasicDB.EconZBFileFilter+"x");
                            }
                        }
                        //非昌南评标单生成xlsx
                        if(InterfaceVersion=="2.1")
                        {
                            if (TBContext.DQInfo.ToLower() != "dqcangnan")
							{
                                 curFileName = curFileName.Replace("." + TBContext.BasicDB.EconZBFileFilter, "." + TBContext.BasicDB.EconZBFileFilter + "x");
                            } 
                            
                        }

                        // For this template, in region "00", the "x" suffix is added here when
                        // the interface version has not already added it.
                        if (TBContext.DQInfo.Equals("00") && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("RASSLGCSGFB") && InterfaceVersion != "2.0" && InterfaceVersion != "2.1")
                        {
                            
                                curFileName = curFileName.Replace("." + TBContext.BasicDB.EconZBFileFilter, "." + TBContext.BasicDB.EconZBFileFilter + "x");
                            
                        }


                        cmpdoc.RemoveAll();
                        cmpdoc.AppendChild(rootJingjiBiao);

                        ms = new MemoryStream();
                        cmpdoc.Save(ms);
                        ms.Position = 0;
                        getFile = new byte[ms.Length];
                        ms.Read(getFile, 0, getFile.Length);

                        // The serialised XML is also written to a fixed 清单.xml in the template
                        // folder, replacing any earlier one; the compressed branch reads that
                        // copy, while the plain branch writes getFile directly.
                        string xmpath =this.TBContext.GetTemplatePath()+"\\清单.xml";
                        File.WriteAllBytes(xmpath, getFile);

                        // Plain XML is written unless one of these holds: region DQShaoXing or
                        // DQYueCheng, template TSGLWFB, a ".glzb" name in DQHuZhou or "00", or
                        // CangNan with XMType "2". These comparisons are exact-case, and in those
                        // cases the output is compressed with DotZLib.
                        if (TBContext.DQInfo != "DQShaoXing" && TBContext.DQInfo != "DQYueCheng" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "TSGLWFB" && !(TBContext.DQInfo == "DQHuZhou" && curFileName.EndsWith(".glzb")) && !(TBContext.DQInfo == "00" && curFileName.EndsWith(".glzb")) && !(TBContext.DQInfo.Equals("DQCangNan") && this.TBContext.ProjectFileInfo.CurrentProject.XMType == "2"))
                        {
                            if (File.Exists(dlg.SelectedPath + "\\" + curFileName))
                            {
                                if (MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？"))
                                {
                                    File.WriteAllBytes(dlg.SelectedPath + "\\" + curFileName, getFile);

                                }
                                else
                                {
                                    File.WriteAllBytes(dlg.SelectedPath + "\\" + Guid.NewGuid().ToString() + curFileName, getFile);
                                }
                            }
                            else
                            {
                                File.WriteAllBytes(dlg.SelectedPath + "\\" + curFileName, getFile);
                            }
                        }
                        else
                        {
                            if (File.Exists(dlg.SelectedPath + "\\" + curFileName))
                            {
                                if (MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？"))
                                {
                                    // Compress takes its input from the file at xmpath rather than
                                    // from getFile, which is why the template copy must be written
                                    // first.
                                    DelSole.DotZLibCompressor.DotZLib.Compress(xmpath, dlg.SelectedPath + "\\" + curFileName);

                                }
                                else
                                {
                                    DelSole.DotZLibCompressor.DotZLib.Compress(xmpath, dlg.SelectedPath + "\\" + Guid.NewGuid().ToString() + curFileName);
                                }
                            }
                            else
                            {
                                DelSole.DotZLibCompressor.DotZLib.Compress(xmpath, dlg.SelectedPath + "\\" + curFileName);
                            }
                        }

                       
                    }
                    else
                    {
                        // For SydaZa with a pdf data type, the base64 payload is decoded and
                        // saved with the ".商务标招" extension. If the data type is neither pdf nor
                        // PM, nothing is written, but the success message is still shown.
                        if (rootJingjiBiao.Attributes["DataType"] != null && ( rootJingjiBiao.Attributes["DataType"].Value == "pdf"))
                        {
                            // With the running example, "Pa.abc" becomes "Pa.商务标招" before the
                            // decoded bytes are saved.
                            curFileName  = curFileName.Replace("." + TBContext.BasicDB.EconZBFileFilter, ".商务标招");
                            byte[] tmpFile = Convert.FromBase64String(rootJingjiBiao.InnerText);
                            if (File.Exists(dlg.SelectedPath + "\\" + curFileName))
                            {
                                if (MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？"))
                                {
                                    File.WriteAllBytes(dlg.SelectedPath + "\\" + curFileName, tmpFile);

                                }
                                else
                                {
                                    File.WriteAllBytes(dlg.SelectedPath + "\\" + Guid.NewGuid().ToString() + curFileName, tmpFile);
                                }
                            }
                            else
                            {
                                File.WriteAllBytes(dlg.SelectedPath + "\\" + curFileName, tmpFile);
                            }
                        }
                        else if (rootJingjiBiao.Attributes["DataType"] != null && rootJingjiBiao.Attributes["DataType"].Value == "PM")
                        {
                            MsgBox.ShowInformation("清单请自行下载！");
                            return;

                        }
                      }
                }
                else
                {
                    // A stored zip is written unchanged under its RealName, with no XML processing
                    // or region-specific renaming.
                    byte[] getFile = dv[0]["BinFile"] as byte[];
                    if (File.Exists(dlg.SelectedPath + "\\" + dv[0]["RealName"]))
                    {
                        if (MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？"))
                        {
                            File.WriteAllBytes(dlg.SelectedPath + "\\" + dv[0]["RealName"], getFile);

                        }
                        else
                        {
                            File.WriteAllBytes(dlg.SelectedPath + "\\" + Guid.NewGuid().ToString() + dv[0]["RealName"], getFile);
                        }
                    }
                    else
                    {
                        File.WriteAllBytes(dlg.SelectedPath + "\\" + dv[0]["RealName"], getFile);
                    }
                }
            }

        // Reached by falling out of any branch and by the goto above; every return before this
        // point skips both the message and the Explorer window.
        labFinished:
            MsgBox.ShowInformation("清单文件导出成功，保存在：" + dlg.SelectedPath);
            // Opens the chosen folder in Windows Explorer, passing the selected path as Explorer's
            // argument, so the exported file can be seen.
            System.Diagnostics.Process.Start("Explorer", dlg.SelectedPath);
        }
    }
}
