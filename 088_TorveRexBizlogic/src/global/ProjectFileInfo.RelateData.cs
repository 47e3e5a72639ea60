/*
 * Turns an XML description file into a flat table of grouped rows, and stores such rows through a
 * data-row layer. GetRelateData loads the XML and writes, for each group, one header row with Flag
 * 0 followed by one item row with Flag 1 per element. Header captions come from GetRadioButton,
 * using the Remark map of the CheckBox node. GetRelateDv resolves the same file path but passes it
 * to GetRelateDvNew, and InsertRelateInfo inserts each row of that view as a bi_ProjectFile.add
 * record.
 */
using Alvorio.Data;
using AlvorioDynamicControlModule;
using System;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.Bizlogic.global
{
	public partial class ProjectFileInfo
	{
		/// <summary>
		/// Builds the view in this order: one group per BookmarksInfo, then the check box, CData,
		/// radio and sign sections. A section is added only when it has nodes. Each item node must
		/// carry GuidName, plus Remark (bookmarks) or Caption (other sections), or reading Value
		/// throws.
		/// </summary>
		public virtual DataView GetRelateData(ZBFileInfo zbInfo)
		{
			DataTable dataTable = new DataTable();
			XmlDocument xmlDocument = new XmlDocument();
			// A non-empty PBZBPath wins; otherwise TblInfo.xml is read from the temporary folder,
			// so TmpPath is expected to end with a separator.
			if (string.IsNullOrEmpty(zbInfo.PBZBPath))
			{
				xmlDocument.Load(zbInfo.TmpPath + "TblInfo.xml");
			}
			else
			{
				xmlDocument.Load(zbInfo.PBZBPath);
			}
			dataTable.Columns.Add("LX");
			dataTable.Columns.Add("Key");
			dataTable.Columns.Add("Caption");
			dataTable.Columns.Add("BZWord");
			dataTable.Columns.Add("Flag");
			// MergeField is declared but no step below writes to it.
			dataTable.Columns.Add("MergeField");
			DataView dataView = dataTable.DefaultView;
			XmlNodeList xmlNodeList = xmlDocument.SelectNodes("/Root/BookmarksList/BookmarksInfo");
			// The Remark attribute of this single node is the label map for every header row; if
			// the node is absent, GetNodeAttribValue yields "" and headers fall back to the fixed
			// labels.
			XmlNode xmlNode = xmlDocument.SelectSingleNode("/Root/CheckBoxList/CheckBoxInfo[@Key='CheckBox']");
			foreach (XmlNode item in xmlNodeList)
			{
				DataRow dataRow = dataView.Table.NewRow();
				// The group's own Key serves both as the LX value of its rows and as the lookup
				// code for its header label.
				string value = item.Attributes["Key"].Value;
				dataRow["LX"] = value;
				dataRow["BZWord"] = GetRadioButton(item.Attributes["Key"].Value, GetNodeAttribValue(xmlNode, "Remark", ""));
				dataRow["Flag"] = 0;
				dataView.Table.Rows.Add(dataRow);
				XmlNodeList xmlNodeList2 = item.SelectNodes("BookmarkInfo/BookmarkInfo");
				foreach (XmlNode item2 in xmlNodeList2)
				{
					DataRow dataRow2 = dataView.Table.NewRow();
					dataRow2["LX"] = value;
					dataRow2["Key"] = item2.Attributes["GuidName"].Value;
					dataRow2["BZWord"] = item2.Attributes["Remark"].Value;
					dataRow2["Flag"] = 1;
					// Caption prefers TBTDefaultValue and falls back to the node's Key attribute;
					// the same rule repeats in each section below.
					if (item2.Attributes["TBTDefaultValue"] != null)
					{
						dataRow2["Caption"] = item2.Attributes["TBTDefaultValue"].Value;
					}
					else
					{
						dataRow2["Caption"] = item2.Attributes["Key"].Value;
					}
					dataView.Table.Rows.Add(dataRow2);
				}
			}
			xmlNodeList = xmlDocument.SelectNodes("/Root/CheckBoxList/CheckBoxInfo");
			if (xmlNodeList.Count > 0)
			{
				DataRow dataRow3 = dataView.Table.NewRow();
				// The stored LX value (1) differs from the label code ("4"); the CData, radio and
				// sign sections pair 2 with "5", 3 with "6" and 9 with "9".
				dataRow3["LX"] = 1;
				dataRow3["BZWord"] = GetRadioButton("4", GetNodeAttribValue(xmlNode, "Remark", ""));
				dataRow3["Flag"] = 0;
				dataView.Table.Rows.Add(dataRow3);
				foreach (XmlNode item3 in xmlNodeList)
				{
					DataRow dataRow4 = dataView.Table.NewRow();
					dataRow4["LX"] = 1;
					dataRow4["Key"] = item3.Attributes["GuidName"].Value;
					if (item3.Attributes["TBTDefaultValue"] != null)
					{
						dataRow4["Caption"] = item3.Attributes["TBTDefaultValue"].Value;
					}
					else
					{
						dataRow4["Caption"] = item3.Attributes["Key"].Value;
					}
					dataRow4["BZWord"] = item3.Attributes["Caption"].Value;
					dataRow4["Flag"] = 1;
					dataView.Table.Rows.Add(dataRow4);
				}
			}
			xmlNodeList = xmlDocument.SelectNodes("/Root/CDataList/CDataListInfo");
			if (xmlNodeList.Count > 0)
			{
				DataRow dataRow5 = dataView.Table.NewRow();
				dataRow5["LX"] = 2;
				dataRow5["BZWord"] = GetRadioButton("5", GetNodeAttribValue(xmlNode, "Remark", ""));
				dataRow5["Flag"] = 0;
				dataView.Table.Rows.Add(dataRow5);
				foreach (XmlNode item4 in xmlNodeList)
				{
					DataRow dataRow6 = dataView.Table.NewRow();
					dataRow6["LX"] = 2;
					dataRow6["Key"] = item4.Attributes["GuidName"].Value;
					if (item4.Attributes["TBTDefaultValue"] != null)
					{
						dataRow6["Caption"] = item4.Attributes["TBTDefaultValue"].Value;
					}
					else
					{
						dataRow6["Caption"] = item4.Attributes["Key"].Value;
					}
					dataRow6["BZWord"] = item4.Attributes["Caption"].Value;
					dataRow6["Flag"] = 1;
					dataView.Table.Rows.Add(dataRow6);
				}
			}
			xmlNodeList = xmlDocument.SelectNodes("/Root/RadioList/RadioInfo");
			if (xmlNodeList.Count > 0)
			{
				DataRow dataRow7 = dataView.Table.NewRow();
				dataRow7["LX"] = 3;
				dataRow7["BZWord"] = GetRadioButton("6", GetNodeAttribValue(xmlNode, "Remark", ""));
				dataRow7["Flag"] = 0;
				dataView.Table.Rows.Add(dataRow7);
				foreach (XmlNode item5 in xmlNodeList)
				{
					DataRow dataRow8 = dataView.Table.NewRow();
					dataRow8["LX"] = 3;
					dataRow8["Key"] = item5.Attributes["GuidName"].Value;
					if (item5.Attributes["TBTDefaultValue"] != null)
					{
						dataRow8["Caption"] = item5.Attributes["TBTDefaultValue"].Value;
					}
					else
					{
						dataRow8["Caption"] = item5.Attributes["Key"].Value;
					}
					dataRow8["BZWord"] = item5.Attributes["Caption"].Value;
					dataRow8["Flag"] = 1;
					dataView.Table.Rows.Add(dataRow8);
				}
			}
			xmlNodeList = xmlDocument.SelectNodes("/Root/SignList/SignInfo");
			// With no sign nodes, the view returns here, before the AcceptChanges call at the end.
			if (xmlNodeList.Count == 0)
			{
				return dataView;
			}
			DataRow dataRow9 = dataView.Table.NewRow();
			dataRow9["LX"] = 9;
			dataRow9["BZWord"] = GetRadioButton("9", GetNodeAttribValue(xmlNode, "Remark", ""));
			dataRow9["Flag"] = 0;
			dataView.Table.Rows.Add(dataRow9);
			foreach (XmlNode item6 in xmlNodeList)
			{
				DataRow dataRow10 = dataView.Table.NewRow();
				dataRow10["LX"] = 9;
				dataRow10["Key"] = item6.Attributes["GuidName"].Value;
				if (item6.Attributes["TBTDefaultValue"] != null)
				{
					dataRow10["Caption"] = item6.Attributes["TBTDefaultValue"].Value;
				}
				else
				{
					dataRow10["Caption"] = item6.Attributes["Key"].Value;
				}
				dataRow10["BZWord"] = item6.Attributes["Caption"].Value;
				dataRow10["Flag"] = 1;
				dataView.Table.Rows.Add(dataRow10);
			}
			// Marks every added row as Unchanged, so the caller sees no pending row state.
			dataView.Table.AcceptChanges();
			return dataView;
		}

		/// <summary>
		/// Remark is read as "code:label" entries separated by ';'. For example, Remark
		/// "5:Data;6:Radio" with LX "6" returns "Radio". A matching entry without a colon makes
		/// index [1] throw. When no entry matches, fixed labels cover the codes "1" to "9", "C1"
		/// and "B5"; any other code returns "".
		/// </summary>
		protected string GetRadioButton(string LX, string Remark)
		{
			string[] array = Remark.Split(';');
			string[] array2 = array;
			foreach (string text in array2)
			{
				if (text.Split(':')[0].Trim() == LX)
				{
					return text.Split(':')[1].Trim();
				}
			}
			string text2 = LX;
			if (text2 != null)
			{
				switch (text2.Length)
				{
				case 1:
					switch (text2[0])
					{
					case '1':
						return "公告编号";
					case '2':
						return "项目名称";
					case '3':
						return "标段";
					case '4':
						return "招标文件编号";
					case '5':
						return "招标编号";
					case '6':
						return "合同编号";
					case '7':
						return "简称";
					case '8':
						return "监督编号";
					case '9':
						return "整改通知书编号";
					}
					break;
				case 2:
					switch (text2[1])
					{
					case '1':
						if (text2 == "C1")
						{
							return "次编号";
						}
						break;
					case '5':
						if (text2 == "B5")
						{
							return "备注信息";
						}
						break;
					}
					break;
				}
			}
			return "";
		}

		/// <summary>
		/// Returns DefaultValue when the node is null or lacks the attribute, so callers may pass
		/// the result of a SelectSingleNode lookup without checking it.
		/// </summary>
		protected virtual string GetNodeAttribValue(XmlNode node, string AttribName, string DefaultValue = "")
		{
			if (node == null || node.Attributes[AttribName] == null)
			{
				return DefaultValue;
			}
			return node.Attributes[AttribName].Value;
		}

		/// <summary>
		/// The incoming oRow is replaced on each pass, so its passed value is never read. Five
		/// columns are copied; MergeField is not. Each Insert runs as a separate call, so a failure
		/// part-way leaves the earlier rows inserted.
		/// </summary>
		public virtual void InsertRelateInfo(ZBFileInfo zbInfo, CommonDataRow oRow)
		{
			DataView relateDv = GetRelateDv(zbInfo);
			foreach (DataRowView item in relateDv)
			{
				oRow = GetCommonDataRow("bi_ProjectFile.add");
				oRow["LX"] = item["LX"];
				oRow["Key"] = item["Key"];
				oRow["Caption"] = item["Caption"];
				oRow["Flag"] = item["Flag"];
				oRow["BZWord"] = item["BZWord"];
				oRow.Insert();
			}
		}

		/// <summary>
		/// Uses the same path rule as GetRelateData, but returns whatever GetRelateDvNew builds
		/// from that path.
		/// </summary>
		public virtual DataView GetRelateDv(ZBFileInfo zbInfo)
		{
			string text = zbInfo.PBZBPath;
			if (string.IsNullOrEmpty(zbInfo.PBZBPath))
			{
				text = zbInfo.TmpPath + "TblInfo.xml";
			}
			return GetRelateDvNew(text);
		}
	}
}
