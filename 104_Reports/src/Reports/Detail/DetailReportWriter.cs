/*
 * Writes one PDF section that lists items from the cached XML in two numbered groups under a
 * seven-column table. WriteDetailSection creates the section from gCache.chap, adds a title and
 * project lines, gets the table from CreateHeaderTable, and then fills it in two passes over the
 * same item nodes. Each pass keeps only the items whose attribute 15626 matches a different
 * resource value. The cell-adding calls on pdfWriter name no table, so rows take their shape only
 * from the order and count of calls: every row must add exactly seven cells, or later cells shift
 * into the wrong columns.
 */
using System.Text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using System.Windows.Forms;

namespace Reports.Detail
{
    class DetailReportWriter
    {
        /// <summary>
        /// Builds the bold header row from two plain cells, a nested four-column table counted as
        /// four columns, and one closing cell, so 2 + 4 + 1 = 7 cells match the seven widths.
        /// </summary>
        static PdfPTable CreateHeaderTable(PDFGenerate pdfWriter)
        {
            pdfWriter.SetFont(StringResources.StringTable.GetString(0), 10f, 1);
            float[] fileWidth1 = new float[] { 1, 3, 2, 2, 2, 2, 1 };
            PdfPTable pdfPTable = pdfWriter.CreatePDFTable(7, fileWidth1);
            // Marks the first row as a header, so iTextSharp repeats it at the top of each page
            // the table spans.
            pdfPTable.HeaderRows = 1;
            pdfWriter.AddToCell2(StringResources.StringTable.GetString(102));
            pdfWriter.AddToCell2(StringResources.StringTable.GetString(23326));


            // The nested table has four equal widths; its first cell spans all four columns as a
            // caption row, and the next four cells form the second row beneath it.
            fileWidth1 = new float[] { 2, 2, 2, 2 };
            PdfPTable pdfPTable2 = pdfWriter.CreatePDFTable(fileWidth1);
            pdfPTable2.AddCell(pdfWriter.CreateCell2(StringResources.StringTable.GetString(23338), 1, 4));
            pdfPTable2.AddCell(pdfWriter.CreateCell2(StringResources.StringTable.GetString(21534)));
            pdfPTable2.AddCell(pdfWriter.CreateCell2(StringResources.StringTable.GetString(3858)));
            pdfPTable2.AddCell(pdfWriter.CreateCell2(StringResources.StringTable.GetString(21548)));
            pdfPTable2.AddCell(pdfWriter.CreateCell2(StringResources.StringTable.GetString(3876)));
            // Adds the nested table as one cell that spans four columns of the outer table,
            // filling columns three to six.
            pdfWriter.AddToCell2(pdfPTable2, 1, 4);
            pdfWriter.AddToCell2(StringResources.StringTable.GetString(206));

            return pdfPTable;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDetailSection(PDFGenerate pdfWriter, PdfWriterDialog.GlobalCache gCache)
        {
            iTextSharp.text.Section sec = pdfWriter.CreateSection(StringResources.StringTable.GetString(23366), 1, gCache.chap);

            //标题
            pdfWriter.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
            pdfWriter.AddInSection(pdfWriter.CreateParagraph(1, StringResources.StringTable.GetString(23366)), sec);

            pdfWriter.SetFont(StringResources.StringTable.GetString(0), 9);
            // Resource string 5814 is written both before and after the two project lines, framing
            // them.
            pdfWriter.AddInSection(pdfWriter.CreateParagraph(0, StringResources.StringTable.GetString(5814)), sec);
            pdfWriter.AddInSection(pdfWriter.CreateParagraph(0, StringResources.StringTable.GetString(21356) + gCache.strDwgcBH), sec);
            pdfWriter.AddInSection(pdfWriter.CreateParagraph(0, StringResources.StringTable.GetString(1086) + gCache.strDwgcMC), sec);
            pdfWriter.AddInSection(pdfWriter.CreateParagraph(0, StringResources.StringTable.GetString(5814)), sec);

            //表头
            PdfPTable pdfPTable = CreateHeaderTable(pdfWriter);


            //数据
            pdfWriter.SetFont(StringResources.StringTable.GetString(0), 9);
            // The item group node comes from the cache; if ReadNode yields null, both SelectNodes
            // calls below throw.
            XmlNode sbNode = gCache.ReadNode(StringResources.StringTable.GetString(23394));

            // Group heading row for the first pass: a label, a left-aligned caption and five
            // blanks make seven cells.
            pdfWriter.AddToCell2(StringResources.StringTable.GetString(1984)); //1
            pdfWriter.AddToCell2_Left(StringResources.StringTable.GetString(23442), 1, 1); //2
            pdfWriter.AddToCell2("");
            pdfWriter.AddToCell2("");
            pdfWriter.AddToCell2("");
            pdfWriter.AddToCell2("");
            pdfWriter.AddToCell2("");

            // ind numbers only the rows that pass the filter, so if the first and third nodes
            // match, they are numbered 1 and 2.
            int ind = 1;
            foreach (XmlNode sbItemNode in sbNode.SelectNodes(StringResources.StringTable.GetString(23454)))
            {
                // The cast throws if the selection returns anything other than elements.
                XmlElement sbItemElement = (XmlElement)sbItemNode;
                // GetAttribute returns an empty string when the attribute is absent, so items
                // without it appear in neither group.
                if (sbItemElement.GetAttribute(StringResources.StringTable.GetString(15626)) == StringResources.StringTable.GetString(386))
                {
                    pdfWriter.AddToCell2((ind++).ToString()); //1
                    pdfWriter.AddToCell2_Left(sbItemElement.GetAttribute(StringResources.StringTable.GetString(1608)), 1, 1); //2
                    // Four right-aligned amount columns, each passed through ConvertJE before
                    // display.
                    pdfWriter.AddToCell2_Right(PDFGenerate.ConvertJE(sbItemElement.GetAttribute(StringResources.StringTable.GetString(23472))), 1, 1); //3
                    pdfWriter.AddToCell2_Right(PDFGenerate.ConvertJE(sbItemElement.GetAttribute(StringResources.StringTable.GetString(3908))), 1, 1);
                    pdfWriter.AddToCell2_Right(PDFGenerate.ConvertJE(sbItemElement.GetAttribute(StringResources.StringTable.GetString(3918))), 1, 1);
                    pdfWriter.AddToCell2_Right(PDFGenerate.ConvertJE(sbItemElement.GetAttribute(StringResources.StringTable.GetString(3926))), 1, 1);
                    pdfWriter.AddToCell2_Left(sbItemElement.GetAttribute(StringResources.StringTable.GetString(392)), 1, 1);
                }
            }

            pdfWriter.AddToCell2(StringResources.StringTable.GetString(2004)); //1
            pdfWriter.AddToCell2_Left(StringResources.StringTable.GetString(23486), 1, 1); //2
            pdfWriter.AddToCell2("");
            pdfWriter.AddToCell2("");
            pdfWriter.AddToCell2("");
            pdfWriter.AddToCell2("");
            pdfWriter.AddToCell2("");

            // Numbering restarts at 1 for the second group, which rescans the same nodes and keeps
            // those that match resource value 2308 instead.
            ind = 1;
            foreach (XmlNode sbItemNode in sbNode.SelectNodes(StringResources.StringTable.GetString(23454)))
            {
                XmlElement sbItemElement = (XmlElement)sbItemNode;
                if (sbItemElement.GetAttribute(StringResources.StringTable.GetString(15626)) == StringResources.StringTable.GetString(2308))
                {
                    pdfWriter.AddToCell2((ind++).ToString()); //1
                    pdfWriter.AddToCell2_Left(sbItemElement.GetAttribute(StringResources.StringTable.GetString(1608)), 1, 1); //2
                    pdfWriter.AddToCell2_Right(PDFGenerate.ConvertJE(sbItemElement.GetAttribute(StringResources.StringTable.GetString(23472))), 1, 1); //3
                    pdfWriter.AddToCell2_Right(PDFGenerate.ConvertJE(sbItemElement.GetAttribute(StringResources.StringTable.GetString(3908))), 1, 1);
                    pdfWriter.AddToCell2_Right(PDFGenerate.ConvertJE(sbItemElement.GetAttribute(StringResources.StringTable.GetString(3918))), 1, 1);
                    pdfWriter.AddToCell2_Right(PDFGenerate.ConvertJE(sbItemElement.GetAttribute(StringResources.StringTable.GetString(3926))), 1, 1);
                    pdfWriter.AddToCell2_Left(sbItemElement.GetAttribute(StringResources.StringTable.GetString(392)), 1, 1);
                }
            }

            // The table is added only after both groups are filled, and NewSectionPage is called
            // on the finished section after that.
            pdfWriter.AddInSection(pdfPTable, sec);
            pdfWriter.NewSectionPage(sec);
        }
    }
}
