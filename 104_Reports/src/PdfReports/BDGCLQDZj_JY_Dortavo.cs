/*
 * Builds one PDF section that lists unit measure-item costs as an 11-column table read from the
 * XML in globalCache. WritetGclqdzj resets four static running totals, writes the heading, calls
 * CreateTable and then fills the table in two passes: recursionNode walks the tree under
 * AWARDLISTID, then a loop covers every ITEM_CONTENT ROW whose ROWTYPE is 0. Both passes use the
 * same per-row rule, where a row's labour, material and profit amounts are either its own *TOTAL
 * attributes or the sum of fee times COUNT over its detail children. Both also add into the shared
 * static totals, which feed the closing 合计 row.
 */
using System;
using System.Xml;
using System.Collections;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using PdfWriterDialog;

namespace PdfReports
{
    /// <summary>
    /// Cells are appended through pdfGenerate without naming a table, so the order of calls after
    /// CreateTable sets which column each value lands in. Every row written here adds exactly 11
    /// cells.
    /// </summary>
    public class BDGCLQDZj_JY_Dortavo
    {
        /// <summary>
        /// Sum of each row's unrounded COST_FEETOTAL attribute. It is rounded to two places only
        /// when the total row is written.
        /// </summary>
        public static decimal hjAll =0;
        /// <summary>
        /// Despite its name, this sums labour amounts (LABOUR_FEETOTAL or rounded LABOUR_FEE ×
        /// COUNT sums), shown in the labour column of the total row.
        /// </summary>
        public static decimal JafAll = 0;
        /// <summary>
        /// Sums material amounts, from MATERIAL_FEETOTAL or from rounded MATERIAL_FEE × COUNT sums.
        /// </summary>
        public static decimal Xxse = 0;
        /// <summary>
        /// Sums MANGER_PROFIT amounts, taken from the row total or from the rounded per-row sum.
        /// </summary>
        public static decimal Fjse = 0;
        /// <summary>
        /// Sets the 9-point font and creates the 11-column table with its header row, returning it
        /// empty apart from that header.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.TIMES_ROMAN, 9);
            // Eleven relative widths, one per column. Sequence, code, name, scope and unit take
            // the first five, and the six amount columns share the rest.
            float[] widths = { 1f, 3f, 3.0f, 3.0f, 1.0f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable pdfpTable = pdfGenerate.CreatePDFTable(11, widths);
            // HeaderRows = 1 makes iTextSharp repeat the header row at the top of each page the
            // table spans.
            pdfpTable.HeaderRows = 1;

            PdfPCell pdfpTab = pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目编码");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("金额（元）");

            // A nested five-column table holds the two-level header above the last five columns.
            // Its title spans all five, and the 费用组成 cell spans three sub-columns.
            widths = new float[] { 2f, 2f, 2f, 2f, 2f };
            PdfPTable child1 = pdfGenerate.CreatePDFTable(widths);

            child1.AddCell(pdfGenerate.CreateCell2("单位措施项目费用明细表", 1,5));
            child1.AddCell(pdfGenerate.CreateCell2("人工费",2,1));
            child1.AddCell(pdfGenerate.CreateCell2("材料费",2,1));
            child1.AddCell(pdfGenerate.CreateCell2("费用组成",1,3));
            child1.AddCell(pdfGenerate.CreateCell2("计算基础"));
            child1.AddCell(pdfGenerate.CreateCell2("费率（%）"));
            child1.AddCell(pdfGenerate.CreateCell2("合价（元）"));
            // The nested header is placed as one cell spanning five columns, completing the
            // 11-column header row (six single cells plus five).
            pdfGenerate.AddToCell2(child1, 1,5);

            return pdfpTable;
        }



