/*
 * Renders one PDF section under globalCache's chapter with a title, a label line and a nine-column
 * table of XML elements from doc_temp. Only elements whose filter attribute equals a fixed table
 * string become rows, and these are numbered consecutively. Each row has identifying text, a
 * rounded quantity, and two values copied as text through ConvertJE.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using Alvorio.ZTB.Core;

namespace Reports
{
    public class tZycl_xml
    {
        [System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            pdf.SetFont(global::StringTable.StringTable.Get(0), 9f, 1);
            // Nine widths for nine columns; each accepted element below adds exactly nine cells.
            float[] widths = new float[] { 1f, 3f, 4f, 3f, 2f, 2f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(9, widths);
            table.HeaderRows = 1;
            pdf.AddToCell2(global::StringTable.StringTable.Get(8));
            pdf.AddToCell2(global::StringTable.StringTable.Get(15068));
            pdf.AddToCell2(global::StringTable.StringTable.Get(8704));
            pdf.AddToCell2(global::StringTable.StringTable.Get(8716));
            pdf.AddToCell2(global::StringTable.StringTable.Get(546));
            pdf.AddToCell2(global::StringTable.StringTable.Get(558));
            pdf.AddToCell2(global::StringTable.StringTable.Get(808));
            pdf.AddToCell2(global::StringTable.StringTable.Get(4476));
            pdf.AddToCell2(global::StringTable.StringTable.Get(90));
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteZycl(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            iTextSharp.text.Section chap = pdfGenerate.CreateSection(global::StringTable.StringTable.Get(15050), 1, globalCache.chap);

            pdfGenerate.SetFont(global::StringTable.StringTable.Get(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, global::StringTable.StringTable.Get(15050)), chap);
            pdfGenerate.SetFont(global::StringTable.StringTable.Get(0), 9f);
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(global::StringTable.StringTable.Get(232));
            iTextSharp.text.Chunk ck = pdfGenerate.CreateChunk(globalCache.strDwgcMC + global::StringTable.StringTable.Get(246) + globalCache.strDwgcBH + global::StringTable.StringTable.Get(252));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, ck), chap);
            iTextSharp.text.pdf.PdfPTable table = CreateHeaderTable(pdfGenerate);
            // Returns to the plain 9-point font after the header style.
            pdfGenerate.SetFont(global::StringTable.StringTable.Get(0), 9f);
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes(global::StringTable.StringTable.Get(15080));

            double amount = 0;
            // i counts only accepted rows while d walks every node, so skipped elements leave no
            // gap. For example, accepting nodes 0 and 2 numbers them 1 and 2.
            int i = 1;
            for (int d = 0; d < nodes.Count; d++)
            {
                XmlNode childnode = nodes[d];
                XmlElement childe = (XmlElement)childnode;
                // Elements that fail the test add no cells, so the table stays aligned; if none
                // pass, only the header row remains.
                if (childe.GetAttribute(global::StringTable.StringTable.Get(15142)) == global::StringTable.StringTable.Get(15178))
                {
                    pdfGenerate.AddToCell2((i++).ToString());
                    pdfGenerate.AddToCell2(childe.GetAttribute(global::StringTable.StringTable.Get(15190)));
                    pdfGenerate.AddToCell2_Left(childe.GetAttribute(global::StringTable.StringTable.Get(2564)), 1, 1);
                    pdfGenerate.AddToCell2_Left(childe.GetAttribute(global::StringTable.StringTable.Get(14506)), 1, 1);
                    pdfGenerate.AddToCell2(childe.GetAttribute(global::StringTable.StringTable.Get(3948)));
                    amount = Convert.ToDouble(childe.GetAttribute(global::StringTable.StringTable.Get(4128)) == "" ? global::StringTable.StringTable.Get(408) : childe.GetAttribute(global::StringTable.StringTable.Get(4128)));
                    double quantity = Convert.ToDouble(childe.GetAttribute(global::StringTable.StringTable.Get(3960)) == "" ? global::StringTable.StringTable.Get(408) : childe.GetAttribute(global::StringTable.StringTable.Get(3960)));
                    // Quantity rounds to three places with ties away from zero: 0.0625 gives
                    // 0.063, where banker's rounding would give 0.062.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // These two values are passed to ConvertJE as raw attribute text, with no
                    // parsing or rounding.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childe.GetAttribute(global::StringTable.StringTable.Get(4128))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childe.GetAttribute(global::StringTable.StringTable.Get(6664))), 1, 1);
                    pdfGenerate.AddToCell2_Left(childe.GetAttribute(global::StringTable.StringTable.Get(15214)), 1, 1);
                }
            }

            // The table is added to the section before NewSectionPage, which is called last.
            pdfGenerate.AddInSection(table, chap);
            pdfGenerate.NewSectionPage(chap);

        }

    }
}
