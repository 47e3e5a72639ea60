/*
 * Builds PDF tables with 12 columns, one per item node of a cached XML tree. Each table holds an
 * info row, a rate header, one unit-price row per child, a totals row and a material/equipment
 * block. WriteReport loads lookup dictionaries from the cached gjbfbhsGclqddlr data, gathers item
 * nodes through FindNode and calls WriteQddw for each one, which writes the parts in a fixed
 * order: WriteSecInfo, a spacer, WriteHead, WriteInfo per row, WriteHj, then WriteCLSB. Children
 * of gjbfbhsqddlr with a nonzero zgj get the same kind of table, and when neither source yields
 * one, WriteHead_null writes a blank table. Cells are added in sequence without naming a table, so
 * every row's cells must add up to 12 columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using System.Xml;
using System.Data;
using PdfWriterDialog;

namespace PdfReports
{
    /// <summary>
    /// 评标报告 单位工程合同清单及工程量和费用计算表
    /// 废标在本文件里
    /// </summary>
    public partial class CostReportWriter
    {
        /// <summary>
        /// Rates parsed in WriteHead from htInfo. They are static, so every call shares them, and
        /// WriteQddw zeroes them before each table so one table's rates don't carry into the next.
        /// </summary>
        private static decimal zlxcRate;
        private static decimal glxcRate;
        private static decimal ccxcRate;

        /// <summary>
        /// 标段基本信息部分
        /// </summary>
        /// <param name="elmQd"></param>
        /// <param name="pdf"></param>
        private static void WriteSecInfo(XmlElement elmQd, PDFGenerate pdf)
        {
            // This row is 12 columns wide: ten cells, two of which span two columns
            // (1+1+2+1+1+1+1+1+2+1). An attribute missing from elmQd comes back from GetAttribute
            // as an empty string, so its cell prints blank.
            pdf.AddToCell2("标段编号");
            pdf.AddToCell2(elmQd.GetAttribute("bdbh"));
            pdf.AddToCell2("标段名称", 1, 2);
            pdf.AddToCell2(elmQd.GetAttribute("标段名称"));
            pdf.AddToCell2("分部工程");
            pdf.AddToCell2(elmQd.GetAttribute("分部工程"));
            pdf.AddToCell2("数量");
            pdf.AddToCell2(elmQd.GetAttribute("zbsj"));
            pdf.AddToCell2("投标报价", 1, 2);
            pdf.AddToCell2(elmQd.GetAttribute("zgj"));
        }

        /// <summary>
        /// 表头部分
        /// </summary>
        /// <param name="zyMainInfo"></param>
        /// <param name="pdfGenerate"></param>
        /// <param name="htInfo"></param>
        private static void WriteHead(XmlNode zyMainInfo, PDFGenerate pdfGenerate, Dictionary<string, string> htInfo)
        {
            // The four rowspan-2 cells fill columns 1 to 4 in both header rows. The first row is
            // then finished by the 4-wide cell, the two labels and the first two blanks below
            // (4+4+1+1+2 = 12).
            pdfGenerate.AddToCell2("", 2, 1);
            pdfGenerate.AddToCell2("标段名称", 2, 1);
            pdfGenerate.AddToCell2("单位", 2, 1);
            pdfGenerate.AddToCell2("数量", 2, 1);

            pdfGenerate.AddToCell2("", 1, 4);
            pdfGenerate.AddToCell2("单价");
            pdfGenerate.AddToCell2("合价");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The remaining four blanks start the second header row in columns 5 to 8, and each
            // branch below adds four more cells to reach 12.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            // Only these two LocalNames print rate cells. For any other node, the header's second
            // row is completed with four blank cells.
            if (zyMainInfo.LocalName == "ggfbrytfcldhsbzzjb")
            {
                // A missing key falls back to "0", and WriteQddw already stored empty values as
                // "0". Convert.ToDecimal therefore only throws FormatException when a stored value
                // is not a number.
                string zlxc = htInfo.ContainsKey("sffsyqsylj_zlj") ? htInfo["sffsyqsylj_zlj"] : "0";
                string glxc = htInfo.ContainsKey("sffsyqsylj_cgbgf") ? htInfo["sffsyqsylj_cgbgf"] : "0";
                string ccxc = htInfo.ContainsKey("sffsyqsylj_ghf") ? htInfo["sffsyqsylj_ghf"] : "0";
                zlxcRate = Convert.ToDecimal(zlxc);
                glxcRate = Convert.ToDecimal(glxc);
                ccxcRate = Convert.ToDecimal(ccxc);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zlxc) + "%", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(glxc) + "%", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ccxc) + "%", 1, 1);
                pdfGenerate.AddToCell2("");
            }
            else if (zyMainInfo.LocalName == "ggfbrytfcldhsbzssb")
            {
                // Same as the branch above, except that the third rate comes from key
                // sffsyqsylj_zlazf instead of sffsyqsylj_ghf.
                string zlxc = htInfo.ContainsKey("sffsyqsylj_zlj") ? htInfo["sffsyqsylj_zlj"] : "0";
                string glxc = htInfo.ContainsKey("sffsyqsylj_cgbgf") ? htInfo["sffsyqsylj_cgbgf"] : "0";
                string ccxc = htInfo.ContainsKey("sffsyqsylj_zlazf") ? htInfo["sffsyqsylj_zlazf"] : "0";
                zlxcRate = Convert.ToDecimal(zlxc);
                glxcRate = Convert.ToDecimal(glxc);
                ccxcRate = Convert.ToDecimal(ccxc);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zlxc) + "%", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(glxc) + "%", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ccxc) + "%", 1, 1);
                pdfGenerate.AddToCell2("");
            }
            else
            {
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2("");
            }
        }

        /// <summary>
        /// 表格内容
        /// </summary>
        /// <param name="elmQdTitle"></param>
        /// <param name="pdfGenerate"></param>
        /// <param name="camInfo"></param>
        private static void WriteInfo(XmlElement elmQdTitle, PDFGenerate pdfGenerate, Dictionary<string, DataRow> camInfo, string fbgcmc)
        {
            // The row has 12 cells: four text cells, then seven per-unit values, then the zj
            // total.
            pdfGenerate.AddToCell2(elmQdTitle.GetAttribute("dwhzzfy"));
            pdfGenerate.AddToCell2_Left(elmQdTitle.GetAttribute("bdmc"), 1, 1);
            pdfGenerate.AddToCell2(elmQdTitle.GetAttribute("单位"));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elmQdTitle.GetAttribute("zbsj")), 1, 1);
            // Empty attributes become "0" so Convert.ToDecimal does not throw on them. dSl is the
            // divisor for every per-unit cell below.
            decimal dSl = Convert.ToDecimal((elmQdTitle.GetAttribute("zbsj") == "" ? "0" : elmQdTitle.GetAttribute("zbsj")));
            decimal dGlf = Convert.ToDecimal((elmQdTitle.GetAttribute("glf") == "" ? "0" : elmQdTitle.GetAttribute("glf")));
            decimal dGjgfj = Convert.ToDecimal((elmQdTitle.GetAttribute("gjgfj") == "" ? "0" : elmQdTitle.GetAttribute("gjgfj")));
            decimal dGhf = Convert.ToDecimal((elmQdTitle.GetAttribute("ghf") == "" ? "0" : elmQdTitle.GetAttribute("ghf")));
            decimal dQtfy = Convert.ToDecimal((elmQdTitle.GetAttribute("qt") == "" ? "0" : elmQdTitle.GetAttribute("qt")));
            decimal dSlj = Convert.ToDecimal((elmQdTitle.GetAttribute("zlj") == "" ? "0" : elmQdTitle.GetAttribute("zlj")));
            decimal dZzbzqbhjfc = Convert.ToDecimal((elmQdTitle.GetAttribute("zzbzqbhjfc") == "" ? "0" : elmQdTitle.GetAttribute("zzbzqbhjfc")));
            decimal dFbrfjfk = Convert.ToDecimal((elmQdTitle.GetAttribute("fbrfjfk") == "" ? "0" : elmQdTitle.GetAttribute("fbrfjfk")));
            // Each value is divided by zbsj and rounded to 2 places away from zero, and a zero
            // zbsj prints 0 instead of dividing. Example: glf 1000 with zbsj 8 gives 125, and glf
            // 10 with zbsj 3 gives 3.33; a quotient of 0.125 would round to 0.13.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((dSl == 0 ? 0 : dGlf / dSl), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((dSl == 0 ? 0 : dGjgfj / dSl), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((dSl == 0 ? 0 : dGhf / dSl), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((dSl == 0 ? 0 : dQtfy / dSl), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((dSl == 0 ? 0 : dSlj / dSl), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((dSl == 0 ? 0 : dZzbzqbhjfc / dSl), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((dSl == 0 ? 0 : dFbrfjfk / dSl), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // zj is printed as stored and is not divided by the quantity.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elmQdTitle.GetAttribute("zj")), 1, 1);
        }

        /// <summary>
        /// 合计  
        /// 画投标报价数据合计
        /// </summary>
        /// <param name="elmQd"></param>
        /// <param name="pdf"></param>
        private static void WriteHj(XmlElement elmQd, PDFGenerate pdf)
        {
            // The totals line up under WriteInfo's columns: the 4-wide label covers the four text
            // columns, followed by the same seven attributes and zj. Here they are read from the
            // parent element as stored totals rather than divided per unit.
            pdf.AddToCell2("合计", 1, 4);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(elmQd.GetAttribute("glf")), 1, 1);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(elmQd.GetAttribute("gjgfj")), 1, 1);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(elmQd.GetAttribute("ghf")), 1, 1);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(elmQd.GetAttribute("qt")), 1, 1);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(elmQd.GetAttribute("zlj")), 1, 1);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(elmQd.GetAttribute("zzbzqbhjfc")), 1, 1);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(elmQd.GetAttribute("fbrfjfk")), 1, 1);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(elmQd.GetAttribute("zj")), 1, 1);
        }

        /// <summary>
        /// 材料设备部分
        /// </summary>
        /// <param name="elmQd"></param>
        /// <param name="pdf"></param>
        /// <param name="camInfo"></param>
        private static void WriteCLSB(XmlNode elmQd, PDFGenerate pdf, Dictionary<string, DataRow> camInfo)
        {
            XmlElement elmQdTitle = (XmlElement)elmQd;
            // y becomes the rowspan of the 序号 cell, so it must equal the number of rows written
            // below. That is the header, one row per fbrfj whose PriceFileAssetID is in camInfo,
            // and the closing 暂列金额 row. Example: three fbrfj children with two found gives y = 4.
            int y = 2;//有效表格数量，表头1条+暂列金额1条为基础
            XmlNodeList nodeListFbrfj = elmQd.SelectNodes("fbrfj");
            if (nodeListFbrfj != null && nodeListFbrfj.Count > 0)
            {
                foreach (XmlNode node in nodeListFbrfj)
                {
                    XmlElement eFbrfj = (XmlElement)node;
                    string fbrfjID = eFbrfj.GetAttribute("PriceFileAssetID");
                    if (camInfo.ContainsKey(fbrfjID))
                    {
                        y++;
                    }
                }
            }
            pdf.AddToCell2("序号", y, 1);
            pdf.AddToCell2("工程名称", 1, 4);
            pdf.AddToCell2("单位");
            pdf.AddToCell2("数量");
            pdf.AddToCell2("材料暂定价");
            pdf.AddToCell2("投标价格");
            pdf.AddToCell2("开标确认价格", 1, 2);
            pdf.AddToCell2("gjgfj");
            // Rows are written only for IDs found in camInfo, the same test used to count y above;
            // changing one test without the other breaks the rowspan.
            foreach (XmlNode node in nodeListFbrfj)
            {
                XmlElement eFbrfj = (XmlElement)node;
                string fbrfjID = eFbrfj.GetAttribute("PriceFileAssetID");
                // The quantity is fbrfj times the parent's zbsj, with empty values read as 0,
                // rounded to three places away from zero. Example: fbrfj 0.25 and zbsj 12 give
                // 3.000.
                decimal sl = Convert.ToDecimal(eFbrfj.GetAttribute("fbrfj") == "" ? "0" : eFbrfj.GetAttribute("fbrfj"))
                    * Convert.ToDecimal(elmQdTitle.GetAttribute("zbsj") == "" ? "0" : elmQdTitle.GetAttribute("zbsj"));
                decimal qdsl = Math.Round(sl, 3, MidpointRounding.AwayFromZero);
                if (camInfo.ContainsKey(fbrfjID))
                {
                    var row = camInfo[fbrfjID];
                    pdf.AddToCell2_Left(row["gczjmc"].ToString() + row["zjmc"].ToString(), 1, 4);
                    pdf.AddToCell2(row["单位"].ToString());
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(qdsl.ToString()), 1, 1);//数量

                    decimal price = Convert.ToDecimal(row["gczjzdj"].ToString() == "" ? "0" : row["gczjzdj"].ToString());
                    // A case-insensitive "true" puts the price and amount under 材料暂定价 and 投标价格 and
                    // leaves the last three columns blank. Any other value leaves those two blank
                    // and fills the 2-wide 开标确认价格 cell and the last column instead. Either way the
                    // row is 11 columns beside the spanned 序号 column.
                    if (row["isbdsjclsb"].ToString().ToLower() == "true")
                    {
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(row["gczjzdj"].ToString()), 1, 1);//预算价
                        // The amount is price times the rounded quantity, rounded to two places:
                        // price 40.5 times 3.000 gives 121.50.
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * qdsl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//合计
                        pdf.AddToCell2_Right("", 1, 2);
                        pdf.AddToCell2_Right("", 1, 1);
                    }
                    else
                    {
                        pdf.AddToCell2_Right("", 1, 1);
                        pdf.AddToCell2_Right("", 1, 1);
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(row["gczjzdj"].ToString()), 1, 2);
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * qdsl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    }
                }
            }
            //暂列金额  
            decimal zlxc = Convert.ToDecimal(elmQdTitle.GetAttribute("ghf") == "" ? "0" : elmQdTitle.GetAttribute("ghf"));
            // Inside this method, zlxc and glxc are locals that hide the static fields of the same
            // names. The row shows ghf minus gjgfj, then gjgfj alone in the last column. Example:
            // ghf 5000 and gjgfj 1200 print 3800.00 and 1200.00.
            decimal glxc = Convert.ToDecimal(elmQdTitle.GetAttribute("gjgfj") == "" ? "0" : elmQdTitle.GetAttribute("gjgfj"));
            pdf.AddToCell2_Left("暂列金额", 1, 4);
            pdf.AddToCell2("项");
            pdf.AddToCell2("1.00");
            pdf.AddToCell2("1.00");
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zlxc - glxc, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("1.00", 1, 2);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(glxc, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        }

        /// <summary>
        /// 输出单个构件的表格
        /// </summary>
        /// <param name="o"></param>
        /// <param name="pdf"></param>
        /// <param name="camInfoDic"></param>
        /// <param name="fbgcmc"></param>
        /// <returns></returns>
        private static bool WriteQddw(System.Xml.XmlNode o, PDFGenerate pdf, GlobalCache globalCache, Dictionary<string, System.Data.DataRow> camInfoDic,
            Dictionary<string, DataRow> qdgzfColumnDic, XmlNode node_tblxmxHjbhs, string fbgcmc)
        {
            // Zeroing first means that when the header node's LocalName matches neither case in
            // WriteHead, the rates stay 0 instead of keeping the previous table's values.
            zlxcRate = 0;
            glxcRate = 0;
            ccxcRate = 0;
            XmlElement elmQd = (XmlElement)o;
            Dictionary<string, string> htInfo = new Dictionary<string, string>();

            // The tblHT node of the cached document becomes a map from Field to FieldValue. Empty
            // values are stored as "0", and for a duplicate Field only the first row is kept. If
            // the DataSet has no tables, htInfo stays empty and WriteHead uses "0" for each rate.
            DataSet dtZyMainInfo = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode("tblHT").OuterXml);
            if (dtZyMainInfo.Tables.Count != 0)
            {
                DataView dv = dtZyMainInfo.Tables[0].DefaultView;
                foreach (DataRow dr in dv.Table.Rows)
                {
                    if (!htInfo.ContainsKey(dr["Field"].ToString()))
                    {
                        htInfo.Add(dr["Field"].ToString(), dr["FieldValue"].ToString() == "" ? "0" : dr["FieldValue"].ToString());
                    }
                }
            }

            //基本信息的输出
            WriteSecInfo(elmQd, pdf);
            // A blank row spanning all 12 columns separates the info row from the header.
            pdf.AddToCell2("", 1, 12);

            //表头信息          
            WriteHead(node_tblxmxHjbhs, pdf, htInfo);

            //构件部分的信息
            foreach (System.Xml.XmlNode nodeGjbf in o.SelectNodes("gjbfbhsGclqddlr"))
            {
                XmlElement elmQdTitle = (XmlElement)nodeGjbf;
                WriteInfo(elmQdTitle, pdf, qdgzfColumnDic, fbgcmc);
            }

            //合计
            WriteHj(elmQd, pdf);

            //材料设备
            WriteCLSB(o, pdf, camInfoDic);
            // WriteQddw always returns true.
            return true;
        }

        /// <summary>
        /// 输出全部构件表格
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // fbgcmc is read from REPORT_NODE and passed down to every WriteQddw call.
            XmlNode nodeInfo = globalCache.ReadNode_Temp("REPORT_NODE");
            XmlElement elmInfo = (XmlElement)nodeInfo;
            string fbgcmc = elmInfo.GetAttribute("REPORT_NAME_ATTRIBUTE");
            // The section is created in the current chapter, that chapter is added, and then
            // globalCache.chap is replaced by a new Chapter(1).
            iTextSharp.text.Section section = pdfGenerate.CreateSection("", 1, globalCache.chap);
            pdfGenerate.AddInChapter(globalCache.chap, true);
            globalCache.chap = new iTextSharp.text.Chapter(1);
            pdfGenerate.SetFont("", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ""), section);
            pdfGenerate.SetFont("", 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "" + globalCache.strDwgcMC + ""), section);

            Dictionary<string, DataRow> camInfo = new Dictionary<string, DataRow>();
            Dictionary<string, DataRow> qdgzfColumnDic = new Dictionary<string, DataRow>();

            #region 加载dataset

            // Both dictionaries key rows by PriceFileAssetID and keep the first row when an ID
            // repeats. qdgzfColumnDic takes every row, while camInfo takes only the rows selected
            // below.
            DataSet dsQdgzf = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode("gjbfbhsGclqddlr").OuterXml);
            DataView dvQdgzf = null;
            if (dsQdgzf.Tables.Count > 0)
                dvQdgzf = dsQdgzf.Tables[0].DefaultView;

            if (dvQdgzf != null)
            {
                foreach (DataRow dr in dvQdgzf.Table.Rows)
                {
                    if (!qdgzfColumnDic.ContainsKey(dr["PriceFileAssetID"].ToString()))
                        qdgzfColumnDic.Add(dr["PriceFileAssetID"].ToString(), dr);
                }
            }
            if (dsQdgzf.Tables.Count != 0)
            {
                // The DataTable.Select filter keeps rows whose ZhlyClxxGltype is empty, discuss or
                // users. A row with any other type stays out of camInfo, so its fbrfj entries
                // neither add to WriteCLSB's rowspan nor print.
                DataRow[] drs = dsQdgzf.Tables[0].Select("ZhlyClxxGltype=''or ZhlyClxxGltype='discuss'or ZhlyClxxGltype='users'  ");
                foreach (DataRow drTemp in drs)
                {
                    if (!camInfo.ContainsKey(drTemp["PriceFileAssetID"].ToString()))
                    {
                        camInfo.Add(drTemp["PriceFileAssetID"].ToString(), drTemp);
                    }
                }
            }
            #endregion

            #region 遍历主表

            ArrayList nodeArray = new ArrayList();
            // This node is both the source that FindNode searches for item nodes and the header
            // node passed to WriteQddw for every table in this loop.
            XmlNode node_Qdgzf = globalCache.ReadNode_Temp("gjbfbhsGclqddlr");
            FindNode(nodeArray, node_Qdgzf);

            int DataRowCount = 0;

            //构件部分的信息
            foreach (XmlNode myNode in nodeArray)
            {
                // Widths are relative: 30 parts over 12 columns, so a width-4 column takes 4/30 of
                // the table width.
                float[] floCellsWidth = { 4, 4, 2, 2, 4, 2, 2, 2, 2, 2, 2, 2 };//设置表格列宽 分为12份
                // The table is created before WriteQddw and added to the section after it, while
                // WriteQddw's cell calls take no table argument. Keep that order when moving this
                // code.
                PdfPTable table = pdfGenerate.CreatePDFTable(12, floCellsWidth);

                WriteQddw(myNode, pdfGenerate, globalCache, camInfo, qdgzfColumnDic, node_Qdgzf, fbgcmc);

                pdfGenerate.AddToCell2_NoBoard("", 1, 15);

                //清单表格整体
                pdfGenerate.AddInSection(table, section);
                // Each item table is followed by a new page in the section.
                pdfGenerate.NewSectionPage(section);

                #region 数组释放

                // Every 50 tables, the section's elements are moved into the document and the
                // section is cleared, so it does not grow with the whole report. Example: 120
                // items flush after the 50th and 100th tables, and the last 20 wait for the final
                // flush at the end of this method.
                DataRowCount++;
                if (DataRowCount % 50 == 0)
                {
                    foreach (iTextSharp.text.IElement e in section)
                    {
                        pdfGenerate.document.Add(e);
                    }
                    (section).Clear();
                    System.GC.Collect();
                }
                #endregion
            }

            #endregion

            //废标数据
            #region 废标
            //判断该标段是否是废标
            bool bIsFeibiao = false;//默认是不是废标
            // Children of gjbfbhsqddlr whose zgj is zero, or empty and so read as 0, produce no
            // table. Any other value gives a table built like the item tables, with this node as
            // the header node.
            XmlNode qddlrNode = globalCache.ReadNode_Temp("gjbfbhsqddlr");
            foreach (XmlNode qddlrChidl in qddlrNode.ChildNodes)
            {
                XmlElement qddlrElm = (XmlElement)qddlrChidl;
                decimal alljq = Convert.ToDecimal(qddlrElm.GetAttribute("zgj") == "" ? "0" : qddlrElm.GetAttribute("zgj"));
                if (alljq == decimal.Zero)//等于 0 ，是废标
                {
                }
                else
                {
                    // The flag is set once any child has a nonzero zgj. The placeholder below is
                    // written only when it stays false and FindNode found no item nodes.
                    bIsFeibiao = true;//不是废标
                    float[] floCellsWidth = { 4, 4, 2, 2, 4, 2, 2, 2, 2, 2, 2, 2 };//设置表格列宽 分为12份
                    PdfPTable table = pdfGenerate.CreatePDFTable(12, floCellsWidth);
                    WriteQddw(qddlrChidl, pdfGenerate, globalCache, camInfo, qdgzfColumnDic, qddlrNode, fbgcmc);
                    pdfGenerate.AddToCell2_NoBoard("", 1, 15);
                    pdfGenerate.AddInSection(table, section);

                    pdfGenerate.NewSectionPage(section);
                }
            }

            // Writes a blank placeholder table, so the report still shows the layout when nothing
            // else produced a table.
            if (nodeArray.Count == 0 && !bIsFeibiao)
            {
                float[] floCellsWidth = { 4, 4, 2, 2, 4, 2, 2, 2, 2, 2, 2, 2 };//设置表格列宽 分为12份
                PdfPTable table = pdfGenerate.CreatePDFTable(12, floCellsWidth);
                //表头信息          
                WriteHead_null(pdfGenerate);

                pdfGenerate.AddToCell2_NoBoard("", 1, 14);
                pdfGenerate.AddInSection(table, section);
            }

            #endregion

            // This final flush moves the elements added since the last 50-table flush into the
            // document and clears the section. Afterwards a fresh Chapter(1) replaces
            // globalCache.chap again.
            foreach (iTextSharp.text.IElement e in section)
            {
                pdfGenerate.document.Add(e);

            }
            (section).Clear();
            pdfGenerate.NewSectionPage(section);
            globalCache.chap = new iTextSharp.text.Chapter(1);
        }

        /// <summary>
        /// 该方法主要用于 材料设备总表 废标时 使用
        /// </summary>
        /// <param name="pdf"></param>
        private static void WriteHead_null(PDFGenerate pdf)
        {
            //基本信息
            pdf.AddToCell2("标段编号");
            pdf.AddToCell2("");
            pdf.AddToCell2("标段名称", 1, 2);
            pdf.AddToCell2("");
            pdf.AddToCell2("分部工程");
            pdf.AddToCell2("");
            pdf.AddToCell2("数量");
            pdf.AddToCell2("");
            pdf.AddToCell2("投标报价", 1, 2);
            pdf.AddToCell2("");

            //表头信息
            pdf.AddToCell2("", 2, 1);
            pdf.AddToCell2("标段名称", 2, 1);
            pdf.AddToCell2("单位", 2, 1);
            pdf.AddToCell2("数量", 2, 1);
            pdf.AddToCell2("", 1, 4);
            pdf.AddToCell2("单价");
            pdf.AddToCell2("合价");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");

            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2("");

            // Stands where WriteInfo's rows would go: twelve single-column cells make one full
            // row.
            pdf.AddToCell2_Right("合  计", 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2_Right("", 1, 1);

            //合计里内容
            pdf.AddToCell2("合计", 1, 4);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2_Right("", 1, 1);

            //材料设备表整体

            //1
            pdf.AddToCell2("序号", 3, 1);
            // The 序号 cell above spans three rows, matching this block's header, 合 计 and 暂列金额 rows.
            // This follows WriteCLSB's base of 2 plus the 合 计 row.
            pdf.AddToCell2("工程名称", 1, 4);
            pdf.AddToCell2("单位");
            pdf.AddToCell2("数量");
            pdf.AddToCell2("材料暂定价");
            pdf.AddToCell2("投标价格");
            pdf.AddToCell2("开标确认价格", 1, 2);
            pdf.AddToCell2("gjgfj");

            //2
            pdf.AddToCell2("合  计", 1, 4);
            // The 合 计 row is 4+1+1+1+1+2+1 = 11 columns beside the spanned 序号 column.
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("", 1, 2);
            pdf.AddToCell2("");

            //暂列金额
            pdf.AddToCell2_Left("暂列金额", 1, 4);
            pdf.AddToCell2("项");
            pdf.AddToCell2("1.00");
            pdf.AddToCell2("1.00");
            pdf.AddToCell2_Right("", 1, 1);
            pdf.AddToCell2("1.00", 1, 2);
            pdf.AddToCell2_Right("", 1, 1);
        }

        #region 构件

        /// <summary>
        /// 遍历材料设备表以及清单表
        /// </summary>
        /// <param name="arraylist"></param>
        /// <param name="node"></param>
        private static void FindNode(System.Collections.ArrayList arraylist, System.Xml.XmlNode node)
        {
            // Searches depth-first: children named ggfbrytfcldhsbgjbfbzb are searched recursively,
            // and children named gjbfItem_bhs are appended in document order. All other children
            // and their subtrees are skipped, and nothing nested inside a gjbfItem_bhs is
            // collected.
            foreach (System.Xml.XmlNode ess in node.ChildNodes)
            {
                if (ess.LocalName == "ggfbrytfcldhsbgjbfbzb")
                {
                    FindNode(arraylist, ess);
                }
                else if (ess.LocalName == "gjbfItem_bhs")
                {
                    arraylist.Add(ess);
                }
            }
        }

        #endregion

    }
}
