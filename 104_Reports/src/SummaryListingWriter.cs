/*
 * Renders the evaluation-stage pre-review notice: a heading, an introductory phrase from cache
 * fields, and a five-column table with one row per Item element of cache.doc_temp plus a total
 * row. createTable adds the header cells, and WriteSummaryReport then adds each body cell through
 * pdf in row order before placing the table in the section.
 */
using System;
using System.Xml;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using ElvaLio;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;

class SummaryListingWriter
{
    /// <summary>
    /// 创建表格
    /// </summary>
    /// <param name="pdf"></param>
    /// <param name="cache"></param>
    /// <returns>返回表格</returns>
    [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    static PdfPTable createTable(PDFGenerate pdf, ElvaLio.GlobalCache cache)
    {
        pdf.SetFont("宋体", 9.0f);
        float[] widths = new float[] { 1.0f, 4.0f, 2.0f, 2.0f,3.0f};
        PdfPTable table = pdf.CreatePDFTable(5, widths);
        table.HeaderRows = 1;
        pdf.AddToCell2("序号");
        pdf.AddToCell2("预审事项");
        pdf.AddToCell2("预审结论");
        pdf.AddToCell2("结果性质");
        pdf.AddToCell2("查看详情");

        return table;
    }


    //投标文件预审结果 表格
    [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteSummaryReport(PDFGenerate pdf, ElvaLio.GlobalCache cache)
    {
        // The section title leaves out the stage suffix that the paragraph below shows.
        Section yushenSection = pdf.CreateSection("预审结果通知书", 1, cache.chap);

        pdf.SetFont("宋体", 18.0f, 1);
        pdf.AddInSection(pdf.CreateParagraph(1, "预审结果通知书（评标环节）"), yushenSection);
        pdf.SetFont("宋体", 9.0f);
        Phrase phrase = pdf.CreatePhrase("关于 ");
        Chunk aaa = pdf.CreateChunk(cache.strXMMC + "（" + cache.strDwgcMC);
        pdf.AddInSection(pdf.AddChunk(phrase, aaa), yushenSection);

        PdfPTable table = createTable(pdf, cache);
        XmlNodeList nodelist;
        nodelist = cache.doc_temp.SelectNodes("/xml/Item");
        decimal allJE = 0;
        for (int i = 0; i < nodelist.Count; i++)
        {
            XmlNode xn = nodelist[i];
            XmlElement xe = (XmlElement)xn;

            pdf.AddToCell2(xe.GetAttribute("xh"));
            pdf.AddToCell2_Left(xe.GetAttribute("err"), 1, 1);//预审事项
            pdf.AddToCell2(xe.GetAttribute("result2"));//预审结论

            // Every item's je2 is summed, with no de2 filter. An empty value counts as 0, and
            // non-numeric text makes Convert.ToDecimal throw.
            allJE += Convert.ToDecimal((xe.GetAttribute("je2") == "") ? "0" : xe.GetAttribute("je2"));

            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("je2")), 1, 1);//结果性质
            // The de2 text is printed under the 查看详情 header.
            pdf.AddToCell2_Left(xe.GetAttribute("de2"), 1, 1);//查看详情
        }
        // With the last argument read as a column span, this row fills 3 + 1 + 1 = 5 columns. The
        // total is rounded to two places, with halves rounded away from zero.
        pdf.AddToCell2("总分", 1, 3);
        pdf.AddToCell2_Right((PDFGenerate.ConvertJE(Math.Round(allJE, 2, MidpointRounding.AwayFromZero).ToString())), 1, 1);
        pdf.AddToCell2("");//查看详情
        pdf.AddInSection(table, yushenSection);
        pdf.NewSectionPage(yushenSection);
    }
}
