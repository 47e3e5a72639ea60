/*
 * Renders one PDF section that lists work items, read from the cached XML node 单项工程, as a
 * seven-column table. WriteFbfx_WH writes the title and project line, then calls
 * CreateHeaderTable. It then walks the root's children: a 分部工程 element yields a heading row
 * followed by one numbered row per child, and any other element yields one numbered row directly.
 * Cells are added through pdfGenerate rather than through the table object, so rows must be
 * emitted in column order after the table is created and before it is added to the section.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Xml;
using System.Runtime.CompilerServices;

namespace PdfReports
{
    public class ItemTableSectionWriter
    {
        /// <summary>
        /// Sets the 9pt body font, creates the table and writes the seven header cells; the cells
        /// are added through pdf without naming the table, so this relies on pdf filling the table
        /// it just created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            pdf.SetFont(".PDF Fonts/simsun.ttc,1", 9f);
            // Relative widths, so the three text columns each get four times the width of the
            // number column.
            float[] widths = new float[] { 1f
            , 4f
            , 4f
            , 4f
            , 2f
            , 2f
            , 2f };
            PdfPTable table = pdf.CreatePDFTable(7, widths);
            // Marks the first row as the header row that iText repeats when the table breaks
            // across pages.
            table.HeaderRows = 1;
            pdf.AddToCell2("序号");
            pdf.AddToCell2("项目编码");
            pdf.AddToCell2("项目名称");
            pdf.AddToCell2("工作内容说明");
            pdf.AddToCell2("单位");
            pdf.AddToCell2("工程量");
            pdf.AddToCell2("备注");
            return table;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFbfx_WH(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("机电分部分项工程量清单", 1, globalCache.chap);
            pdfGenerate.SetFont(".PDF Fonts/simsun.ttc,1", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "机电分部分项工程量清单"), section);
            // The title used the larger font; this resets to 9pt before the label phrase and chunk
            // are created, since they take pdf's current font.
            pdfGenerate.SetFont(".PDF Fonts/simsun.ttc,1", 9f);
            Phrase label = pdfGenerate.CreatePhrase("项目名称:");
            Chunk value = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "    招标编号:" + globalCache.strDwgcBH + "    ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(label, value), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate);

            XmlNode root = globalCache.ReadNode_Temp("单项工程");
            // One counter is shared by grouped and ungrouped items, so numbering runs on across
            // groups, and heading rows take no number.
            int index = 1;
            foreach (XmlNode node in root.ChildNodes)
            {
                // Each child must be an element, because the cast throws for text or comment
                // nodes.
                XmlElement element = (XmlElement)node;
                if (node.LocalName == "分部工程")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(element.GetAttribute("名称"), 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    foreach (XmlNode child in node.ChildNodes)
                    {
                        XmlElement childElement = (XmlElement)child;

                        pdfGenerate.AddToCell2((index++).ToString());
                        pdfGenerate.AddToCell2(childElement.GetAttribute("工程分类"));
                        pdfGenerate.AddToCell2_Left(childElement.GetAttribute("名称"), 1, 1);
                        pdfGenerate.AddToCell2_Left(childElement.GetAttribute("工作内容说明"), 1, 1);
                        pdfGenerate.AddToCell2(childElement.GetAttribute("计量单位"));///单位
                        // A missing or empty 数量 attribute is treated as 0; other text is parsed by
                        // Convert.ToDecimal using the current culture.
                        decimal item = Convert.ToDecimal(childElement.GetAttribute("数量") == "" ? "0" : childElement.GetAttribute("数量"));///工程量
                        // Rounds half away from zero to three places before formatting, so 2.0005
                        // becomes 2.001.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(item, 3, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
                        pdfGenerate.AddToCell2("");
                    }
                }
                else
                {
                    pdfGenerate.AddToCell2((index++).ToString());
                    pdfGenerate.AddToCell2(element.GetAttribute("工程分类"));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("工作内容说明"), 1, 1);
                    pdfGenerate.AddToCell2(element.GetAttribute("计量单位"));///单位
                    decimal item = Convert.ToDecimal(element.GetAttribute("数量") == "" ? "0" : element.GetAttribute("数量"));///工程量
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(item, 3, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
            }

            // The closing row carries only the total label in the name column, and all other cells
            // are blank.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计(元)");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, section);
            // The table is placed only after every row is added, and the section then ends with a
            // page break.
            pdfGenerate.NewSectionPage(section);

        }
    }
}
