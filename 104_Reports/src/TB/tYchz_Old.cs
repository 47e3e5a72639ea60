/*
 * Builds the bill summary chapter as a PDF: a title, a project-name line, then a four-column table
 * of numbered rows. Values are read from the XML cached in globalCache. The detail rows come from
 * each Qdhzmx element under Qdhz, and their Je amounts are summed. Five numbered totals rows
 * follow, mixing that sum with attributes read from the Qdhz element itself. Cells are written
 * through pdfGenerate calls in strict row order after the table is created. The table is attached
 * to the chapter only once every row is in.
 */
namespace TB
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using System;
    using System.Xml;

    internal class tYchz_Old
    {
        /// <summary>
        /// Sets the bold 9pt font before any header cell is written, and creates the four-column
        /// table that the following AddToCell2 calls fill in order, one cell per column.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9f, 1);
            float[] widths = new float[] { 1f, 2f, 5f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(4, widths);
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("章次");
            pdfGenerate.AddToCell2("科目名称");
            pdfGenerate.AddToCell2("金额(元)");
            return table;
        }

        public static void WriteYchz(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            string xmBH = "";
            XmlNodeList xmNodes = globalCache.ReadNodes("/JingJiBiao");
            // Both reads index [0] and read the attribute value directly, so the XML needs at
            // least one JingJiBiao and one Qdhz node carrying these attributes.
            xmBH = xmNodes[0].Attributes["Htdmc"].Value;
            XmlNodeList nodeList = globalCache.ReadNodes("/JingJiBiao/Qdhz");
            string strTBZJ = nodeList[0].Attributes["Tbzj"].Value;
            Chapter chapter = pdfGenerate.CreateChapter("工程清单汇总表");
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "工程清单汇总表"), chapter);
            pdfGenerate.SetFont("宋体", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(xmBH);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter);
            PdfPTable table = TableHeader(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9f);
            XmlNodeList list = globalCache.ReadNodes("/JingJiBiao/Qdhz");
            decimal tbzj = 0M;
            decimal qdhzhj = 0M;
            decimal zdjefl = 0M;
            decimal zdjef = 0M;
            decimal zgjhj = 0M;
            decimal jrg = 0M;
            // Each pass overwrites the totals, so when several Qdhz elements exist the last one's
            // values are used. GetAttribute returns "" for both a missing and an empty attribute,
            // and either case is turned into "0" before conversion.
            foreach (XmlElement element in list)
            {
                tbzj = Convert.ToDecimal((element.GetAttribute("Tbzj") == "") ? "0" : element.GetAttribute("Tbzj"));
                qdhzhj = Convert.ToDecimal((element.GetAttribute("Qdhzhj") == "") ? "0" : element.GetAttribute("Qdhzhj"));
                zdjefl = Convert.ToDecimal((element.GetAttribute("Zdjefl") == "") ? "0" : element.GetAttribute("Zdjefl"));
                zdjef = Convert.ToDecimal((element.GetAttribute("Zdjef") == "") ? "0" : element.GetAttribute("Zdjef"));
                zgjhj = Convert.ToDecimal((element.GetAttribute("Zgjhj") == "") ? "0" : element.GetAttribute("Zgjhj"));
                jrg = Convert.ToDecimal((element.GetAttribute("Jrg") == "") ? "0" : element.GetAttribute("Jrg"));
            }
            XmlNodeList ndFlGcList = globalCache.ReadNodes("/JingJiBiao/Qdhz/Qdhzmx");
            int index = 1;
            string zcEnd = "";
            string zcStart = "";
            decimal qdhzTotalAmount = 0M;
            // Writes one row per Qdhzmx. The sequence number starts at 1 here and keeps counting
            // through the totals rows below.
            foreach (XmlElement element2 in ndFlGcList)
            {
                pdfGenerate.AddToCell2(index.ToString());
                pdfGenerate.AddToCell2(element2.GetAttribute("Zc"));
                // The first row's chapter code is kept as the start of the range and each row
                // overwrites the end, so rows with Zc 100, 200 and 300 give "第100--300清单合计". With
                // no rows, both stay "".
                if (index == 1)
                {
                    zcStart = Convert.ToString((element2.GetAttribute("Zc") == "") ? "0" : element2.GetAttribute("Zc"));
                }
                zcEnd = Convert.ToString((element2.GetAttribute("Zc") == "") ? "0" : element2.GetAttribute("Zc"));
                pdfGenerate.AddToCell2_Left(element2.GetAttribute("Kmmc"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute("Je")), 1, 1);
                qdhzTotalAmount += Convert.ToDecimal((element2.GetAttribute("Je") == "") ? "0" : element2.GetAttribute("Je"));
                index++;
            }
            // Each totals row makes three cell calls against four columns, so the label call with
            // 1, 2 has to take two columns to keep the rows aligned.
            pdfGenerate.AddToCell2((index++).ToString());
            pdfGenerate.AddToCell2("第" + zcStart + "--" + zcEnd + "清单合计", 1, 2);
            decimal num11 = Math.Round(qdhzTotalAmount, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(num11.ToString()), 1, 1);
            pdfGenerate.AddToCell2((index++).ToString());
            pdfGenerate.AddToCell2("已包含在清单合计中的材料、工程设备、专业工程暂估价合计", 1, 2);
            decimal num12 = Math.Round(zdjef, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(num12.ToString()), 1, 1);
            pdfGenerate.AddToCell2((index++).ToString());
            // The "8—9=10" in the label is fixed text, while the printed row numbers come from
            // index. With seven detail rows, the previous two rows and this one are numbered 8, 9
            // and 10.
            pdfGenerate.AddToCell2("清单合计减去材料、工程设备、专业工程暂估价合计（即8—9=10）", 1, 2);
            decimal num13 = Math.Round(qdhzTotalAmount - zdjef, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(num13.ToString()), 1, 1);
            pdfGenerate.AddToCell2((index++).ToString());
            // index has already moved past this row, so index - 2 names the previous row. With
            // seven detail rows this row is 11 and the label cites row 10.
            pdfGenerate.AddToCell2("按上项(" + ((index - 2)).ToString() + ")金额的（" + zdjefl + "%）作为不可预见因素的暂列金额", 1, 2);
            // The contingency amount is the rate taken as a percentage of the total minus the
            // provisional sums. For example, total 1000, provisional 200 and rate 5 give 800 × 5 /
            // 100 = 40.00.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((((qdhzTotalAmount - zdjef) * zdjefl) / 100M), 2).ToString()), 1, 1);
            pdfGenerate.AddToCell2((index++).ToString());
            pdfGenerate.AddToCell2("投标价", 1, 2);
            // The bid price is taken from the Tbzj attribute as it stands and is not computed from
            // the rows above.
            decimal num15 = Math.Round(tbzj, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(num15.ToString()), 1, 1);
            pdfGenerate.AddInChapter(table, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }
    }
}
