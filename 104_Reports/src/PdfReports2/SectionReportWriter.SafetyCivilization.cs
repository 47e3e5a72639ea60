/*
 * Builds a one-section PDF summary table of unit-project bid amounts, read from the XML held in
 * globalCache.doc_temp. WriteReport and WriteReport2014 each check that a gate node exists and
 * open a section with a title and project-name line. Each then creates a 16-column table, writes
 * its header row of plain and nested-table cells, and calls four helper methods in a fixed order.
 * Those helpers append header, label and amount cells through pdfGenerate. None of the calls
 * passes a table, so the cells flow in call order, and the table is added to the section only
 * after every helper has run.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using Alvorio.ZTB.Core;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace PdfReports2
{
    public partial class SectionReportWriter
    {

        #region 审定表

        /// <summary>
        /// 安全文明分部
        /// </summary>
        private static void A6_3_1(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // Every cell this method writes depends on this b element. When it is absent, the
            // method adds nothing and these rows contribute no cells to the table.
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("编制/报价/b[@ID='ba']");
            if (xmlNode != null)
            {
                // The split gives eight IDs, and their order sets the column order. All three rows
                // below walk the same array, so the value for one ID sits in the same column
                // position in each row.
                string fbname = "hj,aq,wmsg,jsc,sg,sh,xfd,zh";
                // The blank leading cell takes the label position, two columns wide. The eight
                // one-column values follow, so the row takes 2 + 8 × 1 = 10 column units.
                pdfGenerate.AddToCell2("", 1, 2);
                string[] arrayfbname = fbname.Split(',');
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    // ".//l" searches all descendants of the b element, so an l at any depth with
                    // a matching ID counts, and the first match in document order wins.
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    // XmlElement.GetAttribute returns "" for both a missing and an empty
                    // attribute, so either case is sent to ConvertJE as "0.00". Only a missing l
                    // element leaves the cell blank, which is how an absent item differs from an
                    // absent amount.
                    if (FL != null)
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FL.GetAttribute("A11") == "" ? "0.00" : FL.GetAttribute("A11")), 1, 1);
                    else
                        pdfGenerate.AddToCell2_Right("", 1, 1);


                }
                // The second row has the same 2 + 8 column shape and reads attribute A18 instead
                // of A11.
                pdfGenerate.AddToCell2("其中：规费", 1, 2);

                // The lookup runs again for each ID in each row, three times per ID in all. The
                // document does not change in between, so every pass finds the same elements.
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    if (FL != null)
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FL.GetAttribute("A18") == "" ? "0.00" : FL.GetAttribute("A18")), 1, 1);
                    else
                        pdfGenerate.AddToCell2_Right("", 1, 1);


                }


                // The third row reads attribute A20, with the same blank-versus-"0.00" handling as
                // the rows above.
                pdfGenerate.AddToCell2("其中：定额人工费", 1, 2);

                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    if (FL != null)
                    {


                        // ConvertJE formats the A20 text just as it formats A11 and A18 above, so
                        // all three rows share one number format.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FL.GetAttribute("A20") == "" ? "0.00" : FL.GetAttribute("A20")), 1, 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                }


            }
        }
        /// <summary>
        /// 土建分部
        /// </summary>
        private static void A6_3_2(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // These header cells are written before the XML check below. The header row therefore
            // appears even when the bb element is missing and no value rows follow.
            pdfGenerate.AddToCell2("", 1, 2);
            pdfGenerate.AddToCell2("项目编码");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("暂估价");
            // The header texts built from StringLookup are resolved at run time. Their position in
            // the sequence fixes their column, so inserting a cell here shifts every later header.
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(304854));
            pdfGenerate.AddToCell2("合价", 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(304892), 1, 2);
            pdfGenerate.AddToCell2("其中：材料暂估价", 1, 2);
            pdfGenerate.AddToCell2("备注");

            // The amounts for this block come from the b element whose ID is 'bb', located the
            // same way A6_3_1 locates 'ba'.
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("编制/报价/b[@ID='bb']");
            if (xmlNode != null)
            {
                // These four IDs set the value columns for each of the three rows that follow.
                string fbname = "tpy,mp,jj,ljj";
                // The label cell spans two columns, matching the label width of every other value
                // row in these helpers.
                pdfGenerate.AddToCell2("金额(元)", 1, 2);
                string[] arrayfbname = fbname.Split(',');
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    if (FL != null)
                    {
                        // The column span depends on the index: 2 when i is 6, 7 or 8, and 1
                        // otherwise. For example, i = 0 gives 1. The attribute name comes from a
                        // StringLookup key, and the same expression is evaluated twice, once for
                        // the test and once for the value.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(120576)) == "" ? "0.00" : FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(120576))), 1, (i == 6 || i == 7 || i == 8) ? 2 : 1);

                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, (i == 6 || i == 7 || i == 8) ? 2 : 1);
                    }

                }
                // The second row repeats the ID walk for another attribute, so its cells line up
                // under the first row's values.
                pdfGenerate.AddToCell2("其中：规费", 1, 2);
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    if (FL != null)
                    {
                        // This attribute key is also used for the second row of A6_3_1_2014 and
                        // A6_3_2_2014.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(138196)) == "" ? "0.00" : FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(138196))), 1, (i == 6 || i == 7 || i == 8) ? 2 : 1);

                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, (i == 6 || i == 7 || i == 8) ? 2 : 1);
                    }

                }

                // The third row reads A20, as the third row of A6_3_1 does.
                pdfGenerate.AddToCell2("其中：定额人工费", 1, 2);
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    if (FL != null)
                    {

                        // The A20 text goes into the cell as stored, without ConvertJE. Its digits
                        // therefore appear exactly as the XML holds them, unlike the two rows
                        // above.
                        pdfGenerate.AddToCell2_Right(FL.GetAttribute("A20") == "" ? "0.00" : FL.GetAttribute("A20"), 1, (i == 6 || i == 7 || i == 8) ? 2 : 1);

                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, (i == 6 || i == 7 || i == 8) ? 2 : 1);
                    }

                }

            }
        }




        /// <summary>
        /// 装饰分部
        /// </summary>
        private static void A6_3_3(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // The first cell spans three rows and one column, and a two-column header follows. The
            // single-span and two-span cells after it must keep this order to match the value
            // widths chosen below.
            pdfGenerate.AddToCell2("", 3, 1);
            pdfGenerate.AddToCell2("金额（元）", 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305160));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305182));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305204));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305224), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305242), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305262), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305280), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305304), 1, 2);

            // The values come from the b element with ID 'bc'. When it is missing, only the header
            // cells above are written.
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("编制/报价/b[@ID='bc']");
            if (xmlNode != null)
            {
                // The ID list is a resolved string split on commas, so its length and order set
                // how many value cells each row gets.
                string fbname = ResourceStrings.StringLookup.h7PEFl2pO6(305410);
                // The same lookup key supplies both this label text and the attribute name read
                // below, so the label shown is also the attribute being read.
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(124448), 1, 2);
                string[] arrayfbname = fbname.Split(',');
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    if (FL != null)
                    {
                        // The span is 2 for i from 3 to 7 inclusive and 1 otherwise: i = 2 gives
                        // 1, i = 3 and i = 7 give 2, and i = 8 gives 1. The raw attribute text is
                        // written without ConvertJE.
                        pdfGenerate.AddToCell2_Right(FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(124448)) == "" ? "0.00" : FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(124448)), 1, (i >= 3 && i <= 7) ? 2 : 1);

                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, (i >= 3 && i <= 7) ? 2 : 1);
                    }

                }
                // Here too one lookup key serves as both the label and the attribute name, and the
                // widths follow the same index rule as the first row.
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(143252), 1, 2);
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    if (FL != null)
                    {
                        pdfGenerate.AddToCell2_Right(FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(143252)) == "" ? "0.00" : FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(143252)), 1, (i >= 3 && i <= 7) ? 2 : 1);

                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, (i >= 3 && i <= 7) ? 2 : 1);
                    }

                }

            }
        }
        /// <summary>
        /// 给排水
        /// </summary>
        private static void A6_3_4(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // Two spanning cells are followed by thirteen one-column header cells. All of them are
            // written before the XML check, so they appear even when the 'bd' element is absent.
            pdfGenerate.AddToCell2("", 3, 1);
            pdfGenerate.AddToCell2("金额（元）", 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305508));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305524));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305542));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305562));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305584));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305606));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305624));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305642));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305656));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305672));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(6264));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305688));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(303124));

            // The amounts for this block come from the b element with ID 'bd'.
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("编制/报价/b[@ID='bd']");
            if (xmlNode != null)
            {
                // The IDs come from a resolved comma-separated string, and their count fixes how
                // many value cells each row adds.
                string fbname = ResourceStrings.StringLookup.h7PEFl2pO6(305778);
                // The label cell is added here, so one label cell precedes the values of this
                // row.
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(124448), 1, 2);
                string[] arrayfbname = fbname.Split(',');
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    if (FL != null)
                    {
                        // The attribute key here differs from the label key above, unlike A6_3_3.
                        // Every value cell spans one column, and ConvertJE formats the text.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(127902)) == "" ? "0.00" : FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(127902))), 1, 1);

                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }

                }
                // One lookup key supplies both the second row's label and its attribute name. The
                // values are formatted with ConvertJE and span one column each.
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(143252), 1, 2);
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    if (FL != null)
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(143252)) == "" ? "0.00" : FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(143252))), 1, 1);

                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }

                }

            }
        }




        /// <summary>
        /// 生成
        /// </summary>
        /// <param name="globalCache"></param>
        public static void WriteReport(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {

            // The whole report depends on this node: when it is absent, no section, paragraph or
            // table is created.
            XmlNode Xn = globalCache.doc_temp.SelectSingleNode("编制/汇总");

            if (Xn == null) return;

            // The section is created under globalCache.chap with the given title. All later
            // content in this method goes through mySection.
            Section mySection = pdfGenerate.CreateSection("单位工程投标报价汇总表(用于2010二项规则)", 1, globalCache.chap);
            // SetFont changes state on pdfGenerate rather than passing a font to CreateParagraph,
            // so it must run before the paragraph it styles.
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单位工程投标报价汇总表"), mySection);

            pdfGenerate.SetFont("宋体", 9);
            // The font drops to size 9 before this line. Any cells created later that rely on the
            // current font would also use this size.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC + "（单位届工程）"), mySection);

            // The table has sixteen relative widths adding up to 31 units. Column two gets 1/31 of
            // the table width and each other column gets 2/31.
            float[] width = new float[] { 2, 1, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            // The table is created before any cells are written. The calls below add cells without
            // naming a table, and this is the table later placed in the section.
            PdfPTable ptable = pdfGenerate.CreatePDFTable(16, width);

            // This header cell spans eight rows down the first column. The header row then adds up
            // to 1 + 2 + 1 + 6 + 5 + 1 = 16 column units, which is exactly one row of the table.
            pdfGenerate.AddToCell2("工程名称", 8, 1);
            pdfGenerate.AddToCell2("金额（元）", 1, 2);
            pdfGenerate.AddToCell2("其中暂估价（元）", 1, 1);

            // This nested six-column table stacks a group title over six subheadings. The first
            // cell spans all six columns, and the whole table is placed as one cell six columns
            // wide.
            PdfPTable DWGCmx = pdfGenerate.CreatePDFTable(new float[] { 2, 2, 2, 2, 2, 2 });
            DWGCmx.AddCell(pdfGenerate.CreateCell2("安全文明施工措施项目费", 1, 6));
            DWGCmx.AddCell(pdfGenerate.CreateCell2("（其中：安全文明施工费）"));
            DWGCmx.AddCell(pdfGenerate.CreateCell2("暂列金额"));
            DWGCmx.AddCell(pdfGenerate.CreateCell2("材料（工程设备）暂估价"));
            DWGCmx.AddCell(pdfGenerate.CreateCell2("专业工程暂估价"));
            DWGCmx.AddCell(pdfGenerate.CreateCell2("计日工合价"));
            DWGCmx.AddCell(pdfGenerate.CreateCell2("总承包服务费"));
            pdfGenerate.AddToCell2(DWGCmx, 1, 6);

            // This works the same way with five columns: a spanning title over five subheadings,
            // placed as one five-column cell.
            PdfPTable DWGC = pdfGenerate.CreatePDFTable(new float[] { 2, 2, 2, 2, 2 });
            DWGC.AddCell(pdfGenerate.CreateCell2("（二）单项工程", 1, 5));
            DWGC.AddCell(pdfGenerate.CreateCell2("土建装饰单位工程"));
            DWGC.AddCell(pdfGenerate.CreateCell2("给排水单位工程"));
            DWGC.AddCell(pdfGenerate.CreateCell2("采暖系统单位工程"));
            DWGC.AddCell(pdfGenerate.CreateCell2("绿化园林单位工程"));
            DWGC.AddCell(pdfGenerate.CreateCell2("电气单位工程"));
            pdfGenerate.AddToCell2(DWGC, 1, 5);

            // With one column and two cells, this nested table has two rows, like the nested
            // tables beside it.
            PdfPTable DWGC1 = pdfGenerate.CreatePDFTable(new float[] { 2 });
            DWGC1.AddCell(pdfGenerate.CreateCell2("合计", 1, 1));
            DWGC1.AddCell(pdfGenerate.CreateCell2(""));
            pdfGenerate.AddToCell2(DWGC1, 1, 1);

            // The helpers append cells in sequence, so this call order is the order of their rows
            // in the table. Swapping two calls would move their blocks.
            A6_3_1(pdfGenerate, globalCache);
            A6_3_2(pdfGenerate, globalCache);
            A6_3_3(pdfGenerate, globalCache);
            A6_3_4(pdfGenerate, globalCache);


            // The table enters the section only after all four helpers have added their cells.
            pdfGenerate.AddInSection(ptable, mySection);

            // NewSectionPage runs last, after the section holds both the paragraphs and the table.
            pdfGenerate.NewSectionPage(mySection);

        }

        /// <summary>
        /// This is the variant used by WriteReport2014. It finds its b element through a resolved
        /// XPath string instead of a literal one, and otherwise writes the same eight IDs in three
        /// rows.
        /// </summary>
        private static void A6_3_1_2014(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(306062));
            if (xmlNode != null)
            {
                string fbname = "hj,aq,wmsg,jsc,sg,sh,xfd,zh";
                string[] arrayfbname = fbname.Split(',');
                // The blank leading cell is two columns wide, giving each row 2 + 8 = 10 column
                // units, as in A6_3_1.
                pdfGenerate.AddToCell2("", 1, 2);
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    if (FL != null)
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FL.GetAttribute("A11") == "" ? "0.00" : FL.GetAttribute("A11")), 1, 1);
                    else
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                }
                // The second row's label comes from a lookup key and its attribute from another,
                // and an empty value still becomes "0.00" before ConvertJE.
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(306158), 1, 2);
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    if (FL != null)
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(138196)) == "" ? "0.00" : FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(138196))), 1, 1);
                    else
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                }
                // The third row reads A20 through ConvertJE, with the same blank-cell rule for
                // missing l elements.
                pdfGenerate.AddToCell2("其中：定额人工费", 1, 2);
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    if (FL != null)
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FL.GetAttribute("A20") == "" ? "0.00" : FL.GetAttribute("A20")), 1, 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                }
            }
        }

        /// <summary>
        /// The first header row is written before the XML check, so it appears even with no data.
        /// Its spans add up to 2 + 2 + 2 + 3 + 2 + 2 + 2 = 15 column units.
        /// </summary>
        private static void A6_3_2_2014(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(306178), 1, 2);
            pdfGenerate.AddToCell2("项目编码", 1, 2);
            pdfGenerate.AddToCell2("项目名称", 1, 2);
            pdfGenerate.AddToCell2("计量单位", 1, 3);
            pdfGenerate.AddToCell2("数量", 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(306200), 1, 2);
            pdfGenerate.AddToCell2("备注", 1, 2);

            // Both ID groups below read from this single element, so the method writes no value
            // rows at all when it is missing.
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(306208));
            if (xmlNode != null)
            {
                // This first ID group is split from a resolved string. Its length decides how many
                // value cells each of the next three rows gets.
                string fbname = ResourceStrings.StringLookup.h7PEFl2pO6(306314);
                string[] arrayfbname = fbname.Split(',');
                // The label cell spans two columns, and the value cells that follow span 2 or 3
                // columns.
                pdfGenerate.AddToCell2("金额(元)", 1, 2);
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    // Index 2 spans three columns and every other index spans two: i = 1 gives 2
                    // and i = 2 gives 3. This matches the three-column header cell at the same
                    // position above.
                    if (FL != null)
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(120576)) == "" ? "0.00" : FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(120576))), 1, i == 2 ? 3 : 2);
                    else
                        pdfGenerate.AddToCell2_Right("", 1, i == 2 ? 3 : 2);
                }
                // The second row repeats the same span rule, so its cells stay under the first
                // row's values.
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(306158), 1, 2);
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    if (FL != null)
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(138196)) == "" ? "0.00" : FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(138196))), 1, i == 2 ? 3 : 2);
                    else
                        pdfGenerate.AddToCell2_Right("", 1, i == 2 ? 3 : 2);
                }
                // The third row reads A20 through ConvertJE with the same widths.
                pdfGenerate.AddToCell2("其中：定额人工费", 1, 2);
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    if (FL != null)
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FL.GetAttribute("A20") == "" ? "0.00" : FL.GetAttribute("A20")), 1, i == 2 ? 3 : 2);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, i == 2 ? 3 : 2);
                    }
                }

                // This second header row sits inside the null check, so it appears only when the
                // element exists, unlike the first header row.
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(306374), 1, 2);
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(306396), 1, 2);
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(304854), 1, 2);
                // This header cell spans three columns and matches the index-2 value cells of the
                // second group.
                pdfGenerate.AddToCell2("合价", 1, 3);
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(304892), 1, 2);
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(306406), 1, 2);
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(306418), 1, 2);

                // The same variables are reused for the second ID group. From here on, the rows
                // walk this new list instead of the first one.
                fbname = ResourceStrings.StringLookup.h7PEFl2pO6(306432);
                arrayfbname = fbname.Split(',');
                pdfGenerate.AddToCell2("金额(元)", 1, 2);
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    // Here index 2 spans three columns, lining up under the three-column header
                    // cell above.
                    if (FL != null)
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(120576)) == "" ? "0.00" : FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(120576))), 1, i == 2 ? 3 : 2);
                    else
                        pdfGenerate.AddToCell2_Right("", 1, i == 2 ? 3 : 2);
                }
                // The second group's rows use the same attribute keys and span rule as the first
                // group's rows.
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(306158), 1, 2);
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    if (FL != null)
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(138196)) == "" ? "0.00" : FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(138196))), 1, i == 2 ? 3 : 2);
                    else
                        pdfGenerate.AddToCell2_Right("", 1, i == 2 ? 3 : 2);
                }
                // This is the last row of the second group, reading A20 through ConvertJE.
                pdfGenerate.AddToCell2("其中：定额人工费", 1, 2);
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    if (FL != null)
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FL.GetAttribute("A20") == "" ? "0.00" : FL.GetAttribute("A20")), 1, i == 2 ? 3 : 2);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, i == 2 ? 3 : 2);
                    }
                }
            }
        }

        /// <summary>
        /// The header layout is the same shape as in A6_3_3, with some header texts taken from
        /// other lookup keys. It is written before the XML check.
        /// </summary>
        private static void A6_3_3_2014(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            pdfGenerate.AddToCell2("", 3, 1);
            pdfGenerate.AddToCell2("金额（元）", 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305160));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305182));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(306510));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(306532));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(306554));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(306576), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305224), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305280), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305304), 1, 2);

            // The XPath is a resolved string. When it matches nothing, only the header cells above
            // are written.
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(306602));
            if (xmlNode != null)
            {
                string fbname = ResourceStrings.StringLookup.h7PEFl2pO6(306688);
                string[] arrayfbname = fbname.Split(',');
                // As in A6_3_3, one key serves as both the label and the attribute name for this
                // row.
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(124448), 1, 2);
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    if (FL != null)
                    {
                        // The span is 2 for i from 5 to 8 inclusive and 1 otherwise: i = 4 gives
                        // 1, i = 5 gives 2, and i = 9 gives 1. Unlike A6_3_3, ConvertJE formats
                        // the values.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(124448)) == "" ? "0.00" : FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(124448))), 1, (i >= 5 && i <= 8) ? 2 : 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, (i >= 5 && i <= 8) ? 2 : 1);
                    }
                }
                // The second row uses its own shared label and attribute key and the same width
                // rule.
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(143252), 1, 2);
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    if (FL != null)
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(143252)) == "" ? "0.00" : FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(143252))), 1, (i >= 5 && i <= 8) ? 2 : 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, (i >= 5 && i <= 8) ? 2 : 1);
                    }
                }
            }
        }

        private static void A6_3_4_2014(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // This blank cell spans six rows in one column, covering the left edge beside both
            // header rows and both value groups written below.
            pdfGenerate.AddToCell2("", 6, 1);
            // Most of this first header row's cells span two columns, so the value widths chosen
            // below must match these spans.
            pdfGenerate.AddToCell2("金额（元）", 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305508));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305524), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305562), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305584), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(306806), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(306826), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305672), 1, 2);

            // Both value groups and the second header row depend on this element being found.
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(306846));
            if (xmlNode != null)
            {
                string fbname = ResourceStrings.StringLookup.h7PEFl2pO6(306930);
                string[] arrayfbname = fbname.Split(',');
                // Here the label key is the same as the attribute key read below, whereas A6_3_4
                // uses different keys for the two.
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(127902), 1, 2);
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    if (FL != null)
                    {
                        // The span is 2 for i from 1 to 6 inclusive and 1 otherwise: i = 0 gives
                        // 1, i = 1 and i = 6 give 2, and i = 7 gives 1.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(127902)) == "" ? "0.00" : FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(127902))), 1, (i >= 1 && i <= 6) ? 2 : 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, (i >= 1 && i <= 6) ? 2 : 1);
                    }
                }
                // The second row of the first group uses one key for both label and attribute,
                // with the same widths.
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(143252), 1, 2);
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    if (FL != null)
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(143252)) == "" ? "0.00" : FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(143252))), 1, (i >= 1 && i <= 6) ? 2 : 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, (i >= 1 && i <= 6) ? 2 : 1);
                    }
                }

                // The second header row is written only when the element exists, and it separates
                // the two value groups.
                pdfGenerate.AddToCell2("金额（元）", 1, 2);
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305656));
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(306998), 1, 2);
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(6264), 1, 2);
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305688), 1, 2);
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(307016), 1, 2);
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(303124), 1, 2);
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(307036), 1, 2);

                // The second ID list replaces the first. The two rows below walk only these IDs,
                // with the same width rule.
                fbname = ResourceStrings.StringLookup.h7PEFl2pO6(307058);
                arrayfbname = fbname.Split(',');
                // This label again shares its key with the attribute read in the loop below.
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(127902), 1, 2);
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    if (FL != null)
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(127902)) == "" ? "0.00" : FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(127902))), 1, (i >= 1 && i <= 6) ? 2 : 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, (i >= 1 && i <= 6) ? 2 : 1);
                    }
                }
                // This is the last row of the second group, using the same key pairing and widths
                // as the second row of the first group.
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(143252), 1, 2);
                for (int i = 0; i < arrayfbname.Length; i++)
                {
                    XmlElement FL = (XmlElement)xmlNode.SelectSingleNode(".//l[@ID='" + arrayfbname[i] + "']");
                    if (FL != null)
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(143252)) == "" ? "0.00" : FL.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(143252))), 1, (i >= 1 && i <= 6) ? 2 : 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, (i >= 1 && i <= 6) ? 2 : 1);
                    }
                }
            }
        }

        /// <summary>
        /// 生成
        /// </summary>
        /// <param name="globalCache"></param>
        public static void WriteReport2014(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {

            // The gate node for this variant is located through a resolved XPath. When it is
            // absent, nothing is written.
            XmlNode Xn = globalCache.doc_temp.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(307114));

            if (Xn == null) return;

            // The section title and project-name line are built exactly as in WriteReport.
            Section mySection = pdfGenerate.CreateSection("单位工程投标报价汇总表(用于2010二项规则)", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单位工程投标报价汇总表"), mySection);

            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC + "（单位届工程）"), mySection);

            // These are the same sixteen widths (31 relative units) as in WriteReport, so both
            // variants share one column grid.
            float[] width = new float[] { 2, 1, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable ptable = pdfGenerate.CreatePDFTable(16, width);

            // The left header cell spans twelve rows here instead of eight, which gives room for
            // the extra rows the 2014 helpers write.
            pdfGenerate.AddToCell2("工程名称", 12, 1);
            pdfGenerate.AddToCell2("金额（元）", 1, 2);
            pdfGenerate.AddToCell2("其中暂估价（元）", 1, 1);

            // This nested header block is identical to WriteReport's, so the header row again
            // fills 1 + 2 + 1 + 6 + 5 + 1 = 16 columns.
            PdfPTable DWGCmx = pdfGenerate.CreatePDFTable(new float[] { 2, 2, 2, 2, 2, 2 });
            DWGCmx.AddCell(pdfGenerate.CreateCell2("安全文明施工措施项目费", 1, 6));
            DWGCmx.AddCell(pdfGenerate.CreateCell2("（其中：安全文明施工费）"));
            DWGCmx.AddCell(pdfGenerate.CreateCell2("暂列金额"));
            DWGCmx.AddCell(pdfGenerate.CreateCell2("材料（工程设备）暂估价"));
            DWGCmx.AddCell(pdfGenerate.CreateCell2("专业工程暂估价"));
            DWGCmx.AddCell(pdfGenerate.CreateCell2("计日工合价"));
            DWGCmx.AddCell(pdfGenerate.CreateCell2("总承包服务费"));
            pdfGenerate.AddToCell2(DWGCmx, 1, 6);

            PdfPTable DWGC = pdfGenerate.CreatePDFTable(new float[] { 2, 2, 2, 2, 2 });
            DWGC.AddCell(pdfGenerate.CreateCell2("（二）单项工程", 1, 5));
            DWGC.AddCell(pdfGenerate.CreateCell2("土建装饰单位工程"));
            DWGC.AddCell(pdfGenerate.CreateCell2("给排水单位工程"));
            DWGC.AddCell(pdfGenerate.CreateCell2("采暖系统单位工程"));
            DWGC.AddCell(pdfGenerate.CreateCell2("绿化园林单位工程"));
            DWGC.AddCell(pdfGenerate.CreateCell2("电气单位工程"));
            pdfGenerate.AddToCell2(DWGC, 1, 5);

            PdfPTable DWGC1 = pdfGenerate.CreatePDFTable(new float[] { 2 });
            DWGC1.AddCell(pdfGenerate.CreateCell2("合计", 1, 1));
            DWGC1.AddCell(pdfGenerate.CreateCell2(""));
            pdfGenerate.AddToCell2(DWGC1, 1, 1);

            // The four helpers for this variant run in a fixed order, and each appends its rows
            // after the previous helper's cells.
            A6_3_1_2014(pdfGenerate, globalCache);
            A6_3_2_2014(pdfGenerate, globalCache);
            A6_3_3_2014(pdfGenerate, globalCache);
            A6_3_4_2014(pdfGenerate, globalCache);


            // The table is added to the section only after every helper has finished writing
            // cells.
            pdfGenerate.AddInSection(ptable, mySection);

            // The section page is finished last, exactly as in WriteReport.
            pdfGenerate.NewSectionPage(mySection);

        }
        #endregion




    }
}
