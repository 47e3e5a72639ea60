/*
 * Checks a bidder's fee entries and list-item prices against the tender's prescribed values, and
 * records one result row for each item compared. The public CheckItem loads the bid and tender fee
 * dictionaries, keeps only six named fees, caches them in BidItems and TenderItems, and then hands
 * over to the base class. The protected overload reads those caches for one DanWeiGCNo. For each
 * fee found on both sides, and for each tender list item that has a matching bid step, it
 * recomputes the expected amount, sets IsOK and an adjustment on a mismatch, and adds a row
 * through InsertError_QuFei. The rows for each DanWeiGCNo are bulk-saved at the end of that call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Alvorio.PingBiao.QingBiao;
using Alvorio.PingBiao.QingBiao.Eco;
using Alvorio.PingBiao.QingBiao.Entity;

namespace PdfWriterDialog2.QingBiao
{
	public partial class DB_PingBiao_Eval_QuFeiCheck_HeFei_XDEV2 : DB_PingBiao_Eval_QuFeiCheck
	{
		/// <summary>
		/// Bid-side fees grouped first by the outer key that the protected CheckItem looks up with
		/// DanWeiGCNo, then by fee key. It stays null until first loaded and is reused by later
		/// calls until the public CheckItem rebuilds it.
		/// </summary>
		protected Dictionary<string, Dictionary<string, PingBiao_TB_FeiYongWJ>> BidItems;

		/// <summary>
		/// Tender-side counterpart of BidItems that holds the prescribed rates. It has the same
		/// keying and lifetime.
		/// </summary>
		protected Dictionary<string, Dictionary<string, PingBiao_TB_FeiYongWJ>> TenderItems;

		/// <summary>
		/// Returns the section's price rows whose PriceState is one of the listed OK variants,
		/// empty or null, and which are not flagged as deleted.
		/// </summary>
		public override DataView SelectDWGC(string BiaoDuanGuid, string DanWeiGuid)
		{
			if (IsAccess() || IsSqlite())
			{
				return ExecuteDataView("SELECT * FROM PingBiao_TB_Price WHERE BiaoDuanGuid = ? AND (PriceState IN ('OK', 'OK!', 'OK！', 'OK?', 'OK？', '') OR PriceState IS NULL) AND (IsDelFlag = '0' OR IsDelFlag IS NULL)", AddParas(new List<object> { BiaoDuanGuid }));
			}
			else
			{
				return ExecuteDataView("SELECT * FROM PingBiao_TB_Price WHERE BiaoDuanGuid = ? AND (PriceState IN ('OK', 'OK!', 'OK！', 'OK?', 'OK？', '') OR PriceState IS NULL) AND (IsDelFlag = '0' OR IsDelFlag IS NULL)", AddParas(new List<object> { BiaoDuanGuid }));
			}
		}

		public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
		{
			// Fees for this bidder. Only the six fee names in the condition below are copied into
			// BidItems, so the protected overload compares just those.
			Dictionary<string, Dictionary<string, PingBiao_TB_FeiYongWJ>> items = new PingBiao_TB_FeiYongWJ(this).GetItems(BiaoDuanGuid, DanWeiGuid);
			BidItems = new Dictionary<string, Dictionary<string, PingBiao_TB_FeiYongWJ>>();
			foreach (KeyValuePair<string, Dictionary<string, PingBiao_TB_FeiYongWJ>> keyValuePair in items)
			{
				if (!BidItems.ContainsKey(keyValuePair.Key))
				{
					BidItems.Add(keyValuePair.Key, new Dictionary<string, PingBiao_TB_FeiYongWJ>());
				}
				foreach (KeyValuePair<string, PingBiao_TB_FeiYongWJ> keyValuePair2 in keyValuePair.Value)
				{
					if (keyValuePair2.Key == "商品混凝土材料费(非甲供材料 不含税)" || keyValuePair2.Key == "商品混凝土材料费(非甲供材料 含税)" || keyValuePair2.Key == "柴油材料费(非甲供材料 不含税)" || keyValuePair2.Key == "柴油材料费(非甲供材料 含税)" || keyValuePair2.Key == "管理费和利润" || keyValuePair2.Key == "安全施工费")
					{
						BidItems[keyValuePair.Key].Add(keyValuePair2.Key, keyValuePair2.Value);
					}
				}
			}
			// The deletion flag is compared as a quoted text literal on Access and SQLite, and as
			// a number on other databases.
			if (IsAccess() || IsSqlite())
			{
				items = new PingBiao_TB_FeiYongWJ(this).GetItems(BiaoDuanGuid, "Select * from PingBiao_Eval_QuFeiItem where IsDelFlag = '0'");
			}
			else
			{
				items = new PingBiao_TB_FeiYongWJ(this).GetItems(BiaoDuanGuid, "Select * from PingBiao_Eval_QuFeiItem where IsDelFlag = 0");
			}
			// Rebuilt from scratch, so no entry from an earlier call survives the filter below.
			TenderItems = new Dictionary<string, Dictionary<string, PingBiao_TB_FeiYongWJ>>();
			foreach (KeyValuePair<string, Dictionary<string, PingBiao_TB_FeiYongWJ>> keyValuePair3 in items)
			{
				if (!TenderItems.ContainsKey(keyValuePair3.Key))
				{
					TenderItems.Add(keyValuePair3.Key, new Dictionary<string, PingBiao_TB_FeiYongWJ>());
				}
				foreach (KeyValuePair<string, PingBiao_TB_FeiYongWJ> keyValuePair4 in keyValuePair3.Value)
				{
					if (keyValuePair4.Key == "商品混凝土材料费(非甲供材料 不含税)" || keyValuePair4.Key == "商品混凝土材料费(非甲供材料 含税)" || keyValuePair4.Key == "柴油材料费(非甲供材料 不含税)" || keyValuePair4.Key == "柴油材料费(非甲供材料 含税)" || keyValuePair4.Key == "管理费和利润" || keyValuePair4.Key == "安全施工费")
					{
						TenderItems[keyValuePair3.Key].Add(keyValuePair4.Key, keyValuePair4.Value);
					}
				}
			}
			// Runs after both caches are set. The protected overload loads them itself only when
			// they are null, and in that case without the six-name filter.
			base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
		}

		protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
		{
			if (this.GuiFeiListDv == null)
			{
				this.GuiFeiListDv = this.GetGuiFeiList();
			}
			// The result table is created once and cleared on each later call, so each saved batch
			// holds only the rows of the current DanWeiGCNo.
			if (this.dtError_QuFeiItem == null)
			{
				this.dtError_QuFeiItem = base.BeginInsert(this.tableName, this.fieldList);
			}
			else
			{
				this.dtError_QuFeiItem.Clear();
			}
			if (this.BidItems == null)
			{
				// Fallback load used when the public CheckItem has not run. It keeps every fee
				// rather than the six-name subset.
				this.BidItems = new PingBiao_TB_FeiYongWJ(this).GetItems(BiaoDuanGuid, DanWeiGuid);
			}
			// A DanWeiGCNo with no entry gets an empty dictionary, so the fee loop below compares
			// nothing for it.
			Dictionary<string, PingBiao_TB_FeiYongWJ> bidFees;
			if (this.BidItems.ContainsKey(DanWeiGCNo))
			{
				bidFees = this.BidItems[DanWeiGCNo];
			}
			else
			{
				bidFees = new Dictionary<string, PingBiao_TB_FeiYongWJ>();
			}
			Dictionary<string, PingBiao_TB_FeiYongWJ> tenderFees;
			if (!base.IsAccess() && !base.IsSqlite())
			{
				if (this.TenderItems == null)
				{
					this.TenderItems = new PingBiao_TB_FeiYongWJ(this).GetItems(BiaoDuanGuid, "Select * from PingBiao_Eval_QuFeiItem where IsDelFlag = 0");
				}
				if (this.TenderItems.ContainsKey(DanWeiGCNo))
				{
					tenderFees = this.TenderItems[DanWeiGCNo];
				}
				else
				{
					tenderFees = new Dictionary<string, PingBiao_TB_FeiYongWJ>();
				}
			}
			else
			{
				if (this.TenderItems == null)
				{
					this.TenderItems = new PingBiao_TB_FeiYongWJ(this).GetItems(BiaoDuanGuid, "Select * from PingBiao_Eval_QuFeiItem where IsDelFlag = '0'");
				}
				if (this.TenderItems.ContainsKey(DanWeiGCNo))
				{
					tenderFees = this.TenderItems[DanWeiGCNo];
				}
				else
				{
					tenderFees = new Dictionary<string, PingBiao_TB_FeiYongWJ>();
				}
			}
			foreach (KeyValuePair<string, PingBiao_TB_FeiYongWJ> keyValuePair in tenderFees)
			{
				string feiYongName = keyValuePair.Value.FeiYongName;
				string feiYongXType = keyValuePair.Value.FeiYongXType;
				string isOK = "1";
				// Each tender fee is looked up in the bid by its FeiYongXType. A fee that the bid
				// lacks produces no row.
				if (!bidFees.ContainsKey(feiYongXType))
				{
					continue;
				}
				decimal tiaoZhengPrice = 0m;
				decimal guiDingFeiLv = System.Convert.ToDecimal(keyValuePair.Value.FeiLv);
				// The bid total is rounded to two places, so the comparison below is made at cent
				// precision.
				decimal touBiaoPrice = Math.Round(System.Convert.ToDecimal(bidFees[feiYongXType].TotalPrice), 2, MidpointRounding.AwayFromZero);
				decimal quFeiJS = System.Convert.ToDecimal(bidFees[feiYongXType].QuFeiJS);
				decimal feiLv = System.Convert.ToDecimal(bidFees[feiYongXType].FeiLv);
				// The expected amount is the bid's base times the prescribed rate, rounded half
				// away from zero. For example, base 1000 and rate 0.035 give 35.00. A bid total of
				// 34.50 then sets IsOK to "0" and the adjustment to 35.00 - 34.50 = 0.50.
				decimal calPrice = Math.Round(System.Convert.ToDecimal(quFeiJS * guiDingFeiLv), 2, MidpointRounding.AwayFromZero);
				decimal feiYongPrice = quFeiJS;
				if (touBiaoPrice != calPrice)
				{
					isOK = "0";
					tiaoZhengPrice = System.Convert.ToDecimal(Math.Round(calPrice, 2, MidpointRounding.AwayFromZero) - Math.Round(touBiaoPrice, 2, MidpointRounding.AwayFromZero));
				}
				// A bid rate that differs from the prescribed rate also fails the item, but the
				// adjustment stays zero when the amounts agree.
				if (System.Convert.ToDecimal(feiLv) != System.Convert.ToDecimal(guiDingFeiLv))
				{
					isOK = "0";
				}
				this.InsertError_QuFei(ref this.dtError_QuFeiItem, BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, feiYongName, feiYongXType, quFeiJS, feiLv, touBiaoPrice, guiDingFeiLv, calPrice, feiYongPrice, isOK, tiaoZhengPrice);
			}
			DataView qdItems = new DataView();
			// Bid list steps sorted numerically by PosNo1 and then PosNo2. Only steps whose
			// TiaoMuBianMa matches a tender item are used below.
			DataView qdSteps = base.ExecuteDataView("select * from PingBiao_TB_QDStep where BiaoDuanGuid = ? and DanWeiGuid = ? order by CAST(PosNo1 as int) ASC,CAST(PosNo2 as int) ASC", base.AddParas(new object[]
			{
				BiaoDuanGuid,
				DanWeiGuid,
				DanWeiGCNo
			}));
			// Only this query filters the tender list items by the deletion flag.
			if (!base.IsAccess() && !base.IsSqlite())
			{
				qdItems = base.ExecuteDataView("select * from PingBiao_Eval_QD_Item where BiaoDuanGuid = ? and IsDelFlag = ? and [GCS?] =? ", base.AddParas(new object[]
				{
					BiaoDuanGuid,
					"0",
					DanWeiGCNo
				}));
			}
			else
			{
				qdItems = base.ExecuteDataView("select * from PingBiao_Eval_QD_Item where BiaoDuanGuid = ? and [GCS?] =? ", base.AddParas(new object[]
				{
					BiaoDuanGuid,
					DanWeiGCNo
				}));
			}
			for (int i = 0; i < qdItems.Count; i++)
			{
				DB_PingBiao_Eval_QuFeiCheck_HeFei_XDEV2.RowMatcher rowMatcher = new DB_PingBiao_Eval_QuFeiCheck_HeFei_XDEV2.RowMatcher();
				string con = qdItems[i]["ChengBaoNei"].ToString();
				rowMatcher.RowKey = qdItems[i]["TiaoMuBianMa"].ToString();
				string isOK = "1";
				// Only the first matching step is compared, so when codes are duplicated the
				// earliest by PosNo1 and PosNo2 wins.
				DataView filterDv = base.GetFilterDv(qdSteps, new Predicate<DataRowView>(rowMatcher.MatchesKey));
				if (filterDv.Count == 0)
				{
					continue;
				}
				decimal tiaoZhengPrice2 = 0m;
				// The tender item's Calprice is the prescribed unit price. decimal.Zero is passed
				// as the fallback value.
				decimal guiDingPrice = Alvorio.PingBiao.QingBiao.ComFunction.ToDecimalNew(qdItems[i]["Calprice"].ToString(), decimal.Zero);
				decimal totalPrice = Math.Round(Alvorio.PingBiao.QingBiao.ComFunction.ToDecimalNew(filterDv[0]["TotalPrice"].ToString(), decimal.Zero), 2, MidpointRounding.AwayFromZero);
				decimal quantity = Alvorio.PingBiao.QingBiao.ComFunction.ToDecimalNew(filterDv[0]["Quantity"].ToString(), decimal.Zero);
				decimal bidPrice = Alvorio.PingBiao.QingBiao.ComFunction.ToDecimalNew(filterDv[0]["Calprice"].ToString(), decimal.Zero);
				// For example, quantity 12.5 at a prescribed unit price of 80 gives 1000.00. A bid
				// total of 990.00 then fails with an adjustment of 10.00.
				decimal computedPrice = Math.Round(quantity * guiDingPrice, 2, MidpointRounding.AwayFromZero);
				decimal feiYongPrice2 = quantity;
				if (totalPrice != computedPrice)
				{
					isOK = "0";
					tiaoZhengPrice2 = Math.Round(computedPrice, 2, MidpointRounding.AwayFromZero) - Math.Round(totalPrice, 2, MidpointRounding.AwayFromZero);
				}
				// A bid unit price that differs from the prescribed one fails the item even when
				// the totals agree.
				if (bidPrice != guiDingPrice)
				{
					isOK = "0";
				}
				// For list items, the ChengBaoNei text fills the name column and the item code
				// fills the type column.
				this.InsertError_QuFei(ref this.dtError_QuFeiItem, BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, con, rowMatcher.RowKey, quantity, bidPrice, totalPrice, guiDingPrice, computedPrice, feiYongPrice2, isOK, tiaoZhengPrice2);
			}
			// Rows are saved in batches of 500, and only when at least one row was produced.
			if (this.dtError_QuFeiItem.Rows.Count > 0)
			{
				base.ExecDBSaveTable_SqlBulkCopy(this.dtError_QuFeiItem, this.tableName, 500, this.fieldList);
			}
		}

		/// <summary>
		/// Appends one result row with a fresh Guid first. Rows.Add maps the array by position, so
		/// the order of the values must follow the table's column order.
		/// </summary>
		public void InsertError_QuFei(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string QuFeiName, string FeiyongxLb, decimal QuFeiJS, decimal FeiLv, decimal TouBiaoPriced, decimal GuiDingFl, decimal CalPrice, decimal FeiYongPrice, string IsOK, decimal TiaoZhengPrice)
		{
			object[] array = new object[]
			{
				Guid.NewGuid().ToString(),
				BiaoDuanGuid,
				DanWeiGCNo,
				DanWeiGCName,
				DanWeiGuid,
				DanWeiName,
				QuFeiName,
				FeiyongxLb,
				QuFeiJS,
				FeiLv,
				TouBiaoPriced,
				GuiDingFl,
				CalPrice,
				FeiYongPrice,
				IsOK,
				TiaoZhengPrice
			};
			dtError.Rows.Add(array);
		}

		/// <summary>
		/// Holds the code to search for, so that MatchesKey can serve as the Predicate passed to
		/// GetFilterDv.
		/// </summary>
		private sealed class RowMatcher
		{
			public string RowKey;

			internal bool MatchesKey(DataRowView row)
			{
				// object.Equals compares the cell value with the string key, so a DBNull cell
				// never matches.
				return object.Equals(row["TiaoMuBianMa"], RowKey);
			}
		}
	}
}
