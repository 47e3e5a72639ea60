/*
 * Builds one PDF section that lists every Dwgcxx/Rcjhz/RcjhzMx element of the cached XML document
 * as a row of a ten-column table. WriteRcjHz adds a title, the contract number and the project
 * name, then calls TableHeader to create the table and fill its header row. Row cells are added
 * through pdfGenerate without passing the table, so each row must add exactly ten cells in header
 * order for the columns to line up. The finished table is added to the section only after all rows
 * are written.
 */
using System;
using System.Xml;

namespace CYNONEX.Tender
{
    class LaborMaterialSummary
    {
        private static iTextSharp.text.pdf.PdfPTable TableHeader(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            // Sets the header font before the table is created. WriteRcjHz sets the same 9-point
            // font again after this returns, for the data rows.
            pdfGenerate.SetFont("宋体", 9);

            // Ten equal relative widths, one per header label below, so every column gets a tenth
            // of the table width.
            float[] widths = { 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(10, widths);
            //表头
            pdfGenerate.AddToCell2("编号");
            // The header order defines the column order that each data row in WriteRcjHz must
            // follow.
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("规格");
            pdfGenerate.AddToCell2("单价");
            pdfGenerate.AddToCell2("含税价");
            pdfGenerate.AddToCell2("除税价");
            pdfGenerate.AddToCell2("限价");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("含税合价");
            pdfGenerate.AddToCell2("除税合价");

            return table;
        }

        public static void WriteRcjHz(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("人材机汇总表", 1, globalCache.chap);

            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "人材机汇总表"), section);

            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同编号：" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);

            //添加表格头
            iTextSharp.text.pdf.PdfPTable table = LaborMaterialSummary.TableHeader(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9);
            // An empty node list produces a table with only the header row.
            XmlNodeList rcjhzs = globalCache.doc_temp.SelectNodes("Dwgcxx/Rcjhz/RcjhzMx");
            for (int i = 0; i < rcjhzs.Count; i++)
            {
                XmlElement el = (XmlElement)rcjhzs[i];
                // An empty attribute is replaced with "0" so Convert.ToDecimal does not throw.
                // Non-numeric text still throws and stops the report.
                decimal dj = Convert.ToDecimal(el.GetAttribute("Dj") == "" ? "0" : el.GetAttribute("Dj"));
                decimal ysj = Convert.ToDecimal(el.GetAttribute("Ysj") == "" ? "0" : el.GetAttribute("Ysj"));
                decimal sl = Convert.ToDecimal(el.GetAttribute("Sl") == "" ? "0" : el.GetAttribute("Sl"));

                pdfGenerate.AddToCell2(el.GetAttribute("RcjBm"));
                pdfGenerate.AddToCell2_Left(el.GetAttribute("Mc"), 1, 1);
                pdfGenerate.AddToCell2_Left(el.GetAttribute("Ggxh"), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(el.GetAttribute("Dj")), 1, 1);
                // The 含税价 column is written as a blank cell. The blanks here, two lines below and
                // in the 含税合价 column keep the row at ten cells.
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(el.GetAttribute("Ysj")), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(el.GetAttribute("Sl")), 1, 1);
                pdfGenerate.AddToCell2("");
                // 除税合价 is Ysj × Sl rounded to 2 places with halves rounded away from zero. For
                // example, 1.25 × 0.5 = 0.625 becomes 0.63, where banker's rounding would give
                // 0.62.
                pdfGenerate.AddToCell2(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(ysj * sl, 2, MidpointRounding.AwayFromZero).ToString()));
            }

            // The table is added only after the loop has filled it. Then the section page is
            // closed.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
