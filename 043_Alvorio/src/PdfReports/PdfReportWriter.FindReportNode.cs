/*
 * Writes project and unit-project reports into iTextSharp PDF structures through
 * PdfWriting.PdfReportWriter. FindReportNode searches a QingBiaoData tree by Mc, and
 * WriteTableRows writes one table cell for each child whose Mc matches a requested name, making
 * some cells wider. WriteChapterReport and WriteSectionReport each take a list of TableContext
 * from ReportRenderer.GetReportData. For each context they add a centred title, heading
 * paragraphs, the table and an optional right-aligned trailer. The chapter variant adds its
 * chapter to writer.PdfDocument itself, while the section variant only fills a section of a
 * chapter its caller supplies.
 */
using System.Collections.Generic;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportExport;
using ReportModels;
using ReportModels2;
using Resources;

namespace PdfReports
{
    internal partial class PdfReportWriter
    {
        /// <summary>
        /// 按名称递归查找清表节点
        /// </summary>
        /// <param name="node">起始节点</param>
        /// <param name="name">节点名称</param>
        public static QingBiaoData FindReportNode(QingBiaoData node, string name)
        {
            // The node is tested before its children (pre-order), so a matching start node is
            // returned without visiting its subtree; a null start node throws on the Mc access.
            if (node.Mc == name)
                return node;
            foreach (QingBiaoData child in node.Children)
            {
                // Children are searched depth-first in order, so when several descendants share
                // the name, the one reached first in the earliest child's subtree wins.
                QingBiaoData found = FindReportNode(child, name);
                if (found != null)
                    return found;
            }
            // Null means no node in this subtree has the name; callers must check for it.
            return null;
        }

