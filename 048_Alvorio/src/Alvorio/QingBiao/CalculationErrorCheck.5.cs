/*
 * Checks a bid project (tbxm) against control-price limits and its own totals, adding one
 * SetErrInfo entry to ListErrorInfo for each breach and returning false if any breach was found.
 * Check_Dwgc_Kzdj branches on the project type and fee type stored in GmDAychA6U.Xmxx.DicData. It
 * compares the bid total with a control total, and for two of the project types it also pairs
 * units of CompareProject with units of tbxm and compares unit prices item by item.
 * Check_Xm_General_Yc compares a project-level total with the summed unit totals, and
 * Check_Dwgc_Zdqd checks matched item prices against lower and upper values stored on each item.
 * The methods share state through currentDwgc and EjIAonf829, which are set to the unit and item
 * being reported just before SetErrInfo is called.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DataBaseInterFace.Model;
using System;


namespace Alvorio.QingBiao
{
    /// <summary>
    /// 规则检查
    /// </summary>
    public partial class CalculationErrorCheck
    {
        /// <summary>
        /// 对比的工程与控制价调用
        /// </summary>
        /// <param name="tbxm">对比工程</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool Check_Dwgc_Kzdj(XmData tbxm)
        {
            // The result starts true and is only ever set to false, so every violation is added to
            // ListErrorInfo instead of the method stopping at the first one.
            bool ret = true;
            // Both keys must exist; if either is missing, no check runs and the method returns
            // true.
            if (this.GmDAychA6U.Xmxx.DicData.ContainsKey("gclx") && this.GmDAychA6U.Xmxx.DicData.ContainsKey("sflx"))
            {
                string gclx = this.GmDAychA6U.Xmxx.DicData["gclx"], sflx = this.GmDAychA6U.Xmxx.DicData["sflx"];
                // The project type is matched against configured display names rather than fixed
                // literals, so which branch runs depends on the contents of
                // currentConfig.DicEleName.
                if (gclx == this.currentConfig.DicEleName["单位工程"])
                {
                    //单位工程
                    this.currentDwgc = tbxm.gGcList.Where(IsLbMatchFirst).FirstOrDefault();
                    // v1 holds the bid total and v2 the control total; decimal.TryParse sets its
                    // out value to 0 on failure, so a missing or non-numeric value leaves 0.
                    decimal v1 = 0, v2 = 0;
                    // For "施工图" the control total comes from the project's own "kzjsznzj" entry;
                    // for any other fee type it comes from "zj" in CompareProject, and v2 stays 0
                    // when CompareProject is null.
                    if (sflx == "施工图")
                    {
                        if (this.GmDAychA6U.Xmxx.DicData.ContainsKey("kzjsznzj"))
                        {
                            decimal.TryParse(this.GmDAychA6U.Xmxx.DicData["kzjsznzj"], out v2);
                        }
                    }
                    else
                    {
                        if ((this.CompareProject != null) && this.CompareProject.Ztbxx.DicData.ContainsKey("zj")) //控制价的造价
                        {
                            decimal.TryParse(this.CompareProject.Ztbxx.DicData["zj"], out v2);
                        }
                    }
                    // A control total that is zero, negative or unparsable disables the comparison
                    // entirely.
                    if (v2 > 0)
                    {
                        //2.得到该工程的总价与控制价对比
                        if (tbxm.Ztbxx.DicData.ContainsKey("zj"))
                        {
                            decimal.TryParse(tbxm.Ztbxx.DicData["zj"], out v1);
                        }
                        // The comparison is strict, so a total equal to the control total passes;
                        // for example, v1 = 1000.00 and v2 = 999.99 gives an error whose message
                        // shows v2 formatted with "0.00#" as "999.99", while 1000.5 would print as
                        // "1000.50".
                        if (v1 > v2)
                        {
                            ret = false;
                            ListErrorInfo.Add(SetErrInfo(
                                currentConfig.DicEleName["造价"] + "大于控制价" + v2.ToString("0.00#"), v1, v2, 0));
                        }
                    }
                }
                else
                {
                    if (gclx == this.currentConfig.DicEleName["单项工程"])
                    {
                        //单项工程
                        if (sflx == "施工图")
                        {
                            // This branch repeats the unit-project total check, but only for
                            // "施工图", and it selects currentDwgc with IsLbMatchSecond.
                            this.currentDwgc = tbxm.gGcList.Where(IsLbMatchSecond).FirstOrDefault();
                            decimal v1 = 0, v2 = 0;
                            if (this.GmDAychA6U.Xmxx.DicData.ContainsKey("kzjsznzj"))
                            {
                                decimal.TryParse(this.GmDAychA6U.Xmxx.DicData["kzjsznzj"], out v2);
                            }
                            if (v2 > 0)
                            {
                                if (tbxm.Ztbxx.DicData.ContainsKey("zj"))
                                {
                                    decimal.TryParse(tbxm.Ztbxx.DicData["zj"], out v1);
                                }
                                if (v1 > v2)
                                {
                                    ret = false;
                                    ListErrorInfo.Add(SetErrInfo(
                                        currentConfig.DicEleName["造价"] + "大于控制价" + v2.ToString("0.00#"), v1, v2, 0));
                                }
                            }
                        }
                        // This block runs whatever the fee type is, so for "施工图" both the total
                        // check above and this unit-price check can add errors.
                        if (this.CompareProject != null) //招标控制价项目不为null
                        {
                            CodeLookupContext codeLookup = new CodeLookupContext();
                            codeLookup.Code = this.currentConfig.DicEleName["统计对象名称"];
                            // Each ';'-separated entry must have at least three ','-separated
                            // parts (type, value, labels), and the third part is split on ':'; an
                            // entry with fewer parts throws IndexOutOfRangeException.
                            string[] tstat = this.currentConfig.DicEleName[StringTable.StringLookup.GetString(2284)].Split(';'); //统计项
                            // The outer loop walks the CompareProject units accepted by codeLookup
                            // and finds the first tbxm unit accepted by itemLookup.IWoitUibeO for
                            // each one; CompareProject units with no counterpart are skipped.
                            foreach (var dw1 in this.CompareProject.gGcList.Where(codeLookup.MatchesCode))
                            {
                                ItemCodeLookupContext itemLookup = new ItemCodeLookupContext();
                                itemLookup.Context = codeLookup;
                                itemLookup.Item = dw1;
                                var dw2 = tbxm.gGcList.FirstOrDefault(itemLookup.IWoitUibeO);
                                if (dw2 != null)//分配单位工程的统计项
                                {
                                    // currentDwgc is set to the CompareProject unit dw1, not to
                                    // the bid unit dw2.
                                    this.currentDwgc = dw1;
                                    for (int j = 0; j < tstat.Count(); j++)  //一个单位工程分配下的所有统计项
                                    {
                                        string[] tEs = tstat[j].Split(','); //tEs[0]:类型;tEs[1]:值;tEs[2]:标签值
                                        // Enum.Parse throws ArgumentException when tEs[0] is
                                        // neither a name nor a numeric value of EnumDataType.
                                        EnumDataType dt = (EnumDataType)Enum.Parse(typeof(EnumDataType), tEs[0]);
                                        List<string> le = tEs[2].Split(':').ToList();
                                        // Both sides are queried with the same type, value and
                                        // labels, so the two lists describe the same kind of item
                                        // and can be paired.
                                        List<QingBiaoData> lqb_b = this.dataCommon.GetDataList(dw1, dt, tEs[1], le); //得到招标指令的每一类别下的项
                                        List<QingBiaoData> lqb_c = dataCommon.GetDataList(dw2, dt, tEs[1], le); //从对比对象里得到所有统计项集合
                                        foreach (var lb in lqb_b)
                                        {
                                            BhFilterContext bhFilter = new BhFilterContext();
                                            bhFilter.nKtiat6biM = lb;
                                            // Only the first bid item accepted by
                                            // bhFilter.MatchesBh is compared; control items with
                                            // no bid partner are ignored.
                                            var lc = lqb_c.FirstOrDefault(bhFilter.MatchesBh);
                                            if (lc != null)
                                            {
                                                // A control unit price of zero or below is treated
                                                // as having no ceiling.
                                                if (lb.Dj > 0)
                                                {
                                                    // The check is strict: with lb.Dj = 50, a bid price
                                                    // of 50.01 is reported and 50 passes.
                                                    if (lc.Dj > lb.Dj)
                                                    {
                                                        this.EjIAonf829 = lb;
                                                        ret = false;
                                                        ListErrorInfo.Add(SetErrInfo(
                                                            this.currentConfig.DicEleName[StringTable.StringLookup.GetString(6310)] + "大于: " + lb.Dj, lc.Dj, lb.Dj, 0));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The third project type is also looked up by its configured display name;
                        // any other type matches no branch, and the method returns true.
                        if (gclx == this.currentConfig.DicEleName[StringTable.StringLookup.GetString(6348)])
                        {
                            if (sflx == "施工图")
                            {
                                this.currentDwgc = tbxm.gGcList.Where(IsLbMatchThird).FirstOrDefault();
                                decimal v1 = 0, v2 = 0;
                                if (this.GmDAychA6U.Xmxx.DicData.ContainsKey("kzjsznzj"))
                                {
                                    decimal.TryParse(this.GmDAychA6U.Xmxx.DicData["kzjsznzj"], out v2);
                                }
                                if (v2 > 0)
                                {
                                    if (tbxm.Ztbxx.DicData.ContainsKey("zj"))
                                    {
                                        decimal.TryParse(tbxm.Ztbxx.DicData["zj"], out v1);
                                    }
                                    if (v1 > v2)
                                    {
                                        ret = false;
                                        ListErrorInfo.Add(SetErrInfo(
                                            currentConfig.DicEleName["造价"] + "大于控制价" + v2.ToString("0.00#"), v1, v2, 0));
                                    }
                                }
                            }
                            // This pairs units and items as the previous branch does, but it
                            // matches through CodeTextContext, ItemCodeTextContext and
                            // BhOnlyContext, and it checks prices against a band instead of a
                            // single ceiling.
                            if (this.CompareProject != null) //招标控制价项目不为null
                            {
                                CodeTextContext codeText = new CodeTextContext();
                                codeText.Code = this.currentConfig.DicEleName["统计对象名称"];
                                string[] tstat = this.currentConfig.DicEleName[StringTable.StringLookup.GetString(2284)].Split(';');
                                // fdbl needs at least two entries: index 0 is the code for the
                                // downward percentage and index 1 is the code for the upward one.
                                string[] fdbl = this.currentConfig.DicEleName[StringTable.StringLookup.GetString(6362)].Split(','); //下浮比例编码,上浮比例编码
                                string[] xjbm = this.currentConfig.DicEleName[StringTable.StringLookup.GetString(6400)].Split(','); //下限编码,上限编码
                                decimal sz = 0, xz = 0;
                                // The percentages are read by key from the project data; an empty
                                // value is skipped and a non-numeric value parses to 0.
                                if (!string.IsNullOrEmpty(this.GmDAychA6U.Xmxx.DicData[fdbl[0]]))
                                {
                                    decimal.TryParse(this.GmDAychA6U.Xmxx.DicData[fdbl[0]], out xz); //获得招标指令配置的下浮比
                                }
                                if (!string.IsNullOrEmpty(this.GmDAychA6U.Xmxx.DicData[fdbl[1]]))
                                {
                                    decimal.TryParse(this.GmDAychA6U.Xmxx.DicData[fdbl[1]], out sz); //获得招标指令配置的上浮比
                                }
                                foreach (var dw1 in this.CompareProject.gGcList.Where(codeText.MatchesCode))
                                {
                                    ItemCodeTextContext itemCodeText = new ItemCodeTextContext();
                                    itemCodeText.Context = codeText;
                                    itemCodeText.Item = dw1;
                                    var dw2 = tbxm.gGcList.FirstOrDefault(itemCodeText.MatchesCodeAndBh);
                                    if (dw2 != null)
                                    {
                                        this.currentDwgc = dw1;
                                        for (int j = 0; j < tstat.Count(); j++)
                                        {
                                            string[] tEs = tstat[j].Split(','); //tEs[0]:类型;tEs[1]:值;tEs[2]:标签值
                                            EnumDataType dt = (EnumDataType)Enum.Parse(typeof(EnumDataType), tEs[0]);
                                            List<string> le = tEs[2].Split(':').ToList();
                                            List<QingBiaoData> lqb_b = this.dataCommon.GetDataList(dw1, dt, tEs[1], le);
                                            List<QingBiaoData> lqb_c = dataCommon.GetDataList(dw2, dt, tEs[1], le);
                                            foreach (var lb in lqb_b)
                                            {
                                                BhOnlyContext bhOnly = new BhOnlyContext();
                                                bhOnly.Item = lb;
                                                var lc = lqb_c.FirstOrDefault(bhOnly.f7pinZI08n);
                                                if (lc != null)
                                                {
                                                    // For "施工图" the band comes from the project-wide
                                                    // percentages; for other fee types it comes from
                                                    // absolute limits stored on each control item.
                                                    if (sflx == "施工图")
                                                    {
                                                        // If both percentages are 0, no band check is made.
                                                        // If only one is positive, the other bound equals
                                                        // lb.Dj itself; for example, xz = 0, sz = 10 and Dj
                                                        // = 100 give bounds 100 and 110, so a bid price of
                                                        // 99 is reported as below.
                                                        if (sz > 0 || xz > 0) //只要有一个大于零
                                                        {
                                                            // Worked example: lb.Dj = 100, xz = 10 and sz = 20
                                                            // give v1 = 100 - 10 = 90 and v2 = 100 + 20 = 120,
                                                            // so a bid price of 125 or 85 is reported and 90 to
                                                            // 120 passes.
                                                            decimal v1 = lb.Dj - (lb.Dj * xz / 100);
                                                            decimal v2 = lb.Dj + (lb.Dj * sz / 100);
                                                            // The upper and lower tests are separate ifs, and
                                                            // each one that fails adds its own error for the
                                                            // same item.
                                                            if (lc.Dj > v2)
                                                            {
                                                                this.EjIAonf829 = lb;
                                                                ret = false;
                                                                ListErrorInfo.Add(SetErrInfo(
                                                                    this.currentConfig.DicEleName[StringTable.StringLookup.GetString(6434)] + "大于异常阈值" + v2, lc.Dj, v2, 0));
                                                            }
                                                            if (lc.Dj < v1)
                                                            {
                                                                this.EjIAonf829 = lb;
                                                                ret = false;
                                                                ListErrorInfo.Add(SetErrInfo(
                                                                    this.currentConfig.DicEleName[StringTable.StringLookup.GetString(6474)] + "小于异常阈值" + v1, lc.Dj, v1, 0));
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // The limits are read from the control item lb under
                                                        // the two codes in xjbm; a missing or unparsable
                                                        // limit stays 0, and that side is then not checked.
                                                        decimal xj = 0, sj = 0;
                                                        if (lb.DicData.ContainsKey(xjbm[0]))
                                                        {
                                                            decimal.TryParse(lb.DicData[xjbm[0]], out xj);
                                                        }
                                                        if (lb.DicData.ContainsKey(xjbm[1]))
                                                        {
                                                            decimal.TryParse(lb.DicData[xjbm[1]], out sj);
                                                        }
                                                        // Worked example: with sj = 80, a bid price of 85 is
                                                        // reported and the message quotes 80; with sj = 0
                                                        // the upper side is skipped whatever the price is.
                                                        if (sj > 0 && lc.Dj > sj)
                                                        {
                                                            this.EjIAonf829 = lb;
                                                            ret = false;
                                                            ListErrorInfo.Add(SetErrInfo(
                                                                this.currentConfig.DicEleName[StringTable.StringLookup.GetString(6434)] + "大于异常阈值" + sj, lc.Dj, sj, 0));
                                                        }
                                                        if (xj > 0 && lc.Dj < xj)
                                                        {
                                                            this.EjIAonf829 = lb;
                                                            ret = false;
                                                            ListErrorInfo.Add(SetErrInfo(
                                                                this.currentConfig.DicEleName[StringTable.StringLookup.GetString(6474)] + "小于异常阈值" + xj, lc.Dj, xj, 0));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Returns false if any branch above added an error.
            return ret;
        }

        /// <summary>
        /// 总价与明细校验
        /// </summary>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool Check_Xm_General_Yc(XmData tbxm)
        {
            NameFilterContext sumFilter = new NameFilterContext();
            // Here ret holds the configured field name of the project total, not the result; the
            // boolean result is r.
            string ret = this.currentConfig.DicEleName["统计总和字段"];
            bool r = true;
            decimal v1 = 0, v2 = 0;
            // v1 is the project-level total taken from tbxm through the configured field.
            v1 = this.dataCommon.GetXmValue(tbxm, ret); //总价和
            string[] tstat = this.currentConfig.DicEleName[StringTable.StringLookup.GetString(5198)].Split(';');
            sumFilter.Name = this.currentConfig.DicEleName["统计对象只有合计"];
            // v2 accumulates over every unit accepted by sumFilter.J2wirdIC9k and every
            // ';'-separated field in tstat, giving one grand sum to compare with v1.
            foreach (var dw1 in tbxm.gGcList.Where(sumFilter.J2wirdIC9k))
            {
                foreach (var t in tstat)
                {
                    v2 += this.dataCommon.GetDwgcSum(dw1, t);
                }
            }
            // sh is the text before the first '=' in the summary setting, or the whole string if
            // it has no '='.
            string sh = this.currentConfig.Summary.Split('=')[0];
            // Whether v1 and v2 count as a mismatch is decided by commonFun.isError rather than by
            // direct equality.
            if (this.commonFun.isError(v1, v2))
            {
                // A placeholder QingBiaoData carries sh under both category keys while the error
                // is added, so the error is tagged with that category even though no real item is
                // involved.
                this.EjIAonf829 = new QingBiaoData();
                this.EjIAonf829.DicData.Add("组价类别", sh);
                this.EjIAonf829.DicData.Add("类别", sh);

                r = false;
                ListErrorInfo.Add(SetErrInfo(
                    this.currentConfig.DicEleName["总工料明细和不一致"],
                    v1, v2, 0));

                // The field is cleared to null after the error is added, so it does not stay set
                // to the placeholder.
                this.EjIAonf829 = null;
            }
            return r;
        }

        /// <summary>
        /// 项目各层级的调价检查
        /// </summary>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool Check_Dwgc_Zdqd(XmData tbxm)
        {
            // Units come from GmDAychA6U, not from CompareProject, and each one is paired with the
            // first tbxm unit accepted by itemLookup.MatchesNameAndBh.
            NameLookupContext nameLookup = new NameLookupContext();
            bool r = true;
            nameLookup.Name = this.currentConfig.DicEleName["最低限价"];
            string tstatText = this.currentConfig.DicEleName[StringTable.StringLookup.GetString(4634)];
            string tohperText = this.currentConfig.DicEleName["当前价格浮动"];
            // ohper is split on ',' and its first two entries are the field codes for the lower
            // and upper price read from each item on the GmDAychA6U side.
            string[] ohper = this.currentConfig.DicEleName[StringTable.StringLookup.GetString(5198)].Split(',');
            string[] tstat = tstatText.Split(';');
            // tstat and tohper are parallel: entry i of each describes the item list for the two
            // sides, so tohper must have at least as many entries as tstat, or tohper[i] throws
            // IndexOutOfRangeException.
            string[] tohper = tohperText.Split(';');
            foreach (var dw1 in this.GmDAychA6U.gGcList.Where(nameLookup.MatchesName))
            {
                ItemNameLookupContext itemLookup = new ItemNameLookupContext();
                itemLookup.Context = nameLookup;
                itemLookup.Item = dw1;
                var dw2 = tbxm.gGcList.FirstOrDefault(itemLookup.MatchesNameAndBh);
                if (dw2 != null)
                {
                    this.currentDwgc = dw1;
                    for (int i = 0; i < tstat.Count(); i++)
                    {
                        string[] ts1 = tstat[i].Split(',');
                        EnumDataType dt1 = (EnumDataType)Enum.Parse(typeof(EnumDataType), ts1[0]);
                        List<string> li1 = ts1[2].Split(':').ToList();
                        string[] ts2 = tohper[i].Split(',');
                        EnumDataType dt2 = (EnumDataType)Enum.Parse(typeof(EnumDataType), ts2[0]);
                        List<string> li2 = ts2[2].Split(':').ToList();
                        List<QingBiaoData> lqb_b = this.dataCommon.GetDataList(dw1, dt1, ts1[1], li1);
                        List<QingBiaoData> lqb_c = this.dataCommon.GetDataList(dw2, dt2, ts2[1], li2);
                        foreach (var lb in lqb_b)
                        {
                            QingBiaoBhContext bhContext = new QingBiaoBhContext();
                            bhContext.Item = lb;
                            decimal v1 = 0, v2 = 0;
                            // v1 is the lower value and v2 the upper value for this item. A
                            // missing or unparsable value becomes 0, so with v2 at 0 any positive
                            // bid price is reported.
                            decimal.TryParse(lb.DicData[ohper[0]], out v1); decimal.TryParse(lb.DicData[ohper[1]], out v2);
                            var lc = lqb_c.FirstOrDefault(bhContext.MatchesBh);
                            if (lc != null)
                            {
                                // Both bounds are inclusive: with v1 = 10 and v2 = 20, prices of
                                // 10, 15 and 20 pass, while 9.99 and 20.01 are reported.
                                if (lc.Dj < v1 || lc.Dj > v2)
                                {
                                    this.EjIAonf829 = lb;
                                    r = false;
                                    // The numeric arguments are all 0, so the price, the bounds
                                    // and a field of the bid item read under a looked-up key
                                    // appear only in the message text.
                                    ListErrorInfo.Add(SetErrInfo(
                                        this.currentConfig.DicEleName["总工料明细和不一致"] + StringTable.StringLookup.GetString(6112) + lc.DicData[StringTable.StringLookup.GetString(6128)] + "在这个价格范围：" + lc.Dj + ":上限：" + v1 + "下限：" + v2, 0, 0, 0));
                                }
                            }
                        }
                    }
                }
            }
            return r;
        }

        /// <summary>
        /// 上下限价设置
        /// </summary>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual bool Check_Dwgc_ShangXiaXian(XmData tbxm)
        {
            // Delegates to commonFun.Check_Auto, passing tbxm together with a delegate to this
            // method, and returns its result unchanged.
            return commonFun.Check_Auto(tbxm, Check_Dwgc_ShangXiaXian); //调用开放的方法进行检查
        }
    }
}
