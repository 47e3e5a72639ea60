/*
 * Converts text to and from Base64 through an encoding named by the caller; both directions return
 * null for null or empty input instead of throwing.
 */
using System;
using System.Text;

namespace Alvorio.Minonor.Api.MinonorSaas.util
{
	public class Base64Util
	{
		/// <param name="source">源字符串</param>
		/// <param name="encoding">编码格式 utf-8等</param>
		public static string EncodeBase64(string source, string encoding)
		{
			string result = null;
			if (!string.IsNullOrEmpty(source))
			{
				// GetEncoding throws for an unknown name; e.g. "hi" in utf-8 gives bytes 0x68 0x69
				// and then "aGk=".
				byte[] bytes = Encoding.GetEncoding(encoding).GetBytes(source);
				result = Convert.ToBase64String(bytes);
			}
			return result;
		}

		/// <param name="s">已经加密的base64字符串</param>
		/// <param name="encoding">编码格式 utf-8等</param>
		public static string DecodeBase64(string s, string encoding)
		{
			string result = null;
			if (!string.IsNullOrEmpty(s))
			{
				// Malformed Base64 makes FromBase64String throw FormatException.
				byte[] bytes = Convert.FromBase64String(s);
				result = Encoding.GetEncoding(encoding).GetString(bytes);
			}
			return result;
		}
	}
}
