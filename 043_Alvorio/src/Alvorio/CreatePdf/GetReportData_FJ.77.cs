/*
 * Builds the single-table data for a unit-project price summary report from a `ReportData` object,
 * returning a list that holds one `TableContext`. The table has a header row map and a list of
 * body row maps, each keyed by `isxh`, `col1`, `col3` and `col4`. The code first totals `gf` from
 * `ListQtxm`, then turns each `ListDwhz` entry into a body row, keeping one entry's amounts in
 * `fee1` and `fee2`. It prices the child resources of `ListFbfx` and `ListCsxm` against
 * `ListRcjhzMx` to get `cs`, and sums `ListQtxmEx` by `Lb`. Fixed summary rows follow, and their
 * set depends on `DicData["gclclfyje_sx"]`; the header's amount columns are filled only at the
 * end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.BLL;
using DataBaseInterFace.DBAccess;
using System.Data.SqlClient;
using DataBaseInterFace.Model;
using ReportModels2;
using System.Data;
using Alvorio.CreatePdf;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        #region 单位工程控制价汇总表

        /// <summary>
        /// 单位工程控制价汇总表
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteDwhz_YC(ReportData gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            // Holds the header through `GetRowMap` and the body rows through `GetRowMaps`, and
            // both must be set before anything is added to them.
            TableContext data = new TableContext();
            data.SetRowMaps(new List<Dictionary<string, string>>());
            data.SetRowMap(new Dictionary<string, string>());
            // Only `col1` goes into the header here; its `col3` and `col4` wait until `fee1`,
            // `fee2` and `gf` are final, at the end of the method.
            data.GetRowMap().Add("col1", "单位工程名称：" + gc.Mc + "        编号：" + gc.Bh + global::Resources.NativeCryptoHelper.DecryptPayloadText(20558));

            Dictionary<string, string> dic = new Dictionary<string, string>();
            // `gf` sums `Hj` over the `ListQtxm` entries whose `Xmlb` matches the category tested
            // below, and it feeds the `col4` of some body rows and of the header.
            decimal gf = 0;
            decimal clzg = 0;

            //暂估价
            decimal zgj = 0;
            decimal zc = 0;
            decimal pb = 0;

            //其他项目费用
            foreach (QingBiaoData fy in gc.ListQtxm)
            {
                if (fy.Xmlb == global::Resources.NativeCryptoHelper.DecryptPayloadText(14230))
                {
                    gf += fy.Hj;
                }

            }

            //暂列金额
            decimal fee1 = 0;
            decimal fee2 = 0;

            //工程量清单计价表取费设置选取的表格明细
            foreach (QingBiaoData fy in gc.ListDwhz)
            {
                // Entries in this category get no row at all, so they also never set `fee1` or
                // `fee2`.
                if (fy.Fylb == global::Resources.NativeCryptoHelper.DecryptPayloadText(14252))
                {
                    continue;
                }
                if (fy.Fylb == "4")
                {
                    // For `Fylb` "4" rows, `col4` ignores the entry's own `col4` and shows `gf`
                    // rounded to 2 places.
                    dic = new Dictionary<string, string>();
                    dic.Add("isxh", fy.Xh);
                    dic.Add("col1", fy.Mc);
                    dic.Add("col3", WriteCommon.ConvertToJe(fy.Hj.ToString()));
                    dic.Add("col4", WriteCommon.ConvertToJe(WriteCommon.MathRound(gf, 2).ToString()));
                    data.GetRowMaps().Add(dic);
                }
                else if (fy.Fylb == global::Resources.NativeCryptoHelper.DecryptPayloadText(21708))
                {
                    // In this category `col4` is `gf` plus the entry's `col4`, with an empty
                    // string read as 0; for example, `gf` = 1000 and `col4` "250.5" give 1250.50.
                    dic = new Dictionary<string, string>();
                    dic.Add("isxh", fy.Xh);
                    dic.Add("col1", fy.Mc);
                    dic.Add("col3", WriteCommon.ConvertToJe(fy.Hj.ToString()));
                    dic.Add("col4", WriteCommon.ConvertToJe(WriteCommon.MathRound(gf + Convert.ToDecimal(fy.DicData["col4"] == "" ? "0" : fy.DicData["col4"]), 2).ToString()));
                    data.GetRowMaps().Add(dic);
                    // Each matching entry overwrites `fee1` and `fee2`, so the header reflects the
                    // last one in list order.
                    fee1 = fy.Hj;
                    fee2 = Convert.ToDecimal(fy.DicData["col4"] == "" ? "0" : fy.DicData["col4"]);
                }
                else
                {
                    // Other rows pass their own `col4` text to `ConvertToJe` unrounded.
                    dic = new Dictionary<string, string>();
                    dic.Add("isxh", fy.Xh);
                    dic.Add("col1", fy.Mc);
                    dic.Add("col3", WriteCommon.ConvertToJe(fy.Hj.ToString()));
                    dic.Add("col4", WriteCommon.ConvertToJe(fy.DicData["col4"]));
                    data.GetRowMaps().Add(dic);
                }

            }

            // `cs` is only computed when `ListRcjhzMx` is non-null; otherwise it stays 0, and the
            // later rows that use it show `zc - zgj` and 0.
            decimal cs = 0;
            if (gc.ListRcjhzMx != null)
            {
                // Only parents whose `Sl` reaches the `WriteCommon.FFP_ZDQG_SJ_1` threshold
                // contribute to `cs`.
                foreach (var lbdf in gc.ListFbfx.Where(p => p.Sl >= WriteCommon.FFP_ZDQG_SJ_1))
                {
                    decimal jszjgcl = lbdf.Sl;
                    decimal lbdfcl = 0;
                    foreach (var lb in lbdf.Children)
                    {
                        decimal lbcl = lb.Sl;

                        decimal xxCe = 0;
                        // The child's share `xxCe` is its `Sl` over the parent's `Sl`, rounded to
                        // 6 places; for example, 3 / 2 = 1.5. A zero parent `Sl` leaves the share
                        // at 0, so that child adds nothing.
                        if (jszjgcl != 0)
                        {
                            xxCe = Math.Round(lbcl / jszjgcl, 6, MidpointRounding.AwayFromZero);
                        }

                        decimal xxdf_hj = 0;
                        foreach (var imm in lb.ListRcj)
                        {
                            var lbdf_lbdf = imm;
                            // Each resource is matched to the first `ListRcjhzMx` entry with the
                            // same `Rcdj4` and a non-zero `Sl`. That entry's `Dj` times the
                            // resource's `Sl` is added, rounded to 6 places, and unmatched
                            // resources add nothing.
                            var cq = gc.ListRcjhzMx.Where(p => p.Rcdj4 == lbdf_lbdf.Rcdj4 && p.Sl != 0).FirstOrDefault();
                            if (cq != null)
                            {
                                decimal cqcl = lbdf_lbdf.Sl;
                                decimal cqdj = cq.Dj;
                                xxdf_hj += Math.Round(cqdj * cqcl, 6, MidpointRounding.AwayFromZero);
                            }
                        }
                        // The child's sum is rounded to 2 places before it is scaled by the share.
                        xxdf_hj = Math.Round(xxdf_hj, 2, MidpointRounding.AwayFromZero);

                        // For example, `xxdf_hj` = 10.00 and `xxCe` = 1.5 add 15.00 to the
                        // parent's running total.
                        lbdfcl += Math.Round((xxdf_hj * xxCe), 2, MidpointRounding.AwayFromZero);

                    }
                    // The parent adds its total times its own `Sl`, so 15.00 × 2 = 30.00. Because
                    // each level rounds, the result can differ slightly from one unrounded
                    // product.
                    cs += Math.Round(lbdfcl * jszjgcl, 2, MidpointRounding.AwayFromZero);
                }

                // The same pricing steps run over `ListCsxm`, and its results accumulate into the
                // same `cs`.
                foreach (var jsxm in gc.ListCsxm.Where(p => p.Sl >= WriteCommon.FFP_ZDQG_SJ_1))
                {
                    decimal jszjgcl = jsxm.Sl;
                    decimal jsxmcl = 0;
                    foreach (var cj in jsxm.Children)
                    {
                        decimal cjcl = cj.Sl;

                        decimal xxCe = 0;
                        if (jszjgcl != 0)
                        {
                            xxCe = Math.Round(cjcl / jszjgcl, 6, MidpointRounding.AwayFromZero);
                        }

                        decimal cjdf_hj = 0;
                        foreach (var imm in cj.ListRcj)
                        {
                            var cjdf_lbdf = imm;
                            var cq = gc.ListRcjhzMx.Where(p => p.Rcdj4 == cjdf_lbdf.Rcdj4 && p.Sl != 0).FirstOrDefault();
                            if (cq != null)
                            {
                                decimal cqcl = cjdf_lbdf.Sl;
                                decimal cqdj = cq.Dj;
                                cjdf_hj += Math.Round(cqdj * cqcl, 6, MidpointRounding.AwayFromZero);
                            }
                        }
                        cjdf_hj = Math.Round(cjdf_hj, 2, MidpointRounding.AwayFromZero);

                        jsxmcl += Math.Round((cjdf_hj * xxCe), 2, MidpointRounding.AwayFromZero);

                    }
                    cs += Math.Round(jsxmcl * jszjgcl, 2, MidpointRounding.AwayFromZero);
                }

            }

            // Entries with `Lb` "7" are skipped, `Lb` "1", "2" and "4" go into `clzg`, `zc` and
            // `pb`, and any other `Lb` adds nothing.
            foreach (var item in gc.ListQtxmEx.Where(p => p.Lb != "7"))
            {
                if (item.Lb == "1")
                {
                    clzg += item.Hj;
                }
                else if (item.Lb == "2")
                {
                    zc += item.Hj;
                }
                else if (item.Lb == "4")
                {
                    pb += item.Hj;
                }
            }

            dic = new Dictionary<string, string>();
            // This row has a caption only, with empty `isxh` and amount columns.
            dic.Add("isxh", "");
            dic.Add("col1", global::Resources.NativeCryptoHelper.DecryptPayloadText(26186));
            dic.Add("col3", "");
            dic.Add("col4", "");
            data.GetRowMaps().Add(dic);

            //材料暂估价
            dic = new Dictionary<string, string>();
            dic.Add("isxh", "");
            dic.Add("col1", "材料暂估合计");
            // `clzg` gains `DicData["clzgfhj"]` only when that key exists.
            clzg += gc.DicData.ContainsKey("clzgfhj") ? Convert.ToDecimal(gc.DicData["clzgfhj"]) : 0;
            dic.Add("col3", WriteCommon.ConvertToJe(WriteCommon.MathRound(clzg, 2).ToString()));
            dic.Add("col4", "");
            data.GetRowMaps().Add(dic);

            dic = new Dictionary<string, string>();
            dic.Add("isxh", "");
            dic.Add("col1", global::Resources.NativeCryptoHelper.DecryptPayloadText(20720));
            // `zgj` is assigned rather than added, so it holds only the `DicData` value. For
            // example, `zc` 5000, `cs` 1200 and `zgj` 300 print 3500.00.
            zgj = gc.DicData.ContainsKey("zyzgj_fb") ? Convert.ToDecimal(gc.DicData["zyzgj_fb"]) : 0;
            zc += gc.DicData.ContainsKey("zyzgj") ? Convert.ToDecimal(gc.DicData["zyzgj"]) : 0;
            dic.Add("col3", WriteCommon.ConvertToJe(WriteCommon.MathRound(zc - cs - zgj, 2).ToString()));//cs是经评审后的分包材料合计
            dic.Add("col4", "");
            data.GetRowMaps().Add(dic);

            // The value "2" produces the longer set of rows and "1" a shorter set; any other value
            // adds none of these summary rows.
            if (gc.DicData["gclclfyje_sx"] == "2")
            {
                //评标定标差
                dic = new Dictionary<string, string>();
                dic.Add("isxh", "");
                dic.Add("col1", "评标定标差");
                // `pb` gains `DicData["pbdbc"]` when present, the same way as in the "1" branch.
                pb += gc.DicData.ContainsKey("pbdbc") ? Convert.ToDecimal(gc.DicData["pbdbc"]) : 0;
                dic.Add("col3", WriteCommon.ConvertToJe(WriteCommon.MathRound(pb, 2).ToString()));
                dic.Add("col4", "");
                data.GetRowMaps().Add(dic);

                //包含税项
                dic = new Dictionary<string, string>();
                dic.Add("isxh", "");
                dic.Add("col1", "其中：税金");
                // `SUBTOTAL3` and the other `DicData` amounts in this branch are printed as
                // stored, without `MathRound`.
                dic.Add("col3", WriteCommon.ConvertToJe(gc.DicData["SUBTOTAL3"].ToString()));
                dic.Add("col4", "");
                data.GetRowMaps().Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("isxh", "");
                dic.Add("col1", global::Resources.NativeCryptoHelper.DecryptPayloadText(27050));
                dic.Add("col3", WriteCommon.ConvertToJe(gc.DicData[global::Resources.NativeCryptoHelper.DecryptPayloadText(21452)].ToString()));
                dic.Add("col4", "");
                data.GetRowMaps().Add(dic);

                //拆除项目
                decimal cc = 0;
                decimal bccc = 0;
                // Each matching `ListQtxx` item overwrites `cc` or `bccc`, so the last match in
                // list order wins, and an empty `Je` counts as 0.
                foreach (var csxm in gc.ListQtxx)
                {
                    if (csxm.DicData["hblb"] == global::Resources.NativeCryptoHelper.DecryptPayloadText(27082))
                    {
                        cc = Convert.ToDecimal(csxm.DicData["Je"] == "" ? "0" : csxm.DicData["Je"]);
                    }
                    if (csxm.DicData["hblb"] == global::Resources.NativeCryptoHelper.DecryptPayloadText(27118))
                    {
                        bccc = Convert.ToDecimal(csxm.DicData["Je"] == "" ? "0" : csxm.DicData["Je"]);
                    }
                }

                //其中：拆除工程造价
                dic = new Dictionary<string, string>();
                dic.Add("isxh", "");
                dic.Add("col1", "其中：拆除工程造价");
                dic.Add("col3", WriteCommon.ConvertToJe(cc.ToString()));
                dic.Add("col4", "");
                data.GetRowMaps().Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("isxh", "");
                dic.Add("col1", global::Resources.NativeCryptoHelper.DecryptPayloadText(22140));
                dic.Add("col3", WriteCommon.ConvertToJe(gc.DicData[global::Resources.NativeCryptoHelper.DecryptPayloadText(21466)].ToString()));
                dic.Add("col4", "");
                data.GetRowMaps().Add(dic);

                //不含税项
                dic = new Dictionary<string, string>();
                dic.Add("isxh", "");
                dic.Add("col1", "不含税工程造价");
                dic.Add("col3", WriteCommon.ConvertToJe(WriteCommon.MathRound(cs, 2).ToString()));
                dic.Add("col4", "");
                data.GetRowMaps().Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("isxh", "");
                dic.Add("col1", global::Resources.NativeCryptoHelper.DecryptPayloadText(26120));
                // This prints `zyzgj_fb` unrounded, although the same value was subtracted as
                // `zgj` in the row above.
                dic.Add("col3", WriteCommon.ConvertToJe(gc.DicData["zyzgj_fb"].ToString()));
                dic.Add("col4", "");
                data.GetRowMaps().Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("isxh", "");
                dic.Add("col1", global::Resources.NativeCryptoHelper.DecryptPayloadText(26130));
                dic.Add("col3", WriteCommon.ConvertToJe(gc.DicData[global::Resources.NativeCryptoHelper.DecryptPayloadText(24556)].ToString()));
                dic.Add("col4", "");
                data.GetRowMaps().Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("isxh", "");
                dic.Add("col1", global::Resources.NativeCryptoHelper.DecryptPayloadText(27160));
                // The amount is `bccc` only when this `DicData` flag is "1"; otherwise the row
                // shows 0.
                dic.Add("col3", WriteCommon.ConvertToJe(gc.DicData[global::Resources.NativeCryptoHelper.DecryptPayloadText(27178)] == "1" ? bccc.ToString() : "0"));
                dic.Add("col4", "");
                data.GetRowMaps().Add(dic);
            }
            else if (gc.DicData["gclclfyje_sx"] == "1")
            {
                dic = new Dictionary<string, string>();
                dic.Add("isxh", "");
                dic.Add("col1", global::Resources.NativeCryptoHelper.DecryptPayloadText(20730));
                // Here `pb` again gains `pbdbc`, which is safe to do because only one of the two
                // branches runs.
                pb += gc.DicData.ContainsKey("pbdbc") ? Convert.ToDecimal(gc.DicData["pbdbc"]) : 0;
                dic.Add("col3", WriteCommon.ConvertToJe(WriteCommon.MathRound(pb, 2).ToString()));
                dic.Add("col4", "");
                data.GetRowMaps().Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("isxh", "");
                dic.Add("col1", global::Resources.NativeCryptoHelper.DecryptPayloadText(26120));
                dic.Add("col3", WriteCommon.ConvertToJe(gc.DicData["zyzgj_fb"].ToString()));
                dic.Add("col4", "");
                data.GetRowMaps().Add(dic);

                //不含税项
                dic = new Dictionary<string, string>();
                dic.Add("isxh", "");
                dic.Add("col1", "不含税工程造价");
                dic.Add("col3", WriteCommon.ConvertToJe(WriteCommon.MathRound(cs, 2).ToString()));
                dic.Add("col4", "");
                data.GetRowMaps().Add(dic);

                // In this branch the demolition row comes from `ListCsxm` items that pass the
                // cached predicate and match the category, instead of from `cc` in `ListQtxx`.
                decimal csxmHj = 0;
                foreach (var csxm in gc.ListCsxm.Where(PredicateCache.Instance.IsDataType3Fourth))
                {
                    if (csxm.Xmlb == global::Resources.NativeCryptoHelper.DecryptPayloadText(14274))
                    {
                        csxmHj += csxm.Hj;
                    }
                }

                //其中：拆除工程造价
                dic = new Dictionary<string, string>();
                dic.Add("isxh", "");
                dic.Add("col1", "其中：拆除工程造价");
                dic.Add("col3", WriteCommon.ConvertToJe(WriteCommon.MathRound(csxmHj, 2).ToString()));
                dic.Add("col4", "");
                data.GetRowMaps().Add(dic);
            }

            // When no `ListDwhz` entry matched the `fee1` category, these header columns show 0
            // and `gf`.
            data.GetRowMap().Add("col3", WriteCommon.ConvertToJe(WriteCommon.MathRound(fee1, 2).ToString()));
            data.GetRowMap().Add("col4", WriteCommon.ConvertToJe(WriteCommon.MathRound(gf + fee2, 2).ToString()));
            list.Add(data);
            return list;
        }
        #endregion
    }
}
