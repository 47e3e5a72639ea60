/*
 * Builds one PDF section holding a four-column item table from the cached project data. WriteLxxm
 * opens a section under globalCache.chap and writes a title and a project line. It then gets the
 * table from CreateTable and fills it row by row from the children of the lxxmb/lxgcxm node. Group
 * elements produce a heading row followed by one row per child, and other elements produce a
 * single row. The font on pdfGenerate is shared state, so each SetFont call decides how every cell
 * added after it looks.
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
    public class ItemTableReportWriter
    {
        /// <summary>
        /// Switches the font to bold before the header cells are added, and leaves it bold when it
        /// returns, so callers must reset it or their data rows come out bold.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate o)
        {
            o.SetFont(Settings.fontFile, 9, MyFont.BOLD);

            // These are relative widths: the name column gets 4/9 of the table width, and the
            // other three columns share the rest as 1:2:2.
            float[] arrWidths = new float[4] 
                { 1f,4f,2f,2f};
            PdfPTable objTable = o.CreatePDFTable(4, arrWidths);

            // With HeaderRows set to 1, iTextSharp repeats the first row at the top of every page
            // the table spans.
            objTable.HeaderRows = 1; 
            o.AddToCell2("序号");
            o.AddToCell2("名称");
            o.AddToCell2("单位");
            o.AddToCell2("数量");
            return objTable;
        }


        public static void WriteLxxm(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            iTextSharp.text.Section obj1 = pdfGenerate.CreateSection("内装饰工程连续性项目",1, globalCache.chap);
            
            pdfGenerate.SetFont(Settings.fontFile, 18, MyFont.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "内装饰工程连续性项目"), obj1);
            pdfGenerate.SetFont(Settings.fontFile, 9);            
            iTextSharp.text.Phrase phrase1 = pdfGenerate.CreatePhrase("工程");
            iTextSharp.text.Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(标段（项目）编号：" + globalCache.strDwgcBH + ")");           
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), obj1);
            PdfPTable objtable1 = CreateTable(pdfGenerate);
            // Returns to regular weight, because CreateTable left the font bold for the header.
            pdfGenerate.SetFont(Settings.fontFile, 9);

            XmlNode obj2 = globalCache.ReadNode_Temp("lxxmb/lxgcxm");
            // Every child must be an element, since a comment or text node here would make the
            // cast below throw.
            foreach (XmlNode xmlObject1 in obj2.ChildNodes)
            {
                XmlElement o_node1 = (XmlElement)xmlObject1;
                // A group row carries only the number and the name. The two empty cells pad it to
                // four columns so the rows that follow stay aligned.
                if (xmlObject1.LocalName == "guiGe")
                {                 
                    pdfGenerate.AddToCell2(o_node1.GetAttribute("XH"));
                    pdfGenerate.AddToCell2_Left(o_node1.GetAttribute("MC"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    // Child rows print the quantity exactly as stored. Single rows below format it
                    // through ConvertJE instead.
                    foreach (XmlNode xmlObject2 in xmlObject1.ChildNodes)
                    {
                        XmlElement o_node2 = (XmlElement)xmlObject2;
                        pdfGenerate.AddToCell2(o_node2.GetAttribute("XH"));
                        pdfGenerate.AddToCell2_Left(o_node2.GetAttribute("MC"), 1, 1);
                        pdfGenerate.AddToCell2(o_node2.GetAttribute("GGXH"));
                        double val1 = Convert.ToDouble(o_node2.GetAttribute("SL")=="" ? "0" : o_node2.GetAttribute("SL"));
                        pdfGenerate.AddToCell2_Right(o_node2.GetAttribute("SL"), 1, 1);                 
                    }                  
                }
                else
                {
                    pdfGenerate.AddToCell2(o_node1.GetAttribute("XH"));
                    pdfGenerate.AddToCell2_Left(o_node1.GetAttribute("MC"), 1, 1);
                    pdfGenerate.AddToCell2(o_node1.GetAttribute("GGXH"));
                    double val1 = Convert.ToDouble(o_node1.GetAttribute("SL") == "" ? "0" : o_node1.GetAttribute("SL"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(o_node1.GetAttribute("SL")), 1, 1);
                }
            }
            // The table is added to the section only after every row exists, and NewSectionPage
            // comes last.
            pdfGenerate.AddInSection(objtable1, obj1);
            pdfGenerate.NewSectionPage(obj1);
        }
    }
}
