/*
 * Fills derived cost fields on the bill rows of a unit project, using its resource summary list
 * (ListRcjhzMx) as the lookup source. One method copies amounts from summary rows onto
 * provisional-material rows that match on code, name, unit, spec and CsDj. A second method totals
 * per-item labour-type amounts and child material costs scaled by quantity. The third runs over
 * every unit with Lb 3 in a project: it prices each item's resources at a submission price and
 * splits the results into three totals and their differences from the item's own fees. All three
 * write into the rows' DicData in place, keyed by QingbiaodataCsName constants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
// (using Alvorio.DataBaseInterFace.DataBaseService: a namespace no part holds, none of its types is used; declaring it would hide DataBaseInterFace inside Alvorio)


namespace Alvorio.ImportMem
{
    public partial class Import_shandongsjk20 : Import
    {
        /// <summary>
        /// For each Clzg row in ListQtxmEx, scans ListRcjhzMx in order and takes the first row
        /// equal on Bh, Mc, Dw, Gg and CsDj, whose CsJe text becomes the Clzg row's CsJsCsf. A row
        /// with no match keeps its old value, and the break means any later equal summary rows are
        /// ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetYUanLiao_YunFeiDiff(Dwgc NewDwgc)
        {

            List<QingBiaoData> oldQBDatasYZ = NewDwgc.ListRcjhzMx;
            foreach (var quxiaoBiaoge in NewDwgc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Clzg))
            {
                foreach (var newQBData in oldQBDatasYZ)
                {
                    if (quxiaoBiaoge.Bh == newQBData.Bh && quxiaoBiaoge.Mc == newQBData.Mc && quxiaoBiaoge.Dw == newQBData.Dw && quxiaoBiaoge.Gg == newQBData.Gg && quxiaoBiaoge.CsDj == newQBData.CsDj)
                    {
                        quxiaoBiaoge.DicData[QingbiaodataCsName.CsJsCsf] = newQBData.DicData[QingbiaodataCsName.CsJe];
                        break;
                    }
                }
            }
        }
        //明细表添加RGF\CLF\JXF
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetRgfClfJxfDiff(Dwgc NewDwgc)
        {
            // Works only on visible "分项工程" bill items, and each item gets its own dic1, so
            // resource grouping never crosses items.
            List<QingBiaoData> oldQBDatasYZ = NewDwgc.ListRcjhzMx;

            foreach (var fbData in NewDwgc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
            {
                Dictionary<string, QingBiaoData> dic1 = new Dictionary<string, QingBiaoData>();
                if (fbData.Lb == "分项工程" && fbData.DicData[QingbiaodataCsName.IsHidden] == "否")
                {
                    decimal RgfHj = 0;
                    decimal FxlHj = 0;
                    // Resources are merged by RcjId, and a resource with no summary row of the
                    // same RcjId is dropped. The first occurrence creates a row carrying its Hj
                    // plus CsDj and DjFx copied from the summary; later occurrences add their Hj
                    // to that row's total.
                    foreach (var item in fbData.ListRcj)
                    {
                        string Xh = item.RcjId;
                        QingBiaoData newInfo = oldQBDatasYZ.Where(QBD => QBD.RcjId == Xh).FirstOrDefault();//获取
                        if (newInfo != null)
                        {
                            QingBiaoData model = new QingBiaoData();
                            decimal Hj = 0;
                            if (dic1.ContainsKey(Xh))
                            {
                                Hj = dic1[Xh].Hj + item.Hj;
                                dic1[Xh].DicData[QingbiaodataCsName.Hj] = Hj.ToString();
                                dic1[Xh].DicDecData[QingbiaodataCsName.Hj] = Hj;
                            }
                            else
                            {
                                model.DicData.Add(QingbiaodataCsName.RcjId, Xh);
                                model.DicData.Add(QingbiaodataCsName.Hj, item.Hj.ToString());
                                model.DicData.Add(QingbiaodataCsName.CsDj, newInfo.DicData[QingbiaodataCsName.CsDj].ToString());
                                model.DicData.Add(QingbiaodataCsName.DjFx, newInfo.DicData[QingbiaodataCsName.DjFx].ToString());
                                dic1.Add(Xh, model);
                            }
                        }
                    }
                    // Among merged rows whose Rcjlb is "人工费", those with CsDj "否" add to RgfHj and
                    // all others add to FxlHj. Rows of any other Rcjlb add to neither total.
                    foreach (var item in dic1.Values)
                    {
                        if(item.Rcjlb == "人工费")
                        {
                            if (item.DicData[QingbiaodataCsName.CsDj] == "否")
                            {
                                RgfHj = RgfHj + item.Hj;
                            }
                            else
                            {
                                FxlHj = FxlHj + item.Hj;
                            }
                        }
                    }
                    // The item's material cost is built from its children. Each child's Clf is
                    // weighted by child Sl over item Sl, rounded to 6 places, and each product is
                    // rounded to 2 places before summing. Example: item Sl 4 with a child of Sl 1
                    // and Clf 10.03 gives scale 0.25 and product 2.5075, which is added as 2.51. A
                    // zero item Sl makes every scale 0.
                    decimal totalQprice = 0;
                    decimal tPrice = fbData.Sl;
                    foreach (var item in fbData.Children)
                    {
                        var jtem = item;
                        var jhs = jtem.Clf;
                        decimal Sl = jtem.Sl;
                        decimal scale = tPrice != 0 ? Math.Round(Sl / tPrice, 6, MidpointRounding.AwayFromZero) : 0;
                        totalQprice = totalQprice + Math.Round(jhs * scale, 2, MidpointRounding.AwayFromZero);
                    }

                    // The three totals are added only when the key is absent, so a value already
                    // present on the item is left as it is.
                    if (!fbData.DicData.ContainsKey(QingbiaodataCsName.RgfHj))
                    {
                        fbData.DicData.Add(QingbiaodataCsName.RgfHj, RgfHj.ToString());
                    }
                    if (!fbData.DicData.ContainsKey(QingbiaodataCsName.FxlHj))
                    {
                        fbData.DicData.Add(QingbiaodataCsName.FxlHj, FxlHj.ToString());
                    }
                    if (!fbData.DicData.ContainsKey(QingbiaodataCsName.Clf))
                    {
                        fbData.DicData.Add(QingbiaodataCsName.Clf, totalQprice.ToString());
                    }
                }




            }
        }
        //在清单数据后增加填报字段
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddSubmitValue(XmData Source)
        {
            // PriceType chooses the resource price: "分项工程" uses the summary row's CsDj, and any
            // other value uses HsDj.
            string submitName = Source.Xmxx.DicData[XmInfoCsName.PriceType];

            // Only units with Lb 3 are processed; other entries in gGcList are left untouched.
            List<Dwgc> dwgcs = Source.gGcList.FindAll(x => x.Lb == 3);
            foreach (var dwgc in dwgcs)
            {
                List<QingBiaoData> rcjhz = dwgc.ListRcjhzMx;

                foreach (QingBiaoData qb in dwgc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan).ToList())
                {
                    string Sl = qb.DicData[QingbiaodataCsName.Sl];
                    string Qtxmhj = qb.DicData[QingbiaodataCsName.Qtxmhj];
                    string Fxlhj = qb.DicData[QingbiaodataCsName.FxlHj];
                    qb.DicData[QingbiaodataCsName.Sl] = Sl.ToString();
                    qb.DicData[QingbiaodataCsName.Qtxmhj] = Qtxmhj.ToString();
                    qb.DicData[QingbiaodataCsName.FxlHj] = Fxlhj.ToString();
                    decimal HsCsf = 0;
                    decimal HsGf = 0;
                    decimal HsSb = 0;

                    foreach (var qtxmRcj in qb.ListRcj)
                    {
                        // Scale is the resource quantity per unit of item quantity, rounded to 6
                        // places, and it is 0 when the item Sl is 0. Example: resource Sl 3 and
                        // item Sl 2 give 1.5; with a price of 12.5 the amount is 18.75, which
                        // stays unrounded until the totals are stored.
                        var scale = qb.Sl == 0 ? 0 : Math.Round(qtxmRcj.Sl / qb.Sl, 6, MidpointRounding.AwayFromZero);
                        string Xh = qtxmRcj.RcjId;
                        QingBiaoData rcjInfo = rcjhz.Where(QBD => QBD.RcjId == Xh).FirstOrDefault();//获取
                        if (rcjInfo != null)
                        {
                            decimal CsPrice;
                            if (submitName == "分项工程")
                            {
                                CsPrice = rcjInfo.CsDj;
                            }
                            else
                            {
                                CsPrice = rcjInfo.HsDj;
                            }
                            decimal HsFmoney = CsPrice * scale;

                            // These three writes happen for every resource that has a summary row,
                            // before classification, so the continue statements below do not skip
                            // them.
                            qtxmRcj.DicData[QingbiaodataCsName.TbDj] = CsPrice.ToString();
                            qtxmRcj.DicData[QingbiaodataCsName.Hj] = HsFmoney.ToString();
                            qtxmRcj.DicData[QingbiaodataCsName.CsJsCsf] = scale.ToString();
                            // The category comes from the summary row's DjFx, not from the item's
                            // own resource row.
                            if (rcjInfo.DicData[QingbiaodataCsName.DjFx] == "人工费")
                            {
                                HsCsf = HsCsf + HsFmoney;
                            }
                            else
                            {
                                // Material amounts count only when CsDj is "否" and IsZcCl is not
                                // "人工费". Both paths continue, which skips the "机械费" check that
                                // follows.
                                if (rcjInfo.DicData[QingbiaodataCsName.DjFx] == QingbiaodataCsName.Cl || rcjInfo.DicData[QingbiaodataCsName.DjFx] == QingbiaodataCsName.Clf || rcjInfo.DicData[QingbiaodataCsName.DjFx] == QingbiaodataCsName.Zcf || rcjInfo.DicData[QingbiaodataCsName.DjFx] == "材料设备费")
                                {
                                    if (rcjInfo.DicData[QingbiaodataCsName.CsDj] == "否")
                                    {
                                        if (rcjInfo.DicData[QingbiaodataCsName.IsZcCl] == "人工费")
                                        {
                                            continue;
                                        }
                                        HsGf = HsGf + HsFmoney;
                                        continue;
                                    }
                                }
                                // Only resources whose DjFx is "机械费" add to the third total. Other
                                // categories contribute to no total.
                                if (rcjInfo.DicData[QingbiaodataCsName.DjFx] == "机械费")
                                {
                                    HsSb = HsSb + HsFmoney;
                                }
                            }
                        }
                    }
                    // Totals are rounded to 2 places only here, after the unrounded amounts have
                    // been summed.
                    qb.DicData[QingbiaodataCsName.HsRgf] = Math.Round(HsCsf, 2, MidpointRounding.AwayFromZero).ToString();
                    qb.DicData[QingbiaodataCsName.HsClf] = Math.Round(HsGf, 2, MidpointRounding.AwayFromZero).ToString();
                    qb.DicData[QingbiaodataCsName.HsJxf] = Math.Round(HsSb, 2, MidpointRounding.AwayFromZero).ToString();

                    // Each difference subtracts the unrounded total from the item's own Rgf, Clf
                    // or Jxf and only then rounds. It can therefore differ by a cent from
                    // subtracting the stored rounded figures: for example, 1 minus 0.005 stores
                    // 1.00, while 1 minus the rounded 0.01 would give 0.99.
                    qb.DicData[QingbiaodataCsName.HsZhf] = Math.Round(qb.Rgf - HsCsf, 2, MidpointRounding.AwayFromZero).ToString();
                    qb.DicData[QingbiaodataCsName.HsQtf] = Math.Round(qb.Clf - HsGf, 2, MidpointRounding.AwayFromZero).ToString();
                    qb.DicData[QingbiaodataCsName.HsGlf] = Math.Round(qb.Jxf - HsSb, 2, MidpointRounding.AwayFromZero).ToString();

                }
            }
        }
        /// <summary>
        /// Holds four descriptive values per entry. The constructor sets only Xmlb, to an empty
        /// string, so Jsfs and Zy start as null and Fl starts as 0.
        /// </summary>
        protected class XhModel
        {
            public string Xmlb { get; set; } 
            public decimal Fl { get; set; } //分类系数，三个相同的条件，分类系数不一样
            public string Jsfs { get; set; }
            public string Zy { get; set; }

            public XhModel()
            {
                this.Xmlb = string.Empty;
            }
        }
    }
}
