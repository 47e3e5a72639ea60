/*
 * Maps rows of the PingBiao_KaiBiaoTouBiao table, one bidding unit per row under a BiaoDuanGuid,
 * to objects and back. It follows the same pattern as the other entities: each setter passes a
 * column name, a DbType and the value to Record before storing the field. FillEntity copies a data
 * reader row into the backing fields, bypassing Record, and converts the two date columns with
 * DateTime.Parse. Instance Select, Insert, Update and Delete delegate to DBTableHelper, and the
 * static QueryOne and QueryList create throwaway instances to build the command and receive rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using Alvorio.ZTBIntelligentEvaluation.Entity;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    /// <summary>
    /// 开标投标单位数据表
    /// </summary>
    public class PingBiao_KaiBiaoTouBiao : BaseDBEntity
    {
        #region 属性

        /// <summary>
        /// BiaoDuanGuid holds the BiaoDuanGuid value that links this row to a PingBiao_BiaoDuan
        /// row. No check here ensures that such a row exists.
        /// </summary>
        private string _biaoDuanGuid;
        /// <summary>
        /// BiaoDuanGuid
        /// </summary>
        public string BiaoDuanGuid
        {
            get { return _biaoDuanGuid; }
            set
            {
                Record("BiaoDuanGuid", DbType.String, value);
                _biaoDuanGuid = value;
            }
        }
        private string _danWeiGuid;
        /// <summary>
        /// DanWeiGuid
        /// </summary>
        public string DanWeiGuid
        {
            get { return _danWeiGuid; }
            set
            {
                Record("DanWeiGuid", DbType.String, value);
                _danWeiGuid = value;
            }
        }
        private string _danWeiName;
        /// <summary>
        /// 单位名称
        /// </summary>
        public string DanWeiName
        {
            get { return _danWeiName; }
            set
            {
                Record("DanWeiName", DbType.String, value);
                _danWeiName = value;
            }
        }
        /// <summary>
        /// Unlike the other entity, every property in this class shares its column name, so Record,
        /// FillEntity and GetTableFields all use the same name.
        /// </summary>
        private string _useToolName;
        /// <summary>
        /// 使用的评标工具名称
        /// </summary>
        public string UseToolName
        {
            get { return _useToolName; }
            set
            {
                Record("UseToolName", DbType.String, value);
                _useToolName = value;
            }
        }
        /// <summary>
        /// The amount is stored and recorded as a string with DbType.String, so any numeric parsing
        /// or formatting is left to callers.
        /// </summary>
        private string _touBiaoTotal;
        /// <summary>
        /// 投标总金额
        /// </summary>
        public string TouBiaoTotal
        {
            get { return _touBiaoTotal; }
            set
            {
                Record("TouBiaoTotal", DbType.String, value);
                _touBiaoTotal = value;
            }
        }
        private string _xiangMuJL;
        /// <summary>
        /// 项目经理
        /// </summary>
        public string XiangMuJL
        {
            get { return _xiangMuJL; }
            set
            {
                Record("XiangMuJL", DbType.String, value);
                _xiangMuJL = value;
            }
        }
        /// <summary>
        /// The deposit is text, like the total amount, and is passed to Record as DbType.String.
        /// </summary>
        private string _baoZhengJin;
        /// <summary>
        /// 保证金
        /// </summary>
        public string BaoZhengJin
        {
            get { return _baoZhengJin; }
            set
            {
                Record("BaoZhengJin", DbType.String, value);
                _baoZhengJin = value;
            }
        }
        private string _gongQi;
        /// <summary>
        /// 工期
        /// </summary>
        public string GongQi
        {
            get { return _gongQi; }
            set
            {
                Record("GongQi", DbType.String, value);
                _gongQi = value;
            }
        }
        private string _zlcn;
        /// <summary>
        /// 质量承诺
        /// </summary>
        public string Zlcn
        {
            get { return _zlcn; }
            set
            {
                Record("Zlcn", DbType.String, value);
                _zlcn = value;
            }
        }
        private string _faRenDb;
        /// <summary>
        /// 法人代表
        /// </summary>
        public string FaRenDb
        {
            get { return _faRenDb; }
            set
            {
                Record("FaRenDb", DbType.String, value);
                _faRenDb = value;
            }
        }
        /// <summary>
        /// The machine code is kept as an opaque string. Nothing here checks or normalises its
        /// format.
        /// </summary>
        private string _tBMakeMacAddress;
        /// <summary>
        /// 制作机器码
        /// </summary>
        public string TBMakeMacAddress
        {
            get { return _tBMakeMacAddress; }
            set
            {
                Record("TBMakeMacAddress", DbType.String, value);
                _tBMakeMacAddress = value;
            }
        }
        /// <summary>
        /// This is a value type, so an entity that was never filled or set holds DateTime.MinValue.
        /// </summary>
        private DateTime _tBCreateDate;
        /// <summary>
        /// TBCreateDate
        /// </summary>
        public DateTime TBCreateDate
        {
            get { return _tBCreateDate; }
            set
            {
                // Dates are recorded with DbType.DateTime, unlike the string properties, so the
                // command parameter carries a typed value.
                Record("TBCreateDate", DbType.DateTime, value);
                _tBCreateDate = value;
            }
        }
        private DateTime _endBiaoShuDate;
        /// <summary>
        /// 投标截止时间
        /// </summary>
        public DateTime EndBiaoShuDate
        {
            get { return _endBiaoShuDate; }
            set
            {
                // The bid deadline is recorded the same way as TBCreateDate, with DbType.DateTime.
                Record("EndBiaoShuDate", DbType.DateTime, value);
                _endBiaoShuDate = value;
            }
        }
        private string _suoNumber;
        /// <summary>
        /// SuoNumber
        /// </summary>
        public string SuoNumber
        {
            get { return _suoNumber; }
            set
            {
                Record("SuoNumber", DbType.String, value);
                _suoNumber = value;
            }
        }
        private string _jiaoYanNumber;
        /// <summary>
        /// JiaoYanNumber
        /// </summary>
        public string JiaoYanNumber
        {
            get { return _jiaoYanNumber; }
            set
            {
                Record("JiaoYanNumber", DbType.String, value);
                _jiaoYanNumber = value;
            }
        }
        private string _createGuid;
        /// <summary>
        /// CreateGuid
        /// </summary>
        public string CreateGuid
        {
            get { return _createGuid; }
            set
            {
                Record("CreateGuid", DbType.String, value);
                _createGuid = value;
            }
        }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public PingBiao_KaiBiaoTouBiao()
        {
            // The table name set here is what every command on this entity targets.
            m_sTableName = "PingBiao_KaiBiaoTouBiao";
        }

        /// <summary>
        /// 填充实体
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public override IBaseDBEntity FillEntity(IDataReader dataReader)
        {
            // RowGuid is read without a null check and stored in the base-class field _rowGuid.
            _rowGuid = dataReader["RowGuid"].ToString();
            // Each column is copied straight into its backing field via ToString, so loading a row
            // never calls Record.
            if (dataReader["BiaoDuanGuid"] != null){ _biaoDuanGuid = dataReader["BiaoDuanGuid"].ToString(); }
            if (dataReader["DanWeiGuid"] != null){ _danWeiGuid = dataReader["DanWeiGuid"].ToString(); }
            if (dataReader["DanWeiName"] != null){ _danWeiName = dataReader["DanWeiName"].ToString(); }
            if (dataReader["UseToolName"] != null){ _useToolName = dataReader["UseToolName"].ToString(); }
            if (dataReader["TouBiaoTotal"] != null){ _touBiaoTotal = dataReader["TouBiaoTotal"].ToString(); }
            if (dataReader["XiangMuJL"] != null){ _xiangMuJL = dataReader["XiangMuJL"].ToString(); }
            if (dataReader["BaoZhengJin"] != null){ _baoZhengJin = dataReader["BaoZhengJin"].ToString(); }
            if (dataReader["GongQi"] != null){ _gongQi = dataReader["GongQi"].ToString(); }
            if (dataReader["Zlcn"] != null){ _zlcn = dataReader["Zlcn"].ToString(); }
            if (dataReader["FaRenDb"] != null){ _faRenDb = dataReader["FaRenDb"].ToString(); }
            if (dataReader["TBMakeMacAddress"] != null){ _tBMakeMacAddress = dataReader["TBMakeMacAddress"].ToString(); }
            // GetDataReaderValue is given the fallback literal as its default, and DateTime.Parse
            // then converts the resulting text under the current culture. Text it cannot parse
            // throws a FormatException, which stops the fill before _IsInit is set.
            if (dataReader["TBCreateDate"] != null){ _tBCreateDate = DateTime.Parse(CommonFunctions.GetDataReaderValue(dataReader,"TBCreateDate","1991-05-02")); }
            // The deadline uses the same fallback literal and parse path as TBCreateDate, so both
            // dates fail or default the same way.
            if (dataReader["EndBiaoShuDate"] != null){ _endBiaoShuDate = DateTime.Parse(CommonFunctions.GetDataReaderValue(dataReader, "EndBiaoShuDate", "1991-05-02")); }
            if (dataReader["SuoNumber"] != null){ _suoNumber = dataReader["SuoNumber"].ToString(); }
            if (dataReader["JiaoYanNumber"] != null){ _jiaoYanNumber = dataReader["JiaoYanNumber"].ToString(); }
            if (dataReader["CreateGuid"] != null){ _createGuid = dataReader["CreateGuid"].ToString(); }
            // _IsInit is set only once every column has been copied. Returning this lets the query
            // lambdas cast the result back to the concrete type.
            _IsInit = true;
            return this;
        }

        /// <summary>
        /// 获取数据表字段
        /// </summary>
        /// <returns></returns>
        protected override string GetTableFields()
        {
            // This list must name the same columns that FillEntity reads and the setters record.
            // Adding a property means changing all three places.
            return "RowGuid,BiaoDuanGuid,DanWeiGuid,DanWeiName,UseToolName,TouBiaoTotal,XiangMuJL,BaoZhengJin,GongQi,Zlcn,FaRenDb,TBMakeMacAddress,TBCreateDate,EndBiaoShuDate,SuoNumber,JiaoYanNumber,CreateGuid";
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="dbOptBase"></param>
        public override void Select(DBOperateBase dbOptBase)
        {
            // Looks up the RowGuid entry in dicDataCmdParameter and passes it both to build the
            // command, with an empty where clause, and as its parameter. The helper's return value
            // is ignored because FillEntity fills this same instance.
            new DBTableHelper<PingBiao_KaiBiaoTouBiao>(dbOptBase).QueryTableEntity(dataReader => (PingBiao_KaiBiaoTouBiao)FillEntity(dataReader),
                InitEntitySqlCmd("", dicDataCmdParameter["RowGuid"]),
                dicDataCmdParameter["RowGuid"]);
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="dbOptBase"></param>
        public override void Insert(DBOperateBase dbOptBase)
        {
            // The whole entity is handed to the helper with DBCmdType.Insert.
            new DBTableHelper<PingBiao_KaiBiaoTouBiao>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Insert);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="dbOptBase"></param>
        public override void Update(DBOperateBase dbOptBase)
        {
            // This is the same call as Insert except for DBCmdType.Update.
            new DBTableHelper<PingBiao_KaiBiaoTouBiao>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Update);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="dbOptBase"></param>
        public override void Delete(DBOperateBase dbOptBase)
        {
            // This is the same call as Insert except for DBCmdType.Delete.
            new DBTableHelper<PingBiao_KaiBiaoTouBiao>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Delete);
        }

        /// <summary>
        /// 查询single对象
        /// </summary>
        /// <param name="dbOptBase"></param>
        /// <param name="sSqlWhere"></param>
        /// <param name="p_lstCmdParameter"></param>
        /// <returns></returns>
        public static PingBiao_KaiBiaoTouBiao QueryOne(DBOperateBase dbOptBase, string sSqlWhere = "",
            params DBCmdParameter[] p_lstCmdParameter)
        {
            // A fresh instance is built so that its InitEntitySqlCmd can form the command from
            // sSqlWhere and the parameters, and so the fill lambda has an object to write into.
            var entity = new PingBiao_KaiBiaoTouBiao();
            // The same parameter array goes into the command builder and to the helper, so the
            // placeholders in sSqlWhere must match those parameters.
            return new DBTableHelper<PingBiao_KaiBiaoTouBiao>(dbOptBase).QueryTableEntity(dataReader => (PingBiao_KaiBiaoTouBiao)entity.FillEntity(dataReader),
                entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }

        /// <summary>
        /// 查询list
        /// </summary>
        /// <param name="dbOptBase"></param>
        /// <param name="sSqlWhere"></param>
        /// <param name="p_lstCmdParameter"></param>
        /// <returns></returns>
        public static List<PingBiao_KaiBiaoTouBiao> QueryList(DBOperateBase dbOptBase, string sSqlWhere = "",
            params DBCmdParameter[] p_lstCmdParameter)
        {
            // This instance is used only for InitEntitySqlCmd. The listed rows come from the
            // objects supplied by the callbacks.
            var entity = new PingBiao_KaiBiaoTouBiao();
            // The row lambda fills whatever sender() returns. Each row becomes its own object when
            // sender yields a new instance on each call, as the first lambda does.
            return new DBTableHelper<PingBiao_KaiBiaoTouBiao>(dbOptBase).QueryTableLstEntity(() => new PingBiao_KaiBiaoTouBiao(),
                (sender, dataReader) => (PingBiao_KaiBiaoTouBiao)sender().FillEntity(dataReader),
                entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }
    }
}
