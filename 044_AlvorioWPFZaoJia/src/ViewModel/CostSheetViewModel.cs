/*
 * A partial view model for a cost-item grid that reads shared application state rather than
 * holding its own. It gets the current unit-project properties by reflection on the base-data
 * manager's base object, and the current project from a common helper. It reports the selected
 * cost item by collecting the data items across the grid's selected row range and reducing them to
 * one through a shared helper. Most option flags exposed for binding read as true in this base
 * class, and several of them are virtual so derived view models can supply real values.
 */
using System;
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Commands;
using System.Windows;
using Interface;
using ZaoJiaConst = Alvorio.WPF.ZaoJia.Core.ZaoJiaConst;
using Alvorio.WPF.ZaoJia.ExtensionCore.Common;
using System.Reflection;
using System.Windows.Threading;
namespace Alvorio.WPF.ZaoJia.ViewModel
{
    /// <summary>
    /// 分部分项类
    /// </summary>
    public partial class CostSheetViewModel : ModelBase, IMvvmData, IDisposable
    {
        string _TagGuid;

        protected string SettingsPath;

        public string tagGuid
        {
            get { return null; }
            set
            {
            }
        }
        #region 单位工程

        protected ZaoJia_Property CurrentGc
        {
            get
            {
                // Looks up a property named "CurrentGc" on the runtime type of the base object and
                // casts its value. If that type has no such public property, GetProperty returns
                // null and the call throws NullReferenceException. A value of another type throws
                // InvalidCastException. The base object is read afresh on every access, so the
                // result follows whatever object the manager currently holds.
                return (ZaoJia_Property)Common.BaseDataManager.Instance.BaseObject.GetType().GetProperty("CurrentGc").GetValue(Common.BaseDataManager.Instance.BaseObject, null);
            }
        }

        #endregion

        #region 当前项目

        public XmProject_Data CurrentXm
        {
            get
            {
                // Fetched on every access, so the result always reflects the project that is
                // current at that moment.
                Interface.IXM xm = Alvorio.WPF.ZaoJia.Core.CommonClass.getCurrentProject();
                // Returns null when no project is open. Otherwise the project's object is cast,
                // which throws if it is not an XmProject_Data.
                return xm != null ? (XmProject_Data)xm.xmObj : null;
            }
        }

        #endregion



        #region 分部分项复制行高亮显示

        /// <summary>
        /// 复制行高亮显示
        /// </summary>
        public event AutoSizeCopyRowsHandler AutoSizeCopyRows;

        /// <summary>
        ///  复制行高亮显示
        /// </summary>
        /// <param name="lstCopyZhys"></param>
        protected void YssAutoSizeRow(List<CostItem> lstCopyZhys)
        {
        }

        #endregion

        #region  当前选择的子目

        public event zhysHandler GetCurrentYssSelectZhys;
        /// <summary>
        /// 返回当前选择的子目
        /// </summary>
        public CostItem YssSelectZhys
        {
            get
            {
                List<CostItem> lstzhys = new List<CostItem>();
                // The grid is looked up by name on each access. The null check below covers the
                // case where no control is returned.
                C1FlexGrid fgQd = GetControl<C1FlexGrid>("fgQd");


                if (fgQd == null)
                {
                    return null;
                }
                // A grid with no rows, or a selection whose top row is negative, yields null
                // before any row is indexed.
                if (fgQd.Rows.Count == 0 || fgQd.Selection.TopRow < 0)
                {
                    return null;
                }

                // Walks the selection inclusively from top to bottom. For example, with rows 3 to
                // 5 selected and row 4 carrying no data item, the list ends up holding the items
                // of rows 3 and 5.
                for (int i = fgQd.Selection.TopRow; i <= fgQd.Selection.BottomRow; i++)
                {
                    if (fgQd.Rows[i].DataItem != null)
                    {
                        // The cast assumes every bound row holds a CostItem. A different item type
                        // throws here.
                        lstzhys.Add((CostItem)fgQd.Rows[i].DataItem);
                    }
                }

                // The helper reduces the collected items to a single one, which is cast back to
                // CostItem. If no selected row had a data item, an empty list is passed in.
                return (CostItem)CommonClass.GetLastVisbleDataBase(lstzhys);
            }
        }

        #endregion


        /// <summary>
        /// 是否复制工料
        /// </summary>
        public bool IsCopyGcl
        {
            // Reads as true regardless of assignment, because the setter stores nothing. Bindings
            // therefore always see this option as on.
            get
            {
                return true;
            }
            set
            {
            }
        }


        /// <summary>
        /// 是否自动工料机
        /// </summary>
        public bool IsAutoGcl
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        public bool IsJss
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// 是否 清空'其他定额'
        /// </summary>
        public bool IsClearDe
        {
            get
            {
                return true;
            }
            set
            {
            }
        }


        /// <summary>
        /// 是否 清空'其他定额'描述
        /// </summary>
        public bool IsClearDezc
        {
            get
            {
                return true;
            }
            set
            {
            }
        }


        /// <summary>
        /// 是否复制自编子目
        /// </summary>
        public bool IsShowZimu
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// 是否导入要素分析，提示以获取对应子目
        /// 虚方法，存在清单时要根据具体项目实现
        /// </summary>
        public virtual bool IsShowTZ
        {
            // Virtual, so a derived view model can replace both the getter and the setter. The
            // base version always reads true.
            get
            {
                return true;
            }
            set
            {
            }
        }


        public bool IsShowGznr
        {
            get
            {
                return true;
            }
            set
            {
            }
        }



        /// <summary>
        /// 退出工程是否保留保留材料
        /// </summary>
        public bool IsBlyssj
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// '退出工程是否保留保留材料'可编辑状态
        /// </summary>
        public bool IsBlyssjEnable
        {
            // Getter only, so bindings cannot change it. In this class it always reports the
            // option as editable.
            get
            {
                return true;
            }
        }


        /// <summary>
        /// 按照名称批价
        /// </summary>
        public virtual bool rdoMc
        {
            // This and the other virtual options below all read true in the base class. A derived
            // class must override them to distinguish one choice from another.
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// 按照清单再组子目
        /// </summary>
        public virtual bool rdoQdtz
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// 按照编号批价
        /// </summary>
        public virtual bool rdoBh
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        public virtual bool rdoXh
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        public virtual bool RadioOptionFour
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        public virtual bool RadioOptionNine
        {
            get
            {
                return true;
            }
            set
            {
            }
        }


        public virtual bool RadioOptionTwelve
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// 公路等级改变事件
        /// 虚方法，存在清单时要根据具体项目实现
        /// </summary>
        protected virtual void CompareChanged()
        {
           
        }

        #region 全选 全不选

        /// <summary>
        /// 全选
        /// </summary>
        public void SelectAll(object sender, int _IsSel)
        {

        }

        /// <summary>
        /// 根据选择是否调整编号，清单代码和特征列
        /// </summary>
        /// <param name="fg"></param>
        /// <param name="IsNeedResize">是否重新调整滚动条的位置（数据加载成功后才需要调整）</param> 
        public void SetQdtzVisible(C1FlexGrid fg, bool IsNeedResize = true)
        {

        }

        #endregion


        #region 重写基类方法


        /// <summary>
        /// Virtual with an empty body, so disposing the base view model releases nothing. Derived
        /// classes override it to free their own resources.
        /// </summary>
        public virtual void Dispose()
        {

        }


        #endregion

    }
}
