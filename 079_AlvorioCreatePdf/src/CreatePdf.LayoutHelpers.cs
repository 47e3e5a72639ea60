/*
 * Resolves report configuration entries (DataConfig objects whose settings are strings in DicData)
 * into cell text, fonts, alignments, positions and table headers for an iTextSharp PDF.
 * InitialConfig walks a configuration tree once and parses DicData into typed properties such as
 * spans, fonts, alignments and filter getters. The table builders read those properties, so a
 * config should be initialised before a table is built from it. GetBindStr turns a config and a
 * data object into text, and ModifyString applies the "Type" formatting to it. The text writers
 * draw at positions computed by expressions that are compiled once and cached in dicPositionFuns,
 * and they share a PositionInfo that the wrapping code updates.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Dynamic;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 根据Report.xml动态生成PDF文件
    /// </summary>
    public partial class CreatePdf : ICreatePdf, IInit
    {
        #region 初始化
        // fields of this class (path, log, curDwgc) are declared in CreatePdf.cs, datacommon in CreatePdf.Init.cs
        #endregion 初始化

        #region Binding

        /// <summary>
        /// 根据配置Binding 获取值
        /// </summary>
        /// <param name="data"></param>
        /// <param name="col"></param>
        private string GetBindStr(object data, DataConfig col)
        {
            // Resolves a cell's text from the config's "Data" rule and a data object; the prefix
            // picks the mode. "static," returns the rest as written, without ModifyString. "cal,"
            // evaluates arithmetic over bound fields, "List" sums a key over lists, and any other
            // rule binds a single field. calRule keeps the original "cal," rule so the catch block
            // can put it back into DicData after the operand loop has overwritten it. A missing
            // "Data" entry yields an empty string, and any exception is logged and yields null.
            string calRule = null;
            try
            {
                string str = "";
                if (col.DicData.TryGetValue("Data", out str))
                {
                    if (str.StartsWith("static,"))
                    {
                        // Substring(7) drops exactly the seven characters of "static,", so
                        // "static,Total" returns "Total".
                        str = str.Substring(7);
                    }
                    else if (str.StartsWith("cal,"))//计算公式
                    {
                        string calStr = str;
                        calRule = str;
                        calStr = calStr.Substring(4);
                        // Splitting on the operators keeps only the operands, so "cal,a+b*2" gives
                        // calStr "a+b*2" and the pieces "a", "b" and "2". The regex accepts plain
                        // numbers such as "2" or "1.5", and also the empty pieces left by adjacent
                        // operators, so only non-numeric pieces are treated as field references.
                        char[] separator = new[] { '+', '-', '*', '/', '(', ')' };
                        var list = calStr.Split(separator);
                        foreach (var item in list)
                        {
                            if (!Regex.IsMatch(item, @"^[+-]?\d*[.]?\d*$"))
                            {
                                // Operands are bound through the Dwgc getter for Dwgc rows and the
                                // QingBiaoData getter for those rows. For any other data type they
                                // are replaced with 0, so the formula reduces to its numeric
                                // literals.
                                if (data is Dwgc)
                                {
                                    // DicData["Data"] holds the single operand while its getter is
                                    // built. The assignment after the loop restores the whole rule
                                    // on success, and the catch restores calRule on failure, so
                                    // later calls on this config still see the "cal," rule.
                                    col.DicData["Data"] = item;
                                    string[] dd = item.Split(',');
                                    col.Binding_Xm = datacommon.GetStrFun_Dwgc(dd[0], dd.Length > 1 ? dd[1] : "");
                                    // ReplaceOperand substitutes every whole occurrence of the
                                    // token in the expression, not only the current token.
                                    calStr = ReplaceOperand(calStr, item, col.Binding_Xm((data as Dwgc)));
                                }
                                else if (data is QingBiaoData)
                                {
                                    col.DicData["Data"] = item;
                                    string[] dd = item.Split(',');
                                    col.Binding = datacommon.GetStrFun(dd[0], dd.Length > 1 ? dd[1] : "");
                                    calStr = ReplaceOperand(calStr, item, col.Binding((data as QingBiaoData)));
                                }
                                else
                                {
                                    //其余不处理
                                    calStr = ReplaceOperand(calStr, item, "0");
                                }
                            }
                        }
                        col.DicData["Data"] = str;
                        DataTable dt = new DataTable();
                        // DataTable.Compute evaluates the substituted text as a column expression.
                        // Continuing the example, with a = 10 and b = 3 the text "10+3*2" yields
                        // 16, which then passes through ModifyString. A bound value that is not a
                        // number can leave text that Compute rejects, and that exception goes to
                        // the catch block.
                        var result = dt.Compute(calStr, "");

                        calStr = ModifyString(col, result.ToString());
                        return calStr;
                    }
                    else if (str.StartsWith("List"))//List开头的list]
                    {

                        // The "List" rule is a ';'-separated set of entries, each split on ','.
                        // Field 0 names the list, field 3 is the key summed with
                        // GetKeyDecimal_Lambda, and optional field 4 is that key's argument. Every
                        // entry is added into one total, so two entries summing to 120.5 and 30
                        // give "150.5" before ModifyString.
                        if (data is XmData)//工程获取配置list
                        {
                            var listcfgs = str.Split(';');
                            decimal sum = 0;
                            foreach (var cfg in listcfgs)//组合求和
                            {
                                var strs = cfg.Split(',');

                                string listtype = strs[0];
                                // For a project (XmData), only "gGcList" and "QtxxList" entries
                                // contribute; an entry with any other list name adds nothing to
                                // the sum.
                                switch (listtype)
                                {
                                    case "gGcList":
                                        // GetListDwgc reads fields 1 and 2 of the same entry as
                                        // filter name and argument, so a gGcList entry needs at
                                        // least four fields.
                                        var gguc = GetListDwgc(data as XmData, cfg);
                                        decimal gguCSum = 0;
                                        foreach (var item in gguc)
                                        {
                                            gguCSum += datacommon.GetKeyDecimal_Lambda(item, strs[3], strs.Length == 5 ? strs[4] : "");
                                        }
                                        sum += gguCSum;
                                        break;
                                    case "QtxxList"://兄弟

                                        // The whole entry text is handed to GetList, and each item
                                        // it yields is cast to QingBiaoData by the foreach.
                                        var qtxxcollections = GetList(data, cfg, null);

                                        decimal qtxxSum = 0;
                                        foreach (QingBiaoData item in qtxxcollections)
                                        {
                                            qtxxSum += datacommon.GetKeyDecimal_Lambda(item, strs[3], strs.Length == 5 ? strs[4] : "");
                                        }

                                        sum += qtxxSum;

                                        break;
                                }
                            }
                            str = sum.ToString();
                        }
                        else if (data is Dwgc || data is QingBiaoData)//单位工程获取配置list
                        {
                            // For Dwgc and QingBiaoData data, field 0 is not switched on: every
                            // entry goes through GetList and its items are summed the same way.
                            var listcfgs = str.Split(';');
                            decimal sum = 0;
                            foreach (var cfg in listcfgs)//组合求和
                            {
                                var strs = cfg.Split(',');
                                var collections = GetList(data, cfg, null);

                                decimal sectionSum = 0;
                                foreach (QingBiaoData item in collections)
                                {
                                    sectionSum += datacommon.GetKeyDecimal_Lambda(item, strs[3], strs.Length == 5 ? strs[4] : "");
                                }

                                sum += sectionSum;

                            }
                            str = sum.ToString();
                        }

                        // When data is none of the three handled types, str still holds the raw
                        // rule text here.
                        str = ModifyString(col, str);

                        string format = null;
                        // With a "Format" entry, a result of "0" or an empty result becomes an
                        // empty cell instead of a formatted zero. Otherwise the text is inserted
                        // through string.Format; without "Format" it is returned as ModifyString
                        // left it.
                        if (col.DicData.TryGetValue("Format", out format))
                        {
                            if (str != "0" && !string.IsNullOrEmpty(str))
                            {
                                str = string.Format(format, str);
                            }
                            else
                            {
                                str = "";
                            }
                        }

                        return (str = str ?? "");
                    }
                    else
                    {
                        if (data is Dwgc)
                        {
                            // Rules starting with "static,", "cal," or "List" were taken by the
                            // branches above. For "merge," rules and title columns this guard
                            // skips rebuilding, so they keep whatever Binding_Xm the config
                            // already holds.
                            if (!str.StartsWith("static,") && !str.StartsWith("merge,") && !str.StartsWith("cal,") && col.DataType != "title" && !str.StartsWith("List"))
                            {

                                string[] dd = str.Split(',');
                                col.Binding_Xm = datacommon.GetStrFun_Dwgc(dd[0], dd.Length > 1 ? dd[1] : "");

                            }
                            str = col.Binding_Xm((data as Dwgc));
                            str = ModifyString(col, str);
                            return (str = str ?? "");
                        }
                        else if (data is QingBiaoData)
                        {
                            // QingBiaoData rules containing "xmParent" likewise reuse the existing
                            // col.Binding getter. Unlike the Dwgc path, this path also applies the
                            // "Format" rule.
                            if (!str.StartsWith("static,") && !str.StartsWith("merge,") && !str.StartsWith("cal,") && !str.Contains("xmParent") && !str.StartsWith("List"))
                            {
                                string[] dd = str.Split(',');
                                col.Binding = datacommon.GetStrFun(dd[0], dd.Length > 1 ? dd[1] : "");
                            }
                            str = col.Binding((data as QingBiaoData));
                            str = ModifyString(col, str);
                            string format = null;
                            if (col.DicData.TryGetValue("Format", out format))
                            {
                                if (str != "0" && !string.IsNullOrEmpty(str))
                                {
                                    str = string.Format(format, str);
                                }
                                else
                                {
                                    str = "";
                                }

                            }
                            return (str = str ?? "");
                        }
                        // Data types other than Dwgc and QingBiaoData produce an empty string for
                        // plain field rules.
                        return "";

                    }
                }
                // Reached for "static," rules, and when there is no "Data" entry; in that case
                // TryGetValue left str null and an empty string is returned.
                return str = str ?? "";
            }
            catch (Exception ex)
            {
                if (calRule != null)
                {
                    col.DicData["Data"] = calRule;
                }
                // The config's ToString is logged for context. Callers get null rather than an
                // empty string, which keeps a failed binding distinguishable from an empty value.
                log.WriteLog("GetBindStr出错:" + col.ToString());
                log.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Row span for a data cell. A "DataRowSpan" rule of the form "key[,arg]" is evaluated
        /// against the data object and truncated to int (2.7 becomes 2), and it takes priority over
        /// a fixed "HeaderRowSpan". With neither entry the span is 1; unparsable HeaderRowSpan text
        /// gives 0, because int.TryParse writes 0 on failure.
        /// </summary>
        private int GetDataRowSpan(object data, DataConfig cfg)
        {
            int rows = 1;
            if (cfg.DicData.ContainsKey("DataRowSpan"))
            {
                string[] rowspanstr = cfg.DicData["DataRowSpan"].Split(',');
                rows = (int)datacommon.GetKeyDecimal_Lambda(data, rowspanstr[0], rowspanstr.Length == 2 ? rowspanstr[1] : "");
            }
            else if (cfg.DicData.ContainsKey("HeaderRowSpan"))
            {
                int.TryParse(cfg.DicData["HeaderRowSpan"], out rows);
            }

            return rows;
        }

        /// <summary>
        /// Column-span counterpart of GetDataRowSpan. It defaults to the config's ColSpan, which
        /// InitialConfig sets to 1 when the entry is absent, and a per-object "DataColSpan" rule
        /// takes priority over a fixed "HeaderColSpan".
        /// </summary>
        private int GetDataColSpan(object data, DataConfig cfg)
        {
            int cols = cfg.ColSpan;
            if (cfg.DicData.ContainsKey("DataColSpan"))
            {
                string[] rowspanstr = cfg.DicData["DataColSpan"].Split(',');
                cols = (int)datacommon.GetKeyDecimal_Lambda(data, rowspanstr[0], rowspanstr.Length == 2 ? rowspanstr[1] : "");
            }
            else if (cfg.DicData.ContainsKey("HeaderColSpan"))
            {
                cols = 1;
                // int.TryParse always writes cols, so the 1 above is replaced, and non-integer
                // text gives 0.
                int.TryParse(cfg.DicData["HeaderColSpan"], out cols);
            }

            return cols;
        }

        /// <summary>
        /// 根据Type修改结果
        /// </summary>
        /// <param name="cfg"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        private string ModifyString(DataConfig cfg, string str)
        {
            // Formats a bound value by the config's "Type" entry; with no Type, or an unlisted
            // one, the text comes back unchanged. Most numeric types turn zero into an empty
            // string, so table cells show blanks rather than zeros.
            string type = "";
            if (cfg.DicData.TryGetValue("Type", out type))
            {
                switch (type)
                {
                    case "time":
                        if (!string.IsNullOrEmpty(str))
                        {
                            // Convert.ToDateTime throws on text that is not a date; when called
                            // from GetBindStr that lands in its catch. The output pads month and
                            // day to two digits.
                            DateTime dt = Convert.ToDateTime(str);
                            str = dt.ToString("yyyy年MM月dd日");
                        }
                        break;
                    // Ignores the bound value and prints today's date in the current culture's
                    // long date format.
                    case "timenow":
                        str = DateTime.Now.ToLongDateString();
                        break;
                    case "decimal":
                        decimal m_decimal = 0;
                        // A parsed zero becomes empty. Unparsable text also leaves m_decimal at 0
                        // but fails this test, so it comes out as "0". Other values are
                        // re-rendered by decimal.ToString, which keeps the parsed scale, so
                        // "12.50" stays "12.50".
                        if (decimal.TryParse(str, out m_decimal) && m_decimal == 0m)
                        {
                            str = "";
                            break;
                        }
                        str = m_decimal.ToString();
                        break;
                    case "decimal2":
                        decimal decimalvalue = 0;
                        if (decimal.TryParse(str, out decimalvalue) && decimalvalue == 0m)
                        {
                            str = "";
                            break;
                        }
                        // Zero is tested twice: before rounding for an exact zero, and after
                        // Round2 for a non-zero value whose rounded result is zero; both give an
                        // empty cell. decimal3 and decimal6 follow the same pattern with Round3
                        // and Round6.
                        decimalvalue = decimalvalue.Round2();
                        if (decimalvalue == 0m)
                        {
                            str = "";
                            break;
                        }
                        str = decimalvalue.Round2().ToString();
                        break;
                    case "decimal3":
                        decimal m_decimal3 = 0;
                        if (decimal.TryParse(str, out m_decimal3) && m_decimal3 == 0m)
                        {
                            str = "";
                            break;
                        }
                        m_decimal3 = m_decimal3.Round3();
                        if (m_decimal3 == 0m)
                        {
                            str = "";
                            break;
                        }
                        str = m_decimal3.Round3().ToString();
                        break;
                    case "decimal6":
                        decimal decimal6 = 0;
                        if (decimal.TryParse(str, out decimal6) && decimal6 == 0m)
                        {
                            str = "";
                            break;
                        }
                        decimal6 = decimal6.Round6();
                        if (decimal6 == 0m)
                        {
                            str = "";
                            break;
                        }
                        str = decimal6.Round6().ToString();
                        break;
                    // Same as decimal2, except that zero, before or after rounding, prints as "0"
                    // instead of an empty cell.
                    case "decimal2_Zero":
                        decimal decimal2_Zero_Value = 0;
                        if (decimal.TryParse(str, out decimal2_Zero_Value) && decimal2_Zero_Value == 0m)
                        {
                            str = "0";
                            break;
                        }
                        decimal2_Zero_Value = decimal2_Zero_Value.Round2();
                        if (decimal2_Zero_Value == 0m)
                        {
                            str = "0";
                            break;
                        }
                        str = decimal2_Zero_Value.Round2().ToString();
                        break;
                    case "decimal2_F2_Zero":
                        decimal n_decimal_zero = new decimal(0, 0, 0, false, 2);
                        // Only null or empty text gives an empty cell. Zero and unparsable text
                        // (which TryParse sets to 0) are still printed, through "f2", which always
                        // shows exactly two decimal places.
                        if (string.IsNullOrEmpty(str))
                        {
                            str = "";
                            break;
                        }
                        else
                        {
                            decimal.TryParse(str, out n_decimal_zero);
                            n_decimal_zero = n_decimal_zero.Round2();
                            str = n_decimal_zero.Round2().ToString("f2");
                        }

                        break;
                    // Like decimal2, but non-zero results are printed with "f2", so they always
                    // carry two decimal places while zero stays empty.
                    case "decimal2_F2":
                        decimal n_decimal = new decimal(0, 0, 0, false, 2);
                        if (decimal.TryParse(str, out n_decimal) && n_decimal == 0m)
                        {
                            str = "";
                            break;
                        }
                        n_decimal = n_decimal.Round2();
                        if (n_decimal == 0m)
                        {
                            str = "";
                            break;
                        }
                        str = n_decimal.Round2().ToString("f2");
                        break;
                    case "decimal_Fl":
                        decimal m_decimal_f = 0.8m;
                        // Values of exactly 0 or 100 are blanked. TryParse overwrites the initial
                        // value in every case, so unparsable text prints "0".
                        if (decimal.TryParse(str, out m_decimal_f))
                        {
                            if (m_decimal_f == 0m || m_decimal_f == 100m)
                            {
                                str = "";
                                break;
                            }
                        }
                        str = m_decimal_f.ToString();
                        break;
                    case "capital":
                        // Blank or whitespace text is left as is; any other text must convert to
                        // decimal before it is passed to WriteCommon.MoneyChange.
                        if (!string.IsNullOrWhiteSpace(str))
                        {
                            str = WriteCommon.MoneyChange(Convert.ToDecimal(str));
                        }
                        break;
                }
            }
            return str;
        }


        /// <summary>
        /// Reads a DicData entry as string or int. A missing key, or any other T, returns false
        /// with v at its default. int.Parse throws on non-integer text, and InitialConfig's catch
        /// reports that.
        /// </summary>
        private bool GetValue<T>(DataConfig cfg, string name, out T v)
        {
            //初始化默认值
            v = default(T);
            string str = null;
            if (!cfg.DicData.TryGetValue(name, out str))
            {
                return false;
            }

            if (typeof(T) == typeof(string))
            {
                v = (T)(object)str;
                return true;
            }
            else if (typeof(T) == typeof(int))
            {
                int value = int.Parse(str);
                v = (T)(object)value;
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion Binding

        #region ContentByte

        /// <summary>
        /// 通过配置获取行列显示布局
        /// </summary>
        /// <param name="cfg"></param>
        /// <returns></returns>
        private int GetAlign_PdfContentByte(DataConfig cfg)
        {
            // Maps "Align" to a PdfContentByte alignment: Left/0, Center/1 or Right/2, by name or
            // by number. A missing entry passes null to the switch and unknown text falls through;
            // both give 0, which is left.
            int align = 0;
            string alignstr = null;
            cfg.DicData.TryGetValue("Align", out alignstr);
            switch (alignstr)
            {
                case "Left":
                case "0":
                    align = 0;
                    break;
                case "Center":
                case "1":
                    align = 1;
                    break;
                case "Right":
                case "2":
                    align = 2;
                    break;
            }
            return align;
        }

        #endregion ContentByte

        #region Element

        /// <summary>
        /// 通过配置获取Table列显示布局
        /// </summary>
        /// <param name="cfg"></param>
        /// <param name="name">配置中Align属性的名字Align或者HeaderAlign</param>
        /// <returns></returns>
        private int GetAlign_Element(DataConfig cfg, string name = "Align")
        {
            // Accepts the three horizontal values plus Top/4, Middle/5 and Bottom/6, matching
            // iTextSharp's Element.ALIGN_* constants; name selects which entry is read. Missing or
            // unknown entries return 0, so InitialConfig checks ContainsKey itself when it needs a
            // different default.
            int align = 0;
            string alignstr = null;
            cfg.DicData.TryGetValue(name, out alignstr);

            switch (alignstr)
            {
                case "Left":
                case "0":
                    align = 0;
                    break;
                case "Center":
                case "1":
                    align = 1;
                    break;
                case "Right":
                case "2":
                    align = 2;
                    break;
                case "Top":
                case "4":
                    align = 4;
                    break;
                case "Middle":
                case "5":
                    align = 5;
                    break;
                case "Bottom":
                case "6":
                    align = 6;
                    break;
            }
            return align;

        }

        /// <summary>
        /// 获取设置的font对象
        /// </summary>
        /// <param name="pdfCommon"></param>
        /// <param name="cfg"></param>
        /// <param name="name">配置中Font属性的名字Font或者HeaderFont</param>
        /// <returns></returns>
        private iTextSharp.text.Font GetFont(PdfCommon pdfCommon, DataConfig cfg, string name = "Font")
        {
            // Returns null when the entry is absent. "Default,size" uses pdfCommon's base font at
            // that size, while "name,size,style,color" passes all four parts to SetFont, so style
            // must be an integer. Missing parts or bad numbers throw.
            float fontSize = (float)-1;
            iTextSharp.text.Font font = null;
            if (cfg.DicData.ContainsKey(name))
            {
                string[] strs = cfg.DicData[name].Split(',');
                if (strs[0] == "Default")
                {
                    fontSize = float.Parse(strs[1]);
                    font = new iTextSharp.text.Font(pdfCommon.SetBaseFont(), fontSize);
                }
                else
                {
                    fontSize = float.Parse(strs[1]);
                    font = pdfCommon.SetFont(strs[0], fontSize, int.Parse(strs[2]), ReportConfig.ConvertStringToColor(strs[3]));
                }
            }
            return font;
        }

        /// <summary>
        /// 定位函数字典缓存
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private Func<PositionInfo, float> GetPositionFunByStr(string point)
        {
            // Compiled expressions are cached in dicPositionFuns, keyed by the full configuration
            // text, so identical PointX or PointY strings share one delegate. The text before the
            // first comma is parsed with System.Linq.Dynamic as a lambda over PositionInfo, so its
            // identifiers resolve to PositionInfo members. Only when there are exactly two comma
            // parts is the second one split on '|' or ':' and passed to ParseLambda.
            if (!dicPositionFuns.ContainsKey(point))
            {
                // e.g. GetPositionFun("rowDis*(rowId+1)+titleOffset,rowDis,rowId,titleOffset)
                string[] parameters = point.Split(',');
                string[] ds = null;
                if (parameters.Length == 2)
                {
                    ds = parameters[1].Split(new[] { '|', ':' });
                }
                //创建变量，作为全局参数替换
                var plist = new List<ParameterExpression>();
                if (ds != null)
                {
                    foreach (var item in ds)
                    {
                        ParameterExpression p = Expression.Parameter(typeof(decimal), item);
                        plist.Add(p);
                    }
                }
                // "titledelt" in a configured expression is rewritten to "offsetY" before parsing,
                // so both spellings read the same PositionInfo member.
                string calString = parameters[0].Replace("titledelt", "offsetY");
                Func<PositionInfo, float> fun = System.Linq.Dynamic.DynamicExpression.ParseLambda<PositionInfo, float>(calString, ds).Compile();

                // Parsing and compiling run only on a cache miss; a parse error propagates to the
                // caller and nothing is cached.
                dicPositionFuns.Add(point, fun);
            }

            return dicPositionFuns[point];
        }

        /// <summary>
        /// 根据配置获取位置对应的lambda表达式
        /// </summary>
        /// <param name="cfg"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private Func<PositionInfo, float> GetPosition(DataConfig cfg, string name)
        {
            string point = null;
            // A missing key leaves point null, and that null is passed on unchanged as the cache
            // key.
            cfg.DicData.TryGetValue(name, out point);
            // e.g. GetPositionFun("rowDis*(rowId+1)+titleOffset,rowDis,rowId,titleOffset)
            return GetPositionFunByStr(point);
        }

        /// <summary>
        /// 文字输出到pdf
        /// </summary>
        /// <param name="cb"></param>
        /// <param name="cfg"></param>
        /// <param name="data"></param>
        private bool StrData_Write(PdfContentByte cb, DataConfig cfg, string data, PositionInfo positionInfo)
        {
            // With an "AutoWarp" entry of the form "true,n[,1]", the text is wrapped every n
            // characters by StrData_AutoWarp. A third part of 1 stacks the lines upward, and
            // "RowHeight" sets the line step.
            string autostr = "";
            if (cfg.DicData.TryGetValue("AutoWarp", out autostr))
            {
                string[] autoparams = autostr.Split(',');//true,list_x
                // rownum, isAutoWarpUp and rowheight are written into positionInfo itself, so they
                // stay set on that object after this call.
                if (autoparams[0] == "true")
                {
                    //自动换行
                    //填充字段行数
                    positionInfo.rownum = int.Parse(autoparams[1]);
                    if (autoparams.Length == 3)
                    {
                        positionInfo.isAutoWarpUp = int.Parse(autoparams[2]) == 1;
                    }
                    string rowheight = "";
                    if (cfg.DicData.TryGetValue("RowHeight", out rowheight))
                        positionInfo.rowheight = int.Parse(rowheight);//行高
                    return StrData_AutoWarp(cb, cfg, data, positionInfo);
                }
            }

            // Without wrapping, the text is drawn once, unrotated, at PointX/PointY evaluated
            // against positionInfo; the alignment is relative to that point, so Center centres the
            // text on offsetX.
            int align = GetAlign_PdfContentByte(cfg);

            //根据配置获取位置对应的lambda表达式
            var pointX = GetPosition(cfg, "PointX");
            Func<PositionInfo, float> pointY = GetPosition(cfg, "PointY");

            //获取 位置对应的float
            float offsetX = pointX(positionInfo);
            float offsetY = pointY(positionInfo);

            //绘制
            cb.ShowTextAligned(align, data, offsetX, offsetY, 0);
            return true;
        }

        /// <summary>
        /// 唯一支持UnderLine的方式
        /// </summary>
        /// <param name="cb"></param>
        /// <param name="cfg"></param>
        /// <param name="data"></param>
        /// <param name="positionInfo"></param>
        /// <returns></returns>
        private bool StrData_AutoWarp(PdfContentByte cb, DataConfig cfg, string data, PositionInfo positionInfo)
        {
            // Splits the text into chunks of positionInfo.rownum characters and draws one chunk
            // per line. For example, 25 characters with rownum 10 give count 3 and chunks of 10,
            // 10 and 5, and rowcount is stored back into positionInfo. Empty text gives count 0
            // and draws nothing.
            int rownum = positionInfo.rownum;
            int count = (int)Math.Ceiling((double)data.Length / (double)rownum);
            positionInfo.rowcount = count;
            string type = "";
            cfg.DicData.TryGetValue("Type", out type);
            string underline = "";
            bool isUnderline = false;
            if (cfg.DicData.TryGetValue("UnderLine", out underline))
            {
                // UnderLine must parse as a bool. When true, the underline is two underscores per
                // wrapped character (20 for rownum 10), and this same string is drawn 2 units
                // below each line.
                isUnderline = bool.Parse(underline);
                if (isUnderline)
                    underline = "".PadLeft(rownum * 2, '_');
            }
            int align = GetAlign_PdfContentByte(cfg);

            //根据配置获取位置对应的lambda表达式
            var pointX = GetPosition(cfg, "PointX");
            Func<PositionInfo, float> pointY = GetPosition(cfg, "PointY");

            for (int i = 0; i < count; i++)
            {
                //获取 起始位置对应的float
                float offsetX = pointX(positionInfo);
                // Both positions are evaluated at the top of each iteration, so the offsetY step
                // made while drawing line i reaches line i+1 only if the PointY expression reads
                // offsetY.
                float offsetY = pointY(positionInfo);


                //需要下划线填充左右的文章左侧(自定义填充)
                string tempdata = "";

                if (i == count - 1)
                {
                    // The last chunk is the remainder of the length, or a full rownum when the
                    // length divides evenly. For Type "xmmc" the underline under it gets four
                    // leading spaces and a fixed suffix.
                    tempdata = data.Substring(i * rownum, data.Length % rownum != 0 ? data.Length % rownum : rownum);
                    if (isUnderline && type == "xmmc")
                    {
                        underline = "    " + underline + "工程";
                    }
                }
                else
                {
                    tempdata = data.Substring(i * rownum, rownum);
                    // In the default mode, every line except the last advances
                    // positionInfo.offsetY by rowheight, and that change stays on positionInfo
                    // after the call.
                    if (!positionInfo.isAutoWarpUp)
                        positionInfo.offsetY = positionInfo.offsetY + positionInfo.rowheight;
                }

                // In upward mode positionInfo is left unchanged, and line i is lifted by
                // (count-1-i) rows instead. With count 3 and rowheight 12 the lines sit at +24,
                // +12 and +0, so the last chunk is on the base position and the first is at the
                // top.
                if (!positionInfo.isAutoWarpUp)
                {
                    //循环增加距离
                    cb.ShowTextAligned(align, tempdata, offsetX, offsetY, 0);
                    if (isUnderline)
                    {
                        cb.ShowTextAligned(align, underline, offsetX, offsetY - 2, 0);
                    }
                }
                else
                {
                    //向上增加距离
                    cb.ShowTextAligned(align, tempdata, offsetX, offsetY + (count - 1 - i) * positionInfo.rowheight, 0);
                    if (isUnderline)
                    {
                        cb.ShowTextAligned(align, underline, offsetX, offsetY + (count - 1 - i) * positionInfo.rowheight - 2, 0);
                    }
                }
            }//end for
            return true;
        }

        #endregion Element
        #region 动态生成配置

        /// <summary>
        /// 初始化配置文件
        /// </summary>
        /// <param name="cfg_xml"></param>
        private bool InitialConfig(PdfCommon pdfCommon, DataConfig cfg_xml, bool isXm = false)
        {
            // Copies a config's DicData entries into its typed properties, then recurses through
            // Columns and Rows, setting each child's Parent first. hasInitial makes repeat calls
            // return true at once; it is set only when no exception occurs, so a failed config is
            // processed again on the next call. isXm selects Dwgc-based getters (the *_Xm
            // properties) instead of QingBiaoData ones. The result is true only if this config and
            // all its descendants initialised without an exception.
            try
            {
                //初始化
                if (cfg_xml.hasInitial)
                    return true;
                string tmp = null;
                //Type
                if (cfg_xml.DicData.TryGetValue("Type", out tmp))
                    cfg_xml.DataType = tmp;
                //Header
                if (cfg_xml.DicData.TryGetValue("Header", out tmp))
                    cfg_xml.Header = tmp;
                //ItemSource
                if (cfg_xml.DicData.TryGetValue("ItemSource", out tmp))
                    cfg_xml.ItemSource = tmp;
                //ItemSourceEx
                if (cfg_xml.DicData.TryGetValue("ItemSourceEx", out tmp))
                    cfg_xml.ItemSourceEx = tmp;
                //isSubTable
                if (cfg_xml.DicData.TryGetValue("isSubTable", out tmp))
                    cfg_xml.isSubTable = bool.Parse(tmp);
                //cell边框
                if (cfg_xml.DicData.TryGetValue("Border", out tmp))
                    cfg_xml.CellBorder = int.Parse(tmp);
                //头部行
                if (cfg_xml.DicData.TryGetValue("HeaderRows", out tmp))
                    cfg_xml.HeaderRows = int.Parse(tmp);
                //重置列
                if (cfg_xml.DicData.TryGetValue("ResetColumns", out tmp))
                    cfg_xml.ResetColumns = bool.Parse(tmp);
                else
                    cfg_xml.ResetColumns = false;

                // Absent keys get explicit defaults here: ResetColumns false and CreateHeader
                // true. Type, Header, ItemSource and the other copied properties keep their
                // previous values when their key is missing.
                if (cfg_xml.DicData.TryGetValue("CreateHeader", out tmp))
                    cfg_xml.CreateHeader = bool.Parse(tmp);
                else
                    cfg_xml.CreateHeader = true;

                //是否合并创建
                if (cfg_xml.DicData.TryGetValue("isSimple", out tmp))
                    cfg_xml.isSimple = bool.Parse(tmp);

                cfg_xml.DicData.TryGetValue("Data", out tmp);

                // isEnable, ColBind and RowBind share the "name[,arg]" form; a missing argument
                // becomes an empty string.
                if (cfg_xml.DicData.TryGetValue("isEnable", out tmp))
                {
                    if (isXm)
                    {
                        string[] enablestr = tmp.Split(',');
                        cfg_xml.isEnable_Xm = datacommon.GetDwgcFilterFun(enablestr[0], enablestr.Length > 1 ? enablestr[1] : "");
                    }
                    else
                    {
                        string[] rowBindstr = tmp.Split(',');
                        cfg_xml.isEnable = datacommon.GetFilterFun(rowBindstr[0], rowBindstr.Length > 1 ? rowBindstr[1] : "");
                    }
                }

                //列绑定
                if (cfg_xml.DicData.TryGetValue("ColBind", out tmp))
                {
                    if (isXm)
                    {
                        string[] colBindstr = tmp.Split(',');
                        cfg_xml.ColBind_Xm = datacommon.GetDwgcFilterFun(colBindstr[0], colBindstr.Length > 1 ? colBindstr[1] : "");
                    }
                    else
                    {
                        string[] colBindstr = tmp.Split(',');
                        cfg_xml.ColBind = datacommon.GetFilterFun(colBindstr[0], colBindstr.Length > 1 ? colBindstr[1] : "");
                    }
                }
                //行绑定
                if (cfg_xml.DicData.TryGetValue("RowBind", out tmp))
                {
                    if (isXm)
                    {
                        string[] rowBindstr = tmp.Split(',');
                        cfg_xml.RowBind_Xm = datacommon.GetDwgcFilterFun(rowBindstr[0], rowBindstr.Length > 1 ? rowBindstr[1] : "");
                    }
                    else
                    {
                        string[] rowBindstr = tmp.Split(',');
                        cfg_xml.RowBind = datacommon.GetFilterFun(rowBindstr[0], rowBindstr.Length > 1 ? rowBindstr[1] : "");
                    }
                }
                //列宽
                if (cfg_xml.DicData.TryGetValue("ColWidths", out tmp))
                {
                    // A comma-separated list of floats, one per table column. GetTable and
                    // CreateHeader use it in place of the per-column Width values.
                    string[] widths = tmp.Split(',');
                    cfg_xml.ColWidths = new float[widths.Length];
                    for (int i = 0; i < widths.Length; i++)
                    {
                        cfg_xml.ColWidths[i] = float.Parse(widths[i]);
                    }
                }
                //列宽
                if (cfg_xml.DicData.TryGetValue("Width", out tmp))
                {
                    cfg_xml.Width = float.Parse(tmp);
                }


                //表头字体
                cfg_xml.HeaderFont = GetFont(pdfCommon, cfg_xml, "HeaderFont");
                //内容字体
                cfg_xml.ContentFont = GetFont(pdfCommon, cfg_xml, "Font");

                /* e.g. => HeaderAlign="Center"  */
                //初始化配置中的HeaderhAlign
                if (cfg_xml.DicData.ContainsKey("HeaderhAlign"))
                    cfg_xml.HeaderhAlign = GetAlign_Element(cfg_xml, "HeaderhAlign");
                else
                    cfg_xml.HeaderhAlign = Element.ALIGN_CENTER;

                // GetAlign_Element returns 0 for a missing key, so the check below replaces it
                // with middle. The other three alignments default to center or middle in the same
                // way.
                cfg_xml.HeadervAlign = GetAlign_Element(cfg_xml, "HeadervAlign");
                if (!cfg_xml.DicData.ContainsKey("HeadervAlign"))
                    cfg_xml.HeadervAlign = PdfPCell.ALIGN_MIDDLE;


                //Gethalign
                if (cfg_xml.DicData.ContainsKey("hAlign"))
                    cfg_xml.hAlign = GetAlign_Element(cfg_xml, "hAlign");
                else
                    cfg_xml.hAlign = Element.ALIGN_CENTER;

                //Getvalign
                if (cfg_xml.DicData.ContainsKey("vAlign"))
                    cfg_xml.vAlign = GetAlign_Element(cfg_xml, "vAlign");
                else
                    cfg_xml.vAlign = PdfPCell.ALIGN_MIDDLE;

                //RowSpan
                int rowspan = 0;
                // RowSpan and ColSpan default to 1 when absent. Non-integer text makes GetValue
                // throw, which sends the whole config to the catch below.
                if (GetValue<int>(cfg_xml, "RowSpan", out rowspan))
                {
                    cfg_xml.RowSpan = rowspan;
                }
                else
                    cfg_xml.RowSpan = 1;

                //ColSpan
                int colspan = 0;
                if (GetValue<int>(cfg_xml, "ColSpan", out colspan))
                {
                    cfg_xml.ColSpan = colspan;
                }
                else
                    cfg_xml.ColSpan = 1;

                bool b = true;
                // Every child is initialised even after one fails, because b is combined with &=
                // rather than returning early.
                foreach (var item in cfg_xml.Columns)
                {
                    item.Parent = cfg_xml;
                    b &= InitialConfig(pdfCommon, item, isXm);
                }
                foreach (var item in cfg_xml.Rows)
                {
                    item.Parent = cfg_xml;
                    b &= InitialConfig(pdfCommon, item, isXm);
                }
                cfg_xml.hasInitial = true;
                return b;
            }
            catch (Exception ex)
            {
                log.WriteLog("InitialConfig初始化配置出错:" + cfg_xml.ToString());
                log.WriteLog(ex);
                return false;
            }
        }

        /// <summary>
        /// 获取一个段落
        /// </summary>
        /// <param name="pdfCommon"></param>
        /// <param name="content"></param>
        /// <param name="cfg_xml"></param>
        /// <returns></returns>
        private Paragraph GetParagraph(PdfCommon pdfCommon, string content, DataConfig cfg_xml)
        {
            // Uses the "Font" entry, which may be null. The PdfContentByte alignment codes 0 to 2
            // equal Element.ALIGN_LEFT, ALIGN_CENTER and ALIGN_RIGHT, which is what
            // Paragraph.Alignment expects.
            iTextSharp.text.Font font = GetFont(pdfCommon, cfg_xml);
            return new Paragraph(content, font)
            {
                Alignment = GetAlign_PdfContentByte(cfg_xml)
            };
        }

        /// <summary>
        /// 初始化Table
        /// </summary>
        /// <param name="pdfCommon"></param>
        /// <param name="cfggrid"></param>
        /// <param name="createheader"></param>
        /// <returns></returns>
        private PdfPTable GetTable(PdfCommon pdfCommon, DataConfig cfggrid, bool createheader = true)
        {
            // Widths come from ColWidths when set; otherwise they are the Width of each column
            // whose ColSpan is 1, so spanning header columns add no table columns. HeaderRows
            // marks that many leading rows as the header, which iTextSharp repeats on each new
            // page.
            float[] columnwidths = null;

            if (cfggrid.ColWidths != null)
            {
                columnwidths = cfggrid.ColWidths;
            }
            else
            {
                columnwidths = cfggrid.Columns.Where(s => s.ColSpan == 1).Select(s => s.Width).ToArray();
            }
            //初始化第一行表头
            PdfPTable pdftable = pdfCommon.CreatePDFTable(columnwidths);
            pdftable.HeaderRows = cfggrid.HeaderRows;

            if (createheader)
            {
                CreateHeader(pdfCommon, cfggrid, pdftable);
            }
            return pdftable;
        }

        /// <summary>
        /// 创建首行表头
        /// </summary>
        /// <param name="pdfCommon"></param>
        /// <param name="cfggrid"></param>
        /// <param name="table"></param>
        private void CreateHeader(PdfCommon pdfCommon, DataConfig cfggrid, PdfPTable table)
        {
            // Adds one header cell per column config, using the header font, alignments and border
            // set by InitialConfig. A column marked isSubTable becomes a nested table: it and the
            // columns after it are gathered until their cells fill exactly s.ColSpan × the tallest
            // RowSpan. Any error, including a group that never fills, is logged and leaves the
            // header as built so far.
            try
            {
                for (int i = 0, length = cfggrid.Columns.Count; i < length; i++)
                {
                    DataConfig s = cfggrid.Columns[i];
                    if (s.isSubTable)
                    {
                        List<DataConfig> subList = new List<DataConfig>();
                        subList.Add(s);
                        int j = i + 1;
                        int subRow = 1;
                        int subCount = 0;
                        bool subSuccess = false;
                        for (; j < length; j++)
                        {
                            DataConfig s1 = cfggrid.Columns[j];

                            if (s1.RowSpan > subRow)
                                subRow = s1.RowSpan;
                            //当前SubTable配置长度
                            subCount += s1.RowSpan * s1.ColSpan;
                            subList.Add(s1);

                            // Example: s.ColSpan 2, followed by two columns each with RowSpan 1
                            // and ColSpan 1. After the first, subCount is 1; after the second it
                            // is 2 = 2 × 1, so the group closes with j = i + 2. A column with a
                            // larger RowSpan raises subRow, and with it the target, for the rest
                            // of the scan.
                            if (subCount == s.ColSpan * subRow)
                            {
                                subSuccess = true;
                                break;
                            }
                        }
                        if (!subSuccess)
                            throw (new Exception("SubTable配置错误"));
                        // Default widths are those of columns i+1 through j, which is the group
                        // without the sub-table column itself; s.ColWidths overrides them.
                        var widths = cfggrid.Columns.Skip(i + 1).Take(j - i).Select(s1 => s1.Width).ToArray();
                        //初始化
                        if (s.ColWidths != null)
                        {
                            widths = s.ColWidths;
                        }

                        PdfPTable subTable = pdfCommon.CreatePDFTable(widths);
                        foreach (DataConfig item in subList)
                        {
                            pdfCommon.AddToCell(subTable, item.Header, item.RowSpan, item.ColSpan,
                                item.HeaderhAlign, item.HeadervAlign, item.HeaderFont, item.CellBorder);
                        }
                        // The nested table goes into the outer table as one cell spanning
                        // s.RowSpan × s.ColSpan. Then i jumps to j, so the loop's i++ continues
                        // with the first column after the group.
                        pdfCommon.AddToCell(table, subTable, s.RowSpan, s.ColSpan);
                        //循序跳过
                        i = j;
                    }
                    else
                    {
                        pdfCommon.AddToCell(table, s.Header, s.RowSpan, s.ColSpan,
                                s.HeaderhAlign, s.HeadervAlign, s.HeaderFont, s.CellBorder);
                    }

                }

            }
            catch (Exception ex)
            {
                log.WriteLog("CreateHeader创建表头出错");
                log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 生成一个表头Cell
        /// </summary>
        /// <param name="pdfCommon"></param>
        /// <param name="cfggrid"></param>
        /// <param name="table"></param>
        /// <param name="curindex"></param>
        /// <param name="colspan"></param>
        /// <returns></returns>
        private int CreateHeaderNew(PdfCommon pdfCommon, DataConfig cfggrid, PdfPTable table, int curindex = 0, int colspan = -1)
        {
            // Recursive variant of CreateHeader. A sub-table column becomes a nested table whose
            // first cell is its own header, followed by the next columns until their ColSpan
            // values add up to its ColSpan. It returns the index of the last column consumed, or
            // -1 after logging an error, and a -1 from a nested call is passed straight up. At the
            // top level colspan is -1, so no span is counted and every remaining column is
            // processed.
            try
            {
                int length = cfggrid.Columns.Count;
                int i = curindex;
                int spanIn = 0;
                for (; i < length; i++)
                {
                    DataConfig s = cfggrid.Columns[i];
                    if (s.isSubTable)
                    {
                        // The nested table's widths come only from the sub-table column's own
                        // ColWidths.
                        float[] widths = s.ColWidths;
                        PdfPTable subTable = pdfCommon.CreatePDFTable(widths);
                        pdfCommon.AddToCell(subTable, s.Header, s.RowSpan, s.ColSpan,
                                s.HeaderhAlign, s.HeadervAlign, s.HeaderFont, s.CellBorder);
                        i = CreateHeaderNew(pdfCommon, cfggrid, subTable, i + 1, s.ColSpan);
                        if (i == -1)
                            return -1;
                        pdfCommon.AddToCell(table, subTable, s.RowSpan, s.ColSpan);
                    }
                    else
                    {
                        pdfCommon.AddToCell(table, s.Header, s.RowSpan, s.ColSpan,
                                s.HeaderhAlign, s.HeadervAlign, s.HeaderFont, s.CellBorder);
                    }
                    // Example: with colspan 3 and following columns spanning 1 and 2, spanIn
                    // reaches 3 at the second column. The loop stops there and returns that index,
                    // so the caller's i++ moves past it. If the spans never match exactly, the
                    // loop runs to the end and returns Columns.Count.
                    if (colspan != -1)
                    {
                        spanIn = spanIn + s.ColSpan;
                        if (spanIn == colspan)
                            break;
                    }


                }
                return i;
            }
            catch (Exception ex)
            {
                log.WriteLog("CreateHeader创建表头出错");
                log.WriteLog(ex);
                return -1;
            }
        }

        #region 解析配置的数据集

        /// <summary>
        /// Returns a project's Dwgc items for an entry of the form "list,filter,arg,…"; the list
        /// name in part 0 is not read here. An empty filter part returns every item of gGcList;
        /// otherwise only items passing GetDwgcFilterFun(filter, arg) are kept. A missing filter
        /// part, a missing argument when a filter is named, or any other exception is logged and
        /// yields null.
        /// </summary>
        private List<Dwgc> GetListDwgc(XmData xm, string itemSource)
        {
            try
            {
                List<Dwgc> rows = new List<Dwgc>();

                string[] strs = itemSource.Split(',');
                //组装条件
                Func<Dwgc, bool> fun = null;
                if (string.IsNullOrEmpty(strs[1]))
                {
                    rows = xm.gGcList.ToList();
                }
                else
                {

                    //原始的数据过滤
                    fun = datacommon.GetDwgcFilterFun(strs[1], strs[2]);
                    rows = (xm.gGcList.Where(s => fun(s))).ToList();//数据列下填充的数据行

                }
                return rows;
            }
            catch (Exception ex)
            {
                log.WriteLog("GetList出错itemSource:" + itemSource);
                log.WriteLog(ex);
                return null;
            }
        }
        #endregion 解析配置的数据集

        #endregion
    }
}
