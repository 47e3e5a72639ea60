/*
 * Writes one PDF section with an eight-column table that groups items read from
 * globalCache.doc_temp. WriteJrg opens the section with a heading and a label line and gets the
 * header row from CreateXTableTitle. For each group node it then writes a group row, one row per
 * child element and a subtotal row. A local running sum over the children's amounts feeds the
 * grand total row, and then the table is added and a new section page is started.
 */
using System;
using System.Text;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.Data;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;


namespace PdfReports
{
    public class SummaryReport3
    {
        #region 【生成表格标题行 - CreateXTableTitle】
        /// <summary>
        /// The header has six plain cells plus a nested two-column table placed across the last two
        /// columns. The nested table's first cell spans both of its columns, and the other two
        /// cells sit side by side below it, giving a two-level heading. Six plus two makes the
        /// eight cells that each row below fills. The widths 1:4:2:2:2:2:2:2 sum to 17, so the
        /// second column gets 4/17 of the width.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateXTableTitle(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            float[] columnWidth = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(8, columnWidth);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(133356));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(1608));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(52));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(133364));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(144192));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(144204));
            columnWidth = new float[] { 2f, 2f };
            PdfPTable table1 = pdfGenerate.CreatePDFTable(columnWidth);
            table1.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(132332), 1, 2));
            table1.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(144224)));
            table1.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(144232)));
            pdfGenerate.AddToCell2(table1, 1, 2);
            return table;
        }
        #endregion
        #region 【生成其他项目清单汇总表 - WriteJrg】
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteJrg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            #region 生成章
            Section mainsection = pdfGenerate.CreateSection(StringResources.StringTable.GetString(144240), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(144240)), mainsection);
            #endregion
            #region 生成招标单位
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(134));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), mainsection);
            #endregion
            #region 生成其他项目清单汇总表
            PdfPTable table = CreateXTableTitle(pdfGenerate);


            // Each node returned by query entry 144262 is one group. Its group row fills all eight
            // cells: code, name, four blanks, the group amount (entry 133130) and a blank.
            XmlNodeList list = globalCache.doc_temp.SelectNodes(StringResources.StringTable.GetString(144262));
            // The sum is local, so each call starts from zero. It adds only the child amounts
            // (entry 132332) and never the group amounts printed in the subtotal rows, so the
            // grand total agrees with those subtotals only when each group amount equals its
            // children's sum.
            decimal qdsum = 0;
            for (int i = 0; i < list.Count; i++)
            {
                XmlNode node = list[i];
                XmlElement ele = (XmlElement)node;
                pdfGenerate.AddToCell2(ele.GetAttribute(StringResources.StringTable.GetString(8)));
                pdfGenerate.AddToCell2_Left(ele.GetAttribute(StringResources.StringTable.GetString(2370)), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute(StringResources.StringTable.GetString(133130))), 1, 1);
                pdfGenerate.AddToCell2("");
                foreach (XmlNode childNode in ele.ChildNodes)
                {
                    // Every child node of a group must be an element, because the direct cast
                    // throws InvalidCastException on a text or comment child. An empty amount
                    // becomes entry 2130 before Convert.ToDecimal, which throws FormatException
                    // for any value that does not parse.
                    XmlElement childEle = (XmlElement)childNode;
                    qdsum += Convert.ToDecimal(childEle.GetAttribute(StringResources.StringTable.GetString(132332)) == "" ? StringResources.StringTable.GetString(2130) : childEle.GetAttribute(StringResources.StringTable.GetString(132332)));
                    pdfGenerate.AddToCell2(childEle.GetAttribute(StringResources.StringTable.GetString(8)));
                    pdfGenerate.AddToCell2_Left(childEle.GetAttribute(StringResources.StringTable.GetString(2370)), 1, 1);
                    pdfGenerate.AddToCell2(childEle.GetAttribute(StringResources.StringTable.GetString(52)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childEle.GetAttribute(StringResources.StringTable.GetString(74))), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childEle.GetAttribute(StringResources.StringTable.GetString(5264))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childEle.GetAttribute(StringResources.StringTable.GetString(132332))), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
                // The subtotal row puts the group name plus entry 2590 across six columns, then
                // the group amount and a blank, giving 6 + 1 + 1 = 8 cells.
                pdfGenerate.AddToCell2(ele.GetAttribute(StringResources.StringTable.GetString(2370)) + StringResources.StringTable.GetString(2590), 1, 6);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute(StringResources.StringTable.GetString(133130))), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
            }
            // The grand total uses the same layout as the subtotal rows and is rounded half away
            // from zero to two places, so 3.005 becomes 3.01.
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(144304), 1, 6);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qdsum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddInSection(table, mainsection);
            pdfGenerate.NewSectionPage(mainsection);
            #endregion
        }
        #endregion
    }
}
