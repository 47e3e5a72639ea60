/*
 * Builds ledger-style sections in a PDF chapter from the shared GlobalCache. Each public method
 * adds a heading, a text line made from cached names, and a seven-column table with one row per
 * element selected from the cached XML document, followed by a totals row. The two public methods
 * follow the same steps and differ only in the lookup keys used for their texts, query and
 * attributes. Each calls the private builder first for the font and header row, then sums one
 * attribute across the rows while writing their cells.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using iTextSharp.text.html.simpleparser;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Newtonsoft.Json;
using ElvaLio;
using StringResources;
namespace PdfReports2
{
    internal class LedgerSectionWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateResultTable(PDFGenerate o)
        {
            o.SetFont(TextLookup.Get(615948), 9);
            // Relative widths over 16 parts: the second column gets 4 of them, the last gets 3 and
            // the first gets 1.
            float[] widths = new float[] { 1f, 4f,2f,2f,2f,2f,3f  };
            PdfPTable tablejbqk = o.CreatePDFTable(7, widths);
            // The first row, the seven header cells below, is repeated by iTextSharp on each page
            // the table spans.
            tablejbqk.HeaderRows = 1;
            o.AddToCell2(TextLookup.Get(615956));
            o.AddToCell2(TextLookup.Get(615964));
            o.AddToCell2(TextLookup.Get(615976));
            o.AddToCell2(TextLookup.Get(615988));
            o.AddToCell2(TextLookup.Get(616000));
            o.AddToCell2(TextLookup.Get(616014));
            o.AddToCell2(TextLookup.Get(616032));
            return tablejbqk;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteLedgerSection(PDFGenerate o, GlobalCache data)
        {
            Section sec = o.CreateSection(TextLookup.Get(616040), 1, data.chap);
            o.SetFont(TextLookup.Get(616082), 18f, 1);
            o.AddInSection(o.CreateParagraph(1, TextLookup.Get(616090)), sec);
            o.SetFont(TextLookup.Get(616108), 9);
            Phrase p2 = o.CreatePhrase(TextLookup.Get(616116));
            Chunk chunk3 = o.CreateChunk(data.strXMMC + TextLookup.Get(616130) + data.strDwgcMC + TextLookup.Get(616136) + data.strXMMC);
            o.AddInSection(o.AddChunk(p2, chunk3), sec);
            PdfPTable tablejbqk = CreateResultTable(o);
            XmlNodeList tabResult = data.doc_temp.SelectNodes(TextLookup.Get(616158));
            // Running total of one attribute over all rows. It stays 0 when the query matches
            // nothing, and the totals row then shows ConvertJE of zero.
            decimal decokHj = new decimal(0);
            for (int i = 0; i < tabResult.Count; i++)
            {
                XmlNode node = tabResult[i];
                XmlElement ele = (XmlElement)node;
                o.AddToCell2(ele.GetAttribute(TextLookup.Get(616198)));
                o.AddToCell2_Left(ele.GetAttribute(TextLookup.Get(616206)), 1, 1);
                o.AddToCell2(ele.GetAttribute(TextLookup.Get(616214)));
                // The fourth column shows the attribute text as is, while the fifth and sixth are
                // passed through ConvertFl and ConvertJE; all three are right-aligned.
                o.AddToCell2_Right(ele.GetAttribute(TextLookup.Get(616222)), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertFl(ele.GetAttribute(TextLookup.Get(616234))), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute(TextLookup.Get(616242))), 1, 1);
                o.AddToCell2_Left(ele.GetAttribute(TextLookup.Get(616254)), 1, 1);
                // An empty attribute is replaced by a looked-up default before parsing, so
                // Convert.ToDecimal never receives an empty string. Parsing follows the current
                // culture, and any other non-numeric text throws FormatException, which ends the
                // section.
                decokHj = decokHj + System.Convert.ToDecimal((ele.GetAttribute(TextLookup.Get(616262))) == "" ? TextLookup.Get(616286) : ele.GetAttribute(TextLookup.Get(616274)));
            }
            // The totals row is a label cell, two blanks, the rounded sum and a final blank,
            // written after every data row.
            o.AddToCell2(TextLookup.Get(616292), 1, 3);
            o.AddToCell2("");
            o.AddToCell2("");
            // AwayFromZero rounds 12.345 to 12.35, where the default banker's rounding gives
            // 12.34. For example, rows of 10.5 and 2.255 sum to 12.755, which becomes 12.76 before
            // ConvertJE formats it.
            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decokHj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            o.AddToCell2("");
            o.AddInSection(tablejbqk, sec);
            o.NewSectionPage(sec);
        }

        /// <summary>
        /// Same layout and totals logic as WriteLedgerSection, with its own lookup keys for the
        /// heading, query and attributes. Each row must still add seven cells to match the shared
        /// seven-column header.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteLedgerTotalsSection(PDFGenerate o, GlobalCache data)
        {
            Section sec = o.CreateSection(TextLookup.Get(616300), 1, data.chap);
            o.SetFont(TextLookup.Get(616342), 18f, 1);
            o.AddInSection(o.CreateParagraph(1, TextLookup.Get(616350)), sec);
            o.SetFont(TextLookup.Get(616368), 9);
            Phrase p2 = o.CreatePhrase(TextLookup.Get(616376));
            Chunk chunk3 = o.CreateChunk(data.strXMMC + TextLookup.Get(616390) + data.strDwgcMC + TextLookup.Get(616396) + data.strXMMC);

            o.AddInSection(o.AddChunk(p2, chunk3), sec);

            PdfPTable tablejbqk = CreateResultTable(o);
            XmlNodeList tabResult = data.doc_temp.SelectNodes(TextLookup.Get(616418));
            decimal decokHj = new decimal(0);
            for (int i = 0; i < tabResult.Count; i++)
            {
                XmlNode node = tabResult[i];
                XmlElement ele = (XmlElement)node;
                o.AddToCell2(ele.GetAttribute(TextLookup.Get(616458)));
                o.AddToCell2_Left(ele.GetAttribute(TextLookup.Get(616466)), 1, 1);
                o.AddToCell2(ele.GetAttribute(TextLookup.Get(616474)));
                o.AddToCell2_Right(ele.GetAttribute(TextLookup.Get(616482)), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertFl(ele.GetAttribute(TextLookup.Get(616494))), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute(TextLookup.Get(616502))), 1, 1);
                o.AddToCell2_Left(ele.GetAttribute(TextLookup.Get(616514)), 1, 1);
                // The same empty-to-default substitution happens before parsing as in the ledger
                // section, so an empty attribute does not reach Convert.ToDecimal.
                decokHj = decokHj + System.Convert.ToDecimal((ele.GetAttribute(TextLookup.Get(616522))) == "" ? TextLookup.Get(616546) : ele.GetAttribute(TextLookup.Get(616534)));
            }
            o.AddToCell2(TextLookup.Get(616552), 1, 3);
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decokHj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            o.AddToCell2("");
            // The table joins the section only once the totals row has been written.
            o.AddInSection(tablejbqk, sec);
            o.NewSectionPage(sec);
        }

    }
}
