/*
 * Runs the bid-list checks for this project kind and shows their results, replacing parts of the
 * shared check form. CallQDCheck puts the tender list, the bidder list and an optional reference
 * list into a database and then runs the check rules. It does this either through assemblies
 * loaded by reflection into a copied template, or through ZtbQingBiaoProxy when QDHandAreaPath is
 * set. ShowTable then reads that database into the grid dgDataShow. Both methods branch first on
 * QDHandAreaPath, and when it is empty ShowTable hands everything to the base form. The summary
 * view fills the field table through AddRow; detail views declare columns with AddColumn and bind
 * a DataView whose where clause is picked from tp, TableName and Title.
 */
using TorveRex.Bizlogic.@global;
using AlvorioWinLib.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace TorveRex.UI.MibeZo
{
	[TorveRex.Bizlogic.TBUIAttribute("-101", true)]
	public class CheckBSForm : TorveRex.UI.GenBiaoShu.CheckBSForm
	{
		/// <summary>
		/// tp picks the view kind: 0 or -1 for the summary and error lists, 1 for tender tables and
		/// 2 for bidder tables, both filtered by the unit chosen in cbxDWGC. Any other tp adds no
		/// columns and no filter.
		/// </summary>
		protected override void ShowTable(string Title, string TableName, int tp, Alvorio.Data.DB db)
		{
			// Without QDHandAreaPath the checks ran through the base flow, so the base display is
			// used unchanged.
			if (string.IsNullOrEmpty(base.TBContext.QDHandAreaPath))
			{
				base.ShowTable(Title, TableName, tp, db);
				return;
			}
			// This returns before the columns are cleared, so the grid keeps whatever it showed
			// before.
			if (string.IsNullOrEmpty(TableName))
			{
				return;
			}
			string text = "";
			// Cleared on every call because AddColumn appends; otherwise columns of the previous
			// view would pile up in front of the new ones.
			this.dgDataShow.Columns.Clear();
			DataView dataView;
			if (tp == 0 || tp == -1)
			{
				// Rebuilt on every call with two text columns that AddRow fills by position, so
				// summary rows never carry over from an earlier call.
				this.table = new DataTable();
				this.table.Columns.Add("Name");
				this.table.Columns.Add("Value");
				// The summary branch returns after filling table and never sets
				// dgDataShow.DataSource.
				if (TableName == "QBHZ")
				{
					// An empty QD_BiaoDuan means nothing was imported, so each label gets "-"
					// instead of a count.
					if (db.ExecuteToInt("select count(1) from QD_BiaoDuan", null) == 0)
					{
						// XMType "1" gets six rows, while "2" and "5" get only the calculation
						// row. Any other type leaves the table empty.
						if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
						{
							this.AddRow("清单符合性检查错误：", "-");
							this.AddRow("清单单价为零检查错误：", "-");
							this.AddRow("措施项目符合性检查错误：", "-");
							this.AddRow("其他项目符合性检查错误：", "-");
							this.AddRow("取费检查错误：", "-");
							this.AddRow("计算错误检查：", "-");
						}
						else if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "2" || base.TBContext.ProjectFileInfo.CurrentProject.XMType == "5")
						{
							this.AddRow("计算错误检查：", "-");
						}
					}
					else
					{
						if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
						{
							// Each filter here matches the detail filter chosen by Title below, so
							// a summary count equals the number of rows in the matching detail
							// list. For example, code 10 gives both the count here and the rows
							// shown for that title.
							string str = "select count(1) from QD_Eval_Errors where IsOK = '0' and ErrorCode='10'";
							this.txtQDFHX = db.ExecuteToString(str, null);
							this.AddRow("清单符合性检查错误：", this.txtQDFHX);
							// The zero-price count reads the bidder list directly instead of the
							// error table, using the same Dj=0 filter as the QD_TB_QingDan detail
							// view.
							str = "select count(1) from QD_TB_QingDan WHERE Dj=0";
							this.txtQDDJ = db.ExecuteToString(str, null);
							this.AddRow("清单单价为零检查错误：", this.txtQDDJ);
							str = "select count(1) from QD_Eval_Errors where IsOK = '0' and ErrorCode='11'";
							this.txtCSXM = db.ExecuteToString(str, null);
							this.AddRow("措施项目符合性检查错误：", this.txtCSXM);
							str = "select count(1) from QD_Eval_Errors where IsOK = '0' and ErrorCode='12'";
							this.txtQTXM = db.ExecuteToString(str, null);
							this.AddRow("其他项目符合性检查错误：", this.txtQTXM);
							// Codes 20 and 21 are counted together, and codes 34 to 37 are counted
							// together at the next step, just as the detail filters group them.
							str = "select count(1) from QD_Eval_Errors where IsOK = '0' and (ErrorCode='20' or ErrorCode='21')";
							this.txtQF = db.ExecuteToString(str, null);
							this.AddRow("取费检查错误：", this.txtQF);
							str = "select count(1) from QD_Eval_Errors where IsOK = '0' and (ErrorCode='34' or ErrorCode='35' or ErrorCode='36' or ErrorCode='37')";
							this.txtJS = db.ExecuteToString(str, null);
							this.AddRow("清单错误检查：", this.txtJS);
						}
						else if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "2" || base.TBContext.ProjectFileInfo.CurrentProject.XMType == "5")
						{
							string str = "select count(1) from QD_Eval_Errors where IsOK = '0' and (ErrorCode='34' or ErrorCode='35' or ErrorCode='36' or ErrorCode='37')";
							this.txtJS = db.ExecuteToString(str, null);
							this.AddRow("计算错误检查：", this.txtJS);
						}
					}
					// Returning here skips the shared select and binding at the end of the method.
					return;
				}
				if (TableName == "QD_Eval_Errors")
				{
					// A Title not matched below leaves text empty, so every row of QD_Eval_Errors
					// is listed.
					switch (Title)
					{
						case "清单符合性检查":
							text = " where IsOK = '0' and ErrorCode='10'";
							break;
						case "措施项目符合性检查":
							text = " where IsOK = '0' and ErrorCode='11'";
							break;
						case "其他项目符合性检查":
							text = " where IsOK = '0' and ErrorCode='12'";
							break;
						case "取费检查":
							text = " where IsOK = '0' and (ErrorCode='20' or ErrorCode='21')";
							break;
						case "计算错误检查":
							text = " where IsOK = '0' and (ErrorCode='34' or ErrorCode='35' or ErrorCode='36' or ErrorCode='37')";
							break;
					}
					// Every error title gets the same eight columns; only the row filter differs.
					base.AddColumn(this.dgDataShow, "单位工程编号", "DanWeiGCNo", -2, "");
					base.AddColumn(this.dgDataShow, "单位工程名称", "DanWeiGCName", -2, "");
					base.AddColumn(this.dgDataShow, "清单项编码", "Bh", -2, "");
					base.AddColumn(this.dgDataShow, "清单项名称", "Mc", -2, "");
					base.AddColumn(this.dgDataShow, "错误描述", "Summary", -2, "");
					base.AddColumn(this.dgDataShow, "错误类型", "ErrorCode", -2, "");
					base.AddColumn(this.dgDataShow, "错误项", "StrError", -2, "");
					base.AddColumn(this.dgDataShow, "正确项", "StrRight", -2, "");
				}
				else if (TableName == "QD_TB_QingDan")
				{
					// Any other title shows the whole bidder list unfiltered.
					if (Title.Equals("清单单价为零一览表"))
					{
						text = " where Dj=0";
					}
					this.AddTBQingDanColumns();
				}
			}
			else if (tp == 1)
			{
				// Filters to the unit chosen in cbxDWGC, doubling single quotes so the value stays
				// one literal. For example, A'1 becomes 'A''1'. A null SelectedValue converts to
				// an empty string, so only rows with an empty unit number match.
				text = " where  DanWeiGcNo='" + Convert.ToString(this.cbxDWGC.SelectedValue).Replace("'", "''") + "'";
				// A table name not listed here still gets the unit filter but no columns.
				if (TableName == "QD_ZB_QingDan")
				{
					base.AddColumn(this.dgDataShow, "序号", "Row_id", 50, "");
					base.AddColumn(this.dgDataShow, "清单编码", "Bh", 100, "");
					base.AddColumn(this.dgDataShow, "项目名称", "Mc", 100, "");
					base.AddColumn(this.dgDataShow, "项目特征", "Xmtz", -2, "");
					base.AddColumn(this.dgDataShow, "计量单位", "Dw", 60, "");
					base.AddColumn(this.dgDataShow, "工程数量", "Sl", 100, "0.000");
				}
				else if (TableName == "QD_ZB_QiTaXm")
				{
					base.AddColumn(this.dgDataShow, "序号", "Xh", 100, "");
					base.AddColumn(this.dgDataShow, "项目名称", "Mc", -2, "");
					base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
					base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
					base.AddColumn(this.dgDataShow, "计量单位", "DW", 100, "");
					base.AddColumn(this.dgDataShow, "金额(元)", "Hj", 100, "");
					base.AddColumn(this.dgDataShow, "备注", "Bz", -2, "");
				}
				else if (TableName == "QD_ZB_ZanLieJe")
				{
					base.AddColumn(this.dgDataShow, "序号", "Xh", 100, "");
					base.AddColumn(this.dgDataShow, "项目名称", "Mc", -2, "");
					base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
					base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
					base.AddColumn(this.dgDataShow, "计量单位", "Dw", 100, "");
					base.AddColumn(this.dgDataShow, "暂定金额(元)", "Hj", 100, "");
					base.AddColumn(this.dgDataShow, "备注", "Bz", -2, "");
				}
				else if (TableName == "QD_ZB_CaiLiaoZg")
				{
					base.AddColumn(this.dgDataShow, "序号", "Xh", 100, "");
					base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
					base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
					base.AddColumn(this.dgDataShow, "材料、名称、规格型号", "Mc", 200, "");
					base.AddColumn(this.dgDataShow, "计量单位", "Dw", 100, "");
					base.AddColumn(this.dgDataShow, "单价(元)", "Dj", 100, "");
					base.AddColumn(this.dgDataShow, "备注", "Bz", -2, "");
				}
				else if (TableName == "QD_ZB_ZhuanYeGczg")
				{
					base.AddColumn(this.dgDataShow, "序号", "Xh", 100, "");
					base.AddColumn(this.dgDataShow, "工程名称", "Mc", 100, "");
					base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
					base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
					base.AddColumn(this.dgDataShow, "工程内容", "Gcnr", -2, "");
					base.AddColumn(this.dgDataShow, "金额(元)", "Hj", 100, "");
					base.AddColumn(this.dgDataShow, "备注", "Bz", -2, "");
				}
				else if (TableName == "QD_ZB_JiRiGmx")
				{
					base.AddColumn(this.dgDataShow, "序号", "Xh", 100, "");
					base.AddColumn(this.dgDataShow, "名称", "Mc", -2, "");
					base.AddColumn(this.dgDataShow, "单位", "Dw", 50, "");
					base.AddColumn(this.dgDataShow, "暂定数量(确认)", "Sl", 100, "");
					base.AddColumn(this.dgDataShow, "综合单价(确认)", "Dj", 100, "");
					base.AddColumn(this.dgDataShow, "合价(确认)", "Hj", 100, "");
				}
				else if (TableName == "QD_ZB_ZongChengBfwf")
				{
					base.AddColumn(this.dgDataShow, "序号", "Xh", 50, "");
					base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
					base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
					base.AddColumn(this.dgDataShow, "工程名称", "Mc", 100, "");
					base.AddColumn(this.dgDataShow, "项目价值(元)", "Xmjz", 100, "");
					base.AddColumn(this.dgDataShow, "服务内容", "Fwnr", -2, "");
					base.AddColumn(this.dgDataShow, "费率(%)", "Fl", 100, "");
					base.AddColumn(this.dgDataShow, "金额(元)", "Hj", 100, "");
				}
				else if (TableName == "QD_ZB_FaBaoRgycl")
				{
					base.AddColumn(this.dgDataShow, "序号", "Xh", 50, "");
					base.AddColumn(this.dgDataShow, "材料编码", "Bh", 100, "");
					base.AddColumn(this.dgDataShow, "材料名称", "Mc", 100, "");
					base.AddColumn(this.dgDataShow, "规格、型号等特殊要求", "Gg", -2, "");
					base.AddColumn(this.dgDataShow, "单位", "Dw", 50, "");
					base.AddColumn(this.dgDataShow, "数量", "Sl", 50, "");
					base.AddColumn(this.dgDataShow, "单价(元)", "Dj", 100, "");
					base.AddColumn(this.dgDataShow, "合价(元)", "Hj", 100, "");
					base.AddColumn(this.dgDataShow, "备注", "Bz", -2, "");
				}
				else if (TableName == "QD_ZB_GuiFeiSj")
				{
					base.AddColumn(this.dgDataShow, "序号", "Xh", 50, "");
					base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
					base.AddColumn(this.dgDataShow, "名称", "Mc", 100, "");
					base.AddColumn(this.dgDataShow, "费率", "Mc", 100, "");
				}
			}
			else if (tp == 2)
			{
				// Uses the same unit filter as the tender tables of tp 1.
				text = " where  DanWeiGcNo='" + Convert.ToString(this.cbxDWGC.SelectedValue).Replace("'", "''") + "'";
				if (TableName == "QD_TB_GuiFeiSj")
				{
					base.AddColumn(this.dgDataShow, "序号", "Row_ID", 50, "");
					base.AddColumn(this.dgDataShow, "单位工程名称", "DanWeiGcName", -2, "");
					base.AddColumn(this.dgDataShow, "金额(元)", "Hj", 100, "");
					base.AddColumn(this.dgDataShow, "暂估价", "Zgj", 100, "");
				}
				else if (TableName == "QD_TB_FeiYongWj")
				{
					base.AddColumn(this.dgDataShow, "序号", "Xh", 50, "");
					base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", -2, "");
					base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
					base.AddColumn(this.dgDataShow, "汇总内容", "Mc", -2, "");
					base.AddColumn(this.dgDataShow, "金额(元)", "Hj", 150, "");
					base.AddColumn(this.dgDataShow, "其中：暂估价(元)", "Zgj", 150, "");
				}
				else if (TableName == "QD_TB_QingDan")
				{
					// Uses the same columns as the tp 0 view of this table, but here the rows are
					// limited to the selected unit.
					this.AddTBQingDanColumns();
				}
				else if (TableName == "QD_TB_QiTaXm")
				{
					base.AddColumn(this.dgDataShow, "序号", "Xh", 100, "");
					base.AddColumn(this.dgDataShow, "项目名称", "Mc", -2, "");
					base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
					base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
					base.AddColumn(this.dgDataShow, "计量单位", "Dw", 100, "");
					base.AddColumn(this.dgDataShow, "金额(元)", "Hj", 100, "");
					base.AddColumn(this.dgDataShow, "备注", "Bz", -2, "");
				}
				else if (TableName == "QD_TB_ZanLieJe")
				{
					base.AddColumn(this.dgDataShow, "序号", "Xh", 100, "");
					base.AddColumn(this.dgDataShow, "项目名称", "Mc", -1, "");
					base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
					base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
					base.AddColumn(this.dgDataShow, "计量单位", "Dw", 100, "");
					base.AddColumn(this.dgDataShow, "暂定金额(元)", "Hj", 100, "");
					base.AddColumn(this.dgDataShow, "备注", "Bz", -2, "");
				}
				else if (TableName == "QD_TB_CaiLiaoZg")
				{
					base.AddColumn(this.dgDataShow, "序号", "Xh", 100, "");
					base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", -2, "");
					base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
					base.AddColumn(this.dgDataShow, "材料名称", "Mc", 200, "");
					base.AddColumn(this.dgDataShow, "规格型号等要求", "Gg", 100, "");
					base.AddColumn(this.dgDataShow, "计量单位", "Dw", 100, "");
					base.AddColumn(this.dgDataShow, "数量", "Sl", 100, "");
					base.AddColumn(this.dgDataShow, "单价(元)", "Dj", 100, "");
					base.AddColumn(this.dgDataShow, "合价(元)", "Hj", 100, "");
					base.AddColumn(this.dgDataShow, "备注", "Bz", -2, "");
				}
				else if (TableName == "QD_TB_ZhuanYeGczg")
				{
					base.AddColumn(this.dgDataShow, "序号", "Xh", 100, "");
					base.AddColumn(this.dgDataShow, "工程名称", "Mc", 100, "");
					base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
					base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
					base.AddColumn(this.dgDataShow, "名称", "Mc", 100, "");
					base.AddColumn(this.dgDataShow, "工程内容", "Gcnr", -2, "");
					base.AddColumn(this.dgDataShow, "金额(元)", "Hj", 100, "");
					base.AddColumn(this.dgDataShow, "备注", "Bz", -2, "");
				}
				else if (TableName == "QD_TB_JiRiGmx")
				{
					base.AddColumn(this.dgDataShow, "序号", "Xh", 100, "");
					base.AddColumn(this.dgDataShow, "名称", "Mc", -2, "");
					base.AddColumn(this.dgDataShow, "单位", "Dw", 50, "");
					base.AddColumn(this.dgDataShow, "暂定数量(确认)", "Sl", 100, "");
					base.AddColumn(this.dgDataShow, "综合单价(确认)", "Dj", 100, "");
					base.AddColumn(this.dgDataShow, "合价(确认)", "Hj", 100, "");
				}
				else if (TableName == "QD_TB_ZongChengBfwf")
				{
					base.AddColumn(this.dgDataShow, "序号", "Xh", 50, "");
					base.AddColumn(this.dgDataShow, "工程名称", "DanWeiGCName", 100, "");
					base.AddColumn(this.dgDataShow, "工程编号", "DanWeiGCNo", 100, "");
					base.AddColumn(this.dgDataShow, "名称", "Mc", -2, "");
					base.AddColumn(this.dgDataShow, "项目价值(元)", "Xmjz", 100, "");
					base.AddColumn(this.dgDataShow, "服务内容", "Fwnr", -2, "");
					base.AddColumn(this.dgDataShow, "费率(%)", "Fl", 100, "");
					base.AddColumn(this.dgDataShow, "金额(元)", "Hj", 100, "");
				}
				else if (TableName == "QD_TB_FeiYongWj")
				{
					base.AddColumn(this.dgDataShow, "序号", "Row_ID", 50, "");
					base.AddColumn(this.dgDataShow, "项目名称", "Mc", 100, "");
					base.AddColumn(this.dgDataShow, "计算基础", "JsJc", 100, "");
					base.AddColumn(this.dgDataShow, "费率(%)", "Fl", 100, "");
					base.AddColumn(this.dgDataShow, "金额(元)", "Hj", -2, "");
				}
			}
			// With automatic generation off, only the columns added above appear, and a table
			// given no columns shows an empty grid.
			this.dgDataShow.AutoGenerateColumns = false;
			// text is either empty or starts with a space and "where". For example, the zero-price
			// list runs "select * from QD_TB_QingDan  where Dj=0", and an empty text selects every
			// row.
			dataView = db.ExecuteDataView("select * from " + TableName + " " + text, null);
			// Error codes in the view are rewritten before binding. This runs for every table, not
			// only the error list.
			base.ReplaceErrorTypeCode(dataView);
			// AllCells lets a row grow to fit long wrapped text such as item features.
			this.dgDataShow.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			// Binding comes last so the declared columns and the row sizing are already in place.
			this.dgDataShow.DataSource = dataView;
		}

		/// <summary>
		/// Adds the grid columns of the bid list table QD_TB_QingDan.
		/// </summary>
		private void AddTBQingDanColumns()
		{
			base.AddColumn(this.dgDataShow, "序号", "Row_ID", 50, "");
			base.AddColumn(this.dgDataShow, "清单编码", "QingDanNO", 100, "");
			base.AddColumn(this.dgDataShow, "项目名称", "QingDanName", 100, "");
			base.AddColumn(this.dgDataShow, "项目特征", "Xmtz", -2, "");
			base.AddColumn(this.dgDataShow, "计量单位", "Dw", 50, "");
			base.AddColumn(this.dgDataShow, "工程数量", "Sl", 100, "");
			base.AddColumn(this.dgDataShow, "综合单价", "Dj", 100, "");
			base.AddColumn(this.dgDataShow, "其中：暂估价", "Zgj", 100, "");
		}

		/// <summary>
		/// Writes Name and Value into columns 0 and 1 of table and appends the row. It relies on
		/// table having been created at the start of the summary branch.
		/// </summary>
		private void AddRow(string Name, string Value)
		{
			DataRow dataRow = this.table.NewRow();
			dataRow[0] = Name;
			dataRow[1] = Value;
			this.table.Rows.Add(dataRow);
		}

		/// <summary>
		/// Without QDHandAreaPath, copies a template database, imports the bidder list, the
		/// optional reference list and the tender list through ElvaLio.dll, then runs the
		/// checks in Alvorio.PingBiao.QingBiao.dll. With QDHandAreaPath, the whole job goes to
		/// ZtbQingBiaoProxy, which writes into 123.db3.
		/// </summary>
		public override void CallQDCheck(string ZBQDXML, string TBQDXML, string BDQDXML, string DQInfo)
		{
			// This branch fills a local template copy through reflection; the else branch hands
			// the same inputs to the proxy.
			if (string.IsNullOrEmpty(base.TBContext.QDHandAreaPath))
			{
				string text = "";
				try
				{
					// The extension chosen here later decides whether the database is opened as
					// Access or SQLite.
					if (BasicDB.Instance.IsSpliteQB)
					{
						text = base.TBContext.TemplateTmpPath + "123.db3";
						Alvorio.ZTB.Core.ImportCommon.CopyDB2(text);
					}
					else
					{
						text = base.TBContext.TemplateTmpPath + "123.mdb";
						Alvorio.ZTB.Core.ImportCommon.CopyDB(text);
					}
				}
				catch (Exception ex)
				{
					TorveRex.Bizlogic.Golobal.Log.Error("清标出错", ex);
					MsgBox.ShowError(this.CheckName + "出错：" + ex.Message);
					return;
				}
				// The import assembly is looked for in the XSDCheckArea folder, then the Area
				// folder, then the startup folder, and the first file that exists is used.
				string text2 = Application.StartupPath + "\\" + base.TBContext.BasicDB.XSDCheckArea + "\\ElvaLio.dll";
				if (!File.Exists(text2))
				{
					text2 = Application.StartupPath + "\\" + base.TBContext.Area + "\\ElvaLio.dll";
				}
				if (!File.Exists(text2))
				{
					text2 = Application.StartupPath + "\\ElvaLio.dll";
				}
				// Collapses doubled separators, which appear when XSDCheckArea or Area is empty.
				// For example, "C:\app\\ElvaLio.dll" becomes "C:\app\ElvaLio.dll".
				text2 = text2.Replace("\\\\", "\\");
				// If no location holds the assembly, the error is shown and the call ends without
				// a progress bar.
				if (!File.Exists(text2))
				{
					MsgBox.ShowError("转换PDF处理程序不存在!");
				}
				else
				{
					base.TBContext.FireInitProcessBar(this.CheckName, 0, 100, TorveRex.Bizlogic.ProcessEventArgs.SowType.Single, false);
					Database database;
					// ".mdb" is opened through the ACE OLE DB provider, and anything else as a
					// SQLite file.
					if (text.ToLower().EndsWith(".mdb"))
					{
						database = DatabaseFactory.CreateDatabase("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + text + ";Persist Security Info=True", "System.Data.OleDb");
					}
					else
					{
						database = DatabaseFactory.CreateDatabase("Data Source=" + text + ";Version=3;", "System.Data.SQLite");
					}
					// One connection serves every import and check call below, and the finally
					// block closes it.
					DbConnection dbConnection = database.CreateConnection();
					try
					{
						dbConnection.Open();
						// Types are found by name; a missing type gives null, and the failing
						// CreateInstance is reported by the catch below.
						Assembly assembly = Assembly.LoadFile(text2);
						Type type = assembly.GetType("QingDanImport.TBImport");
						object obj = Activator.CreateInstance(type);
						EventInfo @event = type.GetEvent("importProcess");
						// The handler method is looked up on this form's runtime type and bound to
						// this instance. Its signature must match the event's handler type, or
						// CreateDelegate throws.
						MethodInfo method = base.GetType().GetMethod("ImportProgressBar", BindingFlags.Instance | BindingFlags.NonPublic);
						Delegate handler = Delegate.CreateDelegate(@event.EventHandlerType, this, method);
						@event.AddEventHandler(obj, handler);
						base.TBContext.FireDoProcess("开始导入投标文件", 0m);
						// DQInfo is set before each DelInfo and ImportEco pair, and DelInfo always
						// runs first with the same keys as the ImportEco that follows.
						type.GetProperty("DQInfo").SetValue(obj, DQInfo, null);
						type.GetMethod("DelInfo", new Type[]
						{
							typeof(string),
							typeof(string),
							typeof(Database),
							typeof(DbConnection)
						}).Invoke(obj, new object[]
						{
							"Test",
							"TestDW",
							database,
							dbConnection
						});
						// The whole bidder file is read into memory and passed with the project's
						// XMType and BiaoDuanType.
						type.GetMethod("ImportEco", new Type[]
						{
							typeof(string),
							typeof(string),
							typeof(string),
							typeof(byte[]),
							typeof(Database),
							typeof(DbConnection),
							typeof(string),
							typeof(string)
						}).Invoke(obj, new object[]
						{
							"Test",
							"TestDW",
							"TestDW",
							File.ReadAllBytes(TBQDXML),
							database,
							dbConnection,
							base.TBContext.ProjectFileInfo.CurrentProject.XMType,
							base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType
						});
						// The reference list is imported only when a path is given, under the key
						// BD001 in place of TestDW.
						if (!string.IsNullOrEmpty(BDQDXML))
						{
							base.TBContext.FireDoProcess("开始导入标底文件", 0m);
							type.GetProperty("DQInfo").SetValue(obj, DQInfo, null);
							type.GetMethod("DelInfo", new Type[]
							{
								typeof(string),
								typeof(string),
								typeof(Database),
								typeof(DbConnection)
							}).Invoke(obj, new object[]
							{
								"Test",
								"BD001",
								database,
								dbConnection
							});
							type.GetMethod("ImportEco", new Type[]
							{
								typeof(string),
								typeof(string),
								typeof(string),
								typeof(byte[]),
								typeof(Database),
								typeof(DbConnection),
								typeof(string),
								typeof(string)
							}).Invoke(obj, new object[]
							{
								"Test",
								"BD001",
								"BD001",
								File.ReadAllBytes(BDQDXML),
								database,
								dbConnection,
								base.TBContext.ProjectFileInfo.CurrentProject.XMType,
								base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType
							});
						}
						// The tender list comes last through a second type, ZBImport, whose
						// DelInfo and ImportEco take no unit key.
						base.TBContext.FireDoProcess("开始导入招标文件", 0m);
						type = assembly.GetType("QingDanImport.ZBImport");
						obj = Activator.CreateInstance(type);
						@event = type.GetEvent("importProcess");
						method = base.GetType().GetMethod("ImportProgressBar", BindingFlags.Instance | BindingFlags.NonPublic);
						handler = Delegate.CreateDelegate(@event.EventHandlerType, this, method);
						@event.AddEventHandler(obj, handler);
						type.GetProperty("DQInfo").SetValue(obj, DQInfo, null);
						type.GetMethod("DelInfo", new Type[]
						{
							typeof(string),
							typeof(Database),
							typeof(DbConnection)
						}).Invoke(obj, new object[]
						{
							"Test",
							database,
							dbConnection
						});
						type.GetMethod("ImportEco", new Type[]
						{
							typeof(string),
							typeof(byte[]),
							typeof(Database),
							typeof(DbConnection),
							typeof(string),
							typeof(string)
						}).Invoke(obj, new object[]
						{
							"Test",
							File.ReadAllBytes(ZBQDXML),
							database,
							dbConnection,
							base.TBContext.ProjectFileInfo.CurrentProject.XMType,
							base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType
						});
						base.TBContext.FireDoProcess("开始" + this.CheckName, 0m);
						// The check assembly has four candidate locations, including a 清单
						// subfolder under Area, searched in this order.
						text2 = Application.StartupPath + "\\" + base.TBContext.BasicDB.XSDCheckArea + "\\Alvorio.PingBiao.QingBiao.dll";
						if (!File.Exists(text2))
						{
							text2 = Application.StartupPath + "\\" + base.TBContext.Area + "\\清单\\Alvorio.PingBiao.QingBiao.dll";
						}
						if (!File.Exists(text2))
						{
							text2 = Application.StartupPath + "\\" + base.TBContext.Area + "\\Alvorio.PingBiao.QingBiao.dll";
						}
						if (!File.Exists(text2))
						{
							text2 = Application.StartupPath + "\\Alvorio.PingBiao.QingBiao.dll";
						}
						text2 = text2.Replace("\\\\", "\\");
						if (!File.Exists(text2))
						{
							MsgBox.ShowError(this.CheckName + "处理程序不存在!");
						}
						else
						{
							assembly = Assembly.LoadFile(text2);
							type = assembly.GetType("Alvorio.PingBiao.QingBiao.QingBiaoHelper");
							obj = Activator.CreateInstance(type);
							@event = type.GetEvent("processEvent");
							method = base.GetType().GetMethod("QingBiaoProgressBar", BindingFlags.Instance | BindingFlags.NonPublic);
							handler = Delegate.CreateDelegate(@event.EventHandlerType, this, method);
							@event.AddEventHandler(obj, handler);
							// QingBiaoReset runs before CheckItem on the same connection.
							// CheckItem uses TestDW, the key the bidder list was imported under.
							type.GetMethod("QingBiaoReset", new Type[]
							{
								typeof(string),
								typeof(Database),
								typeof(DbConnection),
								typeof(string),
								typeof(string)
							}).Invoke(obj, new object[]
							{
								"Test",
								database,
								dbConnection,
								DQInfo,
								base.TBContext.ProjectFileInfo.CurrentProject.XMType
							});
							type.GetMethod("CheckItem", new Type[]
							{
								typeof(string),
								typeof(string),
								typeof(string),
								typeof(Database),
								typeof(DbConnection),
								typeof(string),
								typeof(string)
							}).Invoke(obj, new object[]
							{
								"Test",
								"TestDW",
								"TestDW",
								database,
								dbConnection,
								DQInfo,
								base.TBContext.ProjectFileInfo.CurrentProject.XMType
							});
							base.TBContext.FireDoProcess("完成", 100m);
							base.TBContext.FireProcessEnd();
						}
					}
					catch (Exception ex)
					{
						TorveRex.Bizlogic.Golobal.Log.Error("清标出错", ex);
						MsgBox.ShowError(this.CheckName + "出错：" + ex.Message);
					}
					finally
					{
						// Closing in finally releases the database file whether the checks succeed
						// or throw.
						dbConnection.Close();
					}
					return;
				}
			}
			else
			{
				string path = base.TBContext.TemplateTmpPath + "123.db3";
				try
				{
					base.TBContext.FireInitProcessBar(this.CheckName, 0, 100, TorveRex.Bizlogic.ProcessEventArgs.SowType.Single, false);
					// Progress jumps to 30 before the proxy call, and on success to 100 after it.
					base.TBContext.FireDoProcess("开始清标", 30m);
					// For this template code, the tender and bidder inputs are decoded before use.
					// The reference list BDQDXML is not used in this branch.
					if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXFJSG_HLDJ")
					{
						ZBQDXML = frmXMLQD.DecodeJxzqQD(ZBQDXML, base.TBContext);
						TBQDXML = frmXMLQD.DecodeJxzqQD(TBQDXML, base.TBContext);
					}
					TorveRex.Bizlogic.Common.QingBiaoInfo qingBiaoInfo = new TorveRex.Bizlogic.Common.ZtbQingBiaoProxy().DoQingBiao(base.TBContext.QDHandAreaPath, ZBQDXML, TBQDXML, path, "");
					// A non-empty ErrorInfo is turned into an exception so the catch below logs
					// and shows it like any other failure.
					if (!string.IsNullOrEmpty(qingBiaoInfo.ErrorInfo))
					{
						throw new Exception(qingBiaoInfo.ErrorInfo);
					}
					base.TBContext.FireDoProcess("完成", 100m);
					base.TBContext.FireProcessEnd();
				}
				catch (Exception ex2)
				{
					TorveRex.Bizlogic.Golobal.Log.Error("清标出错", ex2);
					MsgBox.ShowError(this.CheckName + "出错：" + ex2.Message);
					// The catch also ends the progress bar, so a failed proxy call does not leave
					// it open.
					base.TBContext.FireProcessEnd();
				}
			}
		}
	}
}
