/*
 * Renders the 工程计量汇总表 section of the PDF: a title, a project-name line built from globalCache, and
 * an 18-column measurement table whose rows come from the 分部工程 tree in globalCache's temporary XML
 * document. WriteGclqd1 builds the header with CreateHead and resets the shared row counter. It
 * then calls Dump分部 for each top-level 分部工程 marked "_单项工程". Dump分部 recurses down to leaf nodes and
 * emits one row per leaf of type "3", each followed by one row per matching location record. Row
 * cells are sent through pdfGenerate with no table argument, and they are issued after CreateHead
 * and before the table is added to the section.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.Runtime.CompilerServices;
using PdfWriterDialog;

namespace Reports.Gclqd
{
    public class GclqdDetailSection
    {
        /// <summary>
        /// Running row number written into the 序号 column. It is static, so one counter serves every
        /// call in the process, and WriteGclqd1 resets it to 1 before each report. Leaf rows and
        /// location rows share it, so numbering stays continuous across both kinds of row.
        /// </summary>
        static int iRecordCout2_3 = 1;

        /// <summary>
        /// Builds the two-level header row: three plain cells, a 3-wide group for the contract
        /// quantities, a 6-wide group for review and survey details, then six plain cells. That
        /// makes 3 + 3 + 6 + 6 = 18, matching cols3 and the 18 entries in widths3. HeaderRows = 1
        /// makes iTextSharp repeat this header when the table breaks across pages.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateHead(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont("SIMSUN.TTC,1", 10, 1);
            float[] widths3 = new float[] { 1f, 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            int cols3 = 18;
            PdfPTable table2 = pdfGenerate.CreatePDFTable(cols3, widths3);
            table2.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程部位");
            pdfGenerate.AddToCell2("计量单位");

            float[] widths4 = new float[] { 2f, 2f, 2f };
            PdfPTable tableRelated = pdfGenerate.CreatePDFTable(widths4);
            tableRelated = pdfGenerate.CreatePDFTable(widths4);
            tableRelated.AddCell(pdfGenerate.CreateCell2("合同工程量", 1, 3));
            tableRelated.AddCell(pdfGenerate.CreateCell2("暂定工程量"));
            tableRelated.AddCell(pdfGenerate.CreateCell2("确定工程量"));
            tableRelated.AddCell(pdfGenerate.CreateCell2("估算工程量"));
            pdfGenerate.AddToCell2(tableRelated, 1, 3);

            widths4 = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };
            tableRelated = pdfGenerate.CreatePDFTable(widths4);
            tableRelated.AddCell(pdfGenerate.CreateCell2("会审单编号", 1, 6));
            tableRelated.AddCell(pdfGenerate.CreateCell2("施工测量情况", 1, 4));
            tableRelated.AddCell(pdfGenerate.CreateCell2("验收情况", 2, 1));
            tableRelated.AddCell(pdfGenerate.CreateCell2("发包人投资控制报表编号", 2, 1));
            tableRelated.AddCell(pdfGenerate.CreateCell2("确认时间"));
            tableRelated.AddCell(pdfGenerate.CreateCell2("计量参数"));
            tableRelated.AddCell(pdfGenerate.CreateCell2("调整方式"));
            tableRelated.AddCell(pdfGenerate.CreateCell2("测量中心确认值"));

            pdfGenerate.AddToCell2(tableRelated, 1, 6);
            pdfGenerate.AddToCell2("承包人当期累计已完工程量");
            pdfGenerate.AddToCell2("发包人当期累计已完工程量");
            pdfGenerate.AddToCell2("累计增减工程量");
            pdfGenerate.AddToCell2("发包人的核实工程量");
            pdfGenerate.AddToCell2("备注");
            pdfGenerate.AddToCell2("分部分项工程量清单编号");

            return table2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteGclqd1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section chap2_3 = pdfGenerate.CreateSection("工程计量汇总表", 1, globalCache.chap);

            pdfGenerate.SetFont("SIMSUN.TTC,1", 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程计量清单"), chap2_3);

            pdfGenerate.SetFont("SIMSUN.TTC,1", 12, 1);
            // The label and the value use different SetFont settings, so each SetFont comes before
            // the Create call it is meant to style.
            Phrase phrase1 = pdfGenerate.CreatePhrase("项目名称：");
            pdfGenerate.SetFont("宋体", 12);
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）" + "    ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), chap2_3);

            PdfPTable table_2_3_3 = CreateHead(pdfGenerate, globalCache);
            pdfGenerate.SetFont("SIMSUN.TTC,1", 9);

            // The reset is needed because the counter is static; without it a second report in the
            // same process would continue numbering from where the previous one stopped.
            iRecordCout2_3 = 1;
            // This /xmlroot/data node is passed down as dataNode, whose direct children Dump分部
            // scans to resolve location records by 分部工程ID.
            XmlNode xmlRoot_Temp = globalCache.ReadNode_Temp("/xmlroot/data");
            XmlNodeList kXg1Nodes2 = globalCache.doc_temp.SelectNodes("/xmlroot/data/分部工程");
            
            for (int i = 0; i < kXg1Nodes2.Count; i++)
            {
                XmlNode xNode = kXg1Nodes2[i];
                XmlElement eleD1 = (XmlElement)xNode;

                // Only top-level nodes whose data-type attribute equals "_单项工程" are expanded.
                // Any others contribute no rows.
                if (eleD1.GetAttribute("数据类型_分部工程") == "_单项工程")
                {
                    Dump分部(pdfGenerate, globalCache, xNode, xmlRoot_Temp);
                }
            }

            // The table is added only after all rows are written; an empty tree still yields a
            // header-only table.
            pdfGenerate.AddInSection(table_2_3_3, chap2_3);
            pdfGenerate.NewSectionPage(chap2_3);
        }

        /// <summary>
        /// Depth-first walk over node's child 分部工程 elements in document order. A child that has its
        /// own 分部工程 children is recursed into and produces no row itself. A childless one produces
        /// a row only when its data type is "3"; other leaf types are skipped without output. Each
        /// leaf row is followed immediately by its location rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Dump分部(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode node, XmlNode dataNode)
        {
            foreach (XmlNode xNode in node.SelectNodes("分部工程"))
            {
                if (xNode.SelectNodes("分部工程").Count == 0)
                {
                    XmlElement eleD1 = (XmlElement)xNode;
                    if (eleD1.GetAttribute("数据类型_分部工程") == "3")
                    {
                        // Builds the prefix from ancestor names. Suppose the grandparent is "A",
                        // the parent is "(分部)B" and the leaf is "(分部)C". The leaf starts with
                        // "(分部)", so the parent name is prepended; the parent also starts with
                        // it, so "A" comes before that and the cell reads "A(分部)B(分部)C". A leaf
                        // "C" reads "C".
                        string strFb = "";

                        if (xNode.ParentNode != null)
                        {
                            XmlElement elePar = (XmlElement)xNode.ParentNode;
                            if (xNode.ParentNode.ParentNode != null)
                            {
                                XmlElement eleParPar = (XmlElement)xNode.ParentNode.ParentNode;
                                if (eleD1.GetAttribute("施测部位名称2_3_3").StartsWith("(分部)") && elePar.GetAttribute("施测部位名称2_3_3").StartsWith("(分部)"))
                                    strFb = eleParPar.GetAttribute("施测部位名称2_3_3");
                            }
                            if (eleD1.GetAttribute("施测部位名称2_3_3").StartsWith("(分部)"))
                                strFb += elePar.GetAttribute("施测部位名称2_3_3");
                        }

                        // Each leaf row writes exactly 18 cells (3 + 3 + 3 + 3 + 3 + 1 + 2),
                        // matching the header; adding or removing a cell here shifts every later
                        // cell into the wrong column.
                        pdfGenerate.AddToCell2((iRecordCout2_3++).ToString());

                        pdfGenerate.AddToCell2(strFb + eleD1.GetAttribute("施测部位名称2_3_3"));
                        pdfGenerate.AddToCell2_Left(eleD1.GetAttribute("计量单位2_3_3"), 1, 1);

                        // The first two contract-quantity columns stay blank; only the
                        // design-drawing quantity fills the third one.
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1.GetAttribute("设计图纸量2_3_3")), 1, 1);

                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");

                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1.GetAttribute("合同变更量2_3_3")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1.GetAttribute("监理审批量2_3_3")), 1, 1);
                        // Empty or missing attributes count as 0, since GetAttribute returns ""
                        // when an attribute is absent. Any other non-numeric text makes
                        // Convert.ToDecimal throw, which stops the report. Example: 合同变更量 "12.345"
                        // plus an empty 监理审批量 gives 12.345, which rounds away from zero to 12.35.
                        decimal dbFBFXTemp = Convert.ToDecimal(eleD1.GetAttribute("合同变更量2_3_3") == "" ? "0" : eleD1.GetAttribute("合同变更量2_3_3")) + Convert.ToDecimal(eleD1.GetAttribute("监理审批量2_3_3") == "" ? "0" : eleD1.GetAttribute("监理审批量2_3_3"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dbFBFXTemp, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);


                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1.GetAttribute("施工时间2_3_3")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1.GetAttribute("计量参数2_3_3")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1.GetAttribute("调整方式2_3_3")), 1, 1);

                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1.GetAttribute("工程量测量中心确认值2_3_3")), 1, 1);

                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1.GetAttribute("承包方当期累计已完工程量2_3_3")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1.GetAttribute("发包方核实工程量2_3_3")), 1, 1);

                        // For each location record under the leaf, every direct child of dataNode
                        // is checked. Each child with the same 分部工程ID and type "_单项工程" adds one
                        // row, so duplicate IDs give duplicate rows and no match gives none. The
                        // foreach casts every child to XmlElement, so dataNode must contain only
                        // elements.
                        foreach (XmlNode xgNode in eleD1.SelectNodes("位置出入记录_分部工程"))
                        {
                            XmlElement eleD1LCheck = (XmlElement)xgNode;

                            foreach (XmlElement eleD2Check in dataNode.ChildNodes)
                            {
                                if (eleD1LCheck.GetAttribute("分部工程ID") == eleD2Check.GetAttribute("分部工程ID"))
                                {
                                    if (eleD2Check.GetAttribute("数据类型_分部工程") == "_单项工程")
                                    {
                                        // Location rows also total 18 cells: 3 identity cells, 3
                                        // quantities, then 12 blanks.
                                        pdfGenerate.AddToCell2((iRecordCout2_3++).ToString());

                                        // The part name and unit come from the matched _单项工程 node,
                                        // not from the leaf.
                                        pdfGenerate.AddToCell2(eleD2Check.GetAttribute("施测部位名称2_3_3"));
                                        pdfGenerate.AddToCell2_Left(eleD2Check.GetAttribute("计量单位2_3_3"), 1, 1);

                                        // The quantities in this row come from the location
                                        // record.
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1LCheck.GetAttribute("位置监理审批量")), 1, 1);
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1LCheck.GetAttribute("位置承包方当期累计已完工程量")), 1, 1);
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleD1LCheck.GetAttribute("位置发包方核实工程量")), 1, 1);

                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");
                                        pdfGenerate.AddToCell2("");

                                        pdfGenerate.AddToCell2_Right("", 1, 1);
                                        pdfGenerate.AddToCell2_Right("", 1, 1);
                                        pdfGenerate.AddToCell2_Right("", 1, 1);
                                        pdfGenerate.AddToCell2_Right("", 1, 1);
                                        pdfGenerate.AddToCell2_Right("", 1, 1);
                                        pdfGenerate.AddToCell2_Right("", 1, 1);
                                        pdfGenerate.AddToCell2_Right("", 1, 1);
                                        pdfGenerate.AddToCell2_Right("", 1, 1);
                                        pdfGenerate.AddToCell2_Right("", 1, 1);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // There is no depth limit; recursion follows the XML nesting as deep as it
                    // goes.
                    Dump分部(pdfGenerate, globalCache, xNode, dataNode);
                }
            }
        }
    }
}
