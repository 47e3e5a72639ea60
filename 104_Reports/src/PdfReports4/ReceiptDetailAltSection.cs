/*
 * Builds the 人工清单报价表 section of the PDF: a level-1 section under globalCache.chap with a title,
 * the unit project name, and a six-column table. CreateHeaders sets up the table and its header
 * row. WriteCbrJgzs then appends one row per RGQDBJITEM node, followed by two identical total
 * rows. Cells are added through pdfGenerate without naming a table, so the body cells rely on the
 * table built in CreateHeaders being the current one and must come after it.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;
using PdfWriterDialog;

namespace PdfReports4
{
    public class ReceiptDetailAltSection
    {
        private const string FontName = "STSONG";

        #region 生成 人工清单报价表
        /// <summary > 创建 人工清单报价表 表格头 </summary>
        private static PdfPTable CreateHeaders(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(FontName, 9);

            // Relative widths add up to 13, so the name column gets 4/13 of the table width and
            // each of the last four columns gets 2/13.
            float[] aWidths = { 1f, 4f, 2f, 2f, 2f, 2f };

            PdfPTable headerTable = pdfGenerate.CreatePDFTable(6, aWidths);
            // iTextSharp repeats this first row at the top of every page the table spans.
            headerTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("Header01");
            pdfGenerate.AddToCell2("Header02");
            pdfGenerate.AddToCell2("Header03");
            pdfGenerate.AddToCell2("Header04");
            pdfGenerate.AddToCell2("Header05");

            pdfGenerate.AddToCell2("合计");

            return headerTable;


        }

        /// <summary > 写 人工清单报价表 </summary>
        public static void WriteCbrJgzs(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // Level 1 places the section directly under the chapter held in globalCache.chap.
            Section cProjectInfoSection = pdfGenerate.CreateSection("人工清单报价表", 1, globalCache.chap);
            //标题 
            pdfGenerate.SetFont(FontName, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "人工清单报价表"), cProjectInfoSection);

            //书写单位工程
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ("1:" + "单位工程名称：")), cProjectInfoSection);


            // The font is state on pdfGenerate, so it drops back to 9 point here for everything
            // after the 18-point title.
            pdfGenerate.SetFont(FontName, 9);
            Phrase titlePhrase = pdfGenerate.CreatePhrase("单位工程名称: ");
            Chunk cTenderProjectName = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(titlePhrase, cTenderProjectName), cProjectInfoSection);

            //创建表头 
            PdfPTable table = CreateHeaders(pdfGenerate);

            // Only bz1 is summed; bz2 and bz3 are shown per row but never totalled.
            decimal totalMoney = 0;
            int ii = 1;
            XmlNodeList sectionList4 = globalCache.ReadNodes("/Document/DataItems/RGQDBJSECTION/RGQDBJITEM");
            for (int i = 0; i < sectionList4.Count; i++)
            {
                XmlNode node4 = sectionList4[i];
                XmlElement item4 = (XmlElement)node4;

                // ii starts at 1, so each row number equals i + 1.
                pdfGenerate.AddToCell2((ii++).ToString());
                pdfGenerate.AddToCell2(
                    item4.GetAttribute("TreeCode") + "." + item4.GetAttribute("ItemName"),
                         Element.ALIGN_LEFT, "BLACK", 1, 1);


                // An empty or absent bz1 counts as 0. Any other text must parse as a decimal, or
                // Convert.ToDecimal throws and the section is not finished. For example, bz1
                // values "" and "12.5" add 0 and then 12.5.
                decimal price = Convert.ToDecimal(item4.GetAttribute("bz1") == "" ? "0" : item4.GetAttribute("bz1"));
                totalMoney += price;

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item4.GetAttribute("bz1")), 1, 1);




                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item4.GetAttribute("bz2")), 1, 1);


                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item4.GetAttribute("bz3")), 1, 1);




                pdfGenerate.AddToCell2_Left((item4.GetAttribute("bz5")), 1, 1);




            }

            // The twelve footer cells fill exactly two six-column rows, each laid out as blank,
            // 合计, total and three blanks.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            // Shows the bz1 sum; for example, 0.25 plus 0.25 gives 0.5.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(totalMoney.ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // This blank opens the second total row; without it, 合计 and the total would shift one
            // column left.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            // ConvertJE receives the accumulated total here.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(totalMoney.ToString()).ToString(), 1, 1);

            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The table is placed in the section only after all its cells have been added.
            pdfGenerate.AddInSection(table, cProjectInfoSection);
            pdfGenerate.NewSectionPage(cProjectInfoSection);

        }
        #endregion
    }
}
