/*
 * Builds one report chapter as a PDF section. The section holds a bold title, a labelled line
 * carrying a value from the global cache, and an eight-column table filled from XML nodes that the
 * cache returns. All output goes through the shared PDFGenerate object. SetFont changes its state
 * before the paragraphs and cells that follow, so the order of calls fixes both the layout and the
 * styling. Each top-level node picks one of four row layouts by an attribute. Three of those
 * layouts list child items and then a subtotal, and every amount they total feeds a grand total
 * written in the last row.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using PdfWriterDialog;

using Alvorio;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;





namespace PdfReports3
{
	/// <summary>
	/// Holds no state of its own; everything passes in through the PDFGenerate and GlobalCache
	/// arguments.
	/// </summary>
	public class ChapterReport
    {
        /// <summary>
        /// Creates the eight-column table and writes its header row. The widths are relative, so
        /// the second column is four times as wide as the first and twice as wide as each of the
        /// others. HeaderRows = 1 makes iTextSharp repeat the first row on each page the table
        /// spans.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            // The size-9 font is set before any header cell is created, so every header cell uses
            // it.
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9);
            float[] widths = new float[] { 1, 4, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
            table.HeaderRows = 1;
            // The six labels fill the first six columns in call order, and the nested table below
            // supplies the remaining two.
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(12340));
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(64));
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(462));
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(12348));
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(12360));
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(6408));

            // Wrapping content in a single cell
            widths = new float[] {2,2};
            // The nested two-column table puts one label spanning both of its columns above two
            // side-by-side labels, giving the last two data columns a shared heading.
            PdfPTable subTable = pdfGenerate.CreatePDFTable(widths);
            subTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(12372), 1, 2));
            subTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(12386)));
            subTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(12394)));
            // Added with a span of two, the nested table brings the header row to 6 + 2 = 8
            // columns. In every row of this report, the last argument of AddToCell2 acts as this
            // column count, and a row that does not add up to eight shifts every later cell.
            pdfGenerate.AddToCell2(subTable, 1, 2);
            return table;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteJrg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringResources.StringLookup.FgcKMb7oDK(12402), 1, globalCache.chap);
            // The title uses size 18 with style 1. The font is set back to size 9 before the body
            // so that later cells do not inherit the title font.
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringLookup.FgcKMb7oDK(12402)), section);

            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9);
            // The labelled line is a phrase label followed by the cache's strDwgcMC value as a
            // separate chunk. It goes into the section ahead of the table.
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringLookup.FgcKMb7oDK(242));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            // The header row is written before the data loop so that it stays the first row, which
            // HeaderRows repeats.
            PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);
            //写数据：
            XmlNodeList xmlNodeList = globalCache.ReadNodes(StringResources.StringLookup.FgcKMb7oDK(12680));//根据字典表读取数据
            // The grand total over all recognised nodes holds exact values and is rounded only
            // once, when it is printed.
            decimal totalnum1 = 0;
            for (int j = 0; j < xmlNodeList.Count; j++)
            {
                XmlNode xmlNode = xmlNodeList[j];

                // The cast throws InvalidCastException if a returned node is not an element, such
                // as a comment node.
                XmlElement xmlElement = (XmlElement)xmlNode;
                // These sums are declared inside the loop, so each subtotal covers only the
                // children of the current node.
                decimal num = 0;
                decimal num1 = 0;
                decimal num2 = 0;
                decimal num3 = 0;//数量
                // The type attribute is compared in turn against four lookup values. A node that
                // matches none of them writes no row and adds nothing to the total.
                if (xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(12450)).ToString() == StringResources.StringLookup.FgcKMb7oDK(3074))//分部分项工程费
                {
                    // The parent row has eight cells: the code, a left-aligned description and six
                    // blanks.
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);//描述
                    pdfGenerate.AddToCell2("");//单位
                    pdfGenerate.AddToCell2("");//数量
                    pdfGenerate.AddToCell2("");//综合单价
                    pdfGenerate.AddToCell2("");//合价
                    pdfGenerate.AddToCell2("");//暂估价
                    pdfGenerate.AddToCell2("");//其中工程设备费
                    // Each child gets its own eight-cell row, and every child must also be an
                    // element for the cast below.
                    foreach (XmlNode xmlNode1 in xmlNode.ChildNodes)
                    {
                        XmlElement xmlElement1 = (XmlElement)xmlNode1;
                        pdfGenerate.AddToCell2(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)));
                        pdfGenerate.AddToCell2_Left(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);//描述
                        pdfGenerate.AddToCell2(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3808)));//单位
                        // GetAttribute returns an empty string for a missing attribute, so an
                        // empty value is swapped for the lookup default before Convert.ToDecimal.
                        // Any other non-numeric text throws FormatException out of WriteJrg.
                        num3 = Convert.ToDecimal(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3820)) == "" ? StringResources.StringLookup.FgcKMb7oDK(510) : xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3820)));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3820))), 1, 1);//数量
                        pdfGenerate.AddToCell2("");//综合单价
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4566))), 1, 1);//合价
                        // The subtotal adds the value shown in the seventh column, the same column
                        // where it is printed below. The sixth column's value is displayed but not
                        // summed.
                        num += Convert.ToDecimal(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)) == "" ? StringResources.StringLookup.FgcKMb7oDK(510) : xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);//暂估价
                        pdfGenerate.AddToCell2("");//其中工程设备费
                    }
                    // The label spans the first six columns, so the rounded subtotal lands in
                    // column seven under the values it adds up.
                    pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(12470), 1, 6);//合计列
                    totalnum1 += num;
                    // Rounding uses AwayFromZero, so 12.345 shows as 12.35 rather than the
                    // banker's 12.34. Only the printed value is rounded; totalnum1 received the
                    // exact num just above.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//合价
                    pdfGenerate.AddToCell2("");//暂估价
                }
                else if (xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(12450)).ToString() == StringResources.StringLookup.FgcKMb7oDK(2524))//措施项目费
                {
                    // This branch has the same layout as the first one, but it collects its
                    // subtotal in num1 and uses a different subtotal label.
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);//描述
                    pdfGenerate.AddToCell2("");//单位
                    pdfGenerate.AddToCell2("");//数量
                    pdfGenerate.AddToCell2("");//综合单价
                    pdfGenerate.AddToCell2("");//合价
                    pdfGenerate.AddToCell2("");//暂估价
                    pdfGenerate.AddToCell2("");//其中工程设备费
                    foreach (XmlNode xmlNode1 in xmlNode.ChildNodes)
                    {
                        XmlElement xmlElement1 = (XmlElement)xmlNode1;
                        pdfGenerate.AddToCell2(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)));
                        pdfGenerate.AddToCell2_Left(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);//描述
                        pdfGenerate.AddToCell2(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3808)));//单位
                        num3 = Convert.ToDecimal(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3820)) == "" ? StringResources.StringLookup.FgcKMb7oDK(510) : xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3820)));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3820))), 1, 1);//数量
                        pdfGenerate.AddToCell2("");//综合单价
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4566))), 1, 1);//合价
                        num1 += Convert.ToDecimal(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)) == "" ? StringResources.StringLookup.FgcKMb7oDK(510) : xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);//暂估价
                        pdfGenerate.AddToCell2("");//其中工程设备费
                    }
                    pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(12482), 1, 6);//合计列
                    totalnum1 += num1;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//合价
                    pdfGenerate.AddToCell2("");//暂估价
                }
                else if (xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(12450)).ToString() == StringResources.StringLookup.FgcKMb7oDK(8154))//其他项目费
                {
                    // This branch has the same layout again, with num2 as its subtotal and its own
                    // subtotal label.
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);//描述
                    pdfGenerate.AddToCell2("");//单位
                    pdfGenerate.AddToCell2("");//数量
                    pdfGenerate.AddToCell2("");//综合单价
                    pdfGenerate.AddToCell2("");//合价
                    pdfGenerate.AddToCell2("");//暂估价
                    pdfGenerate.AddToCell2("");//其中工程设备费
                    foreach (XmlNode xmlNode1 in xmlNode.ChildNodes)
                    {
                        XmlElement xmlElement1 = (XmlElement)xmlNode1;
                        pdfGenerate.AddToCell2(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)));
                        pdfGenerate.AddToCell2_Left(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);//描述
                        pdfGenerate.AddToCell2(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3808)));//单位
                        num3 = Convert.ToDecimal(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3820)) == "" ? StringResources.StringLookup.FgcKMb7oDK(510) : xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3820)));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3820))), 1, 1);//数量
                        pdfGenerate.AddToCell2("");//综合单价
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4566))), 1, 1);//合价
                        num2 += Convert.ToDecimal(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)) == "" ? StringResources.StringLookup.FgcKMb7oDK(510) : xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);//暂估价
                        pdfGenerate.AddToCell2("");//其中工程设备费
                    }
                    pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(12494), 1, 6);//合计列
                    totalnum1 += num2;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//合价
                    pdfGenerate.AddToCell2("");//暂估价
                }
                else if (xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(12450)).ToString() == StringResources.StringLookup.FgcKMb7oDK(8312))//下面都是
                {
                    // This layout has no child rows. One cell spanning six columns joins the
                    // node's code, a lookup separator and its description, leaving column seven
                    // for the node's own value.
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)) + StringResources.StringLookup.FgcKMb7oDK(12510) + xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 6);
                    // The node's own value goes straight into the grand total, with the same
                    // empty-string default used for child rows.
                    totalnum1 += Convert.ToDecimal(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)) == "" ? StringResources.StringLookup.FgcKMb7oDK(510) : xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);//暂估价
                    pdfGenerate.AddToCell2("");//其中工程设备费
                }

            }
            #region 单个合同段的汇总金额
            //施工图预算汇总的金额
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(524), 1, 6);//合计列
            // Because the amounts enter totalnum1 unrounded, this total can differ from the sum of
            // the printed subtotals. Subtotals of 1.005 and 2.005 print as 1.01 and 2.01, yet
            // their exact sum of 3.010 prints as 3.01.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalnum1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//合价
            pdfGenerate.AddToCell2("");//暂估价

            #endregion
            // The table is added to the section only after the grand-total row, so all of its
            // rows, header included, go in together.
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);//换页
        }
    }
}
