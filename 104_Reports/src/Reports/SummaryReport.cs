/*
 * Renders a summary chapter into a PDF from XML held in a GlobalCache. WriteDxhz writes a title
 * and a labelled line showing globalCache.strXMMC. It then takes the column headings from
 * CreateHeaderTable, adds one six-cell row per tb_SBDW unit and a final totals row, and places the
 * table in the chapter. The AddToCell2 calls take no table argument, so where each cell lands
 * depends on state inside PDFGenerate and on the order of the calls.
 */
using ElvaLio;
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
namespace Reports
{
    public class SummaryReport
    {
        /// <summary>
        /// Builds the heading rows of a six-column table that the caller goes on to fill, so the
        /// columns here must match the six cells written for each data row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            pdf.SetFont("??", 9f, 1);
            // Relative widths: the first column, which holds the row number, is the narrowest, and
            // the second, which holds the unit name, is the widest.
            float[] widths = { 1f, 5f, 3f, 3f, 3f, 3f };
            PdfPTable table = pdf.CreatePDFTable(6, widths);
            // Marks the first row as a header, so iTextSharp repeats it at the top of each page
            // the table runs onto.
            table.HeaderRows = 1;
            pdf.AddToCell2("??");
            pdf.AddToCell2("??????");
            pdf.AddToCell2("??");
            widths = new float[] { 2f, 2f, 2f };
            PdfPTable subTable = pdf.CreatePDFTable(widths);
            subTable.AddCell(pdf.CreateCell2("?????????", 1, 3));
            subTable.AddCell(pdf.CreateCell2("????????"));
            subTable.AddCell(pdf.CreateCell2("??"));
            subTable.AddCell(pdf.CreateCell2("??"));
            // The three labels above plus this nested table, added with span arguments 1 and 3,
            // fill the six columns. Inside the nested table, the first cell spans all three
            // sub-columns and the next three cells sit beneath it.
            pdf.AddToCell2(subTable, 1, 3);
            return table;
        }
        /// <summary>
        /// Before reading the list, the whole file at strXml is scanned, and the list name switches
        /// from tb_YSShwcbxx to tb_YSSDtjhzb if any element has that name. For each unit, the
        /// section sum adds each child's SBZJ and SBBMZJ amounts (100 and 20 give 120). The
        /// provisional sum takes only the first tb_ZCJE_List entry with the matching ZCLXMC, and
        /// the contractor sum reads tb_CBDW. Empty attributes count as zero. Each child needs all
        /// four elements, because a missing one leaves a null cast that throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDxhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
        { XmlNode listNode; decimal sumDeclared; sumDeclared = 0m; decimal sumSection; sumSection = 0m; decimal sumProvisional; sumProvisional = 0m; decimal sumContractor; sumContractor = 0m; iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter("???????"); pdfGenerate.SetFont("??", 18f, 1); pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "???????"), chapter); pdfGenerate.SetFont("??", 9f); iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase("???:"); iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC); pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter); PdfPTable table = CreateHeaderTable(pdfGenerate); pdfGenerate.SetFont("??", 9f); string tableName = "tb_YSShwcbxx"; using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(globalCache.strXml)) { while (reader.Read()) { if (reader.NodeType == System.Xml.XmlNodeType.Element) { string elementName = reader.Name; if (elementName.Equals("tb_YSSDtjhzb")) tableName = "tb_YSSDtjhzb"; } } reader.Close(); } listNode = globalCache.ReadNode(tableName + "_List"); int index = 1; foreach (System.Xml.XmlNode unitNode in listNode.ChildNodes) { if (unitNode.LocalName == "tb_SBDW") { System.Xml.XmlElement unitElement = (System.Xml.XmlElement)unitNode; decimal unitSection; unitSection = 0m; decimal unitProvisional; unitProvisional = 0m; decimal unitContractor; unitContractor = 0m; sumDeclared += decimal.Parse(unitElement.GetAttribute("SBZJ") == "" ? "0" : unitElement.GetAttribute("SBZJ")); foreach (System.Xml.XmlNode childNode in unitNode.ChildNodes) { System.Xml.XmlNode node = childNode.SelectSingleNode("SBZJ"); System.Xml.XmlElement element = (System.Xml.XmlElement)node; decimal amount = decimal.Parse(element.GetAttribute("SBZJ") == "" ? "0" : element.GetAttribute("SBZJ")); node = childNode.SelectSingleNode("SBBMZJ"); element = (System.Xml.XmlElement)node; decimal measureAmount = decimal.Parse(element.GetAttribute("SBZJ") == "" ? "0" : element.GetAttribute("SBZJ")); unitSection += amount + measureAmount; sumSection += amount + measureAmount; System.Xml.XmlNode amountList = childNode.SelectSingleNode("tb_ZCJE_List"); System.Xml.XmlNode contractorNode; System.Xml.XmlElement contractorElement; foreach (System.Xml.XmlNode amountNode in amountList.ChildNodes) { System.Xml.XmlElement amountElement = (System.Xml.XmlElement)amountNode; if (amountElement.GetAttribute("ZCLXMC") == "??") { unitProvisional += decimal.Parse(amountElement.GetAttribute("ZCJE") == "" ? "0" : amountElement.GetAttribute("ZCJE")); sumProvisional += decimal.Parse(amountElement.GetAttribute("ZCJE") == "" ? "0" : amountElement.GetAttribute("ZCJE")); break; } } contractorNode = childNode.SelectSingleNode("tb_CBDW"); contractorElement = (System.Xml.XmlElement)contractorNode; unitContractor += decimal.Parse(contractorElement.GetAttribute("SBZJ") == "" ? "0" : contractorElement.GetAttribute("SBZJ")); sumContractor += decimal.Parse(contractorElement.GetAttribute("SBZJ") == "" ? "0" : contractorElement.GetAttribute("SBZJ")); } pdfGenerate.AddToCell2(index.ToString()); pdfGenerate.AddToCell2_Left(unitElement.GetAttribute("ZCLXMC"), 1, 1); pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(unitElement.GetAttribute("SBZJ")), 1, 1); pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(unitSection.ToString()), 1, 1); pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(unitProvisional.ToString()), 1, 1); pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(unitContractor.ToString()), 1, 1); index++; } } pdfGenerate.AddToCell2("??", 1, 2); pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(sumDeclared.ToString()), 1, 1); pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(sumSection.ToString()), 1, 1); pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(sumProvisional.ToString()), 1, 1); pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(sumContractor.ToString()), 1, 1); pdfGenerate.AddInSection(table, chapter); pdfGenerate.AddInChapter(chapter, true); }
    }
}
