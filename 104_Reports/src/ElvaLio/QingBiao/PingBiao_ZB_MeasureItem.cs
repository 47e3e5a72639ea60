/*
 * Reads measure-item rows from the PingBiao_ZB_MeasureItem table into instances of this same
 * class, which acts as both the row record and its loader. A caller builds one instance with a
 * QingBiaoBase, whose Db supplies the Enterprise Library Database, and then calls a GetItems
 * overload. The two-argument overload returns the rows for one BiaoDuanGuid and DANWEIGCNO, keyed
 * by OrderNum. The one-argument overload returns every row for a BiaoDuanGuid, grouped by
 * DANWEIGCNO and then keyed by OrderNum. Both overloads pick the parameter syntax from the
 * provider factory's name and map columns to properties the same way.
 */
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace ElvaLio.QingBiao
{
    /// <summary>
    /// Each item that GetItems creates gets the qb of the instance that loaded it, so a loaded item
    /// can run GetItems again.
    /// </summary>
    [Serializable]
    public class PingBiao_ZB_MeasureItem
    {
       

        /// <summary>
        /// qbBase is only stored here. A null qbBase therefore fails later, when GetItems reads
        /// qb.Db.
        /// </summary>
        public PingBiao_ZB_MeasureItem(QingBiaoBase qbBase)
        {
            this.qb = qbBase;
        }

        private string belongXiaQuCode;

        public string BelongXiaQuCode
        {
            get { return belongXiaQuCode; }
            set { belongXiaQuCode = value; }
        }
        private string operateUserName;

        public string OperateUserName
        {
            get { return operateUserName; }
            set { operateUserName = value; }
        }
        private DateTime operateDate;

        public DateTime OperateDate
        {
            get { return operateDate; }
            set { operateDate = value; }
        }
        private int rowId;

        public int Row_ID
        {
            get { return rowId; }
            set { rowId = value; }
        }
        private string yearFlag;

        public string YearFlag
        {
            get { return yearFlag; }
            set { yearFlag = value; }
        }
        private string rowGuid;

        public string RowGuid
        {
            get { return rowGuid; }
            set { rowGuid = value; }
        }
        private string biaoDuanGuid;

        public string BiaoDuanGuid
        {
            get { return biaoDuanGuid; }
            set { biaoDuanGuid = value; }
        }
        /// <summary>
        /// OrderNum is the dictionary key in both GetItems overloads. A row whose OrderNum is NULL
        /// leaves this null, and Dictionary.Add rejects a null key, so that row never reaches the
        /// result.
        /// </summary>
        private string orderNum;

        public string OrderNum
        {
            get { return orderNum; }
            set { orderNum = value; }
        }
        private string measureItemType;

        public string MeasureItemType
        {
            get { return measureItemType; }
            set { measureItemType = value; }
        }
        private string measureItemName;

        public string MeasureItemName
        {
            get { return measureItemName; }
            set { measureItemName = value; }
        }
        private string unit;

        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        /// <summary>
        /// Quantity stays 0 when the ComFunction check rejects the column value.
        /// </summary>
        private decimal quantity;

        public decimal Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }
        /// <summary>
        /// Loaded from the DANWEIGCNO column rather than a column of the same name.
        /// </summary>
        private string unitProjectCode;

        public string UnitProjectCode
        {
            get { return unitProjectCode; }
            set { unitProjectCode = value; }
        }
        private string danWeiGCName;

        public string DanWeiGCName
        {
            get { return danWeiGCName; }
            set { danWeiGCName = value; }
        }
        private string measureItemID;

        public string MeasureItemID
        {
            get { return measureItemID; }
            set { measureItemID = value; }
        }
        /// <summary>
        /// Loaded from the XMTZ column.
        /// </summary>
        private string itemFeature;

        public string ItemFeature
        {
            get { return itemFeature; }
            set { itemFeature = value; }
        }
        private string gcType;

        public string GCType
        {
            get { return gcType; }
            set { gcType = value; }
        }
        /// <summary>
        /// Loaded from the GCNR column.
        /// </summary>
        private string projectContent;

        public string ProjectContent
        {
            get { return projectContent; }
            set { projectContent = value; }
        }
        /// <summary>
        /// Loaded from the ZJFS column.
        /// </summary>
        private string pricingMethod;

        public string PricingMethod
        {
            get { return pricingMethod; }
            set { pricingMethod = value; }
        }

        /// <summary>
        /// Supplies the Database for both queries and is handed on to every item the queries
        /// create.
        /// </summary>
        private QingBiaoBase qb;



        /// <summary>
        /// Runs one query filtered by both arguments and returns the matching rows keyed by
        /// OrderNum. An empty dictionary means no row matched.
        /// </summary>
        public Dictionary<string, PingBiao_ZB_MeasureItem> GetItems(string BiaoDuanGuid, string DANWEIGCNO)
        {
            Dictionary<string, PingBiao_ZB_MeasureItem> items = new Dictionary<string, PingBiao_ZB_MeasureItem>();
            Database db = qb.Db;
            string sql = "SELECT * FROM PingBiao_ZB_MeasureItem WHERE BiaoDuanGuid=@BiaoDuanGuid AND DANWEIGCNO=@DANWEIGCNO";
            // The factory's ToString text decides the placeholder style. Every provider except
            // Microsoft.Data.SqlClient gets colon-prefixed parameters, as Oracle uses.
            if (db.DbProviderFactory.ToString() != "Microsoft.Data.SqlClient.SqlClientFactory")
                sql = "SELECT * FROM PingBiao_ZB_MeasureItem WHERE BiaoDuanGuid=:BiaoDuanGuid AND DANWEIGCNO=:DANWEIGCNO";

            DbCommand cmd = db.GetSqlStringCommand(sql);
            // A CommandTimeout of 0 lets the query run with no time limit.
            cmd.CommandTimeout = 0;
            db.AddInParameter(cmd, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            db.AddInParameter(cmd, "DANWEIGCNO", DbType.String, DANWEIGCNO);

            using (IDataReader reader = db.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    PingBiao_ZB_MeasureItem item = new PingBiao_ZB_MeasureItem(qb);


                    // Each column is checked for DBNull before conversion, so a NULL column leaves
                    // its property at null instead of throwing.
                    if (!Convert.IsDBNull(reader["BiaoDuanGuid"]))
                    {
                        item.BiaoDuanGuid = Convert.ToString(reader["BiaoDuanGuid"]);
                    }
                    if (!Convert.IsDBNull(reader["OrderNum"]))
                    {
                        item.OrderNum = Convert.ToString(reader["OrderNum"]);
                    }
                    if (!Convert.IsDBNull(reader["MeasureItemType"]))
                    {
                        item.MeasureItemType = Convert.ToString(reader["MeasureItemType"]);
                    }
                    if (!Convert.IsDBNull(reader["MeasureItemName"]))
                    {
                        item.MeasureItemName = Convert.ToString(reader["MeasureItemName"]);
                    }
                    if (!Convert.IsDBNull(reader["Unit"]))
                    {
                        item.Unit = Convert.ToString(reader["Unit"]);
                    }
                    // Quantity goes through the ComFunction helpers instead of Convert. When the
                    // check rejects the value, the property keeps its default of 0.
                    if (!ComFunction.IsDBNullOrEmpty(reader["Quantity"]))
                    {
                        item.Quantity = ComFunction.ToDecimalNew(reader["Quantity"], 0);
                    }
                    if (!Convert.IsDBNull(reader["DANWEIGCNO"]))
                    {
                        item.UnitProjectCode = Convert.ToString(reader["DANWEIGCNO"]);
                    }
                    if (!Convert.IsDBNull(reader["DANWEIGCNAME"]))
                    {
                        item.DanWeiGCName = Convert.ToString(reader["DANWEIGCNAME"]);
                    }
                    if (!Convert.IsDBNull(reader["MeasureItemID"]))
                    {
                        item.MeasureItemID = Convert.ToString(reader["MeasureItemID"]);
                    }
                    if (!Convert.IsDBNull(reader["XMTZ"]))
                    {
                        item.ItemFeature = Convert.ToString(reader["XMTZ"]);
                    }
                    if (!Convert.IsDBNull(reader["GCType"]))
                    {
                        item.GCType = Convert.ToString(reader["GCType"]);
                    }
                    if (!Convert.IsDBNull(reader["GCNR"]))
                    {
                        item.ProjectContent = Convert.ToString(reader["GCNR"]);
                    }
                    if (!Convert.IsDBNull(reader["ZJFS"]))
                    {
                        item.PricingMethod = Convert.ToString(reader["ZJFS"]);
                    }
                    // Add throws on a duplicate or null OrderNum, and the empty catch swallows
                    // that. The first row read for each OrderNum wins. For example, rows with
                    // OrderNum "1", "1", "2" give two entries, and "1" holds the first of those
                    // rows.
                    try
                    {
                        items.Add(item.OrderNum, item);
                    }
                    catch
                    { }
                }
            }

            // The reader is already closed by its using block, so the command can be released
            // here.
            cmd.Dispose();
            cmd = null;
            return items;
        }



        /// <summary>
        /// Returns every row for BiaoDuanGuid as an outer dictionary keyed by DANWEIGCNO. Each
        /// value is an inner dictionary keyed by OrderNum. An empty outer dictionary means no row
        /// matched.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_ZB_MeasureItem>>
            GetItems(string BiaoDuanGuid)
        {
            Dictionary<string, Dictionary<string, PingBiao_ZB_MeasureItem>>
                itemsAll = new Dictionary<string, Dictionary<string, PingBiao_ZB_MeasureItem>>();


            Database db = qb.Db;

            string sql = "";
            // Each query numbers rows with row_number over the partition BiaoDuanGuid, OrderNum
            // cast to varchar(256), and DANWEIGCNO, then keeps only number 1. Duplicates of that
            // triple are therefore removed in the database. The ORDER BY lists only the partition
            // columns, so the query does not decide which duplicate survives. The SQL Server text
            // may mix * with the extra column, but the other two texts qualify the table as
            // PingBiao_ZB_MeasureItem.*, as Oracle requires. The Oracle branch and the fallback
            // branch are the same text.
            if (db.DbProviderFactory.ToString() == "Microsoft.Data.SqlClient.SqlClientFactory")
                sql = @"SELECT a.* FROM (SELECT *,
                        row_number() over (partition by [BiaoDuanGuid],cast([OrderNum] as varchar(256)),[DANWEIGCNO] order by [BiaoDuanGuid],cast([OrderNum] as varchar(256)),[DANWEIGCNO]) as irandomnum
                        FROM PingBiao_ZB_MeasureItem where BiaoDuanGuid=@BiaoDuanGuid) a WHERE a.irandomnum=1";
           else if (db.DbProviderFactory.ToString() ==
                        "System.Data.OracleClient.OracleClientFactory"
                )
                sql = @"SELECT a.* FROM (SELECT  
                        PingBiao_ZB_MeasureItem.*,
                        row_number() over (partition by BiaoDuanGuid,cast(OrderNum as varchar(256)),DANWEIGCNO order by BiaoDuanGuid,cast(OrderNum as varchar(256)),DANWEIGCNO) as irandomnum
                        FROM PingBiao_ZB_MeasureItem WHERE   BiaoDuanGuid = :BiaoDuanGuid ) a WHERE a.irandomnum=1";

           else  sql = @"SELECT a.* FROM (SELECT  
                        PingBiao_ZB_MeasureItem.*,
                        row_number() over (partition by BiaoDuanGuid,cast(OrderNum as varchar(256)),DANWEIGCNO order by BiaoDuanGuid,cast(OrderNum as varchar(256)),DANWEIGCNO) as irandomnum
                        FROM PingBiao_ZB_MeasureItem WHERE   BiaoDuanGuid = :BiaoDuanGuid ) a WHERE a.irandomnum=1";
            
            DbCommand cmd = db.GetSqlStringCommand(sql);
            cmd.CommandTimeout = 0;
            // Only BiaoDuanGuid is bound here; the grouping by DANWEIGCNO happens in code below.
            db.AddInParameter(cmd, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);

            using (IDataReader reader = db.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    // ToString on a DBNull value gives an empty string. Rows with a NULL
                    // DANWEIGCNO therefore group under the key "", while their UnitProjectCode
                    // stays null.
                    string DANWEIGCNO = reader["DANWEIGCNO"].ToString();
                    Dictionary<string, PingBiao_ZB_MeasureItem> items = null;
                    // The inner dictionary for a DANWEIGCNO is created the first time that value
                    // appears, and later rows reuse it.
                    if (itemsAll.ContainsKey(DANWEIGCNO))
                        items = itemsAll[DANWEIGCNO];
                    else
                    {
                        items = new Dictionary<string, PingBiao_ZB_MeasureItem>();
                        itemsAll.Add(DANWEIGCNO, items);
                    }

                    PingBiao_ZB_MeasureItem item = new PingBiao_ZB_MeasureItem(qb);
                    // BiaoDuanGuid comes from the argument rather than the column, because the
                    // WHERE clause already limits rows to that value.
                    item.BiaoDuanGuid = BiaoDuanGuid;
                    if (!Convert.IsDBNull(reader["OrderNum"]))
                    {
                        item.OrderNum = Convert.ToString(reader["OrderNum"]);
                    }
                    if (!Convert.IsDBNull(reader["MeasureItemType"]))
                    {
                        item.MeasureItemType = Convert.ToString(reader["MeasureItemType"]);
                    }
                    if (!Convert.IsDBNull(reader["MeasureItemName"]))
                    {
                        item.MeasureItemName = Convert.ToString(reader["MeasureItemName"]);
                    }
                    if (!Convert.IsDBNull(reader["Unit"]))
                    {
                        item.Unit = Convert.ToString(reader["Unit"]);
                    }
                    if (!ComFunction.IsDBNullOrEmpty(reader["Quantity"]))
                    {
                        item.Quantity = ComFunction.ToDecimalNew(reader["Quantity"], 0);
                    }
                    if (!Convert.IsDBNull(reader["DANWEIGCNO"]))
                    {
                        item.UnitProjectCode = Convert.ToString(reader["DANWEIGCNO"]);
                    }
                    if (!Convert.IsDBNull(reader["DANWEIGCNAME"]))
                    {
                        item.DanWeiGCName = Convert.ToString(reader["DANWEIGCNAME"]);
                    }
                    if (!Convert.IsDBNull(reader["MeasureItemID"]))
                    {
                        item.MeasureItemID = Convert.ToString(reader["MeasureItemID"]);
                    }
                    if (!Convert.IsDBNull(reader["XMTZ"]))
                    {
                        item.ItemFeature = Convert.ToString(reader["XMTZ"]);
                    }
                    if (!Convert.IsDBNull(reader["GCType"]))
                    {
                        item.GCType = Convert.ToString(reader["GCType"]);
                    }
                    if (!Convert.IsDBNull(reader["GCNR"]))
                    {
                        item.ProjectContent = Convert.ToString(reader["GCNR"]);
                    }
                    if (!Convert.IsDBNull(reader["ZJFS"]))
                    {
                        item.PricingMethod = Convert.ToString(reader["ZJFS"]);
                    }
                    // The query has already removed repeats of each OrderNum and DANWEIGCNO pair.
                    // This catch still drops rows with a NULL OrderNum, and any pair that the cast
                    // made distinct but that converts to the same key.
                    try
                    {
                        items.Add(item.OrderNum, item);
                    }
                    catch
                    { }
                }
            }

            // The command is disposed only on the normal path after reading. The reader itself was
            // closed by the using block.
            cmd.Dispose();
            cmd = null;
            return itemsAll;
        }

    }

}
