/*
 * Writes the 计日工程量 section from the 计日 record of doc_temp, three levels deep: its children with
 * 父节点名称 计日, their RECORD children with the same 父节点名称, and every child element of those, each as a
 * six-cell row. Cells follow the header order 序号, 名称, 单位, 工程量, then two blank columns. A 汇总 row
 * ends the table before it goes into the section and a new page starts.
 */
using System.Xml;
using iTextSharp.text;

namespace Reports.Pdf2
{
	/// <summary>
	///  四川成都标准版，工程量清单
	/// </summary>
	public class Jrgcl30SectionWriter
	{
		/// <summary>
		/// 返回一个表格的结构
		/// </summary>
		/// <returns></returns>
		private static iTextSharp.text.pdf.PdfPTable CreateTable(Alvorio.ZTB.Core.PDFGenerate generate)
		{
			generate.SetFont("STZhongsong", 9, 1);

			float[] myFloats = {2, 5, 2, 2, 2,2};
			iTextSharp.text.pdf.PdfPTable table = generate.CreatePDFTable(6, myFloats);
			table.HeaderRows = 1;

			//表头列
			generate.AddToCell2("序号");//0
			generate.AddToCell2("名称");//1
			generate.AddToCell2("单位");//2
			generate.AddToCell2("工程量");//3
			generate.AddToCell2("工程量计算式");//4
			generate.AddToCell2("计算单据");//5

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

			// With no 计日 record this is null and the loop below throws NullReferenceException.
			XmlNode jrgcl = globalCache.doc_temp.SelectSingleNode("/ROOT/RECORD[@分类码=\"计日\"]");
			decimal jrglTotal = decimal.Zero;
			foreach (XmlNode nodePart in jrgcl.ChildNodes)
			{
				XmlElement elePart = (XmlElement)nodePart;
				if (elePart.GetAttribute("父节点名称") == "计日") 
				{
					// SelectNodes keeps only RECORD children, but the inner loop casts every child
					// node, so a text or comment node there throws InvalidCastException.
					foreach (XmlNode nodeChild in nodePart.SelectNodes("RECORD"))
					{
						XmlElement eleTemp = (XmlElement)nodeChild;
						if (eleTemp.GetAttribute("父节点名称") == "计日") 
						{
							foreach (XmlElement ele in nodeChild.ChildNodes)
							{
								pdfGenerate.AddToCell2(ele.GetAttribute("序号"));
								pdfGenerate.AddToCell2_Left(ele.GetAttribute("名称"),1,1);
								pdfGenerate.AddToCell2(ele.GetAttribute("单位"));
								pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute("工程量")),1,1);
								pdfGenerate.AddToCell2_Right("",1,1);
								// An empty 工程量 counts as 0; other non-numeric text makes
								// decimal.Parse throw FormatException and stops the section.
								jrglTotal += decimal.Parse(ele.GetAttribute("工程量")==""?"0": ele.GetAttribute("工程量"));
								pdfGenerate.AddToCell2_Right("",1,1);
							}
						}
					}
				}
			}
			pdfGenerate.AddToCell2("汇总",1,5);
			pdfGenerate.AddToCell2_Right("",1,1);
			pdfGenerate.AddInSection(table1, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
