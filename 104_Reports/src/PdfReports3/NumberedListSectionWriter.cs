/*
 * Builds the 附表 PDF section: a bold title, a project-name line, and an eight-column table with one
 * row per bs element whose isother is "1" in the cached XML document. CreateTable writes the
 * header through the PDFGenerate instance. WriteFbr then writes each row as eight AddToCell2 calls
 * in column order and closes with a total row before the table is added to the section and a new
 * page is started.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports3
{
	public class NumberedListSectionWriter
	{
		#region CreateTable
		
		/// <summary>
		/// Header cells use the font set here (size 9 with the extra style argument) and widths
		/// 1:4:2:2:2:2:2:2; HeaderRows = 1 repeats the header on following pages.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static PdfPTable CreateTable(PDFGenerate o)//结果内容
		{
			o.SetFont(("宋体"), 9, 1);
			float[] widths = {1f,4f,2f,2f,2f,2f,2f,2f};	
			PdfPTable table = o.CreatePDFTable(8,widths);	
			table.HeaderRows = 1;
			
			o.AddToCell2("序号");
			o.AddToCell2("分包人地址、电话、邮编");
			o.AddToCell2("主合同价（元）");
			o.AddToCell2("分包合同价（元）");
			o.AddToCell2("投标报价（元）");
			o.AddToCell2("施工主要设计和内容");
			o.AddToCell2("施工周期或完工日期");
			o.AddToCell2("备注");

			return table;

		}
		#endregion
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteFbr(Alvorio.ZTB.Core.PDFGenerate pdfGenerate,PdfWriterDialog.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("附表", 1,globalCache.chap);
			
			pdfGenerate.SetFont(("宋体"), 18, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,"附表"), section); 
			
			pdfGenerate.SetFont(("宋体"), 9);
			iTextSharp.text.Phrase p1 = pdfGenerate.CreatePhrase("工程名称："); 
			iTextSharp.text.Chunk c1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1,c1), section);

			PdfPTable table1=CreateTable(pdfGenerate);			

			// Resets the font after CreateTable so data rows use size 9 without the header's style
			// argument.
			pdfGenerate.SetFont(("宋体"), 9);
			System.Xml.XmlNodeList xmlNodelist_bsss = globalCache.doc_temp.SelectNodes("//bsp/bs[@isother=\"1\"]"); 
			
			// Serial numbers start at 1 and rise by one per row, so three elements print 1, 2, 3.
			int Int32_1=1;
			for(int i = 0; i < xmlNodelist_bsss.Count; i ++)
			{
				XmlNode Node_bss = xmlNodelist_bsss[i];
				XmlElement xmlElement_bss = (XmlElement)Node_bss;
	
				pdfGenerate.AddToCell2(Int32_1++.ToString());
				// Address and phone are joined with one space, so if both are empty the cell holds
				// just that space.
				pdfGenerate.AddToCell2_Left(xmlElement_bss.GetAttribute("dwdz")+" "+xmlElement_bss.GetAttribute("dwdh"),1,1);
				// The main contract price is printed as stored, while the two price columns after
				// it pass through ConvertJE.
				pdfGenerate.AddToCell2(xmlElement_bss.GetAttribute("zht"));									//主合同价（元）
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement_bss.GetAttribute("htj")),1,1);				//分包合同价（元）
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement_bss.GetAttribute("bf")),1,1);				//投标报价
				
				pdfGenerate.AddToCell2_Left(xmlElement_bss.GetAttribute("sgyq"),1,1);		//施工要求
				pdfGenerate.AddToCell2_Left(xmlElement_bss.GetAttribute("wgrq"),1,1);		//完工日期
				pdfGenerate.AddToCell2_Left(xmlElement_bss.GetAttribute("bz"),1,1);		//备注
			}
				
			// The final row holds only a label in the second column; the other seven cells are
			// empty so the row still spans all eight columns.
			pdfGenerate.AddToCell2("");        //序号
			pdfGenerate.AddToCell2("总       价");	//分包人地址、电话、邮编
			pdfGenerate.AddToCell2("");				//主合同价（元）
			pdfGenerate.AddToCell2("");				//分包合同价（元）
			pdfGenerate.AddToCell2("");				//投标报价
			pdfGenerate.AddToCell2("");				//施工主要设计和内容
			pdfGenerate.AddToCell2("");				//施工周期或完工日期
			pdfGenerate.AddToCell2("");				//备注

			// The table goes into the section only after every cell is written, then the section
			// is closed with a new page.
			pdfGenerate.AddInSection(table1, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
