/*
 * Renders a six-column pre-review table in which each Item element of cache.doc_temp becomes a
 * group: a heading row followed by one row per child element. Items of type 0, 1 and 2 are laid
 * out the same way, with a numbered heading row and a closing note row. Type 3 uses a single label
 * row and no note, and items of any other type add no rows. createTable adds the header cells,
 * WriteItemizedReport then adds every body cell through pdf in row order, and the finished table
 * goes into the section last.
 */
using System.Xml;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using ElvaLio;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;

class ItemizedInvoiceWriter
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
        // Six widths match the six header cells below; if read as relative widths, they total 13.
        float[] widths = new float[] { 1.0f, 4.0f, 2.0f, 2.0f, 2.0f, 2.0f };
        PdfPTable table = pdf.CreatePDFTable(6, widths);
        table.HeaderRows = 1;
        pdf.AddToCell2("序号");
        pdf.AddToCell2("预审事项");
        pdf.AddToCell2("预审结论");
        pdf.AddToCell2("结果性质");
        pdf.AddToCell2("审查依据");
        pdf.AddToCell2("查看详情");

        return table;
    }
    // 中标审核 表格
    [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteItemizedReport(PDFGenerate pdf, ElvaLio.GlobalCache cache)
    {
        Section yushenSection = pdf.CreateSection("预审结果通知书（定标环节）", 1, cache.chap);

        pdf.SetFont("宋体", 18.0f, 1);
        pdf.AddInSection(pdf.CreateParagraph(1, "预审结果通知书（定标环节）"), yushenSection);
        pdf.SetFont("宋体", 9.0f);
        Phrase phrase = pdf.CreatePhrase("关于 ");
        // The heading text repeats strXMMC after the bracketed strDwgcMC.
        Chunk aaa = pdf.CreateChunk(cache.strXMMC + "（" + cache.strDwgcMC + "）" + cache.strXMMC);
        pdf.AddInSection(pdf.AddChunk(phrase, aaa), yushenSection);

        PdfPTable table = createTable(pdf, cache);
        XmlNodeList nodelist;
        nodelist = cache.doc_temp.SelectNodes("/xml/Item");
        for (int i = 0; i < nodelist.Count; i++)
        {
            XmlNode xn = nodelist[i];
            XmlElement xe = (XmlElement)xn;
            // GetAttribute returns an empty string when type is absent, so such an item matches no
            // branch and is skipped.
            if (xe.GetAttribute("type").ToString() == "0")
            {

                // The heading row holds the number and the index text, then four blanks that fill
                // out the six columns.
                pdf.AddToCell2(xe.GetAttribute("xh"));
                pdf.AddToCell2_Left(xe.GetAttribute("index"), 1, 1);//预审事项
                pdf.AddToCell2("");
                pdf.AddToCell2("");
                pdf.AddToCell2("");
                pdf.AddToCell2("");

                // Each child must be an element, because the cast to XmlElement throws on text or
                // comment nodes. An Item with no children gives only its heading and note rows.
                foreach (XmlNode xn2 in xn.ChildNodes)
                {
                    XmlElement xe2 = (XmlElement)xn2;
                    pdf.AddToCell2(xe2.GetAttribute("no2"));
                    pdf.AddToCell2_Left(xe2.GetAttribute("err"), 1, 1);//预审事项
                    // The result2 text goes under 预审结论, and the converted je2 value goes under
                    // 结果性质.
                    pdf.AddToCell2(xe2.GetAttribute("result2"));//预审结论
                    pdf.AddToCell2_Right((PDFGenerate.ConvertJE(xe2.GetAttribute("je2"))), 1, 1);//结果性质
                    pdf.AddToCell2("");//审查依据
                    pdf.AddToCell2("");//查看详情
                }

                // With the last argument read as a column span, the note covers five columns and
                // the blank cell completes the sixth.
                pdf.AddToCell2("经预审，请核查以上预审不通过项。", 1, 5);
                pdf.AddToCell2("");//查看详情
            }
            else if (xe.GetAttribute("type").ToString() == "1")
            {
                pdf.AddToCell2(xe.GetAttribute("xh"));
                pdf.AddToCell2_Left(xe.GetAttribute("index"), 1, 1);//预审事项
                pdf.AddToCell2("");
                pdf.AddToCell2("");
                pdf.AddToCell2("");
                pdf.AddToCell2("");

                foreach (XmlNode xn2 in xn.ChildNodes)
                {
                    XmlElement xe2 = (XmlElement)xn2;
                    pdf.AddToCell2(xe2.GetAttribute("no2"));
                    pdf.AddToCell2_Left(xe2.GetAttribute("err"), 1, 1);//预审事项
                    pdf.AddToCell2(xe2.GetAttribute("result2"));//预审结论
                    pdf.AddToCell2_Right((PDFGenerate.ConvertJE(xe2.GetAttribute("je2"))), 1, 1);//结果性质
                    pdf.AddToCell2("");//审查依据
                    pdf.AddToCell2("");//查看详情
                }
                pdf.AddToCell2("经预审，请核查以上预审不通过项。", 1, 5);
                pdf.AddToCell2("");//查看详情

            }
            else if (xe.GetAttribute("type").ToString() == "2")
            {

                pdf.AddToCell2(xe.GetAttribute("xh"));
                pdf.AddToCell2_Left(xe.GetAttribute("index"), 1, 1);//预审事项
                pdf.AddToCell2("");
                pdf.AddToCell2("");
                pdf.AddToCell2("");
                pdf.AddToCell2("");

                foreach (XmlNode xn2 in xn.ChildNodes)
                {
                    XmlElement xe2 = (XmlElement)xn2;
                    pdf.AddToCell2(xe2.GetAttribute("no2"));
                    pdf.AddToCell2_Left(xe2.GetAttribute("err"), 1, 1);//预审事项
                    pdf.AddToCell2(xe2.GetAttribute("result2"));//预审结论
                    pdf.AddToCell2_Right((PDFGenerate.ConvertJE(xe2.GetAttribute("je2"))), 1, 1);//结果性质
                    pdf.AddToCell2("");//审查依据
                    pdf.AddToCell2("");//查看详情
                }
                pdf.AddToCell2("经预审，请核查以上预审不通过项。", 1, 5);
                pdf.AddToCell2("");//查看详情
            }
            else if (xe.GetAttribute("type").ToString() == "3")
            {
                // The type 3 heading joins index and label with a full-width colon in one cell
                // spanning five columns, followed by one blank.
                pdf.AddToCell2_Left(xe.GetAttribute("index") + "：" + xe.GetAttribute("label"), 1, 5);//预审事项
                pdf.AddToCell2("");//查看详情
                foreach (XmlNode xn2 in xn.ChildNodes)
                {
                    XmlElement xe2 = (XmlElement)xn2;
                    pdf.AddToCell2(xe2.GetAttribute("no2"));
                    pdf.AddToCell2_Left(xe2.GetAttribute("err"), 1, 1);//预审事项
                    pdf.AddToCell2(xe2.GetAttribute("result2"));//预审结论
                    pdf.AddToCell2_Right((PDFGenerate.ConvertJE(xe2.GetAttribute("je2"))), 1, 1);//结果性质
                    pdf.AddToCell2("");//审查依据
                    pdf.AddToCell2("");//查看详情
                }
            }

        }
        // The closing row is a blank, "提交代理" and four blanks, six cells in all. Unlike the other
        // two tables, this one computes no total.
        pdf.AddToCell2("");
        pdf.AddToCell2("提交代理");
        pdf.AddToCell2("");
        pdf.AddToCell2("");
        pdf.AddToCell2("");
        pdf.AddToCell2("");

        pdf.AddInSection(table, yushenSection);
        pdf.NewSectionPage(yushenSection);
    }
}
