/*
 * Checks that the values entered on the bid-info confirmation page match the values in the
 * generated bid documents. The entered values are the KBYLB rows with Key, value and keyExt
 * columns. They are compared with the bid letter HTML (loaded into an offscreen WebBrowser), with
 * the bill-of-quantities XML (stored as file type "330"), and with the managers chosen in
 * QyPMList. Each Compare method adds one line per mismatch to a message string. If the message is
 * not empty it is shown in a dialog and the method returns false; true means either the values
 * match or the check was skipped. getDate reads key/value pairs from the HTML for
 * CompareTBBJ_CaldeMex, GetQDHashTable and GetQDAttributeValue locate values in the XML for
 * CompareTBBJ_CaldeMex2, and fillempty pads CompareTBBJ2's message. Nearly every branch is chosen
 * by the current project's UseZBTempCode, XMType or DQInfo on TBContext.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TorveRex.UI;
using NorvoBex;
using AlvorioWinLib.Common;
using System.Collections.Generic;
using System.Data;
using Alvorio.Minonor.Api;
using System.Threading;
using System.Xml;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.江苏.DQV5;
using TorveRex.UI.GenBiaoShu;
using Golobal = TorveRex.Bizlogic.Golobal;

namespace TorveRex.Bizlogic.lorvenia
{
	/// <summary>
	///    江苏省电子标书—标书信息确认页各类公共方法
	/// </summary>
	public partial class BiaoShuInfoConfirm : TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
	{


			/// <summary>
			///  苏州 标书信息唱标项和开标一览表的信息确认
			/// </summary>
			/// <returns>True表示一致</returns>
			protected bool CompareTBBJ_CaldeMex()
			{
				// sMsg only collects mismatches from the TCJLHSGGZY branch; the general branch
				// below collects them in msg.
				string sMsg = "";
                bool QDNewFlag = IsQDNew();
                // Skips the whole check and reports success when IsNeedBSCheck says so, unless the
                // template is one of those listed. For example, UseZBTempCode "SZGCHS" still falls
                // through to the checks even when isBSCheck() is true.
                if (new UI.RaldaRio.IsNeedBSCheck(TBContext).isBSCheck() == true && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "WJFWSZFB2" && TBContext.ProjectFileInfo.CurrentProject.AreaName != "DQShengZe" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "TCJLHSGGZY" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZGCHS" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "TCZFCGHW" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "TCJLHSGGZYNEW")
                {
					return true;
				}

                // Both TCJLHSGGZY templates compare every KBYLB row against the bid letter HTML
                // and return from this branch, so they never reach the manager and price checks
                // further down.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TCJLHSGGZY" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TCJLHSGGZYNEW")
                {
                    // The browser is created once, on the first row that needs it, and the same
                    // loaded document is reused for every later row.
                    System.Windows.Forms.WebBrowser webBrowser1 = null;
                    string biaoshuvalue = "";
                    string XMvalue = "";
                    string htmlAtrriText = "";
                    foreach (DataRowView dv in KBYLB.DefaultView)
                    {
                        XMvalue = dv["value"].ToString();
                        string key = dv["Key"].ToString();

                        if (webBrowser1 == null)
                        {
                            // Prefers the TBFileForm entry with FileLX = 1 and falls back to any
                            // form whose name contains 投标函. Column 2 is DisplayType.
                            DataView GeneraFileView = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1", null);
                            if (GeneraFileView.Count == 0)
                            {
                                GeneraFileView = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'", null);
                            }
                            // With no form found, or a form whose DisplayType is "25", there is
                            // nothing to read, so the check counts as passed.
                            if (GeneraFileView.Count == 0 || GeneraFileView[0][2].ToString() == "25")
                            {
                                return true;
                            }
                            // If GetFile returns an empty path the browser stays null and no HTML
                            // value is read for any row.
                            string tbhfilepath = TBContext.ProjectFileInfo.GetFile(GeneraFileView[0][0].ToString(), GeneraFileView[0][1].ToString(), true);
                            if (!string.IsNullOrEmpty(tbhfilepath))
                            {
                                // CopyTempCtyle is called before the page is loaded, as in every
                                // other place in this class that opens the bid letter.
                                TBContext.CopyTempCtyle();
                                webBrowser1 = new System.Windows.Forms.WebBrowser();
                                webBrowser1.Url = new Uri(tbhfilepath);
                                // Blocks the UI thread in 100 ms steps and pumps messages with
                                // DoEvents until loading is Complete. There is no timeout, so it
                                // waits as long as loading takes.
                                while (webBrowser1.ReadyState != System.Windows.Forms.WebBrowserReadyState.Complete)
                                {
                                    Thread.Sleep(100);
                                    Application.DoEvents();
                                }
                            }

                        }

                        if (webBrowser1 != null && webBrowser1.Document != null)
                        {
                            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TCJLHSGGZY" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TCJLHSGGZYNEW")
                            {
                                // Maps each confirmation key to the id that
                                // ComFunction.GetHtmlValue reads. 投标保证金 and any unlisted key map
                                // to "", which makes the bid-letter value "".
                                if (key == "投标人名称")
                                {
                                    htmlAtrriText = "sys_TBDW";
                                }
                                else if (key == "投标总价")
                                {
                                    htmlAtrriText = "Ept_Tbzj";
                                }
                                else if (key == "投标保证金")
                                {
                                    htmlAtrriText = "";
                                }
                                else if (key == "工期")
                                {
                                    htmlAtrriText = "Ept_工期";
                                }
                                else if (key == "项目总监")
                                {
                                    htmlAtrriText = "ZJ";
                                }
                                else if (key == "质量承诺")
                                {
                                    htmlAtrriText = "JLCN";
                                }
                                else { htmlAtrriText = ""; }
                            }
                            if (htmlAtrriText != "")
                            {
                                biaoshuvalue = ComFunction.GetHtmlValue(webBrowser1.Document, htmlAtrriText);
                            }
                            else
                                biaoshuvalue = "";
                        }

                        // The deposit keys are never reported. For example, 工期 entered as "360"
                        // while the letter shows "365" adds three lines to sMsg; equal strings add
                        // nothing.
                        if (biaoshuvalue != XMvalue && key != "投标保证金" && key != "投标保证金缴纳方式")
                        {
                            sMsg = sMsg + key + "与投标函中的不一致\r\n";
                            sMsg = sMsg + "标书信息确认：" + XMvalue + "\r\n";
                            sMsg = sMsg + "投标函：" + biaoshuvalue + "\r\n";
                        }
                    }
                    if (!string.IsNullOrEmpty(sMsg))
                    {
                        sMsg = sMsg + "\r\n请修改后重新生成！";
                        // MsgTips is given the code "GZ015" plus a dictionary with the message
                        // text and a title. It is shown modally with this form as owner before
                        // returning false.
                        MsgTips msgTips = new MsgTips("GZ015", new Dictionary<string, string>() { { "Message", sMsg}, { "_solutionTitle", "详细信息" } });

                        msgTips.ShowDialog(this);


                        return false;
                    }
                    return true;
                }

                TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,DisplayType From TBFileForm Where FileLX = 1", null);

                // view holds the key/value pairs that getDate read from the bid letter; the
                // RowFilter assignments below narrow it one key at a time.
                DataView view = this.getDate(QDNewFlag);

                string msg = "";

                // For these three template codes the per-row loop is skipped entirely, so msg
                // stays empty and the method returns true.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZGCHS" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "TCZFCGHW" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZZFCGTYFB")
                {

                    for (int i = 0; i < KBYLB.Rows.Count; i++)
                    {
                        // The first empty value stops the check with an information box and
                        // returns false. Mismatches found in earlier rows are dropped without
                        // being shown.
                        if (string.IsNullOrEmpty(KBYLB.Rows[i]["Value"].ToString()))
                        {
                            AlvorioWinLib.Common.MsgBox.ShowInformation("还有未填项:" + KBYLB.Rows[i]["Key"].ToString() + ",请先填写完毕！");
                            return false;
                        }
                        if (KBYLB.Rows[i]["Key"].ToString() == "项目经理")
                        {

                            view.RowFilter = " key='项目经理'";

                            // view[0] assumes the filtered view has a 项目经理 row. When QDNewFlag is
                            // set the name comparison is skipped, and the wording names the
                            // document where each template keeps the manager (template codes
                            // compared case-insensitively).
                            if (!QDNewFlag && KBYLB.Rows[i]["value"].ToString().Trim() != view[0]["value"].ToString().Trim())
                            {
                                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "SZSGWFB".ToLower() || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "SZSGZB".ToLower())
                                {
                                    msg = msg + "\n主要施工人员表中项目经理与清单中不一致";
                                }
                                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "WJFWSZFB2".ToLower())
                                {
                                    msg = msg + "\n工程项目施工管理委托书中项目经理与清单中不一致";
                                }
                                else
                                {
                                    msg = msg + "\n投标函中项目经理与清单中不一致";
                                }

                            }

                            // DQInfo is compared case-insensitively. Only Caldemex projects, outside
                            // the two excluded templates, also check the managers chosen in
                            // QyPMList.
                            if (TBContext.DQInfo.ToUpper() == "RALDARIO" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZYSZBWJ" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZFWSZFB(JSGC)")
                            {
                                // seachFileName only labels the source document in the message.
                                // Two templates take the name from the confirmation page instead
                                // of the bid letter.
                                string seachFileName = "投标函";
                                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZSGHSDZZBFB(WFB)" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZSGZGYSWJFB(WFB)")
                                {
                                    seachFileName = "标书信息确认";
                                }

                                string XMJLView = "";
                                // Reads the names of the managers ticked in QyPMList (IsNode=0,
                                // IsChoose=true).
                                DataView dv1 = TBContext.ProjectFileInfo.ExecuteDataView("select Pmname from QyPMList where IsNode=0 and IsChoose=true", null);
                                List<string> PMLIst = new List<string>();
                                // With more than three chosen names, ComparePmNameEx produces the
                                // message. With three or fewer, every ordering of the names from
                                // GetPermutation is passed to ComparePmName, whose true result is
                                // treated as a mismatch.
                                if (dv1.Count > 3)
                                {
                                    msg = msg + ComparePmNameEx(dv1, KBYLB.Rows[i]["value"].ToString().Trim(), seachFileName);
                                }
                                else
                                {
                                    foreach (DataRowView drv in dv1)
                                    {
                                        PMLIst.Add(drv["Pmname"].ToString().Trim());
                                        // XMJLView joins the trimmed names with no separator. It
                                        // serves as the "nothing chosen" test and as the list
                                        // shown in the message.
                                        XMJLView += drv["Pmname"].ToString().Trim();
                                    }
                                    List<string[]> PMNameList1 = PermutationAndCombination<string>.GetPermutation(PMLIst.ToArray(), 0, PMLIst.Count - 1);

                                    bool flag1 = ComparePmName(PMNameList1, KBYLB.Rows[i]["value"].ToString().Trim());
                                    // An empty join means no manager was ticked. The mismatch
                                    // message below can be added as well when flag1 is true.
                                    if (dv1 != null && string.IsNullOrEmpty(XMJLView.ToString().Trim()))
                                    {
                                        msg = msg + "\n您还未挑选项目经理(总监)!";
                                    }
                                    if (flag1)
                                    {
                                        msg = msg + "\n您挑选的项目经理与" + seachFileName + "中填写不一致\r\n";
                                        msg = msg + seachFileName + "：" + KBYLB.Rows[i]["value"].ToString() + "\r\n挑选项：" + XMJLView;
                                        Golobal.Log.Info("唱标项：" + KBYLB.Rows[i]["value"].ToString() + "挑选项：" + XMJLView);
                                    }
                                }
                            }
                        }
                        else if (KBYLB.Rows[i]["Key"].ToString() == "投标总价" || KBYLB.Rows[i]["Key"].ToString() == "投标报价")
                        {
                            try
                            {
                                // Convert.ToDecimal only validates that the value is numeric; the
                                // comparison itself is between strings. For example, "100.0"
                                // against "100.00" counts as a mismatch. Any exception in this
                                // block, including a missing 投标总价 row in view, is reported as "not
                                // numeric" and returns false.
                                decimal J = Convert.ToDecimal(KBYLB.Rows[i]["value"].ToString());

                                view.RowFilter = " key='投标总价'";
                                if ( view != null &&  KBYLB.Rows[i]["value"].ToString() != view[0]["value"].ToString())
                                {
                                    msg = msg + "\n投标函中投标总价与清单中不一致\r\n";
                                    msg = msg + "投标函中投标总价为：" + KBYLB.Rows[i]["value"].ToString() + KBYLB.Rows[i]["keyExt"].ToString() + "   清单中投标总价为：" + view[0]["value"].ToString() + KBYLB.Rows[i]["keyExt"].ToString() + "\r\n";
                                }
                            }
                            catch
                            {
                                AlvorioWinLib.Common.MsgBox.ShowInformation(KBYLB.Rows[i]["value"].ToString() + "不是数字类型,请返回修改！");
                                return false;
                            }
                        }


                        // This is a separate if rather than an else-if, so 单位名称 rows are tested on
                        // their own. Only three templates compare the unit name.
                        if (KBYLB.Rows[i]["Key"].ToString() == "单位名称")
                        {
                            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZSLSGZBWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZSLFWZBWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZGDJTYSZBFBWFB")
                            {
                                try
                                {
                                    view.RowFilter = " key='单位名称'";
                                    if (view != null && KBYLB.Rows[i]["value"].ToString() != view[0]["value"].ToString())
                                    {
                                        msg = msg + "\n投标函中投标单位名称与清单中不一致";
                                        msg = msg + "\n投标函中投标单位名称为： " + KBYLB.Rows[i]["value"].ToString() + "  清单中单位名称为：" + view[0]["value"].ToString();
                                    }
                                }
                                catch
                                {
                                    msg = msg + "\n投标函中投标单位名称与清单中不一致";
                                }
                            }
                        }
                    }
                }
                // All mismatches gathered for every row are shown together in a single dialog.
                if (!string.IsNullOrEmpty(msg))
                {
                    msg = msg + "\r\n请修改后重新生成！";
                    MsgTips msgTips = new MsgTips("GZ015", new Dictionary<string, string>() { { "Message", msg }, { "_solutionTitle", "详细信息" } });

                    msgTips.ShowDialog(this);


                    return false;
                }

                return true;
            }

            /// <summary>
            /// 苏州 标书信息唱标项和开标一览表的信息确认
            /// </summary>
            /// <returns>True表示一致</returns>
            protected bool CompareTBBJ_CaldeMex2()
            {
                //判断唱标项的信息一致
                System.Windows.Forms.WebBrowser webBrowser1 = null;
                // The list XML is written to disk and loaded only once, when the first row that
                // needs it is reached.
                XmlDocument qdxmldoc = null;

                string htmlvalue = "";
                string msg = "";
                // hash_table maps a confirmation key to its XML node path and attribute name. Keys
                // missing from it are never compared against the list.
                Dictionary<string, string[]> hash_table = GetQDHashTable();

                foreach (System.Data.DataRowView dv in KBYLB.DefaultView)
                {
                    string sAttribute = dv["Attribute"].ToString();
                    string sAttributeBeiZhu = dv["AttributeBeiZhu"].ToString();

                    string xmvalue = dv["value"].ToString();
                    string XMKey = dv["Key"].ToString();
                    string keyext = dv["keyExt"].ToString();
                    // Rows go to the list comparison after the continue below when any of these
                    // holds: the Attribute contains "EP" or "SYS_" (uppercase comparison), or the
                    // template is JSFJHSCS001 or CSSLSGFB(Java). For example, "Ept_Tbzj" becomes
                    // "EPT_TBZJ", which contains "EP". Every other row is compared with the bid
                    // letter HTML.
                    if ((!String.IsNullOrEmpty(sAttribute) && sAttribute.ToUpper().Contains("EP")) ||
                        sAttribute.ToUpper().Contains("SYS_") || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JSFJHSCS001" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CSSLSGFB(Java)")
                    {

                    }
                    else
                    {
                        if (webBrowser1 == null)
                        {
                            DataView GeneraFileView = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1", null);
                            if (GeneraFileView.Count == 0)
                            {
                                GeneraFileView = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'", null);
                            }
                            // For TCZFCGHW the lookup is replaced by the 《开标一览表》 form, and the
                            // messages name that table.
                            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TCZFCGHW")
                            {
                                GeneraFileView = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%《开标一览表》%'", null);
                            }
                            // With no document found, an information box is shown, DialogResult is
                            // set to Cancel and the method returns true without showing any
                            // mismatch.
                            if (GeneraFileView.Count == 0 || GeneraFileView[0][2].ToString() == "25")
                            {
                                AlvorioWinLib.Common.MsgBox.ShowInformation("未找到投标函!");
                                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                                return true;
                            }
                            string tbhfilepath = TBContext.ProjectFileInfo.GetFile(GeneraFileView[0][0].ToString(), GeneraFileView[0][1].ToString(), true);
                            if (!string.IsNullOrEmpty(tbhfilepath))
                            {
                                TBContext.CopyTempCtyle();
                                webBrowser1 = new System.Windows.Forms.WebBrowser();
                                webBrowser1.Url = new System.Uri(tbhfilepath);
                                while (webBrowser1.ReadyState != System.Windows.Forms.WebBrowserReadyState.Complete)
                                {
                                    Thread.Sleep(100);
                                    Application.DoEvents();
                                }
                            }

                        }
                        if (webBrowser1 != null && webBrowser1.Document != null)
                        {
                            // GetHtmlAttribute gives the element id for the key. An empty id skips
                            // the row, so keys without a mapped element are never compared.
                            string htmlAtrribute = GetHtmlAttribute(XMKey);
                            if (string.IsNullOrEmpty(htmlAtrribute))
                            {
                                continue;
                            }
                            htmlvalue = ComFunction.GetHtmlValue(webBrowser1.Document, htmlAtrribute);
                        }
                        // htmlvalue is a single variable shared by all rows. A mismatch adds a
                        // heading line and the bid-letter value; for TCZFCGHW it also shows both
                        // values with the unit from keyExt.
                        if (htmlvalue != xmvalue)
                        {
                            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TCZFCGHW")
                            {
                                msg = msg + XMKey + "不一致\r\n";
                                msg = msg + "标书信息确认中：" + XMKey + " 为 " + xmvalue + keyext + "  《开标一览表》中：" + XMKey + "为：" + htmlvalue + keyext + "\r\n";
                                continue;
                            }

                            msg = msg + XMKey + "与投标函中的不一致\r\n";
                            msg = msg + "投标函中" + XMKey + "为：" + htmlvalue + "\r\n";
                        }
                        continue;
                    }
                    //清单
                    if ((!String.IsNullOrEmpty(sAttribute) && sAttribute.ToUpper().Contains("EP")) ||
                        sAttribute.ToUpper().Contains("SYS_") || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JSFJHSCS001")
                    {
                        if (qdxmldoc == null)
                        {
                            // For XMType "3", GetProjectInforEx is called with "新版水利清单" before the
                            // list file is read; its result is not used in this branch.
                            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                            {
                                //新版水利清单
                                TBContext.ProjectFileInfo.GetProjectInforEx("新版水利清单");
                            }
                            string qdname = "";
                            // With no file of type "330", DialogResult is set to OK and the method
                            // returns true. Any mismatches already collected in msg are not shown.
                            byte[] qddatafile = TBContext.ProjectFileInfo.GetFileByFileType("330", out qdname, 0);
                            if (qddatafile == null)
                            {
                                DialogResult = System.Windows.Forms.DialogResult.OK;
                                return true;
                            }
                            string pathok = TBContext.TemplateTmpPath;
                            // The list is written under TemplateTmpPath, replacing any file with
                            // the same name, and then loaded from that path.
                            if (System.IO.File.Exists(pathok + "\\" + qdname))
                            {
                                System.IO.File.Delete(pathok + "\\" + qdname);
                            }
                            System.IO.File.WriteAllBytes(pathok + "\\" + qdname, qddatafile);
                            qdxmldoc = new XmlDocument();
                            qdxmldoc.Load(pathok + "\\" + qdname);
                        }
                        // Unlike the uppercase test above, this test is case-sensitive. For
                        // example, an attribute "SYS_X" reaches the list comparison, but "sys_x"
                        // does not.
                        if (!sAttribute.Contains("sys_"))
                        {
                            if (hash_table.ContainsKey(XMKey))
                            {
                                // The XML value is compared as a string against the entered value,
                                // and the message shows both with the unit suffix.
                                htmlvalue = GetQDAttributeValue(XMKey, qdxmldoc, hash_table[XMKey]);

                                if (htmlvalue != xmvalue)
                                {
                                    msg = msg + XMKey + "与清单中的不一致\r\n";
                                    msg = msg + "投标函中" + XMKey + "为：" + xmvalue + keyext + "   清单中" + XMKey + "为：" + htmlvalue + keyext + "\r\n";
                                }
                            }
                        }
                    }
                    else if(TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CSSLSGFB(Java)")
                    {
                        
                        string qdname1 = "";
                        string isQd = "";
                        // For CSSLSGFB(Java) the list is only checked when XMType is "3" and
                        // GetProjectInforEx returns a non-empty value; otherwise the row is passed
                        // over.
                        if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                        {
                            //新版水利清单,如果没找到清单文件，则不进行检查
                            isQd = TBContext.ProjectFileInfo.GetProjectInforEx("新版水利清单");
                        }
                        if (!string.IsNullOrEmpty(isQd))
                        {
                            if (qdxmldoc == null)
                            {
                                byte[] qddatafile = TBContext.ProjectFileInfo.GetFileByFileType("330", out qdname1, 0);
                                if (qddatafile == null)
                                {
                                    DialogResult = System.Windows.Forms.DialogResult.OK;
                                    return true;
                                }
                                string pathok = TBContext.TemplateTmpPath;
                                if (System.IO.File.Exists(pathok + "\\" + qdname1))
                                {
                                    System.IO.File.Delete(pathok + "\\" + qdname1);
                                }
                                System.IO.File.WriteAllBytes(pathok + "\\" + qdname1, qddatafile);
                                qdxmldoc = new XmlDocument();
                                qdxmldoc.Load(pathok + "\\" + qdname1);
                            }
                            if (!sAttribute.Contains("sys_"))
                            {
                                if (hash_table.ContainsKey(XMKey))
                                {
                                    htmlvalue = GetQDAttributeValue(XMKey, qdxmldoc, hash_table[XMKey]);

                                    if (htmlvalue != xmvalue)
                                    {
                                        msg = msg + XMKey + "与清单中的不一致\r\n";
                                        msg = msg + "投标函中" + XMKey + "为：" + xmvalue + keyext + "   清单中" + XMKey + "为：" + htmlvalue + keyext + "\r\n";
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        msg = "";
                    }
                }
                // This dialog shows mismatches from both the HTML comparison and the list
                // comparison.
                if (!string.IsNullOrEmpty(msg))
                {
                    msg = msg + "请修改后重新生成！";
                    MsgTips msgTips = new MsgTips("GZ015", new Dictionary<string, string>() { { "Message",msg }, { "_solutionTitle", "详细信息" } });

                    msgTips.ShowDialog(this);


                    return false;
                }
                return true;
            }

            /// <summary>
            /// 返回需要比对的清单数据源
            /// </summary>
            /// <returns>返回字典,值为清单中的节点路径和属性名</returns>
            protected Dictionary<string, string[]> GetQDHashTable()
            {
                // Each value holds two parts: an XPath evaluated from the document (so JingJiBiao
                // must be the root element) and an attribute name. Template codes are tested first
                // and return early; then XMType and BiaoDuanType choose the set. Any other
                // combination returns an empty dictionary, so no list comparison happens.
                Dictionary<string, string[]> qdhash_table = new Dictionary<string, string[]>();
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JSFJHSCS001" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZGCHS")
                {
                    qdhash_table.Add("单位名称", new string[] { "JingJiBiao/TouBiaoXx", "Tbr" });
                    qdhash_table.Add("投标总价", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" });
                    return qdhash_table;
                }
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CSSLSGFB(Java)")
                {
                    qdhash_table.Add("投标人名称", new string[] { "JingJiBiao/TouBiaoXx", "Tbr" });
                    qdhash_table.Add("投标报价", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" });
                    return qdhash_table;
                }

                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WJGGZYSLZBWFB")
                {
                    qdhash_table.Add("投标总价", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" });
                    return qdhash_table;
                }
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1" && TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
                {
                    qdhash_table.Add("投标总价", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" });
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2" && TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
                {
                    // For XMType "2" the attributes are read directly from the JingJiBiao root
                    // rather than its TouBiaoXx child.
                    qdhash_table.Add("投标总价", new string[] { "JingJiBiao", "Tbzj" });
                    qdhash_table.Add("工期", new string[] { "JingJiBiao", "Gq" });
                    qdhash_table.Add("项目经理", new string[] { "JingJiBiao", "Xmjl" });
                    qdhash_table.Add("投标保证金", new string[] { "JingJiBiao", "Tbbzj" });
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3" && TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
                {
                    qdhash_table.Add("投标总价", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" });
                    qdhash_table.Add("工期", new string[] { "JingJiBiao/TouBiaoXx", "Gq" });
                    qdhash_table.Add("项目经理", new string[] { "JingJiBiao/TouBiaoXx", "Xmjl" });
                    qdhash_table.Add("质量承诺", new string[] { "JingJiBiao/TouBiaoXx", "Zlcn" });
                    qdhash_table.Add("投标保证金", new string[] { "JingJiBiao/TouBiaoXx", "Bzj" });
                }
                return qdhash_table;
            }

            /// <summary>
            /// 从清单文件中获取唱标项的值
            /// </summary>
            /// <param name="keyname">唱标项名称</param>
            /// <param name="xmldoc">清单文件对象</param>
            /// <param name="QdConfig">节点路径和属性名</param>
            /// <returns>文本值</returns>
            protected string GetQDAttributeValue(string keyname, System.Xml.XmlDocument xmldoc, string[] QdConfig)
            {

                // For example, {"JingJiBiao/TouBiaoXx", "Tbzj"} returns the Tbzj attribute of
                // TouBiaoXx. An empty attribute name returns the node's inner text instead, and an
                // absent attribute returns "".
                XmlNode node = xmldoc.SelectSingleNode(QdConfig[0]);
                if (string.IsNullOrEmpty(QdConfig[1]))
                {
                    return node.InnerText;
                }

                if (node.Attributes[QdConfig[1]] != null)
                {
                    return node.Attributes[QdConfig[1]].Value;
                }
                else
                {
                    return "";
                }
            }


	    /// <summary>
	    /// Compares the bid price from the confirmation page with the total that
	    /// BiaoShuManage.GetTBZJ reads from the list file. A difference of less than 0.01 passes.
	    /// </summary>
	    public bool CompareTBBJ2()
        {
            // Tries three key names in turn and takes the first match. With none found, TbZJ stays
            // 0 and unit stays "".
            DataRow[] dr = KBYLB.Select("key='投标总价'");
            object TbZJ = 0;
            string unit = "";
            if (dr.Length == 0)
            {
                dr = KBYLB.Select("key='投标报价'");
            }
            if (dr.Length == 0)
            {
                dr = KBYLB.Select("key='投标报价（元）'");
            }
            if (dr.Length != 0)
            {
                TbZJ = dr[0]["value"];
                unit = dr[0]["keyExt"].ToString();
            }
            object QdTBZJ = 0;
            string xmmc = "";
            // Without a list file there is nothing to compare, so the check passes.
            byte[] buffer = TBContext.ProjectFileInfo.GetFileByFileType("330", out xmmc, 0);
            if (buffer == null)
            {
                return true;
            }
            // The list file is written under GetTemplatePath()\tmp, replacing any earlier copy,
            // because GetTBZJ reads it from a path.
            string templatepath = TBContext.GetTemplatePath() + "\\tmp";
            if (System.IO.File.Exists(templatepath + "\\" + xmmc))
            {
                System.IO.File.Delete(templatepath + "\\" + xmmc);
            }
            System.IO.File.WriteAllBytes(templatepath + "\\" + xmmc, buffer);
            QdTBZJ = TBContext.BiaoShuManage.GetTBZJ(templatepath + "\\" + xmmc);
            double lTBZJ = 0.0f;
            // A bid price that does not parse skips the check and returns true. A list total that
            // does not parse is compared as 0.
            if (!double.TryParse(TbZJ.ToString(), out lTBZJ))
            {
                return true;
            }
            double lQDTBZJ = 0d;
            double.TryParse(QdTBZJ.ToString(), out lQDTBZJ);
            // For example, 100.004 against 100.00 differs by 0.004 and passes, while 100.02
            // against 100.00 is reported.
            if (Math.Abs(lTBZJ - lQDTBZJ) < 0.01)
                return true;
            // Pads the shorter of the two figures so that they line up. For example, "1234.50" (7
            // characters) and "99.00" (5 characters) give maxlen 7, so "99.00" gets 2 leading
            // spaces.
            int maxlen = Math.Max(lTBZJ.ToString("0.00").Length, lQDTBZJ.ToString("0.00").Length);

            string msg = "";
            msg = msg + "投标函报价为：" + fillempty(maxlen - lTBZJ.ToString("0.00").Length) + lTBZJ.ToString("0.00") + " " + unit + "\r\n";
            msg = msg + "清单中报价为：" + fillempty(maxlen - lQDTBZJ.ToString("0.00").Length) + lQDTBZJ.ToString("0.00") + " " + unit;
            // Half the message length is used as a rough width: the heading gets (len - 9) / 2
            // spaces and the footer (len - 9) / 2 spaces, to centre them. A negative count from a
            // short message produces no spaces.
            int len = msg.Length / 2;

            msg = fillempty((len - 9) / 2) + "报价不一致！！！\r\n\r\n" + msg;

            // This template lets the user confirm and continue despite the mismatch; every other
            // template shows the GZ015 dialog and returns false.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJGJSGC(YQD)XIN")
            {
                msg = msg + "\r\n\r\n"+ fillempty((len - 1 - 8) / 2) +  "请确认是否继续生成！";
                if (AlvorioWinLib.Common.MsgBox.ShowQuestionYesNo(msg))
                {
                    return true;
                }
                return false;
            }

            msg = msg + "\r\n\r\n"+ fillempty((len - 1 - 8) / 2)  + "请修改后重新生成！";

            MsgTips msgTips = new MsgTips("GZ015", new Dictionary<string, string>() { { "Message", msg }, { "_solutionTitle", "详细信息" } });
            msgTips.ShowDialog(this);

            return false;
        }

	    /// <summary>
	    /// Builds a string of len spaces one at a time. A len of zero or less returns "".
	    /// </summary>
	    protected string fillempty(int len)
        {
            string s = "";
            for (int i=0;i<len;i++)
            {
                s = s + " ";
            }
            return s;
        }

        /// <summary>
        /// Builds a two-column key/value view. For each entry that GetKaiBiaoInfo returns for
        /// DQInfo and the project's XMType, with code "10", the value is read from the bid letter
        /// HTML by the entry's Attribute. type 1 adds a supervision-fee entry, and type 3 reads the
        /// 投标函（商务） form.
        /// </summary>
        private DataView getDate(int type)
        {
            System.Windows.Forms.WebBrowser webBrowser1 = null;
            string value = "";
            DataTable XMTable = new DataTable();
            XMTable.Columns.Add("key");
            XMTable.Columns.Add("value");
            DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, "10", TBContext.ProjectFileInfo.CurrentProject.XMType, "");
            if (type == 1)
            {

                // AddNew followed by EndEdit appends the extra entry to the table behind dv, so
                // the loop below visits it like the others.
                DataRowView drv = dv.AddNew();
                drv["id"] = "58";
                drv["SoftWare"] = "lorvenia";
                drv["BiaoDuanType"] = "10";
                drv["Attribute"] = "Ept_jlfwf";
                drv["AtrrPath"] = "";
                drv["KeyExt"] = "元";
                drv["KeyName"] = "施工监理服务费";
                drv["ISHaveYLB"] = "false";
                drv["DataType"] = "其他";
                drv.EndEdit();

            }

            //常州一次报名发布的文件，新增了投标大写
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJDYLYCGWJ")
            {
                DataRowView drv = dv.AddNew();
                drv["id"] = "59";
                drv["SoftWare"] = "lorvenia";
                drv["BiaoDuanType"] = "10";
                drv["Attribute"] = "Ept_Tbzjdx";
                drv["AtrrPath"] = "";
                drv["KeyExt"] = "";
                drv["KeyName"] = "投标报价大写";
                drv["ISHaveYLB"] = "false";
                drv["DataType"] = "其他";
                drv["KeyType"] = "Tbzjdx";
                drv.EndEdit();
            }

            // Only rows whose element is found in the loaded HTML are added to XMTable; the skips
            // further down decide this.
            foreach (System.Data.DataRowView dv1 in dv)
            {
                string KeyName = dv1["KeyName"].ToString();
                string Attribute = dv1["Attribute"].ToString();
                // For the two Wuxi templates the page is reloaded on every row, because the form
                // depends on KeyName: 投标总价 uses the FileLX = 1 form, and every other key uses
                // 投标函（商务）.
                if (webBrowser1 == null || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSGCSGPDFLLJDNEW" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSGCZBLJDNEW")
                {
                    DataView htmlView = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1", null);

                    //无锡新版专用
                    if(TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSGCSGPDFLLJDNEW" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSGCZBLJDNEW")
                    {
                        if (!KeyName.Equals("投标总价"))
                        {
                            htmlView = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileName = '投标函（商务）'", null);
                        }
                    }

                    // These overrides run in order and the last match wins. For example, a type 3
                    // call replaces the Yangzhou form list with 投标函（商务）.
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZQITAX" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZWBGCQITAX")
                    {
                        htmlView = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileName in ('投标函（施工必选）','投标函（监理必选）')", null);
                    }
                    //苏州市发改委
                    if (type == 3)
                    {
                        htmlView = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileName = '投标函（商务）'", null);
                    }

                    if (htmlView.Count == 0)
                    {
                        // Falls back to the TBFiles table. The like pattern has no wildcards, so
                        // it matches only the exact name.
                        htmlView = TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '投标函'", null);
                    }

                    if (htmlView.Count == 0)
                    {
                        throw new Exception("未找到投标函！");
                    }

                    string tbhfilepath = TBContext.ProjectFileInfo.GetFile(htmlView[0][0].ToString(), htmlView[0][1].ToString(), true);
                    if (!string.IsNullOrEmpty(tbhfilepath))
                    {
                        TBContext.CopyTempCtyle();
                        webBrowser1 = new System.Windows.Forms.WebBrowser();
                        webBrowser1.Url = new System.Uri(tbhfilepath);
                        while (webBrowser1.ReadyState != System.Windows.Forms.WebBrowserReadyState.Complete)
                        {
                            Thread.Sleep(100);
                            Application.DoEvents();
                        }
                    }
                }
                if (webBrowser1 != null && webBrowser1.Document != null)
                {

                    value = TorveRex.Bizlogic.ComFunction.GetHtmlValue(webBrowser1.Document, Attribute);

                    HtmlElement element = webBrowser1.Document.GetElementById(Attribute);


                    // Skips the row in three cases: in Changzhou when the element is missing, for
                    // Ept_Fl outside TZJLWFB, and in TZJLWFB for any attribute other than Ept_Fl
                    // and Ept_Tbzj. For example, Ept_Gq in TZJLWFB is never added, even when the
                    // element exists.
                    if ((element == null && TBContext.DQInfo.ToUpper() == "DQChangZhou".ToUpper()) || (Attribute == "Ept_Fl" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "TZJLWFB") || (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJLWFB" && Attribute != "Ept_Fl" && Attribute != "Ept_Tbzj"))
                    {
                        //常州好多登记表都少添加投标人标签
                        continue;
                    }
                    else if (element == null)
                    {
                        continue;
                    }
                }
                // The key is the entry's KeyName, so callers filter the returned view by the names
                // they expect, such as 项目经理 or 投标总价.
                DataRow dr = XMTable.NewRow();
                dr["key"] = KeyName;
                dr["value"] = value;
                XMTable.Rows.Add(dr);
            }
            return XMTable.DefaultView;
        }

        public bool CompareXMJL2()
        {
            // The manager check runs only when both counts are positive: NetZiLiao rows with CLBM
            // 'A1' and NetType 0 to 2, and TBFileForm rows with one of the listed DisplayType
            // values.
            int NetJB = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from NetZiLiao where CLBM='A1' and NetType in (0,1,2)", null);
            int HTJB = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisPlayType in (23,5,6,7,14)", null);
            string Msg = "";
            DataView FileView = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisPlayType From TBFileForm Where FileLX = 1", null);
            // BMName names the source document in the message. It is 开标一览表 by default, 投标函 when a
            // FileLX = 1 form exists whose DisplayType is not "25", and 标书信息确认 for the two listed
            // templates.
            string BMName = "开标一览表";
            if (FileView.Count > 0 && FileView[0]["DisPlayType"].ToString() != "25")
            {
                BMName = "投标函";
            }
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HATDZZWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HANTJSWFB")
            {
                BMName = "标书信息确认";
            }
           
            for (int i = 0; i < KBYLB.Rows.Count; i++)
            {
                // Applies the same check to the manager, principal and supervisor keys.
                if (KBYLB.Rows[i]["Key"].ToString() == "项目经理" || KBYLB.Rows[i]["Key"].ToString() == "项目负责人" || KBYLB.Rows[i]["Key"].ToString() == "项目总监")
                {
                    if (NetJB > 0 && HTJB > 0)
                    {
                        string XMJLString = "";
                        DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select Pmname from QyPMList where IsNode=0 and IsChoose=true", null);
                        bool flag = true;
                        // flag starts true, and any chosen name equal to the trimmed entered value
                        // clears it. For example, with A and B chosen, an entry of "B" passes, but
                        // "AB" is reported even though it equals the joined names.
                        for(int n=0;n<dv.Count;n++)
                        {
                            XMJLString = XMJLString + dv[n]["Pmname"].ToString();
                            if (dv[n]["Pmname"].ToString().Trim().Equals(KBYLB.Rows[i]["value"].ToString().Trim()))
                            {
                                flag = false;
                            }
                        }
                        {
                            // If no names are chosen the join is empty, so both the "not chosen"
                            // line and the mismatch lines are added, because flag stays true.
                            if (dv!= null && string.IsNullOrEmpty(XMJLString.ToString().Trim()))
                            {
                                Msg = Msg + "\n您还未挑选项目经理(总监)!";
                            }
                            if (flag)
                            {
                                Msg = Msg + "\n您挑选的项目经理与" + BMName + "中填写不一致\r\n";
                                Msg = Msg + BMName + "：" + KBYLB.Rows[i]["value"].ToString() + "\r\n挑选项：" + XMJLString;
                                Golobal.Log.Info("唱标项：" + KBYLB.Rows[i]["value"].ToString() + "挑选项：" + XMJLString);
                            }
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(Msg))
            {
                // Unlike the other checks, the result is shown in an error box rather than the
                // GZ015 dialog.
                AlvorioWinLib.Common.MsgBox.ShowError(Msg);
                return false;
            }
            return true;
        }

    }
}
