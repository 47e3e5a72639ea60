/*
 * Writes the 核工程量清单 section, made up of a title, the project name and number, and one 18-column
 * table. Recursion分类分项 first collects the 节点 elements with f_showStyle "01" under the 业主材料_分类分项工程
 * node, with deeper ones first. WriteGclqd1 then walks that list. Each time the grouping 节点
 * changes, it writes a summary row. For every listed node, it also writes one row per 业主材料_定额库
 * entry that shares the node's f_guid_ZonghehegongxuGainian and has f_showStyle "24". All rows are
 * numbered by one running counter and written as cells through the shared PDFGenerate instance.
 */
using PdfWriterDialog;
using Alvorio.ZTB.Core;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Xml;

namespace Reports.Pdf
{
    public class Gclqd1Report
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable ReturnTable(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            pdfGenerate.SetFont("SimSun", 10, 1);
            float[] fltWidth = new float[] { 1f,2f, 4f, 2f, 2f,2f,2f,2f,2f,2f,2f,2f,2f,2f,2f,2f,2f,2f };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(18, fltWidth);
            // The header is the table's first row and repeats whenever the table breaks across
            // pages.
            table.HeaderRows = 1;
            // The header supplies 18 cells in order: three leading titles, three time bases
            // grouped under 工程量, six columns grouped under 合同价, and six trailing titles. Every
            // data row in WriteGclqd1 must also supply exactly 18 cells.
            iTextSharp.text.pdf.PdfPCell pdfCell = pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("子目编码");
            pdfGenerate.AddToCell2("单位工程和分部分项名称");
            fltWidth = new float[] { 2f, 2f, 2f};
            iTextSharp.text.pdf.PdfPTable tabelTemp = pdfGenerate.CreatePDFTable(fltWidth);
            tabelTemp = pdfGenerate.CreatePDFTable(fltWidth);
            tabelTemp.AddCell(pdfGenerate.CreateCell2("工程量",1,3));
            tabelTemp.AddCell(pdfGenerate.CreateCell2("到合同横道图时间"));
            tabelTemp.AddCell(pdfGenerate.CreateCell2("到变更横道图时间"));
            tabelTemp.AddCell(pdfGenerate.CreateCell2("到实际施工时间"));
            pdfGenerate.AddToCell2(tabelTemp, 1, 3);
            fltWidth = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };
            tabelTemp = pdfGenerate.CreatePDFTable(fltWidth);
            tabelTemp.AddCell(pdfGenerate.CreateCell2("合同价",1,6));
            tabelTemp.AddCell(pdfGenerate.CreateCell2("单位价",1,4));
            tabelTemp.AddCell(pdfGenerate.CreateCell2("合价",2,1));
            tabelTemp.AddCell(pdfGenerate.CreateCell2("调差价",2,1));
            tabelTemp.AddCell(pdfGenerate.CreateCell2("其中"));
            tabelTemp.AddCell(pdfGenerate.CreateCell2("单价"));
            tabelTemp.AddCell(pdfGenerate.CreateCell2("合价"));
            tabelTemp.AddCell(pdfGenerate.CreateCell2("机械费"));
            pdfGenerate.AddToCell2(tabelTemp,1,6);
            pdfGenerate.AddToCell2("单价确定方式");
            pdfGenerate.AddToCell2("价格资料\n编号");
            pdfGenerate.AddToCell2("综合\n单位");
            pdfGenerate.AddToCell2("超出工程\n量25%部分\n系数");
            pdfGenerate.AddToCell2("说明");
            pdfGenerate.AddToCell2("备注");
            return table;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static void WriteGclqd1(PDFGenerate pdfGenerate,
            PdfWriterDialog.GlobalCache globalCache)
        {
            // 
            // 编辑核工程量清单页（1）
            // 
            iTextSharp.text.Section section = pdfGenerate.CreateSection("核工程量清单", 1, globalCache.chap);
            // 页标题
            pdfGenerate.SetFont("SimHei", 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "核工程量清单"), section);
            pdfGenerate.SetFont("SimHei", 12f, 1);
            // 工程名称
            iTextSharp.text.Phrase phrase_工程名称 = pdfGenerate.CreatePhrase("工程名称：");
            pdfGenerate.SetFont("SimSun", 12f);
            iTextSharp.text.Chunk chunk_工程名称 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + " " + globalCache.strDwgcBH + "  ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase_工程名称, chunk_工程名称), section);

