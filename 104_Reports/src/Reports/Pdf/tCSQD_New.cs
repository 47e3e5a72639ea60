/*
 * Builds one PDF section of tables from an XML document: WriteDocument picks each table node, adds
 * a title, creates a 29-column table and has WriteTable fill it. WriteTable writes the header
 * rows, one item row per child of the node's first child, a sum row, tail rows, and one detail row
 * per qualifying child of its last child. All state is static: rowcount is the shared row cursor
 * that every writer reads and WriteTable advances, and the running totals carry values from item
 * rows into the sum and tail rows. Because the state is static, tables are built one at a time,
 * with rowcount reset per table by WriteDocument and the totals reset by WriteTable.
 */
using System;
using System.Data;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;


namespace Reports.Pdf
{
    /// <summary>
    /// Every member is static, so the class is used through WriteDocument and its empty constructor
    /// creates no state.
    /// </summary>
    public class tCSQD_New
    {
        public tCSQD_New()
        {

        }
        //pdf表格
        static PdfPTable table_tcsqd_n = null;
        //当前行号
        static int rowcount = 0;

        /// <summary>
        /// Running totals of the five rate-times-quantity products, added to by CreateHead3 and
        /// printed by CreatePageSum1; each keeps the unrounded products.
        /// </summary>
        static double jindu_all = 0.0;
        static double jinkou_all = 0.0;
        static double waiguan_all = 0.0;
        static double tuxianbu_all = 0.0;
        static double tixi_all = 0.0;
        //审定部分合价累计
        static double ZzdzcJ = 0.0;

        /// <summary>
        /// Set by WriteTable from the table node before any tail row is written, and printed later
        /// by CreatePageTail2.
        /// </summary>
        static string strDwgcmc = string.Empty;

        //表格列宽
        static float[] columnWidths = { 4f, 8f, 4f, 6f, 4f,
                                       4f, 4f, 4f, 4f, 1f,
                                       1f, 1f, 1f, 1f, 1f,
                                       1f, 1f, 1f, 1f, 1f,
                                       1f, 1f, 1f, 1f, 1f,
                                       1f, 1f, 1f, 1f };

        /// <summary>
        /// Set by WriteTable to rowcount at the row where CreatePageTail3 writes, so it marks where
        /// the second part of the table starts.
        /// </summary>
        static int Endpage1 = 0;
        /// <summary>
        /// Counts rows written from the CreatePageTail3 row onward: WriteTable sets it to 1, and
        /// CreateDetailRow and the last two tail rows each add one.
        /// </summary>
        static int Endpageyeshu = 0;

        /// <summary>
        /// The section every table and title is added to; WriteDocument creates it once per call.
        /// </summary>
        static Section chapter1 = null;

        #region 创建表头第一行
        /// <summary>
        /// 表头第一行
        /// </summary>
        /// <param name="tdrgbbjb"></param>
        /// <param name="pdf"></param>
        /// <param name="globalCache"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void CreateHead1(XmlElement tdrgbbjb, PDFGenerate pdf, PdfWriterDialog.GlobalCache globalCache)
        {
            //第一行
            pdf.SetFont(ResourceStrings.StringLookup.Get(834), 9f, 1);
            // These calls pass no row index, and their spans 2, 2, 2, 4, 5 and 14 add up to the
            // table's 29 columns, so this fills exactly the first row; WriteTable advances
            // rowcount afterwards.
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(842), 1, 2);
            pdf.SetFont(ResourceStrings.StringLookup.Get(834), 9f);
            pdf.AddToCell2(tdrgbbjb.GetAttribute(ResourceStrings.StringLookup.Get(1564)), 1, 2);
            pdf.SetFont(ResourceStrings.StringLookup.Get(834), 9f, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(850), 1, 2);
            pdf.SetFont(ResourceStrings.StringLookup.Get(834), 9f);
            pdf.AddToCell2(tdrgbbjb.GetAttribute(ResourceStrings.StringLookup.Get(990)), 1, 4);
            pdf.SetFont(ResourceStrings.StringLookup.Get(834), 9f, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(1018), 1, 5);
            pdf.SetFont(ResourceStrings.StringLookup.Get(834), 10f);
            pdf.AddToCell2(tdrgbbjb.GetAttribute(ResourceStrings.StringLookup.Get(1186)), 1, 14);
        }
        #endregion
    

