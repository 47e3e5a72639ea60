/*
 * Builds one report chapter in a PDF from values in a cached XML document: a centered heading, a
 * line holding a time value, and a four-column table. php5 reads nodes through GlobalCache, calls
 * php5_init_gongi for the header row, php5_add_content once per item node, and php5_add_ghlast for
 * five summary rows whose amounts come from the item total and attributes of one summary node. All
 * output goes through the shared PDFGenerate object, and its font is set before each group of
 * cells, so the calls run in that order.
 */
using System;
using Alvorio.ZTB.Core;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.xml;
using iTextSharp.text.pdf;
using ElvaLio;

namespace AntiSkid
{
    class php5tableTemplate
    {
        /// <summary>
        /// Sets a bold 9-point font, creates a four-column table with widths 1, 2, 5 and 2, fills
        /// row 0 with four header texts through pdfGen, and returns the table.
        /// </summary>
        private static PdfPTable php5_init_gongi(PDFGenerate pdfGen)
        {
            PdfPTable tb;
            pdfGen.SetFont(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(1714), 9, Font.BOLD); //set font in pdf
            float[] tblwidth = { 1, 2, 5, 2 };
            tb = pdfGen.CreatePDFTable(4, tblwidth);
            pdfGen.AddToCell2(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(1722), 0, 0, 1, 1, 1);
            pdfGen.AddToCell2(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(65720), 0, 1, 1, 1, 1);
            pdfGen.AddToCell2(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(65728), 0, 2, 1, 1, 1);
            pdfGen.AddToCell2(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(1882), 0, 3, 1, 1, 1);
            return tb;
        }

