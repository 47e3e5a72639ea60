/*
 * Builds a report section that lists XML nodes read through the cache as an eight-column table.
 * WriteXmlItems writes an 18-point title and a 9-point labelled line, then gets the table from
 * CreateHeaderTable. It writes a row only for elements whose two attributes equal fixed values.
 * Those rows are numbered by their own counter, so skipped nodes leave no gaps in the numbering.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Resources;

namespace hCCAl4EmQX2NHwcnPk2
{
    internal class XmlItemReport {
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(StringTable.SgZPiWSWP9(2940), 9);
            // The width weights sum to 18, and columns two to four each take 3.
            float[] widths = { 1, 3, 3, 3, 2, 2, 2, 2 };
            PdfPTable table = o.CreatePDFTable(8, widths);
            table.HeaderRows = 1;
            o.AddToCell2(StringTable.SgZPiWSWP9(2948));
            o.AddToCell2(StringTable.SgZPiWSWP9(8108));
            o.AddToCell2(StringTable.SgZPiWSWP9(8672));
            o.AddToCell2(StringTable.SgZPiWSWP9(8830));
            o.AddToCell2(StringTable.SgZPiWSWP9(6390));
            o.AddToCell2(StringTable.SgZPiWSWP9(6398));
            o.AddToCell2(StringTable.SgZPiWSWP9(8854));
            o.AddToCell2(StringTable.SgZPiWSWP9(146022));

            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteXmlItems(PDFGenerate o, ElvaLio.GlobalCache gc)
        {
            iTextSharp.text.Section section = o.CreateSection(StringTable.SgZPiWSWP9(26898), 1, gc.chap);
            o.SetFont(StringTable.SgZPiWSWP9(2940), 18f, 1);
            o.AddInSection(o.CreateParagraph(1, StringTable.SgZPiWSWP9(26898)), section);
            o.SetFont(StringTable.SgZPiWSWP9(2940), 9);
            Phrase phraseTop = o.CreatePhrase(StringTable.SgZPiWSWP9(3032));
            Chunk cjeZh = o.CreateChunk(gc.strDwgcMC);
            o.AddInSection(o.AddChunk(phraseTop, cjeZh), section);
            PdfPTable table = CreateHeaderTable(o);
            XmlNodeList xnlData = gc.ReadNodes(StringTable.SgZPiWSWP9(157244));
            // iOrder counts only the rows written, unlike the loop index i, so the sequence column
            // runs 1, 2, 3 even when nodes in between are skipped.
            int iOrder = 1;

            for (int i = 0; i < xnlData.Count; i++)
            {
                XmlNode node = xnlData[i];
                // The cast requires every returned node to be an element, and any other node type
                // throws InvalidCastException.
                XmlElement element = (XmlElement)node;
                // GetAttribute returns an empty string for a missing attribute, so an element
                // lacking either attribute is skipped.
                if (element.GetAttribute(StringTable.SgZPiWSWP9(157310)) == StringTable.SgZPiWSWP9(3260) && element.GetAttribute(StringTable.SgZPiWSWP9(155918)) == StringTable.SgZPiWSWP9(6558))
                {
                    o.AddToCell2((iOrder++).ToString());
                    o.AddToCell2(element.GetAttribute(StringTable.SgZPiWSWP9(157322)));
                    o.AddToCell2_Left(element.GetAttribute(StringTable.SgZPiWSWP9(52)), 1, 1);
                    o.AddToCell2(element.GetAttribute(StringTable.SgZPiWSWP9(153350)), 0, StringTable.SgZPiWSWP9(152264), 1, 1);
                    o.AddToCell2(element.GetAttribute(StringTable.SgZPiWSWP9(29118)));
                    // A missing or empty price attribute is replaced by a fixed table string
                    // before Convert.ToDecimal, and the value is rounded to three decimals with
                    // midpoints away from zero (1.0005 becomes 1.001).
                    var djPrice = Convert.ToDecimal(element.GetAttribute(StringTable.SgZPiWSWP9(34178)) == "" ? StringTable.SgZPiWSWP9(1818) : element.GetAttribute(StringTable.SgZPiWSWP9(34178)));
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(djPrice, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // These two attribute values go to ConvertJE as written, with no parsing or
                    // rounding.
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringTable.SgZPiWSWP9(153380))), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringTable.SgZPiWSWP9(2564))), 1, 1);
                }
            }
            o.AddInSection(table, section);
            o.NewSectionPage(section);
        }

	}
}
