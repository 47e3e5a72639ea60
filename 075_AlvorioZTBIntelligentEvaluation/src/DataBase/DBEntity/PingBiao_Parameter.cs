/*
 * Maps one row of the PingBiao_Parameter table onto a serializable entity derived from
 * BaseDBEntity. Each property setter passes the column name, its DbType and the new value to the
 * inherited Record method, and only then caches the value in a private field. FillEntity copies a
 * data reader row straight into those fields without going through the setters. GetTableFields
 * lists the same column names in the order FillEntity reads them. Select, Insert, Update, Delete
 * and the static QueryOne and QueryList helpers all delegate the database work to a new
 * DBTableHelper wrapping the caller's DBOperateBase.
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
    /// PingBiao_Parameter,表实体类
    /// </summary>
    [Serializable]
    public class PingBiao_Parameter:BaseDBEntity
    {
        #region Model

        /// <summary>
        /// Backing fields for the text columns are assigned in FillEntity from the reader value's
        /// ToString, so a NULL column, which the reader returns as DBNull.Value, arrives as an
        /// empty string rather than null.
        /// </summary>
        private string _biaoDuanGuid;

        private string _pingBiaoBF;

        private string _pingBiaoType;

        private string _yuShenIsNeed;

        private string _tech_IsAnBiao;

        private string _tech_PingFenMethod;

        private string _econ_PingFenMethod;

        private string _zongHePFMethod;

        private string _qT_PingFenMethod;

        private string _techPWS;

        private string _economicPWS;

        private string _zhPWS;

        private string _qTPWS;

        /// <summary>
        /// Decimal fields start at 0 on a new instance, the default for decimal. FillEntity fills
        /// them through decimal.Parse, which throws a FormatException if the text it receives is
        /// not a number.
        /// </summary>
        private decimal _tech_PassPoint;

        private decimal _tech_LastPassPoint;

        private string _isDaFenPanDingPass;

        private string _pBJCalcType;

        private string _techDFType;

        private string _economicDFType;

        private string _zhDFType;

        private string _qTDFType;

        /// <summary>
        /// _zgj and _zlje are decimals loaded the same way as the pass points; _tBRCalcJZZType is
        /// the one text field in this block.
        /// </summary>
        private decimal _zgj;
        private decimal _zlje;
        private string _tBRCalcJZZType;
        private decimal _eco_PassPoint;
        private decimal _eco_LastPassPoint;
        private decimal _zh_PassPoint;
        private decimal _zh_LastPassPoint;
        private decimal _qT_PassPoint;
        private decimal _qT_LastPassPoint;
        /// <summary>
        /// Held as int and recorded as DbType.Int32; a stored value that does not fit in Int32
        /// makes Convert.ToInt32 in FillEntity throw an OverflowException.
        /// </summary>
        private int _chuBuPWS;
        /// <summary>
        /// The four weight fields are decimals parsed with the same "0" fallback text given to
        /// GetDataReaderValue; nothing in this class requires them to add up to any total.
        /// </summary>
        private decimal _eco_Heavyweights;
        private decimal _tech_Heavyweights;
        private decimal _zhongHe_Heavyweights;
        private decimal _qiTa_Heavyweights;

        /// <summary>
        /// Sets the inherited table name field; Select, QueryOne and QueryList all call
        /// InitEntitySqlCmd on an instance made by this constructor, so the name is set before that
        /// SQL is built.
        /// </summary>
        public PingBiao_Parameter()
        {
            m_sTableName = "PingBiao_Parameter";
        }

        /// <summary>
        /// BiaoDuanGuid
        /// </summary>
        public string BiaoDuanGuid
        {
            // Record gets the column name, the DbType and the new value before the field changes.
            // The name string must match the same column in GetTableFields and FillEntity, because
            // nothing in the code ties the three together.
            set
            {
                Record("BiaoDuanGuid", DbType.String, value);
                _biaoDuanGuid = value;
            }
            // Returns only the cached field and reads nothing from the database, so the value is
            // what the last setter call or FillEntity left, or null on a fresh instance.
            get
            {
                return _biaoDuanGuid;
            }
        }
        /// <summary>
        /// PingBiaoBF(评标办法)
        /// </summary>
        public string PingBiaoBF
        {
            // The setter does no checking, so a null or empty value is handed to Record and stored
            // exactly as given.
            set
            {
                Record("PingBiaoBF", DbType.String, value);
                _pingBiaoBF = value;
            }
            get
            {
                return _pingBiaoBF;
            }
        }
        /// <summary>
        /// PingBiaoType(评标方法类型)
        /// </summary>
        public string PingBiaoType
        {
            set
            {
                Record("PingBiaoType", DbType.String, value);
                _pingBiaoType = value;
            }
            get
            {
                return _pingBiaoType;
            }
        }
        /// <summary>
        ///YuShenIsNeed(是否需要进入评标阶段初步预审)
        /// </summary>
        public string YuShenIsNeed
        {
            // Kept as text rather than bool, so a yes or no setting stays in whatever string form
            // it was set with.
            set
            {
                Record("YuShenIsNeed", DbType.String, value);
                _yuShenIsNeed = value;
            }
            get
            {
                return _yuShenIsNeed;
            }
        }
        /// <summary>
        ///Tech_IsAnBiao(技术是否采用暗标评审)
        /// </summary>
        public string Tech_IsAnBiao
        {
            // Like YuShenIsNeed, this flag is a string recorded as DbType.String, not a boolean
            // column.
            set
            {
                Record("Tech_IsAnBiao", DbType.String, value);
                _tech_IsAnBiao = value;
            }
            get
            {
                return _tech_IsAnBiao;
            }
        }
        /// <summary>
        ///Tech_PingFenMethod(技术 评分方法) 合理最高 不计算 取小
        /// </summary>
        public string Tech_PingFenMethod
        {
            // The method choice is free text; this class checks it against no list, so any string,
            // including one outside the choices named in the summary, is recorded and stored.
            set
            {
                Record("Tech_PingFenMethod", DbType.String, value);
                _tech_PingFenMethod = value;
            }
            get
            {
                return _tech_PingFenMethod;
            }
        }
        /// <summary>
        ///Econ_PingFenMethod(经济 评分方法) 算术平均值法 算术平均值法缺陷法 1 基准价计算缺陷法（经济）2 偏差率算术平均（经济）3 经评审的投标人最低报价 其他法(不计算) 合理最低(不计算) 
        /// </summary>
        public string Econ_PingFenMethod
        {
            // As with Tech_PingFenMethod, no value checking happens here; choosing between the
            // methods is left to whatever code reads this property.
            set
            {
                Record("Econ_PingFenMethod", DbType.String, value);
                _econ_PingFenMethod = value;
            }
            get
            {
                return _econ_PingFenMethod;
            }
        }
        /// <summary>
        ///ZongHePFMethod(综合 评分方法)
        /// </summary>
        public string ZongHePFMethod
        {
            set
            {
                Record("ZongHePFMethod", DbType.String, value);
                _zongHePFMethod = value;
            }
            get
            {
                return _zongHePFMethod;
            }
        }
        /// <summary>
        ///QT_PingFenMethod(其他 评分方法)
        /// </summary>
        public string QT_PingFenMethod
        {
            set
            {
                Record("QT_PingFenMethod", DbType.String, value);
                _qT_PingFenMethod = value;
            }
            get
            {
                return _qT_PingFenMethod;
            }
        }
        /// <summary>
        ///技术 平均权数设定(TechPWS)
        /// </summary>
        public string TechPWS
        {
            // TechPWS is stored and recorded as DbType.String, unlike the Int32 ChuBuPWS, so a
            // numeric setting is kept in string form.
            set
            {
                Record("TechPWS", DbType.String, value);
                _techPWS = value;
            }
            get
            {
                return _techPWS;
            }
        }
        /// <summary>
        ///经济 平均权数设定(EconomicPWS)
        /// </summary>
        public string EconomicPWS
        {
            set
            {
                Record("EconomicPWS", DbType.String, value);
                _economicPWS = value;
            }
            get
            {
                return _economicPWS;
            }
        }
        /// <summary>
        ///综合 平均权数设定(ZhPWS)
        /// </summary>
        public string ZhPWS
        {
            set
            {
                Record("ZhPWS", DbType.String, value);
                _zhPWS = value;
            }
            get
            {
                return _zhPWS;
            }
        }
        /// <summary>
        ///其他 平均权数设定(QTPWS)
        /// </summary>
        public string QTPWS
        {
            set
            {
                Record("QTPWS", DbType.String, value);
                _qTPWS = value;
            }
            get
            {
                return _qTPWS;
            }
        }
        /// <summary>
        ///技术 及格线(Tech_PassPoint)
        /// </summary>
        public decimal Tech_PassPoint
        {
            // Decimal setters record DbType.Decimal with the value unchanged; nothing here
            // compares Tech_PassPoint with Tech_LastPassPoint or limits either to a range.
            set
            {
                Record("Tech_PassPoint", DbType.Decimal, value);
                _tech_PassPoint = value;
            }
            get
            {
                return _tech_PassPoint;
            }
        }
        /// <summary>
        ///技术 高低线(Tech_LastPassPoint)
        /// </summary>
        public decimal Tech_LastPassPoint
        {
            set
            {
                Record("Tech_LastPassPoint", DbType.Decimal, value);
                _tech_LastPassPoint = value;
            }
            get
            {
                return _tech_LastPassPoint;
            }
        }
        /// <summary>
        ///IsDaFenPanDingPass(高低线范围内)
        /// </summary>
        public string IsDaFenPanDingPass
        {
            // Text again, not a flag type, recorded as DbType.String like the other yes or no
            // settings.
            set
            {
                Record("IsDaFenPanDingPass", DbType.String, value);
                _isDaFenPanDingPass = value;
            }
            get
            {
                return _isDaFenPanDingPass;
            }
        }
        /// <summary>
        ///PBJCalcType(基准价 计算方法)
        /// </summary>
        public string PBJCalcType
        {
            set
            {
                Record("PBJCalcType", DbType.String, value);
                _pBJCalcType = value;
            }
            get
            {
                return _pBJCalcType;
            }
        }
        /// <summary>
        ///技术 单项最高最低分去掉方法(TechDFType)
        /// </summary>
        public string TechDFType
        {
            // Each of the four DFType properties is an independent text column; setting one does
            // not touch the others.
            set
            {
                Record("TechDFType", DbType.String, value);
                _techDFType = value;
            }
            get
            {
                return _techDFType;
            }
        }
        /// <summary>
        ///经济 单项最高最低分去掉方法(EconomicDFType)
        /// </summary>
        public string EconomicDFType
        {
            set
            {
                Record("EconomicDFType", DbType.String, value);
                _economicDFType = value;
            }
            get
            {
                return _economicDFType;
            }
        }
        /// <summary>
        ///综合 单项最高最低分去掉方法(ZhDFType)
        /// </summary>
        public string ZhDFType
        {
            set
            {
                Record("ZhDFType", DbType.String, value);
                _zhDFType = value;
            }
            get
            {
                return _zhDFType;
            }
        }
        /// <summary>
        ///其他 单项最高最低分去掉方法(QTDFType)
        /// </summary>
        public string QTDFType
        {
            set
            {
                Record("QTDFType", DbType.String, value);
                _qTDFType = value;
            }
            get
            {
                return _qTDFType;
            }
        }
        /// <summary>
        ///Zgj(最高限价)
        /// </summary>
        public decimal Zgj
        {
            // A caller that never sets Zgj leaves the field at 0, so 0 cannot be told apart from
            // an unset value on a new instance.
            set
            {
                Record("Zgj", DbType.Decimal, value);
                _zgj = value;
            }
            get
            {
                return _zgj;
            }
        }
        /// <summary>
        ///Zlje(招理金额)
        /// </summary>
        public decimal Zlje
        {
            set
            {
                Record("Zlje", DbType.Decimal, value);
                _zlje = value;
            }
            get
            {
                return _zlje;
            }
        }
        /// <summary>
        /// TBRCalcJZZType (投标人计算价格取值方式)
        /// </summary>
        public string TBRCalcJZZType
        {
            set
            {
                Record("TBRCalcJZZType", DbType.String, value);
                _tBRCalcJZZType = value;
            }
            get
            {
                return _tBRCalcJZZType;
            }
        }
        /// <summary>
        /// Eco_PassPoint (经济——及格线)
        /// </summary>
        public decimal Eco_PassPoint
        {
            // The economic, composite and other pass points use the same Record-then-store order
            // and DbType.Decimal as the technical pair.
            set
            {
                Record("Eco_PassPoint", DbType.Decimal, value);
                _eco_PassPoint = value;
            }
            get
            {
                return _eco_PassPoint;
            }
        }
        /// <summary>
        /// Eco_LastPassPoint (经济——高低线)
        /// </summary>
        public decimal Eco_LastPassPoint
        {
            set
            {
                Record("Eco_LastPassPoint", DbType.Decimal, value);
                _eco_LastPassPoint = value;
            }
            get
            {
                return _eco_LastPassPoint;
            }
        }
        /// <summary>
        /// Zh_PassPoint (综合——及格线)
        /// </summary>
        public decimal Zh_PassPoint
        {
            set
            {
                Record("Zh_PassPoint", DbType.Decimal, value);
                _zh_PassPoint = value;
            }
            get
            {
                return _zh_PassPoint;
            }
        }
        /// <summary>
        /// Zh_LastPassPoint (综合——高低线)
        /// </summary>
        public decimal Zh_LastPassPoint
        {
            set
            {
                Record("Zh_LastPassPoint", DbType.Decimal, value);
                _zh_LastPassPoint = value;
            }
            get
            {
                return _zh_LastPassPoint;
            }
        }
        /// <summary>
        /// QT_PassPoint (其他——及格线)
        /// </summary>
        public decimal QT_PassPoint
        {
            set
            {
                Record("QT_PassPoint", DbType.Decimal, value);
                _qT_PassPoint = value;
            }
            get
            {
                return _qT_PassPoint;
            }
        }
        /// <summary>
        /// QT_LastPassPoint (其他——高低线)
        /// </summary>
        public decimal QT_LastPassPoint
        {
            set
            {
                Record("QT_LastPassPoint", DbType.Decimal, value);
                _qT_LastPassPoint = value;
            }
            get
            {
                return _qT_LastPassPoint;
            }
        }
        /// <summary>
        /// ChuBuPWS
        /// </summary>
        public int ChuBuPWS
        {
            // ChuBuPWS is the only Int32 column. FillEntity reads it with Convert.ToInt32 and a
            // DBNull check instead of the parse-with-default used for the decimal columns.
            set
            {
                Record("ChuBuPWS", DbType.Int32, value);
                _chuBuPWS = value;
            }
            get
            {
                return _chuBuPWS;
            }
        }

        /// <summary>
        /// Eco_Heavyweights(经济——暗标折算 权重)
        /// </summary>
        public decimal Eco_Heavyweights
        {
            // Each weight is recorded on its own, and the setter accepts negative or zero weights
            // without complaint.
            set
            {
                Record("Eco_Heavyweights", DbType.Decimal, value);
                _eco_Heavyweights = value;
            }
            get
            {
                return _eco_Heavyweights;
            }
        }

        /// <summary>
        /// Tech_Heavyweights(技术——暗标折算 权重)
        /// </summary>
        public decimal Tech_Heavyweights
        {
            set
            {
                Record("Tech_Heavyweights", DbType.Decimal, value);
                _tech_Heavyweights = value;
            }
            get
            {
                return _tech_Heavyweights;
            }
        }
        /// <summary>
        /// ZhongHe_Heavyweights(综合——暗标折算 权重)
        /// </summary>
        public decimal ZhongHe_Heavyweights
        {
            set
            {
                Record("ZhongHe_Heavyweights", DbType.Decimal, value);
                _zhongHe_Heavyweights = value;
            }
            get
            {
                return _zhongHe_Heavyweights;
            }
        }
        /// <summary>
        /// QiTa_Heavyweights(其他——暗标折算 权重)
        /// </summary>
        public decimal QiTa_Heavyweights
        {
            set
            {
                Record("QiTa_Heavyweights", DbType.Decimal, value);
                _qiTa_Heavyweights = value;
            }
            get
            {
                return _qiTa_Heavyweights;
            }
        }

        #endregion Model


        #region 实现父类

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public override IBaseDBEntity FillEntity(IDataReader dataReader)
        {
            // RowGuid is read with no null test and written to the inherited _rowGuid field. Like
            // every column below, it bypasses the property setters, so loading a row makes no
            // Record calls.
            _rowGuid = dataReader["RowGuid"].ToString();
            // Each string column passes the null test even when the database value is NULL,
            // because the reader returns DBNull.Value, and DBNull.Value.ToString() gives an empty
            // string.
            if (dataReader["BiaoDuanGuid"] != null) { _biaoDuanGuid = dataReader["BiaoDuanGuid"].ToString(); }
            if (dataReader["PingBiaoBF"] != null) { _pingBiaoBF = dataReader["PingBiaoBF"].ToString(); }
            if (dataReader["PingBiaoType"] != null) { _pingBiaoType = dataReader["PingBiaoType"].ToString(); }
            if (dataReader["YuShenIsNeed"] != null) { _yuShenIsNeed = dataReader["YuShenIsNeed"].ToString(); }
            if (dataReader["Tech_IsAnBiao"] != null) { _tech_IsAnBiao = dataReader["Tech_IsAnBiao"].ToString(); }
            if (dataReader["Tech_PingFenMethod"] != null) { _tech_PingFenMethod = dataReader["Tech_PingFenMethod"].ToString(); }
            if (dataReader["Econ_PingFenMethod"] != null) { _econ_PingFenMethod = dataReader["Econ_PingFenMethod"].ToString(); }
            if (dataReader["ZongHePFMethod"] != null) { _zongHePFMethod = dataReader["ZongHePFMethod"].ToString(); }
            if (dataReader["QT_PingFenMethod"] != null) { _qT_PingFenMethod = dataReader["QT_PingFenMethod"].ToString(); }
            if (dataReader["TechPWS"] != null) { _techPWS = dataReader["TechPWS"].ToString(); }
            if (dataReader["EconomicPWS"] != null) { _economicPWS = dataReader["EconomicPWS"].ToString(); }
            if (dataReader["ZhPWS"] != null) { _zhPWS = dataReader["ZhPWS"].ToString(); }
            if (dataReader["QTPWS"] != null) { _qTPWS = dataReader["QTPWS"].ToString(); }
            // Decimal columns go through CommonFunctions.GetDataReaderValue with "0" as the
            // fallback text and then decimal.Parse under the current culture. If the parse throws,
            // the fields after this line keep their earlier values and _IsInit is not set.
            if (dataReader["Tech_PassPoint"] != null) { _tech_PassPoint = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "Tech_PassPoint", "0")); }
            if (dataReader["Tech_LastPassPoint"] != null) { _tech_LastPassPoint = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "Tech_LastPassPoint", "0")); }
            if (dataReader["IsDaFenPanDingPass"] != null) { _isDaFenPanDingPass = dataReader["IsDaFenPanDingPass"].ToString(); }
            if (dataReader["PBJCalcType"] != null) { _pBJCalcType = dataReader["PBJCalcType"].ToString(); }
            if (dataReader["TechDFType"] != null) { _techDFType = dataReader["TechDFType"].ToString(); }
            if (dataReader["EconomicDFType"] != null) { _economicDFType = dataReader["EconomicDFType"].ToString(); }
            if (dataReader["ZhDFType"] != null) { _zhDFType = dataReader["ZhDFType"].ToString(); }
            if (dataReader["QTDFType"] != null) { _qTDFType = dataReader["QTDFType"].ToString(); }
            // Zgj and Zlje take the same parse path, so bad text in either stops the load at that
            // column.
            if (dataReader["Zgj"] != null) { _zgj = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "Zgj", "0")); }
            if (dataReader["Zlje"] != null) { _zlje = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "Zlje", "0")); }
            // TBRCalcJZZType sits among the decimal columns but is read as text through ToString
            // like the other string fields.
            if (dataReader["TBRCalcJZZType"] != null) { _tBRCalcJZZType = dataReader["TBRCalcJZZType"].ToString(); }
            if (dataReader["Eco_PassPoint"] != null) { _eco_PassPoint = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "Eco_PassPoint", "0")); }
            if (dataReader["Eco_LastPassPoint"] != null) { _eco_LastPassPoint = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "Eco_LastPassPoint", "0")); }
            if (dataReader["Zh_PassPoint"] != null) { _zh_PassPoint = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "Zh_PassPoint", "0")); }
            if (dataReader["Zh_LastPassPoint"] != null) { _zh_LastPassPoint = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "Zh_LastPassPoint", "0")); }
            if (dataReader["QT_PassPoint"] != null) { _qT_PassPoint = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "QT_PassPoint", "0")); }
            if (dataReader["QT_LastPassPoint"] != null) { _qT_LastPassPoint = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "QT_LastPassPoint", "0")); }
            // Convert.ToInt32 accepts any numeric type the provider returns, and a DBNull falls
            // back to 0.
            if (dataReader["ChuBuPWS"] != null) { _chuBuPWS = dataReader["ChuBuPWS"] == DBNull.Value ? 0 : Convert.ToInt32(dataReader["ChuBuPWS"]); }
            // The weight columns are read last among the decimals, after ChuBuPWS, matching their
            // order in GetTableFields.
            if (dataReader["Eco_Heavyweights"] != null) { _eco_Heavyweights = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "Eco_Heavyweights", "0")); }
            if (dataReader["Tech_Heavyweights"] != null) { _tech_Heavyweights = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "Tech_Heavyweights", "0")); }
            if (dataReader["ZhongHe_Heavyweights"] != null) { _zhongHe_Heavyweights = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "ZhongHe_Heavyweights", "0")); }
            if (dataReader["QiTa_Heavyweights"] != null) { _qiTa_Heavyweights = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "QiTa_Heavyweights", "0")); }

            // _IsInit is set only after every column above has been copied without an exception.
            _IsInit = true;

            // Returns this same instance, which lets Select and QueryOne cast the result straight
            // back to PingBiao_Parameter.
            return this;
        }

        /// <summary>
        /// 获取数据表字段
        /// </summary>
        /// <returns></returns>
        protected override string GetTableFields()
        {
            // The list starts with RowGuid and then follows the FillEntity order. A new column
            // needs a field, a property that calls Record, a FillEntity line and an entry in this
            // string.
            return "RowGuid,BiaoDuanGuid,PingBiaoBF,PingBiaoType,YuShenIsNeed,Tech_IsAnBiao,Tech_PingFenMethod,Econ_PingFenMethod,ZongHePFMethod,QT_PingFenMethod,TechPWS,EconomicPWS,ZhPWS,QTPWS,Tech_PassPoint,Tech_LastPassPoint,IsDaFenPanDingPass,PBJCalcType,TechDFType,EconomicDFType,ZhDFType,QTDFType,Zgj,Zlje,TBRCalcJZZType,Eco_PassPoint,Eco_LastPassPoint,Zh_PassPoint,Zh_LastPassPoint,QT_PassPoint,QT_LastPassPoint,ChuBuPWS,Eco_Heavyweights,Tech_Heavyweights,ZhongHe_Heavyweights,QiTa_Heavyweights";
        }


        /// <summary>
        /// Reloads this instance in place by RowGuid. It builds the SQL text with InitEntitySqlCmd and takes the key
        /// from dicDataCmdParameter, so a RowGuid entry must already be present there before Select
        /// is called.
        /// </summary>
        public override void Select(DBOperateBase dbOptBase)
        {
           // The value returned by QueryTableEntity is dropped; what matters is that the callback
           // runs FillEntity on this instance. The RowGuid parameter is given twice: once to
           // InitEntitySqlCmd with an empty where text, and once to the helper that runs the
           // query.
           new DBTableHelper<PingBiao_Parameter>(dbOptBase).QueryTableEntity(
                dataReader => (PingBiao_Parameter)FillEntity(dataReader),
                InitEntitySqlCmd("", dicDataCmdParameter["RowGuid"]),
                dicDataCmdParameter["RowGuid"]);
        }


        /// <summary>
        /// Hands this entity as it stands and DBCmdType.Insert to the helper, which is created
        /// fresh on each call around the caller's DBOperateBase.
        /// </summary>
        public override void Insert(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_Parameter>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Insert);
        }

        /// <summary>
        /// The same call as Insert, differing only in DBCmdType.Update, so the values written are
        /// those last set on this object.
        /// </summary>
        public override void Update(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_Parameter>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Update);
        }

        /// <summary>
        /// Passes DBCmdType.Delete with this entity; which row goes is decided by the helper from
        /// the entity, not by any key chosen here.
        /// </summary>
        public override void Delete(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_Parameter>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Delete);
        }

        #endregion 实现父类


        #region 扩展

        /// <summary>
        /// With the default empty sSqlWhere, no extra condition goes to InitEntitySqlCmd.
        /// p_lstCmdParameter is used both to build the SQL and to run it, so the parameter names in
        /// the where text must match those in the array.
        /// </summary>
        public static PingBiao_Parameter QueryOne(DBOperateBase dbOptBase,string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            // dBMtble builds the SQL and is also the object the callback fills and returns, so
            // every row the callback sees writes into this one instance.
            PingBiao_Parameter dBMtble = new PingBiao_Parameter();
            return new DBTableHelper<PingBiao_Parameter>(dbOptBase).QueryTableEntity(
             dataReader => (PingBiao_Parameter)dBMtble.FillEntity(dataReader),
             dBMtble.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter),
             p_lstCmdParameter);
        }

        /// <summary>
        /// As in QueryOne, the where text and the parameters go both to InitEntitySqlCmd and to the
        /// helper that executes the query.
        /// </summary>
        public static List<PingBiao_Parameter> QueryList(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            // Here dBMtble is used only to build the SQL text and is never filled or returned.
            PingBiao_Parameter dBMtble = new PingBiao_Parameter();
            // The callback calls the function it receives as sender and fills the object that call
            // returns. When the helper passes the factory given here, each row gets its own new
            // PingBiao_Parameter instead of overwriting a shared one.
            return new DBTableHelper<PingBiao_Parameter>(dbOptBase).QueryTableLstEntity(()=>new PingBiao_Parameter(),
                 (sender, dataReader) => (PingBiao_Parameter)sender().FillEntity(dataReader),
                 dBMtble.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter),
                 p_lstCmdParameter);
        }


        #endregion 扩展

    }
}
