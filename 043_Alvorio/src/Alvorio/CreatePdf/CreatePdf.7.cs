/*
 * Turns per-cell attribute strings from a report template into the values used to draw text onto a
 * PDF page with iTextSharp. Row and column spans come either from literal numbers or from
 * comma-separated lookup strings that dataCommon evaluates against the bound data. Cell text is
 * rewritten according to a named "format" attribute, and alignment codes and fonts are also read
 * from attributes. Position formulas in the "X" and "Y" attributes are compiled with
 * System.Linq.Dynamic into delegates over PositionInfo and cached in columnGetters, so dataCommon
 * and columnGetters must be assigned before these methods run. DrawCell ties the pieces together:
 * it either hands a "Row" auto-wrap cell to WriteWrappedText or evaluates X/Y and draws one
 * aligned line.
 */
namespace Alvorio.CreatePdf
{
    using DataBaseInterFace;
    using DataBaseInterFace.Model;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfTableModels;
    using PdfWriting;
    using ProjectReportConfig;
    using System;
    using System.Collections.Generic;
    using System.Linq.Dynamic;
    using System.Runtime.CompilerServices;

    public partial class CreatePdf : ICreatePdf, IInit
    {
        /// <summary>
        /// Shared helper for data lookups and string-to-decimal conversion, used by the span and
        /// format methods.
        /// </summary>
        private DataCommon dataCommon;
        /// <summary>
        /// Cache of compiled position delegates, keyed by the full attribute string including any
        /// ",params" suffix, so each distinct formula is parsed and compiled only once.
        /// </summary>
        private Dictionary<string, Func<PositionInfo, float>> columnGetters;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetRowSpan(object qbData, TableCell cell)
        {
            // Used when the cell has neither "rowSpan_LmbExp" nor "rowSpan".
            int span = 1;
            if (cell.GetAttributes().ContainsKey("rowSpan_LmbExp"))
            {
                // The lookup string is comma-separated; a first element of "list" selects counting
                // mode, which needs at least three elements or indexing throws.
                string[] sArray = cell.GetAttributes()["rowSpan_LmbExp"].Split(new char[] { ',' });
                if (sArray[0] == "list")
                {
                    // The span is the number of child items; the `as` cast passes null when qbData
                    // is not a QingBiaoData, and the literal "list" itself is passed as the first
                    // argument.
                    span = dataCommon.GetChildList_Lambda(qbData as QingBiaoData, sArray[0], sArray[1], sArray[2]).Count;

                    // An optional fourth element adds a fixed offset: "list,a,b,2" with 3 children
                    // gives a span of 5; a non-numeric offset parses to 0 and adds nothing.
                    if (sArray.Length == 4)
                    {
                        int addSpan = 0;
                        int.TryParse(sArray[3], out addSpan);
                        span += addSpan;
                    }
                }
                else
                {
                    // Any other first element is a key with an optional second argument; the
                    // decimal result is truncated by the cast, so 2.9 becomes a span of 2.
                    span = (int)(dataCommon.GetKeyDecimal_Lambda(qbData, sArray[0], sArray.Length == 2 ? sArray[1] : ""));
                }
            }
            else if (cell.GetAttributes().ContainsKey("rowSpan"))
            {
                // TryParse writes 0 into span when the text is not an integer, so a bad "rowSpan"
                // gives 0 rather than the default 1.
                int.TryParse(cell.GetAttributes()["rowSpan"], out span);
            }
            return span;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetColSpan(object qbData, TableCell cell)
        {
            // Starts from the cell's own ColSpan, which is returned when neither column attribute
            // is present.
            int span = cell.ColSpan;
            if (cell.GetAttributes().ContainsKey("colSpan_LmbExp"))
            {
                string[] sArray = cell.GetAttributes()["colSpan_LmbExp"].Split(new char[] { ',' });
                // Same key/argument lookup as the non-list row case, also truncated toward zero.
                span = (int)(dataCommon.GetKeyDecimal_Lambda(qbData, sArray[0], sArray.Length == 2 ? sArray[1] : ""));
            }
            else if (cell.GetAttributes().ContainsKey("colSpan"))
            {
                // TryParse overwrites span either way, so a non-numeric "colSpan" yields 0.
                span = 1;
                int.TryParse(cell.GetAttributes()["colSpan"], out span);
            }
            return span;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string FormatValue(TableCell cell, string cellText)
        {
            string format = "";
            // With no "format" attribute, or an unrecognised name that falls to default, the text
            // is returned unchanged.
            if (cell.GetAttributes().TryGetValue("format", out format))
            {
                switch (format)
                {
                    case "FormatDate1":
                        {
                            // Empty text stays empty here, and text that does not parse as a date
                            // is left as it was.
                            if (!string.IsNullOrEmpty(cellText))
                            {
                                DateTime d;
                                if (DateTime.TryParse(cellText, out d)) { cellText = d.ToString("yyyy年MM月dd日"); }
                            }
                            break;
                        }
                    case "FormatDate":
                        {
                            if (!string.IsNullOrEmpty(cellText))
                            {
                                DateTime d;
                                if (DateTime.TryParse(cellText, out d)) { cellText = d.ToString("yyyy年MM月dd日"); }
                            }
                            else
                            {
                                // Unlike FormatDate1, an empty value becomes a blank date template
                                // with spaces where the digits would go.
                                cellText = "   年   月   日";
                            }
                            break;
                        }
                    case "FormatDate2":
                        {
                            // The incoming text is ignored; the current date is written using the
                            // current culture's long date pattern.
                            DateTime dNow = DateTime.Now;
                            cellText = dNow.ToLongDateString();
                            break;
                        }
                    case "FormatDecimalC1":
                        {
                            // Text that Str2Decimal_true converts to 0 is blanked; otherwise the
                            // round trip through double drops trailing zeros, so 1.50 prints as
                            // 1.5.
                            decimal numberC1 = dataCommon.Str2Decimal_true(cellText, false);
                            if (numberC1 == 0) { cellText = ""; break; }
                            cellText = ((decimal)((double)numberC1)).ToString();
                            break;
                        }
                    case "FormatDecimalC2":
                        {
                            decimal numberC2 = dataCommon.Str2Decimal_true(cellText, false);
                            // C2 through C7 share one shape: round with the MathEx helper first,
                            // then blank the cell if the rounded value is 0.
                            numberC2 = MathEx.Round0(numberC2);
                            if (numberC2 == 0) { cellText = ""; break; }
                            cellText = ((decimal)((double)MathEx.Round0(numberC2))).ToString();
                            break;
                        }
                    case "FormatDecimalC3":
                        {
                            decimal numberc3 = dataCommon.Str2Decimal_true(cellText, false);
                            numberc3 = MathEx.Round2(numberc3);
                            if (numberc3 == 0) { cellText = ""; break; }
                            cellText = ((decimal)((double)MathEx.Round2(numberc3))).ToString();
                            break;
                        }
                    case "FormatDecimalC4":
                        {
                            decimal numberc4 = dataCommon.Str2Decimal_true(cellText, false);
                            numberc4 = MathEx.Round3(numberc4);
                            if (numberc4 == 0) { cellText = ""; break; }
                            cellText = ((decimal)((double)MathEx.Round3(numberc4))).ToString();
                            break;
                        }
                    case "FormatDecimalC5":
                        {
                            decimal numberc5 = dataCommon.Str2Decimal_true(cellText, false);
                            numberc5 = MathEx.Round4(numberc5);
                            if (numberc5 == 0) { cellText = ""; break; }
                            cellText = ((decimal)((double)MathEx.Round4(numberc5))).ToString();
                            break;
                        }
                    case "FormatDecimalC6":
                        {
                            decimal numberc6 = dataCommon.Str2Decimal_true(cellText, false);
                            numberc6 = MathEx.Round5(numberc6);
                            if (numberc6 == 0) { cellText = ""; break; }
                            cellText = ((decimal)((double)MathEx.Round5(numberc6))).ToString();
                            break;
                        }
                    case "FormatDecimalC7":
                        {
                            decimal numberc7 = dataCommon.Str2Decimal_true(cellText, false);
                            numberc7 = MathEx.Round6(numberc7);
                            if (numberc7 == 0) { cellText = ""; break; }
                            cellText = ((decimal)((double)MathEx.Round6(numberc7))).ToString();
                            break;
                        }
                    //FC是四舍五入2位
                    case "FormatDecimalFC1":
                        {
                            // The FC cases never blank the cell, so a zero value prints as "0".
                            cellText = ((decimal)((double)MathEx.Round2(dataCommon.Str2Decimal_true(cellText, false)))).ToString();
                            break;
                        }
                    //FC是四舍五入3位
                    case "FormatDecimalFC2":
                        {
                            cellText = ((decimal)((double)MathEx.Round3(dataCommon.Str2Decimal_true(cellText, false)))).ToString();
                            break;
                        }
                    //FC没有四舍五入
                    case "FormatDecimalFC3":
                        {
                            cellText = ((decimal)((double)dataCommon.Str2Decimal_true(cellText, false))).ToString();
                            break;
                        }
                    case "FormatDecimalFC4":
                        {
                            decimal fc4 = dataCommon.Str2Decimal_true(cellText, false);
                            // The emptiness test is on the original text, not the number, so ""
                            // stays empty while "0" prints as "0.00".
                            if (string.IsNullOrEmpty(cellText)) { cellText = ""; break; }
                            cellText = ((decimal)((double)MathEx.Round2(fc4))).ToString("0.00");
                            break;
                        }
                    case "FormatDecimalFC2A":
                        {
                            decimal fc5 = dataCommon.Str2Decimal_true(cellText, false);
                            // Always prints exactly two decimals, including for empty input, which
                            // is formatted from whatever Str2Decimal_true returns for it.
                            cellText = ((decimal)((double)MathEx.Round2(fc5))).ToString("0.00");
                            break;
                        }
                    //工程数量清单格式化，不显示数字0和100，处理结果带小数
                    case "FormatDecimalPro1":
                        {
                            decimal p1 = dataCommon.Str2Decimal_true(cellText, false);
                            // Both 0 and 100 are hidden; any other value is printed without
                            // trailing zeros, e.g. 12.30 becomes 12.3.
                            if (p1 == 0 || p1 == 100) { cellText = ""; break; }
                            cellText = ((decimal)((double)p1)).ToString();
                            break;
                        }
                    //工程数量清单格式化，不显示数字100，处理结果带小数
                    case "FormatDecimalPro2":
                        {
                            decimal p2 = dataCommon.Str2Decimal_true(cellText, false);
                            if (p2 == 100) { cellText = ""; break; }
                            cellText = ((decimal)((double)p2)).ToString();
                            break;
                        }
                    //工程数量清单格式化，不显示零，处理结果带小数
                    case "FormatDecimalPro3":
                        {
                            decimal p3 = dataCommon.Str2Decimal_true(cellText, false);
                            // Negative values are hidden as well as zero; positive values are
                            // rounded with Round2 before printing.
                            if (p3 <= 0) { cellText = ""; break; }
                            cellText = ((decimal)((double)MathEx.Round2(p3))).ToString();
                            break;
                        }
                    case "MoneyDX":
                        {
                            // Convert.ToDecimal throws FormatException on non-numeric text, unlike
                            // the Str2Decimal_true cases above.
                            if (!string.IsNullOrWhiteSpace(cellText))
                                cellText = WriteCommon.MoneyChange(Convert.ToDecimal(cellText));
                            break;
                        }
                    case "MoneyRebateDX":
                        {
                            int i = 0;
                            bool isMoney = false;
                            // The suffix depends on whether the original text is an integer: "12"
                            // gains it after conversion, while "12.5" does not.
                            if (int.TryParse(cellText, out i))
                            {
                                isMoney = true;
                            }
                            if (!string.IsNullOrWhiteSpace(cellText))
                                cellText = WriteCommon.MoneyChange(Convert.ToDecimal(cellText));
                            if (isMoney)
                            {
                                cellText += "元";
                            }
                            break;
                        }
                    case "MoneyDX1":
                        {
                            if (!string.IsNullOrWhiteSpace(cellText))
                                cellText = WriteCommon.MoneyChange(dataCommon.Str2Decimal_true(cellText, false));
                            break;
                        }
                    default:
                        break;
                }
            }
            return cellText;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TryReadValue<T>(TableCell cell, string keyVal, out T val)
        {
            val = default(T);
            string cellText = null;
            // A missing key returns false with val left at default(T).
            if (!cell.GetAttributes().TryGetValue(keyVal, out cellText))
            {
                return false;
            }
            if (typeof(T) == typeof(string))
            {
                val = (T)(object)cellText;
                return true;
            }
            else if (typeof(T) == typeof(int))
            {
                // int.Parse throws on non-numeric text instead of returning false; any T other
                // than string or int returns false.
                int cint = int.Parse(cellText);
                val = (T)(object)cint;
                return true;
            }
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetContentType(TableCell cell)
        {
            // Missing or unrecognised "Align" values give 0; the English and Chinese spellings map
            // to the same codes.
            int pAlign = 0;
            string align = null;
            cell.GetAttributes().TryGetValue("Align", out align);
            switch (align)
            {
                case "left":
                case "顶格":
                    {
                        pAlign = 0;
                        break;
                    }
                case "center":
                case "居中":
                    {
                        pAlign = 1;
                        break;
                    }
                case "right":
                case "右齐":
                    {
                        pAlign = 2;
                        break;
                    }
                default:
                    break;
            }
            // 0, 1 and 2 match iTextSharp's left, center and right alignment constants, which
            // ShowTextAligned expects.
            return pAlign;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetAlignment(TableCell cell, string strKey = "Align")
        {
            // Same mapping as GetContentType for the key named by strKey, plus the codes 4, 5 and
            // 6 for the combined spellings.
            int pAlign = 0;
            string align = null;
            cell.GetAttributes().TryGetValue(strKey, out align);
            switch (align)
            {
                case "left":
                case "顶格":
                    {
                        pAlign = 0;
                        break;
                    }
                case "center":
                case "居中":
                    {
                        pAlign = 1;
                        break;
                    }
                case "right":
                case "右齐":
                    {
                        pAlign = 2;
                        break;
                    }
                case "leftcenter":
                    {
                        pAlign = 4;
                        break;
                    }
                case "rightcenter":
                    {
                        pAlign = 5;
                        break;
                    }
                case "centercenter":
                    {
                        pAlign = 6;
                        break;
                    }
                default:
                    break;
            }
            return pAlign;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Font CreateFont(PdfReportWriter helper, TableCell cell, string strKey = "Font")
        {
            // Returns null when the attribute is absent, and the caller receives that null font.
            float size = -1;
            Font font = null;
            if (cell.GetAttributes().ContainsKey(strKey))
            {
                // The value is comma-separated: "STKAITI,size" uses the helper's loaded base font;
                // any other name needs name, size, style and color, and float.Parse or int.Parse
                // throw on bad numbers.
                string[] fontArr = cell.GetAttributes()[strKey].Split(new char[] { ',' });
                if (fontArr[0] == "STKAITI")
                {
                    size = float.Parse(fontArr[1]);
                    font = new Font(helper.LoadBaseFont(), size);
                }
                else
                {
                    size = float.Parse(fontArr[1]);
                    font = helper.GetFont(fontArr[0], size, int.Parse(fontArr[2]), FontUtils.ReportConfigReader.GetColorType(fontArr[3]));
                }
            }
            return font;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Func<PositionInfo, float> CompileExpression(string strExpression)
        {
            // Formulas are compiled on first use only; later calls with the same string reuse the
            // cached delegate.
            if (!columnGetters.ContainsKey(strExpression))
            {
                //前部分表达式后面带",X|Y"形式的参数，如width*3.14,width|Y得到width参数
                string[] strArray = strExpression.Split(new char[] { ',' });
                   
              
                // Only the second comma-separated element is read for parameter names: for
                // "width*3.14,width|Y", splitting on '|' and ':' gives "width" and "Y".
                string[] paramter = null;
                if (strArray.Length == 2)
                {
                    paramter = strArray[1].Split(new char[] { '|', ':' });
                }
               
                List<System.Linq.Expressions.ParameterExpression> paramList = new List<System.Linq.Expressions.ParameterExpression>();
                if (paramter != null)
                {
                    //把输入的参数转化为linq表达式中的参数
                    foreach (string s in paramter)
                    {
                        System.Linq.Expressions.ParameterExpression pExpr = System.Linq.Expressions.Expression.Parameter(typeof(decimal), s);
                        paramList.Add(pExpr);
                    }
                }
               
                //linq-dynamic中",X|Y"会导致编译出错，去掉
                string strExpr = strArray[0].Replace(",X|Y", "");
                //定义参数
                Object[] expPars = paramter;
                //传入表达式和参数，编译出来委托，返回结果
                Func<PositionInfo, float> resultFun = DynamicExpression.ParseLambda<PositionInfo, float>(strExpr, expPars).Compile();
                // The formula part, with any ",X|Y" text removed, is parsed with the name array as
                // values and compiled into a PositionInfo-to-float delegate before caching.
                columnGetters.Add(strExpression, resultFun);
            }
            // The cached delegate is returned whether it was just built or already present.
            return columnGetters[strExpression];
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Func<PositionInfo, float> GetExpression(TableCell cell, string strKey)
        {
            string strExpr;
            // A missing attribute leaves strExpr null, and the dictionary lookup in
            // CompileExpression then throws, so "X" and "Y" are required on every cell drawn
            // through the single-line path.
            cell.GetAttributes().TryGetValue(strKey, out strExpr);
            Func<PositionInfo, float> resultFun = CompileExpression(strExpr);
            return resultFun;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DrawCell(PdfContentByte cd, TableCell cell, string cellText, PositionInfo rowInfo, PdfReportWriter helper, Font font)
        {
            string row = "";
            //行计算
            if (cell.GetAttributes().TryGetValue("Row", out row))
            {
                // Expected form is "auto,lines" or "auto,lines,1"; non-numeric parts make
                // int.Parse throw.
                string[] rows = row.Split(new char[] { ',' });
                //自动换行
                if (rows[0] == "auto")
                {
                    // These fields are set on the rowInfo object passed in, and WriteWrappedText
                    // receives that same object.
                    rowInfo.rownum = int.Parse(rows[1]);
                    if (rows.Length == 3)
                    {
                        // A third element of 1 switches on upward wrapping; any other number
                        // switches it off.
                        rowInfo.isAutoWarpUp = int.Parse(rows[2]) == 1;
                    }
                    //高度按照行数上下浮动
                    string height_float = "";
                    if (cell.GetAttributes().TryGetValue("height_float", out height_float))
                    {
                        // An optional "height_float" replaces the row height used while wrapping.
                        rowInfo.rowheight = int.Parse(height_float);
                    }
                    // Auto-wrapped cells skip the X/Y path below and return whatever
                    // WriteWrappedText reports.
                    return WriteWrappedText(cd, cell, cellText, rowInfo, helper, font);
                }
            }
            // Only codes 0 to 2 come from GetContentType, so the combined codes from GetAlignment
            // never reach this path.
            int align = GetContentType(cell);
            Func<PositionInfo, float> xCal = GetExpression(cell, "X");
            Func<PositionInfo, float> yCal = GetExpression(cell, "Y");
            // The cached formulas are evaluated against the current row's position data, e.g.
            // "width*3.14" with a width of 10 gives an x of 31.4.
            float x = xCal(rowInfo);
            float y = yCal(rowInfo);

            ShowAlignedText(align, cellText, x, y, cd, helper, font);
            // The single-line path always reports success.
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowAlignedText(int align, string cellText, float x, float y, PdfContentByte cd, PdfReportWriter helper, Font font)
        {
            // The helper builds the styled paragraph from the text and font, which may be null
            // when CreateFont found no attribute.
            Paragraph pTitle = helper.CreateStyledParagraph(cellText, font);
            // Draws one line anchored at (x, y) with zero rotation; the alignment code chooses
            // whether x is the left edge, center or right edge of the text.
            ColumnText.ShowTextAligned(cd, align, pTitle, x, y, 0);
        }
    }
}
