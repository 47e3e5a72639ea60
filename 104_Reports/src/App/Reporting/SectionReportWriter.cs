/*
 * Writes one PDF section under globalCache.chap: a title, globalCache.strDwgcMC between two fixed
 * lines, and an eight-column table. CreateHeaderTable adds the header, and WriteZbgycl then
 * appends body cells with no position given. Each row in the code supplies exactly eight calls,
 * one per column, so adding or dropping a call shifts every later cell. The body has two groups,
 * each opened by a label row. The first group takes the nodes of two cached lists whose compared
 * attribute differs from a fixed resource value, and the second takes the nodes that match it, so
 * every node lands in exactly one group.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using ElvaLio;

namespace App.Reporting
{
	public class SectionReportWriter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont(StringResources.StringResources.eHuhZ2K3oY(1366), 9f, 1);

			iTextSharp.text.pdf.PdfPTable o1;
float[] ws;
// The widths sum to 19, so as relative widths the second column, the widest, gets 4/19 and the
// third 3/19.
ws = new float[8];
ws[0] = 2f;
ws[1] = 4f;
ws[2] = 3f;
ws[3] = 2f;
ws[4] = 2f;
ws[5] = 2f;
ws[6] = 2f;
ws[7] = 2f;
o1 = o.CreatePDFTable(8, ws);
			o.AddToCell2(StringResources.StringResources.eHuhZ2K3oY(1374));
			o.AddToCell2(StringResources.StringResources.eHuhZ2K3oY(3246));
			o.AddToCell2(StringResources.StringResources.eHuhZ2K3oY(5852));
			o.AddToCell2(StringResources.StringResources.eHuhZ2K3oY(4310));
			o.AddToCell2(StringResources.StringResources.eHuhZ2K3oY(3882));
			o.AddToCell2(StringResources.StringResources.eHuhZ2K3oY(3336));
			o.AddToCell2(StringResources.StringResources.eHuhZ2K3oY(3910));
			o.AddToCell2(StringResources.StringResources.eHuhZ2K3oY(7920));
			return o1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteZbgycl(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			iTextSharp.text.Section section;
			XmlElement @element;
			decimal @zb;
			decimal @jCZb;
			section = pdfGenerate.CreateSection(StringResources.StringResources.eHuhZ2K3oY(2982), 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringResources.eHuhZ2K3oY(1366), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringResources.eHuhZ2K3oY(2982)), section);
			pdfGenerate.SetFont(StringResources.StringResources.eHuhZ2K3oY(1366), 9f);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringResources.eHuhZ2K3oY(4042)), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringResources.eHuhZ2K3oY(1454) + globalCache.strDwgcMC), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringResources.eHuhZ2K3oY(4042)), section);
			// CreateHeaderTable sets its own font, so the body font is set again right after it.
			iTextSharp.text.pdf.PdfPTable pdfPTable = SectionReportWriter.CreateHeaderTable(pdfGenerate);
			pdfGenerate.SetFont(StringResources.StringResources.eHuhZ2K3oY(1366), 9f);
			// num numbers the rows of the first group across both lists. num2 restarts at 1 for
			// the second group.
			int num = 1;
			int num2 = 1;
			XmlNodeList xmlNodeList = globalCache.ReadNodes(StringResources.StringResources.eHuhZ2K3oY(7938));
			// This label row opens the first group: two label cells and six blanks fill the eight
			// columns.
			pdfGenerate.AddToCell2(StringResources.StringResources.eHuhZ2K3oY(4386));
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2(StringResources.StringResources.eHuhZ2K3oY(4392));
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// This first pass keeps only the non-matching nodes. The same list is read again
			// further down for the matching ones.
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode @node = xmlNodeList[i];
				// A node that is not an XmlElement throws InvalidCastException here.
				@element = (XmlElement)@node;
				// An empty amount is swapped for a resource string before conversion. Any other
				// non-numeric text makes Convert.ToDecimal throw, which ends the whole section.
				@zb = Convert.ToDecimal(((@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(4116)) == "") ? StringResources.StringResources.eHuhZ2K3oY(1544) : @element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(4116))));
				@jCZb = Convert.ToDecimal(((@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(8006)) == "") ? StringResources.StringResources.eHuhZ2K3oY(1544) : @element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(8006))));
				// This is exact string equality, so any difference in case or spacing sends a node
				// to the first group.
				if (@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(1906)) != StringResources.StringResources.eHuhZ2K3oY(4464))
				{
					// num++ prints the current value and then advances it, so the first row shows
					// 1.
					pdfGenerate.AddToCell2(num++.ToString());
					pdfGenerate.AddToCell2(@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(8016)));
					pdfGenerate.AddToCell2_Left(@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(1528)), 1, 1);
					pdfGenerate.AddToCell2_Left(@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(4484)), 1, 1);
					pdfGenerate.AddToCell2_Left(@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(3492)), 1, 1);
					// The amount cells hand the raw attribute strings to ConvertJE.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(4116))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(8006))), 1, 1);
					// The eighth column is always blank in body rows.
					pdfGenerate.AddToCell2_Right("", 1, 1);
				}
			}
			// The second list joins the same group and continues num. With 3 non-matching nodes in
			// the first list and 2 here, the rows run 1 to 5.
			xmlNodeList = globalCache.ReadNodes(StringResources.StringResources.eHuhZ2K3oY(8028));
			for (int j = 0; j < xmlNodeList.Count; j++)
			{
				@element = (XmlElement)xmlNodeList[j];
				@zb = Convert.ToDecimal((@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(4116)) == "") ? StringResources.StringResources.eHuhZ2K3oY(1544) : @element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(4116)));
				@jCZb = Convert.ToDecimal((@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(8006)) == "") ? StringResources.StringResources.eHuhZ2K3oY(1544) : @element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(8006)));
				if (@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(1906)) != StringResources.StringResources.eHuhZ2K3oY(4464))
				{
					pdfGenerate.AddToCell2(num++.ToString());
					// This list takes its name cell from a different attribute and leaves the
					// seventh column blank, writing only one amount.
					pdfGenerate.AddToCell2(@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(8096)));
					pdfGenerate.AddToCell2_Left(@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(1528)), 1, 1);
					pdfGenerate.AddToCell2_Left(@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(4484)), 1, 1);
					pdfGenerate.AddToCell2_Left(@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(3492)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(4116))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
				}
			}
			// This label row opens the second group and is again padded to eight cells.
			pdfGenerate.AddToCell2(StringResources.StringResources.eHuhZ2K3oY(4506));
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2(StringResources.StringResources.eHuhZ2K3oY(4550));
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// This is the same list as the first pass, now keeping only the matching nodes. For
			// example, 3 nodes with 1 match gave 2 rows above and give 1 row here.
			xmlNodeList = globalCache.ReadNodes(StringResources.StringResources.eHuhZ2K3oY(7938));

			for (int k = 0; k < xmlNodeList.Count; k++)
			{
				@element = (XmlElement)xmlNodeList[k];
				@zb = Convert.ToDecimal(((@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(4116)) == "") ? StringResources.StringResources.eHuhZ2K3oY(1544) : @element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(4116))));
				@jCZb = Convert.ToDecimal(((@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(8006)) == "") ? StringResources.StringResources.eHuhZ2K3oY(1544) : @element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(8006))));
				// Here == selects exactly the nodes that the first two passes skipped.
				if (@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(1906)) == StringResources.StringResources.eHuhZ2K3oY(4464))
				{
					pdfGenerate.AddToCell2(num2++.ToString());
					pdfGenerate.AddToCell2(@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(8016)));
					pdfGenerate.AddToCell2_Left(@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(1528)), 1, 1);
					pdfGenerate.AddToCell2_Left(@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(4484)), 1, 1);
					pdfGenerate.AddToCell2_Left(@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(3492)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(4116))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(8006))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
				}
			}
			// The matching nodes of the second list follow and continue num2.
			xmlNodeList = globalCache.ReadNodes(StringResources.StringResources.eHuhZ2K3oY(8028));
			for (int l = 0; l < xmlNodeList.Count; l++)
			{
				XmlNode @node = xmlNodeList[l];
				@element = (XmlElement)@node;
				@zb = Convert.ToDecimal((@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(4116)) == "") ? StringResources.StringResources.eHuhZ2K3oY(1544) : @element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(4116)));
				@jCZb = Convert.ToDecimal(((@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(8006)) == "") ? StringResources.StringResources.eHuhZ2K3oY(1544) : @element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(8006))));
				if (@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(1906)) == StringResources.StringResources.eHuhZ2K3oY(4464))
				{
					pdfGenerate.AddToCell2(num2++.ToString());
					pdfGenerate.AddToCell2(@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(8096)));
					pdfGenerate.AddToCell2_Left(@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(1528)), 1, 1);
					pdfGenerate.AddToCell2_Left(@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(4484)), 1, 1);
					pdfGenerate.AddToCell2_Left(@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(3492)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(@element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(4116))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
				}
			}
			// The table goes into the section only after all four passes have filled it, and
			// NewSectionPage comes last.
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
