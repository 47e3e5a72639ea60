/*
 * Turns a table cell's configured rule into display text for one data row, in two private methods
 * of the CreatePdf class. Both read the rule from the cell's attributes and branch on its prefix:
 * Unit, Details, Details-Parent, func, or a plain field reference. They read values through
 * dataCommon, FilterDwgcs and ResolveDataList, then shape the result with FormatValue and optional
 * format attributes. Both write selectors onto the cell, and func evaluation also rewrites the
 * rule attribute, so the cell carries state from one call to the next. On any exception the func
 * rule is put back, the failure is logged and null is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;
using System.Linq;
using System.Text.RegularExpressions;
using Alvorio.ImportMem;
using PdfTableModels;

namespace Alvorio.CreatePdf
{
    public partial class CreatePdf : ICreatePdf, IInit
    {
        /// <summary>
        /// Receives the cell's text and the exception whenever either resolver fails.
        /// </summary>
        private ClassLog logger;
        /// <summary>
        /// Provides every field read: GetKeyString and GetKeyDecimal_Lambda read a named field with
        /// an optional parameter, and GetStrFun and GetStrFun_Dwgc build selectors that are then
        /// stored on the cell.
        /// </summary>
        private DataCommon dataCommon;
        /// <summary>
        /// 根据指定方式搜索参数值
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string ResolveCellValue(object m, TableCell o)
        {
            // Doubles as the out target of TryGetValue and as the result, so when neither rule
            // attribute exists it ends up null and the final return turns it into an empty string.
            string str = "";
            bool IsDistinct = false;
            // Set only once a func rule starts evaluating, so the catch block knows whether there
            // is a rule to put back.
            string funcRule = null;
            try
            {
                if (o.GetAttributes().TryGetValue("convertParameterValue", out str))
                {
                    if (str.StartsWithEx("Unit;"))
                    {
                        str = str.Substring(7);
                    }
                    else if (str.StartsWithEx("Details;"))
                    {
                        // Only the presence of distinct matters; its value is not read. The keys
                        // list is shared by all ';' parts, so a key emitted by an earlier part is
                        // also skipped in later parts.
                        if (o.GetAttributes().ContainsKey("distinct"))
                        {
                            IsDistinct = true;
                        }
                        str = str.Substring("Details;".Length);
                        // Only a QingBiaoData row expands the rule into joined keys. For any other
                        // row type, str stays as the rule text after the prefix and goes straight
                        // to FormatValue.
                        if (m is QingBiaoData)
                        {
                            // Each ';' part is one list query passed to ResolveDataList. Within a
                            // part, comma field 3 names the field to read and an optional field 4
                            // is its parameter.
                            string[] matchs = str.Split(';');
                            string stemp = "";
                            List<string> keys = new List<string>();
                            foreach (var match in matchs)
                            {
                                string[] strs = match.Split(',');
                                var temps = ResolveDataList(m, match, null);
                                // With topsplit, each key is followed by that separator. Example:
                                // keys A, B, A with distinct and topsplit '/' build 'A/B/', and
                                // the trim below turns it into 'A/B'.
                                if (o.GetAttributes().ContainsKey("topsplit"))
                                {
                                    foreach (var temp in temps)
                                    {
                                        string key = dataCommon.GetKeyString(temp, strs[3], strs.Length == 5 ? strs[4] : "");
                                        if (!IsDistinct || !keys.Contains(key))
                                        {
                                            stemp += key + o.GetAttributes()["topsplit"];
                                            keys.Add(key);
                                        }
                                    }
                                    // ReferenceEquals is true on the array's final element, so the
                                    // trailing separator is cut once, after the last part has been
                                    // appended. A blank separator is never trimmed.
                                    if (ReferenceEquals(match, matchs[matchs.Length - 1]) && stemp.LastIndexOf(o.GetAttributes()["topsplit"]) != -1 && !string.IsNullOrWhiteSpace(o.GetAttributes()["topsplit"]))
                                    {
                                        stemp = stemp.Substring(0, stemp.LastIndexOf(o.GetAttributes()["topsplit"]));
                                    }
                                }
                                else
                                {
                                    // Without topsplit, each key is followed by '、' and nothing is
                                    // trimmed, so keys A and B give 'A、B、'.
                                    foreach (var temp in temps)
                                    {
                                        string key = dataCommon.GetKeyString(temp, strs[3], strs.Length == 5 ? strs[4] : "");
                                        if (!IsDistinct || !keys.Contains(key))
                                        {
                                            stemp += key + "、";
                                            keys.Add(key);
                                        }
                                    }
                                }
                            }
                            str = stemp;
                        }
                        str = FormatValue(o, str);
                        return str ?? "";
                    }
                    else if (str.StartsWithEx("func"))
                    {
                        string stmp = str;
                        stmp = stmp.Substring(4);
                        // The text after 'func' is an arithmetic expression. Splitting it on
                        // operators and parentheses yields the operand tokens, for example
                        // 'func(Je+Se)/2' gives '', 'Je', 'Se', '' and '2'.
                        char[] parms = new char[] { '+', '-', '*', '/', '(', ')' };
                        funcRule = str;
                        foreach (var parm in stmp.Split(parms))
                        {
                            // The pattern is not anchored. A token with a digit or a dot anywhere
                            // in it is kept as a literal, and only non-empty tokens with neither
                            // are looked up as fields.
                            if (!string.IsNullOrEmpty(parm) && !Regex.IsMatch(parm, @"(\d|\.)+"))
                            {
                                if (m is ReportData)
                                {
                                    // The cell's rule attribute is overwritten with each operand
                                    // while it is resolved. Line 119 writes the full rule back, so
                                    // a later call still sees the "func" rule. If an operand
                                    // throws, the catch writes the full rule back.
                                    o.GetAttributes()["convertParameterValue"] = parm;
                                    // An operand may carry a parameter after a comma, as in
                                    // 'Je,x'. The selector built from it reads that field from the
                                    // row, and its text replaces every occurrence of the token in
                                    // the expression.
                                    var splistpArray = parm.Split(',');
                                    o.SetTextSelector(dataCommon.GetStrFun_Dwgc(splistpArray[0], splistpArray.Length > 1 ? splistpArray[1] : ""));
                                    stmp = stmp.Replace(parm, o.GetTextSelector().Invoke(m as ReportData));
                                }
                                else if (m is QingBiaoData)
                                {
                                    o.GetAttributes()["convertParameterValue"] = parm;
                                    var splistpArray = parm.Split(',');
                                    o.SetRowTextSelector(dataCommon.GetStrFun(splistpArray[0], splistpArray.Length > 1 ? splistpArray[1] : ""));
                                    stmp = stmp.Replace(parm, o.GetRowTextSelector().Invoke(m as QingBiaoData));
                                }
                                else
                                {
                                    // Rows of any other type get zero for every field operand, so
                                    // the expression still evaluates.
                                    stmp = stmp.Replace(parm, "0");
                                }
                            }
                        }
                        o.GetAttributes()["convertParameterValue"] = str;
                        // DataTable.Compute evaluates the substituted text. Continuing the example
                        // with Je 10 and Se 3, '(10+3)/2' computes to 6.5, which FormatValue then
                        // shapes; no format attribute is applied on this path.
                        var result = new DataTable().Compute(stmp, "");
                        stmp = FormatValue(o, result.ToString());
                        return stmp;
                    }
                    else
                    {
                        // A plain rule has the form 'field' or 'field,parameter'. A row of none of
                        // these three types keeps the rule text itself as its value.
                        if (m is XmData)
                        {
                            var splistpArray = str.Split(',');
                            str = dataCommon.GetKeyString(m as XmData, splistpArray[0], splistpArray.Length == 2 ? splistpArray[1] : "");
                        }
                        if (m is ReportData)
                        {
                            var splistpArray = str.Split(',');
                            str = dataCommon.GetKeyString(m as ReportData, splistpArray[0], splistpArray.Length == 2 ? splistpArray[1] : "");
                        }
                        if (m is QingBiaoData)
                        {
                            var splistpArray = str.Split(',');
                            str = dataCommon.GetKeyString(m as QingBiaoData, splistpArray[0], splistpArray.Length == 2 ? splistpArray[1] : "");
                        }
                    }
                    str = FormatValue(o, str);
                    string oformat = null;
                    // A format attribute is a composite format string that wraps the value. A
                    // value of exactly '0', or an empty one, becomes an empty cell instead.
                    // Example: '{0} m' turns '12' into '12 m' and '0' into ''.
                    if (o.GetAttributes().TryGetValue("format", out oformat))
                    {
                        if (str != "0" && !string.IsNullOrEmpty(str))
                        {
                            str = string.Format(oformat, str);
                        }
                        else
                        {
                            str = "";
                        }
                    }
                    return str ?? "";
                }
                // sumParameterValue is checked only when convertParameterValue is absent. It lists
                // ';'-separated queries: part 0 names the source, part 3 the decimal field and an
                // optional part 4 its parameter. All matching values are added into one decimal.
                if (o.GetAttributes().TryGetValue("sumParameterValue", out str))
                {
                    if (m is XmData)
                    {
                        string[] matchArrays = str.Split(';');
                        decimal sumtemp = 0;
                        foreach (var matchs in matchArrays)
                        {
                            string[] strs = matchs.Split(',');
                            string sstr = strs[0];
                            // A part whose source is neither Dwgc nor QingBiao adds nothing.
                            switch (sstr)
                            {
                                case "Dwgc":
                                    // For an XmData row, Dwgc parts are filtered by FilterDwgcs,
                                    // while QingBiao parts go through ResolveDataList.
                                    var temps1 = FilterDwgcs(m as XmData, matchs);
                                    foreach (var temp in temps1)
                                    {
                                        sumtemp += dataCommon.GetKeyDecimal_Lambda(temp, strs[3], strs.Length == 5 ? strs[4] : "");
                                    }
                                    break;
                                case "QingBiao":
                                    var temps = ResolveDataList(m, matchs, null);
                                    foreach (var temp in temps)
                                    {
                                        sumtemp += dataCommon.GetKeyDecimal_Lambda(temp, strs[3], strs.Length == 5 ? strs[4] : "");
                                    }
                                    break;
                            }
                        }
                        str = sumtemp.ToString();
                    }
                    else if (m is ReportData || m is QingBiaoData)
                    {
                        // A ReportData row with Lb 2 sums Dwgc parts over its own Children without
                        // filtering them. Its QingBiao parts still go through ResolveDataList.
                        if (m is ReportData && (m as ReportData).Lb == 2)
                        {
                            string[] matchArrays = str.Split(';');
                            decimal sumtemp = 0;
                            foreach (var matchs in matchArrays)
                            {
                                string[] strs = matchs.Split(',');
                                string sstr = strs[0];
                                switch (sstr)
                                {
                                    case "Dwgc":
                                        foreach (var temp in (m as ReportData).Children)
                                        {
                                            sumtemp += dataCommon.GetKeyDecimal_Lambda(temp, strs[3], strs.Length == 5 ? strs[4] : "");
                                        }
                                        break;
                                    case "QingBiao":
                                        var temps = ResolveDataList(m, matchs, null);
                                        foreach (var temp in temps)
                                        {
                                            sumtemp += dataCommon.GetKeyDecimal_Lambda(temp, strs[3], strs.Length == 5 ? strs[4] : "");
                                        }
                                        break;
                                }
                            }
                            str = sumtemp.ToString();
                        }
                        else
                        {
                            string[] matchArrays = str.Split(';');
                            decimal sumtemp = 0;
                            foreach (var matchs in matchArrays)
                            {
                                string[] strs = matchs.Split(',');
                                // Every other ReportData or QingBiaoData row sends each part to
                                // ResolveDataList whatever its source name is.
                                var temps = ResolveDataList(m, matchs, null);
                                bool IsTopSpecific = false;
                                // A TopSpecific part has one extra leading field, so the fields
                                // after the first comma are split again to keep the field name at
                                // index 3. Example: 'TopSpecific,QingBiao,a,b,Je' gives strs
                                // 'QingBiao','a','b','Je', which reads Je.
                                if (matchs.StartsWithEx("TopSpecific"))
                                {
                                    int istart = matchs.IndexOf(',');
                                    strs = matchs.Substring(matchs.IndexOf(',') + 1, matchs.Length - 1 - istart).Split(',');
                                }

                                string TopSumType = "";
                                bool IsOnlyParentCountItem = false;
                                // TopSumType NoChildren skips any item that has an ancestor in the
                                // same list, so only the topmost listed items are summed. Example:
                                // a listed parent of 100 with listed children of 60 and 40 adds
                                // 100, not 200.
                                if (o.GetAttributes().TryGetValue("TopSumType", out TopSumType))
                                {
                                    if (TopSumType == "NoChildren")
                                    {
                                        IsOnlyParentCountItem = true;
                                    }
                                }

                                foreach (var temp in temps)
                                {
                                    if (IsOnlyParentCountItem)
                                    {
                                        bool IsHasParent = false;
                                        List<QingBiaoData> parents = new List<QingBiaoData>();
                                        // GetAllParent fills parents through the ref list. An item
                                        // with no ancestors is always summed.
                                        dataCommon.GetAllParent(temp, ref parents);
                                        if (parents.Count > 0)
                                        {
                                            foreach (var parent in parents)
                                            {
                                                if (temps.Contains(parent))
                                                {
                                                    IsHasParent = true;
                                                    break;
                                                }

                                            }

                                            if (IsHasParent)
                                            {
                                                continue;
                                            }

                                        }
                                    }

                                    sumtemp += dataCommon.GetKeyDecimal_Lambda(temp, strs[3], strs.Length == 5 ? strs[4] : "");
                                }
                            }
                            // decimal.ToString uses the current culture and keeps the scale
                            // produced by the additions, so 1.10 plus 2.20 prints '3.30'.
                            str = sumtemp.ToString();
                        }
                    }
                    str = FormatValue(o, str);
                    string oformat = null;
                    if (o.GetAttributes().TryGetValue("format", out oformat))
                    {
                        if (str != "0" && !string.IsNullOrEmpty(str))
                        {
                            str = string.Format(oformat, str);
                        }
                        else
                        {
                            str = "";
                        }
                    }
                    else if (o.GetAttributes().TryGetValue("formatit", out oformat))
                    {
                        if (str == "0")
                        {
                            str = string.Format(oformat, "");
                        }
                        else if (!string.IsNullOrEmpty(str))
                        {
                            str = string.Format(oformat, str);
                        }
                    }
                    return str ?? "";
                }
                // Reached when the cell has neither rule attribute.
                return str ?? "";
            }
            catch (Exception ex)
            {
                if (funcRule != null)
                {
                    o.GetAttributes()["convertParameterValue"] = funcRule;
                }
                // The cell and the exception are logged, and null is returned rather than the
                // empty string of the normal paths.
                logger.WriteLog("当前获取配置信息失败：" + o.ToString());
                logger.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据指定方式搜索参数值
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string ResolveCellText(object m, TableCell o)
        {

            // Set only while a func rule is being evaluated, for the catch block to put back.
            string funcRule = null;
            try
            {
                string str = "";
                // Uses the same prefix dispatch as ResolveCellValue, but Details rules sum instead
                // of joining keys. There is no sumParameterValue handling, so a cell without
                // convertParameterValue yields an empty string.
                if (o.GetAttributes().TryGetValue("convertParameterValue", out str))
                {
                    if (str.StartsWithEx("Unit;"))
                    {
                        // The text left after the prefix is returned as is, without FormatValue or
                        // any format attribute.
                        str = str.Substring(7);
                    }
                    else if (str.StartsWithEx("func"))
                    {
                        string stmp = str;
                        stmp = stmp.Substring(4);
                        char[] parms = new char[] { '+', '-', '*', '/', '(', ')' };
                        funcRule = str;
                        // Evaluated just as in ResolveCellValue, including the temporary rewrite
                        // of the rule attribute for each operand and its restore after the loop.
                        foreach (var parm in stmp.Split(parms))
                        {
                            if (!string.IsNullOrEmpty(parm) && !Regex.IsMatch(parm, @"(\d|\.)+"))
                            {
                                if (m is ReportData)
                                {
                                    o.GetAttributes()["convertParameterValue"] = parm;
                                    var splistpArray = parm.Split(',');
                                    o.SetTextSelector(dataCommon.GetStrFun_Dwgc(splistpArray[0], splistpArray.Length > 1 ? splistpArray[1] : ""));
                                    stmp = stmp.Replace(parm, o.GetTextSelector().Invoke(m as ReportData));
                                }
                                else if (m is QingBiaoData)
                                {
                                    o.GetAttributes()["convertParameterValue"] = parm;
                                    var splistpArray = parm.Split(',');
                                    o.SetRowTextSelector(dataCommon.GetStrFun(splistpArray[0], splistpArray.Length > 1 ? splistpArray[1] : ""));
                                    stmp = stmp.Replace(parm, o.GetRowTextSelector().Invoke(m as QingBiaoData));
                                }
                                else
                                {
                                    stmp = stmp.Replace(parm, "0");
                                }
                            }
                        }
                        o.GetAttributes()["convertParameterValue"] = str;
                        var result = new DataTable().Compute(stmp, "");
                        stmp = FormatValue(o, result.ToString());
                        return stmp;
                    }
                    else if (str.StartsWithEx("Details;"))
                    {
                        // An XmData row dispatches each part on its source name, as the
                        // sumParameterValue path does: Dwgc through FilterDwgcs, QingBiao through
                        // ResolveDataList, anything else adds nothing.
                        if (m is XmData)
                        {
                            string[] matchs = str.Split(';');
                            decimal stemp = 0;
                            foreach (var match in matchs)
                            {
                                string[] strs = match.Split(',');
                                string sstr = strs[0];
                                switch (sstr)
                                {
                                    case "Dwgc":
                                        var temps1 = FilterDwgcs(m as XmData, match);
                                        foreach (var temp in temps1)
                                        {
                                            stemp += dataCommon.GetKeyDecimal_Lambda(temp, strs[3], strs.Length == 5 ? strs[4] : "");
                                        }
                                        break;
                                    case "QingBiao":
                                        var temps = ResolveDataList(m, match, null);
                                        foreach (var temp in temps)
                                        {
                                            stemp += dataCommon.GetKeyDecimal_Lambda(temp, strs[3], strs.Length == 5 ? strs[4] : "");
                                        }
                                        break;
                                }
                            }
                            // Converting through double and back drops trailing zeros and keeps at
                            // most 15 significant digits, so a sum of 1.10 and 2.20 prints '3.3'
                            // rather than '3.30'.
                            str = ((decimal)(double)stemp).ToString();
                        }
                        else if (m is ReportData || m is QingBiaoData)
                        {
                            // For ReportData and QingBiaoData rows, every part goes to
                            // ResolveDataList and field 3 of the part is summed over the returned
                            // list.
                            string[] matchs = str.Split(';');
                            decimal stemp = 0;
                            foreach (var match in matchs)
                            {
                                string[] strs = match.Split(',');
                                var temps = ResolveDataList(m, match, null);
                                foreach (var temp in temps)
                                {
                                    stemp += dataCommon.GetKeyDecimal_Lambda(temp, strs[3], strs.Length == 5 ? strs[4] : "");
                                }
                            }
                            str = ((decimal)(double)stemp).ToString();
                        }
                        // The format attribute follows the same rule as elsewhere: a '0' or empty
                        // result becomes an empty cell.
                        str = FormatValue(o, str);
                        string oformat4 = null;
                        if (o.GetAttributes().TryGetValue("format", out oformat4))
                        {
                            if (str != "0" && !string.IsNullOrEmpty(str))
                            {
                                str = string.Format(oformat4, str);
                            }
                            else
                            {
                                str = "";
                            }
                        }
                        return str ?? "";
                    }
                    else if (str.StartsWithEx("Details-Parent;"))
                    {
                        str = str.Substring(5);
                        if (m is XmData)
                        {
                            string[] matchs = str.Split(';');
                            decimal stemp = 0;
                            foreach (var match in matchs)
                            {
                                string[] strs = match.Split(',');
                                string sstr = strs[0];
                                switch (sstr)
                                {
                                    case "Dwgc":
                                        var temps1 = FilterDwgcs(m as XmData, match);
                                        foreach (var temp in temps1)
                                        {
                                            stemp += dataCommon.GetKeyDecimal_Lambda(temp, strs[3], strs.Length == 5 ? strs[4] : "");
                                        }
                                        break;
                                    case "QingBiao":
                                        var temps = ResolveDataList(m, match, null);
                                        foreach (var temp in temps)
                                        {
                                            stemp += dataCommon.GetKeyDecimal_Lambda(temp, strs[3], strs.Length == 5 ? strs[4] : "");
                                        }
                                        break;
                                }
                            }
                            str = ((decimal)(double)stemp).ToString();
                        }
                        else if (m is ReportData || m is QingBiaoData)
                        {
                            // parentblack is a presence flag. With it, the text of every listed
                            // item is joined with no separator, and str takes the running text
                            // after each part, so all parts end up in one string.
                            if (o.GetAttributes().ContainsKey("parentblack"))
                            {
                                string[] matchs = str.Split(';');
                                string parentstr = "";

                                foreach (var match in matchs)
                                {
                                    string[] strs = match.Split(',');

                                    var temps = ResolveDataList(m, match, null);
                                    // When parentblackfuntoptionv is set and the list is not
                                    // empty, the static ConfigPdfFuns method of that name is
                                    // called by reflection. It receives the list, the current row
                                    // (null unless it is a QingBiaoData) and the attribute value,
                                    // and its returned list replaces temps.
                                    if (o.GetAttributes().ContainsKey("parentblackfuntoptionv") && temps.Count > 0)
                                    {
                                        temps = (List<QingBiaoData>)typeof(ConfigPdfFuns).GetMethod("parentblackfuntoptionv").Invoke(null, new object[] { temps, m as QingBiaoData, o.GetAttributes()["parentblackfuntoptionv"] });
                                    }
                                    foreach (var temp in temps)
                                    {
                                        // The row selector is rebuilt for every item and is left
                                        // on the cell after the loop.
                                        o.SetRowTextSelector(dataCommon.GetStrFun(strs[3], strs.Length == 5 ? strs[4] : ""));
                                        parentstr += o.GetRowTextSelector().Invoke(temp);
                                    }
                                    str = parentstr;
                                }
                            }
                            else
                            {
                                // Without parentblack, the same optionally filtered lists are
                                // summed as decimals and then pass through the double round trip.
                                string[] matchs = str.Split(';');
                                decimal stemp = 0;
                                foreach (var match in matchs)
                                {
                                    string[] strs = match.Split(',');

                                    var temps = ResolveDataList(m, match, null);
                                    if (o.GetAttributes().ContainsKey("parentblackfuntoptionv") && temps.Count > 0)
                                    {
                                        temps = (List<QingBiaoData>)typeof(ConfigPdfFuns).GetMethod("parentblackfuntoptionv").Invoke(null, new object[] { temps, m as QingBiaoData, o.GetAttributes()["parentblackfuntoptionv"] });
                                    }
                                    foreach (var temp in temps)
                                    {
                                        stemp += dataCommon.GetKeyDecimal_Lambda(temp, strs[3], strs.Length == 5 ? strs[4] : "");
                                    }
                                }
                                str = ((decimal)(double)stemp).ToString();
                            }
                        }
                        str = FormatValue(o, str);
                        string oformat = null;
                        if (o.GetAttributes().TryGetValue("format", out oformat))
                        {
                            if (str != "0" && !string.IsNullOrEmpty(str))
                            {
                                str = string.Format(oformat, str);
                            }
                            else
                            {
                                str = "";
                            }
                        }
                        return str ?? "";
                    }
                    else
                    {
                        if (m is ReportData)
                        {
                            // The prefix tests cannot fail here, because the earlier branches
                            // already took those rules, so only the cell name decides: a cell
                            // named custom keeps the text selector already stored on it instead of
                            // one built from the rule.
                            if (!str.StartsWithEx("Unit;") && !str.StartsWithEx("func") && !str.StartsWithEx("Details;") && o.GetName() != "custom" && !str.StartsWithEx("Details-Parent;"))
                            {
                                var splistpArray = str.Split(',');
                                o.SetTextSelector(dataCommon.GetStrFun_Dwgc(splistpArray[0], splistpArray.Length > 1 ? splistpArray[1] : ""));
                            }
                            str = o.GetTextSelector().Invoke(m as ReportData);
                            str = FormatValue(o, str);
                            return str ?? "";
                        }
                        if (m is QingBiaoData)
                        {
                            // For QingBiaoData the deciding test is a ';' in the rule: such a rule
                            // keeps the row selector already on the cell, and any other is parsed
                            // as 'field' or 'field,parameter'.
                            if (!str.StartsWithEx("Unit;") && !str.StartsWithEx("func") && !str.StartsWithEx("Details;") && !str.Contains(";") && !str.StartsWithEx("Details-Parent;"))
                            {
                                var splistpArray = str.Split(',');
                                o.SetRowTextSelector(dataCommon.GetStrFun(splistpArray[0], splistpArray.Length > 1 ? splistpArray[1] : ""));
                            }
                            str = o.GetRowTextSelector().Invoke(m as QingBiaoData);
                            if (o.GetAttributes().ContainsKey("charactercarveReg") && !string.IsNullOrEmpty(str))
                            {
                                // The value is replaced by the first match of the regular
                                // expression, or by an empty string when nothing matches.
                                str = Regex.Match(str, o.GetAttributes()["charactercarveReg"]).ToString();
                            }
                            // removenum drops that many leading characters, but only when the text
                            // is longer than that count. With removenum 2, 'A-123' becomes '123'
                            // and 'AB' is unchanged.
                            if (o.GetAttributes().ContainsKey("removenum")&&str.Length > int.Parse(o.GetAttributes()["removenum"]))
                            {
                                str = str.Substring(int.Parse(o.GetAttributes()["removenum"]));
                            }
                            str = FormatValue(o, str);
                            string oformat2 = null;
                            if (o.GetAttributes().TryGetValue("format", out oformat2))
                            {
                                if (str != "0" && !string.IsNullOrEmpty(str))
                                {
                                    str = string.Format(oformat2, str);
                                }
                                else
                                {
                                    str = "";
                                }
                            }
                            return str ?? "";
                        }
                        // Rows of any other type, XmData included, give an empty cell for a plain
                        // field rule.
                        return "";
                    }
                    return str ?? "";
                }
                return str ?? "";
            }
            catch (Exception ex)
            {
                if (funcRule != null)
                {
                    o.GetAttributes()["convertParameterValue"] = funcRule;
                }
                // Failure handling matches ResolveCellValue: the func rule is put back, the cell
                // and the exception are logged, and null is returned.
                logger.WriteLog("当前获取配置信息失败" + o.ToString());
                logger.WriteLog(ex);
                return null;
            }
        }
    }
}
