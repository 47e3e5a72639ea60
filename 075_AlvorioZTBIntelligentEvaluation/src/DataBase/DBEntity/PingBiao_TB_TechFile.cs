/*
 * Maps rows of the PingBiao_TB_TechFile table onto a BaseDBEntity subclass; each row describes a
 * file tied to a BiaoDuanGuid and a DanWeiGuid. Setters pass the column name, DbType and value to
 * Record before storing the value. FillEntity loads all fifteen columns from an IDataReader
 * straight into the backing fields. Select, Insert, Update and Delete delegate to
 * DBTableHelper<PingBiao_TB_TechFile>. QueryOne and QueryList turn a where clause and its
 * parameters into a command through InitEntitySqlCmd.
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
    /// 评标-施组文件表
    /// <para></para>
    /// </summary>
    public partial class PingBiao_TB_TechFile : BaseDBEntity
    {
        #region 成员变量声明

        /// <summary>
        /// Backing fields for the column properties. Only _fileType and _nodePage are numeric;
        /// every other column is held as text.
        /// </summary>
        private string _biaoDuanGuid;
        private string _danWeiGuid;
        private string _danWeiName;
        private string _fileCatalog;
        private string _fileGuid;
        private string _fileName;
        private int _fileType;
        private string _fileSignature;
        private string _pbSignatureKey;
        private string _pFCSID;
        /// <summary>
        /// _nType is a string and is recorded with DbType.String, so a numeric value in that column
        /// is kept as its text.
        /// </summary>
        private string _nType;
        private string _fileHash;
        private string _filePath;
        private int _nodePage;

        #endregion

        #region 构造函数
        public PingBiao_TB_TechFile()
        {
            // Every new instance gets this table name, including those created inside QueryOne and
            // QueryList.
            m_sTableName = "PingBiao_TB_TechFile";
        }
        #endregion

        #region 外部属性
        /// <summary>
        /// 
	    /// 标段GUID
        /// <para></para>
	    /// </summary>
	    public string BiaoDuanGuid    
        {
            get { return _biaoDuanGuid; }
            set { Record("BiaoDuanGuid", DbType.String, value);_biaoDuanGuid = value; }
	    }

	    /// <summary> 
	    /// 单位GUID
        /// <para></para>
	    /// </summary>
	    public string DanWeiGuid    
        {
            get { return _danWeiGuid; }
            set { Record("DanWeiGuid", DbType.String, value);_danWeiGuid = value; }
	    }

	    /// <summary> 
	    /// 单位名称
        /// <para></para>
	    /// </summary>
	    public string DanWeiName    
        {
            get { return _danWeiName; }
            set { Record("DanWeiName", DbType.String, value);_danWeiName = value; }
	    }

	    /// <summary> 
	    /// 文件目录
        /// <para></para>
	    /// </summary>
	    public string FileCatalog    
        {
            get { return _fileCatalog; }
            set { Record("FileCatalog", DbType.String, value);_fileCatalog = value; }
	    }

	    /// <summary> 
	    /// 文件Guid
        /// <para></para>
	    /// </summary>
	    public string FileGuid    
        {
            get { return _fileGuid; }
            set { Record("FileGuid", DbType.String, value);_fileGuid = value; }
	    }

	    /// <summary> 
	    /// 文件名
        /// <para></para>
	    /// </summary>
	    public string FileName    
        {
            get { return _fileName; }
            set { Record("FileName", DbType.String, value);_fileName = value; }
	    }

	    /// <summary> 
	    /// 文件类型
        /// <para></para>
	    /// </summary>
	    public int FileType    
        {
            get { return _fileType; }
            set { Record("FileType", DbType.Int32, value);_fileType = value; }
	    }

	    /// <summary> 
	    /// 文件签章名
        /// <para></para>
	    /// </summary>
	    public string FileSignature    
        {
            get { return _fileSignature; }
            set { Record("FileSignature", DbType.String, value);_fileSignature = value; }
	    }

	    /// <summary> 
	    /// 签章Key
        /// <para></para>
	    /// </summary>
	    public string PbSignatureKey    
        {
            get { return _pbSignatureKey; }
            set { Record("PbSignatureKey", DbType.String, value);_pbSignatureKey = value; }
	    }

	    public string PFCSID    
        {
            get { return _pFCSID; }
            set { Record("PFCSID", DbType.String, value);_pFCSID = value; }
	    }

	    /// <summary>
	    /// The property keeps the lower-case column name. Record, FillEntity and GetTableFields all
	    /// use the literal "nType", so the casing must stay the same in all three places.
	    /// </summary>
	    public string nType    
        {
            get { return _nType; }
            set { Record("nType", DbType.String, value);_nType = value; }
	    }

	    /// <summary> 
	    /// 文件签名
        /// <para></para>
	    /// </summary>
	    public string FileHash    
        {
            get { return _fileHash; }
            set { Record("FileHash", DbType.String, value);_fileHash = value; }
	    }

	    /// <summary> 
	    /// 文件路径（转换后PDF文件路径）
        /// <para></para>
	    /// </summary>
	    public string FilePath    
        {
            get { return _filePath; }
            set { Record("FilePath", DbType.String, value);_filePath = value; }
	    }

	    /// <summary> 
	    /// P页码
        /// <para></para>
	    /// </summary>
	    public int NodePage    
        {
            get { return _nodePage; }
            set { Record("NodePage", DbType.Int32, value);_nodePage = value; }
	    }
 
        #endregion

        #region 重写抽象方法
        /// <summary>
        /// //通过数据流对实体中的成员变量赋值
        /// </summary>
        /// <param name="dataReader">传入的数据流</param>
        /// <returns>
        /// 返回自身
        /// </returns>
        public override IBaseDBEntity FillEntity(IDataReader dataReader)
        {
            // RowGuid is read without a null test into the inherited _rowGuid. A database NULL
            // becomes an empty string.
            this._rowGuid = dataReader["RowGuid"].ToString();
            // The indexer returns DBNull.Value rather than null for a database NULL, so this test
            // passes for NULL values too. String columns then receive an empty string.
            if (dataReader["BiaoDuanGuid"] != null)
            {
                  this._biaoDuanGuid = dataReader["BiaoDuanGuid"].ToString();
            }
            if (dataReader["DanWeiGuid"] != null)
            {
                  this._danWeiGuid = dataReader["DanWeiGuid"].ToString();
            }
            if (dataReader["DanWeiName"] != null)
            {
                  this._danWeiName = dataReader["DanWeiName"].ToString();
            }
            if (dataReader["FileCatalog"] != null)
            {
                  this._fileCatalog = dataReader["FileCatalog"].ToString();
            }
            if (dataReader["FileGuid"] != null)
            {
                  this._fileGuid = dataReader["FileGuid"].ToString();
            }
            if (dataReader["FileName"] != null)
            {
                  this._fileName = dataReader["FileName"].ToString();
            }
            if (dataReader["FileType"] != null)
            {
                  // FileType and NodePage go through GetDataReaderValue with the fallback "0" and
                  // then Int32.Parse. Text such as "2" yields 2; anything that is not an integer
                  // throws FormatException and stops the fill part way.
                  this._fileType = Int32.Parse(Alvorio.ZTBIntelligentEvaluation.Common.CommonFunctions.GetDataReaderValue(dataReader,"FileType","0"));
            }
            if (dataReader["FileSignature"] != null)
            {
                  this._fileSignature = dataReader["FileSignature"].ToString();
            }
            if (dataReader["PbSignatureKey"] != null)
            {
                  this._pbSignatureKey = dataReader["PbSignatureKey"].ToString();
            }
            if (dataReader["PFCSID"] != null)
            {
                  this._pFCSID = dataReader["PFCSID"].ToString();
            }
            if (dataReader["nType"] != null)
            {
                  this._nType = dataReader["nType"].ToString();
            }
            if (dataReader["FileHash"] != null)
            {
                  this._fileHash = dataReader["FileHash"].ToString();
            }
            if (dataReader["FilePath"] != null)
            {
                  this._filePath = dataReader["FilePath"].ToString();
            }
            if (dataReader["NodePage"] != null)
            {
                  this._nodePage = Int32.Parse(Alvorio.ZTBIntelligentEvaluation.Common.CommonFunctions.GetDataReaderValue(dataReader,"NodePage","0"));
            }
            
            // Set only after all fifteen columns have been read. A throw above leaves the flag
            // unchanged, although earlier fields may already hold new values.
            this._IsInit = true;
            return this;
        }
        /// <summary>
        /// 得到表的字段名和字段说明
        /// </summary>
        /// <returns></returns>
        protected override string GetTableFields()
        {
            // RowGuid leads the list and has no property of its own. Each column read in
            // FillEntity appears here, so a new column needs a field, a property, a FillEntity
            // block and an entry in this list.
            return "RowGuid,BiaoDuanGuid,DanWeiGuid,DanWeiName,FileCatalog,FileGuid,FileName,FileType,FileSignature,PbSignatureKey,PFCSID,nType,FileHash,FilePath,NodePage";
        }
        public override void Select(DBOperateBase dbOptBase)
        {
            // dicDataCmdParameter["RowGuid"] is used twice: once to build the command and once as
            // its execution parameter. The entity returned by QueryTableEntity is discarded,
            // because FillEntity fills this instance in place.
            new DBTableHelper<PingBiao_TB_TechFile>(dbOptBase).QueryTableEntity(
            dataReader =>
            {
                return (PingBiao_TB_TechFile)this.FillEntity(dataReader);
            }, InitEntitySqlCmd("", dicDataCmdParameter["RowGuid"]), dicDataCmdParameter["RowGuid"]);
        }
        /// <summary>
        /// Insert, Update and Delete each hand the whole instance and a DBCmdType to
        /// ExecuteDBCommand.
        /// </summary>
        public override void Insert(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_TB_TechFile>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Insert);
        }
        public override void Update(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_TB_TechFile>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Update);
        }
        public override void Delete(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_TB_TechFile>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Delete);
        }

        //static
        public static PingBiao_TB_TechFile QueryOne(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            // One instance is created, and every call of the lambda fills that same object.
            PingBiao_TB_TechFile entity = new PingBiao_TB_TechFile();
            return new DBTableHelper<PingBiao_TB_TechFile>(dbOptBase).QueryTableEntity(
            dataReader =>
            {
                return (PingBiao_TB_TechFile)entity.FillEntity(dataReader);
            }, entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }
        public static List<PingBiao_TB_TechFile> QueryList(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            // _tableEntity only builds the command text. Rows go into the instances that sender
            // returns.
            PingBiao_TB_TechFile _tableEntity = new PingBiao_TB_TechFile();
            // The first lambda returns a new, empty entity on each call. The second calls the
            // function it receives and fills the result.
            return new DBTableHelper<PingBiao_TB_TechFile>(dbOptBase).QueryTableLstEntity(
                () => { return new PingBiao_TB_TechFile(); },
                (sender, dataReader) =>
                {
                    return (PingBiao_TB_TechFile)sender().FillEntity(dataReader);
                }, _tableEntity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }
        #endregion
    }
}
