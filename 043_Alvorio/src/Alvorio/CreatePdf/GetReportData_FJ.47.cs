using DataBaseInterFace.BLL;
using DataBaseInterFace.Model;
using Log;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportModels2.TableContext WriteFbfx_Xm_YJ(XmData xm, string args1, string args2)
        {
            ReportModels2.TableContext tableContext = new ReportModels2.TableContext();
            // The row list and the header map must both exist before anything is added. The header
            // map later also receives the total under the same key used for row amounts.
            tableContext.SetRowMaps(new List<Dictionary<string, string>>());
            tableContext.SetRowMap(new Dictionary<string, string>());
            // The header title is a fixed prefix joined to the project name.
            tableContext.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(24362) + xm.Xmxx.Mc);
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            // The name list is set to an empty list and nothing is added to it in this method.
            tableContext.SetNameList(new List<string>());
            int num = -1;
            // A value of -1 means no level filter applies. Otherwise only Item_fbfx rows whose
            // Level equals the level of the first item matched by the second predicate are listed
            // and summed.
            if(xm.xmdw.ListFbfx.Any(PredicateCache.Instance.IsDataTypeOneAltThirteen)) {
                num = xm.xmdw.ListFbfx.FirstOrDefault(PredicateCache.Instance.IsDataTypeOneAltFourteen).Level;
            }
            decimal num2 = 0.0M;
            foreach(QingBiaoData qingBiaoData in xm.xmdw.ListFbfx)
            {
                // Section rows give a header line that carries only the name and the amounts. The
                // section's own Hj is never added to the running total. Only its children's Hj is
                // added, so each amount is counted once.
                if (qingBiaoData.DataType == EnumDataType.Item_fbcfx)
                {
                    // A fresh dictionary is needed per row, because the row list keeps each
                    // instance. Reusing one would make every row show the last values written.
                    dictionary = new Dictionary<string, string>();
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), "");
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), "");
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), qingBiaoData.Mc);
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21728), "");
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21964), "");
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), "");
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                    // The section's Hj is shown as is, while the table total comes from the
                    // children. The two can differ if the section's figure is not the sum of its
                    // children.
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()));
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20778), "");
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]));
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
                    tableContext.GetRowMaps().Add(dictionary);
                    // Children are listed straight under their section header and are not checked
                    // against the level filter.
                    foreach(QingBiaoData qingBiaoData2 in qingBiaoData.Children)
                    {
                        num2 += qingBiaoData2.Hj;
                        dictionary = new Dictionary<string, string>();
                        dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), qingBiaoData2.Xh);
                        dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), qingBiaoData2.Bh);
                        dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), qingBiaoData2.Mc);
                        dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21728), qingBiaoData2.Xmtz);
                        dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21964), qingBiaoData2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21964)]);
                        dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), qingBiaoData2.Dw);
                        dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(qingBiaoData2.Sl.ToString()));
                        dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(qingBiaoData2.Dj.ToString()));
                        dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(qingBiaoData2.Hj.ToString()));
                        dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20778), WriteCommon.ConvertToJe(qingBiaoData2.Rgf.ToString()));
                        dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(qingBiaoData2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]));
                        dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), qingBiaoData2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)]);
                        tableContext.GetRowMaps().Add(dictionary);
                    }
                    // Section rows are fully handled here, so they must not fall through to the
                    // Item_fbfx branch below.
                    continue;
                }
                // Any item that is neither a section nor an Item_fbfx row is skipped and adds
                // nothing to the total.
                if(qingBiaoData.DataType != EnumDataType.Item_fbfx)
                {
                    continue;
                }
                // With no level filter, every Item_fbfx row is listed. With a filter, rows at
                // other levels are left out of both the table and the total.
                if(num == -1 || qingBiaoData.Level == num)
                {
                    num2 += qingBiaoData.Hj;
                    dictionary = new Dictionary<string, string>();
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), qingBiaoData.Xh);
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), qingBiaoData.Bh);
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), qingBiaoData.Mc);
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21728), qingBiaoData.Xmtz);
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21964), qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21964)]);
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), qingBiaoData.Dw);
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(qingBiaoData.Sl.ToString()));
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(qingBiaoData.Dj.ToString()));
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()));
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20778), WriteCommon.ConvertToJe(qingBiaoData.Rgf.ToString()));
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]));
                    dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)]);
                    tableContext.GetRowMaps().Add(dictionary);
                }
            }
            // The total is summed from the unrounded decimal amounts and rounded to two places
            // once, at the end. For example, 1.004 + 2.003 = 3.007, which rounds to 3.01. Rounding
            // each row first would give 1.00 + 2.00 = 3.00.
            tableContext.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(num2, 2).ToString()));
            return tableContext;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportModels2.TableContext WriteZlje_Xm_YJ(XmData xm, string args1, string args2)
        {
            ReportModels2.TableContext tableContext = new ReportModels2.TableContext();
            tableContext.SetRowMaps(new List<Dictionary<string, string>>());
            tableContext.SetRowMap(new Dictionary<string, string>());
            tableContext.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(24362) + xm.Xmxx.Mc);
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            tableContext.SetNameList(new List<string>());
            // The total covers only the items that pass the filter below, so it always matches the
            // rows in the table.
            decimal num = 0.0M;
            // The query is evaluated lazily during the loop. Each item of ListQtxmEx is tested
            // once, in list order, and row order follows the list.
            foreach(QingBiaoData qingBiaoData in from item in xm.xmdw.ListQtxmEx
                                                 where PredicateCache.Instance.IsDataTypeNineAltFive(item)
                                                 select item)
            {
                num += qingBiaoData.Hj;
                dictionary = new Dictionary<string, string>();
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), qingBiaoData.Xh);
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), qingBiaoData.Mc);
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), qingBiaoData.Dw);
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()));
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)]);
                tableContext.GetRowMaps().Add(dictionary);
            }
            // As in the other tables, rounding to two places happens once, on the summed total.
            // With no matching items the total is 0.
            tableContext.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(num, 2).ToString()));
            return tableContext;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportModels2.TableContext BuildDetailReport2(XmData xm, string args1, string args2)
        {
            ReportModels2.TableContext tableContext = new ReportModels2.TableContext();
            tableContext.SetRowMaps(new List<Dictionary<string, string>>());
            tableContext.SetRowMap(new Dictionary<string, string>());
            tableContext.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(24362) + xm.Xmxx.Mc);
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            tableContext.SetNameList(new List<string>());
            decimal num = 0.0M;
            // The same layout as the other-items table, but with a different filter and two extra
            // columns taken directly from DicData without formatting.
            foreach(QingBiaoData qingBiaoData in from item in xm.xmdw.ListQtxmEx
                                                 where PredicateCache.Instance.IsDataTypeElevenAltFive(item)
                                                 select item)
            {
                num += qingBiaoData.Hj;
                dictionary = new Dictionary<string, string>();
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), qingBiaoData.Xh);
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), qingBiaoData.Mc);
                // These values are copied as stored text, unlike the amount column, which goes
                // through ConvertToJe.
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(26012), qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(26012)]);
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(26024), qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(26024)]);
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()));
                tableContext.GetRowMaps().Add(dictionary);
            }
            // The total is the rounded sum of Hj over the listed rows only.
            tableContext.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(num, 2).ToString()));
            return tableContext;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportModels2.TableContext WriteClzg_Xm_YJ(XmData xm, string args1, string args2)
        {
            ReportModels2.TableContext tableContext = new ReportModels2.TableContext();
            tableContext.SetRowMaps(new List<Dictionary<string, string>>());
            tableContext.SetRowMap(new Dictionary<string, string>());
            tableContext.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(24362) + xm.Xmxx.Mc);
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            tableContext.SetNameList(new List<string>());
            decimal num = 0.0M;
            // Only items passing this filter become rows. Their Hj is both listed and summed.
            foreach(QingBiaoData qingBiaoData in from item in xm.xmdw.ListQtxmEx
                                                 where PredicateCache.Instance.IsDataTypeTenAltSix(item)
                                                 select item)
            {
                num += qingBiaoData.Hj;
                dictionary = new Dictionary<string, string>();
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), qingBiaoData.Xh);
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), qingBiaoData.Bh);
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), qingBiaoData.Mc);
                // The column key written here differs from the DicData key it is read from, so the
                // stored field is placed under another column name.
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(24956), qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)]);
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), qingBiaoData.Dw);
                // Quantity and unit price go through the same amount formatting as Hj.
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(qingBiaoData.Sl.ToString()));
                // This is also read under one key and written under another.
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(26012), qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(24982)]);
                // This column is always left blank in this table but is still added, so every row
                // has the same set of keys.
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(26024), "");
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(qingBiaoData.Dj.ToString()));
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()));
                tableContext.GetRowMaps().Add(dictionary);
            }
            // The total is rounded to two places from the unrounded sum of the listed rows. With
            // no matching items it is 0.
            tableContext.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(num, 2).ToString()));
            return tableContext;
        }
    }
}
