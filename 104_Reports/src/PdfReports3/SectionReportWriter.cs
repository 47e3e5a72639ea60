/*
 * Writes one report section of grouped, numbered rows into a five-column PDF table. WriteGfSj
 * creates the section under the chapter held in `globalCache.chap`, then selects group nodes from
 * `globalCache.doc_temp`. For each group it writes a group row, resets three static counters and
 * passes every matching item element to WriteItemRows. WriteItemRows writes a numbered row for
 * items whose type attribute is in a fixed set, then recurses into child elements. The counters
 * are static fields, so numbering depends on the order of rows written since the last group reset.
 */
using System;
using System.Runtime.CompilerServices;

namespace PdfReports3
{
    public class SectionReportWriter
    {
		 /// <summary>
		 /// Unlike the summary table, the font is set with no style argument before the five header
		 /// cells are written.
		 /// </summary>
		 [MethodImpl(MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateSectionTable(Alvorio.ZTB.Core.PDFGenerate o)
		{
			o.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9f);
			// These are relative widths of 1:4:3:2:2 for the number, name and three trailing
			// columns.
			float[] s = new float[5]
			{
				1f,
				4f,
				3f,
				2f,
				2f
			};
			iTextSharp.text.pdf.PdfPTable x = o.CreatePDFTable(5, s);
			x.HeaderRows = 1;
			o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1722));
			o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1730));
			o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(98352));
			o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(100510));
			o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1882));
			return x;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteGfSj(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			System.Xml.XmlNodeList o;
			// The section is created at level 1 under `globalCache.chap`, so that chapter must
			// exist before this call.
			iTextSharp.text.Section s = pdfGenerate.CreateSection(ResourceStrings.StringLookup.h7PEFl2pO6(100528), 1, globalCache.chap);
			pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.StringLookup.h7PEFl2pO6(100528)), s);
			pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9f);
			iTextSharp.text.Phrase x = pdfGenerate.CreatePhrase(ResourceStrings.StringLookup.h7PEFl2pO6(1786));
			iTextSharp.text.Chunk y = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(x, y), s);
			iTextSharp.text.pdf.PdfPTable @as = SectionReportWriter.CreateSectionTable(pdfGenerate);
			pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9f);
			o = globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.h7PEFl2pO6(95586));
			for (int by = 0; by < o.Count; by++)
			{
				System.Xml.XmlNode cb = o[by];
				System.Xml.XmlElement db = (System.Xml.XmlElement)cb;
				// A group row is five cells: empty, the group's attribute with extra formatting
				// arguments, and three empties.
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2(db.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95656)), 0, ResourceStrings.StringLookup.h7PEFl2pO6(96172), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				// Resetting here makes every group's numbering start again at 1.
				SectionReportWriter.firstGroupIndex = 1;
				SectionReportWriter.otherGroupIndex = 1;
				SectionReportWriter.secondGroupIndex = 1;
				// The XPath is built by joining a prefix, the group's attribute value and a
				// suffix. An attribute value that breaks the expression makes SelectNodes throw.
				foreach (System.Xml.XmlElement dn in globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.h7PEFl2pO6(100382) + db.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95640)) + ResourceStrings.StringLookup.h7PEFl2pO6(100440)))
					SectionReportWriter.WriteItemRows(pdfGenerate, globalCache, dn);
			}
			// The closing row holds only a label; no amount is computed for it.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(3640));
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(@as, s);
			// The new page is requested after the table is in the section, so later content starts
			// on a fresh page.
			pdfGenerate.NewSectionPage(s);
		}

		/// <summary>
		/// Writes at most one row for the element, then does the same for its children depth first,
		/// so a parent row always comes before its descendants.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteItemRows(Alvorio.ZTB.Core.PDFGenerate o, PdfWriterDialog.GlobalCache s, System.Xml.XmlElement x)
		{
			// Of these 15 types, 2 get a fixed label and 3 use the first counter. Another 5 use
			// the second counter and the remaining 5 use the other counter.
			string[] y = new string[15]
			{
			  ResourceStrings.StringLookup.h7PEFl2pO6(5268),
			  ResourceStrings.StringLookup.h7PEFl2pO6(100552),
			  ResourceStrings.StringLookup.h7PEFl2pO6(100560),
			  ResourceStrings.StringLookup.h7PEFl2pO6(51338),
			  ResourceStrings.StringLookup.h7PEFl2pO6(51346),
			  ResourceStrings.StringLookup.h7PEFl2pO6(5286),
			  ResourceStrings.StringLookup.h7PEFl2pO6(5382),
			  ResourceStrings.StringLookup.h7PEFl2pO6(5676),
			  ResourceStrings.StringLookup.h7PEFl2pO6(100568),
			  ResourceStrings.StringLookup.h7PEFl2pO6(100576),
			  ResourceStrings.StringLookup.h7PEFl2pO6(6004),
			  ResourceStrings.StringLookup.h7PEFl2pO6(56812),
			  ResourceStrings.StringLookup.h7PEFl2pO6(100584),
			  ResourceStrings.StringLookup.h7PEFl2pO6(100592),
			  ResourceStrings.StringLookup.h7PEFl2pO6(51322)
			};
			string @as = "";
			// Elements whose type is outside the list write no row, but their children are still
			// visited below.
			if (Array.IndexOf(y, x.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(98444))) >= 0)
			{
				string db = x.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(98444));
				if (db == ResourceStrings.StringLookup.h7PEFl2pO6(5268))
				{
					@as = ResourceStrings.StringLookup.h7PEFl2pO6(2296);
				}
				else if (db == ResourceStrings.StringLookup.h7PEFl2pO6(100576))
				{
					@as = ResourceStrings.StringLookup.h7PEFl2pO6(2382);
				}
				// The two labelled types put their text in the first column instead of a number.
				if (x.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(98444)) == ResourceStrings.StringLookup.h7PEFl2pO6(5268) || x.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(98444)) == ResourceStrings.StringLookup.h7PEFl2pO6(100576))
				{
					o.AddToCell2(@as);
				}
				else
				{
					int dp;
					if (x.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(98444)) == ResourceStrings.StringLookup.h7PEFl2pO6(100552) || x.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(98444)) == ResourceStrings.StringLookup.h7PEFl2pO6(5676) || x.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(98444)) == ResourceStrings.StringLookup.h7PEFl2pO6(100568))
					{
						Alvorio.ZTB.Core.PDFGenerate dw = o;
						string dx = ResourceStrings.StringLookup.h7PEFl2pO6(100608);
						// Post-increment uses the current value, then advances it. The sequence
						// first-group, other, first-group prints first prefix plus 1, other prefix
						// plus 1, then first prefix plus 2.
						dp = SectionReportWriter.firstGroupIndex++;
						dw.AddToCell2(dx + dp.ToString());
					}
					else if (x.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(98444)) == ResourceStrings.StringLookup.h7PEFl2pO6(6004) || x.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(98444)) == ResourceStrings.StringLookup.h7PEFl2pO6(56812) || x.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(98444)) == ResourceStrings.StringLookup.h7PEFl2pO6(100584) || x.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(98444)) == ResourceStrings.StringLookup.h7PEFl2pO6(100592) || x.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(98444)) == ResourceStrings.StringLookup.h7PEFl2pO6(51322))
					{
						Alvorio.ZTB.Core.PDFGenerate ea = o;
						string eb = ResourceStrings.StringLookup.h7PEFl2pO6(100616);
						dp = SectionReportWriter.secondGroupIndex++;
						ea.AddToCell2(eb + dp.ToString());
					}
					else
					{
						Alvorio.ZTB.Core.PDFGenerate ed = o;
						string ee = ResourceStrings.StringLookup.h7PEFl2pO6(100624);
						dp = SectionReportWriter.otherGroupIndex++;
						ed.AddToCell2(ee + dp.ToString());
					}
				}
				// The name cell and three empty cells complete the five-column row.
				o.AddToCell2(x.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(100462)), 0, ResourceStrings.StringLookup.h7PEFl2pO6(96172), 1, 1);
				o.AddToCell2_Left("", 1, 1);
				o.AddToCell2("");
				o.AddToCell2_Right("", 1, 1);
			}
			// Recursion has no depth limit, so it follows the XML nesting to any depth.
			System.Xml.XmlNodeList dt = x.SelectNodes(ResourceStrings.StringLookup.h7PEFl2pO6(100494));
            foreach (System.Xml.XmlElement itemXml in dt)
            {
                SectionReportWriter.WriteItemRows(o, s, itemXml);
            }
        }

        /// <summary>
        /// These are shared by all calls and reset only by WriteGfSj at the start of each group.
        /// </summary>
        private static int firstGroupIndex = 1, otherGroupIndex = 1, secondGroupIndex = 1;
    }
}
