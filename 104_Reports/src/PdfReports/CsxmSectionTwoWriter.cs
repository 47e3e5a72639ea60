/*
 * Builds a second report section as a 5-column PDF table. CreateTable2 makes the table with a
 * nested header block that repeats on each page. WriteCsxm2 then adds rows from a different XML
 * node through pdfGenerate's cell calls, followed by a totals row, and places the table in a new
 * section. Only one running total is kept, and which amounts feed it differs between group rows,
 * their children and single entries.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace PdfReports
{
    public class CsxmSectionTwoWriter //中标项目
    {
        /// <summary>
        /// The header cells go into a nested table, which is added to the outer table as one cell
        /// spanning all 5 columns. HeaderRows = 1 makes that cell repeat on each page.
        /// </summary>
        private static PdfPTable CreateTable2(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont(PDFGenerate.GetChineseFont_Song(),10f,1);
            // These are relative widths for the 5 columns, shared with the nested header table so
            // the columns align.
            float[] widths = new float[] { 1f, 4f, 3f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
            TableEvent1 header = new TableEvent1(table, pdfGenerate);
            header.ShowPageInfoFormat(480, 763, PDFGenerate.PageInfoCurPageFormat, 10f);

            table.TableEvent = header;
            table.HeaderRows = 1;
            table.FooterRows = 0;
            table.SkipLastFooter = true;

            pdfGenerate.SetFont(PDFGenerate.GetChineseFont_Hei(), 16, 1);
            PdfPTable newsTable = pdfGenerate.CreatePDFTable(widths);
            newsTable.AddCell(pdfGenerate.CreateCell2_NoBorder(Sections.BDXX_SECTION2, 1, 5));

            pdfGenerate.SetFont(PDFGenerate.GetChineseFont_Hei(), 12, 1);
            newsTable.AddCell(pdfGenerate.CreateCell2_NoBorder_Left(GlobalCache.REPORT_SECTION_BDXX_COMPANY_DXNAME + ": " + globalCache.strDXGCMC + GlobalCache.REPORT_SECTION_BDXX_COMPANY_TZRNAME + ": " + globalCache.strDwgcMC, 1, 5));

            pdfGenerate.SetFont(PDFGenerate.GetChineseFont_Song(), 10, 1);
            // There is one heading per column with no spans, so the column headings form a single
            // row under the title rows.
            newsTable.AddCell(pdfGenerate.CreateCell2(Constraint.BDXX_TABLE_TYPE_FIELD));
            newsTable.AddCell(pdfGenerate.CreateCell2(GlobalCache.REPORT_SECTION_BDXX_COL3));
            newsTable.AddCell(pdfGenerate.CreateCell2(GlobalCache.REPORT_SECTION_BDXX_COL19));
            newsTable.AddCell(pdfGenerate.CreateCell2(GlobalCache.REPORT_SECTION_BDXX_COL20));
            newsTable.AddCell(pdfGenerate.CreateCell2(GlobalCache.REPORT_SECTION_BDXX_COL21));
            pdfGenerate.AddToCell2_NoBorder(newsTable, 1, 5);
            return table;
        }

        public static void WriteCsxm2(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //创建Section，创建表格
            Section section = pdfGenerate.CreateSection(Sections.BDXX_SECTION2, 1, globalCache.chap);
            PdfPTable table = CreateTable2(pdfGenerate, globalCache);


            pdfGenerate.SetFont(PDFGenerate.GetChineseFont_Song(), 10);

            // A missing node makes SelectSingleNode return null and the loop throw
            // NullReferenceException. Each child is cast to XmlElement, so a non-element child
            // throws InvalidCastException.
            XmlNode node1 = globalCache.doc_temp.SelectSingleNode("DATA_PACKET/ROW_DATA/" + GlobalCache.ZBHT_CSXM);

            decimal sumv = 0;

            foreach (XmlNode node in node1.ChildNodes)
            {
                XmlElement node_xmxx2 = (XmlElement)node;
                // A ROW group prints its own 5-cell row: SXH, YSLX, two blanks, then its ZBJE as
                // stored, unrounded.
                if (node.LocalName == "ROW")
                {
                    pdfGenerate.AddToCell2(node_xmxx2.GetAttribute("SXH"));
                    pdfGenerate.AddToCell2_Left(node_xmxx2.GetAttribute("YSLX"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // The total takes the group's ZBJE, not its children's; child amounts are
                    // printed but never summed. An empty value counts as 0.00, and other
                    // non-numeric text throws FormatException.
                    sumv += Convert.ToDecimal((node_xmxx2.GetAttribute("ZBJE") == "")?"0.00":node_xmxx2.GetAttribute("ZBJE"));


                    pdfGenerate.AddToCell2_Right(node_xmxx2.GetAttribute("ZBJE"), 1, 1);


                    // Each child row holds SXH, YSLX, XMXL, FL through ConvertFl and ZBJE through
                    // ConvertJE. Both numbers are rounded to two places with banker's rounding, so
                    // an FL of 0.125 becomes 0.12.
                    foreach (XmlElement node2 in node.ChildNodes)
                    {
                        
                        pdfGenerate.AddToCell2(node2.GetAttribute("SXH"));
                        pdfGenerate.AddToCell2_Left(node2.GetAttribute("YSLX"), 1, 1);
                        pdfGenerate.AddToCell2_Left(node2.GetAttribute("XMXL"), 1, 1);
                       decimal data2 = Convert.ToDecimal((node2.GetAttribute("ZBJE")) == "" ? "0.00" : (node2.GetAttribute("ZBJE")));
                       decimal datafl2 = Convert.ToDecimal((node2.GetAttribute("FL")) == "" ? "0.00" : (node2.GetAttribute("FL")));

                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(datafl2, 2).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(data2, 2).ToString()), 1, 1);
                        
                    }

                }
                else
                {
                    //判断是否是技术咨询服务费（按次）
                    if (node_xmxx2.GetAttribute("SXH").IndexOf("-2")<0)
                    {
                        //不属于技术咨询服务费
                        sumv += Convert.ToDecimal((node_xmxx2.GetAttribute("ZBJE") == "") ? "0.00" : node_xmxx2.GetAttribute("ZBJE"));
                    }
                    // The row is printed whether or not it was added to the total. An SXH
                    // containing "-2" anywhere is left out, so "3-2" and "3-21" are skipped while
                    // "3-1" is counted.
                    pdfGenerate.AddToCell2(node_xmxx2.GetAttribute("SXH"));
                    pdfGenerate.AddToCell2_Left(node_xmxx2.GetAttribute("YSLX"), 1, 1);
                    pdfGenerate.AddToCell2_Left(node_xmxx2.GetAttribute("XMXL"), 1, 1);
                    decimal data2 = Convert.ToDecimal((node_xmxx2.GetAttribute("ZBJE")) == "" ? "0.00" : (node_xmxx2.GetAttribute("ZBJE")));
                    decimal datafl2 = Convert.ToDecimal((node_xmxx2.GetAttribute("FL")) == "" ? "0.00" : (node_xmxx2.GetAttribute("FL")));

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(datafl2, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(data2, 2).ToString()), 1, 1);
                }

            }

            //合计部分
            pdfGenerate.AddToCell2("合计(折合人民币）：", 1, 3);

         
            // The totals row has a label spanning columns 1 to 3, this blank fourth cell, and then
            // the sum in the ZBJE column. The sum is rounded to two places and formatted like the
            // child amounts.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sumv, 2).ToString()), 1, 1);

            // Filling and placement run in the same order as in the first section: finish the
            // table, add it to the section, then call NewSectionPage.
            pdfGenerate.AddEmptyRowToFill(1);
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