        #region 创建表头第二行
        /// <summary>
        /// 表头第二行
        /// </summary>
        /// <param name="pdf"></param>
        /// <param name="globalCache"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void CreateHead2(PDFGenerate pdf, PdfWriterDialog.GlobalCache globalCache)
        {
            // The first four header cells and the two group headers share the row at rowcount; the
            // first four get a row span of 2, so the row after the increment starts at column 4
            // and is not offset by them.
            pdf.SetFont(ResourceStrings.StringLookup.Get(834), 9f, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(16402), rowcount, 0, 2, 1, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(16414), rowcount, 1, 2, 1, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(16426), rowcount, 2, 2, 1, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(1356), rowcount, 3, 2, 1, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(13208), rowcount, 4, 1, 5, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(11472), rowcount, 9, 1, 20, 1);
            // This is the only increment here, so the header takes two rows but WriteTable has to
            // advance rowcount once more after the call.
            rowcount++;
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(3362), rowcount, 4, 1, 1, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(3382), rowcount, 5, 1, 1, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(16438), rowcount, 6, 1, 1, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(87702), rowcount, 7, 1, 1, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(3660), rowcount, 8, 1, 1, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(3362), rowcount, 9, 1, 4, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(3382), rowcount, 13, 1, 4, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(16438), rowcount, 17, 1, 4, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(87702), rowcount, 21, 1, 4, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(3660), rowcount, 25, 1, 4, 1);
        }
        #endregion

        #region 创建明细行
        /// <summary>
        /// 创建明细行
        /// </summary>
        /// <param name="tdrgbbjb_nodelist"></param>
        /// <param name="pdf"></param>
        /// <param name="globalCache"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void CreateHead3(XmlElement tdrgbbjb_nodelist, PDFGenerate pdf, PdfWriterDialog.GlobalCache globalCache)
        {
            // Writes one item row at rowcount: nine attribute values in single-width columns 0 to
            // 8, then five computed amounts, each across four narrow columns starting at 9, 13,
            // 17, 21 and 25. The caller advances rowcount.
            pdf.SetFont(ResourceStrings.StringLookup.Get(834), 9f);
            pdf.AddToCell2(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(3814)), rowcount, 0, 1, 1, 1);
            pdf.AddToCell2(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(990)), rowcount, 1, 1, 1, 1);
            pdf.AddToCell2(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(1186)), rowcount, 2, 1, 1, 1);
            pdf.AddToCell2(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(1194)), rowcount, 3, 1, 1, 2);
            pdf.AddToCell2(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(5474)), rowcount, 4, 1, 1, 2);
            pdf.AddToCell2(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(6482)), rowcount, 5, 1, 1, 2);
            pdf.AddToCell2(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(6492)), rowcount, 6, 1, 1, 2);
            pdf.AddToCell2(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(5538)), rowcount, 7, 1, 1, 2);
            pdf.AddToCell2(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(3228)), rowcount, 8, 1, 1, 2);

            //计算各部分的费用
            double gcl = double.Parse(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(1194)) == "" ? ResourceStrings.StringLookup.Get(1334) : tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(1194)));
            // An empty attribute is replaced by a fallback string before parsing; any other
            // non-numeric text makes double.Parse throw. The rates are rounded to two places, but
            // the quantity gcl is not rounded.
            double t1 = Math.Round(double.Parse(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(5474)) == "" ? ResourceStrings.StringLookup.Get(1334) : tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(5474))), 2);
            double t2 = Math.Round(double.Parse(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(6482)) == "" ? ResourceStrings.StringLookup.Get(1334) : tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(6482))), 2);
            double t3 = Math.Round(double.Parse(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(6492)) == "" ? ResourceStrings.StringLookup.Get(1334) : tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(6492))), 2);
            double t4 = Math.Round(double.Parse(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(5538)) == "" ? ResourceStrings.StringLookup.Get(1334) : tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(5538))), 2);
            double t5 = Math.Round(double.Parse(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(3228)) == "" ? ResourceStrings.StringLookup.Get(1334) : tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(3228))), 2);

            // The totals add the unrounded product. For example, rows with products 1.004 and
            // 1.004 each print as 1, while the sum row prints Math.Round(2.008, 2) = 2.01.
            jindu_all += t1 * gcl;
            jinkou_all += t2 * gcl;
            waiguan_all += t3 * gcl;
            tuxianbu_all += t4 * gcl;
            tixi_all += t5 * gcl;

            // Rounding here affects only the printed text. For example, t1 = 2.50 and gcl = 4
            // print 10, and 10 is also added to jindu_all.
            pdf.AddToCell2(Math.Round(t1 * gcl, 2).ToString(), rowcount, 9, 1, 4, 2);
            pdf.AddToCell2(Math.Round(t2 * gcl, 2).ToString(), rowcount, 13, 1, 4, 2);
            pdf.AddToCell2(Math.Round(t3 * gcl, 2).ToString(), rowcount, 17, 1, 4, 2);
            pdf.AddToCell2(Math.Round(t4 * gcl, 2).ToString(), rowcount, 21, 1, 4, 2);
            pdf.AddToCell2(Math.Round(t5 * gcl, 2).ToString(), rowcount, 25, 1, 4, 2);
        }
        #endregion

        #region 创建本页合计
        /// <summary>
        /// 创建本页合计
        /// </summary>
        /// <param name="pdf"></param>
        /// <param name="globalCache"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void CreatePageSum1(PDFGenerate pdf, PdfWriterDialog.GlobalCache globalCache)
        {
            // Writes the row that totals all item rows, placing each running total under the
            // matching column group from CreateHead3. It must run after every CreateHead3 call for
            // the table.
            pdf.SetFont(ResourceStrings.StringLookup.Get(834), 9f, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(87712), rowcount, 0, 1, 2, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(1608), rowcount, 2, 1, 7, 1);
            pdf.SetFont(ResourceStrings.StringLookup.Get(834), 11f, 2);
            // Totals are rounded only when printed, so the printed sum can differ from the sum of
            // the printed item amounts.
            pdf.AddToCell2(Math.Round(jindu_all, 2).ToString(), rowcount, 9, 1, 4, 2);
            pdf.AddToCell2(Math.Round(jinkou_all, 2).ToString(), rowcount, 13, 1, 4, 2);
            pdf.AddToCell2(Math.Round(waiguan_all, 2).ToString(), rowcount, 17, 1, 4, 2);
            pdf.AddToCell2(Math.Round(tuxianbu_all, 2).ToString(), rowcount, 21, 1, 4, 2);
            pdf.AddToCell2(Math.Round(tixi_all, 2).ToString(), rowcount, 25, 1, 4, 2);
        }
        #endregion

        #region 创建表尾合计行
        /// <summary>
        /// 创建表尾合计行
        /// </summary>
        /// <param name="tdrgbbjb_nodelist"></param>
        /// <param name="pdf"></param>
        /// <param name="globalCache"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void CreatePageTail4(XmlElement tdrgbbjb_nodelist, PDFGenerate pdf, PdfWriterDialog.GlobalCache globalCache)
        {
            // Writes a two-column label, a seven-column label and one value rounded to two places
            // across all twenty amount columns (9 to 28).
            pdf.SetFont(ResourceStrings.StringLookup.Get(834), 9f, 1);
            // If the attribute parses to a number above zero, its raw text is printed with a
            // suffix; if it is zero, negative or empty (through the fallback), a fixed label is
            // printed instead.
            if (double.Parse(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(87728)) == "" ? ResourceStrings.StringLookup.Get(1334) : tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(87728))) > 0)
                pdf.AddToCell2(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(87728)) + ResourceStrings.StringLookup.Get(87738), rowcount, 0, 1, 2, 1);
            else
                pdf.AddToCell2(ResourceStrings.StringLookup.Get(7960), rowcount, 0, 1, 2, 1);
            // Columns 2 to 8 get a fixed label, so with the two columns before it the label part
            // of the row covers the first nine columns.
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(3686), rowcount, 2, 1, 7, 1);
            pdf.SetFont(ResourceStrings.StringLookup.Get(834), 11f, 2);
            // An empty attribute becomes the fallback before parsing; otherwise the value must be
            // numeric or double.Parse throws.
            pdf.AddToCell2(Math.Round(double.Parse(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(16488)) == "" ? ResourceStrings.StringLookup.Get(1334) : tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(16488))), 2).ToString(), rowcount, 9, 1, 20, 1);
        }
        #endregion

        #region 创建表尾第二行
        /// <summary>
        /// 创建表尾第二行
        /// </summary>
        /// <param name="pdf"></param>
        /// <param name="globalCache"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void CreatePageTail2(PDFGenerate pdf, PdfWriterDialog.GlobalCache globalCache)
        {
            // Writes a nine-column label followed by strDwgcmc across columns 9 to 28.
            pdf.SetFont(ResourceStrings.StringLookup.Get(834), 9f, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(16498), rowcount, 0, 1, 9, 1);
            pdf.SetFont(ResourceStrings.StringLookup.Get(834), 11f, 2);
            // strDwgcmc holds whatever WriteTable read from the current table node, so this row
            // must be written after that assignment.
            pdf.AddToCell2(strDwgcmc, rowcount, 9, 1, 20, 1);
        }
        #endregion

        #region 创建表尾第三行
        /// <summary>
        /// 创建表尾第三行
        /// </summary>
        /// <param name="pdf"></param>
        /// <param name="globalCache"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void CreatePageTail3(PDFGenerate pdf, PdfWriterDialog.GlobalCache globalCache)
        {
            // Writes the header for the second part of the table: three label columns (6, 1 and 2
            // wide) and four five-wide groups that CreateDetailRow fills below it.
            pdf.SetFont(ResourceStrings.StringLookup.Get(834), 9f, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(16572), rowcount, 0, 1, 6, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(1348), rowcount, 6, 1, 1, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(1356), rowcount, 7, 1, 2, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(87748), rowcount, 9, 1, 5, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(87764), rowcount, 14, 1, 5, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(16600), rowcount, 19, 1, 5, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(16618), rowcount, 24, 1, 5, 1);
        }
        #endregion

        #region 创建表尾明细行
        /// <summary>
        /// 创建表尾明细行
        /// </summary>
        /// <param name="tdrgbbjb_nodelist"></param>
        /// <param name="pdf"></param>
        /// <param name="globalCache"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void CreateDetailRow(XmlElement tdrgbbjb_nodelist, PDFGenerate pdf, PdfWriterDialog.GlobalCache globalCache)
        {
            // A node whose identifier attribute is empty is skipped, and rowcount does not move,
            // so skipped nodes leave no blank row.
            string mxId = tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(2996));
            if (mxId == "") { return; }
            // Single quotes in the identifier are doubled so it stays one string literal inside
            // the filter expression. Only the first matching row is used.
            DataRow[] rowMc = globalCache.dv_RcjhzMx.Select(ResourceStrings.StringLookup.Get(3010) + mxId.Replace("'", "''") + ResourceStrings.StringLookup.Get(3028));
            // With no matching row the node is skipped, again without moving rowcount.
            if (rowMc.Length == 0) { return; }
            // The row is written only when both the looked-up row's field and the node's attribute
            // equal fixed values; any other node is skipped without output.
            if (Convert.ToString(rowMc[0][ResourceStrings.StringLookup.Get(3034)]) == ResourceStrings.StringLookup.Get(1244) && tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(14688)) == ResourceStrings.StringLookup.Get(3122))
            {
                pdf.SetFont(ResourceStrings.StringLookup.Get(834), 9f);
                pdf.AddToCell2(Convert.ToString(rowMc[0][ResourceStrings.StringLookup.Get(990)]), rowcount, 0, 1, 6, 1);
                pdf.AddToCell2(Convert.ToString(rowMc[0][ResourceStrings.StringLookup.Get(1186)]), rowcount, 6, 1, 1, 1);
                // This parse has no empty-string fallback, so the attribute must hold a number; it
                // is printed rounded to three places.
                pdf.AddToCell2(Math.Round(double.Parse(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(3068))), 3).ToString(), rowcount, 7, 1, 2, 2);

                // The amount goes in one of two places. If the attribute matches, it goes in
                // columns 9 to 18 and is added to ZzdzcJ. If it does not, it goes in columns 19 to
                // 28 and is not totalled. The two unused groups get empty cells, so the row still
                // has all 29 columns.
                if (tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(14674)) == ResourceStrings.StringLookup.Get(3082))
                {
                    // ZzdzcJ adds the amount rounded to two places, but the cell in the next lines
                    // prints the raw attribute text.
                    ZzdzcJ += Math.Round(double.Parse(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(6572))), 2);
                    pdf.AddToCell2(Convert.ToString(rowMc[0][ResourceStrings.StringLookup.Get(3096)]), rowcount, 9, 1, 5, 2);
                    pdf.AddToCell2(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(6572)), rowcount, 14, 1, 5, 2);
                    pdf.AddToCell2("", rowcount, 19, 1, 5, 1);
                    pdf.AddToCell2("", rowcount, 24, 1, 5, 1);
                }
                else
                {
                    pdf.AddToCell2("", rowcount, 9, 1, 5, 1);
                    pdf.AddToCell2("", rowcount, 14, 1, 5, 1);
                    pdf.AddToCell2(Convert.ToString(rowMc[0][ResourceStrings.StringLookup.Get(3096)]), rowcount, 19, 1, 5, 2);
                    pdf.AddToCell2(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(6572)), rowcount, 24, 1, 5, 2);
                }
                // Both counters move only when a row was actually written.
                rowcount++;
                Endpageyeshu++;
            }
        }
        #endregion

        #region 创建表尾5
        /// <summary>
        /// 创建表尾5
        /// </summary>
        /// <param name="tdrgbbjb_nodelist"></param>
        /// <param name="pdf"></param>
        /// <param name="globalCache"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void CreatePageTail5(XmlElement tdrgbbjb_nodelist, PDFGenerate pdf, PdfWriterDialog.GlobalCache globalCache)
        {
            // Reads the table node's attribute, which must be numeric because there is no empty
            // fallback, and prints it minus ZzdzcJ. For example, 500 and ZzdzcJ = 120.5 print
            // 379.5. It must run after all CreateDetailRow calls so that ZzdzcJ is complete.
            double yxdjhj = Math.Round(double.Parse(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(6482))), 2);
            pdf.SetFont(ResourceStrings.StringLookup.Get(834), 9f, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(16670), rowcount, 0, 1, 9, 1);
            pdf.SetFont(ResourceStrings.StringLookup.Get(834), 9f);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(87780), rowcount, 9, 1, 5, 1);
            // The subtraction is rounded to two places so that floating-point remainders do not
            // show in the cell.
            pdf.AddToCell2(Math.Round(yxdjhj - ZzdzcJ,2).ToString(), rowcount, 14, 1, 5, 2);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(87780), rowcount, 19, 1, 5, 1);
            pdf.AddToCell2("", rowcount, 24, 1, 5, 2);
        }
        #endregion

        #region 创建表尾6
        /// <summary>
        /// 创建表尾6
        /// </summary>
        /// <param name="tdrgbbjb_nodelist"></param>
        /// <param name="pdf"></param>
        /// <param name="globalCache"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void CreatePageTail6(XmlElement tdrgbbjb_nodelist, PDFGenerate pdf, PdfWriterDialog.GlobalCache globalCache)
        {
            // Writes the same rounded attribute value as CreatePageTail5 but without subtracting
            // ZzdzcJ, and places another raw attribute of the table node in the last group.
            double yxdjhj = Math.Round(double.Parse(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(6482))), 2);
            pdf.SetFont(ResourceStrings.StringLookup.Get(834), 9f, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(16684), rowcount, 0, 1, 9, 1);
            pdf.SetFont(ResourceStrings.StringLookup.Get(834), 9f);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(87780), rowcount, 9, 1, 5, 1);
            pdf.AddToCell2(yxdjhj.ToString(), rowcount, 14, 1, 5, 2);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(87780), rowcount, 19, 1, 5, 1);
            pdf.AddToCell2(tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(16660)), rowcount, 24, 1, 5, 2);
        }
        #endregion

        #region 填写列表数据
        /// <summary>
        /// 填写列表数据
        /// </summary>
        /// <param name="xn"></param>
        /// <param name="pdf"></param>
        /// <param name="globalCache"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static bool WriteTable(System.Xml.XmlNode xn, PDFGenerate pdf, PdfWriterDialog.GlobalCache globalCache)
        {
            // All six totals are reset so amounts from the previous table do not carry over;
            // rowcount is not reset here, because WriteDocument does that.
            jindu_all = 0.0;
            jinkou_all = 0.0;
            waiguan_all = 0.0;
            tuxianbu_all = 0.0;
            tixi_all = 0.0;
            ZzdzcJ = 0.0;
            XmlNode nodelist_RcjhzMx;
            XmlNode nodeDwGcZj;
            XmlElement tdrgbbjb_nodelist = (XmlElement)xn;
            // Rows for three item children and two written detail rows: header rows 0 to 3, items
            // 4 to 6, sum 7, tail rows 8 and 9, Endpage1 = 10, detail rows 11 and 12, final tail
            // rows 13 and 14, ending with rowcount 15 and Endpageyeshu 5.
            CreateHead1(tdrgbbjb_nodelist, pdf, globalCache);
            // Captured before the tail rows so that CreatePageTail2 can print it.
            strDwgcmc = tdrgbbjb_nodelist.GetAttribute(ResourceStrings.StringLookup.Get(1584));
            rowcount++;

            // A single cell spanning all 29 columns makes up the second row.
            pdf.SetFont(ResourceStrings.StringLookup.Get(834), 9f, 1);
            pdf.AddToCell2(ResourceStrings.StringLookup.Get(16698), rowcount, 0, 1, 29, 1);
            rowcount++;
            // CreateHead2 advances rowcount once inside itself, and the increment after it moves
            // past its second row.
            CreateHead2(pdf, globalCache);
            rowcount++;
            // Item rows come from the first child and detail rows from the last; if the node has
            // only one child, the same child list feeds both loops.
            nodelist_RcjhzMx = xn.FirstChild;
            nodeDwGcZj = xn.LastChild;            
            if (nodelist_RcjhzMx != null)
            {
                foreach (XmlNode xmlnode in nodelist_RcjhzMx.ChildNodes)
                {
                    // Each child is cast to XmlElement, so a child that is a text, whitespace or
                    // comment node throws InvalidCastException.
                    XmlElement tdrgbbjb_nodelist1 = (XmlElement)xmlnode;
                    CreateHead3(tdrgbbjb_nodelist1, pdf, globalCache);
                    rowcount++;
                }
            }
            // Written after the item loop so that the five totals include every item.
            CreatePageSum1(pdf, globalCache);
            rowcount++;
            CreatePageTail4(tdrgbbjb_nodelist, pdf, globalCache);
            rowcount++;
            CreatePageTail2(pdf, globalCache);
            rowcount++;
            // Endpageyeshu starts at 1 to count the CreatePageTail3 row, and Endpage1 records the
            // row index where that row is placed.
            Endpageyeshu = 1;
            Endpage1 = rowcount;
            CreatePageTail3(pdf, globalCache);
            rowcount++;            
            // CreateDetailRow advances rowcount itself, so this loop has no increment of its own.
            if (nodeDwGcZj != null)
            {
                foreach (XmlNode xmlnode in nodeDwGcZj.ChildNodes)
                {
                    XmlElement tdrgbbjb_nodelist1 = (XmlElement)xmlnode;
                    CreateDetailRow(tdrgbbjb_nodelist1, pdf, globalCache);
                }
            }

            // Each of the last two tail rows adds one to both rowcount and Endpageyeshu, like a
            // detail row does.
            CreatePageTail5(tdrgbbjb_nodelist, pdf, globalCache);
            rowcount++;
            Endpageyeshu++;
            CreatePageTail6(tdrgbbjb_nodelist, pdf, globalCache);
            rowcount++;
            Endpageyeshu++;
            // Returns true on every path; parse and cast failures surface as exceptions rather
            // than as false.
            return true;
        }
        #endregion

        #region 创建标题
        /// <summary>
        /// 创建标题
        /// </summary>
        /// <param name="chapter"></param>
        /// <param name="pdf"></param>
        /// <param name="globalCache"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void CreateTitle(Section chapter, PDFGenerate pdf, PdfWriterDialog.GlobalCache globalCache)
        {
            //标题
            pdf.SetFont(ResourceStrings.StringLookup.Get(886), 16f, 1);
            // Adds a bold 16-point title paragraph to the section, followed by a 12-point line
            // that joins looked-up text with globalCache.strDwgcBH and strDwgcMC. WriteDocument
            // calls it before each table, so every table gets its own title.
            pdf.AddInSection(pdf.CreateParagraph(1, ResourceStrings.StringLookup.Get(87786)), chapter);

            pdf.SetFont(ResourceStrings.StringLookup.Get(9166), 12f, 1);
            pdf.AddInSection(pdf.CreateParagraph(0, ResourceStrings.StringLookup.Get(87816) + globalCache.strDwgcBH + ResourceStrings.StringLookup.Get(87830) + globalCache.strDwgcMC), chapter);

        }
        #endregion

        #region 创建表格+接口
        /// <summary>
        /// 创建表格+接口
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDocument(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // The section is created once per call, and every title and table below is added to it
            // in document order.
            chapter1 = pdfGenerate.CreateSection(ResourceStrings.StringLookup.Get(87786), 1, globalCache.chap);
            // If the looked-up path matches no node, xn is null and reading its ChildNodes throws.
            XmlNode xn = globalCache.doc_temp.SelectSingleNode(ResourceStrings.StringLookup.Get(5040));

            // A child whose local name matches the looked-up name is treated as a group, and each
            // of its children becomes a separate table; any other child is itself one table.
            foreach (XmlNode xn1 in xn.ChildNodes)
            {
                if (xn1.LocalName == ResourceStrings.StringLookup.Get(5094))
                {
                    foreach (XmlNode xn2 in xn1)
                    {
                        //行号重置
                        rowcount = 0;
                        // For each table the steps run in order: reset rowcount, add the title,
                        // create the table, fill it through pdfGenerate, then add the table to the
                        // section after the title.
                        CreateTitle(chapter1, pdfGenerate, globalCache);
                        table_tcsqd_n = pdfGenerate.CreatePDFTable(29, columnWidths);
                        WriteTable(xn2, pdfGenerate, globalCache); 
                        pdfGenerate.AddInSection(table_tcsqd_n, chapter1);
                    }
                }
                else
                {
                    // This branch runs the same steps as the group branch, for a child that is
                    // itself a table node.
                    rowcount = 0;
                    CreateTitle(chapter1, pdfGenerate, globalCache);
                    table_tcsqd_n = pdfGenerate.CreatePDFTable(29, columnWidths);
                    WriteTable(xn1, pdfGenerate, globalCache);
                    pdfGenerate.AddInSection(table_tcsqd_n, chapter1);

                }
            }
        }
        #endregion
    }
}
