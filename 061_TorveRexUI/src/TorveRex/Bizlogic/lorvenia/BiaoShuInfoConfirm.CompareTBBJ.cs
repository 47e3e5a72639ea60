/*
 * Checks that a set of bid figures held in the KBYLB table agrees with the values returned by
 * getDate, and shows a dialog with every mismatch when they differ. CompareTBBJ first uses the
 * project's template code and the DisplayType of a looked-up form to decide whether the check
 * applies. It then takes each field in turn: total price, project manager, period, quality
 * commitment, bid bond, supervision fee and unit name, plus an uppercase total for one template.
 * For each field it finds a KBYLB row by key, falling back to an AttributeBeiZhu code, and
 * re-filters one shared DataView by key before comparing. Each mismatch adds checkResult text
 * naming two form labels chosen by template code, and any collected text makes the method return
 * false.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace TorveRex.Bizlogic.lorvenia
{
    public partial class BiaoShuInfoConfirm : TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
    {
		/// <summary>
		/// Returns true when every compared field agrees or the check does not apply, and false
		/// after showing the message dialog. A field that either side lacks is not compared, so the
		/// method only reports differences where both sides hold a value.
		/// </summary>
		public bool CompareTBBJ()
		{
			// Template czcq2018 passes at once, before any query runs.
			if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "czcq2018")
			{
				return true;
			}
			// Only the first row's DisplayType is read below to decide whether the comparison runs
			// at all.
			DataView dataView = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,DisplayType From TBFileForm Where FileLX = 1", null);
			// For the two YZ templates the first result is replaced by a lookup of the two named
			// bid-letter forms, and DisplayType is read from whichever of them is first in the
			// view.
			if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZQITAX" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZWBGCQITAX")
			{
				dataView = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,DisplayType From TBFileForm Where FileName in ('投标函（施工必选）','投标函（监理必选）')", null);
			}
			// No matching form, or a first row whose DisplayType text is anything other than 22,
			// means there is nothing to check and the method passes. For example a DisplayType of
			// 21 returns true here without reading KBYLB.
			if (dataView.Count == 0 || dataView[0][1].ToString() != "22")
			{
				return true;
			}
			// Each flag records whether KBYLB supplied that field; a false flag skips the
			// comparison. In order they cover total price, project manager, period, quality
			// commitment, bid bond, supervision fee and unit name.
			bool flag = true;
			bool flag2 = true;
			bool flag3 = true;
			bool flag4 = true;
			bool flag5 = true;
			bool flag6 = true;
			bool flag7 = true;
			// The returned view has key and value columns and supplies the other side of every
			// comparison; the same view object is re-filtered for each field below.
			DataView date = this.getDate(1);
			// With no rows there is nothing to compare, so the method passes.
			if (date.Count == 0)
			{
				return true;
			}
			// Collects every mismatch message; if it is still empty at the end, all compared
			// fields agreed.
			string text = string.Empty;
			// The total price row is found by key 投标总价, then by key 投标报价, then by AttributeBeiZhu
			// Tbzj; the first lookup with any rows is kept.
			DataRow[] array = this.KBYLB.Select("key='投标总价'");
			// Defaults to a boxed 0, but when no row is found flag is false and the comparison
			// below is skipped anyway.
			object obj = 0;
			if (array.Length == 0)
			{
				array = this.KBYLB.Select("key='投标报价'");
				if (array.Length == 0)
				{
					array = this.KBYLB.Select("AttributeBeiZhu='Tbzj'");
					if (array.Length == 0)
					{
						// None of the three lookups found a row, so the total price comparison is
						// switched off.
						flag = false;
					}
				}
			}
			if (array.Length != 0)
			{
				// Only the first matching row is used; any further rows with the same key are
				// ignored.
				obj = array[0]["value"];
				array[0]["keyExt"].ToString();
			}
			// Setting RowFilter replaces the previous filter on the shared view, so date[0] is now
			// the first row keyed 投标总价.
			date.RowFilter = " key='投标总价'";
			// Precedence makes this (Count != 0 & flag) && values differ. The values are compared
			// as text, so 100 and 100.00 count as different.
			if (date.Count != 0 & flag && obj.ToString() != date[0]["value"].ToString())
			{
				// The first matching branch picks the two form labels for the message, so order
				// matters. A template listed here takes its own labels even when BiaoDuanType is
				// 1, and the final else uses the 投标函 and 开标一览表 pair.
				if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JWFJWQD" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SSYQGCTYYQDFB")
				{
					// checkResult receives the KBYLB row's key, two form labels, the view value
					// and the KBYLB value, and its returned text is appended to the message.
					text += this.checkResult(array[0]["key"].ToString(), "投标函", "开标一览表", date[0]["value"].ToString(), obj.ToString());
				}
				else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSZBSJ" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSZBCL" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSZBWFB")
				{
					text += this.checkResult(array[0]["key"].ToString(), "投标函", "填写项", date[0]["value"].ToString(), obj.ToString());
				}
				else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NTSGZBWFB（YQD）" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "BHJSGCSJWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NEWHAWFBMS" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJJLJ" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LYGJTGCZBSXFFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "czsznpbsgfb" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHXEJLWQDWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHXESJWQDWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHHWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHJLFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHSJFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSGCSGPDFLLJDNEW" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSGCZBLJDNEW")
				{
					text += this.checkResult(array[0]["key"].ToString(), "投标函", "标书信息确认", date[0]["value"].ToString(), obj.ToString());
				}
				else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJDYLYCGWJ" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJCGGKZBTYFBJ" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHXEFBWFBXH" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCGCZCBWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCSJWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCKCWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HASLJLjava" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJKFBYQD" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJKWFBWQD")
				{
					// Uses the file name of the FileLX = 1 form as the first label, falling back
					// to 投标函 when the query gives null or empty. When it returns a name, the query
					// runs twice.
					string text2 = string.IsNullOrEmpty(this.TBContext.ProjectFileInfo.ExecuteToString("Select FileName From TBFileForm Where FileLX = 1", null)) ? "投标函" : this.TBContext.ProjectFileInfo.ExecuteToString("Select FileName From TBFileForm Where FileLX = 1", null);
					text += this.checkResult(array[0]["key"].ToString(), text2, "标书信息确认", date[0]["value"].ToString(), obj.ToString());
				}
				else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJXJCGWJ")
				{
					string text3 = string.IsNullOrEmpty(this.TBContext.ProjectFileInfo.ExecuteToString("Select FileName From TBFileForm Where FileLX = 1", null)) ? "投标函" : this.TBContext.ProjectFileInfo.ExecuteToString("Select FileName From TBFileForm Where FileLX = 1", null);
					text += this.checkResult(array[0]["key"].ToString(), text3, "标书信息确认", date[0]["value"].ToString(), obj.ToString());
				}
				else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJLWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSJZBWJWFB" || (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSG13" && this.TBContext.ProjectFileInfo.GetProjectInforEx("HasSelectBzj").ToLower().Equals("true") || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHSGYQDWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHWQDWFBTYMB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCSGYQDWFB"))
				{
					// In the condition above, && binds tighter than ||, so only TZSG13 also needs
					// the HasSelectBzj project setting to read true in any letter case; the other
					// listed templates match on their code alone.
					text += this.checkResult(array[0]["key"].ToString(), "投标函", "投标函附录", date[0]["value"].ToString(), obj.ToString());
				}
				else if (this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
				{
					// Reached only by templates that none of the earlier branches matched.
					text += this.checkResult(array[0]["key"].ToString(), "投标函", "清单", date[0]["value"].ToString(), obj.ToString());
				}
				else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJCGGKZBTYFB")
				{
					// ZJCGGKZBTYFB uses 开标一览表 as the first label, but only when BiaoDuanType is
					// not 1, because that test comes first.
					text += this.checkResult(array[0]["key"].ToString(), "开标一览表", "标书信息确认", date[0]["value"].ToString(), obj.ToString());
				}
				else
				{
					text += this.checkResult(array[0]["key"].ToString(), "投标函", "开标一览表", date[0]["value"].ToString(), obj.ToString());
				}
			}
			// Project manager row: key 项目经理, otherwise AttributeBeiZhu Xmjl.
			DataRow[] array2 = this.KBYLB.Select("key='项目经理'");
			if (array2.Length == 0)
			{
				array2 = this.KBYLB.Select("AttributeBeiZhu='Xmjl'");
				// For TZJSGCGCZCBWFB the Xmjl result is replaced by the Xmzj lookup. This happens
				// only when the 项目经理 key itself found nothing.
				if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCGCZCBWFB")
				{
					array2 = this.KBYLB.Select("AttributeBeiZhu='Xmzj'");
				}
			}
			string value = string.Empty;
			if (array2.Length != 0)
			{
				value = array2[0]["value"].ToString();
			}
			else
			{
				// No manager row in KBYLB, so this field is not compared.
				flag2 = false;
			}
			string value2 = string.Empty;
			date.RowFilter = " key='项目经理'";
			// Plain text comparison: an empty KBYLB value against a filled view value counts as a
			// mismatch.
			if (date.Count != 0 & flag2)
			{
				value2 = date[0]["value"].ToString();
				if (value2 != value)
				{
					// The manager field has its own, shorter list of label branches, separate from
					// the total price list.
					if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JWFJWQD")
					{
						text += this.checkResult(array2[0]["key"].ToString(), "投标函", "开标一览表", value2, value);
					}
					else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJJLJ")
					{
						text += this.checkResult(array2[0]["key"].ToString(), "投标函", "标书信息确认", value2, value);
					}
					else if (this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
					{
						text += this.checkResult(array2[0]["key"].ToString(), "投标函", "清单", value2, value);
					}
					else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCGCZCBWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCSJWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCKCWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJKFBYQD" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJKWFBWQD")
					{
						string text4 = string.IsNullOrEmpty(this.TBContext.ProjectFileInfo.ExecuteToString("Select FileName From TBFileForm Where FileLX = 1", null)) ? "投标函" : this.TBContext.ProjectFileInfo.ExecuteToString("Select FileName From TBFileForm Where FileLX = 1", null);
						text += this.checkResult(array2[0]["key"].ToString(), text4, "标书信息确认", value2, value);
					}
					else
					{
						text += this.checkResult(array2[0]["key"].ToString(), "投标函", "开标一览表", value2, value);
					}
				}
			}
			// Period row: key 工期, otherwise AttributeBeiZhu Gq.
			DataRow[] array3 = this.KBYLB.Select("key='工期'");
			if (array3.Length == 0)
			{
				array3 = this.KBYLB.Select("AttributeBeiZhu='Gq'");
			}
			string value3 = string.Empty;
			if (array3.Length != 0)
			{
				value3 = array3[0]["value"].ToString();
			}
			else
			{
				flag3 = false;
			}
			string text5 = string.Empty;
			// For YXSXFWQDWFBZBX the shared view is replaced by getDate(3). Every later field,
			// including quality, bond, fees and unit name, is then filtered from that view instead
			// of the getDate(1) one.
			if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YXSXFWQDWFBZBX")
			{
				date = this.getDate(3);
			}
			// Filtered after the possible swap, so for that template the period value comes from
			// the getDate(3) view.
			date.RowFilter = " key='工期'";
			if (date.Count != 0 & flag3)
			{
				text5 = date[0]["value"].ToString();
				// Text comparison, so a period written differently on each side is reported even
				// if it means the same.
				if (text5 != value3)
				{
					if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JWFJWQD")
					{
						text += this.checkResult(array3[0]["key"].ToString(), "投标函", "开标一览表", text5, value3);
					}
					else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "XZNoFanBenSG")
					{
						text += this.checkResult(array3[0]["key"].ToString(), "投标函", "清单", text5, value3);
					}
					else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSZBSJ" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSZBCL" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSZBWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSZBYQD")
					{
						text += this.checkResult(array3[0]["key"].ToString(), "投标函", "填写项", text5, value3);
					}
					else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJSGHS" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "BHJSGCSJWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NEWHAWFBMS" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LYGJTGCZBSXFFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "czsznpbsgfb" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHXEJLWQDWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHXESJWQDWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHHWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHJLFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHSJFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSGCSGPDFLLJDNEW" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSGCZBLJDNEW" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJKFBYQD" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJKWFBWQD")
					{
						text += this.checkResult(array3[0]["key"].ToString(), "投标函", "标书信息确认", text5, value3);
					}
					else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJDYLYCGWJ" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHXEFBWFBXH" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJXJCGWJ" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCGCZCBWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCSJWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCKCWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HASLJLjava")
					{
						// The first label is again the FileLX = 1 file name, or 投标函 when that
						// query returns nothing.
						string text6 = string.IsNullOrEmpty(this.TBContext.ProjectFileInfo.ExecuteToString("Select FileName From TBFileForm Where FileLX = 1", null)) ? "投标函" : this.TBContext.ProjectFileInfo.ExecuteToString("Select FileName From TBFileForm Where FileLX = 1", null);
						text += this.checkResult(array3[0]["key"].ToString(), text6, "标书信息确认", text5, value3);
					}
					else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSG13" && this.TBContext.ProjectFileInfo.GetProjectInforEx("HasSelectBzj").ToLower().Equals("true") || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSJZBWJWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHWQDWFBTYMB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHSGYQDWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCSGYQDWFB")
					{
						text += this.checkResult(array3[0]["key"].ToString(), "投标函", "投标函附录", text5, value3);
					}
					else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "DYWFBWJ")
					{
						// Because of this condition DYWFBWJ falls through every branch, so a
						// period mismatch adds no message for it.
						text += this.checkResult(array3[0]["key"].ToString(), "投标函", "开标一览表", text5, value3);
					}
				}
			}
			// Quality commitment row: key 质量承诺, otherwise AttributeBeiZhu Zlcn.
			DataRow[] array4 = this.KBYLB.Select("key='质量承诺'");
			if (array4.Length == 0)
			{
				array4 = this.KBYLB.Select("AttributeBeiZhu='Zlcn'");
			}
			string value4 = string.Empty;
			if (array4.Length != 0)
			{
				value4 = array4[0]["value"].ToString();
			}
			else
			{
				flag4 = false;
			}
			string text7 = string.Empty;
			date.RowFilter = " key='质量承诺'";
			// Skipped when the view has no 质量承诺 row or KBYLB had none.
			if (date.Count != 0 & flag4)
			{
				text7 = date[0]["value"].ToString();
				if (text7 != value4)
				{
					if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JWFJWQD")
					{
						text += this.checkResult(array4[0]["key"].ToString(), "投标函", "开标一览表", text7, value4);
					}
					else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSZBSJ" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSZBCL" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSZBWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSZBYQD")
					{
						text += this.checkResult(array4[0]["key"].ToString(), "投标函", "填写项", text7, value4);
					}
					else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSG13" && this.TBContext.ProjectFileInfo.GetProjectInforEx("HasSelectBzj").ToLower().Equals("true") || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHSGYQDWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCSGYQDWFB")
					{
						text += this.checkResult(array4[0]["key"].ToString(), "投标函", "投标函附录 ", text7, value4);
					}
					else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "czsznpbsgfb" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSGCSGPDFLLJDNEW" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSGCZBLJDNEW" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJKFBYQD" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJKWFBWQD")
					{
						text += this.checkResult(array4[0]["key"].ToString(), "投标函", "标书信息确认", text7, value4);
					}
					else if (this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
					{
						text += this.checkResult(array4[0]["key"].ToString(), "投标函", "清单 ", text7, value4);
					}
					else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "BHJSGCSJWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LYGJTGCZBSXFFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHXEJLWQDWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHXESJWQDWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHHWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHJLFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHSJFB")
					{
						text += this.checkResult(array4[0]["key"].ToString(), "投标函", "标书信息确认", text7, value4);
					}
					else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCGCZCBWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCSJWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCKCWFB")
					{
						string text8 = string.IsNullOrEmpty(this.TBContext.ProjectFileInfo.ExecuteToString("Select FileName From TBFileForm Where FileLX = 1", null)) ? "投标函" : this.TBContext.ProjectFileInfo.ExecuteToString("Select FileName From TBFileForm Where FileLX = 1", null);
						text += this.checkResult(array4[0]["key"].ToString(), text8, "标书信息确认", text7, value4);
					}
					else
					{
						text += this.checkResult(array4[0]["key"].ToString(), "投标函", "开标一览表", text7, value4);
					}
				}
			}
			// Bond amounts are compared as decimals. Both start at 0, and TryParse sets 0 on
			// failure, so an unparseable side is compared as 0.
			decimal num = default(decimal);
			decimal num2 = default(decimal);
			// Bid bond row: key 投标保证金, otherwise AttributeBeiZhu Bzj.
			DataRow[] array5 = this.KBYLB.Select("key='投标保证金'");
			if (array5.Length == 0)
			{
				array5 = this.KBYLB.Select("AttributeBeiZhu='Bzj'");
			}
			if (array5.Length != 0)
			{
				// A KBYLB value that is not a number is reported with its TenderFormName right
				// away, even if the bond comparison is skipped later.
				if (!decimal.TryParse(array5[0]["value"].ToString(), out num))
				{
					text += $"\n{array5[0]["TenderFormName"]}中投标保证金:{array5[0]["value"]}不是有效的数字类型";
				}
			}
			else
			{
				flag5 = false;
			}
			date.RowFilter = " key='投标保证金'";
			// Area DQWuXiJGGZ turns the bond comparison off; any KBYLB parse message above has
			// already been added.
			if (this.TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQWuXiJGGZ")
			{
				flag5 = false;
			}
			if (date.Count != 0 & flag5)
			{
				// A non-numeric view value adds its own message and leaves num2 at 0, and the
				// comparison below still runs on that 0.
				if (!decimal.TryParse(date[0]["value"].ToString(), out num2))
				{
					text = text + "\n投标函中" + date[0]["key"].ToString() + "不是有效的数字类型";
				}
				// When DQInfo is DQWuXi in any letter case and the template is none of the six
				// listed, the view amount is scaled by 10000 before comparing. For example 5
				// becomes 50000 and then matches a KBYLB value of 50000.
				if (this.TBContext.DQInfo.ToUpper() == "DQWuXi".ToUpper() && this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "WXJSZBSJ" && this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "WXJSZBCL" && this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "WXJSZBKC" && this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "WXJSZBCLNEW" && this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "WXJSZBKCNEW" && this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "WXJSZBSJNEW")
				{
					num2 *= 10000m;
				}
				// Decimal equality, so 50000 and 50000.00 are equal here, unlike the text
				// comparisons used for the other fields.
				if (num2 != num)
				{
					if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JWFJWQD")
					{
						text += this.checkResult(array5[0]["key"].ToString(), "投标函", "开标一览表", num2.ToString(), num.ToString());
					}
					else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSZBSJ" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSZBCL" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSZBWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSZBYQD")
					{
						// An empty view value is shown as empty text rather than as the 0 that
						// TryParse left.
						text += this.checkResult(array5[0]["key"].ToString(), "投标函", "填写项", string.IsNullOrEmpty(date[0]["value"].ToString()) ? "" : num2.ToString(), num.ToString());
					}
					else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJKFBYQD" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJKWFBWQD")
					{
						text += this.checkResult(array5[0]["key"].ToString(), "投标函", "标书信息确认", num2.ToString(), num.ToString());
					}
					else if (this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
					{
						text += this.checkResult(array5[0]["key"].ToString(), "投标函", "清单", num2.ToString(), num.ToString());
					}
					else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "BHJSGCSJWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHXEJLWQDWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHXESJWQDWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHHWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHJLFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHSJFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCGCZCBWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCSJWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCKCWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSGCSGPDFLLJDNEW" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSGCZBLJDNEW")
					{
						text += this.checkResult(array5[0]["key"].ToString(), "投标函", "标书信息确认", num2.ToString(), num.ToString());
					}
					else
					{
						text += this.checkResult(array5[0]["key"].ToString(), "投标函", "开标一览表", num2.ToString(), num.ToString());
					}
				}
			}
			// Supervision fee row: key 施工监理服务收费, otherwise AttributeBeiZhu jlfwf.
			DataRow[] array6 = this.KBYLB.Select("key='施工监理服务收费'");
			if (array6.Length == 0)
			{
				array6 = this.KBYLB.Select("AttributeBeiZhu='jlfwf'");
			}
			if (array6.Length == 0)
			{
				flag6 = false;
			}
			// Only ZJDYLYCGWJ gets an extra check of the uppercase total price, which uses its own
			// flag and view filter.
			if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJDYLYCGWJ")
			{
				bool @checked = true;
				// Looked up by key 项目总报价（大写）, otherwise AttributeBeiZhu Tbzjdx.
				DataRow[] array7 = this.KBYLB.Select("key='项目总报价（大写）'");
				if (array7.Length == 0)
				{
					array7 = this.KBYLB.Select("AttributeBeiZhu='Tbzjdx'");
				}
				string text9 = string.Empty;
				if (array7.Length != 0)
				{
					text9 = array7[0]["value"].ToString();
				}
				else
				{
					@checked = false;
				}
				string value5 = string.Empty;
				// On the view side this value is keyed 投标报价大写.
				date.RowFilter = " key='投标报价大写'";
				if (date.Count != 0 & @checked)
				{
					value5 = date[0]["value"].ToString();
					if (value5 != text9)
					{
						// The first label is the FileLX = 1 file name, or 投标函 when empty.
						string text10 = string.IsNullOrEmpty(this.TBContext.ProjectFileInfo.ExecuteToString("Select FileName From TBFileForm Where FileLX = 1", null)) ? "投标函" : this.TBContext.ProjectFileInfo.ExecuteToString("Select FileName From TBFileForm Where FileLX = 1", null);
						text += this.checkResult(array7[0]["key"].ToString(), text10, "标书信息确认", value5, text9);
					}
				}
			}
			// The view is filtered on key 施工监理服务费, and this filter replaces the one used for the
			// uppercase check.
			date.RowFilter = " key='施工监理服务费'";
			// Because && short-circuits, array6[0] is read only when the view has a row and flag6
			// confirmed that KBYLB has one.
			if (date.Count != 0 & flag6 && date[0]["value"].ToString() != array6[0]["value"].ToString())
			{
				if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JWFJWQD")
				{
					text += this.checkResult(array6[0]["key"].ToString(), "投标函", "开标一览表", date[0]["value"].ToString(), array6[0]["value"].ToString());
				}
				else if (this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
				{
					text += this.checkResult(array6[0]["key"].ToString(), "投标函", "清单", date[0]["value"].ToString(), array6[0]["value"].ToString());
				}
				else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSZBWFB")
				{
					text += this.checkResult(array6[0]["key"].ToString(), "投标函", "填写项", date[0]["value"].ToString(), array6[0]["value"].ToString());
				}
				else
				{
					text += this.checkResult(array6[0]["key"].ToString(), "投标函", "开标一览表", date[0]["value"].ToString(), array6[0]["value"].ToString());
				}
			}
			// Unit name row: key 单位名称, otherwise AttributeBeiZhu Tbr.
			DataRow[] array8 = this.KBYLB.Select("key='单位名称'");
			if (array8.Length == 0)
			{
				array8 = this.KBYLB.Select("AttributeBeiZhu='Tbr'");
			}
			// For these templates the result is replaced by rows keyed either 单位名称 or 投标人名称, and
			// the first row returned is used.
			if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHKCFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHHWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHJLFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHSJFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCGCZCBWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCSJWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCKCWFB")
			{
				array8 = this.KBYLB.Select(" key in ('单位名称','投标人名称')");
			}
			if (array8.Length != 0)
			{
				array8[0]["value"].ToString();
			}
			else
			{
				flag7 = false;
			}
			date.RowFilter = " key='单位名称'";
			// On the view side, either key is also accepted, for a template list that differs from
			// the one above.
			if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHKCFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHHWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHJLFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHSJFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCSGYQDWFB")
			{
				date.RowFilter = " key in ('单位名称','投标人名称')";
			}
			// Names are compared through CompareValue rather than plain inequality; a false result
			// counts as a mismatch.
			if (date.Count != 0 & flag7 && !this.CompareValue(date[0]["value"].ToString(), array8[0]["value"].ToString()))
			{
				// These templates use the FileLX = 1 file name as the first label, or 投标函 when
				// empty.
				if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJDYLYCGWJ" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJCGGKZBTYFBJ" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCGCZCBWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCSJWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCKCWFB")
				{
					string text11 = string.IsNullOrEmpty(this.TBContext.ProjectFileInfo.ExecuteToString("Select FileName From TBFileForm Where FileLX = 1", null)) ? "投标函" : this.TBContext.ProjectFileInfo.ExecuteToString("Select FileName From TBFileForm Where FileLX = 1", null);
					text += this.checkResult(array8[0]["key"].ToString(), text11, "标书信息确认", date[0]["value"].ToString(), array8[0]["value"].ToString());
				}
				else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSG13" && this.TBContext.ProjectFileInfo.GetProjectInforEx("HasSelectBzj").ToLower().Equals("true") || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHSGYQDWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCSGYQDWFB")
				{
					text += this.checkResult(array8[0]["key"].ToString(), "投标函", "投标函附录", date[0]["value"].ToString(), array8[0]["value"].ToString());
				}
				else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSGCSGPDFLLJDNEW" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSGCZBLJDNEW")
				{
					text += this.checkResult(array8[0]["key"].ToString(), "投标函", "标书信息确认", date[0]["value"].ToString(), array8[0]["value"].ToString());
				}
				else if (this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
				{
					text += this.checkResult(array8[0]["key"].ToString(), "投标函", "清单", date[0]["value"].ToString(), array8[0]["value"].ToString());
				}
				else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJXJCGWJ")
				{
					// ZJXJCGWJ uses 报价一览表 as the first label when its unit names differ.
					text += this.checkResult(array8[0]["key"].ToString(), "报价一览表", "标书信息确认", date[0]["value"].ToString(), array8[0]["value"].ToString());
				}
				else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LYGJTGCZBSXFFB")
				{
					text += this.checkResult(array8[0]["key"].ToString(), "投标函", "标书信息确认", date[0]["value"].ToString(), array8[0]["value"].ToString());
				}
				else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJCGGKZBTYFB")
				{
					text += this.checkResult(array8[0]["key"].ToString(), "开标一览表", "标书信息确认", date[0]["value"].ToString(), array8[0]["value"].ToString());
				}
				else
				{
					text += this.checkResult(array8[0]["key"].ToString(), "投标函", "开标一览表", date[0]["value"].ToString(), array8[0]["value"].ToString());
				}
			}
			// Any collected text fails the whole check, including a single number-format warning.
			if (!string.IsNullOrEmpty(text))
			{
				// Appends the request to correct the entries and generate again.
				text += "\r\n请修改后重新生成！";
				// MsgTips receives the code GZ015, the message text and a detail title, and is
				// shown with this form as owner before the method returns false.
				new MsgTips("GZ015", new Dictionary<string, string>
				{
					{
						"Message",
						text
					},
					{
						"_solutionTitle",
						"详细信息"
					}
				}).ShowDialog(this);
				return false;
			}
			// Reached only when no field added a message.
			return true;
		}
	}
}
