/*
 * Draws a bid-document cover page as text placed at fixed positions on the PDF writer's direct
 * content. The project name, bidder, amounts, lot and date come from XML nodes read through
 * GlobalCache. WriteCover reads the "Table", "zbwj" and "TB_ba" nodes and copies the project name
 * and bidder into globalCache fields. It then lays out label and value rows from the top of the
 * page down. Long values are cut into fixed-width chunks, and chunks add to running offsets
 * (height, countHeight) that shift every later row down. The method closes the text block and
 * starts a new page, so later output begins on the next page.
 */
using System;
using System.Xml;
using System.Runtime.CompilerServices;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace Reports
{
	/// <summary>
	/// 封面
	/// </summary>
	public class tCover_FY_BH
	{
		/// <summary>
		/// Writes on the current page and ends with NewPage on PDFGenerate.Instance. The "Table"
		/// node must exist: if ReadNode returns null, the cast yields null and GetAttribute throws.
		/// Missing "zbwj" or "TB_ba" nodes only leave their values empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{ 
			string strBHYSJ = string.Empty;
			
			iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter(" ");
			pdfGenerate.AddInChapter(chapter, true);

			XmlNode node = globalCache.ReadNode("Table");
			XmlElement elm = (XmlElement)node;
			
			// Stored on the shared cache rather than in a local, so it stays readable by later
			// code sharing globalCache; it also feeds the project-name row below.
			globalCache.strXMMC = elm.GetAttribute("PROJECT_NAME");

			node = globalCache.ReadNode("zbwj");
			elm = (XmlElement)node;

			string zftzewsj = "";
			string tzewsj = "";
			string bztf = "";
			
			if (node != null)
			{
				elm = (XmlElement)node;
				globalCache.strTBDW = elm.GetAttribute("INVITEDCORP_NAME");
				zftzewsj = elm.GetAttribute("LEVY_BIDMONEY");
				globalCache.strTBDW = elm.GetAttribute("INVITEDCORP_NAME");
				tzewsj = elm.GetAttribute("INVEST_BIDMONEY");
				bztf = elm.GetAttribute("BID_BOND");
				// SCALE feeds both the lot field and the bid price below.
				strBHYSJ = elm.GetAttribute("SCALE");
                // BID_BOND feeds the date row. Text that Convert.ToDateTime accepts is reformatted
                // with dots as year.month.day, other non-empty text is restored unchanged in the
                // catch, and empty text stays empty.
                if (bztf!="")
                {
                    try
                    {
                        bztf = Convert.ToDateTime(bztf).ToString("yyyy.MM.dd");
                    }
                    catch
                    {
                        bztf = elm.GetAttribute("BID_BOND");
                    }
                }
			}
			node=globalCache.ReadNode("TB_ba");
			string  strBHM="";
			// Without a "TB_ba" node the number stays empty, and the wrapping loop below draws
			// nothing, not even the underline.
			if(node!=null)
			{
				elm=(XmlElement)node;
			strBHM=elm.GetAttribute("NUMBER");
			}
			
			PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
			
			// Every ShowTextAligned call must fall between this BeginText and the EndText at the
			// end; each SetFontAndSize applies to the text drawn after it.
			cb.BeginText();
			
			// PDF coordinates run from the bottom-left, so y is page height minus an offset to
			// count down from the top.
			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 21);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,"(第    包)    ",pdfGenerate.GetPageSize().Width/2-50,pdfGenerate.GetPageSize().Height-50,0);
			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 12);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT," 编号：", 85, pdfGenerate.GetPageSize().Height-130,0);
			string strTemp1=strBHM;

			int iStep1=20;
			int height=0;

			int pageNumber1 = 0;
			// Chunk count is the ceiling of length over step. A 45-character number with step 20
			// gives 3 chunks of 20, 20 and 5 characters; an empty string gives 0 chunks.
			if (strTemp1.Length % iStep1 == 0)
			{
				pageNumber1 = strTemp1.Length / iStep1;
			}
			else
			{
				pageNumber1 = strTemp1.Length / iStep1 + 1;
			}


			// Underscores twice the chunk width, drawn 2 points below each chunk so the value sits
			// on a line.
			string strCount1 = "".PadLeft(iStep1 * 2, '_');
			for (int counter1 = 0; counter1 < pageNumber1; counter1++)
			{
				string strTemp_value1 = "";
				if (counter1 == pageNumber1 - 1)
				{
					strTemp_value1 = strTemp1.Substring(counter1 * iStep1, strTemp1.Length % iStep1 != 0 ? strTemp1.Length % iStep1 : iStep1);
				}
				else
				{
					strTemp_value1 = strTemp1.Substring(counter1 * iStep1, iStep1);
					// Only chunks before the last add to height, so a 3-chunk number pushes every
					// later row down 40 points, while a 1-chunk number adds nothing.
					height+=20;
				}
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,strTemp_value1, 180, pdfGenerate.GetPageSize().Height - 128 - counter1 * 20, 0);				
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,strCount1, 180, pdfGenerate.GetPageSize().Height- 130 - counter1 * 20, 0);
			}
				
			strTemp1=globalCache.strXMMC;
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT," 项目名称：", 85, pdfGenerate.GetPageSize().Height-160-height, 0);
			int countHeight=0;
			iStep1=26;
			pageNumber1 = 0;
			if (strTemp1.Length % iStep1 == 0)
			{
				pageNumber1 = strTemp1.Length / iStep1;
			}
			else
			{
				pageNumber1 = strTemp1.Length / iStep1 + 1;
			}


			strCount1 = "".PadLeft(iStep1 * 2, '_');
			for (int counter1 = 0; counter1 < pageNumber1; counter1++)
			{
				string strTemp_value1 = "";
				if (counter1 == pageNumber1 - 1)
				{
					strTemp_value1 = strTemp1.Substring(counter1 * iStep1, strTemp1.Length % iStep1 != 0 ? strTemp1.Length % iStep1 : iStep1);
				}
				else
				{
					strTemp_value1 = strTemp1.Substring(counter1 * iStep1, iStep1);
				}
                
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,strTemp_value1, 180, pdfGenerate.GetPageSize().Height- 158-height - counter1 * 20, 0);
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,strCount1, 180, pdfGenerate.GetPageSize().Height- 160-height - counter1 * 20, 0);
				// Each project-name chunk, the last included, adds 20 to countHeight, so even a
				// one-line name moves later rows down 20 points.
				countHeight+=20;
                
			}

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, " 标段:", 85, pdfGenerate.GetPageSize().Height - 200 - height - countHeight, 0);
            // The lot value is drawn as one unwrapped string, 2 points above its label's baseline.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strBHYSJ , 180, pdfGenerate.GetPageSize().Height - 198 - height - countHeight, 0);

			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT," 投标造价：（万元）", 85, pdfGenerate.GetPageSize().Height-230-height-countHeight, 0);
			

			// An empty or non-numeric SCALE leaves the amount in words blank.
			decimal decBHYSJ;
			strTemp1=decimal.TryParse(strBHYSJ, out decBHYSJ) ? PDFCommon.MoneyChange(decBHYSJ) : "";

			iStep1=22;
			pageNumber1 = 0;
			if (strTemp1.Length % iStep1 == 0)
			{
				pageNumber1 = strTemp1.Length / iStep1;
			}
			else
			{
				pageNumber1 = strTemp1.Length / iStep1 + 1;
			}


			// The amount underline ends with the opening text of a lowercase-amount bracket, and
			// no value follows it.
			strCount1 = "".PadLeft(iStep1 * 2, '_') + "（小写：        ";
			for (int counter1 = 0; counter1 < pageNumber1; counter1++)
			{
				string strTemp_value1 = "";
				if (counter1 == pageNumber1 - 1)
				{
					strTemp_value1 = strTemp1.Substring(counter1 * iStep1, strTemp1.Length % iStep1 != 0 ? strTemp1.Length % iStep1 : iStep1);
				}
				else
				{
					strTemp_value1 = strTemp1.Substring(counter1 * iStep1, iStep1);
				}
                
				// Every amount chunk uses the same y, since counter1 is not in the offset; height
				// still grows by 20 per chunk, which lowers all later rows.
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,strTemp_value1, 180, pdfGenerate.GetPageSize().Height- 228-height-countHeight, 0);
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,strCount1, 180, pdfGenerate.GetPageSize().Height- 230-height-countHeight, 0);
				height+=20;
                
			}
			
			
			strTemp1=globalCache.strTBDW;

			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT," 投标单位(章)：", 85, pdfGenerate.GetPageSize().Height-320-height-countHeight, 0);
			
			iStep1=25;
			pageNumber1 = 0;
			if (strTemp1.Length % iStep1 == 0)
			{
				pageNumber1 = strTemp1.Length / iStep1;
			}
			else
			{
				pageNumber1 = strTemp1.Length / iStep1 + 1;
			}


			strCount1 = "".PadLeft(iStep1 * 2, '_');
			for (int counter1 = 0; counter1 < pageNumber1; counter1++)
			{
				string strTemp_value1 = "";
				if (counter1 == pageNumber1 - 1)
				{
					strTemp_value1 = strTemp1.Substring(counter1 * iStep1, strTemp1.Length % iStep1 != 0 ? strTemp1.Length % iStep1 : iStep1);
				}
				else
				{
					strTemp_value1 = strTemp1.Substring(counter1 * iStep1, iStep1);
				}
                
				// Chunks stack upward from the label's line. A 60-character name with step 25
				// gives 3 chunks at offsets +40, +20 and 0, so the last chunk lines up with the
				// label and earlier chunks rise above it. No underline is drawn here.
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,strTemp_value1, 180, pdfGenerate.GetPageSize().Height- 318+(pageNumber1-1)*20-counter1*20-height-countHeight, 0);
				
                
			}
			
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT," 法定代表人：", 85, pdfGenerate.GetPageSize().Height-400-height-countHeight, 0);

			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT," 项目授权代理人：", 85, pdfGenerate.GetPageSize().Height-420-height-countHeight, 0);
			strTemp1 =zftzewsj ;
			iStep1=25;
			pageNumber1 = 0;
			if (strTemp1.Length % iStep1 == 0)
			{
				pageNumber1 = strTemp1.Length / iStep1;
			}
			else
			{
				pageNumber1 = strTemp1.Length / iStep1 + 1;
			}


			strCount1 = "".PadLeft(iStep1 * 2, '_');
			for (int counter1 = 0; counter1 < pageNumber1; counter1++)
			{
				string strTemp_value1 = "";
				if (counter1 == pageNumber1 - 1)
				{
					strTemp_value1 = strTemp1.Substring(counter1 * iStep1, strTemp1.Length % iStep1 != 0 ? strTemp1.Length % iStep1 : iStep1);
				}
				else
				{
					strTemp_value1 = strTemp1.Substring(counter1 * iStep1, iStep1);
				}
                
				// Same upward stacking as the bidder name, applied to LEVY_BIDMONEY beside the
				// authorised-agent label.
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,strTemp_value1, 180, pdfGenerate.GetPageSize().Height- 418+(pageNumber1-1)*20-counter1*20-height-countHeight, 0);
				
                
			}


            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "联 系 人 ：", 85, pdfGenerate.GetPageSize().Height - 520 - height - countHeight, 0);

            strTemp1 = tzewsj;
            iStep1 = 25;
            pageNumber1 = 0;
            if (strTemp1.Length % iStep1 == 0)
            {
                pageNumber1 = strTemp1.Length / iStep1;
            }
            else
            {
                pageNumber1 = strTemp1.Length / iStep1 + 1;
            }


            strCount1 = "".PadLeft(iStep1 * 2, '_');
            for (int counter1 = 0; counter1 < pageNumber1; counter1++)
            {
                string strTemp_value1 = "";
                if (counter1 == pageNumber1 - 1)
                {
                    strTemp_value1 = strTemp1.Substring(counter1 * iStep1, strTemp1.Length % iStep1 != 0 ? strTemp1.Length % iStep1 : iStep1);
                }
                else
                {
                    strTemp_value1 = strTemp1.Substring(counter1 * iStep1, iStep1);
                }

                // Same upward stacking again, for INVEST_BIDMONEY beside the contact label.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTemp_value1, 180, pdfGenerate.GetPageSize().Height - 518 + (pageNumber1 - 1) * 20 - counter1 * 20 - height - countHeight, 0);


            }
			
			
			// bztf holds the reformatted or raw BID_BOND text, or is empty when "zbwj" is missing.
			string textTemp="日期："+bztf;

			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,  textTemp, 85, pdfGenerate.GetPageSize().Height - 620 - height - countHeight, 0);


			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "手机号： ", 500, pdfGenerate.GetPageSize().Height - 640 - height - countHeight, 0);
			// From here the font comes from PDFGenerate.Instance rather than the pdfGenerate
			// argument; the 10-point size applies only to the three notes.
			cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
			
			
			// Notes start just right of page centre. Their y offsets sit 10 to 15 points below the
			// bidder, agent and contact labels, and they move with height and countHeight like
			// those rows.
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(备注：投标单位弹性封条印鉴，标包序号，编码，例如CXTZ171201D-1. 1) ", 
			                   pdfGenerate.GetPageSize().Width/2-20, pdfGenerate.GetPageSize().Height-335-height-countHeight, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(备注：法定代表人及项目授权代理人需本人签字。“21.2 投标文件的编写”详见招标文件), ", 
			                   pdfGenerate.GetPageSize().Width/2-20, pdfGenerate.GetPageSize().Height-435-height-countHeight, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(备注：投标文件: 电子版＋纸质版一式三份：招标人一份，招标代理机构一份,投标人存档一份，以及唱标用一套密封好的文件（封面＋投标一览表＋投标报价表）。), ", 
			                   pdfGenerate.GetPageSize().Width/2-20, pdfGenerate.GetPageSize().Height-530-height-countHeight, 0);
			
			// The text block is closed before NewPage, so all cover text stays on this page.
			cb.EndText();
			PDFGenerate.Instance.NewPage();
		}
	}
}
