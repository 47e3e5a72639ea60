/*
 * Maps rows of the PingBiao_BiaoDuan table to objects and back, through the base entity and the
 * generic DBTableHelper. Each property setter passes a column name, a DbType and the new value to
 * Record before storing the field. FillEntity writes straight to the backing fields from a data
 * reader, so values loaded from the database never pass through Record. The instance Insert,
 * Update, Delete and Select methods hand this object to DBTableHelper, while the static QueryOne
 * and QueryList build a command from a throwaway instance and return filled entities.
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
    /// 标段表
    /// </summary>
    public class PingBiao_BiaoDuan : BaseDBEntity
    {
        #region 属性

        private string _biaoDuanGuid;
        /// <summary>
        /// BiaoDuanGuid
        /// </summary>
        public string BiaoDuanGuid
        {
            get { return _biaoDuanGuid; }
            set
            {
                // Record runs before the field is assigned, with the same column name that
                // FillEntity reads and GetTableFields lists.
                Record("BiaoDuanGuid", DbType.String, value);
                _biaoDuanGuid = value;
            }
        }
        private string _biaoDuanName;
        /// <summary>
        /// 标段名称
        /// </summary>
        public string BiaoDuanName
        {
            get { return _biaoDuanName; }
            set
            {
                Record("BiaoDuanName", DbType.String, value);
                _biaoDuanName = value;
            }
        }
        private string _biaoDuanNo;
        /// <summary>
        /// 标段编号
        /// </summary>
        public string BiaoDuanNo
        {
            get { return _biaoDuanNo; }
            set
            {
                Record("BiaoDuanNo", DbType.String, value);
                _biaoDuanNo = value;
            }
        }
        /// <summary>
        /// The opening date is kept as text with DbType.String, so no date parsing or validation
        /// happens here.
        /// </summary>
        private string _kaiBiaoDate;
        /// <summary>
        /// 开标日期
        /// </summary>
        public string KaiBiaoDate
        {
            get { return _kaiBiaoDate; }
            set
            {
                Record("KaiBiaoDate", DbType.String, value);
                _kaiBiaoDate = value;
            }
        }
        private string _jianSheDw;
        /// <summary>
        /// 建设单位
        /// </summary>
        public string JianSheDw
        {
            get { return _jianSheDw; }
            set
            {
                // The column name is JianSheDanWei, not the property name. FillEntity reads the
                // same column, so writes and reads stay paired.
                Record("JianSheDanWei", DbType.String, value);
                _jianSheDw = value;
            }
        }
        private string _zhaoBiaoDL;
        /// <summary>
        /// 招标代理机构
        /// </summary>
        public string ZhaoBiaoDL
        {
            get { return _zhaoBiaoDL; }
            set
            {
                // This property maps to the DaiLiName column, the same name read back in
                // FillEntity.
                Record("DaiLiName", DbType.String, value);
                _zhaoBiaoDL = value;
            }
        }
        private string _programName;
        /// <summary>
        /// 项目名称
        /// </summary>
        public string ProjectName
        {
            get { return _programName; }
            set
            {
                // ProjectName is written under the XiaQuCode column, and FillEntity and
                // GetTableFields use that same name. Renaming it in only one of the three places
                // would split writes from reads.
                Record("XiaQuCode", DbType.String, value);
                _programName = value;
            }
        }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public PingBiao_BiaoDuan()
        {
            // Sets the base-class table name that all of this entity's commands refer to.
            m_sTableName = "PingBiao_BiaoDuan";
        }

        /// <summary>
        /// 填充实体
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public override IBaseDBEntity FillEntity(IDataReader dataReader)
        {
            // RowGuid is read without the null check the other columns get and goes into the
            // base-class field _rowGuid.
            _rowGuid = dataReader["RowGuid"].ToString();
            // Values go into the backing fields, not the setters, so filling from a reader records
            // nothing through Record.
            if (dataReader["BiaoDuanGuid"] != null){ _biaoDuanGuid = dataReader["BiaoDuanGuid"].ToString(); }
            if (dataReader["BiaoDuanName"] != null){ _biaoDuanName = dataReader["BiaoDuanName"].ToString(); }
            if (dataReader["BiaoDuanNo"] != null){ _biaoDuanNo = dataReader["BiaoDuanNo"].ToString(); }
            if (dataReader["KaiBiaoDate"] != null){ _kaiBiaoDate = dataReader["KaiBiaoDate"].ToString(); }
            if (dataReader["JianSheDanWei"] != null){ _jianSheDw = dataReader["JianSheDanWei"].ToString(); }
            if (dataReader["DaiLiName"] != null){ _zhaoBiaoDL = dataReader["DaiLiName"].ToString(); }
            if (dataReader["XiaQuCode"] != null){ _programName = dataReader["XiaQuCode"].ToString(); }
            // _IsInit is set only after every column has been copied. Returning this lets the
            // query lambdas cast the result to the concrete type.
            _IsInit = true;
            return this;
        }

        /// <summary>
        /// 获取数据表字段
        /// </summary>
        /// <returns></returns>
        protected override string GetTableFields()
        {
            // These names must stay in step with the columns read in FillEntity and passed to
            // Record.
            return "RowGuid,BiaoDuanGuid,BiaoDuanName,BiaoDuanNo,KaiBiaoDate,JianSheDanWei,DaiLiName,XiaQuCode";
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="dbOptBase"></param>
        public override void Insert(DBOperateBase dbOptBase)
        {
            // The whole entity is passed with DBCmdType.Insert. Update and Delete below differ
            // only in the command type.
            new DBTableHelper<PingBiao_BiaoDuan>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Insert);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="dbOptBase"></param>
        public override void Select(DBOperateBase dbOptBase)
        {
            // Reads the RowGuid entry from dicDataCmdParameter and uses it both to build the
            // command, with an empty where clause, and as its parameter. The returned value is
            // discarded because FillEntity fills this same instance.
            new DBTableHelper<PingBiao_BiaoDuan>(dbOptBase).QueryTableEntity(dataReader => (PingBiao_BiaoDuan)FillEntity(dataReader),
                InitEntitySqlCmd("", dicDataCmdParameter["RowGuid"]),
                dicDataCmdParameter["RowGuid"]);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="dbOptBase"></param>
        public override void Update(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_BiaoDuan>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Update);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="dbOptBase"></param>
        public override void Delete(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_BiaoDuan>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Delete);
        }

        /// <summary>
        /// 查询single对象
        /// </summary>
        /// <param name="dbOptBase"></param>
        /// <param name="sSqlWhere"></param>
        /// <param name="p_lstCmdParameter"></param>
        /// <returns></returns>
        public static PingBiao_BiaoDuan QueryOne(DBOperateBase dbOptBase, string sSqlWhere = "",
            params DBCmdParameter[] p_lstCmdParameter)
        {
            // A fresh instance is built so that its InitEntitySqlCmd can form the command and so
            // the lambda has an object to fill.
            var entity = new PingBiao_BiaoDuan();
            return new DBTableHelper<PingBiao_BiaoDuan>(dbOptBase).QueryTableEntity(dataReader => (PingBiao_BiaoDuan)entity.FillEntity(dataReader),
                entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }

        /// <summary>
        /// 查询list
        /// </summary>
        /// <param name="dbOptBase"></param>
        /// <param name="sSqlWhere"></param>
        /// <param name="p_lstCmdParameter"></param>
        /// <returns></returns>
        public static List<PingBiao_BiaoDuan> QueryList(DBOperateBase dbOptBase, string sSqlWhere = "",
            params DBCmdParameter[] p_lstCmdParameter)
        {
            // This instance only builds the command text. Rows are filled into the objects the
            // callbacks supply.
            var entity = new PingBiao_BiaoDuan();
            // The row lambda fills whatever sender() returns. Rows get separate objects when
            // sender creates a new entity on each call, as the first lambda does.
            return new DBTableHelper<PingBiao_BiaoDuan>(dbOptBase).QueryTableLstEntity(() => new PingBiao_BiaoDuan(),
                (sender, dataReader) => (PingBiao_BiaoDuan)sender().FillEntity(dataReader),
                entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }
    }
}
