/*
 * Builds one PDF section that holds a heading, two caption lines and an eight-column table with
 * one row per child of a node in the cached temporary XML document. For each row, the row's code
 * is searched for through a second node's tree, walking nested container elements, to find a name
 * and to append extra text. Cells go through the generator without passing the table, so the order
 * of the AddToCell2 calls decides which column each value lands in.
 */
using System.Runtime.CompilerServices;
using System.Xml;

using iTextSharp.text;
using iTextSharp.text.pdf;

using Alvorio.ZTB.Core;

using PdfWriterDialog;

namespace Reports.Pdf
{
    public class TableReportWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
private static PdfPTable CreateHeaderTable(PDFGenerate pdf, GlobalCache cache)
{
pdf.SetFont(StringTable.Get(320), 9f, 1);
// Relative widths that sum to 17, so the third column gets 4/17 of the table width; the count must
// match the 8 passed to CreatePDFTable.
float[] widths = new float[]{1f, 3f, 4f, 2f, 2f, 2f, 2f, 1f};
PdfPTable table = pdf.CreatePDFTable(8, widths);
// In iTextSharp, the first row repeats at the top of each page the table spans.
table.HeaderRows = 1;
pdf.AddToCell2(StringTable.Get(328));
pdf.AddToCell2(StringTable.Get(336));
pdf.AddToCell2(StringTable.Get(614));
pdf.AddToCell2(StringTable.Get(360));
pdf.AddToCell2(StringTable.Get(372));
pdf.AddToCell2(StringTable.Get(384));
pdf.AddToCell2(StringTable.Get(398));
pdf.AddToCell2(StringTable.Get(24300));
return table;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void WriteReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
{
Section section = pdfGenerate.CreateSection(StringTable.Get(24338), 1, globalCache.chap);
pdfGenerate.SetFont(StringTable.Get(320), 18f, 1);
pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.Get(24338)), section);
pdfGenerate.SetFont(StringTable.Get(320), 9f);
pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(1184)), section);
pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(13444) + globalCache.strDwgcBH), section);
pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(524) + globalCache.strDwgcMC), section);
pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(1184)), section);
PdfPTable table = CreateHeaderTable(pdfGenerate, globalCache);
// Resets the font size for body rows after the bold header cells.
pdfGenerate.SetFont(StringTable.Get(320), 9f);
foreach (object item in globalCache.doc_temp.SelectSingleNode(StringTable.Get(24356)).ChildNodes)
{
// The cast requires every child of the selected node to be an element.
XmlElement row = (XmlElement)item;
pdfGenerate.AddToCell2(row.GetAttribute(StringTable.Get(328)));
XmlNode listNode = globalCache.doc_temp.SelectSingleNode(StringTable.Get(13124));
string code = row.GetAttribute(StringTable.Get(328));
// The row's own attribute value is the starting text, and matching entries are appended after it.
string extraText = CollectExtraText(globalCache, listNode, code, row.GetAttribute(StringTable.Get(614)));
string name = "";
// The name stays empty when no entry matches the code.
FindName(globalCache, listNode, code, ref name);
pdfGenerate.AddToCell2(name);
// These eight calls per row match the eight header columns in the same order.
pdfGenerate.AddToCell2_Left(extraText, 1, 1);
pdfGenerate.AddToCell2(row.GetAttribute(StringTable.Get(360)));
pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute(StringTable.Get(372))), 1, 1);
pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute(StringTable.Get(2348))), 1, 1);
pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute(StringTable.Get(2356))), 1, 1);
pdfGenerate.AddToCell2_Left(row.GetAttribute(StringTable.Get(412)), 1, 1);
}
// The table is added only after every row is filled.
pdfGenerate.AddInSection(table, section);
pdfGenerate.NewSectionPage(section);
}
[MethodImpl(MethodImplOptions.NoInlining)]
private static string CollectExtraText(GlobalCache cache, XmlNode parent, string code, string text)
{
// Every matching entry appends, so duplicate codes concatenate; starting from "A" with a match
// holding "B" and "C" gives "ABC".
foreach (XmlNode child in parent.ChildNodes)
{
if (child.LocalName == StringTable.Get(13212))
{
text = CollectExtraText(cache, child, code, text);
}
if (child.LocalName == StringTable.Get(13244))
{
XmlElement element = (XmlElement)child;
if (element.GetAttribute(StringTable.Get(328)) == code)
{
if (!string.IsNullOrEmpty(element.GetAttribute(StringTable.Get(6142))))
{
text += element.GetAttribute(StringTable.Get(6142));
}
if (!string.IsNullOrEmpty(element.GetAttribute(StringTable.Get(12498))))
{
text += element.GetAttribute(StringTable.Get(12498));
}
}
}
}
return text;
}
[MethodImpl(MethodImplOptions.NoInlining)]
private static void FindName(GlobalCache cache, XmlNode parent, string code, ref string name)
{
// Later matches overwrite earlier ones, so the last match in document order wins.
foreach (XmlNode child in parent.ChildNodes)
{
if (child.LocalName == StringTable.Get(13212))
{
FindName(cache, child, code, ref name);
}
if (child.LocalName == StringTable.Get(13244))
{
XmlElement element = (XmlElement)child;
if (element.GetAttribute(StringTable.Get(328)) == code)
{
name = element.GetAttribute(StringTable.Get(336));
}
}
}
}
    }
}
