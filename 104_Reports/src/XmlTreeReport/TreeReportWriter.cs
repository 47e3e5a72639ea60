/*
 * Renders one PDF section from a list of XML nodes: a title, caption lines built from gcs and the
 * arguments, a seven-column table and a totals row. Nodes whose name matches FUMdj5m6pW(10316)
 * become group rows showing attribute 418 and are then walked recursively through WriteChildNodes.
 * Every other node becomes a detail row, and its attribute 6552 is added to the static
 * totalAmount. WriteTreeReport zeroes that field before the walk and prints it rounded after every
 * node has been visited. Unlike the other tables here, this one sets no HeaderRows.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace XmlTreeReport
{
	internal class TreeReportWriter
	{
		/// <summary>
		/// This running sum is shared by WriteTreeReport and the recursive WriteChildNodes. Because
		/// it is static, it keeps its value across calls.
		/// </summary>
		private static decimal totalAmount;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont(StringDecoder.FUMdj5m6pW(48), 9f);
			float[] widths = new float[7]
			{
				1f,
				3f,
				1f,
				1f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = o.CreatePDFTable(7, widths);
			o.AddToCell2(StringDecoder.FUMdj5m6pW(56));
			o.AddToCell2(StringDecoder.FUMdj5m6pW(64));
			o.AddToCell2(StringDecoder.FUMdj5m6pW(4128));
			o.AddToCell2(StringDecoder.FUMdj5m6pW(14802));
			o.AddToCell2(StringDecoder.FUMdj5m6pW(98));
			o.AddToCell2(StringDecoder.FUMdj5m6pW(112));
			o.AddToCell2(StringDecoder.FUMdj5m6pW(126));
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteTreeReport(PDFGenerate o, GlobalCache gcs, List<XmlNode> nlGccl, string strGCODE, string spi_Caption)
		{
			Section section = o.CreateSection(StringDecoder.FUMdj5m6pW(15310) + spi_Caption + StringDecoder.FUMdj5m6pW(15336), 1, gcs.chap);
			o.SetFont(StringDecoder.FUMdj5m6pW(48), 18f, 1);
			o.AddInSection(o.CreateParagraph(1, StringDecoder.FUMdj5m6pW(15342)), section);
			o.SetFont(StringDecoder.FUMdj5m6pW(48), 9f);
			o.AddInSection(o.CreateParagraph(0, StringDecoder.FUMdj5m6pW(2916)), section);
			o.AddInSection(o.CreateParagraph(0, StringDecoder.FUMdj5m6pW(14726) + gcs.strDwgcBH), section);
			o.AddInSection(o.CreateParagraph(0, StringDecoder.FUMdj5m6pW(242) + gcs.strDwgcMC), section);
			o.AddInSection(o.CreateParagraph(0, StringDecoder.FUMdj5m6pW(15366) + strGCODE + StringDecoder.FUMdj5m6pW(15376) + spi_Caption), section);
			o.AddInSection(o.CreateParagraph(0, StringDecoder.FUMdj5m6pW(2916)), section);
			PdfPTable element = CreateHeaderTable(o);
			o.SetFont(StringDecoder.FUMdj5m6pW(48), 9f);
			// Without this reset the total would carry over from the previous report.
			totalAmount = default(decimal);
			foreach (XmlNode nlG5ccl in nlGccl)
			{
				// The cast requires each node to be an XmlElement; any other node type throws
				// InvalidCastException.
				XmlElement xmlElement = (XmlElement)nlG5ccl;
				if (nlG5ccl.Name == StringDecoder.FUMdj5m6pW(10316))
				{
					o.AddToCell2(xmlElement.GetAttribute(StringDecoder.FUMdj5m6pW(486)));
					o.AddToCell2_Left(xmlElement.GetAttribute(StringDecoder.FUMdj5m6pW(494)), 1, 1);
					o.AddToCell2("");
					o.AddToCell2_Right("", 1, 1);
					o.AddToCell2_Right("", 1, 1);
					o.AddToCell2_Right(xmlElement.GetAttribute(StringDecoder.FUMdj5m6pW(418)), 1, 1);
					o.AddToCell2_Left("", 1, 1);
					// Group rows add nothing to totalAmount; only detail rows found at any depth
					// below contribute.
					WriteChildNodes(o, gcs, nlG5ccl);
					continue;
				}
				XmlElement xmlElement2 = xmlElement;
				// GetAttribute returns "" for a missing attribute, which is replaced by the text
				// from FUMdj5m6pW(510) before Convert.ToDecimal. Non-numeric text throws
				// FormatException.
				totalAmount += Convert.ToDecimal((xmlElement.GetAttribute(StringDecoder.FUMdj5m6pW(6552)) == "") ? StringDecoder.FUMdj5m6pW(510) : xmlElement.GetAttribute(StringDecoder.FUMdj5m6pW(6552)));
				o.AddToCell2(xmlElement2.GetAttribute(StringDecoder.FUMdj5m6pW(486)));
				o.AddToCell2_Left(xmlElement2.GetAttribute(StringDecoder.FUMdj5m6pW(494)), 1, 1);
				o.AddToCell2(xmlElement2.GetAttribute(StringDecoder.FUMdj5m6pW(394)));
				o.AddToCell2_Right(xmlElement2.GetAttribute(StringDecoder.FUMdj5m6pW(402)), 1, 1);
				o.AddToCell2_Right(xmlElement2.GetAttribute(StringDecoder.FUMdj5m6pW(6230)), 1, 1);
				o.AddToCell2_Right(xmlElement2.GetAttribute(StringDecoder.FUMdj5m6pW(6552)), 1, 1);
				o.AddToCell2_Left(xmlElement2.GetAttribute(StringDecoder.FUMdj5m6pW(426)), 1, 1);
			}
			// The label spans two columns, so the total lands in the sixth column, where detail
			// rows show attribute 6552.
			o.AddToCell2(StringDecoder.FUMdj5m6pW(15450), 1, 2);
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2("");
			// decimal holds 10.005 exactly, so rounding half away from zero gives 10.01.
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			o.AddToCell2("");
			o.AddInSection(element, section);
			o.NewSectionPage(section);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteChildNodes(PDFGenerate o, GlobalCache gcs, XmlNode nlGccl)
		{
			// ChildNodes includes text and comment nodes, so the cast below needs every child to
			// be an element.
			foreach (XmlNode childNode in nlGccl.ChildNodes)
			{
				XmlElement xmlElement = (XmlElement)childNode;
				// The same group/detail split runs at each nesting level, so a group row is
				// written before its children, in document order.
				if (childNode.Name == StringDecoder.FUMdj5m6pW(10316))
				{
					o.AddToCell2(xmlElement.GetAttribute(StringDecoder.FUMdj5m6pW(486)));
					o.AddToCell2_Left(xmlElement.GetAttribute(StringDecoder.FUMdj5m6pW(494)), 1, 1);
					o.AddToCell2("");
					o.AddToCell2_Right("", 1, 1);
					o.AddToCell2_Right("", 1, 1);
					o.AddToCell2_Right(xmlElement.GetAttribute(StringDecoder.FUMdj5m6pW(418)), 1, 1);
					o.AddToCell2_Left("", 1, 1);
					WriteChildNodes(o, gcs, childNode);
					continue;
				}
				XmlElement xmlElement2 = xmlElement;
				totalAmount += Convert.ToDecimal((xmlElement.GetAttribute(StringDecoder.FUMdj5m6pW(6552)) == "") ? StringDecoder.FUMdj5m6pW(510) : xmlElement.GetAttribute(StringDecoder.FUMdj5m6pW(6552)));
				o.AddToCell2(xmlElement2.GetAttribute(StringDecoder.FUMdj5m6pW(486)));
				o.AddToCell2_Left(xmlElement2.GetAttribute(StringDecoder.FUMdj5m6pW(494)), 1, 1);
				o.AddToCell2(xmlElement2.GetAttribute(StringDecoder.FUMdj5m6pW(394)));
				o.AddToCell2_Right(xmlElement2.GetAttribute(StringDecoder.FUMdj5m6pW(402)), 1, 1);
				o.AddToCell2_Right(xmlElement2.GetAttribute(StringDecoder.FUMdj5m6pW(6230)), 1, 1);
				o.AddToCell2_Right(xmlElement2.GetAttribute(StringDecoder.FUMdj5m6pW(6552)), 1, 1);
				o.AddToCell2_Left(xmlElement2.GetAttribute(StringDecoder.FUMdj5m6pW(426)), 1, 1);
			}
		}
	}
}
