/*
 * Builds a PDF section that shows the entries under the ALL node of the cost summary as an
 * eight-column table. WriteSection writes the section title and the unit heading, then gets the
 * header row from CreateHeaderTable. It hands the XML node to AddRowsRecursive, which walks the
 * node depth first. Each item child becomes a row through AddItemRow, and each fbgcmc child
 * becomes a row through AddDivisionRow followed by its own children, all using one running row
 * number.
 */
using System;
using System.Xml;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace Nv3jMDk72OQatj511l
{
    class BreakdownSectionBuilder
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       private static PdfPTable CreateHeaderTable(PDFGenerate obj_PDFGenerate)
        {
            obj_PDFGenerate.SetFont("ST", 10f, 1);
            // Widths are relative and sum to 18, so the sequence column gets 1/18 of the table
            // width and the unit name column gets 4/18.
            float[] tabWidths = { 1f, 3f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable t = obj_PDFGenerate.CreatePDFTable(8, tabWidths);
            // Header cells sit in row 0, so data rows start at row 1 and use their sequence number
            // as their row index.
            obj_PDFGenerate.AddToCell2("序号", 0, 0, 1, 1, 1);
            obj_PDFGenerate.AddToCell2("工程项目名称", 0, 1, 1, 1, 1);
            obj_PDFGenerate.AddToCell2("单位工程名称", 0, 2, 1, 1, 1);
            obj_PDFGenerate.AddToCell2("分部工程名称", 0, 3, 1, 1, 1);
            obj_PDFGenerate.AddToCell2("分项工程名称", 0, 4, 1, 1, 1);
            obj_PDFGenerate.AddToCell2("工作内容", 0, 5, 1, 1, 1);
            obj_PDFGenerate.AddToCell2("工料单价", 0, 6, 1, 1, 1);
            obj_PDFGenerate.AddToCell2("备注", 0, 7, 1, 1, 1);
            return t;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       private static void AddItemRow(PDFGenerate obj_PDFGenerate, XmlElement xe, int order)
        {
            obj_PDFGenerate.SetFont("ST", 10f);                       
            obj_PDFGenerate.AddToCell2(order.ToString(), order, 0, 1, 1, 1, 1);
            obj_PDFGenerate.AddToCell2(xe.GetAttribute("gcxmmc"), order, 1, 1, 1, 1, 1);
            obj_PDFGenerate.AddToCell2(xe.GetAttribute("dwgcmc"), order, 2, 1, 1, 0, 1);
            obj_PDFGenerate.AddToCell2(xe.GetAttribute("fbgcmc"), order, 3, 1, 1, 1, 1);
            obj_PDFGenerate.AddToCell2(xe.GetAttribute("fxgcmc"), order, 4, 1, 1, 1, 1);
            obj_PDFGenerate.AddToCell2(PdfStringConverter.StrConvert(xe.GetAttribute("gznr")), order, 5, 1, 1, 2, 1);           
            obj_PDFGenerate.AddToCell2(PdfStringConverter.StrConvert(xe.GetAttribute("gldj")), order, 6, 1, 1, 2, 1);
            // The remark column shows bz and falls back to memo only when bz is missing or empty.
            string str= "";
            if (String.IsNullOrEmpty(xe.GetAttribute("bz")))
                str = xe.GetAttribute("memo");
            else
                str = xe.GetAttribute("bz");
            obj_PDFGenerate.AddToCell2(str, order, 7, 1, 1,2, 1);           
        }
        /// <summary>
        /// Writes the row for an fbgcmc node. It reads the same attributes as AddItemRow but takes
        /// the remark only from bz, with no memo fallback.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       private static void AddDivisionRow(PDFGenerate obj_PDFGenerate, XmlElement xe, int order)
        {
            obj_PDFGenerate.SetFont("ST", 10f, 1);
            obj_PDFGenerate.AddToCell2(order.ToString(), order, 0, 1, 1, 1, 1);
            obj_PDFGenerate.AddToCell2(xe.GetAttribute("gcxmmc"), order, 1, 1, 1, 1, 1);
            obj_PDFGenerate.AddToCell2(xe.GetAttribute("dwgcmc"), order, 2, 1, 1, 0, 1);
            obj_PDFGenerate.AddToCell2(xe.GetAttribute("fbgcmc"), order, 3, 1, 1, 1, 1);
            obj_PDFGenerate.AddToCell2(xe.GetAttribute("fxgcmc"), order, 4, 1, 1, 1, 1);
            obj_PDFGenerate.AddToCell2(PdfStringConverter.StrConvert(xe.GetAttribute("gznr")), order, 5, 1, 1, 2, 1);
            obj_PDFGenerate.AddToCell2(PdfStringConverter.StrConvert(xe.GetAttribute("gldj")), order, 6, 1, 1, 2, 1);
            obj_PDFGenerate.AddToCell2(xe.GetAttribute("bz"), order, 7, 1, 1, 2, 1);

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteSection(PDFGenerate obj_PDFGenerate, GlobalCache bcache)
        {
            XmlNode x_node;
            //统计数据表行数
            int i_index = 1;
            //内容扫描定位粗略值
            int i_loc_cont = 50;
            Section sec = obj_PDFGenerate.CreateSection("模式三：分部工程分项明细", 1, bcache.chap);
            obj_PDFGenerate.SetFont("WZT", 16, 1);
            obj_PDFGenerate.AddInSection(obj_PDFGenerate.CreateParagraph(1, "模式三：分部工程分项明细"), sec);
            obj_PDFGenerate.SetFont("WZT", 12, 1);
            Phrase p1 = obj_PDFGenerate.CreatePhrase("\r\n");
            obj_PDFGenerate.SetFont("HT", 12);
            // The heading under the title is the unit name followed by its number in full-width
            // brackets.
            Chunk chu2 = obj_PDFGenerate.CreateChunk(bcache.strDwgcMC + "（" + bcache.strDwgcBH + "）");
            obj_PDFGenerate.AddInSection(obj_PDFGenerate.AddChunk(p1, chu2), sec);
            //建立表头
            PdfPTable tableINFOR = CreateHeaderTable(obj_PDFGenerate);
            //扫描数据
            obj_PDFGenerate.SetFont("ST", 11);
            x_node = bcache.ReadNode("ROOT/TELLANOCreateParam/工程造价汇总/ALL");
            // When the ALL node is missing, neither the table nor the chapter is added.
            if (x_node != null)
            {
                // i_index starts at 1 and AddRowsRecursive advances it, so every written row gets
                // the next number.
                AddRowsRecursive(ref i_index, ref i_loc_cont, ref tableINFOR, ref sec, ref obj_PDFGenerate, x_node);
                obj_PDFGenerate.AddInSection(tableINFOR, sec);
                obj_PDFGenerate.AddInChapter(bcache.chap, true);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       protected static void AddRowsRecursive(ref int rowIndex, ref int locCont, ref PdfPTable table, ref Section section, ref PDFGenerate pdf, XmlNode parent)
        {
            // Children with any other local name, including text and comment nodes, are skipped
            // and use up no row number.
            foreach (XmlNode child in parent.ChildNodes)
            {
                if (child.LocalName == "item")
                {
                    AddItemRow(pdf, child as XmlElement, rowIndex);
                    rowIndex++;
                }
                else if (child.LocalName == "fbgcmc")
                {
                    AddDivisionRow(pdf, child as XmlElement, rowIndex);
                    rowIndex++;
                    // Recursing after the division row is written puts its nested rows directly
                    // below it. For example, if ALL holds an item, then an fbgcmc with two items,
                    // then another item, the rows are numbered 1, 2, 3, 4, 5 in that order.
                    AddRowsRecursive(ref rowIndex, ref locCont, ref table, ref section, ref pdf, child);
                }
            }
        }
    }
}
