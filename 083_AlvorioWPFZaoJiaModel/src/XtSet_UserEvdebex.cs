/*
 * Groups one user's configuration sections into a single object as public fields, each starting as
 * null, so whatever fills this object must assign a section before any code reads it.
 */
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class XtSet_UserEvdebex
    {
        public UserEvdebex_Basic Basic = null; //基本设置
        /// <summary>
        /// List fields start as null rather than empty, so loops over them need a null check first.
        /// </summary>
        public List<UserEvdebex_Basic_Expand> lstBasicExpand = null; //基本设置-扩展
        public UserEvdebex_Colors Colors = null;                                   //颜色配置
        public List<UserEvdebex_PlZj> PlanTradePriceList = null;                             //批量增加价格
        public UserEvdebex_Dog DogSettings = null;                                         //加密狗
        public UserEvdebex_Save Save = null;                                       //清单保存设置
        public UserEvdebex_BSSet BSSet = null;                                 //编审设置
        public UserEvdebex_DiFangQd DiFangQd = null;                           //地方清单保存同步
        public List<UserEvdebex_CyDwList> CommonUnitList = null;  //常用单位列表
        public List<UserEvdebex_DwWsList> UnitWorkItemList = null; //单位位数列表
        public List<ColSet> QdxmColSet = null;                /*清单项目定制表格相关属性*/
        public List<ColSet> CsxmColSet = null;                /*措施项目定制表格相关属性*/
        public List<UserEvdebex_Dwzh> DwzhList = null;    //单位组合列表
        /// <summary>
        /// Holds the same element type as DwzhList but is a separate list, so edits to one do not
        /// change the other.
        /// </summary>
        public List<UserEvdebex_Dwzh> DwzhList2 = null;    //单位组合列表2
    }
}
