/*
 * Builds the main equipment-list section of a PDF report from cached XML. WriteSection opens a
 * section and uses CollectSpreadsheets to gather every adjspreadsheet node under the gljlist data
 * directory. For each spreadsheet it writes a borderless heading table, then a detail table.
 * Detail rows come from the spreadsheet's glj_list items, each joined to the temp document's
 * body/data elements by unit name, grouped into three blocks by c_ctype, and followed by summary
 * rows. Cells are added through the PDFGenerate object without naming a table, so each run of
 * AddToCell calls must follow the CreatePDFTable call for the table it fills and come before that
 * table's AddInSection.
 */
using System;
using System.Collections;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using UtilCode;

namespace PdfReports2
{
	public class LedgerReportWriter
	{
		/// <summary>
		/// Starts a seven-column detail table whose first row repeats as the header. The name/model
		/// cell takes the arguments 1, 2, and every body row in WriteSection passes the same pair
		/// so that its six calls line up with this header.
		/// </summary>
		private static PdfPTable CreateDetailTable(PDFGenerate pdfDocument)
		{
			pdfDocument.SetFont(ReportEngine.GetSongTi3(), 10f, 1);
			float[] array = new float[7] { 3f, 2f, 2f, 2f, 2f, 2f, 2f };
			PdfPTable pdfTable = pdfDocument.CreatePDFTable(7, array);
			pdfTable.HeaderRows = 1;
			pdfDocument.AddToCell2("单位名称");
			pdfDocument.AddToCell2("设备名称型号", 1, 2);
			pdfDocument.AddToCell2("单位");
			pdfDocument.AddToCell2("数量");
			pdfDocument.AddToCell2("单价");
			pdfDocument.AddToCell2("合计(元)");
			return pdfTable;
		}

