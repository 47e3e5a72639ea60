/*
 * Builds the 中间报价情况 section of the PDF report: a size-18 title, the section number and name from
 * globalCache, then a seven-column table with one row per child of the XML node 中间报价情况/结果.
 * CreateZjcbTable sets up the header row, and WriteZjcb fills the body rows through the same
 * pdfGenerate calls, adds the table to the section and starts a new section page. Each font change
 * has to be made before the cells it applies to.
 */
using System;
using System.Management;
using System.Data.Sql;
using System.Security.Cryptography;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using PdfWriterDialog;
using Alvorio.ZTB.Core;

namespace App.Reports
{
    public class ItemDetailSection
    {
        /// <summary>
        /// Header cells are added through pdfGenerate rather than to the returned table, and
        /// WriteZjcb adds its body cells the same way after this returns.
        /// </summary>
        private static PdfPTable CreateZjcbTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont(PDFGenerate.GetFont(), 10, 1);
            Single[] headWidth = { 1, 3, 2, 2, 2, 2, 1 };
            PdfPTable table = pdfGenerate.CreatePDFTable(7, headWidth);
            // HeaderRows = 1 makes iTextSharp repeat the label row on each page the table spans.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("标段名称");
            pdfGenerate.AddToCell2("入围单位");
            pdfGenerate.AddToCell2("基准价");
            pdfGenerate.AddToCell2("投标总价");
            pdfGenerate.AddToCell2("评标价");
            pdfGenerate.AddToCell2("投标文件公示");      
            return table;        
        }
        
        public static void WriteZjcb(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section zjcbSectionFs = pdfGenerate.CreateSection("中间报价情况", 1, globalCache.chap);
            
            pdfGenerate.SetFont(PDFGenerate.GetFont(), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "中间报价情况"), zjcbSectionFs);
            
            pdfGenerate.SetFont(PDFGenerate.GetFont(), 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0,""), zjcbSectionFs);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0,"标段编号：" + globalCache.strDwgcBH), zjcbSectionFs);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0,"标段名称：" + globalCache.strDwgcMC), zjcbSectionFs);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0,""), zjcbSectionFs);
            
            PdfPTable zjcbTable = CreateZjcbTable(pdfGenerate, globalCache);
            // Sets size 9 again after the header's size-10 setting, so body cells do not use the
            // header font.
            pdfGenerate.SetFont(PDFGenerate.GetFont(), 9);
            
            // Row number for the first column, so the third child gets "3".
            int index = 1;
            XmlNode wait = globalCache.ReadNode(("中间报价情况/结果"));
            foreach (XmlNode node in wait.ChildNodes)
            {
                // The cast requires every child of the result node to be an element, and each row
                // adds exactly seven cells, one per column.
                XmlElement element = (XmlElement)node;
                pdfGenerate.AddToCell2((index++).ToString());
                pdfGenerate.AddToCell2_Left(element.GetAttribute(IdAttrEvdebex.UnitName),1,1);
                pdfGenerate.AddToCell2(element.GetAttribute(AttrEvdebex.UnitName));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(IdAttrEvdebex.JZJ)),1,1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(IdAttrEvdebex.BidSum)),1,1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(IdAttrEvdebex.PracticalOffer)),1,1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute(IdAttrEvdebex.TBWJGS),1,1);
            }
            
            // The table goes into the section only after all rows are filled, so an empty result
            // node gives a table with only the header row.
            pdfGenerate.AddInSection(zjcbTable, zjcbSectionFs);
            pdfGenerate.NewSectionPage(zjcbSectionFs);
        }
    }
}
