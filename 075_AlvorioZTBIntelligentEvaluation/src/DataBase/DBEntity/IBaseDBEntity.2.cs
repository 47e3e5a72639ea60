/*
 * Declares what a database entity provides: its table name, SQL text for each DBCmdType or for a
 * where clause with parameters, its command parameters keyed by name, an entity built from an
 * IDataReader, and select, delete, insert and update run through a DBOperateBase.
 */
using System.Collections.Generic;
using System.Data;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using Alvorio.ZTBIntelligentEvaluation;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    public interface IBaseDBEntity
    {
        string TableName { get; }

        string GetSqlCommand(DBCmdType p_cmdType);
        string InitEntitySqlCmd(string sSqlWhere, params DBCmdParameter[] p_lstCmdParameter);

        /// <summary>
        /// 存储数据操作的参数
        /// </summary>
        Dictionary<string, DBCmdParameter> DataCmdParameter { get; }

        IBaseDBEntity FillEntity(IDataReader dataReader);

        void Select(DBOperateBase dbOptBase);

        void Delete(DBOperateBase dbOptBase);
        

        void Insert(DBOperateBase dbOptBase);

        void Update(DBOperateBase dbOptBase);
    }
}
