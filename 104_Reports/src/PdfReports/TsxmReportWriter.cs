/*
 * Builds the special-expenditure detail section of a PDF report from the XML held in globalCache.
 * It adds a titled section to the cached chapter and a unit-name line, then builds a seven-column
 * table with a header row. It writes one row per Root/Excel/tsxm/child element and a total row.
 * Cells are written through pdfGenerate rather than the table object, so the order of the calls
 * decides which column each value lands in.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports
{
    public class TsxmReportWriter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static iTextSharp.text.pdf.PdfPTable CreateZhuanxmTable(Alvorio.ZTB.Core.PDFGenerate pdfGeneraxt)
        {
            pdfGeneraxt.SetFont("segoe UI", 9, 1);

            // These are relative column widths, so the item and basis columns get the most room.
            float[] cellWidth7 = new float[] { 1f, 4f, 3f, 1f, 2f, 2f, 2f };

            iTextSharp.text.pdf.PdfPTable mytabletsxm = pdfGeneraxt.CreatePDFTable(7, cellWidth7);

            // iTextSharp repeats the first row, the header, on every page the table spans.
            mytabletsxm.HeaderRows = 1;

            pdfGeneraxt.AddToCell2("序号");
            pdfGeneraxt.AddToCell2("专项支出事项");
            pdfGeneraxt.AddToCell2("立项依据及内容");
            pdfGeneraxt.AddToCell2("数量");
            pdfGeneraxt.AddToCell2("拟采购单价");
            pdfGeneraxt.AddToCell2("金额(万元)");
            pdfGeneraxt.AddToCell2("备注");

            return mytabletsxm;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteTsxm(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            #region 专项支出事项

            XmlNodeList nodeListtsxm;
            iTextSharp.text.Section tsxmSection = pdfGenerate.CreateSection("专项支出情况明细表", 1, globalCache.chap);


            pdfGenerate.SetFont("segoe UI", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "专项支出情况明细表"), tsxmSection);

            pdfGenerate.SetFont("segoe UI", 9);
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase("单位名称：");
            iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk) ,tsxmSection);

            iTextSharp.text.pdf.PdfPTable mytabletsxm = CreateZhuanxmTable(pdfGenerate);



            pdfGenerate.SetFont("segoe UI", 9);

            // If no child nodes match, the table holds only the header and a total row of 0.
            nodeListtsxm = globalCache.doc_temp.SelectNodes(@"Root/Excel/tsxm/child");

            double sum = 0.0d;
            for (int i = 0; i < nodeListtsxm.Count; i++)
            {
                XmlElement element = (System.Xml.XmlElement)nodeListtsxm[i];

                pdfGenerate.AddToCell2(element.GetAttribute("DJ"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("XM"), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute("DE"), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute("A10"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("A5"), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute("A6")), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute("A7"), 1, 1);

                sum += Convert.ToDouble((element.GetAttribute("A6") == "") ? "0" : element.GetAttribute("A6"));
            }
            // The 5 here, plus the two cells after it, adds up to the table's seven columns.
            pdfGenerate.AddToCell2("合计", 1, 5);

            // Rounding is away from zero, so a sum of 0.125 shows as 0.13.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE((Math.Round(sum, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(mytabletsxm, tsxmSection);
            // The section ends with a page break.
            pdfGenerate.NewSectionPage(tsxmSection);

            #endregion
        }
    }
}
