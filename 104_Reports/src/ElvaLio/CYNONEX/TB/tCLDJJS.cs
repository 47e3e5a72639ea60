/*
 * Builds two report sections of a PDF: a material unit-price table and a main-material requirement
 * table. Each Write method opens a section under globalCache.chap and writes a title in a larger
 * font. It then writes the contract number and project name in size 9 and gets the column headings
 * from its class's TableHeader. It writes one row per child element of an XML node read through
 * globalCache, adds the table to the section and ends with NewSectionPage. Each row writes as many
 * cells, in column order, as its table has widths.
 */
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;

namespace ElvaLio.CYNONEX.TB
{
    class tCldjjs
    {
        /// <summary>
        /// Sets up the nine-column unit-price table and writes its heading row: 编号, 材料名称, 规格 and
        /// 单位, then a nested block titled 预 算 价 over 原价, 运杂费, 采管费 and 预算价, then 基价. The width array
        /// makes 材料名称 twice as wide as each other column.
        /// </summary>
        static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);
            float[] widths = { 2, 4, 2, 2, 2, 2, 2, 2, 2 };//建立图表
            PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
            //在table中加入，编号，科目，打印塞
            //编号占一行，列号0
            table.HeaderRows = 1;
            // The first row is the heading declared by HeaderRows = 1; iText repeats it at the top
            // of each page the table spans.
            pdfGenerate.AddToCell2("编号");
            pdfGenerate.AddToCell2("材料名称");
            pdfGenerate.AddToCell2("规格");
            pdfGenerate.AddToCell2("单位");
            // The nested table's four columns line up with the four price values each data row
            // writes: Dj, Yzf, Cgbgf and Ysj.
            widths = new float[] { 2, 2, 2, 2 };
            PdfPTable table1 = pdfGenerate.CreatePDFTable(widths);
            table1.AddCell(pdfGenerate.CreateCell2("预 算 价", 1, 4));
            table1.AddCell(pdfGenerate.CreateCell2("原价"));
            table1.AddCell(pdfGenerate.CreateCell2("运杂费"));
            table1.AddCell(pdfGenerate.CreateCell2("采管费"));
            table1.AddCell(pdfGenerate.CreateCell2("预算价"));
            pdfGenerate.AddToCell2(table1, 1, 4);
            pdfGenerate.AddToCell2("基价");
            return table;
        }

        /// <summary>
        /// Writes the 材料单价计算表 section; each child of /JingJiBiao/Gcxx/Cldj becomes one nine-cell
        /// row.
        /// </summary>
        public static void WriteCldjjs(PDFGenerate pdfGenerate,GlobalCache globalCache)
        {
            Section chap1_1 = pdfGenerate.CreateSection("材料单价计算表", 1, globalCache.chap);

            //材料单价计算表
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "材料单价计算表"), chap1_1);//标题
            pdfGenerate.SetFont("宋体", 9);
            // Blank paragraphs leave a gap between the title and the contract lines, and between
            // those lines and the table.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), chap1_1);//标题
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同编号：" + globalCache.strDwgcBH), chap1_1);//标题
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), chap1_1);//标题
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), chap1_1);//标题

            //生成图表格式部分
            PdfPTable table = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9);


            // Every child of Cldj must be an element: the direct cast below throws
            // InvalidCastException on any other node type. A missing attribute reads as an empty
            // string through GetAttribute.
            XmlNode xmlNode = globalCache.ReadNode("/JingJiBiao/Gcxx/Cldj");
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                XmlElement ele = (XmlElement)node;
                pdfGenerate.AddToCell2(ele.GetAttribute("RcjBm"));
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("Mc"));
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("Ggxh"));
                pdfGenerate.AddToCell2(ele.GetAttribute("Dw"));
                // The five money columns go through ConvertJE and are right-aligned; 材料名称 and 规格
                // are left-aligned, while the code and unit use plain AddToCell2.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Dj")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Yzf")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Cgbgf")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Ysj")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Jj")));
            }
            //结束----------------------------generate table
            pdfGenerate.AddInSection(table, chap1_1);
            // The table is added only after every row has been written, and NewSectionPage follows
            // it.
            pdfGenerate.NewSectionPage(chap1_1);

        }

    }

    class tZycljh
    {
        /// <summary>
        /// Six-column header for the main-material plan: 序号, 名称, 规格, 计量单位, 总量 and 备注, with 名称
        /// widest at 4 and 规格 at 3.
        /// </summary>
        static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);
            float[] widths = { 2, 4, 3, 2, 2, 2 };//建立图表
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("规格");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("总量");
            pdfGenerate.AddToCell2("备注");
            return table;
        }

        /// <summary>
        /// Writes 主要材料需用量计划表 from the children of /JingJiBiao/Gcxx/Rcjhz, keeping only the elements
        /// that pass the filter as rows.
        /// </summary>
        public static void WriteZycljh(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section chap1_2 = pdfGenerate.CreateSection("主要材料需用量计划表", 1, globalCache.chap);

            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主要材料需用量计划表"), chap1_2);//标题
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), chap1_2);//标题
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同编号：" + globalCache.strDwgcBH), chap1_2);//标题
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), chap1_2);//标题
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), chap1_2);//标题

            //生成图表格式部分
            PdfPTable table = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9);


            XmlNode xmlNode = globalCache.ReadNode("/JingJiBiao/Gcxx/Rcjhz");
            // i counts only rows that pass the filter, so 序号 runs 1, 2, 3 with no gaps for skipped
            // elements.
            int i = 1;
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                XmlElement ele = (XmlElement)node;
                string sTemp = ele.GetAttribute("Pblb");
                // A row is written only when Rcjlb is exactly "2", the unit is not 元 and chaifen
                // is exactly "false". The comparison is exact, so an element with no chaifen
                // attribute (read as empty) or with "False" is left out.
                if (ele.GetAttribute("Rcjlb") == "2" && ele.GetAttribute("Dw") != "元" && ele.GetAttribute("chaifen") == "false")
                {
                    pdfGenerate.AddToCell2((i++).ToString());
                    pdfGenerate.AddToCell2(ele.GetAttribute("Mc"));
                    pdfGenerate.AddToCell2(ele.GetAttribute("Ggxh"));
                    pdfGenerate.AddToCell2(ele.GetAttribute("Dw"));
                    pdfGenerate.AddToCell2(ele.GetAttribute("Sl"));
                    // 备注 comes from the Bz attribute and is left-aligned.
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("Bz"));
                }
            }

            pdfGenerate.AddInSection(table, chap1_2);
            pdfGenerate.NewSectionPage(chap1_2);
        }

        /// <summary>
        /// Same table as WriteZycljh with a different filter: Rcjlb must be "2" and the unit must
        /// not be %. chaifen is not checked, rows in 元 are kept and 备注 is always blank.
        /// </summary>
        public static void WriteZycljh_10(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section chap1_2 = pdfGenerate.CreateSection("主要材料需用量计划表", 1, globalCache.chap);

            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主要材料需用量计划表"), chap1_2);//标题
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), chap1_2);//标题
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同编号：" + globalCache.strDwgcBH), chap1_2);//标题
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), chap1_2);//标题
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), chap1_2);//标题

            //生成图表格式部分
            PdfPTable table = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9);


            XmlNode xmlNode = globalCache.ReadNode("/JingJiBiao/Gcxx/Rcjhz");
            int i = 1;
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                XmlElement ele = (XmlElement)node;
                string sTemp = ele.GetAttribute("Pblb");
                if (ele.GetAttribute("Rcjlb") == "2" && ele.GetAttribute("Dw") != "%")
                {
                    pdfGenerate.AddToCell2((i++).ToString());
                    pdfGenerate.AddToCell2(ele.GetAttribute("Mc"));
                    pdfGenerate.AddToCell2(ele.GetAttribute("Ggxh"));
                    pdfGenerate.AddToCell2(ele.GetAttribute("Dw"));
                    pdfGenerate.AddToCell2(ele.GetAttribute("Sl"));
                    // An empty cell is still written so each row fills all six columns.
                    pdfGenerate.AddToCell2("");
                }
            }

            pdfGenerate.AddInSection(table, chap1_2);
            pdfGenerate.NewSectionPage(chap1_2);
        }
    }
}
