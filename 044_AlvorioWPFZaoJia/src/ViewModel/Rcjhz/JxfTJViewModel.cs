/*
 * Builds ListJxf, a list of cost rows for entries that have a positive input price, from the
 * detail list of the project passed in. LoadData fetches that list through CommonFunctions and
 * groups it by all 21 copied fields, so only rows that match in every field collapse into one. For
 * each distinct group it may add one equipment row and one material row. The quantity comes from
 * two flags per kind, and the amount is that quantity times the unit price. Each call replaces the
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Core;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public class JxfTJViewModel : ModelBase
    {
        /// <summary>
        /// 进项费用
        /// </summary>
        public List<CostLineItem> ListJxf { get; set; }

        public JxfTJViewModel()
        {

        }

        public void LoadData(ZaoJia_Property Dwgc, CostLineItem Hzcl)
        {
            List<ActionRecord> declist;
            // The list is rebuilt on each call, so calling LoadData again does not append to
            // earlier results.
            this.ListJxf = new List<CostLineItem>();

            CommonFunctions commonFunctions = new CommonFunctions();
            declist = commonFunctions.QueryDetailDeclistByProojid(Dwgc);



            // The select copies only the key, so group sizes are dropped: three identical rows
            // yield one entry, while rows that differ in any field, even just Bz, stay separate.
            var query = from p in declist
                        group p by
                                    new
                                    {
                                        p.Cjz,
                                        p.Spfbcjz,
                                        p.Bz,
                                        p.JxjCldj,
                                        p.JxjSbdj,
                                        p.yijiagecailiao,
                                        p.erjiaogecailiao,
                                        p.sanjiaogecailiao,
                                        p.erjiaogeshebei,
                                        p.IsCailiao,
                                        p.IsCailiaoF,

                                        p.IsShebei,
                                        p.IsShebeiF,
                                        p.gc_ShebeiNum,
                                        p.gc_ShebeiFNum,
                                        p.gc_CailiaoNum,
                                        p.gc_CailiaoFNum,
                                        p.bzsbxj,
                                        p.bzsbf,
                                        p.bzclxj,
                                        p.bzclf
                                    } into g
                        select new
                                {
                                    Cjz = g.Key.Cjz,
                                    Spfbcjz = g.Key.Spfbcjz,
                                    Bz = g.Key.Bz,
                                    JxjCldj = g.Key.JxjCldj,
                                    JxjSbdj = g.Key.JxjSbdj,
                                    yijiagecailiao = g.Key.yijiagecailiao,
                                    erjiaogecailiao = g.Key.erjiaogecailiao,
                                    sanjiaogecailiao = g.Key.sanjiaogecailiao,
                                    erjiaogeshebei = g.Key.erjiaogeshebei,
                                    IsCailiao = g.Key.IsCailiao,
                                    IsCailiaoF = g.Key.IsCailiaoF,
                                    IsShebei = g.Key.IsShebei,
                                    IsShebeiF = g.Key.IsShebeiF,
                                    gc_ShebeiNum = g.Key.gc_ShebeiNum,
                                    gc_ShebeiFNum = g.Key.gc_ShebeiFNum,
                                    gc_CailiaoNum = g.Key.gc_CailiaoNum,
                                    gc_CailiaoFNum = g.Key.gc_CailiaoFNum,
                                    bzsbxj = g.Key.bzsbxj,
                                    bzsbf = g.Key.bzsbf,
                                    bzclxj = g.Key.bzclxj,
                                    bzclf = g.Key.bzclf
                                };


            foreach (var item in query)
            {
                // The equipment row is built only when erjiaogeshebei equals
                // EnumRcjEqual.GEGONGJI.
                if (item.erjiaogeshebei.Equals(EnumRcjEqual.GEGONGJI))
                {
                    // The continue ends the whole iteration, so a group whose trimmed Bz is "设备"
                    // also skips the material check below.
                    if (item.Bz.Trim().Equals("设备"))
                    {
                        continue;
                    }
                    // A zero or negative JxjSbdj adds no equipment row.
                    if (item.JxjSbdj > 0)
                    {
                        CostLineItem newrcjhz = new CostLineItem();
                        newrcjhz.RCJ = item.Cjz;
                        newrcjhz.RCJlxName = item.Bz;
                        // The flag pair chooses the quantity. For example, with gc_ShebeiNum 3,
                        // gc_ShebeiFNum 2 and JxjSbdj 10, IsShebei alone gives 3 and 30, both
                        // flags give 2 and 20, and IsShebeiF alone gives 5 and 50.
                        if (item.IsShebei && !item.IsShebeiF) //只算工程信息和设备标准里面的
                        {
                            newrcjhz.RCJxiaoji = item.gc_ShebeiNum;
                            newrcjhz.RCJheji = item.JxjSbdj * item.gc_ShebeiNum;
                        }
                        else if (item.IsShebei && item.IsShebeiF) //只算工程信息中填报
                        {
                            newrcjhz.RCJxiaoji = item.gc_ShebeiFNum;
                            newrcjhz.RCJheji = item.JxjSbdj * item.gc_ShebeiFNum;
                        }
                        else if (!item.IsShebei && item.IsShebeiF) //设备工程信息和标准都算进来
                        {
                            newrcjhz.RCJxiaoji = item.gc_ShebeiFNum + item.gc_ShebeiNum;
                            newrcjhz.RCJheji = item.JxjSbdj * (item.gc_ShebeiFNum + item.gc_ShebeiNum);
                        }
                        // The row is added even when neither flag is set, leaving RCJxiaoji and
                        // RCJheji unassigned by this method.
                        ListJxf.Add(newrcjhz);
                    }
                }

                // The material branch is reached only if the equipment branch did not continue, so
                // one group can produce both an equipment row and a material row.
                if (item.erjiaogecailiao.Equals(EnumRcjEqual.GEGONGJI))
                {
                    // Because this is the last step of the loop body, this continue only skips the
                    // material row for a group whose trimmed Bz is "材料".
                    if (item.Bz.Trim().Equals("材料"))
                    {
                        continue;
                    }
                    if (item.JxjCldj > 0)
                    {
                        CostLineItem newrcjhz = new CostLineItem();
                        newrcjhz.RCJ = item.Cjz;
                        newrcjhz.RCJlxName = item.Bz;
                        // These cases mirror the equipment flags using IsCailiao, IsCailiaoF and
                        // the material quantities, priced with JxjCldj.
                        if (item.IsCailiao && !item.IsCailiaoF)
                        {
                            newrcjhz.RCJxiaoji = item.gc_CailiaoNum;
                            newrcjhz.RCJheji = item.JxjCldj * item.gc_CailiaoNum;
                        }
                        else if (item.IsCailiao && item.IsCailiaoF)
                        {
                            newrcjhz.RCJxiaoji = item.gc_CailiaoFNum;
                            newrcjhz.RCJheji = item.JxjCldj * item.gc_CailiaoFNum;
                        }
                        else if (!item.IsCailiao && item.IsCailiaoF)
                        {
                            newrcjhz.RCJxiaoji = item.gc_CailiaoFNum + item.gc_CailiaoNum;
                            newrcjhz.RCJheji = item.JxjCldj * (item.gc_CailiaoFNum + item.gc_CailiaoNum);
                        }
                        // As with equipment, the row is added even if neither material flag is
                        // set.
                        ListJxf.Add(newrcjhz);
                    }
                }

            }

        }
    }
}
