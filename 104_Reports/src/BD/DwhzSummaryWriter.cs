/*
 * Builds a chapter with a six-column table holding one row per node returned by ReadNodes. Each
 * row has a number, the dwgcm name and four amounts collected from the node's dwgcfy, dwjsjedj and
 * zxjs children. Running totals then feed a closing 小计 row. Amounts are parsed as decimal, and an
 * empty attribute counts as 0. Where rounding is used, it happens only when a value is printed, so
 * the totals add up unrounded values.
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
	public class DwhzSummaryWriter
	{
		#region 附件直接写入对象
		
		#region WriteDwhz
		#region CreateHeadTable
		private static PdfPTable CreateHeadTable( PDFGenerate pdfGenerate ) 
		{

			pdfGenerate.SetFont( BaseFont.COURIER, 9 );
			float[] widths = {1, 5, 3, 2,2,2};
			PdfPTable headTable = pdfGenerate.CreatePDFTable( 6, widths );

			headTable.HeaderRows = 1;

			//第一行
			pdfGenerate.AddToCell2( "序号" );
			pdfGenerate.AddToCell2( "单位工程名称" );
			pdfGenerate.AddToCell2( "预算金额" );

			//子表1
			widths = new float[]{2,2,2};
			// The first cell spans all three columns, and the next three become sub-headings.
			// Added with a span of three, this sub-table fills header columns four to six,
			// completing the six-column header row.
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
		/// 单位工程项目费用汇总表
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteDwhz( PDFGenerate pdfGenerate,ElvaLio.GlobalCache globalCache )
		{
			// The Hj variables, 工程 and 其他 accumulate across all nodes for the 小计 row. jsjyzj, qtfy
			// and gczj keep the value last read, and zj is reset for each row.
			decimal jsjyzj = 0;//建设安装工程一工程费
			decimal zj = 0;//小计
			decimal gczj = 0;//工程总价
			decimal qtfy = 0;//其他费用
			decimal jsjyzjHj = 0;
			decimal 工程 = 0;//工程
			decimal gczjHj = 0;
			decimal 其他 = 0;//其他

			//添加章节
			Chapter chapDwhz = pdfGenerate.CreateChapter(@"单位工程项目费用汇总表");

			pdfGenerate.SetFont( BaseFont.COURIER,18,1);
			pdfGenerate.AddInChapter( pdfGenerate.CreateParagraph(1,@"单位工程项目费用汇总表"),chapDwhz);

			//基本信息
			pdfGenerate.SetFont( BaseFont.COURIER, 9 );
			Phrase phrase= pdfGenerate.CreatePhrase(@"名称及编号：");
			Chunk chank = pdfGenerate.CreateChunk(globalCache.strXMMC);
			pdfGenerate.AddInChapter( pdfGenerate.AddChunk(phrase,chank),chapDwhz);

			//表格
			PdfPTable headTable = CreateHeadTable( pdfGenerate );
			int xh = 1;
			XmlNodeList xdwList = globalCache.ReadNodes(@"//单位工程项目费用及技术经济指标");
			foreach(XmlNode x in xdwList)
			{
				XmlElement xe = (XmlElement)x;

				pdfGenerate.AddToCell2(xh.ToString());
				pdfGenerate.AddToCell2_Left(xe.GetAttribute("dwgcm"),1,1);

				//单位工程费用
				zj = 0;
				// Each node must have a dwgcfy child. If it does not, SelectSingleNode returns
				// null and reading ChildNodes throws.
				XmlNode xjsjyzj = x.SelectSingleNode(@"dwgcfy");
				foreach(XmlNode xj in xjsjyzj.ChildNodes)
				{
					XmlElement xje = (XmlElement)xj;
					
					// lb 1 feeds the first amount column, lb 2 feeds the last, and lb 3 and 4 add
					// their hj (not je) into zj. Other lb values are ignored. Non-numeric text
					// makes Convert.ToDecimal throw.
					if(xje.GetAttribute(@"lb")==@"1" )
					{
						if(@xje.GetAttribute("je")=="")
							jsjyzj=Convert.ToDecimal(@"0");
						else
							jsjyzj=Convert.ToDecimal(@xje.GetAttribute("je"));
						jsjyzjHj+=jsjyzj;
					}
					if(xje.GetAttribute(@"lb")==@"2")
					{
						if(@xje.GetAttribute("je")=="")
							qtfy=Convert.ToDecimal(@"0");
						else
							qtfy=Convert.ToDecimal(@xje.GetAttribute("je"));
						其他+=qtfy;
					}
					else if(xje.GetAttribute(@"lb")==@"3" || xje.GetAttribute(@"lb")==@"4")
					{
						if(@xje.GetAttribute("hj")=="")
							zj+=Convert.ToDecimal(@"0");
						else
							zj+=Convert.ToDecimal(@xje.GetAttribute("hj"));
						
						if(@xje.GetAttribute("hj")=="")
							工程+=Convert.ToDecimal(@"0");
						else
							工程+=Convert.ToDecimal(@xje.GetAttribute("hj"));
					}
				}
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jsjyzj.ToString()),1,1);

				//单价
				xjsjyzj = x.SelectSingleNode(@"dwjsjedj");
				foreach(XmlNode xj in xjsjyzj.ChildNodes)
				{
					XmlElement xje = (XmlElement)xj;
					
					// Only the zf child is added. For example, hj values 10.125 and 5 plus a zf of
					// 2 give 17.125, which prints as 17.13.
					if(xje.GetAttribute(@"name")=="zf")
					{
						if(xje.GetAttribute(@"je")=="")
							zj+=Convert.ToDecimal(@"0");
						else
							zj+=Convert.ToDecimal(@xje.GetAttribute("je"));
						
						if(@xje.GetAttribute("je")=="")
							工程+=Convert.ToDecimal(@"0");
						else
							工程+=Convert.ToDecimal(@xje.GetAttribute("je"));
					}
				}
				
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zj,2,MidpointRounding.AwayFromZero).ToString()),1,1);

				// The XPath already filters on myname, and the break keeps only the first match's
				// je.
				XmlNodeList xz = x.SelectNodes(@"zxjs[@myname=""工程费用合计""]");
				foreach(XmlNode xj in xz)
				{
					XmlElement xje = (XmlElement)xj;
					
					if(xje.GetAttribute(@"myname")=="工程费用合计")
					{
						if(xje.GetAttribute(@"je")=="")
							gczj=Convert.ToDecimal(@"0");
						else
							gczj=Convert.ToDecimal(@xje.GetAttribute("je"));
						gczjHj+=gczj;
						break;
					}
				}
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(gczj.ToString()),1,1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qtfy,2,MidpointRounding.AwayFromZero).ToString()),1,1);

				xh++;

			}			
			// 工程 receives exactly the amounts added to each row's zj, so this total sums unrounded
			// row values and rounds once.
			pdfGenerate.AddToCell2(@"小计",1,2);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jsjyzjHj,2,MidpointRounding.AwayFromZero).ToString()),1,1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(工程,2,MidpointRounding.AwayFromZero).ToString()),1,1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gczjHj,2,MidpointRounding.AwayFromZero).ToString()),1,1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(其他,2,MidpointRounding.AwayFromZero).ToString()),1,1);

			pdfGenerate.AddInChapter( headTable,chapDwhz);
			
			pdfGenerate.AddInChapter(chapDwhz, true);

		}
		#endregion

		#endregion 

	}		
}
