/*
 * Renders the unit-price section of a PDF report from the XML document in GlobalCache, using
 * iTextSharp tables built through the PDFGenerate helper. The public Writegcdjde opens the section
 * and turns the /xmldata/JBPM node into a DataSet whose first table is the material price list. It
 * then walks the /xmldata/DWGC tree with WriteUnitProjects and the /xmldata/XMMC tree with
 * WriteProjectItems, in that order. Both walkers recurse into nested records first. For each
 * sub-item they write a three-cell caption table, a six-column table from CreateHeaderTable, fee
 * rows and material rows looked up through FindMaterial. Fee amounts are parsed to decimal and
 * kept in locals for each sub-item, so later rows can show sums of earlier ones.
 */
using System;
using System.Collections;
using System.Linq;
using Alvorio.ZTB.Core;
using System.Xml;
using PdfWriterDialog;
using System.Data;
using iTextSharp.text.pdf;
using iTextSharp.text;

using Alvorio.PingBiao.QingBiao.uiserver.serverdll.secure;

namespace Pdf.Budget
{
    using StringLookup = ResourceStrings.StringLookup;
    /// <summary>
    /// Has only static members and no fields, so each call works from its arguments and the
    /// PDFGenerate instance it is handed.
    /// </summary>
    public class BudgetSectionWriter
    {
        /// <summary>
        /// Builds the six-column table that the caller fills with a sub-item's fee rows and then
        /// adds to the section. The 改动量 label and value and the six column captions go into a
        /// second table built in the same call and handed to pdf.AddToCell2. The returned table
        /// gets its widths and header-row count here but none of those cells. cache is not read.
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate pdf, GlobalCache cache, XmlNode node)
        {
            // Sets 9-point HeiTi before any cell is created below; none of the cell helpers here
            // take a font argument.
            pdf.SetFont(FontStyleConst.HeiTi, 9);

            // The second column is twice as wide as each of the other five. The caption table
            // below uses the same proportions, so its columns match these.
            float[] widths_songmingti_6 = new float[] { 2f, 4f, 2f, 2f, 2f, 2f };
            PdfPTable pTablehead = pdf.CreatePDFTable(6, widths_songmingti_6);
            // Marks the first row of the table as a header row, which iTextSharp repeats at the
            // top of each page the table runs onto.
            pTablehead.HeaderRows = 1;

            string _1_0 = "";
            string _1_1 = "";
            float[] widths_songmingti_62 = new float[] { 2f, 4f, 2f, 2f, 2f, 2f };
            // Same six proportions as the returned table; the six captions added below give one
            // cell per width.
            PdfPTable pTablehead2 = pdf.CreatePDFTable(widths_songmingti_62);
            // Starts at 0 and becomes 1 at the first row element, so after the loop it tells
            // whether the section node had any row children at all.
            int ibtn_1_1 = 0;
            // The cast is needed because GetAttribute is a member of XmlElement; a node of another
            // kind would throw InvalidCastException here.
            XmlElement recordsetSectionNode = (XmlElement)node;

            //标题
            foreach (XmlElement item in node.SelectNodes("row"))
            {
                // Only the first row takes the looked-up text as a prefix. Later rows are joined
                // with runs of spaces instead, and an empty 分部部位 or 数量 is replaced by two spaces.
                if (ibtn_1_1 == 0)
                {
                    _1_0 += StringLookup.h7PEFl2pO6(4846) + string.Format("{0}        {1}", Convert.ToString(item.GetAttribute("分部部位") == "" ? "  " : item.GetAttribute("分部部位")), Convert.ToString(item.GetAttribute("数量") == "" ? "  " : item.GetAttribute("数量")));
                    ibtn_1_1 = 1;
                }
                else
                {
                    _1_0 += string.Format("        {0}        {1}", Convert.ToString(item.GetAttribute("分部部位") == "" ? "  " : item.GetAttribute("分部部位")), Convert.ToString(item.GetAttribute("数量") == "" ? "  " : item.GetAttribute("数量")));
                }
            }
            // The section-level attribute is read once from the section node when it has a row,
            // so 3 rows with a value of "5" produce "5". With no rows, the string stays empty.
            if (ibtn_1_1 == 1)
            {
                // GetAttribute returns an empty string when 改动量 is absent, so a section without it
                // shows a blank value cell rather than failing.
                _1_1 = recordsetSectionNode.GetAttribute("改动量");
            }
            // A label cell followed by the value cell created with the arguments 1 and 6. The six
            // captions after them are in the order 序号, 子目编码, 子目名称, 工作内容, 工程数量, 单项价.
            pTablehead2.AddCell(pdf.CreateCell2("改动量："));
            pTablehead2.AddCell(pdf.CreateCell2(_1_1, 1, 6));
            pTablehead2.AddCell(pdf.CreateCell2("序号"));
            pTablehead2.AddCell(pdf.CreateCell2("子目编码"));
            pTablehead2.AddCell(pdf.CreateCell2("子目名称"));
            pTablehead2.AddCell(pdf.CreateCell2("工作内容"));
            pTablehead2.AddCell(pdf.CreateCell2("工程数量"));
            pTablehead2.AddCell(pdf.CreateCell2("单项价"));
            // The caption table goes to the pdf helper, not into pTablehead.
            pdf.AddToCell2(pTablehead2, 1, 6);
            // The caller writes fee cells through pdf and adds this table to the section only
            // after the last fee row of the sub-item.
            return pTablehead;
        }


