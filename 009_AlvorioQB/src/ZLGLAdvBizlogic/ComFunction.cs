/*
 * Gathers static helpers used across the business layer: a network-state check, SOAP calls made by
 * building a client proxy from a downloaded WSDL and compiling it in memory, plain HTTP GET and
 * POST, link extraction from PDF pages, high-resolution timing, DES string encryption to hex, a
 * file-in-use probe, URL splitting, transfer-speed text, ordering-number parsing, system-folder
 * choice, XML value reads and file-name cleaning. The members are independent of each other except
 * in a few places. The timing pair shares the static `_freq`, which `GetStartTick` must set before
 * `GetSpanSecond` is used. `BeginInvokeWebService` prepares a proxy and method that the
 * three-argument `InvokeWebService` then calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.CodeDom.Compiler;
using System.CodeDom;
using System.Web.Services.Description;
using System.Xml.Serialization;
using System.Reflection;
using System.Web.Services.Protocols;
using System.Xml;
using System.Net;
using System.Net.Security;
using System.IO;
using iTextSharp.text.pdf;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Management;

namespace Alvorio.QB.ZLGLAdvBizlogic
{
	public class ComFunction
	{
        [DllImport("winInet.dll ")]
		public static extern bool InternetGetConnectedState(ref int dwFlag, int dwReserved);
		/// <summary>
		/// Returns whatever `InternetGetConnectedState` reports and throws away the connection
		/// flags it fills in; any exception from the native call is reported as not connected.
		/// </summary>
		public static bool IsNetConnect()
		{
			try
			{
				int netord = 0;
				if (InternetGetConnectedState(ref netord, 0))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// 动态调用Web服务
		/// </summary>
		/// <param name="wsdl">WSDL服务描述语言,众所周知Web服务的描述语言,在浏览器中输入WebService的地址后再在后面加上?WSDL</param>
		/// <param name="typename">类型名</param>
		/// <param name="methodName">方法名</param>
		/// <param name="parameters">参数</param>
		/// <returns></returns>
		public static Object InvokeWebService(string wsdl, string typename,
			string methodName, object[] parameters)
		{
			// Turns off the Expect: 100-continue handshake for the whole process, so later POSTs
			// from any code send their bodies without waiting for an interim reply.
			System.Net.ServicePointManager.Expect100Continue = false;
			// The check ignores case, so "...?WSDL" is kept as given and only a bare service
			// address gets the suffix.
			if (!wsdl.ToLower().EndsWith("?wsdl")) wsdl += "?wsdl";
			Object returnobj = null;
			WebClient wc = new WebClient();
			Stream stream = wc.OpenRead(wsdl);
			ServiceDescription sd = ServiceDescription.Read(stream);
			ServiceDescriptionImporter sdi = new ServiceDescriptionImporter();
			// The importer turns the service description into CodeDOM for a SOAP client proxy;
			// `GenerateProperties` makes the data types expose properties and `GenerateNewAsync`
			// adds event-based async methods.
			sdi.AddServiceDescription(sd, null, null);
			sdi.ProtocolName = "Soap";
			sdi.Style = ServiceDescriptionImportStyle.Client;
			sdi.CodeGenerationOptions = System.Xml.Serialization.CodeGenerationOptions.GenerateProperties | System.Xml.Serialization.CodeGenerationOptions.GenerateNewAsync;

			CodeNamespace cn = new CodeNamespace();
			CodeCompileUnit ccu = new CodeCompileUnit();
			ccu.Namespaces.Add(cn);
			// Fills `cn` with the generated proxy and data classes; `ccu` wraps that namespace so
			// it can be compiled as one unit.
			sdi.Import(cn, ccu);

			//c# 编译生成程序集
			CodeDomProvider cdp = CodeDomProvider.CreateProvider("cs");
			CompilerParameters co = new CompilerParameters();
			co.GenerateExecutable = false;
			// The proxy is compiled into an assembly in memory and never written to disk, so each
			// call pays for a fresh download and compilation.
			co.GenerateInMemory = true;
			// These references cover what the generated proxy uses: the SOAP base class from
			// System.Web.Services, XML serialization attributes and DataSet-typed members.
			co.ReferencedAssemblies.Add("System.dll");
			co.ReferencedAssemblies.Add("System.XML.dll");
			co.ReferencedAssemblies.Add("System.Web.Services.dll");
			co.ReferencedAssemblies.Add("System.Data.dll");

			CompilerResults cr = cdp.CompileAssemblyFromDom(co, ccu);

			// When compilation reports errors nothing is invoked and the method returns null, the
			// same result as a remote method that returns nothing.
			if (!cr.Errors.HasErrors)
			{

				Assembly assembly = cr.CompiledAssembly;
				Type[] T = assembly.GetTypes();
				Type type = null;
				foreach (Type t in T)
				{
					// Matching is a case-insensitive substring test and the first hit wins, so
					// "Service" can pick a generated data type whose name also contains that word
					// before the proxy class.
					if (t.Name.ToLower().Contains(typename.ToLower()))
					{
						type = t;
						break;
					}
				}

				Object obj = Activator.CreateInstance(type);

				MethodInfo mi = type.GetMethod(methodName);

				// The instance is cast to the SOAP proxy base class only to set its timeout;
				// 120000 ms gives each remote call two minutes.
				SoapHttpClientProtocol protocol = (SoapHttpClientProtocol)obj;
				protocol.Timeout = 120000;

				// `parameters` must match the remote method's generated signature in count and
				// order; the method is found by exact name.
				returnobj = mi.Invoke(obj, parameters);

			}
			return returnobj;

		}



		/// <summary>
		/// Does the same download, import and compile as `InvokeWebService` but does not call the
		/// service: it returns the method and hands out the proxy through `obj`, so a caller can
		/// make many calls with the three-argument overload without compiling again.
		/// </summary>
		public static MethodInfo BeginInvokeWebService(string wsdl, string typename,   
			string methodName,out object obj)
		{
			if (!wsdl.ToLower().EndsWith("?wsdl")) wsdl += "?wsdl";
			// Installs a process-wide certificate check, so from here on every HTTPS connection in
			// the program is judged by `CallBackValidation`, not only this service.
			System.Net.ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CallBackValidation);
			WebClient wc = new WebClient();
			Stream stream = wc.OpenRead(wsdl);
			ServiceDescription sd = ServiceDescription.Read(stream);
			ServiceDescriptionImporter sdi = new ServiceDescriptionImporter();
			sdi.AddServiceDescription(sd, null, null);
			sdi.ProtocolName = "Soap";
			sdi.Style = ServiceDescriptionImportStyle.Client;
			sdi.CodeGenerationOptions = System.Xml.Serialization.CodeGenerationOptions.GenerateProperties | System.Xml.Serialization.CodeGenerationOptions.GenerateNewAsync;

			CodeNamespace cn = new CodeNamespace();
			CodeCompileUnit ccu = new CodeCompileUnit();
			ccu.Namespaces.Add(cn);
			sdi.Import(cn, ccu);

			//c# 编译生成程序集
			CodeDomProvider cdp = CodeDomProvider.CreateProvider("cs");
			CompilerParameters co = new CompilerParameters();
			co.GenerateExecutable = false;
			co.GenerateInMemory = true;
			co.ReferencedAssemblies.Add("System.dll");
			co.ReferencedAssemblies.Add("System.XML.dll");
			co.ReferencedAssemblies.Add("System.Web.Services.dll");
			co.ReferencedAssemblies.Add("System.Data.dll");

			CompilerResults cr = cdp.CompileAssemblyFromDom(co, ccu);

			if (!cr.Errors.HasErrors)
			{

				Assembly assembly = cr.CompiledAssembly;
				Type[] T = assembly.GetTypes();
				Type type = null;
				foreach (Type t in T)
				{
					if (t.Name.ToLower().Contains(typename.ToLower()))
					{
						type = t;
						break;
					}
				}

                Object objtemp = Activator.CreateInstance(type);

				MethodInfo mi = type.GetMethod(methodName);

				SoapHttpClientProtocol protocol = (SoapHttpClientProtocol)objtemp;
				protocol.Timeout = 120000;
				// The out parameter is assigned on both branches, as C# requires; on a compile
				// error the caller gets null for both the proxy and the method.
				obj = objtemp;
				return mi;
			}
			else
			{
				obj=null;
				return null;
			}
		}

        private static bool CallBackValidation(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            // Accepts a server certificate only when the platform found no name, chain or
            // availability errors, which matches the default outcome.
            return errors == System.Net.Security.SslPolicyErrors.None;
        }


		public static object InvokeWebService(object obj, MethodInfo method, object[] parameters)
		{
			// The `obj` and `method` pair should come from the same `BeginInvokeWebService` call,
			// because the method must belong to the proxy's type.
			return method.Invoke(obj, parameters);

		}


		public static string InvokeGet(string url)
		{
			// `WebRequest.Create` builds an `HttpWebRequest` only for http and https addresses;
			// the `as` cast gives null for other schemes.
			var webRequest = WebRequest.Create(url) as HttpWebRequest;
			webRequest.Method = "GET";
			string strResponse = "";
			// `GetResponse` throws `WebException` for error status codes, so the caller gets an
			// exception instead of an error page body.
			using (var webResponse = webRequest.GetResponse() as HttpWebResponse)
			{
				// The reader uses its default decoding, UTF-8 unless a byte-order mark says
				// otherwise, whatever charset the server declares.
				strResponse = new StreamReader(webResponse.GetResponseStream()).ReadToEnd();
			}
			return strResponse;
		}

		public static string InvokePost(string url, string ps)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.Method = "POST";
			// `ps` is sent exactly as given, so names and values must already be form-encoded, for
			// example "a=1&b=x%20y".
			request.ContentType = "application/x-www-form-urlencoded;charset=UTF-8";

			StreamWriter sw = new StreamWriter(request.GetRequestStream(), System.Text.Encoding.UTF8);
			sw.Write(ps);
			// Closing the writer flushes the body into the request stream; it has to happen before
			// `GetResponse`, or the request goes out incomplete.
			sw.Close();

			using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
			using (StreamReader sr = new StreamReader(response.GetResponseStream()))
			{
				return sr.ReadToEnd();
			}
		}

		/// <summary>
		/// 获取pdf文件中超链接信息
		/// </summary>
		/// <returns></returns>
		public static List<string> GetPdfLinks(string PDFfile, bool isNeedFileLink = false)
		{
			PdfReader rder = new PdfReader(PDFfile);
			List<string> list = new List<string>();
			// iTextSharp numbers pages from 1, so the loop runs from 1 through `NumberOfPages`
			// inclusive.
			for (int i = 1; i <= rder.NumberOfPages; i++)
			{
				// A page's /Annots entry lists its annotations; pages with none are skipped.
				PdfArray array = rder.GetPageN(i).GetAsArray(PdfName.Annots);
				if (array == null || array.Length == 0)
				{
					continue;
				}
				foreach (PdfObject obj in array.ArrayList)
				{
					PdfDictionary dict = (PdfDictionary)PdfReader.GetPdfObject(obj);
					// Only link annotations with an /A action entry are considered; other
					// annotation kinds and links without an action, for example those using a
					// destination, are ignored.
					if (dict.Get(PdfName.Subtype).Equals(PdfName.Link)
						&& dict.Get(PdfName.A) != null)
					{
						PdfDictionary pdfDict;
						// The action can be an inline dictionary or an indirect reference, and the
						// reference has to be resolved before its keys can be read.
						if (dict.Get(PdfName.A).IsDictionary())
						{
							pdfDict = (PdfDictionary)dict.Get(PdfName.A);
						}
						else
						{
							pdfDict = (PdfDictionary)PdfReader.GetPdfObject(dict.Get(PdfName.A));
						}
						// Only URI actions produce output; GoTo, Launch and other action types are
						// skipped.
						if (pdfDict.Get(PdfName.S).Equals(PdfName.Uri))
						{
							string str = pdfDict.GetAsString(PdfName.Uri).ToUnicodeString();
							if (!string.IsNullOrEmpty(str))
							{
								//判断是否需要直接文件链接
								if (isNeedFileLink || (!str.StartsWith("file:")))
								{
									list.Add(str);
								}
							}
						}
					}
				}
			}
			rder.Close();
			return list;
		}

		/// <summary>
		/// 开始测量
		/// </summary>
		/// <returns></returns>
		public static long GetStartTick()
		{
			long rand = 0;
			// `_freq` is loaded on the first call only, so `GetSpanSecond` gives a real value only
			// after at least one `GetStartTick`; before that it divides by zero.
			if (_freq == 0)
			{
				//首先获取一次精度
				QueryPerformanceFrequency(ref _freq);
			}
			//然后再开始计时
			QueryPerformanceCounter(ref rand);
			// The value is a raw performance-counter tick, useful only as the argument to
			// `GetSpanSecond`.
			return rand;
		}


		/// <summary>
		/// 获取操作耗时(秒)
		/// </summary>
		/// <param name="startTick"></param>
		/// <returns></returns>
		public static double GetSpanSecond(long startTick)
		{
			long tickCount = 0;
			QueryPerformanceCounter(ref tickCount);

			// Ticks are turned into seconds with the stored frequency; with a frequency of
			// 10,000,000 and a difference of 25,000,000 ticks the result is 2.5.
			return (tickCount - startTick) / (double)_freq;
		}




		/// <summary>
		/// 解密流
		/// </summary>
		/// <param name="pToDecrypt"></param>
		/// <param name="sKey"></param>
		/// <returns></returns>
		public static string Decrypt(string pToDecrypt, string sKey)
		{
			DESCryptoServiceProvider des = new DESCryptoServiceProvider();

			// The input is read as hex pairs, as written by `Encrypt`; with an odd length the last
			// lone character is dropped by the integer division.
			byte[] inputByteArray = new byte[pToDecrypt.Length / 2];
			for (int x = 0; x < pToDecrypt.Length / 2; x++)
			{
				int i = (Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));
				inputByteArray[x] = (byte)i;
			}

			// Key and IV are both the ASCII bytes of `sKey`, so it must be 8 ASCII characters to
			// suit DES and must be the same key used to encrypt.
			des.Key = System.Text.ASCIIEncoding.ASCII.GetBytes(sKey);
			des.IV = System.Text.ASCIIEncoding.ASCII.GetBytes(sKey);
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
			cs.Write(inputByteArray, 0, inputByteArray.Length);
			// `FlushFinalBlock` checks and removes the padding; a wrong key or altered text
			// usually throws a `CryptographicException` here.
			cs.FlushFinalBlock();
			StringBuilder ret = new StringBuilder();
			// Decoded with the system default code page to mirror `Encrypt`, so both sides must
			// run with the same default encoding.
			return System.Text.Encoding.Default.GetString(ms.ToArray());
		}

		/// <summary>
		/// 加密流
		/// </summary>
		/// <param name="pToEncrypt"></param>
		/// <param name="sKey"></param>
		/// <returns></returns>
		public static string Encrypt(string pToEncrypt, string sKey)
		{
			// Output is uppercase hex, two characters per byte, and padding rounds up to whole
			// 8-byte blocks; a 5-byte input gives 8 bytes, or 16 characters.
			DESCryptoServiceProvider des = new DESCryptoServiceProvider();

			//把字符串放到byte数组中
			byte[] inputByteArray = System.Text.Encoding.Default.GetBytes(pToEncrypt);

			//建立加密对象的密钥和偏移量
			//原文使用ASCIIEncoding.ASCII方法的GetBytes方法
			//使得输入密码必须输入英文文本
			des.Key = System.Text.ASCIIEncoding.ASCII.GetBytes(sKey);
			// Same rule as in `Decrypt`: the key doubles as the IV, so one plaintext with one key
			// always gives the same hex.
			des.IV = System.Text.ASCIIEncoding.ASCII.GetBytes(sKey);
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
			cs.Write(inputByteArray, 0, inputByteArray.Length);
			// Writes the last padded block; without it the final partial block would never reach
			// `ms`.
			cs.FlushFinalBlock();
			StringBuilder ret = new StringBuilder();
			foreach (byte b in ms.ToArray())
			{
				ret.AppendFormat("{0:X2}", b);
			}
			ret.ToString();
			return ret.ToString();
		}

        /// <summary>
        /// 判断文件是否被打开
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <returns></returns>
        public static bool IsFileOpen(string strFilePath)
        {
            //不存在文件也算没用打开
            if (!File.Exists(strFilePath))
            {
                // A missing file counts as not open.
                return false;
            }

            // Tries to open the file for read/write while denying nothing to others, so it
            // succeeds unless another handle blocks it.
            IntPtr vHandle = _lopen(strFilePath, OF_READWRITE | OF_SHARE_DENY_NONE);

            // Any failure to open, whether a sharing lock, missing rights or a read-only file, is
            // reported as "open".
            if (vHandle == HFILE_ERROR)
            {
                return true;
            }

            // The probe handle is closed at once so the check itself leaves nothing locked.
            CloseHandle(vHandle);

            return false;
        }

        /// <summary>
        /// Flag values passed to `_lopen`: read/write access and no sharing restriction;
        /// `HFILE_ERROR` is the failure handle it returns.
        /// </summary>
        public const int OF_READWRITE = 2;
        public const int OF_SHARE_DENY_NONE = 0x40;
        public static readonly IntPtr HFILE_ERROR = new IntPtr(-1);

        /// <summary>
        /// 文件加锁
        /// </summary>
        /// <param name="lpPathName"></param>
        /// <param name="iReadWrite"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        public static extern IntPtr _lopen(string lpPathName, int iReadWrite);

        /// <summary>
        /// 文件加锁
        /// </summary>
        /// <param name="hObject"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        public static extern bool CloseHandle(IntPtr hObject);



		[DllImport("Kernel32.dll")]
		private static extern bool QueryPerformanceCounter(ref long p0);

		[DllImport("Kernel32.dll")]
		private static extern bool QueryPerformanceFrequency(ref long p0);

		/// <summary>
		/// Counter ticks per second, shared by the two timing methods; zero until `GetStartTick`
		/// first runs.
		/// </summary>
		private static long _freq = 0;//精度

		/// <summary>
		/// 分离超长URL
		/// </summary>
		/// <param name="strval"></param>
		/// <returns></returns>
		public static Collection<string> SeparateUrl(string strval)
		{
			Collection<string> cllUrl = new Collection<string>();
			// Each piece is kept to about 1900 characters, including the address and '?'.
			int mlength = 1900;//设置最大是1900;

			if (string.IsNullOrEmpty(strval))
			{
				return cllUrl;
			}

			// Input without '?' or '&' yields an empty collection, not the input itself.
			if (!strval.Contains("?") && !strval.Contains("&"))
			{
				return cllUrl;
			}

			string sUrl = strval.Split('?')[0];
			string[] sp = strval.Split('?')[1].Split('&');
			string sTemp = sUrl + "?" + sp[0];
			int splitlenthieng = 1;

			// Parameters are added one at a time until the piece goes past the limit; then the
			// last one is removed and carried into the next piece. Example: a 20-character base
			// and 600-character parameters grow to 621, 1222, 1823 and then 2424 characters. The
			// 1823-character piece is saved, and the next one starts as the base plus the fourth
			// parameter.
			while (splitlenthieng < sp.Length)
			{
				if (sTemp.Length > mlength)
				{
					// Cuts back to the last '&', removing the parameter just added;
					// `sp[splitlenthieng - 1]` below is that same parameter, since the counter had
					// already moved on.
					sTemp = sTemp.Substring(0, sTemp.LastIndexOf('&'));
					cllUrl.Add(sTemp);
					string mtemp = sp[splitlenthieng - 1];

					// Room left for one parameter once the base and '?' are counted.
					int imlength = mlength - sUrl.Length - 1;
					if (mtemp.Length < imlength)
					{
						sTemp = sUrl + "?" + mtemp;
					}
					else
					{
						// A parameter too big for a piece of its own is split by value: its name
						// is repeated in every piece and the value is cut at commas.
						string msp = mtemp.Split('=')[0];
						mtemp = mtemp.Split('=')[1];
						//剩余小于最大链接则直接加上
						imlength = imlength - msp.Length - 1;
						while (mtemp.Length > imlength)
						{
							// Each chunk ends at the last comma within the room left, and the
							// comma itself is dropped; the next chunk starts after it.
							int index = mtemp.Substring(0, imlength).LastIndexOf(","); ;
							sTemp = sUrl + "?" + msp + "=" + mtemp.Substring(0, index);
							cllUrl.Add(sTemp);
							mtemp = mtemp.Substring(index + 1);
						}
						if (mtemp.Length > 0)
						{
							sTemp = sUrl + "?" + msp + "=" + mtemp;
						}

					}
				}
				else
				{
					//继续计算
					sTemp = sTemp + "&" + sp[splitlenthieng];
					splitlenthieng++;
				}
			}
			// Whatever is still being built is added last, unless it is only the base and '?'.
			if (sTemp != (sUrl + "?"))
			{
				cllUrl.Add(sTemp);
			}

			return cllUrl;
		}

		/// <summary>
		/// 计算速度
		/// </summary>
		/// <param name="size"></param>
		/// <param name="tms"></param>
		/// <returns></returns>
		public static string CalcSpead(int size, double tms)
		{
			string strOut = "";
			// Bytes per unit of `tms`; the labels say per second, so `tms` is taken to be in
			// seconds.
			double d = size / tms;
			// The tests are strictly greater than, so exactly 1,048,576 B/s prints as
			// "1024.0KB/s"; 3,145,728 bytes over 2 gives "1.5MB/s".
			if (d / 1024 / 1024 > 1) //大于1M就直接显示M
			{
				strOut += (d / 1024 / 1024).ToString("0.0") + "MB/s";
			}
			else if ((d / 1024) > 1)//大于1KB 就显示KB
			{
				strOut += (d / 1024).ToString("0.0") + "KB/s";
			}
			else
			{
				strOut += d.ToString("0.0") + "B/s";
			}
			return strOut;
		}



        /// <summary>
        /// 转换为顺序码
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static double ConvertToOrderXH(string str)
        {
            string xh = "";
            // Multi-level ordering numbers become one sortable number: "1.2.3" becomes "1" + "." +
            // "23", which is 1.23. Text with no dot or one dot is parsed as is.
            int start = str.IndexOf('.');
            if (start < 0)
            {
                xh = str;
            }
            else
            {
                if (str.IndexOf('.', start + 1) < 0)
                {
                    xh = str;
                }
                else
                {
                    xh = str.Substring(0, start) + "." + str.Substring(start).Replace(".", "");
                }
            }

            double dbxh = 0;
            // Unparseable text gives 0, since `TryParse` sets its output to 0 on failure; parsing
            // uses the current culture's decimal separator.
            double.TryParse(xh, out dbxh);
            return dbxh;
        }

        /// <summary>
        /// 获取system32文件夹
        /// 根据操作系统的位数返回相应的地址
        /// 解决32bit中Environment.SystemDirectory获取的关于64bit的工程调用时报错的问题
        /// </summary>
        /// <returns></returns>
        public static string GetWinDir() {
            // A 64-bit processor address width selects SysWOW64, where a 64-bit Windows keeps its
            // 32-bit system files; anything else, including an empty result, selects System32.
            if (GetOSArchitecture() == "64")
            {
                return Environment.GetEnvironmentVariable("SystemRoot") + @"\SysWOW64";
            }
            else {
                return Environment.GetEnvironmentVariable("SystemRoot") + @"\System32";
            }
        }

        private static String GetOSArchitecture()
        {
            try
            {
                String pa = String.Empty;
                ConnectionOptions oConn = new ConnectionOptions();
                ManagementScope oMs = new ManagementScope("\\\\localhost", oConn);
                //get operating system info

                ObjectQuery oQuery = new ObjectQuery("select AddressWidth from Win32_Processor");

                //execute query
                ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(oMs, oQuery);

                // With several processors the last one read wins; with none the empty string is
                // returned.
                foreach (ManagementObject oReturn in oSearcher.Get())
                {
                    pa = oReturn["AddressWidth"].ToString();
                }

                return pa;
            }
            catch
            {
                //Since .NET won't tell us the operating system type, the best
                // that we can do is assume that the operating system  matches the
                // proccess size...which is not a good assumption for a 32-bit proccess
                // on a 64-bit O/S
                if (IntPtr.Size == 4)
                {
                    return "32";

                }
                else if (IntPtr.Size == 8)
                {
                        return "64";
                }
                else
                {
                    throw new Exception("Can't determine operating system!");
                }
                
            }
        }

        public static string GetNodeValue(XmlNode node, string NodeName)
        {
            if (node == null) return "";
            foreach (XmlNode item in node.ChildNodes)
            {
                // Finds the first direct child whose name matches, ignoring case, and returns its
                // text including that of its descendants; null node or no match gives "".
                if (item.Name.ToLower().Equals(NodeName.ToLower()))
                {
                    return item.InnerText;
                }
            }
            return "";
        }
        public static string GetElementValue(XmlNode node, string NodeName)
        {
            if (node == null) return "";
            // Attribute lookup by exact name; a missing attribute gives "", as does a null node.
            if (node.Attributes[NodeName] == null)
            {
                return "";
            }
            else
            {
                return node.Attributes[NodeName].Value;
            }
        }

        /// <summary>
        /// 通过XML文件和元素名取个别元素值
        /// </summary>
        /// <param name="XmlPath">XML文件路径</param>
        /// <param name="Element">元素名</param>
        /// <returns></returns>
        public static string ReadXmlFileElement(string XmlPath, string Element)
        {
            string Value = "";

            System.Xml.XmlReader DataReader = System.Xml.XmlReader.Create(XmlPath);
            while (DataReader.Read())
            {
                if (DataReader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    String Name = DataReader.Name;
                    // Moves to the node right after the start tag, usually its text, and takes
                    // that node's value when the name matches.
                    DataReader.Read();
                    // Reading continues through the whole file, so when an element name occurs
                    // more than once the last occurrence wins.
                    if (Name == Element)
                    {
                        Value = DataReader.Value;
                    }
                }
            }
            DataReader.Close();

            return Value;
        }
        /// <summary>
        /// 移除文件或文件夹名称中不能含有的特殊字符
        /// </summary>
        /// <param name="Name">文件名或文件夹名</param>
        /// <returns>替换特殊字符后的文件名或文件夹名</returns>
        public static string ReplaceFileName(string Name)
        {
            if (Name == null) return "";
            string newName = Name;
            // Characters the platform forbids in file names are removed first; the list below then
            // swaps further symbols, including full-width look-alikes, for '-'.
            foreach (char ch in Path.GetInvalidFileNameChars())
            {
                newName = newName.Replace(ch.ToString(), "");
            }

            newName = newName.Replace("\n", "");
            newName = newName.Replace("\b", "");
            newName = newName.Replace("\f", "");
            newName = newName.Replace("\\", "-");
            newName = newName.Replace("/", "-");
            newName = newName.Replace(":", "-");

            //增加特殊字符的过滤器
            newName = newName.Replace("＼", "-");
            newName = newName.Replace("﹡", "-");
            newName = newName.Replace("﹨", "-");
            newName = newName.Replace("*", "-");
            newName = newName.Replace("?", "-");
            newName = newName.Replace("\"", "-");
            newName = newName.Replace("<", "-");
            newName = newName.Replace(">", "-");
            newName = newName.Replace("|", "-");
            newName = newName.Replace(",", "-");
            // Dots are replaced as well, so "a.b,c" becomes "a-b-c" and an extension separator
            // does not survive.
            newName = newName.Replace(".", "-");
            newName = newName.Replace("^", "-");
            newName = newName.Replace("{", "-");
            newName = newName.Replace("}", "-");
            newName = newName.Replace("%", "-");
            newName = newName.Replace("#", "-");

            // Removes control characters 0–7, 11, 12, 127 and 14–31.
            for (int i = 0; i < 8; i++)
            {
                newName = newName.Replace(((char)i).ToString(), "");
            }
            newName = newName.Replace(((char)(11)).ToString(), "");
            newName = newName.Replace(((char)(12)).ToString(), "");
            newName = newName.Replace(((char)(127)).ToString(), "");

            for (int i = 14; i <= 31; i++)
            {
                newName = newName.Replace(((char)i).ToString(), "");
            }
            // Only trailing whitespace is trimmed; leading spaces stay.
            newName = newName.TrimEnd();
            return newName;
        }


        /// <summary>
        /// 移除文件或文件夹名称中不能含有的特殊字符,并且截取最大长度
        /// </summary>
        /// <param name="Name">文件名或文件夹名</param>
        /// <param name="length">截取的长度</param>
        /// <returns>替换特殊字符后的文件名或文件夹名</returns>
        public static string ReplaceAndSubFileName(string Name,int length=50) {
            string filename = ReplaceFileName(Name);

            // Cleaning happens before truncation, so the length limit applies to the cleaned name;
            // a negative `length` makes `Substring` throw.
            if (filename.Length > length)
            {
                filename = filename.Substring(0, length);
            }

            return filename;

           
        }

        /// <summary>
        /// 判断路径字符串中是不含非法字符
        /// </summary>
        /// <param name="Name">路径字符串</param>
        /// <returns>返回true含有存在无效字符</returns>
        public static bool HasInvalidPathChars(string Name)
        {
            // Removes every disallowed character and reports whether anything changed; removing
            // trailing whitespace also counts, so "dir " returns true.
            string newName = Name;
            foreach (char ch in Path.GetInvalidPathChars())
            {
                newName = newName.Replace(ch.ToString(), "");
            }

            // Backslash and colon are not in this list, so ordinary Windows paths such as
            // "C:\dir\file" pass when nothing else is wrong.
            newName = newName.Replace("/", "");
            newName = newName.Replace("\"", "");
            newName = newName.Replace("<", "");
            newName = newName.Replace(">", "");
            newName = newName.Replace("|", "");
            newName = newName.Replace("%", "");
            newName = newName.Replace("#", "");
            newName = newName.Replace(",", "");
            newName = newName.Replace("{", "");
            newName = newName.Replace("}", "");
            newName = newName.Replace("?", "");
            newName = newName.Replace("*", "");
            newName = newName.Replace("＼", "");
            newName = newName.Replace("﹡", "");
            newName = newName.Replace("﹨", "");
            newName = newName.Replace("^", "");
            for (int i = 0; i < 8; i++)
            {
                newName = newName.Replace(((char)i).ToString(), "");
            }
            newName = newName.Replace(((char)(11)).ToString(), "");
            newName = newName.Replace(((char)(12)).ToString(), "");
            newName = newName.Replace(((char)(127)).ToString(), "");
            for (int i = 14; i <= 31; i++)
            {
                newName = newName.Replace(((char)i).ToString(), "");
            }
            newName = newName.TrimEnd();

            return newName != Name;
        }


	}


}
