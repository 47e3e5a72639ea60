/*
 * Reads license data from attached Sense5 hardware keys through a native library and checks
 * whether a requested service license is present and in date. The static constructor stores an
 * encrypted init password and builds two lists of wanted license IDs from the global settings.
 * GetSense5Key initializes the library, enumerates keys as JSON and keeps in keyInfos only keys
 * holding a wanted ID. It then reads a ROM text field from each kept key. IsRegsvredZY, GetNum,
 * GetDWName and ReadValidate all read that shared keyInfos list, so GetSense5Key must run first.
 * DugeValidate combines a license login with date checks against server or local time and shows
 * message forms on failure.
 */
using DSkin.Forms;
using Alvorio.CommonUI.Forms;
using Alvorio.KF11b.Bizlogic.Util;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.QingBiaoService;
using Alvorio.QB.ZLGLCommon;
using Alvorio.QB.ZLGLEntity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SLM;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Alvorio.QB.ZLGLSenDog5
{
	public partial class Sense5
	{
		/// <summary>
		/// One enumerated key that passed the license-ID filter in GetSense5Key. Sn is the hex
		/// serial, SnBytes its decoded bytes used for every login, ShellNum a nested JSON field,
		/// and LicenseIds the IDs parsed from the key's license list.
		/// </summary>
		private class KeyInfo
		{
			public string Sn { get; set; }

			public byte[] SnBytes { get; set; }

			public string ShellNum { get; set; }

			public List<uint> LicenseIds { get; set; }
		}

		/// <summary>
		/// Filled only by GetSense5Key, which clears it first. While it is empty, IsRegsvredZY,
		/// GetNum and GetDWName all return 1.
		/// </summary>
		private static List<Sense5.KeyInfo> keyInfos;

		/// <summary>
		/// Each use passes this through DecryptPassword and then HexToBytes to form the init
		/// password.
		/// </summary>
		private static string encryptedPassword;

		/// <summary>
		/// Built once when the class is first used, from the LicenseID settings entry at that
		/// moment, so later settings changes are not reflected.
		/// </summary>
		public static List<uint> lstZlglLicenseID;

		public static List<uint> lstLNZJZlglLicenseID;

		/// <summary>
		/// Runs on first access to Sense5 and reads GlobalQingBiao.gPro and gSet, so both must be
		/// loaded before then. The order matters: under the CityCode prefix, the first call
		/// replaces gSet.LicenseID, and the second call then writes a ZaoJiaServiceCode into that
		/// same object.
		/// </summary>
		static Sense5()
		{
			Sense5.keyInfos = new List<Sense5.KeyInfo>();
			Sense5.encryptedPassword = ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(2326);
			Sense5.lstZlglLicenseID = Sense5.GetLicenseIds(null);
			Sense5.lstLNZJZlglLicenseID = Sense5.GetLicenseIds(ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(2458));
		}

		[DllImport("crypt.dll", EntryPoint = "TDES")]
		private static extern uint TripleDes(byte[] p0, int p1, byte[] p2, byte[] p3, int p4);

		/// <summary>
		/// With a null or empty argument, collects each non-empty service code of gSet.LicenseID as
		/// a uint, in the fixed order below. With a non-empty argument, its value is never read:
		/// only the prefix case adds anything, and then at most one ID. Convert.ToUInt32 throws
		/// FormatException on a non-numeric code.
		/// </summary>
		private static List<uint> GetLicenseIds(string c = null)
		{
			List<uint> list = new List<uint>();
			if (string.IsNullOrEmpty(c))
			{
				// Under this CityCode prefix the ZaoJia code is not collected. LicenseID is
				// replaced by the first listLicenseID entry with an empty ZaoJiaServiceCode, or
				// null when there is none, and the following checks then read that entry.
				if (GlobalQingBiao.gPro.CityCode.StartsWith(ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1348)))
				{
					List<ZLGL_Set_LicenseID> list2 = GlobalQingBiao.gSet.listLicenseID.Where((ZLGL_Set_LicenseID s) => string.IsNullOrEmpty(s.ZaoJiaServiceCode)).ToList<ZLGL_Set_LicenseID>();
					GlobalQingBiao.gSet.LicenseID = ((list2.Count > 0) ? list2.First<ZLGL_Set_LicenseID>() : null);
				}
				else if (GlobalQingBiao.gSet.LicenseID != null && !string.IsNullOrEmpty(GlobalQingBiao.gSet.LicenseID.ZaoJiaServiceCode))
				{
					list.Add(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.ZaoJiaServiceCode));
				}
				if (GlobalQingBiao.gSet.LicenseID != null && !string.IsNullOrEmpty(GlobalQingBiao.gSet.LicenseID.QingBiaoServiceCode))
				{
					list.Add(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.QingBiaoServiceCode));
				}
				if (GlobalQingBiao.gSet.LicenseID != null && !string.IsNullOrEmpty(GlobalQingBiao.gSet.LicenseID.AnBiaoServiceCode))
				{
					list.Add(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.AnBiaoServiceCode));
				}
				if (GlobalQingBiao.gSet.LicenseID != null && !string.IsNullOrEmpty(GlobalQingBiao.gSet.LicenseID.AnBiaoSLServiceCode))
				{
					list.Add(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.AnBiaoSLServiceCode));
				}
				if (GlobalQingBiao.gSet.LicenseID != null && !string.IsNullOrEmpty(GlobalQingBiao.gSet.LicenseID.ChengXiKuServiceCode))
				{
					list.Add(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.ChengXiKuServiceCode));
				}
				if (GlobalQingBiao.gSet.LicenseID != null && !string.IsNullOrEmpty(GlobalQingBiao.gSet.LicenseID.AnBiaoJCServiceCode))
				{
					list.Add(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.AnBiaoJCServiceCode));
				}
				if (GlobalQingBiao.gSet.LicenseID != null && !string.IsNullOrEmpty(GlobalQingBiao.gSet.LicenseID.AnBiaoJLServiceCode))
				{
					list.Add(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.AnBiaoJLServiceCode));
				}
				if (GlobalQingBiao.gSet.LicenseID != null && !string.IsNullOrEmpty(GlobalQingBiao.gSet.LicenseID.CommonServiceCode))
				{
					list.Add(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.CommonServiceCode));
				}
				if (GlobalQingBiao.gSet.LicenseID != null && !string.IsNullOrEmpty(GlobalQingBiao.gSet.LicenseID.QingBiaoFileServiceCode))
				{
					list.Add(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.QingBiaoFileServiceCode));
				}
			}
			else if (GlobalQingBiao.gPro.CityCode.StartsWith(ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1348)))
			{
				// Copies the first non-empty ZaoJiaServiceCode from the list into the current
				// LicenseID, or "" when none exists. The empty case then adds nothing.
				List<ZLGL_Set_LicenseID> list3 = GlobalQingBiao.gSet.listLicenseID.Where((ZLGL_Set_LicenseID s) => !string.IsNullOrEmpty(s.ZaoJiaServiceCode)).ToList<ZLGL_Set_LicenseID>();
				GlobalQingBiao.gSet.LicenseID.ZaoJiaServiceCode = ((list3.Count > 0) ? list3.First<ZLGL_Set_LicenseID>().ZaoJiaServiceCode : "");
				if (!string.IsNullOrEmpty(GlobalQingBiao.gSet.LicenseID.ZaoJiaServiceCode))
				{
					list.Add(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.ZaoJiaServiceCode));
				}
			}
			return list;
		}

		/// <summary>
		/// Needs at least 32 Base64-decoded bytes, because the loops read bytes 0 to 31 and the
		/// last 16. The 16-byte key is the XOR of the last 16 bytes with the first 16.
		/// </summary>
		private static string DecryptPassword(string c)
		{
			byte[] array = Convert.FromBase64String(c);
			byte[] array2 = new byte[16];
			byte[] array3 = new byte[32];
			byte[] array4 = new byte[32];
			for (int i = 0; i < 16; i++)
			{
				array2[i] = (byte)(array[array.Length - 16 + i] ^ array[i]);
			}
			for (int j = 0; j < array3.Length; j++)
			{
				// The subtraction is done in int and then cast, so it wraps modulo 256. For
				// example, byte 3 at j = 5 gives -2, whose low byte 0xFE is then XORed with
				// key[5]. The key repeats every 16 bytes, so j = 17 uses key[1].
				array3[j] = (byte)((int)(array[j] - j) ^ (int)array2[j % 16]);
			}
			int num = array3.Length;
			// The native call writes 32 bytes into array4, which are decoded with the system
			// default code page. Callers hex-decode the result, so it must be hex text.
			Sense5.TripleDes(array2, 0, array4, array3, num);
			return Encoding.Default.GetString(array4);
		}

		/// <summary>
		/// Initializes the native library with version 2 and the decrypted password. Both branches
		/// return the native status unchanged, with 0 meaning success.
		/// </summary>
		public static uint IsS5ServiceOK()
		{
			ST_INIT_PARAM st_INIT_PARAM = default(ST_INIT_PARAM);
			st_INIT_PARAM.password = Sense5.HexToBytes(Sense5.DecryptPassword(Sense5.encryptedPassword));
			st_INIT_PARAM.version = 2u;
			uint num = YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.mpLZdLrCA(ref st_INIT_PARAM);
			if (num != 0u)
			{
				return num;
			}
			return 0u;
		}

		/// <summary>
		/// Returns 1 when init fails, 2 when enumeration fails, 3 when a key's license list cannot
		/// be read, and 4 when no key is kept. Otherwise it returns GetDWName's status, which is 0
		/// on success and 5 when kept keys hold different ROM texts.
		/// </summary>
		public static int GetSense5Key(callback pfn)
		{
			keyInfos.Clear();
			ST_INIT_PARAM st_INIT_PARAM = default(ST_INIT_PARAM);
			// Without a callback, flag and pfn keep their zero defaults.
			if (pfn != null)
			{
				st_INIT_PARAM.flag = 1u;
				st_INIT_PARAM.pfn = pfn;
			}
			st_INIT_PARAM.version = 2u;
			st_INIT_PARAM.password = Sense5.HexToBytes(Sense5.DecryptPassword(Sense5.encryptedPassword));
			uint num = YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.mpLZdLrCA(ref st_INIT_PARAM);
			if (num != 0u)
			{
				return 1;
			}
			IntPtr zero = IntPtr.Zero;
			num = YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.LN6Fikp1N(ref zero);
			if (num != 0u)
			{
				return 2;
			}
			// The enumeration result is a JSON array. Each element is sent back as JSON text to
			// fetch that key's license list.
			JArray jArray = (JArray)JsonConvert.DeserializeObject(Marshal.PtrToStringAnsi(zero));
			for (int i = 0; i < jArray.Count; i++)
			{
				string json = jArray[i].ToString();
				IntPtr zero2 = IntPtr.Zero;
				num = YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.PYMhZcGP6(json, ref zero2);
				if (num != 0u)
				{
					return 3;
				}
				List<uint> licenseIds = Sense5.ParseLicenseIdList(Marshal.PtrToStringAnsi(zero2));
				// A list stays true when it is empty or when the key holds at least one of its
				// IDs. It becomes false only if every wanted ID is missing. For example, wanted
				// {a, b} against a key holding b gives missingCount 1, which is not 2, so the key
				// is kept.
				bool flag = true;
				if (Sense5.lstZlglLicenseID.Count > 0)
				{
					int missingCount = 0;
					Sense5.lstZlglLicenseID.ForEach(delegate(uint s)
					{
						if (!licenseIds.Contains(s))
						{
							missingCount++;
						}
					});
					if (missingCount == Sense5.lstZlglLicenseID.Count)
					{
						flag = false;
					}
				}
				bool flag2 = true;
				if (Sense5.lstLNZJZlglLicenseID.Count > 0)
				{
					int missingCount2 = 0;
					Sense5.lstLNZJZlglLicenseID.ForEach(delegate(uint s)
					{
						if (!licenseIds.Contains(s))
						{
							missingCount2++;
						}
					});
					if (missingCount2 == Sense5.lstLNZJZlglLicenseID.Count)
					{
						flag2 = false;
					}
				}
				// A key is dropped only when it matches neither list. Its license-list buffer is
				// freed either way.
				if (!flag && !flag2)
				{
					YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.uDcaXhXUr(zero2);
				}
				else
				{
					// Reads the serial and a nested field by fixed token paths; the same paths are
					// used in EnumKey.
					string text = jArray[i].SelectToken(ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1356)).ToString();
					string text2 = jArray[i].SelectToken(ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1364)).SelectToken(ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1386)).ToString();
					byte[] value = Sense5.HexToBytes(text);
					if (num != 0u)
					{
						YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.uDcaXhXUr(zero2);
					}
					else
					{
						Sense5.KeyInfo keyInfo = new Sense5.KeyInfo();
						keyInfo.Sn = text;
						keyInfo.ShellNum = text2;
						keyInfo.SnBytes = value;
						keyInfo.LicenseIds = licenseIds;
						Sense5.keyInfos.Add(keyInfo);
						YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.uDcaXhXUr(zero2);
					}
				}
			}
			// Frees the enumeration buffer only after every element has been parsed.
			YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.uDcaXhXUr(zero);
			if (Sense5.keyInfos.Count > 0)
			{
				string empty = "";
				uint dWName = Sense5.GetDWName(ref empty);
				if (dWName != 0u)
				{
					return (int)dWName;
				}
				return 0;
			}
			return 4;
		}

		/// <summary>
		/// Returns 1 with no keys, or 0 at the first key holding LicID whose login succeeds.
		/// Otherwise it returns the result of the last key examined. For example, if key A holds
		/// the ID but login fails and key B lacks the ID, the result is 2.
		/// </summary>
		public static uint IsRegsvredZY(uint LicID)
		{
			if (Sense5.keyInfos.Count == 0)
			{
				return 1u;
			}
			uint num = 0u;
			foreach (Sense5.KeyInfo current in Sense5.keyInfos)
			{
				if (current.LicenseIds.Contains(LicID))
				{
					num = 1u;
					// LoginLicense overwrites num with the native login status, so the 1 set above
					// never survives.
					Sense5.LoginLicense(LicID, current.SnBytes, ref num);
					if (num != Convert.ToUInt32(0))
					{
						continue;
					}
					return 0u;
				}
				else
				{
					num = 2u;
				}
			}
			return num;
		}

		/// <summary>
		/// Turns each pair of hex digits into one byte; "0aff" gives {0x0A, 0xFF}. A trailing odd
		/// character is ignored, and non-hex characters throw FormatException.
		/// </summary>
		private static byte[] HexToBytes(string c)
		{
			byte[] array = new byte[checked(unchecked((long)c.Length) / 2L)];
			int num = array.Length - 1;
			for (int i = 0; i <= num; i = checked(i + 1))
			{
				array[i] = Convert.ToByte(c.Substring(i * 2, 2), 16);
			}
			return array;
		}

		/// <summary>
		/// Drops the first and last characters, then parses each comma-separated part. "[1,2]"
		/// gives {1, 2}, while "[]" leaves one empty part, and uint.Parse throws on it.
		/// </summary>
		private static List<uint> ParseLicenseIdList(string c)
		{
			List<uint> list = new List<uint>();
			string[] array = c.Substring(1, c.Length - 2).Split(new char[]
			{
				','
			});
			foreach (string text in array)
			{
				list.Add(uint.Parse(text));
			}
			return list;
		}

		/// <summary>
		/// Writes the native login status into e and returns the value the native call fills into
		/// result. GetDWName uses that value as the handle for its data reads and logout.
		/// </summary>
		private static uint LoginLicense(uint c, byte[] d, ref uint e)
		{
			ST_LOGIN_PARAM st_LOGIN_PARAM = default(ST_LOGIN_PARAM);
			st_LOGIN_PARAM.size = (uint)Marshal.SizeOf(st_LOGIN_PARAM);
			st_LOGIN_PARAM.license_id = c;
			st_LOGIN_PARAM.login_mode = 1u;
			st_LOGIN_PARAM.login_flag = 8u;
			st_LOGIN_PARAM.sn = d;
			uint result = 0u;
			IntPtr szAppBluePrint = IntPtr.Zero;
			e = YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.yE1ymJbgj(ref st_LOGIN_PARAM, INFO_FORMAT_TYPE.STRUCT, ref result, szAppBluePrint);
			return result;
		}

		/// <summary>
		/// Joins the ShellNum of every kept key with a fixed separator, while strLoclId takes the
		/// serial of the first key only.
		/// </summary>
		public static uint GetNum(ref string strShellnum, ref string strLoclId)
		{
			if (Sense5.keyInfos.Count == 0)
			{
				return 1u;
			}
			strShellnum = string.Join(ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1408), from d in Sense5.keyInfos
			select d.ShellNum);
			strLoclId = Sense5.keyInfos[0].Sn;
			return 0u;
		}

		/// <summary>
		/// Sends the serial bytes and the file path to the native call and ignores its return
		/// status. It then scans the returned JSON array, and the first element whose status field
		/// differs from a fixed string is parsed as a uint and returned.
		/// </summary>
		public static uint DownLoadD2c(string SN, string D2cFile)
		{
			byte[] array = Sense5.HexToBytes(SN);
			IntPtr zero = IntPtr.Zero;
			YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.zvR78lZ4I(array, D2cFile, ref zero);
			JArray jArray = (JArray)JsonConvert.DeserializeObject(Marshal.PtrToStringAnsi(zero));
			for (int i = 0; i < jArray.Count; i++)
			{
				string text = jArray[i].SelectToken(ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1414)).ToString();
				if (text != ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1430))
				{
					YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.uDcaXhXUr(zero);
					return uint.Parse(text);
				}
			}
			YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.uDcaXhXUr(zero);
			return 0u;
		}

		/// <summary>
		/// Repeats the init and enumeration without the license filter and without touching
		/// keyInfos. It maps the nested field to the serial and returns an empty dictionary on
		/// either failure. Dictionary.Add throws ArgumentException if two keys share the nested
		/// value.
		/// </summary>
		public static Dictionary<string, string> EnumKey()
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			ST_INIT_PARAM st_INIT_PARAM = default(ST_INIT_PARAM);
			st_INIT_PARAM.password = Sense5.HexToBytes(Sense5.DecryptPassword(Sense5.encryptedPassword));
			st_INIT_PARAM.version = 2u;
			if (YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.mpLZdLrCA(ref st_INIT_PARAM) != 0u)
			{
				return dictionary;
			}
			IntPtr zero = IntPtr.Zero;
			if (YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.LN6Fikp1N(ref zero) != 0u)
			{
				return dictionary;
			}
			JArray jArray = (JArray)JsonConvert.DeserializeObject(Marshal.PtrToStringAnsi(zero));
			for (int i = 0; i < jArray.Count; i++)
			{
				string text = jArray[i].SelectToken(ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1356)).ToString();
				string text2 = jArray[i].SelectToken(ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1364)).SelectToken(ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1386)).ToString();
				dictionary.Add(text2, text);
			}
			YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.uDcaXhXUr(zero);
			return dictionary;
		}

		/// <summary>
		/// Appends a fixed suffix to the timestamp and reads the resulting number as ticks added to
		/// local 1970-01-01. When d is true, 86400 ticks are subtracted first.
		/// </summary>
		private static string TimeStampToDateString(string c, bool d = false)
		{
			DateTime dateTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
			long ticks = long.Parse(c + ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1620));
			if (d)
			{
				ticks -= 86400L;
			}
			TimeSpan value = new TimeSpan(ticks);
			return dateTime.Add(value).ToShortDateString();
		}

		/// <summary>
		/// Returns 1 with no keys, a login or length-query status, 4 for zero-length ROM data, 2
		/// when the data is under 100 bytes, and 3 when the read fails. Each exit after login logs
		/// out first. Dwmc ends up holding the last key's text.
		/// </summary>
		public static uint GetDWName(ref string Dwmc)
		{
			List<string> list = new List<string>();
			uint result = 0u;
			uint dtype_length = 0u;
			if (Sense5.keyInfos.Count == 0)
			{
				return 1u;
			}
			foreach (Sense5.KeyInfo current in Sense5.keyInfos)
			{
				byte[] buffer = new byte[100];
				uint lic_id = Sense5.LoginLicense(0u, current.SnBytes, ref result);
				if (result != 0u)
				{
					return result;
				}
				result = YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.t2gKtIxNZ(lic_id, LIC_USER_DATA_TYPE.ROM, ref dtype_length);
				if (result != 0u)
				{
					YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.le12HZNXm(lic_id);
					return result;
				}
				if (dtype_length == 0u)
				{
					YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.le12HZNXm(lic_id);
					return 4u;
				}
				if (dtype_length < 100u)
				{
					YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.le12HZNXm(lic_id);
					return 2u;
				}
				result = YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.oSCe6uUck(lic_id, LIC_USER_DATA_TYPE.ROM, buffer, 0u, 100u);
				if (result != 0u)
				{
					YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.le12HZNXm(lic_id);
					return 3u;
				}
				// Trim with a one-element char array trims '\0' characters from both ends of the
				// 100-byte buffer.
				Dwmc = Encoding.Default.GetString(buffer).Trim(new char[1]);
				YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.le12HZNXm(lic_id);
				list.Add(Dwmc);
			}
			// Returns 5 only when there are several keys and their texts are not all equal.
			List<string> list2 = list.Distinct<string>().ToList<string>();
			if (Sense5.keyInfos.Count > 1 && list2.Count > 1)
			{
				return 5u;
			}
			return 0u;
		}

		/// <summary>
		/// A failed read shows ErrMsg only when isShowMessageForm is true. Every later rejection
		/// shows a form regardless of that flag. Types outside both groups pass once the read
		/// succeeds.
		/// </summary>
		public static bool DugeValidate(uint type, DSkinForm bsForm, bool isShowMessageForm = true)
		{
			KeyValidateEntity keyValidateEntity = Sense5.ReadValidate(type);
			if (!keyValidateEntity.IfReadSuccess)
			{
				if (isShowMessageForm)
				{
					new MessageForm(keyValidateEntity.ErrMsg, 2).ShowDialog(bsForm);
				}
				return false;
			}
			string endDate = keyValidateEntity.EndDate;
			// QingBiaoFileServiceCode also appears in the second group, but this first branch
			// catches it, so it always takes the server-time path.
			if (type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.ChengXiKuServiceCode) || type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.QingBiaoServiceCode) || type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.QingBiaoFileServiceCode))
			{
				if (!SysManage.NetWorkStatus())
				{
					new MessageForm(ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1638), 2).ShowDialog(bsForm);
					return false;
				}
				string text = "";
				Service_GetCurrentTimeStamp service_GetCurrentTimeStamp = new Service_GetCurrentTimeStamp(new Dictionary<string, object>());
				// The timestamp is taken only when the task result is false; otherwise text stays
				// empty and the method rejects.
				if (!service_GetCurrentTimeStamp.GetTask().Result)
				{
					text = service_GetCurrentTimeStamp.TimeStamp;
				}
				if (!string.IsNullOrEmpty(text))
				{
					DateTime d = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
					long ticks = long.Parse(text + ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1682));
					TimeSpan value = new TimeSpan(ticks);
					DateTime dateTime = d.Add(value);
					// This server time is stored so that the second group can compare dates
					// against it in later calls.
					GlobalCache.Instance.SeverTime = dateTime.ToString();
					if (dateTime.CompareTo(Convert.ToDateTime(endDate)) > 0)
					{
						if (type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.ChengXiKuServiceCode))
						{
							new MessageForm(ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1694), 2).ShowDialog();
						}
						else if (type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.QingBiaoServiceCode))
						{
							new MessageForm(ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1732), 2).ShowDialog();
						}
						else
						{
							new MessageForm(ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1766), 2).ShowDialog();
						}
						return false;
					}
				}
				else
				{
					new MessageForm(ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1798), 2).ShowDialog();
					return false;
				}
			}
			else if (type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.AnBiaoServiceCode) || type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.AnBiaoSLServiceCode) || type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.AnBiaoJCServiceCode) || type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.AnBiaoJLServiceCode) || type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.CommonServiceCode) || type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.QingBiaoFileServiceCode))
			{
				// Rejects when the local clock is earlier than the executable's creation time, or
				// when the local date is before the last cached server date.
				if (DateTime.Now < new FileInfo(Application.ExecutablePath).CreationTime)
				{
					new MessageForm(ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1856), 2).ShowDialog(bsForm);
					return false;
				}
				if (!string.IsNullOrEmpty(GlobalCache.Instance.SeverTime))
				{
					DateTime dateTime2 = Convert.ToDateTime(DateTime.Now.ToShortDateString());
					DateTime dateTime3 = Convert.ToDateTime(Convert.ToDateTime(GlobalCache.Instance.SeverTime).ToShortDateString());
					if (dateTime2 < dateTime3)
					{
						new MessageForm(ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1856), 2).ShowDialog(bsForm);
						return false;
					}
				}
				// Here the expiry check uses the local clock, unlike the first group.
				if (DateTime.Compare(Convert.ToDateTime(endDate), DateTime.Now) < 0)
				{
					new MessageForm(ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1908), 2).ShowDialog(bsForm);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Status 570425362 from IsRegsvredZY gets a message that includes the service name, and
		/// any other nonzero status gets a generic message; both statuses are logged. Dates are
		/// filled only when IsVipDateOk returns 0, and its fourth argument is logged on failure.
		/// </summary>
		public static KeyValidateEntity ReadValidate(uint type)
		{
			KeyValidateEntity keyValidateEntity = new KeyValidateEntity();
			uint num = Sense5.IsRegsvredZY(type);
			if (num == 570425362u)
			{
				keyValidateEntity.IfReadSuccess = false;
				keyValidateEntity.ErrMsg = ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1940) + Sense5.GetServiceName(type) + ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1960);
				Log.Write2LogFiles(ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1988) + num.ToString());
				return keyValidateEntity;
			}
			if (num != 0u)
			{
				keyValidateEntity.IfReadSuccess = false;
				keyValidateEntity.ErrMsg = ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(2008);
				Log.Write2LogFiles(ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(1988) + num.ToString());
				return keyValidateEntity;
			}
			string text = "";
			string str = "";
			string empty = "";
			num = Sense5.IsVipDateOk(type, ref text, ref str, ref empty);
			if (num == 0u)
			{
				keyValidateEntity.IfReadSuccess = true;
				keyValidateEntity.StartDate = text;
				keyValidateEntity.EndDate = str;
				return keyValidateEntity;
			}
			keyValidateEntity.IfReadSuccess = false;
			keyValidateEntity.ErrMsg = ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(2008);
			Log.Write2LogFiles(empty);
			return keyValidateEntity;
		}

		/// <summary>
		/// The first matching code wins, and "" is returned when none match. Convert.ToUInt32
		/// returns 0 for a null code but throws on an empty or non-numeric one.
		/// </summary>
		public static string GetServiceName(uint type)
		{
			string result = "";
			if (type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.ChengXiKuServiceCode))
			{
				result = ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(2176);
			}
			else if (type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.QingBiaoServiceCode))
			{
				result = ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(2198);
			}
			else if (type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.AnBiaoJCServiceCode))
			{
				result = ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(2214);
			}
			else if (type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.AnBiaoJLServiceCode))
			{
				result = ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(2234);
			}
			else if (type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.AnBiaoServiceCode))
			{
				result = ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(2254);
			}
			else if (type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.AnBiaoSLServiceCode))
			{
				result = ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(2274);
			}
			else if (type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.CommonServiceCode))
			{
				result = ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(2294);
			}
			else if (type == Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.ZaoJiaServiceCode))
			{
				result = ak7jaPJDXpQMy67huh.ieyI2gLtIxNZOSC6uU.HQ3rJa7ctL(2312);
			}
			return result;
		}
	}
}
