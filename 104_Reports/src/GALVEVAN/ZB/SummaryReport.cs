/*
 * Builds the 单位工程划分 chapter: a heading, the project name from globalCache, and a six-column table
 * with one row for each node under /单位工程划分, followed by a closing total row. For each unit the
 * loop reads several child groups: the 初设审批 children for construction, supervision and other-cost
 * amounts, the 批复 children for further other costs, and the first other-cost entry of the contract
 * and change material lists. It prints the per-unit values and adds them into running totals. The
 * totals row is written after the loop, once every unit has been processed.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace GALVEVAN.ZB
{
    /// <summary>
    /// 电子标书编写类
    /// </summary>
    public class SummaryReport
    {
        /// <summary>
        /// The last three header columns are a nested three-column table whose first cell spans all
        /// three columns as a caption. That nested table is added as one cell spanning three
        /// columns, which gives six columns overall.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("STSONG", 10, Font.BOLD);
            float[] col_width = { 1f, 5f, 3f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, col_width);
            table.HeaderRows = 1;
            //表头
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("单位工程");
            pdfGenerate.AddToCell2("初设批复");
            col_width = new float[] { 2f, 2f, 2f };
            PdfPTable table1 = pdfGenerate.CreatePDFTable(col_width);
            table1.AddCell(pdfGenerate.CreateCell2("概预算（万元）", 1, 3));
            table1.AddCell(pdfGenerate.CreateCell2("施工"));
            table1.AddCell(pdfGenerate.CreateCell2("监理"));
            table1.AddCell(pdfGenerate.CreateCell2("其它"));

            pdfGenerate.AddToCell2(table1, 1, 3);

            return table;
        }

        public static void WriteDwhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

            decimal decTemp = 0;
            // decTmpZC, decTmpSG, decTmpJL and decTemp are reset for each unit.
            decimal decTmpSG = 0, decTmpJL = 0, decTmpZC = 0;
            // These totals build up across all units and are used only in the final row.
            decimal decTotalSG = 0, decTotalJL = 0, decTotalZC = 0, decTotalJE = 0;  //施工监理其它费用合计

            Chapter chapter;
            chapter = pdfGenerate.CreateChapter("单位工程划分");
            pdfGenerate.SetFont("STSONG", 16, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "单位工程划分"), chapter);

            pdfGenerate.SetFont("STSONG", 12, Font.BOLD);
            Phrase p = pdfGenerate.CreatePhrase("单位工程名称：");
            pdfGenerate.SetFont("STSONG", 12);
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            Phrase PhraseXMMC = pdfGenerate.AddChunk(p, chunk);

            pdfGenerate.AddInChapter(PhraseXMMC, chapter);
            PdfPTable table = CreateTable(pdfGenerate);

            pdfGenerate.SetFont("STSONG", 10);
            XmlNodeList xnl = globalCache.ReadNodes("/单位工程划分");
            int i = 1;
            foreach (XmlNode n in xnl)
            {
                XmlElement xeDwgc = (XmlElement)n;
                pdfGenerate.AddToCell2(i.ToString());
                pdfGenerate.AddToCell2_Left(xeDwgc.GetAttribute("dwgcmc"), 1, 1);

                decTmpZC = 0; decTmpSG = 0; decTmpJL = 0; decTemp = 0;
                XmlNode xn_cls_xt = n.SelectSingleNode("初设审批");
                // SelectSingleNode returns null when a unit has no 初设审批 child, and reading
                // ChildNodes then throws. Each child must also be an element, or the cast fails.
                foreach (XmlNode n_cs in xn_cls_xt.ChildNodes)
                {
                    XmlElement xe_cs = (XmlElement)n_cs;
                    // A matching 施工费 or 监理费 child replaces the unit value while the total adds it.
                    // With two 施工费 children of 10 and 4, the cell shows 4 but decTotalSG grows by
                    // 14.
                    if (xe_cs.GetAttribute("lbmc") == "施工费")
                    {
                        decTmpSG = Convert.ToDecimal(xe_cs.GetAttribute("yhhzbjeno") == "" ? "0" : xe_cs.GetAttribute("yhhzbjeno"));
                        decTotalSG += decTmpSG;
                    }
                    else if (xe_cs.GetAttribute("lbmc") == "监理费")
                    {
                        decTmpJL = Convert.ToDecimal(xe_cs.GetAttribute("yhhzbjeno") == "" ? "0" : xe_cs.GetAttribute("yhhzbjeno"));
                        decTotalJL += decTmpJL;
                    }
                    else if (xe_cs.GetAttribute("lbmc") == "综合其它费用")
                    {
                        // Other costs accumulate with +=, and here they come from bgsjeno rather
                        // than yhhzbjeno. An empty attribute counts as 0.
                        decTmpZC += Convert.ToDecimal(xe_cs.GetAttribute("bgsjeno") == "" ? "0" : xe_cs.GetAttribute("bgsjeno"));
                        decTotalZC += Convert.ToDecimal(xe_cs.GetAttribute("bgsjeno") == "" ? "0" : xe_cs.GetAttribute("bgsjeno"));
                    }

                }
                // This cell is written without rounding, unlike the other amount cells.
                pdfGenerate.AddToCell2_Right(decTmpSG.ToString(), 1, 1);

                //---总计计算---//
                XmlNode xn_shen = n.SelectSingleNode("批复");
                foreach (XmlNode n_shen in xn_shen.ChildNodes)
                {
                    XmlElement xe_shen = (XmlElement)n_shen;
                    if (xe_shen.GetAttribute("lbmc") == "综合其它费用")
                    {
                        decTmpZC += Convert.ToDecimal((xe_shen.GetAttribute("yhhzbjeno") == "") ? "0" : xe_shen.GetAttribute("yhhzbjeno"));
                        decTotalZC += Convert.ToDecimal((xe_shen.GetAttribute("yhhzbjeno") == "") ? "0" : xe_shen.GetAttribute("yhhzbjeno"));
                    }
                }

                // This cell combines the 初设审批 and 批复 other-cost amounts. For example, 3.5 plus
                // 1.125 gives 4.625, which Math.Round on a decimal rounds half to even and prints
                // as 4.62.
                pdfGenerate.AddToCell2_Right((Math.Round(decTmpZC, 2)).ToString(), 1, 1);


                XmlNodeList xn_List;
                xn_List = n.SelectNodes("合同备工备料");
                // Because of the break, only the first matching other-cost entry in each list
                // counts. For example, contract 12.5 and change 3.25 give a decTemp of 15.75, and
                // both amounts also go into decTotalJE.
                foreach (XmlNode ny in xn_List)
                {
                    XmlElement xey = (XmlElement)ny;
                    if (xey.GetAttribute("lbmc") == "综合其它费用")
                    {
                        decTemp = Convert.ToDecimal(xey.GetAttribute("yhhzbjeno") == "" ? "0" : xey.GetAttribute("yhhzbjeno"));
                        decTotalJE += decTemp;
                        break;
                    }
                }
                xn_List = n.SelectNodes("变更备工备料");
                foreach (XmlNode ny in xn_List)
                {
                    XmlElement xey = (XmlElement)ny;
                    if (xey.GetAttribute("lbmc") == "综合其它费用")
                    {
                        decimal decBG = Convert.ToDecimal(xey.GetAttribute("yhhzbjeno") == "" ? "0" : xey.GetAttribute("yhhzbjeno"));
                        decTemp += decBG;
                        decTotalJE += decBG;
                        break;
                    }
                }
                // This cell shows decTemp, the sum of the contract and change items.
                pdfGenerate.AddToCell2_Right((Math.Round(decTemp, 2)).ToString(), 1, 1);
                pdfGenerate.AddToCell2_Right((Math.Round(decTmpJL, 2)).ToString(), 1, 1);
                i++;
            }

            // The 总计 label spans two columns so the four totals line up under the four amount
            // columns of the rows above.
            pdfGenerate.AddToCell2("总计", 1, 2);
            pdfGenerate.AddToCell2_Right((Math.Round(decTotalSG, 2)).ToString(), 1, 1);
            pdfGenerate.AddToCell2_Right((Math.Round(decTotalZC, 2)).ToString(), 1, 1);
            pdfGenerate.AddToCell2_Right((Math.Round(decTotalJE, 2)).ToString(), 1, 1);
            pdfGenerate.AddToCell2_Right((Math.Round(decTotalJL, 2)).ToString(), 1, 1);

            pdfGenerate.AddInChapter(table, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }
    }
}
