/*
 * Holds the editing state of a project-information screen. It keeps the four record entities being
 * edited, the current selection, two property filters, cost and operation state, and many string
 * lists meant for pick lists of units, people and phone numbers. Assigning tagGuid sets both panel
 * visibilities at once. The load method fills any of those lists from the shared system-settings
 * dataset by matching a code. LoadData, DataExchange, Refresh, LoadZTb and Dispose are virtual and
 * empty here, so a subclass supplies their behavior. Every property setter only stores its field.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;

using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.ConnectCQS;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;

using ActiproSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace Alvorio.WPF.ZaoJia.ViewModel.Gcxx
{
    /// <summary>
    /// Implements IViewModel. The constructor sets nothing, so every entity field and string list
    /// stays null until some code assigns it, and ReceiveMessage accepts every message without
    /// reading it.
    /// </summary>
    public class GcxxViewModel : ModelBase, IViewModel
    {
        #region 属性
        /// <summary>
        /// 锁定操作人
        /// </summary>
        private string lockoperator;


        #region 权限隐藏属性

        /// <summary>
        /// Backing field for tagGuid. It starts null, and until tagGuid is first assigned both
        /// visibilities keep their Collapsed defaults.
        /// </summary>
        private string tag_guid;
        /// <summary>
        /// 控制窗体返回Tag_Guid
        /// </summary>
        public string tagGuid
        {
            get { return tag_guid; }
            // Stores the value before choosing the visibilities. The comparisons below are ordinal
            // and case-sensitive, so "gcxx" in lower case does not match "Gcxx" and takes the last
            // branch.
            set
            {
                tag_guid = value;
                // An empty string hides both panels and frees the layout space they would use.
                if (tag_guid == "")
                {
                    GcVisibility = System.Windows.Visibility.Collapsed;
                    XmVisibility = System.Windows.Visibility.Collapsed;
                }
                else if (tag_guid == "Gcxx")
                {
                    // Shows the Gc panel. The Xm panel gets Hidden rather than Collapsed, so it
                    // stays invisible but still reserves its layout space.
                    GcVisibility = System.Windows.Visibility.Visible;
                    XmVisibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    // Any other value lands here, including null because null == "" is false, and
                    // only the Xm panel is shown.
                    GcVisibility = System.Windows.Visibility.Collapsed;
                    XmVisibility = System.Windows.Visibility.Visible;
                }
            }
        }
        #endregion



        /// <summary>
        /// 项目工程信息实体
        /// </summary>
        private ProjectInfoRecord xmGcxx;

        /// <summary>
        /// 项目基本信息实体
        /// </summary>
        private ItemInfoRecord xmxx;

        /// <summary>
        /// 项目单项信息实体
        /// </summary>
        private SubItemRecord dxxx;

        /// <summary>
        /// 项目单位信息实体
        /// </summary>
        private UnitRecord dwxx;
        /// <summary>
        /// Public flag that starts false; nothing in this class reads or sets it, so its meaning
        /// rests with the code that assigns it.
        /// </summary>
        public bool hasLoadData = false;
        /// <summary>
        /// 项目工程信息实体
        /// </summary>
        public ProjectInfoRecord ProjectData
        {
            get { return xmGcxx; }
            set { xmGcxx = value; }
        }

        /// <summary>
        /// 项目基本信息实体
        /// </summary>
        public ItemInfoRecord ItemData
        {
            get { return xmxx; }
            set { xmxx = value; }
        }

        /// <summary>
        /// 项目单项信息实体
        /// </summary>
        public SubItemRecord SubItemInfo
        {
            get { return dxxx; }
            set { dxxx = value; }
        }

        /// <summary>
        /// 项目单位信息实体
        /// </summary>
        public UnitRecord UnitInfo
        {
            get { return dwxx; }
            set { dwxx = value; }
        }

        /// <summary>
        /// 当前选中对象
        /// </summary>
        private object selectedObject;

        /// <summary>
        /// 当前选中对象
        /// </summary>
        public object SelectedObject
        {
            // Typed as object, so any value can be stored; no check or conversion happens here.
            get { return selectedObject; }
            set { selectedObject = value; }
        }

        /// <summary>
        /// 当前选中集合对象
        /// </summary>
        private object selectedObjects;

        /// <summary>
        /// 当前选中集合对象
        /// </summary>
        public object SelectedObjects
        {
            // Kept apart from SelectedObject; setting one leaves the other unchanged.
            get { return selectedObjects; }
            set { selectedObjects = value; }
        }

        /// <summary>
        /// 记录项目状态变化
        /// </summary>
        public int ProjectTypeOld = 0;

        /// <summary>
        /// 项目状态
        /// </summary>
        public int ProjectType = 0;

        /// <summary>
        /// Backing field for GcVisibility; it stays Collapsed until tagGuid or the property is
        /// assigned.
        /// </summary>
        private System.Windows.Visibility gcIs = System.Windows.Visibility.Collapsed;


        /// <summary>
        /// Set by the tagGuid setter, so a value assigned directly here is kept only until tagGuid
        /// is assigned again.
        /// </summary>
        public System.Windows.Visibility GcVisibility
        {
            get { return gcIs; }
            set { gcIs = value; }
        }

        /// <summary>
        /// Backing field for XmVisibility; it stays Collapsed until tagGuid or the property is
        /// assigned.
        /// </summary>
        private System.Windows.Visibility xmIs = System.Windows.Visibility.Collapsed;

        /// <summary>
        /// Set by the tagGuid setter as well, so a direct assignment lasts only until the next
        /// tagGuid assignment.
        /// </summary>
        public System.Windows.Visibility XmVisibility
        {
            get { return xmIs; }
            set { xmIs = value; }
        }

        /// <summary>
        /// 主界面状态
        /// </summary>
        public OperationStateEnum OperationState;


        #region 控制属性

        /// <summary>
        /// 属性筛选器
        /// </summary>
        private DataFilter myDataFilter;

        /// <summary>
        /// 属性筛选器
        /// </summary>
        private DataFilter myDataFilter_Dw;

        /// <summary>
        /// 属性筛选器
        /// </summary>
        public DataFilter MyDataFilter
        {
            get { return myDataFilter; }
            set { myDataFilter = value; }
        }

        /// <summary>
        /// 属性筛选器
        /// </summary>
        public DataFilter MyDataFilter_Dw
        {
            get { return myDataFilter_Dw; }
            set { myDataFilter_Dw = value; }
        }

        /// <summary>
        /// 总造价
        /// </summary>
        public decimal TotalCost;

        /// <summary>
        /// 建设单位
        /// </summary>
        private ObservableCollection<string> gcGcJsdw;

        /// <summary>
        /// 建设单位
        /// </summary>
        public ObservableCollection<string> lstJsdw
        {
            // Like every list property here, the getter returns the field as it is, which is null
            // until a collection is assigned. Assign a collection before passing this to load,
            // since load calls Add on it.
            get { return gcGcJsdw; }
            set { gcGcJsdw = value; }
        }

        /// <summary>
        /// 造价咨询单位执笔人
        /// </summary>
        private ObservableCollection<string> gcZjZxdwZbr;

        /// <summary>
        /// 造价咨询单位执笔人
        /// </summary>
        public ObservableCollection<string> lstZbZbr
        {
            get { return gcZjZxdwZbr; }
            set { gcZjZxdwZbr = value; }
        }

        /// <summary>
        /// 执笔人电话
        /// </summary>
        private ObservableCollection<string> gcZjZxdwZbrdh;

        /// <summary>
        /// 造价咨询单位执笔人电话
        /// </summary>
        public ObservableCollection<string> lstZbZbrdb
        {
            get { return gcZjZxdwZbrdh; }
            set { gcZjZxdwZbrdh = value; }
        }

        /// <summary>
        /// 执业人
        /// </summary>
        private ObservableCollection<string> gcZjZxdwZxr;

        /// <summary>
        /// 造价咨询单位执业人
        /// </summary>
        public ObservableCollection<string> lstZbZxr
        {
            get { return gcZjZxdwZxr; }
            set { gcZjZxdwZxr = value; }
        }

        /// <summary>
        /// 执业人电话
        /// </summary>
        private ObservableCollection<string> gcZjZxdwZxrdh;

        /// <summary>
        /// 造价咨询单位执业人电话
        /// </summary>
        public ObservableCollection<string> lstZbZxrdb
        {
            get { return gcZjZxdwZxrdh; }
            set { gcZjZxdwZxrdh = value; }
        }

        /// <summary>
        /// 编制人
        /// </summary>
        private ObservableCollection<string> gcZjZxdwBzr;

        /// <summary>
        /// 造价咨询单位编制人
        /// </summary>
        public ObservableCollection<string> lstZbBzr
        {
            get { return gcZjZxdwBzr; }
            set { gcZjZxdwBzr = value; }
        }

        /// <summary>
        /// 复核人
        /// </summary>
        private ObservableCollection<string> gcZjZxdwFhr;

        /// <summary>
        /// 造价咨询单位复核人
        /// </summary>
        public ObservableCollection<string> lstZbFhr
        {
            get { return gcZjZxdwFhr; }
            set { gcZjZxdwFhr = value; }
        }

        /// <summary>
        /// 控制价造价咨询单位执笔人
        /// </summary>
        private ObservableCollection<string> gcKzjZjzxdwZbr;

        /// <summary>
        /// 控制价造价咨询单位执笔人
        /// </summary>
        public ObservableCollection<string> lstZbkzZbr
        {
            get { return gcKzjZjzxdwZbr; }
            set { gcKzjZjzxdwZbr = value; }
        }

        /// <summary>
        /// 控制价执笔人电话
        /// </summary>
        private ObservableCollection<string> gcKzjZjzxdwZbrdh;

        /// <summary>
        /// 控制价造价咨询单位执笔人电话
        /// </summary>
        public ObservableCollection<string> lstZbkzZbrdb
        {
            get { return gcKzjZjzxdwZbrdh; }
            set { gcKzjZjzxdwZbrdh = value; }
        }

        /// <summary>
        /// 控制价执业人
        /// </summary>
        private ObservableCollection<string> gcKzjZjzxdwZxr;

        /// <summary>
        /// 控制价造价咨询单位执业人
        /// </summary>
        public ObservableCollection<string> lstZbkzZxr
        {
            get { return gcKzjZjzxdwZxr; }
            set { gcKzjZjzxdwZxr = value; }
        }

        /// <summary>
        /// 控制价执业人电话
        /// </summary>
        private ObservableCollection<string> gcKzjZjzxdwZxrdh;

        /// <summary>
        /// 控制价造价咨询单位执业人电话
        /// </summary>
        public ObservableCollection<string> lstZbkzZxrdb
        {
            get { return gcKzjZjzxdwZxrdh; }
            set { gcKzjZjzxdwZxrdh = value; }
        }

        /// <summary>
        /// 控制价编制人
        /// </summary>
        private ObservableCollection<string> gcKzjZjzxdwBzr;

        /// <summary>
        /// 控制价造价咨询单位编制人
        /// </summary>
        public ObservableCollection<string> lstZbkzBzr
        {
            get { return gcKzjZjzxdwBzr; }
            set { gcKzjZjzxdwBzr = value; }
        }

        /// <summary>
        /// 控制价复核人
        /// </summary>
        private ObservableCollection<string> gcKzjZjzxdwFhr;

        /// <summary>
        /// 控制价造价咨询单位复核人
        /// </summary>
        public ObservableCollection<string> lstZbkzFhr
        {
            get { return gcKzjZjzxdwFhr; }
            set { gcKzjZjzxdwFhr = value; }
        }

        /// <summary>
        /// Backing field for lstTbZbr; null until assigned, like all the list fields in this class.
        /// </summary>
        private ObservableCollection<string> gcTzGlZbr;

        public ObservableCollection<string> lstTbZbr
        {
            get { return gcTzGlZbr; }
            set { gcTzGlZbr = value; }
        }

        /// <summary>
        /// Backing field for lstTbTbr; null until assigned.
        /// </summary>
        private ObservableCollection<string> gcTzGlTbr;

        public ObservableCollection<string> lstTbTbr
        {
            get { return gcTzGlTbr; }
            set { gcTzGlTbr = value; }
        }

        /// <summary>
        /// Backing field for lstTbTbrdb; null until assigned.
        /// </summary>
        private ObservableCollection<string> gcTzGlTbrdh;

        public ObservableCollection<string> lstTbTbrdb
        {
            get { return gcTzGlTbrdh; }
            set { gcTzGlTbrdh = value; }
        }

        /// <summary>
        /// Backing field for lstTbBzr; null until assigned.
        /// </summary>
        private ObservableCollection<string> gcTzGlBzr;

        public ObservableCollection<string> lstTbBzr
        {
            get { return gcTzGlBzr; }
            set { gcTzGlBzr = value; }
        }

        /// <summary>
        /// 立项审批单位提交人
        /// </summary>
        private ObservableCollection<string> gcLxspZbr;

        /// <summary>
        /// 立项审批单位提交人
        /// </summary>
        public ObservableCollection<string> lstJsFbr
        {
            get { return gcLxspZbr; }
            set { gcLxspZbr = value; }
        }

        /// <summary>
        /// 提交人电话
        /// </summary>
        private ObservableCollection<string> gcLxspZbrdh;

        /// <summary>
        /// 立项审批单位提交人电话
        /// </summary>
        public ObservableCollection<string> lstJsFbrdb
        {
            get { return gcLxspZbrdh; }
            set { gcLxspZbrdh = value; }
        }

        /// <summary>
        /// 立项审批单位审批人
        /// </summary>
        private ObservableCollection<string> gcLxspGlZxr;

        /// <summary>
        /// 立项审批单位审批人
        /// </summary>
        public ObservableCollection<string> lstJsZxr
        {
            get { return gcLxspGlZxr; }
            set { gcLxspGlZxr = value; }
        }

        /// <summary>
        /// 审批人电话
        /// </summary>
        private ObservableCollection<string> gcLxspGlZxrdh;

        /// <summary>
        /// 立项审批单位审批人电话
        /// </summary>
        public ObservableCollection<string> lstJsZxrdb
        {
            get { return gcLxspGlZxrdh; }
            set { gcLxspGlZxrdh = value; }
        }

        /// <summary>
        /// 立项审批单位批准人
        /// </summary>
        private ObservableCollection<string> gcLxspGlHtr;

        /// <summary>
        /// 立项审批单位批准人
        /// </summary>
        public ObservableCollection<string> lstJsCbr
        {
            get { return gcLxspGlHtr; }
            set { gcLxspGlHtr = value; }
        }

        /// <summary>
        /// 批准人电话
        /// </summary>
        private ObservableCollection<string> gcLxspGlHtrdh;

        /// <summary>
        /// 立项审批单位批准人电话
        /// </summary>
        public ObservableCollection<string> lstJsCbrdb
        {
            get { return gcLxspGlHtrdh; }
            set { gcLxspGlHtrdh = value; }
        }

        /// <summary>
        /// 立项审批单位编制人
        /// </summary>
        private ObservableCollection<string> gcLxspGlBzr;

        /// <summary>
        /// 立项审批单位编制人
        /// </summary>
        public ObservableCollection<string> lstJsBzr
        {
            get { return gcLxspGlBzr; }
            set { gcLxspGlBzr = value; }
        }

        /// <summary>
        /// 立项审批单位复核人
        /// </summary>
        private ObservableCollection<string> gcLxspGlFhr;

        /// <summary>
        /// 立项审批单位复核人
        /// </summary>
        public ObservableCollection<string> lstJsFhr
        {
            get { return gcLxspGlFhr; }
            set { gcLxspGlFhr = value; }
        }

        /// <summary>
        /// 项目经理
        /// </summary>
        private ObservableCollection<string> gcXmjl;

        /// <summary>
        /// 项目经理
        /// </summary>
        public ObservableCollection<string> lstXmjl
        {
            get { return gcXmjl; }
            set { gcXmjl = value; }
        }
        #endregion
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public GcxxViewModel()
        {

        }


        /// <summary>
        /// 加载数据
        /// </summary>
        public virtual void LoadData(string guid)
        {

        }


        /// <summary>
        /// 接收消息传递
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public bool ReceiveMessage(Tuple<String, Object> args)
        {

            // Returns true for any args, null included, because the argument is never read.
            return true;
        }

        /// <summary>
        /// 主界面状态
        /// </summary>
        /// <param name="a"></param>
        private void Ztbz(String a)
        {
        }

        /// <summary>
        /// 前台工程信息编辑后台数据交换
        /// </summary>
        /// <param name="_dicXmGcxx"></param>
        public virtual void DataExchange(object _dicXmGcxx)
        {

        }

        /// <summary>
        /// 刷新
        /// </summary>
        public virtual void Refresh()
        {

        }

        /// <summary>
        /// 加载在编人员
        /// </summary>
        public virtual void LoadZTb()
        {

        }

        /// <summary>
        /// 绑定数据源
        /// </summary>
        /// <param name="lst"></param>
        /// <param name="bm"></param>
        public void load(ObservableCollection<string> lst, string bm)
        {
            // When the shared settings table is null, nothing is added, the list is left as it
            // was, and no exception is raised for that case.
            if (DataSet_XtSet.Current.XtSet_Gcxx != null)
            {
                // Keeps the rows whose code equals bm, using ordinal string equality and the
                // table's order; a null bm matches only rows whose code is also null. Example:
                // with rows (code "A1", name "x"), ("B2", "y") and ("A1", "z") and bm "A1", x
                // holds the two rows named "x" and "z".
                XtSet_Gcxx[] x = DataSet_XtSet.Current.XtSet_Gcxx.Where(o => o.Gcjsdwbm == bm).ToArray<XtSet_Gcxx>();
                // Appends rather than replaces: entries already in lst stay, and duplicates are
                // not filtered, so calling load twice with the same code adds each name twice.
                x.Foreach(x.Length, (int i) =>
                {
                    // Adds the Gcjsdw text of row i, so in the example above the list gains "x"
                    // and "z".
                    lst.Add(x[i].Gcjsdw);
                });
            }
        }

        /// <summary>
        /// 资源释放
        /// </summary>
        public virtual void Dispose()
        {
        }

    }
}
