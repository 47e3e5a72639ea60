/*
 * Writes the qualification-review section for the section (package) list stage. It adds a headed
 * section and a line naming the tendering unit and its code. Then comes a thirteen-column table
 * built by CreateTableclzgDorraVo, with one row per matching XML row and a closing totals row.
 * While filling the rows it keeps a running decimal sum of the PSWJGZZJE attribute. That sum is
 * rounded to two places and shown in the totals row, under the column that carries that attribute.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;


namespace PdfReports2
{
    public class ClzgReport
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static  PdfPTable CreateTableclzgDorraVo(Alvorio.ZTB.Core.PDFGenerate o)
        {
            o.SetFont(PDFGenerate.Instance.GetBaseFont(), 9);
            float[] arrWidth = new float[] { 1, 3, 5, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = o.CreatePDFTable(13, arrWidth);
            table.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("投标人名称");
            o.AddToCell2("检查结果表表样");
            o.AddToCell2("审查内容");

            //a
            arrWidth = new float[] { 2, 2 };
            // Each of the four nested two-column tables puts a label cell across both columns,
            // over two caption cells, and is then added as one header cell. If the last argument
            // of AddToCell2 and CreateCell2 is the column span, the header fills 4 + 4 × 2 + 1 =
            // 13 cells, matching the thirteen columns.
            PdfPTable table_sum = o.CreatePDFTable(arrWidth);
            PdfPCell c_null = o.CreateCell2("开户银行账号", 1, 2);
            table_sum.AddCell(c_null);
            PdfPCell c_a3 = o.CreateCell2("系统初步审查结果为");
            table_sum.AddCell(c_a3);
            PdfPCell c_a4 = o.CreateCell2("满足要求");
            table_sum.AddCell(c_a4);
            o.AddToCell2(table_sum, 1, 2);

            //b
            arrWidth = new float[] { 2, 2 };
            table_sum = o.CreatePDFTable(arrWidth);
            c_null = o.CreateCell2("自行填写", 1, 2);
            table_sum.AddCell(c_null);
            PdfPCell c_b3 = o.CreateCell2("审查信息填写");
            table_sum.AddCell(c_b3);
            PdfPCell c_b4 = o.CreateCell2("评标专家审查结果");
            table_sum.AddCell(c_b4);
            o.AddToCell2(table_sum, 1, 2);

            //c
            arrWidth = new float[] { 2, 2 };
            table_sum = o.CreatePDFTable(arrWidth);
            c_null = o.CreateCell2("系统用", 1, 2);
            table_sum.AddCell(c_null);
            PdfPCell c_c3 = o.CreateCell2("审查信息填写");
            table_sum.AddCell(c_c3);
            PdfPCell c_c4 = o.CreateCell2("评标专家审查结果");
            table_sum.AddCell(c_c4);
            o.AddToCell2(table_sum, 1, 2);

            //d
            arrWidth = new float[] { 2, 2 };
            table_sum = o.CreatePDFTable(arrWidth);
            c_null = o.CreateCell2("系统用", 1, 2);
            table_sum.AddCell(c_null);
            PdfPCell c_d3 = o.CreateCell2("审查信息填写");
            table_sum.AddCell(c_d3);
            PdfPCell c_d4 = o.CreateCell2("评标专家审查结果");
            table_sum.AddCell(c_d4);
            o.AddToCell2(table_sum, 1, 2);



            o.AddToCell2("备注");

            return table;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNodeList replies;
            Section section = pdfGenerate.CreateSection("标段（包）清单环节资格审查结果", 1, globalCache.chap);
            pdfGenerate.SetFont(PDFGenerate.Instance.GetBaseFont(), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "标段（包）清单环节资格审查结果"), section);
            pdfGenerate.SetFont(PDFGenerate.Instance.GetBaseFont(), 9);

            iTextSharp.text.Phrase blast = pdfGenerate.CreatePhrase("招标单位：");
            iTextSharp.text.Chunk end = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(blast, end), section);

            // 填充待打印的数据
            iTextSharp.text.pdf.PdfPTable table = CreateTableclzgDorraVo(pdfGenerate);
            replies = globalCache.doc_temp.SelectNodes("DATA_ROOT/标段清单环节资格审查情况/更新时间为空的投标单位投标文件/row");

            decimal tempsum;
            tempsum = 0;
            // Each row writes thirteen cells: five from attributes, a blank, the two PSWJGZZ
            // values, four blanks and MEMO. This keeps every row aligned with the header.
            for (int i = 0; i < replies.Count; ++i)
            {
                XmlNode reply = replies[i];
                XmlElement replyele = (XmlElement)reply;
                pdfGenerate.AddToCell2(replyele.GetAttribute("SEQ"));
                pdfGenerate.AddToCell2(replyele.GetAttribute("TBUNITNAME"));
                pdfGenerate.AddToCell2_Left(replyele.GetAttribute("ZCZJ") + "(" + replyele.GetAttribute("ZCZJANNAME"), 1, 1);
                pdfGenerate.AddToCell2(replyele.GetAttribute("ZCZJBZCODE"));
                // An empty attribute counts as zero. Any other text that is not a number makes
                // Convert.ToDecimal throw, which stops the report. The value is parsed with the
                // current culture.
                tempsum += Convert.ToDecimal(replyele.GetAttribute("PSWJGZZJE")=="" ?"0": replyele.GetAttribute("PSWJGZZJE"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(replyele.GetAttribute("BANKNO")),1, 1);


                pdfGenerate.AddToCell2("");//空白表格
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(replyele.GetAttribute("PSWJGZZB")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(replyele.GetAttribute("PSWJGZZJE")), 1, 1);
                pdfGenerate.AddToCell2("");//空白表格
                pdfGenerate.AddToCell2("");//空白表格
                pdfGenerate.AddToCell2("");//空白表格
                pdfGenerate.AddToCell2("");//空白表格
                pdfGenerate.AddToCell2_Left(replyele.GetAttribute("MEMO"), 1, 1);
            }
            // The label takes four columns and three blanks follow it, so the total lands in the
            // eighth column, the one showing PSWJGZZJE in each row. Five more blanks complete the
            // thirteen.
            pdfGenerate.AddToCell2("标段（包）清单总额（元）", 1, 4);
            pdfGenerate.AddToCell2("");//空白表格
            pdfGenerate.AddToCell2("");//空白表格
            pdfGenerate.AddToCell2("");//空白表格
            // Rounding away from zero turns 12.345 into 12.35, where the default banker's rounding
            // would give 12.34. With no rows the sum stays 0.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(tempsum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");//空白表格
            pdfGenerate.AddToCell2("");//空白表格
            pdfGenerate.AddToCell2("");//空白表格
            pdfGenerate.AddToCell2("");//空白表格
            pdfGenerate.AddToCell2("");//空白表格


            // The table is added after the totals row, so the section gets header, rows and total
            // together before the new page.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
