/*
 * Writes one PDF report section: an 18f title, a lead-in line built from s.strXMMC and
 * s.strDwgcMC, and a five-column table with one row per element that resource 2408 selects from
 * s.doc_temp. The cell calls take no table argument, so they depend on the table that the shared
 * PDFGenerate instance is building, and the order of the calls is the order of the cells. The two
 * public writers run the same steps and differ only in the resource used for the section title.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace JxLj0ihE0lwDFr5hmVZ
{
    class SummaryListPdf
    {
        /// <summary>
        /// With HeaderRows = 1, iTextSharp repeats the first row (these five headings) on each page
        /// the table spans. Read as relative weights, the widths total 12, so the second column
        /// gets 5/12 of the width.
        /// </summary>
        private static PdfPTable CreateSummaryTable(PDFGenerate o)
        {
            o.SetFont(StringTable.ResourceStrings.GetString(320), 9f);

            float[] w = new float[5] { 1, 5, 2, 2, 2 };
            PdfPTable table = o.CreatePDFTable(5, w);
            table.HeaderRows = 1;
            o.AddToCell2(StringTable.ResourceStrings.GetString(328));
            o.AddToCell2(StringTable.ResourceStrings.GetString(2290));
            o.AddToCell2(StringTable.ResourceStrings.GetString(360));
            o.AddToCell2(StringTable.ResourceStrings.GetString(2314));
            o.AddToCell2(StringTable.ResourceStrings.GetString(412));
            return table;
        }



/// <summary>
/// s.chap, s.doc_temp, s.strXMMC and s.strDwgcMC must be set before the call. GetAttribute returns
/// an empty string for a missing attribute, so a missing value prints as an empty cell.
/// </summary>
public static  void WriteSummarySection(PDFGenerate o, ElvaLio.GlobalCache s)
        {

            Section se = o.CreateSection(StringTable.ResourceStrings.GetString(155462), 1, s.chap);
            // The font is set to 18f, style 1 before the title, then back to 9f before the lead-in
            // and the table.
            o.SetFont(StringTable.ResourceStrings.GetString(320), 18f, 1);
            o.AddInSection(o.CreateParagraph(1, StringTable.ResourceStrings.GetString(1216)), se);
            o.SetFont(StringTable.ResourceStrings.GetString(320), 9f);

            Phrase pare = o.CreatePhrase(StringTable.ResourceStrings.GetString(524));
            Chunk zys = o.CreateChunk(s.strXMMC + StringTable.ResourceStrings.GetString(2036) + s.strDwgcMC + StringTable.ResourceStrings.GetString(2386) + s.strXMMC);
            o.AddInSection(o.AddChunk(pare, zys), se);

            PdfPTable table = CreateSummaryTable(o);
            XmlNodeList zys_list = s.doc_temp.SelectNodes(StringTable.ResourceStrings.GetString(2408));
            decimal decYBBS = 0;
            // Each element gets five cell calls, which fill one row of the five columns. An empty
            // node list leaves only the header row.
            for (int i = 0; i < zys_list.Count; i++)
            {
                XmlNode node_tmp = zys_list[i];
                // Throws InvalidCastException if the XPath selects a node that is not an element.
                XmlElement ele_tmp = (XmlElement)node_tmp;

                // An empty attribute is replaced by resource 704 before conversion.
                // Convert.ToDecimal still throws FormatException on non-numeric text, which stops
                // the method before the table is added.
                decYBBS += Convert.ToDecimal(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(468)) == "" ? StringTable.ResourceStrings.GetString(704) : ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(468)));
                o.AddToCell2(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(1882)));
                o.AddToCell2_Left(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(1902)) + StringTable.ResourceStrings.GetString(2448) + ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(1916)), 1, 1);
                o.AddToCell2(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(444)));
                o.AddToCell2_Right(PDFGenerate.ConvertJE(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(460))), 1, 1);
                o.AddToCell2_Left(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(476)), 1, 1);
            }

            // The table joins the section only after every row is written.
            o.AddInSection(table, se);
            o.NewSectionPage(se);
        }

/// <summary>
/// Runs the same steps as WriteSummarySection, with resource 155520 as the title. A change to the
/// row layout must be made in both methods.
/// </summary>
public static  void WriteSummarySectionVariant(PDFGenerate o, ElvaLio.GlobalCache s)
        {

            Section se = o.CreateSection(StringTable.ResourceStrings.GetString(155520), 1, s.chap);
            o.SetFont(StringTable.ResourceStrings.GetString(320), 18f, 1);
            o.AddInSection(o.CreateParagraph(1, StringTable.ResourceStrings.GetString(1216)), se);
            o.SetFont(StringTable.ResourceStrings.GetString(320), 9f);

            Phrase pare = o.CreatePhrase(StringTable.ResourceStrings.GetString(524));
            Chunk zys = o.CreateChunk(s.strXMMC + StringTable.ResourceStrings.GetString(2036) + s.strDwgcMC + StringTable.ResourceStrings.GetString(2386) + s.strXMMC);
            o.AddInSection(o.AddChunk(pare, zys), se);

            PdfPTable table = CreateSummaryTable(o);
            XmlNodeList zys_list = s.doc_temp.SelectNodes(StringTable.ResourceStrings.GetString(2408));
            decimal decYBBS = 0;
            for (int i = 0; i < zys_list.Count; i++)
            {
                XmlNode node_tmp = zys_list[i];
                XmlElement ele_tmp = (XmlElement)node_tmp;

                decYBBS += Convert.ToDecimal(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(468)) == "" ? StringTable.ResourceStrings.GetString(704) : ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(468)));
                o.AddToCell2(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(1882)));
                o.AddToCell2_Left(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(1902)) + StringTable.ResourceStrings.GetString(2448) + ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(1916)), 1, 1);
                o.AddToCell2(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(444)));
                o.AddToCell2_Right(PDFGenerate.ConvertJE(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(460))), 1, 1);
                o.AddToCell2_Left(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(476)), 1, 1);
            }

            o.AddInSection(table, se);
            o.NewSectionPage(se);
        }
}
}
