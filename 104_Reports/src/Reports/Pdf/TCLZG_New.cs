/*
 * Builds the 材料暂估价汇总表 chapter. WriteClzg writes the title and project line and creates a
 * seven-column table. When the ZGJHZ node has bSectionEnabled set to "1", it calls write_row to
 * walk that node's nested Section elements. write_row recurses into each child Section before
 * writing the node's own Row elements, so rows from deeper sections come ahead of their parent's
 * rows. Row numbers come from the static m_iRowIndex, which WriteClzg resets before the walk.
 */
using System;
using System.Collections;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Windows.Forms;
using PdfWriterDialog;

namespace Reports.Pdf
{
    /// <summary>
    /// 填材料工作总表
    /// </summary>
    public class tCLZG_New
    {
        /// <summary>
        /// Static, so it is shared by every call and carries across the recursion. It holds the
        /// next number to print.
        /// </summary>
        private static int m_iRowIndex = 1;
        /// <summary>
        /// 创建填材料表格
        /// </summary>        
        /// <returns></returns>
        private static PdfPTable CreateTableclzgNew(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont("宋体", 10, 1);
            float[] widthList1 = {1f, 6f, 2f, 2f, 2f ,2f,2f};
            PdfPTable pdfTable = pdfGenerate.CreatePDFTable(7, widthList1);
            pdfTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目或材料名称");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价（元）");
            pdfGenerate.AddToCell2("辅材");
            pdfGenerate.AddToCell2("主材");
            pdfGenerate.AddToCell2("备注");
            return pdfTable;
        }

        /// <summary>
        /// 产生材料暂估价汇总表(表15)
        /// </summary>        
        /// <returns></returns>
        public static void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            #region 写入章节名称
            iTextSharp.text.Section section = pdfGenerate.CreateSection("材料暂估价汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont(CommonEnum.FontTypeEnum.黑体.ToString(), 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "材料暂估价汇总表"), section);
            #endregion

            #region 写入工程名称字段
            pdfGenerate.SetFont(CommonEnum.FontTypeEnum.黑体.ToString(), 12, 1);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            // The font changes between the label phrase and the value chunk, so the label and the
            // project name use different fonts.
            pdfGenerate.SetFont(CommonEnum.FontTypeEnum.仿宋_GB2312.ToString(), 12);
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC +
                "          " + "          " +
                " 标    段： " + globalCache.strDwgcBH +
                "      ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            #endregion

            #region 表格部分

            PdfPTable pdfTable = CreateTableclzgNew(pdfGenerate, globalCache);
            pdfGenerate.SetFont(CommonEnum.FontTypeEnum.宋体.ToString(), 10);
            // Reset so each report numbers from 1. Without it, a second call would continue from
            // the previous report's last number.
            m_iRowIndex = 1;
            XmlNode tempNode = globalCache.ReadNode_Temp("/Params/QDInfo/ZGJHZ");
            ArrayList clmxShortNameList = new ArrayList();
            XmlElement tempElement = (XmlElement)tempNode;
			// When the flag is anything other than "1", no body rows are written, but the table
			// and its header are still added to the section.
			if(tempElement.GetAttribute("bSectionEnabled")=="1")
			{
				write_row(pdfGenerate,globalCache,clmxShortNameList,tempNode);
			}
            pdfGenerate.AddInSection(pdfTable, section);
            #endregion

            //新的一页
            pdfGenerate.NewSectionPage(section);
        }
        /// <summary>
        /// 递归写入子节及其行
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        /// <param name="clmxShortNameList"></param>
        /// <param name="tempNode"></param>
       private  static void  write_row(PDFGenerate pdfGenerate, GlobalCache globalCache,ArrayList clmxShortNameList,XmlNode tempNode)
       {
           // Child sections are handled first, depth-first. For example, if ZGJHZ holds Section A
           // (rows a1, a2) plus its own row r, the output order is a1, a2, r.
           XmlNodeList rowNodeList1 = tempNode.SelectNodes("Section");
           foreach(XmlNode rowNode1 in rowNodeList1)
           {
               write_row(pdfGenerate,globalCache,clmxShortNameList,rowNode1);
           }
           XmlNodeList rowNodeList = tempNode.SelectNodes("Row");
           foreach(XmlNode rowNode in rowNodeList)
           {
               XmlElement rowElement = (XmlElement)rowNode;
               // Only rows with Type "1" and bEnabled "1" are written, and only those rows consume
               // a row number.
               if(rowElement.GetAttribute("Type")=="1" && rowElement.GetAttribute("bEnabled")=="1")
               {
                   pdfGenerate.AddToCell2((m_iRowIndex++).ToString());
                   pdfGenerate.AddToCell2_Left(rowElement.GetAttribute("xmName"), 1, 1);
                   pdfGenerate.AddToCell2(rowElement.GetAttribute("danwei"));
                   // An empty fcsl is read as 0, and a non-numeric one makes double.Parse throw.
                   // The value is rounded to three places before formatting, so 2.34567 becomes
                   // 2.346.
                   double fcsl = double.Parse(rowElement.GetAttribute("fcsl") == "" ? "0" : rowElement.GetAttribute("fcsl"));
                   pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fcsl, 3).ToString()), 1, 1);
                   pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rowElement.GetAttribute("zcsl")), 1, 1);
                   pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rowElement.GetAttribute("beizhu")), 1, 1);
                   // This seventh cell completes the seven-column row. Every written row adds
                   // exactly seven cells, which keeps later rows aligned.
                   pdfGenerate.AddToCell2_Left(rowElement.GetAttribute(""), 1, 1);
               }
           }
        
       }
    }
}
