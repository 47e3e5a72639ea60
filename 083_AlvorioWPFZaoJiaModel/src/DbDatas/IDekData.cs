/*
 * Declares the data-access contract for quota libraries, bill lists and the user's own material
 * and quota stores. Settable delegate properties let a consumer attach handlers. OpenJmb and
 * CloseJmb form an open/close pair. The rest are query, insert, update and delete methods, grouped
 * by region. Most quota queries take a DekID string as their first argument. The bill-list methods
 * instead take a string flag such as strQdGf, Qdgf or strQdgf, documented below as 1 or 2. Rows
 * come back as typed record lists, generic lists, or DataTable, which is why System.Data is
 * imported.
 */
using System;
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model.DbDatas;
using Alvorio.WPF.ZaoJia.Common.Helpers;
using System.Data;

namespace Alvorio.WPF.ZaoJia.Model.DbDatas
{
    /// <summary>
    /// 定额数据接口
    /// </summary>
    public interface IDekData
    {
        /// <summary>
        /// The callback receives an untyped List&lt;object&gt;, so a handler has to cast each
        /// element. The interface does not say which load triggers it or what element types arrive.
        /// </summary>
        Action<List<object>> DataLoadedCallback { get; set; }
        /// <summary>
        /// 更新人材机消耗量的时候同时执行此委托(定额库.GCDEZC)
        /// </summary>
        Action<List<DetailRow>> RcjMxLoadedCallback { get; set; }
        /// <summary>
        /// 工程项目定额编制的时候，下面清单表格选中定额发生改变的时候执行的委托
        /// </summary>
        Action<List<DwgjRecord>> AfterDwgj { get; set; }
        /// <summary>
        /// 打开加么笔的时候调用此委托
        /// </summary>
        Action<string> acOpenJmb { get; set; }
        /// <summary>
        /// 打开加么笔
        /// </summary>
        /// <param name="JmbId">加么笔ID</param>
        /// <param name="Djclfs">单价处理方式(0补充,1替换)</param>
        /// <param name="SsLsBj">人材计中实时临时标记(0否,1是)</param>
        bool OpenJmb(int JmbId, int Djclfs, int SsLsBj);
        /// <summary>
        /// 关闭加么笔
        /// </summary>
        bool CloseJmb();
        /// <summary>
        /// 刷新定额ID
        /// </summary>
        void RefreshDekID();
        /// <summary>
        /// 返回定额树(DE_DETREE)
        /// </summary>
        List<ZaoJia_De_Detree> GetDeTree(string DekID);
        /// <summary>
        /// 通过定额编号获得定额项目
        /// </summary>
        List<DwgjRecord> DwgjFromDebh(string DekID, string Debh);
        /// <summary>
        /// 通过定额ID获得定额项目
        /// </summary>
        List<DwgjRecord> DwgjFromDeid(string DekID, int DeID);
        /// <summary>
        /// 返回定额列表(DE_DWGJ)
        /// </summary>
        List<DwgjRecord> GetDwgjList(string DekID, string ListDebh);
        /// <summary>
        /// 返回定额列表(DE_DWGJ)
        /// </summary>
        List<DwgjRecord> GetDwgjs(string DekID, string Zjh);
        /// <summary>
        /// 用于工程界面 定额编制 窗口  查找定额使用
        /// </summary>
        /// <param name="findDeCore">查找定额窗体中的相关查询条件</param>
        List<DwgjRecord> DwgjSelectForFind(string DekID, string Nr, FindDeCore findDeCore);
        /// <summary>
        /// 用于工程界面 定额编制 窗口  通过定额名称查找定额使用
        /// </summary>
        List<DwgjRecord> DwgjSelectByDemc(string DekID, string Mc);
        /// <summary>
        /// 返回定额配合比(DE_DWGJ,DE_BZ)
        /// </summary>
        List<ZaoJia_De_Bz> GetBz(string DekID, string strBzbh);
        /// <summary>
        /// 返回定额配合比砂浆(DE_DWGJ,DE_BZF)
        /// </summary>
        List<ZaoJia_De_Bzf> GetBzf(string DekID, string strBzbh);
        /// <summary>
        /// 返回目标定额 根据传入的类别
        /// </summary>
        List<TemplateLink> GetMbGj(string DekID, int DeID_hnt, int Lx);
        /// <summary>
        /// 取出所有的措施项目(取项目类别属性为措施的定额项目)
        /// </summary>
        List<DwgjRecord> GetCg(string DekID);
        /// <summary>
        /// 返回定额工作内容说明(DE_GZNR)
        /// </summary>
        List<ZaoJia_De_Gznr> GetDeGznr(string DekID, int DeID);
        /// <summary>
        /// 获取定额管理中的水电数据
        /// </summary>
        List<ZaoJia_De_ShuaY> GetDeShuaY(string DekID);

