/*
 * Wraps Sm4Util's encode and decode calls with text handling: plaintext goes in as UTF-8,
 * getKeyByte turns keys and IVs into exactly 16 bytes, and ciphertext travels as uppercase hex.
 * doSm4Encrypt returns the bare hex, doSm4EncryptJson wraps the same hex in a one-field JSON
 * object, and getSm4decrypt parses the hex back to bytes before decoding. getSm4DecryptSecretJson
 * is getSm4decrypt run with the class's fixed key and IV.
 */
using System;
using System.Text;
using Alvorio.Minonor.Api.ztb.api.client.util;

namespace Alvorio.Minonor.Api.MinonorSaas.util
{
	public class DCCryptoUtil
	{
		private static readonly string defaultSm4Key = "abcdefghijklmnop";

		private static readonly string defaultSm4KeyByJson = "WH2H5dhIDASFVKr8";

		private static readonly string defaultSm4IvByJson = "icXdT1XAqSMSu9pe";

		public static string doSm4Encrypt(string org, string key, string iv)
		{
			if (string.IsNullOrEmpty(org))
			{
				throw new Exception("要加密的信息为空！");
			}
			if (string.IsNullOrEmpty(key))
			{
				throw new Exception("KEY为null！");
			}
			return HexUtil.ByteArrayToHexString(Sm4Util.sm4Encode(Encoding.UTF8.GetBytes(org), getKeyByte(key), getKeyByte(iv)));
		}

		public static string getSm4decrypt(string org, string key, string iv)
		{
			if (string.IsNullOrEmpty(org))
			{
				throw new Exception("要解密的信息为空！");
			}
			if (string.IsNullOrEmpty(key))
			{
				throw new Exception("KEY为null！");
			}
			byte[] bytes = Sm4Util.sm4Decode(HexUtil.ByteArrayToHexString(org), getKeyByte(key), getKeyByte(iv));
			return Encoding.Default.GetString(bytes);
		}

		public static string getSm4DecryptSecretJson(string org)
		{
			if (string.IsNullOrEmpty(org))
			{
				throw new Exception("要解密的信息为空！");
			}
			return getSm4decrypt(org, defaultSm4KeyByJson, defaultSm4IvByJson);
		}

		public static byte[] getKeyByte(string key)
		{
			try
			{
				// Any exception here, such as the ArgumentNullException from a null key or IV, is
				// printed and swallowed, so the caller receives null rather than an error.
				byte[] keyByte = getKeyByte(Encoding.UTF8.GetBytes(key));
				return keyByte;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.StackTrace);
			}
			return null;
		}

		public static string doSm4EncryptJson(string org, string key, string iv)
		{
			if (StringUtil.isBlank(org))
			{
				throw new Exception("要加密的信息为空！");
			}
			if (StringUtil.isBlank(key))
			{
				throw new Exception("KEY为null！");
			}
			byte[] bytes = Sm4Util.sm4Encode(Encoding.UTF8.GetBytes(org), getKeyByte(key), getKeyByte(iv));
			string str = ByteToHexString(bytes);
			// Hex holds only 0-9 and A-F, so concatenating it into the JSON needs no escaping;
			// e.g. bytes 0x0A 0xFF give {"zwdtsj":"0AFF"}.
			return "{\"zwdtsj\":\"" + str + "\"}";
		}

		/// <summary>
		/// Forces a key or IV to 16 bytes. Exactly 16 bytes returns the same array without copying.
		/// Fewer are copied and zero-filled: 10 bytes keep positions 0-9 and positions 10-15 become
		/// 0. More are cut to the first 16.
		/// </summary>
		public static byte[] getKeyByte(byte[] keybyte)
		{
			byte[] array = new byte[16];
			int num = keybyte.Length;
			if (num == 16)
			{
				return keybyte;
			}
			int num2 = 16 - num;
			if (num2 > 0)
			{
				Array.Copy(keybyte, 0, array, 0, num);
				for (int i = 0; i < num2; i++)
				{
					array[i + num] = 0;
				}
			}
			else
			{
				Array.Copy(keybyte, 0, array, 0, 16);
			}
			return array;
		}

		/// <summary>
		/// Removes spaces and then parses the hex, so "0A FF" gives {0x0A, 0xFF}. An empty string
		/// gives an empty array, an odd length drops the last digit, and a non-hex pair throws
		/// FormatException.
		/// </summary>
		public static byte[] ByteArrayToHexString(string hexString)
		{
			hexString = hexString.Replace(" ", "");
			byte[] array;
			if (hexString != "")
			{
				array = new byte[hexString.Length / 2];
				for (int i = 0; i < array.Length; i++)
				{
					int value = Convert.ToInt32(hexString.Substring(i * 2, 2), 16);
					array[i] = (byte)value;
				}
			}
			else
			{
				array = new byte[0];
			}
			return array;
		}

		/// <summary>
		/// Writes each byte as two uppercase hex digits; null or empty input gives an empty string.
		/// </summary>
		public static string ByteToHexString(byte[] bytes)
		{
			StringBuilder stringBuilder = new StringBuilder();
			if (bytes != null && bytes.Length != 0)
			{
				byte[] array = bytes;
				foreach (byte b in array)
				{
					stringBuilder.Append(b.ToString("X2"));
				}
			}
			return stringBuilder.ToString();
		}
	}
}
