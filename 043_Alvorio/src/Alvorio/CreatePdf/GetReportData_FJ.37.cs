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
        public TableContext WriteQtxm_Xm_ShBh(XmData xm, string args1, string args2)
        {
            var retData = new TableContext();
            // Both the row list and the header map must be set before GetRowMap or GetRowMaps is
            // used below.
            retData.SetRowMaps(new List<Dictionary<string, string>>());
            retData.SetRowMap(new Dictionary<string, string>());
            // The header map holds the project name and abbreviation. The "HJ" total is added to
            // the same map last, so each key may be added only once.
            retData.GetRowMap().Add("GCMC",  "工程名称：" + xm.Xmxx.Mc) ;
            // Indexing DicData throws if "XMJC" is absent. Every method here relies on this key.
            retData.GetRowMap().Add("XMJC", "项目简称：" + xm.Xmxx.DicData["XMJC"]);
            Dictionary<string, string> item = new Dictionary<string, string>();
            retData.SetNameList(new List<string>());
            Decimal d1 = 0;
            Decimal d2 = 0;
            Decimal d3 = 0;
            Decimal d4 = 0;
            Decimal d5 = 0;
            // Items whose DicData is empty also pass this filter, so the guard below is what keeps
            // them from indexing a missing "HJ" key. Items that have data but no "PAGETYPE" key
            // throw KeyNotFoundException here.
            foreach (QingBiaoData q1 in xm.xmdw.ListQtxmEx.Where(q => q.DicData.Count == 0 || string.IsNullOrEmpty(q.DicData["PAGETYPE"])))
            {
                if (q1.DicData.Count != 0)
                {
                    // ConvertToDecimal receives the raw "HJ" string. The total is only rounded
                    // once, at the end.
                    d1 += WriteCommon.ConvertToDecimal(q1.DicData["HJ"]);
                }
            }
            foreach (QingBiaoData q1 in xm.xmdw.ListQtxmEx.Where(q => q.DicData.Count != 0 && q.DicData["PAGETYPE"] == "1"))
            {
                if (q1.DicData.Count != 0)
                {
                    d2 += WriteCommon.ConvertToDecimal(q1.DicData["HJ"]);
                }
            }
            foreach (QingBiaoData q1 in xm.xmdw.ListQtxmEx.Where(q => q.DicData.Count != 0 && q.DicData["PAGETYPE"] == "2"))
            {
                if (q1.DicData.Count != 0)
                {
                    d3 += WriteCommon.ConvertToDecimal(q1.DicData["HJ"]);
                }
            }
            // For page type 3 the amount comes from the children's "HJ" values, not the parent's.
            // A type-3 item with no children adds zero.
            foreach (QingBiaoData q1 in xm.xmdw.ListQtxmEx.Where(q => q.DicData.Count != 0 && q.DicData["PAGETYPE"] == "3"))
            {
                foreach (QingBiaoData q2 in q1.Children)
                {
                    if (q2.DicData.Count != 0)
                    {
                        d4 += WriteCommon.ConvertToDecimal(q2.DicData["HJ"]);
                    }
                }
            }
            foreach (QingBiaoData q1 in xm.xmdw.ListQtxmEx.Where(q => q.DicData.Count != 0 && q.DicData["PAGETYPE"] == "4"))
            {
                if (q1.DicData.Count != 0)
                {
                    d5 += WriteCommon.ConvertToDecimal(q1.DicData["HJ"]);
                }
            }
            // The row order fixes the printed sequence. Roman-style numerals mark top-level
            // groups, and 1 to 3 are sub-rows of group three.
            item = new Dictionary<string, string>();
            item.Add("XH", "一");
            item.Add("GCMC", "建安工程费");
            item.Add("HJ", WriteCommon.ConvertToJe(d1.ToString()));
            item.Add("BZ", "");
            retData.GetRowMaps().Add(item);
            item = new Dictionary<string, string>();
            item.Add("XH", "二");
            item.Add("GCMC", "设备及工器具购置费");
            item.Add("HJ", WriteCommon.ConvertToJe(d3.ToString()));
            item.Add("BZ", "");
            retData.GetRowMaps().Add(item);
            item = new Dictionary<string, string>();
            item.Add("XH", "三");
            item.Add("GCMC", "工程建设其他费用");
            // The group header row carries an empty amount, so its sub-rows are not counted twice
            // when read.
            item.Add("HJ", "");
            item.Add("BZ", "");
            retData.GetRowMaps().Add(item);
            item = new Dictionary<string, string>();
            item.Add("XH", "1");
            item.Add("GCMC", "其他费用");
            item.Add("HJ", WriteCommon.ConvertToJe(d3.ToString()));
            item.Add("BZ", "");
            retData.GetRowMaps().Add(item);
            item = new Dictionary<string, string>();
            item.Add("XH", "2");
            item.Add("GCMC", "项目建设管理费");
            item.Add("HJ", WriteCommon.ConvertToJe(d4.ToString()));
            item.Add("BZ", "");
            retData.GetRowMaps().Add(item);
            item = new Dictionary<string, string>();
            item.Add("XH", "3");
            item.Add("GCMC", "生产准备费");
            item.Add("HJ", WriteCommon.ConvertToJe(d5.ToString()));
            item.Add("BZ", "");
            retData.GetRowMaps().Add(item);
            // Row amounts are shown unrounded, and only this grand total is rounded to two
            // decimals. Rounding the parts first could make the total differ from the sum of the
            // rounded parts, for example 0.005 + 0.005 becoming 0.00 + 0.00 instead of 0.01.
            Decimal d201 = d1 + d3 + d4 + d5;
            retData.GetRowMap().Add("HJ", WriteCommon.ConvertToJe(WriteCommon.MathRound(d201, 2).ToString()));
            return retData;
        }

        public TableContext WriteZlje_Xm_ShBh(XmData xm, string args1, string args2)
        {
            var retData = new TableContext();
            retData.SetRowMaps(new List<Dictionary<string, string>>());
            retData.SetRowMap(new Dictionary<string, string>());
            retData.GetRowMap().Add("GCMC",  "工程名称：" + xm.Xmxx.Mc) ;
            retData.GetRowMap().Add("XMJC", "项目简称：" + xm.Xmxx.DicData["XMJC"]);
            Dictionary<string, string> item = new Dictionary<string, string>();
            retData.SetNameList(new List<string>());
            Decimal d0 = 0;
            // Only items with Fxh "0" are listed and summed, so child rows are neither shown nor
            // counted twice.
            foreach (QingBiaoData q1 in xm.xmdw.ListQtxmEx.Where(q => q.Fxh == "0"))
            {
                item = new Dictionary<string, string>();
                item.Add("XH", q1.Xh);
                item.Add("GCMC", q1.Mc);
                item.Add("DW", q1.Dw);
                item.Add("HJ", WriteCommon.ConvertToJe(q1.Hj.ToString()));
                // Each listed item must carry a "BZ" key, or the indexer throws.
                item.Add("BZ", q1.DicData["BZ"]);
                d0 += q1.Hj;
                retData.GetRowMaps().Add(item);
            }

            // An empty selection still yields a total row, built from zero.
            retData.GetRowMap().Add("HJ", WriteCommon.ConvertToJe(WriteCommon.MathRound(d0, 2).ToString()));
            return retData;
        }

        public TableContext WriteClzg_ZbXm_ShBh(XmData xm, string args1, string args2)
        {
            var retData = new TableContext();
            retData.SetRowMaps(new List<Dictionary<string, string>>());
            retData.SetRowMap(new Dictionary<string, string>());
            retData.GetRowMap().Add("GCMC",  "工程名称：" + xm.Xmxx.Mc) ;
            retData.GetRowMap().Add("XMJC", "项目简称：" + xm.Xmxx.DicData["XMJC"]);
            Dictionary<string, string> item = new Dictionary<string, string>();
            retData.SetNameList(new List<string>());
            // Grouped-building items go to this table, and every other item goes to
            // WriteClzg_Xm_ShBh. The two filters together cover each item exactly once.
            foreach (QingBiaoData q1 in xm.xmdw.ListQtxmEx.Where(q => q.Dw == "组合楼栋"))
            {
                item = new Dictionary<string, string>();
                item.Add("XH", q1.Xh);
                item.Add("BH", q1.Bh);
                item.Add("GCMC", q1.Mc);
                // "GCNR", "GSZS" and "FS" must all exist in DicData for each selected item.
                item.Add("GCNR", q1.DicData["GCNR"]);
                item.Add("DW", q1.Dw);
                // Quantity is left blank for grouped buildings, while unit price and amount are
                // still shown.
                item.Add("SL", "");
                item.Add("GSZS", q1.DicData["GSZS"]);
                item.Add("FS", q1.DicData["FS"]);
                item.Add("DJ", WriteCommon.ConvertToJe(q1.Dj.ToString()));
                item.Add("HJ", WriteCommon.ConvertToJe(q1.Hj.ToString()));
                retData.GetRowMaps().Add(item);
            }

            return retData; 
        }

        public TableContext WriteClzg_Xm_ShBh(XmData xm, string args1, string args2)
        {
            var retData = new TableContext();
            retData.SetRowMaps(new List<Dictionary<string, string>>());
            retData.SetRowMap(new Dictionary<string, string>());
            retData.GetRowMap().Add("GCMC",  "工程名称：" + xm.Xmxx.Mc) ;
            retData.GetRowMap().Add("XMJC", "项目简称：" + xm.Xmxx.DicData["XMJC"]);
            Dictionary<string, string> item = new Dictionary<string, string>();
            retData.SetNameList(new List<string>());
            // This is the complement of the "组合楼栋" filter in WriteClzg_ZbXm_ShBh.
            foreach (QingBiaoData q1 in xm.xmdw.ListQtxmEx.Where(q => q.Dw != "组合楼栋"))
            {
                item = new Dictionary<string, string>();
                item.Add("XH", q1.Xh);
                item.Add("BH", q1.Bh);
                item.Add("GCMC", q1.Mc);
                item.Add("GCNR", q1.DicData["GCNR"]);
                item.Add("DW", q1.Dw);
                // Quantity goes through the same amount formatter as the prices.
                item.Add("SL", WriteCommon.ConvertToJe(q1.Sl.ToString()));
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
            // Every item in ListQtxmEx needs an "LB" key, since the filter indexes it for all of
            // them, not only the matches.
            foreach (QingBiaoData q1 in xm.xmdw.ListQtxmEx.Where(q => q.DicData["LB"] == "5"))
            {
                item = new Dictionary<string, string>();
                item.Add("XH", q1.Xh);
                item.Add("GCMC", q1.Mc);
                item.Add("GSZS", q1.DicData["GSZS"]);
                item.Add("FS", q1.DicData["FS"]);
                item.Add("HJ", WriteCommon.ConvertToJe(q1.Hj.ToString()));
                // Summed from the decimal Hj property rather than the formatted string, so display
                // formatting does not affect the total.
                d1 += q1.Hj;
                retData.GetRowMaps().Add(item);
            }

            retData.GetRowMap().Add("HJ", WriteCommon.ConvertToJe(WriteCommon.MathRound(d1, 2).ToString()));
            return retData;
        }
    }
}
