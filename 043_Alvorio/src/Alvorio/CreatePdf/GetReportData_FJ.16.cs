/*
 * Builds the price-budget table for one ReportData as a TableContext. It holds a header map with
 * the purchase and unit names, then a list of rows: a total row, a row for the fee items that take
 * part in the calculation, and one row per entry of gc.ListGfsj. The method walks ListGfsj three
 * times, once per sum and once for the rows, and formats amounts through WriteCommon. The grand
 * total of every entry is written into the header map last.
 */
using DataBaseInterFace.Dao;
using DataBaseInterFace.Model;
using ReportModels2;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    class GetReportData_FJ
    {
        #region 写入费用数据

        /// <summary>
        /// 写入费用数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteGfSj_ZB_SH(ReportData gc, string args1, string args2)
        {
            TableContext rd = new TableContext();
            // The row list must exist before the Add calls below, which append to whatever
            // GetRowMaps returns.
            rd.SetRowMaps(new List<Dictionary<string, string>>());

            //工程名称
            rd.SetRowMap(new Dictionary<string, string>());
            rd.GetRowMap().Add("purchaseName", "采购名称：" + gc.Mc);
            rd.GetRowMap().Add("unitname", "采购单位名称：" + gc.xmParent.Xmxx.DicData["unitname"]);
            rd.SetNameList(new List<string>());

            // Unlike hej, this sums every entry, including Fylb "4".
            decimal sumhj = 0;

            //合同金额
            decimal hej = 0;
            // Entries with Fylb "4" are left out of the contract total. For example, entries of
            // 100 (Fylb "1") and 50 (Fylb "4") give hej = 100, while sumhj ends at 150.
            foreach (var temp in gc.ListGfsj)
            {
                if (temp.Fylb != "4")
                {
                    hej = hej + temp.Hj;
                }
            }

            decimal canhej = 0;
            foreach (var temp in gc.ListGfsj)
            {
                // Only Fylb "1" entries whose cblb is one of the two entered kinds count toward
                // canhej.
                if (temp.Fylb == "1")
                {
                    if (temp.DicData["cblb"] == "录入金额" || temp.DicData["cblb"] == "录入费用")
                        canhej = canhej + temp.Hj;
                }
            }

            //合计
            Dictionary<string, string> tempdic = new Dictionary<string, string>();
            // The xmlx values tag row kinds: "1" total, "2" participating items, "3,Xh" ordinary
            // items with their sequence number, "4" entered-amount items and "5" Fylb "4" items.
            tempdic.Add("xmlx", "1");
            tempdic.Add("purchaseName", "价格预算（报价）表");
            tempdic.Add("purchaseCost", "");
            tempdic.Add("purchasePrice", "");
            tempdic.Add("preBudget", WriteCommon.ConvertToJe(hej.ToString()));
            rd.GetRowMaps().Add(tempdic);

            //参与计算的费用项目
            tempdic = new Dictionary<string, string>();
            tempdic.Add("xmlx", "2");
            tempdic.Add("purchaseName", "其中：参与计算的费用项目");
            tempdic.Add("purchaseCost", "");
            tempdic.Add("purchasePrice", "");
            tempdic.Add("preBudget", WriteCommon.ConvertToJe(canhej.ToString()));
            rd.GetRowMaps().Add(tempdic);

            #region 写入费用清表

            foreach (var temp in gc.ListGfsj)
            {
                // A fresh map per entry keeps the rows from sharing one dictionary.
                tempdic = new Dictionary<string, string>();
                if (temp.Fylb != "4")
                { 
                    // Entries whose cblb is "录入费用" fall into the xmlx "3" branch, although canhej
                    // counts them.
                    if (temp.DicData["cblb"] != "录入金额")
                    {
                        tempdic.Add("xmlx", "3," + temp.Xh);
                        tempdic.Add("purchaseName", temp.Mc);
                        tempdic.Add("purchaseCost", temp.DicData["purchaseCost"]);
                        tempdic.Add("purchasePrice", WriteCommon.ConvertToFl(temp.Fl.ToString()));
                        tempdic.Add("preBudget", WriteCommon.ConvertToJe(temp.Hj.ToString()));
                    }
                    else
                    {
                        tempdic.Add("xmlx", "4");
                        tempdic.Add("purchaseName", temp.Mc);
                        tempdic.Add("purchaseCost", temp.DicData["purchaseCost"]);
                        tempdic.Add("purchasePrice", WriteCommon.ConvertToFl(temp.Fl.ToString()));
                        tempdic.Add("preBudget", WriteCommon.ConvertToJe(temp.Hj.ToString()));

                    }
                }
                else
                {
                    tempdic.Add("xmlx", "5");
                    tempdic.Add("purchaseName", temp.Mc);
                    tempdic.Add("purchaseCost", temp.DicData["purchaseCost"]);
                    tempdic.Add("purchasePrice", WriteCommon.ConvertToFl(temp.Fl.ToString()));
                    tempdic.Add("preBudget", WriteCommon.ConvertToJe(temp.Hj.ToString()));
                }
                sumhj = sumhj + temp.Hj;
                rd.GetRowMaps().Add(tempdic);
            }
            #endregion

            // Only this total goes through MathRound to two places. It differs from the first
            // row's hej whenever Fylb "4" entries exist.
            rd.GetRowMap().Add("preBudget", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumhj, 2).ToString()));
            return rd;
        }
        #endregion
    }
}