        /// <summary>
        /// Unlike GetDeShuaY above, this takes a DeID as well and returns a single
        /// ZaoJia_De_ShuaYGL instead of a list. The interface does not say what comes back when
        /// nothing matches.
        /// </summary>
        ZaoJia_De_ShuaYGL GetDeShuaYGL(string DekID, int DeID);
        /// <summary>
        /// 获取住建部计算公式以及规费单独手调
        /// </summary>
        List<ZaoJia_De_Zhujb> GetDeZhujb(string DekID);

        /// <summary>
        /// Keyed only by DekID, like GetDeZhujb, but it returns the separate ZaoJia_De_ZhujbCal
        /// record type.
        /// </summary>
        List<ZaoJia_De_ZhujbCal> GetDeZhujbCal(string DekID);
        /// <summary>
        /// Takes only DekID, with no further filter.
        /// </summary>
        List<ZaoJia_De_Glsj> GetDeGlsj(string DekID);
        /// <summary>
        /// Filters by an int DeID within the given DekID.
        /// </summary>
        List<ZaoJia_De_Fz> GetDeFz(string DekID, int DeID);
        /// <summary>
        /// Has the same parameters and return type as GetGlDeID below; only the name differs, so
        /// compare implementations before picking one.
        /// </summary>
        List<ZaoJia_De_Glde> GetGlDe(string DekID, string strDeBh);
        /// <summary>
        /// 通过当前de编号查询联动定额id
        /// </summary>
        List<ZaoJia_De_Glde> GetGlDeID(string DekID, string strDeBh);
        /// <summary>
        /// Here the quota id is a string (strDeID), while most other methods take an int DeID.
        /// Callers must format the number themselves.
        /// </summary>
        List<DwgjRecord> GetGldeMx(string DekID, string strDeID);
        /// <summary>
        /// The quota id is an int named nDeID.
        /// </summary>
        List<ZaoJia_De_Hhl> GetHhl(string DekID, int nDeID);
        /// <summary>
        /// Returns every ZaoJia_De_Ftzm for the library. GetFztmDeID returns a single one of the
        /// same type, looked up by DeBh.
        /// </summary>
        List<ZaoJia_De_Ftzm> GetFtzmData(string DekID);

        /// <summary>
        /// Looked up by the jxbh string within the given DekID.
        /// </summary>
        List<ZaoJia_De_Dxjx> FindDxjx(string DekID, string jxbh);

        /// <summary>
        /// Filters by the fymc string and returns CostSourceData rows, not a ZaoJia_De type.
        /// </summary>
        List<CostSourceData> GetLstAzfy(string DekID, string fymc);

        /// <summary>
        /// Takes only DekID and returns ZaoJia_De_AzFydy rows.
        /// </summary>
        List<ZaoJia_De_AzFydy> GetLstAzfydy(string DekID);


        /// <summary>
        /// Despite the name, it returns full DwgjRecord rows rather than bare ids.
        /// </summary>
        List<DwgjRecord> GetLstDeIDByZmlx(string DekID, string Zmlx);
        /// <summary>
        /// 删除定额时通过此方法可以得到将要改变的相关定额的ID列表.KeyList是变化的DekID,对应的ValueList是定额ID列表
        /// </summary>
        /// <param name="LstDekID">将要删除的定额的DekID(实际传入的只是LstDekID[0])</param>
        /// <param name="Lx">修改的类别</param>
        /// <returns>KeyList是变化的DekID，对应的ValueList是定额ID列表</returns>
        Dictionary<string, List<int>> GetMbgjID(List<string> LstDekID, int Lx);

