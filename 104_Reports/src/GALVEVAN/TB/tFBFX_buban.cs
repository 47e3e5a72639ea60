/*
 * Builds the itemised bill section. Each direct 清单专业 child of a /工程计价/表/row with id "1" gets its
 * own six-column table, with a title, its nested 清单专业 entries as rows and a subtotal line.
 * CreateTableHead packs the title and column headings into an inner table, which becomes the outer
 * table's single header row. WriteRows recurses through the nesting, and each finished table goes
 * into the section before the next category starts. Rows with any other id produce nothing.
 */
using System;
using System.Collections;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;using System.Runtime.CompilerServices;


#pragma warning disable 1591

namespace GALVEVAN.TB
{
    public class tFBFX_buban
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTableHead(PDFGenerate pdfGenerate, GlobalCache globalCache, string strTitle)
        {
            pdfGenerate.SetFont(StringResources.StringTable.tmIZkF6J2S(0), 10f, 1);

            float[] widths2 = {2f, 5f, 2f, 2f, 2f, 2f};
            PdfPTable pdfptable = pdfGenerate.CreatePDFTable(6, widths2);
            pdfptable.HeaderRows = 1;


            // The inner table uses the same six widths as the outer one, so its heading cells line
            // up with the data columns below.
            float[] widths = {2f, 5f, 2f, 2f, 2f, 2f};
            PdfPTable pdfptable2 = pdfGenerate.CreatePDFTable(widths);

            // The title spans all six columns, so the inner table's first row holds only the title
            // and the next six cells form the heading row.
            pdfptable2.AddCell(pdfGenerate.CreateCell2(strTitle, 1, 6));
            pdfptable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.tmIZkF6J2S(138106)));
            pdfptable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.tmIZkF6J2S(138116)));
            pdfptable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.tmIZkF6J2S(2126)));
            pdfptable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.tmIZkF6J2S(2134)));
            pdfptable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.tmIZkF6J2S(4806)));
            pdfptable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.tmIZkF6J2S(4814)));

            // The inner table becomes one outer cell spanning six columns; with HeaderRows = 1,
            // title and headings repeat together on each page.
            pdfGenerate.AddToCell2(pdfptable2, 1, 6);

            return pdfptable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("分部分项工程量清单计价表", 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.tmIZkF6J2S(0), 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程量清单计价表"), section);
            pdfGenerate.SetFont(StringResources.StringTable.tmIZkF6J2S(0), 12f, 1);
            Phrase para = pdfGenerate.CreatePhrase("单项或单位工程名称：");
            pdfGenerate.SetFont(StringResources.StringTable.tmIZkF6J2S(0), 12f);
            Chunk rich_inform = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(para, rich_inform), section);
            
            ArrayList xch = new ArrayList();
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("/工程计价/表/row");
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode xmlNode = xmlNodeList[i];
                XmlElement xmlElement = (XmlElement)xmlNode;
                if (xmlElement.GetAttribute("id").Equals("1"))
                {
                    foreach (object obj in xmlNode.SelectNodes("清单专业"))
                    {
                        
                        XmlNode xmlNode2 = (XmlNode)obj;
                        XmlElement xmlElement2 = (XmlElement)xmlNode2;
                        // A new table for each category: its header carries this category's 项目名称,
                        // and every cell added until AddInSection below belongs to it.
                        PdfPTable table = CreateTableHead(pdfGenerate, globalCache, xmlElement2.GetAttribute("项目名称"));
                        pdfGenerate.SetFont(StringResources.StringTable.tmIZkF6J2S(0), 10f);
                        WriteRows(pdfGenerate, globalCache, xch, xmlNode2);

                        // The subtotal spans all six columns and shows the category's own
                        // totalPrice attribute, not a sum of the rows just written; the category
                        // itself gets no item row, only this line.
                        pdfGenerate.AddToCell2(xmlElement2.GetAttribute("项目名称") + "分部小计：" +
                                               PDFGenerate.ConvertJE(xmlElement2.GetAttribute("totalPrice")) + "元", 1, 6);
                        pdfGenerate.AddInSection(table, section);
                    }
                }
            }
            // A single page break follows all the category tables, not one per table.
            pdfGenerate.NewSectionPage(section);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteRows(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList list, XmlNode parentNode)
        {
            foreach (object obj in parentNode.SelectNodes("清单专业"))
            {
                XmlNode xmlNode = (XmlNode)obj;
                pdfGenerate.SetFont(StringResources.StringTable.tmIZkF6J2S(0), 10f);
                XmlElement xmlElement = (XmlElement)xmlNode;
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("name"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("项目名称"), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("计量单位"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("工程量")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("暂估单价")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("totalPrice")), 1, 1);
                // Recursing after writing the row gives pre-order output, with a category directly
                // above its own nested categories; a node without 清单专业 children ends the
                // recursion.
                WriteRows(pdfGenerate, globalCache, list, xmlNode);
            }
        }
    }
}
