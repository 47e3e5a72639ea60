/*
 * Builds a PDF section that lists each template item under qtxmb_xde with its hj amount and ends
 * with a total row. WriteQtxm writes the title and project line, fills the three-column table from
 * CreateTable, and adds up the amounts in a decimal while emitting each row.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using System.Xml;
using System.Data.OracleClient;
using System.Management;
using iTextSharp.text;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace PdfReports3
{
    public class TotalledTableReportWriter
    {
        private static PdfPTable CreateTable(PDFGenerate o)
        {
            o.SetFont(Settings.fontFile, 9, MyFont.BOLD);

            float[] arrWidths = new float[3] 
                { 1f,4f,2f};
            PdfPTable objTable = o.CreatePDFTable(3, arrWidths);

            objTable.HeaderRows = 1; 
            o.AddToCell2("序号");
            o.AddToCell2("项目名称");
            o.AddToCell2("金额");
            return objTable;
        }


        public static void WriteQtxm(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            iTextSharp.text.Section obj1 = pdfGenerate.CreateSection("其他项目（塑性体）", 1, globalCache.chap);

            pdfGenerate.SetFont(Settings.fontFile, 18, MyFont.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "其他项目（塑性体）"), obj1);
            pdfGenerate.SetFont(Settings.fontFile, 9);
            iTextSharp.text.Phrase phrase1 = pdfGenerate.CreatePhrase("工程");
            iTextSharp.text.Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(标段（项目）编号：" + globalCache.strDwgcBH + ")");            
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), obj1);
            PdfPTable objtable1 = CreateTable(pdfGenerate);
            


            // Back to regular weight, because CreateTable set bold for the header.
            pdfGenerate.SetFont(Settings.fontFile, 9);
            XmlNodeList objectList1 = globalCache.doc_temp.SelectNodes("tb_rootnode/qtxmb_xde/template");

            // A decimal keeps the sum exact. An empty hj counts as 0, while a non-numeric value
            // makes Convert.ToDecimal throw a FormatException.
            decimal total = 0;
            for (int m = 0; m < objectList1.Count; m++)
            {

                XmlNode xmlObject1 = objectList1[m];
                XmlElement o_node1 = (XmlElement)xmlObject1;
                pdfGenerate.AddToCell2(o_node1.GetAttribute("xh"));
                pdfGenerate.AddToCell2_Left(o_node1.GetAttribute("xmmc"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(o_node1.GetAttribute("hj")), 1, 1);
                total += Convert.ToDecimal(o_node1.GetAttribute("hj") == "" ? "0" : o_node1.GetAttribute("hj"));                
            }

            // The label cell gets 1, 2 where single cells get 1, 1, so together with the amount
            // cell it fills the row of three columns.
            pdfGenerate.AddToCell2("合计", 1, 2);
            // Midpoints round away from zero. For example, amounts 10.005 and empty give a total
            // of 10.005, which is shown as 10.01 rather than the 10.00 that banker's rounding
            // would give.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round( total,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddInSection(objtable1, obj1);
            

            pdfGenerate.NewSectionPage(obj1);
        }
    }
}
