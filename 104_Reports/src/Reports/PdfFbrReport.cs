/*
 * Renders the standardized division table as a section of the current PDF chapter: a bold title, a
 * project line built from the cached unit code and name, then an eight-column table. WriteFbrCl
 * gets the header-only table from CreateFbrBasicTable, then reads division elements from the
 * unit-project XML and appends one eight-cell row per qualifying division. Cells are added through
 * pdfGenerate, not through the table object. The finished table is placed in the section and a new
 * section page follows. Which attribute fills the fifth column depends on the standard number
 * stored in the same XML.
 */
using System;
using System.Runtime.CompilerServices;
using System.Dynamic;
using System.Linq.Expressions;

namespace Reports
{
    using Alvorio.ZTB.Core;
    using Alvorio.ZTB.Core.XMLUtil;
    using System.Xml;
    using PdfWriterDialog;
    public class PdfFbrReport
    {
		#region 分部表(标化)
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateFbrBasicTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("宋体", 9f);//设置字体
			// Relative widths, so the name column is four times as wide as the sequence column and
			// twice each of the others.
			float[] fbrWidths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
			iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(8, fbrWidths);
			// HeaderRows = 1 makes the header row repeat on every page the table spans.
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("分部名称");
			pdfGenerate.AddToCell2("暂估价");
			pdfGenerate.AddToCell2("总价");
			pdfGenerate.AddToCell2("增值税");
			pdfGenerate.AddToCell2("优（扣）惠总价");
			pdfGenerate.AddToCell2("甲供金额");
			pdfGenerate.AddToCell2("备注");
			return table;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteFbrCl(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlDocument xmlDanWeiGCDoc)
		{
            iTextSharp.text.Section sec_FBR = pdfGenerate.CreateSection("分部表(标化)", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18f, 1);//设置字体
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部表(标化)"), sec_FBR);
			pdfGenerate.SetFont("宋体", 9f);//设置字体
			iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase("工程名称: 单位名称");
			iTextSharp.text.Chunk chunk4 = pdfGenerate.CreateChunk(globalCache.strDwgcBH + "  标段名称 " + globalCache.strDwgcMC + "    编制范围: 单位工程");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk4), sec_FBR);
			iTextSharp.text.pdf.PdfPTable fbrbasic_table = CreateFbrBasicTable(pdfGenerate);
			// Numbering starts at 1 and advances only when a row is written.
			int iFbr_No = 1;
			decimal dTotal = 0.0M;

            System.Xml.XmlNodeList distBzList = xmlDanWeiGCDoc.SelectNodes("/单位工程/招标控制价/分部/分部列表/分部");
            foreach (System.Xml.XmlNode distNode in distBzList)
            {
                System.Xml.XmlElement distElement = (System.Xml.XmlElement)distNode;

                // Only divisions whose 所属分部 is exactly "300" become rows, and skipped ones use no
                // number.
                if (distElement.GetAttribute("所属分部") == "300")
                {
                    // Each matching division adds exactly eight cells in header order, so adding
                    // or dropping one would shift every later row.
                    pdfGenerate.AddToCell2((iFbr_No++).ToString());
                    pdfGenerate.AddToCell2_Left(distElement.GetAttribute("编码") + "   " + distElement.GetAttribute("名称"), 1, 1);
                    pdfGenerate.AddToCell2(distElement.GetAttribute("暂估价名称"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(distElement.GetAttribute("总价名称")), 1, 1);
                    System.Xml.XmlNode distStd = xmlDanWeiGCDoc.SelectSingleNode("/单位工程/项目特征及自主报价表/标准");
                    System.Xml.XmlElement distStdElement = (System.Xml.XmlElement)distStd;
                    // A 标准编号 of "13" takes the fifth cell from 商务报价预算名称, and any other value takes
                    // it from 暂定金额名称.
                    if (distStdElement.GetAttribute("标准编号") == "13")
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(distElement.GetAttribute("商务报价预算名称")), 1, 1);
                        // An empty attribute counts as "0" so the decimal conversion gets a
                        // number: "" adds 0, and "1500.5" adds 1500.5.
                        dTotal += System.Convert.ToDecimal(distElement.GetAttribute("商务报价预算名称") == "" ? "0" : distElement.GetAttribute("商务报价预算名称"));
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(distElement.GetAttribute("暂定金额名称")), 1, 1);
                        dTotal += System.Convert.ToDecimal(distElement.GetAttribute("暂定金额名称") == "" ? "0" : distElement.GetAttribute("暂定金额名称"));
                    }
                    // Two blank cells fill the sixth and seventh columns.
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Left(distElement.GetAttribute("备注名称"), 1, 1);
                }
            }
            dTotal = 0.0M;
            pdfGenerate.AddInSection(fbrbasic_table, sec_FBR);
            pdfGenerate.NewSectionPage(sec_FBR);
        
    }
#endregion
    }
}
