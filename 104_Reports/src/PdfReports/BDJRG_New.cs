/*
 * Lays out a PDF summary of scaffolding measure charges from the SingleBuild elements in
 * globalCache.doc_temp. WriteJrg creates a section and gets a header table from BuildHeader. It
 * then groups rows for each recognised element: a summary row, one row per child item, and a
 * subtotal row. It finishes with a grand total row and places the header table into the section.
 * Fonts and cells are set through pdfGenerate, so each SetFont call governs the cells added after
 * it until the next one.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;

namespace PdfReports
{
    public class BDJRG_New
    {
        /// <summary>
        /// Builds the outer six-column table and nests the title, bidder name and column headings
        /// inside it as its first row, so that row can serve as the repeating header.
        /// </summary>
        static PdfPTable BuildHeader(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            pdfGenerate.SetFont(ReportStrings.StringLookup.Get(0), 9, Font.BOLD);
            // The nested heading table reuses these widths, so its columns line up with the outer
            // table's six columns.
            float[] widths = { 1f, 6f, 2f, 2f, 2f, 2f };
            PdfPTable headTable = pdfGenerate.CreatePDFTable(6, widths);
            TableEvent1 ordersEvent = new TableEvent1(headTable, pdfGenerate);
            // Places page information at fixed page coordinates, using a format string from the
            // lookup table, through the table event attached on the next line.
            ordersEvent.ShowPageInfoFormat(480, 763, ReportStrings.StringLookup.Get(306), 10);
            headTable.TableEvent = ordersEvent;
            // With HeaderRows set to 1, the first row, which is the nested table added at the end
            // of this method, repeats on each page the table spans.
            headTable.HeaderRows = 1;
            headTable.FooterRows = 0;
            headTable.SkipLastFooter = true;

            pdfGenerate.SetFont(ReportStrings.StringLookup.Get(96), 16, Font.BOLD);
            PdfPTable dt = pdfGenerate.CreatePDFTable(widths);
            // Each full-width row uses the same 1, 6 span arguments; the six headings below fill
            // one cell each, matching the six widths.
            dt.AddCell(pdfGenerate.CreateCell2_NoBorder("脚手架措施费汇总表", 1, 6));

            pdfGenerate.SetFont(ReportStrings.StringLookup.Get(96), 12, Font.BOLD);
            dt.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("招标人:  " + globalCache.strDwgcMC, 1, 6));

            pdfGenerate.SetFont(ReportStrings.StringLookup.Get(0), 10, Font.BOLD);
            dt.AddCell(pdfGenerate.CreateCell2("序号"));
            dt.AddCell(pdfGenerate.CreateCell2("项目名称"));
            dt.AddCell(pdfGenerate.CreateCell2("地面多排"));
            dt.AddCell(pdfGenerate.CreateCell2("多排架子"));
            dt.AddCell(pdfGenerate.CreateCell2("满堂水平投影面积"));
            dt.AddCell(pdfGenerate.CreateCell2("满堂基本层"));

            // This must be the outer table's first row, because HeaderRows counts from the top.
            pdfGenerate.AddToCell2_NoBorder(dt, 1, 6);

            return headTable;
        }

        /// <summary>
        /// Emits every data row through pdfGenerate after the header is built, keeping a running
        /// grand total across all recognised elements.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteJrg(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("脚手架措施费汇总表", 1, globalCache.chap);
            PdfPTable headTable = BuildHeader(pdfGenerate, globalCache);

            pdfGenerate.SetFont(ReportStrings.StringLookup.Get(0), 10);

            // Only SingleBuild children of a root Node element are read; elements whose TYPE
            // matches none of the three values below add no rows and nothing to the total.
            XmlNodeList nodelist = globalCache.doc_temp.SelectNodes("Node/SingleBuild");
            decimal out_total = 0;
            for (int i = 0; i < nodelist.Count; i++)
            {
                XmlNode node = nodelist[i];
                XmlElement xe = (XmlElement)node;
                // Each element fills one of these three accumulators; all three are reset for the
                // next element.
                decimal td = 0;
                decimal ch = 0;
                decimal wh = 0;
                if (xe.GetAttribute("TYPE").ToString() == "地面以上脚手架工程费")
                {
                    foreach (XmlNode _node in node.ChildNodes)
                    {
                        XmlNode _inode = _node;
                        XmlElement _xe = (XmlElement)_inode;
                        // An empty or missing Charge counts as 0, while non-numeric text makes
                        // Convert.ToDecimal throw. For example, charges "12.5", "" and "3.456"
                        // give td = 15.956.
                        td += Convert.ToDecimal(_xe.GetAttribute("Charge") == "" ? "0" : _xe.GetAttribute("Charge"));
                    }
                    // The summary row needs the subtotal first, which is why the children are
                    // summed in a separate loop before any row is written. Its six cells are the
                    // name, the quantity, three blanks and the rounded subtotal (15.956 prints as
                    // 15.96).
                    pdfGenerate.AddToCell2(xe.GetAttribute("ItemName"));
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("Quantity"));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(Math.Round(td, 2).ToString());

                    // Each child gives six cells in heading order. Charge is printed as stored and
                    // not rounded, so the printed details may not add up exactly to the printed
                    // subtotal.
                    foreach (XmlNode _node in node.ChildNodes)
                    {
                        XmlNode _inode = _node;
                        XmlElement _xe = (XmlElement)_inode;
                        pdfGenerate.AddToCell2(_xe.GetAttribute("ItemName"));
                        pdfGenerate.AddToCell2_Left(_xe.GetAttribute("Quantity"));
                        pdfGenerate.AddToCell2(_xe.GetAttribute("Unit"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(_xe.GetAttribute("UnitPrice")));
                        pdfGenerate.AddToCell2_Right(_xe.GetAttribute("Material"));
                        pdfGenerate.AddToCell2_Right(_xe.GetAttribute("Charge"));
                    }
                    // The label spans five columns and the amount fills the sixth, completing a
                    // six-column row.
                    pdfGenerate.AddToCell2("地面以上工程", 1, 5);
                    // The unrounded subtotal is accumulated, so the grand total is rounded only
                    // once. Subtotals of 0.004 and 0.004 each print as 0.00, while the total 0.008
                    // prints as 0.01.
                    out_total += td;
                    pdfGenerate.AddToCell2_Right(Math.Round(td, 2).ToString());
                }
                else if (xe.GetAttribute("TYPE").ToString() == "地下室脚手架工程费")
                {
                    foreach (XmlNode _node in node.ChildNodes)
                    {
                        XmlNode _inode = _node;
                        XmlElement _xe = (XmlElement)_inode;
                        ch += Convert.ToDecimal(_xe.GetAttribute("Charge") == "" ? "0" : _xe.GetAttribute("Charge"));
                    }
                    pdfGenerate.AddToCell2(xe.GetAttribute("ItemName").ToString());
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("Quantity").ToString());
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(Math.Round(ch, 2).ToString());
                    foreach (XmlNode _node in node.ChildNodes)
                    {
                        XmlNode _inode = _node;
                        XmlElement _xe = (XmlElement)_inode;
                        pdfGenerate.AddToCell2(_xe.GetAttribute("ItemName").ToString());
                        pdfGenerate.AddToCell2_Left(_xe.GetAttribute("Quantity").ToString());
                        pdfGenerate.AddToCell2(_xe.GetAttribute("Unit").ToString());
                        pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(_xe.GetAttribute("UnitPrice").ToString()));
                        pdfGenerate.AddToCell2_Right(_xe.GetAttribute("Material"));
                        pdfGenerate.AddToCell2_Right(_xe.GetAttribute("Charge"));
                    }
                    pdfGenerate.AddToCell2("地下室工程", 1, 5);
                    out_total += ch;
                    pdfGenerate.AddToCell2_Right(Math.Round(ch, 2).ToString());
                }
                else if (xe.GetAttribute("TYPE").ToString() == "综合脚手架工程费")
                {
                    foreach (XmlNode _node in node.ChildNodes)
                    {
                        XmlNode _inode = _node;
                        XmlElement _xe = (XmlElement)_inode;
                        wh += Convert.ToDecimal(_xe.GetAttribute("Charge") == "" ? "0" : _xe.GetAttribute("Charge"));
                    }
                    pdfGenerate.AddToCell2(xe.GetAttribute("ItemName").ToString());
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("Quantity").ToString());
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(Math.Round(wh, 2).ToString());
                    foreach (XmlNode _node in node.ChildNodes)
                    {
                        XmlNode _inode = _node;
                        XmlElement _xe = (XmlElement)_inode;
                        pdfGenerate.AddToCell2(_xe.GetAttribute("ItemName").ToString());
                        pdfGenerate.AddToCell2_Left(_xe.GetAttribute("Quantity").ToString());
                        pdfGenerate.AddToCell2(_xe.GetAttribute("Unit").ToString());
                        pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(_xe.GetAttribute("UnitPrice").ToString()));
                        pdfGenerate.AddToCell2_Right(_xe.GetAttribute("Material"));
                        pdfGenerate.AddToCell2_Right(_xe.GetAttribute("Charge"));
                    }
                    pdfGenerate.AddToCell2("综合脚手架", 1, 5);
                    out_total += wh;
                    pdfGenerate.AddToCell2_Right(Math.Round(wh, 2).ToString());
                }
            }
            pdfGenerate.AddToCell2("合计", 1, 5);
            // Math.Round uses banker's rounding by default, so a midpoint such as 0.125 prints as
            // 0.12.
            pdfGenerate.AddToCell2_Right(Math.Round(out_total, 2).ToString());
            pdfGenerate.AddEmptyRowToFill(1);
            // The header table is placed in the section only after all rows and the fill row have
            // been issued.
            pdfGenerate.AddInSection(headTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
