/*
 * Writes the single-project cost summary section: a title, a unit line, and a six-column table
 * built from the data/BudgetJDFYHZ_20sz elements of the cached XML document, closed by a totals
 * row and a new page. Each element whose FirstItemCode is B, S or C becomes a numbered row
 * labelled by its category and adds its ConstructionCost to a running decimal total. Elements with
 * other codes are skipped without using a number. The total is rounded to two places and written
 * in the cost column of the final row.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Xml;
using PdfReports;
using PdfWriterDialog;
using Alvorio.ZTB.Core;
using Alvorio.ZTB.Core.DataObject;
using Alvorio.PingBiao.QingBiao;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.html;

namespace ReportSections
{
	internal class ChargeSectionWriter
	{
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("宋体", 9);
			float[] widths = new float[]
			{
				1f,
				4f,
				3f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, widths);
			pdfPTable.HeaderRows = 1;
			
			
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("单项名称");
			pdfGenerate.AddToCell2("施工图预算金额（万元）");
			pdfGenerate.AddToCell2("占项目总造价%");
			pdfGenerate.AddToCell2("占单位工程造价%");
			pdfGenerate.AddToCell2("备注");
			return pdfPTable;
		}
		
		public static void WriteChargeSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			
			Section chap = pdfGenerate.CreateSection("单项工程费用汇总表", 1, globalCache.chap);
			pdfGenerate.SetFont("宋体", 18, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单项工程费用汇总表"), chap);
			pdfGenerate.SetFont("宋体", 9);
			Phrase p1 = pdfGenerate.CreatePhrase("单位");
			Chunk p2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, p2), chap);
			
			PdfPTable newTable = ChargeSectionWriter.CreateHeaderTable(pdfGenerate);
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("data/BudgetJDFYHZ_20sz");
			// rowNumber advances only for rows actually written, so skipped codes leave no gaps:
			// elements coded B, X, C are numbered 1 and 2.
			int rowNumber = 1;
			decimal totalCost = 0M;
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode xmlNodec = xmlNodeList[i];
				XmlElement xmlElement = (XmlElement)xmlNodec;
				if (xmlElement.GetAttribute("FirstItemCode") == "B" || xmlElement.GetAttribute("FirstItemCode") == "S")
				{
					// An empty ConstructionCost counts as 0. Any other non-numeric text makes
					// Convert.ToDecimal throw a FormatException, and parsing follows the current
					// culture.
					totalCost += Convert.ToDecimal((xmlElement.GetAttribute("ConstructionCost") == "") ? "0" : xmlElement.GetAttribute("ConstructionCost"));
					pdfGenerate.AddToCell2(rowNumber++.ToString());
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("单项名称"), 1, 1);
					pdfGenerate.AddToCell2_Left("建筑工程费", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute("SecondItemCode")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("ConstructionCost") + ""), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("备注"), 1, 1);
				}
				else if (xmlElement.GetAttribute("FirstItemCode") == "C")
				{
					totalCost += Convert.ToDecimal((xmlElement.GetAttribute("ConstructionCost") == "") ? "0" : xmlElement.GetAttribute("ConstructionCost"));
					
					
					
					pdfGenerate.AddToCell2(rowNumber++.ToString());
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("单项名称"), 1, 1);
					pdfGenerate.AddToCell2_Left("安装工程费", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute("SecondItemCode")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("ConstructionCost") + ""), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("备注"), 1, 1);
				}

			}

            // The closing row still needs six cells to complete the table; the label sits in the
            // second column and the total in the fifth, under the cost values.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("主要材料费占建安投资（%）", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // AwayFromZero rounds midpoints up in magnitude. For example, costs of 10.125 and an
            // empty value sum to 10.125 and print as 10.13, where Math.Round's default banker's
            // rounding would give 10.12.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalCost, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(newTable, chap);
			pdfGenerate.NewSectionPage(chap);
		}
		
	}
}
