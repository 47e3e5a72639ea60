/*
 * Builds SQL text for a single table row identified by RowGuid. Derived entities supply the table
 * name, the field list and the reader mapping, and pass each assigned property through Record,
 * which fills a dictionary of parameters keyed by field name. GetSqlCommand selects the Insert,
 * Update, Select or Delete builder. Insert and Update emit @Field placeholders from that
 * dictionary, while Select, Update and Delete put the RowGuid into the WHERE clause as an escaped
 * literal and need _IsInit to be true. Callers such as DBTableHelper bind the same dictionary's
 * values to those placeholders, so the dictionary must not change between building the text and
 * binding it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System.Data.SQLite;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using System.Data.SqlClient;
namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    public abstract class BaseDBEntity : IBaseDBEntity
    {
        /// <summary>
        /// Holds one entry per field name however often the field is set. The INSERT column list,
        /// the VALUES placeholders and the SET list are all produced by iterating this dictionary.
        /// </summary>
        protected readonly Dictionary<string, DBCmdParameter> dicDataCmdParameter = new Dictionary<string,DBCmdParameter>();
        /// <summary>
        /// 表名称
        /// </summary>
        protected string m_sTableName;

        /// <summary>
        /// 唯一标志
        /// </summary>
        protected string _rowGuid;


        /// <summary>
        /// 实例初始化状态
        /// </summary>
        protected bool _IsInit;
        /// <summary>
        /// 获取查询的字段
        /// </summary>
        /// <returns></returns>
        protected abstract string GetTableFields();

        /// <summary>
        /// 填充实体
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public abstract IBaseDBEntity FillEntity(IDataReader dataReader);

        /// <summary>
        /// 获取表名
        /// </summary>
        public string TableName
        {
            get { return m_sTableName; }
        }

        public Dictionary<string, DBCmdParameter> DataCmdParameter
        {
            get { return dicDataCmdParameter; }
        }

        /// <summary>
        /// 唯一标志
        /// </summary>
        public string RowGuid { get { return _rowGuid;} set {
            // Recording before storing adds RowGuid to the parameters, so it becomes an INSERT
            // column and an UPDATE SET target as well as the key used in the WHERE clause.
            Record("RowGuid", System.Data.DbType.String, value);
            _rowGuid = value;
        } }

        /// <summary>
        /// 记录数据
        /// </summary>
        /// <param name="p_sFieldName"></param>
        /// <param name="p_dbType"></param>
        /// <param name="p_Value"></param>
        protected virtual void Record(string p_sFieldName, System.Data.DbType p_dbType, object p_Value)
        {
            // Replaces any earlier entry for the same field, so only the latest value is sent. For
            // example, setting RowGuid to "a" and then to "b" leaves a single RowGuid entry
            // holding "b".
            dicDataCmdParameter[p_sFieldName] = new DBCmdParameter();
            dicDataCmdParameter[p_sFieldName].FieldName = p_sFieldName;
            dicDataCmdParameter[p_sFieldName].DbType = p_dbType;
            dicDataCmdParameter[p_sFieldName].Value = p_Value;
        }

        /// <summary>
        /// Produces text such as SELECT &lt;fields&gt; FROM &lt;table&gt; WHERE RowGuid='g'. The
        /// recorded values do not appear in this text, yet at least one field must have been
        /// recorded or the method throws.
        /// </summary>
        protected virtual string GetSelectSqlCommand()
        {
            StringBuilder sb = new StringBuilder();
            if (dicDataCmdParameter.Count == 0) { throw new Exception("异常警告，不存在查询的字段！"); }
            sb.Append("SELECT ");
            sb.Append(GetTableFields());
            sb.Append(" FROM ");
            sb.Append(TableName);
            sb.Append(" WHERE ");
            sb.Append(GetWhereCondition());
            return sb.ToString();
        }
        protected virtual string GetUpdateSqlCommand()
        {
            StringBuilder sb = new StringBuilder();
            if (dicDataCmdParameter.Count == 0) { throw new Exception("异常警告，不存在更新的字段！"); }
            sb.Append("UPDATE ");
            sb.Append(TableName);
            sb.Append(" SET ");
            sb.Append(GetSetSql( dicDataCmdParameter));
            sb.Append(" WHERE ");
            sb.Append(GetWhereCondition());
            return sb.ToString();
        }
        protected virtual string GetInsertSqlCommand()
        {
            StringBuilder sb = new StringBuilder();
            if (dicDataCmdParameter.Count == 0) { throw new Exception("异常警告，不存在需更新的字段！"); }
            sb.Append("INSERT INTO ");
            sb.Append(TableName);
            sb.Append(" ( ");
            sb.Append(GetSelectSql(dicDataCmdParameter));
            sb.Append(" ) VALUES( ");
            sb.Append(GetInsertSql(dicDataCmdParameter));
            sb.Append(" )");
            return sb.ToString();
        }
        /// <summary>
        /// Unlike the other builders, this one needs no recorded field because it uses only the
        /// RowGuid literal. For this reason DBTableHelper binds no parameters for deletes.
        /// </summary>
        protected virtual string GetDeleteSqlCommand()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("DELETE FROM ");
            sb.Append(TableName);
            sb.Append(" WHERE ");
            sb.Append(GetWhereCondition());
            return sb.ToString();
        }
        /// <summary>
        /// 查询条件
        /// </summary>
        /// <returns></returns>
        protected virtual string GetWhereCondition()
        {
            // The Select, Update and Delete builders all pass through here, so each of them throws
            // until a derived entity sets _IsInit.
            if (!_IsInit) { throw new Exception("异常警告，尚未完成实例的初始化！"); }
            // Single quotes are doubled and null becomes empty. For example, a RowGuid of O'x
            // gives RowGuid='O''x', and a null RowGuid gives RowGuid=''.
            return "RowGuid='" + (_rowGuid ?? string.Empty).Replace("'", "''") + "'";
        }
        /// <summary>
        /// 动态构造查询SQl命令
        /// </summary>
        /// <param name="sSqlWhere"></param>
        /// <param name="p_lstCmdParameter"></param>
        /// <returns></returns>
        public virtual string InitEntitySqlCmd(string sSqlWhere, params DBCmdParameter[] p_lstCmdParameter) {
            // Builds a SELECT over the whole table, filtered by free text plus one
            // FieldName=@FieldName term per parameter. The caller must bind the same parameters,
            // and QueryTableEntity and QueryTableLstEntity accept them for that purpose. Example:
            // sSqlWhere "Flag=1" with a Name parameter gives SELECT <fields> FROM T WHERE Flag=1
            // AND Name=@Name.
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");
            sb.Append(GetTableFields());
            sb.Append(" FROM ");
            sb.Append(m_sTableName);

            // A non-empty sSqlWhere is joined to the parameter conditions with " AND " only when
            // there are parameter conditions.
            if (!string.IsNullOrEmpty(sSqlWhere))
            {
                sb.Append(" WHERE ");
                sb.Append(sSqlWhere);
            }
            //处理查询条件
            Dictionary<string, DBCmdParameter> dicWhereCmdParameter = new Dictionary<string,DBCmdParameter>();
            // Dictionary.Add throws ArgumentException if two parameters share a FieldName. If no
            // parameters are passed, the dictionary stays empty and no filter terms are added.
            foreach (DBCmdParameter p in p_lstCmdParameter) {
                dicWhereCmdParameter.Add(p.FieldName, p);
            }
            string _wheresSql= GetWhereSql(dicWhereCmdParameter);
            if (!string.IsNullOrEmpty(_wheresSql))
            {
                if (string.IsNullOrEmpty(sSqlWhere))
                {
                    sb.Append(" WHERE ");
                }
                else
                {
                    sb.Append(" AND ");
                }
                sb.Append(_wheresSql);
            }
            return sb.ToString();
        }
        /// <summary>
        /// 获取sql命令
        /// </summary>
        /// <param name="p_cmdType"></param>
        /// <returns></returns>
        public virtual string GetSqlCommand(DBCmdType p_cmdType)
        {
            StringBuilder sb = new StringBuilder();
            switch (p_cmdType)
            {
                case DBCmdType.Insert:
                    return GetInsertSqlCommand();
                case DBCmdType.Update:
                    return GetUpdateSqlCommand();
                case DBCmdType.Select:
                    return GetSelectSqlCommand();
                case DBCmdType.Delete:
                    return GetDeleteSqlCommand();
                // Any command type without a case yields an empty string rather than an exception.
                default:
                    return sb.ToString();
            }
        }
        /// <summary>
        /// Joins the field names with commas for the INSERT column list, so fields A and B give
        /// A,B. A null or empty dictionary gives an empty string.
        /// </summary>
        protected string GetSelectSql(Dictionary<string,DBCmdParameter> p_dicDataCmdParameter) {
            StringBuilder sb = new StringBuilder();
            bool bFlag = true;
            if (p_dicDataCmdParameter != null)
            {
                foreach (var item in p_dicDataCmdParameter.Values)
                {
                    if (bFlag)
                        bFlag = false;
                    else
                        sb.Append(',');
                    sb.Append(item.FieldName);
                }
            }
            return sb.ToString();
        }
        protected string GetWhereSql(Dictionary<string, DBCmdParameter> p_dicWhereCmdParameter) {
            StringBuilder sb = new StringBuilder();
            bool bFlag = true;
            if (p_dicWhereCmdParameter != null)
            {
                foreach (var item in p_dicWhereCmdParameter.Values)
                {
                    if (bFlag)
                        bFlag = false;
                    else 
                        sb.Append(" AND ");
                    sb.Append(item.FieldName).Append("=@").Append(item.FieldName);
                }
            }
            return sb.ToString();
        }
        protected string GetInsertSql(Dictionary<string, DBCmdParameter> p_dicDataCmdParameter)
        {
            StringBuilder sb = new StringBuilder();
            bool bFlag = true;
            if (p_dicDataCmdParameter != null)
            {
                foreach (var item in p_dicDataCmdParameter.Values)
                {
                    if (bFlag)
                        bFlag = false;
                    else
                        sb.Append(',');
                    sb.Append("@" + item.FieldName);
                }
            }
            return sb.ToString();
        }
        protected string GetSetSql(Dictionary<string, DBCmdParameter> p_dicDataCmdParameter)
        {
            StringBuilder sb = new StringBuilder();
            bool bFlag = true;
            if (p_dicDataCmdParameter != null)
            {
                foreach (var item in p_dicDataCmdParameter.Values)
                {
                    if (bFlag)
                        bFlag = false;
                    else
                        sb.Append(',');
                    sb.Append(item.FieldName).Append("=@").Append(item.FieldName);
                }
            }
            return sb.ToString();
        }


        public abstract void Select(DBOperateBase dbOptBase);

        public abstract void Insert(DBOperateBase dbOptBase);

        public abstract void Delete(DBOperateBase dbOptBase);

        public abstract void Update(DBOperateBase dbOptBase);

    }
}
