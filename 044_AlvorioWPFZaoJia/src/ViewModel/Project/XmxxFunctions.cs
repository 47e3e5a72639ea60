/*
 * Static helpers that add unit-project rows to the ZaoJia_Property table and export parts of the
 * project tree to files. GetNewDwgcXm sums the child rows under the given project and unit nodes
 * and inserts a new DWGC row holding those sums under each. It also adds a design-quantity row for
 * the unit node and records the new guid on the passed XmProject_Data. ExportAllDwgc and ExportPl
 * read XMGC, DWGC, FDW and PC rows and hand their guids to GclZaojiaAPIHelper.ExportDwgc. Each
 * target path is built from the row name after ChangePath strips characters not allowed in file
 * names, and the Anhui edition and the others call different ExportDwgc overloads.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System;
using System.Text;
using System.Windows;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using System.Data;
using System.Windows.Threading;
using Interface;
using Alvorio.WPF.ZaoJia.Core.BLL.CommonBLL;

namespace Alvorio.WPF.ZaoJia.ViewModel.Project
{
    /// <summary>
    /// 项目信息处理功能集合
    /// </summary>
    public class XmxxFunctions
    {
        /// <summary>
        /// 项目信息，分单位工程原始均分方法
        /// </summary>
        /// <param name="Dwgc"></param>
        /// <param name="Xmgc"></param>
        public static XmProject_Data GetNewDwgcXm(ZaoJia_Property Dwgc, ZaoJia_Property Xmgc, XmProject_Data xm)
        {
            StringBuilder builder = new StringBuilder();
            List<SqlParameter> pm = new List<SqlParameter>();
            // dwgc_guid starts equal to the guid inserted under Xmgc, so when Dwgc is null that
            // guid ends up in xm.Dwgc_Guid. Otherwise it is replaced before the unit-node insert,
            // so Dwgc_Guid names the row created under Dwgc.
            Guid vgc_guid = Guid.NewGuid();
            Guid dwgc_guid = vgc_guid;
            if (Xmgc != null)
            {
                builder.Clear();
                // Sums Content50, Num3 and Num33 over the direct children of Xmgc. Grouping by
                // PGuid yields one row, or no row when Xmgc has no children, in which case nothing
                // is inserted.
                builder.Append("select sum(Content50) as Dwdj, sum(Num3) as Num3,sum(Num33) as Num33 from ZaoJia_Property where ");
                builder.Append(" PGuid =@pGuid ");
                builder.Append(" group by PGuid ");
                pm.Clear();
                pm.Add(new SqlParameter("pGuid", ConvertNull.ToString(Xmgc.Guid)));
                // xm.TD_PropertyName is passed with every statement this method runs.
                DataTable dt = ZaoJia_PropertyBLL.GetDataTable2(builder.ToString(), xm.TD_PropertyName, pm.ToArray());
                
                if (dt.Rows.Count > 0)
                {
                    decimal P1 = ConvertNull.NullToDecimal(dt.Rows[0]["Dwdj"]);//取单项造价
                    decimal P3 = ConvertNull.NullToDecimal(dt.Rows[0]["Num3"]);//取面积
                    decimal P33 = ConvertNull.NullToDecimal(dt.Rows[0]["Num33"]);//取预算成本

                    builder.Clear();
                    // The new DWGC row stores the children's totals as its own values, with
                    // Sort_Index and Num1 at 0. For example, children with Content50 of 100 and 50
                    // and Num3 of 20 and 30 give Content50 150 and Num3 50.
                    builder.Append("Insert into ZaoJia_Property (Guid,PGuid,Flag,Sort_Index,Content1,Num1,Content50,Num3)");
                    builder.Append(" values (@guid,@pGuid,'DWGC',0,@content1,@num1,@content50,@num3)");
                    pm.Clear();
                    pm.Add(new SqlParameter("guid", ConvertNull.ToString(dwgc_guid)));
                    pm.Add(new SqlParameter("pGuid", ConvertNull.ToString(Xmgc.Guid)));
                    pm.Add(new SqlParameter("content1", "完成该功能移走并使用远程调用所有的电信"));
                    pm.Add(new SqlParameter("num1", 0));
                    pm.Add(new SqlParameter("content50", P1));
                    pm.Add(new SqlParameter("num3", P3));
                    ZaoJia_PropertyBLL.Excute(builder.ToString(), xm.TD_PropertyName, pm.ToArray());
                }
            }
            if (Dwgc != null)
            {
                // A fresh guid is needed here so the row inserted under Dwgc does not reuse the
                // guid already inserted under Xmgc.
                dwgc_guid = Guid.NewGuid();//重新生成单位工程Guid
                //分单位工程
                builder.Clear();
                builder.Append("select sum(Content50) as Dwdj, sum(Num3) as Num3,sum(Num33) as Num33 from ZaoJia_Property where ");
                builder.Append(" PGuid =@pGuid ");
                builder.Append(" group by PGuid ");
                pm.Clear();
                pm.Add(new SqlParameter("pGuid", ConvertNull.ToString(Dwgc.Guid)));
                DataTable dt = ZaoJia_PropertyBLL.GetDataTable2(builder.ToString(), xm.TD_PropertyName, pm.ToArray());
                if (dt.Rows.Count > 0)
                {
                    decimal P1 = ConvertNull.NullToDecimal(dt.Rows[0]["Dwdj"]);
                    decimal P3 = ConvertNull.NullToDecimal(dt.Rows[0]["Num3"]);
                    decimal P33 = ConvertNull.NullToDecimal(dt.Rows[0]["Num33"]);
                    builder.Clear();
                    builder.Append("Insert into ZaoJia_Property (Guid,PGuid,Flag,Sort_Index,Content1,Num1,Content50,Num3)");
                    builder.Append(" values (@guid,@pGuid,'DWGC',0,@content1,@num1,@content50,@num3)");
                    pm.Clear();
                    pm.Add(new SqlParameter("guid", ConvertNull.ToString(dwgc_guid)));
                    pm.Add(new SqlParameter("pGuid", ConvertNull.ToString(Dwgc.Guid)));
                    pm.Add(new SqlParameter("content1", "完成该功能移走并使用远程调用所有的电信"));
                    pm.Add(new SqlParameter("num1", 0));
                    pm.Add(new SqlParameter("content50", P1));
                    pm.Add(new SqlParameter("num3", P3));
                    ZaoJia_PropertyBLL.Excute(builder.ToString(), xm.TD_PropertyName, pm.ToArray());

                    //在设计量表中插入默认数据
                    pm.Clear();
                    pm.Add(new SqlParameter("p1", 3));
                    pm.Add(new SqlParameter("p2", 3));
                    // Both dates are stored as DateTime.Now.ToString(), the current culture's text
                    // form, not as date values.
                    pm.Add(new SqlParameter("p3", DateTime.Now.ToString()));
                    pm.Add(new SqlParameter("p4", DateTime.Now.ToString()));
                    pm.Add(new SqlParameter("p5", "B1"));
                    pm.Add(new SqlParameter("p11", ConvertNull.NullToString(Dwgc.Content1)));
                    pm.Add(new SqlParameter("d1", P33));
                    pm.Add(new SqlParameter("d11", P1));
                    pm.Add(new SqlParameter("p16", 0));
                    pm.Add(new SqlParameter("p17", 0));
                    pm.Add(new SqlParameter("p18", 10));
                    pm.Add(new SqlParameter("zjgcguid", ConvertNull.ToString(Dwgc.Guid)));
                    pm.Add(new SqlParameter("gcguid", ConvertNull.ToString(dwgc_guid)));
                    builder.Clear();
                    builder.Append("insert into zaojia_gc_sj  (Guid,PGuid,Sort_Index,DateCreated,DateUpdated,HMGuid,FBSortNo,HMName,Str50,GZGuid,DWGuid,tzgzname,no02,zjgcguid) ");
                    builder.Append(" values (@gcguid,@zjgcguid,@p1,@p3,@p4,@p5,@p16,@p17,@p11,@d1,@d11,'0建筑工程',@p18,@zjgcguid) ");
                    // The design-quantity row is written through ZaoJia_GC_ZhysBLL rather than
                    // ZaoJia_PropertyBLL, with the same TD_PropertyName.
                    ZaoJia_GC_ZhysBLL.Excute(builder.ToString(), xm.TD_PropertyName, pm.ToArray());
                }
            }
            // The same xm instance is updated and returned, so callers already holding it see
            // Dwgc_Guid change.
            xm.Dwgc_Guid = dwgc_guid;
            return xm;
        }

        /// <summary>
        /// 分单位工程导出将所有的
        /// </summary>
        /// <param name="xm"></param>
        public static void ExportAllDwgc(XmProject_Data xm)
        {
            //是否安徽版
            if (SysSet.AppFlag == AppFlagEnum.WPF_Anhui)//安徽版
            {
            }
            else//其他情况
            {
                // The Anhui edition exports nothing here. Other editions load the XMGC and DWGC
                // rows and export only the first row the second query returns.
                string cmdtxt = "SELECT * FROM [ZaoJia_Property] WHERE Flag='XMGC' OR Flag='DWGC'";

                string StrPath = XmPubFuncEx.GetOutPutPath(ZaoJiaSystemCommon.TAG_TEMP_EXPORT);
                ZaoJia_Property _MyXmgc2 = ZaoJia_PropertyBLL.GetListModel("SELECT * FROM [ZaoJia_Property] WHERE Flag='XMGC'", xm.TD_PropertyName).FirstOrDefault();
                IList<ZaoJia_Property> lst_dwgc = ZaoJia_PropertyBLL.GetListModel(cmdtxt, xm.TD_PropertyName);
                if (_MyXmgc2 != null && lst_dwgc.Count > 0)
                {
                    // Exports to TAG_TEMP_EXPORT plus "/" plus the project name, passing the XMGC
                    // guid first.
                    GclZaojiaAPIHelper.ExportDwgc(_MyXmgc2.Guid, lst_dwgc[0].Guid, lst_dwgc[0].Content1, (ZaoJiaSystemCommon.TAG_TEMP_EXPORT + "/" + _MyXmgc2.Content1));
                }
            }
        }

        /// <summary>
        /// 实为导出整体项目文件
        /// </summary>
        /// <param name="CurrentXm"></param>
        /// <param name="_MyGc"></param>
        /// <param name="StrPath"></param>
        /// <returns></returns>
        public static bool ExportPl(XmProject_Data CurrentXm, ZaoJia_Property _MyGc, string StrPath)
        {
            // tag keeps the result of the last ExportDwgc call assigned to it. It stays false when
            // _MyGc is a project, FDW or PC node, or when no such call runs.
            bool tag = false;
            //是否安徽版
            if (SysSet.AppFlag == AppFlagEnum.WPF_Anhui)//安徽版
            {
                //项目信息不导出,分单位工程导出项目信息,分单元和批次不导出
                if (_MyGc.Flag != "XMGC" && _MyGc.Flag != "FDW" && _MyGc.Flag != "PC")
                {
                    // FafwPL is used only for SJCount, which decides whether an FDW or PC child
                    // has design rows to export.
                    var fafwdj = new FafwPL(CurrentXm);
                    //查询所有分单位工程
                    string cmdtxt = "SELECT * FROM [ZaoJia_Property] WHERE Flag='DWGC' AND PGuid = '" + CurrentXm.Xm_Guid + "'";
                    var lst_dwgc = ZaoJia_PropertyBLL.GetListModel(cmdtxt, CurrentXm.TD_PropertyName);
                    if (lst_dwgc.Count > 0)
                    {
                        // When the selected node is the first DWGC row under the project, every
                        // DWGC row is exported to StrPath with its cleaned name appended directly,
                        // so "Block A/B" becomes "Block A-B". Otherwise only the selected node is
                        // exported to StrPath.
                        if (_MyGc.Guid.ToString() == lst_dwgc[0].Guid.ToString())//同级则从该级开始每一个分单位导出
                        {
                            string dwpath = "";
                            foreach (var val in lst_dwgc)
                            {
                                //分单位名称是否包含特殊字符
                                dwpath = ChangePath(ConvertNull.ToString(val.Content1));
                                GclZaojiaAPIHelper.ExportDwgc(val.Guid, (StrPath + dwpath));
                            }
                        }
                        else//表示请求从其他子级导出则批量该级下的明细
                        {
                            tag = GclZaojiaAPIHelper.ExportDwgc(_MyGc.Guid, StrPath);
                        }
                    }
                    // Each FDW child of the selected node is exported under StrPath + "/" + its
                    // cleaned name, but only when SJCount is above zero.
                    var lst_fdw = ZaoJia_PropertyBLL.GetListModel("SELECT * FROM [ZaoJia_Property] WHERE Flag='FDW' And  Pguid ='" + ConvertNull.ToString(_MyGc.Guid) + "'", CurrentXm.TD_PropertyName);
                    if (lst_fdw.Count > 0)
                    {
                        string fdwpath = "";
                        foreach (var val in lst_fdw)
                        {
                            var cnt = fafwdj.SJCount(new JlGChaZi(val.Guid), new Guid?());
                            if (cnt <= 0)
                                continue;
                            fdwpath = ChangePath(ConvertNull.ToString(val.Content1));
                            tag = GclZaojiaAPIHelper.ExportDwgc(val.Guid, (StrPath + "/" + fdwpath));
                        }
                    }
                    // PC children follow the same rule as the FDW children above.
                    var lst_spc = ZaoJia_PropertyBLL.GetListModel("SELECT * FROM [ZaoJia_Property] WHERE Flag='PC' And  Pguid ='" + ConvertNull.ToString(_MyGc.Guid) + "'", CurrentXm.TD_PropertyName);
                    if (lst_spc.Count > 0)
                    {
                        string spcpath = "";
                        foreach (var val in lst_spc)
                        {
                            var cnt = fafwdj.SJCount(new JlGChaZi(val.Guid), new Guid?());
                            if (cnt <= 0)
                                continue;
                            spcpath = ChangePath(ConvertNull.ToString(val.Content1));
                            tag = GclZaojiaAPIHelper.ExportDwgc(val.Guid, (StrPath + "/" + spcpath));
                        }
                    }
                }
            }
            else
            {
                //项目信息不导出,分单位工程导出项目信息,分单元和批次不导出
                if (_MyGc.Flag != "XMGC" && _MyGc.Flag != "FDW" && _MyGc.Flag != "PC")
                {
                    var fafwdj = new FafwPL(CurrentXm);
                    //查询所有分单位工程
                    string cmdtxt = "SELECT * FROM [ZaoJia_Property] WHERE Flag='DWGC' AND PGuid = '" + CurrentXm.Xm_Guid + "'";
                    var lst_dwgc = ZaoJia_PropertyBLL.GetListModel(cmdtxt, CurrentXm.TD_PropertyName);
                    if (lst_dwgc.Count > 0)
                    {
                        // Other editions call a different ExportDwgc overload, passing the first
                        // DWGC guid as a second argument and the row name or CurrentXm.Flag as a
                        // third.
                        if (_MyGc.Guid.ToString() == lst_dwgc[0].Guid.ToString())//同级则从该级开始每一个分单位导出
                        {
                            string dwpath = "";
                            foreach (var val in lst_dwgc)
                            {
                                //分单位名称是否包含特殊字符
                                dwpath = ChangePath(ConvertNull.ToString(val.Content1));
                                // In the same-level loop, each row's own Content1 is passed as the
                                // name argument.
                                GclZaojiaAPIHelper.ExportDwgc(val.Guid, lst_dwgc[0].Guid, val.Content1, (StrPath + dwpath));
                            }
                        }
                        else//表示请求从其他子级导出则批量该级下的明细
                        {
                            tag = GclZaojiaAPIHelper.ExportDwgc(_MyGc.Guid, lst_dwgc[0].Guid, CurrentXm.Flag, StrPath);
                        }
                    }
                    // The FDW and PC loops below index lst_dwgc[0], so they rely on the project
                    // having at least one DWGC row.
                    var lst_fdw = ZaoJia_PropertyBLL.GetListModel("SELECT * FROM [ZaoJia_Property] WHERE Flag='FDW' And  Pguid ='" + ConvertNull.ToString(_MyGc.Guid) + "'", CurrentXm.TD_PropertyName);
                    if (lst_fdw.Count > 0)
                    {
                        string fdwpath = "";
                        foreach (var val in lst_fdw)
                        {
                            var cnt = fafwdj.SJCount(new JlGChaZi(val.Guid), new Guid?());
                            if (cnt <= 0)
                                continue;
                            fdwpath = ChangePath(ConvertNull.ToString(val.Content1));
                            // Unlike the Anhui branch, no "/" is inserted here between StrPath and
                            // the cleaned name.
                            tag = GclZaojiaAPIHelper.ExportDwgc(val.Guid, lst_dwgc[0].Guid, CurrentXm.Flag, StrPath + fdwpath);
                        }
                    }
                    var lst_spc = ZaoJia_PropertyBLL.GetListModel("SELECT * FROM [ZaoJia_Property] WHERE Flag='PC' And  Pguid ='" + ConvertNull.ToString(_MyGc.Guid) + "'", CurrentXm.TD_PropertyName);
                    if (lst_spc.Count > 0)
                    {
                        string spcpath = "";
                        foreach (var val in lst_spc)
                        {
                            var cnt = fafwdj.SJCount(new JlGChaZi(val.Guid), new Guid?());
                            if (cnt <= 0)
                                continue;
                            spcpath = ChangePath(ConvertNull.ToString(val.Content1));
                            tag = GclZaojiaAPIHelper.ExportDwgc(val.Guid, lst_dwgc[0].Guid, CurrentXm.Flag, StrPath + spcpath);
                        }
                    }
                }
            }
            return tag;
        }

        /// <summary>
        /// Returns a name usable as a file or folder name. The nine characters * : ? " &gt; &lt; /
        /// \ | each become "-", while apostrophes, line breaks and tabs are removed, so "A:B?\r\nC"
        /// becomes "A-B-C". A null argument throws at the first Contains call.
        /// </summary>
        public static string ChangePath(string _Path)
        {
            _Path = !_Path.Contains("*") ? _Path : _Path.Replace("*", "-");
            _Path = !_Path.Contains(":") ? _Path : _Path.Replace(":", "-");
            _Path = !_Path.Contains("?") ? _Path : _Path.Replace("?", "-");
            _Path = !_Path.Contains("\"") ? _Path : _Path.Replace("\"", "-");
            _Path = !_Path.Contains(">") ? _Path : _Path.Replace(">", "-");
            _Path = !_Path.Contains("<") ? _Path : _Path.Replace("<", "-");
            _Path = !_Path.Contains("/") ? _Path : _Path.Replace("/", "-");
            _Path = !_Path.Contains("\\") ? _Path : _Path.Replace("\\", "-");
            _Path = !_Path.Contains("|") ? _Path : _Path.Replace("|", "-");

            // Apostrophes are dropped rather than replaced, so "Tom's" becomes "Toms".
            _Path = !_Path.Contains("'") ? _Path : _Path.Replace("'", "");
            // Removing \r\n first and then any lone \r or \n clears every line-break form.
            _Path = !_Path.Contains("\r\n") ? _Path : _Path.Replace("\r\n", "");
            _Path = !_Path.Contains("\r") ? _Path : _Path.Replace("\r", "");
            _Path = !_Path.Contains("\n") ? _Path : _Path.Replace("\n", "");
            _Path = !_Path.Contains("\t") ? _Path : _Path.Replace("\t", "");
            return _Path;
        }
    }
}
