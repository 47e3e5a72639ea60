/*
 * Area 106 customisation of QDCommon, registered through AreaIdent. QDImportCheck reads the bid
 * XML once and rejects a file containing the BJFile element. Otherwise, when a PricingInfo element
 * is present, it passes that element's CSTR_AUTHORITY_POWER attribute through the native StringSet
 * export and requires the result to contain one of a fixed list of phrases. ConvertXML2PDF prefers
 * the converter's nine-string ConvertXML2PDFExt overload and falls back to the base conversion.
 */
using System;
using System.Linq;
using Alvorio.ZTB.QingBiao.Hashtable;
using Alvorio.ZTB.QingBiao.Common;
using Alvorio.ZTB.QingBiao.Json;
using System.Xml;
using System.Xml.XPath;
using Alvorio.ZTB.QingBiao;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;

namespace Alvorio.ZTB.QingBiao.DQImplementation._106
{
    [AreaIdent("106", "", "", "1", "", "")]
    class AnHuiFJ106Imp : QDCommon
    {
		[DllImport("StringCal.Dll", EntryPoint = "StringSet")]
		public static extern IntPtr StringSet(string content);

		//做文件性质导入清标校验
		public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
		{
			string qre = "";
            string encoded = "";
			bool isEmpty = false;
			// The path is replaced by the economic bid file chosen for the numeric QDType; this
			// runs before the try, so a non-numeric QDType throws to the caller.
			XMLPath = ComFunction.GetEconTBFile((TBContext.EconType)Convert.ToInt32(context.QDType), XMLPath);
			try
			{
				XmlReader readxml = XmlReader.Create(XMLPath);
				while (readxml.Read())
				{
					if (readxml.NodeType == XmlNodeType.Element)
					{
						switch (readxml.Name)
						{
							case QDConstant.BJFile:
								{
									qre = "导入的文件为招标文件，请重新导入投标报价文件。";
									break;
								}
							// The last PricingInfo element that carries the attribute wins, and
							// encoded stays empty when none carries it.
							case QDConstant.PricingInfo:
								{
									isEmpty = true;
									if (readxml["CSTR_AUTHORITY_POWER"] != null)
									{
										encoded = readxml["CSTR_AUTHORITY_POWER"].ToString();
									}
									break;
								}
						}
					}
				}
				readxml.Close();

				// The BJFile message takes priority over the phrase check, even when PricingInfo
				// was also found.
				if (!string.IsNullOrEmpty(qre))
				{
					return qre;
				}

				// With no PricingInfo element the phrase check is skipped and an empty string,
				// meaning success, is returned.
				if (isEmpty)
				{

					string str = Marshal.PtrToStringAnsi(StringSet(encoded));
					bool isfalg = false;
					string[] strArry = new string[] { "投标人须知前附表", "技术标准和要求", "评标办法", "质量要求和技术标准","评标办法前附表","招标文件","招标条件" };
					foreach (string itme in strArry)
					{
						if (str.Contains(itme))
						{
							isfalg = true;
						}
					}
					if (!isfalg)
					{
						qre = "导入的报价文件格式不正确";
						Alvorio.ZTB.QingBiao.Common.Golobal.Log.Error("报价文件上传地区特权:" + str);	
					}
				}

			}
			catch
			{
				// Any failure while reading or in the native call, such as malformed XML, is
				// reported as a format error instead of propagating.
				string Epname = "投标报价文件格式不正确";
				return Epname;
			}
			return qre;
		}

		//做价格软件转换：1)清标文件替换
		public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
		{
			// The overload is matched by an exact signature of nine strings; the first argument is
			// left empty, the last passes ZgztModelFilter, and ExtFile is not forwarded.
			var method = tp.GetMethod("ConvertXML2PDFExt",
										new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
			if (method != null) //有个重载新写法
			{
				method.Invoke(obj, new object[] { "", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, "ZgztModelFilter" });
			}
			else
			{
				base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);   //暂时只生成文件  分类，不出空值
			}
		}
	}
}
