/*
 * Builds one PDF section of a report with iTextSharp: a title, a caption line and a nine-column
 * table whose rows come from XML nodes in globalCache. WriteFbfx is the entry point. It creates
 * the section, gets the header row from CreateTable and resets the shared static counters. It then
 * calls WriteRows on up to three nodes and appends a totals row. WriteRows walks a node's
 * children, recursing into group elements and turning every other element into one data row while
 * adding two of its attributes to the running totals. Cells are appended through pdfGenerate in
 * order, so each row must fill exactly nine columns.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports
{
	public partial class FbfxReportWriter
	{
		/// <summary>
		/// Row counter shared between WriteRows calls; being static, WriteFbfx sets it back to 1
		/// before each pass it wants numbered from one.
		/// </summary>
		private static int rowNumber = 1;

		/// <summary>
		/// Running sum of one decimal attribute over every data row written in the current
		/// WriteFbfx call, including rows nested inside groups.
		/// </summary>
		private static decimal totalAmount;

		/// <summary>
		/// Running sum of a second decimal attribute, kept and reset alongside totalAmount.
		/// </summary>
		private static decimal totalEstimate;

        /// <summary>
        /// Builds the header row. Widths 1,3,4,2,1,2,2,2,2 give nine columns; six single header
        /// cells fill the first six, and a nested three-column table spanning the last three adds a
        /// title row over three sub-headers. Cells are added through pdfGenerate rather than to the
        /// returned table, so the order of these calls fixes the header order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            float[] array = new float[9] { 1f, 3f, 4f, 2f, 1f, 2f, 2f, 2f, 2f };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(9, array);
            pdfPTable.HeaderRows = 1;
            PdfPCell cell = pdfGenerate.AddToCell2(StringResources.StringTable.GetString(8));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(1900));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(1608));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(142832));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(1912));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(140780));
            array = new float[3] { 2f, 2f, 2f };
            PdfPTable innerTable = pdfGenerate.CreatePDFTable(array);
            innerTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(140790), 1, 3));
            innerTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(134034)));
            innerTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(132332)));
            innerTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(143034)));
            // The third argument is the column span: 6 single cells plus this span of 3 make up
            // the nine columns.
            pdfGenerate.AddToCell2(innerTable, 1, 3);
            return pdfPTable;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFbfx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(142890), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(142890)), section);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(134));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = CreateTable(pdfGenerate, globalCache);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            // Statics persist between calls, so totals and numbering are cleared before any row is
            // written.
            totalAmount = default(decimal);
            totalEstimate = default(decimal);
            rowNumber = 1;
            XmlNode node = globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.GetString(142944));
            WriteRows(pdfGenerate, node);
            // Numbering restarts for the second node; the optional third node below gets no reset,
            // so its rows continue from where the second node's rows stopped.
            rowNumber = 1;
            node = globalCache.ReadNode_Temp(StringResources.StringTable.GetString(142966));
            WriteRows(pdfGenerate, node);
            node = globalCache.ReadNode_Temp(StringResources.StringTable.GetString(241822));
            // Only this node is checked for null and skipped when absent.
            if (node != null)
            {
                WriteRows(pdfGenerate, node);
            }
            // Totals row: a label spanning 7 columns plus the two sums fills 7+1+1 = 9 columns.
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(5256), 1, 7);
            // Sums are kept unrounded and rounded only here, to two places with midpoints away
            // from zero, so 12.345 shows as 12.35 and -12.345 as -12.35.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalEstimate, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table joins the section only after every row, totals included, has been
            // appended.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Writes each child of parentNode as table rows. The foreach casts every child to
        /// XmlElement, so a text or comment child throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteRows(PDFGenerate pdfGenerate, XmlNode parentNode)
        {
            foreach (XmlElement xmlElement in parentNode.ChildNodes)
            {
                // Group element: emits a labelled row (2 blank, the label spanning 2, then 5 blank
                // = 9 columns), recurses into its children, then emits a closing row of the same
                // shape. The group itself adds nothing to the totals or the row number.
                if (StringResources.StringTable.GetString(142998).Equals(xmlElement.LocalName))
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(2370)), 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    WriteRows(pdfGenerate, xmlElement);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(StringResources.StringTable.GetString(143022), 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    continue;
                }
                // An empty or absent attribute is replaced by a fixed string-table value before
                // conversion; any other non-numeric text makes Convert.ToDecimal throw.
                totalAmount += Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringTable.GetString(158778)) == "") ? StringResources.StringTable.GetString(2130) : xmlElement.GetAttribute(StringResources.StringTable.GetString(158778)));
                totalEstimate += Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringTable.GetString(143932)) == "") ? StringResources.StringTable.GetString(2130) : xmlElement.GetAttribute(StringResources.StringTable.GetString(143932)));
                // Post-increment prints the current number and advances the shared counter, so
                // numbering runs on across nested groups.
                pdfGenerate.AddToCell2((rowNumber++).ToString());
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(1900)));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(1608)), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(135052)), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(1912)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(140780))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(134034))), 1, 1);
                // These last two columns show the same two attributes that were summed above, so
                // the displayed row values match what entered the totals.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(158778))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(143932))), 1, 1);
            }
        }
	}
}
