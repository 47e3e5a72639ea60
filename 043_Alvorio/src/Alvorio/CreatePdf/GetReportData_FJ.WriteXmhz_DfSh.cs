/*
 * Builds the summary table for one project: it totals amounts from the project's qualifying
 * groups, their child units and the project-level unit, then emits one row per group, per child
 * and per fixed total. A first pass over xm.gGcList and a second over xm.xmdw fill separate
 * decimal accumulators. These are combined into category totals and then written out as row
 * dictionaries. Every row uses the same four keys (texts 11678, 12252, 18930, 15814), and the rows
 * are appended to the table's row list in display order. The grand totals go into the table's
 * single row map rather than into a row.
 */
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using Alvorio.CreatePdf.st;
using ReportModels2;
using Resources;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace Alvorio.CreatePdf
{
   internal partial class GetReportData_FJ
   {
         /// <summary>
         /// Returns a TableContext whose row list holds the body rows and whose row map holds
         /// header values plus the two rounded grand totals; NoInlining keeps this method as its
         /// own stack frame instead of letting the JIT merge it into callers.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteXmhz_DfSh(XmData xm, string args1, string args2)
         {
            // The table starts with an empty row list and an empty row map, so every row added
            // below appears in the order of the Add calls.
            TableContext table = new TableContext();
            table.SetRowMaps(new List<Dictionary<string, string>>());
            table.SetRowMap(new Dictionary<string, string>());
            // Header entry under key 12252: a fixed prefix text joined with the project name
            // xm.Xmxx.Mc.
            table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + xm.Xmxx.Mc);
            // The header entry reuses key 24376 both as the row-map key and as the lookup key into
            // xm.Xmxx.DicData, so the project data must carry a value under that key.
            table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(24376), NativeCryptoHelper.DecryptPayloadText(24498) + xm.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(24376)]);
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            // The name list is set empty, and nothing in this method adds to it.
            table.SetNameList(new List<string>());
            // groupIndex numbers the qualifying groups from 1 and grows by one after each group,
            // while childIndex restarts at 1 for each group.
            int groupIndex = 1;
            int childIndex = 1;
            // Accumulators without a prefix collect sums from the filtered groups, those with the
            // xm prefix collect from xm.xmdw, and the hzAmount ones collect children's ListDwhz Hj
            // values. All of them start at zero so that a category with no matching rows
            // contributes 0 to every total.
            decimal unitAmount = 0m;
            decimal unitSecondAmount = 0m;
            decimal childCsxmAmount = 0m;
            decimal secondTotal = 0m;
            decimal otherTotal10 = 0m;
            decimal hzAmount1 = 0m;
            decimal hzAmount2 = 0m;
            decimal otherTotal9 = 0m;
            decimal otherTotal11 = 0m;
            decimal otherTotal = 0m;
            decimal csxmSecondAmount = 0m;
            decimal hzAmount3 = 0m;
            decimal hzAmount4 = 0m;
            decimal hzAmount5 = 0m;
            decimal hzAmount6 = 0m;
            decimal hzAmount7 = 0m;
            decimal hzAmount8 = 0m;
            decimal hzAmount9 = 0m;
            decimal hzAmount10 = 0m;
            decimal hzAmount11 = 0m;
            decimal hzAmount12 = 0m;
            decimal otherTotal16 = 0m;
            decimal gfsjTotal = 0m;
            decimal csxmAmount = 0m;
            decimal csxmSubAmount = 0m;
            decimal gfsjAmount = 0m;
            decimal xmQtxmAmount16 = 0m;
            decimal csxmFlaggedAmount = 0m;
            decimal qtxmAmount9 = 0m;
            decimal qtxmAmount11 = 0m;
            decimal qtxmAmount16 = 0m;
            decimal qtxmAmount10 = 0m;
            decimal xmCsxmFlaggedAmount = 0m;
            decimal xmCsxmSubAmount = 0m;
            decimal xmQtxmAmount10 = 0m;
            decimal xmQtxmAmount9 = 0m;
            decimal xmQtxmAmount11 = 0m;
            decimal xmCsxmAmount = 0m;
            decimal xmCsxmSecondAmount = 0m;
            decimal xmGfsjAmount = 0m;
            decimal totalAmount = 0m;
            decimal totalSecondAmount = 0m;
            decimal subTotal = 0m;
            decimal firstTotal = 0m;
            decimal firstSecondTotal = 0m;
            decimal flaggedTotal = 0m;
            // Only groups whose Txlb equals one of two texts are summed; the same two-text filter
            // is repeated in the row-writing loop, so both passes must change together or the
            // first row and the group rows will disagree.
            foreach (Dwgc gc in from o in xm.gGcList
                                  where o.Txlb == NativeCryptoHelper.DecryptPayloadText(12258) || o.Txlb == NativeCryptoHelper.DecryptPayloadText(24276)
                                  select o)
            {
               // Csxm rows count here only when Mx matches text 24262 and Sbhzlb is either of two
               // texts; each such row adds both its 18930 and its 15814 amounts.
               foreach (QingBiaoData row in from o in gc.ListCsxm
                                            where o.Mx == NativeCryptoHelper.DecryptPayloadText(24262) && 
                                                  (o.Sbhzlb == NativeCryptoHelper.DecryptPayloadText(25850) || 
                                                  o.Sbhzlb == NativeCryptoHelper.DecryptPayloadText(25856))
                                            select o)
               {
                  // A row with an empty DicData is skipped, so it adds nothing. A row that does
                  // have entries is read under keys 18930 and 15814, so both keys must be present.
                  if (row.DicData.Count != 0)
                  {
                     csxmAmount += WriteCommon.ConvertToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                     csxmSecondAmount += WriteCommon.ConvertToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]);
                  }
               }
               // Rows with Mx text 24268 count only when their flag entry (key 25872) equals text
               // 11444. Because && short-circuits, the flag is read only after DicData is known to
               // be non-empty.
               foreach (QingBiaoData row in from o in gc.ListCsxm
                                            where o.Mx == NativeCryptoHelper.DecryptPayloadText(24268)
                                            select o)
               {
                  if (row.DicData.Count != 0 && row.DicData[NativeCryptoHelper.DecryptPayloadText(25872)] == NativeCryptoHelper.DecryptPayloadText(11444))
                  {
                     csxmFlaggedAmount += WriteCommon.ConvertToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                  }
               }
               // Same flag test as above, but for rows with Mx text 24290; these feed
               // csxmSubAmount and later subTotal and firstTotal.
               foreach (QingBiaoData row in from o in gc.ListCsxm
                                            where o.Mx == NativeCryptoHelper.DecryptPayloadText(24290)
                                            select o)
               {
                  if (row.DicData.Count != 0 && row.DicData[NativeCryptoHelper.DecryptPayloadText(25872)] == NativeCryptoHelper.DecryptPayloadText(11444))
                  {
                     csxmSubAmount += WriteCommon.ConvertToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                  }
               }
               // The four ListQtxmEx loops share Mx text 24308 and split rows by Sbhzlb. 25862
               // feeds qtxmAmount10, 25868 feeds 9, 25858 feeds 11 and 25838 feeds 16, so a row
               // whose Sbhzlb matches none of the four is not counted.
               foreach (QingBiaoData row in  gc.ListQtxmEx.Where((QingBiaoData o) => o.Mx == NativeCryptoHelper.DecryptPayloadText(24308) && o.Sbhzlb == NativeCryptoHelper.DecryptPayloadText(25862)))
               {
                  if (row.DicData.Count != 0)
                  {
                     qtxmAmount10 += WriteCommon.ConvertToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                  }
               }
               foreach (QingBiaoData row in  gc.ListQtxmEx.Where((QingBiaoData o) => o.Mx == NativeCryptoHelper.DecryptPayloadText(24308) && o.Sbhzlb == NativeCryptoHelper.DecryptPayloadText(25868)))
               {
                  if (row.DicData.Count != 0)
                  {
                     qtxmAmount9 += WriteCommon.ConvertToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                  }
               }
               foreach (QingBiaoData row in  gc.ListQtxmEx.Where((QingBiaoData o) => o.Mx == NativeCryptoHelper.DecryptPayloadText(24308) && o.Sbhzlb == NativeCryptoHelper.DecryptPayloadText(25858)))
               {
                  if (row.DicData.Count != 0)
                  {
                     qtxmAmount11 += WriteCommon.ConvertToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                  }
               }
               foreach (QingBiaoData row in  gc.ListQtxmEx.Where((QingBiaoData o) => o.Mx == NativeCryptoHelper.DecryptPayloadText(24308) && o.Sbhzlb == NativeCryptoHelper.DecryptPayloadText(25838)))
               {
                  if (row.DicData.Count != 0)
                  {
                     qtxmAmount16 += WriteCommon.ConvertToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                  }
               }
               // Every ListGfsj row with data counts here, with no Mx or Sbhzlb filter.
               foreach (QingBiaoData row in gc.ListGfsj)
               {
                  if (row.DicData.Count != 0)
                  {
                     gfsjAmount += WriteCommon.ConvertToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                  }
               }
               // The child units of each qualifying group supply two kinds of amounts: flagged
               // csxm rows and the ListDwhz summary lines.
               foreach (Dwgc unit in gc.Children)
               {
                  // Child csxm rows use their own Mx text 25878 with the same flag test, and the
                  // sum goes only into flaggedTotal.
                  foreach (QingBiaoData row in from o in unit.ListCsxm
                                               where o.Mx == NativeCryptoHelper.DecryptPayloadText(25878)
                                               select o)
                  {
                     if (row.DicData.Count != 0 && row.DicData[NativeCryptoHelper.DecryptPayloadText(25872)] == NativeCryptoHelper.DecryptPayloadText(11444))
                     {
                        childCsxmAmount += WriteCommon.ConvertToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                     }
                  }
                  // Each ListDwhz row is matched by Bh against twelve texts in an else-if chain,
                  // so it lands in at most one hzAmount accumulator; a Bh matching none is
                  // ignored. Hj is added directly, without the string conversion used for DicData
                  // values.
                  foreach (QingBiaoData row in unit.ListDwhz)
                  {
                     if (row.Bh == NativeCryptoHelper.DecryptPayloadText(24508))
                     {
                        hzAmount1 += row.Hj;
                     }
                     else if (row.Bh == NativeCryptoHelper.DecryptPayloadText(25884))
                     {
                        hzAmount2 += row.Hj;
                     }
                     else if (row.Bh == NativeCryptoHelper.DecryptPayloadText(24524))
                     {
                        hzAmount3 += row.Hj;
                     }
                     else if (row.Bh == NativeCryptoHelper.DecryptPayloadText(25902))
                     {
                        hzAmount4 += row.Hj;
                     }
                     else if (row.Bh == NativeCryptoHelper.DecryptPayloadText(24792))
                     {
                        hzAmount5 += row.Hj;
                     }
                     else if (row.Bh == NativeCryptoHelper.DecryptPayloadText(21452))
                     {
                        hzAmount6 += row.Hj;
                     }
                     else if (row.Bh == NativeCryptoHelper.DecryptPayloadText(24540))
                     {
                        hzAmount7 += row.Hj;
                     }
                     else if (row.Bh == NativeCryptoHelper.DecryptPayloadText(4944))
                     {
                        hzAmount8 += row.Hj;
                     }
                     else if (row.Bh == NativeCryptoHelper.DecryptPayloadText(21434))
                     {
                        hzAmount9 += row.Hj;
                     }
                     else if (row.Bh == NativeCryptoHelper.DecryptPayloadText(4984))
                     {
                        hzAmount10 += row.Hj;
                     }
                     else if (row.Bh == NativeCryptoHelper.DecryptPayloadText(4994))
                     {
                        hzAmount11 += row.Hj;
                     }
                     else if (row.Bh == NativeCryptoHelper.DecryptPayloadText(24556))
                     {
                        hzAmount12 += row.Hj;
                     }
                  }
               }
            }
            // The project-level unit is summed separately with its own xm-prefixed accumulators,
            // and its children are not visited.
            Dwgc xmdw = xm.xmdw;
            // Unlike the group pass, these Mx 24262 rows are taken with no Sbhzlb condition.
            foreach (QingBiaoData row in from o in xmdw.ListCsxm
                                         where o.Mx == NativeCryptoHelper.DecryptPayloadText(24262)
                                         select o)
            {
               if (row.DicData.Count != 0)
               {
                  xmCsxmAmount += WriteCommon.ConvertToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                  xmCsxmSecondAmount += WriteCommon.ConvertToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]);
               }
            }
            // At project level the flagged rows must also have Sbhzlb text 25850, a condition the
            // group pass does not apply.
            foreach (QingBiaoData row in from o in xmdw.ListCsxm
                                         where o.Mx == NativeCryptoHelper.DecryptPayloadText(24268) && o.Sbhzlb == NativeCryptoHelper.DecryptPayloadText(25850)
                                         select o)
            {
               if (row.DicData.Count != 0 && row.DicData[NativeCryptoHelper.DecryptPayloadText(25872)] == NativeCryptoHelper.DecryptPayloadText(11444))
               {
                  xmCsxmFlaggedAmount += WriteCommon.ConvertToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
               }
            }
            // At project level the sub rows must also have Sbhzlb text 25856 besides passing the
            // flag test.
            foreach (QingBiaoData row in from o in xmdw.ListCsxm
                                         where o.Mx == NativeCryptoHelper.DecryptPayloadText(24290) && o.Sbhzlb == NativeCryptoHelper.DecryptPayloadText(25856)
                                         select o)
            {
               if (row.DicData.Count != 0 && row.DicData[NativeCryptoHelper.DecryptPayloadText(25872)] == NativeCryptoHelper.DecryptPayloadText(11444))
               {
                  xmCsxmSubAmount += WriteCommon.ConvertToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
               }
            }
            // These four loops mirror the group-level ListQtxmEx split, using the same Mx and
            // Sbhzlb texts, into the xmQtxm accumulators.
            foreach (QingBiaoData row in from o in xmdw.ListQtxmEx
                                         where o.Mx == NativeCryptoHelper.DecryptPayloadText(24308) && o.Sbhzlb == NativeCryptoHelper.DecryptPayloadText(25862)
                                         select o)
            {
               if (row.DicData.Count != 0)
               {
                  xmQtxmAmount10 += WriteCommon.ConvertToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
               }
            }
            foreach (QingBiaoData row in from o in xmdw.ListQtxmEx
                                         where o.Mx == NativeCryptoHelper.DecryptPayloadText(24308) && o.Sbhzlb == NativeCryptoHelper.DecryptPayloadText(25868)
                                         select o)
            {
               if (row.DicData.Count != 0)
               {
                  xmQtxmAmount9 += WriteCommon.ConvertToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
               }
            }
            foreach (QingBiaoData row in from o in xmdw.ListQtxmEx
                                         where o.Mx == NativeCryptoHelper.DecryptPayloadText(24308) && o.Sbhzlb == NativeCryptoHelper.DecryptPayloadText(25858)
                                         select o)
            {
               if (row.DicData.Count != 0)
               {
                  xmQtxmAmount11 += WriteCommon.ConvertToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
               }
            }
            foreach (QingBiaoData row in from o in xmdw.ListQtxmEx
                                         where o.Mx == NativeCryptoHelper.DecryptPayloadText(24308) && o.Sbhzlb == NativeCryptoHelper.DecryptPayloadText(25838)
                                         select o)
            {
               if (row.DicData.Count != 0)
               {
                  xmQtxmAmount16 += WriteCommon.ConvertToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
               }
            }
            // Project-level ListGfsj rows are also taken without a filter, matching the group
            // pass.
            foreach (QingBiaoData row in xmdw.ListGfsj)
            {
               if (row.DicData.Count != 0)
               {
                  xmGfsjAmount += WriteCommon.ConvertToDecimal(row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
               }
            }
            // firstTotal merges the csxm sums from both passes with hzAmount3. For example, csxm
            // 100, flagged 20, sub 5, project csxm 50, project flagged and sub 0, and hzAmount3 10
            // give 185.
            firstTotal = csxmAmount + csxmFlaggedAmount + csxmSubAmount + xmCsxmFlaggedAmount + xmCsxmSubAmount + xmCsxmAmount + hzAmount3;
            // The second-column counterpart of firstTotal uses only the 15814 amounts and
            // hzAmount4.
            firstSecondTotal = hzAmount4 + xmCsxmSecondAmount + csxmSecondAmount;
            // flaggedTotal is the only total that includes childCsxmAmount, so child flagged rows
            // affect the grand total only through the row written from it.
            flaggedTotal = hzAmount7 + csxmFlaggedAmount + childCsxmAmount + xmCsxmFlaggedAmount;
            secondTotal = csxmAmount + xmCsxmAmount + hzAmount5;
            // subTotal pairs the sub sums from both passes with hzAmount6; together with
            // flaggedTotal it forms the combined row written below.
            subTotal = hzAmount6 + csxmSubAmount + xmCsxmSubAmount;
            // Each otherTotal sums one Sbhzlb category from the group pass, the same category from
            // the project pass, and one hzAmount. For example, 9 sums xmQtxmAmount9, qtxmAmount9
            // and hzAmount8.
            otherTotal9 = xmQtxmAmount9 + qtxmAmount9 + hzAmount8;
            otherTotal11 = xmQtxmAmount11 + qtxmAmount11 + hzAmount9;
            otherTotal10 = qtxmAmount10 + xmQtxmAmount10 + hzAmount10;
            otherTotal16 = xmQtxmAmount16 + hzAmount11 + qtxmAmount16;
            gfsjTotal = xmGfsjAmount + hzAmount12 + gfsjAmount;
            // otherTotal is the sum of the four category totals and feeds both its own row and
            // totalAmount.
            otherTotal = otherTotal11 + otherTotal9 + otherTotal10 + otherTotal16;
            // The first body row carries fixed texts with hzAmount1 and hzAmount2. These are the
            // ListDwhz totals over all qualifying groups' children, so they equal the sum of the
            // group rows that follow.
            dictionary = new Dictionary<string, string>();
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(14194));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24564));
            // decimal.ToString uses the current culture's number format before ConvertToJe formats
            // it; these row values are not rounded here, unlike the grand totals.
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(hzAmount1.ToString()));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(hzAmount2.ToString()));
            table.GetRowMaps().Add(dictionary);
            // The second pass writes the group and child rows and re-sums ListDwhz per group
            // instead of reusing the earlier hzAmount totals.
            foreach (Dwgc gc in xm.gGcList.Where((Dwgc o) => o.Txlb == NativeCryptoHelper.DecryptPayloadText(12258) || o.Txlb == NativeCryptoHelper.DecryptPayloadText(24276)))
            {
               // The group accumulators are reset so that each group row shows only its own
               // children's sums.
               unitAmount = 0m;
               unitSecondAmount = 0m;
               childIndex = 1;
               // The group's children are summed before the group row is written, so the group row
               // comes before its children. For example, two children with Bh-24508 Hj of 30 and
               // 70 give a group row of 100, then child rows of 30 and 70.
               foreach (Dwgc unit in gc.Children)
               {
                  foreach (QingBiaoData row in unit.ListDwhz)
                  {
                     if (row.Bh == NativeCryptoHelper.DecryptPayloadText(24508))
                     {
                        unitAmount += row.Hj;
                     }
                     else if (row.Bh == NativeCryptoHelper.DecryptPayloadText(25884))
                     {
                        unitSecondAmount += row.Hj;
                     }
                  }
               }
               dictionary = new Dictionary<string, string>();
               // The label is a prefix text followed by the group number, which C# string
               // concatenation turns into decimal digits.
               dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(24592) + groupIndex);
               dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), gc.Mc);
               dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(unitAmount.ToString()));
               dictionary.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(unitSecondAmount.ToString()));
               table.GetRowMaps().Add(dictionary);
               // Each child's sums are recomputed from scratch for its own row, so every child row
               // shows only that unit's ListDwhz values.
               foreach (Dwgc unit in gc.Children)
               {
                  unitAmount = 0m;
                  unitSecondAmount = 0m;
                  foreach (QingBiaoData row in unit.ListDwhz)
                  {
                     if (row.Bh == NativeCryptoHelper.DecryptPayloadText(24508))
                     {
                        unitAmount += row.Hj;
                     }
                     else if (row.Bh == NativeCryptoHelper.DecryptPayloadText(25884))
                     {
                        unitSecondAmount += row.Hj;
                     }
                  }
                  dictionary = new Dictionary<string, string>();
                  // childIndex++ is a post-increment, so the first child gets 1. For the third
                  // child of group 2, the label is the prefix, then 2, then the separator text,
                  // then 3.
                  dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(24592) + groupIndex + NativeCryptoHelper.DecryptPayloadText(11778) + childIndex++);
                  dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), unit.Mc);
                  dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(unitAmount.ToString()));
                  dictionary.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(unitSecondAmount.ToString()));
                  table.GetRowMaps().Add(dictionary);
               }
               // The group number advances only after all of this group's child rows are added, so
               // child labels carry their parent's number.
               groupIndex++;
            }
            // The grand totals combine hzAmount1, firstTotal, otherTotal and gfsjTotal for the
            // first column, and hzAmount2 with firstSecondTotal for the second. flaggedTotal,
            // subTotal and secondTotal show up only in their own rows.
            totalAmount = hzAmount1 + firstTotal + otherTotal + gfsjTotal;
            totalSecondAmount = hzAmount2 + firstSecondTotal;
            // The fixed summary rows follow in this order: first total, combined flagged and sub,
            // sub, flagged, second, other, its four parts, and gfsj.
            dictionary = new Dictionary<string, string>();
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(14214));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24600));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(firstTotal.ToString()));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(firstSecondTotal.ToString()));
            table.GetRowMaps().Add(dictionary);
            // This row shows flaggedTotal plus subTotal in the first column; its second column is
            // an empty string, as in the other rows that have no second amount.
            dictionary = new Dictionary<string, string>();
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(18796));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24614));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe((flaggedTotal + subTotal).ToString()));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            table.GetRowMaps().Add(dictionary);
            dictionary = new Dictionary<string, string>();
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(24642));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24656));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(subTotal.ToString()));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            table.GetRowMaps().Add(dictionary);
            dictionary = new Dictionary<string, string>();
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(24680));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24292));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(flaggedTotal.ToString()));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            table.GetRowMaps().Add(dictionary);
            // The secondTotal row is the only summary row besides the first total that fills the
            // second column, and it reuses firstSecondTotal there.
            dictionary = new Dictionary<string, string>();
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(18806));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24694));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(secondTotal.ToString()));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(firstSecondTotal.ToString()));
            table.GetRowMaps().Add(dictionary);
            dictionary = new Dictionary<string, string>();
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(18910));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24722));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(otherTotal.ToString()));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            table.GetRowMaps().Add(dictionary);
            // The four category rows are written in the order 9, 11, 10, 16, which differs from
            // the order in which they were summed.
            dictionary = new Dictionary<string, string>();
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(24050));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(21522));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(otherTotal9.ToString()));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            table.GetRowMaps().Add(dictionary);
            dictionary = new Dictionary<string, string>();
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(24070));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24736));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(otherTotal11.ToString()));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            table.GetRowMaps().Add(dictionary);
            dictionary = new Dictionary<string, string>();
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(24090));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(21544));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(otherTotal10.ToString()));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            table.GetRowMaps().Add(dictionary);
            dictionary = new Dictionary<string, string>();
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(24110));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(21554));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(otherTotal16.ToString()));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            table.GetRowMaps().Add(dictionary);
            // The last body row shows gfsjTotal, which combines ListGfsj from both passes with
            // hzAmount12.
            dictionary = new Dictionary<string, string>();
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(14230));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26130));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(gfsjTotal.ToString()));
            dictionary.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            table.GetRowMaps().Add(dictionary);
            // Only the grand totals are rounded to two places before formatting. Because the row
            // map is a Dictionary, Add throws ArgumentException if 18930 or 15814 equals a key
            // already added to it (12252 or 24376).
            table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(totalAmount, 2).ToString()));
            table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(WriteCommon.MathRound(totalSecondAmount, 2).ToString()));
            // The caller gets the header values and grand totals in the row map, and the numbered
            // body rows in the row list.
            return table;
         }
   }
}
