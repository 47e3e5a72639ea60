/*
 * Builds the quotation summary section of the PDF: a title, a project-name line, and a four-column
 * table filled from the program elements in the cached XML. CreateDWGCHB makes the table and
 * writes its headings, then WriteDWGC adds rows in one running number sequence.
 */
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace Reports.Pdf
{
    /// <summary>
    /// 单位工程报价汇总表
    /// </summary>
    public class DrawingListPage
    {

        private static iTextSharp.text.pdf.PdfPTable CreateDWGCHB(PDFGenerate o)
        {
            // Relative widths 1:2:3:2, so the project name column gets three eighths of the table
            // width.
            float[] widths = new float[] { 1f, 2f , 3f, 2f };
            PdfPTable pdfTable = o.CreatePDFTable(4, widths);
            pdfTable.HeaderRows = 1;//指示要导出文件的表格的表头占用几行


            o.SetFont("楷体_GB2312", 9, 1);
            o.AddToCell2("序\r\n号");
            o.AddToCell2("工程名称");
            o.AddToCell2("取费基数");
            o.AddToCell2("金额(元)");

            return pdfTable;
        }

        public static void WriteDWGC(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {

            Section section = pdfGenerate.CreateSection("报 价 汇 总 表", 1, globalCache.chap);

            pdfGenerate.SetFont("楷体_GB2312", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "报 价 汇 总 表"), section);

            pdfGenerate.SetFont("楷体_GB2312", 9);

            Phrase xm = pdfGenerate.CreatePhrase("项目名称：  ");
            // The project code follows the name in full-width parentheses, as name（code）.
            Chunk ctext = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection((pdfGenerate.AddChunk(xm, ctext)), section);



            PdfPTable pdfTable = CreateDWGCHB(pdfGenerate);
            pdfGenerate.SetFont("楷体_GB2312", 9);
            int number = 1;

            // Selects program elements at any depth, so nested programs also get a summary row.
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes("//program");
            foreach (XmlNode node in nodes)
            {
                XmlElement element = (XmlElement)node;
                // Only programs whose isChildProg is exactly "0" list their children; others add
                // just their own row.
                if (element.GetAttribute("isChildProg") == "0")
                {
                    foreach (XmlNode node2 in node.ChildNodes)
                    {
                        XmlElement element2 = (XmlElement)node2;
                        // number is shared by child and program rows: a top-level program with two
                        // children gives rows 1 and 2 for the children and 3 for itself.
                        pdfGenerate.AddToCell2((number++).ToString());
                        pdfGenerate.AddToCell2_Left(element2.GetAttribute("Name"),1,1);
                        pdfGenerate.AddToCell2_Left(element2.GetAttribute("gczxlbmc"),1,1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute("je")),1,1);
                    }
                }
                // Every program's own row takes its amount from jehsj, while child rows use je.
                pdfGenerate.AddToCell2((number++).ToString());
                pdfGenerate.AddToCell2_Left(element.GetAttribute("gczxlbmc"),1,2);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("jehsj")),1,1);
            }

            pdfGenerate.AddInSection(pdfTable, section);

            //设置新章节
            pdfGenerate.NewSectionPage(section);


        }


    }
}
