/*
 * Builds the 建筑工程清单计价表-汇总表 section of the PDF. WriteGclQd1 writes the title and project line and
 * creates the twelve-column table through CreateTable. It then walks the JE7_Temp tree with
 * writeChildNodes, adds the table to the section and starts a new page. The header cells and every
 * row cell go through pdfGenerate calls that take no table argument, so pdfGenerate places them in
 * call order. RowCounter is shared static state: WriteGclQd1 resets it before the walk, and
 * writeChildNodes advances it once per item row.
 */
using System;
using System.Collections;
using System.Xml;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using ElvaLio;

namespace PdfReports
{
    /// <summary>
    /// 建筑工程清单计价表-汇总表
    /// </summary>
    public partial class DetailListWriter
    {
        /// <summary>
        /// Running number for item rows. Only alterElement rows increment it; group rows and
        /// sub-item rows leave it untouched.
        /// </summary>
        public static int RowCounter = 1;
        /// <summary>
        /// 创建表格
        /// </summary>
        static PdfPTable CreateTable(PDFGenerate pdfGenerate,GlobalCache globalCache)
        {
            pdfGenerate.SetFont("黑体", 9);
            // Twelve relative widths, one per column. The 2nd and 4th columns get 4, and the first
            // column gets 1.
            float[] widths = new float[] { 1, 4, 2, 4, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(12, widths);
            // One header row, so iTextSharp repeats the header when the table breaks across pages.
            table.HeaderRows = 1;
            PdfPCell cell=pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("金额(元)");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
			 // widths is reused for the five equal columns of the nested breakdown table.
			 widths = new float[] { 2, 2, 2, 2, 2 };
			PdfPTable table01 = pdfGenerate.CreatePDFTable(widths);

            // The nested table puts the 其中 caption over five sub-headings: labour, machinery,
            // overhead and profit, fees and VAT.
            table01.AddCell(pdfGenerate.CreateCell2("其中", 1, 5));
            table01.AddCell(pdfGenerate.CreateCell2("人工费"));
            table01.AddCell(pdfGenerate.CreateCell2("施工机具使用费"));
            table01.AddCell(pdfGenerate.CreateCell2("企业管理费和利润"));
            table01.AddCell(pdfGenerate.CreateCell2("规费"));
            table01.AddCell(pdfGenerate.CreateCell2("增值税"));
            pdfGenerate.AddToCell2(table01,1,5);
            pdfGenerate.AddToCell2("");
            return table;
        }
        /// <summary>
        /// 写工程清单1
        /// </summary>
        public static void WriteGclQd1(PDFGenerate pdfGenerate,GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("建筑工程清单计价表-汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont("黑体", 18, 1);//title size set
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "建筑工程清单计价表-汇总表"), section);
            pdfGenerate.SetFont("黑体", 9);//title size set
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "      编号:" + globalCache.strDwgcBH + "    ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, c), section);
            PdfPTable ptable = CreateTable(pdfGenerate,globalCache);
            // Reset before the walk so numbering starts at 1 each time. The field is static, so
            // without this it would carry on from the previous report.
            RowCounter = 1;
            // The node must exist, because writeChildNodes calls SelectNodes on it directly.
            XmlNode n = globalCache.ReadNode_Temp("/Root/DzbConvert7/JE7_Temp");
            ArrayList htjn = new ArrayList();
            writeChildNodes(pdfGenerate, globalCache, htjn, n);
            pdfGenerate.AddInSection(ptable, section);
            pdfGenerate.NewSectionPage(section);
        }
        /// <summary>
        /// Depth-first walk: each alterElements group row is written and its subtree finished
        /// before the next group, and only then are this node's own alterElement items written.
        /// Example: a node with groups A and B, each holding two items, yields A, its items
        /// numbered 1 and 2, B, then its items numbered 3 and 4.
        /// </summary>
        private static void writeChildNodes(PDFGenerate o, GlobalCache s, ArrayList x, XmlNode j)
        {
			foreach (XmlNode i in j.SelectNodes("alterElements"))
			{
				XmlElement o1 = (XmlElement)i;
				// Group row of twelve cells: the name is in the fourth cell and the group's 合计 is
				// right-aligned in the last cell.
				o.AddToCell2("");
                o.AddToCell2("");
                o.AddToCell2("");
				o.AddToCell2(o1.GetAttribute("分部分项工程名称"));
				o.AddToCell2("");
				o.AddToCell2("");
				o.AddToCell2("");
				o.AddToCell2("");
				o.AddToCell2("");
				o.AddToCell2("");
				o.AddToCell2("");
				o.AddToCell2_Right(PDFGenerate.ConvertJE(o1.GetAttribute("合计")), 1, 1);
				writeChildNodes(o, s, x, i);
			}

	        foreach (XmlNode node in j.SelectNodes("alterElement"))
	        {
		        XmlElement j1 = (XmlElement)node;
		        // Item row of twelve cells: running number, 可竞争费用序号, a blank, the name with 备注,
		        // the quantity, then seven right-aligned amounts from 合计 to 调整金额.
		        o.AddToCell2(RowCounter++.ToString());
		        o.AddToCell2(j1.GetAttribute("可竞争费用序号"));
		        o.AddToCell2("");
		        o.AddToCell2_Left(j1.GetAttribute("分部分项工程名称") + " (" + j1.GetAttribute("备注"),1,1);
		        o.AddToCell2(j1.GetAttribute("工程量"));
		        decimal si = Convert.ToDecimal(j1.GetAttribute("合计") == "" ? "0" : j1.GetAttribute("合计"));
		        o.AddToCell2_Right(PDFGenerate.ConvertJE(j1.GetAttribute("合计")),1,1);
		        o.AddToCell2_Right(PDFGenerate.ConvertJE(j1.GetAttribute("人工费")),1,1);
		        o.AddToCell2_Right(PDFGenerate.ConvertJE(j1.GetAttribute("施工机具使用费")),1,1);
		        o.AddToCell2_Right(PDFGenerate.ConvertJE(j1.GetAttribute("企业管理费和利润")),1,1);
		        o.AddToCell2_Right(PDFGenerate.ConvertJE(j1.GetAttribute("规费")),1,1);
		        o.AddToCell2_Right(PDFGenerate.ConvertJE(j1.GetAttribute("增值税")),1,1);
		        o.AddToCell2_Right(PDFGenerate.ConvertJE(j1.GetAttribute("调整金额")),1,1);
		        // Sub-items under 子目表 follow their item as unnumbered rows with the same
		        // twelve-cell layout and 定额编号 in the third cell. Their last amount is read from
		        // the 调整 attribute.
		        XmlNode s1 = j1.SelectSingleNode("子目表");
		        if (s1 != null)
		        {
			        foreach (XmlNode y in j1.SelectNodes("子目表/子目"))
			        {
				        XmlElement y1 = (XmlElement)y;
				        o.AddToCell2("");
				        o.AddToCell2("");
				        o.AddToCell2(y1.GetAttribute("定额编号"));
				        o.AddToCell2_Left(y1.GetAttribute("分部分项工程名称"),1,1);
				        o.AddToCell2(y1.GetAttribute("工程量"));
				        o.AddToCell2_Right(PDFGenerate.ConvertJE(y1.GetAttribute("合计")),1,1);
				        o.AddToCell2_Right(PDFGenerate.ConvertJE(y1.GetAttribute("人工费")),1,1);
				        o.AddToCell2_Right(PDFGenerate.ConvertJE(y1.GetAttribute("施工机具使用费")),1,1);
				        o.AddToCell2_Right(PDFGenerate.ConvertJE(y1.GetAttribute("企业管理费和利润")),1,1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(y1.GetAttribute("规费")), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(y1.GetAttribute("增值税")), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(y1.GetAttribute("调整")), 1, 1);
					}
		        }
	        }
        }
	}
}
