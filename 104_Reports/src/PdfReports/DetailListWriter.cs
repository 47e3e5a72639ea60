/*
 * Builds the tenderer-supplied materials section of a PDF report. WriteClzg opens a level-one
 * section under globalCache.chap and writes a heading and a caption. BuildClzgdwcTable then lays
 * out a twelve-column header, and WriteClzg adds one row per XML record and a closing subtotal
 * row. Every cell goes through the shared pdfGenerate rather than the table, so the table is added
 * to the section only after its last cell.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.Data.OleDb;

namespace PdfReports
{
	public partial class DetailListWriter
	{
		public DetailListWriter()
		{

		}

        /// <summary>
        /// 构建材料自供表头
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private static PdfPTable BuildClzgdwcTable(Alvorio.ZTB.Core.PDFGenerate o)
        {
            o.SetFont("宋体", 9);
            // Twelve relative widths for twelve columns: sequence, name and quantity, then four
            // pairs of 2f columns for the grouped headings, then remarks.
            float[] widths = new float[] { 1f, 3, 1f, 2f, 2f,2f,2f,2f,2f,2f,2f,2f };
            PdfPTable table = o.CreatePDFTable(12, widths);
            // iTextSharp repeats the first row on every page, and the nested tables keep the
            // two-level header inside that one row.
            table.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("材料设备名称");
            o.AddToCell2("数量");
            float[] widths1 = new float[] { 2f, 2f };

            PdfPTable t1 = o.CreatePDFTable(widths1);
            t1.AddCell(o.CreateCell2("选定供应商",1,2));
            t1.AddCell(o.CreateCell2("投标人"));
            t1.AddCell(o.CreateCell2("自行采购"));
            // Each nested table fills two outer columns, so 3 + 4 × 2 + 1 gives the twelve header
            // cells of one row.
            o.AddToCell2(t1,1,2);
            
            PdfPTable t2 = o.CreatePDFTable(widths1);
            t2.AddCell(o.CreateCell2("材料设备品牌/品质档次",1,2));
            t2.AddCell(o.CreateCell2("约定"));
            t2.AddCell(o.CreateCell2("实际"));
            o.AddToCell2(t2,1,2);
            
            PdfPTable t3 = o.CreatePDFTable(widths1);
            t3.AddCell(o.CreateCell2("供应商价格",1,2));
            t3.AddCell(o.CreateCell2("约定"));
            t3.AddCell(o.CreateCell2("实际"));
            o.AddToCell2(t3,1,2);
            
            PdfPTable t4 = o.CreatePDFTable(widths1);
            t4.AddCell(o.CreateCell2("预算价格",1,2));
            t4.AddCell(o.CreateCell2("约定"));
            t4.AddCell(o.CreateCell2("实际"));
            o.AddToCell2(t4,1,2);
            o.AddToCell2("备注");
            return table;
        }

        /// <summary>
		/// 写材料自供情况表
		/// </summary>
		/// <param name="pdfGenerate"></param>
		/// <param name="globalCache"></param>
		public static void WriteClzg(Alvorio.ZTB.Core.PDFGenerate pdfGenerate,PdfWriterDialog.GlobalCache globalCache ,XmlDocument xmlDanWeiGCDoc)
		{
            //插入一级标题
            iTextSharp.text.Section section = pdfGenerate.CreateSection("八、招标人自供材料设备", 1, globalCache.chap);

			pdfGenerate.SetFont("宋体",18,1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "八、招标人自供材料设备"), section);

			pdfGenerate.SetFont("宋体",9);
			Phrase phrase = pdfGenerate.CreatePhrase("招标人自供材料设备清单表 单位：元");
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcBH+" "+globalCache.strDwgcMC+"标段）");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase,chunk),section);

			//插入材料自供表头
			PdfPTable dwzjTable = DetailListWriter.BuildClzgdwcTable(pdfGenerate);

			// 插入每行
			XmlNodeList nodes = xmlDanWeiGCDoc.SelectSingleNode("/DWGC/DWGC_ROW/CLZGDWCS/RECORD_SET").ChildNodes;
			// Numbering runs on across every RECORD group, so two groups of three rows are
			// numbered 1 to 6.
			int nRowNum = 1;
			// If the RECORD_SET path is missing, SelectSingleNode returns null and ChildNodes
			// throws; a non-element child, such as a comment, fails the cast.
			foreach (XmlNode xnode in nodes)
			{
				XmlElement xe = (XmlElement)xnode;
				if(xe.GetAttribute("OBJECT_NODE_VALUE")=="RECORD")
				{
					foreach (XmlNode nd2 in xnode.ChildNodes)
					{
						XmlElement xe2 = (XmlElement)(nd2);
						// Each row must give exactly twelve cells, empty ones included, or the
						// cells after it shift column.
						pdfGenerate.AddToCell2(nRowNum++.ToString());
						pdfGenerate.AddToCell2_Left(xe2.GetAttribute("MATERIALWORKTYPE")+" "+xe2.GetAttribute("MATERIALWORKTYPEPROP"),1,1);
						pdfGenerate.AddToCell2(xe2.GetAttribute("MATERIALWORKNUM"));
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe2.GetAttribute("MATERIALPRICE")),1,1);
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe2.GetAttribute("MATERIALBPRICE")),1,1);
						pdfGenerate.AddToCell2_Right("",1,1);
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Left(xe2.GetAttribute("BBI1"),1,1);
					}
				}
			}
			// The label spans three columns and nine cells complete the row; with no records, the
			// table holds only the header and this row.
			pdfGenerate.AddToCell2("小计",1,3);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right("",1,1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			
			pdfGenerate.AddInSection(dwzjTable,section);
			pdfGenerate.NewSectionPage(section);
		}
    }
}
