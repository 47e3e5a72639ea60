/*
 * Builds one PDF section that lists items read from globalCache.doc_temp in a five-column table,
 * followed by a total row. WriteGFSJ opens the section and writes a heading chosen by Jsfs and a
 * label line. It then calls CreateXTableTitle for the header row and recSWriteARow, which walks
 * the XML tree depth-first and writes one row per matching element. The two static fields carry
 * the running row number and the amount sum between WriteGFSJ and every recursive call. WriteGFSJ
 * resets them before the walk and reads the sum afterwards for the total row.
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
    public class ProjectFundReport
    {
        /// <summary>
        /// Next sequence number to print, shared by all recursive calls of recSWriteARow and reset
        /// to 1 by WriteGFSJ.
        /// </summary>
        static int recordnum = 1;
        //清单合计
        static decimal qdsum = 0;
        #region 【生成表格标题行 - CreateXTableTitle】
        /// <summary>
        /// Creates a 9-point, five-column table with relative widths 1:5:5:2:2, which sum to 15, so
        /// each of the two text columns gets a third of the width and the first column gets 1/15.
        /// The five title cells are written through pdfGenerate in column order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateXTableTitle(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0),9);
            float[] columnWidth = new float[] { 1f,5f, 5f, 2f,2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(5, columnWidth);
            // Marking the first row as a header makes iTextSharp repeat it at the top of every
            // page the table runs onto.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(8));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(1608));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(140500));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(144000));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(2280));
            return table;
        }
        #endregion
        #region 【生成预算费用-给付事件表单 - WriteGFSJ】
        /// <summary>
        /// Jsfs picks the heading: when it equals string-table entry 2130 one title is written, and
        /// any other value, null included, gets the other title. globalCache.chap supplies the
        /// chapter the section is created under.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteGFSJ(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string Jsfs)
        {
            #region 生成章
            Section mainsection = pdfGenerate.CreateSection(StringResources.StringTable.GetString(149866), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0),18,1);
            if (Jsfs == StringResources.StringTable.GetString(2130))
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,StringResources.StringTable.GetString(149888)), mainsection);
            else
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,StringResources.StringTable.GetString(149924)),mainsection);
            #endregion
            #region 生成招标单位
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0),9);
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(134));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.GetString(137546));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), mainsection);
            #endregion
            #region 生成预算费用给付事项表单
            PdfPTable table = CreateXTableTitle(pdfGenerate);
            // The static counters must be reset before the walk, or a second report in the same
            // process would continue numbering and summing from the previous one.
            recordnum = 1;
            qdsum = 0;
            // TbShow is the root whose descendants become rows, while ele is a separate node whose
            // attributes supply the rate for five of the six row types in recSWriteARow.
            XmlNode TbShow = globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.GetString(148974));
            XmlNode nodes = globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.GetString(149000));
            XmlElement ele = (XmlElement)nodes;
            recSWriteARow(pdfGenerate, globalCache, TbShow, ele);
            // In the total row the label spans four columns and the amount takes the fifth,
            // matching the five-column layout. qdsum is rounded half away from zero to two places,
            // so 12.345 becomes 12.35 before ConvertJE formats it.
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(5256), 1, 4); ;
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qdsum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1); ;
            pdfGenerate.AddInSection(table, mainsection);
            #endregion
            #region 新建页
            pdfGenerate.NewSectionPage(mainsection);
            #endregion
        }
        #endregion

        #region 【递归生成单价构成行 - recSWriteARow】
        /// <summary>
        /// Does a pre-order walk: each child of nodes matching query entry 142254 gets a row when
        /// its type attribute (entry 149026) equals one of six accepted values, and that child is
        /// then searched recursively whether or not it produced a row. So matching descendants of
        /// non-matching nodes still appear, in document order: a matching parent with one matching
        /// child yields rows numbered 1 and 2, parent first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void recSWriteARow(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalcache, XmlNode nodes, XmlElement ele)
        {
            foreach (XmlNode node in nodes.SelectNodes(StringResources.StringTable.GetString(142254)))
            {
                XmlElement cele = (XmlElement)node;
                if (cele.GetAttribute(StringResources.StringTable.GetString(149026)) == StringResources.StringTable.GetString(148786) || cele.GetAttribute(StringResources.StringTable.GetString(149026)) == StringResources.StringTable.GetString(148800)
                   || cele.GetAttribute(StringResources.StringTable.GetString(149026)) == StringResources.StringTable.GetString(148814) || cele.GetAttribute(StringResources.StringTable.GetString(149026)) == StringResources.StringTable.GetString(148828)
                   || cele.GetAttribute(StringResources.StringTable.GetString(149026)) == StringResources.StringTable.GetString(148842) || cele.GetAttribute(StringResources.StringTable.GetString(149026)) == StringResources.StringTable.GetString(148856))
                {
                    // The post-increment prints the current number and then advances it, so the
                    // first row shows 1.
                    pdfGenerate.AddToCell2((recordnum++).ToString());
                    pdfGenerate.AddToCell2_Left(cele.GetAttribute(StringResources.StringTable.GetString(149054)), 1, 1);
                    pdfGenerate.AddToCell2_Left(cele.GetAttribute(StringResources.StringTable.GetString(149038)), 1, 1);
                    // For the rate column, the first five types read a type-specific attribute
                    // from ele, so all rows of one type show the same rate. The remaining accepted
                    // type reads entry 140738 from the row element itself.
                    if (cele.GetAttribute(StringResources.StringTable.GetString(149026)) == StringResources.StringTable.GetString(148786))
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(ele.GetAttribute(StringResources.StringTable.GetString(149098))), 1, 1);
                    else if (cele.GetAttribute(StringResources.StringTable.GetString(149026)) == StringResources.StringTable.GetString(148800))
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(ele.GetAttribute(StringResources.StringTable.GetString(149116))), 1, 1);
                    else if (cele.GetAttribute(StringResources.StringTable.GetString(149026)) == StringResources.StringTable.GetString(148814))
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(ele.GetAttribute(StringResources.StringTable.GetString(149134))), 1, 1);
                    else if (cele.GetAttribute(StringResources.StringTable.GetString(149026)) == StringResources.StringTable.GetString(148828))
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(ele.GetAttribute(StringResources.StringTable.GetString(149152))), 1, 1);
                    else if (cele.GetAttribute(StringResources.StringTable.GetString(149026)) == StringResources.StringTable.GetString(148842))
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(ele.GetAttribute(StringResources.StringTable.GetString(149170))), 1, 1);
                    else
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(cele.GetAttribute(StringResources.StringTable.GetString(140738))), 1, 1);
                    // The amount cell shows the raw attribute formatted by ConvertJE, while the
                    // sum adds the unrounded decimal, so rounding happens once, on the total. An
                    // empty amount is replaced by entry 2130 before conversion, so that entry must
                    // parse as a decimal under the current culture; any other non-numeric amount
                    // makes Convert.ToDecimal throw FormatException.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cele.GetAttribute(StringResources.StringTable.GetString(140750))), 1, 1);
                    qdsum += Convert.ToDecimal(cele.GetAttribute(StringResources.StringTable.GetString(140750)) == "" ? StringResources.StringTable.GetString(2130) : cele.GetAttribute(StringResources.StringTable.GetString(140750)));
                }
                //递归
                recSWriteARow(pdfGenerate, globalcache, node, ele);
            }
        }
        #endregion
    }
}
