/*
 * Writes the main-material quotation section of a PDF report as a seven-column table filled from
 * XML elements in the cached document. WriteReport opens the section, adds a bold title and the
 * project name, gets the header row from CreateTable1, then appends one row per matching element
 * and a closing summary row. The table is added to the section last. Cells are appended through
 * the shared pdfGenerate object, so every row must contribute exactly seven cells in column order.
 */
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace PdfReports2
{
    public class ZcbfwfReportWriter
    {
        static PdfPTable CreateTable1(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);

            // Relative widths summing to 15: the material-name column takes 4/15, about 27% of the
            // width, and the index column 1/15.
            float[] widths = { 1f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable mytable = pdfGenerate.CreatePDFTable(7, widths);
            // The header row is repeated by iTextSharp on each page the table runs onto.
            mytable.HeaderRows = 1;

            //列标题
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("材料名称");
            pdfGenerate.AddToCell2("材料报价单号");
            pdfGenerate.AddToCell2("材料报价单简称");
            pdfGenerate.AddToCell2("含税单价（元）");
            pdfGenerate.AddToCell2("含税量");
            pdfGenerate.AddToCell2("备注");

            return mytable;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static void WriteReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("六、主材报价单", 1, globalCache.chap);

            //设置字体样式
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 18, Font.BOLD);

            //添加标题，保证标题在目录中
            Paragraph paragraph = pdfGenerate.CreateParagraph(1, "六、主材报价单");
            pdfGenerate.AddInSection(paragraph, section);

            //设置字体
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);

            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            // 创建
            PdfPTable table1 = CreateTable1(pdfGenerate);

            // The '//' path finds these elements anywhere in the document; an empty result still
            // yields a table with the header and summary rows.
            XmlNodeList nodelist = globalCache.doc_temp.SelectNodes("//主材报价单");
            for (int i = 0; i < nodelist.Count; ++i)
            {
                XmlNode xmlnode = nodelist[i];
                XmlElement element = (XmlElement)xmlnode;


                // An exact string match on the material name decides what column three shows. A
                // missing attribute reads as an empty string and falls to the last branch. For
                // example, 材料名称="评估价" gives the row 序号, 评估价, 评估价, short name, formatted 报价,
                // formatted 含税单价, blank.
                if (element.GetAttribute("材料名称") == "工程设备")
                {

                    pdfGenerate.AddToCell2(element.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("材料名称"), 1, 1);
                    // Equipment rows show this fixed label in the quotation-number column.
                    pdfGenerate.AddToCell2_Right("工程设备暂定价", 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("材料报价单简称"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("报价")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("含税单价")), 1, 1);
                    pdfGenerate.AddToCell2("");

                }
                else
                    if (element.GetAttribute("材料名称") == "评估价")
                    {

                        pdfGenerate.AddToCell2(element.GetAttribute("序号"));
                        pdfGenerate.AddToCell2_Left(element.GetAttribute("材料名称"), 1, 1);
                        pdfGenerate.AddToCell2_Right("评估价", 1, 1);
                        pdfGenerate.AddToCell2_Left(element.GetAttribute("材料报价单简称"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("报价")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("含税单价")), 1, 1);
                        pdfGenerate.AddToCell2("");
                    }
                    else
                    {
                        pdfGenerate.AddToCell2(element.GetAttribute("序号"));
                        pdfGenerate.AddToCell2_Left(element.GetAttribute("材料名称"), 1, 1);
                        // Ordinary rows show the formatted 报价 in column three as well as in column
                        // five.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("报价")), 1, 1);
                        pdfGenerate.AddToCell2_Left(element.GetAttribute("材料报价单简称"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("报价")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("含税单价")), 1, 1);
                        // The remarks cell is left blank in all three branches, keeping each row
                        // at seven cells.
                        pdfGenerate.AddToCell2("");
                    }
            }

            // 添加表格
            pdfGenerate.AddToCell2("");
            // The label sits in the second column, and the other six cells are empty, so no totals
            // appear.
            pdfGenerate.AddToCell2("本章汇总");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            // The table is added to the section only after all rows are filled.
            pdfGenerate.AddInSection(table1, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
