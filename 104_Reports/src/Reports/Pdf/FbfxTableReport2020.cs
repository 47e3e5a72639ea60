/*
 * Writes the itemized section as one table per top-level group, taken from a flat node list in
 * globalCache.doc_temp. In that list each node names its parent through its bBlank attribute and
 * carries its own code. WriteFbfx walks the list with a cursor and, at each qualifying root,
 * builds a header with CreateSection_title. It then calls GetDataNode, which moves the same cursor
 * past the root's descendants and collects them in list order. Rows, a summary line and a page
 * break follow, and scanning resumes at the first node not taken.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Runtime.CompilerServices;

namespace Reports.Pdf
{
    public class FbfxTableReport2020
    {



        /// <summary>
        /// Returns a six-column table whose single header row is a nested table: a centred title
        /// cell spanning six columns above the six labels. Since that nested table fills one cell
        /// and HeaderRows is 1, title and labels repeat together on each page.
        /// </summary>
        private static PdfPTable CreateSection_title(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache, string fenbu)
        {
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9, Font.BOLD);
            float[] widths = new float[] { 2f, 5f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            table.HeaderRows = 1;

            widths = new float[] { 2f, 5f, 2f, 2f, 2f, 2f };


            PdfPTable table2 = pdfGenerate.CreatePDFTable(widths);
            table2.AddCell(pdfGenerate.CreateCell2(fenbu, Element.ALIGN_CENTER, 6));
            table2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(159444)));
            table2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(159454)));
            table2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(3628)));
            table2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(750)));
            table2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(7252)));
            table2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(6132)));
            pdfGenerate.AddToCell2(table2, 1, 6);

            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFbfx(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            iTextSharp.text.Section chap = pdfGenerate.CreateSection(StringResources.StringTable.GetString(159466), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(159466)), chap);

            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            Phrase p1 = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(159482));
            Chunk p2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, p2), chap);

            XmlNodeList nodeFblist = globalCache.doc_temp.SelectNodes(StringResources.StringTable.GetString(159496));
            int i = 0;
            // The cursor i is shared with GetDataNode, which moves it forward, so collected nodes
            // are not visited again here; i is advanced before the checks, so collection starts
            // right after the root.
            while (i < nodeFblist.Count)
            {
                XmlNode node = nodeFblist[i];
                i++;
                XmlElement nodeFb = (XmlElement)node;
                string bBlank = nodeFb.GetAttribute(StringResources.StringTable.GetString(159530));
                string fb = nodeFb.GetAttribute(StringResources.StringTable.GetString(159544));
                string bLast = nodeFb.GetAttribute(StringResources.StringTable.GetString(159554));
                // A node starts a group only when bLast matches the fixed value and bBlank is one
                // of two fixed values or equals the node's own code; any other node not taken by a
                // group is skipped.
                if ((bBlank == StringResources.StringTable.GetString(696) && bLast == StringResources.StringTable.GetString(696))
                    || (bBlank == StringResources.StringTable.GetString(242) && bLast == StringResources.StringTable.GetString(696))
                    || (bBlank == fb && bLast == StringResources.StringTable.GetString(696)))
                {
                    PdfPTable table = CreateSection_title(pdfGenerate, globalCache, nodeFb.GetAttribute(StringResources.StringTable.GetString(159566)));

                    pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
                    ArrayList nodelist = new ArrayList();
                    Stack<string> fbStack = new Stack<string>();
                    GetDataNode(nodeFblist, nodelist, nodeFb, ref i, fbStack);
                    foreach (XmlNode datanode in nodelist)
                    {
                        XmlElement dataNode = (XmlElement)datanode;
                        pdfGenerate.AddToCell2(dataNode.GetAttribute(StringResources.StringTable.GetString(159544)));
                        pdfGenerate.AddToCell2_Left(dataNode.GetAttribute(StringResources.StringTable.GetString(159566)), 1, 1);
                        pdfGenerate.AddToCell2(dataNode.GetAttribute(StringResources.StringTable.GetString(157692)));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dataNode.GetAttribute(StringResources.StringTable.GetString(157700))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dataNode.GetAttribute(StringResources.StringTable.GetString(157708))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dataNode.GetAttribute(StringResources.StringTable.GetString(157716))), 1, 1);
                    }

                    // The closing row spans all six columns and joins the root's name with its own
                    // sixth-column amount, formatted by ConvertJE, between two fixed strings.
                    pdfGenerate.AddToCell2(nodeFb.GetAttribute(StringResources.StringTable.GetString(159566)) + StringResources.StringTable.GetString(159578) + PDFGenerate.ConvertJE(nodeFb.GetAttribute(StringResources.StringTable.GetString(157716))) + StringResources.StringTable.GetString(159604), 1, 6);
                    pdfGenerate.AddInSection(table, chap);
                    pdfGenerate.NewSectionPage(chap);
                }
            }
            // With an empty list, this branch still runs CreateSection_title and NewSectionPage; a
            // non-empty list with no qualifying root gets neither.
            if (nodeFblist.Count == 0)
            {
                PdfPTable table = CreateSection_title(pdfGenerate, globalCache, "");
                pdfGenerate.NewSectionPage(chap);
            }
        }


        /// <summary>
        /// 此函数处理所有(含子节点）数据
        /// </summary>
        /// <param name="nodeFblist">全部节点列表</param>
        /// <param name="nodelist">最终取得的数据列表</param>
        /// <param name="fbNode">当前所在节点</param>
        /// <param name="i">游标数的当前所在位置：函数处理完毕后，此游标指着下一个待遍历的节点</param>
        /// <param name="fbStack">节点编号栈</param>
        private static void GetDataNode(XmlNodeList nodeFblist, ArrayList nodelist, XmlElement fbNode, ref int i, Stack<string> fbStack)
        {
            // The root's code goes on the stack first, so popping back past it empties the stack
            // and ends the walk.
            string curfb = fbNode.GetAttribute(StringResources.StringTable.GetString(159544));
            fbStack.Push(curfb);
            int count = nodeFblist.Count;
            // Descendants must follow their root with no unrelated node in between, because the
            // first such node ends the walk.
            while (i < count)
            {
                XmlNode fbItem = nodeFblist[i];
                XmlElement fbElement = (XmlElement)fbItem;
                string bBlank = fbElement.GetAttribute(StringResources.StringTable.GetString(159530));
                string fb = fbElement.GetAttribute(StringResources.StringTable.GetString(159544));

                // A node whose parent is the current code is taken and becomes the new current
                // code, so its own children can follow it directly.
                if (bBlank == curfb)
                {
                    nodelist.Add(fbItem);
                    fbStack.Push(fb);
                    curfb = fb;
                    i++;
                    continue;
                }
                else
                {

                    // Otherwise the walk steps up one ancestor and tests the same node again
                    // without moving i. For example, after root A, the list B (parent A), C
                    // (parent B), D (parent A), E (other parent) yields B, C and D; at E the stack
                    // empties and i is left on E.
                    if (fbStack.Count > 0)
                    {
                        fbStack.Pop();
                        if (fbStack.Count == 0)
                            break;
                        curfb = fbStack.Peek();
                    }
                    else
                        break;
                }
            }
        }

    }
}
