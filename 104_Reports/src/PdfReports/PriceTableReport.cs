/*
 * Builds a PDF section that lists material and labor unit prices for each work item read from the
 * globalCache XML document. Price details come from the `tableinfo` node, loaded as a DataTable.
 * Each `/Root/xmgczycldj/item` gets a block of info lines, a header and one row per distinct
 * material. Each row's quantity is summed over the item's children and grandchildren. The static
 * HjAll carries each block's running total into its footer row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports
{
	public class PriceTableReport
	{
		/// <summary>
		/// Process-wide running total for the block being written; reset per item, so after the
		/// call it holds the last item's total.
		/// </summary>
		public static decimal HjAll;

		public static void WritePriceTable(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			var section = pdfGenerate.CreateSection("标准工程量及相应人、材、机单价表", 1, globalCache.chap);
			pdfGenerate.SetFont("", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "三、标准工程量及相应人、材、机单价表"), section);
			// Throws if the `tableinfo` node is absent, because SelectSingleNode then returns null
			// before OuterXml is read.
			DataSet dataSet = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode("/Root/xmgczycldj/tableinfo").OuterXml);
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("/Root/xmgczycldj/item");
			// With no data only an empty phrase is added, but the table is still built and
			// appended below.
			bool noData = dataSet.Tables.Count == 0 || xmlNodeList.Count == 0;
			if (noData)
			{
				Phrase emptyPhrase = pdfGenerate.CreatePhrase("");
				Chunk emptyChunk = pdfGenerate.CreateChunk("");
				pdfGenerate.AddInSection(pdfGenerate.AddChunk(emptyPhrase, emptyChunk), section);
			}
			// Ten relative column widths; every header, data and footer line below fills exactly
			// these ten columns.
			float[] widths = new float[]
			{
				1f,
				2f,
				3f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable table = pdfGenerate.CreatePDFTable(10, widths);
			pdfGenerate.SetFont("", 9f);
			bool hasTables = dataSet.Tables.Count != 0;
			if (hasTables)
			{
				DataView defaultView = dataSet.Tables[0].DefaultView;
				foreach (XmlNode xmlNode in xmlNodeList)
				{
					PriceTableReport.HjAll = 0m;
					XmlElement xmlElement = (XmlElement)xmlNode;
					// An empty `sl` attribute is read as zero; any other non-numeric text makes
					// Convert throw.
					double limitPrice = Convert.ToDouble(xmlElement.GetAttribute("sl") == "" ? "0" : xmlElement.GetAttribute("sl"));
					pdfGenerate.SetFont("", 9f);
					// The paired spans 6 and 4 make each info line fill the ten columns.
					pdfGenerate.AddToCell2_NoBoard_Left("项目名称：" + globalCache.strDwgcMC, 1, 6);
					pdfGenerate.AddToCell2_NoBoard_Left("标段编号：", 1, 4);
					pdfGenerate.AddToCell2_NoBoard_Left("工程项目：" + xmlElement.GetAttribute("cprojectname"), 1, 6);
					pdfGenerate.AddToCell2_NoBoard_Left("施工标段：" + xmlElement.GetAttribute("cname"), 1, 4);
					pdfGenerate.AddToCell2_NoBoard_Left("单位工程：" + xmlElement.GetAttribute("ccbname"), 1, 6);
					pdfGenerate.AddToCell2_NoBoard_Left("限价：" + PDFGenerate.ConvertJE(limitPrice.ToString()), 1, 4);
					PriceTableReport.WriteTableHeader(pdfGenerate);
					List<PriceTableReport.Entity_Zycl> list = new List<PriceTableReport.Entity_Zycl>();
					// Row numbers restart at 1 for each item.
					int rowNo = 1;
					decimal quantity = 0m;
					decimal bidPrice = 0m;
					XmlNodeList xmlNodeList2 = xmlElement.SelectNodes("item");
					foreach (object obj in xmlNodeList2)
					{
						XmlNode xmlNode2 = (XmlNode)obj;
						XmlElement xmlElement2 = (XmlElement)xmlNode2;
						// A child's `sl` multiplies every grandchild's `rcclhl`, so each
						// grandchild contributes rcclhl × quantity.
						quantity = Convert.ToDecimal(xmlElement2.GetAttribute("sl") == "" ? "0" : xmlElement2.GetAttribute("sl"));
						XmlNodeList xmlNodeList3 = xmlElement2.SelectNodes("item");
						bool hasChildren = xmlNodeList3 != null && xmlNodeList3.Count != 0;
						if (hasChildren)
						{
							foreach (object obj2 in xmlNodeList3)
							{
								XmlNode xmlNode3 = (XmlNode)obj2;
								// A fresh matcher per grandchild lets the Find predicate compare
								// against this grandchild's `szycid`.
								PriceTableReport.MaterialMatcher matcher = new PriceTableReport.MaterialMatcher();
								matcher.Element = (XmlElement)xmlNode3;
								// Grandchildren whose `szycid` matches no DataTable row are
								// skipped entirely.
								DataRow[] rows = defaultView.Table.Select("id=" + matcher.Element.GetAttribute("szycid") + "");
								bool found = rows.Length != 0;
								if (found)
								{
									// Rows sharing a `szycid` merge. For example, rcclhl 0.5 under
									// quantity 10 plus rcclhl 2 under quantity 3 gives 5 + 6 = 11.
									Entity_Zycl entity_Zycl = list.Find(new Predicate<Entity_Zycl>(matcher.MatchesMaterial));
									bool exists = entity_Zycl != null;
									if (exists)
									{
										entity_Zycl.TotalQuantity += Convert.ToDecimal(matcher.Element.GetAttribute("rcclhl") == "" ? "0" : matcher.Element.GetAttribute("rcclhl")) * quantity;
									}
									else
									{
										// Name, prices, category and code come from the first
										// matching row and are not refreshed on later merges.
										entity_Zycl = new Entity_Zycl();
										entity_Zycl.MaterialId = matcher.Element.GetAttribute("szycid");
										entity_Zycl.TotalQuantity = Convert.ToDecimal(matcher.Element.GetAttribute("rcclhl") == "" ? "0" : matcher.Element.GetAttribute("rcclhl")) * quantity;
										entity_Zycl.Name = rows[0]["mc"].ToString();
										entity_Zycl.Unit = rows[0]["cunit"].ToString();
										entity_Zycl.BasePrice = Convert.ToDecimal(rows[0]["cfactprice"].ToString());
										entity_Zycl.MarketPrice = Convert.ToDecimal(rows[0]["salesprice"].ToString());
										entity_Zycl.MarketPriceWithTax = Convert.ToDecimal(rows[0]["taxprice"].ToString());
										entity_Zycl.Category = rows[0]["lb"].ToString();
										entity_Zycl.Code = rows[0]["bm"].ToString();
										list.Add(entity_Zycl);
									}
								}
							}
						}
					}
					foreach (Entity_Zycl entity_Zycl2 in list)
					{
						pdfGenerate.AddToCell2(rowNo++.ToString());
						pdfGenerate.AddToCell2(entity_Zycl2.Code);
						pdfGenerate.AddToCell2_Left(entity_Zycl2.Name, 1, 1);
						pdfGenerate.AddToCell2(entity_Zycl2.Unit);
						// Quantity is shown rounded to three places away from zero, e.g. 1.2345
						// becomes 1.235.
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(entity_Zycl2.TotalQuantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(entity_Zycl2.BasePrice.ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(entity_Zycl2.MarketPriceWithTax.ToString()), 1, 1);
						// For category "人工", MarketPrice 100 gives 105.1. For "材料" it gives 101.
						// Any other category keeps the market price.
						bool isLabor = entity_Zycl2.Category == "人工";
						if (isLabor)
						{
							bidPrice = entity_Zycl2.MarketPrice * Convert.ToDecimal("1.051");
						}
						else
						{
							bool isMaterial = entity_Zycl2.Category == "材料";
							if (isMaterial)
							{
								bidPrice = entity_Zycl2.MarketPrice * Convert.ToDecimal("1.01");
							}
							else
							{
								bidPrice = entity_Zycl2.MarketPrice;
							}
						}
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(bidPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						// The line total uses the unrounded price. MarketPrice 33.33 with "人工"
						// gives 35.02983, shown as 35.03. At quantity 100 the total is 3502.98,
						// not 3503.00.
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(bidPrice * entity_Zycl2.TotalQuantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Left("", 1, 1);
						// The block total sums the per-line totals after their two-decimal
						// rounding.
						PriceTableReport.HjAll += Math.Round(bidPrice * entity_Zycl2.TotalQuantity, 2, MidpointRounding.AwayFromZero);
					}
					// The footer puts "合计：" across columns 2–3 and the block total in column 9,
					// under the 合计 header.
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("合计：", 1, 2);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(PriceTableReport.HjAll, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2("");
				}
			}
			// The table is added to the section only after every item block has been written.
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}

		/// <summary>
		/// Writes a two-row header. Each single-row cell spans two rows, and 竞标价 spans two columns
		/// above the two limit-price sub-headers.
		/// </summary>
		private static void WriteTableHeader(PDFGenerate o)
		{
			o.SetFont("", 9f);
			o.AddToCell2("序号", 2, 1);
			o.AddToCell2("编码", 2, 1);
			o.AddToCell2("项目名称", 2, 1);
			o.AddToCell2("单位", 2, 1);
			o.AddToCell2("工程量", 2, 1);
			o.AddToCell2("基期价", 2, 1);
			o.AddToCell2("竞标价", 1, 2);
			o.AddToCell2("合计", 2, 1);
			o.AddToCell2("备注", 2, 1);
			o.AddToCell2("最高上限单价");
			o.AddToCell2("最低下限单价");
		}

		/// <summary>
		/// Holds one aggregated row per distinct material id within a single item block.
		/// </summary>
		public class Entity_Zycl
		{
			public string MaterialId
			{
				get;
				set;
			}

			public string Code
			{
				get;
				set;
			}

			public decimal TotalQuantity
			{
				get;
				set;
			}

			public decimal Ratio
			{
				get;
				set;
			}

			public string Name
			{
				get;
				set;
			}

			public decimal BasePrice
			{
				get;
				set;
			}

			public decimal MarketPriceWithTax
			{
				get;
				set;
			}

			public decimal MarketPrice
			{
				get;
				set;
			}

			public decimal Subtotal
			{
				get;
				set;
			}

			public string Unit
			{
				get;
				set;
			}

			public string Category
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Holds the grandchild element being compared during List.Find.
		/// </summary>
		private sealed class MaterialMatcher
		{
			internal bool MatchesMaterial(PriceTableReport.Entity_Zycl x)
			{
				// Compares ids as exact strings, so differing whitespace or case makes separate
				// rows.
				return x.MaterialId == this.Element.GetAttribute("szycid");
			}

			public XmlElement Element;
		}
	}
}
