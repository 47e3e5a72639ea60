using System.Collections.Generic;
using System.Data;

namespace PdfWriterDialog.QingBiao
{
    // The rest of the expert re-check (外部专家复核) of this format, written from its pieces (.2–.4):
    // the section being checked, the number and view helpers the pieces call under several names,
    // and the loaders of the resource tables the fee check (CheckItem_QFY) walks.
    public partial class DB_PingBiao_Eval_ExternCheck_41
    {
        /// <summary>The section being checked; the priced sums (.4) are taken within it.</summary>
        protected string BiaoDuanGuid = "";

        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            this.BiaoDuanGuid = BiaoDuanGuid;
            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
        }

        /// <summary>A value as a number (see QingBiaoBase.ToDecimal).</summary>
        protected decimal vDecimal(object value, decimal defaultValue) { return ToDecimal(value, defaultValue); }
        protected decimal qHRUdvC2Xx(object value, decimal defaultValue) { return ToDecimal(value, defaultValue); }

        /// <summary>The rows in their order in the bid (column RowIndex, where the table has it).</summary>
        protected DataView GetViewOrderByRowIndex(DataView dv)
        {
            if (dv != null && dv.Table != null && dv.Table.Columns.Contains("RowIndex")) dv.Sort = "RowIndex";
            return dv;
        }

        protected DataView Il5UHQ8MoI(DataView dv) { return GetViewOrderByRowIndex(dv); }

        /// <summary>The configured rule (see QingBiaoBase.IsPriceError); it is the same for every bidder.</summary>
        protected bool IsPriceError(decimal SumTotalPrice, decimal TotalPrice, string DanWeiGuid) { return IsPriceError(SumTotalPrice, TotalPrice); }
        protected bool IsPriceError2(decimal SumTotalPrice, decimal TotalPrice, string DanWeiGuid) { return IsPriceError(SumTotalPrice, TotalPrice); }
        protected bool IsPriceError3(decimal SumTotalPrice, decimal TotalPrice, string DanWeiGuid) { return IsPriceError(SumTotalPrice, TotalPrice); }

        /// <summary>The Dezj column a formula token names: the token itself.</summary>
        protected string SolsatiaName(string token) { return token; }

        // The loaders read the tables their names give (PingBiao_TB_ + the name), one row per item,
        // columns named as the entity fields. Chosen: nothing in the repo gives these tables.
        protected Dictionary<string, Dictionary<string, List<Resource>>> Load_ResourceCaiLiaoPrice(string BiaoDuanGuid, string DanWeiGuid, string DanWeiGCNo)
        {
            return Load("PingBiao_TB_ResourceCaiLiaoPrice", BiaoDuanGuid, DanWeiGuid, DanWeiGCNo, r => new Resource
            {
                RcjId = S(r, "RcjId"), RcjBm = S(r, "RcjBm"), RcjMc = S(r, "RcjMc"), Unit = S(r, "Unit"), Rcjlb = S(r, "Rcjlb"),
                RcjlbMx = S(r, "RcjlbMx"), IsChaiFen = S(r, "IsChaiFen"), RcjSl = D(r, "RcjSl"), Dj = D(r, "Dj"), Xxj = D(r, "Xxj"),
                HsXxj = D(r, "HsXxj"), Tzxs = D(r, "Tzxs"), Hj = D(r, "Hj"), Xhj = D(r, "Xhj")
            });
        }

        protected Dictionary<string, Dictionary<string, List<ResourceComposition>>> Load_PbZc(string BiaoDuanGuid, string DanWeiGuid, string DanWeiGCNo)
        {
            return Load("PingBiao_TB_PbZc", BiaoDuanGuid, DanWeiGuid, DanWeiGCNo, r => new ResourceComposition
            {
                Parent_No = S(r, "Parent_No"), RcjId = S(r, "RcjId"), DwSl = D(r, "DwSl")
            });
        }

