/*
 * Builds one titled PDF section that holds a three-column table. The table has a header row, one
 * row for each child element of a node selected from globalCache.doc_temp, and a closing total
 * row. WriteJrg creates the section in globalCache.chap and writes the title and a label line
 * followed by globalCache.strDwgcMC. It then gets the header table from CreateHeaderTable, adds
 * the rows through the same generator and places the table in the section. Each SetFont call sets
 * the style for whatever is created after it, so the calls must stay in their places.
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
public class JrgSz2020Writer
{
[MethodImpl(MethodImplOptions.NoInlining)]
private static PdfPTable CreateHeaderTable (PDFGenerate generator)
{
generator.SetFont (StringResources.StringTable.GetString (0), 9, 1);
// Relative widths 4:2:2 give the first column 4/8, half the table width, and each other column a
// quarter.
float[] PdfWidths = {4, 2, 2};
PdfPTable temptable = generator.CreatePDFTable (3, PdfWidths);
// One header row is repeated at the top of each page if the table runs over a page break.
temptable.HeaderRows = 1;


generator.AddToCell2 (StringResources.StringTable.GetString (14508));
generator.AddToCell2 (StringResources.StringTable.GetString (14928));
generator.AddToCell2 (StringResources.StringTable.GetString (330));
return temptable;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void WriteJrg(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
{
Section section = pdfGenerate.CreateSection (StringResources.StringTable.GetString (160460), 1, globalCache.chap);
pdfGenerate.SetFont (StringResources.StringTable.GetString (0), 18f, 1);
pdfGenerate.AddInSection (pdfGenerate.CreateParagraph (1, StringResources.StringTable.GetString (160460)), section);

pdfGenerate.SetFont (StringResources.StringTable.GetString (0), 9f);

Phrase pc1 = pdfGenerate.CreatePhrase (StringResources.StringTable.GetString (159482));
Chunk ckYqmc = pdfGenerate.CreateChunk (globalCache.strDwgcMC);
pdfGenerate.AddInSection (pdfGenerate.AddChunk (pc1, ckYqmc), section);

PdfPTable datatable = CreateHeaderTable (pdfGenerate);
// Drops the header style argument so the data rows use the plain 9-point font; it has to come
// after CreateHeaderTable.
pdfGenerate.SetFont (StringResources.StringTable.GetString (0), 9f);
XmlNode zbrequestNode = globalCache.doc_temp.SelectSingleNode (StringResources.StringTable.GetString (160432));
decimal dSum = 0;
// If the path selects no node, zbrequestNode is null and ChildNodes throws; a child that is not an
// element fails the cast below.
foreach (XmlNode node in zbrequestNode.ChildNodes)
{
XmlElement element = (XmlElement)node;
pdfGenerate.AddToCell2_Left (element.GetAttribute (StringResources.StringTable.GetString (157684)), 1, 1);
pdfGenerate.AddToCell2_Right (PDFGenerate.ConvertJE (element.GetAttribute (StringResources.StringTable.GetString (159084))), 1, 1);
pdfGenerate.AddToCell2_Left (element.GetAttribute (StringResources.StringTable.GetString (28426)), 1, 1);

// An empty attribute is replaced by a fallback string before parsing; any other non-numeric text
// makes decimal.Parse throw.
dSum += decimal.Parse (element.GetAttribute (StringResources.StringTable.GetString (159084)) == "" ? StringResources.StringTable.GetString (242) : element.GetAttribute (StringResources.StringTable.GetString (159084)));
}

pdfGenerate.AddToCell2(StringResources.StringTable.GetString (248));
// AwayFromZero turns 12.345 into 12.35, where banker's rounding would give 12.34; unlike the row
// amounts, this value skips ConvertJE.
pdfGenerate.AddToCell2_Right(Math.Round(dSum, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);
// The empty cell fills the third column so the total row is complete.
pdfGenerate.AddToCell2("");
pdfGenerate.AddInSection (datatable, section);

pdfGenerate.NewSectionPage (section);
}
}
}
