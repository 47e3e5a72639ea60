/*
 * Writes one report section: a title, a line with the name and number from globalCache, then a
 * four-column table filled from the data nodes of globalCache.doc_temp. The section is ended with
 * NewSectionPage. CreateHeadTable adds the header row, and WriteDWGC adds the body cells through
 * the same pdfGenerate without naming the table. So every cell call has to stay between creating
 * the table and adding it to the section.
 */
using System.Xml;
using System.Resources;

using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace BD
{
	public partial class DwgcSectionWriter
	{
		#region 附件直接写入对象
		
		#region WriteDWGC
		#region CreateHeadTable
		private static PdfPTable CreateHeadTable( PDFGenerate pdfGenerate ) 
		{
			float[] widths = {1, 5, 2, 2};
			PdfPTable headTable = pdfGenerate.CreatePDFTable( 4, widths );

			// Marks the first row as a header row, so iTextSharp repeats it at the top of each
			// page the table runs onto.
			headTable.HeaderRows = 1;


			//第一行
			pdfGenerate.SetFont( BaseFont.COURIER, 9 );
			pdfGenerate.AddToCell2( "序号" );
			pdfGenerate.AddToCell2( "单项名称" );
			pdfGenerate.AddToCell2( "工程费用" );
			pdfGenerate.AddToCell2( "其他费用" );

			return headTable;
		}
		#endregion
	
		/// <summary>
		/// 单项工程汇总表
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteDWGC( PDFGenerate pdfGenerate,ElvaLio.GlobalCache globalCache)
		{
			//添加章节
			Section sectionDwgc = pdfGenerate.CreateSection(@"单项工程费用汇总表",1,globalCache.chap);
			
			pdfGenerate.SetFont( BaseFont.COURIER,18,1);
			pdfGenerate.AddInSection( pdfGenerate.CreateParagraph(1,@"单项工程费用汇总表"),sectionDwgc);

			//基本信息
			pdfGenerate.SetFont( BaseFont.COURIER, 9 );
			Phrase phrase= pdfGenerate.CreatePhrase(@"名称及编号：");
			Chunk chank = pdfGenerate.CreateChunk(globalCache.strDwgcMC+@"（编号："+globalCache.strDwgcBH+@"）");
			pdfGenerate.AddInSection(  pdfGenerate.AddChunk(phrase,chank),sectionDwgc);

			//表格内容
			PdfPTable headTable = CreateHeadTable(pdfGenerate);
			//获取数据节点
			XmlNodeList xNodeList = globalCache.doc_temp.SelectNodes(@"//单项工程费用汇总表/SheetData/data");
			foreach(XmlNode x in xNodeList)
			{
				XmlElement xe = (XmlElement)x;
				// A subtotal row puts cell2 into one cell spanning two columns, in place of the
				// number and name cells. Each row therefore still fills four columns.
				if(xe.GetAttribute(@"cell1")==@"小计")
					pdfGenerate.AddToCell2(xe.GetAttribute(@"cell2"),1,2);
				else
				{
					pdfGenerate.AddToCell2(xe.GetAttribute(@"cell1"));
					pdfGenerate.AddToCell2_Left(xe.GetAttribute(@"cell2"),1,1);
				}
				// GetAttribute returns an empty string for a missing attribute, so an absent cell3
				// or cell4 reaches ConvertJE as "" rather than null.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(@"cell3")),1,1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(@"cell4")),1,1);
			}
			pdfGenerate.AddInSection( headTable,sectionDwgc );

			pdfGenerate.NewSectionPage(sectionDwgc);

		}
		#endregion

		#endregion 

	}
}
