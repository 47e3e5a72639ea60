/*
 * Writes the material unit price calculation table (材料单价计算表) as a PDF section: a title,
 * contract-number and project-name lines framed by blank paragraphs, then a nine-column table.
 * TableHeader builds the header, grouping the four 预算价 sub-columns under one spanning caption by
 * means of a nested table. WriteCldjjs then adds one row for each child of Dwgcxx/Cldj in the
 * cached document held by globalCache.doc_temp and places the table in the section.
 */
using System.Xml;


using Alvorio.ZTB.Core;

using Alvorio.PingBiao.QingBiao;

using iTextSharp.text;

using iTextSharp.text.pdf;


namespace ElvaLio.CYNONEX.TB
{
    class tCldjjs_New
    {
        #region 材料单价计算表
        //材料单价计算表>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>

        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {

            pdfGenerate.SetFont("宋体", 9f);

            // The widths add up to 20, so 材料名称 gets 4/20 and every other column 2/20.
            float[] arrWidth = new float[] { 2F, 4F, 2F, 2F, 2F, 2F, 2F, 2F, 2F };
            PdfPTable table = pdfGenerate.CreatePDFTable(9, arrWidth);
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("编号");
            pdfGenerate.AddToCell2("材料名称");
            pdfGenerate.AddToCell2("规格");
            pdfGenerate.AddToCell2("单位");

            // In this nested four-column table, the first cell spans all four columns as the group
            // caption, and the next four cells form the sub-header row beneath it.
            float[] arrWidth2 = new float[] { 2F, 2F, 2F, 2F };
            PdfPTable table2 = pdfGenerate.CreatePDFTable(arrWidth2);

            table2.AddCell(pdfGenerate.CreateCell2("预 算 价", 1, 4));
            table2.AddCell(pdfGenerate.CreateCell2("原价"));
            table2.AddCell(pdfGenerate.CreateCell2("运杂费"));
            table2.AddCell(pdfGenerate.CreateCell2("采管费"));
            table2.AddCell(pdfGenerate.CreateCell2("预算价"));

            // Four plain cells, this nested table spanning four columns, and 基价 together make up
            // the nine columns of the outer header.
            pdfGenerate.AddToCell2(table2, 1, 4);

            pdfGenerate.AddToCell2("基价");

            return table;
        }

        public static void WriteCldjjs(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("材料单价计算表", 1, globalCache.chap);

            //写标题
            pdfGenerate.SetFont("宋体", 18f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "材料单价计算表"), section);

            pdfGenerate.SetFont("宋体", 9f);
            //空一行
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
            //写表头
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同编号：" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);




            PdfPTable table = TableHeader(pdfGenerate);


            pdfGenerate.SetFont("宋体", 9f);

            //填充表身
            XmlNode descNode = globalCache.doc_temp.SelectSingleNode("Dwgcxx/Cldj");
            // Without a Cldj node, the section still gets the table, holding only its header.
            if (descNode != null)
            {
                foreach (XmlNode xmlNode in descNode.ChildNodes)
                {
                    // Every child of Cldj must be an element, because each one is cast to
                    // XmlElement.
                    XmlElement xmlEle = (XmlElement)xmlNode;

                    // Each child adds nine cells, matching the nine header columns, so each
                    // material fills exactly one row.
                    pdfGenerate.AddToCell2(xmlEle.GetAttribute("RcjBm"));
                    pdfGenerate.AddToCell2_Left(xmlEle.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlEle.GetAttribute("Ggxh"), 1, 1);
                    pdfGenerate.AddToCell2(xmlEle.GetAttribute("Dw"));
                    // The Dj attribute fills both this 原价 column and the 基价 column at the end of
                    // the row.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEle.GetAttribute("Dj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEle.GetAttribute("Yzf")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEle.GetAttribute("Cgbgf")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEle.GetAttribute("Ysj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEle.GetAttribute("Dj")), 1, 1);
                }
            }

            pdfGenerate.AddInSection(table, section);

            pdfGenerate.NewSectionPage(section);

        }
        #endregion
    }
}
