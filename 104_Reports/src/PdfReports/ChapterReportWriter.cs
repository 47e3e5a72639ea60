/*
 * Builds one PDF chapter holding a 13-column priced-item table whose rows come from an XML
 * document kept in the shared cache. WriteChapter opens a section and calls GetBDGCLQDDetailsTable
 * first, because the cells written afterwards name no table and rely on state inside pdfGenerate
 * that this call sets up. It then walks the XML records, writing one row per record, per grouped
 * child and per nested sub-object, and ends with a single total row. The current font is also
 * state held by pdfGenerate, so each SetFont call changes every cell created after it until the
 * next one.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Data;
using ElvaLio;


namespace PdfReports
{
    /// <summary>
    /// Stateless static helpers; every value it needs arrives through the PDFGenerate and
    /// GlobalCache arguments.
    /// </summary>
    public class ChapterReportWriter
    {
        /// <summary>
        /// Creates the 13-column outer table and fills its first row with a nested table holding
        /// the title, the project line and a two-row column header. That row is marked as the
        /// header so it repeats on each page. Returns the outer table, not the nested one.
        /// </summary>
        private static PdfPTable GetBDGCLQDDetailsTable(PDFGenerate pdfGenerate, GlobalCache gc)
        {
            // This font is set before the outer table is created; the title and header cells below
            // switch fonts again as they go.
            pdfGenerate.SetFont(BaseFont.STSUNG, 10, Font.BOLD);
            // Relative widths for 13 columns, summing to 39, so the first column gets 2/39 of the
            // width and columns 2 and 3 get 4/39 each. The array length must stay equal to the
            // column count passed on the next line.
            float[] fwidths = new float[13] { 2f, 4f, 4f, 2f, 3f, 3f, 3f, 3f, 3f, 3f, 3f, 3f, 3f };
            PdfPTable _table = pdfGenerate.CreatePDFTable(13, fwidths);
            //ÉèÖÃÒ³ÑÛÊÂ¼þ
            TableEvent1 tbEv = new TableEvent1(_table, pdfGenerate);
            // Configures the page-event helper with fixed numeric settings and a 10-point font. It
            // must be configured before it is assigned as the table's event on the line below.
            tbEv.ShowPageInfoFormat(480, 763, BaseFont.STSUNG, 10);
            tbEv.SetAfterXJRows(0, true);
            _table.TableEvent = tbEv;

            // Only the first row repeats on each page, and that row is the whole nested header
            // table added at the end of this method. The title and project line therefore repeat
            // along with the column headings.
            _table.HeaderRows = 1;//±íÍ·ÐÐÊý
            _table.FooterRows = 0;
            // With FooterRows at 0 there is no footer to repeat; skipping the last footer keeps
            // any footer off the final page as well.
            _table.SkipLastFooter = true;//¸Ã±íÕâÐ©ÊôÐÔÐèÒªÓÃµ½
            pdfGenerate.SetFont(BaseFont.STSUNG, 16, Font.BOLD);
            //´´½¨×Ó±í¸ñ
            PdfPTable table = pdfGenerate.CreatePDFTable(fwidths);
            // The last two arguments span the cell. A span of 1, 13 makes the title one full-width
            // row.
            table.AddCell(pdfGenerate.CreateCell2_NoBorder("¹¤³ÌÖ÷Òª²ÄÁÏ¼°Éè±¸µ¥¼Û", 1, 13));

            pdfGenerate.SetFont(BaseFont.STSUNG, 12, Font.BOLD);
            // Project line: six columns of text built from two cached names, followed by a
            // seven-column cell on the next line. Together they fill all 13 columns.
            table.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("½¨Éè·½»ò¹¤³Ì·¨¶¨·½£º" + gc.strDXGCMC + "    ¹¤³Ì±ê¶Î£º" + gc.strDwgcMC, 1, 6));
            table.AddCell(pdfGenerate.CreateCell2_NoBorder("×Ü±í1.3", 1, 7));

            //¸øtableÉèÖÃ±íÍ·£ºÁ½ÐÐ
            pdfGenerate.SetFont(BaseFont.STSUNG, 10, Font.BOLD);
            //µÚÒ»ÐÐ:
            table.AddCell(pdfGenerate.CreateCell2("Ðò"
                , 2, 1));
            // First header row: the cells spanned 2, 1 cover two header rows. Five of them occupy
            // columns 1 to 5.
            table.AddCell(pdfGenerate.CreateCell2("ÐÞ¸Ä¶¨¶î±àºÅ"
                , 2, 1));
            table.AddCell(pdfGenerate.CreateCell2("ÐÞ¸Ä¶¨¶îÃû³Æ"
                , 2, 1));
            table.AddCell(pdfGenerate.CreateCell2("µ¥Î»"
                , 2, 1));
            table.AddCell(pdfGenerate.CreateCell2("×î¸ßÏÞ¼Û£¨º¬Ë°£©"
                , 2, 1));
            // Spans seven columns (6 to 12) over the lower header row. The seven single cells
            // added below fill those columns, and the next two-row cell takes column 13.
            table.AddCell(pdfGenerate.CreateCell2("Í¶±êÊýÁ¿(Web)"
                , 1, 7));

            table.AddCell(pdfGenerate.CreateCell2("×ÊÁÏ×Ü¼Û£¨º¬Ë°£©"
                , 2, 1));

            // Second header row: these seven cells sit under the seven-column heading. The two-row
            // cells above already fill columns 1 to 5 and 13 of this row.
            table.AddCell(pdfGenerate.CreateCell2("»ù¼Û"));
            table.AddCell(pdfGenerate.CreateCell2("½á¹¹¼þ³ö³§¼Û"));
            table.AddCell(pdfGenerate.CreateCell2("°²×°²ðÊ¾·ÑÓÃ"));
            table.AddCell(pdfGenerate.CreateCell2("ÔËÊä¼Û"));
            table.AddCell(pdfGenerate.CreateCell2("±¸×¢"));

            table.AddCell(pdfGenerate.CreateCell2("¸ñÊ½ÐÍºÅ¼°¹æ¸ñ"));
            table.AddCell(pdfGenerate.CreateCell2("Éú²ú³§¼Ò"));
            // Places the whole nested header as one borderless cell spanning all 13 columns of the
            // outer table. That one cell becomes the single repeating header row.
            pdfGenerate.AddToCell2_NoBorder((IElement)table, 1, 13);
            return _table;
        }

        /// <summary>
        /// Writes the chapter. It opens a section numbered from the cached chapter value, then
        /// builds the header table. Next it appends data rows for each child of one fixed XML node,
        /// then a total row. Finally it adds the table to the section and starts a new page. Every
        /// row written here fills exactly 13 columns: 12 plus one amount for group and total rows,
        /// and 5 text cells plus 8 amounts for item rows. Any row added must keep that count or
        /// later cells shift.
        /// </summary>
        public static void WriteChapter(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The section is created before the table so that the table can be placed into it at
            // the end.
            Section sect = pdfGenerate.CreateSection("¹¤³ÌÖ÷Òª²ÄÁÏ¼°Éè±¸µ¥¼Û", 1, globalCache.chap);
            PdfPTable table = GetBDGCLQDDetailsTable(pdfGenerate, globalCache);

            // Regular 10-point text for the data rows. Group rows below switch to bold and item
            // rows switch back.
            pdfGenerate.SetFont(BaseFont.STSUNG, 10);
            // Running total for the last row. It starts at zero and grows only by the record-level
            // amount attribute read at the end of each item row.
            decimal c15 = Convert.ToDecimal(0);
            decimal c17_d = Convert.ToDecimal(0);
            decimal f17_f = Convert.ToDecimal(0);

            // SelectSingleNode returns null when this path is absent, and the loop would then fail
            // on node.ChildNodes. The cached document must contain it.
            XmlNode node = globalCache.doc_temp.SelectSingleNode("/root/ÐÞ¸Ä¶¨¶îÐÅÏ¢/ÐÞ¸Ä¶¨¶î¼°ÆäÏà¹Ø¶ÔÏó/ÐÞ¸Ä¶¨¶îÏî");
            foreach (XmlNode node_record in node.ChildNodes)
            {
                // The cast requires every child to be an element; a comment or text node under
                // this node would make it throw.
                XmlElement ele_record = (XmlElement)node_record;
                // Children with this local name are groups. A group gives a bold summary row, then
                // one row per child element with that element's own sub-object rows. Any other
                // child is a single item row with its sub-object rows.
                if (node_record.LocalName == "¸ñÊ½ÐÍºÅ¼°¹æ¸ñ")
                {
                    pdfGenerate.SetFont(BaseFont.STSUNG, 10, Font.BOLD);
                    // Bold group row: eleven empty cells and one text cell, the group attribute in
                    // the third column, fill the first 12 columns. The group's amount follows in
                    // column 13.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(ele_record.GetAttribute("¸ñÊ½ÐÍºÅ¼°¹æ¸ñ"));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // GetAttribute returns an empty string for a missing attribute, so the guard
                    // turns both missing and empty values into 0. Any other non-numeric text makes
                    // Convert.ToDecimal throw, using the current culture's number format.
                    decimal jianxiu = Convert.ToDecimal(ele_record.GetAttribute("¼ù°ç²úÆ·½á¹¹²¹½ðºÏ¼Æ") == "" ? "0" : ele_record.GetAttribute("¼ù°ç²úÆ·½á¹¹²¹½ðºÏ¼Æ"));
                    // Rounds to 2 places with halves away from zero, so 12.345 becomes 12.35 and
                    // -0.005 becomes -0.01. ToString then feeds the result to ConvertJE for
                    // display.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jianxiu, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // The foreach casts each child to XmlElement, so group children must be
                    // elements too.
                    foreach (XmlElement ele in node_record.ChildNodes)
                    {
                        // Returns to regular text after the bold group row. Without this, the item
                        // rows would inherit bold.
                        pdfGenerate.SetFont(BaseFont.STSUNG, 10);
                        // The first five item cells are plain text: three centered, one
                        // left-aligned and one right-aligned value trimmed by TrimDouble. The
                        // eight rounded amounts follow.
                        pdfGenerate.AddToCell2(ele.GetAttribute("ÐòºÅ"));
                        pdfGenerate.AddToCell2(ele.GetAttribute("Éú²ú³§¼Ò"));
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("¸ñÊ½ÐÍºÅ¼°¹æ¸ñ"), 1, 1);
                        pdfGenerate.AddToCell2(ele.GetAttribute("µ¥Î»"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(ele.GetAttribute("ÏÞ¸ß¼Û£¨º¬Ë°£©")), 1, 1);
                        c17_d = Convert.ToDecimal(ele.GetAttribute("×ÊÁÏ¼Ò¼Û£¨º¬Ë°£©»ù¼Û") == "" ? "0" : ele.GetAttribute("×ÊÁÏ¼Ò¼Û£¨º¬Ë°£©»ù¼Û"));
                        f17_f = Convert.ToDecimal(ele.GetAttribute("×ÊÁÏ×Ü¼Û(º¬Ë°)") == "" ? "0" : ele.GetAttribute("×ÊÁÏ×Ü¼Û(º¬Ë°)"));
                        decimal a18 = Convert.ToDecimal(ele.GetAttribute("¼ù°ç³ö³§¼Û£¨º¬Ë°£©½á¹¹¼þ³ö³§¼Û") == "" ? "0" : ele.GetAttribute("¼ù°ç³ö³§¼Û£¨º¬Ë°£©½á¹¹¼þ³ö³§¼Û"));
                        decimal d18 = Convert.ToDecimal(ele.GetAttribute("¼ù°ç³ö³§¼Û²»º¬¶îË°½á¹¹¼þ³ö³§¼Û") == "" ? "0" : ele.GetAttribute("¼ù°ç³ö³§¼Û²»º¬¶îË°½á¹¹¼þ³ö³§¼Û"));
                        decimal f18 = Convert.ToDecimal(ele.GetAttribute("¼ù°ç³ö³§¼Û²»º¬Ë°½á¹¹¼þ³ö³§¼Û") == "" ? "0" : ele.GetAttribute("¼ù°ç³ö³§¼Û²»º¬Ë°½á¹¹¼þ³ö³§¼Û"));
                        decimal a19 = Convert.ToDecimal(ele.GetAttribute("°²×°²ðÊ¾·ÑÓÃ£¨º¬Ë°£©") == "" ? "0" : ele.GetAttribute("°²×°²ðÊ¾·ÑÓÃ£¨º¬Ë°£©"));
                        decimal d19 = Convert.ToDecimal(ele.GetAttribute("°²×°²ðÊ¾·ÑÓÃ£¨²»º¬¶îË°£©") == "" ? "0" : ele.GetAttribute("°²×°²ðÊ¾·ÑÓÃ£¨²»º¬¶îË°£©"));
                        decimal f19 = Convert.ToDecimal(ele.GetAttribute("°²×°²ðÊ¾·ÑÓÃ£¨²»º¬Ë°£©") == "" ? "0" : ele.GetAttribute("°²×°²ðÊ¾·ÑÓÃ£¨²»º¬Ë°£©"));
                        decimal a20 = Convert.ToDecimal(ele.GetAttribute("ÔËÊä¼Û£¨º¬Ë°£©") == "" ? "0" : ele.GetAttribute("ÔËÊä¼Û£¨º¬Ë°£©"));

                        // Eight right-aligned amounts, each rounded to 2 places the same way, fill
                        // columns 6 to 13 in the order of the header's lower row plus the last
                        // column.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(f17_f, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(a18, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d18, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(f18, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(a19, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d19, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(f19, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(a20, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        // Adds the unrounded amount to the total, reading the same attribute as
                        // a20 above. Rounding happens once at the end, so two amounts of 0.005
                        // each show as 0.01 on their rows but give a total of 0.01, not 0.02.
                        c15 = c15 + Convert.ToDecimal((ele.GetAttribute("ÔËÊä¼Û£¨º¬Ë°£©") == "") ? "0" : ele.GetAttribute("ÔËÊä¼Û£¨º¬Ë°£©"));
                        // The relative path selects nested sub-objects two levels below the item
                        // element. An empty result adds no sub-rows.
                        foreach (XmlNode node_dui in ele.SelectNodes("´ÓÊôÆ·ÖÊ¶ÔÏóÁÐ±í/´ÓÊôÆ·ÖÊ¶ÔÏó"))
                        {
                            pdfGenerate.AddToCell2(((XmlElement)node_dui).GetAttribute(""));
                            // Sub-object rows reuse the item-row layout: five text cells, then the
                            // same eight rounded amounts. They do not add to the running total.
                            pdfGenerate.AddToCell2(((XmlElement)node_dui).GetAttribute("Ãû³Æ"));
                            pdfGenerate.AddToCell2_Left(((XmlElement)node_dui).GetAttribute("¸ñÊ½ÐÍºÅ¼°¹æ¸ñ"), 1, 1);
                            pdfGenerate.AddToCell2(((XmlElement)node_dui).GetAttribute("µ¥Î»"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(((XmlElement)node_dui).GetAttribute("ÏÞ¸ß¼Û£¨º¬Ë°£©")), 1, 1);
                            c17_d = Convert.ToDecimal(((XmlElement)node_dui).GetAttribute("×ÊÁÏ¼Ò¼Û£¨º¬Ë°£©»ù¼Û") == "" ? "0" : ((XmlElement)node_dui).GetAttribute("×ÊÁÏ¼Ò¼Û£¨º¬Ë°£©»ù¼Û"));
                            f17_f = Convert.ToDecimal(((XmlElement)node_dui).GetAttribute("×ÊÁÏ×Ü¼Û(º¬Ë°)") == "" ? "0" : ((XmlElement)node_dui).GetAttribute("×ÊÁÏ×Ü¼Û(º¬Ë°)"));
                            a18 = Convert.ToDecimal(((XmlElement)node_dui).GetAttribute("¼ù°ç³ö³§¼Û£¨º¬Ë°£©½á¹¹¼þ³ö³§¼Û") == "" ? "0" : ((XmlElement)node_dui).GetAttribute("¼ù°ç³ö³§¼Û£¨º¬Ë°£©½á¹¹¼þ³ö³§¼Û"));
                            d18 = Convert.ToDecimal(((XmlElement)node_dui).GetAttribute("¼ù°ç³ö³§¼Û²»º¬¶îË°½á¹¹¼þ³ö³§¼Û") == "" ? "0" : ((XmlElement)node_dui).GetAttribute("¼ù°ç³ö³§¼Û²»º¬¶îË°½á¹¹¼þ³ö³§¼Û"));
                            f18 = Convert.ToDecimal(((XmlElement)node_dui).GetAttribute("¼ù°ç³ö³§¼Û²»º¬Ë°½á¹¹¼þ³ö³§¼Û") == "" ? "0" : ((XmlElement)node_dui).GetAttribute("¼ù°ç³ö³§¼Û²»º¬Ë°½á¹¹¼þ³ö³§¼Û"));
                            a19 = Convert.ToDecimal(((XmlElement)node_dui).GetAttribute("°²×°²ðÊ¾·ÑÓÃ£¨º¬Ë°£©") == "" ? "0" : ((XmlElement)node_dui).GetAttribute("°²×°²ðÊ¾·ÑÓÃ£¨º¬Ë°£©"));
                            d19 = Convert.ToDecimal(((XmlElement)node_dui).GetAttribute("°²×°²ðÊ¾·ÑÓÃ£¨²»º¬¶îË°£©") == "" ? "0" : ((XmlElement)node_dui).GetAttribute("°²×°²ðÊ¾·ÑÓÃ£¨²»º¬¶îË°£©"));
                            // Within sub-object rows, the last two values read different attribute
                            // names from those used in item rows for the same columns.
                            f19 = Convert.ToDecimal(((XmlElement)node_dui).GetAttribute("ÔËÊä¼Û£¨²»º¬¶îË°£©") == "" ? "0" : ((XmlElement)node_dui).GetAttribute("ÔËÊä¼Û£¨²»º¬¶îË°£©"));
                            a20 = Convert.ToDecimal(((XmlElement)node_dui).GetAttribute("ÔËÊä¼Û£¨²»º¬Ë°£©") == "" ? "0" : ((XmlElement)node_dui).GetAttribute("ÔËÊä¼Û£¨²»º¬Ë°£©"));

                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(f17_f, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(a18, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d18, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(f18, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(a19, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d19, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(f19, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(a20, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        }
                    }
                }
                else
                {
                    // Non-group record: one item row read directly from the record's own
                    // attributes, with the same 5 plus 8 cell layout as grouped items.
                    pdfGenerate.AddToCell2(ele_record.GetAttribute("ÐòºÅ"));
                    pdfGenerate.AddToCell2(ele_record.GetAttribute("Éú²ú³§¼Ò"));
                    pdfGenerate.AddToCell2_Left(ele_record.GetAttribute("¸ñÊ½ÐÍºÅ¼°¹æ¸ñ"), 1, 1);
                    pdfGenerate.AddToCell2(ele_record.GetAttribute("µ¥Î»"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(ele_record.GetAttribute("ÏÞ¸ß¼Û£¨º¬Ë°£©")), 1, 1);
                    c17_d = Convert.ToDecimal(ele_record.GetAttribute("×ÊÁÏ¼Ò¼Û£¨º¬Ë°£©»ù¼Û") == "" ? "0" : ele_record.GetAttribute("×ÊÁÏ¼Ò¼Û£¨º¬Ë°£©»ù¼Û"));
                    f17_f = Convert.ToDecimal(ele_record.GetAttribute("×ÊÁÏ×Ü¼Û(º¬Ë°)") == "" ? "0" : ele_record.GetAttribute("×ÊÁÏ×Ü¼Û(º¬Ë°)"));
                    // These locals belong to this branch. The group branch declares its own, so
                    // the names do not clash.
                    decimal a18 = Convert.ToDecimal(ele_record.GetAttribute("¼ù°ç³ö³§¼Û£¨º¬Ë°£©½á¹¹¼þ³ö³§¼Û") == "" ? "0" : ele_record.GetAttribute("¼ù°ç³ö³§¼Û£¨º¬Ë°£©½á¹¹¼þ³ö³§¼Û"));
                    decimal d18 = Convert.ToDecimal(ele_record.GetAttribute("¼ù°ç³ö³§¼Û²»º¬¶îË°½á¹¹¼þ³ö³§¼Û") == "" ? "0" : ele_record.GetAttribute("¼ù°ç³ö³§¼Û²»º¬¶îË°½á¹¹¼þ³ö³§¼Û"));
                    decimal f18 = Convert.ToDecimal(ele_record.GetAttribute("¼ù°ç³ö³§¼Û²»º¬Ë°½á¹¹¼þ³ö³§¼Û") == "" ? "0" : ele_record.GetAttribute("¼ù°ç³ö³§¼Û²»º¬Ë°½á¹¹¼þ³ö³§¼Û"));
                    decimal a19 = Convert.ToDecimal(ele_record.GetAttribute("°²×°²ðÊ¾·ÑÓÃ£¨º¬Ë°£©") == "" ? "0" : ele_record.GetAttribute("°²×°²ðÊ¾·ÑÓÃ£¨º¬Ë°£©"));
                    decimal d19 = Convert.ToDecimal(ele_record.GetAttribute("°²×°²ðÊ¾·ÑÓÃ£¨²»º¬¶îË°£©") == "" ? "0" : ele_record.GetAttribute("°²×°²ðÊ¾·ÑÓÃ£¨²»º¬¶îË°£©"));
                    decimal f19 = Convert.ToDecimal(ele_record.GetAttribute("°²×°²ðÊ¾·ÑÓÃ£¨²»º¬Ë°£©") == "" ? "0" : ele_record.GetAttribute("°²×°²ðÊ¾·ÑÓÃ£¨²»º¬Ë°£©"));
                    decimal a20 = Convert.ToDecimal(ele_record.GetAttribute("ÔËÊä¼Û£¨º¬Ë°£©") == "" ? "0" : ele_record.GetAttribute("ÔËÊä¼Û£¨º¬Ë°£©"));

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(f17_f, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(a18, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d18, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(f18, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(a19, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d19, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(f19, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(a20, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // Only item rows, grouped or not, feed the total. Group summary amounts and
                    // sub-object amounts are left out.
                    c15 = c15 + Convert.ToDecimal((ele_record.GetAttribute("ÔËÊä¼Û£¨º¬Ë°£©") == "") ? "0" : ele_record.GetAttribute("ÔËÊä¼Û£¨º¬Ë°£©"));
                    // Sub-objects of a flat record are found by the same relative path used for
                    // grouped items.
                    foreach (XmlNode node_dui in node_record.SelectNodes("´ÓÊôÆ·ÖÊ¶ÔÏóÁÐ±í/´ÓÊôÆ·ÖÊ¶ÔÏó"))
                    {
                        pdfGenerate.AddToCell2(((XmlElement)node_dui).GetAttribute(""));
                        pdfGenerate.AddToCell2(((XmlElement)node_dui).GetAttribute("Ãû³Æ"));
                        pdfGenerate.AddToCell2_Left(((XmlElement)node_dui).GetAttribute("¸ñÊ½ÐÍºÅ¼°¹æ¸ñ"), 1, 1);
                        pdfGenerate.AddToCell2(((XmlElement)node_dui).GetAttribute("µ¥Î»"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(((XmlElement)node_dui).GetAttribute("ÏÞ¸ß¼Û£¨º¬Ë°£©")), 1, 1);
                        c17_d = Convert.ToDecimal(((XmlElement)node_dui).GetAttribute("×ÊÁÏ¼Ò¼Û£¨º¬Ë°£©»ù¼Û") == "" ? "0" : ((XmlElement)node_dui).GetAttribute("×ÊÁÏ¼Ò¼Û£¨º¬Ë°£©»ù¼Û"));
                        f17_f = Convert.ToDecimal(((XmlElement)node_dui).GetAttribute("×ÊÁÏ×Ü¼Û(º¬Ë°)") == "" ? "0" : ((XmlElement)node_dui).GetAttribute("×ÊÁÏ×Ü¼Û(º¬Ë°)"));
                        a18 = Convert.ToDecimal(((XmlElement)node_dui).GetAttribute("¼ù°ç³ö³§¼Û£¨º¬Ë°£©½á¹¹¼þ³ö³§¼Û") == "" ? "0" : ((XmlElement)node_dui).GetAttribute("¼ù°ç³ö³§¼Û£¨º¬Ë°£©½á¹¹¼þ³ö³§¼Û"));
                        d18 = Convert.ToDecimal(((XmlElement)node_dui).GetAttribute("¼ù°ç³ö³§¼Û²»º¬¶îË°½á¹¹¼þ³ö³§¼Û") == "" ? "0" : ((XmlElement)node_dui).GetAttribute("¼ù°ç³ö³§¼Û²»º¬¶îË°½á¹¹¼þ³ö³§¼Û"));
                        f18 = Convert.ToDecimal(((XmlElement)node_dui).GetAttribute("¼ù°ç³ö³§¼Û²»º¬Ë°½á¹¹¼þ³ö³§¼Û") == "" ? "0" : ((XmlElement)node_dui).GetAttribute("¼ù°ç³ö³§¼Û²»º¬Ë°½á¹¹¼þ³ö³§¼Û"));
                        a19 = Convert.ToDecimal(((XmlElement)node_dui).GetAttribute("°²×°²ðÊ¾·ÑÓÃ£¨º¬Ë°£©") == "" ? "0" : ((XmlElement)node_dui).GetAttribute("°²×°²ðÊ¾·ÑÓÃ£¨º¬Ë°£©"));
                        d19 = Convert.ToDecimal(((XmlElement)node_dui).GetAttribute("°²×°²ðÊ¾·ÑÓÃ£¨²»º¬¶îË°£©") == "" ? "0" : ((XmlElement)node_dui).GetAttribute("°²×°²ðÊ¾·ÑÓÃ£¨²»º¬¶îË°£©"));
                        f19 = Convert.ToDecimal(((XmlElement)node_dui).GetAttribute("ÔËÊä¼Û£¨²»º¬¶îË°£©") == "" ? "0" : ((XmlElement)node_dui).GetAttribute("ÔËÊä¼Û£¨²»º¬¶îË°£©"));
                        a20 = Convert.ToDecimal(((XmlElement)node_dui).GetAttribute("ÔËÊä¼Û£¨²»º¬Ë°£©") == "" ? "0" : ((XmlElement)node_dui).GetAttribute("ÔËÊä¼Û£¨²»º¬Ë°£©"));

                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(f17_f, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(a18, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d18, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(f18, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(a19, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d19, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(f19, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(a20, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    }
                }

            }
            // Total row: one label cell spanning 12 columns, then the rounded total. When no rows
            // were written, the total prints as 0.
            pdfGenerate.AddToCell2("ºÏ¼Æ", 1, 12);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(c15, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // Called after the total row and before the table is placed in the section.
            pdfGenerate.AddEmptyRowToFill(1);

            // The table goes into the section only after every row has been added. The new-page
            // call then closes the chapter on its own page.
            pdfGenerate.AddInSection(table, sect);
            pdfGenerate.NewSectionPage(sect);

        }
    }
}
