/*
 * Writes appendix 4, a shift-machine consumption analysis, as a section of the chapter in
 * globalCache.chap, with a title, the bid-section line and a six-column table. One row is written
 * per zCbrfjTemp record, followed by an other-fee row and a total row. The total sums the records'
 * R values plus the single other-fee value read from the zCbrJgzsTemp record. Cells are added
 * strictly in column order through pdfGenerate, six per row, after CreateTable has built the
 * header.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
 

namespace PdfReports2
{
    public class BudgetSummaryWriter
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("仿宋_GB2312", 9);
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f };//设置列宽
            PdfPTable t = pdfGenerate.CreatePDFTable(6, widths);
            // The first row of six labels becomes the header that repeats on each page the table
            // spans.
            t.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("费用名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("合价");
            pdfGenerate.AddToCell2("备注");
            return t;
        }

        /// <summary>
        /// 附录4 单位（子单位、分部、分项）工程施工台班机消耗量分析表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCbrJgzs(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            #region 创建章节
            Section s_Info = pdfGenerate.CreateSection("附录4 单位（子单位、分部、分项）工程施工台班机消耗量分析表", 1, globalCache.chap); ;
            pdfGenerate.SetFont("仿宋_GB2312", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "附录4 单位（子单位、分部、分项）工程施工台班机消耗量分析表"), s_Info);
            pdfGenerate.SetFont("仿宋_GB2312", 9);

            Phrase para1 = pdfGenerate.CreatePhrase("标段（项目）名称：");
            Chunk Pass = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(para1, Pass), s_Info);

            PdfPTable t = CreateTable(pdfGenerate);
            decimal allJE = 0;
            // The other fee comes from one zCbrJgzsTemp record, read once; an empty value counts
            // as 0.
            string otherFee = globalCache.ReadNode("zCbrJgzsTemp").Attributes["其他费用"].Value;
            // Convert.ToDecimal throws a FormatException on non-numeric text, and a missing 其他费用
            // attribute makes the indexer return null, so the .Value read above throws before this
            // line.
            decimal otherJE = Convert.ToDecimal(otherFee == "" ? "0" : otherFee);
            int i = 1;
            XmlNodeList fjllist = globalCache.doc_temp.SelectNodes("Enity[@E_TYPE='zCbrfjTemp']");
            for (int id = 0; id < fjllist.Count; id++)
            {
                System.Xml.XmlNode node = fjllist[id];
                System.Xml.XmlElement e = (XmlElement)node;          
                pdfGenerate.AddToCell2((i++).ToString());
                pdfGenerate.AddToCell2_Left(e.GetAttribute("BH") + "  " + e.GetAttribute("MC"), 1, 1);
                // R is added to the total as a decimal, with a blank counting as 0, and the same
                // raw R is shown in the third column, so the total row sums that column.
                allJE = allJE + Convert.ToDecimal(e.GetAttribute("R") == "" ? "0" : e.GetAttribute("R"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("R")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("Q")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("JE")), 1, 1);
                pdfGenerate.AddToCell2_Left("", 1, 1);
            };
            // otherJE is read before the loop, so with no records the other-fee row shows the stored fee.
            allJE = allJE + otherJE;
            // The other-fee row and the total row each add six cells with the amount third, so
            // they stay aligned with the header.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("其他费用");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(otherJE.ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            // Only the total is rounded, to two places away from zero: R values 10.5 and 2.255
            // with an other fee of 1 give allJE 13.755, rounded to 13.76 before ConvertJE.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(allJE, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(t, s_Info);
            #endregion
            #region 结束
            pdfGenerate.NewSectionPage(s_Info);
            #endregion
        }




    }
}