		public static void WriteSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section parentSection = pdfGenerate.CreateSection("主要器材表", 1, globalCache.chap);
			pdfGenerate.SetFont(ReportEngine.GetHeiTi2(), 16f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主要器材表"), parentSection);
			// Finds the adjdata2 element whose body/datadir has type gljlist and which has
			// non-empty contents; its node tree is then walked for spreadsheets.
			XmlNode xmlNode = globalCache.ReadNode_Temp("badj/adj/datadir/adjdata2[body/datadir/@type='gljlist' and contents!='']");
			ArrayList arrayList = new ArrayList();
			CollectSpreadsheets(pdfGenerate, globalCache, arrayList, xmlNode);
			foreach (XmlNode sheetNode in arrayList)
			{
				XmlElement xmlElement = (XmlElement)sheetNode;
				// These three totals are stored attributes, with an empty value read as zero; text
				// that is not a number makes Convert.ToDecimal throw. The 总计 row prints HJJE_GLJ
				// as stored, not as a sum of the rows above it.
				decimal grandTotal = Convert.ToDecimal((xmlElement.GetAttribute("HJJE_GLJ") == "") ? "0" : xmlElement.GetAttribute("HJJE_GLJ"));
				decimal otherCost = Convert.ToDecimal((xmlElement.GetAttribute("HJJE_GC") == "") ? "0" : xmlElement.GetAttribute("HJJE_GC"));
				decimal reserveCost = Convert.ToDecimal((xmlElement.GetAttribute("HJJE_SB") == "") ? "0" : xmlElement.GetAttribute("HJJE_SB"));
				pdfGenerate.SetFont(ReportEngine.GetSongTi3(), 11f, 1);
				float[] widths = new float[6] { 3f, 3f, 3f, 3f, 3f, 2f };
				// Heading table of label/value pairs without borders for the unit, the project
				// name and the adjustment name; each label is padded with leading spaces.
				PdfPTable pdfTable = pdfGenerate.CreatePDFTable(2, widths);
				pdfGenerate.AddToCell2_NoBoard("                             单位名称");
				pdfGenerate.AddToCell2_NoBoard_Left(xmlElement.GetAttribute("N_CB"));
				pdfGenerate.AddToCell2_NoBoard("                               工程名称");
				pdfGenerate.AddToCell2_NoBoard_Left(xmlElement.GetAttribute("gcmc"));
				pdfGenerate.AddToCell2_NoBoard("                     （概预算表3附表1-1）");
				pdfGenerate.AddToCell2_NoBoard_Left(xmlElement.GetAttribute("c_adjname"));
				pdfGenerate.AddInSection(pdfTable, parentSection);
				pdfTable = CreateDetailTable(pdfGenerate);
				pdfGenerate.SetFont(ReportEngine.GetSongTi3(), 10f);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left("器材费", 1, 2);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				// Running total of n_total across all three category blocks, printed in the
				// 合计(1+2+3) row.
				decimal subtotal = 0m;
				XmlNodeList xmlNodeList = xmlElement.SelectNodes("glj_list/gljitem");
				foreach (XmlNode itemNode in xmlNodeList)
				{
					XmlElement itemElement = (XmlElement)itemNode;
					// Each item is compared against every body/data element, and the list is
					// selected again on each pass. An item is printed once for each data element
					// that matches both its unit name and the category, so an item with no match
					// is left out, and one with two matches appears and is summed twice. Example:
					// an n_total of "120.5" matched by one GLJ element adds 120.5.
					XmlNodeList dataNodes = globalCache.doc_temp.SelectNodes("badj/adj/body/data");
					foreach (XmlElement dataElement in dataNodes)
					{
						if (itemElement.GetAttribute("单位名称") == dataElement.GetAttribute("N_CB") && dataElement.GetAttribute("c_ctype") == "GLJ")
						{
							pdfGenerate.AddToCell2(itemElement.GetAttribute("单位名称"));
							pdfGenerate.AddToCell2_Left(itemElement.GetAttribute("设备名称型号"), 1, 2);
							pdfGenerate.AddToCell2(itemElement.GetAttribute("单位"));
							pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(itemElement.GetAttribute("数量")));
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dataElement.GetAttribute("n_Price")));
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("n_total")));
							subtotal += Convert.ToDecimal((itemElement.GetAttribute("n_total") == "") ? "0" : itemElement.GetAttribute("n_total"));
						}
					}
				}
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left("工程建设其他费", 1, 2);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				foreach (XmlNode itemNode in xmlNodeList)
				{
					XmlElement itemElement = (XmlElement)itemNode;
					XmlNodeList dataNodes = globalCache.doc_temp.SelectNodes("badj/adj/body/data");
					foreach (XmlElement dataElement in dataNodes)
					{
						// Skips the pair unless the unit names match and c_ctype is GC, gcdzfb,
						// gcsjfy or gcqt; these four types together make up the second block.
						if (!(itemElement.GetAttribute("单位名称") == dataElement.GetAttribute("N_CB")) || (!(dataElement.GetAttribute("c_ctype") == "GC") && !(dataElement.GetAttribute("c_ctype") == "gcdzfb") && !(dataElement.GetAttribute("c_ctype") == "gcsjfy") && !(dataElement.GetAttribute("c_ctype") == "gcqt")))
						{
							continue;
						}
						pdfGenerate.AddToCell2(itemElement.GetAttribute("单位名称"));
						pdfGenerate.AddToCell2_Left(itemElement.GetAttribute("设备名称型号"), 1, 2);
						pdfGenerate.AddToCell2(itemElement.GetAttribute("单位"));
						pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(itemElement.GetAttribute("数量")));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dataElement.GetAttribute("n_Price")));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("n_total")));
						subtotal += Convert.ToDecimal((itemElement.GetAttribute("n_total") == "") ? "0" : itemElement.GetAttribute("n_total"));
					}
				}
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left("设备费", 1, 2);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				foreach (XmlNode itemNode in xmlNodeList)
				{
					XmlElement itemElement = (XmlElement)itemNode;
					XmlNodeList dataNodes = globalCache.doc_temp.SelectNodes("badj/adj/body/data");
					foreach (XmlElement dataElement in dataNodes)
					{
						// The third block takes only data elements of type SBF, using the same
						// matching and summing as the first two.
						if (itemElement.GetAttribute("单位名称") == dataElement.GetAttribute("N_CB") && dataElement.GetAttribute("c_ctype") == "SBF")
						{
							pdfGenerate.AddToCell2(itemElement.GetAttribute("单位名称"));
							pdfGenerate.AddToCell2_Left(itemElement.GetAttribute("设备名称型号"), 1, 2);
							pdfGenerate.AddToCell2(itemElement.GetAttribute("单位"));
							pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(itemElement.GetAttribute("数量")));
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dataElement.GetAttribute("n_Price")));
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("n_total")));
							subtotal += Convert.ToDecimal((itemElement.GetAttribute("n_total") == "") ? "0" : itemElement.GetAttribute("n_total"));
						}
					}
				}
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left("合计(1+2+3)", 1, 2);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				// Math.Round on a decimal uses banker's rounding by default, so a subtotal of
				// 2.345 prints as 2.34 and 2.355 prints as 2.36.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subtotal, 2).ToString()));
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left("4  工程建设其它费", 1, 2);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(otherCost, 2).ToString()));
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left("5  预备费", 1, 2);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(reserveCost, 2).ToString()));
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left("总   计", 1, 2);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(grandTotal, 2).ToString()));
				pdfGenerate.AddInSection(pdfTable, parentSection);
			}
			// Runs once, after the tables of every spreadsheet have been added to the same
			// section.
			pdfGenerate.NewSectionPage(parentSection);
		}

		/// <summary>
		/// Depth-first walk: child node elements tagged list are searched before this node's own
		/// contents/adjspreadsheet elements are appended, so spreadsheets in nested lists come
		/// before those of their parent. Children with any other tag are not entered, and their
		/// spreadsheets are never collected.
		/// </summary>
		private static void CollectSpreadsheets(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList array, XmlNode parentNode)
		{
			XmlNodeList childNodes = parentNode.SelectNodes("node");
			foreach (XmlNode childNode in childNodes)
			{
				XmlElement xmlElement = (XmlElement)childNode;
				if (xmlElement.GetAttribute("tag") == "list")
				{
					CollectSpreadsheets(pdfGenerate, globalCache, array, childNode);
				}
			}
			XmlNodeList sheetNodes = parentNode.SelectNodes("contents/adjspreadsheet");
			foreach (XmlNode sheetNode in sheetNodes)
			{
				array.Add(sheetNode);
			}
		}
	}
}
