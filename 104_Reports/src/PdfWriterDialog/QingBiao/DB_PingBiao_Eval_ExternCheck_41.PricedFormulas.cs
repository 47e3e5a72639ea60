/*
 * Turns a formula's custom function name into a decimal total for one unit. GetTouBiaoPriced
 * compares the name against texts looked up by id and picks one or two query ids. It hands them to
 * QueryPricedSum, either directly or through QueryPricedSumByDatabase when the statement text
 * depends on the database type. QueryPricedSum builds SQL from looked-up fragments and the
 * quote-escaped BiaoDuanGuid, DanWeiGuid and DanWeiGCNo values, runs it with ExecuteDataView and
 * reads one column of the first row. Function names, SQL fragments and the column name all come
 * from StringResources.StringTable through GetPricedText, and no state is kept between calls.
 */
using System;
using System.Data;
using System.Text;
using Alvorio.PingBiao.QingBiao.Eco;

namespace PdfWriterDialog.QingBiao
{
    /// <summary>
    /// 计算公式类
    /// </summary>
    public partial class DB_PingBiao_Eval_ExternCheck_41 : Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_ExternCheck
    {
        /// <summary>
        /// 取值公式中使用的自定义方法
        /// </summary>
        /// <param name="name">使用的方法名</param>
        /// <param name="DanWeiGuid">单位GUID</param>
        /// <param name="DanWeiGCNo">单位工程编号</param>
        /// <returns>返回公式取值</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual decimal GetTouBiaoPriced(string name, string DanWeiGuid, string DanWeiGCNo)
        {
            // Stays 0 when the name matches no branch, so an unknown name, or null, yields 0
            // instead of an error.
            decimal value = 0;
            // Branches are tested top to bottom with ordinal string equality against table text.
            // The first match wins, so if two ids resolved to the same text, the later branch
            // would never be taken.
            if (name == GetPricedText(315108))
            {
                // One statement, closed with the default tail 24740 by the three-argument
                // overload.
                value = QueryPricedSum(315124, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(315318))
            {
                // Each half is its own query, so this case costs two round trips. The total equals
                // the 315670 branch plus the 315690 branch below.
                decimal temp = QueryPricedSum(315334, DanWeiGuid, DanWeiGCNo);
                decimal temp1 = QueryPricedSum(315484, DanWeiGuid, DanWeiGCNo);
                // Worked example: 120.5 from the first query and an empty column (read as 0) from
                // the second give 120.5.
                value = temp + temp1;
            }
            else if (name == GetPricedText(315670))
            {
                value = QueryPricedSum(315334, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(315690))
            {
                value = QueryPricedSum(315484, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(21500))
            {
                // From here on, each half of a two-part sum picks Access or non-Access statement
                // text. Every such case except the 267194 branch also exists as two single-value
                // branches further down; this one matches the 328162 and 328614 branches. A
                // changed query id must therefore be changed in both places to keep the totals
                // consistent.
                decimal temp = QueryPricedSumByDatabase(315710, 316162, DanWeiGuid, DanWeiGCNo);
                decimal temp1 = QueryPricedSumByDatabase(315936, 316374, DanWeiGuid, DanWeiGCNo);
                // Either half can be 0 on its own when its column comes back empty, so a nonzero
                // total does not mean both parts had data.
                value = temp + temp1;
            }
            else if (name == GetPricedText(21510))
            {
                decimal temp = QueryPricedSumByDatabase(316586, 317050, DanWeiGuid, DanWeiGCNo);
                decimal temp1 = QueryPricedSumByDatabase(316818, 317268, DanWeiGuid, DanWeiGCNo);
                value = temp + temp1;
            }
            else if (name == GetPricedText(254032))
            {
                decimal temp = QueryPricedSumByDatabase(317486, 317894, DanWeiGuid, DanWeiGCNo);
                decimal temp1 = QueryPricedSumByDatabase(317690, 318084, DanWeiGuid, DanWeiGCNo);
                value = temp + temp1;
            }
            else if (name == GetPricedText(254054))
            {
                decimal temp = QueryPricedSumByDatabase(318274, 318682, DanWeiGuid, DanWeiGCNo);
                decimal temp1 = QueryPricedSumByDatabase(318478, 318872, DanWeiGuid, DanWeiGCNo);
                value = temp + temp1;
            }
            else if (name == GetPricedText(28418))
            {
                decimal temp = QueryPricedSumByDatabase(309382, 309602, DanWeiGuid, DanWeiGCNo);
                decimal temp1 = QueryPricedSumByDatabase(309808, 310028, DanWeiGuid, DanWeiGCNo);
                value = temp + temp1;
            }
            else if (name == GetPricedText(28332))
            {
                decimal temp = QueryPricedSumByDatabase(319062, 319522, DanWeiGuid, DanWeiGCNo);
                decimal temp1 = QueryPricedSumByDatabase(319292, 319738, DanWeiGuid, DanWeiGCNo);
                value = temp + temp1;
            }
            else if (name == GetPricedText(319954))
            {
                decimal temp = QueryPricedSumByDatabase(319966, 320378, DanWeiGuid, DanWeiGCNo);
                decimal temp1 = QueryPricedSumByDatabase(320172, 320570, DanWeiGuid, DanWeiGCNo);
                value = temp + temp1;
            }
            else if (name == GetPricedText(320762))
            {
                decimal temp = QueryPricedSumByDatabase(320774, 321186, DanWeiGuid, DanWeiGCNo);
                decimal temp1 = QueryPricedSumByDatabase(320980, 321378, DanWeiGuid, DanWeiGCNo);
                value = temp + temp1;
            }
            else if (name == GetPricedText(321570))
            {
                decimal temp = QueryPricedSumByDatabase(321582, 321994, DanWeiGuid, DanWeiGCNo);
                decimal temp1 = QueryPricedSumByDatabase(321788, 322186, DanWeiGuid, DanWeiGCNo);
                value = temp + temp1;
            }
            else if (name == GetPricedText(322378))
            {
                decimal temp = QueryPricedSumByDatabase(322390, 322802, DanWeiGuid, DanWeiGCNo);
                decimal temp1 = QueryPricedSumByDatabase(322596, 322994, DanWeiGuid, DanWeiGCNo);
                value = temp + temp1;
            }
            else if (name == GetPricedText(323186))
            {
                decimal temp = QueryPricedSumByDatabase(323198, 323610, DanWeiGuid, DanWeiGCNo);
                decimal temp1 = QueryPricedSumByDatabase(323404, 323802, DanWeiGuid, DanWeiGCNo);
                value = temp + temp1;
            }
            else if (name == GetPricedText(323994))
            {
                decimal temp = QueryPricedSumByDatabase(324006, 324418, DanWeiGuid, DanWeiGCNo);
                decimal temp1 = QueryPricedSumByDatabase(324212, 324610, DanWeiGuid, DanWeiGCNo);
                value = temp + temp1;
            }
            else if (name == GetPricedText(39344))
            {
                decimal temp = QueryPricedSumByDatabase(324802, 325278, DanWeiGuid, DanWeiGCNo);
                decimal temp1 = QueryPricedSumByDatabase(325040, 325502, DanWeiGuid, DanWeiGCNo);
                value = temp + temp1;
            }
            else if (name == GetPricedText(3868))
            {
                decimal temp = QueryPricedSumByDatabase(325726, 326158, DanWeiGuid, DanWeiGCNo);
                decimal temp1 = QueryPricedSumByDatabase(325942, 326360, DanWeiGuid, DanWeiGCNo);
                value = temp + temp1;
            }
            else if (name == GetPricedText(267194))
            {
                // Unlike the other two-part cases, neither half of this sum is offered as a
                // single-value branch below.
                decimal temp = QueryPricedSumByDatabase(326562, 326970, DanWeiGuid, DanWeiGCNo);
                decimal temp1 = QueryPricedSumByDatabase(326766, 327160, DanWeiGuid, DanWeiGCNo);
                value = temp + temp1;
            }
            else if (name == GetPricedText(49274))
            {
                decimal temp = QueryPricedSumByDatabase(327350, 327770, DanWeiGuid, DanWeiGCNo);
                decimal temp1 = QueryPricedSumByDatabase(327560, 327966, DanWeiGuid, DanWeiGCNo);
                value = temp + temp1;
            }
            else if (name == GetPricedText(328162))
            {
                // Branches 328162 through 328424 return, in the same order, the first halves of
                // the two-part sums above, except the 267194 case. Their id pairs must stay
                // identical to those sums.
                value = QueryPricedSumByDatabase(315710, 316162, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328180))
            {
                value = QueryPricedSumByDatabase(316586, 317050, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328198))
            {
                value = QueryPricedSumByDatabase(317486, 317894, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328216))
            {
                value = QueryPricedSumByDatabase(318274, 318682, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328234))
            {
                value = QueryPricedSumByDatabase(309382, 309602, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328252))
            {
                value = QueryPricedSumByDatabase(319062, 319522, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328270))
            {
                value = QueryPricedSumByDatabase(319966, 320378, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328290))
            {
                value = QueryPricedSumByDatabase(320774, 321186, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328310))
            {
                value = QueryPricedSumByDatabase(321582, 321994, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328330))
            {
                value = QueryPricedSumByDatabase(322390, 322802, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328350))
            {
                value = QueryPricedSumByDatabase(323198, 323610, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328370))
            {
                value = QueryPricedSumByDatabase(324006, 324418, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328390))
            {
                value = QueryPricedSumByDatabase(324802, 325278, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328408))
            {
                value = QueryPricedSumByDatabase(325726, 326158, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328424))
            {
                value = QueryPricedSumByDatabase(327350, 327770, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328446))
            {
                // One statement not shared with any other branch, closed with the default tail.
                value = QueryPricedSum(328468, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(343024))
            {
                value = QueryPricedSum(343048, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328614))
            {
                // Branches 328614 through 328932 return, in the same order, the second halves of
                // the two-part sums above, matching their id pairs.
                value = QueryPricedSumByDatabase(315936, 316374, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328636))
            {
                value = QueryPricedSumByDatabase(316818, 317268, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328658))
            {
                value = QueryPricedSumByDatabase(317690, 318084, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328680))
            {
                value = QueryPricedSumByDatabase(318478, 318872, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328702))
            {
                value = QueryPricedSumByDatabase(309808, 310028, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328724))
            {
                value = QueryPricedSumByDatabase(319292, 319738, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328746))
            {
                value = QueryPricedSumByDatabase(320172, 320570, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328770))
            {
                value = QueryPricedSumByDatabase(320980, 321378, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328794))
            {
                value = QueryPricedSumByDatabase(321788, 322186, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328818))
            {
                value = QueryPricedSumByDatabase(322596, 322994, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328842))
            {
                value = QueryPricedSumByDatabase(323404, 323802, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328866))
            {
                value = QueryPricedSumByDatabase(324212, 324610, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328890))
            {
                value = QueryPricedSumByDatabase(325040, 325502, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328912))
            {
                value = QueryPricedSumByDatabase(325942, 326360, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328932))
            {
                value = QueryPricedSumByDatabase(327560, 327966, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(328958))
            {
                // Only this branch and the 264056 branch pass their own closing fragment instead
                // of the default 24740, so their statements end differently from all the others.
                value = QueryPricedSum(328974, 329156, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(2326))
            {
                value = QueryPricedSum(329248, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(277414))
            {
                value = QueryPricedSum(329426, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(264056))
            {
                value = QueryPricedSum(329590, 329740, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(278486))
            {
                value = QueryPricedSum(329802, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(277610))
            {
                value = QueryPricedSum(329968, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(6184))
            {
                value = QueryPricedSum(330120, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(16990))
            {
                value = QueryPricedSum(330270, DanWeiGuid, DanWeiGCNo);
            }
            else if (name == GetPricedText(16402))
            {
                value = QueryPricedSum(330424, DanWeiGuid, DanWeiGCNo);
            }
            // Single exit point; every branch only assigns value, so exactly one query path, or
            // none, runs per call.
            return value;
        }

        /// <summary>
        /// 按数据库类型选择汇总语句并取值
        /// </summary>
        private decimal QueryPricedSumByDatabase(int accessSqlId, int otherSqlId, string DanWeiGuid, string DanWeiGCNo)
        {
            // Access is tested first, and only Access receives accessSqlId. SQLite and any other
            // database both get otherSqlId, so the database check changes the result only between
            // Access and non-Access. The type is checked on every call, not cached.
            if (IsAccess())
            {
                return QueryPricedSum(accessSqlId, DanWeiGuid, DanWeiGCNo);
            }
            else if (IsSqlite())
            {
                return QueryPricedSum(otherSqlId, DanWeiGuid, DanWeiGCNo);
            }
            else
            {
                // Same id as the SQLite branch.
                return QueryPricedSum(otherSqlId, DanWeiGuid, DanWeiGCNo);
            }
        }

        /// <summary>
        /// 执行汇总语句并取值
        /// </summary>
        private decimal QueryPricedSum(int sqlId, string DanWeiGuid, string DanWeiGCNo)
        {
            // Supplies 24740 as the closing fragment, so every caller with a single query id
            // shares the same statement tail. A caller needing another tail must call the
            // four-argument overload directly.
            return QueryPricedSum(sqlId, 24740, DanWeiGuid, DanWeiGCNo);
        }

        /// <summary>
        /// 执行汇总语句并取值，空值按0计
        /// </summary>
        private decimal QueryPricedSum(int sqlId, int tailSqlId, string DanWeiGuid, string DanWeiGCNo)
        {
            // The statement is built as head text, BiaoDuanGuid, fragment 59802, DanWeiGuid,
            // fragment 182542, DanWeiGCNo, then the tail. Each value has its quotes doubled, and a
            // null value concatenates as empty text. BiaoDuanGuid comes from the instance, so it
            // must be set before any formula is evaluated.
            DataView dv = base.ExecuteDataView(GetPricedText(sqlId) + EscapeSqlValue(BiaoDuanGuid) + GetPricedText(59802) + EscapeSqlValue(DanWeiGuid) + GetPricedText(182542) + EscapeSqlValue(DanWeiGCNo) + GetPricedText(tailSqlId));
            // The result column name is also looked up, so every statement must alias its sum to
            // the same name.
            string column = GetPricedText(315310);
            // Only the first row is read, and an empty view makes dv[0] throw instead of returning
            // 0. DBNull and empty values convert to an empty string and yield 0. Any other value
            // goes through Convert.ToDecimal, so non-numeric text throws a FormatException.
            return string.IsNullOrEmpty(System.Convert.ToString(dv[0][column])) ? 0 : System.Convert.ToDecimal(dv[0][column]);
        }

        /// <summary>
        /// Every function name, SQL fragment and column name in this class passes through here. The
        /// id is only a key into the string table, so the text a branch compares or runs is
        /// whatever the table holds for that id.
        /// </summary>
        private static string GetPricedText(int id)
        {
            return StringResources.StringTable.GetString(id);
        }

        private static string EscapeSqlValue(string text)
        {
            // Doubles each single quote so the value stays literal text inside a quoted SQL
            // string, e.g. a'b becomes a''b. Null is returned unchanged and later concatenates as
            // empty.
            return text == null ? null : text.Replace("'", "''");
        }
    }
}
