/*
 * Post-processes an imported project (Dwgc) after the base Import work by running four passes over
 * the project's lists in a fixed order. InitDelayData calls base.InitDelayData first and then each
 * pass. One pass flags rows in ListRcjhzMx that match Zbgycl entries in ListQtxmEx. Another copies
 * child values onto "Value7476" rows and flags those that match a Zbgyjx entry. A third stores a
 * locked price on each Zbgycl entry, and the last fills 贵材市场价 on rows under QingDan items from the
 * first ListRcjhzMx row with the same RcjId.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DataBaseInterFace.Model;

namespace Alvorio.ImportMem
{
    //内蒙古朔州定额2020版本_经验证和内蒙古预算软件（3.0）发布版本_导入
    public class Import_NeiMengGuSL20 : Import
    {
        protected override void InitDelayData(Dwgc gc)
        {
            base.InitDelayData(gc);
            handleScjByRcjhz(gc);
            handleJxmcByqdzkmx(gc);
            handlePLQingDanData(gc);
            setDataFromDeRcjAndRcjhz(gc);
        }

        /// <summary>
        /// For each Zbgycl entry, scans ListRcjhzMx and flags the first row that matches on Bh, Mc,
        /// Dw, 贵材市场价, Key9798 and 市场价. Because of the break, one entry flags at most one row, but
        /// several entries can flag the same row.
        /// </summary>
        private void handleScjByRcjhz(Dwgc gc)
        {
            var listRcjhz = gc.ListRcjhzMx;
            foreach (var zgcl in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zbgycl))
            {
                foreach (var rcj in listRcjhz)
                {
                    bool samePrice = false;
                    decimal zgclPrice, rcjPrice;
                    // Both prices must parse, or samePrice stays false and the row cannot match.
                    // The comparison is numeric, so "12.0" and "12" count as equal.
                    if (decimal.TryParse(zgcl.DicData["市场价"], out zgclPrice) && decimal.TryParse(rcj.DicData["市场价"], out rcjPrice))
                    {
                        samePrice = zgclPrice == rcjPrice;
                    }
                    if (zgcl.Bh == rcj.Bh && zgcl.Mc == rcj.Mc && zgcl.Dw == rcj.Dw
                        && zgcl.DicData["贵材市场价"] == rcj.DicData["贵材市场价"]
                        && zgcl.DicData["Key9798"] == rcj.DicData["Key9798"]
                        && samePrice)
                    {
                        rcj.DicData["Key20394"] = "Value604";
                        break;
                    }
                }
            }
        }

        private void handleJxmcByqdzkmx(Dwgc gc)
        {
            // Only rows with Rcjlb "Value7476" and at least one child are handled.
            foreach (var rcj in gc.ListRcjhzMx.Where(o => o.Rcjlb == "Value7476" && o.Children != null && o.Children.Count > 0))
            {
                bool matched = false;
                foreach (var zgjx in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zbgyjx))
                {
                    foreach (var child in rcj.Children)
                    {
                        copyDicValue("Key17688", rcj, child);
                        copyDicValue("Key17698", rcj, child);
                        copyDicValue("Key17708", rcj, child);
                        copyDicValue("Key20402", rcj, child);
                        copyDicValue("Key14126", rcj, child);
                        copyDicValue("Key17718", rcj, child);
                        copyDicValue("Key17728", rcj, child);
                        copyDicValue("Key17738", rcj, child);
                        copyDicValue("Key17746", rcj, child);
                        copyDicValue("Key17754", rcj, child);
                        copyDicValue("Key20412", rcj, child);
                        copyDicValue("Key17762", rcj, child);
                        copyDicValue("Key20420", rcj, child);
                        copyDicValue("Key20430", rcj, child);
                        copyDicValue("Key2288", rcj, child);
                        rcj.DicData["Key20430"] = child.DicData.ContainsKey("Key9028") ? child.DicData["Key9028"] : "";
                        rcj.DicData["Key20442"] = child.DicData.ContainsKey("Key2288") ? child.DicData["Key2288"] : "";
                        // This test uses zgjx and rcj but not child, so a match is found at the
                        // first child. Copying then stops and matched ends the Zbgyjx loop.
                        // Without a match, copying repeats for every Zbgyjx entry and the last
                        // child's values remain. With no Zbgyjx entries, nothing is copied.
                        if (zgjx.Bh == rcj.Bh && zgjx.Mc == rcj.Mc && zgjx.Dw == rcj.Dw
                            && zgjx.DicData["贵材市场价"] == rcj.DicData["贵材市场价"]
                            && zgjx.DicData["Key9798"] == rcj.DicData["Key9798"])
                        {
                            rcj.DicData["Key20454"] = "Value604";
                            matched = true;
                            break;
                        }
                    }
                    if (matched)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// A key missing from source leaves the target's value as it was.
        /// </summary>
        private static void copyDicValue(string key, QingBiaoData target, QingBiaoData source)
        {
            if (source.DicData.ContainsKey(key))
            {
                target.DicData[key] = source.DicData[key];
            }
        }

        //价差 从定额人材机和人材机汇总导出里面取值
        protected void setDataFromDeRcjAndRcjhz(Dwgc gc)
        {
            // Maps each RcjId to its first row in ListRcjhzMx; later rows with the same id are
            // skipped.
            var dic = new Dictionary<string, QingBiaoData>();
            //结构 材料汇总  套用人材机的价差
            foreach (var data in gc.ListRcjhzMx)
            {
                if (!dic.ContainsKey(data.RcjId))
                {
                    dic.Add(data.RcjId, data);
                }               
            }
            //贵材市场价在综合单价汇总表
            foreach (var data in gc.ListFbfx.Union(gc.ListCsxm).Where(o => o.DataType == EnumDataType.QingDan))
            {
                // Only ZhdjZcMx detail rows whose Lb is not "Value29594" are updated.
                foreach (var data2 in data.OtherChildren.Where(o => o.DataType == EnumDataType.ZhdjZcMx && o.Lb != "Value29594"))
                {
                    if (data2.Children != null)
                    {
                        // Each child with a mapped row that has 贵材市场价 overwrites data2's value, so
                        // the last such child wins.
                        foreach (var data1 in data2.Children)
                        {
                            var rcjId = data1.RcjId;
                            QingBiaoData valueData = null;
                            if (dic.TryGetValue(rcjId, out valueData))
                            {
                                if (valueData.DicData.ContainsKey("贵材市场价"))
                                {
                                    data2.DicData["贵材市场价"] = valueData.DicData["贵材市场价"];
                                }
                            }
                        }
                    }
                }
            }
        }

        //处理 其他项目的独立费
        private void handlePLQingDanData(Dwgc gc)
        {
            // The grandparent is read only when Lb is 3, because && short-circuits. In that case,
            // at the 投标 stage, the locked price comes from 暂估单价; otherwise it comes from 市场价.
            if (gc.Lb == 3 && gc.Parent.Parent.DicData["编制阶段"] == "投标")
            {
                foreach (var data2 in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zbgycl))
                {
                    data2.DicData.Add("独立费锁定暂估价", data2.DicData["暂估单价"]);
                }
            }
            else
            {
                foreach (var data2 in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zbgycl))
                {
                    data2.DicData.Add("独立费锁定暂估价", data2.DicData["市场价"]);
                }
            }
        }
    }            
}
