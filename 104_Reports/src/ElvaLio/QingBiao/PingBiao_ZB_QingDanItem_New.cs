/*
 * Holds one row of ZBDBA.T_ProjectQingDan as a serializable object and loads such rows through the
 * Enterprise Library Database held by the QingBiaoBase given to the constructor. Both GetItems
 * overloads pick their SQL text from the provider factory, because parameter markers differ: @ for
 * SQL Server, : for both Oracle factories, ? otherwise. Each binds its parameters and copies every
 * non-NULL column into a new instance that shares the same QingBiaoBase. The first overload groups
 * a whole BiaoDuanGuid by DANWEIGCNO and then by QingDanNO. The second returns one DANWEIGCNO as a
 * flat map keyed by QingDanNO.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.PingBiao.QingBiao;

namespace ElvaLio.QingBiao
{
	[Serializable]
	public class PingBiao_ZB_QingDanItem_New
	{
        /// <summary>
        /// Neither loader sets this, Row_ID, YearFlag, RowGuid, OperateUserName or OperateDate, so
        /// on loaded items they keep their defaults (null, 0, DateTime.MinValue).
        /// </summary>
        private string _BelongXiaQuCode;

        public string BelongXiaQuCode
        {
            get { return _BelongXiaQuCode; }
            set { _BelongXiaQuCode = value; }
        }

        private string _OperateUserName;

        public string OperateUserName
        {
            get { return _OperateUserName; }
            set { _OperateUserName = value; }
        }

        private DateTime _OperateDate;

        public DateTime OperateDate
        {
            get { return _OperateDate; }
            set { _OperateDate = value; }
        }

        private Int32 _Row_ID;

        public Int32 Row_ID
        {
            get { return _Row_ID; }
            set { _Row_ID = value; }
        }

        private string _YearFlag;

        public string YearFlag
        {
            get { return _YearFlag; }
            set { _YearFlag = value; }
        }
                
        private string _RowGuid;

        public string RowGuid
        {
            get { return _RowGuid; }
            set { _RowGuid = value; }
        }
        
        private string _BiaoDuanGuid;
        public string BiaoDuanGuid
        {
            get { return _BiaoDuanGuid; }
            set { _BiaoDuanGuid = value; }
        }

        private string _QingDanNO;
        public string QingDanNO
        {
            get { return _QingDanNO; }
            set { _QingDanNO = value; }
        }

        private string _QingDanName;
        public string QingDanName
        {
            get { return _QingDanName; }
            set { _QingDanName = value; }
        }
		
		private string _XiangMuTZ;
        public string XiangMuTZ
        {
            get { return _XiangMuTZ; }
            set { _XiangMuTZ = value; }
        }

        private string _ProjectContent;
        public string ProjectContent
        {
            get { return _ProjectContent; }
            set { _ProjectContent = value; }
        }

        private string _Unit;
        public string Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }

        /// <summary>
        /// Loaders assign this, ZongheUnitPrice and ZongheTotalPrice only when the column passes
        /// ComFunction.IsDBNullOrEmpty, otherwise the decimal stays 0.
        /// </summary>
        private decimal _Quantity;
        public decimal Quantity
        {
            get { return _Quantity; }
            set { _Quantity = value; }
        }
        
        private decimal _ZongheUnitPrice;
        public decimal ZongheUnitPrice
        {
            get { return _ZongheUnitPrice; }
            set { _ZongheUnitPrice = value; }
        }
		
		private decimal _ZongheTotalPrice;
        public decimal ZongheTotalPrice
        {
            get { return _ZongheTotalPrice; }
            set { _ZongheTotalPrice = value; }
        }
		
		private string _Remark;
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }
		
		private string _QingDanType;
        public string QingDanType
        {
            get { return _QingDanType; }
            set { _QingDanType = value; }
        }
		private string _DANWEIGCNO;
        public string DANWEIGCNO
        {
            get { return _DANWEIGCNO; }
            set { _DANWEIGCNO = value; }
        }
		private string _DanWeiGCName;
        public string DanWeiGCName
        {
            get { return _DanWeiGCName; }
            set { _DanWeiGCName = value; }
        }
		
		/// <summary>
		/// Only the grouped GetItems overload fills this, from column Zgj; items from the
		/// DANWEIGCNO overload keep null here.
		/// </summary>
		private string _ProvisionalSum;
        public string ProvisionalSum
        {
            get { return _ProvisionalSum; }
            set { _ProvisionalSum = value; }
        }

        /// <summary>
        /// The given QingBiaoBase supplies the Database for both loaders, so a null here only fails
        /// later, when GetItems reads this.qbBase.Db.
        /// </summary>
        public PingBiao_ZB_QingDanItem_New(QingBiaoBase qbBase)
        {
            this.qbBase = qbBase;
        }
        /// <summary>
        /// Returns outer key DANWEIGCNO, inner key QingDanNO; e.g. rows (A,1), (A,2), (B,1) give
        /// {A:{1,2}, B:{1}}, and a later (A,1) row is dropped by the catch below.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_ZB_QingDanItem_New>> GetItems(string BiaoDuanGuid)
        {
            Dictionary<string, Dictionary<string, PingBiao_ZB_QingDanItem_New>> dicOut =
                new Dictionary<string, Dictionary<string, PingBiao_ZB_QingDanItem_New>>();
            Database db = this.qbBase.Db;
            string strSql = "";
            // The factory's string form is matched against full type names; any unmatched provider
            // falls to the ? marker form.
            if (db.DbProviderFactory.ToString()
                == "Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlClientDbProviderFactory") { strSql = "SELECT * FROM ZBDBA.T_ProjectQingDan a WHERE a.BiaoDuanGuid=@BiaoDuanGuid"; } // sql SqlClientDbProviderFactory
            else if (db.DbProviderFactory.ToString()
                == "Microsoft.Practices.EnterpriseLibrary.Data.Oracle.OracleDataProviderFactory")
            { strSql = "SELECT * FROM ZBDBA.T_ProjectQingDan a WHERE a.BiaoDuanGuid=:BiaoDuanGuid"; } // oracle  OracleDataProviderFactory
            else if (db.DbProviderFactory.ToString()
                == "Microsoft.Practices.EnterpriseLibrary.Data.Odp.OdpNetDatabaseProviderFactory")
            { strSql = "SELECT * FROM ZBDBA.T_ProjectQingDan a WHERE a.BiaoDuanGuid=:BiaoDuanGuid"; } // oracle  OdpNetDatabaseProviderFactory
            //(MySqlDataProviderFactory)
            else { strSql = "SELECT * FROM ZBDBA.T_ProjectQingDan a WHERE a.BiaoDuanGuid=?BiaoDuanGuid"; }
            DbCommand cmd = db.GetSqlStringCommand(strSql);
            // An ADO.NET timeout of 0 makes the command wait with no time limit.
            cmd.CommandTimeout = 0;
            db.AddInParameter(cmd, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            // Rows are streamed while the reader is open, so each row is fully copied before Read
            // advances.
            using (IDataReader objDR = db.ExecuteReader(cmd))
            {
                while (objDR.Read())
                {
                    
                    // Read as a plain string for the grouping key: DBNull.ToString() yields an
                    // empty string, so rows without DANWEIGCNO share one group while their item's
                    // DANWEIGCNO property stays null.
                    string DANWEIGCNO_temp = objDR["DANWEIGCNO"].ToString();
                    Dictionary<string, PingBiao_ZB_QingDanItem_New> temp_dic = null;
                    // Creates the inner map on first sight of a DANWEIGCNO and registers it in
                    // dicOut at once, so later rows of that group add into the same instance.
                    if (dicOut.ContainsKey(DANWEIGCNO_temp))
                    { temp_dic = dicOut[DANWEIGCNO_temp]; }
                    else
                    {
                        temp_dic = new Dictionary<string, PingBiao_ZB_QingDanItem_New>();
                        dicOut.Add(DANWEIGCNO_temp, temp_dic);
                    }

                    // Each item gets the same QingBiaoBase, so a returned item can run either
                    // query itself.
                    PingBiao_ZB_QingDanItem_New pbSuoQDItems = new PingBiao_ZB_QingDanItem_New(this.qbBase);
                    #region 给清单项目赋值
                    // Taken from the argument rather than the column, so every item matches the
                    // requested BiaoDuanGuid exactly as passed.
                    pbSuoQDItems.BiaoDuanGuid = BiaoDuanGuid;

                    if (!Convert.IsDBNull(objDR["QingDanNO"]))
                    { pbSuoQDItems.QingDanNO = Convert.ToString(objDR["QingDanNO"]); }
                    if (!Convert.IsDBNull(objDR["QingDanName"]))
                    { pbSuoQDItems.QingDanName = Convert.ToString(objDR["QingDanName"]); }
                    if (!Convert.IsDBNull(objDR["XiangMuTZ"]))
                    { pbSuoQDItems.XiangMuTZ = Convert.ToString(objDR["XiangMuTZ"]); }
                    if (!Convert.IsDBNull(objDR["Gcnr"]))
                    { pbSuoQDItems.ProjectContent = Convert.ToString(objDR["Gcnr"]); }
                    if (!Convert.IsDBNull(objDR["Unit"]))
                    { pbSuoQDItems.Unit = Convert.ToString(objDR["Unit"]); }
                    if (!ComFunction.IsDBNullOrEmpty(objDR["Quantity"]))
                    { pbSuoQDItems.Quantity = ComFunction.ToDecimalNew(objDR["Quantity"], decimal.Zero); }
                    if (!ComFunction.IsDBNullOrEmpty(objDR["ZongheUnitPrice"]))
                    { pbSuoQDItems.ZongheUnitPrice = ComFunction.ToDecimalNew(objDR["ZongheUnitPrice"], decimal.Zero); }
                    if (!ComFunction.IsDBNullOrEmpty(objDR["ZongheTotalPrice"]))
                    { pbSuoQDItems.ZongheTotalPrice = ComFunction.ToDecimalNew(objDR["ZongheTotalPrice"], decimal.Zero); }
                    if (!Convert.IsDBNull(objDR["Remark"]))
                    { pbSuoQDItems.Remark = Convert.ToString(objDR["Remark"]); }
                    if (!Convert.IsDBNull(objDR["QingDanType"]))
                    { pbSuoQDItems.QingDanType = Convert.ToString(objDR["QingDanType"]); }
                    // The property repeats the group key but keeps NULL as null instead of the
                    // empty string used for grouping.
                    if (!Convert.IsDBNull(objDR["DANWEIGCNO"]))
                    { pbSuoQDItems.DANWEIGCNO = Convert.ToString(objDR["DANWEIGCNO"]); }
                    if (!Convert.IsDBNull(objDR["DANWEIGCNAME"]))
                    { pbSuoQDItems.DanWeiGCName = Convert.ToString(objDR["DANWEIGCNAME"]); }
                    if (!Convert.IsDBNull(objDR["Zgj"]))
                    { pbSuoQDItems.ProvisionalSum = Convert.ToString(objDR["Zgj"]); }

                    #endregion
                    // Dictionary.Add throws on a duplicate QingDanNO or a null one (NULL column),
                    // and the empty catch discards that row, so the first row read for each number
                    // wins.
                    try
                    { temp_dic.Add(pbSuoQDItems.QingDanNO, pbSuoQDItems); }
                    catch 
                    { }
                }
            }
            // Disposal happens after the reader's using block has closed the reader.
            cmd.Dispose(); cmd = null;
            return dicOut;
        }
        
        /// <summary>
        /// Set only by the constructor and read by both GetItems overloads for the Database.
        /// </summary>
        private QingBiaoBase qbBase;

        /// <summary>
        /// Same table as the grouped overload but filtered by DANWEIGCNO too, returning one flat
        /// map keyed by QingDanNO.
        /// </summary>
        public Dictionary<string, PingBiao_ZB_QingDanItem_New> GetItems(string BiaoDuanGuid, string DANWEIGCNO)
        {
            Dictionary<string, PingBiao_ZB_QingDanItem_New> dicOut = new Dictionary<string, PingBiao_ZB_QingDanItem_New>();
            Database db = this.qbBase.Db;
            string strSql = "";
            // Both parameters use the same marker per provider, so the chosen branch must match
            // the names bound below.
            if (db.DbProviderFactory.ToString()
                == "Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlClientDbProviderFactory")
            {
                strSql = "SELECT * FROM ZBDBA.T_ProjectQingDan a "
                        + " WHERE a.BiaoDuanGuid=@BiaoDuanGuid AND a.DANWEIGCNO=@DANWEIGCNO ";
            } // sql SqlClientDbProviderFactory
            else if (db.DbProviderFactory.ToString()
                == "Microsoft.Practices.EnterpriseLibrary.Data.Oracle.OracleDataProviderFactory")
            {
                strSql = "SELECT * FROM ZBDBA.T_ProjectQingDan a "
                        + " WHERE a.BiaoDuanGuid=:BiaoDuanGuid AND a.DANWEIGCNO=:DANWEIGCNO ";
            } // oracle  OracleDataProviderFactory
            else if (db.DbProviderFactory.ToString()
                == "Microsoft.Practices.EnterpriseLibrary.Data.Odp.OdpNetDatabaseProviderFactory")
            {
                strSql = "SELECT * FROM ZBDBA.T_ProjectQingDan a "
                        + " WHERE a.BiaoDuanGuid=:BiaoDuanGuid AND a.DANWEIGCNO=:DANWEIGCNO ";
            } // oracle  OdpNetDatabaseProviderFactory
            //(MySqlDataProviderFactory)
            else
            {
                strSql = "SELECT * FROM ZBDBA.T_ProjectQingDan a "
                        + " WHERE a.BiaoDuanGuid=?BiaoDuanGuid AND a.DANWEIGCNO=?DANWEIGCNO ";
            }
            DbCommand cmd = db.GetSqlStringCommand(strSql);
            cmd.CommandTimeout = 0;
            db.AddInParameter(cmd, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            db.AddInParameter(cmd, "DANWEIGCNO", DbType.String, DANWEIGCNO);
            // ExecuteDataView loads the whole result into a DataTable before the loop, unlike the
            // streamed reader in the first overload.
            foreach (DataRow objDR in db.ExecuteDataView(cmd).Table.Rows)
            {
                PingBiao_ZB_QingDanItem_New pbSuoQDItems = new PingBiao_ZB_QingDanItem_New(this.qbBase);
                #region 给清单项目赋值
                // Here BiaoDuanGuid comes from the column, not the argument, and stays null if the
                // column is NULL.
                if (!Convert.IsDBNull(objDR["BiaoDuanGuid"]))
                { pbSuoQDItems.BiaoDuanGuid = Convert.ToString(objDR["BiaoDuanGuid"]); }

                if (!Convert.IsDBNull(objDR["QingDanNO"]))
                { pbSuoQDItems.QingDanNO = Convert.ToString(objDR["QingDanNO"]); }
                if (!Convert.IsDBNull(objDR["QingDanName"]))
                { pbSuoQDItems.QingDanName = Convert.ToString(objDR["QingDanName"]); }
                if (!Convert.IsDBNull(objDR["XiangMuTZ"]))
                { pbSuoQDItems.XiangMuTZ = Convert.ToString(objDR["XiangMuTZ"]); }
                if (!Convert.IsDBNull(objDR["Gcnr"]))
                { pbSuoQDItems.ProjectContent = Convert.ToString(objDR["Gcnr"]); }
                if (!Convert.IsDBNull(objDR["Unit"]))
                { pbSuoQDItems.Unit = Convert.ToString(objDR["Unit"]); }
                if (!ComFunction.IsDBNullOrEmpty(objDR["Quantity"]))
                { pbSuoQDItems.Quantity = ComFunction.ToDecimalNew(objDR["Quantity"], decimal.Zero); }
                if (!ComFunction.IsDBNullOrEmpty(objDR["ZongheUnitPrice"]))
                { pbSuoQDItems.ZongheUnitPrice = ComFunction.ToDecimalNew(objDR["ZongheUnitPrice"], decimal.Zero); }
                if (!ComFunction.IsDBNullOrEmpty(objDR["ZongheTotalPrice"]))
                { pbSuoQDItems.ZongheTotalPrice = ComFunction.ToDecimalNew(objDR["ZongheTotalPrice"], decimal.Zero); }
                if (!Convert.IsDBNull(objDR["Remark"]))
                { pbSuoQDItems.Remark = Convert.ToString(objDR["Remark"]); }
                if (!Convert.IsDBNull(objDR["QingDanType"]))
                { pbSuoQDItems.QingDanType = Convert.ToString(objDR["QingDanType"]); }
                if (!Convert.IsDBNull(objDR["DANWEIGCNO"]))
                { pbSuoQDItems.DANWEIGCNO = Convert.ToString(objDR["DANWEIGCNO"]); }
                if (!Convert.IsDBNull(objDR["DANWEIGCNAME"]))
                { pbSuoQDItems.DanWeiGCName = Convert.ToString(objDR["DANWEIGCNAME"]); }

                #endregion
                // As in the grouped overload, a duplicate or null QingDanNO makes Add throw, the
                // row is skipped, and the earlier item stays.
                try
                { dicOut.Add(pbSuoQDItems.QingDanNO, pbSuoQDItems); }
                catch 
                { }
            }
            cmd.Dispose(); cmd = null;
            return dicOut;
        }
	}
}
