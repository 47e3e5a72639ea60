/*
 * Builds the row and total data for three Henan-style summary tables. Each method returns a list
 * holding one ReportData: ListDicData gets one string dictionary per printed row, keyed by column
 * name, and DicData gets the title and footer totals. WriteDxhz_HN walks a project's units with Lb
 * == 2 and their children. WriteDwhz_HN turns one unit's summary lines into rows and pulls out its
 * Fylb "9" line as the footer. WriteGclqdzj_HN lists bill items and then measure items, splitting
 * each into three cost parts. The methods share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    [System.Reflection.Obfuscation]
    internal partial class GetReportData_FJ
    {
        #region 获取[单项汇总表]报表数据
        /// <summary>
        /// 获取单项汇总表[河南]报表数据
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteDxhz_HN(DataBaseInterFace.Model.XmData xm, string args1, string args2)
        {
            // Called before anything in xm.gGcList is read, so the loop below, including its use
            // of dw.Children, sees the list only after this call.
            DataBaseInterFace.DataCommon.SetRelation(xm.gGcList, 0);
            List<ReportData> listReportData = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dicData = new Dictionary<string, string>();

            // Row number of the current top-level unit. Its child rows are numbered cont.cont2, so
            // the third child of the second unit shows "2.3".
            int cont = 1;
            // Running totals, one per column, summed over top-level units only. They stay
            // unrounded until the footer is built.
            decimal je = 0;
            decimal zjf = 0;
            decimal glf = 0;
            decimal lr = 0;
            decimal zjcs = 0;
            decimal aqwmf = 0;
            decimal gf = 0;
            decimal shbxf = 0;
            decimal sj = 0;
            decimal fjs = 0;
            decimal qtxm = 0;
            // Only entries with Lb == 2 become top-level rows and feed the totals. Any other entry
            // is skipped entirely and appears only if it is a child of one of these.
            foreach (Dwgc dw in xm.gGcList.Where(s =>
            {
                return s.Lb == 2;
            }))
            {
                dicData = new Dictionary<string, string>();
                dicData.Add("Xh", cont.ToString());
                dicData.Add("Mc", dw.Mc);
                // Je comes from the decimal Zzj, while the other columns come from strings in
                // DicData. A missing key throws KeyNotFoundException, so every unit must carry all
                // ten keys.
                dicData.Add("Je", WriteCommon.ConvertToJe(dw.Zzj.ToString()));
                dicData.Add("Zjf", WriteCommon.ConvertToJe(dw.DicData["Zjf"]));
                dicData.Add("Glf", WriteCommon.ConvertToJe(dw.DicData["Glf"]));
                dicData.Add("Lr", WriteCommon.ConvertToJe(dw.DicData["Lr"]));
                dicData.Add("Zjcs", WriteCommon.ConvertToJe(dw.DicData["Zjcs"]));
                dicData.Add("Aqwmf", WriteCommon.ConvertToJe(dw.DicData["Aqwmf"]));
                dicData.Add("Gf", WriteCommon.ConvertToJe(dw.DicData["Gf"]));
                dicData.Add("Shbxf", WriteCommon.ConvertToJe(dw.DicData["Shbxf"]));
                dicData.Add("Sj", WriteCommon.ConvertToJe(dw.DicData["Sj"]));
                dicData.Add("Fjs", WriteCommon.ConvertToJe(dw.DicData["Fjs"]));
                dicData.Add("Qtxm", WriteCommon.ConvertToJe(dw.DicData["Qtxm"]));
                reportData.ListDicData.Add(dicData);

                // Child numbering restarts at 1 for each top-level unit.
                int cont2 = 1;
                foreach (Dwgc gc in dw.Children)
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", cont + "." + cont2);
                    dicData.Add("Mc", gc.Mc);
                    // Each child column is looked up in ListDwhz by its Fylb code: "9" Je, "1"
                    // Zjf, "2.1" Glf, "2.2" Lr, "2.3" Zjcs, "2.3.1" Aqwmf, "2.4" Gf, "2.4.6"
                    // Shbxf, "4" Sj, "5" Fjs, "6" Qtxm. Only the first match is used.
                    QingBiaoData hz = gc.ListDwhz.Where(p =>
                    {
                        return p.Fylb == "9";
                    }).FirstOrDefault();
                    if (hz != null)
                    {
                        dicData.Add("Je", WriteCommon.ConvertToJe(hz.Hj.ToString()));
                    }
                    else
                    {
                        // With no matching line the cell is left blank rather than showing 0.
                        dicData.Add("Je", "");
                    }

                    hz = gc.ListDwhz.Where(p =>
                    {
                        return p.Fylb == "1";
                    }).FirstOrDefault();
                    if (hz != null)
                    {
                        dicData.Add("Zjf", WriteCommon.ConvertToJe(hz.Hj.ToString()));
                    }
                    else
                    {
                        dicData.Add("Zjf", "");
                    }
                    hz = gc.ListDwhz.Where(p =>
                    {
                        return p.Fylb == "2.1";
                    }).FirstOrDefault();
                    if (hz != null)
                    {
                        dicData.Add("Glf", WriteCommon.ConvertToJe(hz.Hj.ToString()));
                    }
                    else
                    {
                        dicData.Add("Glf", "");
                    }
                    hz = gc.ListDwhz.Where(p =>
                    {
                        return p.Fylb == "2.2";
                    }).FirstOrDefault();
                    if (hz != null)
                    {
                        dicData.Add("Lr", WriteCommon.ConvertToJe(hz.Hj.ToString()));
                    }
                    else
                    {
                        dicData.Add("Lr", "");
                    }
                    hz = gc.ListDwhz.Where(p =>
                    {
                        return p.Fylb == "2.3";
                    }).FirstOrDefault();
                    if (hz != null)
                    {
                        dicData.Add("Zjcs", WriteCommon.ConvertToJe(hz.Hj.ToString()));
                    }
                    else
                    {
                        dicData.Add("Zjcs", "");
                    }
                    hz = gc.ListDwhz.Where(p =>
                    {
                        return p.Fylb == "2.3.1";
                    }).FirstOrDefault();
                    if (hz != null)
                    {
                        dicData.Add("Aqwmf", WriteCommon.ConvertToJe(hz.Hj.ToString()));
                    }
                    else
                    {
                        dicData.Add("Aqwmf", "");
                    }
                    hz = gc.ListDwhz.Where(p =>
                    {
                        return p.Fylb == "2.4";
                    }).FirstOrDefault();
                    if (hz != null)
                    {
                        dicData.Add("Gf", WriteCommon.ConvertToJe(hz.Hj.ToString()));
                    }
                    else
                    {
                        dicData.Add("Gf", "");
                    }
                    hz = gc.ListDwhz.Where(p =>
                    {
                        return p.Fylb == "2.4.6";
                    }).FirstOrDefault();
                    if (hz != null)
                    {
                        dicData.Add("Shbxf", WriteCommon.ConvertToJe(hz.Hj.ToString()));
                    }
                    else
                    {
                        dicData.Add("Shbxf", "");
                    }
                    hz = gc.ListDwhz.Where(p =>
                    {
                        return p.Fylb == "4";
                    }).FirstOrDefault();
                    if (hz != null)
                    {
                        dicData.Add("Sj", WriteCommon.ConvertToJe(hz.Hj.ToString()));
                    }
                    else
                    {
                        dicData.Add("Sj", "");
                    }
                    hz = gc.ListDwhz.Where(p =>
                    {
                        return p.Fylb == "5";
                    }).FirstOrDefault();
                    if (hz != null)
                    {
                        dicData.Add("Fjs", WriteCommon.ConvertToJe(hz.Hj.ToString()));
                    }
                    else
                    {
                        dicData.Add("Fjs", "");
                    }
                    hz = gc.ListDwhz.Where(p =>
                    {
                        return p.Fylb == "6";
                    }).FirstOrDefault();
                    if (hz != null)
                    {
                        dicData.Add("Qtxm", WriteCommon.ConvertToJe(hz.Hj.ToString()));
                    }
                    else
                    {
                        dicData.Add("Qtxm", "");
                    }
                    // Child rows go in directly after their parent's row, so the row order is the
                    // printed order.
                    reportData.ListDicData.Add(dicData);
                    cont2++;
                }
                // Incremented only after the children are written, so every child's number carries
                // its parent's number.
                cont++;

                //统计
                decimal zjfTemp = Convert.ToDecimal(dw.DicData["Zjf"] == "" ? "0" : dw.DicData["Zjf"]);
                // The totals come from the parent unit's own DicData, not from its child rows. An
                // empty string counts as 0, and any other non-numeric text makes Convert.ToDecimal
                // throw FormatException. Parsing uses the current culture.
                decimal glfTemp = Convert.ToDecimal(dw.DicData["Glf"] == "" ? "0" : dw.DicData["Glf"]);
                decimal lrTemp = Convert.ToDecimal(dw.DicData["Lr"] == "" ? "0" : dw.DicData["Lr"]);
                decimal zjcsTemp = Convert.ToDecimal(dw.DicData["Zjcs"] == "" ? "0" : dw.DicData["Zjcs"]);
                decimal aqwmfTemp = Convert.ToDecimal(dw.DicData["Aqwmf"] == "" ? "0" : dw.DicData["Aqwmf"]);
                decimal gfTemp = Convert.ToDecimal(dw.DicData["Gf"] == "" ? "0" : dw.DicData["Gf"]);
                decimal shbxfTemp = Convert.ToDecimal(dw.DicData["Shbxf"] == "" ? "0" : dw.DicData["Shbxf"]);
                decimal sjTemp = Convert.ToDecimal(dw.DicData["Sj"] == "" ? "0" : dw.DicData["Sj"]);
                decimal fjsTemp = Convert.ToDecimal(dw.DicData["Fjs"] == "" ? "0" : dw.DicData["Fjs"]);
                decimal qtxmTemp = Convert.ToDecimal(dw.DicData["Qtxm"] == "" ? "0" : dw.DicData["Qtxm"]);

                // Je is summed from the decimal Zzj directly and needs no parsing.
                je += dw.Zzj;
                zjf += zjfTemp;
                glf += glfTemp;
                lr += lrTemp;
                zjcs += zjcsTemp;
                aqwmf += aqwmfTemp;
                gf += gfTemp;
                shbxf += shbxfTemp;
                sj += sjTemp;
                fjs += fjsTemp;
                qtxm += qtxmTemp;
            }


            // Each total is rounded once to 2 places before formatting, so the footer can differ
            // slightly from the sum of the displayed, already formatted row values.
            reportData.DicData = new Dictionary<string, string>();
            reportData.DicData.Add("jeAll", WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()));
            reportData.DicData.Add("zjfAll", WriteCommon.ConvertToJe(WriteCommon.MathRound(zjf, 2).ToString()));
            reportData.DicData.Add("glfAll", WriteCommon.ConvertToJe(WriteCommon.MathRound(glf, 2).ToString()));
            reportData.DicData.Add("lrAll", WriteCommon.ConvertToJe(WriteCommon.MathRound(lr, 2).ToString()));
            reportData.DicData.Add("zjcsAll", WriteCommon.ConvertToJe(WriteCommon.MathRound(zjcs, 2).ToString()));
            reportData.DicData.Add("aqwmfAll", WriteCommon.ConvertToJe(WriteCommon.MathRound(aqwmf, 2).ToString()));
            reportData.DicData.Add("gfAll", WriteCommon.ConvertToJe(WriteCommon.MathRound(gf, 2).ToString()));
            reportData.DicData.Add("shbxfAll", WriteCommon.ConvertToJe(WriteCommon.MathRound(shbxf, 2).ToString()));
            reportData.DicData.Add("sjAll", WriteCommon.ConvertToJe(WriteCommon.MathRound(sj, 2).ToString()));
            reportData.DicData.Add("fjsAll", WriteCommon.ConvertToJe(WriteCommon.MathRound(fjs, 2).ToString()));
            reportData.DicData.Add("qtxmAll", WriteCommon.ConvertToJe(WriteCommon.MathRound(qtxm, 2).ToString()));

            // The title carries the project name from xm.Xmxx.Mc and leaves the section label
            // empty.
            reportData.DicData.Add("SmallTitle", "工程名称：" + xm.Xmxx.Mc + "      标段：");
            // Every row and total goes into a single ReportData, so the returned list always has
            // exactly one element.
            listReportData.Add(reportData);

            return listReportData;
        }
        #endregion

        #region 获取[单位汇总表]报表数据
        /// <summary>
        /// 获取单位汇总表[河南]报表数据
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteDwhz_HN(Dwgc gc, string args1, string args2)
        {
            List<ReportData> listReportData = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dicData = new Dictionary<string, string>();

            // The footer values come from the Fylb "9" line. They stay empty if there is no such
            // line, and if there are several, the last one wins.
            string jsjc = "";
            string fl = "";
            string je = "";
            // Rows keep the order of ListDwhz.
            foreach (QingBiaoData hzdata in gc.ListDwhz)
            {
                if (hzdata.Fylb == "9")
                {
                    jsjc = hzdata.DicData["Jsjc"];
                    fl = WriteCommon.ConvertToFl(hzdata.Fl.ToString());
                    je = WriteCommon.ConvertToJe(hzdata.Hj.ToString());
                    // continue keeps the total line out of the row list, so it appears only in the
                    // footer.
                    continue;
                }

                dicData = new Dictionary<string, string>();
                dicData.Add("Xh", hzdata.Xh);
                dicData.Add("Mc", hzdata.Mc);
                // Every summary line must have a "Jsjc" key in DicData, or the lookup throws.
                dicData.Add("Jsjc", hzdata.DicData["Jsjc"]);
                dicData.Add("Fl", WriteCommon.ConvertToFl(hzdata.Fl.ToString()));
                dicData.Add("Je", WriteCommon.ConvertToJe(hzdata.Hj.ToString()));
                // The remarks column is always blank.
                dicData.Add("Bz", "");
                reportData.ListDicData.Add(dicData);
            }

            reportData.DicData = new Dictionary<string, string>();
            // The project name comes from args1 and the unit name from gc.Mc.
            reportData.DicData.Add("SmallTitle", "工程名称：" + args1 + "      标段：      单位工程名称：" + gc.Mc);
            reportData.DicData.Add("Jsjc", jsjc);
            reportData.DicData.Add("Fl", fl);
            reportData.DicData.Add("Je", je);


            listReportData.Add(reportData);

            return listReportData;
        }
        #endregion

        #region 获取[工程量清单计价表(招)]报表数据
        /// <summary>
        /// 获取[工程量清单计价表(招)]报表数据[河南]
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteGclqdzj_HN(Dwgc gc, string args1, string args2)
        {
            List<ReportData> listReportData = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dicData = new Dictionary<string, string>();

            // dqhj sums the Hj of the listed items. jdhj, shhj and fjshj sum the three split
            // columns Jafy_Sqzj, Sj and Fjs over the same items.
            decimal dqhj = 0;
            decimal jdhj = 0;
            decimal shhj = 0;
            decimal fjshj = 0;

            // In ListFbfx, One entries print as heading rows and Two entries as priced items with
            // their children. Entries of any other type are skipped.
            foreach (QingBiaoData wp in gc.ListFbfx)
            {
                // The heading's own Xh goes into the Bh column, and its amounts come straight from
                // its DicData. Headings add nothing to any total.
                if (wp.DataType == EnumDataType.One)
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", "");
                    dicData.Add("Bh", wp.Xh);
                    dicData.Add("Mc", wp.Mc);
                    dicData.Add("Xmtz", "");
                    dicData.Add("Dw", "");
                    dicData.Add("Sl", "");
                    dicData.Add("Dj", "");
                    dicData.Add("Hj", WriteCommon.ConvertToJe(wp.Hj.ToString()));
                    dicData.Add("Jafy_Sqzj", WriteCommon.ConvertToJe(wp.DicData["Jafy_Sqzj"]));
                    dicData.Add("Sj", WriteCommon.ConvertToJe(wp.DicData["Sj"]));
                    dicData.Add("Fjs", WriteCommon.ConvertToJe(wp.DicData["Fjs"]));
                    dicData.Add("Blank", "");
                    reportData.ListDicData.Add(dicData);
                }
                if (wp.DataType == EnumDataType.Two)
                {
                    decimal jdTemp = 0;
                    decimal shTemp = 0;
                    decimal fjsTemp = 0;
                    // With no children, the item's precomputed totals (Jafy_Sqzjhj, Sjhj, Fjshj)
                    // are used and added to the running sums unrounded. With children, each
                    // child's unit amount times its Sl is summed, and that sum is rounded to 2
                    // places before it is added.
                    if (wp.Children.Count() == 0)
                    {
                        jdTemp = Convert.ToDecimal(wp.DicData["Jafy_Sqzjhj"] == "" ? "0" : wp.DicData["Jafy_Sqzjhj"]);
                        shTemp = Convert.ToDecimal(wp.DicData["Sjhj"] == "" ? "0" : wp.DicData["Sjhj"]);
                        fjsTemp = Convert.ToDecimal(wp.DicData["Fjshj"] == "" ? "0" : wp.DicData["Fjshj"]);
                        jdhj += jdTemp;
                        shhj += shTemp;
                        fjshj += fjsTemp;
                    }
                    else
                    {
                        foreach (QingBiaoData gcl in wp.Children)
                        {
                            decimal jdTemp1 = Convert.ToDecimal(gcl.DicData["Jafy_Sqzj"] == "" ? "0" : gcl.DicData["Jafy_Sqzj"]);
                            decimal shTemp1 = Convert.ToDecimal(gcl.DicData["Sj"] == "" ? "0" : gcl.DicData["Sj"]);
                            decimal fjsTemp1 = Convert.ToDecimal(gcl.DicData["Fjs"] == "" ? "0" : gcl.DicData["Fjs"]);
                            // For example, child rates 1.234 and 2.5 with quantities 3 and 2 give
                            // 3.702 + 5 = 8.702. That is rounded once to 8.70 for both the row and
                            // jdhj.
                            jdTemp += jdTemp1 * gcl.Sl;
                            shTemp += shTemp1 * gcl.Sl;
                            fjsTemp += fjsTemp1 * gcl.Sl;
                        }
                        jdhj += WriteCommon.MathRound(jdTemp, 2);
                        shhj += WriteCommon.MathRound(shTemp, 2);
                        fjshj += WriteCommon.MathRound(fjsTemp, 2);
                    }
                    // Item row. In both branches its three split cells show the item sum rounded
                    // to 2 places.
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", wp.Xh);
                    dicData.Add("Bh", wp.Bh);
                    dicData.Add("Mc", wp.Mc);
                    dicData.Add("Xmtz", wp.Xmtz);
                    dicData.Add("Dw", wp.Dw);
                    dicData.Add("Sl", WriteCommon.ConvertToJe(wp.Sl.ToString()));
                    dicData.Add("Dj", WriteCommon.ConvertToJe(wp.Dj.ToString()));
                    dicData.Add("Hj", WriteCommon.ConvertToJe(wp.Hj.ToString()));
                    dicData.Add("Jafy_Sqzj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jdTemp, 2).ToString()));
                    dicData.Add("Sj", WriteCommon.ConvertToJe(WriteCommon.MathRound(shTemp, 2).ToString()));
                    dicData.Add("Fjs", WriteCommon.ConvertToJe(WriteCommon.MathRound(fjsTemp, 2).ToString()));
                    dicData.Add("Blank", "");
                    reportData.ListDicData.Add(dicData);

                    // Each child row rounds its own product separately, so the child rows need not
                    // add up to the parent row. Two products of 1.004 show as 1.00 each, while the
                    // parent shows 2.008 rounded to 2.01.
                    foreach (QingBiaoData bzwp in wp.Children)
                    {
                        decimal jdTemp1 = Convert.ToDecimal(bzwp.DicData["Jafy_Sqzj"] == "" ? "0" : bzwp.DicData["Jafy_Sqzj"]);
                        decimal shTemp1 = Convert.ToDecimal(bzwp.DicData["Sj"] == "" ? "0" : bzwp.DicData["Sj"]);
                        decimal fjsTemp1 = Convert.ToDecimal(bzwp.DicData["Fjs"] == "" ? "0" : bzwp.DicData["Fjs"]);

                        dicData = new Dictionary<string, string>();
                        // Child rows leave Xh and Xmtz blank.
                        dicData.Add("Xh", "");
                        dicData.Add("Bh", bzwp.Bh);
                        dicData.Add("Mc", bzwp.Mc);
                        dicData.Add("Xmtz", "");
                        dicData.Add("Dw", bzwp.Dw);
                        dicData.Add("Sl", WriteCommon.ConvertToJe(bzwp.Sl.ToString()));
                        dicData.Add("Dj", WriteCommon.ConvertToJe(bzwp.Dj.ToString()));
                        dicData.Add("Hj", WriteCommon.ConvertToJe(bzwp.Hj.ToString()));
                        dicData.Add("Jafy_Sqzj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jdTemp1 * bzwp.Sl, 2).ToString()));
                        dicData.Add("Sj", WriteCommon.ConvertToJe(WriteCommon.MathRound(shTemp1 * bzwp.Sl, 2).ToString()));
                        dicData.Add("Fjs", WriteCommon.ConvertToJe(WriteCommon.MathRound(fjsTemp1 * bzwp.Sl, 2).ToString()));
                        dicData.Add("Blank", "");
                        reportData.ListDicData.Add(dicData);
                    }
                    // Only the item's own Hj is added; the children's Hj values are never added on
                    // their own.
                    dqhj += wp.Hj;
                }
            }

            // Measure items are limited to type Two with Cslb == 2. They use the same split logic
            // as bill items, and their rows come after all bill item rows.
            foreach (QingBiaoData cswp in gc.ListCsxm.Where(p =>
            {
                return p.DataType == EnumDataType.Two && p.Cslb == 2;
            }))
            {
                decimal jdTemp = 0;
                decimal shTemp = 0;
                decimal fjsTemp = 0;
                // No children: the stored totals are used and added unrounded, just as for bill
                // items.
                if (cswp.Children.Count() == 0)
                {
                    jdTemp = Convert.ToDecimal(cswp.DicData["Jafy_Sqzjhj"] == "" ? "0" : cswp.DicData["Jafy_Sqzjhj"]);
                    shTemp = Convert.ToDecimal(cswp.DicData["Sjhj"] == "" ? "0" : cswp.DicData["Sjhj"]);
                    fjsTemp = Convert.ToDecimal(cswp.DicData["Fjshj"] == "" ? "0" : cswp.DicData["Fjshj"]);
                    jdhj += jdTemp;
                    shhj += shTemp;
                    fjshj += fjsTemp;
                }
                else
                {
                    foreach (QingBiaoData gcl in cswp.Children)
                    {
                        decimal jdTemp1 = Convert.ToDecimal(gcl.DicData["Jafy_Sqzj"] == "" ? "0" : gcl.DicData["Jafy_Sqzj"]);
                        decimal shTemp1 = Convert.ToDecimal(gcl.DicData["Sj"] == "" ? "0" : gcl.DicData["Sj"]);
                        decimal fjsTemp1 = Convert.ToDecimal(gcl.DicData["Fjs"] == "" ? "0" : gcl.DicData["Fjs"]);
                        jdTemp += jdTemp1 * gcl.Sl;
                        shTemp += shTemp1 * gcl.Sl;
                        fjsTemp += fjsTemp1 * gcl.Sl;
                    }
                    // Child-based sums are rounded per item before they are added, matching the
                    // bill item branch.
                    jdhj += WriteCommon.MathRound(jdTemp, 2);
                    shhj += WriteCommon.MathRound(shTemp, 2);
                    fjshj += WriteCommon.MathRound(fjsTemp, 2);
                }
                dicData = new Dictionary<string, string>();
                dicData.Add("Xh", cswp.Xh);
                dicData.Add("Bh", cswp.Bh);
                dicData.Add("Mc", cswp.Mc);
                dicData.Add("Xmtz", cswp.Xmtz);
                dicData.Add("Dw", cswp.Dw);
                dicData.Add("Sl", WriteCommon.ConvertToJe(cswp.Sl.ToString()));
                dicData.Add("Dj", WriteCommon.ConvertToJe(cswp.Dj.ToString()));
                dicData.Add("Hj", WriteCommon.ConvertToJe(cswp.Hj.ToString()));
                dicData.Add("Jafy_Sqzj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jdTemp, 2).ToString()));
                dicData.Add("Sj", WriteCommon.ConvertToJe(WriteCommon.MathRound(shTemp, 2).ToString()));
                dicData.Add("Fjs", WriteCommon.ConvertToJe(WriteCommon.MathRound(fjsTemp, 2).ToString()));
                dicData.Add("Blank", "");
                reportData.ListDicData.Add(dicData);

                // As for bill items, each child row is rounded on its own and printed under its
                // parent.
                foreach (QingBiaoData bzwp in cswp.Children)
                {
                    decimal jdTemp1 = Convert.ToDecimal(bzwp.DicData["Jafy_Sqzj"] == "" ? "0" : bzwp.DicData["Jafy_Sqzj"]);
                    decimal shTemp1 = Convert.ToDecimal(bzwp.DicData["Sj"] == "" ? "0" : bzwp.DicData["Sj"]);
                    decimal fjsTemp1 = Convert.ToDecimal(bzwp.DicData["Fjs"] == "" ? "0" : bzwp.DicData["Fjs"]);

                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", "");
                    dicData.Add("Bh", bzwp.Bh);
                    dicData.Add("Mc", bzwp.Mc);
                    dicData.Add("Xmtz", "");
                    dicData.Add("Dw", bzwp.Dw);
                    dicData.Add("Sl", WriteCommon.ConvertToJe(bzwp.Sl.ToString()));
                    dicData.Add("Dj", WriteCommon.ConvertToJe(bzwp.Dj.ToString()));
                    dicData.Add("Hj", WriteCommon.ConvertToJe(bzwp.Hj.ToString()));
                    dicData.Add("Jafy_Sqzj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jdTemp1 * bzwp.Sl, 2).ToString()));
                    dicData.Add("Sj", WriteCommon.ConvertToJe(WriteCommon.MathRound(shTemp1 * bzwp.Sl, 2).ToString()));
                    dicData.Add("Fjs", WriteCommon.ConvertToJe(WriteCommon.MathRound(fjsTemp1 * bzwp.Sl, 2).ToString()));
                    dicData.Add("Blank", "");
                    reportData.ListDicData.Add(dicData);
                }
                // Measure item Hj goes into the same total as bill items, so hjall covers both
                // lists.
                dqhj += cswp.Hj;
            }

            // The footer totals get no final rounding. They are formatted as they stand, a mix of
            // per-item rounded sums and unrounded stored totals.
            reportData.DicData = new Dictionary<string, string>();

            // The title uses the unit name gc.Mc as the project name.
            reportData.DicData.Add("SmallTitle", "工程名称：" + gc.Mc + "      标段：");
            reportData.DicData.Add("hjall", WriteCommon.ConvertToJe(dqhj.ToString()));
            reportData.DicData.Add("Jafy_Sqzjhj", WriteCommon.ConvertToJe(jdhj.ToString()));
            reportData.DicData.Add("Sjhj", WriteCommon.ConvertToJe(shhj.ToString()));
            reportData.DicData.Add("Fjshj", WriteCommon.ConvertToJe(fjshj.ToString()));
            reportData.DicData.Add("Blank", "");
            // As in the other methods, a single ReportData is returned.
            listReportData.Add(reportData);

            return listReportData;
        }
        #endregion
    }
}
