/*
 * Adds two post-import steps for this format, each run after its base step. At project level it
 * totals the unit projects with Lb 2 into a new 总价项目 summary row. At unit-project level it gathers
 * the labour, material and machine records of each bill item's quota children onto the bill item
 * itself. Each gathered record gets an issued quantity, and duplicate resources are merged by
 * summing that quantity.
 */
using System;
using System.Collections.Generic;
using DataBaseInterFace.Model;
using System.Collections;
using System.Linq;

namespace Alvorio.ImportMem
{
    public class Import_jx40 : Import
    {
        protected override void InitDelayData(XmData xm)
        {
            base.InitDelayData(xm);
            SetGcZgs(xm);
        }

        protected override void InitDelayData(Dwgc gc)
        {
            base.InitDelayData(gc);
            SetRclcDe(gc);
        }

        /// <summary>
        /// 人材料机发包费要生成子节点.
        /// 每个定额下的人材机生成一个发包费子节
        /// </summary>
        /// <param name="k"></param>
        private void SetRclcDe(Dwgc k)
        {
            IEnumerable<QingBiaoData> datas=k.ListFbfx.Where(s => s.DataType == EnumDataType.QingDan);
            foreach (var item in datas.ToList<QingBiaoData>())
            {
                var deList = item.Children.Where(s => s.DataType == EnumDataType.De);
                // map holds the keys already gathered for this bill item and is rebuilt for each
                // item, so merging never crosses bill items.
                Hashtable map = new Hashtable();
                foreach (var itemDe in deList)
                {

                    foreach (var itemRencai in itemDe.ListRcj.Where( s => s.Parent.DataType == EnumDataType.De))
                    {
                        // Records with equal code, name, spec, unit, type and type name count as
                        // the same resource.
                        string name = itemRencai.Bh + "-" + itemRencai.Mc +
                            "-" + itemRencai.Gg + "-" + itemRencai.Dw + "-" +
                            itemRencai.DicData["xml_05_rcjtype"] + "-" +
                            itemRencai.DicData["xml_05_rcjname"];

                        //发包数量比例
                        decimal bl = item.Sl == 0 ? 0 : itemDe.Sl * itemRencai.Sl / item.Sl;

                        // bl is the quota quantity times the record quantity over the bill
                        // quantity, e.g. 5 × 2 / 10 = 1. A zero bill quantity gives 0 instead of
                        // dividing by zero.
                        itemRencai.DicData.Add("xml_03_fbyl", bl.ToString());
                        if (!map.ContainsKey(name))
                        {
                            map.Add(name, "");//写入发包 表

                            // The first record with a given key is appended to the bill item's
                            // ListRcj and carries the running issued quantity.
                            item.ListRcj.Add(itemRencai);
                        }
                        else
                        {//更改人材机
                            // A repeat finds the first gathered record with the same code, unit,
                            // spec, unit price and type name and adds bl to its xml_03_fbyl. So a
                            // second quota contributing 2 raises 1 to 3.
                            decimal fbsl = System.Convert.ToDecimal(item.ListRcj.Where(s=>
                                s.Bh == itemRencai.Bh && s.Dw == itemRencai.Dw &&
                                s.Gg == itemRencai.Gg && s.Dw == itemRencai.Dw
                                && s.Dj == itemRencai.Dj &&
                                s.DicData["xml_05_rcjname"] == itemRencai.DicData["xml_05_rcjname"]).FirstOrDefault().DicData["xml_03_fbyl"]);
                            fbsl += bl;

                            item.ListRcj.Where(s =>s.Bh == itemRencai.Bh && s.Dw == itemRencai.Dw &&
                                s.Gg == itemRencai.Gg && s.Dw == itemRencai.Dw
                                && s.Dj == itemRencai.Dj &&
                                s.DicData["xml_05_rcjname"] == itemRencai.DicData["xml_05_rcjname"]).FirstOrDefault().DicData["xml_03_fbyl"] = fbsl.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 单位工程汇总表，处理
        /// </summary>
        /// <param name="k"></param>
        private void SetGcZgs(XmData k)
        {
            // Sums xml_jSuanSun of the unit projects with Lb 2 through Str2Decimal, e.g. 100 and
            // 250.5 give 350.5.
            decimal total=0;
            //计算合计
            foreach (Dwgc item in k.gGcList.FindAll(o => o.Lb == 2))
            {
                total += dataFun.Str2Decimal(item.DicData["xml_jSuanSun"]);
            }
            //添加合价
            List<QingBiaoData> listDwhz = k.xmdw.ListDwhz;

            // The total row is only appended when the project's summary table exists; otherwise
            // the computed total is dropped.
            if (listDwhz != null)
            {
                QingBiaoData df = new QingBiaoData();
                df.DicData.Add("xml_dataType", "总价项目");
                df.DicData.Add("xml_hj", total.ToString());
                listDwhz.Add(df);
            }
        }
    }
}
