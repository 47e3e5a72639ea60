/*
 * Builds the table data for two bill-of-quantities PDF reports from a ReportData. Each method
 * fills a TableContext with three things: a header map, a list of row maps keyed by column name,
 * and a list of section names. A 部分 entry becomes a subtotal row followed by one row per child. A
 * 项 entry is written directly only when it sits at the Level of the first 项 in the list, and the
 * child and 项 amounts feed grand totals that go into the header map after the loop. The first
 * method reads ListFbfx and adds labour and hj columns; the second reads ListCsxm and totals only
 * gj.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DataBaseInterFace;
using System.Data.SqlClient;
using DataBaseInterFace.Command;
using DataBaseInterFace.Model;
using System.Runtime.CompilerServices;
using ReportModels2;
namespace Alvorio.CreatePdf
{
    class GetReportData_FJ
    {
        //防腐防湿作业安全文明施工费清单
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static TableContext WriteFbfx_TB_DfSh(ReportData gc, string args1, string args2)
        {
            // The header map, row list and name list must be set here, before the Get calls below
            // add into them.
            TableContext reportdata = new TableContext();
            reportdata.SetRowMaps(new List<Dictionary<string, string>>());
            reportdata.SetRowMap(new Dictionary<string, string>());
            reportdata.GetRowMap().Add("mc", Constant.xmmctitle + gc.Mc);
            // The header text is the constant prefix followed by the jsdw value from the parent
            // project's info.
            reportdata.GetRowMap().Add("jsdw", Constant.jsdw + gc.xmParent.Xmxx.DicData["jsdw"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();

            reportdata.SetNameList(new List<string>());
            // These are the running grand totals: MoneyCount sums gj, gcQdCount sums the rounded
            // labour amounts and gfCount sums hj. They start at zero, so an empty list puts 0 in
            // each header total.
            decimal MoneyCount = 0, gfCount = 0,gcQdCount=0;

            //全局gc登机级别
            int maxLevel = -1;
                // maxLevel stays -1 only when ListFbfx has no 项 entry; otherwise it becomes the
                // Level of the first such entry. For example, if the first 项 has Level 2, a later
                // 项 with Level 3 is not written.
                if (gc.ListFbfx.Any(s => s.DataType == EnumDataType.项 ))
                {
                    //gc表格防腐防湿作业安全文明施工费清单中从哪一级开始  并不是从项目结构里  取的是清单
                    maxLevel = gc.ListFbfx.FirstOrDefault(s => s.DataType == EnumDataType.项).Level;
                }

            // Entries that are neither 部分 nor 项 produce no row and add nothing to the totals.
            foreach (QingBiaoData gcfbfx in gc.ListFbfx)
            {
                if (gcfbfx.DataType == EnumDataType.部分)
                {
                    // These are subtotals for this section only: gcQd collects gf, gfincount
                    // collects hj and inCount collects gj, matching the columns they are written
                    // to below.
                    decimal inCount = 0, gfincount=0,gcQd=0;
                    foreach (QingBiaoData gc1 in gcfbfx.Children)
                    {
                        gfincount+= WriteCommon.ConvertToDecimal(gc1.DicData["hj"]);
                        gcQd += WriteCommon.ConvertToDecimal(gc1.DicData["gf"]);
                        inCount += WriteCommon.ConvertToDecimal(gc1.DicData["gj"]);
                    }
                    // The subtotal row comes before its children and repeats the section name in
                    // mc, jd1 and jd2. It has no number, code, unit, quantity or labour value.
                    dic = new Dictionary<string, string>();
                    dic.Add("xh", "");
                    dic.Add("id", "");
                    dic.Add("mc", gcfbfx.Mc);
                    dic.Add("jd1", gcfbfx.Mc);
                    dic.Add("jd2", gcfbfx.Mc);
                    dic.Add("dw", "");
                    dic.Add("gcsl", "");
                    dic.Add("gf", WriteCommon.ConvertToJe(gcQd.ToString()));
                    dic.Add("gj", WriteCommon.ConvertToJe(inCount.ToString()));
                    dic.Add("rgf", "");
                    dic.Add("hj", WriteCommon.ConvertToJe(gfincount.ToString()));
                    dic.Add("bz", "");
                    reportdata.GetRowMaps().Add(dic);
                    // Only section names go into the name list; child and 项 rows are not added to
                    // it.
                    reportdata.GetNameList().Add(gcfbfx.Mc);
                    // Children are written here whatever their own DataType or Level, and their
                    // own Children are not visited.
                    foreach (QingBiaoData gc1 in gcfbfx.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("xh", gc1.Xh);
                        dic.Add("id", gc1.Bh);
                        dic.Add("mc", gc1.Mc);
                        dic.Add("jd1", gc1.DicData["jd1"]);
                        dic.Add("jd2", gc1.DicData["jd2"]);
                        dic.Add("dw", gc1.Dw);
                        dic.Add("gcsl", WriteCommon.ConvertToJe(gc1.DicData["gcsl"]));
                        dic.Add("gf", WriteCommon.ConvertToJe(gc1.DicData["gf"]));
                        dic.Add("gj", WriteCommon.ConvertToJe(gc1.DicData["gj"]));
                        // The labour amount is Rgf times Sl rounded to two places; for example,
                        // Rgf 10.333 and Sl 3 give 30.999, which becomes 31.00.
                        dic.Add("rgf", WriteCommon.ConvertToJe(WriteCommon.MathRound(gc1.Rgf * gc1.Sl, 2).ToString()));//人工费*数量
                        dic.Add("hj", WriteCommon.ConvertToJe(gc1.DicData["hj"]));//人工费+机械费
                        dic.Add("bz", "");
                        reportdata.GetRowMaps().Add(dic);

                        // Grand totals are accumulated from the child rows, not from the subtotal
                        // row, so each amount is counted once.
                        MoneyCount += WriteCommon.ConvertToDecimal(gc1.DicData["gj"]);
                        // This adds the same rounded product used for the rgf column rather than
                        // the unrounded one.
                        gcQdCount += WriteCommon.ConvertToDecimal(WriteCommon.MathRound(gc1.Rgf * gc1.Sl, 2).ToString());
                        gfCount += WriteCommon.ConvertToDecimal(gc1.DicData["hj"]);
                    }
                }
                else if (gcfbfx.DataType == EnumDataType.项)
                {
                    // Inside this branch a 项 entry exists, so maxLevel has already been set and
                    // the test reduces to the Level match.
                    if (maxLevel == -1 || gcfbfx.Level == maxLevel )
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("xh", gcfbfx.Xh);
                        dic.Add("id", gcfbfx.Bh);
                        dic.Add("mc", gcfbfx.Mc);
                        dic.Add("jd1", gcfbfx.DicData["jd1"]);
                        dic.Add("jd2", gcfbfx.DicData["jd2"]);
                        dic.Add("dw", gcfbfx.Dw);
                        dic.Add("gcsl", WriteCommon.ConvertToJe(gcfbfx.DicData["gcsl"]));
                        dic.Add("gf", WriteCommon.ConvertToJe(gcfbfx.DicData["gf"]));
                        dic.Add("gj", WriteCommon.ConvertToJe(gcfbfx.DicData["gj"]));
                        dic.Add("rgf", WriteCommon.ConvertToJe(WriteCommon.MathRound(gcfbfx.Rgf* gcfbfx.Sl,2).ToString()));//人工费*数量
                        dic.Add("hj", WriteCommon.ConvertToJe(gcfbfx.DicData["hj"]));//人工费+机械费
                        dic.Add("bz", "");
                        reportdata.GetRowMaps().Add(dic);

                        MoneyCount += WriteCommon.ConvertToDecimal(gcfbfx.DicData["gj"]);
                        gcQdCount += WriteCommon.ConvertToDecimal(WriteCommon.MathRound(gcfbfx.Rgf * gcfbfx.Sl, 2).ToString());
                        gfCount += WriteCommon.ConvertToDecimal(gcfbfx.DicData["hj"]);
                    }
                }

            }
            // The totals are rounded to two places and stored in the header map rather than as a
            // table row, under the keys gj, gcAll (labour) and gfAll (hj).
            reportdata.GetRowMap().Add("gj", WriteCommon.ConvertToJe(WriteCommon.MathRound(MoneyCount, 2).ToString()));
            reportdata.GetRowMap().Add("gcAll", WriteCommon.ConvertToJe(WriteCommon.MathRound(gcQdCount, 2).ToString()));
            reportdata.GetRowMap().Add("gfAll", WriteCommon.ConvertToJe(WriteCommon.MathRound(gfCount, 2).ToString()));

            return reportdata;
        }

        /// <summary>
        /// 大机械设备安装费清单表的加载
        /// </summary>
        /// <returns></returns>
        #region 大机械设备安装费清单表的加载
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public TableContext WriteDjcs_TB_DfSh(ReportData gc, string args1, string args2)
        {
            // This follows the same layout as the method above but reads ListCsxm, writes no rgf
            // or hj columns and keeps a single gj total. Unlike the first method, it is an
            // instance method.
            TableContext reportdata = new TableContext();
            reportdata.SetRowMaps(new List<Dictionary<string, string>>());
            reportdata.SetRowMap(new Dictionary<string, string>());
            reportdata.GetRowMap().Add("mc", Constant.xmmctitle + gc.Mc);
            reportdata.GetRowMap().Add("jsdw", Constant.jsdw + gc.xmParent.Xmxx.DicData["jsdw"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();

            reportdata.SetNameList(new List<string>());
            decimal MoneyCount = 0;

            //全局清表  登机级别
            int maxLevel = -1;
            if (gc.ListCsxm.Any(s => s.DataType == EnumDataType.项))
            {
                // FirstOrDefault cannot return null here because Any has just confirmed a match.
                maxLevel = gc.ListCsxm.FirstOrDefault(s => s.DataType == EnumDataType.项).Level;
            }
            // Every row of ListCsxm is passed to the branches below.
            foreach (QingBiaoData gcfbfx in gc.ListCsxm)
            {
                if (gcfbfx.DataType == EnumDataType.部分)
                {
                    // These are section subtotals of gf and gj, summed from the children's
                    // unrounded values.
                    decimal inCount = 0, gcQd = 0;
                    foreach (QingBiaoData gc1 in gcfbfx.Children)
                    {
                        gcQd += WriteCommon.ConvertToDecimal(gc1.DicData["gf"]);
                        inCount += WriteCommon.ConvertToDecimal(gc1.DicData["gj"]);
                    }
                    dic = new Dictionary<string, string>();
                    dic.Add("xh", "");
                    dic.Add("id", "");
                    dic.Add("mc", gcfbfx.Mc);
                    dic.Add("jd1", gcfbfx.Mc);
                    dic.Add("jd2", gcfbfx.Mc);
                    dic.Add("dw", "");
                    dic.Add("gcsl", "");
                    dic.Add("gf", WriteCommon.ConvertToJe(gcQd.ToString()));
                    dic.Add("gj", WriteCommon.ConvertToJe(inCount.ToString()));
                    // Rows in this table carry only these keys, with no rgf or hj entries.
                    dic.Add("bz", "");
                    reportdata.GetRowMaps().Add(dic);
                    // As in the first method, only section names are recorded in the name list.
                    reportdata.GetNameList().Add(gcfbfx.Mc);
                    foreach (QingBiaoData gc1 in gcfbfx.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("xh", gc1.Xh);
                        dic.Add("id", gc1.Bh);
                        dic.Add("mc", gc1.Mc);
                        dic.Add("jd1", gc1.DicData["jd1"]);
                        dic.Add("jd2", gc1.DicData["jd2"]);
                        dic.Add("dw", gc1.Dw);
                        dic.Add("gcsl", WriteCommon.ConvertToJe(gc1.DicData["gcsl"]));
                        dic.Add("gf", WriteCommon.ConvertToJe(gc1.DicData["gf"]));
                        dic.Add("gj", WriteCommon.ConvertToJe(gc1.DicData["gj"]));
                        dic.Add("bz", "");
                        reportdata.GetRowMaps().Add(dic);

                        // Only gj goes into the grand total; gf is summed only per section.
                        MoneyCount += WriteCommon.ConvertToDecimal(gc1.DicData["gj"]);
                    }
                }
                else if (gcfbfx.DataType == EnumDataType.项)
                {
                    // This is the same Level filter as in the first method: only 项 rows at the
                    // first 项's Level are written and counted.
                    if (maxLevel == -1 || gcfbfx.Level == maxLevel )
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("xh", gcfbfx.Xh);
                        dic.Add("id", gcfbfx.Bh);
                        dic.Add("mc", gcfbfx.Mc);
                        dic.Add("jd1", gcfbfx.DicData["jd1"]);
                        dic.Add("jd2", gcfbfx.DicData["jd2"]);
                        dic.Add("dw", gcfbfx.Dw);
                        dic.Add("gcsl", WriteCommon.ConvertToJe(gcfbfx.DicData["gcsl"]));
                        dic.Add("gf", WriteCommon.ConvertToJe(gcfbfx.DicData["gf"]));
                        dic.Add("gj", WriteCommon.ConvertToJe(gcfbfx.DicData["gj"]));
                        dic.Add("bz", "");
                        reportdata.GetRowMaps().Add(dic);

                        MoneyCount += WriteCommon.ConvertToDecimal(gcfbfx.DicData["gj"]);
                    }
                }

            }
            // The single grand total is rounded to two places and stored in the header map under
            // gj.
            reportdata.GetRowMap().Add("gj", WriteCommon.ConvertToJe(WriteCommon.MathRound(MoneyCount, 2).ToString()));

            return reportdata;
        }
        #endregion
    }
}
