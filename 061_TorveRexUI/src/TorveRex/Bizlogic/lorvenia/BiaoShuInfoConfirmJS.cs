/*
 * Cross-checks the bid values entered in the KBYLB table against values read from the project's
 * bill-of-quantities XML and, in CompareTBBJ4, against the bid-letter page shown in a WebBrowser.
 * CompareTBBJ3 and CompareTBBJ5 look up each key in KBYLB and fetch the project file of type
 * "330". They write it to the template's tmp folder, unpacking it when the project's IsZip setting
 * is "true", and pass that path to GetTBZJ2, which reads one named attribute from a node chosen by
 * XMType. Each check appends checkResult texts for every mismatch to one message and shows it
 * once; false means something was reported, true means nothing was. All steps reuse the same tmp
 * file and the 投标工程量清单 folder under the template path, deleting and rewriting them, so a later
 * step always works from freshly written files.
 */
#region

using TorveRex.Bizlogic;
using TorveRex.Bizlogic.ThirdParty.BJCA;
using TorveRex.BjcaCAApi;
using TorveRex.UI.IxriRen;
using AlvorioWinLib.Common;
using Hx.GzWebServices;
using Hx_BjcaCaApi;
using QingBiao;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using static TorveRex.Bizlogic.ComFunction;

#endregion

