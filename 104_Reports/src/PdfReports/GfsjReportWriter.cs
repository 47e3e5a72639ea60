/*
 * Writes one PDF section from XML in the global cache: a title, a line built from two cached
 * strings, and a six-column table with one row per selected element plus a total row. Header and
 * body cells are all written through pdfGenerate in order, six per row, with CreateHeaderTable run
 * first so its cells come before the body.
 */
using System;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using StringResources;

namespace PdfReports
{
public class GfsjReportWriter
{
[MethodImpl(MethodImplOptions.NoInlining)]
private static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate o)
{
o.SetFont(StringTable.Get(0), 9f);
float[] widths = new float[6] { 1f, 5f, 5f, 2f, 2f, 2f };
PdfPTable pdfPTable = o.CreatePDFTable(6, widths);
// HeaderRows = 1 makes iTextSharp repeat the first row at the top of each page the table spills
// onto.
pdfPTable.HeaderRows = 1;
o.AddToCell2(StringTable.Get(8));
o.AddToCell2(StringTable.Get(318));
o.AddToCell2(StringTable.Get(8072));
o.AddToCell2(StringTable.Get(9806));
o.AddToCell2(StringTable.Get(9824));
o.AddToCell2(StringTable.Get(9842));
return pdfPTable;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void WriteGFSJ(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
{
iTextSharp.text.Section section = pdfGenerate.CreateSection(StringTable.Get(9856), 1, globalCache.chap);
pdfGenerate.SetFont(StringTable.Get(0), 18f, 1);
pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.Get(9856)), section);
pdfGenerate.SetFont(StringTable.Get(0), 9f);
iTextSharp.text.IElement element = pdfGenerate.AddChunk(pdfGenerate.CreatePhrase(StringTable.Get(216)), pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.Get(238) + globalCache.strDwgcBH + StringTable.Get(244)));
pdfGenerate.AddInSection(element, section);
PdfPTable table = CreateHeaderTable(pdfGenerate);
System.Xml.XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringTable.Get(9880));
decimal total = default(decimal);
for (int i = 0; i < xmlNodeList.Count; i++)
{
System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)xmlNodeList[i];
if (xmlElement.GetAttribute(StringTable.Get(8656)) == StringTable.Get(9696))
{
// The marked element is not printed; its amount, or the fallback string when the attribute is
// empty, becomes the total. Because this assigns rather than adds, a later marked element replaces
// an earlier one.
total = Convert.ToDecimal((!(xmlElement.GetAttribute(StringTable.Get(2632)) == "")) ? xmlElement.GetAttribute(StringTable.Get(2632)) : StringTable.Get(408));
continue;
}
pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.Get(2354)));
pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(1746)));
pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(8392)));
pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(9920))));
pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.Get(8156))));
pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(2632))));
}
// The label spans five columns so that, with the amount cell, the last row fills all six.
pdfGenerate.AddToCell2(StringTable.Get(3980), 1, 5);
// Rounds half away from zero before formatting, so 12.345 becomes 12.35 where default banker's
// rounding would give 12.34.
pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()));
// The table joins the section only after all its rows are written.
pdfGenerate.AddInSection(table, section);
pdfGenerate.NewSectionPage(section);
}
}
}
