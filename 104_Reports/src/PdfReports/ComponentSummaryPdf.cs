/*
 * Renders the quality, schedule and project manager overview section. WriteComponentSummary opens
 * a section under globalCache.chap, writes the title and bidder name line, and builds a
 * seven-column table through CreateHeaderTable. It adds one row per XMLDATA/ZYGC_20DE_BGB node of
 * globalCache.doc_temp and closes with a totals row. The table is the same as ComponentListPdf's.
 * Cell calls carry no table, so they fill the one pdfGenerate created last, strictly left to
 * right.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace PdfReports
{
    public class ComponentSummaryPdf
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static global::iTextSharp.text.pdf.PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            global::iTextSharp.text.pdf.PdfPTable table; float[] widths = new float[]
			{
				1f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
            table = pdfGenerate.CreatePDFTable(7, widths);
            // One header row makes the titles reappear on every page the table continues onto.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("投标单位名称");
            pdfGenerate.AddToCell2("质量标准");
            pdfGenerate.AddToCell2("工期(日历天)");
            pdfGenerate.AddToCell2("计划开工时间");
            pdfGenerate.AddToCell2("投标报价(元)");
            pdfGenerate.AddToCell2("备注");
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteComponentSummary(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNodeList xmlNodeList = null;
            global::iTextSharp.text.Section section = pdfGenerate.CreateSection("质量/工期/主要工程量及项目经理一览表", 1, globalCache.chap);
            pdfGenerate.SetFont(Constant.heiti, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "质量/工期/主要工程量及项目经理一览表"), section);
            pdfGenerate.SetFont(Constant.heiti, 9f);
            global::iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase("投标单位名称(盖单位章)：");
            global::iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            global::iTextSharp.text.pdf.PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);
            xmlNodeList = globalCache.doc_temp.SelectNodes("XMLDATA/ZYGC_20DE_BGB");
            decimal total; total = 0m;
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlElement xmlElement = (XmlElement)xmlNodeList[i];
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("投标单位名称"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("质量标准"), 1, 1);
                // The fourth column, headed in calendar days, shows YQTS passed through ConvertJE.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("YQTS")), 1, 1);
                // Two blanks fill the start-time and bid-price columns, so the remark still lands
                // in the seventh column.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("备注"), 1, 1);
                // An absent YQTS reads as "" and adds 0. A value that Convert.ToDecimal cannot
                // parse throws and aborts the section.
                total += System.Convert.ToDecimal((xmlElement.GetAttribute("YQTS") == "") ? "0" : xmlElement.GetAttribute("YQTS"));
            }
            // If the last argument is a column span, the label covers three columns and the total
            // lands under YQTS, followed by three blanks to reach seven.
            pdfGenerate.AddToCell2("合     价：", 1, 3);
            // Rounding is half away from zero, so 2.125 shows as "2.13"; an empty node list gives
            // "0".
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
