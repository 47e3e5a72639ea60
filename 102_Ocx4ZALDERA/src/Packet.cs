/*
 * Provides the encryption, ticket and signing helpers behind a set of COM-visible ActiveX
 * interfaces. MyCrypt derives a Rijndael key and IV from a password and a fixed salt, and applies
 * them to byte arrays, streams and Base64 strings. It also builds fixed-length tickets from
 * counter, clock and random parts and wraps them with a parameter hash into encrypted strings.
 * CertSign signs strings with a certificate's RSA private key using SHA1, and wraps the signature,
 * data and certificate into a serialized string. That string is also appended, with a 16-byte
 * trailer, to a copy of a file so the file can later be checked against its original bytes.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
namespace Ocx4ZALDERA
{
    public struct CStrPair
    {
        public string name;
        public string value;
    }
    #region CS to ZALDERA

    /// <summary>
    /// The Guid attributes fix the COM interface identities, so changing any Guid breaks clients
    /// that were registered against the old one.
    /// </summary>
    [Guid("720A0F3E-617A-4F50-AB0C-1D1B63F7C551")]
    public interface ICertCrypt
	{
        string CertEncryptStr(string sCert, string sOri);
        System.Security.Cryptography.X509Certificates.X509Certificate2 FindMyCertByPubKey(string cert);
        string CertDecryptStr(string sCert, string sResult);
        string CertEncryptBigStr(string sCert, string sOri);
        string CertDecryptBigStr(string sCert, string sResult);
        string DEEncryptStr(string sCert, string sOri);
        string DEDecryptStr(string sResult);
        string DE_Encrypt(string sXml);
        string DE_GetHead(string data);
        string De_DecryptHead(string data);
        string De_DecryptBody(string data);
	}
	/// <summary>
	/// Sign and crypt members come in matching pairs with identical shapes, one set per certificate
	/// use.
	/// </summary>
	[Guid("62F0192A-8A8B-451A-857B-1B91AD733FE1")]
	public interface ICertInfo
	{

        string GetSignCertInfo(string Kind);

        int GetSignCertCount(string Kind);

        string GetSignCertSerialNO(int CertNO);

        string GetSignCertCompanyName(int CertNO);

        string GetSignCertData(int CertNO);

        string GetSignCertNotBefore(int CertNO);

        string GetSignCertNotAfter(int CertNO);

        string GetSignCertKeyID(int CertNO);

        string GetSignCertCRL(int CertNO);

        string GetSignCertIssuer(int CertNO);

        string GetCryptCertInfo(string Kind);

        int GetCryptCertCount(string Kind);

        string GetCryptCertSerialNO(int CertNO);

        string GetCryptCertCompanyName(int CertNO);

        string GetCryptCertData(int CertNO);

        string GetCryptCertNotBefore(int CertNO);

        string GetCryptCertNotAfter(int CertNO);

        string GetCryptCertKeyID(int CertNO);


        string GetCryptCertCRL(int CertNO);

        string GetCryptCertIssuer(int CertNO);
    }
	[Guid("08AF3E9D-6CCE-48C2-89D5-640CF970D17E")]
	public interface ICertSign
	{
        string SignStr(string cert, string sData);

        bool VerifySignedStr(string cert, string sData, string sSignedResult);

        string SignStrWithMoreInfo(string cert, string sData);

        string GetCert4SignedStrWMI(string sSignedResultWMI);

        string GetOriStr4SignedStrWMI(string sSignedResultWMI);

        bool VerifySignedStrWMI(string sSignedResuleWMI, string sOri = null);

        bool SignFile(string OriFn, string DesFn, string cert);

        bool VerifySignedFile(string sSignedFn);
    }

	[Guid("44CFA9E7-78B4-4473-B2D5-D1D21A56A4D2")]
	public class MyCrypt : WWBCommon.ActiveXControl
    {
		/// <summary>
		/// This salt is shared by every MyCrypt method; changing it alters the derived key and IV,
		/// so data encrypted before the change can no longer be decrypted.
		/// </summary>
		private static string FSale {
			get
			{
				return "<ENCRYPTION_SALT>";
			}
		}

		public const string DefaultPWD = "<DEFAULT_PASSWORD>";

		/// <summary>
		/// Key and IV both come from Rfc2898DeriveBytes over PWD and the fixed salt, so the same
		/// password always yields the same key and IV and every Decrypt overload can reverse this
		/// output. With RijndaelManaged's largest sizes, block and key are 256 bits each, and the
		/// default PKCS7 padding rounds output up to whole 32-byte blocks, for example 10 bytes
		/// become 32 and 32 bytes become 64.
		/// </summary>
		public static byte[] Encrypt(byte[] input, string PWD = DefaultPWD)
		{
			var Crypt = new System.Security.Cryptography.RijndaelManaged();//Rijndael对称加密
			var arrSale = System.Text.Encoding.UTF8.GetBytes(FSale);//加密盐转化成utf-8
			var secret = new System.Security.Cryptography.Rfc2898DeriveBytes(PWD, arrSale);//Rfc2898推导类
			//填充设置
			Crypt.BlockSize = Crypt.LegalBlockSizes[0].MaxSize;
			Crypt.KeySize = Crypt.LegalKeySizes[0].MaxSize;
			// The key must be drawn before the IV because GetBytes returns consecutive bytes of
			// one stream; swapping these two lines would break compatibility with every Decrypt
			// overload.
			Crypt.Key = secret.GetBytes(Crypt.KeySize / 8);
			Crypt.IV = secret.GetBytes(Crypt.BlockSize / 8);
			//执行加密
			var CrpTrans = Crypt.CreateEncryptor();
			var MStm = new System.IO.MemoryStream();
			var CrpStm = new System.Security.Cryptography.CryptoStream(MStm, CrpTrans, System.Security.Cryptography.CryptoStreamMode.Write);
			CrpStm.Write(input, 0, input.Length);
			CrpStm.Flush();
			// Closing the CryptoStream writes the final padded block into MStm, so ToArray must
			// come after it.
			CrpStm.Close();

			return MStm.ToArray();
		}
        /// <summary>
        /// A wrong password or damaged input makes the final padding check throw when the stream
        /// closes; that case returns null rather than an exception.
        /// </summary>
        public static byte[] Decrypt(byte[] Input, string PWD = DefaultPWD)
		{
			try
			{
				var arrSale = System.Text.Encoding.UTF8.GetBytes(FSale);//加密盐转化成utf-8
				var Crypt = new System.Security.Cryptography.RijndaelManaged();//Rijndael对称加密
				var secret = new System.Security.Cryptography.Rfc2898DeriveBytes(PWD, arrSale);//Rfc2898推导类
				//填充设置
				Crypt.BlockSize = Crypt.LegalBlockSizes[0].MaxSize;
				Crypt.KeySize = Crypt.LegalKeySizes[0].MaxSize;
				Crypt.Key = secret.GetBytes(Crypt.KeySize / 8);
				Crypt.IV = secret.GetBytes(Crypt.BlockSize / 8);
				//执行解密
				var CrpTrans = Crypt.CreateDecryptor();
				var MStm = new System.IO.MemoryStream();
				var CrpStm = new System.Security.Cryptography.CryptoStream(MStm, CrpTrans, System.Security.Cryptography.CryptoStreamMode.Write);
				CrpStm.Write(Input, 0, Input.Length);
				CrpStm.Flush();
				CrpStm.Close();

				var xx = MStm.ToArray();

                return xx;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Only a single Read is made, so if the stream returns fewer than InputLen bytes, only
		/// those bytes are encrypted. Output must report Position, since OutputLen is the distance
		/// it moved, for example 40 input bytes give 64 written bytes.
		/// </summary>
		public static bool Encrypt(ref System.IO.Stream Input, long InputLen, ref System.IO.Stream Output, ref long OutputLen, string PWD = DefaultPWD)
		{
			var arrSale = System.Text.Encoding.UTF8.GetBytes(FSale);//加密盐转化成utf-8

			var input = new byte[InputLen];
            int readlen = Input.Read(input, 0, (int)InputLen);
			// Nothing read means nothing written: OutputLen becomes 0 and the call still counts as
			// success.
			if (readlen == 0)
			{
				OutputLen = 0;
				return true;
			}
			var Crypt = new System.Security.Cryptography.RijndaelManaged();//Rijndael对称加密

			var secret = new System.Security.Cryptography.Rfc2898DeriveBytes(PWD, arrSale);//Rfc2898推导类
			//填充设置
			Crypt.BlockSize = Crypt.LegalBlockSizes[0].MaxSize;
			Crypt.KeySize = Crypt.LegalKeySizes[0].MaxSize;
			Crypt.Key = secret.GetBytes(Crypt.KeySize / 8);
			Crypt.IV = secret.GetBytes(Crypt.BlockSize / 8);
			//执行加密
			var CrpTrans = Crypt.CreateEncryptor();

			var FirstPosition = Output.Position;

            var CrpStm = new System.Security.Cryptography.CryptoStream(Output, CrpTrans, System.Security.Cryptography.CryptoStreamMode.Write);
            CrpStm.Write(input, 0, readlen);
            // FlushFinalBlock writes the padding block without closing the CryptoStream, which
            // would also close Output and leave the caller unable to keep writing to it.
            CrpStm.FlushFinalBlock();

			var SecondPositioon = Output.Position;

			OutputLen = SecondPositioon - FirstPosition;
			
			return true;
        }
        /// <summary>
        /// Writes the plaintext into Output at its current position but does not report how many
        /// bytes it wrote; any exception, such as a padding mismatch from a wrong password, returns
        /// false.
        /// </summary>
        public static bool Decrypt(ref System.IO.Stream Input, long InputLen, ref System.IO.Stream Output, string PWD = DefaultPWD)
		{
			try
			{
				var arrSale = System.Text.Encoding.UTF8.GetBytes(FSale);//加密盐转化成utf-8
				var input = new byte[InputLen];
                int readlen = Input.Read(input, 0, (int)InputLen);
                if (readlen == 0)
                    return true;


                var Crypt = new System.Security.Cryptography.RijndaelManaged();//Rijndael对称加密
				var secret = new System.Security.Cryptography.Rfc2898DeriveBytes(PWD, arrSale);//Rfc2898推导类
				//填充设置
				Crypt.BlockSize = Crypt.LegalBlockSizes[0].MaxSize;
				Crypt.KeySize = Crypt.LegalKeySizes[0].MaxSize;
				Crypt.Key = secret.GetBytes(Crypt.KeySize / 8);
				Crypt.IV = secret.GetBytes(Crypt.BlockSize / 8);
				//执行解密
				var CrpTrans = Crypt.CreateDecryptor();

				var FirstPosition = Output.Position;

                var CrpStm = new System.Security.Cryptography.CryptoStream(Output, CrpTrans, System.Security.Cryptography.CryptoStreamMode.Write);
				CrpStm.Write(input, 0, readlen);
				CrpStm.FlushFinalBlock();

                return true;
            }
			catch (Exception)
			{
				return false;
			}
		}


		/// <summary>
		/// The input is encrypted as UTF-8, and the result is returned as Base64 so it can travel
		/// as text; the string Decrypt overload reverses both steps.
		/// </summary>
		public static string Encrypt(string input, string PWD = DefaultPWD)
		{
			var dataStr = input;
			//Encoding
			var arrIn = System.Text.Encoding.UTF8.GetBytes(dataStr);
			var arrSale = System.Text.Encoding.UTF8.GetBytes(FSale);//加密盐转化成utf-8
			var Crypt = new System.Security.Cryptography.RijndaelManaged();//Rijndael对称加密
			var secret = new System.Security.Cryptography.Rfc2898DeriveBytes(PWD, arrSale);//Rfc2898推导类
			//填充设置
			Crypt.BlockSize = Crypt.LegalBlockSizes[0].MaxSize; //读取出最大向量支持长度
			Crypt.KeySize = Crypt.LegalKeySizes[0].MaxSize; //读取出key最大支持长度
			Crypt.Key = secret.GetBytes(Crypt.KeySize / 8);
			Crypt.IV = secret.GetBytes(Crypt.BlockSize / 8);
			//执行加密
			var CrpTrans = Crypt.CreateEncryptor();
			var MStm = new System.IO.MemoryStream();
			var CrpStm = new System.Security.Cryptography.CryptoStream(MStm, CrpTrans, System.Security.Cryptography.CryptoStreamMode.Write);
			CrpStm.Write(arrIn, 0, arrIn.Length);
			CrpStm.Flush();
			CrpStm.Close();

			var arrOut = MStm.ToArray();

			//转为可视字符以便传输
			var base64Out = System.Convert.ToBase64String(arrOut);
            return base64Out;
		}
		/// <summary>
		/// Invalid Base64, a wrong password or damaged ciphertext all return an empty string, so
		/// callers cannot tell a failure from an encrypted empty input.
		/// </summary>
		public static string Decrypt(string base64Input, string PWD = DefaultPWD)
		{
			try
			{
				//转为加密数据
				var arrIn = System.Convert.FromBase64String(base64Input);
				var arrSale = System.Text.Encoding.UTF8.GetBytes(FSale);//加密盐转化成utf-8
				var Crypt = new System.Security.Cryptography.RijndaelManaged();//Rijndael对称加密
				var secret = new System.Security.Cryptography.Rfc2898DeriveBytes(PWD, arrSale);//Rfc2898推导类
				//填充设置
				Crypt.BlockSize = Crypt.LegalBlockSizes[0].MaxSize;
				Crypt.KeySize = Crypt.LegalKeySizes[0].MaxSize;
				Crypt.Key = secret.GetBytes(Crypt.KeySize / 8);
				Crypt.IV = secret.GetBytes(Crypt.BlockSize / 8);
				//执行解密
				var CrpTrans = Crypt.CreateDecryptor();
				var MStm = new System.IO.MemoryStream();
				var CrpStm = new System.Security.Cryptography.CryptoStream(MStm, CrpTrans, System.Security.Cryptography.CryptoStreamMode.Write);
				CrpStm.Write(arrIn, 0, arrIn.Length);
				CrpStm.Flush();
				CrpStm.Close();

				var arrOut = MStm.ToArray();
				var dataStrOut = System.Text.Encoding.UTF8.GetString(arrOut, 0, arrOut.Length);
				
                return dataStrOut;
            }
			catch (Exception)
			{
				return "";
			}
			
		}

		/// <summary>
		/// The process-wide counter is prefixed to each RandStr result so calls made within the
		/// same millisecond still differ.
		/// </summary>
		static int FiRandStrCount = 1;
		private static int NextRandom(System.Security.Cryptography.RandomNumberGenerator rng)
		{
			var bytes = new byte[4];
			rng.GetBytes(bytes);
			// Masking with int.MaxValue clears the sign bit, so the value is never negative and
			// adds only digits, with no minus sign.
			return System.BitConverter.ToInt32(bytes, 0) & int.MaxValue;
		}
		public static string RandStr(decimal id = 0)
        {
			using (var rand = new System.Security.Cryptography.RNGCryptoServiceProvider())
			{
				string nowStr = DateTime.Now.ToString("yyyyMMddHHmmssfff");
				// The length varies, because each random part adds one to ten digits around the
				// 17-digit timestamp and the id is appended as written. For example, "1", 10
				// digits, 17 digits, 9 digits, "0" and 10 digits make 48 characters.
				nowStr = string.Concat(FiRandStrCount, NextRandom(rand), nowStr, NextRandom(rand), id, NextRandom(rand));
				FiRandStrCount++;
				return nowStr;

			}
			
		}
		/// <summary>
		/// Always returns exactly TicketLen characters: the 48-character example is cut to 40,
		/// dropping the id and the last random part, while a 22-character result would get 18 "0"
		/// characters appended.
		/// </summary>
		public static string CreateTicket()
		{
			var str= RandStr();
			if (str.Length >= TicketLen)
			{
				str = str.Substring(0, TicketLen);
				return str;
			}
			else 
			{
				while (str.Length< TicketLen)
				{
					str += "0";
				}
				return str;
			}
		}
		public const int TicketLen = 40;

		/// <summary>
		/// Reverses CreateCipherTicket: characters 40 to 43 hold the hash length, the hash follows,
		/// and the random tail is ignored. A ticket that fails to decrypt comes back as an empty
		/// string, so the Substring call throws rather than returning a value.
		/// </summary>
		public static string GetOriTicket(string CipherTicket, out string sParamHash)
        {
			var deRest = Decrypt(CipherTicket, DefaultPWD);
			
			var lenStr = deRest.Substring(TicketLen, 4);
			var iLen = int.Parse(lenStr);
			sParamHash = deRest.Substring(TicketLen + 4, iLen);
			deRest = deRest.Substring(0, TicketLen);
			return deRest;
		}
		/// <summary>
		/// Plain layout is ticket (40), four-digit hash length, hash, then RandStr, for example
		/// ticket + "0003" + "abc" + random digits. The random tail makes two encryptions of the
		/// same ticket differ, and the hash must stay under 10000 characters for the prefix to
		/// remain four digits.
		/// </summary>
		public static string CreateCipherTicket(string OriTicket, string sParamHash = "")
        {
			// This check runs only in debug builds, so release builds accept any length and
			// GetOriTicket would then split the string at the wrong place.
			System.Diagnostics.Debug.Assert(OriTicket.Length == 40);
			var strFront = OriTicket;
			strFront += sParamHash.Length.ToString("D4");
			strFront += sParamHash;
			strFront += RandStr();
			strFront = Encrypt(strFront, DefaultPWD);
			return strFront;
        }

    }

	[Guid("B647A9E9-7093-4FD4-AB8B-7FE1592B2D1A")]
	public interface IComputerInfo
	{
		
		string MacAddress();
		
		string CpuID();
		
		string IPAddress();
		
		string DiskID();
		
		string UserName();

		
		string SystemType();
		
		string TotalPhysicalMemory();
        string ComputerName();
    }

	[Guid("5057D4B8-177B-4A56-812A-07995515F873"), ProgId("Ocx4ZALDERA.CertSign")]
    public class CertSign : WWBCommon.ActiveXControl , ICertSign
    {
        /// <summary>
        /// Marks both the serialized signature string and the trailer of a signed file, and is
        /// checked first when either is read back.
        /// </summary>
        private const long jrDigitalSignatureFlag = 1514908303262765642L;
        /// <summary>
        /// Returns null when no matching certificate is found; otherwise the signature covers the
        /// UTF-16 bytes of sData, so VerifySignedStr must encode the data the same way.
        /// </summary>
        public string SignStr(string cert, string sData)
		{
			var SignCert = MyCertCommon.FindMyCertByPubKey(cert);

			if (null == SignCert)
				return null;
			// The cast requires the certificate's private key to be held by a CryptoAPI RSA
			// provider; other key types throw here.
			var rsaout = (RSACryptoServiceProvider)SignCert.PrivateKey;

			byte[] SignedHash = rsaout.SignData(System.Text.Encoding.Unicode.GetBytes(sData), new SHA1CryptoServiceProvider());
			SignCert = null;
			rsaout = null;
			return Convert.ToBase64String(SignedHash);
		}
		/// <summary>
		/// cert is the Base64 encoding of a whole certificate, and only its public key is used; a
		/// malformed certificate, a non-RSA key or a mismatched signature all return false.
		/// </summary>
		public bool VerifySignedStr(string cert, string sData, string sSignedResult)
		{
			try
			{
				var certPubKey = Convert.FromBase64String(cert);
				var publicKey = new System.Security.Cryptography.X509Certificates.X509Certificate2(certPubKey);

				RSACryptoServiceProvider rsa = ((RSACryptoServiceProvider)(publicKey.PublicKey.Key));

				var sign = Convert.FromBase64String(sSignedResult);

				return rsa.VerifyData(System.Text.Encoding.Unicode.GetBytes(sData), new SHA1CryptoServiceProvider(), Convert.FromBase64String(sSignedResult));
			}
			catch (Exception)
			{
				return false;
			}
			
		}
        /// <summary>
        /// Fields are written in a fixed order: flag, current time, data, certificate, hash name
        /// and Base64 signature. Every reader below skips fields positionally, so the order must
        /// not change.
        /// </summary>
        public string SignStrWithMoreInfo(string cert, string sData)
		{
			var SignCert = MyCertCommon.FindMyCertByPubKey(cert);

			if (null == SignCert)
				return null;
			var rsaout = (RSACryptoServiceProvider)SignCert.PrivateKey;

			byte[] SignedHash = rsaout.SignData(System.Text.Encoding.Unicode.GetBytes(sData), new SHA1CryptoServiceProvider());

            SignCert = null;
            rsaout = null;
			var stream = new WWBCommon.MyWriter();
			stream.WriteInt64(jrDigitalSignatureFlag);

            stream.WriteDateTime(DateTime.Now);
            stream.WriteString(sData);
            stream.WriteString(cert);
            stream.WriteString("SHA1");
            stream.WriteString(Convert.ToBase64String(SignedHash));

            return stream.Value();
		}

		/// <summary>
		/// Skips the time and original data to reach the certificate, and returns an empty string
		/// when the string does not begin with the flag.
		/// </summary>
		public string GetCert4SignedStrWMI(string sSignedResultWMI)
		{
			var hh = new WWBCommon.MyReader(sSignedResultWMI);
			if (!hh.CanReadInt64())
				return "";
			if (hh.ReadInt64() != jrDigitalSignatureFlag)
				return "";
			hh.ReadDateTime();
			hh.ReadString();	//ori
            return hh.ReadString();	//cert
        }

		/// <summary>
		/// Unlike GetCert4SignedStrWMI, the flag value is read but not compared, so any string
		/// whose first Int64 can be read gets its third field returned.
		/// </summary>
		public string GetOriStr4SignedStrWMI(string sSignedResultWMI)
		{
			var hh = new WWBCommon.MyReader(sSignedResultWMI);
			if (!hh.CanReadInt64())
				return "";
			hh.ReadInt64();
			hh.ReadDateTime();
			return hh.ReadString();
        }
        /// <summary>
        /// When sOri is given, the embedded original must equal it exactly before the signature is
        /// checked. Verification uses the certificate carried inside the string itself, and any
        /// read error returns false.
        /// </summary>
        public bool VerifySignedStrWMI(string sSignedResuleWMI, string sOri = null)
		{
            try
            {
                var hh = new WWBCommon.MyReader(sSignedResuleWMI);
                if (!hh.CanReadInt64())
                    return false;
                if (hh.ReadInt64()!= jrDigitalSignatureFlag)
                    return false;
                hh.ReadDateTime();
                var sOriCp = hh.ReadString();//ori
                if (sOri != null)
                {
                    if (sOri != sOriCp)
                        return false;
                }
                var sCert = hh.ReadString();//cert
                // The hash name field is read only to advance past it; SHA1 is always used for
                // verification.
                hh.ReadString();    //hash方式
                var sStr = hh.ReadString(); //签名后结果
				return VerifySignedStr(sCert, sOriCp, sStr);
            }
            catch (Exception )
            {
                return false;
            }
		}

		/// <summary>
		/// Result layout is the original bytes, the signed string encoded with Encoding.Default,
		/// its byte length (4 bytes), the original length (4 bytes) and the flag (8 bytes). For
		/// example, a 1000-byte file with a 500-byte signed string becomes 1516 bytes, with the
		/// trailer starting at 1500.
		/// </summary>
		public bool SignFile(string OriFn, string DesFn, string cert)
		{
			var fi = new System.IO.FileStream(OriFn, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			var OrgLen = (int)fi.Length;
			// A file already ending in the flag is refused, so a signature is never added on top
			// of an existing one.
			if (fi.Length > 16)
			{
				fi.Seek(fi.Length - 8, System.IO.SeekOrigin.Begin);
				var header = new byte[8];
				fi.Read(header, 0, 8);
				var firstFlag = System.BitConverter.ToInt64(header, 0);
				if (firstFlag == jrDigitalSignatureFlag)
				{
					fi.Close();
					return false;
				}
			}
			fi.Seek(0, System.IO.SeekOrigin.Begin);//重置文件访问到文件头部
			var sha1 = new System.Security.Cryptography.SHA1Managed();
			// The SHA1 of the whole original is signed as its Base64 text, and VerifySignedFile
			// later rebuilds that same text to compare against the embedded original.
			var hash = sha1.ComputeHash(fi);

			var strWMI = SignStrWithMoreInfo(cert, Convert.ToBase64String(hash));
			fi.Close();
			// SignStrWithMoreInfo returns null when the certificate cannot be found; in that case
			// no destination file is created.
			if (strWMI == null || strWMI == "")
				return false;
			// The original is copied first and the signature appended to the copy, so the source
			// file is never modified; an existing DesFn is overwritten.
			System.IO.File.Copy(OriFn, DesFn, true);//创建一个新的文件，用来存储公共的部分
			var streamSigned = new System.IO.FileStream(DesFn, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite);
			streamSigned.Seek(0, System.IO.SeekOrigin.End);
			var wmi = System.Text.Encoding.Default.GetBytes(strWMI);
			streamSigned.Write(wmi, 0, wmi.Length);

			int wmiOffset = (int)wmi.Length;
			var bWmiOffset = System.BitConverter.GetBytes(wmiOffset);
			streamSigned.Write(bWmiOffset, 0, bWmiOffset.Length);

			var bDestOffset = System.BitConverter.GetBytes(OrgLen);
			streamSigned.Write(bDestOffset, 0, bDestOffset.Length);

			var bFlag = System.BitConverter.GetBytes(jrDigitalSignatureFlag);
			streamSigned.Write(bFlag, 0, bFlag.Length);

			streamSigned.Close();

			return true;
		}
        /// <summary>
        /// Reads the 16-byte trailer that SignFile writes, recovers the signed string, hashes the
        /// first orgiFileLen bytes and passes that hash as the expected original. A changed
        /// original byte therefore fails verification. File errors are not caught here, unlike in
        /// the string-level checks.
        /// </summary>
        public bool VerifySignedFile(string sSignedFn)
		{
			const int HeaderLen = 16;
			var stream = new System.IO.FileStream(sSignedFn, System.IO.FileMode.Open);
			if (stream.Length < HeaderLen)
			{
				stream.Close();
				return false;
			}
			stream.Seek(stream.Length - HeaderLen, System.IO.SeekOrigin.Begin);
			var header = new byte[HeaderLen];
			stream.Read(header, 0, HeaderLen);
			var wmiLen = System.BitConverter.ToInt32(header, 0);
			var orgiFileLen = System.BitConverter.ToInt32(header, 4);
			var flag = System.BitConverter.ToInt64(header, 8);
			if (flag != jrDigitalSignatureFlag)
			{
				stream.Close();
				return false;
			}
			var WmiBytes = new byte[wmiLen];
			stream.Seek(stream.Length - HeaderLen - wmiLen, System.IO.SeekOrigin.Begin);
			stream.Read(WmiBytes, 0, wmiLen);
			// The same Encoding.Default as SignFile must be used here, or the signed string would
			// not decode to what was written.
			var Wmi = System.Text.Encoding.Default.GetString(WmiBytes);//读取wmi的信息

			stream.Seek(0, System.IO.SeekOrigin.Begin);
			var fileBuffer = new byte[orgiFileLen];//原文件的内容，之后计算对比HASH值
			stream.Seek(0, System.IO.SeekOrigin.Begin);
			stream.Read(fileBuffer, 0, orgiFileLen);
            stream.Close();
                        
			var sha1 = new System.Security.Cryptography.SHA1Managed();
			var Hash = sha1.ComputeHash(fileBuffer, 0, fileBuffer.Length);
			// Passing the recomputed hash as sOri requires it to match the hash embedded at
			// signing time, and the signature over it must also verify.
			return VerifySignedStrWMI(Wmi, Convert.ToBase64String(Hash));
		}
        #endregion
        /// <summary>
        /// COM clients create the control through this public parameterless constructor.
        /// </summary>
        public CertSign()
        {

        }
    }
}
