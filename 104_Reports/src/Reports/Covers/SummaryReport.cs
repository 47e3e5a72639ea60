/*
 * Builds the summary section of a PDF report. WriteDxhz creates a chapter with a title and a label
 * line followed by globalCache.strXMMC. It then gets a table from CreateTable and fills one data
 * row and one total row from XML values read through globalCache. Cells are placed through pdf's
 * AddToCell2 calls in strict order, so the cells in each row must add up to the table's six
 * columns. The table is added to the chapter before the chapter is passed to AddInChapter.
 */
using System;
using System.Text;

using System.Data;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using PdfWriterDialog;
using Support;

namespace Reports.Covers
{
    public class SummaryReport
    {
        /// <summary>
        /// 功能：创建标底评审表格
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdf)
        {
            pdf.SetFont(ResourceStrings.StringLookup.GetString(834), 10f, 1);
            // The six relative widths fix the column count. Each later row must supply exactly six
            // cells, counting column spans.
            float[] widths = new float[] { 1f, 5f, 3f, 3f, 3f, 3f };
            PdfPTable table = pdf.CreatePDFTable(6, widths);
            table.HeaderRows = 1;           // 设置表头行为1。重复
            // AddToCell2 takes no table argument, so these header cells go wherever pdf places
            // cells after CreatePDFTable. Calling them in a different order or before creating the
            // table would shift the layout.
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(842));
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(16206));
            pdf.AddToCell2(ResourceStrings.StringLookup.GetString(2610));

            // The nested table's first cell spans all three of its columns as a group heading, and
            // the three single cells below it form a sub-header. Nesting keeps the six-column
            // outer header to a single row.
            widths = new float[] { 2f, 2f, 2f };
            PdfPTable priceTable = pdf.CreatePDFTable(widths);
            priceTable.AddCell(pdf.CreateCell2(ResourceStrings.StringLookup.GetString(16058), 1, 3));
            priceTable.AddCell(pdf.CreateCell2(ResourceStrings.StringLookup.GetString(87926)));
            priceTable.AddCell(pdf.CreateCell2(ResourceStrings.StringLookup.GetString(16074)));
            priceTable.AddCell(pdf.CreateCell2(ResourceStrings.StringLookup.GetString(16302)));
            // The nested table fills the last three outer columns: the three plain header cells
            // plus this span of 3 give the six columns.
            pdf.AddToCell2(priceTable, 1, 3);

            return table;
        }
        /// <summary>
        /// 功能：写标底对比
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDxhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // These four accumulators hold the values of the data row and are written again,
            // unrounded, in the total row.
            double dblBFT = 0, dblJSQDQL = 0, dblGCLBFQDQL = 0, dblQTXMBFQDQL = 0;

            Chapter chapter = pdfGenerate.CreateChapter(ResourceStrings.StringLookup.GetString(90172));
            pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(886), 16, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, ResourceStrings.StringLookup.GetString(90172)), chapter);
            pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(886), 12, 1);
            iTextSharp.text.Phrase oPhrase = pdfGenerate.CreatePhrase(ResourceStrings.StringLookup.GetString(914));
            pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(9166), 12);
            iTextSharp.text.Chunk oChunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(oPhrase, oChunk), chapter);
            PdfPTable oPDFPTable = CreateTable(pdfGenerate);
            pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(834), 10);
            //添加标底大写
            XmlNode xmlnode_One = globalCache.ReadNode(ResourceStrings.StringLookup.GetString(8));
            // The cast throws if the node is not an element. If ReadNode returns null, the cast
            // yields null and GetAttribute throws.
            XmlElement xmlelement_One = (XmlElement)xmlnode_One;
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(1180));
            pdfGenerate.AddToCell2(xmlelement_One.GetAttribute(ResourceStrings.StringLookup.GetString(87970)).ToString());
            //标底小写
            xmlnode_One = globalCache.ReadNode(ResourceStrings.StringLookup.GetString(4174));
            xmlelement_One = (XmlElement)xmlnode_One;
            dblBFT = Convert.ToDouble(xmlelement_One.GetAttribute(ResourceStrings.StringLookup.GetString(7986)) == "" ? ResourceStrings.StringLookup.GetString(1334) : xmlelement_One.GetAttribute(ResourceStrings.StringLookup.GetString(7986)));
            pdfGenerate.AddToCell2_Right(dblBFT.ToString());
            //计算清单取量
            XmlNodeList xmlnodelist_All = globalCache.ReadNodes(ResourceStrings.StringLookup.GetString(1804));
            foreach (XmlNode xmlnode in xmlnodelist_All)
            {
                XmlElement xmlelement = (XmlElement)xmlnode;
                // Only nodes whose filter attribute equals the looked-up value are summed, and an
                // empty amount adds the fallback value. With no matching nodes the sum stays 0.
                if (xmlelement.GetAttribute(ResourceStrings.StringLookup.GetString(1864)) == ResourceStrings.StringLookup.GetString(1244))
                {
                    dblJSQDQL += Convert.ToDouble(xmlelement.GetAttribute(ResourceStrings.StringLookup.GetString(1616)) == "" ? ResourceStrings.StringLookup.GetString(1334) : xmlelement.GetAttribute(ResourceStrings.StringLookup.GetString(1616)));
                }
            }
            // The data row shows the sum rounded to two places. For example, matched amounts 1.234
            // and 2.5 give 3.734, shown here as 3.73, while the total row prints 3.734.
            pdfGenerate.AddToCell2_Right(Math.Round(dblJSQDQL, 2).ToString());
            //计算工程量部分清单取率
            xmlnodelist_All = globalCache.ReadNodes(ResourceStrings.StringLookup.GetString(87986));
            foreach (XmlNode xmlnode in xmlnodelist_All)
            {
                XmlElement xmlelement = (XmlElement)xmlnode;
                if (xmlelement.GetAttribute(ResourceStrings.StringLookup.GetString(1864)) == ResourceStrings.StringLookup.GetString(1180))
                {
                    dblGCLBFQDQL += Convert.ToDouble(xmlelement.GetAttribute(ResourceStrings.StringLookup.GetString(1616)) == "" ? ResourceStrings.StringLookup.GetString(1334) : xmlelement.GetAttribute(ResourceStrings.StringLookup.GetString(1616)));
                }
            }
            pdfGenerate.AddToCell2_Right(Math.Round(dblGCLBFQDQL, 2).ToString());
            //计算暂列金额
            xmlnodelist_All = globalCache.ReadNodes(ResourceStrings.StringLookup.GetString(88150));
            foreach (XmlNode xmlnode in xmlnodelist_All)
            {
                XmlElement xmlelement = (XmlElement)xmlnode;
                if (xmlelement.GetAttribute(ResourceStrings.StringLookup.GetString(2712)) == ResourceStrings.StringLookup.GetString(1278))
                {
                    dblQTXMBFQDQL += Convert.ToDouble(xmlelement.GetAttribute(ResourceStrings.StringLookup.GetString(1616)) == "" ? ResourceStrings.StringLookup.GetString(1334) : xmlelement.GetAttribute(ResourceStrings.StringLookup.GetString(1616)));
                }
            }
            pdfGenerate.AddToCell2_Right(Math.Round(dblQTXMBFQDQL, 2).ToString());

            //写合计----------------------------------
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(3772), 1, 2);
            pdfGenerate.AddToCell2_Right(dblBFT.ToString());
            pdfGenerate.AddToCell2_Right(dblJSQDQL.ToString());
            pdfGenerate.AddToCell2_Right(dblGCLBFQDQL.ToString());
            pdfGenerate.AddToCell2_Right(dblQTXMBFQDQL.ToString());


            // The table is placed in the chapter first, so it is part of the chapter when the
            // chapter is handed to AddInChapter.
            pdfGenerate.AddInSection(oPDFPTable, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }
    }
}
