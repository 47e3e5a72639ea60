/*
 * Turns the measure items (ListCsxm) and the item tree (ListFbfx) of a Dwgc into row dictionaries
 * that fill report tables. The measure items become one small TableContext per item. The item tree
 * is flattened into a single TableContext, either recursively or by a flat pass over the list. Row
 * numbering in the tree walks goes through the static counters rowCounter, subIndex and
 * subSubIndex. Each entry method resets those counters before it starts, so one walk's numbering
 * must finish before another begins. Every item-price row also adds its Hj to the static total
 * hjall, which none of these methods resets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ReportModels2;
using DataBaseInterFace.Model;
using System.Data;
using System.Data.SqlClient;
using CodeAccessCommon;
using DataBaseInterFace;
using System.Runtime.CompilerServices;
using Alvorio.ImportMem;
using Resources;
namespace Alvorio.CreatePdf
{
   internal partial class GetReportData_SL
    {
        #region 实量单位项目清单

        /// <summary>
        /// Gives every selected measure item its own TableContext, made of two row maps plus a
        /// RowMap that carries the item's Mc, so the result holds as many tables as there were
        /// matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> GetReportData_Csxmfj_SL(Dwgc gc, String args1, String args2)
        {
            List<TableContext> hzTasks = new List<TableContext>();
            // The level filter admits only the two values written there.
            List<QingBiaoData> listqwfbfx = gc.ListCsxm.Where(p => new[] { 9, -200 }.Contains(p.Level) && p.DataType == EnumDataType.AllData).ToList();
            // Falls back to PartData items only when no AllData item passes the level filter, so
            // one pass lists one data type and never a mix of both; for example, two PartData
            // items at level 9 and no AllData items yields two tables of PartData.
            if (listqwfbfx.Count == 0)
            {
                listqwfbfx = gc.ListCsxm.Where(p => new[] { 9, -200 }.Contains(p.Level) && p.DataType == EnumDataType.PartData).ToList();
            }
            foreach (QingBiaoData comInfo in listqwfbfx)
            {

                TableContext hzTask = new TableContext();
                hzTask.SetRowMaps(new List<Dictionary<string, string>>());
                Dictionary<string, string> renamedDic = new Dictionary<string, string>();
                // First row: the name column gets Mc, and the Hj amount, formatted by ConvertToJe,
                // goes into both the column keyed by DecryptPayloadText(12366) and the one keyed
                // by DecryptPayloadText(18930).
                renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(14194)); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), comInfo.Mc); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(25268)); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(20646), NativeCryptoHelper.DecryptPayloadText(14194)); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(comInfo.Hj.ToString())); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(comInfo.Hj.ToString()));
                hzTask.GetRowMaps().Add(renamedDic);

                renamedDic = new Dictionary<string, string>();
                // Second row: every cell is empty except a fixed label in the name column and the
                // same Hj amount in the column keyed by DecryptPayloadText(18930).
                renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), ""); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(25774)); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12328), ""); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(20646), ""); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12366), ""); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(comInfo.Hj.ToString()));
                hzTask.GetRowMaps().Add(renamedDic);

                // The table-level RowMap is replaced for each item, so each TableContext carries
                // its own item name and fixed text.
                hzTask.SetRowMap(new Dictionary<string, string>());
                hzTask.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(28960), comInfo.Mc);
                hzTask.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(28978), NativeCryptoHelper.DecryptPayloadText(28996));
                hzTasks.Add(hzTask);


            }

            // Repeats the first pass with -400 in place of -200, and its tables follow the first
            // pass's in the result; an item at level 9 matches both filters, so it produces two
            // tables, one from each pass.
            List<QingBiaoData> listqwfbfx2 = gc.ListCsxm.Where(p => new[] { 9, -400 }.Contains(p.Level) && p.DataType == EnumDataType.AllData).ToList();
            if (listqwfbfx2.Count == 0)
            {
                listqwfbfx2 = gc.ListCsxm.Where(p => new[] { 9, -400 }.Contains(p.Level) && p.DataType == EnumDataType.PartData).ToList();
            }
            foreach (QingBiaoData comInfo in listqwfbfx2)
            {

                TableContext hzTask = new TableContext();
                hzTask.SetRowMaps(new List<Dictionary<string, string>>());
                Dictionary<string, string> renamedDic = new Dictionary<string, string>();
                renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(14194)); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), comInfo.Mc); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(25268)); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(20646), NativeCryptoHelper.DecryptPayloadText(14194)); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(comInfo.Hj.ToString())); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(comInfo.Hj.ToString()));
                hzTask.GetRowMaps().Add(renamedDic);

                renamedDic = new Dictionary<string, string>();
                renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), ""); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(25774)); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12328), ""); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(20646), ""); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12366), ""); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(comInfo.Hj.ToString()));
                hzTask.GetRowMaps().Add(renamedDic);

                hzTask.SetRowMap(new Dictionary<string, string>());
                hzTask.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(28960), comInfo.Mc);
                hzTask.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(28978), NativeCryptoHelper.DecryptPayloadText(28996));
                hzTasks.Add(hzTask);


            }

            // Returns an empty list when neither pass finds any item of either data type.
            return hzTasks;
        }

        #endregion

        #region  实量单位项目分部分项
        /// <summary>
        /// Builds one table from the ListFbfx tree, numbering only the root items that isHasBh
        /// accepts for the prefix from DecryptPayloadText(28860), and walks each of them
        /// recursively into the same row list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
       public static List<TableContext> GetReportData_JzFbfxDj_SL(Dwgc gc, String args1, String args2)
       {
           List<TableContext> hzTasks = new List<TableContext>();
           TableContext hzTask= new TableContext();
           hzTask.SetRowMaps(new List<Dictionary<string, string>>());
           // Resets the shared counters so numbering restarts at 1 on every call; hjall is left as
           // it is.
           rowCounter = 0;
           subIndex = 0;
           foreach (QingBiaoData comInfo in gc.ListFbfx)
           {
               // Only roots start a walk; their children are reached through the recursion.
               if ((WriteCommon.GetParent(gc.ListFbfx, comInfo) == null) && WriteCommon.isHasBh(gc.ListFbfx,comInfo,NativeCryptoHelper.DecryptPayloadText(28860)))
               {  
                   // rowCounter advances only for roots that pass the filter, so a rejected root
                   // leaves no gap in the top-level numbers.
                   string strxh = (++rowCounter).ToString();
                   GetReportData_JzFbfFormBTDj(gc.ListFbfx, comInfo, hzTask.GetRowMaps(), ref strxh);
               }
           }   
           hzTasks.Add(hzTask);
           return hzTasks;
       }

        /// <summary>
        /// Emits a row for ch, then recurses into its children, giving a pre-order listing. A
        /// child's number is the parent's number, the separator from DecryptPayloadText(11778), and
        /// the child's position among accepted siblings. strxh is never reassigned here, so the ref
        /// has no effect on the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
       public static void GetReportData_JzFbfFormBTDj(List<QingBiaoData> listqdxm, QingBiaoData ch, List<Dictionary<string, string>> ListDicData, ref string strxh)    //递归
       {
           // Local per call, so sibling numbering restarts at 1 under every parent.
           int index = 1;
           Dictionary<string, string> renamedDic = new Dictionary<string, string>();
           renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), strxh);
           // A PartData item becomes a heading row, with empty unit and price cells, only when its
           // Fbcch matches one of two values. Any other PartData item gets no row, yet its number
           // is already used up and its children are still visited, so gaps can appear.
           if (ch.DataType == EnumDataType.PartData && (ch.Fbcch == NativeCryptoHelper.DecryptPayloadText(14214) || ch.Fbcch == NativeCryptoHelper.DecryptPayloadText(18910)))
           {
               renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12214), ch.Bh);
               renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), ch.Mc);
               renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
               renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
               ListDicData.Add(renamedDic);
           }
           else if (ch.DataType == EnumDataType.AllData)
           {
               // The name cell joins Mc, Xmtz and the DicData value keyed by
               // DecryptPayloadText(21952), with the separator text from DecryptPayloadText(15864)
               // between them, and the unit price Dj is formatted with ConvertToJe.
               renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12214), ch.Bh); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), ch.Mc + NativeCryptoHelper.DecryptPayloadText(15864) + ch.Xmtz + NativeCryptoHelper.DecryptPayloadText(15864) + ch.DicData[NativeCryptoHelper.DecryptPayloadText(21952)]); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12328), ch.Dw); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(ch.Dj.ToString()));
               hjall = hjall + ch.Hj;
               ListDicData.Add(renamedDic);
           }
           // index++ runs only for children that pass isHasBh. If a root numbered 2 has three
           // children and the second is rejected, the others are numbered 2-sep-1 and 2-sep-2.
           foreach (QingBiaoData qk in WriteCommon.GetChildren(listqdxm, ch))
           {
               if (WriteCommon.isHasBh(listqdxm,qk,NativeCryptoHelper.DecryptPayloadText(28860))) 
               { 
                   string strxh2 = strxh + NativeCryptoHelper.DecryptPayloadText(11778) + index++;
                   GetReportData_JzFbfFormBTDj(listqdxm, qk, ListDicData, ref strxh2);
               }
           }
       }

         /// <summary>
         /// Variant that starts a walk at every root, with no prefix filter and an empty number.
         /// The numbers come from the shared counters, not from positions passed down the call
         /// chain.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> GetReportData_JzFbfxDj_SL_JS(Dwgc gc, String args1, String args2)
        {
            List<TableContext> hzTasks = new List<TableContext>();
            TableContext hzTask = new TableContext();
            hzTask.SetRowMaps(new List<Dictionary<string, string>>());
            rowCounter = 0;
            subIndex = 0;
            subSubIndex = 0;

            foreach (QingBiaoData comInfo in gc.ListFbfx)
            {
                if ((WriteCommon.GetParent(gc.ListFbfx, comInfo) == null))
                {                    
                    string strxh = "";
                    GetReportData_JzFbfFormBTDj_JS(gc.ListFbfx, comInfo, hzTask.GetRowMaps(), ref strxh);
                }
            }
            hzTasks.Add(hzTask);
            return hzTasks;
        }

         /// <summary>
         /// strxh is passed by ref to every child, so the prefix a child sets stays in force for
         /// the siblings after it and for the rest of the walk. The depth of the number is
         /// therefore decided by the last heading met, not by nesting.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetReportData_JzFbfFormBTDj_JS(List<QingBiaoData> listqdxm, QingBiaoData ch, List<Dictionary<string, string>> ListDicData, ref string strxh)    //递归
        {
            // A PartData item whose DicData value keyed by DecryptPayloadText(29068) equals the
            // first heading value clears the prefix. This matters when its Bh lacks the prefix,
            // because no heading row then resets it, and the leaves that follow are numbered as
            // top-level rows.
            if (ch.DataType == EnumDataType.PartData && ch.DicData[NativeCryptoHelper.DecryptPayloadText(29068)] == NativeCryptoHelper.DecryptPayloadText(14214))
            {
                strxh = "";
            }
            Dictionary<string, string> renamedDic = new Dictionary<string, string>();
            if (ch.DataType == EnumDataType.PartData && ch.Bh.StartsWithEx(NativeCryptoHelper.DecryptPayloadText(28860)))
            {
                if ((ch.DicData[NativeCryptoHelper.DecryptPayloadText(29068)] == NativeCryptoHelper.DecryptPayloadText(14214)) || (ch.DicData[NativeCryptoHelper.DecryptPayloadText(29068)] == NativeCryptoHelper.DecryptPayloadText(18910)))
                {
                    // A second-type heading whose parent is a first-type heading with the same Bh
                    // prefix becomes a second-level row. If rowCounter is 3, two such headings are
                    // numbered 3-sep-1 and 3-sep-2, and each resets subSubIndex for the leaves
                    // under it.
                    if (ch.DicData[NativeCryptoHelper.DecryptPayloadText(29068)] == NativeCryptoHelper.DecryptPayloadText(18910) && WriteCommon.GetParent(listqdxm,ch)!=null && WriteCommon.GetParent(listqdxm, ch).DicData[NativeCryptoHelper.DecryptPayloadText(29068)] == NativeCryptoHelper.DecryptPayloadText(14214) && WriteCommon.GetParent(listqdxm, ch).Bh.StartsWithEx(NativeCryptoHelper.DecryptPayloadText(28860)))
                    {
                        renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), rowCounter + NativeCryptoHelper.DecryptPayloadText(11778) + (++subIndex));
                        strxh = rowCounter + NativeCryptoHelper.DecryptPayloadText(11778) + subIndex;
                        subSubIndex = 0;
                    }
                    else
                    {
                        // Any other qualifying heading opens a new top-level number; with
                        // rowCounter at 2 it is numbered 3, and the sub-level counters restart.
                        renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), (++rowCounter).ToString());
                        strxh = (rowCounter).ToString();
                        subIndex = 0;
                        subSubIndex = 0;
                    }
                   
                    renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12214), ch.Bh);
                    renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), ch.Mc);
                    renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
                    renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    ListDicData.Add(renamedDic);
                }
            }

            // Only AllData items with the prefixed Bh get a row, and the form of their number is
            // chosen from the current prefix.
            if (ch.DataType == EnumDataType.AllData && ch.Bh.StartsWithEx(NativeCryptoHelper.DecryptPayloadText(28860)))
            {
                if (strxh == "")//序号是空时 每加一次序号+1
                {
                    renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), (++rowCounter).ToString());
                }
                else if(strxh.Contains(NativeCryptoHelper.DecryptPayloadText(11778)))
                {
                    renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), strxh + NativeCryptoHelper.DecryptPayloadText(11778) + (++subSubIndex));
                }
                    
                else
                {
                    // A prefix with no separator puts the leaf at the second level. It shares
                    // subIndex with second-level headings, so a leaf and a following subheading
                    // under heading 3 get consecutive numbers, for example 3-sep-1 and 3-sep-2.
                    renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), strxh + NativeCryptoHelper.DecryptPayloadText(11778) + (++subIndex));
                }
                
                renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12214), ch.Bh);
                renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), ch.Mc + NativeCryptoHelper.DecryptPayloadText(15864) + ch.Xmtz + NativeCryptoHelper.DecryptPayloadText(15864) + ch.DicData[NativeCryptoHelper.DecryptPayloadText(21952)]);
                renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12328), ch.Dw);
                renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(ch.Dj.ToString()));
                hjall = hjall + ch.Hj;
                ListDicData.Add(renamedDic);
            }
            // Children that pass isHasBh are walked with the same ref prefix, so any prefix they
            // set remains after they return.
            foreach (QingBiaoData qk in WriteCommon.GetChildren(listqdxm, ch))
            {
                if (WriteCommon.isHasBh(listqdxm, qk, NativeCryptoHelper.DecryptPayloadText(28860)))
                {                 
                    GetReportData_JzFbfFormBTDj_JS(listqdxm, qk, ListDicData, ref strxh);
                }
            }
        }

        /// <summary>
        /// Non-recursive pass over listqdxm in list order. Each number comes from
        /// WriteCommon.GetXh, given the per-level state in DicNumLevel, the item's Level and the
        /// previous item's level. Rows are appended to the passed-in list, and that same list is
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
       public static List<Dictionary<string, string>> GetReportData_JzFbfFormBTDj_SL(List<QingBiaoData> listqdxm, List<Dictionary<string, string>> ListDicData)
        {
            int oldlevel = -1;
            Dictionary<int, int> DicNumLevel = new Dictionary<int, int>();
            string levelstring = "";
            Dictionary<string, string> renamedDic = new Dictionary<string, string>();
            foreach (QingBiaoData ch in listqdxm)
            {
                // GetXh and the oldlevel update run before the skip below, so a skipped item still
                // counts as the previous level for the next item.
                levelstring = WriteCommon.GetXh(DicNumLevel, ch.Level, oldlevel);
                oldlevel = ch.Level;
                renamedDic = new Dictionary<string, string>();               
                renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(11678), levelstring);   
                // Items whose Bh starts with the prefix from DecryptPayloadText(28898) are left
                // out; that is the same prefix the installation entry method uses to pick its
                // roots.
                if (ch.Bh.StartsWithEx(NativeCryptoHelper.DecryptPayloadText(28898))) continue;
                // Same row rules as the recursive walk: matching PartData items become heading
                // rows with empty cells, AllData items become price rows, and other items add
                // nothing.
                if (ch.DataType == EnumDataType.PartData && (ch.Fbcch == NativeCryptoHelper.DecryptPayloadText(14214) || ch.Fbcch == NativeCryptoHelper.DecryptPayloadText(18910)))
                {
                    renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12214), ch.Bh);
                    renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), ch.Mc);
                    renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
                    renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    ListDicData.Add(renamedDic);
                }
                else if (ch.DataType == EnumDataType.AllData)
                {
                    renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12214), ch.Bh); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12252), ch.Mc + NativeCryptoHelper.DecryptPayloadText(15864) + ch.Xmtz + NativeCryptoHelper.DecryptPayloadText(15864) + ch.DicData[NativeCryptoHelper.DecryptPayloadText(21952)]); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12328), ch.Dw); renamedDic.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(ch.Dj.ToString()));
                    // Adds to the same shared total as the recursive walks, so mixing passes in
                    // one report adds every printed item's Hj into hjall.
                    hjall = hjall + ch.Hj;
                    ListDicData.Add(renamedDic);
                }
               
            }
            return ListDicData;
        }        

   #endregion

        #region 实量安装分部分项
        /// <summary>
        /// Same shape as GetReportData_JzFbfxDj_SL, except that roots are chosen with the prefix
        /// from DecryptPayloadText(28898), and each accepted root is handed to
        /// GetReportData_AzFbfFormBTDj.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> GetReportData_AzFbfxDj_SL(Dwgc gc, String args1, String args2)
        {
            List<TableContext> hzTasks = new List<TableContext>();
            TableContext hzTask = new TableContext();
            hzTask.SetRowMaps(new List<Dictionary<string, string>>());
            // Resets rowCounter and subIndex, so top-level numbers start again at 1 on each call.
            rowCounter = 0;
            subIndex = 0;
            foreach (QingBiaoData comInfo in gc.ListFbfx)
            {
                if ((WriteCommon.GetParent(gc.ListFbfx, comInfo) == null) && WriteCommon.isHasBh(gc.ListFbfx,comInfo,NativeCryptoHelper.DecryptPayloadText(28898)))
                {
                    // Consecutive numbers go to accepted roots only; each root's number is passed
                    // down as the start of its children's numbers.
                    string strxh = (++rowCounter).ToString();
                    GetReportData_AzFbfFormBTDj(gc.ListFbfx, comInfo, hzTask.GetRowMaps(), ref strxh);
                }
            }
            hzTasks.Add(hzTask);
            return hzTasks;
        }
        #endregion

    }
}
