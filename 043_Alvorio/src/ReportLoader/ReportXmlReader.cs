/*
 * Builds report layout models from an XML stream that EncryptHelper supplies for a folder path,
 * reading the XML as a flat sequence of elements. ParseReport keeps the most recently created
 * project, section and block in three locals, so nesting comes from document order: each section
 * joins the latest project, each block joins the latest section, and title, page-number, table and
 * total settings go onto the latest block. Attribute strings are converted with Convert, and
 * colour names go through ParseColor. Any exception during reading or conversion is logged and
 * yields an empty list rather than a partial one.
 */
using iTextSharp.text;
using Color = Alvorio.CreatePdf.Color;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;
using DataBaseInterFace;
using ReportModel;
namespace ReportLoader
{
	/// <summary>
	/// Has only static methods; callers use ParseReport and get back plain model objects.
	/// </summary>
	internal class ReportXmlReader
	{
		/// <summary>
		/// Returns one ReportProject per project element, in document order, each with its sections
		/// and blocks attached; on failure the log receives a fixed message and the exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<ReportProject> ParseReport(string js_path, ClassLog log)
		{
			List<ReportProject> result;
			try
			{
				List<ReportProject> list = new List<ReportProject>();
				// The file at js_path joined with a fixed resource name is handed to
				// EncryptHelper, and the MemoryStream it returns is what the reader parses.
				MemoryStream xmlStream = EncryptHelper.GetXmlStream(Path.Combine(js_path, StringResources.StringResources.mBu62wsqmt(13670)));
				using (XmlReader xmlReader = XmlReader.Create(xmlStream))
				{
					//current node
					string name = "";
					// These placeholders keep the three current references non-null before the
					// first matching elements arrive; they are replaced as elements come in and
					// are never added to the result. The placeholder project has no section list,
					// so a section element before any project element throws and the method
					// returns an empty list.
					ReportProject proModel = new ReportProject();
					ReportSection tableModel = new ReportSection();
					ReportBlock chapterModel = new ReportBlock();
					// Only element start tags are acted on; end tags, text and other nodes are
					// skipped, so a closing tag does not end the current project, section or
					// block, and only the next opening tag of the same kind replaces it.
					while (xmlReader.Read())
					{
						if (xmlReader.NodeType == XmlNodeType.Element)
						{
							name = xmlReader.Name;
							string text;
							if ((text = name) != null)
							{
								// The element-name table is built on the first call and kept for
								// later calls, mapping each known name to a switch case from 0 to
								// 11.
								if (LookupCache.rd == null)
								{
									LookupCache.rd = new Dictionary<string, int>(12)
									{
										{
											StringResources.StringResources.mBu62wsqmt(13708),
											0
										},
										{
											StringResources.StringResources.mBu62wsqmt(13732),
											1
										},
										{
											StringResources.StringResources.mBu62wsqmt(13752),
											2
										},
										{
											StringResources.StringResources.mBu62wsqmt(13768),
											3
										},
										{
											StringResources.StringResources.mBu62wsqmt(13794),
											4
										},
										{
											StringResources.StringResources.mBu62wsqmt(13830),
											5
										},
										{
											StringResources.StringResources.mBu62wsqmt(13860),
											6
										},
										{
											StringResources.StringResources.mBu62wsqmt(13890),
											7
										},
										{
											StringResources.StringResources.mBu62wsqmt(13928),
											8
										},
										{
											StringResources.StringResources.mBu62wsqmt(13956),
											9
										},
										{
											StringResources.StringResources.mBu62wsqmt(13996),
											10
										},
										{
											StringResources.StringResources.mBu62wsqmt(14038),
											11
										}
									};
								}
								int num;
								// A name missing from the table is ignored together with its
								// attributes, and the loop moves on.
								if (LookupCache.rd.TryGetValue(text, out num))
								{
									switch (num)
									{
									// A new project is appended to the result at once and becomes
									// the owner of every section that follows until the next
									// project element.
									case 0:
										proModel = new ReportProject();
										proModel.SetSections(new List<ReportSection>());
										// GetAttribute returns null for an absent attribute, so
										// missing text attributes stay null on the model.
										proModel.ProjectType = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14070));
										proModel.BiaoDuanType = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14096));
										proModel.DQInfo = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14124));
										proModel.Version = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(116));
										list.Add(proModel);
										continue;
									case 1:
										tableModel = new ReportSection();
										tableModel.i1qDB940xw(new List<ReportBlock>());
										tableModel.FileType = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14140));
										tableModel.WaterMark = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14160));
										// Convert.ToBoolean(null) gives false and
										// Convert.ToInt32(null) gives 0, so absent flags and
										// numbers default that way; a present value that is not
										// Boolean text such as true or false, or not an integer,
										// throws and discards the whole parse.
										tableModel.ShowPageNum = Convert.ToBoolean(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14182)));
										tableModel.xJTDFSitXO(proModel);
										// Adding to the latest project's list is what places the
										// section inside that project in the returned result.
										proModel.GetSections().Add(tableModel);
										continue;
									case 2:
										// A block belongs to whichever section was created last,
										// regardless of where section end tags fall.
										chapterModel = new ReportBlock();
										chapterModel.IsPrint = Convert.ToBoolean(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14208)));
										chapterModel.IsAdd = Convert.ToBoolean(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14226)));
										chapterModel.ReportType = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14240)));
										chapterModel.ReportChapter = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14264));
										chapterModel.ReportGuid = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14294));
										chapterModel.GetReportData = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14318));
										chapterModel.GetReportDataArgs = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14348));
										chapterModel.uLHD19EMTg(tableModel);
										tableModel.w94Dg9LMY9().Add(chapterModel);
										continue;
									case 3:
										// Title and the other single-valued parts replace whatever
										// the latest block already held, so a second element of
										// the same kind in one block keeps only the last one's
										// settings.
										chapterModel.ReportTitle = new ReportTitle();
										chapterModel.ReportTitle.IsPrint = Convert.ToBoolean(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14208)));
										chapterModel.ReportTitle.Title = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14386));
										chapterModel.ReportTitle.Font = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14400));
										chapterModel.ReportTitle.FontSize = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14412)));
										chapterModel.ReportTitle.FontStyle = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14432)));
										// An unknown or missing colour name gives black through
										// ParseColor.
										chapterModel.ReportTitle.FontColor = ParseColor(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14454)));
										continue;
									case 4:
										chapterModel.ReportSmallTitle = new ReportSmallTitle();
										chapterModel.ReportSmallTitle.cWJ72JoRDL(new List<ReportTitleCell>());
										chapterModel.ReportSmallTitle.IsPrint = Convert.ToBoolean(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14208)));
										chapterModel.ReportSmallTitle.Font = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14400));
										chapterModel.ReportSmallTitle.FontSize = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14412)));
										chapterModel.ReportSmallTitle.FontStyle = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14432)));
										chapterModel.ReportSmallTitle.FontColor = ParseColor(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14454)));
										continue;
									case 5:
{
	// Cells are appended to the latest block's small title, so they only land in the right place
	// after that block's small-title element has created the title and its cell list.
	ReportTitleCell item = new ReportTitleCell();
	item.IsPrint = Convert.ToBoolean(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14208)));
	item.Content = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14476));
	item.Width = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14494)));
	item.Alignment = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14508)));
	chapterModel.ReportSmallTitle.C7k7SKXmq7().Add(item);
	continue;
}
									case 6:
										chapterModel.ReportPageNum = new ReportPageNumber();
										chapterModel.ReportPageNum.IsPrint = Convert.ToBoolean(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14208)));
										chapterModel.ReportPageNum.Font = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14400));
										chapterModel.ReportPageNum.FontSize = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14412)));
										chapterModel.ReportPageNum.FontStyle = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14432)));
										chapterModel.ReportPageNum.FontColor = ParseColor(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14454)));
										chapterModel.ReportPageNum.Content = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14476));
										chapterModel.ReportPageNum.PageInfo_x = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14530)));
										chapterModel.ReportPageNum.PageInfo_y = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14554)));
										continue;
									case 7:
										chapterModel.ReportTableHeader = new ReportTableHeader();
										chapterModel.ReportTableHeader.fn5dSQUbiE(new List<ReportTableColumn>());
										chapterModel.ReportTableHeader.IsPrint = Convert.ToBoolean(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14208)));
										chapterModel.ReportTableHeader.Font = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14400));
										chapterModel.ReportTableHeader.FontSize = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14412)));
										chapterModel.ReportTableHeader.FontStyle = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14432)));
										chapterModel.ReportTableHeader.FontColor = ParseColor(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14454)));
										chapterModel.ReportTableHeader.IsMerge = Convert.ToBoolean(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14578)));
										chapterModel.ReportTableHeader.MergeContent = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14596));
										chapterModel.ReportTableHeader.MergeAlignment = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14624));
										continue;
									case 8:
{
	// Columns are appended to the latest block's table header, so they must follow that block's
	// header element, which creates the column list.
	ReportTableColumn item2 = new ReportTableColumn();
	item2.IsPrint = Convert.ToBoolean(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14208)));
	item2.Title = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14386));
	item2.Width = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14494)));
	item2.Data = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14656));
	item2.TitleAlignment = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14668));
	item2.DataAlignment = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14700));
	item2.IsMerge = Convert.ToBoolean(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14578)));
	chapterModel.ReportTableHeader.ClEdl5WbS0().Add(item2);
	continue;
}
									case 9:
										chapterModel.ReportTableContent = new ReportTableBody();
										chapterModel.ReportTableContent.IsPrint = Convert.ToBoolean(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14208)));
										chapterModel.ReportTableContent.Font = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14400));
										chapterModel.ReportTableContent.FontSize = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14412)));
										chapterModel.ReportTableContent.FontStyle = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14432)));
										chapterModel.ReportTableContent.FontColor = ParseColor(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14454)));
										continue;
									case 10:
										chapterModel.ReportTableSubTotal = new ReportTableSubTotal();
										chapterModel.ReportTableSubTotal.IsPrint = Convert.ToBoolean(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14208)));
										chapterModel.ReportTableSubTotal.Font = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14400));
										chapterModel.ReportTableSubTotal.FontSize = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14412)));
										chapterModel.ReportTableSubTotal.FontStyle = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14432)));
										chapterModel.ReportTableSubTotal.FontColor = ParseColor(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14454)));
										// ColumnIndex and ColumnSpan fall back to 0 when absent,
										// by the same conversion rule as the other numbers.
										chapterModel.ReportTableSubTotal.ColumnIndex = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14730)));
										chapterModel.ReportTableSubTotal.ColumnSpan = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14756)));
										chapterModel.ReportTableSubTotal.DataColumn = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14780));
										chapterModel.ReportTableSubTotal.Data = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14656));
										chapterModel.ReportTableSubTotal.Content = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14476));
										continue;
									// Case 11 leaves the switch instead of continuing, so its
									// handling is the code after the switch; every other known
									// case continues the loop directly.
									case 11:
										break;
									default:
										continue;
									}
									// Reads the same attribute set as the subtotal and stores it
									// on the block's sum part.
									chapterModel.ReportTableSum = new ReportTableSum();
									chapterModel.ReportTableSum.IsPrint = Convert.ToBoolean(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14208)));
									chapterModel.ReportTableSum.Font = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14400));
									chapterModel.ReportTableSum.FontSize = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14412)));
									chapterModel.ReportTableSum.FontStyle = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14432)));
									chapterModel.ReportTableSum.FontColor = ParseColor(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14454)));
									chapterModel.ReportTableSum.ColumnIndex = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14730)));
									chapterModel.ReportTableSum.ColumnSpan = Convert.ToInt32(xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14756)));
									chapterModel.ReportTableSum.DataColumn = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14780));
									chapterModel.ReportTableSum.Data = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14656));
									chapterModel.ReportTableSum.Content = xmlReader.GetAttribute(StringResources.StringResources.mBu62wsqmt(14476));
								}
							}
						}
					}
				}
				result = list;
			}
			catch (Exception ex)
			{
				// Projects parsed before the failure are dropped and an empty list is returned, so
				// apart from the log a failed parse looks the same to callers as a file with no
				// projects.
				log.WriteLog(StringResources.StringResources.mBu62wsqmt(14804));
				log.WriteLog(ex);
				result = new List<ReportProject>();
			}
			return result;
		}
		/// <summary>
		/// Maps a colour name to one of thirteen Color values using a table built on the first
		/// call; matching is case-sensitive because the table uses the default string comparer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Color ParseColor(string colorName)
		{
			string text;
			if ((text = colorName) != null)
			{
				if (LookupCache.re == null)
				{
					LookupCache.re = new Dictionary<string, int>(13)
					{
						{
							StringResources.StringResources.mBu62wsqmt(14852),
							0
						},
						{
							StringResources.StringResources.mBu62wsqmt(14866),
							1
						},
						{
							StringResources.StringResources.mBu62wsqmt(14878),
							2
						},
						{
							StringResources.StringResources.mBu62wsqmt(14890),
							3
						},
						{
							StringResources.StringResources.mBu62wsqmt(14912),
							4
						},
						{
							StringResources.StringResources.mBu62wsqmt(14924),
							5
						},
						{
							StringResources.StringResources.mBu62wsqmt(14938),
							6
						},
						{
							StringResources.StringResources.mBu62wsqmt(14962),
							7
						},
						{
							StringResources.StringResources.mBu62wsqmt(14980),
							8
						},
						{
							StringResources.StringResources.mBu62wsqmt(14996),
							9
						},
						{
							StringResources.StringResources.mBu62wsqmt(15008),
							10
						},
						{
							StringResources.StringResources.mBu62wsqmt(15018),
							11
						},
						{
							StringResources.StringResources.mBu62wsqmt(15032),
							12
						}
					};
				}
				int num;
				if (LookupCache.re.TryGetValue(text, out num))
				{
					switch (num)
					{
					case 0:
						return Color.BLACK;
					case 1:
						return Color.BLUE;
					case 2:
						return Color.CYAN;
					case 3:
						return Color.DARK_GRAY;
					case 4:
						return Color.GRAY;
					case 5:
						return Color.GREEN;
					case 6:
						return Color.LIGHT_GRAY;
					case 7:
						return Color.MAGENTA;
					case 8:
						return Color.ORANGE;
					case 9:
						return Color.PINK;
					case 10:
						return Color.RED;
					case 11:
						return Color.WHITE;
					case 12:
						return Color.YELLOW;
					}
				}
			}
			// Reached for a null name, an unrecognised name or a case not listed, so a missing
			// colour attribute gives black, the same value case 0 returns.
			return Color.BLACK;
		}
	}
}
