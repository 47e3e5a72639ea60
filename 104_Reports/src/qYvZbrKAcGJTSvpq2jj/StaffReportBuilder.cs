/*
 * Builds a PDF section that lists each /LastResult/ItemConfig/ItemConItem element of
 * cache.doc_temp as a row of a six-column table, ending with a total row. The total is not summed
 * from the rows. It is read from an element whose DataType is 汇总行, and such elements get no row of
 * their own. The heading, unit line and table follow the same font and section steps as the other
 * builders.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace qYvZbrKAcGJTSvpq2jj
{
    internal class StaffReportBuilder
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateStaffTable(PDFGenerate pdf)
        {

            pdf.SetFont("楷体_GB2312", 9);
            // Relative widths 1:5:5:2:2:2 give each of the two text columns 5/17 of the table
            // width.
            float[] widths = new float[6]
            {
                1.0f,
                5.0f,
                5.0f,
                2.0f,
                2.0f,
                2.0f
            };
            PdfPTable table = pdf.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            {
                pdf.AddToCell2("序号");
                pdf.AddToCell2("评价事项");
                pdf.AddToCell2("评分内容");
                pdf.AddToCell2("评分标准");
                pdf.AddToCell2("标准分值");
                pdf.AddToCell2("评分");
            }
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildDetailSection(PDFGenerate pdf, ElvaLio.GlobalCache cache)
        {
            Section section = pdf.CreateSection("经审查，拟派项目部管理人员（技术标）得分情况如下：", 1, cache.chap);
            pdf.SetFont("楷体_GB2312", 18, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, "拟派项目部管理人员（技术标）得分情况如下："), section);
            pdf.SetFont("楷体_GB2312", 9);
            Phrase unitPhrase = pdf.CreatePhrase("(单位：分)");
            Chunk titleChunk = pdf.CreateChunk(cache.strDwgcMC);
            pdf.AddInSection(pdf.AddChunk(unitPhrase, titleChunk), section);
            PdfPTable table = CreateStaffTable(pdf);
            XmlNodeList nodes = cache.doc_temp.SelectNodes("/LastResult/ItemConfig/ItemConItem");
            decimal total = 0;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes[i];
                XmlElement element = (XmlElement)node;
                // A 汇总行 element replaces total rather than adding to it, so if several exist the
                // last one wins. If none exists, the total row shows 0. Such elements are skipped
                // wherever they sit in the list.
                if (element.GetAttribute("DataType") == "汇总行")
                {
                    total = Convert.ToDecimal(element.GetAttribute("Score") == "" ? "0" : element.GetAttribute("Score"));
                    continue;
                }
                pdf.AddToCell2(element.GetAttribute("ProItemOrderID"));
                pdf.AddToCell2(element.GetAttribute("ProItemContent"), 0, "楷体_GB2312", 1, 1);
                pdf.AddToCell2(element.GetAttribute("ProItemMemo"), 0, "楷体_GB2312", 1, 1);
                // Cells follow the header order: ItemScore under 评分标准, ScoreRate under 标准分值 and
                // Score under 评分.
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("ItemScore")), 1, 1);
                // ConvertFl's result is only compared. If it equals 万人, that text is printed;
                // otherwise the raw ScoreRate attribute is printed unconverted.
                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("ScoreRate")) == "万人" ? "万人" : element.GetAttribute("ScoreRate"), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Score")), 1, 1);
            }
            // A label covering five columns plus the total cell fills all six.
            pdf.AddToCell2("合计得分", 1, 5);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddInSection(table, section);
            pdf.NewSectionPage(section);
        }
    }
}
