/*
 * Writes a "费用明细" PDF section: a title, the unit project name with its section number, and a
 * six-column table of the f_cjzl items in globalCache.doc_temp followed by a total.
 * CreateTableHeader sets the columns and header; WriteJrgjx walks the children of
 * /project/f_file_body/root, takes those keyed f_tzflx_b, scans the rows an XPath query selects,
 * and turns every child of an f_cjzl row into one table row. Font and the table being filled are
 * held by pdfGenerate, so cell and SetFont calls must stay in order.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace App.Reports
{
    public class Wh10ReceiptReport
    {
        /// <summary>
        /// 创建表头
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <returns></returns>
        private static PdfPTable CreateTableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(PDFSetting.Instance.FontFamilyEn, 9, 1);
            // Relative widths; 月份 and 合格条件 each get 3 parts against 5 for the name.
            float[] widths = { 2, 5, 2, 3, 3, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            // iTextSharp repeats this first row on every page the table spans.
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("费用项目名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("月份");
            pdfGenerate.AddToCell2("合格条件");
            pdfGenerate.AddToCell2("备注");

            return table;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteJrgjx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section1 = pdfGenerate.CreateSection("费用明细", 1, globalCache.chap);
            pdfGenerate.SetFont(PDFSetting.Instance.FontFamilyEn, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "费用明细"), section1);
            pdfGenerate.SetFont(PDFSetting.Instance.FontFamilyEn, 9);

            Phrase phrTmp = pdfGenerate.CreatePhrase("单位工程：");
            Chunk chunTmp = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（标段编号：" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrTmp, chunTmp), section1);

            PdfPTable table = Wh10ReceiptReport.CreateTableHeader(pdfGenerate);
            // Switches back to the data font after the header cells.
            pdfGenerate.SetFont(PDFSetting.Instance.FontFamilyEn, 9);
            // If this element is absent the result is null and reading its ChildNodes throws.
            XmlNode root = globalCache.doc_temp.SelectSingleNode("/project/f_file_body/root");
            decimal sum = 0.0m;
            foreach (XmlNode itemx in root.ChildNodes)
            {
                // Throws InvalidCastException if root holds a comment or text node among its
                // children.
                XmlElement itemx1 = (XmlElement)itemx;
                if (itemx1.GetAttribute("key") == "f_tzflx_b")
                {
                    // The absolute XPath ignores itemx as context, so every f_tzflx_b child
                    // rescans the same document-wide rows.
                    foreach (XmlElement item in itemx.SelectNodes("/project/f_file_body/row[@f_summrows = '0']"))
                    {
                        // Only rows keyed f_cjzl produce table rows; a missing key reads as an
                        // empty string.
                        if (item.GetAttribute("key") == "f_cjzl")
                        {
                            foreach (XmlElement item2 in item.ChildNodes)
                            {
                                // Six cells per item in column order: serial, left-aligned title,
                                // unit, formatted f_keytitle, and two blanks.
                                pdfGenerate.AddToCell2(item2.GetAttribute("f_annualPlanSerial"));
                                pdfGenerate.AddToCell2_Left(item2.GetAttribute("f_title"));
                                pdfGenerate.AddToCell2(item2.GetAttribute("f_unit"));
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(item2.GetAttribute("f_keytitle")));
                                pdfGenerate.AddToCell2_Right("");
                                // The sum is taken from f_summrow rather than the displayed
                                // f_keytitle; empty counts as 0, non-numeric throws. Items with
                                // "2.5" and "1.5" give 4.0.
                                sum += Convert.ToDecimal((item2.GetAttribute("f_summrow") == "" ? "0" : item2.GetAttribute("f_summrow")));
                                pdfGenerate.AddToCell2_Right("");
                            }
                        }
                    }
                }
            }

            // The total row appears even when nothing matched, with sum 0.
            pdfGenerate.AddToCell2("合计:", 1, 5);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(sum.ToString()));

            // Added to the section only once every row, total included, has been filled.
            pdfGenerate.AddInSection(table, section1);
            pdfGenerate.NewSectionPage(section1);
        }
    }
}
