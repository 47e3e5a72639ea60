/*
 * Adds a section to the chapter held in global_cache.chap, made of a heading, a caption from two
 * cache strings and a nine-column table. The table's rows come from elements of
 * global_cache.doc_temp that pass an attribute check. CreateDetailTable writes the header row
 * through obj_pdf, and AddDetailSectionVariant appends nine cells per passing element through the
 * same object. Because of this, call order alone places every cell. The filled table is added to
 * the section, and NewSectionPage is called last.
 */
using System;
using System.Data.OleDb;
using System.Xml;
using iTextSharp.text;
using Alvorio.ZTB.Core;

namespace DetailReportsVariant
{
    class DetailReportVariantBuilder
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static iTextSharp.text.pdf.PdfPTable CreateDetailTable(Alvorio.ZTB.Core.PDFGenerate obj_pdf)
        {

            obj_pdf.SetFont(StringTable.kuGd29aLjO(2126), 9F, 1);
            // One width per column, nine in all with a sum of 21; column three, with 4, is the
            // widest.
            float[] tablewidth = new float[9] { 1f, 3f, 4f, 3f, 2f, 2f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable PDFTable = obj_pdf.CreatePDFTable(9, tablewidth);
            // iTextSharp reprints the first row on every page the table covers, so the header
            // cells that follow must fill exactly one row.
            PDFTable.HeaderRows = 1;
            // No table is passed to AddToCell2, so these nine calls fill the table obj_pdf has
            // just created, left to right, as the header.
            obj_pdf.AddToCell2(StringTable.kuGd29aLjO(2134));
            obj_pdf.AddToCell2(StringTable.kuGd29aLjO(8312));
            obj_pdf.AddToCell2(StringTable.kuGd29aLjO(8324));
            obj_pdf.AddToCell2(StringTable.kuGd29aLjO(8336));
            obj_pdf.AddToCell2(StringTable.kuGd29aLjO(8360));
            obj_pdf.AddToCell2(StringTable.kuGd29aLjO(8368));
            obj_pdf.AddToCell2(StringTable.kuGd29aLjO(8376));
            obj_pdf.AddToCell2(StringTable.kuGd29aLjO(8390));
            obj_pdf.AddToCell2(StringTable.kuGd29aLjO(8404));
            return PDFTable;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddDetailSectionVariant(Alvorio.ZTB.Core.PDFGenerate obj_pdf, ElvaLio.GlobalCache global_cache)
        {

            // The title key is used both for the section and for its 18-point heading paragraph;
            // the size returns to 9 afterwards.
            iTextSharp.text.Section tSection1 = obj_pdf.CreateSection(StringTable.kuGd29aLjO(60570), 1, global_cache.chap);
            obj_pdf.SetFont(StringTable.kuGd29aLjO(2126), 18F, 1);
            obj_pdf.AddInSection(obj_pdf.CreateParagraph(1,StringTable.kuGd29aLjO(60570)), tSection1);
            obj_pdf.SetFont(StringTable.kuGd29aLjO(2126), 9F);


            iTextSharp.text.Phrase p1 = obj_pdf.CreatePhrase(StringTable.kuGd29aLjO(2190));
            // A null cache string concatenates as empty here, so the caption then shows only the
            // string-table separators.
            Chunk chunk = obj_pdf.CreateChunk(global_cache.strDwgcMC + StringTable.kuGd29aLjO(2204) + global_cache.strDwgcBH + StringTable.kuGd29aLjO(2210));
            obj_pdf.AddInSection(obj_pdf.AddChunk(p1, chunk), tSection1);
            iTextSharp.text.pdf.PdfPTable PDFTable = CreateDetailTable(obj_pdf);

            // The body font is set without the third argument used for the header, so data cells
            // differ in style from the header.
            obj_pdf.SetFont(StringTable.kuGd29aLjO(2126), 9F);

            // Every selected node is cast to XmlElement, so non-element matches throw
            // InvalidCastException; an empty result gives a table with only its header.
            XmlNodeList DwgcList = global_cache.doc_temp.SelectNodes(StringTable.kuGd29aLjO(168944));
            double price = 0;
            // Numbers only the rows actually printed: if the second of three nodes fails the
            // check, the other two show 1 and 2.
            int row_index = 1;
            for (int i = 0; i < DwgcList.Count; i++)
            {
                XmlElement s_CSB = (XmlElement)DwgcList[i];
                // An absent attribute reads as an empty string, so its element fails this
                // comparison and adds no cells.
                if (s_CSB.GetAttribute(StringTable.kuGd29aLjO(19248)) == StringTable.kuGd29aLjO(8594))
                {
                    // Exactly nine cells per passing element, in header order, keep every row
                    // aligned.
                    obj_pdf.AddToCell2((row_index++).ToString());
                    obj_pdf.AddToCell2(s_CSB.GetAttribute(StringTable.kuGd29aLjO(14074)));
                    obj_pdf.AddToCell2_Left(s_CSB.GetAttribute(StringTable.kuGd29aLjO(576)), 1, 1);
                    obj_pdf.AddToCell2_Left(s_CSB.GetAttribute(StringTable.kuGd29aLjO(18934)), 1, 1);
                    obj_pdf.AddToCell2(s_CSB.GetAttribute(StringTable.kuGd29aLjO(14480)));
                    price = Convert.ToDouble(s_CSB.GetAttribute(StringTable.kuGd29aLjO(14512)) == "" ? StringTable.kuGd29aLjO(628) : s_CSB.GetAttribute(StringTable.kuGd29aLjO(14512)));//评估值
                    double times = Convert.ToDouble(s_CSB.GetAttribute(StringTable.kuGd29aLjO(2648)) == "" ? StringTable.kuGd29aLjO(628) : s_CSB.GetAttribute(StringTable.kuGd29aLjO(2648)));
                    // Rounds to three decimals with halves away from zero, e.g. 2.71828 shows as
                    // 2.718.
                    obj_pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(times, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // Unparsed attribute text goes straight to ConvertJE in these two columns,
                    // including an empty string when the attribute is missing.
                    obj_pdf.AddToCell2_Right(PDFGenerate.ConvertJE(s_CSB.GetAttribute(StringTable.kuGd29aLjO(14512))), 1, 1);
                    obj_pdf.AddToCell2_Right(PDFGenerate.ConvertJE(s_CSB.GetAttribute(StringTable.kuGd29aLjO(14994))), 1, 1);
                    obj_pdf.AddToCell2_Left(s_CSB.GetAttribute(StringTable.kuGd29aLjO(13378)), 1, 1);
                }

            }

            // The table is attached after its last row, and only then is NewSectionPage called for
            // the section.
            obj_pdf.AddInSection(PDFTable, tSection1);
            obj_pdf.NewSectionPage(tSection1);
        }

    }
}
