/*
 * Exports the project's bill-of-quantities file to a folder the user picks. A stored TBFiles row,
 * type 12 and named 工程量清单.zip, is written out byte for byte when it has data. Otherwise the
 * type-99 file is loaded as XML and cut down to its JingJiBiao element. It is then written either
 * as a base64-decoded payload, when DataType is zip or EZB, or as the cut-down XML itself. Version
 * 4.0 or DLZB output is then compressed in place. Each write asks before overwriting; on cancel, a
 * GUID prefix keeps both files.
 */
using System;
using TorveRex.Bizlogic;
using AlvorioWinLib.Common;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using DelSole.DotZLibCompressor;
namespace TorveRex.UI.MIREVEX
{
    [TBUIAttribute("M_ExpQD", true)]
    public class ZBQDExp : LorroLin.ExpFile.ZBQDExp
    {
        public override void RunModule(params object[] parameters)
        {
            #region 输出清单

            System.Windows.Forms.FolderBrowserDialog FileFDlg = new System.Windows.Forms.FolderBrowserDialog();
            FileFDlg.Description = "请选择您要导出清单文件的位置：";
            if (FileFDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string strExportFile = "";
            string strExportFileName = "工程量清单.zip";
            // The highest ZBDYTimes comes first, so row 0 is the newest stored copy.
            DataView EcoDataView = base.TBContext.ProjectFileInfo.ExecuteDataView("select BinFile,FileName from TBFiles where FileType=12 and FileName ='"+strExportFileName+"' order by ZBDYTimes desc");
            if (EcoDataView.Count == 0 || EcoDataView[0]["BinFile"] == null || EcoDataView[0]["BinFile"] is DBNull)//清单数据
            {
                // The out parameter returns the stored file name, which becomes the basis of the
                // export name.
                byte[] strTotal = base.TBContext.ProjectFileInfo.GetFileByFileType("99", out strExportFile, 0);
                if (strTotal == null)
                {
                    MsgBox.ShowWarning("清单文件不存在");
                    return;
                }
                XmlDocument ecoDoc;

                string strClearFileType = base.TBContext.BasicDB.EconZBFileFilter;
                if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "7")
                {
                    strClearFileType = "DLZB";
                }
                if (strClearFileType != "jszb")
                {
                    // With name a.xml and filter qd this gives a.qd; the project name is then
                    // added in front, for example Pa.qd for project P.
                    strExportFile = strExportFile.Replace(".xml", "." + strClearFileType);
                }
                strExportFile = TorveRex.Bizlogic.ComFunction.ReplaceFileName(base.TBContext.ProjectFileInfo.CurrentProject.XiangMuMC) + strExportFile;
                MemoryStream ms = new MemoryStream(strTotal);
                ecoDoc = new XmlDocument();
                ecoDoc.Load(ms);
                XmlNode ecoNode = ecoDoc.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                if (ecoNode == null)
                {
                    ecoNode = ecoDoc.SelectSingleNode("/JingJiBiao");
                }
                if (ecoNode == null)
                {//可能是支持H5的清单文件
                    // With no JingJiBiao element the document is handed to InsertQDZBFile, and
                    // none of the steps below run.
                    InsertQDZBFile();
                    return;
                }
                if (ecoNode != null)
                {
                    XmlNode OldKBFileNode = ecoNode.SelectSingleNode("KBInfo");
                    if (OldKBFileNode != null)
                    {
                        ecoNode.RemoveChild(OldKBFileNode);//去掉空白标
                    }
                }
                // JingJiBiao, without KBInfo, becomes the only content of the document.
                ecoDoc.RemoveAll();
                ecoDoc.AppendChild(ecoNode);
                bool exported = false;
                if (ecoNode.Attributes["DataType"]!=null)
                {
                    if (ecoNode.Attributes["DataType"].Value == "zip" || ecoNode.Attributes["DataType"].Value == "EZB")
                    {
                        // For zip or EZB the element text is a base64 payload; the extension
                        // becomes the DataType value, so Pa.qd becomes Pa.zip.
                        strExportFile = strExportFile.Replace("." + strClearFileType, "." + ecoNode.Attributes["DataType"].Value);
                        byte[] strBase64Str = System.Convert.FromBase64String(ecoNode.InnerText);
                        if (System.IO.File.Exists(FileFDlg.SelectedPath + "\\" + strExportFile))
                        {
                            // Cancel does not abort: the file is written beside the existing one
                            // under a GUID-prefixed name.
                            if (MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？"))
                            {
                                System.IO.File.WriteAllBytes(FileFDlg.SelectedPath + "\\" + strExportFile, strBase64Str);
                            }
                            else
                            {
                                strExportFile = Guid.NewGuid().ToString() + strExportFile;
                                System.IO.File.WriteAllBytes(FileFDlg.SelectedPath + "\\" + strExportFile, strBase64Str);
                            }
                        }
                        else
                        {
                            System.IO.File.WriteAllBytes(FileFDlg.SelectedPath + "\\" + strExportFile, strBase64Str);
                        }
                        exported = true;
                    }
                }
                if (!exported)
                {
                    // Serializes the cut-down XML into a byte array for writing.
                    ms = new MemoryStream();
                    ecoDoc.Save(ms);
                    ms.Position = 0;
                    strTotal = new byte[ms.Length];
                    ms.Read(strTotal, 0, strTotal.Length);
                    if (System.IO.File.Exists(FileFDlg.SelectedPath + "\\" + strExportFile))
                    {
                        if (MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？"))
                        {
                            System.IO.File.WriteAllBytes(FileFDlg.SelectedPath + "\\" + strExportFile, strTotal);
                        }
                        else
                        {
                            strExportFile = Guid.NewGuid().ToString() + strExportFile;
                            System.IO.File.WriteAllBytes(FileFDlg.SelectedPath + "\\" + strExportFile, strTotal);
                        }
                    }
                    else
                    {
                        System.IO.File.WriteAllBytes(FileFDlg.SelectedPath + "\\" + strExportFile, strTotal);
                    }
                }

                // Checked for both write paths; a name changed to .zip or .EZB no longer ends with
                // DLZB, so only version 4.0 triggers compression there.
                if (ecoNode.Attributes["Version"]?.Value == "4.0" || strExportFile.EndsWith("DLZB"))
                {
                    DotZLib.Compress(FileFDlg.SelectedPath + "\\" + strExportFile, FileFDlg.SelectedPath + "\\" + strExportFile);
                }
            }
            else
            {
                // The stored row is written unchanged under its own FileName, with the same
                // overwrite prompt.
                byte[] strTotal1 = EcoDataView[0]["BinFile"] as byte[];
                if (System.IO.File.Exists(FileFDlg.SelectedPath + "\\" + EcoDataView[0]["FileName"]?.ToString()))
                {
                    if (MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？"))
                    {
                        System.IO.File.WriteAllBytes(FileFDlg.SelectedPath + "\\" + EcoDataView[0]["FileName"]?.ToString(), strTotal1);
                    }
                    else
                    {
                        System.IO.File.WriteAllBytes(FileFDlg.SelectedPath + "\\" + Guid.NewGuid().ToString() + EcoDataView[0]["FileName"]?.ToString(), strTotal1);
                    }
                }
                else
                {
                    System.IO.File.WriteAllBytes(FileFDlg.SelectedPath + "\\" + EcoDataView[0]["FileName"]?.ToString(), strTotal1);
                }
            }
            
            MsgBox.ShowInformation("清单文件导出成功，保存在：" + FileFDlg.SelectedPath);
            TorveRex.Bizlogic.ComFunction.CallAppExRun("Explorer", FileFDlg.SelectedPath);
            #endregion
        }
    }
}
