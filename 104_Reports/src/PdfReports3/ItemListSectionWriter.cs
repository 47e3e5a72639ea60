/*
 * Builds one PDF section listing subcontractor performance: a bold title, a project-name line,
 * then a seven-column table. WriteCsxm1 reads bs elements with isother="0" from the cached XML
 * document as group rows and writes each group's child bs elements under it with per-group
 * numbering. It ends with a total row summed across all groups. CreateTable must run before any
 * body cell, because every later row is written as seven AddToCell2 calls through the same
 * PDFGenerate, in column order.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports3
{
	public class ItemListSectionWriter
	{
		#region CreateTable
		
		/// <summary>
		/// Sets the header font and the column widths 1:3:4:2:2:2:2, then writes the seven header
		/// cells; HeaderRows = 1 repeats the first row on each page the table spans.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static PdfPTable CreateTable(PDFGenerate o)//结果内容
		{
			o.SetFont(("宋体"), 9);
			float[] widths = {1f,3f,4f,2f,2f,2f,2f};	
			PdfPTable table = o.CreatePDFTable(7,widths);	
			table.HeaderRows = 1;
			
			o.AddToCell2("序号");
			o.AddToCell2("分包人名称");
			o.AddToCell2("工程内容");
			o.AddToCell2("合同编号");
			o.AddToCell2("分包人联系人");
			o.AddToCell2("分包合同起止日期");
			o.AddToCell2("分包合同金额\r(元)");

			return table;

		}
		#endregion

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteCsxm1(Alvorio.ZTB.Core.PDFGenerate pdfGenerate,PdfWriterDialog.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("分包人履约信息表", 1,globalCache.chap);
			
			pdfGenerate.SetFont(("宋体"), 18, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,"分包人履约信息表"), section);

			pdfGenerate.SetFont(("宋体"), 9);
			
			iTextSharp.text.Phrase p1 = pdfGenerate.CreatePhrase("工程名称："); 
			iTextSharp.text.Chunk c1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1,c1), section);

			PdfPTable table1=CreateTable(pdfGenerate);			

			// CreateTable changed the current font, so the body font is set again before any rows
			// are written.
			pdfGenerate.SetFont(("宋体"), 9);
			System.Xml.XmlNodeList xmlNodelist_bsss = globalCache.doc_temp.SelectNodes("//bsp/bs[@isother=\"0\"]"); 
			// Running total kept across every group, not reset per group; only rows without a
			// sub-number add to it.
			decimal decimal_dy = new decimal();
			for(int i = 0; i < xmlNodelist_bsss.Count; i ++)
			{
				XmlNode Node_bss = xmlNodelist_bsss[i];
				XmlElement xmlElement_bss = (XmlElement)Node_bss;
					
				// Group heading row: only the third column holds the group's bt attribute, and the
				// other six cells stay empty so the row still fills seven columns.
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left(xmlElement_bss.GetAttribute("bt"),1,1);			//类别
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");		//投标报价（元）
				pdfGenerate.AddToCell2("");


				// Numbering restarts for each group. An iszb of 1, 3, 4 or 5 gives a sub-number, 2
				// repeats the current number, and anything else advances it and resets the
				// sub-number. For example, iszb 2, 1, 1, 0 prints 1, 1.1, 1.2, 2.
				int Int32_i=1;
				int Int32_ii=1;
				// Children are the bs elements under the bs with bid="3" whose pid equals this
				// group's gcid.
				foreach(XmlElement xmlElement_bs in globalCache.doc_temp.SelectNodes("//bsp/bs[@bid=\"3\"][@pid=\"" + xmlElement_bss.GetAttribute("gcid") + "\"]/bs"))
				{
					String ReT=xmlElement_bs.GetAttribute("iszb");
					if(ReT=="1"||ReT=="3"||ReT=="4"||ReT=="5")
					{
						pdfGenerate.AddToCell2(Int32_i+"."+(Int32_ii++));
					}
					else if(ReT=="2")
					{
						pdfGenerate.AddToCell2(Int32_i.ToString());
					}
					else
					{
						pdfGenerate.AddToCell2(((++Int32_i)).ToString());
						Int32_ii=1;
					}
 
					pdfGenerate.AddToCell2(xmlElement_bs.GetAttribute("dwmc"));							//单位名称
					pdfGenerate.AddToCell2(xmlElement_bs.GetAttribute("gcnr"),0,"",1,1);				//工程内容
					pdfGenerate.AddToCell2(xmlElement_bs.GetAttribute("htbh"),0,"",1,1);				//合同编号
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement_bs.GetAttribute("bf")),1,1);		//报价（元）
					pdfGenerate.AddToCell2(xmlElement_bs.GetAttribute("bz"),0,"",1,1);					//备注
					// An empty bf counts as 0.00; any other text that is not a number makes
					// Convert.ToDecimal throw.
					if(ReT!="1"&&ReT!="3"&&ReT!="4"&&ReT!="5")
					{
						decimal_dy += System.Convert.ToDecimal(xmlElement_bs.GetAttribute("bf")==""?"0.00":xmlElement_bs.GetAttribute("bf"));
					}
				}
			}
				
			pdfGenerate.AddToCell2("");		//序号
			pdfGenerate.AddToCell2("");		//单位名称
			pdfGenerate.AddToCell2("工程总价（大写/元）");		//工程内容
			pdfGenerate.AddToCell2("");		//合同编号
			pdfGenerate.AddToCell2("");		//分包人联系人
			// The total is rounded to two places away from zero, so 10.005 becomes 10.01, before
			// ConvertJE formats it into the sixth column.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(decimal_dy,2,System.MidpointRounding.AwayFromZero).ToString()),1,1);		//工程总价（大写/元）
			pdfGenerate.AddToCell2("");		//备注

			// The table is added only after all of its cells are written, and the section is then
			// closed with a new page.
			pdfGenerate.AddInSection(table1, section);
			
			pdfGenerate.NewSectionPage(section);
		}
	}
}
