/*
 * Writes a section with a six-column table that has one row for each 清单分部信息 node in the cached XML
 * document. WriteXpscl writes the heading and contractor line and gets the header row from
 * getTable. It then adds each node's attributes as cells in header order and puts the finished
 * table into the section. With no matching nodes, the table holds only its header.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Gclqd
{
     public class XpsclSection
    {
         private static iTextSharp.text.pdf.PdfPTable getTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate,
       PdfWriterDialog.GlobalCache globalCache)
        {
            //创建表格并设置表头
            pdfGenerate.SetFont(PdfWriterDialog.DefinedFonts.BASE_FONT_CHINESE, 10, iTextSharp.text.Font.BOLD);
            // Relative widths for the six columns: the item name gets four parts, and 序号 and 单位
            // get one each.
            float[] widths = { 1f, 3f, 4f, 1f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            iTextSharp.text.pdf.PdfPCell cell = pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("编码");
            pdfGenerate.AddToCell2("清单项目名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("综合单价");
            return table;
        }

        public static void WriteXpscl(Alvorio.ZTB.Core.PDFGenerate pdfGenerate,
   PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("许可审查结论", 1, globalCache.chap);
            pdfGenerate.SetFont(PdfWriterDialog.DefinedFonts.BASE_FONT_CHINESE, 16, iTextSharp.text.Font.BOLD); //设定字体，大小，样式
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "许可审查结论"), section);

            pdfGenerate.SetFont(PdfWriterDialog.DefinedFonts.BASE_FONT_CHINESE, 12, iTextSharp.text.Font.BOLD);
            Phrase phrase = pdfGenerate.CreatePhrase("施工单位：");
            pdfGenerate.SetFont("宋体", 12F);
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "   编号：" + globalCache.strDwgcBH + "   施工单位盖章：");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            iTextSharp.text.pdf.PdfPTable table = getTable(pdfGenerate, globalCache);

            // Data rows use a 9-point font, smaller than the 10-point bold header.
            pdfGenerate.SetFont(PdfWriterDialog.DefinedFonts.BASE_FONT_CHINESE, 9);
            XmlNodeList CommonBillNodes = globalCache.doc_temp.SelectNodes("/清标报告/清单报审记录/清单分部信息");
            for (int i = 0; i < CommonBillNodes.Count; i++)
            {
                XmlNode CommonBillNode = CommonBillNodes[i];
                XmlElement CommonBillElement = (XmlElement)CommonBillNode;
                // The 序号 column is filled from the 标段年 attribute, not from a counter.
                pdfGenerate.AddToCell2(CommonBillElement.GetAttribute("标段年"));
                pdfGenerate.AddToCell2_Left(CommonBillElement.GetAttribute("工程部分"), 1, 1);
                pdfGenerate.AddToCell2_Left(CommonBillElement.GetAttribute("分部工程名称"), 1, 1);
                pdfGenerate.AddToCell2(CommonBillElement.GetAttribute("工程量清单单位"));
                // An empty quantity counts as 0, while a non-numeric one makes Convert.ToDecimal
                // throw and stops the section. The cell itself shows the raw attribute passed
                // through ConvertJE.
                decimal gcl = Convert.ToDecimal(CommonBillElement.GetAttribute("工程量清单数量") == "" ? "0" : CommonBillElement.GetAttribute("工程量清单数量"));
                pdfGenerate.AddToCell2_Right( Alvorio.ZTB.Core.PDFGenerate.ConvertJE(CommonBillElement.GetAttribute("工程量清单数量")), 1, 1);
                decimal df = Convert.ToDecimal(CommonBillElement.GetAttribute("工程量清单综合单价") == "" ? "0" : CommonBillElement.GetAttribute("工程量清单综合单价"));
                // The unit price is rounded to two places with halves going away from zero. So
                // 12.345 becomes 12.35 and -12.345 becomes -12.35, where the default banker's
                // rounding would give 12.34. An empty price is treated as 0.
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(df,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
            }
            // The table is added only after every row has been written.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
