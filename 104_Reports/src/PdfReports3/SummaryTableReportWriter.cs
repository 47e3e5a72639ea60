/*
 * Builds a PDF section that lists other project items and their amounts in a three-column table.
 * WriteQtxm writes the section title and project line, gets the header-only table from
 * CreateTable, and walks every qtgcxm node under tb_rootnode/qtxmb in doc_temp. Each node produces
 * one row of its own, followed by one row per child element. A child row shows the child's name
 * with a prefix and its JE amount formatted by ConvertJE. The filled table is added to the section
 * before NewSectionPage is called.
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
    public class SummaryTableReportWriter
    {
        /// <summary>
        /// Columns are weighted 1:4:2, so the name takes four sevenths of the width, and the header
        /// row repeats on every page the table spans.
        /// </summary>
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
            iTextSharp.text.Section obj1 = pdfGenerate.CreateSection("其他项目(额度+点工)", 1, globalCache.chap);

            pdfGenerate.SetFont(Settings.fontFile, 18, MyFont.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "其他项目(额度+点工)"), obj1);
            pdfGenerate.SetFont(Settings.fontFile, 9);
            iTextSharp.text.Phrase phrase1 = pdfGenerate.CreatePhrase("工程");
            iTextSharp.text.Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(标段（项目）编号：" + globalCache.strDwgcBH + ")");            
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), obj1);
            PdfPTable objtable1 = CreateTable(pdfGenerate);
            XmlNodeList objectList1;

            objectList1 = globalCache.doc_temp.SelectNodes("tb_rootnode/qtxmb/qtgcxm");
            // Resets the regular 9-point font, since CreateTable left it bold for the header
            // cells.
            pdfGenerate.SetFont(Settings.fontFile, 9);
            for (int m = 0; m < objectList1.Count; m++)
            {

                XmlNode xmlObject1 = objectList1[m];
                
                    XmlElement o_node1 = (XmlElement)xmlObject1;
                
                                          
                    // Each row adds exactly three cells to match the three columns, because an
                    // extra or missing cell would shift every later row.
                    pdfGenerate.AddToCell2(o_node1.GetAttribute("XH"));
                
                    pdfGenerate.AddToCell2_Left(o_node1.GetAttribute("MC"), 1, 1);

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(o_node1.GetAttribute("")), 1, 1);
               

                // The foreach casts each child to XmlElement, so every child must be an element; a
                // comment node here would throw InvalidCastException.
                foreach (XmlElement xmlObject2 in xmlObject1.ChildNodes)
                {
                    pdfGenerate.AddToCell2(xmlObject2.GetAttribute("XH"));
                   
                        pdfGenerate.AddToCell2_Left("【项目名称】：" + xmlObject2.GetAttribute("MC"), 1, 1);
                                       
                        double val1 = Convert.ToDouble(xmlObject2.GetAttribute("JE") == "" ? "0" : xmlObject2.GetAttribute("JE"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlObject2.GetAttribute("JE")), 1, 1);
                   
                }
                
            }
             pdfGenerate.AddInSection(objtable1, obj1);

            pdfGenerate.NewSectionPage(obj1);
        }
    }
}
