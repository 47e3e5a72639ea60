/*
 * Builds the 综合单价 section of a PDF report by walking the workFlow/pkg children of
 * globalCache.doc_temp and writing one 11-column table. CreateHeaderTable sets up the header
 * first, then WriteCostReport adds rows in a fixed order through pdfGenerate: a main row per item,
 * a row per nested jbgz child, a row per matching jgcsl child, and a 基础定额合计 total row. jgcsl
 * children are matched by gclbh against the rows of workFlow/CZWJ, which are loaded into a DataSet
 * and indexed once before the loop. The table is attached to the section only after every row is
 * written.
 */
using System;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using App.Reports2;
using Alvorio.ZTB.Core;
using System.Collections.Generic;
using System.Xml;

namespace App.Reports2
{
    /// <summary>
    /// Static writer for the 综合单价 section; it keeps no state of its own, and all layout state goes
    /// through the PDFGenerate passed in.
    /// </summary>
    public class CostReportWriter
    {
        /// <summary>
        /// Builds the 11-column table and its single header row, and returns it so the caller can
        /// attach it to the section after the rows are added. The header adds 5 plain cells, then
        /// one nested table spanning 5 columns, then 备注, which gives 5 + 5 + 1 = 11 cells. Every
        /// body row written later must also add exactly 11 cells, or each later cell shifts into
        /// the wrong column.
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            // Header text uses the 9-point Tahoma font with style 1. This is set before any header
            // cell is created, because the font is set on pdfGenerate rather than passed per cell.
            pdfGenerate.SetFont(pdfGenerate.Tahoma, 9, 1);
            // Relative column widths, one per column. Item name and unit get 3 and 4 shares, the
            // sequence number gets 1, and the rest get 2 each. Changing the count here means
            // changing the row-building code below.
            float[] widths = new float[]{ 1, 3, 4, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable kay = pdfGenerate.CreatePDFTable(11, widths);
            // Marks the first row as a header, so iTextSharp repeats it at the top of each page
            // when the table breaks across pages.
            kay.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("单价");
            // The five money sub-columns under the 投标报价（元） heading are given equal widths.
            widths = new float[]{ 2, 2, 2, 2, 2 };
            PdfPTable gkd = pdfGenerate.CreatePDFTable(widths);
            // The title cell spans all five sub-columns of the nested table and sits above the
            // five labels added next.
            gkd.AddCell(pdfGenerate.CreateCell2("投标报价（元）", 1, 5));
            gkd.AddCell(pdfGenerate.CreateCell2("小计"));
            gkd.AddCell(pdfGenerate.CreateCell2("人工费"));
            gkd.AddCell(pdfGenerate.CreateCell2("材料费"));
            gkd.AddCell(pdfGenerate.CreateCell2("机械费"));
            gkd.AddCell(pdfGenerate.CreateCell2("主管部门价"));
            // The nested table is added as one cell spanning five columns of the outer table,
            // which fills columns 6 to 10 of the header row.
            pdfGenerate.AddToCell2(gkd, 1, 5);
            pdfGenerate.AddToCell2("备注");
            return kay;
        }

