/*
 * Builds a three-column PDF table of other project items, ending with a rounded total row. Each
 * WriteQtxm opens a titled section, writes the unit-project line and takes a bold header row from
 * CreateTable. It then turns every element under the selected qtxm nodes into a row of number,
 * name and amount. The running sum counts only items whose itemtype has no dot, and the last row
 * shows that sum. QtxmReportTwo uses the same query, title and layout as QtxmReportOne.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace TB
{
    public class QtxmReportOne
    {
        /// <summary>
        /// Three columns sized 1:4:2. The header row repeats on each page and is written in bold,
        /// which WriteQtxm then replaces with the regular font.
        /// </summary>
        static PdfPTable CreateTable(PDFGenerate o)
        {
            o.SetFont("宋体", 9, Font.BOLD);
            float[] Widths = new float[3] { 1, 4, 2 };
            PdfPTable t = o.CreatePDFTable(3, Widths);
            t.HeaderRows = 1;
            o.AddToCell2("序号"); o.AddToCell2("名称");
            o.AddToCell2("预算金额（元）"); return t;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteQtxm(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section _section1 = pdfGenerate.CreateSection("其他项目清单表（1项）"/*章名*/, 1, globalCache.chap/*章*/);
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "其他项目清单表（1项）"), _section1);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase_ = pdfGenerate.CreatePhrase("单位工程名称：");
            Chunk chunk_ = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "          " + globalCache.strDwgcBH + "          ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase_, chunk_), _section1);

            PdfPTable table_ = CreateTable(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9);
            #region 导入数据
            XmlNodeList nodelist = globalCache.doc_temp.SelectNodes("ZTBFile/ProjectInfo/Project//PriceFile/gljdw[@Qtxm_ID='sdw']//QtxmInfo/qtxm[@itemtype='sdw']//*");
            decimal d1jine = 0;

            for (int i = 0; i < nodelist.Count; i++)
            {
                XmlNode node = nodelist[i];
                XmlElement ele = (XmlElement)node;
                // Each element adds exactly three cells, which is one full row.
                pdfGenerate.AddToCell2(ele.GetAttribute("itemnum"));
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("itemname"), 1, 1);
                // An itemtype containing a dot, such as 2.1, is left out of the sum, while 2 is
                // counted. An empty itemdj counts as 0.
                if (ele.GetAttribute("itemtype").IndexOf(".") < 0)
                {
                    d1jine += System.Convert.ToDecimal(ele.GetAttribute("itemdj") == "" ? "0" : ele.GetAttribute("itemdj"));
                }

                // For these two itemtype values the amount cell stays blank, but the sum above has
                // already counted their itemdj, since their itemtype has no dot.
                if (ele.GetAttribute("itemtype") != "编制人" && ele.GetAttribute("itemtype") != "编制日期")
                {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("itemdj")), 1, 1);
                }
                else
                {
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
            }
            // Total row: a blank number, the label, and d1jine rounded to two places away from
            // zero, so 7.005 becomes 7.01.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合  计");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d1jine, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            #endregion
            // The finished table is added to the section before NewSectionPage is called.
            pdfGenerate.AddInSection(table_, _section1);
            pdfGenerate.NewSectionPage(_section1);
        }

    }


    /// <summary>
    /// Writes the same section as QtxmReportOne, with the same query, title, columns and total
    /// rule.
    /// </summary>
    public class QtxmReportTwo
    {
        static PdfPTable CreateTable(PDFGenerate o)
        {
            o.SetFont("宋体", 9, Font.BOLD);
            float[] Widths = new float[3] { 1, 4, 2 };
            PdfPTable t = o.CreatePDFTable(3, Widths);
            t.HeaderRows = 1;
            o.AddToCell2("序号"); o.AddToCell2("名称");
            o.AddToCell2("预算金额（元）"); return t;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteQtxm(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section _section1 = pdfGenerate.CreateSection("其他项目清单表（1项）"/*章名*/, 1, globalCache.chap/*章*/);
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "其他项目清单表（1项）"), _section1);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase_ = pdfGenerate.CreatePhrase("单位工程名称：");
            Chunk chunk_ = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "          " + globalCache.strDwgcBH + "          ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase_, chunk_), _section1);

            PdfPTable table_ = CreateTable(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9);
            #region 导入数据
            // Same selection as in QtxmReportOne; changing either query changes only that class's
            // report.
            XmlNodeList nodelist = globalCache.doc_temp.SelectNodes("ZTBFile/ProjectInfo/Project//PriceFile/gljdw[@Qtxm_ID='sdw']//QtxmInfo/qtxm[@itemtype='sdw']//*");
            decimal d1jine = 0;

            for (int i = 0; i < nodelist.Count; i++)
            {
                XmlNode node = nodelist[i];
                XmlElement ele = (XmlElement)node;
                pdfGenerate.AddToCell2(ele.GetAttribute("itemnum"));
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("itemname"), 1, 1);
                // Itemtype values without a dot feed the total, so 3 is counted but 3.1 is not.
                if (ele.GetAttribute("itemtype").IndexOf(".") < 0)
                {
                    d1jine += System.Convert.ToDecimal(ele.GetAttribute("itemdj") == "" ? "0" : ele.GetAttribute("itemdj"));
                }

                if (ele.GetAttribute("itemtype") != "编制人" && ele.GetAttribute("itemtype") != "编制日期")
                {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("itemdj")), 1, 1);
                }
                else
                {
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
            }
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合  计");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d1jine, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            #endregion
            pdfGenerate.AddInSection(table_, _section1);
            pdfGenerate.NewSectionPage(_section1);
        }

    }
}
