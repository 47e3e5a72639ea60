/*
 * Fills in derived data after an import: labels and links the project's unit entries, links bill
 * rows into parent/child trees, and rolls cost figures up to parent units. Both InitDelayData
 * overrides call the base version first. The project-level pass numbers gGcList entries into
 * "Fxxh" labels and copies one subtotal row into xm.xmdw.ListJjcx. The unit-level pass first links
 * rows by Level and "RcjXh" through SetChildRenParent, then builds dotted labels from those links.
 * DealZhysOtherSource then fills cost keys for Lb 3 units, sums them into the parent unit and the
 * first project entry, and flattens ListFbfx rows into ListQtxmEx.
 */
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DataBaseInterFace;
using System.Data.Common;
namespace Alvorio.ImportMem
{
    public class Import_garnetia2026 : Import
    {
        /// <summary>
        /// 处理项目的延迟数据
        /// </summary>
        /// <param name="xm"></param>
        protected override void InitDelayData(XmData xm)
        {
            base.InitDelayData(xm);
            // c1 counts Lb 2 entries across the whole list. c2 counts Lb 3 entries and restarts at
            // 1 after every Lb 2 entry, so the numbering begins again under each one.
            int c1 = 1;
            int c2 = 1;
            foreach (Dwgc gc in xm.gGcList)
            {
                if (gc.Lb == 2)
                {
                    // The post-increment passes the current count and then advances it. For Lb
                    // values 2,3,3,2,3 the counts are 1, (1), (2), 2, (1), with each number passed
                    // through Import_scsl31.NumberToChinese and Lb 3 labels wrapped in full-width
                    // brackets.
                    gc.DicData.Add("Fxxh", Import_scsl31.NumberToChinese((c1++).ToString()));
                    c2 = 1;
                }
                else if (gc.Lb == 3)
                {
                    gc.DicData.Add("Fxxh", "（" + Import_scsl31.NumberToChinese((c2++).ToString()) + "）");
                }
            }
            DataCommon.SetRelation(xm.gGcList, 0);
            QingBiaoData qb = null;
            // Only the first Lb 3 entry is searched. Inside it, the first ListJjcx row with
            // "RcjXh" "2" is taken, then its first child with Fylb "机械台班费小计". If any step finds
            // nothing, qb stays null and the list is left unchanged.
            Dwgc trackProject = xm.gGcList.FirstOrDefault(o => o.Lb == 3);
            if (trackProject != null && trackProject.ListJjcx != null)
            {
                // The null check on DicData comes before TryGetValue, so rows without a dictionary
                // are skipped instead of throwing.
                QingBiaoData qingBiaoData1 = trackProject.ListJjcx.FirstOrDefault(s => s.DicData != null && s.DicData.TryGetValue("RcjXh", out string rcjXh1) && rcjXh1 == "2"); //生产
                if (qingBiaoData1 != null && qingBiaoData1.Children != null)
                {
                    qb = qingBiaoData1.Children.FirstOrDefault(k => k.Fylb == "机械台班费小计");
                }
            }
            if (qb != null)
            {
                // The same row object is added, so it now belongs both to the unit's Children and
                // to the project list.
                xm.xmdw.ListJjcx.Add(qb);
            }
        }

        /// <summary>
        /// 处理单位工程的延迟数据
        /// </summary>
        /// <param name="gc"></param>
        protected override void InitDelayData(Dwgc gc)
        {
            base.InitDelayData(gc);
            SetChildRenParent(gc.ListFbfx);
            // Where/ToList builds a new list, but it holds the same row objects, so the Parent and
            // Children links set on it reach the rows inside ListCsxm.
            SetChildRenParent(gc.ListCsxm.Where(o => o.Cslb == 2).ToList());
            // Runs after the base processing and the row linking for this unit.
            DealZhysOtherSource(gc);
        }
        
