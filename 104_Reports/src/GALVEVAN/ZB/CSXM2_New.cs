/*
 * Builds the 主要项目 section of the PDF: a titled section with a registration line and an
 * eight-column table filled from the children of the first 附加/main/MSJX node in
 * globalCache.doc_temp. CreateTable2 writes the header row, whose last two columns are a nested
 * two-column table. WriteCsxm2 then appends one eight-cell row per XML item, and each 大项 group
 * contributes a title row followed by rows for its direct children. The table is added to the
 * section, and a new page is started.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Xml;
using Alvorio.PingBiao.QingBiao.SAL;

namespace GALVEVAN.ZB
{
    public class CSXM2_New
    {
        private static PdfPTable CreateTable2(PDFGenerate o)
        {
            o.SetFont("宋体", 10f, 1);
            // Relative widths sum to 20, so the 指标名称 column takes 5/20 of the width.
            float[] temp2 = { 1f, 3f, 3f, 5f, 2f, 2f, 2f, 2f };
            PdfPTable table = o.CreatePDFTable(8, temp2);
            table.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("项目类型");
            o.AddToCell2("指标类型");
            o.AddToCell2("指标名称");
            o.AddToCell2("资格项目分档");
            o.AddToCell2("资格要求");
            float[] temp3 = { 2f, 2f };
            // table2 is a nested header: a 文件名称 cell spanning both of its columns sits over the
            // sub-headings 文件名称 and 是否必须.
            PdfPTable table2 = o.CreatePDFTable(temp3);
            table2.AddCell(o.CreateCell2("文件名称", 1, 2));
            table2.AddCell(o.CreateCell2("文件名称"));
            table2.AddCell(o.CreateCell2("是否必须"));
            // Placed with (1, 2), the nested table and the six cells before it account for all
            // eight columns of the header row.
            o.AddToCell2(table2, 1, 2);
            return table;
        }
        public static void WriteCsxm2(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section sec = pdfGenerate.CreateSection("主要项目", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主要项目"), sec);
            pdfGenerate.SetFont("宋体", 12f, 1);
            Phrase phrase = pdfGenerate.CreatePhrase("注册类别:");
            pdfGenerate.SetFont("宋体", 12f);
            Chunk ck = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（合同段编号：" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, ck), sec);
            PdfPTable table = CreateTable2(pdfGenerate);
            pdfGenerate.SetFont("宋体", 10f);
            // If the path matches nothing, node is null and the loop throws; every child must also
            // be an element for the casts to succeed.
            XmlNode node = globalCache.doc_temp.SelectSingleNode("附加/main/MSJX");
            foreach (XmlNode node2 in node.ChildNodes)
            {
                XmlElement node21 = (XmlElement)node2;
                // A 大项 row carries only its 内容, in the third column, with the other seven cells
                // empty.
                if (node2.LocalName == "大项")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(node21.GetAttribute("内容"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    foreach (XmlElement node22 in node2.ChildNodes)
                    {
                        // The item's 序号 fills both of the first two columns; 备注 is right-aligned,
                        // while the text columns are left-aligned.
                        pdfGenerate.AddToCell2(node22.GetAttribute("序号"));
                        pdfGenerate.AddToCell2(node22.GetAttribute("序号"));
                        pdfGenerate.AddToCell2_Left(node22.GetAttribute("内容"), 1, 1);
                        pdfGenerate.AddToCell2_Left(node22.GetAttribute("要求_文本"), 1, 1);
                        pdfGenerate.AddToCell2(node22.GetAttribute("页码"));
                        pdfGenerate.AddToCell2_Right(node22.GetAttribute("备注"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                    }
                }
                else
                {
                    pdfGenerate.AddToCell2(node21.GetAttribute("序号"));
                    pdfGenerate.AddToCell2(node21.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left(node21.GetAttribute("内容"), 1, 1);
                    pdfGenerate.AddToCell2_Left(node21.GetAttribute("要求_文本"), 1, 1);
                    pdfGenerate.AddToCell2(node21.GetAttribute("页码"));
                    pdfGenerate.AddToCell2_Right(node21.GetAttribute("备注"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
            }
            // The 7 and the empty cell after it add up to the eight columns.
            pdfGenerate.AddToCell2("说明：", 1, 7);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, sec);
            pdfGenerate.NewSectionPage(sec);
        }
    }
}
