/*
 * Writes one report section as a twelve-column PDF table from a flat list of XML nodes, one row
 * per node, followed by a totals row. WriteClzg drives everything: it opens a section under
 * globalCache.chap, writes a heading and a labelled line, and builds the header through
 * CreateHeaderTable. It then writes the rows while summing attribute 4580 into the static total.
 * Last, it adds the table to the section and starts a new section page. Only the listed nodes are
 * written; nothing below them appears.
 */
using System;
using System.Xml;
using System.Text;
using System.Data;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core.Component;
using System.Data.SqlClient;
using System.Xml.XPath;
using Newtonsoft.Json;
using PdfWriterDialog;

namespace PdfReports3
{
	public class ListSectionWriter
    {

        /// <summary>
        /// Builds the twelve-column table and its repeating header row. The row holds three
        /// captions, four nested two-column tables (each a spanning caption over two sub-captions),
        /// and a closing caption. The widths 1, 3, 1 and nine 2s sum to 23, so the second column
        /// takes 3/23 of the width.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(StringResources.StringLookup.GetString(48), 9f);
            float[] w = new float[]
			{
				1f,
				3f,
				1f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
            PdfPTable t = o.CreatePDFTable(12, w);
            t.HeaderRows = 1;
            o.AddToCell2(StringResources.StringLookup.GetString(56));
            o.AddToCell2(StringResources.StringLookup.GetString(4092));
            o.AddToCell2(StringResources.StringLookup.GetString(4416));
            w = new float[]
			{
				2f,
				2f
			};
            PdfPTable pdfPTable = o.CreatePDFTable(w);
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(470), 1, 2));
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(4140)));
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(4148)));
            o.AddToCell2(pdfPTable, 1, 2);
            w = new float[]
			{
				2f,
				2f
			};
            pdfPTable = o.CreatePDFTable(w);
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(4156), 1, 2));
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(2318)));
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(2326)));
            o.AddToCell2(pdfPTable, 1, 2);
            w = new float[]
			{
				2f,
				2f
			};
            pdfPTable = o.CreatePDFTable(w);
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(4170), 1, 2));
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(2318)));
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(2326)));
            o.AddToCell2(pdfPTable, 1, 2);
            w = new float[]
			{
				2f,
				2f
			};
            pdfPTable = o.CreatePDFTable(w);
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(4184), 1, 2));
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(2318)));
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(2326)));
            o.AddToCell2(pdfPTable, 1, 2);
            o.AddToCell2(StringResources.StringLookup.GetString(126));
            return t;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteClzg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringResources.StringLookup.GetString(4200), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringLookup.GetString(48), 18f, 1);
            IElement element = pdfGenerate.CreateParagraph(1, StringResources.StringLookup.GetString(4200));
            pdfGenerate.AddInSection(element, section);
            pdfGenerate.SetFont(StringResources.StringLookup.GetString(48), 9f);
            Phrase g = pdfGenerate.CreatePhrase(StringResources.StringLookup.GetString(242));
            Chunk f = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            element = pdfGenerate.AddChunk(g, f);
            pdfGenerate.AddInSection(element, section);
            PdfPTable e = CreateHeaderTable(pdfGenerate);
            // Row numbers are local to this call and start at 1 every time.
            int num = 1;
            // The static total is reset here, so a sum from an earlier call never carries into
            // this one.
            ListSectionWriter.total = default(decimal);
            // An empty list still yields the header and a totals row showing zero.
            XmlNodeList xmlNodeList = globalCache.ReadNodes(StringResources.StringLookup.GetString(4594));
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode xmlNode = xmlNodeList[i];
                XmlElement xmlElement = (XmlElement)xmlNode;
                // Each row adds exactly twelve cells. The empty strings keep the later values in
                // their columns, so adding or dropping one cell shifts every cell after it.
                pdfGenerate.AddToCell2(num++.ToString());
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.GetString(3204)) + StringResources.StringLookup.GetString(2916) + xmlElement.GetAttribute(StringResources.StringLookup.GetString(4536)), 0, StringResources.StringLookup.GetString(2922), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.GetString(3808)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.GetString(3820))), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.GetString(4566))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.GetString(4580))), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.GetString(3298)), 1, 1);
                // An empty attribute 4580 is replaced by the fallback string 510 before
                // conversion. Other text that Convert.ToDecimal cannot parse under the current
                // culture throws and aborts the section. For example, rows holding 12.5 and 3.25
                // give a total of 15.75.
                ListSectionWriter.total += Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringLookup.GetString(4580)) == "") ? StringResources.StringLookup.GetString(510) : xmlElement.GetAttribute(StringResources.StringLookup.GetString(4580)));
            }
            // The label spans three columns and is followed by three empty cells, which puts the
            // total in column 7, under the 4580 values. Five empty cells then finish the row.
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(344), 1, 3);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounds half away from zero: 15.745 becomes 15.75, not the banker's 15.74.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ListSectionWriter.total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(e, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Running sum for WriteClzg. As a static field it is only meaningful during one run, after
        /// the reset at the top of WriteClzg.
        /// </summary>
        private static decimal total = default(decimal);
    }
}
