/*
 * Builds one PDF section holding a four-column table of priced measure items, filled from two row
 * sets of an XML element. CreateCYXM sets up the table and its header row, and WriteCsxm1 then
 * adds every item as four cells through the PDFGenerate object, on every branch. Rows from Table1
 * and then Table3 share one running sequence number. Their amounts are gathered in two
 * accumulators that are summed into a single rounded total row, after which the table is placed in
 * the section and a new page is started.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System;
using System.Xml;
using ElvaLio;

namespace Reports.Tables
{
    public class ItemTableWriter
    {
        private static PdfPTable CreateCYXM(PDFGenerate pDf)
        {
            //创建定制表
            pDf.SetFont("宋体", 10f, 1);
            //设定列宽4列
            float[] fCols = new float[4] { 2f, 7f, 4f, 4f };

            // One width per column; the four header labels below must keep this count and order,
            // since every later row is also written as four cell calls.
            PdfPTable table = pDf.CreatePDFTable(4, fCols);

            //标题行
            //当表格发生跨页自动添加指定行数的行首标签行
            table.HeaderRows = 1;
            pDf.AddToCell2("序号");
            pDf.AddToCell2("项目名称");
            pDf.AddToCell2("工程量清单报价");
            pDf.AddToCell2("备注");
            
            return table;
        }
        
        /// <summary>
        /// Requires element to contain both BBJL/Table1/tr and BBJL/Table3/tr, otherwise
        /// SelectSingleNode returns null and reading ChildNodes throws; every child of those nodes
        /// must be an element or the cast throws InvalidCastException.
        /// </summary>
        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlElement element)
        {
            Section sec = pdfGenerate.CreateSection("措施项目报价表", 1, globalCache.chap);

           
            

            //第一个参数，true，说明该段落是标题，否则为一般段落
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "措施项目报价表"), sec);
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), sec); // 空一行
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段编号：" + globalCache.strDwgcBH), sec);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段名称：" + globalCache.strDwgcMC), sec);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), sec); // 空一行

            
            //建立表
            PdfPTable table1 = CreateCYXM(pdfGenerate);
           

            //初始化所需变量
            pdfGenerate.SetFont("宋体", 9);
            // Both accumulators end up in the same printed total; which one a Table3 amount joins
            // depends only on whether it sits inside a thead.
            decimal total_yuan = 0;
            decimal total_wan = 0;
            // num is the visible sequence number shared by both tables, num_row counts consecutive
            // sub-item rows under one num, and num_col remembers the num at which the current
            // sub-item run started.
            int num = 0;
            int num_row = 0;
            int num_col = 0;
            XmlNode XMLNode1 = element.SelectSingleNode("BBJL/Table1/tr");
            foreach (XmlNode rowNode in XMLNode1.ChildNodes)
            {
                XmlElement rowElement = (XmlElement)rowNode;
                // A thead child is not itself a row; each of its child elements is written as a
                // separate row.
                if (rowNode.LocalName.Equals("thead"))
                {
                    foreach (XmlElement CellElement in rowNode.ChildNodes)
                    {
                        if (CellElement.GetAttribute("F_Cm9MEzMeeuizHiL7").Equals("总价措施项目费"))
                        {
                            // With num at 3, two sub-item rows give "3总价措施项目费-1" and "3总价措施项目费-2"
                            // without advancing num; after a normal row raises num to 4, the next
                            // sub-item row resets num_row and prints "4总价措施项目费-1".
                            if(num_col!=num)
                            { num_row = 0; }
                            pdfGenerate.AddToCell2((num)+"总价措施项目费"+"-"+(++num_row));
                            num_col = num;
                        }
                        else
                        {
                            pdfGenerate.AddToCell2((++num).ToString());
                        }
                        pdfGenerate.AddToCell2_Left(CellElement.GetAttribute("F_gH6dLBQzAVx0v3uL"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(CellElement.GetAttribute("F_VQaXaxdzKUGrZzW3")), 1, 1);
                        pdfGenerate.AddToCell2_Left(CellElement.GetAttribute("F_c7p08H4GRULfuhMu"), 1, 1);
                        // Only rows whose flag attribute is exactly "0" are summed; sub-item rows
                        // carry the label text in that attribute, so they are shown but never
                        // added.
                        if (CellElement.GetAttribute("F_Cm9MEzMeeuizHiL7").Equals("0"))
                        {
                            // An empty amount counts as zero; any other non-numeric text makes
                            // Convert.ToDecimal throw FormatException and stops the whole report.
                            total_yuan += System.Convert.ToDecimal((CellElement.GetAttribute("F_VQaXaxdzKUGrZzW3") == "") ? "0" : CellElement.GetAttribute("F_VQaXaxdzKUGrZzW3"));
                        }
                    }
                }
                else{


                    if (rowElement.GetAttribute("F_Cm9MEzMeeuizHiL7").Equals("总价措施项目费"))
                    {
                        if(num_col!=num)
                        {num_row = 0; }
                        pdfGenerate.AddToCell2((num) + "总价措施项目费" + "-" + (++num_row));
                        num_col = num;
                    }
                    else
                    {
                        pdfGenerate.AddToCell2((++num).ToString());
                    }
                    pdfGenerate.AddToCell2_Left(rowElement.GetAttribute("F_gH6dLBQzAVx0v3uL"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rowElement.GetAttribute("F_VQaXaxdzKUGrZzW3")), 1, 1);
                    pdfGenerate.AddToCell2_Left(rowElement.GetAttribute("F_c7p08H4GRULfuhMu"), 1, 1);
                    if (rowElement.GetAttribute("F_Cm9MEzMeeuizHiL7").Equals("0"))
                    {
                        total_yuan += System.Convert.ToDecimal((rowElement.GetAttribute("F_VQaXaxdzKUGrZzW3") == "") ? "0" : rowElement.GetAttribute("F_VQaXaxdzKUGrZzW3"));
                    }
                }
            }
           
            // Table3 rows continue numbering from Table1 and have no sub-item or flag check, so
            // every Table3 amount is summed.
            XmlNode XMLNode3 = element.SelectSingleNode("BBJL/Table3/tr");
            foreach (XmlNode rowNode in XMLNode3.ChildNodes)
            {
                XmlElement rowElement = (XmlElement)rowNode;
                if (rowNode.LocalName.Equals("thead"))
                {
                    foreach (XmlElement CellElement in rowNode.ChildNodes)
                    {
                        pdfGenerate.AddToCell2((++num).ToString());
                        pdfGenerate.AddToCell2_Left(CellElement.GetAttribute("F_gH6dLBQzAVx0v3uL"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(CellElement.GetAttribute("F_K6s1YotiOU6E02RW")), 1, 1);
                        pdfGenerate.AddToCell2_Left(CellElement.GetAttribute("F_c7p08H4GRULfuhMu"), 1, 1);
                        // Amounts from thead cells go to total_yuan, while plain rows go to
                        // total_wan below.
                        total_yuan += System.Convert.ToDecimal((CellElement.GetAttribute("F_K6s1YotiOU6E02RW") == "") ? "0" : CellElement.GetAttribute("F_K6s1YotiOU6E02RW"));
                    }
                }
                else{
                    pdfGenerate.AddToCell2((++num).ToString());
                    pdfGenerate.AddToCell2_Left(rowElement.GetAttribute("F_gH6dLBQzAVx0v3uL"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rowElement.GetAttribute("F_K6s1YotiOU6E02RW")), 1, 1);
                    pdfGenerate.AddToCell2_Left(rowElement.GetAttribute("F_c7p08H4GRULfuhMu"), 1, 1);
                    total_wan += System.Convert.ToDecimal((rowElement.GetAttribute("F_K6s1YotiOU6E02RW") == "") ? "0" : rowElement.GetAttribute("F_K6s1YotiOU6E02RW"));
                }
            }

            pdfGenerate.AddToCell2("合计", 1, 2);
            // Math.Round on decimal rounds midpoints to even, so 12.345 becomes 12.34 and 12.355
            // becomes 12.36.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total_yuan + total_wan, 2).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            
            // The table is added only after all of its cells, including the total row, have been
            // written.
            pdfGenerate.AddInSection(table1, sec);
            
            // 跳到下一页
            pdfGenerate.NewSectionPage(sec);
        }
    }
}
