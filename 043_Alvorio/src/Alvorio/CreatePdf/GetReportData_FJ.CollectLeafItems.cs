/*
 * Walks a Dwgc tree depth-first and appends the descendants whose Lb is 3 to the given list, in
 * visit order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using ReportModels2;
using Resources;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Dwgc> CollectLeafItems(List<Dwgc> dwgclist, Dwgc dxgc)
        {
            foreach (var gc in dxgc.Children)
            {
                // A node with Lb 3 is added but its own children are not searched.
                if (gc.Lb == 3)
                {
                    dwgclist.Add(gc);
                }
                else
                {
                    CollectLeafItems(dwgclist, gc);
                }

            }
            // Returns the same list that was passed in.
            return dwgclist;
        }
    }
}
