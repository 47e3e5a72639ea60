/*
 * Builds the unit-project economic indicator table (单位工程经济指标表) as a PDF section from the XML in
 * globalCache.doc_temp. Both public writers follow the same path. They open a section, write a
 * centred title and a project name and number line, and create the four-column table with its bold
 * header. They then walk every dwgc element with lb=1, emit rows by its cblbm code, and pull in
 * dwgcn child rows whose lb matches that code. Cells and fonts are set through pdfGenerate calls,
 * so each row must be exactly four cells in column order. WriteDWGCNew differs from WriteDWGC in
 * how the cblbm 4 group shows its children and in also printing cblbm 99 rows.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using Alvorio.ZTB.Core;

namespace App.Reports2
{
    /// <summary>
    /// Only static methods and no fields, so all state between calls lives in the PDFGenerate and
    /// GlobalCache passed in.
    /// </summary>
    public class DwgcReportBuilder
    {
        /// <summary>
        /// Creates the 4-column table with relative widths 1:5:2:2 (row number, content and two
        /// amount columns) and writes its four header cells. It leaves the bold 9-pt font set, so
        /// callers must reset the font before writing data rows.
        /// </summary>
        private static PdfPTable dwgcLogicFirstLoad(PDFGenerate pdfGenerate)
        {
            float[] fwidth = { 1, 5, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(4, fwidth);
            // The first row is the header, which iTextSharp repeats at the top of every page the
            // table spans; this relies on exactly four header cells following.
            table.HeaderRows = 1;
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9, Font.BOLD);
            pdfGenerate.AddToCell2("行号");
            pdfGenerate.AddToCell2("内容");
            pdfGenerate.AddToCell2("原单价");
            pdfGenerate.AddToCell2("原合价");
            return table;
        }

        /// <summary>
        /// Writes the indicator table. Each printed group takes the next number in cnt_idx, and its
        /// child rows are numbered n.1, n.2 and so on. For example, a cblbm 3 group reached as the
        /// third numbered row, with two dwgcn lb=3 children, yields rows 3, 3.1 and 3.2. The cblbm
        /// 100 element supplies the two totals instead of producing a row.
        /// </summary>
        public static void WriteDWGCNew(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            // Every paragraph and the table below are added to this level-1 section under the
            // chapter held in the cache.
            Section section = pdfGenerate.CreateSection("单位工程经济指标表", 1, globalCache.chap);

            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "单位工程经济指标表"), section);
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);
            Phrase preface = pdfGenerate.CreatePhrase("工程名称：");
            // Project name and number are inserted exactly as stored in the cache; empty values
            // leave only the labels.
            Chunk body = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "    工程编号：" + globalCache.strDwgcBH + "  .       ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(preface, body), section);
            PdfPTable tableHeader = dwgcLogicFirstLoad(pdfGenerate);
            // Switches back to regular 9-pt after the bold header, so data rows are not bold.
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);
            // Collects group numbers for the totals label, e.g. "1、2、3". Only the cblbm 1 branch
            // appends its number without the 、 separator.
            string strDH = "";
            // These totals appear in the last row and stay 0 unless a cblbm 100 element sets them.
            decimal dec_total_gljg_cb0 = 0;
            decimal dec_total_gljg_cb = 0;
            int cnt_idx = 1;
            int cnt_cell_idx = 1;
            // XPath compares @lb as a number, so lb="1" and lb="1.0" both match. Elements are
            // processed in document order, and that order fixes the row numbering.
            XmlNodeList nodelist_dwgc = globalCache.doc_temp.SelectNodes("//BillsListInfo//dwgc[@lb=1]");
            foreach (XmlNode node in nodelist_dwgc)
            {
                // Child numbering restarts at 1 for each group, while cnt_idx keeps counting
                // across groups.
                cnt_cell_idx = 1;
                XmlElement xe = (XmlElement)node;
                // cblbm is compared as an exact string. A value outside the handled codes (e.g.
                // "7" or " 1") produces no row and does not advance cnt_idx.
                if (xe.GetAttribute("cblbm") == "1")
                {
                    strDH += cnt_idx.ToString();
                    pdfGenerate.AddToCell2(cnt_idx.ToString());
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("name"),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zgj")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zdj")),1,1);
                    // The query runs from the document root, not from xe, so it selects every
                    // dwgcn with lb=1 anywhere in the document. The lb value alone links children
                    // to this group.
                    XmlNodeList nodeList_dwgcn = globalCache.doc_temp.SelectNodes("//BillsListInfo//dwgcn[@lb=1]");
                    foreach (XmlNode nodeN in nodeList_dwgcn)
                    {
                        XmlElement xeNode = (XmlElement)nodeN;
                        pdfGenerate.AddToCell2(cnt_idx.ToString() + "." + (cnt_cell_idx++));
                        // Four leading spaces indent child names under their group in the content
                        // column.
                        pdfGenerate.AddToCell2_Left("    " + xeNode.GetAttribute("name"),1,1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeNode.GetAttribute("zgj")),1,1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeNode.GetAttribute("zdj")),1,1);
                    }
                    cnt_idx++;
                }
                else if (xe.GetAttribute("cblbm") == "2")
                {
                    strDH += "、" + cnt_idx.ToString();
                    pdfGenerate.AddToCell2(cnt_idx.ToString());
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("name"),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zgj")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zdj")),1,1);
                    XmlNodeList nodeList_dwgcn = globalCache.doc_temp.SelectNodes("//BillsListInfo//dwgcn[@lb=2]");
                    foreach (XmlNode nodeN in nodeList_dwgcn)
                    {
                        XmlElement xeNode = (XmlElement)nodeN;
                        pdfGenerate.AddToCell2(cnt_idx.ToString() + "." + (cnt_cell_idx++));
                        pdfGenerate.AddToCell2_Left("    " + xeNode.GetAttribute("name"),1,1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeNode.GetAttribute("zgj")),1,1);
                        // The fourth column is left blank for these child rows, but the cell is
                        // still emitted so each row stays four cells wide.
                        pdfGenerate.AddToCell2_Right("",1,1);
                    }
                    cnt_idx++;
                }
                else if (xe.GetAttribute("cblbm") == "3")
                {
                    strDH += "、" + cnt_idx.ToString();
                    pdfGenerate.AddToCell2(cnt_idx.ToString());
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("name"),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zgj")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zdj")),1,1);
                    XmlNodeList nodeList_dwgcn = globalCache.doc_temp.SelectNodes("//BillsListInfo//dwgcn[@lb=3]");
                    foreach (XmlNode nodeN in nodeList_dwgcn)
                    {
                        XmlElement xeNode = (XmlElement)nodeN;
                        pdfGenerate.AddToCell2(cnt_idx.ToString() + "." + (cnt_cell_idx++));
                        pdfGenerate.AddToCell2_Left("    " + xeNode.GetAttribute("name"),1,1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeNode.GetAttribute("zgj")),1,1);
                        // An empty fourth cell keeps the row at four cells.
                        pdfGenerate.AddToCell2("");
                    }
                    cnt_idx++;
                }
                else if (xe.GetAttribute("cblbm") == "4")
                {
                    strDH += "、" + cnt_idx.ToString();
                    pdfGenerate.AddToCell2(cnt_idx.ToString());
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("name"),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zgj")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zdj")),1,1);

                    //特殊项目四
                    decimal total_sbtzwz = 0;
                    string strsb = "", strtz = "";
                    XmlNodeList nodeList_dwgcn = globalCache.doc_temp.SelectNodes("//BillsListInfo//dwgcn[@lb=4]");
                    foreach (XmlNode nodeN in nodeList_dwgcn)
                    {
                        XmlElement xeNode = (XmlElement)nodeN;
                        if (xeNode.GetAttribute("cblbm") == "0" || xeNode.GetAttribute("cblbm") == "1" || xeNode.GetAttribute("cblbm") == "2" || xeNode.GetAttribute("cblbm") == "3")
                        {
                            // An empty zgj counts as 0. Other text is parsed by Convert.ToDecimal
                            // under the current culture and throws FormatException if it is not
                            // numeric. For example, zgj values 100.125 and 50.1 sum to 150.225.
                            total_sbtzwz += System.Convert.ToDecimal(xeNode.GetAttribute("zgj") == "" ? "0" : xeNode.GetAttribute("zgj"));
                        }
                        else if (xeNode.GetAttribute("cblbm") == "10")
                        {
                            // If several children have cblbm 10, the last one read wins. With
                            // none, strsb and strtz stay empty and the second row is written with
                            // an empty name and amount.
                            strsb = xeNode.GetAttribute("name");
                            strtz = xeNode.GetAttribute("zgj");
                        }
                    }
                    pdfGenerate.AddToCell2(cnt_idx.ToString() + "." + (cnt_cell_idx++));
                    pdfGenerate.AddToCell2_Left("    设备投资为小计",1,1);
                    // Rounds to 2 places with halves away from zero, so 150.225 becomes 150.23 and
                    // -0.005 becomes -0.01.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((System.Math.Round(total_sbtzwz, 2, System.MidpointRounding.AwayFromZero)).ToString()),1,1);
                    pdfGenerate.AddToCell2("");
                    // The second row continues the same sub-numbering, so it follows the subtotal
                    // row, e.g. 4.1 then 4.2.
                    pdfGenerate.AddToCell2(cnt_idx.ToString() + "." + (cnt_cell_idx++));
                    pdfGenerate.AddToCell2_Left(strsb,1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(strtz),1,1);
                    pdfGenerate.AddToCell2("");
                    //特殊项目四	end

                    cnt_idx++;
                }
                else if (xe.GetAttribute("cblbm") == "5")
                {
                    strDH += "、" + cnt_idx.ToString();
                    pdfGenerate.AddToCell2(cnt_idx.ToString());
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("name"),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zgj")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zdj")),1,1);
                    cnt_idx++;
                }
                else if (xe.GetAttribute("cblbm") == "6")
                {
                    strDH += "、" + cnt_idx.ToString();
                    pdfGenerate.AddToCell2(cnt_idx.ToString());
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("name"),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zgj")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zdj")),1,1);
                    cnt_idx++;
                }
                else if (xe.GetAttribute("cblbm") == "99")
                {
                    // A cblbm 99 row gets a number and advances cnt_idx, but its number is not
                    // added to strDH, so the totals label omits it.
                    pdfGenerate.AddToCell2(cnt_idx.ToString());
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("name"),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zgj")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zdj")),1,1);
                    cnt_idx++;
                }
                else if (xe.GetAttribute("cblbm") == "100")
                {
                    // The cblbm 100 element is not printed; its zgj and zdj become the totals. If
                    // several exist, the last one read wins. Empty values become 0, and
                    // non-numeric text throws.
                    dec_total_gljg_cb0 = System.Convert.ToDecimal(xe.GetAttribute("zgj") == "" ? "0" : xe.GetAttribute("zgj"));
                    dec_total_gljg_cb = System.Convert.ToDecimal(xe.GetAttribute("zdj") == "" ? "0" : xe.GetAttribute("zdj"));
                }
            }
            // The label lists the collected group numbers, e.g. "总经济指标  1、2、3". It is passed 1, 2
            // where other cells get 1, 1, and only two value cells follow to complete the row.
            pdfGenerate.AddToCell2("总经济指标  " + strDH, 1, 2);
            // Same rounding as the cblbm 4 subtotal: 2 places, halves away from zero.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((System.Math.Round(dec_total_gljg_cb0, 2, System.MidpointRounding.AwayFromZero)).ToString()),1,1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((System.Math.Round(dec_total_gljg_cb, 2, System.MidpointRounding.AwayFromZero)).ToString()),1,1);

            // The table is added only after every row, including the totals, has been written, so
            // it enters the section complete.
            pdfGenerate.AddInSection(tableHeader, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Follows the same flow as WriteDWGCNew with two differences. The cblbm 4 group lists each
        /// child with cblbm 0 or 1 as its own numbered row. cblbm 99 elements have no branch here,
        /// so they produce no row. NoInlining keeps the JIT from inlining this method into its
        /// callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDWGC(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("单位工程经济指标表", 1, globalCache.chap);

            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "单位工程经济指标表"), section);
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);
            Phrase preface = pdfGenerate.CreatePhrase("工程名称：");
            Chunk body = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "    工程编号：" + globalCache.strDwgcBH + "  .       ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(preface, body), section);
            PdfPTable tableHeader = dwgcLogicFirstLoad(pdfGenerate);
            // Resets to regular 9-pt, because dwgcLogicFirstLoad leaves the bold header font set.
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);
            string strDH = "";
            decimal dec_total_gljg_cb0 = 0;
            decimal dec_total_gljg_cb = 0;
            int cnt_idx = 1;
            int cnt_cell_idx = 1;
            // Same group selection as WriteDWGCNew; document order drives the row numbers.
            XmlNodeList nodelist_dwgc = globalCache.doc_temp.SelectNodes("//BillsListInfo//dwgc[@lb=1]");
            foreach (XmlNode node in nodelist_dwgc)
            {
                // The sub-row counter restarts for each group.
                cnt_cell_idx = 1;
                XmlElement xe = (XmlElement)node;
                if (xe.GetAttribute("cblbm") == "1")
                {
                    strDH += cnt_idx.ToString();
                    pdfGenerate.AddToCell2(cnt_idx.ToString());
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("name"),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zgj")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zdj")),1,1);
                    // The query is document-wide, so every dwgcn with lb=1 is attached to this
                    // group regardless of where it sits.
                    XmlNodeList nodeList_dwgcn = globalCache.doc_temp.SelectNodes("//BillsListInfo//dwgcn[@lb=1]");
                    foreach (XmlNode nodeN in nodeList_dwgcn)
                    {
                        XmlElement xeNode = (XmlElement)nodeN;
                        pdfGenerate.AddToCell2(cnt_idx.ToString() + "." + (cnt_cell_idx++));
                        pdfGenerate.AddToCell2_Left("    " + xeNode.GetAttribute("name"),1,1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeNode.GetAttribute("zgj")),1,1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeNode.GetAttribute("zdj")),1,1);
                    }
                    cnt_idx++;
                }
                else if (xe.GetAttribute("cblbm") == "2")
                {
                    strDH += "、" + cnt_idx.ToString();
                    pdfGenerate.AddToCell2(cnt_idx.ToString());
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("name"),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zgj")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zdj")),1,1);
                    XmlNodeList nodeList_dwgcn = globalCache.doc_temp.SelectNodes("//BillsListInfo//dwgcn[@lb=2]");
                    foreach (XmlNode nodeN in nodeList_dwgcn)
                    {
                        XmlElement xeNode = (XmlElement)nodeN;
                        pdfGenerate.AddToCell2(cnt_idx.ToString() + "." + (cnt_cell_idx++));
                        pdfGenerate.AddToCell2_Left("    " + xeNode.GetAttribute("name"),1,1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeNode.GetAttribute("zgj")),1,1);
                        // The fourth cell stays blank but is still written, to keep four cells per
                        // row.
                        pdfGenerate.AddToCell2_Right("",1,1);
                    }
                    cnt_idx++;
                }
                else if (xe.GetAttribute("cblbm") == "3")
                {
                    strDH += "、" + cnt_idx.ToString();
                    pdfGenerate.AddToCell2(cnt_idx.ToString());
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("name"),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zgj")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zdj")),1,1);
                    XmlNodeList nodeList_dwgcn = globalCache.doc_temp.SelectNodes("//BillsListInfo//dwgcn[@lb=3]");
                    foreach (XmlNode nodeN in nodeList_dwgcn)
                    {
                        XmlElement xeNode = (XmlElement)nodeN;
                        pdfGenerate.AddToCell2(cnt_idx.ToString() + "." + (cnt_cell_idx++));
                        pdfGenerate.AddToCell2_Left("    " + xeNode.GetAttribute("name"),1,1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeNode.GetAttribute("zgj")),1,1);
                        pdfGenerate.AddToCell2("");
                    }
                    cnt_idx++;
                }
                else if (xe.GetAttribute("cblbm") == "4")
                {
                    strDH += "、" + cnt_idx.ToString();
                    pdfGenerate.AddToCell2(cnt_idx.ToString());
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("name"),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zgj")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zdj")),1,1);
                    XmlNodeList nodeList_dwgcn = globalCache.doc_temp.SelectNodes("//BillsListInfo//dwgcn[@lb=4]");
                    foreach (XmlNode nodeN in nodeList_dwgcn)
                    {
                        XmlElement xeNode = (XmlElement)nodeN;
                        // Only children with cblbm 0 or 1 become rows. Other children in this lb
                        // group are skipped and do not use a sub-number.
                        if (xeNode.GetAttribute("cblbm") == "0" || xeNode.GetAttribute("cblbm") == "1")
                        {
                            pdfGenerate.AddToCell2(cnt_idx.ToString() + "." + (cnt_cell_idx++));
                            pdfGenerate.AddToCell2_Left("    " + xeNode.GetAttribute("name"),1,1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeNode.GetAttribute("zgj")),1,1);
                            // An empty fourth cell completes each child row.
                            pdfGenerate.AddToCell2("");
                        }
                    }
                    cnt_idx++;
                }
                else if (xe.GetAttribute("cblbm") == "5")
                {
                    strDH += "、" + cnt_idx.ToString();
                    pdfGenerate.AddToCell2("5");
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("name"),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zgj")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zdj")),1,1);
                    cnt_idx++;
                }
                else if (xe.GetAttribute("cblbm") == "6")
                {
                    strDH += "、" + cnt_idx.ToString();
                    pdfGenerate.AddToCell2(cnt_idx.ToString());
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("name"),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zgj")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zdj")),1,1);
                    cnt_idx++;
                }
                else if (xe.GetAttribute("cblbm") == "100")
                {
                    // The cblbm 100 element supplies the totals and prints no row. The last one
                    // read wins, and empty values count as 0.
                    dec_total_gljg_cb0 = System.Convert.ToDecimal(xe.GetAttribute("zgj") == "" ? "0" : xe.GetAttribute("zgj"));
                    dec_total_gljg_cb = System.Convert.ToDecimal(xe.GetAttribute("zdj") == "" ? "0" : xe.GetAttribute("zdj"));
                }
            }
            // The totals label uses the numbers gathered in strDH; with 1, 2 passed, it is
            // followed by only two value cells.
            pdfGenerate.AddToCell2("总经济指标  " + strDH, 1, 2);
            // Both totals are rounded to 2 places with halves away from zero, e.g. 1234.565
            // becomes 1234.57.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((System.Math.Round(dec_total_gljg_cb0, 2, System.MidpointRounding.AwayFromZero)).ToString()),1,1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((System.Math.Round(dec_total_gljg_cb, 2, System.MidpointRounding.AwayFromZero)).ToString()),1,1);

            // The table is added only after all rows are written, so it enters the section
            // complete.
            pdfGenerate.AddInSection(tableHeader, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
