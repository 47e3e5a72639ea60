/*
 * Turns the bill-of-quantities items in a Dwgc into a TableContext for a report. It fills one list
 * of row maps, one summary map, and a list of group names. The method walks gc.ListFbfx once. Each
 * Fb item produces a heading row, one row per child, and a subtotal row. Qd items produce single
 * rows. A running sum of Hj becomes the grand total stored in the summary map at the end.
 */
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing.Imaging;
using DataBaseInterFace.Model;
using DataBaseInterFace;
using System.Runtime.CompilerServices;
using ReportModels2;
using Resources;

namespace Alvorio.CreatePdf
{       
    partial class GetReportData_FJ
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext BuildReport(Dwgc gc, string args1, string args2)
        {
            // The summary map (GetRowMap) gets a title entry now and the grand total at the end.
            // GetRowMaps collects the table rows in output order, and GetNameList collects one
            // name per Fb group.
            TableContext fourth = new TableContext();
            fourth.SetRowMaps(new List<Dictionary<string, string>>());
            fourth.SetRowMap(new Dictionary<string, string>());
            fourth.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + gc.Mc);
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            fourth.SetNameList(new List<string>());
            // num is the level that top-level Qd items must match; -1 means no Fb item exists, so
            // no level filter applies. num2 is the grand total.
            int num = -1;
            decimal num2 = 0M;
            // The Any check guarantees FirstOrDefault finds a match, so .Level is never read from
            // null. Only the first Fb item's level counts. For example, if it sits at level 1, a
            // Qd at level 2 is skipped later.
            if (gc.ListFbfx.Any((QingBiaoData x) => x.DataType == EnumDataType.Fb))
            {
                num = gc.ListFbfx.FirstOrDefault((QingBiaoData x) => x.DataType == EnumDataType.Fb).Level;
            }
            foreach (QingBiaoData data in gc.ListFbfx)
            {
                if (data.DataType == EnumDataType.Fb)
                {
                    // Heading row for the group: only the two name columns hold data.Mc, and every
                    // other column stays empty. Every row uses the same twelve keys, so the table
                    // keeps a fixed column set; a duplicate key would make Add throw.
                    dictionary = new Dictionary<string, string>();
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12214), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), data.Mc);
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21728), data.Mc);
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21964), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20778), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                    fourth.GetRowMaps().Add(dictionary);
                    // Each child row adds its Hj to the grand total whatever the child's DataType
                    // is. Its DicData lookups read the same keys used as column names.
                    foreach (QingBiaoData data2 in data.Children)
                    {
                        // Worked example: two groups whose children have Hj 3.5 and 1.25, plus one
                        // level-matching Qd of 2, bring num2 to 6.75.
                        num2 += data2.Hj;
                        dictionary = new Dictionary<string, string>();
                        dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), data2.Xh);
                        dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12214), data2.Bh);
                        dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), data2.Mc);
                        dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21728), data2.Xmtz);
                        dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21964), data2.DicData[NativeCryptoHelper.DecryptPayloadText(21964)]);
                        dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12328), data2.Dw);
                        dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(data2.Sl.ToString()));
                        dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(data2.Dj.ToString()));
                        dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(data2.Hj.ToString()));
                        dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20778), WriteCommon.ConvertToJe(data2.Rgf.ToString()));
                        dictionary.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(data2.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
                        dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18730), data2.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
                        fourth.GetRowMaps().Add(dictionary);
                    }
                    // Subtotal row: the label from key 21740 goes in the name column, and the
                    // amount comes from the group item's own Hj rather than from num2, which is
                    // not added to here.
                    dictionary = new Dictionary<string, string>();
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12214), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(21740));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21728), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21964), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(data.Hj.ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20778), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                    fourth.GetRowMaps().Add(dictionary);
                    // A group's name is recorded only after its whole block (heading, children,
                    // subtotal) has been added to the rows.
                    fourth.GetNameList().Add(data.Mc);
                }
                else
                {
                    // Items that are neither Fb nor Qd produce no row and add nothing to the
                    // total.
                    if (data.DataType != EnumDataType.Qd)
                    {
                        continue;
                    }
                    // When an Fb level exists, only Qd items at that same level are emitted. Qd
                    // items at other levels are skipped and left out of the grand total.
                    if ((num != -1) && (data.Level != num))
                    {
                        continue;
                    }
                    // A standalone Qd row uses the same column keys and formatting as a child row
                    // inside a group.
                    num2 += data.Hj;
                    dictionary = new Dictionary<string, string>();
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), data.Xh);
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12214), data.Bh);
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), data.Mc);
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21728), data.Xmtz);
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21964), data.DicData[NativeCryptoHelper.DecryptPayloadText(21964)]);
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12328), data.Dw);
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(data.Sl.ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(data.Dj.ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(data.Hj.ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20778), WriteCommon.ConvertToJe(data.Rgf.ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18730), data.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
                    fourth.GetRowMaps().Add(dictionary);
                }
            }
            // The grand total is rounded to two decimals by MathRound before ConvertToJe formats
            // it. With an empty ListFbfx, no rows are built and the total is built from a zero
            // sum.
            fourth.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(num2, 2).ToString()));
            return fourth;
        }
    }
}
