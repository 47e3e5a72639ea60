/*
 * Maps rows of PingBiao_ZBInfoMx onto a BaseDBEntity subclass; each row pairs a BiaoDuanGuid and a
 * sequence number Xh with a bookmark name and its value. Setters route the column name, DbType and
 * value through Record before storing. FillEntity reads all five columns with no presence or null
 * tests. Select builds its command from GetSelectSqlCommand, and both static queries require a
 * where text, which they pass to InitEntitySqlCmd.
 */
using System; 
using System.Collections.Generic;
using System.Data;   

using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    //***********************************************************************************
    /// <summary>
    /// 评标-招标信息详细表
    /// <para></para>
    /// </summary>
    public partial class PingBiao_ZBInfoMx : BaseDBEntity
    {
        #region 成员变量声明

        private string _biaoDuanGuid;
        /// <summary>
        /// Xh is stored and recorded as Int32, so whatever the column holds must convert to a whole
        /// number when it is read.
        /// </summary>
        private int _xh;
        private string _bookMarkName;
        private string _markValue;

        #endregion 

        #region 构造函数
        public PingBiao_ZBInfoMx()
        {
            // Every instance gets this table name, including those created inside QueryOne and
            // QueryList.
            m_sTableName = "PingBiao_ZBInfoMx";
        }
        #endregion

        #region 外部属性
        /// <summary>
        /// 评标段Guid
        /// <para></para>
        /// </summary>
        public string BiaoDuanGuid
        {
            get { return _biaoDuanGuid; }
            set { Record("BiaoDuanGuid", DbType.String, value); _biaoDuanGuid = value; }
        }

        /// <summary>
        /// 序号
        /// <para></para>
        /// </summary>
        public int Xh
        {
            get { return _xh; }
            set { Record("Xh", DbType.Int32, value); _xh = value; }
        }

        /// <summary>
        /// 书签名称
        /// <para></para>
        /// </summary>
        public string BookMarkName
        {
            get { return _bookMarkName; }
            set { Record("BookMarkName", DbType.String, value); _bookMarkName = value; }
        }

        /// <summary>
        /// 书签值
        /// <para></para>
        /// </summary>
        public string MarkValue
        {
            get { return _markValue; }
            set { Record("MarkValue", DbType.String, value); _markValue = value; }
        }
        /// <summary>
        /// 得到表的字段名和字段说明
        /// </summary>
        /// <returns></returns>
        protected override string GetTableFields()
        {
            // The five columns listed here are exactly the ones FillEntity reads, with RowGuid
            // going to the inherited _rowGuid.
            return "RowGuid,BiaoDuanGuid,Xh,BookMarkName,MarkValue";
        }
        #endregion

        #region 非生成一般方法
        /// <summary>
        /// //通过数据流对实体中的成员变量赋值
        /// </summary>
        /// <param name="dataReader">传入的数据流</param>
        /// <returns>
        /// 返回自身
        /// </returns>
        public override IBaseDBEntity FillEntity(IDataReader dataReader)
        {
            this._rowGuid = dataReader["RowGuid"].ToString();
            // No column is tested before it is read. A database NULL in a string column becomes
            // the empty string.
            this._biaoDuanGuid = dataReader["BiaoDuanGuid"].ToString();
            // Xh is converted through its text: "7" gives 7. A NULL gives "", and int.Parse then
            // throws FormatException, so _IsInit is never set.
            this._xh = int.Parse(dataReader["Xh"].ToString());
            this._bookMarkName = dataReader["BookMarkName"].ToString();
            this._markValue = dataReader["MarkValue"].ToString();
            this._IsInit = true;
            return this;
        }
        public override void Select(DBOperateBase dbOptBase)
        {
            // This Select builds its command through GetSelectSqlCommand rather than
            // InitEntitySqlCmd, and passes no separate parameter list. The returned entity is
            // discarded, because FillEntity fills this instance in place.
            new DBTableHelper<PingBiao_ZBInfoMx>(dbOptBase).QueryTableEntity(dataReader => (PingBiao_ZBInfoMx)this.FillEntity(dataReader),
                this.GetSelectSqlCommand());
        }

        public override void Insert(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_ZBInfoMx>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Insert);
        }

        public override void Delete(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_ZBInfoMx>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Delete);
        }

        public override void Update(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_ZBInfoMx>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Update);
        }

        //static
        public static PingBiao_ZBInfoMx QueryOne(DBOperateBase dbOptBase, string sSqlWhere, params DBCmdParameter[] p_lstCmdParameter)
        {
            // sSqlWhere has no default value here, so every caller must supply a where text.
            PingBiao_ZBInfoMx entity = new PingBiao_ZBInfoMx();
            return new DBTableHelper<PingBiao_ZBInfoMx>(dbOptBase).QueryTableEntity(
            dataReader =>
            {
                return (PingBiao_ZBInfoMx)entity.FillEntity(dataReader);
            }, entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }
        public static List<PingBiao_ZBInfoMx> QueryList(DBOperateBase dbOptBase, string sSqlWhere, params DBCmdParameter[] p_lstCmdParameter)
        {
            // _tableEntity only builds the command text. Each row is filled into the instance that
            // sender returns, and the first lambda creates a fresh one on each call.
            PingBiao_ZBInfoMx _tableEntity = new PingBiao_ZBInfoMx();
            return new DBTableHelper<PingBiao_ZBInfoMx>(dbOptBase).QueryTableLstEntity(
                () => { return new PingBiao_ZBInfoMx(); },
                (sender, dataReader) =>
                {
                    return (PingBiao_ZBInfoMx)sender().FillEntity(dataReader);
                }, _tableEntity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }
        #endregion
    }
}
