/*
 * Builds the data behind a screen that sets up index records for a project. The constructor first
 * fills fixed pick lists for the grids. When it is built for a project, it also flattens single,
 * unit, sub-part and fee works from App.AllProperty into one list, then numbers and reorders that
 * list through ArrangeTree, and takes per-type dictionaries from DictionaryHelper. LoadGcxx and
 * LoadGcxx_Dw wrap property records as ModelZszb items and publish them through SelectedObjects
 * between two change notifications. ClearZszb resets the unit's fee rows on a delegate started
 * with BeginInvoke, between Start and End of the wait service.
 */
using Alvorio.WPF.ZaoJia.Model.Model.DeModel;
using Alvorio.WPF.ZaoJia.ViewModel.Tools.调整指数;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Web.Script.Serialization;
using Alvorio.WPF.ZaoJia.BLL;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Jssh;
using System.Windows;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.Model.DeViewModel;
using Alvorio.WPF.ZaoJia.Model.Tools;
using Alvorio.WPF.ZaoJia.ViewModel.Tools;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Zszb
{
    /// <summary>
    /// View model whose collections are bound by the view; change notification comes from
    /// ModelBase's OnPropertyChanged, called with empty EventArgs around each load.
    /// </summary>
    public class XmSetZszbViewModel_Hun : ModelBase
    {
        /// <summary>
        /// 项目工程属性
        /// </summary>
        public XmProject_Data ProjectRecord { get; set; }
        /// <summary>
        /// 单位工程属性
        /// </summary>
        public ZaoJia_Property UnitEngineering { get; set; }
        /// <summary>
        /// 单项工程属性
        /// </summary>
        public ZaoJia_Property ItemEngineering { get; set; }
        /// <summary>
        /// Copy of DictionaryHelper.DicFbfx whose FYCOL texts lose the space after certain lang
        /// tokens; it is set only when the constructor gets isXM true and stays null otherwise.
        /// </summary>
        public Dictionary<string, ObservableCollection<AssessmentRecord>> DicFbfx { get; set; }
        public Dictionary<string, ObservableCollection<AssessmentRecord>> DicCsxm { get; set; }
        /// <summary>
        /// 人材机汇总
        /// </summary>
        public Dictionary<string, ObservableCollection<GcRecordSummary>> DicRcjHz { get; set; }
        /// <summary>
        /// Holds the same dictionary object as DictionaryHelper.DicQfblb, not a copy, so changes
        /// made through either are seen by both.
        /// </summary>
        public Dictionary<string, Dictionary<string, QuoteGroup>> DicQfblb { get; set; }
        /// <summary>
        /// 工程信息
        /// </summary>
        public Dictionary<string, Dictionary<string, List<_Property>>> DicGcxx { get; set; }

        /// <summary>
        /// Flat list standing for a tree: each single work comes before its unit works, and each
        /// unit work before its sub-part works and then its fee works, until ArrangeTree reorders
        /// it.
        /// </summary>
        public ObservableCollection<ZaoJia_Property> Xmtree { get; set; }
        /// <summary>
        /// 费率设置中的费用列表
        /// </summary>
        public ObservableCollection<fbfxfy> ListZhys { get; set; }
        public ObservableCollection<AssessmentRecord> ListCsxm { get; set; }
        /// <summary>
        /// 人材机汇总
        /// </summary>
        public ObservableCollection<GcRecordSummary> ListRcjHz { get; set; }
        public ObservableCollection<ZszbRecord> LstRcjHz { get; set; }
        public ZaoJia_Xt_ZsConfig ZsConfig { get; set; }
        #region Grid数据
        public ObservableCollection<FyShow> ListZhysShow { get; set; }
        public ObservableCollection<FyShow> ListCsxmShow { get; set; }
        public ObservableCollection<FyShow> ListGclShow { get; set; }
        public ObservableCollection<ZszbRecord> ListXhlShow { get; set; }
        public ObservableCollection<string> ListDxGclx { get; set; }
        public ObservableCollection<string> ListQlGmDuoK { get; set; } 
        public ObservableCollection<string> ListQlGmDanK { get; set; }
        public ObservableCollection<string> ListGCYTE { get; set; }
        public ObservableCollection<string> ListQLXZE { get; set; }
        public ObservableCollection<string> ListDwGclx { get; set; }
        #endregion
        public ObservableCollection<ZaoJia_Xt_ZsConfigFbfx> ListDjZC { get; set; } 
        public ObservableCollection<ZaoJia_Xt_ZsConfigGcl> ListGclZC { get; set; }
        public ObservableCollection<ZaoJia_Xt_ZsConfigXhl> ListXhlZC { get; set; }
        public object SelectedObjects { get; set; }

        public XmSetZszbViewModel_Hun(bool isXM)
        {
            #region 构造Datagrid数据

            // Unlike ListCsxmShow, this list also ends with fbfxfy.否, so the integrated-fee column
            // offers one more choice than the measure column.
            this.ListZhysShow = new ObservableCollection<FyShow>()
            {
                fbfxfy.定额直接费,fbfxfy.直接费,fbfxfy.社会保险费,fbfxfy.企业管理费,fbfxfy.利润,fbfxfy.规费,fbfxfy.税金,fbfxfy.否
            };
            this.ListCsxmShow = new ObservableCollection<FyShow>()
            {
                fbfxfy.定额直接费,fbfxfy.直接费,fbfxfy.社会保险费,fbfxfy.企业管理费,fbfxfy.利润,fbfxfy.规费,fbfxfy.税金
            };
            this.ListGclShow = new ObservableCollection<FyShow>();
            this.ListXhlShow = new ObservableCollection<ZszbRecord>()
            {
                new ZszbRecord(){ Clrslx = 人材机类型.人工,Clmc = lang.绿而传说}
            };
            // Choice lists for grid combo columns; they are fixed here and never reloaded.
            this.ListDxGclx = new ObservableCollection<string>(){ "线管","金属线槽","流速","流量","内径","风阀","软接头","风量","风速","内截面","矩形","导征", "电缆分类","单芯截面","总截面","总重量","单位重"};
            this.ListGCYTE = new ObservableCollection<string>() {"5","4","3"};
            this.ListQLXZE = new ObservableCollection<string> {"<","<=",">",">="};
            this.ListQlGmDanK = new ObservableCollection<string> { "20M²及以下", "40M²及以下", "60M²及以下", "80M²及以下", "100M²及以下", "150M²及以下", "200M²及以下", "250M²及以下", "300M²及以下", "300M²以上" };
            this.ListQlGmDuoK = new ObservableCollection<string> { "20M²以下", "60M²以下", "100M²以下", "200M²以下", "300M²以下", "300M²及以上" };
            this.ListDwGclx = new ObservableCollection<string>(){

                "申办手续费",
                "安全生产监督费",
                "危险源监控费",
                "环卫费",
                "文明费",
                "施工噪音费",
                "扬尘费",
                "社会保险费",
                "住房公积金",
                "水利基金",
                "建筑垃圾",
                "白蚁防治费",
                "城市建设维护费",
                "城市教育费附加",
                "地方教育费附加",
                "管理费",
                "利润",
                "机械费",
                "价差",
                "预算包干费",
                "现场管理费",
                "安全文明施工费",
                "临时设施费",
                "临时设施工程增加费",
                "甲供材料费",
                "基础宽度在5m以内的桥梁工程措施费",
                "施工配套费",
                "夜间施工增加",
                "沙石量超运距增加费 ",
                "企业管理费",
                "人工工资调差",
                "材料差价",
                "社会保障费",
                "现场布置措施费",
                "其他措施费",
                "佣金",
                "安全生产保证金",
                "契税",
                "教育费",
                "勘察费",
                "设计费",
                "监理费",
                "设备费",
                "基本预备费",
                "建设期增加费",
                "建设期物价走势费",
                "建设单位开办费",
                "投资规模调整费",
                "人工费",
                "总计"
            };
            #endregion
            // Only the project path loads data; with isXM false the engineering properties, the
            // tree and the dictionaries stay null, and LoadGcxx receives null.
            if (isXM)
            {
                // The unit record is loaded from the FX_Cljzgc of the selected node, with that
                // node passed as the second argument, while the project record is loaded from the
                // node itself.
                this.UnitEngineering = ZaoJia_Property.JiaZaiXt(ZeroUI.Target.SelectGclxmlJSGC.FX_Cljzgc, ZeroUI.Target.SelectGclxmlJSGC);
                this.ItemEngineering = App.Panel.Target.AddDxgc;
                this.ProjectRecord = ZaoJia_Property.JiaZaiXt(ZeroUI.Target.SelectGclxmlJSGC, null);

                #region 费用树
                this.Xmtree = new ObservableCollection<ZaoJia_Property>();
                // Each Where is copied with ToList, so the loops read a snapshot of
                // App.AllProperty.ListProperty while Xmtree grows.
                foreach (var dx in App.AllProperty.ListProperty.Where(x => x.GCLX == "单项工程").ToList())//单项工程
                {
                    this.Xmtree.Add(dx);
                    foreach (var dw in App.AllProperty.ListProperty.Where(w => w.GCLX == "单位工程" && w.FXPID == dx.ID).ToList())//单位工程
                    {
                        this.Xmtree.Add(dw);
                        foreach (var fb in App.AllProperty.ListProperty.Where(w => w.GCLX == "分部工程" && w.FXPID == dw.ID).ToList())//分部工程
                        {
                            this.Xmtree.Add(fb);
                        }
                        foreach (var fx in App.AllProperty.ListProperty.Where(w => w.GCLX == "费用工程" && w.FXPID == dw.ID).ToList())//费用工程
                        {
                            this.Xmtree.Add(fx); 
                        }
                    }
                }
                // Numbering starts from 0, so the first entry parented directly to the project
                // gets TreeIndex "1".
                this.ArrangeTree(0, this.Xmtree);
                #endregion
                //处理DicFbfx 费用计取字段类型
                var dich = new Dictionary<string, ObservableCollection<AssessmentRecord>>();
                foreach (var v in DictionaryHelper.DicFbfx)
                {
                    var conv = new ObservableCollection<AssessmentRecord>();
                    foreach (var d in v.Value)
                    {
                        // The records are changed in place and then added, so the FYCOL texts in
                        // DictionaryHelper.DicFbfx are rewritten too; the plain token form is
                        // replaced before the 调 form.
                        d.FYCOL = d.FYCOL.Replace(lang.前_ + lang.乘以.last4() + " ", lang.前_ + lang.乘以.last4()).Replace(lang.调前_ + lang.乘以.last4() + " ", lang.调前_ + lang.乘以.last4());
                        conv.Add(d);
                    }
                    dich.Add(v.Key, conv);
                }
                this.DicFbfx = dich;
                dich = new Dictionary<string, ObservableCollection<AssessmentRecord>>();
                foreach (var v in DictionaryHelper.DicCsxm)
                {
                    var conv = new ObservableCollection<AssessmentRecord>();
                    foreach (var d in v.Value)
                    {
                        // Measure rows use other tokens than DicFbfx: lang.前.last() followed by a
                        // space becomes the whole lang.前.
                        d.FYCOL = d.FYCOL.Replace(lang.前.last() + " ", lang.前).Replace(lang.调前.last() + " ", lang.调前);
                        conv.Add(d);
                    }
                    dich.Add(v.Key, conv);
                }
                this.DicCsxm = dich;
                // Takes every fbfxfy value except the five names compared as strings here.
                this.ListZhys = ObservableCollectionHelper<fbfxfy>.ConverToObservableCollection(SJEasy.EnumHelper.GetEnumModelList<fbfxfy>().ToList().Where(q => q.ToString() != "多晶硅" && q.ToString() != "费用汇总" && q.ToString() != "调帮工程费" && q.ToString() != "措施费" && q.ToString() != "调直接费").ToList());
                this.DicGcxx = DictionaryHelper.DicProperty;
                this.DicQfblb = DictionaryHelper.DicQfblb;
                this.DicRcjHz = DictionaryHelper.DicRcjHz;
            }
            this.LoadGcxx(ProjectRecord != null ? ProjectRecord.GCLX : null);
        }

        /// <summary>
        /// Queries ProjectRecord's properties and keeps those whose PROPERTY key exists in
        /// DicProperty under their GCLX, using "项目" when GCLX is null. A GCLX with no entry throws,
        /// and the catch then leaves SelectedObjects unchanged and skips the second notification.
        /// </summary>
        public void LoadGcxx(string gclx)
        {
            try{
                this.OnPropertyChanged(new EventArgs());
                this.SelectedObjects = new ObservableCollection<ModelZszb>(from p in ZaoJia_Property.JiaZaiXtGs(ProjectRecord, null) where (DictionaryHelper.DicProperty[p.GCLX ?? "项目"].ContainsKey(p.PROPERTY))select new ModelZszb(DictionaryHelper.DicProperty[p.GCLX ?? "项目"][p.PROPERTY])
                    {
                        Target = ZaoJia_Property.JiaZaiXt(p, null)
                    }).ToList();
                this.OnPropertyChanged(new EventArgs());
            }
            catch (System.Exception xx)
            {
            	
            }
        }

        /// <summary>
        /// Loads ItemEngineering's properties the same way, then copies each entry of
        /// DicGcxx["*"+gclx][gclx] (both keys passed through DeHecheng) into the ModelZszb with the
        /// same Name. DicGcxx must be set, and every entry must have a match, because the found
        /// item is dereferenced directly.
        /// </summary>
        public void LoadGcxx_Dw(string gclx)
        {
            this.OnPropertyChanged(new EventArgs());
            var objts = new ObservableCollection<ModelZszb>(from p in ZaoJia_Property.JiaZaiXtGs(ItemEngineering, null) where (DictionaryHelper.DicProperty[p.GCLX ?? "项目"].ContainsKey(p.PROPERTY))select new ModelZszb(DictionaryHelper.DicProperty[p.GCLX ?? "项目"][p.PROPERTY])
                    {
                        Target = ZaoJia_Property.JiaZaiXt(p, null)
                    });
            SelectedObjects = objts;
            foreach (var item in this.DicGcxx[("*" + gclx).DeHecheng()][gclx.DeHecheng()])
                {
                    object _Pro = objts.FirstOrDefault(q => q.Name == item.Name).Property;

                    _Pro.JiaZaiCom<ModelBase>(item, gclx);


                }
            this.OnPropertyChanged(new EventArgs());
          
        }
        /// <summary>
        /// For each entry parented to ProjectRecord (taken as a snapshot), it raises start and
        /// writes it to TreeIndex, moves the entry one slot later, then places its children after
        /// it. It returns the last number used: with two such entries they get "1" and "2", and it
        /// returns 2. ProjectRecord must not be null.
        /// </summary>
        private  int ArrangeTree(int start, IList<ZaoJia_Property> items)//整理树
        {
            foreach (var fb in (from p in items where(p.FXPID == ProjectRecord.ID)select p).ToList())
            {
                start = start + 1;
                fb.TreeIndex = start.ToString();
                var index = items.IndexOf(fb);
                var gs = fb.ListGs;
                int gg = 1;
                // index keeps the parent's position from before this move, so the targets for the
                // children below are counted from that old slot; Math.Min clamps the target at the
                // list end.
                var movedFb = items[index]; items.RemoveAt(index); items.Insert(Math.Min(index + 1, items.Count), movedFb);
                foreach (var fx in gs)
                {
                    int f = items.IndexOf(fx);
                    // Moves each child to a position counted from the parent, offset by the
                    // child's ordinal.
                    var movedFx = items[f]; items.RemoveAt(f); items.Insert(Math.Min(index + 1 + gg, items.Count), movedFx);
                    // Only the first child is moved under the parent as it is; the parent takes
                    // its TreeDinge.
                    if (gg==1)
                    {
                        fb.TreeDinge=fx.TreeDinge;
                        if (fb.GCLX == "分部工程")
                        {
                            // The recursion works on a filtered copy, so its moves do not touch
                            // items; its result counts that copy's entries parented to the
                            // project, e.g. three such 定额工程 children make TreeIndex "3".
                            fb.TreeIndex = this.ArrangeTree(0, fx.ListGs.Where(p => p.GCLX != null && p.GCLX == "定额工程" && p.IsFbfxfy==false).ToList()).ToString();
                        }
                    }
                    else
                    {
                        // Each later child gets a new node: its Target is built from the child's
                        // Target, it is parented to the project, and it is numbered "0-" plus the
                        // ordinal, e.g. "0-2" for the second child.
                        var n = new ZaoJia_Property(){
                            Target = _Property.JiaZai(fx.Target),
                            TreeDinge = fx.TreeDinge,
                            FXPID = ProjectRecord.ID,
                            SSGCID = ProjectRecord.ID,
                            TreeIndex = 0+"-"+gg,
                        };
                        if (fb.GCLX == "分部工程")
                            n.TreeIndex = this.ArrangeTree(0, fx.ListGs.Where(p => p.GCLX != null && p.GCLX == "定额工程" && p.IsFbfxfy == false).ToList()).ToString();
                        // The new node is initialised, a notification is raised and TryExeFx runs
                        // before it is inserted at index plus the ordinal.
                        n.InitMx();
                        this.OnPropertyChanged(new EventArgs());
                        n.TryExeFx();
                        items.Insert(index+gg,n);
                    }
                    gg++;
                }
                
            }
            return start;
        }
        /// <summary>
        /// Shows the wait indicator and closes it again from a delegate run through BeginInvoke,
        /// which returns at once without waiting.
        /// </summary>
        public void AutoSetZszb()
        {
            LuWinWait.GetService.Start("整SJ中...");
            new Action(() =>
            {
                LuWinWait.GetService.End();
            }).BeginInvoke(null, null);

        }
        /// <summary>
        /// UnitEngineering must be set, which happens only on the project path. Each fee row is
        /// reset on the BeginInvoke thread: flags are cleared and the row is unselected before
        /// CheckedChanged, InitJsz, InitJg and TryExeFx run in that order; End runs only after the
        /// loop.
        /// </summary>
        public void ClearZszb()
        {
            LuWinWait.GetService.Start(lang.清空sj中);
            new Action(() =>
            {

                foreach (var f in UnitEngineering.ListFy)
                {
                    f.Set分部工程费用标记(false);
                    f.是否定额计算专业 = false;
                    f.是否结算值有效专业 = false;
                    // Only rows whose FYSX equals lang.费率 get their rate set to 0; other rows keep
                    // B费率.
                    if (f.FYSX == lang.费率)
                        f.B费率 = 0;
                    f.IsSelected = false;
                    f.CheckedChanged();
                    f.InitJsz();
                    f.InitJg();
                    f.TryExeFx();
                }
                LuWinWait.GetService.End();
            }).BeginInvoke(null, null);
        }
    }
}
