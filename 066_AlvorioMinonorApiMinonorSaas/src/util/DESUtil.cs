/*
 * Encrypts and decrypts text with DESCryptoServiceProvider, carrying ciphertext as uppercase hex
 * and text as UTF-8. The one-argument overloads use the class's fixed Keys value. The two-argument
 * overloads take a key whose UTF-8 bytes serve as both Key and IV, so both directions must be
 * given the same string.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace Alvorio.Minonor.Api.MinonorSaas.util
{
	public class DESUtil
	{
		private static readonly Encoding encoding = Encoding.GetEncoding("UTF-8");

		private static string Keys = "bkzmzx";

		public static string decrypt(string data)
		{
			return decrypt(data, Keys);
		}

		/// <summary>
		/// DES解密
		/// </summary>
		public static string decrypt(string data, string key)
		{
			DESCryptoServiceProvider dESCryptoServiceProvider = new DESCryptoServiceProvider();
			// Parses the hex two digits at a time; an odd length drops the last digit and a
			// non-hex pair throws FormatException.
			byte[] array = new byte[data.Length / 2];
			for (int i = 0; i < data.Length / 2; i++)
			{
				int value = Convert.ToInt32(data.Substring(i * 2, 2), 16);
				array[i] = (byte)value;
			}
			dESCryptoServiceProvider.Key = encoding.GetBytes(key);
			dESCryptoServiceProvider.IV = encoding.GetBytes(key);
			using (MemoryStream memoryStream = new MemoryStream())
			{
				CryptoStream cryptoStream = new CryptoStream(memoryStream, dESCryptoServiceProvider.CreateDecryptor(), CryptoStreamMode.Write);
				cryptoStream.Write(array, 0, array.Length);
				// FlushFinalBlock processes the last block and strips its padding; a wrong key or
				// damaged data typically fails here with CryptographicException.
				cryptoStream.FlushFinalBlock();
				// The decrypted text is URL-decoded, so '+' becomes a space and %XX sequences
				// become characters; encrypt applies no matching encoding.
				return HttpUtility.UrlDecode(encoding.GetString(memoryStream.ToArray()), encoding);
			}
		}

		public static string encrypt(string data)
		{
			return encrypt(data, Keys);
		}

		/// <summary>
		/// DES加密
		/// </summary>
		public static string encrypt(string data, string key)
		{
			DESCryptoServiceProvider dESCryptoServiceProvider = new DESCryptoServiceProvider();
			byte[] bytes = encoding.GetBytes(data);
			dESCryptoServiceProvider.Key = encoding.GetBytes(key);
			dESCryptoServiceProvider.IV = encoding.GetBytes(key);
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (CryptoStream cryptoStream = new CryptoStream(memoryStream, dESCryptoServiceProvider.CreateEncryptor(), CryptoStreamMode.Write))
				{
					cryptoStream.Write(bytes, 0, bytes.Length);
					// Without FlushFinalBlock, the padded final block would not reach memoryStream
					// before ToArray reads it.
					cryptoStream.FlushFinalBlock();
					StringBuilder stringBuilder = new StringBuilder();
					byte[] array = memoryStream.ToArray();
					foreach (byte value in array)
					{
						stringBuilder.AppendFormat("{0:X2}", value);
					}
					return stringBuilder.ToString();
				}
			}
		}
	}
}
