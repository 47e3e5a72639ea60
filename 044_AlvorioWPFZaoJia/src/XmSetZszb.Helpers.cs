// Own code written for the build: the helpers 044's XmSetZszbViewModel (转自设置, the unit-indicator settings) calls
// (GlobalFun1's gathering of the units' rows and default settings, the user, log, config and web helpers), in the
// namespace the caller names. No part holds them; written from that caller, with only the members it calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Xml;
using System.Xml.Linq;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.Model.DeModel;
using FyShow = Alvorio.WPF.ZaoJia.ViewModel.FyShow;

namespace Alvorio.WPF.ZaoJia.Common
{
    /// <summary>The kind of a unit's fee property (values chosen).</summary>
    public enum ZskeType
    {
        直接费用 = 1,
        其他费用 = 2
    }

    /// <summary>The signed-in user (set at sign-in; empty until then).</summary>
    internal static class CurUserInfo
    {
        /// <summary>个人编号</summary>
        public static string grbh;
        /// <summary>用户单位编码</summary>
        public static string yhdwbm;
        public static string loginname;
        /// <summary>The user's id-card number, sent as the password of the web service.</summary>
        public static string yhSfz;
    }

    /// <summary>The program's appSettings.</summary>
    internal static class ConfigHelper
    {
        public static string GetAppValue(string key) { return ConfigurationManager.AppSettings[key]; }
    }

    /// <summary>URL encoding and a plain GET request.</summary>
    internal static class WindowsHelper
    {
        public static string UrlEncode(string s) { return HttpUtility.UrlEncode(s ?? string.Empty); }

        public static string CreateRequest(string url)
        {
            using (var web = new WebClient { Encoding = Encoding.UTF8 })
                return web.DownloadString(url);
        }
    }

