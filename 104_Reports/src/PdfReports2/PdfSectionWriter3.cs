/*
 * Builds the "other fees" quote section of a PDF report from the qtfy nodes of a cached XML
 * document. WriteQtfy adds a title and project line to a new section, gets a six-column table with
 * its header row from PDFTable_QTFY, then fills it row by row with the current font and appends a
 * total row. Cells go in without naming the table, so the call order lays them out left to right.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text.html.simpleparser;
using iTextSharp.text;


namespace PdfReports2
{
    /// <summary>
    /// 其他费用报价表
    /// </summary>
    public class PdfSectionWriter3
    {       
        static PdfPTable PDFTable_QTFY(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(PDFCommon.STI_SONG, 9,Font.BOLD);
            float[] widths6 = { 1f, 3f, 5f, 2f, 2f, 2f };
            PdfPTable pdfTable6 = pdfGenerate.CreatePDFTable(6, widths6);
            // With one header row, iTextSharp repeats the column headings on each page the table
            // spans.
            pdfTable6.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("费用名称");
            pdfGenerate.AddToCell2("费用内容");
            pdfGenerate.AddToCell2("数/工程量");
            pdfGenerate.AddToCell2("含税单价（元）");
            pdfGenerate.AddToCell2("备注");
            return pdfTable6;
        }
        public static void WriteQtfy(PDFGenerate pdfGenerate,PdfWriterDialog.GlobalCache globalCache)
        {           
            Section section_qtfy = pdfGenerate.CreateSection("其他费用报价表", 1,globalCache.chap);
            pdfGenerate.SetFont(PDFCommon.STI_SONG, 18,Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,"其他费用报价表"),section_qtfy);//标题
            pdfGenerate.SetFont(PDFCommon.STI_SONG, 9);
            Phrase s=pdfGenerate.CreatePhrase("工程编号：");
            Chunk tab_pro_no= pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(s, tab_pro_no), section_qtfy);
            PdfPTable pdfTable = PDFTable_QTFY(pdfGenerate);
            // Resets to regular 9-point text, so data rows are not drawn with the bold header
            // font.
            pdfGenerate.SetFont(PDFCommon.STI_SONG, 9);
            XmlNodeList xn_s = globalCache.doc_temp.SelectNodes("/Business/Root1/qtfy");
            decimal dc_total_money=0;
            for (int i=0;i<xn_s.Count;i++)
            {
                XmlNode node=xn_s[i];
                XmlElement xn=(XmlElement)node;
                pdfGenerate.AddToCell2(xn.GetAttribute("xh"));//序号
                pdfGenerate.AddToCell2_Left(xn.GetAttribute("fymc"),1,1);//费用名称
                pdfGenerate.AddToCell2_Left(xn.GetAttribute("fynr"),1,1);//费用内容
                pdfGenerate.AddToCell2_Left(xn.GetAttribute("sl"),1,1);//数量
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xn.GetAttribute("je")), 1, 1);//单价
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xn.GetAttribute("zj")), 1, 1);//总价
                // An empty zj counts as 0 in the total, so "12.5", "" and "3" sum to 15.5.
                dc_total_money += PDFCommon.ToDecimal(xn.GetAttribute("zj") == "" ? "0" : xn.GetAttribute("zj"), decimal.Zero);
            }
            // Six cells fill the total row: the label in the second column and the sum in the
            // sixth.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计金额（元）：");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounds half away from zero to two places, so 10.125 becomes 10.13.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dc_total_money, 2, MidpointRounding.AwayFromZero).ToString()),1,1);
            pdfGenerate.AddInSection(pdfTable, section_qtfy);
            pdfGenerate.NewSectionPage(section_qtfy);
        }    
    }
}
