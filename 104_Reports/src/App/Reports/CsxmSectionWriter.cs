/*
 * Builds one PDF section whose main content is a seven-column table filled from XML held in the
 * global cache. WriteCsxm1 adds the section heading and an intro phrase from two cache strings,
 * then calls CreateTable for the header row. CollectItems then gathers the item nodes recursively.
 * Every gathered element whose attribute matches one fixed value adds one numbered row. A closing
 * row follows, and the table is placed in the section only after all rows are written.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using System.Collections;
using System.Windows.Forms;

namespace App.Reports
{
	public class CsxmSectionWriter
	{
		// Methods
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringTable.StringTable.Get(320), 9f, 1);
			// Seven widths, one for each of the seven columns requested below, summing to 20.
			float[] widths = new float[] { 1f, 3f, 5f, 5f, 2f, 2f, 2f };
			iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
			// In iTextSharp this marks the first row as a header, repeated on each page the table
			// spans.
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringTable.StringTable.Get(328));
			pdfGenerate.AddToCell2(StringTable.StringTable.Get(336));
			pdfGenerate.AddToCell2(StringTable.StringTable.Get(614));
			pdfGenerate.AddToCell2(StringTable.StringTable.Get(5506));
			pdfGenerate.AddToCell2(StringTable.StringTable.Get(5518));
			pdfGenerate.AddToCell2(StringTable.StringTable.Get(626));
			pdfGenerate.AddToCell2(StringTable.StringTable.Get(412));
			return table;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteCsxm1(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			iTextSharp.text.Section curSection = pdfGenerate.CreateSection(StringTable.StringTable.Get(5532), 1, globalCache.chap);
			pdfGenerate.SetFont(StringTable.StringTable.Get(320), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.StringTable.Get(5532)), curSection);
			pdfGenerate.SetFont(StringTable.StringTable.Get(320), 9f);
			iTextSharp.text.Phrase p = pdfGenerate.CreatePhrase(StringTable.StringTable.Get(524));
			iTextSharp.text.Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.StringTable.Get(84) + globalCache.strDwgcBH + StringTable.StringTable.Get(90));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), curSection);
			// The header cells must be added before any item row so they form the table's first
			// row.
			iTextSharp.text.pdf.PdfPTable tab = CsxmSectionWriter.CreateTable(pdfGenerate);
			pdfGenerate.SetFont(StringTable.StringTable.Get(320), 9f);
			decimal d = 0M;
			// Counts only the rows written, so numbering runs 1, 2, 3 without gaps when items are
			// skipped.
			int i = 0;
			ArrayList nearestNodes = new ArrayList();
			XmlNode temp = globalCache.ReadNode_Temp(StringTable.StringTable.Get(5560));
			CsxmSectionWriter.CollectItems(nearestNodes, temp);
			XmlNode parentNode1 = null;
			foreach (XmlNode item in nearestNodes)
			{
				XmlNode curNode = null;
				if ((item.ParentNode != null) && (item.ParentNode.Name == StringTable.StringTable.Get(5582)))
				{
					if ((item.ParentNode.ParentNode != null) && (item.ParentNode.ParentNode.Name == StringTable.StringTable.Get(5582)))
					{
						curNode = item.ParentNode.ParentNode;
					}
					else
					{
						curNode = item.ParentNode;
					}
				}
				else
				{
					curNode = null;
				}
				if (parentNode1 != curNode)
				{
					parentNode1 = curNode;
				}
				XmlElement ele = (XmlElement) item;
				// Elements without the matching attribute value add no cells at all, so each row
				// stays exactly seven cells.
				if (ele.GetAttribute(StringTable.StringTable.Get(5594)) == StringTable.StringTable.Get(5610))
				{
					pdfGenerate.AddToCell2((++i).ToString());
					pdfGenerate.AddToCell2(ele.GetAttribute(StringTable.StringTable.Get(5668)));
					pdfGenerate.AddToCell2_Left(ele.GetAttribute(StringTable.StringTable.Get(1762)), 1, 1);
					string strDW = StringTable.StringTable.Get(444);
					string strSL = StringTable.StringTable.Get(444);
					// When several children match, the last one's values win; with none, both keep
					// the default.
					foreach (XmlNode child in ele.ChildNodes)
					{
						XmlElement ele2 = (XmlElement) child;
						if (ele2.LocalName == StringTable.StringTable.Get(5676))
						{
							strDW = ele2.GetAttribute(StringTable.StringTable.Get(5692));
							strSL = ele2.GetAttribute(StringTable.StringTable.Get(5704));
						}
					}
					// An empty-default quantity falls back to a fixed string; any other value goes
					// through Convert.ToDecimal, which throws FormatException on non-numeric text.
					d = System.Convert.ToDecimal((strSL == StringTable.StringTable.Get(444)) ? StringTable.StringTable.Get(704) : strSL);
					pdfGenerate.AddToCell2_Left(strDW, 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(d.ToString()), 1, 1);
					pdfGenerate.AddToCell2(StringTable.StringTable.Get(444));
					pdfGenerate.AddToCell2_Left(PDFGenerate.ConvertJE(ele.GetAttribute(StringTable.StringTable.Get(412))), 1, 1);
				}
			}
			pdfGenerate.AddToCell2(StringTable.StringTable.Get(1242), 1, 5);
			pdfGenerate.AddToCell2(StringTable.StringTable.Get(444));
			pdfGenerate.AddToCell2(StringTable.StringTable.Get(444));
			pdfGenerate.AddInSection(tab, curSection);
			pdfGenerate.NewSectionPage(curSection);
		}

		/// <summary>
		/// Works depth-first: the matching child groups are searched first, then the current node's
		/// own items are added. For a root holding group G (with item A) and item B, the order is
		/// A, then B.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void CollectItems(ArrayList nodes, XmlNode curNode)
		{
			foreach (XmlNode item in curNode.SelectNodes(StringTable.StringTable.Get(5582)))
			{
				CsxmSectionWriter.CollectItems(nodes, item);
			}
			foreach (XmlNode item in curNode.SelectNodes(StringTable.StringTable.Get(5712)))
			{
				nodes.Add(item);
			}
		}
	}

}
