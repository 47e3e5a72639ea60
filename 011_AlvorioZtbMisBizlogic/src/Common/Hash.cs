using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;

/**
 * 文件:Hash.cs
 * 描述:进行HASH运算，支持(MD5,SHA-1,SHA-256,SHA-384,SHA-512 and RIPEMD-160).
 */
namespace Alvorio.ZtbMis.Bizlogic.Common
{
	/// <summary>
	/// 文件哈希计算类
	/// </summary>
	public class Hash
	{
		/// <summary>
		/// Cache of the last OID and its friendly name, shared by all instances. A different OID
		/// replaces it.
		/// </summary>
		private static string strOrgOid = "";
		private static string hashName = "";
		private static readonly object cacheLock = new object();

		internal static HashAlgorithm GetHashAlgorithm(string oid)
		{
			//hash算法OID可能是MD5,SHA-1,SHA-256,SHA-384,SHA-512 and RIPEMD-160
			string name;
			lock(cacheLock)
			{
				if(string.IsNullOrEmpty(strOrgOid) || oid!=strOrgOid)
				{
					Oid Oid = new Oid(oid);//获取Hash算法名称
					hashName=Oid.FriendlyName;
					strOrgOid=oid;
				}
				name=hashName;
			}

			// Every call creates a new algorithm object. Create returns null for a name it does
			// not know, hence the exception.
			HashAlgorithm alg = HashAlgorithm.Create(name);
			if(alg==null) throw new HashArithmeticNotSupportedException("不支持要求的HASH算法"+name);
			return alg;
		}
		
		private HashAlgorithm m_hashAlg;//hash算法

		//不传递参数则默认为SHA-1
		/// <summary>
		/// 使用缺省的SHA-1算法计算哈希值
		/// </summary>
		public Hash():this("1.3.14.3.2.26")//使用缺省的SHA-1算法哈希值
		{
		}

		/// <summary>
		/// 配置计算哈希值使用的HASH算法
		/// </summary>
		/// <param name="oid">哈希计算使用的算法OID</param>
		public Hash(string oid)
		{
			// The algorithm object is kept for the life of the instance and reused by every
			// ComputeHash call.
			m_hashAlg=GetHashAlgorithm(oid);
		}

		
		/// <summary>
		/// 计算Hash值
		/// </summary>
		/// <param name="bytSrc">字节流</param>
		/// <returns>字节数组</returns>
		public byte[] ComputeHash(byte[] bytSrc)
		{
			return m_hashAlg.ComputeHash(bytSrc);
		}

		//对于大文件，使用此方法，而不要把整个大文件读入内存再计算
		/// <summary>
		/// 计算流段的Hash值
		/// </summary>
		/// <param name="inputStream">流</param>
		/// <returns>字节数组</returns>
		public byte[] ComputeHash(Stream inputStream)
		{
			// The stream must be seekable. Hashing reads from the start to the end and leaves the
			// position at the end.
			inputStream.Position=0;//计算时要从头开始
			return m_hashAlg.ComputeHash(inputStream);
		}


		/// <summary>
		/// 计算Hash值
		/// </summary>
		/// <param name="bytSrc">需要计算的数据</param>
		/// <returns>字符串</returns>
		public string ComputeHashString(byte[] bytSrc)
		{
			byte[] bytHash=m_hashAlg.ComputeHash(bytSrc);
			string strHash="";

			//转换为正常的16进制字母
			for(int i=0;i<bytHash.Length;i++)
			{
				// Two uppercase hex digits per byte, so a 20-byte SHA-1 result gives 40
				// characters.
				strHash=strHash+bytHash[i].ToString("X2");
			}
			return strHash;
		}
		/// <summary>
		/// 计算Hash值
		/// </summary>
		/// <param name="str">源数据</param>
		/// <returns>字符串</returns>
		public string ComputeHashString(string str)
		{
			// UTF-8 bytes are used, so the same text gives the same hash whatever the system code
			// page.
			return ComputeHashString(Encoding.UTF8.GetBytes(str));
		}
		/// <summary>
        /// 计算Hash值
		/// </summary>
		/// <param name="inputStream">源数据</param>
        /// <returns>字符串</returns>
		public string ComputeHashString(Stream inputStream)
		{
			inputStream.Position=0;
			byte[] bytHash=m_hashAlg.ComputeHash(inputStream);
			string strHash="";

			for(int i=0;i<bytHash.Length;i++)
				strHash=strHash+bytHash[i].ToString("X2");
			return strHash;
		}




		//进行base64编码


		/// <summary>
		/// 将字节数组转换为base64字符串
		/// </summary>
		/// <param name="byt">字节数组</param>
		/// <returns>base64字符串</returns>
		public static string B64Convert(byte[] byt)
		{
			return Convert.ToBase64String(byt);
		}
	}



	/// <summary>
	/// 表示不能支持要求的HASH算法
	/// </summary>
	public class HashArithmeticNotSupportedException:ApplicationException
	{
		public HashArithmeticNotSupportedException(string message):base(message){}
	}
}
