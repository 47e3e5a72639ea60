/*
 * Builds a cost summary table in a PDF section from the XML in globalCache.doc_temp. WriteJscs1
 * first calls Create_T_1 to get a 13-column table that has page numbering and a nested
 * title-and-header block. It then walks the JSQD1/Content1Item tree and emits cells through
 * pdfGenerate's AddToCell2 family, which takes no table argument and so writes into whatever table
 * pdfGenerate currently holds. Every row written here totals 13 columns, so rows line up only
 * while that count is kept. A running sum of JGCLFJE is printed in a closing row before the table
 * is placed in the section.
 */
using System;
using System.Xml;
using ElvaLio;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace TB
{
    public class tJSCS1_New
    {
        /// <summary>
        /// Returns the outer 13-column table with its page event and repeat settings. Before
        /// returning, it adds a second table holding the title, project line and two header rows as
        /// one full-width cell.
        /// </summary>
        static PdfPTable Create_T_1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // SetFont changes pdfGenerate's current font, which the cell-creating calls after it
            // use. The method switches between 10, 16 and 12 point as it moves from body to title
            // to project line and back.
            pdfGenerate.SetFont(FontType.FangSong, 10, 1);
            // Relative widths that total 32, so column 1 takes 1/32 of the width and column 3,
            // where the AA1 name is printed, takes 5/32. There must be exactly 13 entries to match
            // the column count.
            float[] widths = { 1.0f, 4.0f, 5.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 3.0f, 3.0f };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(13, widths);
            TableEvent1 tableEvent = new TableEvent1(pdfPTable, pdfGenerate);
            // Draws the page text at the given coordinates with a format that has two
            // placeholders, filled in by the table event.
            tableEvent.ShowPageInfoFormat(480, 763, "页码：{0}/{1}", 10);
            tableEvent.SetAfterXJRows(0, true);
            pdfPTable.TableEvent = tableEvent;
            // iTextSharp repeats the table's first row on every page the table spans. With no
            // footer rows, only that header carries over.
            pdfPTable.HeaderRows = 1;
            pdfPTable.FooterRows = 0;
            pdfPTable.SkipLastFooter = true;


            pdfGenerate.SetFont(FontType.SimSun, 16, 1);
            // A separate table with the same widths, so its columns line up with the outer table
            // when it is nested as a single cell.
            PdfPTable pdfPTable1 = pdfGenerate.CreatePDFTable(widths);
            pdfPTable1.AddCell(pdfGenerate.CreateCell2_NoBorder("工程造价汇总表", 1, 13));

            pdfGenerate.SetFont(FontType.SimSun, 12, 1);
            // The project line spans 6 columns and a blank cell spans 7, which fills the 13
            // columns.
            pdfPTable1.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("工程名称：" + globalCache.strDXGCMC + "<单位工程名称：" + globalCache.strDwgcMC, 1, 6));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2_NoBorder("", 1, 7));
            pdfGenerate.SetFont(FontType.FangSong, 10, 1);
            // Header spans trace to 13 columns. The first row has five cells spanning 2 rows and 1
            // column, one cell spanning 7 columns and one more spanning 2 rows and 1 column
            // (5+7+1). The second row fills the 7 columns under the wide cell with the seven
            // single cells that follow.
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("序号", 2, 1));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("单位工程名称", 2, 1));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("合计金额", 2, 1));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("人工费", 2, 1));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("备注", 2, 1));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("材料费", 1, 7));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("计算基数", 2, 1));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("机械费"));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("计算基数"));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("管理费"));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("计算基数"));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("利润"));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("计算基数"));
            pdfPTable1.AddCell(pdfGenerate.CreateCell2("三材及燃料费"));
            // Puts the whole header block into pdfGenerate's current table as one cell spanning 13
            // columns, so its rows stay together. Only the outer table is returned.
            pdfGenerate.AddToCell2_NoBorder(pdfPTable1, 1, 13);
            return pdfPTable;
        }
        public static void WriteJscs1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The section is created before the table, and the table is added into it only at the
            // end of the method.
            Section section = pdfGenerate.CreateSection("工程造价汇总表", 1, globalCache.chap);
            PdfPTable pdfPTable = Create_T_1(pdfGenerate, globalCache);
            pdfGenerate.SetFont(FontType.FangSong, 10);
            // Only the first matching Content1Item is read. SelectSingleNode returns null when
            // nothing matches, so the document must contain this path or reading ChildNodes
            // throws.
            XmlNode node = globalCache.doc_temp.SelectSingleNode("//JSQD1/Content1Item");
            // Accumulates only JGCLFJE values, as raw unrounded decimals, for the closing row.
            decimal total = 0;
            foreach (XmlNode s1 in node.ChildNodes)
            {
                // Each child of Content1Item is cast to XmlElement, so any comment or text node
                // among them throws InvalidCastException.
                XmlElement e1 = (XmlElement)s1;
                // A Content2Item is a group. It gets a heading row of its own, followed by one row
                // for each of its child elements.
                if (s1.LocalName == "Content2Item")//大节
                {
                    // The heading row has two blanks, the AA1 name and ten more blanks: 13 cells,
                    // so the next row starts at column 1.
                    pdfGenerate.AddToCell2("");//1
                    pdfGenerate.AddToCell2("");//2
                    pdfGenerate.AddToCell2_Left(e1.GetAttribute("AA1"), 1, 1);//3
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // The typed foreach casts every child of the group to XmlElement, with the
                    // same limit on non-element children.
                    foreach (XmlElement e2 in s1.ChildNodes)//小节
                    {
                        // Columns 1 to 4 of an item row take CBGCFL12, CBGCFL2, AA1 (left-aligned)
                        // and BZ.
                        pdfGenerate.AddToCell2(e2.GetAttribute("CBGCFL12"));//1
                        pdfGenerate.AddToCell2(e2.GetAttribute("CBGCFL2"));//2
                        pdfGenerate.AddToCell2_Left(e2.GetAttribute("AA1"), 1, 1);//3
                        pdfGenerate.AddToCell2(e2.GetAttribute("BZ"));//4
                        
                        
                        // GetAttribute returns an empty string for a missing attribute, which is
                        // mapped to "0". Any other non-numeric text makes Convert.ToDecimal throw
                        // FormatException. Parsing follows the current culture.
                        decimal S_0 = Convert.ToDecimal(e2.GetAttribute("ZHJ") == "" ? "0" : e2.GetAttribute("ZHJ"));
                        // Column 5 is ZHJ rounded to 3 places with the default half-to-even rule,
                        // so 12.3445 becomes 12.344, not 12.345.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(S_0, 3).ToString()), 1, 1);                        

                        decimal cailiaofei1 = Convert.ToDecimal(e2.GetAttribute("ZCLF") == "" ? "0" : e2.GetAttribute("ZCLF"));
                        decimal cailiaofei = Convert.ToDecimal(e2.GetAttribute("CLF") == "" ? "0" : e2.GetAttribute("CLF"));
                        decimal renG_0 = Convert.ToDecimal(e2.GetAttribute("RGF") == "" ? "0" : e2.GetAttribute("RGF"));   
                        decimal jixieF_0 = Convert.ToDecimal(e2.GetAttribute("JXF") == "" ? "0" : e2.GetAttribute("JXF"));
                        decimal guanliF_0 = Convert.ToDecimal(e2.GetAttribute("GLF") == "" ? "0" : e2.GetAttribute("GLF"));
                        decimal lirun_0 = Convert.ToDecimal(e2.GetAttribute("LR") == "" ? "0" : e2.GetAttribute("LR"));
                        decimal shuijin_0 = Convert.ToDecimal(e2.GetAttribute("SJ") == "" ? "0" : e2.GetAttribute("SJ"));
                        decimal zhanguJine = Convert.ToDecimal(e2.GetAttribute("ZGCLFJE") == "" ? "0" : e2.GetAttribute("ZGCLFJE"));
                        decimal jiagongJine = Convert.ToDecimal(e2.GetAttribute("JGCLFJE") == "" ? "0" : e2.GetAttribute("JGCLFJE"));
                        // Columns 6 to 13 take CLF, RGF, JXF, GLF, LR, SJ, ZGCLFJE and JGCLFJE in
                        // that order, each rounded to 2 places half away from zero, so 2.345
                        // prints as 2.35. The 4 text cells, 1 ZHJ cell and these 8 cells make 13.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(cailiaofei, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(renG_0, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jixieF_0, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(guanliF_0, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(lirun_0, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(shuijin_0, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zhanguJine, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jiagongJine, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        // Only the item's own JGCLFJE adds to the total. Its OtherProItem rows
                        // below are printed but not summed.
                        total += Convert.ToDecimal(e2.GetAttribute("JGCLFJE") == "" ? "0" : e2.GetAttribute("JGCLFJE"));
                        // The relative path selects only direct OtherProItem children of the item.
                        // Each becomes a full 13-cell row right after its parent.
                        foreach (XmlNode proItem in e2.SelectNodes("OtherProItem"))
                        {
                            XmlElement innerProItem = (XmlElement)proItem;

                            // Column 1 here reads CBGCFL1, while item rows read CBGCFL12. The
                            // remaining columns follow the same layout as item rows.
                            pdfGenerate.AddToCell2(innerProItem.GetAttribute("CBGCFL1"));//1
                            pdfGenerate.AddToCell2(innerProItem.GetAttribute("CBGCFL2"));//2
                            pdfGenerate.AddToCell2_Left(innerProItem.GetAttribute("AA1"), 1, 1);//3
                            pdfGenerate.AddToCell2(innerProItem.GetAttribute("BZ"));//4


                            // Same half-to-even 3-place rounding as the item's ZHJ column.
                            decimal S_1 = Convert.ToDecimal(innerProItem.GetAttribute("ZHJ") == "" ? "0" : innerProItem.GetAttribute("ZHJ"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(S_1, 3).ToString()), 1, 1);

                            decimal cailiaofei1_1 = Convert.ToDecimal(innerProItem.GetAttribute("ZCLF") == "" ? "0" : innerProItem.GetAttribute("ZCLF"));
                            decimal cailiaofei_1 = Convert.ToDecimal(innerProItem.GetAttribute("CLF") == "" ? "0" : innerProItem.GetAttribute("CLF"));
                            decimal renG_1 = Convert.ToDecimal(innerProItem.GetAttribute("RGF") == "" ? "0" : innerProItem.GetAttribute("RGF"));
                            decimal jixieF_1 = Convert.ToDecimal(innerProItem.GetAttribute("JXF") == "" ? "0" : innerProItem.GetAttribute("JXF"));
                            decimal guanliF_1 = Convert.ToDecimal(innerProItem.GetAttribute("GLF") == "" ? "0" : innerProItem.GetAttribute("GLF"));
                            decimal lirun_1 = Convert.ToDecimal(innerProItem.GetAttribute("LR") == "" ? "0" : innerProItem.GetAttribute("LR"));
                            decimal shuijin_1 = Convert.ToDecimal(innerProItem.GetAttribute("SJ") == "" ? "0" : innerProItem.GetAttribute("SJ"));
                            decimal zhanguJine1 = Convert.ToDecimal(innerProItem.GetAttribute("ZGCLFJE") == "" ? "0" : innerProItem.GetAttribute("ZGCLFJE"));
                            decimal jiagongJine1 = Convert.ToDecimal(innerProItem.GetAttribute("JGCLFJE") == "" ? "0" : innerProItem.GetAttribute("JGCLFJE"));
                            // Same eight amount columns in the same order as item rows, so
                            // sub-rows line up under their parent.
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(cailiaofei_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(renG_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jixieF_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(guanliF_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(lirun_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(shuijin_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zhanguJine1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jiagongJine1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        }
                    }
                }
                else//大节有树枝无叶子 
                {
                    // Any child of Content1Item not named Content2Item is printed directly as an
                    // item row with no group heading. It uses the same 13-column layout and the
                    // same CBGCFL12 first column.
                    pdfGenerate.AddToCell2(e1.GetAttribute("CBGCFL12"));//1
                    pdfGenerate.AddToCell2(e1.GetAttribute("CBGCFL2"));//2
                    pdfGenerate.AddToCell2_Left(e1.GetAttribute("AA1"), 1, 1);//3
                    pdfGenerate.AddToCell2(e1.GetAttribute("BZ"));//4


                    // ZHJ again uses 3 places with half-to-even rounding, while the eight amounts
                    // below use 2 places away from zero.
                    decimal S_1 = Convert.ToDecimal(e1.GetAttribute("ZHJ") == "" ? "0" : e1.GetAttribute("ZHJ"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(S_1, 3).ToString()), 1, 1);

                    decimal cailiaofei1_1 = Convert.ToDecimal(e1.GetAttribute("ZCLF") == "" ? "0" : e1.GetAttribute("ZCLF"));
                    decimal cailiaofei_1 = Convert.ToDecimal(e1.GetAttribute("CLF") == "" ? "0" : e1.GetAttribute("CLF"));
                    decimal renG_1 = Convert.ToDecimal(e1.GetAttribute("RGF") == "" ? "0" : e1.GetAttribute("RGF"));
                    decimal jixieF_1 = Convert.ToDecimal(e1.GetAttribute("JXF") == "" ? "0" : e1.GetAttribute("JXF"));
                    decimal guanliF_1 = Convert.ToDecimal(e1.GetAttribute("GLF") == "" ? "0" : e1.GetAttribute("GLF"));
                    decimal lirun_1 = Convert.ToDecimal(e1.GetAttribute("LR") == "" ? "0" : e1.GetAttribute("LR"));
                    decimal shuijin_1 = Convert.ToDecimal(e1.GetAttribute("SJ") == "" ? "0" : e1.GetAttribute("SJ"));
                    decimal zhanguJine1 = Convert.ToDecimal(e1.GetAttribute("ZGCLFJE") == "" ? "0" : e1.GetAttribute("ZGCLFJE"));
                    decimal jiagongJine1 = Convert.ToDecimal(e1.GetAttribute("JGCLFJE") == "" ? "0" : e1.GetAttribute("JGCLFJE"));
                    // Same column order as group items, CLF through JGCLFJE.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(cailiaofei_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(renG_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jixieF_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(guanliF_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(lirun_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(shuijin_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zhanguJine1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jiagongJine1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // As in the group branch, only this item's JGCLFJE is summed, not that of its
                    // OtherProItem rows.
                    total += Convert.ToDecimal(e1.GetAttribute("JGCLFJE") == "" ? "0" : e1.GetAttribute("JGCLFJE"));

                    // OtherProItem rows of an ungrouped item are printed right after it, each with
                    // 13 cells.
                    foreach (XmlNode proItem in e1.SelectNodes("OtherProItem"))
                    {
                        XmlElement innerProItem = (XmlElement)proItem;

                        // Column 1 reads CBGCFL1, matching the other OtherProItem rows.
                        pdfGenerate.AddToCell2(innerProItem.GetAttribute("CBGCFL1"));//1
                        pdfGenerate.AddToCell2(innerProItem.GetAttribute("CBGCFL2"));//2
                        pdfGenerate.AddToCell2_Left(innerProItem.GetAttribute("AA1"), 1, 1);//3
                        pdfGenerate.AddToCell2(innerProItem.GetAttribute("BZ"));//4


                        // Amounts are parsed and rounded exactly as for the parent row.
                        decimal S_2 = Convert.ToDecimal(innerProItem.GetAttribute("ZHJ") == "" ? "0" : innerProItem.GetAttribute("ZHJ"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(S_2, 3).ToString()), 1, 1);

                        decimal cailiaofei1_2 = Convert.ToDecimal(innerProItem.GetAttribute("ZCLF") == "" ? "0" : innerProItem.GetAttribute("ZCLF"));
                        decimal cailiaofei_2 = Convert.ToDecimal(innerProItem.GetAttribute("CLF") == "" ? "0" : innerProItem.GetAttribute("CLF"));
                        decimal renG_2 = Convert.ToDecimal(innerProItem.GetAttribute("RGF") == "" ? "0" : innerProItem.GetAttribute("RGF"));
                        decimal jixieF_2 = Convert.ToDecimal(innerProItem.GetAttribute("JXF") == "" ? "0" : innerProItem.GetAttribute("JXF"));
                        decimal guanliF_2 = Convert.ToDecimal(innerProItem.GetAttribute("GLF") == "" ? "0" : innerProItem.GetAttribute("GLF"));
                        decimal lirun_2 = Convert.ToDecimal(innerProItem.GetAttribute("LR") == "" ? "0" : innerProItem.GetAttribute("LR"));
                        decimal shuijin_2 = Convert.ToDecimal(innerProItem.GetAttribute("SJ") == "" ? "0" : innerProItem.GetAttribute("SJ"));
                        decimal zhanguJine2 = Convert.ToDecimal(innerProItem.GetAttribute("ZGCLFJE") == "" ? "0" : innerProItem.GetAttribute("ZGCLFJE"));
                        decimal jiagongJine2 = Convert.ToDecimal(innerProItem.GetAttribute("JGCLFJE") == "" ? "0" : innerProItem.GetAttribute("JGCLFJE"));
                        // Eight amount cells complete the 13-column row.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(cailiaofei_2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(renG_2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jixieF_2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(guanliF_2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(lirun_2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(shuijin_2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zhanguJine2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jiagongJine2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    }
                }
            }

            // The label spans 12 columns, leaving column 13 for the sum, which sits under the
            // JGCLFJE column.
            pdfGenerate.AddToCell2("合    计", 1, 12);
            // Unlike row amounts, the total is not passed through ConvertJE and rounds half to
            // even, so 10.125 prints as 10.12. With no items it prints 0.
            pdfGenerate.AddToCell2_Right(Math.Round(total, 2).ToString(), 1, 1);
            // Called after the total row and before the table is put into the section.
            pdfGenerate.AddEmptyRowToFill(1);
            pdfGenerate.AddInSection(pdfPTable, section);
            // The section is handed on only after the finished table has been added to it.
            pdfGenerate.NewSectionPage(section);
        }
    }
}
