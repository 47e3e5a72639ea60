/*
 * Builds the fee-standard section of a PDF report: a titled section, a line naming the bid
 * section, and a five-column fee table filled from the XML tree in the global cache. WriteZlje
 * picks one of two header builders, writes a bold heading row for each Node without a flag
 * attribute, and hands that category's children to WriteSubnodeZlje. WriteSubnodeZlje writes
 * numbered rows for flag="1" nodes and returns their amounts. The static row counter is shared by
 * both methods and reset per category, and the returned amounts add up to the closing total row.
 */
using System;
using System.Xml;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace PdfReports2
{
    public class SectionWriter
    {
        /// <summary>
        /// Row number for the next flag="1" item; being static, it is shared by every call and only
        /// reset when WriteZlje starts a new category.
        /// </summary>
        private static int iCount = 1;

        /// <summary>
        /// 构建表格手续费表格
        /// </summary>
        /// <param name="o">pdf文件</param>
        private static PdfPTable Create_SXFPrice(PDFGenerate o)
        {
            o.SetFont("SimSun", 9.0f, iTextSharp.text.Font.BOLD);

            //创建表格
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 3f };
            PdfPTable table = o.CreatePDFTable(5, widths);
            // The first row, holding the column titles added next, repeats at the top of each page
            // the table spans.
            table.HeaderRows = 1;

            // No table is passed to AddToCell2, so these header cells depend on being written
            // right after CreatePDFTable and in column order.
            o.AddToCell2("序号");
            o.AddToCell2("费用名称");
            o.AddToCell2("计算方法");
            o.AddToCell2("收费金额");
            o.AddToCell2("备注");

            return table;
        }
        /// <summary>
        /// Differs from Create_SXFPrice only in the fourth column title, which matches the budget
        /// amounts written when isYLXDE is true.
        /// </summary>
        private static PdfPTable Create_SXFPrice_YLXDE(PDFGenerate o)
        {
            o.SetFont("SimSun", 9.0f, iTextSharp.text.Font.BOLD);

            //创建表格
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 3f };
            PdfPTable table = o.CreatePDFTable(5, widths);
            table.HeaderRows = 1;

            o.AddToCell2("序号");
            o.AddToCell2("费用名称");
            o.AddToCell2("计算方法");
            o.AddToCell2("预算金额");
            o.AddToCell2("备注");

            return table;
        }
        /// <summary>
        /// 输出代理服务收费标准
        /// </summary>
        /// <param name="pdfGenerate">pdf文件</param>
        public static void WriteZlje(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, bool isYLXDE)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("五、代理服务收费标准和金额", 1, globalCache.chap);
            pdfGenerate.SetFont("SimSun", 18.0f, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "五、代理服务收费标准和金额"), section);
            pdfGenerate.SetFont("SimSun", 9.0f);

            //标段
            Phrase phrase_bd = pdfGenerate.CreatePhrase("标段名称：");
            Chunk ck = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase_bd, ck), section);

            //创建表格
            PdfPTable table;
            // The flag picks both the header variant and, in WriteSubnodeZlje, whether YsMoney or
            // Price is shown and summed.
            if (isYLXDE)
                table = Create_SXFPrice_YLXDE(pdfGenerate);
            else
                table = Create_SXFPrice(pdfGenerate);

            decimal total = 0;
            // Nodes with no flag attribute act as categories; each fills all five columns with
            // empty cells around its bold name.
            XmlNodeList leftNodes = globalCache.doc_temp.SelectNodes("//Node[not(@flag)]");
            for (int i = 0; i < leftNodes.Count; i++)
            {
                XmlNode node = leftNodes[i];
                XmlElement node_parent = (XmlElement)node;

                pdfGenerate.SetFont("SimSun", 9f, iTextSharp.text.Font.BOLD);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(node_parent.GetAttribute("OrderName"), 1, iTextSharp.text.Font.BOLD);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // Numbering restarts at 1 under each category heading.
                iCount = 1;
                // Searches the whole document for nodes whose ParentId is this category's Id;
                // @Del!='1' is false when Del is absent, so only nodes carrying a Del value other
                // than '1' are written.
                XmlNodeList subNodes = globalCache.doc_temp.SelectNodes(".//Node[@ParentId='" + node_parent.GetAttribute("Id") + "' and @Del!='1' ]");
                foreach (XmlElement childnode in subNodes)
                {
                    total += WriteSubnodeZlje(pdfGenerate, childnode, isYLXDE);
                }
            }

            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计：");
            pdfGenerate.AddToCell2("");
            // Rounds half away from zero before formatting, e.g. 12.345 becomes 12.35.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddToCell2_Right("", 1, iTextSharp.text.Font.BOLD);

            // The table is placed only after every row, including the total, has been written.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// 递归输出费率明细
        /// </summary>
        /// <param name="o">PDF文档流</param>
        /// <param name="node">节点</param>
        /// <param name="isYLXDE">是否输出预算金额</param>
        /// <returns>The sum of the amounts of the rows written for this node and its descendants.</returns>
        private static decimal WriteSubnodeZlje(PDFGenerate o, XmlElement node, bool isYLXDE)
        {
            decimal sum = 0;
            string[] levels = { "1" };
            // Nodes with any other flag write no row, but their children are still visited below.
            if (Array.IndexOf(levels, node.GetAttribute("flag")) >= 0)
            {
                o.SetFont("SimSun", 9f);
                o.AddToCell2((iCount++).ToString());
                o.AddToCell2_Left(node.GetAttribute("OrderName"), 1, iTextSharp.text.Font.BOLD);
                // Remark fills the calculation-method column.
                o.AddToCell2(node.GetAttribute("Remark"), 1, "", 1, iTextSharp.text.Element.ALIGN_CENTER);
                if (isYLXDE)
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(node.GetAttribute("YsMoney")), 1, iTextSharp.text.Font.BOLD);
                else
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(node.GetAttribute("Price")), 1, iTextSharp.text.Font.BOLD);
                o.AddToCell2_Left(node.GetAttribute("备注"), 1, iTextSharp.text.Font.BOLD);
                string attr = isYLXDE ? "YsMoney" : "Price";
                // An empty attribute counts as 0, so items "100.5" and "" add 100.5.
                sum += PdfWriterDialog.GlobalCache.ToDecimal(node.GetAttribute(attr) == "" ? "0" : node.GetAttribute(attr));
            }
            // Only direct children of this element are searched, so sibling items under the same
            // category are reached through the category loop rather than through this recursion.
            XmlNodeList subNodes = node.SelectNodes("Node[@Del!='1' ]");
            foreach (XmlElement subnode in subNodes)
            {
                // Each child's subtotal, covering its own descendants, is added to this node's
                // result.
                sum += WriteSubnodeZlje(o, subnode, isYLXDE);
            }
            return sum;
        }

    }
}
