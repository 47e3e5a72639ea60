/*
 * Writes a titled PDF section holding a six-column table of detail elements found under contract
 * elements, followed by their rounded total. Only contract elements whose attribute equals a fixed
 * string-table value are read, and each child of such a contract gives one row. WriteJrgjx writes
 * the title and the label line with globalCache.strDwgcMC, then takes the header table from
 * CreateHeaderTable. It fills the table through the same generator, adds it to the section and
 * finishes with NewSectionPage.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.CompilerServices;

using iTextSharp.text;
using iTextSharp.text.pdf;

using Alvorio.ZTB.Core;

namespace Reports.Pdf
{
public class JrgjxSz2020Writer
{
[MethodImpl(MethodImplOptions.NoInlining)]
private static PdfPTable CreateHeaderTable (PDFGenerate generator)
{
generator.SetFont (StringResources.StringTable.GetString (0), 9, 1);
// Weights sum to 17, so the second column gets 5/17, about 29% of the width, and each 2-weight
// column about 12%.
float[] PdfWidths = {2, 5, 2, 3, 3, 2};
PdfPTable temptable = generator.CreatePDFTable (6, PdfWidths);
// Repeats the first row as a header on each page the table spans.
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
// Returns to the plain 9-point font after the styled header so the data rows are not drawn in the
// header style.
pdfGenerate.SetFont (StringResources.StringTable.GetString (0), 9f);
XmlNode dataNode = globalCache.doc_temp.SelectSingleNode (StringResources.StringTable.GetString (160432));
decimal dSum = 0;
// A missing node makes dataNode null and this loop throws.
foreach (XmlNode contractNode in dataNode.ChildNodes)
{
XmlElement zbhetong = (XmlElement)contractNode;
// A contract that fails this test is skipped together with all its children.
if (zbhetong.GetAttribute (StringResources.StringTable.GetString (13954)) == StringResources.StringTable.GetString (4826))
{
foreach (XmlNode xd in contractNode.ChildNodes)
{
// A non-element child, such as a comment, throws InvalidCastException here.
XmlElement zbhetongxd =(XmlElement)xd;
pdfGenerate.AddToCell2 (zbhetongxd.GetAttribute (StringResources.StringTable.GetString (160452)));
pdfGenerate.AddToCell2_Left (zbhetongxd.GetAttribute (StringResources.StringTable.GetString (157684)), 1, 1);
pdfGenerate.AddToCell2 (zbhetongxd.GetAttribute (StringResources.StringTable.GetString (157692)));
pdfGenerate.AddToCell2_Right (PDFGenerate.ConvertJE (zbhetongxd.GetAttribute (StringResources.StringTable.GetString (157700))), 1, 1);
pdfGenerate.AddToCell2_Right (PDFGenerate.ConvertJE (zbhetongxd.GetAttribute (StringResources.StringTable.GetString (157708))), 1, 1);
pdfGenerate.AddToCell2_Right (PDFGenerate.ConvertJE (zbhetongxd.GetAttribute (StringResources.StringTable.GetString (157716))), 1, 1);

// The summed attribute is the one shown in the last column; an empty value is replaced by a
// fallback string, and other non-numeric text throws.
dSum += decimal.Parse (zbhetongxd.GetAttribute (StringResources.StringTable.GetString (157716)) == "" ? StringResources.StringTable.GetString (242) : zbhetongxd.GetAttribute (StringResources.StringTable.GetString (157716)));
}
}
}
// The label's span argument of 5 plus the single sum cell fills all six columns.
pdfGenerate.AddToCell2(StringResources.StringTable.GetString (248), 1, 5);
// Rounds away from zero to two places, so 7.005 becomes 7.01, then formats the total with
// ConvertJE like the row amounts.
pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
pdfGenerate.AddInSection (datatable, section);
pdfGenerate.NewSectionPage (section);
}
}
}
