/*
 * Fills the result tabs of this control from the JSON in TBContext.BSCheckProResult: a price check
 * grid and a name check grid. Each is built as a DataTable and bound to a grid whose columns are
 * cleared and rebuilt first. File names are mapped to display names through GetRealFileName, and
 * the name check also reads a level through GetFileLX. Both lookups set RowFilter on the shared
 * dvTBFiles view and leave it set. After binding, widths and tooltips are applied and the tab is
 * handed to formHelper.InitPage.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
	public partial class CtrQBResult : DSkinUserControl
	{
		/// <summary>
		/// Rebuilds the price grid on every call. Rows are numbered from 1 in list order.
		/// </summary>
		protected void ShowTBPriceCheckResult()
		{
			TBPriceCheckList.Columns.Clear();
			TBPriceCheckList.Columns.Add(GetColumn("序号", "序号", Convert.ToInt32(TBPriceCheckList.Width * 0.1), true));
			TBPriceCheckList.Columns.Add(GetColumn("filename", "立标图标段", Convert.ToInt32(TBPriceCheckList.Width * 0.2), true));
			TBPriceCheckList.Columns.Add(GetColumn("大写", "大写", Convert.ToInt32(TBPriceCheckList.Width * 0.15), true));
			TBPriceCheckList.Columns.Add(GetColumn("原文", "原文", Convert.ToInt32(TBPriceCheckList.Width * 0.2), true));
			TBPriceCheckList.Columns.Add(GetColumn("小写", "小写", Convert.ToInt32(TBPriceCheckList.Width * 0.15), true));
			TBPriceCheckList.Columns.Add(GetColumn("summary", "summary", Convert.ToInt32(TBPriceCheckList.Width * 0.2 - 1d), true));
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("序号");
			dataTable.Columns.Add("filename");
			dataTable.Columns.Add("大写");
			dataTable.Columns.Add("原文");
			dataTable.Columns.Add("小写");
			dataTable.Columns.Add("summary");
			List<TBPriceCheckResultItem> list = JSONHelper.DeserializeObject<List<TBPriceCheckResultItem>>(TBContext.BSCheckProResult.TBPriceCheck.content);
			int num = 1;
			foreach (TBPriceCheckResultItem item in list)
			{
				DataRow dataRow = dataTable.NewRow();
				dataRow["序号"] = num;
				// A "-" in pagenumber marks a two-location item. Both filename and pagenumber must
				// then hold at least two ';'-separated parts, because index [1] is read.
				if (item.pagenumber.Contains("-"))
				{
					string[] array = item.filename.Split(new char[1]
					{
						';'
					});
					string[] array2 = item.pagenumber.Split(new char[1]
					{
						';'
					});
					dataRow["filename"] = GetRealFileName(dvTBFiles, array[0]) + "第" + array2[0] + "页";
					dataRow["原文"] = GetRealFileName(dvTBFiles, array[1]) + "第" + array2[1] + "页";
					// Summary is cut at its first "-". The text before it follows the first
					// location, and the text from three characters after it follows the second.
					// For "X-->Y", IndexOf gives 1, so the parts are "X" and Substring(4), which
					// is "Y".
					dataRow["summary"] = dataRow["filename"]?.ToString() + "【" + item.summary.Substring(0, item.summary.IndexOf("-")) + "】" + dataRow["原文"]?.ToString() + "【" + item.summary.Substring(item.summary.IndexOf("-") + 3) + "】";
				}
				else
				{
					dataRow["filename"] = GetRealFileName(dvTBFiles, item.filename) + "第" + item.pagenumber + "页";
					// A single location fills both location columns with the same name and page.
					dataRow["原文"] = dataRow["filename"];
					dataRow["summary"] = dataRow["filename"]?.ToString() + "【" + item.summary;
				}
				dataRow["大写"] = item.uppercase;
				dataRow["小写"] = item.lowercase;
				dataTable.Rows.Add(dataRow);
				num++;
			}
			TBPriceCheckList.DataSource = dataTable;
			// Percent widths for the first five columns. The summary column keeps the width set
			// when it was added.
			ComFunction.SetGridListColumnsWidth(TBPriceCheckList, new Dictionary<int, int>
			{
				{
					0,
					5
				},
				{
					1,
					20
				},
				{
					2,
					15
				},
				{
					3,
					20
				},
				{
					4,
					15
				}
			});
			ComFunction.SetGridListToolTip(TBPriceCheckList);
			formHelper.InitPage(tabTBPriceCheck, ResultTabControl.TabPages, ResultTabControl);
		}

		/// <summary>
		/// Returns orgTenderName unchanged when dv is null or no row matches; otherwise returns
		/// showfilename of the first match. Single quotes are doubled so the name stays one string
		/// literal inside the RowFilter expression.
		/// </summary>
		public virtual string GetRealFileName(DataView dv, string orgTenderName)
		{
			string result = orgTenderName;
			if (dv != null)
			{
				dv.RowFilter = "realfilename = '" + orgTenderName?.Replace("'", "''") + "'";
				if (dv.Count > 0)
				{
					result = dv[0]["showfilename"].ToString();
				}
			}
			return result;
		}

		/// <summary>
		/// Uses the same filter as GetRealFileName but returns the 层级 value, or an empty string
		/// when nothing matches.
		/// </summary>
		public virtual string GetFileLX(DataView dv, string orgTenderName)
		{
			string result = "";
			if (dv != null)
			{
				dv.RowFilter = "realfilename = '" + orgTenderName?.Replace("'", "''") + "'";
				if (dv.Count > 0)
				{
					result = dv[0]["层级"].ToString();
				}
			}
			return result;
		}

		protected void ShowTBNameCheckResult()
		{
			// Stops before touching any label or grid when the name check result converts to an
			// empty string.
			if (string.IsNullOrEmpty(Convert.ToString(TBContext.BSCheckProResult.TBNameCheck)))
			{
				return;
			}
			lblTBNameInfo.Text = TBContext.BSCheckProResult.TBDW.Trim();
			// With no org number, that label pair is hidden and the name label stretches to the
			// panel's remaining width.
			if (string.IsNullOrEmpty(TBContext.BSCheckProResult.UnitOrgNum))
			{
				lblUnitOrgNumInfo.Text = "";
				lblUnitOrgNumInfo.Visible = false;
				lblUnitOrgNum.Visible = false;
				lblTBNameInfo.Width = TBNameInfo.Width - lblTBNameInfo.Location.X;
			}
			else
			{
				lblUnitOrgNumInfo.Text = TBContext.BSCheckProResult.UnitOrgNum;
				lblUnitOrgNumInfo.Visible = true;
				lblUnitOrgNum.Visible = true;
				lblTBNameInfo.Width = 278;
			}
			TBNameCheckList.Columns.Clear();
			TBNameCheckList.Columns.Add(GetColumn("序号", "序号", Convert.ToInt32(TBNameCheckList.Width * 0.1), true));
			TBNameCheckList.Columns.Add(GetColumn("问题项", "问题项", Convert.ToInt32(TBNameCheckList.Width * 0.15), true));
			TBNameCheckList.Columns.Add(GetColumn("异常内容", "异常内容", Convert.ToInt32(TBNameCheckList.Width * 0.15), true));
			TBNameCheckList.Columns.Add(GetColumn("标段名", "标段名", Convert.ToInt32(TBNameCheckList.Width * 0.2), true));
			TBNameCheckList.Columns.Add(GetColumn("页码", "页码", Convert.ToInt32(TBNameCheckList.Width * 0.1), true));
			TBNameCheckList.Columns.Add(GetColumn("summary", "summary", Convert.ToInt32(TBNameCheckList.Width * 0.1 - 1d), true));
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("序号");
			dataTable.Columns.Add("问题项");
			dataTable.Columns.Add("异常内容");
			dataTable.Columns.Add("标段名");
			dataTable.Columns.Add("页码");
			dataTable.Columns.Add("summary");
			// 层级 exists only in the table, with no grid column, and is used to filter rows below.
			dataTable.Columns.Add("层级");
			List<TBNameCheckResultItem> list = JSONHelper.DeserializeObject<List<TBNameCheckResultItem>>(TBContext.BSCheckProResult.TBNameCheck.content);
			// A null list returns before binding, so the grid keeps its previous content.
			if (list == null)
			{
				return;
			}
			int num = 1;
			foreach (TBNameCheckResultItem item in list)
			{
				DataRow dataRow = dataTable.NewRow();
				dataRow["序号"] = num;
				dataRow["问题项"] = item.problemitem;
				dataRow["异常内容"] = item.abnormalcontent;
				dataRow["标段名"] = GetRealFileName(dvTBFiles, item.filename);
				dataRow["页码"] = item.pagenumber;
				dataRow["summary"] = item.summary;
				dataRow["层级"] = GetFileLX(dvTBFiles, item.filename);
				// When "全部" is selected, only rows at level 第一层 or 第13层 are kept; any other
				// selection keeps every row. The counter advances only for kept rows, so numbers
				// stay consecutive.
				if (TbNameCyComboBox.Text == "全部")
				{
					if (Convert.ToString(dataRow["层级"]) == "第一层" || Convert.ToString(dataRow["层级"]) == "第13层")
					{
						dataTable.Rows.Add(dataRow);
						num++;
					}
				}
				else
				{
					dataTable.Rows.Add(dataRow);
					num++;
				}
			}
			// An empty table shows the correct panel in place of the grid.
			if (dataTable.Rows.Count == 0)
			{
				TBNamepanCheckCorrect.Visible = true;
				TBNameCheckList.Visible = false;
			}
			else
			{
				TBNamepanCheckCorrect.Visible = false;
				TBNameCheckList.Visible = true;
			}
			TBNameCheckList.DataSource = dataTable;
			ComFunction.SetGridListColumnsWidth(TBNameCheckList, new Dictionary<int, int>
			{
				{
					0,
					5
				},
				{
					1,
					15
				},
				{
					2,
					15
				},
				{
					3,
					20
				},
				{
					4,
					10
				}
			});
			ComFunction.SetGridListToolTip(TBNameCheckList);
			formHelper.InitPage(tabTBNameCheck, ResultTabControl.TabPages, ResultTabControl);
		}

		/// <summary>
		/// Any selection change rereads the JSON and rebuilds the whole name grid.
		/// </summary>
		private void TbNameCyComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowTBNameCheckResult();
		}

		protected void SetCorrectLblLocation(string lblMsg)
		{
			// Appends a fixed prompt to the given message before showing the correct tab.
			CorrectLbl.Text = lblMsg + ",请检查【招标书版本】是否是当前招标项目所使用的版本!";
			formHelper.InitPage(CorrectTabPage, ResultTabControl.TabPages, ResultTabControl);
		}

		protected void SetResultContent(string lblMsg)
		{
			lblResultContent.Text = lblMsg;
			formHelper.InitPage(tabContent, ResultTabControl.TabPages, ResultTabControl);
		}
	}
}
