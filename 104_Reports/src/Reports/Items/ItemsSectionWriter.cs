/*
 * Builds the summary section: a nine-column table with one row for each child of the ysjsxmb node
 * in gc.doc_temp. CreateHeaderTable returns the table with its header row, which repeats on each
 * page. WriteItemsSection writes the title lines, adds nine cells for each item with a running
 * sequence number, then adds the table to the section and starts a new page.
 */
using System;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace Reports.Items
{
    /// <summary>
    /// 清单汇总
    /// </summary>
    internal class ItemsSectionWriter
    {
        #region 方法
        /// <summary>
        /// The header is built from four plain cells, then a nested four-column table t2, then one
        /// final cell. t2 is placed with the arguments 1, 4, matching the four widths in widths2,
        /// so with the four cells before it and the one after, the row fills all nine columns.
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate pg)
        {
            pg.SetFont("STSong-Light", 9, Font.BOLD);
            float[] widths = { 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table1 = pg.CreatePDFTable(9, widths);
            table1.HeaderRows = 1;//重复
            pg.AddToCell2("序号");
            pg.AddToCell2("项目名称");
            pg.AddToCell2("项目编码");
            pg.AddToCell2("计量单位");

            float[] widths2 = { 2f, 2f, 2f, 2f };
            PdfPTable t2 = pg.CreatePDFTable(widths2);

            // The first t2 cell is created with 1, 4 and sits above the four sub-column titles
            // that follow it inside t2.
            t2.AddCell(pg.CreateCell2("预估价", 1, 4));


            t2.AddCell(pg.CreateCell2("综合单价"));
            t2.AddCell(pg.CreateCell2("人工费"));
            t2.AddCell(pg.CreateCell2("材料费及主材费"));
            t2.AddCell(pg.CreateCell2("机械费"));

            pg.AddToCell2(t2, 1, 4);
            pg.AddToCell2("合计价");
            return table1;
        }



        public static void WriteItemsSection(PDFGenerate pg, ElvaLio.GlobalCache gc)
        {
            Section sec = pg.CreateSection("清单汇总表", 1, gc.chap);
            pg.SetFont("STSong-Light", 18, Font.BOLD);
            pg.AddInSection(pg.CreateParagraph(1, "清单汇总表"), sec);
            pg.SetFont("STSong-Light", 9);
            pg.AddInSection(pg.CreateParagraph(0, ""), sec);
            pg.AddInSection(pg.CreateParagraph(0, "段名称:" + gc.strDwgcBH), sec);
            pg.AddInSection(pg.CreateParagraph(0, "标段名称:" + gc.strDwgcMC), sec);
            pg.AddInSection(pg.CreateParagraph(0, ""), sec);
            PdfPTable table1 = CreateHeaderTable(pg);
            pg.SetFont("STSong-Light", 9);
            // xh numbers rows from 1 in document order. It does not come from any XML attribute.
            Int32 xh = 1;
            XmlNode itemsNode = gc.doc_temp.SelectSingleNode("//document/ysjsxmb");
            // When there is no ysjsxmb node, the table keeps only its header row and is still
            // added to the section.
            if (itemsNode != null)
            {
                foreach (XmlNode item in itemsNode.ChildNodes)
                {
                    // Every child of ysjsxmb is cast to XmlElement, so that node is expected to
                    // hold only elements.
                    var currentElement = (XmlElement)item;
                    pg.AddToCell2((xh++).ToString());
                    pg.AddToCell2_Left(currentElement.GetAttribute("mc"), 1, 1);
                    pg.AddToCell2_Left(currentElement.GetAttribute("gbzxmbm"), 1, 1);
                    pg.AddToCell2(currentElement.GetAttribute("gbzxmdw"));
                    // The last five cells each pass the raw attribute text through ConvertJE and
                    // are right-aligned under the numeric headers.
                    pg.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement.GetAttribute("gcl")), 1, 1);
                    pg.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement.GetAttribute("gbzxmdj")), 1, 1);
                    pg.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement.GetAttribute("gbzxmdj_zh")), 1, 1);
                    pg.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement.GetAttribute("gbzxmdj_rg")), 1, 1);
                    pg.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement.GetAttribute("gbzxmje")), 1, 1);
                }
            }
            pg.AddInSection(table1, sec);
            pg.NewSectionPage(sec);
        }
        #endregion
    }
}