        /// <summary>
        /// Writes the whole section and adds a page break after it. The static totals are zeroed
        /// first, so each call reports only its own rows. recursionNode must run after this reset
        /// because it adds into the same fields.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WritetGclqdzj(PDFGenerate pdfGenerate, GlobalCache globalCache )
        {
            hjAll = 0;
            JafAll = 0;
            Xxse = 0;
            Fjse = 0;
            // The section is numbered 1 within globalCache.chap. Everything below is added to this
            // section.
            Section yy = pdfGenerate.CreateSection("海南省房屋建筑工程投标报价（投标备案）", 1, globalCache.chap);
            // The title uses 18-point bold, and the font is then set back to 9 points for the
            // project-name line and the table.
            pdfGenerate.SetFont(BaseFont.TIMES_ROMAN, 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单位措施项目费用明细表"), yy);
            pdfGenerate.SetFont(BaseFont.TIMES_ROMAN, 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase("工程名称:");
            Chunk chunk2 = pdfGenerate.CreateChunk(globalCache.strXMMC + " " + globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk2), yy);
            // CreateTable must come before any AddToCell2 call, because the row cells that follow
            // are appended in order after its header.
            PdfPTable table = CreateTable(pdfGenerate);


            XmlNode node = globalCache.ReadNode_Temp(".//root/row/AWARDINFO_TEMP/AWARDLISTID");
            ArrayList arrayList = new ArrayList();
            // The award-info rows go into the table first, so they appear above the ITEM_CONTENT
            // rows.
            recursionNode(pdfGenerate, globalCache, arrayList, node);
            // Only ROW elements with ROWTYPE 0 are listed here. Their nested ROWS elements are
            // printed as detail lines under each one.
            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes(".//root/row/AWARDINFO_TEMP/ITEM_CONTENT/ROW[@ROWTYPE = '0']");
            for (int i = 0; i < nodeList.Count; i++)
            {
                // These three hold this row's labour, material and profit amounts. They restart at
                // zero for each row so that the detail sums below do not carry over.
                decimal yyyfzj = 0,  Jafzj = 0, Xxsezj = 0;
                XmlNode node2 = nodeList[i];
                XmlElement element2 = (XmlElement)node2;

                pdfGenerate.AddToCell2(element2.GetAttribute("PRI_ID"));
                pdfGenerate.AddToCell2(element2.GetAttribute("CODE"));
                pdfGenerate.AddToCell2_Left(element2.GetAttribute("NAME"), 1, 1);
                pdfGenerate.AddToCell2_Left(element2.GetAttribute("SCOPE"), 1, 1);
                pdfGenerate.AddToCell2(element2.GetAttribute("UNIT"));

                // An empty COUNT attribute, or one GetAttribute returns as empty because it is
                // absent, is read as 0. Any other non-numeric text makes Convert.ToDecimal throw a
                // FormatException.
                decimal dec_COUNT = Convert.ToDecimal(element2.GetAttribute("COUNT") == "" ? "0" : element2.GetAttribute("COUNT"));

                // .//ROWS selects ROWS descendants at any depth, not only direct children.
                XmlNodeList cNodeList = node2.SelectNodes(".//ROWS");
                // With no detail rows, the row's own *TOTAL attributes are used as they stand and
                // added to the running totals unrounded.
                if (cNodeList.Count == 0)
                {
                    yyyfzj = Convert.ToDecimal(element2.GetAttribute("LABOUR_FEETOTAL") == "" ? "0" : element2.GetAttribute("LABOUR_FEETOTAL"));
                    Jafzj = Convert.ToDecimal(element2.GetAttribute("MATERIAL_FEETOTAL") == "" ? "0" : element2.GetAttribute("MATERIAL_FEETOTAL"));
                    Xxsezj = Convert.ToDecimal(element2.GetAttribute("MANGER_PROFITTOTAL") == "" ? "0" : element2.GetAttribute("MANGER_PROFITTOTAL"));

                    JafAll = JafAll + yyyfzj;
                    Xxse = Xxse + Jafzj;
                    Fjse = Fjse + Xxsezj;
                }
                else
                {
                    foreach (XmlNode cNode in cNodeList)
                    {
                        XmlElement cElement = (XmlElement)cNode;
                        decimal dec_YYYF = Convert.ToDecimal(cElement.GetAttribute("LABOUR_FEE") == "" ? "0" : cElement.GetAttribute("LABOUR_FEE"));
                        decimal dec_JAF = Convert.ToDecimal(cElement.GetAttribute("MATERIAL_FEE") == "" ? "0" : cElement.GetAttribute("MATERIAL_FEE"));
                        decimal dec_XXSE = Convert.ToDecimal(cElement.GetAttribute("MANGER_PROFIT") == "" ? "0" : cElement.GetAttribute("MANGER_PROFIT"));
                        decimal dec_COUNT1 = Convert.ToDecimal(cElement.GetAttribute("COUNT") == "" ? "0" : cElement.GetAttribute("COUNT"));
                        
                        // Each detail adds fee × its own COUNT. For example, LABOUR_FEE 1.005 × 2
                        // plus 0.333 × 3 gives 2.01 + 0.999 = 3.009.
                        yyyfzj = yyyfzj + (dec_YYYF * dec_COUNT1);
                        Jafzj = Jafzj + (dec_JAF * dec_COUNT1);
                        Xxsezj = Xxsezj + (dec_XXSE * dec_COUNT1);
                    }
                    // The sum is rounded to two places away from zero before it is added, so 3.009
                    // becomes 3.01. The grand totals are therefore built from the same rounded
                    // values that the row shows.
                    JafAll = JafAll + Math.Round(yyyfzj, 2, MidpointRounding.AwayFromZero);
                    Xxse = Xxse + Math.Round(Jafzj, 2, MidpointRounding.AwayFromZero);
                    Fjse = Fjse + Math.Round(Xxsezj, 2, MidpointRounding.AwayFromZero);
                }
             
                // hjAll takes COST_FEETOTAL whichever branch ran above. It is never derived from
                // the detail rows.
                hjAll = hjAll +Convert.ToDecimal( element2.GetAttribute("COST_FEETOTAL")==""?"0": element2.GetAttribute("COST_FEETOTAL"));
                // COUNT, COST_FEE and COST_FEETOTAL are printed from the attribute text through
                // ConvertJE. The three computed amounts follow in the labour, material and profit
                // columns.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute("COUNT")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute("COST_FEE")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute("COST_FEETOTAL")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(yyyfzj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Jafzj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Xxsezj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);





                // Each detail line leaves the sequence and scope cells blank and shows its own
                // values. It repeats the same query, so the lines follow the same order that was
                // summed above.
                foreach (XmlNode cNode in node2.SelectNodes(".//ROWS"))
                {
                    XmlElement cElement = (XmlElement)cNode;
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(cElement.GetAttribute("CODE"));
                    pdfGenerate.AddToCell2_Left(cElement.GetAttribute("NAME"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(cElement.GetAttribute("UNIT"));
                    // The detail's own COUNT replaces dec_COUNT, so each detail line shows its own
                    // fee × its own count. This differs from the parent's summed figure, because
                    // here each product is rounded separately.
                    dec_COUNT = Convert.ToDecimal(cElement.GetAttribute("COUNT") == "" ? "0" : cElement.GetAttribute("COUNT"));
                    decimal dec_YYYF = Convert.ToDecimal(cElement.GetAttribute("LABOUR_FEE") == "" ? "0" : cElement.GetAttribute("LABOUR_FEE"));
                    decimal dec_JAF = Convert.ToDecimal(cElement.GetAttribute("MATERIAL_FEE") == "" ? "0" : cElement.GetAttribute("MATERIAL_FEE"));
                    decimal dec_XXSE = Convert.ToDecimal(cElement.GetAttribute("MANGER_PROFIT") == "" ? "0" : cElement.GetAttribute("MANGER_PROFIT"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cElement.GetAttribute("COUNT")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cElement.GetAttribute("COST_FEE")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cElement.GetAttribute("COST_FEETOTAL")), 1, 1);
                    // Rounding uses MidpointRounding.AwayFromZero, so for example 2.345 shows as
                    // 2.35 rather than the banker's 2.34.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_YYYF * dec_COUNT, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_JAF * dec_COUNT, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_XXSE * dec_COUNT, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }

            }
            // The label spans seven columns, so the four totals land under COST_FEETOTAL and the
            // labour, material and profit columns.
            pdfGenerate.AddToCell2("合计", 1, 7);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hjAll, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
          
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(JafAll, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Xxse, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Fjse, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table joins the section only after every row and the total row have been added.
            pdfGenerate.AddInSection(table, yy);
            pdfGenerate.NewSectionPage(yy);

        }

        /// <summary>
        /// Walks parentNode's children depth-first in document order, writing each ROW as a group
        /// line and each ROWS as a priced line with its ITEM_LISTS details.
        /// </summary>
        private static void recursionNode(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList list, XmlNode parentNode)
        {
            
            // Only direct children are visited here. Deeper ROW levels are reached through the
            // recursive call, and children of any other element name are skipped.
            foreach (XmlNode xn2 in parentNode.ChildNodes)
            {
                // A ROW group line shows PRI_ID and NAME, leaves four cells blank, and prints its
                // four stored amounts. LABOUR_FEETOTAL sits in the COST_FEETOTAL column. None of
                // these values are added to the running totals.
                if (xn2.LocalName == "ROW")
                {
                    XmlElement xe2 = (XmlElement)xn2;
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(xe2.GetAttribute("PRI_ID"));
                    pdfGenerate.AddToCell2_Left(xe2.GetAttribute("NAME"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("LABOUR_FEETOTAL")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("LABOUR_FEE")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("MATERIAL_FEE")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("MANGER_PROFIT")), 1, 1);
                    // Recursing after the group line is written places the group's nested rows
                    // directly beneath it.
                    recursionNode(pdfGenerate, globalCache, list, xn2);
                }
                else if (xn2.LocalName == "ROWS")
                {
                    // A ROWS line follows the same rule as the ITEM_CONTENT rows in WritetGclqdzj,
                    // with ITEM_LISTS in place of ROWS as the detail elements.
                    XmlElement xe2 = (XmlElement)xn2;
                    pdfGenerate.AddToCell2(xe2.GetAttribute("PRI_ID"));
                    pdfGenerate.AddToCell2(xe2.GetAttribute("CODE"));
                    pdfGenerate.AddToCell2_Left(xe2.GetAttribute("NAME"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xe2.GetAttribute("SCOPE"), 1, 1);
                    pdfGenerate.AddToCell2(xe2.GetAttribute("UNIT"));
                    decimal aa = Convert.ToDecimal(xe2.GetAttribute("COUNT") == "" ? "0" : xe2.GetAttribute("COUNT"));

                    // .//ITEM_LISTS matches descendants at any depth below this ROWS, including
                    // those inside nested ROWS.
                    XmlNodeList cNodeList = xn2.SelectNodes(".//ITEM_LISTS");
                    decimal yyyfzj = 0,  Jafzj = 0, Xxsezj = 0;
                    // With no ITEM_LISTS, the ROWS element's own *TOTAL attributes are taken as
                    // they stand and added to the shared totals unrounded.
                    if (cNodeList.Count == 0)
                    {
                        yyyfzj = Convert.ToDecimal(xe2.GetAttribute("LABOUR_FEETOTAL") == "" ? "0" : xe2.GetAttribute("LABOUR_FEETOTAL"));
                        Jafzj = Convert.ToDecimal(xe2.GetAttribute("MATERIAL_FEETOTAL") == "" ? "0" : xe2.GetAttribute("MATERIAL_FEETOTAL"));
                        Xxsezj = Convert.ToDecimal(xe2.GetAttribute("MANGER_PROFITTOTAL") == "" ? "0" : xe2.GetAttribute("MANGER_PROFITTOTAL"));

                        JafAll = JafAll + yyyfzj;
                        Xxse = Xxse + Jafzj;
                        Fjse = Fjse + Xxsezj;
                    }
                    else
                    {
                        // Each ITEM_LISTS adds its fee × its own COUNT. The row's own COUNT, held
                        // in aa, plays no part in these sums.
                        foreach (XmlNode cNode in cNodeList)
                        {
                            XmlElement cElement = (XmlElement)cNode;
                            decimal dec_YYYF = Convert.ToDecimal(cElement.GetAttribute("LABOUR_FEE") == "" ? "0" : cElement.GetAttribute("LABOUR_FEE"));
                            decimal dec_JAF = Convert.ToDecimal(cElement.GetAttribute("MATERIAL_FEE") == "" ? "0" : cElement.GetAttribute("MATERIAL_FEE"));
                            decimal dec_XXSE = Convert.ToDecimal(cElement.GetAttribute("MANGER_PROFIT") == "" ? "0" : cElement.GetAttribute("MANGER_PROFIT"));
                            decimal dec_COUNT1 = Convert.ToDecimal(cElement.GetAttribute("COUNT") == "" ? "0" : cElement.GetAttribute("COUNT"));

                            yyyfzj = yyyfzj + (dec_YYYF * dec_COUNT1);
                            Jafzj = Jafzj + (dec_JAF * dec_COUNT1);
                            Xxsezj = Xxsezj + (dec_XXSE * dec_COUNT1);
                        }
                        // Each amount is rounded to two places before it goes into the static
                        // totals. This keeps the totals equal to the sum of the figures printed on
                        // the rows.
                        JafAll = JafAll + Math.Round(yyyfzj, 2, MidpointRounding.AwayFromZero);
                        Xxse = Xxse + Math.Round(Jafzj, 2, MidpointRounding.AwayFromZero);
                        Fjse = Fjse + Math.Round(Xxsezj, 2, MidpointRounding.AwayFromZero);
                    }
                   
                    // COST_FEETOTAL goes into hjAll for every ROWS, matching what WritetGclqdzj
                    // does for ITEM_CONTENT rows.
                    hjAll = hjAll + Convert.ToDecimal(xe2.GetAttribute("COST_FEETOTAL") == "" ? "0" : xe2.GetAttribute("COST_FEETOTAL"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("COUNT") ), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("COST_FEE")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("COST_FEETOTAL")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(yyyfzj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Jafzj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Xxsezj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);


                    // Detail lines repeat the same query and are written after the priced ROWS
                    // line. They leave the sequence and scope cells blank.
                    foreach (XmlNode cNode in xn2.SelectNodes(".//ITEM_LISTS"))
                    {
                        XmlElement cElement = (XmlElement)cNode;
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2(cElement.GetAttribute("CODE"));
                        pdfGenerate.AddToCell2_Left(cElement.GetAttribute("NAME"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2(cElement.GetAttribute("UNIT"));
                        aa = Convert.ToDecimal(cElement.GetAttribute("COUNT") == "" ? "0" : cElement.GetAttribute("COUNT"));
                        decimal dec_YYYF = Convert.ToDecimal(cElement.GetAttribute("LABOUR_FEE") == "" ? "0" : cElement.GetAttribute("LABOUR_FEE"));
                        decimal dec_JAF = Convert.ToDecimal(cElement.GetAttribute("MATERIAL_FEE") == "" ? "0" : cElement.GetAttribute("MATERIAL_FEE"));
                        decimal dec_XXSE = Convert.ToDecimal(cElement.GetAttribute("MANGER_PROFIT") == "" ? "0" : cElement.GetAttribute("MANGER_PROFIT"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cElement.GetAttribute("COUNT")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cElement.GetAttribute("COST_FEE")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cElement.GetAttribute("COST_FEETOTAL")), 1, 1);
                        // aa now holds this detail's COUNT, so each line shows its own product
                        // rounded to two places. These detail values are not added to any total.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_YYYF * aa, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_JAF * aa, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_XXSE * aa, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    }
                }
              
            }
           

        }
    }
}