        /// <summary>
        /// 给清单设置子节点和父节点
        /// </summary>
        /// <param name="list"></param>
        public void SetChildRenParent(List<QingBiaoData> list)
        {
            // A null or empty list leaves nothing to link or number.
            if (list == null || list.Count == 0)
            {
                return;
            }
            // The list is expected in tree order, with every row's descendants right after it and
            // a higher Level. The code assumes DicData and Children are non-null on every row.
            // Children are appended, never cleared, so running this twice on the same rows adds
            // them again.
            for (int i = 0; i < list.Count; i++)
            {
                QingBiaoData qingBiaoData = list[i];
                if (qingBiaoData.DicData.TryGetValue("RcjXh", out string rcjXh))
                {
                    // A "1" row adopts every "2" row below it, at any depth, up to the end of its
                    // subtree. For levels 1("1"),2("2"),3("3"),2("2"),1, row 0 adopts rows 1 and 3
                    // and stops at the second level-1 row.
                    if (rcjXh == "1") //人材机序号：人工费1
                    {
                        int upLevel = qingBiaoData.Level;
                        for (int j = i + 1; j < list.Count; j++)
                        {
                            QingBiaoData subItem = list[j];
                            // A row at the same or a higher level marks the end of the current
                            // row's subtree.
                            if (subItem.Level <= upLevel)
                            {
                                break;
                            }
                            if (subItem.DicData.TryGetValue("RcjXh", out string rcjXh1) && subItem.Level > upLevel && (rcjXh1 == "2"))
                            {
                                qingBiaoData.Children.Add(subItem);
                                subItem.Parent = qingBiaoData;
                            }
                        }
                    }
                    // A "2" or "3" row adopts only the rows exactly one level deeper, whatever
                    // their "RcjXh". In the example above, row 1 adopts row 2 and stops at row 3.
                    if (rcjXh == "3" || rcjXh == "2")//序号为3（机械台班费）2（生产工具）
                    {
                        int upLevel = qingBiaoData.Level;
                        for (int j = i + 1; j < list.Count; j++)
                        {
                            QingBiaoData subItem = list[j];
                            if (subItem.Level <= upLevel)
                            {
                                break;
                            }
                            // Deeper rows are skipped here, because their own direct parent adopts
                            // them later in the outer loop.
                            if (subItem.Level == (upLevel + 1))
                            {
                                qingBiaoData.Children.Add(subItem);
                                subItem.Parent = qingBiaoData;
                            }
                        }
                    }
                }
            }

            //人材机行的编号填成这样的3.1.2
            for (int i = 0; i < list.Count; i++)
            {
                // This second pass needs the Parent links from the first pass. For a "3" row whose
                // parent is a "2" or "1" row with Bh "2", and whose grandparent is a "1" row with
                // Bh "3", the label becomes "2.3".
                QingBiaoData qingBiaoData = list[i];
                if (qingBiaoData.DicData.TryGetValue("RcjXh", out string rcjXh1) && rcjXh1 == "3")
                {
                    string jmxh = "";
                    var parent = qingBiaoData.Parent;
                    if (parent != null && parent.DicData.TryGetValue("RcjXh", out string parentrcjXh) && (parentrcjXh == "2" || parentrcjXh == "1"))
                    {
                        jmxh += parent.Bh;
                        parent = parent.Parent;
                        if (parent != null && parent.DicData.TryGetValue("RcjXh", out string parentrcjXh1) && parentrcjXh1 == "1")
                        {
                            jmxh = jmxh + "." + parent.Bh;
                        }
                    }
                    // The indexer overwrites any earlier "Fxxh". A "3" row without a qualifying
                    // parent gets an empty label.
                    qingBiaoData.DicData["Fxxh"] = jmxh;
                }
            }
        }

