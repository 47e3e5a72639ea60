/*
 * Builds the project-list section of a PDF report from an XML template held in the global cache: a
 * titled section, a caption with the list name, and a four-column table filled row by row.
 * WriteDWGC drives the work. It gets the header row from GetDwgcTable, then emits group rows from
 * two XPath passes and hands each matched element to WriteDWGC_Node, which writes one row per
 * qualifying element and recurses into its children. None of the cell calls names the table, so
 * they rely on the table and font currently held by pdfGenerate. The table must therefore exist
 * before any row is added, and it is attached to the section only at the end.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Alvorio.ZTB.Core;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace PdfReports
{
    /// <summary>
    /// 工程清单
    /// </summary>
    public partial class DwgcReport
    {
        /// <summary>
        /// 获取工程清单表格
        /// </summary>
        /// <param name="pdfGenerate">PDF转换类</param>
        /// <returns>表格</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable GetDwgcTable(PDFGenerate pdfGenerate)
        {

            // Relative widths 1:5:2:2 give the second column half the table width and the first
            // column a tenth.
            float[] widths = new float[] { 1f, 5f, 2f, 2f };
            PdfPTable table_zhrzt = pdfGenerate.CreatePDFTable(4, widths);
            // The first row, made of the four header cells added below, is marked as a header so
            // it repeats on each page the table spans.
            table_zhrzt.HeaderRows = 1;
            pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 9);

            // AddToCell2 is not given the table, so these cells land in the table just created on
            // pdfGenerate; this must happen before any data row is written.
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(1722));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(105636));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(1882));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(1742));
            return table_zhrzt;
        }

        /// <summary>
        /// 工程清单表
        /// </summary>
        /// <param name="pdfGenerate">PDF生成类</param>
        /// <param name="globalCache">工程清单模版对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDWGC(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // Section at level 1 under the chapter held in globalCache.chap; the table built below
            // is attached to it only after both passes.
            Section section = pdfGenerate.CreateSection(ResourceStrings.StringLookup.GetString(105670), 1, globalCache.chap);
            // The title is bold at size 18, and the font is set back to size 9 right after so the
            // caption and cells don't inherit it.
            pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.StringLookup.GetString(105670)), section);
            pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 9);
            Phrase phrase = pdfGenerate.CreatePhrase(ResourceStrings.StringLookup.GetString(1786));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            // Creating the table here makes it pdfGenerate's current table, so every later
            // AddToCell2 call in this method fills it.
            PdfPTable pdfTable = GetDwgcTable(pdfGenerate);
            pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 9);
            // First pass: each element matched here gives one group row, followed by the rows of
            // its own subtree query.
            XmlNodeList dwList = globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.GetString(95586));
            for (int i = 0; i < dwList.Count; i++)
            {
                XmlElement dwElement = (XmlElement)dwList[i];

                // Every row adds exactly four cells, one per column; a row with fewer or more
                // would shift all later cells into the wrong columns.
                pdfGenerate.AddToCell2("");//序号
                pdfGenerate.AddToCell2(dwElement.GetAttribute(ResourceStrings.StringLookup.GetString(95656)), 0, ResourceStrings.StringLookup.GetString(96172), 1, 1);//单位工程名称标题
                pdfGenerate.AddToCell2("");//总额标题
                pdfGenerate.AddToCell2("");//备注标题

                // The XPath is assembled per group by placing the group's attribute value between
                // two fixed fragments, so only items tied to that group are written under its row.
                foreach (XmlElement item in globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.GetString(300330) + dwElement.GetAttribute(ResourceStrings.StringLookup.GetString(95640)) + ResourceStrings.StringLookup.GetString(100440)))
                {
                    WriteDWGC_Node(pdfGenerate, item);//分级输出
                }

            }
            // Second pass: only root nodes whose attribute equals the fixed value compared below
            // get a fixed-label group row plus their children.
            XmlNodeList rootList = globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.GetString(217918));
            for (int i = 0; i < rootList.Count; i++)
            {
                XmlNode rootNode = rootList[i];
                XmlElement rootElement = (XmlElement)rootNode;

                if (rootElement.GetAttribute(ResourceStrings.StringLookup.GetString(95640)) == ResourceStrings.StringLookup.GetString(2836))
                {
                    pdfGenerate.AddToCell2("");//序号
                    pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.GetString(257510), 1, 1);//单项工程名称标题
                    pdfGenerate.AddToCell2("");//总额标题
                    pdfGenerate.AddToCell2("");//备注标题

                    // Each child is cast to XmlElement, so a text or comment child here would
                    // throw InvalidCastException.
                    foreach (XmlNode node in rootNode.ChildNodes)
                    {
                        XmlElement nodeElement = (XmlElement)node;
                        WriteDWGC_Node(pdfGenerate, nodeElement);//分级输出
                    }
                }
            }
            // The finished table is added to the section only after both passes, then
            // NewSectionPage is called on the section.
            pdfGenerate.AddInSection(pdfTable, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// 对tabList指定节点的数据写入PDF 递归方法
        /// </summary>
        /// <param name="pdfGenerate">pdf生成类</param>
        /// <param name="node">树结点</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteDWGC_Node(PDFGenerate pdfGenerate, XmlElement node)
        {
            // The array is rebuilt on every recursive call and lists the nine level values that
            // may produce a row.
            String[] tabList = new String[] { ResourceStrings.StringLookup.GetString(2296), ResourceStrings.StringLookup.GetString(2382), ResourceStrings.StringLookup.GetString(2388), ResourceStrings.StringLookup.GetString(2484), ResourceStrings.StringLookup.GetString(5274), ResourceStrings.StringLookup.GetString(5256), ResourceStrings.StringLookup.GetString(5268), ResourceStrings.StringLookup.GetString(6004), ResourceStrings.StringLookup.GetString(51330) };
            //表示在pdf文件工程清单 序号
            string serialNo = "";
            // A level outside the list writes no row, but the loop at the end still recurses into
            // this element's children.
            if (Array.IndexOf(tabList, node.GetAttribute(ResourceStrings.StringLookup.GetString(98444))) >= 0)
            {
                // An element at the level compared here whose name contains either fixed fragment
                // writes no row; its children are still processed below.
                if (node.GetAttribute(ResourceStrings.StringLookup.GetString(98444)).ToString() == ResourceStrings.StringLookup.GetString(2836)
                    && (node.GetAttribute(ResourceStrings.StringLookup.GetString(100462)).ToString().Contains(ResourceStrings.StringLookup.GetString(109906)) || node.GetAttribute(ResourceStrings.StringLookup.GetString(100462)).ToString().Contains(ResourceStrings.StringLookup.GetString(301906))))
                {
                }
                else
                {
                    string valueAttr = node.GetAttribute(ResourceStrings.StringLookup.GetString(98444));
                    // The hash only narrows the candidates, and each case then compares the full
                    // string. A value whose hash matches a case but whose text differs leaves
                    // serialNo empty, and the row gets a blank first cell. For example, a value
                    // equal to tabList's first entry maps to that same string, while one equal to
                    // its second entry maps to a different string.
                    uint _hash = StringHasher.ComputeStringHash(valueAttr);
                    // Hashes up to this bound go to the first switch, the next range is checked by
                    // direct comparison, and the rest go to the last switch.
                    if (_hash <= 856466825u)
                    {
                        switch (_hash)
                        {
                            case 418063755u:
                                if (valueAttr == ResourceStrings.StringLookup.GetString(6004))
                                {
                                    serialNo = ResourceStrings.StringLookup.GetString(5256);
                                }
                                break;
                            case 806133968u:
                                if (valueAttr == ResourceStrings.StringLookup.GetString(5274))
                                {
                                    serialNo = ResourceStrings.StringLookup.GetString(2388);
                                }
                                break;
                            case 822911587u:
                                if (valueAttr == ResourceStrings.StringLookup.GetString(2484))
                                {
                                    serialNo = ResourceStrings.StringLookup.GetString(5040);
                                }
                                break;
                            case 856466825u:
                                if (valueAttr == ResourceStrings.StringLookup.GetString(5256))
                                {
                                    serialNo = ResourceStrings.StringLookup.GetString(2484);
                                }
                                break;
                        }
                    }
                    else if (_hash <= 906799682u)
                    {
                        if (_hash != 873244444u)
                        {
                            if (_hash == 906799682u)
                            {
                                if (valueAttr == ResourceStrings.StringLookup.GetString(2388))
                                {
                                    serialNo = ResourceStrings.StringLookup.GetString(2382);
                                }
                            }
                        }
                        else if (valueAttr == ResourceStrings.StringLookup.GetString(2296))
                        {
                            serialNo = ResourceStrings.StringLookup.GetString(2296);
                        }
                    }
                    else
                    {
                        switch (_hash)
                        {
                            case 923577301u:
                                if (valueAttr == ResourceStrings.StringLookup.GetString(2382))
                                {
                                    serialNo = ResourceStrings.StringLookup.GetString(5030);
                                }
                                break;
                            case 1024243015u:
                                if (valueAttr == ResourceStrings.StringLookup.GetString(5268))
                                {
                                    serialNo = ResourceStrings.StringLookup.GetString(5274);
                                }
                                break;
                            case 2364708844u:
                                // Only this level yields the serial string that triggers the name
                                // suffix further down.
                                if (valueAttr == ResourceStrings.StringLookup.GetString(51330))
                                {
                                    serialNo = ResourceStrings.StringLookup.GetString(5262);
                                }
                                break;
                        }
                    }
                    pdfGenerate.AddToCell2(serialNo);//序号

                    // The fixed suffix is appended to the name only when serialNo is the string
                    // produced for the last tabList level; all other rows print the name alone.
                    if (serialNo == ResourceStrings.StringLookup.GetString(5262))
                        pdfGenerate.AddToCell2(node.GetAttribute(ResourceStrings.StringLookup.GetString(100462)) + ResourceStrings.StringLookup.GetString(301964), 0, ResourceStrings.StringLookup.GetString(96172), 1, 1);
                    else
                        pdfGenerate.AddToCell2(node.GetAttribute(ResourceStrings.StringLookup.GetString(100462)), 0, ResourceStrings.StringLookup.GetString(96172), 1, 1);
                    // The amount attribute is formatted through PDFGenerate.ConvertJE and
                    // right-aligned in the third column.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node.GetAttribute(ResourceStrings.StringLookup.GetString(103262))), 1, 1);
                    pdfGenerate.AddToCell2(node.GetAttribute(ResourceStrings.StringLookup.GetString(1742)), 0, ResourceStrings.StringLookup.GetString(96172), 1, 1);
                }
            }
            // Recursion is depth-first and pre-order: a node's row comes before the rows of all
            // its descendants, and children are visited even when the node wrote no row.
            foreach (XmlElement cNode in node.SelectNodes(ResourceStrings.StringLookup.GetString(100494)))
            {
                WriteDWGC_Node(pdfGenerate, cNode);//分级输出
            }
        }
    }
}
