/*
 * Builds and keeps the editable 转自设置 lists for one project: price-analysis rows (ListDjZC),
 * quantity rows (ListGclZC), consumption rows (XhlZcItems), and the cost rows shown beside them
 * (ListZhysShow). LoadData must run first. It fills the cached FbfxByKey, CsxmByKey and RcjHzByKey
 * dictionaries when they are empty. It then either rebuilds the lists from the XML saved in
 * ZsConfig.Zszbsj, keeping only rows whose keys exist in those dictionaries, or asks GlobalFun1
 * for defaults. AutoSetZszb, ShowXmDxZszb and ShowDwgcZszb later edit rows of the same lists from
 * a downloaded template, from GlobalStatusClass.GuoLvXml, or from XML built for one unit project.
 * LoadData and these three methods log and swallow every exception, so a failure leaves the lists
 * partly updated.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.UtilsLib;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.Model.BLLModel;
using Alvorio.WPF.ZaoJia.Model.Model.DeModel;
using System.Xml;
using System.Windows;
namespace Alvorio.WPF.ZaoJia.ViewModel
{
    /// <summary>
    /// Holds the setting lists for one project; Dispose only releases references to some of them
    /// and closes nothing.
    /// </summary>
    public class XmSetZszbViewModel : ModelBase, IDisposable
    {
        public string strMBPath;

        public bool bolReset = false;
        /// <summary>
        /// Backing fields for the six list properties below; _ListXhlZC is exposed as XhlZcItems
        /// rather than under a List-prefixed name.
        /// </summary>
        private ObservableCollection<FyShow> _ListZhysShow;
        private ObservableCollection<FyShow> _ListGclShow;
        private ObservableCollection<FyShow> _ListXhlShow;
        private ObservableCollection<ZaoJia_Xt_ZsConfigFbfx> _ListDjZC;
        private ObservableCollection<ZaoJia_Xt_ZsConfigGcl> _ListGclZC;
        private ObservableCollection<ZaoJia_Xt_ZsConfigXhl> _ListXhlZC;

        /// <summary>
        /// 项目属性
        /// </summary>
        public XmProject_Data CurrentXmProject { get; set; }

        /// <summary>
        /// 单价分析
        /// </summary>
        public Dictionary<string, ObservableCollection<CostItem>> FbfxByKey { get; set; }

        /// <summary>
        /// 措施项目
        /// </summary>
        public Dictionary<string, ObservableCollection<CostItem>> CsxmByKey { get; set; }

        /// <summary>
        /// 人材机汇总
        /// </summary>
        public Dictionary<string, ObservableCollection<CostLineItem>> RcjHzByKey { get; set; }

        /// <summary>
        /// 项目树
        /// </summary>
        public ObservableCollection<ZaoJia_Property> Xmtree { get; set; }

        public ObservableCollection<CostItem> ListZhys { get; set; }

        public ObservableCollection<CostItem> ListCsxm { get; set; }

        /// <summary>
        /// Passed to GlobalFun1.GetDwgcInfoGCL together with each unit project when LoadData finds
        /// FbfxByKey empty.
        /// </summary>
        public ObservableCollection<CostLineItem> RcjHzItems { get; set; }

        /// <summary>
        /// Holds the saved setting record. If it is null, LoadData creates a fresh record and
        /// builds no lists. A non-null Zszbsj is the XML that LoadData restores. Its ZID is stamped
        /// on every restored row and FyShow.
        /// </summary>
        public ZaoJia_Xt_ZsConfig ZsConfig { get; set; }

        /// <summary>
        /// 转自设置-单位工程-直接费用
        /// </summary>
        public ObservableCollection<FyShow> ListZhysShow 
        {
            get
            {
                return _ListZhysShow;   
            }
            // The setter only stores the collection and calls no notification method; LoadData and
            // the import methods replace or edit it in place.
            set
            {
                _ListZhysShow = value;
            }
        }

        /// <summary>
        /// 转自设置-单位工程-工程量
        /// </summary>
        public ObservableCollection<FyShow> ListGclShow
        {
            get
            {
                return _ListGclShow;
            }
            set
            {
                _ListGclShow = value;
            }
        }

        /// <summary>
        /// 转自设置-单位工程-消耗量
        /// </summary>
        public ObservableCollection<FyShow> ListXhlShow
        {
            get
            {
                return _ListXhlShow;
            }
            set
            {
                _ListXhlShow = value;
            }
        }

        /// <summary>
        /// 转自设置-单价分析
        /// </summary>
        public ObservableCollection<ZaoJia_Xt_ZsConfigFbfx> ListDjZC
        {
            get
            {
                return _ListDjZC;
            }
            // LoadData assigns a new collection here instead of clearing the old one, so anything
            // still holding the previous instance keeps the previous rows.
            set
            {
                _ListDjZC = value;
            }
        }

        /// <summary>
        /// 转自设置-工程量
        /// </summary>
        public ObservableCollection<ZaoJia_Xt_ZsConfigGcl> ListGclZC
        {
            get
            {
                return _ListGclZC;
            }
            set
            {
                _ListGclZC = value;
            }
        }

        /// <summary>
        /// 转自设置-人材机汇总
        /// </summary>
        public ObservableCollection<ZaoJia_Xt_ZsConfigXhl> XhlZcItems
        {
            get
            {
                return _ListXhlZC;
            }
            // Backed by _ListXhlZC; LoadData assigns it a new collection and Dispose sets it to
            // null.
            set
            {
                _ListXhlZC = value;
            }
        }


        /// <summary>
        /// 加载转自设置
        /// </summary>
        /// <param name="isXM">项目调用审查结果页面</param>
        public void LoadData(bool isXM)
        {
            // Three stages run in order: cache unit-project cost data, cache measure items, then
            // build the setting lists. The last stage depends on the first two, because saved rows
            // survive only when their keys are found in FbfxByKey and RcjHzByKey.
            try
            {
                // Unit-project data is requested only while FbfxByKey holds nothing, so a second
                // LoadData call reuses the cached dictionaries instead of walking every unit
                // project again.
                if (FbfxByKey == null || FbfxByKey.Count==0)
                { 
                    if (CurrentXmProject.ZaoJia_Property != null)
                    {
                        // Each top-level unit project goes to GlobalFun1.GetDwgcInfoGCL with
                        // Xmtree, FbfxByKey and RcjHzItems; its name is logged first, so a project
                        // that fails can be found in the log.
                        foreach (ZaoJia_Property p in CurrentXmProject.ZaoJia_Property)
                        {
                            LogHelper.Log("加载转自设置-调单位工程:" + p.Name); 
                            //调单位工程
                            GlobalFun1.GetDwgcInfoGCL(p, Xmtree, FbfxByKey, RcjHzItems);

                        }
                    }
                }

                // Measure items are requested for the whole project at once, and only while
                // CsxmByKey is null or empty.
                if (CsxmByKey == null || CsxmByKey.Count == 0)
                {
                    LogHelper.Log("加载转自设置-调措施项目");
                    //调措施项目
                    GlobalFun1.GetCsxmInfo(CurrentXmProject, CsxmByKey, RcjHzByKey);
                } 

                // Without a saved record, a new ZaoJia_Xt_ZsConfig is created with the current
                // user code grbh as creator and modifier, the current time, and the project index
                // ZID. No list is built in this case.
                if(ZsConfig == null)
                {
                    ZsConfig = new ZaoJia_Xt_ZsConfig
                    {
                        CreateMan = CurUserInfo.grbh,
                        CreateTime = DateTime.Now,
                        ModifyMan = CurUserInfo.grbh,
                        ModifyTime = DateTime.Now,
                        XMID = CurrentXmProject.ZaoJia_Index.ZID
                    };
                }
                else
                {
                    // A non-null Zszbsj is parsed and restored; a null Zszbsj falls through to the
                    // defaults from GlobalFun1 further down.
                    if(ZsConfig.Zszbsj!=null)
                    { 
                        LogHelper.Log("加载转自设置-加载已保存的转自设置");
                        //加载已保存的转自设置
                        XDocument doc = null;

                        // All six lists are replaced before parsing, so if XDocument.Parse throws
                        // on malformed text, the catch leaves them empty rather than holding the
                        // earlier rows.
                        ListDjZC = new ObservableCollection<ZaoJia_Xt_ZsConfigFbfx>();
                        ListGclZC = new ObservableCollection<ZaoJia_Xt_ZsConfigGcl>();
                        XhlZcItems = new ObservableCollection<ZaoJia_Xt_ZsConfigXhl>();
                        ListZhysShow = new ObservableCollection<FyShow>();
                        ListGclShow = new ObservableCollection<FyShow>();
                        ListXhlShow = new ObservableCollection<FyShow>(); 
                        doc = XDocument.Parse(ZsConfig.Zszbsj);
                        var xml = doc.Root;// the backup file's root (轻松告价转自设置备份文件(备份项目): the parentheses cannot stand in an XML name)
                        // The saved rows sit under a zszz child of the root; if that child is
                        // missing, xmlConfig is null and the loop below throws into the catch.
                        var xmlConfig = xml.Element("zszz");

                        // Children are dispatched by element name. Fbfx, Gcl and Xhl each hold one
                        // element per saved row, and other names are ignored. Every restored row
                        // is stamped with the current user, the current time and ZsConfig.ZID. A
                        // missing attribute makes .Value throw and ends the load.
                        foreach (var xml_s in xmlConfig.Elements())
                        {
                            if (xml_s.Name.ToString() == "Fbfx")
                            {
                                foreach (var xml_c in xml_s.Elements())
                                {
                                    // Price-analysis rows carry DJSJ and FBFXZID in addition to
                                    // ZYID and NameSb.
                                    ListDjZC.Add(new ZaoJia_Xt_ZsConfigFbfx
                                    {
                                        CreateMan = CurUserInfo.grbh,
                                        CreateTime = DateTime.Now,
                                        ModifyMan = CurUserInfo.grbh,
                                        ModifyTime = DateTime.Now,
                                        ZsConfigZID = ZsConfig.ZID,
                                        ZYID = xml_c.Attribute("ZYID").Value,
                                        NameSb = xml_c.Attribute("NameSb").Value,
                                        DJSJ = xml_c.Attribute("DJSJ").Value,
                                        FBFXZID = xml_c.Attribute("FBFXZID").Value
                                    }); 
                                }
                            }
                            else if (xml_s.Name.ToString() == "Gcl")
                            {
                                foreach (var xml_c in xml_s.Elements())
                                { 
                                    // Quantity rows carry ZhysZID instead of DJSJ and FBFXZID.
                                    ListGclZC.Add(new ZaoJia_Xt_ZsConfigGcl
                                    {
                                        CreateMan = CurUserInfo.grbh,
                                        CreateTime = DateTime.Now,
                                        ModifyMan = CurUserInfo.grbh,
                                        ModifyTime = DateTime.Now,
                                        ZsConfigZID = ZsConfig.ZID,
                                        ZYID = xml_c.Attribute("ZYID").Value,
                                        ZhysZID = xml_c.Attribute("ZhysZID").Value,
                                        NameSb = xml_c.Attribute("NameSb").Value
                                    }); 
                                }
                            }
                            else if (xml_s.Name.ToString() == "Xhl")
                            {
                                foreach (var xml_c in xml_s.Elements())
                                { 
                                    // Consumption rows carry M_ZYID, which the last stage matches
                                    // against RcjHzByKey keys.
                                    XhlZcItems.Add(new ZaoJia_Xt_ZsConfigXhl
                                    {
                                        CreateMan = CurUserInfo.grbh,
                                        CreateTime = DateTime.Now,
                                        ModifyMan = CurUserInfo.grbh,
                                        ModifyTime = DateTime.Now,
                                        ZsConfigZID = ZsConfig.ZID,
                                        ZYID = xml_c.Attribute("ZYID").Value,
                                        M_ZYID = xml_c.Attribute("M_ZYID").Value,
                                        NameSb = xml_c.Attribute("NameSb").Value
                                    }); 
                                }
                            }
                        }

                        // Collects the cost properties to show. It starts from summary nodes
                        // (IsSummary == 1) under the project index and takes their summary
                        // children. From each child's dialog page it takes every _Property across
                        // all tree groups and their groups.
                        var zbfy = from a in CurrentXmProject.ZaoJia_Index.ZaoJia_Property
                                   where a.IsSummary == 1
                                   from b in a.ZaoJia_Property1
                                   where b.IsSummary == 1
                                   from c in b.DialogPage.TreeGroupCollection.SelectMany(t => t.GroupCollection).SelectMany(t => t.PropertyCollection)
                                   where c is _Property
                                   select c;
                        foreach (_Property p in zbfy)
                        {
                            // The FyShow is filled before the block below rewrites p, so it keeps
                            // the values p had before any Local field swap.
                            FyShow fyShow = new FyShow();
                            fyShow.Z_ZID = ZsConfig.ZID;
                            fyShow.ID = p.ID;
                            fyShow.Name = p.Name;
                            fyShow.ShowName = p.Name;
                            fyShow.shjrexpr = p.shjrexpr;
                            fyShow.shExpress = p.shExpress;
                            fyShow.value = p.value;

                            fyShow.shmoney = p.shmoney;
                            fyShow.shwork = p.shwork; 
                            fyShow.shjrexpr = p.shjrexpr;
                            fyShow.shExpress = p.shExpress;
                            fyShow.value = p.value;
                            fyShow.BDonly = p.BDonly;
                            // Only short expression values qualify: non-empty, at most 6
                            // characters, not ending in shmoney or shjrWork. The parent group text
                            // from GetParent<PropertyGroup>() must start with 表达式, and strIndex
                            // must not be one of !171 to !176. Only these properties get their
                            // Local fields swapped in.
                            if(!string.IsNullOrEmpty(p.Value) && p.Value.Length<=6 && p.GetParent<PropertyGroup>().StartsWith("表达式") && p.Value.EndsWith("shmoney")==false && p.Value.EndsWith("shjrWork") == false && p.strIndex!="!171" && p.strIndex != "!172" && p.strIndex != "!173" && p.strIndex != "!174" && p.strIndex != "!175" && p.strIndex != "!176")
                            {  
                                    // The swap rewrites the project property p itself. A 表达式6
                                    // group takes the LocalJrf fields, 表达式7 takes LocalGf, and
                                    // 表达式8 takes LocalClf.
                                    if(p.GetParent<PropertyGroup>().StartsWith("表达式6"))
                                    {
                                        p.Expression = p.ExpressionLocalJrf;
                                        p.Value = p.ValueLocalJrf;
                                        p.shjrexpr = p.shjrexprLocalJrf;
                                        p.value = p.valueLocalJrf;
                                        p.name = p.nameLocalJrf;
                                    }
                                    else if (p.GetParent<PropertyGroup>().StartsWith("表达式7"))
                                    {
                                        p.Expression = p.ExpressionLocalGf;
                                        p.Value = p.ValueLocalGf;
                                        p.shjrexpr = p.shjrexprLocalGf;
                                        p.value = p.valueLocalGf;
                                        p.name = p.nameLocalGf;
                                        continue;//工费不添加到转自设置显示配置
                                    }
                                    else if (p.GetParent<PropertyGroup>().StartsWith("表达式8"))
                                    {
                                        p.Expression = p.ExpressionLocalClf;
                                        p.Value = p.ValueLocalClf;
                                        p.shjrexpr = p.shjrexprLocalClf;
                                        p.value = p.valueLocalClf;
                                        p.name = p.nameLocalClf;
                                    } 
                            } 
                                
                            // Rows from a 表达式7 group never reach this line because of the continue
                            // above; every other collected property adds one FyShow.
                            ListZhysShow.Add(fyShow);
                        }
                          
                        if (ListZhysShow != null)
                        {
                            // DicZsConfig maps a saved row's ZYID to the rows restored for it. It
                            // is keyed by the saved spelling, so each ZYID is added at most once
                            // even when several FbfxByKey keys match it ignoring case.
                            Dictionary<string, ObservableCollection<ZaoJia_Xt_ZsConfigFbfx>> DicZsConfig = new Dictionary<string, ObservableCollection<ZaoJia_Xt_ZsConfigFbfx>>();
                            // Each FbfxByKey key stands for one price-analysis group. Its saved
                            // rows are found by a row whose Z_ZID equals ZsConfig.ZID and whose
                            // ZYID equals the key, ignoring case.
                            foreach (var km in FbfxByKey)
                            { 
                                var License = new ObservableCollection<ZaoJia_Xt_ZsConfigFbfx>();
                                var zyid = string.Empty;
                                foreach (ZaoJia_Xt_ZsConfigFbfx li in ListDjZC)
                                { 
                                    if(li.Z_ZID==ZsConfig.ZID && String.Equals(li.ZYID, km.Key, StringComparison.OrdinalIgnoreCase))
                                    {
                                        zyid = li.ZYID;
                                        break;
                                    }  
                                    
                                }
                                if (!string.IsNullOrEmpty(zyid) && !DicZsConfig.Keys.Any(p=>String.Equals(p,zyid)))
                                {
                                    // Every saved row with that ZYID forms the group, not only the
                                    // first one found.
                                    License = new ObservableCollection<ZaoJia_Xt_ZsConfigFbfx>(ListDjZC.Where(p => String.Equals(p.ZYID, zyid, StringComparison.OrdinalIgnoreCase)));
                                    DicZsConfig.Add(zyid, License);
                                }
                                    
                                // When nothing was saved for this key, GetZszbSzFbfx is asked for
                                // defaults over the shown rows and this key's cost items. Only
                                // rows whose ZsConfigZID is null are kept.
                                if(License.Count()==0)
                                {
                                    //添加默认配置
                                    ObservableCollection<ZaoJia_Xt_ZsConfigFbfx> list = GlobalFun1.GetZszbSzFbfx(ListZhysShow, km.Value, true, null);
                                    License = new ObservableCollection<ZaoJia_Xt_ZsConfigFbfx>(list.Where(t => t.ZsConfigZID == null));
                                }
                                // Shown rows whose shjrexpr contains a comma and 表达 are
                                // expression-based. Each one is compared with the cost item in
                                // this key's list whose C_ZID equals the row's ID.
                                ListZhysShow.Where(p => p.shjrexpr != null && p.shjrexpr.Contains(",") && p.shjrexpr.Contains("表达")).ForEach(fyShow => { 
                                    CostItem zp = km.Value.FirstOrDefault(p => p.C_ZID == fyShow.ID);
                                    // When the part just before the last equals shwork printed
                                    // with two decimals, the last part is dropped. For example,
                                    // 表达式A,3.00,5 with shwork 3 gives ss[1] = 3.00, so shjrexpr
                                    // becomes 表达式A,3.00. With four parts the same test applies to
                                    // ss[2].
                                    string[] ss = fyShow.shjrexpr.Split(',');
                                    if (ss.Length == 3 && ss[1] == fyShow.shwork.ToString("f2"))
                                    {
                                        fyShow.shjrexpr = ss[0] + "," + ss[1];
                                    }
                                    else if (ss.Length == 4 && ss[2] == fyShow.shwork.ToString("f2"))
                                    {
                                        fyShow.shjrexpr = ss[0] + "," + ss[1] + "," + ss[2];
                                    }  
                                    
                                    // Extra rows for one cost item are requested only when its
                                    // expression differs from the shown one and the group has no
                                    // row named after the shown row yet, so repeated loads do not
                                    // add the same row again.
                                    if (fyShow.shjrexpr != zp.shjrexpr && !License.Any(p=>p.NameSb==fyShow.Name))
                                    {
                                        // Passing false and the single cost item zp asks
                                        // GetZszbSzFbfx for rows for that item instead of the
                                        // default set; again, only rows with a null ZsConfigZID
                                        // are taken.
                                        ObservableCollection<ZaoJia_Xt_ZsConfigFbfx> list = GlobalFun1.GetZszbSzFbfx(ListZhysShow, km.Value, false, zp); 
                                        foreach (ZaoJia_Xt_ZsConfigFbfx z in list.Where(t => t.ZsConfigZID == null))
                                        {
                                            License.Add(z);
                                        }
                                    }

                                    //修改原来保存的错误值
                                    if(ss.Length == 3 &&( fyShow.Name == "人工费" || fyShow.Name == "直接费:人工费" || fyShow.Name == "安装费" || fyShow.Name == "消防及安全文明施工费"))
                                    {   
                                        License.Where(p => p.NameSb == fyShow.Name).ForEach(p => { p.DJSJ = ss[0] + "," + ss[1] + "," + ss[2]; });
                                        zp.shjrexpr = ss[0] + "," + ss[1] + "," + ss[2];
                                        zp.Histroyshjrexpr = zp.shjrexpr; 
                                    } 
                                });
                            }
                            // The list is rebuilt only from the collections stored in DicZsConfig,
                            // so saved rows whose ZYID matched no FbfxByKey key are dropped.
                            ListDjZC = new ObservableCollection<ZaoJia_Xt_ZsConfigFbfx>(DicZsConfig.Values.SelectMany(t => t));
                        }
                        if (ListGclZC != null)
                        {
                            Dictionary<string, ObservableCollection<ZaoJia_Xt_ZsConfigGcl>> DicZsConfig = new Dictionary<string, ObservableCollection<ZaoJia_Xt_ZsConfigGcl>>();
                            // Quantity rows are matched per cost item rather than per key: a saved
                            // row belongs to the item whose C_ZID equals the row's ZYID, ignoring
                            // case.
                            foreach (var km in FbfxByKey)
                            {
                                foreach (CostItem z in km.Value)
                                {
                                    // Items flagged IsCfgclgz == 1 are left out unless the project
                                    // merges them through IsMergeCfsz.
                                    if(CurrentXmProject.IsMergeCfsz==false && z.IsCfgclgz == 1)
                                    {
                                        continue;
                                    }
                                    var License = new ObservableCollection<ZaoJia_Xt_ZsConfigGcl>();
                                    var zyid = string.Empty;
                                    foreach (ZaoJia_Xt_ZsConfigGcl li in ListGclZC)
                                    {
                                        if (li.Z_ZID == ZsConfig.ZID && String.Equals(li.ZYID,z.C_ZID,StringComparison.OrdinalIgnoreCase))
                                        {
                                            zyid = li.ZYID;
                                            break;
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(zyid) && !DicZsConfig.Keys.Any(p => String.Equals(p, zyid)))
                                    {                                    
                                        License = new ObservableCollection<ZaoJia_Xt_ZsConfigGcl>(ListGclZC.Where(p => String.Equals(p.ZYID, zyid, StringComparison.OrdinalIgnoreCase)));
                                        DicZsConfig.Add(zyid, License);
                                    } 
                                    // With no saved rows for this item, the defaults come from
                                    // GetZszbSzGcl over the whole key list, keeping rows whose
                                    // ZsConfigZID is null.
                                    if (License.Count() == 0)
                                    {
                                        //添加默认配置
                                        ObservableCollection<ZaoJia_Xt_ZsConfigGcl> list = GlobalFun1.GetZszbSzGcl(ListZhysShow, km.Value, true, null);
                                        License = new ObservableCollection<ZaoJia_Xt_ZsConfigGcl>(list.Where(t => t.ZsConfigZID == null));
                                    }
                                    // Items with no CSXM (empty or 0) are checked through their
                                    // first GetHyfTable entry, except when ZZCSXM_BT is 2, which
                                    // adds nothing. Items with a CSXM only need a row named 工作量.
                                    if (string.IsNullOrEmpty(z.CSXM) || z.CSXM == "0")
                                    {
                                        if (z.ZZCSXM_BT == 2)
                                        {

                                        }
                                        else
                                        {
                                            var gz = z.GetHyfTable().FirstOrDefault();
                                            if (gz != null)
                                            {
                                                // Rows for the item are added when the entry's Value
                                                // differs from Histroyshjrexpr and no row is named
                                                // after the entry yet.
                                                if (gz.Value != z.Histroyshjrexpr && !License.Any(p => p.NameSb == gz.Name))
                                                {
                                                    ObservableCollection<ZaoJia_Xt_ZsConfigGcl> list = GlobalFun1.GetZszbSzGcl(ListZhysShow, km.Value, false, z);
                                                    foreach (ZaoJia_Xt_ZsConfigGcl z2 in list.Where(t => t.ZsConfigZID == null))
                                                    {
                                                        License.Add(z2);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // An item with a measure-item code gets its rows from
                                        // GetZszbSzGcl only once the group has no 工作量 row.
                                        if (!License.Any(p => p.NameSb == "工作量"))
                                        {
                                            ObservableCollection<ZaoJia_Xt_ZsConfigGcl> list = GlobalFun1.GetZszbSzGcl(ListZhysShow, km.Value, false, z);
                                            foreach (ZaoJia_Xt_ZsConfigGcl z2 in list.Where(t => t.ZsConfigZID == null))
                                            {
                                                License.Add(z2);
                                            }
                                        }
                                    }
                                }
                            }
                            // As with price analysis, only the collections registered in
                            // DicZsConfig reach the rebuilt ListGclZC.
                            ListGclZC = new ObservableCollection<ZaoJia_Xt_ZsConfigGcl>(DicZsConfig.Values.SelectMany(t => t));
                        }

                        if (XhlZcItems != null)
                        { 
                            // re gathers the consumption rows kept. A key keeps rows when a saved
                            // row with Z_ZID equal to ZsConfig.ZID has an M_ZYID equal to the key,
                            // ignoring case. All saved rows that share that row's ZYID are then
                            // taken.
                            List<ZaoJia_Xt_ZsConfigXhl> re = new List<ZaoJia_Xt_ZsConfigXhl>();
                            foreach (var km in RcjHzByKey)
                            {
                                
                                    var License = new List<ZaoJia_Xt_ZsConfigXhl>();
                                    var zyid = string.Empty;
                                    foreach (ZaoJia_Xt_ZsConfigXhl li in XhlZcItems)
                                    { 
                                        if (li.Z_ZID == ZsConfig.ZID && String.Equals(li.M_ZYID, km.Key, StringComparison.OrdinalIgnoreCase))
                                        {
                                            zyid = li.ZYID;
                                            break;
                                        }
                                    }
                                    if(!string.IsNullOrEmpty(zyid))
                                    {
                                        License = XhlZcItems.Where(p => String.Equals(p.ZYID, zyid, StringComparison.OrdinalIgnoreCase)).ToList();
                                        // Nothing removes duplicates here, so two keys that
                                        // resolve to the same ZYID add that group twice.
                                        re = re.Concat(License).ToList();
                                    } 
                                
                            }
                            XhlZcItems = new ObservableCollection<ZaoJia_Xt_ZsConfigXhl>(re);
                        }
                        
                    }
                    else
                    { 
                        LogHelper.Log("加载转自设置-加载默认设置");
                        //加载默认设置
                        if(CurrentXmProject.IsMergeCfsz==false)
                        { 
                            ListDjZC = GlobalFun1.GetZszbSzFbfx(ListZhysShow, FbfxByKey.Values.Where(p => p.Any(k => k.IsCfgclzb != 1)), true, null);
                        }else
                        {
                            ListDjZC = GlobalFun1.GetZszbSzFbfx(ListZhysShow, FbfxByKey.Values, true, null);
                        }
                        // Quantity defaults always use every list regardless of IsMergeCfsz, and
                        // consumption defaults come from GetZszbSzRCJ using the shown rows alone.
                        ListGclZC = GlobalFun1.GetZszbSzGcl(ListZhysShow, FbfxByKey.Values, true, null);
                        XhlZcItems = GlobalFun1.GetZszbSzRCJ(ListZhysShow); 
                    } 
                }
                  
            }
            catch (Exception ex)
            {
                // Any exception ends the load here after logging; lists already replaced keep
                // whatever they held at that point.
                LogHelper.Log(ex);
            }
        } 

        /// <summary>
        /// Returns the largest GXH found in b and, recursively, in every ZaoJia_Property1 child
        /// list, starting from a. For example, a = 0 over a node with GXH 3 whose child has GXH 7
        /// gives 7. An empty list returns a unchanged.
        /// </summary>
        private int PropertyMaxGXH(int a, IList<ZaoJia_Property> b)
        {
            foreach (ZaoJia_Property r in b)
            {
                if (r.GXH > a)
                {
                    a = r.GXH;
                }
                if (r.ZaoJia_Property1 != null && r.ZaoJia_Property1.Count >= 1)
                {
                    a = PropertyMaxGXH(a, r.ZaoJia_Property1);
                }
            }
            return a;
        }

        /// <summary>
        /// 自动设置转自指标
        /// </summary>
        public void AutoSetZszb()
        {
            // Looks up the newest template path on the web service, downloads that XML template,
            // and copies its values into existing rows; no rows are added or removed.
            try
            {
                // Picks one row: the newest by xgsj, non-deleted (dellock=0), with parabh among
                // four template codes and parabm containing the user's unit code yhdwbm with
                // single quotes doubled. A null code becomes like '%%', which matches any non-null
                // parabm.
                string sqlExcel = "select * from oa_paradeption where parabh in ('zh_zb','zh_zbkcfzb','zh_fbfxzb','zh_fbfxkcfzb') and parabm like '%" + (CurUserInfo.yhdwbm ?? string.Empty).Replace("'", "''") + "%' and dellock=0 order by xgsj desc FETCH FIRST 1 ROWS ONLY";
                string strUrl = ConfigHelper.GetAppValue("WebServiceUrl");
                string userName = CurUserInfo.loginname;
                string pwd = CurUserInfo.yhSfz;
                // The query runs through CommExpExterForJson.jsp under the WebServiceUrl setting.
                // loginname and yhSfz are sent as the username and pwd parameters, each
                // URL-encoded.
                string sUrl = strUrl + "/sys/CommExpExterAttri/CommExpExterForJson.jsp?username=" + WindowsHelper.UrlEncode(userName) + "&pwd=" + WindowsHelper.UrlEncode(pwd) + "&sql=" + WindowsHelper.UrlEncode(sqlExcel);
                string strResult = WindowsHelper.CreateRequest(sUrl);
                string strMBUrl = string.Empty;
                // The JSON reply is converted to XML under a returns root, and a returns/json node
                // with children carries the path in parapath. If that node is missing, n is null
                // and the catch ends the method.
                XmlDocument doc = JsonToXml.ConvertJson(strResult, "returns");
                XmlNode n = doc.SelectSingleNode("/returns/json");
                if (n.HasChildNodes)
                {
                    strMBUrl = n.SelectSingleNode("parapath").InnerText.Trim();
                }
                if (!string.IsNullOrEmpty(strMBUrl))
                {
                    // The local file name is the last segment after /caImg is removed, so
                    // /caImg/mb/a.xml gives a.xml. The download request still passes strMBUrl
                    // unchanged as archivepath.
                    string tempUrl = strMBUrl.Replace("/caImg", "");
                    sUrl = strUrl + "/sys/CommDownLoadFile.jsp?username=" + WindowsHelper.UrlEncode(userName) + "&pwd=" + WindowsHelper.UrlEncode(pwd) + "&archivepath=" + strMBUrl;
                    string filename = tempUrl.Substring(tempUrl.LastIndexOf("/") + 1);
                    // The template is saved under temporary/<JobNumber>/ inside GlobalFun2.CurDir
                    // and loaded back from that same path.
                    string path = Alvorio.WPF.ZaoJia.Common.GlobalFun2.CurDir + "temporary/" + CurrentXmProject.ZaoJia_Labour.JobNumber + "/";
                    GlobalFun1.DownZnMb(sUrl, path + filename);
                    XDocument mbDoc = XDocument.Load(path + filename);

                    if (ListDjZC != null)
                    {
                        // Each price-analysis row takes szsj from the first Fbfx element anywhere
                        // in the template whose gljbz equals its FBFXZID, ignoring case. Rows
                        // without a match keep their DJSJ. An Fbfx element without gljbz reached
                        // during the search throws and stops the method.
                        foreach (ZaoJia_Xt_ZsConfigFbfx c in ListDjZC)
                        {
                            var de = mbDoc.Descendants("Fbfx").Where(p => String.Equals(p.Attribute("gljbz").Value, c.FBFXZID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                            if (de != null)
                            {
                                c.DJSJ = de.Attribute("szsj").Value;
                            }

                        }
                    }

                    if (ListGclZC != null)
                    {
                        // Quantity rows are matched to Fbgcl elements by bgz against ZhysZID, and
                        // szsj is written into NameSb rather than DJSJ.
                        foreach (ZaoJia_Xt_ZsConfigGcl c in ListGclZC)
                        {
                            var de = mbDoc.Descendants("Fbgcl").Where(p => String.Equals(p.Attribute("bgz").Value, c.ZhysZID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                            if (de != null)
                            {
                                c.NameSb = de.Attribute("szsj").Value;
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex);
            }

        }

        /// <summary>
        /// 导入单项目转自指标
        /// </summary>
        public void ShowXmDxZszb(ZaoJia_Property zp)
        {
            // Applies the zszz section of GlobalStatusClass.GuoLvXml to one project property zp.
            // Shown rows are refilled from zp, and rows with no counterpart in the import or in zp
            // are removed. The remaining rows take the imported values. Nothing happens when the
            // section is absent.
            try
            {
                XElement xml = GlobalStatusClass.GuoLvXml.Element("zszz");
                if (xml != null)
                {
                    // The import key is the value of the ZYID property inside the group described
                    // as 主要id值 in zp's first tree group. Any missing step in that chain throws,
                    // and the catch ends the import.
                    var zyid = zp.DialogPage.TreeGroupCollection.FirstOrDefault().GroupCollection.Where(p => String.Equals(p.Description, "主要id值", StringComparison.OrdinalIgnoreCase)).FirstOrDefault().PropertyCollection.Where(p => String.Equals(p.Name, "ZYID", StringComparison.OrdinalIgnoreCase)).FirstOrDefault().value;

                    if (ListZhysShow != null)
                    {
                        // ToArray takes a snapshot, so rows can be removed from ListZhysShow
                        // inside the loop. A row stays only if zp has a _Property with the same
                        // ID, ignoring case.
                        foreach (FyShow fyShow in ListZhysShow.ToArray())
                        {
                            _Property fy = zp.DialogPage.TreeGroupCollection.SelectMany(p => p.GroupCollection).SelectMany(t => t.PropertyCollection).Where(p => p is _Property && String.Equals((p as _Property).ID, fyShow.ID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault() as _Property;
                            fyShow.shExpress = null;
                            fyShow.value = null;

                            if (fy != null)
                            {
                                // Both sides' shExpress and value are cleared first, so the copies
                                // below carry null for those two fields.
                                fy.shExpress = null;
                                fy.value = null;

                                fyShow.shmoney = fy.shmoney;
                                fyShow.shwork = fy.shwork;
                                fyShow.shjrexpr = fy.shjrexpr;
                                fyShow.shExpress = fy.shExpress;
                                fyShow.value = fy.value;
                                fyShow.BDonly = fy.BDonly;

                                fyShow.Expression = fy.Expression;
                                fyShow.Value = fy.Value;
                                fyShow.shjrexpr = fy.shjrexpr;
                                fyShow.value = fy.value;
                                fyShow.name = fy.name;
                            } 
                            else
                            {
                                ListZhysShow.Remove(fyShow);
                            }
                        }
                    }

                    // A price-analysis row survives only if the import has an Fbfx element with
                    // the row's ZYID and a ZhysZID equal to the import key, and zp still has a
                    // property whose ID equals the row's C_ZID. The row then takes DJSJ and NameSb
                    // from that element.
                    if (ListDjZC != null)
                    {
                        foreach (ZaoJia_Xt_ZsConfigFbfx c in ListDjZC.ToArray())
                        {
                            var de = xml.Descendants("Fbfx").Where(p => String.Equals(p.Attribute("ZYID").Value, c.ZYID, StringComparison.OrdinalIgnoreCase) && String.Equals(p.Attribute("ZhysZID").Value, zyid, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                            if (de != null)
                            {
                                c.DJSJ = de.Attribute("DJSJ").Value;
                                c.NameSb = de.Attribute("NameSb").Value;
                                _Property fy = zp.DialogPage.TreeGroupCollection.SelectMany(p => p.GroupCollection).SelectMany(t => t.PropertyCollection).Where(p => p is _Property && String.Equals((p as _Property).ID, c.C_ZID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault() as _Property;
                                if (fy == null)
                                {
                                    ListDjZC.Remove(c);
                                }
                            }
                            else
                            {
                                ListDjZC.Remove(c);
                            }

                        }

                        // For each key, License gathers the surviving rows with that ZYID. It then
                        // adds, for every expression-based shown row whose shjrexpr differs from
                        // its cost item, the rows with null ZsConfigZID that GetZszbSzFbfx builds
                        // from that single shown row.
                        foreach (var km in FbfxByKey)
                        {
                            var License = new ObservableCollection<ZaoJia_Xt_ZsConfigFbfx>();
                            var k2 = km;
                            foreach (ZaoJia_Xt_ZsConfigFbfx li in ListDjZC)
                            {
                                if (String.Equals(li.ZYID, km.Key, StringComparison.OrdinalIgnoreCase))
                                {
                                    License.Add(li);
                                    continue;
                                }
                            }
                            foreach (var p in ListZhysShow.Where(p => p.shjrexpr != null && p.shjrexpr.Contains(",") && p.shjrexpr.Contains("表达")))
                            {
                                // Unlike LoadData, the cost item is matched to the shown row
                                // ignoring case.
                                CostItem zp2 = k2.Value.FirstOrDefault(p2 => String.Equals(p2.C_ZID, p.ID, StringComparison.OrdinalIgnoreCase));
                                if (p.shjrexpr != zp2.shjrexpr)
                                {
                                    ObservableCollection<ZaoJia_Xt_ZsConfigFbfx> list = GlobalFun1.GetZszbSzFbfx(new ObservableCollection<FyShow>(ListZhysShow.Where(p2 => String.Equals(p2.ID, zp2.C_ZID, StringComparison.OrdinalIgnoreCase))), km.Value, false, zp2);
                                    foreach (ZaoJia_Xt_ZsConfigFbfx z in list.Where(t => t.ZsConfigZID == null))
                                    {
                                        License.Add(z);
                                    }
                                }

                            }
                        }
                    }

                    // Quantity rows are matched on Gcl elements by ZYID and the import key, and
                    // take NameSb. They survive only if zp has a property whose ID equals their
                    // ZhysZID.
                    if (ListGclZC != null)
                    {
                        foreach (ZaoJia_Xt_ZsConfigGcl c in ListGclZC.ToArray())
                        {
                            var de = xml.Descendants("Gcl").Where(p => String.Equals(p.Attribute("ZYID").Value, c.ZYID, StringComparison.OrdinalIgnoreCase) && String.Equals(p.Attribute("ZhysZID").Value, zyid, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                            if (de != null)
                            {
                                c.NameSb = de.Attribute("NameSb").Value;

                                _Property fy = zp.DialogPage.TreeGroupCollection.SelectMany(p => p.GroupCollection).SelectMany(t => t.PropertyCollection).Where(p => p is _Property && String.Equals((p as _Property).ID, c.ZhysZID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault() as _Property;
                                if (fy == null)
                                {
                                    ListGclZC.Remove(c);
                                }
                            }
                            else
                            {
                                ListGclZC.Remove(c);
                            }

                        }

                        foreach (var km in FbfxByKey)
                        {
                            var License = new ObservableCollection<ZaoJia_Xt_ZsConfigGcl>();
                            var k2 = km;
                            foreach (ZaoJia_Xt_ZsConfigGcl li in ListGclZC)
                            {
                                if (String.Equals(li.ZYID, km.Key, StringComparison.OrdinalIgnoreCase))
                                {
                                    License.Add(li);
                                    continue;
                                }
                            }

                            // The per-item rules follow LoadData's quantity stage, with three
                            // differences: items flagged IsCfgclgz are not skipped, the
                            // GetHyfTable branch does not look for an existing row with the same
                            // name, and GetZszbSzGcl gets only the shown row with the item's ID.
                            foreach (var z in k2.Value)
                            {
                                if (string.IsNullOrEmpty(z.CSXM) || z.CSXM == "0")
                                {
                                    if (z.ZZCSXM_BT == 2)
                                    {

                                    }
                                    else
                                    {
                                        var gz = z.GetHyfTable().FirstOrDefault();
                                        if (gz != null)
                                        {
                                            var o = gz.Value;
                                            {
                                                if (o != z.Histroyshjrexpr)
                                                {
                                                    ObservableCollection<ZaoJia_Xt_ZsConfigGcl> list = GlobalFun1.GetZszbSzGcl(new ObservableCollection<FyShow>(ListZhysShow.Where(p2 => String.Equals(p2.ID, z.C_ZID, StringComparison.OrdinalIgnoreCase))), km.Value, false, z);
                                                    foreach (ZaoJia_Xt_ZsConfigGcl z2 in list.Where(t => t.ZsConfigZID == null))
                                                    {
                                                        License.Add(z2);
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                                else
                                {
                                    if (!License.Any(p => p.NameSb == "工作量"))
                                    {
                                        ObservableCollection<ZaoJia_Xt_ZsConfigGcl> list = GlobalFun1.GetZszbSzGcl(new ObservableCollection<FyShow>(ListZhysShow.Where(p2 => String.Equals(p2.ID, z.C_ZID, StringComparison.OrdinalIgnoreCase))), km.Value, false, z);
                                        foreach (ZaoJia_Xt_ZsConfigGcl z2 in list.Where(t => t.ZsConfigZID == null))
                                        {
                                            License.Add(z2);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Consumption rows need an Xhl element with the same ZYID and M_ZYID. They
                    // take its NameSb or are removed; neither the import key nor zp's properties
                    // take part here.
                    if (XhlZcItems != null)
                    {
                        foreach (ZaoJia_Xt_ZsConfigXhl c in XhlZcItems.ToArray())
                        {
                            var de = xml.Descendants("Xhl").Where(p => String.Equals(p.Attribute("ZYID").Value, c.ZYID, StringComparison.OrdinalIgnoreCase) && String.Equals(p.Attribute("M_ZYID").Value, c.M_ZYID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                            if (de != null)
                            {
                                c.NameSb = de.Attribute("NameSb").Value;
                            }
                            else
                            {
                                XhlZcItems.Remove(c);
                            }

                        }


                        // For each RcjHzByKey key, only the first row whose M_ZYID matches is
                        // taken, because of the break.
                        foreach (var km in RcjHzByKey)
                        {
                            var License = new ObservableCollection<ZaoJia_Xt_ZsConfigXhl>();
                            var k2 = km;
                            foreach (ZaoJia_Xt_ZsConfigXhl li in XhlZcItems)
                            {
                                if (String.Equals(li.M_ZYID, km.Key, StringComparison.OrdinalIgnoreCase))
                                {
                                    License.Add(li);
                                    break;
                                }
                            }
                        }
                    }


                } 

            }
            catch (Exception ex)
            {
                LogHelper.Log(ex);
            }

        }

        /// <summary>
        /// 导入单位工程【计算规则改变的单位工程不导入】
        /// </summary>
        /// <param name="zp"></param>
        public void ShowDwgcZszb(ZaoJia_Property zp)
        {
            // Imports one unit project zp. It builds zp's setting XML through GlobalFun1.BuildZsPz
            // from the parts of the cached dictionaries that belong to zp, then applies that XML
            // the way ShowXmDxZszb applies the global import.
            try
            {
                // gXm2 is a throwaway project holding only zp, so BuildZsPz sees this single unit
                // project.
                XmProject_Data gXm2 = new XmProject_Data();
                gXm2.ZaoJia_Property.Add(zp);
                Dictionary<string, ObservableCollection<CostItem>> DicFbfx2 = new Dictionary<string, ObservableCollection<CostItem>>();
                Dictionary<string, ObservableCollection<CostItem>> DicCsxm2 = new Dictionary<string, ObservableCollection<CostItem>>();
                Dictionary<string, ObservableCollection<CostLineItem>> DicRcjHz2 = new Dictionary<string, ObservableCollection<CostLineItem>>();
                // When zp uses the same CompileSoft_JLGZ as the current project, the shjrexpr and
                // shExpress of its 直接费用 properties are cleared before the XML is built; otherwise
                // they are kept.
                foreach (var p in zp.GetDescendants().OfType<_Property>())
                { 
                    if (GlobalFun1.GetPropertyTypeByProperty((_Property)p) == ZskeType.直接费用 && CurrentXmProject.CompileSoft_JLGZ == zp.CompileSoft_JLGZ)
                    {
                        p.shjrexpr = null;
                        p.shExpress = null;
                    }  
                }

                // A key belongs to zp when any of its cost items has ZYID2 equal to zp.ZID, and
                // the break after the first such item adds each key once. The measure-item key is
                // the first CsxmByKey entry holding an item with that ZYID. RcjHzByKey must
                // contain the same key, or the indexer throws and the catch ends the import.
                foreach (var km in FbfxByKey)
                {
                    foreach (var z in km.Value)
                    {   
                        if (z.ZYID2 == zp.ZID)
                        { 
                            DicFbfx2.Add(km.Key, km.Value);
                            var zyid = km.Key;
                            var key = CsxmByKey.Where(p => p.Value.Any(k => String.Equals(k.ZYID, zyid, StringComparison.OrdinalIgnoreCase))).Select(p=>p.Key).FirstOrDefault();
                            if (!string.IsNullOrEmpty(key))
                            { 
                                DicCsxm2.Add(key, CsxmByKey[key]);
                            }
                            DicRcjHz2.Add(km.Key, RcjHzByKey[km.Key]);
                            break;
                        }
                    }
                } 
                 
                // The built document is expected to carry the same zszz layout as the saved
                // settings, with Zhys, Fbfx, Gcl and Xhl elements.
                XDocument resXml = GlobalFun1.BuildZsPz(gXm2, DicFbfx2, DicCsxm2, DicRcjHz2);
                 
                var xml = resXml.Root;
                var xmlConfig = xml.Element("zszz");
                if (xmlConfig != null)
                {
                     
                    ZaoJia_Property source = zp;
                    // Reads the first property of the first group inside the tree group with Index
                    // 2. If that group is absent or the property is not a _Property, obj is null
                    // and reading value throws.
                    _Property obj = (_Property)source.DialogPage.TreeGroupCollection.Where(g => g.Index == 2).Select(g => g.GroupCollection.First().PropertyCollection.First()).Where(p => p is _Property).FirstOrDefault();
                    var zyid = obj.value;
                    // znZhysZid is the ZID of the first Zhys element in the built XML.
                    // Price-analysis and quantity rows must match it through their ZhysZID
                    // attribute.
                    var znZhysZid = xmlConfig.Descendants("Zhys").FirstOrDefault().Attribute("ZID").Value;
                    if (ListZhysShow != null)
                    {
                        // Shown rows with no matching _Property in zp are removed. The rest are
                        // refilled from it after both sides' shExpress and value are cleared.
                        foreach (FyShow fyShow in ListZhysShow.ToArray())
                        {
                            _Property fy = source.DialogPage.TreeGroupCollection.SelectMany(p => p.GroupCollection).SelectMany(t => t.PropertyCollection).Where(p => p is _Property && String.Equals((p as _Property).ID, fyShow.ID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault() as _Property;
                            if (fy != null)
                            {
                                fyShow.shExpress = null;
                                fyShow.value = null;
                                fy.shExpress = null;
                                fy.value = null;

                                fyShow.shmoney = fy.shmoney;
                                fyShow.shwork = fy.shwork;
                                fyShow.shjrexpr = fy.shjrexpr;
                                fyShow.shExpress = fy.shExpress;
                                fyShow.value = fy.value;
                                fyShow.BDonly = fy.BDonly;

                                fyShow.Expression = fy.Expression;
                                fyShow.Value = fy.Value;
                                fyShow.shjrexpr = fy.shjrexpr;
                                fyShow.value = fy.value;
                                fyShow.name = fy.name;
                            }
                            else
                            {
                                ListZhysShow.Remove(fyShow);
                            }
                        }
                    }


                    // Price-analysis rows are kept or removed, and refilled, by the same rules as
                    // in ShowXmDxZszb, but they are checked against the built XML and znZhysZid
                    // instead of GuoLvXml.
                    if (ListDjZC != null)
                    {
                        foreach (ZaoJia_Xt_ZsConfigFbfx c in ListDjZC.ToArray())
                        {
                            var de = xmlConfig.Descendants("Fbfx").Where(p => String.Equals(p.Attribute("ZYID").Value, c.ZYID, StringComparison.OrdinalIgnoreCase) && String.Equals(p.Attribute("ZhysZID").Value, znZhysZid, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                            if (de != null)
                            {
                                c.DJSJ = de.Attribute("DJSJ").Value;
                                c.NameSb = de.Attribute("NameSb").Value;
                                _Property fy = source.DialogPage.TreeGroupCollection.SelectMany(p => p.GroupCollection).SelectMany(t => t.PropertyCollection).Where(p => p is _Property && String.Equals((p as _Property).ID, c.C_ZID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault() as _Property;
                                if (fy == null)
                                {
                                    ListDjZC.Remove(c);
                                }
                            }
                            else
                            {
                                ListDjZC.Remove(c);
                            }

                        }

                        // Per key, License is built as in ShowXmDxZszb: the surviving rows for the
                        // key, plus single-row results from GetZszbSzFbfx for shown rows whose
                        // expression differs from their cost item.
                        foreach (var km in FbfxByKey)
                        {
                            var License = new ObservableCollection<ZaoJia_Xt_ZsConfigFbfx>();
                            var k2 = km;
                            foreach (ZaoJia_Xt_ZsConfigFbfx li in ListDjZC)
                            {
                                if (String.Equals(li.ZYID, km.Key, StringComparison.OrdinalIgnoreCase))
                                {
                                    License.Add(li);
                                    continue;
                                }
                            }
                            foreach (var p in ListZhysShow.Where(p => p.shjrexpr != null && p.shjrexpr.Contains(",") && p.shjrexpr.Contains("表达")))
                            {
                                CostItem zp2 = k2.Value.FirstOrDefault(p2 => String.Equals(p2.C_ZID, p.ID, StringComparison.OrdinalIgnoreCase));
                                if (p.shjrexpr != zp2.shjrexpr)
                                {
                                    ObservableCollection<ZaoJia_Xt_ZsConfigFbfx> list = GlobalFun1.GetZszbSzFbfx(new ObservableCollection<FyShow>(ListZhysShow.Where(p2 => String.Equals(p2.ID, zp2.C_ZID, StringComparison.OrdinalIgnoreCase))), km.Value, false, zp2);
                                    foreach (ZaoJia_Xt_ZsConfigFbfx z in list.Where(t => t.ZsConfigZID == null))
                                    {
                                        License.Add(z);
                                    }
                                }
                            }
                        }
                    }
                     

                    // Quantity rows follow the same rules against the built XML: they match on
                    // ZYID and znZhysZid, take NameSb, and need a property in zp whose ID equals
                    // their ZhysZID.
                    if (ListGclZC != null)
                    {
                        foreach (ZaoJia_Xt_ZsConfigGcl c in ListGclZC.ToArray())
                        {
                            var de = xmlConfig.Descendants("Gcl").Where(p => String.Equals(p.Attribute("ZYID").Value, c.ZYID, StringComparison.OrdinalIgnoreCase) && String.Equals(p.Attribute("ZhysZID").Value, znZhysZid, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                            if (de != null)
                            {
                                c.NameSb = de.Attribute("NameSb").Value;
                                _Property fy = source.DialogPage.TreeGroupCollection.SelectMany(p => p.GroupCollection).SelectMany(t => t.PropertyCollection).Where(p => p is _Property && String.Equals((p as _Property).ID, c.ZhysZID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault() as _Property;
                                if (fy == null)
                                {
                                    ListGclZC.Remove(c);
                                }
                            }
                            else
                            {
                                ListGclZC.Remove(c);
                            }

                        }

                        // Per cost item, extra quantity rows come from GetZszbSzGcl limited to the
                        // shown row with the item's ID, under the same CSXM, ZZCSXM_BT and 工作量
                        // rules as in ShowXmDxZszb.
                        foreach (var km in FbfxByKey)
                        {
                            var License = new ObservableCollection<ZaoJia_Xt_ZsConfigGcl>();
                            var k2 = km;
                            foreach (ZaoJia_Xt_ZsConfigGcl li in ListGclZC)
                            {
                                if (String.Equals(li.ZYID, km.Key, StringComparison.OrdinalIgnoreCase))
                                {
                                    License.Add(li);
                                    continue;
                                }
                            }

                            foreach (var z in k2.Value)
                            {
                                if (string.IsNullOrEmpty(z.CSXM) || z.CSXM == "0")
                                {
                                    if (z.ZZCSXM_BT == 2)
                                    {

                                    }
                                    else
                                    {
                                        var gz = z.GetHyfTable().FirstOrDefault();
                                        if (gz != null)
                                        {
                                            var o = gz.Value;
                                            {
                                                if (o != z.Histroyshjrexpr)
                                                {
                                                    ObservableCollection<ZaoJia_Xt_ZsConfigGcl> list = GlobalFun1.GetZszbSzGcl(new ObservableCollection<FyShow>(ListZhysShow.Where(p2 => String.Equals(p2.ID, z.C_ZID, StringComparison.OrdinalIgnoreCase))), km.Value, false, z);
                                                    foreach (ZaoJia_Xt_ZsConfigGcl z2 in list.Where(t => t.ZsConfigZID == null))
                                                    {
                                                        License.Add(z2);
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    if (!License.Any(p => p.NameSb == "工作量"))
                                    {
                                        ObservableCollection<ZaoJia_Xt_ZsConfigGcl> list = GlobalFun1.GetZszbSzGcl(new ObservableCollection<FyShow>(ListZhysShow.Where(p2 => String.Equals(p2.ID, z.C_ZID, StringComparison.OrdinalIgnoreCase))), km.Value, false, z);
                                        foreach (ZaoJia_Xt_ZsConfigGcl z2 in list.Where(t => t.ZsConfigZID == null))
                                        {
                                            License.Add(z2);
                                        }
                                    }
                                }
                            }

                        }
                    }

                    // Consumption rows are matched by ZYID and M_ZYID only, take NameSb, and are
                    // removed when the built XML has no such Xhl element.
                    if (XhlZcItems != null)
                    {
                        foreach (ZaoJia_Xt_ZsConfigXhl c in XhlZcItems.ToArray())
                        {
                            var de = xmlConfig.Descendants("Xhl").Where(p => String.Equals(p.Attribute("ZYID").Value, c.ZYID, StringComparison.OrdinalIgnoreCase) && String.Equals(p.Attribute("M_ZYID").Value, c.M_ZYID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                            if (de != null)
                            {
                                c.NameSb = de.Attribute("NameSb").Value;
                            }
                            else
                            {
                                XhlZcItems.Remove(c);
                            }

                        }

                        // As in ShowXmDxZszb, only the first row whose M_ZYID matches each
                        // RcjHzByKey key is gathered.
                        foreach (var km in RcjHzByKey)
                        {
                            var License = new ObservableCollection<ZaoJia_Xt_ZsConfigXhl>();
                            var k2 = km;
                            foreach (ZaoJia_Xt_ZsConfigXhl li in XhlZcItems)
                            {
                                if (String.Equals(li.M_ZYID, km.Key, StringComparison.OrdinalIgnoreCase))
                                {
                                    License.Add(li);
                                    break;
                                }
                            }
                        }
                    }


                } 


            }
            catch (Exception ex)
            {
                LogHelper.Log(ex);
            }

        }

        /// <summary>
        /// Sets five list references to null without emptying the collections, so other holders of
        /// the same instances keep their rows. ListZhysShow, the cached dictionaries and ZsConfig
        /// are left as they are.
        /// </summary>
        public void Dispose()
        {
            ListDjZC = null;
            ListGclShow = null;
            ListGclZC = null;
            ListXhlShow = null;
            XhlZcItems = null;
        }
    }
}
