/*
 * Builds a bill-of-quantities pricing table inside a PDF section from two XML trees held in the
 * global cache. Each item gets one row, followed by a detail row for each of its components, and
 * the table ends with a totals row. WriteListing is the entry point: it resets the static running
 * totals, opens a section whose title depends on Jsfs, and builds the header through
 * CreateHeaderTable. It then lets ReadNode walk the gczj tree recursively and finally walks the
 * direct children of fbfxgc with the same row logic. Cells are appended one after another through
 * the PDFGenerate instance, so every row must fill exactly eleven column slots or every later
 * value shifts into the wrong column.
 */
using Alvorio.ZTB.Core;
using System;
using System.Collections;
using System.Xml;

namespace PdfReports
{
    /// <summary>
    /// All members are static, so the only state is the four running totals below, shared by every
    /// call.
    /// </summary>
    public class PdfListingWriter
    {
        /// <summary>
        /// Sum of GCLHJ over item rows only, shown in the totals row. WriteListing sets it to zero
        /// just before the first pass, and after the call it still holds the last listing's total.
        /// </summary>
        public static decimal ItemAmountSum;
        /// <summary>
        /// Totals of the three trailing amount columns on item rows (component cost, RGF, GLF).
        /// WriteListing resets them at its start, and both the ReadNode pass and the fbfxgc loop
        /// add to them.
        /// </summary>
        public static decimal JafAll;
        public static decimal Xxse;
        public static decimal TotalColumnC;
        /// <summary>
        /// Lays out the eleven-column header: six single labels, then a nested five-column table
        /// over the last five columns (LGJBHJ, GCLHJ and the three fee cells of each data row).
        /// Jsfs only changes two labels; the data columns are the same in both modes. HeaderRows =
        /// 1 makes iTextSharp repeat the header row on each page the table spans.
        /// </summary>
        static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate, string Jsfs)
        {
            pdfGenerate.SetFont(PdfWriterDialog.GlobalCache.FontName, 9);
            // 创建表格
            float[] widths = {1, 3,3,3, 1, 2, 2,2,2,2,2 };
            // 创建表格
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(11, widths);
            // 表格顶头
            table.HeaderRows = 1;

            // These six labels are added through pdfGenerate rather than table, in column order,
            // and fill columns one to six.
            iTextSharp.text.pdf.PdfPCell cell0 = pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("单位工程名称");
            pdfGenerate.AddToCell2("分部工程名称");
            pdfGenerate.AddToCell2("分项工程名称");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程量");

            // widths has five entries, so the nested table has five columns, matching the five
            // amount cells that end each data row.
            widths = new float[] {2, 2, 2,2,2};
            iTextSharp.text.pdf.PdfPTable table1 = pdfGenerate.CreatePDFTable(widths);
            table1.AddCell(pdfGenerate.CreateCell2("其中", 1, 5));
            table1.AddCell(pdfGenerate.CreateCell2("工料机费", 2, 1));
            table1.AddCell(pdfGenerate.CreateCell2("工料机费", 2, 1));
            table1.AddCell(pdfGenerate.CreateCell2("措施费", 1, 3));
            // "0" is the same test WriteListing uses for the section title; any other value,
            // including null, gets the second pair of labels.
            if(Jsfs=="0")
            {
                table1.AddCell(pdfGenerate.CreateCell2("安全生产措施费"));
                table1.AddCell(pdfGenerate.CreateCell2("其他措施费"));
            }
            else
            {
                table1.AddCell(pdfGenerate.CreateCell2("夜间施工增加费"));
                table1.AddCell(pdfGenerate.CreateCell2("冬雨季施工增加费"));
            }           
            table1.AddCell(pdfGenerate.CreateCell2("规费"));           

            // Added as one cell with span arguments 1 and 5, so that after the six labels the
            // header row fills all eleven columns.
            pdfGenerate.AddToCell2(table1, 1, 5);            
            return table;
        }

