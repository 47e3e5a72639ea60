/*
 * Turns an XmData project into List<ReportData> payloads for several summary and table-of-contents
 * reports, each method returning a list that holds exactly one ReportData. Row data goes into
 * ListDicData as one string dictionary per row, and page-level data into DicData, under keys such
 * as Xh, Mc, Zzj, Zgj, Aqwmf, Gf, Bz and SmallTitle. The summary methods walk xm.gGcList filtered
 * by Lb. They either copy figures already stored on each entry or, in WriteDwhz_JALRIREN, sum them
 * from each entry's ListDwhz and ListQtxm lines by code. The contents methods emit fixed rows of
 * Xh, Mc and Bh, and every Zzj, Zgj, Aqwmf and Gf value passes through WriteCommon.ConvertToJe
 * before it is stored.
 */
using System.Collections.Generic;
using DataBaseInterFace.Model;
using System.Linq;
using System;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 数据处理
    /// </summary>
    partial class GetReportData_FJ
    {
        /// <summary>
        /// Builds one row per gGcList entry whose Lb equals 2. Zzj comes from the entry's Zzj
        /// property, and Zgj, Aqwmf and Gf come from its DicData. The four page totals are read
        /// from xm.Ztbxx.DicData rather than summed from the rows. Each kept entry's DicData and
        /// Ztbxx.DicData must hold those keys, or the indexer throws KeyNotFoundException. With no
        /// matching entries the result still has one ReportData, with an empty row list and filled
        /// totals.
        /// </summary>
        public static List<ReportData> WriteDxhz_JALRIREN(XmData xm, string args1, string args2)
        {
            List<ReportData> listRD = new List<ReportData>();
            ReportData rd = new ReportData();
            rd.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dicList = new Dictionary<string, string>();
            // The counter advances only for entries that pass the Lb filter, so row numbers run 1,
            // 2, 3 with no gaps even when entries of other Lb values sit between them.
            int xh = 1;
            foreach (Dwgc gc in xm.gGcList.Where(p => p.Lb == 2))
            {
                // A fresh dictionary per row is required, because adding Xh again to the same
                // dictionary would make Add throw ArgumentException on the duplicate key.
                dicList = new Dictionary<string, string>();
                dicList.Add("Xh", (xh++) + "");
                dicList.Add("Mc", gc.Mc);
                // Zzj is read from a property and turned into text before conversion, unlike the
                // three values that follow, which are already strings in DicData.
                dicList.Add("Zzj", WriteCommon.ConvertToJe(gc.Zzj.ToString()));
                dicList.Add("Zgj", WriteCommon.ConvertToJe(gc.DicData["Zgj"]));
                dicList.Add("Aqwmf", WriteCommon.ConvertToJe(gc.DicData["Aqwmf"]));
                dicList.Add("Gf", WriteCommon.ConvertToJe(gc.DicData["Gf"]));
                rd.ListDicData.Add(dicList);
            }
            rd.DicData = new Dictionary<string, string>();
            // Totals are taken as stored in Ztbxx and never checked against the rows, so if they
            // differ from the sum of the rows the page shows the Ztbxx figures.
            rd.DicData.Add("Zzj", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["Zzj"]));
            rd.DicData.Add("Zgj", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["Zgj"]));
            rd.DicData.Add("Aqwmf", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["Aqwmf"]));
            rd.DicData.Add("Gf", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["Gf"]));
            // SmallTitle is the literal prefix 工程名称： joined to xm.Xmxx.Mc; a null Mc yields just
            // the prefix, because string concatenation treats null as empty.
            rd.DicData.Add("SmallTitle", "工程名称：" + xm.Xmxx.Mc);
            listRD.Add(rd);
            return listRD;
        }

        /// <summary>
        /// Lists only Xh and Mc for the same Lb 2 entries and stores an empty string as Bz on every
        /// row and at page level. It reads no amounts, so entries here need no Zgj, Aqwmf or Gf
        /// keys.
        /// </summary>
        public static List<ReportData> WriteZBDxhz_Qi_JALRIREN(XmData xm, string args1, string args2)
        {
            List<ReportData> listRD = new List<ReportData>();
            ReportData rd = new ReportData();
            rd.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dicList = new Dictionary<string, string>();
            int xh = 1;
            // The Lb 2 filter and counter match WriteDxhz_JALRIREN, so both number the same
            // entries in the same order.
            foreach (Dwgc gc in xm.gGcList.Where(p => p.Lb == 2))
            {
                dicList = new Dictionary<string, string>();
                dicList.Add("Xh", (xh++) + "");
                dicList.Add("Mc", gc.Mc);
                dicList.Add("Bz", "");
                rd.ListDicData.Add(dicList);
            }
            rd.DicData = new Dictionary<string, string>();
            rd.DicData.Add("Bz", "");
            rd.DicData.Add("SmallTitle", "工程名称：" + xm.Xmxx.Mc);
            listRD.Add(rd);
            return listRD;
        }

        /// <summary>
        /// Fills the same keys in the same way as WriteDxhz_JALRIREN, so the two layouts show the same
        /// figures.
        /// </summary>
        public static List<ReportData> WriteDxhz_Qi_JALRIREN(XmData xm, string args1, string args2)
        {
            List<ReportData> listRD = new List<ReportData>();
            ReportData rd = new ReportData();
            rd.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dicList = new Dictionary<string, string>();
            int xh = 1;
            // The Lb filter and key lookups repeat WriteDxhz_JALRIREN line for line, so a change
            // to the keys or filter there has to be mirrored here to keep the two outputs
            // matching.
            foreach (Dwgc gc in xm.gGcList.Where(p => p.Lb == 2))
            {
                dicList = new Dictionary<string, string>();
                dicList.Add("Xh", (xh++) + "");
                dicList.Add("Mc", gc.Mc);
                dicList.Add("Zzj", WriteCommon.ConvertToJe(gc.Zzj.ToString()));
                dicList.Add("Zgj", WriteCommon.ConvertToJe(gc.DicData["Zgj"]));
                dicList.Add("Aqwmf", WriteCommon.ConvertToJe(gc.DicData["Aqwmf"]));
                dicList.Add("Gf", WriteCommon.ConvertToJe(gc.DicData["Gf"]));
                rd.ListDicData.Add(dicList);
            }
            rd.DicData = new Dictionary<string, string>();
            rd.DicData.Add("Zzj", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["Zzj"]));
            rd.DicData.Add("Zgj", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["Zgj"]));
            rd.DicData.Add("Aqwmf", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["Aqwmf"]));
            rd.DicData.Add("Gf", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["Gf"]));
            rd.DicData.Add("SmallTitle", "工程名称：" + xm.Xmxx.Mc);
            listRD.Add(rd);
            return listRD;
        }

        /// <summary>
        /// Builds one row per gGcList entry whose Lb equals 3. Each row's figures are derived from
        /// the entry's ListDwhz and ListQtxm lines instead of stored totals. Page totals accumulate
        /// as running decimal sums over every such entry.
        /// </summary>
        public static List<ReportData> WriteDwhz_JALRIREN(XmData xm, string args1, string args2)
        {
            List<ReportData> listRD = new List<ReportData>();
            ReportData rd = new ReportData();
            rd.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dicList = new Dictionary<string, string>();
            int xh = 1;
            // Per-row text values that hold the raw Hj string of a matching line, not a sum.
            string zzj = "";
            string aqwmf = "";
            string gf = "";
            // Page totals, accumulated across all entries and never reset inside the loop.
            decimal zzj2 = 0;
            decimal zgj2 = 0;
            decimal aqwmf2 = 0;
            decimal gf2 = 0;
            // Per-row decimal sum, kept as a number because it is built from several lines.
            decimal zgj;
            // Uses Lb 3, not 2 as the other summaries do, so it covers a different set of gGcList
            // entries.
            foreach (Dwgc dwgc in xm.gGcList.Where(p => p.Lb == 3))
            {
                // The reset is needed so that an entry lacking some code shows an empty value
                // instead of carrying over the previous entry's figure.
                zgj = 0;
                zzj = "";
                aqwmf = "";
                gf = "";
                // Dispatches each line on its Fylb code by exact string match: 6 feeds Zzj, 4
                // feeds Gf, 1 or 2 add their Zgj column to Zgj, and 2.2.1 feeds Aqwmf. Other codes
                // are ignored, but every line must carry a Fylb key.
                foreach (QingBiaoData qb1 in dwgc.ListDwhz)
                {
                    if (qb1.DicData["Fylb"] == "6")
                    {
                        // If several lines carry code 6, the row shows only the last Hj string
                        // while zzj2 adds all of them. For example, Hj values 100 then 30 give a
                        // row value of 30 but add 130 to zzj2.
                        zzj = qb1.DicData["Hj"];
                        // An empty Hj counts as 0 in the total, while any other non-numeric text
                        // makes Convert.ToDecimal throw FormatException; parsing uses the current
                        // culture.
                        zzj2 += Convert.ToDecimal(qb1.DicData["Hj"] == "" ? "0" : qb1.DicData["Hj"]);
                    }
                    else if (qb1.DicData["Fylb"] == "4")
                    {
                        gf = qb1.DicData["Hj"];
                        gf2 += Convert.ToDecimal(qb1.DicData["Hj"] == "" ? "0" : qb1.DicData["Hj"]);
                    }
                    else if (qb1.DicData["Fylb"] == "1" || qb1.DicData["Fylb"] == "2")
                    {
                        // Zgj works differently from the other three: it sums the Zgj column, not
                        // Hj, of every code 1 or 2 line into both the row value and the page
                        // total.
                        zgj += Convert.ToDecimal(qb1.DicData["Zgj"] == "" ? "0" : qb1.DicData["Zgj"]);
                        zgj2 += Convert.ToDecimal(qb1.DicData["Zgj"] == "" ? "0" : qb1.DicData["Zgj"]);
                    }
                    else if (qb1.DicData["Fylb"] == "2.2.1")
                    {
                        aqwmf = qb1.DicData["Hj"];
                        aqwmf2 += Convert.ToDecimal(qb1.DicData["Hj"] == "" ? "0" : qb1.DicData["Hj"]);
                    }
                }
                // Other-item lines with Xmlb 2.2 add their Hj to Zgj as well. For example, Fylb 1
                // with Zgj 10, Fylb 2 with an empty Zgj, and an Xmlb 2.2 line with Hj 5 give a row
                // Zgj of 10 + 0 + 5 = 15.
                foreach (QingBiaoData qb2 in dwgc.ListQtxm)
                {
                    // Every ListQtxm line must have an Xmlb key, but Hj is read only from 2.2
                    // lines.
                    if (qb2.DicData["Xmlb"] == "2.2")
                    {
                        zgj += Convert.ToDecimal(qb2.DicData["Hj"] == "" ? "0" : qb2.DicData["Hj"]);
                        zgj2 += Convert.ToDecimal(qb2.DicData["Hj"] == "" ? "0" : qb2.DicData["Hj"]);
                    }
                }
                dicList = new Dictionary<string, string>();
                dicList.Add("Xh", (xh++) + "");
                dicList.Add("Mc", dwgc.Mc);
                // If no code 6 line was found, the empty string set at the top of the iteration
                // reaches ConvertToJe unchanged; the same holds for Aqwmf and Gf below.
                dicList.Add("Zzj", WriteCommon.ConvertToJe(zzj));
                // Only Zgj is a decimal here, so it goes through WriteCommon.MathRound with 2 and
                // is turned back into text before ConvertToJe.
                dicList.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zgj, 2) + ""));
                dicList.Add("Aqwmf", WriteCommon.ConvertToJe(aqwmf));
                dicList.Add("Gf", WriteCommon.ConvertToJe(gf));
                rd.ListDicData.Add(dicList);
            }
            rd.DicData = new Dictionary<string, string>();
            // Unlike WriteDxhz_JALRIREN, these totals are the sums gathered above, not values from
            // xm.Ztbxx; with no Lb 3 entries all four stay at 0.
            rd.DicData.Add("Zzj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zzj2, 2) + ""));
            rd.DicData.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zgj2, 2) + ""));
            rd.DicData.Add("Aqwmf", WriteCommon.ConvertToJe(WriteCommon.MathRound(aqwmf2, 2) + ""));
            rd.DicData.Add("Gf", WriteCommon.ConvertToJe(WriteCommon.MathRound(gf2, 2) + ""));
            rd.DicData.Add("SmallTitle", "工程名称：" + xm.Xmxx.Mc);
            listRD.Add(rd);
            return listRD;
        }

        /// <summary>
        /// Emits a fixed list of fourteen rows, each pairing an Xh with a Mc title and a 清单表1.1
        /// form code in Bh. The rows are constants that do not depend on the project data, and no
        /// DicData is set. Xh values are literal strings, so inserting a row means renumbering
        /// every later one by hand.
        /// </summary>
        public static List<ReportData> WriteZBBg_JALRIREN(XmData xm, string args1, string args2)
        {
            List<ReportData> listRD = new List<ReportData>();
            ReportData rd = new ReportData();
            rd.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dicList = new Dictionary<string, string>();
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "1");
            dicList.Add("Mc", "工程量清单封面");
            dicList.Add("Bh", "清单表1.1-扉1");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "2");
            dicList.Add("Mc", "总说明");
            dicList.Add("Bh", "清单表1.1-01");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "3");
            dicList.Add("Mc", "分部分项工程和单价措施项目清单与计价表");
            dicList.Add("Bh", "清单表1.1-08");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "4");
            dicList.Add("Mc", "综合单价分析表");
            dicList.Add("Bh", "清单表1.1-09");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "5");
            dicList.Add("Mc", "总价措施项目清单与计价表");
            dicList.Add("Bh", "清单表1.1-11");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "6");
            dicList.Add("Mc", "总价措施项目脚手架计价明细表");
            dicList.Add("Bh", "清单表1.1-11-1");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "7");
            dicList.Add("Mc", "其他项目清单与计价汇总表");
            dicList.Add("Bh", "清单表1.1-12");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "8");
            dicList.Add("Mc", "暂列金额明细表");
            dicList.Add("Bh", "清单表1.1-12-1");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "9");
            dicList.Add("Mc", "材料（工程设备）暂估单价明细表");
            dicList.Add("Bh", "清单表1.1-12-2");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "10");
            dicList.Add("Mc", "专业工程暂估价明细表");
            dicList.Add("Bh", "清单表1.1-12-3");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "11");
            dicList.Add("Mc", "计日工表");
            dicList.Add("Bh", "清单表1.1-12-4");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "12");
            dicList.Add("Mc", "总承包服务费项目明细表");
            dicList.Add("Bh", "清单表1.1-12-5");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "13");
            dicList.Add("Mc", "规费、税金项目计价表");
            dicList.Add("Bh", "清单表1.1-13");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "14");
            dicList.Add("Mc", "发包人提供材料和工程设备一览表");
            dicList.Add("Bh", "清单表1.1-20");
            rd.ListDicData.Add(dicList);
            listRD.Add(rd);
            return listRD;
        }

        /// <summary>
        /// Has the same shape as WriteZBBg_JALRIREN but emits fifteen rows coded 投标表1.3. It adds a
        /// 单位工程投标报价汇总表 row at Xh 3, which shifts every later row down by one.
        /// </summary>
        public static List<ReportData> WriteBg_JALRIREN(XmData xm, string args1, string args2)
        {
            List<ReportData> listRD = new List<ReportData>();
            ReportData rd = new ReportData();
            rd.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dicList = new Dictionary<string, string>();
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "1");
            dicList.Add("Mc", "投标报价封面");
            dicList.Add("Bh", "投标表1.3-扉3");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "2");
            dicList.Add("Mc", "总说明");
            dicList.Add("Bh", "投标表1.3-01");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "3");
            dicList.Add("Mc", "单位工程投标报价汇总表");
            dicList.Add("Bh", "投标表1.3-04");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "4");
            dicList.Add("Mc", "分部分项工程和单价措施项目清单与计价表");
            dicList.Add("Bh", "投标表1.3-08");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "5");
            dicList.Add("Mc", "综合单价分析表");
            dicList.Add("Bh", "投标表1.3-09");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "6");
            dicList.Add("Mc", "总价措施项目清单与计价表");
            dicList.Add("Bh", "投标表1.3-11");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "7");
            dicList.Add("Mc", "总价措施项目脚手架计价明细表");
            dicList.Add("Bh", "投标表1.3-11-1");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "8");
            dicList.Add("Mc", "其他项目清单与计价汇总表");
            dicList.Add("Bh", "投标表1.3-12");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "9");
            dicList.Add("Mc", "暂列金额明细表");
            dicList.Add("Bh", "投标表1.3-12-1");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "10");
            dicList.Add("Mc", "材料（工程设备）暂估单价明细表");
            dicList.Add("Bh", "投标表1.3-12-2");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "11");
            dicList.Add("Mc", "专业工程暂估价明细表");
            dicList.Add("Bh", "投标表1.3-12-3");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "12");
            dicList.Add("Mc", "计日工表");
            dicList.Add("Bh", "投标表1.3-12-4");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "13");
            dicList.Add("Mc", "总承包服务费项目明细表");
            dicList.Add("Bh", "投标表1.3-12-5");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "14");
            dicList.Add("Mc", "规费、税金项目计价表");
            dicList.Add("Bh", "投标表1.3-13");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "15");
            dicList.Add("Mc", "发包人提供材料和工程设备一览表");
            dicList.Add("Bh", "投标表1.3-20");
            rd.ListDicData.Add(dicList);
            listRD.Add(rd);
            return listRD;
        }

        /// <summary>
        /// Emits fifteen rows coded 招标表1.2 in the same order as WriteBg_JALRIREN. Row 3 is titled
        /// 单位工程招标控制价汇总表, and row 13 is titled 总承包服务费计价明细表 instead of 总承包服务费项目明细表.
        /// </summary>
        public static List<ReportData> WriteBDBg_JALRIREN(XmData xm, string args1, string args2)
        {
            List<ReportData> listRD = new List<ReportData>();
            ReportData rd = new ReportData();
            rd.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dicList = new Dictionary<string, string>();
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "1");
            dicList.Add("Mc", "招标控制价封面");
            dicList.Add("Bh", "招标表1.2-扉2");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "2");
            dicList.Add("Mc", "总说明");
            dicList.Add("Bh", "招标表1.2-01");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "3");
            dicList.Add("Mc", "单位工程招标控制价汇总表");
            dicList.Add("Bh", "招标表1.2-04");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "4");
            dicList.Add("Mc", "分部分项工程和单价措施项目清单与计价表");
            dicList.Add("Bh", "招标表1.2-08");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "5");
            dicList.Add("Mc", "综合单价分析表");
            dicList.Add("Bh", "招标表1.2-09");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "6");
            dicList.Add("Mc", "总价措施项目清单与计价表");
            dicList.Add("Bh", "招标表1.2-11");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "7");
            dicList.Add("Mc", "总价措施项目脚手架计价明细表");
            dicList.Add("Bh", "招标表1.2-11-1");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "8");
            dicList.Add("Mc", "其他项目清单与计价汇总表");
            dicList.Add("Bh", "招标表1.2-12");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "9");
            dicList.Add("Mc", "暂列金额明细表");
            dicList.Add("Bh", "招标表1.2-12-1");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "10");
            dicList.Add("Mc", "材料（工程设备）暂估单价明细表");
            dicList.Add("Bh", "招标表1.2-12-2");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "11");
            dicList.Add("Mc", "专业工程暂估价明细表");
            dicList.Add("Bh", "招标表1.2-12-3");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "12");
            dicList.Add("Mc", "计日工表");
            dicList.Add("Bh", "招标表1.2-12-4");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "13");
            dicList.Add("Mc", "总承包服务费计价明细表");
            dicList.Add("Bh", "招标表1.2-12-5");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "14");
            dicList.Add("Mc", "规费、税金项目计价表");
            dicList.Add("Bh", "招标表1.2-13");
            rd.ListDicData.Add(dicList);
            dicList = new Dictionary<string, string>();
            dicList.Add("Xh", "15");
            dicList.Add("Mc", "发包人提供材料和工程设备一览表");
            dicList.Add("Bh", "招标表1.2-20");
            rd.ListDicData.Add(dicList);
            listRD.Add(rd);
            return listRD;
        }
    }
}