        /// <summary>
        /// Takes no filter beyond DekID, unlike GetDwgjList and GetDwgjs, which also narrow by
        /// ListDebh or Zjh.
        /// </summary>
        List<DwgjRecord> GetAllDwgj(string DekID);

        /// <summary>
        /// One of two overloads that differ only by an int DeID versus a string debh. rcjId
        /// defaults to 1 when omitted.
        /// </summary>
        List<QuotaItemDetail> GetDezc(string DekID, int ClkID, int DeID, decimal Dexs, int rcjId = 1);
        /// <summary>
        /// This string-keyed overload also defaults rcjId to 1. A call with an int third argument
        /// binds to the overload above.
        /// </summary>
        List<QuotaItemDetail> GetDezc(string DekID, int ClkID, string debh, decimal Dexs, int rcjId = 1);

        /// <summary>
        /// Takes three pairs of ids, some with a _Pb suffix, and none of them have defaults. All
        /// six arguments must be supplied positionally, so their order matters.
        /// </summary>
        List<QuotaItemDetail> GetDezcFtzc(string DekID, int ClkID, int ftID, int fbcch_Pb, int rcjID, int rcjID_Pb);

        /// <summary>
        /// HasDingE is an out parameter, so every implementation must assign it before returning.
        /// LstPerRcj is passed by ref, so the caller must hand in an assigned variable, and the
        /// implementation may replace the caller's list reference.
        /// </summary>
        List<QuotaItemDetail> GetFhzmDezc(string DekID, int ClkID, List<string> lstDebh, List<decimal> Dexs, out bool HasDingE, ref List<ZaoJia_GC_PerRCJ> LstPerRcj);


        /// <summary>
        /// The optional parameter is spelled RcjID here, rcjId in GetDezc, and rcjID in
        /// GetDezcFtzc. A named-argument call must use the exact spelling of the overload it
        /// targets.
        /// </summary>
        List<QuotaItemDetail> GetRcjDezc(string DekID, int ClkID, string Bm, int RcjID = 1);

        /// <summary>
        /// 通过定额编号获定额主项表对应GCDEZC
        /// </summary>
        ZaoJia_De_Ftzm GetFztmDeID(string DekID, string DeBh);

        /// <summary>
        /// Returns DetailRow, the same row type that RcjMxLoadedCallback delivers.
        /// </summary>
        List<DetailRow> PbMx(string DekID, int ClkID);

        /// <summary>
        /// 获取所有的定额人材机分类，不含配合比数据
        /// </summary>
        List<ZaoJia_De_RcjTree> GetAllDeRcjTree(int ClkID);

        /// <summary>
        /// 获取配比相关的人材机数据
        /// </summary>
        List<ZaoJia_De_RcjTree> GetDeRcjTreePB(int ClkID);

        /// <summary>
        /// 通过分类名称来获取人材机数据
        /// </summary>
        List<DetailRow> RcjMxByFlbh(string DekID, int ClkID, string FlBh);

        /// <summary>
        /// 查找定额窗体使用
        /// </summary>
        List<DetailRow> FindRcj(string DekID, int ClkID, string Nr, FindRcjCore findRcjCore);

        /// <summary>
        /// 材料加价表使用
        /// </summary>

        List<DetailRow> GetRcjZm(string DekID, int ClkID, string Bm);

        /// <summary>
        /// Takes no arguments, so the result does not depend on a DekID or ClkID.
        /// </summary>
        List<ZaoJia_De_PbLb> PbLbShow();

