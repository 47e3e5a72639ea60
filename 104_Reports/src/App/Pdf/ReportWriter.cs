/*
 * Builds one PDF report section: a heading, an intro line made from two cached names, and a
 * six-column table of items read from an XML node in the global cache. CollectItems flattens the
 * nested XML into a list, and WriteJrg walks it, writing a group header when an item's group
 * changes, a subtotal when a group closes, and a grand total at the end. Cells go through
 * AddToCell2 calls on the shared PDFGenerate object, not on the returned table, so the table is
 * created before any row and added to the section only after the totals.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
using PdfWriterDialog;
using ResourceStrings;
using System.Collections;
using System.Runtime.CompilerServices;

namespace App.Pdf
{
    #region class ReportWriter
    public class ReportWriter
    {
        /// <summary>
        /// Sets the body font, creates the table and writes its six header cells. The relative
        /// widths 1, 6, 2, 2, 2, 2 sum to 15, so the second column gets 6/15, or 40%, of the row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringTable.Get(1694), 9);
            float[] widths = new float[] { 
				1f, 
				6f, 
				2f, 
				2f, 
				2f, 
				2f };
            PdfPTable pPTable = pdf.CreatePDFTable(6, widths);
            // iTextSharp repeats this one header row at the top of each page the table spans.
            pPTable.HeaderRows = 1;
            pdf.AddToCell2(StringTable.Get(5414));
            pdf.AddToCell2(StringTable.Get(118));
            pdf.AddToCell2(StringTable.Get(2964));
            pdf.AddToCell2(StringTable.Get(74754));
            pdf.AddToCell2(StringTable.Get(74766));
            pdf.AddToCell2(StringTable.Get(2154));
            return pPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteJrg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section sectionJRG = pdfGenerate.CreateSection(StringTable.Get(151076), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.Get(1694), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.Get(151076)), sectionJRG);
            pdfGenerate.SetFont(StringTable.Get(1694), 9);
            Phrase p1 = pdfGenerate.CreatePhrase(StringTable.Get(72428));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDXGCMC + StringTable.Get(2044) + globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, chunk), sectionJRG);

            PdfPTable pdfTableJRG = CreateTable(pdfGenerate);
            XmlNode nodeJRG = globalCache.ReadNode_Temp(StringTable.Get(74796));
            ArrayList arrJrgList = new ArrayList();
            CollectItems(arrJrgList, nodeJRG);
            decimal decTotalB; decTotalB = 0;
            decimal decTotalXJ; decTotalXJ = 0;
            int iNo = 1;
            string strSecCname = "";
            bool bFlag = false;
            XmlNode preNodePare = null;
            foreach (XmlNode nodeOne in arrJrgList)
            {
                XmlNode nodeOnePare = null;
                // An item's group is its parent when that parent's name matches the same string
                // CollectItems uses as the section path. If the grandparent matches too, it wins,
                // so a sub-section's items fall under the outer section.
                if (nodeOne.ParentNode != null && nodeOne.ParentNode.Name == StringTable.Get(74822))
                {
                    if (nodeOne.ParentNode.ParentNode != null && nodeOne.ParentNode.ParentNode.Name == StringTable.Get(74822))
                        nodeOnePare = nodeOne.ParentNode.ParentNode;
                    else
                        nodeOnePare = nodeOne.ParentNode;
                }
                else
                {
                    // Items with no section parent get no group header. Moving from a group to
                    // such items closes that group with its subtotal row first.
                    nodeOnePare = null;
                }
                // Example: items A and B in G1, C with no group, and D in G2 give header G1, A, B,
                // subtotal G1, C, header G2, D, then the G2 subtotal after the loop.
                if (preNodePare != nodeOnePare)
                {
                    preNodePare = nodeOnePare;
                    if (preNodePare != null)
                    {
                        // bFlag is false while no group is open, so no subtotal row is
                        // written ahead of the first header.
                        if (bFlag)
                        {
                            pdfGenerate.AddToCell2(strSecCname + StringTable.Get(2956), 1, 5);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decTotalXJ, 2).ToString()), 1, 1);
                            decTotalXJ = 0;
                        }
                        // The Attributes indexer yields null for a missing attribute, so a group
                        // lacking any of these throws here. Item rows use GetAttribute, which
                        // returns an empty string instead. The header amount is the group's own
                        // attribute, not a sum of its items.
                        pdfGenerate.AddToCell2(preNodePare.Attributes[StringTable.Get(1746)].Value);
                        pdfGenerate.AddToCell2_Left(preNodePare.Attributes[StringTable.Get(1922)].Value, 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(preNodePare.Attributes[StringTable.Get(1996)].Value), 1, 1);
                        strSecCname = preNodePare.Attributes[StringTable.Get(1922)].Value;
                        bFlag = true;
                    }
                    else if (bFlag)
                    {
                        pdfGenerate.AddToCell2(strSecCname + StringTable.Get(2956), 1, 5);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decTotalXJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        decTotalXJ = 0;
                        bFlag = false;
                    }
                }
                XmlElement element = ((XmlElement) nodeOne);
                pdfGenerate.AddToCell2(element.GetAttribute(StringTable.Get(1746)).ToString());
                pdfGenerate.AddToCell2_Left(element.GetAttribute(StringTable.Get(1922)).ToString(), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute(StringTable.Get(2964)).ToString());

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringTable.Get(3518)).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringTable.Get(1988))), 1, 1);

                // An empty amount is swapped for a fallback string before conversion; other
                // non-numeric text makes Convert.ToDecimal throw. Each amount feeds both the group
                // subtotal and the grand total.
                decTotalXJ += Convert.ToDecimal(element.GetAttribute(StringTable.Get(1996)) == ""?StringTable.Get(1930):element.GetAttribute(StringTable.Get(1996)));
                decTotalB += Convert.ToDecimal(element.GetAttribute(StringTable.Get(1996)) == ""?StringTable.Get(1930):element.GetAttribute(StringTable.Get(1996)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringTable.Get(1996))), 1, 1);
                iNo++;
            }
            // Closes the group the list ended in; a trailing ungrouped item would already have
            // closed it.
            if (preNodePare != null)
            {
                pdfGenerate.AddToCell2(preNodePare.Attributes[StringTable.Get(1922)].Value + StringTable.Get(2956), 1, 5);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decTotalXJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            }
            // Grand total over every item, grouped or not, rounded to two places with halves away
            // from zero, so 10.005 becomes 10.01.
            pdfGenerate.AddToCell2(StringTable.Get(1896), 1, 5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decTotalB, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(pdfTableJRG, sectionJRG);
            pdfGenerate.NewSectionPage(sectionJRG);
        }

        /// <summary>
        /// Each child section's items are appended, recursively, before the node's own direct
        /// items. For a node holding sub-section S and items X and Y, the list is S's items, then
        /// X, then Y.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CollectItems(ArrayList items ,XmlNode node)
        {
            foreach (XmlNode childSection in node.SelectNodes(StringTable.Get(74822)))
            {
                CollectItems(items, childSection);
            }
            foreach (XmlNode item in node.SelectNodes(StringTable.Get(74838)))
            {
                items.Add(item);
            }
        }
    }
    #endregion
}
