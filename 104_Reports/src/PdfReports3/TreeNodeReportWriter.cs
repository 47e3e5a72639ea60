/*
 * Builds a PDF report section that lists leaf entries of a tree in the cached XML as a two-column
 * table: a running number and one attribute. GatherSubNode flattens the tree depth first into a
 * list. WriteCsxm1 then walks that list, tracks which grouping ancestor each entry sits under, and
 * writes one numbered row per entry. Group nodes themselves get no row. Fonts and cells follow
 * call order on PDFGenerate.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;

namespace PdfReports3
{
    public class TreeNodeReportWriter
    {
        /// <summary>
        /// 表格标题行
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(StringResources.StringTable.GetString(0), 9f, 1);
            // Relative widths of 1:6, so the number column takes one seventh of the table width.
            float[] widths = new float[] { 1f, 6f };
            PdfPTable pdfTable = o.CreatePDFTable(2, widths);
            pdfTable.HeaderRows = 1;
            o.AddToCell2(StringResources.StringTable.GetString(8));
            o.AddToCell2(StringResources.StringTable.GetString(16));
            return pdfTable;
        }


        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCsxm1(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            var section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(29932), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(29932)), section);

            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);

            var phrase1 = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(108));
            var chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.GetString(122) + globalCache.strDwgcBH + StringResources.StringTable.GetString(128));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section);

            PdfPTable pdfTable = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            XmlNode node = globalCache.ReadNode_Temp(StringResources.StringTable.GetString(3728));
            ArrayList parentlist = new ArrayList();
            // The list order comes from GatherSubNode: items inside nested groups come before the
            // items that sit directly under the same node.
            GatherSubNode(parentlist, node);
            int xh = 1;
            XmlNode parentnode = null;
            foreach (XmlNode subNode in parentlist)
            {
                XmlNode parentNode;
                // Picks the grouping ancestor up to two levels up: the grandparent if both parent
                // and grandparent carry the group name, else the parent if it does, else null. For
                // item → group G2 → group G1, the result is G1.
                if (subNode.ParentNode != null && subNode.ParentNode.Name == StringResources.StringTable.GetString(3772))
                {
                    if (subNode.ParentNode.ParentNode != null && subNode.ParentNode.ParentNode.Name == StringResources.StringTable.GetString(3772))
                        {
                        parentNode = subNode.ParentNode.ParentNode;
                    }
                    else
                    {
                        parentNode = subNode.ParentNode;
                    }
                }
                else
                {
                    parentNode = null;
                }
                // A change of ancestor only updates the tracker and writes no group row, so
                // numbering continues across groups.
                if (parentnode != parentNode)
                {
                    parentnode = parentNode;
                    // 父级节点，不显示
                }

                XmlElement xmlEle = (XmlElement)subNode;

                // xh starts at 1 and post-increments, so rows read 1, 2, 3 over the whole list.
                pdfGenerate.AddToCell2((xh++).ToString());
                pdfGenerate.AddToCell2_Left(xmlEle.GetAttribute(StringResources.StringTable.GetString(2620)), 1, 1);
            }
            pdfGenerate.AddInSection(pdfTable, section);
            pdfGenerate.NewSectionPage(section);
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private static void GatherSubNode(ArrayList nodes, XmlNode parentNode)
        {
            // Recursion runs before the direct items are added. For a node holding group G (with
            // item a) and item b, the list becomes a, b. Groups are visited in the order
            // SelectNodes returns them.
            foreach (XmlNode node in parentNode.SelectNodes(StringResources.StringTable.GetString(3772)))
            {
                // 该节点仅作为树形结构的父级节点
                GatherSubNode(nodes, node);
            }
            foreach (XmlNode node in parentNode.SelectNodes(StringResources.StringTable.GetString(4420)))
            {
                nodes.Add(node);
            }
        }

    }
}
