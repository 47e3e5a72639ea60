/*
 * Builds one section of a PDF report: a heading, a line built from two cache values, and an
 * eleven-column table of XML records. WriteFbrCl is the entry point. It calls CreateTable for the
 * header row, then reads nodes from globalCache.doc_temp and groups them by one attribute. It
 * writes only two of those groups, each followed by a subtotal row, and then a grand total row.
 * Every cell goes through the same PDFGenerate instance with eleven cells per row, and the table
 * is added to the section only after the last row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using Alvorio.ZTB.Core.SystemFrame.Interface;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using Alvorio.ZTB.Core.Utility;
using Alvorio.PingBiao.QingBiao;

namespace ZB
{
    /// <summary>
    /// 复核报告
    /// </summary>
    public class FBR_New_12
    {

        /// <summary>
        /// 复核报告（材料）表
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate o, PdfWriterDialog.GlobalCache x)
        {
            // Sets the header font at 9 points with an extra style argument of 1. WriteFbrCl later
            // sets the same font and size without that argument before the body rows.
            o.SetFont(Resources.StringLookup.GetString(2170), 9f, 1);
            // Relative column widths sum to 22, so the second column gets 4/22 of the table width,
            // the first and fourth 1/22 each, and the rest 2/22 each. The array length must stay
            // equal to the column count passed to CreatePDFTable.
            float[] array = new float[11] {
				1,
				4,
				2,
				1,
				2,
				2,
				2,
				2,
				2,
				2,
				2
			};
            PdfPTable pdfPTable = o.CreatePDFTable(11, array);
            // Marks the first row as a header row, so iTextSharp repeats it at the top of each
            // page the table spans.
            pdfPTable.HeaderRows = 1;
            // Eleven header cells, one per column. Every heading, record, subtotal and total row
            // in WriteFbrCl also writes exactly eleven cells. Adding or removing a column means
            // changing all of those rows together with the widths array.
            o.AddToCell2((Resources.StringLookup.GetString(2178)));
            o.AddToCell2(((Resources.StringLookup.GetString(69364))));
            o.AddToCell2(((Resources.StringLookup.GetString(69376))));
            o.AddToCell2(((Resources.StringLookup.GetString(4204))));
            o.AddToCell2(((Resources.StringLookup.GetString(4212))));
            o.AddToCell2(((Resources.StringLookup.GetString(69390))));
            o.AddToCell2(((Resources.StringLookup.GetString(69406))));
            o.AddToCell2(((Resources.StringLookup.GetString(69422))));
            o.AddToCell2(((Resources.StringLookup.GetString(69436))));
            o.AddToCell2(((Resources.StringLookup.GetString(69450))));
            o.AddToCell2(((Resources.StringLookup.GetString(4440))));
            return pdfPTable;
        }

        /// <summary>
        /// Writes the whole section. It needs globalCache.doc_temp to be non-null, because
        /// SelectNodes is called on it directly. It also uses globalCache.chap and the two strDwgc
        /// strings.
        /// </summary>
        public static void WriteFbrCl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Section newChapter = null;
            // Creates the section under globalCache.chap. The same looked-up string is also used
            // for the 18-point title paragraph added next.
            newChapter = (pdfGenerate.CreateSection(((Resources.StringLookup.GetString(19836))), 1, globalCache.chap));
            pdfGenerate.SetFont(((Resources.StringLookup.GetString(2170))), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ((Resources.StringLookup.GetString(19836)))), newChapter);
            pdfGenerate.SetFont(((Resources.StringLookup.GetString(2170))), 9f);
            iTextSharp.text.Phrase phrase = null;
            phrase = pdfGenerate.CreatePhrase(((Resources.StringLookup.GetString(2300))));
            // Joins strDwgcMC and strDwgcBH with one looked-up separator between them and another
            // after them. The result is appended to the preceding phrase as one line.
            iTextSharp.text.Chunk chunk101 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + (Resources.StringLookup.GetString(2314)) + globalCache.strDwgcBH + (Resources.StringLookup.GetString(2320))); ;
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk101), newChapter);

            iTextSharp.text.pdf.PdfPTable table = null;
            // The table is created before any rows are written, so its header row comes first.
            table = CreateTable(pdfGenerate, globalCache);

            // Resets the font after CreateTable, so body cells use the 9-point setting without the
            // header's style argument.
            pdfGenerate.SetFont(((Resources.StringLookup.GetString(2170))), 9f);
            XmlNodeList xmlNodeList_clyq = null;
            XmlElement xmlElement_clyq = null;
            // Collects the records from the cached XML document with a looked-up XPath. Each node
            // is cast to XmlElement below.
            xmlNodeList_clyq = globalCache.doc_temp.SelectNodes((Resources.StringLookup.GetString(69464)));
            // Groups the records by one attribute value and keeps document order within each list.
            // GetAttribute returns an empty string when the attribute is absent, so those records
            // share the empty key.
            Dictionary<string, List<XmlNode>> dic = new Dictionary<string, List<XmlNode>>();
            foreach (XmlNode n in xmlNodeList_clyq)
            {
                xmlElement_clyq = (XmlElement)n;
                if (!dic.ContainsKey(xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(4484)))))
                    dic.Add(xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(4484))), new List<XmlNode>());
                dic[xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(4484)))].Add(n);
            }
            // Running grand total built from the unrounded group sums. It is rounded only once, in
            // the total row.
            decimal s = 0;
            // Dictionary keys are unique, so this loop prints at most one group. Scanning the keys
            // here and again below fixes the output order: this group first, the second group
            // after it, whatever their order in the XML. Records under any other key are not
            // printed at all.
            foreach (string k in dic.Keys)
            {
                if (k == Resources.StringLookup.GetString(2730))
                {
                    int index = 1;

                    decimal sum = 0;
                    // Group heading row: the key in column 1, a left-aligned label in column 2,
                    // and nine empty cells.
                    pdfGenerate.AddToCell2((Resources.StringLookup.GetString(2730)));
                    pdfGenerate.AddToCell2_Left(((Resources.StringLookup.GetString(67276))), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // One eleven-cell row per record. It has four text cells, then three
                    // right-aligned amounts formatted by ConvertJE, then four more text cells.
                    foreach (XmlNode n in dic[k])
                    {
                        xmlElement_clyq = (XmlElement)n;
                        pdfGenerate.AddToCell2((xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(2736)))));
                        pdfGenerate.AddToCell2_Left((xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(2744)))), 1, 1);
                        pdfGenerate.AddToCell2((xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(8772)))));
                        pdfGenerate.AddToCell2((xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(4246)))));
                        //numbers
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(2372)))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(4254)))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(4262)))), 1, 1);
                        // Only the third amount, in column 7, is summed. An empty attribute is
                        // replaced by a looked-up default before Convert.ToDecimal, which parses
                        // with the current culture. Any other non-numeric text throws a
                        // FormatException and stops the whole section.
                        sum += Convert.ToDecimal(xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(4262))) == "" ? ((Resources.StringLookup.GetString(2380))) : xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(4262))));
                        pdfGenerate.AddToCell2((xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(14404)))));
                        pdfGenerate.AddToCell2((xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(14428)))));
                        pdfGenerate.AddToCell2((xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(14452)))));
                        pdfGenerate.AddToCell2((xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(5122)))));
                        index++;
                    }
                    // Subtotal row: the label goes in column 2 and the rounded group sum in column
                    // 7, directly under the summed amounts.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2((Resources.StringLookup.GetString(67284)));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Rounds half away from zero to two places, so 12.345 shows as 12.35 and
                    // -12.345 as -12.35.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Adds the unrounded sum. For example, group sums of 1.005 and 2.005 show
                    // subtotals of 1.01 and 2.01, but the grand total is 3.010, shown as 3.01.
                    s += sum;
                }
            }
            foreach(string k in dic.Keys)
            {
                // Same layout and summing as the first group, for the second key. Any change to
                // one block must be mirrored in the other to keep the columns aligned.
                if (k == Resources.StringLookup.GetString(2648))
                {
                    int index = 1;

                    decimal sum = 0;
                    pdfGenerate.AddToCell2((Resources.StringLookup.GetString(2648)));
                    pdfGenerate.AddToCell2_Left(((Resources.StringLookup.GetString(67300))), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    foreach (XmlNode n in dic[k])
                    {
                        xmlElement_clyq = (XmlElement)n;
                        pdfGenerate.AddToCell2((xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(2736)))));
                        pdfGenerate.AddToCell2_Left((xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(2744)))), 1, 1);
                        pdfGenerate.AddToCell2((xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(8772)))));
                        pdfGenerate.AddToCell2((xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(4246)))));
                        //numbers
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(2372)))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(4254)))), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(4262)))), 1, 1);
                        sum += Convert.ToDecimal(xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(4262))) == "" ? ((Resources.StringLookup.GetString(2380))) : xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(4262))));
                        pdfGenerate.AddToCell2((xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(14404)))));
                        pdfGenerate.AddToCell2((xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(14428)))));
                        pdfGenerate.AddToCell2((xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(14452)))));
                        pdfGenerate.AddToCell2((xmlElement_clyq.GetAttribute((Resources.StringLookup.GetString(5122)))));
                        index++;
                    }
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2((Resources.StringLookup.GetString(67284)));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    s += sum;
                }
            }

            {
                // The grand total row is written even when neither group exists. In that case it
                // shows the rounded value of zero in column 7.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2(((Resources.StringLookup.GetString(3116))));
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(s, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
            }

            // The table is added to the section only after every row is written. The section is
            // then passed to NewSectionPage as the last step.
            pdfGenerate.AddInSection(table, newChapter);
            pdfGenerate.NewSectionPage(newChapter);
        }
    }
}
