using System;
using System.Collections.Generic;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// Base of the bill entities: one row of a PingBiao_ZB_* (tender) or PingBiao_TB_* (bidder)
    /// table, read through the database of the check that creates it. Items are grouped by unit
    /// project number (DanWeiGCNO) and then by the item's key; a later row with a key already
    /// seen is kept apart as a repeat (GetRepeatQD).
    /// </summary>
    [Serializable]
    public abstract class PingBiaoItem<T> : QingBiaoBase where T : PingBiaoItem<T>, new()
    {
        public string BiaoDuanGuid;
        public string DanWeiGuid;
        public string DanWeiName;
        public string DanWeiGCNO;
        public string DanWeiGCName;
        public int Row_ID;
        public string Xh;
        public string Mc;
        public string Dw;
        /// <summary>True for a row whose key an earlier row of the same unit project already has.</summary>
        public bool Isduplicate;

        private List<T> items = new List<T>();

        protected PingBiaoItem()
        {
        }

        protected PingBiaoItem(QingBiaoBase owner)
        {
            if (owner != null)
            {
                Db = owner.Db;
                Conn = owner.Conn;
            }
        }

        /// <summary>The table the rows come from.</summary>
        protected abstract string TableName { get; }

        /// <summary>The key that matches a bidder's item with the tender's.</summary>
        protected virtual string ItemKey
        {
            get { return Xh; }
        }

        /// <summary>Takes the row's columns; columns the table lacks stay empty.</summary>
        protected virtual void Fill(DataRow dr)
        {
            BiaoDuanGuid = Text(dr, "BiaoDuanGuid");
            DanWeiGuid = Text(dr, "DanWeiGuid");
            DanWeiName = Text(dr, "DanWeiName");
            DanWeiGCNO = Text(dr, "DanWeiGCNo");
            DanWeiGCName = Text(dr, "DanWeiGCName");
            Row_ID = (int)Number(dr, "Row_ID");
            Xh = Text(dr, "Xh");
            Mc = Text(dr, "Mc");
            Dw = Text(dr, "Dw");
        }

        protected static string Text(DataRow dr, string column)
        {
            return dr.Table.Columns.Contains(column) ? Convert.ToString(dr[column]) : "";
        }

        protected static decimal Number(DataRow dr, string column)
        {
            return dr.Table.Columns.Contains(column) ? ComFunction.ToDecimalNew(Convert.ToString(dr[column])) : 0m;
        }

        /// <summary>Reads the rows of the table that match the condition (with @names for the values).</summary>
        protected List<T> Load(string where, List<object> values)
        {
            items = new List<T>();
            DataView dv = ExecuteDataView("select * from " + TableName + " where " + where, AddParas(values));
            foreach (DataRowView row in dv)
            {
                T item = new T();
                item.Db = Db;
                item.Conn = Conn;
                item.Fill(row.Row);
                items.Add(item);
            }
            return items;
        }

        /// <summary>The items by key; a repeated key keeps the first item and marks the others.</summary>
        protected Dictionary<string, T> ByKey(IEnumerable<T> list)
        {
            Dictionary<string, T> dic = new Dictionary<string, T>();
            foreach (T item in list)
            {
                string key = item.ItemKey ?? "";
                if (dic.ContainsKey(key)) item.Isduplicate = true;
                else dic.Add(key, item);
            }
            return dic;
        }

        /// <summary>The items by unit project number, then by key.</summary>
        protected Dictionary<string, Dictionary<string, T>> ByDanWeiGC(IEnumerable<T> list)
        {
            Dictionary<string, List<T>> groups = new Dictionary<string, List<T>>();
            foreach (T item in list)
            {
                string no = item.DanWeiGCNO ?? "";
                if (!groups.ContainsKey(no)) groups.Add(no, new List<T>());
                groups[no].Add(item);
            }
            Dictionary<string, Dictionary<string, T>> dic = new Dictionary<string, Dictionary<string, T>>();
            foreach (KeyValuePair<string, List<T>> group in groups)
            {
                dic.Add(group.Key, ByKey(group.Value));
            }
            return dic;
        }

        /// <summary>The repeated items of the last read: each item whose key an earlier one already had.</summary>
        public List<T> GetRepeatQD()
        {
            List<T> repeats = new List<T>();
            Dictionary<string, bool> seen = new Dictionary<string, bool>();
            foreach (T item in items)
            {
                string key = (item.DanWeiGCNO ?? "") + "\u0001" + (item.ItemKey ?? "");
                if (seen.ContainsKey(key)) repeats.Add(item);
                else seen.Add(key, true);
            }
            return repeats;
        }
    }

    /// <summary>A tender (招标) bill item: read per section.</summary>
    [Serializable]
    public abstract class PingBiaoZBItem<T> : PingBiaoItem<T> where T : PingBiaoZBItem<T>, new()
    {
        protected PingBiaoZBItem()
        {
        }

        protected PingBiaoZBItem(QingBiaoBase owner) : base(owner)
        {
        }

        /// <summary>All items of the section, by unit project number, then by key.</summary>
        public Dictionary<string, Dictionary<string, T>> GetItems(string BiaoDuanGuid)
        {
            return ByDanWeiGC(Load("BiaoDuanGuid=@BiaoDuanGuid", new List<object>() { BiaoDuanGuid }));
        }

        /// <summary>The items of one unit project of the section, by key.</summary>
        public Dictionary<string, T> GetItems(string BiaoDuanGuid, string DanWeiGCNo)
        {
            return ByKey(Load("BiaoDuanGuid=@BiaoDuanGuid and DanWeiGCNo=@DanWeiGCNo", new List<object>() { BiaoDuanGuid, DanWeiGCNo }));
        }
    }

    /// <summary>A bidder's (投标) bill item: read per section and bidder.</summary>
    [Serializable]
    public abstract class PingBiaoTBItem<T> : PingBiaoItem<T> where T : PingBiaoTBItem<T>, new()
    {
        protected PingBiaoTBItem()
        {
        }

        protected PingBiaoTBItem(QingBiaoBase owner) : base(owner)
        {
        }

        /// <summary>All items of the bidder in the section, by unit project number, then by key.</summary>
        public Dictionary<string, Dictionary<string, T>> GetItems(string BiaoDuanGuid, string DanWeiGuid)
        {
            return ByDanWeiGC(Load("BiaoDuanGuid=@BiaoDuanGuid and DanWeiGuid=@DanWeiGuid", new List<object>() { BiaoDuanGuid, DanWeiGuid }));
        }

        /// <summary>The bidder's items of one unit project, by key; GetRepeatQD then gives its repeats.</summary>
        public Dictionary<string, T> GetItems(string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGuid)
        {
            return ByKey(Load("BiaoDuanGuid=@BiaoDuanGuid and DanWeiGCNo=@DanWeiGCNo and DanWeiGuid=@DanWeiGuid", new List<object>() { BiaoDuanGuid, DanWeiGCNo, DanWeiGuid }));
        }
    }
}
