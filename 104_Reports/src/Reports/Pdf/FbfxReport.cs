/*
 * Writes the 分部分项工程量清单与计价表 section of the PDF, which starts with a title and the project name and
 * number from the global cache. When the 业主材料_分类分项工程 node has f_showStyle "15", each of its direct
 * 节点 children is treated as a chapter and gets its own six-column table. ReturnTable builds that
 * table with a heading row holding the chapter name and the column titles. RecursionTerm_FBFX then
 * walks every 节点 below the chapter depth-first and adds one row of six cells per node through the
 * shared PDFGenerate instance. Each SetFont call comes before the text it is meant to style.
 */
using PdfWriterDialog;
using Alvorio.ZTB.Core;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Xml;

namespace Reports.Pdf
{
    /// <summary>
    /// 生成 “分部分项明细表” 部分
    /// </summary>
    public class FbfxReport
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable ReturnTable(PDFGenerate pdfGenerate, 
            PdfWriterDialog.GlobalCache globalCache, string str单位工程_名称)
        {
            pdfGenerate.SetFont("SimSun", 10, 1);
            float[] fltWidth = new float[] { 2f, 5f, 2f, 2f,2f,2f };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(6, fltWidth);
            // HeaderRows = 1 makes iTextSharp repeat the table's first row at the top of every
            // page the table breaks onto.
            table.HeaderRows = 1;

            fltWidth = new float[] { 2f, 5f, 2f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable tableHead = pdfGenerate.CreatePDFTable(fltWidth);
            // The unit-project or chapter name sits above the six column titles in the nested
            // header table.
            tableHead.AddCell(pdfGenerate.CreateCell2(str单位工程_名称,1,6));

            tableHead.AddCell(pdfGenerate.CreateCell2("编号"));
            tableHead.AddCell(pdfGenerate.CreateCell2("名称"));
            tableHead.AddCell(pdfGenerate.CreateCell2("项目特征"));
            tableHead.AddCell(pdfGenerate.CreateCell2("计量单位"));
            tableHead.AddCell(pdfGenerate.CreateCell2("工程量"));
            tableHead.AddCell(pdfGenerate.CreateCell2("备注"));
            pdfGenerate.AddToCell2(tableHead, 1, 6);
            return table;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static void WriteFbfx(PDFGenerate pdfGenerate,
            PdfWriterDialog.GlobalCache globalCache)
        {
            // 
            // 编辑分部分项页
            // 
            iTextSharp.text.Section section = pdfGenerate.CreateSection("分部分项工程量清单与计价表", 1, globalCache.chap);
            // 页标题
            pdfGenerate.SetFont("SimHei", 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程量清单与计价表"), section);
            pdfGenerate.SetFont("SimHei", 12f, 1);
            // 工程名称
            iTextSharp.text.Phrase phrase_工程名称 = pdfGenerate.CreatePhrase("工程名称：");
            pdfGenerate.SetFont("SimSun", 12f);
            iTextSharp.text.Chunk chunk_工程名称 = pdfGenerate.CreateChunk(globalCache.strDwgcMC+" "+globalCache.strDwgcBH+"  ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase_工程名称, chunk_工程名称), section);

            XmlNode node_分类分项工程 = globalCache.ReadNode_Temp("业主材料_分类分项工程");
            System.Collections.ArrayList list_nodesBranch = new System.Collections.ArrayList();
            
            XmlElement eleMaterial = (XmlElement)node_分类分项工程;
            // Tables are written only when the root node's f_showStyle is "15"; otherwise the
            // section holds just the title and project name. The node must exist, because
            // GetAttribute on a null element throws NullReferenceException.
            if (eleMaterial.GetAttribute("f_showStyle") == "15")
            {
                // Each direct 节点 child starts a fresh table, so every chapter begins with its own
                // name in the header.
                foreach (XmlNode node_charpter in node_分类分项工程.SelectNodes("节点"))
                {
                    XmlElement elemnt_chpt = (XmlElement)node_charpter;
                    iTextSharp.text.pdf.PdfPTable table = ReturnTable(pdfGenerate, globalCache, elemnt_chpt.GetAttribute("名称"));
                    // The font is reset after ReturnTable so body rows do not use the header font.
                    pdfGenerate.SetFont("SimSun",10f);
                    //从每个章节出发。递归处理每个章节下的条目
                    RecursionTerm_FBFX(pdfGenerate, globalCache, list_nodesBranch, node_charpter);
                    // The chapter table is added to the section only after the recursion has
                    // written all of its rows.
                    pdfGenerate.AddInSection(table, section);
                }
            }
            pdfGenerate.NewSectionPage(section);
        }
        /// <summary>
        /// 递归「分类分项工程/」导hFB/FX/导hFWhFX/导h，然后生成表格
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        /// <param name="list_nodesBranch"></param>
        /// <param name="node_分类分项工程"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void RecursionTerm_FBFX(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache,
                    ArrayList list_nodesBranch, XmlNode node_分类分项工程)
        {
            // Pre-order walk: a node's row is written before the rows of its own 节点 children. For
            // a chapter holding A (with child A1) and then B, the rows come out as A, A1, B.
            foreach (XmlNode node_branch in node_分类分项工程.SelectNodes("节点"))
            {
                pdfGenerate.SetFont("SimSun", 10f);
                XmlElement Xelement_branch = (XmlElement)node_branch;
                pdfGenerate.AddToCell2(Xelement_branch.GetAttribute("f_ParentUniqueCodeNo"));
                pdfGenerate.AddToCell2_Left(Xelement_branch.GetAttribute("名称"));
                pdfGenerate.AddToCell2(Xelement_branch.GetAttribute("特征"));
                // An empty 工程量 is read as 0, but any other non-numeric text makes double.Parse
                // throw FormatException and stops the report. The value is rounded to three
                // decimals, so 12.34567 prints as 12.346.
                double 工程量 = double.Parse(Xelement_branch.GetAttribute("工程量") == "" ? "0" : Xelement_branch.GetAttribute("工程量"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(工程量, 3).ToString()));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Xelement_branch.GetAttribute("备注")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Xelement_branch.GetAttribute("单位")));

                //递归调用它自己，产生分支项.
                RecursionTerm_FBFX(pdfGenerate, globalCache, list_nodesBranch, node_branch);
            }
        }
    }
}
