/*
 * Runs a set of cross-checks for one BiaoDuanGuid and DanWeiGuid pair. Each check compares two
 * figures read from the database and records an error through InsertError_MathError whenever
 * IsPriceError flags the pair. Every query is parameterized with the same two values, and each
 * looked-up value goes through ToDecimal with 0m as its fallback. MathCheck1 and MathCheck2 hand
 * callbacks to LoopDanWeiGC and match view rows by DanWeiGCNo. MathCheck3 walks query rows
 * directly. MathCheck5 and MathCheckTBInfo compare two scalar results and skip the insert when
 * MethErrorItem already holds a matching row. Some checks run extra or different queries only when
 * DQInfo is "sx".
 */
using Alvorio.PingBiao.QingBiao;
using Alvorio.PingBiao.QingBiao.Eco;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace PdfWriterDialog2.QingBiao
{
    using StringTable = StringResources.StringTable;
    /// <summary>
    /// Overrides checks of DB_PingBiao_Eval_MathErrors. Most query text, column names and message
    /// text come from StringTable.kq4RYwmW3S by numeric key, so changing a check means changing
    /// those keys rather than literals in this class.
    /// </summary>
    public class DB_PingBiao_Eval_MathErrors_XDEV2 : DB_PingBiao_Eval_MathErrors
    {
        /// <summary>
        /// Runs ten comparison passes in a fixed order, eleven when DQInfo is "sx". Each pass loads
        /// one or two views and then gives LoopDanWeiGC a callback that looks up both sides for the
        /// DanWeiGCName and DanWeiGCNo it receives.
        /// </summary>
        protected override void MathCheck1(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            // num and num2 live outside the callbacks, so every callback in this method shares
            // them. Each pass assigns both before calling IsPriceError, which keeps a value from
            // one item or pass out of the next comparison.
            decimal num;
            decimal num2;
            DataView dvConfig;
            DataView dvConfig2;
            DataView dvJC;
            DataView dvGC;
            num = 0m;
            num2 = 0m;
            dvConfig = null;
            dvConfig2 = null;
            dvJC = null;
            // dvGC is loaded once and reused by passes 1, 2, 3, 9 and 11. Only dvJC, dvConfig and
            // dvConfig2 are reloaded between passes.
            dvGC = base.ExecuteDataView(StringTable.kq4RYwmW3S(206082), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            dvJC = base.ExecuteDataView(StringTable.kq4RYwmW3S(206402), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            // The anonymous methods capture the view variables, not their values, so a callback
            // reads whatever view the variable holds when it runs. If callbacks ran after a later
            // reassignment, they would read the later query's data.
            base.LoopDanWeiGC(delegate (string DanWeiGCName, string DanWeiGCNo)
            {
                // object.Equals compares the boxed cell with the DanWeiGCNo string, so a DBNull
                // cell or a cell of another type never matches. This side passes null as
                // GetDvValue2's last argument.
                num = ToDecimal(GetDvValue2(dvJC, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), "FestPriceNoFloating", null), 0m);
                // Unlike num's lookup, this one passes JscwXMQDHJErrorConfig as the last argument
                // to GetDvValue2. Pass 9 does the same.
                num2 = ToDecimal(GetDvValue2(dvGC, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), "FestPriceJe", JscwXMQDHJErrorConfig), 0m);
                if (IsPriceError(num, num2))
                {
                    // num2 is passed before num, and the difference is num minus num2. For
                    // example, num 1050 and num2 1000 give 50, while the reverse gives -50. The
                    // message is a fixed prefix, then DanWeiGCName, then a pass-specific suffix.
                    base.InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, StringTable.kq4RYwmW3S(253314), StringTable.kq4RYwmW3S(253348) + DanWeiGCName + StringTable.kq4RYwmW3S(237658), StringTable.kq4RYwmW3S(6180), num2, num, "700", StringTable.kq4RYwmW3S(4780), num - num2, "", "", 0m, 0m, 0m, 0m, 0m, 0m, 0m);
                }
            });
            // The query text is built by splicing JscwCSXMQDJJHJErrorConfig1 between two fixed
            // parts, so that field's content becomes part of the text itself. Only BiaoDuanGuid
            // and DanWeiGuid go in as parameters.
            dvConfig = base.ExecuteDataView(StringTable.kq4RYwmW3S(214200) + JscwCSXMQDJJHJErrorConfig1 + StringTable.kq4RYwmW3S(207500), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            dvConfig2 = base.ExecuteDataView(StringTable.kq4RYwmW3S(214430), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            base.LoopDanWeiGC(delegate (string DanWeiGCName, string DanWeiGCNo)
            {
                // num3 and num4 are local to the callback. Only their sum reaches the shared num;
                // for example, 300 and 200 give num 500, which is then compared with dvGC's value.
                decimal num3 = ToDecimal(GetDvValue2(dvConfig, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), StringTable.kq4RYwmW3S(253658), null), 0m);
                decimal num4 = ToDecimal(GetDvValue2(dvConfig2, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), StringTable.kq4RYwmW3S(255018), null), 0m);
                num = num3 + num4;
                // This lookup on dvGC passes JscwCSXMQDJJHJErrorConfig2, the second field of this
                // pass, as GetDvValue2's last argument.
                num2 = ToDecimal(GetDvValue2(dvGC, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), "FestPriceJe", JscwCSXMQDJJHJErrorConfig2), 0m);
                if (IsPriceError(num, num2))
                {
                    base.InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, StringTable.kq4RYwmW3S(253314), StringTable.kq4RYwmW3S(253348) + DanWeiGCName + StringTable.kq4RYwmW3S(253694), StringTable.kq4RYwmW3S(16918), num2, num, "700", StringTable.kq4RYwmW3S(4958), num - num2, "", "", 0m, 0m, 0m, 0m, 0m, 0m, 0m);
                }
            });
            // Reassigning dvJC here points pass 3 at new data, while dvGC still holds the view
            // from the start of the method.
            dvJC = base.ExecuteDataView(StringTable.kq4RYwmW3S(207018), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            base.LoopDanWeiGC(delegate (string DanWeiGCName, string DanWeiGCNo)
            {
                num = ToDecimal(GetDvValue2(dvJC, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), StringTable.kq4RYwmW3S(253260), null), 0m);
                // Besides DanWeiGCNo, the dvGC row must also have a second column equal to a fixed
                // string. Rows for the same DanWeiGCNo with a different value in that column are
                // not considered.
                num2 = ToDecimal(GetDvValue2(dvGC, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo) && object.Equals(s[StringTable.kq4RYwmW3S(253644)], StringTable.kq4RYwmW3S(4780)), "FestPriceJe", null), 0m);
                if (IsPriceError(num, num2))
                {
                    base.InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, StringTable.kq4RYwmW3S(253314), StringTable.kq4RYwmW3S(253348) + DanWeiGCName + StringTable.kq4RYwmW3S(253720), StringTable.kq4RYwmW3S(14588), num2, num, "700", StringTable.kq4RYwmW3S(4976), num - num2, "", "", 0m, 0m, 0m, 0m, 0m, 0m, 0m);
                }
            });
            // Passes 4, 5 and 6 build dvConfig from the same prefix and suffix and differ only in
            // the spliced config field. Passes 5 and 6 also share the prefix for dvConfig2.
            dvConfig = base.ExecuteDataView(StringTable.kq4RYwmW3S(207728) + JscwJRGRGErrorConfig1 + StringTable.kq4RYwmW3S(207500), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            dvConfig2 = base.ExecuteDataView(StringTable.kq4RYwmW3S(214794) + JscwJRGRGErrorConfig2 + StringTable.kq4RYwmW3S(207500), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            base.LoopDanWeiGC(delegate (string DanWeiGCName, string DanWeiGCNo)
            {
                // Passes 4 through 10 read the same column key for num. The passes differ in which
                // query produced the view.
                num = ToDecimal(GetDvValue2(dvConfig, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), StringTable.kq4RYwmW3S(253260), null), 0m);
                num2 = ToDecimal(GetDvValue2(dvConfig2, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), "FestPriceJe", null), 0m);
                if (IsPriceError(num, num2))
                {
                    base.InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, StringTable.kq4RYwmW3S(253314), StringTable.kq4RYwmW3S(253348) + DanWeiGCName + StringTable.kq4RYwmW3S(253742), StringTable.kq4RYwmW3S(253766), num2, num, "700", StringTable.kq4RYwmW3S(253788), num - num2, "", "", 0m, 0m, 0m, 0m, 0m, 0m, 0m);
                }
            });
            // Pass 5 reloads both views before its callback runs. Without that, it would compare
            // pass 4's data again.
            dvConfig = base.ExecuteDataView(StringTable.kq4RYwmW3S(207728) + JscwJRGCLErrorConfig1 + StringTable.kq4RYwmW3S(207500), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            dvConfig2 = base.ExecuteDataView(StringTable.kq4RYwmW3S(207962) + JscwJRGCLErrorConfig2 + StringTable.kq4RYwmW3S(207500), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            base.LoopDanWeiGC(delegate (string DanWeiGCName, string DanWeiGCNo)
            {
                num = ToDecimal(GetDvValue2(dvConfig, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), StringTable.kq4RYwmW3S(253260), null), 0m);
                num2 = ToDecimal(GetDvValue2(dvConfig2, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), "FestPriceJe", null), 0m);
                if (IsPriceError(num, num2))
                {
                    base.InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, StringTable.kq4RYwmW3S(253314), StringTable.kq4RYwmW3S(253348) + DanWeiGCName + StringTable.kq4RYwmW3S(253796), StringTable.kq4RYwmW3S(253820), num2, num, "700", StringTable.kq4RYwmW3S(235972), num - num2, "", "", 0m, 0m, 0m, 0m, 0m, 0m, 0m);
                }
            });
            // Pass 6 repeats pass 5's query shape with the JscwJRGJX config fields. The message
            // suffix, text and error key passed to InsertError_MathError differ.
            dvConfig = base.ExecuteDataView(StringTable.kq4RYwmW3S(207728) + JscwJRGJXErrorConfig1 + StringTable.kq4RYwmW3S(207500), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            dvConfig2 = base.ExecuteDataView(StringTable.kq4RYwmW3S(207962) + JscwJRGJXErrorConfig2 + StringTable.kq4RYwmW3S(207500), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            base.LoopDanWeiGC(delegate (string DanWeiGCName, string DanWeiGCNo)
            {
                num = ToDecimal(GetDvValue2(dvConfig, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), StringTable.kq4RYwmW3S(253260), null), 0m);
                num2 = ToDecimal(GetDvValue2(dvConfig2, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), "FestPriceJe", null), 0m);
                if (IsPriceError(num, num2))
                {
                    base.InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, StringTable.kq4RYwmW3S(253314), StringTable.kq4RYwmW3S(253348) + DanWeiGCName + StringTable.kq4RYwmW3S(253360), StringTable.kq4RYwmW3S(253384), num2, num, "700", StringTable.kq4RYwmW3S(235980), num - num2, "", "", 0m, 0m, 0m, 0m, 0m, 0m, 0m);
                }
            });
            // Pass 7 uses its own prefixes for both views and splices the JscwJRGXMFYZJ config
            // fields.
            dvConfig = base.ExecuteDataView(StringTable.kq4RYwmW3S(208186) + JscwJRGXMFYZJErrorConfig1 + StringTable.kq4RYwmW3S(207500), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            dvConfig2 = base.ExecuteDataView(StringTable.kq4RYwmW3S(208418) + JscwJRGXMFYZJErrorConfig2 + StringTable.kq4RYwmW3S(207500), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            base.LoopDanWeiGC(delegate (string DanWeiGCName, string DanWeiGCNo)
            {
                num = ToDecimal(GetDvValue2(dvConfig, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), StringTable.kq4RYwmW3S(253260), null), 0m);
                num2 = ToDecimal(GetDvValue2(dvConfig2, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), "FestPriceJe", null), 0m);
                if (IsPriceError(num, num2))
                {
                    base.InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, StringTable.kq4RYwmW3S(253314), StringTable.kq4RYwmW3S(253348) + DanWeiGCName + StringTable.kq4RYwmW3S(253406), StringTable.kq4RYwmW3S(253430), num2, num, "700", StringTable.kq4RYwmW3S(253454), num - num2, "", "", 0m, 0m, 0m, 0m, 0m, 0m, 0m);
                }
            });
            // Here dvConfig comes from a query with nothing spliced in. dvConfig2 splices
            // JscwZCBFUFXMQDJJBErrorConfig and ends with a suffix that no other pass uses.
            dvConfig = base.ExecuteDataView(StringTable.kq4RYwmW3S(208666), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            dvConfig2 = base.ExecuteDataView(StringTable.kq4RYwmW3S(215016) + JscwZCBFUFXMQDJJBErrorConfig + StringTable.kq4RYwmW3S(209190), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            base.LoopDanWeiGC(delegate (string DanWeiGCName, string DanWeiGCNo)
            {
                num = ToDecimal(GetDvValue2(dvConfig, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), StringTable.kq4RYwmW3S(253260), null), 0m);
                num2 = ToDecimal(GetDvValue2(dvConfig2, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), "FestPriceJe", null), 0m);
                if (IsPriceError(num, num2))
                {
                    base.InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, StringTable.kq4RYwmW3S(253314), StringTable.kq4RYwmW3S(253348) + DanWeiGCName + StringTable.kq4RYwmW3S(253462), StringTable.kq4RYwmW3S(253492), num2, num, "700", StringTable.kq4RYwmW3S(253522), num - num2, "", "", 0m, 0m, 0m, 0m, 0m, 0m, 0m);
                }
            });
            // Pass 9 reloads dvJC and compares it with a dvGC column chosen by key instead of the
            // literal FestPriceJe.
            dvJC = base.ExecuteDataView(StringTable.kq4RYwmW3S(209236), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            base.LoopDanWeiGC(delegate (string DanWeiGCName, string DanWeiGCNo)
            {
                num = ToDecimal(GetDvValue2(dvJC, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), StringTable.kq4RYwmW3S(253260), null), 0m);
                num2 = ToDecimal(GetDvValue2(dvGC, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), StringTable.kq4RYwmW3S(253530), JscwXMQDHJErrorConfig), 0m);
                if (IsPriceError(num, num2))
                {
                    base.InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, StringTable.kq4RYwmW3S(253314), StringTable.kq4RYwmW3S(253348) + DanWeiGCName + StringTable.kq4RYwmW3S(253540), StringTable.kq4RYwmW3S(253560), num2, num, "700", StringTable.kq4RYwmW3S(235988), num - num2, "", "", 0m, 0m, 0m, 0m, 0m, 0m, 0m);
                }
            });
            // Pass 10 loads both sides fresh and reads the same column key from each view.
            dvJC = base.ExecuteDataView(StringTable.kq4RYwmW3S(228700), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            dvConfig = base.ExecuteDataView(StringTable.kq4RYwmW3S(210444), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            base.LoopDanWeiGC(delegate (string DanWeiGCName, string DanWeiGCNo)
            {
                num = ToDecimal(GetDvValue2(dvJC, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), StringTable.kq4RYwmW3S(253260), null), 0m);
                num2 = ToDecimal(GetDvValue2(dvConfig, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), StringTable.kq4RYwmW3S(253260), null), 0m);
                if (IsPriceError(num, num2))
                {
                    // Unlike the other passes, this one passes key 256240 in the slot where the
                    // others pass 253314. The same key 256352 supplies both the message suffix and
                    // the following text argument.
                    base.InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, StringTable.kq4RYwmW3S(256240), StringTable.kq4RYwmW3S(253348) + DanWeiGCName + StringTable.kq4RYwmW3S(256352), StringTable.kq4RYwmW3S(256352), num2, num, "700", StringTable.kq4RYwmW3S(253616), num - num2, "", "", 0m, 0m, 0m, 0m, 0m, 0m, 0m);
                }
            });
            // IsNullOrEmpty is tested first, so ToLower never runs on a null DQInfo. The
            // comparison then accepts "sx" in any letter case under the current culture.
            if (!string.IsNullOrEmpty(base.DQInfo) && base.DQInfo.ToLower() == "sx")
            {
                dvJC = base.ExecuteDataView(StringTable.kq4RYwmW3S(229014), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
                base.LoopDanWeiGC(delegate (string DanWeiGCName, string DanWeiGCNo)
                {
                    num = ToDecimal(GetDvValue2(dvJC, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), "FestPriceNoFloating", null), 0m);
                    // As in pass 3, the dvGC row must match DanWeiGCNo and also have another
                    // column equal to a fixed string. Both the column and the string differ from
                    // pass 3.
                    num2 = ToDecimal(GetDvValue2(dvGC, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo) && object.Equals(s[StringTable.kq4RYwmW3S(4644)], StringTable.kq4RYwmW3S(4826)), "FestPriceJe", null), 0m);
                    if (IsPriceError(num, num2))
                    {
                        base.InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, StringTable.kq4RYwmW3S(253314), StringTable.kq4RYwmW3S(253348) + DanWeiGCName + StringTable.kq4RYwmW3S(256382), StringTable.kq4RYwmW3S(5388), num2, num, "700", StringTable.kq4RYwmW3S(218290), num - num2, "", "", 0m, 0m, 0m, 0m, 0m, 0m, 0m);
                    }
                });
            }
        }

        /// <summary>
        /// Runs a single pass whose queries depend on DQInfo. The two branches compare in the same
        /// way and pass the same message and text keys. They differ in their queries and in the
        /// first string key given to InsertError_MathError.
        /// </summary>
        protected override void MathCheck2(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            // These views are captured by the callbacks. num and num2 are declared inside each
            // callback here, so no value is shared between items.
            DataView dvGC;
            DataView dvConfig;
            dvGC = null;
            dvConfig = null;
            if (!string.IsNullOrEmpty(base.DQInfo) && base.DQInfo.ToLower() == "sx")
            {
                // AddParas receives an object array in this branch and a List<object> in the
                // other. The contents are BiaoDuanGuid and DanWeiGuid in the same order.
                dvGC = base.ExecuteDataView(StringTable.kq4RYwmW3S(229450), base.AddParas(new object[]
                {
                    BiaoDuanGuid,
                    DanWeiGuid
                }));
                dvConfig = base.ExecuteDataView(StringTable.kq4RYwmW3S(216342), base.AddParas(new object[]
                {
                    BiaoDuanGuid,
                    DanWeiGuid
                }));
                base.LoopDanWeiGC(delegate (string DanWeiGCName, string DanWeiGCNo)
                {
                    decimal num;
                    decimal num2;
                    num = ToDecimal(GetDvValue2(dvGC, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), StringTable.kq4RYwmW3S(253260), null), 0m);
                    num2 = ToDecimal(GetDvValue2(dvConfig, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), "FestPriceJe", null), 0m);
                    if (IsPriceError(num, num2))
                    {
                        // The difference passed is num minus num2. For example, num 800 and num2
                        // 750 give 50.
                        base.InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, StringTable.kq4RYwmW3S(254564), StringTable.kq4RYwmW3S(253348) + DanWeiGCName + StringTable.kq4RYwmW3S(254594), StringTable.kq4RYwmW3S(201126), num2, num, "700", StringTable.kq4RYwmW3S(4964), num - num2, "", "", 0m, 0m, 0m, 0m, 0m, 0m, 0m);
                    }
                });
            }
            else
            {
                // The branch for any other DQInfo value, including null or empty, runs its own
                // pair of queries.
                dvGC = base.ExecuteDataView(StringTable.kq4RYwmW3S(227594), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
                dvConfig = base.ExecuteDataView(StringTable.kq4RYwmW3S(210152), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
                base.LoopDanWeiGC(delegate (string DanWeiGCName, string DanWeiGCNo)
                {
                    decimal num;
                    decimal num2;
                    num = ToDecimal(GetDvValue2(dvGC, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), StringTable.kq4RYwmW3S(253260), null), 0m);
                    num2 = ToDecimal(GetDvValue2(dvConfig, (DataRowView s) => object.Equals(s["DanWeiGCNo"], DanWeiGCNo), "FestPriceJe", null), 0m);
                    if (IsPriceError(num, num2))
                    {
                        base.InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, StringTable.kq4RYwmW3S(256402), StringTable.kq4RYwmW3S(253348) + DanWeiGCName + StringTable.kq4RYwmW3S(254594), StringTable.kq4RYwmW3S(201126), num2, num, "700", StringTable.kq4RYwmW3S(4964), num - num2, "", "", 0m, 0m, 0m, 0m, 0m, 0m, 0m);
                    }
                });
            }
        }

        /// <summary>
        /// Walks the rows of five queries in turn instead of using LoopDanWeiGC. Each error takes
        /// its DanWeiGCName and DanWeiGCNo from the row itself, so one DanWeiGCNo can produce
        /// several errors. zhaobiaoInfoList is reused for each query result.
        /// </summary>
        protected override void MathCheck3(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            decimal num;
            decimal num2;
            DataView zhaobiaoInfoList;
            num = 0m;
            num2 = 0m;
            zhaobiaoInfoList = new DataView();
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(StringTable.kq4RYwmW3S(216638));
            zhaobiaoInfoList = base.ExecuteDataView(stringBuilder.ToString(), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            // An empty result makes Count zero, so the loop records nothing for this query.
            for (int i = 0; i < zhaobiaoInfoList.Count; i++)
            {
                num = base.ToDecimal(zhaobiaoInfoList[i][StringTable.kq4RYwmW3S(212456)], 0m);
                num2 = base.ToDecimal(zhaobiaoInfoList[i][StringTable.kq4RYwmW3S(60318)], 0m);
                if (IsPriceError(num, num2))
                {
                    // Cell values go through ToString, which yields an empty string for DBNull.
                    // This call passes "700" in both code slots and fills the later slots with
                    // further row values instead of zeros.
                    base.InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, zhaobiaoInfoList[i]["DanWeiGCName"].ToString(), zhaobiaoInfoList[i]["DanWeiGCNo"].ToString(), StringTable.kq4RYwmW3S(217294), StringTable.kq4RYwmW3S(217318) + zhaobiaoInfoList[i][StringTable.kq4RYwmW3S(217340)].ToString(), zhaobiaoInfoList[i][StringTable.kq4RYwmW3S(217340)].ToString(), num2, num, "700", "700", num - num2, zhaobiaoInfoList[i][StringTable.kq4RYwmW3S(217362)].ToString(), zhaobiaoInfoList[i][StringTable.kq4RYwmW3S(3846)].ToString(), base.ToDecimal(zhaobiaoInfoList[i][StringTable.kq4RYwmW3S(3812)], 0m), base.ToDecimal(zhaobiaoInfoList[i][StringTable.kq4RYwmW3S(60284)], 0m), 0m, 0m, 0m, 0m, 0m);
                }
            }
            StringBuilder stringBuilder2 = new StringBuilder();
            stringBuilder2.Append(StringTable.kq4RYwmW3S(217388));
            zhaobiaoInfoList = base.ExecuteDataView(stringBuilder2.ToString(), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            for (int j = 0; j < zhaobiaoInfoList.Count; j++)
            {
                // The computed figure is one column times a percentage column divided by 100. For
                // example, 2000 × (15 / 100) = 2000 × 0.15 = 300. If the percentage cell converts
                // to 0m, num is 0.
                num = base.ToDecimal(zhaobiaoInfoList[j][StringTable.kq4RYwmW3S(217764)], 0m) * (base.ToDecimal(zhaobiaoInfoList[j][StringTable.kq4RYwmW3S(3812)], 0m) / 100m);
                num2 = base.ToDecimal(zhaobiaoInfoList[j][StringTable.kq4RYwmW3S(217772)], 0m);
                if (IsPriceError(num, num2))
                {
                    // The same column key 217828 supplies the message suffix, the text argument
                    // and a later slot.
                    base.InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, zhaobiaoInfoList[j]["DanWeiGCName"].ToString(), zhaobiaoInfoList[j]["DanWeiGCNo"].ToString(), StringTable.kq4RYwmW3S(217780), StringTable.kq4RYwmW3S(217800) + zhaobiaoInfoList[j][StringTable.kq4RYwmW3S(217828)].ToString(), zhaobiaoInfoList[j][StringTable.kq4RYwmW3S(217828)].ToString(), num2, num, "700", StringTable.kq4RYwmW3S(4718), num - num2, zhaobiaoInfoList[j][StringTable.kq4RYwmW3S(217828)].ToString(), "", base.ToDecimal(zhaobiaoInfoList[j][StringTable.kq4RYwmW3S(217764)], 0m), base.ToDecimal(zhaobiaoInfoList[j][StringTable.kq4RYwmW3S(52416)], 0m), 0m, 0m, 0m, 0m, 0m);
                }
            }
            StringBuilder stringBuilder3 = new StringBuilder();
            stringBuilder3.Append(StringTable.kq4RYwmW3S(217836));
            zhaobiaoInfoList = base.ExecuteDataView(stringBuilder3.ToString(), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            for (int k = 0; k < zhaobiaoInfoList.Count; k++)
            {
                // Passes 3, 4 and 5 of this method read column 212456 for num. They differ in the
                // query and in the column compared against it.
                num = base.ToDecimal(zhaobiaoInfoList[k][StringTable.kq4RYwmW3S(212456)], 0m);
                num2 = base.ToDecimal(zhaobiaoInfoList[k][StringTable.kq4RYwmW3S(11700)], 0m);
                if (IsPriceError(num, num2))
                {
                    base.InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, zhaobiaoInfoList[k]["DanWeiGCName"].ToString(), zhaobiaoInfoList[k]["DanWeiGCNo"].ToString(), StringTable.kq4RYwmW3S(217294), StringTable.kq4RYwmW3S(218266) + zhaobiaoInfoList[k][StringTable.kq4RYwmW3S(217828)].ToString(), zhaobiaoInfoList[k][StringTable.kq4RYwmW3S(217828)].ToString(), num2, num, "700", StringTable.kq4RYwmW3S(218290), num - num2, zhaobiaoInfoList[k][StringTable.kq4RYwmW3S(217828)].ToString(), zhaobiaoInfoList[k][StringTable.kq4RYwmW3S(11838)].ToString(), base.ToDecimal(zhaobiaoInfoList[k][StringTable.kq4RYwmW3S(218298)], 0m), base.ToDecimal(zhaobiaoInfoList[k][StringTable.kq4RYwmW3S(218310)], 0m), 0m, 0m, 0m, 0m, 0m);
                }
            }
            StringBuilder stringBuilder4 = new StringBuilder();
            stringBuilder4.Append(StringTable.kq4RYwmW3S(218322));
            zhaobiaoInfoList = base.ExecuteDataView(stringBuilder4.ToString(), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            for (int l = 0; l < zhaobiaoInfoList.Count; l++)
            {
                num = base.ToDecimal(zhaobiaoInfoList[l][StringTable.kq4RYwmW3S(212456)], 0m);
                // Passes 4 and 5 compare the same two columns and differ only in their query and
                // message keys.
                num2 = base.ToDecimal(zhaobiaoInfoList[l][StringTable.kq4RYwmW3S(212502)], 0m);
                if (IsPriceError(num, num2))
                {
                    base.InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, zhaobiaoInfoList[l]["DanWeiGCName"].ToString(), zhaobiaoInfoList[l]["DanWeiGCNo"].ToString(), StringTable.kq4RYwmW3S(217294), StringTable.kq4RYwmW3S(218748) + zhaobiaoInfoList[l][StringTable.kq4RYwmW3S(217828)].ToString(), zhaobiaoInfoList[l][StringTable.kq4RYwmW3S(217828)].ToString(), num2, num, "700", StringTable.kq4RYwmW3S(218774), num - num2, zhaobiaoInfoList[l][StringTable.kq4RYwmW3S(217828)].ToString(), zhaobiaoInfoList[l][StringTable.kq4RYwmW3S(11838)].ToString(), base.ToDecimal(zhaobiaoInfoList[l][StringTable.kq4RYwmW3S(8884)], 0m), base.ToDecimal(zhaobiaoInfoList[l][StringTable.kq4RYwmW3S(218782)], 0m), 0m, 0m, 0m, 0m, 0m);
                }
            }
            StringBuilder stringBuilder5 = new StringBuilder();
            stringBuilder5.Append(StringTable.kq4RYwmW3S(218790));
            // This last query result replaces zhaobiaoInfoList, and its rows are checked the same
            // way as pass 4.
            zhaobiaoInfoList = base.ExecuteDataView(stringBuilder5.ToString(), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            for (int m = 0; m < zhaobiaoInfoList.Count; m++)
            {
                num = base.ToDecimal(zhaobiaoInfoList[m][StringTable.kq4RYwmW3S(212456)], 0m);
                num2 = base.ToDecimal(zhaobiaoInfoList[m][StringTable.kq4RYwmW3S(212502)], 0m);
                if (IsPriceError(num, num2))
                {
                    base.InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, zhaobiaoInfoList[m]["DanWeiGCName"].ToString(), zhaobiaoInfoList[m]["DanWeiGCNo"].ToString(), StringTable.kq4RYwmW3S(217294), StringTable.kq4RYwmW3S(219204) + zhaobiaoInfoList[m][StringTable.kq4RYwmW3S(217828)].ToString(), zhaobiaoInfoList[m][StringTable.kq4RYwmW3S(217828)].ToString(), num2, num, "700", StringTable.kq4RYwmW3S(212582), num - num2, zhaobiaoInfoList[m][StringTable.kq4RYwmW3S(217828)].ToString(), zhaobiaoInfoList[m][StringTable.kq4RYwmW3S(11838)].ToString(), base.ToDecimal(zhaobiaoInfoList[m][StringTable.kq4RYwmW3S(8884)], 0m), base.ToDecimal(zhaobiaoInfoList[m][StringTable.kq4RYwmW3S(218782)], 0m), 0m, 0m, 0m, 0m, 0m);
                }
            }
        }

        /// <summary>
        /// Compares two scalar results for the unit and records at most one error per matching
        /// entry. It skips the insert when MethErrorItem already has a row whose danweiGCNo equals
        /// DanWeiGuid and whose Des matches the string from key 8596, which this call also passes.
        /// </summary>
        protected override void MathCheck5(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            string DanWeiNo;
            decimal num;
            decimal num2;
            // DanWeiNo holds DanWeiGuid's value. It serves as the second query parameter and the
            // duplicate filter value, and it is passed in DanWeiGuid's slot.
            DanWeiNo = DanWeiGuid;
            num = 0m;
            num2 = 0m;
            // ExecuteToString returns the scalar as text, and ToDecimal converts it with 0m as the
            // fallback.
            num = base.ToDecimal(base.ExecuteToString(StringTable.kq4RYwmW3S(219230), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiNo })), 0m);
            num2 = base.ToDecimal(base.ExecuteToString(StringTable.kq4RYwmW3S(213412), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiNo })), 0m);
            if (IsPriceError(num, num2))
            {
                // The duplicate test only runs once IsPriceError has flagged the pair. It filters
                // MethErrorItem's default view through GetFilterDv and inserts only when nothing
                // matches.
                if (GetFilterDv(MethErrorItem.DefaultView, (DataRowView s) => object.Equals(s["danweiGCNo"], DanWeiNo) && object.Equals(s["Des"], StringTable.kq4RYwmW3S(8596))).Count == 0)
                {
                    // A fixed name key and an empty DanWeiGCNo are passed, so this error is tied
                    // to the unit rather than to one DanWeiGC item.
                    base.InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiNo, DanWeiName, StringTable.kq4RYwmW3S(213736), "", StringTable.kq4RYwmW3S(213748), StringTable.kq4RYwmW3S(213780), StringTable.kq4RYwmW3S(213796), num2, num, "700", StringTable.kq4RYwmW3S(8596), num - num2, "", "", 0m, 0m, 0m, 0m, 0m, 0m, 0m);
                }
            }
        }

        /// <summary>
        /// Compares a scalar with a second scalar that may be missing. A null or empty second
        /// result ends the check with nothing recorded.
        /// </summary>
        protected override void MathCheckTBInfo(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            decimal num;
            decimal num2;
            num = 0m;
            num2 = 0m;
            num = base.ToDecimal(base.ExecuteToString(StringTable.kq4RYwmW3S(229954), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid })), 0m);
            // Query 219678 runs once here to test for emptiness and again below to get the value,
            // so it executes twice whenever a value exists.
            string value = base.ExecuteToString(StringTable.kq4RYwmW3S(219678), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid }));
            if (string.IsNullOrEmpty(value))
            {
                return;
            }
            num2 = base.ToDecimal(base.ExecuteToString(StringTable.kq4RYwmW3S(219678), base.AddParas(new List<object> { BiaoDuanGuid, DanWeiGuid })), 0m);
            // IsPriceError runs first, so the Select only happens when the pair is flagged. Single
            // quotes are doubled for DataTable filter syntax, so a'b becomes 'a''b', and a null
            // DanWeiGuid becomes ''. Any row with that danweiGCNo blocks the insert whatever its
            // Des, which is broader than MathCheck5's test.
            if (IsPriceError(num, num2) && MethErrorItem.Select("danweiGCNo='" + (DanWeiGuid ?? string.Empty).Replace("'", "''") + "'").Length == 0)
            {
                // Key 219964 supplies both the message and the text argument, and the difference
                // is num minus num2.
                base.InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, StringTable.kq4RYwmW3S(213736), "", StringTable.kq4RYwmW3S(219934), StringTable.kq4RYwmW3S(219964), StringTable.kq4RYwmW3S(219964), num2, num, "700", StringTable.kq4RYwmW3S(219998), num - num2, "", "", 0m, 0m, 0m, 0m, 0m, 0m, 0m);
            }
        }
    }
}
