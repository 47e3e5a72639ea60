/*
 * Renders a composite unit price analysis table into a PDF section. WriteGclReport opens a
 * numbered section with a title and a project name line, takes the header table from CreateHeader,
 * then fills the data rows by walking a temporary XML node with WriteGclZhdj. The finished table
 * is added to the section and a new page starts. Cells are added through PDFGenerate without
 * naming a table, and nothing else fills the table CreateHeader returns, so header and data cells
 * both reach that table this way. Rows are numbered through the static rowCounter.
 */
using System.Collections;
using System.Xml;
using System.Xml.Serialization;

using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

using ElvaLio;


namespace PdfReports
{
    public class PayrollReportPartOne
    {
        public static int rowCounter = 1;
        private static PdfPTable CreateHeader(PDFGenerate o, GlobalCache s)
        {
            o.SetFont("宋体", 9, Font.BOLD);
            // Twelve relative widths for twelve columns: five single header cells, then the nested
            // sub-table spanning the last seven.
            float[] x = { 1f, 3f, 4f, 2f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 3f };
            PdfPTable y = o.CreatePDFTable(12, x);
            // The whole header fits in one row of the outer table, because the sub-table holds its
            // own sub-rows; that one row repeats on each page.
            y.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("工程量清单项目编码");
            o.AddToCell2("项目名称");
            o.AddToCell2("计量单位");
            o.AddToCell2("量规格、材料、型号、数量及场地条件");
            // Seven widths, matching the seven amount cells each data row writes after Value4.
            x = new float[] { 2f, 2f, 2f, 2f, 2f, 2f, 3f };
            PdfPTable A_0 = o.CreatePDFTable(x);
            A_0.AddCell(o.CreateCell2("工程量清单综合单价组成明细",1,7));
            A_0.AddCell(o.CreateCell2("综合单价组成", 1, 6));
            A_0.AddCell(o.CreateCell2("序号", 2, 1));
            A_0.AddCell(o.CreateCell2("名称"));
            A_0.AddCell(o.CreateCell2("单位"));
            A_0.AddCell(o.CreateCell2("消耗量"));
            A_0.AddCell(o.CreateCell2("消耗量调整"));
            A_0.AddCell(o.CreateCell2("单价(元)"));
            A_0.AddCell(o.CreateCell2("合价(元)"));
            // The seven-column span brings the header row to twelve columns, the same count each
            // data row fills.
            o.AddToCell2(A_0, 1, 7);
            return y;
        }

        public static void WriteGclReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section A_1 = pdfGenerate.CreateSection("工程量清单综合单价分析表",1,globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,"工程量清单综合单价分析表"), A_1);
            pdfGenerate.SetFont("宋体", 9);
            Phrase A_2 = pdfGenerate.CreatePhrase("工程名称：	");
            Chunk A_3 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(A_2, A_3), A_1);
            PdfPTable A_4 = CreateHeader(pdfGenerate, globalCache);
            pdfGenerate.SetFont("宋体", 9);
            // rowCounter is static, so without this reset the numbering would continue from the
            // previous report.
            rowCounter = 1;
            // WriteGclZhdj dereferences this node without a null check, so the node must exist in
            // the temporary data.
            XmlNode A_5 = globalCache.ReadNode_Temp("ZhdjClsfb0100");         
            ArrayList A_6 = new ArrayList();
            WriteGclZhdj(pdfGenerate, globalCache, A_6, A_5);
            pdfGenerate.AddInSection(A_4, A_1);
            pdfGenerate.NewSectionPage(A_1);
        }
        private static void WriteGclZhdj(PDFGenerate o, GlobalCache s, ArrayList x, XmlNode y)
        {
            // Depth first: nested Row elements print before this node's own RowData. Example: a
            // node holding Row(RowData a) and RowData b prints a as row 1 and b as row 2, and x
            // receives the RowData nodes in that same order.
            foreach (XmlNode A_5 in y.SelectNodes("Row"))
            {
                WriteGclZhdj(o,s,x,A_5);
            }
            foreach (XmlNode A_7 in y.SelectNodes("RowData"))
            {
                XmlElement A_8 = (XmlElement)A_7;               
                // Post-increment: this row shows the current count and the next row shows one
                // more.
                o.AddToCell2((rowCounter++).ToString());
                o.AddToCell2(A_8.GetAttribute("Value1"));
                o.AddToCell2_Left(A_8.GetAttribute("Value2"));
                o.AddToCell2(A_8.GetAttribute("Value3"));
                // Example: "12" prints as "12.00", while "备注" or an empty value prints as is.
                if (A_8.GetAttribute("Value4") == "备注" || A_8.GetAttribute("Value4") == "")            //备注随文字显示
                {
                    o.AddToCell2_Left(A_8.GetAttribute("Value4"));
                }
                else            //数据带“.00”格式显示
                {
                    o.AddToCell2_Left(A_8.GetAttribute("Value4") + ".00");
                }               
                // Seven right-aligned amounts pass through ConvertJE; Value11 and Value12 are not
                // read, so Value13 fills the last column.
                o.AddToCell2_Right(PDFGenerate.ConvertJE(A_8.GetAttribute("Value5")));
                o.AddToCell2_Right(PDFGenerate.ConvertJE(A_8.GetAttribute("Value6")));
                o.AddToCell2_Right(PDFGenerate.ConvertJE(A_8.GetAttribute("Value7")));
                o.AddToCell2_Right(PDFGenerate.ConvertJE(A_8.GetAttribute("Value8")));
                o.AddToCell2_Right(PDFGenerate.ConvertJE(A_8.GetAttribute("Value9")));
                o.AddToCell2_Right(PDFGenerate.ConvertJE(A_8.GetAttribute("Value10")));
                o.AddToCell2_Right(PDFGenerate.ConvertJE(A_8.GetAttribute("Value13")));
                x.Add(A_7);
            }
        }
    }
 
}
