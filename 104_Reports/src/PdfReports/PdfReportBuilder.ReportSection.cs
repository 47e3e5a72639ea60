/*
 * Writes one report section into the PDF. The section holds a heading, then two lines of values
 * from the cache set between two copies of the same paragraph, then a table with one row per child
 * of a node selected from cache.doc_temp. The font is set on pdf before each run of paragraphs or
 * cells, so each add relies on the SetFont call before it.
 */
using System.Text;

using iTextSharp.text;
using Alvorio.ZTB.Core;

namespace PdfReports
{
    partial class PdfReportBuilder
    {
        /// <summary>
        /// The section is created at level 1 under cache.chap, and its title text is reused as the
        /// bold 18-point heading paragraph.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteReportSection(PDFGenerate pdf, ElvaLio.GlobalCache cache)
        {
            iTextSharp.text.Section section = pdf.CreateSection(StringResources.StringTable.GetString(127926), 1, cache.chap);
            pdf.SetFont(StringResources.StringTable.GetString(754), 18f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, StringResources.StringTable.GetString(127926)), section);
            pdf.SetFont(StringResources.StringTable.GetString(754), 9f);
            pdf.AddInSection(pdf.CreateParagraph(0, StringResources.StringTable.GetString(806)), section);
            pdf.AddInSection(pdf.CreateParagraph(0, StringResources.StringTable.GetString(812) + cache.strDwgcBH), section);
            pdf.AddInSection(pdf.CreateParagraph(0, StringResources.StringTable.GetString(826) + cache.strDwgcMC), section);
            pdf.AddInSection(pdf.CreateParagraph(0, StringResources.StringTable.GetString(806)), section);
            // Rows below are written through pdf calls. The table joins the section only after the
            // loop, so when the node is absent an empty table is still added.
            iTextSharp.text.pdf.PdfPTable table = CreateItemTable(pdf);
            pdf.SetFont(StringResources.StringTable.GetString(754), 9f);
            System.Xml.XmlNode olbls = cache.doc_temp.SelectSingleNode(StringResources.StringTable.GetString(127780));
            // Running row number, printed from 1 and incremented after each use.
            int olbls_i = 1;
            if (olbls != null)
            {
                foreach (System.Xml.XmlNode op in olbls.ChildNodes)
                {
                    // Every child must be an element, since any other node type makes this cast
                    // throw.
                    System.Xml.XmlElement oz = (System.Xml.XmlElement)op;
                    // Each row writes twelve cells: the number, four attribute texts, then seven
                    // right-aligned values passed through ConvertJE or ConvertFl.
                    pdf.AddToCell2((olbls_i++).ToString());
                    pdf.AddToCell2_Left(oz.GetAttribute(StringResources.StringTable.GetString(910)), 1, 1);
                    pdf.AddToCell2(oz.GetAttribute(StringResources.StringTable.GetString(1216)));
                    pdf.AddToCell2_Left(oz.GetAttribute(StringResources.StringTable.GetString(918)), 1, 1);
                    pdf.AddToCell2_Left(oz.GetAttribute(StringResources.StringTable.GetString(118554)), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(oz.GetAttribute(StringResources.StringTable.GetString(118582))), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(oz.GetAttribute(StringResources.StringTable.GetString(118602))), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertFl(oz.GetAttribute(StringResources.StringTable.GetString(118626))), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(oz.GetAttribute(StringResources.StringTable.GetString(118654))), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertFl(oz.GetAttribute(StringResources.StringTable.GetString(118678))), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(oz.GetAttribute(StringResources.StringTable.GetString(118776))), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(oz.GetAttribute(StringResources.StringTable.GetString(3702))), 1, 1);
                }
            }
            pdf.AddInSection(table, section);
            // The page break comes after the table, so the next output starts on a new page.
            pdf.NewSectionPage(section);
        }
    }
}
