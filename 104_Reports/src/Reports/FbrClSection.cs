/*
 * Builds a titled PDF section with a heading, the same globalCache name line as the other report
 * sections, and an eight-column table. The table has one numbered row per node returned by
 * globalCache.doc_temp.SelectNodes. CreateHeaderTable must run before the row loop, because the
 * cell calls take no table argument and depend on call order. The table has no total row, and the
 * section ends with NewSectionPage.
 */
namespace Reports
{
    using System;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using PdfWriterDialog;

    public class FbrClSection
    {
        /// <summary>
        /// Sets the 9-point font and writes eight header cells to match the eight widths and
        /// columns. The font stays at 9 points for the data rows.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(Resources.Messages.GetString(0x368), 9f);
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(Resources.Messages.GetString(880));
            pdfGenerate.AddToCell2(Resources.Messages.GetString(0x32c6));
            pdfGenerate.AddToCell2(Resources.Messages.GetString(0x56e));
            pdfGenerate.AddToCell2(Resources.Messages.GetString(0x576));
            pdfGenerate.AddToCell2(Resources.Messages.GetString(0x155c));
            pdfGenerate.AddToCell2(Resources.Messages.GetString(0x32ea));
            pdfGenerate.AddToCell2(Resources.Messages.GetString(0x32f6));
            pdfGenerate.AddToCell2(Resources.Messages.GetString(0x384));
            return table;
        }

        /// <summary>
        /// Unlike the grouped report, the numbering and all data here are local, so repeated calls
        /// share no state.
        /// </summary>
        public static void WriteFbrCl(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Section tzksectionFBR = pdfGenerate.CreateSection(
            Resources.Messages.GetString(0x3302), 1, globalCache.chap);
            pdfGenerate.SetFont(Resources.Messages.GetString(0x368), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,
            Resources.Messages.GetString(0x3302)), tzksectionFBR);
            pdfGenerate.SetFont(Resources.Messages.GetString(0x368), 9f);
            iTextSharp.text.Phrase tzkphrase1 = pdfGenerate.CreatePhrase(Resources.Messages.GetString(0x3b0));
            iTextSharp.text.Chunk tzkchunk2 = pdfGenerate.CreateChunk(
            globalCache.strDwgcMC + Resources.Messages.GetString(0x1e74) +
            globalCache.strDwgcBH + Resources.Messages.GetString(0x1e7a));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(tzkphrase1, tzkchunk2), tzksectionFBR);
            iTextSharp.text.pdf.PdfPTable fbrclbj = CreateHeaderTable(pdfGenerate);
            // Sequence numbers start at 1 on each call and increase once per selected node.
            int __xhfbr = 1;
            // The query runs on doc_temp directly and returns a flat list; nesting in the XML does
            // not change the row order beyond document order.
            System.Xml.XmlNodeList tztab437fbr = globalCache.doc_temp.SelectNodes(
            Resources.Messages.GetString(0x3370));
            for (int i = 0; i < tztab437fbr.Count; i++)
            {
                System.Xml.XmlNode tztab437fbr1 = tztab437fbr[i];
                System.Xml.XmlElement tztab447fbr = (System.Xml.XmlElement)tztab437fbr1;
                pdfGenerate.AddToCell2((__xhfbr++).ToString());
                // The second column joins the 0x566 and 0x774 attributes with a resource separator
                // into one left-aligned cell.
                pdfGenerate.AddToCell2_Left(tztab447fbr.GetAttribute(Resources.Messages.GetString(
                0x566)) + Resources.Messages.GetString(0x39c) + tztab447fbr.GetAttribute(
                Resources.Messages.GetString(0x774)), 1, 1);
                pdfGenerate.AddToCell2(tztab447fbr.GetAttribute(Resources.Messages.GetString(0x56e)));
                decimal tztab4457fbr = System.Convert.ToDecimal(tztab447fbr.GetAttribute(
                Resources.Messages.GetString(0x33a0)) == string.Empty ? 
                Resources.Messages.GetString(0x752) : tztab447fbr.GetAttribute(
                Resources.Messages.GetString(0x33a0)));
                // The amounts are printed as the raw attribute strings passed through ConvertJE;
                // no total is accumulated.
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(
                tztab447fbr.GetAttribute(Resources.Messages.GetString(0x33a0))), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(
                tztab447fbr.GetAttribute(Resources.Messages.GetString(0x2b78))), 1, 1);
                pdfGenerate.AddToCell2_Left(tztab447fbr.GetAttribute(Resources.Messages.GetString(
                0x32ea)), 1, 1);
                pdfGenerate.AddToCell2_Left(tztab447fbr.GetAttribute(Resources.Messages.GetString(
                0x32f6)), 1, 1);
                // An empty eighth cell closes each row, keeping every row at exactly eight cells
                // so rows stay aligned.
                pdfGenerate.AddToCell2_Left(string.Empty, 1, 1);
            }
            // The table is added to the section only after the loop has written every row.
            pdfGenerate.AddInSection(fbrclbj, tzksectionFBR);

            pdfGenerate.NewSectionPage(tzksectionFBR);
        }
    }
}
