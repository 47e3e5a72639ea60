/*
 * Builds one PDF section with a ten-column table of work-item rows taken from an XML document,
 * followed by a filtered list of measure rows. WriteFbfx writes the title and a segment line, then
 * gets the table header from CreateFbfxHeader. It flattens the first XML tree with Arry_xunhuan
 * and the second with ArryCS_xunhuan, which keeps only rows whose x_csblf matches. Both lists are
 * walked the same way: rows are grouped by their enclosing Table, each group gets a heading row
 * and a named subtotal row, and one sequence number runs across both lists. Cells are added
 * through the shared pdfGenerate object in row order, so the header must be built before any rows.
 */
using System.Collections;
using System.Xml;
using PdfWriterDialog;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace PdfReports
{
    public partial class SectionReportWriter
    {
        /// <summary>
        /// Builds the header as six plain cells, then a nested four-column table placed in one cell
        /// that spans the last four columns. In the nested table the two numbers after the text act
        /// as row span, then column span. 偏离率 spans all four columns, 报价, 基准 and 投标 each span two
        /// rows, and 最高 fills the slot left under 平均.
        /// </summary>
        private static PdfPTable CreateFbfxHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.SIMHEI, 9);
            float[] widths = new float[10] { 1, 3, 3, 3, 1, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(10, widths);
            // HeaderRows = 1 makes iText repeat this first row, nested block included, on every
            // page the table breaks onto.
            table.HeaderRows = 1;
            // These six cells go through pdfGenerate, not straight to table, and their order fixes
            // the first six columns, with widths 1, 3, 3, 3, 1 and 2.
            PdfPCell cell = pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程项目编号");
            pdfGenerate.AddToCell2("工程项目名称");
            pdfGenerate.AddToCell2("强度等级/性能");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("投标直接费");

            widths = new float[4] { 2, 2, 2, 2 };
            PdfPTable table2 = pdfGenerate.CreatePDFTable(widths);

            table2.AddCell(pdfGenerate.CreateCell2("偏离率", 1, 4));
            table2.AddCell(pdfGenerate.CreateCell2("报价", 2, 1));
            table2.AddCell(pdfGenerate.CreateCell2("基准", 2, 1));
            table2.AddCell(pdfGenerate.CreateCell2("平均", 1, 1));
            table2.AddCell(pdfGenerate.CreateCell2("投标 ", 2, 1));
            table2.AddCell(pdfGenerate.CreateCell2("最高 ", 1, 1));

            // One cell spanning four columns brings the header row to 6 + 4 = 10, matching the
            // table.
            pdfGenerate.AddToCell2(table2, 1, 4);
            return table;

        }
        /// <summary>
        /// Every row written below adds cells whose column spans total ten; for example a group
        /// heading row is 1 + 1 + 2 + 4 + 1 + 1. Any change to a row's cells must keep that sum, or
        /// all later cells shift into the wrong columns.
        /// </summary>
        public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlDocument xmlDanWeiGCDoc)
        {
            Section rootSection = pdfGenerate.CreateSection("附表分项明细表", 1, globalCache.chap);


            // The font is set on pdfGenerate before the elements that use it: bold size 18 for the
            // title, then size 9 for everything after it.
            pdfGenerate.SetFont(BaseFont.SIMHEI, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "附表分项明细表"), rootSection);

            pdfGenerate.SetFont(BaseFont.SIMHEI, 9);
            Phrase phrase = pdfGenerate.CreatePhrase("段号：");
            Chunk chunk2 = pdfGenerate.CreateChunk(globalCache.strDwgcBH + "号段" + globalCache.strDwgcMC + "");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk2), rootSection);

            PdfPTable table = CreateFbfxHeader(pdfGenerate);

            // Sequence number shared by both loops, so measure rows continue the item numbering
            // rather than restarting at 1.
            int i = 1;

            // Name of the open group, used to label its subtotal row.
            string strOld = "";

            XmlNode xmlNode = xmlDanWeiGCDoc.SelectSingleNode("ExcelDocument"); //所有单位工程
            ArrayList nodeList = new ArrayList();
            if (xmlNode != null)
                Arry_xunhuan(nodeList, xmlNode);

            bool isTag = false;
            XmlNode oldNode = null;
            foreach (XmlNode node in nodeList)
            {
                XmlNode nodeparent;
                // Group key is the row's enclosing Table, or that table's parent when the parent
                // is also a Table. For ExcelDocument > Table A > Table B > Row r1, and A > Row r2,
                // both r1 and r2 map to A and share one heading. Rows directly under the document
                // element get null.
                if (node.ParentNode != null && node.ParentNode.Name == "Table")
                {
                    if (node.ParentNode.ParentNode != null && node.ParentNode.ParentNode.Name == "Table")
                        nodeparent = node.ParentNode.ParentNode;
                    else
                        nodeparent = node.ParentNode;
                }
                else
                {
                    nodeparent = null;
                }
                // The key is compared by reference with the previous row's group. A heading is
                // written whenever the key changes, so a group whose rows are not adjacent in the
                // list gets a new heading each time it resumes.
                if (oldNode != nodeparent)
                {
                    oldNode = nodeparent;
                    // Any change of group, to the next division or to rows outside any division,
                    // first closes the open division with its subtotal. Before the first heading
                    // there is no earlier division, so no subtotal row is written.
                    if (isTag)
                    {
                        //统计
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(strOld + "合计", 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2("");
                        isTag = false;
                    }
                    // The heading shows the code from c and the name from d, which spans two
                    // columns. Attributes[...] returns null for a missing attribute, so a group
                    // Table lacking c or d throws here.
                    if (oldNode != null)
                    {
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2(oldNode.Attributes["c"].Value);
                        pdfGenerate.AddToCell2_Left(oldNode.Attributes["d"].Value, 1, 2);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2("");

                        strOld = oldNode.Attributes["d"].Value;
                        isTag = true;
                    }
                }

                // The cast holds because only nodes selected by the name Row are collected.
                XmlElement element = (XmlElement)node;

                
                pdfGenerate.AddToCell2((i++).ToString()); //序号
                pdfGenerate.AddToCell2(element.GetAttribute("c"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("d"), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute("f"), 0, "", 1, 1); //计量单位
                pdfGenerate.AddToCell2(element.GetAttribute("g"), 1, "", 1, 1); //数量
                // The amount in h goes through ConvertJE, and the next three columns are left
                // blank.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("h")), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                // The last column shows x_je only when x_xm is exactly 否. Any other value,
                // including a missing attribute, for which GetAttribute returns an empty string,
                // gets ConvertJE of an empty string.
                if (element.GetAttribute("x_xm") == "否")
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("x_je")), 1, 1);
                else
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(""), 1, 1);
            }
            // The last group's named subtotal is not written here, because that row is written
            // only on a change of group. This 分部合计 row closes the list instead, and only when the
            // final rows belonged to a group.
            if (oldNode != null)
            {
                //统计
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("分部合计", 1, 2);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2("");
            }

            // Heading for the measures part, written whether or not any measure rows follow.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("措施费项目", 1, 2);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2("");

            #region 措施项目
            // The second list comes from the ExcelDocument22 element, filtered by ArryCS_xunhuan.
            // isTag and oldNode are reset, but strOld and i carry over from the first list.
            XmlNode xmlNode2 = xmlDanWeiGCDoc.SelectSingleNode("ExcelDocument22");
            ArrayList nodeList2 = new ArrayList();
            if (xmlNode2 != null)
                ArryCS_xunhuan(nodeList2, xmlNode2);
            isTag = false;
            oldNode = null;
            foreach (XmlNode node in nodeList2)
            {
                XmlNode nodeparent;
                if (node.ParentNode != null && node.ParentNode.Name == "Table")
                {
                    if (node.ParentNode.ParentNode != null && node.ParentNode.ParentNode.Name == "Table")
                        nodeparent = node.ParentNode.ParentNode;
                    else
                        nodeparent = node.ParentNode;
                }
                else
                {
                    nodeparent = null;
                }
                if (oldNode != nodeparent)
                {
                    oldNode = nodeparent;
                    // As above, any change of group first closes the open division.
                    if (isTag)
                    {
                        //统计                         
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(strOld + "合计", 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        isTag = false;
                    }
                    if (oldNode != null)
                    {
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2(oldNode.Attributes["c"].Value);
                        pdfGenerate.AddToCell2_Left(oldNode.Attributes["d"].Value, 1, 2);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);

                        strOld = oldNode.Attributes["d"].Value;
                        isTag = true;
                    }
                }

                XmlElement element = (XmlElement)node;

                pdfGenerate.AddToCell2((i++).ToString()); //序号
                pdfGenerate.AddToCell2(element.GetAttribute("c"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("d"), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute("f"), 0, "", 1, 1); //计量单位
                pdfGenerate.AddToCell2(element.GetAttribute("g"), 1, "", 1, 1); //数量
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("h")), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
            }
            // Same closing rule as the first list: 措施费小计 appears only when the last measure row
            // was grouped.
            if (oldNode != null)
            {
                //统计
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("措施费小计", 1, 2);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
            }
            #endregion

            // The grand total row is one cell spanning seven columns plus three blank
            // right-aligned cells, which makes ten.
            pdfGenerate.AddToCell2("合计", 1, 7);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);

            // The table joins the section only after all rows are in, and the section then ends
            // with a new page.
            pdfGenerate.AddInSection(table, rootSection);
            pdfGenerate.NewSectionPage(rootSection);
        }

        /// <summary>
        /// Flattens the tree depth first, so each nested Table's rows are collected before this
        /// node's own Row children. Only children named Table or Row are visited. For example, if A
        /// holds Table B and Row r2, and B holds r1, the result is r1, r2.
        /// </summary>
        private static void Arry_xunhuan(ArrayList nodeList, XmlNode xmlNode)
        {
            foreach (XmlNode node in xmlNode.SelectNodes("Table"))
            {
                Arry_xunhuan(nodeList, node);
            }

            foreach (XmlNode node in xmlNode.SelectNodes("Row"))
            {
                nodeList.Add(node);
            }


        }

        /// <summary>
        /// Walks the tree the same way as Arry_xunhuan, but keeps a Row only when x_csblf is the
        /// text 1.5 or 0.3. The match is a string comparison, so a value written as 1.50 is not
        /// kept.
        /// </summary>
        private static void ArryCS_xunhuan(ArrayList nodeList, XmlNode xmlNode)
        {
            foreach (XmlNode node in xmlNode.SelectNodes("Table"))
            {
                ArryCS_xunhuan(nodeList, node);
            }

            foreach (XmlNode node in xmlNode.SelectNodes("Row"))
            {
                XmlElement element = (XmlElement)node;
                if (element.GetAttribute("x_csblf") == "1.5" || element.GetAttribute("x_csblf") == "0.3" )
                {
                    nodeList.Add(node);
                }
            }


        }

    }
}
