/*
 * Loads the wire-category ('电线') material summary for the visible project and merges it with the
 * user's own summary list. LoadData first stores the caller's flags, status and category, then
 * reads template rows and, on the first call only, builds ListMyRcj from the server summary plus
 * qualifying project entries. It then copies the template rows into a temp table and re-reads them
 * together with the stored rows for the current project. If the project tree reports any items,
 * entries with ProjectId -1 are merged in, followed by new raw entries and three
 * calculation-method strings. AddItem is the shared gate that adds an entry only when its code and
 * its name are both not already present.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using System.Windows;
using Alvorio.WPF.ZaoJia.ViewModel.Rcjhz;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.ViewModel.Project
{
    /// <summary>
    /// 其他工程相关 项目 线缆
    /// </summary>
    public class ProjectCostViewModel : ModelBase
    {
        /// <summary>
        /// 工程项目树成员
        /// </summary>
        public ObservableCollection<ZaoJia_Property> Xmtree { get; set; }
        /// <summary>
        /// 工料机汇总表成员项
        /// </summary>
        public List<CostLineItem> ListRcj { get; set; }
        /// <summary>
        /// 我的人材机汇总表
        /// </summary>
        public List<QtgcXxj_RcjHz> ListMyRcj { get; set; }

        /// <summary>
        /// Flags read by LoadData under the key "新增人材机"; when that flag is true, project entries
        /// are merged even if ListMyRcj already has items.
        /// </summary>
        public Dictionary<string, bool> dicCal;
        /// <summary>
        /// 人材机类别
        /// </summary>
        public RcjLeibie RcjCategory;
        /// <summary>
        /// 操作状态
        /// </summary>
        public int Status;
        /// <summary>
        /// 我的人材机汇总 【用于计算】
        /// </summary>
        private List<QtgcXxj_RcjHz> myRcjHz;
        /// <summary>
        /// Assigned the same list object as ListMyRcj on the first load, so items AddItem adds
        /// during that call appear in both; LoadData finally keeps only its entries with
        /// ProjectIndex -1.
        /// </summary>
        public List<QtgcXxj_RcjHz> ListMyRcj_All;

        /// <summary>
        /// Set from QtgcXxj_RcjHzServer against the current database near the end of LoadData, and
        /// left unset if LoadData returns early.
        /// </summary>
        public string ChargeMethod;
        public string PaymentMethod;
        public string OtherChargeMethod;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectCostViewModel"/> class.
        /// </summary>
        public ProjectCostViewModel()
        {
        }

        /// <summary>
        /// Loads the data.
        /// </summary>
        /// <param name="_dicCal">_dic cal.</param>
        /// <param name="_lstXmRcjHz">_lst xm rcj hz.</param>
        /// <param name="_zt">_zt.</param>
        /// <param name="_RcjLb">_ rcj lb.</param>
        public virtual void LoadData(Dictionary<string, bool> _dicCal, List<StrcutRcjHz> _lstXmRcjHz, int _zt, RcjLeibie _RcjLb)
        {
            this.dicCal = _dicCal;
            this.Status = _zt;
            this.RcjCategory = _RcjLb;
            // Template rows: every summary row with a negative ProjectId in the '电线' category;
            // AddItem checks against these to avoid duplicates.
            ListRcj = Xgx_Xmxxxx.DB.Query<CostLineItem>("select * from ZaoJia_GC_RcjHz where ProjectId<0 and Lb='电线'").ToList();
            // Runs only while ListMyRcj is null, which is only the first call, because the last
            // line of LoadData always assigns a new list.
            if (ListMyRcj == null)
            {
                QtgcXxj_RcjHzServer rcjHzServer = new QtgcXxj_RcjHzServer();
                List<QtgcXxj_RcjHz> ListMyRcj1 = rcjHzServer.GetHzbAll(RcjCategory);
                var temp = (from item in ListMyRcj1
                            where item.Lb == "电线"
                            select item).ToList();
                ListMyRcj = temp;
                ListMyRcj_All = ListMyRcj;
                // Merges project entries only when some exist and either the new-items flag is set
                // or the user's list is empty; dicCal must then contain the key.
                if (_lstXmRcjHz != null && _lstXmRcjHz.Count > 0 && ((dicCal != null && dicCal["新增人材机"]) || ListMyRcj.Count == 0))
                {
                    for (int i = 0; i < _lstXmRcjHz.Count; i++)
                    {
                        // An entry is kept only if its Type is a string equal to the category's
                        // 子目类别; a null or non-string Type is skipped.
                        if (_lstXmRcjHz[i].Type != null)
                        {
                            if ((_lstXmRcjHz[i].Type as string) != RcjCategory.子目类别)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            continue;
                        }
                        // This pass takes only entries whose ProjectId is not -1; the later pass
                        // takes only the -1 entries.
                        if (_lstXmRcjHz[i].ProjectId == -1)
                        {
                            continue;
                        }
                        AddItem(_lstXmRcjHz[i]);
                    }
                }
            }
            // Recreates the temp table on each call so rows from a previous load never mix into
            // the union below.
            Xgx_Xmxxxx.DB.ExecuteSql("drop table if exists temRcjHz");
            Xgx_Xmxxxx.DB.ExecuteSql("create temp table temRcjHz (id int,rctype int,projectid int,childid int,lb nvarchar(50),rcjcode nvarchar(50),rcjname nvarchar(50),rcjdw nvarchar(50),rcjprice decimal,zgprice decimal,rcjqty decimal,rcjsj decimal,bwhj decimal,dxhj decimal,isclearzg int,isqd int,binType int,biecode nvarchar(50),czlx int,delstate int,isdetail int,syncnum decimal,yesno int)");
            // Copies the template rows into the temp table so the union query can read them
            // alongside the stored rows.
            Xgx_Xmxxxx.DB.Insert(ListRcj.ToArray());
            int projectid = MainViewModel.Instance.VisibleProject.ProInfo.ProjectID;
            // Selects non-deleted rows (delstate 0 or null) with childid equal to ProjectID + 1
            // from both tables, ordered by id; for ProjectID 7 both halves filter on childid=8.
            string[] sqlsweep = new string[6] { "select id,syncnum,yesno,binType,biecode,rctype,lb,rcjcode,rcjname,rcjprice,rcjqty from ZaoJia_GC_RcjHz where childid=", (projectid + 1).ToString(), " and (delstate=0 or delstate is null)", " union select id,syncnum,yesno,binType,biecode,rctype,lb,rcjcode,rcjname,rcjprice,rcjqty  from temRcjHz where childid=", (projectid + 1).ToString(), " and (delstate=0 or delstate is null) order by id" };
            string sql = string.Concat(sqlsweep);
            List<CostLineItem> listSweep = Xgx_Xmxxxx.DB.Query<CostLineItem>(sql);
            ListRcj = listSweep.ToList();
            Xmtree = MainViewModel.Instance.VisibleProject.XmTree1; //工程项目树
            if (Xmtree.Count > 0)
            {
                int sAll = 0;
                for (int i = 0; i < Xmtree.Count; i++)
                {
                    //获取工程节点基本信息
                    if (Xmtree[i].Name == "工程节点")
                    {
                        // Adds the second child's value of each node named "工程节点"; that value must
                        // be a boxed int for the cast.
                        sAll += (int)((Xmtree[i].Children[1]).Value); //算工料机数目
                    }
                }
                if (sAll == 0)
                {
                    // With no items counted, the method stops here, so the raw-entry merge, the
                    // three method strings and the final ProjectIndex filter are all skipped.
                    return;
                }
                QtgcXxjServer QtgcXxjServer1 = new QtgcXxjServer();
                // Reloads project entries from the server, replacing the caller's list, and keeps
                // only the '电线' category.
                List<StrcutRcjHz> LstXmRcjHz1 = QtgcXxjServer1.GetXmRcjHzAll(RcjCategory);
                var listLb = LstXmRcjHz1.Where(_item => _item.Lb == "电线");
                _lstXmRcjHz = listLb.ToList();
                if (_lstXmRcjHz != null && _lstXmRcjHz.Count > 0 && (dicCal != null && dicCal["新增人材机"] || ListMyRcj.Count == 0))
                {
                    for (int i = 0; i < _lstXmRcjHz.Count; i++)
                    {
                        if (_lstXmRcjHz[i].Type != null)
                        {
                            if ((_lstXmRcjHz[i].Type as string) != RcjCategory.子目类别)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            continue;
                        }
                        if (_lstXmRcjHz[i].ProjectId != -1)
                        {
                            continue;
                        }
                        AddItem(_lstXmRcjHz[i]);
                    }
                }
            }
            // Snapshot of the list before merging, so raw entries added in the loop below are not
            // matched against each other.
            List<QtgcXxj_RcjHz> listengin = new List<QtgcXxj_RcjHz>(ListMyRcj);
            QtgcXxjServer QtgcXxjServer2 = new QtgcXxjServer();
            string strWhere = MainViewModel.Instance.VisibleProject != null ? " and ProjectIndex=" + MainViewModel.Instance.VisibleProject.Id : " and ProjectIndex=-1";
            List<QtgcXxj_RcjHz> listraw = QtgcXxjServer2.LoadNewRcj(RcjCategory, strWhere);
            if (listraw != null && listraw.Count > 0 && (Status == 1 || Status == 5))
            {
                foreach (var raw in listraw)
                {
                    // A raw entry is added only when it has ProjectIndex -1 and the snapshot holds
                    // no entry with the same RcjCode and Lb; it is then flagged DelState true.
                    if (listengin.FirstOrDefault((QtgcXxj_RcjHz p) => p.RcjCode == raw.RcjCode && p.Lb == raw.Lb) == null && raw.ProjectIndex == -1)
                    {
                        ListMyRcj.Add(raw);
                        raw.DelState = true;
                    }
                }
            }

            //计算方式
            PaymentMethod = QtgcXxj_RcjHzServer.QueryCsfs(Egmdb.Instance.CurrentDataBase);
            ChargeMethod = QtgcXxj_RcjHzServer.QueryJsfs(Egmdb.Instance.CurrentDataBase);
            OtherChargeMethod = QtgcXxj_RcjHzServer.QueryJsfsQt(Egmdb.Instance.CurrentDataBase);
            // After the first call ListMyRcj_All is no longer the same object as ListMyRcj, so
            // this filter reads only what ListMyRcj_All holds.
            var allTemp = (from item in ListMyRcj_All
                           where item.ProjectIndex == -1
                           select item).ToList();
            ListMyRcj = allTemp;
        }

        /// <summary>
        /// 工程项目树控件  双击事件
        /// </summary>
        /// <param name="SelItem">The sel item.</param>
        public virtual void fgXmTree_DoubleClick(object SelItem)
        {
        }

        /// <summary>
        /// Adds the item.
        /// </summary>
        /// <param name="p">The p.</param>
        private void AddItem(StrcutRcjHz p)
        {
            QtgcXxj_RcjHz Xm = new QtgcXxj_RcjHz();

            // Stops if a template row already has this Type and code; Count() runs the query each
            // time it is called.
            var Dezc = from temp in ListRcj where temp.LbType == p.Type && temp.RcjCode == p.Rcjid select temp;
            if (Dezc.Count() > 0)
            {
                return;
            }
            //将新旧名称保存，当工料机汇总表中材料没有了，再用工程中可能存在的名称赋值。
            var itemList = from item in ListMyRcj where item.RcjName == p.Rcjmc select item;
            if (itemList.Count() > 0)
            {
                return;
            }

            Xm.Lb = p.Type as string;
            Xm.RcjCode = p.Rcjid;
            Xm.RcjName = p.Rcjmc;
            Xm.RcjUnit = p.Dw;
            Xm.RcjPrice = p.DjBz;
            Xm.BinQty = p.Sl;
            Xm.RcjQty = p.Sl;
            Xm.RcjQty = 0;
            Xm.DelState = true;
            Xm.DzName = p.DzName;
            Xm.Bhyj = 0;
            Xm.YsMC = p.YsMC;
            // A null YsMC is not equal to string.Empty, so it also yields IsHx 1; only an exact
            // empty string yields 0.
            if (Xm.YsMC != string.Empty)
            {
                Xm.IsHx = 1;
            }
            else
            {
                Xm.IsHx = 0;
            }
            //默认允许替换符号
            Xm.NoHz = -1;
            ListMyRcj.Add(Xm);
        }
    }
}
