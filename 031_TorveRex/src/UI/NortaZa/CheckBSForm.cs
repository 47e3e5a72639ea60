/*
 * Runs a check of a project's bid lists and shows the results. The form has its own behavior for
 * region codes "00"/"DQPingYang" and "DQLiShui", and uses the base form's behavior for every other
 * region. StartQB writes the tender list (ZBQDPath) and the bid list (TBQDPath) from the project
 * file to temp XML files. CallQDCheck then copies a work database into the temp folder, imports
 * the bid, optional base-price and tender lists into it through types loaded by reflection, and
 * runs the check helper on the same open connection. StartQB afterwards refreshes the grid through
 * leftTree_AfterSelect and the HTML page through webBrowser1_DocumentCompleted; both read that
 * database, so the import must finish first. For "QBHZ", ShowTable fills the shared table field
 * through AddRow instead of the grid, and webBrowser1_DocumentCompleted later serializes that
 * field into the page.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using static TorveRex.Bizlogic.ProcessEventArgs;
using TorveRex.UI.GenBiaoShu;
using Alvorio.Data;
using Alvorio.ZTB.Core;
using AlvorioWinLib.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TorveRex.Bizlogic.Common;
using Alvorio.CtlSkin.Controls;
namespace TorveRex.UI.NortaZa
{
	/// <summary>
	/// ComVisible(true) is needed because ShowLoad makes this form the browser's
	/// ObjectForScripting, which WinForms accepts only for COM-visible classes; script in the
	/// loaded page can then call the form's public members.
	/// </summary>
	[TBUI("-101", true), ComVisible(true)]
	public class CheckBSForm : TorveRex.UI.GenBiaoShu.CheckBSForm
	{
		/// <summary>
		/// Both handled branches point the browser at QingBiaoCheck.html under the startup folder,
		/// rebuild leftTree with one bold root, add child nodes only for XMType "1", and return
		/// without calling the base; every other region falls through to base.ShowLoad.
		/// </summary>
		public override void ShowLoad()
		{
			if (base.TBContext.DQInfo.ToLower() == "00" || base.TBContext.DQInfo == "DQPingYang")
			{
				// This must be set before the page loads so that the page's script can reach this
				// form through window.external.
				this.webBrowser1.ObjectForScripting = this;
				// The path is absolute under the application folder, so new Uri gives a file URI;
				// webBrowser1_DocumentCompleted later compares incoming URLs against this same
				// Url.
				string url = Application.StartupPath + "\\EpHtml\\QingBiaoCheck.html";
				this.webBrowser1.Url = new Uri(url);
				// Clearing first keeps repeated ShowLoad calls from stacking duplicate roots, so
				// index 0 below always refers to the root added next.
				this.leftTree.Nodes.Clear();
				Font font = new Font(this.leftTree.Font, FontStyle.Bold);
				this.leftTree.Nodes.Add("清标结果查看  ").NodeFont = font;
				// The second argument of each node is one of the names ShowTable compares
				// TableName against. "QBHZ" is the summary built with AddRow rather than a
				// database table. For any XMType other than "1" the root gets no children, so no
				// view is loaded when the form opens.
				if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
				{
					this.AddNode("清标结果汇总", "QBHZ", 0);
					this.AddNode("清单符合性检查", "PingBiao_Eval_QingDanAccordCheck", 0);
					this.AddNode("其他项目符合性检查", "PingBiao_Eval_OtherAccordCheck", 0);
					this.AddNode("计算错误检查", "PingBiao_Eval_MathErrors", 0);
				}
				this.leftTree.ExpandAll();
				// The root is selected first and then its first child. Selecting the child raises
				// AfterSelect, which loads the first view. The child is selected only when one was
				// added, which happens for XMType "1".
				this.leftTree.SelectedNode = this.leftTree.Nodes[0];
				this.leftTree.AutoScrollOffset = new Point(0, 0);
				if (this.leftTree.Nodes[0].Nodes.Count > 0)
				{
					this.leftTree.SelectedNode = this.leftTree.Nodes[0].Nodes[0];
				}
				// Returning here keeps base.ShowLoad from running for this region.
				return;
			}
			// Lishui gets the same page and root but only the summary node; its summary still
			// covers six checks, because ShowTable builds those rows itself.
			if (base.TBContext.DQInfo.ToLower() == "dqlishui")
			{
				this.webBrowser1.ObjectForScripting = this;
				string url = Application.StartupPath + "\\EpHtml\\QingBiaoCheck.html";
				this.webBrowser1.Url = new Uri(url);
				this.leftTree.Nodes.Clear();
				Font font = new Font(this.leftTree.Font, FontStyle.Bold);
				this.leftTree.Nodes.Add("清标结果查看  ").NodeFont = font;
				if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
				{
					this.AddNode("清标结果汇总", "QBHZ", 0);
				}
				this.leftTree.ExpandAll();
				this.leftTree.SelectedNode = this.leftTree.Nodes[0];
				this.leftTree.AutoScrollOffset = new Point(0, 0);
				if (this.leftTree.Nodes[0].Nodes.Count > 0)
				{
					this.leftTree.SelectedNode = this.leftTree.Nodes[0].Nodes[0];
				}
				return;
			}
			base.ShowLoad();
		}
		/// <summary>
		/// Prepares the two list files, runs the check, then refreshes both views. The tender list
		/// path is built once and cached in ZBQDPath; the bid list is rebuilt whenever its path is
		/// empty or its file is gone. If either source is missing, a warning is shown and the
		/// method returns before CallQDCheck.
		/// </summary>
		public override void StartQB()
		{
			// Only an empty ZBQDPath triggers extraction; a path that is already set is reused as
			// it is.
			if (string.IsNullOrEmpty(this.ZBQDPath))
			{
				this.ZBQDPath = this.TBContext.TemplateTmpPath + "招标工程量清单.xml";
				// The highest ZBDYTimes value picks which stored version of the tender file is
				// read, and the same number is used for both file types tried.
				int num = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
				byte[] array = this.TBContext.ProjectFileInfo.GetFileByFileType("911", num);
				// An empty byte array counts as missing, so type "99" is tried after both a null
				// and a zero-length result.
				if (array == null || array.Length == 0)
				{
					array = this.TBContext.ProjectFileInfo.GetFileByFileType("99", num);
				}
				if (array == null || array.Length == 0)
				{
					MsgBox.ShowWarning("未找到招标工程量清单，无法执行标书检查");
					// Clearing the path lets the next StartQB retry extraction instead of reusing
					// a path with no file behind it.
					this.ZBQDPath = null;
					return;
				}
				if (File.Exists(this.ZBQDPath))
				{
					File.Delete(this.ZBQDPath);
				}
				// The stored bytes are parsed in memory; nothing is written to ZBQDPath until the
				// trimmed document is ready.
				MemoryStream memoryStream = new MemoryStream(array);
				XmlDocument xmlDocument = new XmlDocument();
				// With no resolver, XmlDocument does not fetch external DTDs or entities named in
				// the stored file while loading it.
				xmlDocument.XmlResolver = null;
				xmlDocument.Load(memoryStream);
				// When the marker text appears anywhere, every "JingJiBiao" substring in the
				// markup is replaced by the standard's name, in element names and values alike,
				// and assigning InnerXml re-parses the result. For example "<JingJiBiao>" becomes
				// an element named after the standard, which the XPath for the standard's root
				// then finds.
				if (xmlDocument.InnerXml.Contains("建设项目信息表"))
				{
					xmlDocument.InnerXml = xmlDocument.InnerXml.Replace("JingJiBiao", "浙江省建设工程计价成果文件数据标准");
				}
				// The node to keep is looked for under XiangMuInfo first, then at the top level.
				// For marker files the standard's root replaces whatever was found, because the
				// rename above means the JingJiBiao paths no longer match.
				XmlNode xmlNode = xmlDocument.SelectSingleNode("/XiangMuInfo/JingJiBiao");
				if (xmlNode == null)
				{
					xmlNode = xmlDocument.SelectSingleNode("/JingJiBiao");
				}
				if (xmlDocument.InnerXml.Contains("建设项目信息表"))
				{
					xmlNode = xmlDocument.SelectSingleNode("/浙江省建设工程计价成果文件数据标准");
				}
				// RemoveAll empties the document, including any declaration and wrapper element,
				// and the kept node, which still belongs to this document, becomes its only root.
				// For example "<XiangMuInfo><JingJiBiao>…</JingJiBiao></XiangMuInfo>" is saved as
				// "<JingJiBiao>…</JingJiBiao>".
				xmlDocument.RemoveAll();
				xmlDocument.AppendChild(xmlNode);
				// The trimmed document is saved to a fresh stream, which is rewound and copied
				// into a buffer of its full length, so the file holds exactly the saved bytes.
				memoryStream = new MemoryStream();
				xmlDocument.Save(memoryStream);
				memoryStream.Position = 0L;
				array = new byte[memoryStream.Length];
				memoryStream.Read(array, 0, array.Length);
				File.WriteAllBytes(this.ZBQDPath, array);
			}
			// Unlike the tender list, the bid list is also re-extracted when the cached path
			// points at a file that no longer exists.
			if (string.IsNullOrEmpty(this.TBQDPath) || !File.Exists(this.TBQDPath))
			{
				this.TBQDPath = this.TBContext.TemplateTmpPath + "投标工程量清单.xml";
				// Type "330" is read without a version number, unlike the tender file.
				byte[] fileByFileType = this.TBContext.ProjectFileInfo.GetFileByFileType("330");
				if (fileByFileType == null || fileByFileType.Length == 0)
				{
					MsgBox.ShowWarning("未提交工程量清单，无法执行标书检查");
					return;
				}
				if (File.Exists(this.TBQDPath))
				{
					File.Delete(this.TBQDPath);
				}
				File.WriteAllBytes(this.TBQDPath, fileByFileType);
			}
			// BDQDPath may be empty; CallQDCheck then skips the base-price import and imports only
			// the bid and tender lists.
			this.CallQDCheck(this.ZBQDPath, this.TBQDPath, this.BDQDPath, this.TBContext.DQInfo);
			// Calling the tree handler directly reloads whichever node is selected, so the grid
			// shows the new results; the null sender is passed on as is.
			this.leftTree_AfterSelect(null, new TreeViewEventArgs(this.leftTree.SelectedNode));
			// Passing the browser's own Url makes the URL check in webBrowser1_DocumentCompleted
			// pass, so the page is refreshed without being reloaded. CallQDCheck reports its own
			// errors and returns nothing, so the completion message below follows a failed check
			// as well.
			this.webBrowser1_DocumentCompleted(this.webBrowser1, new WebBrowserDocumentCompletedEventArgs(this.webBrowser1.Url));
			MsgBox.ShowInformation("清标完成！");
		}
		/// <summary>
		/// Fills dgDataShow for one table of the work database, with layouts for the two handled
		/// regions and the base layout for all others. tp selects the group: 0 or -1 for the
		/// summary and check results, 1 for tender tables, 2 for bid tables. Groups 1 and 2 are
		/// filtered to the unit project chosen in cbxDWGC. Each path ends in one "select * from
		/// TableName" plus the filter, followed by per-table edits to the bound rows, except
		/// "QBHZ", which fills table and returns without binding the grid.
		/// </summary>
		protected override void ShowTable(string Title, string TableName, int tp, DB db)
		{
			// The region codes are compared here with exact case.
			if (this.TBContext.DQInfo.Equals("DQPingYang") || this.TBContext.DQInfo.Equals("00"))
			{
				if (string.IsNullOrEmpty(TableName))
				{
					return;
				}
				string where = "";
				// Columns are cleared before every layout. A table name with no matching branch is
				// still queried but has no columns defined, and because AutoGenerateColumns is off
				// it shows no data columns.
				this.dgDataShow.Columns.Clear();
				if (tp == 0 || tp == -1)
				{
					// table is rebuilt on every tp 0 or -1 call, so only a QBHZ call leaves rows
					// in it; any other name leaves it empty for webBrowser1_DocumentCompleted.
					this.table = new DataTable();
					this.table.Columns.Add("Name");
					this.table.Columns.Add("Value");
					// The summary does not go to the grid: its Name/Value rows go to table, and
					// the method returns before any query or binding.
					if (TableName == "QBHZ")
					{
						// An empty pingbiao_kaibiaotoubiao means no bid has been imported yet, so
						// each summary row shows "-" instead of a count.
						if (db.ExecuteToInt("select count(1) from pingbiao_kaibiaotoubiao") == 0)
						{
							// XMType "1" lists three checks, "2" and "5" list only the calculation
							// check, and any other type gets no rows at all.
							if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
							{
								this.AddRow("清单符合性检查错误：", "-");
								this.AddRow("其他项目符合性检查错误：", "-");
								this.AddRow("计算错误检查：", "-");
							}
							else if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "2" || this.TBContext.ProjectFileInfo.CurrentProject.XMType == "5")
							{
								this.AddRow("计算错误检查：", "-");
							}
						}
						else
						{
							// Each count is kept in its own field as well as shown, so the last
							// summary's numbers stay on the form after this call.
							if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
							{
								// ExecuteToString returns the count as text, for example "0" or
								// "12", which goes straight into the Value column.
								string text = "select count(1) from PingBiao_Eval_QingDanAccordCheck";
								this.txtQDFHX = db.ExecuteToString(text);
								this.AddRow("清单符合性检查错误：", this.txtQDFHX);
								text = "select count(1) from PingBiao_Eval_OtherAccordCheck";
								this.txtQTXM = db.ExecuteToString(text);
								this.AddRow("其他项目符合性检查错误：", this.txtQTXM);
								text = "select count(1) from PingBiao_Eval_MathErrors";
								this.txtJS = db.ExecuteToString(text);
								this.AddRow("计算错误检查：", this.txtJS);
							}
							else if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "2" || this.TBContext.ProjectFileInfo.CurrentProject.XMType == "5")
							{
								string text2 = "select count(1) from PingBiao_Eval_MathErrors";
								this.txtJS = db.ExecuteToString(text2);
								this.AddRow("计算错误检查：", this.txtJS);
							}
						}
						return;
					}
					// The tp 0 layouts map headers to the check-result tables' columns; in this
					// group only PingBiao_TB_QingDanItem gets a filter, and nothing is filtered by
					// unit project.
					if (TableName == "PingBiao_Eval_QingDanAccordCheck")
					{
						base.AddColumn(this.dgDataShow, "单位工程编号", "DanWeiGCNo", -2, "");
						base.AddColumn(this.dgDataShow, "单位工程名称", "DanWeiGCName", -2, "");
						base.AddColumn(this.dgDataShow, "清单项编码", "QingDanNO", -2, "");
						base.AddColumn(this.dgDataShow, "清单项名称", "QingDanName", -2, "");
						base.AddColumn(this.dgDataShow, "不符合原因", "ErrorType", -2, "");
						base.AddColumn(this.dgDataShow, "错误项", "ErrorContent", -2, "");
						base.AddColumn(this.dgDataShow, "正确项", "RightContent", -2, "");
					}
					else if (TableName == "PingBiao_TB_QingDanItem")
					{
						where = "where ZongHeUnitPrice=0 ORDER BY danweiname,DanWeiGCNo";
						// The filter set just above limits this view to bid items whose
						// ZongHeUnitPrice is 0, ordered by danweiname and then DanWeiGCNo.
						base.AddColumn(this.dgDataShow, "单位工程编号", "DanWeiGCNo", -2, "");
						base.AddColumn(this.dgDataShow, "单位工程名称", "DanWeiGCName", -2, "");
						base.AddColumn(this.dgDataShow, "清单项编码", "QingDanNO", -2, "");
						base.AddColumn(this.dgDataShow, "清单项名称", "QingDanName", -2, "");
						base.AddColumn(this.dgDataShow, "数量", "Quantity", -2, "");
						base.AddColumn(this.dgDataShow, "单位", "Unit", -2, "");
						base.AddColumn(this.dgDataShow, "综合单价", "ZongHeUnitPrice", -2, "C2");
					}
					else if (TableName == "PingBiao_Eval_MeasureAccordCheck")
					{
						base.AddColumn(this.dgDataShow, "单位工程编号", "DanWeiGCNo", -2, "");
						base.AddColumn(this.dgDataShow, "单位工程名称", "DanWeiGCName", -2, "");
						base.AddColumn(this.dgDataShow, "序号", "XH", -2, "");
						base.AddColumn(this.dgDataShow, "项目名称", "MeasureItemName", -2, "");
						base.AddColumn(this.dgDataShow, "不符合原因", "ErrorType", -2, "");
						base.AddColumn(this.dgDataShow, "错误定位", "ErrorDescription", -2, "");
						base.AddColumn(this.dgDataShow, "错误项", "ErrorContent", -2, "");
						base.AddColumn(this.dgDataShow, "正确项", "RightContent", -2, "");
					}
					else if (TableName == "PingBiao_Eval_OtherAccordCheck")
					{
						base.AddColumn(this.dgDataShow, "单位工程编号", "DanWeiGCNo", -2, "");
						base.AddColumn(this.dgDataShow, "单位工程名称", "DanWeiGCName", -2, "");
						base.AddColumn(this.dgDataShow, "序号", "XH", -2, "");
						base.AddColumn(this.dgDataShow, "清单项名称", "ItemName", -2, "");
						base.AddColumn(this.dgDataShow, "不符合原因", "ErrorType", -2, "");
						base.AddColumn(this.dgDataShow, "错误定位", "ErrorDescription", -2, "");
						base.AddColumn(this.dgDataShow, "错误项", "ErrorContent", -2, "");
						base.AddColumn(this.dgDataShow, "正确项", "RightContent", -2, "");
					}
					else if (TableName == "PingBiao_Eval_QuFeiCheck")
					{
						base.AddColumn(this.dgDataShow, "单位工程编号", "DanWeiGCNo", -2, "");
						base.AddColumn(this.dgDataShow, "单位工程名称", "DanWeiGCName", -2, "");
						base.AddColumn(this.dgDataShow, "序号", "FeiyongxLb", -2, "");
						base.AddColumn(this.dgDataShow, "费用项目", "QuFeiName", -2, "");
						base.AddColumn(this.dgDataShow, "取费基数", "FeiYongPrice", -2, "");
						base.AddColumn(this.dgDataShow, "费率(%)", "FeiLv", -2, "N4");
						base.AddColumn(this.dgDataShow, "投标金额", "TouBiaoPriced", -2, "");
						base.AddColumn(this.dgDataShow, "规定费率", "GuiDingFl", -2, "N4");
						base.AddColumn(this.dgDataShow, "计算金额", "CalPrice", -2, "");
					}
					else if (TableName == "PingBiao_Eval_MathErrors")
					{
						base.AddColumn(this.dgDataShow, "单位工程编号", "DanWeiGCNo", -2, "");
						base.AddColumn(this.dgDataShow, "单位工程名称", "DanWeiGCName", -2, "");
						base.AddColumn(this.dgDataShow, "错误类型", "Formula", -2, "");
						base.AddColumn(this.dgDataShow, "错误定位", "ErrorDW", -2, "");
						base.AddColumn(this.dgDataShow, "错误信息", "TSXX", -2, "");
						base.AddColumn(this.dgDataShow, "投标金额", "TotalPrice", -2, "");
						base.AddColumn(this.dgDataShow, "计算金额", "CalTotalPrice", -2, "");
					}
				}
				else if (tp == 1)
				{
					where = " where  DanWeiGcNo='" + (this.cbxDWGC.SelectedValue?.ToString() ?? "").Replace("'", "''") + "'";
					// The filter set just above matches DanWeiGcNo to the selected unit project.
					// Quotes are doubled so a value such as A'1 stays inside the literal as A''1.
					// With nothing selected, the filter compares against an empty string.
					if (TableName == "PingBiao_ZB_QingDanItem")
					{
						base.AddColumn(this.dgDataShow, "序号", "Row_id", 50, "");
						base.AddColumn(this.dgDataShow, "清单编码", "QingDanNO", 100, "");
						base.AddColumn(this.dgDataShow, "项目名称", "QingDanName", 100, "");
						base.AddColumn(this.dgDataShow, "项目特征", "XiangMuTZ", -2, "");
						base.AddColumn(this.dgDataShow, "计量单位", "Unit", 60, "");
						base.AddColumn(this.dgDataShow, "工程数量", "Quantity", 100, "0.000");
						base.AddColumn(this.dgDataShow, "综合单价", "ZongheUnitPrice", 60, "");
						base.AddColumn(this.dgDataShow, "其中：暂估价", "zgj", 70, "");
					}
					else if (TableName == "PingBiao_ZB_MeasureItem_Main")
					{
						TableName = "PingBiao_ZB_MeasureItem_Main";
						base.AddColumn(this.dgDataShow, "序号", "xh", 50, "");
						base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
						base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
						base.AddColumn(this.dgDataShow, "项目名称", "MC", -2, "");
						base.AddColumn(this.dgDataShow, "计算基础", "jsjc", 150, "");
						base.AddColumn(this.dgDataShow, "费率(%)", "fl", 100, "");
						base.AddColumn(this.dgDataShow, "金额(元)", "Quantity", 100, "");
					}
					else if (TableName == "PingBiao_ZB_MeasureItem")
					{
						base.AddColumn(this.dgDataShow, "序号", "Row_ID", 50, "");
						base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
						base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
						base.AddColumn(this.dgDataShow, "项目编码", "MeasureItemID", 100, "");
						base.AddColumn(this.dgDataShow, "项目名称", "MeasureItemName", -2, "");
						base.AddColumn(this.dgDataShow, "项目特征描述", "Xmtz", -2, "");
						base.AddColumn(this.dgDataShow, "单位", "Unit", 50, "");
						base.AddColumn(this.dgDataShow, "工程量", "Quantity", 100, "");
						base.AddColumn(this.dgDataShow, "金额(元)", "", 100, "");
					}
					else if (TableName == "PingBiao_ZB_OtherItem")
					{
						base.AddColumn(this.dgDataShow, "序号", "OrderNum", 100, "");
						base.AddColumn(this.dgDataShow, "项目名称", "OtherItemName", -2, "");
						base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
						base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
						base.AddColumn(this.dgDataShow, "计量单位", "DW", 100, "");
						base.AddColumn(this.dgDataShow, "金额(元)", "TotalPrice", 100, "");
						base.AddColumn(this.dgDataShow, "备注", "Remark", -2, "");
					}
					else if (TableName == "PingBiao_ZB_ZanLieJEMX")
					{
						base.AddColumn(this.dgDataShow, "序号", "xh", 100, "");
						base.AddColumn(this.dgDataShow, "项目名称", "mc", -2, "");
						base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
						base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
						base.AddColumn(this.dgDataShow, "计量单位", "dw", 100, "");
						base.AddColumn(this.dgDataShow, "暂定金额(元)", "zdje", 100, "");
						base.AddColumn(this.dgDataShow, "备注", "bz", -2, "");
					}
					else if (TableName == "PingBiao_ZB_CaiLiaoZGMX")
					{
						base.AddColumn(this.dgDataShow, "序号", "xh", 100, "");
						base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
						base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
						base.AddColumn(this.dgDataShow, "材料、名称、规格型号", "mc", 200, "");
						base.AddColumn(this.dgDataShow, "计量单位", "dw", 100, "");
						base.AddColumn(this.dgDataShow, "单价(元)", "dj", 100, "");
						base.AddColumn(this.dgDataShow, "备注", "bz", -2, "");
					}
					else if (TableName == "PingBiao_ZB_ZhuanYeGCZGJ")
					{
						base.AddColumn(this.dgDataShow, "序号", "xh", 100, "");
						base.AddColumn(this.dgDataShow, "工程名称", "mc", 100, "");
						base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
						base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
						base.AddColumn(this.dgDataShow, "工程内容", "gcnr", -2, "");
						base.AddColumn(this.dgDataShow, "金额(元)", "je", 100, "");
						base.AddColumn(this.dgDataShow, "备注", "bz", -2, "");
					}
					else if (TableName == "PingBiao_ZB_JiRiGMX")
					{
						base.AddColumn(this.dgDataShow, "序号", "xh", 100, "");
						base.AddColumn(this.dgDataShow, "名称", "mc", -2, "");
						base.AddColumn(this.dgDataShow, "单位", "dw", 50, "");
						base.AddColumn(this.dgDataShow, "暂定数量", "zdsl", 100, "");
						base.AddColumn(this.dgDataShow, "暂定数量(确认)", "zdsl_ok", 100, "");
						base.AddColumn(this.dgDataShow, "综合单价", "zhdj", 100, "");
						base.AddColumn(this.dgDataShow, "综合单价(确认)", "zhdj_ok", 100, "");
						base.AddColumn(this.dgDataShow, "合价", "zhhj", 100, "");
						base.AddColumn(this.dgDataShow, "合价(确认)", "zhhj_ok", 100, "");
					}
					else if (TableName == "PingBiao_ZB_ZongChengBFWFMX")
					{
						base.AddColumn(this.dgDataShow, "序号", "xh", 50, "");
						base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
						base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
						base.AddColumn(this.dgDataShow, "工程名称", "mc", 100, "");
						base.AddColumn(this.dgDataShow, "项目价值(元)", "xmjz", 100, "");
						base.AddColumn(this.dgDataShow, "服务内容", "fwnr", -2, "");
						base.AddColumn(this.dgDataShow, "费率(%)", "fl", 100, "");
						base.AddColumn(this.dgDataShow, "金额(元)", "je", 100, "");
					}
					else if (TableName == "PingBiao_ZB_JiaGongCL")
					{
						base.AddColumn(this.dgDataShow, "序号", "xh", 50, "");
						base.AddColumn(this.dgDataShow, "材料编码", "clbm", 100, "");
						base.AddColumn(this.dgDataShow, "材料名称", "mc", 100, "");
						base.AddColumn(this.dgDataShow, "规格、型号等特殊要求", "ggxh", -2, "");
						base.AddColumn(this.dgDataShow, "单位", "dw", 50, "");
						base.AddColumn(this.dgDataShow, "数量", "sl", 50, "");
						base.AddColumn(this.dgDataShow, "单价(元)", "dj", 100, "");
						base.AddColumn(this.dgDataShow, "合价(元)", "hj", 100, "");
						base.AddColumn(this.dgDataShow, "备注", "bz", -2, "");
					}
					else if (TableName == "PingBiao_TouBiao_DetailBaoJia")
					{
						base.AddColumn(this.dgDataShow, "序号", "Row_ID", 50, "");
						base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
						base.AddColumn(this.dgDataShow, "投标总价", "TouBiaoTotal", 100, "");
						base.AddColumn(this.dgDataShow, "清单总价", "QingDanTotal", 100, "");
						base.AddColumn(this.dgDataShow, "措施总价", "MeasureTotal", 100, "");
						base.AddColumn(this.dgDataShow, "其它总价", "OtherTotal", 100, "");
						base.AddColumn(this.dgDataShow, "规费总价", "GuiFeiTotal", 100, "");
						base.AddColumn(this.dgDataShow, "税金总价", "ShuiJinTotal", 100, "");
						base.AddColumn(this.dgDataShow, "质量承诺", "zhiliangcn", -2, "");
					}
				}
				else if (tp == 2)
				{
					where = " where  DanWeiGcNo='" + (this.cbxDWGC.SelectedValue?.ToString() ?? "").Replace("'", "''") + "'";
					// tp 2 sets the same unit-project filter, but DetailBaoJia replaces it with
					// "OrderNum<>1 order by Row_id ASC", so that view lists every unit project
					// except OrderNum 1.
					if (TableName == "PingBiao_TouBiao_DetailBaoJia")
					{
						where = " where OrderNum<>1 order by Row_id ASC";
						base.AddColumn(this.dgDataShow, "序号", "Row_id", 50, "");
						base.AddColumn(this.dgDataShow, "单位工程名称", "DanWeiGcName", -2, "");
						base.AddColumn(this.dgDataShow, "金额(元)", "TouBiaoTotal", 100, "");
						base.AddColumn(this.dgDataShow, "暂估价", "TemporaryRate", 100, "");
						base.AddColumn(this.dgDataShow, "安全文明施费(元)", "SafeCivilizationCost", 150, "");
						base.AddColumn(this.dgDataShow, "规费(元)", "GuiFeiTotal", 150, "");
					}
					else if (TableName == "PingBiao_TB_FywjMx")
					{
						base.AddColumn(this.dgDataShow, "序号", "xh", 50, "");
						base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", -2, "");
						base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
						base.AddColumn(this.dgDataShow, "汇总内容", "mc", -2, "");
						base.AddColumn(this.dgDataShow, "金额(元)", "je", 150, "");
						base.AddColumn(this.dgDataShow, "其中：暂估价(元)", "zgj", 150, "");
					}
					else if (TableName == "PingBiao_TB_QingDanItem")
					{
						base.AddColumn(this.dgDataShow, "序号", "Row_id", 50, "");
						base.AddColumn(this.dgDataShow, "清单编码", "QingDanNO", 100, "");
						base.AddColumn(this.dgDataShow, "项目名称", "QingDanName", 100, "");
						base.AddColumn(this.dgDataShow, "项目特征", "XiangMuTZ", -2, "");
						base.AddColumn(this.dgDataShow, "计量单位", "Unit", 50, "");
						base.AddColumn(this.dgDataShow, "工程数量", "Quantity", 100, "");
						base.AddColumn(this.dgDataShow, "综合单价", "ZongheUnitPrice", 100, "");
						base.AddColumn(this.dgDataShow, "其中：暂估价", "zgj", 100, "");
					}
					else if (TableName == "PingBiao_TB_Csxm1Mx")
					{
						base.AddColumn(this.dgDataShow, "序号", "Xh", 50, "");
						base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
						base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
						base.AddColumn(this.dgDataShow, "项目名称", "Mc_OK", -2, "");
						base.AddColumn(this.dgDataShow, "计算基础", "jsjc", 150, "");
						base.AddColumn(this.dgDataShow, "费率(%)", "fl", 100, "");
						base.AddColumn(this.dgDataShow, "暂估价", "zgj", 100, "");
						base.AddColumn(this.dgDataShow, "金额(元)", "je", 100, "");
					}
					else if (TableName == "PingBiao_TB_MeasureItem")
					{
						base.AddColumn(this.dgDataShow, "序号", "Row_ID", 50, "");
						base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
						base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
						base.AddColumn(this.dgDataShow, "项目编码", "MeasureItemID", 100, "");
						base.AddColumn(this.dgDataShow, "项目名称", "MeasureItemName", -2, "");
						base.AddColumn(this.dgDataShow, "项目特征描述", "Xmtz", -2, "");
						base.AddColumn(this.dgDataShow, "单位", "Unit", 50, "");
						base.AddColumn(this.dgDataShow, "工程量", "OrderNum", 100, "");
						base.AddColumn(this.dgDataShow, "暂估价", "zgj", 100, "");
						base.AddColumn(this.dgDataShow, "金额(元)", "Quantity", 100, "");
					}
					else if (TableName == "PingBiao_TB_OtherItem")
					{
						base.AddColumn(this.dgDataShow, "序号", "OrderNum", 100, "");
						base.AddColumn(this.dgDataShow, "项目名称", "OtherItemName", -2, "");
						base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
						base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
						base.AddColumn(this.dgDataShow, "计量单位", "DW", 100, "");
						base.AddColumn(this.dgDataShow, "金额(元)", "TotalPrice", 100, "");
						base.AddColumn(this.dgDataShow, "备注", "Remark", -2, "");
					}
					else if (TableName == "PingBiao_TB_ZanLieJEMX")
					{
						base.AddColumn(this.dgDataShow, "序号", "xh", 100, "");
						base.AddColumn(this.dgDataShow, "项目名称", "mc", -1, "");
						base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
						base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
						base.AddColumn(this.dgDataShow, "计量单位", "dw", 100, "");
						base.AddColumn(this.dgDataShow, "暂定金额(元)", "zdje", 100, "");
						base.AddColumn(this.dgDataShow, "备注", "bz", -2, "");
					}
					else if (TableName == "PingBiao_TB_CaiLiaoZGMX")
					{
						base.AddColumn(this.dgDataShow, "序号", "xh", 100, "");
						base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", -2, "");
						base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
						base.AddColumn(this.dgDataShow, "材料名称", "mc", 200, "");
						base.AddColumn(this.dgDataShow, "规格型号等要求", "Ggxh", 100, "");
						base.AddColumn(this.dgDataShow, "计量单位", "dw", 100, "");
						base.AddColumn(this.dgDataShow, "数量", "sl", 100, "");
						base.AddColumn(this.dgDataShow, "单价(元)", "dj", 100, "");
						base.AddColumn(this.dgDataShow, "合价(元)", "hj", 100, "");
						base.AddColumn(this.dgDataShow, "备注", "bz", -2, "");
					}
					else if (TableName == "PingBiao_TB_ZhuanYeGCZGJMX")
					{
						base.AddColumn(this.dgDataShow, "序号", "xh", 100, "");
						base.AddColumn(this.dgDataShow, "工程名称", "mc", 100, "");
						base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
						base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
						base.AddColumn(this.dgDataShow, "名称", "mc", 100, "");
						base.AddColumn(this.dgDataShow, "工程内容", "gcnr", -2, "");
						base.AddColumn(this.dgDataShow, "金额(元)", "je", 100, "");
						base.AddColumn(this.dgDataShow, "备注", "bz", -2, "");
					}
					else if (TableName == "PingBiao_TB_JiRiGMX")
					{
						base.AddColumn(this.dgDataShow, "序号", "xh", 100, "");
						base.AddColumn(this.dgDataShow, "名称", "mc", -2, "");
						base.AddColumn(this.dgDataShow, "单位", "dw", 50, "");
						base.AddColumn(this.dgDataShow, "暂定数量", "zdsl", 100, "");
						base.AddColumn(this.dgDataShow, "暂定数量(确认)", "zdsl_ok", 100, "");
						base.AddColumn(this.dgDataShow, "综合单价", "zhdj", 100, "");
						base.AddColumn(this.dgDataShow, "综合单价(确认)", "zhdj_ok", 100, "");
						base.AddColumn(this.dgDataShow, "合价", "zhhj", 100, "");
						base.AddColumn(this.dgDataShow, "合价(确认)", "zhhj_ok", 100, "");
					}
					else if (TableName == "PingBiao_TB_ZongChengBFWFMX")
					{
						base.AddColumn(this.dgDataShow, "序号", "xh", 50, "");
						base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
						base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
						base.AddColumn(this.dgDataShow, "名称", "mc", -2, "");
						base.AddColumn(this.dgDataShow, "项目价值(元)", "xmjz", 100, "");
						base.AddColumn(this.dgDataShow, "服务内容", "fwnr", -2, "");
						base.AddColumn(this.dgDataShow, "费率(%)", "fl", 100, "");
						base.AddColumn(this.dgDataShow, "金额(元)", "je", 100, "");
					}
					else if (TableName == "PingBiao_ZB_JiaGongCL")
					{
						base.AddColumn(this.dgDataShow, "序号", "xh", 50, "");
						base.AddColumn(this.dgDataShow, "材料编码", "clbm", 100, "");
						base.AddColumn(this.dgDataShow, "材料名称", "mc", 100, "");
						base.AddColumn(this.dgDataShow, "规格、型号等特殊要求", "ggxh", -2, "");
						base.AddColumn(this.dgDataShow, "单位", "dw", 50, "");
						base.AddColumn(this.dgDataShow, "数量", "sl", 50, "");
						base.AddColumn(this.dgDataShow, "单价(元)", "dj", 100, "");
						base.AddColumn(this.dgDataShow, "合价(元)", "hj", 100, "");
						base.AddColumn(this.dgDataShow, "备注", "bz", -2, "");
					}
					else if (TableName == "PingBiao_TB_FeiYongWJ")
					{
						base.AddColumn(this.dgDataShow, "序号", "Row_ID", 50, "");
						base.AddColumn(this.dgDataShow, "项目名称", "FeiYongName", 100, "");
						base.AddColumn(this.dgDataShow, "计算基础", "JsJc", 100, "");
						base.AddColumn(this.dgDataShow, "费率(%)", "FeiLv", 100, "");
						base.AddColumn(this.dgDataShow, "金额(元)", "TotalPrice", -2, "");
					}
				}
				// With automatic columns off, only the columns added above appear, each bound
				// through its data property name.
				this.dgDataShow.AutoGenerateColumns = false;
				// TableName and the filter are joined with a space; with an empty filter the query
				// is just "select * from " plus the table name.
				DataView dataView = db.ExecuteDataView("select * from " + TableName + " " + where);
				base.ReplaceErrorTypeCode(dataView);
				// Rows grow to fit their tallest cell, which matters for the long text columns
				// such as the item feature and error text.
				this.dgDataShow.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
				// The edits below change rows of the already bound view, so the grid shows the
				// edited values.
				this.dgDataShow.DataSource = dataView;
				// "<br/>" markers in ErrorType are removed from the view's rows in memory only;
				// for example "A<br/>B" shows as "AB".
				if (TableName == "PingBiao_Eval_OtherAccordCheck")
				{
					for (int i = 0; i < dataView.Count; i++)
					{
						string text2 = dataView[i]["ErrorType"].ToString();
						if (text2.Contains("<br/>"))
						{
							text2 = text2.Replace("<br/>", "");
							dataView[i]["ErrorType"] = text2;
						}
					}
					return;
				}
				if (TableName == "PingBiao_Eval_QuFeiCheck")
				{
					for (int j = 0; j < dataView.Table.Columns.Count; j++)
					{
						if (dataView.Table.Columns[j].ColumnName == "FeiLv" || dataView.Table.Columns[j].ColumnName == "GuiDingFl")
						{
							for (int k = 0; k < dataView.Count; k++)
							{
								dataView[k][j] = Convert.ToDouble(dataView[k][j]) * 100.0;
							}
						}
					}
					// A row turns red when TiaoZhengPrice parses to a nonzero number or when IsOK
					// is "0". For example "12.5" is red, while an empty or unparsable value falls
					// back to the IsOK test. Setting SelectionForeColor too keeps the row red
					// while it is selected.
					foreach (DataGridViewRow dataGridViewRow in this.dgDataShow.Rows)
					{
						string text3 = ((DataRowView)dataGridViewRow.DataBoundItem)["TiaoZhengPrice"].ToString();
						double num = 0.0;
						if ((double.TryParse(text3, out num) && (num > 0.0 || num < 0.0)) || ((DataRowView)dataGridViewRow.DataBoundItem)["IsOK"].ToString() == "0")
						{
							DataGridViewCellStyle defaultCellStyle = dataGridViewRow.DefaultCellStyle;
							Color foreColor = Color.Red;
							dataGridViewRow.DefaultCellStyle.ForeColor = foreColor;
							defaultCellStyle.SelectionForeColor = foreColor;
						}
					}
					return;
				}
				// The bound ZongHeUnitPrice is overwritten with Quantity times ZongHeUnitPrice,
				// and an unparsable value counts as 0; for example 2 and 150 give 300. The change
				// stays in the in-memory view.
				if (TableName == "PingBiao_TB_MeasureItem")
				{
					foreach (DataRowView dataRowView in dataView)
					{
						double num2 = 0.0;
						double.TryParse(dataRowView["Quantity"].ToString(), out num2);
						double num3 = 0.0;
						double.TryParse(dataRowView["ZongHeUnitPrice"].ToString(), out num3);
						dataRowView["ZongHeUnitPrice"] = num2 * num3;
					}
					return;
				}
			}
			else
			{
				// Lishui repeats the same table layouts, but with a six-line summary and a
				// narrower fee highlight.
				if (this.TBContext.DQInfo.Equals("DQLiShui"))
				{
					if (string.IsNullOrEmpty(TableName))
					{
						return;
					}
					string where = "";
					this.dgDataShow.Columns.Clear();
					if (tp == 0 || tp == -1)
					{
						this.table = new DataTable();
						this.table.Columns.Add("Name");
						this.table.Columns.Add("Value");
						if (TableName == "QBHZ")
						{
							// With no imported bids every summary row shows "-"; for XMType "1"
							// the Lishui summary adds the zero-price, measure-item and fee checks
							// to the three shared ones.
							if (db.ExecuteToInt("select count(1) from pingbiao_kaibiaotoubiao") == 0)
							{
								if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
								{
									this.AddRow("清单符合性检查错误：", "-");
									this.AddRow("清单单价为零检查错误：", "-");
									this.AddRow("措施项目符合性检查错误：", "-");
									this.AddRow("其他项目符合性检查错误：", "-");
									this.AddRow("取费检查错误：", "-");
									this.AddRow("计算错误检查：", "-");
								}
								else if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "2" || this.TBContext.ProjectFileInfo.CurrentProject.XMType == "5")
								{
									this.AddRow("计算错误检查：", "-");
								}
							}
							else
							{
								if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
								{
									string text = "select count(1) from PingBiao_Eval_QingDanAccordCheck";
									this.txtQDFHX = db.ExecuteToString(text);
									this.AddRow("清单符合性检查错误：", this.txtQDFHX);
									// This counts zero-price bid items with the same condition the
									// PingBiao_TB_QingDanItem view filters on, so the number
									// matches that view's row count.
									text = "select count(1) from PingBiao_TB_QingDanItem where ZongHeUnitPrice=0";
									this.txtQDDJ = db.ExecuteToString(text);
									this.AddRow("清单单价为零检查错误：", this.txtQDDJ);
									text = "select count(1) from PingBiao_Eval_MeasureAccordCheck";
									this.txtCSXM = db.ExecuteToString(text);
									this.AddRow("措施项目符合性检查错误：", this.txtCSXM);
									text = "select count(1) from PingBiao_Eval_OtherAccordCheck";
									this.txtQTXM = db.ExecuteToString(text);
									this.AddRow("其他项目符合性检查错误：", this.txtQTXM);
									// The fee count uses the same nonzero TiaoZhengPrice or IsOK
									// '0' test as the red rows, but it covers every fee item,
									// while the red highlight in this region is limited to five
									// named items.
									text = "select count(1) from PingBiao_Eval_QuFeiCheck where TiaoZhengPrice<>0 or IsOK='0'";
									this.txtQF = db.ExecuteToString(text);
									this.AddRow("取费检查错误：", this.txtQF);
									text = "select count(1) from PingBiao_Eval_MathErrors";
									this.txtJS = db.ExecuteToString(text);
									this.AddRow("计算错误检查：", this.txtJS);
								}
								else if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "2" || this.TBContext.ProjectFileInfo.CurrentProject.XMType == "5")
								{
									string text2 = "select count(1) from PingBiao_Eval_MathErrors";
									this.txtJS = db.ExecuteToString(text2);
									this.AddRow("计算错误检查：", this.txtJS);
								}
							}
							return;
						}
						if (TableName == "PingBiao_Eval_QingDanAccordCheck")
						{
							base.AddColumn(this.dgDataShow, "单位工程编号", "DanWeiGCNo", -2, "");
							base.AddColumn(this.dgDataShow, "单位工程名称", "DanWeiGCName", -2, "");
							base.AddColumn(this.dgDataShow, "清单项编码", "QingDanNO", -2, "");
							base.AddColumn(this.dgDataShow, "清单项名称", "QingDanName", -2, "");
							base.AddColumn(this.dgDataShow, "不符合原因", "ErrorType", -2, "");
							base.AddColumn(this.dgDataShow, "错误项", "ErrorContent", -2, "");
							base.AddColumn(this.dgDataShow, "正确项", "RightContent", -2, "");
						}
						else if (TableName == "PingBiao_TB_QingDanItem")
						{
							where = "where ZongHeUnitPrice=0 ORDER BY danweiname,DanWeiGCNo";
							base.AddColumn(this.dgDataShow, "单位工程编号", "DanWeiGCNo", -2, "");
							base.AddColumn(this.dgDataShow, "单位工程名称", "DanWeiGCName", -2, "");
							base.AddColumn(this.dgDataShow, "清单项编码", "QingDanNO", -2, "");
							base.AddColumn(this.dgDataShow, "清单项名称", "QingDanName", -2, "");
							base.AddColumn(this.dgDataShow, "数量", "Quantity", -2, "");
							base.AddColumn(this.dgDataShow, "单位", "Unit", -2, "");
							base.AddColumn(this.dgDataShow, "综合单价", "ZongHeUnitPrice", -2, "C2");
						}
						else if (TableName == "PingBiao_Eval_MeasureAccordCheck")
						{
							base.AddColumn(this.dgDataShow, "单位工程编号", "DanWeiGCNo", -2, "");
							base.AddColumn(this.dgDataShow, "单位工程名称", "DanWeiGCName", -2, "");
							base.AddColumn(this.dgDataShow, "序号", "XH", -2, "");
							base.AddColumn(this.dgDataShow, "项目名称", "MeasureItemName", -2, "");
							base.AddColumn(this.dgDataShow, "不符合原因", "ErrorType", -2, "");
							base.AddColumn(this.dgDataShow, "错误定位", "ErrorDescription", -2, "");
							base.AddColumn(this.dgDataShow, "错误项", "ErrorContent", -2, "");
							base.AddColumn(this.dgDataShow, "正确项", "RightContent", -2, "");
						}
						else if (TableName == "PingBiao_Eval_OtherAccordCheck")
						{
							base.AddColumn(this.dgDataShow, "单位工程编号", "DanWeiGCNo", -2, "");
							base.AddColumn(this.dgDataShow, "单位工程名称", "DanWeiGCName", -2, "");
							base.AddColumn(this.dgDataShow, "序号", "XH", -2, "");
							base.AddColumn(this.dgDataShow, "清单项名称", "ItemName", -2, "");
							base.AddColumn(this.dgDataShow, "不符合原因", "ErrorType", -2, "");
							base.AddColumn(this.dgDataShow, "错误定位", "ErrorDescription", -2, "");
							base.AddColumn(this.dgDataShow, "错误项", "ErrorContent", -2, "");
							base.AddColumn(this.dgDataShow, "正确项", "RightContent", -2, "");
						}
						else if (TableName == "PingBiao_Eval_QuFeiCheck")
						{
							base.AddColumn(this.dgDataShow, "单位工程编号", "DanWeiGCNo", -2, "");
							base.AddColumn(this.dgDataShow, "单位工程名称", "DanWeiGCName", -2, "");
							base.AddColumn(this.dgDataShow, "序号", "FeiyongxLb", -2, "");
							base.AddColumn(this.dgDataShow, "费用项目", "QuFeiName", -2, "");
							base.AddColumn(this.dgDataShow, "取费基数", "FeiYongPrice", -2, "");
							base.AddColumn(this.dgDataShow, "费率(%)", "FeiLv", -2, "N4");
							base.AddColumn(this.dgDataShow, "投标金额", "TouBiaoPriced", -2, "");
							base.AddColumn(this.dgDataShow, "规定费率", "GuiDingFl", -2, "N4");
							base.AddColumn(this.dgDataShow, "计算金额", "CalPrice", -2, "");
						}
						else if (TableName == "PingBiao_Eval_MathErrors")
						{
							base.AddColumn(this.dgDataShow, "单位工程编号", "DanWeiGCNo", -2, "");
							base.AddColumn(this.dgDataShow, "单位工程名称", "DanWeiGCName", -2, "");
							base.AddColumn(this.dgDataShow, "错误类型", "Formula", -2, "");
							base.AddColumn(this.dgDataShow, "错误定位", "ErrorDW", -2, "");
							base.AddColumn(this.dgDataShow, "错误信息", "TSXX", -2, "");
							base.AddColumn(this.dgDataShow, "投标金额", "TotalPrice", -2, "");
							base.AddColumn(this.dgDataShow, "计算金额", "CalTotalPrice", -2, "");
						}
					}
					else if (tp == 1)
					{
						where = " where  DanWeiGcNo='" + (this.cbxDWGC.SelectedValue?.ToString() ?? "").Replace("'", "''") + "'";
						if (TableName == "PingBiao_ZB_QingDanItem")
						{
							base.AddColumn(this.dgDataShow, "序号", "Row_id", 50, "");
							base.AddColumn(this.dgDataShow, "清单编码", "QingDanNO", 100, "");
							base.AddColumn(this.dgDataShow, "项目名称", "QingDanName", 100, "");
							base.AddColumn(this.dgDataShow, "项目特征", "XiangMuTZ", -2, "");
							base.AddColumn(this.dgDataShow, "计量单位", "Unit", 60, "");
							base.AddColumn(this.dgDataShow, "工程数量", "Quantity", 100, "0.000");
							base.AddColumn(this.dgDataShow, "综合单价", "ZongheUnitPrice", 60, "");
							base.AddColumn(this.dgDataShow, "其中：暂估价", "zgj", 70, "");
						}
						else if (TableName == "PingBiao_ZB_MeasureItem_Main")
						{
							TableName = "PingBiao_ZB_MeasureItem_Main";
							base.AddColumn(this.dgDataShow, "序号", "xh", 50, "");
							base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
							base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
							base.AddColumn(this.dgDataShow, "项目名称", "MC", -2, "");
							base.AddColumn(this.dgDataShow, "计算基础", "jsjc", 150, "");
							base.AddColumn(this.dgDataShow, "费率(%)", "fl", 100, "");
							base.AddColumn(this.dgDataShow, "金额(元)", "Quantity", 100, "");
						}
						else if (TableName == "PingBiao_ZB_MeasureItem")
						{
							base.AddColumn(this.dgDataShow, "序号", "Row_ID", 50, "");
							base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
							base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
							base.AddColumn(this.dgDataShow, "项目编码", "MeasureItemID", 100, "");
							base.AddColumn(this.dgDataShow, "项目名称", "MeasureItemName", -2, "");
							base.AddColumn(this.dgDataShow, "项目特征描述", "Xmtz", -2, "");
							base.AddColumn(this.dgDataShow, "单位", "Unit", 50, "");
							base.AddColumn(this.dgDataShow, "工程量", "Quantity", 100, "");
							base.AddColumn(this.dgDataShow, "金额(元)", "", 100, "");
						}
						else if (TableName == "PingBiao_ZB_OtherItem")
						{
							base.AddColumn(this.dgDataShow, "序号", "OrderNum", 100, "");
							base.AddColumn(this.dgDataShow, "项目名称", "OtherItemName", -2, "");
							base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
							base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
							base.AddColumn(this.dgDataShow, "计量单位", "DW", 100, "");
							base.AddColumn(this.dgDataShow, "金额(元)", "TotalPrice", 100, "");
							base.AddColumn(this.dgDataShow, "备注", "Remark", -2, "");
						}
						else if (TableName == "PingBiao_ZB_ZanLieJEMX")
						{
							base.AddColumn(this.dgDataShow, "序号", "xh", 100, "");
							base.AddColumn(this.dgDataShow, "项目名称", "mc", -2, "");
							base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
							base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
							base.AddColumn(this.dgDataShow, "计量单位", "dw", 100, "");
							base.AddColumn(this.dgDataShow, "暂定金额(元)", "zdje", 100, "");
							base.AddColumn(this.dgDataShow, "备注", "bz", -2, "");
						}
						else if (TableName == "PingBiao_ZB_CaiLiaoZGMX")
						{
							base.AddColumn(this.dgDataShow, "序号", "xh", 100, "");
							base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
							base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
							base.AddColumn(this.dgDataShow, "材料、名称、规格型号", "mc", 200, "");
							base.AddColumn(this.dgDataShow, "计量单位", "dw", 100, "");
							base.AddColumn(this.dgDataShow, "单价(元)", "dj", 100, "");
							base.AddColumn(this.dgDataShow, "备注", "bz", -2, "");
						}
						else if (TableName == "PingBiao_ZB_ZhuanYeGCZGJ")
						{
							base.AddColumn(this.dgDataShow, "序号", "xh", 100, "");
							base.AddColumn(this.dgDataShow, "工程名称", "mc", 100, "");
							base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
							base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
							base.AddColumn(this.dgDataShow, "工程内容", "gcnr", -2, "");
							base.AddColumn(this.dgDataShow, "金额(元)", "je", 100, "");
							base.AddColumn(this.dgDataShow, "备注", "bz", -2, "");
						}
						else if (TableName == "PingBiao_ZB_JiRiGMX")
						{
							base.AddColumn(this.dgDataShow, "序号", "xh", 100, "");
							base.AddColumn(this.dgDataShow, "名称", "mc", -2, "");
							base.AddColumn(this.dgDataShow, "单位", "dw", 50, "");
							base.AddColumn(this.dgDataShow, "暂定数量", "zdsl", 100, "");
							base.AddColumn(this.dgDataShow, "暂定数量(确认)", "zdsl_ok", 100, "");
							base.AddColumn(this.dgDataShow, "综合单价", "zhdj", 100, "");
							base.AddColumn(this.dgDataShow, "综合单价(确认)", "zhdj_ok", 100, "");
							base.AddColumn(this.dgDataShow, "合价", "zhhj", 100, "");
							base.AddColumn(this.dgDataShow, "合价(确认)", "zhhj_ok", 100, "");
						}
						else if (TableName == "PingBiao_ZB_ZongChengBFWFMX")
						{
							base.AddColumn(this.dgDataShow, "序号", "xh", 50, "");
							base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
							base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
							base.AddColumn(this.dgDataShow, "工程名称", "mc", 100, "");
							base.AddColumn(this.dgDataShow, "项目价值(元)", "xmjz", 100, "");
							base.AddColumn(this.dgDataShow, "服务内容", "fwnr", -2, "");
							base.AddColumn(this.dgDataShow, "费率(%)", "fl", 100, "");
							base.AddColumn(this.dgDataShow, "金额(元)", "je", 100, "");
						}
						else if (TableName == "PingBiao_ZB_JiaGongCL")
						{
							base.AddColumn(this.dgDataShow, "序号", "xh", 50, "");
							base.AddColumn(this.dgDataShow, "材料编码", "clbm", 100, "");
							base.AddColumn(this.dgDataShow, "材料名称", "mc", 100, "");
							base.AddColumn(this.dgDataShow, "规格、型号等特殊要求", "ggxh", -2, "");
							base.AddColumn(this.dgDataShow, "单位", "dw", 50, "");
							base.AddColumn(this.dgDataShow, "数量", "sl", 50, "");
							base.AddColumn(this.dgDataShow, "单价(元)", "dj", 100, "");
							base.AddColumn(this.dgDataShow, "合价(元)", "hj", 100, "");
							base.AddColumn(this.dgDataShow, "备注", "bz", -2, "");
						}
						else if (TableName == "PingBiao_TouBiao_DetailBaoJia")
						{
							base.AddColumn(this.dgDataShow, "序号", "Row_ID", 50, "");
							base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
							base.AddColumn(this.dgDataShow, "投标总价", "TouBiaoTotal", 100, "");
							base.AddColumn(this.dgDataShow, "清单总价", "QingDanTotal", 100, "");
							base.AddColumn(this.dgDataShow, "措施总价", "MeasureTotal", 100, "");
							base.AddColumn(this.dgDataShow, "其它总价", "OtherTotal", 100, "");
							base.AddColumn(this.dgDataShow, "规费总价", "GuiFeiTotal", 100, "");
							base.AddColumn(this.dgDataShow, "税金总价", "ShuiJinTotal", 100, "");
							base.AddColumn(this.dgDataShow, "质量承诺", "zhiliangcn", -2, "");
						}
					}
					else if (tp == 2)
					{
						where = " where  DanWeiGcNo='" + (this.cbxDWGC.SelectedValue?.ToString() ?? "").Replace("'", "''") + "'";
						if (TableName == "PingBiao_TouBiao_DetailBaoJia")
						{
							where = " where OrderNum<>1 order by Row_id ASC";
							base.AddColumn(this.dgDataShow, "序号", "Row_id", 50, "");
							base.AddColumn(this.dgDataShow, "单位工程名称", "DanWeiGcName", -2, "");
							base.AddColumn(this.dgDataShow, "金额(元)", "TouBiaoTotal", 100, "");
							base.AddColumn(this.dgDataShow, "暂估价", "TemporaryRate", 100, "");
							base.AddColumn(this.dgDataShow, "安全文明施费(元)", "SafeCivilizationCost", 150, "");
							base.AddColumn(this.dgDataShow, "规费(元)", "GuiFeiTotal", 150, "");
						}
						else if (TableName == "PingBiao_TB_FywjMx")
						{
							base.AddColumn(this.dgDataShow, "序号", "xh", 50, "");
							base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", -2, "");
							base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
							base.AddColumn(this.dgDataShow, "汇总内容", "mc", -2, "");
							base.AddColumn(this.dgDataShow, "金额(元)", "je", 150, "");
							base.AddColumn(this.dgDataShow, "其中：暂估价(元)", "zgj", 150, "");
						}
						else if (TableName == "PingBiao_TB_QingDanItem")
						{
							base.AddColumn(this.dgDataShow, "序号", "Row_id", 50, "");
							base.AddColumn(this.dgDataShow, "清单编码", "QingDanNO", 100, "");
							base.AddColumn(this.dgDataShow, "项目名称", "QingDanName", 100, "");
							base.AddColumn(this.dgDataShow, "项目特征", "XiangMuTZ", -2, "");
							base.AddColumn(this.dgDataShow, "计量单位", "Unit", 50, "");
							base.AddColumn(this.dgDataShow, "工程数量", "Quantity", 100, "");
							base.AddColumn(this.dgDataShow, "综合单价", "ZongheUnitPrice", 100, "");
							base.AddColumn(this.dgDataShow, "其中：暂估价", "zgj", 100, "");
						}
						else if (TableName == "PingBiao_TB_Csxm1Mx")
						{
							base.AddColumn(this.dgDataShow, "序号", "Xh", 50, "");
							base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
							base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
							base.AddColumn(this.dgDataShow, "项目名称", "Mc_OK", -2, "");
							base.AddColumn(this.dgDataShow, "计算基础", "jsjc", 150, "");
							base.AddColumn(this.dgDataShow, "费率(%)", "fl", 100, "");
							base.AddColumn(this.dgDataShow, "暂估价", "zgj", 100, "");
							base.AddColumn(this.dgDataShow, "金额(元)", "je", 100, "");
						}
						else if (TableName == "PingBiao_TB_MeasureItem")
						{
							base.AddColumn(this.dgDataShow, "序号", "Row_ID", 50, "");
							base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
							base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
							base.AddColumn(this.dgDataShow, "项目编码", "MeasureItemID", 100, "");
							base.AddColumn(this.dgDataShow, "项目名称", "MeasureItemName", -2, "");
							base.AddColumn(this.dgDataShow, "项目特征描述", "Xmtz", -2, "");
							base.AddColumn(this.dgDataShow, "单位", "Unit", 50, "");
							base.AddColumn(this.dgDataShow, "工程量", "OrderNum", 100, "");
							base.AddColumn(this.dgDataShow, "暂估价", "zgj", 100, "");
							base.AddColumn(this.dgDataShow, "金额(元)", "Quantity", 100, "");
						}
						else if (TableName == "PingBiao_TB_OtherItem")
						{
							base.AddColumn(this.dgDataShow, "序号", "OrderNum", 100, "");
							base.AddColumn(this.dgDataShow, "项目名称", "OtherItemName", -2, "");
							base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
							base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
							base.AddColumn(this.dgDataShow, "计量单位", "DW", 100, "");
							base.AddColumn(this.dgDataShow, "金额(元)", "TotalPrice", 100, "");
							base.AddColumn(this.dgDataShow, "备注", "Remark", -2, "");
						}
						else if (TableName == "PingBiao_TB_ZanLieJEMX")
						{
							base.AddColumn(this.dgDataShow, "序号", "xh", 100, "");
							base.AddColumn(this.dgDataShow, "项目名称", "mc", -1, "");
							base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
							base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
							base.AddColumn(this.dgDataShow, "计量单位", "dw", 100, "");
							base.AddColumn(this.dgDataShow, "暂定金额(元)", "zdje", 100, "");
							base.AddColumn(this.dgDataShow, "备注", "bz", -2, "");
						}
						else if (TableName == "PingBiao_TB_CaiLiaoZGMX")
						{
							base.AddColumn(this.dgDataShow, "序号", "xh", 100, "");
							base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", -2, "");
							base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
							base.AddColumn(this.dgDataShow, "材料名称", "mc", 200, "");
							base.AddColumn(this.dgDataShow, "规格型号等要求", "Ggxh", 100, "");
							base.AddColumn(this.dgDataShow, "计量单位", "dw", 100, "");
							base.AddColumn(this.dgDataShow, "数量", "sl", 100, "");
							base.AddColumn(this.dgDataShow, "单价(元)", "dj", 100, "");
							base.AddColumn(this.dgDataShow, "合价(元)", "hj", 100, "");
							base.AddColumn(this.dgDataShow, "备注", "bz", -2, "");
						}
						else if (TableName == "PingBiao_TB_ZhuanYeGCZGJMX")
						{
							base.AddColumn(this.dgDataShow, "序号", "xh", 100, "");
							base.AddColumn(this.dgDataShow, "工程名称", "mc", 100, "");
							base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
							base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
							base.AddColumn(this.dgDataShow, "名称", "mc", 100, "");
							base.AddColumn(this.dgDataShow, "工程内容", "gcnr", -2, "");
							base.AddColumn(this.dgDataShow, "金额(元)", "je", 100, "");
							base.AddColumn(this.dgDataShow, "备注", "bz", -2, "");
						}
						else if (TableName == "PingBiao_TB_JiRiGMX")
						{
							base.AddColumn(this.dgDataShow, "序号", "xh", 100, "");
							base.AddColumn(this.dgDataShow, "名称", "mc", -2, "");
							base.AddColumn(this.dgDataShow, "单位", "dw", 50, "");
							base.AddColumn(this.dgDataShow, "暂定数量", "zdsl", 100, "");
							base.AddColumn(this.dgDataShow, "暂定数量(确认)", "zdsl_ok", 100, "");
							base.AddColumn(this.dgDataShow, "综合单价", "zhdj", 100, "");
							base.AddColumn(this.dgDataShow, "综合单价(确认)", "zhdj_ok", 100, "");
							base.AddColumn(this.dgDataShow, "合价", "zhhj", 100, "");
							base.AddColumn(this.dgDataShow, "合价(确认)", "zhhj_ok", 100, "");
						}
						else if (TableName == "PingBiao_TB_ZongChengBFWFMX")
						{
							base.AddColumn(this.dgDataShow, "序号", "xh", 50, "");
							base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
							base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
							base.AddColumn(this.dgDataShow, "名称", "mc", -2, "");
							base.AddColumn(this.dgDataShow, "项目价值(元)", "xmjz", 100, "");
							base.AddColumn(this.dgDataShow, "服务内容", "fwnr", -2, "");
							base.AddColumn(this.dgDataShow, "费率(%)", "fl", 100, "");
							base.AddColumn(this.dgDataShow, "金额(元)", "je", 100, "");
						}
						else if (TableName == "PingBiao_ZB_JiaGongCL")
						{
							base.AddColumn(this.dgDataShow, "序号", "xh", 50, "");
							base.AddColumn(this.dgDataShow, "材料编码", "clbm", 100, "");
							base.AddColumn(this.dgDataShow, "材料名称", "mc", 100, "");
							base.AddColumn(this.dgDataShow, "规格、型号等特殊要求", "ggxh", -2, "");
							base.AddColumn(this.dgDataShow, "单位", "dw", 50, "");
							base.AddColumn(this.dgDataShow, "数量", "sl", 50, "");
							base.AddColumn(this.dgDataShow, "单价(元)", "dj", 100, "");
							base.AddColumn(this.dgDataShow, "合价(元)", "hj", 100, "");
							base.AddColumn(this.dgDataShow, "备注", "bz", -2, "");
						}
						else if (TableName == "PingBiao_TB_FeiYongWJ")
						{
							base.AddColumn(this.dgDataShow, "序号", "Row_ID", 50, "");
							base.AddColumn(this.dgDataShow, "项目名称", "FeiYongName", 100, "");
							base.AddColumn(this.dgDataShow, "计算基础", "JsJc", 100, "");
							base.AddColumn(this.dgDataShow, "费率(%)", "FeiLv", 100, "");
							base.AddColumn(this.dgDataShow, "金额(元)", "TotalPrice", -2, "");
						}
					}
					this.dgDataShow.AutoGenerateColumns = false;
					DataView dataView = db.ExecuteDataView("select * from " + TableName + " " + where);
					base.ReplaceErrorTypeCode(dataView);
					this.dgDataShow.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
					this.dgDataShow.DataSource = dataView;
					if (TableName == "PingBiao_Eval_OtherAccordCheck")
					{
						for (int i = 0; i < dataView.Count; i++)
						{
							string text2 = dataView[i]["ErrorType"].ToString();
							if (text2.Contains("<br/>"))
							{
								text2 = text2.Replace("<br/>", "");
								dataView[i]["ErrorType"] = text2;
							}
						}
						return;
					}
					if (TableName == "PingBiao_Eval_QuFeiCheck")
					{
						// For Lishui the rates are shown as stored, without the ×100 scaling, and
						// only the five listed fee items can turn red, under the same
						// TiaoZhengPrice or IsOK test.
						if (base.TBContext.DQInfo.ToLower() == "dqlishui")
						{
							foreach (DataGridViewRow dataGridViewRow in this.dgDataShow.Rows)
							{
								// Names are compared exactly, so a fee item with any other wording
								// keeps the default color.
								string text3 = ((DataRowView)dataGridViewRow.DataBoundItem)["QuFeiName"].ToString();
								if (text3 == "安全文明施工费" || text3 == "排污费、社保费、公积金" || text3 == "民工工伤保险费" || text3 == "增值税（销项税额）" || text3 == "地方水利建设基金")
								{
									string text4 = ((DataRowView)dataGridViewRow.DataBoundItem)["TiaoZhengPrice"].ToString();
									double num = 0.0;
									if ((double.TryParse(text4, out num) && (num > 0.0 || num < 0.0)) || ((DataRowView)dataGridViewRow.DataBoundItem)["IsOK"].ToString() == "0")
									{
										DataGridViewCellStyle defaultCellStyle = dataGridViewRow.DefaultCellStyle;
										Color foreColor = Color.Red;
										dataGridViewRow.DefaultCellStyle.ForeColor = foreColor;
										defaultCellStyle.SelectionForeColor = foreColor;
									}
								}
							}
							return;
						}
						for (int j = 0; j < dataView.Table.Columns.Count; j++)
						{
							if (dataView.Table.Columns[j].ColumnName == "FeiLv" || dataView.Table.Columns[j].ColumnName == "GuiDingFl")
							{
								for (int k = 0; k < dataView.Count; k++)
								{
									dataView[k][j] = Convert.ToDouble(dataView[k][j]) * 100.0;
								}
							}
						}
						foreach (DataGridViewRow dataGridViewRow in this.dgDataShow.Rows)
						{
							string text5 = ((DataRowView)dataGridViewRow.DataBoundItem)["TiaoZhengPrice"].ToString();
							double num2 = 0.0;
							if ((double.TryParse(text5, out num2) && (num2 > 0.0 || num2 < 0.0)) || ((DataRowView)dataGridViewRow.DataBoundItem)["IsOK"].ToString() == "0")
							{
								DataGridViewCellStyle defaultCellStyle2 = dataGridViewRow.DefaultCellStyle;
								Color foreColor2 = Color.Red;
								dataGridViewRow.DefaultCellStyle.ForeColor = foreColor2;
								defaultCellStyle2.SelectionForeColor = foreColor2;
							}
						}
						return;
					}
					if (TableName == "PingBiao_TB_MeasureItem")
					{
						// This is the same in-memory product as in the other region: Quantity
						// times ZongHeUnitPrice, with unparsable values counted as 0.
						foreach (DataRowView dataRowView in dataView)
						{
							double num3 = 0.0;
							double.TryParse(dataRowView["Quantity"].ToString(), out num3);
							double num4 = 0.0;
							double.TryParse(dataRowView["ZongHeUnitPrice"].ToString(), out num4);
							dataRowView["ZongHeUnitPrice"] = num3 * num4;
						}
						return;
					}
				}
				else
				{
					// Every region other than the two handled ones gets the base form's layouts.
					base.ShowTable(Title, TableName, tp, db);
				}
			}
		}
		/// <summary>
		/// Appends one Name/Value pair to table, so ShowTable must have created table first. Rows
		/// keep their call order, which is the order the page receives through InsertRow.
		/// </summary>
		private void AddRow(string Name, string Value)
		{
			DataRow dataRow = this.table.NewRow();
			dataRow[0] = Name;
			dataRow[1] = Value;
			this.table.Rows.Add(dataRow);
		}
		/// <summary>
		/// Runs the whole check against a fresh copy of the work database. It picks an Access or
		/// SQLite file by IsSpliteQB and loads an import assembly. It imports the bid list, the
		/// optional base-price list and the tender list, then loads the check assembly and runs
		/// QingBiaoReset followed by CheckItem. All calls share one connection, which is opened
		/// once and closed in finally. Errors are logged and shown, not rethrown.
		/// </summary>
		public override void CallQDCheck(string ZBQDXML, string TBQDXML, string BDQDXML, string DQInfo)
		{
			string text = "";
			try
			{
				// The same flag picks the file in webBrowser1_DocumentCompleted, so the display
				// reads the file prepared here.
				if (BasicDB.Instance.IsSpliteQB)
				{
					text = this.TBContext.TemplateTmpPath + "123.db3";
					ImportCommon.CopyDB2(text);
				}
				else
				{
					text = this.TBContext.TemplateTmpPath + "123.mdb";
					ImportCommon.CopyDB(text);
				}
			}
			catch (Exception ex)
			{
				// A copy failure ends the check before any assembly is loaded or the progress bar
				// is started.
				Golobal.Log.Error("清标出错", ex);
				MsgBox.ShowError(this.CheckName + "出错：" + ex.Message);
				return;
			}
			// The import assembly is searched for in the area's 清单 folder, then the area folder,
			// then the startup folder; the first path that exists is used.
			string text2 = Application.StartupPath + "\\" + this.TBContext.Area + "\\清单\\ElvaLio.dll";
			if (!File.Exists(text2))
			{
				text2 = Application.StartupPath + "\\" + this.TBContext.Area + "\\ElvaLio.dll";
			}
			if (!File.Exists(text2))
			{
				text2 = Application.StartupPath + "\\ElvaLio.dll";
			}
			// Collapses doubled separators that arise when Area is empty or ends with a backslash.
			// For example, "App\" + "" + "\ElvaLio.dll" gives "App\\ElvaLio.dll",
			// which becomes "App\ElvaLio.dll".
			text2 = text2.Replace("\\\\", "\\");
			if (!File.Exists(text2))
			{
				MsgBox.ShowError("转换PDF处理程序不存在!");
				return;
			}
			// The bar runs from 0 to 100. The import steps report through FireDoProcess with 0,
			// and only the final step reports 100.
			this.TBContext.FireInitProcessBar(this.CheckName, 0, 100, SowType.LOAD_DATA, false);
			Database database;
			// The provider follows the extension chosen above: ACE OLEDB for the .mdb copy, SQLite
			// for the .db3 copy.
			if (text.ToLower().EndsWith(".mdb"))
			{
				database = DatabaseFactory.CreateDatabase("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + text + ";Persist Security Info=True", "System.Data.OleDb");
			}
			else
			{
				database = DatabaseFactory.CreateDatabase("Data Source=" + text + ";Version=3;", "System.Data.SQLite");
			}
			// This single connection is passed to every reflected call below, so all imports and
			// the check work on the same open file.
			DbConnection dbConnection = database.CreateConnection();
			try
			{
				dbConnection.Open();
				// LoadFile loads the assembly from its exact path.
				Assembly assembly = Assembly.LoadFile(text2);
				// Types and members are looked up by name; a missing type or method gives null,
				// the next call on it throws, and the check ends in the catch below.
				Type type = assembly.GetType("QingDanImport.TBImport");
				object obj = Activator.CreateInstance(type);
				EventInfo @event = type.GetEvent("importProcess");
				// GetType returns the runtime type, so ImportProgressBar is looked up as a
				// non-public instance method of the actual form; CreateDelegate throws if its
				// signature does not fit the event's delegate type.
				MethodInfo method = base.GetType().GetMethod("ImportProgressBar", BindingFlags.Instance | BindingFlags.NonPublic);
				Delegate d = Delegate.CreateDelegate(@event.EventHandlerType, this, method);
				@event.AddEventHandler(obj, d);
				this.TBContext.FireDoProcess("开始导入投标文件", 0m);
				// DQInfo is set on the importer before any of its methods are called.
				type.GetProperty("DQInfo").SetValue(obj, DQInfo, null);
				// DelInfo is called with the same "Test" and "TestDW" identifiers the import then
				// uses, before any bid data is read.
				MethodInfo method2 = type.GetMethod("DelInfo", new Type[]
				{
					typeof(string),
					typeof(string),
					typeof(Database),
					typeof(DbConnection)
				});
				method2.Invoke(obj, new object[]
				{
					"Test",
					"TestDW",
					database,
					dbConnection
				});
				// "HZSLFB" selects ImportEco_HZ instead of ImportEco; both take the same eight
				// parameters and receive the same arguments below.
				if(this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HZSLFB")
				{
					method2 = type.GetMethod("ImportEco_HZ", new Type[]
				{
					typeof(string),
					typeof(string),
					typeof(string),
					typeof(byte[]),
					typeof(Database),
					typeof(DbConnection),
					typeof(string),
					typeof(string)
				});
				}
				else
				{
					method2 = type.GetMethod("ImportEco", new Type[]
				{
					typeof(string),
					typeof(string),
					typeof(string),
					typeof(byte[]),
					typeof(Database),
					typeof(DbConnection),
					typeof(string),
					typeof(string)
				});
				}
				// The bid XML is read whole into memory; a missing file throws, and the check ends
				// in the catch.
				method2.Invoke(obj, new object[]
				{
					"Test",
					"TestDW",
					"TestDW",
					File.ReadAllBytes(TBQDXML),
					database,
					dbConnection,
					this.TBContext.ProjectFileInfo.CurrentProject.XMType,
					this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType
				});
				// The base-price list reuses the bid importer instance and its handler, under the
				// identifier "BD001" instead of "TestDW".
				if (!string.IsNullOrEmpty(BDQDXML))
				{
					this.TBContext.FireDoProcess("开始导入标底文件", 0m);
					type.GetProperty("DQInfo").SetValue(obj, DQInfo, null);
					method2 = type.GetMethod("DelInfo", new Type[]
				{
					typeof(string),
					typeof(string),
					typeof(Database),
					typeof(DbConnection)
				});
					method2.Invoke(obj, new object[]
				{
					"Test",
					"BD001",
					database,
					dbConnection
				});
					if(this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HZSLFB")
					{
						method2 = type.GetMethod("ImportEco_HZ", new Type[]
					{
						typeof(string),
						typeof(string),
						typeof(string),
						typeof(byte[]),
						typeof(Database),
						typeof(DbConnection),
						typeof(string),
						typeof(string)
					});
					}
					else
					{
						method2 = type.GetMethod("ImportEco", new Type[]
					{
						typeof(string),
						typeof(string),
						typeof(string),
						typeof(byte[]),
						typeof(Database),
						typeof(DbConnection),
						typeof(string),
						typeof(string)
					});
					}
					method2.Invoke(obj, new object[]
					{
						"Test",
						"BD001",
						"BD001",
						File.ReadAllBytes(BDQDXML),
						database,
						dbConnection,
						this.TBContext.ProjectFileInfo.CurrentProject.XMType,
						this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType
					});
				}
				// The tender import uses a new ZBImport instance with its own handler
				// subscription; its DelInfo and ImportEco take no unit identifier.
				this.TBContext.FireDoProcess("开始导入招标文件", 0m);
				type = assembly.GetType("QingDanImport.ZBImport");
				obj = Activator.CreateInstance(type);
				EventInfo event2 = type.GetEvent("importProcess");
				method = base.GetType().GetMethod("ImportProgressBar", BindingFlags.Instance | BindingFlags.NonPublic);
				Delegate d2 = Delegate.CreateDelegate(event2.EventHandlerType, this, method);
				event2.AddEventHandler(obj, d2);
				type.GetProperty("DQInfo").SetValue(obj, DQInfo, null);
				method2 = type.GetMethod("DelInfo", new Type[]
				{
					typeof(string),
					typeof(Database),
					typeof(DbConnection)
				});
				method2.Invoke(obj, new object[]
				{
					"Test",
					database,
					dbConnection
				});
				// Like the bid import, this one receives the XML bytes together with the project's
				// XMType and BiaoDuanType.
				method2 = type.GetMethod("ImportEco", new Type[]
				{
					typeof(string),
					typeof(byte[]),
					typeof(Database),
					typeof(DbConnection),
					typeof(string),
					typeof(string)
				});
				method2.Invoke(obj, new object[]
				{
					"Test",
					File.ReadAllBytes(ZBQDXML),
					database,
					dbConnection,
					this.TBContext.ProjectFileInfo.CurrentProject.XMType,
					this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType
				});
				this.TBContext.FireDoProcess("开始" + this.CheckName, 0m);
				// The check assembly is found with the same three-step search as the import
				// assembly.
				text2 = Application.StartupPath + "\\" + this.TBContext.Area + "\\清单\\Alvorio.PingBiao.QingBiao.dll";
				if (!File.Exists(text2))
				{
					text2 = Application.StartupPath + "\\" + this.TBContext.Area + "\\Alvorio.PingBiao.QingBiao.dll";
				}
				if (!File.Exists(text2))
				{
					text2 = Application.StartupPath + "\\Alvorio.PingBiao.QingBiao.dll";
				}
				text2 = text2.Replace("\\\\", "\\");
				if (!File.Exists(text2))
				{
					MsgBox.ShowError(this.CheckName + "处理程序不存在!");
					// Returning inside try still runs finally, so the connection is closed, but
					// FireProcessEnd is not reached on this path.
					return;
				}
				assembly = Assembly.LoadFile(text2);
				type = assembly.GetType("Alvorio.PingBiao.QingBiao.QingBiaoHelper");
				obj = Activator.CreateInstance(type);
				// The helper's progress goes to QingBiaoProgressBar, found and subscribed the same
				// way as ImportProgressBar.
				EventInfo event3 = type.GetEvent("processEvent");
				method = base.GetType().GetMethod("QingBiaoProgressBar", BindingFlags.Instance | BindingFlags.NonPublic);
				Delegate d3 = Delegate.CreateDelegate(event3.EventHandlerType, this, method);
				event3.AddEventHandler(obj, d3);
				// QingBiaoReset runs before CheckItem with the region and XMType. CheckItem then
				// gets "Test" and "TestDW", the identifiers the bid list was imported under.
				method2 = type.GetMethod("QingBiaoReset", new Type[]
				{
					typeof(string),
					typeof(Database),
					typeof(DbConnection),
					typeof(string),
					typeof(string)
				});
				method2.Invoke(obj, new object[]
				{
					"Test",
					database,
					dbConnection,
					DQInfo,
					this.TBContext.ProjectFileInfo.CurrentProject.XMType
				});
				method2 = type.GetMethod("CheckItem", new Type[]
				{
					typeof(string),
					typeof(string),
					typeof(string),
					typeof(Database),
					typeof(DbConnection),
					typeof(string),
					typeof(string)
				});
				method2.Invoke(obj, new object[]
				{
					"Test",
					"TestDW",
					"TestDW",
					database,
					dbConnection,
					DQInfo,
					this.TBContext.ProjectFileInfo.CurrentProject.XMType
				});
				// Only this step reports 100, and FireProcessEnd follows it only when every step
				// before it succeeded.
				this.TBContext.FireDoProcess("完成", 100m);
				this.TBContext.FireProcessEnd();
			}
			catch (Exception ex)
			{
				// Exceptions thrown inside methods called through MethodInfo.Invoke arrive wrapped
				// in TargetInvocationException; the log entry keeps the inner exception, while the
				// message box shows the wrapper's Message.
				Golobal.Log.Error("清标出错", ex);
				MsgBox.ShowError(this.CheckName + "出错：" + ex.Message);
			}
			finally
			{
				dbConnection.Close();
			}
		}
		/// <summary>
		/// Pushes the check results into the HTML page. It runs as the browser event and also when
		/// StartQB calls it directly. It reads the work database chosen the same way as in
		/// CallQDCheck and sends the opened-bid count and the serialized table to the page's script
		/// functions.
		/// </summary>
		public void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			// DocumentCompleted can fire for frames inside the page; only the event for the main
			// URL is handled.
			if (e.Url.ToString() != this.webBrowser1.Url.ToString())
			{
				return;
			}
			if (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
			{
				return;
			}
			// The file is chosen by the same flag CallQDCheck used, so a leftover file is not read.
			string text = this.TBContext.TemplateTmpPath + "123.mdb";
			if (BasicDB.Instance.IsSpliteQB)
			{
				text = this.TBContext.TemplateTmpPath + "123.db3";
			}
			// Before any check has run there is no file, and the page is left as it loaded.
			if (!File.Exists(text))
			{
				return;
			}
			DB db;
			if (text.ToLower().EndsWith(".mdb"))
			{
				// The Access file is opened with a password and the Jet provider; the SQLite file
				// uses the Sqlite provider.
				db = new DB(text, "<db-password>", ProviderType.Jet);
			}
			else
			{
				db = new DB(text, "", ProviderType.Sqlite);
			}
			// The count goes to RefreshButton only when it is positive, while InsertRow below is
			// called in every case.
			int value = db.ExecuteToInt("select count(*) from pingbiao_kaibiaotoubiao");
			if (value > 0)
			{
				this.webBrowser1.Document.InvokeScript("RefreshButton", new object[]
				{
					value
				});
			}
			// table holds whatever the last tp 0 or -1 ShowTable call left: the summary rows after
			// QBHZ, or an empty two-column table otherwise.
			this.webBrowser1.Document.InvokeScript("InsertRow", new object[]
			{
				JSONHelper.JsonSerializer(this.table)
			});
		}
	}
}