        /// <summary>
        /// Writes the whole 综合单价 section into pdfGenerate. zylb and Jsfs are matched against fixed
        /// string literals, and Jsfs == "GclJsfs_BBGS" decides whether jgcsl amounts use the CZWJ
        /// tdjjf value or its rgf value. globalCache.doc_temp must contain both workFlow/pkg and
        /// workFlow/CZWJ. If either SelectSingleNode returns null, the .OuterXml access or the
        /// ChildNodes loop throws NullReferenceException.
        /// </summary>
        public static void WriteCostReport(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache,string zylb, string Jsfs)
        {
            Section sc1 = pdfGenerate.CreateSection("综合单价", 1, globalCache.chap);
            // Font changes apply to what is created afterwards, so the order of SetFont calls and
            // content creation matters: 18-point style 1 for the title, then plain 9-point for the
            // project name line.
            pdfGenerate.SetFont(pdfGenerate.Tahoma, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "综合单价"), sc1);
            pdfGenerate.SetFont(pdfGenerate.Tahoma, 9);
            Phrase p1 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk gclmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, gclmc), sc1);
            // The header table is built before any body cell is added. Body cells go through
            // pdfGenerate without naming tb, and tb is handed to AddInSection only at the end.
            PdfPTable tb = CreateHeaderTable(pdfGenerate);
            // CreateHeaderTable left the font at style 1. This switches back to plain 9-point so
            // body rows are not styled like the header.
            pdfGenerate.SetFont(pdfGenerate.Tahoma, 9);
            XmlNode ndWjf = globalCache.doc_temp.SelectSingleNode("workFlow/pkg");
            XmlNode ndCzwj = globalCache.doc_temp.SelectSingleNode("workFlow/CZWJ");
            DataSet dsCzwj = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode("workFlow/CZWJ").OuterXml);
            DataView dvCzwj = null;
            // If the CZWJ XML yields no tables, dvCzwj stays null and the lookup stays empty. No
            // jgcsl child can then match, so no jgcsl rows are written and every 基础定额合计 shows
            // zero.
            if (dsCzwj.Tables.Count > 0) dvCzwj = dsCzwj.Tables[0].DefaultView;
            // Maps each CZWJ gclbh value to its DataRow, so each jgcsl child needs one lookup
            // instead of a scan of the table.
            Dictionary<string, DataRow> dicCzwjGcl = new Dictionary<string, DataRow>();
            if (dvCzwj != null)
            {
                foreach (DataRow drv in dvCzwj.Table.Rows)
                {
                    // Only the first row for a given gclbh is kept, and later duplicates are
                    // ignored, so Add never throws on a repeated key.
                    if (!dicCzwjGcl.ContainsKey(drv["gclbh"].ToString())) dicCzwjGcl.Add(drv["gclbh"].ToString(), drv);
                }
            }
            System.Xml.XmlElement xeJB;
            decimal djfyJjf;
            decimal djfy;
            decimal djfyHJF;
            decimal djfyRGF;
            decimal djfyCLF;
            decimal djfyJXF;
            // Each child of workFlow/pkg is either a "gcl" group whose own children are items, or
            // an item itself. The two branches below write identical row patterns, so a layout
            // change must be made in both. Every child is cast to XmlElement, so a comment or text
            // node here would throw InvalidCastException.
            foreach (XmlNode nd in ndWjf.ChildNodes)
            {
                xeJB = (System.Xml.XmlElement)nd;
                if (nd.LocalName == "gcl")
                {
                    // Each child of a gcl group is treated as one item and gets its own main row,
                    // detail rows and total row.
                    foreach (XmlElement xeGclWzDd in nd.ChildNodes)
                    {
                        decimal jjf;
                        jjf = 0;
                        decimal gclTdjjf;
                        // Empty attributes become "0" before conversion, and GetAttribute returns
                        // "" for a missing attribute, so missing amounts count as zero. A
                        // non-numeric value still throws FormatException from Convert.ToDecimal.
                        gclTdjjf = Convert.ToDecimal(xeGclWzDd.GetAttribute("TDJJF") == "" ? "0" : xeGclWzDd.GetAttribute("TDJJF"));
                        decimal gclHjf;
                        gclHjf = Convert.ToDecimal(xeGclWzDd.GetAttribute("HJF") == "" ? "0" : xeGclWzDd.GetAttribute("HJF"));
                        decimal gclRgf;
                        gclRgf = Convert.ToDecimal(xeGclWzDd.GetAttribute("RGF") == "" ? "0" : xeGclWzDd.GetAttribute("RGF"));
                        decimal gclClf;
                        gclClf = Convert.ToDecimal(xeGclWzDd.GetAttribute("CLF") == "" ? "0" : xeGclWzDd.GetAttribute("CLF"));
                        decimal gclJxf;
                        gclJxf = Convert.ToDecimal(xeGclWzDd.GetAttribute("JXF") == "" ? "0" : xeGclWzDd.GetAttribute("JXF"));
                        if (zylb=="A国家标准计价模式") jjf = gclRgf + gclJxf;
                        else if (zylb == "A国家标准定额计价计价" || zylb == "A陕西省定额计价计价" || zylb == "A其他省市定额计价计价" || zylb == "A平安标准计价")
                            jjf = gclRgf;
                        // Main row: code, name, unit and quantity, then a blank unit-price cell.
                        // After those come TDJJF, RGF, CLF and JXF as given, the computed TDJJF +
                        // HJF, and ZGF, for 11 cells in all.
                        pdfGenerate.AddToCell2(xeGclWzDd.GetAttribute("GCLBH"));
                        pdfGenerate.AddToCell2(xeGclWzDd.GetAttribute("GCLMC"));
                        pdfGenerate.AddToCell2_Left(xeGclWzDd.GetAttribute("TZRDW"), 1, 1);
                        pdfGenerate.AddToCell2(xeGclWzDd.GetAttribute("TZGCL"));
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeGclWzDd.GetAttribute("TDJJF")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeGclWzDd.GetAttribute("RGF")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeGclWzDd.GetAttribute("CLF")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeGclWzDd.GetAttribute("JXF")), 1, 1);
                        // TDJJF and HJF are added as decimals and rounded half away from zero to 2
                        // places. For example, 10.004 + 0.001 = 10.005 becomes 10.01.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gclTdjjf + gclHjf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeGclWzDd.GetAttribute("ZGF")), 1, 1);
                        if (xeGclWzDd.SelectNodes("jbgz") != null)
                        {
                            // Each jbgz child gets one detail row whose amounts are scaled by its
                            // quantity relative to the parent item's quantity.
                            foreach (XmlElement xeJb in xeGclWzDd.SelectNodes("jbgz"))
                            {
                                decimal glfTdjjf;
                                glfTdjjf = 0;
                                decimal glfRgf;
                                glfRgf = 0;
                                decimal glfClf;
                                glfClf = 0;
                                decimal jbGcl = Convert.ToDecimal(xeJb.GetAttribute("TZGCL") == "" ? "0" : xeJb.GetAttribute("TZGCL"));
                                // The parent's TZGCL is the divisor, and an empty value becomes 0,
                                // which the guard below catches.
                                decimal jbGclsl = Convert.ToDecimal(xeGclWzDd.GetAttribute("TZGCL") == "" ? "0" : xeGclWzDd.GetAttribute("TZGCL"));
                                decimal jbSl = 0;
                                // If the parent quantity is zero, jbSl stays 0 and every scaled
                                // amount in this row shows as zero instead of dividing by zero.
                                if (jbGclsl != 0)
                                {
                                    // Ratio of child quantity to parent quantity, kept to 6
                                    // places. For example, 5 / 2 = 2.5, and 1 / 3 = 0.333333.
                                    jbSl = Math.Round((jbGcl / jbGclsl), 6, MidpointRounding.AwayFromZero);
                                }
                                // Child amounts are multiplied by the 6-place ratio before any
                                // display rounding. With jbSl 0.333333 and TDJJF 300, the product
                                // is 99.9999, which displays as 100.00.
                                glfTdjjf = Convert.ToDecimal(xeJb.GetAttribute("TDJJF") == "" ? "0" : xeJb.GetAttribute("TDJJF")) * jbSl;
                                glfRgf = Convert.ToDecimal(xeJb.GetAttribute("RGF") == "" ? "0" : xeJb.GetAttribute("RGF")) * jbSl;
                                glfClf = Convert.ToDecimal(xeJb.GetAttribute("CLF") == "" ? "0" : xeJb.GetAttribute("CLF")) * jbSl;
                                // Detail row: blank sequence cell, then name, unit, quantity,
                                // ratio, scaled TDJJF, scaled RGF, scaled CLF, and three blank
                                // cells, for 11 cells in all.
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2(xeJb.GetAttribute("GCLMC"));
                                pdfGenerate.AddToCell2_Left(xeJb.GetAttribute("TZRDW"), 1, 1);
                                pdfGenerate.AddToCell2(xeJb.GetAttribute("TZGCL"));
                                // The ratio is shown rounded to 3 places, so 0.333333 displays as
                                // 0.333 while the amounts above were computed from the 6-place
                                // value.
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jbSl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(glfTdjjf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(glfRgf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(glfClf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                            }
                        }
                        // Running total for this item's 基础定额合计 row. Only jgcsl children with
                        // GCLTYPE "1" add to it.
                        decimal GclZgBmf;
                        GclZgBmf = 0;
                        if (xeGclWzDd.SelectNodes("jgcsl") != null)
                        {
                            foreach (XmlElement xeJb in xeGclWzDd.SelectNodes("jgcsl"))
                            {
                                // A jgcsl child whose gclbh has no CZWJ row is skipped entirely.
                                // It gets no row and adds nothing to the total.
                                if (dicCzwjGcl.ContainsKey(xeJb.GetAttribute("gclbh").ToString()))
                                {
                                    DataRow drCzwj = dicCzwjGcl[xeJb.GetAttribute("gclbh").ToString()];
                                    // Name, unit and quantity shown in the row come from the
                                    // matched CZWJ row, not from the jgcsl element.
                                    string gclCzwjGclBh = drCzwj["GCLMC"].ToString();
                                    string gclCzwjTzRdw = drCzwj["TZRDW"].ToString();
                                    string gclCzwjTzGcl = drCzwj["TZGCL"].ToString();
                                    string gclCzwjGclJjxs = drCzwj["gcljjxs"].ToString();
                                    // A row is written when the child's GCLTYPE is "1" or the CZWJ
                                    // row's gcljjxs is "JJXS_ZGBMF". A row that qualifies only
                                    // through gcljjxs is shown but not added to the total.
                                    if (xeJb.GetAttribute("GCLTYPE") == "1" || gclCzwjGclJjxs == "JJXS_ZGBMF")//主管部门费入RGF或者定额级别为主管部门
                                    {
                                        pdfGenerate.AddToCell2("");
                                        // GCLTYPE "1" children are labelled with a (主) suffix,
                                        // which marks in the PDF which rows feed the total.
                                        if (xeJb.GetAttribute("GCLTYPE") == "1")
                                        {
                                            pdfGenerate.AddToCell2(gclCzwjGclBh + "(主)");
                                        }
                                        else
                                        {
                                            pdfGenerate.AddToCell2(gclCzwjGclBh);
                                        }
                                        pdfGenerate.AddToCell2_Left(gclCzwjTzRdw, 1, 1);
                                        pdfGenerate.AddToCell2(gclCzwjTzGcl);
                                        decimal gclTotalZgbmNew;
                                        gclTotalZgbmNew = 0;
                                        decimal zgbmfCzwjSl;
                                        zgbmfCzwjSl = 0;
                                        // The jgcsl element's TZGCL is divided by the parent
                                        // item's TZGCL to get the ratio.
                                        decimal zgbmFeiCzwjJe = Convert.ToDecimal(xeJb.GetAttribute("TZGCL") == "" ? "0" : xeJb.GetAttribute("TZGCL"));
                                        decimal czwjjeZgbmf = Convert.ToDecimal(drCzwj["tdjjf"].ToString() == "" ? "0" : drCzwj["tdjjf"].ToString());
                                        decimal czwjjeRgf = Convert.ToDecimal(drCzwj["rgf"].ToString() == "" ? "0" : drCzwj["rgf"].ToString());
                                        decimal gclfeiSl = Convert.ToDecimal(xeGclWzDd.GetAttribute("TZGCL") == "" ? "0" : xeGclWzDd.GetAttribute("TZGCL"));
                                        // A zero or empty parent quantity gives a ratio of 0, so
                                        // the amount and its share of the total are zero.
                                        if (gclfeiSl != 0)
                                        {
                                            // Ratio kept to 6 places, as for jbgz rows. For
                                            // example, child 3 over parent 4 gives 0.75.
                                            zgbmfCzwjSl = Math.Round(zgbmFeiCzwjJe / gclfeiSl, 6, MidpointRounding.AwayFromZero);
                                        }
                                        else
                                        {
                                            zgbmfCzwjSl = 0;
                                        }

                                        // Jsfs selects the unit amount: "GclJsfs_BBGS" uses the
                                        // CZWJ tdjjf column, and any other value uses rgf. With
                                        // ratio 0.75 and tdjjf 200, that gives 150.
                                        if (Jsfs == "GclJsfs_BBGS")
                                            gclTotalZgbmNew = zgbmfCzwjSl * czwjjeZgbmf;
                                        else
                                        {
                                             gclTotalZgbmNew = zgbmfCzwjSl * czwjjeRgf;
                                        }
                                        // jgcsl row: ratio in column 5, blank, amount in column 7,
                                        // then four blanks. The amount lands in the 人工费 column of
                                        // the header.
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zgbmfCzwjSl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        pdfGenerate.AddToCell2_Right("", 1, 1);
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gclTotalZgbmNew, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        pdfGenerate.AddToCell2_Right("", 1, 1);
                                        pdfGenerate.AddToCell2_Right("", 1, 1);
                                        pdfGenerate.AddToCell2_Right("", 1, 1);
                                        pdfGenerate.AddToCell2_Right("", 1, 1);
                                        // The total repeats the Jsfs choice on the unrounded
                                        // product, so the total is rounded once, not built from
                                        // per-row rounded values.
                                        if (xeJb.GetAttribute("GCLTYPE") == "1")
                                            if (Jsfs == "GclJsfs_BBGS")
                                                GclZgBmf += zgbmfCzwjSl * czwjjeZgbmf;
                                            else
                                                GclZgBmf += zgbmfCzwjSl * czwjjeRgf;
                                    }
                                }
                            }
                        }


                        // Total row for the item: label in the unit column and the summed amount
                        // in column 7, in line with the jgcsl amounts above it, with 11 cells in
                        // all.
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left("基础定额合计", 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        // For example, two GCLTYPE "1" children of 33.3333 each sum to 66.6666,
                        // which displays as 66.67.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(GclZgBmf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                    }
                }
                else
                {
                    // Non-gcl child: the node itself is the item, and the same main, jbgz, jgcsl
                    // and total row pattern is written from its own attributes.
                    djfyJjf = 0;
                    // Empty or missing attributes count as zero here too, while non-numeric text
                    // throws.
                    djfy = Convert.ToDecimal(xeJB.GetAttribute("TDJJF") == "" ? "0" : xeJB.GetAttribute("TDJJF"));
                    djfyHJF = Convert.ToDecimal(xeJB.GetAttribute("HJF") == "" ? "0" : xeJB.GetAttribute("HJF"));
                    djfyRGF = Convert.ToDecimal(xeJB.GetAttribute("RGF") == "" ? "0" : xeJB.GetAttribute("RGF"));
                    djfyCLF = Convert.ToDecimal(xeJB.GetAttribute("CLF") == "" ? "0" : xeJB.GetAttribute("CLF"));
                    djfyJXF = Convert.ToDecimal(xeJB.GetAttribute("JXF") == "" ? "0" : xeJB.GetAttribute("JXF"));
                    if (zylb == "A国家标准计价模式") djfyJjf = djfyRGF+djfyJXF;
                    else if (zylb == "A国家标准定额计价计价" || zylb == "A陕西省定额计价计价" || zylb == "A其他省市定额计价计价" || zylb == "A平安标准计价")
                        djfyJjf = djfyRGF;
                    pdfGenerate.AddToCell2(xeJB.GetAttribute("GCLBH"));
                    pdfGenerate.AddToCell2(xeJB.GetAttribute("GCLMC"));
                    pdfGenerate.AddToCell2_Left(xeJB.GetAttribute("TZRDW"), 1, 1);
                    pdfGenerate.AddToCell2(xeJB.GetAttribute("TZGCL"));
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeJB.GetAttribute("TDJJF")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeJB.GetAttribute("RGF")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeJB.GetAttribute("CLF")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeJB.GetAttribute("JXF")), 1, 1);
                    // Same TDJJF + HJF column as in the gcl branch, rounded half away from zero to
                    // 2 places.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(djfy + djfyHJF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeJB.GetAttribute("ZGF")), 1, 1);
                    if (xeJB.SelectNodes("jbgz") != null)
                    {
                        // Each jbgz child is scaled by its quantity divided by this node's TZGCL,
                        // and a zero parent quantity makes all scaled amounts zero.
                        foreach (XmlElement zjgjb in xeJB.SelectNodes("jbgz"))
                        {
                            decimal glfTdjjf;
                            glfTdjjf = 0;
                            decimal glfRgf;
                            glfRgf = 0;
                            decimal glfClf;
                            glfClf = 0;
                            decimal jbGcl = Convert.ToDecimal(zjgjb.GetAttribute("TZGCL") == "" ? "0" : zjgjb.GetAttribute("TZGCL"));
                            decimal jbGclsl = Convert.ToDecimal(xeJB.GetAttribute("TZGCL") == "" ? "0" : xeJB.GetAttribute("TZGCL"));
                            decimal jbSl = 0;
                            if (jbGclsl != 0)
                            {
                                // 6-place ratio. For example, 7 / 2 = 3.5, which shows as 3.500
                                // after the 3-place display rounding below.
                                jbSl = Math.Round((jbGcl / jbGclsl), 6, MidpointRounding.AwayFromZero);
                            }
                            glfTdjjf = Convert.ToDecimal(zjgjb.GetAttribute("TDJJF") == "" ? "0" : zjgjb.GetAttribute("TDJJF")) * jbSl;
                            glfRgf = Convert.ToDecimal(zjgjb.GetAttribute("RGF") == "" ? "0" : zjgjb.GetAttribute("RGF")) * jbSl;
                            glfClf = Convert.ToDecimal(zjgjb.GetAttribute("CLF") == "" ? "0" : zjgjb.GetAttribute("CLF")) * jbSl;
                            // Detail row with the same 11-cell layout as the jbgz rows of the gcl
                            // branch.
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2(zjgjb.GetAttribute("GCLMC"));
                            pdfGenerate.AddToCell2_Left(zjgjb.GetAttribute("TZRDW"), 1, 1);
                            pdfGenerate.AddToCell2(zjgjb.GetAttribute("TZGCL"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jbSl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(glfTdjjf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(glfRgf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(glfClf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                        }
                    }
                    // Running total for this node's 基础定额合计, fed only by matched jgcsl children
                    // with GCLTYPE "1".
                    decimal ZgbmfRgfTotal;
                    ZgbmfRgfTotal = 0;
                    if (xeJB.SelectNodes("jgcsl") != null)
                    {
                        foreach (XmlElement jgCsl in xeJB.SelectNodes("jgcsl"))
                        {
                            // Unmatched gclbh values are skipped with no row and no contribution
                            // to the total.
                            if (dicCzwjGcl.ContainsKey(jgCsl.GetAttribute("gclbh").ToString()))
                            {
                                DataRow drCzwj = dicCzwjGcl[jgCsl.GetAttribute("gclbh").ToString()];
                                string gclCzwjGclBh = drCzwj["GCLMC"].ToString();
                                string gclCzwjTzRdw = drCzwj["TZRDW"].ToString();
                                string gclCzwjTzGcl = drCzwj["TZGCL"].ToString();
                                string gclCzwjGclJjxs = drCzwj["gcljjxs"].ToString();
                                // A row is shown for GCLTYPE "1" or gcljjxs "JJXS_ZGBMF", but only
                                // GCLTYPE "1" rows add to the total further down.
                                if (jgCsl.GetAttribute("GCLTYPE") == "1" || gclCzwjGclJjxs == "JJXS_ZGBMF")//主管部门费入RGF或者定额级别为主管部门
                                {
                                    pdfGenerate.AddToCell2("");
                                    if (jgCsl.GetAttribute("GCLTYPE") == "1")
                                    {
                                        pdfGenerate.AddToCell2(gclCzwjGclBh + "(主)");
                                    }
                                    else
                                    {
                                        pdfGenerate.AddToCell2(gclCzwjGclBh);
                                    }
                                    pdfGenerate.AddToCell2_Left(gclCzwjTzRdw, 1, 1);
                                    pdfGenerate.AddToCell2(gclCzwjTzGcl);
                                    decimal gclTotalZgbmNew;
                                    gclTotalZgbmNew = 0;
                                    decimal zgbmfCzwjSl;
                                    zgbmfCzwjSl = 0;
                                    decimal zgbmFeiCzwjJe = Convert.ToDecimal(jgCsl.GetAttribute("TZGCL") == "" ? "0" : jgCsl.GetAttribute("TZGCL"));
                                    decimal czwjjeZgbmf = Convert.ToDecimal(drCzwj["tdjjf"].ToString() == "" ? "0" : drCzwj["tdjjf"].ToString());
                                    decimal czwjjeRgf = Convert.ToDecimal(drCzwj["rgf"].ToString() == "" ? "0" : drCzwj["rgf"].ToString());
                                    // This node's own TZGCL is the divisor for the jgcsl ratio.
                                    decimal gclfeiSl = Convert.ToDecimal(xeJB.GetAttribute("TZGCL") == "" ? "0" : xeJB.GetAttribute("TZGCL"));
                                    if (gclfeiSl != 0)
                                    {
                                        zgbmfCzwjSl = Math.Round(zgbmFeiCzwjJe / gclfeiSl, 6, MidpointRounding.AwayFromZero);
                                    }
                                    else
                                    {
                                        zgbmfCzwjSl = 0;
                                    }

                                    // "GclJsfs_BBGS" uses the CZWJ tdjjf value, and any other Jsfs
                                    // uses rgf. For example, ratio 0.5 with rgf 80 gives 40.
                                    if (Jsfs == "GclJsfs_BBGS")
                                        gclTotalZgbmNew = zgbmfCzwjSl * czwjjeZgbmf;
                                    else
                                        gclTotalZgbmNew = zgbmfCzwjSl * czwjjeRgf;
                                    // jgcsl row: ratio shown to 3 places, and the amount, rounded
                                    // to 2 places, in column 7.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zgbmfCzwjSl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gclTotalZgbmNew, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    // The unrounded product is accumulated, so rounding happens
                                    // once on the total.
                                    if (jgCsl.GetAttribute("GCLTYPE") == "1")
                                        if (Jsfs == "GclJsfs_BBGS")
                                            ZgbmfRgfTotal += zgbmfCzwjSl * czwjjeZgbmf;
                                        else
                                            ZgbmfRgfTotal += zgbmfCzwjSl * czwjjeRgf;
                                }
                            }
                        }
                    }


                    // Total row with the label in the unit column and the total in column 7, 11
                    // cells as in the header.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("基础定额合计", 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ZgbmfRgfTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
  
                }
            }
            // The table is attached to the section only after every row has been added, so all
            // rows written above appear in it.
            pdfGenerate.AddInSection(tb, sc1);
            // Called last, after the table has been added, to close the section onto its own page.
            pdfGenerate.NewSectionPage(sc1);
        }
    }
}
