/*
 * Builds a PDF section that holds a six-column table with a bold header row and one numbered row
 * for each entry under a temp node read from globalCache. A child whose local name matches
 * Get(6396) is treated as a container: each of its own children becomes a row instead of the
 * container. Any other child becomes a row directly. Both kinds share one running row number. The
 * table goes into a section under globalCache.chap, followed by a new section page.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;

namespace PdfReports3
{
	public class FbfxSectionWriter
	{
		private static iTextSharp.text.pdf.PdfPTable CreateTable1(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringResources.StringTable.Get(0), 9, iTextSharp.text.Font.BOLD);
			// Six relative widths match the six columns. The six header cells fill the single
			// header row set by HeaderRows.
			var widths = new float[] {1f, 2f, 4f, 4f, 2f, 2f};
			var table1 = pdfGenerate.CreatePDFTable(6, widths);
			table1.HeaderRows = 1; // this is the end of the table header
			pdfGenerate.AddToCell2(StringResources.StringTable.Get(8));
			pdfGenerate.AddToCell2(StringResources.StringTable.Get(4206));
			pdfGenerate.AddToCell2(StringResources.StringTable.Get(16));
			pdfGenerate.AddToCell2(StringResources.StringTable.Get(6072));
			pdfGenerate.AddToCell2(StringResources.StringTable.Get(738));
			pdfGenerate.AddToCell2(StringResources.StringTable.Get(4448));
			return table1;
		}

	    public static void WriteFbfx(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
		{
			var section = pdfGenerate.CreateSection(StringResources.StringTable.Get(29998), 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringTable.Get(0), 18, iTextSharp.text.Font.BOLD);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.Get(29998)), section);

			pdfGenerate.SetFont(StringResources.StringTable.Get(0), 9);
			var phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.Get(108));
			var chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.Get(122) + globalCache.strDwgcBH + StringResources.StringTable.Get(128));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase,chunk), section);

			var pdfTable1 = CreateTable1(pdfGenerate);

			// Resets to the regular 9-point font after the bold header, before any body cells are
			// added.
			pdfGenerate.SetFont(StringResources.StringTable.Get(0), 9);

			var xmlFbfx = globalCache.ReadNode_Temp(StringResources.StringTable.Get(6362));
			// xh continues across container and plain children alike. For example, a container
			// holding two entries followed by one plain child yields rows 1, 2 and 3.
			int xh = 1;
			foreach (XmlNode item in xmlFbfx.ChildNodes)
			{
				// The cast throws for a child that is not an element, whichever branch that child
				// would take.
				var xe = (XmlElement)item;
				// Only one level of nesting is read. Children of a matching container are written
				// as rows, but their own children are not visited.
				if (item.LocalName == StringResources.StringTable.Get(6396))
				{
					foreach (XmlNode itemzb in item.ChildNodes)
					{
						var xezb = (XmlElement)itemzb;
						pdfGenerate.AddToCell2((xh++).ToString());//序号
						pdfGenerate.AddToCell2(xezb.GetAttribute(StringResources.StringTable.Get(3972)));//标段编号
						pdfGenerate.AddToCell2_Left(xezb.GetAttribute(StringResources.StringTable.Get(2620)), 1, 1);//风险项目名称
						pdfGenerate.AddToCell2_Left(xezb.GetAttribute(StringResources.StringTable.Get(6414)), 1, 1);//工作内容
						pdfGenerate.AddToCell2(xezb.GetAttribute(StringResources.StringTable.Get(3846)));//计量单位
						var dblRate = Convert.ToDouble((xezb.GetAttribute(StringResources.StringTable.Get(3812)) == "" ? StringResources.StringTable.Get(242) : xezb.GetAttribute(StringResources.StringTable.Get(3812))));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xezb.GetAttribute(StringResources.StringTable.Get(3812))), 1, 1);//取费费率(%)
					}
				}
				else
				{
					pdfGenerate.AddToCell2((xh++).ToString());//序号
					pdfGenerate.AddToCell2(xe.GetAttribute(StringResources.StringTable.Get(3972)));//标段编号
					pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringResources.StringTable.Get(2620)), 1, 1);//风险项目名称
					pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringResources.StringTable.Get(6414)), 1, 1);//工作内容
					pdfGenerate.AddToCell2(xe.GetAttribute(StringResources.StringTable.Get(3846)));//计量单位
					var dblRate = Convert.ToDouble((xe.GetAttribute(StringResources.StringTable.Get(3812)) == "" ? StringResources.StringTable.Get(242) : xe.GetAttribute(StringResources.StringTable.Get(3812))));
					// In this branch the rate cell shows the raw attribute text, whereas rows from
					// inside a container pass the rate through ConvertJE.
					pdfGenerate.AddToCell2_Right(xe.GetAttribute(StringResources.StringTable.Get(3812)), 1, 1);//取费费率(%)
				}
			}

			//添加表格到章节
			pdfGenerate.AddInSection(pdfTable1, section);

			//新章节
			pdfGenerate.NewSectionPage(section);
		}
	}
}
