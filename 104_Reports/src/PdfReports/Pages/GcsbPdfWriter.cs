/*
 * Builds the project-record section: the usual heading and project line, then one seven-column
 * table listing fb1list elements found anywhere under the sheet3 rows groups whose itemtype equals
 * the fixed literal. Only fb1list elements with scbj equal to "0" and zbsfts equal to "1" produce
 * a row. Rows are numbered by the static rowNumber counter, which WriteGcsb resets before the
 * traversal. Every group writes into the single table created up front, so that table is added to
 * the section only after all groups are processed.
 */
using Alvorio.ZTB.Core;
using itextsharp=iTextSharp;
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports.Pages
{
    public class GcsbPdfWriter
    {
        /// <summary>
        /// Static, so the value persists between reports. The reset in WriteGcsb stops numbering
        /// from continuing where an earlier call stopped.
        /// </summary>
        private static int rowNumber = 1;

        /// <summary>
        /// Seven relative widths, with the wide second column holding the dw text. HeaderRows = 1
        /// repeats the label row on each page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static itextsharp.text.pdf.PdfPTable CreateTable(PDFGenerate pdf)
        {
            pdf.SetFont("宋体", 10f, 1);
            float[] widths = new float[7] { 1f, 6f, 2f, 2f, 2f, 2f, 2f };
            itextsharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(7, widths);
            table.HeaderRows = 1;
            pdf.AddToCell2("序号");
            pdf.AddToCell2("投资类别");
            pdf.AddToCell2("中标价(万元)");
            pdf.AddToCell2("投资估算金额");
            pdf.AddToCell2("设计概算中标");
            pdf.AddToCell2("施工图预算中标");
            pdf.AddToCell2("备注");
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteGcsb(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            itextsharp.text.Section section = pdfGenerate.CreateSection("工程实绩", 1, globalCache.chap);
            
            pdfGenerate.SetFont("楷体_GB2312", 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程实绩"), section);
            
            pdfGenerate.SetFont("楷体_GB2312", 12f, 1);
            itextsharp.text.Phrase p1 = pdfGenerate.CreatePhrase("具体工程：");
            
            pdfGenerate.SetFont("宋体", 12f);
            itextsharp.text.Chunk p2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（编号:" + globalCache.strDwgcBH + "）");
            
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, p2), section);
            
            itextsharp.text.pdf.PdfPTable table = GcsbPdfWriter.CreateTable(pdfGenerate);
            
            pdfGenerate.SetFont("宋体", 10f);
            
            rowNumber = 1;
            
            ArrayList arrayList = new ArrayList();
            
            System.Xml.XmlNodeList xmlNodeList1 = globalCache.doc_temp.SelectNodes("export/sheet3/group/rows");
            for (int index1 = 0; index1 < xmlNodeList1.Count; ++index1)
            {
                System.Xml.XmlNode node = xmlNodeList1[index1];
                System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)node;
                if (xmlElement.GetAttribute("itemtype") == "仅在需要独立核算签发证书时填写")
                {
                    
                    GcsbPdfWriter.WriteRows(pdfGenerate, globalCache, arrayList, node);
                }
            }
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Recurses into every element child before handling this node's own fb1list children, so
        /// rows come out deepest level first. For a group holding fb1list A, which itself holds
        /// fb1list B, B is written as row 1 before A as row 2. An fb1list element is visited both
        /// by the recursion and by its parent's second loop, but only the parent's loop writes its
        /// row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteRows(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache, ArrayList list, System.Xml.XmlNode parentNode)
        {
            System.Xml.XmlNodeList fbfx_tbs = parentNode.SelectNodes("*");
            foreach (System.Xml.XmlNode node in fbfx_tbs)
            {
                GcsbPdfWriter.WriteRows(pdf, cache, list, node);
            }
            System.Xml.XmlNodeList fbfx_fbs = parentNode.SelectNodes("fb1list");
            foreach (System.Xml.XmlNode node in fbfx_fbs)
            {
                System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)node;
                // GetAttribute returns an empty string when the attribute is missing, so an
                // element lacking either flag is skipped.
                if (xmlElement.GetAttribute("scbj") == "0" && xmlElement.GetAttribute("zbsfts") == "1")
                {
                    // Seven cells per row match the seven columns; the last one is an empty
                    // remarks cell.
                    pdf.AddToCell2((rowNumber++).ToString());
                    pdf.AddToCell2_Left(xmlElement.GetAttribute("dw"), 1, 1);
                    pdf.AddToCell2(xmlElement.GetAttribute("gcfw"));
                    decimal num = Convert.ToDecimal(((xmlElement.GetAttribute("zbj")==""?"0":xmlElement.GetAttribute("zbj"))));
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("zbj")), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("tzgsje")), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("gstsje")), 1, 1);
                    pdf.AddToCell2("");
                }
            }
        }
    }
}
