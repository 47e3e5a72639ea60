/*
 * Builds the 单体一览表 chapter of a PDF report. WriteDxhz adds a title and the project name, takes a
 * five-column table from WriteHeader, writes three rows for each selected unit and one totals row,
 * then places the table in the chapter. Amounts come from 费用项目 elements under each unit's
 * children, with fee codes 01, 07 and 08 summed separately, plus each child's 工器具及生产家具购置费用
 * attribute. Every cell is written through the shared PDFGenerate without naming a table, so the
 * order of calls decides which column each value lands in.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace TB
{
    /// <summary>
    /// 单体一览表
    /// </summary>
    public class DxhzReport
    {
        #region 写入单体一览表
        #region 写入表头
        /// <summary>
        /// 创建表头
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private static PdfPTable WriteHeader(PDFGenerate o)
        {
            o.SetFont("simsun", 9f, 1);
            float[] cw = new float[] { 1f, 5f, 3f, 3f, 3f };
            PdfPTable t = o.CreatePDFTable(5, cw);
            // iTextSharp repeats this first row at the top of every page the table continues onto.
            t.HeaderRows = 1;

            o.AddToCell2("序号");
            o.AddToCell2("单体名称");
            o.AddToCell2("投资金额（元）");

            cw = new float[] { 3f, 3f };
            PdfPTable t1 = o.CreatePDFTable(cw);

            // The nested table spans two columns: a top cell "其中" across both, then "政府投资"
            // and "不含税工程费用" beneath. That is 2 of the 5 columns; with 序号, name and amount
            // the row is full.
            t1.AddCell(o.CreateCell2("其中", 1, 2));
            t1.AddCell(o.CreateCell2("政府投资"));
            t1.AddCell(o.CreateCell2("不含税工程费用"));

            // Spanning two columns, the nested table completes the five-cell header row. Each body
            // row below also writes exactly five cells, and any other count would shift every
            // later value by a column.
            o.AddToCell2(t1, 1, 2);

            return t;
        }
        #endregion

        /// <summary>
        /// 写入单体一览表
        /// </summary>
        /// <param name="pdfGenerate">PDF生成类</param>
        /// <param name="globalCache">全局缓存类</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDxhz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Chapter c = pdfGenerate.CreateChapter("单体一览表");
            //写入标题
            pdfGenerate.SetFont("simsun", 18f, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "单体一览表"), c);
            //写入工程名称
            pdfGenerate.SetFont("simsun", 9f);
            Phrase p = pdfGenerate.CreatePhrase("工程名称：");
            Chunk c2 = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(p, c2), c);

            // WriteHeader left the font set with style argument 1, so the SetFont call after it
            // resets the font before the body cells.
            PdfPTable t = WriteHeader(pdfGenerate);

            //开始循环写入

            pdfGenerate.SetFont("simsun", 9f);
            // Only units whose 勾选 attribute equals the string "True" are listed. With none, the
            // table holds just the header and a totals row of zeros.
            XmlNodeList nl = globalCache.ReadNodes("/UserData/BaseData/单体设置/单体列表/单体[@勾选=\"True\"]");
            int i = 1;
            decimal totalJSGZHDZJ = 0;          //建设工程合计总价
            decimal totalZFTZ = 0;              //政府投资
            decimal totalBHS = 0;               //不含税工程费用
            foreach (XmlNode xn in nl)
            {
                XmlElement xe = (XmlElement)xn;
                decimal jsgzhdzj = 0;           //建设工程合计总价
                decimal zftz = 0;               //政府投资
                decimal bhs = 0;                //不含税工程费用
                decimal bhs_jsgzhdzj_91 = 0;    //工器具及生产家具购置费用

                // Each child is cast to XmlElement, so a unit must contain only element children.
                // GetAttribute gives "" for a missing attribute as well as an empty one, and both
                // count as 0.
                foreach (XmlNode xn1 in xn.ChildNodes)
                {
                    XmlElement xe1 = (XmlElement)xn1;
                    // Summed over every child, so children with 10 and 5 give 15.
                    // Convert.ToDecimal parses with the current culture and throws on other
                    // non-numeric text, which stops the whole chapter.
                    bhs_jsgzhdzj_91 += Convert.ToDecimal(xe1.GetAttribute("工器具及生产家具购置费用") == "" ? "0.00" : xe1.GetAttribute("工器具及生产家具购置费用"));
                    // Only direct 费用项目 children count. Codes other than 01, 07 and 08 are ignored,
                    // and repeated codes add up.
                    XmlNodeList nlf = xn1.SelectNodes("费用项目");
                    foreach (XmlNode xn2 in nlf)
                    {
                        XmlElement xe2 = (XmlElement)xn2;
                        if (xe2.GetAttribute("费用代码") == "01")
                        {
                            jsgzhdzj += Convert.ToDecimal(xe2.GetAttribute("费用金额") == "" ? "0.00" : xe2.GetAttribute("费用金额"));
                        }
                        else if (xe2.GetAttribute("费用代码") == "07")
                        {
                            zftz += Convert.ToDecimal(xe2.GetAttribute("费用金额") == "" ? "0.00" : xe2.GetAttribute("费用金额"));
                        }
                        else if (xe2.GetAttribute("费用代码") == "08")
                        {
                            bhs += Convert.ToDecimal(xe2.GetAttribute("费用金额") == "" ? "0.00" : xe2.GetAttribute("费用金额"));
                        }

                    }
                }

                // Writes three five-cell rows per unit. Row i shows construction plus 工器具, row i-1
                // shows construction alone, and row i-2 shows 工器具 alone with two blank cells. 政府投资
                // and 不含税工程费用 appear on both row i and row i-1.
                pdfGenerate.AddToCell2(i.ToString());
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("单体名称") + "投资金额（元）", 1, 1);
                // Rounded to two places with halves away from zero. For example, 01 items of
                // 100.004 and 50.003 plus 20 of 工器具 give 170.007, shown as 170.01.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((jsgzhdzj + bhs_jsgzhdzj_91), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((zftz), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((bhs), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2(i.ToString() + "-1");
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("单体名称") + "建设工程费用（元）", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((jsgzhdzj), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((zftz), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((bhs), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2(i.ToString() + "-2");
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("单体名称") + "工器具及生产家具购置费用（元）", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((bhs_jsgzhdzj_91), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);

                i++;
                // Totals add the unrounded values and are rounded once at the end. So two units of
                // 0.005 each show 0.01 on their rows, but the total is 0.01, not 0.02.
                totalJSGZHDZJ += jsgzhdzj + bhs_jsgzhdzj_91;
                totalZFTZ += zftz;
                totalBHS += bhs;

            }

            // The totals row keeps the five-cell shape, with 序号 left empty and 合计 in the name
            // column.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((totalJSGZHDZJ), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((totalZFTZ), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((totalBHS), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(t, c);
            //写入章
            pdfGenerate.AddInChapter(c, true);
        }
        #endregion
    }
}
