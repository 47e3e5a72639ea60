/*
 * Builds the cost-calculation section of a PDF report from cached XML: each estimate row is
 * written as a summary line, a fixed header block, one line per fee-item child and a totals line.
 * WriteZjfysb is the entry point. It loads a lookup table and hands the XML tree to
 * CreateJDBGView, which walks nested FJDWWZ groups depth first and calls WriteJDcontent for every
 * LIST/ROW. The running totals live in static fields, which WriteJDcontent resets, GcxmbbtWrite
 * adds to, and WriteJDcontent then prints, so this sequence has to stay in that order.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections;
using System.Data;
using System.Xml;

namespace PdfReports
{
    public class DeductionReport
    {
        
		/// <summary>
		/// Sum over the current row's fee items of the rounded ftotal × F_SZJEDJ amount; it is
		/// reset per estimate row by WriteJDcontent.
		/// </summary>
		private static decimal decZjZJ;
        /// <summary>
        /// Sum of the rounded F_RGJG × F_SZJEDJ amounts; it matches the sixth amount cell that
        /// GcxmbbtWrite writes.
        /// </summary>
        private static decimal decZjGf;
        /// <summary>
        /// Sum of the rounded (F_SGFGFV + F_SJFGRGF + F_RCFY + F_QYGLF) × F_SZJEDJ amounts; it
        /// matches the seventh amount cell.
        /// </summary>
        private static decimal decZjQs;
        /// <summary>
        /// Sum of the rounded F_QTFY × F_SZJEDJ amounts; it matches the eighth amount cell.
        /// </summary>
        private static decimal decZjYghj;
        /// <summary>
        /// Per-unit cost computed in WriteJDcontent just before ZjhjWrite prints it, so it must be
        /// set before that call.
        /// </summary>
        private static decimal decRCFY;

        /// <summary>
        /// Writes the estimate's summary line, whose last cell is decRCFY rounded half away from
        /// zero, for example 12.345 becomes 12.35.
        /// </summary>
        private static void ZjhjWrite(XmlElement rowElement, PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2(rowElement.GetAttribute("F_BT"));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(rowElement.GetAttribute("F_SL"), 1, 2);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(rowElement.GetAttribute("F_DW"));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(rowElement.GetAttribute("F_GCL"));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decRCFY, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        }

        /// <summary>
        /// Writes the fixed multi-row column header that sits above the fee-item lines; the text
        /// and span arguments stay the same on every call.
        /// </summary>
        private static void GcfesbbtWrite(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddToCell2("工程项目名称", 3, 1);
            pdfGenerate.AddToCell2("费用名称", 3, 1);
            pdfGenerate.AddToCell2("计算基础", 3, 1);
            pdfGenerate.AddToCell2("费率%", 3, 1);
            pdfGenerate.AddToCell2("某工程", 1, 2);
            pdfGenerate.AddToCell2("", 1, 5);
            pdfGenerate.AddToCell2("甲供材料费", 2, 1);
            pdfGenerate.AddToCell2("设备费", 2, 1);
            pdfGenerate.AddToCell2("甲供材料费", 2, 1);
            pdfGenerate.AddToCell2("设备费", 2, 1);
            pdfGenerate.AddToCell2("税费", 1, 2);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("①");
            pdfGenerate.AddToCell2("②");
            pdfGenerate.AddToCell2("①×②");
        }

        /// <summary>
        /// Writes one fee-item line: three text cells followed by eight right-aligned amounts, and
        /// adds four of those amounts to the static totals. Empty attributes count as 0, while text
        /// that does not parse makes Convert.ToDecimal throw. Example: F_SZJEDJ=2, F_RGJG=10,
        /// F_QTFY=5 and the other four fee attributes 1 each give ftotal=19, so the cells show 38,
        /// 20, 8 and 10; since 20+8+10=38, the last three amounts add up to the fifth apart from
        /// rounding cents.
        /// </summary>
        private static void GcxmbbtWrite(XmlElement rowElement, PDFGenerate pdfGenerate, DataView dataView)
        {
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddToCell2(rowElement.GetAttribute("A_14"));
            pdfGenerate.AddToCell2_Left(rowElement.GetAttribute("F_BT"), 1, 1);
            pdfGenerate.AddToCell2(rowElement.GetAttribute("F_SL"));
            decimal fquantity = 0M;
            decimal fquantity1 = 0M;
            decimal fquantity2 = 0M;
            decimal fquantity3 = 0M;
            decimal fquantity4 = 0M;
            decimal fquantity5 = 0M;
            decimal fquantity6 = 0M;
            decimal fquantity7 = 0M;
            decimal ftotal = 0M;
            fquantity = Convert.ToDecimal(rowElement.GetAttribute("F_SZJEDJ") == "" ? "0" : rowElement.GetAttribute("F_SZJEDJ"));
            fquantity1 = Convert.ToDecimal(rowElement.GetAttribute("F_RGJG") == "" ? "0" : rowElement.GetAttribute("F_RGJG"));
            fquantity2 = Convert.ToDecimal(rowElement.GetAttribute("F_QTFY") == "" ? "0" : rowElement.GetAttribute("F_QTFY"));
            fquantity3 = Convert.ToDecimal(rowElement.GetAttribute("F_SGFGFV") == "" ? "0" : rowElement.GetAttribute("F_SGFGFV"));
            fquantity4 = Convert.ToDecimal(rowElement.GetAttribute("F_SJFGRGF") == "" ? "0" : rowElement.GetAttribute("F_SJFGRGF"));
            fquantity5 = Convert.ToDecimal(rowElement.GetAttribute("F_RCFY") == "" ? "0" : rowElement.GetAttribute("F_RCFY"));
            fquantity6 = Convert.ToDecimal(rowElement.GetAttribute("F_QYGLF") == "" ? "0" : rowElement.GetAttribute("F_QYGLF"));
            // fquantity holds the multiplier F_SZJEDJ and is deliberately left out of ftotal.
            ftotal = fquantity1 + fquantity2 + fquantity3 + fquantity4 + fquantity5 + fquantity6;
            // Matches every descendant ROW, at any depth, unless R_EXIST is exactly 'FALSE'; the
            // comparison is case-sensitive, so 'false' still counts.
            XmlNodeList xmlNodeList = rowElement.SelectNodes(".//ROW[not(@R_EXIST) or @R_EXIST!='FALSE']");
            foreach (XmlNode node in xmlNodeList)
            {
                XmlElement subelement = (XmlElement)node;
                decimal ftotal_temp = 0M;
                decimal fquantity2_temp = 0M;
                string category = subelement.GetAttribute("F_FYLXNUMBER");
                string fquantity_temp = subelement.GetAttribute("F_FEIL");
                ftotal_temp = Convert.ToDecimal(fquantity_temp == "" ? "0" : fquantity_temp);
                // Looks up the category in the whole underlying table, ignoring any filter on the
                // view; doubling apostrophes keeps the literal valid inside the filter expression.
                DataRow[] dataRow = dataView.Table.Select("F_FYLXNUMBER = '" + category.Replace("'", "''") + "'");
                // A category with no table row adds nothing. When there is a match, only the first
                // row's F_SZJEDJ is used, for example 3 × F_FEIL 0.25 adds 0.75.
                if (dataRow.Length > 0)
                {
                    fquantity2_temp = Convert.ToDecimal(dataRow[0]["F_SZJEDJ"].ToString() == "" ? "0" : dataRow[0]["F_SZJEDJ"].ToString());
                    fquantity7 += Math.Round(fquantity2_temp * ftotal_temp, 2, MidpointRounding.AwayFromZero);
                }
            }
            // Each amount is rounded to cents before it is added, so a total is the sum of the
            // rounded cells and not a rounding of the raw sum.
            decZjZJ += Math.Round(ftotal * fquantity, 2, MidpointRounding.AwayFromZero);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fquantity.ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fquantity7, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fquantity7 * fquantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ftotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ftotal * fquantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fquantity1 * fquantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((fquantity3 + fquantity4 + fquantity5 + fquantity6) * fquantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fquantity2 * fquantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            decZjGf += Math.Round(fquantity1 * fquantity, 2, MidpointRounding.AwayFromZero);
            decZjQs += Math.Round((fquantity3 + fquantity4 + fquantity5 + fquantity6) * fquantity, 2, MidpointRounding.AwayFromZero);
            decZjYghj += Math.Round(fquantity2 * fquantity, 2, MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// Writes a complete block for one estimate row. It resets the four totals, derives
        /// decRCFY, writes the summary and header lines, writes one line per child of the first fee
        /// row, and closes with a totals line. It always returns true.
        /// </summary>
        private static bool WriteJDcontent(XmlNode node, DataView dataView, PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache pdfGlobalCache)
        {
            decZjZJ = 0m;
            decZjGf = 0m;
            decZjQs = 0m;
            decZjYghj = 0m;

            XmlNode nodeByRow;
            XmlElement elementRow = (XmlElement)node;

            // SelectSingleNode takes the first matching descendant in document order, so only one
            // fee row per estimate is used.
            nodeByRow = node.SelectSingleNode(".//ROW[@F_YLZD1='分部分项费用']");
            decimal ftotal = 0M;
            if (nodeByRow != null)
            {
                // Enumerating an XmlNode walks its child nodes, and each child is cast to
                // XmlElement.
                foreach (XmlNode subnode in nodeByRow)
                {
                    XmlElement subelement = (XmlElement)subnode;
                    decimal fquantity_x = 0M;
                    decimal fquantity2_x = 0M;
                    decimal fquantity3_x = 0M;
                    decimal fquantity4_x = 0M;
                    decimal fquantity5_x = 0M;
                    decimal fquantity6_x = 0M;
                    decimal fquantity7_x = 0M;
                    fquantity_x = Convert.ToDecimal(subelement.GetAttribute("F_SL") == "" ? "0" : subelement.GetAttribute("F_SL"));
                    fquantity2_x = Convert.ToDecimal(subelement.GetAttribute("F_RGJG") == "" ? "0" : subelement.GetAttribute("F_RGJG"));
                    fquantity3_x = Convert.ToDecimal(subelement.GetAttribute("F_YGCL") == "" ? "0" : subelement.GetAttribute("F_YGCL"));
                    fquantity4_x = Convert.ToDecimal(subelement.GetAttribute("F_SGFGFV") == "" ? "0" : subelement.GetAttribute("F_SGFGFV"));
                    fquantity5_x = Convert.ToDecimal(subelement.GetAttribute("F_SJDJGRGFV") == "" ? "0" : subelement.GetAttribute("F_SJDJGRGFV"));
                    fquantity6_x = Convert.ToDecimal(subelement.GetAttribute("F_JCDRZLF") == "" ? "0" : subelement.GetAttribute("F_JCDRZLF"));
                    fquantity7_x = Convert.ToDecimal(subelement.GetAttribute("F_LWDBSSBF") == "" ? "0" : subelement.GetAttribute("F_LWDBSSBF"));
                    // Each child contributes the sum of its six cost attributes times its own
                    // F_SL, for example (30+20) × 2 = 100.
                    ftotal += (fquantity2_x + fquantity3_x + fquantity4_x + fquantity5_x + fquantity6_x + fquantity7_x) * fquantity_x;
                }
            }
            decRCFY = 0M;
            string fquantity = "0";
            // The string round trip leaves an empty F_SL as 0.
            fquantity = Convert.ToDecimal(elementRow.GetAttribute("F_SL") == "" ? "0" : elementRow.GetAttribute("F_SL")).ToString();
            decimal sum = Convert.ToDecimal(fquantity);
            // Divides the summed cost by the estimate's own F_SL, for example 100 / 4 = 25. When
            // F_SL is zero or empty, decRCFY stays 0 and no division happens.
            if (sum != 0) decRCFY = ftotal / sum;
            ZjhjWrite(elementRow, pdfGenerate);
            GcfesbbtWrite(pdfGenerate);

            // Runs the same query again and gets the same node as the query above.
            nodeByRow = node.SelectSingleNode(".//ROW[@F_YLZD1='分部分项费用']");
            if (nodeByRow != null)
            {
                foreach (XmlNode subnode in nodeByRow.ChildNodes)
                {
                    XmlElement subele = (XmlElement)subnode;
                    GcxmbbtWrite(subele, pdfGenerate, dataView);
                }
            }
            // The four totals follow the order of the last four amount cells in GcxmbbtWrite.
            pdfGenerate.AddToCell2("合计", 1, 7);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decZjZJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decZjGf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decZjQs, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decZjYghj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            return true;
        }

        /// <summary>
        /// Entry point that adds one titled section holding an 11-column table and finishes it with
        /// a section page break. Jsfs "1" chooses the first title, and any other value, including
        /// null, chooses the second.
        /// </summary>
        public static void WriteZjfysb(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string Jsfs)
        {
            Section subSection = pdfGenerate.CreateSection("建筑安装工程费用计算表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            if (Jsfs == "1") pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "附单位估价表：建筑安装工程费用汇总表"), subSection);
            else pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "附单位估价表：建筑安装工程费用汇总表（电子评标）"), subSection);
            pdfGenerate.SetFont("宋体", 9);

            Phrase con = pdfGenerate.CreatePhrase("项目名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "                                                                       ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(con, chunk), subSection);
            // Eleven equal relative widths give every column the same share of the table width.
            float[] widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(11, widths);
            DataSet dataSet = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode(".//DJFCFEJSC").OuterXml);
            // When the lookup XML gives no tables, no rows are written, but the empty table is
            // still added to the section.
            if (dataSet.Tables.Count != 0)
            {
                DataView dataView = dataSet.Tables[0].DefaultView;
                XmlNode xmlj = globalCache.doc_temp.SelectSingleNode(".//WZĲ");
                ArrayList arrayList = new ArrayList();
                CreateJDBGView(pdfGenerate, globalCache, arrayList, xmlj, dataView);
            }
            pdfGenerate.AddInSection(pdfPTable, subSection);
            pdfGenerate.NewSectionPage(subSection);
        }

        /// <summary>
        /// Recursive walk. The XPath count comparison picks the FJDWWZ descendants that are exactly
        /// one FJDWWZ level deeper than xmlNode, even when other elements sit between them.
        /// Example: for a non-FJDWWZ start node the count is 0, which picks the outermost groups.
        /// For a top group the count is 1, which picks the groups nested directly inside it.
        /// </summary>
        private static void CreateJDBGView(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache pdfGlobalCache, ArrayList arrayList, XmlNode xmlNode, DataView dataView)
        {
            XmlNodeList xmlNodeListx = xmlNode.SelectNodes(".//FJDWWZ[count(ancestor::FJDWWZ)=" + xmlNode.SelectNodes("ancestor-or-self::FJDWWZ").Count + "]");
            // Nested groups are written before this node's own rows, so child content comes first
            // in the PDF.
            foreach (XmlNode xnx in xmlNodeListx)
            {
                CreateJDBGView(pdfGenerate, pdfGlobalCache, arrayList, xnx, dataView);
            }
            XmlNodeList xmlNodeList = xmlNode.SelectNodes("./LIST/ROW");
            foreach (XmlNode xn in xmlNodeList)
            {
                XmlElement rowElement = (XmlElement)xn;
                // Each estimate row gets its own block, followed by a borderless cell, and is
                // added to arrayList in the order it was written.
                WriteJDcontent(rowElement, dataView, pdfGenerate, pdfGlobalCache);
                pdfGenerate.AddToCell2_NoBoard("（建筑)", 1, 11);

                arrayList.Add(xn);
            }
        }
    }
}
