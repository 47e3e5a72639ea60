/*
 * Writes a PDF section with a five-column table of the Item elements under Content2015/PartFour,
 * each followed by all of its nested Item descendants, and ends the table with a total row.
 * WriteZlje sets up the title and project name, gets the header row from BuildZlje, writes each
 * top-level item and then hands it to WriteZlBreif. WriteZlBreif recurses depth-first through the
 * child Items using the same five-cell row layout. Every cell goes through the shared PDFGenerate,
 * so rows land in the table in the order the calls are made.
 */
using System.Runtime.CompilerServices;

namespace PdfReports4 {
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriterDialog;
    using System;
    using System.Xml;
    public class SummaryPageWriter {

        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable BuildZlje(PDFGenerate pdfGenerate) {
            pdfGenerate.SetFont("宋体", 9);
            float[] zlbgWidths = { 1, 4, 2, 2, 3 };
            PdfPTable tableLayout = pdfGenerate.CreatePDFTable(5, zlbgWidths);
            tableLayout.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("金额（元）");
            pdfGenerate.AddToCell2("备注");
            return tableLayout;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZlje(PDFGenerate pdfGenerate, GlobalCache globalCache) {
            Section section = pdfGenerate.CreateSection("暂列金额（引导部分）", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "暂列金额（引导部分）"), section);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase = pdfGenerate.CreatePhrase("工 程 名 称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable tableLayout = BuildZlje(pdfGenerate);
            decimal summary = 0;
            XmlNode node_project = globalCache.ReadNode("Content2015/PartFour");
            foreach (XmlNode item_p in node_project.SelectNodes("Item")) {
                var item = (XmlElement) item_p;
                pdfGenerate.AddToCell2(item.GetAttribute("xh"));
                pdfGenerate.AddToCell2_Left(item.GetAttribute("mc"), 1, 1);
                pdfGenerate.AddToCell2(item.GetAttribute("dw"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("je")), 1, 1);
                pdfGenerate.AddToCell2_Left(item.GetAttribute("bz"), 1, 1);
                // 递归显示明细
                WriteZlBreif(pdfGenerate, globalCache, item_p);
                // Only top-level amounts are summed; the nested rows written by WriteZlBreif are
                // shown but not added. An empty je counts as 0, while a non-numeric one makes
                // Convert.ToDecimal throw. Example: je values "12.5", "" and "3.005" sum to
                // 15.505.
                summary += Convert.ToDecimal(item.GetAttribute("je") == "" ? "0" : item.GetAttribute("je"));
            }
            // The total row has only three cells, so the label with arguments 1, 3 must cover the
            // first three columns for the amount to fall under the amount column.
            pdfGenerate.AddToCell2("暂列金额合计（引导部分）", 1, 3);
            // Rounds to two places, away from zero, before formatting, so 15.505 becomes 15.51.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(summary, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(tableLayout, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Writes one row for each child Item of xmlNodeInfo, and right after each row,
        /// recursively, that child's own children. A tree A{B{C}, D} therefore comes out as A, B,
        /// C, D beneath the parent's row. Depth is limited only by the XML nesting, and none of
        /// these amounts are totalled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteZlBreif(PDFGenerate o, GlobalCache strDlgcXml, XmlNode xmlNodeInfo)
        {
            
            XmlNodeList xmlNodeInfo_zbs = xmlNodeInfo.SelectNodes("Item");
            foreach (XmlNode item_z in xmlNodeInfo_zbs)
            {
                XmlElement item_z_el = (XmlElement)item_z;
                o.AddToCell2(item_z_el.GetAttribute("xh"));
                o.AddToCell2_Left(item_z_el.GetAttribute("mc"), 1, 1);
                o.AddToCell2(item_z_el.GetAttribute("dw"));
                o.AddToCell2_Right(PDFGenerate.ConvertJE(item_z_el.GetAttribute("je")), 1, 1);
                o.AddToCell2_Left(item_z_el.GetAttribute("bz"), 1, 1);

                WriteZlBreif(o, strDlgcXml, item_z);
            }
        }

    }
}
