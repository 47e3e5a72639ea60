/*
 * Renders a deduction-quantity confirmation section into a PDF: a heading, the project name, then
 * a seven-column table filled from the XML under /sd/tSqqd/strFullContent. WriteSqqd builds the
 * header with CreateSqqzTable and hands the XML to Write2ContentMain, which walks it recursively.
 * Write2ContentMain writes a bold group row for each non-empty Table_Title with SpType "2", and a
 * numbered row for each Table_Content. Cells are emitted through the PDFGenerate instance in call
 * order, so every row is a fixed sequence of seven cell calls. A running row number and amount
 * total live in static fields that WriteSqqd resets before each run.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;
using System.Collections;
using Alvorio.PingBiao.QingBiao;

namespace PdfReports2
{
    public class ItemSection
    {

        /// <summary>
        /// Builds the header row. There are five single-text cells, then a nested two-column table
        /// headed by the amount caption. The nested table's equal widths {2f, 2f} line up with the
        /// last two entries of the outer width array.
        /// </summary>
        static PdfPTable CreateSqqzTable(PDFGenerate o)
        {
            o.SetFont(ConstValue.KAITI, 9);
            float[] x = new float[] { 1f, 3f, 5f, 2f, 2f, 2f, 2f };
            PdfPTable pdfTable = o.CreatePDFTable(7, x);
            // With HeaderRows set to 1, iTextSharp repeats the first row on every page the table
            // spills onto.
            pdfTable.HeaderRows = 1;

            o.AddToCell2("序号");
            o.AddToCell2("扣项名称");
            o.AddToCell2("扣项内容");
            o.AddToCell2("计量单位");
            o.AddToCell2("工程量");
            x = new float[] { 2f, 2f };
            PdfPTable pdfTable2 = o.CreatePDFTable(x);
            pdfTable2.AddCell(o.CreateCell2("金额(元)", 1, 2));
            pdfTable2.AddCell(o.CreateCell2("扣除费用"));
            pdfTable2.AddCell(o.CreateCell2("备注"));
            o.AddToCell2(pdfTable2, 1, 2);

            return pdfTable;
        }

        /// <summary>
        /// Sequence number printed in the first column of each content row. It carries across
        /// groups and recursion levels, so numbering runs 1, 2, 3 through the whole table.
        /// </summary>
        private static int xuhIndex = 1;

        /// <summary>
        /// Sum of every content row's hjje, written in the final total row.
        /// </summary>
        private static decimal curr_Hjje;


        public static void WriteSqqd(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // Both statics must be cleared here, or a second report would continue the previous
            // report's numbering and total.
            curr_Hjje = 0;
            xuhIndex = 1;

            #region 标题

            Section sct = pdfGenerate.CreateSection("扣项工程量确认单", 1, globalCache.chap);

            pdfGenerate.SetFont(ConstValue.KAITI, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "扣项工程量确认单"), sct);

            pdfGenerate.SetFont(ConstValue.KAITI, 9);
            Phrase P1 = pdfGenerate.CreatePhrase("建设项目名称:");
            Chunk C1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(P1, C1), sct);

            #endregion

            #region Table

            PdfPTable pdfTable = CreateSqqzTable(pdfGenerate);

            #endregion
            XmlNode nodeContent = globalCache.ReadNode_Temp("/sd/tSqqd/strFullContent");
            ArrayList alMaps = new ArrayList();

            // Every data row is written before the total row below, so the total already holds all
            // hjje values.
            Write2ContentMain(pdfGenerate, globalCache, alMaps, nodeContent);

            pdfGenerate.SetFont(ConstValue.KAITI, 9);
            // Total row: six filler or label cells, then the rounded amount, keeping the
            // seven-column layout.
            pdfGenerate.AddToCell2("");//写入1行合计
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合         计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounding is away from zero at two places, so a total of 19.745 prints as 19.75
            // rather than the banker's 19.74.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(curr_Hjje, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // The table goes into the section only after all rows, including the total, have been
            // written.
            pdfGenerate.AddInSection(pdfTable, sct);

            pdfGenerate.NewSectionPage(sct);
        }
        /// <summary>
        /// Writes the rows for one XML level. It first handles this node's child Table_Title
        /// groups, recursing into each one, and then handles the node's own Table_Content rows. A
        /// group's nested subgroups therefore appear before that group's direct items.
        /// </summary>
        private static void Write2ContentMain(PDFGenerate o, PdfWriterDialog.GlobalCache cache, ArrayList alMaps,
            XmlNode xWriteContent)
        {
            XmlNodeList arrSD = xWriteContent.SelectNodes("Table_Title");
            for (int i = 0; i < arrSD.Count; i++) //循环写入
            {
                XmlElement xe = (XmlElement)arrSD[i];

                // Only titles with SpType "2" produce output. Other titles, and everything beneath
                // them, are skipped.
                if (xe.GetAttribute("SpType") == "2")
                {
                    // A title with no child nodes gets no group row, so empty groups leave no
                    // heading behind.
                    if (!xe.HasChildNodes) continue;
                    o.SetFont(ConstValue.KAITI, 9, Font.BOLD);

                    o.AddToCell2(xe.GetAttribute(""));
                    o.AddToCell2(xe.GetAttribute(""));
                    o.AddToCell2(xe.GetAttribute("smsx"), 0, Alvorio.ZTB.Core.PDFGenerate.buttonWrap, 1, 1);
                    o.AddToCell2(xe.GetAttribute(""));
                    o.AddToCell2(xe.GetAttribute(""));
                    o.AddToCell2(xe.GetAttribute(""));
                    o.AddToCell2(xe.GetAttribute(""));

                    // The recursion writes this group's subgroups and items right after its
                    // heading row.
                    Write2ContentMain(o, cache, alMaps, xe);
                }
            }

            XmlNodeList arrContent = xWriteContent.SelectNodes("Table_Content");
            for (int i = 0; i < arrContent.Count; i++)
            {
                //文件主体 
                o.SetFont(ConstValue.KAITI, 9);

                XmlElement xe2 = (XmlElement)arrContent[i];

                // Post-increment prints the current number and advances it, giving 1 for the first
                // item in the whole table.
                o.AddToCell2((xuhIndex++).ToString());
                o.AddToCell2(xe2.GetAttribute("xuh"), 1, Alvorio.ZTB.Core.PDFGenerate.buttonWrap, 1, 1);
                o.AddToCell2(xe2.GetAttribute("smsx"), 0, Alvorio.ZTB.Core.PDFGenerate.buttonWrap, 1, 1);
                o.AddToCell2(xe2.GetAttribute("jldw"), 1, Alvorio.ZTB.Core.PDFGenerate.buttonWrap, 1, 1);
                o.SetFont(ConstValue.KAITI, 9);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("工程量")), 1, 1);
                o.AddToCell2_Right(xe2.GetAttribute("Bz"), 1, 1);
                o.AddToCell2_Right(xe2.GetAttribute("hjje"), 1, 1);
                // An empty hjje counts as 0. For values "12.5", "" and "7.25", curr_Hjje becomes
                // 19.75. Non-numeric text makes Convert.ToDecimal throw.
                curr_Hjje += Convert.ToDecimal(xe2.GetAttribute("hjje") == "" ? "0" : xe2.GetAttribute("hjje"));
            }
        }

    }
}
