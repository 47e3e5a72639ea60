/*
 * Drives a tree-and-list navigator over a project's bid data. The tree holds fixed category nodes
 * and the list holds a fixed set of input items; selecting a tree node filters the list to items
 * whose Category equals that node's Name. The constructor builds the item list and its filtered
 * view first, then the tree, whose first branch depends on a summary record in the project's
 * model. The view sets SelTreeItem and calls TreeSelectedItemChanged, which refreshes the filter
 * and picks the first visible item. A double-click then loads a component by reflection, hands it
 * the project and the tree, and may start a search; CloseView writes back one flagged assessment
 * record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;
using System.Windows.Threading;
using Alvorio.WPF.ZaoJia.Core.Helper;
using Alvorio.WPF.ZaoJia.Core.Service;
using ActiproSoftware.Windows.Controls.Ribbon;
using System.Collections.ObjectModel;
using System.Windows;
using Alvorio.WPF.ZaoJia.Core;
using System.Windows.Controls;
using System.Windows.Data;
using Alvorio.WPF.ZaoJia.ViewModel.InputGCZb;
using System.Windows.Controls.Primitives;
using Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Ztb;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Ztb
{
	/// <summary>
	/// 用于浏览项目信息编号等数据的编辑的ViewModel
	/// </summary>
    public class UpdateZbInfoViewModel_Hun : ModelBase, IDisposable
    {
        /// <summary>
        /// 与视图模型进行绑定的工程概况记录
        /// </summary>
        private XmProject_Data curXm { get; set; }

        /// <summary>
        /// 项目树
        /// </summary>
        public ObservableCollection<CheckTree_Hun> LstCheckTree { get; set; }

        /// <summary>
        /// 当前选中的项目树
        /// </summary>
        public CheckTree_Hun SelTreeItem { get; set; }

        /// <summary>
        /// 将要输入的工程项目列表
        /// </summary>
        public List<InspectionItem> LstAllJcxm { get; set; }
        /// <summary>
        /// 将要输入的工程项目列表
        /// </summary>
        public ListCollectionView JcxmView { get; set; }

        /// <summary>
        /// 当前用于项目输入的导航项
        /// </summary>
        public InspectionItem SelectedJcxm { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_curXm">项目数据</param>
        public UpdateZbInfoViewModel_Hun(XmProject_Data _curXm)
        {
            this.curXm = _curXm;
            // Building the list and its filtered view before the tree is harmless, because the
            // filter returns false while SelTreeItem is null, so the view starts empty until a
            // node is selected.
            this.InitJcxmList();
            this.InitCheckTree();
        }

        /// <summary>
        /// 初始化项目树，将对应的中标数据输入树中
        /// </summary>
        void InitCheckTree()
        {
            // Every node, root or child, gets a null ZbjCategoryOid and a null Parent, so code
            // that walks from a child back to its root through Parent gets null; only the
            // root-to-child Children link is set.
            LstCheckTree = new ObservableCollection<CheckTree_Hun>();
            var ZbHuizongDrv = this.curXm.GetModel.Query<GcRecordSummary>(null).FirstOrDefault();

            // FirstOrDefault returns null on an empty query; with no summary record the flag is
            // treated as unset. bIsJwj set gives three sub-categories, otherwise
            // seven.
            if (ZbHuizongDrv != null && ZbHuizongDrv.bIsJwj == true)
            {
                // With bIsJwj set, the first root holds three children; a child shows items only
                // when its Name equals some InspectionItem.Category from InitJcxmList.
                var children = new ObservableCollection<CheckTree_Hun>();
                children.Add(new CheckTree_Hun
                {
                    Name = "价格指数组成及来源和调价方式",
                    ZbjCategoryOid = null,
                    Parent = null,
                });
                children.Add(new CheckTree_Hun
                {
                    Name = "分部分项及措施项目工程量清单",
                    ZbjCategoryOid = null,
                    Parent = null,
                });
                children.Add(new CheckTree_Hun
                {
                    Name = "行政事业性收费和特殊行业费",
                    ZbjCategoryOid = null,
                    Parent = null,
                });

                LstCheckTree.Add(new CheckTree_Hun
                {
                    Name = "建筑工程施工发包与承包计价管理办法表1",
                    ZbjCategoryOid = null,
                    Parent = null,
                    Children = children
                });
            }
            else
            {
                // Seven children: the three of the other branch plus four more, in a fixed display
                // order.
                var children = new ObservableCollection<CheckTree_Hun>();
                children.Add(new CheckTree_Hun
                {
                    Name = "价格指数组成及来源和调价方式",
                    ZbjCategoryOid = null,
                    Parent = null,
                });
                children.Add(new CheckTree_Hun
                {
                    Name = "人工、材料、机械台班名称及数量",
                    ZbjCategoryOid = null,
                    Parent = null,
                });
                children.Add(new CheckTree_Hun
                {
                    Name = "劳动力增减百分比",
                    ZbjCategoryOid = null,
                    Parent = null,
                });
                children.Add(new CheckTree_Hun
                {
                    Name = "分部分项及措施项目工程量清单",
                    ZbjCategoryOid = null,
                    Parent = null,
                });
                children.Add(new CheckTree_Hun
                {
                    Name = "主要项目费率",
                    ZbjCategoryOid = null,
                    Parent = null,
                });
                children.Add(new CheckTree_Hun
                {
                    Name = "行政事业性收费和特殊行业费",
                    ZbjCategoryOid = null,
                    Parent = null,
                });
                children.Add(new CheckTree_Hun
                {
                    Name = "暂列金额",
                    ZbjCategoryOid = null,
                    Parent = null,
                });


                LstCheckTree.Add(new CheckTree_Hun
                {
                    Name = "建筑工程施工发包与承包计价管理办法表1",
                    ZbjCategoryOid = null,
                    Parent = null,
                    Children = children
                });
            }

            // The second and third roots are identical in both branches, and none of their
            // children's names match a Category in InitJcxmList, so selecting them leaves the list
            // empty.
            var children1 = new ObservableCollection<CheckTree_Hun>();
            children1.Add(new CheckTree_Hun
            {
                Name = "水声处理设备制作安装工程",
                ZbjCategoryOid = null,
                Parent = null,
            });
            children1.Add(new CheckTree_Hun
            {
                Name = "给排水设备制作安装工程",
                ZbjCategoryOid = null,
                Parent = null,
            });
            children1.Add(new CheckTree_Hun
            {
                Name = "给排水管道、供暖器具安装工程",
                ZbjCategoryOid = null,
                Parent = null,
            });
            children1.Add(new CheckTree_Hun
            {
                Name = "电气工程",
                ZbjCategoryOid = null,
                Parent = null,
            });
            children1.Add(new CheckTree_Hun
            {
                Name = "金属结构制作安装工程",
                ZbjCategoryOid = null,
                Parent = null,
            });
            children1.Add(new CheckTree_Hun
            {
                Name = "风景园林绿化工程",
                ZbjCategoryOid = null,
                Parent = null,
            });
            children1.Add(new CheckTree_Hun
            {
                Name = "建筑智能化设备安装工程",
                ZbjCategoryOid = null,
                Parent = null,
            });
            LstCheckTree.Add(new CheckTree_Hun
            {
                Name = "建筑工程施工发包与承包计价管理办法表2",
                ZbjCategoryOid = null,
                Parent = null,
                Children = children1,
            });
            var children2 = new ObservableCollection<CheckTree_Hun>();
            children2.Add(new CheckTree_Hun
            {
                Name = "清单投标报价汇总",
                ZbjCategoryOid = null,
                Parent = null,
            });
            LstCheckTree.Add(new CheckTree_Hun
            {
                Name = "投标报价",
                ZbjCategoryOid = null,
                Parent = null,
                Children = children2,
            });

        }

        void InitJcxmList()
        {
            // Category is the link to the tree: two distinct values appear here, one item under
            // the price-index node and four under the fees node. fgJcxm_DoubleClick reads only the
            // first AppName entry, as the type name to load, and needs Tag to be non-null for its
            // search step.
            LstAllJcxm = new List<InspectionItem> {
                new InspectionItem
                { 
                    Name ="价格指数组成及来源和调价方式",
                    AppName = new List<string> { "ZaoJia.Search" , "Zaojia.Ribbon.Ztb.Hebing.ZbbgItem_City_Search" },
                    Category ="价格指数组成及来源和调价方式",
                    Tag = new List<Type>{ typeof(Search_Jggszcfhlyhdjfs) },
                },
                new InspectionItem
                { 
                    Name ="管理岗位明细",
                    AppName = new List<string> { "ZaoJia.Search" , "Zaojia.Ribbon.Ztb.Hebing.ZbbgItem_City_Search" },
                    Category ="行政事业性收费和特殊行业费",
                    Tag = new List<Type>{ typeof(Shebao_Gwgw) },
                },
                new InspectionItem
                { 
                    Name ="工程主材和设备明细表",
                    AppName = new List<string> { "ZaoJia.Search" , "Zaojia.Ribbon.Ztb.Hebing.ZbbgItem_City_Search" },
                    Category ="行政事业性收费和特殊行业费",
                    Tag = new List<Type>{ typeof(Shebao_GcZcSb) },
                },
                new InspectionItem
                { 
                    Name ="规费计算表",
                    AppName = new List<string> { "ZaoJia.Search" , "Zaojia.Ribbon.Ztb.Hebing.ZbbgItem_City_Search" },
                    Category ="行政事业性收费和特殊行业费",
                    Tag = new List<Type>{ typeof(Shebao_Jsfy) },
                },
                new InspectionItem
                { 
                    Name ="工程施工辅助材料",
                    AppName = new List<string> { "ZaoJia.Search" , "Zaojia.Ribbon.Ztb.Hebing.ZbbgItem_City_Search" },
                    Category ="行政事业性收费和特殊行业费",
                    Tag = new List<Type>{ typeof(ZaoJia_GC_ZlHzb) },
                },
            };
            this.JcxmView = new ListCollectionView(LstAllJcxm);
            // The predicate is re-run on each Refresh; the as cast turns a non-InspectionItem
            // element into null, which FilterJcxm rejects.
            this.JcxmView.Filter = o => FilterJcxm(o as InspectionItem);
        }

        /// <summary>
        /// 释放视图模型占用的资源
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// 切换节点的时候的方法
        /// </summary>
        public void TreeSelectedItemChanged()
        {
            // Cleared first so that a null tree selection or a missing view leaves nothing
            // selected, instead of an item from the previous node.
            this.SelectedJcxm = null;
            if (this.SelTreeItem != null && this.JcxmView != null)
            {
                this.JcxmView.Refresh();
                // The view keeps LstAllJcxm order, so after selecting the fees node its four items
                // remain and 管理岗位明细, the first, becomes SelectedJcxm; for a node such as 暂列金额
                // nothing matches and FirstOrDefault yields null.
                this.SelectedJcxm = this.JcxmView.Cast<object>().FirstOrDefault() as InspectionItem;
            }
        }

        /// <summary>
        /// 当前用于项目输入的导航项双击的时候,打开界面
        /// </summary>
        public void fgJcxm_DoubleClick()
        {
            // These guards return silently: no selection, an unresolvable type name, or a type
            // lacking the expected InitData overload each ends the call without raising any
            // notification.
            if (this.SelectedJcxm == null)
                return;
            object[] args = new object[] {this.curXm};
            // Type.GetType with a name that is not assembly-qualified looks only in the calling
            // assembly and the core library, and returns null rather than throwing when nothing is
            // found.
            Type type = Type.GetType(this.SelectedJcxm.AppName[0]);
            if (type == null)
            { return; }
            // CreateInstance needs a public parameterless constructor and throws if the type has
            // none.
            object comObj = Activator.CreateInstance(type); 
            // The lookup asks for an InitData overload taking the runtime type of curXm, which is
            // then called with curXm as its single argument from args.
            System.Reflection.MethodInfo md = type.GetMethod("InitData", new Type[] { this.curXm.GetType() });
            if (md == null)
            { return; }
            // An exception thrown inside InitData reaches the caller wrapped in a
            // TargetInvocationException.
            md.Invoke(comObj, args);
            this.RaisePropertyChanged("selWindow");
            this.RaisePropertyChanged("LstSearchBtnItem");
            // InitZbData is optional. When present, it receives a new List holding the same root
            // node objects, so it can change the nodes, but adding or removing entries does not
            // alter LstCheckTree.
            System.Reflection.MethodInfo md1 = type.GetMethod("InitZbData", new Type[] { typeof(List<CheckTree_Hun>) });
            if (md1 != null)
            {
                md1.Invoke(comObj, new object[] { this.LstCheckTree.ToList() });
                this.RaisePropertyChanged("LstTreeItem");
            }
            this.RaisePropertyChanged("LstSearchItem");
            this.RaisePropertyChanged("LstSearchBtnItem");

            // The search step needs a selected tree node and an item with a Tag, and the new
            // instance must already be a key in that node's InnerSearchWindows.
            if (this.SelTreeItem != null && this.SelectedJcxm != null && this.SelectedJcxm.Tag != null) //按项目分类搜索
            {
                if (this.SelTreeItem.InnerSearchWindows.Keys.Contains(comObj))
                {
                    // The window is assigned only when it differs from the current one. DoSearch
                    // then reuses args, so the search gets the same project object that InitData
                    // got; the cast throws InvalidCastException if the loaded type does not
                    // implement IComSearch.
                    if (this.SelTreeItem.SelectedWindow != this.SelTreeItem.InnerSearchWindows[comObj])
                    {
                        this.SelTreeItem.SelectedWindow = this.SelTreeItem.InnerSearchWindows[comObj];
                    }

                    ((IComSearch)comObj).DoSearch(args);
                }
            }
        }

        public void DingWei(ZaoJia_Property dwgc,string Lb, string errLb,object SelItem , int colIndex = 1)
        {
        }

        public void CloseView()
        {

            // Only the first AssessmentRecord with bYyBgFlag set is passed to Update; any further
            // flagged records are left untouched, and when none is flagged nothing is written.
            var i = this.curXm.GetModel.Query<AssessmentRecord>(null).FirstOrDefault(a => a.bYyBgFlag == true);
            if (i != null)
            {
                this.curXm.GetModel.Update(i);
            }
        }

        private bool FilterJcxm(InspectionItem a)
        {
            // A null selection hides every item, which keeps the view empty right after
            // construction and whenever the tree has no selection.
            if (this.SelTreeItem == null || a == null)
                return false;

            // String == compares ordinally, so the match must be exact: selecting the node named
            // 行政事业性收费和特殊行业费 shows the four items with that Category, while every root node shows
            // none.
            return this.SelTreeItem.Name == a.Category;
        }
    }
}
