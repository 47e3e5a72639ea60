/*
 * Writes appendix 2, a material price-difference table, as its own chapter rather than as a
 * section of globalCache.chap. Each TZBGljLbJbxx record read from globalCache becomes one row of
 * code, name, amount and unit, placed by explicit row and column indices. A final subtotal row
 * carries the sum of the amounts. CreateTable fills row 0 with headers, so data rows are numbered
 * from 1 and the subtotal takes the next free row.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Practices.EnterpriseLibrary.Data;
 

namespace Reports.Chapters
{
    internal class ItemListChapterWriter
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable CreateTable(PDFGenerate o)
        {
            o.SetFont("仿宋_GB2312", 10, 1);
            //4列表格
            float[] widths = new float[] { 1f, 4f, 2f, 2f };//设置列宽
            PdfPTable t = o.CreatePDFTable(4, widths);
            // The arguments after the text give row 0 and columns 0 to 3, so these cells form the
            // header row that the data rows are counted from.
            o.AddToCell2("代码",0,0,1,1,1);
            o.AddToCell2("名称", 0, 1, 1, 1, 1);
            o.AddToCell2("金额", 0, 2, 1, 1, 1);
            o.AddToCell2("单位", 0, 3, 1, 1, 1);
            
            return t;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void ToPdfCell(PDFGenerate o, string str, int row, string name, double j, string remark)
        {
            o.SetFont("仿宋_GB2312", 11);
            o.AddToCell2(str, row, 0, 1, 1, 1,1);
            o.AddToCell2(name, row, 1, 1, 1, 0, 1);
            // The amount is printed with double.ToString rather than ConvertJE, so it appears in
            // the default number format with no fixed decimals.
            o.AddToCell2(j.ToString(), row, 2, 1, 1, 2, 1);
            // The fourth column, headed as unit, holds the unit text passed in as remark.
            o.AddToCell2(remark, row, 3, 1, 1, 2, 1);
            
        }


        /// <summary>
        /// 附录二  单位工程材料价差表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteItemChapter(PDFGenerate o, PdfWriterDialog.GlobalCache globalCache)
        {
            #region 查询数据
            string bh, mc;
            string dw = "";
            int id=1;
            double je=0;
            double allJE = 0;


            #endregion

            #region 创建章节
            //创建附录二章节名称
            Chapter s_Info = o.CreateChapter("附录2 单位（子单位、分部、分项）工程材料价差表");
            #endregion

            #region 写文档-章节信息
            //写附录二标头
            o.SetFont("宋体", 16, 1);
            o.AddInChapter(o.CreateParagraph(1, "附录2 单位（子单位、分部、分项）工程材料价差表"), s_Info);
            o.SetFont("宋体", 12, 1);
            Phrase para1 = o.CreatePhrase("标段（项目）名称：");
            o.SetFont("宋体", 12);
            Chunk Pass = o.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");
            o.AddInChapter(o.AddChunk(para1, Pass), s_Info);
            PdfPTable t = CreateTable(o);//创建表格
            o.SetFont("仿宋_GB2312", 11);


            System.Xml.XmlNodeList bcGljlist = globalCache.ReadNodes("TZBGljLbJbxx");
            for (int i1 = 0; i1 < bcGljlist.Count; i1++)
            {
                System.Xml.XmlNode node1 = bcGljlist[i1];
                System.Xml.XmlElement e1 = (XmlElement)node1;
                bh = e1.GetAttribute("BH");
                mc= e1.GetAttribute("MC");
                dw = e1.GetAttribute("Dw");
                je = Convert.ToDouble(e1.GetAttribute("AmountJE") == "" ? "0" : e1.GetAttribute("AmountJE"));
                allJE = allJE + je;


                // id++ passes the current row and then advances, so three records fill rows 1 to 3
                // and leave id at 4 for the subtotal.
                ToPdfCell(o, bh, id++, mc, je, dw);
            }
            // With no records, id is still 1, so the subtotal row shows 0 directly under the
            // header.
            ToPdfCell(o, "", id, "小  计", allJE, "");//加入表格
            o.AddInChapter(t, s_Info);//将表格和章节变量一起放入pdf内
            #endregion

            #region 结束
            o.AddInChapter(s_Info, true);
            #endregion

        }

    }
}
