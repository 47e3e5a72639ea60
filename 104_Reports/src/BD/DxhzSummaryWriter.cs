/*
 * Builds a chapter listing other costs in a six-column table. It writes one numbered row per
 * 其他费用一览表 node, then maintenance-fee rows, then a 小计 row. globalCache.DQInfo decides whether the
 * fee comes from the 单项工程外管线电信工程 node or from the lb="1" library tables. A single counter xh
 * numbers all rows. The totals are read from that same node's attributes rather than summed from
 * the rows.
 */
using System;
using System.Xml;
using System.Resources;

using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml.XPath;

namespace BD
{
	public class DxhzSummaryWriter
	{
		#region 附件直接写入对象
		
		#region WriteDxhz
		#region CreateHeadTable
		private static PdfPTable CreateHeadTable( PDFGenerate pdfGenerate ) 
		{

			pdfGenerate.SetFont( BaseFont.COURIER, 9 );
			float[] widths = {1, 5, 3, 3,3,3};
			PdfPTable headTable = pdfGenerate.CreatePDFTable( 6, widths );

			headTable.HeaderRows = 1;

			//第一行
			pdfGenerate.AddToCell2( "序号" );
			pdfGenerate.AddToCell2( "费用项目名称" );
			pdfGenerate.AddToCell2( "预算金额" );

			//子表1
			widths = new float[]{2,2,2};
			PdfPTable totalTable1 = pdfGenerate.CreatePDFTable(widths);
			totalTable1.AddCell(pdfGenerate.CreateCell2("单位工程项目费用及技术经济指标",1,3));
			totalTable1.AddCell(pdfGenerate.CreateCell2("单方指标（元）"));
			totalTable1.AddCell(pdfGenerate.CreateCell2("其中：人工"));
			totalTable1.AddCell(pdfGenerate.CreateCell2("材料"));
			pdfGenerate.AddToCell2(totalTable1,1,3);


			return headTable;
		}
		#endregion
	
		/// <summary>
		/// 其他费用一览表
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteDxhz( PDFGenerate pdfGenerate,ElvaLio.GlobalCache globalCache )
		{
			//添加章节
			Chapter chapDxhz = pdfGenerate.CreateChapter(@"其他费用一览表");

			pdfGenerate.SetFont( BaseFont.COURIER,18,1);
			pdfGenerate.AddInChapter( pdfGenerate.CreateParagraph(1,@"其他费用一览表"),chapDxhz);

			//基本信息
			pdfGenerate.SetFont( BaseFont.COURIER, 9 );
			Phrase phrase= pdfGenerate.CreatePhrase(@"名称及编号：");
			Chunk chank = pdfGenerate.CreateChunk(globalCache.strXMMC);
			pdfGenerate.AddInChapter( pdfGenerate.AddChunk(phrase,chank),chapDxhz);

			//表格
			PdfPTable headTable = CreateHeadTable( pdfGenerate );
			int xh = 1;
			XmlNodeList xdxList = globalCache.ReadNodes(@"//其他费用一览表");
			foreach(XmlNode x in xdxList)
			{
				XmlElement xe = (XmlElement)x;


				// Post-increment numbers the rows 1, 2, 3 and leaves xh at the next free number
				// for the maintenance rows.
				pdfGenerate.AddToCell2((xh++).ToString());
				pdfGenerate.AddToCell2_Left(xe.GetAttribute("fymc").ToString(),1,1);
				// Missing attributes reach ConvertJE as empty strings.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("je").ToString()),1,1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("hj").ToString()),1,1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("rgf").ToString()),1,1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("clf").ToString()),1,1);
			}


           //工程后期维护费
			

			xdxList = globalCache.ReadNodes(@"//其他费用库/table[@lb=""1""]");
			if(globalCache.DQInfo.ToLower()=="qidian")
			{
				string hqlhfjfStr = globalCache.ReadNode(@"//单项工程外管线电信工程").Attributes["je"].Value;
				if( Convert.ToDouble(hqlhfjfStr)>0)
				{
					pdfGenerate.AddToCell2((xh++).ToString());
					pdfGenerate.AddToCell2_Left(@"弧前灯控管网综合后期维护费",1,1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(hqlhfjfStr),1,1);
					pdfGenerate.AddToCell2_Right(@"",1,1);
					pdfGenerate.AddToCell2_Right(@"",1,1);
					pdfGenerate.AddToCell2_Right(@"",1,1);
				}
			}
			else
			{
				// Every matching library table adds a row, so duplicates add several rows and no
				// match adds none. The last three cells stay blank.
				if(xdxList.Count>0)
				{
					foreach(XmlNode x in xdxList)
					{
						XmlElement xe = (XmlElement)x;

						if(xe.GetAttribute("fymc")==@"弧前灯控管网综合后期维护费")
						{
							pdfGenerate.AddToCell2((xh++).ToString());
							pdfGenerate.AddToCell2_Left(xe.GetAttribute("fymc").ToString(),1,1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("je").ToString()),1,1);
							pdfGenerate.AddToCell2_Right(@"",1,1);
							pdfGenerate.AddToCell2_Right(@"",1,1);
							pdfGenerate.AddToCell2_Right(@"",1,1);
						}
					}
				}
			}

			//工程建设其他费用合计

			XmlNode xdxhzz = globalCache.ReadNode(@"//单项工程外管线电信工程");

			XmlElement xxdxhz = (XmlElement)xdxhzz;

			// The four amounts come from the 单项工程外管线电信工程 node in the order hj, je, rgf, clf.
			pdfGenerate.AddToCell2(@"小计",1,2);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xxdxhz.GetAttribute("hj").ToString()),1,1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xxdxhz.GetAttribute("je").ToString()),1,1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xxdxhz.GetAttribute("rgf").ToString()),1,1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xxdxhz.GetAttribute("clf").ToString()),1,1);
			// Chapter derives from Section in iTextSharp, so the chapter is accepted here.
			pdfGenerate.AddInSection( headTable,chapDxhz);
		
			pdfGenerate.AddInChapter(chapDxhz, true);

		}
		#endregion

		#endregion 

	}
}
