/*
 * Writes the same ten-column quotation section as a plain item listing, but numbers the item rows
 * itself and shows group structure. WriteFbfx builds the header through CreateTable, then calls
 * the recursive WriteItems once for each of two cached nodes, resetting the static counter before
 * each so that numbering restarts per list. WriteItems writes a heading row before each group's
 * contents and a closing row after them, and numbers every other child in turn. The total row and
 * NewSectionPage follow once both lists are written.
 */
using System;
using System.Text;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using iTextSharp.text.html;
using System.Xml;
using PdfReports2;
using PdfWriterDialog;
using System.Runtime.CompilerServices;

namespace PdfReports2
{
    public class NumberedFbfxReport
    {
        /// <summary>
        /// Next row number to print. Being static, it is shared by every call and by the recursion
        /// in WriteItems, so numbering runs on through nested groups instead of restarting in each;
        /// WriteFbfx must reset it before each list.
        /// </summary>
        private static int rowNumber = 1;

        /// <summary>
        /// 分部分项列表的表格
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9, 1);
            // Ten widths for ten columns, totalling 22, with the fourth column widest.
            float[] cellsWidth = new float[] { 1, 3, 3, 4, 1, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(10, cellsWidth);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2((StringResources.StringTable.GetString(8)));
            pdfGenerate.AddToCell2((StringResources.StringTable.GetString(1900)));
            pdfGenerate.AddToCell2((StringResources.StringTable.GetString(1608)));
            pdfGenerate.AddToCell2((StringResources.StringTable.GetString(142832)));
            pdfGenerate.AddToCell2((StringResources.StringTable.GetString(142848)));
            pdfGenerate.AddToCell2((StringResources.StringTable.GetString(140780)));

            cellsWidth = new float[] { 2, 2, 2, 2 };
            PdfPTable t = pdfGenerate.CreatePDFTable(cellsWidth);

            t.AddCell(pdfGenerate.CreateCell2((StringResources.StringTable.GetString(2280)), 1, 4));
            t.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(134034)));
            t.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(142862)));
            t.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(132332)));
            t.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(142874)));

            // Spanning 4 columns, this fills the 10-column header row together with the six single
            // headings (6 + 4).
            pdfGenerate.AddToCell2(t, 1, 4);

            return table;
        }

        /// <summary>
        /// 输出分部分项报价表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

            //绘制标题
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(142890), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(142890)), section);

            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);

            Phrase phrase1 = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(134));
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section);

            //绘制数据
            PdfPTable table = CreateTable(pdfGenerate, globalCache);

            // CreateTable changed the font for its headings, so the data font is set again here.
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            // With three items in the first list and two in the second, the rows print as 1, 2, 3
            // and then 1, 2.
            rowNumber = 1;
            //绘制工程量清单项目
            XmlNode nPseudo = globalCache.ReadNode_Temp(StringResources.StringTable.GetString(142944));
            WriteItems(pdfGenerate, nPseudo);
            rowNumber = 1;
            //绘制措施清单项目
            nPseudo = globalCache.ReadNode_Temp((StringResources.StringTable.GetString(142966)));
            WriteItems(pdfGenerate, nPseudo);

            //合计
            pdfGenerate.AddToCell2((StringResources.StringTable.GetString(5256)), 1, 8);
            pdfGenerate.AddToCell2_Right((""), 1, 1);
            pdfGenerate.AddToCell2_Right((""), 1, 1);

            pdfGenerate.AddInSection(table, section);

            //分页
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// 递归的用来绘制清单节点之下所有的分项工程表的
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteItems(PDFGenerate pdfGenerate, XmlNode parent)
        {
            // The foreach casts each child to XmlElement, so a text or comment child would throw
            // InvalidCastException, and the parent must hold elements only. Any child that is not
            // a group is written as an item whatever its name.
            foreach (XmlElement k in parent.ChildNodes)
            {
                //如果节点是分部工程，则递归调用
                if (StringResources.StringTable.GetString(142998).Equals(k.LocalName))
                {
                    // Group heading row: 2 blanks, the group name spanning 2 columns, then 6
                    // blanks, 10 cells in all.
                    pdfGenerate.AddToCell2((""));
                    pdfGenerate.AddToCell2((""));
                    //绘制分部工程的名称
                    pdfGenerate.AddToCell2(k.GetAttribute(StringResources.StringTable.GetString(2370)), 1, 2);
                    pdfGenerate.AddToCell2((""));
                    pdfGenerate.AddToCell2((""));
                    pdfGenerate.AddToCell2((""));
                    pdfGenerate.AddToCell2((""));
                    pdfGenerate.AddToCell2((""));
                    pdfGenerate.AddToCell2((""));
                    // The recursion writes the group's contents between its heading row and its
                    // closing row.
                    WriteItems(pdfGenerate, k);
                    // Closing row with the same 2 + 2 + 6 layout and a fixed label in place of the
                    // name; no amount is computed for it.
                    pdfGenerate.AddToCell2((""));
                    pdfGenerate.AddToCell2((""));
                    pdfGenerate.AddToCell2((StringResources.StringTable.GetString(143022)), 1, 2);
                    pdfGenerate.AddToCell2((""));
                    pdfGenerate.AddToCell2((""));
                    pdfGenerate.AddToCell2((""));
                    pdfGenerate.AddToCell2((""));
                    pdfGenerate.AddToCell2((""));
                    pdfGenerate.AddToCell2((""));

                    // Skips the item row, so a group element never gets a number.
                    continue;
                }
                //绘制工程量清单项目信息
                pdfGenerate.AddToCell2((rowNumber++).ToString());
                pdfGenerate.AddToCell2(k.GetAttribute(StringResources.StringTable.GetString(1900)));
                pdfGenerate.AddToCell2_Left(k.GetAttribute(StringResources.StringTable.GetString(1608)), 1, 1);
                pdfGenerate.AddToCell2_Left(k.GetAttribute(StringResources.StringTable.GetString(135052)), 1, 1);
                pdfGenerate.AddToCell2(k.GetAttribute(StringResources.StringTable.GetString(1912)));
                // Only the sixth and eighth columns carry amounts; the other right-aligned cells
                // stay blank.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(k.GetAttribute(StringResources.StringTable.GetString(140780))), 1, 1);
                pdfGenerate.AddToCell2_Right((""), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(k.GetAttribute(StringResources.StringTable.GetString(134034))), 1, 1);
                pdfGenerate.AddToCell2_Right((""), 1, 1);
                pdfGenerate.AddToCell2_Right((""), 1, 1);
            }
        }
    }
}
