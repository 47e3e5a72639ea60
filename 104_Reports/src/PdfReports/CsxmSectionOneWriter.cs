/*
 * Builds one report section as an 11-column PDF table: a header block that repeats on each page,
 * then one row per record read from an XML data set in globalCache, then a totals row. CreateTable
 * sets up the table and its header. WriteCsxm1 then fills the rows through pdfGenerate's cell
 * calls. Those calls name no table, so the rows reach the table only through state that
 * pdfGenerate keeps, and CreateTable must run first. Three decimal sums build up while rows are
 * written, are printed at the end, and then the table is placed in a new section.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace PdfReports
{
    public class CsxmSectionOneWriter //招标项目
    {
        /// <summary>
        /// Builds the empty data table and its header. The header cells go into a separate nested
        /// table, which is added to the outer table as one cell spanning all 11 columns. With
        /// HeaderRows = 1, that single cell is the row iTextSharp repeats at the top of each page.
        /// Only the outer table is returned.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate,GlobalCache globalCache)
        {
            pdfGenerate.SetFont(PDFGenerate.GetChineseFont_Song(),10f,1);
            // These are relative widths, so the second column is four times as wide as the first.
            // The same array is reused for the nested header table so that its columns line up
            // with the data below.
            float[] widths = new float[] { 1f, 4f, 5f, 3f, 2f, 2f, 3f, 3f, 3f, 3f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(11, widths);
            TableEvent1 header = new TableEvent1(table, pdfGenerate);
            header.ShowPageInfoFormat(480, 763, PDFGenerate.PageInfoCurPageFormat, 10f);

            // The event is attached before any rows exist, so it applies to every page the table
            // spans.
            table.TableEvent = header;
            table.HeaderRows = 1;
            table.FooterRows = 0;
            table.SkipLastFooter = true;

            pdfGenerate.SetFont(PDFGenerate.GetChineseFont_Hei(), 16, 1);
            PdfPTable newsTable = pdfGenerate.CreatePDFTable(widths);
            // The title cells pass (1, 11) to fill all 11 columns.
            newsTable.AddCell(pdfGenerate.CreateCell2_NoBorder(Sections.BDXX_SECTION, 1, 11));

            pdfGenerate.SetFont(PDFGenerate.GetChineseFont_Hei(), 12, 1);
            newsTable.AddCell(pdfGenerate.CreateCell2_NoBorder_Left(GlobalCache.REPORT_SECTION_BDXX_COMPANY_DXNAME + ": " + globalCache.strDXGCMC + GlobalCache.REPORT_SECTION_BDXX_COMPANY_TZRNAME + ": " + globalCache.strDwgcMC, 1, 11));

            pdfGenerate.SetFont(PDFGenerate.GetChineseFont_Song(), 10, 1);
            // By the same pattern, (2, 1) gives a heading two rows tall. COL10 instead passes (1,
            // 2) to span two columns, and COL12 and COL13 fill those two columns on the second
            // header row.
            newsTable.AddCell(pdfGenerate.CreateCell2(Constraint.BDXX_TABLE_TYPE_FIELD, 2, 1));
            newsTable.AddCell(pdfGenerate.CreateCell2(GlobalCache.REPORT_SECTION_BDXX_COL2, 2, 1));
            newsTable.AddCell(pdfGenerate.CreateCell2(GlobalCache.REPORT_SECTION_BDXX_COL3, 2, 1));
            newsTable.AddCell(pdfGenerate.CreateCell2(GlobalCache.REPORT_SECTION_BDXX_COL4, 2, 1));
            newsTable.AddCell(pdfGenerate.CreateCell2(GlobalCache.REPORT_SECTION_BDXX_COL5, 2, 1));
            newsTable.AddCell(pdfGenerate.CreateCell2(GlobalCache.REPORT_SECTION_BDXX_COL6, 2, 1));
            newsTable.AddCell(pdfGenerate.CreateCell2(GlobalCache.REPORT_SECTION_BDXX_COL7, 2, 1));
            newsTable.AddCell(pdfGenerate.CreateCell2(GlobalCache.REPORT_SECTION_BDXX_COL8, 2, 1));
            newsTable.AddCell(pdfGenerate.CreateCell2(GlobalCache.REPORT_SECTION_BDXX_COL9, 2, 1));
            newsTable.AddCell(pdfGenerate.CreateCell2(GlobalCache.REPORT_SECTION_BDXX_COL10, 1, 2));
            newsTable.AddCell(pdfGenerate.CreateCell2(GlobalCache.REPORT_SECTION_BDXX_COL11, 2, 1));
            newsTable.AddCell(pdfGenerate.CreateCell2(GlobalCache.REPORT_SECTION_BDXX_COL12));
            newsTable.AddCell(pdfGenerate.CreateCell2(GlobalCache.REPORT_SECTION_BDXX_COL13));
            pdfGenerate.AddToCell2_NoBorder(newsTable, 1, 11);
            return table;
        }

        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(Sections.BDXX_SECTION, 1, globalCache.chap);
            PdfPTable table = CreateTable(pdfGenerate, globalCache);


            // Data rows are set without the third style argument that the header fonts pass.
            pdfGenerate.SetFont(PDFGenerate.GetChineseFont_Song(), 10);

            // If this path is absent, SelectSingleNode returns null and the loop below throws
            // NullReferenceException.
            XmlNode node1 = globalCache.doc_temp.SelectSingleNode("DATA_PACKET/ROW_DATA/" + GlobalCache.QDHT_CSXM);

            // These are running totals of ZGJ, QRJ and JPJ over every detail row; group heading
            // rows add nothing.
            decimal sum11 = 0;
            decimal sum12 = 0;
            decimal sum13 = 0;


            foreach (XmlNode node in node1.ChildNodes)
            {
                // Every child is cast to XmlElement, so a comment or text node among the children
                // would throw InvalidCastException.
                XmlElement node_xmxx2 = (XmlElement)node;
                // A ROW element is a group. It prints a heading row of 11 cells carrying only its
                // YSLX in the third column, then one detail row per child element.
                if (node.LocalName == "ROW")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(node_xmxx2.GetAttribute("YSLX"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    // A detail row has 11 cells in order: SXH, XMXL's neighbours XMMC and YSLX,
                    // then XMXL, KBFS, GCY, ZDJ, ZGJ, QRJ, JPJ and a blank. The totals row relies
                    // on ZGJ, QRJ and JPJ being columns 8 to 10.
                    foreach (XmlElement node2 in node.ChildNodes)
                    {
                        pdfGenerate.AddToCell2(node2.GetAttribute("SXH"));
                        pdfGenerate.AddToCell2(node2.GetAttribute("XMMC"));
                        pdfGenerate.AddToCell2_Left(node2.GetAttribute("YSLX"), 1, 1);
                        pdfGenerate.AddToCell2_Left(node2.GetAttribute("XMXL"), 1, 1);
                        pdfGenerate.AddToCell2(node2.GetAttribute("KBFS"));

                        // An empty GCY counts as 0. Any other non-numeric text makes
                        // Convert.ToDecimal throw FormatException, and parsing follows the current
                        // culture.
                        decimal data2 = Convert.ToDecimal((node2.GetAttribute("GCY")) == "" ? "0" : (node2.GetAttribute("GCY")));

                        // GCY is rounded to three places before formatting, so 12.34567 becomes
                        // 12.346. ZDJ through JPJ are printed as stored, unrounded.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(data2, 3).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(node2.GetAttribute("ZDJ"), 1, 1);
                        pdfGenerate.AddToCell2_Right(node2.GetAttribute("ZGJ"), 1, 1);
                        pdfGenerate.AddToCell2_Right(node2.GetAttribute("QRJ"), 1, 1);

                        pdfGenerate.AddToCell2_Right(node2.GetAttribute("JPJ"), 1, 1);
                        // No attribute can have an empty name, so this returns an empty string and
                        // the eleventh column stays blank.
                        pdfGenerate.AddToCell2_Left(node2.GetAttribute(""), 1, 1);

                        //合计值
                        sum11 += Convert.ToDecimal((node2.GetAttribute("ZGJ")) == "" ? "0" : (node2.GetAttribute("ZGJ")));
                        // The printed cells show the raw attribute text, while the sums use the
                        // parsed value with empty treated as 0.
                        sum12 += Convert.ToDecimal((node2.GetAttribute("QRJ")) == "" ? "0" : (node2.GetAttribute("QRJ")));
                        sum13 += Convert.ToDecimal((node2.GetAttribute("JPJ")) == "" ? "0" : (node2.GetAttribute("JPJ")));

                    }

                }
                else
                {
                    // A non-ROW child is a single detail row. It uses the same 11-cell layout and
                    // adds to the same totals.
                    pdfGenerate.AddToCell2(node_xmxx2.GetAttribute("SXH"));
                    pdfGenerate.AddToCell2(node_xmxx2.GetAttribute("XMMC"));
                    pdfGenerate.AddToCell2_Left(node_xmxx2.GetAttribute("YSLX"), 1, 1);
                    pdfGenerate.AddToCell2_Left(node_xmxx2.GetAttribute("XMXL"), 1, 1);
                    pdfGenerate.AddToCell2(node_xmxx2.GetAttribute("KBFS"));

                    decimal data = Convert.ToDecimal((node_xmxx2.GetAttribute("GCY")) == "" ? "0" : (node_xmxx2.GetAttribute("GCY")));

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(data, 3).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(node_xmxx2.GetAttribute("ZDJ"), 1, 1);
                    pdfGenerate.AddToCell2_Right(node_xmxx2.GetAttribute("ZGJ"), 1, 1);
                    pdfGenerate.AddToCell2_Right(node_xmxx2.GetAttribute("QRJ"), 1, 1);

                    pdfGenerate.AddToCell2_Right(node_xmxx2.GetAttribute("JPJ"), 1, 1);
                    pdfGenerate.AddToCell2_Left(node_xmxx2.GetAttribute(""), 1, 1);

                    //合计值
                    sum11 += Convert.ToDecimal((node_xmxx2.GetAttribute("ZGJ")) == "" ? "0" : (node_xmxx2.GetAttribute("ZGJ")));
                    sum12 += Convert.ToDecimal((node_xmxx2.GetAttribute("QRJ")) == "" ? "0" : (node_xmxx2.GetAttribute("QRJ")));
                    sum13 += Convert.ToDecimal((node_xmxx2.GetAttribute("JPJ")) == "" ? "0" : (node_xmxx2.GetAttribute("JPJ")));
                }

            }

            //合计部分
            pdfGenerate.AddToCell2("合计(折合人民币）：", 1, 7);

            // The totals row has a label spanning columns 1 to 7, then the three sums under ZGJ,
            // QRJ and JPJ. Sums are rounded to two places with .NET's default banker's rounding,
            // so 1.005 prints as 1.00 and 1.015 as 1.02. Unlike GCY, they are not passed through
            // ConvertJE.
            pdfGenerate.AddToCell2_Right(Math.Round(sum11,2).ToString() ,1,1);
            pdfGenerate.AddToCell2_Right(Math.Round(sum12,2).ToString(), 1, 1);
            pdfGenerate.AddToCell2_Right(Math.Round(sum13,2).ToString(), 1, 1);
            // This blank cell completes the 11th column of the totals row.
            pdfGenerate.AddToCell2("");

            // This runs after the last data row and before AddInSection, so the table is complete
            // when it is placed in the section. NewSectionPage comes last.
            pdfGenerate.AddEmptyRowToFill(1);
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
