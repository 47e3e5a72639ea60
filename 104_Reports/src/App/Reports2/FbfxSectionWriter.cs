/*
 * Builds the PDF section for the itemized bill-of-quantities price sheet. It titles a new section,
 * writes the unit project name, and then fills a nine-column table from the child rows of an XML
 * template node. CreateHeaderTable runs first because it creates the table and its header row.
 * WriteFbfx then appends data cells strictly in row order, so the cell counts and spans in each
 * row must add up to nine. Group nodes produce a title row, their child rows and a subtotal, while
 * other nodes are single rows; both feed a grand total written in the last row.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace App.Reports2
{
    public class FbfxSectionWriter
    {
        /// <summary>
        /// Builds the nine-column table with relative column widths 1,3,4,4,2,2,2,2,2 and writes
        /// its header row.
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate,PdfWriterDialog.GlobalCache globalCache)
        {
            pdfGenerate.SetFont(PDFGenerate.strFontFamilyName, 9, 1);
            float[] cs = new float[] { 1, 3, 4, 4, 2, 2, 2, 2, 2 };
            PdfPTable ss = pdfGenerate.CreatePDFTable(9, cs);
            // Marks the first row as a header row, which iTextSharp repeats at the top of each
            // page the table spans.
            ss.HeaderRows = 1;
            PdfPCell firstHeaderCell = pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("档标价(元)");
            // The header row has five captioned cells, one blank cell, and then the nested table
            // spanning three columns, which gives 6 + 3 = 9 columns.
            pdfGenerate.AddToCell2("");
            cs = new float[] { 2, 2, 2 };
            PdfPTable priceTable = pdfGenerate.CreatePDFTable(cs);
            // In the nested three-column table, the first cell spans all three columns as a
            // caption, and the next three cells form a second line beneath it.
            priceTable.AddCell(pdfGenerate.CreateCell2("汇总价",1,3));
            priceTable.AddCell(pdfGenerate.CreateCell2("档标价"));
            priceTable.AddCell(pdfGenerate.CreateCell2("报价"));
            priceTable.AddCell(pdfGenerate.CreateCell2("风险调整后报价(元)"));
            // The span of three places the nested table in the last three columns of the header
            // row.
            pdfGenerate.AddToCell2(priceTable, 1, 3);
            return ss;
        }
        /// <summary>
        /// 写分部分项工程量清单计价表
        /// </summary>
        /// <param name="pdfGenerate">生成pdf文件的类</param>
        /// <param name="globalCache">全局数据源类</param>
        public static void WriteFbfx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section sectionFrontCoverBiddingTotalSheet = pdfGenerate.CreateSection("分部分项工程量清单报价表（工程量清单综合单价分析表）", 1, globalCache.chap);
            pdfGenerate.SetFont(PDFGenerate.strFontFamilyName, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程量清单报价表（工程量清单综合单价分析表）"), sectionFrontCoverBiddingTotalSheet);
            pdfGenerate.SetFont(PDFGenerate.strFontFamilyName, 9);
            Phrase projectNamePhrase = pdfGenerate.CreatePhrase("单位工程名称：");
            Chunk projectNameChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(projectNamePhrase,projectNameChunk), sectionFrontCoverBiddingTotalSheet);
            PdfPTable table = CreateHeaderTable(pdfGenerate,globalCache);
            // Sets the font again with no third argument, so the setting used for the header call
            // does not carry over to the data rows.
            pdfGenerate.SetFont(PDFGenerate.strFontFamilyName, 9);
            // Selects the template row whose filename attribute equals this section's title; its
            // children decide every data row.
            XmlNode repotNode = globalCache.ReadNode_Temp("/root/清单规定/data/row[@filename='分部分项工程量清单报价表（工程量清单综合单价分析表）']");
            Decimal aa = 0;
            Decimal bb = 0;
            Decimal g_dGczjzje = 0;
            Decimal g_dGczhdbje = 0;
            foreach (XmlNode node2 in repotNode.ChildNodes)
            {
                XmlElement xmlWlj = (XmlElement)node2;
                if (node2.LocalName == "item")
                {
                    // Resets the group sums, so each subtotal covers only this group's children.
                    aa = 0;
                    bb = 0;
                    // Group title row: 2 blank cells, the name spanning 2 columns, and 5 blank
                    // cells, which gives 9.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(xmlWlj.GetAttribute("itemName"), 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    foreach (XmlNode node in node2.ChildNodes)
                    {
                        XmlElement xmlQDXM = (XmlElement)node;
                        // GetAttribute returns "" for a missing attribute, so an empty or missing
                        // value counts as 0. A non-numeric value makes Convert.ToDecimal throw a
                        // FormatException.
                        Decimal g_dHZdbj = Convert.ToDecimal(xmlQDXM.GetAttribute("itemSumEvenPrice") == "" ? "0" : xmlQDXM.GetAttribute("itemSumEvenPrice"));
                        aa = aa + Convert.ToDecimal(xmlQDXM.GetAttribute("itemSumPrice") == "" ? "0" : xmlQDXM.GetAttribute("itemSumPrice"));
                        bb = bb + Convert.ToDecimal(xmlQDXM.GetAttribute("itemSumEvenPrice") == "" ? "0" : xmlQDXM.GetAttribute("itemSumEvenPrice"));
                       
                        pdfGenerate.AddToCell2(xmlQDXM.GetAttribute("rowNumber"));
                        pdfGenerate.AddToCell2(xmlQDXM.GetAttribute("itemCode"));
                        pdfGenerate.AddToCell2_Left(xmlQDXM.GetAttribute("itemName"));
                        pdfGenerate.AddToCell2_Left(xmlQDXM.GetAttribute("itemCharacter"));
                        pdfGenerate.AddToCell2(xmlQDXM.GetAttribute("itemUnit"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlQDXM.GetAttribute("itemNumber")));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlQDXM.GetAttribute("itemPrice")));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlQDXM.GetAttribute("itemSumPrice")));
                        // Rounds to two places away from zero, for example 12.345 becomes 12.35
                        // and -12.345 becomes -12.35.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(g_dHZdbj, 2, MidpointRounding.AwayFromZero).ToString()));
                    }
                    // The group sums are added unrounded and rounded only when printed. For
                    // example, two rows of 1.005 each print as 1.01, but the sums give 2.010,
                    // which rounds to 2.01 rather than 2.02.
                    g_dGczjzje = g_dGczjzje + aa;
                    g_dGczhdbje = g_dGczhdbje + bb;
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Subtotal row: 2 blank cells, a label spanning 2 columns, 3 blank cells, and
                    // the two sums, which gives 9.
                    pdfGenerate.AddToCell2("小计", 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(aa, 2, MidpointRounding.AwayFromZero).ToString()));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(bb, 2, MidpointRounding.AwayFromZero).ToString()));
                }
                else
                {
                    // A node that is not a group becomes one row, laid out the same way as a
                    // group's child rows.
                    Decimal g_dHZdbj = Convert.ToDecimal(xmlWlj.GetAttribute("itemSumEvenPrice") == "" ? "0" : xmlWlj.GetAttribute("itemSumEvenPrice"));
                    pdfGenerate.AddToCell2(xmlWlj.GetAttribute("rowNumber"));
                    pdfGenerate.AddToCell2(xmlWlj.GetAttribute("itemCode"));
                    pdfGenerate.AddToCell2_Left(xmlWlj.GetAttribute("itemName"));
                    pdfGenerate.AddToCell2_Left(xmlWlj.GetAttribute("itemCharacter"));
                    pdfGenerate.AddToCell2(xmlWlj.GetAttribute("itemUnit"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlWlj.GetAttribute("itemNumber")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlWlj.GetAttribute("itemPrice")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlWlj.GetAttribute("itemSumPrice")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(g_dHZdbj, 2, MidpointRounding.AwayFromZero).ToString()));
                    // Standalone rows skip the group sums and go straight into the grand totals,
                    // so each row is counted exactly once.
                    g_dGczjzje = g_dGczjzje + (Convert.ToDecimal(xmlWlj.GetAttribute("itemSumPrice") == "" ? "0" : xmlWlj.GetAttribute("itemSumPrice")));
                    g_dGczhdbje = g_dGczhdbje + (Convert.ToDecimal((xmlWlj.GetAttribute("itemSumEvenPrice") == "" ? "0" : xmlWlj.GetAttribute("itemSumEvenPrice"))));
                }
             }
            // The label spans the first seven columns, so the two grand totals fill the last two.
            pdfGenerate.AddToCell2("合计", 1, 7);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(g_dGczjzje, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(g_dGczhdbje, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddInSection(table, sectionFrontCoverBiddingTotalSheet);
            pdfGenerate.NewSectionPage(sectionFrontCoverBiddingTotalSheet);
        }
    }
}