        /// <summary>
        /// Writes the whole unit-price section. GlobalCache must provide chap, which is passed to
        /// CreateSection, and doc_temp holding /xmldata/JBPM, /xmldata/DWGC and /xmldata/XMMC.
        /// SelectSingleNode returns null for a missing node, and the next member access on it
        /// throws NullReferenceException.
        /// </summary>
        public static void Writegcdjde(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The section title and the number 1 are passed to CreateSection. The same title is
            // then added inside the section as an 18-point paragraph.
            Section gcdjdeSection = pdfGenerate.CreateSection("工程单价表", 1, globalCache.chap);
            // Set before the title paragraph is created. Both walkers set 9 point again before
            // their tables, so this size is not used for the tables.
            pdfGenerate.SetFont(FontStyleConst.HeiTi, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程单价表"), gcdjdeSection);

            // The JBPM subtree is serialised with OuterXml and converted to a DataSet. Its first
            // table is the material price list that FindMaterial searches by 材料ID, and the
            // material loops read 材料名称, 材料编码 and 市场价 from its rows.
            DataSet sc = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode("/xmldata/JBPM").OuterXml);

            // Stays null when the conversion yields no table, and is passed on unchanged to both
            // walkers as materialView.
            DataView dvsc = null;
            if (sc.Tables.Count > 0)
                dvsc = sc.Tables[0].DefaultView;

            #region 单位工程
            // Unit projects are written first, so all their sub-items come before the project
            // items within the section.
            XmlNode docNode_dwgc = globalCache.doc_temp.SelectSingleNode("/xmldata/DWGC");
            ArrayList table_dwgc = new ArrayList();
            // An empty ArrayList is created for each walker and passed down through every
            // recursive call. Neither walker adds to it.
            WriteUnitProjects(pdfGenerate, globalCache, table_dwgc, docNode_dwgc, dvsc, gcdjdeSection);
            #endregion 单位工程

            // Project items follow. This tree nests as child_record, then record, then TABLE_DATA.
            // The unit-project tree nests as record, then row, then MX.
            XmlNode docNode_qdhz = globalCache.doc_temp.SelectSingleNode("/xmldata/XMMC");
            ArrayList table_qdhz = new ArrayList();
            WriteProjectItems(pdfGenerate, globalCache, table_qdhz, docNode_qdhz, dvsc, gcdjdeSection);

            // Called last, after both walkers have added every caption and fee table to
            // gcdjdeSection.
            pdfGenerate.NewSectionPage(gcdjdeSection);
        }

        /// <summary>
        /// Returns the first row of the market-price table whose 材料ID equals clid, or null when no
        /// row has it. Single quotes are doubled so the id stays inside the filter's string literal.
        /// </summary>
        private static DataRow FindMaterial(DataView materialView, string clid)
        {
            // Filters the underlying DataTable rather than the view, so a RowFilter or Sort set on
            // materialView does not narrow or order this search. Example: clid O'B gives the
            // filter 材料ID='O''B'. clid must not be null, since Replace is called on it; the
            // callers pass GetAttribute results, which are never null.
            DataRow[] drs = materialView.Table.Select("材料ID='" + clid.Replace("'", "''") + "'");
            return drs.Length == 0 ? null : drs[0];
        }

