/*
 * Renders a main-material freight calculation table as one PDF section, with one row for every
 * child of Dwgcxx/Cldj in the cached XML. WriteZyclyf writes the title and contract lines, asks
 * TableHeader for a twelve-column table, and fills it cell by cell. TableHeader makes the grouped
 * headings by placing small nested tables inside single header cells, so the header is still one
 * table row. Each data row writes twelve cells in the same order as the header columns.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace ElvaLio.CYNONEX.TB
{
    internal class tZyclyf_New
    {
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9f);
            // The twelve relative widths sum to 28, so the material-name and total-freight columns
            // each get 4/28.
            float[] widths = new float[]{2f,4f,2f,2f,2f,2f,2f,2f,2f,2f,2f,4f};
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(12, widths);
            // The header is a single row made of compound cells, so marking one header row repeats
            // the whole header on every page.
            pdfPTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("材料名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("比重");
            // The header so far fills five of the twelve columns; the nested distance table spans
            // five more, the loading-fee table one, and the total one, for twelve in all.
            pdfGenerate.AddToCell2("材料运输起止地点", 1, 1);
            widths = new float[]{2f,2f,2f,2f,2f};
            PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(widths);
            // "运距" spans all five nested columns as a caption row above total distance, asphalt
            // road and rate, and gravel road and rate.
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("运距", 1, 5));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("总里程"));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("柏油路"));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("运率"));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("石子路"));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("运率"));
            pdfGenerate.AddToCell2(pdfPTable2, 1, 5);
            widths = new float[]{2f};
            PdfPTable pdfPTable3 = pdfGenerate.CreatePDFTable(widths);
            // Stacks the loading-fee heading over its unit in one column.
            pdfPTable3.AddCell(pdfGenerate.CreateCell2("装卸费", 1, 1));
            pdfPTable3.AddCell(pdfGenerate.CreateCell2("元/t"));
            pdfGenerate.AddToCell2(pdfPTable3, 1, 1);
            pdfGenerate.AddToCell2("综合运杂费");
            return pdfPTable;
        }
        public static void WriteZyclyf(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section tempSection = pdfGenerate.CreateSection("主要材料运费计算表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主要材料运费计算表"), tempSection);
            pdfGenerate.SetFont("宋体", 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), tempSection);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同编号：" + globalCache.strDwgcBH), tempSection);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), tempSection);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), tempSection);
            PdfPTable pdfPTable = TableHeader(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9f);
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("Dwgcxx/Cldj");
            int count = 1;
            if (xmlNode != null)
            {
                // Unlike the demand plan, no child is filtered out, so every child element becomes
                // a numbered row.
                foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
                {
                    XmlElement xmlElement = (XmlElement)xmlNode2;
                    PDFGenerate pdfGenerate2 = pdfGenerate;
                    int num = count++;
                    pdfGenerate2.AddToCell2(num.ToString());
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("Dw"));
                    // Bz fills the fourth column, headed 比重.
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Bz"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Qzdd"), 1, 1);
                    // The numeric columns are right-aligned. The two road-rate values go through
                    // ConvertFl, and the distances and fees go through ConvertJE.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Zlc")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Byl")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute("BylYl")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Szl")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute("SzlYl")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Zxf")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Yzf")), 1, 1);
                }
            }
            pdfGenerate.AddInSection(pdfPTable, tempSection);
            pdfGenerate.NewSectionPage(tempSection);
        }
    }
}
