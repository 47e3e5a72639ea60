/*
 * Runs the checks behind the OK button of the bid information confirmation dialog and compares the
 * confirmed values with the bid letter form. btnOK_Click first validates every grid row and
 * collects all problems into one message, then runs one template- or region-specific comparison,
 * then some extra checks, and sets DialogResult to OK only when every step passes. Any failed step
 * returns early instead. CompareTBH loads the bid letter HTML for each KBYLB row into a WebBrowser
 * and reports values that differ. It finds the form and element through the key dictionary built
 * by GetCompareTBH_JS. State is shared through TBContext, the project database and the KBYLB
 * table.
 */
using CefSharp;
using CefSharp.WinForms;
using TorveRex.Bizlogic.@global;
using TorveRex.UI.GenBiaoShu;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TorveRex.Bizlogic.GSC;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Security.Policy;
using System.Linq;
using TorveRex.UI.IxriRen;

namespace TorveRex.Bizlogic.lorvenia
{
    //标书信息确认界面与基类不同时启用的类
    public partial class BiaoShuInfoConfirm : TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
    {
        /// <summary>
        /// Validation happens in stages: row checks, CompareBiaoShuInfo, one comparison picked by
        /// template code or region, the bid letter against bill checks, the project manager checks,
        /// the second-level file comparison, and a final CompareTBQD. Any stage that fails returns
        /// without setting DialogResult to OK here.
        /// </summary>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // For these template codes the user only sees an informational notice. Processing
            // continues, and these templates still go through all later checks.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGHSSGSFWB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGYSSGSFWB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGHSSGSFWBX" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGYSSGSFWBX" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "czsznpbsgfb2021")
            {
                MsgBox.ShowInformation("请自行校对投标报价");
            }

