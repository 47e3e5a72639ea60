/*
 * Builds the priced item list section from the temp XML. For each QdMx group directly under a QdBt
 * block with Lb "1" it creates a six-column table, writes every QdMx nested beneath that group as
 * a row, closes the table with a total row and places it in the section. TableHeader starts each
 * table and WriteFbfx drives the loop. GetMXNodeFormBTNode2 adds rows through pdfGenerate between
 * TableHeader and the call that puts that table in the section. A single page break follows all
 * the tables.
 */
using System;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.BLL;
using System.Collections;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace ElvaLio.BillReports
{
    /// <summary>
    /// Writes the priced item list section: one table per top-level group under each QdBt node
    /// with Lb "1", each closed by a group total row.
    /// </summary>
    class BillOfQuantitiesWriter
    {
        /// <summary>
        /// 设置子目表头
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        /// <returns></returns>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate, GlobalCache globalCache, String strMC)
        {

            #region 设置表头
            //设置字体
            pdfGenerate.SetFont("宋体", 9, Font.BOLD);
            //创建表格
            float[] fwidths = new float[] { 2f, 5f, 2f, 2f, 2f, 2f };
            // Widths are relative: they total 15, so the name column gets 5 (one third) and each
            // other column gets 2.
            PdfPTable datatable = pdfGenerate.CreatePDFTable(6, fwidths);
            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of each page the
            // table spans; that row is the nested heading built below.
            datatable.HeaderRows = 1;
            //创建表头
            fwidths = new float[] { 2f, 5f, 2f, 2f, 2f, 2f };
            // The heading is a nested six-column table: the group name across all six columns,
            // then the six column titles. It is added as a single cell spanning one row and six
            // columns, so it forms the table's only header row.
            PdfPTable headtb = pdfGenerate.CreatePDFTable(fwidths);
            headtb.AddCell(pdfGenerate.CreateCell2(strMC, 1, 6));
            headtb.AddCell(pdfGenerate.CreateCell2("子目号"));
            headtb.AddCell(pdfGenerate.CreateCell2("子目名称"));
            headtb.AddCell(pdfGenerate.CreateCell2("单位"));
            headtb.AddCell(pdfGenerate.CreateCell2("数量"));
            headtb.AddCell(pdfGenerate.CreateCell2("单价"));
            headtb.AddCell(pdfGenerate.CreateCell2("合价"));
            pdfGenerate.AddToCell2(headtb, 1, 6);
            return datatable;
            #endregion

        }
        /// <summary>
        /// 写费用明细
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            #region 费用明细
            Section subSection = pdfGenerate.CreateSection("工程量清单表", 1, globalCache.chap);
            //添加标题部分的内容
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            //标题
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单表"), subSection);
            pdfGenerate.SetFont("宋体", 9f);
            iTextSharp.text.Phrase forPhrase = pdfGenerate.CreatePhrase("工程名称：");
            iTextSharp.text.Chunk speChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(forPhrase, speChunk), subSection);

            // When there is no QdBt node the section keeps its title and project line but gets no
            // table and no page break.
            XmlNode node = globalCache.ReadNode_Temp("Dwgcxx/QdXm/QdBt");
            if (node == null)
                return;

            ArrayList gcqdlst = new ArrayList();
            // node is only the first QdBt; its parent's QdBt children are every QdBt block in
            // document order, including that first one.
            foreach (XmlNode btnode in node.ParentNode.SelectNodes("QdBt"))
            {
                XmlElement gclele = (XmlElement)btnode;

                // Groups are written only from a block with Lb "1"; any other value adds no table.
                if (gclele.GetAttribute("Lb") == "1")
                {
                    XmlNodeList djtlist = btnode.SelectNodes("QdMx");
                    // Each direct QdMx child of the block is a group with its own table; the group
                    // element itself is never written as a row, only its descendants are.
                    foreach (XmlNode djtnode in djtlist)
                    {
                        XmlElement djtele = (XmlElement)djtnode;

                        PdfPTable tb = TableHeader(pdfGenerate, globalCache, djtele.GetAttribute("Name"));
                        // TableHeader left the font bold, so it is reset to regular 9 point for
                        // the body rows and the total row.
                        pdfGenerate.SetFont("宋体", 9f);

                        GetMXNodeFormBTNode2(pdfGenerate, globalCache, gcqdlst, djtnode);

                        // The total row spans all six columns and shows the group's own Zhhj
                        // attribute, not a sum of the rows written above it.
                        pdfGenerate.AddToCell2(djtele.GetAttribute("Name") + "  合计   人民币 " + PDFGenerate.ConvertJE(djtele.GetAttribute("Zhhj")) + " 元", 1, 6);
                        pdfGenerate.AddInSection(tb, subSection);
                    }
                }
            }
            // There is one page break after all groups, so the tables of different groups follow
            // each other without breaks.
            pdfGenerate.NewSectionPage(subSection);
            #endregion

        }
        /// <summary>
        /// 递归将数据写进节
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        /// <param name="qdmxlst"></param>
        /// <param name="node"></param>
        private static void GetMXNodeFormBTNode2(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList qdmxlst, XmlNode node)
        {
            // The walk is depth-first with parents first: each QdMx writes its row and then its
            // own QdMx children, so a group holding A (which contains A1) and B gives rows A, A1,
            // B. Recursion stops at a node with no QdMx children.
            XmlNodeList qdlst = node.SelectNodes("QdMx");
            foreach (XmlNode qdnode in qdlst)
            {
                pdfGenerate.SetFont("宋体", 9f);
                XmlElement qdele = (XmlElement)qdnode;
                // Each item adds six cells, exactly one row of the six-column table. Adding or
                // dropping a cell here would shift every later cell into the wrong column.
                pdfGenerate.AddToCell2(qdele.GetAttribute("Qdbm"));
                pdfGenerate.AddToCell2_Left(qdele.GetAttribute("Name"), 1, 1);
                pdfGenerate.AddToCell2(qdele.GetAttribute("Dw"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(qdele.GetAttribute("Sl")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(qdele.GetAttribute("Zhdj")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(qdele.GetAttribute("Zhhj")), 1, 1);
                GetMXNodeFormBTNode2(pdfGenerate, globalCache, qdmxlst, qdnode);
            }

        }
    }
}
