/*
 * Renders the document catalog section as a PDF table. WriteCsxm2 adds a sub-section under
 * globalCache.chap with a title and a unit-name line, then gets an eight-column table with its
 * header row from CreateCatalogTable. It walks the children of the 分部工程集合 node in doc_temp and
 * writes eight cells per row. An element named 分部工程 gives a label row followed by one row per
 * child, and any other element gives a single row. The 份数 values are summed into a closing total
 * row, then the table is placed in the section and NewSectionPage is called.
 */
using Alvorio.ZTB.Core;
using System;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Xml;
using PdfWriterDialog;

namespace Reports.Pdf
{
    public partial class CsxmReportWriter
    {
        #region Private Method 分部表格

        /// <summary>
        /// 分部表格
        /// </summary>
        /// <param name="o">PDF展示对象</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateCatalogTable(PDFGenerate o)
        {
            // The bold font is set before the header cells are created, and the caller switches
            // back to regular 10-point type before it writes data rows.
            o.SetFont("宋体", 10, iTextSharp.text.Font.BOLD); //设置字体格式 

            // These are relative weights for the eight columns, so the fourth column is five times
            // as wide as the first.
            float[] header = { 1, 3, 3, 5, 2, 2, 2, 2 }; //表格宽度
            PdfPTable table = o.CreatePDFTable(8, header);

            #region 表格内部

            // This marks the first row as the header row, so it repeats when the table runs over
            // several pages.
            table.HeaderRows = 1;

            // The header cells are added through o without naming the table, so their order after
            // CreatePDFTable sets their columns.
            o.AddToCell2("序号"); //创建单元格内容，使用o.addtocell；否则使用table.addtocell
            o.AddToCell2("单位工程名称");
            o.AddToCell2("分部工程名称");
            o.AddToCell2("文件（资料）名称及简要内容");

            o.AddToCell2("编号");
            o.AddToCell2("份数核对");

            // The nested table fills the last two columns: 核对结果 spans both of its columns, with
            // 承包人 and 发包人 beneath it.
            float[] headGrid = { 2, 2 };//表格宽度

            //嵌套表格
            PdfPTable subtable = o.CreatePDFTable(headGrid);
            subtable.AddCell(o.CreateCell2("核对结果", 1, 2));
            subtable.AddCell(o.CreateCell2("承包人"));
            subtable.AddCell(o.CreateCell2("发包人"));

            // Six single header cells plus this cell spanning two columns make up all eight
            // columns.
            o.AddToCell2(subtable, 1, 2);

            #endregion
            return table;
        }
        #endregion
        /// <summary>
        /// 编制清单
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCsxm2(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //创建节
            //创建section，一级标题  
            //"    二、资料目录"
            Section chap = pdfGenerate.CreateSection("    二、资料目录", 1, globalCache.chap);

            //节内部内容
            pdfGenerate.SetFont("黑体", 16, iTextSharp.text.Font.BOLD);

            #region 标题
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "    二、资料目录"), chap); //创建标题
            #endregion
            //单位工程
            pdfGenerate.SetFont("黑体", 12, iTextSharp.text.Font.BOLD);
            Phrase unitphrase = pdfGenerate.CreatePhrase("单位工程名称："); //前面创造字体、格式

            pdfGenerate.SetFont("宋体", 12);

            Chunk unitchunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "       (编号：" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(unitphrase, unitchunk), chap);

            #region 表格
            // Data cells below also go through pdfGenerate in row order, eight per row.
            PdfPTable table = CreateCatalogTable(pdfGenerate);

            pdfGenerate.SetFont("宋体", 10);
            // If this path matches nothing, SelectSingleNode returns null and the loop below
            // throws.
            XmlNode xn = globalCache.doc_temp.SelectSingleNode("关键信息/约定约束/资料目录/分部工程集合");

            double jksum = 0;
            foreach (XmlNode node in xn.ChildNodes)
            {
                // Every direct child is cast to XmlElement, so a comment or text node here would
                // throw InvalidCastException.
                XmlElement ele = (XmlElement)node;
                if (node.LocalName == "分部工程")
                {
                    // In the label row only the third of the eight cells holds the group name, and
                    // the other seven stay empty so the row still spans the full width.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("分部工程名称"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Each child of a group is cast to XmlElement by the foreach, so a non-element
                    // child would throw.
                    foreach (XmlElement n in node.ChildNodes)
                    {
                        pdfGenerate.AddToCell2(n.GetAttribute("序号"));
                        pdfGenerate.AddToCell2(globalCache.strDwgcMC);
                        pdfGenerate.AddToCell2_Left(n.GetAttribute("分部工程名称"), 1, 1);
                        pdfGenerate.AddToCell2_Left(n.GetAttribute("资料名称"), 1, 1);
                        pdfGenerate.AddToCell2(n.GetAttribute("编号"));
                        pdfGenerate.AddToCell2_Right(n.GetAttribute("承包人份数"), 1, 1);
                        pdfGenerate.AddToCell2_Right(n.GetAttribute("发布人份数"), 1, 1);
                        // An empty 份数 counts as 0, and any other non-numeric text makes
                        // Double.Parse throw. For 份数 values "3", "" and "2.5" the total becomes
                        // 5.5.
                        jksum = jksum + Double.Parse(n.GetAttribute("份数") == "" ? "0" : n.GetAttribute("份数"));
                        pdfGenerate.AddToCell2_Right(n.GetAttribute("份数"), 1, 1);
                    }
                }
                else
                {
                    pdfGenerate.AddToCell2(ele.GetAttribute("序号"));
                    pdfGenerate.AddToCell2(globalCache.strDwgcMC);
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("分部工程名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("资料名称"), 1, 1);
                    pdfGenerate.AddToCell2(ele.GetAttribute("编号"));
                    pdfGenerate.AddToCell2_Right(ele.GetAttribute("承包人份数"), 1, 1);
                    pdfGenerate.AddToCell2_Right(ele.GetAttribute("发布人份数"), 1, 1);
                    jksum = jksum + Double.Parse(ele.GetAttribute("份数") == "" ? "0" : ele.GetAttribute("份数"));
                    pdfGenerate.AddToCell2_Right(ele.GetAttribute("份数"), 1, 1);

                }
            }
            // In the total row the label spans six columns and the sum spans the last two, which
            // is again eight in all.
            pdfGenerate.AddToCell2("合计：", 1, 6);
            // Math.Round keeps two decimals, so 5.5 prints as "5.5" and 1.236 prints as "1.24".
            pdfGenerate.AddToCell2(Math.Round(jksum, 2).ToString(), 1, 2);
            pdfGenerate.AddInSection(table, chap);
            #endregion

            pdfGenerate.NewSectionPage(chap);

        }
    }
}
