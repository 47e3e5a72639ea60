/*
 * Writes a section listing bidders and their tenders in an eight-column table, from the
 * BidderTenderData nodes in the global cache. CreateHeaderTable sets the 9 pt font, creates the
 * table and writes its header row through pdfGenerate. WriteJrg adds the title and project name,
 * writes a block of rows for each bidder node by EntityType and a closing signature row, then
 * places the table in the section. Each row's cell spans add up to eight columns.
 */
using System.Runtime.CompilerServices;
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports4
{
    public class SummaryReport
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.STSongStd_Light, 9.0f);
            // Relative widths for eight columns; the name column gets 4 parts of 17, about 24% of
            // the table width.
            float[] widths = new float[] { 1f, 4, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
            // The first row is repeated at the top of every page the table breaks onto.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("投标人名称");
            pdfGenerate.AddToCell2("投标报价");
            pdfGenerate.AddToCell2("控制价(调整后)");
            pdfGenerate.AddToCell2("下沉率（%）");
            pdfGenerate.AddToCell2("投标保证金");
            // Two equal columns for the nested remark header: a top cell spanning both, then two
            // sub-headings below it.
            widths = new float[] { 2f, 2f };
            PdfPTable remarkTable = pdfGenerate.CreatePDFTable(widths);
            remarkTable.AddCell(pdfGenerate.CreateCell2("备注", 1, 2));
            remarkTable.AddCell(pdfGenerate.CreateCell2("唯一性"));
            remarkTable.AddCell(pdfGenerate.CreateCell2("投标分项报价"));
            // The nested table fills the last two of the eight columns: six single header cells
            // plus a span of 2 make 8.
            pdfGenerate.AddToCell2(remarkTable, 1, 2);

            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("投标人入围基准价列表", 1, globalCache.chap);
            // The font is set before each element is created: 18 pt bold for the title, then back
            // to 9 pt for the project line and table cells.
            pdfGenerate.SetFont(BaseFont.STSongStd_Light, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标人入围基准价列表"), section);
            pdfGenerate.SetFont(BaseFont.STSongStd_Light, 9.0f);
            Phrase p1 = pdfGenerate.CreatePhrase("项目名称：");
            Chunk c1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection((pdfGenerate.AddChunk(p1, c1)), section);
            PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);
            XmlNodeList bildersnode = globalCache.ReadNodes("BidderTenderData");
            for (int i = 0; i < bildersnode.Count; i++)
            {
                XmlNode builder = bildersnode[i];
                XmlElement xe = ((XmlElement)builder);
                decimal b_tbsztzj;
                // EntityType picks the layout. Values 4, 1 and 3 get a bidder row, one row per
                // child tender and a signature row. Value 2 gets one merged row. Any other value,
                // including a missing attribute read as an empty string, writes nothing.
                if (xe.GetAttribute("EntityType").ToString() == "4")
                {
                    // Bidder row: name and serial number followed by six empty cells, 2 + 6 = 8.
                    pdfGenerate.AddToCell2(xe.GetAttribute("Name"));
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("SerialNumber"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Each child is cast to XmlElement, so a comment or text node among the
                    // children throws InvalidCastException.
                    foreach (XmlNode tendernode in builder.ChildNodes)
                    {
                        XmlElement tender = (XmlElement)tendernode;
                        pdfGenerate.AddToCell2(tender.GetAttribute("Name"));
                        pdfGenerate.AddToCell2_Left(tender.GetAttribute("SerialNumber"), 1, 1);
                        pdfGenerate.AddToCell2(tender.GetAttribute("tbbh"));
                        // An empty tbj is read as "0", so "" gives 0 and "12.5" gives 12.5; a
                        // non-numeric value makes Convert.ToDecimal throw FormatException and
                        // stops the report.
                        b_tbsztzj = Convert.ToDecimal(tender.GetAttribute("tbj") == "" ? "0" : tender.GetAttribute("tbj"));
                        // The printed amount comes from the raw tbj string via ConvertJE,
                        // right-aligned; with name, serial, tbbh and four empty cells the tender
                        // row has 8 cells.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tender.GetAttribute("tbj")), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");

                    }
                    // The signature cell spans six columns and the two empty cells complete the
                    // row: 6 + 2 = 8.
                    pdfGenerate.AddToCell2("签名：", 1, 6);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
                else if (xe.GetAttribute("EntityType").ToString() == "1")
                {
                    pdfGenerate.AddToCell2(xe.GetAttribute("Name"));
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("SerialNumber"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    foreach (XmlNode tendernode in builder.ChildNodes)
                    {
                        XmlElement tender = (XmlElement)tendernode;
                        pdfGenerate.AddToCell2(tender.GetAttribute("Name"));
                        pdfGenerate.AddToCell2_Left(tender.GetAttribute("SerialNumber"), 1, 1);
                        pdfGenerate.AddToCell2(tender.GetAttribute("tbbh"));
                        b_tbsztzj = Convert.ToDecimal(tender.GetAttribute("tbj") == "" ? "0" : tender.GetAttribute("tbj"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tender.GetAttribute("tbj")), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                    }
                    pdfGenerate.AddToCell2("签名：", 1, 6);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
                else if (xe.GetAttribute("EntityType").ToString() == "3")
                {
                    // EntityType == "3"
                    pdfGenerate.AddToCell2(xe.GetAttribute("Name"));
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("SerialNumber"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    foreach (XmlNode tendernode in builder.ChildNodes)
                    {
                        XmlElement tender = (XmlElement)tendernode;
                        pdfGenerate.AddToCell2(tender.GetAttribute("Name"));
                        pdfGenerate.AddToCell2_Left(tender.GetAttribute("SerialNumber"), 1, 1);
                        pdfGenerate.AddToCell2(tender.GetAttribute("tbbh"));
                        b_tbsztzj = Convert.ToDecimal(tender.GetAttribute("tbj") == "" ? "0" : tender.GetAttribute("tbj"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tender.GetAttribute("tbj")), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                    }
                    pdfGenerate.AddToCell2("签名：", 1, 6);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
                else if (xe.GetAttribute("EntityType").ToString() == "2")
                {
                    // Name and serial number share one cell, separated by six spaces, spanning six
                    // columns; child nodes are not read for this type.
                    pdfGenerate.AddToCell2(xe.GetAttribute("Name") + "      " + xe.GetAttribute("SerialNumber"), 1, 6);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
            }
            // Closing signature row after all bidders, again 6 + 2 columns, so it is written even
            // when no bidder nodes are found.
            pdfGenerate.AddToCell2("定标基准价签名：", 1, 6);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
