/*
 * Builds the data for a cost summary table of a unit project. Each row is a dictionary of string
 * columns, and the rows are filled first from gc.ListFbfx and then from gc.ListCsxm, in list
 * order. Both lists go through the same pattern. The level of the first FBFX entry is found. Each
 * FBFX entry then adds a row for each of its children, followed by their SBFX grandchildren.
 * Top-level SBFX entries add themselves and their SBFX children only when they sit at that level.
 * Every amount passes through WriteCommon.ConvertToJe before it is stored.
 */
using DataBaseInterFace.Model;
using ReportModels2;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// 单位工程测算汇总表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableContext WriteDjcsfxb_TB_SHST(Dwgc gc, string args1, string args2)
        {
            // The Add calls below all go through GetRowMaps and GetRowMap, so the row list and the
            // header map are set before anything is written into them.
            TableContext dobs = new TableContext();
            dobs.SetRowMaps(new List<Dictionary<string, string>>());
            dobs.SetRowMap(new Dictionary<string, string>());
            // The header map holds two labelled lines, the unit project name under "Mc" and the
            // parent project's name under "Xmmc", each with its Chinese label prefixed.
            dobs.GetRowMap().Add("Mc", "单位工程：" + gc.Mc);
            dobs.GetRowMap().Add("Xmmc", "项目名称：" + gc.xmParent.Xmxx.DicData["Xmmc"]);

            // dd is replaced by a fresh dictionary before each row. Reusing one instance would
            // leave every entry in the row list pointing at the same, last-written values.
            Dictionary<string, string> dd = new Dictionary<string, string>();

            // The name list starts empty and this method adds nothing to it.
            dobs.SetNameList(new List<string>());
            // -1 means the list has no FBFX entry; in that case the SBFX filter below lets every
            // top-level SBFX entry through. For example, with [SBFX level 1, FBFX level 2, SBFX
            // level 2, SBFX level 1] the level becomes 2, so only the third entry writes a row.
            int level = -1;
            if (gc.ListFbfx.Any(x => x.DataType == EnumDataType.FBFX))
            {
                // Any has already shown that a match exists, so FirstOrDefault returns an entry
                // here rather than a default.
                level = gc.ListFbfx.FirstOrDefault(x => x.DataType == EnumDataType.FBFX).Level;
            }

            foreach (var item in gc.ListFbfx)
            {
                if (item.DataType == EnumDataType.FBFX)
                {
                    // The FBFX entry gets no row of its own. Each of its children writes a row
                    // whatever the child's DataType is, and only the grandchildren are filtered to
                    // SBFX.
                    foreach (var item2 in item.Children)
                    {
                        // Parent rows carry their sequence number and code in Xh and Bh and leave
                        // DisplayBh empty. Nested rows do the reverse, which sets them apart in
                        // the table.
                        dd = new Dictionary<string, string>();
                        dd.Add("Xh", item2.Xh);
                        dd.Add("Bh", item2.Bh);
                        dd.Add("DisplayBh", "");
                        dd.Add("Mc", item2.Mc);
                        dd.Add("Dw", item2.Dw);
                        // Columns one to four and six read the DicData keys of the same name.
                        // Column five instead reads QTZDGSField.FBFX_DWGCHJDGS.
                        dd.Add("Dwgc.DicData[Je]", WriteCommon.ConvertToJe(item2.DicData["Dwgc.DicData[Je]"]));
                        dd.Add("Dwgc.DicData[Je]2", WriteCommon.ConvertToJe(item2.DicData["Dwgc.DicData[Je]2"]));
                        dd.Add("Dwgc.DicData[Je]3", WriteCommon.ConvertToJe(item2.DicData["Dwgc.DicData[Je]3"]));
                        dd.Add("Dwgc.DicData[Je]4", WriteCommon.ConvertToJe(item2.DicData["Dwgc.DicData[Je]4"]));
                        dd.Add("Dwgc.DicData[Je]5", WriteCommon.ConvertToJe(item2.DicData[QTZDGSField.FBFX_DWGCHJDGS]));
                        dd.Add("Dwgc.DicData[Je]6", WriteCommon.ConvertToJe(item2.DicData["Dwgc.DicData[Je]6"]));
                        dobs.GetRowMaps().Add(dd);

                        // Only this one nested level is written. Grandchildren below it and
                        // non-SBFX children never produce rows.
                        foreach (var item3 in item2.Children.Where(x => x.DataType == EnumDataType.SBFX))
                        {
                            dd = new Dictionary<string, string>();
                            dd.Add("Xh", "");
                            dd.Add("Bh", "");
                            dd.Add("DisplayBh", item3.Bh);
                            dd.Add("Mc", item3.Mc);
                            dd.Add("Dw", item3.Dw);
                            dd.Add("Dwgc.DicData[Je]", WriteCommon.ConvertToJe(item3.DicData["Dwgc.DicData[Je]"]));
                            dd.Add("Dwgc.DicData[Je]2", WriteCommon.ConvertToJe(item3.DicData["Dwgc.DicData[Je]2"]));
                            dd.Add("Dwgc.DicData[Je]3", WriteCommon.ConvertToJe(item3.DicData["Dwgc.DicData[Je]3"]));
                            dd.Add("Dwgc.DicData[Je]4", WriteCommon.ConvertToJe(item3.DicData["Dwgc.DicData[Je]4"]));
                            dd.Add("Dwgc.DicData[Je]5", WriteCommon.ConvertToJe(item3.DicData[QTZDGSField.FBFX_DWGCHJDGS]));
                            // For nested rows, column six comes from QTZDGSField.FBFX_GLF, not
                            // from the "Dwgc.DicData[Je]6" key that parent rows use.
                            dd.Add("Dwgc.DicData[Je]6", WriteCommon.ConvertToJe(item3.DicData[QTZDGSField.FBFX_GLF]));

                            dobs.GetRowMaps().Add(dd);
                        }
                    }
                }
                else if (item.DataType == EnumDataType.SBFX)
                {
                    // FBFX entries are never level-checked. Only SBFX entries at top level are,
                    // and they are kept when their Level equals that of the first FBFX entry.
                    if (level == -1 || item.Level == level)
                    {
                        dd = new Dictionary<string, string>();
                        dd.Add("Xh", item.Xh);
                        dd.Add("Bh", item.Bh);
                        dd.Add("DisplayBh", "");
                        dd.Add("Mc", item.Mc);
                        dd.Add("Dw", item.Dw);
                        dd.Add("Dwgc.DicData[Je]", WriteCommon.ConvertToJe(item.DicData["Dwgc.DicData[Je]"]));
                        dd.Add("Dwgc.DicData[Je]2", WriteCommon.ConvertToJe(item.DicData["Dwgc.DicData[Je]2"]));
                        dd.Add("Dwgc.DicData[Je]3", WriteCommon.ConvertToJe(item.DicData["Dwgc.DicData[Je]3"]));
                        dd.Add("Dwgc.DicData[Je]4", WriteCommon.ConvertToJe(item.DicData["Dwgc.DicData[Je]4"]));
                        dd.Add("Dwgc.DicData[Je]5", WriteCommon.ConvertToJe(item.DicData[QTZDGSField.FBFX_DWGCHJDGS]));
                        dd.Add("Dwgc.DicData[Je]6", WriteCommon.ConvertToJe(item.DicData["Dwgc.DicData[Je]6"]));
                        dobs.GetRowMaps().Add(dd);

                        // The children of a top-level SBFX entry follow it directly, so each
                        // nested row lands under its parent in the output order.
                        foreach (var item3 in item.Children.Where(x => x.DataType == EnumDataType.SBFX))
                        {
                            dd = new Dictionary<string, string>();
                            dd.Add("Xh", "");
                            dd.Add("Bh", "");
                            dd.Add("DisplayBh", item3.Bh);
                            dd.Add("Mc", item3.Mc);
                            dd.Add("Dw", item3.Dw);
                            dd.Add("Dwgc.DicData[Je]", WriteCommon.ConvertToJe(item3.DicData["Dwgc.DicData[Je]"]));
                            dd.Add("Dwgc.DicData[Je]2", WriteCommon.ConvertToJe(item3.DicData["Dwgc.DicData[Je]2"]));
                            dd.Add("Dwgc.DicData[Je]3", WriteCommon.ConvertToJe(item3.DicData["Dwgc.DicData[Je]3"]));
                            dd.Add("Dwgc.DicData[Je]4", WriteCommon.ConvertToJe(item3.DicData["Dwgc.DicData[Je]4"]));
                            dd.Add("Dwgc.DicData[Je]5", WriteCommon.ConvertToJe(item3.DicData[QTZDGSField.FBFX_DWGCHJDGS]));
                            dd.Add("Dwgc.DicData[Je]6", WriteCommon.ConvertToJe(item3.DicData[QTZDGSField.FBFX_GLF]));

                            dobs.GetRowMaps().Add(dd);
                        }
                    }
                }
            }

            // The level is reset and found again for ListCsxm, so the level from ListFbfx does not
            // decide which measure items are kept.
            level = -1;
            if (gc.ListCsxm.Any(x => x.DataType == EnumDataType.FBFX))
            {
                level = gc.ListCsxm.FirstOrDefault(x => x.DataType == EnumDataType.FBFX).Level;
            }

            // All entries of this section are enumerated here.
            foreach (var item in gc.ListCsxm)
            {
                // This FBFX branch reads the same DicData keys as the ListFbfx branch, so its
                // columns line up with the rows above.
                if (item.DataType == EnumDataType.FBFX)
                {
                    foreach (var item2 in item.Children)
                    {
                        dd = new Dictionary<string, string>();
                        dd.Add("Xh", item2.Xh);
                        dd.Add("Bh", item2.Bh);
                        dd.Add("DisplayBh", "");
                        dd.Add("Mc", item2.Mc);
                        dd.Add("Dw", item2.Dw);
                        dd.Add("Dwgc.DicData[Je]", WriteCommon.ConvertToJe(item2.DicData["Dwgc.DicData[Je]"]));
                        dd.Add("Dwgc.DicData[Je]2", WriteCommon.ConvertToJe(item2.DicData["Dwgc.DicData[Je]2"]));
                        dd.Add("Dwgc.DicData[Je]3", WriteCommon.ConvertToJe(item2.DicData["Dwgc.DicData[Je]3"]));
                        dd.Add("Dwgc.DicData[Je]4", WriteCommon.ConvertToJe(item2.DicData["Dwgc.DicData[Je]4"]));
                        dd.Add("Dwgc.DicData[Je]5", WriteCommon.ConvertToJe(item2.DicData[QTZDGSField.FBFX_DWGCHJDGS]));
                        dd.Add("Dwgc.DicData[Je]6", WriteCommon.ConvertToJe(item2.DicData["Dwgc.DicData[Je]6"]));
                        dobs.GetRowMaps().Add(dd);

                        foreach (var item3 in item2.Children.Where(x => x.DataType == EnumDataType.SBFX))
                        {
                            dd = new Dictionary<string, string>();
                            dd.Add("Xh", "");
                            dd.Add("Bh", "");
                            dd.Add("DisplayBh", item3.Bh);
                            dd.Add("Mc", item3.Mc);
                            dd.Add("Dw", item3.Dw);
                            dd.Add("Dwgc.DicData[Je]", WriteCommon.ConvertToJe(item3.DicData["Dwgc.DicData[Je]"]));
                            dd.Add("Dwgc.DicData[Je]2", WriteCommon.ConvertToJe(item3.DicData["Dwgc.DicData[Je]2"]));
                            dd.Add("Dwgc.DicData[Je]3", WriteCommon.ConvertToJe(item3.DicData["Dwgc.DicData[Je]3"]));
                            dd.Add("Dwgc.DicData[Je]4", WriteCommon.ConvertToJe(item3.DicData["Dwgc.DicData[Je]4"]));
                            dd.Add("Dwgc.DicData[Je]5", WriteCommon.ConvertToJe(item3.DicData[QTZDGSField.FBFX_DWGCHJDGS]));
                            dd.Add("Dwgc.DicData[Je]6", WriteCommon.ConvertToJe(item3.DicData[QTZDGSField.FBFX_GLF]));

                            dobs.GetRowMaps().Add(dd);
                        }
                    }
                }
                else if (item.DataType == EnumDataType.SBFX)
                {
                    if (level == -1 || item.Level == level)
                    {
                        dd = new Dictionary<string, string>();
                        dd.Add("Xh", item.Xh);
                        dd.Add("Bh", item.Bh);
                        dd.Add("DisplayBh", "");
                        dd.Add("Mc", item.Mc);
                        dd.Add("Dw", item.Dw);
                        // Top-level SBFX entries in ListCsxm take their amounts from the item's
                        // properties Sl, Rgf, Clf, Jxf, Glf and Dj instead of DicData. Each value
                        // is turned into a string and then passed to ConvertToJe.
                        dd.Add("Dwgc.DicData[Je]", WriteCommon.ConvertToJe(item.Sl.ToString()));
                        dd.Add("Dwgc.DicData[Je]2", WriteCommon.ConvertToJe(item.Rgf.ToString()));
                        dd.Add("Dwgc.DicData[Je]3", WriteCommon.ConvertToJe(item.Clf.ToString()));
                        dd.Add("Dwgc.DicData[Je]4", WriteCommon.ConvertToJe(item.Jxf.ToString()));
                        dd.Add("Dwgc.DicData[Je]5", WriteCommon.ConvertToJe(item.Glf.ToString()));
                        dd.Add("Dwgc.DicData[Je]6", WriteCommon.ConvertToJe(item.Dj.ToString()));
                        dobs.GetRowMaps().Add(dd);

                        foreach (var item3 in item.Children.Where(x => x.DataType == EnumDataType.SBFX))
                        {
                            dd = new Dictionary<string, string>();
                            dd.Add("Xh", "");
                            dd.Add("Bh", "");
                            dd.Add("DisplayBh", item3.Bh);
                            dd.Add("Mc", item3.Mc);
                            dd.Add("Dw", item3.Dw);
                            dd.Add("Dwgc.DicData[Je]", WriteCommon.ConvertToJe(item3.Sl.ToString()));
                            dd.Add("Dwgc.DicData[Je]2", WriteCommon.ConvertToJe(item3.Rgf.ToString()));
                            dd.Add("Dwgc.DicData[Je]3", WriteCommon.ConvertToJe(item3.Clf.ToString()));
                            dd.Add("Dwgc.DicData[Je]4", WriteCommon.ConvertToJe(item3.Jxf.ToString()));
                            dd.Add("Dwgc.DicData[Je]5", WriteCommon.ConvertToJe(item3.Glf.ToString()));
                            // Nested rows here fill column six from Hj, while their parent rows
                            // use Dj.
                            dd.Add("Dwgc.DicData[Je]6", WriteCommon.ConvertToJe(item3.Hj.ToString()));

                            dobs.GetRowMaps().Add(dd);
                        }
                    }
                }
            }

            // If both lists are empty or hold no FBFX or SBFX entries, the result has only the two
            // header values and no rows.
            return dobs;
        }
    }
}
