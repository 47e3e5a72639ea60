/*
 * Implements IPrintData as a partial class whose members here produce fixed results. The data
 * getters and helpers return null, IsNeedDesignReport and IsQDInFB return true, StrToDec returns
 * 0, and the setters, CloseAllDwgc, SetXmmxx and the void CreateDataTable have empty bodies.
 * CalHtw is the one member that computes from its argument, multiplying a per-thousand unit price
 * by a rate factor and a summed quantity. The protected static fields are shared by all instances
 * and subclasses, so an assignment through one object is visible to the rest. Subclasses can
 * override the virtual members, such as GetData, GetData_Complex, GetReportData and GetDwgchz, to
 * return other results.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Interface.Interface_Common;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.Model.DeModel;
using Alvorio.WPF.ZaoJia.Model.Model.DeModel.Helper;
using Alvorio.WPF.ZaoJia.Model.Model.Model;
using Alvorio.WPF.ZaoJia.Print.ViewModels;
using Alvorio.WPF.ZaoJia.Print.Views;
using Microsoft.Win32;
using Stimulsoft.Report;
using Stimulsoft.Report.CrossTab;
using Stimulsoft.Report.Engine;
using Stimulsoft.Report.Export;
using Stimulsoft.Report.Print;
using Stimulsoft.Report.Win;
using Stimulsoft.Report.Win.Export;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Data.OleDb;

namespace Alvorio.WPF.ZaoJia.Print
{
    public partial class PrintData : IPrintData
    {
        /// <summary>
        /// Private read-only property. The getter returns null on every call, and with no setter
        /// nothing can give it another value.
        /// </summary>
        private Window _ParentWindow
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Returns true unconditionally. Because it is virtual, a subclass can override it to
        /// return false.
        /// </summary>
        public virtual bool IsNeedDesignReport()
        {
            return true;
        }

        /// <summary>
        /// The body is empty, so the argument is neither read nor stored and the call changes no
        /// state unless a subclass overrides it.
        /// </summary>
        public virtual void SetXm(object _PrintXM)
        {
        }

        /// <summary>
        /// Returns null for any input sequence, including an empty or null one, so a caller must
        /// null-check the result before enumerating it.
        /// </summary>
        private IEnumerable<ZaoJia_GC_Zhys> FilterGcZhys(IEnumerable<ZaoJia_GC_Zhys> e)
        {
            return null;
        }

        /// <summary>
        /// Protected field initialized to null. Subclasses can read and assign it directly.
        /// </summary>
        protected SelectDwgcViewModel vmSelectGc = null;
        /// <summary>
        /// Both parameters are nullable bools, but the body is empty. Neither isShowSoftInfo nor
        /// isShowMessageAgain changes when this is called unless a subclass overrides it.
        /// </summary>
        public virtual void SetValue(bool? _isShowSoftInfo, bool? _isShowMessageAgain)
        {
        }
        /// <summary>
        /// Static, so one value starting at 0 is shared by every instance and subclass.
        /// </summary>
        protected static int EconomizePaperType = 0;
        /// <summary>
        /// Both flags start as true. Being static, each holds one value for all instances rather
        /// than one per report object.
        /// </summary>
        protected static bool isShowSoftInfo = true;
        protected static bool isShowMessageAgain = true;
        /// <summary>
        /// Declared without an initializer, so it is null until some code assigns a dictionary, and
        /// indexing it before then would throw.
        /// </summary>
        protected static Dictionary<string, object> dictionaryShowMessage;
        /// <summary>
        /// Returns null for every key, whether present, missing or null, so a caller cannot tell a
        /// stored null from an absent entry.
        /// </summary>
        protected object GetValueShowMessage(string key)
        {
            return null;
        }

        /// <summary>
        /// The body is empty, so the key and value are discarded and dictionaryShowMessage is left
        /// as it was. A later GetValueShowMessage still returns null.
        /// </summary>
        protected void SetValueShowMessage(string key, object value)
        {
        }
        /// <summary>
        /// Returns null for every category, form name and info string. When omitted, _FormName and
        /// _Info default to empty strings.
        /// </summary>
        public virtual object GetData(object _Gc, string CategoryName, string _FormName = "", string _Info = "")
        {
            return null;
        }
        /// <summary>
        /// Has the same shape as GetData but is keyed by a report identifier string. It also
        /// returns null for any input, so a subclass must override it to supply data.
        /// </summary>
        public virtual object GetData_Complex(object _Gc, string ReportGuid, string _FormName = "", string _Info = "")
        {
            return null;
        }
        protected object GetQdzhSel(ZaoJia_Property _Gc)
        {
            return null;
        }

        protected object GetRcjHzSel(ZaoJia_Property _Gc)
        {
            return null;
        }

        protected object GetDezmSel(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetBt(ZaoJia_Property _Gc)
        {
            return null;
        }
        /// <summary>
        /// All three parameters are optional and default to null. The method returns null whatever
        /// is passed, including the all-default call GetReportData().
        /// </summary>
        protected virtual ReportData GetReportData(ZaoJia_Property _Gc = null, object _Data = null, object _Hj = null)
        {
            return null;
        }

        protected object GetSysData(ZaoJia_Property gc, string source)
        {
            return null;
        }

        /// <summary>
        /// T_Obj is passed by ref, but the body does not assign it, so the caller's Type variable
        /// keeps its previous value. The return value is null.
        /// </summary>
        protected object AnalizeDatasource(object obj, string[] path, ref Type T_Obj)
        {
            return null;
        }
        protected object GetQdxm(ZaoJia_Property _Gc, bool IsUnionDjCs = false)
        {
            return null;
        }
        protected object GetClzg(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetClJG(ZaoJia_Property _Gc)
        {
            return null;
        }

        protected object GetHzList(ZaoJia_Property _Gc)
        {
            return null;
        }
        /// <summary>
        /// 单位工程汇总，也是获取主体列的类型-lb，0:单位工程汇总 1：解算表的主体列
        /// </summary>
        /// <param name="_Gc"></param>
        /// <returns></returns>
        protected virtual object GetDwgchz(ZaoJia_Property _Gc, int ztbLb = 0)
        {
            // Returns null for both ztbLb values described above and for any other integer.
            return null;
        }
        /// <summary>
        /// 单位工程各个人工级差汇总
        /// </summary>
        /// <param name="_Gc"></param>
        /// <returns></returns>
        protected object GetRcjjc(ZaoJia_Property _Gc, int Rcjlb)
        {
            return null;
        }
        /// <summary>
        /// 单位工程人材机汇总
        /// </summary>
        /// <param name="_Gc"></param>
        /// <returns></returns>
        protected object GetDwgcRcjhz(ZaoJia_Property _Gc, int Lb)
        {
            return null;
        }
        /// <summary>
        /// 建设项目人材机明细(工程量明细)
        /// </summary>
        /// <param name="_Gc"></param>
        /// <param name="rcjlb"></param>
        /// <returns></returns>
        protected object GetGcRcjhz(ZaoJia_Property _Gc, int rcjlb, List<ZaoJia_Property> SelectedGc = null)
        {
            // SelectedGc defaults to null. The result is null whether or not a list of projects is
            // passed.
            return null;
        }
        protected object GetGchzfx(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetFmbt(ZaoJia_Property _Gc)
        {
            return null;
        }

        protected object GetYss(ZaoJia_Property _Gc, int lb)
        {
            return null;
        }
        protected object GetDlf(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetHsxx(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetCl(ZaoJia_Property _Gc, int Cllb)
        {
            return null;
        }
        protected object GetRgHz(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetGcljss(ZaoJia_Property _Gc, int jsslb)
        {
            return null;
        }
        protected object Getzyjjzb(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetDfjjzb(ZaoJia_Property _Gc, string CategoryName)
        {
            return null;
        }

        protected object GetQfyfx(ZaoJia_Property _Gc, int lb)
        {
            return null;
        }

        protected object GetGcxmhz(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetJjzh(ZaoJia_Property _Gc)
        {
            return null;
        }

        protected object GetSelectedGcHzRcj(int rcjlb)
        {
            return null;
        }

        protected object GetGczj_zszb(string _Lbmc)
        {
            return null;
        }

        protected object GetFbfx_zszb(string _Lbmc)
        {
            return null;
        }
        protected object GetGcl_zszb(string _Lbmc)
        {
            return null;
        }
        protected object GetXhl_zszb(string _Lbmc)
        {
            return null;
        }
        /***************建设各站人员审核 begin**********************/
        protected object GetJssh_Clzg(ZaoJia_Property _Gc)
        {
            // This method and each other GetJssh_ method between the begin and end markers return
            // null for any argument.
            return null;
        }
        protected object GetJssh_Fbrgycl(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetJssh_Cbrgy13_Cetz(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetJssh_Jgcl(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetJssh_RcjHz(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetJssh_Gcyjcl(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetJssh_JsxmFyhz(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetJssh_JsxmJshz(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetJssh_Gcxmzj_Js(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetJssh_Gcxmzj_Sh(ZaoJia_Property _Gc)
        {
            return null;
        }

        protected object GetJssh_Dwgcfy_Js(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetJssh_Fbfxgcfzj_Js(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetJssh_Csxmfzj_Js(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetJssh_Qtxmfzj_Js(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetJssh_Jrgfzj_Js(ZaoJia_Property _Gc)
        {
            return null;
        }

        protected object GetJssh_Dwgcfy_Sh(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetJssh_Fbfxgcfzj_Sh(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetJssh_Csxmfzj_Sh(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetJssh_Qtxmfzj_Sh(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetJssh_Jrgfzj_Sh(ZaoJia_Property _Gc)
        {
            return null;
        }

        protected object GetJssh_FbfxDb(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetJssh_RcjJcTz(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetJssh_Spxcqz(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetJssh_Fy_JsXm(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetJssh_Jssdd(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetJssh_Cbrgy13_Zstz(ZaoJia_Property _Gc)
        {
            return null;
        }
        protected object GetJssh_ZhdjTz(ZaoJia_Property _Gc)
        {
            return null;
        }
        /// <summary>
        /// Unlike its protected neighbours this one is public, so code outside the class hierarchy
        /// can call it. It still returns null.
        /// </summary>
        public object GetJssh_Gcjlsq(ZaoJia_Property _Gc)
        {
            return null;
        }
        /// <summary>
        /// The Js and Sh variants both return null for any value of the integer provider argument.
        /// </summary>
        protected object GetJssh_Clsbzj_Js(ZaoJia_Property _Gc, int provider)
        {
            return null;
        }
        protected object GetJssh_Clsbzj_Sh(ZaoJia_Property _Gc, int provider)
        {
            return null;
        }
        /***************建设各站人员审核 end**********************/
        protected void CloseAllDwgc()
        {
        }
        /// <summary>
        /// This overload returns null for any arrays and table name. The void overload below takes
        /// an existing DataTable instead.
        /// </summary>
        protected DataTable CreateDataTable(object[] obj, string[] Objname, string tbName)
        {
            return null;
        }

        /// <summary>
        /// The body is empty, so tbData gains no rows or columns and holds afterwards only what the
        /// caller put in it before the call.
        /// </summary>
        protected void CreateDataTable(object[] obj, string[] Objname, DataTable tbData)
        {
        }
        protected object CreateHj(object[] obj, string[] Objname)
        {
            return null;
        }
        protected decimal CalHtw(ZaoJia_GC_Zhys Qdxm, ZaoJia_Property Gc)
        {
            // Computes round((jfdj / 1000) × (1 + ggf_rate / 100) × (sl + wsl), 2) entirely in
            // decimal. For example, jfdj 2500, ggf_rate 10, sl 3 and wsl 1 give 2.5 × 1.1 × 4 =
            // 11.00. Math.Round on a decimal to two digits uses banker's rounding, so 0.125
            // becomes 0.12 and 0.135 becomes 0.14.
            return Math.Round((Qdxm.xmDj.jfdj.Value / 1000) * (1 + Qdxm.xmDj.ggf_rate.Value / 100) * (Qdxm.xmSl.sl + Qdxm.xmSl.wsl), 2);
        }
        #region 典型工程
        /// <summary>
        /// Returns null for every input string, including null and empty ones.
        /// </summary>
        protected string GetDekRcjBh(string oldBh)
        {
            return null;
        }
        #endregion
        /// <summary>
        /// Returns true for any item and any fbYsid, so a caller that filters with it keeps every
        /// entry.
        /// </summary>
        protected bool IsQDInFB(ZaoJia_GC_Zhys zhys, int fbYsid)
        {
            return true;
        }
        /// <summary>
        /// Returns null whatever fb is passed.
        /// </summary>
        protected ZaoJia_GC_Zhys GetFbxj(ZaoJia_GC_Zhys fb)
        {
            return null;
        }

        /// <summary>
        /// Static, so it can be called without an instance. It returns null for any project,
        /// including null.
        /// </summary>
        protected static ReportData.ReportInfo GetGcInfo(ZaoJia_Property _Gc)
        {
            return null;
        }

        /// <summary>
        /// Static with an empty body, so neither _Gc nor GcInfo is modified.
        /// </summary>
        protected static void SetXmmxx(ZaoJia_Property _Gc, ReportData.ReportInfo GcInfo)
        {
        }
        protected static string GetXmDxMc(ZaoJia_Property _Gc, int lb)
        {
            return null;
        }

        protected static string GetJglx(ZaoJia_Property _Gc)
        {
            return null;
        }
        /// <summary>
        /// One of three overloads, chosen at compile time by the config type of the argument. Each
        /// overload returns null.
        /// </summary>
        protected string GetFymc(ZaoJia_Xt_ZsConfigFbfx fbfx)
        {
            return null;
        }
        protected string GetFymc(ZaoJia_Xt_ZsConfigGcl gcl)
        {
            return null;
        }
        protected string GetFymc(ZaoJia_Xt_ZsConfigXhl gcl)
        {
            return null;
        }
        /// <summary>
        /// Returns 0 for every string, whether numeric, empty or null, so a caller cannot tell a
        /// parsed zero from unparseable input.
        /// </summary>
        protected static decimal StrToDec(string strDec)
        {
            return 0;
        }
        /// <summary>
        /// 证书下的专业类别结构
        /// </summary>
        /// <param name="_Lbmc"></param>
        /// <returns></returns>
        protected List<ZaoJia_Property> GetZsZbZylb(string _Lbmc)
        {
            // Returns null, not an empty list, for any _Lbmc, so callers must null-check before
            // iterating.
            return null;
        }
    }
}
