/*
 * Fills an HTML page, once the embedded browser has finished loading it, with project data and the
 * chosen quotation mode. The class inherits the shared HtmlShowForm and overrides only its
 * DocumentCompleted handler. That handler first records every element's starting value in the
 * inherited values dictionary. It then writes project and bidder fields whose element ids start
 * with sys_, and calls page script functions picked by the project's template code and stored
 * quotation settings. Last, it copies every project info row into sys_ fields, runs the page's
 * InitPage and button scripts, and sets isLoadComplete, all while a masking layer covers
 * mainPanel.
 */
using TorveRex.Bizlogic;
using TorveRex.UI.WordShow;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TorveRex.UI.FenreVik
{
    [TBUIAttribute("22", true)]
    public class HtmlShowForm : UI.WordShow.HtmlShowForm
    {
        /// <summary>
        /// 保存成PDF的文件
        /// </summary>
        private string PDFFile = "";

        public HtmlShowForm()
        {
        }

        /// <summary>
        /// Runs on each DocumentCompleted event but does its work only for the fully loaded main
        /// page. The order is capture original values, set the fixed sys_ fields, choose the
        /// quotation layout, copy the generic info rows, then run the page's own init scripts.
        /// isLoadComplete becomes true only after all of these steps.
        /// </summary>
        protected override void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // WebBrowser raises DocumentCompleted once for each frame as well as for the top page,
            // so events whose URL is not the browser's current URL are ignored.
            if (e.Url.ToString() != webBrowser1.Url.ToString()) return;
            // A completed frame can arrive while the top document is still loading; filling only
            // happens once the whole control reports Complete.
            if (webBrowser1.ReadyState != WebBrowserReadyState.Complete) return;

            // The overlay stays up for the whole fill and is removed by HideOpaqueLayer at the end
            // of this handler.
            this.ShowOpaqueLayer(mainPanel, 125, true, false);//显示遮罩层
            // A new dictionary on every completed load, so values always reflect the page just
            // loaded and not an earlier one.
            values = new Dictionary<string, string>();

            foreach (string eleId in ComFunction.GetHtmlAllElemnts(webBrowser1.Document))
            {
                string eleValue = ComFunction.GetHtmlValue(webBrowser1.Document, eleId);
                // If the element list returns the same id twice, the value read first is kept and
                // later ones are dropped, so Add never throws on a duplicate key.
                if (!values.ContainsKey(eleId))
                {
                    values.Add(eleId, eleValue);
                }
            }

            // These sys_ fields are filled after the snapshot above, so values holds what the
            // template had before any project data was written.
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectName", TBContext.ProjectFileInfo.CurrentProject.XiangMuMC, false);
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectNo", TBContext.ProjectFileInfo.CurrentProject.GCBH, false);
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ZBRName", TBContext.ProjectFileInfo.CurrentProject.ZBDL, true);
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_JSDW", TBContext.ProjectFileInfo.CurrentProject.JSDW, false);
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanName", new Bizlogic.广西.ProjectFileInfo().GetGCMC(TBContext), false);
            // TBContext.TBDW caches the bidder unit across loads; the string "none" marks a lookup
            // that ran and found no unit name, so the certificate is not read again on the next
            // page.
            if (string.IsNullOrEmpty(TBContext.TBDW) || (TBContext.TBDW == "none"))
            {
                try
                {
                    // Any exception from the certificate read is swallowed, leaving TBDW as it was
                    // (empty or null), so the next page load tries the lookup again.
                    Bizlogic.Common.CaCerInfo cerInfo = TBContext.ZtbCaExternalProxy.GetCertInfo("GetCertUnitName", null);
                    TBContext.TBDW = cerInfo.CertUnitName;
                    if (string.IsNullOrEmpty(TBContext.TBDW))
                    {
                        TBContext.TBDW = "none";
                    }
                }
                catch { }
            }
            // Every value except the "none" marker is written to sys_TBDW, so a found unit name
            // fills the field on this and later pages.
            if (TBContext.TBDW != "none")
            {
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_TBDW", TBContext.TBDW, false);
            }

            #region 填充方式部分
            // The raw supervision mode code is kept in bjMethod, because the JGXZJTJL2017GG block
            // further down uses it again.
            string bjMethod = TBContext.ProjectFileInfo.GetProjectInforEx("监理报价方式");//监理报价方式
            // These three template codes skip the generic path because they have their own blocks
            // below (two at the GXFJSZJL-2017 check, one at the JGXZJTJL2017GG check). Every other
            // template with a non-empty supervision mode, including the 2020 ones, also passes
            // through here.
            if (!string.IsNullOrEmpty(bjMethod) && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "GXFJSZJL-2017" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "GXZJTJL2017QZ" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JGXZJTJL2017GG")
            {
                // The page receives the raw mode code first, then one mode-specific init; matching
                // uses ToLower, so "FD" and "fd" act the same.
                webBrowser1.Document.InvokeScript("Checked", new object[] { bjMethod });//选择报价方式
                if (bjMethod.ToLower() == "fd")//浮动
                {
                    bjMethod = TBContext.ProjectFileInfo.GetProjectInforEx("浮动方式");//浮动方式
                    // Only the floating mode passes an argument: the separately stored 浮动方式 value,
                    // which replaces bjMethod here.
                    webBrowser1.Document.InvokeScript("Initfd", new object[] { bjMethod });
                }
                else if (bjMethod.ToLower() == "gd")
                {
                    webBrowser1.Document.InvokeScript("Initgd", new object[] { });
                }
                else if (bjMethod.ToLower() == "fl")
                {
                    webBrowser1.Document.InvokeScript("Initfl", new object[] { });
                }
            }

            //设计/检测 以下是表格中选择的按钮内容
            string jcBjMothed = TBContext.ProjectFileInfo.GetProjectInforEx("检测报价方式");//检测报价方式
            // Case-insensitive mapping for the testing mode: bj gives layout "1", fl gives "2",
            // and any other code makes no call.
            if (!string.IsNullOrEmpty(jcBjMothed))
            {
                if (jcBjMothed.ToLower() == "bj")
                {
                    webBrowser1.Document.InvokeScript("showBaoJianMetod", new object[] { "1" });
                }
                else if (jcBjMothed.ToLower() == "fl")
                {
                    webBrowser1.Document.InvokeScript("showBaoJianMetod", new object[] { "2" });
                }
            }

            // The design mode is matched case-sensitively and runs after the testing block. If
            // both keys are set, the design call runs last on the page.
            string sjBjMothed = TBContext.ProjectFileInfo.GetProjectInforEx("设计报价方式");//设计报价方式
            if (!string.IsNullOrEmpty(sjBjMothed))
            {
                // For gd the variable is replaced by 报价类型, and the checks for "fl" and "fd" that
                // follow compare that new value. Example: 设计报价方式 "gd" with 报价类型 "dj" gives "2" and
                // nothing more.
                if (sjBjMothed == "gd")
                {
                    sjBjMothed = TBContext.ProjectFileInfo.GetProjectInforEx("报价类型");
                    if (sjBjMothed == "zj")
                    {
                        webBrowser1.Document.InvokeScript("showBaoJianMetod", new object[] { "1" });
                    }
                    else if (sjBjMothed == "dj")
                    {
                        webBrowser1.Document.InvokeScript("showBaoJianMetod", new object[] { "2" });
                    }
                }
                if (sjBjMothed == "fl")
                {
                    webBrowser1.Document.InvokeScript("showBaoJianMetod", new object[] { "3" });
                }
                // Example: 设计报价方式 "fd" with 报价类型 "xf" replaces the variable with "xf" and calls
                // layout "5"; "sf" gives "4".
                if (sjBjMothed == "fd")
                {
                    sjBjMothed = TBContext.ProjectFileInfo.GetProjectInforEx("报价类型");
                    if (sjBjMothed == "sf")
                    {
                        webBrowser1.Document.InvokeScript("showBaoJianMetod", new object[] { "4" });
                    }
                    else if (sjBjMothed == "xf")
                    {
                        webBrowser1.Document.InvokeScript("showBaoJianMetod", new object[] { "5" });
                    }
                }
            }
            //设计/检测 以上是表格中选择的按钮内容

            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZFJSZJL-2017")
            {
                string fjBaojiamethod = TBContext.ProjectFileInfo.GetProjectInforEx("报价方式");
                if (!string.IsNullOrEmpty(fjBaojiamethod))
                {
                    // Fixed mode reads its sub-type from 浮动方式: gdzj gives "1" and gddj gives "2".
                    // The variable then holds that sub-type for the "fl" and "fd" checks below.
                    if (fjBaojiamethod == "gd")//固定
                    {
                        fjBaojiamethod = TBContext.ProjectFileInfo.GetProjectInforEx("浮动方式");//浮动方式
                        if (fjBaojiamethod == "gdzj")
                        {
                            webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "1" });
                        }
                        else if (fjBaojiamethod == "gddj")
                        {
                            webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "2" });
                        }
                    }
                    if (fjBaojiamethod == "fl")
                    {
                        webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "5" });
                    }
                    // Example: 报价方式 "fd" with 浮动方式 "sf" gives layout "3"; "xf" gives "4". A plain
                    // "fl" gives "5".
                    if (fjBaojiamethod == "fd")//浮动
                    {
                        fjBaojiamethod = TBContext.ProjectFileInfo.GetProjectInforEx("浮动方式");//浮动方式
                        if (fjBaojiamethod == "sf")
                        {
                            webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "3" });
                        }
                        else if (fjBaojiamethod == "xf")
                        {
                            webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "4" });
                        }
                    }
                }
            }

            // Same numbering as the block above, but the sub-type comes from 监理浮动方式 and the fixed
            // codes are zj and dj instead of gdzj and gddj.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXFJSZJL-2017"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTJL2017QZ")
            {
                string jlBaojiamethod = TBContext.ProjectFileInfo.GetProjectInforEx("监理报价方式");
                if (!string.IsNullOrEmpty(jlBaojiamethod))
                {
                    if (jlBaojiamethod == "gd")//固定
                    {
                        jlBaojiamethod = TBContext.ProjectFileInfo.GetProjectInforEx("监理浮动方式");//浮动方式
                        if (jlBaojiamethod == "zj")
                        {
                            webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "1" });
                        }
                        else if (jlBaojiamethod == "dj")
                        {
                            webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "2" });
                        }
                    }
                    if (jlBaojiamethod == "fl")
                    {
                        webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "5" });
                    }
                    if (jlBaojiamethod == "fd")//浮动
                    {
                        jlBaojiamethod = TBContext.ProjectFileInfo.GetProjectInforEx("监理浮动方式");//浮动方式
                        if (jlBaojiamethod == "sf")
                        {
                            webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "3" });
                        }
                        else if (jlBaojiamethod == "xf")
                        {
                            webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "4" });
                        }
                    }
                }
            }

            // The four 2020 templates keep the mode code and its sub-type in one value and map it
            // directly, with no second lookup.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2020"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJC2020"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJC2020GJY"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2020GJY"
                )
            {

                string jlBaojiamethod = TBContext.ProjectFileInfo.GetProjectInforEx("监理报价方式");


                // The two testing (JC) variants read 检测报价方式 and replace the supervision value read
                // just above. The supervision (JL) variants keep 监理报价方式.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJC2020"
                    || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJC2020GJY")
                {
                    jlBaojiamethod = TBContext.ProjectFileInfo.GetProjectInforEx("检测报价方式");
                }


                // Case-insensitive: gdzj gives "1", gddj "2", fl "3", xf "5" and gcqdbj "6". Only
                // these five codes cause a call, and none of them gives "4".
                if (!string.IsNullOrEmpty(jlBaojiamethod))
                {
                    if (jlBaojiamethod.ToLower() == "gddj")
                    {
                        webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "2" });
                    }
                    else if (jlBaojiamethod.ToLower() == "gdzj")
                    {
                        webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "1" });
                    }
                    else if (jlBaojiamethod.ToLower() == "fl")
                    {
                        webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "3" });
                    }
                    else if (jlBaojiamethod.ToLower() == "xf")
                    {
                        webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "5" });
                    }
                    else if (jlBaojiamethod.ToLower() == "gcqdbj")
                    {
                        webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "6" });
                    }

                }
            }
            // Uses bjMethod as read at the top of the section. Unlike the generic path, fixed mode
            // here passes the 固定数 value to Initgd instead of calling it with no arguments.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2017GG")
            {
                webBrowser1.Document.InvokeScript("Checked", new object[] { bjMethod });//选择报价方式

                if (bjMethod.ToLower() == "fd")//浮动
                {
                    bjMethod = TBContext.ProjectFileInfo.GetProjectInforEx("浮动方式");//浮动方式
                    webBrowser1.Document.InvokeScript("Initfd", new object[] { bjMethod });
                }
                else if (bjMethod.ToLower() == "gd")
                {
                    bjMethod = TBContext.ProjectFileInfo.GetProjectInforEx("固定数");
                    webBrowser1.Document.InvokeScript("Initgd", new object[] { bjMethod });
                }
                else if (bjMethod.ToLower() == "fl")
                {
                    webBrowser1.Document.InvokeScript("Initfl", new object[] { });
                }
            }
            // The generic testing block earlier has already read the same 检测报价方式 key and mapped
            // bj/fl to showBaoJianMetod. This block instead maps exact-case zj to "1", sf to "5"
            // and dj to "6" on showBaoJiaMethod.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXNNJC2020")
            {
                string jcBjMethod = TBContext.ProjectFileInfo.GetProjectInforEx("检测报价方式");
                if (jcBjMethod == "zj")
                {
                    webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "1" });
                }
                else if (jcBjMethod == "sf")
                {
                    webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "5" });
                }
                else if (jcBjMethod == "dj")
                {
                    webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "6" });
                }
            }

            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZJCFB-2019")
            {
                // Each accepted code has its own page function: rl, fl, qd, zj and dj call Initrl,
                // Initfl, Initqd, Initzj and Initdj. Other values make no call.
                string value = TBContext.ProjectFileInfo.GetProjectInforEx("2019检测报价方式");
                if (!string.IsNullOrEmpty(value))
                {
                    if (value == "rl")
                    {
                        webBrowser1.Document.InvokeScript("Initrl", new object[] { });
                    }
                    else if (value == "fl")
                    {
                        webBrowser1.Document.InvokeScript("Initfl", new object[] { });
                    }
                    else if (value == "qd")
                    {
                        webBrowser1.Document.InvokeScript("Initqd", new object[] { });
                    }
                    else if (value == "zj")
                    {
                        webBrowser1.Document.InvokeScript("Initzj", new object[] { });
                    }
                    else if (value == "dj")
                    {
                        webBrowser1.Document.InvokeScript("Initdj", new object[] { });
                    }


                }
            }

            //定义需求勘察与设计投标函报价表报价方式
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXNNKC")
            {
                // Exact-case matching: zj gives "1", dj gives "2" and sf gives "3".
                string value = TBContext.ProjectFileInfo.GetProjectInforEx("勘察报价方式");
                if (!string.IsNullOrEmpty(value))
                {
                    if (value == "sf")
                    {
                        webBrowser1.Document.InvokeScript("showBaoJianMetod", new object[] { "3" });
                    }
                    else if (value == "dj")
                    {
                        webBrowser1.Document.InvokeScript("showBaoJianMetod", new object[] { "2" });
                    }
                    else if (value == "zj")
                    {
                        webBrowser1.Document.InvokeScript("showBaoJianMetod", new object[] { "1" });
                    }
                }
            }

            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTSYKCSJ2020")
            {

                // The layout here follows the evaluation method code, not a quotation key: that
                // one exact code gives "1", and any other value, including empty, gives "2".
                if (TBContext.ProjectFileInfo.GetProjectInforEx("PBBFCode") == "GXJTSYZHPGF4[KC]")
                {
                    webBrowser1.Document.InvokeScript("showBaoJianMetod", new object[] { "1" });
                }
                else
                {
                    webBrowser1.Document.InvokeScript("showBaoJianMetod", new object[] { "2" });
                }
            }


            //水利水电监理
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLJL2019")
            {
                // The three water-conservancy templates (supervision, survey, design) share one
                // mapping from their own keys: flbj gives "1", zbj gives "2", and other values
                // make no call.
                var value = TBContext.ProjectFileInfo.GetProjectInforEx("水利水电监理报价方式");
                if (value == "flbj")
                {
                    webBrowser1.Document.InvokeScript("showBaoJianMetod", new object[] { "1" });
                }
                else if (value == "zbj")
                {
                    webBrowser1.Document.InvokeScript("showBaoJianMetod", new object[] { "2" });
                }
            }

            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLKC2019")
            {
                var value = TBContext.ProjectFileInfo.GetProjectInforEx("水利水电勘察报价方式");
                if (value == "flbj")
                {
                    webBrowser1.Document.InvokeScript("showBaoJianMetod", new object[] { "1" });
                }
                else if (value == "zbj")
                {
                    webBrowser1.Document.InvokeScript("showBaoJianMetod", new object[] { "2" });
                }
            }
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLSJ2019")
            {
                var value = TBContext.ProjectFileInfo.GetProjectInforEx("水利水电设计报价方式");
                if (value == "flbj")
                {
                    webBrowser1.Document.InvokeScript("showBaoJianMetod", new object[] { "1" });
                }
                else if (value == "zbj")
                {
                    webBrowser1.Document.InvokeScript("showBaoJianMetod", new object[] { "2" });
                }
            }

            // Six codes map in order: flbj "1", gdzj "2", gddj "3", xfxs "4", sfxs "5", qtbj "6".
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTSJ2021")
            {
                var value = TBContext.ProjectFileInfo.GetProjectInforEx("住建设计报价方式");
                if (value == "flbj")
                {
                    webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "1" });
                }
                else if (value == "gdzj")
                {
                    webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "2" });
                }
                else if (value == "gddj")
                {
                    webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "3" });
                }
                else if (value == "xfxs")
                {
                    webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "4" });
                }
                else if (value == "sfxs")
                {
                    webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "5" });
                }
                else if (value == "qtbj")
                {
                    webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "6" });
                }
            }
            //水运监理
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTSYJL2020")
            {
                // flbj gives "1" and gdbj gives "2"; matching is case-sensitive, like every block
                // from GXNNJC2020 on.
                var value = TBContext.ProjectFileInfo.GetProjectInforEx("水运监理报价方式");
                if (value == "flbj")
                {
                    webBrowser1.Document.InvokeScript("showBaoJianMetod", new object[] { "1" });
                }
                else if (value == "gdbj")
                {
                    webBrowser1.Document.InvokeScript("showBaoJianMetod", new object[] { "2" });
                }
            }
            //住建勘察
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTKC2021")
            {
                // Uses the same numbering as the design template above but has no flbj case, so
                // only layouts "2" to "6" can be chosen.
                var value = TBContext.ProjectFileInfo.GetProjectInforEx("住建勘察报价方式");
                if (value == "gdzj")
                {
                    webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "2" });
                }
                else if (value == "gddj")
                {
                    webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "3" });
                }
                else if (value == "xfxs")
                {
                    webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "4" });
                }
                else if (value == "sfxs")
                {
                    webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "5" });
                }
                else if (value == "qtbj")
                {
                    webBrowser1.Document.InvokeScript("showBaoJiaMethod", new object[] { "6" });
                }
            }
            #endregion 填充方式部分

            // Fills the section-number field with the same GCBH value already written to
            // sys_ProjectNo.
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanNo", TBContext.ProjectFileInfo.CurrentProject.GCBH, false);
            // Each info row becomes a field named "sys_" plus its KeyName, for example KeyName
            // "ProjectName" targets sys_ProjectName. Because this runs after the fixed fields,
            // such a row would replace the value written earlier.
            foreach (System.Data.DataRowView gsRow in TBContext.ProjectFileInfo.GetProjectInforEx())
            {
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_" + gsRow["KeyName"].ToString(), gsRow["KeyValue"].ToString(), false);//导入工时参数
            }
            // InitPage runs only after every value and layout call above, so the page script sees
            // the filled form.
            webBrowser1.Document.InvokeScript("InitPage", new object[] { });
            // isOnPrint is inherited state; when printing, the height-list script is skipped and
            // the other calls still run.
            if (!isOnPrint)
            {
                webBrowser1.Document.InvokeScript("AddHeightList", new object[] { });
            }
            webBrowser1.Document.InvokeScript("clearOperBtn", new object[] { });

            // Set only after the whole fill, so code that checks isLoadComplete never sees a
            // half-filled page.
            isLoadComplete = true;
            this.HideOpaqueLayer();
        }
    }
}
