/*
 * Builds one section of a PDF report: a titled section with a project-name line, then a
 * nine-column table filled from the XML column nodes flagged MLSF='1' in the cached document.
 * Cells are written through AddToCell2 calls on the PDFGenerate instance, which also holds the
 * current font, not through the table object. So the header table must be created first, each row
 * must supply exactly nine cells, and the table is added to the section only after the last row.
 * The section then ends with a new page.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;
using System.Windows;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;

namespace ListReports
{
    class DetailSectionWriter
    {
        /// <summary>
        /// Sets the bold 9-point font, creates the nine-column table and writes its nine header
        /// cells; HeaderRows = 1 makes that first row repeat on every page the table spans.
        /// </summary>
        private static PdfPTable CreateTable1(PDFGenerate pdfSample)
        {
            pdfSample.SetFont("宋体", 9, 1);
            float[] relativeWidths = { 1f, 3f, 4f, 3f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfSample.CreatePDFTable(9, relativeWidths);
            table.HeaderRows = 1;
            pdfSample.AddToCell2("序号");
            pdfSample.AddToCell2("飞艺3号计划专家计划回馈");
            pdfSample.AddToCell2("飞艺3号计划津");
            pdfSample.AddToCell2("飞艺3号计划之20飞艺3号计划津");
            pdfSample.AddToCell2("单价");
            pdfSample.AddToCell2("单价");
            pdfSample.AddToCell2("单价");
            pdfSample.AddToCell2("暂估价");
            pdfSample.AddToCell2("备注");
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteMaterialPrices(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section section1 = pdfGenerate.CreateSection("单项材料价格表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单项材料价格表"), section1);
            pdfGenerate.SetFont("宋体", 9);
            Phrase p51 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk p52 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "\t" + globalCache.strDwgcBH + "\t");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p51, p52), section1);
            PdfPTable table1 = CreateTable1(pdfGenerate);


            pdfGenerate.SetFont("宋体", 9);
            XmlNodeList xNodel = globalCache.doc_temp.SelectNodes("//项目经理工程量/Sheets/Sheet/Columns/Row/Column[@MLSF='1']");
         
            double dJe = 0;
            int i = 1;
            for (int k = 0; k < xNodel.Count; k++)
            {
                XmlElement xe = (XmlElement)xNodel[k];
               
                
                // Only nodes whose YSCLSBZT is "否" produce a row, and i counts just those rows, so
                // if only the 3rd and 5th nodes pass they are numbered 1 and 2.
                if (xe.GetAttribute("YSCLSBZT") == "否")
                {                  
                    pdfGenerate.AddToCell2(i++.ToString());
                    pdfGenerate.AddToCell2(xe.GetAttribute("QDMC")); //名称
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("DW"), 1, 1);    //单位
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("CLSXMLB"), 1, 1);
                    pdfGenerate.AddToCell2(xe.GetAttribute("ZSDJ"));
                    dJe = Convert.ToDouble(xe.GetAttribute("ZGDJ") == "" ? "0" : xe.GetAttribute("ZGDJ"));
                    double dSlStr = Convert.ToDouble(xe.GetAttribute("ZSDJ") == "" ? "0" : xe.GetAttribute("ZSDJ"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("ZSDJ")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("ZGDJ")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dJe.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("BZ"), 1, 1);
                }
            }


           pdfGenerate.AddInSection(table1, section1);
            pdfGenerate.NewSectionPage(section1);

            
        }
    }
}
