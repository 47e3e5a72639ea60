/*
 * Builds a PDF chapter whose six-column table has one row per unit node from the global cache.
 * Each row's amounts are worked out by scanning that unit's child elements, and four running
 * decimal totals feed a final totals row. WriteDwhz sets up the chapter and title, calls
 * CreateHeaderTable, then adds each row's six cells in column order through the shared
 * PDFGenerate. Empty attributes are swapped for a fallback resource string before conversion. Most
 * amounts are rounded to two places, away from zero.
 */
using System;
using System.Text;
using System.Xml;
using iTextSharp.text;
using System.Data;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;

namespace PdfReports
{
    /** 
     * 报价文件
     */
    public class UnitSummaryReport
    { 
        /// <summary>
        /// 创建表头
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]       private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            //还要创建表头。
            o.SetFont(StringResources.StringTable.GetString(0), 9);
            // Relative widths 1:5:3:2:2:2 (total 15). The last three amount columns are narrower
            // than the third.
            float[] widths = new float[] { 1f, 5f, 3f, 2f, 2f ,2f };
            PdfPTable hTable = o.CreatePDFTable(6, widths);
            hTable.HeaderRows = 1;
            o.AddToCell2(StringResources.StringTable.GetString(8));
            o.AddToCell2(StringResources.StringTable.GetString(134804));
            o.AddToCell2(StringResources.StringTable.GetString(330));

