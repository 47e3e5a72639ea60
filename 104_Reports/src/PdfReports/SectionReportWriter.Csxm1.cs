/*
 * Writes one chapter of a PDF report: a table of fee rows read from an XML document held in
 * globalCache. WriteCsxm1 uses seven columns, and WriteCsxm1_BD uses nine, adding two value
 * columns. Each writer first sums attribute values under two cached nodes into a grand total and
 * four subtotals. It then adds a heading, the unit-project line, and rows for three groups: a
 * group row showing its subtotal, followed by item rows from separate XPath queries, with a
 * numbered subgroup inside the first group. A closing row shows the grand total. After the table
 * builder adds the header row, every cell goes through the PDFGenerate instance in column order,
 * so each row must fill the table's column count.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;

namespace PdfReports
{
    public partial class SectionReportWriter
    {
        /// <summary>
        /// Every label, node path, element name and attribute name is read once from the string
        /// table when the type is initialized, and is shared by both layouts. Changing a key here
        /// changes both reports.
        /// </summary>
        private static readonly string FontName = TextResources.StringTable.GetString(320);
        private static readonly string HeaderNo = TextResources.StringTable.GetString(328);
        private static readonly string HeaderCode = TextResources.StringTable.GetString(336);
        private static readonly string HeaderName = TextResources.StringTable.GetString(5334);
        private static readonly string HeaderNameBd = TextResources.StringTable.GetString(614);
        private static readonly string HeaderBasis = TextResources.StringTable.GetString(4632);
        private static readonly string HeaderRate = TextResources.StringTable.GetString(5390);
        private static readonly string HeaderAmount = TextResources.StringTable.GetString(5406);
        private static readonly string HeaderBdExtra1 = TextResources.StringTable.GetString(156838);
        private static readonly string HeaderBdExtra2 = TextResources.StringTable.GetString(156858);
        private static readonly string HeaderRemark = TextResources.StringTable.GetString(412);
        private static readonly string SectionTitle = TextResources.StringTable.GetString(4710);
        private static readonly string ChapterTitle = TextResources.StringTable.GetString(990);
        private static readonly string UnitProjectLabel = TextResources.StringTable.GetString(524);
        /// <summary>
        /// The two paths go to ReadNode_Temp and feed only the totals. The three node names are
        /// matched against LocalName with ordinal, case-sensitive string equality.
        /// </summary>
        private static readonly string FeePartNodePath = TextResources.StringTable.GetString(156754);
        private static readonly string OtherFeeNodePath = TextResources.StringTable.GetString(156802);
        private static readonly string AmountItemNodeName = TextResources.StringTable.GetString(141370);
        private static readonly string SecondGroupNodeName = TextResources.StringTable.GetString(141536);
        private static readonly string ThirdGroupNodeName = TextResources.StringTable.GetString(141680);
        private static readonly string AmountAttribute = TextResources.StringTable.GetString(7070);
        private static readonly string FeeAttribute = TextResources.StringTable.GetString(5674);
        private static readonly string ZeroText = TextResources.StringTable.GetString(704);
        private static readonly string CodeAttribute = TextResources.StringTable.GetString(4836);
        private static readonly string NameAttribute = TextResources.StringTable.GetString(1902);
        private static readonly string BasisAttribute = TextResources.StringTable.GetString(4844);
        private static readonly string RateAttribute = TextResources.StringTable.GetString(4856);
        private static readonly string RemarkAttribute = TextResources.StringTable.GetString(476);
        private static readonly string BdAttribute1 = TextResources.StringTable.GetString(5662);
        private static readonly string BdAttribute2 = TextResources.StringTable.GetString(452);
        /// <summary>
        /// These item paths go to doc_temp.SelectNodes and drive only the listed rows. They are
        /// separate from the paths used for summing, so printed subtotals need not equal the sum of
        /// the printed rows.
        /// </summary>
        private static readonly string FirstGroupNo = TextResources.StringTable.GetString(4748);
        private static readonly string FirstGroupLabel = TextResources.StringTable.GetString(4754);
        private static readonly string FirstGroupItemsPath = TextResources.StringTable.GetString(4772);
        private static readonly string SubGroupLabel = TextResources.StringTable.GetString(5070);
        private static readonly string SubGroupItemsPath = TextResources.StringTable.GetString(5268);
        /// <summary>
        /// Placed between a subgroup's parent number and the item's own number, as in the subgroup
        /// item rows below.
        /// </summary>
        private static readonly string NumberSeparator = TextResources.StringTable.GetString(5328);
        private static readonly string SecondGroupNo = TextResources.StringTable.GetString(4864);
        private static readonly string SecondGroupLabel = TextResources.StringTable.GetString(4870);
        private static readonly string SecondGroupItemsPath = TextResources.StringTable.GetString(4888);
        private static readonly string ThirdGroupNo = TextResources.StringTable.GetString(4958);
        private static readonly string ThirdGroupLabel = TextResources.StringTable.GetString(5158);
        private static readonly string ThirdGroupItemsPath = TextResources.StringTable.GetString(5180);
        private static readonly string TotalLabel = TextResources.StringTable.GetString(2282);

        /// <summary>
        /// 措施项目
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCsxm1(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            //创建章节
            Section chapter = pdfGenerate.CreateSection(SectionTitle, 1, globalCache.chap);
            //章节标题
            pdfGenerate.SetFont(FontName, 18, Font.BOLD);
            // The 18-point bold setting made just above is in effect for the chapter heading. The
            // font is switched to 9 point before the unit-project line is built.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ChapterTitle), chapter);

            //单位工程名称
            pdfGenerate.SetFont(FontName, 9);
            // The unit-project line is the label phrase followed by a chunk holding the project
            // name from globalCache.strDwgcMC.
            Phrase infoTitle = pdfGenerate.CreatePhrase(UnitProjectLabel);
            Chunk dwgcMC = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(infoTitle, dwgcMC), chapter);

            // Cells added below go through pdfGenerate rather than through table, seven per row,
            // in the same order as the header cells.
            PdfPTable table = CreateCsxm1(pdfGenerate);
            // decimalhj collects every value summed below. decimaldlf, decimalf, decimalcgf and
            // decimalqt hold the first-group, subgroup, second-group and third-group subtotals.
            decimal decimalhj = 0M;
            decimal decimaldlf = 0M;
            decimal decimalcgf = 0M;
            decimal decimalf = 0M;
            decimal decimalqt = 0M;
            XmlNode pxxXmlNode = globalCache.ReadNode_Temp(FeePartNodePath);
            // For example, a child named AmountItemNodeName with amount 100 and any other child
            // with fee 20.5 give decimaldlf = 120.5, decimalf = 20.5 and decimalhj = 120.5.
            foreach (XmlNode childpxx in pxxXmlNode.ChildNodes)
            {
                // Each child is cast to XmlElement, so this node must hold only element children;
                // any other node type makes the cast throw InvalidCastException.
                XmlElement Node = (XmlElement)childpxx;
                if (childpxx.LocalName == AmountItemNodeName)
                {
                    // GetAttribute returns an empty string for a missing attribute, and
                    // Convert.ToDecimal throws FormatException on an empty string, so ZeroText is
                    // substituted first. Non-numeric text still throws, and parsing follows the
                    // current culture's number format.
                    decimaldlf = decimaldlf + Convert.ToDecimal((Node.GetAttribute(AmountAttribute) == "") ? ZeroText : Node.GetAttribute(AmountAttribute));
                    decimalhj = decimalhj + Convert.ToDecimal((Node.GetAttribute(AmountAttribute) == "") ? ZeroText : Node.GetAttribute(AmountAttribute));
                    continue;
                }
                // Every child not named AmountItemNodeName contributes its fee attribute to
                // decimaldlf and decimalf. This makes decimalf a part of the first-group subtotal,
                // not an addition to it.
                decimaldlf = decimaldlf + Convert.ToDecimal((Node.GetAttribute(FeeAttribute) == "") ? ZeroText : Node.GetAttribute(FeeAttribute));
                decimalf = decimalf + Convert.ToDecimal((Node.GetAttribute(FeeAttribute) == "") ? ZeroText : Node.GetAttribute(FeeAttribute));
                decimalhj = decimalhj + Convert.ToDecimal((Node.GetAttribute(FeeAttribute) == "") ? ZeroText : Node.GetAttribute(FeeAttribute));
            }
            // Only children named SecondGroupNodeName or ThirdGroupNodeName count here, and it is
            // their own children's amounts that are summed. Continuing the example, second-group
            // amounts 30 and 10 and a third-group amount of 5 give decimalcgf = 40, decimalqt = 5
            // and decimalhj = 165.5.
            pxxXmlNode = globalCache.ReadNode_Temp(OtherFeeNodePath);
            foreach (XmlNode childcgf in pxxXmlNode.ChildNodes)
            {
                XmlElement Node = (XmlElement)childcgf;
                if (childcgf.LocalName == SecondGroupNodeName)
                {
                    foreach (XmlNode childf in childcgf.ChildNodes)
                    {
                        XmlElement childElement = (XmlElement)childf;
                        decimalcgf = decimalcgf + Convert.ToDecimal((childElement.GetAttribute(AmountAttribute) == "") ? ZeroText : childElement.GetAttribute(AmountAttribute));
                        decimalhj = decimalhj + Convert.ToDecimal((childElement.GetAttribute(AmountAttribute) == "") ? ZeroText : childElement.GetAttribute(AmountAttribute));
                    }
                    continue;
                }
                // Children with any other name add nothing to any total.
                if (childcgf.LocalName != ThirdGroupNodeName)
                {
                    continue;
                }

                foreach (XmlNode childqt in childcgf.ChildNodes)
                {
                    XmlElement childElement = (XmlElement)childqt;
                    decimalqt = decimalqt + Convert.ToDecimal((childElement.GetAttribute(AmountAttribute) == "") ? ZeroText : childElement.GetAttribute(AmountAttribute));
                    decimalhj = decimalhj + Convert.ToDecimal((childElement.GetAttribute(AmountAttribute) == "") ? ZeroText : childElement.GetAttribute(AmountAttribute));
                }
            }
            // This is the first-group row: its number, an empty code, the label, empty basis and
            // rate, the rounded subtotal and an empty remark, which makes seven cells.
            pdfGenerate.AddToCell2(FirstGroupNo);
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2_Left(FirstGroupLabel,1,1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounding to two places away from zero turns 12.345 into 12.35 and -12.345 into
            // -12.35. The default midpoint rule would give 12.34. ConvertJE then formats the
            // rounded text.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decimaldlf, 2, MidpointRounding.AwayFromZero).ToString()),1,1);
            pdfGenerate.AddToCell2("");

            // num3 numbers the first-group items from 1 and keeps counting past the loop. After n
            // items it holds n + 1, which becomes the subgroup row's number.
            int num3 = 1;
            // Each item row shows its code, name and basis as text, its rate through ConvertFl and
            // its amount through ConvertJE, with the remark last.
            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes(FirstGroupItemsPath);
            for (int j = 0; j < nodeList.Count; j++)
            {
                XmlNode childrenNode = nodeList[j];
                XmlElement childrenElement = (XmlElement)childrenNode;
                pdfGenerate.AddToCell2(num3++.ToString());
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(CodeAttribute));
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(NameAttribute));
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(BasisAttribute));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(childrenElement.GetAttribute(RateAttribute)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childrenElement.GetAttribute(AmountAttribute)));
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(RemarkAttribute));
            }
            // The post-increment prints n + 1 and leaves num3 at n + 2, so the subgroup items
            // below recover the subgroup number as num3 - 1.
            pdfGenerate.AddToCell2(num3++.ToString());
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(SubGroupLabel, 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decimalf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            // num4 restarts at 1 for the subgroup's own items.
            int num4 = 1;
            nodeList = globalCache.doc_temp.SelectNodes(SubGroupItemsPath);
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlNode childrenNode = nodeList[i];
                XmlElement childrenElement = (XmlElement)childrenNode;
                // num3 - 1 is integer arithmetic and runs before the string concatenation. With 3
                // first-group items, num3 is 5 here, so the rows read 4, separator, 1, then 4,
                // separator, 2. Putting the separator first would make the expression a string
                // minus an int, which does not compile.
                pdfGenerate.AddToCell2(num3 - 1 + NumberSeparator + num4++);
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(CodeAttribute));
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(NameAttribute));
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(BasisAttribute));
                // Subgroup items leave the rate column empty. The amount column shows the fee
                // attribute, the same attribute name the first loop adds into decimalf.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childrenElement.GetAttribute(FeeAttribute)));
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(RemarkAttribute));
            }
            // The second-group row shows the rounded decimalcgf, and its items are numbered from 1
            // by num5, independent of the first group's numbering.
            pdfGenerate.AddToCell2(SecondGroupNo);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(SecondGroupLabel, 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decimalcgf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            int num5 = 1;
            nodeList = globalCache.doc_temp.SelectNodes(SecondGroupItemsPath);
            for (int k = 0; k < nodeList.Count; k++)
            {
                XmlNode childrenNode = nodeList[k];
                XmlElement childrenElement = (XmlElement)childrenNode;
                pdfGenerate.AddToCell2(num5++.ToString());
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(CodeAttribute));
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(NameAttribute));
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(BasisAttribute));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(childrenElement.GetAttribute(RateAttribute)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childrenElement.GetAttribute(AmountAttribute)));
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(RemarkAttribute));
            }
            // The third-group row follows the same seven-cell pattern, and its items are numbered
            // from 1 by num6.
            pdfGenerate.AddToCell2(ThirdGroupNo);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(ThirdGroupLabel, 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            // The amount cell holds the third-group subtotal from the second loop, passed to
            // ConvertJE.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(decimalqt.ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            int num6 = 1;
            nodeList = globalCache.doc_temp.SelectNodes(ThirdGroupItemsPath);
            for (int l = 0; l < nodeList.Count; l++)
            {
                XmlNode childrenNode = nodeList[l];
                XmlElement childrenElement = (XmlElement)childrenNode;
                pdfGenerate.AddToCell2(num6++.ToString());
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(CodeAttribute));
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(NameAttribute));
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(BasisAttribute));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(childrenElement.GetAttribute(RateAttribute)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childrenElement.GetAttribute(AmountAttribute)));
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(RemarkAttribute));
            }
            // The label call passes 5 as its last argument. Together with the amount and the empty
            // remark cell, it covers the seven columns. The amount is the grand total from both
            // summing loops.
            pdfGenerate.AddToCell2(TotalLabel, 1, 5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decimalhj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            //把表格添加到章节里去
            pdfGenerate.AddInSection(table, chapter);
            //换新章节
            pdfGenerate.NewSectionPage(chapter);
        }

        /// <summary>
        /// 措施项目构成表格
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateCsxm1(PDFGenerate o)
        {
            o.SetFont(FontName, 9);
            // The widths sum to 19. The number column gets 1/19 of the width, code, name and basis
            // about 21% each (4/19), and rate, amount and remark about 10.5% each (2/19). The
            // array length must match the 7 passed to CreatePDFTable.
            float[] relativeWidths = new float[7]
            {
                1f,
                4f,
                4f,
                4f,
                2f,
                2f,
                2f
            };
            //表格
            PdfPTable table = o.CreatePDFTable(7, relativeWidths);
            //设置要重复的header数目. 当表格面积超过一页时将header重复显示
            table.HeaderRows = 1;
            // The header cells are added in column order, and the writer's rows follow it: number,
            // code, name, basis, rate, amount, remark.
            o.AddToCell2(HeaderNo);
            o.AddToCell2(HeaderCode);
            o.AddToCell2(HeaderName);
            o.AddToCell2(HeaderBasis);
            o.AddToCell2(HeaderRate);
            o.AddToCell2(HeaderAmount);
            o.AddToCell2(HeaderRemark);
            return table;
        }

        /// <summary>
        /// 措施项目构成表格
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateCsxm1_BD(PDFGenerate o)
        {
            // The nine widths sum to 23. The two extra 2-weight columns sit between amount and
            // remark, each about 8.7% wide.
            o.SetFont(FontName, 9);
            float[] relativeWidths = new float[9]
            {
                1f,
                4f,
                4f,
                4f,
                2f,
                2f,
                2f,
                2f,
                2f,
            };
            //表格
            PdfPTable table = o.CreatePDFTable(9, relativeWidths);
            //设置要重复的header数目. 当表格面积超过一页时将header重复显示
            table.HeaderRows = 1;
            // This differs from the seven-column header in the name header, HeaderNameBd, and in
            // the two extra headers. WriteCsxm1_BD fills those columns only for subgroup items.
            o.AddToCell2(HeaderNo);
            o.AddToCell2(HeaderCode);
            o.AddToCell2(HeaderNameBd);
            o.AddToCell2(HeaderBasis);
            o.AddToCell2(HeaderRate);
            o.AddToCell2(HeaderAmount);
            o.AddToCell2(HeaderBdExtra1);
            o.AddToCell2(HeaderBdExtra2);
            o.AddToCell2(HeaderRemark);
            return table;
        }

        /// <summary>
        /// 措施项目
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCsxm1_BD(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            //创建章节
            Section chapter = pdfGenerate.CreateSection(SectionTitle, 1, globalCache.chap);
            //章节标题
            pdfGenerate.SetFont(FontName, 18, Font.BOLD);
            // The heading and unit-project line are built the same way as in WriteCsxm1.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ChapterTitle), chapter);

            //单位工程名称
            pdfGenerate.SetFont(FontName, 9);
            Phrase infoTitle = pdfGenerate.CreatePhrase(UnitProjectLabel);
            Chunk dwgcMC = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(infoTitle, dwgcMC), chapter);

            // This layout has 9 columns, so every row below fills the two extra columns, with empty
            // cells where there is no value, to keep exactly 9 cells per row.
            PdfPTable table = CreateCsxm1_BD(pdfGenerate);
            // The accumulators and both summing loops repeat WriteCsxm1 step for step, so one
            // document yields the same subtotals and grand total in either layout.
            decimal decimalhj = 0M;
            decimal decimaldlf = 0M;
            decimal decimalcgf = 0M;
            decimal decimalf = 0M;
            decimal decimalqt = 0M;
            XmlNode pxxXmlNode = globalCache.ReadNode_Temp(FeePartNodePath);
            foreach (XmlNode childpxx in pxxXmlNode.ChildNodes)
            {
                XmlElement Node = (XmlElement)childpxx;
                if (childpxx.LocalName == AmountItemNodeName)
                {
                    decimaldlf = decimaldlf + Convert.ToDecimal((Node.GetAttribute(AmountAttribute) == "") ? ZeroText : Node.GetAttribute(AmountAttribute));
                    decimalhj = decimalhj + Convert.ToDecimal((Node.GetAttribute(AmountAttribute) == "") ? ZeroText : Node.GetAttribute(AmountAttribute));
                    continue;
                }
                decimaldlf = decimaldlf + Convert.ToDecimal((Node.GetAttribute(FeeAttribute) == "") ? ZeroText : Node.GetAttribute(FeeAttribute));
                decimalf = decimalf + Convert.ToDecimal((Node.GetAttribute(FeeAttribute) == "") ? ZeroText : Node.GetAttribute(FeeAttribute));
                decimalhj = decimalhj + Convert.ToDecimal((Node.GetAttribute(FeeAttribute) == "") ? ZeroText : Node.GetAttribute(FeeAttribute));
            }
            pxxXmlNode = globalCache.ReadNode_Temp(OtherFeeNodePath);
            foreach (XmlNode childcgf in pxxXmlNode.ChildNodes)
            {
                XmlElement Node = (XmlElement)childcgf;
                if (childcgf.LocalName == SecondGroupNodeName)
                {
                    foreach (XmlNode childf in childcgf.ChildNodes)
                    {
                        XmlElement childElement = (XmlElement)childf;
                        decimalcgf = decimalcgf + Convert.ToDecimal((childElement.GetAttribute(AmountAttribute) == "") ? ZeroText : childElement.GetAttribute(AmountAttribute));
                        decimalhj = decimalhj + Convert.ToDecimal((childElement.GetAttribute(AmountAttribute) == "") ? ZeroText : childElement.GetAttribute(AmountAttribute));
                    }
                    continue;
                }
                if (childcgf.LocalName != ThirdGroupNodeName)
                {
                    continue;
                }

                foreach (XmlNode childqt in childcgf.ChildNodes)
                {
                    XmlElement childElement = (XmlElement)childqt;
                    decimalqt = decimalqt + Convert.ToDecimal((childElement.GetAttribute(AmountAttribute) == "") ? ZeroText : childElement.GetAttribute(AmountAttribute));
                    decimalhj = decimalhj + Convert.ToDecimal((childElement.GetAttribute(AmountAttribute) == "") ? ZeroText : childElement.GetAttribute(AmountAttribute));
                }
            }
            // Group rows here end with three empty cells instead of one, filling the two extra
            // columns and the remark column.
            pdfGenerate.AddToCell2(FirstGroupNo);
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2_Left(FirstGroupLabel, 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decimaldlf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            int num3 = 1;
            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes(FirstGroupItemsPath);
            for (int j = 0; j < nodeList.Count; j++)
            {
                XmlNode childrenNode = nodeList[j];
                XmlElement childrenElement = (XmlElement)childrenNode;
                pdfGenerate.AddToCell2(num3++.ToString());
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(CodeAttribute));
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(NameAttribute));
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(BasisAttribute));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(childrenElement.GetAttribute(RateAttribute)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childrenElement.GetAttribute(AmountAttribute)));
                // First-group items leave both extra columns empty, so the remark stays in the
                // ninth column.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(RemarkAttribute));
            }
            pdfGenerate.AddToCell2(num3++.ToString());
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(SubGroupLabel, 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decimalf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            int num4 = 1;
            nodeList = globalCache.doc_temp.SelectNodes(SubGroupItemsPath);
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlNode childrenNode = nodeList[i];
                XmlElement childrenElement = (XmlElement)childrenNode;
                // Both extra values go through the same empty-to-ZeroText parsing as the totals,
                // so non-numeric text throws FormatException here. The fee attribute beside them
                // reaches ConvertJE as raw text. These two values are only printed and do not
                // enter any total.
                decimal decimal1 = Convert.ToDecimal((childrenElement.GetAttribute(BdAttribute1) == "") ? ZeroText : childrenElement.GetAttribute(BdAttribute1));
                decimal decimal2 = Convert.ToDecimal((childrenElement.GetAttribute(BdAttribute2) == "") ? ZeroText : childrenElement.GetAttribute(BdAttribute2));
                pdfGenerate.AddToCell2(num3 - 1 + NumberSeparator + num4++);
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(CodeAttribute));
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(NameAttribute));
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(BasisAttribute));
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childrenElement.GetAttribute(FeeAttribute)));
                // decimal.ToString keeps the scale it parsed, so an attribute of 12.50 reaches
                // ConvertJE as 12.50.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(decimal1.ToString()));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(decimal2.ToString()));
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(RemarkAttribute));
            }
            pdfGenerate.AddToCell2(SecondGroupNo);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(SecondGroupLabel, 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decimalcgf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // num5 numbers second-group items from 1, independent of num3 and num4.
            int num5 = 1;
            nodeList = globalCache.doc_temp.SelectNodes(SecondGroupItemsPath);
            for (int k = 0; k < nodeList.Count; k++)
            {
                XmlNode childrenNode = nodeList[k];
                XmlElement childrenElement = (XmlElement)childrenNode;
                pdfGenerate.AddToCell2(num5++.ToString());
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(CodeAttribute));
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(NameAttribute));
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(BasisAttribute));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(childrenElement.GetAttribute(RateAttribute)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childrenElement.GetAttribute(AmountAttribute)));
                // Second-group items leave both extra columns empty before the remark.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(RemarkAttribute));
            }
            pdfGenerate.AddToCell2(ThirdGroupNo);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(ThirdGroupLabel, 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Here the third-group subtotal is rounded to two places away from zero before
            // formatting, the same as the other subtotals.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decimalqt, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            int num6 = 1;
            nodeList = globalCache.doc_temp.SelectNodes(ThirdGroupItemsPath);
            for (int l = 0; l < nodeList.Count; l++)
            {
                XmlNode childrenNode = nodeList[l];
                XmlElement childrenElement = (XmlElement)childrenNode;
                pdfGenerate.AddToCell2(num6++.ToString());
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(CodeAttribute));
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(NameAttribute));
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(BasisAttribute));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(childrenElement.GetAttribute(RateAttribute)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childrenElement.GetAttribute(AmountAttribute)));
                // Third-group items also leave the extra columns empty, keeping nine cells per
                // row.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(childrenElement.GetAttribute(RemarkAttribute));
            }
            // The label's argument of 5, plus the amount and three single cells, accounts for all
            // nine columns.
            pdfGenerate.AddToCell2(TotalLabel, 1, 5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decimalhj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            //把表格添加到章节里去
            pdfGenerate.AddInSection(table, chapter);
            //换新章节
            pdfGenerate.NewSectionPage(chapter);
        }
    }
}
