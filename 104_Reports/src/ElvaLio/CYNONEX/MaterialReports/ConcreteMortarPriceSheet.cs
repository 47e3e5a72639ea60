/*
 * Builds the concrete and mortar unit price sheet as one PDF section: a title, the contract number
 * and project name, then an 11-column table with one row per summary item that carries mix
 * details. WritePbzc reads the labour, material and machine summary twice. As a DataTable it looks
 * up material names by RcjId, and as XML it reads each item's PbZc/PbZcMx mix details, from which
 * the cement, sand, stone and water quantities are filled. Cells are written through pdfGenerate
 * without naming a table, so TableHeader must be called first and the table is added to the
 * section only after the last row. GetMXNodeFormBTNode is a recursive collector of Qdmx nodes.
 */
using System;
using System.Linq;
using Alvorio.ZTB.Core;
using System.Collections;
using com.alvorio.db;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using System.Data.SQLite;
using Zbb;

namespace ElvaLio.CYNONEX.MaterialReports
{
    class ConcreteMortarPriceSheet
    {
        #region 12、砼及砂浆材料单价计算表：

        /// <summary>
        /// Lays out four single columns, a nested six-column quantity block and a unit price
        /// column, which add up to the 11 columns of the outer table; the relative widths 1, 4, 3
        /// and so on share the page width in that ratio.
        /// </summary>
        static PdfPTable TableHeader(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont("宋体", 9, 1);
            float[] width = new float[] { 1, 4, 3, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(11, width);
            pdfGenerate.AddToCell2("编号");
            pdfGenerate.AddToCell2("硂标号");
            pdfGenerate.AddToCell2("水泥强度等级");
            pdfGenerate.AddToCell2("级配");
            width = new float[] { 2, 2, 2, 2, 2, 2 };
            PdfPTable table2 = pdfGenerate.CreatePDFTable(width);
            // The nested table's first cell spans all six columns as a caption, so the six
            // material headings fall on its second row.
            table2.AddCell(pdfGenerate.CreateCell2("预算量", 1, 6));
            table2.AddCell(pdfGenerate.CreateCell2("水泥(kg)"));
            table2.AddCell(pdfGenerate.CreateCell2("砂(m3)"));
            table2.AddCell(pdfGenerate.CreateCell2("石子(m3)"));
            table2.AddCell(pdfGenerate.CreateCell2("外加剂(kg)"));
            table2.AddCell(pdfGenerate.CreateCell2("掺合料(kg)"));
            table2.AddCell(pdfGenerate.CreateCell2("水(m3)"));
            pdfGenerate.AddToCell2(table2, 1, 6);
            pdfGenerate.AddToCell2("单价(元/m3)");
            return table;
        }

        public static void WritePbzc(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("砼及砂浆材料单价计算表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "砼及砂浆材料单价计算表"), section);
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同编号：" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
            PdfPTable tableheader = TableHeader(pdfGenerate, globalCache);
            pdfGenerate.SetFont("宋体", 9f);

            // Only the first table of the converted DataSet is used; when the node yields no
            // table, rcjTable stays null and the sheet gets a header but no rows.
            DataSet dataset = PDFCommon.ConvertXMLToDataSet(globalCache.ReadNode("/JingJiBiao/Gcxx/Rcjhz").OuterXml);
            System.Data.DataTable rcjTable = null;
            if (dataset.Tables.Count > 0)
                //人材机表
                rcjTable = dataset.Tables[0];

            decimal cementCnt;//水泥 
            cementCnt = 0;
            decimal sandCnt;//砂
            sandCnt = 0;
            decimal stoneCnt;//石
            stoneCnt = 0;
            decimal waterCnt;//水
            waterCnt = 0;

            int i = 1;
            if (rcjTable != null)
            {
                foreach (DataRow r in rcjTable.Rows)
                {
                    string rcjId = r["RcjId"].ToString();
                    string rcjLb = r["Rcjlb"].ToString();  //人材机类别
                    // Fetches the XML element with the same RcjId, so that its mix details and its
                    // Mc and Ysj attributes can be read.
                    XmlNode node = globalCache.ReadNode("/JingJiBiao/Gcxx/Rcjhz/RcjhzMx[@RcjId='" + rcjId + "']");
                    XmlElement ele = (XmlElement)node;
                    XmlNodeList child = node.SelectNodes("PbZc/PbZcMx"); //砼及砂浆材料单价计算表

                    if (child.Count > 0 && rcjLb == "2")  //砼及砂浆材料单价
                    {
                        // Quantities are reset for each item, so a material missing from this
                        // item's details prints 0 instead of the previous item's value.
                        cementCnt = 0;
                        sandCnt = 0;
                        stoneCnt = 0;
                        waterCnt = 0;
                        foreach (XmlElement child1 in child)
                        {
                            // Each detail's RcjId must match a row in rcjTable, because the first
                            // match is taken with [0].
                            var sceclb = rcjTable.Select("RcjId='" + child1.GetAttribute("RcjId") + "'")[0]["sclb"].ToString();
                            var matname = rcjTable.Select("RcjId='" + child1.GetAttribute("RcjId") + "'")[0]["Mc"].ToString(); //材料名称
                            // An empty Sl reads as 0; any other text must parse as a decimal or
                            // Convert.ToDecimal throws.
                            var qtycnt = Convert.ToDecimal(child1.GetAttribute("Sl") == "" ? "0" : child1.GetAttribute("Sl"));  //数量
                            // The order of the tests decides the column: a name with 水泥 is taken
                            // as cement before the water test can see it, and a name containing
                            // both 石 and 砂 counts as stone. Each match assigns rather than adds,
                            // so a second detail of the same material replaces the first.
                            if (matname.Contains("水泥")) cementCnt = qtycnt; else if (matname.Contains("石")) stoneCnt = qtycnt; else if (matname.Contains("砂")) sandCnt = qtycnt; else if (matname.Contains("水") && !matname.Contains("水泥")) waterCnt = qtycnt;
                        }

                        //砼及砂浆材料单价
                        var m_name = ele.GetAttribute("Mc").ToString(); //子目名称
                        // The item name is split on single spaces; for example "C20 强度等级32.5 二级配"
                        // gives the name column "C20", strength "32.5" and grading "二". Later
                        // tokens with neither keyword are dropped.
                        var m_names = m_name.Split(' ');
                        var m_name_ = m_names[0]; //子目名称
                        var m_gcs_qd = ""; //强度等级
                        var m_sp_jp = "";  //级配
                        foreach (var m_y in m_names)
                        {
                            if (m_y.Contains("强度等级"))
                            {
                                m_gcs_qd = m_y.Replace("强度等级", "");
                            }
                            else if (m_y.Contains("级配"))
                            {
                                m_sp_jp = m_y.Replace("级配", "");
                            }
                        }

                        // The row number advances only for printed items, so numbering stays
                        // consecutive when summary rows are skipped.
                        pdfGenerate.AddToCell2(i++.ToString());
                        pdfGenerate.AddToCell2_Left(m_name_.Trim(), 1, 1);
                        pdfGenerate.AddToCell2_Left(m_gcs_qd.Trim(), 1, 1);
                        pdfGenerate.AddToCell2_Left(m_sp_jp.Trim(), 1, 1);

                        //水泥
                        pdfGenerate.AddToCell2_Right(cementCnt.ToString(), 1, 1);
                        //砂
                        pdfGenerate.AddToCell2_Right(sandCnt.ToString(), 1, 1);
                        //石子
                        pdfGenerate.AddToCell2_Right(stoneCnt.ToString(), 1, 1);
                        //外加剂 kg
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        //掺合料 kg
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        //水
                        pdfGenerate.AddToCell2_Right(waterCnt.ToString(), 1, 1);
                        //单价
                        pdfGenerate.AddToCell2_Right(ele.GetAttribute("Ysj"), 1, 1);
                    }
                }
            }
            // Added only after every row has been written, so the finished table goes into the
            // section in one piece.
            pdfGenerate.AddInSection(tableheader, section);
            pdfGenerate.NewSectionPage(section);

        }

        /// <summary>
        /// Walks a QdBt subtree depth first, descending into nested QdBt nodes before appending
        /// this node's own Qdmx children, so deeper items come earlier in qdmxlst. pdfGenerate and
        /// globalCache are only passed along.
        /// </summary>
        static void GetMXNodeFormBTNode(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList qdmxlst, XmlNode node)
        {
            foreach (XmlNode node2 in node.SelectNodes("QdBt"))
            {
                GetMXNodeFormBTNode(pdfGenerate, globalCache, qdmxlst, node2);
            }
            foreach (XmlNode node2 in node.SelectNodes("Qdmx"))
            {
                qdmxlst.Add(node2);
            }

        }
        #endregion
    }
}
