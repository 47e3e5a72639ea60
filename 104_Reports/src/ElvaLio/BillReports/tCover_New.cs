/*
 * Draws the cover page at fixed coordinates on the writer's direct content instead of through
 * tables. WriteCover opens a 封面 chapter, reads the JingJiBiao root, and prints the project name,
 * the bracketed Xmqzzh value, the volume line, the preparer and checker lines and the date. As a
 * side effect it copies Tbr and Xmmc into globalCache. All text is drawn inside one
 * BeginText/EndText block, and writeMultirow does not open a block of its own, so it has to be
 * called within one.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace ElvaLio.BillReports
{
    class tCover_New
    {
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //创建section
            Chapter chap = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(chap, true);
            // Reads through ReadNode, not ReadNode_Temp as the other sheets do; a null result
            // makes the first GetAttribute below throw.
            XmlNode node = globalCache.ReadNode("/JingJiBiao");
            XmlElement _node = (XmlElement)node;
            globalCache.strTBDW = _node.GetAttribute("Tbr");
            globalCache.strXMMC = _node.GetAttribute("Xmmc");

            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            // iTextSharp needs a font set inside the text block before ShowTextAligned is called.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);

            //写封面：项目名称，每行35个字
            string temp = _node.GetAttribute("Xmmc") + "公路清单";
            int num = 35;
            // Ceiling of Length / 35: a 40-character title gives 2 lines, 70 gives 2 and 71 gives
            // 3. The appended suffix keeps the text at four or more characters, so at least one
            // line is drawn.
            int length = temp.Length % num == 0 ? temp.Length / num : temp.Length / num + 1;
            int row = 0;
            for (; row < length; row++)
            {
                string s = "";
                if (row == length - 1)
                {
                    // The last piece takes the remainder, or a full 35 when the length divides
                    // evenly: for 40 characters this is Substring(35, 5).
                    s = temp.Substring(row * num, temp.Length % num != 0 ? temp.Length % num : num);
                }
                else
                {
                    s = temp.Substring(row * num, num);
                }
                // Each title line sits 20 units below the one before it.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, s, pdfGenerate.GetPageSize().Width / 2 + 14, 762 - row * 20, 0);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            temp = "(" + _node.GetAttribute("Xmqzzh") + ")";
            // After the loop, row equals the number of title lines, so this and every later y
            // moves down 20 per line; with a two-line title this line is placed at 610 − 40 = 570.
            writeMultirow(cb, temp, 29, pdfGenerate.GetPageSize().Width / 2 + 18, 610 - row * 20, "");

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "第  册   共  册", pdfGenerate.GetPageSize().Width / 2 - 50, 595 - row * 20, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制: __________________________________________________", 70, 430 - row * 20, 0);
            temp = _node.GetAttribute("Bzr");
            // "left" gives left alignment and any other value centres the text. A missing Bzr
            // comes back as "" and draws nothing.
            writeMultirow(cb, temp, 29, 125, 430 - row * 20, "left");

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复核: __________________________________________________", 70, 260 - row * 20, 0);
            temp = _node.GetAttribute("Fhr");
            writeMultirow(cb, temp, 29, 125, 260 - row * 20, "left");

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(编制人单位)", pdfGenerate.GetPageSize().Width / 2 + 18, 230 - row * 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, _node.GetAttribute("Bzrq"), pdfGenerate.GetPageSize().Width / 2 + 22, 200 - row * 20, 0);
            cb.EndText();
        }

        /// <summary>
        /// 将文本写入PDF文件，y轴叠加
        /// </summary>
        /// <param name="cb"></param>
        /// <param name="strTemp"></param>
        /// <param name="num"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, string position)
        {
            // Uses the same ceiling split as the title loop, with num characters per line; an
            // empty string gives 0 lines and draws nothing, and a null string throws.
            int length = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < length; i++)
            {
                string s = "";
                if (i == length - 1)
                {
                    s = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    s = strTemp.Substring(i * num, num);
                }
                // Lines stack upward so that the last one sits at y + 2. For 60 characters with
                // num 29, the pieces of 29, 29 and 2 land at y + 38, y + 20 and y + 2. The values
                // 0 and 1 are iTextSharp's ALIGN_LEFT and ALIGN_CENTER.
                cb.ShowTextAligned(position == "left" ? 0 : 1, s, x, y + 2 + 18 * (length - i - 1), 0);
            }
        }
    }
}
