/*
 * Flattens a report's two item collections, ListFbfx and then ListCsxm, into the rows of one
 * TableContext for the PDF, unless a flag in gc.DicData suppresses the table. Each qualifying
 * top-level item becomes a numbered row, followed by unnumbered rows for its direct children. Both
 * loops share one running number, and every numeric column is passed through
 * WriteCommon.ConvertToJe as text.
 */
using DataBaseInterFace.Model;
using ReportModels2;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 获取报告相关数据
    /// </summary>
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 分部分项
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildReportRows3(ReportData gc, string args1, string args2)
        {
            // When this flag is "1" the method returns null rather than an empty list, so callers
            // must check for null before reading the table.
            if (gc.DicData["sfbw"] == "1")
            {
                return null;
            }
            // The returned list holds exactly one table, BFbfx, whenever it is not null.
            List<TableContext> listBd = new List<TableContext>();
            TableContext BFbfx = new TableContext();
            BFbfx.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> SxA;
            // The name list is set to an empty list and is not filled anywhere in this method.
            BFbfx.SetNameList(new List<string>());
            BFbfx.SetRowMap(new Dictionary<string, string>());
            // The single summary entry joins gc.Mc and gc.Bh with a hyphen between the two fixed
            // labels; for example, Mc "A" and Bh "01" give the first label, then "A-01", two
            // spaces and the second label.
            BFbfx.GetRowMap().Add("mc", "序号:" + gc.Mc + "-" + gc.Bh + "  " + "合计：");
            // XH carries over from the first loop into the second, so numbering continues. With
            // three data items in ListFbfx, the first ListCsxm row gets 4. Only top-level rows use
            // up a number.
            int XH = 1;
            // Items whose DataType is not DataType.Data are skipped, and so are all of their
            // children.
            foreach (var item in gc.ListFbfx.Where(x => x.DataType == (int)DataType.Data))
            {
                SxA = new Dictionary<string, string>();
                SxA.Add("xh", (XH++).ToString());
                SxA.Add("bh", item.Bh);
                SxA.Add("mc", item.Mc);
                SxA.Add("dw", item.Dw);
                // Each numeric value is turned into a string and then formatted by ConvertToJe, so
                // the table stores display text, not numbers.
                SxA.Add("sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                SxA.Add("rgf", WriteCommon.ConvertToJe(item.Rgf.ToString()));
                SxA.Add("clf", WriteCommon.ConvertToJe(item.Clf.ToString()));
                SxA.Add("jxf", WriteCommon.ConvertToJe(item.Jxf.ToString()));
                SxA.Add("glf", WriteCommon.ConvertToJe(item.Glf.ToString()));
                SxA.Add("lr", WriteCommon.ConvertToJe(item.Lr.ToString()));
                SxA.Add("dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                BFbfx.GetRowMaps().Add(SxA);
                // Only one level of children is read; any children of these children are not
                // visited.
                foreach (var item2 in item.Children)
                {
                    // A child with an empty Bh produces no row at all.
                    if (item2.Bh != "")
                    {
                        SxA = new Dictionary<string, string>();
                        // Child rows get an empty xh so they sit under their parent's number.
                        SxA.Add("xh", "");
                        SxA.Add("bh", item2.Bh);
                        SxA.Add("mc", item2.Mc);
                        SxA.Add("dw", item2.Dw);
                        SxA.Add("sl", WriteCommon.ConvertToJe(item2.Sl.ToString()));
                        SxA.Add("rgf", WriteCommon.ConvertToJe(item2.Rgf.ToString()));
                        SxA.Add("clf", WriteCommon.ConvertToJe(item2.Clf.ToString()));
                        SxA.Add("jxf", WriteCommon.ConvertToJe(item2.Jxf.ToString()));
                        SxA.Add("glf", WriteCommon.ConvertToJe(item2.Glf.ToString()));
                        SxA.Add("lr", WriteCommon.ConvertToJe(item2.Lr.ToString()));
                        SxA.Add("dj", WriteCommon.ConvertToJe(item2.Dj.ToString()));
                        BFbfx.GetRowMaps().Add(SxA);
                    }
                }
            }

            // Uses the same column keys and layout as the first loop; these rows are appended
            // after every ListFbfx row.
            foreach (var item in gc.ListCsxm.Where(x => x.DataType == (int)DataType.Data))
            {
                SxA = new Dictionary<string, string>();
                SxA.Add("xh", (XH++).ToString());
                SxA.Add("bh", item.Bh);
                SxA.Add("mc", item.Mc);
                SxA.Add("dw", item.Dw);
                SxA.Add("sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                SxA.Add("rgf", WriteCommon.ConvertToJe(item.Rgf.ToString()));
                SxA.Add("clf", WriteCommon.ConvertToJe(item.Clf.ToString()));
                SxA.Add("jxf", WriteCommon.ConvertToJe(item.Jxf.ToString()));
                SxA.Add("glf", WriteCommon.ConvertToJe(item.Glf.ToString()));
                SxA.Add("lr", WriteCommon.ConvertToJe(item.Lr.ToString()));
                SxA.Add("dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                BFbfx.GetRowMaps().Add(SxA);
                foreach (var item2 in item.Children)
                {
                    if (item2.Bh != "")
                    {
                        SxA = new Dictionary<string, string>();
                        SxA.Add("xh", "");
                        SxA.Add("bh", item2.Bh);
                        SxA.Add("mc", item2.Mc);
                        SxA.Add("dw", item2.Dw);
                        SxA.Add("sl", WriteCommon.ConvertToJe(item2.Sl.ToString()));
                        SxA.Add("rgf", WriteCommon.ConvertToJe(item2.Rgf.ToString()));
                        SxA.Add("clf", WriteCommon.ConvertToJe(item2.Clf.ToString()));
                        SxA.Add("jxf", WriteCommon.ConvertToJe(item2.Jxf.ToString()));
                        SxA.Add("glf", WriteCommon.ConvertToJe(item2.Glf.ToString()));
                        SxA.Add("lr", WriteCommon.ConvertToJe(item2.Lr.ToString()));
                        SxA.Add("dj", WriteCommon.ConvertToJe(item2.Dj.ToString()));
                        BFbfx.GetRowMaps().Add(SxA);
                    }
                }
            }
            listBd.Add(BFbfx);
            return listBd;
        }
    }
}
