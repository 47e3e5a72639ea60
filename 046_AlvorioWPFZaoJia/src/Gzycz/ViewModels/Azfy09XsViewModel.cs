/*
 * Drives a ribbon panel for a list of items: it holds the candidates in LstZhys, reacts when an
 * item is ticked, and runs the calculation for a chosen item. Ticking or unticking an item passes
 * its type "2" formulas, or those of its related items, to the shared CommonFunctions instance as
 * dependencies. Calculation opens a load on that same instance, loads the item's data, closes the
 * load, then recalculates and refreshes the view, so these calls must stay in that order. A helper
 * derives a code prefix and a category number from an item code.
 */
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Gzycz.ViewModels
{
    public partial class Azfy09XsViewModel : Alvorio.WPF.ZaoJia.Model.ModelBase, IRibbonViewModel, IDisposable
    {
        /// <summary>
        /// Set from the item passed to JsAzfy.
        /// </summary>
        protected string dekid;

        public string SelectedCode;

        private bool isInit = false;

        protected List<ZaoJia_De_AzFyjs> ListDeAzfy;//装配
        private FzFunctionsCore functionsFz = new FzFunctionsCore();
        private YssFunctions functionsYss = new YssFunctions();
        private CommonFunctions functions = new CommonFunctions();

        private ObservableCollection<ItemViewModel> _lst_azfy = new ObservableCollection<ItemViewModel>();

        /// <summary>
        /// Chooses the recalculation mode in JsAzfy and, through it, the view mode passed to
        /// LoadView.
        /// </summary>
        public EnumAzlb radiotag;

        private bool xiaoFenFlag = false;
        private bool xiaoFenFlagZhuYe = false;
        private bool xiaoFenFlag18 = false;


        /// <summary>
        /// 当前打开的工程
        /// </summary>
        public ZaoJia_Property dwgcData { get; set; }
        protected CommonFunctions commonFunctions => null;

        public ObservableCollection<GzyczModel> LstZhys
        {
            get; set;
        }
        public ObservableCollection<ItemViewModel> LstAzfy
        {
            get => null; set
            {
            }
        }

        public bool IsSaveEnabled { get { return true; } set { } }
        public bool IsCancelEnabled { get { return true; } set { } }
        public bool IsAutoSave { get { return true; } set { } }

        protected virtual bool CheckDek()
        {
            return true;
        }
        /// <summary>
        /// 初始化装配
        /// </summary>
        public virtual bool InitDataView(ZaoJia_Property obj)
        {
            return true;
        }
        public void Dispose()
        {
        }
        public void Choose(bool bl)
        {
        }
        public bool BtnOk(bool fenbu)
        {
            return true;
        }

        private void EnableMenu()
        {
        }
        private void EnableButton()
        {
        }

        public virtual string GetContent(EnumAzlb tag)
        {
            return null;
        }
        public void Chk_Tx(GzyczModel m)
        {
            // A deleted (del) item is reported with false as the last LoadDepend argument and a
            // kept item with true; otherwise both branches do the same work.
            if (m.del)
            {
                if (m.lstAzfyjs != null)
                {
                    // For an item with a child list, the matching LstZhys entries are found by
                    // code, and the type "2" children of those entries, not of m itself, are
                    // passed on.
                    var s = LstZhys.Where(f => m.lstAzfyjs.Any(a => a.code == f.code)).ToList();
                    foreach (var item in s)
                    {
                        if (item.lstAzfyjs != null)
                            item.lstAzfyjs.ForEach(f => { if (f.type == "2") functions.LoadDepend("create2", f.code, f.name, f.tformula, false); });
                    }
                }
                else
                {
                    // An item with no child list passes its own formula, and only when its
                    // zj_GC_Zhys type is "2".
                    if (m.zj_GC_Zhys.type == "2")
                        functions.LoadDepend("create2", m.code, m.name, m.zj_GC_Zhys.tformula, false);
                }
            }
            else
            {
                if (m.lstAzfyjs != null)
                {
                    var s = LstZhys.Where(f => m.lstAzfyjs.Any(a => a.code == f.code)).ToList();
                    s.ForEach(f => { if (f.lstAzfyjs != null)f.lstAzfyjs.ForEach(a => { if (a.type == "2") functions.LoadDepend("create2", a.code, a.name, a.tformula, true); }); });
                }
                else
                {
                    if (m.zj_GC_Zhys.type == "2")
                        functions.LoadDepend("create2", m.code, m.name, m.zj_GC_Zhys.tformula, true);
                }
            }
        }

        private bool CompareZhys(ZaoJia_GC_Zhys a, ZaoJia_GC_Zhys b)
        {
            // Two ZaoJia_GC_Azfyjs objects count as equal on pid alone; any other pair must match
            // on pid, did, code_de and code.
            if (a is ZaoJia_GC_Azfyjs && b is ZaoJia_GC_Azfyjs)
            {
                var x = a as ZaoJia_GC_Azfyjs;
                var y = b as ZaoJia_GC_Azfyjs;
                return x.pid == y.pid;
            }
            else
            {
                return a.pid == b.pid && a.did == b.did && a.code_de == b.code_de && a.code == b.code;
            }
        }
        public void AzfyMcChange()
        {
        }
        public virtual void JsAzfy(GzyczModel m)
        {
            // Remembers m.dekid in the field for use after this call.
            dekid = m.dekid;
            functions.LoadStart("create2and3");

            // When lfzxs is "1", the same load runs with an extra condition that keeps only rows
            // whose bqgztx is null or empty.
            if (lfzxs == "1")
            {
                if (!functions.LoadYszh("create2" + m_de_yongliang.prefix, yslx, dwmc, name, m.code, m.name, m.qrzh, m.dekid, " and isnull(bqgztx, '')=''"))
                {
                    // On a failed load the error is shown and the method returns before LoadEnd,
                    // so no recalculation or view refresh happens.
                    msg(functions.GetError());
                    return;
                }
            }
            else
            {
                if (!functions.LoadYszh("create2" + m_de_yongliang.prefix, yslx, dwmc, name, m.code, m.name, m.qrzh, m.dekid))
                {
                    msg(functions.GetError());
                    return;
                }
            }

            functions.LoadEnd();

            // hzwc must hold integer text, since int.Parse throws otherwise. The view mode passed
            // next is 0 for 地面 and 2 for every other radiotag.
            functions.HuiSuan(int.Parse(hzwc), radiotag);
            functions.LoadView(gcname, xmlb, radiotag == EnumAzlb.地面 ? 0 : 2);
        }
        /// <summary>
        /// 获取装配名称，以前逻辑勾选装配会走到这里
        /// </summary>
        protected virtual string getsplit(string bh, out int fw)
        {
            // fw starts at 3 and is overwritten by the checks after the loop, where later checks
            // win: no letters gives 2, no digits 1, no underscore 4, and index 0 gives 5.
            fw = 3;
            int index = 0, zimu = 0, shuzi = 0, xiabi = 0;
            // Only ASCII digits, the underscore and ASCII letters are counted; other characters
            // add nothing and never move index. A null bh throws at bh.Length.
            for (int i = 0; i < bh.Length; i++)
            {
                if ((Convert.ToChar(bh.Substring(i, 1)) >= 48 && Convert.ToChar(bh.Substring(i, 1)) <= 57))
                {
                    shuzi++;
                }
                else if (bh.Substring(i, 1) == "_")
                {
                    xiabi++;
                }
                else if ((Convert.ToChar(bh.Substring(i, 1)) >= 65 && Convert.ToChar(bh.Substring(i, 1)) <= 90) || (Convert.ToChar(bh.Substring(i, 1)) >= 97 && Convert.ToChar(bh.Substring(i, 1)) <= 122))
                {
                    zimu++;
                }
                // index takes the first digit or underscore only while it is still 0, but every
                // letter resets it. Example "AB12_3": index ends at 1, the counts are 2 letters, 3
                // digits and 1 underscore, fw stays 3, and the result is "A".
                if ((Convert.ToChar(bh.Substring(i, 1)) >= 48 && Convert.ToChar(bh.Substring(i, 1)) <= 57) && index == 0)
                {
                    index = i;
                }
                else if (bh.Substring(i, 1) == "_" && index == 0)
                {
                    index = i;
                }
                else if ((Convert.ToChar(bh.Substring(i, 1)) >= 65 && Convert.ToChar(bh.Substring(i, 1)) <= 90) ||
                        (Convert.ToChar(bh.Substring(i, 1)) >= 97 && Convert.ToChar(bh.Substring(i, 1)) <= 122))
                {
                    index = i;
                }
            }
            if (zimu == 0)
            {
                fw = 2;
            }
            if (shuzi == 0)
            {
                fw = 1;
            }
            if (xiabi == 0)
            {
                fw = 4;
            }
            if (index == 0)
            {
                fw = 5;
            }
            // The prefix stops just before index. An index of 0 leaves an empty prefix, so the
            // whole bh is returned with fw 5; an empty bh takes this path too.
            string zjh = bh.Substring(0, index);
            if (string.IsNullOrEmpty(zjh))
            {
                zjh = bh;
                fw = 5;
            }
            return zjh;
        }
        public virtual void AddOrRemove(bool bl)
        {
        }

        protected virtual bool DealAzfy09Xs(bool fenbu)
        {
            return true;
        }

        private void DealAzfyGC(ItemViewModel azfy)
        {
        }
    }

}
