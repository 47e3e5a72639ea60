/*
 * Builds one PDF section that lists material records as a ten-column priced table and ends it with
 * a subtotal row. WriteRcjhz rebuilds the shared static ReportTable, fills it through
 * AddLabourRows and then from bill items in globalCache.doc_temp, and keeps one row per ID. Each
 * row comes from the rcjlst element whose key matches a node's ID. The rows are sorted by bm in
 * descending order, and only some material types are written as ten cells each, with a running
 * total. The caller's IsChaiFenDic must hold every collected ID. This method clears it, and the
 * table rows, when it finishes.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Xml;

namespace PdfReports
{
	public partial class DetailReportWriter
	{
		/// <summary>
		/// Plain holder of settable properties with no validation; strings start as null and
		/// decimals as zero.
		/// </summary>
		public class Entity_Zycl
		{
			public string RecordId { get; set; }

			public string SeqNo { get; set; }

			public decimal Price { get; set; }

			public decimal Quantity { get; set; }

			public string Name { get; set; }

			public decimal UnitCost { get; set; }

			public decimal TaxIncludedPrice { get; set; }

			public decimal TaxFreePrice { get; set; }

			public string Specification { get; set; }

			public string Unit { get; set; }

			public string Remark { get; set; }

			public string Category { get; set; }

			public string IsChaiFen { get; set; }

			public Entity_Zycl()
			{
			}
		}

		/// <summary>
		/// Shared by WriteRcjhz and AddLabourRows, so AddLabourRows only works after WriteRcjhz has
		/// recreated the table and added its columns.
		/// </summary>
		public static DataTable ReportTable = new DataTable();

		/// <summary>
		/// Creates the ten-column table with the first column narrowest and the third widest, and
		/// adds the header labels through pdf.AddToCell2. The data and subtotal cells that
		/// WriteRcjhz adds later use the same calls, and the returned table is what ends up in the
		/// section.
		/// </summary>
		private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
		{
			float[] widths = new float[10] { 1f, 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
			PdfPTable pdfPTable = pdf.CreatePDFTable(10, widths);
			// Makes iTextSharp repeat the first row at the top of every page the table breaks
			// onto.
			pdfPTable.HeaderRows = 1;
			pdf.AddToCell2("序号");
			pdf.AddToCell2("计量单位");
			pdf.AddToCell2("名称及特征描述");
			pdf.AddToCell2("工程数量");
			pdf.AddToCell2("暂列金额");
			pdf.AddToCell2("暂估价");
			// The two sub-headings are built as a separate two-column table, which is then placed
			// as a single cell of the outer header.
			widths = new float[2] { 2f, 2f };
			PdfPTable table = pdf.CreatePDFTable(widths);
			table.AddCell(pdf.CreateCell2("综合单价", 1, 2));
			table.AddCell(pdf.CreateCell2("费率(%)"));
			table.AddCell(pdf.CreateCell2("金额"));
			pdf.AddToCell2(table, 1, 2);
			pdf.AddToCell2("增值税率");
			pdf.AddToCell2("增值税额");
			return pdfPTable;
		}

		/// <summary>
		/// Jsfs "0" picks the title and also decides whether the eighth cell of each row holds a
		/// value or is left blank. When rcjlst is empty, no rows are collected, the table is never
		/// added to the section and no new page is started.
		/// </summary>
		public static void WriteRcjhz(PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs, Dictionary<string, XmlElement> rcjlst, ArrayList qdmxlst, Dictionary<string, string> IsChaiFenDic)
		{
			Section section = pdfGenerate.CreateSection("其中：综合单价", 1, globalCache.chap);
			pdfGenerate.SetFont("宋体", 18f, 1);
			if (Jsfs == "0")
			{
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "暂列金额明细表"), section);
			}
			else
			{
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "材料（工程设备）暂估价格表"), section);
			}
			pdfGenerate.SetFont("宋体", 9f);
			Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
			// The project name is followed by an empty pair of full-width parentheses.
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（）");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);
			decimal total = 0m;
			// Printed row counter. It is incremented only when a row is actually written, so the
			// numbers run 1, 2, 3 even when sorted rows are skipped.
			int bm = 1;
			if (rcjlst.Count > 0)
			{
				// A new table on each call. Columns added without a type hold strings, and only bm
				// is decimal, which the numeric sort relies on.
				ReportTable = new DataTable();
				ReportTable.Columns.Add("rcj_id");
				ReportTable.Columns.Add("bm", typeof(decimal));
				ReportTable.Columns.Add("mc");
				ReportTable.Columns.Add("Ggxh");
				ReportTable.Columns.Add("dw");
				ReportTable.Columns.Add("dRcjhl");
				ReportTable.Columns.Add("HsXxj");
				ReportTable.Columns.Add("CsXxj");
				ReportTable.Columns.Add("dj");
				ReportTable.Columns.Add("SL");
				ReportTable.Columns.Add("lb");
				ReportTable.Columns.Add("bz");
				ReportTable.Columns.Add("IsChaiFen");
				XmlNode boqList = globalCache.ReadNode_Temp("BoQList");
				// Labour nodes are read first, then top-level bill items, then nested ones. Every
				// source builds its row from the same rcjlst element, so the rcj_id check only
				// keeps the first row per ID.
				AddLabourRows(pdfGenerate, globalCache, qdmxlst, boqList, rcjlst);
				XmlNodeList billItems = globalCache.doc_temp.SelectNodes("BoQBill/BoQBillItem");
				if (billItems.Count > 0)
				{
					foreach (XmlNode node in billItems)
					{
						XmlElement billItem = (XmlElement)node;
						// IDs that are not keys in rcjlst, or that map to a null value, are
						// skipped.
						XmlElement material;
						rcjlst.TryGetValue(billItem.GetAttribute("ID"), out material);
						if (material == null)
						{
							continue;
						}
						// Duplicate guard: an ID that is already in the table, from any earlier
						// source, is not added again.
						DataRow[] existing = ReportTable.Select("rcj_id='" + billItem.GetAttribute("ID") + "'");
						if (existing.Length != 0)
						{
							continue;
						}
						DataRow row = ReportTable.NewRow();
						row["rcj_id"] = billItem.GetAttribute("ID");
						// Only SourceID has an empty-string fallback to 0. An empty or non-numeric
						// Quantity, UnitPrice or ZZ_HSJJJTZ makes Convert.ToDecimal throw a
						// FormatException.
						row["bm"] = Convert.ToDecimal((material.GetAttribute("SourceID") == "") ? "0" : material.GetAttribute("SourceID"));
						row["mc"] = material.GetAttribute("Name");
						row["Ggxh"] = material.GetAttribute("Description");
						row["dw"] = material.GetAttribute("Unit");
						row["dRcjhl"] = Convert.ToDecimal(material.GetAttribute("Quantity"));
						row["HsXxj"] = Convert.ToDecimal(material.GetAttribute("UnitPrice"));
						row["CsXxj"] = Convert.ToDecimal(material.GetAttribute("ZZ_HSJJJTZ"));
						row["dj"] = material.GetAttribute("BasePrice");
						row["SL"] = material.GetAttribute("TaxRate");
						row["lb"] = material.GetAttribute("MaterialType");
						row["IsChaiFen"] = material.GetAttribute("IsChaiFen");
						string materialType = material.GetAttribute("MaterialType");
						// Maps MaterialType to bz: "0" gives "11"; "1", "-1" or "99" gives "10";
						// "08" or "09" gives "1". Any other type leaves bz as DBNull.
						if (materialType == "0")
						{
							row["bz"] = "11";
						}
						else if (materialType == "1" || materialType == "-1" || materialType == "99")
						{
							row["bz"] = "10";
						}
						else if (materialType == "08" || materialType == "09")
						{
							row["bz"] = "1";
						}
						ReportTable.Rows.Add(row);
					}
				}
				// Reaches only bill items exactly two collection levels below BoQBill. Items
				// nested deeper or shallower are not read by this query.
				XmlNodeList collectionItems = globalCache.doc_temp.SelectNodes("BoQBill/BoQCollection/BoQCollection/BoQBillItem");
				if (collectionItems.Count > 0)
				{
					foreach (XmlNode node in collectionItems)
					{
						XmlElement billItem = (XmlElement)node;
						XmlElement material;
						rcjlst.TryGetValue(billItem.GetAttribute("ID"), out material);
						if (material == null)
						{
							continue;
						}
						DataRow[] existing = ReportTable.Select("rcj_id='" + billItem.GetAttribute("ID") + "'");
						if (existing.Length != 0)
						{
							continue;
						}
						DataRow row = ReportTable.NewRow();
						row["rcj_id"] = billItem.GetAttribute("ID");
						row["bm"] = Convert.ToDecimal((material.GetAttribute("SourceID") == "") ? "0" : material.GetAttribute("SourceID"));
						row["mc"] = material.GetAttribute("Name");
						row["Ggxh"] = material.GetAttribute("Description");
						row["dw"] = material.GetAttribute("Unit");
						row["dRcjhl"] = Convert.ToDecimal(material.GetAttribute("Quantity"));
						row["HsXxj"] = Convert.ToDecimal(material.GetAttribute("UnitPrice"));
						row["CsXxj"] = Convert.ToDecimal(material.GetAttribute("ZZ_HSJJJTZ"));
						row["dj"] = material.GetAttribute("BasePrice");
						row["SL"] = material.GetAttribute("TaxRate");
						row["lb"] = material.GetAttribute("MaterialType");
						row["IsChaiFen"] = material.GetAttribute("IsChaiFen");
						string materialType = material.GetAttribute("MaterialType");
						if (materialType == "0")
						{
							row["bz"] = "11";
						}
						else if (materialType == "1" || materialType == "-1" || materialType == "99")
						{
							row["bz"] = "10";
						}
						else if (materialType == "08" || materialType == "09")
						{
							row["bz"] = "1";
						}
						ReportTable.Rows.Add(row);
					}
				}
				// The bm column is a decimal column, so "bm Desc" sorts by number. For example,
				// "10" sorts before "9".
				DataRow[] sortedRows = ReportTable.Select("1=1", "bm Desc");
				foreach (DataRow row in sortedRows)
				{
					string id = row["rcj_id"].ToString();
					string lb = row["lb"].ToString();
					// The indexer throws KeyNotFoundException if any collected ID is missing from
					// IsChaiFenDic.
					string chaiFen = IsChaiFenDic[id];
					string isChaiFen = row["IsChaiFen"].ToString();
					string sl = row["SL"].ToString();
					string mc = row["mc"].ToString();
					string ggxh = row["Ggxh"].ToString();
					string dw = row["dw"].ToString();
					string rcjhl = row["dRcjhl"].ToString();
					string dj = row["dj"].ToString();
					// Empty cells fall back to 0 before parsing. After the decimal conversions at
					// insertion, these cells are normally already numeric.
					decimal bmValue = Convert.ToDecimal((row["bm"].ToString() == "") ? "0" : row["bm"].ToString());
					decimal csXxj = Convert.ToDecimal((row["CsXxj"].ToString() == "") ? "0" : row["CsXxj"].ToString());
					decimal hsXxj = Convert.ToDecimal((row["HsXxj"].ToString() == "") ? "0" : row["HsXxj"].ToString());
					// Types outside the known set are written here only when the dictionary flag
					// is not "1" and dw is neither "2" nor "3". An unknown type that fails those
					// tests matches neither later branch and is skipped.
					if (lb != "11" && lb != "10" && lb != "-1" && lb != "99" && lb != "09" && lb != "08" && lb != "0" && chaiFen != "1" && dw != "2" && dw != "3")
					{
						// Of those rows, only the ones whose own IsChaiFen attribute is "1" are
						// written.
						if (isChaiFen.ToLower() == "1")
						{
							pdfGenerate.AddToCell2($"{bm++}");
							pdfGenerate.AddToCell2(sl);
							pdfGenerate.AddToCell2_Left(mc + "\r\n" + ggxh);
							pdfGenerate.AddToCell2(dw);
							// The fifth cell shows the numeric bm value itself, which is the
							// multiplier used in the amount below.
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(bmValue.ToString()));
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rcjhl));
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(csXxj.ToString()));
							if (Jsfs == "0")
							{
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(hsXxj.ToString()));
							}
							else
							{
								// A blank cell keeps every row at exactly ten cells, so later
								// cells stay in their columns.
								pdfGenerate.AddToCell2_Right("");
							}
							// The amount is CsXxj times bm, rounded half away from zero. For
							// example, 12.345 × 3 = 37.035, which prints as 37.04.
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(csXxj * bmValue, 2, MidpointRounding.AwayFromZero).ToString()));
							// The rounded amount is added to the total, so the subtotal equals the
							// sum of the printed amounts.
							total += Math.Round(csXxj * bmValue, 2, MidpointRounding.AwayFromZero);
							pdfGenerate.AddToCell2_Left(dj);
						}
					}
					else if (lb == "09" || lb == "08")
					{
						// Types "08" and "09" are always written, whatever the dictionary flag,
						// the row's own IsChaiFen or dw.
						pdfGenerate.AddToCell2($"{bm++}");
						pdfGenerate.AddToCell2(sl);
						pdfGenerate.AddToCell2_Left(mc + "\r\n" + ggxh);
						pdfGenerate.AddToCell2(dw);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(bmValue.ToString()));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rcjhl));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(csXxj.ToString()));
						if (Jsfs == "0")
						{
							// HsXxj is multiplied by 0.1 for "09" and by 0.13 for "08", then
							// rounded. For example, 100.05 × 0.13 = 13.0065, which prints as
							// 13.01.
							if (lb == "09")
							{
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hsXxj * Convert.ToDecimal("0.1"), 2, MidpointRounding.AwayFromZero).ToString()));
							}
							else if (lb == "08")
							{
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hsXxj * Convert.ToDecimal("0.13"), 2, MidpointRounding.AwayFromZero).ToString()));
							}
						}
						else
						{
							pdfGenerate.AddToCell2_Right("");
						}
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(csXxj * bmValue, 2, MidpointRounding.AwayFromZero).ToString()));
						total += Math.Round(csXxj * bmValue, 2, MidpointRounding.AwayFromZero);
						pdfGenerate.AddToCell2_Left(dj);
					}
					else if (lb == "0" && dw != "3" && chaiFen != "1")
					{
						// Type "0" is written only when dw is not "3" and the dictionary flag is
						// not "1". Types "1", "-1", "99", "10" and "11" match no branch and are
						// never written.
						pdfGenerate.AddToCell2($"{bm++}");
						pdfGenerate.AddToCell2(sl);
						pdfGenerate.AddToCell2_Left(mc + "\r\n" + ggxh);
						pdfGenerate.AddToCell2(dw);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(bmValue.ToString()));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rcjhl));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(csXxj.ToString()));
						if (Jsfs == "0")
						{
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(hsXxj.ToString()));
						}
						else
						{
							pdfGenerate.AddToCell2_Right("");
						}
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(csXxj * bmValue, 2, MidpointRounding.AwayFromZero).ToString()));
						total += Math.Round(csXxj * bmValue, 2, MidpointRounding.AwayFromZero);
						pdfGenerate.AddToCell2_Left(dj);
					}
				}
				// The subtotal row. Its label is given extra span arguments, and the total appears
				// in the amount position.
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("本页小计", 1, 2);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				// Rounding here leaves the value unchanged, since every addend was already rounded
				// to two places.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()));
				pdfGenerate.AddToCell2("");
				// Empties the caller's dictionary and the shared table, so neither keeps data from
				// this call.
				IsChaiFenDic.Clear();
				ReportTable.Rows.Clear();
				// The table goes into the section only after all its rows are added, and the
				// section then moves to a new page.
				pdfGenerate.AddInSection(pdfPTable, section);
				pdfGenerate.NewSectionPage(section);
			}
		}

		/// <summary>
		/// Adds a row for each Labour node under every entry of billDetails whose ID has a non-null
		/// element in lookup. Each entry is cast to XmlNode, so any other item type throws
		/// InvalidCastException. It depends on WriteRcjhz having set up ReportTable's columns
		/// first.
		/// </summary>
		private static void AddLabourRows(PDFGenerate pdf, GlobalCache cache, ArrayList billDetails, XmlNode boqList, Dictionary<string, XmlElement> lookup)
		{
			foreach (XmlNode detail in billDetails)
			{
				// The path is relative to each detail node, not to the shared temp document.
				XmlNodeList labours = detail.SelectNodes("BoQBill/BoQSubjectList/Labour");
				if (labours.Count <= 0)
				{
					continue;
				}
				foreach (XmlNode node in labours)
				{
					XmlElement labour = (XmlElement)node;
					XmlElement material;
					lookup.TryGetValue(labour.GetAttribute("ID"), out material);
					if (material == null)
					{
						continue;
					}
					// The same rcj_id guard as in WriteRcjhz, so a labour ID that repeats across
					// details appears only once.
					DataRow[] existing = ReportTable.Select("rcj_id='" + labour.GetAttribute("ID") + "'");
					if (existing.Length != 0)
					{
						continue;
					}
					DataRow row = ReportTable.NewRow();
					row["rcj_id"] = labour.GetAttribute("ID");
					row["bm"] = Convert.ToDecimal((material.GetAttribute("SourceID") == "") ? "0" : material.GetAttribute("SourceID"));
					row["mc"] = material.GetAttribute("Name");
					row["Ggxh"] = material.GetAttribute("Description");
					row["dw"] = material.GetAttribute("Unit");
					row["dRcjhl"] = Convert.ToDecimal(material.GetAttribute("Quantity"));
					row["HsXxj"] = Convert.ToDecimal(material.GetAttribute("UnitPrice"));
					row["CsXxj"] = Convert.ToDecimal(material.GetAttribute("ZZ_HSJJJTZ"));
					row["dj"] = material.GetAttribute("BasePrice");
					row["SL"] = material.GetAttribute("TaxRate");
					row["lb"] = material.GetAttribute("MaterialType");
					row["IsChaiFen"] = material.GetAttribute("IsChaiFen");
					string materialType = material.GetAttribute("MaterialType");
					if (materialType == "0")
					{
						row["bz"] = "11";
					}
					else if (materialType == "1" || materialType == "-1" || materialType == "99")
					{
						row["bz"] = "10";
					}
					else if (materialType == "08" || materialType == "09")
					{
						row["bz"] = "1";
					}
					ReportTable.Rows.Add(row);
				}
			}
		}
	}
}
