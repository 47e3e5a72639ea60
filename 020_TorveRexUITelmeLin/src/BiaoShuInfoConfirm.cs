/*
 * Builds and checks a confirmation grid of bid-opening items stored in the base class's KBYLB
 * table before the dialog returns OK. On load, the item list comes either from rows already saved
 * in the project's TBYiLanBiao table or from GetKaiBiaoInfo. Each value is then read from the
 * tender-letter HTML page loaded into webBrowser1, or from an XML file that is fetched by file
 * type and written under TemplateTmpPath. For some template codes the OK handler validates the
 * grid, then calls CompareTBBJ and CompareXMJL, which read the same sources and the chosen staff
 * list again to report mismatches. Most branches switch on UseZBTempCode and fall back to the base
 * dialog for codes not listed, and throughout the file grid column 1 is treated as the value cell.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.UI.TelmeLin
{
	/// <summary>
	/// Overrides the base dialog's load, OK, dictionary and comparison hooks, changing behaviour
	/// only for the template codes tested in each method.
	/// </summary>
	[ComVisible(true)]
	public class BiaoShuInfoConfirm : TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
	{
		/// <summary>
		/// Fills KBYLB and binds it to dataGridView1. If nothing is left to confirm, it sets
		/// DialogResult to OK, which closes the dialog without showing the grid.
		/// </summary>
		protected override void BiaoShuInfoConfirm_Load(object sender, EventArgs e)
		{
			// These two template codes need a larger window and a longer warning text, so the
			// layout is resized before any data is loaded.
			if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSGWFB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSZJL")
			{
				base.Size = new System.Drawing.Size(630, 360);
				this.dataGridView1.Size = new System.Drawing.Size(600, 204);
				this.btnOK.Location = new System.Drawing.Point(200, 300);
				this.btnCancel.Location = new System.Drawing.Point(350, 300);
				this.label1.Text = "重要提醒：标书确认信息为开标信息，请确保和投标函内容一致，否则可能会有废标风险！\r\n\r\n请确认工期是否符合招标或答疑文件要求！";
				this.ckbCheckBS.Location = new System.Drawing.Point(12, 280);
			}
			// Data access is skipped in the designer, because TBContext is only available at run
			// time.
			if (!base.DesignMode)
			{
				DataView dataView = base.TBContext.BasicDB.GetKaiBiaoInfo(base.TBContext.Area, base.TBContext.DQInfo, base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, base.TBContext.ProjectFileInfo.CurrentProject.XMType);
				// For the listed template codes, the item list is keyed by the template code
				// instead of by BiaoDuanType.
				if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZSLSDSG" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZSLSDJL" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSGWFB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZBZSJ" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZBZJL" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZBZKC" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZBZCL" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWSZZHPGF" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZGKZB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZJZCS" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZJZTP" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZXJZB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZTYWFB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZZGYS" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZTYWFBSXF" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSZZCB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSZJLFB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWSZXXQZ" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWJZHSZJCSSXMSG" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZSLZGSC" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZSJSG")
				{
					dataView = base.TBContext.BasicDB.GetKaiBiaoInfo(base.TBContext.Area, base.TBContext.DQInfo, base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, base.TBContext.ProjectFileInfo.CurrentProject.XMType);
				}
				// The aliases make the saved rows use the same column names (key, Type, value,
				// AttributeBeiZhu, keyExt) that the loop below writes. This gives the column order
				// 0 key, 1 Type, 2 value, 3 AttributeBeiZhu, 4 keyExt and, once added, 5
				// Attribute.
				base.KBYLB = base.TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''", null).Table;
				base.KBYLB.Columns.Add("Attribute");
				// When saved rows exist, the configured list is emptied so the loop adds nothing
				// and the saved values are shown unchanged.
				if (base.KBYLB.Rows.Count > 0)
				{
					dataView.Table.Rows.Clear();
				}
				// With no saved rows and IsZGYS set, the configured list is replaced by a single
				// bidder-name row. Its Attribute is sys_TBDW, or empty for CJZZGYSTYWFB.
				if (base.KBYLB.Rows.Count == 0 && base.TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZZGYS" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZSLZGSC")
				{
					dataView.Table.Rows.Clear();
					DataRow dataRow = dataView.Table.NewRow();
					dataRow["KeyName"] = "投标人名称";
					if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZZGYSTYWFB")
					{
						dataRow["Attribute"] = "";
					}
					else
					{
						dataRow["Attribute"] = "sys_TBDW";
					}
					dataView.Table.Rows.Add(dataRow);
				}
				// The XML document and the browser flag are created lazily on the first row that
				// needs them, so each source is loaded at most once per load.
				XmlDocument xmlDocument = null;
				WebBrowser webBrowser = null;
				if (base.KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(base.KBYLB.Rows[0][0].ToString()))
				{
					base.KBYLB.Rows.Clear();
				}
				// Each configured row is resolved in one of three ways. With no AtrrPath and no
				// Attribute, the value is the literal "r". With no AtrrPath but an Attribute, the
				// value is read from the HTML page. With an AtrrPath, the value is read from the
				// XML file at that path.
				foreach (DataRowView dataRowView in dataView)
				{
					string text = dataRowView["KeyName"].ToString();
					string text2 = dataRowView["keyExt"].ToString();
					string text3 = dataRowView["Attribute"].ToString();
					string text4 = dataRowView["AtrrPath"].ToString();
					string value = "";
					// KeyType is optional in the configured view, so it is read only when that
					// column exists; otherwise it stays empty.
					if (dataRowView.Row.Table.Columns.Contains("KeyType"))
					{
						value = dataRowView["KeyType"].ToString();
					}
					string text5 = "";
					if (string.IsNullOrEmpty(text4))
					{
						if (string.IsNullOrEmpty(text3))
						{
							text5 = "r";
						}
						else
						{
							// The local WebBrowser is only a marker that the page has been loaded.
							// Values are always read from webBrowser1. If GetFile returns an empty
							// path, the marker stays null and the lookup is repeated for the next
							// row.
							if (webBrowser == null)
							{
								// The page is first looked up by FileLX = 1, then by a file name
								// containing 投标函. For two template codes it is also looked up by
								// the 投标承诺书（一） name.
								DataView dataView2 = base.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1", null);
								if (dataView2.Count == 0)
								{
									dataView2 = base.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'", null);
								}
								if ((dataView2.Count == 0 && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSGWFB") || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWSZXXQZ")
								{
									dataView2 = base.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标承诺书（一）%'", null);
								}
								// A missing page, or one whose DisplayType is 25, stops the load
								// with a message and leaves the grid unbound.
								if (dataView2.Count == 0 || dataView2[0][2].ToString() == "25")
								{
									MessageBox.Show("未找到投标函");
									return;
								}
								string file = base.TBContext.ProjectFileInfo.GetFile(dataView2[0][0].ToString(), dataView2[0][1].ToString(), true);
								if (!string.IsNullOrEmpty(file))
								{
									base.TBContext.CopyTempCtyle();
									webBrowser = new WebBrowser();
									this.webBrowser1.Url = new Uri(file);
									// Navigation completes on the UI thread, so the loop pumps
									// messages with DoEvents while it polls ReadyState. Without
									// the pump, ReadyState would never reach Complete and the loop
									// would not end.
									while (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
									{
										Thread.Sleep(100);
										Application.DoEvents();
									}
								}
							}
							if (this.webBrowser1.Document != null)
							{
								// For CJZFJSGWFB, when the Gq_start and Gq_end elements are
								// present, the value is the inclusive day count between them. When
								// either element is missing, the value is taken from the TouBiaoXx
								// node of the XML file.
								if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSGWFB")
								{
									HtmlElement elementById = this.webBrowser1.Document.GetElementById("Gq_end");
									HtmlElement elementById2 = this.webBrowser1.Document.GetElementById("Gq_start");
									if (elementById2 == null || elementById == null)
									{
										if (xmlDocument == null)
										{
											string text6 = "";
											// File type "330" is written to TemplateTmpPath under
											// its stored name and then loaded. Any earlier copy is
											// deleted first so WriteAllBytes starts from a fresh
											// file. If the file is missing, the dialog is closed
											// with OK.
											byte[] fileByFileType = base.TBContext.ProjectFileInfo.GetFileByFileType("330", out text6, 0);
											if (fileByFileType == null)
											{
												base.DialogResult = DialogResult.OK;
												return;
											}
											string templateTmpPath = base.TBContext.TemplateTmpPath;
											if (File.Exists(string.Concat(templateTmpPath, "\\", text6)))
											{
												File.Delete(string.Concat(templateTmpPath, "\\", text6));
											}
											File.WriteAllBytes(string.Concat(templateTmpPath, "\\", text6), fileByFileType);
											xmlDocument = new XmlDocument();
											xmlDocument.Load(string.Concat(templateTmpPath, "\\", text6));
										}
										XmlNode xmlNode = xmlDocument.SelectSingleNode("/JingJiBiao/TouBiaoXx");
										if (string.IsNullOrEmpty(text3))
										{
											text5 = xmlNode.InnerText;
										}
										else
										{
											text5 = ((xmlNode.Attributes[text3] == null) ? "" : xmlNode.Attributes[text3].Value);
										}
									}
									else
									{
										string htmlValue = ComFunction.GetHtmlValue(this.webBrowser1.Document, "Gq_end");
										string htmlValue2 = ComFunction.GetHtmlValue(this.webBrowser1.Document, "Gq_start");
										DateTime dateTime;
										DateTime dateTime2;
										// The span counts both ends, so an end one day after the
										// start gives 2. If either date fails to parse, the value
										// stays empty.
										if (DateTime.TryParse(htmlValue2, out dateTime) && DateTime.TryParse(htmlValue, out dateTime2))
										{
											text5 = (dateTime2.Subtract(dateTime).Days + 1).ToString();
										}
									}
								}
								else
								{
									// For other template codes, Attribute is used directly as the
									// id of the HTML element to read.
									text5 = ComFunction.GetHtmlValue(this.webBrowser1.Document, text3);
								}
							}
						}
					}
					else
					{
						if (xmlDocument == null)
						{
							string text7 = "";
							byte[] fileByFileType2 = base.TBContext.ProjectFileInfo.GetFileByFileType("330", out text7, 0);
							if (fileByFileType2 == null)
							{
								base.DialogResult = DialogResult.OK;
								return;
							}
							string templateTmpPath2 = base.TBContext.TemplateTmpPath;
							if (File.Exists(string.Concat(templateTmpPath2, "\\", text7)))
							{
								File.Delete(string.Concat(templateTmpPath2, "\\", text7));
							}
							File.WriteAllBytes(string.Concat(templateTmpPath2, "\\", text7), fileByFileType2);
							xmlDocument = new XmlDocument();
							// When ISFJQD is "1", file 330 is a zip archive. It is extracted into
							// TemplatePath\投标解压清单, cleared first so no stale files remain, and its
							// XM.xml is copied into the temp folder and loaded in place of the
							// archive.
							if (base.TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1")
							{
								string text8 = base.TBContext.TemplatePath + "\\投标解压清单";
								if (Directory.Exists(text8))
								{
									Directory.Delete(text8, true);
								}
								new ZipFile().UnZipFile(string.Concat(templateTmpPath2, "\\", text7), text8, "");
								text7 = "XM.xml";
								if (File.Exists(string.Concat(templateTmpPath2, "\\", text7)))
								{
									File.Delete(string.Concat(templateTmpPath2, "\\", text7));
								}
								File.Copy(text8 + "\\XM.xml", string.Concat(templateTmpPath2, "\\", text7));
							}
							xmlDocument.Load(string.Concat(templateTmpPath2, "\\", text7));
						}
						// In that zip layout every item sits on one fixed node, and the attribute
						// name Bzj is renamed to Tbbzj to match it.
						if (base.TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1")
						{
							text4 = "Jsxm/Gcxx/Tbxx";
							if (string.Equals(text3, "Bzj"))
							{
								text3 = "Tbbzj";
							}
						}
						// A missing node gives an empty value. An empty Attribute takes the node's
						// inner text, and a missing attribute gives an empty value.
						XmlNode xmlNode2 = xmlDocument.SelectSingleNode(text4);
						if (xmlNode2 == null)
						{
							text5 = "";
						}
						else if (string.IsNullOrEmpty(text3))
						{
							text5 = xmlNode2.InnerText;
						}
						else
						{
							text5 = ((xmlNode2.Attributes[text3] == null) ? "" : xmlNode2.Attributes[text3].Value);
						}
					}
					DataRow dataRow2 = base.KBYLB.NewRow();
					dataRow2["key"] = text;
					dataRow2["Attribute"] = text3;
					// For these two template codes, staff-related values are replaced by the
					// chosen entry in QyPMList, whatever the page or XML held.
					if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSZJLFB")
					{
						if (value == "Zjlgcs")
						{
							text5 = base.TBContext.ProjectFileInfo.ExecuteToString("Select PMName From QyPMList Where myType=0 and IsNode=0 and IsChoose=true", null);
						}
						else if (value == "Sfzh")
						{
							text5 = base.TBContext.ProjectFileInfo.ExecuteToString("Select PMSFZH From QyPMList Where myType=0 and IsNode=0 and IsChoose=true", null);
						}
					}
					if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWSZXXQZ" && value == "Xmjl")
					{
						text5 = base.TBContext.ProjectFileInfo.ExecuteToString("Select PMName From QyPMList Where IsNode=0 and IsChoose=true", null);
					}
					dataRow2["value"] = text5;
					dataRow2["keyExt"] = text2;
					// Type decides whether OK runs the NumVer check. A row that has a unit in
					// keyExt gets 0 and is checked, and a row without one gets 1. The joint-bidder
					// name row under CJZFJSZZCB is forced to 1, so it is never checked as a
					// number.
					if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSZZCB" && text == "联合体单位名称")
					{
						dataRow2["Type"] = 1;
					}
					else
					{
						dataRow2["Type"] = ((!string.IsNullOrEmpty(text2)) ? 0 : 1);
					}
					// The row's KeyType is kept in AttributeBeiZhu. Later code matches the Tbzj
					// and Tbzjdx tags against that column.
					if (dataRow2.Table.Columns.Contains("AttributeBeiZhu"))
					{
						dataRow2["AttributeBeiZhu"] = value;
					}
					base.KBYLB.Rows.Add(dataRow2);
				}
				// With nothing to confirm, the dialog closes at once with OK.
				if (base.KBYLB.Rows.Count == 0)
				{
					base.DialogResult = DialogResult.OK;
				}
				else
				{
					// For CJZGLSGTYFB, the value of any row tagged tbzj (column 3, matched
					// case-insensitively) is overwritten in column 2 from the XML. For versions
					// 1.0 and 1.1, Tbzj is read from /JingJiBiao/TouBiaoXx, and for other versions
					// from the root node.
					if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZGLSGTYFB")
					{
						for (int i = 0; i < base.KBYLB.Rows.Count; i++)
						{
							if (base.KBYLB.Rows[i][3].ToString().ToLower() == "tbzj")
							{
								string text9 = "";
								byte[] fileByFileType3 = base.TBContext.ProjectFileInfo.GetFileByFileType("330", out text9, 0);
								if (fileByFileType3 != null)
								{
									string templateTmpPath3 = base.TBContext.TemplateTmpPath;
									if (File.Exists(string.Concat(templateTmpPath3, "\\", text9)))
									{
										File.Delete(string.Concat(templateTmpPath3, "\\", text9));
									}
									File.WriteAllBytes(string.Concat(templateTmpPath3, "\\", text9), fileByFileType3);
									xmlDocument = new XmlDocument();
									xmlDocument.Load(string.Concat(templateTmpPath3, "\\", text9));
									string text10 = "";
									XmlNode xmlNode3 = xmlDocument.SelectSingleNode("/JingJiBiao");
									try
									{
										// Older files carry the version in Bbh and newer ones in
										// Version. The catch switches to the second attribute when
										// the first is missing.
										text10 = xmlNode3.Attributes["Bbh"].Value.ToString();
									}
									catch
									{
										text10 = xmlNode3.Attributes["Version"].Value.ToString();
									}
									if (text10 == "1.0" || text10 == "1.1")
									{
										xmlNode3 = xmlDocument.SelectSingleNode("/JingJiBiao/TouBiaoXx");
									}
									base.KBYLB.Rows[i][2] = ((xmlNode3.Attributes["Tbzj"] == null) ? "" : xmlNode3.Attributes["Tbzj"].Value);
								}
							}
						}
					}
					base.Visible = true;
					Rectangle workingArea = Screen.GetWorkingArea(this);
					// The form is placed by offset from the centre of the working area, so a
					// 1920-pixel-wide area puts its left edge at 960 - 175 = 785.
					base.Location = new System.Drawing.Point(workingArea.Width / 2 - 175, workingArea.Height / 2 - 150);
					// Columns are predefined in the designer, so auto-generation is turned off to
					// stop KBYLB adding extra columns.
					this.dataGridView1.AutoGenerateColumns = false;
					this.dataGridView1.DataSource = base.KBYLB;
					if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZXJZB")
					{
						this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
					}
					// When exactly one form has DisplayType 19 or 9, empty values are not made
					// editable here.
					int num = base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)", null);
					for (int j = 0; j < this.dataGridView1.Rows.Count; j++)
					{
						DataRowView dataRowView3 = this.dataGridView1.Rows[j].DataBoundItem as DataRowView;
						// Each cell the code replaces with a plain text cell is either locked, as
						// with an empty Gq under CJZFJSGWFB, or left open for typing. Rows whose
						// Attribute starts with EP_ or sys_TBDW keep their original cell, because
						// the OK handlers send the user back to the tender-letter page to fill
						// those in.
						if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSGWFB" && dataRowView3["Attribute"].ToString().Equals("Gq") && string.IsNullOrEmpty(dataRowView3["Value"].ToString()))
						{
							this.dataGridView1.Rows[j].Cells[1] = new DataGridViewTextBoxCell();
							this.dataGridView1.Rows[j].ReadOnly = true;
						}
						else if (!dataRowView3["Attribute"].ToString().StartsWith("EP_") && !dataRowView3["Attribute"].ToString().StartsWith("sys_TBDW"))
						{
							// The amount in words under CJZXJZB is locked, because the CellClick
							// handler fills it from the row above.
							if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZXJZB" && dataRowView3["key"].ToString().Equals("投标报价（大写）"))
							{
								this.dataGridView1.Rows[j].Cells[1] = new DataGridViewTextBoxCell();
								this.dataGridView1.Rows[j].ReadOnly = true;
							}
							else
							{
								// A Tbzj value under CJZGLSGTYFB comes from the XML, so it is
								// locked.
								if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZGLSGTYFB" && (dataRowView3["AttributeBeizhu"].ToString().Equals("tbzj") || dataRowView3["AttributeBeizhu"].ToString().Equals("Tbzj")))
								{
									this.dataGridView1.Rows[j].Cells[1] = new DataGridViewTextBoxCell();
									this.dataGridView1.Rows[j].ReadOnly = true;
								}
								else if (string.IsNullOrEmpty(this.dataGridView1[1, j].Value.ToString()))
								{
									this.dataGridView1.Rows[j].Cells[1] = new DataGridViewTextBoxCell();
									if (num != 1)
									{
										this.dataGridView1.Rows[j].Cells[1].ReadOnly = false;
										this.dataGridView1.Rows[j].Cells[1].Style.BackColor = Color.FromArgb(255, 251, 166);
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Runs on every cell click for CJZXJZB. For each row keyed 投标报价（大写）, it takes the amount
		/// in figures from the row directly above it. If NumVer reports an error, both cells are
		/// cleared. Otherwise the row is filled with ConvertToChinese of that amount.
		/// </summary>
		protected virtual void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
			{
				DataRowView dataRowView = this.dataGridView1.Rows[i].DataBoundItem as DataRowView;
				if (dataRowView["key"].ToString() == "投标报价（大写）" && !string.IsNullOrEmpty(this.dataGridView1.Rows[i - 1].Cells[1].Value.ToString()))
				{
					string value = this.dataGridView1.Rows[i - 1].Cells[1].Value.ToString();
					string text = "";
					// NumVer takes the value by ref and returns an error text, which is empty when
					// the value is accepted.
					text += this.NumVer(ref value, this.dataGridView1[0, i - 1].Value.ToString());
					if (!string.IsNullOrEmpty(text))
					{
						MsgBox.ShowInformation(text, "", "", "", "", "");
						this.dataGridView1.Rows[i - 1].Cells[1].Value = "";
						this.dataGridView1.Rows[i].Cells[1].Value = "";
						// The data source is reassigned after the cells change so the grid shows
						// the edited KBYLB.
						this.dataGridView1.DataSource = base.KBYLB;
						return;
					}
					else
					{
						string value2 = this.ConvertToChinese(Convert.ToDouble(this.dataGridView1.Rows[i - 1].Cells[1].Value));
						this.dataGridView1.Rows[i].Cells[1].Value = value2;
					}
				}
			}
			this.dataGridView1.DataSource = base.KBYLB;
		}
		/// <summary>
		/// Collects every problem before deciding. Blank rows and numeric errors add lines to one
		/// message, and the dialog returns OK only when no message was produced and both comparison
		/// methods return true.
		/// </summary>
		protected override void btnOK_Click(object sender, EventArgs e)
		{
			// For CJZJZCS and CJZJZTP, the amount in figures and the amount in words are also
			// checked against each other.
			if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZJZCS" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZJZTP")
			{
				string text = "";
				string text2 = "";
				string text3 = "";
				string text4 = "";
				for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
				{
					DataRowView dataRowView = this.dataGridView1.Rows[i].DataBoundItem as DataRowView;
					if (this.dataGridView1[1, i].Value.ToString().Trim() == "")
					{
						// A blank remark is stored as a single space in both the cell and the
						// bound row, so it counts as filled and the row is skipped.
						if (this.dataGridView1[0, i].Value.ToString().Contains("备注"))
						{
							this.dataGridView1[1, i].Value = " ";
							((DataRowView)this.dataGridView1.Rows[i].DataBoundItem)["value"] = " ";
							continue;
						}
						string text5 = dataRowView["Attribute"].ToString();
						// Blank EP_ or sys_TBDW values must be filled in on the tender-letter
						// page. Other blank values can be filled in this window.
						if (!string.IsNullOrEmpty(text5) && (text5.StartsWith("EP_") || text5.StartsWith("sys_TBDW")))
						{
							text += "还有\"";
							text += this.dataGridView1[0, i].Value.ToString();
							text += "\"未填写,请返回投标函页面进行填写！\r\n";
						}
						else
						{
							text += "还有\"";
							text += this.dataGridView1[0, i].Value.ToString();
							text += "\"未填写,请在此窗口双击进行填写！\r\n";
						}
					}
					string text6 = dataRowView["Type"].ToString();
					// Only rows with Type 0 are checked by NumVer, and the value it may rewrite is
					// written back to the cell.
					if (text6 == "0")
					{
						string text7 = this.dataGridView1[1, i].Value.ToString();
						text += this.NumVer(ref text7, this.dataGridView1[0, i].Value.ToString());
						this.dataGridView1[1, i].Value = text7;
					}
					// The amounts are found by their AttributeBeiZhu tags first, then by key text.
					// The amount in figures must also have the unit 元 in KeyExt.
					text4 = dataRowView["AttributeBeiZhu"].ToString();
					if (text4 == "Tbzj")
					{
						text3 = this.dataGridView1[1, i].Value.ToString();
					}
					else if (text4 == "Tbzjdx")
					{
						text2 = this.dataGridView1[1, i].Value.ToString();
					}
					else
					{
						if (this.dataGridView1[0, i].Value.ToString().Contains("投标报价（大写）"))
						{
							text2 = this.dataGridView1[1, i].Value.ToString();
						}
						if (this.dataGridView1[0, i].Value.ToString().Contains("投标报价（小写）") && dataRowView["KeyExt"].ToString() == "元")
						{
							text3 = this.dataGridView1[1, i].Value.ToString();
						}
					}
				}
				// This check runs before the blank-field message is shown. The amount in figures
				// is converted and must equal the amount in words exactly; if it differs, the
				// correct wording is shown. A non-numeric amount throws, and the catch reports it.
				if (!string.IsNullOrEmpty(text2) && !string.IsNullOrEmpty(text3))
				{
					try
					{
						string text8 = this.ConvertToChinese(Convert.ToDouble(text3));
						if (!text8.Equals(text2))
						{
							MsgBox.ShowInformation("大写金额错误，请修改！\r\n正确的大写为：" + this.ConvertToChinese(Convert.ToDouble(text3)), "", "", "", "", "");
							return;
						}
					}
					catch
					{
						MsgBox.ShowInformation("标书确认信息存在问题！此窗口“投标报价（小写）”非数字类型,请返回【标书信息确认】中进行修改！", "", "", "", "", "");
						return;
					}
				}
				if (!string.IsNullOrEmpty(text))
				{
					MsgBox.ShowInformation(text, "", "", "", "", "");
					return;
				}
				if (!this.CompareTBBJ())
				{
					return;
				}
				if (!this.CompareXMJL())
				{
					return;
				}
				base.DialogResult = DialogResult.OK;
				return;
			}
			else if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSGWFB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWSZXXQZ")
			{
				string text9 = "";
				for (int j = 0; j < this.dataGridView1.Rows.Count; j++)
				{
					DataRowView dataRowView2 = this.dataGridView1.Rows[j].DataBoundItem as DataRowView;
					if (this.dataGridView1[1, j].Value.ToString().Trim() == "")
					{
						if (this.dataGridView1[0, j].Value.ToString().Contains("备注"))
						{
							this.dataGridView1[1, j].Value = " ";
							((DataRowView)this.dataGridView1.Rows[j].DataBoundItem)["value"] = " ";
							continue;
						}
						string text10 = dataRowView2["Attribute"].ToString();
						// Besides EP_ and sys_TBDW, Gq counts as a value to fill in on the
						// tender-letter page. Its Type is set to "1" so NumVer does not also check
						// the blank value.
						if (!string.IsNullOrEmpty(text10) && (text10.StartsWith("EP_") || text10.StartsWith("sys_TBDW") || text10.StartsWith("Gq")))
						{
							if (text10.StartsWith("Gq"))
							{
								dataRowView2["Type"] = "1";
							}
							text9 += "还有\"";
							text9 += this.dataGridView1[0, j].Value.ToString();
							text9 += "\"未填写,请返回投标函页面进行填写！\r\n";
						}
						else
						{
							text9 += "还有\"";
							text9 += this.dataGridView1[0, j].Value.ToString();
							text9 += "\"未填写,请先填写完毕！\r\n";
						}
					}
					string text11 = dataRowView2["Type"].ToString();
					if (text11 == "0")
					{
						string text12 = this.dataGridView1[1, j].Value.ToString();
						text9 += this.NumVer(ref text12, this.dataGridView1[0, j].Value.ToString());
						this.dataGridView1[1, j].Value = text12;
					}
				}
				if (!string.IsNullOrEmpty(text9))
				{
					// Errors for these two template codes are shown through MsgTips with the code
					// GZ013 instead of MsgBox.
					new MsgTips("GZ013", new Dictionary<string, string>
					{
						{
							"Message",
							text9
						},
						{
							"_solutionTitle",
							""
						}
					}).ShowDialog();
					return;
				}
				if (!this.CompareTBBJ())
				{
					return;
				}
				if (!this.CompareXMJL())
				{
					return;
				}
				base.DialogResult = DialogResult.OK;
				return;
			}
			else
			{
				base.btnOK_Click(sender, e);
				return;
			}
		}
		/// <summary>
		/// Returns "零元" for zero. Otherwise the number is formatted with a custom pattern that puts
		/// a letter marker after each digit, and the regex removes leading non-digits and redundant
		/// zeros with their markers. Each remaining character is then mapped by its offset from '-'
		/// into the lookup string. Digits become numeral characters, letters A to L become unit
		/// characters, '.' becomes 元 and '-' becomes 负.
		/// </summary>
		protected string ConvertToChinese(double x)
		{
			if (x == 0.0)
			{
				return "零元";
			}
			string input = x.ToString("#L#E#D#C#K#E#D#C#J#E#D#C#I#E#D#C#H#E#D#C#G#E#D#C#F#E#D#C#.0B0A");
			string input2 = Regex.Replace(input, "((?<=-|^)[^1-9]*)|((?'z'0)[0A-E]*((?=[1-9])|(?'-z'(?=[F-L\\.]|$))))|((?'b'[F-L])(?'z'0)[0A-L]*((?=[1-9])|(?'-z'(?=[\\.]|$))))", "${b}${z}");
			return Regex.Replace(input2, ".", delegate(Match m)
			{
				// The offset is the character code minus that of '-', so '0' gives index 3 and 'A'
				// gives index 20.
				int index = (int)(m.Value[0] - '-');
				return "负元空零壹贰叁肆伍陆柒捌玖空空空空空空空分角拾佰仟万亿兆京垓秭穰"[index].ToString();
			});
		}
		/// <summary>
		/// Maps grid keys to HTML element ids for the base class. CJZDYLY gets an empty map, and
		/// codes not listed use the base mapping.
		/// </summary>
		protected override Dictionary<string, string> GetDictionary()
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZBZSB")
			{
				dictionary.Add("投标总价", "Ept_Tbzj");
				return dictionary;
			}
			if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZGLSGJL")
			{
				dictionary.Add("Tbzj", "Ept_Tbzj");
				return dictionary;
			}
			if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZDYLY")
			{
				return dictionary;
			}
			if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWJZHSZJCSSXMSG")
			{
				dictionary.Add("Tbzj", "Ept_Tbzj");
				dictionary.Add("Gq", "Ept_Gq");
				return dictionary;
			}
			return base.GetDictionary();
		}
		/// <summary>
		/// Compares confirmed values with their sources and returns false after showing every
		/// mismatch. Each branch loads its XML or HTML source lazily on the first row that needs
		/// it. If the XML file is missing, DialogResult is set to OK and the method returns true.
		/// Template codes not listed defer to the base class.
		/// </summary>
		public override bool CompareTBBJ()
		{
			// For these three codes, only the XML file of type 330 is compared. Rows whose
			// Attribute contains sys_ are skipped. Other rows are looked up in GetQDHashTable by
			// AttributeBeiZhu under CJZNCGLBZSGZB and by Key for the other two codes.
			if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWSZZHPGF" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZNCGLZB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZNCGLBZSGZB")
			{
				XmlDocument xmlDocument = null;
				string text = "";
				string text2 = "";
				Dictionary<string, string[]> qDHashTable = this.GetQDHashTable();
				foreach (DataRowView dataRowView in base.KBYLB.DefaultView)
				{
					string text3 = dataRowView["Attribute"].ToString();
					string text4 = dataRowView["AttributeBeiZhu"].ToString();
					string text5 = dataRowView["value"].ToString();
					string text6 = dataRowView["Key"].ToString();
					if (xmlDocument == null)
					{
						string text7 = "";
						byte[] fileByFileType = base.TBContext.ProjectFileInfo.GetFileByFileType("330", out text7, 0);
						if (fileByFileType == null)
						{
							base.DialogResult = DialogResult.OK;
							return true;
						}
						string templateTmpPath = base.TBContext.TemplateTmpPath;
						if (File.Exists(string.Concat(templateTmpPath, "\\", text7)))
						{
							File.Delete(string.Concat(templateTmpPath, "\\", text7));
						}
						File.WriteAllBytes(string.Concat(templateTmpPath, "\\", text7), fileByFileType);
						xmlDocument = new XmlDocument();
						xmlDocument.Load(string.Concat(templateTmpPath, "\\", text7));
					}
					if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZNCGLBZSGZB")
					{
						if (!text3.Contains("sys_") && qDHashTable.ContainsKey(text4))
						{
							text = base.GetQDAttributeValue(text6, xmlDocument, qDHashTable[text4]);
							if (!(text == text5))
							{
								text2 = text2 + text6 + "与清单中的不一致\r\n";
								text2 = text2 + "标书信息确认：" + text5 + "\r\n";
								text2 = text2 + "清单：" + text + "\r\n";
							}
						}
					}
					else if (!text3.Contains("sys_") && qDHashTable.ContainsKey(text6))
					{
						text = base.GetQDAttributeValue(text6, xmlDocument, qDHashTable[text6]);
						if (!(text == text5))
						{
							text2 = text2 + text6 + "与清单中的不一致\r\n";
							text2 = text2 + "标书信息确认：" + text5 + "\r\n";
							text2 = text2 + "清单：" + text + "\r\n";
						}
					}
				}
				if (!string.IsNullOrEmpty(text2))
				{
					MessageBox.Show(text2);
					return false;
				}
				return true;
			}
			else if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZGLSGJL")
			{
				WebBrowser webBrowser = null;
				XmlDocument xmlDocument = null;
				string text = "";
				string text2 = "";
				Dictionary<string, string[]> qDHashTable = this.GetQDHashTable();
				foreach (DataRowView dataRowView2 in base.KBYLB.DefaultView)
				{
					string text3 = dataRowView2["Attribute"].ToString();
					string text4 = dataRowView2["AttributeBeiZhu"].ToString();
					string text5 = dataRowView2["value"].ToString();
					string text6 = dataRowView2["Key"].ToString();
					if (string.IsNullOrEmpty(text3) || (!text3.ToUpper().Contains("EP") && !text3.ToUpper().Contains("SYS_")))
					{
						if (webBrowser == null)
						{
							DataView dataView = base.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1", null);
							if (dataView.Count == 0)
							{
								dataView = base.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'", null);
							}
							// A missing page, or DisplayType 25, ends the comparison as a pass.
							if (dataView.Count == 0 || dataView[0][2].ToString() == "25")
							{
								return true;
							}
							string file = base.TBContext.ProjectFileInfo.GetFile(dataView[0][0].ToString(), dataView[0][1].ToString(), true);
							if (!string.IsNullOrEmpty(file))
							{
								base.TBContext.CopyTempCtyle();
								webBrowser = new WebBrowser();
								this.webBrowser1.Url = new Uri(file);
								while (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
								{
									Thread.Sleep(100);
									Application.DoEvents();
								}
							}
						}
						if (this.webBrowser1.Document != null)
						{
							// The element id comes from AttributeBeiZhu. Rows without an id are
							// skipped.
							string htmlAttribute = base.GetHtmlAttribute(text4);
							if (string.IsNullOrEmpty(htmlAttribute))
							{
								continue;
							}
							text = ComFunction.GetHtmlValue(this.webBrowser1.Document, htmlAttribute);
						}
						if (!(text == text5))
						{
							text2 = text2 + text6 + "与投标函（报价）中的不一致\r\n";
							text2 = text2 + "标书信息确认：" + text5 + "\r\n";
							text2 = text2 + "投标函投标函（报价）：" + text + "\r\n";
						}
					}
					else if (text3.ToUpper().Contains("EP") || text3.ToUpper().Contains("SYS_"))
					{
						if (xmlDocument == null)
						{
							string text7 = "";
							int num = base.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles", null);
							byte[] fileByFileType = base.TBContext.ProjectFileInfo.GetFileByFileType("330", out text7, num);
							if (fileByFileType == null)
							{
								base.DialogResult = DialogResult.OK;
								return true;
							}
							string templateTmpPath = base.TBContext.TemplateTmpPath;
							if (File.Exists(string.Concat(templateTmpPath, "\\", text7)))
							{
								File.Delete(string.Concat(templateTmpPath, "\\", text7));
							}
							File.WriteAllBytes(string.Concat(templateTmpPath, "\\", text7), fileByFileType);
							xmlDocument = new XmlDocument();
							xmlDocument.Load(string.Concat(templateTmpPath, "\\", text7));
						}
						if (!text3.Contains("sys_") && qDHashTable.ContainsKey(text6))
						{
							text = base.GetQDAttributeValue(text6, xmlDocument, qDHashTable[text6]);
							if (!(text == text5))
							{
								text2 = text2 + text6 + "与清单中的不一致\r\n";
								text2 = text2 + "标书信息确认：" + text5 + "\r\n";
								text2 = text2 + "清单：" + text + "\r\n";
							}
						}
					}
					else
					{
						return false;
					}
				}
				if (!string.IsNullOrEmpty(text2))
				{
					MessageBox.Show(text2);
					return false;
				}
				return true;
			}
			else if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZTYWFB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZTYWFBSXF" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWJZHSZJCSSXMSG")
			{
				WebBrowser webBrowser2 = null;
				XmlDocument xmlDocument2 = null;
				string text8 = "";
				string text9 = "";
				Dictionary<string, string[]> qDHashTable = this.GetQDHashTable();
				foreach (DataRowView dataRowView3 in base.KBYLB.DefaultView)
				{
					string text3 = dataRowView3["Attribute"].ToString();
					string text4 = dataRowView3["AttributeBeiZhu"].ToString();
					string text5 = dataRowView3["value"].ToString();
					string text6 = dataRowView3["Key"].ToString();
					if (string.IsNullOrEmpty(text3) || (!text3.ToUpper().Contains("EP") && !text3.ToUpper().Contains("SYS_")))
					{
						if (webBrowser2 == null)
						{
							DataView dataView2 = base.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1", null);
							if (dataView2.Count == 0)
							{
								dataView2 = base.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'", null);
							}
							if (dataView2.Count == 0 || dataView2[0][2].ToString() == "25" || dataView2[0][2].ToString() == "24")
							{
								return true;
							}
							string file2 = base.TBContext.ProjectFileInfo.GetFile(dataView2[0][0].ToString(), dataView2[0][1].ToString(), true);
							if (!string.IsNullOrEmpty(file2))
							{
								base.TBContext.CopyTempCtyle();
								webBrowser2 = new WebBrowser();
								this.webBrowser1.Url = new Uri(file2);
								while (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
								{
									Thread.Sleep(100);
									Application.DoEvents();
								}
							}
						}
						if (this.webBrowser1.Document != null)
						{
							if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWJZHSZJCSSXMSG")
							{
								string htmlAttribute = base.GetHtmlAttribute(text4);
								if (string.IsNullOrEmpty(htmlAttribute))
								{
									continue;
								}
								text8 = ComFunction.GetHtmlValue(this.webBrowser1.Document, htmlAttribute);
							}
							else
							{
								string htmlAttribute = base.GetHtmlAttribute(text6);
								if (string.IsNullOrEmpty(htmlAttribute))
								{
									continue;
								}
								text8 = ComFunction.GetHtmlValue(this.webBrowser1.Document, htmlAttribute);
							}
						}
						if (!(text8 == text5))
						{
							text9 = text9 + text6 + "与投标函中的不一致\r\n";
							text9 = text9 + "标书信息确认：" + text5 + "\r\n";
							text9 = text9 + "投标函：" + text8 + "\r\n";
						}
					}
					else if (!text3.ToUpper().Contains("EP") && !text3.ToUpper().Contains("SYS_"))
					{
						return false;
					}
					else
					{
						if (xmlDocument2 == null)
						{
							string text10 = "";
							int num2 = base.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles", null);
							byte[] fileByFileType2 = base.TBContext.ProjectFileInfo.GetFileByFileType("330", out text10, num2);
							if (fileByFileType2 == null)
							{
								base.DialogResult = DialogResult.OK;
								return true;
							}
							string templateTmpPath2 = base.TBContext.TemplateTmpPath;
							if (File.Exists(string.Concat(templateTmpPath2, "\\", text10)))
							{
								File.Delete(string.Concat(templateTmpPath2, "\\", text10));
							}
							File.WriteAllBytes(string.Concat(templateTmpPath2, "\\", text10), fileByFileType2);
							xmlDocument2 = new XmlDocument();
							xmlDocument2.Load(string.Concat(templateTmpPath2, "\\", text10));
						}
						if (!text3.Contains("sys_") && qDHashTable.ContainsKey(text6))
						{
							text8 = base.GetQDAttributeValue(text6, xmlDocument2, qDHashTable[text6]);
							if (!(text8 == text5))
							{
								text9 = text9 + text6 + "与清单中的不一致\r\n";
								text9 = text9 + "标书信息确认：" + text5 + "\r\n";
								text9 = text9 + "清单：" + text8 + "\r\n";
							}
						}
					}
				}
				if (!string.IsNullOrEmpty(text9))
				{
					MsgBoxA.ShowInformation(text9, "", "", "", "", "");
					return false;
				}
				return true;
			}
			else if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWSZXXQZ")
			{
				WebBrowser webBrowser3 = null;
				string text11 = "";
				string text12 = "";
				this.GetQDHashTable();
				foreach (DataRowView dataRowView4 in base.KBYLB.DefaultView)
				{
					string text3 = dataRowView4["Attribute"].ToString();
					dataRowView4["AttributeBeiZhu"].ToString();
					string text5 = dataRowView4["value"].ToString();
					string text6 = dataRowView4["Key"].ToString();
					if (text3 == "Gq" || text3 == "Zlcn")
					{
						if (webBrowser3 == null)
						{
							DataView dataView3 = base.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1", null);
							if (dataView3.Count == 0)
							{
								dataView3 = base.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标承诺书（一）%'", null);
							}
							if (dataView3.Count == 0 || dataView3[0][2].ToString() == "25")
							{
								return true;
							}
							string file3 = base.TBContext.ProjectFileInfo.GetFile(dataView3[0][0].ToString(), dataView3[0][1].ToString(), true);
							if (!string.IsNullOrEmpty(file3))
							{
								base.TBContext.CopyTempCtyle();
								webBrowser3 = new WebBrowser();
								this.webBrowser1.Url = new Uri(file3);
								while (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
								{
									Thread.Sleep(100);
									Application.DoEvents();
								}
							}
						}
						if (this.webBrowser1.Document != null)
						{
							try
							{
								// Gq is recomputed as the inclusive day count between two fixed
								// elements, and only when both have values. Any failure to read or
								// convert them leaves an empty value, which then fails the
								// comparison unless the confirmed value is also empty.
								if (text3 == "Gq")
								{
									string htmlValue = ComFunction.GetHtmlValue(this.webBrowser1.Document, "EB5efd8a6f13344fcd9269ce0021b07b62");
									string htmlValue2 = ComFunction.GetHtmlValue(this.webBrowser1.Document, "EB5efd8a6f13344fcd9269ce0021b07b63");
									if (!string.IsNullOrEmpty(htmlValue2) && !string.IsNullOrEmpty(htmlValue))
									{
										DateTime dateTime = Convert.ToDateTime(ComFunction.GetHtmlValue(this.webBrowser1.Document, "EB5efd8a6f13344fcd9269ce0021b07b62"));
										DateTime dateTime2 = Convert.ToDateTime(ComFunction.GetHtmlValue(this.webBrowser1.Document, "EB5efd8a6f13344fcd9269ce0021b07b63"));
										text11 = (dateTime2.Subtract(dateTime).Days + 1).ToString();
									}
								}
								else
								{
									text11 = ComFunction.GetHtmlValue(this.webBrowser1.Document, "Ept_Zlcn");
								}
							}
							catch
							{
								text11 = "";
							}
						}
						if (!(text11 == text5))
						{
							text12 = text12 + text6 + "与投标函中的不一致\r\n";
							text12 = text12 + "标书信息确认：" + text5 + "\r\n";
							text12 = text12 + "投标函：" + text11 + "\r\n";
						}
					}
				}
				if (!string.IsNullOrEmpty(text12))
				{
					MsgBoxA.ShowInformation(text12, "", "", "", "", "");
					return false;
				}
				return true;
			}
			else
			{
				return base.CompareTBBJ();
			}
		}
		/// <summary>
		/// Maps a grid key to an XPath and an attribute name in the XML file 330, and CompareTBBJ
		/// reads values through these entries.
		/// </summary>
		protected override Dictionary<string, string[]> GetQDHashTable()
		{
			Dictionary<string, string[]> dictionary = new Dictionary<string, string[]>();
			if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "1" && base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
			{
				dictionary.Add("投标报价", new string[]
				{
					"JingJiBiao/TouBiaoXx",
					"Tbzj"
				});
			}
			// For CJZNCGLZB, versions 1.0 and 1.1 keep Tbzj under TouBiaoXx, while any other
			// version, including an empty one, keeps it on the root node. GetZBQDVersion reads the
			// file again on each call.
			if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZNCGLZB")
			{
				if (this.GetZBQDVersion().ToString() == "1.0")
				{
					dictionary.Add("投标总价", new string[]
					{
						"JingJiBiao/TouBiaoXx",
						"Tbzj"
					});
				}
				else if (this.GetZBQDVersion().ToString() == "1.1")
				{
					dictionary.Add("投标总价", new string[]
					{
						"JingJiBiao/TouBiaoXx",
						"Tbzj"
					});
				}
				else
				{
					dictionary.Add("投标总价", new string[]
					{
						"JingJiBiao",
						"Tbzj"
					});
				}
			}
			else if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZNCGLBZSGZB")
			{
				dictionary.Add("Tbzj", new string[]
				{
					"JingJiBiao/TouBiaoXx",
					"Tbzj"
				});
			}
			else if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWJZHSZJCSSXMSG")
			{
				dictionary.Add("工期", new string[]
				{
					"JingJiBiao/TouBiaoXx",
					"Gq"
				});
			}
			else if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZSJSG")
			{
				dictionary.Add("质量标准", new string[]
				{
					"JingJiBiao/TouBiaoXx",
					"Zlcn"
				});
				// The indexer is used here because 投标报价 may already have been added above when
				// XMType and BiaoDuanType are both "1". Add would throw on the duplicate key,
				// while the indexer replaces the entry.
				dictionary["投标报价"] = new string[]
				{
					"JingJiBiao/TouBiaoXx",
					"Tbzj"
				};
				dictionary.Add("工期", new string[]
				{
					"JingJiBiao/TouBiaoXx",
					"Gq"
				});
			}
			return dictionary;
		}
		/// <summary>
		/// Returns the version of the file with type 911 at the highest ZBDYTimes, or an empty
		/// string when that file does not exist or XMType is not 1, 2 or 3.
		/// </summary>
		private string GetZBQDVersion()
		{
			string result = "";
			int num = base.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles", null);
			base.TBContext.ProjectFileInfo.GetFileBinary("工程量清单.xml", "-1", num, "0");
			string value = "";
			string filePathByFileType = base.TBContext.ProjectFileInfo.GetFilePathByFileType("911", out value, num);
			if (File.Exists(filePathByFileType))
			{
				value = base.TBContext.ProjectFileInfo.ExecuteToString("select FileName from TBFiles where FileType=911", null);
				string text = base.TBContext.GetTemplatePath() + "\\解密招标清单.xml";
				// The file is first decompressed into 解密招标清单.xml under the template path. If
				// decompression throws, the original path is kept and loaded as plain XML.
				try
				{
					DelSole.DotZLibCompressor.DotZLib.Decompress(filePathByFileType, text);
					filePathByFileType = text;
				}
				catch
				{
				}
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.Load(filePathByFileType);
				XmlNode xmlNode = xmlDocument.SelectSingleNode("/JingJiBiao");
				if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
				{
					// For XMType 2, Bbh is read first, and Version is used when Bbh is missing.
					// For XMType 1 and 3, only Version is read.
					try
					{
						result = xmlNode.Attributes["Bbh"].Value.ToString();
						return result;
					}
					catch
					{
						result = xmlNode.Attributes["Version"].Value.ToString();
						return result;
					}
				}
				if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
				{
					result = xmlNode.Attributes["Version"].Value.ToString();
				}
				else if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
				{
					result = xmlNode.Attributes["Version"].Value.ToString();
				}
			}
			return result;
		}
		/// <summary>
		/// Checks that each row keyed 项目经理, 项目负责人 or 项目总监 matches the chosen entries in QyPMList.
		/// The check runs only when both counts are positive, or for CJZFWSZXXQZ, and all problems
		/// are shown in one error box.
		/// </summary>
		public override bool CompareXMJL()
		{
			int num = base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from NetZiLiao where CLBM='A1' and NetType in (0,1,2)", null);
			int num2 = base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisPlayType in (23,5,6,7,14)", null);
			string text = "";
			DataView dataView = base.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisPlayType From TBFileForm Where FileLX = 1", null);
			string text2 = "开标一览表";
			// The message names 投标函 when a FileLX = 1 form exists whose DisPlayType is not 25, and
			// 开标一览表 otherwise.
			if (dataView.Count > 0 && dataView[0]["DisPlayType"].ToString() != "25")
			{
				text2 = "投标函";
			}
			for (int i = 0; i < base.KBYLB.Rows.Count; i++)
			{
				if (base.KBYLB.Rows[i]["Key"].ToString() == "项目经理" || base.KBYLB.Rows[i]["Key"].ToString() == "项目负责人" || base.KBYLB.Rows[i]["Key"].ToString() == "项目总监")
				{
					if ((num > 0 && num2 > 0) || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWSZXXQZ")
					{
						string text3 = "";
						DataView dataView2 = base.TBContext.ProjectFileInfo.ExecuteDataView("select Pmname from QyPMList where IsNode=0 and IsChoose=true", null);
						bool flag = true;
						// A match is either one chosen name equal to the value or the chosen names
						// joined so far equal to it. With chosen names A and B and the value AB,
						// the joined text reaches AB on the second pass and the row passes.
						for (int j = 0; j < dataView2.Count; j++)
						{
							text3 += dataView2[j]["Pmname"].ToString();
							if (dataView2[j]["Pmname"].ToString().Trim().Equals(base.KBYLB.Rows[i]["value"].ToString().Trim()))
							{
								flag = false;
							}
							if (text3.Trim().Equals(base.KBYLB.Rows[i]["value"].ToString().Trim()))
							{
								flag = false;
							}
						}
						// When nothing is chosen, flag stays true, so both the not-chosen line and
						// the mismatch line are added.
						if (dataView2 != null && string.IsNullOrEmpty(text3.ToString().Trim()))
						{
							text += "\n您还未挑选项目经理(总监)!";
						}
						if (flag)
						{
							text = text + "\n您挑选的项目经理与" + text2 + "中填写不一致\r\n";
							string text4 = text;
							text = string.Concat(new string[]
							{
								text4,
								text2,
								"：",
								base.KBYLB.Rows[i]["value"].ToString(),
								"\r\n挑选项：",
								text3
							});
							// The mismatch is also written to the log with the confirmed value and
							// the chosen names.
							Golobal.Log.Info("唱标项：" + base.KBYLB.Rows[i]["value"].ToString() + "挑选项：" + text3, null);
						}
					}
				}
			}
			if (!string.IsNullOrEmpty(text))
			{
				MsgBoxA.ShowError(text, "", "", "", "", "");
				return false;
			}
			return true;
		}
	}
}
