/*
 * Builds the part-and-measure-items section of a PDF report from two XML nodes read from the
 * global cache. WriteFbfx creates the section and the nine-column table, then walks the part tree
 * and the measure tree, emitting one row per item, a title row per group and a subtotal row per
 * group, and ends with a grand-total row. The walkers are recursive and share static counters and
 * totals. WriteFbfx resets that state before each run. Cells are written through the generator
 * rather than through the returned table, so rows must be written after CreateHeaderTable and
 * before the table is added to the section.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using iTextSharp.text;
using iTextSharp.text.pdf;


namespace PdfReports3
{
	/// <summary>
	/// 分部分项
	/// </summary>
	public partial class FbfxReport
	{
		/// <summary>
		/// Running serial for item rows across both trees; it is reset only in WriteFbfx, so
		/// measure items continue the numbering after the part items, e.g. 12 part items make the
		/// first measure item 13.
		/// </summary>
		static int rowNumber = 1;
		/// <summary>
		/// Number of item nodes selected under the most recently opened group; a positive value
		/// means that group's subtotal row has not been written yet.
		/// </summary>
		static int itemCount = 0;
		/// <summary>
		/// Sum of item amounts from both trees, printed in the grand-total row.
		/// </summary>
		static decimal totalAmount = 0;
		static decimal totalDetailAmount = 0;
		/// <summary>
		/// Detail amounts summed over the items of the current measure group; zeroed when each
		/// measure group opens.
		/// </summary>
		static decimal measureGroupAmount = 0;
		/// <summary>
		/// Group amounts are kept as the raw attribute text and passed to ConvertJE unparsed.
		/// </summary>
		static string groupAmount = "";
		static string groupDetailAmount = "";
        /// <summary>
        /// Sets the 9-point font, creates the nine-column table and writes its heading row: six
        /// plain cells, then a nested three-column table spanning the last three columns, so the
        /// row fills 6 + 3 = 9 columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdf, GlobalCache cache)
		{
            pdf.SetFont(StringResources.StringLookup.Get(48), 9);	
			// Relative widths, so the first and fifth columns get 1/20 of the table width each.
			float[] widths3=new float[9]{1f,3f,3f,4f,1f,2f,2f,2f,2f};
            PdfPTable table = pdf.CreatePDFTable(9, widths3);
			// Marks the first row as the header that iTextSharp repeats on each page the table
			// breaks onto.
			table.HeaderRows = 1;
            pdf.AddToCell2(StringResources.StringLookup.Get(56));
            pdf.AddToCell2(StringResources.StringLookup.Get(6602));
            pdf.AddToCell2(StringResources.StringLookup.Get(64));
            pdf.AddToCell2(StringResources.StringLookup.Get(7076));
            pdf.AddToCell2(StringResources.StringLookup.Get(4416));
            pdf.AddToCell2(StringResources.StringLookup.Get(88));
			
			// Nested heading: a title across all three columns, two cells two rows tall, then two
			// single cells stacked in the third column.
			widths3=new float[3]{2f,2f,2f};
			PdfPTable subTable= pdf.CreatePDFTable(widths3);
            subTable.AddCell(pdf.CreateCell2(StringResources.StringLookup.Get(7092), 1, 3));
            subTable.AddCell(pdf.CreateCell2(StringResources.StringLookup.Get(7110), 2, 1));
            subTable.AddCell(pdf.CreateCell2(StringResources.StringLookup.Get(2326), 2, 1));
            subTable.AddCell(pdf.CreateCell2(StringResources.StringLookup.Get(10190)));
            subTable.AddCell(pdf.CreateCell2(StringResources.StringLookup.Get(8862)));
            pdf.AddToCell2(subTable, 1, 3);
			
			return table;
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
            // Section title comes from the lookup and is numbered under the chapter held in the
            // cache.
            iTextSharp.text.Section section = pdfGenerate.CreateSection(StringResources.StringLookup.Get(10198), 1, globalCache.chap);

            pdfGenerate.SetFont(StringResources.StringLookup.Get(48), 18, 1);	//加黑
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringLookup.Get(10198)), section);
			
            pdfGenerate.SetFont(StringResources.StringLookup.Get(48), 9);	

            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringLookup.Get(242));
			iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            // The table must exist before any AddToCell2 call below, since those calls carry no
            // table reference.
            PdfPTable table = CreateHeaderTable(pdfGenerate, globalCache);
			
			// The counters are static and persist between reports, so each run starts them again
			// here.
			rowNumber=1;
			totalAmount=0;
			totalDetailAmount=0;
			itemCount=0;
			groupAmount="";
			groupDetailAmount="";

            System.Xml.XmlNode partsNode = globalCache.ReadNode(StringResources.StringLookup.Get(8516));	//分部工程费
            WritePartItems(partsNode, pdfGenerate);
            // The walker writes a group's subtotal only when the next group begins, so the last
            // part group's subtotal is written here.
            if (itemCount > 0)
            {
                // Two blanks, a label spanning two columns, three blanks and two amounts: 2 + 2 +
                // 3 + 2 = 9 columns.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(StringResources.StringLookup.Get(10408), 1, 2);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(groupAmount), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(groupDetailAmount), 1, 1);
            }
			
			//措施项目费
			itemCount = 0;
			groupAmount = "";
			groupDetailAmount = "";
            System.Xml.XmlNode measuresNode = globalCache.ReadNode(StringResources.StringLookup.Get(8610));	//措施项目费
            WriteMeasureItems(measuresNode, pdfGenerate);
            if (itemCount > 0)
            {
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(StringResources.StringLookup.Get(10408), 1, 2);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(groupAmount), 1, 1);
                // The detail subtotal is summed from the items and rounded to two places with
                // midpoints away from zero, e.g. 1.005 + 2.100 = 3.105 prints as 3.11.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(measureGroupAmount,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
            }
            // Grand-total row: the label spans seven columns, then the two running totals from
            // both trees.
            pdfGenerate.AddToCell2(StringResources.StringLookup.Get(344), 1, 7);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalAmount,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalDetailAmount,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // Added only after every row is written, so the section gets the complete table.
            pdfGenerate.AddInSection(table, section);
			
            pdfGenerate.NewSectionPage(section);
		}
		//分部工程费
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WritePartItems(System.Xml.XmlNode parentNode, PDFGenerate pdfGenerate)
		{
			// Recursive walk. Group nodes open a new group and recurse; item nodes add a row; any
			// other node name is skipped.
			foreach(System.Xml.XmlNode childNode in parentNode.ChildNodes )
			{
                if (childNode.LocalName == StringResources.StringLookup.Get(6968))
				{
					// A group is starting, so the previous group's subtotal is written first,
					// using its stored amounts.
					if (itemCount > 0)
					{
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(StringResources.StringLookup.Get(10408), 1, 2);
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(groupAmount), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(groupDetailAmount), 1, 1);
					}
					System.Xml.XmlElement groupElement = (System.Xml.XmlElement)childNode;
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
                    // Group title row: the two group attributes joined by a lookup separator in a
                    // two-column cell, with the other seven cells left blank.
                    pdfGenerate.AddToCell2_Left(groupElement.GetAttribute(StringResources.StringLookup.Get(7002)) + StringResources.StringLookup.Get(2916) + groupElement.GetAttribute(StringResources.StringLookup.Get(3204)), 1, 2);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					// The part group's amount and detail amount are read from the group's own
					// attributes, not summed from its items.
					groupAmount=groupElement.GetAttribute(StringResources.StringLookup.Get(4580));
                    System.Xml.XmlNode detailNode = childNode.SelectSingleNode(StringResources.StringLookup.Get(8558));
					System.Xml.XmlElement detailElement = (System.Xml.XmlElement)detailNode;
                    groupDetailAmount = detailElement.GetAttribute(StringResources.StringLookup.Get(8572));
                    // Sets the pending-subtotal flag for this group; a group with no selected
                    // items gets no subtotal row.
                    itemCount = childNode.SelectNodes(StringResources.StringLookup.Get(7014)).Count;
                    // Recursion writes this group's items and any nested groups before the loop
                    // moves to the next sibling.
                    WritePartItems(childNode, pdfGenerate);
				}
                else if (childNode.LocalName == StringResources.StringLookup.Get(7014))
				{
					System.Xml.XmlElement itemElement= (System.Xml.XmlElement)childNode;
					// Post-increment, so the first item is numbered 1. The row then fills nine
					// cells in heading order.
					pdfGenerate.AddToCell2((rowNumber++).ToString());
					pdfGenerate.AddToCell2(itemElement.GetAttribute(StringResources.StringLookup.Get(7002)));
                    pdfGenerate.AddToCell2_Left(itemElement.GetAttribute(StringResources.StringLookup.Get(3204)), 1, 1);
                    pdfGenerate.AddToCell2(itemElement.GetAttribute(StringResources.StringLookup.Get(10420)), 0, StringResources.StringLookup.Get(2922), 1, 1);
                    pdfGenerate.AddToCell2(itemElement.GetAttribute(StringResources.StringLookup.Get(3808)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringLookup.Get(3820))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringLookup.Get(4566))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringLookup.Get(4580))), 1, 1);
                    // The detail amount comes from a child node of the item, not from an attribute
                    // on the item itself.
                    System.Xml.XmlNode detailNode = childNode.SelectSingleNode(StringResources.StringLookup.Get(8558));
					System.Xml.XmlElement detailElement= (System.Xml.XmlElement)detailNode;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute(StringResources.StringLookup.Get(8572))), 1, 1);
                    // An empty attribute is replaced by a lookup fallback string before parsing;
                    // Convert.ToDecimal parses with the current culture and throws FormatException
                    // on non-numeric text.
                    totalAmount += Convert.ToDecimal(itemElement.GetAttribute(StringResources.StringLookup.Get(4580)) == "" ? StringResources.StringLookup.Get(510) : itemElement.GetAttribute(StringResources.StringLookup.Get(4580)));
                    totalDetailAmount += Convert.ToDecimal(detailElement.GetAttribute(StringResources.StringLookup.Get(8572)) == "" ? StringResources.StringLookup.Get(510) : detailElement.GetAttribute(StringResources.StringLookup.Get(8572)));
				}
			}
		}	
		
		//措施项目费
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteMeasureItems(System.Xml.XmlNode parentNode, PDFGenerate pdfGenerate)
		{
			// Same walk as WritePartItems, but each group's detail subtotal is summed from its
			// items into measureGroupAmount, not read from a group attribute.
			foreach(System.Xml.XmlNode childNode in parentNode.ChildNodes )
			{
                if (childNode.LocalName == StringResources.StringLookup.Get(6968))
				{
					if (itemCount > 0)
					{
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(StringResources.StringLookup.Get(10408), 1, 2);
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(groupAmount), 1, 1);
						// Rounds the detail amounts summed for the group that is closing, before
						// the counter is cleared below.
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(measureGroupAmount,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
					}
					System.Xml.XmlElement groupElement = (System.Xml.XmlElement)childNode;
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(groupElement.GetAttribute(StringResources.StringLookup.Get(7002)) + StringResources.StringLookup.Get(2916) + groupElement.GetAttribute(StringResources.StringLookup.Get(3204)), 1, 2);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					// Right-aligned empty cells keep the title row at nine columns: 2 + 2 + 3 + 2.
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					// This must run before the recursion below, or the new group's sum would
					// include the previous group's items.
					measureGroupAmount = 0;	//这个分部费用先清0
					groupAmount=groupElement.GetAttribute(StringResources.StringLookup.Get(4580));
                    // Same pending-subtotal flag as in the part walk; WriteFbfx writes the last
                    // measure group's subtotal after this method returns.
                    itemCount = childNode.SelectNodes(StringResources.StringLookup.Get(7014)).Count;
                    WriteMeasureItems(childNode, pdfGenerate);
				}
                else if (childNode.LocalName == StringResources.StringLookup.Get(7014))
				{
					System.Xml.XmlElement itemElement= (System.Xml.XmlElement)childNode;
					pdfGenerate.AddToCell2((rowNumber++).ToString());
					pdfGenerate.AddToCell2(itemElement.GetAttribute(StringResources.StringLookup.Get(7002)));
                    pdfGenerate.AddToCell2_Left(itemElement.GetAttribute(StringResources.StringLookup.Get(3204)), 1, 1);
                    pdfGenerate.AddToCell2(itemElement.GetAttribute(StringResources.StringLookup.Get(10420)), 0, StringResources.StringLookup.Get(2922), 1, 1);
                    pdfGenerate.AddToCell2(itemElement.GetAttribute(StringResources.StringLookup.Get(3808)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringLookup.Get(3820))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringLookup.Get(4566))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringLookup.Get(4580))), 1, 1);
                    System.Xml.XmlNode detailNode = childNode.SelectSingleNode(StringResources.StringLookup.Get(8558));
					System.Xml.XmlElement detailElement= (System.Xml.XmlElement)detailNode;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute(StringResources.StringLookup.Get(8572))), 1, 1);
                    totalAmount += Convert.ToDecimal(itemElement.GetAttribute(StringResources.StringLookup.Get(4580)) == "" ? StringResources.StringLookup.Get(510) : itemElement.GetAttribute(StringResources.StringLookup.Get(4580)));
                    totalDetailAmount += Convert.ToDecimal(detailElement.GetAttribute(StringResources.StringLookup.Get(8572)) == "" ? StringResources.StringLookup.Get(510) : detailElement.GetAttribute(StringResources.StringLookup.Get(8572)));
					
                    // The same detail value goes into the grand total above and into this group's
                    // subtotal, so the group subtotals and the grand total add up from the same
                    // figures.
                    measureGroupAmount += Convert.ToDecimal(detailElement.GetAttribute(StringResources.StringLookup.Get(8572)) == "" ? StringResources.StringLookup.Get(510) : detailElement.GetAttribute(StringResources.StringLookup.Get(8572)));
				}
			}
		}	

	}
}