        /// <summary>
        /// Seven string selectors follow DekID and ClkID, all of the same type. Positional calls
        /// can swap them without a compile error, so named arguments are safer.
        /// </summary>
        List<DetailRow> PbLbSel(string DekID, int ClkID, string TldSel, string SnqdSel, string HntqdSel, string LjSel, string SlsSel, string PhbSel, string SjbhSel);
        
        /// <summary>
        /// Takes no arguments and returns a plain int.
        /// </summary>
        int GetCsfs();

        /// <summary>
        /// Writes a name under DekID, Debh and DeID. SelectDemc reads names back by DekID and DeID
        /// only.
        /// </summary>
        void InsertMyDeMc(string DekID, string Debh, int DeID, string Demc);

        /// <summary>
        /// Returns bare strings rather than records.
        /// </summary>
        List<string> SelectDemc(string DekID, int DeID);

        #region 我的定额
        /// <summary>
        /// Selects by DekID and DeID.
        /// </summary>
        List<DwgjRecord> SelectThDemc(string DekID, int DeID);
        /// <summary>
        /// Deletes by Debh rather than by the DeID that SelectThDemc uses, so a caller needs both
        /// keys for the pair.
        /// </summary>
        void DeleteThDemc(string DekID, string Debh);
        #endregion

        #region 我的材料
        /// <summary>
        /// 获取我们库中人材机树
        /// </summary>
        List<ZaoJia_De_RcjTree> GetMyCLAllRcjtree();

        /// <summary>
        /// 取对应分类中我的材料
        /// </summary>
        List<DetailRow> GetAllMyCl();
        /// <summary>
        /// 取我的材料中暂存材料
        /// </summary>
        List<DetailRow> GetMyCLZc();

        /// <summary>
        /// 取我的材料中通过分类取材料
        /// </summary>
        List<DetailRow> GetMyClByFlbh(string flbh);
        /// <summary>
        /// 插入我的材料
        /// </summary>
        void InsertMyCl(DetailRow MyCl);

        /// <summary>
        /// Takes the same DetailRow type as InsertMyCl. The interface does not say which field
        /// identifies the row to update.
        /// </summary>
        void UpdateMyCl(DetailRow MyCl);
        /// <summary>
        /// 判断是否重复
        /// </summary>
        List<DetailRow> IshasMyClbyBm(string bm);

        /// <summary>
        /// 插入我的收藏夹配比料
        /// </summary>
        void InsertMyPbf(ZaoJia_De_Pbf Mypbf);

        /// <summary>
        /// Returns ZaoJia_De_Pbf, the type InsertMyPbf stores. DelMyPbfByPbbh removes rows by the
        /// same pbbh key.
        /// </summary>
        List<ZaoJia_De_Pbf> GetClbhByPbBh(string pbbh);




        #endregion

        #region 我的材料库
        /// <summary>
        /// 通过材料编号查询当前材料是否为配比
        /// </summary>
        List<ZaoJia_De_Pbf> IsHasPbClBh(string clbh);

        /// <summary>
        /// 取我的材料库对应的材料
        /// </summary>
        List<DetailRow> GetMyRcjMxByBm(string bm);



        /// <summary>
        /// 材料窗体窗体查找材料.且只能找我的定额中的材料
        /// </summary>
        /// <param name="Nr">查找的内容.如果Nr等于Empty则查找所有材料</param>
        /// <param name="Lx">0.全部材料;1.仅主材;2.仅非主材</param>
        List<DetailRow> FindMyRcj(string Nr, int Lx);

        /// <summary>
        /// 删除对应人材机分类内的材料
        /// </summary>
        void DelMyRcjMxByBm(string bm);

        /// <summary>
        /// 删除我的材料库的人材机
        /// </summary>
        void DelMyRcjRecord(string Bm, string Mc);

        /// <summary>
        /// 材料窗体查找材料.且只能找我的材料库中的材料
        /// </summary>
        List<DetailRow> FindMyRcjRecordFindMyRcj(string Nr, int Lx);

        /// <summary>
        /// 通过配比编号删除我的配比表
        /// </summary>
        void DelMyPbfByPbbh(string pbbh);

