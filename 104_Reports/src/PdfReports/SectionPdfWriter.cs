/*
 * Builds one PDF report section: a title, a project line, and an 11-column table whose rows come
 * from XML held in the cache, followed by a totals row. WriteSection first clears four static
 * decimal totals and builds the header with CreateHeaderTable. It then writes rows from two
 * sources: a recursive walk of a node tree through WriteChildRows, and a flat XPath node list.
 * Both add into the same statics. Items with detail children get amounts summed from rate times
 * quantity and rounded per item, while items without them use their own stored amounts, and the
 * totals row is written last from the statics.
 */
namespace PdfReports
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using System;
    using System.Runtime.CompilerServices;
    using System.Xml;
    
    public class SectionPdfWriter
    {
        /// <summary>
        /// Running total of each item's attribute that is printed in the eighth column; it is added
        /// unrounded and rounded only when the totals row is written.
        /// </summary>
        public static decimal hjAll;

        /// <summary>
        /// Running total of the first computed amount column; per item it receives either the
        /// item's stored value unrounded or its detail sum rounded to two places.
        /// </summary>
        public static decimal JafAll;
        
        /// <summary>
        /// Same accumulation as JafAll, for the second computed amount column.
        /// </summary>
        public static decimal Xxse;
        
        /// <summary>
        /// Same accumulation for the third computed amount column; all four fields are static, so
        /// they keep their values between calls until WriteSection clears them.
        /// </summary>
        public static decimal TotalTertiary;

        /// <summary>
        /// Builds the table and its single header row: six plain cells, then a nested five-column
        /// block, giving 1+1+1+1+1+1+5 = 11 columns to match the widths.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate pdf)
        { 
            pdf.SetFont(global::StringResources.StringTable.GetString(0), 9);
            // Relative widths for 11 columns, summing to 23; the last five equal widths of 2 sit
            // under the nested header block and line up with its five equal columns.
            float[] widths = new float[11] {1,3,3,3,1,2,2,2,2,2,2};
            iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(11, widths);
            // iTextSharp repeats the first row on every page the table spills onto; because the
            // whole header, nested table included, is one row, a count of 1 repeats all of it.
            table.HeaderRows = 1;
            pdf.AddToCell2(global::StringResources.StringTable.GetString(8));
            pdf.AddToCell2(global::StringResources.StringTable.GetString(1900));
            pdf.AddToCell2(global::StringResources.StringTable.GetString(1608));
            pdf.AddToCell2(global::StringResources.StringTable.GetString(142832));
            pdf.AddToCell2(global::StringResources.StringTable.GetString(144826));
            pdf.AddToCell2(global::StringResources.StringTable.GetString(140780));
            // The array is reused for the nested block's five equal columns.
            widths = new float[5] {2,2,2,2,2};
            iTextSharp.text.pdf.PdfPTable subTable = pdf.CreatePDFTable(widths);
            // Read as row span then column span, these cells fill a 5-column grid: a top cell
            // across all 5, then two cells spanning 2 rows beside a 3-wide cell, then three single
            // cells that land in columns 3 to 5 because columns 1 and 2 are still held by the row
            // spans.
            subTable.AddCell(pdf.CreateCell2(global::StringResources.StringTable.GetString(140790), 1, 5));
            subTable.AddCell(pdf.CreateCell2(global::StringResources.StringTable.GetString(134034), 2, 1));
            subTable.AddCell(pdf.CreateCell2(global::StringResources.StringTable.GetString(132332), 2, 1));
            subTable.AddCell(pdf.CreateCell2(global::StringResources.StringTable.GetString(148238), 1, 3));
            subTable.AddCell(pdf.CreateCell2(global::StringResources.StringTable.GetString(141530)));
            subTable.AddCell(pdf.CreateCell2(global::StringResources.StringTable.GetString(149216)));
            subTable.AddCell(pdf.CreateCell2(global::StringResources.StringTable.GetString(148270)));
            // Placed as one cell spanning 5 columns, which completes the 11-column header row.
            pdf.AddToCell2(subTable, 1, 5);
            return table;
        }

        /// <summary>
        /// Writes the whole section through pdfGenerate, with globalCache supplying the chapter,
        /// project strings and XML. The table is filled in a fixed order: header, tree rows,
        /// flat-list rows, totals row, and only then is it added to the section.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSection(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, global::PdfWriterDialog.GlobalCache globalCache)
        { 
            // Clearing the statics first is required because WriteChildRows and the loop below
            // only add to them; without it a second call would print totals that include the
            // previous report's amounts.
            SectionPdfWriter.hjAll = default(decimal);
            SectionPdfWriter.JafAll = default(decimal);
            SectionPdfWriter.Xxse = default(decimal);
            SectionPdfWriter.TotalTertiary = default(decimal);
		    iTextSharp.text.Section section = pdfGenerate.CreateSection(global::StringResources.StringTable.GetString(149276), 1, globalCache.chap);
		    // The larger font is set only for the heading paragraph and set back to size 9
		    // straight after, so the project line and every table cell use the smaller font.
		    pdfGenerate.SetFont(global::StringResources.StringTable.GetString(0), 18, 1);
		    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, global::StringResources.StringTable.GetString(243008)), section);
		    pdfGenerate.SetFont(global::StringResources.StringTable.GetString(0), 9);
		    iTextSharp.text.Phrase projectPhrase = pdfGenerate.CreatePhrase(global::StringResources.StringTable.GetString(134));
		    // The project text joins two cache strings around a separator taken from the string
		    // table.
		    iTextSharp.text.Chunk projectChunk = pdfGenerate.CreateChunk((globalCache.strXMMC + global::StringResources.StringTable.GetString(148652)) + globalCache.strDwgcMC);
		    pdfGenerate.AddInSection(pdfGenerate.AddChunk(projectPhrase, projectChunk), section);
		    // Created before either row writer runs, so their cells follow the header row.
		    iTextSharp.text.pdf.PdfPTable table = SectionPdfWriter.CreateHeaderTable(pdfGenerate);
		    System.Xml.XmlNode rootNode = globalCache.ReadNode_Temp(global::StringResources.StringTable.GetString(2226));
		    System.Collections.ArrayList rows = new System.Collections.ArrayList();
		    // Tree rows are written before the flat-list rows below, so they come first in the
		    // table; both kinds add into the same statics.
		    SectionPdfWriter.WriteChildRows(pdfGenerate, globalCache, rows, rootNode);
		    // Second source of items: every node matching this XPath in the cache document, each
		    // giving one item row plus one row per detail child.
		    System.Xml.XmlNodeList itemNodes = globalCache.doc_temp.SelectNodes(global::StringResources.StringTable.GetString(144872));
		    for (int i = 0; i < itemNodes.Count; i++)
		    { 
                // Per-item sums, declared inside the loop so one item's amounts never carry into
                // the next.
                decimal jafSum; 
                jafSum = default(decimal);
			    decimal xxseSum; 
                xxseSum = default(decimal);
			    decimal tertiarySum; 
                tertiarySum = default(decimal);
			    System.Xml.XmlNode itemNode = itemNodes[i];
			    System.Xml.XmlElement itemElement = ((System.Xml.XmlElement)(itemNode));
			    // Five text cells open the item row; with the six right-aligned cells written
			    // after the amounts, each item row comes to exactly 11 cells.
			    pdfGenerate.AddToCell2(itemElement.GetAttribute(global::StringResources.StringTable.GetString(196)));
			    pdfGenerate.AddToCell2(itemElement.GetAttribute(global::StringResources.StringTable.GetString(124752)));
			    pdfGenerate.AddToCell2_Left(itemElement.GetAttribute(global::StringResources.StringTable.GetString(216)), 1, 1);
			    pdfGenerate.AddToCell2_Left(itemElement.GetAttribute(global::StringResources.StringTable.GetString(1836)), 1, 1);
			    pdfGenerate.AddToCell2(itemElement.GetAttribute(global::StringResources.StringTable.GetString(236)));
			    // GetAttribute returns an empty string for a missing attribute, so missing and
			    // empty both take the table fallback; any other non-numeric text makes
			    // Convert.ToDecimal throw, and parsing follows the current culture's number
			    // format.
			    decimal quantity = System.Convert.ToDecimal(((itemElement.GetAttribute(global::StringResources.StringTable.GetString(252)) == "") ? global::StringResources.StringTable.GetString(2130) : itemElement.GetAttribute(global::StringResources.StringTable.GetString(252))));
			    System.Xml.XmlNodeList detailNodes = itemNode.SelectNodes(global::StringResources.StringTable.GetString(148372));
			    // Without detail children, the item's three stored amounts are taken as they are
			    // and added to the totals unrounded, although the row prints them rounded.
			    if ((detailNodes.Count == 0))
			    { 
				    jafSum = System.Convert.ToDecimal(((itemElement.GetAttribute(global::StringResources.StringTable.GetString(160080)) == "") ? global::StringResources.StringTable.GetString(2130) : itemElement.GetAttribute(global::StringResources.StringTable.GetString(160080))));
				    xxseSum = System.Convert.ToDecimal(((itemElement.GetAttribute(global::StringResources.StringTable.GetString(160106)) == "") ? global::StringResources.StringTable.GetString(2130) : itemElement.GetAttribute(global::StringResources.StringTable.GetString(160106))));
				    tertiarySum = System.Convert.ToDecimal(((itemElement.GetAttribute(global::StringResources.StringTable.GetString(160118)) == "") ? global::StringResources.StringTable.GetString(2130) : itemElement.GetAttribute(global::StringResources.StringTable.GetString(160118))));
				    SectionPdfWriter.JafAll = (SectionPdfWriter.JafAll + jafSum);
				    SectionPdfWriter.Xxse = (SectionPdfWriter.Xxse + xxseSum);
				    SectionPdfWriter.TotalTertiary = (SectionPdfWriter.TotalTertiary + tertiarySum);
			    }
			    else
			    { 
				    // With detail children, each amount is the sum of rate times that detail's own
				    // quantity: details (rate 1.5, qty 2) and (rate 0.25, qty 3) give 3 + 0.75 =
				    // 3.75.
				    foreach (System.Xml.XmlNode detailNode in detailNodes)
				    { 
					    System.Xml.XmlElement detailElement = ((System.Xml.XmlElement)(detailNode));
					    decimal jafRate = System.Convert.ToDecimal(((detailElement.GetAttribute(global::StringResources.StringTable.GetString(148410)) == "") ? global::StringResources.StringTable.GetString(2130) : detailElement.GetAttribute(global::StringResources.StringTable.GetString(148410))));
					    decimal xxseRate = System.Convert.ToDecimal(((detailElement.GetAttribute(global::StringResources.StringTable.GetString(5726)) == "") ? global::StringResources.StringTable.GetString(2130) : detailElement.GetAttribute(global::StringResources.StringTable.GetString(5726))));
					    decimal tertiaryRate = System.Convert.ToDecimal(((detailElement.GetAttribute(global::StringResources.StringTable.GetString(62468)) == "") ? global::StringResources.StringTable.GetString(2130) : detailElement.GetAttribute(global::StringResources.StringTable.GetString(62468))));
					    decimal detailQuantity = System.Convert.ToDecimal(((detailElement.GetAttribute(global::StringResources.StringTable.GetString(252)) == "") ? global::StringResources.StringTable.GetString(2130) : detailElement.GetAttribute(global::StringResources.StringTable.GetString(252))));
					    jafSum = (jafSum + (jafRate * detailQuantity));
					    xxseSum = (xxseSum + (xxseRate * detailQuantity));
					    tertiarySum = (tertiarySum + (tertiaryRate * detailQuantity));
				    }
				    // Each item's sum is rounded to two places before it joins the total, so the
				    // total equals the sum of the printed item amounts; AwayFromZero turns 2.345
				    // into 2.35, where banker's rounding would give 2.34.
				    SectionPdfWriter.JafAll = (SectionPdfWriter.JafAll + System.Math.Round(jafSum, 2, System.MidpointRounding.AwayFromZero));
				    SectionPdfWriter.Xxse = (SectionPdfWriter.Xxse + System.Math.Round(xxseSum, 2, System.MidpointRounding.AwayFromZero));
				    SectionPdfWriter.TotalTertiary = (SectionPdfWriter.TotalTertiary + System.Math.Round(tertiarySum, 2, System.MidpointRounding.AwayFromZero));
			    }
			    // hjAll takes the item's attribute unrounded; the same attribute is printed
			    // unchanged in the eighth column.
			    SectionPdfWriter.hjAll = (SectionPdfWriter.hjAll + System.Convert.ToDecimal(((itemElement.GetAttribute(global::StringResources.StringTable.GetString(2252)) == "") ? global::StringResources.StringTable.GetString(2130) : itemElement.GetAttribute(global::StringResources.StringTable.GetString(2252)))));
			    // The three computed amounts below are rounded with the same rule used for the
			    // totals, so the printed figures match what was accumulated for detailed items.
			    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(itemElement.GetAttribute(global::StringResources.StringTable.GetString(252))), 1, 1);
			    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(itemElement.GetAttribute(global::StringResources.StringTable.GetString(2578))), 1, 1);
			    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(itemElement.GetAttribute(global::StringResources.StringTable.GetString(2252))), 1, 1);
			    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(jafSum, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
			    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(xxseSum, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
			    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(tertiarySum, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
			    // This uses the same XPath as the detail list above, so every detail that fed the
			    // item's sums is also printed as a sub-row beneath it.
			    foreach (System.Xml.XmlNode subNode in itemNode.SelectNodes(global::StringResources.StringTable.GetString(148372)))
			    { 
				    System.Xml.XmlElement subElement = ((System.Xml.XmlElement)(subNode));
				    // Sub-rows leave the first and fourth columns blank but still issue 11 cells,
				    // which keeps the grid aligned.
				    pdfGenerate.AddToCell2("");
				    pdfGenerate.AddToCell2(subElement.GetAttribute(global::StringResources.StringTable.GetString(6072)));
				    pdfGenerate.AddToCell2_Left(subElement.GetAttribute(global::StringResources.StringTable.GetString(216)), 1, 1);
				    pdfGenerate.AddToCell2("");
				    pdfGenerate.AddToCell2(subElement.GetAttribute(global::StringResources.StringTable.GetString(236)));
				    // quantity is reassigned for each sub-row, and all three rates multiply it,
				    // matching the products summed above.
				    quantity = System.Convert.ToDecimal(((subElement.GetAttribute(global::StringResources.StringTable.GetString(252)) == "") ? global::StringResources.StringTable.GetString(2130) : subElement.GetAttribute(global::StringResources.StringTable.GetString(252))));
				    decimal subJafRate = System.Convert.ToDecimal(((subElement.GetAttribute(global::StringResources.StringTable.GetString(148410)) == "") ? global::StringResources.StringTable.GetString(2130) : subElement.GetAttribute(global::StringResources.StringTable.GetString(148410))));
				    decimal subXxseRate = System.Convert.ToDecimal(((subElement.GetAttribute(global::StringResources.StringTable.GetString(5726)) == "") ? global::StringResources.StringTable.GetString(2130) : subElement.GetAttribute(global::StringResources.StringTable.GetString(5726))));
				    decimal subTertiaryRate = System.Convert.ToDecimal(((subElement.GetAttribute(global::StringResources.StringTable.GetString(62468)) == "") ? global::StringResources.StringTable.GetString(2130) : subElement.GetAttribute(global::StringResources.StringTable.GetString(62468))));
				    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subElement.GetAttribute(global::StringResources.StringTable.GetString(252))), 1, 1);
				    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subElement.GetAttribute(global::StringResources.StringTable.GetString(244))), 1, 1);
				    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subElement.GetAttribute(global::StringResources.StringTable.GetString(260))), 1, 1);
				    // Each sub-row amount is rounded on its own, so the printed sub-rows need not
				    // add up to the item figure: two details with a product of 0.005 each show
				    // 0.01 and 0.01, while the item shows 0.01.
				    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round((subJafRate * quantity), 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
				    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round((subXxseRate * quantity), 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
				    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round((subTertiaryRate * quantity), 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
			    }
		    }
		    // The totals row is a label cell at (1, 7) followed by four amounts, making 11
		    // columns, so each total sits under the column it sums, from the eighth to the
		    // eleventh; by now the statics hold both tree and flat-list items.
		    pdfGenerate.AddToCell2(global::StringResources.StringTable.GetString(148432), 1, 7);
		    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(SectionPdfWriter.hjAll, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
		    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(SectionPdfWriter.JafAll, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
		    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(SectionPdfWriter.Xxse, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
		    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(SectionPdfWriter.TotalTertiary, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
		    // The table is added only after the totals row, so the section receives it complete.
		    pdfGenerate.AddInSection(table, section);
		    pdfGenerate.NewSectionPage(section);
		    return;
        }

        /// <summary>
        /// Walks parent's direct children in document order, recursing into group elements, so
        /// nested groups at any depth are flattened into consecutive table rows. Group rows only
        /// print stored values and add nothing to the statics. Item elements are handled as in
        /// WriteSection's loop and add to the same four totals, and children with any other local
        /// name are skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteChildRows(Alvorio.ZTB.Core.PDFGenerate pdf, global::PdfWriterDialog.GlobalCache cache, System.Collections.ArrayList rows, System.Xml.XmlNode parent)
        { 
            for (int i = 0; i < parent.ChildNodes.Count; i = (i + 1))
            { 
                System.Xml.XmlNode child = parent.ChildNodes[i];
                // Matching on LocalName ignores any namespace prefix; text and comment nodes do
                // not match and are passed over.
                if ((child.LocalName == global::StringResources.StringTable.GetString(2024)))
                { 
                    System.Xml.XmlElement groupElement = ((System.Xml.XmlElement)(child));
                    // A group row is a blank cell, two text cells and four blanks, then four
                    // right-aligned stored values, 11 cells in all; these values are printed but
                    // never summed.
                    pdf.AddToCell2("");
                    pdf.AddToCell2(groupElement.GetAttribute(global::StringResources.StringTable.GetString(196)));
                    pdf.AddToCell2_Left(groupElement.GetAttribute(global::StringResources.StringTable.GetString(216)), 1, 1);
                    pdf.AddToCell2("");
                    pdf.AddToCell2("");
                    pdf.AddToCell2("");
                    pdf.AddToCell2("");
                    pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(groupElement.GetAttribute(global::StringResources.StringTable.GetString(2362))), 1, 1);
                    pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(groupElement.GetAttribute(global::StringResources.StringTable.GetString(148410))), 1, 1);
                    pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(groupElement.GetAttribute(global::StringResources.StringTable.GetString(5726))), 1, 1);
                    pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(groupElement.GetAttribute(global::StringResources.StringTable.GetString(62468))), 1, 1);
                    // The recursion runs after the group's own row, so each group row comes before
                    // the rows of its members.
                    SectionPdfWriter.WriteChildRows(pdf, cache, rows, child);
                } 
                else if ((child.LocalName == global::StringResources.StringTable.GetString(132392))) {
                    decimal quantity; 
                    quantity = default(decimal);
			        decimal jafSum; 
                    jafSum = default(decimal);
			        decimal xxseSum; 
                    xxseSum = default(decimal);
			        decimal tertiarySum; 
                    tertiarySum = default(decimal);
			        // Handled like items in WriteSection, except that the second column comes from
			        // a different attribute and details are selected by a different XPath; changes
			        // to the amount rules have to be made in both places for the totals to stay
			        // consistent.
			        System.Xml.XmlElement itemElement = ((System.Xml.XmlElement)(child));
			        pdf.AddToCell2(itemElement.GetAttribute(global::StringResources.StringTable.GetString(196)));
			        pdf.AddToCell2(itemElement.GetAttribute(global::StringResources.StringTable.GetString(133156)));
			        pdf.AddToCell2_Left(itemElement.GetAttribute(global::StringResources.StringTable.GetString(216)), 1, 1);
			        pdf.AddToCell2_Left(itemElement.GetAttribute(global::StringResources.StringTable.GetString(1836)), 1, 1);
			        pdf.AddToCell2(itemElement.GetAttribute(global::StringResources.StringTable.GetString(236)));
			        quantity = System.Convert.ToDecimal(((itemElement.GetAttribute(global::StringResources.StringTable.GetString(252)) == "") ? global::StringResources.StringTable.GetString(2130) : itemElement.GetAttribute(global::StringResources.StringTable.GetString(252))));
			        System.Xml.XmlNodeList detailNodes = child.SelectNodes(global::StringResources.StringTable.GetString(7374));
			        // As in WriteSection, the stored amounts are added unrounded when the item has
			        // no detail children.
			        if ((detailNodes.Count == 0))
			        { 
				        jafSum = System.Convert.ToDecimal(((itemElement.GetAttribute(global::StringResources.StringTable.GetString(160080)) == "") ? global::StringResources.StringTable.GetString(2130) : itemElement.GetAttribute(global::StringResources.StringTable.GetString(160080))));
				        xxseSum = System.Convert.ToDecimal(((itemElement.GetAttribute(global::StringResources.StringTable.GetString(160106)) == "") ? global::StringResources.StringTable.GetString(2130) : itemElement.GetAttribute(global::StringResources.StringTable.GetString(160106))));
				        tertiarySum = System.Convert.ToDecimal(((itemElement.GetAttribute(global::StringResources.StringTable.GetString(160118)) == "") ? global::StringResources.StringTable.GetString(2130) : itemElement.GetAttribute(global::StringResources.StringTable.GetString(160118))));
				        SectionPdfWriter.JafAll = (SectionPdfWriter.JafAll + jafSum);
				        SectionPdfWriter.Xxse = (SectionPdfWriter.Xxse + xxseSum);
				        SectionPdfWriter.TotalTertiary = (SectionPdfWriter.TotalTertiary + tertiarySum);
			        }
			        else
			        { 
				        // Each detail adds rate times its own quantity to the three per-item sums.
				        foreach (System.Xml.XmlNode detailNode in detailNodes)
				        { 
					        System.Xml.XmlElement detailElement = ((System.Xml.XmlElement)(detailNode));
					        decimal jafRate = System.Convert.ToDecimal(((detailElement.GetAttribute(global::StringResources.StringTable.GetString(148410)) == "") ? global::StringResources.StringTable.GetString(2130) : detailElement.GetAttribute(global::StringResources.StringTable.GetString(148410))));
					        decimal xxseRate = System.Convert.ToDecimal(((detailElement.GetAttribute(global::StringResources.StringTable.GetString(5726)) == "") ? global::StringResources.StringTable.GetString(2130) : detailElement.GetAttribute(global::StringResources.StringTable.GetString(5726))));
					        decimal tertiaryRate = System.Convert.ToDecimal(((detailElement.GetAttribute(global::StringResources.StringTable.GetString(62468)) == "") ? global::StringResources.StringTable.GetString(2130) : detailElement.GetAttribute(global::StringResources.StringTable.GetString(62468))));
					        decimal detailQuantity = System.Convert.ToDecimal(((detailElement.GetAttribute(global::StringResources.StringTable.GetString(252)) == "") ? global::StringResources.StringTable.GetString(2130) : detailElement.GetAttribute(global::StringResources.StringTable.GetString(252))));
					        jafSum = (jafSum + (jafRate * detailQuantity));
					        xxseSum = (xxseSum + (xxseRate * detailQuantity));
					        tertiarySum = (tertiarySum + (tertiaryRate * detailQuantity));
				        }
				        // Rounded per item before adding, so for detailed items the totals row
				        // matches the sum of the printed item amounts.
				        SectionPdfWriter.JafAll = (SectionPdfWriter.JafAll + System.Math.Round(jafSum, 2, System.MidpointRounding.AwayFromZero));
				        SectionPdfWriter.Xxse = (SectionPdfWriter.Xxse + System.Math.Round(xxseSum, 2, System.MidpointRounding.AwayFromZero));
				        SectionPdfWriter.TotalTertiary = (SectionPdfWriter.TotalTertiary + System.Math.Round(tertiarySum, 2, System.MidpointRounding.AwayFromZero));
			        }
			        // hjAll adds the item's eighth-column attribute unrounded, just as in
			        // WriteSection.
			        SectionPdfWriter.hjAll = (SectionPdfWriter.hjAll + System.Convert.ToDecimal(((itemElement.GetAttribute(global::StringResources.StringTable.GetString(2252)) == "") ? global::StringResources.StringTable.GetString(2130) : itemElement.GetAttribute(global::StringResources.StringTable.GetString(2252)))));
			        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(itemElement.GetAttribute(global::StringResources.StringTable.GetString(252))), 1, 1);
			        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(itemElement.GetAttribute(global::StringResources.StringTable.GetString(2578))), 1, 1);
			        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(itemElement.GetAttribute(global::StringResources.StringTable.GetString(2252))), 1, 1);
			        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(jafSum, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
			        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(xxseSum, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
			        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(tertiarySum, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
			        // Same XPath as detailNodes, so each summed detail gets a sub-row directly
			        // under its item, before the next sibling is processed.
			        foreach (System.Xml.XmlNode subNode in child.SelectNodes(global::StringResources.StringTable.GetString(7374)))
			        { 
				        System.Xml.XmlElement subElement = ((System.Xml.XmlElement)(subNode));
				        pdf.AddToCell2("");
				        pdf.AddToCell2(subElement.GetAttribute(global::StringResources.StringTable.GetString(6072)));
				        pdf.AddToCell2_Left(subElement.GetAttribute(global::StringResources.StringTable.GetString(216)), 1, 1);
				        pdf.AddToCell2("");
				        pdf.AddToCell2(subElement.GetAttribute(global::StringResources.StringTable.GetString(236)));
				        // quantity is reassigned per sub-row, and the sub-row products are rounded
				        // one by one, so they can differ from the item's rounded sum.
				        quantity = System.Convert.ToDecimal(((subElement.GetAttribute(global::StringResources.StringTable.GetString(252)) == "") ? global::StringResources.StringTable.GetString(2130) : subElement.GetAttribute(global::StringResources.StringTable.GetString(252))));
				        decimal subJafRate = System.Convert.ToDecimal(((subElement.GetAttribute(global::StringResources.StringTable.GetString(148410)) == "") ? global::StringResources.StringTable.GetString(2130) : subElement.GetAttribute(global::StringResources.StringTable.GetString(148410))));
				        decimal subXxseRate = System.Convert.ToDecimal(((subElement.GetAttribute(global::StringResources.StringTable.GetString(5726)) == "") ? global::StringResources.StringTable.GetString(2130) : subElement.GetAttribute(global::StringResources.StringTable.GetString(5726))));
				        decimal subTertiaryRate = System.Convert.ToDecimal(((subElement.GetAttribute(global::StringResources.StringTable.GetString(62468)) == "") ? global::StringResources.StringTable.GetString(2130) : subElement.GetAttribute(global::StringResources.StringTable.GetString(62468))));
				        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subElement.GetAttribute(global::StringResources.StringTable.GetString(252))), 1, 1);
				        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subElement.GetAttribute(global::StringResources.StringTable.GetString(244))), 1, 1);
				        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subElement.GetAttribute(global::StringResources.StringTable.GetString(260))), 1, 1);
				        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round((subJafRate * quantity), 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
				        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round((subXxseRate * quantity), 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
				        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round((subTertiaryRate * quantity), 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
			        }
                }
            }
            return;
        }
    }
}
