/*
 * Builds table data for three report pages from one ReportData. Each method creates a
 * TableContext, fills its single RowMap with header values (the unit name, and the project type
 * from the parent project's DicData), then appends one dictionary per printed row to RowMaps,
 * keyed by column name. WriteCsHj_SHST sums the je amounts of ListCsxm rows into four totals and a
 * grand total. WriteFbfx_ZB_SHST and WriteDjcs_ZB_SHST copy ListFbfx and ListCsxm rows through,
 * expanding BlankRow groups into their Children and filtering List rows to one chosen level. The
 * methods share no state, so they can be called in any order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    internal class GetReportData_FJ
    {

        /// <summary>
        /// Returns a page whose header also carries the rounded grand total under je, and whose
        /// four rows hold, in order, jeyk, dbjeyk, sxedk and dbsxedk, each formatted through
        /// WriteCommon.ConvertToJe.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportModels2.TableContext WriteCsHj_SHST(ReportData gc, string args1, string args2)
        {

            ReportModels2.TableContext pageData = new ReportModels2.TableContext();
            // RowMaps and RowMap are set here, before any row or header value is added through the
            // getters.
            pageData.SetRowMaps(new List<Dictionary<string, string>>());
            pageData.SetRowMap(new Dictionary<string, string>());
            pageData.GetRowMap().Add("mc", "单位名称：" + gc.Mc);
            // gc.xmParent.Xmxx.DicData must already hold a gclx entry, because this lookup happens
            // before any row is built.
            pageData.GetRowMap().Add("gclx", "工程类型：" + gc.xmParent.Xmxx.DicData["gclx"]);



            Dictionary<string, string> data = new Dictionary<string, string>();
            pageData.SetNameList(new List<string>());



            decimal csjy;
            decimal dbsxedk;
            decimal sxedk;
            decimal dbjeyk;
            decimal jeyk;

            // Every total starts at zero, so a ListCsxm with no matching rows yields 0 in every
            // row and in the grand total.
            csjy = 0;
            dbsxedk = 0;
            sxedk = 0;
            dbjeyk = 0;
            jeyk = 0;
            // Project-level rows (IsPrj true) feed only dbsxedk. Rows with an empty DicData are
            // passed over, so only filled rows need a je entry.
            foreach (QingBiaoData qb in gc.ListCsxm.Where((o) => { return o.IsPrj == true; }))
            {
                if (qb.DicData.Count > 0)
                {
                    dbsxedk += WriteCommon.ConvertToDecimal(qb.DicData["je"]);
                }
            }
            // Non-project rows count only when their zbzjlx equals the fixed label. Each such je
            // is added to both jeyk and dbjeyk.
            foreach (QingBiaoData qb in gc.ListCsxm.Where((o) => { return o.IsPrj == false; }))
            {
                if (qb.DicData.Count > 0 && qb.DicData["zbzjlx"] == "担保书")
                {
                    jeyk += WriteCommon.ConvertToDecimal(qb.DicData["je"]);
                    dbjeyk += WriteCommon.ConvertToDecimal(qb.DicData["je"]);
                }
            }
            // This pass uses the same filter as the one above and adds each matching je to jeyk
            // again and to sxedk.
            foreach (QingBiaoData qb in gc.ListCsxm.Where((o) => { return o.IsPrj == false; }))
            {
                if (qb.DicData.Count > 0 && qb.DicData["zbzjlx"] == "担保书")
                {
                    jeyk += WriteCommon.ConvertToDecimal(qb.DicData["je"]);
                    sxedk += WriteCommon.ConvertToDecimal(qb.DicData["je"]);
                }
            }

            // For example, one IsPrj row with je 100 and one matching non-project row with je 50
            // give dbsxedk 100, dbjeyk 50, sxedk 50, jeyk 100 and csjy 200.
            csjy = jeyk + dbsxedk;


            // Each row gets a fresh dictionary because RowMaps keeps a reference to every
            // dictionary added, so reusing one would leave every row showing the last values.
            data = new Dictionary<string, string>();
            data.Add("xh", "1");
            data.Add("mc", "单位预缴保证金");
            data.Add("je", WriteCommon.ConvertToJe(jeyk.ToString()));
            pageData.GetRowMaps().Add(data);

            data = new Dictionary<string, string>();
            data.Add("xh", "2");
            data.Add("mc", "单位质保保证金");
            data.Add("je", WriteCommon.ConvertToJe(dbjeyk.ToString()));
            pageData.GetRowMaps().Add(data);

            data = new Dictionary<string, string>();
            data.Add("xh", "3");
            data.Add("mc", "单位清算退还保证金");
            data.Add("je", WriteCommon.ConvertToJe(sxedk.ToString()));
            pageData.GetRowMaps().Add(data);

            data = new Dictionary<string, string>();
            data.Add("xh", "4");
            data.Add("mc", "单位清算退还质量保证金");
            data.Add("je", WriteCommon.ConvertToJe(dbsxedk.ToString()));
            pageData.GetRowMaps().Add(data);

            // Only the grand total is rounded to two places before formatting; the four row
            // amounts go to ConvertToJe unrounded.
            pageData.GetRowMap().Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(csjy, 2).ToString()));


            return pageData;
        }



        /// <summary>
        /// Lists the ListFbfx rows for one page. BlankRow entries become group headings followed by
        /// their Children, and List entries at the chosen level become item rows; rows of any other
        /// DataType are skipped. Every row carries the same twelve keys, with jgsls, je, slhsje,
        /// fbgclx and bz left empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportModels2.TableContext WriteFbfx_ZB_SHST(ReportData gc, string args1, string args2)
        {

            ReportModels2.TableContext pageData = new ReportModels2.TableContext();
            pageData.SetRowMaps(new List<Dictionary<string, string>>());
            pageData.SetRowMap(new Dictionary<string, string>());
            pageData.GetRowMap().Add("mc", "单位名称：" + gc.Mc);
            pageData.GetRowMap().Add("gclx", "工程类型：" + gc.xmParent.Xmxx.DicData["gclx"]);



            Dictionary<string, string> data = new Dictionary<string, string>();
            pageData.SetNameList(new List<string>());


            #region 所有合计不用求和,直接传
            // Chooses the one list level to print. The level stays -1, meaning every list row is
            // printed, unless some List row has a level other than 1. Otherwise it takes the Level
            // of the first List row that is not level 1 and whose ColNo is -1 or even, if any.
            int level = -1;
            // For example, List rows at level 1, level 2 with ColNo 3, and level 3 with ColNo 4
            // give level 3, so only level-3 List rows print. If every non-level-1 row had an odd
            // ColNo, FirstOrDefault returns null and level stays -1.
            if (gc.ListFbfx.Any((o) => { return o.DataType == EnumDataType.List && o.Level != 1; }))
                level = gc.ListFbfx.FirstOrDefault((o) => { return o.DataType == EnumDataType.List && o.Level != 1 && (o.ColNo == -1 ? true : (o.ColNo & 1) == 0); })?.Level ?? -1;

            foreach (QingBiaoData qbData in gc.ListFbfx)
            {
                // A BlankRow prints its own Mc in the mc, hjje and kcl columns and records it in
                // NameList. Its Children are printed whatever their Level, since the level filter
                // applies only to List rows met directly in the outer loop.
                if (qbData.DataType == EnumDataType.BlankRow)
                {
                    data = new Dictionary<string, string>();
                    data.Add("xh", "");
                    data.Add("bh", "");
                    data.Add("mc", qbData.Mc);
                    data.Add("hjje", qbData.Mc);
                    data.Add("kcl", qbData.Mc);
                    data.Add("dw", "");
                    data.Add("sl", "");
                    data.Add("jgsls", "");
                    data.Add("je", "");
                    data.Add("slhsje", "");
                    data.Add("fbgclx", "");
                    data.Add("bz", "");
                    pageData.GetRowMaps().Add(data);

                    pageData.GetNameList().Add(qbData.Mc);

                    // Child rows take hjje from the rgclf entry of DicData, and sl from the Sl
                    // property formatted as an amount.
                    foreach (QingBiaoData qbList in qbData.Children)
                    {
                        data = new Dictionary<string, string>();
                        data.Add("xh", qbList.Xh);
                        data.Add("bh", qbList.Bh);
                        data.Add("mc", qbList.Mc);
                        data.Add("hjje", qbList.DicData["rgclf"]);
                        data.Add("kcl", qbList.DicData["kcl"]);
                        data.Add("dw", qbList.Dw);
                        data.Add("sl", WriteCommon.ConvertToJe(qbList.Sl.ToString()));
                        data.Add("jgsls", "");
                        data.Add("je", "");
                        data.Add("slhsje", "");
                        data.Add("fbgclx", "");
                        data.Add("bz", "");
                        pageData.GetRowMaps().Add(data);
                    }
                    // The continue keeps a BlankRow from also reaching the List check below.
                    continue;
                }
                if (qbData.DataType == EnumDataType.List)
                {
                    // With level -1 every List row prints; otherwise only rows at exactly that
                    // level do, and rows at any other depth are left out.
                    if (level == -1 || qbData.Level == level)
                    {
                        data = new Dictionary<string, string>();
                        data.Add("xh", qbData.Xh);
                        data.Add("bh", qbData.Bh);
                        data.Add("mc", qbData.Mc);
                        data.Add("hjje", qbData.DicData["rgclf"]);
                        data.Add("kcl", qbData.DicData["kcl"]);
                        data.Add("dw", qbData.Dw);
                        data.Add("sl", WriteCommon.ConvertToJe(qbData.Sl.ToString()));
                        data.Add("jgsls", "");
                        data.Add("je", "");
                        data.Add("slhsje", "");
                        data.Add("fbgclx", "");
                        data.Add("bz", "");
                        pageData.GetRowMaps().Add(data);
                    }
                }

                #endregion



            }




            return pageData;
        }



        /// <summary>
        /// Uses the same layout as WriteFbfx_ZB_SHST, but over the non-project rows of ListCsxm.
        /// Each row has ten keys (no fbgclx or bz), and the quantity is read from DicData["sl"]
        /// instead of the Sl property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportModels2.TableContext WriteDjcs_ZB_SHST(ReportData gc, string args1, string args2)
        {

            ReportModels2.TableContext pageData = new ReportModels2.TableContext();
            pageData.SetRowMaps(new List<Dictionary<string, string>>());
            pageData.SetRowMap(new Dictionary<string, string>());
            pageData.GetRowMap().Add("mc", "单位名称：" + gc.Mc);
            pageData.GetRowMap().Add("gclx", "工程类型：" + gc.xmParent.Xmxx.DicData["gclx"]);



            Dictionary<string, string> data = new Dictionary<string, string>();
            pageData.SetNameList(new List<string>());


            #region 所有合计不用求和,直接传
            int level = -1;
            // The level is picked from every ListCsxm row, IsPrj ones included, while the loop
            // below visits only rows with IsPrj false.
            if (gc.ListCsxm.Any((o) => { return o.DataType == EnumDataType.List && o.Level != 1; }))
                level = gc.ListCsxm.FirstOrDefault((o) => { return o.DataType == EnumDataType.List && o.Level != 1 && (o.ColNo == -1 ? true : (o.ColNo & 1) == 0); })?.Level ?? -1;

            foreach (QingBiaoData qbData in gc.ListCsxm.Where((o) => { return o.IsPrj == false; }))
            {
                if (qbData.DataType == EnumDataType.BlankRow)
                {
                    data = new Dictionary<string, string>();
                    data.Add("xh", "");
                    data.Add("bh", "");
                    data.Add("mc", qbData.Mc);
                    data.Add("hjje", qbData.Mc);
                    data.Add("kcl", qbData.Mc);
                    data.Add("dw", "");
                    data.Add("sl", "");
                    data.Add("jgsls", "");
                    data.Add("je", "");
                    data.Add("slhsje", "");
                    pageData.GetRowMaps().Add(data);

                    pageData.GetNameList().Add(qbData.Mc);

                    foreach (QingBiaoData qbList in qbData.Children)
                    {
                        data = new Dictionary<string, string>();
                        data.Add("xh", qbList.Xh);
                        data.Add("bh", qbList.Bh);
                        data.Add("mc", qbList.Mc);
                        data.Add("hjje", qbList.DicData["rgclf"]);
                        data.Add("kcl", qbList.DicData["kcl"]);
                        data.Add("dw", qbList.Dw);
                        // Here sl is the string stored in DicData, passed straight to ConvertToJe
                        // rather than taken from a numeric property.
                        data.Add("sl", WriteCommon.ConvertToJe(qbList.DicData["sl"]));
                        data.Add("jgsls", "");
                        data.Add("je", "");
                        data.Add("slhsje", "");
                        pageData.GetRowMaps().Add(data);
                    }
                    continue;
                }
                if (qbData.DataType == EnumDataType.List)
                {
                    // The same level rule as above applies: with -1 every non-project List row
                    // prints, otherwise only rows at that exact Level do.
                    if (level == -1 || qbData.Level == level)
                    {
                        data = new Dictionary<string, string>();
                        data.Add("xh", qbData.Xh);
                        data.Add("bh", qbData.Bh);
                        data.Add("mc", qbData.Mc);
                        data.Add("hjje", qbData.DicData["rgclf"]);
                        data.Add("kcl", qbData.DicData["kcl"]);
                        data.Add("dw", qbData.Dw);
                        data.Add("sl", WriteCommon.ConvertToJe(qbData.DicData["sl"]));
                        data.Add("jgsls", "");
                        data.Add("je", "");
                        data.Add("slhsje", "");
                        pageData.GetRowMaps().Add(data);
                    }
                }

                #endregion



            }




            return pageData;
        }

    }

}
