/*
 * Writes a PDF section listing item rows and their grand total. After the title and unit-name
 * line, it builds a six-column table. It then walks the cached XML from a root node through group
 * elements and their part elements, adding one row per child of each part whose attribute matches.
 * Only groups and parts that match the checked values are visited. Each row's hj attribute is
 * added to a running total as the rows are written, and the total is printed in a final row.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using StringResources;

namespace ItemReports
{
    internal class ItemListSectionWriter
    {
        /// <summary>
        /// 生成分部分项明细表
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteItemList(PDFGenerate pdfGenerate,
                                         PdfWriterDialog.GlobalCache globalCache)
        {
            Section section1 = pdfGenerate.CreateSection(Strings.Get(87668), 1, globalCache.chap);
            pdfGenerate.SetFont(SystemFinalStatic.FONT_STSONG, 18f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Strings.Get(87668)), section1);

            pdfGenerate.SetFont(SystemFinalStatic.FONT_STSONG, 9f);
            Phrase pseDwmz = pdfGenerate.CreatePhrase("单位（子单位）名称:");
            Chunk chkDwmz = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "       " + globalCache.strDwgcBH + "                  ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pseDwmz, chkDwmz), section1);

            PdfPTable table = CreateTable(pdfGenerate);

            pdfGenerate.SetFont(SystemFinalStatic.FONT_STSONG, 9f);
            // The root node must exist: if the path matches nothing, rootNode is null and the loop
            // below throws.
            XmlNode rootNode = globalCache.doc_temp.SelectSingleNode(Strings.Get(87270));
            decimal heji;
            heji = 0;
            foreach (XmlNode groupNode in rootNode.ChildNodes)
            {
                // Every child of the root is cast to XmlElement, so a comment or text child there
                // would throw an InvalidCastException.
                XmlElement groupEle = (XmlElement)groupNode;
                if (groupEle.GetAttribute(Strings.Get(2438)) == Strings.Get(1358))
                {
                    foreach (XmlElement partEle in groupNode.SelectNodes(Strings.Get(87646)))
                    {
                        if (partEle.GetAttribute(Strings.Get(2438)) == "分部分项")
                        {
                            // Each child of a matching part becomes one six-cell row, and two of
                            // those cells are left blank.
                            foreach (XmlElement ele in partEle.ChildNodes)
                            {
                                pdfGenerate.AddToCell2(ele.GetAttribute(Strings.Get(87688)));
                                pdfGenerate.AddToCell2_Left(ele.GetAttribute(Strings.Get(124802)));
                                pdfGenerate.AddToCell2(ele.GetAttribute(Strings.Get(1228)));
                                pdfGenerate.AddToCell2_Right(ele.GetAttribute(Strings.Get(1236)));
                                pdfGenerate.AddToCell2_Right("");
                                // hj feeds the total but is not shown as a cell in the row. An
                                // empty hj counts as 0, so rows with "12.5" and "" add up to 12.5.
                                heji += Convert.ToDecimal(ele.GetAttribute("hj") == "" ? "0" : ele.GetAttribute("hj"));
                                pdfGenerate.AddToCell2_Right("");
                            }
                        }
                    }
                }
            }
            // The label spans five columns, so with the total cell the last row fills all six. The
            // total is printed with ToString and is not rounded.
            pdfGenerate.AddToCell2("合  计", 1, 5);
            pdfGenerate.AddToCell2_Right(heji.ToString());

            pdfGenerate.AddInSection(table, section1);
            pdfGenerate.NewSectionPage(section1);
        }



        /// <summary>
        /// 分部分项明细表表头
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private static PdfPTable CreateTable(PDFGenerate o)
        {
            o.SetFont(SystemFinalStatic.FONT_STSONG, 9f, 1);
            // The relative widths sum to 15, which gives the second column 5/15, or a third of the
            // table.
            float[] widths = new float[] { 2, 5, 2, 2, 2, 2 };
            PdfPTable table = o.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            o.AddToCell2(Strings.Get(13370));
            o.AddToCell2(Strings.Get(87120));
            o.AddToCell2("单位");
            o.AddToCell2(Strings.Get(13378));
            o.AddToCell2("暂估单价");
            o.AddToCell2(Strings.Get(6532));
            return table;
        }
    }
}
