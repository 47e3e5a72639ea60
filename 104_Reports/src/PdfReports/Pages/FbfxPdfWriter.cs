/*
 * Builds the contracting-cost section: the same heading and project line as the other section
 * writers, then one table for each element child of each sheet3 rows group whose itemtype equals
 * the fixed literal. Each table starts with a nested header titled with that child's dw value. It
 * continues with one six-cell row per descendant element, written depth-first, and ends with a
 * full-width sentence quoting the child's gchzmc and its sl amount. Cells are added through
 * PDFGenerate, so CreateTable, WriteRows and the closing sentence must run in that order before
 * AddInSection.
 */
using Alvorio.ZTB.Core;
using itextsharp=iTextSharp;
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports.Pages
{
    public class FbfxPdfWriter
    {
        /// <summary>
        /// The header is not a row of plain cells. A six-column sub-table holds a title row
        /// spanning all six columns plus six label cells, and that sub-table is placed as one cell
        /// spanning the outer table's six columns. With HeaderRows = 1, the whole block repeats on
        /// each page the outer table crosses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static itextsharp.text.pdf.PdfPTable CreateTable(PDFGenerate pdf, string title)
        {
            pdf.SetFont("宋体", 10f, 1);
            float[] widths = new float[6] { 2f, 5f, 2f, 2f, 2f, 2f };
            itextsharp.text.pdf.PdfPTable outerTable = pdf.CreatePDFTable(6, widths);
            outerTable.HeaderRows = 1;
            
            // 创建子表格
            widths = new float[6] { 2f, 5f, 2f, 2f, 2f, 2f };
            itextsharp.text.pdf.PdfPTable subTable = pdf.CreatePDFTable(widths);
            subTable.AddCell(pdf.CreateCell2(title, 1, 6));
            subTable.AddCell(pdf.CreateCell2("工程名称"));
            subTable.AddCell(pdf.CreateCell2("中标人"));
            subTable.AddCell(pdf.CreateCell2("中标价(万元)"));
            subTable.AddCell(pdf.CreateCell2("投资估算金额"));
            subTable.AddCell(pdf.CreateCell2("设计概算中标"));
            subTable.AddCell(pdf.CreateCell2("施工图预算中标"));
            pdf.AddToCell2(subTable, 1, 6);
            return outerTable;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFbfx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            itextsharp.text.Section section1 = pdfGenerate.CreateSection("发包费用", 1, globalCache.chap);
            pdfGenerate.SetFont("楷体_GB2312", 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "发包费用"), section1);
            pdfGenerate.SetFont("楷体_GB2312", 12f, 1);
            itextsharp.text.Phrase phrase = pdfGenerate.CreatePhrase("具体工程：");
            pdfGenerate.SetFont("宋体", 12f);
            itextsharp.text.Chunk objB = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（编号:" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, objB), section1);
            ArrayList arrayList = new ArrayList();
            System.Xml.XmlNodeList sheet3s = globalCache.doc_temp.SelectNodes("export/sheet3/group/rows");
            for (int index1 = 0; index1 < sheet3s.Count; ++index1)
            {
                System.Xml.XmlNode sheet3Group = sheet3s[index1];
                System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)sheet3Group;
                if (xmlElement.GetAttribute("itemtype") == "仅在需要独立核算签发证书时填写")
                {
                    // SelectNodes("*") returns element children only, so the cast below never
                    // meets text or comment nodes.
                    System.Xml.XmlNodeList childNodes1 = sheet3Group.SelectNodes("*");
                    foreach (System.Xml.XmlNode node in childNodes1)
                    {
                        System.Xml.XmlElement fb1List = (System.Xml.XmlElement)node;
                        itextsharp.text.pdf.PdfPTable fb1ListTable = FbfxPdfWriter.CreateTable(pdfGenerate, fb1List.GetAttribute("dw"));
                        // Body rows use the two-argument SetFont, dropping the style argument the
                        // header used.
                        pdfGenerate.SetFont("宋体", 10f);
                        FbfxPdfWriter.WriteRows(pdfGenerate, globalCache, arrayList, node);
                        // Closes the table with one cell spanning all six columns; ConvertJE
                        // formats the sl value that precedes 万元.
                        pdfGenerate.AddToCell2("本工程施工及安装之和等于" + fb1List.GetAttribute("gchzmc") + "的工程造价，共计" + PDFGenerate.ConvertJE(fb1List.GetAttribute("sl")) + "万元。", 1, 6);
                        pdfGenerate.AddInSection(fb1ListTable, section1);
                    }
                }
            }
            pdfGenerate.NewSectionPage(section1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteRows(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache, ArrayList list, System.Xml.XmlNode parentNode)
        {
            // Pre-order traversal: a node's row is written before the rows of its own element
            // children, so any nesting depth is flattened into consecutive rows. Each row adds
            // exactly six cells to match the six-column table, and one cell more or fewer would
            // shift every following row.
            foreach (System.Xml.XmlNode childNode in parentNode.SelectNodes("*"))
            {
                pdf.SetFont("宋体", 10f);
                System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)childNode;
                pdf.AddToCell2(xmlElement.GetAttribute("gchzmc"));
                pdf.AddToCell2_Left(xmlElement.GetAttribute("dw"), 1, 1);
                pdf.AddToCell2(xmlElement.GetAttribute("gcfw"));
                decimal num = Convert.ToDecimal(((xmlElement.GetAttribute("zbj")==""?"0":xmlElement.GetAttribute("zbj"))));
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("zbj")), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("tzgs")), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("sl")), 1, 1);
                FbfxPdfWriter.WriteRows(pdf, cache, list, childNode);
            }
        }
    }
}
