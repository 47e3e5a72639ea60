/*
 * Renders a bill-quantity summary into a PDF section as a three-column table of code, name and
 * amount, headed by a title block. WriteGclqdhz builds the table, walks a cached XML result to add
 * rows while summing amounts into JeAll, then places the table. The row calls name no table, so
 * the table must be built first.
 */
using System;
using System.Collections;


namespace App.Cover
{
    using System.Runtime.CompilerServices;
    using System.Xml;
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    /// <summary>
    /// 工程量清单汇总
    /// </summary>
    public class BillSummaryWriter
    {
        /// <summary>
        /// 总价
        /// </summary>
        public static decimal JeAll = 0;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateSummaryTable(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
        {
            float[] celWidths = new float[] { 1, 4f, 3 };
            PdfPTable htbObj = pdf.CreatePDFTable(3, celWidths);
            TableEvent1 tbe = new TableEvent1(htbObj, pdf);
            htbObj.TableEvent = tbe;
            // The header row is the title block added below, so it repeats on each page.
            htbObj.HeaderRows = 1;
            htbObj.SkipLastFooter = true;
            pdf.SetFont("黑体", 18, 1);
            PdfPTable bottom = pdf.CreatePDFTable(celWidths);
            bottom.AddCell(pdf.CreateCell2_NoBorder("工程量清单汇总表", 1, 3));

            pdf.SetFont("黑体", 9);
            bottom.AddCell(pdf.CreateCell2_NoBorder_Left("项目名称： " + cache.strXMMC, 1, 3));
            bottom.AddCell(pdf.CreateCell2_NoBorder_Left("单位工程名称： " + cache.strDwgcMC, 1, 3));

            pdf.SetFont("黑体", 9, 1);

            bottom.AddCell(pdf.CreateCell2("项目编码"));
            bottom.AddCell(pdf.CreateCell2("项目名称"));
            bottom.AddCell(pdf.CreateCell2("金额"));
            // The title block becomes one row spanning all three columns.
            pdf.AddToCell2_NoBorder(bottom, 1, 3);
            return (htbObj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteGclqdhz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {

            Section Chapter = pdfGenerate.CreateSection("工程量清单汇总表", 1, globalCache.chap);
            PdfPTable _PDFTable = CreateSummaryTable(pdfGenerate, globalCache);

            //文件内容
            pdfGenerate.SetFont("黑体", 9);
            XmlNode root = globalCache.ReadNode_Temp("Dw_QueryDwqdhbbb_sub2_sel");
            // Reset so a second report does not add onto the previous total.
            JeAll = 0;

            ArrayList itemList = new ArrayList();
            BuildXmlNodeTree(pdfGenerate, globalCache, itemList, root);
            pdfGenerate.AddInSection(_PDFTable, Chapter);
            pdfGenerate.NewSectionPage(Chapter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void BuildXmlNodeTree(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache, System.Collections.ArrayList items, System.Xml.XmlNode parent)
        {
            pdf.SetFont("黑体", 9);
            // Recurse into isecho='false' nodes first, so their nested rows print before this
            // level's rows: A(false){B(true)} followed by C(true) prints B, then C. Nodes with
            // other isecho values are skipped along with their subtrees.
            foreach (XmlNode node in parent.SelectNodes("*[@isecho = 'false']"))
            {

                BuildXmlNodeTree(pdf, cache, items, node);
            }
            foreach (XmlNode node in parent.SelectNodes("*[@isecho = 'true']"))
            {
                //表正文
                XmlElement elem = (XmlElement)node;
                pdf.AddToCell2(elem.GetAttribute("项目编码"));
                pdf.AddToCell2_Left(elem.GetAttribute("xmmc"), 1, 1);
                // An empty amount counts as 0, and non-numeric text makes Convert.ToDecimal throw.
                decimal value = Convert.ToDecimal(elem.GetAttribute("dwfdje") == "" ? "0.00" : elem.GetAttribute("dwfdje"));
                JeAll += value;
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(elem.GetAttribute("dwfdje")), 1, 1);

            }
        }
    }
}
