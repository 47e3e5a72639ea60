/*
 * Rebuilds the stored project-record rows of one unit from an XML certificate document and writes
 * them back to the QyYeJiList table. It first chooses one of several mapping branches by area
 * name, region code, template code and an isNew check, and each branch returns once it has written
 * its rows. Every branch follows the same steps: find the Main node whose Type is A5, read the
 * rows ticked before, delete the unit's old rows for this MyType, then build an empty table with
 * the QyYeJiList schema. It fills that table with three levels of rows (IsNode 0, 1 and 2) and
 * inserts them in one batch. The branches differ only in which XML fields they copy, how the price
 * is formatted and which earlier rows they match against.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Alvorio.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.基本类;
using TorveRex.Bizlogic.lorvenia;
using ComFunction = TorveRex.Bizlogic.lorvenia.ComFunction;
using LorroLin;
using LorroLin.Enums;

namespace TorveRex.UI.IxriRen
{
	public partial class GetHuiYuanInfo : LorroLin.GetHuiYuanInfo
	{
		/// <summary>
		/// MyType is written on every new row and also limits which old rows are deleted.
		/// IsBlockChain picks the XPath root in most branches, marks new rows with IsQKL = "1", and
		/// together with BlockChainIP narrows every query to one kind of row. Nothing is returned:
		/// the result is the rewritten table rows.
		/// </summary>
		protected  override void QyYeJiInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, string MyType, Alvorio.Data.DB db, bool IsBlockChain = false)
		{
			
			// Both Changzhou area names share this branch, and the per-field differences are
			// settled inside the loop. The branch ends with its own return, so no later branch
			// runs for these areas.
			if (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQChangZhou" || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQChangZhouXin")
			{
				// This branch looks only under the /ZhengType root, whatever IsBlockChain is. A
				// document whose root is a bare Main therefore finds nothing here.
				var data = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A5']");
				// When the A5 section is missing, the method returns before the delete. The unit's
				// existing rows are then left untouched.
				if (data == null)
					return;
				string qkl = "";
				// When no BlockChainIP is set, qkl stays empty and every query sees all rows. When
				// it is set, a blockchain run reads and deletes only rows with IsQKL='1', and any
				// other run touches only rows where IsQKL is null. This keeps the two kinds of
				// rows apart in the same table.
				if (!string.IsNullOrEmpty(TBContext.BasicDB.BlockChainIP))
				{
					qkl = IsBlockChain == true ? " and IsQKL='1'" : " and IsQKL is null";
				}
				// The condition 1<>1 matches no rows. The result is an empty table that still
				// carries the QyYeJiList columns, so new rows can be created with NewRow and later
				// passed to InsertBatch.
				var dt = db.ExecuteDataView("select * from QyYeJiList where 1<>1 ", null).Table;
				// Collects the Guid,MC pairs of the unit's top-level rows of this MyType. The loop
				// below uses them to decide which rebuilt rows stay ticked.
				var guidlst = GetIsChooseGuidlst("QyYeJiList", "Guid,MC", "danweiguid=@danweiguid and IsNode=0 and myType=@myType" + qkl,new { danweiguid = strCurrDWGuid, myType = MyType },db);
				var dbview = db.ExecuteDataView("select XMname,Guid from QyYeJiList where IsChoose=true and IsNode=0 and MyType=0 and danweiguid=@danweiguid" + qkl, new { danweiguid = strCurrDWGuid });
				// Split('★')[0] keeps the text before the first star. For "G1★X" the second
				// parameter is "G1", so rows stored under the bare id are matched too. For "G1"
				// with no star, both parameters are "G1".
				var dv = db.ExecuteDataView("select * from QyYeJiList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0" + qkl,new { danweiguid = strCurrDWGuid,danweiguid0 = strCurrDWGuid.Split('★')[0] });
				// The delete runs only after guidlst and dv have been read, so the earlier ticks
				// and stored values are already captured. It removes rows under both the full id
				// and the part before the star, but only those of this MyType.
				db.ExecuteNonQuery("delete from QyYeJiList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and MyType=@MyType" + qkl, new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0],MyType = MyType });
				// Each child of the A5 section becomes one top-level row (IsNode 0). Its
				// DetailZheng children then become IsNode 1 rows, and their children become IsNode
				// 2 rows, all sharing the YJGuid of the parent.
				foreach (XmlNode node in data.ChildNodes)
				{
					var dr = dt.NewRow();
					dr["danweiguid"] = strCurrDWGuid;
					dr["danweiname"] = strCurrDWName;
					// mc and Type come from the attributes of the A5 section itself, so every
					// top-level row gets the same pair. If the section lacks either attribute, an
					// exception is thrown here.
					dr["mc"] = data.Attributes["mc"].Value;
					dr["Type"] = data.Attributes["Type"].Value;
					dr["Guid"] = GetNodeValue(node, "YJGuid");
					dr["XMname"] = GetNodeValue(node, "YJName");
					dr["JianSheDW"] = GetNodeValue(node, "JianSheDanWei");
					dr["PGuid"] = GetNodeValue(node, "PMGuid");
					dr["PName"] = GetNodeValue(node, "PMName");
					dr["WordJingYan"] = GetNodeValue(node, "Url");
					if (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQChangZhou")
					{
						dr["XiangMuTouZi"] = GetNodeValue(node, "BiaoDuanSize");
						// The start and end values are joined by 至, so "A" and "B" give "A至B". If
						// both are empty, the result is just 至.
						dr["KJGDate"] = GetNodeValue(node, "KaiGongDate") + "至" + GetNodeValue(node, "JunGongDate");
						if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "czsg2018" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "czcq2018")
						{
							// For these two templates, the project name and the section address
							// are joined by a space and a newline, so they show on two lines.
							dr["XMname"] = GetNodeValue(node, "YJName") + " \n" + GetNodeValue(node, "BiaoDuanAddress");
						}
					}
					else if (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQChangZhouXin")
					{
						dr["WordJingYan"] = GetNodeValue(node, "Url");
						// In DQChangZhouXin the JianLiFanWei column is filled from the HeTongJinE
						// field.
						dr["JianLiFanWei"] = GetNodeValue(node, "HeTongJinE");

					}
					// Price rule: when a unit is given, price and unit are joined as text. When
					// there is no unit and no price, an empty value is stored. Otherwise the price
					// is scaled, as shown below.
					if (!string.IsNullOrEmpty(GetNodeValue(node, "ZhongBiaoPriceDW")))
					{
						dr["ZhongBiaoJia"] = GetNodeValue(node, "ZhongBiaoPrice") + GetNodeValue(node, "ZhongBiaoPriceDW");
					}
					else
					{
						if (string.IsNullOrEmpty(GetNodeValue(node, "ZhongBiaoPrice")))
						{
							dr["ZhongBiaoJia"] = GetNodeValue(node, "ZhongBiaoPrice");
						}
						else
						{

							var str = GetNodeValue(node, "ZhongBiaoPrice");
							try
							{
								// The price is parsed with the current culture and multiplied by
								// 10000, so "12.5" becomes "125000".
								str = Convert.ToString(Convert.ToDouble(str) * 10000);
							}
							catch
							{
								// ignored
							}
							// If parsing fails, for example on "abc", the catch leaves str as the
							// original text and that text is stored unchanged.
							dr["ZhongBiaoJia"] = str;
						}

					}

					dr["ZhongBiaoFL"] = GetNodeValue(node, "ZhongBiaoFeiLv");
					dr["ZhongBiaoDate"] = GetNodeValue(node, "ZhongBiaoDate");
					dr["kaigongdate"] = GetNodeValue(node, "KaiGongDate");
					dr["jungongdate"] = GetNodeValue(node, "JunGongDate");
                    if (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQWuXi")
					{
						dr["KJGDate"] = GetNodeValue(node, "KaiGongDate") + "至" + GetNodeValue(node, "JunGongDate");
					}
					dr["MyType"] = MyType;
					dr["shdate"] = GetNodeValue(node, "shdate");
					// For blockchain documents, shdate is overwritten with AUDITDATE, and three
					// further columns are taken from the upper-case field names.
					if (IsBlockChain)
					{
						dr["IsQKL"] = "1";
						dr["shdate"] = GetNodeValue(node, "AUDITDATE");
						dr["ContractPrice"] = GetNodeValue(node, "CONTRACT_PRICE");
						dr["PriceUnit"] = GetNodeValue(node, "PRICE_UNIT");
						dr["FromPlatName"] = GetNodeValue(node, "FROMPLATNAME");
					}
					dr["IsNode"] = 0;
					// The key is the row's Guid, a comma and its MC, matching the "Guid,MC" column
					// list passed to GetIsChooseGuidlst. For Guid "P1" and mc "M" the key is
					// "P1,M". A project that was not ticked before comes back unticked.
					dr["IsChoose"] = guidlst.Contains(dr["Guid"] + "," + dr["MC"]);
					if (guidlst.Contains(dr["Guid"] + "," + dr["MC"]))
					{
						// Only rows that were ticked before are passed, with dv and the key column
						// Guid, to GetDBValue. That call works on the views read before the
						// delete.
						GetDBValue(dv, "Guid", dr);
					}
					dt.Rows.Add(dr);
					// Only children named DetailZheng produce rows. Other child elements, such as
					// the field values read by GetNodeValue, are skipped.
					foreach (XmlNode node1 in node.ChildNodes)
					{
						if (node1.Name == "DetailZheng")
						{
							var dr1 = dt.NewRow();
							dr1["danweiguid"] = strCurrDWGuid;
							dr1["danweiname"] = strCurrDWName;
							dr1["Guid"] = GetNodeValue(node, "YJGuid");
							// Each DetailZheng must carry mc and Type attributes. A missing one
							// throws, and the rows built so far are then never inserted.
							dr1["mc"] = node1.Attributes["mc"].Value;
							dr1["Type"] = node1.Attributes["Type"].Value;
							dr1["MyType"] = MyType;
							dr1["shdate"] = GetNodeValue(node, "shdate");
							if (IsBlockChain)
							{
								dr1["IsQKL"] = "1";
							}
							dr1["IsNode"] = 1;
							// Detail and file rows are always marked as chosen. Only top-level
							// rows take their tick from guidlst.
							dr1["IsChoose"] = true;
							dt.Rows.Add(dr1);
							// Every child of a DetailZheng is treated as a file entry and must
							// have FileID and FileGuid attributes.
							foreach (XmlNode node2 in node1.ChildNodes)
							{
								var dr2 = dt.NewRow();
								dr2["danweiguid"] = strCurrDWGuid;
								dr2["danweiname"] = strCurrDWName;
								dr2["Guid"] = GetNodeValue(node, "YJGuid");
								dr2["Type"] = node1.Attributes["Type"].Value;
								dr2["mc"] = node1.Attributes["mc"].Value;
								dr2["FileId"] = node2.Attributes["FileID"].Value;
								dr2["FileGuid"] = node2.Attributes["FileGuid"].Value;
                                // FileUrl is read only when IsZhuTi is true. In that case the
                                // attribute must exist, and otherwise Url stays unset.
                                if (TBContext.IsZhuTi())
                                {
                                    dr2["Url"] = node2.Attributes["FileUrl"].Value;
                                }
                                // The file element's inner text is kept in BeiZhu.
                                dr2["BeiZhu"] = node2.InnerText;
								dr2["MyType"] = MyType;
								if (IsBlockChain)
								{
									dr2["IsQKL"] = "1";
								}
								dr2["IsNode"] = 2;
								dr2["IsChoose"] = true;
								dt.Rows.Add(dr2);
							}
						}

					}
				}
				// All rows built above are inserted in one batch. If an exception stops the loop
				// earlier, the delete has already run and no rows are inserted.
				db.InsertBatch("QyYeJiList", dt);
				return;
			}
			// DQSuQianX is matched on DQInfo rather than on the project area name. It is checked
			// only after the Changzhou branch has not returned.
			if (TBContext.DQInfo == "DQSuQianX")
			{
				// Like the Changzhou branch, this one reads only under /ZhengType.
				var data = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A5']");
				if (data == null)
					return;
				string qkl = "";
				if (!string.IsNullOrEmpty(TBContext.BasicDB.BlockChainIP))
				{
					qkl = IsBlockChain == true ? " and IsQKL='1'" : " and IsQKL is null";
				}
				var dt = db.ExecuteDataView("select * from QyYeJiList where 1<>1 ", null).Table;
				var guidlst = GetIsChooseGuidlst("QyYeJiList", "Guid,MC", "danweiguid=@danweiguid and IsNode=0 and myType=@myType" + qkl, new { danweiguid = strCurrDWGuid, myType = MyType }, db);
				// These two reads do not add the qkl filter, so they see blockchain and ordinary
				// rows alike.
				var dbview = db.ExecuteDataView("select XMname,Guid from QyYeJiList where  IsChoose=true and IsNode=0 and MyType=0 and danweiguid=@danweiguid", new { danweiguid = strCurrDWGuid });
				var dv = db.ExecuteDataView("select * from QyYeJiList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0", new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });
				// Old rows are deleted only on an ordinary run. A blockchain run adds its rows
				// next to whatever is already stored.
				if (!IsBlockChain)
				{
					// This delete is issued through TBContext.ProjectFileInfo, not through the db
					// parameter, and it carries no qkl filter.
					TBContext.ProjectFileInfo.ExecuteNonQuery("delete from QyYeJiList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and MyType=@MyType", new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0], MyType = MyType });
				}
				foreach (XmlNode node in data.ChildNodes)
				{
					var dr = dt.NewRow();
					dr["danweiguid"] = strCurrDWGuid;
					dr["danweiname"] = strCurrDWName;
					dr["mc"] = data.Attributes["mc"].Value;
					dr["Type"] = data.Attributes["Type"].Value;
					dr["Guid"] = GetNodeValue(node, "YJGuid");
					dr["XMname"] = GetNodeValue(node, "YJName");
					dr["JianSheDW"] = GetNodeValue(node, "JianSheDanWei");
					dr["PGuid"] = GetNodeValue(node, "PMGuid");
					dr["PName"] = GetNodeValue(node, "PMName");
					if (!string.IsNullOrEmpty(GetNodeValue(node, "ZhongBiaoPriceDW")))
					{
						dr["ZhongBiaoJia"] = GetNodeValue(node, "ZhongBiaoPrice") + GetNodeValue(node, "ZhongBiaoPriceDW");
					}
					else
					{
						if (string.IsNullOrEmpty(GetNodeValue(node, "ZhongBiaoPrice")))
						{
							dr["ZhongBiaoJia"] = GetNodeValue(node, "ZhongBiaoPrice");
						}
						else
						{
							var str = GetNodeValue(node, "ZhongBiaoPrice");
							try
							{
								str = Convert.ToString(Convert.ToDouble(str) * 10000);
							}
							catch
							{
								// ignored
							}
							dr["ZhongBiaoJia"] = str;
						}

					}

					dr["ZhongBiaoFL"] = GetNodeValue(node, "ZhongBiaoFeiLv");
					dr["ZhongBiaoDate"] = GetNodeValue(node, "ZhongBiaoDate");
					dr["kaigongdate"] = GetNodeValue(node, "KaiGongDate");
					dr["jungongdate"] = GetNodeValue(node, "JunGongDate");
                    // This branch also copies GongChengZhiLiang into gongchengzhiliang.
                    dr["gongchengzhiliang"] = GetNodeValue(node, "GongChengZhiLiang");
					dr["MyType"] = MyType;
					// Here a blockchain run sets only the IsQKL flag. shdate and the contract
					// fields are not filled.
					if (IsBlockChain)
					{
						dr["IsQKL"] = "1";
					}
					dr["IsNode"] = 0;
					dr["IsChoose"] = guidlst.Contains(dr["Guid"] + "," + dr["MC"]);
					if (guidlst.Contains(dr["Guid"] + "," + dr["MC"]))
					{
						GetDBValue(dv, "Guid", dr);
					}
					dt.Rows.Add(dr);
					foreach (XmlNode node1 in node.ChildNodes)
					{
						if (node1.Name == "DetailZheng")
						{
							var dr1 = dt.NewRow();
							dr1["danweiguid"] = strCurrDWGuid;
							dr1["danweiname"] = strCurrDWName;
							dr1["Guid"] = GetNodeValue(node, "YJGuid");
							dr1["mc"] = node1.Attributes["mc"].Value;
							dr1["Type"] = node1.Attributes["Type"].Value;
							dr1["MyType"] = MyType;
							// Detail and file rows in this branch never get IsQKL, and file rows
							// get no Url or BeiZhu.
							dr1["IsNode"] = 1;
							dr1["IsChoose"] = true;
							dt.Rows.Add(dr1);
							foreach (XmlNode node2 in node1.ChildNodes)
							{
								var dr2 = dt.NewRow();
								dr2["danweiguid"] = strCurrDWGuid;
								dr2["danweiname"] = strCurrDWName;
								dr2["Guid"] = GetNodeValue(node, "YJGuid");
								dr2["Type"] = node1.Attributes["Type"].Value;
								dr2["mc"] = node1.Attributes["mc"].Value;
								dr2["FileId"] = node2.Attributes["FileID"].Value;
								dr2["FileGuid"] = node2.Attributes["FileGuid"].Value;
                                dr2["MyType"] = MyType;
								dr2["IsNode"] = 2;
								dr2["IsChoose"] = true;
								dt.Rows.Add(dr2);
							}
						}

					}
				}
				// Inserted in one batch, the same as in the Changzhou branch.
				db.InsertBatch("QyYeJiList", dt);
				return;
			}
			// All Caldemex areas return inside this block, whichever sub-branch runs.
			if (ComFunction.IsCaldeMexArea(TBContext.DQInfo))
			{
				
				// Within the Caldemex areas, the isNew check chooses between the newer mappings
				// below and the older one in the else branch.
				if (new RaldaRio.IsNeedBSCheck(TBContext).isNew())
				{
					// These five templates, or the RaldaRio area name, select the extended field
					// mapping below.
					if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZZGYSFB(WFB)" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZHSZBFB(WFB)"
						|| TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZSLFWZBWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZGDJTZGYSWFB"
						|| TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZGDJTYSZBFBWFB" || TBContext.ProjectFileInfo.CurrentProject.AreaName == "RaldaRio")
					{
						// Blockchain documents have Main at the root, while ordinary ones nest it
						// under ZhengType. The same A5 filter applies to both.
						var data = xdoc.SelectSingleNode(IsBlockChain == true ? "/Main[@Type='A5']" : "/ZhengType/Main[@Type='A5']");
						if (data == null)
							return;
						string qkl = "";
						if (!string.IsNullOrEmpty(TBContext.BasicDB.BlockChainIP))
						{
							qkl = IsBlockChain == true ? " and IsQKL='1'" : " and IsQKL is null";
						}
						var dt = db.ExecuteDataView("select * from QyYeJiList where 1<>1 ", null).Table;
						var guidlst = GetIsChooseGuidlst("QyYeJiList", "Guid,MC", "danweiguid=@danweiguid and IsNode=0 and myType=@myType" + qkl, new { danweiguid = strCurrDWGuid, myType = MyType }, db);
						var dbview = db.ExecuteDataView("select XMname,Guid from QyYeJiList where  IsChoose=true and IsNode=0 and MyType=0 and danweiguid=@danweiguid" + qkl, new { danweiguid = strCurrDWGuid });
						var dv = db.ExecuteDataView("select * from QyYeJiList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0" + qkl, new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });
						// In this branch the delete goes through TBContext.ProjectFileInfo and
						// keeps the qkl filter.
						TBContext.ProjectFileInfo.ExecuteNonQuery("delete from QyYeJiList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and MyType=@MyType" + qkl, new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0], MyType = MyType });

						foreach (XmlNode node in data.ChildNodes)
						{
							// For the two GDJT templates, a project whose IsGuiDao is "0" is
							// skipped entirely when MyType is "0", together with its detail and
							// file rows. A missing IsGuiDao value does not match "0", so that
							// project is kept.
							if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZGDJTZGYSWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZGDJTYSZBFBWFB")
							{
								if (GetNodeValue(node, "IsGuiDao") == "0" && MyType == "0")
								{
									continue;
								}
							}
							var dr = dt.NewRow();
							dr["danweiguid"] = strCurrDWGuid;
							dr["danweiname"] = strCurrDWName;
							dr["mc"] = data.Attributes["mc"].Value;
							dr["Type"] = data.Attributes["Type"].Value;
							dr["Guid"] = GetNodeValue(node, "YJGuid");
							dr["XMname"] = GetNodeValue(node, "YJName");
							dr["JianSheDW"] = GetNodeValue(node, "JianSheDanWei");
							dr["PGuid"] = GetNodeValue(node, "PMGuid");
							dr["PName"] = GetNodeValue(node, "PMName");
							if (!string.IsNullOrEmpty(GetNodeValue(node, "ZhongBiaoPriceDW")))
							{
								dr["ZhongBiaoJia"] = GetNodeValue(node, "ZhongBiaoPrice") + GetNodeValue(node, "ZhongBiaoPriceDW");
							}
							else
							{
								if (string.IsNullOrEmpty(GetNodeValue(node, "ZhongBiaoPrice")))
								{
									dr["ZhongBiaoJia"] = GetNodeValue(node, "ZhongBiaoPrice");
								}
								else
								{
									var str = GetNodeValue(node, "ZhongBiaoPrice");
									try
									{
										str = Convert.ToString(Convert.ToDouble(str) * 10000);
									}
									catch
									{
										// ignored
									}
									dr["ZhongBiaoJia"] = str;
								}

							}

							dr["ZhongBiaoFL"] = GetNodeValue(node, "ZhongBiaoFeiLv");
							dr["ZhongBiaoDate"] = GetNodeValue(node, "ZhongBiaoDate");
							dr["kaigongdate"] = GetNodeValue(node, "KaiGongDate");
							dr["jungongdate"] = GetNodeValue(node, "JunGongDate");

							dr["MyType"] = MyType;
							dr["IsNode"] = 0;
							// The tick is carried over here, but no GetDBValue call follows in
							// this branch.
							dr["IsChoose"] = guidlst.Contains(dr["Guid"] + "," + dr["MC"]);


							// Extra address, contact and staff columns are filled only in this
							// branch.
							dr["BiaoDuanAddress"] = GetNodeValue(node, "BiaoDuanAddress");
							dr["dabaorendizhi"] = GetNodeValue(node, "FaBaoRenAddress");
							// The contact name and phone are joined with no separator, so "Li" and
							// "123" give "Li123". The same applies to jianligongchengshi below.
							dr["fabaorenlianxiren"] = GetNodeValue(node, "JSDWLXR") + GetNodeValue(node, "JSDWLXDH");
							dr["chengdangongzuo"] = GetNodeValue(node, "UndertakeWork");

							dr["gongchengzhiliang"] = GetNodeValue(node, "ProjectQuality");
							dr["jishufuzeren"] = GetNodeValue(node, "JiShuFuZeRen");
							dr["jianligongchengshi"] = GetNodeValue(node, "ZJName") + GetNodeValue(node, "ZJTel");


							dr["shdate"] = GetNodeValue(node, "shdate");
							// The blockchain fields are written after shdate, so AUDITDATE
							// replaces it on blockchain runs.
							if (IsBlockChain)
							{
								dr["IsQKL"] = "1";
								dr["shdate"] = GetNodeValue(node, "AUDITDATE");
								dr["ContractPrice"] = GetNodeValue(node, "CONTRACT_PRICE");
								dr["PriceUnit"] = GetNodeValue(node, "PRICE_UNIT");
								dr["FromPlatName"] = GetNodeValue(node, "FROMPLATNAME");
							}
							dt.Rows.Add(dr);
							foreach (XmlNode node1 in node.ChildNodes)
							{
								if (node1.Name == "DetailZheng")
								{
									var dr1 = dt.NewRow();
									dr1["danweiguid"] = strCurrDWGuid;
									dr1["danweiname"] = strCurrDWName;
									dr1["Guid"] = GetNodeValue(node, "YJGuid");
									dr1["mc"] = node1.Attributes["mc"].Value;
									dr1["Type"] = node1.Attributes["Type"].Value;
									dr1["MyType"] = MyType;
									if (IsBlockChain)
									{
										dr1["IsQKL"] = "1";
									}
									dr1["IsNode"] = 1;
									dr1["IsChoose"] = true;
									dt.Rows.Add(dr1);
									foreach (XmlNode node2 in node1.ChildNodes)
									{
										var dr2 = dt.NewRow();
										dr2["danweiguid"] = strCurrDWGuid;
										dr2["danweiname"] = strCurrDWName;
										dr2["Guid"] = GetNodeValue(node, "YJGuid");
										dr2["Type"] = node1.Attributes["Type"].Value;
										dr2["mc"] = node1.Attributes["mc"].Value;
										dr2["FileId"] = node2.Attributes["FileID"].Value;
										dr2["FileGuid"] = node2.Attributes["FileGuid"].Value;
                                        if (TBContext.IsZhuTi())
                                        {
                                            dr2["Url"] = node2.Attributes["FileUrl"].Value;
                                        }
                                        dr2["MyType"] = MyType;
										if (IsBlockChain)
										{
											dr2["IsQKL"] = "1";
										}
										dr2["IsNode"] = 2;
										dr2["IsChoose"] = true;
										dt.Rows.Add(dr2);
									}
								}

							}
						}
						db.InsertBatch("QyYeJiList", dt);
						return;
					}
					// These two templates apply the IsGuiDao skip below without checking the
					// template again.
					if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZGDJTJLYSFBWFB" ||TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZGDJTJLYSZBFBWFB")
					{
						var data = xdoc.SelectSingleNode(IsBlockChain == true ? "/Main[@Type='A5']" : "/ZhengType/Main[@Type='A5']");
						if (data == null)
							return;
						string qkl = "";
						if (!string.IsNullOrEmpty(TBContext.BasicDB.BlockChainIP))
						{
							qkl = IsBlockChain == true ? " and IsQKL='1'" : " and IsQKL is null";
						}
						var dt = db.ExecuteDataView("select * from QyYeJiList where 1<>1 ", null).Table;
						var guidlst = GetIsChooseGuidlst("QyYeJiList", "Guid,MC", "danweiguid=@danweiguid and IsNode=0 and myType=@myType" + qkl, new { danweiguid = strCurrDWGuid, myType = MyType }, db);
						var dbview = db.ExecuteDataView("select XMname,Guid from QyYeJiList where  IsChoose=true and IsNode=0 and MyType=0 and danweiguid=@danweiguid" + qkl, new { danweiguid = strCurrDWGuid });
						var dv = db.ExecuteDataView("select * from QyYeJiList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0" + qkl, new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });
						TBContext.ProjectFileInfo.ExecuteNonQuery("delete from QyYeJiList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and MyType=@MyType" + qkl, new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0], MyType = MyType });

						foreach (XmlNode node in data.ChildNodes)
						{
							// The skip happens before any row is created, so skipped projects
							// leave no rows of any level.
							if (GetNodeValue(node, "IsGuiDao") == "0" && MyType == "0")
							{
								continue;
							}
							var dr = dt.NewRow();
							dr["danweiguid"] = strCurrDWGuid;
							dr["danweiname"] = strCurrDWName;
							dr["mc"] = data.Attributes["mc"].Value;
							dr["Type"] = data.Attributes["Type"].Value;
							dr["Guid"] = GetNodeValue(node, "YJGuid");
							dr["XMname"] = GetNodeValue(node, "YJName");
							dr["JianSheDW"] = GetNodeValue(node, "JianSheDanWei");
							dr["PGuid"] = GetNodeValue(node, "PMGuid");
							dr["PName"] = GetNodeValue(node, "PMName");
							if (!string.IsNullOrEmpty(GetNodeValue(node, "ZhongBiaoPriceDW")))
							{
								dr["ZhongBiaoJia"] = GetNodeValue(node, "ZhongBiaoPrice") + GetNodeValue(node, "ZhongBiaoPriceDW");
							}
							else
							{
								if (string.IsNullOrEmpty(GetNodeValue(node, "ZhongBiaoPrice")))
								{
									dr["ZhongBiaoJia"] = GetNodeValue(node, "ZhongBiaoPrice");
								}
								else
								{
									var str = GetNodeValue(node, "ZhongBiaoPrice");
									try
									{
										str = Convert.ToString(Convert.ToDouble(str) * 10000);
									}
									catch
									{
										// ignored
									}
									dr["ZhongBiaoJia"] = str;
								}

							}

							dr["ZhongBiaoFL"] = GetNodeValue(node, "ZhongBiaoFeiLv");
							dr["ZhongBiaoDate"] = GetNodeValue(node, "ZhongBiaoDate");
							dr["kaigongdate"] = GetNodeValue(node, "KaiGongDate");
							dr["jungongdate"] = GetNodeValue(node, "JunGongDate");

							dr["shdate"] = GetNodeValue(node, "shdate");
							if (IsBlockChain)
							{
								dr["IsQKL"] = "1";
								dr["shdate"] = GetNodeValue(node, "AUDITDATE");
								dr["ContractPrice"] = GetNodeValue(node, "CONTRACT_PRICE");
								dr["PriceUnit"] = GetNodeValue(node, "PRICE_UNIT");
								dr["FromPlatName"] = GetNodeValue(node, "FROMPLATNAME");
							}
							dr["MyType"] = MyType;
							dr["IsNode"] = 0;
							// A tick found here also triggers the GetDBValue call with dv, unlike
							// the first Caldemex branch.
							dr["IsChoose"] = guidlst.Contains(dr["Guid"] + "," + dr["MC"]);
							if (guidlst.Contains(dr["Guid"] + "," + dr["MC"]))
							{
								GetDBValue(dv, "Guid", dr);
							}

							dt.Rows.Add(dr);
							foreach (XmlNode node1 in node.ChildNodes)
							{
								if (node1.Name == "DetailZheng")
								{
									var dr1 = dt.NewRow();
									dr1["danweiguid"] = strCurrDWGuid;
									dr1["danweiname"] = strCurrDWName;
									dr1["Guid"] = GetNodeValue(node, "YJGuid");
									dr1["mc"] = node1.Attributes["mc"].Value;
									dr1["Type"] = node1.Attributes["Type"].Value;
									if (IsBlockChain)
									{
										dr1["IsQKL"] = "1";
									}
									dr1["MyType"] = MyType;
									dr1["IsNode"] = 1;
									dr1["IsChoose"] = true;
									dt.Rows.Add(dr1);
									foreach (XmlNode node2 in node1.ChildNodes)
									{
										var dr2 = dt.NewRow();
										dr2["danweiguid"] = strCurrDWGuid;
										dr2["danweiname"] = strCurrDWName;
										dr2["Guid"] = GetNodeValue(node, "YJGuid");
										dr2["Type"] = node1.Attributes["Type"].Value;
										dr2["mc"] = node1.Attributes["mc"].Value;
										dr2["FileId"] = node2.Attributes["FileID"].Value;
										dr2["FileGuid"] = node2.Attributes["FileGuid"].Value;
										dr2["MyType"] = MyType;
										if (IsBlockChain)
										{
											dr2["IsQKL"] = "1";
										}
										dr2["IsNode"] = 2;
										dr2["IsChoose"] = true;
										dt.Rows.Add(dr2);
									}
								}

							}
						}
						db.InsertBatch("QyYeJiList", dt);
						return;
					}
					// Equals is called on AreaName directly, so a null area name would throw here
					// instead of evaluating to false.
					if(TBContext.ProjectFileInfo.CurrentProject.AreaName.Equals("DQWuJiang3"))
					{
						var data = xdoc.SelectSingleNode(IsBlockChain == true ? "/Main[@Type='A5']" : "/ZhengType/Main[@Type='A5']");
						if (data == null)
							return;
						string qkl = "";
						if (!string.IsNullOrEmpty(TBContext.BasicDB.BlockChainIP))
						{
							qkl = IsBlockChain == true ? " and IsQKL='1'" : " and IsQKL is null";
						}
						var dt = db.ExecuteDataView("select * from QyYeJiList where 1<>1 ", null).Table;
						var guidlst = GetIsChooseGuidlst("QyYeJiList", "Guid,MC", "danweiguid=@danweiguid and IsNode=0 and myType=@myType" + qkl, new { danweiguid = strCurrDWGuid, myType = MyType }, db);
						var dbview = db.ExecuteDataView("select XMname,Guid from QyYeJiList where  IsChoose=true and IsNode=0 and MyType=0 and danweiguid=@danweiguid" + qkl, new { danweiguid = strCurrDWGuid });
						var dv = db.ExecuteDataView("select * from QyYeJiList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0" + qkl, new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });
						TBContext.ProjectFileInfo.ExecuteNonQuery("delete from QyYeJiList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and MyType=@MyType" + qkl, new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0], MyType = MyType });

						foreach (XmlNode node in data.ChildNodes)
						{
							var dr = dt.NewRow();
							dr["danweiguid"] = strCurrDWGuid;
							dr["danweiname"] = strCurrDWName;
							dr["mc"] = data.Attributes["mc"].Value;
							dr["Type"] = data.Attributes["Type"].Value;
							dr["Guid"] = GetNodeValue(node, "YJGuid");
							dr["XMname"] = GetNodeValue(node, "YJName");
							dr["JianSheDW"] = GetNodeValue(node, "JianSheDanWei");
							dr["PGuid"] = GetNodeValue(node, "PMGuid");
							dr["PName"] = GetNodeValue(node, "PMName");
							if (!string.IsNullOrEmpty(GetNodeValue(node, "ZhongBiaoPriceDW")))
							{
								dr["ZhongBiaoJia"] = GetNodeValue(node, "ZhongBiaoPrice") + GetNodeValue(node, "ZhongBiaoPriceDW");
							}
							else
							{
								if (string.IsNullOrEmpty(GetNodeValue(node, "ZhongBiaoPrice")))
								{
									dr["ZhongBiaoJia"] = GetNodeValue(node, "ZhongBiaoPrice");
								}
								else
								{
									var str = GetNodeValue(node, "ZhongBiaoPrice");
									try
									{
										str = Convert.ToString(Convert.ToDouble(str) * 10000);
									}
									catch
									{
										// ignored
									}
									dr["ZhongBiaoJia"] = str;
								}

							}

							dr["ZhongBiaoFL"] = GetNodeValue(node, "ZhongBiaoFeiLv");
							dr["ZhongBiaoDate"] = GetNodeValue(node, "ZhongBiaoDate");
							dr["kaigongdate"] = GetNodeValue(node, "KaiGongDate");
							dr["jungongdate"] = GetNodeValue(node, "JunGongDate");

							dr["MyType"] = MyType;
							dr["shdate"] = GetNodeValue(node, "shdate");
							// ContractPrice is filled on both kinds of run: from CONTRACT_PRICE on
							// blockchain runs and from HETONGJINE otherwise.
							if (IsBlockChain)
							{
								dr["IsQKL"] = "1";
								dr["shdate"] = GetNodeValue(node, "AUDITDATE");
								dr["ContractPrice"] = GetNodeValue(node, "CONTRACT_PRICE");
								dr["PriceUnit"] = GetNodeValue(node, "PRICE_UNIT");
								dr["FromPlatName"] = GetNodeValue(node, "FROMPLATNAME");
							}
							else
							{// 合同金额
								dr["ContractPrice"] = GetNodeValue(node, "HETONGJINE");

							}
							dr["IsNode"] = 0;
							dr["IsChoose"] = guidlst.Contains(dr["Guid"] + "," + dr["MC"]);
							if (guidlst.Contains(dr["Guid"] + "," + dr["MC"]))
							{
								GetDBValue(dv, "Guid", dr);
							}

							dt.Rows.Add(dr);
							foreach (XmlNode node1 in node.ChildNodes)
							{
								if (node1.Name == "DetailZheng")
								{
									var dr1 = dt.NewRow();
									dr1["danweiguid"] = strCurrDWGuid;
									dr1["danweiname"] = strCurrDWName;
									dr1["Guid"] = GetNodeValue(node, "YJGuid");
									dr1["mc"] = node1.Attributes["mc"].Value;
									dr1["Type"] = node1.Attributes["Type"].Value;
									dr1["MyType"] = MyType;
									if (IsBlockChain)
									{
										dr1["IsQKL"] = "1";
									}
									dr1["IsNode"] = 1;
									dr1["IsChoose"] = true;
									dt.Rows.Add(dr1);
									foreach (XmlNode node2 in node1.ChildNodes)
									{
										var dr2 = dt.NewRow();
										dr2["danweiguid"] = strCurrDWGuid;
										dr2["danweiname"] = strCurrDWName;
										dr2["Guid"] = GetNodeValue(node, "YJGuid");
										dr2["Type"] = node1.Attributes["Type"].Value;
										dr2["mc"] = node1.Attributes["mc"].Value;
										dr2["FileId"] = node2.Attributes["FileID"].Value;
										dr2["FileGuid"] = node2.Attributes["FileGuid"].Value;
                                        if (TBContext.IsZhuTi())
                                        {
                                            dr2["Url"] = node2.Attributes["FileUrl"].Value;
                                        }
                                        dr2["MyType"] = MyType;
										if (IsBlockChain)
										{
											dr2["IsQKL"] = "1";
										}
										dr2["IsNode"] = 2;
										dr2["IsChoose"] = true;
										dt.Rows.Add(dr2);
									}
								}

							}
						}
						db.InsertBatch("QyYeJiList", dt);
						return;
					}
					{
						var data = xdoc.SelectSingleNode(IsBlockChain == true ? "/Main[@Type='A5']" : "/ZhengType/Main[@Type='A5']");
						if (data == null)
							return;
						string qkl = "";
						if (!string.IsNullOrEmpty(TBContext.BasicDB.BlockChainIP))
						{
							qkl = IsBlockChain == true ? " and IsQKL='1'" : " and IsQKL is null";
						}
						var dt = db.ExecuteDataView("select * from QyYeJiList where 1<>1 ", null).Table;
						var guidlst = GetIsChooseGuidlst("QyYeJiList", "Guid,MC", "danweiguid=@danweiguid and IsNode=0 and myType=@myType" + qkl, new { danweiguid = strCurrDWGuid, myType = MyType }, db);
						var dbview = db.ExecuteDataView("select XMname,Guid from QyYeJiList where IsChoose=true and IsNode=0 and MyType=0 and danweiguid=@danweiguid" + qkl, new { danweiguid = strCurrDWGuid });
						var dv = db.ExecuteDataView("select * from QyYeJiList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0" + qkl, new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });
						// This branch deletes through the db parameter instead of ProjectFileInfo.
						db.ExecuteNonQuery("delete from QyYeJiList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and MyType=@MyType" + qkl, new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0], MyType = MyType });
						foreach (XmlNode node in data.ChildNodes)
						{
							var dr = dt.NewRow();
							dr["danweiguid"] = strCurrDWGuid;
							dr["danweiname"] = strCurrDWName;
							dr["mc"] = data.Attributes["mc"].Value;
							dr["Type"] = data.Attributes["Type"].Value;
							dr["Guid"] = GetNodeValue(node, "YJGuid");
							dr["XMname"] = GetNodeValue(node, "YJName");
							dr["JianSheDW"] = GetNodeValue(node, "JianSheDanWei");
							dr["PGuid"] = GetNodeValue(node, "PMGuid");
							dr["PName"] = GetNodeValue(node, "PMName");
							if (!string.IsNullOrEmpty(GetNodeValue(node, "ZhongBiaoPriceDW")))
							{
								dr["ZhongBiaoJia"] = GetNodeValue(node, "ZhongBiaoPrice") + GetNodeValue(node, "ZhongBiaoPriceDW");
							}
							else
							{
								if (string.IsNullOrEmpty(GetNodeValue(node, "ZhongBiaoPrice")))
								{
									dr["ZhongBiaoJia"] = GetNodeValue(node, "ZhongBiaoPrice");
								}
								else
								{

									var str = GetNodeValue(node, "ZhongBiaoPrice");
									try
									{
										str = Convert.ToString(Convert.ToDouble(str) * 10000);
									}
									catch
									{
										// ignored
									}
									dr["ZhongBiaoJia"] = str;
								}

							}
							dr["ZhongBiaoFL"] = GetNodeValue(node, "ZhongBiaoFeiLv");
							dr["ZhongBiaoDate"] = GetNodeValue(node, "ZhongBiaoDate");
							dr["kaigongdate"] = GetNodeValue(node, "KaiGongDate");
							dr["jungongdate"] = GetNodeValue(node, "JunGongDate");
							dr["MyType"] = MyType;
							dr["shdate"] = GetNodeValue(node, "shdate");
							// Auditstatus_cn is copied only here and in the final fallback block.
							dr["Auditstatus_cn"] = GetNodeValue(node, "Auditstatus_cn");
							if (IsBlockChain)
							{
								dr["IsQKL"] = "1";
								dr["shdate"] = GetNodeValue(node, "AUDITDATE");
								dr["ContractPrice"] = GetNodeValue(node, "CONTRACT_PRICE");
								dr["PriceUnit"] = GetNodeValue(node, "PRICE_UNIT");
								dr["FromPlatName"] = GetNodeValue(node, "FROMPLATNAME");
							}
							dr["IsNode"] = 0;
							dr["IsChoose"] = guidlst.Contains(dr["Guid"] + "," + dr["MC"]);
							if (guidlst.Contains(dr["Guid"] + "," + dr["MC"]))
							{
								GetDBValue(dv, "Guid", dr);
							}
							dt.Rows.Add(dr);
							foreach (XmlNode node1 in node.ChildNodes)
							{
								if (node1.Name == "DetailZheng")
								{
									var dr1 = dt.NewRow();
									dr1["danweiguid"] = strCurrDWGuid;
									dr1["danweiname"] = strCurrDWName;
									dr1["Guid"] = GetNodeValue(node, "YJGuid");
									dr1["mc"] = node1.Attributes["mc"].Value;
									dr1["Type"] = node1.Attributes["Type"].Value;
									dr1["MyType"] = MyType;
									if (IsBlockChain)
									{
										dr1["IsQKL"] = "1";
									}
									dr1["IsNode"] = 1;
									dr1["IsChoose"] = true;
									dt.Rows.Add(dr1);
									foreach (XmlNode node2 in node1.ChildNodes)
									{
										var dr2 = dt.NewRow();
										dr2["danweiguid"] = strCurrDWGuid;
										dr2["danweiname"] = strCurrDWName;
										dr2["Guid"] = GetNodeValue(node, "YJGuid");
										dr2["Type"] = node1.Attributes["Type"].Value;
										dr2["mc"] = node1.Attributes["mc"].Value;
										dr2["FileId"] = node2.Attributes["FileID"].Value;
										dr2["FileGuid"] = node2.Attributes["FileGuid"].Value;
										if (TBContext.IsZhuTi())
										{
											dr2["Url"] = node2.Attributes["FileUrl"].Value;
										}
										dr2["MyType"] = MyType;
										if (IsBlockChain)
										{
											dr2["IsQKL"] = "1";
										}
										dr2["IsNode"] = 2;
										dr2["IsChoose"] = true;
										dt.Rows.Add(dr2);
									}
								}

							}
						}
						// A single batch insert, followed by a return, so control never reaches
						// the older mapping or the fallback block.
						db.InsertBatch("QyYeJiList", dt);
						return;
					}
				}
				else
				{
					// This is the older Caldemex mapping. The price is stored exactly as given, with
					// no unit handling or scaling.
					var data = xdoc.SelectSingleNode(IsBlockChain == true ? "/Main[@Type='A5']" : "/ZhengType/Main[@Type='A5']");
					// A missing A5 section ends the method here, before anything is deleted.
					if (data == null)
						return;
					string qkl = "";
					if (!string.IsNullOrEmpty(TBContext.BasicDB.BlockChainIP))
					{
						qkl = IsBlockChain == true ? " and IsQKL='1'" : " and IsQKL is null";
					}
					var dt = db.ExecuteDataView("select * from QyYeJiList where 1<>1 ", null).Table;
					var guidlst = GetIsChooseGuidlst("QyYeJiList", "Guid,MC", "danweiguid=@danweiguid and IsNode=0 and myType=@myType" + qkl, new { danweiguid = strCurrDWGuid, myType = MyType }, db);
					var dbview = db.ExecuteDataView("select XMname,Guid from QyYeJiList where  IsChoose=true and IsNode=0 and MyType=0 and danweiguid=@danweiguid" + qkl, new { danweiguid = strCurrDWGuid });
					var dv = db.ExecuteDataView("select * from QyYeJiList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0" + qkl, new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });
					TBContext.ProjectFileInfo.ExecuteNonQuery("delete from QyYeJiList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and MyType=@MyType" + qkl, new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0], MyType = MyType });

					foreach (XmlNode node in data.ChildNodes)
					{
						var dr = dt.NewRow();
						dr["danweiguid"] = strCurrDWGuid;
						dr["danweiname"] = strCurrDWName;
						dr["mc"] = data.Attributes["mc"].Value;
						dr["Type"] = data.Attributes["Type"].Value;
						dr["Guid"] = GetNodeValue(node, "YJGuid");
						dr["XMname"] = GetNodeValue(node, "YJName");
						dr["JianSheDW"] = GetNodeValue(node, "JianSheDanWei");
						dr["PGuid"] = GetNodeValue(node, "PMGuid");
						dr["PName"] = GetNodeValue(node, "PMName");
						dr["ZhongBiaoJia"] = GetNodeValue(node, "ZhongBiaoPrice");
						dr["ZhongBiaoFL"] = GetNodeValue(node, "ZhongBiaoFeiLv");
						dr["ZhongBiaoDate"] = GetNodeValue(node, "ZhongBiaoDate");
						dr["kaigongdate"] = GetNodeValue(node, "KaiGongDate");
						dr["jungongdate"] = GetNodeValue(node, "JunGongDate");
						dr["shdate"] = GetNodeValue(node, "shdate");
						if (IsBlockChain)
						{
							dr["IsQKL"] = "1";
							dr["shdate"] = GetNodeValue(node, "AUDITDATE");
							dr["ContractPrice"] = GetNodeValue(node, "CONTRACT_PRICE");
							dr["PriceUnit"] = GetNodeValue(node, "PRICE_UNIT");
							dr["FromPlatName"] = GetNodeValue(node, "FROMPLATNAME");
						}
						dr["MyType"] = MyType;
						dr["IsNode"] = 0;
						// Here the tick is looked up by the project Guid.
						dr["IsChoose"] = guidlst.Contains(dr["Guid"] + "," + dr["MC"]);
						// On the top-level row, FileGuid holds the PageLink field rather than a
						// file id.
						dr["FileGuid"] = GetNodeValue(node, "PageLink");
						if (guidlst.Contains(dr["Guid"] + "," + dr["MC"]))
						{
							// Here the earlier values come from dbview. That view is limited to
							// rows with MyType 0 and the exact unit id, with no match on the part
							// before the star.
							GetDBValue(dbview, "Guid", dr);
						}
						dt.Rows.Add(dr);
						foreach (XmlNode node1 in node.ChildNodes)
						{
							if (node1.Name == "DetailZheng")
							{
								var dr1 = dt.NewRow();
								dr1["danweiguid"] = strCurrDWGuid;
								dr1["danweiname"] = strCurrDWName;
								dr1["Guid"] = GetNodeValue(node, "YJGuid");
								dr1["mc"] = node1.Attributes["mc"].Value;
								dr1["Type"] = node1.Attributes["Type"].Value;
								if (IsBlockChain)
								{
									dr1["IsQKL"] = "1";
								}
								dr1["MyType"] = MyType;
								dr1["IsNode"] = 1;
								dr1["IsChoose"] = true;
								dt.Rows.Add(dr1);
								foreach (XmlNode node2 in node1.ChildNodes)
								{
									var dr2 = dt.NewRow();
									dr2["danweiguid"] = strCurrDWGuid;
									dr2["danweiname"] = strCurrDWName;
									dr2["Guid"] = GetNodeValue(node, "YJGuid");
									dr2["Type"] = node1.Attributes["Type"].Value;
									// The mc of a file row joins the detail mc and the file text
									// with a hyphen, so "M" and "scan" give "M-scan".
									dr2["mc"] = node1.Attributes["mc"].Value + "-" + node2.InnerText;
									dr2["FileId"] = node2.Attributes["FileID"].Value;
									dr2["FileGuid"] = node2.Attributes["FileGuid"].Value;
                                    if (TBContext.IsZhuTi())
                                    {
                                        dr2["Url"] = node2.Attributes["FileUrl"].Value;
                                    }
                                    dr2["MyType"] = MyType;
									if (IsBlockChain)
									{
										dr2["IsQKL"] = "1";
									}
									dr2["IsNode"] = 2;
									dr2["IsChoose"] = true;
									dt.Rows.Add(dr2);
								}
							}

						}
					}
					// Inserted in one batch, followed by a return.
					db.InsertBatch("QyYeJiList", dt);
					return;
				}
			}
			{
				// As in the Caldemex branches, IsBlockChain decides whether Main is looked for at
				// the root or under ZhengType.
				var data = xdoc.SelectSingleNode(IsBlockChain == true ? "/Main[@Type='A5']" : "/ZhengType/Main[@Type='A5']");
				if (data == null)
					return;
				string qkl = "";
				if (!string.IsNullOrEmpty(TBContext.BasicDB.BlockChainIP))
				{
					qkl = IsBlockChain == true ? " and IsQKL='1'" : " and IsQKL is null";
				}
				var dt = db.ExecuteDataView("select * from QyYeJiList where 1<>1 ", null).Table;
				var guidlst = GetIsChooseGuidlst("QyYeJiList", "Guid,MC", "danweiguid=@danweiguid and IsNode=0 and myType=@myType" + qkl, new { danweiguid = strCurrDWGuid, myType = MyType }, db);
				var dbview = db.ExecuteDataView("select XMname,Guid from QyYeJiList where IsChoose=true and IsNode=0 and MyType=0 and danweiguid=@danweiguid" + qkl, new { danweiguid = strCurrDWGuid });
				var dv = db.ExecuteDataView("select * from QyYeJiList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0" + qkl, new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });
				// The reads above come before this delete, so the earlier ticks survive it.
				db.ExecuteNonQuery("delete from QyYeJiList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and MyType=@MyType" + qkl, new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0], MyType = MyType });
				foreach (XmlNode node in data.ChildNodes)
				{
					var dr = dt.NewRow();
					dr["danweiguid"] = strCurrDWGuid;
					dr["danweiname"] = strCurrDWName;
					dr["mc"] = data.Attributes["mc"].Value;
					dr["Type"] = data.Attributes["Type"].Value;
					dr["Guid"] = GetNodeValue(node, "YJGuid");
					dr["XMname"] = GetNodeValue(node, "YJName");
					dr["JianSheDW"] = GetNodeValue(node, "JianSheDanWei");
					dr["PGuid"] = GetNodeValue(node, "PMGuid");
					dr["PName"] = GetNodeValue(node, "PMName");
					if (!string.IsNullOrEmpty(GetNodeValue(node, "ZhongBiaoPriceDW")))
					{
						dr["ZhongBiaoJia"] = GetNodeValue(node, "ZhongBiaoPrice") + GetNodeValue(node, "ZhongBiaoPriceDW");
					}
					else
					{
						if (string.IsNullOrEmpty(GetNodeValue(node, "ZhongBiaoPrice")))
						{
							dr["ZhongBiaoJia"] = GetNodeValue(node, "ZhongBiaoPrice");
						}
						else
						{

							var str = GetNodeValue(node, "ZhongBiaoPrice");
							try
							{
								str = Convert.ToString(Convert.ToDouble(str) * 10000);
							}
							catch
							{
								// ignored
							}
							dr["ZhongBiaoJia"] = str;
						}

					}
					dr["ZhongBiaoFL"] = GetNodeValue(node, "ZhongBiaoFeiLv");
					dr["ZhongBiaoDate"] = GetNodeValue(node, "ZhongBiaoDate");
					dr["kaigongdate"] = GetNodeValue(node, "KaiGongDate");
					dr["jungongdate"] = GetNodeValue(node, "JunGongDate");
					dr["MyType"] = MyType;
                    dr["shdate"] = GetNodeValue(node, "shdate");
                    dr["Auditstatus_cn"] = GetNodeValue(node, "Auditstatus_cn");
                    if (IsBlockChain)
					{
						dr["IsQKL"] = "1";
						dr["shdate"] = GetNodeValue(node, "AUDITDATE");
						dr["ContractPrice"] = GetNodeValue(node, "CONTRACT_PRICE");
						dr["PriceUnit"] = GetNodeValue(node, "PRICE_UNIT");
						dr["FromPlatName"] = GetNodeValue(node, "FROMPLATNAME");
					}
					// This check comes after the blockchain block, so for DQTaiZhouGZZY a
					// non-empty hetongjine replaces CONTRACT_PRICE. The value "3000" is stored as
					// "3000元".
					if (TBContext.DQInfo == "DQTaiZhouGZZY" && !string.IsNullOrEmpty(GetNodeValue(node, "hetongjine")))
					{
						dr["ContractPrice"] = GetNodeValue(node, "hetongjine") + "元";
					}
					dr["IsNode"] = 0;
					dr["IsChoose"] = guidlst.Contains(dr["Guid"] + "," + dr["MC"]);
					if (guidlst.Contains(dr["Guid"] + "," + dr["MC"]))
					{

						GetDBValue(dv, "Guid", dr);
					}
					dt.Rows.Add(dr);
					foreach (XmlNode node1 in node.ChildNodes)
					{
						if (node1.Name == "DetailZheng")
						{
							var dr1 = dt.NewRow();
							dr1["danweiguid"] = strCurrDWGuid;
							dr1["danweiname"] = strCurrDWName;
							dr1["Guid"] = GetNodeValue(node, "YJGuid");
							dr1["mc"] = node1.Attributes["mc"].Value;
							dr1["Type"] = node1.Attributes["Type"].Value;
							dr1["MyType"] = MyType;
							if (IsBlockChain)
							{
								dr1["IsQKL"] = "1";
							}
							dr1["IsNode"] = 1;
							dr1["IsChoose"] = true;
							dt.Rows.Add(dr1);
							foreach (XmlNode node2 in node1.ChildNodes)
							{
								var dr2 = dt.NewRow();
								dr2["danweiguid"] = strCurrDWGuid;
								dr2["danweiname"] = strCurrDWName;
								dr2["Guid"] = GetNodeValue(node, "YJGuid");
								dr2["Type"] = node1.Attributes["Type"].Value;
								dr2["mc"] = node1.Attributes["mc"].Value;
								dr2["FileId"] = node2.Attributes["FileID"].Value;
								dr2["FileGuid"] = node2.Attributes["FileGuid"].Value;
                                if (TBContext.IsZhuTi())
                                {
                                    dr2["Url"] = node2.Attributes["FileUrl"].Value;
                                }
                                // As in the Changzhou branch, the inner text of each file element
                                // goes into BeiZhu.
                                dr2["BeiZhu"] = node2.InnerText;
								dr2["MyType"] = MyType;
								if (IsBlockChain)
								{
									dr2["IsQKL"] = "1";
								}
								dr2["IsNode"] = 2;
								dr2["IsChoose"] = true;
								dt.Rows.Add(dr2);
							}
						}

					}
				}
				// Writes all rebuilt rows at once. The last branch has no explicit return because
				// the method ends here.
				db.InsertBatch("QyYeJiList", dt);
			}
		}
	}
}