        /// <summary>
        /// Walks a DWGC node depth first. Nested record nodes are handled all the way down before
        /// this node's own row children. Under a row, each MX child is one sub-item, and that
        /// sub-item's own MX children are its fee lines. For each sub-item a caption table is added
        /// to gcdjdeSection, then the fee rows are written, and then the header table is added.
        /// </summary>
        private static void WriteUnitProjects(PDFGenerate pdf, GlobalCache cache, ArrayList tables, XmlNode parentNode, DataView materialView, Section gcdjdeSection)
        {
            // Recursion comes first. Example: a parent holding record R, where R holds row X and
            // record S with row Y, writes Y's tables before X's.
            foreach (XmlNode Table_3Node2 in parentNode.SelectNodes("record"))
            {
                WriteUnitProjects(pdf, cache, tables, Table_3Node2, materialView, gcdjdeSection);
            }
            // Only direct row children are read here. Rows nested deeper are reached through the
            // record recursion.
            foreach (XmlNode Table_6Node in parentNode.SelectNodes("row"))
            {
                System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)Table_6Node;
                // A relative path, so only the MX children of this row are taken, not the fee-line
                // MX elements nested inside them.
                XmlNodeList mxList = Table_6Node.SelectNodes("MX");
                // A row without MX children writes nothing, not even a header table.
                if (mxList.Count == 0)
                {
                }
                else
                {
                    //子目循环
                    foreach (XmlNode temp in mxList)
                    {
                        //标题
                        System.Xml.XmlElement xmlElementMX = (System.Xml.XmlElement)temp;
                        // Font is reset to 9 point for each sub-item before its caption cells.
                        pdf.SetFont(FontStyleConst.HeiTi, 9);
                        // Three equal widths, one for each of the three caption cells written
                        // below.
                        float[] widths_songmingti_bt = new float[] { 10, 10, 10 };
                        PdfPTable pTablebt = pdf.CreatePDFTable(3, widths_songmingti_bt);
                        // The caption cells name no table. pTablebt is created just before them
                        // and added to the section just after them. An absent attribute prints the
                        // label alone, because GetAttribute returns an empty string.
                        pdf.AddToCell2_NoBoard_Left("单位工程名称：" + xmlElementMX.GetAttribute("分部部位"));
                        pdf.AddToCell2_NoBoard_Left("子目编号：" + xmlElementMX.GetAttribute("子目编码"));
                        pdf.AddToCell2_NoBoard_Left("子目名称：" + xmlElementMX.GetAttribute("子目名称"));
                        pdf.AddInSection(pTablebt, gcdjdeSection);

                        // The header is built from the row, not from the sub-item, so every
                        // sub-item under the same row gets the same 改动量 value.
                        PdfPTable pTablehead = CreateHeaderTable(pdf, cache, Table_6Node);

                        // Set again after CreateHeaderTable so the fee rows start from 9-point
                        // HeiTi whatever that call left set.
                        pdf.SetFont(FontStyleConst.HeiTi, 9);
                        #region 二、工程单价表 数据
                        // Declared inside the sub-item loop, so every sub-item starts from zero. A
                        // fee line absent from a sub-item leaves its value at 0 in the sums that
                        // later rows print.
                        decimal CLHJ = 0;
                        decimal CLHJ1 = 0;
                        decimal CLHJ2 = 0;
                        decimal CLHJ3 = 0;
                        decimal sbhj = 0;
                        decimal sbhj1 = 0;
                        decimal sbhj2 = 0;
                        decimal sbhj3 = 0;
                        decimal RGF = 0;
                        decimal JXF = 0;
                        decimal ZCHJ = 0;
                        decimal JLHJ = 0;
                        decimal JX1 = 0;
                        decimal JX2 = 0;
                        decimal JX3 = 0;
                        decimal ZZF = 0;
                        decimal AQWMSGF = 0;
                        decimal QXF = 0;
                        decimal BHF = 0;

                        // Fee lines are the MX children of the sub-item MX, a second level with
                        // the same element name. They are handled in document order, so a row that
                        // prints a sum sees only values stored by fee lines that came before it.
                        foreach (XmlNode Table_6Node_MXs in temp.SelectNodes("MX"))
                        {
                            XmlElement Table_6Node_MX = (XmlElement)Table_6Node_MXs;
                            // 费用名称 picks the branch below. Only the first matching comparison
                            // runs, and a name that matches none writes no row and stores nothing.
                            string strname2 = Table_6Node_MX.GetAttribute("费用名称");
                            // The amount attribute name comes from the lookup. If the attribute is
                            // absent, GetAttribute gives an empty string, which every branch below
                            // reads as 0.
                            string strje = Table_6Node_MX.GetAttribute(StringLookup.h7PEFl2pO6(1922));

                            // Each branch that writes a row writes six cells, matching the six
                            // header columns: a label, 子目编码, an empty cell, two right-aligned
                            // cells and the amount.
                            if (strname2 == StringLookup.h7PEFl2pO6(2296))
                            {
                                // Convert.ToDecimal follows the current culture's number format.
                                // Non-numeric text such as n/a throws FormatException and stops
                                // the whole section.
                                CLHJ = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(2544));  //序号
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                // The printed amount is formatted from the attribute text, while
                                // CLHJ keeps the parsed value for the sums printed by later rows.
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(2382))
                            {
                                // CLHJ1 is printed later as the value in the fifth cell of the row
                                // that stores sbhj1.
                                CLHJ1 = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(5684));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5040))
                            {
                                // Besides its own row, this fee line is followed by material
                                // detail rows drawn from the sub-item's CLLIST.
                                CLHJ2 = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(2296));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                                // CLLIST is looked up on the sub-item, not on the fee line. Every
                                // branch that lists materials walks the same list, each with its
                                // own filter.
                                if (temp.SelectSingleNode("CLLIST") != null)
                                {
                                    // Every child of CLLIST is cast to XmlElement before its
                                    // attributes are read.
                                    foreach (XmlNode Table_18Node_MXs in temp.SelectSingleNode("CLLIST").ChildNodes)
                                    {
                                        XmlElement Table_18Node_MX = (XmlElement)Table_18Node_MXs;

                                        // Entries without CLID are skipped before the lookup, so
                                        // FindMaterial never searches for an empty id.
                                        if (Table_18Node_MX.GetAttribute("CLID") == "")
                                        {
                                            continue;
                                        }
                                        // DataTable.Select returns an empty array when no row
                                        // matches, and that entry is then skipped. The single
                                        // quotes are doubled because the value is placed inside a
                                        // quoted literal in the filter expression.
                                        DataRow drCLXX = FindMaterial(materialView, Table_18Node_MX.GetAttribute("CLID"));
                                        if (drCLXX == null)
                                        {
                                            continue;
                                        }
                                        // Reads the name from the price table, not from the CLLIST
                                        // entry.
                                        string strCLmc = drCLXX["材料名称"].ToString();
                                        // CYSL is the quantity. When absent it is read as 0, which
                                        // makes the printed line total 0.
                                        decimal cscql = Convert.ToDecimal(Table_18Node_MX.GetAttribute("CYSL") == "" ? "0" : Table_18Node_MX.GetAttribute("CYSL"));
                                        decimal clsj;
                                        clsj = default(decimal);
                                        // A DBNull price gives an empty string from ToString and
                                        // is therefore read as 0, the same as a blank value.
                                        clsj = Convert.ToDecimal(drCLXX["市场价"].ToString() == "" ? "0" : drCLXX["市场价"].ToString());

                                        // Only the material named 树脂胶 is listed under this fee
                                        // line, whatever its category. The next two
                                        // material-listing branches leave it out by name.
                                        if (strCLmc == "树脂胶")
                                        {
                                            pdf.AddToCell2("");
                                            // The second cell joins 材料编码 and 材料名称 with no
                                            // separator, so code M01 and name Sand print as
                                            // M01Sand.
                                            pdf.AddToCell2_Left(drCLXX["材料编码"].ToString() + drCLXX["材料名称"].ToString(), 1, 1);
                                            pdf.AddToCell2(strCLmc);
                                            // decimal keeps the scale of the parsed text, so a
                                            // CYSL of 2.50 prints as 2.50, not 2.5.
                                            pdf.AddToCell2_Right(cscql.ToString(), 1, 1);
                                            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(clsj.ToString()), 1, 1);
                                            // The line total is price times quantity, rounded to
                                            // two places by Math.Round, which rounds decimal
                                            // midpoints to even. 0.5 × 0.25 = 0.125 prints from
                                            // 0.12, and 1.234 × 2 = 2.468 from 2.47.
                                            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(clsj * cscql, 2).ToString()), 1, 1);
                                        }

                                    }
                                }
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5162))
                            {
                                // Second material-listing branch. Its row label uses the text that
                                // the earlier branch compares against 费用名称.
                                CLHJ3 = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(2382));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                                // The same CLLIST walk as in the branch above, with a filter on
                                // category, name and flag instead of name alone.
                                if (temp.SelectSingleNode("CLLIST") != null)
                                {
                                    foreach (XmlNode Table_18Node_MXs in temp.SelectSingleNode("CLLIST").ChildNodes)
                                    {
                                        XmlElement Table_18Node_MX = (XmlElement)Table_18Node_MXs;

                                        if (Table_18Node_MX.GetAttribute("CLID") == "")
                                        {
                                            continue;
                                        }
                                        // Same lookup as the first material loop: an unmatched CLID
                                        // is skipped, and quotes are doubled for the filter literal.
                                        DataRow drCLXX = FindMaterial(materialView, Table_18Node_MX.GetAttribute("CLID"));
                                        if (drCLXX == null)
                                        {
                                            continue;
                                        }
                                        // Category and flag column names come from the lookup. A
                                        // name missing from the price table makes the DataRow
                                        // indexer throw ArgumentException.
                                        string strCLlb = drCLXX[StringLookup.h7PEFl2pO6(5186)].ToString();
                                        string strCLmc = drCLXX["材料名称"].ToString();
                                        string strCLbz = drCLXX[StringLookup.h7PEFl2pO6(5200)].ToString();
                                        decimal cscql = Convert.ToDecimal(Table_18Node_MX.GetAttribute("CYSL") == "" ? "0" : Table_18Node_MX.GetAttribute("CYSL"));
                                        decimal clsj;
                                        clsj = default(decimal);
                                        clsj = Convert.ToDecimal(drCLXX["市场价"].ToString() == "" ? "0" : drCLXX["市场价"].ToString());

                                        // Lists a material only when its category equals the
                                        // looked-up text, its name is not 树脂胶, and its flag reads
                                        // exactly "0". A flag of 0.0 or an empty one does not
                                        // match.
                                        if (strCLlb == StringLookup.h7PEFl2pO6(2382) && strCLmc != "树脂胶" && strCLbz == "0")
                                        {
                                            pdf.AddToCell2("");
                                            pdf.AddToCell2_Left(drCLXX["材料编码"].ToString() + drCLXX["材料名称"].ToString(), 1, 1);
                                            pdf.AddToCell2(strCLmc);
                                            pdf.AddToCell2_Right(cscql.ToString(), 1, 1);
                                            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(clsj.ToString()), 1, 1);
                                            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(clsj * cscql, 2).ToString()), 1, 1);
                                        }
                                    }
                                }
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5212))
                            {
                                // Third material-listing branch. The material filter below reads
                                // category and name but not the flag column.
                                sbhj = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(2388));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                                // The CLLIST walk is repeated here for this fee line. A material
                                // that passes more than one branch's filter appears under each of
                                // those fee lines.
                                if (temp.SelectSingleNode("CLLIST") != null)
                                {
                                    foreach (XmlNode Table_18Node_MXs in temp.SelectSingleNode("CLLIST").ChildNodes)
                                    {
                                        XmlElement Table_18Node_MX = (XmlElement)Table_18Node_MXs;

                                        if (Table_18Node_MX.GetAttribute("CLID") == "")
                                        {
                                            continue;
                                        }
                                        // Same as the other material loops: an unmatched CLID is
                                        // skipped.
                                        DataRow drCLXX = FindMaterial(materialView, Table_18Node_MX.GetAttribute("CLID"));
                                        if (drCLXX == null)
                                        {
                                            continue;
                                        }
                                        // The category column name is the same looked-up name as
                                        // in the branch above.
                                        string strCLlb = drCLXX[StringLookup.h7PEFl2pO6(5186)].ToString();
                                        string strCLmc = drCLXX["材料名称"].ToString();
                                        decimal cscql = Convert.ToDecimal(Table_18Node_MX.GetAttribute("CYSL") == "" ? "0" : Table_18Node_MX.GetAttribute("CYSL"));
                                        decimal clsj;
                                        clsj = default(decimal);
                                        clsj = Convert.ToDecimal(drCLXX["市场价"].ToString() == "" ? "0" : drCLXX["市场价"].ToString());

                                        // Keeps materials of this category, leaving out 树脂胶 and
                                        // one other name taken from the lookup.
                                        if (strCLlb == StringLookup.h7PEFl2pO6(2388) && strCLmc != "树脂胶" && strCLmc != StringLookup.h7PEFl2pO6(5236))
                                        {
                                            pdf.AddToCell2("");
                                            pdf.AddToCell2_Left(drCLXX["材料编码"].ToString() + drCLXX["材料名称"].ToString(), 1, 1);
                                            pdf.AddToCell2(strCLmc);
                                            pdf.AddToCell2_Right(cscql.ToString(), 1, 1);
                                            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(clsj.ToString()), 1, 1);
                                            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(clsj * cscql, 2).ToString()), 1, 1);
                                        }
                                    }
                                }
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(2388))
                            {
                                // The fifth cell shows CLHJ1, so it prints 0 unless the fee line
                                // that stores CLHJ1 came earlier in this sub-item. Example: such a
                                // fee line of 80 before this one makes the fifth cell show 80.
                                sbhj1 = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(5718));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(CLHJ1.ToString()), 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(2484))
                            {
                                // Rate from 标准 through ConvertFl, and CLHJ as the base. With CLHJ
                                // = 100 stored earlier, the fifth cell shows 100 formatted by
                                // ConvertJE.
                                sbhj2 = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(2574));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Table_6Node_MX.GetAttribute("标准")), 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(CLHJ.ToString()), 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5274))
                            {
                                // Stored, but this fee line writes no row of its own.
                                JLHJ = Convert.ToDecimal(strje == "" ? "0" : strje);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5256))
                            {
                                // The fifth cell is CLHJ + sbhj2. Example: 100 and 20 stored
                                // earlier give 120. It shows only CLHJ when the sbhj2 fee line
                                // comes after this one.
                                sbhj3 = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(2604));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Table_6Node_MX.GetAttribute("标准")), 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE((CLHJ + sbhj2).ToString()), 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5262))
                            {
                                // From here on, rows show a rate from 标准 and leave the fifth cell
                                // empty, except the row that stores ZCHJ.
                                RGF = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(3622));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Table_6Node_MX.GetAttribute("标准")), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5268))
                            {
                                // Fourth material-listing branch. The material rows follow this
                                // fee line's own row.
                                JXF = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(5728));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Table_6Node_MX.GetAttribute("标准")), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                                // Again walks the whole CLLIST of the sub-item, with a category
                                // and flag filter of its own.
                                if (temp.SelectSingleNode("CLLIST") != null)
                                {
                                    foreach (XmlNode Table_18Node_MXs in temp.SelectSingleNode("CLLIST").ChildNodes)
                                    {
                                        XmlElement Table_18Node_MX = (XmlElement)Table_18Node_MXs;

                                        if (Table_18Node_MX.GetAttribute("CLID") == "")
                                        {
                                            continue;
                                        }
                                        // Same as the other material loops: an unmatched CLID is
                                        // skipped.
                                        DataRow drCLXX = FindMaterial(materialView, Table_18Node_MX.GetAttribute("CLID"));
                                        if (drCLXX == null)
                                        {
                                            continue;
                                        }
                                        string strCLlb = drCLXX[StringLookup.h7PEFl2pO6(5186)].ToString();
                                        string strCLmc = drCLXX["材料名称"].ToString();
                                        string strCLbz = drCLXX[StringLookup.h7PEFl2pO6(5200)].ToString();
                                        decimal cscql = Convert.ToDecimal(Table_18Node_MX.GetAttribute("CYSL") == "" ? "0" : Table_18Node_MX.GetAttribute("CYSL"));
                                        decimal clsj;
                                        clsj = default(decimal);
                                        clsj = Convert.ToDecimal(drCLXX["市场价"].ToString() == "" ? "0" : drCLXX["市场价"].ToString());

                                        // Both the category and the flag column must equal the
                                        // same looked-up text. Unlike the second branch, the flag
                                        // is not compared with "0", and 树脂胶 is not left out by
                                        // name.
                                        if (strCLlb == StringLookup.h7PEFl2pO6(2382) && strCLbz == StringLookup.h7PEFl2pO6(2382))
                                        {
                                            pdf.AddToCell2("");
                                            pdf.AddToCell2_Left(drCLXX["材料编码"].ToString() + drCLXX["材料名称"].ToString(), 1, 1);
                                            pdf.AddToCell2(strCLmc);
                                            pdf.AddToCell2_Right(cscql.ToString(), 1, 1);
                                            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(clsj.ToString()), 1, 1);
                                            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(clsj * cscql, 2).ToString()), 1, 1);
                                        }
                                    }
                                }
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5280))
                            {
                                // The fifth cell sums five earlier values: CLHJ 100 + sbhj2 20 +
                                // sbhj3 5 + RGF 30 + JXF 10 gives 165. Any of them whose fee line
                                // comes later, or is missing, adds 0.
                                ZCHJ = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(5734));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Table_6Node_MX.GetAttribute("标准")), 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE((CLHJ + sbhj2 + sbhj3 + RGF + JXF).ToString()), 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5286))
                            {
                                // JX1, JX2, JX3, ZZF and AQWMSGF each write a rate row with an
                                // empty fifth cell. Their values are stored, but no later row here
                                // reads them.
                                JX1 = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(5740));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Table_6Node_MX.GetAttribute("标准")), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5294))
                            {
                                JX2 = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(2296));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Table_6Node_MX.GetAttribute("标准")), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5316))
                            {
                                JX3 = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(2382));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Table_6Node_MX.GetAttribute("标准")), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5338))
                            {
                                ZZF = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(2388));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Table_6Node_MX.GetAttribute("标准")), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5360))
                            {
                                AQWMSGF = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(2484));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Table_6Node_MX.GetAttribute("标准")), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5382))
                            {
                                // The second cell shows a fixed looked-up text instead of the fee
                                // line's 子目编码.
                                QXF = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(5746));
                                pdf.AddToCell2_Left(StringLookup.h7PEFl2pO6(3640), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Table_6Node_MX.GetAttribute("标准")), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5676))
                            {
                                // Stored only. This fee line writes no row, like the one that
                                // stores JLHJ.
                                BHF = Convert.ToDecimal(strje == "" ? "0" : strje);
                            }
                        }
                        ///合计
                        pdf.AddToCell2_NoBoard("注：本表所列各项合计均按四舍五入保留二位小数");
                        // Added to the section after every fee row and the note cell for this
                        // sub-item, and after the caption table added before them.
                        pdf.AddInSection(pTablehead, gcdjdeSection);
                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Renders the XMMC tree the same way WriteUnitProjects renders DWGC. child_record nodes
        /// are recursed into first. Each record's TABLE_DATA children are then sub-items, whose own
        /// TABLE_DATA children are fee lines. In the rows that store sbhj1, sbhj2, sbhj3 and ZCHJ,
        /// the fifth cell is left empty instead of showing earlier values.
        /// </summary>
        private static void WriteProjectItems(PDFGenerate pdf, GlobalCache cache, ArrayList tables, XmlNode parentNode, DataView materialView, Section gcdjdeSection)
        {
            // Recursion comes first. Example: a parent holding record R1 and child_record C, where
            // C holds record R2, writes R2's tables before R1's.
            foreach (XmlNode Table_3Node in parentNode.SelectNodes("child_record"))
            {
                WriteProjectItems(pdf, cache, tables, Table_3Node, materialView, gcdjdeSection);
            }

            // record children are rendered but not recursed into. Only child_record nodes lead to
            // deeper levels.
            foreach (XmlNode Table_6Node in parentNode.SelectNodes("record"))
            {
                System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)Table_6Node;
                // A relative path, so only the TABLE_DATA children of this record are taken, not
                // the fee-line TABLE_DATA elements nested inside them.
                XmlNodeList mxList = Table_6Node.SelectNodes("TABLE_DATA");
                // With no TABLE_DATA children the loop below runs zero times, and the record
                // writes nothing.
                if (mxList == null)
                {
                }
                else
                {
                    //子目循环
                    foreach (XmlNode temp in mxList)
                    {
                        //标题
                        System.Xml.XmlElement xmlElementMX = (System.Xml.XmlElement)temp;
                        // Font is reset to 9 point for each sub-item before its caption cells.
                        pdf.SetFont(FontStyleConst.HeiTi, 9);
                        float[] widths_songmingti_bt = new float[] { 10, 10, 10 };
                        PdfPTable pTablebt = pdf.CreatePDFTable(3, widths_songmingti_bt);
                        // The same three caption cells as in the unit-project walker, read from
                        // the sub-item TABLE_DATA element. An absent attribute prints the label
                        // alone.
                        pdf.AddToCell2_NoBoard_Left("单位工程名称：" + xmlElementMX.GetAttribute("分部部位"));
                        pdf.AddToCell2_NoBoard_Left("子目编号：" + xmlElementMX.GetAttribute("子目编码"));
                        pdf.AddToCell2_NoBoard_Left("子目名称：" + xmlElementMX.GetAttribute("子目名称"));
                        // The caption table is added before the fee rows of this sub-item are
                        // written.
                        pdf.AddInSection(pTablebt, gcdjdeSection);

                        // Built from the record, so all sub-items under one record share the same
                        // 改动量 value.
                        PdfPTable pTablehead = CreateHeaderTable(pdf, cache, Table_6Node);

                        // Set again after CreateHeaderTable so the fee rows start from 9-point
                        // HeiTi.
                        pdf.SetFont(FontStyleConst.HeiTi, 9);
                        #region 二、工程单价表 数据
                        // Declared inside the sub-item loop, so every sub-item starts from zero,
                        // and values do not carry over from the previous sub-item.
                        decimal CLHJ = 0;
                        decimal CLHJ1 = 0;
                        decimal CLHJ2 = 0;
                        decimal CLHJ3 = 0;
                        decimal sbhj = 0;
                        decimal sbhj1 = 0;
                        decimal sbhj2 = 0;
                        decimal sbhj3 = 0;
                        decimal RGF = 0;
                        decimal JXF = 0;
                        decimal ZCHJ = 0;
                        decimal JLHJ = 0;
                        decimal JX1 = 0;
                        decimal JX2 = 0;
                        decimal JX3 = 0;
                        decimal ZZF = 0;
                        decimal AQWMSGF = 0;
                        decimal QXF = 0;
                        decimal BHF = 0;

                        // Fee lines are the TABLE_DATA children of the sub-item, handled in
                        // document order. Only the first matching branch runs for each.
                        foreach (XmlNode Table_6Node_MXs in temp.SelectNodes("TABLE_DATA"))
                        {
                            XmlElement Table_6Node_MX = (XmlElement)Table_6Node_MXs;
                            // A name that matches no branch writes no row.
                            string strname2 = Table_6Node_MX.GetAttribute("费用名称");
                            // An absent amount attribute gives an empty string, which each branch
                            // reads as 0.
                            string strje = Table_6Node_MX.GetAttribute(StringLookup.h7PEFl2pO6(1922));

                            if (strname2 == StringLookup.h7PEFl2pO6(2296))
                            {
                                // Non-numeric amount text throws FormatException from
                                // Convert.ToDecimal and stops the whole section.
                                CLHJ = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(2544));  //序号
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(2382))
                            {
                                // CLHJ1 is stored but, unlike in the unit-project walker, no later
                                // row prints it.
                                CLHJ1 = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(5684));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5040))
                            {
                                CLHJ2 = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(2296));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                                // The material list is read from the sub-item, so each
                                // material-listing branch walks the same entries.
                                if (temp.SelectSingleNode("CLLIST") != null)
                                {
                                    foreach (XmlNode Table_18Node_MXs in temp.SelectSingleNode("CLLIST").ChildNodes)
                                    {
                                        XmlElement Table_18Node_MX = (XmlElement)Table_18Node_MXs;

                                        // Entries without CLID are skipped before the lookup, so
                                        // FindMaterial never searches for an empty id.
                                        if (Table_18Node_MX.GetAttribute("CLID") == "")
                                        {
                                            continue;
                                        }
                                        // An unmatched CLID leaves Select with an empty result,
                                        // and the entry is skipped. Quotes are doubled because the
                                        // value sits inside a quoted filter literal.
                                        DataRow drCLXX = FindMaterial(materialView, Table_18Node_MX.GetAttribute("CLID"));
                                        if (drCLXX == null)
                                        {
                                            continue;
                                        }
                                        string strCLmc = drCLXX["材料名称"].ToString();
                                        // An absent CYSL is read as 0, which makes the printed
                                        // line total 0.
                                        decimal cscql = Convert.ToDecimal(Table_18Node_MX.GetAttribute("CYSL") == "" ? "0" : Table_18Node_MX.GetAttribute("CYSL"));
                                        decimal clsj;
                                        clsj = default(decimal);
                                        // A DBNull or blank 市场价 is read as 0.
                                        clsj = Convert.ToDecimal(drCLXX["市场价"].ToString() == "" ? "0" : drCLXX["市场价"].ToString());

                                        // Only 树脂胶 is listed here, whatever its category.
                                        if (strCLmc == "树脂胶")
                                        {
                                            pdf.AddToCell2("");
                                            pdf.AddToCell2_Left(drCLXX["材料编码"].ToString() + drCLXX["材料名称"].ToString(), 1, 1);
                                            pdf.AddToCell2(strCLmc);
                                            pdf.AddToCell2_Right(cscql.ToString(), 1, 1);
                                            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(clsj.ToString()), 1, 1);
                                            // Rounded to two places, with decimal midpoints going
                                            // to even: 0.125 becomes 0.12.
                                            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(clsj * cscql, 2).ToString()), 1, 1);
                                        }

                                    }
                                }
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5162))
                            {
                                CLHJ3 = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(2382));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                                if (temp.SelectSingleNode("CLLIST") != null)
                                {
                                    foreach (XmlNode Table_18Node_MXs in temp.SelectSingleNode("CLLIST").ChildNodes)
                                    {
                                        XmlElement Table_18Node_MX = (XmlElement)Table_18Node_MXs;

                                        if (Table_18Node_MX.GetAttribute("CLID") == "")
                                        {
                                            continue;
                                        }
                                        // Same lookup rule as above: a CLID missing from the
                                        // market-price table is skipped.
                                        DataRow drCLXX = FindMaterial(materialView, Table_18Node_MX.GetAttribute("CLID"));
                                        if (drCLXX == null)
                                        {
                                            continue;
                                        }
                                        // A column name missing from the price table makes the
                                        // DataRow indexer throw ArgumentException.
                                        string strCLlb = drCLXX[StringLookup.h7PEFl2pO6(5186)].ToString();
                                        string strCLmc = drCLXX["材料名称"].ToString();
                                        string strCLbz = drCLXX[StringLookup.h7PEFl2pO6(5200)].ToString();
                                        decimal cscql = Convert.ToDecimal(Table_18Node_MX.GetAttribute("CYSL") == "" ? "0" : Table_18Node_MX.GetAttribute("CYSL"));
                                        decimal clsj;
                                        clsj = default(decimal);
                                        clsj = Convert.ToDecimal(drCLXX["市场价"].ToString() == "" ? "0" : drCLXX["市场价"].ToString());

                                        // The flag must read exactly "0". An empty flag or 0.0
                                        // does not match.
                                        if (strCLlb == StringLookup.h7PEFl2pO6(2382) && strCLmc != "树脂胶" && strCLbz == "0")
                                        {
                                            pdf.AddToCell2("");
                                            pdf.AddToCell2_Left(drCLXX["材料编码"].ToString() + drCLXX["材料名称"].ToString(), 1, 1);
                                            pdf.AddToCell2(strCLmc);
                                            pdf.AddToCell2_Right(cscql.ToString(), 1, 1);
                                            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(clsj.ToString()), 1, 1);
                                            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(clsj * cscql, 2).ToString()), 1, 1);
                                        }
                                    }
                                }
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5212))
                            {
                                sbhj = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(2388));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                                if (temp.SelectSingleNode("CLLIST") != null)
                                {
                                    foreach (XmlNode Table_18Node_MXs in temp.SelectSingleNode("CLLIST").ChildNodes)
                                    {
                                        XmlElement Table_18Node_MX = (XmlElement)Table_18Node_MXs;

                                        if (Table_18Node_MX.GetAttribute("CLID") == "")
                                        {
                                            continue;
                                        }
                                        // Same lookup rule as above: a CLID missing from the
                                        // market-price table is skipped.
                                        DataRow drCLXX = FindMaterial(materialView, Table_18Node_MX.GetAttribute("CLID"));
                                        if (drCLXX == null)
                                        {
                                            continue;
                                        }
                                        // The category column name is the same looked-up name as
                                        // in the branch above.
                                        string strCLlb = drCLXX[StringLookup.h7PEFl2pO6(5186)].ToString();
                                        string strCLmc = drCLXX["材料名称"].ToString();
                                        decimal cscql = Convert.ToDecimal(Table_18Node_MX.GetAttribute("CYSL") == "" ? "0" : Table_18Node_MX.GetAttribute("CYSL"));
                                        decimal clsj;
                                        clsj = default(decimal);
                                        clsj = Convert.ToDecimal(drCLXX["市场价"].ToString() == "" ? "0" : drCLXX["市场价"].ToString());

                                        // Keeps this category, leaving out 树脂胶 and one other
                                        // looked-up name. The flag column is not read here.
                                        if (strCLlb == StringLookup.h7PEFl2pO6(2388) && strCLmc != "树脂胶" && strCLmc != StringLookup.h7PEFl2pO6(5236))
                                        {
                                            pdf.AddToCell2("");
                                            pdf.AddToCell2_Left(drCLXX["材料编码"].ToString() + drCLXX["材料名称"].ToString(), 1, 1);
                                            pdf.AddToCell2(strCLmc);
                                            pdf.AddToCell2_Right(cscql.ToString(), 1, 1);
                                            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(clsj.ToString()), 1, 1);
                                            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(clsj * cscql, 2).ToString()), 1, 1);
                                        }
                                    }
                                }
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(2388))
                            {
                                // The fifth cell is left empty here, where the unit-project walker
                                // prints CLHJ1.
                                sbhj1 = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(5718));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(2484))
                            {
                                // The fifth cell is left empty here, where the unit-project walker
                                // prints CLHJ.
                                sbhj2 = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(2574));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Table_6Node_MX.GetAttribute("标准")), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5274))
                            {
                                // Stored, but this fee line writes no row.
                                JLHJ = Convert.ToDecimal(strje == "" ? "0" : strje);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5256))
                            {
                                // The fifth cell is left empty here, where the unit-project walker
                                // prints CLHJ + sbhj2.
                                sbhj3 = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(2604));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Table_6Node_MX.GetAttribute("标准")), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5262))
                            {
                                RGF = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(3622));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Table_6Node_MX.GetAttribute("标准")), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5268))
                            {
                                // Material rows for this fee line follow its own row.
                                JXF = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(5728));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Table_6Node_MX.GetAttribute("标准")), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                                if (temp.SelectSingleNode("CLLIST") != null)
                                {
                                    foreach (XmlNode Table_18Node_MXs in temp.SelectSingleNode("CLLIST").ChildNodes)
                                    {
                                        XmlElement Table_18Node_MX = (XmlElement)Table_18Node_MXs;

                                        if (Table_18Node_MX.GetAttribute("CLID") == "")
                                        {
                                            continue;
                                        }
                                        // Same lookup rule as above: a CLID missing from the
                                        // market-price table is skipped.
                                        DataRow drCLXX = FindMaterial(materialView, Table_18Node_MX.GetAttribute("CLID"));
                                        if (drCLXX == null)
                                        {
                                            continue;
                                        }
                                        string strCLlb = drCLXX[StringLookup.h7PEFl2pO6(5186)].ToString();
                                        string strCLmc = drCLXX["材料名称"].ToString();
                                        string strCLbz = drCLXX[StringLookup.h7PEFl2pO6(5200)].ToString();
                                        decimal cscql = Convert.ToDecimal(Table_18Node_MX.GetAttribute("CYSL") == "" ? "0" : Table_18Node_MX.GetAttribute("CYSL"));
                                        decimal clsj;
                                        clsj = default(decimal);
                                        clsj = Convert.ToDecimal(drCLXX["市场价"].ToString() == "" ? "0" : drCLXX["市场价"].ToString());

                                        // Category and flag must both equal the same looked-up
                                        // text. The flag is not compared with "0" here.
                                        if (strCLlb == StringLookup.h7PEFl2pO6(2382) && strCLbz == StringLookup.h7PEFl2pO6(2382))
                                        {
                                            pdf.AddToCell2("");
                                            pdf.AddToCell2_Left(drCLXX["材料编码"].ToString() + drCLXX["材料名称"].ToString(), 1, 1);
                                            pdf.AddToCell2(strCLmc);
                                            pdf.AddToCell2_Right(cscql.ToString(), 1, 1);
                                            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(clsj.ToString()), 1, 1);
                                            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(clsj * cscql, 2).ToString()), 1, 1);
                                        }
                                    }
                                }
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5280))
                            {
                                // The fifth cell is left empty here, where the unit-project walker
                                // prints the sum of five earlier values.
                                ZCHJ = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(5734));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Table_6Node_MX.GetAttribute("标准")), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5286))
                            {
                                // JX1, JX2, JX3, ZZF and AQWMSGF each write a rate row with an
                                // empty fifth cell. No later row reads their stored values.
                                JX1 = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(5740));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Table_6Node_MX.GetAttribute("标准")), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5294))
                            {
                                JX2 = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(2296));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Table_6Node_MX.GetAttribute("标准")), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5316))
                            {
                                JX3 = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(2382));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Table_6Node_MX.GetAttribute("标准")), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5338))
                            {
                                ZZF = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(2388));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Table_6Node_MX.GetAttribute("标准")), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5360))
                            {
                                AQWMSGF = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(2484));
                                pdf.AddToCell2_Left(Table_6Node_MX.GetAttribute("子目编码"), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Table_6Node_MX.GetAttribute("标准")), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5382))
                            {
                                // The second cell shows a fixed looked-up text instead of the fee
                                // line's 子目编码.
                                QXF = Convert.ToDecimal(strje == "" ? "0" : strje);
                                pdf.AddToCell2(StringLookup.h7PEFl2pO6(5746));
                                pdf.AddToCell2_Left(StringLookup.h7PEFl2pO6(3640), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Table_6Node_MX.GetAttribute("标准")), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(strje), 1, 1);
                            }
                            else if (strname2 == StringLookup.h7PEFl2pO6(5676))
                            {
                                // Stored only. This fee line writes no row.
                                BHF = Convert.ToDecimal(strje == "" ? "0" : strje);
                            }
                        }
                        ///合计
                        pdf.AddToCell2_NoBoard("注：本表所列各项合计均按四舍五入保留二位小数");
                        // Added last, after the fee rows and the note cell for this sub-item have
                        // been written.
                        pdf.AddInSection(pTablehead, gcdjdeSection);
                        #endregion
                    }
                }
            }
        }
    }
}
