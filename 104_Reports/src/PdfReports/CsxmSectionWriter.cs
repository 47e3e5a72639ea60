/*
 * Builds one PDF section with a priced list table: a bold title, a bidder-name line, one
 * seven-cell row for each list element selected from globalCache.doc_temp, and then a total row.
 * The cells are added through pdfGenerate rather than the table, so the code relies on the
 * generator placing them in the table it last created. For that reason CreateSummaryTable runs
 * before the row loop. The table joins the section only after its last cell is written, and a new
 * page then closes the section.
 */
using System;
using System.Text;
using iTextSharp.text.pdf;
using System.Xml;
using iTextSharp.text;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace PdfReports
{
    /// <summary>
    ///投标报价书-书写清单报价
    /// </summary>
    public class CsxmSectionWriter
    {
        /// <summary>
        /// 创建清单报价表及表头
        /// </summary>
        /// <param name="pdfGenerate">生成器</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateSummaryTable(PDFGenerate pdfGenerate) {
            // Sets the font before the header cells are added, because those cells take the
            // generator's current font.
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            // The column weights are 1:3:5:3:2:2:2, so the third column gets five of the eighteen
            // parts of the width. The array length must stay seven to match CreatePDFTable(7, ...)
            // and the seven cells that each data row writes.
            float[] widths = new float[7];
            widths[0] = 1;
            widths[1] = 3;
            widths[2] = 5;
            widths[3] = 3;
            widths[4] = 2;
            widths[5] = 2;
            widths[6] = 2;
            PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
            // Marks the first row, made of the seven header cells below, as a header row that
            // iTextSharp repeats when the table breaks across pages.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(8));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(1900));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(1608));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(140500));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(135602));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(2280));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(1620));
            return table;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCsxm1(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            //清单报价
            XmlNodeList allTmpNodes;
            //标段汇总表
            Section sectionBDHZ = pdfGenerate.CreateSection(StringResources.StringTable.GetString(140876), 1, globalCache.chap);
            // The title uses bold 18-point, and the font then returns to 9-point for the rest of
            // the section.
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(140876)), sectionBDHZ);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            //投标人名称
            Phrase Phrase_TBRMC = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(134));
            Chunk chunk_TBRMC = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.GetString(137546));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(Phrase_TBRMC, chunk_TBRMC), sectionBDHZ);
            //标段汇总表
            PdfPTable myTable_BDHZ = CreateSummaryTable(pdfGenerate);

            //清单报价表
            allTmpNodes = globalCache.doc_temp.SelectNodes(StringResources.StringTable.GetString(149658));
            //工程表
            XmlNode bdTmpNode = globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.GetString(149000));
            // This element holds the shared rates. It must exist whenever a row has one of the two
            // special types below, because its attributes are read in that case.
            XmlElement bdTmp = (XmlElement)bdTmpNode;
            //金额总计
            Decimal decJEZJ = 0;
            // Each element yields exactly seven cells, one for each column, so the rows stay
            // aligned with the header.
            for (int i = 0; i < allTmpNodes.Count; i++)
            {
                XmlElement theTmpEle = (XmlElement)allTmpNodes[i];
                pdfGenerate.AddToCell2(theTmpEle.GetAttribute(StringResources.StringTable.GetString(137284)));
                pdfGenerate.AddToCell2(theTmpEle.GetAttribute(StringResources.StringTable.GetString(139682)));
                pdfGenerate.AddToCell2_Left(theTmpEle.GetAttribute(StringResources.StringTable.GetString(140714)));
                pdfGenerate.AddToCell2_Left(theTmpEle.GetAttribute(StringResources.StringTable.GetString(140726)));

                // For two type values the rate comes from the shared element instead of the row's
                // own attribute. Every other row shows its own rate.
                if (theTmpEle.GetAttribute(StringResources.StringTable.GetString(149714)) == StringResources.StringTable.GetString(2050))
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(bdTmp.GetAttribute(StringResources.StringTable.GetString(149066))));
                else if (theTmpEle.GetAttribute(StringResources.StringTable.GetString(149714)) == StringResources.StringTable.GetString(2068))
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(bdTmp.GetAttribute(StringResources.StringTable.GetString(149726))));
                else
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(theTmpEle.GetAttribute(StringResources.StringTable.GetString(140738))));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(theTmpEle.GetAttribute(StringResources.StringTable.GetString(140750))));
                pdfGenerate.AddToCell2_Right(theTmpEle.GetAttribute(StringResources.StringTable.GetString(135448)));

                // Sums the unrounded amounts. An empty attribute is replaced by a string-table
                // value before Convert.ToDecimal, which throws on an empty string. Non-numeric
                // text still throws a FormatException.
                decJEZJ = decJEZJ + Convert.ToDecimal((theTmpEle.GetAttribute(StringResources.StringTable.GetString(140750)) == "") ? StringResources.StringTable.GetString(2130) : theTmpEle.GetAttribute(StringResources.StringTable.GetString(140750)));
            }
            // The label written with the arguments 1, 5, together with the two cells after it,
            // completes the last row of the seven-column table.
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(5256), 1, 5);
            // Rounds once, at the end, to two places with halves away from zero. A sum of 1234.565
            // prints as 1234.57, where the default banker's rounding would give 1234.56.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decJEZJ, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right("");

            // The table is added only after its last cell is written, so every row is in it when
            // it joins the section.
            pdfGenerate.AddInSection(myTable_BDHZ, sectionBDHZ);

            pdfGenerate.NewSectionPage(sectionBDHZ);
        }
    }
}
