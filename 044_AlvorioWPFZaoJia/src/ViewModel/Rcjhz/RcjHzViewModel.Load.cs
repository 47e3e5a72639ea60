/*
 * Holds the bindable state of the view model for summary rows of labour, material and machine
 * costs. It keeps grid collections, the current row of each grid, and WPF visibility switches. For
 * each price-index source (group, regional, information price, market price and Cdj) it keeps the
 * same set: a list of Cjzs_All entries, a selected item, and area and month lists with the chosen
 * area and month as strings. Some sources also have a tree list. All members are auto-properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Common;
using System.Windows.Threading;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Interface;
using System.Windows;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;


namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public partial class RcjHzViewModel : ModelBase, IViewModel, IMvvmData, IDisposable
    {
        /// <summary>
        /// ObservableCollection raises CollectionChanged on add, remove and reset, so a bound grid
        /// follows changes to the items. Assigning a new collection through this plain setter sends
        /// no notice of its own.
        /// </summary>
        public ObservableCollection<MainMaterialEntry> ZbclItems { get; set; }
        public ObservableCollection<AdjustmentItem> CetzItems { get; set; }


        /// <summary>
        /// Holds AdjustmentEntry rows, while CetzItems above holds the different AdjustmentItem
        /// type. Each list pairs with its own current-row property below.
        /// </summary>
        public ObservableCollection<AdjustmentEntry> ZstzItems { get; set; }

        /// <summary>
        /// Declared virtual so a derived view model can override how the current cost line is
        /// stored or read.
        /// </summary>
        public virtual CostLineItem ClCurrent { get; set; }

        /// <summary>
        /// zgCurrent, jgCurrent and jpCurrent share the MainMaterialEntry type but are separate
        /// selections, so each grid showing these entries keeps its own current row.
        /// </summary>
        public MainMaterialEntry zgCurrent { get; set; }
        public MainMaterialEntry jgCurrent { get; set; }
        public MainMaterialEntry jpCurrent { get; set; }
        public AdjustmentItem ceCurrent { get; set; }
        public AdjustmentEntry zsCurrent { get; set; }

        /// <summary>
        /// Both option lists are plain strings, so a bound selector gets text values rather than
        /// entry objects.
        /// </summary>
        public ObservableCollection<string> listZszb_HlZc { get; set; }
        public ObservableCollection<string> listZszb_DjZc { get; set; }

        /// <summary>
        /// A List rather than an ObservableCollection, so adding items after binding does not
        /// refresh the view; assign a new list instead.
        /// </summary>
        public List<string> LstLbxf { get; set; }

        /// <summary>
        /// WPF Visibility has three values: Visible, Hidden (still takes up layout space) and
        /// Collapsed (takes up none).
        /// </summary>
        public Visibility Tzfs { get; set; }
        public string SelTzfs { get; set; }

        /// <summary>
        /// Held as decimal, so values such as 0.1 are stored exactly, which suits money and rate
        /// arithmetic.
        /// </summary>
        public decimal ZsTzJs { get; set; }
        //显示计次
        public Visibility ShowJC { get; set; }

        public Visibility IsShowCjzs { get; set; }//人材机工程造价指数
        public Visibility IsShowPlZj { get; set; }//批量增加
        public Visibility TabItemCjzs { get; set; }//选项卡

        // 集团 区域 信息价 差价指数
        public ObservableCollection<Cjzs_All> lstCjzs_All { get; set; }
        // 集团
        public Cjzs_All Cjzs_AllItem { get; set; }

        // 集团 信息价 差价指数
        public ObservableCollection<Cjzs_All> lstCjzs_Grk { get; set; }
        // 集团
        public Cjzs_All Cjzs_GrkItem { get; set; }


        // 集团 信息价 差价指数 树列表
        public ObservableCollection<Cjzs_Tree> lstCjzs_Grk_Tree { get; set; }

        // 集团 区域 信息价 差价指数 区域集合
        public ObservableCollection<AreaList> LstGrk { get; set; }


        // 集团 区域 信息价 差价指数 区域
        public List<AreaList> lstCjzs_Grk_Area { get; set; }
        // 集团 区域 信息价 差价指数 区域
        public string Cjzs_Grk_Area { get; set; }

        /// <summary>
        /// The month list holds the choices and Cjzs_Grk_Month holds the chosen one as text.
        /// Nothing here ties the chosen value to an entry in the list.
        /// </summary>
        public List<string> lstCjzs_Grk_Month { get; set; }
        public string Cjzs_Grk_Month { get; set; }


        //区域库
        public ObservableCollection<Cjzs_All> lstCjzs_Qyk { get; set; }
        public Cjzs_All Cjzs_QykItem { get; set; }


        // 集团 区域 信息价 差价指数 树列表
        public ObservableCollection<Cjzs_Tree> lstCjzs_Qyk_Tree { get; set; }

        // 集团 区域 信息价 差价指数 区域集合
        public ObservableCollection<AreaList> LstQyk { get; set; }


        // 集团 区域 信息价 差价指数 区域
        public List<AreaList> lstCjzs_Qyk_Area { get; set; }
        // 集团 区域 信息价 差价指数 区域
        public string Cjzs_Qyk_Area { get; set; }

        public List<string> lstCjzs_Qyk_Month { get; set; }
        public string Cjzs_Qyk_Month { get; set; }



        //信息价
        //类型 信息价 差价指数
        public ObservableCollection<Cjzs_All> lstCjzs_Xxj { get; set; }
        public Cjzs_All Cjzs_XxjItem { get; set; }


        // 集团 区域 信息价 差价指数 树列表
        public ObservableCollection<Cjzs_Tree> lstCjzs_Xxj_Tree { get; set; }

        // 集团 区域 信息价 差价指数 区域集合
        public ObservableCollection<AreaList> LstXxj { get; set; }


        // 集团 区域 信息价 差价指数 区域
        public List<AreaList> lstCjzs_Xxj_Area { get; set; }
        /// <summary>
        /// The information-price source alone has a year, plus two extra sets (Bf1 and Bf2), each
        /// with its own year, area list, area, month list and month.
        /// </summary>
        public string Cjzs_Xxj_Year { get; set; }

        public string Cjzs_Xxj_YearBf1 { get; set; }
        public string Cjzs_Xxj_YearBf2 { get; set; }

        /// <summary>
        /// Each Bf area list is a separate List instance, so the three area choices of the
        /// information price can differ.
        /// </summary>
        public List<AreaList> lstCjzs_Xxj_AreaBf1 { get; set; }
        public List<AreaList> lstCjzs_Xxj_AreaBf2 { get; set; }
        public string Cjzs_Xxj_Area { get; set; }
        public string Cjzs_Xxj_AreaBf1 { get; set; }
        public string Cjzs_Xxj_AreaBf2 { get; set; }

        /// <summary>
        /// The primary, Bf1 and Bf2 month lists are kept apart in the same way as the area lists.
        /// </summary>
        public List<string> lstCjzs_Xxj_Month { get; set; }
        public List<string> lstCjzs_Xxj_MonthBf1 { get; set; }
        public List<string> lstCjzs_Xxj_MonthBf2 { get; set; }
        public string Cjzs_Xxj_Month { get; set; }
        public string Cjzs_Xxj_MonthBf1 { get; set; }
        public string Cjzs_Xxj_MonthBf2 { get; set; }



        //市场价
        public ObservableCollection<Cjzs_All> lstCjzs_Scj { get; set; }
        public Cjzs_All Cjzs_ScjItem { get; set; }

        // 集团 区域 信息价 差价指数 区域集合
        public ObservableCollection<Infolist> LstScjProvince { get; set; }

        //市场价
        public ObservableCollection<AreaList> LstScj { get; set; }


        // 集团 区域 信息价 差价指数 区域
        public List<AreaList> lstCjzs_Scj_Area { get; set; }
        // 集团 区域 信息价 差价指数 区域
        public string Cjzs_Scj_Area { get; set; }
        // 集团 区域 信息价 差价指数 区域
        public List<AreaList> lstCjzs_ScjArea { get; set; }

        /// <summary>
        /// The market-price source keeps both lstCjzs_Scj_Area and lstCjzs_ScjArea, and also a
        /// province list of Infolist entries.
        /// </summary>
        public List<string> lstCjzs_Scj_Month { get; set; }
        public string Cjzs_Scj_Month { get; set; }




        //类型 信息价 差价指数
        public ObservableCollection<Cjzs_All> lstCjzs_Cdj { get; set; }
        public Cjzs_All Cjzs_CdjItem { get; set; }


        // 集团 区域 信息价 差价指数 区域集合
        public ObservableCollection<AreaList> LstCdj { get; set; }


        // 集团 区域 信息价 差价指数 区域
        public List<AreaList> lstCjzs_Cdj_Area { get; set; }
        // 集团 区域 信息价 差价指数 区域
        public string Cjzs_Cdj_Area { get; set; }

        public List<string> lstCjzs_Cdj_Month { get; set; }
        public string Cjzs_Cdj_Month { get; set; }


        //饼图
        public ObservableCollection<RcjHzMx> MxItems { get; set; }
        /// <summary>
        /// Chart data lives apart from the MxItems detail rows, so each can be rebound on its own.
        /// </summary>
        public ObservableCollection<SalesData> DonutChart { get; set; }


        //-------------------------------------方法----------------------------------------------

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RcjHzViewModel(EnumJssh _jssh)
        {
        }
        #region 业务逻辑

        /// <summary>
        /// NoInlining stops the JIT from inlining the method, so it keeps its own stack frame.
        /// Being virtual, a derived class can replace the loading step that takes the guid string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void LoadData(string guid)
        { }

        #region 编制界面操作

        /// <summary>
        /// The signature matches NotifyCollectionChangedEventHandler, so it can be attached to the
        /// CollectionChanged event of any INotifyCollectionChanged source.
        /// </summary>
        private void gDicRcjHz_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

       
        #endregion
        #endregion


    }
}
