/*
 * Compares one bidder's fee items, per unit project, with the items stored under a fixed reference
 * DanWeiGuid literal, and writes one result row per compared fee into an error table that is saved
 * by bulk copy. The public CheckItem fills TenderItems and WinningItems and then calls the base
 * class. The five-argument CheckItem reads those two fields, or loads them itself when they are
 * still null. It runs two passes, first over the cached fee dictionaries and then over rows from
 * PingBiao_TB_FeiYongRiC. Each row is built by InsertError_QuFei.
 */
using Alvorio.PingBiao.QingBiao;
using Alvorio.PingBiao.QingBiao.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace PdfWriterDialog2.QingBiao
{
    public class DB_PingBiao_Eval_QuFeiCheck_XDEV2 : Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_QuFeiCheck
    {
        /// <summary>
        /// The outer key is the unit-project number, since the protected CheckItem looks entries up
        /// by DanWeiGCNo. The inner key is the fee type. Holds the items of the bidder being
        /// checked.
        /// </summary>
        protected Dictionary<string, Dictionary<string, PingBiao_TB_FeiYongWJ>> TenderItems;
        /// <summary>
        /// Same shape as TenderItems, but loaded for the fixed reference DanWeiGuid literal instead
        /// of the bidder.
        /// </summary>
        protected Dictionary<string, Dictionary<string, PingBiao_TB_FeiYongWJ>> WinningItems;

        public override System.Data.DataView SelectDWGC(string BiaoDuanGuid, string DanWeiGuid)
        {
            if (IsAccess() || IsSqlite())
                return this.ExecuteDataView("select DanWeiGCUnitGuid,DanWeiGCNo,DanWeiGCName from PingBiao_TB_DanWeiGC where BiaoDuanGuid=?" , AddParas( new List<object>() { BiaoDuanGuid }) ) ;
            
            return this.ExecuteDataView("select DanWeiGCUnitGuid,DanWeiGCNo,DanWeiGCName from PingBiao_TB_DanWeiGC where BiaoDuanGuid=@BiaoDuanGuid" , AddParas( new List<object>() { BiaoDuanGuid }) ) ;
        }
        

        /// <summary>
        /// Both caches are rebuilt on every call, before base.CheckItem runs. Only inner entries
        /// whose key is one of the six listed names are kept. An outer key with no matching inner
        /// entries still gets an empty dictionary.
        /// </summary>
        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            Dictionary<string, Dictionary<string, PingBiao_TB_FeiYongWJ>> lstPBFYWJ = (new PingBiao_TB_FeiYongWJ(this)).GetItems(BiaoDuanGuid, DanWeiGuid);
            TenderItems = new Dictionary<string, Dictionary<string, PingBiao_TB_FeiYongWJ>>();
            foreach (var it in lstPBFYWJ)
            {
                if (!TenderItems.ContainsKey(it.Key))
                    TenderItems.Add(it.Key, new Dictionary<string, PingBiao_TB_FeiYongWJ>());
                foreach (var i in it.Value)
                {
                    if (i.Key == "Bhs" || i.Key =="Bhsnew" || i.Key == "Bhsnew1" || i.Key == "WithTaxRate" || i.Key == "通过" || i.Key == "AddTaxPrice")
                    {
                        // Add cannot hit a duplicate here, because the inner keys come from a
                        // dictionary and are already unique.
                        TenderItems[it.Key].Add(i.Key, i.Value);
                    }
                }
            }

            // The reference literal differs between Access/SQLite and other databases, so the
            // branch must match the database in use.
            if( IsAccess() || IsSqlite() )
                lstPBFYWJ = (new PingBiao_TB_FeiYongWJ(this)).GetItems(BiaoDuanGuid, "小王朱家沟 -标-控制价") ;
            else
            lstPBFYWJ = (new PingBiao_TB_FeiYongWJ(this)).GetItems(BiaoDuanGuid, "小王朱家沟 标-控制价");
            WinningItems = new Dictionary<string, Dictionary<string, PingBiao_TB_FeiYongWJ>>();
            foreach (var it in lstPBFYWJ)
            {
                if (!WinningItems.ContainsKey(it.Key))
                    WinningItems.Add(it.Key, new Dictionary<string, PingBiao_TB_FeiYongWJ>());
                foreach (var i in it.Value)
                {
                    if (i.Key == "Bhs" || i.Key == "Bhsnew" || i.Key == "Bhsnew1" || i.Key == "WithTaxRate" || i.Key == "通过" || i.Key == "AddTaxPrice")
                    {
                        WinningItems[it.Key].Add(i.Key, i.Value);
                    }
                }
            }
            // Runs last so that code reached through the base class sees the filtered caches, not
            // null fields.
            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
        }

        /// <summary>
        /// Checks one unit project and saves that unit's rows.
        /// </summary>
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            // The fee list and the error table are created once and reused. Clearing the table
            // makes each call save only its own rows.
            if (GuiFeiListDv == null)
                GuiFeiListDv = GetGuiFeiList();

            if (dtError_QuFeiItem == null)
                this.dtError_QuFeiItem = this.BeginInsert(tableName, fieldList);
            else
                dtError_QuFeiItem.Clear();
            // The fallback loads are unfiltered, so a call that skips the public overload sees
            // every inner key.
            if (TenderItems == null)
                TenderItems = (new PingBiao_TB_FeiYongWJ(this)).GetItems(BiaoDuanGuid, DanWeiGuid);
            Dictionary<string, PingBiao_TB_FeiYongWJ> lsttb;
            // A unit number missing from a cache gives an empty dictionary, so that pass simply
            // adds no rows.
            if (TenderItems.ContainsKey(DanWeiGCNo))
                lsttb = TenderItems[DanWeiGCNo];
            else
                lsttb = new Dictionary<string, PingBiao_TB_FeiYongWJ>();

            Dictionary<string, PingBiao_TB_FeiYongWJ> lstzb;
            if (IsAccess() || IsSqlite())
            {
                if (WinningItems == null)
                    WinningItems = (new PingBiao_TB_FeiYongWJ(this)).GetItems(BiaoDuanGuid, "小王朱家沟 -标-控制价");
                if (WinningItems.ContainsKey(DanWeiGCNo))
                    lstzb = WinningItems[DanWeiGCNo];
                else
                    lstzb = new Dictionary<string, PingBiao_TB_FeiYongWJ>();
            }
            else
            {
                if (WinningItems == null)
                    WinningItems = (new PingBiao_TB_FeiYongWJ(this)).GetItems(BiaoDuanGuid, "小王朱家沟 标-控制价");
                if (WinningItems.ContainsKey(DanWeiGCNo))
                    lstzb = WinningItems[DanWeiGCNo];
                else
                    lstzb = new Dictionary<string, PingBiao_TB_FeiYongWJ>();

            }



            // First pass. It walks the reference items and compares each one with the bidder's
            // item of the same fee type.
            string IsOK = "通过";
            foreach (var item in lstzb)
            {
                string QuFeiName = item.Value.FeiYongName;
                string FeiYongxType = item.Value.FeiYongXType;
                IsOK = "通过";

                // Reference fees that the bidder lacks produce no row at all.
                if( !lsttb.ContainsKey(FeiYongxType))
                    continue;
                decimal TiaoZhengPrice = 0;
                decimal FeiLv = Convert.ToDecimal(item.Value.FeiLv);
                decimal TouBiaoPriced = Math.Round(Convert.ToDecimal(lsttb[FeiYongxType].TotalPrice), 2, MidpointRounding.AwayFromZero);
                decimal QuFeiJS = Convert.ToDecimal(lsttb[FeiYongxType].QuFeiJS);
                decimal GuiDingFl = Convert.ToDecimal(lsttb[FeiYongxType].FeiLv);
                // Example: QuFeiJS 1000 and FeiLv 0.035 give CalPrice 35.00. A bidder TotalPrice
                // of 34.50 then fails with TiaoZhengPrice 0.50. AwayFromZero rounds 12.345 to
                // 12.35.
                decimal CalPrice = Math.Round(Convert.ToDecimal(QuFeiJS * FeiLv), 2, MidpointRounding.AwayFromZero);
                decimal FeiYongPrice = QuFeiJS;

                if (TouBiaoPriced != CalPrice)
                {
                    IsOK = "不通过";
                    TiaoZhengPrice = Convert.ToDecimal(Math.Round(CalPrice, 2, MidpointRounding.AwayFromZero) - Math.Round(TouBiaoPriced, 2, MidpointRounding.AwayFromZero));
                }
                // A rate mismatch marks the row as 不通过 but leaves TiaoZhengPrice at zero unless
                // the price also differed.
                if (Convert.ToDecimal(GuiDingFl) != Convert.ToDecimal(FeiLv))
                {
                    IsOK = "不通过";
                }

                InsertError_QuFei(ref dtError_QuFeiItem, BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, QuFeiName, FeiYongxType, QuFeiJS, GuiDingFl, TouBiaoPriced, FeiLv, CalPrice, FeiYongPrice, IsOK, TiaoZhengPrice);
            }


            // Second pass. It queries PingBiao_TB_FeiYongRiC twice with the same column list, once
            // for the bidder and once for the reference literal.
            DataView dv_GUIFEI = new DataView();
            DataView dv;
            if (IsAccess() || IsSqlite())
            {
                dv = this.ExecuteDataView("select " + getFeiYongXType() + ",UnitPri,HejiPrice from PingBiao_TB_FeiYongRiC where BiaoDuanGuid=? and DanWeiGuid=? and DWGCSubSectionNo=?", AddParas(new object[] { BiaoDuanGuid, DanWeiGuid, DanWeiGCNo }));
                dv_GUIFEI = this.ExecuteDataView("select " + getFeiYongXType() + ",UnitPri,HejiPrice from PingBiao_TB_FeiYongRiC where BiaoDuanGuid=? and DanWeiGuid=? and  DWGCSubSectionNo=?", AddParas(new object[] { BiaoDuanGuid, "小王朱家沟 -标-控制价", DanWeiGCNo }));
            }
            else
            {
                dv = this.ExecuteDataView("select " + getFeiYongXType() + ",UnitPri,HejiPrice from PingBiao_TB_FeiYongRiC where BiaoDuanGuid=@BiaoDuanGuid and DanWeiGuid=@DanWeiGuid and DWGCSubSectionNo=@DWGCSubSectionNo", AddParas(new object[] { BiaoDuanGuid, DanWeiGuid, DanWeiGCNo }));
                dv_GUIFEI = this.ExecuteDataView("select " + getFeiYongXType() + ",UnitPri,HejiPrice from PingBiao_TB_FeiYongRiC where BiaoDuanGuid=@BiaoDuanGuid and DanWeiGuid=@DanWeiGuid and DWGCSubSectionNo=@DWGCSubSectionNo", AddParas(new object[] { BiaoDuanGuid, "小王朱家沟 标-控制价", DanWeiGCNo }));
            }


            // Iterates the reference rows, so bidder rows with no reference counterpart are never
            // reported.
            for (int i = 0; i < dv_GUIFEI.Count; i++)
            {
                string GUIFEINAME = dv_GUIFEI[i]["QuFeiName"].ToString();
                string FeiyongxLb = dv_GUIFEI[i]["FeiyongxLb"].ToString();
                string xx = "通过";
                // Bidder rows are matched by FeiyongxLb. When several rows match, only the first
                // is used.
                DataView tmpDv = GetFilterDv(dv, new Predicate<DataRowView>(s => object.Equals(s["FeiyongxLb"], FeiyongxLb)));
                if (tmpDv.Count == 0)
                    continue;

                decimal TiaoZhengPrice = 0;

                // These values are parsed from strings with ComFunction.ToDecimalNew rather than
                // Convert.ToDecimal.
                decimal QuFeiJS = ComFunction.ToDecimalNew(dv_GUIFEI[i]["QuFeiJS"].ToString());
                decimal TouBiaoPriced = Math.Round(ComFunction.ToDecimalNew(tmpDv[0]["HejiPrice"].ToString()), 2, MidpointRounding.AwayFromZero);
                decimal FeiLv = ComFunction.ToDecimalNew(tmpDv[0]["Bhs"].ToString());
                decimal GuiDingFl = ComFunction.ToDecimalNew(tmpDv[0]["QuFeiJS"].ToString());
                // Example: Bhs 0.1 and a reference QuFeiJS of 250 give CalPrice 25.00. A HejiPrice
                // of 25.004 rounds to 25.00, so the price check passes.
                decimal CalPrice = Math.Round(FeiLv * QuFeiJS, 2, MidpointRounding.AwayFromZero);
                decimal FeiYongPrice = FeiLv;

                if (TouBiaoPriced != CalPrice)
                {
                    xx = "不通过";
                    TiaoZhengPrice = Convert.ToDecimal(Math.Round(CalPrice, 2, MidpointRounding.AwayFromZero) - Math.Round(TouBiaoPriced, 2, MidpointRounding.AwayFromZero));
                }
                // The second check compares the bidder's QuFeiJS column with the reference
                // QuFeiJS.
                if (GuiDingFl != QuFeiJS)
                {
                    xx = "不通过";
                }

                InsertError_QuFei(ref dtError_QuFeiItem, BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, GUIFEINAME, FeiyongxLb, FeiLv, GuiDingFl, TouBiaoPriced, QuFeiJS, CalPrice, FeiYongPrice, xx, TiaoZhengPrice);

            }
            // An empty table is not written. Otherwise rows go out in batches of 500 using
            // fieldList.
            if (dtError_QuFeiItem.Rows.Count > 0)
                this.ExecDBSaveTable_SqlBulkCopy(this.dtError_QuFeiItem, tableName, 500, fieldList);

            return;
        }

        /// <summary>
        /// Appends one row and returns nothing. The table is passed by ref but is not replaced.
        /// </summary>
        public void InsertError_QuFei(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string QuFeiName, string FeiyongxLb, decimal QuFeiJS, decimal FeiLv, decimal TouBiaoPriced, decimal GuiDingFl, decimal CalPrice, decimal FeiYongPrice, string IsOK, decimal TiaoZhengPrice)
        {
            // DataRowCollection.Add with an object array fills columns by position, so this order
            // must match the columns dtError was created with. The ID is a fresh GUID on every
            // call, so repeated checks add new rows rather than overwrite old ones.
            object[] obj ={
                                Guid.NewGuid().ToString(),//ID
                                BiaoDuanGuid,//BiaoDuanGuid
                                DanWeiGCNo,
                                DanWeiGCName,
                                DanWeiGuid,//DanWeiGuid
                                DanWeiName,//DanWeiName
                                QuFeiName,//QuFeiName
                                FeiyongxLb,//FeiyongxLb
                                QuFeiJS,//QuFeiJS
                                FeiLv,//FeiLv
                                TouBiaoPriced,//TouBiaoPriced
                                GuiDingFl,//GuiDingFl
                                CalPrice,//CalPrice
                                FeiYongPrice,//FeiYongPrice
                                IsOK,//IsOK
                                TiaoZhengPrice//TiaoZhengPrice
                            };
            dtError.Rows.Add(obj);
        }

    }
}
