/*
 * Builds a PDF section with a title, a label line and a seven-column table listing each
 * Content/ContentRow element of globalCache.doc_temp, then a total row. createPdfTable1 makes the
 * table and its header, and WriteCsxm1 fills the rows. For each row, WriteCsxm1 chooses whether
 * the fifth column shows Col2 or the Col7 value. All cells pass through the shared PDFGenerate
 * object, so the call order decides which column each cell lands in.
 */
using System;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
namespace PdfReports2
{
    //投标方清单报价小结
    public class CsxmSectionWriterFallback
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable createPdfTable1(PDFGenerate o)
        {
            
            o.SetFont(StringResources.StringTable.VG969pDU4y(0), 9);
            // Relative widths totalling 18, so the third column gets 5/18 of the table width.
            float[] w = { 1, 3, 5, 3, 2, 2, 2 };
            PdfPTable t = o.CreatePDFTable(7, w);

            t.HeaderRows = 1;  //表头重复显示
            o.AddToCell2("序号");
            o.AddToCell2("单项编号");
            o.AddToCell2("单项工程名称");
            o.AddToCell2("单位工程编号");
            o.AddToCell2("单位工程名称");
            o.AddToCell2("减征点费");
            o.AddToCell2("备注");

            return t;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section csxm1 = pdfGenerate.CreateSection("投标方清单报价小结", 1, globalCache.chap); 
            // The larger size is for the title only. The font drops back to 9 before the label and
            // the table.
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标方清单报价小结"), csxm1);
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9);

            Phrase labelPhrase = pdfGenerate.CreatePhrase("标段编号:");
            Chunk nameChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(labelPhrase, nameChunk), csxm1);

            PdfPTable t1 = createPdfTable1(pdfGenerate);

            //单位工程列表
            XmlNodeList xnl = globalCache.doc_temp.SelectNodes("Content/ContentRow");
            for (int i = 0; i < xnl.Count; i++)
            {
                XmlNode xn = xnl[i];
                XmlElement E1 = (XmlElement)xn;
    
                pdfGenerate.AddToCell2(E1.GetAttribute("序号"));//序号
                pdfGenerate.AddToCell2(E1.GetAttribute("Col11"));//单项编号
                pdfGenerate.AddToCell2_Left(E1.GetAttribute("Col14"),1, 1);//单项工程名称
                // This placeholder fills the unit-number column and keeps the row at seven cells.
                pdfGenerate.AddToCell2_Right("", 1, 1);//单位工程编号
                // The fifth cell is chosen here. An exact match on the literal 项目经理 always shows
                // Col2 and skips the numeric check below.
                if (E1.GetAttribute("Col3") == "项目经理")
                {
                    pdfGenerate.AddToCell2_Left(E1.GetAttribute("Col2"), 1, 1);
                }
                else
                {
                    // An empty Col7 is read as 0. Text that is not a decimal number makes
                    // Convert.ToDecimal throw, and the exception propagates out of WriteCsxm1.
                    // Example: Col7 "12.5" gives 12.5 and is shown as written, while "" or "-3"
                    // fall through to Col2.
                    decimal jr=Convert.ToDecimal(E1.GetAttribute("Col7")=="" ? "0" : E1.GetAttribute("Col7"));
                    if (jr > 0)
                    {
                        pdfGenerate.AddToCell2_Left(E1.GetAttribute("Col7"), 1, 1);//单位工程名称
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Left(E1.GetAttribute("Col2"), 1, 1);//单位工程名称
                    }

                }
                
                
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(E1.GetAttribute("Col15")), 1, 1);//给简征点费列赋值
                
                pdfGenerate.AddToCell2_Left(E1.GetAttribute("备注"), 1, 1);//备注

            }
            // The 5, with the two single cells after it, fills the seven columns of the total row.
            pdfGenerate.AddToCell2("合计", 1, 5);//合计行
            pdfGenerate.AddToCell2_Right("", 1, 1);//合计行
            pdfGenerate.AddToCell2_Right("",1, 1);//备注

            pdfGenerate.AddInSection(t1, csxm1);
            pdfGenerate.NewSectionPage(csxm1);
        }
    }
}
