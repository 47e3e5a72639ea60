/*
 * Renders the process quality assessment table as a section of the shared chapter in gCache. The
 * table is filled from the XML under the node read as 评估表记录. BuildDetailSection writes the section
 * title and the project-name line, then builds the eight-column header through CreateHeaderTable.
 * It then hands the node to AddRowsRecursive, which walks it depth first: each rw element becomes
 * a parent row followed by its descendants, and each item element becomes a plain row. One row
 * counter r, passed by reference, is shared by every level, so numbering continues across nesting.
 */
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using Alvorio.ZTB.Core.Bll;
using System.Xml;
using Alvorio.ZTB.Core.Dal;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using ElvaLio.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PdfReport.Detail
{
    class DetailSectionBuilder
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 10, 1);
            // Eight relative width weights, one per column. The header cells below use column
            // positions 0 to 7, so a new column needs a weight here, a higher count at
            // CreatePDFTable and its own header cell.
            float[] tmpHeader = new float[] { 1f, 3f, 4f, 2f, 2f, 2f, 2f, 2f };

            PdfPTable ptb = pdfGenerate.CreatePDFTable(8, tmpHeader);
            // Header cells take 0 in the position where data rows take r, which is why the row
            // counter in BuildDetailSection starts at 1.
            pdfGenerate.AddToCell2("序号", 0, 0, 1, 1, 1);
            pdfGenerate.AddToCell2("分部工程名称", 0, 1, 1, 1, 1);
            pdfGenerate.AddToCell2("具体内容", 0, 2, 1, 1, 1);
            pdfGenerate.AddToCell2("施工人员", 0, 3, 1, 1, 1);
            pdfGenerate.AddToCell2("工序时间", 0, 4, 1, 1, 1);
            pdfGenerate.AddToCell2("检验批数量", 0, 5, 1, 1, 1);
            pdfGenerate.AddToCell2("审核人", 0, 6, 1, 1, 1);
            pdfGenerate.AddToCell2("审核时间", 0, 7, 1, 1, 1);

            return ptb;
        }

        /// <summary>
        /// Writes one item element as a row at position r across the eight columns, and the caller
        /// advances r afterwards. Only the jtnr cell passes 0 as its sixth argument, and the last
        /// three cells pass 2, the same as in AddParentRow.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddItemRow(PDFGenerate pdfGenerate, XmlElement ele, int r)
        {
            pdfGenerate.SetFont("宋体", 10);
            pdfGenerate.AddToCell2(ele.GetAttribute("id"), r, 0, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(ele.GetAttribute("cdmc"), r, 1, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(ele.GetAttribute("jtnr"), r, 2, 1, 1, 0, 1);
            pdfGenerate.AddToCell2(ele.GetAttribute("sgry"), r, 3, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(ele.GetAttribute("sgrq"), r, 4, 1, 1, 1, 1);
            // jyslsl and shr go through PdfCreateHelper.StrConvert before writing, while the other
            // attributes are written as read.
            pdfGenerate.AddToCell2(PdfCreateHelper.StrConvert(ele.GetAttribute("jyslsl")), r, 5, 1, 1, 2, 1);
            pdfGenerate.AddToCell2(PdfCreateHelper.StrConvert(ele.GetAttribute("shr")), r, 6, 1, 1, 2, 1);
            string tmpstr = "";
            // The review time falls back to sjshsj when shsj is missing or empty. With shsj empty
            // and sjshsj set to T, the cell shows T. When both are absent the cell is blank, since
            // GetAttribute returns an empty string for a missing attribute.
            if (string.IsNullOrEmpty(ele.GetAttribute("shsj")))
                tmpstr = ele.GetAttribute("sjshsj");
            else
                tmpstr = ele.GetAttribute("shsj");
            pdfGenerate.AddToCell2(tmpstr, r, 7, 1, 1, 2, 1);
        }

        /// <summary>
        /// Writes a rw element with the same columns and arguments as AddItemRow, with two
        /// differences: SetFont gets the extra argument 1 also used for the header, and shsj is
        /// written without the sjshsj fallback.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddParentRow(PDFGenerate pdfGenerate, XmlElement ele, int r)
        {
            pdfGenerate.SetFont("宋体", 10, 1);
            pdfGenerate.AddToCell2(ele.GetAttribute("id"), r, 0, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(ele.GetAttribute("cdmc"), r, 1, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(ele.GetAttribute("jtnr"), r, 2, 1, 1, 0, 1);
            pdfGenerate.AddToCell2(ele.GetAttribute("sgry"), r, 3, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(ele.GetAttribute("sgrq"), r, 4, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(PdfCreateHelper.StrConvert(ele.GetAttribute("jyslsl")), r, 5, 1, 1, 2, 1);
            pdfGenerate.AddToCell2(PdfCreateHelper.StrConvert(ele.GetAttribute("shr")), r, 6, 1, 1, 2, 1);
            pdfGenerate.AddToCell2(ele.GetAttribute("shsj"), r, 7, 1, 1, 2, 1);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildDetailSection(PDFGenerate pdfGenerate, GlobalCache gCache)
        {
            XmlNode node;
            int r = 1;
            int ss = 50;
            // The section is created against gCache.chap, and the same title text is then added
            // inside it as a paragraph.
            Section sec_4 = pdfGenerate.CreateSection("六、\t工序质量评估表  （CZ-A-52)", 1, gCache.chap);
            pdfGenerate.SetFont("黑体", 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "六、\t工序质量评估表  （CZ-A-52)"), sec_4);
            pdfGenerate.SetFont("黑体", 12, 1);
            Phrase phrase16 = pdfGenerate.CreatePhrase("工程名称：");
            pdfGenerate.SetFont("", 12);
            Chunk chunk16 = pdfGenerate.CreateChunk(gCache.strDwgcMC + "（工程项目）、" + gCache.strDwgcBH + "（标段）");
            phrase16 = pdfGenerate.AddChunk(phrase16, chunk16);
            pdfGenerate.AddInSection(phrase16, sec_4);
            PdfPTable ptb6_2 = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont("宋体", 11);
            node = gCache.ReadNode("评估表记录");
            // When the record node is missing, the header table is still built, but neither the
            // table nor the chapter is added here.
            if (node != null)
            {
                // AddRowsRecursive advances r past every row it writes, at every depth.
                AddRowsRecursive(ref r, ref ss, ref ptb6_2, ref sec_4, ref pdfGenerate, node);
                pdfGenerate.AddInSection(ptb6_2, sec_4);
                pdfGenerate.AddInChapter(gCache.chap, true);
            }
        }

        /// <summary>
        /// Visits the direct children of node in document order. Only children named item or rw
        /// produce rows; any other child is skipped along with everything beneath it. For a node
        /// holding rw(item, item) followed by item, rows are written as 1 for the rw, 2 and 3 for
        /// its items, and 4 for the last item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected static void AddRowsRecursive(ref int r, ref int ss, ref PdfPTable ptb, ref Section sec2, ref PDFGenerate pdfGenerate, XmlNode node)
        {
            foreach (XmlNode element in node.ChildNodes)
            {
                if (element.LocalName == "item")
                {
                    AddItemRow(pdfGenerate, (XmlElement)element, r);
                    r += 1;
                }
                else if (element.LocalName == "rw")
                {
                    AddParentRow(pdfGenerate, (XmlElement)element, r);
                    r += 1;
                    // Recursing after the parent row, with r already advanced, puts all of a rw
                    // element's descendants directly beneath it and before its next sibling.
                    AddRowsRecursive(ref r, ref ss, ref ptb, ref sec2, ref pdfGenerate, element);
                }
            }
        }
    }
}
