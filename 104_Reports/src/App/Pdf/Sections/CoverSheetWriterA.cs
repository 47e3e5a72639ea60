/*
 * Builds one section of the PDF: a large title, a line joining two cached names, and a
 * seven-column table whose rows come from walking an XML subtree of globalCache.doc_temp.
 * WriteCsxm1 drives the flow: it creates the section, gets the header row from CreateHeaderTable,
 * then passes the selected XML node to GetMXNodeFormBTNode, which recurses through it and writes
 * seven cells per matched element. The cell calls go through pdfGenerate without naming a table,
 * so call order decides where each cell lands, and the font last set by SetFont applies to them.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
namespace App.Pdf.Sections
{
	public class CoverSheetWriterA
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringTable.Get(320), 9f, 1);
			// Relative widths: the second column is twice as wide as each of the other six.
			float[] array = new float[]
			{
				2f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(7, array);
			// iText repeats the first row on every page the table spans, so the seven header texts
			// below must fill exactly that row.
			pdfPTable.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringTable.Get(328));
			pdfGenerate.AddToCell2(StringTable.Get(614));
			pdfGenerate.AddToCell2(StringTable.Get(360));
			pdfGenerate.AddToCell2(StringTable.Get(6012));
			pdfGenerate.AddToCell2(StringTable.Get(384));
			pdfGenerate.AddToCell2(StringTable.Get(398));
			pdfGenerate.AddToCell2(StringTable.Get(412));
			return pdfPTable;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteCsxm1(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringTable.Get(8120), 1, globalCache.chap);
			pdfGenerate.SetFont(StringTable.Get(320), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.Get(8120)), section);
			pdfGenerate.SetFont(StringTable.Get(320), 9f);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(1184)), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(13050) + globalCache.strXMMC + StringTable.Get(13300) + globalCache.strDwgcMC), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(1184)), section);
			PdfPTable pdfPTable = CoverSheetWriterA.CreateHeaderTable(pdfGenerate);
			// The header used the three-argument SetFont with 1; the plain 9-point call keeps that
			// extra argument off the data rows.
			pdfGenerate.SetFont(StringTable.Get(320), 9f);
			// If this XPath matches nothing, SelectSingleNode returns null and the next call fails
			// on xmlNode.ChildNodes.
			XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(StringTable.Get(15140));
			// All data rows are written before the two full-width rows below, so those always come
			// last in the table.
			CoverSheetWriterA.GetMXNodeFormBTNode(pdfGenerate, globalCache, xmlNode);
			PdfPCell pdfPCell = new PdfPCell(new Paragraph(StringTable.Get(13166) + globalCache.strTBDW + StringTable.Get(13178), pdfGenerate.SetFont(StringTable.Get(320), 9f)));
			pdfPCell.HorizontalAlignment = Element.ALIGN_RIGHT;
			pdfPCell.VerticalAlignment = Element.ALIGN_MIDDLE;
			pdfPCell.Rowspan = 1;
			// Colspan 7 makes this cell fill a whole row by itself; with no border it reads as a
			// right-aligned line of text.
			pdfPCell.Colspan = 7;
			pdfPCell.PaddingTop = 5f;
			pdfPCell.PaddingBottom = 5f;
			pdfPCell.Border = Rectangle.NO_BORDER;
			pdfPTable.AddCell(pdfPCell);
			pdfPCell = new PdfPCell(new Paragraph(globalCache.TbrDFSS, pdfGenerate.SetFont(StringTable.Get(320), 9f)));
			pdfPCell.HorizontalAlignment = Element.ALIGN_RIGHT;
			pdfPCell.VerticalAlignment = Element.ALIGN_MIDDLE;
			pdfPCell.Rowspan = 1;
			pdfPCell.Colspan = 7;
			pdfPCell.PaddingTop = 5f;
			pdfPCell.PaddingBottom = 5f;
			pdfPCell.Border = Rectangle.NO_BORDER;
			pdfPTable.AddCell(pdfPCell);
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void GetMXNodeFormBTNode(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlNode xmlNode)
		{
			// Only direct children are visited here; depth comes from the recursive call, giving
			// depth-first order. Example: a first-kind element with two second-kind children
			// yields three rows: the parent, then each child.
			foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
			{
				// Every child must be an element, or this cast throws. Children matching neither
				// name are skipped along with their whole subtree.
				XmlElement xmlElement = (XmlElement)xmlNode2;
				if (xmlNode2.LocalName == StringTable.Get(15124))
				{
					// Each branch writes exactly seven cells, one full row, keeping columns
					// aligned; GetAttribute returns an empty string for a missing attribute, so
					// absent values give blank cells.
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.Get(1476)));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(1484)), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					// The converted value goes in column six here, but in column four in the other
					// branch.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(5816))), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					// Recursion runs after the parent's row is complete, so nested rows follow
					// directly beneath it.
					CoverSheetWriterA.GetMXNodeFormBTNode(pdfGenerate, globalCache, xmlNode2);
				}
				else if (xmlNode2.LocalName == StringTable.Get(15166))
				{
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.Get(1476)));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(1484)), 1, 1);
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.Get(444)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(452))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					// This branch does not recurse, so children of these elements never produce
					// rows.
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(476)), 1, 1);
				}
			}
		}
	}
}