        protected Dictionary<string, Dictionary<string, List<DEResourceItem>>> Load_DERcjhl(string BiaoDuanGuid, string DanWeiGuid, string DanWeiGCNo)
        {
            return Load("PingBiao_TB_DERcjhl", BiaoDuanGuid, DanWeiGuid, DanWeiGCNo, r => new DEResourceItem
            {
                Qdbm = S(r, "Qdbm"), Debm = S(r, "Debm"), DeGuid = S(r, "DeGuid"), DERcjId = S(r, "DERcjId"),
                Sl = D(r, "Sl"), Dehj = D(r, "Dehj"), Xhj = D(r, "Xhj")
            });
        }

        protected Dictionary<string, Dictionary<string, List<CSDEResourceItem>>> Load_CSDERcjhl(string BiaoDuanGuid, string DanWeiGuid, string DanWeiGCNo)
        {
            return Load("PingBiao_TB_CSDERcjhl", BiaoDuanGuid, DanWeiGuid, DanWeiGCNo, r => new CSDEResourceItem
            {
                CS_Bm = S(r, "CS_Bm"), CS_Debm = S(r, "CS_Debm"), CS_DeGuid = S(r, "CS_DeGuid"), CS_DERcjId = S(r, "CS_DERcjId"),
                CS_Sl = D(r, "CS_Sl"), CS_Dehj = D(r, "CS_Dehj"), CS_Xhj = D(r, "CS_Xhj")
            });
        }

        /// <summary>The rows of one bidder's unit project, keyed by bidder and unit project as the check reads them.</summary>
        private Dictionary<string, Dictionary<string, List<T>>> Load<T>(string table, string BiaoDuanGuid, string DanWeiGuid, string DanWeiGCNo, System.Func<DataRowView, T> make)
        {
            var result = new Dictionary<string, Dictionary<string, List<T>>>();
            DataView dv = ExecuteDataView("select * from " + table + " where BiaoDuanGuid=@BiaoDuanGuid and DanWeiGuid=@DanWeiGuid and DanWeiGCNo=@DanWeiGCNo",
                AddParas(new List<object>() { BiaoDuanGuid, DanWeiGuid, DanWeiGCNo }));
            var list = new List<T>();
            foreach (DataRowView r in dv) list.Add(make(r));
            result[DanWeiGuid] = new Dictionary<string, List<T>>() { { DanWeiGCNo, list } };
            return result;
        }

        private static string S(DataRowView r, string column) { return r.Row.Table.Columns.Contains(column) ? System.Convert.ToString(r[column]) : ""; }
        private decimal D(DataRowView r, string column) { return r.Row.Table.Columns.Contains(column) ? ToDecimal(r[column], 0m) : 0m; }
    }

    /// <summary>A resource (人材机) of the unit project with its prices.</summary>
    public class Resource
    {
        public string RcjId, RcjBm, RcjMc, Unit, Rcjlb, RcjlbMx, IsChaiFen;
        public decimal RcjSl, Dj, Xxj, HsXxj, Tzxs, Hj, Xhj;
    }

    /// <summary>A part of a composed resource (配比组成): its parent, the part and the quantity per unit.</summary>
    public class ResourceComposition
    {
        public string Parent_No, RcjId;
        public decimal DwSl;
    }

    /// <summary>A resource content (含量) of a quota under a bill item.</summary>
    public class DEResourceItem
    {
        public string Qdbm, Debm, DeGuid, DERcjId;
        public decimal Sl, Dehj, Xhj;
    }

    /// <summary>A resource content of a quota under a measure item.</summary>
    public class CSDEResourceItem
    {
        public string CS_Bm, CS_Debm, CS_DeGuid, CS_DERcjId;
        public decimal CS_Sl, CS_Dehj, CS_Xhj;
    }
}

namespace BiaoJiaCalcNew
{
    /// <summary>The fee-formula evaluator under the name these checks use (see DataBaseInterFace.BiaoJiaCalc).</summary>
    public class BiaoJiaCalc : DataBaseInterFace.BiaoJiaCalc
    {
    }
}
