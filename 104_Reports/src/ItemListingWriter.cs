/*
 * Renders the award-stage pre-review notice as a PDF section with a bold heading, an introductory
 * phrase built from cache fields, and a five-column table. The table has one row per Item element
 * of cache.doc_temp and ends with a total row. The table object is never passed to the cell calls,
 * which go through pdf, so createTable must run before any row cells are added and AddInSection
 * only after the last one.
 */
using System;
using System.Xml;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using ElvaLio;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;

class ItemListingWriter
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
        // If read as relative widths, these total 12, giving the 预审事项 column a third of the table
        // width.
        float[] widths = new float[] { 1.0f, 4.0f, 2.0f, 2.0f, 3.0f };
        PdfPTable table = pdf.CreatePDFTable(5, widths);
        table.HeaderRows = 1;
        pdf.AddToCell2("序号");
        pdf.AddToCell2("预审事项");
        pdf.AddToCell2("预审结论");
        pdf.AddToCell2("结果性质");
        pdf.AddToCell2("查看详情");

        return table;
    }
    // 中标审核 表格
    [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteItemListReport(PDFGenerate pdf, ElvaLio.GlobalCache cache)
    {
        Section yushenSection = pdf.CreateSection("预审结果通知书（定标环节）", 1, cache.chap);

        pdf.SetFont("宋体", 18.0f, 1);
        pdf.AddInSection(pdf.CreateParagraph(1, "预审结果通知书（定标环节）"), yushenSection);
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
            XmlElement xe = (XmlElement)nodelist[i];
            pdf.AddToCell2(xe.GetAttribute("xh"));
            pdf.AddToCell2_Left(xe.GetAttribute("err"), 1, 1);//预审事项
            // Items whose de2 contains "未指定明确计分规则" are listed but left out of the total. An empty
            // je2 counts as 0, and any other value must parse as a decimal or Convert.ToDecimal
            // throws. Example: "1.5", "" and "2" sum to 3.5.
            if (xe.GetAttribute("de2").IndexOf("未指定明确计分规则") < 0)
            {
                allJE += Convert.ToDecimal((xe.GetAttribute("je2") == "")?"0":xe.GetAttribute("je2"));
            }
            // A result of "-1" shows "-" instead of the amount and also reaches the blank cell at
            // the end of the chain below.
            if (xe.GetAttribute("result") == "-1")
            {
                pdf.AddToCell2_Right(("-"), 1, 1);//预审结论
            }
            else
            {
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("je2")), 1, 1);//预审结论
            }


            // This fourth cell stays blank, so the result text lands in the fifth column, under
            // the 查看详情 header.
            pdf.AddToCell2("");

            // Codes 0 to 4 map to pass, fail, pass with warning, does not exist and warning; any
            // other value gives an empty cell.
            if (xe.GetAttribute("result")  == "0")
            {
                pdf.AddToCell2_Left("√ 通过", 1, 1);

            }
            else if (xe.GetAttribute("result") == "1")
            {

                pdf.AddToCell2_Left("× 不通过", 1, 1);
            }
            else if (xe.GetAttribute("result") == "2")
            {
                pdf.AddToCell2_Left("带预警通过", 1, 1);
            }
            else if (xe.GetAttribute("result") == "3")
            {
                pdf.AddToCell2_Left("不存在", 1, 1);
            }
            else if (xe.GetAttribute("result") == "4")
            {
                pdf.AddToCell2_Left("预警", 1, 1);
            }
            else
            {
                pdf.AddToCell2_Left("", 1, 1);
            }
        }
        // With the last argument read as a column span, this row fills 2 + 1 + 1 + 1 = 5 columns.
        pdf.AddToCell2("总分", 1, 2);
        // AwayFromZero turns 2.345 into 2.35, where banker's rounding would give 2.34.
        pdf.AddToCell2_Right((PDFGenerate.ConvertJE(Math.Round(allJE, 2, MidpointRounding.AwayFromZero).ToString())), 1, 1);
        pdf.AddToCell2("");
        pdf.AddToCell2("");//查看详情
        pdf.AddInSection(table, yushenSection);
        pdf.NewSectionPage(yushenSection);
    }
}
