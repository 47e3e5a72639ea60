/*
 * Builds one section of a PDF report: a bold heading, a line built from two strings held in the
 * global cache, and a six-column table whose rows come from nodes of the cached XML document. The
 * nodes are grouped by one attribute, and only three group keys produce rows; groups with any
 * other key print nothing. A running counter numbers the rows, and each row is written as six
 * cells through PDFGenerate before the table is placed in the section and a new section page is
 * started.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace App.Reports2;

public class GfsjReportWriter
{
	/// <summary>
	/// Sets the 9-point font, then builds a six-column table with relative widths 2:5:5:2:2:2, so
	/// each wide column takes 5/18 of the width, and one header row of six title cells that repeats
	/// on each page.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static PdfPTable CreateItemTable(PDFGenerate o)
	{
		o.SetFont(ResourceStrings.Strings.Get(0), 9f);
		float[] widths = new float[6] { 2f, 5f, 5f, 2f, 2f, 2f };
		PdfPTable pdfPTable = o.CreatePDFTable(6, widths);
		pdfPTable.HeaderRows = 1;
		o.AddToCell2(ResourceStrings.Strings.Get(8));
		o.AddToCell2(ResourceStrings.Strings.Get(318));
		o.AddToCell2(ResourceStrings.Strings.Get(14604));
		o.AddToCell2(ResourceStrings.Strings.Get(14910));
		o.AddToCell2(ResourceStrings.Strings.Get(19154));
		o.AddToCell2(ResourceStrings.Strings.Get(4800));
		return pdfPTable;
	}

	/// <summary>
	/// Expects globalCache.doc_temp to be loaded and globalCache.chap set, since the section is
	/// created under that chapter.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void WriteGFSJ(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
	{
		iTextSharp.text.Section section = pdfGenerate.CreateSection(ResourceStrings.Strings.Get(19172), 1, globalCache.chap);
		pdfGenerate.SetFont(ResourceStrings.Strings.Get(0), 18f, 1);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.Strings.Get(19172)), section);
		pdfGenerate.SetFont(ResourceStrings.Strings.Get(0), 9f);
		Phrase phrase = pdfGenerate.CreatePhrase(ResourceStrings.Strings.Get(216));
		// The chunk joins the two cache fields with resource separators between and after them.
		Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + ResourceStrings.Strings.Get(238) + globalCache.strDwgcBH + ResourceStrings.Strings.Get(244));
		pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
		PdfPTable element = CreateItemTable(pdfGenerate);
		XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(ResourceStrings.Strings.Get(19196));
		// Nodes are grouped by one attribute; GetAttribute returns an empty string when the
		// attribute is missing, so all such nodes share the empty key.
		Dictionary<string, List<XmlNode>> dictionary = new Dictionary<string, List<XmlNode>>();
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			XmlNode xmlNode = xmlNodeList[i];
			// The cast throws if the XPath selects a node that is not an element.
			XmlElement xmlElement = (XmlElement)xmlNode;
			if (!dictionary.ContainsKey(xmlElement.GetAttribute(ResourceStrings.Strings.Get(19244))))
			{
				dictionary.Add(xmlElement.GetAttribute(ResourceStrings.Strings.Get(19244)), new List<XmlNode>());
			}
			dictionary[xmlElement.GetAttribute(ResourceStrings.Strings.Get(19244))].Add(xmlNode);
		}
		int num = 0;
		// Each list holds at least one node, so Value[0] is always present; the first and third
		// keys print only that node, while the second key prints every node in its group.
		foreach (KeyValuePair<string, List<XmlNode>> item3 in dictionary)
		{
			if (item3.Key == ResourceStrings.Strings.Get(4026))
			{
				XmlElement xmlElement2 = (XmlElement)item3.Value[0];
				if (xmlElement2.GetAttribute(ResourceStrings.Strings.Get(8)).Length > 1)
				{
					// A number attribute longer than one character has its first character swapped
					// for the current counter, which is not incremented; with num 2, "a.b" becomes
					// "2.b". An empty or one-character attribute takes the next counter value
					// instead.
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute(ResourceStrings.Strings.Get(8)).Substring(0, 1).Replace(xmlElement2.GetAttribute(ResourceStrings.Strings.Get(8)).Substring(0, 1), num.ToString()) + xmlElement2.GetAttribute(ResourceStrings.Strings.Get(8)).Substring(1));
				}
				else
				{
					pdfGenerate.AddToCell2((++num).ToString());
				}
				pdfGenerate.AddToCell2(xmlElement2.GetAttribute(ResourceStrings.Strings.Get(318)), 0, ResourceStrings.Strings.Get(4088), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(ResourceStrings.Strings.Get(19256)), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(ResourceStrings.Strings.Get(19272))), 1, 1);
				// Two blank cells complete the six columns of the row.
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
			}
			if (item3.Key == ResourceStrings.Strings.Get(7658))
			{
				foreach (XmlNode item4 in item3.Value)
				{
					XmlElement xmlElement3 = (XmlElement)item4;
					if (xmlElement3.GetAttribute(ResourceStrings.Strings.Get(8)).Length > 1)
					{
						pdfGenerate.AddToCell2(xmlElement3.GetAttribute(ResourceStrings.Strings.Get(8)).Substring(0, 1).Replace(xmlElement3.GetAttribute(ResourceStrings.Strings.Get(8)).Substring(0, 1), num.ToString()) + xmlElement3.GetAttribute(ResourceStrings.Strings.Get(8)).Substring(1));
					}
					else
					{
						pdfGenerate.AddToCell2((++num).ToString());
					}
					pdfGenerate.AddToCell2(xmlElement3.GetAttribute(ResourceStrings.Strings.Get(318)), 0, ResourceStrings.Strings.Get(4088), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement3.GetAttribute(ResourceStrings.Strings.Get(19256)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(ResourceStrings.Strings.Get(19272))), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
				}
			}
			// Any group whose key is not the third one ends here.
			if (item3.Key != ResourceStrings.Strings.Get(7680))
			{
				continue;
			}
			XmlElement xmlElement4 = (XmlElement)item3.Value[0];
			if (xmlElement4.GetAttribute(ResourceStrings.Strings.Get(8)).Length > 1)
			{
				pdfGenerate.AddToCell2(xmlElement4.GetAttribute(ResourceStrings.Strings.Get(8)).Substring(0, 1).Replace(xmlElement4.GetAttribute(ResourceStrings.Strings.Get(8)).Substring(0, 1), num.ToString()) + xmlElement4.GetAttribute(ResourceStrings.Strings.Get(8)).Substring(1));
			}
			else
			{
				pdfGenerate.AddToCell2((++num).ToString());
			}
			pdfGenerate.AddToCell2(xmlElement4.GetAttribute(ResourceStrings.Strings.Get(318)), 0, ResourceStrings.Strings.Get(4088), 1, 1);
			pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(ResourceStrings.Strings.Get(19256)), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(ResourceStrings.Strings.Get(19272))), 1, 1);
			// This row fills the fifth column with the ConvertFl value, so only one blank cell is
			// needed.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(ResourceStrings.Strings.Get(14922))), 1, 1);
			pdfGenerate.AddToCell2("");
		}
		// The closing row follows the data rows; its span of 5 plus the single cell after it
		// matches the six columns.
		pdfGenerate.AddToCell2(ResourceStrings.Strings.Get(3616), 1, 5);
		pdfGenerate.AddToCell2_Left("", 1, 1);
		// Cells were appended through pdfGenerate and not through element, so the table is placed
		// in the section only after every row is written.
		pdfGenerate.AddInSection(element, section);
		pdfGenerate.NewSectionPage(section);
	}
}
