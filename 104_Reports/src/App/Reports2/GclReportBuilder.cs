/*
 * Builds one PDF section listing priced sub-item rows, using XML in globalCache.doc_temp as the
 * source and an eleven-column iTextSharp table filled through the PDFGenerate helper. WriteGclZhdj
 * is the entry point: it creates the section and its headings, calls CreatPdfTable for the header
 * rows, then appends body cells one by one. Row data comes from the children of Root/GclCbZh/Item,
 * while material codes, names, units and prices are looked up by catcode in rows converted from
 * the GclZhdj chapter XML. Each parent element yields a main row, scaled rows for its nested Item
 * elements, rows for selected Material elements, and a closing row that totals the CIRCLE-flagged
 * material costs. The finished table is added to the section only after every cell is written, and
 * then a new section page is requested.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using System.Xml;
using System.Collections;

namespace App.Reports2
{
	public class GclReportBuilder
	{
		/// <summary>
		/// Sets the header font, creates the eleven-column table and writes its header. The header
		/// has five single label cells, then a nested five-column table holding a spanning caption
		/// over five sub-labels, then one more label. It returns the table so the caller can add it
		/// to a section after all body cells are written.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreatPdfTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(BaseFont.ASIAN_FONT, 9f, 1);
			// Relative widths, not absolute sizes: the first column gets 1 share of 28, the third
			// gets 4, and every column from the fourth on gets 2.
			float[] tableRelativeWidths = new float[]
			{
				1f,
				3f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable table = pdfGenerate.CreatePDFTable(11, tableRelativeWidths);
			// Marks the first row as a header row, so iTextSharp repeats it on each page the table
			// spans.
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("子目编号");
			pdfGenerate.AddToCell2("子目名称");
			pdfGenerate.AddToCell2("单位");
			pdfGenerate.AddToCell2("备注");
			// Widths for the nested table are reused from the same variable. The five equal shares
			// give the five sub-labels under the caption the same width.
			tableRelativeWidths = new float[]
			{
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable table1 = pdfGenerate.CreatePDFTable(tableRelativeWidths);
			table1.AddCell(pdfGenerate.CreateCell2("其中", 1, 5));
			table1.AddCell(pdfGenerate.CreateCell2("工程量"));
			table1.AddCell(pdfGenerate.CreateCell2("预算单价"));
			table1.AddCell(pdfGenerate.CreateCell2("预算定额工日"));
			table1.AddCell(pdfGenerate.CreateCell2("预算人工费"));
			table1.AddCell(pdfGenerate.CreateCell2("占补损耗费"));
			// The nested table is placed as a single cell of the outer table. Its caption row and
			// label row therefore sit together inside one header cell.
			pdfGenerate.AddToCell2(table1, 1, 5);
			pdfGenerate.AddToCell2("备注");
			return table;
		}
		/// <summary>
		/// Renders the section. The parameter zylb feeds only a local total that is not written to
		/// any cell. Jsfs chooses which material price column is used: "1" selects PRICE, and any
		/// other value, null included, selects PRICE2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteGclZhdj(PDFGenerate pdfGenerate, GlobalCache globalCache, string zylb, string Jsfs)
		{
			// The section title and the large paragraph below it both come from the catalog entry
			// whose catcode is '011'.
			Section glzhCatalogOneSection = pdfGenerate.CreateSection(globalCache.xmlHelper.GetTextSimple("Root/ZlCatalog/Catalog[@catcode ='011']/@catname"), 1, globalCache.chap);
			pdfGenerate.SetFont(BaseFont.ASIAN_FONT, 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, globalCache.xmlHelper.GetTextSimple("Root/ZlCatalog/Catalog[@catcode ='011']/@catname")), glzhCatalogOneSection);
			pdfGenerate.SetFont(BaseFont.ASIAN_FONT, 9f);
			Phrase phrase = pdfGenerate.CreatePhrase("单位工程名称：");
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), glzhCatalogOneSection);
			PdfPTable pdfTable1 = CreatPdfTable(pdfGenerate);
			// CreatPdfTable left the font set with a style argument. The font is reset here so the
			// body rows are written at 9pt without that style.
			pdfGenerate.SetFont(BaseFont.ASIAN_FONT, 9f);
			XmlNode node = globalCache.doc_temp.SelectSingleNode("Root/GclCbZh/Item");
			XmlNode node_ZhdjItem = globalCache.doc_temp.SelectSingleNode("Root/GclZhdj/Item[@catcode = '04']/Chapter[@catcode = '01']");
			// The chapter XML is turned into a DataSet. Only its first table is used, and only
			// when the conversion produced at least one table.
			DataSet ds = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode("Root/GclZhdj/Item[@catcode = '04']/Chapter[@catcode = '01']").OuterXml);
			DataView catchs_DataView = null;
			if (ds.Tables.Count > 0)
			{
				catchs_DataView = ds.Tables[0].DefaultView;
			}
			// Maps catcode to a data row. When catcodes repeat, the first row wins, because later
			// duplicates are skipped rather than overwriting it. Material elements that find no
			// key here produce no row.
			Dictionary<string, DataRow> dic = new Dictionary<string, DataRow>();
			if (catchs_DataView != null)
			{
				foreach (DataRow row in catchs_DataView.Table.Rows)
				{
					if (!dic.ContainsKey(row["catcode"].ToString()))
					{
						dic.Add(row["catcode"].ToString(), row);
					}
				}
			}
			// Each child is either an "Items" wrapper, whose children are each rendered as a
			// parent row group, or a parent row group on its own. Both paths emit the same
			// eleven-cell rows.
			foreach (XmlNode node_lb in node.ChildNodes)
			{
				XmlElement element_lb = (XmlElement)node_lb;
				if (node_lb.LocalName == "Items")
				{
					foreach (XmlElement element_child in ((IEnumerable)node_lb.ChildNodes))
					{
						decimal dec_hj = default(decimal);
						// An empty attribute is replaced by "0", and ToDecimal is given 0 as its
						// fallback, so a missing value counts as zero in the sums.
						decimal dec_zcrgf = PDFCommon.ToDecimal((element_child.GetAttribute("ZC_RGF") == "") ? "0" : element_child.GetAttribute("ZC_RGF"), 0m);
						decimal dec_zccljxf = PDFCommon.ToDecimal((element_child.GetAttribute("ZC_CLJXF") == "") ? "0" : element_child.GetAttribute("ZC_CLJXF"), 0m);
						decimal dec_zcgl = PDFCommon.ToDecimal((element_child.GetAttribute("GLF_ZC") == "") ? "0" : element_child.GetAttribute("GLF_ZC"), 0m);
						decimal dec_glglf = PDFCommon.ToDecimal((element_child.GetAttribute("GLF_GLGLF") == "") ? "0" : element_child.GetAttribute("GLF_GLGLF"), 0m);
						decimal dec_clfh = PDFCommon.ToDecimal((element_child.GetAttribute("GLF_CLFH") == "") ? "0" : element_child.GetAttribute("GLF_CLFH"), 0m);
						if (zylb == "01")
						{
							dec_hj = dec_zcgl + dec_clfh;
						}
						else if (zylb == "03" || zylb == "04" || zylb == "05" || zylb == "06")
						{
							dec_hj = dec_zcgl;
						}
						// Main row, eleven cells: PM, DEPB, left-aligned DEPB_NAME, UNIT, a blank
						// cell, then RG, PRICE, YSGS and YSRGF as written in the XML. These are
						// followed by the computed cost and ZC_HJ. Every row this method writes
						// has exactly eleven cells, so adding or dropping one would shift all
						// later cells into the wrong columns.
						pdfGenerate.AddToCell2(element_child.GetAttribute("PM"));
						pdfGenerate.AddToCell2(element_child.GetAttribute("DEPB"));
						pdfGenerate.AddToCell2_Left(element_child.GetAttribute("DEPB_NAME"), 1, 1);
						pdfGenerate.AddToCell2(element_child.GetAttribute("UNIT"));
						pdfGenerate.AddToCell2_Right("", 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element_child.GetAttribute("RG")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element_child.GetAttribute("PRICE")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element_child.GetAttribute("YSGS")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element_child.GetAttribute("YSRGF")), 1, 1);
						// ZC_CLJXF plus ZC_RGF, rounded to 2 places with halves away from zero.
						// For example, 10.125 plus 0 gives 10.13.
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_zccljxf + dec_zcrgf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element_child.GetAttribute("ZC_HJ")), 1, 1);
						// SelectNodes returns an empty list when nothing matches, so a parent with
						// no Item children simply produces no sub-rows.
						if (element_child.SelectNodes("Item") != null)
						{
							foreach (XmlElement element_child1 in element_child.SelectNodes("Item"))
							{
								decimal dec_zcrgf1 = default(decimal);
								decimal dec_zccljxf1 = default(decimal);
								decimal dec_zcbh = default(decimal);
								pdfGenerate.AddToCell2("");
								pdfGenerate.AddToCell2(element_child1.GetAttribute("DEPB"));
								pdfGenerate.AddToCell2_Left(element_child1.GetAttribute("DEPB_NAME"), 1, 1);
								pdfGenerate.AddToCell2(element_child1.GetAttribute("UNIT"));
								decimal dec_child = PDFCommon.ToDecimal((element_child1.GetAttribute("YSGS") == "") ? "0" : element_child1.GetAttribute("YSGS"), 0m);
								decimal dec_parent = PDFCommon.ToDecimal((element_child.GetAttribute("YSGS") == "") ? "0" : element_child.GetAttribute("YSGS"), 0m);
								// The share is child YSGS divided by parent YSGS, rounded to 6
								// places. It falls back to 0 when the parent value is 0, which
								// avoids a DivideByZeroException. For example, child 1 over parent
								// 3 gives 0.333333.
								decimal dec_fzl;
								if (dec_parent != 0m)
								{
									dec_fzl = Math.Round(dec_child / dec_parent, 6, MidpointRounding.AwayFromZero);
								}
								else
								{
									dec_fzl = 0m;
								}
								// Each amount is scaled by the 6-place share before rounding. With
								// share 0.333333 and ZC_RGF 90, this gives 29.99997, which is
								// shown as 30.00.
								dec_zcrgf1 = PDFCommon.ToDecimal((element_child1.GetAttribute("ZC_RGF") == "") ? "0" : element_child1.GetAttribute("ZC_RGF"), 0m) * dec_fzl;
								dec_zccljxf1 = PDFCommon.ToDecimal((element_child1.GetAttribute("ZC_CLJXF") == "") ? "0" : element_child1.GetAttribute("ZC_CLJXF"), 0m) * dec_fzl;
								dec_zcbh = PDFCommon.ToDecimal((element_child1.GetAttribute("ZC_BH") == "") ? "0" : element_child1.GetAttribute("ZC_BH"), 0m) * dec_fzl;
								// The share is displayed at 3 places, so 0.333333 appears as
								// 0.333, while the amounts keep the 6-place value.
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_fzl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_zcrgf1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_zccljxf1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_zcbh, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
								pdfGenerate.AddToCell2_Right("", 1, 1);
								pdfGenerate.AddToCell2_Right("", 1, 1);
								pdfGenerate.AddToCell2_Right("", 1, 1);
							}
						}
						decimal dec_hj1 = default(decimal);
						// Material rows, then a total built from the materials flagged CIRCLE="1".
						if (element_child.SelectNodes("Material") != null)
						{
							foreach (XmlElement elementMaterial in element_child.SelectNodes("Material"))
							{
								// The material's catcode must exist in the lookup. If it is
								// missing, the material is skipped silently and adds nothing to
								// the total.
								if (!dic.ContainsKey(elementMaterial.GetAttribute("catcode").ToString()))
								{
									continue;
								}
								DataRow dr = dic[elementMaterial.GetAttribute("catcode").ToString()];
								string strdepb = dr["DEPB"].ToString();
								string strdepbname = dr["DEPB_NAME"].ToString();
								string strunit = dr["UNIT"].ToString();
								string strtype = dr["JLDWLB"].ToString();
								// Only materials flagged CIRCLE="1" or whose looked-up JLDWLB is
								// "0200" produce a row. Other materials are skipped entirely.
								if (elementMaterial.GetAttribute("CIRCLE") == "1" || strtype == "0200")
								{
									pdfGenerate.AddToCell2("");
									if (elementMaterial.GetAttribute("CIRCLE") == "1")
									{
										pdfGenerate.AddToCell2(strdepb + "(周转)");
									}
									else
									{
										pdfGenerate.AddToCell2(strdepb);
									}
									pdfGenerate.AddToCell2_Left(strdepbname, 1, 1);
									pdfGenerate.AddToCell2(strunit);
									decimal dec_xhzcldj = default(decimal);
									decimal dec_ClAmount = PDFCommon.ToDecimal((elementMaterial.GetAttribute("CONSUMETOTAL") == "") ? "0" : elementMaterial.GetAttribute("CONSUMETOTAL"), 0m);
									decimal dec_PRICE = PDFCommon.ToDecimal((dr["PRICE"].ToString() == "") ? "0" : dr["PRICE"].ToString(), 0m);
									decimal dec_PRICE2 = PDFCommon.ToDecimal((dr["PRICE2"].ToString() == "") ? "0" : dr["PRICE2"].ToString(), 0m);
									// The share is this material's CONSUMETOTAL divided by the
									// parent's CONSUMETOTAL, rounded to 6 places, and 0 when the
									// parent value is 0. For example, 5 over 20 gives 0.25, and
									// with PRICE 12 the cost is 3.00.
									decimal dec_ZM = PDFCommon.ToDecimal((element_child.GetAttribute("CONSUMETOTAL") == "") ? "0" : element_child.GetAttribute("CONSUMETOTAL"), 0m);
									decimal dec_FZL;
									if (dec_ZM != 0m)
									{
										dec_FZL = Math.Round(dec_ClAmount / dec_ZM, 6, MidpointRounding.AwayFromZero);
									}
									else
									{
										dec_FZL = 0m;
									}
									if (Jsfs == "1")
									{
										dec_xhzcldj = dec_FZL * dec_PRICE;
									}
									else
									{
										dec_xhzcldj = dec_FZL * dec_PRICE2;
									}
									// Eleven cells again: the share at 3 places, a blank cell, the
									// cost at 2 places, then four blank cells.
									pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_FZL, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
									pdfGenerate.AddToCell2_Right("", 1, 1);
									pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_xhzcldj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
									pdfGenerate.AddToCell2_Right("", 1, 1);
									pdfGenerate.AddToCell2_Right("", 1, 1);
									pdfGenerate.AddToCell2_Right("", 1, 1);
									pdfGenerate.AddToCell2_Right("", 1, 1);
									// Only CIRCLE-flagged costs are summed. Rows shown only
									// because of JLDWLB "0200" appear in the table but are left
									// out of the total. The unrounded cost is added, and rounding
									// happens once on the total.
									if (elementMaterial.GetAttribute("CIRCLE") == "1")
									{
										dec_hj1 += dec_xhzcldj;
									}
								}
							}
						}
						// Closing row of each group: the fixed label, a "-" unit, and the material
						// total in the seventh column, padded to eleven cells.
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Left("未计价材料", 1, 1);
						pdfGenerate.AddToCell2("-");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_hj1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
					}
					continue;
				}
				// Same layout and arithmetic as the Items branch above, but applied to a child
				// element of GclCbZh/Item directly.
				decimal dec_hj2 = default(decimal);
				decimal dec_zcrgf2 = PDFCommon.ToDecimal((element_lb.GetAttribute("ZC_RGF") == "") ? "0" : element_lb.GetAttribute("ZC_RGF"), 0m);
				decimal dec_zccljxf2 = PDFCommon.ToDecimal((element_lb.GetAttribute("ZC_CLJXF") == "") ? "0" : element_lb.GetAttribute("ZC_CLJXF"), 0m);
				decimal dec_zcgl2 = PDFCommon.ToDecimal((element_lb.GetAttribute("GLF_ZC") == "") ? "0" : element_lb.GetAttribute("GLF_ZC"), 0m);
				decimal dec_glglf2 = PDFCommon.ToDecimal((element_lb.GetAttribute("GLF_GLGLF") == "") ? "0" : element_lb.GetAttribute("GLF_GLGLF"), 0m);
				decimal dec_clfh2 = PDFCommon.ToDecimal((element_lb.GetAttribute("GLF_CLFH") == "") ? "0" : element_lb.GetAttribute("GLF_CLFH"), 0m);
				if (zylb == "01")
				{
					dec_hj2 = dec_zcgl2 + dec_clfh2;
				}
				else if (zylb == "03" || zylb == "04" || zylb == "05" || zylb == "06")
				{
					dec_hj2 = dec_zcgl2;
				}
				pdfGenerate.AddToCell2(element_lb.GetAttribute("PM"));
				pdfGenerate.AddToCell2(element_lb.GetAttribute("DEPB"));
				pdfGenerate.AddToCell2_Left(element_lb.GetAttribute("DEPB_NAME"), 1, 1);
				pdfGenerate.AddToCell2(element_lb.GetAttribute("UNIT"));
				pdfGenerate.AddToCell2_Right("", 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element_lb.GetAttribute("RG")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element_lb.GetAttribute("PRICE")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element_lb.GetAttribute("YSGS")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element_lb.GetAttribute("YSRGF")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_zccljxf2 + dec_zcrgf2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element_lb.GetAttribute("ZC_HJ")), 1, 1);

				// Sub-item shares here use this element's YSGS as the divisor, with the same zero
				// fallback.
				if (element_lb.SelectNodes("Item") != null)
				{
					foreach (XmlElement element_child1 in element_lb.SelectNodes("Item"))
					{
						decimal dec_zcrgf3 = default(decimal);
						decimal dec_zccljxf3 = default(decimal);
						decimal dec_zcbh = default(decimal);
						decimal dec_child2 = PDFCommon.ToDecimal((element_child1.GetAttribute("YSGS") == "") ? "0" : element_child1.GetAttribute("YSGS"), 0m);
						decimal dec_parent2 = PDFCommon.ToDecimal((element_lb.GetAttribute("YSGS") == "") ? "0" : element_lb.GetAttribute("YSGS"), 0m);
						decimal dec_fzl2;
						if (dec_parent2 != 0m)
						{
							dec_fzl2 = Math.Round(dec_child2 / dec_parent2, 6, MidpointRounding.AwayFromZero);
						}
						else
						{
							dec_fzl2 = 0m;
						}
						dec_zcrgf3 = PDFCommon.ToDecimal((element_child1.GetAttribute("ZC_RGF") == "") ? "0" : element_child1.GetAttribute("ZC_RGF"), 0m) * dec_fzl2;
						dec_zccljxf3 = PDFCommon.ToDecimal((element_child1.GetAttribute("ZC_CLJXF") == "") ? "0" : element_child1.GetAttribute("ZC_CLJXF"), 0m) * dec_fzl2;
						dec_zcbh = PDFCommon.ToDecimal((element_child1.GetAttribute("ZC_BH") == "") ? "0" : element_child1.GetAttribute("ZC_BH"), 0m) * dec_fzl2;
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2(element_child1.GetAttribute("DEPB"));
						pdfGenerate.AddToCell2_Left(element_child1.GetAttribute("DEPB_NAME"), 1, 1);
						pdfGenerate.AddToCell2(element_child1.GetAttribute("UNIT"));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_fzl2, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_zcrgf3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_zccljxf3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_zcbh, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right("", 1, 1);
						pdfGenerate.AddToCell2_Right("", 1, 1);
						pdfGenerate.AddToCell2_Right("", 1, 1);
					}
				}
				// Material lookup, filtering, price selection by Jsfs and CIRCLE-only totals all
				// match the Items branch.
				decimal dec_hj3 = default(decimal);
				if (element_lb.SelectNodes("Material") != null)
				{
					foreach (XmlElement elementMaterial in element_lb.SelectNodes("Material"))
					{
						if (!dic.ContainsKey(elementMaterial.GetAttribute("catcode").ToString()))
						{
							continue;
						}
						DataRow dr = dic[elementMaterial.GetAttribute("catcode").ToString()];
						string strdepb = dr["DEPB"].ToString();
						string strdepbname = dr["DEPB_NAME"].ToString();
						string strunit = dr["UNIT"].ToString();
						string strtype = dr["JLDWLB"].ToString();
						if (elementMaterial.GetAttribute("CIRCLE") == "1" || strtype == "0200")
						{
							pdfGenerate.AddToCell2("");
							if (elementMaterial.GetAttribute("CIRCLE") == "1")
							{
								pdfGenerate.AddToCell2(strdepb + "(周转)");
							}
							else
							{
								pdfGenerate.AddToCell2(strdepb);
							}
							pdfGenerate.AddToCell2_Left(strdepbname, 1, 1);
							pdfGenerate.AddToCell2(strunit);
							decimal dec_xhzcldj2 = default(decimal);
							decimal dec_ClAmount3 = PDFCommon.ToDecimal((elementMaterial.GetAttribute("CONSUMETOTAL") == "") ? "0" : elementMaterial.GetAttribute("CONSUMETOTAL"), 0m);
							decimal dec_PRICE3 = PDFCommon.ToDecimal((dr["PRICE"].ToString() == "") ? "0" : dr["PRICE"].ToString(), 0m);
							decimal dec_PRICE4 = PDFCommon.ToDecimal((dr["PRICE2"].ToString() == "") ? "0" : dr["PRICE2"].ToString(), 0m);
							decimal dec_ZM = PDFCommon.ToDecimal((element_lb.GetAttribute("CONSUMETOTAL") == "") ? "0" : element_lb.GetAttribute("CONSUMETOTAL"), 0m);
							decimal dec_FZL2;
							if (dec_ZM != 0m)
							{
								dec_FZL2 = Math.Round(dec_ClAmount3 / dec_ZM, 6, MidpointRounding.AwayFromZero);
							}
							else
							{
								dec_FZL2 = 0m;
							}
							if (Jsfs == "1")
							{
								dec_xhzcldj2 = dec_FZL2 * dec_PRICE3;
							}
							else
							{
								dec_xhzcldj2 = dec_FZL2 * dec_PRICE4;
							}
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_FZL2, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right("", 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_xhzcldj2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right("", 1, 1);
							pdfGenerate.AddToCell2_Right("", 1, 1);
							pdfGenerate.AddToCell2_Right("", 1, 1);
							pdfGenerate.AddToCell2_Right("", 1, 1);
							if (elementMaterial.GetAttribute("CIRCLE") == "1")
							{
								dec_hj3 += dec_xhzcldj2;
							}
						}
					}
				}
				// Closing row for a direct child, with the CIRCLE-flagged material total in the
				// seventh column.
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left("未计价材料", 1, 1);
				pdfGenerate.AddToCell2("-");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_hj3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
			}
			// The table is added only after every row has been written. The page break follows, so
			// the next section starts on a fresh page.
			pdfGenerate.AddInSection(pdfTable1, glzhCatalogOneSection);
			pdfGenerate.NewSectionPage(glzhCatalogOneSection);
		}
	}
}