            iTextSharp.text.pdf.PdfPTable table = ReturnTable(pdfGenerate, globalCache);
            pdfGenerate.SetFont("SimSun", 10f);
            XmlNode node_分类分项 = globalCache.ReadNode_Temp("业主材料_分类分项工程");
            System.Collections.ArrayList list_node分类分项 = new System.Collections.ArrayList();
            XmlElement Xelement分类分项 = (XmlElement)node_分类分项;
            // Without f_showStyle "15" on the root, the list stays empty and the table holds only
            // its header row.
            if (Xelement分类分项.GetAttribute("f_showStyle") == "15")
            {
                Recursion分类分项(pdfGenerate, globalCache, list_node分类分项, node_分类分项);
            }
           
            // One counter numbers summary rows and quota rows together: a summary row numbered 1
            // followed by two matching quotas gives rows 1, 2 and 3.
            int intAutoNum = 1;
            XmlNode nodeLast父节点 = null;
            foreach (XmlNode node节点 in list_node分类分项)
            {
                //显示单位工程
                XmlNode node父节点 = null;
                // This chooses the grouping node. If both the grandparent and the
                // great-grandparent are 节点 elements, the grandparent is used; if only the
                // grandparent is, the parent is used. For X/A/B/node where X is a 节点 the group is
                // A, and where X is not a 节点 it is B. A node whose grandparent is not a 节点 has no
                // group.
                if (node节点.ParentNode.ParentNode != null && node节点.ParentNode.ParentNode.Name == "节点")
                {
                    //修正单位工程（专业）为最顶层，而非「分部分项导入/」
                    if (node节点.ParentNode.ParentNode.ParentNode != null &&
                        node节点.ParentNode.ParentNode.ParentNode.Name == "节点")
                        node父节点 = node节点.ParentNode.ParentNode;
                    else node父节点 = node节点.ParentNode;

                }
                else
                {
                    node父节点 = null;
                }

                // Groups are compared by reference. Consecutive listed nodes of one group share
                // one summary row, while a group that reappears after another group gets a second
                // summary row.
                if (nodeLast父节点 != node父节点)
                {
                    nodeLast父节点 = node父节点;

                    if (nodeLast父节点 != null)
                    {
                        // Amounts come from the first listed node of the new group, while code,
                        // name and the trailing descriptive columns come from the group node.
                        // Every attribute read through Attributes[...] must exist, since .Value on
                        // a missing one throws NullReferenceException.
                        XmlElement node_单工程项目 = (XmlElement)node节点;
                        pdfGenerate.AddToCell2((intAutoNum++).ToString());
                        pdfGenerate.AddToCell2(nodeLast父节点.Attributes["f_ParentUniqueCodeNo"].Value);
                        pdfGenerate.AddToCell2_Left(nodeLast父节点.Attributes["名称"].Value);
                        double d合同量 = 0;
                        // 合同量 is 合计金额 divided by 工程量, with empty attributes read as 0. It stays 0
                        // when 工程量 is zero. For example, 1200 / 40 = 30, which prints as 30 after
                        // rounding to two places.
                        if (double.Parse(node_单工程项目.GetAttribute("工程量") == "" ? "0" : node_单工程项目.GetAttribute("工程量")) != 0)
                        {
                            d合同量 = double.Parse(node_单工程项目.GetAttribute("合计金额") == "" ? "0" : node_单工程项目.GetAttribute("合计金额")) /
                                          double.Parse(node_单工程项目.GetAttribute("工程量") == "" ? "0" : node_单工程项目.GetAttribute("工程量"));
                        }
                        double d工程量 = double.Parse(node_单工程项目.GetAttribute("工程量") == "" ? "0" : node_单工程项目.GetAttribute("工程量"));
                        //工程量
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d工程量, 4).ToString()));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d合同量,2).ToString()));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node_单工程项目.GetAttribute("合计金额")));
                        //到合同横道图时间、到变更横道图时间、到实际施工时间
                        pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2("");
                        //单位价、合价、调差价、机械费
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node_单工程项目.GetAttribute("单价")));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node_单工程项目.GetAttribute("合计金额")));
                        // d合价 adds 单价 and 合计金额, so 30 + 1200 = 1230, then rounds to two places.
                        // With this cell the summary row has produced 12 of its 18 cells.
                        double d合价 = double.Parse(node_单工程项目.GetAttribute("单价") == "" ? "0" : node_单工程项目.GetAttribute("单价")) +
                                       double.Parse(node_单工程项目.GetAttribute("合计金额") == "" ? "0" : node_单工程项目.GetAttribute("合计金额"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d合价,2).ToString()));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nodeLast父节点.Attributes["f_ParentUniqueCodeNo"].Value));
                        //单价确定方式、价格资料编号、综合单位、超出工程量25%部分系数、备注
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nodeLast父节点.Attributes["f_DanWeiZhongLeiMC"].Value));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nodeLast父节点.Attributes["f_ZyHeGongXuGuiFanMC"].Value));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nodeLast父节点.Attributes["单位"].Value));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nodeLast父节点.Attributes["超25%工程量系数"].Value));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nodeLast父节点.Attributes["备注"].Value));
                    }
                }

                // Quota rows are written for every listed node, including nodes that have no
                // grouping node and therefore no summary row.
                XmlElement node_节点 = (XmlElement)node节点;
                // The 定额库 node is read again for each listed node. The foreach casts every one of
                // its children to XmlElement, so a non-element child throws InvalidCastException.
                XmlNode node_定额库 = globalCache.ReadNode_Temp("业主材料_定额库");
                foreach (XmlElement node_定额 in node_定额库.ChildNodes)
                {
                    // A quota matches only on an equal f_guid_ZonghehegongxuGainian together with
                    // f_showStyle "24". Several matches give several numbered rows, and no match
                    // gives none.
                    if (node_节点.GetAttribute("f_guid_ZonghehegongxuGainian") == node_定额.GetAttribute("f_guid_ZonghehegongxuGainian") &&
                        node_定额.GetAttribute("f_showStyle") == "24")
                    {
                        pdfGenerate.AddToCell2((intAutoNum++).ToString());
                        pdfGenerate.AddToCell2(node_定额.GetAttribute("f_UniqueCodeNoHuiZong"));
                        pdfGenerate.AddToCell2_Left(node_定额.GetAttribute("名称"));
                        pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2_Left(""); pdfGenerate.AddToCell2_Left("");
                        // The quantity comes from the listed node rather than the quota and is
                        // rounded to four places. The empty strings around it pad the row out to
                        // the 18 header columns.
                        double d工程量 = double.Parse(node_节点.GetAttribute("工程量") == "" ? "0" : node_节点.GetAttribute("工程量"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d工程量, 4).ToString()));
                        pdfGenerate.AddToCell2(node_定额.GetAttribute("特征"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node_定额.GetAttribute("合计单价")));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node_定额.GetAttribute("合计金额")));
                        pdfGenerate.AddToCell2_Left(""); pdfGenerate.AddToCell2_Left(""); pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(""); pdfGenerate.AddToCell2_Left(""); pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(""); pdfGenerate.AddToCell2_Left("");
                    }
                }
            }
            
            // The table joins the section only after every summary and quota row has been written.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// 把「分类分项工程/」导的子项目查找出来，list以f_guid_ZonghehegongxuGainian指定分部分项子目
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        /// <param name="list_node分类分项"></param>
        /// <param name="node_节点">节点，应该为「分类分项工程/」节点</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void Recursion分类分项(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache,
            ArrayList list_node分类分项, XmlNode node_节点)
        {
            // All 节点 children are recursed into before this level's children are listed, so deeper
            // entries come first: for X → P("01") → Q("01"), the list becomes Q, P.
            foreach (XmlNode node分类 in node_节点.SelectNodes("节点"))
            {
                Recursion分类分项(pdfGenerate, globalCache, list_node分类分项, node分类);
            }
            //把「单工程项目节点」/「分类分项工程」下的子节点查找出来，子节点为「分类节点/」或「分支节点/」
            foreach (XmlNode node分类 in node_节点.SelectNodes("节点"))
            {
                XmlElement Xelement分类 = (XmlElement)node分类;
                // Only nodes with f_showStyle "01" are listed, but the recursion above descends
                // through every 节点 whatever its style.
                if (Xelement分类.GetAttribute("f_showStyle") == "01")
                    list_node分类分项.Add(node分类);
            }
        }
    }
}