        /// <summary>
        /// 通过名称模糊查找人材机
        /// </summary>
        List<DetailRow> FindMyRcjByMc(string mc);

        /// <summary>
        /// 通过名称模糊查找我的材料库
        /// </summary>
        List<DetailRow> FindMyRcjRecordByMc(string mc);




        #endregion

        /// <summary>
        /// 用于工程界面 定额编制 窗口  插入定额 方法使用
        /// </summary>
        List<QuotaItemDetail> CxRcjMxAndPbf(string DekID, int ClkID, string Bm, bool ReplaceSsls = false);

        /// <summary>
        /// 设置加么笔人材机消耗量中关于分成专业的值以及标记，用于加么笔使用
        /// </summary>
        void SetJmbxx(string Bh, ref decimal SdjCs, ref decimal DsjCs, ref decimal XxjCs, ref decimal SdjHs, ref decimal DsjHs, ref decimal XxjHs, ref decimal Tzxs, ref decimal YTzxs, ref decimal Bgxs, ref bool IsChaiFen);

        /// <summary>
        /// 用于单价处理技术措施项目，根据定额ID查询出人材机消耗
        /// </summary>
        List<ZoneRecord> GetCsRcj(string DekID, int DeID);

        /// <summary>
        /// Returns a bool for the combination of DekID, DeId, material code and the int SsLs.
        /// </summary>
        bool IsSsLs(string DekID, int DeId, string strClbh, int SsLs);

        #region 我的材料添加临时
        /// <summary>
        /// DekID and DeID are optional and default to an empty string. DeID is a string here,
        /// unlike the int DeID used elsewhere.
        /// </summary>
        void InsertMyCl_MemoryClMc(string MyClBm, string MyClMc, string MyClGg, string MyClDw, decimal MyClDj, string DekID = "", string DeID = "");

        /// <summary>
        /// 通过当前选中材料的编号获取名称相同的历史材料
        /// </summary>
        List<DetailRow> GetMyCl_MemoryByBh(string Bh, bool GetMcOrGg);

        /// <summary>
        /// 查询符合条件的材料
        /// </summary>
        List<DetailRow> GetMyCl_MemoryCl(string Bh, string Mc, string Gg, string Dw);
        #endregion

        #region 清单树

        /// <summary>
        /// Takes no DekID, unlike GetDeTree. It returns ZaoJia_GL_QyDe_Detree nodes, which
        /// AddQydeDetree and DeleteQydeDetree maintain.
        /// </summary>
        List<ZaoJia_GL_QyDe_Detree> GetQydeDetree();

        /// <summary>
        /// 添加企业清单分类节点
        /// </summary>
        void AddQydeDetree(ZaoJia_GL_QyDe_Detree Detree);

        /// <summary>
        /// 删除企业清单分类节点
        /// </summary>
        void DeleteQydeDetree(string zjh);

        #endregion


        #region 定额清单操作
        /// <summary>
        /// 保存企业定额主表
        /// </summary>
        bool SaveQyDe(string SQLzhys, List<string> ListSQLdezc); 

        /// <summary>
        /// 获取企业清单所有定额
        /// </summary>
        List<ZaoJia_GL_QyDe_De> GetQydeAllDe();

        //加载定额查询
        List<ZaoJia_GL_QyDe_De> GetQydeDe(string zjh);

        //清单定额查询
        List<ZaoJia_GL_QyDe_Dezc> GetQydeDezc(int deid);
        //删除定额
        void QydeDeleteDe(int deid);
        #endregion

        #region 清单造价清单
        /// <summary>
        /// 保存造价清单码
        /// </summary>
        bool SaveQdZm(string SQLQdmx);

        /// <summary>
        /// 保存造价清单码定额与定额子目
        /// </summary>
        void SaveQdZmQdmx(string SQLzhys, List<string> ListSQLdezc);

        /// <summary>
        /// 按照关联Id查询清单表，用于造价清单码窗体界面显示
        /// </summary>
        List<ZaoJia_GL_QdZm_Qdmx> GetQdZmQdmx(int glid);
        /// <summary>
        /// Takes no glid, unlike GetQdZmQdmx, yet returns the same record type.
        /// </summary>
        List<ZaoJia_GL_QdZm_Qdmx> GetQdZmQdmxID();

