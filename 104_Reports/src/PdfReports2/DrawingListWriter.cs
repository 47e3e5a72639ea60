/*
 * Builds the sub-item price summary section of a PDF report from the "row" elements of a cached
 * XML document, writing a three-column table (sequence number, name, amount) through a PDFGenerate
 * instance. Both public writers open a section in the cached chapter, add a title and a name/code
 * line, and create the table with a shared header. They then emit three cells per row and finally
 * place the table in the section and start a new section page. WriteDWGC_New differs by expanding
 * flagged rows with nested child rows through a recursive helper and by splitting one named fee
 * row into two.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using System.Data.Common;

namespace PdfReports2
{
    public class DrawingListWriter
    {
        /// <summary>
        /// Creates the three-column table with relative widths 1:5:2 and writes its bold header
        /// cells, leaving the font at bold 9pt for the caller to reset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateSummaryTable(PDFGenerate o)
        {
            float[] s = new float[3] { 1f, 5f, 2f };
            PdfPTable x = o.CreatePDFTable(3, s);
            // One header row makes iTextSharp repeat the header on every page the table spans.
            x.HeaderRows = 1;
            o.SetFont("仿宋_GB2312", 9f, 1);
            o.AddToCell2("序号");
            o.AddToCell2("分项名称");
            o.AddToCell2("投标文件金额（元）");
            return x;
        }
        /// <summary>
        /// 【商务标-报价表-底稿】
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDWGC(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section section_dw = pdfGenerate.CreateSection("分项报价汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont("仿宋_GB2312", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分项报价汇总表"), section_dw);
            pdfGenerate.SetFont("仿宋_GB2312", 9f);
            iTextSharp.text.Phrase phrase0 = pdfGenerate.CreatePhrase("子目名称：");
            // Name and code come from the global cache, so they must be filled in before this
            // writer runs.
            Chunk chunk_dwgcmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "  子目编号：" + globalCache.strDwgcBH + StringResources.StringTable.kq4RYwmW3S(128));

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase0, chunk_dwgcmc), section_dw);
            PdfPTable table = CreateSummaryTable(pdfGenerate);
            pdfGenerate.SetFont("仿宋_GB2312", 9f);

            // The table body is written by the cell calls below on pdfGenerate rather than on the
            // table variable, so these cells must come after CreateSummaryTable and before the
            // table is added to the section.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("//row");
            foreach (XmlNode node in xmlNodeList)
            {
                XmlElement xml_node11 = (XmlElement)node;
                // An empty or missing fbxgc attribute puts a string-table entry in the sequence
                // column instead of the row's PXH.
                if (xml_node11.GetAttribute("fbxgc") == "")
                    pdfGenerate.AddToCell2(StringResources.StringTable.kq4RYwmW3S(5106));
                else
                    pdfGenerate.AddToCell2(xml_node11.GetAttribute("PXH"));

                pdfGenerate.AddToCell2_Left(xml_node11.GetAttribute("MC"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xml_node11.GetAttribute("JE")), 1, 1);
            }

            // The finished table is added only after every row has been written.
            pdfGenerate.AddInSection(table, section_dw);
            pdfGenerate.NewSectionPage(section_dw);
        }

        /// <summary>
        /// 【投标函附件四（适合模式二）-取费表-底稿】
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDWGC_New(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section section_dw = pdfGenerate.CreateSection("分项报价汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont("仿宋_GB2312", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分项报价汇总表"), section_dw);
            pdfGenerate.SetFont("仿宋_GB2312", 9f);
            iTextSharp.text.Phrase phrase0 = pdfGenerate.CreatePhrase("子目名称：");
            Chunk chunk_dwgcmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "  子目编号：" + globalCache.strDwgcBH + StringResources.StringTable.kq4RYwmW3S(128));

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase0, chunk_dwgcmc), section_dw);
            PdfPTable table = CreateSummaryTable(pdfGenerate);
            pdfGenerate.SetFont("仿宋_GB2312", 9f);

            XmlNodeList xmlNodeList01 = globalCache.doc_temp.SelectNodes("//row");
            foreach (XmlNode node01 in xmlNodeList01)
            {
                XmlElement xml_node11 = (XmlElement)node01;
                // Rows flagged "是" get their own row, followed by the child rows of a separate
                // template node.
                if (xml_node11.GetAttribute("fbxgc") == "是" )
                {
                    pdfGenerate.AddToCell2(xml_node11.GetAttribute("PXH"));
                    pdfGenerate.AddToCell2_Left(xml_node11.GetAttribute("MC"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xml_node11.GetAttribute("JE")), 1, 1);

                    ArrayList arrayList = new ArrayList();
                    // The same template node is read for every flagged row, so its whole subtree
                    // is listed again under each one, numbered with that row's PXH.
                    XmlNode root1 = globalCache.ReadNode_Temp(StringResources.StringTable.kq4RYwmW3S(5112));
                    dzpdf_Body(pdfGenerate, globalCache,  arrayList, root1, xml_node11.GetAttribute("PXH"));
                }
                else
                {
                    // An unflagged row named "安全文明施工费" becomes two table rows: a fixed "民用建筑"
                    // label with the JE02 amount, then the original name with the JE amount.
                    if (xml_node11.GetAttribute("fbxgc") == "" && xml_node11.GetAttribute("MC") == "安全文明施工费")
                    {
                        pdfGenerate.AddToCell2(xml_node11.GetAttribute("PXH"));
                        pdfGenerate.AddToCell2_Left("民用建筑安全文明施工费", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xml_node11.GetAttribute("JE02")), 1, 1);

                        try
                        {
                            // The second row's number is PXH plus one, for example "3" gives "4".
                            // A PXH that is not an integer, such as "3a" or empty, falls into the
                            // catch and reuses PXH unchanged.
                            pdfGenerate.AddToCell2((Convert.ToInt32(xml_node11.GetAttribute("PXH")) + 1).ToString());
                        }
                        catch
                        {
                            pdfGenerate.AddToCell2(xml_node11.GetAttribute("PXH"));
                        }
                        pdfGenerate.AddToCell2_Left(xml_node11.GetAttribute("MC"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xml_node11.GetAttribute("JE")), 1, 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2(xml_node11.GetAttribute("PXH"));
                        pdfGenerate.AddToCell2_Left(xml_node11.GetAttribute("MC"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xml_node11.GetAttribute("JE")), 1, 1);
                    }
                }
            }

            pdfGenerate.AddInSection(table, section_dw);
            pdfGenerate.NewSectionPage(section_dw);
        }

        /// <summary>
        /// Walks every descendant element of node depth-first in document order. Each descendant
        /// whose fbxgc matches one of the accepted values adds one row whose number is the given
        /// prefix, a dot and its own PXH.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void dzpdf_Body(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache, ArrayList lst, XmlNode node, string strJE)
        {
            foreach (XmlNode childNode in node.SelectNodes("child::*"))
            {
                XmlElement xml_node11 = (XmlElement)childNode;
                // An element with any other fbxgc value gets no row, but its children are still
                // visited by the recursive call below.
                if (xml_node11.GetAttribute("fbxgc") == "否" || xml_node11.GetAttribute("fbxgc") == "" || xml_node11.GetAttribute("fbxgc") == "是" || xml_node11.GetAttribute("fbxgc") == "是2" || xml_node11.GetAttribute("fbxgc") == StringResources.StringTable.kq4RYwmW3S(5278))
                {
                    // The prefix is passed down unchanged, so grandchildren are numbered from the
                    // same top-level prefix. For example, prefix "2" with PXH "5" gives "2.5" at
                    // any depth.
                    pdfGenerate.AddToCell2(strJE + "." + xml_node11.GetAttribute("PXH"));
                    pdfGenerate.AddToCell2_Left(xml_node11.GetAttribute("MC"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xml_node11.GetAttribute("JE")), 1, 1);
                }
                // Recursion ends at elements with no child elements, since child::* then selects
                // nothing.
                dzpdf_Body(pdfGenerate, globalCache, lst, childNode, strJE);
            }

        }
    }
}
