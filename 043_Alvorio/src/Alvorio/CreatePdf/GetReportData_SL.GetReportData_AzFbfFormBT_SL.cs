using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_SL
    {
        /// <summary>
        /// Appends report rows for one list of bill items to the caller's ListDicData and returns
        /// that same list. Items are visited in list order, and only those that WriteCommon.isHasBh
        /// accepts for code "010201002" produce a row. Data items become heading rows, with only
        /// xh, bh, mc, hj and bz filled. Fbfx items become full rows with quantity, unit-price and
        /// split-amount columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Dictionary<string, string>> GetReportData_AzFbfFormBT_SL(List<DataBaseInterFace.Model.QingBiaoData> listqdxm, List<Dictionary<string, string>> ListDicData)
        {
            decimal hjAll = 0M;
            // Holds the level of the previously visited item and is passed to GetXh as the prior
            // level. It starts at -1 because no item has been seen before the first one.
            int iLevel = -1;
            // Counter state that GetXh reads and updates across the whole loop. It is created
            // fresh on each call, so numbering restarts for every report built.
            Dictionary<int, int> rateYY_Xh_SL = new Dictionary<int, int>();
            string xh = "";
            Dictionary<string, string> dicData = new Dictionary<string, string>();

            foreach (DataBaseInterFace.Model.QingBiaoData qbData in listqdxm)
            {
                // GetXh runs before iLevel is overwritten, so it compares the current level
                // against the previous item's level. It also runs before the isHasBh filter, so
                // skipped items still advance the numbering and the remembered level.
                xh = WriteCommon.GetXh(rateYY_Xh_SL, qbData.Level, iLevel);
                iLevel = qbData.Level;
                if (WriteCommon.isHasBh(listqdxm, qbData, "010201002"))
                {
                    // A new dictionary is created for each row because every row object is added
                    // to the output list. Reusing one instance would make all list entries point
                    // to the same row.
                    dicData = new Dictionary<string, string>();
                    dicData.Add("xh", xh);
                    if (qbData.DataType == DataBaseInterFace.Model.EnumDataType.Data)
                    {
                        dicData.Add("bh", qbData.Bh);
                        dicData.Add("mc", qbData.Mc);
                        dicData.Add("dw", "");
                        dicData.Add("sl", "");
                        dicData.Add("sbf", "");
                        dicData.Add("dj1", "");
                        dicData.Add("dj", "");
                        dicData.Add("hj2", "");
                        dicData.Add("hj1", "");
                        dicData.Add("hj", WriteCommon.ConvertToJe(qbData.Hj.ToString()));
                        // The indexer requires a "bz" entry in the item's DicData; if it is
                        // missing, a KeyNotFoundException is thrown.
                        dicData.Add("bz", qbData.DicData["bz"]);
                        dicData.Add("fbcch", "");
                        // Only a heading whose own Fbcch equals the code has its hj replaced by a
                        // sum. Other headings keep their own Hj.
                        if (qbData.Fbcch == "010201002")
                        {
                            hjAll = 0M;
                            foreach (DataBaseInterFace.Model.QingBiaoData data in WriteCommon.GetChildren(listqdxm, qbData))
                            {
                                if (data.Bh == "010201002")
                                {
                                    hjAll += data.Hj;
                                }
                            }
                            // The heading's hj becomes the rounded sum of the Hj of its children
                            // that carry the same code. The total hjAll is reset for each heading
                            // before its children are summed.
                            dicData["hj"] = WriteCommon.ConvertToJe(WriteCommon.MathRound(hjAll, 2).ToString());
                        }
                        ListDicData.Add(dicData);
                    }
                    else if (qbData.DataType == DataBaseInterFace.Model.EnumDataType.Fbfx)
                    {
                        dicData.Add("bh", qbData.Bh);
                        // The display name joins three parts with underscores: Mc "Pile", Xmtz
                        // "D800" and the spec "C30" give "Pile_D800_C30".
                        dicData.Add("mc", qbData.Mc + "_" + qbData.Xmtz + "_" + qbData.DicData["specsxznamecch"]);
                        dicData.Add("dw", qbData.Dw);
                        dicData.Add("sl", WriteCommon.TrimDouble(qbData.Sl.ToString()));
                        dicData.Add("sbf", qbData.Sbf.ToString());
                        // dj1 is the unit price without the equipment part: Dj 120.50 minus Sbf
                        // 20.25 gives 100.25, rounded to two places.
                        dicData.Add("dj1", WriteCommon.ConvertToJe(WriteCommon.MathRound((qbData.Dj - qbData.Sbf), 2).ToString()));
                        dicData.Add("dj", WriteCommon.ConvertToJe(qbData.Dj.ToString()));
                        // hj2 is unit price times quantity. For example, Dj 10.5 and Sl 4 give
                        // 42.00.
                        dicData.Add("hj2", WriteCommon.ConvertToJe(WriteCommon.MathRound(qbData.Dj * qbData.Sl, 2).ToString()));
                        // hj1 is whatever part of the stored total that price times quantity does
                        // not cover. For example, Hj 50, Dj 10.5 and Sl 4 give 8.00.
                        dicData.Add("hj1", WriteCommon.ConvertToJe(WriteCommon.MathRound((qbData.Hj - qbData.Dj * qbData.Sl), 2).ToString()));
                        dicData.Add("hj", WriteCommon.ConvertToJe(qbData.Hj.ToString()));
                        dicData.Add("bz", qbData.DicData["bz"]);
                        dicData.Add("fbcch", qbData.DicData["fbcch"]);
                        hjall += qbData.Hj;
                        ListDicData.Add(dicData);
                    }
                }
            }
            // The returned list is the same instance that was passed in, so the caller's list
            // already holds the new rows.
            return ListDicData;
        }

        /// <summary>
        /// Builds one table of measure items in two groups: items with Xmlb "桩身类" first, then those
        /// with "其他项目". Items of any other category are left out. Both groups are summed into a
        /// single rounded total, zj, stored in the table's separate row map.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> GetReportData_Csxm_SL(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            List<TableContext> json = new List<TableContext>();
            TableContext repData = new TableContext();
            repData.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dicData = new Dictionary<string, string>();
            // The sequence number is shared by both loops, so numbering continues across the
            // groups. With three pile rows, the first other-item row gets xh 4.
            int xh = 1;
            decimal hj = 0.00M;
            foreach (DataBaseInterFace.Model.QingBiaoData qdData in gc.ListCsxm.Where(x => x.Xmlb == "桩身类"))
            {
                dicData = new Dictionary<string, string>();
                dicData.Add("xh", xh.ToString());
                dicData.Add("mc", qdData.Mc);
                dicData.Add("hj", WriteCommon.ConvertToJe(qdData.Hj.ToString()));
                dicData.Add("bz", qdData.DicData["bz"]);
                if (qdData.Xmlb == "桩身类")
                {
                    hj += qdData.Hj;
                }
                repData.GetRowMaps().Add(dicData);
                xh++;
            }
            foreach (DataBaseInterFace.Model.QingBiaoData qdData in gc.ListCsxm.Where(x => x.Xmlb == "其他项目"))
            {
                dicData = new Dictionary<string, string>();
                dicData.Add("xh", xh.ToString());
                dicData.Add("mc", qdData.Mc);
                dicData.Add("hj", WriteCommon.ConvertToJe(qdData.Hj.ToString()));
                dicData.Add("bz", qdData.DicData["bz"]);
                hj += qdData.Hj;
                repData.GetRowMaps().Add(dicData);
                xh++;
            }
            // The row map is separate from the row list and carries only the summary value zj.
            repData.SetRowMap(new Dictionary<string, string>());
            repData.GetRowMap().Add("zj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));

            json.Add(repData);
            return json;
        }
        /// <summary>
        /// Builds one table from the other-item list, copying each item's own Xh as the sequence
        /// number. Items with Bh "019" are excluded from both the rows and the total. zjdx is added
        /// to the summary map as an empty value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> GetReportData_Qtxm_SL(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            List<TableContext> json = new List<TableContext>();
            TableContext repData = new TableContext();
            repData.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dicData = new Dictionary<string, string>();
            decimal hj = 0.00M;
            // Because the filter is applied here, an item with Bh "019" contributes nothing to zj.
            foreach (DataBaseInterFace.Model.QingBiaoData qdData in gc.ListQtxm.Where(x => x.Bh != "019"))
            {

                dicData = new Dictionary<string, string>();
                dicData.Add("xh", qdData.Xh);
                dicData.Add("mc", qdData.Mc);
                dicData.Add("hj", WriteCommon.ConvertToJe(qdData.Hj.ToString()));
                dicData.Add("bz", qdData.DicData["bz"]);
                hj += qdData.Hj;
                repData.GetRowMaps().Add(dicData);
            }
            repData.SetRowMap(new Dictionary<string, string>());
            repData.GetRowMap().Add("zj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            repData.GetRowMap().Add("zjdx", "");

            json.Add(repData);
            return json;
        }
        /// <summary>
        /// Builds one table from ListQtxmEx, excluding Bh "024" and "025". Each remaining item
        /// emits three kinds of rows: a header row with only xh and mc filled, one row per child,
        /// and a closing subtotal row named after the item plus "小计".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> GetReportData_Jrg_SL(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            List<TableContext> json = new List<TableContext>();
            TableContext repData = new TableContext();
            repData.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dicData = new Dictionary<string, string>();
            decimal hj = 0.00M;
            foreach (DataBaseInterFace.Model.QingBiaoData qdData in gc.ListQtxmEx.Where(x => x.Bh != "024" && x.Bh != "025"))
            {

                dicData = new Dictionary<string, string>();
                dicData.Add("xh", qdData.Xh);
                dicData.Add("mc", qdData.Mc);
                // This column key comes from DecryptPayloadText(22160). Header and subtotal rows
                // leave it empty, while child rows copy the value stored under the same key in the
                // child's DicData.
                dicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(22160), "");
                dicData.Add("dw", "");
                dicData.Add("sl", "");
                dicData.Add("dj", "");
                dicData.Add("hj", "");
                dicData.Add("bz", "");
                repData.GetRowMaps().Add(dicData);
                foreach (DataBaseInterFace.Model.QingBiaoData data in qdData.Children)
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("xh", data.Xh);
                    dicData.Add("mc", data.Mc);
                    dicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(22160), data.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22160)]);
                    dicData.Add("dw", data.Dw);
                    dicData.Add("sl", WriteCommon.ConvertToJe(data.Sl.ToString()));
                    dicData.Add("dj", WriteCommon.ConvertToJe(data.Dj.ToString()));
                    dicData.Add("hj", WriteCommon.ConvertToJe(data.Hj.ToString()));
                    dicData.Add("bz", data.DicData["bz"]);
                    // The grand total accumulates child Hj values, but each subtotal row shows the
                    // parent's own Hj. If a parent's Hj differs from the sum of its children, zj
                    // will not equal the sum of the subtotal rows.
                    hj += data.Hj;
                    repData.GetRowMaps().Add(dicData);
                }
                dicData = new Dictionary<string, string>();
                dicData.Add("xh", "");
                dicData.Add("mc", qdData.Mc + "小计");
                dicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(22160), "");
                dicData.Add("dw", "");
                dicData.Add("sl", "");
                dicData.Add("dj", "");
                dicData.Add("hj", WriteCommon.ConvertToJe(qdData.Hj.ToString()));
                dicData.Add("bz", "");
                repData.GetRowMaps().Add(dicData);
            }
            // zj is the children's total rounded to two places and formatted the same way as the
            // row amounts.
            repData.SetRowMap(new Dictionary<string, string>());
            repData.GetRowMap().Add("zj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));

            json.Add(repData);
            return json;
        }
    }
}
