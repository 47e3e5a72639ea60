/*
 * Builds the labour-price sheet section of a PDF report from an XML tree of engineering items.
 * WriteGFSJ creates the section and its title lines, gets a six-column table from
 * CreateHeaderTable, then writes rows for the 单位工程 elements with 序号 1 and 2 and a closing note
 * before adding the table to the section. Cells go through the PDFGenerate object rather than the
 * returned table, so they must be added in column order, six per row. WriteChildItems walks the
 * item tree depth-first, sharing the item counter by reference so numbering continues across
 * nested levels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports
{
    //工费售价表
    public class ProjectSectionWriter
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(global::Alvorio.ZTB.Core.PDFGenerate pdf)
        {
            pdf.SetFont("STSongStd-Light", 9f);
            // Relative widths: the name and description columns are each five times as wide as the
            // index column.
            float[] widths = new float[]
            {
                1f,
                5f,
                5f,
                2f,
                2f,
                2f
            };
            iTextSharp.text.pdf.PdfPTable pdfPTable = pdf.CreatePDFTable(6, widths);
            // Marks the first row as a header, which iTextSharp repeats on each page the table
            // spans.
            pdfPTable.HeaderRows = 1;
            pdf.AddToCell2("串号");
            pdf.AddToCell2("项目名称");
            pdf.AddToCell2("特征描述");
            pdf.AddToCell2("单位");
            pdf.AddToCell2("数量");
            pdf.AddToCell2("工费售价（元）");
            return pdfPTable;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteGFSJ(global::Alvorio.ZTB.Core.PDFGenerate pdfGenerate, global::PdfWriterDialog.GlobalCache globalCache, global::System.Xml.XmlDocument xmlDanWeiGCDoc)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("工费售价表", 1, globalCache.chap);
            pdfGenerate.SetFont("STSongStd-Light", 18f, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工费售价表"), section);
            pdfGenerate.SetFont("STSongStd-Light", 9f);
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase("单项工程项目：");
            // The project number and name are joined with a comma into one chunk after the label
            // phrase.
            iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcBH + ",  " + globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            iTextSharp.text.pdf.PdfPTable table = ProjectSectionWriter.CreateHeaderTable(pdfGenerate);
            // Row numbers are written as "unitIndex.itemIndex". itemIndex restarts at 1 for each
            // unit.
            int unitIndex = 1;
            int itemIndex = 1;
            // If no matching element exists, xmlNode is null and the GetAttribute call below
            // throws NullReferenceException.
            global::System.Xml.XmlNode xmlNode = xmlDanWeiGCDoc.SelectSingleNode("单位工程[@序号=1]");
            global::System.Xml.XmlElement xmlElement = (global::System.Xml.XmlElement)xmlNode;

            // Unit 1's row carries only its number and name. The four empty cells complete the six
            // columns.
            pdfGenerate.AddToCell2((unitIndex).ToString());
            pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("名称"), 1, 1);
            pdfGenerate.AddToCell2((""));
            pdfGenerate.AddToCell2((""));
            pdfGenerate.AddToCell2((""));
            pdfGenerate.AddToCell2((""));

            // Writes every nested item row of unit 1, advancing itemIndex through the whole
            // subtree.
            ProjectSectionWriter.WriteChildItems(pdfGenerate, globalCache, xmlNode, ref unitIndex, ref itemIndex);
            unitIndex++;
            // Resetting here makes unit 2's items start at 2.1.
            itemIndex = 1;

            xmlNode = xmlDanWeiGCDoc.SelectSingleNode("单位工程[@序号=2]");
            xmlElement = (global::System.Xml.XmlElement)xmlNode;

            pdfGenerate.AddToCell2((unitIndex).ToString());
            pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("名称"), 1, 1);
            pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("特征"), 1, 1);
            pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("计量单位"), 1, 1);
            pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertFl(xmlElement.GetAttribute("工程量")), 1, 1);
            pdfGenerate.AddToCell2(("")); //单位工程无工程售价

            // Only the direct 分部工程 children of unit 2 get rows; nothing below them is visited.
            // Under XPath 1.0 rules, @序号!=0 also drops elements with no 序号 attribute.
            IEnumerator enumerator = xmlNode.SelectNodes("分部工程[@序号!=0]").GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    XmlNode childNode = (XmlNode)enumerator.Current;
                    XmlElement childElement = (XmlElement)childNode;
                    pdfGenerate.AddToCell2(unitIndex + "." + itemIndex++);
                    pdfGenerate.AddToCell2_Left(childElement.GetAttribute("名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left(childElement.GetAttribute("特征"), 1, 1);
                    pdfGenerate.AddToCell2_Left(childElement.GetAttribute("计量单位"), 1, 1);
                    pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertFl(childElement.GetAttribute("工程量")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
            }
            finally
            {
                IDisposable disposable;
                // Disposes the enumerator only when it implements IDisposable, as a foreach loop
                // would.
                if ((disposable = (enumerator as IDisposable)) != null)
                {
                    disposable.Dispose();
                }
            }
            // Closing statement row placed after all item rows, followed by one empty
            // right-aligned cell.
            pdfGenerate.AddToCell2(";本表是根据招标工程量清单编制的预拌混凝土各构件人工费价格表，做为定价依据和投标人投标组价参考。我方为投标人，此表仅为从事投标活动提供参考。签章：", 1, 5);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            // The table is added to the section only after every row has been written.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteChildItems(global::Alvorio.ZTB.Core.PDFGenerate pdf, global::PdfWriterDialog.GlobalCache cache, XmlNode parentNode, ref int unitIndex, ref int itemIndex)
        {
            // A 分部工程 gets no row of its own; its contents join the same numbering. For example,
            // two parts holding two items and one item give rows 1.1, 1.2 and 1.3.
            foreach (object obj in parentNode.SelectNodes("分部工程[@序号!=0]"))
            {
                XmlNode xmlNode = (XmlNode)obj;
                global::PdfReports.ProjectSectionWriter.WriteChildItems(pdf, cache, xmlNode, ref unitIndex, ref itemIndex);
            }
            // Item rows follow those produced by the 分部工程 children, so part contents come before
            // this node's own items.
            IEnumerator enumerator2 = parentNode.SelectNodes("分项工程[@序号!=0]").GetEnumerator();
            try
            {
                while (enumerator2.MoveNext())
                {
                    XmlNode itemNode = (XmlNode)enumerator2.Current;
                    XmlElement xmlElement = (XmlElement)itemNode;
                    pdf.AddToCell2(unitIndex + "." + itemIndex++);
                    pdf.AddToCell2_Left(xmlElement.GetAttribute("名称"), 1, 1);
                    pdf.AddToCell2_Left(xmlElement.GetAttribute("特征"), 1, 1);
                    pdf.AddToCell2_Left(xmlElement.GetAttribute("计量单位"), 1, 1);
                    pdf.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertFl(xmlElement.GetAttribute("工程量")), 1, 1);
                    // The price column is left empty on every item row.
                    pdf.AddToCell2("");
                    // Recursing after writing the row places nested items right after their
                    // parent, e.g. parent 1.1 and its child 1.2.
                    global::PdfReports.ProjectSectionWriter.WriteChildItems(pdf, cache, itemNode, ref unitIndex, ref itemIndex);
                }
            }
            finally
            {
                IDisposable disposable;
                if ((disposable = (enumerator2 as IDisposable)) != null)
                {
                    disposable.Dispose();
                }
            }
        }
    }
}
