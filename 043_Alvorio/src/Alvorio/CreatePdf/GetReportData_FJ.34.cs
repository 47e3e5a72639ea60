/*
 * Builds a summary table for one project as a TableContext: a header map plus an ordered list of
 * row maps, each row holding a label, a name and two money columns. Cost items are summed in three
 * passes: one over the groups matched by IsLbOneB, one per group matched by IsLbTwoB, and one over
 * xm.xmdw. Each pass reads amounts from each item's DicData under the keys from
 * DecryptPayloadText(18930) and (15814), and from the Hj of ListDwhz entries classified by their
 * Bh code. Rows are appended in the order they are computed, and the grand totals go into the
 * header map at the end.
 */
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using ReportModels2;
using Resources;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        /// <summary>
        ///     写项目汇总表
        /// </summary>
        public TableContext WriteXmhz_ShBh(XmData xm, string args1, string args2)
        {
            var xg = new TableContext();
            xg.SetRowMaps(new List<Dictionary<string, string>>());
            xg.SetRowMap(new Dictionary<string, string>());
            // Header cells are the decrypted prefix text joined with the value, so xm.Xmxx.Mc and
            // the DicData field appear after their label text in the same cell.
            xg.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + xm.Xmxx.Mc);
            xg.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(24376), NativeCryptoHelper.DecryptPayloadText(24498) + xm.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(24376)]);
            var tempDic = new Dictionary<string, string>();
            xg.SetNameList(new List<string>());
            // num numbers the group rows of the IsLbTwoB pass, and n2 numbers the child rows
            // within one group. Both start at 1.
            var num = 1;
            var n2 = 1;
            decimal hjj3 = 0;
            decimal hjj4 = 0;
            decimal qtfy = 0;
            decimal xmjsglfy = 0;
            decimal hjjt = 0;
            decimal gcf = 0;
            decimal qtxm = 0;
            decimal gfsj = 0;
            decimal hj = 0;
            decimal gcjafy = 0;
            decimal total = 0;
            decimal total1 = 0;
            decimal dwCsxm = 0;
            decimal dwQtxm = 0;
            decimal dwGfsj = 0;
            decimal dwQtxm1 = 0;
            decimal dwQtxm2 = 0;
            decimal dwQtxm3 = 0;
            decimal dwQtxm4 = 0;
            decimal dwGf = 0;
            decimal dwSj = 0;
            decimal dwCsxmFormula = 0;
            decimal dwCsxmOther = 0;
            decimal dwCsxmZy = 0;
            decimal dwCsxmJt = 0;

            // The accumulators are never reset inside this loop, so every total built here is
            // cumulative across all groups matched by IsLbOneB. If no group matches, they all stay
            // 0.
            foreach (var gc in xm.gGcList.Where(PredicateCache.Instance.IsLbOneB))
            {
                // An item with an empty DicData is skipped. Otherwise it adds its 18930 amount to
                // gcf and its 15814 amount to gcjafy. This is the only list in this pass that
                // feeds gcjafy.
                foreach (var ls in gc.ListCsxm.Where(PredicateCache.Instance.IsCslbTwoNotType1))
                {
                    if (ls.DicData.Count != 0)
                    {
                        gcf += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                        gcjafy += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]);
                    }
                }

                foreach (var ls in gc.ListCsxm.Where(PredicateCache.Instance.IsCslbOneNotType1))
                {
                    // Only items whose 25872 field equals the 11444 text are counted. The Count
                    // check comes first, and && short-circuits, so an empty DicData is never
                    // indexed.
                    if (ls.DicData.Count != 0 && ls.DicData[NativeCryptoHelper.DecryptPayloadText(25872)] == NativeCryptoHelper.DecryptPayloadText(11444))
                        gcf += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                }

                foreach (var ls in gc.ListCsxm.Where(PredicateCache.Instance.IsSublbOne))
                {
                    if (ls.DicData.Count != 0 && ls.DicData[NativeCryptoHelper.DecryptPayloadText(25872)] == NativeCryptoHelper.DecryptPayloadText(11444))
                        gcf += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                }

                // Each matching item adds its own amount when its DicData is non-empty. Zgj items
                // also add the amounts of their direct children, and this happens even when the
                // parent's DicData is empty. Example: a Zgj parent of 50 with children of 10 and
                // 15 adds 75 to qtxm.
                foreach (var ls in gc.ListQtxmEx.Where(PredicateCache.Instance.IsDataTypeInGroupA))
                {
                    if (ls.DicData.Count != 0)
                        qtxm += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                    if (ls.DataType == EnumDataType.Zgj)
                    {
                        foreach (var child in ls.Children)
                        {
                            if (child.DicData.Count != 0)
                                qtxm += WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                        }
                    }
                }

                // Every ListGfsj entry with data is counted, with no predicate applied.
                foreach (var ls in gc.ListGfsj)
                {
                    if (ls.DicData.Count != 0)
                        gfsj += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                }

                // Both foreach statements share one body, so every ListDwhz entry of every child
                // group is visited. The five Bh codes in the first test send Hj to qtfy, and the
                // two codes in the else-if send it to xmjsglfy. Any other code is ignored, and no
                // entry is counted twice.
                foreach (var j in gc.Children)
                foreach (var k in j.ListDwhz)
                {
                    if (k.Bh == NativeCryptoHelper.DecryptPayloadText(24508) || k.Bh == NativeCryptoHelper.DecryptPayloadText(24524) ||
                        k.Bh == NativeCryptoHelper.DecryptPayloadText(24540) || k.Bh == NativeCryptoHelper.DecryptPayloadText(21466) ||
                        k.Bh == NativeCryptoHelper.DecryptPayloadText(24556))
                    {
                        qtfy += k.Hj;
                    }
                    else if (k.Bh == NativeCryptoHelper.DecryptPayloadText(25884) || k.Bh == NativeCryptoHelper.DecryptPayloadText(25902))
                        //项目建设管理费和项目建设其他费;
                        xmjsglfy += k.Hj;
                }

                // This runs on every iteration, but because the addends are cumulative the value
                // left after the loop is the total over all matched groups. Example: gcf 100, qtxm
                // 20, gfsj 5 and qtfy 10 give hj 135.
                hj = gcf + qtxm + gfsj + qtfy;
                hjjt = xmjsglfy + gcjafy;
            }

            var dw = xm.xmdw;
            // The xm.xmdw pass mirrors the group pass through a parallel set of Alt predicates,
            // but it keeps separate buckets so that later rows can show the parts. dwCsxm collects
            // all three ListCsxm loops. dwCsxmZy and dwCsxmJt collect only this first loop.
            foreach (var ls in dw.ListCsxm.Where(PredicateCache.Instance.IsCslbTwoNotType1Alt))
            {
                if (ls.DicData.Count != 0)
                {
                    dwCsxm += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                    dwCsxmZy += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                    dwCsxmJt += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]);
                }
            }

            foreach (var ls in dw.ListCsxm.Where(PredicateCache.Instance.IsCslbOneNotType1Alt))
            {
                if (ls.DicData.Count != 0 && ls.DicData[NativeCryptoHelper.DecryptPayloadText(25872)] == NativeCryptoHelper.DecryptPayloadText(11444))
                    dwCsxm += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
            }

            foreach (var ls in dw.ListCsxm.Where(PredicateCache.Instance.IsSublbOneAlt))
            {
                if (ls.DicData.Count != 0 && ls.DicData[NativeCryptoHelper.DecryptPayloadText(25872)] == NativeCryptoHelper.DecryptPayloadText(11444))
                {
                    dwCsxm += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                    dwCsxmFormula += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                }
            }

            foreach (var ls in dw.ListQtxmEx.Where(PredicateCache.Instance.IsDataTypeInGroupB))
            {
                if (ls.DicData.Count != 0)
                    dwQtxm += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                if (ls.DataType == EnumDataType.Zgj)
                {
                    foreach (var child in ls.Children)
                    {
                        if (child.DicData.Count != 0)
                            dwQtxm += WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                    }
                }
            }

            foreach (var ls in dw.ListGfsj)
            {
                if (ls.DicData.Count != 0)
                    dwGfsj += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
            }

            // hj and hjjt are read here, before the IsLbTwoB loop overwrites them. That makes
            // total, total1, hjj3 and hjj4 depend only on the IsLbOneB groups and xm.xmdw. Moving
            // these lines below the loop would change the first row and the grand totals.
            total = hj;
            total1 = hjjt;
            // Example: hj 135, dwCsxm 40, dwQtxm 12 and dwGfsj 3 give hjj3 190.
            hjj3 = hj + dwCsxm + dwQtxm + dwGfsj;
            hjj4 = dwCsxmJt + hjjt;
            // This is the first detail row: the cumulative IsLbOneB totals under fixed label and
            // name texts. Each amount is formatted through WriteCommon.ConvertToJe.
            tempDic = new Dictionary<string, string>();
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(14194));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24564));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(total.ToString()));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(total1.ToString()));
            xg.GetRowMaps().Add(tempDic);

            // This pass resets all per-group accumulators and n2, so each group row shows only
            // that group's own amounts. num keeps counting across groups.
            foreach (var gc in xm.gGcList.Where(PredicateCache.Instance.IsLbTwoB))
            {
                hj = 0;
                hjjt = 0;
                gcf = 0;
                qtxm = 0;
                gfsj = 0;
                qtfy = 0;
                gcjafy = 0;
                xmjsglfy = 0;
                n2 = 1;
                foreach (var ls in gc.ListCsxm.Where(PredicateCache.Instance.IsCslbTwoNotType1B))
                {
                    if (ls.DicData.Count != 0)
                    {
                        gcf += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                        gcjafy += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]);
                    }
                }

                foreach (var ls in gc.ListCsxm.Where(PredicateCache.Instance.IsCslbOneNotType1B))
                {
                    if (ls.DicData.Count != 0 && ls.DicData[NativeCryptoHelper.DecryptPayloadText(25872)] == NativeCryptoHelper.DecryptPayloadText(11444))
                        gcf += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                }

                foreach (var ls in gc.ListCsxm.Where(PredicateCache.Instance.IsSublbOneB))
                {
                    if (ls.DicData.Count != 0 && ls.DicData[NativeCryptoHelper.DecryptPayloadText(25872)] == NativeCryptoHelper.DecryptPayloadText(11444))
                        gcf += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                }

                // The same Zgj-children rule applies here, with IsDataTypeInGroupC as the
                // predicate.
                foreach (var ls in gc.ListQtxmEx.Where(PredicateCache.Instance.IsDataTypeInGroupC))
                {
                    if (ls.DicData.Count != 0)
                        qtxm += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                    if (ls.DataType == EnumDataType.Zgj)
                    {
                        foreach (var child in ls.Children)
                        {
                            if (child.DicData.Count != 0)
                                qtxm += WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                        }
                    }
                }

                foreach (var ls in gc.ListGfsj)
                {
                    if (ls.DicData.Count != 0)
                        gfsj += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                }

                foreach (var j in gc.Children)
                foreach (var k in j.ListDwhz)
                {
                    if (k.Bh == NativeCryptoHelper.DecryptPayloadText(24508) || k.Bh == NativeCryptoHelper.DecryptPayloadText(24524) ||
                        k.Bh == NativeCryptoHelper.DecryptPayloadText(24540) || k.Bh == NativeCryptoHelper.DecryptPayloadText(21466) ||
                        k.Bh == NativeCryptoHelper.DecryptPayloadText(24556))
                    {
                        qtfy += k.Hj;
                    }
                    else if (k.Bh == NativeCryptoHelper.DecryptPayloadText(25884) || k.Bh == NativeCryptoHelper.DecryptPayloadText(25902))
                        xmjsglfy += k.Hj;
                }

                hj = gcf + qtxm + gfsj + qtfy;
                hjjt = gcjafy + xmjsglfy;
                tempDic = new Dictionary<string, string>();
                // The label is the 24592 prefix followed by num. The first IsLbTwoB group gets 1,
                // whatever groups were counted in the first pass.
                tempDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(24592) + num);
                tempDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), gc.Mc);
                tempDic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(hj.ToString()));
                tempDic.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(hjjt.ToString()));
                xg.GetRowMaps().Add(tempDic);

                // One row per child follows its group row. qtfy and xmjsglfy are reset for each
                // child, so a child row shows only the two ListDwhz sums of that child, not the
                // costs from ListCsxm, ListQtxmEx or ListGfsj.
                foreach (var j in gc.Children)
                {
                    qtfy = 0;
                    xmjsglfy = 0;
                    foreach (var k in j.ListDwhz)
                    {
                        if (k.Bh == NativeCryptoHelper.DecryptPayloadText(24508) || k.Bh == NativeCryptoHelper.DecryptPayloadText(24524) ||
                            k.Bh == NativeCryptoHelper.DecryptPayloadText(24540) || k.Bh == NativeCryptoHelper.DecryptPayloadText(21466) ||
                            k.Bh == NativeCryptoHelper.DecryptPayloadText(24556))
                        {
                            qtfy += k.Hj;
                        }
                        else if (k.Bh == NativeCryptoHelper.DecryptPayloadText(25884) || k.Bh == NativeCryptoHelper.DecryptPayloadText(25902))
                            xmjsglfy += k.Hj;
                    }

                    tempDic = new Dictionary<string, string>();
                    // The label is the prefix, num, the 11778 separator, and n2, which is
                    // post-incremented. For the second group with three children, the children are
                    // numbered 2 sep 1, 2 sep 2 and 2 sep 3.
                    tempDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(24592) + num + NativeCryptoHelper.DecryptPayloadText(11778) + n2++);
                    tempDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), j.Mc);
                    tempDic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(qtfy.ToString()));
                    tempDic.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(xmjsglfy.ToString()));
                    xg.GetRowMaps().Add(tempDic);
                }

                // num advances only after all of a group's child rows have been written.
                num++;
            }

            foreach (var ls in dw.ListCsxm.Where(PredicateCache.Instance.IsSublbNotOneCslbOne))
            {
                if (ls.DicData.Count != 0 && ls.DicData[NativeCryptoHelper.DecryptPayloadText(25872)] == NativeCryptoHelper.DecryptPayloadText(11444))
                    dwCsxmOther += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
            }

            foreach (var ls in dw.ListQtxmEx.Where(PredicateCache.Instance.IsDataType11Third1))
            {
                if (ls.DicData.Count != 0)
                    dwQtxm1 += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
            }

            foreach (var ls in dw.ListQtxmEx.Where(PredicateCache.Instance.IsDataType11Third2))
            {
                if (ls.DicData.Count != 0)
                    dwQtxm2 += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
            }

            // For these items only the children's amounts are summed. The parent's own DicData is
            // never read.
            foreach (var ls in dw.ListQtxmEx.Where(PredicateCache.Instance.IsDataType13Third2))
            {
                foreach (var child in ls.Children)
                {
                    if (child.DicData.Count != 0)
                        dwQtxm3 += WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                }
            }

            foreach (var ls in dw.ListQtxmEx.Where(PredicateCache.Instance.IsDataType16Fourth))
            {
                if (ls.DicData.Count != 0)
                    dwQtxm4 += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
            }

            foreach (var ls in dw.ListGfsj)
            {
                if (ls.DicData.Count != 0)
                {
                    if (ls.Fylb != NativeCryptoHelper.DecryptPayloadText(22152))
                        dwGf += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                    else
                        dwSj += WriteCommon.ConvertToDecimal(ls.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                }
            }

            // From here on, a fixed sequence of rows for xm.xmdw is appended. Rows that have no
            // second amount store an empty string under the 15814 key rather than a formatted
            // zero.
            tempDic = new Dictionary<string, string>();
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(14214));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24600));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(dwCsxm.ToString()));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(dwCsxmJt.ToString()));
            xg.GetRowMaps().Add(tempDic);

            // This row shows the sum of the next two rows: dwCsxmFormula plus dwCsxmOther.
            // Example: 30 plus 8 shows 38, followed by rows showing 30 and 8.
            tempDic = new Dictionary<string, string>();
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(18796));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24614));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe((dwCsxmFormula + dwCsxmOther).ToString()));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            xg.GetRowMaps().Add(tempDic);

            tempDic = new Dictionary<string, string>();
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(24642));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24656));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(dwCsxmFormula.ToString()));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            xg.GetRowMaps().Add(tempDic);

            tempDic = new Dictionary<string, string>();
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(24680));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24292));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(dwCsxmOther.ToString()));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            xg.GetRowMaps().Add(tempDic);

            tempDic = new Dictionary<string, string>();
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(18806));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24694));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(dwCsxmZy.ToString()));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(dwCsxmJt.ToString()));
            xg.GetRowMaps().Add(tempDic);

            tempDic = new Dictionary<string, string>();
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(18910));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24722));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(dwQtxm.ToString()));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            xg.GetRowMaps().Add(tempDic);

            tempDic = new Dictionary<string, string>();
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(24050));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(21522));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(dwQtxm1.ToString()));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            xg.GetRowMaps().Add(tempDic);

            tempDic = new Dictionary<string, string>();
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(24070));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24736));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(dwQtxm2.ToString()));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            xg.GetRowMaps().Add(tempDic);

            tempDic = new Dictionary<string, string>();
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(24090));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(21544));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(dwQtxm3.ToString()));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            xg.GetRowMaps().Add(tempDic);

            tempDic = new Dictionary<string, string>();
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(24110));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(21554));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(dwQtxm4.ToString()));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            xg.GetRowMaps().Add(tempDic);

            // dwGf and dwSj together equal dwGfsj, because both are drawn from the same ListGfsj
            // entries that have data.
            tempDic = new Dictionary<string, string>();
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(14230));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24448));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(dwGf.ToString()));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            xg.GetRowMaps().Add(tempDic);

            tempDic = new Dictionary<string, string>();
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(14252));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(22152));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(dwSj.ToString()));
            tempDic.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            xg.GetRowMaps().Add(tempDic);

            // Only the grand totals pass through WriteCommon.MathRound with 2 before formatting.
            // They are added to the header map, and Dictionary.Add throws if that map already
            // holds the same key.
            xg.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(hjj3, 2).ToString()));
            xg.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(WriteCommon.MathRound(hjj4, 2).ToString()));

            // The returned TableContext holds the header map and the rows in the order shown: the
            // IsLbOneB total row, then each IsLbTwoB group followed by its children, then the
            // fixed xm.xmdw rows.
            return xg;
        }
    }
}
