/*
 * Renders a six-column PDF section that lists the measure items gathered from the cached XML tree.
 * WriteCsxm2_WH writes the title and project line and builds the header through CreateHeaderTable.
 * CollectMeasureItems then flattens every 措施项目 element under nested 子单位工程 elements into one list,
 * and each collected element gets one numbered row, followed by a total row. As in the item table,
 * cells go through pdfGenerate in column order between table creation and placement.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Collections;
using System.Xml;
using System.Runtime.CompilerServices;

namespace PdfReports
{
    public class TreeTableSectionWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            pdf.SetFont(".PDF Fonts/simsun.ttc,1", 9f);
            float[] widths = new float[] { 2f
            , 2f
            , 4f
            , 2f
            , 2f
            , 2f };
            // The header row repeats on each page when iText splits the table.
            PdfPTable table = pdf.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            pdf.AddToCell2("序号");
            pdf.AddToCell2("项目编码");
            pdf.AddToCell2("项目名称");
            pdf.AddToCell2("单位");
            pdf.AddToCell2("工程量");
            pdf.AddToCell2("备注");
            return table;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCsxm2_WH(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("技术措施项目清单", 1, globalCache.chap);
            pdfGenerate.SetFont(".PDF Fonts/simsun.ttc,1", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "技术措施项目清单"), section);
            pdfGenerate.SetFont(".PDF Fonts/simsun.ttc,1", 9f);
            Phrase label = pdfGenerate.CreatePhrase("项目名称:");
            Chunk value = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "    招标编号:" + globalCache.strDwgcBH + "    ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(label, value), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate);

            XmlNode root = globalCache.ReadNode_Temp("单项工程");

            // Items are collected first so they can be numbered in one flat sequence, whatever
            // their nesting depth.
            ArrayList items = new ArrayList();
            CollectMeasureItems(items, root);

            int ii = 1;
            foreach (XmlNode node in items)
            {
                XmlElement element = (XmlElement)node;
                pdfGenerate.AddToCell2((ii++) + "");
                // The code column is always left blank for these rows.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(element.GetAttribute("名称"), 1, 1); ;
                pdfGenerate.AddToCell2(element.GetAttribute("计量单位"));

                // An empty 数量 attribute is treated as 0.
                double item = Convert.ToDouble(element.GetAttribute("数量") == "" ? "0" : element.GetAttribute("数量"));
                // Uses the default midpoint rule, round half to even, unlike the away-from-zero
                // rounding in the item table, so 0.0625 becomes 0.062 here rather than 0.063.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(item, 3).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute("备注"), 1, 1);
            }


            // The total row fills the six columns with only a label and computes no sum.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计(元)");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);

        }

        /// <summary>
        /// Depth-first walk over direct children only. Items of nested sub-units are appended
        /// before the parent's own items, so a parent with sub-unit A holding a1 and its own item
        /// p1 yields a1, then p1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CollectMeasureItems(ArrayList result, XmlNode parent)
        {
            foreach (XmlNode child in parent.SelectNodes("子单位工程"))
            {
                CollectMeasureItems(result, child);
            }
            foreach (XmlNode child in parent.SelectNodes("措施项目"))
            {
                result.Add(child);
            }
        }


    }
}
