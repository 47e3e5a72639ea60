/*
 * Builds a single-table report whose rows come from the project's engineering items, followed by
 * summary rows. Each item in xm.gGcList without IsGcwcl gets one numbered row and adds to four
 * running totals. The same loop also prices the ListFbfx and ListCsxm children against ListRcjhzMx
 * into glf, and buckets ListQtxmEx amounts by Lb. After the loop, values from xm.Ztbxx are added
 * to those sums, each only when its key is present, and the summary rows are appended in an order
 * that depends on whether XMLB equals ProjectType.SBGC.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using System.Runtime.CompilerServices;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// 编制单项工程总概算汇总表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteDxhz_HB(XmData xm, string args1, string args2)
        {
            // Only one TableContext is ever added, at the end, so callers get a one-element list
            // whose rows appear in the order they are added below.
            List<TableContext> listReportData = new List<TableContext>();
            TableContext reportData = new TableContext();
            reportData.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dicResult = new Dictionary<string, string>();
            reportData.SetNameList(new List<string>());
            // index numbers only the per-item rows, starting at 1; every summary row leaves XH
            // empty except the final 合计 row.
            int index = 1;
            // zzj, je, rgf and rgffy total the item rows and feed the SBGC 设备购置费 row or the
            // non-SBGC 合计 row; glf, rgfhj, clf and jbfy feed the single-value summary rows.
            decimal zzj = 0;
            decimal je = 0;
            decimal rgf = 0;
            decimal rgffy = 0;
            decimal glf = 0;
            decimal rgfhj = 0;//几个值得合计
            decimal clf = 0;
            decimal jbfy = 0;

            // Items with IsGcwcl set add nothing to any row or total.
            foreach (ReportData gc in xm.gGcList.Where(p => !p.IsGcwcl))
            {
                // Only an empty string is mapped to 0 before Convert.ToDecimal, which throws
                // FormatException on any other non-numeric text.
                var _rgf = Convert.ToDecimal(gc.DicData[ZJPropertyKey.RGF] == "" ? "0" : gc.DicData[ZJPropertyKey.RGF]);
                var _jxf = Convert.ToDecimal(gc.DicData[ZJPropertyKey.JX] == "" ? "0" : gc.DicData[ZJPropertyKey.JX]);

                // je adds the unrounded sum for each item; rounding to 2 places happens only when
                // a value is formatted for display.
                je += (_rgf + _jxf);

                zzj += gc.Zzj;
                rgf += Convert.ToDecimal(gc.DicData[ZJPropertyKey.CJFHJ] == "" ? "0" : gc.DicData[ZJPropertyKey.CJFHJ]);
                rgffy += Convert.ToDecimal(gc.DicData[ZJPropertyKey.RGFFY] == "" ? "0" : gc.DicData[ZJPropertyKey.RGFFY]);


                // Each row needs its own dictionary, because the row list stores references and a
                // reused dictionary would leave every row holding the last values.
                dicResult = new Dictionary<string, string>();
                dicResult[DocumentKey.DOCUMENT_COMMON_XH] = (index++).ToString();
                dicResult[DocumentKey.DOCUMENT_COMMON_XMMC] = gc.Mc;
                dicResult[DocumentKey.DOCUMENT_COMMON_HJ] = WriteCommon.ConvertToJe(gc.Zzj.ToString());
                dicResult[DocumentKey.DOCUMENT_COMMON_JXF] = WriteCommon.ConvertToJe((WriteCommon.MathRound(_rgf + _jxf, 2)).ToString());
                // The CJFHJ and RGFFY cells pass the stored strings to ConvertToJe as they are,
                // while the rgf and rgffy totals above use the parsed values with "" counted as 0.
                dicResult[DocumentKey.DOCUMENT_COMMON_CJFHJ] = WriteCommon.ConvertToJe((gc.DicData[ZJPropertyKey.CJFHJ]).ToString());
                dicResult[DocumentKey.DOCUMENT_COMMON_RGFFY] = WriteCommon.ConvertToJe((gc.DicData[ZJPropertyKey.RGFFY]).ToString());
                reportData.GetRowMaps().Add(dicResult);//生成小计数据

                // ListRcjhzMx is the unit-price lookup for both pricing loops, so glf gains
                // nothing from an item that has no such list.
                if (gc.ListRcjhzMx != null)
                {
                    // Each ListFbfx entry without IsYcWz is priced from its children: the child's
                    // share of the parent quantity, times the child's priced resource list, then
                    // times the parent quantity.
                    foreach (var wz in gc.ListFbfx.Where(p => !p.IsYcWz))
                    {
                        var gcgzl = wz.Sl;
                        decimal wzhj = 0;

                        foreach (var gg in wz.Children)
                        {
                            var ggGczl = gg.Sl;
                            decimal ggbl = 0;

                            if (gcgzl != 0)
                            {
                                // When the parent quantity gcgzl is 0, ggbl stays 0, which avoids
                                // the division and makes every child add 0. The outer product is
                                // then 0 as well.
                                ggbl = Math.Round((decimal)(ggGczl / gcgzl), 6, MidpointRounding.AwayFromZero);
                            }

                            decimal dj_ggsum = 0;
                            foreach (var rc in gg.ListRcj)
                            {
                                // Only the first summary entry whose Code matches is used, and
                                // resources with no match add nothing to the unit price.
                                var rcj = gc.ListRcjhzMx.FirstOrDefault(p => p.Code == rc.Code);
                                if (rcj != null)
                                {
                                    var rczl = rc.Sl;
                                    var dj = rcj.Dj;

                                    // Each product is rounded to 6 places before summing, then the
                                    // sum is rounded to 2 below. For example, Sl 3 at Dj 1.25
                                    // gives 3.75.
                                    dj_ggsum += Math.Round(dj * rczl, 6, MidpointRounding.AwayFromZero);
                                }
                            }
                            //单价保留2位后小数
                            dj_ggsum = Math.Round(dj_ggsum, 2, MidpointRounding.AwayFromZero);
                            // Continuing the example: a child Sl of 2 under a parent Sl of 4 gives
                            // ggbl 0.5, and 3.75 × 0.5 = 1.875 rounds away from zero to 1.88.
                            wzhj += Math.Round(dj_ggsum * ggbl, 2, MidpointRounding.AwayFromZero);

                        }
                        // Continuing the example: 1.88 × 4 adds 7.52 to glf. This total is shown
                        // in the 规费费用小计 row and is subtracted in the 材料费小计 row.
                        glf += Math.Round((wzhj * gcgzl), 2, MidpointRounding.AwayFromZero);
                    }

                    //先取出措施项目的数据
                    foreach (var wz in gc.ListCsxm.Where(p => !p.IsYcWz))
                    {
                        var gcgzl = wz.Sl;
                        decimal wzhj = 0;

                        foreach (var gg in wz.Children)
                        {
                            var ggGczl = gg.Sl;
                            decimal ggbl = 0;

                            if (gcgzl != 0)
                            {
                                ggbl = Math.Round((decimal)(ggGczl / gcgzl), 6, MidpointRounding.AwayFromZero);
                            }

                            decimal dj_ggsum = 0;
                            foreach (var rc in gg.ListRcj)
                            {
                                var rcj = gc.ListRcjhzMx.FirstOrDefault(p => p.Code == rc.Code);
                                if (rcj != null)
                                {
                                    var rczl = rc.Sl;
                                    var dj = rcj.Dj;

                                    dj_ggsum += Math.Round(dj * rczl, 6, MidpointRounding.AwayFromZero);
                                }
                            }
                            //单价保留2位后小数
                            dj_ggsum = Math.Round(dj_ggsum, 2, MidpointRounding.AwayFromZero);
                            wzhj += Math.Round(dj_ggsum * ggbl, 2, MidpointRounding.AwayFromZero);

                        }
                        glf += Math.Round((wzhj * gcgzl), 2, MidpointRounding.AwayFromZero);
                    }
                }

                //取出其他项目
                foreach (var wz in gc.ListQtxmEx.Where(p => !p.IsYcWz))
                {
                    if (wz.Lb == QingbiaoLb.XJHJ)
                    {
                        rgfhj += wz.Hj;
                    }
                    else if (wz.Lb == QingbiaoLb.FJHJ)
                    {
                        clf += wz.Hj;
                    }else if(wz.Lb == QingbiaoLb.GLF)
                    {
                        // Lb GLF adds to jbfy, which is shown in the 施工机具使用费小计 row, not to glf.
                        jbfy += wz.Hj;
                    }
                }
            }

            // For SBGC projects, this row repeats the four item totals. It takes the place of the
            // 合计 row that only the else branch writes.
            if (xm.Xmxx.DicData[ZJPropertyKey.XMLB] == ProjectType.SBGC)
            {
                #region 设备购置费行添加
                dicResult = new Dictionary<string, string>();
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_XH, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_XMMC, "设备购置费");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_HJ, WriteCommon.ConvertToJe((WriteCommon.MathRound(zzj, 2)).ToString()));
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_JXF, WriteCommon.ConvertToJe((WriteCommon.MathRound(je, 2)).ToString()));
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_CJFHJ, WriteCommon.ConvertToJe((WriteCommon.MathRound(rgf, 2)).ToString()));
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_RGFFY, WriteCommon.ConvertToJe((WriteCommon.MathRound(rgffy, 2)).ToString()));
                reportData.GetRowMaps().Add(dicResult);
                #endregion
            }

            #region 工程其他费
            // The 工程其他费 row only carries a label; all of its value cells are empty strings.
            dicResult = new Dictionary<string, string>();
            dicResult.Add(DocumentKey.DOCUMENT_COMMON_XH, "");
            dicResult.Add(DocumentKey.DOCUMENT_COMMON_XMMC, "工程其他费");
            dicResult.Add(DocumentKey.DOCUMENT_COMMON_HJ, "");
            dicResult.Add(DocumentKey.DOCUMENT_COMMON_JXF, "");
            dicResult.Add(DocumentKey.DOCUMENT_COMMON_CJFHJ, "");
            dicResult.Add(DocumentKey.DOCUMENT_COMMON_RGFFY, "");
            reportData.GetRowMaps().Add(dicResult);
            // Whether RGFJHJ is present, not its value, decides if Ztbxx.Rgf is added. It is added
            // before the 人工费小计 row below reads rgfhj.
            rgfhj += xm.Ztbxx.DicData.ContainsKey(ZJPropertyKey.RGFJHJ) == true ? xm.Ztbxx.Rgf : 0;
            #endregion

            #region 人工费用小计
            dicResult = new Dictionary<string, string>();
            dicResult.Add(DocumentKey.DOCUMENT_COMMON_XH, "");
            dicResult.Add(DocumentKey.DOCUMENT_COMMON_XMMC, "人工费小计");
            dicResult.Add(DocumentKey.DOCUMENT_COMMON_HJ, WriteCommon.ConvertToJe((WriteCommon.MathRound(rgfhj, 2)).ToString()));
            dicResult.Add(DocumentKey.DOCUMENT_COMMON_JXF, "");
            dicResult.Add(DocumentKey.DOCUMENT_COMMON_CJFHJ, "");
            dicResult.Add(DocumentKey.DOCUMENT_COMMON_RGFFY, "");
            reportData.GetRowMaps().Add(dicResult);
            #endregion

            // Likewise, Ztbxx.Clf is added only when CLFJHJ is present.
            clf += xm.Ztbxx.DicData.ContainsKey(ZJPropertyKey.CLFJHJ) == true ? xm.Ztbxx.Clf : 0;

            #region 材料费用小计
            dicResult = new Dictionary<string, string>();
            dicResult.Add(DocumentKey.DOCUMENT_COMMON_XH, "");
            dicResult.Add(DocumentKey.DOCUMENT_COMMON_XMMC, "材料费小计");
            // clfxj uses the same SBF_JHJ gate as the 技术装备费 row, so the amount shown there is the
            // one subtracted here.
            decimal clfxj = xm.Ztbxx.DicData.ContainsKey(ZJPropertyKey.SBF_JHJ) == true ? xm.Ztbxx.Sbf : 0;
            // The material subtotal is clf − glf − clfxj and can go negative. For example, clf
            // 1000, glf 7.52 and clfxj 100 give 892.48.
            dicResult.Add(DocumentKey.DOCUMENT_COMMON_HJ, WriteCommon.ConvertToJe((WriteCommon.MathRound((clf - glf - clfxj), 2)).ToString()));
            dicResult.Add(DocumentKey.DOCUMENT_COMMON_JXF, "");
            dicResult.Add(DocumentKey.DOCUMENT_COMMON_CJFHJ, "");
            dicResult.Add(DocumentKey.DOCUMENT_COMMON_RGFFY, "");
            reportData.GetRowMaps().Add(dicResult);
            #endregion

            // SBGC appends 施工机具使用费小计, 企业管理费用, 规费费用小计, 技术装备费 and 税金. The else branch appends
            // 施工机具使用费小计, 技术装备费, 规费费用小计 and 合计.
            if (xm.Xmxx.DicData[ZJPropertyKey.XMLB] == ProjectType.SBGC)
            {
                // Ztbxx.Jxf is added to jbfy only when JBFY_JHJ is present. This adds to the
                // ListQtxmEx GLF amounts collected in the loop.
                jbfy += xm.Ztbxx.DicData.ContainsKey(ZJPropertyKey.JBFY_JHJ) == true ? xm.Ztbxx.Jxf : 0;
                #region 施工机具使用费费用小计
                dicResult = new Dictionary<string, string>();
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_XH, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_XMMC, "施工机具使用费小计");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_HJ, WriteCommon.ConvertToJe((WriteCommon.MathRound(jbfy, 2)).ToString()));
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_JXF, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_CJFHJ, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_RGFFY, "");
                reportData.GetRowMaps().Add(dicResult);
                #endregion
                #region 管理费用
                dicResult = new Dictionary<string, string>();
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_XH, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_XMMC, "其中：企业管理费用");
                // GLFYJHJ is read directly from DicData and passed to ConvertToJe as stored,
                // without MathRound.
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_HJ, WriteCommon.ConvertToJe((xm.Ztbxx.DicData[ZJPropertyKey.GLFYJHJ]).ToString()));
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_JXF, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_CJFHJ, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_RGFFY, "");
                reportData.GetRowMaps().Add(dicResult);
                #endregion
                #region 规费费用小计
                dicResult = new Dictionary<string, string>();
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_XH, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_XMMC, "规费费用小计");

                // Both branches format the same glf built by the two pricing loops.
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_HJ, WriteCommon.ConvertToJe((WriteCommon.MathRound(glf, 2)).ToString()));
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_JXF, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_CJFHJ, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_RGFFY, "");
                reportData.GetRowMaps().Add(dicResult);
                #endregion 

                #region 技术装备费
                dicResult = new Dictionary<string, string>();
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_XH, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_XMMC, "其中：技术装备费");
                decimal sbfxj = xm.Ztbxx.DicData.ContainsKey(ZJPropertyKey.SBF_JHJ) == true ? xm.Ztbxx.Sbf : 0;
                // sbfxj is formatted without MathRound, unlike the computed subtotals.
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_HJ, WriteCommon.ConvertToJe(sbfxj.ToString()));
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_JXF, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_CJFHJ, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_RGFFY, "");
                reportData.GetRowMaps().Add(dicResult);
                #endregion

                #region 税金                
                dicResult = new Dictionary<string, string>();
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_XH, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_XMMC, "税金");

                // SJF_JHJ, like GLFYJHJ, is shown as stored in Ztbxx.DicData.
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_HJ, WriteCommon.ConvertToJe((xm.Ztbxx.DicData[ZJPropertyKey.SJF_JHJ]).ToString()));
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_JXF, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_CJFHJ, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_RGFFY, "");
                reportData.GetRowMaps().Add(dicResult);
                #endregion
            }
            else
            {
                // The non-SBGC branch adds Jxf under the same JBFY_JHJ gate as the SBGC branch.
                jbfy += xm.Ztbxx.DicData.ContainsKey(ZJPropertyKey.JBFY_JHJ) == true ? xm.Ztbxx.Jxf : 0;
                #region 施工机具使用费费用小计
                dicResult = new Dictionary<string, string>();
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_XH, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_XMMC, "施工机具使用费小计");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_HJ, WriteCommon.ConvertToJe((WriteCommon.MathRound(jbfy, 2)).ToString()));
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_JXF, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_CJFHJ, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_RGFFY, "");
                reportData.GetRowMaps().Add(dicResult);
                #endregion
                #region 技术装备费
                dicResult = new Dictionary<string, string>();
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_XH, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_XMMC, "其中：技术装备费");
                decimal sbfxj = xm.Ztbxx.DicData.ContainsKey(ZJPropertyKey.SBF_JHJ) == true ? xm.Ztbxx.Sbf : 0;
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_HJ, WriteCommon.ConvertToJe(sbfxj.ToString()));
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_JXF, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_CJFHJ, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_RGFFY, "");
                reportData.GetRowMaps().Add(dicResult);
                #endregion
                #region 规费费用小计
                dicResult = new Dictionary<string, string>();
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_XH, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_XMMC, "规费费用小计");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_HJ, WriteCommon.ConvertToJe((WriteCommon.MathRound(glf, 2)).ToString()));
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_JXF, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_CJFHJ, "");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_RGFFY, "");
                reportData.GetRowMaps().Add(dicResult);
                #endregion 

                #region 合计
                // The 合计 row sums only the per-item rows through zzj, je, rgf and rgffy; none of
                // the summary rows above feed into it.
                dicResult = new Dictionary<string, string>();
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_XH, "合计");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_XMMC, "合计");
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_HJ, WriteCommon.ConvertToJe((WriteCommon.MathRound(zzj, 2)).ToString()));
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_JXF, WriteCommon.ConvertToJe((WriteCommon.MathRound(je, 2)).ToString()));
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_CJFHJ, WriteCommon.ConvertToJe((WriteCommon.MathRound(rgf, 2)).ToString()));
                dicResult.Add(DocumentKey.DOCUMENT_COMMON_RGFFY, WriteCommon.ConvertToJe((WriteCommon.MathRound(rgffy, 2)).ToString()));
                reportData.GetRowMaps().Add(dicResult);
                // "合计" is added to the name list only here, so for SBGC projects the name list
                // stays empty.
                reportData.GetNameList().Add("合计");
                #endregion
            }

            // reportData is added only after all rows are in place; the list holds this single
            // table.
            listReportData.Add(reportData);
            return listReportData;
        }
    }
}
