/*
 * Writes a titled PDF section listing detail elements under selected contract elements in a
 * six-column table, followed by a rounded total row. The outer loop reads only contracts whose
 * attribute equals one fixed string-table value. Each child of such a contract becomes one row,
 * and the amount in its last column is added to the total. WriteJrglw builds the section and label
 * line, takes the header table from CreateHeaderTable, fills it through the shared generator, adds
 * it to the section and ends with NewSectionPage.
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
public class JrglwSz2020Writer
{
[MethodImpl(MethodImplOptions.NoInlining)]
private static PdfPTable CreateHeaderTable (PDFGenerate generator)
{
generator.SetFont (StringResources.StringTable.GetString (0), 9, 1);
// Weights sum to 15, so the second column gets a third of the width and each of the others about
// 13%.
float[] PdfWidths = {2, 5, 2, 2, 2, 2};
PdfPTable temptable = generator.CreatePDFTable (6, PdfWidths);
// Repeats the header row on each page that the table spans.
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
public static void WriteJrglw(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
{
Section section = pdfGenerate.CreateSection (StringResources.StringTable.GetString (160520), 1, globalCache.chap);
pdfGenerate.SetFont (StringResources.StringTable.GetString (0), 18f, 1);
pdfGenerate.AddInSection (pdfGenerate.CreateParagraph (1, StringResources.StringTable.GetString (160520)), section);
pdfGenerate.SetFont (StringResources.StringTable.GetString (0), 9f);

Phrase pc1 = pdfGenerate.CreatePhrase (StringResources.StringTable.GetString (159482));
Chunk ckYqmc = pdfGenerate.CreateChunk (globalCache.strDwgcMC);
pdfGenerate.AddInSection (pdfGenerate.AddChunk (pc1, ckYqmc), section);

PdfPTable datatable = CreateHeaderTable (pdfGenerate);
// Returns to the plain 9-point font after the styled header, so the rows are not drawn in the
// header style.
pdfGenerate.SetFont (StringResources.StringTable.GetString (0), 9f);
// If no node matches the path, zbrequestNode is null and ChildNodes throws.
XmlNode zbrequestNode = globalCache.doc_temp.SelectSingleNode (StringResources.StringTable.GetString (160432));
decimal dSum = 0;
foreach (XmlNode node in zbrequestNode.ChildNodes)
{
XmlElement zbhetong = (XmlElement)node;
// Only contracts whose attribute matches this value contribute rows; the rest are skipped with all
// their children.
if (zbhetong.GetAttribute (StringResources.StringTable.GetString (13954)) == StringResources.StringTable.GetString (696))
{
foreach (XmlNode xd in node.ChildNodes)
{
// A child that is not an element fails this cast.
XmlElement zbhetongxd = (XmlElement)xd;
pdfGenerate.AddToCell2 (zbhetongxd.GetAttribute (StringResources.StringTable.GetString (160452)));
pdfGenerate.AddToCell2_Left (zbhetongxd.GetAttribute (StringResources.StringTable.GetString (157684)), 1, 1);
pdfGenerate.AddToCell2 (zbhetongxd.GetAttribute (StringResources.StringTable.GetString (157692)));
pdfGenerate.AddToCell2_Right (PDFGenerate.ConvertJE (zbhetongxd.GetAttribute (StringResources.StringTable.GetString (157700))), 1, 1);
pdfGenerate.AddToCell2_Right (PDFGenerate.ConvertJE (zbhetongxd.GetAttribute (StringResources.StringTable.GetString (157708))), 1, 1);
pdfGenerate.AddToCell2_Right (PDFGenerate.ConvertJE (zbhetongxd.GetAttribute (StringResources.StringTable.GetString (157716))), 1, 1);

// Adds the amount shown in the last column; an empty attribute is replaced by a fallback string,
// and other non-numeric text makes decimal.Parse throw.
dSum += decimal.Parse (zbhetongxd.GetAttribute (StringResources.StringTable.GetString (157716)) == "" ? StringResources.StringTable.GetString (242) : zbhetongxd.GetAttribute (StringResources.StringTable.GetString (157716)));
}
}
}
// The label's span argument of 5 and the one sum cell together fill all six columns.
pdfGenerate.AddToCell2(StringResources.StringTable.GetString (248), 1, 5);
// Rounds away from zero to two places, so 0.125 becomes 0.13, then formats the total with
// ConvertJE.
pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
pdfGenerate.AddInSection (datatable, section);
pdfGenerate.NewSectionPage (section);
}
}
}
