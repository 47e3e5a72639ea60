/*
 * Writes the supplier bid and evaluation section: a titled section with the project name, then an
 * eight-column table with one line per TuDataRow element under TuDataTable, numbered from 1 in
 * document order. Name and address share one cell, the two scores are money-formatted and
 * right-aligned, and price, duration and remarks are copied as plain text.
 */
using System.Xml;
using System.Data.SqlClient;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using Newtonsoft.Json;
using PdfWriterDialog;




namespace PdfReports
{
    public class FbrClauseWriter
    {
        public static void WriteFbrCl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {      
            XmlNodeList nodeList;
            Chunk chunk;
            int i, j;
             
            Section secondChap = pdfGenerate.CreateSection("供应商报价及评审结果", 1, globalCache.chap);

            //一级标题
            pdfGenerate.SetFont("黑体", 18.0f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "供应商报价及评审结果"), secondChap);
            pdfGenerate.SetFont("黑体", 9.0f);
            Phrase frm0 = pdfGenerate.CreatePhrase("项目名称：");
            chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(frm0, chunk), secondChap);

            PdfPTable tableQt = CreateHeaderTable(pdfGenerate);

            // Only direct TuDataRow children of TuDataTable are read. With none, the table holds
            // just its header row.
            nodeList = globalCache.doc_temp.SelectNodes(@"Main/DataArea/TuDataTable/TuDataRow");
            j = 1;
            for (i = 0; i < nodeList.Count; i++)
            {
                XmlElement xElement = (XmlElement)nodeList[i];
                // The number comes from the counter j rather than from an attribute, so it always
                // runs 1, 2, 3 down the rows.
                pdfGenerate.AddToCell2(((j++).ToString()));
                // Name and address are joined by a newline to match the two-line header cell
                // 供应商名称\n供应商地址.
                pdfGenerate.AddToCell2_Left(xElement.GetAttribute("供应商名称") + "\n" + xElement.GetAttribute("供应商地址"), 1, 1);
                pdfGenerate.AddToCell2(xElement.GetAttribute("法定代表人"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xElement.GetAttribute("商务分")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xElement.GetAttribute("技术分得分")), 1, 1);
                pdfGenerate.AddToCell2_Left(xElement.GetAttribute("报价总价"), 1, 1);
                pdfGenerate.AddToCell2_Left(xElement.GetAttribute("工期"), 1, 1);
                pdfGenerate.AddToCell2_Left(xElement.GetAttribute("备注"), 1, 1);
            }
            
            // Added after the loop so the table holds every row, then a page break ends the
            // section.
            pdfGenerate.AddInSection(tableQt,secondChap);
            pdfGenerate.NewSectionPage(secondChap);
        }


        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("黑体", 9f);
            // Eight relative widths, one per header cell below and one per cell written for each
            // row.
            float[] columnWidths = {1f, 4f , 1f, 2f, 2f, 3f, 3f, 2f };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(8, columnWidths);
            pdfPTable.HeaderRows = 1;
            
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("供应商名称\n供应商地址");
            pdfGenerate.AddToCell2("法定代表人");
            pdfGenerate.AddToCell2("商务分");
            pdfGenerate.AddToCell2("技术分");
            pdfGenerate.AddToCell2("报价总价（元）");
            pdfGenerate.AddToCell2("工期（日历天）");
            pdfGenerate.AddToCell2("备注");

            return pdfPTable;
        }
    }
}
