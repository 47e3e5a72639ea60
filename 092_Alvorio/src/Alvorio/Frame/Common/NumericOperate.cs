/*
 * Converts arbitrary objects to numeric types and returns 0 instead of throwing whenever
 * conversion fails, whether from null, bad format or overflow.
 */
namespace Alvorio.Frame.Common;

using System;
using System.Runtime.CompilerServices;

/// <summary>
/// Descr:数字类型转换等数值计算相关。
/// </summary>
public class NumericOperate {
    #region Int 强制类型转换。
    /// <summary>
    /// Int 强制类型转换。
    /// </summary>
    /// <param name="obj"> 要转换类型的Object对象 </param>
    /// <returns> 转换后的int类型结果 </returns>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int ConvertToInt(object obj) {
        int result;
        try {
            // Convert.ToInt32 returns 0 for null and rounds a double half to even (2.5 gives 2).
            // It throws for text such as "12.7" or out-of-range values such as "3000000000", and
            // those cases end up as 0 here.
            result = Convert.ToInt32(obj);
        }
        catch {
            result = 0;
        }

        return result;
    }
    #endregion

    #region Float型转换。
    /// <summary>
    /// Float型转换
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static float ConvertToFloat(object obj) {
        float result;
        try {
            // Because the method parses the ToString text, a null object throws and yields 0, and
            // the text is read with the current culture's number format.
            result = float.Parse(obj.ToString());
        }
        catch {
            result = 0;
        }

        return result;
    }
    #endregion

    #region Decimal型转换。
    /// <summary>
    /// Decimal型转换
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static decimal ConvertToDecimal(object obj) {
        decimal result;
        try {
            // Convert.ToDecimal gives 0 for null; values outside the decimal range throw and
            // become 0.
            result = Convert.ToDecimal(obj);
        }
        catch {
            result = 0;
        }

        return result;
    }
    #endregion

    #region Double型转换。
    /// <summary>
    /// Double型转换
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static double ConvertToDouble(object obj) {
        double result;
        try {
            // A string such as "1e3" parses to 1000, while unparseable text becomes 0.
            result = Convert.ToDouble(obj);
        }
        catch {
            result = 0;
        }

        return result;
    }
    #endregion

    #region long型转换。
    /// <summary>
    /// long型转换
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static long ConvertToLong(object obj) {
        long result;
        try {
            // long.Parse accepts only integer text, so "12.5" yields 0 rather than 12; null also
            // yields 0.
            result = long.Parse(obj.ToString());
        }
        catch {
            result = 0;
        }

        return result;
    }
    #endregion
}
