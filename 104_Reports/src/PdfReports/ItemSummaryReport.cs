/*
 * Builds one chapter of a PDF report around a six-column table: a numbered row for each node read
 * from the global cache, optional extra rows for one particular labelled entry, and a closing
 * totals row. WriteDxhz creates the chapter and its title and calls CreateHeaderTable. It then
 * appends cells through the shared PDFGenerate object. The cell calls take no table argument, so
 * each row's six cells must be added in column order. The totals are read from a cache node rather
 * than summed from the rows above.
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
    public partial class ItemSummaryReport
    {
          /// <summary>
        /// 获得表头
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]       private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            //还要创建表头。
            o.SetFont(StringResources.StringTable.GetString(0), 9);
            // Relative column widths 1:5:3:3:3:3 (total 18), so the serial column takes 1/18 of
            // the table width and the name column 5/18.
            float[] widths = new float[] { 1f, 5f, 3f, 3f, 3f ,3f };
            PdfPTable hTable = o.CreatePDFTable(6, widths);
            // One header row makes iTextSharp repeat the first row on every page the table spans;
            // that row is the three plain cells plus the nested table added last.
            hTable.HeaderRows = 1;
            o.AddToCell2(StringResources.StringTable.GetString(8));
            o.AddToCell2(StringResources.StringTable.GetString(135222));
            o.AddToCell2(StringResources.StringTable.GetString(330));

            // The nested table has three equal columns. Its first cell spans all three as a group
            // heading, and the next three cells sit under it as sub-headings. Added with 1, 3, it
            // fills the last three of the six outer columns.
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
        /// 生成分项汇总
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]       public static void WriteDxhz(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            //绘制报价汇总
            Chapter cp6 = pdfGenerate.CreateChapter(StringResources.StringTable.GetString(135264));
            // The title is set in size 18, then the font drops back to 9 for the body text and
            // table.
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1,StringResources.StringTable.GetString(135264)), cp6);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            // DQInfo is lowercased before the comparison. When it does not match, the project name
            // from strXMMC follows a fixed label phrase. When it matches, a fixed paragraph is
            // added through AddInSection instead.
            if (globalCache.DQInfo.ToLower() != StringResources.StringTable.GetString(135164))
            {
                Phrase p = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(216));
                Chunk c = pdfGenerate.CreateChunk(globalCache.strXMMC);
                pdfGenerate.AddInChapter(pdfGenerate.AddChunk(p, c), cp6);
            }
            else
            {
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(130074)), cp6);
            }
            // CreateHeaderTable sets its own font, so the header does not depend on the font
            // chosen above.
            PdfPTable table = CreateHeaderTable(pdfGenerate);

            // The single counter i numbers the node rows and every extra row after them, so
            // numbering runs on without a gap.
            int i = 1;
            XmlNodeList nodes = null;
            nodes = globalCache.ReadNodes(StringResources.StringTable.GetString(8886));
            // Each node gives one row: a number, a left-aligned name, and four right-aligned
            // amounts passed through ConvertJE. A missing attribute comes back from GetAttribute
            // as an empty string.
            foreach (XmlNode oo in nodes)
            {
                XmlElement el = (XmlElement)oo;
                pdfGenerate.AddToCell2((i++).ToString());
                pdfGenerate.AddToCell2_Left(el.GetAttribute(StringResources.StringTable.GetString(8926)).ToString(), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute(StringResources.StringTable.GetString(2632)).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute(StringResources.StringTable.GetString(9236)).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute(StringResources.StringTable.GetString(135290)).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute(StringResources.StringTable.GetString(37288)).ToString()), 1, 1);
            }

            // These nodes are read before the branch but are used only in the else branch.
            nodes = globalCache.ReadNodes(StringResources.StringTable.GetString(65680));
            if (globalCache.DQInfo.ToLower() == StringResources.StringTable.GetString(135304))
            {
                string rmbyufu = globalCache.ReadNode(StringResources.StringTable.GetString(13422)).Attributes[StringResources.StringTable.GetString(135326)].Value;
                // The extra row appears only when the value parses above zero; a zero or negative
                // amount leaves it out.
                if (Convert.ToDouble(rmbyufu) > 0)
                {
                    pdfGenerate.AddToCell2((i++).ToString());
                    pdfGenerate.AddToCell2_Left(StringResources.StringTable.GetString(135340), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rmbyufu), 1, 1);//预付款
                    // The last three columns are filled with blanks so the row still has six cells
                    // and the next row starts in the first column.
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
            }
            else
            {
                if (nodes.Count > 0)
                {
                    foreach (XmlNode oo in nodes)
                    {
                        XmlElement el = (XmlElement)oo;
                        // Only nodes whose attribute equals this label get a row. That label is
                        // also the text written in the other branch, so both branches show the
                        // same row name. Several matching nodes produce several rows.
                        if (el.GetAttribute(StringResources.StringTable.GetString(1746)) == StringResources.StringTable.GetString(135340))
                        {
                            pdfGenerate.AddToCell2((i++).ToString());
                            pdfGenerate.AddToCell2_Left(el.GetAttribute(StringResources.StringTable.GetString(1746)).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute(StringResources.StringTable.GetString(135354)).ToString()), 1, 1);//预付款
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                        }
                    }
                }
            }
            // The totals row reads the same cache node as the other branch. Its label spans two
            // columns, covering the serial and name columns, so four amounts complete the six.
            XmlNode xl = globalCache.ReadNode(StringResources.StringTable.GetString(13422));
            XmlElement elmt = (XmlElement)xl;
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(3980), 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elmt.GetAttribute(StringResources.StringTable.GetString(129962)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elmt.GetAttribute(StringResources.StringTable.GetString(9236)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elmt.GetAttribute(StringResources.StringTable.GetString(135290)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elmt.GetAttribute(StringResources.StringTable.GetString(37288)).ToString()), 1, 1);

            // The table goes into a section of the chapter, and the finished chapter is then added
            // to the document.
            pdfGenerate.AddInSection(table, cp6);
            pdfGenerate.AddInChapter(cp6, true);

        }
    }
}
