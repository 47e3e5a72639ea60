/*
 * Adds a section to gCache.chap listing reported items. It holds a title, header paragraphs with
 * the project section and name, and a ten-column table with one row for each item element of type
 * b in gCache.doc_temp. CreateHeaderTable builds a two-level header by placing a nested
 * five-column table across the middle columns. Rows are written in call order through the shared
 * PDFGenerate, so the header must be built first and each row must write exactly ten cells.
 */
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using Alvorio.ZTB.Core.Bll;
using System.Xml;
using Alvorio.ZTB.Core.Dal;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using ElvaLio.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PdfReport.Summary
{
    class SummarySectionBuilder
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, 1);
            // Ten weights, one per outer column; the second column is twice as wide as the others.
            float[] tmpHeader = new float[]
            {
                2f,
                4f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable ptb = pdfGenerate.CreatePDFTable(10, tmpHeader);
            ptb.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("分部工程名称");
            pdfGenerate.AddToCell2("检验批名称");
            pdfGenerate.AddToCell2("施工单位");
            float[] tmpHeader2 = new float[] { 2f, 2f, 2f, 2f, 2f };
            PdfPTable ptb1 = pdfGenerate.CreatePDFTable(tmpHeader2);
            // The first cell of the nested table is passed 1 and 5, so the group title sits above
            // the five sub-headers that follow it.
            ptb1.AddCell(pdfGenerate.CreateCell2("检验批验收", 1, 5));
            ptb1.AddCell(pdfGenerate.CreateCell2("施工单位"));
            ptb1.AddCell(pdfGenerate.CreateCell2("检测机构"));
            ptb1.AddCell(pdfGenerate.CreateCell2("建设单位"));
            ptb1.AddCell(pdfGenerate.CreateCell2("结论"));
            ptb1.AddCell(pdfGenerate.CreateCell2("质量等级"));
            // The nested table is added with 1 and 5, so the four cells before it, its five
            // columns and the one cell after it together fill the ten columns of the outer header.
            pdfGenerate.AddToCell2(ptb1, 1, 5);
            pdfGenerate.AddToCell2("填报日期");
            return ptb;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildSummarySection(PDFGenerate pdfGenerate, GlobalCache gCache)
        {
            Section sec_4 = pdfGenerate.CreateSection("工程报验清单明细", 1, gCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程报验清单明细"), sec_4);
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "监理编码："), sec_4);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程标段（子项目名称）：" + gCache.strDwgcBH), sec_4);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程项目：" + gCache.strDwgcMC), sec_4);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "监理编码："), sec_4);
            PdfPTable ptb = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9);
            // Queried directly on doc_temp rather than through ReadNodes. With no matches, the
            // table still holds its header and is still added to the section.
            XmlNodeList xnl6_2 = gCache.doc_temp.SelectNodes("//item[@type='b']");
            int r = 1;
            foreach (XmlNode element in xnl6_2)
            {
                XmlElement ele = (XmlElement)element;
                // The post-increment shows 1 on the first row. Four leading cells plus six
                // ConvertJE cells give ten per row, matching the header.
                pdfGenerate.AddToCell2((r++).ToString());
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("fbgcmc"), 1, 1);
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("jyppc"), 1, 1);
                pdfGenerate.AddToCell2(ele.GetAttribute("sgdw"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("sgdwdate")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("jcdw")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("jcdwdate")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("jsdwpsyj")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("jsdwdate")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("txrq")), 1, 1);
            }
            pdfGenerate.AddInSection(ptb, sec_4);
            // The section ends with the table followed by a NewSectionPage call on it.
            pdfGenerate.NewSectionPage(sec_4);
        }
    }
}
