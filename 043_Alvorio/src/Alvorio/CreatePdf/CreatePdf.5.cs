/*
 * Prepares report rows for PDF tables and turns one table cell's attribute expressions into
 * display text. Initial_PbRcj points child rows of the summary list at a top-level row with the
 * same RcjId. Initial_ZhdjzcMx copies Dw and 姓名 values from a lookup into selected nested rows so
 * later cell lookups can read them. ResolveCellValue2 uses the first of the cell's QIAN, SUM or
 * COUNT attributes and gets its rows through ResolveDataList or FilterDwgcs. It reads values
 * through the shared dataCommon helper, then applies FormatValue and an optional CHANGE or
 * NULLTOCHANGE template. Its CALC path temporarily rewrites the cell's QIAN attribute and
 * selectors while it works.
 */
namespace Alvorio.CreatePdf
{
    using DataBaseInterFace;
    using DataBaseInterFace.Model;
    using ImportMem;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfTableModels;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public partial class CreatePdf : ICreatePdf, IInit
    {
        /// <summary>
        /// Receives the failing cell's text and the exception when ResolveCellValue2 catches an
        /// error.
        /// </summary>
        private ClassLog logger;
        /// <summary>
        /// Shared helper that reads keyed string and decimal values, builds selectors and returns
        /// parent chains for rows; every value lookup below goes through it.
        /// </summary>
        private DataCommon dataCommon;

        /// <summary>
        /// Sets ClRef on child rows of dwgc.ListRcjhzMx to the first top-level row in that list
        /// with the same RcjId. Children are grouped by RcjId first, so the second pass needs one
        /// lookup per top-level row. Children whose RcjId matches no top-level row keep their
        /// ClRef.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Initial_PbRcj(ReportData dwgc)
        {
            Dictionary<string, List<QingBiaoData>> dictionary = new Dictionary<string, List<QingBiaoData>>();
            foreach (QingBiaoData data in dwgc.ListRcjhzMx)
            {
                foreach (QingBiaoData data2 in data.Children)
                {
                    if (!dictionary.ContainsKey(data2.RcjId))
                    {
                        dictionary.Add(data2.RcjId, new List<QingBiaoData>());
                    }
                    dictionary[data2.RcjId].Add(data2);
                }
            }
            foreach (QingBiaoData data3 in dwgc.ListRcjhzMx)
            {
                if (dictionary.ContainsKey(data3.RcjId))
                {
                    foreach (QingBiaoData data4 in dictionary[data3.RcjId])
                    {
                        data4.ClRef = data3;
                    }
                    // Removing the key makes the first top-level row win: a later top-level row
                    // with the same RcjId finds no entry and leaves the children pointing at the
                    // first one.
                    dictionary.Remove(data3.RcjId);
                }
            }
        }

        /// <summary>
        /// Fills DicData for rows that pass IsDataKindSixtyFour in each item's OtherChildren, and
        /// for rows that pass IsDataKindSixtyFourAlt in each child's OtherChildren. It uses the
        /// dicRcjMx entry whose key equals the row's Bh. Keys already present are never
        /// overwritten, so a second run leaves the rows as they are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Initial_ZhdjzcMx(ReportData dwgc, Dictionary<string, QingBiaoData> dicRcjMx, List<QingBiaoData> listQingBiaoData)
        {
            string str = "";
            foreach (QingBiaoData current in listQingBiaoData)
            {
                foreach (QingBiaoData data3 in current.OtherChildren.Where<QingBiaoData>(PredicateCache.Instance.IsDataKindSixtyFour))
                {
                    if (dicRcjMx.ContainsKey(data3.Bh))
                    {
                        // On a match, Dw fills both 责任人 and 角色, while 姓名 comes from the matched
                        // entry's own DicData.
                        str = dicRcjMx[data3.Bh].Dw;
                        if (!data3.DicData.ContainsKey("责任人"))
                        {
                            data3.DicData.Add("责任人", str);
                        }
                        if (!data3.DicData.ContainsKey("角色"))
                        {
                            data3.DicData.Add("角色", str);
                        }
                        str = dicRcjMx[data3.Bh].DicData["姓名"];
                        if (!data3.DicData.ContainsKey("姓名"))
                        {
                            data3.DicData.Add("姓名", str);
                            continue;
                        }
                        continue;
                    }
                    // Rows with no match get empty 角色 and 姓名 entries so later lookups find those
                    // keys, but no 责任人 entry is added for them.
                    if (!data3.DicData.ContainsKey("角色"))
                    {
                        data3.DicData.Add("角色", "");
                    }
                    if (!data3.DicData.ContainsKey("姓名"))
                    {
                        data3.DicData.Add("姓名", "");
                    }
                }
                // The same filling is repeated one level down, using the alternate predicate on
                // each child's OtherChildren.
                foreach (QingBiaoData data4 in current.Children)
                {
                    foreach (QingBiaoData data5 in data4.OtherChildren.Where<QingBiaoData>(PredicateCache.Instance.IsDataKindSixtyFourAlt))
                    {
                        if (dicRcjMx.ContainsKey(data5.Bh))
                        {
                            str = dicRcjMx[data5.Bh].Dw;
                            if (!data5.DicData.ContainsKey("责任人"))
                            {
                                data5.DicData.Add("责任人", str);
                            }
                            if (!data5.DicData.ContainsKey("角色"))
                            {
                                data5.DicData.Add("角色", str);
                            }
                            str = dicRcjMx[data5.Bh].DicData["姓名"];
                            if (!data5.DicData.ContainsKey("姓名"))
                            {
                                data5.DicData.Add("姓名", str);
                                continue;
                            }
                            continue;
                        }
                        if (!data5.DicData.ContainsKey("角色"))
                        {
                            data5.DicData.Add("角色", "");
                        }
                        if (!data5.DicData.ContainsKey("姓名"))
                        {
                            data5.DicData.Add("姓名", "");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns one cell's expression attributes into text for obj, which is handled as XmData,
        /// ReportData or QingBiaoData. Only the first of QIAN, SUM and COUNT that is found gets
        /// used, checked in that order, and a cell with none of them yields "". Any exception is
        /// logged and yields null, so callers can tell a failed expression from an empty value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ResolveCellValue2(object obj, TableCell model0)
        {
            string str;
            string str3;
            List<string> list;
            string[] strArray;
            List<QingBiaoData> data;
            string[] strArray2;
            string str5;
            string str6;
            // calcRule is set only once the CALC path starts, so the catch can tell whether QIAN
            // has to be restored.
            string calcRule = null;
            try
            {
                bool flag = false;
                if (model0.GetAttributes().TryGetValue("QIAN", out str))
                {
                    // After the COUNT: prefix is cut, the rest is not looked up; it goes to
                    // formatting and the CHANGE template below as literal text.
                    if (StringEx.StartsWithEx(str, "COUNT:"))
                    {
                        str = str.Substring(7);
                    }
                    else if (StringEx.StartsWithEx(str, "NODISTANCT("))
                    {
                        // DISTANCT turns on de-duplication, so a value already written for this
                        // cell is skipped.
                        if (model0.GetAttributes().ContainsKey("DISTANCT"))
                        {
                            flag = true;
                        }
                        str = str.Substring("NODISTANCT(".Length);
                        if (obj is QingBiaoData)
                        {
                            // Segments are separated by ';'. In each segment, comma field 3 names
                            // the key to read, and field 4 is passed as the extra argument only
                            // when there are exactly five fields. The whole segment also selects
                            // the rows through ResolveDataList.
                            string[] strArray3 = str.Split(new char[] { ';' });
                            str3 = "";
                            list = new List<string>();
                            foreach (string item in strArray3)
                            {
                                strArray = item.Split(new char[] { ',' });
                                data = this.ResolveDataList(obj, item, null);
                                if (model0.GetAttributes().ContainsKey("JOINCODE"))
                                {
                                    foreach (QingBiaoData data2 in data)
                                    {
                                        str5 = this.dataCommon.GetKeyString(data2, strArray[3], (strArray.Length == 5) ? strArray[4] : "");
                                        // list collects every written value even without DISTANCT,
                                        // but it is only checked when flag is set.
                                        if (!flag || !list.Contains(str5))
                                        {
                                            str3 = str3 + str5 + model0.GetAttributes()["JOINCODE"];
                                            list.Add(str5);
                                        }
                                    }
                                    // Example with JOINCODE ",", DISTANCT set and values A, B, A:
                                    // str3 becomes "A,B," and the trim gives "A,B"; without
                                    // DISTANCT the result is "A,B,A". A whitespace-only JOINCODE
                                    // is never trimmed.
                                    if (ReferenceEquals(item, strArray3[strArray3.Length - 1]) && (str3.LastIndexOf(model0.GetAttributes()["JOINCODE"]) != -1) && !string.IsNullOrWhiteSpace(model0.GetAttributes()["JOINCODE"]))
                                    {
                                        str3 = str3.Substring(0, str3.LastIndexOf(model0.GetAttributes()["JOINCODE"]));
                                    }
                                    // With JOINCODE, values from every segment accumulate into the
                                    // same str3. The trim runs after the last segment only, so
                                    // separators between segments stay.
                                    continue;
                                }
                                // Without JOINCODE, values are joined by single spaces and the
                                // trailing space is kept.
                                foreach (QingBiaoData data3 in data)
                                {
                                    str6 = this.dataCommon.GetKeyString(data3, strArray[3], (strArray.Length == 5) ? strArray[4] : "");
                                    if (!flag || !list.Contains(str6))
                                    {
                                        str3 = str3 + str6 + " ";
                                        list.Add(str6);
                                    }
                                }
                            }
                            // For any obj other than QingBiaoData, str stays the text after the
                            // prefix and is formatted as it is.
                            str = str3;
                        }
                        str = this.FormatValue(model0, str);
                        // This path returns before the CHANGE template is applied, so CHANGE has
                        // no effect on NODISTANCT cells.
                        return (str ?? "");
                    }
                    else if (StringEx.StartsWithEx(str, "CALC("))
                    {
                        string str2 = str;
                        // Kept so the catch can restore QIAN, because the loop below overwrites
                        // QIAN once per token.
                        calcRule = str;
                        // Dropping "CALC" keeps the opening parenthesis, so the remaining text is
                        // still a bracketed expression.
                        str2 = str2.Substring(4);
                        char[] separator = new char[] { '+', '-', '*', '/', '(', ')' };
                        foreach (string str4 in str2.Split(separator))
                        {
                            // Only tokens made up entirely of letters and digits are looked up.
                            // Tokens with any other character, such as a comma or a decimal point,
                            // stay in the expression unchanged. Example: CALC(A+B) gives the
                            // tokens A and B, and if they read 12 and 3 the expression becomes
                            // (12+3).
                            if ((str4.Length > 0) && !Regex.IsMatch(str4, @"[^A-Za-z0-9]"))
                            {
                                if (obj is ReportData)
                                {
                                    // The token is stored as QIAN, and a selector for it is set on
                                    // the cell and then called. That selector stays on the cell
                                    // after this method returns.
                                    model0.GetAttributes()["QIAN"] = str4;
                                    strArray2 = str4.Split(new char[] { ',' });
                                    model0.SetTextSelector(this.dataCommon.GetStrFun_Dwgc(strArray2[0], (strArray2.Length > 1) ? strArray2[1] : ""));
                                    str2 = str2.Replace(str4, model0.GetTextSelector()(obj as ReportData));
                                    continue;
                                }
                                if (obj is QingBiaoData)
                                {
                                    model0.GetAttributes()["QIAN"] = str4;
                                    string[] strArray5 = str4.Split(new char[] { ',' });
                                    model0.SetRowTextSelector(this.dataCommon.GetStrFun(strArray5[0], (strArray5.Length > 1) ? strArray5[1] : ""));
                                    str2 = str2.Replace(str4, model0.GetRowTextSelector()(obj as QingBiaoData));
                                    continue;
                                }
                                // For any other obj, the token is replaced by 空 in the expression
                                // text.
                                str2 = str2.Replace(str4, "空");
                            }
                        }
                        // Restores the full CALC text, so the next call on this cell parses the
                        // same rule again.
                        model0.GetAttributes()["QIAN"] = str;
                        // DataTable.Compute evaluates the substituted arithmetic, so (12+3) gives
                        // 15. An expression it can't parse throws and ends in the catch. CALC
                        // results also skip the CHANGE template.
                        object obj2 = new DataTable().Compute(str2, "");
                        str2 = this.FormatValue(model0, obj2.ToString());
                        return (str2 ?? "");
                    }
                    else
                    {
                        // Plain key path: field 0 is the key, and field 1 is passed only when
                        // there are exactly two fields. Each type check is separate, so if obj
                        // matches none of them the attribute text itself is formatted.
                        if (obj is XmData)
                        {
                            string[] strArray6 = str.Split(new char[] { ',' });
                            str = this.dataCommon.GetKeyString(obj as XmData, strArray6[0], (strArray6.Length == 2) ? strArray6[1] : "");
                        }
                        if (obj is ReportData)
                        {
                            string[] strArray7 = str.Split(new char[] { ',' });
                            str = this.dataCommon.GetKeyString(obj as ReportData, strArray7[0], (strArray7.Length == 2) ? strArray7[1] : "");
                        }
                        if (obj is QingBiaoData)
                        {
                            string[] strArray8 = str.Split(new char[] { ',' });
                            str = this.dataCommon.GetKeyString(obj as QingBiaoData, strArray8[0], (strArray8.Length == 2) ? strArray8[1] : "");
                        }
                    }
                    str = this.FormatValue(model0, str);
                    string strA = null;
                    // CHANGE is a string.Format template using {0}. A 空 or empty value blanks the
                    // cell instead of filling the template.
                    if (model0.GetAttributes().TryGetValue("CHANGE", out strA))
                    {
                        if ((str != "空") && !string.IsNullOrEmpty(str))
                        {
                            str = string.Format(strA, str);
                        }
                        else
                        {
                            str = "";
                        }
                    }
                    return (str ?? "");
                }
                string str9 = null;
                if (model0.GetAttributes().TryGetValue("SUM", out str))
                {
                    decimal num;
                    // For XmData, QB segments sum over rows from FilterDwgcs and XMZX segments sum
                    // over rows from ResolveDataList. Segments with any other first field add
                    // nothing, and an obj of no handled type keeps the raw SUM text.
                    if (obj is XmData)
                    {
                        string[] strArray9 = str.Split(new char[] { ';' });
                        num = new decimal();
                        foreach (string str10 in strArray9)
                        {
                            strArray2 = str10.Split(new char[] { ',' });
                            string key = strArray2[0];
                            if (key == "QB")
                            {
                                foreach (ReportData dwgc in this.FilterDwgcs(obj as XmData, str10))
                                {
                                    num += this.dataCommon.GetKeyDecimal_Lambda(dwgc, strArray2[3], (strArray2.Length == 5) ? strArray2[4] : "");
                                }
                            }
                            else if (key == "XMZX")
                            {
                                foreach (QingBiaoData data6 in this.ResolveDataList(obj, str10, null))
                                {
                                    num += this.dataCommon.GetKeyDecimal_Lambda(data6, strArray2[3], (strArray2.Length == 5) ? strArray2[4] : "");
                                }
                            }
                        }
                        // The round trip through double limits the sum to about 15 significant
                        // digits and drops trailing zeros, so 12.50 prints as 12.5.
                        num = (decimal)(double)num;
                        str = num.ToString();
                    }
                    else if ((obj is ReportData) || (obj is QingBiaoData))
                    {
                        string[] strArray10 = str.Split(new char[] { ';' });
                        num = new decimal();
                        foreach (string str12 in strArray10)
                        {
                            string[] strArray11 = str12.Split(new char[] { ',' });
                            List<QingBiaoData> list3 = this.ResolveDataList(obj, str12, null);
                            // For BCAL( segments, the fields come from the text after the first
                            // comma, without its last character. Example: BCAL(X,a,b,c,d) yields
                            // a,b,c,d, so field 3 is d. The rows were already chosen from the full
                            // segment.
                            if (StringEx.StartsWithEx(str12, "BCAL("))
                            {
                                int index = str12.IndexOf(',');
                                strArray11 = str12.Substring(str12.IndexOf(',') + 1, ((str12.Length - 1) - index) - 1).Split(new char[] { ',' });
                            }
                            str5 = "";
                            bool flag2 = false;
                            // NODISTANCT set to CALC stops a row from being added twice. A row is
                            // skipped when any parent that GetAllParent returns for it is also in
                            // the same segment's list. If P and its child C are both listed, only
                            // P is added.
                            if (model0.GetAttributes().TryGetValue("NODISTANCT", out str5) && (str5 == "CALC"))
                            {
                                flag2 = true;
                            }
                            foreach (QingBiaoData data4 in list3)
                            {
                                if (flag2)
                                {
                                    bool flag3 = false;
                                    List<QingBiaoData> list5 = new List<QingBiaoData>();
                                    this.dataCommon.GetAllParent(data4, ref list5);
                                    if (list5.Count != 0)
                                    {
                                        foreach (QingBiaoData data5 in list5)
                                        {
                                            if (list3.Contains(data5))
                                            {
                                                flag3 = true;
                                                break;
                                            }
                                        }
                                        if (flag3)
                                        {
                                            continue;
                                        }
                                    }
                                }
                                num += this.dataCommon.GetKeyDecimal_Lambda(data4, strArray11[3], (strArray11.Length == 5) ? strArray11[4] : "");
                            }
                        }
                        num = (decimal)(double)num;
                        str = num.ToString();
                    }
                    str = this.FormatValue(model0, str);
                    string str13 = null;
                    if (model0.GetAttributes().TryGetValue("CHANGE", out str13))
                    {
                        if ((str != "空") && !string.IsNullOrEmpty(str))
                        {
                            str = string.Format(str13, str);
                        }
                        else
                        {
                            str = "";
                        }
                    }
                    else if (model0.GetAttributes().TryGetValue("NULLTOCHANGE", out str13))
                    {
                        if (str == "空")
                        {
                            str = string.Format(str13, "0");
                        }
                        else if (!string.IsNullOrEmpty(str))
                        {
                            str = string.Format(str13, str);
                        }
                    }
                    return (str ?? "");
                }
                // COUNT gathers text values, not a count. Each non-empty value found is kept in
                // order, and ORDERMODE decides which of them become the result.
                if (model0.GetAttributes().TryGetValue("COUNT", out str))
                {
                    if (obj is XmData)
                    {
                        string[] strArray12 = str.Split(new char[] { ';' });
                        List<string> list6 = new List<string>();
                        foreach (string str15 in strArray12)
                        {
                            string[] strArray13 = str15.Split(new char[] { ',' });
                            string key = strArray13[0];
                            if (key == "QB")
                            {
                                foreach (ReportData dwgc2 in this.FilterDwgcs(obj as XmData, str15))
                                {
                                    str6 = this.dataCommon.GetKeyString_Lambda(dwgc2, strArray13[3], (strArray13.Length == 5) ? strArray13[4] : "");
                                    if (!string.IsNullOrEmpty(str6))
                                    {
                                        list6.Add(str6);
                                    }
                                }
                            }
                            else if (key == "XMZX")
                            {
                                foreach (QingBiaoData data7 in this.ResolveDataList(obj, str15, null))
                                {
                                    str6 = this.dataCommon.GetKeyString_Lambda(data7, strArray13[3], (strArray13.Length == 5) ? strArray13[4] : "");
                                    if (!string.IsNullOrEmpty(str6))
                                    {
                                        list6.Add(str6);
                                    }
                                }
                            }
                            else
                            {
                                // Segments that are neither QB nor XMZX read a key from the XmData
                                // itself, passing field 1 when there are two or more fields.
                                str6 = this.dataCommon.GetKeyString_Lambda(obj, strArray13[0], (strArray13.Length >= 2) ? strArray13[1] : "");
                                if (!string.IsNullOrEmpty(str6))
                                {
                                    list6.Add(str6);
                                }
                            }
                        }
                        // JOINCODE joins all values with the JOINCODE attribute, or with a space
                        // if that attribute is absent. ONLYLAST takes the last value. ONLYFIRST,
                        // any other mode or no ORDERMODE takes the first. An empty list gives "".
                        if (model0.GetAttributes().TryGetValue("ORDERMODE", out str9))
                        {
                            string joinCode;
                            switch (str9)
                            {
                                case "JOINCODE":
                                    str = string.Join(model0.GetAttributes().TryGetValue("JOINCODE", out joinCode) ? joinCode : " ", list6);
                                    break;

                                case "ONLYLAST":
                                    str = list6.LastOrDefault<string>() ?? "";
                                    break;

                                case "ONLYFIRST":
                                default:
                                    str = list6.FirstOrDefault<string>() ?? "";
                                    break;
                            }
                        }
                        else
                        {
                            str = list6.FirstOrDefault<string>() ?? "";
                        }
                    }
                    else if ((obj is ReportData) || (obj is QingBiaoData))
                    {
                        // This path mirrors SUM for ReportData and QingBiaoData: it uses the same
                        // BCAL field handling and the same parent skip under NODISTANCT=CALC, but
                        // collects strings instead of adding decimals.
                        string[] strArray14 = str.Split(new char[] { ';' });
                        List<string> list7 = new List<string>();
                        foreach (string str16 in strArray14)
                        {
                            string[] strArray15 = str16.Split(new char[] { ',' });
                            List<QingBiaoData> list8 = this.ResolveDataList(obj, str16, null);
                            if (StringEx.StartsWithEx(str16, "BCAL("))
                            {
                                int num8 = str16.IndexOf(',');
                                strArray15 = str16.Substring(str16.IndexOf(',') + 1, ((str16.Length - 1) - num8) - 1).Split(new char[] { ',' });
                            }
                            str5 = "";
                            bool flag4 = false;
                            if (model0.GetAttributes().TryGetValue("NODISTANCT", out str5) && (str5 == "CALC"))
                            {
                                flag4 = true;
                            }
                            foreach (QingBiaoData data8 in list8)
                            {
                                if (flag4)
                                {
                                    bool flag5 = false;
                                    List<QingBiaoData> list9 = new List<QingBiaoData>();
                                    this.dataCommon.GetAllParent(data8, ref list9);
                                    if (list9.Count != 0)
                                    {
                                        foreach (QingBiaoData data9 in list9)
                                        {
                                            if (list8.Contains(data9))
                                            {
                                                flag5 = true;
                                                break;
                                            }
                                        }
                                        if (flag5)
                                        {
                                            continue;
                                        }
                                    }
                                }
                                str6 = this.dataCommon.GetKeyString_Lambda(data8, strArray15[3], (strArray15.Length == 5) ? strArray15[4] : "");
                                if (!string.IsNullOrEmpty(str6))
                                {
                                    list7.Add(str6);
                                }
                            }
                        }
                        if (model0.GetAttributes().TryGetValue("ORDERMODE", out str9))
                        {
                            string joinCode;
                            switch (str9)
                            {
                                case "JOINCODE":
                                    str = string.Join(model0.GetAttributes().TryGetValue("JOINCODE", out joinCode) ? joinCode : " ", list7);
                                    break;

                                case "ONLYLAST":
                                    str = list7.LastOrDefault<string>() ?? "";
                                    break;

                                case "ONLYFIRST":
                                default:
                                    str = list7.FirstOrDefault<string>() ?? "";
                                    break;
                            }
                        }
                        else
                        {
                            str = list7.FirstOrDefault<string>() ?? "";
                        }
                    }
                    str = this.FormatValue(model0, str);
                    string str17 = null;
                    // Here only an empty value blanks the CHANGE output; a 空 value is passed into
                    // the template.
                    if (model0.GetAttributes().TryGetValue("CHANGE", out str17))
                    {
                        if (!string.IsNullOrEmpty(str))
                        {
                            str = string.Format(str17, str);
                        }
                        else
                        {
                            str = "";
                        }
                    }
                    else if (model0.GetAttributes().TryGetValue("NULLTOCHANGE", out str17))
                    {
                        // NULLTOCHANGE turns an empty result into its template filled with "0".
                        if (string.IsNullOrEmpty(str))
                        {
                            str = string.Format(str17, "0");
                        }
                        else
                        {
                            str = string.Format(str17, str);
                        }
                    }
                }
                // Also reached when the cell has none of the three attributes. The failed
                // TryGetValue left str null, so "" is returned.
                return (str ?? "");
            }
            catch (Exception exception)
            {
                // Restores QIAN when a CALC failed partway, since the loop may have left a single
                // token there.
                if (calcRule != null)
                {
                    model0.GetAttributes()["QIAN"] = calcRule;
                }
                this.logger.WriteLog("column 表达式转换出错" + model0.ToString());
                this.logger.WriteLog(exception);
                // null signals failure, unlike the "" returned for empty values.
                return null;
            }
        }
    }
}
