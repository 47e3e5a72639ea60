/*
 * Builds two report tables for PDF output from a project's XmData. Each method creates a
 * TableContext and puts the project name and Xmxx.DicData["XMJC"] into its header row map. It then
 * adds one row dictionary for each matching entry of xm.xmdw.ListQtxmEx. args1 and args2 are not
 * read.
 */
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using ReportModels2;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
namespace Alvorio.CreatePdf
{ 
    internal partial class GetReportData_FJ
    {

        public TableContext WriteClzg_ZbXm_ShBh(XmData xm, string args1, string args2)
        {
            var retData = new TableContext();
            retData.SetRowMaps(new List<Dictionary<string, string>>());
            retData.SetRowMap(new Dictionary<string, string>());
            retData.GetRowMap().Add("GCMC",  "工程名称：" + xm.Xmxx.Mc) ;
            retData.GetRowMap().Add("XMJC", "项目简称：" + xm.Xmxx.DicData["XMJC"]);
            Dictionary<string, string> item = new Dictionary<string, string>();
            retData.SetNameList(new List<string>());
            // Rows keep the order of ListQtxmEx. If no entry has Dw equal to "组合楼栋", RowMaps stays
            // empty.
            foreach (QingBiaoData q1 in xm.xmdw.ListQtxmEx.Where(q => q.Dw == "组合楼栋"))
            {
                // A new dictionary is needed on each pass, because rows added earlier must not
                // share one instance.
                item = new Dictionary<string, string>();
                item.Add("XH", q1.Xh);
                item.Add("BH", q1.Bh);
                item.Add("GCMC", q1.Mc);
                // A matching entry whose DicData lacks GCNR, GSZS or FS throws
                // KeyNotFoundException.
                item.Add("GCNR", q1.DicData["GCNR"]);
                item.Add("DW", q1.Dw);
                item.Add("SL", "");
                item.Add("GSZS", q1.DicData["GSZS"]);
                item.Add("FS", q1.DicData["FS"]);
                item.Add("DJ", WriteCommon.ConvertToJe(q1.Dj.ToString()));
                item.Add("HJ", WriteCommon.ConvertToJe(q1.Hj.ToString()));
                retData.GetRowMaps().Add(item);
            }

            return retData; 
        }

        public TableContext BuildAmountReport(XmData xm, string args1, string args2)
        {
            var retData = new TableContext();
            retData.SetRowMaps(new List<Dictionary<string, string>>());
            retData.SetRowMap(new Dictionary<string, string>());
            retData.GetRowMap().Add("GCMC",  "工程名称：" + xm.Xmxx.Mc) ;
            retData.GetRowMap().Add("XMJC", "项目简称：" + xm.Xmxx.DicData["XMJC"]);
            Dictionary<string, string> item = new Dictionary<string, string>();
            Decimal d1 = 0;
            // The filter reads DicData["LB"] on every entry, so any entry without an LB key
            // throws.
            foreach (QingBiaoData q1 in xm.xmdw.ListQtxmEx.Where(q => q.DicData["LB"] == "5"))
            {
                item = new Dictionary<string, string>();
                item.Add("XH", q1.Xh);
                item.Add("GCMC", q1.Mc);
                item.Add("GSZS", q1.DicData["GSZS"]);
                item.Add("FS", q1.DicData["FS"]);
                item.Add("HJ", WriteCommon.ConvertToJe(q1.Hj.ToString()));
                // The running total adds the unformatted Hj values and is rounded to two places
                // only once, at the end.
                d1 += q1.Hj;
                retData.GetRowMaps().Add(item);
            }

            // With no matching entries, the header total is built from 0.
            retData.GetRowMap().Add("HJ", WriteCommon.ConvertToJe(WriteCommon.MathRound(d1, 2).ToString()));
            return retData;
        }
    }
}