        /// <summary>
        /// 按照关联Id查询定额表，用于造价清单码窗体界面显示
        /// </summary>
        List<ZaoJia_GL_QdZm_De> GetQdZmDe(int glid);

        /// <summary>
        /// 按照定额ID查询定额子目，用于定额栏造价清单码窗体界面显示
        /// </summary>
        List<ZaoJia_GL_QdZm_Dezc> GetQdZmDezc(int deid);


        /// <summary>
        /// This is the unfiltered form of GetQdZmQdmx.
        /// </summary>
        List<ZaoJia_GL_QdZm_Qdmx> GetAllQdZmQdmx();

        /// <summary>
        /// This is the unfiltered form of GetQdZmDe.
        /// </summary>
        List<ZaoJia_GL_QdZm_De> GetAllQdZmDe();

        /// <summary>
        /// This is the unfiltered form of GetQdZmDezc.
        /// </summary>
        List<ZaoJia_GL_QdZm_Dezc> GetAllQdZmDezc();

        /// <summary>
        /// Takes one bill-row id together with a list of quota ids, so both levels are named in a
        /// single call.
        /// </summary>
        void DeleteQd(int qdmxid, List<int> listdeid);

        /// <summary>
        /// Like SaveQdZm and SaveQyDe, it receives statement text built by the caller rather than a
        /// record object.
        /// </summary>
        void UpdateQdBz(string strSQL);

        /// <summary>
        /// Takes no arguments and returns nothing, so any outcome is visible only through later
        /// reads.
        /// </summary>
        void UpdateMyClk();

        /// <summary>
        /// Returns a DBHelper from the Common.Helpers namespace rather than a list of rows.
        /// </summary>
        DBHelper GetMyClk();
        #endregion

        #region 签审清单

        /// <summary>
        /// 获取签审树
        /// </summary>
        /// <param name="strQdGf">定额清单，1-定额清单，2-清单</param>
        List<T> GetQdTree<T>(string strQdGf, int IsCs) where T : class ,new();

        /// <summary>
        /// 获取签审树
        /// </summary>
        /// <param name="strQdGf">定额清单，1-定额清单，2-清单</param>
        List<T> GetQdTree<T>(string strQdGf) where T : class ,new();

        /// <summary>
        /// 用于取出某一套定额的专业数据
        /// </summary>
        void GetOneDekQdzy(string strDekID, string strQdGf, int nQdID, string Qdbh, out List<BillItem3> lstZy, out List<DwgjRecord> lstZyDwgj, bool IsDelIsShow = false);

        /// <summary>
        /// 用于取出专业数据
        /// </summary>
        void GetQdzy(string strDekID, string strQdGf, int nQdID, string Qdbh, out List<BillItem3> lstZy, out List<DwgjRecord> lstZyDwgj, bool IsDelIsShow = false);

        /// <summary>
        /// 用于取出专业数据
        /// </summary>
        void GetQdzy(string strQdGf, int nQdID, string Qdbh, out List<BillItem3> lstZy, out List<DwgjRecord> lstZyDwgj, bool IsDelIsShow = false);
        
        /// <summary>
        /// 用于添加签审工作内容
        /// </summary>
        bool InsertQdzy(string strQdGf, int QdID, string Gznr, string DekID, int DeID, object trans = null);

        /// <summary>
        /// 用于删除签审工作内容
        /// </summary>
        bool DelQdzy(string strQdGf, int QdID, List<DwgjRecord> LstDwgj);

