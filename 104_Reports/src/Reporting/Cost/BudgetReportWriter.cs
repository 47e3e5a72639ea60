/*
 * Renders one section of a PDF budget report from cached XML. WriteBudgetReport opens a chapter
 * section, loads the cost-rule grid into a DataView and hands the rowgroup tree to
 * WriteJzgcdjNode. WriteJzgcdjNode walks nested rowgroups depth-first. For each item whose
 * templateno contains Jzgcdj12, it writes heading paragraphs and subtotal and detail rows, using a
 * table built by CreatAA. Each rule line under the item's rule_fbxjje node is matched to a grid
 * row by COSTFEEID. Its amount is that row's RULEAMOUNT or RULEPRICE value times the line's
 * COSTEXPRESSION. Every font, paragraph and cell call goes through the one shared pdfGenerate, so
 * the order of these calls sets the page layout.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;

using Alvorio.ZTB.Core;
using PdfWriterDialog;
using System.Data;
using System.Xml;
using System.Collections;

namespace Reporting.Cost
{
    /// <summary>
    /// 建筑工程单价
    /// </summary>
    public class BudgetReportWriter
    {
        /// <summary>
        /// 建筑工程单齐分部小计的表格
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        /// <param name="fbjeNode"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreatAA(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode fbjeNode)
        {
            // The font is set on the shared pdfGenerate ahead of the CreateCell2 calls below, so
            // the header cells are created after this bold 10-point setting is in place.
            pdfGenerate.SetFont("宋体", 10f, 1);
            float[] widths1 = { 2, 4, 2, 2, 2, 2, 2 };//设置宽度
            // pdfah is the table returned to the caller. HeaderRows = 1 makes iTextSharp repeat
            // its first row at the top of each page when the table breaks across pages.
            PdfPTable pdfah = pdfGenerate.CreatePDFTable(7, widths1);
            pdfah.HeaderRows = 1;

            string fbxjName = "";//分部小计列对应列的字段
            widths1 = new float[] { 2, 4, 2, 2, 2, 2, 2 };
            PdfPTable ruletitlet = pdfGenerate.CreatePDFTable(widths1);
            // The COLUMNNAME values of the item's row children are joined with no separator, and
            // an empty one contributes "0". For rows named A, empty and B the text becomes A0B;
            // with no row children it stays empty.
            foreach (XmlElement xmlElement in fbjeNode.SelectNodes("row"))
            {
                //显示列对应的字段名
                fbxjName = fbxjName + System.Convert.ToString(xmlElement.GetAttribute("COLUMNNAME") == "" ? "0" : xmlElement.GetAttribute("COLUMNNAME"));

            }
            // The title row is 合计 followed by the joined column names in a cell created with
            // arguments 1 and 6, then the seven column captions in display order.
            ruletitlet.AddCell(pdfGenerate.CreateCell2("合计"));
            ruletitlet.AddCell(pdfGenerate.CreateCell2(fbxjName, 1, 6));
            ruletitlet.AddCell(pdfGenerate.CreateCell2("序号"));
            ruletitlet.AddCell(pdfGenerate.CreateCell2("费用名称"));
            ruletitlet.AddCell(pdfGenerate.CreateCell2("费用说明"));
            ruletitlet.AddCell(pdfGenerate.CreateCell2("取费基数"));
            ruletitlet.AddCell(pdfGenerate.CreateCell2("费率(%)"));
            ruletitlet.AddCell(pdfGenerate.CreateCell2("金额(元)"));
            ruletitlet.AddCell(pdfGenerate.CreateCell2("费用性质"));
            // The header table is passed to pdfGenerate with arguments 1 and 7 rather than added
            // to pdfah here, so pdfah leaves this method with no cells added by this code.
            pdfGenerate.AddToCell2(ruletitlet, 1, 7);

            return pdfah;

        }
        /// <summary>
        /// 工程单价表
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteBudgetReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //建立章节
            Section rulesSection = pdfGenerate.CreateSection("工程造价表（分部分项工程计价表）", 1, globalCache.chap);

            //工程造价表标题
            pdfGenerate.SetFont("黑体", 16f, 1);
            // The 16-point heading font set just above applies to this title paragraph.
            // WriteJzgcdjNode sets its own fonts before writing item text.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程造价表（分部分项工程计价表）"), rulesSection);

            // The rule grid is converted from the cached node's outer XML into a DataSet. Its
            // first table is the lookup source for every COSTFEEID found in the rule lines.
            DataSet dsFbxj = PDFCommon.ConvertXMLToDataSet(globalCache.ReadNode(//分部小计显示列
                "rptydlist01_1grid1Grid").OuterXml);
            DataView dvFbxj = null;
            // When the conversion yields no tables, dvFbxj stays null. WriteJzgcdjNode reads
            // dvFbxj.Table only for rule lines that carry a COSTFEEID.
            if (dsFbxj.Tables.Count > 0) dvFbxj = dsFbxj.Tables[0].DefaultView;

            //获取rowgroup分部数据
            XmlNode xmlnode = globalCache.ReadNode("rowgroup");

            //采用递归的方式遍历每个节点
            ArrayList cards = new ArrayList();//记录所有的卡片集合
            // Recursion starts at the cached rowgroup node, and all output lands in rulesSection
            // in the order WriteJzgcdjNode visits items.
            WriteJzgcdjNode(pdfGenerate, globalCache, cards, xmlnode, dvFbxj, rulesSection);

            // The section's page break comes only after the whole tree has been written.
            pdfGenerate.NewSectionPage(rulesSection);

        }
        /// <summary>
        /// 递归进行单价表的生成
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        /// <param name="cards">所有的卡片集合</param>
        /// <param name="dataNode"></param>
        /// <param name="dvFbxj"></param>
        /// <param name="rulesSection"></param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void WriteJzgcdjNode(PDFGenerate pdfGenerate, GlobalCache globalCache,
            ArrayList cards, XmlNode dataNode, DataView dvFbxj, Section rulesSection)
        {
            // Only the nearest rowgroup descendants are visited here, and the pass below only
            // collects items whose nearest rowgroup is this node, so each priced section is
            // written once.
            int rowgroupDepth = dataNode.SelectNodes("ancestor-or-self::rowgroup").Count;
            // rowgroupDepth counts this node plus its rowgroup ancestors. Descendants with that
            // same number of rowgroup ancestors therefore have no other rowgroup between them and
            // this node. For a top-level rowgroup the depth is 1, so only its nearest nested
            // rowgroups match, and each of them repeats the step one level down.
            foreach (XmlNode xmlnode1 in dataNode.SelectNodes(".//rowgroup[count(ancestor::rowgroup) = " + rowgroupDepth + "]"))
            {
                // Nested groups are written before this group's own items, so in the PDF the inner
                // groups' output comes ahead of the items that sit directly in the enclosing
                // group.
                WriteJzgcdjNode(pdfGenerate, globalCache, cards, xmlnode1, dvFbxj, rulesSection);
            }

            // Items are selected by the same ancestor count. An item inside a nested rowgroup is
            // skipped here and picked up only by that group's own call.
            foreach (XmlNode xmlnode2 in dataNode.SelectNodes(".//nvlabodytprule1[count(ancestor::rowgroup) = " + rowgroupDepth + "]"))
            {
                XmlElement dataElement = (XmlElement)xmlnode2;
                // String.Contains is an ordinal, case-sensitive substring test. Any templateno
                // containing Jzgcdj12 qualifies, and all other items produce no output.
                if (dataElement.GetAttribute("templateno").Contains("Jzgcdj12"))
                {
                    //写PDF文件
                    pdfGenerate.SetFont("黑体", 12f, 1);
                    // Headings for the item: a bold 12-point caption, the item NAME, then in
                    // 10-point text a line joining CODE and PROJECTAMOUNT, and a second caption
                    // before the rows.
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "分部小计"), rulesSection);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, dataElement.GetAttribute("NAME")), rulesSection);
                    pdfGenerate.SetFont("宋体", 10f);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "编号：" + dataElement.GetAttribute("CODE")
                        + "     工程量：" + dataElement.GetAttribute("PROJECTAMOUNT")), rulesSection);

                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "分部小计"),
                       rulesSection);

                    // The item element itself is passed to CreatAA, whose header text comes from
                    // this item's row children.
                    PdfPTable fbxjTable = CreatAA(pdfGenerate, globalCache, xmlnode2);

                    pdfGenerate.SetFont("宋体", 10f);

                    //以下取各个分部小计金额

                    //分部小计
                    decimal fbxj = Convert.ToDecimal(
                        dataElement.GetAttribute("fbxjje") == ""
                        ? "0" : dataElement.GetAttribute("fbxjje"));


                    // Empty amount attributes such as fbxjje are read as zero. Any other text must
                    // parse as a decimal under the current culture, or Convert.ToDecimal throws
                    // FormatException. dRGF and dCLF are filled by the next loop, and dZRAJJE is
                    // replaced by the ZJF attribute after it.
                    decimal dRGF = 0;//人工费合计
                    decimal dCLF = 0;//材料费合计
                    decimal dZRAJJE = 0;//直接费合计 

                    #region// 循环人工费
                    // Only the first rule_fbxjje under the item is read, and the item must have
                    // one, since ChildNodes on a null result throws NullReferenceException. Each
                    // child is cast to XmlElement, so a comment or other non-element child throws
                    // InvalidCastException. The same walk repeats three more times below with
                    // different filters.
                    foreach (XmlNode xn in xmlnode2.SelectSingleNode(".//rule_fbxjje").ChildNodes)
                    {
                        //费用模板类别
                        string numType =
                            ((XmlElement)xmlnode2).GetAttribute("type");

                        XmlElement xe = (XmlElement)xn;
                        // Child lines without a COSTFEEID are ignored by this pass and by every
                        // later one.
                        if (xe.GetAttribute("COSTFEEID") != "")
                        {
                            // Single quotes in the id are doubled so the DataTable filter literal
                            // stays intact. The first matching row is used, and an id with no grid
                            // row throws IndexOutOfRangeException. The lookup goes to the view's
                            // underlying table, so any filter on the view does not apply.
                            DataRow dr = dvFbxj.Table.Select(
                                "COSTFEEID='" +
                                xe.GetAttribute("COSTFEEID").Replace("'", "''")
                                + "'")[0];

                            string LBObj = dr["TYPE"].ToString();
                            string GLB = dr["CALCOBJECT"].ToString();
                            string skipId = dr["SKIPID"].ToString();
                            // COSTEXPRESSION is the line's multiplier; an empty value counts as
                            // zero.
                            decimal JeSl = Convert.ToDecimal(
                                  xe.GetAttribute("COSTEXPRESSION") == ""
                                      ? "0" : xe.GetAttribute("COSTEXPRESSION"));

                            decimal fbHuoJin = 0;
                            // The item's type attribute chooses the unit value for all of its
                            // lines. "0" reads RULEAMOUNT; any other value, including empty, reads
                            // RULEPRICE; an empty grid cell counts as zero.
                            if (numType == "0")
                            {
                                fbHuoJin =
                                        Convert.ToDecimal(dr["RULEAMOUNT"].ToString() == "" ? "0"
                                        : dr["RULEAMOUNT"].ToString());
                            }
                            else
                            {
                                fbHuoJin =
                                       Convert.ToDecimal(dr["RULEPRICE"].ToString() == "" ? "0"
                                       : dr["RULEPRICE"].ToString());
                            }

                            // Lines of TYPE C count toward dRGF unless CALCOBJECT is ZC or SKIPID
                            // is ZJ. For example, a unit value of 12.5 with COSTEXPRESSION 4 adds
                            // 50.
                            if (LBObj == "C" && GLB != "ZC" && skipId != "ZJ")
                            {
                                decimal tempData = fbHuoJin * JeSl;
                                dRGF += tempData;
                            }
                            // TYPE M lines count toward dCLF unless CALCOBJECT is ZC or ZCF. A
                            // line has one TYPE, so it reaches at most one of the two totals. ZC
                            // lines reach neither and are listed separately below.
                            if (LBObj == "M" && GLB != "ZC" && GLB != "ZCF")
                            {
                                decimal tempData = fbHuoJin * JeSl;
                                dCLF += tempData;
                            }
                        }
                    }
                    #endregion

                    // The first subtotal adds the stored fbxjje and ZJF values to dRGF and dCLF.
                    // With fbxjje 100, dRGF 50, dCLF 30 and ZJF 20 it is 200.
                    dZRAJJE =
                         Convert.ToDecimal(
                          dataElement.GetAttribute("ZJF") == ""
                        ? "0" : dataElement.GetAttribute("ZJF"));

                    //分部小计、人工、材料和直接费
                    decimal tempRCJ = fbxj + dRGF + dCLF + dZRAJJE;


                    //小计
                    pdfGenerate.AddToCell2(" ");
                    // Each run of seven cell calls forms one row of the seven-column layout, with
                    // the amount in the last cell and ZCQX in the third. This row shows the
                    // combined total; the next row shows fbxjje alone.
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2(dataElement.GetAttribute("ZCQX"));
                    pdfGenerate.AddToCell2("小计");
                    pdfGenerate.AddToCell2_Right(dataElement.GetAttribute(""), 1, 1);
                    pdfGenerate.AddToCell2_Right(dataElement.GetAttribute(""), 1, 1);
                    // Math.Round on a decimal rounds half to even, so 2.345 shows as 2.34 and
                    // 2.355 as 2.36.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(tempRCJ, 2).ToString()), 1, 1);

                    pdfGenerate.AddToCell2(" ");
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2(dataElement.GetAttribute("ZCQX"));
                    pdfGenerate.AddToCell2("小计");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fbxj, 2).ToString()), 1, 1);
                    #region//计算对象为ZC的费用
                    // Second pass over the same lines. It emits one detail row for each line whose
                    // CALCOBJECT is exactly ZC, with no TYPE check.
                    foreach (XmlNode xn in xmlnode2.SelectSingleNode(".//rule_fbxjje").ChildNodes)
                    {
                        //费用模板类别
                        string numType =
                            ((XmlElement)xmlnode2).GetAttribute("type");

                        XmlElement xe = (XmlElement)xn;
                        if (xe.GetAttribute("COSTFEEID") != "")
                        {
                            DataRow dr = dvFbxj.Table.Select(
                                "COSTFEEID='" +
                                xe.GetAttribute("COSTFEEID").Replace("'", "''")
                                + "'")[0];

                            string GLB = dr["CALCOBJECT"].ToString();//计算对象类别

                            decimal JeSl = Convert.ToDecimal(
                                  xe.GetAttribute("COSTEXPRESSION") == ""
                                      ? "0" : xe.GetAttribute("COSTEXPRESSION"));

                            decimal fbHuoJin = 0;
                            if (numType == "0")
                            {
                                fbHuoJin =
                                        Convert.ToDecimal(dr["RULEAMOUNT"].ToString() == "" ? "0"
                                        : dr["RULEAMOUNT"].ToString());
                            }
                            else
                            {
                                fbHuoJin =
                                       Convert.ToDecimal(dr["RULEPRICE"].ToString() == "" ? "0"
                                       : dr["RULEPRICE"].ToString());
                            }
                            if (GLB == "ZC")
                            {
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Left(dr["RULE"].ToString(), 1, 1);
                                pdfGenerate.AddToCell2(dr["RULENAME"].ToString());
                                pdfGenerate.AddToCell2(GLB);
                                // Quantity shows three decimals and unit value two, but the amount
                                // is rounded from the unrounded product. It can therefore differ
                                // from the product of the shown figures: quantity 1.0004 at 1000
                                // shows 1.000 and 1000.00, with an amount of 1000.40.
                                pdfGenerate.AddToCell2_Right(Math.Round(JeSl, 3).ToString(), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fbHuoJin, 2).ToString()), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fbHuoJin * JeSl, 2).ToString()), 1, 1);
                            }
                        }
                    }
                    #endregion

                    // Subtotal row carrying dRGF, followed by the lines that made it up.
                    pdfGenerate.AddToCell2(" ");
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2(dataElement.GetAttribute("ZCQX"));
                    pdfGenerate.AddToCell2("小计");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dRGF, 2).ToString()), 1, 1);
                    #region//人工
                    foreach (XmlNode xn in xmlnode2.SelectSingleNode(".//rule_fbxjje").ChildNodes)
                    {
                        //费用模板类别
                        string numType =
                            ((XmlElement)xmlnode2).GetAttribute("type");

                        XmlElement xe = (XmlElement)xn;
                        if (xe.GetAttribute("COSTFEEID") != "")
                        {
                            DataRow dr = dvFbxj.Table.Select(
                                "COSTFEEID='" +
                                xe.GetAttribute("COSTFEEID").Replace("'", "''")
                                + "'")[0];

                            string LBObj = dr["TYPE"].ToString();//费用性质类别
                            string GLB = dr["CALCOBJECT"].ToString();//计算对象类别
                            string skipId = dr["SKIPID"].ToString();

                            decimal JeSl = Convert.ToDecimal(
                                  xe.GetAttribute("COSTEXPRESSION") == ""
                                      ? "0" : xe.GetAttribute("COSTEXPRESSION"));

                            decimal fbHuoJin = 0;
                            if (numType == "0")
                            {
                                fbHuoJin =
                                        Convert.ToDecimal(dr["RULEAMOUNT"].ToString() == "" ? "0"
                                        : dr["RULEAMOUNT"].ToString());
                            }
                            else
                            {
                                fbHuoJin =
                                       Convert.ToDecimal(dr["RULEPRICE"].ToString() == "" ? "0"
                                       : dr["RULEPRICE"].ToString());
                            }
                            // Same test as the dRGF accumulation above, so these rows are exactly
                            // the lines summed into the subtotal row before them, each rounded on
                            // its own.
                            if (LBObj == "C" && GLB != "ZC" && skipId != "ZJ")
                            {
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Left(dr["RULE"].ToString(), 1, 1);
                                pdfGenerate.AddToCell2(dr["RULENAME"].ToString());
                                pdfGenerate.AddToCell2(GLB);
                                pdfGenerate.AddToCell2_Right(Math.Round(JeSl, 3).ToString(), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fbHuoJin, 2).ToString()), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fbHuoJin * JeSl, 2).ToString()), 1, 1);
                            }
                        }
                    }
                    #endregion

                    // Subtotal row carrying dCLF, followed by its contributing lines.
                    pdfGenerate.AddToCell2(" ");
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2(dataElement.GetAttribute("ZCQX"));
                    pdfGenerate.AddToCell2("小计");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dCLF, 2).ToString()), 1, 1);
                    #region //材料
                    foreach (XmlNode xn in xmlnode2.SelectSingleNode(".//rule_fbxjje").ChildNodes)
                    {
                        //费用模板类别
                        string numType =
                            ((XmlElement)xmlnode2).GetAttribute("type");

                        XmlElement xe = (XmlElement)xn;
                        if (xe.GetAttribute("COSTFEEID") != "")
                        {
                            DataRow dr = dvFbxj.Table.Select(
                                "COSTFEEID='" +
                                xe.GetAttribute("COSTFEEID").Replace("'", "''")
                                + "'")[0];

                            string LBObj = dr["TYPE"].ToString();//费用性质类别
                            string GLB = dr["CALCOBJECT"].ToString();//计算对象类别

                            decimal JeSl = Convert.ToDecimal(
                                  xe.GetAttribute("COSTEXPRESSION") == ""
                                      ? "0" : xe.GetAttribute("COSTEXPRESSION"));

                            decimal fbHuoJin = 0;
                            if (numType == "0")
                            {
                                fbHuoJin =
                                        Convert.ToDecimal(dr["RULEAMOUNT"].ToString() == "" ? "0"
                                        : dr["RULEAMOUNT"].ToString());
                            }
                            else
                            {
                                fbHuoJin =
                                       Convert.ToDecimal(dr["RULEPRICE"].ToString() == "" ? "0"
                                       : dr["RULEPRICE"].ToString());
                            }
                            // Same test as the dCLF accumulation, which keeps detail rows and
                            // subtotal in step. Changing one of the two conditions without the
                            // other breaks that match.
                            if (LBObj == "M" && GLB != "ZC" && GLB != "ZCF")
                            {
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Left(dr["RULE"].ToString(), 1, 1);
                                pdfGenerate.AddToCell2(dr["RULENAME"].ToString());
                                pdfGenerate.AddToCell2(GLB);
                                pdfGenerate.AddToCell2_Right(Math.Round(JeSl, 3).ToString(), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fbHuoJin, 2).ToString()), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fbHuoJin * JeSl, 2).ToString()), 1, 1);
                            }
                        }
                    }
                    #endregion

                    // These four totals come straight from the item's XJ, ZHCSFY, YGFTOTALACOUNT
                    // and AQWMSGF attributes, with empty read as zero. None is recomputed from the
                    // lines above.
                    decimal tempXJJE =
                    dataElement.GetAttribute("XJ") == "" ?
                                      Convert.ToDecimal("0") : Convert.ToDecimal(dataElement.GetAttribute("XJ"));//小计金额
                    decimal tempZHCSFY =
                    dataElement.GetAttribute("ZHCSFY") == "" ?
                                      Convert.ToDecimal("0") : Convert.ToDecimal(dataElement.GetAttribute("ZHCSFY"));
                    decimal tempYGF = dataElement.GetAttribute("YGFTOTALACOUNT") == "" ?
                                      Convert.ToDecimal("0") : Convert.ToDecimal(dataElement.GetAttribute("YGFTOTALACOUNT"));//预估费
                    decimal tempZASZJF = dataElement.GetAttribute("AQWMSGF") == "" ?
                                      Convert.ToDecimal("0") : Convert.ToDecimal(dataElement.GetAttribute("AQWMSGF"));//安全生产文明施工费

                    // Rows numbered 四 and 五 carry the stored XJ and ZHCSFY totals in their last
                    // cell.
                    pdfGenerate.AddToCell2("四");
                    pdfGenerate.AddToCell2_Left("工程费用小计", 1, 1);
                    pdfGenerate.AddToCell2_Left(dataElement.GetAttribute(""), 1, 1);
                    pdfGenerate.AddToCell2("小计");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(tempXJJE, 2).ToString()), 1, 1);

                    pdfGenerate.AddToCell2("五");
                    pdfGenerate.AddToCell2_Left("再安全费数（需再次摊销在总承包安全施工费）", 1, 1);
                    pdfGenerate.AddToCell2_Left(dataElement.GetAttribute(""), 1, 1);
                    pdfGenerate.AddToCell2("小计");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(tempZHCSFY, 2).ToString()), 1, 1);

                    // This row passes an empty string to ConvertJE for its amount cell instead of
                    // a stored total.
                    pdfGenerate.AddToCell2(" ");
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Left(dataElement.GetAttribute(""), 1, 1);
                    pdfGenerate.AddToCell2("小计");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(""), 1, 1);

                    // The stored YGFTOTALACOUNT total, followed by the stored AQWMSGF total under
                    // its own caption.
                    pdfGenerate.AddToCell2(" ");
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Left(dataElement.GetAttribute(""), 1, 1);
                    pdfGenerate.AddToCell2("小计");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(tempYGF, 2).ToString()), 1, 1);

                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("其中安全生产文明施工费", 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("小计");
                    pdfGenerate.AddToCell2_Right(dataElement.GetAttribute(""), 1, 1);
                    pdfGenerate.AddToCell2_Right(dataElement.GetAttribute(""), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(tempZASZJF, 2).ToString()), 1, 1);
                    // A closing text cell, created with arguments 1 and 7, follows the last amount
                    // row.
                    pdfGenerate.AddToCell2_NoBoard("六、其他项目费用√无", 1, 7);

                    // The table from CreatAA enters the section once per qualifying item, only
                    // after all of that item's rows have been written through pdfGenerate.
                    pdfGenerate.AddInSection(fbxjTable, rulesSection);


                }

            }
        }
    }
}
