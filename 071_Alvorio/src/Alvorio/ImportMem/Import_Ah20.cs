/*
 * Post-processes an imported unit project after the shared delayed initialisation. Each row of its
 * summary table ListDwhz is dispatched on its xml_dataType text, and then either links other rows
 * to it or appends new fee rows. Each link value is the summary row's Xh, an underscore and a
 * running counter. So a summary row with Xh "3" hands out "3_1", "3_2" and so on.
 */
using System;
using System.Linq;
using DataBaseInterFace.Model;

namespace Alvorio.ImportMem
{
    /// <summary>
    /// 导入安徽
    /// </summary>
    public class Import_Ah20 : Import
    {

        protected override void InitDelayData(Dwgc gc)
        {
            // The base step runs first, and the summary pass then works on the lists exactly as
            // the base step left them.
            base.InitDelayData(gc);

            SetGcZgs(gc);
        }
        /// <summary>
        /// 设置单位工程汇总表
        /// </summary>
        /// <param name="k"></param>
        private void SetGcZgs(Dwgc k)
        {
            foreach (QingBiaoData item in k.ListDwhz)
            {
                // The counter restarts for every summary row, so link numbers count within one
                // parent and not across the whole table.
                int i = 1;
                if (item.DicData["xml_dataType"] == "总价项目")
                {
                    foreach (var itemFb in k.ListFbfx.Where(o=>o.DataType== EnumDataType.FenBu))
                    {
                        // Every FenBu row of ListFbfx is numbered under this summary row in list
                        // order, e.g. "3_1" and "3_2" for two FenBu rows.
                        itemFb.DicData.Add("xml_parentjl", item.Xh + "_" + (i++)); //父子价量关联关系
                    }
                }
                else if (item.DicData["xml_dataType"] == "实体项目")
                {
                    foreach (var itemCs in dataFun.GetDataList_Lambda(k, EnumDataType.ZjCs, null, null))
                    {
                        // Unlike the FenBu branch, the indexer is used here, so any link value
                        // already on a ZjCs row is overwritten.
                        itemCs.DicData["xml_csparentjl"] = item.Xh + "_" + (i++);//父子(分部分项)价量关联
                    }
                }
                else if (item.DicData["xml_dataType"] == "单位工程费汇总")
                {//单独添单价

                    // hj totals xml_hj over the four fee categories tested below; the project
                    // manager and safety officer rows are only remembered, never added to hj.
                    decimal hj = 0;
                    string foremanszbfmchj = ""; //项目经理
                    string foremanszbfmchjje = "";
                    string securityszbfmchj = ""; //安全员
                    string securityszbfmchjje = "";
                    bool b_foreman = false;
                    bool b_security = false;

                    foreach (var itemGfsj in dataFun.GetDataList_Lambda(k, EnumDataType.Gfsj, null, null))
                    {
                        if (itemGfsj.DicData["xml_dataType"] == "分部分项工程费" || itemGfsj.DicData["xml_dataType"] == "措施项目费" ||
                          itemGfsj.DicData["xml_dataType"] == "总价措施项目费" || itemGfsj.DicData["xml_dataType"] == "其他项目费")
                        {
                            // An empty xml_hj counts as zero; any other text must parse as a
                            // decimal or Convert.ToDecimal throws.
                            hj += Convert.ToDecimal(itemGfsj.DicData["xml_hj"]=="" ? "0" : itemGfsj.DicData["xml_hj"]);
                            continue;
                        }
                        if (itemGfsj.DicData["xml_dataType"] == "2#项目经理")
                        {
                            // If several rows carry this type, the last one scanned wins; the flag
                            // records that at least one was found.
                            foremanszbfmchj = itemGfsj.DicData["xml_szbfmc"];
                            foremanszbfmchjje = itemGfsj.DicData["xml_hj"];
                            b_foreman = true;
                            continue;
                        }
                        else if(itemGfsj.DicData["xml_dataType"] == "2#安全员")
                        {
                            securityszbfmchj = itemGfsj.DicData["xml_szbfmc"];
                            securityszbfmchjje = itemGfsj.DicData["xml_hj"];
                            b_security = true;
                            continue;
                        }

                    }
                    //添加取费
                    {
                        // The new fee rows are appended after the scan has finished, so the scan
                        // never reads them. Numbering follows what is actually added: with a
                        // manager row but no safety officer row, the unit price row gets Xh_1 and
                        // the manager row Xh_2.
                        QingBiaoData o = new QingBiaoData();
                        o.DicData.Add("xml_dataType",  item.Xh + "_"+(i++));
                        o.DicData.Add("xml_szbfmc", "单价");
                        o.DicData.Add("xml_hj", hj.ToString());
                        o.DicData.Add("xml_gfsjsxh", "2#不调");
                        k.ListGfsj.Add(o);

                        if (b_foreman)
                        {
                            o = new QingBiaoData();
                            o.DicData.Add("xml_dataType", item.Xh + "_" + (i++));
                            o.DicData.Add("xml_szbfmc", foremanszbfmchj);
                            o.DicData.Add("xml_hj", foremanszbfmchjje.ToString());
                            o.DicData.Add("xml_gfsjsxh", "2#不调");
                            k.ListGfsj.Add(o);
                        }

                        if (b_security)
                        {
                            o = new QingBiaoData();
                            o.DicData.Add("xml_dataType", item.Xh + "_" + (i++));
                            o.DicData.Add("xml_szbfmc", securityszbfmchj);
                            o.DicData.Add("xml_hj", securityszbfmchjje.ToString());
                            o.DicData.Add("xml_gfsjsxh", "2#不调");
                            k.ListGfsj.Add(o);
                        }
                    }
                }
                else if (item.DicData["xml_dataType"] == "纳税地区")
                {
                    // Other-item rows are linked the same way, numbered from 1 under this summary
                    // row.
                    foreach (var itemQtxm in dataFun.GetDataList_Lambda(k, EnumDataType.Qtxm, null, null))
                    {
                        itemQtxm.DicData["xml_qtxmparentjl"] = item.Xh + "_" + (i++);
                    }
                }
            }

        }
    }
}
