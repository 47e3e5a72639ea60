/*
 * Builds one PDF chapter that lists XML entries in a three-column table ending with a total row.
 * WriteDwhz writes a title and a label line, then takes the header from CreateHeaderTable. It then
 * adds cells through pdfGenerate in order, three per row. Before reading rows, it probes the XML
 * to see which of two root paths exists.
 */
using System;
using System.Data;
using System.Xml;
using System.Xml.XPath;
using Alvorio.ZTB.Core;

namespace Reports
{
    public partial class DwhzReport
    {
        [System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            pdf.SetFont(global::StringTable.StringTable.Get(0), 9f);
            float[] widths = new float[] { 1f, 5f, 2f };
            iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(3, widths);
            // iTextSharp repeats this one header row at the top of each page the table spans.
            table.HeaderRows = 1;
            pdf.AddToCell2(global::StringTable.StringTable.Get(8));
            pdf.AddToCell2(global::StringTable.StringTable.Get(5848));
            pdf.AddToCell2(global::StringTable.StringTable.Get(4354));
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDwhz(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            double amount = 0;
            double total = 0;

            iTextSharp.text.Chapter chap = pdfGenerate.CreateChapter(global::StringTable.StringTable.Get(6112));
            pdfGenerate.SetFont(global::StringTable.StringTable.Get(0), 18f, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, global::StringTable.StringTable.Get(6112)), chap);
            pdfGenerate.SetFont(global::StringTable.StringTable.Get(0), 9f);

            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(global::StringTable.StringTable.Get(232));
            iTextSharp.text.Chunk ck = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, ck), chap);

            iTextSharp.text.pdf.PdfPTable table = CreateHeaderTable(pdfGenerate);

            // XPathDocument treats strXml as a path or URI. It is loaded only to pick the root
            // path; ReadNodes supplies the rows.
            XPathDocument doc = new XPathDocument(globalCache.strXml);
            XPathNavigator nav = doc.CreateNavigator();

            string sPath = "";
            XPathNodeIterator navIt = nav.Select(global::StringTable.StringTable.Get(2476));
            // The first path is used if it matches anything; otherwise the second is taken without
            // a check.
            if (navIt.Count > 0) sPath = global::StringTable.StringTable.Get(2476); else sPath = global::StringTable.StringTable.Get(2526);
            XmlNodeList nodes = globalCache.ReadNodes(sPath + global::StringTable.StringTable.Get(6134));

            int i = 1;
            foreach (XmlNode childnode in nodes)
            {
                XmlElement childe = (XmlElement)childnode;

                pdfGenerate.AddToCell2((i++).ToString());
                pdfGenerate.AddToCell2_Left(childe.GetAttribute(global::StringTable.StringTable.Get(2564)), 1, 1);
                XmlNode listNode = childnode.SelectSingleNode(global::StringTable.StringTable.Get(6154));

                XmlNodeList childNodes = listNode.ChildNodes;
                foreach (XmlNode item in childNodes)
                {
                    XmlElement itemElement = (XmlElement)item;
                    // amount is overwritten for each matching item, so the row shows the last
                    // match while total adds every one. For example, matches of 3 and 4 print 4
                    // and add 7.
                    if (itemElement.GetAttribute(global::StringTable.StringTable.Get(5440)) == global::StringTable.StringTable.Get(504))
                    {
                        amount = Convert.ToDouble(itemElement.GetAttribute(global::StringTable.StringTable.Get(2602)) == "" ? global::StringTable.StringTable.Get(408) : itemElement.GetAttribute(global::StringTable.StringTable.Get(2602)));
                        total = total + amount;
                    }
                }
                pdfGenerate.AddToCell2_Right(amount.ToString(), 1, 1);
            }

            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(global::StringTable.StringTable.Get(496), 1, 1);
            // Only the total is rounded, to two places with ties away from zero: 0.125 gives 0.13,
            // not the banker's 0.12.
            pdfGenerate.AddToCell2_Right(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);

            pdfGenerate.AddInChapter(table, chap);

            pdfGenerate.AddInChapter(chap, true);


        }

    }
}
