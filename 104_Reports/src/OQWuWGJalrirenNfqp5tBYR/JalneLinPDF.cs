/*
 * Builds a PDF section listing bid bond return records as an eight-column table. BuildChapter
 * opens a section under the shared chapter and writes a title and a reference line. It then
 * creates the header row through CreateTable1 and lets AddTableRows walk the children of the _row
 * node in document order. Each _cell or _subRow fills one table row through InserValue1 or
 * InserValue4. The row counter is passed by reference, so numbering stays continuous across nested
 * _subRow levels, and the table and chapter are added only when the _row node exists.
 */
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace OQWuWGJalrirenNfqp5tBYR
{
    /// <summary>
    /// 投标保证金退还信息PDF
    /// </summary>
    class JalneLinPDF
    {
        #region 靠后

        /// <summary>
        /// 创建表格及表头
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private static PdfPTable CreateTable1(Alvorio.ZTB.Core.PDFGenerate o)
        {
            // Header cells go in row 0, so the caller numbers data rows from 1. The widths are
            // relative: out of a total of 18, the section-name column gets 4/18 and the index
            // column 1/18.
            o.SetFont("simsun.ttf", 10F, 1);
            float[] widths = { 1, 3, 4, 2, 2, 2, 2, 2 };
            PdfPTable t1 = o.CreatePDFTable(8, widths);
            o.AddToCell2("序号", 0, 0, 1, 1, 1);
            o.AddToCell2("单位名称", 0, 1, 1, 1, 1);
            o.AddToCell2("标段名称", 0, 2, 1, 1, 1);
            o.AddToCell2("投标保证金（万元）", 0, 3, 1, 1, 1);
            o.AddToCell2("投标担保形式", 0, 4, 1, 1, 1);
            o.AddToCell2("是否有效", 0, 5, 1, 1, 1);
            o.AddToCell2("退还方式", 0, 6, 1, 1, 1);
            o.AddToCell2("退还时间", 0, 7, 1, 1, 1);
            return t1;
        }

        /// <summary>
        /// 填写_cell行
        /// </summary>
        /// <param name="o"></param>
        /// <param name="xn"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        private static void InserValue1(Alvorio.ZTB.Core.PDFGenerate o, XmlElement xn, int row)
        {
            // Columns follow the header order in CreateTable1. GetAttribute returns an empty
            // string for a missing attribute, so absent fields give blank cells rather than
            // errors.
            o.SetFont("simsun.ttf", 10F);
            o.AddToCell2(xn.GetAttribute("NIndex"), row, 0, 1, 1, 1, 1);
            o.AddToCell2(xn.GetAttribute("unitName"), row, 1, 1, 1, 1, 1);
            o.AddToCell2(xn.GetAttribute("sectionName"), row, 2, 1, 1, 0, 1);
            o.AddToCell2(xn.GetAttribute("bidMargin"), row, 3, 1, 1, 1, 1);
            o.AddToCell2(xn.GetAttribute("bidGuaranteeType"), row, 4, 1, 1, 1, 1);
            o.AddToCell2(PdfStringHelper.StrConvert(xn.GetAttribute("isValid")), row, 5, 1, 1, 2, 1);
            o.AddToCell2(PdfStringHelper.StrConvert(xn.GetAttribute("backType")), row, 6, 1, 1, 2, 1);
            string strBidMarginBackTime = "";
            // The return time falls back to returnBidMarginTime when bidMarginBackTime is missing
            // or empty; if both are absent, the cell is blank.
            if (string.IsNullOrEmpty(xn.GetAttribute("bidMarginBackTime")))
                strBidMarginBackTime = xn.GetAttribute("returnBidMarginTime");
            else
                strBidMarginBackTime = xn.GetAttribute("bidMarginBackTime");
            o.AddToCell2(strBidMarginBackTime, row, 7, 1, 1, 2, 1);
        }

        /// <summary>
        /// 填写_subRow行
        /// </summary>
        /// <param name="o"></param>
        /// <param name="xn"></param>
        /// <param name="row"></param>
        private static void InserValue4(Alvorio.ZTB.Core.PDFGenerate o, XmlElement xn, int row)
        {
            // Same column layout as InserValue1 but with the extra SetFont argument, and the
            // return time comes only from bidMarginBackTime, with no fallback.
            o.SetFont("simsun.ttf", 10F, 1);
            o.AddToCell2(xn.GetAttribute("NIndex"), row, 0, 1, 1, 1, 1);
            o.AddToCell2(xn.GetAttribute("unitName"), row, 1, 1, 1, 1, 1);
            o.AddToCell2(xn.GetAttribute("sectionName"), row, 2, 1, 1, 0, 1);
            o.AddToCell2(xn.GetAttribute("bidMargin"), row, 3, 1, 1, 1, 1);
            o.AddToCell2(xn.GetAttribute("bidGuaranteeType"), row, 4, 1, 1, 1, 1);
            o.AddToCell2(PdfStringHelper.StrConvert(xn.GetAttribute("isValid")), row, 5, 1, 1, 2, 1);
            o.AddToCell2(PdfStringHelper.StrConvert(xn.GetAttribute("backType")), row, 6, 1, 1, 2, 1);
            o.AddToCell2(xn.GetAttribute("bidMarginBackTime"), row, 7, 1, 1, 2, 1);
        }

        /// <summary>
        /// 生成投标保证金退还信息章节
        /// </summary>
        /// <param name="o"></param>
        /// <param name="s"></param>
        public static void BuildChapter(Alvorio.ZTB.Core.PDFGenerate o, GlobalCache s)
        {
            XmlNode xn;
            // t2 is the next table row to fill; it starts at 1 because row 0 holds the header.
            int t2 = 1;
            int nst = 50;

            Section secd = o.CreateSection(@"BiddingBackMarginInfo", 1, s.chap);

            o.SetFont("simsun.ttf", 16F, 1);
            o.AddInSection(o.CreateParagraph(1, "BiddingBackMarginInfo"), secd);

            o.SetFont("simsun.ttf", 12F, 1);
            Phrase p2 = o.CreatePhrase("完全按照招标文件附件“");
            o.SetFont("simsun.ttf", 12F);
            Chunk c1 = o.CreateChunk(s.strDwgcMC + "：" + s.strDwgcBH + "”");
            o.AddInSection(o.AddChunk(p2, c1), secd);

            PdfPTable t1 = CreateTable1(o);
            o.SetFont("simsun.ttf", 11F);

            // If the _row node is absent, neither the table nor the chapter is added here.
            xn = s.ReadNode(@"XmlData/BiddingBackMarginInfo/_row");
            if (xn != null)
            {
                AddTableRows(ref t2, ref nst, ref t1, ref secd, ref o, xn);
                o.AddInSection(t1, secd);
                o.AddInChapter(s.chap, true);
            }

        }

        /// <summary>
        /// 逐行填写表格，_subRow下的子节点继续填写
        /// </summary>
        /// <param name="row"></param>
        /// <param name="nst"></param>
        /// <param name="t1"></param>
        /// <param name="secd"></param>
        /// <param name="o"></param>
        /// <param name="xn"></param>
        protected static void AddTableRows(ref int row, ref int nst, ref PdfPTable t1, ref Section secd, ref Alvorio.ZTB.Core.PDFGenerate o, XmlNode xn)
        {
            // Nodes with other names, including text and comment nodes, are skipped. A _subRow
            // writes its own row and then recurses into its children, so for _cell, _subRow(_cell,
            // _cell), _cell the rows are 1, 2, 3, 4, 5.
            foreach (XmlNode xnc in xn.ChildNodes)
            {
                if (xnc.LocalName == "_cell")
                {
                    InserValue1(o, (xnc as XmlElement), row);
                    row++;
                }
                else if (xnc.LocalName == "_subRow")
                {
                    InserValue4(o, (xnc as XmlElement), row);
                    row++;
                    AddTableRows(ref row, ref nst, ref t1, ref secd, ref o, xnc);
                }
            }
        }

        #endregion
    }
}
