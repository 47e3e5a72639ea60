/*
 * Builds a PDF section that lists grouped tender entries in an eight-column table, with a running
 * total for each group and a grand total at the end. WriteJrg adds a title and an intro line, then
 * gets the table with its header from getTable. It then walks the children of
 * /DocumentElement/bidding in document order and emits rows through pdfGenerate's AddToCell2
 * family. The order of those calls is the order of the cells, so each row must supply exactly
 * eight columns. The two totals, zh and zz, are locals shared across the group branches.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using ElvaLio;
using Alvorio.ZTB.Core;

namespace PdfReports
{
	/// <summary>
	/// 中标候选人公示
	/// </summary>
	public class GroupedChargeSection
	{
		/// <summary>
		/// Sets the 9-point font before any header cell is created, then writes six plain header
		/// labels and one nested two-column table, giving eight columns that match the eight
		/// widths.
		/// </summary>
		private static PdfPTable getTable(PDFGenerate o)
		{
			o.SetFont(Constant.FontST, 9);
			// The second column is twice as wide as the others because it holds the longer names.
			float[] widths ={2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f};
			PdfPTable table = o.CreatePDFTable(widths.Length, widths);
			table.HeaderRows = 1;

			o.AddToCell2("序号");
			o.AddToCell2("分包名称");
			o.AddToCell2("条件");
			o.AddToCell2("备注");
			o.AddToCell2("商务");
            o.AddToCell2("报价及技术");

            // Nested header table: one cell spanning both of its columns above two sub-labels, so
            // the last two outer columns share a two-level heading.
            float[] widths1 = { 2f, 2f };
            PdfPTable table1 = o.CreatePDFTable(widths1);
            table1.AddCell(o.CreateCell2("投标报价", 1, 2));          
            table1.AddCell(o.CreateCell2("总报价"));
            table1.AddCell(o.CreateCell2("计取标准"));           
            o.AddToCell2(table1, 1, 2);
			return table;
		}
		/// <summary>
		/// Requires globalCache.doc_temp to hold a DocumentElement/bidding node. Every FinalTender
		/// attribute it reads must parse as a decimal, because a missing attribute gives an empty
		/// string and decimal.Parse then throws FormatException.
		/// </summary>
		public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section order = pdfGenerate.CreateSection("中标候选人公示", 1, globalCache.chap);

			pdfGenerate.SetFont(Constant.FontST, 18, Font.BOLD);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "中标候选人公示"), order);
            pdfGenerate.SetFont(Constant.FontST, 9);

            Phrase phrase = pdfGenerate.CreatePhrase("在本次公开招标中：");
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（招标编号：" + globalCache.strDwgcBH + "）");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), order);            

			PdfPTable table = getTable(pdfGenerate);

			XmlNode xnBD = globalCache.doc_temp.SelectSingleNode("/DocumentElement/bidding");
			// zh is the total for the current group and is reset after each group row set. zz is
			// the grand total over all groups plus every bbxz entry.
			decimal zh=0M;decimal zz = 0M;

            foreach (XmlNode xnBHXZ in xnBD.ChildNodes)
            {
                XmlElement xeBHXZ = (XmlElement)xnBHXZ;
                // The bd, dlfb and dlgg branches run the same steps. Each writes one heading row
                // (BDBH plus the literal element name, then six blanks), one eight-cell row per
                // child, and a subtotal row. Child elements of any other local name are skipped
                // entirely.
                if (xnBHXZ.LocalName == "bd")
                {
                    pdfGenerate.AddToCell2(xeBHXZ.GetAttribute("BDBH"));//序号
                    pdfGenerate.AddToCell2_Left("bd", 1, 1);//分包名称
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    // Each child is cast to XmlElement. Its FinalTender is shown formatted and
                    // also added unrounded into zh.
                    foreach (XmlNode xnZZ in xnBHXZ.ChildNodes)
                    {
                        XmlElement xeZZ = (XmlElement)xnZZ;
                        pdfGenerate.AddToCell2(xeZZ.GetAttribute("BDBH"));//序号
                        pdfGenerate.AddToCell2_Left(xeZZ.GetAttribute("Bid_institution"), 1, 1);//分包名称
                        pdfGenerate.AddToCell2(xeZZ.GetAttribute("Tectoai"));//条件
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeZZ.GetAttribute("IRPBusinessScore")), 1, 1);//备注
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeZZ.GetAttribute("IRPProgrammeScore")), 1, 1);//报价及技术
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeZZ.GetAttribute("FinalTender")), 1, 1);//总报价
                        pdfGenerate.AddToCell2("");

                        zh += decimal.Parse(xeZZ.GetAttribute("FinalTender"));
                    }
                    // zz receives the unrounded subtotal, so rounding happens only at display. For
                    // example, children of 12.345 and 7.5 give zh 19.845, which shows as 19.85
                    // with AwayFromZero, while zz keeps 19.845.
                    zz+=zh;
                    // The label cell takes the 1, 6 span arguments. With the subtotal and the
                    // trailing blank cell, the row fills the eight columns.
                    pdfGenerate.AddToCell2("合计(万元)：", 1, 6);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zh, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");                    
                    // The reset must come after the subtotal row is written; without it the next
                    // group's subtotal would include this group.
                    zh = 0M;

                }
                else if (xnBHXZ.LocalName == "dlfb")
                {
                    pdfGenerate.AddToCell2(xeBHXZ.GetAttribute("BDBH"));//序号
                    pdfGenerate.AddToCell2_Left("dlfb", 1, 1);//分包名称
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    foreach (XmlNode xnZZ in xnBHXZ.ChildNodes)
                    {
                        XmlElement xeZZ = (XmlElement)xnZZ;
                        pdfGenerate.AddToCell2(xeZZ.GetAttribute("BDBH"));//序号
                        pdfGenerate.AddToCell2_Left(xeZZ.GetAttribute("Bid_institution"), 1, 1);//分包名称
                        pdfGenerate.AddToCell2(xeZZ.GetAttribute("Tectoai"));//条件
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeZZ.GetAttribute("IRPBusinessScore")), 1, 1);//备注
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeZZ.GetAttribute("IRPProgrammeScore")), 1, 1);//报价及技术
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeZZ.GetAttribute("FinalTender")), 1, 1);//总报价
                        pdfGenerate.AddToCell2("");

                        zh += decimal.Parse(xeZZ.GetAttribute("FinalTender"));
                    }
                    zz += zh;
                    pdfGenerate.AddToCell2("合计(万元)：", 1, 6);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zh, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");                    
                    zh = 0M;

                }
                else if (xnBHXZ.LocalName == "dlgg")
                {
                    pdfGenerate.AddToCell2(xeBHXZ.GetAttribute("BDBH"));//序号
                    pdfGenerate.AddToCell2_Left("dlgg", 1, 1);//分包名称
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    foreach (XmlNode xnZZ in xnBHXZ.ChildNodes)
                    {
                        XmlElement xeZZ = (XmlElement)xnZZ;
                        pdfGenerate.AddToCell2(xeZZ.GetAttribute("BDBH"));//序号
                        pdfGenerate.AddToCell2_Left(xeZZ.GetAttribute("Bid_institution"), 1, 1);//分包名称
                        pdfGenerate.AddToCell2(xeZZ.GetAttribute("Tectoai"));//条件
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeZZ.GetAttribute("IRPBusinessScore")), 1, 1);//备注
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeZZ.GetAttribute("IRPProgrammeScore")), 1, 1);//报价及技术
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeZZ.GetAttribute("FinalTender")), 1, 1);//总报价
                        pdfGenerate.AddToCell2("");

                        zh += decimal.Parse(xeZZ.GetAttribute("FinalTender"));
                    }
                    zz += zh;
                    pdfGenerate.AddToCell2("合计(万元)：", 1, 6);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zh, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    zh = 0M;
                }
                else if (xnBHXZ.LocalName == "bbxz")
                {
                    XmlElement xeBBXZ = (XmlElement)xnBHXZ;
                    pdfGenerate.AddToCell2(xeBHXZ.GetAttribute("BDBH"));//序号
                    pdfGenerate.AddToCell2_Left(xeBBXZ.LocalName, 1, 1);//分包名称
                    pdfGenerate.AddToCell2("无");//条件
                    pdfGenerate.AddToCell2_Right("0", 1, 1);//备注
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeBBXZ.GetAttribute("FinalTender")), 1, 1);//报价及技术
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeBBXZ.GetAttribute("FinalTender")), 1, 1);//总报价
                    pdfGenerate.AddToCell2("");

                    zz += decimal.Parse(xeBBXZ.GetAttribute("FinalTender"));

                    
                }

            }

            // The grand total row follows the same 6 + 1 + 1 layout as the group subtotals and
            // rounds zz to two places.
            pdfGenerate.AddToCell2("合计(万元)：", 1, 6);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zz, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");

			// The table is added to the section only after all rows are appended. NewSectionPage
			// then closes the section onto its own page.
			pdfGenerate.AddInSection(table, order);

			pdfGenerate.NewSectionPage(order);
		}
	}
}