            widths = new float[] { 2f, 2f, 2f };
            PdfPTable tbl = o.CreatePDFTable(widths);
            tbl.AddCell(o.CreateCell2(StringResources.StringTable.GetString(135040), 1, 3));
            tbl.AddCell(o.CreateCell2(StringResources.StringTable.GetString(9108)));
            tbl.AddCell(o.CreateCell2(StringResources.StringTable.GetString(135056)));
            tbl.AddCell(o.CreateCell2(StringResources.StringTable.GetString(134696)));
            o.AddToCell2(tbl, 1, 3);
            return hTable;
        }


        /// <summary>
        /// 生成单位汇总
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]       public static void WriteDwhz(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            //绘制报价汇总
            Chapter cp5 = pdfGenerate.CreateChapter(StringResources.StringTable.GetString(134894));
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1,StringResources.StringTable.GetString(134894)), cp5);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            if (globalCache.DQInfo.ToLower() != StringResources.StringTable.GetString(135164))
            {
                Phrase p = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(216));
                Chunk c = pdfGenerate.CreateChunk(globalCache.strXMMC);
                pdfGenerate.AddInChapter(pdfGenerate.AddChunk(p, c), cp5);
            }
            else
            {
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(130074)), cp5);
            }
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            // Here i is incremented at the end of the loop body rather than inline as the cell is
            // written.
            int i = 1;
            XmlNodeList nodes = globalCache.ReadNodes(StringResources.StringTable.GetString(84668));
            // One running total per amount column. They are decimals, so repeated sums do not pick
            // up binary rounding error.
            decimal totalSingleNum = 0;
            decimal totalDXNum = 0;
            decimal totalRMBObj = 0;//人民币
            decimal totalDQ = 0;
            foreach (XmlNode oo in nodes)
            {
                XmlElement el = (XmlElement)oo;
                pdfGenerate.AddToCell2((i).ToString());
                pdfGenerate.AddToCell2_Left(el.GetAttribute(StringResources.StringTable.GetString(8806)), 1, 1);//单位名称
                XmlNode priceBQ = oo.SelectSingleNode(StringResources.StringTable.GetString(134920));
                // The per-unit values are reset for each unit, so a unit with no matching children
                // shows 0.
                decimal dbSingleNum = 0;
                decimal rmbObj = 0;
                decimal baojiaDqNum = 0;
                foreach (XmlNode item in priceBQ.ChildNodes)
                {
                    XmlElement eee = (XmlElement)item;
                    // rmbObj is assigned, not added to, so with several matching children the row
                    // shows only the last one while the total adds them all. For example, values
                    // 100 then 50 show 50 in the row but add 150 to totalRMBObj.
                    if (eee.GetAttribute(StringResources.StringTable.GetString(8656)) == StringResources.StringTable.GetString(11814))
                    {
                        rmbObj = Convert.ToDecimal(eee.GetAttribute(StringResources.StringTable.GetString(2632)) == "" ? StringResources.StringTable.GetString(408) : eee.GetAttribute(StringResources.StringTable.GetString(2632)));
                        totalRMBObj += rmbObj;
                    }
                    // This check is separate from the one above, and the else-if below depends
                    // only on this check.
                    if (eee.GetAttribute(StringResources.StringTable.GetString(8656)) == StringResources.StringTable.GetString(10206))
                    {
                        baojiaDqNum = Convert.ToDecimal(eee.GetAttribute(StringResources.StringTable.GetString(2632)) == "" ? StringResources.StringTable.GetString(408) : eee.GetAttribute(StringResources.StringTable.GetString(2632)));
                        totalDQ += baojiaDqNum;
                    }
                    else if (eee.GetAttribute(StringResources.StringTable.GetString(8656)) == StringResources.StringTable.GetString(1734) || eee.GetAttribute(StringResources.StringTable.GetString(8656)) == StringResources.StringTable.GetString(8848))
                    {
                        dbSingleNum += Convert.ToDecimal(eee.GetAttribute(StringResources.StringTable.GetString(9236)) == "" ? StringResources.StringTable.GetString(408) : eee.GetAttribute(StringResources.StringTable.GetString(9236)));
                        // The total re-reads the same attribute instead of using dbSingleNum, so
                        // it equals the sum of every unit's contributions.
                        totalSingleNum += Convert.ToDecimal(eee.GetAttribute(StringResources.StringTable.GetString(9236)) == "" ? StringResources.StringTable.GetString(408) : eee.GetAttribute(StringResources.StringTable.GetString(9236)));

                    }
                }
                // This amount is written unrounded, while the other columns are rounded first.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rmbObj.ToString()), 1, 1);

                // A second child list adds more into the same dbSingleNum under a different type
                // attribute. For example, 300 from the first list plus 20.5 here gives 320.5
                // before rounding.
                priceBQ = oo.SelectSingleNode(StringResources.StringTable.GetString(134932));
                foreach (XmlNode item in priceBQ.ChildNodes)
                {
                    XmlElement eee = (XmlElement)item;
                    if (eee.GetAttribute(StringResources.StringTable.GetString(1722)) == StringResources.StringTable.GetString(134610))
                    {
                        dbSingleNum += Convert.ToDecimal(eee.GetAttribute(StringResources.StringTable.GetString(2632)) == "" ? StringResources.StringTable.GetString(408) : eee.GetAttribute(StringResources.StringTable.GetString(2632)));
                        totalSingleNum += Convert.ToDecimal(eee.GetAttribute(StringResources.StringTable.GetString(2632)) == "" ? StringResources.StringTable.GetString(408) : eee.GetAttribute(StringResources.StringTable.GetString(2632)));

                    }
                }
                // AwayFromZero rounds 12.345 to 12.35, where the default banker's rounding would
                // give 12.34.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(dbSingleNum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                XmlNodeList xmlnode_dz = oo.SelectNodes(StringResources.StringTable.GetString(135186));
                decimal dz = 0;
                // Only the first matching child counts because of the break. If none match, dz
                // stays 0.
                foreach (XmlNode item in xmlnode_dz)
                {
                    XmlElement eee = (XmlElement)item;
                    if (eee.GetAttribute(StringResources.StringTable.GetString(1722)) == StringResources.StringTable.GetString(1734))
                    {
                        dz = Convert.ToDecimal(eee.GetAttribute(StringResources.StringTable.GetString(2632)) == "" ? StringResources.StringTable.GetString(408) : eee.GetAttribute(StringResources.StringTable.GetString(2632)));
                        totalDXNum += dz;
                        break;
                    }
                }
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dz.ToString()), 1, 1);
                // baojiaDqNum comes from the first child scan but is written last, giving the
                // column order rmbObj, dbSingleNum, dz, baojiaDqNum.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(baojiaDqNum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                i++;
            }
            // The totals label spans the serial and name columns, and the four running totals
            // follow, each rounded here.
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(3980), 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(totalRMBObj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(totalSingleNum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(totalDXNum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(totalDQ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // Unlike the item summary, the table is added with AddInChapter, not AddInSection.
            pdfGenerate.AddInChapter(table, cp5);
            pdfGenerate.AddInChapter(cp5, true);

        }
    }
}