        /// <summary>
        /// Writes one item row: the sequence number in column 0, s2 in column 1, s1 in the widest
        /// column 2 and s3 in column 3. The s1 and s2 arguments land in reverse order, which is why
        /// php5 passes the title as s1. The amount is formatted with double.ToString, which uses
        /// the current culture.
        /// </summary>
        private static void php5_add_content(PDFGenerate pdfGen, int i, int rowindex, string s1, string s2, double s3)
        {
            pdfGen.SetFont(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(1714), 9);
            pdfGen.AddToCell2(i.ToString(), rowindex, 0, 1, 1, 1, 1);
            pdfGen.AddToCell2(s2, rowindex, 1, 1, 1, 0, 1);
            pdfGen.AddToCell2(s1, rowindex, 2, 1, 1, 0, 1);
            pdfGen.AddToCell2(s3.ToString(), rowindex, 3, 1, 1, 2, 1);
        }
        /// <summary>
        /// Writes a summary row with only three cells. Column 2 gets no cell, and the label cell at
        /// column 1 passes 2 where item cells pass 1.
        /// </summary>
        private static void php5_add_ghlast(PDFGenerate pdfGen, int i, int rowindex, string s1, double s2)
        {
            pdfGen.SetFont(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(1714), 9);
            pdfGen.AddToCell2(i.ToString(), rowindex, 0, 1, 1, 1, 1);
            pdfGen.AddToCell2(s1, rowindex, 1, 1, 2, 1, 1);
            pdfGen.AddToCell2(s2.ToString(), rowindex, 3, 1, 1, 2, 1);
        }
        public static void php5(PDFGenerate pdfGen, GlobalCache tobj)
        {
            string title = "";
            string second = "";
            string third = "";
            // i is the printed sequence number and keeps counting across item and summary rows.
            // rowindex is the row argument for the cell helpers and starts at 1 because row 0
            // holds the header.
            int i = 1;
            int rowindex = 1;
            double newval = 0.0;
            double newTotalval = 0.0;
            string timecontent = "";
            // Both reads take index 0 and the named attribute directly, so a missing node or
            // attribute throws before anything is written to the PDF.
            XmlNodeList wenjianName = tobj.ReadNodes(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(8));
            timecontent = wenjianName[0].Attributes[San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(65740)].Value;
            XmlNodeList quotedelement = tobj.ReadNodes(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(65754));
            string chaptertitle = quotedelement[0].Attributes[San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(8944)].Value;
            Chapter ch_heji = pdfGen.CreateChapter(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(65790));
            pdfGen.SetFont(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(2536), 16, Font.BOLD);
            pdfGen.AddInChapter(pdfGen.CreateParagraph(Element.ALIGN_CENTER, San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(65790)), ch_heji);
            pdfGen.SetFont(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(2536), 12, Font.BOLD);
            // The font is switched between creating the bold phrase and the chunk holding the time
            // value. The chunk is then appended to the phrase, and the result is added to the
            // chapter.
            Phrase p = pdfGen.CreatePhrase(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(1786));
            pdfGen.SetFont(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(65808), 12);
            Chunk c = pdfGen.CreateChunk(timecontent);
            pdfGen.AddInChapter(pdfGen.AddChunk(p, c), ch_heji);

            PdfPTable tb = php5_init_gongi(pdfGen);
            pdfGen.SetFont(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(1714), 9);
            XmlNodeList node = tobj.ReadNodes(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(65816));
            // Each node must be an element, because foreach casts it to XmlElement. An empty
            // amount attribute is replaced by a fallback string before double.Parse runs. Parse
            // uses the current culture, and any other non-numeric text throws FormatException.
            foreach (XmlElement element in node)
            {
                title = element.GetAttribute(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(65866));
                second = element.GetAttribute(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(65878));
                newval = double.Parse(element.GetAttribute(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(1922)) == "" ? San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(2836) : element.GetAttribute(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(1922)));
                if (rowindex == 1)
                    third = San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(65886) + second + San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(65892);
                newTotalval += newval;

                php5_add_content(pdfGen, i, rowindex, title, second, newval);
                i++;
            }
            XmlNode nodeghxiao = tobj.ReadNode(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(65754));
            // The same empty-attribute fallback is applied to the summary node's four numbers. The
            // node is cast with as, so a node that is not an element gives null and the
            // GetAttribute call throws.
            double gongdis = double.Parse((nodeghxiao as XmlElement).GetAttribute(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(8944)) == "" ? San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(2836) : (nodeghxiao as XmlElement).GetAttribute(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(8944)));
            double gongdisPercent = double.Parse((nodeghxiao as XmlElement).GetAttribute(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(65898)) == "" ? San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(2836) : (nodeghxiao as XmlElement).GetAttribute(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(65898)));
            double gongdispay = double.Parse((nodeghxiao as XmlElement).GetAttribute(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(65912)) == "" ? San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(2836) : (nodeghxiao as XmlElement).GetAttribute(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(65912)));
            double gongCount = double.Parse((nodeghxiao as XmlElement).GetAttribute(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(65922)) == "" ? San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(2836) : (nodeghxiao as XmlElement).GetAttribute(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(65922)));
            // second still holds the value from the last item read. With no items, both second and
            // third are still empty here.
            third = third + San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(65938) + second + San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(65946);

            // The first summary row shows the items total plus gongdispay; items 200 and 300 with
            // gongdispay 20 give 520. i already points past the last item, so the summary
            // numbering follows the items.
            php5_add_ghlast(pdfGen, i, rowindex, third, newTotalval + gongdispay);
            rowindex++;
            i++;
            // This row shows gongdisPercent unchanged. The next row subtracts it from the same
            // sum, so 520 minus 20 gives 500.
            php5_add_ghlast(pdfGen, i, rowindex, San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(65956), gongdisPercent);
            rowindex++;
            i++;
            php5_add_ghlast(pdfGen, i, rowindex, San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(66014), newTotalval + gongdispay - gongdisPercent);
            rowindex++;
            i++;
            // The label embeds i - 1, the sequence number of the row just before this one. The
            // amount is (items total + fee - discount) * count / 100; with items 1000, fee 50,
            // discount 30 and count 5 it is 1020 * 5 / 100 = 51.
            php5_add_ghlast(pdfGen, i, rowindex, San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(66082) + (i - 1).ToString() + San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(66094) + (nodeghxiao as XmlElement).GetAttribute(San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(65922)) + San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(66108), (newTotalval + gongdispay - gongdisPercent) * gongCount / 100);
            rowindex++;
            i++;
            // Uses the summary amount parsed above, so a decimal or empty attribute is accepted.
            php5_add_ghlast(pdfGen, i, rowindex, San2jqrSHLhG0DH5YI.pZvWFg9OZt9et9yOIw.zSwbnENB4y(66142), gongdis);
            // The table is added to the chapter only after all rows are written. The chapter
            // itself is then passed to AddInChapter with true as the last step.
            pdfGen.AddInChapter(tb, ch_heji);
            pdfGen.AddInChapter(ch_heji, true);
        }
    }

}
