/*
 * Builds the unit-project cost section: a heading, the project name and a four-column table of
 * names, categories and costs. Rows come from each /工程计价/表/row element in document order. A row
 * whose id is "1" first lists its direct 清单专业 children, then every row adds its own total line.
 * One counter numbers all of these lines in sequence.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;using System.Runtime.CompilerServices;


#pragma warning disable 1591

namespace GALVEVAN.TB
{
    public class tDWGC_buban
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateMainSumTable(PDFGenerate pdfGenerate)
        {
            float[] widths = {1f, 2f, 3f, 2f};
            PdfPTable pdfptable = pdfGenerate.CreatePDFTable(4, widths);
            // HeaderRows = 1 repeats the four headings on each page the table spans.
            pdfptable.HeaderRows = 1;
            pdfGenerate.SetFont(StringResources.StringTable.tmIZkF6J2S(0), 10f, 1);
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程名称");
            pdfGenerate.AddToCell2("工程类别");
            pdfGenerate.AddToCell2("工程造价（元）");
            return pdfptable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDWGC(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("单位工程费用计价表", 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.tmIZkF6J2S(0), 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单位工程费用计价表"), section);
            pdfGenerate.SetFont(StringResources.StringTable.tmIZkF6J2S(0), 12f, 1);
            Phrase para = pdfGenerate.CreatePhrase("工程名称：");
            pdfGenerate.SetFont(StringResources.StringTable.tmIZkF6J2S(0), 12f);
            Chunk rich_inform = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(para, rich_inform), section);
            PdfPTable table = tDWGC_buban.CreateMainSumTable(pdfGenerate);
            pdfGenerate.SetFont(StringResources.StringTable.tmIZkF6J2S(0), 10f);
            // Category lines and row-total lines share this counter: a row with id "1" and two
            // categories numbers them 1 and 2, gives its own total 3, and the next row continues
            // at 4.
            int num = 1;
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("/工程计价/表/row");
            foreach (object obj in xmlNodeList)
            {
                XmlNode xmlNode = (XmlNode)obj;
                XmlElement xmlElement = (XmlElement)xmlNode;
                if (xmlElement.GetAttribute("id").Equals("1"))
                {
                    // Only direct 清单专业 children are listed here; deeper nesting does not appear in
                    // this table.
                    foreach (object obj2 in xmlNode.SelectNodes("清单专业"))
                    {
                        XmlNode xmlNode2 = (XmlNode)obj2;
                        XmlElement xmlElement2 = (XmlElement)xmlNode2;
                        pdfGenerate.AddToCell2((num++).ToString());
                        pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("name"), 1, 1);
                        pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("项目名称"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("totalPrice")), 1, 1);
                    }
                }
                pdfGenerate.AddToCell2((num++).ToString());
                // The name cell spans two columns where category lines use two separate cells, so
                // the total line still fills the four columns.
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("项目名称"), 1, 2);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("totalPrice")), 1, 1);
            }
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
