/*
 * Writes a titled PDF section with a six-column table built from items nested three levels under a
 * node selected from globalCache.doc_temp, and ends with their rounded total. The outer loop keeps
 * only child elements whose attribute matches one value. The middle loop selects sub-nodes by a
 * path and keeps those whose same-named attribute matches a different value. Every child of a kept
 * sub-node becomes one row. The section, title, label line, header table and total row follow the
 * same order as the other writers, and each SetFont call sets the style of what is created after
 * it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.CompilerServices;
using Alvorio;

using iTextSharp.text;
using iTextSharp.text.pdf;

using Alvorio.ZTB.Core;

namespace Reports.Pdf
{
public class JrgjxSz30Writer
{
[MethodImpl(MethodImplOptions.NoInlining)]
private static PdfPTable CreateHeaderTable (PDFGenerate generator)
{
generator.SetFont (StringResources.StringTable.GetString (0), 9, 1);
// Weights sum to 17, so the second column takes 5/17 of the width.
float[] PdfWidths = {2, 5, 2, 3, 3, 2};
PdfPTable temptable = generator.CreatePDFTable (6, PdfWidths);
// The first row repeats as a header when the table crosses pages.
temptable.HeaderRows = 1;

generator.AddToCell2 (StringResources.StringTable.GetString (8620));
generator.AddToCell2 (StringResources.StringTable.GetString (6564));
generator.AddToCell2 (StringResources.StringTable.GetString (3628));
generator.AddToCell2 (StringResources.StringTable.GetString (8628));
generator.AddToCell2 (StringResources.StringTable.GetString (7252));
generator.AddToCell2 (StringResources.StringTable.GetString (6132));
return temptable;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void WriteJrgjx(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
{
Section section = pdfGenerate.CreateSection (StringResources.StringTable.GetString (160496), 1, globalCache.chap);
pdfGenerate.SetFont (StringResources.StringTable.GetString (0), 18f, 1);
pdfGenerate.AddInSection (pdfGenerate.CreateParagraph (1, StringResources.StringTable.GetString (160496)), section);
pdfGenerate.SetFont (StringResources.StringTable.GetString (0), 9f);

Phrase pc1 = pdfGenerate.CreatePhrase (StringResources.StringTable.GetString (159482));
Chunk ckYqmc = pdfGenerate.CreateChunk (globalCache.strDwgcMC);
pdfGenerate.AddInSection (pdfGenerate.AddChunk (pc1, ckYqmc), section);

PdfPTable datatable = CreateHeaderTable (pdfGenerate);
// Switches back to the plain 9-point font so the rows do not inherit the header style.
pdfGenerate.SetFont (StringResources.StringTable.GetString (0), 9f);
// Reads from a different path than the other writers; if nothing matches, sectionsNode is null and
// the loop throws.
XmlNode sectionsNode = globalCache.doc_temp.SelectSingleNode (StringResources.StringTable.GetString (159714));
decimal dSum = 0;
foreach (XmlNode nodesection in sectionsNode.ChildNodes)
{
XmlElement zbnodesection = (XmlElement)nodesection;
// The same attribute name is tested here and on the inner level, but against different values.
if (zbnodesection.GetAttribute (StringResources.StringTable.GetString (12156)) == StringResources.StringTable.GetString (4780))
{
foreach (XmlNode nodeqb in nodesection.SelectNodes (StringResources.StringTable.GetString (160402)))
{
XmlElement zb = (XmlElement)nodeqb;
if (zb.GetAttribute (StringResources.StringTable.GetString (12156)) == StringResources.StringTable.GetString (4826))
{
// Declaring the loop variable as XmlElement casts each child, so a comment or text node here
// throws InvalidCastException.
foreach (XmlElement item in nodeqb.ChildNodes)
{
pdfGenerate.AddToCell2 (item.GetAttribute (StringResources.StringTable.GetString (160424)));
pdfGenerate.AddToCell2_Left (item.GetAttribute (StringResources.StringTable.GetString (194)), 1, 1);
pdfGenerate.AddToCell2 (item.GetAttribute (StringResources.StringTable.GetString (900)));
pdfGenerate.AddToCell2_Right (PDFGenerate.ConvertJE (item.GetAttribute (StringResources.StringTable.GetString (908))), 1, 1);
pdfGenerate.AddToCell2_Right (PDFGenerate.ConvertJE (item.GetAttribute (StringResources.StringTable.GetString (1088))), 1, 1);

// The sum is taken before the cell is written and covers the same attribute shown in the sixth
// column; an empty value uses a fallback string, and other non-numeric text throws.
dSum += decimal.Parse (item.GetAttribute (StringResources.StringTable.GetString (6542)) == "" ? StringResources.StringTable.GetString (242) : item.GetAttribute (StringResources.StringTable.GetString (6542)));
pdfGenerate.AddToCell2_Right (PDFGenerate.ConvertJE (item.GetAttribute (StringResources.StringTable.GetString (6542))), 1, 1);

}
}
}
}
}
// A span argument of 5 plus the one sum cell fills the six columns.
pdfGenerate.AddToCell2(StringResources.StringTable.GetString (248), 1, 5);
// Rounds away from zero, so 3.125 becomes 3.13, then formats the total with ConvertJE.
pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
pdfGenerate.AddInSection (datatable, section);
pdfGenerate.NewSectionPage (section);
}
}
}