        /// <summary>
        /// Writes one complete listing section. Every child of the fbfxgc node is cast to
        /// XmlElement, so a comment or text child there throws InvalidCastException.
        /// </summary>
        public static void WriteListing(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string Jsfs,string filemc)
        {
            
            // ItemAmountSum is reset later, just before the first pass. All four totals must be
            // zero before any rows are written, or the previous call's totals carry over.
            JafAll = 0;
            Xxse = 0;
            TotalColumnC = 0;
            iTextSharp.text.Section currSection = null;

            // Jsfs picks the section name and the heading suffix; filemc is prefixed to the
            // heading text.
            if (Jsfs == "0")
            {
                currSection = pdfGenerate.CreateSection("建设工程工程量清单计价表", 1, globalCache.chap);
                pdfGenerate.SetFont(PdfWriterDialog.GlobalCache.FontName, 18, iTextSharp.text.Font.BOLD);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, filemc + "工程量清单计价表"), currSection);
            }
            else
            {
                currSection = pdfGenerate.CreateSection("建设工程工程量清单报价表", 1, globalCache.chap);
                pdfGenerate.SetFont(PdfWriterDialog.GlobalCache.FontName, 18, iTextSharp.text.Font.BOLD);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, filemc + "工程量清单报价表"), currSection);
            }

            // Back to size 9 after the bold title; the project line, the header table and all
            // cells below are created after this call.
            pdfGenerate.SetFont(PdfWriterDialog.GlobalCache.FontName, 9);
            iTextSharp.text.Phrase phrase1 = pdfGenerate.CreatePhrase("项目名称：");
            iTextSharp.text.Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strXMMC + "           标段：" + globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), currSection);

            // 创建表格内容
            iTextSharp.text.pdf.PdfPTable table = CreateHeaderTable(pdfGenerate, Jsfs);

            ArrayList par = new ArrayList();
            //装配单位工程
            XmlNode currNode = globalCache.ReadNode_Temp("/TELLANO_TEMP/gczj");
            XmlElement currNodeElement = (XmlElement)currNode;

            // The gczj pass runs first, so its unit and item rows appear above the fbfxgc rows.
            ItemAmountSum = 0;
            ReadNode(pdfGenerate, globalCache, par, currNode);
           
            //装配数据
            currNode = globalCache.ReadNode_Temp("/TELLANO_TEMP/fbfxgc");
            currNodeElement = (XmlElement)currNode;
            // Second pass, over the direct children of fbfxgc only. Its row logic mirrors the
            // fbfxgc branch of ReadNode, so any change to the columns or totals must be made in
            // both places.
            foreach (XmlNode currNode2 in currNode.ChildNodes)
            {
                XmlElement item = (XmlElement)currNode2;
                pdfGenerate.AddToCell2(item.GetAttribute("XH"));
                pdfGenerate.AddToCell2(item.GetAttribute("DWGCMC"));
                pdfGenerate.AddToCell2_Left(item.GetAttribute("FBGCMC"));
                pdfGenerate.AddToCell2_Left(item.GetAttribute("FXGCMC"));
                pdfGenerate.AddToCell2(item.GetAttribute("JLDW"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("GCLSL")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("LGJBHJ")));

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("GCLHJ")));
                //合计
                decimal bae_jaf = 0;
                decimal gclxxse = 0;
                decimal gclfjse = 0;

                decimal gclslnum = Convert.ToDecimal(item.GetAttribute("GCLSL") == "" ? "0" : item.GetAttribute("GCLSL"));

                // Chooses where the three trailing amounts come from. Without any repeat_node/构件节
                // children they are read from the item itself; otherwise they are rebuilt from the
                // components.
                XmlNodeList tbnodelist = currNode2.SelectNodes("repeat_node/构件节");
                if (tbnodelist.Count == 0)
                {
                    // GetAttribute returns an empty string for a missing attribute, which is
                    // mapped to "0"; other non-numeric text makes Convert.ToDecimal throw
                    // FormatException. These values are added to the totals unrounded, and the
                    // cells show the raw attribute text.
                    bae_jaf = Convert.ToDecimal(item.GetAttribute("BGF") == "" ? "0" : item.GetAttribute("BGF"));

                    gclxxse = Convert.ToDecimal(item.GetAttribute("RGF") == "" ? "0" : item.GetAttribute("RGF"));

                    gclfjse = Convert.ToDecimal(item.GetAttribute("GLF") == "" ? "0" : item.GetAttribute("GLF"));
                    JafAll += bae_jaf;
                    Xxse += gclxxse;
                    TotalColumnC += gclfjse;

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("BGF")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("RGF")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("GLF")));
                }
                else
                {
                    // Each component adds its six-part cost (BGF+LDSYF+JXF+CSF+DZF+GLF, rounded to
                    // two places) times XS, plus RGF×XS and GLF×XS, so GLF counts in both the
                    // first and the third column. Example: BGF 10, LDSYF 2.005, rest empty gives
                    // 12.005 → 12.01; with XS 3 that adds 36.03, and RGF 5 adds 15.
                    foreach (XmlNode tbnode in tbnodelist)
                    {
                        XmlElement tbitem = (XmlElement)tbnode;
                        decimal bgbz_jg_acc_temp = Convert.ToDecimal(tbitem.GetAttribute("BGF") == "" ? "0" : tbitem.GetAttribute("BGF"));
                        decimal clf_jg_acc_temp = Convert.ToDecimal(tbitem.GetAttribute("LDSYF") == "" ? "0" : tbitem.GetAttribute("LDSYF"));
                        decimal gcdsf_jg_acc_temp = Convert.ToDecimal(tbitem.GetAttribute("JXF") == "" ? "0" : tbitem.GetAttribute("JXF"));
                        decimal blbz_jg_acc_temp = Convert.ToDecimal(tbitem.GetAttribute("CSF") == "" ? "0" : tbitem.GetAttribute("CSF"));
                        decimal sgy_jg_acc_temp = Convert.ToDecimal(tbitem.GetAttribute("DZF") == "" ? "0" : tbitem.GetAttribute("DZF"));
                        decimal xmjsgzc_jg_acc_temp = Convert.ToDecimal(tbitem.GetAttribute("GLF") == "" ? "0" : tbitem.GetAttribute("GLF"));

                        //重新计算
                        decimal bgbz_jg_acc1 = Math.Round(bgbz_jg_acc_temp + clf_jg_acc_temp + gcdsf_jg_acc_temp + blbz_jg_acc_temp + sgy_jg_acc_temp + xmjsgzc_jg_acc_temp, 2, MidpointRounding.AwayFromZero);
                        decimal rgf1 = Convert.ToDecimal(tbitem.GetAttribute("RGF") == "" ? "0" : tbitem.GetAttribute("RGF"));
                        decimal jsj = Convert.ToDecimal(tbitem.GetAttribute("GLF") == "" ? "0" : tbitem.GetAttribute("GLF"));

                        decimal gcslnum = Convert.ToDecimal(tbitem.GetAttribute("XS") == "" ? "0" : tbitem.GetAttribute("XS"));

                        // Summed unrounded across components; each sum is rounded only once,
                        // below.
                        bae_jaf += bgbz_jg_acc1 * gcslnum;
                        gclxxse += rgf1 * gcslnum;
                        gclfjse += jsj * gcslnum;
                    }
                    // Rounded to two places away from zero, and the same rounded figure is both
                    // added to the total and shown in the row.
                    JafAll += Math.Round(bae_jaf, 2, MidpointRounding.AwayFromZero);
                    Xxse += Math.Round(gclxxse, 2, MidpointRounding.AwayFromZero);
                    TotalColumnC += Math.Round(gclfjse, 2, MidpointRounding.AwayFromZero);

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(bae_jaf, 2, MidpointRounding.AwayFromZero).ToString()));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gclxxse, 2, MidpointRounding.AwayFromZero).ToString()));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gclfjse, 2, MidpointRounding.AwayFromZero).ToString()));
                }
                // Only the item's own GCLHJ is added; component GCLHJ values shown in detail rows
                // are not.
                ItemAmountSum += Convert.ToDecimal(item.GetAttribute("GCLHJ") == "" ? "0" : item.GetAttribute("GCLHJ"));

                // One detail row per component, written right after its item; an item without
                // components gets none.
                foreach (XmlNode tbnode in currNode2.SelectNodes("repeat_node/构件节"))
                {
                    XmlElement tbitem = (XmlElement)tbnode;

                    #region 明细行加入清单格式
                    // Detail rows leave the sequence-number cell and the FXGCMC column blank.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(tbitem.GetAttribute("JXMC"));
                    pdfGenerate.AddToCell2_Left(tbitem.GetAttribute("FBGCMC"));
                    pdfGenerate.AddToCell2_Left("");
                    pdfGenerate.AddToCell2(tbitem.GetAttribute("JLDW"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tbitem.GetAttribute("XS")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tbitem.GetAttribute("LGJBHJ")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tbitem.GetAttribute("GCLHJ")));

                    // The component's XS is the multiplier for its three amounts in this detail
                    // row.
                    gclslnum = Convert.ToDecimal(tbitem.GetAttribute("XS") == "" ? "0" : tbitem.GetAttribute("XS"));

                    decimal bgbz_jg_acc_new = Convert.ToDecimal(tbitem.GetAttribute("BGF") == "" ? "0" : tbitem.GetAttribute("BGF"));
                    decimal clf_jg_acc_new = Convert.ToDecimal(tbitem.GetAttribute("LDSYF") == "" ? "0" : tbitem.GetAttribute("LDSYF"));
                    decimal gcdsf_jg_acc_new = Convert.ToDecimal(tbitem.GetAttribute("JXF") == "" ? "0" : tbitem.GetAttribute("JXF"));
                    decimal blbz_jg_acc_new = Convert.ToDecimal(tbitem.GetAttribute("CSF") == "" ? "0" : tbitem.GetAttribute("CSF"));
                    decimal sgy_jg_acc_new = Convert.ToDecimal(tbitem.GetAttribute("DZF") == "" ? "0" : tbitem.GetAttribute("DZF"));
                    decimal xmjsgzc_jg_acc_new = Convert.ToDecimal(tbitem.GetAttribute("GLF") == "" ? "0" : tbitem.GetAttribute("GLF"));

                    decimal gclkljf = Math.Round(bgbz_jg_acc_new + clf_jg_acc_new + gcdsf_jg_acc_new + blbz_jg_acc_new + sgy_jg_acc_new + xmjsgzc_jg_acc_new, 2, MidpointRounding.AwayFromZero);
                    decimal gcFTrgf = Convert.ToDecimal(tbitem.GetAttribute("RGF") == "" ? "0" : tbitem.GetAttribute("RGF"));
                    decimal gcFTjsj = Convert.ToDecimal(tbitem.GetAttribute("GLF") == "" ? "0" : tbitem.GetAttribute("GLF"));

                    // Each detail amount is rounded on its own, while the item row rounds the sum,
                    // so the detail rows can differ from their item by a cent. Example: two
                    // components costing 1.00 with XS 0.005 each show 0.01, yet the item shows
                    // Round(0.010) = 0.01.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gclkljf * gclslnum, 2, MidpointRounding.AwayFromZero).ToString()));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gcFTrgf * gclslnum, 2, MidpointRounding.AwayFromZero).ToString()));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gcFTjsj * gclslnum, 2, MidpointRounding.AwayFromZero).ToString()));

                    #endregion
                }
                
            }
            // Totals row: a blank given span arguments 1 and 7, so that with the four totals
            // (GCLHJ, component cost, RGF, GLF) it fills the eleven columns.
            pdfGenerate.AddToCell2("", 1, 7);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ItemAmountSum, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(JafAll, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Xxse, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(TotalColumnC, 2, MidpointRounding.AwayFromZero).ToString()));


            // The table is added to the section only after every row, including the totals, has
            // been appended.
            pdfGenerate.AddInSection(table, currSection);
            pdfGenerate.NewSectionPage(currSection);
           
        }

        /// <summary>
        /// Depth-first walk of parentNode's children in document order. A 单位工程 element writes a
        /// summary row and then recurses into its own children. An fbfxgc element writes an item
        /// row and its component detail rows. Any other node is skipped together with everything
        /// under it. It adds to the static totals, so it relies on WriteListing having reset them
        /// first.
        /// </summary>
        static void ReadNode(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, ArrayList list, XmlNode parentNode)
        {
            
            foreach (XmlNode item in parentNode.ChildNodes)
            {
                if (item.LocalName == "单位工程")
                {
                    XmlElement item2 = (XmlElement)item;
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(item2.GetAttribute("DWGCMC"));
                    // FBGCMC gets span arguments 1 and 2 over the two name columns, so with the
                    // blanks and JAFALL the summary row fills eleven slots.
                    pdfGenerate.AddToCell2_Left(item2.GetAttribute("FBGCMC"), 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // JAFALL appears in the GCLHJ column but is not added to any total; the totals
                    // row sums item rows only.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("JAFALL")));                    
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    // Recursion handles units nested at any depth, and their rows follow directly
                    // after this summary row.
                    ReadNode(pdfGenerate, globalCache, list, item);                    
                }
                else if(item.LocalName == "fbfxgc")
                {
                    // Same cell layout and arithmetic as the fbfxgc loop in WriteListing; keep the
                    // two in step.
                    XmlElement item2 = (XmlElement)item;
                    pdfGenerate.AddToCell2(item2.GetAttribute("XH"));
                    pdfGenerate.AddToCell2(item2.GetAttribute("DWGCMC"));
                    pdfGenerate.AddToCell2_Left(item2.GetAttribute("FBGCMC"));
                    pdfGenerate.AddToCell2_Left(item2.GetAttribute("FXGCMC"));
                    pdfGenerate.AddToCell2(item2.GetAttribute("JLDW"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("GCLSL")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("LGJBHJ")));

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("GCLHJ")));
                    //合计
                    decimal fxjaf = 0;
                    decimal fxxxse = 0;
                    decimal fxfjse = 0;                    

                    decimal fxnum = Convert.ToDecimal(item2.GetAttribute("GCLSL") == "" ? "0" : item2.GetAttribute("GCLSL"));

                    XmlNodeList tbnodelist = item.SelectNodes("repeat_node/构件节");
                    // With no components, BGF, RGF and GLF come straight from the item, with empty
                    // values mapped to "0".
                    if (tbnodelist.Count == 0)
                    {
                        fxjaf = Convert.ToDecimal(item2.GetAttribute("BGF") == "" ? "0" : item2.GetAttribute("BGF"));

                        fxxxse = Convert.ToDecimal(item2.GetAttribute("RGF") == "" ? "0" : item2.GetAttribute("RGF"));

                        fxfjse = Convert.ToDecimal(item2.GetAttribute("GLF") == "" ? "0" : item2.GetAttribute("GLF"));
                        JafAll += fxjaf;
                        Xxse += fxxxse;
                        TotalColumnC += fxfjse;

                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BGF")));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("RGF")));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("GLF")));
                    }
                    else
                    {
                        // Rebuilds the item's amounts from its components, as in WriteListing: the
                        // rounded six-part cost, RGF and GLF, each multiplied by XS.
                        foreach (XmlNode tbnode in tbnodelist)
                        {
                            XmlElement tbitem = (XmlElement)tbnode;
                            decimal bgbz_jg_acc_temp = Convert.ToDecimal(tbitem.GetAttribute("BGF") == "" ? "0" : tbitem.GetAttribute("BGF"));
                            decimal clf_jg_acc_temp = Convert.ToDecimal(tbitem.GetAttribute("LDSYF") == "" ? "0" : tbitem.GetAttribute("LDSYF"));
                            decimal fxj_jg_acc_temp = Convert.ToDecimal(tbitem.GetAttribute("JXF") == "" ? "0" : tbitem.GetAttribute("JXF"));
                            decimal blbz_jg_acc_temp = Convert.ToDecimal(tbitem.GetAttribute("CSF") == "" ? "0" : tbitem.GetAttribute("CSF"));
                            decimal sgy_jg_acc_temp = Convert.ToDecimal(tbitem.GetAttribute("DZF") == "" ? "0" : tbitem.GetAttribute("DZF"));
                            decimal ydzgjgf_jg_acc_temp = Convert.ToDecimal(tbitem.GetAttribute("GLF") == "" ? "0" : tbitem.GetAttribute("GLF"));

                            //重新计算
                            decimal bgbz_jg_acc1 = Math.Round(bgbz_jg_acc_temp + clf_jg_acc_temp + fxj_jg_acc_temp + blbz_jg_acc_temp + sgy_jg_acc_temp + ydzgjgf_jg_acc_temp, 2, MidpointRounding.AwayFromZero);
                            decimal ftRGF = Convert.ToDecimal(tbitem.GetAttribute("RGF") == "" ? "0" : tbitem.GetAttribute("RGF"));
                            decimal ftJsj = Convert.ToDecimal(tbitem.GetAttribute("GLF") == "" ? "0" : tbitem.GetAttribute("GLF"));

                            decimal gcsl = Convert.ToDecimal(tbitem.GetAttribute("XS") == "" ? "0" : tbitem.GetAttribute("XS"));

                            fxjaf += bgbz_jg_acc1 * gcsl;
                            fxxxse += ftRGF * gcsl;
                            fxfjse += ftJsj * gcsl;
                        }
                        // The rounded per-item sums go into the totals, and the same figures are
                        // shown in the row.
                        JafAll += Math.Round(fxjaf, 2, MidpointRounding.AwayFromZero);
                        Xxse += Math.Round(fxxxse, 2, MidpointRounding.AwayFromZero);
                        TotalColumnC += Math.Round(fxfjse, 2, MidpointRounding.AwayFromZero);

                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fxjaf, 2, MidpointRounding.AwayFromZero).ToString()));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fxxxse, 2, MidpointRounding.AwayFromZero).ToString()));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fxfjse, 2, MidpointRounding.AwayFromZero).ToString()));
                    }                    
                    // The unit's JAFALL is not included here; only the item's GCLHJ is added.
                    ItemAmountSum += Convert.ToDecimal(item2.GetAttribute("GCLHJ") == "" ? "0" : item2.GetAttribute("GCLHJ"));

                    // Detail rows for this item's components, in document order, right after the
                    // item row.
                    foreach (XmlNode tbnode in item.SelectNodes("repeat_node/构件节"))
                    {
                        XmlElement tbitem = (XmlElement)tbnode;

                        #region 明细行加入清单格式
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2(tbitem.GetAttribute("JXMC"));
                        pdfGenerate.AddToCell2_Left(tbitem.GetAttribute("FBGCMC"));
                        pdfGenerate.AddToCell2_Left("");
                        pdfGenerate.AddToCell2(tbitem.GetAttribute("JLDW"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tbitem.GetAttribute("XS")));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tbitem.GetAttribute("LGJBHJ")));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tbitem.GetAttribute("GCLHJ")));

                        // The component's own XS replaces the item-level value as the multiplier
                        // for this row.
                        fxnum = Convert.ToDecimal(tbitem.GetAttribute("XS") == "" ? "0" : tbitem.GetAttribute("XS"));           

                        decimal bgbz_jg_acc_new = Convert.ToDecimal(tbitem.GetAttribute("BGF") == "" ? "0" : tbitem.GetAttribute("BGF"));
                        decimal clf_jg_acc_new = Convert.ToDecimal(tbitem.GetAttribute("LDSYF") == "" ? "0" : tbitem.GetAttribute("LDSYF"));
                        decimal fxj_jg_acc_new = Convert.ToDecimal(tbitem.GetAttribute("JXF") == "" ? "0" : tbitem.GetAttribute("JXF"));
                        decimal blbz_jg_acc_new = Convert.ToDecimal(tbitem.GetAttribute("CSF") == "" ? "0" : tbitem.GetAttribute("CSF"));
                        decimal sgy_jg_acc_new = Convert.ToDecimal(tbitem.GetAttribute("DZF") == "" ? "0" : tbitem.GetAttribute("DZF"));
                        decimal ydzgjgf_jg_acc_new = Convert.ToDecimal(tbitem.GetAttribute("GLF") == "" ? "0" : tbitem.GetAttribute("GLF"));

                        decimal gclkljf = Math.Round(bgbz_jg_acc_new + clf_jg_acc_new + fxj_jg_acc_new + blbz_jg_acc_new + sgy_jg_acc_new + ydzgjgf_jg_acc_new, 2, MidpointRounding.AwayFromZero);
                        decimal gcFTrgf = Convert.ToDecimal(tbitem.GetAttribute("RGF") == "" ? "0" : tbitem.GetAttribute("RGF"));
                        decimal gcFTjsj = Convert.ToDecimal(tbitem.GetAttribute("GLF") == "" ? "0" : tbitem.GetAttribute("GLF"));

                        // Rounded per component, so these rows can differ by a cent from the item
                        // row, which rounds the summed value.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gclkljf * fxnum, 2, MidpointRounding.AwayFromZero).ToString()));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gcFTrgf * fxnum, 2, MidpointRounding.AwayFromZero).ToString()));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gcFTjsj * fxnum, 2, MidpointRounding.AwayFromZero).ToString()));
                        #endregion
                    }
                }
                
            }
            
        }
    }
}
