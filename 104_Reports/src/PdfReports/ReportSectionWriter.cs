/*
 * Builds two bill-of-quantities sections for a PDF report from the elements that Repository.xml_xm
 * selects in globalCache.doc_temp: a four-column list and a ten-column maintenance list. Each
 * writer opens a section under globalCache.chap, writes a title and the unit-project name with its
 * code in parentheses, gets a header table from its paired TableHeader method, and then adds one
 * row per selected element. Cells go through pdfGenerate rather than onto the returned table, so
 * each row's cell calls must come in header order and match the column count. SetFont changes the
 * font on pdfGenerate, so each call applies to the text created after it.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace PdfReports
{
    public partial class ReportSectionWriter
    {
        /// <summary>
        /// Builds a bold four-column header. If the widths {1, 4, 4, 2} are relative, the code and
        /// name columns each take 4 of 11 parts.
        /// </summary>
        private static PdfPTable TableHeaderXPSCL(PDFGenerate generate)
        {
            generate.SetFont(Repository.alisoft, 9, Font.BOLD);            
            float[] widths_qdkb = new float[] { 1, 4, 4, 2 };
            PdfPTable table = generate.CreatePDFTable(4, widths_qdkb);
            // With one header row, iTextSharp repeats the column titles on every page the table
            // spans.
            table.HeaderRows = 1;
            generate.AddToCell2("序号");
            generate.AddToCell2("工程量子目编码");
            generate.AddToCell2("工程量子目名称");
            generate.AddToCell2("工程量");
            return table;
        }
        public static void WriteXpscl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {            
            Section gcljdwz = pdfGenerate.CreateSection("工程量清单", 1, globalCache.chap);
            pdfGenerate.SetFont(Repository.alisoft, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单"), gcljdwz);
            pdfGenerate.SetFont(Repository.alisoft, 9);
            Phrase phrase_dwgc = pdfGenerate.CreatePhrase("单位工程：");
            Chunk chunk_dwgc = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");            
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase_dwgc, chunk_dwgc), gcljdwz);
            PdfPTable tabel_gcl = TableHeaderXPSCL(pdfGenerate);
            // Switches back to regular 9-point after the bold header so the data rows are not
            // bold.
            pdfGenerate.SetFont(Repository.alisoft, 9);
            XmlNodeList MsNodeList = globalCache.doc_temp.SelectNodes(Repository.xml_xm);
            // index numbers the rows from 1, separately from the loop counter i, so the first
            // column reads 1 to n.
            int index = 1;
            for (int i = 0; i < MsNodeList.Count; i++)
            {
                XmlNode xNode = MsNodeList[i];
                // The cast throws InvalidCastException if the selector returns a non-element node.
                // GetAttribute returns an empty string for a missing attribute, which gives a
                // blank cell.
                XmlElement ele = (XmlElement)xNode;
                pdfGenerate.AddToCell2((index++).ToString());
                pdfGenerate.AddToCell2_Left(ele.GetAttribute(Repository.ITEMCODE), 1, 1);
                pdfGenerate.AddToCell2_Left(ele.GetAttribute(Repository.ITEMNAME), 1, 1);
                pdfGenerate.AddToCell2(ele.GetAttribute(Repository.QUNTITYINPUT));
            }
            // The table is placed in the section only after every row has been issued.
            pdfGenerate.AddInSection(tabel_gcl, gcljdwz);
            pdfGenerate.NewSectionPage(gcljdwz);
        }


        /// <summary>
        /// This header uses regular weight, so the rows need no font reset before they are written.
        /// The ten widths add up to 23 parts.
        /// </summary>
        private static PdfPTable TableHeaderXPSCL_WH(PDFGenerate generate)
        {
            generate.SetFont(Repository.alisoft, 9);            
            float[] widths_xpsclwh = new float[] { 1, 4, 4, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = generate.CreatePDFTable(10, widths_xpsclwh);
            table.HeaderRows = 1;
            generate.AddToCell2("序号");
            generate.AddToCell2("工程量子目编码");
            generate.AddToCell2("工程量子目名称");
            generate.AddToCell2("工程量");
            generate.AddToCell2("基价");
            generate.AddToCell2("计算基础");
            generate.AddToCell2("费率");
            generate.AddToCell2("计算规则");
            generate.AddToCell2("定额人工费");
            generate.AddToCell2("分部名称");
            return table;
        }
        public static void WriteXpscl_WH(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section gcljdwz = pdfGenerate.CreateSection("工程量清单_维护", 1, globalCache.chap);
            pdfGenerate.SetFont(Repository.alisoft, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单_维护"), gcljdwz);
            pdfGenerate.SetFont(Repository.alisoft, 9);
            Phrase phrase_dwgc = pdfGenerate.CreatePhrase("单位工程：");
            Chunk chunk_dwgc = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");            
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase_dwgc, chunk_dwgc), gcljdwz);
            PdfPTable tabel_gcl = TableHeaderXPSCL_WH(pdfGenerate);
            XmlNodeList MsNodeList = globalCache.doc_temp.SelectNodes(Repository.xml_xm);
            int index = 1;
            for (int i = 0; i < MsNodeList.Count; i++)
            {
                XmlNode xNode = MsNodeList[i];
                XmlElement ele = (XmlElement)xNode;                
                //序号
                pdfGenerate.AddToCell2((index++).ToString());
                //子目编码                
                pdfGenerate.AddToCell2_Left(ele.GetAttribute(Repository.ITEMCODE), 1, 1);
                //子目名称
                pdfGenerate.AddToCell2_Left(ele.GetAttribute(Repository.ITEMNAME), 1, 1);
                //工程量
                pdfGenerate.AddToCell2(ele.GetAttribute(Repository.QUNTITYINPUT));
                //基价
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute(Repository.QUNTITYUNITPRICE)), 1, 1);                
                //计算基础
                double jsj = Convert.ToDouble(ele.GetAttribute(Repository.VALUESFORGROUP1ALL)== "" ? "0": ele.GetAttribute(Repository.VALUESFORGROUP1ALL));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jsj, 3).ToString()), 1, 1);
                //费率
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute(Repository.MATCHRATE)), 1, 1); 
                //计算规则
                pdfGenerate.AddToCell2_Left(ele.GetAttribute(Repository.VCALCRULENAME),1,1);                
                //定额人工费
                pdfGenerate.AddToCell2_Left(ele.GetAttribute(Repository.CURRENTCONTRACTPRICE),1,1);
                //分部名称
                pdfGenerate.AddToCell2_Left(ele.GetAttribute(Repository.FBFXCONSTRUCTIONNAME), 1, 1);
            }
            // The maintenance table joins its section only after every element's ten cells have
            // been added.
            pdfGenerate.AddInSection(tabel_gcl, gcljdwz);
            pdfGenerate.NewSectionPage(gcljdwz);
        }
    }
}
