/*
 * Maps rows of the PingBiao_ZB_TechFile table to an entity holding six string columns besides
 * RowGuid: BiaoDuanGuid, FileCatalog, FileName, TenderLx, nType and FilePath. Each setter passes
 * the column name, DbType.String and the value to Record, then stores the field. Insert, Update
 * and Delete give this entity to DBTableHelper with the matching command type. FillEntity copies
 * one reader row into the fields without calling Record. QueryOne and QueryList build SQL from a
 * WHERE fragment and parameters; Select instead looks up this entity's own RowGuid.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using O2S.Components.PDFRender4NET;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    public class PingBiao_ZB_TechFile : BaseDBEntity
    {
        private string _biaoDuanGuid;
        private string _fileCatalog;
        private string _fileName;
        private string _tenderLx;
        private string _nType;
        private string _filePath;


        public PingBiao_ZB_TechFile()
        {
            // Every instance sets its table name here, including those created by the static query
            // methods.
            m_sTableName = "PingBiao_ZB_TechFile";
        }

        public string BiaoDuanGuid
        {
            // Record is called before the field is stored. Setting a property is what gets a
            // column into the entity's recorded data; values loaded by FillEntity are not
            // recorded.
            set { Record("BiaoDuanGuid", DbType.String, value); _biaoDuanGuid = value; }
            get { return _biaoDuanGuid; }
        }

        public string FileCatalog
        {
            set { Record("FileCatalog", DbType.String, value); _fileCatalog = value; }
            get { return _fileCatalog; }
        }

        public string FileName
        {
            set { Record("FileName", DbType.String, value); _fileName = value; }
            get { return _fileName; }
        }

        public string TenderLx
        {
            set { Record("TenderLx", DbType.String, value); _tenderLx = value; }
            get { return _tenderLx; }
        }

        public string nType
        {
            // The column keeps the name nType in Record, GetTableFields and FillEntity, so all
            // three must change together if it is renamed.
            set { Record("nType", DbType.String, value); _nType = value; }
            get { return _nType; }
        }

        public string FilePath
        {
            set { Record("FilePath", DbType.String, value); _filePath = value; }
            get { return _filePath; }
        }


        #region IBaseDBEntity 成员

        public override IBaseDBEntity FillEntity(IDataReader dataReader)
        {
            // RowGuid has no null check. For every column, a database NULL arrives as DBNull,
            // passes the != null test and becomes an empty string through ToString(), so no field
            // is left null after a load.
            _rowGuid = dataReader["RowGuid"].ToString();
            if (dataReader["BiaoDuanGuid"] != null)
            {
                _biaoDuanGuid = dataReader["BiaoDuanGuid"].ToString();
            }
            if (dataReader["FileCatalog"] != null)
            {
                _fileCatalog = dataReader["FileCatalog"].ToString();
            }
            if (dataReader["FileName"] != null)
            {
                _fileName = dataReader["FileName"].ToString();
            }
            if (dataReader["TenderLx"] != null)
            {
                _tenderLx = dataReader["TenderLx"].ToString();
            }
            if (dataReader["nType"] != null)
            {
                _nType = dataReader["nType"].ToString();
            }
            if (dataReader["FilePath"] != null)
            {
                _filePath = dataReader["FilePath"].ToString();
            }
            // Set only after all six columns have been copied.
            _IsInit = true;
            return this;
        }


        protected override String GetTableFields()
        {
            // Lists the same names that the setters pass to Record and that FillEntity reads.
            return "RowGuid,BiaoDuanGuid,FileCatalog,FileName,TenderLx,nType,FilePath";
        }


        public override void Select(DBOperateBase dbOptBase)
        {
            // Unlike the FBTK entity's Select, which passes no parameters, this one selects by the
            // "RowGuid" entry of dicDataCmdParameter. That entry goes to InitEntitySqlCmd with an
            // empty WHERE and is also passed as the command parameter, so it must exist before the
            // call. The helper's return value is discarded and this instance is filled in place.
            new DBTableHelper<PingBiao_ZB_TechFile>(dbOptBase).QueryTableEntity(
                  (dataReader) =>
                  {
                      return FillEntity(dataReader) as PingBiao_ZB_TechFile;
                  }, InitEntitySqlCmd("", dicDataCmdParameter["RowGuid"]), dicDataCmdParameter["RowGuid"]);
        }

        public override void Insert(DBOperateBase dbOptBase)
        {
            // DBTableHelper receives the whole entity and DBCmdType.Insert to build and run the
            // command.
            new DBTableHelper<PingBiao_ZB_TechFile>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Insert);
        }

        public override void Update(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_ZB_TechFile>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Update);
        }

        public override void Delete(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_ZB_TechFile>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Delete);
        }

        public static PingBiao_ZB_TechFile QueryOne(DBOperateBase dbOptBase,
            string sSqlWhere = "", params Entity.DBCmdParameter[] p_lstCmdParameter)
        {
            // This single instance provides the SQL text and is also the object the lambda fills
            // and returns.
            PingBiao_ZB_TechFile entity = new PingBiao_ZB_TechFile();

            return new DBTableHelper<PingBiao_ZB_TechFile>(dbOptBase).QueryTableEntity(
               (dataReader) =>
               {
                   return entity.FillEntity(dataReader) as PingBiao_ZB_TechFile;
               }, entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }

        public static List<PingBiao_ZB_TechFile> QueryList(DBOperateBase dbOptBase,
              string sSqlWhere = "", params Entity.DBCmdParameter[] p_lstCmdParameter)
        {
            // This instance only builds the SQL. The factory lambda makes a new entity each time
            // sender() is called in the row lambda, so every row fills its own object.
            PingBiao_ZB_TechFile entity = new PingBiao_ZB_TechFile();
            return new DBTableHelper<PingBiao_ZB_TechFile>(dbOptBase).QueryTableLstEntity(
                () =>
                {
                    return new PingBiao_ZB_TechFile();
                },
                (sender, dataReader) =>
                {
                    return sender().FillEntity(dataReader) as PingBiao_ZB_TechFile;
                },
                entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }
        #endregion
    }
}