        /// <summary>
        /// 用于修改签审工作内容
        /// </summary>
        /// <param name="SelQdzyForQdzy">当前修改的源主业表</param>
        /// <param name="SelGznr">当前修改的源工作内容</param>
        /// <param name="selItemChange">修改为选中的行</param>
        /// <param name="ChangeGznr">修改为该工作内容</param>
        bool UpdateQdzy(string strQdGf, int QdID, DwgjRecord SelQdzyForQdzy, string SelGznr, DwgjRecord selItemChange, string ChangeGznr);
        /// <summary>
        /// 批量修改专业窗口点击确定时候使用
        /// </summary>
        bool UpdateQdzy(string strQdGf, int QdID, List<WorkUsageRecord> lstQdzyUse);

        /// <summary>
        /// 批量修改专业重置按钮时使用
        /// </summary>
        bool ResetQdzy(string strQdGf, int QdID, List<WorkUsageRecord> lstQdzyUse);

        /// <summary>
        /// 用于获取工程所有清单专业
        /// </summary>
        DataTable GetAllQdzy();

        /// <summary>
        /// 用于覆盖工程所有清单专业
        /// </summary>
        /// <param name="DataList">二维数组数据</param>
        bool CoverAllQdzy(List<object[]> DataList);
        
        /// <summary>
        /// 用于覆盖工程所有清单项目特征
        /// </summary>
        /// <param name="DataList">二维数组数据</param>
        bool CoverAllXmtz(List<object[]> DataList);

        /// <summary>
        /// 用于覆盖工程所有项目特征描述
        /// </summary>
        /// <param name="DataList">二维数组数据</param>
        bool CoverAllXmtzms(List<object[]> DataList);

        /// <summary>
        /// strQdGf is a string flag, and IsCs is an int that narrows the result together with bh.
        /// </summary>
        List<ChannelItem> GetQdByFb(string strQdGf, int IsCs, string bh);

        /// <summary>
        /// Follows the same flag convention as GetQdByFb and adds a FindQdCore object carrying the
        /// search options.
        /// </summary>
        List<ChannelItem> FindQdxm(string strQdGf, int IsCs, string Nr, FindQdCore findQdCore);

        /// <summary>
        /// 用于根据主键查询清单表所有项目名称，不用于界面绑定
        /// </summary>
        List<ChannelItem> GetQdbt(string strQdGf, int IsCs, string Qdbh);

        /// <summary>
        /// 用于添加签审项目特征
        /// </summary>
        int InsertXmtz(ZaoJia_Qd_Xmtz xmtz, bool IsNeedCalTzid);

        /// <summary>
        /// 由于删除签审项目特征
        /// </summary>
        void DelQdtz(string QdGf, int Tzid);

        /// <summary>
        /// Deletes by bill id, whereas DelQdtz deletes a single entry by Tzid.
        /// </summary>
        void DelQdtzByQdId(string QdGf, int QdID);

        /// <summary>
        /// 用于修改签审项目特征
        /// </summary>
        /// <param name="Lb">项目标记为工程量清单时候填0,清单库填1</param>
        void UpdateQdtz(ZaoJia_Qd_Xmtz xmtz, int Lb = 0);

        /// <summary>
        /// 用于获取项目特征列表
        /// </summary>
        /// <param name="strQdGf">定额清单，1-定额清单，2-清单</param>
        List<T> GetQdXmtz<T>(string strQdGf, int nQdID) where T : class, new();

        /// <summary>
        /// Returns a DataTable rather than typed rows. Its counterpart for writing back is
        /// CoverAllXmtz, which takes a List&lt;object[]&gt;.
        /// </summary>
        DataTable GetAllQdXmtz();

        /// <summary>
        /// Returns an int. InsertXmtz also receives an IsNeedCalTzid flag, so id allocation can
        /// depend on the caller.
        /// </summary>
        int GetMaxTzid();

        /// <summary>
        /// Returns a bool for the combination of Qdgf, QdID and the Xmtz string.
        /// </summary>
        bool JudgeIsHasZaoJiaQdXmtz(string Qdgf, int QdID, string Xmtz);

        /// <summary>
        /// 用于添加项目特征描述
        /// </summary>
        void InsertQdtzmx(ProjectFeatureItem xmtzMs);

        /// <summary>
        /// 用于删除项目特征描述
        /// </summary>
        void DelQdtzmx(ProjectFeatureItem xmtzMs);

