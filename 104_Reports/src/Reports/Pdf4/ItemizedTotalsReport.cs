/*
 * Builds the "other items" section of a PDF bid report from the rows under the 主表 node of the
 * cached XML document. WriteCsxm writes the section heading and the lot code and name lines, then
 * calls CreateTotalsTable to start a three-column table. It fills that table one row per XML
 * element and adds a final total row. All output goes through the shared PDFGenerate instance, so
 * the current font and the table being filled carry over from one call to the next.
 */
using System;
using System.Text;
using System.Data;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;


namespace Reports.Pdf4
{
	public class ItemizedTotalsReport
	{
		/// <summary>
		/// Sets the 9-point font and creates a 1:5:2 width table with its three header cells, which
		/// are added through the generator rather than to the returned table.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateTotalsTable(PDFGenerate o)
		{
			o.SetFont(StringResources.StringTable.GetString(0), 9f);
			float[] widths = new float[]{1f, 5f, 2f};
			PdfPTable table = o.CreatePDFTable(3, widths);
			// In iTextSharp, marking the first row as a header repeats it at the top of each page
			// the table spans.
			table.HeaderRows = 1;
			o.AddToCell2("费用名称");
			o.AddToCell2("大写");
			o.AddToCell2("小写");
			return table;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCsxm(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
		{
			iTextSharp.text.Section section = pdfGenerate.CreateSection("二、其他项目工程投标报价明细表", 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "二、其他项目工程投标报价明细表"), section);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "_____________"), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段编码：" + globalCache.strDwgcBH), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段名称：" + globalCache.strDwgcMC), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "_____________"), section);
			iTextSharp.text.pdf.PdfPTable pbtable = ItemizedTotalsReport.CreateTotalsTable(pdfGenerate);
			// Holds the running total of unrounded amounts; only the displayed values and the
			// final total are rounded to two places, with midpoints going away from zero, so 2.345
			// shows as 2.35.
			decimal dc = 0m;
			XmlNode xmlNode = globalCache.ReadNode_Temp("/AlvorioZTBDOC/NewDataSet/主表");
			foreach (System.Xml.XmlNode rxml in xmlNode.ChildNodes)
			{
				XmlElement ele = (XmlElement)rxml;
				if (ele.LocalName == "表格二其他计价多级")
				{
					pdfGenerate.AddToCell2(ele.GetAttribute("f_费用名称"));
					pdfGenerate.AddToCell2_Left(ele.GetAttribute("f_备注"), 1, 1);
					// An empty attribute counts as 0, but non-numeric text makes Convert.ToDecimal
					// throw and stops the report.
					decimal num = Convert.ToDecimal(ele.GetAttribute("f_费用") == "" ? "0" : ele.GetAttribute("f_费用"));
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					// A multi-level parent adds to the total only when it has no children, so a
					// parent of 100 with children of 40 and 60 adds 100 once, not 200.
					if (rxml.ChildNodes.Count == 0)
					{
						dc += num;
					}
					// Each child is cast to XmlElement, so a non-element child node such as a
					// comment would throw here.
					foreach (System.Xml.XmlElement childEle in rxml.ChildNodes)
					{
						pdfGenerate.AddToCell2(childEle.GetAttribute("f_费用名称"));
						pdfGenerate.AddToCell2_Left(childEle.GetAttribute("f_备注"), 1, 1);
						// Children read f_其他项目费用, while the parent row above reads f_费用.
						num = Convert.ToDecimal(childEle.GetAttribute("f_其他项目费用") == "" ? "0" : childEle.GetAttribute("f_其他项目费用"));
						dc += num;
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					}
				}
				else
				{
					pdfGenerate.AddToCell2(ele.GetAttribute("f_费用名称"));
					pdfGenerate.AddToCell2_Left(ele.GetAttribute("f_备注"), 1, 1);
					decimal num2 = Convert.ToDecimal(ele.GetAttribute("f_其他项目费用") == "" ? "0" : ele.GetAttribute("f_其他项目费用"));
					dc += num2;
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(num2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				}
			}
			// The total row is written after all item rows, so it closes the table.
			pdfGenerate.AddToCell2("合计", 1, 2);
			pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dc, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			// The table is placed in the section only after it is fully filled, and the section
			// page is started last.
			pdfGenerate.AddInSection(pbtable, section);
			pdfGenerate.NewSectionPage(section);
		}

	}
}
