/*
 * Exports the bill-of-quantities file of the newest tender round to a folder the user picks. It
 * first copies a stored type-911 file under its recorded name. Failing that, the DQSuQianX region
 * reads 工程量清单.xml and other regions read the type-99 file, and both build an output name from the
 * project name and an extension chosen by project type and flags. XMType "3" projects write bytes
 * decoded from the JingJiBiao node's FileBase64 attribute, and other types write XML. Each write
 * asks before replacing a same-named file and, if refused, prefixes a new GUID.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using LorroLin.ExpFile;
using AlvorioWinLib.Common;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace LorroLin.IxriRen
{
    /// <summary>
    /// 导出清单
    /// </summary>
    [TBUI("M_ExpQD", true)]
    public class ZBQDExp : LorroLin.ExpFile.ZBQDExp
    {
        public override void RunModule(params object[] parameters)
        {
            FolderBrowserDialog fld = new FolderBrowserDialog();
		    fld.Description = "请选择您要导出清单文件的位置：";
		    fld = _common.FolderBrowserDialogMock(fld);
		    // An empty SelectedPath means no folder was chosen, so nothing is exported.
		    if (fld.SelectedPath == "")
		    {
                //没有选择文件地址
			    return;
		    }

		    // Takes the highest ZBDYTimes in TBFiles, so every lookup below reads files of the
		    // newest round.
		    int ZBDYTimes = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles", null);
		    string fileNamepath = "";
            string ctlname = "";


            //读取清单
            string ffpath = TBContext.ProjectFileInfo.GetFilePathByFileType("911", out ctlname, ZBDYTimes);
            if (FileOpi.Exists(ffpath))
            {
                // The name comes from the TBFiles row and replaces whatever GetFilePathByFileType
                // returned in ctlname, so the copy keeps the stored file name.
                ctlname = TBContext.ProjectFileInfo.ExecuteToString("select FileName from TBFiles where FileType=911 and ZBDYTimes=@ZBDYTimes", new { ZBDYTimes = ZBDYTimes });
               
                string newpath = Path.Combine(fld.SelectedPath, ctlname);

                if (FileOpi.Exists(newpath))
                {
                    if (!MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？"))
                    {
                        // Declining keeps both files: the 36-character GUID is joined directly
                        // before the name, e.g. "<guid>清单.xml", so File.Copy writes beside the
                        // existing file instead of over it.
                        newpath = Path.Combine(fld.SelectedPath, Guid.NewGuid().ToString() + ctlname);
                    }
                }
                File.Copy(ffpath, newpath, true);
            }
            else
            {
                
                if (this.TBContext.DQInfo == "DQSuQianX")
                {
                    ffpath = this.TBContext.ProjectFileInfo.GetFile("工程量清单.xml", "-1", true, ZBDYTimes);
                    if (!FileOpi.Exists(ffpath))
                    {
                        MsgBox.ShowWarning("清单文件不存在");
                        return;
                    }

                    // Only the project name passes through ReplaceFileName. For example, with
                    // filter "13jz" and project 项目A the name becomes "项目A工程量清单.13jz".
                    ctlname = "工程量清单." + TBContext.BasicDB.EconZBFileFilter;
                    ctlname= ComFunction.ReplaceFileName( TBContext.ProjectFileInfo.CurrentProject.XiangMuMC) + ctlname;
                    
                    XmlDocument doc = new XmlDocument();
                    doc.Load(ffpath);
                    XmlNode node = doc.SelectSingleNode("/JingJiBiao");
                    // Without a root JingJiBiao the file goes to InsertQDZBFile, and the method
                    // returns before the success message.
                    if (node == null)
                    {
                        InsertQDZBFile();
                        return;
                    }
                    if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                    {
                        // Changes the name only when it contains "13jz", e.g. ".13jz" becomes
                        // ".slzb", and then ".jsslzb" when IsBaiShengSL is "true" in any letter
                        // case.
                        ctlname = ctlname.Replace("13jz", "slzb");
                        if (this.TBContext.ProjectFileInfo.GetProjectInforEx("IsBaiShengSL").ToLower().Equals("true"))
                        {
                            ctlname = ctlname.Replace(".slzb", ".jsslzb");
                        }
                        fileNamepath = fld.SelectedPath + "\\" + ctlname;
                        // The exported content is the embedded file carried in FileBase64, not the
                        // XML document. An invalid Base64 value throws FormatException.
                        byte[] bytes = Convert.FromBase64String(((XmlElement)node).GetAttribute("FileBase64"));
                        if (File.Exists(fld.SelectedPath + "\\" + ctlname))
                        {
                            bool flag = MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？");
                            if (flag)
                            {
                                File.WriteAllBytes(fld.SelectedPath + "\\" + ctlname, bytes);
                            }
                            else
                            {
                                fileNamepath = fld.SelectedPath + "\\" + Guid.NewGuid().ToString() + ctlname;
                                File.WriteAllBytes(fileNamepath, bytes);
                            }
                        }
                        else
                        {
                            File.WriteAllBytes(fld.SelectedPath + "\\" + ctlname, bytes);
                        }
                    }
                    else
                    {
                        fileNamepath = fld.SelectedPath + "\\" + ctlname;
                        if (FileOpi.Exists(fileNamepath))
                        {
                            if (!MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？"))
                            {
                                fileNamepath = fld.SelectedPath + "\\" + Guid.NewGuid().ToString() + ctlname;
                            }
                        }
                        // Other project types copy the XML file unchanged under the derived name.
                        File.Copy(ffpath, fileNamepath, true);
                    }
                }
                else
                {
                    // The type-99 file is returned as bytes, and its stored name comes back
                    // through ctlname.
                    byte[] dataQd = this.TBContext.ProjectFileInfo.GetFileByFileType("99", out ctlname, ZBDYTimes);
                    if (dataQd == null)
                    {
                        MsgBox.ShowWarning("清单文件不存在");
                        return;
                    }
                    // With jszb the name keeps ".xml" here. The XMType 3 replacements below then
                    // find no ".jszb", while the other branch's regex still swaps the last
                    // extension.
                    if (TBContext.BasicDB.EconZBFileFilter != "jszb")
                    {
                        ctlname = ctlname.Replace(".xml", "." + TBContext.BasicDB.EconZBFileFilter);
                    }
                    ctlname = ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.XiangMuMC) + ctlname;

                    MemoryStream stream = new MemoryStream(dataQd);
                    XmlDocument details = new XmlDocument();
                    details.Load(stream);
                    // Both layouts are accepted: JingJiBiao nested under XiangMuInfo or as the
                    // root. KBInfo is looked up the same way.
                    XmlNode node2 = details.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                    if (node2 == null)
                    {
                        node2 = details.SelectSingleNode("/JingJiBiao");
                    }
                    XmlNode node3 = details.SelectSingleNode("/XiangMuInfo/JingJiBiao/KBInfo");
                    if (node3 == null)
                    {
                        node3 = details.SelectSingleNode("/JingJiBiao/KBInfo");
                    }

                    if (node3 != null)
                    {
                        // Removing KBInfo reaches the output only in the non-"3" branch, which
                        // re-serializes details. The XMType 3 branch writes the FileBase64 bytes
                        // instead.
                        node2.RemoveChild(node3);
                    }                   
                    if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                    {
                        // Neither JingJiBiao path matched, so there is no embedded file to decode.
                        if (node2 == null)
                        {
                            MsgBox.ShowWarning("清单文件不存在");
                            return;
                        }
                        byte[] bytes2 = Convert.FromBase64String(((XmlElement)node2).GetAttribute("FileBase64"));
                        // The first matching flag wins: 新版水利清单, IsBaiShengSL, Isyznkz, then the
                        // DQSytaVik region, otherwise ".slzb".
                        if (!string.IsNullOrEmpty(TBContext.ProjectFileInfo.GetProjectInforEx("新版水利清单")))
                        {
                            // 新版水利清单 only needs a non-empty value, while the later flags must
                            // equal "true" ignoring case.
                            ctlname = ctlname.Replace("." + TBContext.BasicDB.EconZBFileFilter, ".jsslzb");//新版水利清单
                        }
                        else if (this.TBContext.ProjectFileInfo.GetProjectInforEx("IsBaiShengSL").ToLower().Equals("true"))
                        {
                            ctlname = ctlname.Replace("." + TBContext.BasicDB.EconZBFileFilter, ".jsslzb");
                        }
                        else if (this.TBContext.ProjectFileInfo.GetProjectInforEx("Isyznkz").ToLower().Equals("true"))
                        {
                            ctlname = ctlname.Replace("." + TBContext.BasicDB.EconZBFileFilter, ".yznkz");
                        }
                        else if (this.TBContext.DQInfo == "DQSytaVik")
                        {
                            ctlname = ctlname.Replace("." + TBContext.BasicDB.EconZBFileFilter, ".jsslzb");
                        }
                        else
                        {
                            // For example, with filter "13jz", "项目A清单.13jz" becomes "项目A清单.slzb".
                            // Replace changes every occurrence of the text, not only the final
                            // extension.
                            ctlname = ctlname.Replace("." + TBContext.BasicDB.EconZBFileFilter, ".slzb");
                        }
                        if (File.Exists(fld.SelectedPath + "\\" + ctlname))
                        {
                            bool flag = MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？");
                            if (flag)
                            {
                                File.WriteAllBytes(fld.SelectedPath + "\\" + ctlname, bytes2);
                            }
                            else
                            {
                                File.WriteAllBytes(fld.SelectedPath + "\\" + Guid.NewGuid().ToString() + ctlname, bytes2);
                            }
                        }
                        else
                        {
                            File.WriteAllBytes(fld.SelectedPath + "\\" + ctlname, bytes2);
                        }
                    }
                    else
                    {
                        // text3 is the extension that QDContext chooses for the configured filter
                        // and the project type.
                        string text3 = this.TBContext.QDContext.GetEconZBFileFilter(TBContext.BasicDB.EconZBFileFilter, this.TBContext.ProjectFileInfo.CurrentProject.XMType, "").ToString();
                        
                        // The regex swaps only the text after the last dot, e.g. "项目A清单.xml" with
                        // text3 "13jz" becomes "项目A清单.13jz".
                        ctlname = System.Text.RegularExpressions.Regex.Replace(ctlname, @"\.[^.]+$", "." + text3.ToString()); //宿迁增加清单文件名小皮,大皮小皮不一样

                        MemoryStream stream2 = new MemoryStream();
                        // Saving the edited document, rather than reusing the loaded bytes,
                        // carries the KBInfo removal into the exported file.
                        details.Save(stream2);
                        stream2.Position = 0L;
                        dataQd = new byte[stream2.Length];
                        stream2.Read(dataQd, 0, dataQd.Length);
                        // Renames only where the configured filter text still appears. For
                        // example, ".jszb" with filter jszb becomes ".13jz", while a different
                        // text3 extension is left as chosen.
                        ctlname = ctlname.Replace("." + TBContext.BasicDB.EconZBFileFilter, ".13jz");
                        if (File.Exists(fld.SelectedPath + "\\" + ctlname))
                        {
                            bool flag = MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？");
                            if (flag)
                            {
                                File.WriteAllBytes(fld.SelectedPath + "\\" + ctlname, dataQd);
                            }
                            else
                            {
                                File.WriteAllBytes(fld.SelectedPath + "\\" + Guid.NewGuid().ToString() + ctlname, dataQd);
                            }
                        }
                        else
                        {
                            File.WriteAllBytes(fld.SelectedPath + "\\" + ctlname, dataQd);
                        }
                    }
                }
           }
            // Reached by every branch that wrote a file. The early returns skip both the message
            // and the Explorer window.
            MsgBox.ShowInformation("清单文件导出成功，保存在：" + fld.SelectedPath);
            Process.Start("Explorer", fld.SelectedPath);


        }
    }
  
}
