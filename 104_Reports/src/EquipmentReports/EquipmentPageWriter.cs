/*
 * Builds a PDF section that lists only those Item elements under Content2015/PartTen whose type
 * attribute equals one fixed label, in an eight-column table, numbering them in the order found.
 * WriteDetail writes the section title and project name, then asks BuildZlje for the table and its
 * header row. After that it appends cells one by one through the shared PDFGenerate, whose current
 * font and current table carry over from call to call.
 */
using System.Runtime.CompilerServices;

namespace EquipmentReports {
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriterDialog;
    using System;
    using System.Xml;
    class EquipmentPageWriter {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable BuildZlje(PDFGenerate pdfGenerate) {
            pdfGenerate.SetFont("宋体", 9);
            float[] zlbgWidths = { 1, 3, 3, 3, 2, 2, 2, 2 };
            PdfPTable tableLayout = pdfGenerate.CreatePDFTable(8, zlbgWidths);
            tableLayout.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("型号规格方式");
            pdfGenerate.AddToCell2("单位数量说明");
            pdfGenerate.AddToCell2("生产厂家");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("暂估价");
            pdfGenerate.AddToCell2("备注");
            return tableLayout;
        }

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDetail(PDFGenerate pdfGenerate, GlobalCache globalCacheInstance) {
            Section section = pdfGenerate.CreateSection("暂列金额（引导部分）", 1, globalCacheInstance.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "暂列金额（引导部分）"), section);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase = pdfGenerate.CreatePhrase("工 程 名 称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCacheInstance.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable tableLayout = BuildZlje(pdfGenerate);
            XmlNodeList xmlNodeInfo_jj = globalCacheInstance.ReadNodes("Content2015/PartTen/Item");
            //遍历工程
            int k = 1;
            // Only matching items take a number from k, so numbering has no gaps: if the second
            // and fifth items match, they are numbered 1 and 2.
            for (int i_j = 0; i_j < xmlNodeInfo_jj.Count; i_j++) {
                var item = (XmlElement)xmlNodeInfo_jj[i_j];
                if (item.GetAttribute("type") == "设备购置费") {
                    // Each matching item adds exactly eight cells, one per column; adding or
                    // dropping one would shift every later cell into the wrong column.
                    pdfGenerate.AddToCell2((k++).ToString());
                    pdfGenerate.AddToCell2(item.GetAttribute("name"));
                    pdfGenerate.AddToCell2_Left(item.GetAttribute("mc"), 1, 1);
                    pdfGenerate.AddToCell2(item.GetAttribute("xhgg"), 0, "", 1, 1);
                    pdfGenerate.AddToCell2(item.GetAttribute("dw"));
                    var je = Convert.ToDecimal(item.GetAttribute("je") == "" ? "0" : item.GetAttribute("je"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("sl")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("je")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
            }
            // The table goes into the section only after all rows are written, and a new page
            // follows it.
            pdfGenerate.AddInSection(tableLayout, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
