/*
 * Writes a six-column summary section to the PDF in two variants that share one header builder and
 * one row layout. Each variant opens a section with the same title, writes a line built from two
 * project fields in globalCache, builds the header, then emits one six-cell row per selected node
 * of globalCache.doc_temp while adding an amount attribute to a decimal running total. A footer
 * row with a five-column label and the rounded total closes the table before it is added to the
 * section. WriteGFSJNew lists every node its query returns; WriteGFSJ uses another query and keeps
 * only nodes whose attribute equals a fixed string.
 */
using System;
using System.Text;
using System.Xml;
using System.Data;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using Resources;

namespace App.Reports2
{
    public class SummaryPdfSection
    {
        static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(StringTable.GetString(320), 9f, 1);
            // The relative widths sum to 17, so columns 2 and 3 each get 5/17 of the width and the
            // first column gets 1/17.
            float[] array = new float[]
	        {
		        1.0f,
		        5.0f,
		        5.0f,
		        2.0f,
		        2.0f,
		        2.0f
	        };
            PdfPTable pdfPTable = o.CreatePDFTable(6, array);
            pdfPTable.HeaderRows = 1;
            o.AddToCell2(StringTable.GetString(328));
            o.AddToCell2(StringTable.GetString(598));
            o.AddToCell2(StringTable.GetString(3494));
            o.AddToCell2(StringTable.GetString(5248));
            o.AddToCell2(StringTable.GetString(5260));
            o.AddToCell2(StringTable.GetString(610));
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteGFSJNew(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            global::iTextSharp.text.Section section = pdfGenerate.CreateSection(StringTable.GetString(5274), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.GetString(320), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.GetString(5274)), section);
            pdfGenerate.SetFont(StringTable.GetString(320), 9);
            Phrase phrase = pdfGenerate.CreatePhrase(StringTable.GetString(516));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.GetString(84) + globalCache.strDwgcBH + StringTable.GetString(90));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable pdfPTable = SummaryPdfSection.CreateHeaderTable(pdfGenerate);
            // Resets the plain body font after the header builder switched to its three-argument
            // setting.
            pdfGenerate.SetFont(StringTable.GetString(320), 9);
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes(StringTable.GetString(5288));
            // index numbers the printed rows starting at 1, and num accumulates the amount column
            // for the footer.
            int index = 1;
            decimal num = 0m;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode xmlNode = nodes[i];
                XmlElement xmlElement = (XmlElement)xmlNode;
                pdfGenerate.AddToCell2(index++.ToString());
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(1068)), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(5320)), 1, 1);
                // Column 4 prints the raw attribute text, column 5 goes through ConvertFl, and
                // column 6 goes through ConvertJE.
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringTable.GetString(139172)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.GetString(3594))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.GetString(5982))), 1, 1);
                // An empty amount is replaced by a fixed string before Convert.ToDecimal, which
                // parses with the current culture. Any other non-numeric text throws
                // FormatException and aborts the section. The sum uses the raw attribute value,
                // not the ConvertJE text shown in the cell.
                num += Convert.ToDecimal(xmlElement.GetAttribute(StringTable.GetString(5982)) == "" ? StringTable.GetString(688) : xmlElement.GetAttribute(StringTable.GetString(5982)));
            }
            // The footer label spans the first five columns so that, together with the total cell,
            // the row has six cells.
            pdfGenerate.AddToCell2(StringTable.GetString(1134), 1, 5);
            // Rounds halves away from zero to two places: 12.345 becomes 12.35 and -12.345 becomes
            // -12.35, where the default banker's rounding would give 12.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteGFSJ(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            global::iTextSharp.text.Section section = pdfGenerate.CreateSection(StringTable.GetString(5274), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.GetString(320), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.GetString(5274)), section);
            pdfGenerate.SetFont(StringTable.GetString(320), 9);
            Phrase phrase = pdfGenerate.CreatePhrase(StringTable.GetString(516));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.GetString(84) + globalCache.strDwgcBH + StringTable.GetString(90));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable pdfPTable = SummaryPdfSection.CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(StringTable.GetString(320), 9);
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes(StringTable.GetString(5332));
            int index = 1;
            decimal num = 0m;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode xmlNode = nodes[i];
                XmlElement xmlElement = (XmlElement)xmlNode;
                // Only matching nodes are listed and summed, and index advances only for them, so
                // the numbering has no gaps: if the first and third nodes match, they are numbered
                // 1 and 2.
                if (xmlElement.GetAttribute(StringTable.GetString(5384)) == StringTable.GetString(4310))
                {
                    pdfGenerate.AddToCell2(index++.ToString());
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(1068)), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(5320)), 1, 1);
                    pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringTable.GetString(139172)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.GetString(3594))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.GetString(5982))), 1, 1);
                    // Uses the same empty-to-default parsing as WriteGFSJNew. Nodes skipped by the
                    // filter never reach the total.
                    num += Convert.ToDecimal(xmlElement.GetAttribute(StringTable.GetString(5982)) == "" ? StringTable.GetString(688) : xmlElement.GetAttribute(StringTable.GetString(5982)));
                }
            }
            // The footer row matches WriteGFSJNew's: a five-column label followed by the total
            // rounded half away from zero.
            pdfGenerate.AddToCell2(StringTable.GetString(1134), 1, 5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
