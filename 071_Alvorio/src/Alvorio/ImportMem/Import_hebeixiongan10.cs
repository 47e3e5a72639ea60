/*
 * After the base delayed initialisation, enriches a unit project whose Lb is 3 by writing computed
 * strings into the DicData dictionaries of the project, its summary rows and its bill items. It
 * builds a hyphen-joined key from three names and sets per-row labour, material and machine
 * subtotals from the bill or measure lists, each chosen by the row's Fylb. Both item lists are
 * numbered from 1, and a resource price is copied into 综合单价 for items and their children.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using System.Linq;


namespace Alvorio.ImportMem
{
    public class Import_hebeixiongan10 : Import
    {
        protected override void InitDelayData(DataBaseInterFace.Model.Dwgc gc)
        {


            // The base call runs first, so any DicData entries written below take precedence over
            // base entries with the same keys.
            base.InitDelayData(gc);
            if (gc.Lb == 3)
            {
                // Joins the grandparent project's Xmxx.Mc, the parent's Mc and this Mc, e.g. "A",
                // "B" and "C" give "A-B-C".
                gc.DicData["函数分隔条件"] = gc.xmParent.Xmxx.Mc + "-" + gc.Parent.Mc + "-" + gc.Mc;


                if (gc.Lb == 3)
                {


                    foreach (var cbf in gc.ListDwhz)
                    {
                        // Rows whose Fylb matches no case keep whatever subtotals they already
                        // had.
                        switch (cbf.Fylb)
                        {
                            case "回填部分表":
                                // Each subtotal sums unit cost times quantity, e.g. QingDan items
                                // with Rgf 10, Sl 2 and Rgf 5, Sl 4 give 40; an empty selection
                                // stores "0".
                                cbf.DicData["分部小计人工费"] = gc.ListFbfx.Where(p => p.DataType == EnumDataType.QingDan).Sum(p => p.Rgf * p.Sl).ToString();
                                cbf.DicData["分部小计材料费"] = gc.ListFbfx.Where(p => p.DataType == EnumDataType.QingDan).Sum(p => p.Clf * p.Sl).ToString();
                                cbf.DicData["分部小计机械费"] = gc.ListFbfx.Where(p => p.DataType == EnumDataType.QingDan).Sum(p => p.Jxf * p.Sl).ToString();

                                break;

                            case "室内排水系统安装工程":
                                // Same subtotals, but drawn from the QingDan items of ListCsxm
                                // rather than ListFbfx.
                                cbf.DicData["分部小计人工费"] = gc.ListCsxm.Where(p => p.DataType == EnumDataType.QingDan).Sum(p => p.Rgf * p.Sl).ToString();
                                cbf.DicData["分部小计材料费"] = gc.ListCsxm.Where(p => p.DataType == EnumDataType.QingDan).Sum(p => p.Clf * p.Sl).ToString();
                                cbf.DicData["分部小计机械费"] = gc.ListCsxm.Where(p => p.DataType == EnumDataType.QingDan).Sum(p => p.Jxf * p.Sl).ToString();

                                break;

                            case "室内采暖管道及配件安全装工程":
                                // Only Cs items of ListCsxm count here, so QingDan entries in that
                                // list are excluded.
                                cbf.DicData["分部小计人工费"] = gc.ListCsxm.Where(p => p.DataType == EnumDataType.Cs).Sum(p => p.Rgf * p.Sl).ToString();
                                cbf.DicData["分部小计材料费"] = gc.ListCsxm.Where(p => p.DataType == EnumDataType.Cs).Sum(p => p.Clf * p.Sl).ToString();
                                cbf.DicData["分部小计机械费"] = gc.ListCsxm.Where(p => p.DataType == EnumDataType.Cs).Sum(p => p.Jxf * p.Sl).ToString();
                                break;
                            case "通风管道安装工程":
                                // Both Cs and QingDan items of ListCsxm count, so this total
                                // equals the two previous cases' totals added together.
                                cbf.DicData["分部小计人工费"] = gc.ListCsxm.Where(p => p.DataType == EnumDataType.Cs || p.DataType == EnumDataType.QingDan).Sum(p => p.Rgf * p.Sl).ToString();
                                cbf.DicData["分部小计材料费"] = gc.ListCsxm.Where(p => p.DataType == EnumDataType.Cs || p.DataType == EnumDataType.QingDan).Sum(p => p.Clf * p.Sl).ToString();
                                cbf.DicData["分部小计机械费"] = gc.ListCsxm.Where(p => p.DataType == EnumDataType.Cs || p.DataType == EnumDataType.QingDan).Sum(p => p.Jxf * p.Sl).ToString();
                                break;

                        }
                    }


                    // m numbers only the QingDan items of ListFbfx, in enumeration order, starting
                    // at 1.
                    int m = 1;
                    foreach (var BFFX in gc.ListFbfx.Where(p => p.DataType == EnumDataType.QingDan))
                    {
                        foreach (var item in BFFX.Children)
                        {
                           // Takes the first resource whose Rcjlb is 人工费; if a child has none, its
                           // existing 综合单价 entry, if any, is left unchanged.
                           var tdjfl = item.ListRcj.Where(p => p.Rcjlb == "人工费").FirstOrDefault();

                            if (tdjfl != null)
                            {
                                item.DicData["综合单价"] = tdjfl.Dj.ToString();
                            }

                        }

                        // Stored as text, e.g. the third QingDan item gets "3".
                        BFFX.DicData["列表序号"] = m.ToString()  ;


                        // The parent item gets the same treatment as its children, using its own
                        // ListRcj.
                        var projFL = BFFX.ListRcj.Where(p => p.Rcjlb == "人工费").FirstOrDefault();
                        if (projFL != null)
                        {
                            BFFX.DicData["综合单价"] = projFL.Dj.ToString();


                        }


                        m++;

                    }

                    // Restarting at 1 numbers the measure list on its own, so its first QingDan
                    // item is "1" again.
                    m = 1;
                    foreach (var item in gc.ListCsxm.Where(p => p.DataType == EnumDataType.QingDan))
                    {
                        foreach (var item2 in item.Children)
                        {

                            // Same lookup as for the ListFbfx children: the first 人工费 resource's
                            // Dj, else no change.
                            var tdjfl = item2.ListRcj.Where(p => p.Rcjlb == "人工费").FirstOrDefault();

                            if (tdjfl != null)
                            {
                                item2.DicData["综合单价"] = tdjfl.Dj.ToString();
                            }
                        }
                        item.DicData["列表序号"] = m.ToString();


                        var projFL = item.ListRcj.Where(p => p.Rcjlb == "人工费").FirstOrDefault();
                        if (projFL != null)
                        {
                            item.DicData["综合单价"] = projFL.Dj.ToString();


                        }


                        m++;



                    }


                  var  qtxmallList = gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Jrg).ToList();
                    var allQFZFList = gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.JrgMx).ToList();


                    foreach (var item in qtxmallList)
                    {

                        var qfzflist = item.Children;



                    }


                }

            }
        }
    }
}
