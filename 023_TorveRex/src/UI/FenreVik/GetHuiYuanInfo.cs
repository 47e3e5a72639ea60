/*
 * Imports a unit's integrity-library records from a remote web service into the project database.
 * OnPrepareOpen may first ask for an ID card number. The load handler asks the service which unit
 * types the certificate may act as and shows one radio button per type. Do sends the chosen type
 * to one of several service endpoints, picked by area, template and project flags, then hands the
 * XML reply to the Qy* methods, one per Main node Type such as A0, A1 or A2. The Qy* methods here
 * each replace one table's rows for the current unit, carrying over which records were chosen
 * before, and write rows at three levels: IsNode 0 for a record, 1 for each DetailZheng group and
 * 2 for each file under a group.
 */
using TorveRex.Bizlogic;
using TorveRex.UI.FenreVik.JavaWebreference;
using TorveRex.UI.FenreVik.Webreference;
using LorroLin;
using AlvorioWinLib.Common;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.UI.FenreVik
{
    using Common = TorveRex.Bizlogic.Common;
	/// <summary>
	/// Replaces several steps of LorroLin.GetHuiYuanInfo: the list of type buttons, the service
	/// call in Do, and the imports for the A0, A1, A2, A3/A14, A5, A7, A11 and A12 nodes. The other
	/// Qy* imports that Do calls are inherited.
	/// </summary>
	[TBUI("M_GetHYInfo", true)]
	public class GetHuiYuanInfo : LorroLin.GetHuiYuanInfo
	{
		/// <summary>
		/// Labels for type codes when the area is FenreVikJiDian. Members without a value count on
		/// from the previous one: 采购单位 is 12, 供应商 13, 监理单位 14 up to 设计单位 16, then 项目管理 19, 园林单位 20,
		/// 政府采购代理 21, 单位B 52, 交通施工单位 132 and 水利施工单位 133. No member has 17, so a code of 17 shows as
		/// the text "17".
		/// </summary>
		public enum Sys_DanWeiType2
		{
			建设单位 = 11,
			采购单位,
			供应商,
			监理单位,
			勘察单位,
			设计单位,
			招标代理 = 18,
			项目管理,
			园林单位,
			政府采购代理,
			拍卖代理 = 33,
			咨询 = 42,
			单位A = 51,
			单位B,
			土地拍卖 = 44,
			房建及市政施工单位 = 131,
			交通施工单位,
			水利施工单位,
			专家 = 59
		}

		/// <summary>
		/// Variant used for the listed transport and water templates and for FenreVikZJT2
		/// projects. Here code 13 reads 投标单位.
		/// </summary>
		public enum Sys_DanWeiType3
		{
			建设单位 = 11,
			采购单位,
			投标单位,
			监理单位,
			勘察单位,
			设计单位,
			/// <summary>
			/// Counting on from 建设单位 = 11, this member is 17 and 招标代理 is 18. Unlike
			/// Sys_DanWeiType2, every code from 11 to 21 has a label here.
			/// </summary>
			供应商,
			招标代理,
			项目管理,
			园林单位,
			政府采购代理,
			拍卖代理 = 33,
			咨询 = 42,
			单位A = 51,
			单位B,
			土地拍卖 = 44,
			房建及市政施工单位 = 131,
			交通施工单位,
			水利施工单位,
			专家 = 59
		}

		/// <summary>
		/// ID card number typed in OnPrepareOpen. It stays empty when that prompt is skipped and is
		/// sent as the last argument of the GetAllQyInfo6 calls in Do.
		/// </summary>
		private string SFZNo = "";

		public GetHuiYuanInfo()
		{

		}

		/// <summary>
		/// Escapes a value for use inside a quoted SQL literal by doubling single quotes, so a'b
		/// becomes a''b. A null value passes through as null. Callers add the surrounding quotes
		/// themselves. Values such as MyType are concatenated into the SQL without this call.
		/// </summary>
		private static string SqlText(string value)
		{
			return value?.Replace("'", "''");
		}

		/// <summary>
		/// Asks for an ID card number before the form opens. The prompt is skipped for the DQBaiSe
		/// and DQBeiHai areas, the GXZJTJL and GXLZJCFB-2019 templates, projects whose FenreVikZJT2
		/// flag is "1", and DQLiuZhou with template GXLZFJSZJL-2017. It returns false without
		/// calling the base when the dialog is not confirmed with OK or the number is left empty.
		/// </summary>
		public override bool OnPrepareOpen()
		{
			string areaname = base.TBContext.ProjectFileInfo.CurrentProject.AreaName;
			string usezbtempcode = base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode;
			if (areaname != "DQBaiSe" && areaname != "DQBeiHai" && usezbtempcode != "GXZJTJL" && usezbtempcode != "GXLZJCFB-2019" && base.TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") != "1")
			{
				// This pair passes the outer test but still skips the prompt. Its service call in
				// Do sends SFZNo all the same.
				if (areaname == "DQLiuZhou" && usezbtempcode == "GXLZFJSZJL-2017")
				{
					return base.OnPrepareOpen();
				}
				InputHYSFZNo inputHYSFZNo = new InputHYSFZNo();
				inputHYSFZNo.SFZNo = "";
				inputHYSFZNo.Text = "输入身份证号码";
				if (inputHYSFZNo.ShowDialog() != DialogResult.OK)
				{
					return false;
				}
				SFZNo = inputHYSFZNo.SFZNo;
				if (string.IsNullOrEmpty(SFZNo))
				{
					MsgBox.ShowWarning("请输入身份证号码");
					return false;
				}
			}
			return base.OnPrepareOpen();
		}

		/// <summary>
		/// Runs the import for the type chosen on the panel. It stores the type, fetches the XML,
		/// then calls the table imports in a fixed order while the reported progress rises from 25
		/// to 100. Within this method, only the server-date failure path turns the buttons and
		/// panel back on.
		/// </summary>
		protected override void Do()
		{
			string text = "";
			// Every control on the panel is cast to RadioButton, so the panel must hold nothing
			// else. The Tag of the checked button is the type code string set in
			// GetHuiYuanInfo_Load, for example "13".
			foreach (Control control in panUserList.Controls)
			{
				RadioButton radioButton = (RadioButton)control;
				if (radioButton.Checked)
				{
					text = radioButton.Tag.ToString();
					break;
				}
			}
			// With no button checked, nothing is written and the controls stay enabled.
			if (string.IsNullOrEmpty(text))
			{
				Common.MsgBoxA.ShowWarning("选择身份类型后开始同步诚信库信息！");
				return;
			}
			// The buttons and the type panel are disabled here, so the type cannot be changed or
			// the run started again while it is going.
			btnOk.Enabled = false;
			btnClose.Enabled = false;
			panUserList.Enabled = false;
			Alvorio.Data.DB projectDB = base.TBContext.ProjectFileInfo.GetProjectDB();
			try
			{
				// Validation code sent as the first argument of every service call below. It is
				// built from the same fixed wrapper around CertSN, LoginID and BiaoShuDogNum that
				// GetHuiYuanInfo_Load passes to GetMD5.
				string volidata = ComFunction.GetValidateCode("**ALVORIO" + CertSN + LoginID + BiaoShuDogNum + "##");
				Application.DoEvents();
				object obj = "";
				// If the project's XMType contains the character 9, the chosen code is replaced by
				// "51" before it is stored or sent, whatever button was checked. This is a
				// substring test, so "19" or "90" also match.
				if (base.TBContext.ProjectFileInfo.CurrentProject.XMType.Contains("9"))
				{
					text = "51";
				}
				// The statement has no WHERE clause, so it sets danwetype on every ProjectInfor
				// row. The in-memory project gets the same value next, and later steps read
				// CurrentProject.DanWeType rather than text.
				projectDB.ExecuteNonQuery("update ProjectInfor set danwetype = '" + SqlText(text) + "'");
				base.TBContext.ProjectFileInfo.CurrentProject.DanWeType = text;
				string areaname = base.TBContext.ProjectFileInfo.CurrentProject.AreaName;
				string usezbtempcode = base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode;
				Golobal.Log.Info("WebServiceIP:" + base.TBContext.BasicDB.WebServiceIP + ";CertSN:" + CertSN + ";DanWeiType:" + text);
				// The first matching test picks the endpoint, so an IsNeedCADogNum of "3" wins
				// over every area check. The calls differ in argument count: 5 for
				// GetAllQyInfoByBiaoShuDogNum (dog number instead of CertSN and LoginID), 6 for
				// GetAllQyInfo, 8 for GetAllQyInfo2 and 9 for each GetAllQyInfo6 call. The last
				// two forms add GCBH and the area name, and the 9-argument form also adds SFZNo.
				if (base.TBContext.BasicDB.IsNeedCADogNum == "3")
				{
					string webServiceIP = base.TBContext.BasicDB.WebServiceIP;
					string assemblyFileName = "WebService";
					string className = "GetAllQyInfoByBiaoShuDogNum";
					object[] args = new string[5]
					{
						volidata,
						"ALVORIO",
						"",
						BiaoShuDogNum,
						text
					};
					// InvokeWebService is given the service address, an assembly name and a method
					// name, and returns the reply as an object. The proxy branches below point a
					// generated proxy's Url at the same address instead.
					obj = ComFunction.InvokeWebService(webServiceIP, assemblyFileName, className, args);
				}
				else if (areaname == "DQBeiHai" || base.TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikShuiLi") == "1")
				{
					string webServiceIP2 = base.TBContext.BasicDB.WebServiceIP;
					string assemblyFileName2 = "WebService";
					string className2 = "GetAllQyInfo";
					object[] args = new string[6]
					{
						volidata,
						"ALVORIO",
						"",
						CertSN,
						LoginID,
						text
					};
					obj = ComFunction.InvokeWebService(webServiceIP2, assemblyFileName2, className2, args);
				}
				else if (areaname == "DQBaiSe")
				{
					string webServiceIP3 = base.TBContext.BasicDB.WebServiceIP;
					string assemblyFileName3 = "WebService";
					string className3 = "GetAllQyInfo2";
					object[] args = new string[8]
					{
						volidata,
						"ALVORIO",
						"",
						CertSN,
						LoginID,
						text,
						base.TBContext.ProjectFileInfo.CurrentProject.GCBH,
						base.TBContext.ProjectFileInfo.CurrentProject.AreaName
					};
					obj = ComFunction.InvokeWebService(webServiceIP3, assemblyFileName3, className3, args);
				}
				else if (areaname == "FenreVikJiDian")
				{
					TorveRex.UI.FenreVik.JavaWebreference.ToolWebServiceService toolWebServiceService = new TorveRex.UI.FenreVik.JavaWebreference.ToolWebServiceService();
					toolWebServiceService.Url = base.TBContext.BasicDB.WebServiceIP;
					obj = toolWebServiceService.GetAllQyInfo6(volidata, "ALVORIO", "", CertSN, LoginID, text, base.TBContext.ProjectFileInfo.CurrentProject.GCBH, base.TBContext.ProjectFileInfo.CurrentProject.AreaName, SFZNo);
				}
				else if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZFJSZJL-2017" && areaname == "DQLiuZhou")
				{
					TorveRex.UI.FenreVik.Webreference.WebService webService = new TorveRex.UI.FenreVik.Webreference.WebService();
					webService.Url = base.TBContext.BasicDB.WebServiceIP;
					obj = webService.GetAllQyInfo6(volidata, "ALVORIO", "", CertSN, LoginID, text, base.TBContext.ProjectFileInfo.CurrentProject.GCBH, base.TBContext.ProjectFileInfo.CurrentProject.AreaName + "GXLZFJSZJL-2017", SFZNo);
				}
				else if (base.TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
				{
					string webServiceIP4 = base.TBContext.BasicDB.WebServiceIP;
					string assemblyFileName4 = "WebService";
					string className4 = "GetAllQyInfo6";
					object[] args = new string[9]
					{
						volidata,
						"ALVORIO",
						"",
						CertSN,
						LoginID,
						text,
						base.TBContext.ProjectFileInfo.CurrentProject.GCBH,
						base.TBContext.ProjectFileInfo.CurrentProject.AreaName,
						SFZNo
					};
					obj = ComFunction.InvokeWebService(webServiceIP4, assemblyFileName4, className4, args);
				}
				else
				{
					TorveRex.UI.FenreVik.Webreference.WebService webService2 = new TorveRex.UI.FenreVik.Webreference.WebService();
					webService2.Url = base.TBContext.BasicDB.WebServiceIP;
					obj = webService2.GetAllQyInfo6(volidata, "ALVORIO", "", CertSN, LoginID, text, base.TBContext.ProjectFileInfo.CurrentProject.GCBH, base.TBContext.ProjectFileInfo.CurrentProject.AreaName, SFZNo);
				}
				// The reply is captured as text now because obj is reused for the server date
				// below. A null reply leaves an empty string, which makes LoadXml throw, so the
				// run ends in the outer catch with 获取失败.
				string text2 = "";
				if (obj != null)
				{
					text2 = obj.ToString();
				}
				Golobal.Log.Info("WebServiceIP:" + base.TBContext.BasicDB.WebServiceIP + ";CertSN:" + CertSN + ";DanWeiType:" + text);
				// When ShowZhiLiaoIP contains "mirror" in any letter case, the server time from
				// GetSysDate is stored in FetchHuiYuanInfoDate. It is written with the invariant
				// culture in the pattern yyyy-MM-dd HH:mm:ss.
				if (base.TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
				{
					try
					{
						string webServiceIP5 = base.TBContext.BasicDB.WebServiceIP;
						string assemblyFileName5 = "WebService";
						string className5 = "GetSysDate";
						object[] args = new string[0];
						obj = ComFunction.InvokeWebService(webServiceIP5, assemblyFileName5, className5, args);
						Golobal.Log.Info((object)("GetSysDate:" + obj));
						DateTime dateTime = DateTime.Parse(obj.ToString());
						base.TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set FetchHuiYuanInfoDate='" + dateTime.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo) + "'");
					}
					catch (Exception ex)
					{
						Common.MsgBoxA.ShowError("获取服务器时间出错！");
						Golobal.Log.Error((object)("获取服务器时间出错!" + ex.ToString()));
						btnOk.Enabled = true;
						btnClose.Enabled = true;
						panUserList.Enabled = true;
						return;
					}
				}
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.LoadXml(text2.ToString());
				// The last argument of TBContext_DoProcess climbs 25, 30, 35 and so on up to 100
				// as the steps finish.
				base.TBContext_DoProcess("", 0, 100, 25);
				// The whole reply goes to BackUpHuiYuanInfo before any Qy table is changed.
				BackUpHuiYuanInfo(xmlDocument);
				// The first child of the A0 Main node supplies the unit guid and name, and only
				// the part of DanWeiGuid before the first '★' is kept. A reply without an A0 node
				// fails here with an exception that the outer catch reports.
				string nodeValue = GetNodeValue(xmlDocument.SelectSingleNode("/ZhengType/Main[@Type='A0']").ChildNodes[0], "DanWeiGuid").Split('★')[0];
				string nodeValue2 = GetNodeValue(xmlDocument.SelectSingleNode("/ZhengType/Main[@Type='A0']").ChildNodes[0], "DanWeiName");
				// An empty guid stops the run with progress set to 100 and nothing imported.
				if (string.IsNullOrEmpty(nodeValue))
				{
					MsgBox.ShowWarning("检测到您的CA锁未绑定信息，请联系此锁发锁单位进行绑定!");
					base.TBContext_DoProcess("", 0, 100, 100);
					return;
				}
				// Every import below keys its rows on this composite of guid, '★' and the stored
				// type: guid g1 with type 13 becomes "g1★13". The same unit imported under two
				// types therefore keeps two separate sets of rows. The Qy methods split on '★' to
				// also find selections saved under the bare guid.
				nodeValue = nodeValue + "★" + base.TBContext.ProjectFileInfo.CurrentProject.DanWeType;
				GC.Collect();
				QyXinYongInfo(xmlDocument, nodeValue, nodeValue2, projectDB);
				base.TBContext_DoProcess("", 0, 100, 30);
				// FenreVikJiDian projects other than templates JGXZJTGC2019JD and JGXZJTGC2020JD,
				// and projects with template JGXJTTGLJL2018, import the A1 list three times as
				// MyType 0, 1 and 2. Each call reads the same A1 node, so the copies differ only
				// in MyType and in their saved selections.
				if ((base.TBContext.ProjectFileInfo.CurrentProject.AreaName == "FenreVikJiDian" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JGXZJTGC2019JD" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JGXZJTGC2020JD") || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTGLJL2018")
				{
					QyPMListInfo(xmlDocument, nodeValue, nodeValue2, projectDB, "0");
					QyPMListInfo(xmlDocument, nodeValue, nodeValue2, projectDB, "1");
					QyPMListInfo(xmlDocument, nodeValue, nodeValue2, projectDB, "2");
				}
				else if (base.TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
				{
					QyPMListInfo(xmlDocument, nodeValue, nodeValue2, projectDB, "1");
					GC.Collect();
					QyPMListInfo(xmlDocument, nodeValue, nodeValue2, projectDB, "2");
					GC.Collect();
					QyPMListInfo(xmlDocument, nodeValue, nodeValue2, projectDB, "3");
					GC.Collect();
					QyPMListInfo(xmlDocument, nodeValue, nodeValue2, projectDB, "4");
					GC.Collect();
					QyPMListInfo(xmlDocument, nodeValue, nodeValue2, projectDB, "5");
					GC.Collect();
					QyPMListInfo(xmlDocument, nodeValue, nodeValue2, projectDB, "6");
					GC.Collect();
				}
				else
				{
					QyPMListInfo(xmlDocument, nodeValue, nodeValue2, projectDB);
				}
				base.TBContext_DoProcess("", 0, 100, 35);
				QyAQSCInfo(xmlDocument, nodeValue, nodeValue2, projectDB);
				GC.Collect();
				base.TBContext_DoProcess("", 0, 100, 40);
				// A3 is imported with an empty MyType, then A14 as MyType 2, both into
				// QyXMManageList.
				QyRyListInfo(xmlDocument, nodeValue, nodeValue2, projectDB);
				GC.Collect();
				QyRyListInfo(xmlDocument, nodeValue, nodeValue2, projectDB, "2");
				GC.Collect();
				base.TBContext_DoProcess("", 0, 100, 45);
				QyZCZJSInfo(xmlDocument, nodeValue, nodeValue2, projectDB);
				base.TBContext_DoProcess("", 0, 100, 50);
				// FenreVikZJT2 projects import the A5 performance list as MyType 0 to 13; the
				// others import it as 0, 1, 2, 4 and 8. Every call reads the same A5 node.
				if (base.TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
				{
					QyYeJiInfo(xmlDocument, nodeValue, nodeValue2, "0", projectDB);
					GC.Collect();
					QyYeJiInfo(xmlDocument, nodeValue, nodeValue2, "1", projectDB);
					GC.Collect();
					QyYeJiInfo(xmlDocument, nodeValue, nodeValue2, "2", projectDB);
					GC.Collect();
					QyYeJiInfo(xmlDocument, nodeValue, nodeValue2, "3", projectDB);
					GC.Collect();
					QyYeJiInfo(xmlDocument, nodeValue, nodeValue2, "4", projectDB);
					GC.Collect();
					QyYeJiInfo(xmlDocument, nodeValue, nodeValue2, "5", projectDB);
					GC.Collect();
					QyYeJiInfo(xmlDocument, nodeValue, nodeValue2, "6", projectDB);
					GC.Collect();
					QyYeJiInfo(xmlDocument, nodeValue, nodeValue2, "7", projectDB);
					GC.Collect();
					QyYeJiInfo(xmlDocument, nodeValue, nodeValue2, "8", projectDB);
					GC.Collect();
					QyYeJiInfo(xmlDocument, nodeValue, nodeValue2, "9", projectDB);
					GC.Collect();
					QyYeJiInfo(xmlDocument, nodeValue, nodeValue2, "10", projectDB);
					GC.Collect();
					QyYeJiInfo(xmlDocument, nodeValue, nodeValue2, "11", projectDB);
					GC.Collect();
					QyYeJiInfo(xmlDocument, nodeValue, nodeValue2, "12", projectDB);
					GC.Collect();
					QyYeJiInfo(xmlDocument, nodeValue, nodeValue2, "13", projectDB);
					GC.Collect();
				}
				else
				{
					QyYeJiInfo(xmlDocument, nodeValue, nodeValue2, "0", projectDB);
					QyYeJiInfo(xmlDocument, nodeValue, nodeValue2, "1", projectDB);
					QyYeJiInfo(xmlDocument, nodeValue, nodeValue2, "2", projectDB);
					QyYeJiInfo(xmlDocument, nodeValue, nodeValue2, "4", projectDB);
					QyYeJiInfo(xmlDocument, nodeValue, nodeValue2, "8", projectDB);
				}
				base.TBContext_DoProcess("", 0, 100, 55);
				QyCaiWuInfo(xmlDocument, nodeValue, nodeValue2, projectDB);
				base.TBContext_DoProcess("", 0, 100, 60);
				GC.Collect();
				// For A7, template GXZJTGC uses MyType 0 to 6. All other projects also get a copy
				// with MyType -1.
				if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGC")
				{
					QyXinYuInfo(xmlDocument, nodeValue, nodeValue2, "0", projectDB);
					QyXinYuInfo(xmlDocument, nodeValue, nodeValue2, "1", projectDB);
					QyXinYuInfo(xmlDocument, nodeValue, nodeValue2, "2", projectDB);
					QyXinYuInfo(xmlDocument, nodeValue, nodeValue2, "3", projectDB);
					QyXinYuInfo(xmlDocument, nodeValue, nodeValue2, "4", projectDB);
					QyXinYuInfo(xmlDocument, nodeValue, nodeValue2, "5", projectDB);
					QyXinYuInfo(xmlDocument, nodeValue, nodeValue2, "6", projectDB);
				}
				else
				{
					QyXinYuInfo(xmlDocument, nodeValue, nodeValue2, "-1", projectDB);
					GC.Collect();
					QyXinYuInfo(xmlDocument, nodeValue, nodeValue2, "0", projectDB);
					GC.Collect();
					QyXinYuInfo(xmlDocument, nodeValue, nodeValue2, "1", projectDB);
					GC.Collect();
					QyXinYuInfo(xmlDocument, nodeValue, nodeValue2, "2", projectDB);
					GC.Collect();
					QyXinYuInfo(xmlDocument, nodeValue, nodeValue2, "3", projectDB);
					GC.Collect();
					QyXinYuInfo(xmlDocument, nodeValue, nodeValue2, "4", projectDB);
					GC.Collect();
					QyXinYuInfo(xmlDocument, nodeValue, nodeValue2, "5", projectDB);
					GC.Collect();
					QyXinYuInfo(xmlDocument, nodeValue, nodeValue2, "6", projectDB);
					GC.Collect();
				}
				base.TBContext_DoProcess("", 0, 100, 65);
				QySuSongInfo(xmlDocument, nodeValue, nodeValue2, projectDB);
				base.TBContext_DoProcess("", 0, 100, 70);
				QyZaiJianXMInfo(xmlDocument, nodeValue, nodeValue2, projectDB);
				base.TBContext_DoProcess("", 0, 100, 75);
				QyQiTaInfo(xmlDocument, nodeValue, nodeValue2, projectDB);
				base.TBContext_DoProcess("", 0, 100, 80);
				GC.Collect();
				// A11 is imported three times, as MyType 0, 1 and 2.
				QyZJLZGInfo(xmlDocument, nodeValue, nodeValue2, "0", projectDB);
				GC.Collect();
				QyZJLZGInfo(xmlDocument, nodeValue, nodeValue2, "1", projectDB);
				GC.Collect();
				QyZJLZGInfo(xmlDocument, nodeValue, nodeValue2, "2", projectDB);
				base.TBContext_DoProcess("", 0, 100, 85);
				GC.Collect();
				QyQiTaZhengMingInfo(xmlDocument, nodeValue, nodeValue2, projectDB);
				GC.Collect();
				base.TBContext_DoProcess("", 0, 100, 90);
				QyOtherInfo(xmlDocument, nodeValue, nodeValue2, projectDB);
				base.TBContext_DoProcess("", 0, 100, 95);
				// GetExtProjectInfor runs only when the upload address contains ".asmx" in any
				// letter case.
				if (base.TBContext.BasicDB.TBFileUploadIP.ToLower().Contains(".asmx"))
				{
					GetExtProjectInfor(volidata);
				}
				// Generated PDFs are deleted for forms with DisplayType 5, 6, 7, 14 or 23. The
				// flag reset after the progress update covers the catalogs of DisplayType 5, 6, 7
				// and 23 only.
				DataView dataView = base.TBContext.ProjectFileInfo.ExecuteDataView("select FileName,FileCatalog from TBFileForm where DisplayType in (5,6,7,14,23)");
				foreach (DataRowView item in dataView)
				{
					base.TBContext.ProjectFileInfo.DeletePDF(item["FileName"].ToString(), item["FileCatalog"].ToString());
				}
				xmlDocument = null;
				base.TBContext_DoProcess("", 0, 100, 100);
				base.TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set IsQianZhang=0,IsPdfMarked=0 where FileCatalog in (select FileCatalog from TBFileForm  where DisplayType =23 or DisplayType=5 or DisplayType=6 or DisplayType=7)");
				// For these four templates, the certificate serial and the unit name read from A0
				// are saved through SaveProjectExInfor.
				if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZSGFB-2017" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZFJSZJL-2017" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZJCFB-2019" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LZYLFB2019")
				{
					base.TBContext.ProjectFileInfo.SaveProjectExInfor(CertSN, nodeValue2);
				}
				MsgBox.ShowInformation("获取成功!");
				if (base.TBContext.CurrentBaseForm != null)
				{
					base.TBContext.CurrentBaseForm.RefreshPage();
				}
			}
			catch (Exception ex2)
			{
				Golobal.Log.Error("获取失败!出错信息", ex2);
				MsgBox.ShowError("获取失败!出错信息:" + ex2.Message);
				base.TBContext_DoProcess("", 0, 100, 100);
			}
			finally
			{
				// The database from GetProjectDB is closed on every exit once the try has begun,
				// including the early returns.
				projectDB.CloseConn();
			}
		}

		/// <summary>
		/// Replaces the unit's basic-information rows in QyXinYongList from the A0 node, and leaves
		/// the table unchanged if A0 is missing. Old rows are removed under both the composite key
		/// and the bare guid, but new rows are written under the composite key only.
		/// </summary>
		protected override void QyXinYongInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db)
		{
			XmlNode xmlNode = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A0']");
			if (xmlNode == null)
			{
				return;
			}
			// Keys of previously chosen rows are gathered before the delete, from the DWName and
			// MC columns. The Contains tests below join the same two values of each new row with a
			// comma.
			ArrayList isChooseGuidlst = GetIsChooseGuidlst("QyXinYongList", "DWName,MC", "guid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0", db);
			// The chosen IsNode 0 rows are read before the delete so they can still be passed to
			// GetDBValue afterwards.
			DataView dataView = db.ExecuteDataView("select * from QyXinYongList where (guid = '" + SqlText(strCurrDWGuid) + "' or guid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and IsChoose=true and IsNode=0");
			db.ExecuteNonQuery("delete from QyXinYongList where guid = '" + SqlText(strCurrDWGuid) + "' or guid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
			// The WHERE 1<>1 query returns no rows. It only supplies an empty DataTable with the
			// table's columns for the new rows.
			DataTable dataTable = db.ExecuteDataView("select * from QyXinYongList where 1<>1 ").Table;
			foreach (XmlNode childNode in xmlNode.ChildNodes)
			{
				DataRow dataRow = dataTable.NewRow();
				// Record rows take mc and Type from the A0 Main node itself; each child of A0 is
				// one unit record.
				dataRow["mc"] = xmlNode.Attributes["mc"].Value;
				dataRow["Type"] = xmlNode.Attributes["Type"].Value;
				dataRow["Guid"] = strCurrDWGuid;
				dataRow["DWName"] = GetNodeValue(childNode, "DanWeiName");
				dataRow["ZhuCeAddress"] = GetNodeValue(childNode, "AreaName");
				dataRow["LianXiRen"] = GetNodeValue(childNode, "LocalLianXiRen");
				dataRow["TelPhone"] = GetNodeValue(childNode, "LocalTel");
				dataRow["ChuanZhen"] = GetNodeValue(childNode, "LocalFax");
				dataRow["NetAddress"] = GetNodeValue(childNode, "WebAddress");
				dataRow["FaDingDBR"] = GetNodeValue(childNode, "FaRen");
				dataRow["FaDingDBRZhiChen"] = GetNodeValue(childNode, "FaRenZhiCheng");
				dataRow["JiShuFuZeRen"] = GetNodeValue(childNode, "JiShuFuZheRenName");
				dataRow["JiShuFuZeRenZhiCheng"] = GetNodeValue(childNode, "JiShuFuZheRenZhiCheng");
				dataRow["ChengLiDate"] = GetNodeValue(childNode, "ChenLiTime");
				dataRow["ZiZhilevel"] = GetNodeValue(childNode, "MainZiZhiDengJi");
				dataRow["YingYeZhiZhaoHao"] = GetNodeValue(childNode, "LiCenCeNum");
				dataRow["ShenChanHao"] = GetNodeValue(childNode, "AnQuanXuKeZhenNum");
				dataRow["KaiHuBank"] = GetNodeValue(childNode, "BaoZhengJinBank");
				dataRow["ZhangHao"] = GetNodeValue(childNode, "BaoZhengJinAccount");
				dataRow["ZhuCeZiBen"] = GetNodeValue(childNode, "ZhuCeZiBen");
				dataRow["JinYingFanWei"] = GetNodeValue(childNode, "JinYingFanWei");
				dataRow["QYZiZhi"] = GetNodeValue(childNode, "QYZiZhi");
				dataRow["ZuZhiJiGou"] = GetNodeValue(childNode, "UnitOrgNum");
				// DanWeiType comes from CurrentProject.DanWeType, which Do sets before this call.
				dataRow["DanWeiType"] = base.TBContext.ProjectFileInfo.CurrentProject.DanWeType;
				dataRow["shdate"] = GetNodeValue(childNode, "shdate");
				// FenreVikZJT2 fills extra columns. ZhuCeZiBen and JinYingFanWei are written again
				// from the same elements, so their values do not change.
				if (base.TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
				{
					dataRow["areacode"] = GetNodeValue(childNode, "areacode");
					dataRow["farenidcard"] = GetNodeValue(childNode, "farenidcard");
					dataRow["GJYDANWEITYPE"] = GetNodeValue(childNode, "GJYDANWEITYPE");
					dataRow["zhucetype"] = GetNodeValue(childNode, "zhucetype");
					dataRow["yingyeqixianto"] = GetNodeValue(childNode, "yingyeqixianto");
					dataRow["dengjijiguan"] = GetNodeValue(childNode, "dengjijiguan");
					dataRow["address"] = GetNodeValue(childNode, "address");
					dataRow["zipcode"] = GetNodeValue(childNode, "zipcode");
					dataRow["zhengshutype"] = GetNodeValue(childNode, "zhengshutype");
					dataRow["aqzhengshutype"] = GetNodeValue(childNode, "aqzhengshutype");
					dataRow["aqkechengdanyewu"] = GetNodeValue(childNode, "aqkechengdanyewu");
					dataRow["aqdeadlinedate"] = GetNodeValue(childNode, "aqdeadlinedate");
					dataRow["aqfazhengjiguan"] = GetNodeValue(childNode, "aqfazhengjiguan");
					dataRow["ZhuCeZiBen"] = GetNodeValue(childNode, "ZhuCeZiBen");
					dataRow["JinYingFanWei"] = GetNodeValue(childNode, "JinYingFanWei");
					dataRow["FUZEREN"] = GetNodeValue(childNode, "FUZEREN");
					dataRow["localmobile"] = GetNodeValue(childNode, "localmobile");
					dataRow["ADVANCEDCALLNUMBER"] = GetNodeValue(childNode, "ADVANCEDCALLNUMBER");
					dataRow["INTERMEDIATECALLNUMBER"] = GetNodeValue(childNode, "INTERMEDIATECALLNUMBER");
					dataRow["SUNDRYCALLNUMBER"] = GetNodeValue(childNode, "SUNDRYCALLNUMBER");
				}
				dataRow["IsNode"] = 0;
				// A record is chosen only if its DWName,MC key was chosen before, so a record new
				// to the table starts unchosen.
				dataRow["IsChoose"] = isChooseGuidlst.Contains(dataRow["DWName"]?.ToString() + "," + dataRow["MC"]?.ToString());
				if (isChooseGuidlst.Contains(dataRow["DWName"]?.ToString() + "," + dataRow["MC"]?.ToString()))
				{
					GetDBValue(dataView, "Guid", dataRow);
				}
				dataTable.Rows.Add(dataRow);
				// Only DetailZheng children become IsNode 1 group rows, each marked chosen. Each
				// of their children becomes an IsNode 2 file row and must have FileID and FileGuid
				// attributes, or reading Value throws.
				foreach (XmlNode childNode2 in childNode.ChildNodes)
				{
					if (!(childNode2.Name != "DetailZheng"))
					{
						DataRow dataRow2 = dataTable.NewRow();
						dataRow2["DWName"] = GetNodeValue(childNode, "DanWeiName");
						dataRow2["Guid"] = strCurrDWGuid;
						dataRow2["mc"] = childNode2.Attributes["mc"].Value;
						dataRow2["Type"] = childNode2.Attributes["Type"].Value;
						dataRow2["IsNode"] = 1;
						dataRow2["IsChoose"] = true;
						dataTable.Rows.Add(dataRow2);
						foreach (XmlNode childNode3 in childNode2.ChildNodes)
						{
							DataRow dataRow3 = dataTable.NewRow();
							dataRow3["DWName"] = GetNodeValue(childNode, "DanWeiName");
							dataRow3["Guid"] = strCurrDWGuid;
							dataRow3["Type"] = childNode2.Attributes["Type"].Value;
							dataRow3["mc"] = childNode2.Attributes["mc"].Value;
							dataRow3["FileId"] = childNode3.Attributes["FileID"].Value;
							dataRow3["FileGuid"] = childNode3.Attributes["FileGuid"].Value;
							dataRow3["IsNode"] = 2;
							dataRow3["IsChoose"] = true;
							dataTable.Rows.Add(dataRow3);
						}
					}
				}
			}
			db.InsertBatch("QyXinYongList", dataTable);
			// If the project now holds exactly one unit record, all QyXinYongList rows are marked
			// chosen, so a single unit is selected without user action. The count and the update
			// go through ProjectFileInfo rather than db and cover every unit guid.
			if (base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList where IsNode=0") == 1)
			{
				base.TBContext.ProjectFileInfo.ExecuteNonQuery("update QyXinYongList set IsChoose=true ");
			}
		}

		/// <summary>
		/// Imports the A1 project-manager list into QyPMList. With an empty myType the rows get no
		/// MyType, and the delete clears every row of this unit whatever its MyType. With a value,
		/// only rows of that MyType are replaced. The delete matches the composite key only, while
		/// the read of chosen rows also matches the bare guid.
		/// </summary>
		public override void QyPMListInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db, string myType = "")
		{
			XmlNode xmlNode = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A1']");
			if (xmlNode == null)
			{
				return;
			}
			// Chosen keys here are Guid,MC with Guid taken from PMGuid. A manager's choice is kept
			// on re-import as long as the service returns the same PMGuid.
			ArrayList isChooseGuidlst = GetIsChooseGuidlst("QyPMList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "'", db);
			DataView dataView = null;
			// myType is inserted into the SQL unquoted, so it must be a number string such as "1".
			dataView = ((!string.IsNullOrEmpty(myType)) ? db.ExecuteDataView("select * from QyPMList where (danweiguid = '" + SqlText(strCurrDWGuid) + "' or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and IsChoose=true and IsNode=0 and MyType =" + myType) : db.ExecuteDataView("select * from QyPMList where (danweiguid = '" + SqlText(strCurrDWGuid) + "' or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and IsChoose=true and IsNode=0 "));
			if (string.IsNullOrEmpty(myType))
			{
				db.ExecuteNonQuery("delete from QyPMList where danweiguid = '" + SqlText(strCurrDWGuid) + "'");
			}
			else
			{
				db.ExecuteNonQuery("delete from QyPMList where danweiguid = '" + SqlText(strCurrDWGuid) + "' and MyType=" + myType);
			}
			DataTable dataTable = db.ExecuteDataView("select * from QyPMList where 1<>1 ").Table;
			foreach (XmlNode childNode in xmlNode.ChildNodes)
			{
				DataRow dataRow = dataTable.NewRow();
				dataRow["danweiguid"] = strCurrDWGuid;
				dataRow["danweiname"] = strCurrDWName;
				dataRow["mc"] = xmlNode.Attributes["mc"].Value;
				dataRow["Type"] = xmlNode.Attributes["Type"].Value;
				dataRow["Guid"] = GetNodeValue(childNode, "PMGuid");
				dataRow["Pmname"] = GetNodeValue(childNode, "PMName");
				dataRow["PmAge"] = GetNodeValue(childNode, "PMAge");
				dataRow["PmSFZH"] = GetNodeValue(childNode, "PMIDCardNo");
				dataRow["PmZhiChen"] = GetNodeValue(childNode, "ZhiCheng");
				dataRow["PmZhiWu"] = GetNodeValue(childNode, "ZhiWu");
				dataRow["PMSex"] = GetNodeValue(childNode, "PMSex");
				dataRow["PMZJNo"] = GetNodeValue(childNode, "ICCardNum");
				dataRow["huojiangqingkuang"] = GetNodeValue(childNode, "ZhuCeNo");
				dataRow["PmJZSlevel"] = GetNodeValue(childNode, "PMZheng");
				dataRow["PmXueLi"] = GetNodeValue(childNode, "XueLi");
				dataRow["PmZhuanYe"] = GetNodeValue(childNode, "StudyZy");
				dataRow["shdate"] = GetNodeValue(childNode, "shdate");
				if (base.TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
				{
					dataRow["pmmobile"] = GetNodeValue(childNode, "pmmobile");
					dataRow["Birthday"] = GetNodeValue(childNode, "Birthday");
					dataRow["PMZhengNo"] = GetNodeValue(childNode, "PMZhengNo");
					dataRow["workstartdate"] = GetNodeValue(childNode, "workstartdate");
					dataRow["FASAFEZHENGDATE"] = GetNodeValue(childNode, "FASAFEZHENGDATE");
					dataRow["graduatedate"] = GetNodeValue(childNode, "graduatedate");
					dataRow["zigexulie"] = GetNodeValue(childNode, "zigexulie");
					dataRow["zhucezy"] = GetNodeValue(childNode, "zhucezy");
					dataRow["zhucedanweiname"] = GetNodeValue(childNode, "zhucedanweiname");
					dataRow["zhucedate"] = GetNodeValue(childNode, "zhucedate");
					dataRow["registno"] = GetNodeValue(childNode, "registno");
					dataRow["zsgraduatedate"] = GetNodeValue(childNode, "zsgraduatedate");
					dataRow["GRADUATESCHOOL"] = GetNodeValue(childNode, "GRADUATESCHOOL");
				}
				dataRow["IsNode"] = 0;
				if (!string.IsNullOrEmpty(myType))
				{
					dataRow["myType"] = myType;
				}
				dataRow["IsChoose"] = isChooseGuidlst.Contains(dataRow["Guid"]?.ToString() + "," + dataRow["MC"]?.ToString());
				if (isChooseGuidlst.Contains(dataRow["Guid"]?.ToString() + "," + dataRow["MC"]?.ToString()))
				{
					GetDBValue(dataView, "Guid", dataRow);
				}
				dataTable.Rows.Add(dataRow);
				foreach (XmlNode childNode2 in childNode.ChildNodes)
				{
					if (!(childNode2.Name != "DetailZheng"))
					{
						DataRow dataRow2 = dataTable.NewRow();
						dataRow2["danweiguid"] = strCurrDWGuid;
						dataRow2["danweiname"] = strCurrDWName;
						// Group and file rows carry the manager's PMGuid as their Guid, which ties
						// them to the record row.
						dataRow2["Guid"] = GetNodeValue(childNode, "PMGuid");
						dataRow2["mc"] = childNode2.Attributes["mc"].Value;
						dataRow2["Type"] = childNode2.Attributes["Type"].Value;
						dataRow2["IsNode"] = 1;
						dataRow2["IsChoose"] = true;
						if (!string.IsNullOrEmpty(myType))
						{
							dataRow2["myType"] = myType;
						}
						dataTable.Rows.Add(dataRow2);
						foreach (XmlNode childNode3 in childNode2.ChildNodes)
						{
							DataRow dataRow3 = dataTable.NewRow();
							dataRow3["danweiguid"] = strCurrDWGuid;
							dataRow3["danweiname"] = strCurrDWName;
							dataRow3["Guid"] = GetNodeValue(childNode, "PMGuid");
							dataRow3["Type"] = childNode2.Attributes["Type"].Value;
							dataRow3["mc"] = childNode2.Attributes["mc"].Value;
							dataRow3["FileId"] = childNode3.Attributes["FileID"].Value;
							dataRow3["FileGuid"] = childNode3.Attributes["FileGuid"].Value;
							dataRow3["IsNode"] = 2;
							dataRow3["IsChoose"] = true;
							if (!string.IsNullOrEmpty(myType))
							{
								dataRow3["myType"] = myType;
							}
							dataTable.Rows.Add(dataRow3);
						}
					}
				}
			}
			db.InsertBatch("QyPMList", dataTable);
		}

		/// <summary>
		/// Imports key staff into QyXMManageList. A myType of "2" reads the A14 node; any other
		/// value reads A3. Do calls it with "" and "2", giving rows with a null MyType and rows
		/// with MyType 2 in the same table.
		/// </summary>
		protected override void QyRyListInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db, string myType = "")
		{
			XmlNode xmlNode;
			if (myType == "2")
			{
				xmlNode = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A14']");
			}
			else
			{
				xmlNode = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A3']");
			}
			if (xmlNode == null)
			{
				return;
			}
			ArrayList isChooseGuidlst = GetIsChooseGuidlst("QyXMManageList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "'", db);
			DataTable dataTable = db.ExecuteDataView("select * from QyXMManageList where 1<>1 ").Table;
			DataView dataView = null;
			bool flag = base.TBContext.ProjectFileInfo.ProjectFile.ToLower().EndsWith(".db3");
			// With a non-empty myType the view selects MyType = 2 rows; with an empty one it
			// selects rows whose MyType is null. Unlike QyPMListInfo, the delete here removes rows
			// under both the composite key and the bare guid.
			dataView = ((!string.IsNullOrEmpty(myType)) ? db.ExecuteDataView("select * from QyXMManageList where (danweiguid = '" + SqlText(strCurrDWGuid) + "' or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and IsChoose=true and IsNode=0 and MyType = 2") : db.ExecuteDataView("select * from QyXMManageList where (danweiguid = '" + SqlText(strCurrDWGuid) + "' or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and IsChoose=true and IsNode=0 and MyType is null"));
			if (string.IsNullOrEmpty(myType))
			{
				db.ExecuteNonQuery("delete from QyXMManageList where (danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and MyType is  null ");
			}
			else
			{
				db.ExecuteNonQuery("delete from QyXMManageList where (danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and MyType=" + myType);
			}
			foreach (XmlNode childNode in xmlNode.ChildNodes)
			{
				DataRow dataRow = dataTable.NewRow();
				dataRow["danweiguid"] = strCurrDWGuid;
				dataRow["danweiname"] = strCurrDWName;
				dataRow["mc"] = xmlNode.Attributes["mc"].Value;
				dataRow["Type"] = xmlNode.Attributes["Type"].Value;
				dataRow["Guid"] = GetNodeValue(childNode, "XMGLPMGuid");
				dataRow["Name"] = GetNodeValue(childNode, "XMGLPMName");
				dataRow["ZhiChen"] = GetNodeValue(childNode, "ZhiCheng");
				dataRow["ZhiWu"] = GetNodeValue(childNode, "ZhiWu");
				dataRow["shdate"] = GetNodeValue(childNode, "shdate");
				// ZhengHao is filled for two templates and SFZH for JGXSLSG2019. SFZH is written
				// again from IDCardNo when myType is "2" and from IDCARDNO for FenreVikZJT2; the
				// last write wins.
				if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2020LB")
				{
					dataRow["ZhengHao"] = GetNodeValue(childNode, "ZhengHao");
				}
				if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLSG2019")
				{
					dataRow["SFZH"] = GetNodeValue(childNode, "PMIDCardNo");
				}
				if (myType == "2")
				{
					dataRow["Age"] = GetNodeValue(childNode, "Age");
					dataRow["SFZH"] = GetNodeValue(childNode, "IDCardNo");
					dataRow["XueLi"] = GetNodeValue(childNode, "XueLi");
					dataRow["Sex"] = GetNodeValue(childNode, "Sex");
					dataRow["BXMDRGZ"] = GetNodeValue(childNode, "Birthday");
				}
				if (base.TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
				{
					dataRow["newpmtypename"] = GetNodeValue(childNode, "newpmtypename");
					dataRow["registno"] = GetNodeValue(childNode, "registno");
					dataRow["zhucezy"] = GetNodeValue(childNode, "zhucezy");
					dataRow["zsgraduatedate"] = GetNodeValue(childNode, "zsgraduatedate");
					dataRow["zhucedate"] = GetNodeValue(childNode, "zhucedate");
					dataRow["zigexulie"] = GetNodeValue(childNode, "zigexulie");
					dataRow["zhucedanweiname"] = GetNodeValue(childNode, "zhucedanweiname");
					dataRow["zigexuliecodename"] = GetNodeValue(childNode, "zigexuliecodename");
					dataRow["zgregistno"] = GetNodeValue(childNode, "zgregistno");
					dataRow["zgzigezhengnum"] = GetNodeValue(childNode, "zgzigezhengnum");
					dataRow["zggraduatedate"] = GetNodeValue(childNode, "zggraduatedate");
					dataRow["zgzhucedate"] = GetNodeValue(childNode, "zgzhucedate");
					dataRow["SFZH"] = GetNodeValue(childNode, "IDCARDNO");
				}
				dataRow["IsNode"] = 0;
				dataRow["IsChoose"] = isChooseGuidlst.Contains(dataRow["Guid"]?.ToString() + "," + dataRow["MC"]?.ToString());
				if (!string.IsNullOrEmpty(myType))
				{
					dataRow["myType"] = myType;
				}
				if (isChooseGuidlst.Contains(dataRow["Guid"]?.ToString() + "," + dataRow["MC"]?.ToString()))
				{
					GetDBValue(dataView, "Guid", dataRow);
				}
				dataTable.Rows.Add(dataRow);
				foreach (XmlNode childNode2 in childNode.ChildNodes)
				{
					if (!(childNode2.Name != "DetailZheng"))
					{
						DataRow dataRow2 = dataTable.NewRow();
						dataRow2["danweiguid"] = strCurrDWGuid;
						dataRow2["danweiname"] = strCurrDWName;
						dataRow2["Guid"] = GetNodeValue(childNode, "XMGLPMGuid");
						dataRow2["mc"] = childNode2.Attributes["mc"].Value;
						dataRow2["Type"] = childNode2.Attributes["Type"].Value;
						dataRow2["IsNode"] = 1;
						dataRow2["IsChoose"] = true;
						if (!string.IsNullOrEmpty(myType))
						{
							dataRow2["myType"] = myType;
						}
						dataTable.Rows.Add(dataRow2);
						foreach (XmlNode childNode3 in childNode2.ChildNodes)
						{
							DataRow dataRow3 = dataTable.NewRow();
							dataRow3["danweiguid"] = strCurrDWGuid;
							dataRow3["danweiname"] = strCurrDWName;
							dataRow3["Guid"] = GetNodeValue(childNode, "XMGLPMGuid");
							dataRow3["Type"] = childNode2.Attributes["Type"].Value;
							dataRow3["mc"] = childNode2.Attributes["mc"].Value;
							dataRow3["FileId"] = childNode3.Attributes["FileID"].Value;
							dataRow3["FileGuid"] = childNode3.Attributes["FileGuid"].Value;
							dataRow3["IsNode"] = 2;
							dataRow3["IsChoose"] = true;
							if (!string.IsNullOrEmpty(myType))
							{
								dataRow3["myType"] = myType;
							}
							dataTable.Rows.Add(dataRow3);
						}
					}
				}
			}
			db.InsertBatch("QyXMManageList", dataTable);
		}

		/// <summary>
		/// Imports the A5 performance list into QyYeJiList under one MyType. Old rows for this
		/// composite key and MyType are deleted through ProjectFileInfo rather than db. The
		/// chosen-key list covers only this MyType, while the view of chosen rows covers every
		/// MyType of the unit, under the composite key or the bare guid.
		/// </summary>
		protected override void QyYeJiInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, string MyType, Alvorio.Data.DB db, bool IsBlockChain = false)
		{
			XmlNode xmlNode = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A5']");
			if (xmlNode != null)
			{
				DataTable dataTable = db.ExecuteDataView("select * from QyYeJiList where 1<>1 ").Table;
				ArrayList isChooseGuidlst = GetIsChooseGuidlst("QyYeJiList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0 and myType=" + MyType, db);
				DataView dataView = db.ExecuteDataView("select * from QyYeJiList where (danweiguid = '" + SqlText(strCurrDWGuid) + "' or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and IsChoose=true and IsNode=0");
				base.TBContext.ProjectFileInfo.ExecuteNonQuery("delete from QyYeJiList where danweiguid = '" + SqlText(strCurrDWGuid) + "' and MyType=" + MyType);
				foreach (XmlNode childNode in xmlNode.ChildNodes)
				{
					// A record that names several people in PMGuid, separated by ';', becomes one
					// row per person, paired by position with PMName. PMGuid "g1;g2;" with PMName
					// "a;b;" gives rows (g1,a) and (g2,b), and the empty last piece is skipped.
					// PMName must split into at least as many pieces as PMGuid.
					if (GetNodeValue(childNode, "PMGuid").Contains(";"))
					{
						string[] array = GetNodeValue(childNode, "PMGuid").Split(';');
						string[] array2 = GetNodeValue(childNode, "PMName").Split(';');
						for (int i = 0; i < array.Length; i++)
						{
							if (array[i] != "")
							{
								QyYeJiList(strCurrDWGuid, strCurrDWName, xmlNode.Attributes["mc"].Value, xmlNode.Attributes["Type"].Value, dataTable, childNode, MyType, isChooseGuidlst, dataView, array[i], array2[i]);
							}
						}
					}
					else
					{
						QyYeJiList(strCurrDWGuid, strCurrDWName, xmlNode.Attributes["mc"].Value, xmlNode.Attributes["Type"].Value, dataTable, childNode, MyType, isChooseGuidlst, dataView, GetNodeValue(childNode, "PMGuid"), GetNodeValue(childNode, "PMName"));
					}
					// Group and file rows are added once per record and keyed by YJGuid, not once
					// per person.
					foreach (XmlNode childNode2 in childNode.ChildNodes)
					{
						if (!(childNode2.Name != "DetailZheng"))
						{
							DataRow dataRow = dataTable.NewRow();
							dataRow["danweiguid"] = strCurrDWGuid;
							dataRow["danweiname"] = strCurrDWName;
							dataRow["Guid"] = GetNodeValue(childNode, "YJGuid");
							dataRow["mc"] = childNode2.Attributes["mc"].Value;
							dataRow["Type"] = childNode2.Attributes["Type"].Value;
							dataRow["MyType"] = MyType;
							dataRow["IsNode"] = 1;
							dataRow["IsChoose"] = true;
							dataTable.Rows.Add(dataRow);
							foreach (XmlNode childNode3 in childNode2.ChildNodes)
							{
								DataRow dataRow2 = dataTable.NewRow();
								dataRow2["danweiguid"] = strCurrDWGuid;
								dataRow2["danweiname"] = strCurrDWName;
								dataRow2["Guid"] = GetNodeValue(childNode, "YJGuid");
								dataRow2["Type"] = childNode2.Attributes["Type"].Value;
								dataRow2["mc"] = childNode2.Attributes["mc"].Value;
								dataRow2["FileId"] = childNode3.Attributes["FileID"].Value;
								dataRow2["FileGuid"] = childNode3.Attributes["FileGuid"].Value;
								dataRow2["MyType"] = MyType;
								dataRow2["IsNode"] = 2;
								dataRow2["IsChoose"] = true;
								dataTable.Rows.Add(dataRow2);
							}
						}
					}
				}
				db.InsertBatch("QyYeJiList", dataTable);
			}
		}

		/// <summary>
		/// Builds one IsNode 0 performance row for one person of a record and adds it to dt. Guid
		/// is the record's YJGuid, so all persons of a record share Guid and MC and get the same
		/// chosen state from lst.
		/// </summary>
		public void QyYeJiList(string strCurrDWGuid, string strCurrDWName, string mc, string Type, DataTable dt, XmlNode node, string MyType, ArrayList lst, DataView dvAll, string PGuid, string PName)
		{
			DataRow dataRow = dt.NewRow();
			dataRow["danweiguid"] = strCurrDWGuid;
			dataRow["danweiname"] = strCurrDWName;
			dataRow["mc"] = mc;
			dataRow["Type"] = Type;
			dataRow["Guid"] = GetNodeValue(node, "YJGuid");
			dataRow["XMname"] = GetNodeValue(node, "YJName");
			dataRow["JianSheDW"] = GetNodeValue(node, "JianSheDanWei");
			dataRow["PGuid"] = PGuid;
			dataRow["PName"] = PName;
			dataRow["shdate"] = GetNodeValue(node, "shdate");
			// Bid price rules. If a unit is given, the unit text is appended to the number, for
			// example "120" plus "万元" gives "120万元". An empty price stays empty. Otherwise the
			// price is treated as 万 and converted: "1.5" becomes "15000". The parse uses the
			// current culture; a non-numeric price is kept as given.
			if (!string.IsNullOrEmpty(GetNodeValue(node, "ZhongBiaoPriceDW")))
			{
				dataRow["ZhongBiaoJia"] = GetNodeValue(node, "ZhongBiaoPrice") + GetNodeValue(node, "ZhongBiaoPriceDW");
			}
			else if (string.IsNullOrEmpty(GetNodeValue(node, "ZhongBiaoPrice")))
			{
				dataRow["ZhongBiaoJia"] = GetNodeValue(node, "ZhongBiaoPrice");
			}
			else
			{
				string price = GetNodeValue(node, "ZhongBiaoPrice");
				try
				{
					price = Convert.ToString(Convert.ToDouble(price) * 10000.0);
				}
				catch
				{
				}
				dataRow["ZhongBiaoJia"] = price;
			}
			// hetongjine is filled only for FenreVikShuiLi projects, and industry only for
			// template JGXSLSG2019.
			if (base.TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikShuiLi") == "1")
			{
				dataRow["hetongjine"] = GetNodeValue(node, "hetongjine");
			}
			if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLSG2019")
			{
				dataRow["industry"] = GetNodeValue(node, "industry");
			}
			dataRow["ZhongBiaoFL"] = GetNodeValue(node, "ZhongBiaoFeiLv");
			dataRow["ZhongBiaoDate"] = GetNodeValue(node, "ZhongBiaoDate");
			dataRow["kaigongdate"] = GetNodeValue(node, "KaiGongDate");
			dataRow["jungongdate"] = GetNodeValue(node, "JunGongDate");
			dataRow["BiaoDuanAddress"] = GetNodeValue(node, "BiaoDuanAddress");
			dataRow["XiangMuTouZi"] = GetNodeValue(node, "JieGouType");
			dataRow["KJGDate"] = GetNodeValue(node, "KaiJunGongDate");
			if (base.TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
			{
				dataRow["suozaixian"] = GetNodeValue(node, "suozaixian");
				dataRow["zhongbiaodanweiname"] = GetNodeValue(node, "zhongbiaodanweiname");
				dataRow["projectjiaoyitype"] = GetNodeValue(node, "projectjiaoyitype");
				dataRow["gongchegguimo"] = GetNodeValue(node, "gongchegguimo");
				dataRow["jiegoucontent"] = GetNodeValue(node, "jiegoucontent");
				dataRow["mianji"] = GetNodeValue(node, "mianji");
				dataRow["hetongtype"] = GetNodeValue(node, "hetongtype");
				dataRow["hetongdate"] = GetNodeValue(node, "hetongdate");
				dataRow["guojiaxukeno"] = GetNodeValue(node, "guojiaxukeno");
				dataRow["shengxukeno"] = GetNodeValue(node, "shengxukeno");
				dataRow["danweirole"] = GetNodeValue(node, "danweirole");
				dataRow["yjdanweiname"] = GetNodeValue(node, "danweiname");
				dataRow["renyuanrole"] = GetNodeValue(node, "renyuanrole");
				dataRow["renyuanname"] = GetNodeValue(node, "renyuanname");
				dataRow["zcbpmname"] = GetNodeValue(node, "zcbpmname");
				dataRow["yejitype"] = GetNodeValue(node, "yejitype");
				dataRow["BiaoDuanSize"] = GetNodeValue(node, "BiaoDuanSize");
				dataRow["idcardno"] = GetNodeValue(node, "idcardno");
				dataRow["contractSigningDate"] = GetNodeValue(node, "contractSigningDate");
				dataRow["projectfinishdate"] = GetNodeValue(node, "projectfinishdate");
				dataRow["proScale"] = GetNodeValue(node, "proScale");
				dataRow["PROLEADER"] = GetNodeValue(node, "PROLEADER");
				dataRow["SURVEYCONTENT"] = GetNodeValue(node, "SURVEYCONTENT");
				dataRow["designInfo"] = GetNodeValue(node, "designInfo");
			}
			dataRow["MyType"] = MyType;
			dataRow["IsNode"] = 0;
			dataRow["IsChoose"] = lst.Contains(dataRow["Guid"]?.ToString() + "," + dataRow["MC"]?.ToString());
			if (lst.Contains(dataRow["Guid"]?.ToString() + "," + dataRow["MC"]?.ToString()))
			{
				GetDBValue(dvAll, "Guid", dataRow);
			}
			dt.Rows.Add(dataRow);
		}

		/// <summary>
		/// Imports the A7 award and certificate list into QyXinYuList under one MyType. Both the
		/// chosen keys and the view are limited to that MyType, so each copy keeps its own
		/// selection. Record rows get Type "A7", and every row gets iszhengshu 0.
		/// </summary>
		private void QyXinYuInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, string MyType, Alvorio.Data.DB db)
		{
			XmlNode xmlNode = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A7']");
			if (xmlNode == null)
			{
				return;
			}
			ArrayList isChooseGuidlst = GetIsChooseGuidlst("QyXinYuList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0 and myType=" + MyType, db);
			DataView dataView = db.ExecuteDataView("select * from QyXinYuList where (danweiguid = '" + SqlText(strCurrDWGuid) + "' or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and IsChoose=true and IsNode=0 and MyType=" + MyType);
			db.ExecuteNonQuery("delete from QyXinYuList where danweiguid = '" + SqlText(strCurrDWGuid) + "' and MyType=" + MyType);
			DataTable dataTable = db.ExecuteDataView("select * from QyXinYuList where 1<>1 ").Table;
			foreach (XmlNode childNode in xmlNode.ChildNodes)
			{
				DataRow dataRow = dataTable.NewRow();
				dataRow["danweiguid"] = strCurrDWGuid;
				dataRow["danweiname"] = strCurrDWName;
				// HJItem children are awards and take guid and name from HJGuid and HJName. Any
				// other child is read as a certificate, from ZhengGuid and ZhengShuName.
				if (childNode.Name == "HJItem")
				{
					dataRow["Guid"] = GetNodeValue(childNode, "HJGuid");
					dataRow["MC"] = GetNodeValue(childNode, "HJName");
				}
				else
				{
					dataRow["Guid"] = GetNodeValue(childNode, "ZhengGuid");
					dataRow["MC"] = GetNodeValue(childNode, "ZhengShuName");
				}
				dataRow["AwardProject"] = GetNodeValue(childNode, "AwardProject");
				dataRow["BanJiangBuMen"] = GetNodeValue(childNode, "AwardDepartment");
				dataRow["HuoJiangDate"] = GetNodeValue(childNode, "AwardDate");
				dataRow["BanJiangBuMen"] = GetNodeValue(childNode, "AwardGrade");
				dataRow["shdate"] = GetNodeValue(childNode, "shdate");
				if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLSG2019")
				{
					dataRow["industry"] = GetNodeValue(childNode, "industry");
				}
				dataRow["Type"] = "A7";
				dataRow["MyType"] = MyType;
				dataRow["iszhengshu"] = 0;
				dataRow["IsNode"] = 0;
				dataRow["IsChoose"] = isChooseGuidlst.Contains(dataRow["Guid"]?.ToString() + "," + dataRow["MC"]?.ToString());
				if (isChooseGuidlst.Contains(dataRow["Guid"]?.ToString() + "," + dataRow["MC"]?.ToString()))
				{
					GetDBValue(dataView, "Guid", dataRow);
				}
				dataTable.Rows.Add(dataRow);
				foreach (XmlNode childNode2 in childNode.ChildNodes)
				{
					if (!(childNode2.Name != "DetailZheng"))
					{
						DataRow dataRow2 = dataTable.NewRow();
						dataRow2["danweiguid"] = strCurrDWGuid;
						dataRow2["danweiname"] = strCurrDWName;
						// Group and file rows copy Guid from their record row, so they follow
						// whichever guid element that record used.
						dataRow2["Guid"] = dataRow["Guid"];
						dataRow2["mc"] = childNode2.Attributes["mc"].Value;
						dataRow2["Type"] = childNode2.Attributes["Type"].Value;
						dataRow2["MyType"] = MyType;
						dataRow2["iszhengshu"] = 0;
						dataRow2["IsNode"] = 1;
						dataRow2["IsChoose"] = true;
						dataTable.Rows.Add(dataRow2);
						foreach (XmlNode childNode3 in childNode2.ChildNodes)
						{
							DataRow dataRow3 = dataTable.NewRow();
							dataRow3["danweiguid"] = strCurrDWGuid;
							dataRow3["danweiname"] = strCurrDWName;
							dataRow3["Guid"] = dataRow["Guid"];
							dataRow3["Type"] = childNode2.Attributes["Type"].Value;
							dataRow3["MyType"] = MyType;
							dataRow3["mc"] = childNode2.Attributes["mc"].Value;
							dataRow3["FileId"] = childNode3.Attributes["FileID"].Value;
							dataRow3["FileGuid"] = childNode3.Attributes["FileGuid"].Value;
							dataRow3["iszhengshu"] = 0;
							dataRow3["IsNode"] = 2;
							dataRow3["IsChoose"] = true;
							dataTable.Rows.Add(dataRow3);
						}
					}
				}
			}
			db.InsertBatch("QyXinYuList", dataTable);
		}

		/// <summary>
		/// Imports the A2 safety-certificate staff into QyAQSCList, replacing rows under both the
		/// composite key and the bare guid.
		/// </summary>
		protected override void QyAQSCInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db)
		{
			XmlNode xmlNode = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A2']");
			if (xmlNode == null)
			{
				return;
			}
			// The chosen key adds HeGeZhengType to Guid and MC, so a person holding two
			// certificate types keeps a separate choice for each. A saved key "g1,m,A" does not
			// match that person's record with type B.
			ArrayList isChooseGuidlst = GetIsChooseGuidlst("QyAQSCList", "Guid,MC,HeGeZhengType", "danweiguid = '" + SqlText(strCurrDWGuid) + "'", db);
			DataView dataView = db.ExecuteDataView("select * from QyAQSCList where (danweiguid = '" + SqlText(strCurrDWGuid) + "' or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and IsChoose=true and IsNode=0");
			DataTable dataTable = db.ExecuteDataView("select * from QyAQSCList where 1<>1 ").Table;
			// The chosen keys and the view are read first; only they depend on running before the
			// delete.
			db.ExecuteNonQuery("delete from QyAQSCList where danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
			foreach (XmlNode childNode in xmlNode.ChildNodes)
			{
				DataRow dataRow = dataTable.NewRow();
				dataRow["danweiguid"] = strCurrDWGuid;
				dataRow["danweiname"] = strCurrDWName;
				dataRow["mc"] = xmlNode.Attributes["mc"].Value;
				dataRow["Type"] = xmlNode.Attributes["Type"].Value;
				dataRow["Guid"] = GetNodeValue(childNode, "RYGuid");
				dataRow["RYName"] = GetNodeValue(childNode, "RYName");
				dataRow["RYAge"] = GetNodeValue(childNode, "RYAge");
				dataRow["RYSFZH"] = GetNodeValue(childNode, "RYIDCardNo");
				dataRow["RYZhiChen"] = GetNodeValue(childNode, "ZhiCheng");
				dataRow["RYZhiWu"] = GetNodeValue(childNode, "ZhiWu");
				dataRow["HeGeZhengType"] = GetNodeValue(childNode, "SafeType");
				// For the listed templates, the certificate type is also copied into
				// HeGeZhengType2.
				if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019GG" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGC2019QZ" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NNZJTGC2019" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGC2019BH" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGC2019BH-1" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGC2019" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXHZGC2019" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXHZGC2019" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2017GG" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NNZJTGC2019NEW")
				{
					dataRow["HeGeZhengType2"] = GetNodeValue(childNode, "SafeType");
				}
				dataRow["ZhengShuBM"] = GetNodeValue(childNode, "ZhengShuBianHao");
				dataRow["FaZhengJiGuan"] = GetNodeValue(childNode, "FaZhengJiGuan");
				dataRow["FaZhengDate"] = GetNodeValue(childNode, "FaZhengDate");
				dataRow["YouXiaoDate"] = GetNodeValue(childNode, "YouXiaoQi");
				if (base.TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
				{
					dataRow["workstartdate"] = GetNodeValue(childNode, "workstartdate");
					dataRow["FASAFEZHENGDATE"] = GetNodeValue(childNode, "FASAFEZHENGDATE");
					dataRow["graduatedate"] = GetNodeValue(childNode, "graduatedate");
					dataRow["xueli"] = GetNodeValue(childNode, "xueli");
					dataRow["zigexulie"] = GetNodeValue(childNode, "zigexulie");
					dataRow["zhucezy"] = GetNodeValue(childNode, "zhucezy");
					dataRow["zhucedanweiname"] = GetNodeValue(childNode, "zhucedanweiname");
					dataRow["zhucedate"] = GetNodeValue(childNode, "zhucedate");
				}
				dataRow["shdate"] = GetNodeValue(childNode, "shdate");
				dataRow["IsNode"] = 0;
				dataRow["IsChoose"] = isChooseGuidlst.Contains(dataRow["Guid"]?.ToString() + "," + dataRow["MC"]?.ToString() + "," + dataRow["HeGeZhengType"]?.ToString());
				if (isChooseGuidlst.Contains(dataRow["Guid"]?.ToString() + "," + dataRow["MC"]?.ToString() + "," + dataRow["HeGeZhengType"]?.ToString()))
				{
					GetDBValue(dataView, "Guid", dataRow);
				}
				dataTable.Rows.Add(dataRow);
				foreach (XmlNode childNode2 in childNode.ChildNodes)
				{
					if (!(childNode2.Name != "DetailZheng"))
					{
						DataRow dataRow2 = dataTable.NewRow();
						dataRow2["danweiguid"] = strCurrDWGuid;
						dataRow2["danweiname"] = strCurrDWName;
						dataRow2["Guid"] = GetNodeValue(childNode, "RYGuid");
						dataRow2["mc"] = childNode2.Attributes["mc"].Value;
						dataRow2["Type"] = childNode2.Attributes["Type"].Value;
						dataRow2["IsNode"] = 1;
						dataRow2["IsChoose"] = true;
						dataTable.Rows.Add(dataRow2);
						foreach (XmlNode childNode3 in childNode2.ChildNodes)
						{
							DataRow dataRow3 = dataTable.NewRow();
							dataRow3["danweiguid"] = strCurrDWGuid;
							dataRow3["danweiname"] = strCurrDWName;
							dataRow3["Guid"] = GetNodeValue(childNode, "RYGuid");
							dataRow3["Type"] = childNode2.Attributes["Type"].Value;
							dataRow3["mc"] = childNode2.Attributes["mc"].Value;
							dataRow3["FileId"] = childNode3.Attributes["FileID"].Value;
							dataRow3["FileGuid"] = childNode3.Attributes["FileGuid"].Value;
							dataRow3["IsNode"] = 2;
							dataRow3["IsChoose"] = true;
							dataTable.Rows.Add(dataRow3);
						}
					}
				}
			}
			db.InsertBatch("QyAQSCList", dataTable);
		}

		/// <summary>
		/// Imports the A11 staff list into QyZJLGCSList under one MyType; Do calls it for 0, 1 and
		/// 2.
		/// </summary>
		protected void QyZJLZGInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, string MyType, Alvorio.Data.DB db)
		{
			XmlNode xmlNode = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A11']");
			if (xmlNode == null)
			{
				return;
			}
			DataTable dataTable = db.ExecuteDataView("select * from QyZJLGCSList where 1<>1 ").Table;
			ArrayList isChooseGuidlst = GetIsChooseGuidlst("QyZJLGCSList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0 and myType=" + MyType, db);
			DataView dataView = db.ExecuteDataView("select * from QyZJLGCSList where (danweiguid = '" + SqlText(strCurrDWGuid) + "' or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and IsChoose=true and IsNode=0");
			db.ExecuteNonQuery("delete from QyZJLGCSList where myType=" + MyType + " and danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
			foreach (XmlNode childNode in xmlNode.ChildNodes)
			{
				DataRow dataRow = dataTable.NewRow();
				dataRow["danweiguid"] = strCurrDWGuid;
				dataRow["danweiname"] = strCurrDWName;
				dataRow["mc"] = xmlNode.Attributes["mc"].Value;
				dataRow["Type"] = xmlNode.Attributes["Type"].Value;
				dataRow["Guid"] = GetNodeValue(childNode, "ZJGuid");
				dataRow["Name"] = GetNodeValue(childNode, "ZJName");
				dataRow["Age"] = GetNodeValue(childNode, "ZJAge");
				dataRow["SFZH"] = GetNodeValue(childNode, "ZJIDCardNo");
				dataRow["ZhiChen"] = GetNodeValue(childNode, "ZhiCheng");
				dataRow["ZhiWu"] = GetNodeValue(childNode, "ZhiWu");
				dataRow["ZhuanYe"] = GetNodeValue(childNode, "ZJZhuanYe");
				dataRow["XueLi"] = GetNodeValue(childNode, "XueLi");
				dataRow["shdate"] = GetNodeValue(childNode, "shdate");
				if (base.TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
				{
					dataRow["Birthday"] = GetNodeValue(childNode, "Birthday");
				}
				dataRow["MyType"] = MyType;
				dataRow["IsNode"] = 0;
				dataRow["IsChoose"] = isChooseGuidlst.Contains(dataRow["Guid"]?.ToString() + "," + dataRow["MC"]?.ToString());
				if (isChooseGuidlst.Contains(dataRow["Guid"]?.ToString() + "," + dataRow["MC"]?.ToString()))
				{
					GetDBValue(dataView, "Guid", dataRow);
				}
				dataTable.Rows.Add(dataRow);
				foreach (XmlNode childNode2 in childNode.ChildNodes)
				{
					// Unlike the other imports, a DetailZheng without an mc attribute is skipped
					// together with its files.
					if (childNode2.Name == "DetailZheng" && childNode2.Attributes["mc"] != null)
					{
						DataRow dataRow2 = dataTable.NewRow();
						dataRow2["danweiguid"] = strCurrDWGuid;
						dataRow2["danweiname"] = strCurrDWName;
						dataRow2["Guid"] = GetNodeValue(childNode, "ZJGuid");
						dataRow2["mc"] = childNode2.Attributes["mc"].Value;
						dataRow2["Type"] = childNode2.Attributes["Type"].Value;
						dataRow2["MyType"] = MyType;
						dataRow2["IsNode"] = 1;
						dataRow2["IsChoose"] = true;
						dataTable.Rows.Add(dataRow2);
						foreach (XmlNode childNode3 in childNode2.ChildNodes)
						{
							DataRow dataRow3 = dataTable.NewRow();
							dataRow3["danweiguid"] = strCurrDWGuid;
							dataRow3["danweiname"] = strCurrDWName;
							dataRow3["Guid"] = GetNodeValue(childNode, "ZJGuid");
							dataRow3["Type"] = childNode2.Attributes["Type"].Value;
							dataRow3["mc"] = childNode2.Attributes["mc"].Value;
							dataRow3["FileId"] = childNode3.Attributes["FileID"].Value;
							dataRow3["FileGuid"] = childNode3.Attributes["FileGuid"].Value;
							dataRow3["MyType"] = MyType;
							dataRow3["IsNode"] = 2;
							dataRow3["IsChoose"] = true;
							dataTable.Rows.Add(dataRow3);
						}
					}
				}
			}
			db.InsertBatch("QyZJLGCSList", dataTable);
		}

		/// <summary>
		/// Imports other supporting certificates from A12 into QyQtTBCLZMList. Each record's mc is
		/// its own ZhengMingName, not the Main node's attribute. The chosen key is danweiname,MC,
		/// and danweiname is the current unit name on every row, so a choice follows the
		/// certificate name rather than its ZMGuid.
		/// </summary>
		protected override void QyQiTaZhengMingInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db)
		{
			XmlNode xmlNode = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A12']");
			if (xmlNode == null)
			{
				return;
			}
			DataTable dataTable = db.ExecuteDataView("select * from QyQtTBCLZMList where 1<>1 ").Table;
			ArrayList isChooseGuidlst = GetIsChooseGuidlst("QyQtTBCLZMList", "danweiname,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "'", db);
			DataView dataView = db.ExecuteDataView("select * from QyQtTBCLZMList where (danweiguid = '" + SqlText(strCurrDWGuid) + "' or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and IsChoose=true and IsNode=0");
			db.ExecuteNonQuery("delete from QyQtTBCLZMList  where danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
			foreach (XmlNode childNode in xmlNode.ChildNodes)
			{
				DataRow dataRow = dataTable.NewRow();
				dataRow["danweiguid"] = strCurrDWGuid;
				dataRow["danweiname"] = strCurrDWName;
				dataRow["mc"] = GetNodeValue(childNode, "ZhengMingName");
				dataRow["Type"] = xmlNode.Attributes["Type"].Value;
				dataRow["Guid"] = GetNodeValue(childNode, "ZMGuid");
				dataRow["ReMark"] = GetNodeValue(childNode, "BeiZhu");
				dataRow["shdate"] = GetNodeValue(childNode, "shdate");
				if (base.TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
				{
					dataRow["ZuZhiJiGou"] = GetNodeValue(childNode, "UnitOrgNum");
					dataRow["FaDingDBR"] = GetNodeValue(childNode, "fadingdbr");
					dataRow["ismain"] = GetNodeValue(childNode, "ismain");
					dataRow["zhengshuno"] = GetNodeValue(childNode, "zhengshuno");
					dataRow["zhengshutype"] = GetNodeValue(childNode, "zhengshutype");
					dataRow["deadlinedate"] = GetNodeValue(childNode, "deadlinedate");
					dataRow["zizhicode"] = GetNodeValue(childNode, "zizhicode");
					dataRow["showzy"] = GetNodeValue(childNode, "showzy");
					dataRow["dengjijiguan"] = GetNodeValue(childNode, "dengjijiguan");
					dataRow["fazhengjiguan"] = GetNodeValue(childNode, "fazhengjiguan");
					dataRow["technicalPerson"] = GetNodeValue(childNode, "technicalPerson");
					dataRow["technicalPersonTitle"] = GetNodeValue(childNode, "technicalPersonTitle");
					dataRow["qualificationType"] = GetNodeValue(childNode, "qualificationType");
				}
				dataRow["IsNode"] = 0;
				dataRow["IsChoose"] = isChooseGuidlst.Contains(dataRow["danweiname"]?.ToString() + "," + dataRow["MC"]?.ToString());
				if (isChooseGuidlst.Contains(dataRow["danweiname"]?.ToString() + "," + dataRow["MC"]?.ToString()))
				{
					GetDBValue(dataView, "Guid", dataRow);
				}
				dataTable.Rows.Add(dataRow);
				foreach (XmlNode childNode2 in childNode.ChildNodes)
				{
					if (!(childNode2.Name != "DetailZheng"))
					{
						DataRow dataRow2 = dataTable.NewRow();
						dataRow2["danweiguid"] = strCurrDWGuid;
						dataRow2["danweiname"] = strCurrDWName;
						dataRow2["Guid"] = GetNodeValue(childNode, "ZMGuid");
						dataRow2["mc"] = childNode2.Attributes["mc"].Value;
						dataRow2["Type"] = childNode2.Attributes["Type"].Value;
						dataRow2["IsNode"] = 1;
						dataRow2["IsChoose"] = true;
						dataTable.Rows.Add(dataRow2);
						foreach (XmlNode childNode3 in childNode2.ChildNodes)
						{
							DataRow dataRow3 = dataTable.NewRow();
							dataRow3["danweiguid"] = strCurrDWGuid;
							dataRow3["danweiname"] = strCurrDWName;
							dataRow3["Guid"] = GetNodeValue(childNode, "ZMGuid");
							dataRow3["Type"] = childNode2.Attributes["Type"].Value;
							dataRow3["mc"] = childNode2.Attributes["mc"].Value;
							dataRow3["FileId"] = childNode3.Attributes["FileID"].Value;
							dataRow3["FileGuid"] = childNode3.Attributes["FileGuid"].Value;
							dataRow3["IsNode"] = 2;
							dataRow3["IsChoose"] = true;
							dataTable.Rows.Add(dataRow3);
						}
					}
				}
			}
			db.InsertBatch("QyQtTBCLZMList", dataTable);
		}

		/// <summary>
		/// Fills the panel with one radio button per unit type the service allows for this
		/// certificate. It then checks the stored type, or the first button if no type is stored.
		/// </summary>
		public override void GetHuiYuanInfo_Load(object sender, EventArgs e)
		{
			progressBar.Minimum = 0;
			progressBar.Maximum = 100;
			progressBar.Value = 0;
			string[] array = null;
			// GetMD5 of the same string that Do passes to GetValidateCode; this hash is the first
			// argument of GetUserTypeList.
			string text = ComFunction.GetMD5("**ALVORIO" + CertSN + LoginID + BiaoShuDogNum + "##");
			try
			{
				Golobal.Log.Info("WebServiceIP:" + base.TBContext.BasicDB.WebServiceIP + ";CertSN:" + CertSN);
				string webServiceIP = base.TBContext.BasicDB.WebServiceIP;
				string assemblyFileName = "WebService";
				string className = "GetUserTypeList";
				object[] args = new string[6]
				{
					text,
					"ALVORIO",
					"",
					CertSN,
					LoginID,
					BiaoShuDogNum
				};
				// A null reply makes ToString throw, which leads to the catch below. The reply is
				// a ';'-separated list of codes: "13;14;" splits into "13", "14" and an empty
				// piece that the loop skips.
				string text2 = ComFunction.InvokeWebService(webServiceIP, assemblyFileName, className, args).ToString();
				array = text2.Trim().Split(';');
				// An empty reply splits into a single empty string, which is replaced by "13" so
				// one button still appears.
				if (string.IsNullOrEmpty(text2))
				{
					array[0] = "13";
				}
			}
			catch (Exception ex)
			{
				MsgBox.ShowError("获取身份类型出错,请联系系统管理员！");
				Golobal.Log.Error("获取身份类型出错", ex);
				// On failure the form is closed and no buttons are built.
				Close();
				return;
			}
			for (int i = 0; i < array.Length; i++)
			{
				if (string.IsNullOrEmpty(array[i]))
				{
					continue;
				}
				// The label comes from Sys_DanWeiType, then Sys_DanWeiType2 for FenreVikJiDian,
				// then Sys_DanWeiType3 for the listed templates or FenreVikZJT2; the last match
				// wins. A code with no member in the chosen enum shows as its number. Each
				// non-empty piece must parse as an int, and this parse is outside the try.
				string text3 = ((Sys_DanWeiType)int.Parse(array[i])).ToString();
				if (base.TBContext.ProjectFileInfo.CurrentProject.AreaName == "FenreVikJiDian")
				{
					text3 = ((Sys_DanWeiType2)int.Parse(array[i])).ToString();
				}
				if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLSG2019" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTSYSG2020" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTGLSG201801" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTGLJL2018" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTSYJL2020" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTGLKCSJ2018" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTSYKCSJ2020" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTEPC2012" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJC2020GJY" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2020GJY" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019GJY" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXJTTSYEPC2021" || base.TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
				{
					text3 = ((Sys_DanWeiType3)int.Parse(array[i])).ToString();
				}
				RadioButton radioButton = new RadioButton();
				radioButton.AutoSize = true;
				radioButton.Size = new Size(75, 20);
				// Buttons are laid out six per row in 75 by 20 pixel cells, starting 13 pixels
				// down: i = 7 gives x = 75, y = 33. Skipped empty pieces still advance i, so they
				// leave a gap.
				radioButton.Location = new Point(i % 6 * 75, i / 6 * 20 + 13);
				radioButton.Text = text3;
				// Tag keeps the raw code, which Do reads back from the checked button.
				radioButton.Tag = array[i];
				radioButton.Name = "radioButton" + i.ToString();
				radioButton.ForeColor = Color.Black;
				panUserList.Controls.Add(radioButton);
				// With no stored type, the button at index 0 is checked, which exists only if the
				// first piece was non-empty. Otherwise the button whose code equals the stored
				// type is checked.
				if (string.IsNullOrEmpty(base.TBContext.ProjectFileInfo.CurrentProject.DanWeType))
				{
					if (i == 0)
					{
						radioButton.Checked = true;
					}
				}
				else if (base.TBContext.ProjectFileInfo.CurrentProject.DanWeType.Equals(array[i]))
				{
					radioButton.Checked = true;
				}
			}
		}
	}
}
