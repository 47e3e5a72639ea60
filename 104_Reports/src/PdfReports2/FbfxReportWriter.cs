/*
 * Builds one section of a PDF report: a titled table of bill items with their prices, read from an
 * XML tender document. WriteFbfxNew creates the section and its title lines, gets an empty
 * 11-column table with its header row from CreateHeaderTable, and then walks the children of the
 * first 项目 node. Each 分部 child gets a heading row, one row per item under it and a 本页小计 subtotal
 * row; any other child gets a single item row. Cells are written in order through the shared
 * PDFGenerate instance, so each call fills the next column and row.
 */
using System;
using System.IO.Compression;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.Odbc;
using System.Data.SQLite;
using System.Xml;
using System.Management;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Data;
using DotZLib;

using Alvorio.ZTB.Core;
using Alvorio.ZTB.ProjectScheme;
using Alvorio.PingBiao.QingBiao.CommonFunction;
using PdfWriterDialog2;


using Alvorio.PingBiao.QingBiao;



using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2
{
    public partial class FbfxReportWriter
    {
    
        /// <summary>
        /// Builds the 11-column table and fills its single header row: six plain header cells, then
        /// a nested table that takes up the last five columns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9f, 1);

            // Relative column widths: 1, 3, 3 and 4 for the first four columns and 2 for each of
            // the other seven, 25 units in all, so the 计算规则 column gets 4/25 of the table width.
            float[] widths = new float[11];
            for (int i = 0; i < 11; i++)
            {
                if (i == 0)
                {
                    widths[i] = 1f;
                }
                else if (i == 1)
                {
                    widths[i] = 3f;
                }
                else if (i == 2)
                {
                    widths[i] = 3f;
                }
                else if (i == 3)
                {
                    widths[i] = 4f;
                }
                else
                {
                    widths[i] = 2f;
                }
            }

            PdfPTable table = pdfGenerate.CreatePDFTable(11, widths);
            // One header row means iTextSharp repeats the whole header, nested table included, on
            // every page the table spans.
            table.HeaderRows = 1;

            // These six calls take no table argument, so where each cell lands depends only on the
            // order of the calls made through pdfGenerate.
            pdfGenerate.AddToCell2("序 号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("项目特征");
            pdfGenerate.AddToCell2("计算规则");
            pdfGenerate.AddToCell2("单 位");
            pdfGenerate.AddToCell2("数 量");




            float[] subWidths = new float[]{ 2, 2, 2, 2 ,2};
            PdfPTable subTable = pdfGenerate.CreatePDFTable(subWidths);

            // In CreateCell2 and AddToCell2 the last number is a column span, as the counts show:
            // 其 中 spans all 5 columns. In the next row the two 2,1 cells and the 1,3 专业工程 cell
            // fill the 5 columns. The three single cells that follow fill the 3 columns under
            // 专业工程.
            subTable.AddCell(pdfGenerate.CreateCell2("其 中", 1, 5));
            subTable.AddCell(pdfGenerate.CreateCell2("其中暂估价", 2, 1));
            subTable.AddCell(pdfGenerate.CreateCell2("其中暂列金额", 2, 1));
            subTable.AddCell(pdfGenerate.CreateCell2("专业工程", 1, 3));
            subTable.AddCell(pdfGenerate.CreateCell2("土建工程"));
            subTable.AddCell(pdfGenerate.CreateCell2("安装工程"));
            subTable.AddCell(pdfGenerate.CreateCell2("其他工程"));

             

            // The nested table spans 5 columns, so with the six cells above the header row has
            // exactly 11 columns.
            pdfGenerate.AddToCell2(subTable,1,5);


           
            return table;
        }

        
        /// <summary>
        /// Writes the section title and the 工程名称/标段 line, then fills the table with one row of 11
        /// cells per item and adds it to the section. Every row must add up to 11 columns, or the
        /// following cells move into the wrong columns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFbfxNew(PDFGenerate pdfGenerate,PdfWriterDialog2.GlobalCache globalCache)
        {

  
                    	 var section =  pdfGenerate. CreateSection("分部分项工程和措施项目清单与计价表",1,globalCache.chap);

                        pdfGenerate.SetFont( "宋体", 18,1); pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程和措施项目清单与计价表"),section);


                    	    pdfGenerate.SetFont("宋体", 9);    
                   	   	 // The name and the code come from globalCache and are joined with fixed
                   	   	 // runs of spaces on one line.
                   	   	 pdfGenerate.AddInSection(pdfGenerate.AddChunk(pdfGenerate.CreatePhrase("工程名称："),

                        pdfGenerate.CreateChunk( globalCache.strDwgcMC+ "                     标段： "+   globalCache.strDwgcBH +"    ")),section);



                    PdfPTable t = CreateHeaderTable(pdfGenerate);

                    pdfGenerate.SetFont("宋体", 9);   

                    // If this path matches no node, xmlNode2 is null and reading its ChildNodes
                    // throws.
                    XmlNode xmlNode2 = globalCache.ReadNode_Temp("/招标文件/总表[1]/项目[1]");

                    // Numbering runs through items inside 分部 nodes and standalone items alike, so
                    // it never restarts at a heading.
                    int xuhao = 1;

                    decimal ggdj=0;
                    foreach (XmlNode xmlNode3 in xmlNode2.ChildNodes)
                    {

                        // Both sums are reset for each child, so a subtotal covers only the items
                        // of its own 分部.
                        decimal zgjg=0, zghj=0;

                       // Every child, and every child of a 分部, must be an element; a comment or
                       // text node makes this cast throw.
                       XmlElement xmlElement = (XmlElement)xmlNode3;
                        
                        // Heading row: a blank number cell, the name, and 特征 spanning two columns.
                        // 合计 goes in the eighth column, under each item's 合价.
                        if (xmlNode3.LocalName == "分部")
                        {
                   
                           pdfGenerate. AddToCell2("");
                            
                            pdfGenerate.AddToCell2(xmlElement.GetAttribute("名称"));
                            pdfGenerate.AddToCell2(xmlElement.GetAttribute("特征"), 1, 2);
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2("");

                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((xmlElement.GetAttribute("合计"))));
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2("");


                            // Each item row has 11 cells: number, name, 特征, 计算规则, 单位, 综合单价, 综合合价,
                            // 合价, two derived amounts, and 合价 again.
                            foreach (XmlNode xmlNode in xmlNode3.ChildNodes)
                            {
                                XmlElement xmlElement2 = (XmlElement)xmlNode;

                               
                                 pdfGenerate.AddToCell2( (xuhao++).ToString());

                                pdfGenerate.AddToCell2(xmlElement2.GetAttribute("名称"));
                                pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("特征"),1,1);
                                pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("计算规则"),1,1);
                                pdfGenerate.AddToCell2(xmlElement2.GetAttribute("单位"));
                             
                                 // An empty attribute counts as 0. Any other text that
                                 // Convert.ToDecimal cannot parse throws a FormatException and
                                 // stops the report.
                                 ggdj = Convert.ToDecimal( xmlElement2.GetAttribute("综合单价") == "" ? "0" : xmlElement2.GetAttribute("综合单价"));

                                 decimal zgdj2 = Convert.ToDecimal(xmlElement2.GetAttribute("暂估单价") == "" ? "0" : xmlElement2.GetAttribute("暂估单价"));

                           
                                  decimal  zghj2 = Convert.ToDecimal(xmlElement2.GetAttribute("暂估合价") == "" ? "0" : xmlElement2.GetAttribute("暂估合价"));

                                 // Both sums add the same 合价 value, so the two subtotal cells
                                 // always show the same amount.
                                 zghj += Convert.ToDecimal(xmlElement2.GetAttribute("合价") == "" ? "0" : xmlElement2.GetAttribute("合价"));
                                 zgjg += Convert.ToDecimal(xmlElement2.GetAttribute("合价") == "" ? "0" : xmlElement2.GetAttribute("合价"));

                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("综合单价")));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("综合合价")));
                              
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("合价")));
                                // Example: 暂估单价 1.5 times 综合单价 12.345 gives 18.5175, which rounds
                                // to 18.52. A midpoint such as 0.125 rounds away from zero to
                                // 0.13.
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round( zgdj2 *  ggdj,2,MidpointRounding.AwayFromZero).ToString()));
                                 pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zghj2 * ggdj, 2, MidpointRounding.AwayFromZero).ToString()));

                            
                             

                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("合价")));

                            
                            }


                            // Subtotal row: two blanks, 本页小计 over two columns, three blanks, a
                            // sum, two blanks, and a sum, which makes 11 columns.
                            pdfGenerate.AddToCell2_Right("");
                            pdfGenerate.AddToCell2_Right("");
                            pdfGenerate.AddToCell2("本页小计",1,2);
                            pdfGenerate.AddToCell2_Right("");
                            pdfGenerate.AddToCell2_Right("");
                            pdfGenerate.AddToCell2_Right("");


                            // Example: items with 合价 100.005 and 50 give 150.005, which rounds to
                            // 150.01 here and in the last column.
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zgjg, 2, MidpointRounding.AwayFromZero).ToString()));
                            pdfGenerate.AddToCell2_Right("");
                            pdfGenerate.AddToCell2_Right("");
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zghj, 2, MidpointRounding.AwayFromZero).ToString()));

                        }
                        else
                        {

                            // A child that is not a 分部 gets the same 11-cell row but no heading or
                            // subtotal, and its 合价 is not added to any sum.
                            pdfGenerate.AddToCell2((xuhao++).ToString());

                            pdfGenerate.AddToCell2(xmlElement.GetAttribute("名称"));
                            pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("特征"),1,1);
                            pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("计算规则"),1,1);
                            pdfGenerate.AddToCell2(xmlElement.GetAttribute("单位"));

                            ggdj = Convert.ToDecimal(xmlElement.GetAttribute("综合单价") == "" ? "0" : xmlElement.GetAttribute("综合单价"));

                            decimal zgdj2 = Convert.ToDecimal(xmlElement.GetAttribute("暂估单价") == "" ? "0" : xmlElement.GetAttribute("暂估单价"));


                            decimal zghj2 = Convert.ToDecimal(xmlElement.GetAttribute("暂估合价") == "" ? "0" : xmlElement.GetAttribute("暂估合价"));


                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("综合单价")));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("综合合价")));

                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("合价")));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zgdj2*ggdj, 2, MidpointRounding.AwayFromZero).ToString()));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zghj2 * ggdj, 2, MidpointRounding.AwayFromZero).ToString()));

                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("合价")));

                        }
                    }
                  
                    // The table is added only after every row is written.
                    pdfGenerate.AddInSection(t,section);

                    // Ends the section with a new page, so the next section starts on a fresh
                    // page.
                    pdfGenerate.NewSectionPage(section);


        }



            #region xm


        #endregion
    }
}
