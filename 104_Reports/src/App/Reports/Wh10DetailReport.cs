/*
 * Produces a "费用明细" PDF section whose six-column table lists the f_cptx items found in
 * globalCache.doc_temp, with a title line and the unit project name and section number above it.
 * CreateTableHeader builds the columns and header; WriteJrgcl walks the children of
 * /project/f_file_body/root, and for each child whose key is f_tzflx_b scans the rows selected by
 * an XPath query, turning every child of an f_cptx row into a table row. A total row ends the
 * table. Font and current table are state in pdfGenerate, so call order matters.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace App.Reports
{
    public class Wh10DetailReport
    {
        /// <summary>
        /// 创建表头
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <returns></returns>
        private static PdfPTable CreateTableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(PDFSetting.Instance.FontFamilyEn, 9, 1);
            float[] widths = { 2, 5, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            // iTextSharp repeats the header row on each page the table spans.
            table.HeaderRows = 1;

            // Each AddToCell2 fills the next cell, so these six calls form one row matching the
            // six widths above.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("费用项目名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("金额");
            pdfGenerate.AddToCell2("合格条件");
            pdfGenerate.AddToCell2("备注");

            return table;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteJrgcl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section1 = pdfGenerate.CreateSection("费用明细", 1, globalCache.chap);
            pdfGenerate.SetFont(PDFSetting.Instance.FontFamilyEn, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "费用明细"), section1);
            pdfGenerate.SetFont(PDFSetting.Instance.FontFamilyEn, 9);

            Phrase phrTmp = pdfGenerate.CreatePhrase("单位工程：");
            Chunk chunTmp = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（标段编号：" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrTmp, chunTmp), section1);

            PdfPTable table = Wh10DetailReport.CreateTableHeader(pdfGenerate);
            pdfGenerate.SetFont(PDFSetting.Instance.FontFamilyEn, 9);
            // SelectSingleNode yields null when no such element exists, and the ChildNodes access
            // below then throws.
            XmlNode root = globalCache.doc_temp.SelectSingleNode("/project/f_file_body/root");
            decimal je = 0.0m;
            foreach (XmlNode itemx in root.ChildNodes)
            {
                // The cast throws InvalidCastException if root has a non-element child such as a
                // comment or whitespace text node.
                XmlElement itemx1 = (XmlElement)itemx;
                if (itemx1.GetAttribute("key") == "f_tzflx_b")
                {
                    // The XPath starts with "/", so it selects from the whole document, not from
                    // itemx; each f_tzflx_b child scans the same row set again.
                    foreach (XmlElement item in itemx.SelectNodes("/project/f_file_body/row[@f_summrows = '0']"))
                    {
                        // A missing key attribute reads as an empty string, so only rows keyed
                        // exactly f_cptx contribute.
                        if (item.GetAttribute("key") == "f_cptx")
                        {
                            foreach (XmlElement item2 in item.ChildNodes)
                            {
                                // Each child element becomes six cells: serial, left-aligned
                                // title, unit, formatted f_keytitle, then two empty cells.
                                pdfGenerate.AddToCell2(item2.GetAttribute("f_annualPlanSerial"));
                                pdfGenerate.AddToCell2_Left(item2.GetAttribute("f_title"));
                                pdfGenerate.AddToCell2(item2.GetAttribute("f_unit"));
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(item2.GetAttribute("f_keytitle")));
                                pdfGenerate.AddToCell2_Right("");
                                // The total sums f_summrow, not the f_keytitle shown; empty adds
                                // 0, non-numeric throws. For "100" and "", je becomes 100.
                                je += Convert.ToDecimal((item2.GetAttribute("f_summrow") == "" ? "0" : item2.GetAttribute("f_summrow")));
                                pdfGenerate.AddToCell2_Right("");
                            }
                        }
                    }
                }
            }

            // Written even with no matching items, showing 0.
            pdfGenerate.AddToCell2("合计:", 1, 5);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(je.ToString()));

            pdfGenerate.AddInSection(table, section1);
            pdfGenerate.NewSectionPage(section1);
        }
    }
}
