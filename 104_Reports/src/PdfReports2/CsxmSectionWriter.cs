/*
 * Builds a PDF section with a title, a label line and a seven-column table holding one row per
 * Content/ContentRow element of globalCache.doc_temp, then a total row. createPdfTable1 makes the
 * table and its header, and WriteCsxm1 fills the rows. Cells are added through pdfGenerate rather
 * than the table object, so the order of calls decides which column each cell lands in.
 */
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
namespace PdfReports2
{
    //投标方清单报价小结
    public class CsxmSectionWriter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable createPdfTable1(PDFGenerate o)
        {
            
            o.SetFont(StringResources.StringTable.VG969pDU4y(0), 9);
            // Relative widths totalling 18, so the third column gets 5/18 of the table width and
            // the first gets 1/18.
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
        public static void WriteCsxm1(PDFGenerate pdfGenerate,GlobalCache globalCache)
        {
            Section csxm1 = pdfGenerate.CreateSection("投标方清单报价小结", 1, globalCache.chap); 
            // The larger size is for the title only. The font goes back to 9 before the label line
            // and the table, so they don't inherit it.
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标方清单报价小结"), csxm1);
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9);

            Phrase labelPhrase = pdfGenerate.CreatePhrase("标段编号:");
            Chunk nameChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(labelPhrase, nameChunk), csxm1);

            PdfPTable t1 = createPdfTable1(pdfGenerate);

            //单位工程列表
            XmlNodeList xnl = globalCache.doc_temp.SelectNodes("Content/ContentRow");
            // Each pass adds exactly seven cells, one per column, and more or fewer would shift
            // later cells into the wrong columns. Missing attributes come back from GetAttribute
            // as empty strings, which gives blank cells.
            for (int i = 0; i < xnl.Count; i++)
            {
                XmlNode xn = xnl[i];
                XmlElement E1 = (XmlElement)xn;
    
                pdfGenerate.AddToCell2(E1.GetAttribute("序号"));//序号
                pdfGenerate.AddToCell2(E1.GetAttribute("Col11"));//单项编号
                pdfGenerate.AddToCell2_Left(E1.GetAttribute("Col14"),1, 1);//单项工程名称
                pdfGenerate.AddToCell2_Right("", 1, 1);//单位工程编号
                pdfGenerate.AddToCell2_Left(E1.GetAttribute("Col2"), 1, 1);//单位工程名称
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(E1.GetAttribute("Col15")), 1, 1);//给简征点费列赋值
                
                pdfGenerate.AddToCell2_Left(E1.GetAttribute("备注"), 1, 1);//备注

            }
            // The 5 here, together with the two single cells below, makes up the seven columns of
            // the total row.
            pdfGenerate.AddToCell2("合计", 1, 5);//合计行
            pdfGenerate.AddToCell2_Right("", 1, 1);//合计行
            pdfGenerate.AddToCell2_Right("",1, 1);//备注

            pdfGenerate.AddInSection(t1, csxm1);
            pdfGenerate.NewSectionPage(csxm1);
        }
    }
}
