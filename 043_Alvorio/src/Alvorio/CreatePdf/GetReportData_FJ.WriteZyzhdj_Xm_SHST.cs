/*
 * Turns project data into table contexts for investment estimate summary reports. Each method
 * fills a header map (项目名称, 专业名称), leaves the name list empty and appends one string dictionary
 * per table row. WriteZyzhdj_Xm_SHST takes its rows from the project's measure items.
 * WriteDxhz_SHST adds one row per child unit project, each holding a sum of selected cost codes.
 * It also writes the grand total into the header map.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;

using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        #region 分解算HST

        //投资估算汇总表用
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReportModels2.TableContext WriteZyzhdj_Xm_SHST(XmData xm, string args1, string args2)
        {
            ReportModels2.TableContext param;

            // Row maps and the header map are created before any Add call, because GetRowMap and
            // GetRowMaps return the collections set here.
            param = new ReportModels2.TableContext();
            param.SetRowMaps(new List<Dictionary<string, string>>());
            param.SetRowMap(new Dictionary<string, string>());
            param.GetRowMap().Add("项目名称", "投资估算汇总表：" + xm.Xmxx.Mc);
            param.GetRowMap().Add("专业名称", "专业名称：" + xm.Xmxx.DicData["专业名称"]);

            Dictionary <string, string> dic = new Dictionary<string, string>();
            param.SetNameList(new List<string>());

            // A value of -1 means no T2.3 item exists, so item groups of every level qualify.
            // Otherwise only groups at T2.3's level count. For example, if T2.3 is at Level 2,
            // only groups at Level 2 produce rows.
            int MinTZGSLevel = -1;
            if (xm.xmdw.ListCsxm.Any(c => c.Bh == "T2.3"))
            {
                MinTZGSLevel = xm.xmdw.ListCsxm.FirstOrDefault(c => c.Bh == "T2.3").Level;
            }
            // Items coded T2.6 and T2.7 are skipped entirely, whatever their type. Items of any
            // other data type produce no row.
            foreach (QingBiaoData Csxm in xm.xmdw.ListCsxm.Where(c => c.Bh != "T2.7" && c.Bh != "T2.6"))
            {
                if (Csxm.DataType == EnumDataType.GongCheng)
                {
                    // A GongCheng item contributes one row for each of its children, not a row for
                    // itself.
                    foreach (QingBiaoData Dwgc in Csxm.Children)
                    {
                        {
                            // Entries whose GCLSRFF value is "2" are left out of the table.
                            if (Dwgc.DicData["GCLSRFF"] != "2")
                            {
                                dic = new Dictionary<string, string>();
                                dic.Add("序号", Dwgc.Xh);
                                dic.Add("编号", Dwgc.Bh);
                                dic.Add("项目名称", Dwgc.Mc);
                                dic.Add("单位", Dwgc.Dw);
                                // The unit price Dj is written as the amount column after
                                // formatting by ConvertToJe.
                                dic.Add("万元", WriteCommon.ConvertToJe( Dwgc.Dj.ToString()));

                                param.GetRowMaps().Add(dic);
                            }
                        }
                    }
                }
                else if (Csxm.DataType == EnumDataType.ItemGroup)
                {
                    if (MinTZGSLevel == -1 || Csxm.Level == MinTZGSLevel)
                    {
                        {
                            if (Csxm.DicData["GCLSRFF"] != "2")
                            {
                                dic = new Dictionary<string, string>();
                                dic.Add("序号", Csxm.Xh);
                                dic.Add("编号", Csxm.Bh);
                                dic.Add("项目名称", Csxm.Mc);
                                dic.Add("单位", Csxm.Dw);
                                dic.Add("万元", WriteCommon.ConvertToJe(Csxm.Dj.ToString()));

                                param.GetRowMaps().Add(dic);
                            }
                        }
                    }
                }
            }

            return param;
        }

        //单位工程项目汇总
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReportModels2.TableContext WriteDxhz_SHST(Dwgc gc, string args1, string args2)
        {
            ReportModels2.TableContext param;

            param = new ReportModels2.TableContext();
            param.SetRowMaps(new List<Dictionary<string, string>>());
            param.SetRowMap(new Dictionary<string, string>());
            param.GetRowMap().Add("项目名称", "投资估算汇总表：" + gc.Mc);
            param.GetRowMap().Add("专业名称", "专业名称：" + gc.xmParent.Xmxx.DicData["专业名称"]);

            Dictionary<string, string> dic = new Dictionary<string, string>();
            param.SetNameList(new List<string>());

            // Sequence numbers start at 1 and count only emitted rows, which here means every
            // child.
            int index = 1;
            decimal ZJSum = 0;

            foreach (Dwgc Child in gc.Children)
            {
                decimal ZJ = 0;
                foreach (QingBiaoData data in Child.ListDwhz)
                {
                    {
                        // Only these four codes add to a child's total. A child with none of them
                        // still gets a row, with a total of zero.
                        if (data.Bh == "T1.4.1.1a3"
                            || data.Bh == "T1.4.1.1b3"
                            || data.Bh == "T1.4.2.1c3"
                            || data.Bh == "T1.4.2.1a3")
                        {
                            ZJ = ZJ + data.Hj;
                        }
                    }
                }
                // Each row shows its own unrounded sum. The grand total is built from those same
                // unrounded sums. For example, sums of 3 and 4.5 give rows 1 and 2 and a total of
                // 7.5.
                ZJSum += ZJ;
                dic = new Dictionary<string, string>();
                dic.Add("序号", index++.ToString());
                dic.Add("项目名称", Child.Mc);
                dic.Add("万元", WriteCommon.ConvertToJe(ZJ.ToString()));
                dic.Add("技经指标", "");
                param.GetRowMaps().Add(dic);
            }

            // The total goes in the header map, not in a row. It is rounded to two places before
            // ConvertToJe formats it.
            param.GetRowMap().Add("万元", WriteCommon.ConvertToJe(WriteCommon.MathRound(ZJSum,2).ToString()));
            param.GetRowMap().Add("技经指标", "");

            return param;
        }
        #endregion 分解算HST
    }
}