    /// <summary>A JSON reply as XML under the given root (through Newtonsoft.Json).</summary>
    internal static class JsonToXml
    {
        public static XmlDocument ConvertJson(string json, string root)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeXmlNode(json, root);
        }
    }

    internal static class GlobalFun2
    {
        /// <summary>The program's folder, with a trailing separator.</summary>
        public static string CurDir { get { return AppDomain.CurrentDomain.BaseDirectory; } }
    }

    /// <summary>The settings file imported for a single project (its root element; "zszz" holds the settings).</summary>
    public static class GlobalStatusClass
    {
        public static XElement GuoLvXml { get; set; } = new XElement("GuoLv");
    }

    /// <summary>Gathers the units' rows and makes the default index settings (转自设置) from them.</summary>
    internal static class GlobalFun1
    {
        private const string GclName = "工作量";

        /// <summary>A unit's fee rows go under its ZID (its resource lines too); a project or single is gone through
        /// to its units. Each row is marked with the key and unit it was gathered under.</summary>
        public static void GetDwgcInfoGCL(ZaoJia_Property p, ObservableCollection<ZaoJia_Property> xmtree,
            Dictionary<string, ObservableCollection<CostItem>> fbfxByKey, ObservableCollection<CostLineItem> rcjHzItems)
        {
            if (p == null)
                return;
            if (xmtree != null && !xmtree.Contains(p))
                xmtree.Add(p);
            if (p.dwgc_data != null)
            {
                var rows = new ObservableCollection<CostItem>(FbfxRows(p));
                foreach (CostItem r in rows)
                {
                    r.ZYID = p.ZID;
                    r.ZYID2 = p.ZID;
                }
                if (fbfxByKey != null && p.ZID != null)
                    fbfxByKey[p.ZID] = rows;
                if (rcjHzItems != null)
                    foreach (CostLineItem l in RcjRows(p))
                        rcjHzItems.Add(l);
            }
            if (p.Items != null)
                foreach (ZaoJia_Property c in p.Items)
                    GetDwgcInfoGCL(c, xmtree, fbfxByKey, rcjHzItems);
        }

        /// <summary>Each unit's measure rows (CSXM set) and resource lines go under its ZID.</summary>
        public static void GetCsxmInfo(XmProject_Data xm, Dictionary<string, ObservableCollection<CostItem>> csxmByKey,
            Dictionary<string, ObservableCollection<CostLineItem>> rcjHzByKey)
        {
            if (xm == null || xm.ZaoJia_Property == null)
                return;
            foreach (ZaoJia_Property u in xm.ZaoJia_Property.SelectMany(Units))
            {
                if (u.ZID == null)
                    continue;
                var rows = new ObservableCollection<CostItem>(FbfxRows(u).Where(IsCsxm));
                foreach (CostItem r in rows)
                {
                    r.ZYID = u.ZID;
                    r.ZYID2 = u.ZID;
                }
                if (csxmByKey != null)
                    csxmByKey[u.ZID] = rows;
                if (rcjHzByKey != null)
                    rcjHzByKey[u.ZID] = new ObservableCollection<CostLineItem>(RcjRows(u));
            }
        }

        /// <summary>The unit-price settings of the rows whose fee is shown: all rows (isDefault) or the one row
        /// given. New rows belong to no config yet (ZsConfigZID null).</summary>
        public static ObservableCollection<ZaoJia_Xt_ZsConfigFbfx> GetZszbSzFbfx(ObservableCollection<FyShow> shows,
            IEnumerable<CostItem> rows, bool isDefault, CostItem row)
        {
            var list = new ObservableCollection<ZaoJia_Xt_ZsConfigFbfx>();
            foreach (CostItem c in Chosen(rows, isDefault, row))
                foreach (FyShow f in Shown(shows, c))
                    list.Add(new ZaoJia_Xt_ZsConfigFbfx
                    {
                        ZYID = c.ZYID,
                        C_ZID = f.ID,
                        FBFXZID = c.C_ZID,
                        NameSb = f.Name,
                        DJSJ = c.shjrexpr,
                        CreateMan = CurUserInfo.grbh,
                        CreateTime = DateTime.Now,
                        ModifyMan = CurUserInfo.grbh,
                        ModifyTime = DateTime.Now
                    });
            return list;
        }

        public static ObservableCollection<ZaoJia_Xt_ZsConfigFbfx> GetZszbSzFbfx(ObservableCollection<FyShow> shows,
            IEnumerable<IEnumerable<CostItem>> groups, bool isDefault, CostItem row)
        {
            return GetZszbSzFbfx(shows, groups.SelectMany(g => g), isDefault, row);
        }

        /// <summary>The quantity settings of the rows whose fee is shown: a measure row by its workload (工作量),
        /// a sub-item row by the first fee of its fee table.</summary>
        public static ObservableCollection<ZaoJia_Xt_ZsConfigGcl> GetZszbSzGcl(ObservableCollection<FyShow> shows,
            IEnumerable<CostItem> rows, bool isDefault, CostItem row)
        {
            var list = new ObservableCollection<ZaoJia_Xt_ZsConfigGcl>();
            foreach (CostItem c in Chosen(rows, isDefault, row))
            {
                if (!Shown(shows, c).Any())
                    continue;
                string name = GclNameOf(c);
                if (name == null)
                    continue;
                list.Add(new ZaoJia_Xt_ZsConfigGcl
                {
                    ZYID = c.ZYID,
                    ZhysZID = c.C_ZID,
                    NameSb = name,
                    CreateMan = CurUserInfo.grbh,
                    CreateTime = DateTime.Now,
                    ModifyMan = CurUserInfo.grbh,
                    ModifyTime = DateTime.Now
                });
            }
            return list;
        }

        public static ObservableCollection<ZaoJia_Xt_ZsConfigGcl> GetZszbSzGcl(ObservableCollection<FyShow> shows,
            IEnumerable<IEnumerable<CostItem>> groups, bool isDefault, CostItem row)
        {
            return GetZszbSzGcl(shows, groups.SelectMany(g => g), isDefault, row);
        }

        /// <summary>The consumption settings: one row per shown fee.</summary>
        public static ObservableCollection<ZaoJia_Xt_ZsConfigXhl> GetZszbSzRCJ(ObservableCollection<FyShow> shows)
        {
            var list = new ObservableCollection<ZaoJia_Xt_ZsConfigXhl>();
            if (shows != null)
                foreach (FyShow f in shows)
                    list.Add(new ZaoJia_Xt_ZsConfigXhl
                    {
                        ZYID = f.ID,
                        M_ZYID = f.Z_ZID,
                        NameSb = f.Name,
                        CreateMan = CurUserInfo.grbh,
                        CreateTime = DateTime.Now,
                        ModifyMan = CurUserInfo.grbh,
                        ModifyTime = DateTime.Now
                    });
            return list;
        }

        /// <summary>Downloads a template file to the path (its folder made first).</summary>
        public static void DownZnMb(string url, string path)
        {
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir))
                Directory.CreateDirectory(dir);
            using (var web = new WebClient())
                web.DownloadFile(url, path);
        }

        /// <summary>A property of an expression group (表达式…) is a direct fee.</summary>
        public static ZskeType GetPropertyTypeByProperty(_Property p)
        {
            PropertyGroup g = p.GetParent<PropertyGroup>();
            return g != null && g.StartsWith("表达式") ? ZskeType.直接费用 : ZskeType.其他费用;
        }

        /// <summary>The settings of the rows given, as a settings file: the fee summary (Zhys, the unit's id), then
        /// the unit-price (Fbfx), quantity (Gcl) and consumption (Xhl) rows.</summary>
        public static XDocument BuildZsPz(XmProject_Data xm, Dictionary<string, ObservableCollection<CostItem>> fbfx,
            Dictionary<string, ObservableCollection<CostItem>> csxm, Dictionary<string, ObservableCollection<CostLineItem>> rcjHz)
        {
            ZaoJia_Property unit = xm.ZaoJia_Property.FirstOrDefault();
            string zhysZid = unit == null ? string.Empty : unit.ZID ?? string.Empty;
            var zszz = new XElement("zszz", new XElement("Zhys", new XAttribute("ZID", zhysZid)));
            foreach (var km in fbfx.Concat(csxm))
                foreach (CostItem c in km.Value)
                {
                    zszz.Add(new XElement("Fbfx", new XAttribute("ZYID", km.Key), new XAttribute("ZhysZID", zhysZid),
                        new XAttribute("DJSJ", c.shjrexpr ?? string.Empty), new XAttribute("NameSb", c.Mc ?? string.Empty)));
                    string name = GclNameOf(c);
                    if (name != null)
                        zszz.Add(new XElement("Gcl", new XAttribute("ZYID", km.Key), new XAttribute("ZhysZID", zhysZid),
                            new XAttribute("NameSb", name)));
                }
            foreach (var km in rcjHz)
                zszz.Add(new XElement("Xhl", new XAttribute("ZYID", km.Key), new XAttribute("M_ZYID", km.Key),
                    new XAttribute("NameSb", string.Empty)));
            return new XDocument(new XElement("轻松告价转自设置备份文件", zszz));
        }

        private static IEnumerable<CostItem> Chosen(IEnumerable<CostItem> rows, bool isDefault, CostItem row)
        {
            if (isDefault)
                return rows ?? Enumerable.Empty<CostItem>();
            return row == null ? Enumerable.Empty<CostItem>() : new[] { row };
        }

        private static IEnumerable<FyShow> Shown(ObservableCollection<FyShow> shows, CostItem c)
        {
            if (shows == null)
                return Enumerable.Empty<FyShow>();
            return shows.Where(f => string.Equals(f.ID, c.C_ZID, StringComparison.OrdinalIgnoreCase));
        }

        private static string GclNameOf(CostItem c)
        {
            if (IsCsxm(c))
                return GclName;
            if (c.ZZCSXM_BT == 2)
                return null;
            _Property gz = c.GetHyfTable().FirstOrDefault();
            return gz == null ? null : gz.Name;
        }

        private static bool IsCsxm(CostItem c)
        {
            return !string.IsNullOrEmpty(c.CSXM) && c.CSXM != "0";
        }

        private static IEnumerable<ZaoJia_Property> Units(ZaoJia_Property p)
        {
            if (p.dwgc_data != null)
                yield return p;
            if (p.Items != null)
                foreach (ZaoJia_Property u in p.Items.SelectMany(Units))
                    yield return u;
        }

        private static IEnumerable<CostItem> FbfxRows(ZaoJia_Property u)
        {
            Dwgc_Data d = u.dwgc_data;
            return d == null || d.Dwgc_FbfxData == null ? Enumerable.Empty<CostItem>() : d.Dwgc_FbfxData.Data;
        }

        private static IEnumerable<CostLineItem> RcjRows(ZaoJia_Property u)
        {
            Dwgc_Data d = u.dwgc_data;
            return d == null || d.Dwgc_RcjhzData == null ? Enumerable.Empty<CostLineItem>() : d.Dwgc_RcjhzData.Data.OfType<CostLineItem>();
        }
    }
}

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    /// <summary>Writes the settings' trace lines and errors to the trace output (here, as Alvorio.WPF.ZaoJia.Common.LogHelper
    /// is a namespace in this assembly).</summary>
    internal static class LogHelper
    {
        public static void Log(string text) { System.Diagnostics.Trace.WriteLine(text); }
        public static void Log(Exception ex) { System.Diagnostics.Trace.WriteLine(ex); }
    }
}
