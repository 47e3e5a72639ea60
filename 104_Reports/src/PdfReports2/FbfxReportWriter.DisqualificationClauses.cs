/*
 * Builds the disqualification-clause table of a PDF report. fbfxTable sets the 黑体 font and writes
 * the header row, which holds a nested three-column sub-table for the 废标情形 columns. AddFbfxToTable
 * then walks an XML node recursively and writes one row per clause element. Cells go through
 * pdfGenerate rather than the returned PdfPTable, so the call order fixes the column order, and
 * row numbers come from the shared static index.
 */
namespace PdfReports2
{
    using System;
    using System.Xml;
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriterDialog;
    public partial class FbfxReportWriter
    {
        /// <summary>
        /// Running row number shared by every call and every recursion level. Nothing in this class
        /// resets it, so a second table written in the same process continues numbering where the
        /// first stopped.
        /// </summary>
        static int index = 1;


        static PdfPTable fbfxTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont("黑体", 9, 1);
            float[] widths = new float[]
            {
                1f,
                3,
                3,
                4,
                1,
                2,
                2,
                2,
                2
            };
            PdfPTable table = pdfGenerate.CreatePDFTable(10, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("废标条款编号");
            pdfGenerate.AddToCell2("文件名称");
            pdfGenerate.AddToCell2("废标条款");
            pdfGenerate.AddToCell2("流标废标类别");
            pdfGenerate.AddToCell2("废标原因");
            widths = new float[]
            {
                2,
                2,
                2
            };
            // The 废标情形 heading and its three sub-headings are stacked in their own table, which
            // then fills a single cell of the outer header row.
            PdfPTable subTable = pdfGenerate.CreatePDFTable(widths);
            subTable.AddCell(pdfGenerate.CreateCell2("废标情形", 1, 4));
            subTable.AddCell(pdfGenerate.CreateCell2("编号"));
            subTable.AddCell(pdfGenerate.CreateCell2("名称"));
            subTable.AddCell(pdfGenerate.CreateCell2("对应流标废标原因"));
            pdfGenerate.AddToCell2(subTable, 1, 4);
            return table;
        }

        static void AddFbfxToTable(PDFGenerate pdfGenerate, XmlNode node)
        {
            // The foreach casts every child to XmlElement, so a text or comment child of node
            // throws InvalidCastException.
            foreach (XmlElement xmlElement in node.ChildNodes)
            {
                // A 废标项 element is a group. It gets an opening row with its value attribute, then
                // its own children through recursion, then a closing row for 政府采购法律法规相关规定.
                if ("废标项".Equals(xmlElement.LocalName))
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("value"), 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    AddFbfxToTable(pdfGenerate, xmlElement);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("政府采购法律法规相关规定", 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
                else
                {
                    // For example, with two groups holding three and two clauses, the rows are
                    // numbered 1 to 5 across both groups, because index is static.
                    pdfGenerate.AddToCell2((index++).ToString());
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("废标条款编号"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("文件名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("jyywStr"), 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("idStr"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("废标原因")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
            }
        }
    }
}
