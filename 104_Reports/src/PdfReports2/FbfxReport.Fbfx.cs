/*
 * Writes a report section made of a heading, a project line, and a nine-column table whose header
 * nests a three-column sub-table. Rows come from /root/FBFX_ShuJu. There, Sec1_ShuJu children give
 * a group row, one row per nested element, and a subtotal row, while other children give a single
 * row. A total row follows, then rows from /root/TSJEM_ShuJu, a subtotal row, and a final total
 * row. The table is then added to the section and NewSectionPage is called.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp;
using System.Xml;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace PdfReports2
{
    /// <summary>
    /// 报价清标(招标控制价,审定价)数据导出
    /// </summary>
    public partial class FbfxReport
    {
        /// <summary>
        /// The six plain header cells, plus one cell holding table1 that spans three columns, fill
        /// the nine columns of the widths array. The whole header is therefore one row, which
        /// HeaderRows = 1 repeats on each page.
        /// </summary>
        private static PdfPTable getMCol(PDFGenerate o)
        {
            o.SetFont(PDFEncoding.get(), 9f);
            float[] widths = { 1, 3, 3, 4, 1, 2, 2, 2, 2 };
            PdfPTable table = o.CreatePDFTable(9, widths);
            table.HeaderRows = 1;

            o.AddToCell2("序号");
            o.AddToCell2("工程或费用名称");
            o.AddToCell2("单位");
            o.AddToCell2("项目特征");

            o.AddToCell2("工程量");

            o.AddToCell2("金额(元)");

            // The first cell of the nested table spans all three columns. The next two cells each
            // span two rows, and the last two cells stack in the third column, giving a three-row
            // block inside one header cell.
            float[] widths1 = { 2, 2, 2 };
            PdfPTable table1 = o.CreatePDFTable(widths1);

            table1.AddCell(o.CreateCell2("合价", 1, 3));
            table1.AddCell(o.CreateCell2("人材机", 2, 1));
            table1.AddCell(o.CreateCell2("直接费", 2, 1));
            table1.AddCell(o.CreateCell2("人工费"));
            table1.AddCell(o.CreateCell2("材料费"));

            o.AddToCell2(table1, 1, 3);

            return table;
        }

        /// <summary>
        /// 导出分部分项费用表
        /// </summary>
        public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section1 = pdfGenerate.CreateSection("分部分项费用表", 1, globalCache.chap);

            pdfGenerate.SetFont(PDFEncoding.get(), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项费用表"), section1);

            pdfGenerate.SetFont(PDFEncoding.get(), 9f);

            Phrase phrase1 = pdfGenerate.CreatePhrase("项目工程名称:");
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "        项目工程编号:" + globalCache.strDwgcBH);

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section1);

            PdfPTable table1 = getMCol(pdfGenerate);

            // If ReadNode_Temp yields null, reading ChildNodes throws.
            XmlNode childList = globalCache.ReadNode_Temp("/root/FBFX_ShuJu");
            foreach (XmlNode node in childList.ChildNodes)
            {
                XmlElement myXe = (XmlElement)node;
                if (node.LocalName == "Sec1_ShuJu")
                {
                    // The group row has two empty cells, the name spanning two columns, and five
                    // empty cells, nine columns in all.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(myXe.GetAttribute("xmmc"), 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    // Each nested child is cast to XmlElement, so a non-element child throws. Each
                    // child takes nine cells, matching the header.
                    foreach (XmlElement node_1 in node.ChildNodes)
                    {
                        pdfGenerate.AddToCell2(node_1.GetAttribute("xh"));
                        pdfGenerate.AddToCell2(node_1.GetAttribute("xmmc"));
                        pdfGenerate.AddToCell2_Left(node_1.GetAttribute("gljz"));
                        pdfGenerate.AddToCell2_Left(node_1.GetAttribute("xmtz"));
                        pdfGenerate.AddToCell2(node_1.GetAttribute("dw"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node_1.GetAttribute("gcl")));
                        pdfGenerate.AddToCell2_Right("");
                        pdfGenerate.AddToCell2_Right("");
                        pdfGenerate.AddToCell2_Right("");
                    }

                    // Every group in the data closes with its own subtotal row, laid out like the
                    // group row.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("本页小计", 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
                else
                {
                    // Non-group children produce a single row with no subtotal.
                    pdfGenerate.AddToCell2(myXe.GetAttribute("xh"));
                    pdfGenerate.AddToCell2(myXe.GetAttribute("xmmc"));
                    pdfGenerate.AddToCell2_Left(myXe.GetAttribute("gljz"));
                    pdfGenerate.AddToCell2_Left(myXe.GetAttribute("xmtz"));
                    pdfGenerate.AddToCell2(myXe.GetAttribute("dw"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(myXe.GetAttribute("gcl")));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
            }

            // This total row sits between the FBFX_ShuJu rows and the TSJEM_ShuJu rows.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计", 1, 2);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            // The second source is written with the same nine-cell layout but flat, without any
            // group handling.
            childList = globalCache.ReadNode_Temp("/root/TSJEM_ShuJu");
            foreach (XmlNode node in childList.ChildNodes)
            {
                XmlElement myXe = (XmlElement)node;
                pdfGenerate.AddToCell2(myXe.GetAttribute("xh"));
                pdfGenerate.AddToCell2(myXe.GetAttribute("xmmc"));
                pdfGenerate.AddToCell2_Left(myXe.GetAttribute("gljz"));
                pdfGenerate.AddToCell2_Left(myXe.GetAttribute("xmtz"));
                pdfGenerate.AddToCell2(myXe.GetAttribute("dw"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(myXe.GetAttribute("gcl")));
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
            }

            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("本页小计", 1, 2);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            // The label spans seven columns and the two empty cells fill the last two, completing
            // nine.
            pdfGenerate.AddToCell2("合计（去除暂列金额,暂估价）", 1, 7);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(table1, section1);
            pdfGenerate.NewSectionPage(section1);
        }
    }
}
