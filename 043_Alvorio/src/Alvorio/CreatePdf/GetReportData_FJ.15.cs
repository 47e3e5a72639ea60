/*
 * Turns a project's bill items (gc) into row data for report tables. Each method fills a
 * TableContext with a list of row dictionaries keyed by column name and a separate header map. The
 * first method puts rows from ListQtxmEx into a one-element list. The other two walk ListFbfx or
 * ListCsxm: each Cell entry becomes a heading row followed by its direct children, and List
 * entries appear only at one chosen depth. Numeric fields are turned into strings with ToString
 * and then passed through WriteCommon.ConvertToJe.
 */
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {

        /// <summary>
        /// Builds one table from the ListQtxmEx entries whose jeIsDelete flag is true. Each entry
        /// becomes one row, and the header map carries the project name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteFbrCl_JALRIREN(Dwgc gc, string args1, string args2)
        {
            // The caller gets a list, but it only ever holds the single TableContext built below.
            List<TableContext> Gds = new List<TableContext>() { };
            TableContext gd = new TableContext();
            gd.SetRowMaps(new List<Dictionary<string, string>>() { });
            Dictionary<string, string> dic = new Dictionary<string, string>() { };
            // The DicData indexer throws KeyNotFoundException if an entry lacks XLcode, SBdj, SBhj
            // or ChangeReason, so every selected entry must carry all four keys.
            foreach (QingBiaoData qbd in gc.ListQtxmEx.Where(it => it.jeIsDelete))
            {
                // Each row needs its own dictionary because the row list stores references.
                // Reusing one instance would make every row show the last entry.
                dic = new Dictionary<string, string>() { };
                dic.Add("EntryNo", qbd.Xh);
                // The name and code are joined with a colon, e.g. Mc "Pipe" with XLcode "A1" gives
                // "Pipe:A1".
                dic.Add("ClassName", qbd.Mc + ":" + qbd.DicData["XLcode"]);
                dic.Add("MeasureUnit", qbd.Dw);
                dic.Add("Quantity", WriteCommon.ConvertToJe(qbd.Sl.ToString()));
                dic.Add("MarketRate", WriteCommon.ConvertToJe(qbd.Dj.ToString()));
                dic.Add("MarketCost", WriteCommon.ConvertToJe(qbd.Hj.ToString()));
                dic.Add("SBdj", qbd.DicData["SBdj"]);
                dic.Add("SBhj", qbd.DicData["SBhj"]);
                dic.Add("ChangeReason", qbd.DicData["ChangeReason"]);
                gd.GetRowMaps().Add(dic);
            }
            // The header map is separate from the row list, so setting it after the rows leaves
            // them unchanged.
            gd.SetRowMap(new Dictionary<string, string>() { });
            gd.GetRowMap().Add("project", "工程名称:" + gc.Mc);
            Gds.Add(gd);
            return Gds;
        }


        /// <summary>
        /// 分部分项工程预算表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableContext WriteFbfx_Zb_SH(Dwgc gc, string args1, string args2)
        {
            // The header map holds the project name and the company read from the parent project's
            // DicData. That lookup throws if the "company" key is missing.
            TableContext gd = new TableContext();
            gd.SetRowMaps(new List<Dictionary<string, string>>() { });
            gd.SetRowMap(new Dictionary<string, string>() { });
            gd.GetRowMap().Add("ClassName", "工程名称:" + gc.Mc);
            gd.GetRowMap().Add("company", "编制单位：" + gc.xmParent.Xmxx.DicData["company"]);
            Dictionary<string, string> dic = new Dictionary<string, string>() { };
            gd.SetNameList(new List<string>());
            // -1 means ListFbfx has no List entries, so nothing is filtered by level. Otherwise
            // the depth is the Level of the first List entry, e.g. Levels 2, 3, 2 give 2, and the
            // level-3 row is skipped.
            int dengj = -1;
            if (gc.ListFbfx.Any(it => it.DataType == EnumDataType.List))
            {
                // FirstOrDefault cannot return null here because Any has just confirmed a match.
                dengj = gc.ListFbfx.FirstOrDefault(it => it.DataType == EnumDataType.List).Level;
            }
            // Entries whose DataType is neither Cell nor List produce no row.
            foreach (QingBiaoData qbd in gc.ListFbfx)
            {
                // A Cell entry becomes a heading row: its name fills ClassName, Specialty and
                // QDXS, and every other column stays blank. The name is also added to the name
                // list, one per heading.
                if (qbd.DataType == EnumDataType.Cell)
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("EntryNo", "");
                    dic.Add("CoreValue", "");
                    dic.Add("ClassName", qbd.Mc);
                    dic.Add("Specialty", qbd.Mc);
                    dic.Add("QDXS", qbd.Mc);
                    dic.Add("MeasureUnit", "");
                    dic.Add("Quantity", "");
                    dic.Add("MarketRate", "");
                    dic.Add("MarketCost", "");
                    dic.Add("TZdj", "");
                    dic.Add("TZhj", "");
                    dic.Add("ChangeReason", "");
                    gd.GetRowMaps().Add(dic);
                    gd.GetNameList().Add(qbd.Mc);
                    // Only direct children are written; grandchildren get no rows. Children are
                    // not filtered by level and are not checked for DataType.
                    foreach (QingBiaoData qbd1 in qbd.Children)
                    {
                        dic = new Dictionary<string, string>() { };
                        dic.Add("EntryNo", qbd1.Xh);
                        dic.Add("CoreValue", qbd1.Bh);
                        dic.Add("ClassName", qbd1.Mc);
                        dic.Add("Specialty", qbd1.DicData["ZLmc"]);
                        dic.Add("QDXS", qbd1.DicData["QDXS"]);
                        dic.Add("MeasureUnit", qbd1.Dw);
                        dic.Add("Quantity", WriteCommon.ConvertToJe(qbd1.Sl.ToString()));
                        // In this table only Quantity is filled; the price, TZ and ChangeReason
                        // columns are written as empty strings.
                        dic.Add("MarketRate", "");
                        dic.Add("MarketCost", "");
                        dic.Add("TZdj", "");
                        dic.Add("TZhj", "");
                        dic.Add("ChangeReason", "");
                        gd.GetRowMaps().Add(dic);
                    }
                }
                else if (qbd.DataType == EnumDataType.List)
                {
                    // A List entry prints only when its Level equals the chosen depth. The -1 case
                    // cannot occur inside this branch, because any List entry sets dengj.
                    if (dengj == -1 || qbd.Level == dengj)
                    {
                        dic = new Dictionary<string, string>() { };
                        dic.Add("EntryNo", qbd.Xh);
                        dic.Add("CoreValue", qbd.Bh);
                        dic.Add("ClassName", qbd.Mc);
                        dic.Add("Specialty", qbd.DicData["ZLmc"]);
                        dic.Add("QDXS", qbd.DicData["QDXS"]);
                        dic.Add("MeasureUnit", qbd.Dw);
                        dic.Add("Quantity", WriteCommon.ConvertToJe(qbd.Sl.ToString()));
                        dic.Add("MarketRate", "");
                        dic.Add("MarketCost", "");
                        dic.Add("TZdj", "");
                        dic.Add("TZhj", "");
                        dic.Add("ChangeReason", "");
                        gd.GetRowMaps().Add(dic);
                    }
                }
            }
            // Both header and rows end up on the same TableContext, and NameList lists the heading
            // names in the order they appeared.
            return gd;
        }

        /// <summary>
        /// 单价措施项工程预算表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableContext WriteDjcs_Zb_SH(Dwgc gc, string args1, string args2)
        {
            // Works the same way as WriteFbfx_Zb_SH, but over ListCsxm, and its rows carry no TZhj
            // or ChangeReason keys.
            TableContext gd = new TableContext();
            gd.SetRowMaps(new List<Dictionary<string, string>>() { });
            gd.SetRowMap(new Dictionary<string, string>() { });
            gd.GetRowMap().Add("ClassName", "工程名称:" + gc.Mc);
            gd.GetRowMap().Add("company", "编制单位：" + gc.xmParent.Xmxx.DicData["company"]);
            Dictionary<string, string> dic = new Dictionary<string, string>() { };
            gd.SetNameList(new List<string>());
            // Uses the same depth rule as the sub-item table: the Level of the first List entry in
            // ListCsxm, or -1 if there is none.
            int dengj = -1;
            if (gc.ListCsxm.Any(it => it.DataType == EnumDataType.List))
            {
                dengj = gc.ListCsxm.FirstOrDefault(it => it.DataType == EnumDataType.List).Level;
            }
            // Cell entries print as headings followed by their children; List entries print only
            // at the chosen depth.
            foreach (QingBiaoData qbd in gc.ListCsxm)
            {
                if (qbd.DataType == EnumDataType.Cell)
                {
                    // The heading row has one key fewer than the sub-item table's version;
                    // consumers of this table must not expect TZhj or ChangeReason.
                    dic = new Dictionary<string, string>();
                    dic.Add("EntryNo", "");
                    dic.Add("CoreValue", "");
                    dic.Add("ClassName", qbd.Mc);
                    dic.Add("Specialty", qbd.Mc);
                    dic.Add("QDXS", qbd.Mc);
                    dic.Add("MeasureUnit", "");
                    dic.Add("Quantity", "");
                    dic.Add("MarketRate", "");
                    dic.Add("MarketCost", "");
                    dic.Add("TZdj", "");
                    gd.GetRowMaps().Add(dic);
                    gd.GetNameList().Add(qbd.Mc);
                    // Child rows need ZLmc and QDXS in DicData; a missing key throws and aborts
                    // the whole table.
                    foreach (QingBiaoData qbd1 in qbd.Children)
                    {
                        dic = new Dictionary<string, string>() { };
                        dic.Add("EntryNo", qbd1.Xh);
                        dic.Add("CoreValue", qbd1.Bh);
                        dic.Add("ClassName", qbd1.Mc);
                        dic.Add("Specialty", qbd1.DicData["ZLmc"]);
                        dic.Add("QDXS", qbd1.DicData["QDXS"]);
                        dic.Add("MeasureUnit", qbd1.Dw);
                        dic.Add("Quantity", WriteCommon.ConvertToJe(qbd1.Sl.ToString()));
                        dic.Add("MarketRate", "");
                        dic.Add("MarketCost", "");
                        dic.Add("TZdj", "");
                        gd.GetRowMaps().Add(dic);
                    }
                }
                else if (qbd.DataType == EnumDataType.List)
                {
                    // A List entry at any other level is dropped, along with its own fields. Its
                    // children are not visited here either.
                    if (dengj == -1 || qbd.Level == dengj)
                    {
                        dic = new Dictionary<string, string>() { };
                        dic.Add("EntryNo", qbd.Xh);
                        dic.Add("CoreValue", qbd.Bh);
                        dic.Add("ClassName", qbd.Mc);
                        dic.Add("Specialty", qbd.DicData["ZLmc"]);
                        dic.Add("QDXS", qbd.DicData["QDXS"]);
                        dic.Add("MeasureUnit", qbd.Dw);
                        dic.Add("Quantity", WriteCommon.ConvertToJe(qbd.Sl.ToString()));
                        dic.Add("MarketRate", "");
                        dic.Add("MarketCost", "");
                        dic.Add("TZdj", "");
                        gd.GetRowMaps().Add(dic);
                    }
                }
            }

            // The caller receives the single TableContext directly, not wrapped in a list as in
            // WriteFbrCl_JALRIREN.
            return gd;
        }
    }
}
