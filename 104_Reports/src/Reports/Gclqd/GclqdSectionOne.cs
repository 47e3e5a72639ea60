/*
 * Renders the 工程计量清单 section: a title, a project-name line from globalCache, and an 18-column
 * table with one row per /xmlroot/data/详图信息 element in globalCache's temporary XML document, in
 * document order. Unlike GclqdDetailSection it does no tree walk, ID matching or arithmetic; each
 * cell is copied from one attribute of the row's element.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.Runtime.CompilerServices;
using PdfWriterDialog;

namespace Reports.Gclqd
{
    public class GclqdSectionOne
    {
        /// <summary>
        /// Row-number counter, separate from the one in GclqdDetailSection. It is static, so
        /// WriteGclqd1 resets it to 1 before writing rows.
        /// </summary>
        static int iRecordCout2_3 = 1;

        /// <summary>
        /// Builds the same 18-column header as GclqdDetailSection: 3 + 3 + 6 + 6 cells, matching
        /// cols3 and widths3, with HeaderRows = 1 repeating it on each page. Any column change must
        /// be matched by the per-row cells in WriteGclqd1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateHead(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont("SIMSUN.TTC,1", 10, 1);
            float[] widths3 = new float[] { 1f, 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            int cols3 = 18;
            PdfPTable table2 = pdfGenerate.CreatePDFTable(cols3, widths3);
            table2.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程部位");
            pdfGenerate.AddToCell2("计量单位");

            float[] widths4 = new float[] { 2f, 2f, 2f };
            PdfPTable tableRelated = pdfGenerate.CreatePDFTable(widths4);
            tableRelated = pdfGenerate.CreatePDFTable(widths4);
            tableRelated.AddCell(pdfGenerate.CreateCell2("合同工程量", 1, 3));
            tableRelated.AddCell(pdfGenerate.CreateCell2("暂定工程量"));
            tableRelated.AddCell(pdfGenerate.CreateCell2("确定工程量"));
            tableRelated.AddCell(pdfGenerate.CreateCell2("估算工程量"));
            pdfGenerate.AddToCell2(tableRelated, 1, 3);

            widths4 = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };
            tableRelated = pdfGenerate.CreatePDFTable(widths4);
            tableRelated.AddCell(pdfGenerate.CreateCell2("会审单编号", 1, 6));
            tableRelated.AddCell(pdfGenerate.CreateCell2("施工测量情况", 1, 4));
            tableRelated.AddCell(pdfGenerate.CreateCell2("验收情况", 2, 1));
            tableRelated.AddCell(pdfGenerate.CreateCell2("发包人投资控制报表编号", 2, 1));
            tableRelated.AddCell(pdfGenerate.CreateCell2("确认时间"));
            tableRelated.AddCell(pdfGenerate.CreateCell2("计量参数"));
            tableRelated.AddCell(pdfGenerate.CreateCell2("调整方式"));
            tableRelated.AddCell(pdfGenerate.CreateCell2("测量中心确认值"));

            pdfGenerate.AddToCell2(tableRelated, 1, 6);
            pdfGenerate.AddToCell2("承包人当期累计已完工程量");
            pdfGenerate.AddToCell2("发包人当期累计已完工程量");
            pdfGenerate.AddToCell2("累计增减工程量");
            pdfGenerate.AddToCell2("发包人的核实工程量");
            pdfGenerate.AddToCell2("备注");
            pdfGenerate.AddToCell2("分部分项工程量清单编号");

            return table2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteGclqd1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section chap2_3 = pdfGenerate.CreateSection("工程计量清单", 1, globalCache.chap);

            pdfGenerate.SetFont("SIMSUN.TTC,1", 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程计量清单"), chap2_3);

            pdfGenerate.SetFont("SIMSUN.TTC,1", 12, 1);
            Phrase phrase1 = pdfGenerate.CreatePhrase("项目名称：");
            pdfGenerate.SetFont("SIMSUN.TTC,1", 12);
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）" + "    ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), chap2_3);

            PdfPTable table_2_3_3 = CreateHead(pdfGenerate, globalCache);

            pdfGenerate.SetFont("SIMSUN.TTC,1", 9);
            iRecordCout2_3 = 1;
            // An empty node list leaves a header-only table.
            XmlNodeList kXg1Nodes2 = globalCache.doc_temp.SelectNodes("/xmlroot/data/详图信息");
            for (int i = 0; i < kXg1Nodes2.Count; i++)
            {
                XmlNode xNode = kXg1Nodes2[i];
                XmlElement eleD1 = (XmlElement)xNode;

                // Each row writes 18 cells (3 + 8 + 1 + 3 + 1 + 2). The attribute names mix the
                // 4_4_3 and 2_3_3 suffixes, so each cell reads exactly the attribute named on its
                // line, and a missing attribute yields "".
                pdfGenerate.AddToCell2((iRecordCout2_3++).ToString());
                pdfGenerate.AddToCell2(eleD1.GetAttribute("施测部位名称4_4_3"));
                pdfGenerate.AddToCell2_Left(eleD1.GetAttribute("计量单位2_3_3"), 1, 1);

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1.GetAttribute("设计图纸量4_4_3")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1.GetAttribute("合同变更量4_4_3")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1.GetAttribute("设计图纸量2_3_3")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1.GetAttribute("本次个人实测量4_4_3")), 1, 1);
                // 偏差百分比 is written as stored, without ConvertJE, unlike the other numeric cells in
                // the row.
                pdfGenerate.AddToCell2_Right(eleD1.GetAttribute("偏差百分比4_4_3"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1.GetAttribute("本月以前已确认量4_4_3")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1.GetAttribute("合同变更量2_3_3")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1.GetAttribute("监理审批量2_3_3")), 1, 1);

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1.GetAttribute("确认依据编号4_4_3")), 1, 1);

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1.GetAttribute("施工时间2_3_3")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1.GetAttribute("计量参数4_4_3")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1.GetAttribute("调整方式2_3_3")), 1, 1);

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1.GetAttribute("工程量测量中心确认值2_3_3")), 1, 1);

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1.GetAttribute("承包方当期累计已完工程量2_3_3")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1.GetAttribute("发包方核实工程量2_3_3")), 1, 1);
            }

            // All rows are written before the table is added to the section, and NewSectionPage
            // follows only after that.
            pdfGenerate.AddInSection(table_2_3_3, chap2_3);
            pdfGenerate.NewSectionPage(chap2_3);
        }
    }
}
