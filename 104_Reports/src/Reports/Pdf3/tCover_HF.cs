/*
 * Builds a bid cover page. It reads nodes "1" and "2" from the cache and stores the project name
 * and tenderer on the cache object. It formats the build date, draws labels and values on the
 * direct content, and then starts a new page. The project name wraps at 35 characters, each line
 * drawn over an underscore rule and stepping down 14 units. Other values go through WriteMultirow,
 * which stacks chunks upward from a base line. The cursor f1 is lowered by the extra name lines,
 * so every later row shifts down with it.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Pdf3
{
	public class tCover_HF
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
		{			
			string strProjectCode = string.Empty;

			Chapter chapter = pdfGenerate.CreateChapter("封面1-1");
			pdfGenerate.AddInChapter(chapter, true);			

			XmlNode node = globalCache.ReadNode("1");
			XmlElement element = (XmlElement)node;
			globalCache.strXMMC = element.GetAttribute("projectname");
			
			node = globalCache.ReadNode("2");
			string strBZ = string.Empty;
			string strLXR = string.Empty;
			string strCS = string.Empty;
			string strBuildCompanyDate = string.Empty;
			
			// When node "2" is missing, every string stays empty, and WriteMultirow then draws
			// nothing because its line count is 0.
			if (node != null)
			{
				element = (XmlElement)node;
				strProjectCode = element.GetAttribute("projectcode");
				globalCache.strTBDW = element.GetAttribute("reptender");
				strBZ = element.GetAttribute("reclrbzj");
				strLXR = element.GetAttribute("agentman");
				strCS = element.GetAttribute("reptender");
				strBuildCompanyDate = element.GetAttribute("builddate");
			}

			if (strBuildCompanyDate != "")
			{
				// Convert.ToDateTime throws on text it cannot parse, so only non-empty dates are
				// converted.
				strBuildCompanyDate = Convert.ToDateTime(strBuildCompanyDate).ToString("yyyy 年 MM 月 dd 日");
			}


			
			
			
			#region 粘贴代码
			PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
			cb.BeginText();
			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 21);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投   标   书", pdfGenerate.GetPageSize().Width / 2 - 50, pdfGenerate.GetPageSize().Height - 50, 0);
			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 12);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目编号：", 35, pdfGenerate.GetPageSize().Height - 130, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", 160, pdfGenerate.GetPageSize().Height - 127, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目名称：", 35, 680, 0);


			float f1 = 680;
			string strTemp = globalCache.strXMMC;   //projectname
			int n = 0;
			int m = 35;

			// This is a ceiling division. An 80-character name gives k = 3, with chunks of 35, 35
			// and 10 characters.
			int k = strTemp.Length % m == 0 ? strTemp.Length / m : (strTemp.Length / m + 1);
			// The rule is twice the chunk width, 70 underscores, and is centred under each line.
			string strHK = "".PadLeft(m*2, '_');
			for (int i = 0; i < k; i++)
			{
				string stempx = "";
				if (i == k - 1)
				{
					stempx = strTemp.Substring(i * m, strTemp.Length % m != 0 ? strTemp.Length % m : m);
				}
				else
				{
					stempx = strTemp.Substring(i * m, m);
				}
				cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, stempx, pdfGenerate.GetPageSize().Width / 2, f1 + 2-i*14, 0);
				cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strHK, pdfGenerate.GetPageSize().Width / 2, f1 - i * 14, 0);
			}

			// Only lines beyond the first push later rows down. For example, k = 3 gives n = 28,
			// so f1 becomes 652.
			if (k > 1)
			{
				n = (k - 1) * 14;
			}
			f1 = f1 - n;


			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目编号：", 35, f1-20, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strProjectCode, 130, f1 - 20, 0);

			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标文件价格：", 35, f1 - 40, 0);
			strTemp = strProjectCode != "" ? Alvorio.ZTB.Core.PDFCommon.MoneyChange(Convert.ToDecimal(strProjectCode)) : "";
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTemp, 130, f1 - 40, 0);



			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人：", 35, f1 - 150, 0);
			WriteMultirow(cb, strCS, 34, 100, f1 - 150, 13);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "授权代表：", 35, f1 - 260, 0);
			WriteMultirow(cb, strBZ, 34, 100, f1 - 260, 13);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "授权代表电话：", 35, f1 - 370, 0);
			WriteMultirow(cb, strLXR, 33, 110, f1 - 370, 13);


			// The font size alternates between 13 for labels and 10 for the small notes placed
			// under the signature lines.
			cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 10);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（投标人须加盖单位公章）", 250, f1 - 385, 0);

			cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 13);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人：", 35, f1 - 490, 0);
			WriteMultirow(cb, strLXR, 32, 120, f1 - 490, 13);

			cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 10);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（投标人须加盖单位公章）", 250, f1 - 505, 0);

			cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 13);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日    期：", 35, f1 - 540, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strBuildCompanyDate, 130, f1 - 540, 0);

			cb.EndText();
			#endregion
			
			// This ends the cover so that following chapters begin on a fresh page.
			Alvorio.ZTB.Core.PDFGenerate.Instance.NewPage();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteMultirow(PdfContentByte cb, string strTemp, int num, float x, float y,int lineheight)
		{
			// The line count is again a ceiling division. The first chunk is drawn highest, at y +
			// 2 + lineheight*(k-1), and the last chunk at y + 2, so wrapped text grows upward from
			// the label's row. For example, 70 characters with num 34 and lineheight 13 give
			// chunks of 34, 34 and 2 at offsets +28, +15 and +2.
			int k = strTemp.Length % num == 0 ? strTemp.Length / num : (strTemp.Length / num + 1);
			for (int i = 0; i < k; i++)
			{
				string stempx = "";
				if (i == k - 1)
				{
					stempx = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
				}
				else
				{
					stempx = strTemp.Substring(i * num, num);
				}
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, stempx, x, y + 2 + lineheight * (k - i - 1), 0);				
			}

		}
	}
}
