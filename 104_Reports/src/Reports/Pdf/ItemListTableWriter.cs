/*
 * Produces a summary section that lists every bdif node under tbrinfo/normal_extend as a
 * six-column row. WriteZbgycl opens the section, gets the table and title block from
 * CreateTableHeader, writes six cells per node in document order, and then adds the table to the
 * section. No node is filtered out, and each row's number is read from the node's own 序号 attribute
 * rather than counted.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using System.Xml;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using PdfWriterDialog;

namespace Reports.Pdf
{
    /// <summary>
    /// 摘要-规范性报价文件函数
    /// </summary>
    public class ItemListTableWriter
    {
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTableHeader(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The widths sum to 14, so the element column gets 4/14 of the width and the number
            // column 1/14.
            float[] widths = new float[6] { 1, 4, 3, 2, 2, 2 };

            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            TableEvent1 tableEvent = new TableEvent1(table, pdfGenerate);
            table.TableEvent = tableEvent;
            // iText repeats the table's first row on each new page.
            table.HeaderRows = 1;
            table.SkipLastFooter = true;

            //大标题
            pdfGenerate.SetFont("SimSun", 18, iTextSharp.text.Font.BOLD);
            
            PdfPTable table_bt = pdfGenerate.CreatePDFTable(widths);
            // The title, project and section rows each span all six columns, so every title line
            // is full before the six headings.
            table_bt.AddCell(pdfGenerate.CreateCell2_NoBorder("汇总表（规范性报价文件）", 1, 6));

            pdfGenerate.SetFont("SimSun", 9);
            table_bt.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("项目名称：" + globalCache.strXMMC, 1, 6));
            table_bt.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("标段（包）名称：" + globalCache.strDwgcMC, 1, 6));

            pdfGenerate.SetFont("SimSun", 9, iTextSharp.text.Font.BOLD);
            table_bt.AddCell(pdfGenerate.CreateCell2("序号"));
            table_bt.AddCell(pdfGenerate.CreateCell2("投标文件元素"));
            table_bt.AddCell(pdfGenerate.CreateCell2("标记"));
            table_bt.AddCell(pdfGenerate.CreateCell2("投标报价"));
            table_bt.AddCell(pdfGenerate.CreateCell2("总额（万元）"));
            table_bt.AddCell(pdfGenerate.CreateCell2("备注"));
            // The whole title block is added as one borderless cell spanning six columns.
            pdfGenerate.AddToCell2_NoBorder(table_bt, 1, 6);

            return table;

        }
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteZbgycl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

            Section section = pdfGenerate.CreateSection("汇总表（规范性报价文件）", 1, globalCache.chap);

            PdfPTable tableContent = CreateTableHeader(pdfGenerate, globalCache);

            pdfGenerate.SetFont("SimSun", 9);

            XmlNodeList itemNodes = globalCache.doc_temp.SelectNodes("//tbrinfo/normal_extend/bdif");

            // Every node yields a row; an empty list leaves only the header.
            for (int i = 0; i < itemNodes.Count; i++)
            {

                XmlNode node = itemNodes[i];
                XmlElement element = (XmlElement)node;

                // Each pass writes six cells to match the six columns, so dropping or adding one
                // would shift later values into the wrong columns.
                pdfGenerate.AddToCell2(element.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("Fzsx"), 1, 1);
                //投标报价标记方式
                pdfGenerate.AddToCell2_Left(element.GetAttribute("zzyq"), 1, 1);
                // FBJ is written as it stands, whereas the two amount columns go through ConvertJE
                // and are right-aligned.
                pdfGenerate.AddToCell2(element.GetAttribute("FBJ"));
                double amount = Convert.ToDouble(element.GetAttribute("FJE")==""?"-1": element.GetAttribute("FJE"));
                double totalAmount = Convert.ToDouble(element.GetAttribute("FsumJE")==""? "-1": element.GetAttribute("FsumJE"));
                //投标金额（万元）
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("FJE")), 1, 1);

                //总确定（万元）
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("FsumJE")),1,1);
            }
            // The table is added only after the loop has written every row, and NewSectionPage is
            // then called on the section.
            pdfGenerate.AddInSection(tableContent, section);
            pdfGenerate.NewSectionPage(section);//添加一个节点页

        }
              
      
    }
}
