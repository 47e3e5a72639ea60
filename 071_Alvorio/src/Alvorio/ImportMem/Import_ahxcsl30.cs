/*
 * Adds derived amounts to imported bill items. InitDelayData runs FeiChengSuanList on dwgc first
 * and then hands over to the base class. FeiChengSuanList handles QingDan entries of ListFbfx and
 * then of ListCsxm. For each entry it first collects the hj amounts of its ZhdjZcMx children by dm
 * code. A second pass sums every child's hj into the entry's jg-prefixed key and writes one
 * computed total into children coded 7.6, 21, 22, 1 or 2. The ListCsxm pass also tags each child
 * with djfs and switches two formulas when zczjzs plus zczjrs is positive.
 */
using DataBaseInterFace.Model;
using System;
using System.Linq;

namespace Alvorio.ImportMem
{
    /// <summary>
    /// Overrides only the delayed-data step; every other behaviour comes from Import.
    /// </summary>
    public class Import_ahxcsl30:Import
    {
         

        protected override void InitDelayData(Dwgc dwgc)
        {
            // Runs before the base step, so whatever base.InitDelayData does with dwgc already
            // sees the added keys and summed jg values.
            FeiChengSuanList(dwgc);
            base.InitDelayData(dwgc);
        }

        /// <summary>
        /// 非城市的匡算
        /// </summary>
        /// <param name="dwgc"></param>
        private void FeiChengSuanList(Dwgc dwgc)
        {
            // Only QingDan entries are processed; entries of other data types keep their values
            // untouched.
            foreach (QingBiaoData fbfx in dwgc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
            {
                // Every total restarts at zero for each entry, so a code with no matching child
                // adds nothing to the sums below.
                decimal jzgz = 0;
                decimal sbgz = 0;
                decimal glf = 0;
                decimal cwf = 0;
                decimal zcs = 0;
                decimal sjs = 0;
                decimal sgf = 0;
                decimal qita = 0;
                foreach (QingBiaoData other1 in fbfx.OtherChildren.Where(o => o.DataType == EnumDataType.ZhdjZcMx))
                {
                    // If several children share a code, the last one read wins. decimal.TryParse
                    // sets the variable to zero when hj is not a number, so hj "abc" under code 11
                    // leaves jzgz at 0.
                    switch (other1.DicData["dm"])
                    {
                        case "11":
                            decimal.TryParse(other1.DicData["hj"], out jzgz);
                            break;
                        case "12":
                            decimal.TryParse(other1.DicData["hj"], out sbgz);
                            break;
                        case "13":
                            decimal.TryParse(other1.DicData["hj"], out glf);
                            break;
                        case "14":
                            decimal.TryParse(other1.DicData["hj"], out cwf);
                            break;
                        case "21":
                            decimal.TryParse(other1.DicData["hj"], out zcs);
                            break;
                        case "22":
                            decimal.TryParse(other1.DicData["hj"], out sjs);
                            break;
                        case "23":
                            decimal.TryParse(other1.DicData["hj"], out sgf);
                            break;
                        case "24":
                            decimal.TryParse(other1.DicData["hj"], out qita);
                            break;

                    }
                }
                // This second pass over the same children starts only after all totals are known,
                // so a child early in the list can use amounts from children that come after it.
                foreach (QingBiaoData another in fbfx.OtherChildren.Where(o => o.DataType == EnumDataType.ZhdjZcMx))
                {
                    if (fbfx.DicData.ContainsKey("jg" + another.DicData["dm"]))
                    {
                        // Sums per code. Two children with dm 11 and hj 3 and 4 leave jg11 at "7".
                        // A jg key already on the entry is added to as well. The sum is done in
                        // double and stored back as text.
                        fbfx.DicData["jg" + another.DicData["dm"]] = (Convert.ToDouble(fbfx.DicData["jg" + another.DicData["dm"]]) + Convert.ToDouble(another.DicData["hj"])).ToString();
                    }
                    else
                    {
                        fbfx.DicData.Add("jg" + another.DicData["dm"], another.DicData["hj"]);
                    }
                    // Each formula is written only when the child lacks that key, so an existing
                    // value, or one from an earlier run, is kept.
                    if (another.DicData["dm"] == "7.6")
                    {
                        if (!another.DicData.ContainsKey("zcsbf"))
                        {
                            // With sbgz 10.004, cwf 0.001 and glf 0 the sum is 10.005, stored as
                            // "10.01" because AwayFromZero rounds the midpoint up, where the
                            // default to-even rounding would give 10.00.
                            another.DicData.Add("zcsbf", Math.Round(sbgz + cwf + glf, 2, MidpointRounding.AwayFromZero).ToString());
                        }
                    }
                    else if (another.DicData["dm"] == "21")
                    {
                        if (!another.DicData.ContainsKey("zgf"))
                        {
                            another.DicData.Add("zgf", Math.Round(jzgz, 2, MidpointRounding.AwayFromZero).ToString());
                        }
                    }
                    else if (another.DicData["dm"] == "22")
                    {
                        if (!another.DicData.ContainsKey("rgf"))
                        {
                            // Example: jzgz 100.005 and zcs 20 sum to 120.005, giving rgf
                            // "120.01".
                            another.DicData.Add("rgf", Math.Round(jzgz + zcs, 2, MidpointRounding.AwayFromZero).ToString());
                        }
                    }
                    else if (another.DicData["dm"] == "1")
                    {
                        if (!another.DicData.ContainsKey("jrfy"))
                        {
                            // The entry's own djfs picks the formula. "11" leaves qita out, and
                            // any other value adds it.
                            if (fbfx.DicData["djfs"] == "11")
                            {
                                another.DicData.Add("jrfy", Math.Round(jzgz + zcs + sjs + sgf, 2, MidpointRounding.AwayFromZero).ToString());
                            }
                            else
                            {
                                another.DicData.Add("jrfy", Math.Round(jzgz + zcs + sjs + sgf + qita, 2, MidpointRounding.AwayFromZero).ToString());
                            }
                        }
                    }
                    else if (another.DicData["dm"] == "2")
                    {
                        if (!another.DicData.ContainsKey("zjje"))
                        {
                            // zjje takes the entry's own Hj rounded to two places, not any child
                            // amount.
                            another.DicData.Add("zjje", Math.Round(fbfx.Hj, 2, MidpointRounding.AwayFromZero).ToString());
                        }
                    }
                }
            }
            // Repeats the ListFbfx steps for QingDan entries of ListCsxm, with differences in code
            // 24, djfs tagging, zgf and the jrfy test, all driven by isZtb.
            foreach (QingBiaoData fbfx in dwgc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
            {
                bool isZtb = false;
                // isZtb is true when zczjzs plus zczjrs is above zero, as with 0 and 1.5. Both
                // keys must hold numbers, since decimal.Parse, unlike TryParse, throws on text it
                // cannot read.
                if (decimal.Parse(fbfx.DicData["zczjzs"]) + decimal.Parse(fbfx.DicData["zczjrs"]) >0)
                {
                    isZtb = true;
                }
                //计价工资
                decimal jzgz = 0;
                //设备购置费(含设备采购保管和运杂费)
                decimal sbgz = 0;
                //管理费
                decimal glf = 0;
                //财务费用
                decimal cwf = 0;
                //装措施 //建筑安装工程中的措施
                decimal zcs = 0;
                //建筑安装工程中的设计措施
                decimal sjs = 0;
                //省干费
                decimal sgf = 0;
                //其他
                decimal qita = 0;
                foreach (QingBiaoData other1 in fbfx.OtherChildren.Where(o => o.DataType == EnumDataType.ZhdjZcMx))
                {
                    switch (other1.DicData["dm"])
                    {
                        case "11":
                            decimal.TryParse(other1.DicData["hj"], out jzgz);
                            break;
                        case "12":
                            decimal.TryParse(other1.DicData["hj"], out sbgz);
                            break;
                        case "13":
                            decimal.TryParse(other1.DicData["hj"], out glf);
                            break;
                        case "14":
                            decimal.TryParse(other1.DicData["hj"], out cwf);
                            break;
                        case "21":
                            decimal.TryParse(other1.DicData["hj"], out zcs);
                            break;
                        case "22":
                            decimal.TryParse(other1.DicData["hj"], out sjs);
                            break;
                        case "23":
                            decimal.TryParse(other1.DicData["hj"], out sgf);
                            break;
                        case "24":
                            // Code 24 is read only for isZtb entries. Otherwise qita stays zero
                            // and adds nothing to any sum that includes it.
                            if (isZtb)
                            {
                                decimal.TryParse(other1.DicData["hj"], out qita);
                            }
                            break;
                    }
                }
                foreach (QingBiaoData another in fbfx.OtherChildren.Where(o => o.DataType == EnumDataType.ZhdjZcMx))
                {
                    if (fbfx.DicData.ContainsKey("jg" + another.DicData["dm"]))
                    {
                        fbfx.DicData["jg" + another.DicData["dm"]] = (Convert.ToDouble(fbfx.DicData["jg" + another.DicData["dm"]]) + Convert.ToDouble(another.DicData["hj"])).ToString();
                    }
                    else
                    {
                        fbfx.DicData.Add("jg" + another.DicData["dm"], another.DicData["hj"]);
                    }
                    // Every child's djfs is overwritten, with "2" for isZtb entries and "11"
                    // otherwise, whatever it held before.
                    if (isZtb)
                    {
                        another.DicData["djfs"] = "2";
                    }
                    else
                    {
                        another.DicData["djfs"] = "11";
                    }
                    if (another.DicData["dm"] == "7.6")
                    {
                        if (!another.DicData.ContainsKey("zcsbf"))
                        {
                            another.DicData.Add("zcsbf", Math.Round(sbgz + cwf + glf, 2, MidpointRounding.AwayFromZero).ToString());
                        }
                    }
                    else if (another.DicData["dm"] == "21")
                    {
                        // For isZtb entries zgf comes from sbgz, the code 12 amount, instead of
                        // jzgz, the code 11 amount.
                        if (isZtb)
                        {
                            if (!another.DicData.ContainsKey("zgf"))
                            {
                                another.DicData.Add("zgf", Math.Round(sbgz, 2, MidpointRounding.AwayFromZero).ToString());
                            }
                        }
                        else
                        {
                            if (!another.DicData.ContainsKey("zgf"))
                            {
                                another.DicData.Add("zgf", Math.Round(jzgz, 2, MidpointRounding.AwayFromZero).ToString());
                            }
                        }
                    }
                    else if (another.DicData["dm"] == "22")
                    {
                        if (!another.DicData.ContainsKey("rgf"))
                        {
                            another.DicData.Add("rgf", Math.Round(jzgz + zcs, 2, MidpointRounding.AwayFromZero).ToString());
                        }
                    }
                    else if (another.DicData["dm"] == "1")
                    {
                        if (!another.DicData.ContainsKey("jrfy"))
                        {
                            // The test here is the reverse of the ListFbfx pass: djfs "2" on the
                            // entry adds qita, and any other value leaves it out. The value read
                            // is the entry's own djfs, not the one just written to its children.
                            // Since qita is zero for entries that are not isZtb, both formulas
                            // give the same result for them.
                            if (fbfx.DicData["djfs"] == "2")
                            {
                                another.DicData.Add("jrfy", Math.Round(jzgz + zcs + sjs + sgf + qita, 2, MidpointRounding.AwayFromZero).ToString());
                            }
                            else
                            {
                                another.DicData.Add("jrfy", Math.Round(jzgz + zcs + sjs + sgf, 2, MidpointRounding.AwayFromZero).ToString());
                            }
                        }
                    }
                    else if (another.DicData["dm"] == "2")
                    {
                        if (!another.DicData.ContainsKey("zjje"))
                        {
                            another.DicData.Add("zjje", Math.Round(fbfx.Hj, 2, MidpointRounding.AwayFromZero).ToString());
                        }
                    }
                }
            }
        }
    }
}
