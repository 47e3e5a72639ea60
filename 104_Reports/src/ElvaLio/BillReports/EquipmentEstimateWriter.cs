/*
 * Builds a seven-column table that lists, with running numbers, every estimate entry with Iszd
 * "true" and Delb "5" found anywhere under the QdBt blocks with Lb "1". WriteGcsb writes the
 * title, creates the table through TableHeader, resets the shared counter xh and walks the blocks.
 * GetMXNodeFormBTNode2 recurses through nested QdMx items and appends rows through pdfGenerate.
 * The table goes into the section only after all rows are written, followed by a page break.
 */
using System;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.BLL;
using System.Collections;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;

namespace ElvaLio.BillReports
{
    class EquipmentEstimateWriter
    {
        /// <summary>
        /// This row number is shared by every recursive call. WriteGcsb resets it to 1 before each
        /// walk, so numbering restarts with each report and runs 1, 2, 3 in write order.
        /// </summary>
        private static int xh=1;
        /// <summary>
        /// 设置子目表头
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        /// <returns></returns>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

            #region 设置表头
            //设置字体
            pdfGenerate.SetFont("宋体", 9, Font.BOLD);
            //创建表格
            float[] fwidths = new float[] { 1f,6f, 2f, 2f, 2f, 2f, 2f };
            // There are seven columns; the widths total 17, and the name column gets 6 of them.
            // HeaderRows = 1 repeats the title row on each page.
            PdfPTable datatable = pdfGenerate.CreatePDFTable(7, fwidths);
            datatable.HeaderRows = 1;
            //创建表头
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价");
            pdfGenerate.AddToCell2("合价");
            pdfGenerate.AddToCell2("备注");
            return datatable;
            #endregion

        }
        /// <summary>
        /// 写工程设备暂估
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteGcsb(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            #region 工程设备
            Section subSection = pdfGenerate.CreateSection("工程设备暂估价表", 1, globalCache.chap);
            //添加标题部分的内容
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            //标题
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程设备暂估价表"), subSection);
            pdfGenerate.SetFont("宋体", 9f);
            iTextSharp.text.Phrase forPhrase = pdfGenerate.CreatePhrase("工程名称：");
            iTextSharp.text.Chunk speChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(forPhrase, speChunk), subSection);


            PdfPTable tbheader = TableHeader(pdfGenerate, globalCache);
            pdfGenerate.SetFont("宋体", 9f);
            #endregion

            xh = 1;
            XmlNode node = globalCache.ReadNode_Temp("Dwgcxx/QdXm/QdBt");
            // With no QdBt node, the method returns after creating the table but before adding it.
            // The section then gets only its title and project line, and no page break.
            if (node == null)
                return;

            ArrayList gcqdlst = new ArrayList();
            // All Lb "1" blocks feed this one table, unlike the item list, which starts a new
            // table for each group.
            foreach (XmlNode btnode in node.ParentNode.SelectNodes("QdBt"))
            {
                XmlElement gclele = (XmlElement)btnode;

                if (gclele.GetAttribute("Lb") == "1")
                {
                    GetMXNodeFormBTNode2(pdfGenerate, globalCache, gcqdlst, btnode);

                }
            }
            pdfGenerate.AddInSection(tbheader, subSection);
            pdfGenerate.NewSectionPage(subSection);


        }
        private static void GetMXNodeFormBTNode2(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList qdmxlst, XmlNode node)
        {
            // The walk is post-order: nested QdMx items are written first, then this node's own
            // entries, so a parent's rows follow all of its descendants' rows. The first call
            // passes the QdBt block, so the block's own Qdxdezj entries come last.
            XmlNodeList qdlst = node.SelectNodes("QdMx");
            foreach (XmlNode qdnode in qdlst)
            {
                GetMXNodeFormBTNode2(pdfGenerate, globalCache, qdmxlst, qdnode);
            }

            XmlNodeList dezjlst = node.SelectNodes("Qdxdezj/QdxdezjMx");
            foreach (XmlNode qdnode in dezjlst)
            {
                XmlElement qdele = (XmlElement)qdnode;
                // Both attributes are compared as exact strings. An absent attribute reads as an
                // empty string, so that entry is skipped.
                if (qdele.GetAttribute("Iszd") == "true" && qdele.GetAttribute("Delb") == "5")
                {
                    // The increment comes after the read, so the first row gets 1 and xh then
                    // holds 2.
                    pdfGenerate.AddToCell2((xh++).ToString());
                    pdfGenerate.AddToCell2_Left(qdele.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2(qdele.GetAttribute("Dw"));
                    decimal dec_Sl = System.Convert.ToDecimal(qdele.GetAttribute("Sl") == "" ? "0" : qdele.GetAttribute("Sl"));
                    //暂估量
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(qdele.GetAttribute("Sl")), 1, 1);
                    //单价
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(qdele.GetAttribute("Dj")), 1, 1);
                    //合价
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(qdele.GetAttribute("Hj")), 1, 1);
                    // An empty remark cell completes the seven-cell row.
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
            }

        }
    }
}
