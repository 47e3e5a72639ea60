/*
 * Builds a PDF section that holds a six-column statement table filled from XML nodes read through
 * GlobalCache, in two variants that differ in how the closing total is found. In each class,
 * WriteGFSJ writes a title and a labelled value, calls CreateHeaderTable, fills rows by walking
 * two node trees recursively with AddMainRows and AddPileRows, and then writes a total row and
 * adds the table to the section. The static total field is the state these methods share.
 * PaymentStatementPdf sums it in SumSubItems from a third tree, while PaymentStatementAltPdf adds
 * to it while rows are emitted, filtered by an attribute. Two WriteGFSJ calls of one class running
 * at once would share that field.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Windows.Forms;
using System.Xml;
using PdfWriterDialog;
using System.Runtime.CompilerServices;

namespace PdfReports3
{
    /// <summary>
    /// Variant in which the displayed rows do not feed the total; the total comes from SumSubItems
    /// over a separate node.
    /// </summary>
    public class PaymentStatementPdf
    {
        /// <summary>
        /// Running sum shared by every call of this class; WriteGFSJ zeroes it and SumSubItems adds
        /// to it, so it only holds this statement's value right after a WriteGFSJ pass.
        /// </summary>
        private static Decimal total;

        /// <summary>
        /// Creates the table and writes its heading row, where six cells fill one row of the six
        /// columns. It sets the 9-point font itself rather than relying on whatever font the caller
        /// last chose.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9);
            // Six width weights, one per column; read as relative widths they sum to 17, so the
            // second and third columns each take 5/17 (about 29%) and the first takes 1/17 (about
            // 6%).
            float[] array = new float[6];
            array[0] = 1;
            array[1] = 5;
            array[2] = 5;
            array[3] = 2;
            array[4] = 2;
            array[5] = 2;
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, array);
            // HeaderRows = 1 makes iTextSharp repeat the first row on every page the table runs
            // onto, so the heading cells must be the first six cells added.
            pdfPTable.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(56));
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(64));
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(6614));
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(11982));
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(12084));
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(6852));
            return pdfPTable;
        }

        /// <summary>
        /// Writes the section in a fixed order: title, labelled value, header table, item rows,
        /// total row, and then the table into the section. The total cell must come after
        /// SumSubItems, because that call sets the value it prints.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteGFSJ(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            var section = pdfGenerate.CreateSection(StringResources.StringLookup.FgcKMb7oDK(12008), 1, globalCache.chap);
            // 18 points with style 1 applies to the title paragraph only; the next SetFont
            // restores 9 points for the body.
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringLookup.FgcKMb7oDK(12008)), section);
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9);
            {
                var phrase = pdfGenerate.CreatePhrase(StringResources.StringLookup.FgcKMb7oDK(242));
                var chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
                pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            }
            // The cells below go through pdfGenerate rather than pdfPTable, so they rely on this
            // table being the current one; rows belong between this call and AddInSection.
            PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);
            {
                var node = globalCache.ReadNode(StringResources.StringLookup.FgcKMb7oDK(12182));
                // The reset is needed because total is static and would otherwise carry the
                // previous call's sum into this statement.
                total = 0;
                // Main rows come first and pile rows second, so every row from the first tree
                // precedes any row from the second.
                AddMainRows(pdfGenerate, globalCache, node);
                node = globalCache.ReadNode(StringResources.StringLookup.FgcKMb7oDK(12232));
                AddPileRows(pdfGenerate, globalCache, node);
                {
                    var node2 = globalCache.ReadNode(StringResources.StringLookup.FgcKMb7oDK(8398));
                    // The total is taken from a third node tree, not from the rows just written.
                    SumSubItems(node2);
                    // The total row is a label cell passed 1 and 4, then a blank cell, then the
                    // amount; the alternate class passes 5 and drops the blank cell.
                    pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(344), 1, 4);
                    pdfGenerate.AddToCell2("");
                    // The total is rounded to two places with ties away from zero, so 12.345
                    // becomes 12.35 and -0.125 becomes -0.13. It is then formatted with the
                    // current culture before ConvertJE.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
            }
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Emits one six-cell row per matched child and recurses into that child before moving to
        /// the next sibling, so rows come out depth-first: for A with child B and sibling C, the
        /// order is A, B, C. Recursion stops where the query matches nothing, and a null parentNode
        /// throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddMainRows(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode parentNode)
        {
            var xmlNodeList = parentNode.SelectNodes(StringResources.StringLookup.FgcKMb7oDK(12272));
            foreach (XmlNode node in xmlNodeList)
            {
                // Throws InvalidCastException if the query matches a node that is not an element.
                var xmlElement = (XmlElement)node;
                // GetAttribute returns an empty string for a missing attribute, so absent values
                // reach AddToCell2 and ConvertJE as empty strings rather than raising errors.
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(8498)));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7042)), 1, 1);
                // The fourth column is always blank in these rows.
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7064))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);
                AddMainRows(pdfGenerate, globalCache, node);
            }
        }

        /// <summary>
        /// Uses the same six-cell layout and depth-first recursion as AddMainRows, over the nodes
        /// matched by a different query under the second tree; it leaves total untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddPileRows(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode parentNode)
        {
            var xmlNodeList = parentNode.SelectNodes(StringResources.StringLookup.FgcKMb7oDK(12310));
            foreach (XmlNode node in xmlNodeList)
            {
                var xmlElement = (XmlElement)node;
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(8498)));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7042)), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7064))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);

                AddPileRows(pdfGenerate, globalCache, node);
            }
        }

        /// <summary>
        /// Walks the tree depth-first like the row methods but writes nothing. It adds the amount
        /// of each element whose attribute matches either of two looked-up values. Children are
        /// visited whether or not their parent matched, so a matching child under a non-matching
        /// parent still counts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SumSubItems(XmlNode parentNode)
        {
            var xmlNodeList = parentNode.SelectNodes(StringResources.StringLookup.FgcKMb7oDK(8436));
            foreach (XmlNode node in xmlNodeList)
            {
                var xmlElement = (XmlElement)node;
                if (xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(8462)) == StringResources.StringLookup.FgcKMb7oDK(9576)
                    || xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(8462)) == StringResources.StringLookup.FgcKMb7oDK(12328))
                {
                    // An empty or missing amount is replaced by a looked-up string before
                    // Convert.ToDecimal. Any other non-numeric text throws FormatException, and
                    // parsing follows the current culture.
                    total += Convert.ToDecimal(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)) == "" ? StringResources.StringLookup.FgcKMb7oDK(510) : xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)));
                }
                SumSubItems(node);
            }
        }
    }

    /// <summary>
    /// Variant that builds the total from rows as they are written, so the printed total follows
    /// the displayed rows under its filters. Its fifth heading and its fifth-column formatting
    /// (ConvertFl) differ from PaymentStatementPdf.
    /// </summary>
    public class PaymentStatementAltPdf
    {
        /// <summary>
        /// A static sum separate from PaymentStatementPdf's; WriteGFSJ resets it and both row
        /// methods increase it.
        /// </summary>
        private static Decimal total;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9);
            float[] array = new float[6];
            array[0] = 1;
            array[1] = 5;
            array[2] = 5;
            array[3] = 2;
            array[4] = 2;
            array[5] = 2;
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, array);
            pdfPTable.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(56));
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(64));
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(6614));
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(11982));
            // This heading cell is the only one that differs from the other class's header.
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(11994));
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(6852));
            return pdfPTable;
        }

        /// <summary>
        /// Follows the same order as in PaymentStatementPdf, except that no third tree is read: the
        /// total is complete once both row passes return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteGFSJ(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            var section = pdfGenerate.CreateSection(StringResources.StringLookup.FgcKMb7oDK(12008), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringLookup.FgcKMb7oDK(12008)), section);
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9);
            {
                var phrase = pdfGenerate.CreatePhrase(StringResources.StringLookup.FgcKMb7oDK(242));
                var chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
                pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            }
            PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);
             {
                var node = globalCache.ReadNode(StringResources.StringLookup.FgcKMb7oDK(12182));
                total = 0;
                AddMainRows(pdfGenerate, globalCache, node);
                node = globalCache.ReadNode(StringResources.StringLookup.FgcKMb7oDK(12232));
                AddPileRows(pdfGenerate, globalCache, node);
            }
            // The total row has only two cells here, a label passed 1 and 5 and the amount, in
            // place of the other class's label, blank and amount.
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(344), 1, 5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddMainRows(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode parentNode)
        {
            var xmlNodeList = parentNode.SelectNodes(StringResources.StringLookup.FgcKMb7oDK(12272));
            foreach (XmlNode node in xmlNodeList)
            {
                var xmlElement = (XmlElement)node;
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(8498)));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7042)), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                // This column is formatted with ConvertFl here, not ConvertJE.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7064))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);
                // A main row counts toward total unless its attribute equals the one excluded
                // value.
                if (xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(8462)) != StringResources.StringLookup.FgcKMb7oDK(9576))
                {
                    // Empty amounts are handled the same way as in
                    // PaymentStatementPdf.SumSubItems. Children add in their own recursive call,
                    // so a counted row of 10.50 with a counted child of 4.25 contributes 14.75.
                    total += Convert.ToDecimal(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)) == "" ? StringResources.StringLookup.FgcKMb7oDK(510) : xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)));
                }
                AddMainRows(pdfGenerate, globalCache, node);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddPileRows(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode parentNode)
        {
            var xmlNodeList = parentNode.SelectNodes(StringResources.StringLookup.FgcKMb7oDK(12310));
            foreach (XmlNode node in xmlNodeList)
            {
                var xmlElement = (XmlElement)node;
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(8498)));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7042)), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7064))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);
                // Pile rows, by contrast, count only when the attribute equals one specific value,
                // so other pile rows are shown but not summed.
                if (xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(8462)) == StringResources.StringLookup.FgcKMb7oDK(12328))
                {
                    total += Convert.ToDecimal(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)) == "" ? StringResources.StringLookup.FgcKMb7oDK(510) : xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)));
                }

                AddPileRows(pdfGenerate, globalCache, node);
            }
        }
    }
}
