/*
 * Runs an entity's generated SQL and maps query results back into entities. It always uses SQLite
 * commands on the DBOperateBase connection, which therefore must be a SQLiteConnection or the cast
 * throws. Each method opens the connection, binds DBCmdParameter values by field name, executes
 * the command and closes the connection in finally. Mapping rows to entities is left to delegates
 * supplied by the caller, and list queries also receive a factory delegate that creates new
 * instances.
 */
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase
{
   public class DBTableHelper<T> where T:IBaseDBEntity
    {
        protected readonly DBOperateBase m_dbOptBase;
        public DBTableHelper(DBOperateBase dbOptBase) {
            m_dbOptBase = dbOptBase;
        }
      public void ExecuteDBCommand(T entity,Common.ClmSpace.DBCmdType dBCmdType)
        {
           try
            {
                m_dbOptBase.OpenConn();
                using (SQLiteCommand cmd = new SQLiteCommand(entity.GetSqlCommand(dBCmdType), (SQLiteConnection)m_dbOptBase.Connection))
                {
                    // Delete SQL carries the RowGuid as a literal and has no placeholders, so only
                    // the other command types bind the entity's recorded parameters.
                    if (dBCmdType != Common.ClmSpace.DBCmdType.Delete)
                    {
                        foreach (DBCmdParameter p in entity.DataCmdParameter.Values)
                        {
                            // Each parameter is added under its bare field name, matching the
                            // @FieldName placeholders that the entity built. Its value is then set
                            // through the indexer by that same name.
                            cmd.Parameters.Add(p.FieldName, p.DbType);
                            cmd.Parameters[p.FieldName].Value = p.Value;

                        }
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                m_dbOptBase.CloseConn();
            }

           
        }
      public delegate T CreateEntityHandle();
      public delegate T DBReaderEntityHandle(IDataReader reader);
      public delegate T DBReaderListEntityHandle(CreateEntityHandle  handle, IDataReader reader);
      public T QueryTableEntity(DBReaderEntityHandle dataReaderHandle, string sSqlCmd, params DBCmdParameter[] p_lstCmdParameter) {
          try
          {
              m_dbOptBase.OpenConn();
              using (SQLiteCommand cmd = new SQLiteCommand(sSqlCmd, (SQLiteConnection)m_dbOptBase.Connection))
              {
                  foreach (DBCmdParameter p in p_lstCmdParameter)
                  {
                      cmd.Parameters.Add(p.FieldName, p.DbType);
                      cmd.Parameters[p.FieldName].Value = p.Value;
                  }
                 using (IDataReader reader = cmd.ExecuteReader()) {
                     // Returns as soon as the first row is mapped, so at most one entity comes
                     // back. With no rows, the result is default(T). The reader is disposed before
                     // the finally block closes the connection.
                     while (reader.Read()) {
                         return dataReaderHandle(reader);
                     }
                 }
                 return default(T);
              }
          }
          catch (Exception e)
          {
              throw e;
          }
          finally
          {
              m_dbOptBase.CloseConn();
          }
      }
      public List<T> QueryTableLstEntity(CreateEntityHandle createEntityHandle, DBReaderListEntityHandle dataReaderHandle, string sSqlCmd, params DBCmdParameter[] p_lstCmdParameter)
      {
          try
          {
              // The list is created before the connection opens, so a query with no rows returns
              // an empty list rather than null.
              List<T> lst = new List<T>();
              m_dbOptBase.OpenConn();
              using (SQLiteCommand cmd = new SQLiteCommand(sSqlCmd, (SQLiteConnection)m_dbOptBase.Connection))
              {
                  foreach (DBCmdParameter p in p_lstCmdParameter)
                  {
                      cmd.Parameters.Add(p.FieldName, p.DbType);
                      cmd.Parameters[p.FieldName].Value = p.Value;
                  }
                  using (IDataReader reader = cmd.ExecuteReader())
                  {
                      while (reader.Read())
                      {
                          // Each row receives the same factory delegate, and the mapper uses it to
                          // produce a separate entity for that row.
                          lst.Add(dataReaderHandle(createEntityHandle, reader));
                      }
                  }
                  return lst;
              }
          }
          catch (Exception e)
          {
              throw e;
          }
          finally
          {
              m_dbOptBase.CloseConn();
          }
      }
    }
}
