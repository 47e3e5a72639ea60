/*
 * Post-processes imported project data by rolling list-item costs up into their section rows,
 * linking resource entries to their summary rows, and building extra rows for the other-items
 * lists. At project level, InitDelayData runs the base step, then QtfyCljsptfeiZhSh for section
 * totals, coefficients and links, then QtfyCljsptfeiZR, which totals resource quantities into
 * ListQtxx. It then calls XmCljsptfeizb for categories 1 and 2 and appends the returned rows to
 * ListQtxmEx. The per-unit InitDelayData overload repeats the section roll-up and linking for a
 * unit whose Lb is 3. Every step changes the shared XmData and unit objects in place, mostly
 * through their string-keyed DicData entries.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.ImportMem
{
    /// <summary>
    /// 湖北2025导入
    /// </summary>
    public class Import_hubei2025 : Import
    {

        /// <summary>
        /// Runs the base step and then the two helpers in this order, and appends the rows built
        /// for categories 1 and 2 last, so ListQtxmEx receives all category 1 rows before any
        /// category 2 row.
        /// </summary>
        protected override void InitDelayData(XmData xm)
        {
            base.InitDelayData(xm);
            QtfyCljsptfeiZhSh(xm);
            QtfyCljsptfeiZR(xm);
            //后处理完成 采集采购费用 和采保费
            var qt = XmCljsptfeizb(xm, 1);
            var qtRccjbf = XmCljsptfeizb(xm, 2);
            xm.xmdw.ListQtxmEx.AddRange(qt);
            xm.xmdw.ListQtxmEx.AddRange(qtRccjbf);
           
           
        }

        /// <summary>
        /// 处理其他项目中的采集采购费用
        /// </summary>
        /// <param name="k"></param>
        /// <param name="cslb">1采集采购费用 2 采保费</param>
        /// <returns></returns>
        private List<QingBiaoData> XmCljsptfeizb(XmData k,int cslb)
        {
            // Takes every measure item of the requested category whatever its DataType; only its
            // TypeA children with Lb LB_PLACEHOLDER are used below.
            var all = k.xmdw.ListCsxm.Where(s => s.Cslb == cslb);
            //获取所有大类
            List<QingBiaoData> list = new List<QingBiaoData>();
            // Groups the selected children by 清单ID across all parent items, so children of
            // different parents that share an ID end up in one output row.
            Dictionary<string, List<QingBiaoData>> type=new Dictionary<string, List<QingBiaoData>>();
            foreach (var item in all)
            {
                // The counter restarts for each parent item, so the numbers are local to the
                // parent: a parent with Xh "3" and two matching children gives them "3.1" and
                // "3.2".
                var i = 1;
                foreach (var f in item.Children.Where(s=>s.DataType == EnumDataType.TypeA && s.Lb == "LB_PLACEHOLDER"))
                {
                    var dalb= f.DicData["清单ID"];
                    if (!type.ContainsKey(dalb))
                    {
                        type.Add(dalb,new List<QingBiaoData>());
                    }
                    type[dalb].Add(f);
                    //获取附属二级项目
                    if (f.DicData.ContainsKey("二级项目序号"))
                    {
                        // An existing entry is overwritten in place and a new one is added
                        // otherwise; either way i advances once per child.
                        f.DicData["二级项目序号"] = item.Xh + "." + (i++);
                    }
                    else
                        f.DicData.Add("二级项目序号",item.Xh + "." + (i++));
                    //序号合并名称
                    if (f.DicData.ContainsKey("序号合并名称"))
                    {
                        // The combined name joins the child's Mc and its 费用特征 with a comma, e.g.
                        // Mc "A" with 费用特征 "X" gives "A,X".
                        f.DicData["序号合并名称"]=f.Mc+","+f.DicData["费用特征"];
                    }
                    else
                        f.DicData.Add("序号合并名称", f.Mc + "," + f.DicData["费用特征"]);
                }
            }
            // One summary row is produced for each distinct 清单ID.
            foreach (var item in type.Keys)
            {
                decimal jdf = 0;
                decimal jdf1 = 0;
                decimal jdf2 = 0;
                // gz sums Hj over every child in the group whatever its 费用特征, so a child that
                // matches no fee branch still counts toward the workload.
                decimal gz = 0;
                foreach (var f in type[item])
                {
                    var tz=f.DicData["费用特征"];
                    gz += f.Hj;
                    if (tz == "按直接费计费")
                    {
                        jdf+=f.Dj;
                    }
                    else if (tz == "按直接费计费")
                    {
                        jdf1 += f.Dj;
                    }
                    else if (tz == "按直接费计费")
                    {
                        jdf2 += f.Dj;
                    }
                    
                }
                // The descriptive fields come from the first child of the group; no group is
                // empty, because a key is only created together with its first child.
                QingBiaoData temp = new QingBiaoData();
                temp.DicData.Add("序号", type[item][0].Xh);
                temp.DicData.Add("名称", type[item][0].Mc);
                temp.DicData.Add("类别", type[item][0].Lb);
                // This entry holds the first child's Sl value.
                temp.DicData.Add("单价", type[item][0].Sl+"");
                temp.DicData.Add("单位", type[item][0].DicData["单位"]);
                temp.DicData.Add("工作量", gz+"");
                temp.DicData.Add("计到费", jdf+ "");
                temp.DicData.Add("计土费",jdf1 + "");
                temp.DicData.Add("计事费",jdf2 + "");
                temp.DicData.Add("备注", type[item][0].Bz);
                // The rows are typed QtxmQtfy before InitDelayData appends them to ListQtxmEx.
                temp.DataType = EnumDataType.QtxmQtfy;
                list.Add(temp);
            }
            return list;
        }


        /// <summary>
        /// 人材机汇总 的分部文显
        /// </summary>
        /// <param name="k"></param>
        private void QtfyCljsptfeiZhSh(XmData k)
        {
            // These maps send a list item's 清单ID to the 调整系数 text of its 人工费 and 机械费 pricing rows;
            // they are filled while walking the units and applied to xmdw.ListFbfx afterwards.
            Dictionary<string, string> rgfbl = new Dictionary<string, string>();
            Dictionary<string, string> jxfbl = new Dictionary<string, string>();
            // Summary rows are grouped by RcjId so resource entries can be linked to them later;
            // each key is removed once it has been used.
            Dictionary<string,List<QingBiaoData>> rcj= new Dictionary<string, List<QingBiaoData>>();
            foreach (var item in k.xmdw.ListRcjhzMx)
            {
                //key：人材机id
                if (!rcj.ContainsKey(item.RcjId))
                {
                    rcj.Add(item.RcjId,new List<QingBiaoData>());
                }
                rcj[item.RcjId].Add(item);
            }
            // Only units with Lb 3 are rolled up here.
            foreach (var dw in k.gGcList.FindAll(s=>s.Lb==3))
            {
                foreach (var item in dw.ListFbfx.Where(s=>s.DataType==EnumDataType.FenBu))
                {
                    decimal fbRgf = 0;
                    decimal fbClf = 0;
                    decimal fbJxf = 0;
                    decimal fbGlf = 0;
                    decimal fbLr = 0;
                    decimal quota = 0;
                    foreach (var zll in item.Children.Where(s=>s.DataType==EnumDataType.QingDan))
                    {
                        // The pricing record is matched by QfID; an item without one still adds to
                        // the section totals but records no coefficients.
                        var jjcx = dw.ListJjcx.Where(p => p.QfID == zll.QfID).FirstOrDefault();
                        if (jjcx != null)
                        {
                            foreach (var typeData in jjcx.Children)
                            {
                                if (typeData.Fylb == "人工费")
                                {
                                    // Dictionary.Add throws on a repeated key, so a second 人工费 row
                                    // for the same 清单ID, or the same 清单ID in another section or
                                    // unit, raises an exception; each ID must occur once.
                                    rgfbl.Add(zll.DicData["清单ID"], typeData.DicData["调整系数"]);
                                }
                                else if (typeData.Fylb == "机械费")
                                {
                                    jxfbl.Add(zll.DicData["清单ID"], typeData.DicData["调整系数"]);
                                }
                            }
                        }
                        // Each product is rounded to 2 decimals away from zero before summing,
                        // e.g. two items with Rgf 0.125 and Sl 1 add 0.13 + 0.13 = 0.26, not 0.25.
                        fbRgf += Math.Round(zll.Rgf * zll.Sl, 2, MidpointRounding.AwayFromZero);
                        fbClf += Math.Round(zll.Clf * zll.Sl, 2, MidpointRounding.AwayFromZero);
                        fbJxf += Math.Round(zll.Jxf * zll.Sl, 2, MidpointRounding.AwayFromZero);
                        fbGlf += Math.Round(zll.Glf * zll.Sl, 2, MidpointRounding.AwayFromZero);
                        fbLr += Math.Round(zll.Lr* zll.Sl, 2, MidpointRounding.AwayFromZero);
                        quota += Math.Round(zll.Dj * zll.Sl, 2, MidpointRounding.AwayFromZero);

                    }
                    // Totals are stored as decimal strings and overwrite any earlier values on the
                    // section row.
                    item.DicData["人工费"] = fbRgf + "";
                    item.DicData["材料费"] = fbClf + "";
                    item.DicData["机械费"] = fbJxf + "";
                    item.DicData["管理费"] = fbGlf + "";
                    item.DicData["利润"] = fbLr + "";
                    item.DicData["基期价"] = quota + "";
                   
                }
                // This assignment runs inside the unit loop, so afterwards xmdw.ListFbfx refers to
                // the list of the last Lb 3 unit and the steps below work on that list only; with
                // no such unit it keeps its earlier value.
                k.xmdw.ListFbfx = dw.ListFbfx;
            }
            foreach (var item in k.xmdw.ListFbfx.Where(s=>s.DataType==EnumDataType.QingDan))
            {
                // Items without a matching pricing row get no coefficient entries.
                if (rgfbl.ContainsKey(item.DicData["清单ID"]))
                {
                    item.DicData.Add("人工费系数", rgfbl[item.DicData["清单ID"]]);
                }
                if (jxfbl.ContainsKey(item.DicData["清单ID"]))
                {
                    item.DicData.Add("机械费系数", jxfbl[item.DicData["清单ID"]]);
                }
            }
            foreach (var item in k.xmdw.ListFbfx.Where(s=>s.DataType==EnumDataType.QingDan))
            {
                foreach (var rcj1 in item.ListRcj)
                {
                    if (rcj.ContainsKey(rcj1.RcjId))
                    {
                        foreach (var item1 in rcj[rcj1.RcjId])
                        {
                            // Every summary row in the group is assigned in turn, so the link ends
                            // on the last one.
                            rcj1.ClRef = item1;
                        }
                        // Removing the key means only the first resource entry met with this RcjId
                        // is linked; later entries with the same id keep their ClRef.
                        rcj.Remove(rcj1.RcjId);
                    }
                }
            }
            // Rolls up category 1 measure sections: children are split by their own Cslb into the
            // plain totals (1) and the hs totals (2), and the section's 是否合并 flag decides which
            // set is written back.
            foreach (var item in k.xmdw.ListCsxm.Where(s=>s.DataType==EnumDataType.FenBu && s.Cslb==1))
            {
                // These totals are declared inside the section loop, so each qualifying measure
                // section starts from zero.
                decimal rgf = 0;
                decimal clf = 0;
                decimal jxf = 0;
                decimal glf = 0;
                decimal lr = 0;
                decimal all = 0;
                decimal jxse = 0;
                decimal jsse = 0;


                decimal hsrgf = 0;
                decimal hsclf = 0;
                decimal hsjxf = 0;
                decimal hsglf = 0;
                decimal hslr = 0;
                decimal hsall = 0;
                decimal hsjxse = 0;
                decimal hsjsse = 0;
                foreach (var f in item.Children)
                {
                    if (f.Cslb == 1)
                    {
                        // Rows marked 分部部分 are left out of the category 1 totals.
                        if (f.DicData["子目类别"] == "分部部分")
                        {
                            continue;
                        }
                        rgf += f.Rgf;
                        clf += f.Clf;
                        jxf += f.Jxf;
                        glf += f.Glf;
                        lr += f.Lr;
                        // An empty tax string counts as 0; any other text goes through
                        // Convert.ToDecimal, which parses with the current culture and throws on
                        // non-numeric text.
                        all += Convert.ToDecimal(f.DicData["增值税销项税额"] == ""?"0": f.DicData["增值税销项税额"]);
                        jxse += Convert.ToDecimal(f.DicData["进项可抵扣进项税"] == "" ? "0" : f.DicData["进项可抵扣进项税"]);
                        jsse += Convert.ToDecimal(f.DicData["据实列入可抵扣税额"] == "" ? "0" : f.DicData["据实列入可抵扣税额"]);
                    }
                    
                    if (f.Cslb == 2)
                    {
                        hsrgf+= f.Rgf;
                        hsclf += f.Clf;
                        hsjxf += f.Jxf;
                        hsglf += f.Glf;
                        hslr += f.Lr;
                        hsall += Convert.ToDecimal(f.DicData["增值税销项税额"] == "" ? "0" : f.DicData["增值税销项税额"]);
                        hsjxse += Convert.ToDecimal(f.DicData["进项可抵扣进项税"] == "" ? "0" : f.DicData["进项可抵扣进项税"]);
                        hsjsse += Convert.ToDecimal(f.DicData["据实列入可抵扣税额"] == "" ? "0" : f.DicData["据实列入可抵扣税额"]);
                        // A category 2 child with children adds both its own costs and its
                        // children's to the hs totals, and its own cost entries are then replaced
                        // by the sum of its children only; its tax entries are not changed.
                        if (f.Children.Count != 0)
                        {
                            decimal rg0 = 0;
                            decimal cl0 = 0;
                            decimal jx0 = 0;
                            decimal gl0 = 0;
                            decimal lv0 = 0;
                            foreach (var f1 in f.Children)
                            {
                                hsrgf += f1.Rgf;
                                hsclf += f1.Clf;
                                hsjxf += f1.Jxf;
                                hsglf += f1.Glf;
                                hslr += f1.Lr;
                                //单项的计算
                                rg0 += f1.Rgf;
                                cl0 += f1.Clf;
                                jx0 += f1.Jxf;
                                gl0 += f1.Glf;
                                lv0 += f1.Lr;
                            }

                            f.DicData["人工费"] = rg0 + "";
                            f.DicData["材料费"] = cl0 + "";
                            f.DicData["机械费"] = jx0 + "";
                            f.DicData["管理费"] = gl0 + "";
                            f.DicData["利润"] = lv0 + "";
                        }
                    }
                }
                //是否合并，不合并的父节点相加
                if (item.DicData["是否合并"] == "否")
                {
                    // With 否 the category 1 totals are written, and with 是 the category 2 totals;
                    // any other flag value leaves the section's entries unchanged.
                    item.DicData["人工费"] = rgf + "";
                    item.DicData["材料费"] = clf + "";
                    item.DicData["机械费"] = jxf + "";
                    item.DicData["管理费"] = glf + "";
                    item.DicData["利润"] = lr + "";
                    item.DicData["增值税销项税额"] = all + "";
                    item.DicData["进项可抵扣进项税"] = jxse + "";
                    item.DicData["据实列入可抵扣税额"] = jsse + "";
                }
                if (item.DicData["是否合并"] == "是")
                {
                    item.DicData["人工费"] = hsrgf + "";
                    item.DicData["材料费"] = hsclf + "";
                    item.DicData["机械费"] = hsjxf + "";
                    item.DicData["管理费"] = hsglf + "";
                    item.DicData["利润"] = hslr + "";
                    item.DicData["增值税销项税额"] = hsall + "";
                    item.DicData["进项可抵扣进项税"] = hsjxse + "";
                    item.DicData["据实列入可抵扣税额"] = hsjsse + "";
                }
            }
        }
        /// <summary>
        /// 重组价税分离的构件分部汇总(其他项目->采集采购费用和采保费)
        /// </summary>
        /// <param name="k"></param>
        private void QtfyCljsptfeiZR(XmData k)
        {
            // Holds the accumulated quantity per resource key, where the key joins Bh, Mc, Gg, Dw,
            // Dj and Bz with commas, e.g. "C01,Cement,P42.5,t,350,".
            Dictionary<string, decimal> rcjxl = new Dictionary<string, decimal>();
            //key:人材机编码+名称+规格+单位+单价+备注   value-->人材机汇总明细
            Dictionary<string, QingBiaoData> keyValuePairs = new Dictionary<string, QingBiaoData>();
            Dictionary<string, List<QingBiaoData>> rcj = new Dictionary<string, List<QingBiaoData>>();
            foreach (var item in k.xmdw.ListRcjhzMx)
            {
                if (!rcj.ContainsKey(item.RcjId))
                {
                    rcj.Add(item.RcjId, new List<QingBiaoData>());
                }
                rcj[item.RcjId].Add(item);
                var itemKey = item.Bh + "," + item.Mc + "," + item.Gg + "," + item.Dw + "," + item.Dj + "," +
                    item.Bz;
                // The first summary row seen for a key is kept as the template for its output row.
                if (!keyValuePairs.ContainsKey(itemKey))
                {
                    keyValuePairs.Add(itemKey, item);
                }
            }
            //key ：编码+名称+规格+单位+单价+备注
            string key = "";
            // key is shared across iterations and is only reassigned when an entry's RcjId has
            // summary rows.
            foreach (var dw in k.gGcList.FindAll(s=>s.Lb==3))
            {
                foreach (var zll in dw.ListFbfx.Where(s=>s.DataType==EnumDataType.QingDan))
                {
                    foreach (var zlf in zll.ListRcj)
                    {
                        //当以及填入的人材机ID在关联表中关联了清单
                        if (rcj.ContainsKey(zlf.RcjId))
                        {
                            // When several summary rows share the RcjId, the key of the last one
                            // is used.
                            foreach (var r in rcj[zlf.RcjId])
                            {
                                key = r.Bh + "," + r.Mc + "," + r.Gg + "," + r.Dw + "," + r.Dj + "," +
                                    r.Bz;
                            }
                            // The contribution is the resource's Sl times the list item's Sl,
                            // rounded to 6 decimals away from zero, e.g. 0.35 × 12 = 4.2; equal
                            // keys from different items and units add up.
                            decimal tzbl = zlf.Sl;
                            //如果关联的人材机名字编码单价规格备注类别都相等 直接把原有的添加进来
                            if (!rcjxl.ContainsKey(key))
                            {
                                bool q = true;
                                foreach (var kv in rcjxl.Keys)
                                {
                                    if (key == kv)
                                    {
                                        q = false;
                                        rcjxl[kv] += Math.Round(tzbl * zll.Sl, 6, MidpointRounding.AwayFromZero);
                                        break;
                                    }
                                }
                                if (q)
                                {
                                    rcjxl.Add(key, Math.Round(tzbl * zll.Sl, 6, MidpointRounding.AwayFromZero));                                           
                                }
                            }
                            //如果在字典中存在并且完全相同，把值相加
                            else
                            {
                                rcjxl[key] += Math.Round(tzbl * zll.Sl, 6, MidpointRounding.AwayFromZero);
                            }
                        }
                    }
                }
            }
            //工程量
            decimal gcl = 0;
            //单价
            decimal dj = 0;
            // Each accumulated key with a template becomes one row in ListQtxx.
            foreach (var k1 in rcjxl.Keys)
            {
                if (keyValuePairs.ContainsKey(k1))
                {
                    QingBiaoData temp = new QingBiaoData();

                    dj = keyValuePairs[k1].Dj;
                    gcl = rcjxl[k1];
                    temp.DicData.Add("编码", keyValuePairs[k1].Bh);
                    temp.DicData.Add("名称", keyValuePairs[k1].Mc);
                    temp.DicData.Add("规格", keyValuePairs[k1].Gg);
                    temp.DicData.Add("单位", keyValuePairs[k1].Dw);
                    temp.DicData.Add("类别", keyValuePairs[k1].Rcjlb);
                    // 单价 holds the accumulated quantity and 基期价 the summary row's Dj; 工作量 is their
                    // product rounded to 3 decimals, e.g. 2.5 × 4.1234 = 10.3085 gives 10.309.
                    temp.DicData.Add("单价", gcl+"");
                    temp.DicData.Add("基期价", dj+"");
                    temp.DicData.Add("工作量", Math.Round(gcl * dj, 3, MidpointRounding.AwayFromZero) + "");    
                    temp.DicData.Add("备注", keyValuePairs[k1].Bz);
                    k.xmdw.ListQtxx.Add(temp);
                }
            }
        }

        /// <summary>
        /// Per-unit post-processing: only units with Lb 3 get section totals, coefficient entries
        /// and resource links, and other units get the base step only.
        /// </summary>
        protected override void InitDelayData(Dwgc gc)
        {
            base.InitDelayData(gc);
            if (gc.Lb == 3)
            {
                foreach (var fb in gc.ListFbfx.Where(s=>s.DataType==EnumDataType.FenBu))
                {
                    //清单
                    decimal rgf = 0;
                    decimal clf = 0;
                    decimal jxf = 0;
                    decimal glf = 0;
                    decimal lr = 0;
                    decimal quota = 0;
                    foreach (var qd in fb.Children.Where(s=>s.DataType==EnumDataType.QingDan))
                    {
                        // The pricing record is matched by QfID; an item without one still adds to
                        // the section totals but gets no coefficient entries.
                        var jjcx = gc.ListJjcx.Where(p => p.QfID == qd.QfID).FirstOrDefault();
                        if (jjcx != null)
                        {
                            foreach (var fy in jjcx.Children)
                            {
                                if (fy.Fylb == "人工费")
                                {
                                    // The coefficient text is stored on the list item itself under
                                    // RGF_XS_KEY or JXF_XS_KEY.
                                    qd.DicData.Add("RGF_XS_KEY", fy.DicData["调整系数"]);
                                }
                                else if (fy.Fylb == "机械费")
                                {
                                    qd.DicData.Add("JXF_XS_KEY", fy.DicData["调整系数"]);
                                }
                            }
                        }
                        // As in the project-level roll-up, each product is rounded to 2 decimals
                        // away from zero before it is added to the section total.
                        rgf += Math.Round(qd.Rgf * qd.Sl, 2, MidpointRounding.AwayFromZero);
                        clf += Math.Round(qd.Clf * qd.Sl, 2, MidpointRounding.AwayFromZero);
                        jxf += Math.Round(qd.Jxf * qd.Sl, 2, MidpointRounding.AwayFromZero);
                        glf += Math.Round(qd.Glf * qd.Sl, 2, MidpointRounding.AwayFromZero);
                        lr += Math.Round(qd.Lr* qd.Sl, 2, MidpointRounding.AwayFromZero);
                        quota +=Math.Round(qd.Dj* qd.Sl, 2, MidpointRounding.AwayFromZero);
                    }
                    fb.DicData["人工费"] = rgf + "";
                    fb.DicData["材料费"] = clf + "";
                    fb.DicData["机械费"] = jxf + "";
                    fb.DicData["管理费"] = glf + "";
                    fb.DicData["利润"] = lr + "";
                    fb.DicData["基期价"] = quota + "";
                }
                Dictionary<string, List<QingBiaoData>> rcj = new Dictionary<string, List<QingBiaoData>>();
                // Summary rows come from the object two Parent levels above the unit, and each
                // unit regroups them on its own, so the removals below affect only this unit's
                // lookups.
                foreach (var item in gc.Parent.Parent.ListRcjhzMx)
                {
                    if (!rcj.ContainsKey(item.RcjId))
                    {
                        rcj.Add(item.RcjId, new List<QingBiaoData>());
                    }
                    rcj[item.RcjId].Add(item);
                }
                foreach (var item in gc.ListFbfx.Where(s=>s.DataType==EnumDataType.QingDan))
                {
                    foreach (var zlf in item.ListRcj)
                    {
                        if (rcj.ContainsKey(zlf.RcjId))
                        {
                            // The link ends on the last summary row of the group, and removing the
                            // key afterwards means only the first entry met with that RcjId is
                            // linked.
                            foreach (var wosha in rcj[zlf.RcjId])
                            {
                                zlf.ClRef=wosha;
                            }
                            rcj.Remove(zlf.RcjId);
                        }   
                    }
                }
            }
        }
    }
}
