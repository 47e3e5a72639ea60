/*
 * Writes a PDF section with heading lines taken from globalCache and a seven-column table filled
 * by a recursive walk of the node that globalCache.ReadNode returns. WriteFbfx gets the table and
 * its header from SetFbfxTable, resets two static counters and hands the root node to GetFbfxTree.
 * GetFbfxTree adds cells in document order and builds hierarchical row numbers from those
 * counters. The counters are shared static state, so numbering carries through every recursive
 * call and restarts only when WriteFbfx runs again.
 */
using System;
using System.Collections;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace App.Pdf.Sections
{
    public class DetailReportWriter
    {
        /// <summary>
        /// DCount1 counts the top-level numbered rows, and DCount2 counts numbered rows under the
        /// latest of those. Both are static, so one report run's values stay until the next reset.
        /// </summary>
        private static int DCount1 = 0;
        private static int DCount2 = 0;
        private static PdfPTable SetFbfxTable(PDFGenerate aPDFGenerate)
        {
            aPDFGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(320), 10f, 1);
            // The widths sum to 22, so the third column gets 5/22 of the width and the sixth gets
            // 4/22.
            float[] widths = new float[]
            {
                3f,
                3f,
                5f,
                2f,
                2f,
                4f,
                3f
            };
            PdfPTable table = aPDFGenerate.CreatePDFTable(7, widths);
            // Repeats the header row on each page the table spans, so the header cells must be
            // written before any data row.
            table.HeaderRows = 1;
            aPDFGenerate.AddToCell2(global::StringTable.StringTable.oq6ct22bHI(328));
            aPDFGenerate.AddToCell2(global::StringTable.StringTable.oq6ct22bHI(336));
            aPDFGenerate.AddToCell2(global::StringTable.StringTable.oq6ct22bHI(614));
            aPDFGenerate.AddToCell2(global::StringTable.StringTable.oq6ct22bHI(360));
            aPDFGenerate.AddToCell2(global::StringTable.StringTable.oq6ct22bHI(372));
            aPDFGenerate.AddToCell2(global::StringTable.StringTable.oq6ct22bHI(15230));
            aPDFGenerate.AddToCell2(global::StringTable.StringTable.oq6ct22bHI(412));
            return table;
        }
        public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(global::StringTable.StringTable.oq6ct22bHI(15334), 1, globalCache.chap);
            pdfGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(516), 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, global::StringTable.StringTable.oq6ct22bHI(15334)), section);
            pdfGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(516), 12f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.oq6ct22bHI(1184)), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.oq6ct22bHI(13444) + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.oq6ct22bHI(524) + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.oq6ct22bHI(1184)), section);
            PdfPTable aTable = DetailReportWriter.SetFbfxTable(pdfGenerate);
            pdfGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(320), 10f);
            // Resetting here makes numbering start from 1 in each run instead of continuing from
            // the previous report.
            DetailReportWriter.DCount1 = 0;
            DetailReportWriter.DCount2 = 0;
            XmlNode xmlNode = globalCache.ReadNode(global::StringTable.StringTable.oq6ct22bHI(15272));
            ArrayList arrayList = new ArrayList();
            DetailReportWriter.GetFbfxTree(pdfGenerate, globalCache, arrayList, xmlNode);
            pdfGenerate.AddInSection(aTable, section);
            pdfGenerate.NewSectionPage(section);
        }
        /// <summary>
        /// Writes rows for nRoot's descendants in two passes. The first pass handles the selected
        /// child nodes and recurses into each one it writes, so a branch's whole subtree is written
        /// before its next sibling. The second pass then writes nRoot's leaf rows after all branch
        /// rows beneath it.
        /// </summary>
        private static void GetFbfxTree(PDFGenerate aPDFGenerate, GlobalCache globalCache, ArrayList rawData, XmlNode nRoot)
        {
            foreach (XmlNode xmlNode in nRoot.SelectNodes(global::StringTable.StringTable.oq6ct22bHI(7372)))
            {
                XmlElement xmlElement = (XmlElement)xmlNode;
                // An exact match on this attribute gets a fixed first cell and leaves both
                // counters untouched. A prefix match is numbered, and any other node is skipped
                // together with its subtree.
                if (xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(432)) == global::StringTable.StringTable.oq6ct22bHI(15374))
                {
                    aPDFGenerate.AddToCell2(global::StringTable.StringTable.oq6ct22bHI(990));
                    aPDFGenerate.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(432)));
                    aPDFGenerate.AddToCell2_Left(xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(1484)), 1, 1);
                    aPDFGenerate.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(444)));
                    aPDFGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(452))), 1, 1);
                    aPDFGenerate.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(15318)));
                    aPDFGenerate.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(476)));
                    DetailReportWriter.GetFbfxTree(aPDFGenerate, globalCache, rawData, xmlNode);
                }
                else if (xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(432)).StartsWith(global::StringTable.StringTable.oq6ct22bHI(15382)))
                {
                    // The number cell depends on a second attribute. One value gets a fixed label,
                    // one starts a new top-level number, and one adds a sub-number under the
                    // current top-level number.
                    if (xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(15394)) == global::StringTable.StringTable.oq6ct22bHI(6930))
                    {
                        aPDFGenerate.AddToCell2(global::StringTable.StringTable.oq6ct22bHI(15408));
                    }
                    if (xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(15394)) == global::StringTable.StringTable.oq6ct22bHI(6982))
                    {
                        // The counter is incremented inside the expression, so the first such row
                        // shows 1 and the second shows 2. DCount2 is cleared so that rows under
                        // the new number restart at 1.
                        aPDFGenerate.AddToCell2(global::StringTable.StringTable.oq6ct22bHI(15418) + (DetailReportWriter.DCount1 = DetailReportWriter.DCount1 + 1));
                        DetailReportWriter.DCount2 = 0;
                    }
                    if (xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(15394)) == global::StringTable.StringTable.oq6ct22bHI(7034))
                    {
                        // Lifts DCount1 to 1 when a sub-numbered row comes before any top-level
                        // one, so the label begins with 1 rather than 0.
                        if (DetailReportWriter.DCount1 == 0)
                        {
                            DetailReportWriter.DCount1++;
                        }
                        // Example: after top-level row 2, the next two rows of this kind show
                        // prefix, 2, separator, 1 and then prefix, 2, separator, 2.
                        aPDFGenerate.AddToCell2(global::StringTable.StringTable.oq6ct22bHI(15418) + DetailReportWriter.DCount1 + global::StringTable.StringTable.oq6ct22bHI(3850) + (DetailReportWriter.DCount2 = DetailReportWriter.DCount2 + 1));
                    }
                    aPDFGenerate.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(432)));
                    aPDFGenerate.AddToCell2_Left(xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(1484)), 1, 1);
                    aPDFGenerate.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(444)));
                    aPDFGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(452))), 1, 1);
                    aPDFGenerate.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(15318)));
                    aPDFGenerate.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(476)));
                    DetailReportWriter.GetFbfxTree(aPDFGenerate, globalCache, rawData, xmlNode);
                }
            }
            // num is local, so leaf numbering restarts at 1 for each nRoot. DCount1 and DCount2
            // hold whatever the last numbered row set, which may have been deep inside an earlier
            // recursive call.
            int num = 1;
            foreach (XmlElement xmlElement2 in nRoot.SelectNodes(global::StringTable.StringTable.oq6ct22bHI(582)))
            {
                // Example: with DCount1 = 2 and DCount2 = 3, the first leaf is labelled prefix, 2,
                // separator, 3, separator, 1, and the next leaf ends in 2.
                aPDFGenerate.AddToCell2(string.Concat(new object[]
                {
                    global::StringTable.StringTable.oq6ct22bHI(15418),
                    DetailReportWriter.DCount1,
                    global::StringTable.StringTable.oq6ct22bHI(3850),
                    DetailReportWriter.DCount2,
                    global::StringTable.StringTable.oq6ct22bHI(3850),
                    num++
                }));
                aPDFGenerate.AddToCell2(xmlElement2.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(432)));
                aPDFGenerate.AddToCell2_Left(xmlElement2.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(1484)), 1, 1);
                aPDFGenerate.AddToCell2(xmlElement2.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(444)));
                aPDFGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(xmlElement2.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(452))), 1, 1);
                aPDFGenerate.AddToCell2(xmlElement2.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(15318)));
                aPDFGenerate.AddToCell2(xmlElement2.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(476)));
            }
        }
    }
}
