/*
 * Writes one section of the report: a 16-point heading, two labelled lines and a four-column table
 * of items filled from XML nodes in the GlobalCache. The helpers rely on state kept by the
 * PDFGenerate instance: SetFont governs whatever is added next, and the AddToCell2 variants take
 * no table argument, so cells go into the table i is currently building. The header cells
 * therefore have to be added before any row, and the table joins the section only after every row
 * is in.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace PdfSections
{
    internal class SectionWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateItemTable(PDFGenerate i)
        {
            i.SetFont(Resources.StringLookup.tp(311120), 10f, 1);
            // Relative widths 1:4:2:2 give the columns 1/9, 4/9, 2/9 and 2/9 of the table width.
            float[] widths = new float[4]
            {
                1f,
                4f,
                2f,
                2f
            };
            PdfPTable pdfPTable = i.CreatePDFTable(4, widths);
            // HeaderRows = 1 makes iText repeat the first row on every page the table spans, which
            // is why the four header cells are added right here, before any data.
            pdfPTable.HeaderRows = 1;
            i.AddToCell2(Resources.StringLookup.tp(311128));
            i.AddToCell2(Resources.StringLookup.tp(311136));
            i.AddToCell2(Resources.StringLookup.tp(311148));
            i.AddToCell2(Resources.StringLookup.tp(311166));
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddItemRow(PDFGenerate i, XmlElement node, int intRow)
        {
            // The two trailing values are right-aligned so their digits line up down the column;
            // the description is left-aligned.
            i.AddToCell2(node.GetAttribute(Resources.StringLookup.tp(311188)));
            i.AddToCell2_Left(node.GetAttribute(Resources.StringLookup.tp(311196)), 1, 1);
            i.AddToCell2_Right(node.GetAttribute(Resources.StringLookup.tp(311204)), 1, 1);
            i.AddToCell2_Right(node.GetAttribute(Resources.StringLookup.tp(311212)), 1, 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddSummaryRow(PDFGenerate i, XmlElement node, int intRow)
        {
            // The label's 1, 2 arguments differ from the 1, 1 on the value cells; with only three
            // cells, the label has to cover two columns for the row to line up with the
            // four-column item rows.
            i.AddToCell2(Resources.StringLookup.tp(311222), 1, 2);
            i.AddToCell2_Right(node.GetAttribute(Resources.StringLookup.tp(311258)), 1, 1);
            i.AddToCell2_Right(node.GetAttribute(Resources.StringLookup.tp(311266)), 1, 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSection(PDFGenerate i, GlobalCache o)
        {
            XmlNode xmlNode = o.ReadNode(Resources.StringLookup.tp(311276));
            XmlElement xmlElement = (XmlElement)xmlNode;
            int intRow = 1;
            Section section = i.CreateSection(Resources.StringLookup.tp(311302), 1, o.chap);
            i.SetFont(Resources.StringLookup.tp(311328), 16f, 1);
            i.AddInSection(i.CreateParagraph(1, Resources.StringLookup.tp(311336)), section);
            i.SetFont(Resources.StringLookup.tp(311362), 12f, 1);
            Phrase phrase = i.CreatePhrase(Resources.StringLookup.tp(311370));
            i.SetFont(Resources.StringLookup.tp(311384), 12f);
            // The lookup chains ParentNode, the attribute indexer and Value without null checks,
            // so a missing node or attribute throws NullReferenceException.
            Chunk c = i.CreateChunk(o.ReadNode(Resources.StringLookup.tp(311392) + o.strDwgcBH + Resources.StringLookup.tp(311470)).ParentNode.Attributes[Resources.StringLookup.tp(311478)].Value + Resources.StringLookup.tp(311494) + o.strDwgcMC + Resources.StringLookup.tp(311500));
            i.AddInSection(i.AddChunk(phrase, c), section);
            i.SetFont(Resources.StringLookup.tp(311506), 12f, 1);
            phrase = i.CreatePhrase(Resources.StringLookup.tp(311514));
            i.SetFont(Resources.StringLookup.tp(311532), 12f);
            c = i.CreateChunk(xmlElement.GetAttribute(Resources.StringLookup.tp(311540)));
            i.AddInSection(i.AddChunk(phrase, c), section);
            PdfPTable pdftable = CreateItemTable(i);
            // Rows are written at 11 points; this comes after CreateItemTable so the header cells
            // keep the 10-point font it set.
            i.SetFont(Resources.StringLookup.tp(311552), 11f);
            XmlNodeList xmlNodeList = o.ReadNodes(Resources.StringLookup.tp(311560) + o.strDwgcBH + Resources.StringLookup.tp(311638));
            IEnumerator enumerator = xmlNodeList.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    XmlElement node = (XmlElement)enumerator.Current;
                    // Every node whose attribute differs from the marker becomes an item row, and
                    // only a match becomes a summary row, wherever it falls in the list.
                    if (node.GetAttribute(Resources.StringLookup.tp(311670)) != Resources.StringLookup.tp(311684))
                    {
                        AddItemRow(i, node, intRow);
                        intRow++;
                    }
                    else
                    {
                        AddSummaryRow(i, node, intRow);
                        intRow++;
                    }
                }
            }
            finally
            {
                // Disposing in finally, as foreach would, releases the enumerator even if a row
                // throws.
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            i.AddInSection(pdftable, section);
            i.NewSectionPage(section);
        }
    }
}
