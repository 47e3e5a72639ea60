/*
 * Maps one row of the PingBiao_PFD table onto a BaseDBEntity subclass and back. Every property
 * setter first passes its column name, DbType and new value to Record, and only then stores the
 * value in its backing field. FillEntity instead writes the backing fields directly from an open
 * IDataReader. The four instance overrides hand the entity to DBTableHelper<PingBiao_PFD> for
 * select, insert, update and delete. The static QueryOne and QueryList build their command through
 * InitEntitySqlCmd from the caller's where text and parameters. GetTableFields, the properties and
 * FillEntity all name the same columns, except RowGuid, which is held in the base class.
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
    /// PingBiao_PFD
    /// <para>评分标准表</para>
    /// </summary>
    public partial class PingBiao_PFD : BaseDBEntity
    {
        #region 成员变量声明

        /// <summary>
        /// Backing fields for the column properties. FillEntity assigns them directly, so loading a
        /// row never goes through Record, while a later property assignment does.
        /// </summary>
        private string _pFDGuid;
        /// <summary>
        /// Holds the 0 to 4 code described on PFDType. No range check is made when it is set or
        /// when it is read, so any integer in the column is kept as is.
        /// </summary>
        private int _pFDType;
        private string _biaoDuanGuid;
        private string _xH;
        private string _pFDName;
        /// <summary>
        /// IsZJF, AutoCalc and IsMustPass are int flags rather than bool. Only 0 and 1 are
        /// described, but whatever integer the column holds is stored unchanged.
        /// </summary>
        private int _isZJF;
        private int _autoCalc;
        /// <summary>
        /// D1Min and D1Max are stored independently. Nothing in this class checks that D1Min does
        /// not exceed D1Max.
        /// </summary>
        private decimal _d1Min;
        private decimal _d1Max;
        /// <summary>
        /// Each formula is paired with a parameter string. Both are held as opaque text: nothing in
        /// this class parses or evaluates them.
        /// </summary>
        private string _bidFormula;
        private string _bidFormulaParams;
        private string _formulaKouFen;
        private string _formulaKouFenParams;
        private string _zongHeUnitPriceFormula;
        private string _zongHeUnitPrice_Params;
        private int _isMustPass;
        private string _pFDReMark;
        /// <summary>
        /// EconomicPWS is held as text, while PWS below is an int column; the two are recorded with
        /// different DbTypes.
        /// </summary>
        private string _economicPWS;
        private int _pWS;
        private string _pingFenMethod;
        private string _pFDMapUrl;
        private string _pFDDangCi;

        #endregion

        #region 构造函数
        public PingBiao_PFD()
        {
            // Every new instance gets this table name, including the short-lived ones built inside
            // QueryOne and QueryList.
            m_sTableName = "PingBiao_PFD";
        }
        #endregion

        #region 外部属性

	    /// <summary> 
	    /// 评分项Guid
        /// <para></para>
	    /// </summary>
	    public string PFDGuid    
        {
            get { return _pFDGuid; }
            // Record receives the column name spelled exactly as it appears in GetTableFields.
            // Renaming a column means changing this literal, the FillEntity lookup and the field
            // list together.
            set { Record("PFDGuid", DbType.String, value);_pFDGuid = value; }
	    }

	    /// <summary> 
	    /// 评分类型：0：技术分易扣分审查表；1：技术分难扣分审查表；2：商务分易扣分审查表；3：商务分难扣分审查表；4：评分汇总表
        /// <para></para>
	    /// </summary>
	    public int PFDType    
        {
            get { return _pFDType; }
            set { Record("PFDType", DbType.Int32, value);_pFDType = value; }
	    }

	    /// <summary> 
	    /// 评分类型对应的评标段Guid
        /// <para></para>
	    /// </summary>
	    public string BiaoDuanGuid    
        {
            get { return _biaoDuanGuid; }
            set { Record("BiaoDuanGuid", DbType.String, value);_biaoDuanGuid = value; }
	    }

	    /// <summary> 
	    /// 序号
        /// <para></para>
	    /// </summary>
	    public string XH    
        {
            get { return _xH; }
            set { Record("XH", DbType.String, value);_xH = value; }
	    }

	    /// <summary> 
	    /// 评分项名称
        /// <para></para>
	    /// </summary>
	    public string PFDName    
        {
            get { return _pFDName; }
            set { Record("PFDName", DbType.String, value);_pFDName = value; }
	    }

	    /// <summary> 
	    /// 是否是折减分  0：否  1：是
        /// <para></para>
	    /// </summary>
	    public int IsZJF    
        {
            get { return _isZJF; }
            set { Record("IsZJF", DbType.Int32, value);_isZJF = value; }
	    }

	    /// <summary> 
	    /// 是否启用表达式自动计算分值         0：不启用         1：启用
        /// <para></para>
	    /// </summary>
	    public int AutoCalc    
        {
            get { return _autoCalc; }
            set { Record("AutoCalc", DbType.Int32, value);_autoCalc = value; }
	    }

	    /// <summary> 
	    /// 评分因素取值参数1最小值
        /// <para></para>
	    /// </summary>
	    public decimal D1Min    
        {
            get { return _d1Min; }
            set { Record("D1Min", DbType.Decimal, value);_d1Min = value; }
	    }

	    /// <summary> 
	    /// 评分因素取值参数1最大值
        /// <para></para>
	    /// </summary>
	    public decimal D1Max    
        {
            get { return _d1Max; }
            set { Record("D1Max", DbType.Decimal, value);_d1Max = value; }
	    }

	    /// <summary> 
	    /// 价格部分-投标人报价计算公式
        /// <para></para>
	    /// </summary>
	    public string BidFormula    
        {
            get { return _bidFormula; }
            set { Record("BidFormula", DbType.String, value);_bidFormula = value; }
	    }

	    /// <summary> 
	    /// 价格部分-投标人报价计算参数
        /// <para></para>
	    /// </summary>
	    public string BidFormulaParams    
        {
            get { return _bidFormulaParams; }
            set { Record("BidFormulaParams", DbType.String, value);_bidFormulaParams = value; }
	    }

	    /// <summary> 
	    /// 扣分公式
        /// <para></para>
	    /// </summary>
	    public string FormulaKouFen    
        {
            get { return _formulaKouFen; }
            set { Record("FormulaKouFen", DbType.String, value);_formulaKouFen = value; }
	    }

	    /// <summary> 
	    /// 扣分参数
        /// <para></para>
	    /// </summary>
	    public string FormulaKouFenParams    
        {
            get { return _formulaKouFenParams; }
            set { Record("FormulaKouFenParams", DbType.String, value);_formulaKouFenParams = value; }
	    }

	    /// <summary> 
	    /// 综合评分单价公式（默认控制表达式参数）
        /// <para></para>
	    /// </summary>
	    public string ZongHeUnitPriceFormula    
        {
            get { return _zongHeUnitPriceFormula; }
            set { Record("ZongHeUnitPriceFormula", DbType.String, value);_zongHeUnitPriceFormula = value; }
	    }

	    /// <summary> 
	    /// 综合评分单价公式参数
        /// <para></para>
	    /// </summary>
	    public string ZongHeUnitPrice_Params    
        {
            get { return _zongHeUnitPrice_Params; }
            set { Record("ZongHeUnitPrice_Params", DbType.String, value);_zongHeUnitPrice_Params = value; }
	    }

	    /// <summary> 
	    /// 是否必须通过审查表   0：否 1：是
        /// <para></para>
	    /// </summary>
	    public int IsMustPass    
        {
            get { return _isMustPass; }
            set { Record("IsMustPass", DbType.Int32, value);_isMustPass = value; }
	    }

	    /// <summary> 
	    /// 备注
        /// <para></para>
	    /// </summary>
	    public string PFDReMark    
        {
            get { return _pFDReMark; }
            set { Record("PFDReMark", DbType.String, value);_pFDReMark = value; }
	    }

	    /// <summary> 
	    /// 经济标自定义权重
        /// <para></para>
	    /// </summary>
	    public string EconomicPWS    
        {
            get { return _economicPWS; }
            set { Record("EconomicPWS", DbType.String, value);_economicPWS = value; }
	    }

	    /// <summary> 
	    /// 自定义权重
        /// <para></para>
	    /// </summary>
	    public int PWS    
        {
            get { return _pWS; }
            set { Record("PWS", DbType.Int32, value);_pWS = value; }
	    }

	    /// <summary> 
	    /// 评分方法
        /// <para></para>
	    /// </summary>
	    public string PingFenMethod    
        {
            get { return _pingFenMethod; }
            set { Record("PingFenMethod", DbType.String, value);_pingFenMethod = value; }
	    }

	    /// <summary> 
	    /// 评分项图片URL
        /// <para></para>
	    /// </summary>
	    public string PFDMapUrl    
        {
            get { return _pFDMapUrl; }
            set { Record("PFDMapUrl", DbType.String, value);_pFDMapUrl = value; }
	    }

	    /// <summary> 
	    /// 评分项图片下标
        /// <para></para>
	    /// </summary>
	    public string PFDDangCi    
        {
            get { return _pFDDangCi; }
            set { Record("PFDDangCi", DbType.String, value);_pFDDangCi = value; }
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
            // RowGuid is read without a null test and stored in the inherited _rowGuid. A database
            // NULL here becomes an empty string through DBNull.ToString.
            this._rowGuid = dataReader["RowGuid"].ToString();
            // An IDataReader indexer returns DBNull.Value rather than null for a database NULL, so
            // this test passes for NULL values too. String columns then receive the empty string
            // that DBNull.ToString yields.
            if (dataReader["PFDGuid"] != null)
            {
                  this._pFDGuid = dataReader["PFDGuid"].ToString();
            }
            if (dataReader["PFDType"] != null)
            {
                  // Numeric columns go through GetDataReaderValue with the fallback text "0" and
                  // are then parsed. Int32.Parse throws FormatException if the returned text is
                  // not a whole number: "3" gives 3, but "3.0" throws.
                  this._pFDType = Int32.Parse(Alvorio.ZTBIntelligentEvaluation.Common.CommonFunctions.GetDataReaderValue(dataReader,"PFDType","0"));
            }
            if (dataReader["BiaoDuanGuid"] != null)
            {
                  this._biaoDuanGuid = dataReader["BiaoDuanGuid"].ToString();
            }
            if (dataReader["XH"] != null)
            {
                  this._xH = dataReader["XH"].ToString();
            }
            if (dataReader["PFDName"] != null)
            {
                  this._pFDName = dataReader["PFDName"].ToString();
            }
            if (dataReader["IsZJF"] != null)
            {
                  this._isZJF = Int32.Parse(Alvorio.ZTBIntelligentEvaluation.Common.CommonFunctions.GetDataReaderValue(dataReader,"IsZJF","0"));
            }
            if (dataReader["AutoCalc"] != null)
            {
                  this._autoCalc = Int32.Parse(Alvorio.ZTBIntelligentEvaluation.Common.CommonFunctions.GetDataReaderValue(dataReader,"AutoCalc","0"));
            }
            if (dataReader["D1Min"] != null)
            {
                  // decimal.Parse uses the current culture, so the text returned for D1Min must
                  // use that culture's decimal separator. For example, "12.5" parses to 12.5 under
                  // a culture whose separator is a dot.
                  this._d1Min = decimal.Parse(Alvorio.ZTBIntelligentEvaluation.Common.CommonFunctions.GetDataReaderValue(dataReader,"D1Min","0"));
            }
            if (dataReader["D1Max"] != null)
            {
                  this._d1Max = decimal.Parse(Alvorio.ZTBIntelligentEvaluation.Common.CommonFunctions.GetDataReaderValue(dataReader,"D1Max","0"));
            }
            if (dataReader["BidFormula"] != null)
            {
                  this._bidFormula = dataReader["BidFormula"].ToString();
            }
            if (dataReader["BidFormulaParams"] != null)
            {
                  this._bidFormulaParams = dataReader["BidFormulaParams"].ToString();
            }
            if (dataReader["FormulaKouFen"] != null)
            {
                  this._formulaKouFen = dataReader["FormulaKouFen"].ToString();
            }
            if (dataReader["FormulaKouFenParams"] != null)
            {
                  this._formulaKouFenParams = dataReader["FormulaKouFenParams"].ToString();
            }
            if (dataReader["ZongHeUnitPriceFormula"] != null)
            {
                  this._zongHeUnitPriceFormula = dataReader["ZongHeUnitPriceFormula"].ToString();
            }
            if (dataReader["ZongHeUnitPrice_Params"] != null)
            {
                  this._zongHeUnitPrice_Params = dataReader["ZongHeUnitPrice_Params"].ToString();
            }
            if (dataReader["IsMustPass"] != null)
            {
                  this._isMustPass = Int32.Parse(Alvorio.ZTBIntelligentEvaluation.Common.CommonFunctions.GetDataReaderValue(dataReader,"IsMustPass","0"));
            }
            if (dataReader["PFDReMark"] != null)
            {
                  this._pFDReMark = dataReader["PFDReMark"].ToString();
            }
            if (dataReader["EconomicPWS"] != null)
            {
                  this._economicPWS = dataReader["EconomicPWS"].ToString();
            }
            if (dataReader["PWS"] != null)
            {
                  this._pWS = Int32.Parse(Alvorio.ZTBIntelligentEvaluation.Common.CommonFunctions.GetDataReaderValue(dataReader,"PWS","0"));
            }
            if (dataReader["PingFenMethod"] != null)
            {
                  this._pingFenMethod = dataReader["PingFenMethod"].ToString();
            }
            if (dataReader["PFDMapUrl"] != null)
            {
                  this._pFDMapUrl = dataReader["PFDMapUrl"].ToString();
            }
            if (dataReader["PFDDangCi"] != null)
            {
                  this._pFDDangCi = dataReader["PFDDangCi"].ToString();
            }
            
            // Set only after every column has been read. If any Parse above throws, this flag
            // keeps its previous value, while fields assigned before the failure already hold the
            // new row's data.
            this._IsInit = true;
            return this;
        }
        /// <summary>
        /// 得到表的字段名和字段说明
        /// </summary>
        /// <returns></returns>
        protected override string GetTableFields()
        {
            // RowGuid comes first and has no property of its own. Every column FillEntity reads
            // appears in this list, so adding a column means adding a field, a property, a
            // FillEntity block and an entry here.
            return "RowGuid,PFDGuid,PFDType,BiaoDuanGuid,XH,PFDName,IsZJF,AutoCalc,D1Min,D1Max,BidFormula,BidFormulaParams,FormulaKouFen,FormulaKouFenParams,ZongHeUnitPriceFormula,ZongHeUnitPrice_Params,IsMustPass,PFDReMark,EconomicPWS,PWS,PingFenMethod,PFDMapUrl,PFDDangCi";
        }
        /// <summary>
        /// Loads this entity by its own RowGuid. The "RowGuid" entry must already be in
        /// dicDataCmdParameter before this is called, or the lookup fails. The statement is built by
        /// InitEntitySqlCmd from that entry.
        /// </summary>
        public override void Select(DBOperateBase dbOptBase)
        {
            // The entity returned by QueryTableEntity is discarded. The real effect is the
            // FillEntity call inside the lambda, which fills this instance in place.
            new DBTableHelper<PingBiao_PFD>(dbOptBase).QueryTableEntity(
            dataReader =>
            {
                return (PingBiao_PFD)this.FillEntity(dataReader);
            }, InitEntitySqlCmd("", dicDataCmdParameter["RowGuid"]), dicDataCmdParameter["RowGuid"]);
        }
        /// <summary>
        /// Insert, Update and Delete each pass the whole instance plus a DBCmdType to
        /// ExecuteDBCommand, rather than a list of columns.
        /// </summary>
        public override void Insert(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_PFD>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Insert);
        }
        public override void Update(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_PFD>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Update);
        }
        public override void Delete(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_PFD>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Delete);
        }

        //static
        public static PingBiao_PFD QueryOne(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            // A single instance is created up front, and every call of the lambda fills that same
            // object.
            PingBiao_PFD entity = new PingBiao_PFD();
            // The same parameter array is used both to build the command text and to execute it,
            // so placeholders written in sSqlWhere are matched by the parameters supplied here.
            return new DBTableHelper<PingBiao_PFD>(dbOptBase).QueryTableEntity(
            dataReader =>
            {
                return (PingBiao_PFD)entity.FillEntity(dataReader);
            }, entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }
        public static List<PingBiao_PFD> QueryList(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            // _tableEntity is used only to call InitEntitySqlCmd. Rows are filled into instances
            // obtained through sender, not into this one.
            PingBiao_PFD _tableEntity = new PingBiao_PFD();
            // The first lambda returns a new, empty entity each time it is called. The second
            // calls the function it receives as sender and fills the instance that function
            // returns.
            return new DBTableHelper<PingBiao_PFD>(dbOptBase).QueryTableLstEntity(
                () => { return new PingBiao_PFD(); },
                (sender, dataReader) =>
                {
                    return (PingBiao_PFD)sender().FillEntity(dataReader);
                }, _tableEntity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }
        #endregion
    }
}
