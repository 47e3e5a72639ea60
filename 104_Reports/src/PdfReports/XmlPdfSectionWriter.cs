/*
 * Builds one PDF section holding a numbered nine-column table whose rows come from an XML
 * document. WriteCsxm1 creates the section, writes a heading and a line built from two globalCache
 * strings, and has CreateTable set the font and write the nine header cells. It then hands the
 * root node to WriteRows, which walks the tree depth-first and writes a nine-cell row for each
 * qualifying item element, passing one text attribute through ReplaceCodes. A closing row is
 * written last, and only then is the table added to the section. None of the cell calls takes the
 * table, so which table receives them is decided inside pdfGenerate, and the order create table,
 * rows, footer, AddInSection has to be kept.
 */
using Alvorio.ZTB.Core;
using System;
using System.Collections.Generic;
using System.Xml;

namespace PdfReports
{
	/// <summary>
	/// Holds only static members and keeps no state between calls, so each WriteCsxm1 call starts
	/// from its own table and row counter.
	/// </summary>
	public class XmlPdfSectionWriter
	{
		/// <summary>
		/// One text substitution used by ReplaceCodes: occurrences of Code are replaced with Name.
		/// The properties have no validation, and a pair with a null Code would throw when the list
		/// is sorted by Code length.
		/// </summary>
		public class ReplacementPair
		{
			private string name;
			private string code;
			public string Name
			{
				get
				{
					return this.name;
				}
				set
				{
					this.name = value;
				}
			}
			public string Code
			{
				get
				{
					return this.code;
				}
				set
				{
					this.code = value;
				}
			}
		}
		/// <summary>
		/// Sets the font, creates a nine-column table and writes its single header row, returning
		/// the table so the caller can add it to a section once all rows are written.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateTable(PDFGenerate pdfGenerate)
		{
			// WriteCsxm1 makes this same SetFont call just before calling this method, so the
			// header cells and the body rows are written after the same font call.
			pdfGenerate.SetFont(Resources.StringTable.qaGh0bsgZP(48), 9f);
			// Relative widths, nine entries for the nine columns passed to CreatePDFTable, summing
			// to 21. The third column gets 4/21 of the table width, about 19%, and the first gets
			// 1/21, about 5%. Changing the column count means changing this array, the header
			// cells below, the row in WriteRows and the footer in WriteCsxm1 together.
			float[] widths = new float[]
			{
				1f,
				3f,
				4f,
				3f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
			// In iTextSharp, HeaderRows = 1 marks the first row as a header that is repeated at
			// the top of every page the table runs onto.
			table.HeaderRows = 1;
			// Nine header cells, one per column, in the same left-to-right order that WriteRows
			// fills each data row.
			pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(56));
			pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(64));
			pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(76));
			pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(13684));
			pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(13766));
			pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(13780));
			pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(13794));
			pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(13812));
			pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1512));
			return table;
		}
		/// <summary>
		/// Writes the whole section for one XML document: heading, identifying line, header row,
		/// data rows, footer row, then a page break after the section.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteCsxm1(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlDocument xmlDanWeiGCDoc)
		{
			// The section is attached to globalCache.chap, and the same string serves as both the
			// section title and the heading paragraph below.
			iTextSharp.text.Section section = pdfGenerate.CreateSection(Resources.StringTable.qaGh0bsgZP(13832), 1, globalCache.chap);
			// Larger size with a style argument of 1 for the heading only; the call two lines down
			// returns to 9 points before any body text is written.
			pdfGenerate.SetFont(Resources.StringTable.qaGh0bsgZP(48), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.StringTable.qaGh0bsgZP(13832)), section);
			pdfGenerate.SetFont(Resources.StringTable.qaGh0bsgZP(48), 9f);
			iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(Resources.StringTable.qaGh0bsgZP(236));
			// The chunk text is strDwgcBH, a separator string, strDwgcMC and a trailing string
			// joined in that order, and it is appended to the phrase before the phrase goes into
			// the section.
			iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcBH + Resources.StringTable.qaGh0bsgZP(5604) + globalCache.strDwgcMC + Resources.StringTable.qaGh0bsgZP(10130));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			iTextSharp.text.pdf.PdfPTable table = XmlPdfSectionWriter.CreateTable(pdfGenerate);
			// The document must contain a node on this path; if it does not, rootNode is null and
			// WriteRows throws on its first SelectNodes call.
			XmlNode rootNode = xmlDanWeiGCDoc.SelectSingleNode(Resources.StringTable.qaGh0bsgZP(13860));
			// The counter starts at 1 and is passed by ref, so every level of the recursion shares
			// it. If three qualifying items are written they show 1, 2 and 3, and rowNumber ends
			// at 4.
			int rowNumber = 1;
			XmlPdfSectionWriter.WriteRows(rootNode, pdfGenerate, ref rowNumber);
			// The footer row is one labelled cell called with 1 and 5 followed by four empty
			// cells; any change here must keep the row's column total at nine, as CreateTable
			// defines.
			pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1594), 1, 5);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// The table is added only after every row and the footer are written, and
			// NewSectionPage follows so content after this section starts on a new page.
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
		/// <summary>
		/// Recursively writes the data rows under parentNode, using rowNumber as the running row
		/// number shared by all levels.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void WriteRows(XmlNode parentNode, PDFGenerate pdfGenerate, ref int rowNumber)
		{
			// Group children are visited first and their whole subtrees written before this node's
			// own items. For a parent holding group G with item a, and a direct item b, a is
			// numbered 1 and b is numbered 2.
			foreach (XmlNode groupNode in parentNode.SelectNodes(Resources.StringTable.qaGh0bsgZP(13910)))
			{
				XmlPdfSectionWriter.WriteRows(groupNode, pdfGenerate, ref rowNumber);
			}
			// Each item is visited in document order, its own row written before the recursive
			// call below, so items nested inside an item follow their parent in the table.
			foreach (XmlNode itemNode in parentNode.SelectNodes(Resources.StringTable.qaGh0bsgZP(13944)))
			{
				// The cast requires every selected node to be an element; if the path matched a
				// non-element node such as an attribute, an InvalidCastException would be thrown
				// here.
				XmlElement xmlElement = (XmlElement)itemNode;
				// Only items whose attribute equals this string get a row; GetAttribute returns an
				// empty string when the attribute is missing. Skipped items do not advance the
				// counter, but their descendants are still visited by the recursive call below.
				if (xmlElement.GetAttribute(Resources.StringTable.qaGh0bsgZP(13970)) == Resources.StringTable.qaGh0bsgZP(300))
				{
					// Post-increment: the cell shows the current number and the shared counter is
					// advanced afterwards, so the next written row, at any depth, gets the next
					// number.
					pdfGenerate.AddToCell2((rowNumber++).ToString());
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(Resources.StringTable.qaGh0bsgZP(13990)));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(Resources.StringTable.qaGh0bsgZP(9790)), 1, 1);
					// This column's text goes through ReplaceCodes, which rebuilds its
					// substitution list on every call, so that work is repeated once per written
					// row.
					pdfGenerate.AddToCell2_Left(XmlPdfSectionWriter.ReplaceCodes(xmlElement.GetAttribute(Resources.StringTable.qaGh0bsgZP(14006))), 1, 1);
					// The attribute text goes through PDFGenerate.ConvertFl and the result is
					// written right-aligned.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(Resources.StringTable.qaGh0bsgZP(9846))), 1, 1);
					// Three empty cells fill columns six to eight, and the left-aligned cell below
					// completes the nine cells the table expects per row.
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(Resources.StringTable.qaGh0bsgZP(10372)), 1, 1);
				}
				XmlPdfSectionWriter.WriteRows(itemNode, pdfGenerate, ref rowNumber);
			}
		}
		/// <summary>
		/// Rewrites a string by replacing every Code found in a fixed list of 76 pairs with its
		/// Name, trying longer codes before shorter ones.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string ReplaceCodes(string value)
		{
			List<XmlPdfSectionWriter.ReplacementPair> list = new List<XmlPdfSectionWriter.ReplacementPair>();
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14040),
				Code = Resources.StringTable.qaGh0bsgZP(14030)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14066),
				Code = Resources.StringTable.qaGh0bsgZP(14056)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14094),
				Code = Resources.StringTable.qaGh0bsgZP(14084)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14122),
				Code = Resources.StringTable.qaGh0bsgZP(14112)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(16374),
				Code = Resources.StringTable.qaGh0bsgZP(14158)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14220),
				Code = Resources.StringTable.qaGh0bsgZP(14208)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14250),
				Code = Resources.StringTable.qaGh0bsgZP(14238)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14278),
				Code = Resources.StringTable.qaGh0bsgZP(14268)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14306),
				Code = Resources.StringTable.qaGh0bsgZP(14296)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14334),
				Code = Resources.StringTable.qaGh0bsgZP(14322)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14366),
				Code = Resources.StringTable.qaGh0bsgZP(14356)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14408),
				Code = Resources.StringTable.qaGh0bsgZP(14382)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14452),
				Code = Resources.StringTable.qaGh0bsgZP(14434)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14490),
				Code = Resources.StringTable.qaGh0bsgZP(14470)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14548),
				Code = Resources.StringTable.qaGh0bsgZP(14524)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14600),
				Code = Resources.StringTable.qaGh0bsgZP(14586)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14636),
				Code = Resources.StringTable.qaGh0bsgZP(14618)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14676),
				Code = Resources.StringTable.qaGh0bsgZP(14654)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14716),
				Code = Resources.StringTable.qaGh0bsgZP(14698)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14762),
				Code = Resources.StringTable.qaGh0bsgZP(14734)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14806),
				Code = Resources.StringTable.qaGh0bsgZP(14792)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14832),
				Code = Resources.StringTable.qaGh0bsgZP(14820)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14866),
				Code = Resources.StringTable.qaGh0bsgZP(14854)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14900),
				Code = Resources.StringTable.qaGh0bsgZP(14888)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14938),
				Code = Resources.StringTable.qaGh0bsgZP(14922)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(14994),
				Code = Resources.StringTable.qaGh0bsgZP(14980)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15030),
				Code = Resources.StringTable.qaGh0bsgZP(15016)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15064),
				Code = Resources.StringTable.qaGh0bsgZP(15052)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15098),
				Code = Resources.StringTable.qaGh0bsgZP(15086)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15132),
				Code = Resources.StringTable.qaGh0bsgZP(15118)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15168),
				Code = Resources.StringTable.qaGh0bsgZP(15158)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15194),
				Code = Resources.StringTable.qaGh0bsgZP(15184)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15208),
				Code = Resources.StringTable.qaGh0bsgZP(10318)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15234),
				Code = Resources.StringTable.qaGh0bsgZP(15224)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15258),
				Code = Resources.StringTable.qaGh0bsgZP(15246)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15292),
				Code = Resources.StringTable.qaGh0bsgZP(15276)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15318),
				Code = Resources.StringTable.qaGh0bsgZP(15308)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15342),
				Code = Resources.StringTable.qaGh0bsgZP(15328)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15370),
				Code = Resources.StringTable.qaGh0bsgZP(15356)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15396),
				Code = Resources.StringTable.qaGh0bsgZP(15384)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15420),
				Code = Resources.StringTable.qaGh0bsgZP(15404)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15442),
				Code = Resources.StringTable.qaGh0bsgZP(15432)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(4474),
				Code = Resources.StringTable.qaGh0bsgZP(15452)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15474),
				Code = Resources.StringTable.qaGh0bsgZP(15464)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15492),
				Code = Resources.StringTable.qaGh0bsgZP(15484)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15508),
				Code = Resources.StringTable.qaGh0bsgZP(15500)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15542),
				Code = Resources.StringTable.qaGh0bsgZP(15532)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15570),
				Code = Resources.StringTable.qaGh0bsgZP(15560)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(3730),
				Code = Resources.StringTable.qaGh0bsgZP(15596)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15618),
				Code = Resources.StringTable.qaGh0bsgZP(15606)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(3750),
				Code = Resources.StringTable.qaGh0bsgZP(15632)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15652),
				Code = Resources.StringTable.qaGh0bsgZP(15642)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15672),
				Code = Resources.StringTable.qaGh0bsgZP(15662)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(126),
				Code = Resources.StringTable.qaGh0bsgZP(15682)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15706),
				Code = Resources.StringTable.qaGh0bsgZP(15692)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15732),
				Code = Resources.StringTable.qaGh0bsgZP(15724)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15752),
				Code = Resources.StringTable.qaGh0bsgZP(15740)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15776),
				Code = Resources.StringTable.qaGh0bsgZP(15764)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15800),
				Code = Resources.StringTable.qaGh0bsgZP(15788)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15822),
				Code = Resources.StringTable.qaGh0bsgZP(15812)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15846),
				Code = Resources.StringTable.qaGh0bsgZP(15836)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(4028),
				Code = Resources.StringTable.qaGh0bsgZP(15856)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15872),
				Code = Resources.StringTable.qaGh0bsgZP(15864)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15892),
				Code = Resources.StringTable.qaGh0bsgZP(15884)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15930),
				Code = Resources.StringTable.qaGh0bsgZP(15904)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(15978),
				Code = Resources.StringTable.qaGh0bsgZP(15956)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(16012),
				Code = Resources.StringTable.qaGh0bsgZP(16000)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(16042),
				Code = Resources.StringTable.qaGh0bsgZP(16024)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(16082),
				Code = Resources.StringTable.qaGh0bsgZP(16060)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(16124),
				Code = Resources.StringTable.qaGh0bsgZP(16104)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(16154),
				Code = Resources.StringTable.qaGh0bsgZP(16144)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(16178),
				Code = Resources.StringTable.qaGh0bsgZP(16164)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(16210),
				Code = Resources.StringTable.qaGh0bsgZP(16192)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(16240),
				Code = Resources.StringTable.qaGh0bsgZP(16228)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(16278),
				Code = Resources.StringTable.qaGh0bsgZP(16262)
			});
			list.Add(new XmlPdfSectionWriter.ReplacementPair
			{
				Name = Resources.StringTable.qaGh0bsgZP(16326),
				Code = Resources.StringTable.qaGh0bsgZP(16308)
			});
			// Sorting by Code length, longest first, keeps a short code from breaking a longer one
			// that contains it: with codes AB and ABC, replacing AB first would turn ABC into Name
			// plus C and the ABC pair would never match. List.Sort is not stable, so the order
			// among codes of equal length is not fixed.
			list.Sort((first, second) => second.Code.Length.CompareTo(first.Code.Length));
			// ToString on a string returns that same string; a null value throws here, though the
			// caller passes GetAttribute output, which is never null.
			string text = value.ToString();
			foreach (XmlPdfSectionWriter.ReplacementPair pair in list)
			{
				// String.Replace is ordinal and case-sensitive and replaces every occurrence. Each
				// pass works on the output of the earlier passes, so a Name inserted earlier can
				// itself be changed by a later, shorter Code it contains.
				text = text.Replace(pair.Code, pair.Name);
			}
			return text;
		}
	}
}
