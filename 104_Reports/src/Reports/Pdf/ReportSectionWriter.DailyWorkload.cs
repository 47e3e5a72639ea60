/*
 * Builds the 日工作量统计表 section of a PDF report. WriteJrg opens a section and gets a six-column table
 * from CreateHeaderTable. The recursive WriteRows then fills that table from the "报文内容节点" XML
 * node, and finally the table is placed in the section. Header and body cells are both written
 * through pdfGenerate calls, with SetFont called before each group so that the cells after it use
 * that font. Every body row is written as exactly six cells, so rows stay aligned with the six
 * columns.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using PdfWriterDialog;
using System;
using System.Collections;
using System.Xml;

namespace Reports.Pdf
{
    /// <summary>
    /// 日工作量统计表
    /// </summary>
    public partial class ReportSectionWriter
    {
        /// <summary>
        /// Returns the outer six-column table. Its first row is a nested table holding the title,
        /// the project and unit-project lines, and the six column headings; the caller fills the
        /// body through pdfGenerate after this returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // Relative column widths total 13 parts: the 项目名称 column gets 4 (about 31% of the
            // width), the code column 1 (about 8%), and the other four columns 2 each.
            float[] headWidths = new float[6] { 1f, 4f, 2f, 2f, 2f, 2f };
            //Table表格            
            iTextSharp.text.pdf.PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(6, headWidths);
            TableEvent1 tableEvent = new Alvorio.ZTB.Core.TableEvent1(pdfPTable2, pdfGenerate);
            pdfPTable2.TableEvent = tableEvent;
            // With one header row, iTextSharp repeats the first row, here the nested header block,
            // at the top of every page the table runs onto.
            pdfPTable2.HeaderRows = 1;
            pdfPTable2.SkipLastFooter = true;
            //表头开始*******************************************************************************************            
            pdfGenerate.SetFont("宋体", 18f, 1);//设置标题字体样式   
            // The nested table uses the same widths, so its headings line up with the body columns
            // below. The title and the two info lines each span all six columns to form full-width
            // rows.
            iTextSharp.text.pdf.PdfPTable pdfPTable3 = pdfGenerate.CreatePDFTable(headWidths);//报表首行
            pdfPTable3.AddCell(pdfGenerate.CreateCell2_NoBorder("日工作量统计表", 1, 6));

            pdfGenerate.SetFont("宋体", 9f);//设置表头页头字体
            pdfPTable3.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("项目名称：" + globalCache.strXMMC, 1, 6));//页头1行1列
            pdfPTable3.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("单位工程名称：" + globalCache.strDwgcMC, 1, 6));//页头2行1列

            pdfGenerate.SetFont("宋体", 9f, 1);//设置表头字体    

            pdfPTable3.AddCell(pdfGenerate.CreateCell2("项目编码"));
            pdfPTable3.AddCell(pdfGenerate.CreateCell2("项目名称"));
            pdfPTable3.AddCell(pdfGenerate.CreateCell2("单位工程"));

            pdfPTable3.AddCell(pdfGenerate.CreateCell2("计量单位"));
            pdfPTable3.AddCell(pdfGenerate.CreateCell2("工程量"));
            pdfPTable3.AddCell(pdfGenerate.CreateCell2("单价"));

            //表头结束*******************************************************************************************

            pdfGenerate.AddToCell2_NoBorder((iTextSharp.text.IElement)pdfPTable3, 1, 6);//页头起始1行    

            return pdfPTable2;

        }
        /// <summary>
        /// 写“日工作量统计表”
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache">全局缓存信息</param> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("日工作量统计表", 1, globalCache.chap);

            iTextSharp.text.pdf.PdfPTable pdfPTable2 = CreateHeaderTable(pdfGenerate, globalCache);//设置表头   

            pdfGenerate.SetFont("宋体", 9f);
            // WriteRows walks the children of this node; the ArrayList is only passed along the
            // recursion.
            XmlNode xmlNode = globalCache.ReadNode_Temp("报文内容节点");
            ArrayList arrayList = new ArrayList();

            //设置内容
            WriteRows(pdfGenerate, globalCache, arrayList, xmlNode);

            // Must follow WriteRows, so the table holds every row when it is placed in the
            // section.
            pdfGenerate.AddInSection(pdfPTable2, section);//添加详细信息至小章节
            pdfGenerate.NewSectionPage(section);//将小章节添加至大章节中     
        }

        /// <summary>
        /// Depth-first walk. For each 清单行记录 child it writes that row, recurses into it, then writes
        /// a subtotal label. The 清单统计记录 children of a node come after all of its row records.
        /// Example: row A holding row B and statistic S gives A, B, S, then "A小计：".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteRows(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, System.Collections.ArrayList objlist, System.Xml.XmlNode node)
        {
            pdfGenerate.SetFont("宋体", 9f);
            foreach (System.Xml.XmlNode xmlNode in node.SelectNodes("清单行记录"))
            {
                System.Xml.XmlElement elem = (System.Xml.XmlElement)xmlNode;
                // Rows flagged 1 get no line of their own, but their children are still written by
                // the recursive call below.
                if (elem.GetAttribute("向下汇总行标志").ToString() != "1")
                {
                    //第一行******************                                                                  
                    pdfGenerate.AddToCell2(elem.GetAttribute("项目编码"));
                    pdfGenerate.AddToCell2_Left(elem.GetAttribute("项目名称"),1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    double num = System.Convert.ToDouble(elem.GetAttribute("综合单价") == "" ? "0" : elem.GetAttribute("综合单价"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem.GetAttribute("综合单价")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                WriteRows(pdfGenerate, globalCache, objlist, xmlNode);
                // This sees the child's statistic records, which the recursive call has just
                // written, so the subtotal label follows them; the other five cells are blank.
                if (xmlNode.SelectNodes("清单统计记录").Count > 0)
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(elem.GetAttribute("项目名称") + "小计：",1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
            }
            // Unlike row records, statistic records also fill the unit column and put 备注 in the
            // last column.
            foreach (System.Xml.XmlNode xmlNode in node.SelectNodes("清单统计记录"))
            {
                System.Xml.XmlElement element1 = (System.Xml.XmlElement)xmlNode;
                pdfGenerate.AddToCell2(element1.GetAttribute("项目编码"));
                    pdfGenerate.AddToCell2_Left(element1.GetAttribute("项目名称"),1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2(element1.GetAttribute("计量单位"));
                double num = System.Convert.ToDouble(element1.GetAttribute("综合单价") == "" ? "0" : element1.GetAttribute("综合单价"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute("综合单价")), 1, 1);
                pdfGenerate.AddToCell2_Left(element1.GetAttribute("备注"),1, 1);
            }
        }
    }
}
