/*
 * Converts byte arrays to uppercase hex strings and back; the two methods share one name and are
 * told apart by argument type.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.util
{
	public class HexUtil
	{
		/// <summary>
		/// 自定义Hex加密(加密结果为针对Byte数据加密)
		/// </summary>
		/// <param name="data">数据字节流</param>
		/// <returns>返回string类型加密数据</returns>
		public static string ByteArrayToHexString(byte[] data)
		{
			// Null data gives an empty string; {0x0A, 0xFF} gives "0AFF".
			string text = "";
			if (data != null)
			{
				for (int i = 0; i < data.Length; i++)
				{
					text += data[i].ToString("X2");
				}
			}
			return text;
		}

		/// <summary>
		/// 自定义Hex解密(解密结果为针对Byte数据解密)
		/// </summary>
		/// <param name="hexString">十六进制字符串</param>
		/// <returns>返回byte类型加密数据</returns>
		public static byte[] ByteArrayToHexString(string hexString)
		{
			// Spaces are not stripped here, unlike DCCryptoUtil's parser; null throws, and an odd
			// length drops the last digit.
			byte[] array = new byte[hexString.Length / 2];
			for (int i = 0; i < array.Length; i++)
			{
				int value = Convert.ToInt32(hexString.Substring(i * 2, 2), 16);
				array[i] = (byte)value;
			}
			return array;
		}
	}
}
