/*
 * Builds a PDF section holding a five-column review table whose rows come from bdif nodes in the
 * cached XML document. WriteTbgycl opens the section and gets the table and its title block from
 * CreateTableHeader. It then runs three XPath queries under tbrinfo (self, manager and PFAInfo)
 * and writes one row for each node whose Fzsx equals that group's fixed text. A single counter
 * numbers the rows across all three groups, and the table goes into the section only after every
 * row is written.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using System.Xml;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using PdfWriterDialog;

namespace Reports.Pdf
{
    /// <summary>
    /// 投标常用规范性评审分析表
    /// </summary>
    public class CategorizedEntryTableWriter
    {
        /// <summary>
        /// Sets up the table and its title block; the widths 2, 4, 2, 2, 3 sum to 13, so the second
        /// column gets 4/13 of the width. The returned table is what WriteTbgycl later places in
        /// the section.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTableHeader(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            
            float[] widths = new float[5] { 2, 4, 2, 2, 3 };

            PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);

            TableEvent1 tableEvent = new TableEvent1(table, pdfGenerate);
            table.TableEvent = tableEvent;
            // HeaderRows = 1 makes iText repeat the table's first row on each new page.
            table.HeaderRows = 1;
            table.SkipLastFooter = true;

            //大标题
            pdfGenerate.SetFont("SimSun", 18, iTextSharp.text.Font.BOLD);
           
                PdfPTable table_bt = pdfGenerate.CreatePDFTable(widths);
                // Each title row fills all five columns: the title spans five, the project row
                // spans five, and the section-name row spans four with the "序号:" label taking the
                // last one.
                table_bt.AddCell(pdfGenerate.CreateCell2_NoBorder("投标常用规范性评审分析表", 1, 5));
                pdfGenerate.SetFont("SimSun", 9);
                table_bt.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("项目名称：" + globalCache.strXMMC, 1, 5));
                table_bt.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("标段（包）名称：" + globalCache.strDwgcMC, 1, 4));
                table_bt.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("序号:",1,1));

                // Bold is switched on before the five column headings; WriteTbgycl switches back
                // to plain 9-point for the data rows.
                pdfGenerate.SetFont("SimSun", 9, iTextSharp.text.Font.BOLD);
                table_bt.AddCell(pdfGenerate.CreateCell2("检查内容及标准"));
                table_bt.AddCell(pdfGenerate.CreateCell2("投标文件元素"));
                table_bt.AddCell(pdfGenerate.CreateCell2("评审项响应情况"));
                table_bt.AddCell(pdfGenerate.CreateCell2("评审结论"));
                table_bt.AddCell(pdfGenerate.CreateCell2("投标文件网上提供"));

                // The whole title block is added as one borderless cell spanning all five columns.
                pdfGenerate.AddToCell2_NoBorder(table_bt, 1, 5);
         
            return table;

        }
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteTbgycl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("投标常用规范性评审分析表", 1, globalCache.chap);

            PdfPTable tableContent = CreateTableHeader(pdfGenerate, globalCache);
            pdfGenerate.SetFont("SimSun", 9);
            // Starts at 1 and is shared by all three loops, so numbering runs on across groups:
            // two matching self nodes and one matching manager node are numbered 1, 2 and 3.
            int index = 1;
            XmlNodeList selfNodes = globalCache.doc_temp.SelectNodes("//tbrinfo/self/bdif");
          
         
            foreach (XmlNode node in selfNodes)
            {
               
                XmlElement element = (XmlElement)node;

                // Only nodes with exactly this Fzsx become rows and all others are skipped; an
                // empty node list adds nothing and leaves only the header.
                if (element.GetAttribute("Fzsx") == "递交保函")
                {

                    // Each match writes exactly five cells, one per column, so rows stay aligned
                    // with the headings; the fifth cell is written empty.
                    pdfGenerate.AddToCell2((index++).ToString());
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("Fzsx"), 1, 1);
                    pdfGenerate.AddToCell2(element.GetAttribute("zzyq"));
                    // FBJ goes through ConvertJE before being written right-aligned.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("FBJ")), 1, 1); //投标报价


                    //投标文件网上提供
                    pdfGenerate.AddToCell2_Left("", 1, 1);

                }
            }
           
            XmlNodeList managerNodes = globalCache.doc_temp.SelectNodes("//tbrinfo/manager/bdif");
           
           
            foreach (XmlNode node in managerNodes)
            {
               
                XmlElement element = (XmlElement)node;

                // Builds the same five-cell row as the self group, with the counter continuing
                // from where that loop stopped.
                if (element.GetAttribute("Fzsx") == "主要人员")
                {

                    pdfGenerate.AddToCell2((index++).ToString());
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("Fzsx"),1,1);
                    pdfGenerate.AddToCell2(element.GetAttribute("zzyq"));                    
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("FBJ")),1,1); //投标报价

                    //投标文件网上提供
                    pdfGenerate.AddToCell2_Left("",1,1);

                }
            }
           
            XmlNodeList authorizationNodes = globalCache.doc_temp.SelectNodes("//tbrinfo/PFAInfo/bdif");
           
            foreach (XmlNode node in authorizationNodes)
            {
            
                XmlElement element = (XmlElement)node;

                // The third group comes from PFAInfo, and its rows are numbered after the manager
                // rows.
                if (element.GetAttribute("Fzsx") == "授权委托书")
                {

                    pdfGenerate.AddToCell2((index++).ToString());
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("Fzsx"), 1, 1);
                    pdfGenerate.AddToCell2(element.GetAttribute("zzyq"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("FBJ")),1,1); //投标报价

                    //投标文件网上提供
                    pdfGenerate.AddToCell2_Left("",1,1);

                }
            }
            // Runs only after all three loops, so the section receives the finished table;
            // NewSectionPage is then called on that section.
            pdfGenerate.AddInSection(tableContent, section);
            pdfGenerate.NewSectionPage(section);//添加一个节点页

        }
    }
}
