/*
 * Builds the road-works summary chapter of the PDF: a title, the project name, then a six-column
 * table with one row per unit project read from the cached XML and a closing totals row. Créeles
 * writes the header through the shared PDFGenerate, and WriteDwhz then adds cells in header column
 * order, so the order of the AddToCell2 calls decides which column each value lands in. Per-unit
 * amounts are parsed from PRICE attributes of FYHZ entries and, in the same pass, added to running
 * totals that only the last row prints.
 */
using System;
using System.Xml;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ReportDialog;

namespace Reports.CostSummary
{
    /// <summary>
    /// 道路工程汇总表
    /// </summary>
    public class CostSummaryWriter
    {
        /// <summary>
        /// 创建PdfPTable
        /// </summary>
        /// <param name="pdfGenerate">PDFGenerate对象</param>
        /// <returns>PdfPTable</returns>
        private static PdfPTable Créeles(PDFGenerate pdfGenerate)
        {
            //<总表＞〈表＞表头
            pdfGenerate.SetFont("SimSun", 10f, 1);
            float[] widths;
            widths = new float[] { 1f, 5f, 3f, 2f, 2f, 2f };
            PdfPTable pdfPTable_1 = pdfGenerate.CreatePDFTable(6, widths);
            // Marks the first row, the column titles plus the nested fee table, as a header row
            // that repeats on each page the table spans.
            pdfPTable_1.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("单位工程名称");
            pdfGenerate.AddToCell2("投标报价（元）");

            // The nested table's first cell is created with 1, 3 above its three single
            // sub-headings, and the nested table then fills the header width left after the first
            // three titles.
            widths = new float[] { 2f, 2f, 2f };
            PdfPTable pdfPTable_2 = pdfGenerate.CreatePDFTable(widths);
            pdfPTable_2.AddCell(pdfGenerate.CreateCell2("人工费、材料费、机械费、管理费及利润", 1, 3));
            pdfPTable_2.AddCell(pdfGenerate.CreateCell2("主要材料费、零星材料费"));
            pdfPTable_2.AddCell(pdfGenerate.CreateCell2("规费、税金"));
            pdfPTable_2.AddCell(pdfGenerate.CreateCell2("小计"));

            pdfGenerate.AddToCell2(pdfPTable_2, 1, 3);
            return pdfPTable_1;
        }


        /// <summary>
        /// pdf格式信息(道路工程汇总表)
        /// </summary>
        /// <param name="pdfGenerate">PDFGenerate对象</param>
        /// <param name="globalCache">GlobalCache对象</param>
        public static void WriteDwhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // These running values are declared once outside the unit loop, and the per-unit
            // values are reset for each unit, so a unit with no matching entry shows zero.
            decimal JTQDF_DEJRGF = 0;//工程量清单费用（单价一人工费 含管理费利润）
            decimal zyclf_and_lxclf = 0;//主要材料费、零星材料费
            decimal gf_and_sj = 0;//规费、税金
            decimal JTQDF_CLF = 0;//工程量清单费用（单价一材料费）
            decimal HJ_JE_RCLJXGLIR = 0; //人材料费、机械费、管理费及利润
            decimal HJ_JE_ZYCLF = 0;//材料费
            decimal HJ_JE_GFSJ = 0;//规费、税金
            decimal HJ_XJ = 0;//小计
            //<总表＞道路工程汇总表
            Chapter chap3 = pdfGenerate.CreateChapter("道路工程汇总表");
            pdfGenerate.SetFont("SimHei", 16f, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "道路工程汇总表"), chap3);
            pdfGenerate.SetFont("SimHei", 12f, 1);

