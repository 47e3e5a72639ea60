/*
 * Validates an import file and routes XML-to-PDF conversion. QDImportCheck resolves the file path,
 * then reads company name and code attributes and a stored "content" value from the XML. It
 * recomputes an MD5 digest from the hex-encoded name, a "-", and the code, then compares that
 * digest with the stored value. ConvertXML2PDF picks one of three routes by AreaName: a
 * nine-string-argument overload found on tp by reflection, or the base QDCommon conversion with
 * either the original area name or a replacement one.
 */
using Alvorio.ZTB.QingBiao.Common;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web.Security;
using System.Xml;
namespace Alvorio.ZTB.QingBiao.DQImplementation._0
{
	[AreaIdent("0", "DQAnHui", "", "2", "", "")]
	internal class AnHuiBZGL : QDCommon
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
		{
			// The path is resolved before any reading, with context.QDType converted to int and
			// cast to TBContext.EconType.
			XMLPath = ComFunction.GetEconTBFile((TBContext.EconType)Convert.ToInt32(context.QDType), XMLPath);
			// An empty result means the check passed, and any non-empty string is the message
			// shown to the caller.
			string result = "";
			string text = "";
			string text2 = "";
			string value = "";
			try
			{
				XmlReader xmlReader = XmlReader.Create(XMLPath);
				// This is a single forward pass, so if an element appears more than once, the last
				// value read wins.
				while (xmlReader.Read())
				{
					if (xmlReader.NodeType == XmlNodeType.Element)
					{
						string name = xmlReader.Name;
						if (name == "招标示范文本验证")
						{
							if (xmlReader["CompanyName"] != null)
							{
								text = xmlReader["CompanyName"].ToString();
							}
							if (xmlReader["CompanyZuZhiJiGouDaiMaZheng"] != null)
							{
								text2 = xmlReader["CompanyZuZhiJiGouDaiMaZheng"].ToString();
							}
						}
						else if (name == "passWord" && xmlReader["content"] != null)
						{
							value = xmlReader["content"].ToString();
						}
					}
				}
				xmlReader.Close();
				// Missing attributes stay empty strings, so a digest is still computed, for
				// example MD5 of "" + "-" + "". The library returns uppercase hex, and Equals
				// compares case-sensitively.
				string text3 = FormsAuthentication.HashPasswordForStoringInConfigFile(StringToUnicode(text) + "-" + text2, "MD5");
				if (!value.Equals(text3))
				{
					result = "招标示范文本导入工具错误！";
				}
			}
			catch
			{
				// Any failure, such as a missing file or malformed XML, returns this generic
				// message instead of throwing.
				return "请确认导入文件是否正确";
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string StringToUnicode(string value)
		{
			// Encoding.Unicode is UTF-16 little-endian, two bytes per char. The loop writes the
			// high byte first, so 'A' (0x41,0x00) becomes "0041".
			byte[] bytes = Encoding.Unicode.GetBytes(value);
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < bytes.Length; i += 2)
			{
				stringBuilder.AppendFormat("{0}{1}", bytes[i + 1].ToString("X").PadLeft(2, '0'), bytes[i].ToString("X").PadLeft(2, '0'));
			}
			return stringBuilder.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
		{
			// Only "QingBiao" tries reflection, with "0" as the first argument and "" as the last.
			// ExtFile is ignored on every route.
			if (AreaName == "QingBiao")
			{
				MethodInfo method = tp.GetMethod("ConvertXML2PDF", new Type[9]
				{
					typeof(string),
					typeof(string),
					typeof(string),
					typeof(string),
					typeof(string),
					typeof(string),
					typeof(string),
					typeof(string),
					typeof(string)
				});
				if (method != null)
				{
					object[] args = new object[9]
					{
						"0",
						XMLPath,
						SMPDFFile,
						CoverPDFFile,
						OutPDF,
						XMType,
						BiaoDuanType,
						AreaName,
						""
					};
					method.Invoke(obj, args);
				}
				else
				{
					base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
				}
			}
			else if (AreaName == "QingBiaoNortaZa")
			{
				// The area name is replaced before delegating, so the base conversion runs as
				// "QingBiaoAnHui".
				base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, "QingBiaoAnHui");
			}
			else
			{
				base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
			}
		}
	}
}
