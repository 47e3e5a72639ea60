/*
 * Writes one PDF section that lists unit-level amounts from the cached project XML as a
 * four-column table, ending in a subtotal row. WriteDWGC adds the title and a header line, gets
 * the table from CreateHeaderTable, then walks every Unit under Project/Div库. Rows are written
 * through pdfGenerate without passing the table, so cells land in call order, four per row.
 * Top-level rows take a running serial number, and some Unit types add dotted child rows beneath
 * it. The subtotal covers only amounts from selected Unit types, not every row shown.
 */
using System;
using System.Data.Common;
using System.Windows.Forms;

using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfReports;
using PdfWriterDialog;

namespace PdfReports
{
	public class DwgcSectionWriter
	{
		/// <summary>
		/// Widths 2:5:2:2 are relative, which gives the name column the most room. HeaderRows = 1
		/// repeats the first row on each page the table spans.
		/// </summary>
		private static PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			float[] array = new float[4];
			array[0] = 2f;
			array[1] = 5f;
			array[2] = 2f;
			array[3] = 2f;
			PdfPTable pdfPTable = o.CreatePDFTable(4, array);
			pdfPTable.HeaderRows = 1;
			o.SetFont("宋体", 9f);
			o.AddToCell2("序号");
			o.AddToCell2("分部工程名称");
			o.AddToCell2("栋号/标段");
			o.AddToCell2("合同价(元)");
			return pdfPTable;
		}

		public static void WriteDWGC(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("分部工程费用汇总表", 1, globalCache.chap);
			pdfGenerate.SetFont("宋体", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部工程费用汇总表"), section);
			pdfGenerate.SetFont("宋体", 9f);
			Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
			// The page label is fixed text, so it reads page 1 however long the table runs.
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "                                标段（包）：" + globalCache.strDwgcBH + "                     第 1 页");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable pdfPTable = DwgcSectionWriter.CreateHeaderTable(pdfGenerate);
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("Project/Div库");
			XmlNodeList xmlNodeList2 = globalCache.doc_temp.SelectNodes("Project/Div库/Unit");
			// d is the subtotal and num is the next top-level serial number. num2, num3 and num4
			// number the child rows of three different parent kinds, and none of them is reset
			// inside the loop, so sub-numbers keep rising across parents.
			decimal d = default(decimal);
			int num = 1;
			int num2 = 1;
			int num3 = 1;
			int num4 = 1;
			foreach (XmlNode xmlNode in xmlNodeList2)
			{
				XmlElement xmlElement2 = (XmlElement)xmlNode;
				string attribute = xmlElement2.GetAttribute("TYPE");
				// Types containing 清单 skip this branch, as does 费用汇总. Of those, only 分项工程项目清单计价汇总表
				// produces a row, in the else branch below.
				if (attribute.IndexOf("清单") < 0 && attribute != "费用汇总")
				{
					if (attribute == "签证及索赔项目计价汇总表")
					{
						pdfGenerate.AddToCell2((num++).ToString());
						pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("NAME"), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("JINE")), 1, 1);
						pdfGenerate.AddToCell2("");
						// Child rows come from Div库 nodes whose SAVETYPE is none of the three
						// excluded values. num was already incremented, so num - 1 is this
						// parent's serial; parent 3 gives 3.1, 3.2.
						foreach (XmlNode xmlNode2 in xmlNodeList)
						{
							XmlElement xmlElement3 = (XmlElement)xmlNode2;
							if (xmlElement3.GetAttribute("SAVETYPE") != "分项" && xmlElement3.GetAttribute("SAVETYPE") != "措施" && xmlElement3.GetAttribute("SAVETYPE") != "清单")
							{
								pdfGenerate.AddToCell2((num - 1).ToString() + "." + num3++.ToString());
								pdfGenerate.AddToCell2_Left("    " + xmlElement3.GetAttribute("NAME"), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("JINE")), 1, 1);
								pdfGenerate.AddToCell2("");
							}
						}
						// An empty JINE counts as 0 so that Convert.ToDecimal does not throw on
						// it; non-numeric text would still raise a FormatException.
						d += Convert.ToDecimal((xmlElement2.GetAttribute("JINE") == "") ? "0" : xmlElement2.GetAttribute("JINE"));
						continue;
					}
					if (attribute == "计日工项目计价汇总表")
					{
						// num is read here without incrementing so the child rows below share it,
						// and it is advanced only after them.
						pdfGenerate.AddToCell2(num.ToString());
						pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("NAME"), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("JINE")), 1, 1);
						pdfGenerate.AddToCell2("");
						XmlNode xmlNode3 = globalCache.doc_temp.SelectSingleNode("Project/export/计日工/Div库");
						foreach (XmlNode xmlNode4 in xmlNode3.ChildNodes)
						{
							XmlElement xmlElement4 = (XmlElement)xmlNode4;
							if (xmlNode4.LocalName == "Unit")
							{
								foreach (XmlNode xmlNode5 in xmlElement4.ChildNodes)
								{
									XmlElement xmlElement5 = (XmlElement)xmlNode5;
									if (xmlElement5.LocalName == "Unit")
									{
										pdfGenerate.AddToCell2(num.ToString() + "." + num4++.ToString());
										pdfGenerate.AddToCell2_Left("    " + xmlElement5.GetAttribute("NAME"), 1, 1);
										pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute("JINE")), 1, 1);
										pdfGenerate.AddToCell2("");
									}
								}
							}
						}
						// This row's amount is not added to the subtotal.
						num++;
						continue;
					}


					// Of the remaining types, only these three add to the subtotal, yet every type
					// reaching here still gets a row.
					if (attribute == "合同纠纷处理补充协议汇总表" || attribute == "合同纠纷处理补充协议清单计价表" || attribute == "合同纠纷处理补充协议")
					{
						d += Convert.ToDecimal((xmlElement2.GetAttribute("JINE") == "") ? "0" : xmlElement2.GetAttribute("JINE"));
					}

					pdfGenerate.AddToCell2((num++).ToString());
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("NAME"), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("JINE")), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else if (attribute == "分项工程项目清单计价汇总表")
				{
					// Attaches to the most recent top-level row: after rows 1 and 2 it is numbered
					// 2.1, and the next such row 2.2.
					pdfGenerate.AddToCell2((num - 1).ToString() + "." + num2++.ToString());
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("NAME"), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("JINE")), 1, 1);
					pdfGenerate.AddToCell2("");
				}
			}
			// The label spans the serial and name columns, so the row still fills four cells.
			// Rounding is away from zero: a sum of 12.345 shows as 12.35.
			pdfGenerate.AddToCell2("小计", 1, 2);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			// The table is added to the section only after all its rows are filled.
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
