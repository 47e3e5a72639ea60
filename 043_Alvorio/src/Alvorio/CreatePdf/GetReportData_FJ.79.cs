/*
 * Builds one TableContext of report rows from a Dwgc, or returns null when DicData["SFQDBM"] is
 * "Y". Header cells go into the single row map, and table rows are appended first from ListFbfx
 * and then from the 清单 entries of ListCsxm. Every row carries the same nine keys, and one counter
 * numbers the item rows across both lists. Two running sums, dbhj and dbjschj, feed the subtotal
 * row and the header's "hj" and "dbfdj" cells, which are written last. The returned list holds
 * that one TableContext.
 */
using DataBaseInterFace.Model;
using ReportModels2;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteFbfxQFY_YC(Dwgc gc, string args1, string args2)
        {
            // The early return happens before anything is built, so in this case no list is
            // produced, not even an empty one.
            if (gc.DicData["SFQDBM"] == "Y")
            {
                return null;
            }

            List<TableContext> x = new
            List<TableContext>();
            TableContext model1 = new TableContext();
            // The row list and row map must be set before the GetRowMaps() and GetRowMap() calls
            // below add to them.
            model1.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> v = new Dictionary<string, string>();
            model1.SetNameList(new List<string>());
            model1.SetRowMap(new Dictionary<string, string>());
            // "hj" and "dbfdj" are added to this header map only at the end, once both sums are
            // complete.
            model1.GetRowMap().Add("mc", "工程名称：" + gc.Mc + "      工程编号：" + gc.Bh + "                          金额单位：元");
            model1.GetRowMap().Add("SFBWGCDB", "单位：" + (gc.DicData["SFBWGCDB"] == "Y" ? "机械台班(元台班)" : "台班(元台班)"));
            model1.GetRowMap().Add("SFQDBM", "单位：" + (gc.DicData["SFQDBM"] == "Y" ? "(元)" : "(元台班)"));
            // dbhj adds Hj, and dbjschj adds the parsed DicData["dbfdj"], of every numbered row
            // from both lists.
            decimal dbhj = 0, dbjschj = 0;
            // Only item rows take a number, while group header and total rows leave "xh" empty;
            // for example, a 清表 with two children followed by one 清单 gives 1, 2, 3.
            int i = 1;
            // yjb stays -1 unless a 清表 named "安全生产、文明施工措施" exists, in which case it takes the
            // Level of the first such entry and limits which 清单 entries are listed below.
            int yjb = -1;
            if (gc.ListFbfx.Any(t => t.DataType == EnumDataType.清表 && t.Mc == "安全生产、文明施工措施") == true)
            {
                var anqinglxl = gc.ListFbfx.Where(t => t.DataType == EnumDataType.清表 && t.Mc == "安全生产、文明施工措施").FirstOrDefault().Level;
                yjb = anqinglxl;
            }
            foreach (var fb in gc.ListFbfx)
            {
                //分部
                if (fb.DataType == EnumDataType.清表)
                {
                    // The group header row fills only the code and name.
                    v = new Dictionary<string, string>();
                    v.Add("xh", "");
                    v.Add("f_code", fb.Bh);
                    v.Add("mc", fb.Mc);
                    v.Add("ghdwgljx", "");
                    v.Add("dw", "");
                    v.Add("sl", "");
                    v.Add("dj", "");
                    v.Add("hj", "");
                    v.Add("dbfdj", "");
                    model1.GetRowMaps().Add(v);
                    // Children are not filtered by yjb, so every child of a 清表 becomes a numbered
                    // row and adds to both sums.
                    foreach (var fx in fb.Children)
                    {
                        v = new Dictionary<string, string>();
                        v.Add("xh", (i++).ToString());
                        v.Add("f_code", fx.Bh);
                        v.Add("mc", fx.Mc);
                        v.Add("ghdwgljx", fx.Xmtz);
                        v.Add("dw", fx.Dw);
                        v.Add("sl", WriteCommon.ConvertToJe(fx.Sl.ToString()));
                        v.Add("dj", WriteCommon.ConvertToJe(fx.Dj.ToString()));
                        v.Add("hj", WriteCommon.ConvertToJe(fx.Hj.ToString()));
                        v.Add("dbfdj", WriteCommon.ConvertToJe(fx.DicData["dbfdj"]));
                        model1.GetRowMaps().Add(v);
                        dbhj += fx.Hj;
                        dbjschj += WriteCommon.ConvertToDecimal(fx.DicData["dbfdj"]);
                    }
                    // The group total shows the group's own Hj and dbfdj, not the sums built here,
                    // and a group with no children gets no total row.
                    if (fb.Children.Count > 0)
                    {
                        v = new Dictionary<string, string>();
                        v.Add("xh", "");
                        v.Add("f_code", "");
                        v.Add("mc", "合计");
                        v.Add("ghdwgljx", "");
                        v.Add("dw", "");
                        v.Add("sl", "");
                        v.Add("dj", "");
                        v.Add("hj", WriteCommon.ConvertToJe(fb.Hj.ToString()));
                        v.Add("dbfdj", WriteCommon.ConvertToJe(fb.DicData["dbfdj"]));
                        model1.GetRowMaps().Add(v);
                    }
                }
                else if (fb.DataType == EnumDataType.清单)
                {
                    //非设置安全生产文明施工费项时
                    if (yjb == -1 || fb.Level == yjb)
                    {
                        // The row is written only when the filter passes; with yjb at -1 every
                        // entry passes, and with yjb at 1 a Level 2 entry is dropped and adds
                        // nothing to the sums.
                        v = new Dictionary<string, string>();
                        v.Add("xh", (i++).ToString());
                        v.Add("f_code", fb.Bh);
                        v.Add("mc", fb.Mc);
                        v.Add("ghdwgljx", fb.Xmtz);
                        v.Add("dw", fb.Dw);
                        v.Add("sl", WriteCommon.ConvertToJe(fb.Sl.ToString()));
                        v.Add("dj", WriteCommon.ConvertToJe(fb.Dj.ToString()));
                        v.Add("hj", WriteCommon.ConvertToJe(fb.Hj.ToString()));
                        v.Add("dbfdj", WriteCommon.ConvertToJe(fb.DicData["dbfdj"]));
                        model1.GetRowMaps().Add(v);
                        dbhj += fb.Hj;
                        dbjschj += WriteCommon.ConvertToDecimal(fb.DicData["dbfdj"]);
                    }
                }
            }
            // aqwmhj and aqwmjschj sum only the ListCsxm rows, so the closing "合计" row covers
            // those rows alone.
            decimal aqwmhj = 0, aqwmjschj = 0;
            v = new Dictionary<string, string>();
            v.Add("xh", "");
            v.Add("f_code", "");
            v.Add("mc", "人工、材料(设备)、机械费小计");
            v.Add("ghdwgljx", "");
            v.Add("dw", "");
            v.Add("sl", "");
            v.Add("dj", "");
            // This subtotal is taken before the ListCsxm loop, so it holds dbhj for the ListFbfx
            // rows only, rounded to two places.
            v.Add("hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dbhj, 2).ToString()));
            v.Add("dbfdj", "");
            model1.GetRowMaps().Add(v);
            // ghdwgljx is read from DicData here, not from Xmtz, and each row adds to both the
            // overall sums and the aqwm sums.
            foreach (var fb in gc.ListCsxm.Where(t => t.DataType == EnumDataType.清单))
            {
                v = new Dictionary<string, string>();
                v.Add("xh", (i++).ToString());
                v.Add("f_code", fb.Bh);
                v.Add("mc", fb.Mc);
                v.Add("ghdwgljx", fb.DicData["ghdwgljx"]);
                v.Add("dw", fb.Dw);
                v.Add("sl", WriteCommon.ConvertToJe(fb.Sl.ToString()));
                v.Add("dj", WriteCommon.ConvertToJe(fb.Dj.ToString()));
                v.Add("hj", WriteCommon.ConvertToJe(fb.Hj.ToString()));
                v.Add("dbfdj", WriteCommon.ConvertToJe(fb.DicData["dbfdj"]));
                model1.GetRowMaps().Add(v);
                dbhj += fb.Hj;
                dbjschj += WriteCommon.ConvertToDecimal(fb.DicData["dbfdj"]);
                aqwmhj += fb.Hj;
                aqwmjschj += WriteCommon.ConvertToDecimal(fb.DicData["dbfdj"]);
            }
            v = new Dictionary<string, string>();
            v.Add("xh", "");
            v.Add("f_code", "");
            v.Add("mc", "合计");
            v.Add("ghdwgljx", "");
            v.Add("dw", "");
            v.Add("sl", "");
            v.Add("dj", "");
            v.Add("hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(aqwmhj, 2).ToString()));
            v.Add("dbfdj", WriteCommon.ConvertToJe(WriteCommon.MathRound(aqwmjschj, 2).ToString()));
            model1.GetRowMaps().Add(v);
            // The header totals include both lists; for example, unrounded sums of 100 from
            // ListFbfx and 20 from ListCsxm give a header "hj" of 120.00.
            model1.GetRowMap().Add("hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dbhj, 2).ToString()));
            model1.GetRowMap().Add("dbfdj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dbjschj, 2).ToString()));
            x.Add(model1);
            return x;
        }
    }
}