        /// <summary>
        /// 用于修改项目特征描述
        /// </summary>
        void UpdateQdtzmx(ProjectFeatureItem tzmx);

        /// <summary>
        /// 用于取出项目特征描述
        /// </summary>
        /// <param name="strQdGf">定额清单，1-定额清单，2-清单</param>
        List<T> GetXmtzms<T>(string strQdGf, string strTzID) where T : class, new();

        /// <summary>
        /// This DataTable read pairs with CoverAllXmtzms, just as GetAllQdzy pairs with
        /// CoverAllQdzy.
        /// </summary>
        DataTable GetAllQdXmtzms();
        #endregion

        #region 签审工作内容
        /// <summary>
        /// Insert, delete and update all take a whole WorkContentItem. Reads go through the generic
        /// GetQdGznr.
        /// </summary>
        void InsertGznr(WorkContentItem gznr);
        /// <summary>
        /// Receives the full WorkContentItem rather than a key.
        /// </summary>
        void DelGznr(WorkContentItem gznr);
        /// <summary>
        /// Receives the full WorkContentItem as well, like InsertGznr and DelGznr.
        /// </summary>
        void UpdateGznr(WorkContentItem gznr);
        /// <summary>
        /// 用于取出签审工作内容
        /// </summary>
        /// <param name="strQdGf">定额清单，1-定额清单，2-清单</param>
        List<T> GetQdGznr<T>(string strQdGf, int nQdID) where T : class, new();
        #endregion

        /// <summary>
        /// Filters by the Mc string under the given bill flag.
        /// </summary>
        List<ChannelItem> GetQdFromMc(string strQdGf, string Mc); 

        /// <summary>
        /// Filters by the cslb string instead.
        /// </summary>
        List<ChannelItem> GetQdFromCslb(string strQdGf, string cslb); 
        /// <summary>
        /// Crosses from a quota (DekID and DeID) to PricingBasis rows under a bill flag.
        /// </summary>
        List<PricingBasis> GetQdByZmFancha(string Qdgf, string DekID, int DeID);  
        /// <summary>
        /// Takes the flag, the int Iscs and a bill code.
        /// </summary>
        List<ChannelItem> GetQdArea(string strQdGf, int Iscs, string qdbh);
        /// <summary>
        /// Both lists are out parameters that every implementation must assign. The zy list is
        /// SupplementBillItem here, but BillItem3 in GetQdzy.
        /// </summary>
        void GetQdZyArea(string strQdGf, int nQdID, out List<SupplementBillItem> lstZy, out List<DwgjRecord> lstZyDwgj);
        /// <summary>
        /// Takes a bill flag and a bh code.
        /// </summary>
        List<ChannelItem> GetQd_Multile(string strQdgf, string bh);
        /// <summary>
        /// This is the quota-side counterpart, keyed by DekID and strDeBh.
        /// </summary>
        List<DwgjRecord> GetDe_Multile(string DekID, string strDeBh);
        /// <summary>
        /// Has the same parameters as GetQdByZmFancha but returns ChannelItem rows.
        /// </summary>
        List<ChannelItem> GetQdByZmFC(string Qdgf, string DekID, int DeID);  
        /// <summary>
        /// Takes a flag and a Bm code.
        /// </summary>
        List<BillDescription> GetQdsm(string strQdgf, string Bm); 
        /// <summary>
        /// Takes only the flag.
        /// </summary>
        List<ZaoJia_Qd_QdList> GetQd_QdList(string strQdgf);

        /// <summary>
        /// One of two overloads, both returning plain strings. This one starts from a quota (DekID
        /// and DeId).
        /// </summary>
        List<string> GetCsqd(string Qdgf, string DekID, int DeId);

        /// <summary>
        /// This overload starts from a bill code.
        /// </summary>
        List<string> GetCsqd(string Qdgf, string Qdbh);

        /// <summary>
        /// Returns an int for a flag and bill code pair.
        /// </summary>
        int GetQdxhMax(string strQdgf, string Qdbh);
    }
}
