/*
 * Defines what DBTableHelper relies on: an entity exposes its recorded field parameters and builds
 * SQL text for each command type, and its four operations take the database wrapper that runs
 * them.
 */
using System.Collections.Generic;
using Alvorio.ZTBIntelligentEvaluation.Entity;
namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    public interface IBaseDBEntity
    {
        void Select(DBOperateBase dbOptBase);
        void Insert(DBOperateBase dbOptBase);
        void Delete(DBOperateBase dbOptBase);
        void Update(DBOperateBase dbOptBase);
        /// <summary>
        /// 查询参数
        /// </summary>
        Dictionary<string, DBCmdParameter> DataCmdParameter { get; }


        string GetSqlCommand(Common.ClmSpace.DBCmdType type);
    }
}
