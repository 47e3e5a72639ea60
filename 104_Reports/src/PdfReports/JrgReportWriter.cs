/*
 * Writes a PDF section listing grouped XML entries as an eight-column table with subtotals and a
 * grand total. CreateHeaderTable writes the header, whose last two columns hold a nested two-row
 * sub-header. WriteJrg then walks the selected elements: three kinds print a group row, one row
 * per child and a subtotal of the children, a fourth kind prints a single row, and any other kind
 * is skipped. Every row is eight cells written in order through pdfGenerate, and all sums feed one
 * running total printed at the end.
 */
using System;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using StringResources;

namespace PdfReports
{
public class JrgReportWriter
{
[MethodImpl(MethodImplOptions.NoInlining)]
private static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate o)
{
o.SetFont(StringTable.Get(0), 9f);
// Relative widths sum to 17, so the second column gets 4/17 of the table width, the first 1/17 and
// each remaining column 2/17.
float[] widths = new float[8] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
PdfPTable pdfPTable = o.CreatePDFTable(8, widths);
pdfPTable.HeaderRows = 1;
o.AddToCell2(StringTable.Get(10014));
o.AddToCell2(StringTable.Get(318));
o.AddToCell2(StringTable.Get(2126));
o.AddToCell2(StringTable.Get(2262));
o.AddToCell2(StringTable.Get(10110));
o.AddToCell2(StringTable.Get(10122));
// Nested two-column table: its first cell spans both columns as a title, and the next two cells
// sit beneath it.
widths = new float[2] { 2f, 2f };
PdfPTable subHeaderTable = o.CreatePDFTable(widths);
subHeaderTable.AddCell(o.CreateCell2(StringTable.Get(10140), 1, 2));
subHeaderTable.AddCell(o.CreateCell2(StringTable.Get(10154)));
subHeaderTable.AddCell(o.CreateCell2(StringTable.Get(10162)));
// Placed across two columns, the nested table completes the header: six single cells plus two
// spanned columns make eight.
o.AddToCell2(subHeaderTable, 1, 2);
return pdfPTable;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void WriteJrg(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
{
System.Xml.XmlNodeList xmlNodeList = null;
iTextSharp.text.Section section = pdfGenerate.CreateSection(StringTable.Get(10022), 1, globalCache.chap);
pdfGenerate.SetFont(StringTable.Get(0), 18f, 1);
pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.Get(10022)), section);
pdfGenerate.SetFont(StringTable.Get(0), 9f);
iTextSharp.text.IElement element = pdfGenerate.AddChunk(pdfGenerate.CreatePhrase(StringTable.Get(216)), pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.Get(238) + globalCache.strDwgcBH + StringTable.Get(244)));
pdfGenerate.AddInSection(element, section);
PdfPTable table = CreateHeaderTable(pdfGenerate);
xmlNodeList = globalCache.doc_temp.SelectNodes(StringTable.Get(10170));
decimal total = default(decimal);
for (int i = 0; i < xmlNodeList.Count; i++)
{
System.Xml.XmlNode node = xmlNodeList[i];
System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)node;
// All three sums restart at zero for every element, and only the one matching its branch is used,
// so each subtotal covers just that element's children.
decimal groupTotal1 = default(decimal);
decimal groupTotal2 = default(decimal);
decimal groupTotal3 = default(decimal);
// Group row: the element's own amount fills the seventh column and the blanks pad it to eight
// cells; this shown amount is not what enters the total.
if (xmlElement.GetAttribute(StringTable.Get(10066)).ToString() == StringTable.Get(1734))
{
pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.Get(2354)));
pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(1746)));
pdfGenerate.AddToCell2("");
pdfGenerate.AddToCell2("");
pdfGenerate.AddToCell2("");
pdfGenerate.AddToCell2("");
pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2632))));
pdfGenerate.AddToCell2("");
// Every child must be an element, since the cast throws InvalidCastException on a text or comment
// node.
foreach (System.Xml.XmlNode childNode in node.ChildNodes)
{
System.Xml.XmlElement childElement = (System.Xml.XmlElement)childNode;
pdfGenerate.AddToCell2(childElement.GetAttribute(StringTable.Get(2354)));
pdfGenerate.AddToCell2_Left(childElement.GetAttribute(StringTable.Get(1746)));
pdfGenerate.AddToCell2(childElement.GetAttribute(StringTable.Get(136)));
// The subtotal sums the children's amount attribute, taking the fallback string when it is empty;
// Convert.ToDecimal parses with the current culture and throws FormatException on non-numeric
// text.
groupTotal1 += Convert.ToDecimal((!(childElement.GetAttribute(StringTable.Get(9246)) == "")) ? childElement.GetAttribute(StringTable.Get(9246)) : StringTable.Get(408));
pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(childElement.GetAttribute(StringTable.Get(2374))));
pdfGenerate.AddToCell2("");
pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(childElement.GetAttribute(StringTable.Get(9258))));
pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(childElement.GetAttribute(StringTable.Get(9246))));
pdfGenerate.AddToCell2("");
}
// The label over six columns, plus the amount and a blank cell, keeps the subtotal row at eight
// cells.
pdfGenerate.AddToCell2(StringTable.Get(10074), 1, 6);
// The unrounded subtotal is added, so two groups of 1.005 each print 1.01 yet give a grand total
// of 2.01.
total += groupTotal1;
pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(groupTotal1, 2, MidpointRounding.AwayFromZero).ToString()));
pdfGenerate.AddToCell2("");
}
else if (xmlElement.GetAttribute(StringTable.Get(10066)).ToString() == StringTable.Get(3252))
{
// Same layout and arithmetic as the first group kind, kept in groupTotal2 with its own subtotal
// label.
pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.Get(2354)));
pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(1746)));
pdfGenerate.AddToCell2("");
pdfGenerate.AddToCell2("");
pdfGenerate.AddToCell2("");
pdfGenerate.AddToCell2("");
pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2632))));
pdfGenerate.AddToCell2("");
foreach (System.Xml.XmlNode childNode in node.ChildNodes)
{
System.Xml.XmlElement childElement = (System.Xml.XmlElement)childNode;
pdfGenerate.AddToCell2(childElement.GetAttribute(StringTable.Get(2354)));
pdfGenerate.AddToCell2_Left(childElement.GetAttribute(StringTable.Get(1746)));
pdfGenerate.AddToCell2(childElement.GetAttribute(StringTable.Get(136)));
groupTotal2 += Convert.ToDecimal((!(childElement.GetAttribute(StringTable.Get(9246)) == "")) ? childElement.GetAttribute(StringTable.Get(9246)) : StringTable.Get(408));
pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(childElement.GetAttribute(StringTable.Get(2374))));
pdfGenerate.AddToCell2("");
pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(childElement.GetAttribute(StringTable.Get(9258))));
pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(childElement.GetAttribute(StringTable.Get(9246))));
pdfGenerate.AddToCell2("");
}
pdfGenerate.AddToCell2(StringTable.Get(10086), 1, 6);
total += groupTotal2;
pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(groupTotal2, 2, MidpointRounding.AwayFromZero).ToString()));
pdfGenerate.AddToCell2("");
}
else if (xmlElement.GetAttribute(StringTable.Get(10066)).ToString() == StringTable.Get(9696))
{
// Third group kind, identical again apart from groupTotal3 and its label.
pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.Get(2354)));
pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(1746)));
pdfGenerate.AddToCell2("");
pdfGenerate.AddToCell2("");
pdfGenerate.AddToCell2("");
pdfGenerate.AddToCell2("");
pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2632))));
pdfGenerate.AddToCell2("");
foreach (System.Xml.XmlNode childNode in node.ChildNodes)
{
System.Xml.XmlElement childElement = (System.Xml.XmlElement)childNode;
pdfGenerate.AddToCell2(childElement.GetAttribute(StringTable.Get(2354)));
pdfGenerate.AddToCell2_Left(childElement.GetAttribute(StringTable.Get(1746)));
pdfGenerate.AddToCell2(childElement.GetAttribute(StringTable.Get(136)));
groupTotal3 += Convert.ToDecimal((!(childElement.GetAttribute(StringTable.Get(9246)) == "")) ? childElement.GetAttribute(StringTable.Get(9246)) : StringTable.Get(408));
pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(childElement.GetAttribute(StringTable.Get(2374))));
pdfGenerate.AddToCell2("");
pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(childElement.GetAttribute(StringTable.Get(9258))));
pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(childElement.GetAttribute(StringTable.Get(9246))));
pdfGenerate.AddToCell2("");
}
pdfGenerate.AddToCell2(StringTable.Get(10098), 1, 6);
total += groupTotal3;
pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(groupTotal3, 2, MidpointRounding.AwayFromZero).ToString()));
pdfGenerate.AddToCell2("");
}
else if (xmlElement.GetAttribute(StringTable.Get(10066)).ToString() == StringTable.Get(10206))
{
// Single-row kind: the two attributes are joined into one left-aligned cell spanning six columns,
// and the element's own amount, with empty read as the fallback, goes straight into the total.
pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(2354)) + StringTable.Get(10212) + xmlElement.GetAttribute(StringTable.Get(1746)), 1, 6);
total += Convert.ToDecimal((!(xmlElement.GetAttribute(StringTable.Get(2632)) == "")) ? xmlElement.GetAttribute(StringTable.Get(2632)) : StringTable.Get(408));
pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2632))));
pdfGenerate.AddToCell2("");
}
}
// The grand total row closes the table, rounded half away from zero like each subtotal.
pdfGenerate.AddToCell2(StringTable.Get(414), 1, 6);
pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()));
pdfGenerate.AddToCell2("");
// Adding the table only now puts every written row into the section.
pdfGenerate.AddInSection(table, section);
pdfGenerate.NewSectionPage(section);
}
}
}
