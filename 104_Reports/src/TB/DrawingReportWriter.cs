/*
 * Builds a PDF section that summarizes evaluation results from an XML document held in the shared
 * cache. WriteDrawingSection opens the section and writes a title and a project line taken from
 * globalCache. It then gets a 12-column table from CreateResultTable, whose header row includes a
 * nested four-column block. It walks the children of the data node under maintabledata and writes
 * twelve cells per row, plus an extra row for each nested item_c element. Finally it adds the
 * table to the section and calls NewSectionPage. Font state lives in pdfGenerate, so each SetFont
 * call governs the cells created after it.
 */
using System.Xml;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace TB
{
	/// <summary>
	/// Holds only static methods; all working state lives in the PDFGenerate and GlobalCache
	/// instances passed in.
	/// </summary>
	public class DrawingReportWriter
	{
        /// <summary>
        /// Builds the header row and returns the table that data rows are appended to. The width
        /// array holds relative weights, so columns two and three are twice as wide as the later
        /// columns and four times the first. The header fills the twelve columns in this way: seven
        /// single cells, then the nested table added with span arguments 1 and 4 so it covers four
        /// columns, then a last cell.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateResultTable(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            pdfGenerate.SetFont("SimSun", 9f, 1);
            float[] array = new float[] { 1f, 4f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(12, array);
            // Marks the first row as the header so iTextSharp repeats it at the top of each page
            // when the table breaks across pages.
            pdfPTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("建设单位");
            pdfGenerate.AddToCell2("候选人");
            pdfGenerate.AddToCell2("总得分");
            pdfGenerate.AddToCell2("排名");
            pdfGenerate.AddToCell2("提交报价");
            pdfGenerate.AddToCell2("最小偏差");
            // Nested header block: a title cell spanning all four of its columns, above four
            // sub-headings that sit over four of the outer table's columns.
            array = new float[] { 2f, 2f, 2f, 2f };
            PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(array);
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("围标串标判断", 1, 4));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("是否围标串标"));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("IP地址信息"));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("MAC地址信息"));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("CPU机器码信息"));
            pdfGenerate.AddToCell2((IElement)pdfPTable2, 1, 4);
            pdfGenerate.AddToCell2("备注");
            return pdfPTable;
        }

        /// <summary>
        /// Requires globalCache.doc_temp to contain the //hz/report/maintabledata/data node; if
        /// SelectSingleNode finds none, xmlNode is null and the foreach throws. The section is
        /// numbered under globalCache.chap, and its title text is reused as the heading paragraph.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDrawingSection(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section item = pdfGenerate.CreateSection("评标结果汇总表(建设工程)", 1, globalCache.chap);
            pdfGenerate.SetFont("SimSun", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "评标结果汇总表(建设工程)"), item);
            pdfGenerate.SetFont("SimSun", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称(标段)：");
            // The project line is the name followed by the code in full-width parentheses; a null
            // cache string concatenates as empty text rather than failing.
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), item);
            PdfPTable pdfPTable = CreateResultTable(pdfGenerate, globalCache);
            // CreateResultTable leaves the style-1 header font selected; resetting to plain size 9
            // keeps the data cells from inheriting it.
            pdfGenerate.SetFont("SimSun", 9f);
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("//hz/report/maintabledata/data");
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                // The cast runs before the name check, so every child of data must be an element;
                // a comment or text node would throw InvalidCastException here.
                XmlElement xmlElement = (XmlElement)node;
                // An item_c child is a grouping wrapper: it writes no row itself, and each of its
                // children becomes a main row.
                if (node.LocalName == "item_c")
                {
                    foreach (XmlNode current in node.ChildNodes)
                    {
                        XmlElement xmlElement2 = (XmlElement)current;
                        // Each main row writes exactly twelve cells to match the column count,
                        // since PdfPTable fills cells left to right and wraps; one cell more or
                        // less would shift every later row.
                        pdfGenerate.AddToCell2(xmlElement2.GetAttribute("bdname"));
                        pdfGenerate.AddToCell2(xmlElement2.GetAttribute("Person"));
                        pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("CorporationName"), 1, 1);
                        pdfGenerate.AddToCell2(xmlElement2.GetAttribute("standard1"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("Score")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("ranking")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("bdprice")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("wdbidprice")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("finalprice")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("deviation")), 1, 1);
                        // WeightedDepartureRate goes through ConvertJE only when it parses as a
                        // double. For example, 12.5 is converted, while a non-numeric value, or
                        // the empty string GetAttribute returns for a missing attribute, is
                        // written unchanged.
                        string attribute = xmlElement2.GetAttribute("WeightedDepartureRate");
                        double num = 0.0;
                        if (double.TryParse(attribute, out num))
                        {
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(attribute), 1, 1);
                        }
                        else
                        {
                            pdfGenerate.AddToCell2_Right(attribute, 1, 1);
                        }
                        // The empty cell fills the twelfth column.
                        pdfGenerate.AddToCell2("");
                        // Sub-rows come only from direct item_c children of this row element,
                        // because SelectNodes is given a relative name. Each sub-row is written as
                        // its own twelve-cell row directly after its parent.
                        foreach (XmlNode current2 in current.SelectNodes("item_c"))
                        {
                            XmlElement xmlElement3 = (XmlElement)current2;
                            // The first cell of a sub-row joins the parent's and the child's
                            // bdname with a dash, so parent 1 and child 2 give 1—2. The second
                            // cell uses strbd where main rows use Person.
                            pdfGenerate.AddToCell2(xmlElement2.GetAttribute("bdname") + "—" + xmlElement3.GetAttribute("bdname"));
                            pdfGenerate.AddToCell2(xmlElement3.GetAttribute("strbd"));
                            pdfGenerate.AddToCell2_Left(xmlElement3.GetAttribute("CorporationName"), 1, 1);
                            pdfGenerate.AddToCell2(xmlElement3.GetAttribute("standard1"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("Score")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("ranking")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("bdprice")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("wdbidprice")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("finalprice")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("deviation")), 1, 1);
                            attribute = xmlElement3.GetAttribute("WeightedDepartureRate");
                            num = 0.0;
                            if (double.TryParse(attribute, out num))
                            {
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(attribute), 1, 1);
                            }
                            else
                            {
                                pdfGenerate.AddToCell2_Right(attribute, 1, 1);
                            }
                            pdfGenerate.AddToCell2("");
                        }
                    }
                }
                else
                {
                    // A plain row element gets the same twelve cells as a row inside a group, read
                    // from the node itself.
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("bdname"));
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("Person"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("CorporationName"), 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("standard1"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Score")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("ranking")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("bdprice")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("wdbidprice")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("finalprice")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("deviation")), 1, 1);
                    string attribute2 = xmlElement.GetAttribute("WeightedDepartureRate");
                    double result = 0.0;
                    if (double.TryParse(attribute2, out result))
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(attribute2), 1, 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right(attribute2, 1, 1);
                    }
                    pdfGenerate.AddToCell2("");
                    // Sub-rows are handled as in the grouped branch, with this element as the
                    // parent.
                    foreach (XmlNode xmlNode2 in node.SelectNodes("item_c"))
                    {
                        XmlElement xmlElement4 = (XmlElement)xmlNode2;
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute("bdname") + "—" + xmlElement4.GetAttribute("bdname"));
                        pdfGenerate.AddToCell2(xmlElement4.GetAttribute("strbd"));
                        pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute("CorporationName"), 1, 1);
                        pdfGenerate.AddToCell2(xmlElement4.GetAttribute("standard1"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("Score")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("ranking")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("bdprice")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("wdbidprice")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("finalprice")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("deviation")), 1, 1);
                        attribute2 = xmlElement4.GetAttribute("WeightedDepartureRate");
                        result = 0.0;
                        if (double.TryParse(attribute2, out result))
                        {
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(attribute2), 1, 1);
                        }
                        else
                        {
                            pdfGenerate.AddToCell2_Right(attribute2, 1, 1);
                        }
                        pdfGenerate.AddToCell2("");
                    }
                }
            }
            // The table is added to the section only after every row has been written, and
            // NewSectionPage follows on the same section.
            pdfGenerate.AddInSection(pdfPTable, item);
            pdfGenerate.NewSectionPage(item);
        }
	}
}
