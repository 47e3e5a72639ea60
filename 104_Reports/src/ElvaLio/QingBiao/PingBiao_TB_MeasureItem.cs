/*
 * Loads rows of the TB_MeasureItem table through the Enterprise Library Database held by a
 * QingBiaoBase and turns each row into a PingBiao_TB_MeasureItem keyed by its OrderNum. One
 * instance acts as the loader. Its constructor captures the QingBiaoBase, and each GetItems
 * overload runs a parameterized query, copies every non-null column onto a new item that shares
 * the same QingBiaoBase, and adds that item to a dictionary. The three-argument overload returns
 * one flat dictionary for a single unit code, while the two-argument overload groups rows by
 * DanWeiGCNO into nested dictionaries. Both overloads detect repeated OrderNum values, flag both
 * items involved and append the later one to a list that stays on the loader across calls and is
 * exposed by GetRepeatQD.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using Alvorio.PingBiao.QingBiao;

namespace ElvaLio.QingBiao
{
    /// <summary>
    /// The class serves both as the record for one measure item row and as the loader that creates
    /// such records. GetItems never fills the record properties of the instance it is called on;
    /// that instance only uses _qbBase and _repeatQD.
    /// </summary>
    [Serializable]
    public class PingBiao_TB_MeasureItem
    {
        #region 扩展属性
        /// <summary>
        /// Set only inside the duplicate branches of GetItems, which write this field directly on
        /// both the item already stored and the colliding one. A row whose OrderNum is unique keeps
        /// false.
        /// </summary>
        private bool _isduplicate = false;
        /// <summary>
        /// The public setter lets callers reset or force the flag, while GetItems bypasses it and
        /// writes the backing field.
        /// </summary>
        public bool Isduplicate
        {
            get { return _isduplicate; }
            set { _isduplicate = value; }
        }
        #endregion

        /// <summary>
        /// The database source is shared by the loader and by every item it creates, because each
        /// new item is constructed with this same reference. GetItems reads its Db property once
        /// per query.
        /// </summary>
        private Alvorio.PingBiao.QingBiao.QingBiaoBase _qbBase;
        /// <summary>
        /// There is no null check here. A null qbBase only surfaces later, when GetItems
        /// dereferences _qbBase.Db.
        /// </summary>
        public PingBiao_TB_MeasureItem(Alvorio.PingBiao.QingBiao.QingBiaoBase qbBase)
        {
            _qbBase = qbBase;
        }

        #region 属性
        /// <summary>
        /// BelongXiaQuCode, OperateUserName, OperateDate, YearFlag and RowGuid are not assigned by
        /// either GetItems overload. Items loaded here therefore keep null for these strings and
        /// DateTime.MinValue for OperateDate.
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

        /// <summary>
        /// Both queries sort ascending on row_id. When two rows share an OrderNum, the one with the
        /// smaller row_id is read first and is the one kept in the dictionary.
        /// </summary>
        private int _Row_ID;
        public int Row_ID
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

        private string _MeasureItemID;
        public string MeasureItemID
        {
            get { return _MeasureItemID; }
            set { _MeasureItemID = value; }
        }

        /// <summary>
        /// OrderNum is the dictionary key in both GetItems overloads. A null value is keyed as the
        /// empty string, so every row without an OrderNum collides with every other such row in the
        /// same dictionary.
        /// </summary>
        private string _OrderNum;
        public string OrderNum
        {
            get { return _OrderNum; }
            set { _OrderNum = value; }
        }

        private string _MeasureItemType;
        public string MeasureItemType
        {
            get { return _MeasureItemType; }
            set { _MeasureItemType = value; }
        }

        private string _Unit;
        public string Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }

        /// <summary>
        /// This decimal and the others like it stay at 0 when ComFunction.IsDBNullOrEmpty rejects
        /// their column, so a 0 here cannot be told apart from a stored zero.
        /// </summary>
        private decimal _Quantity;
        public decimal Quantity
        {
            get { return _Quantity; }
            set { _Quantity = value; }
        }

        private decimal _ZongHeUnitPrice;
        public decimal ZongHeUnitPrice
        {
            get { return _ZongHeUnitPrice; }
            set { _ZongHeUnitPrice = value; }
        }

        private decimal _LaborUnitPrice;
        public decimal LaborUnitPrice
        {
            get { return _LaborUnitPrice; }
            set { _LaborUnitPrice = value; }
        }

        private decimal _MaterialUnitPrice;
        public decimal MaterialUnitPrice
        {
            get { return _MaterialUnitPrice; }
            set { _MaterialUnitPrice = value; }
        }

        private decimal _MachineUnitPrice;
        public decimal MachineUnitPrice
        {
            get { return _MachineUnitPrice; }
            set { _MachineUnitPrice = value; }
        }

        private decimal _OverheadUnitPrice;
        public decimal OverheadUnitPrice
        {
            get { return _OverheadUnitPrice; }
            set { _OverheadUnitPrice = value; }
        }

        private decimal _Profit;
        public decimal Profit
        {
            get { return _Profit; }
            set { _Profit = value; }
        }

        private decimal _RiskUnitPrice;
        public decimal RiskUnitPrice
        {
            get { return _RiskUnitPrice; }
            set { _RiskUnitPrice = value; }
        }

        private decimal _ZongHeTotalPrice;
        public decimal ZongHeTotalPrice
        {
            get { return _ZongHeTotalPrice; }
            set { _ZongHeTotalPrice = value; }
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

        private string _DanWeiGuid;
        public string DanWeiGuid
        {
            get { return _DanWeiGuid; }
            set { _DanWeiGuid = value; }
        }

        private string _DanWeiName;
        public string DanWeiName
        {
            get { return _DanWeiName; }
            set { _DanWeiName = value; }
        }

        private decimal _QuFeiJS;
        public decimal QuFeiJS
        {
            get { return _QuFeiJS; }
            set { _QuFeiJS = value; }
        }

        private decimal _FeiLv;
        public decimal FeiLv
        {
            get { return _FeiLv; }
            set { _FeiLv = value; }
        }

        private string _Gcnr;
        public string Gcnr
        {
            get { return _Gcnr; }
            set { _Gcnr = value; }
        }

        private decimal _Zcf;
        public decimal Zcf
        {
            get { return _Zcf; }
            set { _Zcf = value; }
        }

        private decimal _Fcf;
        public decimal Fcf
        {
            get { return _Fcf; }
            set { _Fcf = value; }
        }

        private string _Jsgz;
        public string Jsgz
        {
            get { return _Jsgz; }
            set { _Jsgz = value; }
        }

        private string _MeasureItemName;
        public string MeasureItemName
        {
            get { return _MeasureItemName; }
            set { _MeasureItemName = value; }
        }

        private decimal _Zgj;
        public decimal Zgj
        {
            get { return _Zgj; }
            set { _Zgj = value; }
        }

        private decimal _Zgr;
        public decimal Zgr
        {
            get { return _Zgr; }
            set { _Zgr = value; }
        }

        private string _Xmtz;
        public string Xmtz
        {
            get { return _Xmtz; }
            set { _Xmtz = value; }
        }

        private string _ISBiaoDi;
        public string ISBiaoDi
        {
            get { return _ISBiaoDi; }
            set { _ISBiaoDi = value; }
        }

        /// <summary>
        /// The _OK values are loaded from their own columns next to their plain counterparts, and
        /// nothing in this class derives one from the other.
        /// </summary>
        private decimal _ZongHeUnitPrice_OK;
        public decimal ZongHeUnitPrice_OK
        {
            get { return _ZongHeUnitPrice_OK; }
            set { _ZongHeUnitPrice_OK = value; }
        }

        private decimal _ZongHeTotalPrice_OK;
        public decimal ZongHeTotalPrice_OK
        {
            get { return _ZongHeTotalPrice_OK; }
            set { _ZongHeTotalPrice_OK = value; }
        }

        /// <summary>
        /// The two-argument GetItems selects only rows whose ISValidCheckTZ column equals 'Yes', so
        /// items it returns carry that value. The three-argument overload returns rows whatever
        /// this column holds.
        /// </summary>
        private string _ISValidCheckTZ;
        public string ISValidCheckTZ
        {
            get { return _ISValidCheckTZ; }
            set { _ISValidCheckTZ = value; }
        }

        private string _ISMathErrCheckTZ;
        public string ISMathErrCheckTZ
        {
            get { return _ISMathErrCheckTZ; }
            set { _ISMathErrCheckTZ = value; }
        }

        private string _GCType;
        public string GCType
        {
            get { return _GCType; }
            set { _GCType = value; }
        }

        private string _DuoQueX;
        public string DuoQueX
        {
            get { return _DuoQueX; }
            set { _DuoQueX = value; }
        }

        private string _MeasureItemName_OK;
        public string MeasureItemName_OK
        {
            get { return _MeasureItemName_OK; }
            set { _MeasureItemName_OK = value; }
        }

        private string _Zjfs;
        public string Zjfs
        {
            get { return _Zjfs; }
            set { _Zjfs = value; }
        }
        #endregion

        /// <summary>
        /// Collects the second and later items of every OrderNum collision, across all GetItems
        /// calls made on this instance. Nothing in this class clears it, so a loader reused for
        /// several queries reports the duplicates of all of them together.
        /// </summary>
        private Collection<PingBiao_TB_MeasureItem> _repeatQD = new Collection<PingBiao_TB_MeasureItem>();
        /// <summary>
        /// 返回重复的项
        /// </summary>
        public Collection<PingBiao_TB_MeasureItem> GetRepeatQD()
        {
            // Returns the live collection rather than a copy, so changes the caller makes are seen
            // by later GetItems calls that append to it.
            return _repeatQD;
        }


        /// <summary>
        /// 返回单位清单项信息集合
        /// </summary>
        /// <param name="BiaoDuanGuid">标段GUID</param>
        /// <param name="DanWeiGCNO">对应的控价文件单位工程编号</param>
        /// <param name="DanWeiGuid">单位工程GUID</param>
        public Dictionary<string, PingBiao_TB_MeasureItem> GetItems(string BiaoDuanGuid, string DanWeiGCNO, string DanWeiGuid)
        {
            // A fresh dictionary is built per call; only _repeatQD carries over between calls.
            Dictionary<string, PingBiao_TB_MeasureItem> _items = new Dictionary<string, PingBiao_TB_MeasureItem>();
            Database db = _qbBase.Db;
            // The provider factory's type name decides the placeholder style: the Oracle client
            // factory gets ':' placeholders and every other provider gets '@'. The parameters
            // below are added without any prefix in both cases.
            string sql = db.DbProviderFactory.ToString() == "System.Data.OracleClient.OracleClientFactory" ? "select t.* from TB_MeasureItem t where BiaoDuanGuid=:BiaoDuanGuid and DanWeiGCNO=:DanWeiGCNO and DanWeiGuid=:DanWeiGuid order by t.row_id" : "select t.* from TB_MeasureItem t where BiaoDuanGuid=@BiaoDuanGuid and DanWeiGCNO=@DanWeiGCNO and DanWeiGuid=@DanWeiGuid order by t.row_id";
            DbCommand dbc = db.GetSqlStringCommand(sql);
            // A CommandTimeout of 0 lets the query run without a time limit, so a large result
            // cannot time out here.
            dbc.CommandTimeout = 0;
            db.AddInParameter(dbc, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            db.AddInParameter(dbc, "DanWeiGCNO", DbType.String, DanWeiGCNO);
            db.AddInParameter(dbc, "DanWeiGuid", DbType.String, DanWeiGuid);
            // The using block closes the reader when reading ends or when a conversion inside the
            // loop throws.
            using (IDataReader reader = db.ExecuteReader(dbc))
            {
                while (reader.Read())
                {
                    // Each row gets its own item sharing this loader's QingBiaoBase. The item's
                    // own _repeatQD starts empty and is not used.
                    PingBiao_TB_MeasureItem m = new PingBiao_TB_MeasureItem(this._qbBase);

                    // String columns are copied only when not DBNull, so a null column leaves the
                    // property null. Decimal columns go through ComFunction.IsDBNullOrEmpty and
                    // ComFunction.ToDecimalNew instead of Convert, and keep 0 when the check
                    // rejects the value. Row_ID uses Convert.ToInt32, which throws if the column
                    // holds something not convertible.
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.Row_ID])) { m.Row_ID = Convert.ToInt32(reader[TB_MeasureItem.Row_ID]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.BiaoDuanGuid])) { m.BiaoDuanGuid = Convert.ToString(reader[TB_MeasureItem.BiaoDuanGuid]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.BiaoDuanGuid])) { m.BiaoDuanGuid = Convert.ToString(reader[TB_MeasureItem.BiaoDuanGuid]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.MeasureItemID])) { m.MeasureItemID = Convert.ToString(reader[TB_MeasureItem.MeasureItemID]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.OrderNum])) { m.OrderNum = Convert.ToString(reader[TB_MeasureItem.OrderNum]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.MeasureItemType])) { m.MeasureItemType = Convert.ToString(reader[TB_MeasureItem.MeasureItemType]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.Unit])) { m.Unit = Convert.ToString(reader[TB_MeasureItem.Unit]); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.Quantity])) { m.Quantity = ComFunction.ToDecimalNew(reader[TB_MeasureItem.Quantity], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.ZongHeUnitPrice])) { m.ZongHeUnitPrice = ComFunction.ToDecimalNew(reader[TB_MeasureItem.ZongHeUnitPrice], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.LaborUnitPrice])) { m.LaborUnitPrice = ComFunction.ToDecimalNew(reader[TB_MeasureItem.LaborUnitPrice], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.MaterialUnitPrice])) { m.MaterialUnitPrice = ComFunction.ToDecimalNew(reader[TB_MeasureItem.MaterialUnitPrice], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.MachineUnitPrice])) { m.MachineUnitPrice = ComFunction.ToDecimalNew(reader[TB_MeasureItem.MachineUnitPrice], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.OverheadUnitPrice])) { m.OverheadUnitPrice = ComFunction.ToDecimalNew(reader[TB_MeasureItem.OverheadUnitPrice], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.Profit])) { m.Profit = ComFunction.ToDecimalNew(reader[TB_MeasureItem.Profit], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.RiskUnitPrice])) { m.RiskUnitPrice = ComFunction.ToDecimalNew(reader[TB_MeasureItem.RiskUnitPrice], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.ZongHeTotalPrice])) { m.ZongHeTotalPrice = ComFunction.ToDecimalNew(reader[TB_MeasureItem.ZongHeTotalPrice], 0); }
                    // The query already filters on DanWeiGCNO and DanWeiGuid, yet these columns
                    // are still read back from the row rather than copied from the arguments.
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.DANWEIGCNO])) { m.DANWEIGCNO = Convert.ToString(reader[TB_MeasureItem.DANWEIGCNO]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.DanWeiGCName])) { m.DanWeiGCName = Convert.ToString(reader[TB_MeasureItem.DanWeiGCName]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.DanWeiGuid])) { m.DanWeiGuid = Convert.ToString(reader[TB_MeasureItem.DanWeiGuid]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.DanWeiName])) { m.DanWeiName = Convert.ToString(reader[TB_MeasureItem.DanWeiName]); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.QuFeiJS])) { m.QuFeiJS = ComFunction.ToDecimalNew(reader[TB_MeasureItem.QuFeiJS], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.FeiLv])) { m.FeiLv = ComFunction.ToDecimalNew(reader[TB_MeasureItem.FeiLv], 0); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.Gcnr])) { m.Gcnr = Convert.ToString(reader[TB_MeasureItem.Gcnr]); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.Zcf])) { m.Zcf = ComFunction.ToDecimalNew(reader[TB_MeasureItem.Zcf], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.Fcf])) { m.Fcf = ComFunction.ToDecimalNew(reader[TB_MeasureItem.Fcf], 0); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.Jsgz])) { m.Jsgz = Convert.ToString(reader[TB_MeasureItem.Jsgz]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.MeasureItemName])) { m.MeasureItemName = Convert.ToString(reader[TB_MeasureItem.MeasureItemName]); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.Zgj])) { m.Zgj = ComFunction.ToDecimalNew(reader[TB_MeasureItem.Zgj], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.Zgr])) { m.Zgr = ComFunction.ToDecimalNew(reader[TB_MeasureItem.Zgr], 0); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.Xmtz])) { m.Xmtz = Convert.ToString(reader[TB_MeasureItem.Xmtz]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.ISBiaoDi])) { m.ISBiaoDi = Convert.ToString(reader[TB_MeasureItem.ISBiaoDi]); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.ZongHeUnitPrice_OK])) { m.ZongHeUnitPrice_OK = ComFunction.ToDecimalNew(reader[TB_MeasureItem.ZongHeUnitPrice_OK], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.ZongHeTotalPrice_OK])) { m.ZongHeTotalPrice_OK = ComFunction.ToDecimalNew(reader[TB_MeasureItem.ZongHeTotalPrice_OK], 0); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.ISValidCheckTZ])) { m.ISValidCheckTZ = Convert.ToString(reader[TB_MeasureItem.ISValidCheckTZ]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.ISMathErrCheckTZ])) { m.ISMathErrCheckTZ = Convert.ToString(reader[TB_MeasureItem.ISMathErrCheckTZ]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.GCType])) { m.GCType = Convert.ToString(reader[TB_MeasureItem.GCType]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.DuoQueX])) { m.DuoQueX = Convert.ToString(reader[TB_MeasureItem.DuoQueX]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.MeasureItemName_OK])) { m.MeasureItemName_OK = Convert.ToString(reader[TB_MeasureItem.MeasureItemName_OK]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.Zjfs])) { m.Zjfs = Convert.ToString(reader[TB_MeasureItem.Zjfs]); }

                    // Dictionary.Add throws when the key already exists, and that is how repeated
                    // OrderNum values are detected. Example: OrderNum values "1", "2", "2", null,
                    // null in row_id order give keys "1", "2" and "". The second "2" row and the
                    // second null row go to _repeatQD, and both items of each pair are flagged.
                    try
                    {
                        _items.Add(m.OrderNum ?? string.Empty, m);
                    }
                    catch//多余的部分，标记重复序号
                    {
                        // The dictionary keeps the first item read for the key, so the newcomer is
                        // reachable only through _repeatQD.
                        _repeatQD.Add(m);
                        // The stored item is flagged as well, so callers iterating the dictionary
                        // can see that its OrderNum is shared. If a third row with the same key
                        // arrives, the stored item is simply flagged again and the third row is
                        // also appended.
                        _items[m.OrderNum ?? string.Empty]._isduplicate = true;
                        m._isduplicate = true;
                    }
                }
            }
            dbc.Dispose();
            dbc = null;
            // The dictionary is never null; it is empty when no row matches the three filters.
            return _items;
        }

        /// <summary>
        /// 标段 单位 清单文件
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_TB_MeasureItem>> GetItems(string BiaoDuanGuid, string DanWeiGuid)
        {
            // The outer key is each row's DanWeiGCNO, and the inner dictionaries are keyed by
            // OrderNum as in the other overload.
            Dictionary<string, Dictionary<string, PingBiao_TB_MeasureItem>> _items = new Dictionary<string, Dictionary<string, PingBiao_TB_MeasureItem>>();
            Database db = _qbBase.Db;
            // Only rows with ISValidCheckTZ='Yes' are read. Ordering by DANWEIGCNO then row_id
            // keeps each group's rows in row_id order, so the first-read item is the one kept for
            // a duplicate, as in the three-argument overload.
            string sql = db.DbProviderFactory.ToString() == "System.Data.OracleClient.OracleClientFactory" ? @"select t.* from TB_MeasureItem t where BiaoDuanGuid=:BiaoDuanGuid and  DanWeiGuid=:DanWeiGuid and ISValidCheckTZ='Yes'  order by t.DANWEIGCNO,t.row_id" : @"select t.* from TB_MeasureItem t where BiaoDuanGuid=@BiaoDuanGuid and  DanWeiGuid=@DanWeiGuid and ISValidCheckTZ='Yes' order by t.DANWEIGCNO,t.row_id";
            DbCommand dbc = db.GetSqlStringCommand(sql);
            dbc.CommandTimeout = 0;
            db.AddInParameter(dbc, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            db.AddInParameter(dbc, "DanWeiGuid", DbType.String, DanWeiGuid);
            using (IDataReader reader = db.ExecuteReader(dbc))
            {
                // Each row is first routed to the inner dictionary of its DanWeiGCNO. gcnick calls
                // ToString on the raw column, so a DBNull code becomes "" and all such rows share
                // one group.
                while (reader.Read())
                {
                    //根据编码整理成单位工程清单
                    string gcnick = reader["DanWeiGCNO"].ToString();
                    Dictionary<string, PingBiao_TB_MeasureItem> _tmp = null;
                    // A group is created the first time a code is seen and reused afterwards. With
                    // codes A, A, B the outer dictionary ends with two entries, and the A group
                    // holds two items when their OrderNum values differ.
                    if (_items.ContainsKey(gcnick))
                    {
                        _tmp = _items[gcnick];
                    }
                    else
                    {
                        _tmp = new Dictionary<string, PingBiao_TB_MeasureItem>();
                        _items.Add(gcnick, _tmp);
                    }

                    PingBiao_TB_MeasureItem m = new PingBiao_TB_MeasureItem(this._qbBase);

                    if (!Convert.IsDBNull(reader[TB_MeasureItem.Row_ID])) { m.Row_ID = Convert.ToInt32(reader[TB_MeasureItem.Row_ID]); }
                    // BiaoDuanGuid is taken from the argument rather than read from the row, since
                    // the WHERE clause already matched it.
                    m.BiaoDuanGuid = BiaoDuanGuid;
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.MeasureItemID])) { m.MeasureItemID = Convert.ToString(reader[TB_MeasureItem.MeasureItemID]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.OrderNum])) { m.OrderNum = Convert.ToString(reader[TB_MeasureItem.OrderNum]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.MeasureItemType])) { m.MeasureItemType = Convert.ToString(reader[TB_MeasureItem.MeasureItemType]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.Unit])) { m.Unit = Convert.ToString(reader[TB_MeasureItem.Unit]); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.Quantity])) { m.Quantity = ComFunction.ToDecimalNew(reader[TB_MeasureItem.Quantity], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.ZongHeUnitPrice])) { m.ZongHeUnitPrice = ComFunction.ToDecimalNew(reader[TB_MeasureItem.ZongHeUnitPrice], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.LaborUnitPrice])) { m.LaborUnitPrice = ComFunction.ToDecimalNew(reader[TB_MeasureItem.LaborUnitPrice], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.MaterialUnitPrice])) { m.MaterialUnitPrice = ComFunction.ToDecimalNew(reader[TB_MeasureItem.MaterialUnitPrice], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.MachineUnitPrice])) { m.MachineUnitPrice = ComFunction.ToDecimalNew(reader[TB_MeasureItem.MachineUnitPrice], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.OverheadUnitPrice])) { m.OverheadUnitPrice = ComFunction.ToDecimalNew(reader[TB_MeasureItem.OverheadUnitPrice], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.Profit])) { m.Profit = ComFunction.ToDecimalNew(reader[TB_MeasureItem.Profit], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.RiskUnitPrice])) { m.RiskUnitPrice = ComFunction.ToDecimalNew(reader[TB_MeasureItem.RiskUnitPrice], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.ZongHeTotalPrice])) { m.ZongHeTotalPrice = ComFunction.ToDecimalNew(reader[TB_MeasureItem.ZongHeTotalPrice], 0); }
                    // The item's DANWEIGCNO uses Convert.IsDBNull and stays null for a DBNull
                    // code, while the group key for the same row is the empty string.
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.DANWEIGCNO])) { m.DANWEIGCNO = Convert.ToString(reader[TB_MeasureItem.DANWEIGCNO]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.DanWeiGCName])) { m.DanWeiGCName = Convert.ToString(reader[TB_MeasureItem.DanWeiGCName]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.DanWeiGuid])) { m.DanWeiGuid = Convert.ToString(reader[TB_MeasureItem.DanWeiGuid]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.DanWeiName])) { m.DanWeiName = Convert.ToString(reader[TB_MeasureItem.DanWeiName]); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.QuFeiJS])) { m.QuFeiJS = ComFunction.ToDecimalNew(reader[TB_MeasureItem.QuFeiJS], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.FeiLv])) { m.FeiLv = ComFunction.ToDecimalNew(reader[TB_MeasureItem.FeiLv], 0); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.Gcnr])) { m.Gcnr = Convert.ToString(reader[TB_MeasureItem.Gcnr]); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.Zcf])) { m.Zcf = ComFunction.ToDecimalNew(reader[TB_MeasureItem.Zcf], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.Fcf])) { m.Fcf = ComFunction.ToDecimalNew(reader[TB_MeasureItem.Fcf], 0); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.Jsgz])) { m.Jsgz = Convert.ToString(reader[TB_MeasureItem.Jsgz]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.MeasureItemName])) { m.MeasureItemName = Convert.ToString(reader[TB_MeasureItem.MeasureItemName]); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.Zgj])) { m.Zgj = ComFunction.ToDecimalNew(reader[TB_MeasureItem.Zgj], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.Zgr])) { m.Zgr = ComFunction.ToDecimalNew(reader[TB_MeasureItem.Zgr], 0); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.Xmtz])) { m.Xmtz = Convert.ToString(reader[TB_MeasureItem.Xmtz]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.ISBiaoDi])) { m.ISBiaoDi = Convert.ToString(reader[TB_MeasureItem.ISBiaoDi]); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.ZongHeUnitPrice_OK])) { m.ZongHeUnitPrice_OK = ComFunction.ToDecimalNew(reader[TB_MeasureItem.ZongHeUnitPrice_OK], 0); }
                    if (!ComFunction.IsDBNullOrEmpty(reader[TB_MeasureItem.ZongHeTotalPrice_OK])) { m.ZongHeTotalPrice_OK = ComFunction.ToDecimalNew(reader[TB_MeasureItem.ZongHeTotalPrice_OK], 0); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.ISValidCheckTZ])) { m.ISValidCheckTZ = Convert.ToString(reader[TB_MeasureItem.ISValidCheckTZ]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.ISMathErrCheckTZ])) { m.ISMathErrCheckTZ = Convert.ToString(reader[TB_MeasureItem.ISMathErrCheckTZ]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.GCType])) { m.GCType = Convert.ToString(reader[TB_MeasureItem.GCType]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.DuoQueX])) { m.DuoQueX = Convert.ToString(reader[TB_MeasureItem.DuoQueX]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.MeasureItemName_OK])) { m.MeasureItemName_OK = Convert.ToString(reader[TB_MeasureItem.MeasureItemName_OK]); }
                    if (!Convert.IsDBNull(reader[TB_MeasureItem.Zjfs])) { m.Zjfs = Convert.ToString(reader[TB_MeasureItem.Zjfs]); }

                    // Duplicates are detected within a group only, so the same OrderNum under two
                    // different DanWeiGCNO codes gives two separate entries. Example: rows
                    // (A,"1"), (B,"1"), (A,"1") give groups A and B with one item each. Only the
                    // third row goes to _repeatQD, and both it and the stored A item are flagged.
                    try
                    {
                        _tmp.Add(m.OrderNum ?? string.Empty, m);
                    }
                    catch//多余的部分，标记重复序号
                    {
                        // _repeatQD is flat rather than grouped, so a caller must read DANWEIGCNO
                        // from each repeated item to know which group it belongs to.
                        _repeatQD.Add(m);
                        _tmp[m.OrderNum ?? string.Empty]._isduplicate = true;
                        m._isduplicate = true;
                    }
                }
            }
            dbc.Dispose();
            dbc = null;
            // Groups exist only for codes with at least one selected row. An empty outer
            // dictionary means no row passed the filter.
            return _items;
        }
    }
}
