/*
 * Builds one PDF section that holds a titled, nine-column item table filled from three XPath
 * queries against globalCache.doc_temp. CreateItemTable sets the body font and writes the header
 * row. WriteCsxm1 then creates the section, writes the title and a label phrase, and appends rows
 * through pdfGenerate in three groups, each opened by a fixed label row. Every row is exactly nine
 * cell calls, so the order of the calls alone decides which column each value lands in. Once every
 * row is written, the table is placed in the section.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace App.Reports.Cover
{
    public class BdhReportWriter
    {
        /// <summary>
        /// The 9-point font is set before the table is created so the header cells use it. The
        /// widths 1, 4, 4, 4, 2, 2, 2, 2, 2 sum to 23, so the first column gets 1/23 (about 4%) of
        /// the table width and each of the three wide columns gets 4/23 (about 17%).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateItemTable(PDFGenerate o) {
            PdfPTable table;
            o.SetFont(TextResources.StringTable.GetString(320), 9f);
            // The array must hold one entry per column, nine here, to match the count passed to
            // CreatePDFTable.
            float[] widths = new float[] { 1f, 4f, 4f, 4f, 2f, 2f, 2f, 2f, 2f };
            table = o.CreatePDFTable(9, widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of each page the
            // table runs onto.
            table.HeaderRows = 1;
            o.AddToCell2(TextResources.StringTable.GetString(328));
            o.AddToCell2(TextResources.StringTable.GetString(336));
            o.AddToCell2(TextResources.StringTable.GetString(614));
            o.AddToCell2(TextResources.StringTable.GetString(4632));
            o.AddToCell2(TextResources.StringTable.GetString(4644));
            o.AddToCell2(TextResources.StringTable.GetString(4658));
            o.AddToCell2(TextResources.StringTable.GetString(4672));
            o.AddToCell2(TextResources.StringTable.GetString(4690));
            o.AddToCell2(TextResources.StringTable.GetString(412));
            return table;
        }

        /// <summary>
        /// Numbering restarts at 1 in each of the three groups, except for the fixed row after the
        /// first group, which carries on from it. With three nodes from the first query, those rows
        /// are numbered 1 to 3 and the following row is 4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCsxm1(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache) {
            Section section;
            PdfPTable table;
            XmlNodeList nl;
            int index;
            XmlNode n;
            section = pdfGenerate.CreateSection(TextResources.StringTable.GetString(4710), 1, globalCache.chap);
            pdfGenerate.SetFont(TextResources.StringTable.GetString(320), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, TextResources.StringTable.GetString(990)), section);
            // The font drops back to 9 points after the 18-point title so the label phrase and the
            // table body do not inherit the title size.
            pdfGenerate.SetFont(TextResources.StringTable.GetString(320), 9f);
            Phrase phXMMCT = pdfGenerate.CreatePhrase(TextResources.StringTable.GetString(524));
            // The value joins strXMMC and strDwgcMC with a fixed separator taken from the string
            // table.
            Chunk chXMMCT = pdfGenerate.CreateChunk(globalCache.strXMMC + TextResources.StringTable.GetString(2036) + globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phXMMCT, chXMMCT), section);
            table = CreateItemTable(pdfGenerate);
            // Table data
            pdfGenerate.AddToCell2(TextResources.StringTable.GetString(4748));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(TextResources.StringTable.GetString(4754), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The counter is post-incremented on each row, so the first item shows 1 and index
            // ends one past the last number used.
            index = 1;
            // SelectNodes gives an empty list when nothing matches. The loop then adds no rows,
            // and the row after it is numbered 1.
            nl = globalCache.doc_temp.SelectNodes(TextResources.StringTable.GetString(4772));
            for (int i = 0; i < nl.Count; i++) {
                n = nl[i];
                // The cast throws InvalidCastException if the query selects a non-element node.
                // GetAttribute returns an empty string for a missing attribute, which leaves that
                // cell blank.
                XmlElement e1 = (XmlElement)n;
                XmlElement e2 = (XmlElement)n;
                // 写入
                pdfGenerate.AddToCell2((index++).ToString());
                pdfGenerate.AddToCell2(e1.GetAttribute(TextResources.StringTable.GetString(4836)));
                pdfGenerate.AddToCell2_Left(e1.GetAttribute(TextResources.StringTable.GetString(1902)), 1, 1);
                pdfGenerate.AddToCell2_Left(e1.GetAttribute(TextResources.StringTable.GetString(4844)), 1, 1);
                // This is the only right-aligned value, and it passes through
                // PDFGenerate.ConvertFl. The next three columns stay empty for every item.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(e1.GetAttribute(TextResources.StringTable.GetString(4856))), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(e2.GetAttribute(TextResources.StringTable.GetString(476)), 1, 1);
            }
            // This row reads the counter left by the first loop, so it continues that group's
            // numbering.
            pdfGenerate.AddToCell2((index++).ToString());
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(TextResources.StringTable.GetString(5070), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(TextResources.StringTable.GetString(4864));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(TextResources.StringTable.GetString(4870), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The second group starts its numbering at 1 again.
            index = 1;
            nl = globalCache.doc_temp.SelectNodes(TextResources.StringTable.GetString(4888));
            for (int i = 0; i < nl.Count; i++) {
                n = nl[i];
                XmlElement e2 = (XmlElement)n;
                pdfGenerate.AddToCell2((index++).ToString());
                pdfGenerate.AddToCell2(e2.GetAttribute(TextResources.StringTable.GetString(4836)));
                pdfGenerate.AddToCell2_Left(e2.GetAttribute(TextResources.StringTable.GetString(1902)), 1, 1);
                pdfGenerate.AddToCell2_Left(e2.GetAttribute(TextResources.StringTable.GetString(4844)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(e2.GetAttribute(TextResources.StringTable.GetString(4856))), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(e2.GetAttribute(TextResources.StringTable.GetString(476)), 1, 1);
            }
            pdfGenerate.AddToCell2(TextResources.StringTable.GetString(4958));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(TextResources.StringTable.GetString(5158), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The third group also restarts at 1.
            index = 1;
            nl = globalCache.doc_temp.SelectNodes(TextResources.StringTable.GetString(5180));
            for (int i = 0; i < nl.Count; i++) {
                n = nl[i];
                XmlElement e2 = (XmlElement)n;
                pdfGenerate.AddToCell2((index++).ToString());
                pdfGenerate.AddToCell2(e2.GetAttribute(TextResources.StringTable.GetString(4836)));
                pdfGenerate.AddToCell2_Left(e2.GetAttribute(TextResources.StringTable.GetString(1902)), 1, 1);
                pdfGenerate.AddToCell2_Left(e2.GetAttribute(TextResources.StringTable.GetString(4844)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(e2.GetAttribute(TextResources.StringTable.GetString(4856))), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(e2.GetAttribute(TextResources.StringTable.GetString(476)), 1, 1);
            }
            // The closing row's first cell is given spans 1 and 5, and four single cells follow,
            // so five plus four fill the nine columns.
            pdfGenerate.AddToCell2(TextResources.StringTable.GetString(2282), 1, 5);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The table joins the section only after every row has been added, and the section is
            // then passed to NewSectionPage.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