        /// <summary>
        /// 按名称顺序输出表格行，指定的名称占两列或三列
        /// </summary>
        public static void WriteTableRows(string[] names, string doubleSpan1, string doubleSpan2, string doubleSpan3, string doubleSpan4, string doubleSpan5, string doubleSpan6, string tripleSpan1, string tripleSpan2, string tripleSpan3, string valueKey, QingBiaoData parent, PdfWriting.PdfReportWriter writer, PdfPTable table, Font font)
        {
            // Output order follows names, not the order of Children. A name matching two children
            // writes two cells, and a name matching none writes nothing, which shifts every later
            // cell in the table.
            foreach (string name in names)
            {
                foreach (QingBiaoData item in parent.Children)
                {
                    // The argument after the text is 2 here, 3 for the triple names and 1
                    // otherwise, giving the two- and three-column widths named in the summary.
                    if (name == doubleSpan1 || name == doubleSpan2 || name == doubleSpan3 || name == doubleSpan4 || name == doubleSpan5 || name == doubleSpan6)
                    {
                        if (item.Mc == name)
                        {
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item.DicData[valueKey]), 1, 2, 1, 5, font, null);
                            // The continue stops the same item from also being written by the
                            // triple or single branch below. A name listed as both double and
                            // triple is therefore written double.
                            continue;
                        }
                    }
                    if (name == tripleSpan1 || name == tripleSpan2 || name == tripleSpan3)
                    {
                        if (item.Mc == name)
                        {
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item.DicData[valueKey]), 1, 3, 1, 5, font, null);
                            continue;
                        }
                    }
                    // This is reached only for names in neither list, or for items whose Mc
                    // differs from the name, so each matching item gets exactly one cell.
                    if (item.Mc == name)
                    {
                        writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item.DicData[valueKey]), 1, 1, 1, 5, font, null);
                    }
                }
            }
        }

        /// <summary>
        /// 以章节形式输出项目报表
        /// </summary>
        public static void WriteChapterReport(XmData xmData, ReportEntry printConfig, PdfWriting.PdfReportWriter writer)
        {
            // The as cast gives null if GetReportData returns some other type, and the foreach
            // below would then throw.
            List<TableContext> contexts = ReportRenderer.GetReportData(xmData, printConfig) as List<TableContext>;
            writer.SetLevel(1);
            Chapter chapter = writer.CreateChapter(printConfig.ReportChapter, true);
            Font font = writer.GetFont(printConfig.ReportSmallTitle.Font, printConfig.ReportSmallTitle.FontSize, printConfig.ReportSmallTitle.FontStyle, printConfig.ReportSmallTitle.FontColor);
            writer.GetFont(printConfig.ReportTableHeader.Font, printConfig.ReportTableHeader.FontSize, printConfig.ReportTableHeader.FontStyle, printConfig.ReportTableHeader.FontColor);
            writer.GetFont(printConfig.ReportTableContent.Font, printConfig.ReportTableContent.FontSize, printConfig.ReportTableContent.FontStyle, printConfig.ReportTableContent.FontColor);
            foreach (TableContext context in contexts)
            {
                // The title is reset for each context. When the row map holds the key from
                // DecryptPayloadText(28960), its value is placed before the configured title.
                string title = printConfig.ReportTitle.Title;
                if (context.GetRowMap() != null && context.GetRowMap().ContainsKey(NativeCryptoHelper.DecryptPayloadText(28960)))
                {
                    title = context.GetRowMap()[NativeCryptoHelper.DecryptPayloadText(28960)] + printConfig.ReportTitle.Title;
                }
                //创建标题
                Paragraph titleBox = new Paragraph(title, writer.GetFont(printConfig.ReportTitle.Font, printConfig.ReportTitle.FontSize, printConfig.ReportTitle.FontStyle, printConfig.ReportTitle.FontColor));
                titleBox.Alignment = Element.ALIGN_CENTER;
                chapter.Add(titleBox);
                // The same text is added before and after the line that names the project, framing
                // it.
                chapter.Add(new Paragraph(NativeCryptoHelper.DecryptPayloadText(15864), font));
                chapter.Add(new Paragraph(NativeCryptoHelper.DecryptPayloadText(20544) + xmData.Xmxx.Mc, font));
                chapter.Add(new Paragraph(NativeCryptoHelper.DecryptPayloadText(15864), font));
                ReportRenderer.AddChapterTable(printConfig, writer, context, chapter);

                // The trailer is optional and is written only when the row map holds this key; its
                // value follows the same leading text used above.
                if (context.GetRowMap() != null && context.GetRowMap().ContainsKey(NativeCryptoHelper.DecryptPayloadText(28978)))
                {
                    Paragraph pgrp = new Paragraph(NativeCryptoHelper.DecryptPayloadText(15864) + context.GetRowMap()[NativeCryptoHelper.DecryptPayloadText(28978)], font);
                    pgrp.Alignment = Element.ALIGN_RIGHT;
                    chapter.Add(pgrp);
                }
                // The chapter is added to the document inside the loop, after each context's
                // content, and a new page follows.
                writer.PdfDocument.Add(chapter);
                chapter.NewPage();
            }
        }

        /// <summary>
        /// 以小节形式输出单位工程报表
        /// </summary>
        public static void WriteSectionReport(DataBaseInterFace.Model.Dwgc dwgc, Chapter chapter, ReportEntry printConfig, PdfWriting.PdfReportWriter writer)
        {
            List<TableContext> contexts = ReportRenderer.GetReportData(dwgc, printConfig) as List<TableContext>;
            writer.SetLevel(1);
            // The section is created under the caller's chapter rather than as a chapter of its
            // own.
            Section section = writer.AddSection2(printConfig.ReportChapter, 1, chapter);
            Font font = writer.GetFont(printConfig.ReportSmallTitle.Font, printConfig.ReportSmallTitle.FontSize, printConfig.ReportSmallTitle.FontStyle, printConfig.ReportSmallTitle.FontColor);
            writer.GetFont(printConfig.ReportTableHeader.Font, printConfig.ReportTableHeader.FontSize, printConfig.ReportTableHeader.FontStyle, printConfig.ReportTableHeader.FontColor);
            writer.GetFont(printConfig.ReportTableContent.Font, printConfig.ReportTableContent.FontSize, printConfig.ReportTableContent.FontStyle, printConfig.ReportTableContent.FontColor);
            foreach (TableContext context in contexts)
            {
                string title = printConfig.ReportTitle.Title;
                if (context.GetRowMap() != null && context.GetRowMap().ContainsKey(NativeCryptoHelper.DecryptPayloadText(28960)))
                {
                    title = context.GetRowMap()[NativeCryptoHelper.DecryptPayloadText(28960)] + printConfig.ReportTitle.Title;
                }
                //创建标题
                Paragraph titleBox = new Paragraph(title, writer.GetFont(printConfig.ReportTitle.Font, printConfig.ReportTitle.FontSize, printConfig.ReportTitle.FontStyle, printConfig.ReportTitle.FontColor));
                titleBox.Alignment = Element.ALIGN_CENTER;
                section.Add(titleBox);
                section.Add(new Paragraph(NativeCryptoHelper.DecryptPayloadText(15864), font));
                // The unit project's Mc and Bh are joined with decrypted text around Bh.
                section.Add(new Paragraph(NativeCryptoHelper.DecryptPayloadText(20544) + dwgc.Mc + NativeCryptoHelper.DecryptPayloadText(17062) + dwgc.Bh + NativeCryptoHelper.DecryptPayloadText(17068), font));
                section.Add(new Paragraph(NativeCryptoHelper.DecryptPayloadText(15864), font));
                ReportRenderer.AddSectionTable(printConfig, writer, context, section);

                if (context.GetRowMap() != null && context.GetRowMap().ContainsKey(NativeCryptoHelper.DecryptPayloadText(28978)))
                {
                    Paragraph pgrp = new Paragraph(NativeCryptoHelper.DecryptPayloadText(15864) + context.GetRowMap()[NativeCryptoHelper.DecryptPayloadText(28978)], font);
                    pgrp.Alignment = Element.ALIGN_RIGHT;
                    section.Add(pgrp);
                }
                // No PdfDocument.Add happens here; the section belongs to the passed chapter, so
                // the caller must add that chapter to the document.
                section.NewPage();
            }
        }
    }
}
