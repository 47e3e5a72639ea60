/*
 * Draws a cover page straight onto the PDF content stream. It reads attributes from two XML nodes
 * through the global cache and stores the project name and bidder name back on that cache. It then
 * places fixed labels and values at absolute coordinates while stepping a vertical cursor down the
 * page. Long values go through writeMultirow, which splits them into fixed-length rows. All
 * drawing sits between BeginText and EndText, and a new page is started at the end.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace App.Reports2
{
	/// <summary>
	/// 封面
	/// </summary>
	public class tCover_ZBSJK
	{
		/// <summary>
		/// 写封面
		/// </summary>
		public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			string strXMBH = string.Empty;

			//创建目录
			Chapter chapter9 = pdfGenerate.CreateChapter("2102");//封面
			// The chapter is registered before any drawing so the cover gets an entry in the
			// document's table of contents.
			pdfGenerate.AddInChapter(chapter9, true);//写进章节，并写入文档目录

			#region 封面内容
			//获取节点
			XmlNode xmlNode0 = globalCache.ReadNode("//项目基本信息");
			XmlElement xmlElement0 = (XmlElement)xmlNode0;
			// Stored on the shared cache; the project-name block further down reads it back from
			// there.
			globalCache.strXMMC = xmlElement0.GetAttribute("gcmc");

			XmlNode xmlNode = globalCache.ReadNode("//电子投标文件封面");
			XmlElement xmlElement = (XmlElement)xmlNode;
			strXMBH = xmlElement.GetAttribute("gcbh");
			globalCache.strTBDW = xmlElement.GetAttribute("tbdwmc");
			string strTSFSD = xmlElement.GetAttribute("tsfsd");


			string strTSFSSJ1 = xmlElement.GetAttribute("tsfssj");
			// Convert.ToDateTime throws on an empty string, so an absent date stays empty and the
			// date line prints only its label.
			if (strTSFSSJ1 != "")
			{
				strTSFSSJ1 = Convert.ToDateTime(strTSFSSJ1).ToString("yyyy年MM月dd日");
			}
			string strTSJRTKSSJ = xmlElement.GetAttribute("tsjrtkssj").ToString();

			string strTSJRTJSSJ = xmlElement.GetAttribute("tsjrtjssj").ToString();



			PdfContentByte content = pdfGenerate.Pdfwriter.DirectContent;

			content.BeginText();
			//开启对文件的写入
			#region 写标题
			//标题
			float num1 = 760f;
			content.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
			content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "标书首页", pdfGenerate.GetPageSize().Width / 2 - 50, pdfGenerate.GetPageSize().Height - 50, 0);
			// ji is the row spacing handed to writeMultirow; it is reset to 14 before most blocks
			// because a long value may have shrunk it.
			int ji = 14;

			#endregion //结束写标题

			num1 -= 105;
			content.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标工程项目名称", 35f, num1, 0);

			string strzbbh = strTSFSD;
			int ji1 = 28;
			// Values over 150 characters switch to 10pt text, 40 characters per row and 10pt
			// spacing; e.g. 200 characters give 5 rows instead of 8.
			if (strzbbh.Length > 150)
			{
				content.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				ji1 = 40;
				ji = 10;

			}
			writeMultirow(content, strzbbh, ji1, 125, num1, ji);

			// Restores 15pt after a value that may have been drawn smaller.
			content.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);

			ji = 14;
			num1 -= 105;

			string strName = globalCache.strXMMC;
			content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标工程项目编号", 35f, num1, 0);
			ji1 = 28;
			if (strName.Length > 150)
			{
				content.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				ji1 = 40;
				ji = 10;
			}
			writeMultirow(content, strName, ji1, 125, num1, ji);

			content.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			num1 -= 30;
			content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程投标保证金", pdfGenerate.GetPageSize().Left + 35, num1, 0);
			content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strXMBH, pdfGenerate.GetPageSize().Left + 190, num1 + 2, 0);


			content.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			num1 -= 30;
			content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "小写人民币", pdfGenerate.GetPageSize().Left + 35, num1, 0);
			// gcbh must parse as a decimal here, or Convert.ToDecimal throws.
			strName = Alvorio.ZTB.Core.PDFCommon.MoneyChange(Convert.ToDecimal(strXMBH));
			// Uses a fixed 28 characters per row and whatever ji the previous block left.
			writeMultirow(content, strName, 28, pdfGenerate.GetPageSize().Left + 190, num1, ji);
			content.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);


			ji = 14;
			num1 -= 105;
			content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(全称投标人名称)", 35f, num1, 0);

			strName = globalCache.strTBDW;
			ji1 = 28;
			if (strName.Length > 150)
			{
				content.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				ji1 = 40;
				ji = 10;
			}
			writeMultirow(content, strName, ji1, 125, num1, ji);
			content.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);

			ji = 14;
			num1 -= 105;
			content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人代表", 35f, num1 + 20, 0);
				content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或者授权代理人或其他", 35f, num1, 0);

			strName = strTSJRTKSSJ;
			ji1 = 28;
			if (strName.Length > 150)
			{
				content.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				ji1 = 40;
				ji = 10;
			}
			writeMultirow(content, strName, ji1, 125, num1, ji);

			content.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			ji = 14;
			num1 -= 105;

			content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标保证金支付方式", 35f, num1, 0);


			strName = strTSJRTJSSJ;
			ji1 = 28;
			if (strName.Length > 150)
			{
				content.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				ji1 = 40;

				ji = 10;
			}
			writeMultirow(content, strName, ji1, 125, num1, ji);

			content.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			num1 -= 80;
			string strCreateTime = "制作日期：" + strTSFSSJ1;
			content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strCreateTime, 35f, num1, 0);


			// The footer uses absolute positions and ignores the cursor left by the blocks above.
			num1 = 372;
			content.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 10f);
			content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "北京", pdfGenerate.GetPageSize().Width / 2 - 20, num1, 0);
			num1 -= 105;
			content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "交易服务平台", pdfGenerate.GetPageSize().Width / 2 - 20, num1, 0);
			num1 -= 105;
			content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "指导监制", pdfGenerate.GetPageSize().Width / 2 - 35, num1, 0);

			// Closes the text block opened by BeginText; this must happen before NewPage.
			content.EndText();


			#endregion//内容结束
			PDFGenerate.Instance.NewPage();
		}

		/// <summary>
		/// Splits strTemp into rows of num characters, ceiling(length/num) rows in all, with the
		/// first chunk drawn highest. For example, 60 characters with num 28 give rows of 28, 28
		/// and 4; with lineheight 14 and y 655 they land at 685, 671 and 657. An empty string draws
		/// nothing.
		/// </summary>
		public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)

		{

			int multirow = 0; //增加的行数
			if (strTemp.Length % num == 0)
			{
				multirow = strTemp.Length / num;
			}
			else
			{
				multirow = strTemp.Length / num + 1;
			}

			for (int i = 0; i < multirow; i++)
			{

				string sTemp = "";
				if (i == multirow - 1)
				{
					// The last chunk takes the remainder, or a full num characters when the length
					// divides evenly.
					sTemp = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);

				}
				else
				{
					sTemp = strTemp.Substring(i * num, num);
				}

				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sTemp, x, y + 2 + lineheight * (multirow - i - 1), 0);

			}

		}

	}
}
