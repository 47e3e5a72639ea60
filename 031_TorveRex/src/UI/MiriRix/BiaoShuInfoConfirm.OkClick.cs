/*
 * Validates the confirmation grid before the dialog may close with OK, picking a rule set from the
 * region code in TBContext.DQInfo and, in some branches, from the project's UseZBTempCode. For
 * code "00" it walks the KBYLB table. Every other listed code walks dataGridView1, where column 0
 * holds the label and column 1 the value: it collects one message per blank cell, fills blank "备注"
 * rows with a single space, and runs NumVer on rows whose bound Type is "0". Once that pass is
 * clean, the branch calls its own subset of CompareTBBJ, CompareXMJL, CheckTBYLB,
 * CompareQDTouBiaoXx, CompareGQ and CheckFxbjb, in order, and returns on the first false.
 * DialogResult is set to OK only after every check passes, and codes matched by no branch go to
 * the base class handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using AlvorioWinLib.Common;

namespace TorveRex.UI.MiriRix
{
	public partial class BiaoShuInfoConfirm : TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
	{
		/// <summary>
		/// Each branch ends in a return, so only one rule set runs per click. Any failed step
		/// returns without touching DialogResult, which leaves the form open for the user to
		/// correct the values.
		/// </summary>
		protected override void btnOK_Click(object sender, EventArgs e)
		{
			// "00" is compared exactly. This branch reads base.KBYLB instead of the grid and stops
			// at the first bad row, so the user sees one problem at a time. The later branches
			// instead gather every problem into a single message.
			if (base.TBContext.DQInfo == "00")
			{
				foreach (DataRow dataRow in base.KBYLB.Rows)
				{
					// A DBNull Value turns into an empty string through ToString, so a missing
					// cell counts as unfilled as well.
					if (string.IsNullOrEmpty(dataRow["Value"].ToString()))
					{
                        MsgBox.ShowInformation("还有未填项:" + dataRow["Key"].ToString() + ",请先填写完毕！");
						return;
					}
					if (dataRow["Type"].ToString() == "0")
					{
						try
						{
							Convert.ToDouble(dataRow["Value"].ToString());
						}
						catch
						{
                            MsgBox.ShowInformation(dataRow["Key"].ToString() + "不是数字类型,请返回修改！");
							return;
						}
					}
				}
				// CompareTBBJ has to pass before CompareXMJL is even tried, because each call
				// returns on false.
				if (!this.CompareTBBJ())
				{
					return;
				}
				if (!this.CompareXMJL())
				{
					return;
				}
				// On a modal WinForms form, setting DialogResult closes the form and hands OK back
				// to the caller of ShowDialog.
				base.DialogResult = DialogResult.OK;
				return;
			}
			else
			{
				if (base.TBContext.DQInfo == "DQYueCheng")
				{
					// Messages are appended one after another, each ending in "\r\n". An empty
					// string after the loop therefore means every row passed.
					string text = "";
					for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
					{
						// The bound DataRowView gives access to the Attribute and Type columns,
						// which decide the message wording and whether NumVer runs.
						DataRowView dataRowView = this.dataGridView1.Rows[i].DataBoundItem as DataRowView;
						// Trim makes a cell holding only spaces count as blank.
						if (this.dataGridView1[1, i].Value.ToString().Trim() == "")
						{
							// A blank row whose label contains "备注" is accepted instead of
							// reported.
							if (this.dataGridView1[0, i].Value.ToString().Contains("备注"))
							{
								// The space is written to both the cell and the bound row's
								// "value" column so that neither holds an empty string. The
								// continue that follows also skips the numeric check for this row.
								this.dataGridView1[1, i].Value = " ";
								((DataRowView)this.dataGridView1.Rows[i].DataBoundItem)["value"] = " ";
								continue;
							}
							else
							{
								// The Attribute prefix chooses between the two message variants.
								// This branch adds "Bzj" to the prefixes that get the 投标函 wording.
								// For example, a blank row with Attribute "EP_x" gets the 投标函
								// variant, while one with no Attribute gets the plain variant.
								string text2 = dataRowView["Attribute"].ToString();
								if (!string.IsNullOrEmpty(text2) && (text2.StartsWith("Ept_") || text2.StartsWith("Bzj") || text2.StartsWith("EP_") || text2.StartsWith("sys_TBDW")))
								{
									text = text + "还有未填项:" + this.dataGridView1[0, i].Value.ToString() + ",请先到投标函中填写完毕！\r\n";
								}
								else
								{
									text = text + "还有未填项:" + this.dataGridView1[0, i].Value.ToString() + ",请先填写完毕！\r\n";
								}
							}
						}
						// A blank row that is not "备注" still reaches this check, so it can collect
						// both the blank message and whatever NumVer returns. NumVer gets the
						// value by ref along with the label; its returned text is appended, and
						// the value it hands back replaces the cell.
						if (dataRowView["Type"].ToString() == "0")
						{
							string text3 = this.dataGridView1[1, i].Value.ToString();
							text += this.NumVer(ref text3, this.dataGridView1[0, i].Value.ToString());
							this.dataGridView1[1, i].Value = text3;
						}
					}
					// Only a fully clean grid moves on to the comparison calls.
					if (!string.IsNullOrEmpty(text))
					{
                        MsgBox.ShowInformation(text);
						return;
					}
					// This region runs CheckTBYLB where most branches run CompareTBBJ, and then
					// runs CompareXMJL.
					if (!this.CheckTBYLB())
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
					// Same row pass, but the 投标函 wording covers only the "EP_", "sys_TBDW" and
					// "Ept_" prefixes.
					if (base.TBContext.DQInfo == "MiriRix")
					{
						string text4 = "";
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
								else
								{
									string text5 = dataRowView2["Attribute"].ToString();
									if (!string.IsNullOrEmpty(text5) && (text5.StartsWith("EP_") || text5.StartsWith("sys_TBDW") || text5.StartsWith("Ept_")))
									{
										text4 = text4 + "还有未填项:" + this.dataGridView1[0, j].Value.ToString() + ",请先到投标函中填写完毕！\r\n";
									}
									else
									{
										text4 = text4 + "还有未填项:" + this.dataGridView1[0, j].Value.ToString() + ",请先填写完毕！\r\n";
									}
								}
							}
							if (dataRowView2["Type"].ToString() == "0")
							{
								string text6 = this.dataGridView1[1, j].Value.ToString();
								text4 += this.NumVer(ref text6, this.dataGridView1[0, j].Value.ToString());
								this.dataGridView1[1, j].Value = text6;
							}
						}
						if (!string.IsNullOrEmpty(text4))
						{
                            MsgBox.ShowInformation(text4);
							return;
						}
						// The Nortaza branch compares only the quoted price and skips the project
						// manager check.
						if (!this.CompareTBBJ())
						{
							return;
						}
						base.DialogResult = DialogResult.OK;
						return;
					}
					else
					{
						// From here on several regions are matched case-insensitively through
						// ToLower, while "MiriRix", "DQYueCheng", "DQSydaZa" and "DQZhuJi"
						// need an exact match; a code differing only in case falls through to
						// later branches.
						if (base.TBContext.DQInfo.ToLower() == "dqchangxing")
						{
							// In this branch only "EP_" and "sys_TBDW" prefixes get the 投标函
							// wording, so an "Ept_" row gets the plain message.
							string text7 = "";
							for (int k = 0; k < this.dataGridView1.Rows.Count; k++)
							{
								DataRowView dataRowView3 = this.dataGridView1.Rows[k].DataBoundItem as DataRowView;
								if (this.dataGridView1[1, k].Value.ToString().Trim() == "")
								{
									if (this.dataGridView1[0, k].Value.ToString().Contains("备注"))
									{
										this.dataGridView1[1, k].Value = " ";
										((DataRowView)this.dataGridView1.Rows[k].DataBoundItem)["value"] = " ";
										continue;
									}
									else
									{
										string text8 = dataRowView3["Attribute"].ToString();
										if (!string.IsNullOrEmpty(text8) && (text8.StartsWith("EP_") || text8.StartsWith("sys_TBDW")))
										{
											text7 = text7 + "还有未填项:" + this.dataGridView1[0, k].Value.ToString() + ",请先到投标函中填写完毕！\r\n";
										}
										else
										{
											text7 = text7 + "还有未填项:" + this.dataGridView1[0, k].Value.ToString() + ",请先填写完毕！\r\n";
										}
									}
								}
								if (dataRowView3["Type"].ToString() == "0")
								{
									string text9 = this.dataGridView1[1, k].Value.ToString();
									text7 += this.NumVer(ref text9, this.dataGridView1[0, k].Value.ToString());
									this.dataGridView1[1, k].Value = text9;
								}
							}
							if (!string.IsNullOrEmpty(text7))
							{
                                MsgBox.ShowInformation(text7);
								return;
							}
							// For these three templates CompareQDTouBiaoXx runs before the other
							// two checks. The first two codes are compared after lowering both
							// sides, so "cxfwzb" matches. "CXXZXEFB" is compared exactly, so
							// "cxxzxefb" does not match and skips this check.
							if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "CXSZSG".ToLower() ||
								base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "CXFWZB".ToLower() ||
								base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CXXZXEFB")
							{
								if (!this.CompareQDTouBiaoXx())
								{
									return;
								}
							}
							// Every dqchangxing project runs CompareTBBJ and then CompareXMJL,
							// whatever its template.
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
							if (base.TBContext.DQInfo.ToLower() == "dqxinchang")
							{
								string text10 = "";
								for (int l = 0; l < this.dataGridView1.Rows.Count; l++)
								{
									DataRowView dataRowView4 = this.dataGridView1.Rows[l].DataBoundItem as DataRowView;
									if (this.dataGridView1[1, l].Value.ToString().Trim() == "")
									{
										if (this.dataGridView1[0, l].Value.ToString().Contains("备注"))
										{
											this.dataGridView1[1, l].Value = " ";
											((DataRowView)this.dataGridView1.Rows[l].DataBoundItem)["value"] = " ";
											continue;
										}
										else
										{
											string text11 = dataRowView4["Attribute"].ToString();
											if (!string.IsNullOrEmpty(text11) && (text11.StartsWith("EP_") || text11.StartsWith("sys_TBDW")))
											{
												text10 = text10 + "还有未填项:" + this.dataGridView1[0, l].Value.ToString() + ",请先到投标函中填写完毕！\r\n";
											}
											else
											{
												text10 = text10 + "还有未填项:" + this.dataGridView1[0, l].Value.ToString() + ",请先填写完毕！\r\n";
											}
										}
									}
									if (dataRowView4["Type"].ToString() == "0")
									{
										// 投标保证金和履约保证金不应该为数字，项目单位信息会带出投标保证金和履约保证金，所以页面中保证金必须可以输入字符
										if (!(base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToString() == "XCQJSGC") ||
											!(this.dataGridView1[0, l].Value.ToString() == "投标保证金") && !(this.dataGridView1[0, l].Value.ToString() == "履约保证金"))
										{
											string text12 = this.dataGridView1[1, l].Value.ToString();
											text10 += this.NumVer(ref text12, this.dataGridView1[0, l].Value.ToString());
											this.dataGridView1[1, l].Value = text12;
										}
									}
								}
								// The number rules differ by template here, but the follow-up
								// checks do not: CompareTBBJ, then CompareXMJL.
								if (!string.IsNullOrEmpty(text10))
								{
                                    MsgBox.ShowInformation(text10);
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
								// The row pass matches the dqchangxing one. What sets dqpingyang
								// apart is the template-dependent choice of later checks.
								if (base.TBContext.DQInfo.ToLower() == "dqpingyang")
								{
									string text13 = "";
									for (int m = 0; m < this.dataGridView1.Rows.Count; m++)
									{
										DataRowView dataRowView5 = this.dataGridView1.Rows[m].DataBoundItem as DataRowView;
										if (this.dataGridView1[1, m].Value.ToString().Trim() == "")
										{
											if (this.dataGridView1[0, m].Value.ToString().Contains("备注"))
											{
												this.dataGridView1[1, m].Value = " ";
												((DataRowView)this.dataGridView1.Rows[m].DataBoundItem)["value"] = " ";
												continue;
											}
											else
											{
												string text14 = dataRowView5["Attribute"].ToString();
												if (!string.IsNullOrEmpty(text14) && (text14.StartsWith("EP_") || text14.StartsWith("sys_TBDW")))
												{
													text13 = text13 + "还有未填项:" + this.dataGridView1[0, m].Value.ToString() + ",请先到投标函中填写完毕！\r\n";
												}
												else
												{
													text13 = text13 + "还有未填项:" + this.dataGridView1[0, m].Value.ToString() + ",请先填写完毕！\r\n";
												}
											}
										}
										if (dataRowView5["Type"].ToString() == "0")
										{
											string text15 = this.dataGridView1[1, m].Value.ToString();
											text13 += this.NumVer(ref text15, this.dataGridView1[0, m].Value.ToString());
											this.dataGridView1[1, m].Value = text15;
										}
									}
									if (!string.IsNullOrEmpty(text13))
									{
                                        MsgBox.ShowInformation(text13);
										return;
									}
									// "PYSLWFB" skips both comparisons. "PYWFB" and "PYLHFB" run
									// CompareTBBJ only, and every other template runs CompareTBBJ
									// followed by CompareXMJL. All codes here are compared
									// exactly.
									if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "PYSLWFB")
									{
										if (!this.CompareTBBJ())
										{
											return;
										}
										if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "PYWFB")
										{
											if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "PYLHFB")
											{
												if (!this.CompareXMJL())
												{
													return;
												}
											}
										}
									}
									// This point is reached either after the checks pass or, for
									// "PYSLWFB", directly after the row pass.
									base.DialogResult = DialogResult.OK;
									return;
								}
								else
								{
									if (base.TBContext.DQInfo.ToLower() == "dqlishui")
									{
										// The row pass is the same as in the earlier lowercased
										// branches. The template decides an extra check
										// afterwards.
										string text16 = "";
										for (int n = 0; n < this.dataGridView1.Rows.Count; n++)
										{
											DataRowView dataRowView6 = this.dataGridView1.Rows[n].DataBoundItem as DataRowView;
											if (this.dataGridView1[1, n].Value.ToString().Trim() == "")
											{
												if (this.dataGridView1[0, n].Value.ToString().Contains("备注"))
												{
													this.dataGridView1[1, n].Value = " ";
													((DataRowView)this.dataGridView1.Rows[n].DataBoundItem)["value"] = " ";
													continue;
												}
												else
												{
													string text17 = dataRowView6["Attribute"].ToString();
													if (!string.IsNullOrEmpty(text17) && (text17.StartsWith("EP_") || text17.StartsWith("sys_TBDW")))
													{
														text16 = text16 + "还有未填项:" + this.dataGridView1[0, n].Value.ToString() + ",请先到投标函中填写完毕！\r\n";
													}
													else
													{
														text16 = text16 + "还有未填项:" + this.dataGridView1[0, n].Value.ToString() + ",请先填写完毕！\r\n";
													}
												}
											}
											if (dataRowView6["Type"].ToString() == "0")
											{
												string text18 = this.dataGridView1[1, n].Value.ToString();
												text16 += this.NumVer(ref text18, this.dataGridView1[0, n].Value.ToString());
												this.dataGridView1[1, n].Value = text18;
											}
										}
										if (!string.IsNullOrEmpty(text16))
										{
                                            MsgBox.ShowInformation(text16);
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
										// CheckFxbjb is added only for these four template codes,
										// which are matched exactly. It runs last, after
										// CompareTBBJ and CompareXMJL have already passed.
										if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToString() == "LSSZFCGXM" ||
											base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToString() == "LSSZFCGCS" || 
											base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToString() == "LSZFCGXJWFB" ||
											base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToString() == "LSZFCGGKZB")
										{
											if (!this.CheckFxbjb())
											{
												return;
											}
										}
										base.DialogResult = DialogResult.OK;
										return;
									}
									else
									{
										if (base.TBContext.DQInfo == "DQSydaZa")
										{
											// DQSydaZa is matched exactly, and its row pass is the
											// common one with "EP_" and "sys_TBDW" as the 投标函
											// prefixes.
											string text19 = "";
											for (int num = 0; num < this.dataGridView1.Rows.Count; num++)
											{
												DataRowView dataRowView7 = this.dataGridView1.Rows[num].DataBoundItem as DataRowView;
												if (this.dataGridView1[1, num].Value.ToString().Trim() == "")
												{
													if (this.dataGridView1[0, num].Value.ToString().Contains("备注"))
													{
														this.dataGridView1[1, num].Value = " ";
														((DataRowView)this.dataGridView1.Rows[num].DataBoundItem)["value"] = " ";
														continue;
													}
													else
													{
														string text20 = dataRowView7["Attribute"].ToString();
														if (!string.IsNullOrEmpty(text20) && (text20.StartsWith("EP_") || text20.StartsWith("sys_TBDW")))
														{
															text19 = text19 + "还有未填项:" + this.dataGridView1[0, num].Value.ToString() + ",请先到投标函中填写完毕！\r\n";
														}
														else
														{
															text19 = text19 + "还有未填项:" + this.dataGridView1[0, num].Value.ToString() + ",请先填写完毕！\r\n";
														}
													}
												}
												if (dataRowView7["Type"].ToString() == "0")
												{
													string text21 = this.dataGridView1[1, num].Value.ToString();
													text19 += this.NumVer(ref text21, this.dataGridView1[0, num].Value.ToString());
													this.dataGridView1[1, num].Value = text21;
												}
											}
											if (!string.IsNullOrEmpty(text19))
											{
                                                MsgBox.ShowInformation(text19);
												return;
											}
											if (!this.CompareTBBJ())
											{
												return;
											}
											// Sydaza compares the term after the quoted price,
											// with no project manager check.
											if (!this.CompareGQ())
											{
												return;
											}
											base.DialogResult = DialogResult.OK;
											return;
										}
										else
										{
											if (base.TBContext.DQInfo == "DQZhuJi")
											{
												// DQZhuJi is matched exactly. No branch under it
												// calls CompareXMJL.
												string text22 = "";
												for (int num2 = 0; num2 < this.dataGridView1.Rows.Count; num2++)
												{
													DataRowView dataRowView8 = this.dataGridView1.Rows[num2].DataBoundItem as DataRowView;
													if (this.dataGridView1[1, num2].Value.ToString().Trim() == "")
													{
														if (this.dataGridView1[0, num2].Value.ToString().Contains("备注"))
														{
															this.dataGridView1[1, num2].Value = " ";
															((DataRowView)this.dataGridView1.Rows[num2].DataBoundItem)["value"] = " ";
															continue;
														}
														else
														{
															string text23 = dataRowView8["Attribute"].ToString();
															if (!string.IsNullOrEmpty(text23) && (text23.StartsWith("EP_") || text23.StartsWith("sys_TBDW")))
															{
																text22 = text22 + "还有未填项:" + this.dataGridView1[0, num2].Value.ToString() + ",请先到投标函中填写完毕！\r\n";
															}
															else
															{
																text22 = text22 + "还有未填项:" + this.dataGridView1[0, num2].Value.ToString() + ",请先填写完毕！\r\n";
															}
														}
													}
													if (dataRowView8["Type"].ToString() == "0")
													{
														string text24 = this.dataGridView1[1, num2].Value.ToString();
														text22 += this.NumVer(ref text24, this.dataGridView1[0, num2].Value.ToString());
														this.dataGridView1[1, num2].Value = text24;
													}
												}
												if (!string.IsNullOrEmpty(text22))
												{
                                                    MsgBox.ShowInformation(text22);
													return;
												}
												// The three named templates skip CompareTBBJ as
												// well, so for them the row pass is the only
												// validation. Every other template runs CompareTBBJ
												// alone.
												if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "BZBNOFANBENCG")
												{
													if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "NOFANBENSG")
													{
														if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "NOFANBENDL")
														{
															if (!this.CompareTBBJ())
															{
																return;
															}
														}
													}
												}
												base.DialogResult = DialogResult.OK;
												return;
											}
											else
											{
												if (base.TBContext.DQInfo.ToLower() == "dqtongxiang")
												{
													// dqtongxiang follows the common pattern: the row
													// pass, then CompareTBBJ, then CompareXMJL.
													string text25 = "";
													for (int num3 = 0; num3 < this.dataGridView1.Rows.Count; num3++)
													{
														DataRowView dataRowView9 = this.dataGridView1.Rows[num3].DataBoundItem as DataRowView;
														if (this.dataGridView1[1, num3].Value.ToString().Trim() == "")
														{
															if (this.dataGridView1[0, num3].Value.ToString().Contains("备注"))
															{
																this.dataGridView1[1, num3].Value = " ";
																((DataRowView)this.dataGridView1.Rows[num3].DataBoundItem)["value"] = " ";
																continue;
															}
															else
															{
																string text26 = dataRowView9["Attribute"].ToString();
                                                                if (!string.IsNullOrEmpty(text26) && (text26.StartsWith("EP_") || text26.StartsWith("sys_TBDW")))
																{
																	text25 = text25 + "还有未填项:" + this.dataGridView1[0, num3].Value.ToString() + ",请先到投标函中填写完毕！\r\n";
																}
																else
																{
																	text25 = text25 + "还有未填项:" + this.dataGridView1[0, num3].Value.ToString() + ",请先填写完毕！\r\n";
																}
															}
														}
														if (dataRowView9["Type"].ToString() == "0")
														{
															string text27 = this.dataGridView1[1, num3].Value.ToString();
															text25 += this.NumVer(ref text27, this.dataGridView1[0, num3].Value.ToString());
															this.dataGridView1[1, num3].Value = text27;
														}
													}
													if (!string.IsNullOrEmpty(text25))
													{
                                                        MsgBox.ShowInformation(text25);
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
													// Both tests must hold, and both use case-sensitive
													// Equals. A DQCangNan project under any other
													// template falls through to the template-only
													// branches below and, failing those, to the base
													// handler.
													if (base.TBContext.DQInfo.Equals("DQCangNan") &&
														base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("CNXEWFB"))
													{
														string text28 = "";
														for (int num4 = 0; num4 < this.dataGridView1.Rows.Count; num4++)
														{
															DataRowView dataRowView10 = this.dataGridView1.Rows[num4].DataBoundItem as DataRowView;
															if (this.dataGridView1[1, num4].Value.ToString().Trim() == "")
															{
																// 备注可以为空
																if (this.dataGridView1[0, num4].Value.ToString().Contains("备注"))
																{
																	this.dataGridView1[1, num4].Value = " ";
																	((DataRowView)this.dataGridView1.Rows[num4].DataBoundItem)["value"] = " ";
																	continue;
																}
																else
																{
																	string text29 = dataRowView10["Attribute"].ToString();
                                                                    if (!string.IsNullOrEmpty(text29) && (text29.StartsWith("EP_") || text29.StartsWith("sys_TBDW")))
																	{
																		text28 = text28 + "还有未填项:" + this.dataGridView1[0, num4].Value.ToString() + ",请先到投标函中填写完毕！\r\n";
																	}
																	else
																	{
																		text28 = text28 + "还有未填项:" + this.dataGridView1[0, num4].Value.ToString() + ",请先填写完毕！\r\n";
																	}
																}
															}
															// The decimal-place rule applies to any row whose
															// label contains "下浮率", whatever its Type. It runs
															// before NumVer for that row.
															if (this.dataGridView1[0, num4].Value.ToString().Contains("下浮率"))
															{
																string text30 = this.dataGridView1[1, num4].Value.ToString();
																// A row is flagged when a '.' exists and more than
																// one character follows the first one. "3.25": 4 - 1
																// - 1 = 2 > 1, so it is flagged. "3.5" gives 1 and
																// passes, and "35" has no '.' and passes.
																bool flag2 = text30.Length - text30.IndexOf('.') - 1 > 1 && text30.IndexOf('.') != -1;
																if (flag2)
																{
                                                                    // This returns at once, so messages gathered from
                                                                    // earlier rows are not shown and the remaining rows
                                                                    // go unchecked.
                                                                    MsgBox.ShowInformation("下浮率最多只能填写一位小数！");
																	return;
																}
															}
															if (dataRowView10["Type"].ToString() == "0")
															{
																string text31 = this.dataGridView1[1, num4].Value.ToString();
																text28 += this.NumVer(ref text31, this.dataGridView1[0, num4].Value.ToString());
																this.dataGridView1[1, num4].Value = text31;
															}
														}
														if (!string.IsNullOrEmpty(text28))
														{
                                                            MsgBox.ShowInformation(text28);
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
														// This test looks at the template only, so any
														// DQInfo not matched above reaches it, for example
														// DQCangNan with a template other than "CNXEWFB".
														if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("AJBZXEFB"))
														{
															string address = "";
															for (int num5 = 0; num5 < this.dataGridView1.Rows.Count; num5++)
															{
																DataRowView dataRowView11 = this.dataGridView1.Rows[num5].DataBoundItem as DataRowView;
																if (this.dataGridView1[1, num5].Value.ToString().Trim() == "")
																{
																	if (this.dataGridView1[0, num5].Value.ToString().Contains("备注"))
																	{
																		this.dataGridView1[1, num5].Value = " ";
																		((DataRowView)this.dataGridView1.Rows[num5].DataBoundItem)["value"] = " ";
																		continue;
																	}
																	else
																	{
																		string text32 = dataRowView11["Attribute"].ToString();
																		if (!string.IsNullOrEmpty(text32) && 
																			(text32.StartsWith("EP_") || text32.StartsWith("sys_TBDW") || text32.StartsWith("Ept_")))
																		{
																			// These messages quote the label. The 投标函-prefix
																			// variant points back to the 投标函 page, and the other
																			// variant asks for a double-click in this window.
																			// Here "Ept_" joins "EP_" and "sys_TBDW".
																			address = address + "还有\"" + this.dataGridView1[0, num5].Value.ToString() + "\"未填写,请返回投标函页面进行填写！\r\n";
																		}
																		else
																		{
																			address = address + "还有\"" + this.dataGridView1[0, num5].Value.ToString() + "\"未填写,请在此窗口双击进行填写！\r\n";
																		}
																	}
																}
																if (dataRowView11["Type"].ToString() == "0")
																{
																	string text33 = this.dataGridView1[1, num5].Value.ToString();
																	address += this.NumVer(ref text33, this.dataGridView1[0, num5].Value.ToString());
																	this.dataGridView1[1, num5].Value = text33;
																}
															}
															if (!string.IsNullOrEmpty(address))
															{
                                                                // Problems are shown through MsgTips with key
                                                                // "GZ013", with the gathered text under "Message"
                                                                // and an empty "_solutionTitle", rather than through
                                                                // MsgBox. ShowDialog blocks until that window
                                                                // closes, and only then does the handler return.
                                                                new MsgTips("GZ013", new Dictionary<string, string>
                                                                {
                                                                    {
                                                                        "Message",
                                                                        address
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
															// This uses the same quoted message wording as
															// "AJBZXEFB", but without the "Ept_" prefix. After
															// the row pass it runs CompareTBBJ only.
															if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("AJBZSLFB"))
															{
																string text34 = "";
																for (int num6 = 0; num6 < this.dataGridView1.Rows.Count; num6++)
																{
																	DataRowView dataRowView12 = this.dataGridView1.Rows[num6].DataBoundItem as DataRowView;
																	if (this.dataGridView1[1, num6].Value.ToString().Trim() == "")
																	{
																		if (this.dataGridView1[0, num6].Value.ToString().Contains("备注"))
																		{
																			this.dataGridView1[1, num6].Value = " ";
																			((DataRowView)this.dataGridView1.Rows[num6].DataBoundItem)["value"] = " ";
																			continue;
																		}
																		else
																		{
																			string text35 = dataRowView12["Attribute"].ToString();
																			if (!string.IsNullOrEmpty(text35) && (text35.StartsWith("EP_") || text35.StartsWith("sys_TBDW")))
																			{
                                                                                text34 = text34 + "还有\"" + this.dataGridView1[0, num6].Value.ToString() + "\"未填写,请返回投标函页面进行填写！\r\n";
																			}
																			else
																			{
                                                                                text34 = text34 + "还有\"" + this.dataGridView1[0, num6].Value.ToString() + "\"未填写,请在此窗口双击进行填写！\r\n";
																			}
																		}
																	}
																	if (dataRowView12["Type"].ToString() == "0")
																	{
																		string text36 = this.dataGridView1[1, num6].Value.ToString();
																		text34 += this.NumVer(ref text36, this.dataGridView1[0, num6].Value.ToString());
																		this.dataGridView1[1, num6].Value = text36;
																	}
																}
																if (!string.IsNullOrEmpty(text34))
																{
                                                                    // Same MsgTips call as for "AJBZXEFB", with the same
                                                                    // key and an empty "_solutionTitle".
                                                                    new MsgTips("GZ013", new Dictionary<string, string>
                                                                    {
                                                                        {
                                                                            "Message",
                                                                            text34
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
																base.DialogResult = DialogResult.OK;
																return;
															}
															else
															{
																// Any region and template matched by no branch is
																// handled entirely by the base class's btnOK_Click.
																// Its sender and event arguments are passed as null.
																base.btnOK_Click(null, null);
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
