/*
 * Turns a Dwgc's two item lists into one TableContext of string rows for a report table. A title
 * row map is built from the Dwgc's Mc and Bh. Then ListFbfx and ListCsxm are walked in that order:
 * each top-level item with a non-empty Bh becomes a numbered row, followed at once by rows for its
 * own direct children whose Bh is non-empty. Every row is a dictionary of sixteen column keys,
 * with text fields copied as they are and numeric fields passed through WriteCommon.ConvertToJe.
 * The single table is returned inside a list, or null when the early DicData check matches.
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
        /// Gives at most one TableContext, so a non-null result always has exactly one element.
        /// When ListFbfx and ListCsxm are both empty, that table still exists, holding only the
        /// title row map and no body rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildReportRows2(Dwgc gc, string args1, string args2)
        {
            // When the Dwgc DicData entry read here equals the value compared against, no
            // table is produced and the caller receives null rather than an empty list, so callers
            // must check for null before using the result.
            if (gc.DicData[NativeCryptoHelper.DecryptPayloadText(26066)] == NativeCryptoHelper.DecryptPayloadText(14194))
            { return null; }
            // Holds only the one table built below; it is added to this list after both loops have
            // filled it.
            List<TableContext> rtn_checkies = new List<TableContext>();
            TableContext checkModel = new TableContext();
            // Body rows go into this list in display order, with each parent row directly before
            // its children's rows.
            checkModel.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> bodyys = new Dictionary<string, string>();
            checkModel.SetNameList(new List<string>());
            checkModel.SetRowMap(new Dictionary<string, string>());
            checkModel.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + gc.Mc + NativeCryptoHelper.DecryptPayloadText(17062) + gc.Bh + NativeCryptoHelper.DecryptPayloadText(20558));
            // A running sequence number shared by both loops. It advances only for top-level rows.
            // For example, two ListFbfx items are numbered 1 and 2, and the first ListCsxm item is
            // then numbered 3, however many children came before it.
            int Xuhao = 1;
            // Only items whose Bh differs from "" are kept. A null Bh is not equal to "", so such
            // an item passes this filter.
            foreach (QingBiaoData data in from data in gc.ListFbfx where data.Bh != "" select data)
            {
                #region 万
                // A fresh dictionary is needed for every row because the row list stores the
                // reference. Reusing one dictionary would make every entry in the list the same
                // object holding only the last row's values.
                bodyys = new Dictionary<string, string>();
                // The post-increment writes the current number and then advances it, so the first
                // top-level row gets "1".
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(11678), Xuhao++.ToString());
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(12214), data.Bh);
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(12252), data.Mc);
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(12328), data.Dw);
                // Each numeric field is turned into text with ToString and then passed through
                // WriteCommon.ConvertToJe. The same treatment applies to every amount column
                // below.
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(data.Sl.ToString()));
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20778), WriteCommon.ConvertToJe(data.Rgf.ToString()));
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20788), WriteCommon.ConvertToJe(data.Clf.ToString()));
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20798), WriteCommon.ConvertToJe(data.Jxf.ToString()));
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(26102), WriteCommon.ConvertToJe(data.Fy.ToString()));
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20808), WriteCommon.ConvertToJe(data.Glf.ToString()));
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20818), WriteCommon.ConvertToJe(data.Lr.ToString()));
                // These three columns read the item's DicData by key instead of a property. The
                // same key is used both for the lookup and as the column name, so the item must
                // carry that entry.
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(25458), WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(25458)].ToString()));
                // This column is given an empty string on every row, parent and child alike.
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(21466), WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(21466)].ToString()));
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(24556), WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(24556)].ToString()));
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(26484), WriteCommon.ConvertToJe(data.Dj.ToString() ));
                checkModel.GetRowMaps().Add(bodyys);
                #endregion
                #region 千
                // Only direct children are visited. Children of a child produce no rows.
                foreach (QingBiaoData data1 in data.Children)
                {
                    // Children with an empty Bh are skipped one by one; the parent row has already
                    // been added either way.
                    if (data1.Bh != "")
                    {
                        bodyys = new Dictionary<string, string>();
                        // Child rows get an empty sequence cell, and Xuhao is not advanced, so
                        // numbering stays on top-level rows only.
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(12214), data1.Bh);
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(12252), data1.Mc);
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(12328), data1.Dw);
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(data1.Sl.ToString()));
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20778), WriteCommon.ConvertToJe(data1.Rgf.ToString()));
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20788), WriteCommon.ConvertToJe(data1.Clf.ToString()));
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20798), WriteCommon.ConvertToJe(data1.Jxf.ToString()));
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(26102), WriteCommon.ConvertToJe(data1.Fy.ToString()));
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20808), WriteCommon.ConvertToJe(data1.Glf.ToString()));
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20818), WriteCommon.ConvertToJe(data1.Lr.ToString()));
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(25458), WriteCommon.ConvertToJe(data1.DicData[NativeCryptoHelper.DecryptPayloadText(25458)].ToString()));
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(21466), WriteCommon.ConvertToJe(data1.DicData[NativeCryptoHelper.DecryptPayloadText(21466)].ToString()));
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(24556), WriteCommon.ConvertToJe(data1.DicData[NativeCryptoHelper.DecryptPayloadText(24556)].ToString()));
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(26484), WriteCommon.ConvertToJe(data1.Dj.ToString()));
                        checkModel.GetRowMaps().Add(bodyys);
                    }
                }
                #endregion
            }
            // The second list is handled exactly like the first. Its rows come after all ListFbfx
            // rows, and its numbering continues from where the first loop stopped.
            foreach (QingBiaoData data in from data in gc.ListCsxm where data.Bh != "" select data)
            {
                #region 万
                bodyys = new Dictionary<string, string>();
                // Continues the shared counter. For example, after five ListFbfx parents this row
                // gets "6".
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(11678), Xuhao++.ToString());
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(12214), data.Bh);
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(12252), data.Mc);
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(12328), data.Dw);
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(data.Sl.ToString()));
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20778), WriteCommon.ConvertToJe(data.Rgf.ToString()));
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20788), WriteCommon.ConvertToJe(data.Clf.ToString()));
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20798), WriteCommon.ConvertToJe(data.Jxf.ToString()));
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(26102), WriteCommon.ConvertToJe(data.Fy.ToString()));
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20808), WriteCommon.ConvertToJe(data.Glf.ToString()));
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20818), WriteCommon.ConvertToJe(data.Lr.ToString()));
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(25458), WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(25458)].ToString()));
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(21466), WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(21466)].ToString()));
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(24556), WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(24556)].ToString()));
                bodyys.Add(NativeCryptoHelper.DecryptPayloadText(26484), WriteCommon.ConvertToJe(data.Dj.ToString()));
                checkModel.GetRowMaps().Add(bodyys);
                #endregion
                #region 千

                // As in the first loop, only direct children with a non-empty Bh produce rows,
                // each placed right after its parent.
                foreach (QingBiaoData data1 in data.Children)
                {
                    if (data1.Bh != "")
                    {
                        bodyys = new Dictionary<string, string>();
                        // The sequence cell is left blank for child rows, so Xuhao stays unchanged
                        // here too.
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(12214), data1.Bh);
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(12252), data1.Mc);
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(12328), data1.Dw);
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(data1.Sl.ToString()));
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20778), WriteCommon.ConvertToJe(data1.Rgf.ToString()));
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20788), WriteCommon.ConvertToJe(data1.Clf.ToString()));
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20798), WriteCommon.ConvertToJe(data1.Jxf.ToString()));
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(26102), WriteCommon.ConvertToJe(data1.Fy.ToString()));
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20808), WriteCommon.ConvertToJe(data1.Glf.ToString()));
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(20818), WriteCommon.ConvertToJe(data1.Lr.ToString()));
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(25458), WriteCommon.ConvertToJe(data1.DicData[NativeCryptoHelper.DecryptPayloadText(25458)].ToString()));
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(21466), WriteCommon.ConvertToJe(data1.DicData[NativeCryptoHelper.DecryptPayloadText(21466)].ToString()));
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(24556), WriteCommon.ConvertToJe(data1.DicData[NativeCryptoHelper.DecryptPayloadText(24556)].ToString()));
                        bodyys.Add(NativeCryptoHelper.DecryptPayloadText(26484), WriteCommon.ConvertToJe(data1.Dj.ToString()));
                        checkModel.GetRowMaps().Add(bodyys);
                    }
                }



                #endregion
            }
            // The table is added only after both loops finish, so the returned table holds the
            // title row map and every body row.
            rtn_checkies.Add(checkModel);
            return rtn_checkies;
        }
    }
}