namespace TorveRex.Bizlogic.lorvenia
{
    public partial class BiaoShuInfoConfirm : TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
    {
        /// <summary>
        /// 检查价格部分是否一致
        /// </summary>
        /// <returns></returns>
        public bool CompareTBBJ3()
        {
            // Collects every mismatch text; nothing is shown until all checks have run, so the
            // user sees one combined dialog.
            var Msg = "";
            object valuenew = 0;
            var filepath = "";
            byte[] valueXmlNew;
            double sum = 0;
            // The total price may be stored under any of three keys; they are tried in this order,
            // and only the first matching row's value is used.
            var rows = KBYLB.Select("key='投标总价'");
            object valueTatal = 0;
            if (rows.Length == 0)
            {
                rows = KBYLB.Select("key='投标报价'");
            }
            if (rows.Length == 0)
            {
                rows = KBYLB.Select("key='投标报价（元）'");
            }

            if (rows.Length != 0)
            {
                valueTatal = rows[0]["value"];
                var keyExt = rows[0]["keyExt"].ToString();

                valueXmlNew = TBContext.ProjectFileInfo.GetFileByFileType("330", out filepath);
                // A missing "330" file ends the whole method with true, so no check runs and
                // nothing is shown.
                if (valueXmlNew == null)
                {
                    return true;
                }

                //文件的解压缩
                var path = TBContext.GetTemplatePath() + "\\tmp";

                // The old copy is removed first so the tmp file holds exactly the bytes just
                // fetched.
                if (File.Exists(path + "\\" + filepath))
                {
                    File.Delete(path + "\\" + filepath);
                }
               

                File.WriteAllBytes(path + "\\" + filepath, valueXmlNew);
                // With IsZip "true" the written file is an archive. The fixed folder is cleared so
                // leftovers from an earlier run cannot be picked up. The archive is unpacked
                // there, and the first file found is copied back over the tmp file so GetTBZJ2
                // reads unpacked content. An archive with no files makes NewFile[0] throw, and
                // this method has no catch.
                if (TBContext.ProjectFileInfo.GetProjectInforEx("IsZip").ToLower().Equals("true"))
                {
                    var pathzip = TBContext.GetTemplatePath() + @"\tmp\投标工程量清单";
                    if (Directory.Exists(pathzip))
                    {
                        Directory.Delete(pathzip, true);
                    }
                    TBContext.ZipFile.UnZipFile(path + "\\" + filepath, pathzip);
                    var theFolder = new DirectoryInfo(pathzip);
                    var NewFile = theFolder.GetFiles();
                    File.Copy(pathzip + "\\" + NewFile[0].Name, path + "\\" + filepath, true);
                }

                // GetTBZJ2 returns an empty string on any failure, including its own total-price
                // cross-check for XMType "3".
                valuenew = GetTBZJ2(path + "\\" + filepath, "Tbzj");
                // The comparison is numeric and runs only if the form value parses. A list value
                // that fails to parse counts as 0. An empty result against a form total of 1000
                // gives a difference of 1000 and a message.
                if (double.TryParse(valueTatal.ToString(), out sum))
                {
                    var doubleNew = 0.0;
                    double.TryParse(valuenew.ToString(), out doubleNew);
                    // Tolerance of 0.01: 1000.00 against 1000.005 differs by 0.005 and passes,
                    // while 1000.00 against 1000.02 differs by 0.02 and is reported.
                    if (Math.Abs(sum - doubleNew) >= 0.01)
                    {
                        Msg += checkResult("投标报价", "投标函", "清单", sum.ToString(),
                            doubleNew.ToString());
                    }
                }
            }

            // The guarantee block prepares the file again from scratch, because GetTBZJ2 deletes
            // the unpack folder on each call and may already have overwritten the tmp file.
            rows = KBYLB.Select("key='投标保证金'");
            object valueBZJ = 0;
            if (rows.Length == 0)
            {
                rows = KBYLB.Select("key='投标保证金'");
            }
            if (rows.Length == 0)
            {
                rows = KBYLB.Select("key='投标保证金（元）'");
            }
            if (rows.Length != 0)
            {
                valueBZJ = rows[0]["value"];
                var keyExt = rows[0]["keyExt"].ToString();
                #region 读取清单中保证金数据
                valuenew = 0;
                filepath = "";
                valueXmlNew = TBContext.ProjectFileInfo.GetFileByFileType("330", out filepath);
                if (valueXmlNew == null)
                {
                    // Returning here ends the method with true. Any message already collected for
                    // the total price is then never shown.
                    return true;
                }

                //文件的解压缩
                var path = TBContext.GetTemplatePath() + "\\tmp";

                if (File.Exists(path + "\\" + filepath))
                {
                    File.Delete(path + "\\" + filepath);
                }

                File.WriteAllBytes(path + "\\" + filepath, valueXmlNew);
                if (TBContext.ProjectFileInfo.GetProjectInforEx("IsZip").ToLower().Equals("true"))
                {
                    var pathzip = TBContext.GetTemplatePath() + @"\tmp\投标工程量清单";
                    if (Directory.Exists(pathzip))
                    {
                        Directory.Delete(pathzip, true);
                    }
                    TBContext.ZipFile.UnZipFile(path + "\\" + filepath, pathzip);
                    var theFolder = new DirectoryInfo(pathzip);
                    var NewFile = theFolder.GetFiles();
                    File.Copy(pathzip + "\\" + NewFile[0].Name, path + "\\" + filepath, true);
                }

                // Reads the "Bzj" attribute from the same node that held the total price.
                valuenew = GetTBZJ2(path + "\\" + filepath, "Bzj");
                #endregion

                sum = 0;
                if (double.TryParse(valueBZJ.ToString(), out sum))
                {
                    var doubleNew = 0.0;
                    double.TryParse(valuenew.ToString(), out doubleNew);

                    // Unlike the total price, an empty list value suppresses the report. A form
                    // guarantee of 5000 against an empty list value gives no message, even though
                    // it parses as 0.
                    if ((Math.Abs(sum - doubleNew) >= 0.01) && !string.IsNullOrEmpty(valuenew.ToString()))
                    {
                        Msg += checkResult("保证金", "投标函", "清单", sum.ToString(),
                            doubleNew.ToString());
                    }
                }
            }

            // Duration, project manager and quality follow the same preparation but compare as
            // text through CompareValue, not with a numeric tolerance.
            rows = KBYLB.Select("key='工期'");
            object valueGq = 0;
            if (rows.Length == 0)
            {
                rows = KBYLB.Select("key='工期'");
            }
            if (rows.Length != 0)
            {
                valueGq = rows[0]["value"];
                var keyExt = rows[0]["keyExt"].ToString();
                #region 读取清单中工期数据
                valuenew = 0;
                filepath = "";
                valueXmlNew = TBContext.ProjectFileInfo.GetFileByFileType("330", out filepath);
                if (valueXmlNew == null)
                {
                    return true;
                }

                //文件的解压缩
                var path = TBContext.GetTemplatePath() + "\\tmp";

                if (File.Exists(path + "\\" + filepath))
                {
                    File.Delete(path + "\\" + filepath);
                }

                File.WriteAllBytes(path + "\\" + filepath, valueXmlNew);
                if (TBContext.ProjectFileInfo.GetProjectInforEx("IsZip").ToLower().Equals("true"))
                {
                    var pathzip = TBContext.GetTemplatePath() + @"\tmp\投标工程量清单";
                    if (Directory.Exists(pathzip))
                    {
                        Directory.Delete(pathzip, true);
                    }
                    TBContext.ZipFile.UnZipFile(path + "\\" + filepath, pathzip);
                    var theFolder = new DirectoryInfo(pathzip);
                    var NewFile = theFolder.GetFiles();
                    File.Copy(pathzip + "\\" + NewFile[0].Name, path + "\\" + filepath, true);
                }

                valuenew = GetTBZJ2(path + "\\" + filepath, "Gq");
                #endregion
                // Both sides must be non-empty. A form duration with no "Gq" attribute in the list
                // is not reported.
                if ((!string.IsNullOrEmpty(valueGq.ToString())) && !string.IsNullOrEmpty(valuenew.ToString()))
                {
                    if (!CompareValue(valuenew.ToString(), valueGq.ToString()))
                    {
                        Msg += checkResult("工期", "投标函", "清单", valueGq.ToString(),
                        valuenew.ToString());
                    }
                }

            }

            rows = KBYLB.Select("key='项目经理'");
            object valueXiangMu = 0;
            if (rows.Length == 0)
            {
                rows = KBYLB.Select("key='项目经理'");
            }
            if (rows.Length != 0)
            {
                valueXiangMu = rows[0]["value"];
                var keyExt = rows[0]["keyExt"].ToString();
                #region 读取清单中项目经理数据
                valuenew = 0;
                filepath = "";
                valueXmlNew = TBContext.ProjectFileInfo.GetFileByFileType("330", out filepath);
                if (valueXmlNew == null)
                {
                    return true;
                }

                //文件的解压缩
                var path = TBContext.GetTemplatePath() + "\\tmp";

                if (File.Exists(path + "\\" + filepath))
                {
                    File.Delete(path + "\\" + filepath);
                }

                File.WriteAllBytes(path + "\\" + filepath, valueXmlNew);
                if (TBContext.ProjectFileInfo.GetProjectInforEx("IsZip").ToLower().Equals("true"))
                {
                    var pathzip = TBContext.GetTemplatePath() + @"\tmp\投标工程量清单";
                    if (Directory.Exists(pathzip))
                    {
                        Directory.Delete(pathzip, true);
                    }
                    TBContext.ZipFile.UnZipFile(path + "\\" + filepath, pathzip);
                    var theFolder = new DirectoryInfo(pathzip);
                    var NewFile = theFolder.GetFiles();
                    File.Copy(pathzip + "\\" + NewFile[0].Name, path + "\\" + filepath, true);
                }

                // "Xmjl" is the attribute read for the project manager; the check that follows
                // only runs if both sides have text.
                valuenew = GetTBZJ2(path + "\\" + filepath, "Xmjl");
                #endregion
                if ((!string.IsNullOrEmpty(valueXiangMu.ToString())) && !string.IsNullOrEmpty(valuenew.ToString()))
                {
                    if (!CompareValue(valuenew.ToString(), valueXiangMu.ToString()))
                    {
                        Msg += checkResult("项目经理", "投标函", "清单", valueXiangMu.ToString(),
                          valuenew.ToString());
                    }
                }
              
            }

            rows = KBYLB.Select("key='质量承诺'");
            object valueZhiliang = 0;
            if (rows.Length == 0)
            {
                rows = KBYLB.Select("key='质量承诺'");
            }
            if (rows.Length != 0)
            {
                valueZhiliang = rows[0]["value"];
                var keyExt = rows[0]["keyExt"].ToString();
                #region 读取清单中质量承诺数据
                valuenew = 0;
                filepath = "";
                valueXmlNew = TBContext.ProjectFileInfo.GetFileByFileType("330", out filepath);
                if (valueXmlNew == null)
                {
                    return true;
                }

                //文件的解压缩
                var path = TBContext.GetTemplatePath() + "\\tmp";

                if (File.Exists(path + "\\" + filepath))
                {
                    File.Delete(path + "\\" + filepath);
                }

                File.WriteAllBytes(path + "\\" + filepath, valueXmlNew);
                if (TBContext.ProjectFileInfo.GetProjectInforEx("IsZip").ToLower().Equals("true"))
                {
                    var pathzip = TBContext.GetTemplatePath() + @"\tmp\投标工程量清单";
                    if (Directory.Exists(pathzip))
                    {
                        Directory.Delete(pathzip, true);
                    }
                    TBContext.ZipFile.UnZipFile(path + "\\" + filepath, pathzip);
                    var theFolder = new DirectoryInfo(pathzip);
                    var NewFile = theFolder.GetFiles();
                    File.Copy(pathzip + "\\" + NewFile[0].Name, path + "\\" + filepath, true);
                }

                // "Zlcn" holds the quality commitment. Any early return above for a missing file
                // also discards messages from earlier blocks.
                valuenew = GetTBZJ2(path + "\\" + filepath, "Zlcn");
                #endregion
                if ((!string.IsNullOrEmpty(valueZhiliang.ToString())) && !string.IsNullOrEmpty(valuenew.ToString()))
                {
                    if (!CompareValue(valuenew.ToString(), valueZhiliang.ToString()))
                    {
                        Msg += checkResult("质量承诺", "投标函", "清单", valueZhiliang.ToString(),
                                   valuenew.ToString());
                    }
                }

            }
            // Only a non-empty message produces the dialog and a false result.
            if (Msg != "")
            {
                // One leading newline is removed so the dialog text does not begin with a blank
                // line.
                if (Msg.StartsWith("\n"))
                {
                    Msg = Msg.Substring("\n".Length);
                }
                // The MsgTips dialog is modal and owned by this form, so the false result reaches
                // the caller only after the user closes it.
                new MsgTips("GZ015", new Dictionary<string, string>
                {
                    {"Message", Msg},
                    {"_solutionTitle", "详细信息"}
                }).ShowDialog(this);
                return false;
            }
            return true;
        }


