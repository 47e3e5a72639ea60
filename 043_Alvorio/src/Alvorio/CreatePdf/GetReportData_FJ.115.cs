/*
 * Builds two report tables for a project. Each is a TableContext whose single row map holds header
 * text (the project name and the tzqh value from the parent project) plus a grand total. Its
 * row-map list holds one dictionary per printed row. WriteQtcs_DfSh lists filtered ListCsxm items
 * with running serial numbers and sums their Hj values. WriteQtxm_DfSh sums the je amounts of
 * ListQtxmEx entries grouped by gstype and emits a fixed set of six rows. Both read only from the
 * ReportData argument; args1 and args2 are not used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using DataBaseInterFace;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteQtcs_DfSh(ReportData gc, String args1, string args2)
        {
            TableContext ret = new TableContext();
            // The row-map list and the row map are created here before GetRowMaps and GetRowMap
            // are used below.
            ret.SetRowMaps(new List<Dictionary<string, string>>());
            ret.SetRowMap(new Dictionary<string, string>());
            ret.GetRowMap().Add("gcmc", "工程名称：" + gc.Mc);
            ret.GetRowMap().Add("tzqh", "投资区划：" + gc.xmParent.Xmxx.DicData["tzqh"]);
            Dictionary<string, string> rd = null;
            ret.SetNameList(new List<string>());

            // n is incremented only for rows that pass both filters, so serial numbers stay
            // consecutive: if the 1st and 3rd items match, they get 1 and 2.
            int n = 1;
            decimal dchj = 0;
            foreach (QingBiaoData qb in gc.ListCsxm.Where(i=> WriteCommon.isQTXM(i)))
            {
                // Only items whose jslb entry equals "40" become rows; other items add nothing to
                // the total.
                if (qb.DicData["jslb"] == "40")
                {
                    rd = new Dictionary<string, string>();
                    rd.Add("xh", (n++).ToString());
                    rd.Add("xmmc", qb.Bh);
                    rd.Add("dw", qb.Mc);
                    rd.Add("gczl", qb.DicData["gczl"]);
                    rd.Add("je", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dchj = dchj + qb.Hj;
                    ret.GetRowMaps().Add(rd);
                }
            }
            // The total is the unrounded sum of Hj over the emitted rows, rounded to 2 places once
            // here. With no matching items it is 0.
            ret.GetRowMap().Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(dchj, 2).ToString()));
            return ret;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteQtxm_DfSh(ReportData gc, String args1, string args2)
        {
            TableContext ret = new TableContext();
            ret.SetRowMaps(new List<Dictionary<string, string>>());
            ret.SetRowMap(new Dictionary<string, string>());
            ret.GetRowMap().Add("gcmc", "工程名称：" + gc.Mc);
            ret.GetRowMap().Add("tzqh", "投资区划：" + gc.xmParent.Xmxx.DicData["tzqh"]);
            Dictionary<string, string> rd = null;
            ret.SetNameList(new List<string>());

            decimal zj = 0;
            decimal d1 = 0;
            decimal d2 = 0;
            decimal d5 = 0;
            decimal d4 = 0;

            // Each category is a separate pass over ListQtxmEx filtered by gstype. Entries with an
            // empty DicData are skipped before their je value is read.
            foreach (QingBiaoData qb in gc.ListQtxmEx.Where(i => i.gstype == "qt_jh"))
            {
                if (qb.DicData.Count != 0)
                    zj = zj + WriteCommon.ConvertToDecimal(qb.DicData["je"]);
            }
            foreach (QingBiaoData qb in gc.ListQtxmEx.Where(i => i.gstype == "qt1"))
            {
                if (qb.DicData.Count != 0)
                    d1 = d1 + WriteCommon.ConvertToDecimal(qb.DicData["je"]);
            }
            foreach (QingBiaoData qb in gc.ListQtxmEx.Where(i => i.gstype == "qt2"))
            {
                if (qb.DicData.Count != 0)
                    d2 = d2 + WriteCommon.ConvertToDecimal(qb.DicData["je"]);
            }
            foreach (QingBiaoData qb in gc.ListQtxmEx.Where(i => i.gstype == "qt3"))
            {
                if (qb.DicData.Count != 0)
                    d5 = d5 + WriteCommon.ConvertToDecimal(qb.DicData["je"]);
            }
            foreach (QingBiaoData qb in gc.ListQtxmEx.Where(i => i.gstype == "qt5"))
            {
                if (qb.DicData.Count != 0)
                    d4 = d4 + WriteCommon.ConvertToDecimal(qb.DicData["je"]);
            }
            // Rows are emitted in a fixed order regardless of the data, so a category with no
            // entries still appears, with its amount built from 0.
            rd = new Dictionary<string, string>();
            rd.Add("xh", "一");
            rd.Add("xmmc", "其他计划费");
            rd.Add("je", WriteCommon.ConvertToJe(zj.ToString()));
            rd.Add("bz","");
            ret.GetRowMaps().Add(rd);
            rd = new Dictionary<string, string>();
            rd.Add("xh", "二");
            rd.Add("xmmc", "其他规划设计费");
            rd.Add("je", WriteCommon.ConvertToJe(d1.ToString()));
            rd.Add("bz", "");
            ret.GetRowMaps().Add(rd);
            rd = new Dictionary<string, string>();
            rd.Add("xh", "(一)");
            rd.Add("xmmc", "研究试验费");
            // No gstype feeds this row, so its amount is always blank.
            rd.Add("je", "");
            rd.Add("bz", "");
            ret.GetRowMaps().Add(rd);
            rd = new Dictionary<string, string>();
            rd.Add("xh", "(二)");
            rd.Add("xmmc", "其他专项评估或验收费");
            rd.Add("je", WriteCommon.ConvertToJe(d2.ToString()));
            rd.Add("bz", "");
            ret.GetRowMaps().Add(rd);
            rd = new Dictionary<string, string>();
            rd.Add("xh", "(三)");
            rd.Add("xmmc", "勘察测绘费");
            rd.Add("je", WriteCommon.ConvertToJe(d5.ToString()));
            rd.Add("bz", "");
            ret.GetRowMaps().Add(rd);
            rd = new Dictionary<string, string>();
            rd.Add("xh", "(五)");
            rd.Add("xmmc", "节能，水土保持评价评估费");
            rd.Add("je", WriteCommon.ConvertToJe(d4.ToString()));
            rd.Add("bz", "");
            ret.GetRowMaps().Add(rd);
            // The grand total adds zj, d2, d5 and d4; d1, shown in the second row, is not part of
            // this sum. Example: zj=100, d1=50, d2=20, d5=0, d4=5 gives 125.
            decimal all = zj + d2 + d5 + d4;
            ret.GetRowMap().Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(all, 2).ToString()));
            return ret;
        }
    }
}
