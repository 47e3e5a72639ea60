/*
 * Writes a PDF section that lists work items as rows of six-column tables, one table per matched
 * work-list node. WriteFbfx scans /root/标段/项目特征 in globalCache.doc_temp and looks only at elements
 * whose 标段号 is "46". For each 工作量清单/工作量清单 node under such an element, CreateItemTable builds a
 * fresh table titled with that node's 单位工程. WriteItemRows then adds one row per nested item, and a
 * cost summary line is appended before the table goes into the section. A page break follows once
 * all tables are written.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using DateTime=System.DateTime;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Gclqd
{
    public class SubdivisionItemsPage
    {
        /// <summary>
        /// 初始化工程预算书分部分项工程量清单表
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateItemTable(PDFGenerate pdfGenerate, GlobalCache globalCache,string title)
        {
            // Set before the header cells are made so they use it; WriteFbfx switches to the 10pt
            // call without the extra argument before data rows.
            pdfGenerate.SetFont("宋体", 10f, 1);

            float[] widths = new float[]
            {
                2f,
                5f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, widths);
            // iTextSharp repeats the first row on each page the table breaks onto. The title line
            // and the six column names are packed into one nested table, placed as a single cell
            // spanning all six columns, so together they can form that one row.
            pdfPTable.HeaderRows = 1;
            widths = new float[]
            {
                2f,
                5f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable1 = pdfGenerate.CreatePDFTable(widths);
            // Title spans all six columns; the caller passes the 单位工程 attribute of the work-list
            // node.
            pdfPTable1.AddCell(pdfGenerate.CreateCell2(title, 1, 6));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("序号"));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("内容"));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("数量"));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("单位"));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("单价"));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("合价"));
            pdfGenerate.AddToCell2(pdfPTable1, 1, 6);
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("(七)各专业技术标", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "(七)各专业技术标"), section);
            pdfGenerate.SetFont("宋体", 12f, 1);
            Phrase phrase = pdfGenerate.CreatePhrase("评估单位及项目名称：");
            pdfGenerate.SetFont("宋体", 12f);
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "招标项目编号：" + globalCache.strDwgcBH + "");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            ArrayList arrayLists = new ArrayList();
            XmlNodeList xmlNodeLists = globalCache.doc_temp.SelectNodes("/root/标段/项目特征");
            int i = 0; 
            // i advances only at the bottom of the loop, so each element is visited once, in
            // document order.
            while (i < xmlNodeLists.Count)
            {
                XmlNode xmlNodes= xmlNodeLists[i];
                XmlElement xmlElement3 = (XmlElement)xmlNodes;
                if (xmlElement3.GetAttribute("标段号") == "46")
                {
                    // Relative path selects grandchildren: 工作量清单 elements inside a 工作量清单 child of
                    // the 项目特征 element. Each match gets its own table.
                    XmlNodeList xmlNodeLists1 = xmlNodes.SelectNodes("工作量清单/工作量清单");
                    foreach (XmlNode xmlNodes2 in xmlNodeLists1)
                    {
                        XmlElement xmlElement4 = (XmlElement)xmlNodes2;
                        PdfPTable pdfPTable = CreateItemTable(pdfGenerate, globalCache, xmlElement4.GetAttribute("单位工程"));
                        pdfGenerate.SetFont("宋体", 10f);
                        // Recursion starts from the table's own node, which therefore gets no data
                        // row; its amount shows only in the summary line below.
                        WriteItemRows(pdfGenerate, globalCache, arrayLists, xmlNodes2);
                        // Summary spans all six columns, giving "工程造价：", the node's 序号, then its
                        // amount formatted by ConvertJE and a closing "。".
                        pdfGenerate.AddToCell2("工程造价：" + xmlElement4.GetAttribute("序号") + "：" +
                            PDFGenerate.ConvertJE(xmlElement4.GetAttribute("评估时单位工程造价")) + "。", 1, 6);
                        pdfGenerate.AddInSection(pdfPTable, section);
                    }
                }
                i++;
            }
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// 递归Xml
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        /// <param name="list"></param>
        /// <param name="parentNode"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteItemRows(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList list, XmlNode parentNode)
        {
            // Same two-level path as in WriteFbfx: each match is a 工作量清单 nested under a 工作量清单
            // child of parentNode. A node with no match ends that branch of the recursion.
            foreach (XmlNode xmlNodes in parentNode.SelectNodes("工作量清单/工作量清单"))
            {
                pdfGenerate.SetFont("宋体", 10f);
                XmlElement xmlElement3 = (XmlElement)xmlNodes;
                // Six cells per row, in this order: 序号, 单位工程, 计量单位, 工程量, 评估COL, 评估时单位工程造价.
                pdfGenerate.AddToCell2(xmlElement3.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(xmlElement3.GetAttribute("单位工程"), 1, 1);
                pdfGenerate.AddToCell2(xmlElement3.GetAttribute("计量单位"));
                decimal num = Convert.ToDecimal((xmlElement3.GetAttribute("工程量") == "" ? "0" : xmlElement3.GetAttribute("工程量")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("工程量")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("评估COL")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("评估时单位工程造价")), 1, 1);
                // Depth-first, so an item's nested items are written directly under it before its
                // next sibling: A, A's nested items, then B.
                WriteItemRows(pdfGenerate, globalCache, list, xmlNodes);
            }
        }


    }
}