        /// <summary>
        /// 处理台账的其他人材机来源
        /// </summary>
        /// <param name="gc"></param>
        protected void DealZhysOtherSource(Dwgc gc)
        {
            // Each name in this list is read or derived for the unit and then added into the
            // parent unit's DicData under the same key.
            List<string> rcjhzs = new List<string>() { "人工费", "材料费", "主材费", "机械费", "生产工具用具使用费", "单位直接费", "直接费",
            "建设单位管理费", "专项评价及验收费", "其他费用", "工程质量检测费"};

            // Only Lb 3 units are processed. Any other unit is left unchanged.
            if (gc.Lb == 3)
            {
                var parentDwgc = gc.Parent;
                // This needs a non-null Parent and at least one entry in xmParent.gGcList. The
                // first entry receives the "人工费" and "材料费" totals.
                var xmDwgc = gc.xmParent.gGcList[0];
                foreach (string rcjhz in rcjhzs)
                {
                    // Each name starts from "0", so a name whose source row is missing contributes
                    // zero.
                    string value = "0";
                    switch (rcjhz)
                    {
                        case "人工费":
                            // These three names reuse values already stored on the unit and do not
                            // write them back.
                            gc.DicData.TryGetValue("人工费", out value);
                            break;
                        case "材料费":
                            gc.DicData.TryGetValue("材料费", out value);
                            break;
                        case "主材费":
                            gc.DicData.TryGetValue("主材费", out value);
                            break;
                        case "设备费":
                            gc.DicData.TryGetValue("设备费", out value);
                            break;
                        case "机械费":
                            // Takes the first ListQtxm row with Xmlb "2" and reads its "Hj" entry
                            // from DicData. The result, or "0", is then stored on the unit under
                            // the same name.
                            var ipackage = gc.ListQtxm.FirstOrDefault(o => o.Xmlb == "2"); //2 施工其他费(机械使用费)
                            if (ipackage != null)
                            {
                                value = ipackage.DicData["Hj"].ToString();
                            }
                            gc.DicData["机械费"] = value;
                            break;
                        case "生产工具用具使用费":
                            var productiontools = gc.ListQtxm.FirstOrDefault(o => o.Xmlb == "3"); //3 施工其他费(生产工具用具使用费)
                            if (productiontools != null)
                            {
                                value = productiontools.DicData["Hj"].ToString();
                            }
                            gc.DicData["生产工具用具使用费"] = value;
                            break;
                        case "单位直接费":
                            var productiontools11 = gc.ListQtxm.FirstOrDefault(o => o.Xmlb == "1"); //1 施工管理费
                            if (productiontools11 != null)
                            {
                                value = productiontools11.DicData["Hj"].ToString();
                            }
                            gc.DicData["单位直接费"] = value;
                            break;
                        case "直接费":
                            var productiontools22 = gc.ListQtxm.FirstOrDefault(o => o.Xmlb == "4");
                            if (productiontools22 != null)
                            {
                                value = productiontools22.DicData["Hj"].ToString();
                            }
                            gc.DicData["直接费"] = value;
                            break;
                        case "建筑工程合计":
                            var qtxmhz1 = gc.ListQtxm.FirstOrDefault(o => o.Xmlb == "3"); //3建筑合计
                            if (qtxmhz1 != null)
                            {
                                value = qtxmhz1.Hj.ToString();
                            }
                            gc.DicData["建筑工程合计"] = value;
                            break;
                        case "建设工程预备费":
                            var qtxmhz2 = gc.ListQtxm.FirstOrDefault(o => o.Xmlb == "4"); //4建设工程预备费
                            if (qtxmhz2 != null)
                            {
                                value = qtxmhz2.Hj.ToString();
                            }
                            gc.DicData["建设工程预备费"] = value;
                            break;
                        case "建设单位管理费":
                            // Rows in ListDwhz are matched by Fylb, and their Hj property is used
                            // instead of a DicData entry.
                            var dwfeitaizhang1 = gc.ListDwhz.FirstOrDefault(o => o.Fylb == "建设单位管理费");
                            if (dwfeitaizhang1 != null)
                            {
                                value = dwfeitaizhang1.Hj.ToString();
                            }
                            gc.DicData["建设单位管理费"] = value;
                            break;
                        case "专项评价及验收费":
                            var dwfeitaizhang2 = gc.ListDwhz.FirstOrDefault(o => o.Fylb == "专项评价及验收费");
                            if (dwfeitaizhang2 != null)
                            {
                                value = dwfeitaizhang2.Hj.ToString();
                            }
                            gc.DicData["专项评价及验收费"] = value;
                            break;
                        case "工程质量检测费":
                            var dwfeitaizhang3 = gc.ListDwhz.FirstOrDefault(o => o.Fylb == "工程质量检测费");
                            if (dwfeitaizhang3 != null)
                            {
                                value = dwfeitaizhang3.Hj.ToString();
                            }
                            gc.DicData["工程质量检测费"] = value;
                            break;
                        case "基本预备费":
                            var dwfeitaizhang4 = gc.ListDwhz.FirstOrDefault(o => o.Fylb == "基本预备费");
                            if (dwfeitaizhang4 == null)
                            {
                                break;
                            }
                            value = dwfeitaizhang4.Hj.ToString();
                            break;
                        case "其他费用":
                            // The sum covers only rows already in ListQtxmEx. Rows this call
                            // appends at the end are not counted, and with no matching rows the
                            // sum is 0.
                            var qtfy = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.FaBaoRenCl);
                            if (qtfy != null)
                            {
                                value = qtfy.Sum(o => o.Hj).ToString();
                            }
                            gc.DicData["其他费用"] = value;
                            break;
                        default:
                            break;
                    }

                    // The running total is kept as text. For example, a parent value "100" plus
                    // "25.5" is stored as "125.5". A value that fails to parse counts as 0, so an
                    // unparsable parent entry is replaced by this unit's value.
                    if (parentDwgc.DicData.ContainsKey(rcjhz))
                    {
                        decimal cur;
                        decimal.TryParse(parentDwgc.DicData[rcjhz], out cur);
                        decimal add;
                        decimal.TryParse(value, out add);
                        parentDwgc.DicData[rcjhz] = (cur + add).ToString();
                    }
                    else
                    {
                        parentDwgc.DicData.Add(rcjhz, value);
                    }

                    // Only these two names are also summed into the first project entry, using the
                    // same parse-and-add rule.
                    if (rcjhz == "材料费" || rcjhz == "人工费")
                    {
                        if (xmDwgc.DicData.ContainsKey(rcjhz))
                        {
                            decimal cur;
                            decimal.TryParse(xmDwgc.DicData[rcjhz], out cur);
                            decimal add;
                            decimal.TryParse(value, out add);
                            xmDwgc.DicData[rcjhz] = (cur + add).ToString();
                        }
                        else
                        {
                            xmDwgc.DicData.Add(rcjhz, value);
                        }
                    }
                }

                //获得其他费用，表格数据，将行格式转变为列格式
                List<QingBiaoData> QTList = new List<QingBiaoData>();
                // Turns rows into columns: each entry in ListFbfx becomes one or more flat copies
                // that are collected first and appended at the end.
                foreach (QingBiaoData qingBiaoData in gc.ListFbfx)
                {
                    // A row that is not QingDan is copied once, with its DicData values as strings
                    // and its DicDecData values as they are.
                    if (qingBiaoData.DataType != EnumDataType.QingDan)
                    {
                        QingBiaoData qingBiaoDataQTFY = new QingBiaoData();
                        qingBiaoDataQTFY.DataType = qingBiaoData.DataType;
                        foreach (string k in qingBiaoData.DicData.Keys)
                        {
                            qingBiaoDataQTFY.DicData[k] = qingBiaoData.DicData[k].ToString();
                        }
                        foreach (string k in qingBiaoData.DicDecData.Keys)
                        {
                            qingBiaoDataQTFY.DicDecData[k] = qingBiaoData.DicDecData[k];
                        }
                        QTList.Add(qingBiaoDataQTFY);
                    }
                    else
                    {
                        // A QingDan row yields one copy for each ListRcj entry that matches a
                        // summary row of category "人材机类别". A row with three entries, two of them
                        // matching, gives two copies, and a row with none gives nothing.
                        foreach (var rcj in qingBiaoData.ListRcj)
                        {
                            string bh = rcj.Bh;
                            if (!string.IsNullOrEmpty(bh))
                            {
                                // Find returns the first summary row with the same Bh. Because bh
                                // is non-empty, calling Equals on it copes with summary rows whose
                                // Bh is null.
                                QingBiaoData dm = gc.ListRcjhzMx.Find(o => bh.Equals(o.Bh));
                                if (dm != null && dm.RcjLbMx == "人材机类别")
                                {
                                    QingBiaoData qingBiaoDataQTFY = new QingBiaoData();
                                    qingBiaoDataQTFY.DataType = qingBiaoData.DataType;
                                    foreach (string k in qingBiaoData.DicData.Keys)
                                    {
                                        qingBiaoDataQTFY.DicData[k] = qingBiaoData.DicData[k].ToString();
                                    }
                                    foreach (string k in qingBiaoData.DicDecData.Keys)
                                    {
                                        qingBiaoDataQTFY.DicDecData[k] = qingBiaoData.DicDecData[k];
                                    }
                                    // These four keys override the copied values: name, unit and
                                    // price come from the summary row, and the quantity comes from
                                    // this row's own entry.
                                    qingBiaoDataQTFY.DicData["MC"] = dm.Mc;
                                    qingBiaoDataQTFY.DicData["DW"] = dm.Dw;
                                    qingBiaoDataQTFY.DicData["SL"] = rcj.Sl.ToString();
                                    qingBiaoDataQTFY.DicData["DJ"] = dm.Dj.ToString();
                                    QTList.Add(qingBiaoDataQTFY);
                                }
                            }
                        }
                    }
                }
                // The copies are appended only after the scan, so the "其他费用" sum above does not
                // include them.
                gc.ListQtxmEx.AddRange(QTList);
            }
        }
    }
}
