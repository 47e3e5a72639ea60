/*
 * Pulls a company's credit-library data from a web service into the project database. On load, the
 * form asks the service which identity types the current certificate may use. It then builds one
 * radio button per type, or starts the sync at once when there is only one type. Do fetches the
 * full XML for the chosen type and saves that type on the project. It then passes the document, in
 * a fixed order, to import routines that share one unit key, moving the progress bar from 25 to
 * 100. QyYeJiInfo is overridden here to turn the A5 section into rows on three levels.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.DataStandards;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.zbsRegulationNewZBSAndBec;
using TorveRex.Bizlogic.ZiGeSM;
using TorveRex.UI.MIREVEX.cn.com.crc.galvaza;
using LorroLin;
using AlvorioWinLib.Common;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.UI.MIREVEX
{
	[TBUI("M_GetHYInfo", true)]
	public class GetHuiYuanInfo : global::LorroLin.GetHuiYuanInfo
	{
		/// <summary>
		/// Imports the A5 section for one MyType. The chosen "Guid,MC" pairs and the chosen rows
		/// are read before the old rows are deleted, then put back onto matching new rows. The unit
		/// key matches whole and by its part before '★', so "abc★13" also clears rows stored under
		/// "abc".
		/// </summary>
		protected override void QyYeJiInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, string MyType, global::Alvorio.Data.DB db, bool IsBlockChain = false)
		{
			// With no A5 section, nothing is deleted or inserted, so the rows already stored stay
			// as they are.
			bool flag = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A5']") == null;
			if (!flag)
			{
				// Quotes are doubled so the key can sit inside SQL string literals.
				string safeDWGuid = strCurrDWGuid.Replace("'", "''");
				// The condition is never true, so this returns no rows but gives an empty table
				// with the QyYeJiList columns, which serves as the insert batch.
				DataTable table = db.ExecuteDataView("select * from QyYeJiList where 1<>1 ").Table;
				ArrayList isChooseGuidlst = base.GetIsChooseGuidlst("QyYeJiList", "Guid,MC", "danweiguid = '" + safeDWGuid + "' and IsNode=0 and myType=" + MyType, db);
				db.ExecuteDataView("select XMname,Guid from QyYeJiList where  IsChoose=true and IsNode=0 and MyType=0 and danweiguid = '" + safeDWGuid + "'");
				DataView dataView = db.ExecuteDataView("select * from QyYeJiList where (danweiguid = '" + safeDWGuid + "' or danweiguid ='" + safeDWGuid.Split(new char[]
				{
					'★'
				})[0] + "') and IsChoose=true and IsNode=0");
				// This delete runs through TBContext.ProjectFileInfo rather than db. MyType is
				// appended unquoted, so it must be a numeric string such as "0".
				base.TBContext.ProjectFileInfo.ExecuteNonQuery("delete from QyYeJiList where (danweiguid = '" + safeDWGuid + "'or danweiguid ='" + safeDWGuid.Split(new char[]
				{
					'★'
				})[0] + "') and MyType=" + MyType);
				// Each child of the A5 node becomes one top-level row (IsNode 0). Its mc and Type
				// come from the A5 node itself, so every item shares them.
				foreach (XmlNode xmlNode in xdoc.SelectSingleNode("/ZhengType/Main[@Type='A5']"))
				{
					DataRow dataRow = table.NewRow();
					dataRow["danweiguid"] = strCurrDWGuid;
					dataRow["danweiname"] = strCurrDWName;
					dataRow["mc"] = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A5']").Attributes["mc"].Value;
					dataRow["Type"] = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A5']").Attributes["Type"].Value;
					dataRow["Guid"] = base.GetNodeValue(xmlNode, "YJGuid");
					dataRow["XMname"] = base.GetNodeValue(xmlNode, "YJ_Name");
					dataRow["dabaorendizhi"] = base.GetNodeValue(xmlNode, "YJ_No");
					dataRow["fabaorenlianxiren"] = base.GetNodeValue(xmlNode, "YJ_SuoShu");
					dataRow["chengdangongzuo"] = base.GetNodeValue(xmlNode, "YJ_ProjectDetail");
					dataRow["gongchengzhiliang"] = base.GetNodeValue(xmlNode, "YJ_HeTongDetail");
					dataRow["GongChengXingZhi"] = base.GetNodeValue(xmlNode, "YJ_ProjectSize");
					dataRow["ZMR"] = base.GetNodeValue(xmlNode, "YJ_FromTime");
					dataRow["LXDH"] = base.GetNodeValue(xmlNode, "YJ_HeTongSite");
					dataRow["ZBRDZ"] = base.GetNodeValue(xmlNode, "YJ_ToTime");
					dataRow["ReMark"] = base.GetNodeValue(xmlNode, "YJ_Remark");
					dataRow["XiangMuTouZi"] = base.GetNodeValue(xmlNode, "YJ_SuoShu");
					dataRow["JianSheDW"] = base.GetNodeValue(xmlNode, "JianSheDanWei");
					dataRow["PGuid"] = base.GetNodeValue(xmlNode, "PMGuid");
					dataRow["PName"] = base.GetNodeValue(xmlNode, "PMName");
					dataRow["ZhongBiaoJia"] = base.GetNodeValue(xmlNode, "ZhongBiaoPrice");
					dataRow["ZhongBiaoFL"] = base.GetNodeValue(xmlNode, "ZhongBiaoFeiLv");
					dataRow["ZhongBiaoDate"] = base.GetNodeValue(xmlNode, "ZhongBiaoDate");
					dataRow["kaigongdate"] = base.GetNodeValue(xmlNode, "KaiGongDate");
					dataRow["jungongdate"] = base.GetNodeValue(xmlNode, "JunGongDate");
					dataRow["IsZJ"] = base.GetNodeValue(xmlNode, "isCrland");
					dataRow["MyType"] = MyType;
					dataRow["IsNode"] = 0;
					// Key example: Guid "g1" and MC "X" give "g1,X", which must equal an entry
					// from GetIsChooseGuidlst exactly for the earlier choice to be restored.
					dataRow["IsChoose"] = isChooseGuidlst.Contains(dataRow["Guid"]?.ToString() + "," + dataRow["MC"]?.ToString());
					bool flag2 = isChooseGuidlst.Contains(dataRow["Guid"]?.ToString() + "," + dataRow["MC"]?.ToString());
					if (flag2)
					{
						// Only items chosen before are passed to GetDBValue together with the
						// saved chosen rows, keyed on Guid.
						base.GetDBValue(dataView, "Guid", dataRow);
					}
					table.Rows.Add(dataRow);
					foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
					{
						// Only DetailZheng children produce detail rows; any other child of an
						// item is ignored.
						bool flag3 = xmlNode2.Name != "DetailZheng";
						if (!flag3)
						{
							// Detail rows carry the parent's YJGuid, so parent and detail share a
							// Guid and differ by IsNode. Detail rows are always marked chosen.
							DataRow dataRow2 = table.NewRow();
							dataRow2["danweiguid"] = strCurrDWGuid;
							dataRow2["danweiname"] = strCurrDWName;
							dataRow2["Guid"] = base.GetNodeValue(xmlNode, "YJGuid");
							dataRow2["mc"] = xmlNode2.Attributes["mc"].Value;
							dataRow2["Type"] = xmlNode2.Attributes["Type"].Value;
							dataRow2["MyType"] = MyType;
							dataRow2["IsNode"] = 1;
							dataRow2["IsChoose"] = true;
							dataRow2["IsZJ"] = base.GetNodeValue(xmlNode, "isCrland");
							table.Rows.Add(dataRow2);
							foreach (XmlNode xmlNode3 in xmlNode2.ChildNodes)
							{
								// Each child of a DetailZheng node is a file entry (IsNode 2). A
								// missing FileID or FileGuid attribute throws here, and Do's
								// general catch handles it.
								DataRow dataRow3 = table.NewRow();
								dataRow3["danweiguid"] = strCurrDWGuid;
								dataRow3["danweiname"] = strCurrDWName;
								dataRow3["Guid"] = base.GetNodeValue(xmlNode, "YJGuid");
								dataRow3["Type"] = xmlNode2.Attributes["Type"].Value;
								dataRow3["mc"] = xmlNode2.Attributes["mc"].Value;
								dataRow3["FileId"] = xmlNode3.Attributes["FileID"].Value;
								dataRow3["FileGuid"] = xmlNode3.Attributes["FileGuid"].Value;
								dataRow3["MyType"] = MyType;
								dataRow3["IsNode"] = 2;
								dataRow3["IsChoose"] = true;
								dataRow3["IsZJ"] = base.GetNodeValue(xmlNode, "isCrland");
								table.Rows.Add(dataRow3);
							}
						}
					}
				}
				// All rows for this MyType go in as one batch after the loop, through db rather
				// than the connection used for the delete.
				db.InsertBatch("QyYeJiList", table);
			}
		}

		/// <summary>
		/// Runs the sync for one identity type. With a single entry in lst that entry is used;
		/// otherwise the Tag of the first checked radio button is used. Buttons and the type panel
		/// are disabled for the run. They are enabled again where the run stops early and in the
		/// general error handler.
		/// </summary>
		protected override void Do()
		{
			bool flag = this.lst.Length == 1;
			string text = "";
			if (flag)
			{
				text = this.lst[0];
			}
			else
			{
				foreach (object obj in this.panUserList.Controls)
				{
					RadioButton radioButton = (RadioButton)obj;
					bool @checked = radioButton.Checked;
					if (@checked)
					{
						text = radioButton.Tag.ToString();
						break;
					}
				}
			}
			bool flag3 = string.IsNullOrEmpty(text);
			if (flag3)
			{
				// Without a chosen type, only a warning is shown and no controls change.
				MsgBox.ShowWarning("选择身份类型后开始同步诚信库信息！");
			}
			else
			{
				this.btnOk.Enabled = false;
				this.btnClose.Enabled = false;
				this.panUserList.Enabled = false;
				global::Alvorio.Data.DB projectDB = base.TBContext.ProjectFileInfo.GetProjectDB();
				ToolWebServiceService toolWebServiceService = new ToolWebServiceService();
				try
				{
					// The check token is the MD5 of the certificate serial, login ID and dog
					// number between fixed markers, the same formula GetHuiYuanInfo_Load uses.
					string strVolidata = ComFunction.GetMD5("**ALVORIO" + this.CertSN + this.LoginID + this.BiaoShuDogNum + "##");
					// DoEvents lets the disabled controls repaint before the blocking web calls.
					Application.DoEvents();
					// The chosen type is stored in ProjectInfor and on CurrentProject before the
					// fetch; the unit key is built later from CurrentProject.
					projectDB.ExecuteNonQuery("update ProjectInfor set danwetype = '" + text.Replace("'", "''") + "'");
					base.TBContext.ProjectFileInfo.CurrentProject.DanWeType = text;
					ToolWebServiceService toolWebServiceService2 = toolWebServiceService;
					object obj3;
					toolWebServiceService2.Url = base.TBContext.BasicDB.WebServiceIP;
					// A setting of "3" queries by dog number; any other value queries by
					// certificate serial and login ID.
					bool flag4 = base.TBContext.BasicDB.IsNeedCADogNum == "3";
					if (flag4)
					{
						obj3 = toolWebServiceService2.GetAllQyInfoByBiaoShuDogNum(strVolidata, "ALVORIO", "", this.BiaoShuDogNum, text);
					}
					else
					{
						obj3 = toolWebServiceService2.GetAllQyInfo(strVolidata, "ALVORIO", "", this.CertSN, this.LoginID, text);
					}
					// A null reply leaves text2 empty, so LoadXml throws below and the general
					// catch reports the failure.
					string text2 = "";
					bool flag5 = obj3 != null;
					if (flag5)
					{
						text2 = obj3.ToString();
					}
					Log.Info(string.Concat(new string[]
					{
						"WebServiceIP:",
						base.TBContext.BasicDB.WebServiceIP,
						";CertSN:",
						this.CertSN,
						";DanWeiType:",
						text
					}));
					// The match on "mirror" ignores case. obj3 is reused here, but text2 already
					// holds the company XML.
					bool flag6 = base.TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror");
					if (flag6)
					{
						try
						{
							obj3 = toolWebServiceService2.GetSysDate();
							Log.Info("GetSysDate:" + ((obj3 != null) ? obj3.ToString() : null));
							// The server date is parsed with the current culture and stored in
							// invariant "yyyy-MM-dd HH:mm:ss". Any failure stops the sync before
							// anything is imported.
							DateTime value = DateTime.Parse(obj3.ToString());
							base.TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set FetchHuiYuanInfoDate='" + value.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo) + "'");
						}
						catch (Exception ex)
						{
							MsgBoxA.ShowError("获取服务器时间出错！");
							Log.Error("获取服务器时间出错!" + ex.ToString());
							this.btnOk.Enabled = true;
							this.btnClose.Enabled = true;
							this.panUserList.Enabled = true;
							return;
						}
					}
					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.LoadXml(text2.ToString());
					base.TBContext_DoProcess("", 0, 100, 25);
					// The backup runs before any import step touches the tables.
					this.BackUpHuiYuanInfo(xmlDocument);
					// Reads the first child of the A0 section and keeps the part before '★'. A
					// missing A0 node throws and reaches the general catch.
					string text3 = base.GetNodeValue(xmlDocument.SelectSingleNode("/ZhengType/Main[@Type='A0']").ChildNodes[0], "DanWeiGuid").Split(new char[]
					{
						'★'
					})[0];
					string nodeValue = base.GetNodeValue(xmlDocument.SelectSingleNode("/ZhengType/Main[@Type='A0']").ChildNodes[0], "DanWeiName");
					bool flag7 = string.IsNullOrEmpty(text3);
					if (flag7)
					{
						new MsgTips("HY001").ShowDialog();
						base.TBContext_DoProcess("", 0, 100, 100);
						base.HideOpaqueLayer();
						this.btnOk.Enabled = true;
						this.btnClose.Enabled = true;
						this.panUserList.Enabled = true;
					}
					else
					{
						// Example: a DanWeiGuid of "abc★7" becomes "abc", then "abc★13" when
						// DanWeType is "13". Every import gets this key, so data for each identity
						// type stays separate.
						text3 = text3 + "★" + base.TBContext.ProjectFileInfo.CurrentProject.DanWeType;
						this.QyXinYongInfo(xmlDocument, text3, nodeValue, projectDB);
						base.TBContext_DoProcess("", 0, 100, 30);
						this.QyPMListInfo(xmlDocument, text3, nodeValue, projectDB, "");
						base.TBContext_DoProcess("", 0, 100, 35);
						this.QyAQSCInfo(xmlDocument, text3, nodeValue, projectDB);
						base.TBContext_DoProcess("", 0, 100, 40);
						this.QyRyListInfo(xmlDocument, text3, nodeValue, projectDB, "");
						base.TBContext_DoProcess("", 0, 100, 45);
						this.QyZCZJSInfo(xmlDocument, text3, nodeValue, projectDB);
						base.TBContext_DoProcess("", 0, 100, 50);
						// The same A5 data is imported three times, as MyType 0, 1 and 2.
						this.QyYeJiInfo(xmlDocument, text3, nodeValue, "0", projectDB, false);
						this.QyYeJiInfo(xmlDocument, text3, nodeValue, "1", projectDB, false);
						this.QyYeJiInfo(xmlDocument, text3, nodeValue, "2", projectDB, false);
						base.TBContext_DoProcess("", 0, 100, 55);
						this.QyCaiWuInfo(xmlDocument, text3, nodeValue, projectDB);
						base.TBContext_DoProcess("", 0, 100, 60);
						this.QyXinYuInfo(xmlDocument, text3, nodeValue, projectDB);
						base.TBContext_DoProcess("", 0, 100, 65);
						this.QySuSongInfo(xmlDocument, text3, nodeValue, projectDB);
						base.TBContext_DoProcess("", 0, 100, 70);
						this.QyZaiJianXMInfo(xmlDocument, text3, nodeValue, projectDB);
						base.TBContext_DoProcess("", 0, 100, 75);
						this.QyQiTaInfo(xmlDocument, text3, nodeValue, projectDB);
						base.TBContext_DoProcess("", 0, 100, 80);
						this.QyZJLZGInfo(xmlDocument, text3, nodeValue, projectDB);
						base.TBContext_DoProcess("", 0, 100, 85);
						this.QyQiTaZhengMingInfo(xmlDocument, text3, nodeValue, projectDB);
						base.TBContext_DoProcess("", 0, 100, 90);
						this.QyOtherInfo(xmlDocument, text3, nodeValue, projectDB);
						base.TBContext_DoProcess("", 0, 100, 95);
						// Extra project information is fetched only when the upload address
						// contains ".asmx".
						bool flag8 = base.TBContext.BasicDB.TBFileUploadIP.ToLower().Contains(".asmx");
						if (flag8)
						{
							this.GetExtProjectInfor(strVolidata);
						}
						// Generated PDFs of forms with these display types are deleted, so they
						// are built again from the new data.
						DataView dataView = base.TBContext.ProjectFileInfo.ExecuteDataView("select FileName,FileCatalog from TBFileForm where DisplayType in (5,6,7,14,23)");
						foreach (DataRowView dataRowView in dataView)
						{
							base.TBContext.ProjectFileInfo.DeletePDF(dataRowView["FileName"].ToString(), dataRowView["FileCatalog"].ToString());
						}
						xmlDocument = null;
						base.TBContext_DoProcess("", 0, 100, 100);
						base.TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set IsQianZhang=0,IsPdfMarked=0 where FileCatalog in (select FileCatalog from TBFileForm  where DisplayType =23 or DisplayType=5 or DisplayType=6 or DisplayType=7)");
						MsgBox.ShowInformation("同步成功！请点击【同步诚信库】右边的【挑选材料】按钮来挑选材料!");
					}
				}
				catch (ThreadAbortException ex2)
				{
					Log.Error("获取失败!出错信息", ex2);
					MsgBox.ShowError("获取失败,请尝试重新同步!");
				}
				catch (Exception ex3)
				{
					Log.Error("获取失败!出错信息", ex3);
					MsgBox.ShowError("获取失败,请尝试重新同步!");
					base.TBContext_DoProcess("", 0, 100, 0);
					this.btnOk.Enabled = true;
					this.btnClose.Enabled = true;
					this.panUserList.Enabled = true;
				}
				finally
				{
					// The connection from GetProjectDB is closed on every path, including the
					// early returns.
					projectDB.CloseConn();
				}
			}
		}

		/// <summary>
		/// Fills lst from the service's semicolon-separated type list. If the reply reports a
		/// revoked certificate, only a message is shown. Several types produce radio buttons; a
		/// single type starts Do without user input.
		/// </summary>
		public override void GetHuiYuanInfo_Load(object sender, EventArgs e)
		{
			this.progressBar.Minimum = 0;
			this.progressBar.Maximum = 100;
			this.progressBar.Value = 0;
			this.lst = null;
			string strVolidata = ComFunction.GetMD5("**ALVORIO" + this.CertSN + this.LoginID + this.BiaoShuDogNum + "##");
			ToolWebServiceService toolWebServiceService = new ToolWebServiceService();
			string text = "";
			try
			{
				toolWebServiceService.Url = base.TBContext.BasicDB.WebServiceIP;
				text = toolWebServiceService.GetUserTypeList(strVolidata, "ALVORIO", "", this.CertSN, this.LoginID, this.BiaoShuDogNum).ToString();
				// Example: "1;2;" splits to ["1","2",""]. The empty entry is skipped below, but
				// its index still counts toward button positions.
				this.lst = text.Trim().Split(new char[]
				{
					';'
				});
				bool flag = string.IsNullOrEmpty(text);
				if (flag)
				{
					// An empty reply splits to [""], which becomes the single code "13", so lst
					// has one entry and the sync starts automatically.
					this.lst[0] = "13";
				}
			}
			catch (Exception ex)
			{
				MsgBox.ShowError("获取身份类型出错,请联系系统管理员！");
				Log.Error("获取身份类型出错", ex);
				base.Close();
				return;
			}
			bool flag2 = text.Contains("CA已吊销");
			if (flag2)
			{
				MsgBox.ShowInformation(text + "，请更换CA锁后再尝试同步诚信库！");
			}
			else
			{
				bool flag3 = this.lst.Length != 1;
				if (flag3)
				{
					for (int i = 0; i < this.lst.Length; i++)
					{
						bool flag4 = !string.IsNullOrEmpty(this.lst[i]);
						if (flag4)
						{
							global::LorroLin.GetHuiYuanInfo.DanWeiInfo danWeiInfo = base.GetDanWeiInfo(this.lst[i]);
							RadioButton radioButton = new RadioButton();
							radioButton.AutoSize = true;
							radioButton.Size = new Size(75, 20);
							// Six buttons per row, each 75 wide and 20 tall: index 7 lands at (75,
							// 33).
							radioButton.Location = new Point(i % 6 * 75, i / 6 * 20 + 13);
							radioButton.Text = danWeiInfo.DanWeiDescription;
							radioButton.Tag = danWeiInfo.DanWeiType;
							radioButton.Name = "radioButton" + i.ToString();
							radioButton.ForeColor = Color.Black;
							this.panUserList.Controls.Add(radioButton);
							// With no saved type, the first button is preselected; otherwise the
							// button whose type equals the saved one is preselected.
							bool flag5 = string.IsNullOrEmpty(base.TBContext.ProjectFileInfo.CurrentProject.DanWeType);
							if (flag5)
							{
								bool flag6 = i == 0;
								if (flag6)
								{
									radioButton.Checked = true;
								}
							}
							else
							{
								bool flag7 = base.TBContext.ProjectFileInfo.CurrentProject.DanWeType.Equals(danWeiInfo.DanWeiType);
								if (flag7)
								{
									radioButton.Checked = true;
								}
							}
						}
					}
				}
				else
				{
					this.label2.Visible = false;
					this.btnOk.Visible = false;
					this.btnClose.Visible = false;
					// The worker thread only marshals Do back onto mainPanel's UI thread through
					// Invoke, so Do runs there once the message loop is free after Load returns.
					Thread thread = new Thread(delegate ()
					{
						this.mainPanel.Invoke(new MethodInvoker(delegate ()
						{
							this.Do();
						}));
					});
					thread.SetApartmentState(ApartmentState.STA);
					thread.Start();
				}
			}
		}

		/// <summary>
		/// Type codes from the service; null until GetHuiYuanInfo_Load splits the reply.
		/// </summary>
		private string[] lst;
	}
}
