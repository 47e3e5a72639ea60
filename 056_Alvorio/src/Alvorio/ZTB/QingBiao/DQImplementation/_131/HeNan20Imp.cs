/*
 * Area 131 customisation of QDCommon whose behaviour branches on context.QDVersion. GenDQTable
 * turns configured elements of the bid file into a fee table serialized as JSON. QDImportCheck
 * compares a customisation tag read from the bid file with the current context. CheckQDXML runs
 * optional schema validation through XsdCheck and Doc_Validate, which share the ValidateInfos
 * list. ConvertXML2PDF and CallQDCheck drive external converter and checking assemblies by
 * reflection, and CallQDCheck first normalises the bid file through GetOrgEconTBFile.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Xml;
using System.Xml.Schema;
using Alvorio.ZTB.QingBiao.Hashtable;
using Alvorio.ZTB.QingBiao.Common;
using Alvorio.ZTB.QingBiao.Json;
using System.Xml.XPath;
using Alvorio.ZTB.QingBiao;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.ZTB.QingBiao.DQImplementation._131
{
    [AreaIdent("131", "", "", "", "", "")]
    class HeNan20Imp : QDCommon
    {
		/// <summary>
		/// XsdCheck clears this list before each validation and Doc_Validate appends one line per
		/// event, so it holds only the latest file's messages.
		/// </summary>
		private List<string> ValidateInfos = new List<string>();

		[DllImport("StringCal.Dll", EntryPoint = "StringSet")]
		public static extern IntPtr StringSet(string content); //!没用

		/// <summary>
		/// 生成顶针表数据  此地区在顶针表关联进所需表格后，再进行性能测试
		/// </summary>
		public override string GenDQTable(string dllPath, string path, string XMType = "")
		{
			//归并方案2.0，需要判断如果选择的是四项合一的控标文件转换
			if (context.QDVersion == QDVersion.QDSJ2017)
			{
				// For the 2017 version the path is first replaced by the economic bid file that
				// ComFunction selects.
				path = ComFunction.GetEconTBFile(path);   //排除重复分类
			}

			string conInfo = ComFunction.GetEconGCInfo();
			// An empty configuration means there is no table mapping, so the inherited generation
			// handles the file.
			if (string.IsNullOrEmpty(conInfo))  //没有表格关联配置，就不执行此处
				return base.GenDQTable(dllPath, path, XMType);

			string WorkGroup = "";
			string WorkMember = "";

			DataTable gcDt = new DataTable("工程信息");
			gcDt.Columns.Add(new DataColumn("序号"));
			gcDt.Columns.Add(new DataColumn("费用名称"));
			gcDt.Columns.Add(new DataColumn("费用"));
			string eName;
			// The configuration must hold at least three '|'-separated parts: element name,
			// fee-name attribute and fee attribute. For example, "Item|Name|Price" turns every
			// <Item> element, in document order, into rows numbered 1, 2, 3 with its Name and
			// Price values.
			string[] eParent = conInfo.Split('|');
			XmlReader readers = XmlReader.Create(path);
			WorkGroup = "团组";
			WorkMember = "成员";
			int indexParent = 0;
			while (readers.Read())
			{
				if (readers.NodeType == XmlNodeType.Element)
				{
					eName = readers.Name;
					
					// Only the element name is compared, so matching elements at any depth become
					// rows, and the row number counts matches only.
					if (eName == eParent[0])
					{
						indexParent++;

						DataRow row = gcDt.NewRow();
						row["序号"] = indexParent.ToString();
						row["费用名称"] = readers.GetAttribute(eParent[1]);
						row["费用"] = readers.GetAttribute(eParent[2]);
						gcDt.Rows.Add(row);
					}
				}
			}

			readers.Close();

			// The result is the two fixed labels and the JSON table joined by '|', e.g.
			// "团组|成员|[...]".
			return WorkGroup + "|" + WorkMember + "|" + JSONHelper.JsonSerializer(gcDt);
		}

		//此地区定制化版本做价格软件转换：1)清标文件替换
		public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
		{
			//归并方案2.0，如果选择的还是珙桐核心端2.0生的报价文件格式，则转化格式
			if (context.QDVersion == QDVersion.QDSJ2017 && string.IsNullOrEmpty(Path.GetExtension(XMLPath)))
			{
				// A 2017 bid file without an extension is copied to clientwt.xml in the template
				// temp folder and converted from there. Any existing copy is deleted first.
				string newXmlPath = context.TemplateTmpPath + "clientwt.xml";
				if (File.Exists(newXmlPath))
				{
					File.Delete(newXmlPath);
				}
				File.Copy(XMLPath, newXmlPath, true);
				XMLPath = newXmlPath;
			}

			// The newer entry point is matched by an exact signature of ten strings. BiaoDuanType
			// is repeated as the first argument and ExtFile[0] goes ninth, so this path needs
			// ExtFile with at least one element.
			var method = tp.GetMethod("ConvertXML2PDFExt",
										new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
			if (method != null) //有个重载新写法
			{
				method.Invoke(obj, new object[] { BiaoDuanType, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, ExtFile[0], "" });   //第10个参数表示是否转其他对应的专业报价文件
			}
			else
			{
				// Older converters get a ConvertXML2PDF found by name alone, passing only the
				// section type and the four paths.
				method = tp.GetMethod("ConvertXML2PDF");
				method.Invoke(obj, new object[] { BiaoDuanType, XMLPath, SMPDFFile, CoverPDFFile, OutPDF });   //暂时只处理两种格式：UploadKBFormat.xenc  和   clientbj.xml
			}
		}

		/// <summary>
		/// 导入清标前校验
		/// </summary>
		public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
		{
			// The check runs against the economic bid file selected by ComFunction, not the path
			// as passed.
			XMLPath = ComFunction.GetEconTBFile(XMLPath);   //排除重复分类

			string version = "";
			try
			{
				if (context.QDVersion == QDVersion.QDSJ2017)   //2017版
				{
					string BZType = "";
					XmlReader tbreader = XmlReader.Create(XMLPath);
					while (tbreader.Read())
					{
						if (tbreader.NodeType == XmlNodeType.Element && tbreader.Name == "ClientFBBJ")
						{
							// There is no break here, so the tag of the last ClientFBBJ element
							// wins, and BZType stays empty when there is none.
							BZType = tbreader.GetAttribute("全省定制标志");
						}
					}
					tbreader.Close();

					string tName = "";
					// tName only labels the message, while the comparison below uses the raw tag.
					// For example, a file tagged 吉林投标人 under a QDType of 四川地区 fails and names 吉标,
					// and an unlisted tag fails with an empty label.
					switch (BZType)
					{
						case "四川地区":
							tName = "川标";
							break;

						case "四川投标人":
							tName = "川标";
							break;

						case "吉林地区":
							tName = "吉标";
							break;

						case "吉林投标人":
							tName = "吉标";
							break;

						case "四川16份":
							tName = "川标";
							break;

						case "四川17份":
							tName = "川标";
							break;

						case "四川18份":
							tName = "川标";
							break;

						case "四川投标人18份":
							tName = "川标";
							break;

						default:
							tName = "";
							break;
					}

					if (BZType != context.QDType)
					{
						version = "您所使用的报价文件：“"+ tName + "”与您选定的定制标准不一致，请返回甲方维护菜单重新维护后进行报价。" ;
						return version;
					}
				}
				else
				{
					// Other versions take the customisation tag from the first BJFile element
					// only.
					XmlReader reader = XmlReader.Create(XMLPath);
					while (reader.Read())
					{
						if (reader.NodeType == XmlNodeType.Element && reader.Name == QDConstant.BJFile)
						{
							version = reader.GetAttribute("全省定制标志");  //全省定制标志
							break;
						}
					}
					reader.Close();
					// A file without a BJFile element leaves version empty, which fails here
					// unless QDVersion is itself empty.
					if (version != context.QDVersion)   //当前定制版本与标列表中版本不一致
					{
						string xiatu = "当前清标定制版本和报价文件中的定制版本不一致，不能进行清标";
						return xiatu;
					}
				}
			}
			catch
			{
				// Any read failure, including a missing file or malformed XML, is reported as an
				// outdated upload format instead of propagating.
				string readname = "请重新进行价格上传，以确保上传的报价文件更新为最新格式报价文件";
				return readname;
			}

			return "";
		}

		//做顶针表只需进行约束校验
		public override string CheckQDXML(string AreaName, string XmlFilePath, string clsDiQu, string clsProjectType, string clsBiaoDuanType, string strUseZBTempCode)
		{
			string strError = "";
			if (context.QDVersion == QDVersion.QDSJ2017)   //2017版
			{
				// IsNeedVersion4XsdCheck returns false, so the 2017 branch returns an empty error
				// string without validating.
				if (!IsNeedVersion4XsdCheck())
				{
					return strError;
				}

				string folderPath = System.IO.Path.GetDirectoryName(XmlFilePath);
				try
				{
					List<string> errorlist = new List<string>();
					// The main schema comes from Data\<AreaName>\mainxsd.xsd under the start-up
					// folder. Messages from every check are appended to strError, each followed by
					// "##".
					string mainPath = System.Windows.Forms.Application.StartupPath + "\\Data\\" + AreaName + "\\mainxsd.xsd";
					XmlDocument xml = new XmlDocument();
					// A null resolver keeps the load from fetching external resources referenced
					// by the document.
					xml.XmlResolver = null;
					xml.Load(XmlFilePath);
					Stream main = null;
					try
					{
						main = new MemoryStream(File.ReadAllBytes(mainPath));
						errorlist = XsdCheck(XmlFilePath, main);
						if (errorlist.Count > 0)
						{
							foreach (string item in errorlist)
							{
								strError = strError + item + "##";
							}
						}
					}
					catch (Exception ex)
					{
					}
					finally
					{
						if (main != null)
						{
							main.Close();
						}
					}
					string xsdFile = "";
					List<string> lists = new List<string>();
					string sbguiFanPath = System.Windows.Forms.Application.StartupPath + "\\Data\\" + AreaName + "\\sbgui.xsd";
					Stream guifan = null;
					// Each listed request file is validated against sbgui.xsd, with FILE_NAME
					// resolved relative to the main XML's folder. The schema bytes are reread for
					// each file because each stream is closed after use.
					XmlNodeList nodelist = xml.SelectNodes("AUDIT_DOCUMENT/TECHNICAL_SPEC_BID_REQUEST/TECHNICAL_SPEC_BID_REQUEST_LIST");
					foreach (XmlNode node in nodelist)
					{
						string fileid = node.Attributes["NAME"].Value;
						xsdFile = node.Attributes["FILE_NAME"].Value;
						try
						{
							guifan = new MemoryStream(File.ReadAllBytes(sbguiFanPath));
							lists = XsdCheck(folderPath + "\\" + xsdFile, guifan);
							if (lists.Count > 0)
							{
								foreach (string item in lists)
								{
									strError = strError + item + "##";
								}
							}                  
						}
						catch (Exception ex)
						{
						}
						finally
						{
							if (guifan != null)
							{
								guifan.Close();
							}
						}
					}
				}
				catch (Exception e)
				{
					// A failure outside the per-file handlers, such as a load error or a node
					// lacking NAME or FILE_NAME, discards the messages collected so far and
					// returns this fixed text.
					strError = "约束性校验出错，请联系中标软件技术人员";
				}
			}
			else
			{
				strError = base.CheckQDXML(AreaName, XmlFilePath, clsDiQu, clsProjectType, clsBiaoDuanType, strUseZBTempCode);
			}

			return strError;
		}

		public bool IsNeedVersion4XsdCheck()
		{
			return false;
		}

		/// <summary>
		/// Validates the file against the schema in the stream, with Doc_Validate collecting
		/// messages. The returned list is the shared field itself, so a caller must consume it
		/// before the next call clears it, as CheckQDXML does by appending to strError.
		/// </summary>
		public List<string> XsdCheck(string XmlFilePath, Stream ss)
		{
			ValidateInfos.Clear();
			XmlDocument xd = new XmlDocument();
			xd.XmlResolver = null;
			xd.Load(XmlFilePath);
			XmlReaderSettings xs = new XmlReaderSettings();
			// DTD processing is allowed while reading the schema stream.
			xs.ProhibitDtd = false;
			using (XmlReader xr = XmlReader.Create(ss, xs))
			{
				XmlSchemaSet sc = new XmlSchemaSet();
				// A null target namespace lets the schema's own declared namespace apply.
				sc.Add(null, xr);
				xd.Schemas = sc;
				ValidateInfos.Clear();
				xd.Validate(new ValidationEventHandler(Doc_Validate));
			}



			XmlReader xmlreader = XmlReader.Create(XmlFilePath);
			while (xmlreader.Read())
			{
				if (xmlreader.IsStartElement())
				{
					xmlreader.Read();
				}
			}
			xmlreader.Close();

			return ValidateInfos;
		}

		/// <summary>
		/// Builds a backslash path from the failing node up to the root, using the owning element
		/// for an attribute. For an error in &lt;B&gt; under &lt;A&gt;, the path grows from "B\" to
		/// "A\B\" to "#document\A\B\", then the prefix is removed and the trailing slash trimmed,
		/// giving "A\B &lt;message&gt;". Severity is not checked, so warnings are recorded like
		/// errors.
		/// </summary>
		private void Doc_Validate(object sender, ValidationEventArgs e)
		{
			string strAttributeName = "";
			string errorInfo;
			if (e.Exception is XmlSchemaValidationException)
			{
				object sourceObj = ((XmlSchemaValidationException)e.Exception).SourceObject;
				XmlNode errorNode = null;
				if (sourceObj is XmlAttribute)
				{
					errorNode = (sourceObj as XmlAttribute).OwnerElement;
				}
				else if (sourceObj is XmlNode)
				{
					errorNode = sourceObj as XmlNode;
				}
				while (errorNode != null)
				{
					strAttributeName = errorNode.Name + "\\" + strAttributeName;
					errorNode = errorNode.ParentNode;
				}
				if (strAttributeName.StartsWith("#document\\"))
				{
					strAttributeName = strAttributeName.Substring("#document\\".Length);
				}
				strAttributeName = strAttributeName.TrimEnd('\\');
			}

			// Events without a schema validation exception or a source node fall back to the bare
			// message.
			if (!string.IsNullOrEmpty(strAttributeName))
			{
				errorInfo = strAttributeName + " " + e.Message;
			}
			else
			{
				errorInfo = e.Message;
			}
			ValidateInfos.Add(errorInfo);
		}

        //获取模板匹配工程信息参照文件
        public override string GetOrgEconTBFile(string econPath)
        {
			//归并方案1.0，不变，还是珙桐核心端生成的报价文件
			if (context.QDVersion == QDVersion.QDSJ2014)
				return econPath;
			else
				return ComFunction.GetEconTBFile(econPath);   //排除重复分类
        }

		/// <summary>
		/// 调用清标规则检查dpp
		/// </summary>
		public override void CallQDCheck(string PDFWriterDllPath, string QBDllPath, System.Data.Common.DbConnection conn, Microsoft.Practices.EnterpriseLibrary.Data.Database db, string ZBQDXML, string TBQDXML, string BDQDXML, string DQInfo)
		{
			// For QDSJ2014 the given path is kept, and otherwise ComFunction selects the economic
			// bid file.
			TBQDXML = GetOrgEconTBFile(TBQDXML);

			#region 招标文件模板处理
			// 调用清标检查DLL中招标文本约束性校验
			Assembly asm = Assembly.LoadFile(PDFWriterDllPath);
			// PDFWrite is created by reflection and its EventCheckPDFError event is wired to this
			// instance's non-public handler of the same name. It is then given DQInfo and the
			// four-argument SetDB before the bid file bytes are checked under "AjaxBidderCheck".
			Type typ = asm.GetType(@"Alvorio.ZTB.QingBiao.PDF.PDFWrite");
			object obj = Activator.CreateInstance(typ);
			EventInfo eventInfo = typ.GetEvent("EventCheckPDFError");
			MethodInfo errSubMethod = this.GetType().GetMethod(@"EventCheckPDFError", BindingFlags.NonPublic | BindingFlags.Instance);
			Delegate del = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, errSubMethod);
			eventInfo.AddEventHandler(obj, del);
			typ.GetProperty("DQInfo").SetValue(obj, DQInfo, null);
			typ.GetMethod("SetDB", new Type[] { typeof(string), typeof(string), typeof(Database), typeof(DbConnection) })
					.Invoke(obj, new object[] { "SQLSERVER", "", db, conn });
			// Exceptions raised inside reflected calls reach the caller wrapped in
			// TargetInvocationException, and none are caught here.
			typ.GetMethod("CallClentPDFWriter_TBQD", new Type[] { typeof(string), typeof(string), typeof(string), typeof(byte[]), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) })
				.Invoke(obj, new object[] { "AjaxBidderCheck", "", "", File.ReadAllBytes(TBQDXML), db, conn, AlvoRioQD.GetProjectInfor().XMType, AlvoRioQD.GetProjectInfor().BiaoDuanType });
			// A second bid file, when given, goes through the same PDFWrite instance, with DQInfo
			// and the database set again before its check.
			if (!string.IsNullOrEmpty(BDQDXML))
			{
				typ.GetProperty("DQInfo").SetValue(obj, DQInfo, null);
				typ.GetMethod("SetDB", new Type[] { typeof(string), typeof(string), typeof(Database), typeof(DbConnection) })
					.Invoke(obj, new object[] { "SQLSERVER", "", db, conn });
				typ.GetMethod("CallClentPDFWriter_TBQD", new Type[] { typeof(string), typeof(string), typeof(string), typeof(byte[]), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) })
					.Invoke(obj, new object[] { "AjaxBidderCheck", "", "", File.ReadAllBytes(BDQDXML), db, conn, AlvoRioQD.GetProjectInfor().XMType, AlvoRioQD.GetProjectInfor().BiaoDuanType });
			}
			#endregion
			#region 招标配置文件模板处理
			// The tender configuration is checked on a fresh PDFWrite with its own handler, using
			// the three-argument SetDB overload and CallClentPDFWriter_PZ_XZBMB on the ZBQDXML
			// bytes.
			typ = asm.GetType(@"Alvorio.ZTB.QingBiao.PDF.PDFWrite");
			obj = Activator.CreateInstance(typ);
			eventInfo = typ.GetEvent("EventCheckPDFError");
			errSubMethod = this.GetType().GetMethod(@"EventCheckPDFError", BindingFlags.NonPublic | BindingFlags.Instance);
			del = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, errSubMethod);
			eventInfo.AddEventHandler(obj, del);
			typ.GetProperty("DQInfo").SetValue(obj, DQInfo, null);
			typ.GetMethod("SetDB", new Type[] { typeof(string), typeof(Database), typeof(DbConnection) })
					.Invoke(obj, new object[] { "SQLSERVER", db, conn });
			typ.GetMethod("CallClentPDFWriter_PZ_XZBMB", new Type[] { typeof(string), typeof(byte[]), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) })
				.Invoke(obj, new object[] { "XiaZaiBJ", File.ReadAllBytes(ZBQDXML), db, conn, AlvoRioQD.GetProjectInfor().XMType, AlvoRioQD.GetProjectInfor().BiaoDuanType });
			#endregion
			#region 导入清标
			// The import runs StartQD from the separate QingBiao assembly, passing the tender file
			// path, the database and DQInfo.
			asm = Assembly.LoadFile(QBDllPath);
			typ = asm.GetType(@"Alvorio.ZTB.QingBiao.QDFunction");
			obj = Activator.CreateInstance(typ);
			typ.GetMethod("StartQD", new Type[] { typeof(string), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) })
							.Invoke(obj, new object[] { ZBQDXML, db, conn, DQInfo, AlvoRioQD.GetProjectInfor().XMType });
			typ.GetMethod("", new Type[] { typeof(string), typeof(string), typeof(string), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) })
							.Invoke(obj, new object[] { "", "", "", db, conn, DQInfo, AlvoRioQD.GetProjectInfor().XMType });
			#endregion
		}
	}
}
