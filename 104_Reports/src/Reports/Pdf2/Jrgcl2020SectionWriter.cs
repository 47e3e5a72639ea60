/*
 * Writes the 计日工程量 section: a title, the unit-project name and a six-column table filled from the
 * direct children of the 部分 record in doc_temp. Only children whose 取费类型 is 计日 contribute, and
 * each of their child elements becomes one row of six cells in column order. A 汇总 row closes the
 * table before it is added to the section and a new page begins.
 */
using System.Xml;
using iTextSharp.text;

namespace Reports.Pdf2
{
	/// <summary>
	///  四川成都标准  2020
	/// </summary>
	public class Jrgcl2020SectionWriter
	{

		/// <summary>
		/// 返回一个表格的结构
		/// </summary>
		/// <returns></returns>
		private static iTextSharp.text.pdf.PdfPTable CreateTable(Alvorio.ZTB.Core.PDFGenerate generate)
		{
			generate.SetFont("STZhongsong", 9, 1);

			float[] myFloats = {2,5, 2, 2, 2,2};
			iTextSharp.text.pdf.PdfPTable table = generate.CreatePDFTable(6, myFloats);
			table.HeaderRows = 1;

			//表头列
			generate.AddToCell2("项目编码");//0
			generate.AddToCell2("名称");//1
			generate.AddToCell2("项目特征");//2
			generate.AddToCell2("单位");//3
			generate.AddToCell2("工程量");//4
			generate.AddToCell2("工程量计算式");//5

			return table;
		}
		public static void WriteJrgcl(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
		{
			iTextSharp.text.Section section = pdfGenerate.CreateSection("计日工程量", 1, globalCache.chap);
			pdfGenerate.SetFont("STZhongsong", 18, 1);//字体
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "计日工程量"), section);

			pdfGenerate.SetFont("STZhongsong", 9);
			iTextSharp.text.Phrase phrase1 = pdfGenerate.CreatePhrase("单位工程名称：");
			iTextSharp.text.Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);//单项工程名
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section);

			iTextSharp.text.pdf.PdfPTable table1 = CreateTable(pdfGenerate);//创建表头
			pdfGenerate.SetFont("STZhongsong", 9);

			// A missing 部分 record leaves jrgcl null and the loop throws NullReferenceException;
			// non-element children make the casts below throw InvalidCastException.
			XmlNode jrgcl = globalCache.doc_temp.SelectSingleNode("/ROOT/RECORD[@分类码=\"部分\"]");
			foreach (XmlNode nodePart in jrgcl.ChildNodes)
			{
				XmlElement eleTemp = (XmlElement)nodePart;
				if (eleTemp.GetAttribute("取费类型") == "计日")
				{
					foreach (XmlElement ele in nodePart.ChildNodes)
					{
						pdfGenerate.AddToCell2(ele.GetAttribute("编码"));
						pdfGenerate.AddToCell2_Left(ele.GetAttribute("项目名称"),1,1);
						pdfGenerate.AddToCell2(ele.GetAttribute("工程量计算式"));
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute("工程量")),1,1);
						pdfGenerate.AddToCell2_Right("",1,1);
						pdfGenerate.AddToCell2_Right("",1,1);
					}

				}
			}
			// The label spans five of the six columns and the empty cell after it completes the
			// row.
			pdfGenerate.AddToCell2("汇总",1,5);
			pdfGenerate.AddToCell2_Right("",1,1);
			pdfGenerate.AddInSection(table1, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
