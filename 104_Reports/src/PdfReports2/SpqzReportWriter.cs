/*
 * Builds the drawing-list section of a PDF report as a seven-column table filled from the cached
 * XML document. WriteSpqz opens the section, writes a bold title and the project name, gets the
 * header row from CreateTable1, then adds one row per matching element and a summary row. Cells go
 * in through calls on the shared pdfGenerate object, not on the table, so call order decides where
 * each cell lands.
 */
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace PdfReports2
{
    public class SpqzReportWriter
    {
        static PdfPTable CreateTable1(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);

            // Relative widths summing to 16, so the name column gets 4/16 = 25% of the table width
            // and the index column 1/16.
            float[] widths = { 1f, 4f, 2f, 2f, 2f, 2f, 3f };
            PdfPTable mytable = pdfGenerate.CreatePDFTable(7, widths);
            // iTextSharp repeats this first row at the top of every page the table spans.
            mytable.HeaderRows = 1;

            //列标题
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("图纸名称");
            pdfGenerate.AddToCell2("图纸编号");
            pdfGenerate.AddToCell2("版本");
            pdfGenerate.AddToCell2("制图软件");			
            pdfGenerate.AddToCell2("出图软件");
            pdfGenerate.AddToCell2("备注");
           
            return mytable;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static void WriteSpqz(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("四、施工组织设计中图纸目录", 1, globalCache.chap);

            //设置字体样式
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 18, Font.BOLD);

            //添加标题，保证标题在目录中
            Paragraph paragraph = pdfGenerate.CreateParagraph(1, "四、施工组织设计中图纸目录");
            pdfGenerate.AddInSection(paragraph, section);

            //设置字体
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);

            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            // 创建
            PdfPTable table1 = CreateTable1(pdfGenerate);

            // Matches these elements at any depth; with none, the table holds only the header and
            // summary rows.
            XmlNodeList nodelist = globalCache.doc_temp.SelectNodes("//图纸目录");
            for (int i = 0; i < nodelist.Count; ++i)
            {
                XmlNode xmlnode = nodelist[i];
                XmlElement element = (XmlElement)xmlnode;

                // Each row must add exactly seven cells, one per column, or later cells shift into
                // the wrong columns. A missing attribute reads as an empty string and prints as a
                // blank cell.
                pdfGenerate.AddToCell2(element.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("材料名称"), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute("TZBH"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("版本")), 1, 1);
                // Both software columns stay blank, and the remarks column takes the SIGN
                // attribute.
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute("SIGN"), 1, 1);
            }

            // 添加表格
            pdfGenerate.AddToCell2("");
            // The summary row carries only a label in the second column; nothing is totalled here.
            pdfGenerate.AddToCell2("本章汇总");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            // The table is placed only after every row has been added.
            pdfGenerate.AddInSection(table1, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
