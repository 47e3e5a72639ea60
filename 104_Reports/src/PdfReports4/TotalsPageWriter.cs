/*
 * Writes a PDF section that lists the Item elements under Content2015/PartSix in a five-column
 * table, then a total row with the sum of their amounts. WriteZlje writes the title and project
 * name, gets the header row from BuildZlje, and adds five cells per item through the shared
 * PDFGenerate. The table held by PDFGenerate receives the cells in call order.
 */
using System.Runtime.CompilerServices;

namespace PdfReports4 {
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriterDialog;
    using System;
    using System.Xml;
    public class TotalsPageWriter {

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
            // The 18-point font applies only to the title paragraph; switching back to 9 before
            // the project-name phrase keeps the rest of the section at body size.
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "暂列金额（引导部分）"), section);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase = pdfGenerate.CreatePhrase("工 程 名 称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable tableLayout = BuildZlje(pdfGenerate);
            XmlNodeList xmlNodeInfo_viss = globalCache.ReadNodes("Content2015/PartSix/Item");
            //遍历工程
            decimal summary = 0;
            for (int i_viss = 0; i_viss < xmlNodeInfo_viss.Count; i_viss++) {
                XmlNode item_vis=xmlNodeInfo_viss[i_viss];
                var item = (XmlElement)item_vis;
                pdfGenerate.AddToCell2(item.GetAttribute("xh"));
                pdfGenerate.AddToCell2_Left(item.GetAttribute("mc"), 1, 1);
                pdfGenerate.AddToCell2(item.GetAttribute("dw"));
                // An empty je adds 0, and a non-numeric one makes Convert.ToDecimal throw.
                // Example: je values "100", "" and "0.125" sum to 100.125.
                summary += Convert.ToDecimal(item.GetAttribute("je") == "" ? "0" : item.GetAttribute("je"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("je")), 1, 1);
                pdfGenerate.AddToCell2_Left(item.GetAttribute("bz"), 1, 1);
            }
            // The total row has only three cells, so the label with arguments 1, 3 must take the
            // place of the first three columns to keep the amount under the amount column.
            pdfGenerate.AddToCell2("暂列金额合计（引导部分）", 1, 3);
            // Rounding away from zero to two places turns 100.125 into 100.13 before ConvertJE
            // formats it.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(summary, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(tableLayout, section);
            pdfGenerate.NewSectionPage(section);
        }
        
    }
}
