/*
 * Builds a PDF section of fee tables from the XML held in globalCache.doc_temp: WriteCszjfysb
 * loads a fee list into a DataView, then calls writeItem once per child of EXPRESSION/TABLE/TABLE.
 * writeItem computes m_HSHJ from all of a table's ITEM children, writes a heading row (useItem)
 * and a header block (writePanel), and calls WriteBody for each ITEM child. The static fields
 * carry state between these methods: WriteBody adds per-row amounts into m_QY, m_SC, m_GL and
 * m_Jz, and writeItem resets them before a table and prints them as its total row. Because this
 * state is static, concurrent report generation would share it.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;
using System.Data;
using System.Xml;
using PdfWriterDialog;

namespace PdfReports
{
    public class CszjReport
    {
        /// <summary>
        /// Running totals for the current table. writeItem zeroes them and WriteBody adds to them;
        /// each is already rounded to two decimals per row.
        /// </summary>
        static decimal m_SC = 0;
        static decimal m_QY = 0;
        static decimal m_GL = 0;
        static decimal m_Jz = 0;
        /// <summary>
        /// Per-table value shown by useItem. writeItem sets it before it calls useItem, so the
        /// heading row always shows the current table's value.
        /// </summary>
        static decimal m_HSHJ = 0;

        /// <summary>
        /// Writes the heading row for one table from the table element's own attributes. The final
        /// cell prints m_HSHJ, so m_HSHJ must already be computed.
        /// </summary>
        private static void useItem(XmlElement geElem, PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9f);
            pdfGenerate.AddToCell2("酬金扣减类型");
            pdfGenerate.AddToCell2(geElem.GetAttribute("FEETYPE"));
            pdfGenerate.AddToCell2("服务内容");
            pdfGenerate.AddToCell2(geElem.GetAttribute("NR1"), 1, 2);
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2(geElem.GetAttribute("Symbol"));
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2(geElem.GetAttribute("Quantity"));
            pdfGenerate.AddToCell2("基本价");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(m_HSHJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        }
        /// <summary>
        /// Writes the fixed header labels. The cells are laid out positionally, so any change to
        /// the number of cells shifts every following cell in the table.
        /// </summary>
        private static void writePanel(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9f);
            pdfGenerate.AddToCell2("子项名称", 3, 1);
            pdfGenerate.AddToCell2("服务时期", 3, 1);
            pdfGenerate.AddToCell2("工作内容", 3, 1);
            pdfGenerate.AddToCell2("数量", 3, 1);
            pdfGenerate.AddToCell2("设备购置费综合单价调整", 1, 2);
            pdfGenerate.AddToCell2("勘察费", 1, 5);
            pdfGenerate.AddToCell2("设备购置费综合单价", 2, 1);
            pdfGenerate.AddToCell2("计算公式", 2, 1);
            pdfGenerate.AddToCell2("设备购置费综合单价", 2, 1);
            pdfGenerate.AddToCell2("计算公式", 2, 1);
            pdfGenerate.AddToCell2("勘察费工作量调整", 1, 2);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("工作量的增减费(费用单位：元)");
            pdfGenerate.AddToCell2("服务时期的增减费(费用单位：元)");
            pdfGenerate.AddToCell2("酬金扣减");
        }
        /// <summary>
        /// Writes one data row for an ITEM element and adds its amounts to the static totals. A
        /// missing or empty attribute reads as 0, because GetAttribute returns an empty string.
        /// Non-numeric text makes Convert.ToDecimal throw a FormatException.
        /// </summary>
        private static void WriteBody(XmlElement geElem, PDFGenerate pdfGenerate, DataView feedataView)
        {
            pdfGenerate.SetFont("宋体", 9f);
            pdfGenerate.AddToCell2(geElem.GetAttribute("UNITNAME"));//分部设计的单项名称
            pdfGenerate.AddToCell2_Left(geElem.GetAttribute("NR1"), 1, 1);//服务内容
            pdfGenerate.AddToCell2(geElem.GetAttribute("Symbol"));
            decimal dblQuantity = 0;
            decimal dblBZ = 0;
            decimal QY = 0;
            decimal dblBuildTarget13 = 0;
            decimal dblBuildTarget14 = 0;
            decimal dblBuildTarget15 = 0;
            decimal dblBuildTarget16 = 0;
            decimal dblBuildTarget17 = 0;
            dblQuantity = Convert.ToDecimal(geElem.GetAttribute("Quantity") == "" ? "0" : geElem.GetAttribute("Quantity"));
            dblBZ = Convert.ToDecimal(geElem.GetAttribute("ADD1") == "" ? "0" : geElem.GetAttribute("ADD1"));
            dblBuildTarget13 = Convert.ToDecimal(geElem.GetAttribute("ADD3") == "" ? "0" : geElem.GetAttribute("ADD3"));
            dblBuildTarget14 = Convert.ToDecimal(geElem.GetAttribute("ADD4") == "" ? "0" : geElem.GetAttribute("ADD4"));
            dblBuildTarget15 = Convert.ToDecimal(geElem.GetAttribute("ADD5") == "" ? "0" : geElem.GetAttribute("ADD5"));
            dblBuildTarget16 = Convert.ToDecimal(geElem.GetAttribute("ADD6") == "" ? "0" : geElem.GetAttribute("ADD6"));
            dblBuildTarget17 = Convert.ToDecimal(geElem.GetAttribute("ADD7") == "" ? "0" : geElem.GetAttribute("ADD7"));
            // GL sums ADD1 and ADD3 through ADD7, and ADD2 is not read. Example: ADD1=2, ADD3=1,
            // ADD4=0.5 gives GL=3.5.
            decimal GL = dblBuildTarget13 + dblBuildTarget14 + dblBuildTarget15 + dblBuildTarget16 + dblBuildTarget17 + dblBZ;

            // QY is built from the nested JSSB/FEE children. Each FEE's rounded product of JE and
            // its own Quantity is added to QY.
            XmlNodeList jssbList = geElem.SelectNodes("JSSB/FEE");
            foreach (XmlNode jssbNode in jssbList)
            {
                XmlElement jssbElem = (XmlElement)jssbNode;
                decimal Quantity1;
                decimal JE;
                string FEEID = jssbElem.GetAttribute("FEEID");
                string Quantity = jssbElem.GetAttribute("Quantity");
                Quantity1 = Convert.ToDecimal(Quantity == "" ? "0" : Quantity);
                // The quote doubling escapes FEEID for the DataTable filter expression. When
                // several rows match, only the first row's JE is used. A FEE with no matching row
                // adds nothing.
                DataRow[] rows = feedataView.Table.Select("FEEID='" + FEEID.Replace("'", "''") + "'");
                if (rows.Length != 0)
                {
                    JE = Convert.ToDecimal(rows[0]["JE"].ToString() == "" ? "0" : rows[0]["JE"].ToString());
                    QY += Math.Round(JE * Quantity1, 2, MidpointRounding.AwayFromZero);
                }
            }
            // m_Jz rounds GL×Quantity once, while m_QY, m_SC and m_GL each round their own part.
            // The total can therefore differ by a cent from the sum of the three. With Quantity=3
            // and the example above, m_Jz gets 10.5, m_QY 6, m_SC 1.5 and m_GL 3.
            m_Jz += Math.Round(GL * dblQuantity, 2, MidpointRounding.AwayFromZero);


            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dblQuantity.ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(QY, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The printed cells must stay in this order to line up with the header written by
            // writePanel.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(QY * dblQuantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(GL, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(GL * dblQuantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dblBZ * dblQuantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((dblBuildTarget14 + dblBuildTarget15 + dblBuildTarget16 + dblBuildTarget17) * dblQuantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dblBuildTarget13 * dblQuantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            m_QY += Math.Round(dblBZ * dblQuantity, 2, MidpointRounding.AwayFromZero);
            m_SC += Math.Round((dblBuildTarget14 + dblBuildTarget15 + dblBuildTarget16 + dblBuildTarget17) * dblQuantity, 2, MidpointRounding.AwayFromZero);
            m_GL += Math.Round(dblBuildTarget13 * dblQuantity, 2, MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// Handles one table node from start to finish. Order matters: totals are reset, m_HSHJ is
        /// computed, the heading and header are written, each row is written, and then the total
        /// row is printed from the accumulated fields.
        /// </summary>
        private static bool writeItem(XmlNode TableNode, DataView feedataView, PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            m_QY = 0;
            m_SC = 0;
            m_GL = 0;
            m_Jz = 0;
            XmlElement table = (XmlElement)TableNode;
            XmlNode itemNode1 = TableNode.SelectSingleNode("ITEM");

            #region 计算m_HSHJ
            decimal dblSum1 = 0;
            if (itemNode1 != null)
            {
                // Enumerating an XmlNode visits its child nodes. Each child is cast to XmlElement.
                foreach (XmlNode it1 in itemNode1)
                {
                    XmlElement ge1 = (XmlElement)it1;
                    decimal dblQuantity = Convert.ToDecimal(ge1.GetAttribute("Quantity") == "" ? "0" : ge1.GetAttribute("Quantity"));
                    decimal dblBZ = Convert.ToDecimal(ge1.GetAttribute("ADD1") == "" ? "0" : ge1.GetAttribute("ADD1"));
                    decimal dblBuildTarget13 = Convert.ToDecimal(ge1.GetAttribute("ADD3") == "" ? "0" : ge1.GetAttribute("ADD3"));
                    decimal dblBuildTarget14 = Convert.ToDecimal(ge1.GetAttribute("ADD4") == "" ? "0" : ge1.GetAttribute("ADD4"));
                    decimal dblBuildTarget15 = Convert.ToDecimal(ge1.GetAttribute("ADD5") == "" ? "0" : ge1.GetAttribute("ADD5"));
                    decimal dblBuildTarget16 = Convert.ToDecimal(ge1.GetAttribute("ADD6") == "" ? "0" : ge1.GetAttribute("ADD6"));
                    decimal dblBuildTarget17 = Convert.ToDecimal(ge1.GetAttribute("ADD7") == "" ? "0" : ge1.GetAttribute("ADD7"));

                    // Example: item A has Quantity 2, ADD1=10 and ADD3=5, giving 30. Item B has
                    // Quantity 1 and ADD1=4, giving 4. dblSum1 is 34.
                    dblSum1 += (dblBZ + dblBuildTarget13 + dblBuildTarget14 + dblBuildTarget15 + dblBuildTarget16 + dblBuildTarget17) * dblQuantity;

                }
            }
            m_HSHJ = 0;
            decimal dblTableQuantity = Convert.ToDecimal(table.GetAttribute("Quantity") == "" ? "0" : table.GetAttribute("Quantity"));
            // A table Quantity of 0 or empty leaves m_HSHJ at 0 rather than dividing by zero. With
            // dblSum1=34 and a table Quantity of 4, m_HSHJ is 8.5.
            if (dblTableQuantity != 0)
                m_HSHJ = dblSum1 / dblTableQuantity;
            #endregion

            useItem(table, pdfGenerate);
            writePanel(pdfGenerate);

            itemNode1 = TableNode.SelectSingleNode("ITEM");
            if (itemNode1 != null)
            {
                foreach (XmlNode item in itemNode1.ChildNodes)
                {
                    XmlElement geElem = (XmlElement)item;
                    WriteBody(geElem, pdfGenerate, feedataView);
                }
            }
            // The total row prints the four accumulators in the same order as the last four amount
            // cells written by WriteBody.
            pdfGenerate.AddToCell2("合计", 1, 7);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(m_Jz, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(m_QY, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(m_SC, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(m_GL, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            return true;
        }


        /// <summary>
        /// 计算书（建设工程勘察设计费费用表）
        /// </summary>
        public static void WriteCszjfysb(PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs)
        {
            // Creates the section that holds the title, the unit line and the table, numbered with
            // globalCache.chap.
            Section oMainSection = pdfGenerate.CreateSection("建设工程勘察设计费费用表", 1, globalCache.chap);
            //标题

            pdfGenerate.SetFont("宋体", 18f, 1);
            // The exact value "招标" selects the first title. Any other value, including null, gets
            // the second.
            if (Jsfs == "招标")
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程造价咨询费计算书(二)--其他服务费计算费用项目计算费用表"), oMainSection);
            else
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "建设工程勘察设计费费用表"), oMainSection);
            pdfGenerate.SetFont("宋体", 9f);

            //表头
            Phrase ph = pdfGenerate.CreatePhrase("编制单位：");
            // The unit name comes from globalCache.strDwgcMC, followed by a trailing space.
            Chunk Name = pdfGenerate.CreateChunk(globalCache.strDwgcMC + " ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, Name), oMainSection);

            // Eleven equal relative widths, one for each column of the table.
            float[] iGeWidths1 = { 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f }; // 11.
            PdfPTable oTable1 = pdfGenerate.CreatePDFTable(11, iGeWidths1);
            // The fee lookup data comes from the JSDW/FEENODES node. If that XML yields no tables,
            // no fee rows are written, but the section and table are still added.
            DataSet setTemp = Alvorio.ZTB.Core.PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode("JSDW/FEENODES").OuterXml);
            if (setTemp.Tables.Count != 0)
            {
                // WriteBody receives this view but queries its underlying Table, so any filter or
                // sort on the view is ignored.
                DataView feedataView = setTemp.Tables[0].DefaultView;
                //循环写数据
                XmlNode root = globalCache.doc_temp.SelectSingleNode("EXPRESSION/TABLE/TABLE");
                // Each child of EXPRESSION/TABLE/TABLE is treated as one table and cast to
                // XmlElement. This cast and the loop assume the node exists and holds only
                // elements.
                foreach (XmlNode table in root.ChildNodes)
                {
                    XmlElement TableElem = (XmlElement)table;
                    //一个大项的写入
                    writeItem(TableElem, feedataView, pdfGenerate, globalCache);

                    // An empty borderless cell separates one table's block from the next.
                    pdfGenerate.AddToCell2_NoBoard("", 1, 11);
                }
            }

            // The table is added to the section only after all tables are written, and the section
            // is then closed with a new page.
            pdfGenerate.AddInSection(oTable1, oMainSection);
            pdfGenerate.NewSectionPage(oMainSection);
        }
    }
}
