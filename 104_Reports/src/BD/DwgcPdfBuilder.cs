/*
 * Renders one section of a PDF report: a bold title, a project-name line and a six-column table
 * whose body rows are read from the child elements of the first //tb/data node in
 * globalCache.doc_temp. WriteDWGC drives the flow and calls CreateDwgcTable to open the table and
 * write its header row before any data row is emitted. All output goes through the shared
 * pdfGenerate object, whose current font is switched between steps, so the order of SetFont calls
 * decides how each later piece is styled. The table is added to the section only after every XML
 * row has been processed, and NewSectionPage is then called on the section.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace BD
{
    /// <summary>
    /// Static helpers only; the class holds no state of its own, so everything a call needs arrives
    /// through the pdfGenerate and globalCache arguments.
    /// </summary>
    public class DwgcPdfBuilder
    {
        /// <summary>
        /// 创建单位工程明细表格及表头
        /// </summary>
         private static PdfPTable CreateDwgcTable(PDFGenerate pdfGenerate)
        {
            // Relative column weights summing to 16: the name and address columns each get 4/16 =
            // 25% of the width, the other four 2/16 = 12.5% each. The array length is kept equal
            // to the column count passed on the next line.
            float[] widths = new float[] {2f, 4f, 4f, 2f, 2f, 2f };

            // The count 6 matches the six header labels below and the six cells each regular data
            // row writes in WriteDWGC.
            PdfPTable dataListTable = pdfGenerate.CreatePDFTable(6, widths);
            // iTextSharp repeats this many leading rows, here the single header row written below,
            // at the top of each page the table continues onto.
            dataListTable.HeaderRows = 1;

            // The header cells are created after this call, so they are set in 9-point text.
            pdfGenerate.SetFont(Constants.songtiFont, 9);

            // The six labels are written in column order: serial, name, address, area, investment,
            // remark. The data rows in WriteDWGC emit their cells in that same order, so adding or
            // moving a column means changing both places. The cells go through pdfGenerate, not
            // directly into dataListTable.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("子项工程名称");
            pdfGenerate.AddToCell2("子项工程地址");
            pdfGenerate.AddToCell2("子项建筑面积（平方米）");
            pdfGenerate.AddToCell2("子项预估投资（元）");
            pdfGenerate.AddToCell2("备注(可对子项工程进行说明)");

            // Returned holding only the header row; the caller appends the body rows.
            return dataListTable;
        } 

        /// <summary>
        /// Writes the bill-of-quantities section. It creates a level-1 section under
        /// globalCache.chap, adds the title and the project-name line, fills the table row by row
        /// from the XML, then attaches the table and calls NewSectionPage. Each recognised fenbu_dm
        /// value yields exactly one table row, and anything else is skipped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDWGC(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            //单位工程信息
            Section section_dwgcxx = pdfGenerate.CreateSection("清单报价表", 1, globalCache.chap);

            // Bold 18-point applies only to the title paragraph created next; the following
            // SetFont drops back to 9-point for everything after it.
            pdfGenerate.SetFont(Constants.songtiFont, 18, iTextSharp.text.Font.BOLD);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "清单报价表"), section_dwgcxx);

            pdfGenerate.SetFont(Constants.songtiFont, 9);

            // The label phrase and the chunk holding strDwgcMC are joined by AddChunk into a
            // single line, which goes into the section after the title.
            Phrase pDwgcMc = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chk70 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pDwgcMc, chk70), section_dwgcxx);

            // Created, with its header row, before the loop writes any body cells, so the data
            // rows follow the header.
            PdfPTable dataListTable = CreateDwgcTable(pdfGenerate);//单位工程表格
            // SelectSingleNode takes the first match of //tb/data anywhere in the document, and
            // its direct children are the rows, in document order. The fenbu_dm tests below are
            // exact, case-sensitive string comparisons. XmlElement.GetAttribute returns an empty
            // string for a missing attribute, so an element without fenbu_dm, or with a value
            // outside the listed codes (for example "a.5" or "A.23"), produces no row at all.
            foreach(XmlNode xndw in globalCache.doc_temp.SelectSingleNode("//tb/data").ChildNodes)
            {
                XmlElement xedw = xndw as XmlElement;
                // Twenty-four codes are handled: A.1 to A.22, "4" and "Z". Every branch except Z
                // writes the same six cells and differs only in the fixed text of the address
                // column and, for A.21, the remark column. Example: fenbu_dm="A.5",
                // childtenandername="Block 1" gives the row "", "Block 1", "分部A.5",
                // ConvertFl(zmj), ConvertJE(jehj), "".
                if(xedw.GetAttribute("fenbu_dm")=="A.1")
                {
                    // The serial column is left blank in every data row; no numbering is computed
                    // here.
                    pdfGenerate.AddToCell2("");
                    // Name and text columns are left-aligned, and the two numeric columns are
                    // right-aligned.
                    pdfGenerate.AddToCell2_Left(xedw.GetAttribute("childtenandername"), 1, 1);
                    // A.1 puts a fixed label in the address column instead of an address from the
                    // XML. A.5, A.8, A.10, A.11 and A.18 to A.22 do the same with their own code,
                    // while the other codes leave this column blank.
                    pdfGenerate.AddToCell2_Left("分部A.1", 1, 1);
                    // zmj fills the building-area column through ConvertFl, and jehj fills the
                    // investment column through ConvertJE. Both are read straight from the
                    // element, so a missing attribute reaches the converter as an empty string.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xedw.GetAttribute("fenbu_dm") == "A.2")
                {
                    // A.2, like A.3, A.4, A.6, A.7, A.9 and A.12 to A.17, leaves both the address
                    // and remark columns empty.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xedw.GetAttribute("childtenandername"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xedw.GetAttribute("fenbu_dm") == "A.3")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xedw.GetAttribute("childtenandername"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xedw.GetAttribute("fenbu_dm") == "A.4")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xedw.GetAttribute("childtenandername"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xedw.GetAttribute("fenbu_dm") == "A.5")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xedw.GetAttribute("childtenandername"), 1, 1);
                    pdfGenerate.AddToCell2_Left("分部A.5", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xedw.GetAttribute("fenbu_dm") == "A.6")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xedw.GetAttribute("childtenandername"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xedw.GetAttribute("fenbu_dm") == "A.7")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xedw.GetAttribute("childtenandername"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xedw.GetAttribute("fenbu_dm") == "A.8")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xedw.GetAttribute("childtenandername"), 1, 1);
                    pdfGenerate.AddToCell2_Left("分部A.8", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xedw.GetAttribute("fenbu_dm") == "A.9")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xedw.GetAttribute("childtenandername"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xedw.GetAttribute("fenbu_dm") == "A.10")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xedw.GetAttribute("childtenandername"), 1, 1);
                    pdfGenerate.AddToCell2_Left("分部A.10", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xedw.GetAttribute("fenbu_dm") == "A.11")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xedw.GetAttribute("childtenandername"), 1, 1);
                    pdfGenerate.AddToCell2_Left("分部A.11", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xedw.GetAttribute("fenbu_dm") == "A.12")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xedw.GetAttribute("childtenandername"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xedw.GetAttribute("fenbu_dm") == "A.13")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xedw.GetAttribute("childtenandername"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xedw.GetAttribute("fenbu_dm") == "A.14")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xedw.GetAttribute("childtenandername"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xedw.GetAttribute("fenbu_dm") == "A.15")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xedw.GetAttribute("childtenandername"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xedw.GetAttribute("fenbu_dm") == "A.16")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xedw.GetAttribute("childtenandername"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xedw.GetAttribute("fenbu_dm") == "A.17")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xedw.GetAttribute("childtenandername"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xedw.GetAttribute("fenbu_dm") == "A.18")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xedw.GetAttribute("childtenandername"), 1, 1);
                    pdfGenerate.AddToCell2_Left("分部A.18", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xedw.GetAttribute("fenbu_dm") == "A.19")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xedw.GetAttribute("childtenandername"), 1, 1);
                    pdfGenerate.AddToCell2_Left("分部A.19", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xedw.GetAttribute("fenbu_dm") == "A.20")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xedw.GetAttribute("childtenandername"), 1, 1);
                    pdfGenerate.AddToCell2_Left("分部A.20", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xedw.GetAttribute("fenbu_dm") == "A.21")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xedw.GetAttribute("childtenandername"), 1, 1);
                    pdfGenerate.AddToCell2_Left("分部A.21", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    // A.21 is the only code that writes text into the remark column; every other
                    // branch leaves it empty.
                    pdfGenerate.AddToCell2_Left("备注", 1, 1);
                }
                else if (xedw.GetAttribute("fenbu_dm") == "A.22")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xedw.GetAttribute("childtenandername"), 1, 1);
                    pdfGenerate.AddToCell2_Left("分部A.22", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xedw.GetAttribute("fenbu_dm") == "4")
                {
                    // Code "4" is laid out like A.2, with blank address and remark columns, even
                    // though it does not follow the A.n pattern.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xedw.GetAttribute("childtenandername"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xedw.GetAttribute("fenbu_dm") == "Z")
                {
                    // Z rows differ from the others. They write five cells instead of six, give
                    // the first cell the arguments (1, 2), and read no childtenandername. For the
                    // row to stay aligned with the six-column header, this blank first cell has to
                    // span two columns, which places the fixed label 额外备注 under the address
                    // heading.
                    pdfGenerate.AddToCell2("", 1, 2);
                    pdfGenerate.AddToCell2_Left("额外备注", 1, 1);
                    // Area and investment are still taken from the Z element's own zmj and jehj
                    // and pass through the same converters as the regular rows.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xedw.GetAttribute("zmj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xedw.GetAttribute("jehj")), 1, 1);
                    // The remark cell in the Z row is right-aligned, unlike the left-aligned
                    // remark cells of every other branch.
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
            }
            // Added only after the loop, so the table enters the section with every row already
            // written. A data node with no matching children leaves just the header row.
            pdfGenerate.AddInSection(dataListTable, section_dwgcxx);

            // Called last, once the title, the name line and the table are all in the section.
            pdfGenerate.NewSectionPage(section_dwgcxx);
        }

    }
}
