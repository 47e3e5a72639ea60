/*
 * Builds one PDF chapter section: a heading, a line with the project name from
 * globalCache.strDwgcMC, and a five-column table with one row per XML node selected from
 * globalCache.doc_temp. WriteZlje calls CreatePriceTable to make the table and its header row,
 * then adds data rows, a total row and a trailing empty cell, adds the table to the section, and
 * finishes with NewSectionPage. The cell calls pass no table argument, so they must run in this
 * order between CreatePriceTable and AddInSection.
 */
using System;
using System.Xml;
using System.Runtime.CompilerServices;
namespace PdfReports2
{
    public class ChapterWriter
    {
        //资料价格
        private static iTextSharp.text.pdf.PdfPTable CreatePriceTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
           
            //表格
            pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 9f, 1);
            // Relative column widths summing to 12, so the second column gets 4/12, a third of the
            // table width.
            float[] datagridCell = { 1f, 4f, 2f, 2f, 3f };
            iTextSharp.text.pdf.PdfPTable Jdtable = (pdfGenerate.CreatePDFTable(5, datagridCell));
            //表头
            Jdtable.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(102));
            pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(144));
            pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(4458));
            pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(20468));
            pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(206));
            return Jdtable;
        }
        
        /// <summary>
        /// 写入资料价格
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZlje(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            XmlNodeList getNodeList;
            //标题
            iTextSharp.text.Section Jdsection = pdfGenerate.CreateSection(StringResources.StringTable.SHhuG63R74(20138), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.SHhuG63R74(20138)), Jdsection);

            //工程名称
            pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 9f);
            iTextSharp.text.Phrase p11 = pdfGenerate.CreatePhrase(StringResources.StringTable.SHhuG63R74(1086));
            iTextSharp.text.Chunk p12 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p11, p12), Jdsection);

            //表格
            iTextSharp.text.pdf.PdfPTable table_jd = CreatePriceTable(pdfGenerate);

            pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 9f);

            //填写资料价格表

            getNodeList = globalCache.doc_temp.SelectNodes(StringResources.StringTable.SHhuG63R74(20360));
            // Running total of the amount attribute, kept as decimal so the sum is exact before
            // rounding.
            decimal x = 0;
            for (int i = 0; i < getNodeList.Count; i++)
            {
                XmlNode jdxmlNode = getNodeList[i];
                XmlElement element = (XmlElement)jdxmlNode;

                pdfGenerate.AddToCell2(element.GetAttribute(StringResources.StringTable.SHhuG63R74(4982)));
                pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.SHhuG63R74(5012)), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute(StringResources.StringTable.SHhuG63R74(5036)));
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringTable.SHhuG63R74(5082))), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.SHhuG63R74(7540)), 1, 1);

                // An empty amount is replaced by a fixed fallback string before conversion, and a
                // non-numeric value makes Convert.ToDecimal throw. Rows with 12.5 and 3.25 give a
                // total of 15.75.
                x = x + Convert.ToDecimal((element.GetAttribute(StringResources.StringTable.SHhuG63R74(5082)) == "") ? StringResources.StringTable.SHhuG63R74(386) : element.GetAttribute(StringResources.StringTable.SHhuG63R74(5082)));
            }
            // With its 1, 3 arguments the label stands in for three cells, so with the total and
            // the empty cell added after it the row fills all five columns.
            pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(5426), 1, 3);
            // AwayFromZero rounds 2.345 to 2.35, where the default banker's rounding would give
            // 2.34.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(x, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table_jd, Jdsection);
            pdfGenerate.NewSectionPage(Jdsection);
        }


    }
}
