/*
 * Builds the 费用若干概况表 section: a heading, a line with the unit name and number, and a nine-column
 * table whose rows come straight from the children of /费用若干概况表 in the temp document. WriteFbrCl
 * creates the section and the header via CreateTable, then calls CreateRows for each child with a
 * counter starting at 1. The table is added to the section once all rows exist.
 */
using System.Windows.Forms;
using System.Xml;

using Alvorio.ZTB.Core;

using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace GALVEVAN.ZB
{
    /// <summary>
    /// 电子标书编写类
    /// </summary>
    public class tFBR_New
    {
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont("STSONG", 9, Font.BOLD);
            float[] col_width = { 1f, 2f, 3f, 3f, 1f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(9, col_width);

            //表头
            pdfGenerate.AddToCell2("序号", 0, 0, 1, 1, 1);
            pdfGenerate.AddToCell2("责任单位", 0, 1, 1, 1, 1);
            pdfGenerate.AddToCell2("设计批复文号", 0, 2, 1, 1, 1);
            pdfGenerate.AddToCell2("费用项目名称", 0, 3, 1, 1, 1);
            pdfGenerate.AddToCell2("单位", 0, 4, 1, 1, 1);
            pdfGenerate.AddToCell2("批准投资", 0, 5, 1, 1, 1);
            pdfGenerate.AddToCell2("备工备料合同价", 0, 6, 1, 1, 1);
            pdfGenerate.AddToCell2("完成工程量", 0, 7, 1, 1, 1);
            pdfGenerate.AddToCell2("备注", 0, 8, 1, 1, 1);

            return table;
        }

        private static void CreateRows(XmlElement xe, int i, PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The printed serial number is the element's own pxh attribute, not the counter i.
            pdfGenerate.AddToCell2(xe.GetAttribute("pxh"), i, 0, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(xe.GetAttribute("zrdwmc"), i, 1, 1, 1, 0, 1);
            pdfGenerate.AddToCell2(xe.GetAttribute("sjpfwh"), i, 2, 1, 1, 0, 1);
            pdfGenerate.AddToCell2(xe.GetAttribute("fyxmmcfy"), i, 3, 1, 1, 0, 1);
            pdfGenerate.AddToCell2(xe.GetAttribute("jldw"), i, 4, 1, 1, 1, 1);
            double dValue = 0.0;
            // TryParse leaves dValue at 0 on empty or non-numeric text. "N" then formats with two
            // decimals and group separators for the current culture, so 1234.5 prints as 1,234.50
            // under an en-US culture.
            double.TryParse(xe.GetAttribute("jglrtz"), out dValue);
            pdfGenerate.AddToCell2(dValue.ToString("N"), i, 5, 1, 1, 2, 1);

            dValue = 0.0;
            double.TryParse(xe.GetAttribute("bghtj"), out dValue);
            pdfGenerate.AddToCell2(dValue.ToString("N"), i, 6, 1, 1, 2, 1);

            // wcgcl is printed as stored, without numeric formatting.
            pdfGenerate.AddToCell2(xe.GetAttribute("wcgcl"), i, 7, 1, 1, 2, 1);
            pdfGenerate.AddToCell2(xe.GetAttribute("ffqkbz"), i, 8, 1, 1, 0, 1);
        }


        public static void WriteFbrCl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNode xmlNode;
            int i = 1;

            Section section;
            section = pdfGenerate.CreateSection("费用若干概况表", 1, globalCache.chap);
            pdfGenerate.SetFont("STSONG", 16, Font.BOLD);//section标题
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "费用若干概况表"), section);



            pdfGenerate.SetFont("STSONG", 12, Font.BOLD);
            Phrase p = pdfGenerate.CreatePhrase("单位工程名称：");
            pdfGenerate.SetFont("STSONG", 12);
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "   编号：" + globalCache.strDwgcBH + " ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, chunk), section);



            PdfPTable table;
            table = CreateTable(pdfGenerate, globalCache);

            pdfGenerate.SetFont("STSONG", 9);
            xmlNode = globalCache.doc_temp.SelectSingleNode("/费用若干概况表");
            // Every child is cast to XmlElement, so a comment or text node here makes the cast
            // throw. If /费用若干概况表 is absent, SelectSingleNode returns null and ChildNodes throws.
            foreach (XmlNode xn in xmlNode.ChildNodes)
            {
                CreateRows((XmlElement)xn, i, pdfGenerate, globalCache);
                i++;
            }

            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

    }
}
