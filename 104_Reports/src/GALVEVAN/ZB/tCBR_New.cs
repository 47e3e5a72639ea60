using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using PdfWriterDialog;

namespace GALVEVAN.ZB
{
    /// <summary>
    /// Writes the workload list section of the PDF.
    /// </summary>
    public class tCBR_New
    {
        /// <summary>
        /// Creates the workload table and writes its header row.
        /// </summary>
        /// <param name="pdf">Instance of the builder PDF <see cref="PDFGenerate"/>.</param>
        /// <param name="cache">Reference of the local cache <see cref="GlobalCache"/></param>
        /// <returns>The created table.</returns>
        private static PdfPTable CreateTable(PDFGenerate pdf, GlobalCache cache)
        {
            // Header cells use 9 pt style 1, one size smaller than the other chapters to fit nine
            // columns.
            pdf.SetFont("TimesNewRomanPSMT", 9, 1);
            // Nine widths for nine columns; the total of 18 parts is shared out proportionally, so
            // column 3 gets 3/18 of the width.
            float[] widths = new float[]{1, 2, 3, 3, 1, 2, 2, 2, 2};
            PdfPTable table = pdf.CreatePDFTable(9, widths);
            table.HeaderRows = 1;
            // The header is written with explicit row 0 and column positions, so data rows start
            // at row 1.
            pdf.AddToCell2("序号", 0, 0, 1, 1, 1);
            pdf.AddToCell2("划分名称", 0, 1, 1, 1, 1);
            pdf.AddToCell2("设计人", 0, 2, 1, 1, 1);
            pdf.AddToCell2("设计图纸", 0, 3, 1, 1, 1);
            pdf.AddToCell2("计量单位", 0, 4, 1, 1, 1);
            pdf.AddToCell2("工程量", 0, 5, 1, 1, 1);
            pdf.AddToCell2("促销价", 0, 6, 1, 1, 1);
            pdf.AddToCell2("市场价", 0, 7, 1, 1, 1);
            pdf.AddToCell2("备注", 0, 8, 1, 1, 1);
            return table;
        }
        /// <summary>
        /// Adds one table row for the given item element.
        /// </summary>
        /// <param name="element">The XML element to write.</param>
        /// <param name="row">The row number of the item.</param>
        /// <param name="pdf">Instance of the builder PDF.</param>
        /// <param name="cache">Reference of the local cache <see cref="GlobalCache"/></param>
        private static void AddRow(XmlElement element, int row, PDFGenerate pdf, GlobalCache cache)
        {
            // The row number is both the printed index and the cell's row position, so it must
            // start at 1 with no gaps.
            pdf.AddToCell2(row.ToString(), row, 0, 1, 1, 1,1);
            pdf.AddToCell2(element.GetAttribute("APPRAISE_DIVISION_NAME"), row, 1, 1, 1, 0,1);
            pdf.AddToCell2(element.GetAttribute("FEEITEM"), row, 2, 1, 1, 0,1);
            pdf.AddToCell2(element.GetAttribute("NUMBEROFPROJECT"), row, 3, 1, 1, 0,1);
            pdf.AddToCell2(element.GetAttribute("UNIT"), row, 4, 1, 1, 1,1);
            // Quantity is formatted to four decimal places and prices to two; "0" is passed as the
            // third argument to the conversion.
            pdf.AddToCell2(PDFGenerate.ConvertToDouble(element.GetAttribute("QUANTITY"),4,"0"), row, 5, 1, 1, 2,1);
            pdf.AddToCell2(PDFGenerate.ConvertToDouble(element.GetAttribute("UNIT_SALE_PRICE"),2,"0"), row, 6, 1, 1, 2,1);
            pdf.AddToCell2(PDFGenerate.ConvertToDouble(element.GetAttribute("SALE_PRICE"),2,"0"), row, 7, 1, 1, 2,1);
            // The remark column is always written blank, which keeps nine cells in every row.
            pdf.AddToCell2("", row, 8, 1, 1, 0,1);
        }
        /// <summary>
        /// Writes the TBT(工程量清单) nodes out into the builder <see cref="PDFGenerate"/>.
        /// </summary>
        /// <param name="pdfGenerate">Instance of the builder PDF.</param>
        /// <param name="globalCache">Reference of the local cache <see cref="GlobalCache"/></param>
        public static void WriteCbrCl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNode listNode;
            // Counts only the rows that get written, so skipped nodes leave no gaps in the
            // numbering.
            int row = 1;
            Section section = pdfGenerate.CreateSection("工作量清单", 1, globalCache.chap);
            pdfGenerate.SetFont("TimesNewRomanPSMT", 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工作量清单"), section);
            pdfGenerate.SetFont("TimesNewRomanPSMT", 12, 1);
            Phrase label = pdfGenerate.CreatePhrase("招标项目名称");
            pdfGenerate.SetFont("SimSun", 12);
            Chunk value = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（项目编号：" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(label, value), section);
            PdfPTable table = CreateTable(pdfGenerate, globalCache);
            pdfGenerate.SetFont("TimesNewRomanPSMT", 9);
            listNode = globalCache.doc_temp.SelectSingleNode("/TBFILE/BD_DATA/TBT");
            // Every child is cast to XmlElement, so a comment or text node under TBT would throw
            // here; a missing TBT node throws as well.
            foreach (XmlNode child in listNode.ChildNodes)
            {
                XmlElement element = (XmlElement)child;
                // A row is written only when all four flags match, which leaves out group,
                // quantity and other kinds of item.
                if (element.GetAttribute("NATURE") == "0" && element.GetAttribute("ISGROUP") == "N" && element.GetAttribute("ISQUANTITY") == "N"
                    && element.GetAttribute("ITEMTYPE") == "Y")
                {
                    AddRow((XmlElement)child, row, pdfGenerate, globalCache);
                    row++;
                }
            }
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
