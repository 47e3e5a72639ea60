/*
 * Builds a PDF section holding a six-column table of grouped items read from the cached XML
 * document, then ends it with a totals row. WriteZygc selects the group nodes and writes a heading
 * row for each. For each group it hands the item nodes to the recursive WriteItemRows, which
 * numbers and writes the qualifying items, while WriteZygc sums an amount attribute. The isYLXDE
 * flag picks both the header labels and which amount attribute is read, in every place it is read.
 * The static rowNumber field carries the running item number between the two methods.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ResourceStrings;

namespace PdfReports3
{
    public class ZygcSectionWriter
    {
        /// <summary>
        /// Running item number shared across calls; WriteZygc resets it to 1 per group, and
        /// WriteItemRows reads then increments it, so numbering restarts at 1 under each group
        /// heading.
        /// </summary>
        private static int rowNumber = 1;

        /// <summary>
        /// Creates the six-column table and writes its header row through pdfGenerate; the widths
        /// give the second and third columns three times the first's space. HeaderRows = 1 makes
        /// iTextSharp repeat that row on each page.
        /// </summary>
        private static PdfPTable GenerateTable_YSHJ(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringLookup.Get(1714), 9.0f, 1);
            float[] widths2 = new float[] { 1.0f, 3.0f, 3.0f, 2.0f, 2.0f, 2.0f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths2);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringLookup.Get(1722));
            pdfGenerate.AddToCell2(StringLookup.Get(41122));
            pdfGenerate.AddToCell2(StringLookup.Get(101252));
            pdfGenerate.AddToCell2(StringLookup.Get(102266));
            pdfGenerate.AddToCell2(StringLookup.Get(102284));
            pdfGenerate.AddToCell2(StringLookup.Get(1742));
            return table;
        }
        /// <summary>
        /// Same layout as GenerateTable_YSHJ; only the fourth and fifth header labels differ.
        /// </summary>
        private static PdfPTable GenerateTable_YSLXDE(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringLookup.Get(1714), 9.0f, 1);
            float[] widths2 = new float[] { 1.0f, 3.0f, 3.0f, 2.0f, 2.0f, 2.0f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths2);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringLookup.Get(1722));
            pdfGenerate.AddToCell2(StringLookup.Get(41122));
            pdfGenerate.AddToCell2(StringLookup.Get(101252));
            pdfGenerate.AddToCell2(StringLookup.Get(102302));
            pdfGenerate.AddToCell2(StringLookup.Get(102324));
            pdfGenerate.AddToCell2(StringLookup.Get(1742));
            return table;
        }

        public static void WriteZygc(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, bool isYLXDE)
        {
            Section objsec = pdfGenerate.CreateSection(StringLookup.Get(101932), 1, globalCache.chap);
            pdfGenerate.SetFont(StringLookup.Get(1714), 18.0f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringLookup.Get(101932)), objsec);
            pdfGenerate.SetFont(StringLookup.Get(1714), 9.0f);
            Phrase objPhrase = pdfGenerate.CreatePhrase(StringLookup.Get(1786));
            Chunk objChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(objPhrase, objChunk), objsec);
            // Cells below are written through pdfGenerate rather than to table directly, so each
            // row must consist of exactly six consecutive cell calls to stay aligned with the
            // columns.
            PdfPTable table = null;
            if (isYLXDE)
            {
                table = GenerateTable_YSLXDE(pdfGenerate);
            }
            else
            {
                table = GenerateTable_YSHJ(pdfGenerate);
            }

            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringLookup.Get(95586));
            decimal num = default(decimal);
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode nowNode = xmlNodeList[i];
                XmlElement nowXmlElement = (XmlElement)nowNode;
                // Groups whose attribute equals the lookup value are skipped entirely: no heading
                // row and no contribution to the total.
                if (nowXmlElement.GetAttribute(StringLookup.Get(95640)).ToString() == StringLookup.Get(2836))
                {
                    continue;
                }

                // Group heading row: a label, the group attribute, then four filler cells to
                // complete the six columns.
                pdfGenerate.SetFont(StringLookup.Get(1714), 9.0f, 1);
                pdfGenerate.AddToCell2(StringLookup.Get(101944));
                pdfGenerate.AddToCell2_Left(nowXmlElement.GetAttribute(StringLookup.Get(95656)), 1, 1);
                pdfGenerate.AddToCell2(StringLookup.Get(2836));
                pdfGenerate.AddToCell2(StringLookup.Get(2836));
                pdfGenerate.AddToCell2(StringLookup.Get(2836));
                pdfGenerate.AddToCell2(StringLookup.Get(2836));
                rowNumber = 1;
                // The XPath is built by splitting the group's attribute between two lookup
                // fragments, so it selects only the items belonging to this group.
                foreach (object obj in globalCache.doc_temp.SelectNodes(StringLookup.Get(100888) + nowXmlElement.GetAttribute(StringLookup.Get(95640)) + StringLookup.Get(100944)))
                {
                    XmlElement nowXmlElement2 = (XmlElement)obj;
                    WriteItemRows(pdfGenerate, nowXmlElement2, isYLXDE);
                    // Only items from this outer query whose type matches are summed; descendants
                    // reached through WriteItemRows' recursion are written but never added to num.
                    // This filter uses a different lookup key from the row filter in
                    // WriteItemRows.
                    if (nowXmlElement2.GetAttribute(StringLookup.Get(98444)) == StringLookup.Get(5274))
                    {
                        if (isYLXDE)
                        {
                            // An empty attribute is replaced by the lookup fallback before
                            // conversion, so a missing amount is not passed to ToDecimal as an
                            // empty string.
                            num += PdfWriterDialog.GlobalCache.ToDecimal((nowXmlElement2.GetAttribute(StringLookup.Get(99844)) == "") ? StringLookup.Get(2836) : nowXmlElement2.GetAttribute(StringLookup.Get(99844)));
                        }
                        else
                        {
                            num += PdfWriterDialog.GlobalCache.ToDecimal((nowXmlElement2.GetAttribute(StringLookup.Get(99830)) == "") ? StringLookup.Get(2836) : nowXmlElement2.GetAttribute(StringLookup.Get(99830)));
                        }
                    }
                }
            }

            // Totals row: six cells, with the summed amount in the fourth column under the amount
            // header.
            pdfGenerate.AddToCell2_Right(StringLookup.Get(2836), 1, 1);
            pdfGenerate.AddToCell2(StringLookup.Get(3640));
            pdfGenerate.AddToCell2_Right(StringLookup.Get(2836), 1, 1);
            // Rounds half away from zero to two places, e.g. 12.345 becomes 12.35 and -12.345
            // becomes -12.35, before ConvertJE formats it.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(StringLookup.Get(2836), 1, 1);
            pdfGenerate.AddToCell2_Right(StringLookup.Get(2836), 1, 1);
            // The table is added only after every row, including the totals, has been written;
            // NewSectionPage then follows the section.
            pdfGenerate.AddInSection(table, objsec);
            pdfGenerate.NewSectionPage(objsec);
        }

        /// <summary>
        /// Depth-first walk: writes a row for the element if its type qualifies, then recurses into
        /// the selected children whether or not it wrote one.
        /// </summary>
        private static void WriteItemRows(PDFGenerate generator, XmlElement element, bool isYLXDE)
        {
            string[] array = new string[] { StringLookup.Get(5256) };
            // Membership test against a one-entry array, so exactly one type value produces a row.
            if (Array.IndexOf<string>(array, element.GetAttribute(StringLookup.Get(98444))) >= 0)
            {
                generator.SetFont(StringLookup.Get(1714), 9.0f);
                PDFGenerate pdfGenerate = generator;
                // Post-increment: this row shows the current number, e.g. 1, and the next
                // qualifying row in the same group gets 2.
                int rowIndex = rowNumber;
                rowNumber++;
                pdfGenerate.AddToCell2(rowIndex.ToString());
                generator.AddToCell2_Left(element.GetAttribute(StringLookup.Get(2490)), 1, 1);
                generator.AddToCell2_Left(StringLookup.Get(2836), 1, 1);
                if (isYLXDE)
                {
                    generator.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringLookup.Get(99844))), 1, 1);
                }
                else
                {
                    generator.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringLookup.Get(99830))), 1, 1);
                }

                generator.AddToCell2(StringLookup.Get(2836));
                generator.AddToCell2_Left(element.GetAttribute(StringLookup.Get(1742)), 1, 1);
            }

            // Children get continuous numbering with their parent, since rowNumber is not reset
            // here.
            foreach (object obj in element.SelectNodes(StringLookup.Get(100966)))
            {
                XmlElement nowNode = (XmlElement)obj;
                WriteItemRows(generator, nowNode, isYLXDE);
            }
        }
    }
}
