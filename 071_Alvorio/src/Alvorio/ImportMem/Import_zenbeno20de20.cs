/*
 * After the base import's delayed setup, flags rows of gc.ListRcjhzMx by writing one fixed value
 * into a shared key of each row's DicData. A first pass collects the distinct child values of rows
 * of one kind. A second pass flags rows of that kind whose own value is in that set, and rows of a
 * second kind that have children.
 */
namespace Alvorio.ImportMem
{
    using DataBaseInterFace.Model;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class Import_zenbeno20de20 : Import
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitDelayData(Dwgc gc)
        {
            base.InitDelayData(gc);
            // Holds distinct child values; Contains is a linear scan, so duplicates are skipped at
            // linear cost per child.
            List<string> list = new List<string>();
            foreach (QingBiaoData data in gc.ListRcjhzMx)
            {
                if (FhCX8m9lMDMlVlUIgSj.EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(14090).Equals(data.DicData[FhCX8m9lMDMlVlUIgSj.EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(8402)]))
                {
                    foreach (QingBiaoData data2 in data.Children)
                    {
                        string item = data2.DicData[FhCX8m9lMDMlVlUIgSj.EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(8914)];
                        if (!list.Contains(item))
                        {
                            list.Add(item);
                        }
                    }
                }
            }
            // This must be a separate pass after the set is complete, because a row can match a
            // child value that appears later in the list.
            foreach (QingBiaoData data3 in gc.ListRcjhzMx)
            {
                if (FhCX8m9lMDMlVlUIgSj.EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(14090).Equals(data3.DicData[FhCX8m9lMDMlVlUIgSj.EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(8402)]))
                {
                    // For example, if a child of row A holds v and row B of the same kind holds v
                    // under the same key, B is flagged.
                    if (list.Contains(data3.DicData[FhCX8m9lMDMlVlUIgSj.EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(8914)]))
                    {
                        data3.DicData[FhCX8m9lMDMlVlUIgSj.EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(14098)] = FhCX8m9lMDMlVlUIgSj.EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7430);
                    }
                }
                else if (FhCX8m9lMDMlVlUIgSj.EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(14114).Equals(data3.DicData[FhCX8m9lMDMlVlUIgSj.EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(8402)]) && (data3.Children.Count > 0))
                {
                    // Rows of the second kind are flagged only for having at least one child,
                    // without checking the collected set.
                    data3.DicData[FhCX8m9lMDMlVlUIgSj.EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(14098)] = FhCX8m9lMDMlVlUIgSj.EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7430);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Import_zenbeno20de20()
        {
            BCx3Yv9vrgR6mSEtAFU.VJkcE09XkLUyKSiGCvk.AuovG8XzutaBb();
        }
    }
}