            // Problems from every row are appended here so the user sees them all at once at the
            // MsgTips dialog, instead of only the first one found.
            String strErrorInfo = "";
            //1、判断质量要求、项目经理、总价、费率、工期是否为空
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // dr is the bound DataRowView behind the grid row. Grid column 0 holds the item
                // name and column 1 its value, while dr gives the hidden Attribute,
                // TenderFormName, Type and Key columns.
                System.Data.DataRowView dr = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                if (dataGridView1[1, i].Value.ToString().Trim() == "")
                {
                    // A blank remarks row is allowed. It is set to a single space in both the grid
                    // cell and the bound row so it is no longer empty. The continue then skips
                    // every later check for that row.
                    if (dataGridView1[0, i].Value.ToString().Contains("备注"))
                    {
                        dataGridView1[1, i].Value = " ";
                        ((DataRowView)dataGridView1.Rows[i].DataBoundItem)["value"] = " ";
                        continue;
                    }
                    else
                    {
                        // For any other blank row, the message points to where the value comes
                        // from. That is the form named in TenderFormName, unless that is empty or
                        // the bill of quantities. Otherwise an EP_, Ept_ or sys_TBDW attribute
                        // points to the bid letter page, and anything else gets a generic prompt.
                        // These blank rows fall through to the checks below because there is no
                        // continue.
                        string strAttribute = dr["Attribute"].ToString();
                        if (!string.IsNullOrEmpty(dr["TenderFormName"].ToString()) && !dr["TenderFormName"].ToString().Equals("工程量清单"))
                        {
                            strErrorInfo += "还有\"" + dataGridView1[0, i].Value.ToString() + "\"未填写,请返回" + dr["TenderFormName"].ToString() + "页面进行填写！\r\n";
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(strAttribute) && (strAttribute.StartsWith("EP_") || strAttribute.StartsWith("Ept_") || strAttribute.StartsWith("sys_TBDW")))
                            {
                                strErrorInfo += "还有\"" + dataGridView1[0, i].Value.ToString() + "\"未填写,请返回投标函页面进行填写！\r\n";
                            }
                            else
                            {
                                strErrorInfo += "还有\"" + dataGridView1[0, i].Value.ToString() + "\"未填写,请先填写完毕！\r\n";
                            }
                        }
                    }
                }
                string type = dr["Type"].ToString();//有些项目名为文字描述的不能为数字，所以加了个描述，为0时说明为数字
                string value = dataGridView1[1, i].Value.ToString();
                string key = dataGridView1[0, i].Value.ToString();
                // Whatever text CharVer returns is appended, so any non-empty result blocks the
                // dialog at the error check after the loop.
                strErrorInfo += CharVer(value, key);//再验证其他选项类型是否正确
                if (type == "0")
                {
                    //判断是否输入为数字类型，并且处理简单的数字，有些特殊则添加相应的项目类型
                    strErrorInfo += NumVer(ref value, key);
                    // NumVer receives value by ref and may rewrite it. The possibly normalised
                    // text is written back into the grid cell.
                    dataGridView1[1, i].Value = value;
                }
                //报价一览表中的投标人名称与CA证书中的单位名称校验
                if (TBContext.DQInfo.Equals("DQChangZhouCQ") && dr["Key"].ToString().Equals("投标人名称"))
                {
                    // Only for DQChangZhouCQ and the 投标人名称 row, the unit name is read from the CA
                    // certificate. Any exception in that lookup is swallowed, leaving
                    // TBContext.TBDW with whatever it held before.
                    try
                    {
                        Common.CaCerInfo cerInfo = new Common.ZtbCaExternalProxy().GetCertInfo(TBContext.BasicDB.Bid_CAType,
                                TBContext.BasicDB.Bid_KeyType, "GetCertUnitName", null);
                        TBContext.TBDW = cerInfo.CertUnitName;
                        if (string.IsNullOrEmpty(TBContext.TBDW))
                        {
                            // An empty certificate name is replaced with "none", so the comparison
                            // below fails for every bidder name other than that literal text.
                            TBContext.TBDW = "none";
                        }
                    } catch { }

                    if (!dr["value"].ToString().Equals(TBContext.TBDW))
                    {
                        strErrorInfo += "报价一览表里面的" + dr["Key"].ToString() + "与CA中" + TBContext.TBDW + "不一致，请返回修改！\r\n";
                        Golobal.Log.Error("报价一览表里面的:" + dr["value"].ToString() + "CA中:" + TBContext.TBDW);
                    }
                }
                // Length counts characters, so a 21-character total or rate text is reported while
                // 20 characters pass.
                if (dr["Key"].ToString().Equals("投标/费率总价") && dr["Value"].ToString().Length > 20)
                {
                    strErrorInfo += dr["Key"].ToString() + "不能超过20个字数,请返回修改！\r\n";
                }
                // For DQHuaiAnGGZYNew with payment orders required, the deposit form entered here
                // must equal the payOrderType already stored in the project's extended
                // information.
                if (dr["key"].ToString() == "投标保证金递交形式" && TBContext.DQInfo == "DQHuaiAnGGZYNew" && TBContext.BasicDB.IsNeedPaymentOrder)
                {
                    string payOrderType = TBContext.ProjectFileInfo.GetProjectInforEx("payOrderType");
                    if (!payOrderType.Equals(dr["value"]))
                    {
                        strErrorInfo += string.Format("“标书信息确认”中的“投标保证金递交形式”为{0}，" + 
                            "\r\n“要素信息节点”中的“支付凭证类型”为{1}，两者不一致，请调整。\r\n", dr["value"], payOrderType);
                    }
                }
                // 需要校验信用时保存投标保证金递交形式
                if (dr["key"].ToString() == "投标保证金递交形式" && TBContext.IsNeedCheckCredit())
                {
                    // This save runs inside the loop, before the collected errors are checked. The
                    // value is therefore stored even when the dialog later refuses to close.
                    TBContext.ProjectFileInfo.SaveProjectExInfor("payOrderType", dr["value"].ToString());
                }
                // 划款方式保存
                if (dr["key"].ToString() == "投标保证金缴纳方式")
                {
                    // 约定只能取投标保证金缴纳方式中的字符
                    if (ComFunction.DQTaiCangGGZYNEW_NeedAddItem(TBContext) || ComFunction.DQChangShuNew_NeedAddItem(TBContext))
                    {
                        // This uses the same payOrderType key as the save above. If both rows
                        // exist, whichever comes later in grid order is the one that stays stored.
                        TBContext.ProjectFileInfo.SaveProjectExInfor("payOrderType", dr["value"].ToString());
                    }
                }
            }
            if (!string.IsNullOrEmpty(strErrorInfo))
            {
                // The collected text is shown in a modal tip dialog owned by this form. The return
                // keeps the confirmation dialog open so the user can correct the values.
                new MsgTips("GZ013", new Dictionary<string, string>() { { "Message", strErrorInfo }, { "_solutionTitle", "详细信息" } }).ShowDialog(this);
                return;
            }
            // CompareBiaoShuInfo runs for every template once the rows are valid, before the
            // template-specific comparison.
            if(!CompareBiaoShuInfo())
            {
                return;
            }
            // Only the first matching branch of this chain runs, and template-code branches are
            // tested before region branches. For example, a DQChangShuNew project with template
            // SZGCHS runs CompareTBBJ_CaldeMex2 and continues. Any other DQChangShuNew project is
            // accepted immediately below.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZGCHS" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TCZFCGHW" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CSSLSGFB(Java)" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WJGGZYSLZBWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZSGYSDZZBFB(YFB)")
            {
                if (!CompareTBBJ_CaldeMex2())
                {
                    return;
                }
            }
            else if (TBContext.DQInfo == "DQChangShuNew")
            {
                // For DQChangShuNew, the dialog closes with OK at once. This skips every later
                // check, including the project manager comparisons and the second-level file
                // comparison.
                DialogResult = DialogResult.OK;
                return;
            }
            else if (TBContext.DQInfo.ToUpper() == "RALDARIO" || TBContext.DQInfo.ToUpper() == "DQWUJIANG" || TBContext.DQInfo.ToUpper() == "DQWUJIANG2" || TBContext.DQInfo.ToUpper().Contains("DQTAICANG") || TBContext.DQInfo.ToUpper() == "DQSHENGZE")
            {
                // These regions are matched after upper-casing. The Contains test covers every
                // region code that includes DQTAICANG, not just one exact name.
                if (!CompareTBBJ_CaldeMex())
                {
                    return;
                }
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZGYYZZBFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZYQSG" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJGJSGC(YQD)XIN")
            {
                if (!CompareTBBJ2())
                {
                    return;
                }
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJSSLSGWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YCSGWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YCSGWFB4GLD" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "XZNoFanBenSG")
            {
                if (!CompareTBBJ3())
                {
                    return;
                }
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JYZFCG（GKZB）" || 
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JYZFCGWFB" || 
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSZBWFBNEW" ||
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJJL" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHGCZCB")
            {
                if (!CompareTBBJ4())
                {
                    return;
                }
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQNanTongGGZY")
            {
                // Within DQNanTongGGZY, which is tested on AreaName rather than DQInfo, only this
                // one template is compared. Other templates in that area skip the comparison step
                // of this chain.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NTSGZBWFB（YQD）")
                {
                    if (!CompareTBBJ())
                    {
                        return;
                    }
                }
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HATDZZWFB" ||
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HANTJSWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HAJDQDjava")
            {
                if (!CompareTBBJ5())
                {
                    return;
                }
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YCSYXSGWFBYQD" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSGCZBYSLJDNEW"
                ||TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJZCJZXCSGCLFB"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJZCJZXTPGCLFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJZCDYLYGCLFB")
            {
                if (!CompareTBQD())
                {
                    return;
                }
            }
            else
            {
                //投标报价一览表中提交的数据上传的，无需校验

                //添加 ZJGJSGC(YQD)和 YZZFCGDYLYFB(扬州监理招标文件太仓锡化) SSYQGCTYYQDFB(神木榆阳通用 2021-2-2) SSYQCGTYWQDFB(神木榆阳通用改) SSYQGCTYWQDFB(神木榆阳通用工程文字) SSYQSJTYFB(神木榆阳通用设计) SSYQJLTYFB(神木榆阳通用监理)
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "ZJGJSGC(YQD)" &&
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "YZZFCGDYLYFB" &&
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SSYQGCTYYQDFB" &&
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SSYQCGTYWQDFB" &&
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SSYQGCTYWQDFB" &&
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SSYQSJTYFB" &&
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SSYQJLTYFB" &&
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "YZZGHSSGSFWB2025"
                    )
                {
                    // The default branch runs CompareTBBJ for every template not listed above. The
                    // listed codes skip this chain's comparison, although SSYQGCTYYQDFB is still
                    // checked by CompareTBQD just below.
                    if (!CompareTBBJ())
                    {
                        return;
                    }
                }
            }

            //判断是否需要比较投标函与清单内容是否一致，如果一致才能继续制作或提交（投标函中带收件人的不用比较）
            if(TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSG13"&&TBContext.ProjectFileInfo.GetProjectInforEx("HasSelectBzj").ToLower().Equals("true")
               || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SSYQGCTYYQDFB"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHSGYQDWFB"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCSGYQDWFB"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LYGZFCGTYQDFB"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "czsznpbsgfb")
            {
                // Because && binds tighter than ||, the HasSelectBzj condition applies only to
                // TZSG13. Template czsznpbsgfb passes this test and runs CompareTBQD again near
                // the end of the method.
                if (!CompareTBQD())
                {
                    return;
                }
            }
            //开发区市政和建筑砌筑工程施工 栏目使用独立模板
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HATDZZWFB" ||
                TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HANTJSWFB")
            {
                // These two templates already ran CompareTBBJ5 in the chain above. Here they also
                // run the separate project manager comparison CompareXMJL2.
                if (!CompareXMJL2())
                {
                    return;
                }
            }
            
            //清单中项目经理（总监）与投标函中项目经理（总监）是否一致
            if (TBContext.BasicDB.CompareXMJL)
            {
                // This check depends only on the CompareXMJL flag in BasicDB, not on the template,
                // so it can follow any of the comparisons above.
                if (!CompareXMJL())
                {
                    return;
                }
            }
            // strErrerSecondXMJL is used only on the Elberex path and strErrerSecondModel only on
            // the others. Each one is shown on its own before returning.
            string strErrerSecondModel = "";
            string strErrerSecondXMJL = "";
            //开标一览表数据和从二级投标文件中拿取的数据进行比较
            if (TBContext.DQInfo.ToUpper() == "DQHuaiAn".ToUpper() || TBContext.DQInfo.ToUpper() == "DQTaiZhou".ToUpper()
    || TBContext.DQInfo.ToUpper() == "DQJiangYan".ToUpper() || TBContext.DQInfo.ToUpper() == "DQElbeRex".ToUpper()
    || TBContext.DQInfo.ToUpper() == "DQChangZhou".ToUpper() || TBContext.DQInfo.ToUpper() == "DQWuXi".ToUpper()
    || TBContext.DQInfo.ToUpper() == "DQLianYunGang".ToUpper() || TBContext.DQInfo.ToUpper() == "DQLianYunGang7".ToUpper())
            {
                // This reads only the first FileLX = 1 form. DisplayType 25 on that form ends the
                // check on this path, and Elberex alone checks the project manager first.
                DataView dtFileName = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,DisplayType From TBFileForm Where FileLX = 1");
                // When the first FileLX = 1 form has DisplayType 25, every region in this list
                // ends here. Regions other than Elberex are accepted without comparing anything.
                if (dtFileName.Count > 0 && dtFileName[0][1].ToString() == "25")
                {
                    if (TBContext.DQInfo.ToUpper() == "DQElbeRex".ToUpper())
                    {
                        int count = 0; int MPCount = 0;
                        // Selection is checked only when there are A1 network records of type 0 to
                        // 2 and a project-leader form with DisplayType 24. Otherwise Elberex
                        // accepts without comparing.
                        count = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from NetZiLiao where CLBM='A1' and NetType in (0,1,2)");
                        MPCount = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where FileName='项目负责人' and DisplayType=24");
                        for (int i = 0; i < KBYLB.Rows.Count; i++)
                        {
                            // This path recognises three manager keys, including 项目总监. The later
                            // comparison loop recognises only 项目经理 and 项目负责人.
                            if (KBYLB.Rows[i]["Key"].ToString() == "项目经理" || KBYLB.Rows[i]["Key"].ToString() == "项目负责人" || KBYLB.Rows[i]["Key"].ToString() == "项目总监")
                            {
                                if (count > 0 && MPCount > 0)
                                {
                                    object result = "";
                                    result = TBContext.ProjectFileInfo.ExecuteToString("select Pmname from QyPMList where IsNode=0 and IsChoose=true");
                                    if (result != null && string.IsNullOrEmpty(result.ToString()))
                                    {
                                        strErrerSecondXMJL += "\n您还未挑选项目经理(总监)!";
                                    }
                                    // This is a substring test. The entered name passes whenever
                                    // it appears anywhere in the selected Pmname text, so a value
                                    // that is only part of the selected name is still accepted.
                                    if (!result.ToString().Contains(KBYLB.Rows[i]["value"].ToString()))
                                    {
                                        if (TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
                                        {
                                            strErrerSecondXMJL += "\n您挑选的项目经理与清单中不一致";
                                        }
                                        else
                                        {
                                            strErrerSecondXMJL += "\n您挑选的项目经理(总监)与投标一览表中不一致";
                                        }


                                    }
                                }
                            }
                        }
                        // All manager mismatches from every matching row are shown together.
                        // DialogResult is set to Cancel before the error box appears.
                        if (!string.IsNullOrEmpty(strErrerSecondXMJL))
                        {
                            DialogResult = DialogResult.Cancel;
                            MsgBox.ShowError(strErrerSecondXMJL);
                            return;
                        }
                        else
                        {
                            DialogResult = DialogResult.OK;
                            return;
                        }
                    }
                    else
                    {
                        DialogResult = DialogResult.OK;
                        return;
                    }

                }
                else if (dtFileName.Count == 0)
                {
                    // A project with no FileLX = 1 form has no second-level data to compare, so
                    // the dialog accepts here.
                    DialogResult = DialogResult.OK;
                    return;
                }
                // dt holds the key and value pairs read by getDate(2). When it is empty, the
                // second-level comparison is skipped and the dialog accepts.
                DataView dt = getDate(2);
                if (dt.Count == 0)
                {
                    DialogResult = DialogResult.OK;
                    return;
                }
                // For template TZJLWFB in Taizhou, only 费率 is compared. All other keys are ignored
                // on this path.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJLWFB" && TBContext.DQInfo.ToUpper() == "DQTaiZhou".ToUpper())
                {
                    for (int i = 0; i < KBYLB.Rows.Count; i++)
                    {
                        if (KBYLB.Rows[i]["Key"].ToString() == "费率")
                        {
                            // RowFilter stays set on dt after each check. Every key therefore sets
                            // its own filter before reading dt[0], and reading without a new
                            // filter would pick up the previous key's row.
                            dt.RowFilter = " key='费率'";
                            if (dt.Count == 0)
                            {
                                // When the second-level data has no rate row, the loop stops and
                                // no rate mismatch is reported.
                                break;
                            }
                            double value = 0;
                            double value2 = 0;
                            double.TryParse(KBYLB.Rows[i]["value"].ToString(), out value);
                            double.TryParse(dt[0]["value"].ToString(), out value2);
                            // The rates are compared as numbers, so "5.0" and "5" both parse to 5
                            // and match. A value that fails to parse becomes 0, so two unparsable
                            // values also compare equal.
                            if (value != value2)
                            {
                                strErrerSecondModel += "\n投标函中费率与投标函附录中不一致";
                            }
                        }
                    }
                }
                else
                {
                    // Taizhou and Jiangyan accept without comparing when fewer than five values
                    // were read. Elberex does the same with fewer than three.
                    if (dt.Count < 5)
                    {
                        if (TBContext.DQInfo.ToUpper() == "DQTaiZhou".ToUpper() || TBContext.DQInfo.ToUpper() == "DQJiangYan".ToUpper())
                        {
                            DialogResult = DialogResult.OK;
                            return;
                        }
                    }
                    if (dt.Count < 3)
                    {//此为BUG网页的测试抽风判断
                        if (TBContext.DQInfo.ToUpper() == "DQElbeRex".ToUpper())
                        {
                            DialogResult = DialogResult.OK;
                            return;
                        }
                    }
                    for (int i = 0; i < KBYLB.Rows.Count; i++)
                    {
                        if (KBYLB.Rows[i]["Key"].ToString() == "投标总价")
                        {
                            dt.RowFilter = " key='投标总价'";
                            if (dt.Count > 0)
                            {
                                double value = 0;
                                double value2 = 0;
                                double.TryParse(KBYLB.Rows[i]["value"].ToString(), out value);
                                double.TryParse(dt[0]["value"].ToString(), out value2);
                                // The totals are compared numerically, so "1000.00" in the table
                                // and "1000" in the file are treated as equal.
                                if (value != value2)
                                {
                                    // For Elberex, a BiaoDuanType other than "1" names the bid
                                    // summary table in the message; every other case names the
                                    // bill.
                                    if (TBContext.DQInfo.ToUpper() == "DQElbeRex".ToUpper() && TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType != "1")
                                    {
                                        strErrerSecondModel += "\n投标函中投标总价与投标一览表中不一致";
                                    }
                                    else
                                    {
                                        strErrerSecondModel += "\n投标函中投标总价与清单中不一致";
                                    }

                                }
                            }
                        }
                        // Elberex does not compare the unit name on this path.
                        if (KBYLB.Rows[i]["Key"].ToString() == "单位名称" && TBContext.DQInfo.ToUpper() != "DQElbeRex".ToUpper())
                        {
                            dt.RowFilter = " key='单位名称'";
                            // Unit name, period and quality are compared as exact strings. Any
                            // difference in spacing or formatting counts as a mismatch.
                            if (dt.Count > 0 && KBYLB.Rows[i]["value"].ToString() != dt[0]["value"].ToString())
                            {
                                strErrerSecondModel += "\n投标函中单位名称与清单中不一致";
                            }
                        }
                        if (KBYLB.Rows[i]["Key"].ToString() == "工期")
                        {
                            dt.RowFilter = " key='工期'";
                            if (dt.Count > 0 && KBYLB.Rows[i]["value"].ToString() != dt[0]["value"].ToString())
                            {
                                if (TBContext.DQInfo.ToUpper() == "DQElbeRex".ToUpper() && TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType != "1")
                                {
                                    strErrerSecondModel += "\n投标函中工期与投标一览表中不一致";
                                }
                                else
                                {
                                    strErrerSecondModel += "\n投标函中工期与清单中不一致";
                                }

                            }
                        }

                        if (KBYLB.Rows[i]["Key"].ToString() == "项目经理" || KBYLB.Rows[i]["Key"].ToString() == "项目负责人")
                        {
                            int count = 0; int MPCount = 0;
                            // These counts are queried again for each manager row, and the Elberex
                            // branch below only compares when both are positive.
                            count = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from NetZiLiao where CLBM='A1' and NetType in (0,1,2)");
                            MPCount = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where FileName='项目负责人'and DisplayType=24");
                            // The Elberex branch compares against the selected project manager,
                            // using exact equality. Other regions compare with the 项目经理 entry in
                            // the second-level file, for both key variants.
                            if (TBContext.DQInfo.ToUpper() == "DQElbeRex".ToUpper())
                            {
                                if (count > 0 && MPCount > 0)
                                {
                                    object result = "";
                                    result = TBContext.ProjectFileInfo.ExecuteToString("select Pmname from QyPMList where IsNode=0 and IsChoose=true");
                                    if (result != null && string.IsNullOrEmpty(result.ToString()))
                                    {
                                        strErrerSecondModel += "\n请您挑选项目经理";
                                    }
                                    // A null or empty selection fails this comparison as well, so
                                    // an empty selection adds both the selection prompt and a
                                    // mismatch line.
                                    if (KBYLB.Rows[i]["value"].ToString() != result.ToString())
                                    {
                                        if (TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
                                        {
                                            strErrerSecondModel += "\n您挑选的项目经理与清单中不一致";
                                        }
                                        else { strErrerSecondModel += "\n您挑选的项目经理与投标一览表中不一致"; }
                                    }
                                }
                            }
                            else
                            {
                                dt.RowFilter = " key='项目经理'";
                                if (dt.Count > 0 && KBYLB.Rows[i]["value"].ToString() != dt[0]["value"].ToString())
                                {
                                    strErrerSecondModel += "\n投标函中项目经理与清单中不一致";
                                }
                            }
                        }
                        if (KBYLB.Rows[i]["Key"].ToString() == "质量承诺")
                        {
                            dt.RowFilter = " key='质量承诺'";
                            if (dt.Count > 0 && KBYLB.Rows[i]["value"].ToString() != dt[0]["value"].ToString())
                            {
                                if (TBContext.DQInfo.ToUpper() == "DQElbeRex".ToUpper() && TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType != "1")
                                {
                                    strErrerSecondModel += "\n投标函中质量承诺与投标一览表中不一致";
                                }
                                else
                                {
                                    strErrerSecondModel += "\n投标函中质量承诺与清单中不一致";
                                }
                            }
                        }
                        if (KBYLB.Rows[i]["Key"].ToString() == "投标保证金")
                        {
                            // Only Huai'an and Wuxi compare the deposit, so the Elberex wording in
                            // the message below is never selected here.
                            if (TBContext.DQInfo.ToUpper() == "DQHuaiAn".ToUpper() || TBContext.DQInfo.ToUpper() == "DQWuXi".ToUpper())
                            {
                                dt.RowFilter = " key='投标保证金'";
                                if (dt.Count > 0)
                                {
                                    decimal value = 0;
                                    decimal value2 = 0;
                                    decimal.TryParse(KBYLB.Rows[i]["value"].ToString(), out value);
                                    decimal.TryParse(dt[0]["value"].ToString(), out value2);
                                    // Only for Wuxi, the second-level deposit is multiplied by
                                    // 10000 before the comparison. For example, 2 in the file
                                    // matches 20000 in the table.
                                    if (TBContext.DQInfo.ToUpper() == "DQWuXi".ToUpper())
                                    {
                                        value2 = value2 * 10000;
                                    }
                                    // The deposit is parsed as decimal rather than double. A value
                                    // that fails to parse becomes 0, just as in the other numeric
                                    // checks.
                                    if (value != value2)
                                    {
                                        if (TBContext.DQInfo.ToUpper() == "DQElbeRex".ToUpper() && TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType != "1")
                                        {
                                            strErrerSecondModel += "\n投标函中投标保证金与投标一览表中不一致";
                                        }
                                        else
                                        {
                                            strErrerSecondModel += "\n投标函中投标保证金与清单中不一致";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Regions outside the list above reach this with an empty string and go straight on to
            // the final checks.
            if (!string.IsNullOrEmpty(strErrerSecondModel))
            {
                DialogResult = DialogResult.Cancel;
                MsgBox.ShowError(strErrerSecondModel);
                return;
            }
            // CompareTBQD runs last for these two templates. It runs after every other comparison
            // has passed, so czsznpbsgfb is checked by it twice.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "czsznpbsgfb" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CZSLHSWFB")
            {
                if (!CompareTBQD())
                {
                    return;
                }
            }
            // OK is reached only when no earlier step returned.
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Returns one text listing every mismatch, two lines per mismatch with both values, or an
        /// empty string when nothing differs or nothing could be compared. A row is considered only
        /// when it has no Attribute or its Key has an entry in the dictionary from
        /// GetCompareTBH_JS. The form catalog is the key's own entry, or the CommonTBH entry when
        /// that is empty. Only forms with DisplayType 22 are loaded and compared.
        /// </summary>
        public override string CompareTBH()
        {
            string strValue, strKey, strKeyAttribute;
            string re = "";
            Dictionary<string, string[]> dic = GetCompareTBH_JS();
            foreach (DataRowView dr in KBYLB.DefaultView)
            {
                strValue = dr["value"].ToString();
                strKey = dr["Key"].ToString();
                strKeyAttribute = dr["Attribute"].ToString();
                string Attribute = dr["id"].ToString();
                string TBHFileCatalog = "";
                if (string.IsNullOrEmpty(strKeyAttribute) || dic.ContainsKey(strKey))
                {
                    DataView dv = new DataView();
                    if (dic.ContainsKey(strKey) && !string.IsNullOrEmpty(dic[strKey][0]))
                    {
                        TBHFileCatalog = dic[strKey][0];
                    }
                    else if (dic.ContainsKey("CommonTBH") && !string.IsNullOrEmpty(dic["CommonTBH"][0]))
                    {
                        TBHFileCatalog = dic["CommonTBH"][0];
                    }
                    if(!string.IsNullOrEmpty(TBHFileCatalog))
                    {
                        // The query runs only when a catalog was found. A row whose key has no
                        // catalog and no common fallback is never compared.
                        dv = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileCatalog=@FileCatalog", new { FileCatalog = TBHFileCatalog });
                    }
                   
                    if (dv.Count > 0 && dv[0]["DisplayType"].ToString() == "22")
                    {
                        // GetFile resolves the form file to a url for the browser. A new
                        // WebBrowser is created for each compared row.
                        string url = TBContext.ProjectFileInfo.GetFile(dv[0]["FileName"].ToString(), TBHFileCatalog, true);
                        System.Windows.Forms.WebBrowser webBrow = null;
                        if (!string.IsNullOrEmpty(url))
                        {
                            // CopyTempCtyle is called before navigation starts. That order makes
                            // whatever it copies available while the page loads.
                            TBContext.CopyTempCtyle();
                            webBrow = new WebBrowser() { Url = new Uri(url) };
                            // The loop sleeps 100 ms at a time and pumps Windows messages until
                            // the document reports Complete. This is needed because WebBrowser
                            // only loads while messages are processed, and the loop has no
                            // timeout.
                            while (webBrow.ReadyState != WebBrowserReadyState.Complete)
                            {
                                System.Threading.Thread.Sleep(100);
                                System.Windows.Forms.Application.DoEvents();
                            }
                        }
                        // When the GetFile url is empty, webBrow is not created for this row and
                        // stays null, so the row is not compared.
                        strKeyAttribute = dic.ContainsKey(strKey) ? dic[strKey][1] : GetHtmlAttribute(strKey);
                        if (!string.IsNullOrEmpty(strKeyAttribute) && webBrow != null && webBrow.Document.GetElementById(strKeyAttribute) != null)
                        {
                            // The element text is read through ComFunction.GetHtmlValue.
                            // CompareValue then decides whether it matches the confirmed value.
                            strKeyAttribute = ComFunction.GetHtmlValue(webBrow.Document, strKeyAttribute);
                            if (!CompareValue(strKeyAttribute, strValue))
                            {
                                re = re + strKey + "与" + dv[0]["FileName"]?.ToString() + "中的不一致\r\n";
                                re = re + "标书信息确认：" + strValue + "\r\n" +
                                    dv[0]["FileName"]?.ToString() + "：" + strKeyAttribute + "\r\n";
                            }
                        }
                    }
                }
            }
            return re;
        }

        #region 获取比较的主键字典集合
        /// <summary>
        /// Builds a map from key name to a pair: the bid letter form catalog and the HTML element
        /// id. The entry "CommonTBH" holds the fallback catalog, with an empty element id.
        /// </summary>
        public Dictionary<string, string[]> GetCompareTBH_JS()
        {
            Dictionary<string, string[]> dic = new Dictionary<string, string[]>();
            string commonTBH = "";
            DataView dtFileName = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
            if (dtFileName.Count == 0)
            {
                // When no form has FileLX = 1, the search falls back to forms whose name contains
                // 投标函.
                dtFileName = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
            }
            if (dtFileName.Count > 0)
            {
                // Only the first matching form is looked at. Its catalog becomes the common
                // fallback only when its DisplayType is 22; otherwise the fallback is empty.
                if (dtFileName[0]["DisplayType"].ToString() == "22")
                {
                    commonTBH = dtFileName[0]["FileCatalog"].ToString();
                }
            }
            // CommonTBH is added before the configured keys, so a configured KeyName with that
            // text is skipped by the ContainsKey test below.
            dic.Add("CommonTBH", new string[] { commonTBH, "" });
            DataView dtKBY = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, @global.BasicDB.CompareType.子文件加主键);
            string one = TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode;
            if ((one == "YZZGHSSGSFWB2025" || one == "YZZGYSSGSFWB2025" || one == "YZZGYSSGZCBSFWB2025" || one == "YZZGHSSGZCBSFWB2025")&!TBContext.ProjectFileInfo.IXSXF.Equals("1"))
            {
                // For these four templates, when IXSXF is not "1", the opening-table configuration
                // is read again with "_DXF" appended to the template code. That result replaces
                // the first one entirely.
                dtKBY = GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode + "_DXF", @global.BasicDB.CompareType.子文件加主键);
            }
            foreach (DataRowView dr in dtKBY)
            {
                // For a KeyName that appears more than once, the first row wins and later
                // duplicates are ignored.
                if (!dic.ContainsKey(dr["KeyName"].ToString()))
                {
                    // A row's own TBHFileCatalog is used when the column exists and is filled.
                    // Otherwise the key points to the common catalog, which may itself be empty.
                    if (dtKBY.Table.Columns.Contains("TBHFileCatalog") && !string.IsNullOrEmpty(dr["TBHFileCatalog"].ToString()))
                    {
                        dic.Add(dr["KeyName"].ToString(), new string[] { dr["TBHFileCatalog"].ToString(), dr["TBHID"].ToString() });
                    }
                    else
                    {
                        dic.Add(dr["KeyName"].ToString(), new string[] { commonTBH, dr["TBHID"].ToString() });
                    }
                }
            }
            return dic;
        }
        #endregion
    }
}
