/*
 * Renders one section of the PDF report: a heading, a labelled line of text taken from
 * globalCache, and a six-column table with one row per XML node selected from
 * globalCache.doc_temp. CreateHeaderTable sets the bold header font and adds the header row.
 * WriteJGC then switches back to the normal font and adds six cells per node. Cells are added
 * through pdfGenerate rather than through the returned table, so the call order alone decides
 * which column each value lands in. The filled table is added to the section only after the loop,
 * and then a new section page is started.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core.Database;
using Alvorio.ZTB.Core;
using Alvorio.ZTB.Core.DBAccess;

namespace App.Pdf.Reports
{
    public class SectionReport
    {

        static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(Resources.StringTable.Get(910), 9, Font.BOLD);
            float[] widths;
            // Relative column widths: 1:4:4:2:2:2 sums to 15, so the first column gets 1/15 of the
            // table width and each wide column gets 4/15.
            widths = new float[] { 1f, 4f, 4f, 2f, 2f, 2f };
            var table = pdfGenerate.CreatePDFTable(6, widths);
            table.HeaderRows = 1; //设置表头重复
            // The six header cells must stay in step with the six widths above and with the six
            // cells added per row in WriteJGC.
            pdfGenerate.AddToCell2(Resources.StringTable.Get(918));
            pdfGenerate.AddToCell2(Resources.StringTable.Get(10098));
            pdfGenerate.AddToCell2(Resources.StringTable.Get(9386));
            pdfGenerate.AddToCell2(Resources.StringTable.Get(1732));
            pdfGenerate.AddToCell2(Resources.StringTable.Get(1740));
            pdfGenerate.AddToCell2(Resources.StringTable.Get(1868));
            return table;
        }

        public static void WriteJGC(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section_bs = pdfGenerate.CreateSection(Resources.StringTable.Get(13880), 1, globalCache.chap);
            pdfGenerate.SetFont(Resources.StringTable.Get(910), 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.StringTable.Get(13880)), section_bs);
            pdfGenerate.SetFont(Resources.StringTable.Get(910), 9);
            var phrase = pdfGenerate.CreatePhrase(Resources.StringTable.Get(982));
            var chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section_bs);
            var table = CreateHeaderTable(pdfGenerate);
            // Resets the font to 9pt regular after CreateHeaderTable left it bold, so the body
            // rows are not drawn bold.
            pdfGenerate.SetFont(Resources.StringTable.Get(910), 9);

            //表体息
            XmlNodeList nl;
            nl = globalCache.doc_temp.SelectNodes(Resources.StringTable.Get(13914));
            decimal tzje;
            tzje = 0;
            decimal mzje;
            mzje = 0;
            // Each pass adds exactly six cells (one centred, two left-aligned, one centred, two
            // right-aligned), which fills one table row.
            for (int i = 0; i < nl.Count; i++)
            {
                XmlNode node = nl[i];
                XmlElement el = (XmlElement)node;
                pdfGenerate.AddToCell2(el.GetAttribute(Resources.StringTable.Get(918)));
                pdfGenerate.AddToCell2_Left(el.GetAttribute(Resources.StringTable.Get(10208)), 1, 1);
                pdfGenerate.AddToCell2_Left(el.GetAttribute(Resources.StringTable.Get(1724)) + el.GetAttribute(Resources.StringTable.Get(2210)), 1, 1);
                pdfGenerate.AddToCell2(el.GetAttribute(Resources.StringTable.Get(1732)));
                // An empty attribute is swapped for a fallback string from the table before
                // conversion; a non-empty value that is not numeric makes Convert.ToDecimal throw
                // FormatException. Both values are parsed again for each row and are not summed
                // across rows.
                tzje = Convert.ToDecimal(el.GetAttribute(Resources.StringTable.Get(6770)) == "" ? Resources.StringTable.Get(1654) : el.GetAttribute(Resources.StringTable.Get(6770)));
                mzje = Convert.ToDecimal(el.GetAttribute(Resources.StringTable.Get(1740)) == "" ? Resources.StringTable.Get(1654) : el.GetAttribute(Resources.StringTable.Get(1740)));
                // The value read from attribute 1740 goes into the fifth column, and the value
                // from attribute 6770 goes into the sixth.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(mzje.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tzje.ToString()), 1, 1);
            }
            pdfGenerate.AddInSection(table, section_bs);
            pdfGenerate.NewSectionPage(section_bs);
        }
    }
}
