/*
 * Loads a project's built-up cost rows and turns them into cost objects and summary text. LoadData
 * stores the save info and guid, fetches a log table and then a cost table derived from it. Each
 * cost row not marked as a warning becomes a ZaoJia_Property, kept once per Content48 in CostInfo,
 * and its per-square-metre figures are appended to summary strings. Those strings are written back
 * into YLInfo.ProjectData, so callers read results from there as well as from CostInfo.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.BLL.CommonBLL;
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;
using System.Data;
using System.Windows;
using System.Collections.Concurrent;

namespace Alvorio.WPF.ZaoJia.ViewModel.Project
{
    /// <summary>
    /// Holds one project's save info and the cost list built by LoadData; CostInfo is replaced with
    /// a new list on every LoadData call.
    /// </summary>
    public class ProjectTreeViewModel : ModelBase
    {
        /// <summary>
        /// 对外输出已算造价
        /// </summary>
        ProjectSaveInfo _YLInfo;

        /// <summary>
        /// 当前类的对象属性信息
        /// </summary>
        public ProjectSaveInfo YLInfo
        {
            get
            {
                return _YLInfo;
            }
            set
            {
                _YLInfo = value;
            }
        }

        public Alvorio.WPF.ZaoJia.Model.XmProject_Data ProjectData { get; set; }

        public string GcGuid { get; set; }

        public ObservableCollection<ZaoJia_Property> Xmtree { get; set; }

        public ZaoJia_Property XmtreeCurrent { get; set; }

        public List<ZaoJia_Property> CostInfo { get; set; }
        public List<UnitCostItem> UnitInfos { get; set; }

        #region Funtion

        /// <summary>
        /// 已算接口初始加载数据
        /// </summary>
        public void LoadData(ProjectSaveInfo _info, string GcGuid)
        {
            // YLInfo must be assigned first because the queries below read YLInfo.ProjectData; a
            // null _info fails there.
            YLInfo = _info;
            this.GcGuid = GcGuid;

            /// <summary>
            /// 造价信息——【仅仅保存仅对单项工程】
            /// </summary>
            String strJznd = "";
            String strYyny = "";
            String strScsd = "";

            // GetSjWarden takes the table returned by GetlogId, so these two calls must keep this
            // order.
            DataTable ds = XMTJ.GetlogId(YLInfo.ProjectData);
            DataTable dt = XMTJ.GetSjWarden(YLInfo.ProjectData, ds);

            //--造价信息————【21-09-03:先正式建筑工程加载单方造价】
            CostInfo = new List<ZaoJia_Property>();
            foreach (DataRow dr in dt.Rows)
            {
                if (dr == null) continue;
                // In either edition, a row whose Content48 ends with
                // ZaoJiaSystemCommon.WarningType is skipped before it reaches CostInfo or the
                // summary strings.
                if (SysSet.AppFlag == AppFlagEnum.WPF_Anhui)//安徽版
                {
                    string code = ConvertNull.ToString(dr[(int)ProjectTable200.Content48]);
                    if (code.EndsWith(ZaoJiaSystemCommon.WarningType))
                        continue;
                }
                else
                {
                    string code = ConvertNull.ToString(dr[(int)ProjectTable200.Content48]);
                    if (code.EndsWith(ZaoJiaSystemCommon.WarningType))
                        continue;
                }
                var p = new ZaoJia_Property();
                p.Dwdj = ConvertNull.NullToDecimal(dr[(int)ProjectTable200.Num26]);
                ConvertNull.SetModelFromDataRow(p, dr);

                // Only the first row for each Content48 is kept in CostInfo, but later rows with
                // the same Content48 still add their figures to the summary strings below.
                if (null == CostInfo.Find(_p => _p.Content48 == p.Content48))
                    CostInfo.Add(p);

                decimal _dwdj = 0.0M;
                decimal _jznd = 0.0M;
                decimal _yyny = 0.0M;
                decimal _scsd = 0.0M;
                //是否安徽版
                if (SysSet.AppFlag == AppFlagEnum.WPF_Anhui)//安徽版
                {
                    // The Anhui edition reads the three yearly figures from Num18 to Num20; Num26
                    // is read in both editions.
                    _dwdj = ConvertNull.NullToDecimal(dr[(int)ProjectTable200.Num26]);
                    _jznd = ConvertNull.NullToDecimal(dr[(int)ProjectTable200.Num18]);
                    _yyny = ConvertNull.NullToDecimal(dr[(int)ProjectTable200.Num19]);
                    _scsd = ConvertNull.NullToDecimal(dr[(int)ProjectTable200.Num20]);
                }
                else
                {
                    // Other editions take the same three figures from Num27 to Num29.
                    _dwdj = ConvertNull.NullToDecimal(dr[(int)ProjectTable200.Num26]);
                    _jznd = ConvertNull.NullToDecimal(dr[(int)ProjectTable200.Num27]);
                    _yyny = ConvertNull.NullToDecimal(dr[(int)ProjectTable200.Num28]);
                    _scsd = ConvertNull.NullToDecimal(dr[(int)ProjectTable200.Num29]);
                }

                // The first positive value gets only the heading, and later ones add a comma and
                // the row's Content6 name: values 120 then 130 give "总造价建造年度:120元/㎡,NameB 130元/㎡".
                // Once the text contains 预估, for example from an appended Content6, no further
                // build-year values are added.
                if (!strJznd.Contains("预估") && _jznd > 0)
                    strJznd += (strJznd == "" ? "总造价建造年度:" : "," + ConvertNull.NullToString(dr[(int)ProjectTable200.Content6]) + ' ') + _jznd + "元/㎡";
                if (_yyny > 0)
                    strYyny += (strYyny == "" ? "总造价运营年度:" : "," + ConvertNull.NullToString(dr[(int)ProjectTable200.Content6]) + ' ') + _yyny + "元/㎡";
                if (_scsd > 0)
                    strScsd += (strScsd == "" ? "总造价使用月度:" : "," + ConvertNull.NullToString(dr[(int)ProjectTable200.Content6]) + ' ') + _scsd + "元/㎡";
            }

            //拼造价信息
            YLInfo.ProjectData.OverView1 = strJznd;
            // OverView1 and OverView2 receive the build-year and operating-year text; each stays
            // an empty string when no row had a positive value.
            YLInfo.ProjectData.OverView2 = strYyny;

        }

        #endregion
    }

    /// <summary>
    /// Carries the project data handed to LoadData together with the save flag, which starts at 0.
    /// </summary>
    public class ProjectSaveInfo
    {
        /// <summary>
        /// 当前表单输出是否保存，0不保存，1保存
        /// 
        /// 【实际应用发现接口影响界面新开成了单例使用有问题故该TAG需橙色调用与界面直接操作的数据库才行】
        /// </summary>
        private Int32 _intSave = 0;

        public XmProject_Data ProjectData { get; set; }


        public int intSave
        {
            get
            {
                return _intSave;
            }
            set
            {
                _intSave = value;
            }
        }
    }
}
