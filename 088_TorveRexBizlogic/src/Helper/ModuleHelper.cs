/*
 * Builds the module list for the home hall and answers questions about single applications,
 * combining modules parsed from the menu bar XML resource with the application entries in
 * TBContext.PrefectureInfo.applicationlist. For a logged-in user it also uses per-user ordering
 * fetched through Service_Platform. Most lookups by application code work the same way: they first
 * look for exactly one top-level entry whose applicationno equals the code. If that fails, they
 * cut the code at its last '_' to get a parent code and search that parent's childapplist.
 * ChildAppConfigState gives a built-in state from BasicDB flags, which GetChildAppState and
 * GetAppState start from and override with server flags. ChildAppCondition then turns that state
 * into login, user-type and agreement prompts before a child application opens. Shared state is
 * read from the TBContext, AdvanceTBGlobalInfo.gUser and BasicDB.Instance singletons.
 */
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.global;
using TorveRex.Bizlogic.Service;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Enum;
using AlvorioWinLib.Common.Entity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.Bizlogic.Helper
{
    /// <summary>
    /// Static helpers over the context's application list and the menu bar XML. The two nested
    /// types, ChildAppState and ChildAppInfo, carry the results of the state lookups.
    /// </summary>
    public static class ModuleHelper
    {
        #region 配置栏目
        /// <summary>
        /// 重配大厅栏目 考虑从本地获取
        /// </summary>
        /// <param name="tbContext"></param>
        /// <param name="frmBase"></param>
        public static List<EpModule> ResetEpModulesByAppNew(TBContext tbContext, EpHomeBase frmBase, bool ShowConfig = true)
        {
            // Modules are collected here in insertion order and sorted by OrderNum only at the
            // end.
            List<EpModule> resultList = new List<EpModule>();

            // When the interface call has failed, an empty list is returned at once. Not even the
            // XML toolbarcommon modules are added in that case.
            if (TBContext.Instance.IfInterfaceFail)
            {
                return resultList;
            }

            //栏目列表
            List<PrefectureApplication> applicationList = tbContext.PrefectureInfo.applicationlist;

            // With ShowConfig false, the full application list is kept and each entry's orderno is
            // used as its order. With ShowConfig true, the list is narrowed first and the server
            // ordernum takes precedence.
            if (ShowConfig)
            {
                // A logged-in user gets only the applications named by the server homepage
                // configuration. A guest gets only the preselected entries.
                if (AdvanceTBGlobalInfo.gUser.IsLogin)
                {
                    // Collects the local entries that the server configuration names. Menu entries
                    // come first and toolbarcommon entries after them, each group in server order.
                    List<PrefectureApplication> tmpList = new List<PrefectureApplication>();

                    //获取配置的栏目列表
                    //获取项目全流程栏目列表
                    Service_Platform httb = new Service_Platform(new Dictionary<string, object>() {
                { "userguid", AdvanceTBGlobalInfo.gUser.UserGuid },
                { "ProjectType", "menu"},
            });
                    // Each server item is matched to a local entry by guid and by type "menu";
                    // server items with no local match are dropped.
                    List<Entities.PrefectureApplication> items = httb.GetHomepageAppConfigWithDefault();

                    foreach (Entities.PrefectureApplication application in items)
                    {
                        // Find returns the first match, so a duplicate local entry with the same
                        // guid and type is never picked.
                        PrefectureApplication localApp = applicationList.Find((p) => { return p.applicationguid == application.applicationguid && p.applicationtype == "menu"; });
                        if (localApp != null)
                        {
                            // The local entry object itself is updated. The new ordernum therefore
                            // stays on tbContext.PrefectureInfo.applicationlist after this call
                            // returns.
                            localApp.ordernum = application.ordernum;
                            tmpList.Add(localApp);
                        }
                    }
                    //获取项目通用流程栏目列表
                    Service_Platform httbCom = new Service_Platform(new Dictionary<string, object>() {
                { "userguid", AdvanceTBGlobalInfo.gUser.UserGuid },
                { "ProjectType", "toolbarcommon"},
            });
                    // Same matching for the "toolbarcommon" configuration. Each item is paired
                    // only with a local entry of type "toolbarcommon".
                    items = httbCom.GetHomepageAppConfigWithDefault();

                    foreach (Entities.PrefectureApplication application in items)
                    {
                        PrefectureApplication localApp = applicationList.Find((p) => { return p.applicationguid == application.applicationguid && p.applicationtype == "toolbarcommon"; });
                        if (localApp != null)
                        {
                            localApp.ordernum = application.ordernum;
                            tmpList.Add(localApp);
                        }
                    }
                    // Local entries that neither configuration names are now left out of the
                    // module list.
                    applicationList = tmpList;
                }
                else
                {
                    // Without a login, only entries with ispreelection exactly "1" remain.
                    applicationList = applicationList.FindAll(p => p.ispreelection == "1");
                }
            }

            //获取默认栏目列表.
            XmlNodeList xmlMenu = AlvorioWinLib.Common.ResourceHelper.ReadMenuBarXml_From_Resource().SelectNodes("/Application/EpModules/EpModule");

            // Holds every module parsed from the menu XML. Server entries are matched against this
            // list by RelateCode.
            List<EpModule> localList = new List<EpModule>();
            foreach (XmlNode node in xmlMenu)
            {
                // Parsing is delegated to the home form, so each call yields fresh EpModule
                // objects rather than ones shared with an earlier call.
                EpModule module = frmBase.parseXmlNode2EpModule(node);
                localList.Add(module);
                // toolbarcommon modules from the menu file are added before any server entry. A
                // server entry that disables one of them takes it out again below.
                if (module.ModuleType == "toolbarcommon")
                {
                    resultList.Add(module);
                }
            }

            // Each remaining application entry either updates a matching XML module, removes it,
            // creates a link module, or is ignored.
            foreach (PrefectureApplication curAppConfig in applicationList)
            {
                // An entry is skipped when its displatformguids contain the current platform guid.
                // A null displatformguids means the entry is shown on every platform.
                if (curAppConfig.displatformguids == null || !curAppConfig.displatformguids.Contains(tbContext.PrefecturePlatformInfo.platformguid))
                {
                    // Order selection example: with ShowConfig true, ordernum "" and orderno "12"
                    // give 12, and both empty give "0".
                    string order = curAppConfig.ordernum;
                    if (ShowConfig)
                    {
                        if (string.IsNullOrEmpty(order))
                        {
                            order = curAppConfig.orderno;
                        }

                        if (string.IsNullOrEmpty(order))
                        {
                            order = "0";
                        }
                    }
                    else
                    {
                        // Here orderno is used as it is, so an empty string makes Convert.ToInt32
                        // throw a FormatException. Convert.ToInt32 of a null string returns 0.
                        order = curAppConfig.orderno;
                    }

                    int orderno = Convert.ToInt32(order);
                    // XML modules are tied to an entry by RelateCode equal to applicationno.
                    List<EpModule> finds = localList.Where(a => a.RelateCode == curAppConfig.applicationno).ToList();
                    EpModule curModule = null;
                    // When several XML modules share the RelateCode, the entry's type picks
                    // between them. For example, two modules with RelateCode "X" of types menu and
                    // toolbarcommon are narrowed to the menu one for a menu entry.
                    if (finds.Count > 1)
                    {
                        finds = finds.Where(a => a.ModuleType == curAppConfig.applicationtype).ToList();
                    }

                    // A module is used only when exactly one candidate remains. Zero or several
                    // candidates send the entry to the link branch below.
                    if (finds.Count == 1)
                    {
                        curModule = finds[0];
                    }
                    if (curModule != null)
                    {
                        // Any isuse other than "0", including null or empty, counts as enabled.
                        if (curAppConfig.isuse != "0")
                        {
                            curModule.ModuleName = curAppConfig.applicationshowname;
                            // A link entry clears the form assembly and class, so the module
                            // carries ApplicationUrl instead of a form. Its ModuleCode becomes
                            // applicationno plus applicationtype, e.g. "ABC" + "menu" gives
                            // "ABCmenu".
                            if (curAppConfig.isuselink == "1")
                            {
                                curModule.IsUseLink = "1";
                                curModule.ModuleCode = curAppConfig.applicationno + curAppConfig.applicationtype;
                                curModule.ApplicationUrl = curAppConfig.applicationurl;
                                curModule.AssemblyName_Form = "";
                                curModule.FullClassName_Form = "";
                            }
                            curModule.Introduce = curAppConfig.introduction;
                            curModule.OrderNum = orderno;
                            curModule.IfVIP = curAppConfig.isneededvip == "1";
                            curModule.IfShowVip = curAppConfig.ifshowvip == "1";
                            // HideVipIcon is true only for isneededbeta exactly "0". A null
                            // isneededbeta leaves both HideVipIcon and IsBeta false.
                            curModule.HideVipIcon = curAppConfig.isneededbeta == "0";
                            curModule.IsBeta = curAppConfig.isneededbeta == "1";
                            // The XML module type is replaced by the server type. This matters for
                            // later lookups that filter on ModuleType.
                            curModule.ModuleType = curAppConfig.applicationtype;
                            curModule.isneedagree = curAppConfig.isneedagree;
                            curModule.agreement = curAppConfig.agreement;
                            curModule.ApplicationLoginMode = curAppConfig.loginmode;

                            curModule.viptype = curAppConfig.viptype;
                            curModule.viplogo = curAppConfig.viplogo;

                            curModule.logocdnurl = curAppConfig.logocdnurl;
                            curModule.viplogocdnurl = curAppConfig.viplogocdnurl;

                            // Menu entries take logo and toolbarcommon entries take hotlogo. Any
                            // other type keeps the LogoInfo parsed from XML.
                            switch (curAppConfig.applicationtype)
                            {
                                case "menu":
                                    curModule.LogoInfo = curAppConfig.logo;
                                    break;
                                case "toolbarcommon":
                                    curModule.LogoInfo = curAppConfig.hotlogo;
                                    break;
                                default:
                                    break;
                            }

                            // Maps openmode to a FormTarget. An unknown or null openmode keeps the
                            // target parsed from XML.
                            switch (curAppConfig.openmode)
                            {
                                case "open":
                                    curModule.Target = FormTarget.Self;
                                    break;
                                case "browse":
                                    curModule.Target = FormTarget.Blank;
                                    break;
                                case "dialogsmall":
                                    curModule.Target = FormTarget.Dialog_Small;
                                    break;
                                case "dialogbig":
                                    curModule.Target = FormTarget.Dialog_Big;
                                    break;
                                default:
                                    break;
                            }

                            curModule.disPlatformguids = curAppConfig.displatformguids;
                            curModule.applicationGuid = curAppConfig.applicationguid;
                            curModule.ApplicationType = curAppConfig.type;
                            curModule.NeedLogin = curAppConfig.isneededlogin == "1";

                            // The reference check keeps a toolbarcommon module added from XML, or
                            // a module matched by two entries, from appearing twice.
                            if (!resultList.Any(m => ReferenceEquals(m, curModule)))
                            {
                                resultList.Add(curModule);
                            }
                        }
                        else
                        {
                            // A disabled entry removes its module. This matters for toolbarcommon
                            // modules, which are already in the list from the XML pass.
                            resultList.RemoveAll(m => ReferenceEquals(m, curModule));
                        }
                        continue;
                    }
                    else
                    {
                        // With no single XML match, only an enabled link entry produces a module.
                        // Every other unmatched entry is dropped.
                        if (curAppConfig.isuselink == "1" && curAppConfig.isuse != "0")
                        {
                            // Builds a link-only module from the entry. Its RelateCode comes from
                            // applicationno, so later lookups by code still find it.
                            EpModule epModule = new EpModule
                            {
                                IsUseLink = curAppConfig.isuselink,
                                RelateCode = curAppConfig.applicationno,
                                ModuleCode = curAppConfig.applicationno + curAppConfig.applicationtype,
                                ModuleName = curAppConfig.applicationshowname,
                                ApplicationUrl = curAppConfig.applicationurl,
                                Introduce = curAppConfig.introduction,
                                OrderNum = orderno,
                                IfVIP = curAppConfig.isneededvip == "1",
                                IfShowVip = curAppConfig.ifshowvip == "1",
                                HideVipIcon = curAppConfig.isneededbeta == "0",
                                IsBeta = curAppConfig.isneededbeta == "1",
                                ModuleType = curAppConfig.applicationtype,
                                isneedagree = curAppConfig.isneedagree,
                                agreement = curAppConfig.agreement,
                                ApplicationLoginMode = curAppConfig.loginmode,
                                viptype = curAppConfig.viptype,
                                viplogo = curAppConfig.viplogo,
                                logocdnurl = curAppConfig.logocdnurl,
                                viplogocdnurl = curAppConfig.viplogocdnurl,
                            };
                            // Same logo choice as for XML modules. Other types leave LogoInfo at
                            // the EpModule default.
                            switch (curAppConfig.applicationtype)
                            {
                                case "menu":
                                    epModule.LogoInfo = curAppConfig.logo;
                                    break;
                                case "toolbarcommon":
                                    epModule.LogoInfo = curAppConfig.hotlogo;
                                    break;
                                default:
                                    break;
                            }

                            // Empty form names mark the module as link-only, as in the matched
                            // branch.
                            epModule.AssemblyName_Form = "";
                            epModule.FullClassName_Form = "";
                            // Here an unknown openmode leaves Target at the EpModule default,
                            // since there is no XML value to fall back on.
                            switch (curAppConfig.openmode)
                            {
                                case "open":
                                    epModule.Target = FormTarget.Self;
                                    break;
                                case "browse":
                                    epModule.Target = FormTarget.Blank;
                                    break;
                                case "dialogsmall":
                                    epModule.Target = FormTarget.Dialog_Small;
                                    break;
                                case "dialogbig":
                                    epModule.Target = FormTarget.Dialog_Big;
                                    break;
                                default:
                                    break;
                            }
                            epModule.disPlatformguids = curAppConfig.displatformguids;
                            epModule.applicationGuid = curAppConfig.applicationguid;
                            epModule.ApplicationType = curAppConfig.type;
                            epModule.NeedLogin = curAppConfig.isneededlogin == "1";
                            // Added without a duplicate check, so two link entries with the same
                            // code both appear.
                            resultList.Add(epModule);
                        }
                    }
                }
            }

            // OrderBy is a stable sort: modules with equal OrderNum keep insertion order, with XML
            // toolbarcommon modules first and server entries after.
            resultList = resultList.OrderBy(a => a.OrderNum).ToList();
            return resultList;

        }
        /// <summary>
        /// 重配大厅栏目 考虑调接口获取
        /// </summary>
        /// <param name="tbContext"></param>
        public static List<PrefectureApplication> GetPrefectureAppList(TBContext tbContext)
        {
            //栏目列表
            Service_Platform httb = new Service_Platform(new Dictionary<string, object>() {
                { "userguid", AdvanceTBGlobalInfo.gUser.UserGuid },
                { "ProjectType", "1"},
            });
            // Returns the same list instance that ResetEpModulesByAppNew updates ordernum on, so
            // changes made there are visible here.
            return tbContext.PrefectureInfo.applicationlist;
        }

        /// <summary>
        /// 配置大厅栏目
        /// </summary>
        /// <param name="tbContext"></param>
        /// <param name="frmBase"></param>
        public static List<EpModule> ResetEpModulesNoNet(TBContext tbContext, EpHomeBase frmBase)
        {
            List<EpModule> resultList = new List<EpModule>();
            //获取默认栏目列表.
            XmlNodeList xmlMenu = AlvorioWinLib.Common.ResourceHelper.ReadMenuBarXml_From_Resource().SelectNodes("/Application/EpModules/EpModule");

            // The offline variant uses only the menu XML. It needs no context data and no login.
            List<EpModule> localList = new List<EpModule>();
            foreach (XmlNode node in xmlMenu)
            {
                EpModule module = frmBase.parseXmlNode2EpModule(node);
                localList.Add(module);
            }
            // Only menu modules marked IfOutLine are returned, sorted by their XML OrderNum.
            // Toolbarcommon modules are never included.
            return localList.FindAll(p => p.ModuleType == "menu" && p.IfOutLine).OrderBy(a => a.OrderNum).ToList();

        }
        /// <summary>
        /// Returns true when the user may go on to open the child application. It may show a
        /// user-type check, a login form, a message or an agreement prompt first. Only the
        /// VIP/Beta, login and agreement conditions stop it, so Disable and Enable states pass
        /// straight on to the agreement check.
        /// </summary>
        public static bool ChildAppCondition(TBContext context, EpHomeBase frmHomeBase, string applicationCode, string relateCode = "ZZ_001_BASIC", Form form = null)
        {
            ChildAppInfo childApp = GetChildAppState(applicationCode, context, relateCode);
            // Beta is handled like VIP only when BasicDB uses the new VIP system. Otherwise a Beta
            // child goes through the login branch.
            if (childApp.ChildAppState == ChildAppState.Vip || (BasicDB.Instance.IfNewVIPSystem && childApp.ChildAppState == ChildAppState.Beta))
            {
                //{0:VIP,1:公测}版本的应用，{0}需升级专业版(或内部版)才可使用，是否联系客服了解详情
                LoginParams logParam = new LoginParams();
                // Project code, project name and application guid are filled in only when a
                // project is open. Otherwise CheckUserType gets an empty LoginParams.
                if (context.IsOpened)
                {
                    logParam.BiaoDuanBM = context.ProjectFileInfo.CurrentProject.GCBH;
                    logParam.BiaoDuanName = context.ProjectFileInfo.CurrentProject.GCMC;
                    logParam.ApplicationGuid = GetApplicationGuid(applicationCode);
                }
                if (!frmHomeBase.CheckUserType(logParam, form))
                {
                    return false;
                }
            }
            else if (childApp.IsNeedLogin && string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserGuid) && !BasicDB.Instance.AdvancedLoginType.Equals("0"))
            {
                frmHomeBase.ShowLogin();
                // The user guid is read again after ShowLogin, and the method continues only if
                // that login set one.
                if (string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserGuid))
                {

                    MsgBox.ShowInformation("该功能需要先登录!");
                    return false;
                }
            }

            // A null or empty agreement means no prompt. Otherwise cancelling the question ends
            // the method with false.
            if (!string.IsNullOrEmpty(childApp.Agreement) && !MsgBox.ShowQuestionOKCancel(childApp.Agreement, "协议", "取消", 0, 0, true))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Starts from the built-in ChildAppConfigState value and replaces it with the server flags
        /// of the child entry found under the parent relateCode. The built-in value is returned
        /// unchanged when the list, the parent or the child is absent.
        /// </summary>
        public static ChildAppInfo GetChildAppState(string applicationCode, TBContext context, string relateCode = "ZZ_001_BASIC")
        {
            ChildAppInfo childApp = new ChildAppInfo();
            childApp.ChildAppState = ChildAppConfigState(applicationCode, context);
            if (context.PrefectureInfo == null || context.PrefectureInfo.applicationlist == null)
            {
                return childApp;
            }
            // Only the first parent entry with applicationno equal to relateCode is searched.
            List<PrefectureApplication> app = context.PrefectureInfo.applicationlist.FindAll(p => p.applicationno.Equals(relateCode));
            if (app.Count == 0)
            {
                return childApp;
            }
            // Only the first child with a matching applicationno is used.
            var childAppList = app[0].childapplist.Where(child => child.applicationno.Equals(applicationCode)).ToList();
            if (childAppList.Count == 0)
            {
                return childApp;
            }
            // Agreement and IsNeedLogin are set before the state is decided, so even a disabled
            // child carries them.
            if(childAppList[0].isneedagree=="1")
            {
                childApp.Agreement = childAppList[0].agreement;
            }
            if (childAppList[0].isneededlogin == "1")
            {
                childApp.IsNeedLogin = true;
            }
            // Precedence is isuse "0" (Disable), then isneededvip "1" (Vip), then isneededbeta "1"
            // (Beta). For example, isuse "1" with both VIP and beta flags "1" gives Vip.
            if (childAppList[0].isuse == "0")
            {
                childApp.ChildAppState = ChildAppState.Disable;
                return childApp;
            }
            else
            {
                if (childAppList[0].isneededvip == "1")
                {
                    childApp.ChildAppState = ChildAppState.Vip;
                    return childApp;
                }
                if (childAppList[0].isneededbeta == "1")
                {
                    childApp.ChildAppState = ChildAppState.Beta;
                    return childApp;
                }
                // Only the Enable outcome fills ApplicationName. The other outcomes leave it "".
                childApp.ChildAppState = ChildAppState.Enable;
                childApp.ApplicationName = childAppList[0].applicationname;
            }
            return childApp;
        }
        /// <summary>
        /// Like GetChildAppState, but it finds the parent from the code itself instead of a given
        /// relateCode. The entry is searched at top level first, then as a child of the code cut at
        /// its last '_'.
        /// </summary>
        public static ChildAppInfo GetAppState(string applicationCode, TBContext context)
        {
            ChildAppInfo childApp = new ChildAppInfo();
            List<PrefectureApplication> app = new List<PrefectureApplication>();
            // The built-in state stays the result whenever no flags below decide otherwise.
            childApp.ChildAppState = ChildAppConfigState(applicationCode, context);
            if (context.PrefectureInfo == null || context.PrefectureInfo.applicationlist == null)
            {
                return childApp;
            }

            // The searched list is TBContext.Instance's, while the null check above reads the
            // context argument.
            app = TBContext.Instance.PrefectureInfo.applicationlist.FindAll(p => p.applicationno.Equals(applicationCode));
            if (app.Count == 1)
            {
                if (app.Count == 0)
                {
                    return childApp;
                }
                if (app[0].isneedagree == "1")
                {
                    childApp.Agreement = app[0].agreement;
                }
                if (app[0].isneededlogin == "1")
                {
                    childApp.IsNeedLogin = true;
                }
                if (app[0].isuse == "0")
                {
                    childApp.ChildAppState = ChildAppState.Disable;
                    return childApp;
                }
                else
                {
                    if (app[0].isneededvip == "1")
                    {
                        childApp.ChildAppState = ChildAppState.Vip;
                        return childApp;
                    }
                    if (app[0].isneededbeta == "1")
                    {
                        childApp.ChildAppState = ChildAppState.Beta;
                        return childApp;
                    }
                    // At top level, Enable is set only for isuse exactly "1". Other non-"0" values
                    // keep the built-in state.
                    if (app[0].isuse == "1")
                    {
                        childApp.ChildAppState = ChildAppState.Enable;

                        return childApp;
                    }
                }
            }
            else
            {
                // Example: "GC_001_QTDL" gives the parent code "GC_001". A code with no '_' makes
                // LastIndexOf return -1, and Substring then throws ArgumentOutOfRangeException.
                string newapplicationCode = applicationCode.Substring(0, applicationCode.LastIndexOf('_'));
                app = TBContext.Instance.PrefectureInfo.applicationlist.FindAll(p => p.applicationno.Equals(newapplicationCode));
                // The child branch is taken only when exactly one parent entry has the cut code.
                if (app.Count == 1)
                {
                    PrefectureApplication app2 = app[0];
                    var childAppList = app2.childapplist.Where(child => child.applicationno.Equals(applicationCode)).ToList();
                    if (childAppList.Count == 0)
                    {
                        return childApp;
                    }
                    if (childAppList[0].isneedagree == "1")
                    {
                        childApp.Agreement = childAppList[0].agreement;
                    }
                    if (childAppList[0].isneededlogin == "1")
                    {
                        childApp.IsNeedLogin = true;
                    }
                    if (childAppList[0].isuse == "0")
                    {
                        childApp.ChildAppState = ChildAppState.Disable;
                        return childApp;
                    }
                    else
                    {
                        if (childAppList[0].isneededvip == "1")
                        {
                            childApp.ChildAppState = ChildAppState.Vip;
                            return childApp;
                        }
                        if (childAppList[0].isneededbeta == "1")
                        {
                            childApp.ChildAppState = ChildAppState.Beta;
                            return childApp;
                        }
                        // In the child branch, Enable depends on the parent entry's isuse being
                        // "1". Otherwise the built-in state stays.
                        if (app[0].isuse == "1")
                        {
                            childApp.ChildAppState = ChildAppState.Enable;
                            return childApp;
                        }
                    }

                }
            }

            return childApp;
        }

        /// <summary>
        /// Gives a built-in state for a few hard-coded codes from BasicDB flags. Every other code
        /// yields Disable, and GetChildAppState and GetAppState start from this value.
        /// </summary>
        public static ChildAppState ChildAppConfigState(string applicationCode, TBContext context)
        {
            switch (applicationCode)
            {
                case "GC_001_QTDL":
                    // Without template handling, this code is disabled whatever the VIP settings
                    // say.
                    if (!context.BasicDB.HandleTemplate)
                    {
                        return ChildAppState.Disable;
                    }
                    // The VipCheckFunction test is case-insensitive: for example "QTDL,XX" lowered
                    // to "qtdl,xx" contains "qtdl" and gives Vip.
                    if (!string.IsNullOrEmpty(context.BasicDB.VipCheckFunction) && context.BasicDB.VipCheckFunction.ToLower().Contains("qtdl"))
                    {
                        return ChildAppState.Vip;
                    }
                    else
                    {
                        return ChildAppState.Enable;
                    }
                case "GC_014_TPBXR":
                    // Only IsSupportBatchSign exactly "1" gives Vip. Any other value breaks out to
                    // Disable.
                    if (context.BasicDB.IsSupportBatchSign == "1")
                    {
                        return ChildAppState.Vip;
                    }
                    break;
                case "GC_015_PDBS":
                    // Vip requires the advanced edition with the project BS check shown. Otherwise
                    // the state is Disable.
                    if (context.BasicDB.AdvancedEdition && !context.BasicDB.HideProjectBSCheck)
                    {
                        return ChildAppState.Vip;
                    }
                    break;
                case "CG_011_PDBS":
                    // In the advanced edition, IsNeedCheckBS gives Enable and its absence gives
                    // Vip. Outside it, the state is Disable.
                    if (context.BasicDB.AdvancedEdition)
                    {
                        if (context.BasicDB.IsNeedCheckBS)
                        {
                            return ChildAppState.Enable;
                        }
                        else
                        {
                            return ChildAppState.Vip;
                        }
                    }
                    break;
                case "GC_021_TPDRXR":
                    // IsSupportBatchImport exactly "1" gives Enable. Any other value reaches the
                    // final Disable.
                    if (context.BasicDB.IsSupportBatchImport == "1")
                    {
                        return ChildAppState.Enable;
                    }
                    else if (context.BasicDB.IsSupportBatchImport == "1")
                    {
                        return ChildAppState.Vip;
                    }
                    break;
                default:
                    return ChildAppState.Disable;
            }
            // Reached by every case that breaks, so an unmatched flag combination means Disable.
            return ChildAppState.Disable;
        }
        /// <summary>
        /// Returns the first XML module whose ModuleCode equals itemCode, or null when none does.
        /// </summary>
        public static EpModule GetPlugInActionFormByItemCode(string itemCode, EpHomeBase frmHomeBase)
        {
            // The resource is read outside the try, so a failure while reading it reaches the
            // caller rather than becoming null.
            XmlDocument xDoc = AlvorioWinLib.Common.ResourceHelper.ReadMenuBarXml_From_Resource();

            try
            {
                XmlNodeList XmlActionForm = xDoc.SelectNodes("/Application/EpModules/EpModule");
                foreach (XmlNode node in XmlActionForm)
                {
                    EpModule module = frmHomeBase.parseXmlNode2EpModule(node);

                    // Equals is case-sensitive. A module with a null ModuleCode throws here, and
                    // the catch then ends the search with null.
                    if (module.ModuleCode.Equals(itemCode))//从返回的XML（资源、MenuBar.xml）查找  是否存在  和传入字符串   一样的  itemCode.
                    {
                        return module;
                    }
                }
            }
            catch
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// Returns every XML module except those bound to "BaoHanVisible" while
        /// BasicDB.Instance.BaoHanLinkUrl is empty. Returns null if parsing throws.
        /// </summary>
        public static List<EpModule> GetMainFormExtsByItemCode(EpHomeBase frmHomeBase)
        {
            List<EpModule> list = new List<EpModule>();

            XmlDocument xDoc = AlvorioWinLib.Common.ResourceHelper.ReadMenuBarXml_From_Resource();

            try
            {
                XmlNodeList XmlActionForm = xDoc.SelectNodes("/Application/EpModules/EpModule");

                foreach (XmlNode node in XmlActionForm)
                {
                    EpModule module = frmHomeBase.parseXmlNode2EpModule(node);

                    // Braces are trimmed before comparing, so "{BaoHanVisible}" matches. Such a
                    // module is kept only once BaoHanLinkUrl is set.
                    if (string.IsNullOrEmpty(module.VisibleBindInfo)
                        || module.VisibleBindInfo.TrimEnd('}').TrimStart('{') != "BaoHanVisible"
                        || !string.IsNullOrEmpty(BasicDB.Instance.BaoHanLinkUrl))
                    {
                        list.Add(module);
                    }
                }

                return list;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Resolves the code to a guid the same way as GetApplicationGuid and writes a function
        /// access log for it. Nothing is logged when no unique top-level entry or child is found.
        /// </summary>
        public static void AddFunsLogByCode(TBContext context, string applicationCode)
        {
            if (context.PrefectureInfo == null)
            {
                return;
            }
            if (context.PrefectureInfo.applicationlist == null)
            {
                return;
            }
            AccessLogHelper accessLog = new AccessLogHelper();
            List<PrefectureApplication> app = new List<PrefectureApplication>();
            app = context.PrefectureInfo.applicationlist.FindAll(p => p.applicationno.Equals(applicationCode));
            // A top-level match needs exactly one entry. Duplicates fall through to the parent
            // lookup.
            if (app.Count == 1)
            {
                accessLog.AddFuncLog(app[0].applicationguid);
            }
            else
            {
                // The code is cut at its last '_' to find the parent, so a code without '_' throws
                // here.
                string newapplicationCode = applicationCode.Substring(0, applicationCode.LastIndexOf('_'));
                app = context.PrefectureInfo.applicationlist.FindAll(p => p.applicationno.Equals(newapplicationCode));
                if (app.Count == 1)
                {
                    PrefectureApplication app2 = app[0];
                    var childAppList = app2.childapplist.Where(child => child.applicationno.Equals(applicationCode)).ToList();
                    // A child is logged only when exactly one child of the parent has the code.
                    if (childAppList.Count == 1)
                    {
                        accessLog.AddFuncLog(childAppList[0].applicationguid);
                    }
                }
            }
        }
        /// <summary>
        /// Same lookup as the two-argument overload, with AppLocation passed through to AddFuncLog.
        /// </summary>
        public static void AddFunsLogByCode(TBContext context, string applicationCode, string AppLocation)
        {
            if (context.PrefectureInfo == null)
            {
                return;
            }
            if (context.PrefectureInfo.applicationlist == null)
            {
                return;
            }
            AccessLogHelper accessLog = new AccessLogHelper();
            List<PrefectureApplication> app = new List<PrefectureApplication>();
            app = context.PrefectureInfo.applicationlist.FindAll(p => p.applicationno.Equals(applicationCode));
            if (app.Count == 1)
            {
                accessLog.AddFuncLog(app[0].applicationguid, AppLocation);
            }
            else
            {
                string newapplicationCode = applicationCode.Substring(0, applicationCode.LastIndexOf('_'));
                app = context.PrefectureInfo.applicationlist.FindAll(p => p.applicationno.Equals(newapplicationCode));
                if (app.Count == 1)
                {
                    PrefectureApplication app2 = app[0];
                    var childAppList = app2.childapplist.Where(child => child.applicationno.Equals(applicationCode)).ToList();
                    if (childAppList.Count == 1)
                    {
                        accessLog.AddFuncLog(childAppList[0].applicationguid, AppLocation);
                    }
                }
            }
        }
        /// <summary>
        /// Same lookup as AddFunsLogByCode, but the entry is written through AddFuncWithExtInfoLog.
        /// </summary>
        public static void AddFuncWithExtInfoLogByCode(TBContext context, string applicationCode)
        {
            if (context.PrefectureInfo == null)
            {
                return;
            }
            if (context.PrefectureInfo.applicationlist == null)
            {
                return;
            }
            AccessLogHelper accessLog = new AccessLogHelper();
            List<PrefectureApplication> app = new List<PrefectureApplication>();
            app = context.PrefectureInfo.applicationlist.FindAll(p => p.applicationno.Equals(applicationCode));
            if (app.Count == 1)
            {
                accessLog.AddFuncWithExtInfoLog(app[0].applicationguid);
            }
            else
            {
                string newapplicationCode = applicationCode.Substring(0, applicationCode.LastIndexOf('_'));
                app = context.PrefectureInfo.applicationlist.FindAll(p => p.applicationno.Equals(newapplicationCode));
                if (app.Count == 1)
                {
                    PrefectureApplication app2 = app[0];
                    var childAppList = app2.childapplist.Where(child => child.applicationno.Equals(applicationCode)).ToList();
                    if (childAppList.Count == 1)
                    {
                        accessLog.AddFuncWithExtInfoLog(childAppList[0].applicationguid);
                    }
                }
            }
        }

        /// <summary>
        /// Maps an application code to its guid. It tries a unique top-level entry first, then a
        /// unique child of the parent code, and returns "" when the list is absent or nothing
        /// matches uniquely.
        /// </summary>
        public static string GetApplicationGuid(string applicationCode)
        {
            if (TBContext.Instance.PrefectureInfo == null)
            {
                return "";
            }
            if (TBContext.Instance.PrefectureInfo.applicationlist == null)
            {
                return "";
            }
            List<PrefectureApplication> app = new List<PrefectureApplication>();
            app = TBContext.Instance.PrefectureInfo.applicationlist.FindAll(p => p.applicationno.Equals(applicationCode));
            if (app.Count == 1)
            {
                return app[0].applicationguid;
            }
            else
            {
                // Example: "GC_001_QTDL" is not a top-level code, so the child "GC_001_QTDL" of
                // parent "GC_001" supplies the guid.
                string newapplicationCode = applicationCode.Substring(0, applicationCode.LastIndexOf('_'));
                app = TBContext.Instance.PrefectureInfo.applicationlist.FindAll(p => p.applicationno.Equals(newapplicationCode));
                if (app.Count == 1)
                {
                    PrefectureApplication app2 = app[0];
                    var childAppList = app2.childapplist.Where(child => child.applicationno.Equals(applicationCode)).ToList();
                    if (childAppList.Count == 1)
                    {
                        return childAppList[0].applicationguid;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// 根据application的主键guid查询对应的functionguid
        /// </summary>
        /// <param name="applicationGuid"></param>
        /// <returns></returns>
        public static string GetFunctionGuid(string applicationGuid)
        {
            // Searches by guid rather than code. A unique top-level entry returns its functionguid
            // directly.
            List<PrefectureApplication> app = new List<PrefectureApplication>();
            app = TBContext.Instance.PrefectureInfo.applicationlist.FindAll(p => p.applicationguid.Equals(applicationGuid));
            if (app.Count == 1)
            {
                return app[0].functionguid;
            }
            else
            {
                // Otherwise every parent's children are scanned in list order. The first parent
                // with exactly one matching child supplies the result, and "" means none did.
                foreach (PrefectureApplication application in TBContext.Instance.PrefectureInfo.applicationlist)
                {
                    var childAppList = application.childapplist.Where(child => child.applicationguid.Equals(applicationGuid)).ToList();
                    if (childAppList.Count == 1)
                    {
                        return childAppList[0].functionguid;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// True only when exactly one advert has this name and it is enabled with locationtype
        /// "down". A missing list or any exception gives false.
        /// </summary>
        public static bool GetAdvertisingStatus(string AdvertisingName)
        {
            try
            {
                if (TBContext.Instance.PrefectureInfo == null || TBContext.Instance.PrefectureInfo.advertlist == null)
                {
                    return false;
                }
                List<PrefectureAdvert> advert = TBContext.Instance.PrefectureInfo.advertlist.FindAll(p => p.advertname.Equals(AdvertisingName));
                if (advert.Count == 1 && advert[0].isuse == "1" && advert[0].locationtype == "down")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// States of an application. Disable, Enable, Vip and Beta are the ones this class assigns,
        /// and Disable is the enum default because its value is 0.
        /// </summary>
        public enum ChildAppState
        {
            Disable = 0,
            Enable = 1,
            Vip = 2,
            Beta = 3,
            None = 4,
            /// <summary>The paid state, which is the VIP state (061 shows the vip image for it).</summary>
            付费态 = Vip,
            // States the callers test (081's forms, 088 SimulateDecrypt, the area plug-ins); no part
            // gives their numbers: chosen, after the others.
            AlreadyUse = 5,
            NeedBuyVIP = 6,
            NeedCheck = 7,
            BaseDataChange = 8,
            FreeInvalid = 9,
            UnLegal = 10,
            HasVip0N = 11,
            HasVip0B1N1 = 12,
            WebOpen = 13,
            Authorized = 14,
            Close = 15,
            First = 16,
            Forbid = 17,
            Locked = 18,
            NotOpened = 19,
            Right = 20,
            ServerOpenNoLoginIt = 21,
            Trial = 22,
            /// <summary>Authenticated: 057's tool box names the Authorized state so.</summary>
            已认证 = Authorized,
            /// <summary>The module is not installed (057 hides its entry). Value chosen: no part gives it.</summary>
            未安装 = 23,
            // States 081's forms test (the VIP bill check, the home function lists); values chosen.
            返回专家模式VIP鉴权 = 24,
            测试期内 = 25,
            半开通 = 26
        }

        /// <summary>Application code of the sign-in check (081's CheckBSFormVip asks the same code when it checks the bill).</summary>
        public const string ApplicationGuid_QD = "1-2-1-3-4-5-33-16-3";
        /// <summary>Application code of the bid check (CheckBSFormVip's code when it checks a bid).</summary>
        public const string ApplicationGuid_EPC = "1-2-1-3-4-3";

        /// <summary>Application codes of the modules whose state the file views ask (the code as text: no part gives it).</summary>
        public static class ModuleState
        {
            /// <summary>The online file view.</summary>
            public const string NetFile = "NetFile";
        }
        /// <summary>
        /// Result of the state lookups. Agreement starts null, which ChildAppCondition treats as no
        /// agreement, and ApplicationName starts "" and is filled only for Enable in
        /// GetChildAppState.
        /// </summary>
        public class ChildAppInfo
        {
            /// <summary>
            /// The field defaults to 0, which is Disable, but both lookups overwrite it with
            /// ChildAppConfigState straight away.
            /// </summary>
            private ChildAppState _ChildAppState;
            public ChildAppState ChildAppState { get => _ChildAppState; set => _ChildAppState = value; }
            private string _Agreement;
            public string Agreement { get => _Agreement; set => _Agreement = value; }

            /// <summary>
            /// Set to true only by a server entry with isneededlogin exactly "1".
            /// </summary>
            private bool _IsNeedLogin = false;
            public bool IsNeedLogin { get => _IsNeedLogin; set => _IsNeedLogin = value; }

            private string _ApplicationName = "";
            public string ApplicationName { get => _ApplicationName; set => _ApplicationName = value; }

        }

        #endregion
    }
}
