/*
 * Builds random strings: Base64 text from the cryptographic generator, or zero-padded decimal
 * digits from a shared Random.
 */
using System;
using System.Security.Cryptography;

public static class RandomString
{
    private static readonly Random r = new Random();
    private static readonly RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
    /// <summary>
    ///  生成指定长度的Base64字符串
    /// </summary>
    /// <param name="length">字符串长度</param>
    /// <returns></returns>
    public static string Next(int length)
    {
        if (length <= 0) return "";

        var ray = new byte[length];
        rng.GetNonZeroBytes(ray);
        // n bytes encode to 4·ceil(n/3) characters, never fewer than n, so 5 bytes give 8
        // characters and the first 5 are kept.
        return System.Convert.ToBase64String(ray).Substring(0, length);
    }

    /// <summary>
    ///     生成32位Base64字符串
    /// </summary>
    /// <returns></returns>
    public static string Next()
    {
        return Next(32);
    }

    /// <summary>
    ///     生成指定长度的数字字符串，不足左边补0
    /// </summary>
    /// <param name="length">字符串长度</param>
    /// <returns></returns>
    public static string NextIntStr(int length)
    {
        if (length <= 0) return "";

        // Right-aligns the number to the width, pads with zeros, then keeps the last digits. For
        // length 4: 123 becomes "0123", and 1234567 becomes "4567".
        var str = string.Format("{0," + length + "}", r.Next());
        str = str.Replace(' ', '0');
        return str.Length > length ? str.Substring(str.Length - length) : str;
    }
}
