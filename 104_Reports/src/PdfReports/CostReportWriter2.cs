/*
 * Builds one PDF section that lists materials and equipment with their quantities, prices and a
 * grand total. WriteRcjhz is the entry point. It resets the shared static list and fills it from
 * three groups of XML nodes: the Rcj_Mx tree through the recursive CollectDetailItems, then the
 * Sb_Zgylcl_Gf_Hz cells, then the Sb_Zgylcl_Gf_Qt cells. Each id is looked up in a DataSet parsed
 * from the ContractPrice_New element. It then walks the list, writes one ten-cell row for each
 * item that passes the category and unit filters, and ends with a totals row; CreateMaterialTable
 * supplies the header, and every cell goes through the PDFGenerate instance passed in.
 */
namespace PdfReports
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Data;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	using System.Xml;
	using Alvorio.ZTB.Core;
	using iTextSharp.text;
	using iTextSharp.text.pdf;

	public class CostReportWriter2
	{
		/// <summary>
		/// One material or equipment line, filled from the matching price-table columns: Quantity
		/// from Rcjhl, UnitPrice from Dj, BasePrice from Cs_Xxj, TaxInclusivePrice from Hs_Xxj,
		/// Category from Lb and ItemCode from Bm; ItemId comes from the node's Rcj_Id attribute.
		/// </summary>
		public class Entity_Zycl
		{
			public string ItemId { get; set; }

			public string ItemCode { get; set; }

			public decimal Quantity { get; set; }

			public decimal TotalQuantity { get; set; }

			public string Name { get; set; }

			public decimal UnitPrice { get; set; }

			public decimal TaxInclusivePrice { get; set; }

			public decimal BasePrice { get; set; }

			public string Specification { get; set; }

			public string Unit { get; set; }

			public string Remark { get; set; }

			/// <summary>
			/// Compared as a string code: WriteRcjhz handles "0", "5" and "6" in their own branches
			/// and never prints "1" or "2".
			/// </summary>
			public string Category { get; set; }

			/// <summary>
			/// Items whose value is "2" are left out of the printed rows, except in categories 5
			/// and 6.
			/// </summary>
			public string IsChaiFen { get; set; }
		}

		/// <summary>
		/// Static, so a single list is shared by all callers; WriteRcjhz replaces it at the start
		/// of each run, and the collecting loops check its ItemId values so each id is kept only
		/// once.
		/// </summary>
		public static List<Entity_Zycl> List_Entity_Zycl = new List<Entity_Zycl>();

		/// <summary>
		/// Creates the ten-column table and writes its header. The header cells go through
		/// pdfGenerate rather than onto the returned table. The cost heading is a nested two-column
		/// table whose first cell is created with arguments 1, 2 and whose other two cells hold the
		/// untaxed and taxed labels.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateMaterialTable(PDFGenerate pdfGenerate)
		{
			// Relative widths: the first column is half as wide as the other eight, and the name
			// column is twice as wide.
			float[] widths = new float[10]
			{
				1f,
				2f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable obj = pdfGenerate.CreatePDFTable(10, widths);
			// With HeaderRows set to 1, iTextSharp treats the first row as a header and repeats it
			// when the table breaks across pages.
			obj.HeaderRows = 1;
			pdfGenerate.AddToCell2("序 号");
			pdfGenerate.AddToCell2("编码");
			pdfGenerate.AddToCell2("名 称");
			pdfGenerate.AddToCell2("单位");
			pdfGenerate.AddToCell2("评标合价 ");
			pdfGenerate.AddToCell2("备 注");
			widths = new float[2] { 2f, 2f };
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(widths);
			pdfPTable.AddCell(pdfGenerate.CreateCell2("评标成本（元）", 1, 2));
			pdfPTable.AddCell(pdfGenerate.CreateCell2("不 含 税"));
			pdfPTable.AddCell(pdfGenerate.CreateCell2("含 税"));
			pdfGenerate.AddToCell2(pdfPTable, 1, 2);
			pdfGenerate.AddToCell2("评标单价（元 ）");
			pdfGenerate.AddToCell2("主要材料 用量（t））");
			return obj;
		}

		/// <summary>
		/// Writes the whole section: title, unit-name line, table with rows and totals, then a new
		/// page. Jsfs only chooses the title. When the Sub_Id 11 nodes or the price table are
		/// absent, the table still gets its header and a totals row for a sum of zero.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteRcjhz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string Jsfs)
		{
			Section thisSection = pdfGenerate.CreateSection("二、原材料及设备表", 1, globalCache.chap);
			pdfGenerate.SetFont("", 18f, 1);
			if (Jsfs == "0")
			{
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主要原材料及设备价格表"), thisSection);
			}
			else
			{
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主要原材料及设备表"), thisSection);
			}
			pdfGenerate.SetFont("", 9f);
			Phrase ph = pdfGenerate.CreatePhrase("");
			// The project name from the cache is followed by a fixed run of spaces and the
			// bidder-seal label on the same line.
			Chunk ch = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "                           投标单位：（盖章）");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, ch), thisSection);
			PdfPTable rcjb = CreateMaterialTable(pdfGenerate);
			DataView dv1 = null;
			// Replaced here so that ids left over from an earlier report cannot match and suppress
			// rows in this one.
			List_Entity_Zycl = new List<Entity_Zycl>();
			// dBxHj holds the sum of the rounded row amounts; oP is the next row number and grows
			// only when a row prints, so the numbering has no gaps.
			decimal dBxHj = 0m;
			int oP = 1;
			// Rows are gathered only when at least one node matches this path.
			XmlNodeList sheBeiClbOldNodes = globalCache.doc_temp.SelectNodes("//Detail_Cell[@Sub_Id='11']/Detail/Detail_Cell/Detail");
			if (sheBeiClbOldNodes != null && sheBeiClbOldNodes.Count != 0)
			{
				string strXml = globalCache.doc_temp.SelectSingleNode("//ContractPrice_New").OuterXml;
				DataSet ds = PDFCommon.ConvertXMLToDataSet(strXml);
				dv1 = (ds.Tables.Count != 0) ? ds.Tables[0].DefaultView : null;
				if (ds.Tables.Count != 0)
				{
					XmlNode Rcj_Mx_Elements = globalCache.ReadNode_Temp("Rcj_Mx");
					ArrayList rcjid = new ArrayList();
					// Rcj_Mx items go in first, so when an id also appears among the Hz or Qt
					// cells, the Rcj_Mx entry is kept and the later one is skipped.
					CollectDetailItems(pdfGenerate, globalCache, rcjid, Rcj_Mx_Elements, dv1);
					XmlNodeList Elements2 = globalCache.doc_temp.SelectNodes("//Detail_Cell[@Table_Id='Sb_Zgylcl_Gf_Hz']");
					if (Elements2.Count > 0)
					{
						foreach (XmlNode n5 in Elements2)
						{
							XmlElement element2 = (XmlElement)n5;
							// Single quotes are doubled for the DataTable filter syntax, so an id
							// a'b becomes the filter Rcj_Id='a''b'. An id with no price row, or
							// one already in the list, is skipped.
							DataRow[] drAry2 = dv1.Table.Select("Rcj_Id='" + element2.GetAttribute("Rcj_Id").Replace("'", "''") + "'");
							if (drAry2.Length == 0 || List_Entity_Zycl.Find((Entity_Zycl x) => x.ItemId == element2.GetAttribute("Rcj_Id")) != null)
							{
								continue;
							}
							Entity_Zycl entity_Zycl = new Entity_Zycl();
							entity_Zycl.ItemId = element2.GetAttribute("Rcj_Id");
							// Only Rcjhl has the empty-to-zero guard. Dj, Cs_Xxj and Hs_Xxj must
							// hold decimal text, because Convert.ToDecimal throws FormatException
							// on an empty string.
							entity_Zycl.Quantity = Convert.ToDecimal((drAry2[0]["Rcjhl"].ToString() == "") ? "0" : drAry2[0]["Rcjhl"].ToString());
							entity_Zycl.Name = drAry2[0]["Mc"].ToString();
							entity_Zycl.Specification = drAry2[0]["Ggxh"].ToString();
							entity_Zycl.Unit = drAry2[0]["Dw"].ToString();
							entity_Zycl.UnitPrice = Convert.ToDecimal(drAry2[0]["Dj"].ToString());
							entity_Zycl.BasePrice = Convert.ToDecimal(drAry2[0]["Cs_Xxj"].ToString());
							entity_Zycl.TaxInclusivePrice = Convert.ToDecimal(drAry2[0]["Hs_Xxj"].ToString());
							entity_Zycl.Remark = drAry2[0]["Bz"].ToString();
							entity_Zycl.ItemCode = drAry2[0]["Bm"].ToString();
							entity_Zycl.Category = drAry2[0]["Lb"].ToString();
							entity_Zycl.IsChaiFen = drAry2[0]["Ischaifen"].ToString();
							List_Entity_Zycl.Add(entity_Zycl);
						}
					}
					// Same steps as the Hz loop, applied to the Qt cells, which come last in the
					// list.
					XmlNodeList Elements3 = globalCache.doc_temp.SelectNodes("//Detail_Cell[@Table_Id='Sb_Zgylcl_Gf_Qt']");
					if (Elements3.Count > 0)
					{
						foreach (XmlNode n4 in Elements3)
						{
							XmlElement element3 = (XmlElement)n4;
							DataRow[] drAry3 = dv1.Table.Select("Rcj_Id='" + element3.GetAttribute("Rcj_Id").Replace("'", "''") + "'");
							if (drAry3.Length == 0 || List_Entity_Zycl.Find((Entity_Zycl x) => x.ItemId == element3.GetAttribute("Rcj_Id")) != null)
							{
								continue;
							}
							Entity_Zycl entity_Zycl = new Entity_Zycl();
							entity_Zycl.ItemId = element3.GetAttribute("Rcj_Id");
							entity_Zycl.Quantity = Convert.ToDecimal((drAry3[0]["Rcjhl"].ToString() == "") ? "0" : drAry3[0]["Rcjhl"].ToString());
							entity_Zycl.Name = drAry3[0]["Mc"].ToString();
							entity_Zycl.Specification = drAry3[0]["Ggxh"].ToString();
							entity_Zycl.Unit = drAry3[0]["Dw"].ToString();
							entity_Zycl.UnitPrice = Convert.ToDecimal(drAry3[0]["Dj"].ToString());
							entity_Zycl.BasePrice = Convert.ToDecimal(drAry3[0]["Cs_Xxj"].ToString());
							entity_Zycl.TaxInclusivePrice = Convert.ToDecimal(drAry3[0]["Hs_Xxj"].ToString());
							entity_Zycl.Remark = drAry3[0]["Bz"].ToString();
							entity_Zycl.ItemCode = drAry3[0]["Bm"].ToString();
							entity_Zycl.Category = drAry3[0]["Lb"].ToString();
							entity_Zycl.IsChaiFen = drAry3[0]["Ischaifen"].ToString();
							List_Entity_Zycl.Add(entity_Zycl);
						}
					}
					// Rows follow list order, and three branches decide what prints. The first
					// takes categories outside 0, 1, 2, 5 and 6 that are not marked IsChaiFen "2"
					// and whose unit is neither 元 nor 暂定. The second takes categories 5 and 6 with
					// no further test. The third takes category 0 unless its unit is 暂定 or
					// IsChaiFen is "2". Anything else, such as categories 1 and 2, is left out.
					foreach (Entity_Zycl zzclR in List_Entity_Zycl)
					{
						if (zzclR.Category != "0" && zzclR.Category != "1" && zzclR.Category != "2" && zzclR.Category != "5" && zzclR.Category != "6" && zzclR.Category != "0" && zzclR.IsChaiFen != "2" && zzclR.Unit != "元" && zzclR.Unit != "暂定")
						{
							pdfGenerate.AddToCell2((oP++).ToString());
							pdfGenerate.AddToCell2(zzclR.ItemCode);
							pdfGenerate.AddToCell2_Left(zzclR.Name + "\n" + zzclR.Specification, 1, 1);
							pdfGenerate.AddToCell2(zzclR.Unit);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zzclR.Quantity.ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zzclR.UnitPrice.ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zzclR.TaxInclusivePrice.ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zzclR.BasePrice.ToString()), 1, 1);
							// The amount column is the tax-inclusive price times the quantity,
							// rounded half away from zero to two places: 3.335 × 3 = 10.005
							// becomes 10.01.
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zzclR.TaxInclusivePrice * zzclR.Quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdfGenerate.AddToCell2_Left(zzclR.Remark, 1, 1);
							// The running sum adds the already rounded row amounts, so the total
							// matches the printed rows.
							dBxHj += Math.Round(zzclR.TaxInclusivePrice * zzclR.Quantity, 2, MidpointRounding.AwayFromZero);
							continue;
						}
						string category = zzclR.Category;
						if (category == "5" || category == "6")
						{
							pdfGenerate.AddToCell2((oP++).ToString());
							pdfGenerate.AddToCell2(zzclR.ItemCode);
							pdfGenerate.AddToCell2_Left(zzclR.Name + "\n" + zzclR.Specification, 1, 1);
							pdfGenerate.AddToCell2(zzclR.Unit);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zzclR.Quantity.ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zzclR.UnitPrice.ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zzclR.TaxInclusivePrice.ToString()), 1, 1);
							// Categories 5 and 6 show a scaled base price instead of the raw one:
							// a BasePrice of 100 shows 17.78 for category 5 and 5.32 for category
							// 6, while the amount column still uses the tax-inclusive price.
							if (zzclR.Category == "5")
							{
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zzclR.BasePrice * Convert.ToDecimal("0.1778"), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							}
							else if (zzclR.Category == "6")
							{
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zzclR.BasePrice * Convert.ToDecimal("0.0532"), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							}
							else
							{
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zzclR.BasePrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							}
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zzclR.TaxInclusivePrice * zzclR.Quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdfGenerate.AddToCell2_Left(zzclR.Remark, 1, 1);
							dBxHj += Math.Round(zzclR.TaxInclusivePrice * zzclR.Quantity, 2, MidpointRounding.AwayFromZero);
							continue;
						}
						// Category 0 reaches here because the first branch excludes it; unlike
						// that branch, this one still prints unit 元.
						if (zzclR.Category == "0" && zzclR.Unit != "暂定" && zzclR.IsChaiFen != "2")
						{
							pdfGenerate.AddToCell2((oP++).ToString());
							pdfGenerate.AddToCell2(zzclR.ItemCode);
							pdfGenerate.AddToCell2_Left(zzclR.Name + "\n" + zzclR.Specification, 1, 1);
							pdfGenerate.AddToCell2(zzclR.Unit);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zzclR.Quantity.ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zzclR.UnitPrice.ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zzclR.TaxInclusivePrice.ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zzclR.BasePrice.ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zzclR.TaxInclusivePrice * zzclR.Quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdfGenerate.AddToCell2_Left(zzclR.Remark, 1, 1);
							dBxHj += Math.Round(zzclR.TaxInclusivePrice * zzclR.Quantity, 2, MidpointRounding.AwayFromZero);
						}
					}
				}
			}
			// Counting the label as two cells, the totals row has ten, which puts the sum in the
			// ninth column under the row amounts.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("原材料及设备计", 1, 2);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// Rounding again leaves the sum unchanged, since every term already has two decimals.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dBxHj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(rcjb, thisSection);
			pdfGenerate.NewSectionPage(thisSection);
		}

		/// <summary>
		/// Walks the Rcj_Mx tree depth first: each nested Item is handled before the node's own
		/// Rcj_Mx_Cell entries, so ids from deeper items enter List_Entity_Zycl first. For each
		/// Detail under a cell, it looks up the Rcj_Id in dv1 and adds an entry unless no row
		/// matches or the id is already listed. It depends on WriteRcjhz having reset the list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void CollectDetailItems(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, ArrayList rcjid_Ary, XmlNode Rcj_Mx_Elements, DataView dv1)
		{
			foreach (XmlNode item in Rcj_Mx_Elements.SelectNodes("Item"))
			{
				CollectDetailItems(pdfGenerate, globalCache, rcjid_Ary, item, dv1);
			}
			foreach (XmlNode ele in Rcj_Mx_Elements.SelectNodes("Rcj_Mx_Cell"))
			{
				XmlElement Ele = (XmlElement)ele;
				XmlNodeList clNodes3 = ele.SelectNodes("Detail");
				if (clNodes3.Count <= 0)
				{
					continue;
				}
				foreach (XmlNode n in clNodes3)
				{
					// The entity is built before the checks and is simply dropped when the id is
					// skipped.
					Entity_Zycl entity_Zycl = new Entity_Zycl();
					entity_Zycl.ItemId = ((XmlElement)n).GetAttribute("Rcj_Id");
					DataRow[] drAry2 = dv1.Table.Select("Rcj_Id='" + ((XmlElement)n).GetAttribute("Rcj_Id").Replace("'", "''") + "'");
					if (drAry2.Length != 0 && List_Entity_Zycl.Find((Entity_Zycl x) => x.ItemId == ((XmlElement)n).GetAttribute("Rcj_Id")) == null)
					{
						entity_Zycl.ItemId = ((XmlElement)n).GetAttribute("Rcj_Id");
						entity_Zycl.Quantity = Convert.ToDecimal((drAry2[0]["Rcjhl"].ToString() == "") ? "0" : drAry2[0]["Rcjhl"].ToString());
						entity_Zycl.Name = drAry2[0]["Mc"].ToString();
						entity_Zycl.Specification = drAry2[0]["Ggxh"].ToString();
						entity_Zycl.Unit = drAry2[0]["Dw"].ToString();
						entity_Zycl.UnitPrice = Convert.ToDecimal(drAry2[0]["Dj"].ToString());
						entity_Zycl.BasePrice = Convert.ToDecimal(drAry2[0]["Cs_Xxj"].ToString());
						entity_Zycl.TaxInclusivePrice = Convert.ToDecimal(drAry2[0]["Hs_Xxj"].ToString());
						entity_Zycl.Remark = drAry2[0]["Bz"].ToString();
						entity_Zycl.ItemCode = drAry2[0]["Bm"].ToString();
						entity_Zycl.Category = drAry2[0]["Lb"].ToString();
						entity_Zycl.IsChaiFen = drAry2[0]["Ischaifen"].ToString();
						List_Entity_Zycl.Add(entity_Zycl);
					}
				}
			}
		}
	}
}
