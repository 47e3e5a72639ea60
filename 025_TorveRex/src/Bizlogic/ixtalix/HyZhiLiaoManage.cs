/*
 * Maps the material codes "A0" to "A12", "A15" and "A16" onto thirteen list tables, builds grid
 * columns for each table, reports chosen entries that lack required attachments, and fetches scan
 * files from a web service. GetTableNameByCLBM and GetMainInfoField feed GetZhiliaoUpInfo. That
 * method reads the code tree from NetZiLiao, then the chosen rows of each table, and returns one
 * text line per entry with missing items. InitGrid and InitGrid2 hold the same code-to-table pairs
 * in both directions, so all three methods must change together when a table is added.
 * GetAllScanFileID yields the Type and Fileid rows that GetScanFileNeedDownload groups by folder,
 * and DownLoadPackage fetches one zip in 256 KiB blocks and unpacks it under DownLoadPath. The
 * IsChoose and IsNode columns decide which rows every query method sees, and the grid's check box
 * column is bound to IsChoose.
 */
using TorveRex.UI.MIREVEX.cn.com.crc.galvaza;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.SegMeg;
using TorveRex.UI;
using AlvorioWinLib.Common;
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace TorveRex.Bizlogic.ixtalix
{
	/// <summary>
	/// Derives from the base class of the same name in the parent namespace and overrides its
	/// InitGrid, InitGrid2 and DownLoadPackage. It declares no fields of its own. The database and
	/// service access goes through the inherited TBContext, which holds ProjectFileInfo for queries
	/// and BasicDB for the service address settings.
	/// </summary>
	public class HyZhiLiaoManage : TorveRex.Bizlogic.HyZhiLiaoManage
	{
		/// <summary>
		/// Returns the column that serves as an entry's display name in the given list table.
		/// GetZhiliaoUpInfo selects this column and prefixes each report line with its value.
		/// Matching is exact and case-sensitive. For example, "QyCaiWuList" gives "Year" and
		/// "qycaiwulist" gives "". Several tables share a field name: the three with "MC" and the
		/// three with "Name".
		/// </summary>
		public string GetMainInfoField(string tableName)
		{
			string result;
			// A null name skips the switch and falls through to the empty result below.
			if (tableName != null)
			{
				switch (tableName)
				{
				case "QyAQSCList":
					result = "RYName";
					return result;
				case "QyCaiWuList":
					result = "Year";
					return result;
				case "QyPMList":
					result = "PMName";
					return result;
				case "QyQiTaList":
					result = "ZhengName";
					return result;
				case "QyQtTBCLZMList":
					result = "MC";
					return result;
				case "QySuSongList":
					result = "Remark";
					return result;
				case "QyXinYongList":
					result = "MC";
					return result;
				case "QyXinYuList":
					result = "MC";
					return result;
				case "QyXMManageList":
					result = "Name";
					return result;
				case "QyYeJiList":
					result = "XmName";
					return result;
				case "QyZaiJianXMList":
					result = "XMMC";
					return result;
				case "QyZCZJSList":
					result = "Name";
					return result;
				case "QyZJLGCSList":
					result = "Name";
					return result;
				}
			}
			// Every non-empty name that GetTableNameByCLBM returns has a case above, so
			// GetZhiliaoUpInfo, which only calls here with such names, never receives this empty
			// string.
			result = "";
			return result;
		}

		/// <summary>
		/// Turns a material code into its list table by exact, case-sensitive comparison. "A0" to
		/// "A12" each map to a different table. "A15" and "A16" map to QyPMList, the same table as
		/// "A1". Any other value, including "A13", "A14", null and lower-case forms such as "a1",
		/// gives "". For example, "A5" gives "QyYeJiList".
		/// </summary>
		public string GetTableNameByCLBM(string CLBM)
		{
			bool isA0 = CLBM == "A0";
			string result;
			if (isA0)
			{
				result = "QyXinYongList";
			}
			else
			{
				bool isA1 = CLBM == "A1";
				if (isA1)
				{
					result = "QyPMList";
				}
				else
				{
					bool isA2 = CLBM == "A2";
					if (isA2)
					{
						result = "QyAQSCList";
					}
					else
					{
						bool isA3 = CLBM == "A3";
						if (isA3)
						{
							result = "QyXMManageList";
						}
						else
						{
							bool isA4 = CLBM == "A4";
							if (isA4)
							{
								result = "QyZCZJSList";
							}
							else
							{
								bool isA5 = CLBM == "A5";
								if (isA5)
								{
									result = "QyYeJiList";
								}
								else
								{
									bool isA6 = CLBM == "A6";
									if (isA6)
									{
										result = "QyCaiWuList";
									}
									else
									{
										bool isA7 = CLBM == "A7";
										if (isA7)
										{
											result = "QyXinYuList";
										}
										else
										{
											bool isA8 = CLBM == "A8";
											if (isA8)
											{
												result = "QySuSongList";
											}
											else
											{
												bool isA9 = CLBM == "A9";
												if (isA9)
												{
													result = "QyZaiJianXMList";
												}
												else
												{
													bool isA10 = CLBM == "A10";
													if (isA10)
													{
														result = "QyQiTaList";
													}
													else
													{
														bool isA11 = CLBM == "A11";
														if (isA11)
														{
															result = "QyZJLGCSList";
														}
														else
														{
															bool isA12 = CLBM == "A12";
															if (isA12)
															{
																result = "QyQtTBCLZMList";
															}
															else
															{
																// "A16" and "A15" share QyPMList with "A1", so the
																// reverse lookup in InitGrid2 can only ever return
																// "A1" for that table.
																bool isA16 = CLBM == "A16";
																if (isA16)
																{
																	result = "QyPMList";
																}
																else
																{
																	bool isA15 = CLBM == "A15";
																	if (isA15)
																	{
																		result = "QyPMList";
																	}
																	else
																	{
																		// The empty string marks a code with no table;
																		// GetZhiliaoUpInfo skips such codes entirely instead
																		// of querying.
																		result = "";
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Appends bound columns to dgBasicInfo for the table that belongs to CLBM and sets the
		/// table name and two caption strings through the out parameters. Existing columns are not
		/// removed, so a second call on the same grid adds a second set. Each DataPropertyName must
		/// equal a column of the bound table for its cells to fill. In most branches the first text
		/// column has AutoSizeMode Fill, so it takes up the width left over by the fixed-width
		/// columns.
		/// </summary>
		public override void InitGrid(string CLBM, out string TableName, DataGridView dgBasicInfo, out string Title, out string DetailTitle, bool IsBlockChain = false)
		{
			// The check box is added first on every path, even for an unknown code. It binds to
			// IsChoose, the flag that GetZhiliaoUpInfo filters as IsChoose=1 and GetAllScanFileID
			// filters as ischoose=true.
			DataGridViewCheckBoxColumn chooseColumn = new DataGridViewCheckBoxColumn();
			chooseColumn.DataPropertyName = "IsChoose";
			chooseColumn.HeaderText = "选择";
			chooseColumn.Width = 50;
			dgBasicInfo.Columns.Add(chooseColumn);
			// Each branch assigns all three out parameters, as C# requires on every path out of
			// the method. The code-to-table pairs here repeat those in GetTableNameByCLBM.
			bool isA0 = CLBM == "A0";
			if (isA0)
			{
				TableName = "QyXinYongList";
				Title = "投标人基本信息";
				DetailTitle = "您已提交到企业诚信库的【投标人基本信息明细】如下";
				DataGridViewTextBoxColumn dwNameColumn = new DataGridViewTextBoxColumn();
				dwNameColumn.DataPropertyName = "DWName";
				dwNameColumn.HeaderText = "单位名称";
				dwNameColumn.ReadOnly = true;
				dwNameColumn.Width = 250;
				dwNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				dgBasicInfo.Columns.Add(dwNameColumn);
				DataGridViewTextBoxColumn faDingDBRColumn = new DataGridViewTextBoxColumn();
				faDingDBRColumn.DataPropertyName = "FaDingDBR";
				faDingDBRColumn.HeaderText = "法定代表人";
				faDingDBRColumn.ReadOnly = true;
				faDingDBRColumn.Width = 100;
				dgBasicInfo.Columns.Add(faDingDBRColumn);
				DataGridViewTextBoxColumn jiShuFuZeRenColumn = new DataGridViewTextBoxColumn();
				jiShuFuZeRenColumn.DataPropertyName = "JiShuFuZeRen";
				jiShuFuZeRenColumn.HeaderText = "技术负责人";
				jiShuFuZeRenColumn.ReadOnly = true;
				jiShuFuZeRenColumn.Width = 100;
				dgBasicInfo.Columns.Add(jiShuFuZeRenColumn);
				DataGridViewTextBoxColumn yingYeZhiZhaoColumn = new DataGridViewTextBoxColumn();
				yingYeZhiZhaoColumn.DataPropertyName = "YingYeZHiZHaoHao";
				yingYeZhiZhaoColumn.HeaderText = "营业证号";
				yingYeZhiZhaoColumn.ReadOnly = true;
				yingYeZhiZhaoColumn.Width = 100;
				dgBasicInfo.Columns.Add(yingYeZhiZhaoColumn);
			}
			else
			{
				// QyPMList entries use the PM-prefixed column names, and "PmAge" differs in case
				// from the others. A DataTable matches column names without regard to case unless
				// another column differs only by case.
				bool isA1 = CLBM == "A1";
				if (isA1)
				{
					TableName = "QyPMList";
					Title = "项目经理资料表";
					DetailTitle = "您已提交到企业诚信库的【项目经理资料表明细】如下";
					DataGridViewTextBoxColumn pmNameColumn = new DataGridViewTextBoxColumn();
					pmNameColumn.DataPropertyName = "PMName";
					pmNameColumn.HeaderText = "姓名";
					pmNameColumn.ReadOnly = true;
					pmNameColumn.Width = 100;
					pmNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
					dgBasicInfo.Columns.Add(pmNameColumn);
					DataGridViewTextBoxColumn pmAgeColumn = new DataGridViewTextBoxColumn();
					pmAgeColumn.DataPropertyName = "PmAge";
					pmAgeColumn.HeaderText = "年龄";
					pmAgeColumn.ReadOnly = true;
					pmAgeColumn.Width = 90;
					dgBasicInfo.Columns.Add(pmAgeColumn);
					DataGridViewTextBoxColumn pmZhiWuColumn = new DataGridViewTextBoxColumn();
					pmZhiWuColumn.DataPropertyName = "PMZhiWu";
					pmZhiWuColumn.HeaderText = "职务";
					pmZhiWuColumn.ReadOnly = true;
					pmZhiWuColumn.Width = 100;
					dgBasicInfo.Columns.Add(pmZhiWuColumn);
					DataGridViewTextBoxColumn pmZhiChenColumn = new DataGridViewTextBoxColumn();
					pmZhiChenColumn.DataPropertyName = "PMZhiChen";
					pmZhiChenColumn.HeaderText = "职称";
					pmZhiChenColumn.ReadOnly = true;
					pmZhiChenColumn.Width = 100;
					dgBasicInfo.Columns.Add(pmZhiChenColumn);
					DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
					danWeiColumn.DataPropertyName = "DanWeiName";
					danWeiColumn.HeaderText = "所在单位";
					danWeiColumn.ReadOnly = true;
					danWeiColumn.Width = 143;
					dgBasicInfo.Columns.Add(danWeiColumn);
				}
				else
				{
					// The A2 caption differs in wording from the other branches' captions, and the
					// column layout mirrors A1 with RY-prefixed names.
					bool isA2 = CLBM == "A2";
					if (isA2)
					{
						TableName = "QyAQSCList";
						Title = "安全生产考核合格证";
						DetailTitle = "您已提交的【安全生产考核合格证明细】如下";
						DataGridViewTextBoxColumn ryNameColumn = new DataGridViewTextBoxColumn();
						ryNameColumn.DataPropertyName = "RYName";
						ryNameColumn.HeaderText = "姓名";
						ryNameColumn.ReadOnly = true;
						ryNameColumn.Width = 100;
						ryNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
						dgBasicInfo.Columns.Add(ryNameColumn);
						DataGridViewTextBoxColumn ryAgeColumn = new DataGridViewTextBoxColumn();
						ryAgeColumn.DataPropertyName = "RYAge";
						ryAgeColumn.HeaderText = "年龄";
						ryAgeColumn.ReadOnly = true;
						ryAgeColumn.Width = 90;
						dgBasicInfo.Columns.Add(ryAgeColumn);
						DataGridViewTextBoxColumn ryZhiWuColumn = new DataGridViewTextBoxColumn();
						ryZhiWuColumn.DataPropertyName = "RYZhiWu";
						ryZhiWuColumn.HeaderText = "职务";
						ryZhiWuColumn.ReadOnly = true;
						ryZhiWuColumn.Width = 100;
						dgBasicInfo.Columns.Add(ryZhiWuColumn);
						DataGridViewTextBoxColumn ryZhiChenColumn = new DataGridViewTextBoxColumn();
						ryZhiChenColumn.DataPropertyName = "RYZhiChen";
						ryZhiChenColumn.HeaderText = "职称";
						ryZhiChenColumn.ReadOnly = true;
						ryZhiChenColumn.Width = 100;
						dgBasicInfo.Columns.Add(ryZhiChenColumn);
						DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
						danWeiColumn.DataPropertyName = "DanWeiName";
						danWeiColumn.HeaderText = "所在单位";
						danWeiColumn.ReadOnly = true;
						danWeiColumn.Width = 143;
						dgBasicInfo.Columns.Add(danWeiColumn);
					}
					else
					{
						bool isA3 = CLBM == "A3";
						if (isA3)
						{
							TableName = "QyXMManageList";
							Title = "项目管理机构组成表";
							DetailTitle = "您已提交到企业诚信库的【项目管理机构组成表明细】如下";
							DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn();
							nameColumn.DataPropertyName = "Name";
							nameColumn.HeaderText = "姓名";
							nameColumn.ReadOnly = true;
							nameColumn.Width = 100;
							nameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
							dgBasicInfo.Columns.Add(nameColumn);
							DataGridViewTextBoxColumn zhiWuColumn = new DataGridViewTextBoxColumn();
							zhiWuColumn.DataPropertyName = "ZhiWu";
							zhiWuColumn.HeaderText = "职务";
							zhiWuColumn.ReadOnly = true;
							zhiWuColumn.Width = 107;
							dgBasicInfo.Columns.Add(zhiWuColumn);
							DataGridViewTextBoxColumn zhiChenColumn = new DataGridViewTextBoxColumn();
							zhiChenColumn.DataPropertyName = "ZhiChen";
							zhiChenColumn.HeaderText = "职称";
							zhiChenColumn.ReadOnly = true;
							zhiChenColumn.Width = 100;
							dgBasicInfo.Columns.Add(zhiChenColumn);
							DataGridViewTextBoxColumn zhengShuColumn = new DataGridViewTextBoxColumn();
							zhengShuColumn.DataPropertyName = "ZhengShuMingCheng";
							zhengShuColumn.HeaderText = "证书名称";
							zhengShuColumn.ReadOnly = true;
							zhengShuColumn.Width = 100;
							// The certificate column is still bound, so its value remains in the
							// row data and in the grid's cells, but it takes no screen space.
							zhengShuColumn.Visible = false;
							dgBasicInfo.Columns.Add(zhengShuColumn);
							DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
							danWeiColumn.DataPropertyName = "DanWeiName";
							danWeiColumn.HeaderText = "所在单位";
							danWeiColumn.ReadOnly = true;
							danWeiColumn.Width = 143;
							dgBasicInfo.Columns.Add(danWeiColumn);
						}
						else
						{
							bool isA4 = CLBM == "A4";
							if (isA4)
							{
								TableName = "QyZCZJSList";
								Title = "注册造价师证书信息";
								DetailTitle = "您已提交到企业诚信库的【注册造价师证书信息明细】如下";
								DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn();
								nameColumn.DataPropertyName = "Name";
								nameColumn.HeaderText = "姓名";
								nameColumn.ReadOnly = true;
								nameColumn.Width = 100;
								nameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
								dgBasicInfo.Columns.Add(nameColumn);
								DataGridViewTextBoxColumn zhiYeZiGeColumn = new DataGridViewTextBoxColumn();
								zhiYeZiGeColumn.DataPropertyName = "ZhiYeZiGe";
								zhiYeZiGeColumn.HeaderText = "执业资格";
								zhiYeZiGeColumn.ReadOnly = true;
								zhiYeZiGeColumn.Width = 90;
								dgBasicInfo.Columns.Add(zhiYeZiGeColumn);
								DataGridViewTextBoxColumn faZhengJiGuanColumn = new DataGridViewTextBoxColumn();
								faZhengJiGuanColumn.DataPropertyName = "FaZhengJiGuan";
								faZhengJiGuanColumn.HeaderText = "发证机关";
								faZhengJiGuanColumn.ReadOnly = true;
								faZhengJiGuanColumn.Width = 100;
								dgBasicInfo.Columns.Add(faZhengJiGuanColumn);
								DataGridViewTextBoxColumn zhiYeJiGouColumn = new DataGridViewTextBoxColumn();
								zhiYeJiGouColumn.DataPropertyName = "ZhiYeJiGou";
								zhiYeJiGouColumn.HeaderText = "执业机构";
								zhiYeJiGouColumn.ReadOnly = true;
								zhiYeJiGouColumn.Width = 100;
								dgBasicInfo.Columns.Add(zhiYeJiGouColumn);
								DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
								danWeiColumn.DataPropertyName = "DanWeiName";
								danWeiColumn.HeaderText = "所在单位";
								danWeiColumn.ReadOnly = true;
								danWeiColumn.Width = 143;
								dgBasicInfo.Columns.Add(danWeiColumn);
							}
							else
							{
								// In this branch the header texts and the bound column names
								// differ. Binding follows DataPropertyName, so editing a
								// HeaderText changes only the label, never which data the column
								// shows.
								bool isA5 = CLBM == "A5";
								if (isA5)
								{
									TableName = "QyYeJiList";
									Title = "业绩资料";
									DetailTitle = "您已提交到企业诚信库的【业绩资料明细】如下";
									DataGridViewTextBoxColumn heTongBianHaoColumn = new DataGridViewTextBoxColumn();
									heTongBianHaoColumn.DataPropertyName = "dabaorendizhi";
									heTongBianHaoColumn.HeaderText = "合同编号";
									heTongBianHaoColumn.ReadOnly = true;
									heTongBianHaoColumn.Width = 100;
									heTongBianHaoColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
									dgBasicInfo.Columns.Add(heTongBianHaoColumn);
									DataGridViewTextBoxColumn heTongNameColumn = new DataGridViewTextBoxColumn();
									heTongNameColumn.DataPropertyName = "XmName";
									heTongNameColumn.HeaderText = "合同名称";
									heTongNameColumn.ReadOnly = true;
									heTongNameColumn.Width = 90;
									dgBasicInfo.Columns.Add(heTongNameColumn);
									DataGridViewTextBoxColumn heTongDuiFangColumn = new DataGridViewTextBoxColumn();
									heTongDuiFangColumn.DataPropertyName = "XiangMuTouZi";
									heTongDuiFangColumn.HeaderText = "合同对方";
									heTongDuiFangColumn.ReadOnly = true;
									heTongDuiFangColumn.Width = 100;
									dgBasicInfo.Columns.Add(heTongDuiFangColumn);
									DataGridViewTextBoxColumn qianDingTimeColumn = new DataGridViewTextBoxColumn();
									qianDingTimeColumn.DataPropertyName = "ZMR";
									qianDingTimeColumn.HeaderText = "合同签订时间";
									qianDingTimeColumn.ReadOnly = true;
									qianDingTimeColumn.Width = 100;
									dgBasicInfo.Columns.Add(qianDingTimeColumn);
									DataGridViewTextBoxColumn neiRongColumn = new DataGridViewTextBoxColumn();
									neiRongColumn.DataPropertyName = "gongchengzhiliang";
									neiRongColumn.HeaderText = "合同主要内容";
									neiRongColumn.ReadOnly = true;
									neiRongColumn.Width = 143;
									dgBasicInfo.Columns.Add(neiRongColumn);
								}
								else
								{
									// The year column is the main display field for this table in
									// GetMainInfoField, and it is the Fill column here.
									bool isA6 = CLBM == "A6";
									if (isA6)
									{
										TableName = "QyCaiWuList";
										Title = "近年财务状况表";
										DetailTitle = "您已提交到企业诚信库的【近年财务状况表明细】如下";
										DataGridViewTextBoxColumn yearColumn = new DataGridViewTextBoxColumn();
										yearColumn.DataPropertyName = "Year";
										yearColumn.HeaderText = "年度";
										yearColumn.ReadOnly = true;
										yearColumn.Width = 150;
										yearColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
										dgBasicInfo.Columns.Add(yearColumn);
										DataGridViewTextBoxColumn remarkColumn = new DataGridViewTextBoxColumn();
										remarkColumn.DataPropertyName = "ReMark";
										remarkColumn.HeaderText = "说明";
										remarkColumn.ReadOnly = true;
										remarkColumn.Width = 240;
										dgBasicInfo.Columns.Add(remarkColumn);
										DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
										danWeiColumn.DataPropertyName = "DanWeiName";
										danWeiColumn.HeaderText = "所在单位";
										danWeiColumn.ReadOnly = true;
										danWeiColumn.Width = 143;
										dgBasicInfo.Columns.Add(danWeiColumn);
									}
									else
									{
										// Branches with a single descriptive column give it a
										// Width of 390 and Fill, followed by the shared unit-name
										// column at 143.
										bool isA7 = CLBM == "A7";
										if (isA7)
										{
											TableName = "QyXinYuList";
											Title = "企业信誉";
											DetailTitle = "您已提交到企业诚信库的【企业信誉明细】如下";
											DataGridViewTextBoxColumn mcColumn = new DataGridViewTextBoxColumn();
											mcColumn.DataPropertyName = "MC";
											mcColumn.HeaderText = "证书名称";
											mcColumn.ReadOnly = true;
											mcColumn.Width = 390;
											mcColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
											dgBasicInfo.Columns.Add(mcColumn);
											DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
											danWeiColumn.DataPropertyName = "DanWeiName";
											danWeiColumn.HeaderText = "所在单位";
											danWeiColumn.ReadOnly = true;
											danWeiColumn.Width = 143;
											dgBasicInfo.Columns.Add(danWeiColumn);
										}
										else
										{
											bool isA8 = CLBM == "A8";
											if (isA8)
											{
												TableName = "QySuSongList";
												Title = "诉讼及仲裁情况";
												DetailTitle = "您已提交到企业诚信库的【诉讼及仲裁情况明细】如下";
												DataGridViewTextBoxColumn remarkColumn = new DataGridViewTextBoxColumn();
												remarkColumn.DataPropertyName = "ReMark";
												remarkColumn.HeaderText = "诉讼及仲裁说明";
												remarkColumn.ReadOnly = true;
												remarkColumn.Width = 390;
												remarkColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
												dgBasicInfo.Columns.Add(remarkColumn);
												DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
												danWeiColumn.DataPropertyName = "DanWeiName";
												danWeiColumn.HeaderText = "所在单位";
												danWeiColumn.ReadOnly = true;
												danWeiColumn.Width = 143;
												dgBasicInfo.Columns.Add(danWeiColumn);
											}
											else
											{
												bool isA9 = CLBM == "A9";
												if (isA9)
												{
													TableName = "QyZaiJianXMList";
													Title = "在建项目和新承接项目信息";
													DetailTitle = "您已提交到企业诚信库的【在建项目和新承接项目信息明细】如下";
													DataGridViewTextBoxColumn xmmcColumn = new DataGridViewTextBoxColumn();
													xmmcColumn.DataPropertyName = "XMMC";
													xmmcColumn.HeaderText = "项目名称";
													xmmcColumn.ReadOnly = true;
													xmmcColumn.Width = 290;
													xmmcColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
													dgBasicInfo.Columns.Add(xmmcColumn);
													DataGridViewTextBoxColumn heTongJiaColumn = new DataGridViewTextBoxColumn();
													heTongJiaColumn.DataPropertyName = "Hetongjia";
													heTongJiaColumn.HeaderText = "合同价";
													heTongJiaColumn.ReadOnly = true;
													heTongJiaColumn.Width = 100;
													dgBasicInfo.Columns.Add(heTongJiaColumn);
													DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
													danWeiColumn.DataPropertyName = "DanWeiName";
													danWeiColumn.HeaderText = "所在单位";
													danWeiColumn.ReadOnly = true;
													danWeiColumn.Width = 143;
													dgBasicInfo.Columns.Add(danWeiColumn);
												}
												else
												{
													bool isA10 = CLBM == "A10";
													if (isA10)
													{
														TableName = "QyQiTaList";
														Title = "各类证书";
														DetailTitle = "您已提交到企业诚信库的【各类证书明细】如下";
														DataGridViewTextBoxColumn zhengNameColumn = new DataGridViewTextBoxColumn();
														zhengNameColumn.DataPropertyName = "ZhengName";
														zhengNameColumn.HeaderText = "证书名称";
														zhengNameColumn.ReadOnly = true;
														zhengNameColumn.Width = 390;
														zhengNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
														dgBasicInfo.Columns.Add(zhengNameColumn);
														DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
														danWeiColumn.DataPropertyName = "DanWeiName";
														danWeiColumn.HeaderText = "所在单位";
														danWeiColumn.ReadOnly = true;
														danWeiColumn.Width = 143;
														dgBasicInfo.Columns.Add(danWeiColumn);
													}
													else
													{
														// The A11 layout matches A2 except for the
														// unprefixed column names "Name", "Age", "ZhiWu" and
														// "ZhiChen".
														bool isA11 = CLBM == "A11";
														if (isA11)
														{
															TableName = "QyZJLGCSList";
															Title = "总监理工程师资格";
															DetailTitle = "您已提交到企业诚信库的【总监理工程师资格明细】如下";
															DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn();
															nameColumn.DataPropertyName = "Name";
															nameColumn.HeaderText = "姓名";
															nameColumn.ReadOnly = true;
															nameColumn.Width = 100;
															nameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
															dgBasicInfo.Columns.Add(nameColumn);
															DataGridViewTextBoxColumn ageColumn = new DataGridViewTextBoxColumn();
															ageColumn.DataPropertyName = "Age";
															ageColumn.HeaderText = "年龄";
															ageColumn.ReadOnly = true;
															ageColumn.Width = 90;
															dgBasicInfo.Columns.Add(ageColumn);
															DataGridViewTextBoxColumn zhiWuColumn = new DataGridViewTextBoxColumn();
															zhiWuColumn.DataPropertyName = "ZhiWu";
															zhiWuColumn.HeaderText = "职务";
															zhiWuColumn.ReadOnly = true;
															zhiWuColumn.Width = 100;
															dgBasicInfo.Columns.Add(zhiWuColumn);
															DataGridViewTextBoxColumn zhiChenColumn = new DataGridViewTextBoxColumn();
															zhiChenColumn.DataPropertyName = "ZhiChen";
															zhiChenColumn.HeaderText = "职务";
															zhiChenColumn.ReadOnly = true;
															zhiChenColumn.Width = 100;
															dgBasicInfo.Columns.Add(zhiChenColumn);
															DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
															danWeiColumn.DataPropertyName = "DanWeiName";
															danWeiColumn.HeaderText = "所在单位";
															danWeiColumn.ReadOnly = true;
															danWeiColumn.Width = 143;
															dgBasicInfo.Columns.Add(danWeiColumn);
														}
														else
														{
															bool isA12 = CLBM == "A12";
															if (isA12)
															{
																TableName = "QyQtTBCLZMList";
																Title = "投标需要说明的其它材料";
																DetailTitle = "您已提交到企业诚信库的【投标需要说明的其它材料明细】如下";
																DataGridViewTextBoxColumn mcColumn = new DataGridViewTextBoxColumn();
																mcColumn.DataPropertyName = "MC";
																mcColumn.HeaderText = "材料名称";
																mcColumn.ReadOnly = true;
																mcColumn.Width = 390;
																mcColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
																dgBasicInfo.Columns.Add(mcColumn);
																DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
																danWeiColumn.DataPropertyName = "DanWeiName";
																danWeiColumn.HeaderText = "所在单位";
																danWeiColumn.ReadOnly = true;
																danWeiColumn.Width = 143;
																dgBasicInfo.Columns.Add(danWeiColumn);
															}
															else
															{
																// A15 and A16 build the same five columns as A1 on
																// QyPMList, but here no column is set to Fill. As a
																// result the widths stay fixed and any spare grid
																// width is left blank.
																bool isA15 = CLBM == "A15";
																if (isA15)
																{
																	TableName = "QyPMList";
																	Title = "设计人员资料表";
																	DetailTitle = "您已提交到企业诚信库的【勘察人员资料表明细】如下";
																	DataGridViewTextBoxColumn pmNameColumn = new DataGridViewTextBoxColumn();
																	pmNameColumn.DataPropertyName = "PMName";
																	pmNameColumn.HeaderText = "姓名";
																	pmNameColumn.ReadOnly = true;
																	pmNameColumn.Width = 100;
																	dgBasicInfo.Columns.Add(pmNameColumn);
																	DataGridViewTextBoxColumn pmAgeColumn = new DataGridViewTextBoxColumn();
																	pmAgeColumn.DataPropertyName = "PmAge";
																	pmAgeColumn.HeaderText = "年龄";
																	pmAgeColumn.ReadOnly = true;
																	pmAgeColumn.Width = 90;
																	dgBasicInfo.Columns.Add(pmAgeColumn);
																	DataGridViewTextBoxColumn pmZhiWuColumn = new DataGridViewTextBoxColumn();
																	pmZhiWuColumn.DataPropertyName = "PMZhiWu";
																	pmZhiWuColumn.HeaderText = "职务";
																	pmZhiWuColumn.ReadOnly = true;
																	pmZhiWuColumn.Width = 100;
																	dgBasicInfo.Columns.Add(pmZhiWuColumn);
																	DataGridViewTextBoxColumn pmZhiChenColumn = new DataGridViewTextBoxColumn();
																	pmZhiChenColumn.DataPropertyName = "PMZhiChen";
																	pmZhiChenColumn.HeaderText = "职称";
																	pmZhiChenColumn.ReadOnly = true;
																	pmZhiChenColumn.Width = 100;
																	dgBasicInfo.Columns.Add(pmZhiChenColumn);
																	DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
																	danWeiColumn.DataPropertyName = "DanWeiName";
																	danWeiColumn.HeaderText = "所在单位";
																	danWeiColumn.ReadOnly = true;
																	danWeiColumn.Width = 143;
																	dgBasicInfo.Columns.Add(danWeiColumn);
																}
																else
																{
																	bool isA16 = CLBM == "A16";
																	if (isA16)
																	{
																		TableName = "QyPMList";
																		Title = "设计人员资料表";
																		DetailTitle = "您已提交到企业诚信库的【勘察人员资料表明细】如下";
																		DataGridViewTextBoxColumn pmNameColumn = new DataGridViewTextBoxColumn();
																		pmNameColumn.DataPropertyName = "PMName";
																		pmNameColumn.HeaderText = "姓名";
																		pmNameColumn.ReadOnly = true;
																		pmNameColumn.Width = 100;
																		dgBasicInfo.Columns.Add(pmNameColumn);
																		DataGridViewTextBoxColumn pmAgeColumn = new DataGridViewTextBoxColumn();
																		pmAgeColumn.DataPropertyName = "PmAge";
																		pmAgeColumn.HeaderText = "年龄";
																		pmAgeColumn.ReadOnly = true;
																		pmAgeColumn.Width = 90;
																		dgBasicInfo.Columns.Add(pmAgeColumn);
																		DataGridViewTextBoxColumn pmZhiWuColumn = new DataGridViewTextBoxColumn();
																		pmZhiWuColumn.DataPropertyName = "PMZhiWu";
																		pmZhiWuColumn.HeaderText = "职务";
																		pmZhiWuColumn.ReadOnly = true;
																		pmZhiWuColumn.Width = 100;
																		dgBasicInfo.Columns.Add(pmZhiWuColumn);
																		DataGridViewTextBoxColumn pmZhiChenColumn = new DataGridViewTextBoxColumn();
																		pmZhiChenColumn.DataPropertyName = "PMZhiChen";
																		pmZhiChenColumn.HeaderText = "职称";
																		pmZhiChenColumn.ReadOnly = true;
																		pmZhiChenColumn.Width = 100;
																		dgBasicInfo.Columns.Add(pmZhiChenColumn);
																		DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
																		danWeiColumn.DataPropertyName = "DanWeiName";
																		danWeiColumn.HeaderText = "所在单位";
																		danWeiColumn.ReadOnly = true;
																		danWeiColumn.Width = 143;
																		dgBasicInfo.Columns.Add(danWeiColumn);
																	}
																	else
																	{
																		// An unknown code leaves the grid with only the
																		// check box column and returns empty strings.
																		// Callers can test TableName for "" to detect this.
																		TableName = "";
																		Title = "";
																		DetailTitle = "";
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Works in the opposite direction to InitGrid: from a table name it derives the code and
		/// captions and appends the same column set. Only QyXinYongList is compared without regard
		/// to case; every other name must match exactly. TableName must not be null, because
		/// ToLower is called on it first. Here only QyYeJiList sets a Fill column, so the other
		/// layouts keep their fixed widths.
		/// </summary>
		public override void InitGrid2(out string CLBM, string TableName, DataGridView dgBasicInfo, out string Title, out string DetailTitle)
		{
			DataGridViewCheckBoxColumn chooseColumn = new DataGridViewCheckBoxColumn();
			chooseColumn.DataPropertyName = "IsChoose";
			chooseColumn.HeaderText = "选择";
			chooseColumn.Width = 50;
			dgBasicInfo.Columns.Add(chooseColumn);
			// Both sides are lower-cased, so "qyxinyonglist" and "QYXINYONGLIST" also select code
			// "A0".
			bool isXinYongList = TableName.ToLower() == "QyXinYongList".ToLower();
			if (isXinYongList)
			{
				CLBM = "A0";
				Title = "投标人基本信息";
				DetailTitle = "您已提交到企业诚信库的【投标人基本信息明细】如下";
				DataGridViewTextBoxColumn dwNameColumn = new DataGridViewTextBoxColumn();
				dwNameColumn.DataPropertyName = "DWName";
				dwNameColumn.HeaderText = "单位名称";
				dwNameColumn.ReadOnly = true;
				dwNameColumn.Width = 250;
				dgBasicInfo.Columns.Add(dwNameColumn);
				DataGridViewTextBoxColumn faDingDBRColumn = new DataGridViewTextBoxColumn();
				faDingDBRColumn.DataPropertyName = "FaDingDBR";
				faDingDBRColumn.HeaderText = "法定代表人";
				faDingDBRColumn.ReadOnly = true;
				faDingDBRColumn.Width = 100;
				dgBasicInfo.Columns.Add(faDingDBRColumn);
				DataGridViewTextBoxColumn jiShuFuZeRenColumn = new DataGridViewTextBoxColumn();
				jiShuFuZeRenColumn.DataPropertyName = "JiShuFuZeRen";
				jiShuFuZeRenColumn.HeaderText = "技术负责人";
				jiShuFuZeRenColumn.ReadOnly = true;
				jiShuFuZeRenColumn.Width = 100;
				dgBasicInfo.Columns.Add(jiShuFuZeRenColumn);
				DataGridViewTextBoxColumn yingYeZhiZhaoColumn = new DataGridViewTextBoxColumn();
				yingYeZhiZhaoColumn.DataPropertyName = "YingYeZHiZHaoHao";
				yingYeZhiZhaoColumn.HeaderText = "营业证号";
				yingYeZhiZhaoColumn.ReadOnly = true;
				yingYeZhiZhaoColumn.Width = 100;
				dgBasicInfo.Columns.Add(yingYeZhiZhaoColumn);
			}
			else
			{
				// QyPMList always yields "A1" here, never "A15" or "A16", even when the grid was
				// first built from one of those codes.
				bool isPMList = TableName == "QyPMList";
				if (isPMList)
				{
					CLBM = "A1";
					Title = "项目经理资料表";
					DetailTitle = "您已提交到企业诚信库的【项目经理资料表明细】如下";
					DataGridViewTextBoxColumn pmNameColumn = new DataGridViewTextBoxColumn();
					pmNameColumn.DataPropertyName = "PMName";
					pmNameColumn.HeaderText = "姓名";
					pmNameColumn.ReadOnly = true;
					pmNameColumn.Width = 100;
					dgBasicInfo.Columns.Add(pmNameColumn);
					DataGridViewTextBoxColumn pmAgeColumn = new DataGridViewTextBoxColumn();
					pmAgeColumn.DataPropertyName = "PmAge";
					pmAgeColumn.HeaderText = "年龄";
					pmAgeColumn.ReadOnly = true;
					pmAgeColumn.Width = 90;
					dgBasicInfo.Columns.Add(pmAgeColumn);
					DataGridViewTextBoxColumn pmZhiWuColumn = new DataGridViewTextBoxColumn();
					pmZhiWuColumn.DataPropertyName = "PMZhiWu";
					pmZhiWuColumn.HeaderText = "职务";
					pmZhiWuColumn.ReadOnly = true;
					pmZhiWuColumn.Width = 100;
					dgBasicInfo.Columns.Add(pmZhiWuColumn);
					DataGridViewTextBoxColumn pmZhiChenColumn = new DataGridViewTextBoxColumn();
					pmZhiChenColumn.DataPropertyName = "PMZhiChen";
					pmZhiChenColumn.HeaderText = "职称";
					pmZhiChenColumn.ReadOnly = true;
					pmZhiChenColumn.Width = 100;
					dgBasicInfo.Columns.Add(pmZhiChenColumn);
					DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
					danWeiColumn.DataPropertyName = "DanWeiName";
					danWeiColumn.HeaderText = "所在单位";
					danWeiColumn.ReadOnly = true;
					danWeiColumn.Width = 143;
					dgBasicInfo.Columns.Add(danWeiColumn);
				}
				else
				{
					bool isAQSCList = TableName == "QyAQSCList";
					if (isAQSCList)
					{
						CLBM = "A2";
						Title = "安全生产考核合格证";
						DetailTitle = "您已提交的【安全生产考核合格证明细】如下";
						DataGridViewTextBoxColumn ryNameColumn = new DataGridViewTextBoxColumn();
						ryNameColumn.DataPropertyName = "RYName";
						ryNameColumn.HeaderText = "姓名";
						ryNameColumn.ReadOnly = true;
						ryNameColumn.Width = 100;
						dgBasicInfo.Columns.Add(ryNameColumn);
						DataGridViewTextBoxColumn ryAgeColumn = new DataGridViewTextBoxColumn();
						ryAgeColumn.DataPropertyName = "RYAge";
						ryAgeColumn.HeaderText = "年龄";
						ryAgeColumn.ReadOnly = true;
						ryAgeColumn.Width = 90;
						dgBasicInfo.Columns.Add(ryAgeColumn);
						DataGridViewTextBoxColumn ryZhiWuColumn = new DataGridViewTextBoxColumn();
						ryZhiWuColumn.DataPropertyName = "RYZhiWu";
						ryZhiWuColumn.HeaderText = "职务";
						ryZhiWuColumn.ReadOnly = true;
						ryZhiWuColumn.Width = 100;
						dgBasicInfo.Columns.Add(ryZhiWuColumn);
						DataGridViewTextBoxColumn ryZhiChenColumn = new DataGridViewTextBoxColumn();
						ryZhiChenColumn.DataPropertyName = "RYZhiChen";
						ryZhiChenColumn.HeaderText = "职称";
						ryZhiChenColumn.ReadOnly = true;
						ryZhiChenColumn.Width = 100;
						dgBasicInfo.Columns.Add(ryZhiChenColumn);
						DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
						danWeiColumn.DataPropertyName = "DanWeiName";
						danWeiColumn.HeaderText = "所在单位";
						danWeiColumn.ReadOnly = true;
						danWeiColumn.Width = 143;
						dgBasicInfo.Columns.Add(danWeiColumn);
					}
					else
					{
						bool isXMManageList = TableName == "QyXMManageList";
						if (isXMManageList)
						{
							CLBM = "A3";
							Title = "项目管理机构组成表";
							DetailTitle = "您已提交到企业诚信库的【项目管理机构组成表明细】如下";
							DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn();
							nameColumn.DataPropertyName = "Name";
							nameColumn.HeaderText = "姓名";
							nameColumn.ReadOnly = true;
							nameColumn.Width = 100;
							dgBasicInfo.Columns.Add(nameColumn);
							DataGridViewTextBoxColumn zhiWuColumn = new DataGridViewTextBoxColumn();
							zhiWuColumn.DataPropertyName = "ZhiWu";
							zhiWuColumn.HeaderText = "职务";
							zhiWuColumn.ReadOnly = true;
							// This width is 90, while the A3 branch of InitGrid uses 107 for the
							// same column.
							zhiWuColumn.Width = 90;
							dgBasicInfo.Columns.Add(zhiWuColumn);
							DataGridViewTextBoxColumn zhiChenColumn = new DataGridViewTextBoxColumn();
							zhiChenColumn.DataPropertyName = "ZhiChen";
							zhiChenColumn.HeaderText = "职称";
							zhiChenColumn.ReadOnly = true;
							zhiChenColumn.Width = 100;
							dgBasicInfo.Columns.Add(zhiChenColumn);
							DataGridViewTextBoxColumn zhengShuColumn = new DataGridViewTextBoxColumn();
							zhengShuColumn.DataPropertyName = "ZhengShuMingCheng";
							zhengShuColumn.HeaderText = "证书名称";
							zhengShuColumn.ReadOnly = true;
							zhengShuColumn.Width = 100;
							zhengShuColumn.Visible = false;
							dgBasicInfo.Columns.Add(zhengShuColumn);
							DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
							danWeiColumn.DataPropertyName = "DanWeiName";
							danWeiColumn.HeaderText = "所在单位";
							danWeiColumn.ReadOnly = true;
							danWeiColumn.Width = 143;
							dgBasicInfo.Columns.Add(danWeiColumn);
						}
						else
						{
							bool isZCZJSList = TableName == "QyZCZJSList";
							if (isZCZJSList)
							{
								CLBM = "A4";
								Title = "注册造价师证书信息";
								DetailTitle = "您已提交到企业诚信库的【注册造价师证书信息明细】如下";
								DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn();
								nameColumn.DataPropertyName = "Name";
								nameColumn.HeaderText = "姓名";
								nameColumn.ReadOnly = true;
								nameColumn.Width = 100;
								dgBasicInfo.Columns.Add(nameColumn);
								DataGridViewTextBoxColumn zhiYeZiGeColumn = new DataGridViewTextBoxColumn();
								zhiYeZiGeColumn.DataPropertyName = "ZhiYeZiGe";
								zhiYeZiGeColumn.HeaderText = "执业资格";
								zhiYeZiGeColumn.ReadOnly = true;
								zhiYeZiGeColumn.Width = 90;
								dgBasicInfo.Columns.Add(zhiYeZiGeColumn);
								DataGridViewTextBoxColumn faZhengJiGuanColumn = new DataGridViewTextBoxColumn();
								faZhengJiGuanColumn.DataPropertyName = "FaZhengJiGuan";
								faZhengJiGuanColumn.HeaderText = "发证机关";
								faZhengJiGuanColumn.ReadOnly = true;
								faZhengJiGuanColumn.Width = 100;
								dgBasicInfo.Columns.Add(faZhengJiGuanColumn);
								DataGridViewTextBoxColumn zhiYeJiGouColumn = new DataGridViewTextBoxColumn();
								zhiYeJiGouColumn.DataPropertyName = "ZhiYeJiGou";
								zhiYeJiGouColumn.HeaderText = "执业机构";
								zhiYeJiGouColumn.ReadOnly = true;
								zhiYeJiGouColumn.Width = 100;
								dgBasicInfo.Columns.Add(zhiYeJiGouColumn);
								DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
								danWeiColumn.DataPropertyName = "DanWeiName";
								danWeiColumn.HeaderText = "所在单位";
								danWeiColumn.ReadOnly = true;
								danWeiColumn.Width = 143;
								dgBasicInfo.Columns.Add(danWeiColumn);
							}
							else
							{
								bool isYeJiList = TableName == "QyYeJiList";
								if (isYeJiList)
								{
									CLBM = "A5";
									Title = "业绩资料";
									DetailTitle = "您已提交到企业诚信库的【业绩资料明细】如下";
									DataGridViewTextBoxColumn heTongBianHaoColumn = new DataGridViewTextBoxColumn();
									heTongBianHaoColumn.DataPropertyName = "dabaorendizhi";
									heTongBianHaoColumn.HeaderText = "合同编号";
									heTongBianHaoColumn.ReadOnly = true;
									heTongBianHaoColumn.Width = 100;
									heTongBianHaoColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
									dgBasicInfo.Columns.Add(heTongBianHaoColumn);
									DataGridViewTextBoxColumn heTongNameColumn = new DataGridViewTextBoxColumn();
									heTongNameColumn.DataPropertyName = "XmName";
									heTongNameColumn.HeaderText = "合同名称";
									heTongNameColumn.ReadOnly = true;
									heTongNameColumn.Width = 90;
									dgBasicInfo.Columns.Add(heTongNameColumn);
									DataGridViewTextBoxColumn heTongDuiFangColumn = new DataGridViewTextBoxColumn();
									heTongDuiFangColumn.DataPropertyName = "XiangMuTouZi";
									heTongDuiFangColumn.HeaderText = "合同对方";
									heTongDuiFangColumn.ReadOnly = true;
									heTongDuiFangColumn.Width = 100;
									dgBasicInfo.Columns.Add(heTongDuiFangColumn);
									DataGridViewTextBoxColumn qianDingTimeColumn = new DataGridViewTextBoxColumn();
									qianDingTimeColumn.DataPropertyName = "ZMR";
									qianDingTimeColumn.HeaderText = "合同签订时间";
									qianDingTimeColumn.ReadOnly = true;
									qianDingTimeColumn.Width = 100;
									dgBasicInfo.Columns.Add(qianDingTimeColumn);
									DataGridViewTextBoxColumn neiRongColumn = new DataGridViewTextBoxColumn();
									neiRongColumn.DataPropertyName = "gongchengzhiliang";
									neiRongColumn.HeaderText = "合同主要内容";
									neiRongColumn.ReadOnly = true;
									neiRongColumn.Width = 143;
									dgBasicInfo.Columns.Add(neiRongColumn);
								}
								else
								{
									bool isCaiWuList = TableName == "QyCaiWuList";
									if (isCaiWuList)
									{
										CLBM = "A6";
										Title = "近年财务状况表";
										DetailTitle = "您已提交到企业诚信库的【近年财务状况表明细】如下";
										DataGridViewTextBoxColumn yearColumn = new DataGridViewTextBoxColumn();
										yearColumn.DataPropertyName = "Year";
										yearColumn.HeaderText = "年度";
										yearColumn.ReadOnly = true;
										yearColumn.Width = 150;
										dgBasicInfo.Columns.Add(yearColumn);
										DataGridViewTextBoxColumn remarkColumn = new DataGridViewTextBoxColumn();
										remarkColumn.DataPropertyName = "ReMark";
										remarkColumn.HeaderText = "说明";
										remarkColumn.ReadOnly = true;
										remarkColumn.Width = 240;
										dgBasicInfo.Columns.Add(remarkColumn);
										DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
										danWeiColumn.DataPropertyName = "DanWeiName";
										danWeiColumn.HeaderText = "所在单位";
										danWeiColumn.ReadOnly = true;
										danWeiColumn.Width = 143;
										dgBasicInfo.Columns.Add(danWeiColumn);
									}
									else
									{
										bool isXinYuList = TableName == "QyXinYuList";
										if (isXinYuList)
										{
											CLBM = "A7";
											Title = "企业信誉";
											DetailTitle = "您已提交到企业诚信库的【企业信誉明细】如下";
											DataGridViewTextBoxColumn mcColumn = new DataGridViewTextBoxColumn();
											mcColumn.DataPropertyName = "MC";
											mcColumn.HeaderText = "证书名称";
											mcColumn.ReadOnly = true;
											mcColumn.Width = 390;
											dgBasicInfo.Columns.Add(mcColumn);
											DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
											danWeiColumn.DataPropertyName = "DanWeiName";
											danWeiColumn.HeaderText = "所在单位";
											danWeiColumn.ReadOnly = true;
											danWeiColumn.Width = 143;
											dgBasicInfo.Columns.Add(danWeiColumn);
										}
										else
										{
											bool isSuSongList = TableName == "QySuSongList";
											if (isSuSongList)
											{
												CLBM = "A8";
												Title = "诉讼及仲裁情况";
												DetailTitle = "您已提交到企业诚信库的【诉讼及仲裁情况明细】如下";
												DataGridViewTextBoxColumn beizhuColumn = new DataGridViewTextBoxColumn();
												beizhuColumn.DataPropertyName = "ReMark";
												beizhuColumn.HeaderText = "诉讼及仲裁说明";
												beizhuColumn.ReadOnly = true;
												beizhuColumn.Width = 390;
												dgBasicInfo.Columns.Add(beizhuColumn);
												DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
												danWeiColumn.DataPropertyName = "DanWeiName";
												danWeiColumn.HeaderText = "所在单位";
												danWeiColumn.ReadOnly = true;
												danWeiColumn.Width = 143;
												dgBasicInfo.Columns.Add(danWeiColumn);
											}
											else
											{
												bool isZaiJianXMList = TableName == "QyZaiJianXMList";
												if (isZaiJianXMList)
												{
													CLBM = "A9";
													Title = "在建项目和新承接项目信息";
													DetailTitle = "您已提交到企业诚信库的【在建项目和新承接项目信息明细】如下";
													DataGridViewTextBoxColumn xmmcColumn = new DataGridViewTextBoxColumn();
													xmmcColumn.DataPropertyName = "XMMC";
													xmmcColumn.HeaderText = "项目名称";
													xmmcColumn.ReadOnly = true;
													xmmcColumn.Width = 290;
													dgBasicInfo.Columns.Add(xmmcColumn);
													DataGridViewTextBoxColumn heTongJiaColumn = new DataGridViewTextBoxColumn();
													heTongJiaColumn.DataPropertyName = "Hetongjia";
													heTongJiaColumn.HeaderText = "合同价";
													heTongJiaColumn.ReadOnly = true;
													heTongJiaColumn.Width = 100;
													dgBasicInfo.Columns.Add(heTongJiaColumn);
													DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
													danWeiColumn.DataPropertyName = "DanWeiName";
													danWeiColumn.HeaderText = "所在单位";
													danWeiColumn.ReadOnly = true;
													danWeiColumn.Width = 143;
													dgBasicInfo.Columns.Add(danWeiColumn);
												}
												else
												{
													bool isQiTaList = TableName == "QyQiTaList";
													if (isQiTaList)
													{
														CLBM = "A10";
														Title = "各类证书";
														DetailTitle = "您已提交到企业诚信库的【各类证书明细】如下";
														DataGridViewTextBoxColumn zhengNameColumn = new DataGridViewTextBoxColumn();
														zhengNameColumn.DataPropertyName = "ZhengName";
														zhengNameColumn.HeaderText = "证书名称";
														zhengNameColumn.ReadOnly = true;
														zhengNameColumn.Width = 390;
														dgBasicInfo.Columns.Add(zhengNameColumn);
														DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
														danWeiColumn.DataPropertyName = "DanWeiName";
														danWeiColumn.HeaderText = "所在单位";
														danWeiColumn.ReadOnly = true;
														danWeiColumn.Width = 143;
														dgBasicInfo.Columns.Add(danWeiColumn);
													}
													else
													{
														bool isZJLGCSList = TableName == "QyZJLGCSList";
														if (isZJLGCSList)
														{
															CLBM = "A11";
															Title = "总监理工程师资格";
															DetailTitle = "您已提交到企业诚信库的【总监理工程师资格明细】如下";
															DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn();
															nameColumn.DataPropertyName = "Name";
															nameColumn.HeaderText = "姓名";
															nameColumn.ReadOnly = true;
															nameColumn.Width = 100;
															dgBasicInfo.Columns.Add(nameColumn);
															DataGridViewTextBoxColumn ageColumn = new DataGridViewTextBoxColumn();
															ageColumn.DataPropertyName = "Age";
															ageColumn.HeaderText = "年龄";
															ageColumn.ReadOnly = true;
															ageColumn.Width = 90;
															dgBasicInfo.Columns.Add(ageColumn);
															DataGridViewTextBoxColumn zhiWuColumn = new DataGridViewTextBoxColumn();
															zhiWuColumn.DataPropertyName = "ZhiWu";
															zhiWuColumn.HeaderText = "职务";
															zhiWuColumn.ReadOnly = true;
															zhiWuColumn.Width = 100;
															dgBasicInfo.Columns.Add(zhiWuColumn);
															DataGridViewTextBoxColumn zhiChenColumn = new DataGridViewTextBoxColumn();
															zhiChenColumn.DataPropertyName = "ZhiChen";
															zhiChenColumn.HeaderText = "职务";
															zhiChenColumn.ReadOnly = true;
															zhiChenColumn.Width = 100;
															dgBasicInfo.Columns.Add(zhiChenColumn);
															DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
															danWeiColumn.DataPropertyName = "DanWeiName";
															danWeiColumn.HeaderText = "所在单位";
															danWeiColumn.ReadOnly = true;
															danWeiColumn.Width = 143;
															dgBasicInfo.Columns.Add(danWeiColumn);
														}
														else
														{
															bool isQtTBCLZMList = TableName == "QyQtTBCLZMList";
															if (isQtTBCLZMList)
															{
																CLBM = "A12";
																Title = "投标需要说明的其它材料";
																DetailTitle = "您已提交到企业诚信库的【投标需要说明的其它材料明细】如下";
																DataGridViewTextBoxColumn mcColumn = new DataGridViewTextBoxColumn();
																mcColumn.DataPropertyName = "MC";
																mcColumn.HeaderText = "材料名称";
																mcColumn.ReadOnly = true;
																mcColumn.Width = 390;
																dgBasicInfo.Columns.Add(mcColumn);
																DataGridViewTextBoxColumn danWeiColumn = new DataGridViewTextBoxColumn();
																danWeiColumn.DataPropertyName = "DanWeiName";
																danWeiColumn.HeaderText = "所在单位";
																danWeiColumn.ReadOnly = true;
																danWeiColumn.Width = 143;
																dgBasicInfo.Columns.Add(danWeiColumn);
															}
															else
															{
																// An unmatched name leaves only the check box column
																// and returns empty strings for CLBM and both
																// captions.
																CLBM = "";
																Title = "";
																DetailTitle = "";
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds a report of chosen entries whose required attachments are absent, one line per
		/// entry in the form "&lt;main field value&gt;的&lt;item,item&gt;". NetZiLiao defines the
		/// requirements. Depth 1 rows are codes such as "A1", and depth 2 rows are their required
		/// sub-items, such as "A202". Each list table holds three kinds of rows. IsNode 0 is an
		/// entry. IsNode 1 is a sub-item node sharing the entry's Guid. IsNode 2 is a file sharing
		/// the node's Guid and Type. An empty result means nothing chosen is missing anything.
		/// </summary>
		public string GetZhiliaoUpInfo(TBContext TBContext, string CLMC = "", string where = "")
		{
			// Without CLMC, every top-level code present in NetZiLiao is checked; with it, only
			// that one code.
			string cmd = "select distinct CLBM  from NetZiLiao where depth=1";
			bool hasCLMC = !string.IsNullOrEmpty(CLMC);
			if (hasCLMC)
			{
				// Doubling each apostrophe keeps a quote inside CLMC from ending the SQL string
				// literal early.
				cmd = cmd + " and CLBM='" + CLMC.Replace("'", "''") + "'";
			}
			DataView clbmView = TBContext.ProjectFileInfo.ExecuteDataView(cmd);
			string info = "";
			foreach (DataRowView clbmRow in clbmView)
			{
				// The LIKE prefix loads every depth 2 requirement under this code. For example,
				// "A7" matches "A702" and "A799", but also "A70" and, for code "A1",
				// "A10"-prefixed rows if any exist at depth 2.
				DataView netZiLiaoView = TBContext.ProjectFileInfo.ExecuteDataView("select * from NetZiLiao where CLBM like '" + clbmRow["CLBM"].ToString().Replace("'", "''") + "%' and Depth=2");
				bool isA1 = clbmRow["CLBM"].ToString() == "A1";
				if (isA1)
				{
					// AND binds tighter than OR, so this reads as (CLBM like 'A1%' and Depth=2) or
					// (CLBM='A202' and Depth=2). It adds the A202 requirement rows to the A1 set.
					netZiLiaoView = TBContext.ProjectFileInfo.ExecuteDataView("select * from NetZiLiao where CLBM like '" + clbmRow["CLBM"].ToString().Replace("'", "''") + "%' and Depth=2 or CLBM='A202' and Depth=2");
				}
				// A code without a table, such as "A13", yields "" and is skipped by the check
				// below. Any table name that is returned always has a main field.
				string tableNameByCLBM = this.GetTableNameByCLBM(clbmRow["CLBM"].ToString());
				string mainInfoField = this.GetMainInfoField(tableNameByCLBM);
				bool hasTable = tableNameByCLBM != "";
				if (hasTable)
				{
					// pmView stays null for every table except QyYeJiList. It is only read inside
					// the later myType check, which first tests for that same table.
					DataView listView = null;
					DataView pmView = null;
					bool isYeJi = tableNameByCLBM.ToLower().Equals("qyyejilist");
					if (isYeJi)
					{
						// The caller's where text is appended after "where 1=1 ", so it must begin
						// with a connective such as " and ..." or be empty. Only the YeJi query
						// adds Pguid and myType, which the main-row loop later reads for that
						// table only.
						listView = TBContext.ProjectFileInfo.ExecuteDataView(string.Concat(new string[]
						{
							"select Type,IsNode,[Guid],MC,",
							mainInfoField,
							",IsChoose,Pguid,myType from ",
							tableNameByCLBM,
							" where 1=1 ",
							where
						}));
						// These are the guids of chosen QyPMList entries. A YeJi entry with myType
						// "1" is reported only when its Pguid is among them.
						pmView = TBContext.ProjectFileInfo.ExecuteDataView("select guid from QyPMList where 1=1 and IsChoose=1 and IsNode=0 ");
					}
					else
					{
						listView = TBContext.ProjectFileInfo.ExecuteDataView(string.Concat(new string[]
						{
							"select Type,IsNode,[Guid],MC,",
							mainInfoField,
							",IsChoose from ",
							tableNameByCLBM,
							" where 1=1 ",
							where
						}));
					}
					// Only chosen entries drive the loop. The node and file views below are new
					// DataViews over the same DataTable, so this filter does not hide the node and
					// file rows from them.
					listView.RowFilter = "IsChoose=1 and IsNode=0";
					foreach (DataRowView mainRow in listView)
					{
						// The main field value, for example a person's name or a year, becomes the
						// prefix of this entry's report line.
						string mainName = mainRow[mainInfoField].ToString();
						// missing collects the MC of every node with an absent file for this
						// entry, each followed by a comma, for example "X,Y,".
						string missing = "";
						DataView nodeView = new DataView(listView.Table);
						// Nodes belong to an entry by sharing its Guid, and only chosen nodes are
						// checked.
						nodeView.RowFilter = "IsChoose=1 and IsNode=1 and [Guid]='" + mainRow["Guid"].ToString() + "'";
						for (int i = 0; i < nodeView.Count; i++)
						{
							// Reusing one view, the filter asks whether the node's Type is a
							// required depth 2 code under the current top-level code. A Type
							// absent from NetZiLiao never counts as missing.
							netZiLiaoView.RowFilter = "CLBM='" + nodeView[i]["Type"].ToString() + "'";
							// File rows match a node on both Guid and Type, so files filed under
							// another Type of the same entry do not satisfy this node.
							DataView fileView = new DataView(listView.Table);
							fileView.RowFilter = string.Concat(new string[]
							{
								" IsNode=2 and [Guid]='",
								nodeView[i]["Guid"].ToString(),
								"' and Type='",
								nodeView[i]["Type"].ToString(),
								"'"
							});
							// A node is missing when it is required and has no file. Contains is a
							// substring test, so an MC already present in missing, even as part of
							// a longer name, is not added twice.
							bool isMissing = netZiLiaoView.Count > 0 && fileView.Count == 0 && !missing.Contains(nodeView[i]["MC"].ToString());
							if (isMissing)
							{
								missing = missing + nodeView[i]["MC"].ToString() + ",";
							}
							// This check applies only to A202 nodes when the caller asked for code
							// "A1" through CLMC; it adds the node's MC under the same no-file and
							// not-yet-listed conditions.
							bool isMissingA202 = netZiLiaoView.Count > 0 && nodeView[i]["Type"].ToString() == "A202" && CLMC == "A1" && fileView.Count == 0 && !missing.Contains(nodeView[i]["MC"].ToString());
							if (isMissingA202)
							{
								missing = missing + nodeView[i]["MC"].ToString() + ",";
							}
							bool hasNetZiLiao = netZiLiaoView.Count > 0;
							if (hasNetZiLiao)
							{
								// Types A702, A703 and A799 get a further check that applies only
								// when the caller passed CLMC "A10".
								bool isCertificateType = nodeView[i]["Type"].ToString() == "A702" || nodeView[i]["Type"].ToString() == "A703" || nodeView[i]["Type"].ToString() == "A799";
								if (isCertificateType)
								{
									bool isMissingCertificate = CLMC == "A10" && fileView.Count == 0 && !missing.Contains(nodeView[i]["MC"].ToString());
									if (isMissingCertificate)
									{
										missing = missing + nodeView[i]["MC"].ToString() + ",";
									}
								}
							}
						}
						// In the YeJi table, entries whose myType is "1" are tied to a QyPMList
						// entry through Pguid and are treated separately from other entries.
						bool isPmYeJi = tableNameByCLBM.ToLower().Equals("qyyejilist") && mainRow["myType"].ToString() == "1";
						if (isPmYeJi)
						{
							string pguid = mainRow["Pguid"].ToString();
							// The filter narrows the chosen project manager guids to this entry's
							// Pguid. A Count of zero means the linked QyPMList entry is not
							// chosen, and such an entry is left out of the report.
							pmView.RowFilter = "guid='" + pguid + "'";
							// The trailing comma is trimmed before both the duplicate test and the
							// append. For example, entry "P" with missing "X,Y," adds "P的X,Y;\r\n"
							// unless that text is already in info.
							bool addPmYeJi = pmView.Count > 0 && !string.IsNullOrEmpty(missing) && !info.Contains(mainName + "的" + missing.TrimEnd(new char[]
							{
								','
							}));
							if (addPmYeJi)
							{
								info = info + mainName + "的" + missing.TrimEnd(new char[]
								{
									','
								}) + ";\r\n";
							}
						}
						else
						{
							// Entries with nothing missing add no line. An identical line already
							// produced, for example by two rows with the same main value and
							// missing items, is not repeated.
							bool addMissing = !string.IsNullOrEmpty(missing) && !info.Contains(mainName + "的" + missing.TrimEnd(new char[]
							{
								','
							}));
							if (addMissing)
							{
								info = info + mainName + "的" + missing.TrimEnd(new char[]
								{
									','
								}) + ";\r\n";
							}
						}
					}
				}
			}
			// Each trim removes all trailing characters of one kind in turn, stripping only the
			// last line's separator. For example, "P的X;\r\nQ的Y;\r\n" becomes "P的X;\r\nQ的Y".
			info = info.TrimEnd(new char[]
			{
				'\n'
			}).TrimEnd(new char[]
			{
				'\r'
			}).TrimEnd(new char[]
			{
				';'
			});
			return info;
		}

		/// <summary>
		/// Returns the distinct Type and Fileid pairs of file rows (IsNode 2) that belong to chosen
		/// entries across all thirteen list tables, in one UNION query. UNION drops duplicate pairs
		/// across and within tables. GetScanFileNeedDownload reads exactly these two columns.
		/// </summary>
		public DataView GetAllScanFileID()
		{
			string[] tableNames = new string[]
			{
				"QyXinYongList",
				"QyPMList",
				"QyAQSCList",
				"QyXMManageList",
				"QyZCZJSList",
				"QyYeJiList",
				"QyCaiWuList",
				"QyXinYuList",
				"QySuSongList",
				"QyZaiJianXMList",
				"QyQiTaList",
				"QyZJLGCSList",
				"QyQtTBCLZMList"
			};
			string sql = "";
			foreach (string tableName in tableNames)
			{
				// The test is case-insensitive on the configured address and gives the same answer
				// for every table. It selects which of two query shapes each table contributes.
				bool isMirror = this.TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirrorziliao.aspx");
				if (isMirror)
				{
					// In mirror mode every file row under a chosen entry qualifies, whether or not
					// its node is chosen.
					sql = sql + "select t.Type,t.Fileid from " + tableName + " t, (SELECT Guid from " + tableName + " where ischoose=true and isnode=0)c  where t.Guid=c.guid and t.IsNode=2";
				}
				else
				{
					// Otherwise a file row qualifies only when its node (IsNode 1, same Guid and
					// Type) is chosen and its entry (IsNode 0, same Guid) is chosen too.
					sql = string.Concat(new string[]
					{
						sql,
						"select t.Type,t.Fileid from ",
						tableName,
						" t, (SELECT Guid,Type from ",
						tableName,
						" where ischoose=true and isnode=1)b,  (SELECT Guid from ",
						tableName,
						" where ischoose=true and isnode=0)c  where t.Guid=b.Guid and b.guid=c.guid and t.Type=b.Type and t.IsNode=2"
					});
				}
				// QyQtTBCLZMList is the last table in the array, so skipping the separator for it
				// leaves no trailing UNION. A table moved after it, or this one moved earlier,
				// would break the query text.
				bool needsUnion = tableName != "QyQtTBCLZMList";
				if (needsUnion)
				{
					sql += "\r\nUnion\r\n";
				}
			}
			return this.TBContext.ProjectFileInfo.ExecuteDataView(sql);
		}

		/// <summary>
		/// Groups the file ids in dzjDV that have no local copy, keyed by folder. Each value is a
		/// comma-terminated list, for example "11,12,". A folder whose files all exist as
		/// DownLoadPath\folder\id.jpg gets no key. dzjDV must supply Type and Fileid columns, as
		/// GetAllScanFileID does.
		/// </summary>
		public Hashtable GetScanFileNeedDownload(string DownLoadPath, DataView dzjDV)
		{
			Hashtable hashtable = new Hashtable();
			foreach (DataRowView row in dzjDV)
			{
				string folder = row["Type"].ToString();
				// The folder is the Type with its last two characters removed, so "A702" gives
				// "A7" and "A1001" gives "A10". A Type shorter than two characters makes Substring
				// throw ArgumentOutOfRangeException.
				folder = folder.Substring(0, folder.Length - 2);
				// Only a .jpg file is looked for, so a file saved under another extension counts
				// as not downloaded.
				bool notDownloaded = !File.Exists(DownLoadPath + "\\" + folder + "\\" + row["Fileid"].ToString() + ".jpg");
				if (notDownloaded)
				{
					string ids = "";
					// The first id for a folder starts a new list; later ids are appended. The
					// same Fileid under two Types of one folder is listed twice.
					bool hasFolder = hashtable.Contains(folder);
					if (hasFolder)
					{
						ids = hashtable[folder].ToString();
					}
					ids = ids + row["Fileid"].ToString() + ",";
					hashtable[folder] = ids;
				}
			}
			return hashtable;
		}

		/// <summary>
		/// Returns true only when the machine reports a connection and the web service call to
		/// GetHyScanFileOnServer gives both a non-null result and a non-null out value. Any
		/// exception along the way gives false instead of propagating.
		/// </summary>
		public bool CheckCanDonloadPackage()
		{
			bool result;
			try
			{
				int state = 0;
				// ComFunction.InternetGetConnectedState reports the connection state; false here
				// ends the check before any web call is made.
				bool isOffline = !ComFunction.InternetGetConnectedState(ref state, 0);
				if (isOffline)
				{
					result = false;
				}
				else
				{
					object returnValue = null;
					object response = ComFunction.BeginInvokeWebService(this.TBContext.BasicDB.WebServiceIP, "WebService", "GetHyScanFileOnServer", out returnValue);
					bool noReturnValue = returnValue == null;
					if (noReturnValue)
					{
						result = false;
					}
					else
					{
						bool noResponse = response == null;
						if (noResponse)
						{
							result = false;
						}
						else
						{
							result = true;
						}
					}
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Downloads the scan package for the comma-joined Ids from the web service at
		/// BasicDB.WebServiceIP and unpacks it into DownLoadPath\Type. The server reply must be
		/// "&lt;fileId&gt;★&lt;size in bytes&gt;". A null reply returns without writing anything. A
		/// failure of that first call is logged and rethrown as a plain Exception with a fixed
		/// message; failures of later calls propagate unchanged.
		/// </summary>
		public override void DownLoadPackage(string Ids, string Type, string DownLoadPath)
		{
			ToolWebServiceService toolWebServiceService = new ToolWebServiceService();
			toolWebServiceService.Url = this.TBContext.BasicDB.WebServiceIP;
			object fileInfo = null;
			try
			{
				fileInfo = toolWebServiceService.GetHyScanFileOnServer(Ids);
				bool isEmpty = fileInfo == null;
				if (isEmpty)
				{
					return;
				}
			}
			catch (Exception ex)
			{
				Golobal.Log.Error("系统暂且不支持下载扫描件", ex);
				throw new Exception("系统暂且不支持下载扫描件!");
			}
			// A reply without the ★ separator leaves parts with one element, and parts[1] then
			// throws IndexOutOfRangeException; a non-numeric size makes long.Parse throw
			// FormatException.
			string[] parts = fileInfo.ToString().Split(new char[]
			{
				'★'
			});
			string fileId = parts[0];
			long fileSize = long.Parse(parts[1]);
			string path = DownLoadPath + "\\" + Type + ".zip";
			// The file is fetched in 262144-byte (256 KiB) blocks plus a shorter tail. For
			// example, a size of 600000 gives 2 full blocks at offsets 0 and 262144 and a
			// remainder of 75712 at offset 524288. The remainder expression equals fileSize minus
			// blockCount times 262144.
			long blockCount = fileSize / 262144L;
			long remainder = fileSize - (blockCount * 1024L) * 256L;
			for (long block = 0L; block < blockCount; block += 1L)
			{
				// Pumping the message queue between blocks keeps the window responsive during a
				// download that otherwise runs synchronously on the calling thread. Other UI
				// events can therefore run while it is in progress.
				Application.DoEvents();
				byte[] blockBytes = toolWebServiceService.GetHyScanFileStepsByte(fileId, 262144L, block * 1024L * 256L);
				// Each block reopens the file and seeks to its own offset, so every block lands at
				// its position no matter what was written before.
				FileStream fileStream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write);
				fileStream.Position = block * 1024L * 256L;
				fileStream.Write(blockBytes, 0, blockBytes.Length);
				fileStream.Close();
			}
			// Sizes that are an exact multiple of 262144 have no tail; a size below 262144 is
			// fetched entirely in this tail request.
			bool hasRemainder = remainder > 0L;
			if (hasRemainder)
			{
				Application.DoEvents();
				byte[] lastBytes = toolWebServiceService.GetHyScanFileStepsByte(fileId, remainder, blockCount * 1024L * 256L);
				FileStream lastStream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write);
				lastStream.Position = blockCount * 1024L * 256L;
				lastStream.Write(lastBytes, 0, lastBytes.Length);
				lastStream.Close();
			}
			// The server is told the transfer of fileId is done only after all bytes are written.
			// An exception in the block loop skips this call.
			toolWebServiceService.HyScanFileDownFinish(fileId);
			string targetDir = DownLoadPath + "\\" + Type;
			bool zipIsDirectory = Directory.Exists(path);
			if (zipIsDirectory)
			{
				Directory.CreateDirectory(targetDir);
			}
			bool zipExists = File.Exists(path);
			if (zipExists)
			{
				new ZipFile().UnZipFile(path, targetDir, "");
				// The archive is expected to unpack into a subfolder named after fileId. If it
				// does not, GetFiles throws DirectoryNotFoundException after the zip has already
				// been extracted.
				string[] files = Directory.GetFiles(targetDir + "\\" + fileId);
				for (int i = 0; i < files.Length; i++)
				{
					string file = files[i];
					// The file name is taken after the last backslash, so only the top-level files
					// of the fileId subfolder are lifted one level up.
					string fileName = file.Substring(file.LastIndexOf("\\") + 1);
					bool targetExists = File.Exists(targetDir + "\\" + fileName);
					if (targetExists)
					{
						// File.Move throws if the destination exists, so an older copy of the same
						// name is deleted first and the newly downloaded file replaces it.
						File.Delete(targetDir + "\\" + fileName);
					}
					File.Move(file, targetDir + "\\" + fileName);
				}
				// The recursive delete also removes any nested folders in the subfolder, whose
				// files were not moved. Deleting the zip afterwards means a later download for the
				// same Type writes into a freshly created file.
				Directory.Delete(targetDir + "\\" + fileId, true);
				File.Delete(path);
			}
		}
	}
}
