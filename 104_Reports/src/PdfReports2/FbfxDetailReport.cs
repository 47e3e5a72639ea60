/*
 * Builds a quotation section in the PDF: a large title, a caption line followed by a name taken
 * from globalCache, and one ten-column table. WriteFbfx gets the header from CreateTable and
 * writes one row for each item found under a first cached node. It then writes one row for each
 * child of a second cached node, and a total row. Finally it adds the table to the section and
 * starts a new page. CollectItems flattens nested groups in document order, so group nodes give no
 * rows of their own. The row cells are added through pdfGenerate without naming the table, so the
 * order of the calls decides where each cell lands.
 */
using System.Collections;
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
    public class FbfxDetailReport
    {
        /// <summary>
        /// 分部分项列表的表格
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9, 1);
            // One width per column, so the array length must stay equal to the column count of 10
            // passed below; the fourth column gets the largest share, 4 of a total of 22.
            float[] cellsWidth = new float[] { 1, 3, 3, 4, 1, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(10, cellsWidth);
            // The six single heading cells plus the nested block spanning 4 columns fill exactly
            // 10 columns, so the header is one row, which iTextSharp repeats on each page the
            // table spans; changing either count would spill heading cells into a second row.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2((StringResources.StringTable.GetString(8)));
            pdfGenerate.AddToCell2((StringResources.StringTable.GetString(1900)));
            pdfGenerate.AddToCell2((StringResources.StringTable.GetString(1608)));
            pdfGenerate.AddToCell2((StringResources.StringTable.GetString(142832)));
            pdfGenerate.AddToCell2((StringResources.StringTable.GetString(142848)));
            pdfGenerate.AddToCell2((StringResources.StringTable.GetString(140780)));

            // Nested heading block for the last four columns: a caption spanning all 4, then four
            // sub-headings beneath it, giving two rows inside one outer header cell.
            cellsWidth = new float[] { 2, 2, 2, 2 };
            PdfPTable t = pdfGenerate.CreatePDFTable(cellsWidth);

            t.AddCell(pdfGenerate.CreateCell2((StringResources.StringTable.GetString(2280)), 1, 4));
            t.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(134034)));
            t.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(142862)));
            t.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(132332)));
            t.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(142874)));

            // Given a column span of 4, which completes the 10-column header row (6 + 4).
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
            // Title font at 18 points with the extra style argument; the body font is set
            // separately afterwards.
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(142890)), section);

            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);

            Phrase phrase1 = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(134));
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            // The caption phrase and the name chunk are joined into one line before being added
            // under the title.
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section);

            //绘制数据
            PdfPTable table = CreateTable(pdfGenerate, globalCache);

            // CreateTable leaves its header font setting in place, so the plain 9-point data font
            // is set again before any data row.
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            //绘制工程量清单项目
            XmlNode nPseudo = globalCache.ReadNode_Temp(StringResources.StringTable.GetString(142944));
            // Items are gathered first, so nested groups are flattened before any row is written.
            ArrayList elements = new ArrayList();
            CollectItems(elements, nPseudo);
            // Each row writes exactly 10 cells: five text cells, then five right-aligned cells
            // where only the sixth and eighth carry amounts passed through ConvertJE and the
            // others stay blank.
            foreach (XmlNode node in elements)
            {
                XmlElement e = (XmlElement)node;
                pdfGenerate.AddToCell2(e.GetAttribute(StringResources.StringTable.GetString(8)));
                pdfGenerate.AddToCell2(e.GetAttribute(StringResources.StringTable.GetString(1900)));
                pdfGenerate.AddToCell2_Left(e.GetAttribute(StringResources.StringTable.GetString(1608)), 1, 1);
                pdfGenerate.AddToCell2_Left(e.GetAttribute(StringResources.StringTable.GetString(135052)), 1, 1);
                pdfGenerate.AddToCell2(e.GetAttribute(StringResources.StringTable.GetString(1912)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute(StringResources.StringTable.GetString(140780))), 1, 1);
                pdfGenerate.AddToCell2_Right((""), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute(StringResources.StringTable.GetString(134034))), 1, 1);
                pdfGenerate.AddToCell2_Right((""), 1, 1);
                pdfGenerate.AddToCell2_Right((""), 1, 1);
            }

            //绘制措施清单项目
            nPseudo = globalCache.ReadNode_Temp((StringResources.StringTable.GetString(142966)));
            // Unlike the first list, only direct children are read here, with no descent into
            // groups. Each child is cast to XmlElement, so this node must hold element children
            // only.
            foreach (XmlNode nPseudo2 in nPseudo.ChildNodes)
            {
                XmlElement e = (XmlElement)nPseudo2;

                pdfGenerate.AddToCell2(e.GetAttribute(StringResources.StringTable.GetString(8)));
                pdfGenerate.AddToCell2(e.GetAttribute(StringResources.StringTable.GetString(1900)));
                pdfGenerate.AddToCell2_Left(e.GetAttribute(StringResources.StringTable.GetString(1608)), 1, 1);
                pdfGenerate.AddToCell2_Left(e.GetAttribute(StringResources.StringTable.GetString(135052)), 1, 1);
                pdfGenerate.AddToCell2(e.GetAttribute(StringResources.StringTable.GetString(1912)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute(StringResources.StringTable.GetString(140780))), 1, 1);
                pdfGenerate.AddToCell2_Right((""), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute(StringResources.StringTable.GetString(134034))), 1, 1);
                pdfGenerate.AddToCell2_Right((""), 1, 1);
                pdfGenerate.AddToCell2_Right((""), 1, 1);
            }

            //合计
            pdfGenerate.AddToCell2((StringResources.StringTable.GetString(5256)), 1, 8);
            pdfGenerate.AddToCell2_Right((""), 1, 1);
            pdfGenerate.AddToCell2_Right((""), 1, 1);

            // The table is added only after every row is written, and before NewSectionPage ends
            // the section's page.
            pdfGenerate.AddInSection(table, section);

            //分页
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// 遍历所有清单项目
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CollectItems(ArrayList items, XmlNode parent)
        {
            // Depth-first walk in document order. Group nodes are descended into and add nothing
            // themselves, matching items are appended, and any other child (text, comments, other
            // names) is skipped. An empty parent leaves the list unchanged.
            foreach (XmlNode child in parent.ChildNodes)
            {
                if (child.LocalName == StringResources.StringTable.GetString(142998))
                {
                    CollectItems(items, child);
                }
                else if (child.LocalName == StringResources.StringTable.GetString(143010))
                {
                    items.Add(child);
                }
            }
        }
    }
}
