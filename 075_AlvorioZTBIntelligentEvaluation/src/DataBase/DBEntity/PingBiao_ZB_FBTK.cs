/*
 * Maps rows of the PingBiao_ZB_FBTK table to an entity holding BiaoDuanGuid, OrderNum and
 * FeiBiaoReason, the reason a bid file was rejected. Each property setter passes the column name,
 * DbType and value to Record before storing the field. Insert, Update and Delete then hand this
 * entity to DBTableHelper with the matching command type. FillEntity copies one reader row
 * straight into the private fields. The static QueryOne and QueryList build SQL from a WHERE
 * fragment and its parameters and fill entities from the results.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using O2S.Components.PDFRender4NET;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    //投标文件不合格原因实体
    class PingBiao_ZB_FBTK : BaseDBEntity
    {
        private string _biaoDuanGuid;//分标Guid
        private int _orderNum;//不合格的原因及顺序
        private string _feiBiaoReason;//不合格原因

        public PingBiao_ZB_FBTK()
        {
            // Every instance sets its table name here, including the instances that QueryOne and
            // QueryList create.
            m_sTableName = "PingBiao_ZB_FBTK";
        }

        public string BiaoDuanGuid
        {
            // Only the setter calls Record. FillEntity assigns the private fields directly, so
            // loading a row records nothing.
            set { Record("BiaoDuanGuid", DbType.String, value); _biaoDuanGuid = value; }
            get { return _biaoDuanGuid; }
        }

        public int OrderNum
        {
            set { Record("OrderNum", DbType.Int32, value); _orderNum = value; }
            get { return _orderNum; }
        }

        public string FeiBiaoReason
        {
            set { Record("FeiBiaoReason", DbType.String, value); _feiBiaoReason = value; }
            get { return _feiBiaoReason; }
        }

        #region IBaseDBEntity 成员

        public override IBaseDBEntity FillEntity(IDataReader dataReader)
        {
            // RowGuid is read without the null check used for the other columns. A database NULL
            // comes back as DBNull, which passes every != null check and turns into an empty
            // string through ToString().
            _rowGuid = dataReader["RowGuid"].ToString();
            if (dataReader["BiaoDuanGuid"] != null)
            {
                _biaoDuanGuid = dataReader["BiaoDuanGuid"].ToString();
            }
            if (dataReader["OrderNum"] != null)
            {
                // Going through GetDataReaderValue with default "0" turns DBNull or an empty value
                // into 0. A non-numeric string makes int.Parse throw.
                _orderNum = int.Parse(Common.CommonFunctions.GetDataReaderValue(dataReader, "OrderNum", "0"));
            }
            if (dataReader["FeiBiaoReason"] != null)
            {
                _feiBiaoReason = dataReader["FeiBiaoReason"].ToString();
            }

            // Set only after every field has been copied from the row.
            _IsInit = true;
            return this;
        }


        protected override String GetTableFields()
        {
            // Lists the same column names that the setters pass to Record and that FillEntity
            // reads.
            return "RowGuid,BiaoDuanGuid,OrderNum,FeiBiaoReason";
        }


        public override void Select(DBOperateBase dbOptBase)
        {
            // Runs GetSelectSqlCommand with no parameters and fills this same instance from the
            // row it reads. The helper's return value is discarded.
            new DBTableHelper<PingBiao_ZB_FBTK>(dbOptBase).QueryTableEntity(
                  (dataReader) =>
                  {
                      return FillEntity(dataReader) as PingBiao_ZB_FBTK;
                  },
           GetSelectSqlCommand(), new Entity.DBCmdParameter[] { });
        }

        public override void Insert(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_ZB_FBTK>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Insert);
        }

        public override void Update(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_ZB_FBTK>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Update);
        }

        public override void Delete(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_ZB_FBTK>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Delete);
        }

        public static PingBiao_ZB_FBTK QueryOne(DBOperateBase dbOptBase,
            string sSqlWhere = "", params Entity.DBCmdParameter[] p_lstCmdParameter)
        {
            // This instance both supplies the SQL and receives the row, and it is the object the
            // lambda returns.
            PingBiao_ZB_FBTK entity = new PingBiao_ZB_FBTK();

            return new DBTableHelper<PingBiao_ZB_FBTK>(dbOptBase).QueryTableEntity(
               (dataReader) =>
               {
                   return entity.FillEntity(dataReader) as PingBiao_ZB_FBTK;
               }, entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }


        public static List<PingBiao_ZB_FBTK> QueryList(DBOperateBase dbOptBase,
              string sSqlWhere = "", params Entity.DBCmdParameter[] p_lstCmdParameter)
        {
            // Here the instance only builds the SQL. Each sender() call runs the factory lambda,
            // so every row fills a fresh entity.
            PingBiao_ZB_FBTK entity = new PingBiao_ZB_FBTK();
            return new DBTableHelper<PingBiao_ZB_FBTK>(dbOptBase).QueryTableLstEntity(
                () =>
                {
                    return new PingBiao_ZB_FBTK();
                },
                (sender, dataReader) =>
                {
                    return sender().FillEntity(dataReader) as PingBiao_ZB_FBTK;
                },
                entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }
        #endregion
    }
}