        /// <summary>
        /// 检查价格部分是否一致
        /// </summary>
        /// <returns></returns>
        public bool CompareTBBJ4()
        {
            //判断是不是html
            var tmpView = TBContext.ProjectFileInfo.ExecuteDataView(
                       "Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1", null);
            // Runs only when the first TBFileForm row with FileLX = 1 has DisplayType "22". No
            // such row, or any other type, returns true without checking.
            if (tmpView.Count == 0 || tmpView[0][2].ToString() != "22")
            {
                return true;
            }

            var Msg = "";
            WebBrowser webBrowser1 = null;
            var tmpHtmlValue = "";
            // Walks the DefaultView, so the view's current sort and row filter decide which rows
            // are compared.
            for (var i = 0; i < KBYLB.DefaultView.Count; i++)
            {
                var attr = KBYLB.DefaultView[i]["Attribute"].ToString();
                var attrbz = KBYLB.DefaultView[i]["AttributeBeiZhu"].ToString();
                var tmpValue = KBYLB.DefaultView[i]["value"].ToString();
                var tmpKey = KBYLB.DefaultView[i]["Key"].ToString();
                // Rows whose Attribute contains "EP" or "SYS_", in any letter case, are skipped.
                // An empty Attribute is not skipped.
                if ((!string.IsNullOrEmpty(attr)) && ((attr.ToUpper().Contains("EP") || attr.ToUpper().Contains("SYS_"))))
                {
                    continue;
                }
                // The browser is created once, on the first row that gets here. If GetFile returns
                // an empty path it stays null, and loading is tried again on the next row.
                if (webBrowser1 == null)
                {
                    var filePath = TBContext.ProjectFileInfo.GetFile(tmpView[0][0].ToString(),
                        tmpView[0][1].ToString(), true);
                    if (!string.IsNullOrEmpty(filePath))
                    {
                        TBContext.CopyTempCtyle();
                        webBrowser1 = new WebBrowser();
                        webBrowser1.Url = new Uri(filePath);
                        // Sleeps and pumps the message loop with DoEvents so the control can load
                        // on this UI thread. The loop ends only when ReadyState becomes Complete.
                        while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                        {
                            Thread.Sleep(100);
                            Application.DoEvents();
                        }
                    }
                }

                //比对属性
                if (webBrowser1 != null && webBrowser1.Document != null)
                {
                    // A key with no HTML attribute name is skipped entirely, so it is never
                    // compared or reported.
                    var getAttrStr = GetHtmlAttribute(tmpKey);
                    if (string.IsNullOrEmpty(getAttrStr))
                    {
                        continue;
                    }
                    tmpHtmlValue = ComFunction.GetHtmlValue(webBrowser1.Document, getAttrStr);
                }

               
                // tmpHtmlValue is declared outside the loop. When no browser document exists, it
                // still holds the value from an earlier row, or "" at first.
                if (!CompareValue(tmpHtmlValue, tmpValue))
                {
                    // The template code only changes the label naming where the differing value
                    // came from. The same comparison applies in every case.
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSZBWFBNEW" ||
                        TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJJL")
                    {
                        Msg += checkResult(tmpKey, "标书信息确认", "投标函", tmpValue, tmpHtmlValue);
                    }
                    else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHGCZCB")
                    {
                        Msg += checkResult(tmpKey, "标书信息确认", "投标函及投标函附录", tmpValue, tmpHtmlValue);
                    }
                    else
                    {
                        Msg += checkResult(tmpKey, "标书信息确认", "开标一览表", tmpValue, tmpHtmlValue);
                    }
                }
            }

            //报错信息显示
            if (!string.IsNullOrEmpty(Msg))
            {
                if (Msg.StartsWith("\n"))
                {
                    Msg = Msg.Substring("\n".Length);
                }
                // This check reports through MsgBox.ShowError, not the MsgTips dialog used by the
                // other two.
                MsgBox.ShowError(Msg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 检查价格部分是否一致
        /// </summary>
        /// <returns></returns>
        public bool CompareTBBJ5()
        {
            // Same total-price check as CompareTBBJ3 with the form labelled as the confirmation
            // box. For two template codes it also compares the bidder name.
            var Msg = "";
            object valuenew = 0;
            var filepath = "";
            byte[] valueXmlNew;
            double sum = 0;
            var rows = KBYLB.Select("key='投标总价'");
            object valueTatal = 0;
            if (rows.Length == 0)
            {
                rows = KBYLB.Select("key='投标报价'");
            }
            if (rows.Length == 0)
            {
                rows = KBYLB.Select("key='投标报价（元）'");
            }

            if (rows.Length != 0)
            {
                valueTatal = rows[0]["value"];
                var keyExt = rows[0]["keyExt"].ToString();

                valueXmlNew = TBContext.ProjectFileInfo.GetFileByFileType("330", out filepath);
                if (valueXmlNew == null)
                {
                    // A missing "330" file returns true before the bidder-name check is reached.
                    return true;
                }

                //文件的解压缩
                var path = TBContext.GetTemplatePath() + "\\tmp";

                if (File.Exists(path + "\\" + filepath))
                {
                    File.Delete(path + "\\" + filepath);
                }
               

                File.WriteAllBytes(path + "\\" + filepath, valueXmlNew);
                if (TBContext.ProjectFileInfo.GetProjectInforEx("IsZip").ToLower().Equals("true"))
                {
                    var pathzip = TBContext.GetTemplatePath() + @"\tmp\投标工程量清单";
                    if (Directory.Exists(pathzip))
                    {
                        Directory.Delete(pathzip, true);
                    }
                    TBContext.ZipFile.UnZipFile(path + "\\" + filepath, pathzip);
                    var theFolder = new DirectoryInfo(pathzip);
                    var NewFile = theFolder.GetFiles();
                    File.Copy(pathzip + "\\" + NewFile[0].Name, path + "\\" + filepath, true);
                }

                valuenew = GetTBZJ2(path + "\\" + filepath, "Tbzj");
                if (double.TryParse(valueTatal.ToString(), out sum))
                {
                    var doubleNew = 0.0;
                    double.TryParse(valuenew.ToString(), out doubleNew);
                    if (Math.Abs(sum - doubleNew) >= 0.01)
                    {
                        // Projects using HATDZZWFB or HANTJSWFB label the value 投标总价; all others
                        // label it 投标报价.
                        if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HATDZZWFB" ||
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HANTJSWFB")
                        {
                            Msg += checkResult("投标总价", "标书信息确认框", "清单",
                            sum.ToString(),
                            doubleNew.ToString());
                        }
                        else
                        {
                            Msg += checkResult("投标报价", "标书信息确认框", "清单",
                            sum.ToString(),
                            doubleNew.ToString());
                        }
                    }
                }
            }

            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HATDZZWFB" ||
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HANTJSWFB")
            {
                #region 读取清单中投标人名称数据
                 // The bidder name is looked up under 投标人名称 and then 投标单位, and only the first row
                 // is used.
                 rows = KBYLB.Select("key='投标人名称'");
                object valueTbr = 0;
                if (rows.Length == 0)
                {
                    rows = KBYLB.Select("key='投标单位'");
                }
                if (rows.Length != 0)
                {
                    valueTbr = rows[0]["value"];
                    var keyExt = rows[0]["keyExt"].ToString();
                    valuenew = 0;
                    filepath = "";
                    // The file is fetched and written again because the previous GetTBZJ2 call
                    // cleared the unpack folder.
                    valueXmlNew = TBContext.ProjectFileInfo.GetFileByFileType("330", out filepath);
                    if (valueXmlNew == null)
                    {
                        return true;
                    }

                    //文件的解压缩
                    var path = TBContext.GetTemplatePath() + "\\tmp";

                    if (File.Exists(path + "\\" + filepath))
                    {
                        File.Delete(path + "\\" + filepath);
                    }

                    File.WriteAllBytes(path + "\\" + filepath, valueXmlNew);
                    if (TBContext.ProjectFileInfo.GetProjectInforEx("IsZip").ToLower().Equals("true"))
                    {
                        var pathzip = TBContext.GetTemplatePath() + @"\tmp\投标工程量清单";
                        if (Directory.Exists(pathzip))
                        {
                            Directory.Delete(pathzip, true);
                        }
                        TBContext.ZipFile.UnZipFile(path + "\\" + filepath, pathzip);
                        var theFolder = new DirectoryInfo(pathzip);
                        var NewFile = theFolder.GetFiles();
                        File.Copy(pathzip + "\\" + NewFile[0].Name, path + "\\" + filepath, true);
                    }

                    // "Tbr" is read from the same node as the other attributes. For HANTJSWFB,
                    // GetTBZJ2 only loads the XML when XMType is "3".
                    valuenew = GetTBZJ2(path + "\\" + filepath, "Tbr");
                    // As with the text checks in CompareTBBJ3, an empty value on either side skips
                    // the comparison.
                    if (!string.IsNullOrEmpty(valueTbr.ToString()) && !string.IsNullOrEmpty(valuenew.ToString()))
                    {
                        if (!CompareValue(valuenew.ToString(), valueTbr.ToString()))
                        {
                            Msg += checkResult("投标人名称", "标书信息确认框", "清单", valueTbr.ToString(),
                           valuenew.ToString());
                        }
                    }
                    
                }
                #endregion

            }

            // Same single-dialog reporting as CompareTBBJ3, so a mismatch in either the price or
            // the name produces one false result.
            if (Msg != "")
            {
                if (Msg.StartsWith("\n"))
                {
                    Msg = Msg.Substring("\n".Length);
                }
                new MsgTips("GZ015", new Dictionary<string, string>
                {
                    {"Message", Msg},
                    {"_solutionTitle", "详细信息"}
                }).ShowDialog(this);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns one attribute of the list XML, named by LxType. The node path depends on XMType:
        /// "1" reads TouBiaoXx, "2" reads Qdhz, "3" reloads the file and reads TouBiaoXx, and any
        /// other type gives "". Every exception is logged and turned into "", so callers cannot
        /// tell a missing attribute from a failure.
        /// </summary>
        public string GetTBZJ2(string strFilePath, string LxType = "Tbzj" /*Tbzj 投标总价  Gq 工期  Bzj 保证金 */)
        {
            try
            {
                var doc = new XmlDocument();
                string unzipPath = TBContext.GetTemplatePath() + @"\tmp\投标工程量清单";
                // The unpack folder is cleared first so only this call's extraction can be found
                // in it.
                if (Directory.Exists(unzipPath))
                {
                    Directory.Delete(unzipPath, true);
                }
                // For ZJSSLSGWFB and HANTJSWFB nothing is loaded here. The document stays empty,
                // so XMType "1" or "2" finds no node and returns "", and only the XMType "3"
                // branch loads the file.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "ZJSSLSGWFB"
                    && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "HANTJSWFB")
                {
                    // 打开文件并读取文件的前两个字节
                    FileStream fs = File.OpenRead(strFilePath);
                    // Only the first two bytes are read to decide whether the file is still an
                    // archive.
                    byte[] file = new byte[2];
                    fs.Read(file, 0, 2);
                    fs.Close();

                    // 检查文件格式
                    if (file[0] == 0x50 && file[1] == 0x4B)
                    {
                        // When both bytes match the pair tested above, the file is unpacked and
                        // its first entry replaces strFilePath, so the same path then loads as
                        // XML. If a caller already unpacked it, the bytes differ and the file is
                        // loaded directly.
                        TBContext.ZipFile.UnZipFile(strFilePath, unzipPath); //解压到指定目标文件中
                        var theFolder = new DirectoryInfo(unzipPath);
                        var NewFile = theFolder.GetFiles();
                        File.Copy(unzipPath + "\\" + NewFile[0].Name, strFilePath, true);
                    }
                    // Content that is not XML makes Load throw, and the catch below turns that
                    // into "".
                    doc.Load(strFilePath);
                }
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    // A missing node or attribute yields "", which numeric callers parse as 0.
                    var node = doc.SelectSingleNode("/JingJiBiao/TouBiaoXx");
                    if (node == null)
                    {
                        return "";
                    }
                    else
                    {
                        if (node.Attributes[LxType] == null)
                        {
                            return "";
                        }

                        return node.Attributes[LxType].Value;
                    }
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                {
                    var node = doc.SelectSingleNode("/JingJiBiao/Qdhz");
                    if (node == null)
                    {
                        return "";
                    }
                    else
                    {
                        if (node.Attributes[LxType] == null)
                        {
                            return "";
                        }
                        return node.Attributes[LxType].Value;
                    }
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    var byta = File.ReadAllBytes(strFilePath);

                    string tmpXml = "";
                    tmpXml = strFilePath;
                    // XMType "3" loads the file here regardless of template code. For the two
                    // codes skipped above, this is the only load.
                    doc.Load(tmpXml);
                    string valuetmp = "";
                    var node = doc.SelectSingleNode("/JingJiBiao/TouBiaoXx");
                    if (node == null)
                    {
                        return "";
                    }
                    if (node.Attributes[LxType] == null)
                    {
                        return "";
                    }
                    valuetmp = node.Attributes[LxType].Value;

                    // The cross-check applies only when reading the total price.
                    if (LxType == "Tbzj")
                    {
                        // For the total price, every child whose Mc contains 工程造价 must have a Je
                        // equal, by CompareValue, to the Tbzj value. For ZJSSLSGWFB the children
                        // of TouBiaoXx are scanned instead of Gcxmzjb.
                        var Gcxmzjb = doc.SelectSingleNode("/JingJiBiao/Gcxx/Gcxmzjb");
                        if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJSSLSGWFB")
                        {
                            Gcxmzjb = doc.SelectSingleNode("/JingJiBiao/TouBiaoXx");
                        }
                        // A missing node, or a child that is not an element, throws here, and the
                        // catch turns that into "".
                        foreach (XmlNode item in Gcxmzjb.ChildNodes)
                        {
                            if (((XmlElement)item).GetAttribute("Mc").Contains("工程造价"))
                            {
                                var itemValue = ((XmlElement)item).GetAttribute("Je");
                                if (!CompareValue(itemValue, valuetmp))
                                {
                                    // This message only reaches the log. The caller receives "",
                                    // and CompareTBBJ3 then compares its form total against 0.
                                    throw new Exception("投标信息中的Tbzj和工程项目中的工程造价不一致，请确认清单无误再导入！");
                                }
                            }

                        }

                    }

                    return valuetmp;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                // Logs the failure with its exception, so the cause stays visible even though the
                // caller only gets an empty string.
                Golobal.Log.Error("报价读取失败", ex);
                return "";
            }
        }
        /// <summary>
        /// Passes the bytes and the template path to a new Decode instance and returns its string
        /// result unchanged.
        /// </summary>
        public string FileDecode(byte[] oldfs)
        {
            var Decoder = Decode.CreateInstance();
            return Decoder.FileDecode(oldfs, TBContext.GetTemplatePath());
        }

        /// <summary>
        /// Maps a form key to an Ept_ attribute name, and several keys share one. For example,
        /// 项目经理, 项目负责人 and 项目总监 all give Ept_Xmjl. The dictionary is rebuilt on each call, and its
        /// keys must stay distinct because Add throws on a duplicate.
        /// </summary>
        protected string GetNTHtmlAttribute(string keyname)
        {
            var resultDict = new Dictionary<string, string>();
            resultDict.Add("投标报价", "Ept_Tbzj");
            resultDict.Add("投标总价", "Ept_Tbzj");
            resultDict.Add("投标总价/费率报价", "Ept_Tbzj");
            resultDict.Add("工期", "Ept_Gq");
            resultDict.Add("投标保证金", "Ept_Bzj");
            resultDict.Add("质量目标", "Ept_Zlcn");
            resultDict.Add("项目经理", "Ept_Xmjl");
            resultDict.Add("项目负责人", "Ept_Xmjl");
            resultDict.Add("项目总监", "Ept_Xmjl");
            // Only an exact key match returns a name. Any other key, including null or empty,
            // falls through to "".
            foreach (var item in resultDict)
            {
                if (item.Key == keyname)
                {
                    return item.Value;
                }
            }
            return "";
        }
    }

}
