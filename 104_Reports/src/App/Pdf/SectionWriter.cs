/*
 * Builds one PDF section: a title, a line naming the single project, and a five-column cost table
 * with a final total row. The table is filled from the records under
 * ROOT/EXTERNALDATA/TotalBudgetForm/RECORDSET in globalCache.doc_temp. CreateCostTable sets up the
 * table and its header row. WriteCsxm2 then adds one row per record through the same PDFGenerate
 * instance, adds the total row, and places the table in the section before moving to a new page.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace App.Pdf
{
    public class SectionWriter
    {
        /// <summary>
        /// Sets the 9-point font, then creates the table and writes its five header cells. The
        /// header calls take no table argument, so they must run right after CreatePDFTable, before
        /// anything else adds cells.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateCostTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("Simhei", 9f);
            // These are relative column widths in the ratio 1:4:3:2:2 over 12 parts, so the name
            // column gets a third of the table width.
            float[] widths = new float[]
            {
                1f,
                4f,
                3f,
                2f,
                2f
            };
            PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
            // Marks the first row as the header, so it repeats on each page the table spans.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程和费用名称");
            pdfGenerate.AddToCell2("安装费（元）");
            pdfGenerate.AddToCell2("其中：人工费（元）");
            pdfGenerate.AddToCell2("甲供材料费（元）");
            return table;
        }
        /// <summary>
        /// Writes the whole section. Each font change applies to the elements created after it,
        /// which is why the 18-point title comes before the 9-point text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCsxm2(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("建筑及安装（通信卡）工程建筑及安装费用", 1, globalCache.chap);
            pdfGenerate.SetFont("Simhei", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "建筑及安装（通信卡）工程建筑及安装费用"), section);
            pdfGenerate.SetFont("Simhei", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("单项工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDXGCMC + "  " + globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = CreateCostTable(pdfGenerate);
            decimal amount;
            amount = decimal.Zero;
            decimal total;
            total = decimal.Zero;
            // If this path is missing, SelectSingleNode returns null and the foreach throws.
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("ROOT/EXTERNALDATA/TotalBudgetForm/RECORDSET");
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                // Any child that is not an element, such as a comment node, makes this cast throw.
                XmlElement xmlElement = (XmlElement)node;
                // The three branches cover every possible name value, and each one writes the same
                // five cells, so every record gets a row. The third column is always the fixed
                // label, not data.
                if (xmlElement.GetAttribute("name") == "0.00")
                {
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("cname"), 1, 1);
                    pdfGenerate.AddToCell2("建筑及安装费用1");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute("f2")), 1, 1);
                    // An empty value2 counts as zero. Any other text that is not numeric makes
                    // Convert.ToDecimal throw a FormatException.
                    amount = Convert.ToDecimal((xmlElement.GetAttribute("value2") == "") ? "0.00" : xmlElement.GetAttribute("value2"));
                    total += amount;
                    // Only the displayed value is rounded, while the sum keeps full precision. For
                    // example, two rows of 0.005 each show 0.01, but the total of 0.010 also shows
                    // 0.01.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
                else if (xmlElement.GetAttribute("name") != "0.00" && xmlElement.GetAttribute("name") != "total-第三部分：其他费用")
                {
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("cname"), 1, 1);
                    pdfGenerate.AddToCell2("建筑及安装费用1");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute("f2")), 1, 1);
                    amount = Convert.ToDecimal((xmlElement.GetAttribute("value2") == "") ? "0.00" : xmlElement.GetAttribute("value2"));
                    total += amount;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
                else if (xmlElement.GetAttribute("name") == "total-第三部分：其他费用")
                {
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("cname"), 1, 1);
                    pdfGenerate.AddToCell2("建筑及安装费用1");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute("f2")), 1, 1);
                    amount = Convert.ToDecimal((xmlElement.GetAttribute("value2") == "") ? "0.00" : xmlElement.GetAttribute("value2"));
                    total += amount;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
            }
            // This total row has to be the last set of cells written before the table is added to
            // the section.
            pdfGenerate.AddToCell2("合计", 1, 4);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table joins the section only after all its rows exist, and then the section ends
            // with a page break.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SectionWriter()
        {
        }
    }
}
