/*
 * Renders the bid bill of quantities as one nine-column table, inside a section under the chapter
 * held in the cache. It reads two XML lists from the cache: the main list, whose rows are either
 * plain or grouped, and the measures list. In the main list, each group gets a heading row, its
 * item rows and a subtotal row. The measures list is written without headings or subtotals.
 * Running decimal totals of the 投标工程量 attribute are printed, rounded, after each list and for both
 * lists at the end. A single counter numbers the item rows across both lists.
 */
using System;
using System.Drawing;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Pdf.Sections
{
    class SectionReportWriter
    {
        /// <summary>
        /// The header has six single cells followed by a nested table spanning the last three
        /// columns, so it fills all nine columns set by the widths. The nested table puts a title
        /// across its three columns above three sub-headers.
        /// </summary>
        private static PdfPTable CteateTable(PDFGenerate o)
        {
            o.SetFont(BaseFont.STSongStd, 9);
            float[] widths = new float[] { 1f, 3f, 3f, 4f, 1f, 2f, 2f, 2f, 2f };
            PdfPTable table = o.CreatePDFTable(9, widths);
            table.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("工程部位");
            o.AddToCell2("工作内容");
            o.AddToCell2("填料特征");
            o.AddToCell2("单位");
            o.AddToCell2("投标工程量");

            widths = new float[] { 2f, 2f, 2f };
            PdfPTable table_sef = o.CreatePDFTable(widths);
            table_sef.AddCell(o.CreateCell2("检验方法和拟投入的手段、设备以及施工方案与环节", 1, 3));
            table_sef.AddCell(o.CreateCell2("企业自检"));
            table_sef.AddCell(o.CreateCell2("从业单位复核"));
            table_sef.AddCell(o.CreateCell2("政府部门监督"));
            o.AddToCell2(table_sef, 1, 3);
            return table;
        }
        public static void WriteSection(PDFGenerate o, ElvaLio.GlobalCache s)
        {
            // The section is created under the cached chapter, and its title paragraph uses
            // 18-point bold before the font returns to 9 points for the body.
            Section chap = o.CreateSection("投 标 工 程 量 清 单", 1, s.chap);
            o.SetFont(BaseFont.STSongStd, 18, iTextSharp.text.Font.BOLD);
            o.AddInSection(o.CreateParagraph(1, "投 标 工 程 量 清 单"), chap);
            o.SetFont(BaseFont.STSongStd, 9);
            Phrase phrase1 = o.CreatePhrase("项   目   名   称　");
            // The project name and the unit-project name share one chunk, separated by a run of
            // spaces.
            Chunk chunk1 = o.CreateChunk(s.strXMMC + "          " + s.strDwgcMC);
            o.AddInSection(o.AddChunk(phrase1, chunk1), chap);
            PdfPTable pptBG = CteateTable(o);
            XmlNode node = s.ReadNode_Temp("工程量明细表");
            // hj totals the main list, zhdj totals the measures list and hjm totals both. They are
            // decimals, so the sums of quantities do not pick up binary rounding error.
            Decimal hj = 0.0M;
            Decimal hjm = 0.0M;
            Decimal zhdj = 0.0M;
            // num is shared by both loops. For example, if the main list has three item rows, the
            // first measures row is numbered 4.
            int num = 1;
            foreach (XmlNode rowNode in node.ChildNodes)
            {
                // Every child must be an element, since the cast throws on any other node type.
                XmlElement row = (XmlElement)rowNode;
                if (rowNode.LocalName == "工程量明细表_分部工程量清单")
                {
                    // The group heading row has two blanks, the group name across two columns, and
                    // five blanks: nine columns in all.
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2(row.GetAttribute("分部名称"), 1, 2);
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2("");
                    // dddj restarts at zero for each group and feeds only that group's subtotal
                    // row.
                    Decimal dddj = 0;
                    foreach (XmlNode thisRowNode in rowNode.ChildNodes)
                    {
                        XmlElement thisRow = (XmlElement)thisRowNode;
                        o.AddToCell2((num++).ToString());
                        o.AddToCell2(thisRow.GetAttribute("工程部位"));
                        o.AddToCell2_Left(thisRow.GetAttribute("分部名称"));
                        o.AddToCell2_Left(thisRow.GetAttribute("工程内容"));
                        o.AddToCell2(thisRow.GetAttribute("单位"));
                        // An empty attribute counts as zero. Any other non-numeric text makes
                        // Convert.ToDecimal throw under the current culture. The same value is
                        // added to hj, to the group's dddj and to hjm.
                        hj = hj + Convert.ToDecimal(thisRow.GetAttribute("投标工程量") == "" ? "0" : thisRow.GetAttribute("投标工程量"));
                        dddj = dddj + Convert.ToDecimal(thisRow.GetAttribute("投标工程量") == "" ? "0" : thisRow.GetAttribute("投标工程量"));
                        hjm = hjm + Convert.ToDecimal(thisRow.GetAttribute("投标工程量") == "" ? "0" : thisRow.GetAttribute("投标工程量"));
                        // The unit price, two blank cells and the quantity complete the row's nine
                        // cells, after the five cells above.
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(thisRow.GetAttribute("综合单价")));
                        o.AddToCell2_Right("");
                        o.AddToCell2_Right("");
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(thisRow.GetAttribute("投标工程量")));
                    }
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2("分部小计", 1, 2);
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2("");
                    // AwayFromZero rounds 12.345 to 12.35, where the default banker's rounding
                    // would give 12.34. The rounded value is printed under the last column.
                    o.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(dddj, 2, MidpointRounding.AwayFromZero)).ToString()));
                }
                else
                {
                    // A plain row belongs to no group, so its quantity goes only into hj and hjm.
                    o.AddToCell2((num++).ToString());
                    o.AddToCell2(row.GetAttribute("工程部位"));
                    o.AddToCell2_Left(row.GetAttribute("分部名称"));
                    o.AddToCell2_Left(row.GetAttribute("工程内容"));
                    o.AddToCell2(row.GetAttribute("单位"));
                    hj = hj + Convert.ToDecimal(row.GetAttribute("投标工程量") == "" ? "0" : row.GetAttribute("投标工程量"));
                    hjm = hjm + Convert.ToDecimal(row.GetAttribute("投标工程量") == "" ? "0" : row.GetAttribute("投标工程量"));
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("综合单价")));
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("投标工程量")));
                }
            }
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("分部分项工程量清单计价合计", 1, 2);
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(hj, 2, MidpointRounding.AwayFromZero)).ToString()));
            // The measures list continues in the same table and with the same counter. Its
            // quantities go into zhdj and hjm.
            node = s.ReadNode_Temp("工程量明细表_组织措施");
            foreach (XmlNode rowNode in node.ChildNodes)
            {
                XmlElement row = (XmlElement)rowNode;
                if (rowNode.LocalName == "工程量明细表_组织措施_分部工程量清单")
                {
                    // Grouped measures rows are written flat, with no heading or subtotal row for
                    // the group.
                    foreach (XmlNode thisRowNode in rowNode.ChildNodes)
                    {
                        XmlElement thisRow = (XmlElement)thisRowNode;
                        o.AddToCell2((num++).ToString());
                        o.AddToCell2(thisRow.GetAttribute("工程部位"));
                        o.AddToCell2_Left(thisRow.GetAttribute("分部名称"));
                        o.AddToCell2_Left(thisRow.GetAttribute("工程内容"));
                        o.AddToCell2(thisRow.GetAttribute("单位"));
                        zhdj = zhdj + Convert.ToDecimal(thisRow.GetAttribute("投标工程量") == "" ? "0" : thisRow.GetAttribute("投标工程量"));
                        hjm = hjm + Convert.ToDecimal(thisRow.GetAttribute("投标工程量") == "" ? "0" : thisRow.GetAttribute("投标工程量"));
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(thisRow.GetAttribute("综合单价")));
                        o.AddToCell2("");
                        o.AddToCell2("");
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(thisRow.GetAttribute("投标工程量")));
                    }
                }
                else
                {
                    o.AddToCell2((num++).ToString());
                    o.AddToCell2(row.GetAttribute("工程部位"));
                    o.AddToCell2_Left(row.GetAttribute("分部名称"));
                    o.AddToCell2_Left(row.GetAttribute("工程内容"));
                    o.AddToCell2(row.GetAttribute("单位"));
                    zhdj = zhdj + Convert.ToDecimal(row.GetAttribute("投标工程量") == "" ? "0" : row.GetAttribute("投标工程量"));
                    hjm = hjm + Convert.ToDecimal(row.GetAttribute("投标工程量") == "" ? "0" : row.GetAttribute("投标工程量"));
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("综合单价")));
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("投标工程量")));
                }
            }
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("组织措施计价合计", 1, 2);
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("");
            // The measures total is rounded the same way as the main-list total.
            o.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(zhdj, 2, MidpointRounding.AwayFromZero)).ToString()));
            // The closing row spans seven columns, leaves one blank cell and prints hjm, which
            // equals hj plus zhdj before rounding.
            o.AddToCell2("总造价", 1, 7);
            o.AddToCell2("");
            o.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(hjm, 2, MidpointRounding.AwayFromZero)).ToString()));
            // The table is added to the section before the page break, so the break comes after
            // the whole table.
            o.AddInSection(pptBG, chap);
            o.NewSectionPage(chap);
        }
    }
}
