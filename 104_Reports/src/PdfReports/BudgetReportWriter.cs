/*
 * Builds a PDF section with a 16-column table holding a two-part cost block for each item in the
 * cached XML document. WriteBudgetSection walks the grouping node, skips items whose AMOUNT is
 * empty or zero, and hands each remaining item to WriteBiao2. WriteBiao2 writes the header, the
 * table-one rows, the table-one totals and the table-two block, in that order. The static totals
 * fields and jecndx carry values between these steps, so they must run in this order for a given
 * item.
 */
using System;
using System.Data;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace PdfReports
{
	public class BudgetReportWriter 
	{

		/// <summary>
		/// Running totals of the extended amounts (unit value times WORK_AMOUNT), one per money
		/// column. They are added to in WriteBiao1Mx3, zeroed at the start of WriteBiao2 and
		/// printed by WriteBiao1Mx4.
		/// </summary>
		static decimal heji_BZJ = 0, heji_JZ1 = 0, heji_JZ2 = 0, heji_JZ3 = 0, heji_JZ4 = 0;
		/// <summary>
		/// Holds the current item's AMOUNT attribute, set in WriteBiao2 before WriteBiao1_2 reads
		/// it.
		/// </summary>
		static string jecndx = string.Empty;


		private static void WriteBiao1Mx(XmlElement xnItem, PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("BodyFont", 10, 1);
			pdfGenerate.AddToCell2("序号", 1, 2);
			pdfGenerate.AddToCell2(xnItem.GetAttribute("ITEM_SN"), 1, 4);
			pdfGenerate.AddToCell2("工程名称", 1, 2);
			pdfGenerate.AddToCell2(xnItem.GetAttribute("ITEM_NAME"), 1, 5);
			pdfGenerate.AddToCell2("工程编码", 1, 2);
			pdfGenerate.AddToCell2(xnItem.GetAttribute("UNIT"));
		}
		private static void WriteBiao1Mx2(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("BodyFont", 10, 1);
			pdfGenerate.AddToCell2("项　　　　　　目", 2, 1);
			pdfGenerate.AddToCell2("单　位", 2, 2);
			pdfGenerate.AddToCell2("预算价", 2, 1);
			pdfGenerate.AddToCell2("工程数量", 2, 1);
			pdfGenerate.AddToCell2("金　额（元）", 1, 6);
			pdfGenerate.AddToCell2("Total amount", 1, 5);

			PdfPCell nullCell = pdfGenerate.AddToCell2_NoBoard("");
			nullCell.Border = Rectangle.NO_BORDER;
			pdfGenerate.AddToCell2("极限预　算　价", 1, 2);
			pdfGenerate.AddToCell2("初步设计概　算");
			pdfGenerate.AddToCell2("施　工　图　预　算");
			pdfGenerate.AddToCell2("投  资  估  算");
			pdfGenerate.AddToCell2("Other");
			pdfGenerate.AddToCell2("极限预　算　价");
			pdfGenerate.AddToCell2("初步设计概　算");
			pdfGenerate.AddToCell2("施　工　图　预　算");
			pdfGenerate.AddToCell2("投  资  估  算");
			pdfGenerate.AddToCell2("Other");
		}
		/// <summary>
		/// Empty numeric attributes become 0; any other value that Convert.ToDecimal cannot parse
		/// in the current culture throws FormatException. For example, ZXJ_PAYMENT "12.5" with
		/// WORK_AMOUNT "4" shows 12.5 in the unit column and 50.0 in the extended column.
		/// </summary>
		private static void WriteBiao1Mx3(XmlElement xnItem, PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("BodyFont", 9);
			pdfGenerate.AddToCell2(xnItem.GetAttribute("LSM"));
			pdfGenerate.AddToCell2_Left(xnItem.GetAttribute("ITEM_NAME"), 1, 2);
			pdfGenerate.AddToCell2(xnItem.GetAttribute("UNIT"));
			// WORK_AMOUNT is parsed for the arithmetic, but the cell on the next line shows the
			// raw attribute text, so an empty attribute prints as blank rather than 0.
			decimal WORK_AMOUNT = Convert.ToDecimal(xnItem.GetAttribute("WORK_AMOUNT") == "" ? "0" : xnItem.GetAttribute("WORK_AMOUNT"));
			pdfGenerate.AddToCell2(xnItem.GetAttribute("WORK_AMOUNT"), 1, 1);
			decimal ZXJ_PAYMENT = Convert.ToDecimal(xnItem.GetAttribute("ZXJ_PAYMENT") == "" ? "0" : xnItem.GetAttribute("ZXJ_PAYMENT"));
			decimal BSJG_PAYMENT = Convert.ToDecimal(xnItem.GetAttribute("BSJG_PAYMENT") == "" ? "0" : xnItem.GetAttribute("BSJG_PAYMENT"));
			decimal SGTYS = Convert.ToDecimal(xnItem.GetAttribute("SGTYS_INTOTAL_MONEY") == "" ? "0" : xnItem.GetAttribute("SGTYS_INTOTAL_MONEY"));
			decimal TZG_PAYMENT = Convert.ToDecimal(xnItem.GetAttribute("TZG_PAYMENT") == "" ? "0" : xnItem.GetAttribute("TZG_PAYMENT"));
			decimal OTHER_PAYMENT = Convert.ToDecimal(xnItem.GetAttribute("OTHER_PAYMENT") == "" ? "0" : xnItem.GetAttribute("OTHER_PAYMENT"));
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ZXJ_PAYMENT, 2).ToString()), 1, 2);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(BSJG_PAYMENT, 2).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(SGTYS, 2).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(TZG_PAYMENT, 2).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(OTHER_PAYMENT, 2).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ZXJ_PAYMENT*WORK_AMOUNT, 2).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(BSJG_PAYMENT*WORK_AMOUNT, 2).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(SGTYS*WORK_AMOUNT, 2).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(TZG_PAYMENT*WORK_AMOUNT, 2).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(OTHER_PAYMENT*WORK_AMOUNT, 2).ToString()), 1, 1);


			// The totals add the unrounded products, so a total can differ from the sum of the
			// rounded cells shown above it. For example, 0.333 × 3 shows as 1.00 per row but adds
			// 0.999.
			heji_BZJ += (ZXJ_PAYMENT * WORK_AMOUNT);
			heji_JZ1 += (BSJG_PAYMENT * WORK_AMOUNT);
			heji_JZ2 += (SGTYS * WORK_AMOUNT);
			heji_JZ3 += (TZG_PAYMENT * WORK_AMOUNT);
			heji_JZ4 += (OTHER_PAYMENT * WORK_AMOUNT);
		}
		/// <summary>
		/// Must follow every WriteBiao1Mx3 call for the item, because it prints the static totals
		/// exactly as they stand at that moment.
		/// </summary>
		private static void WriteBiao1Mx4(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("BodyFont", 10, 1);
			pdfGenerate.AddToCell2("明  细  合  计", 1, 3);
			pdfGenerate.AddToCell2("（不计算进行本工程的费用）", 1, 8);
			pdfGenerate.SetFont("BodyFont", 9);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(heji_BZJ, 2).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(heji_JZ1, 2).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(heji_JZ2, 2).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(heji_JZ3, 2).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(heji_JZ4, 2).ToString()), 1, 1);
		}
		private static void WriteBiao1(XmlElement xnItem, PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("BodyFont", 10, 1);
			// SUM_JE and TOTALJE_HT are passed to ConvertJE as raw attribute text, not parsed or
			// rounded here.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xnItem.GetAttribute("SUM_JE")) + "元", 1, 3);
			pdfGenerate.AddToCell2("其一事费费用", 1, 8);
			pdfGenerate.SetFont("BodyFont", 9);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xnItem.GetAttribute("TOTALJE_HT")), 1, 5);
		}
		private static void WriteBiao1_2(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("BodyFont", 10, 1);
			pdfGenerate.AddToCell2("其一事费介绍：", 1, 11);
			pdfGenerate.SetFont("BodyFont", 9);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jecndx), 1, 5);
		}

		/// <summary>
		/// Returns before writing any cell when the item has no ITEM_FORMS child, so the table-two
		/// header and both total rows are then absent. The first label's row span counts the
		/// ITEM_TYPE = 'ITEM' rows plus 3, and stays 3 when the converted data set has no tables.
		/// </summary>
		private static void WriteBiao2Mx(XmlNode xnNodeItemForm, DataView dv, PDFGenerate pdfGenerate, GlobalCache Cache)
		{
			pdfGenerate.SetFont("BodyFont", 10, 1);
			int rowSpan = 3;
			if (xnNodeItemForm.SelectSingleNode("ITEM_FORMS") == null)
				return;
			DataSet dsForms = PDFCommon.ConvertXMLToDataSet(xnNodeItemForm.SelectSingleNode("ITEM_FORMS").OuterXml);
			if (dsForms.Tables.Count != 0)
			{
				DataView dvForms = dsForms.Tables[0].DefaultView;
				DataRow[] formRows = dvForms.Table.Select("ITEM_TYPE = 'ITEM'");
				rowSpan = formRows.Length + 3;
			}
			pdfGenerate.AddToCell2("Label 1", rowSpan, 1);
			pdfGenerate.AddToCell2("Label 2", 1, 8);
			pdfGenerate.AddToCell2("Label 3");
			pdfGenerate.AddToCell2("工程数量");
			pdfGenerate.AddToCell2("Label 4");
			pdfGenerate.AddToCell2("Label 5", 1, 2);
			pdfGenerate.AddToCell2("Label 6");
			pdfGenerate.AddToCell2("Label 7");
			pdfGenerate.SetFont("BodyFont", 9);

			// Only FORM_TYPE "detail" entries (case-insensitive) produce rows. Other entries are
			// skipped silently.
			XmlNodeList xnFormList = xnNodeItemForm.SelectNodes("BIAO2/FORMS_BIAO2");
			decimal SumJeHT = 0;
			foreach (XmlNode xi in xnFormList)
			{
				XmlElement xeForm = (XmlElement)xi;
				if (xeForm.GetAttribute("FORM_TYPE").ToLower() == "detail")
				{
					decimal UNIT_PAYMENT = 0;
					decimal WORK_AMOUNT = 0;
					string FORM_CODE = xeForm.GetAttribute("FORM_CODE");
					string strOBJ_PAYMENT = xeForm.GetAttribute("ZXJ_PAYMENT");
					UNIT_PAYMENT = Convert.ToDecimal(strOBJ_PAYMENT == "" ? "0" : strOBJ_PAYMENT);
					// Single quotes in FORM_CODE are doubled so the value stays a valid
					// DataTable.Select string literal. Only the first matching row is used.
					DataRow[] drs = dv.Table.Select("FORM_CODE='" + FORM_CODE.Replace("'", "''") + "'");
					if (drs.Length == 0) 
					{
						// When no row matches, blank cells with the same spans as a matched row
						// are written, which keeps the column layout aligned. Such a row adds
						// nothing to SumJeHT.
						pdfGenerate.AddToCell2_Left("", 1, 8);
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Right("", 1, 1);
						WORK_AMOUNT = 0;
						pdfGenerate.AddToCell2("");
						SumJeHT += 0;
						pdfGenerate.AddToCell2_Right("", 1, 2);
						pdfGenerate.AddToCell2_Right("", 1, 1);
						pdfGenerate.AddToCell2_Right("", 1, 1);
					}
					else 
					{
						pdfGenerate.AddToCell2_Left(drs[0]["ITEM_NAME"].ToString()+drs[0]["REMARK"].ToString(), 1, 8);
						pdfGenerate.AddToCell2(drs[0]["UNIT"].ToString());
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(UNIT_PAYMENT, 2).ToString()), 1, 1);
						WORK_AMOUNT = Convert.ToDecimal(drs[0]["AMOUNT"].ToString() == "" ? "0" : drs[0]["AMOUNT"].ToString());
						pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(Math.Round(WORK_AMOUNT, 2).ToString()));
						SumJeHT += (WORK_AMOUNT * UNIT_PAYMENT);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(WORK_AMOUNT*UNIT_PAYMENT , 2).ToString()), 1, 2);
						pdfGenerate.AddToCell2_Right("0", 1, 1);
						pdfGenerate.AddToCell2_Right("0", 1, 1);
					}
				}
			}

			// The item node is cast to XmlElement to read its attributes, so it must be an
			// element.
			XmlElement xeF = (XmlElement)xnNodeItemForm;

			decimal sum = 0;
			decimal ALL_PAYMENT = 0;
			decimal forAll = 0;
			// The local ALL_PAYMENT takes the BSJG_PAYMENT attribute, and sum takes the
			// ALL_PAYMENT attribute.
			ALL_PAYMENT = Convert.ToDecimal(
				xeF.GetAttribute("BSJG_PAYMENT") == ""
				? "0"
				: xeF.GetAttribute("BSJG_PAYMENT")
				);
			sum = Convert.ToDecimal(
				xeF.GetAttribute("ALL_PAYMENT") == ""
				? "0"
				: xeF.GetAttribute("ALL_PAYMENT")
				);
			// For example, with BSJG_PAYMENT 1000, ALL_PAYMENT 200 and detail rows totalling
			// SumJeHT 300, forAll is 800 and forAll1 is 500. The subtotal row shows 500 and 200,
			// and the total row shows 800 and 200.
			forAll = ALL_PAYMENT - sum;
			decimal forAll1 = forAll - SumJeHT; 
			pdfGenerate.AddToCell2("表 二 项 目 计 算 小 项 合 计",1,10);
			pdfGenerate.AddToCell2("合");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(forAll1, 2).ToString()), 1, 2);
			pdfGenerate.AddToCell2("合");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum, 2).ToString()), 1, 1);

			pdfGenerate.AddToCell2("合　　计 ", 1, 10);
			pdfGenerate.AddToCell2("合");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(forAll, 2).ToString()), 1, 2);
			pdfGenerate.AddToCell2("合");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum, 2).ToString()), 1, 1);
		}

		/// <summary>
		/// The five totals are reset first so each item's totals row covers only that item's rows.
		/// jecndx is set before WriteBiao1_2 reads it, and the method returns true in every path
		/// that completes.
		/// </summary>
		private static bool WriteBiao2(XmlNode xiItemTemp, DataView dv, PDFGenerate pdfGenerate, GlobalCache Cache)
		{
			heji_BZJ = 0;
			heji_JZ1 = 0;
			heji_JZ2 = 0;
			heji_JZ3 = 0;
			heji_JZ4 = 0;
			XmlElement xnItem = (XmlElement)xiItemTemp;
			WriteBiao1Mx(xnItem, pdfGenerate);
			jecndx = xnItem.GetAttribute("AMOUNT");
			pdfGenerate.SetFont("BodyFont", 10, 1);
			pdfGenerate.AddToCell2("表　一",1, 16);
			WriteBiao1Mx2(pdfGenerate);

			XmlNode xiBiao1Form = xiItemTemp.SelectSingleNode("BIAO1/FORMS_BIAO1");
			// No rows are written when the item has no BIAO1/FORMS_BIAO1 node; every child is
			// cast to XmlElement, so a comment or text node there would throw.
			if (xiBiao1Form != null)
			foreach (XmlNode xi in xiBiao1Form.ChildNodes)
			{
				XmlElement xn = (XmlElement)xi;
				WriteBiao1Mx3(xn, pdfGenerate);
			}

			WriteBiao1Mx4(pdfGenerate);
			WriteBiao1(xnItem, pdfGenerate);
			WriteBiao1_2(pdfGenerate);
			WriteBiao2Mx(xiItemTemp, dv, pdfGenerate, Cache);
			return true;
		}
		/// <summary>
		/// Throws if TZGS/GROUP is missing, because OuterXml is read on the selected node directly.
		/// If the converted data set has no tables, no item is written, but the empty table is
		/// still added to the section.
		/// </summary>
		public static void WriteBudgetSection(PDFGenerate pdfGenerate, GlobalCache Cache)
		{
			Section s4 = pdfGenerate.CreateSection("参 数 项 目 综 合 单 价 表", 1, Cache.chap);
			pdfGenerate.SetFont("TitleFont", 16, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "参 数 项 目 综 合 单 价 表"), s4);
			pdfGenerate.SetFont("HeaderFont", 12, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "建设单位：" + Cache.strDwgcMC + "        工程编号：" + Cache.strDwgcBH + "                      "), s4);
			
			// Sixteen widths match the 16 columns passed to CreatePDFTable; the two narrow columns
			// at positions 6 and 7 get half the width of the others.
			float[] arrWidths ={2,2,2,2,2,1,1,2,2,2,2,2,2,2,2,2};
			PdfPTable pdfGridTable = pdfGenerate.CreatePDFTable(16,arrWidths);
			DataSet ds=PDFCommon.ConvertXMLToDataSet(Cache.doc_temp.SelectSingleNode("TZGS/GROUP").OuterXml);
			if (ds.Tables.Count!=0)
			{			
				DataView dv = ds.Tables[0].DefaultView;
				// A missing TZGS/XMHZ/GXZHB node makes the loop below throw
				// NullReferenceException. Every child is also cast to XmlElement, so a comment or
				// text node there would throw InvalidCastException.
				XmlNode gxNode = Cache.doc_temp.SelectSingleNode("TZGS/XMHZ/GXZHB");

				foreach (XmlNode xn in gxNode.ChildNodes)
				{
					XmlElement xe = (XmlElement)xn;
					// A GX node acts as a group: each of its children is treated as an item. Any
					// other child of GXZHB is an item itself.
					if (xn.LocalName == "GX" )
					{
						foreach (XmlNode xic in xn.ChildNodes)
						{
							XmlElement xec = (XmlElement)xic;
							// An empty AMOUNT counts as 0, so such items are skipped like
							// zero-quantity ones.
							decimal WORK_AMOUNTC1 = Convert.ToDecimal(xec.GetAttribute("AMOUNT") == "" ? "0" : xec.GetAttribute("AMOUNT"));
							if (WORK_AMOUNTC1 == 0)
								continue;
							WriteBiao2(xic, dv, pdfGenerate, Cache);
							// A borderless blank cell spanning all 16 columns follows each written
							// item as a separator row.
							pdfGenerate.AddToCell2_NoBoard("", 1, 16);
						}
					}
					else
					{
						decimal WORK_AMOUNTC2 = Convert.ToDecimal(xe.GetAttribute("AMOUNT") == "" ? "0" : xe.GetAttribute("AMOUNT"));
						if (WORK_AMOUNTC2 == 0)
							continue;
						WriteBiao2(xn, dv, pdfGenerate, Cache);
						pdfGenerate.AddToCell2_NoBoard("", 1, 16);
					}

				}        
			}

			// The table is attached to the section only after every item has been written.
			pdfGenerate.AddInSection(pdfGridTable, s4);
		}
	}
}
