/*
 * Adds the DetectionContext.AddressList sites to the IE compatibility view list by rewriting the
 * binary DomainList value under BrowserEmulation in CurrentUser. Check reads and parses the
 * existing value with GetDomains, appends the addresses it lacks, encodes every domain with
 * GetDomainEntry, prefixes a 24-byte header and writes the result back. The writer's layout
 * mirrors the parser's offsets, so the two must change together. Any exception fails with an Info
 * message, and a HasControl value other than "是" passes without touching the registry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Win32;//注册表读写
using System.Net;//DNS操作
using MessageObject;

namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// 检测项目大类： 系统设置检测； 检测项目：兼容性视图检测； 修复方式：自动修复
    /// </summary>
    [CheckMethodAttribute(GName = CheckGroup.h系统检测, Des_CN = "兼容性视图检测", Xh = 23,AreaFlag= "zalratix")]
    public class CheckWebCompView : CheckBase
    {
        public override ChkMsg Check(object param)
        {
            try
            {
                if (!DetectionContext.Instance.HasControl.Equals("是"))
                {
                    var rtn = new ChkMsg();
                    rtn.rtnResut = true;
                    return rtn;
                }

                string[] m_List = GetDomains();
                List<string> AllList = new List<string>(m_List);

                foreach (var item in DetectionContext.Instance.AddressList)
                {
                    var address = item.Replace("http://", "");
                    if (!AllList.Contains(address))
                    {
                        AllList.Add(address);
                    }
                }
                // The domain count is written twice in the header, each time as a 4-byte int from
                // BitConverter.
                int iDomtrys = AllList.Count;
                byte[] DomBin = new byte[0];

                foreach (string Domain in AllList)
                {
                    DomBin = Combine(DomBin, GetDomainEntry(Domain));
                }
                // regbinary is a field, so it is reset to header here; header, count, checksum,
                // delim_a and count take 8+4+4+4+4 = 24 bytes, which is the offset the parser
                // starts from.
                regbinary = header;
                regbinary = Combine(regbinary, BitConverter.GetBytes(iDomtrys));
                regbinary = Combine(regbinary, checksum);
                regbinary = Combine(regbinary, delim_a);
                regbinary = Combine(regbinary, BitConverter.GetBytes(iDomtrys));
                // GetDomains has already created BrowserEmulation if it was missing, and the
                // writable open in the next statement needs that key to exist.
                regbinary = Combine(regbinary, DomBin);
                // then write to the badly-documented binary value
                Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\BrowserEmulation", true).SetValue("DomainList", regbinary, RegistryValueKind.Binary); //最后设置到你所需要的key值中。
                var success = new ChkMsg();
                success.rtnResut = true;
                return success;
            }
            catch (Exception)
            {
                var failure = new ChkMsg();
                failure.rtnResut = false;
                var failureMsg = failure;
                var extends = new Dictionary<string, string>();
                extends.Add("Info", "系统版本判断错误");
                failureMsg.rtnExtends =extends;
                return failure;
            }

        }
        byte[] regbinary = new byte[0];
        readonly byte[] header = new byte[8]
	{
		0x41,
		0x1F,
		0x00,
		0x00,
		0x53,
		0x08,
		0xAD,
		0xBA
	};
        readonly byte[] checksum = new byte[4]
	{
		0xff,
		0xff,
		0xff,
		0xff
	};
        readonly byte[] delim_a = new byte[4]
	{
		0x01,
		0x00,
		0x00,
		0x00
	};
        readonly byte[] delim_b = new byte[4]
	{
		0x0c,
		0x00,
		0x00,
		0x00
	};
        /// <summary>
        /// Holds eight bytes from DateTime.Now.ToBinary, set once in the constructor, so every
        /// entry written by one instance carries the same value.
        /// </summary>
        readonly byte[] filler;
        /// <summary>
        /// Grab the domain names from the registry    
        /// 从注册表中获取域名
        /// </summary>
        /// <returns>List of domain names</returns>
        private string[] GetDomains()
        {
            string[] sDomains = new String[0];
            // If the key is missing it is created, then reopened read-only; without a DomainList
            // value the result is an empty array.
            RegistryKey rkey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\BrowserEmulation");
            if (rkey == null)
            {
                Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\BrowserEmulation");  // empty entry
            }
            using (RegistryKey DomainKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\BrowserEmulation"))
            {
                Object DomainList = DomainKey.GetValue("DomainList");
                if (DomainList != null)
                {
                    // A DomainList of another registry type makes this null, and parsing then
                    // throws, which Check reports as a failure.
                    byte[] Bin = DomainList as byte[];
                    sDomains = GetDomains(Bin);
                }
            }
            return sDomains;
        }

        /// <summary>
        /// Parse the binary format of a DomainList value
        /// 解析域名列表值的二进制格式
        /// </summary>
        /// <param name="filter">Byte array obtained from registry</param>
        /// <returns>Array of domain names</returns>
        private string[] GetDomains(byte[] filter)
        {
            List<String> sDoms = new List<string>();
            int len;
            int offset = 24;  // I know that it always starts here, based on observation 

            int max = filter.Length;
            // A length that runs past the end of the array makes GetString throw, so a truncated
            // value fails the whole check.
            while (offset < max)
            {
                // Each entry is read as 16 skipped bytes, a 2-byte character count, then UTF-16
                // text; for example, count 5 for "a.com" moves offset on by 18 + 10 = 28.
                len = BitConverter.ToUInt16(filter, offset + 16); // domain length in bytes
                sDoms.Add(Encoding.Unicode.GetString(filter, 18 + offset, len * 2));
                offset += 18 + len * 2;
            }

            return sDoms.ToArray();
        }

        /// <summary>      
        /// 合并两个byte[]数组    
        /// </summary>      
        /// <param name="a">First byte array</param>       
        /// <param name="b">Second byte array</param>      
        /// <returns>Concatenated array</returns>    
        private byte[] Combine(byte[] a, byte[] b)
        {
            byte[] c = new byte[a.Length + b.Length];
            Buffer.BlockCopy(a, 0, c, 0, a.Length);
            Buffer.BlockCopy(b, 0, c, a.Length, b.Length);
            return c;
        }

        /// <summary>
        /// 获取域名条目
        /// </summary>
        /// <param name="domain">Domain name</param>
        /// <returns>Array of bytes</returns>
        private byte[] GetDomainEntry(string domain)
        {
            byte[] Bytes = new byte[] { };

            // The length stored is the character count as a ushort, not the byte count; the entry
            // is delim_b, filler, delim_a, length, text, which matches the parser's 16-byte skip.
            byte[] iLength = BitConverter.GetBytes((ushort)domain.Length);
            byte[] sBytes = Encoding.Unicode.GetBytes(domain);

            Bytes = Combine(Bytes, delim_b);
            Bytes = Combine(Bytes, filler);
            Bytes = Combine(Bytes, delim_a);
            Bytes = Combine(Bytes, iLength);
            Bytes = Combine(Bytes, sBytes);

            return Bytes;
        }

        public CheckWebCompView()
        {
            filler = BitConverter.GetBytes(DateTime.Now.ToBinary());
        }

    }
}
