/*
 * Builds one report section as a 16-column PDF table filled from XML in globalCache.doc_temp.
 * WriteReportSection stops at once if its root node is missing. Otherwise it creates the section,
 * a title, an intro sentence and a header row made of plain cells and three nested tables, then
 * calls four row writers in a fixed order. Each writer finds a parent node and splits a
 * comma-separated code list. For each code it reads an attribute of the matching child, swaps an
 * empty value for a fallback and formats it with PDFGenerate.ConvertJE. Cells are placed in
 * sequence, so call order and every span decide where values land.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using PdfWriterDialog;

namespace PdfReports2
{
    /// <summary>
    /// 璧勯噾鏉ユ簮
    /// </summary>
    public class ReportSectionWriter3
    {
        /// <summary>
        /// 璧勯噾鏉ユ簮
        /// </summary>
        public static void WriteReportSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // Without this node nothing is written at all: no section, no table and no new page.
            XmlNode jijinNode = globalCache.doc_temp.SelectSingleNode("x/zijinfenxi/jijin");
            if (jijinNode == null) return;
            Section chap4 = pdfGenerate.CreateSection("璧勯噾鏉ユ簮", 1, globalCache.chap);

            // CreateParagraph takes no font, so the title is created under the 18-point bold
            // setting and the later text under size 9; reordering these calls changes which text
            // gets which font.
            pdfGenerate.SetFont("瀹嬩綋", 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "璧勯噾鏉ユ簮"), chap4);
            pdfGenerate.SetFont("瀹嬩綋", 9);
            // The name from globalCache.strDwgcMC is spliced into the middle of the introductory
            // sentence.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0,
                  "琛ㄤ腑銆愬伐绋嬮€夊墠璧勯噾鍒掑垎 - 璧勯噾鏉ユ簮鎯呭喌}" + globalCache.strDwgcMC + "】鐨勮祫閲戞潵婧愭儏鍐靛涓嬪浘鎵€绀猴細銆?"), chap4);
            // The weights are relative: they total 31, so the second column gets 1/31 of the width
            // (about 3.2%) and each other column 2/31 (about 6.5%).
            float[] innerWidths = { 2, 1, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            // InnerTable gets no direct AddCell calls in this method; the header and row cells are
            // placed through pdfGenerate's AddToCell2 calls before InnerTable is added to the
            // section.
            PdfPTable InnerTable = pdfGenerate.CreatePDFTable(16, innerWidths);
            
                // The header spans add up to the full grid: 1 + 2 + 1 + 6 + 5 + 1 = 16. This first
                // cell is passed 8 where the others pass 1, so it covers seven more rows: the
                // three source rows and the four category rows. Each of those rows has 15 columns
                // left beside it.
                pdfGenerate.AddToCell2("璧勯噾鏉ユ簮",8,1);
                pdfGenerate.AddToCell2("鎴?", 1, 2);
                pdfGenerate.AddToCell2("璧勯噾鍒嗙被锛堬級", 1, 1);
                #region 璧勯噾鍒嗙被
                // InnerTable1 has six equal columns, and its title is passed 1, 6 to cross all of
                // them. The six headings that follow fill exactly one row, and over outer columns
                // 5 to 10, all of weight 2, each heading sits above one outer column.
                PdfPTable InnerTable1 = pdfGenerate.CreatePDFTable(new float[] { 2, 2, 2, 2, 2, 2 });
                InnerTable1.AddCell(pdfGenerate.CreateCell2("璧勯噾鍒嗙被", 1, 6));
                InnerTable1.AddCell(pdfGenerate.CreateCell2("璧勯噾鍒嗙被浠ｇ爜"));
                InnerTable1.AddCell(pdfGenerate.CreateCell2("璧勯噾鏉ユ簮鍚嶇О"));
                InnerTable1.AddCell(pdfGenerate.CreateCell2("璧勯噾鍒嗙被鍚嶇О"));
                InnerTable1.AddCell(pdfGenerate.CreateCell2("棰勭畻閲戦锛堜竾鍏冿級"));
                InnerTable1.AddCell(pdfGenerate.CreateCell2("姣斾緥锛堬級"));
                InnerTable1.AddCell(pdfGenerate.CreateCell2("鎵瑰噯閲戦锛堜竾鍏冿級"));
                pdfGenerate.AddToCell2(InnerTable1,1,6);
                #endregion

                #region 璧勯噾鍒嗙被銆侀」鐩痆
                // InnerTable2 uses the same layout with five columns; placed with span 5, it
                // covers outer columns 11 to 15.
                PdfPTable InnerTable2 = pdfGenerate.CreatePDFTable(new float[] { 2, 2, 2, 2, 2});
                InnerTable2.AddCell(pdfGenerate.CreateCell2("璧勯噾鍒嗙被銆侀」鐩痆", 1, 5));
                InnerTable2.AddCell(pdfGenerate.CreateCell2("璧勯噾鍒嗙被浠ｇ爜"));
                InnerTable2.AddCell(pdfGenerate.CreateCell2("閰嶅璧勯噾椤圭洰鍚嶇О"));
                InnerTable2.AddCell(pdfGenerate.CreateCell2("棰勭畻閲戦(涓囧厓)"));
                InnerTable2.AddCell(pdfGenerate.CreateCell2("姣斾緥(%)"));
                InnerTable2.AddCell(pdfGenerate.CreateCell2("骞翠娇鐢ㄨЕ鍙?涓囧厓)"));
                pdfGenerate.AddToCell2(InnerTable2, 1, 5);
                #endregion

                #region 璧勯噾鍒嗙被銆侀」鐩?
                // InnerTable3 is a one-column table for outer column 16, holding a title and one
                // heading.
                PdfPTable InnerTable3 = pdfGenerate.CreatePDFTable(new float[] { 2 });
                InnerTable3.AddCell(pdfGenerate.CreateCell2("璧勯噾鍒嗙被銆侀」鐩?", 1, 1));
                InnerTable3.AddCell(pdfGenerate.CreateCell2("閰嶅璧勯噾椤圭洰"));
                pdfGenerate.AddToCell2(InnerTable3, 1, 1);
                #endregion


                // The writers must run in this order and each must emit whole rows, because every
                // cell takes the next free grid position; a short row would shift every later
                // cell.
                WriteSourceRows(pdfGenerate, globalCache);

                WriteCategoryRows(pdfGenerate, globalCache);
                
                WriteProjectRows(pdfGenerate, globalCache);
                
                WriteMatchingRows(pdfGenerate, globalCache);
                
            // The table is attached only after all four writers have added their cells.
            pdfGenerate.AddInSection(InnerTable, chap4);
            pdfGenerate.NewSectionPage(chap4);
        }
    
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteSourceRows(PDFGenerate pdfGenerate, GlobalCache globalCache) {
            // Returning here adds no cells, so all three of this writer's rows are left out.
            XmlNode node = globalCache.doc_temp.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(309440));
            if (node == null) return;
            // Each code, appended to the path prefix from key 302390, selects the child node read
            // for one column.
            string codeList = ResourceStrings.StringLookup.h7PEFl2pO6(307164);
            string[] codes = codeList.Split(new char[]{','});
            // Each row is a two-column label plus one single-column cell per code. With 15 columns
            // beside the 8-row first cell, the row is full when the list holds 13 codes, one under
            // each header column from 4 to 16.
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1882), 1, 2);
            for (int i = 0; i < codes.Length; i++) {
                XmlElement element = (XmlElement)node.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + codes[i]);
                // An empty attribute becomes the string for key 2836 before ConvertJE formats it.
                // A missing child still gets an empty right-aligned cell, so the values after it
                // stay in their columns.
                if (element != null) pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(103262)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(103262))), 1, 1); else pdfGenerate.AddToCell2_Right("", 1, 1);
            }
            // The second and third rows repeat the first with attributes 138196 and 116298;
            // WriteCategoryRows reuses the same two labels and attributes for its last two rows.
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(302398), 1, 2);
            for (int i = 0; i < codes.Length; i++) {
                XmlElement element = (XmlElement)node.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + codes[i]);
                if (element != null) pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(138196)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(138196))), 1, 1); else pdfGenerate.AddToCell2_Right("", 1, 1);
            }
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(302422), 1, 2);
            for (int i = 0; i < codes.Length; i++) {
                XmlElement element = (XmlElement)node.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + codes[i]);
                if (element != null) {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(116298)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(116298))), 1, 1);
                } else {
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteCategoryRows(PDFGenerate pdfGenerate, GlobalCache globalCache) {
            // The header cells are added before the node lookup, so this header row appears even
            // when the data node is missing. Its spans 2, 2, 2, 3, 3, 3 total 15, the width beside
            // the 8-row first cell.
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(302440), 1, 2);

            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(309526), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(304796), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(309538), 1, 3);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(309554), 1, 3);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(309566), 1, 3);
            XmlNode node = globalCache.doc_temp.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(309590));
            if (node == null) return;
            string codeList = ResourceStrings.StringLookup.h7PEFl2pO6(309686);
            string[] codes = codeList.Split(new char[]{','});
            // This first data row reads attribute 120576; the next two rows read the same
            // attributes as the source rows.
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(302630), 1, 2);
            for (int i = 0; i < codes.Length; i++) {
                XmlElement element = (XmlElement)node.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + codes[i]);
                // The spans copy the header: the label sits under the first header and code i
                // under header i + 1, so indexes 2 to 4 take three columns. With five codes the
                // row is 2 + 2 + 2 + 3 + 3 + 3 = 15.
                int colspan = (i == 2 || i == 3 || i == 4) ? 3 : 2;
                if (element != null) {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(120576)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(120576))), 1, colspan);
                } else {
                    pdfGenerate.AddToCell2_Right("", 1, colspan);
                }
            }
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(302398), 1, 2);
            for (int i = 0; i < codes.Length; i++) {
                XmlElement element = (XmlElement)node.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + codes[i]);
                int colspan = (i == 2 || i == 3 || i == 4) ? 3 : 2;
                if (element != null) {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(138196)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(138196))), 1, colspan);
                } else {
                    pdfGenerate.AddToCell2_Right("", 1, colspan);
                }
            }
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(302422), 1, 2);
            for (int i = 0; i < codes.Length; i++) {
                XmlElement element = (XmlElement)node.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + codes[i]);
                int colspan = (i == 2 || i == 3 || i == 4) ? 3 : 2;
                if (element != null) {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(116298)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(116298))), 1, colspan);
                } else {
                    pdfGenerate.AddToCell2_Right("", 1, colspan);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteProjectRows(PDFGenerate pdfGenerate, GlobalCache globalCache) {
            // This writer starts a new block whose first cell is passed 3, 1, standing beside its
            // header row and its two data rows.
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(151216), 3, 1);

            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1730), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(309736), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(309762), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(309798), 1, 2);
            // This header is the only one given no span arguments. It falls in the position of
            // code index 3, the one data cell that takes a single column.
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(309846));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(309862), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(309878), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(309894), 1, 2);
            XmlNode node = globalCache.doc_temp.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(309918));
            // If the node is missing, the block ends after its header row, and the 3-row first
            // cell has only that row beside it.
            if (node == null) return;
            string codeList = ResourceStrings.StringLookup.h7PEFl2pO6(309994);
            string[] codes = codeList.Split(new char[]{','});
            // The same looked-up string is both the row label and the attribute read for every
            // code; the second row does the same with key 150252.
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(95434), 1, 2);
            for (int i = 0; i < codes.Length; i++) {
                XmlElement element = (XmlElement)node.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + codes[i]);
                if (element != null) {
                    // For i = 0, 1, 2 the cell takes two columns and for i = 3 one. With seven
                    // codes the row is 2 + 2 + 2 + 2 + 1 + 2 + 2 + 2 = 15.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434))), 1, i != 3 ? 2 : 1);
                } else {
                    pdfGenerate.AddToCell2_Right("", 1, i != 3 ? 2 : 1);
                }
            }
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(150252), 1, 2);
            for (int i = 0; i < codes.Length; i++) {
                XmlElement element = (XmlElement)node.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + codes[i]);
                if (element != null) {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(150252)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(150252))), 1, i != 3 ? 2 : 1);
                } else {
                    pdfGenerate.AddToCell2_Right("", 1, i != 3 ? 2 : 1);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteMatchingRows(PDFGenerate pdfGenerate, GlobalCache globalCache) {
            // As in WriteProjectRows, the first cell, passed 3, 1, spans the header row and two
            // data rows. The header spans 2, 2, 2, 2, 3, 2, 2 fill the 15 columns beside it.
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(152772), 3, 1);

            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1730), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(309014), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(310054), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(310084), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(310112), 1, 3);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(310140), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(310170), 1, 2);
            XmlNode node = globalCache.doc_temp.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(310198));
            // A missing node leaves only the header row, as in WriteProjectRows.
            if (node == null) return;
            string codeList = ResourceStrings.StringLookup.h7PEFl2pO6(310272);
            string[] codes = codeList.Split(new char[]{','});
            // Label and attribute share key 127902 in this row. The second row differs: its label
            // comes from key 310376 and its attribute from key 151372.
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(127902), 1, 2);
            for (int i = 0; i < codes.Length; i++) {
                XmlElement element = (XmlElement)node.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + codes[i]);
                if (element != null) {
                    // Index 3 takes three columns so that it sits under the header with span 3.
                    // With six codes the row is 2 + 2 + 2 + 2 + 3 + 2 + 2 = 15, which closes the
                    // table's last row.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(127902)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(127902))), 1, i == 3 ? 3 : 2);
                } else {
                    pdfGenerate.AddToCell2_Right("", 1, i == 3 ? 3 : 2);
                }
            }
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(310376), 1, 2);
            for (int i = 0; i < codes.Length; i++) {
                XmlElement element = (XmlElement)node.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + codes[i]);
                if (element != null) {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(151372)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(151372))), 1, i == 3 ? 3 : 2);
                } else {
                    pdfGenerate.AddToCell2_Right("", 1, i == 3 ? 3 : 2);
                }
            }
        }
    }
}
