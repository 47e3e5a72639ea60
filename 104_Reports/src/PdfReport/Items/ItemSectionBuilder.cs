/*
 * Builds a separate chapter listing inspection lots. It holds a title, the project name from
 * gCache.strXMMC, and an eleven-column table with one row for each item element at jlevel 15 whose
 * type is jyp. Row cells are written through the same PDFGenerate instance with no row or column
 * positions, so they follow the header cells in call order. CreateHeaderTable must therefore run
 * before the loop. The finished table is added to the chapter, which is then passed to
 * AddInChapter with true.
 */
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using Alvorio.ZTB.Core.Bll;
using System;
using System.Xml;
using Alvorio.ZTB.Core.Dal;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using ElvaLio.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PdfReport.Items
{
    class ItemSectionBuilder
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);
            // Eleven width weights and eleven header cells are given, and the table is created
            // with 11 columns.
            float[] tmpHeader = new float[]
            {
                1f,
                4f,
                1f,
                2f,
                2f,
                2f,
                3f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable ptb = pdfGenerate.CreatePDFTable(11, tmpHeader);
            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of every page the
            // table spans.
            ptb.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("检验批名称");
            pdfGenerate.AddToCell2("专业");
            pdfGenerate.AddToCell2("施工单位");
            pdfGenerate.AddToCell2("施工日期");
            pdfGenerate.AddToCell2("工序");
            pdfGenerate.AddToCell2("检验数量");
            pdfGenerate.AddToCell2("质检人员");
            pdfGenerate.AddToCell2("监理人员");
            pdfGenerate.AddToCell2("审核人");
            pdfGenerate.AddToCell2("备注");
            return ptb;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildItemChapter(PDFGenerate pdfGenerate, GlobalCache gCache)
        {
            Chapter chap_15 = pdfGenerate.CreateChapter("工程检验批明细");
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "工程检验批明细"), chap_15);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase16 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk16 = pdfGenerate.CreateChunk(gCache.strXMMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase16, chunk16), chap_15);
            PdfPTable ptb = CreateHeaderTable(pdfGenerate);
            int r = 1;
            // The XPath matches item elements at any depth, in document order; the type filter is
            // applied inside the loop.
            XmlNodeList xnl = gCache.ReadNodes("//item[@jlevel='15']");
            for (int i = 0; i < xnl.Count; i++)
            {
                XmlElement ele = (XmlElement)xnl[i];
                // Each matching item writes exactly eleven cells, one per column, and one cell
                // more or less would shift every row after it.
                if (ele.GetAttribute("type") == "jyp")
                {
                    // r counts only jyp items, so the numbering runs 1, 2, 3 with no gaps for
                    // skipped elements.
                    pdfGenerate.AddToCell2((r++).ToString());
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("pname"), 1, 1);
                    pdfGenerate.AddToCell2(ele.GetAttribute("zyname"));
                    pdfGenerate.AddToCell2("");
                    // An empty pnum is read as 0. A non-numeric value makes Convert.ToDecimal
                    // throw, and parsing follows the current culture's number format.
                    decimal tmpnumber = Convert.ToDecimal((ele.GetAttribute("pnum") == "" ? "0" : ele.GetAttribute("pnum")));
                    // Rounds to three places with halves away from zero before ConvertJE, so
                    // 1.2345 becomes 1.235 and -1.2345 becomes -1.235.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(tmpnumber, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    decimal tmpnumber2 = Convert.ToDecimal((ele.GetAttribute("sjshsl") == "" ? "0" : ele.GetAttribute("sjshsl")));
                    // sjshsl is rounded to two places the same way, so 2.005 becomes 2.01.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(tmpnumber2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("qyrjr"), 1, 1);
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("jlrjr"), 1, 1);
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("shr"), 1, 1);
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("bzxx"), 1, 1);
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("备注"), 1, 1);
                }
            }
            pdfGenerate.AddInChapter(ptb, chap_15);
            pdfGenerate.AddInChapter(chap_15, true);
        }
    }
}
