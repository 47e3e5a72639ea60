/*
 * Draws a fixed-layout cover page as absolute-positioned text on the PDF writer's direct content,
 * after opening a new chapter named "给排水". It reads the unit project's Name attribute and five
 * attributes of the optional /UnitProject/QDPZMulu node, then places labels and values down the
 * page by decrementing a running y coordinate. WriteCover calls WriteMultirow to wrap long values
 * into fixed-size character chunks stacked upward from the label's baseline. All drawing happens
 * between a single BeginText/EndText pair, so every font change in between applies only to the
 * text drawn after it.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.Xml.XPath;
using PdfWriterDialog2;

namespace Reports.Pdf4
{
	/// <summary>
	/// 生成封面
	/// </summary>   
	public class Cover_HF
	{
		/// <summary>
		/// 创建封面
		/// </summary>
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
            string errorinfo = string.Empty;
			PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;

			// The chapter is created and added before any drawing, so the cover text lands on that
			// chapter's page.
			Chapter chapter = pdfGenerate.CreateChapter("给排水");
			pdfGenerate.AddInChapter(chapter, true);

			XmlNode UnitProjNode = globalCache.ReadNode("/UnitProject");
			// The /UnitProject node must exist: a missing node becomes a null element here, and
			// the GetAttribute call on the project name would then throw.
			XmlElement unitprojectelement = (XmlElement)UnitProjNode;

            XmlNode qdpzRoot = globalCache.ReadNode("/UnitProject/QDPZMulu");
            string strMC = string.Empty, strXM = string.Empty, strBH = string.Empty, strSJR = string.Empty, strZyShenPF = string.Empty;
            // When QDPZMulu is absent, all five values stay empty strings, and WriteMultirow then
            // draws nothing for them; GetAttribute likewise returns "" for a missing attribute.
            if (qdpzRoot != null)
            {
                XmlElement qdpzRootElement = (XmlElement)qdpzRoot;
                strMC = qdpzRootElement.GetAttribute("ProjectName");
                strXM = qdpzRootElement.GetAttribute("ZhuanYeName");
                strBH = qdpzRootElement.GetAttribute("ProjectNumber");
                strSJR = qdpzRootElement.GetAttribute("AuthorName");
                strZyShenPF = qdpzRootElement.GetAttribute("Approval");
            }

			// Every ShowTextAligned call below needs this open text block, which EndText closes at
			// the end of the method.
			cb.BeginText();
			float curheight = 800;

			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            string text = unitprojectelement.GetAttribute("Name");
            int smalllinenum = 35;
            // Ceiling division gives the number of 35-character lines, e.g. an 80-character name
            // gives 3 lines (35, 35, 10); an empty name gives 0 lines and draws nothing.
            int num = text.Length % smalllinenum == 0 ? text.Length / smalllinenum : text.Length / smalllinenum + 1;//计算行数
            // The underline is 70 underscores, twice the characters per line; lineText keeps its
            // parentheses once added, which only happens on the last iteration.
            string lineText = "".PadLeft(smalllinenum * 2, '_');
			for (int i = 0; i < num; i++)
			{
				string cutText = "";
				if (i == num - 1)
				{
                    // The last chunk takes the remainder, e.g. 80 % 35 = 10, but an exact multiple
                    // such as 70 has remainder 0 and takes a full 35.
                    cutText = text.Substring(i * smalllinenum, text.Length % smalllinenum != 0 ? text.Length % smalllinenum : smalllinenum);
					//裁剪字符串 如果剩余小于35就按余数裁剪

                    lineText = "（" + lineText + "）";
				}
				else
				{
                    cutText = text.Substring(i * smalllinenum, smalllinenum);
				}
				cb.ShowTextAligned(Element.ALIGN_CENTER, cutText, pdfGenerate.GetPageSize().Width / 2, curheight + 2 - i * 20, 0);
				cb.ShowTextAligned(Element.ALIGN_CENTER, lineText, pdfGenerate.GetPageSize().Width / 2, curheight - (i) * 20, 0);
			}
            int baseLength = 0;
			// Extra title lines push the following rows down by 25 points each, e.g. 3 lines give
			// 50.
			if (num > 1) baseLength = (num - 1) * 25;//多行时每多一行增加25偏移值

			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
			// This heading uses a fixed y of 620, so unlike the rows below it does not move with
			// baseLength.
			cb.ShowTextAligned(Element.ALIGN_CENTER, "工程造价", pdfGenerate.GetPageSize().Width / 2 + 18, 620, 0);

            int preintv = 14;

			// With a one-line title the first row sits at 690; with three lines, 800 - 50 - 110 =
			// 640.
			curheight = curheight - baseLength - 110;

			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目名称：", pdfGenerate.GetPageSize().Left + 35, curheight, 0);
            text = strMC;
            smalllinenum = 25;
            // Values over 150 characters switch to 10 point with more characters per line; the
            // 10-point font stays active through WriteMultirow and is replaced before the next
            // label.
            if (text.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                smalllinenum = 40;
                preintv = 14;
            }

            WriteMultirow(cb, text, smalllinenum, pdfGenerate.GetPageSize().Left + 100, curheight, preintv);
			cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "共            页", pdfGenerate.GetPageSize().Left + 500, curheight, 0);
			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
			// Rows then step down 100, 50, 120, 30, 120 and 50 points, e.g. 590, 540, 420, 390,
			// 270 and 220 for a one-line title.
			curheight -= 100;
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "建设单位（章）：", pdfGenerate.GetPageSize().Left + 35, curheight, 0);
            text = strXM;
            smalllinenum = 25;
            if (text.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                smalllinenum = 39;
                preintv = 14;
            }
            WriteMultirow(cb, text, smalllinenum, pdfGenerate.GetPageSize().Left + 110, curheight, preintv);
			cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "第          页", pdfGenerate.GetPageSize().Left + 500, curheight, 0);
			
			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
			curheight -= 50;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目总承包单位（章）：", pdfGenerate.GetPageSize().Left + 35, curheight, 0);
			cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "第          页", pdfGenerate.GetPageSize().Left + 500, curheight, 0);
			
			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
			curheight -= 120;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程监理单位（章）：", pdfGenerate.GetPageSize().Left + 35, curheight, 0);
            text = strBH;
            smalllinenum = 25;
            if (text.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                smalllinenum = 33;
                preintv = 14;
            }
            WriteMultirow(cb, text, smalllinenum, pdfGenerate.GetPageSize().Left + 170, curheight, preintv);
			cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "第          页", pdfGenerate.GetPageSize().Left + 500, curheight, 0);
			
			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
			curheight -= 30;
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询单位（章）：", pdfGenerate.GetPageSize().Left + 35, curheight, 0);
			cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "第        页", pdfGenerate.GetPageSize().Left + 450, curheight, 0);
			
			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
			curheight -= 120;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 人：", pdfGenerate.GetPageSize().Left + 35, curheight, 0);
            text = strSJR;
            smalllinenum = 25;
            if (text.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                smalllinenum = 36;
                preintv = 14;
            }
            WriteMultirow(cb, text, smalllinenum, pdfGenerate.GetPageSize().Left + 90, curheight, preintv);
			cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "第        页", pdfGenerate.GetPageSize().Left + 450, curheight, 0);

			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
			curheight -= 50;
			string text2 = strZyShenPF;

			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程造价软件版本号：", pdfGenerate.GetPageSize().Left + 35, curheight, 0);
			// The value is raised 2 points, like the wrapped values, so it lines up with the label
			// text.
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text2, pdfGenerate.GetPageSize().Left + 200, curheight + 2, 0);

			cb.EndText();
		}

        /// <summary>
        /// 当字数较多，自动换行
        /// </summary>
        /// <param name="cb"></param>
        /// <param name="strTemp"></param>
        /// <param name="num"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="lineheight">行距</param>
        public static void WriteMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            // Uses the same ceiling division as the title, so num must be positive; an empty
            // string gives 0 iterations.
            int times = (strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1);
            for (int i = 0; i < times; i++)
            {
                string cutText = "";
                if (i == times - 1)
                {
                    cutText = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                    //裁剪字符串 如果剩余小于num就按余数裁剪
                }
                else
                {
                    cutText = strTemp.Substring(i * num, num);
                }
                // Chunks are stacked upward so the last one sits at the label's baseline, e.g. 60
                // characters with num 25 give chunks at y+30, y+16 and y+2 for lineheight 14.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, cutText, x, y + 2 + lineheight * (times - i - 1), 0);
            }
        }
	}
}
