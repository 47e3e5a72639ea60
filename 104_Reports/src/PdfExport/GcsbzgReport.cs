/*
 * Writes one chapter of the PDF report: a bold title, a line naming the bidder from the cache, and
 * a seven-column table. The table has one header row, then one row per node found at the given
 * XPath in the cached temporary XML document. Amounts are read as decimals, rounded away from zero
 * and formatted through PDFGenerate.ConvertJE. The table joins the section only after all rows are
 * written, and the section is then passed to NewSectionPage.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataHelpers;
using ElvaLio;
using System;
using System.Xml;

namespace PdfExport
{
    public class GcsbzgReport
    {
        private static PdfPTable CreateItemsTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.STSONG, 9.0f, Font.BOLD);
            // Widths are relative: they sum to 15, so the first column takes 1/15 of the table
            // width and each name column 3/15.
            float[] widths = { 1f, 3f, 3f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
            // The header row repeats at the top of every page the table spans.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2( "序号" );
            pdfGenerate.AddToCell2( "单位名称" );
            pdfGenerate.AddToCell2( "单位编号" );
            pdfGenerate.AddToCell2( "人工费" );
            pdfGenerate.AddToCell2( "材料费" );
            pdfGenerate.AddToCell2( "机械费" );
            pdfGenerate.AddToCell2( "其他直接费" );
            return table;
        }
        public static void WriteReportSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // 生成章
            Section chapter_members;
            chapter_members = pdfGenerate.CreateSection("工程设备暂估单价报价表", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont.STSONG, 18.0f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程设备暂估单价报价表"), chapter_members);
            // Drops back to normal size after the title so the bidder line is not set at 18
            // points.
            pdfGenerate.SetFont(BaseFont.STSONG, 9.0f);

            // 生成段
            Phrase ph = pdfGenerate.CreatePhrase("报价人名称(盖章)：");
            // The name is followed by the number in full-width parentheses.
            Chunk ck = pdfGenerate.CreateChunk( globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, ck), chapter_members);//加入到定章章节的段

            PdfPTable itemsTable = CreateItemsTable(pdfGenerate);

            //定义节点数据集//
            

            XmlNodeList itemlist = globalCache.doc_temp.SelectNodes( "/分部分项工程量清单与计价表/暂估单价表/暂估单价表" );

            // Resets the bold font left by CreateItemsTable so data rows are regular weight.
            pdfGenerate.SetFont(BaseFont.STSONG, 9.0f);
            decimal rgf = 0;
            decimal clf = 0;
            decimal jxf = 0;

            for (int i = 0; i < itemlist.Count; i++)
            {
                XmlElement xe = (XmlElement)itemlist[i];
                pdfGenerate.AddToCell2(xe.GetAttribute("_F3"));
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("DWMC"),1,1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("DWBH"),1,1);
                // A missing or empty attribute counts as 0; non-numeric text makes
                // Convert.ToDecimal throw. For example "12.345" rounds to 12.35 with AwayFromZero.
                rgf = Convert.ToDecimal( xe.GetAttribute( "RGF" )=="" ?"0" :xe.GetAttribute( "RGF" ) );
                clf = Convert.ToDecimal( xe.GetAttribute( "CLF" )==""?"0": xe.GetAttribute("CLF") );
                jxf = Convert.ToDecimal( xe.GetAttribute( "JXF" )==""?"0": xe.GetAttribute("JXF" ));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE( Math.Round( rgf, 2, MidpointRounding.AwayFromZero ).ToString()),1,1);
                pdfGenerate.AddToCell2_Right( PDFGenerate.ConvertJE( Math.Round( clf, 2, MidpointRounding.AwayFromZero ).ToString() ), 1, 1 );
                pdfGenerate.AddToCell2_Right( PDFGenerate.ConvertJE( Math.Round( jxf, 3, MidpointRounding.AwayFromZero ).ToString() ), 1, 1 );
                // The seventh column gets a blank cell so every row fills all seven columns.
                pdfGenerate.AddToCell2("");

            }

            pdfGenerate.AddInSection( itemsTable, chapter_members);

            pdfGenerate.NewSectionPage(chapter_members);
        }
    }
}