            Phrase ph4_1 = pdfGenerate.CreatePhrase("工程名称：");
            pdfGenerate.SetFont("SimSun", 12f);
            Chunk ch2_7 = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(ph4_1, ch2_7), chap3);

            // Data cells added below follow this header in the same table, which is attached to
            // the chapter only after the totals row.
            PdfPTable pdfPTable_1 = Créeles(pdfGenerate);

            pdfGenerate.SetFont("SimSun", 10f);
            //以单位工程为节点循环


            System.Xml.XmlNodeList xnl1 = globalCache.ReadNodes("/ECDOC/SECTION/LEFT/DWHZ");
            int no = 1;
            // no numbers the units from 1 for the serial column and advances once per unit at the
            // end of the loop body.
            foreach (System.Xml.XmlNode xn1 in xnl1)
            {
                System.Xml.XmlElement xe1 = (System.Xml.XmlElement)xn1;
                //序号
                pdfGenerate.AddToCell2(no.ToString());
                //单位工程名称
                pdfGenerate.AddToCell2_Left(xe1.GetAttribute("NAME"), 1, 1);

                //投标报价（元）
                //人工费、材料费、机械费、管理费及利润
                zyclf_and_lxclf = 0;
                JTQDF_DEJRGF = 0;
                JTQDF_CLF = 0;
                gf_and_sj = 0;
                // Takes the first FYHZ with this name anywhere below the unit; if a unit has none,
                // the null result makes ChildNodes throw, so every unit needs one.
                System.Xml.XmlNode DWHZ_JTQDF = xn1.SelectSingleNode("descendant::FYHZ[@NAME='分项工程费']");
                foreach (System.Xml.XmlNode xn_DWHZ in DWHZ_JTQDF.ChildNodes)
                {
                    System.Xml.XmlElement xe2 = (System.Xml.XmlElement)xn_DWHZ;
                    // A repeated 单价-人工费 or 单价-材料费 entry overwrites the row value, while every
                    // match is still added to its grand total; 单价-机械费 entries accumulate into the
                    // materials cell instead.
                    if (xe2.GetAttribute("UNIT") == "单价-人工费")
                    {
                        // An empty PRICE counts as 0; any other non-numeric text makes
                        // Convert.ToDecimal throw FormatException and ends the report.
                        JTQDF_DEJRGF = Convert.ToDecimal(xe2.GetAttribute("PRICE") == "" ? "0" : xe2.GetAttribute("PRICE"));
                        HJ_JE_RCLJXGLIR = HJ_JE_RCLJXGLIR + JTQDF_DEJRGF;
                    }
                    else if (xe2.GetAttribute("UNIT") == "单价-材料费")
                    {
                        JTQDF_CLF = Convert.ToDecimal(xe2.GetAttribute("PRICE") == "" ? "0" : xe2.GetAttribute("PRICE"));
                        HJ_XJ += JTQDF_CLF;
                    }
                    else if (xe2.GetAttribute("UNIT") == "单价-机械费")
                    {
                        zyclf_and_lxclf += Convert.ToDecimal(xe2.GetAttribute("PRICE") == "" ? "0" : xe2.GetAttribute("PRICE"));
                        HJ_JE_ZYCLF += Convert.ToDecimal(xe2.GetAttribute("PRICE") == "" ? "0" : xe2.GetAttribute("PRICE"));
                    }

                }

           


                // Third column: the last 单价-人工费 price found, printed as parsed with no rounding.
                pdfGenerate.AddToCell2_Right(JTQDF_DEJRGF.ToString(), 1, 1);

                //主要材料费，零星材料费
                System.Xml.XmlNode DWHZ_X = xn1.SelectSingleNode("descendant::FYHZ[@NAME='分项工程量清单费']");//分项工程量清单费
                foreach (System.Xml.XmlNode xn_DWHZ_X in DWHZ_X.ChildNodes)
                {
                    System.Xml.XmlElement xe_DWHZ_X = (System.Xml.XmlElement)xn_DWHZ_X;
                    // Example: a 单价-机械费 PRICE of 30 from the loop above plus one matching child
                    // here with PRICE 20 give 50 in the fourth column and add 50 to HJ_JE_ZYCLF.
                    if (xe_DWHZ_X.GetAttribute("RATENAME") == "分项工程量清单费")
                    {
                        zyclf_and_lxclf = zyclf_and_lxclf + Convert.ToDecimal(xe_DWHZ_X.GetAttribute("PRICE") == "" ? "0" : xe_DWHZ_X.GetAttribute("PRICE"));
                        HJ_JE_ZYCLF = HJ_JE_ZYCLF + Convert.ToDecimal(xe_DWHZ_X.GetAttribute("PRICE") == "" ? "0" : xe_DWHZ_X.GetAttribute("PRICE"));
                    }

                }


                // This call uses the default to-even midpoint rule, so 12.345 shows as 12.34,
                // while the later cells round away from zero and would show 12.35.
                pdfGenerate.AddToCell2_Right(Math.Round(zyclf_and_lxclf, 2).ToString(), 1, 1);
                //规费，税金
                System.Xml.XmlNodeList gf_and_sjl = xn1.SelectNodes("descendant::FYHZ[@NAME='规费']");//规费          
                foreach (System.Xml.XmlNode gf_and_sjn in gf_and_sjl)
                {
                    System.Xml.XmlElement gf_and_sjnxe = (System.Xml.XmlElement)gf_and_sjn;
                    // Because of the break, only the first 规费 entry with this RATENAME is used,
                    // and its price replaces gf_and_sj, which the tax loop below then extends.
                    if (gf_and_sjnxe.GetAttribute("RATENAME") == "单价-机械费")
                    {
                        gf_and_sj = Convert.ToDecimal(gf_and_sjnxe.GetAttribute("PRICE") == "" ? "0" : gf_and_sjnxe.GetAttribute("PRICE"));
                        HJ_JE_GFSJ = HJ_JE_GFSJ + gf_and_sj;
                        break;
                    }
                }

                // This loop adds the tax price to gf_and_sj, so the cell shows the fee and tax
                // prices together.
                System.Xml.XmlNodeList sjl_s = xn1.SelectNodes("descendant::FYHZ[@NAME='税金']");//税金
                foreach (System.Xml.XmlNode sjl_s_xn in sjl_s)
                {
                    System.Xml.XmlElement sjl_s_xn_xe = (System.Xml.XmlElement)sjl_s_xn;
                    if (sjl_s_xn_xe.GetAttribute("RATENAME") == "单价-机械费")
                    {
                        decimal sj = Convert.ToDecimal(sjl_s_xn_xe.GetAttribute("PRICE") == "" ? "0" : sjl_s_xn_xe.GetAttribute("PRICE"));
                        gf_and_sj += sj;
                        HJ_JE_GFSJ = HJ_JE_GFSJ + sj;
                        break;
                    }
                }

                pdfGenerate.AddToCell2_Right(Convert.ToDecimal(Math.Round(gf_and_sj, 2, MidpointRounding.AwayFromZero)).ToString(), 1, 1);//规费、税金
                // The sixth column repeats the unit's last 单价-材料费 price, and HJ_XJ totals every
                // such price; 10.005 rounds away from zero to 10.01.
                pdfGenerate.AddToCell2_Right(Convert.ToDecimal(Math.Round(JTQDF_CLF, 2, MidpointRounding.AwayFromZero)).ToString(), 1, 1);//小计
                no += 1;
            }

            //工程合计：
            

            pdfGenerate.AddToCell2("合计", 1, 2);
            pdfGenerate.AddToCell2_Right(Math.Round(HJ_JE_RCLJXGLIR, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);
            pdfGenerate.AddToCell2_Right(Math.Round(HJ_JE_ZYCLF, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);
            pdfGenerate.AddToCell2_Right(Math.Round(HJ_JE_GFSJ, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);
            pdfGenerate.AddToCell2_Right(Math.Round(HJ_XJ, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);


            // The table goes into the chapter only after every unit row and the totals are in
            // place, and the chapter is then passed on with true.
            pdfGenerate.AddInChapter(pdfPTable_1, chap3);
            pdfGenerate.AddInChapter(chap3, true);
        }

    }
}
