/*
 * Writes a PDF detail section: a title, a lead-in holding s.strDwgcMC, and a four-column table
 * built from elements selected out of s.doc_temp. A single pass over the main list uses each
 * element's attribute 6364 for two jobs: appending the element's name to the running text zysmc,
 * and choosing which rows it produces. Some values pull extra rows from list_xm or list_htgg.
 * Value 1040 prints zysmc itself, so document order decides what that row lists.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.Data;

namespace PdfDetailReports
{
    class DetailListPdf
    {
        /// <summary>
        /// The widths 1, 5, 2, 2 total 10, so read as relative weights the second column gets half
        /// the width. HeaderRows = 1 repeats the header row on each page.
        /// </summary>
        private static PdfPTable CreateDetailTable(PDFGenerate o)
        {

            float[] w = new float[4] { 1, 5, 2, 2 };
            PdfPTable table = o.CreatePDFTable(4, w);

            table.HeaderRows = 1;
            o.SetFont(StringTable.ResourceStrings.GetString(320), 9f);

            o.AddToCell2(StringTable.ResourceStrings.GetString(328));
            o.AddToCell2(StringTable.ResourceStrings.GetString(98298));
            o.AddToCell2(StringTable.ResourceStrings.GetString(626));
            o.AddToCell2(StringTable.ResourceStrings.GetString(98310));
            return table;
        }



/// <summary>
/// s.chap, s.doc_temp and s.strDwgcMC must be set before the call. list_xm and list_htgg are
/// selected once and their rows are repeated under every element with the matching value.
/// </summary>
public static  void WriteDetailSection(PDFGenerate o, ElvaLio.GlobalCache s)
        {

            Section se = o.CreateSection(StringTable.ResourceStrings.GetString(157118), 1, s.chap);
            // The font is set to 18f, style 1 for the title, then back to 9f for the lead-in and
            // the table.
            o.SetFont(StringTable.ResourceStrings.GetString(320), 18f, 1);
            o.AddInSection(o.CreateParagraph(1, StringTable.ResourceStrings.GetString(115616)), se);
            o.SetFont(StringTable.ResourceStrings.GetString(320), 9f);

            Phrase pare = o.CreatePhrase(StringTable.ResourceStrings.GetString(524));
            Chunk zys = o.CreateChunk(s.strDwgcMC);
            o.AddInSection(o.AddChunk(pare, zys), se);

            PdfPTable table = CreateDetailTable(o);
            XmlNodeList zys_list = s.doc_temp.SelectNodes(StringTable.ResourceStrings.GetString(154608));
            XmlNodeList list_htgg = s.doc_temp.SelectNodes(StringTable.ResourceStrings.GetString(6324));
            XmlNodeList list_xm = s.doc_temp.SelectNodes(StringTable.ResourceStrings.GetString(11582));
            string zysmc = StringTable.ResourceStrings.GetString(157154);
            foreach (XmlNode node_tmp in zys_list)
            {
                // Throws InvalidCastException if the XPath selects a node that is not an element.
                XmlElement ele_tmp = (XmlElement)node_tmp;
                // A name is added to zysmc unless attribute 6364 contains resource 5328 or equals
                // 1040 or 1160. Value 984 is followed by separator 157172, and any other value by
                // 157190.
                if (!(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(6364)).Contains(StringTable.ResourceStrings.GetString(5328)) || ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(6364)) == StringTable.ResourceStrings.GetString(1040) || ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(6364)) == StringTable.ResourceStrings.GetString(1160)))
                {
                    if (ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(6364)) == StringTable.ResourceStrings.GetString(984))
                        zysmc = zysmc + ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(1882)) + StringTable.ResourceStrings.GetString(157172);
                    else
                        zysmc = zysmc + ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(1882)) + StringTable.ResourceStrings.GetString(157190);
                }
                // This row filter differs from the name filter above, so an element can add a name
                // without a row, or a row without a name.
                if (!(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(6364)) == StringTable.ResourceStrings.GetString(5258) || ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(6364)) == StringTable.ResourceStrings.GetString(154666) || ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(6364)) == StringTable.ResourceStrings.GetString(157196)))
                {
                    // Value 802 gives the element's own row, then one row per list_xm element.
                    // Each of those rows is named by joining the parent's and the child's
                    // attribute 1882 with resource 5328. With no list_xm elements, only the parent
                    // row appears.
                    if (ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(6364)) == StringTable.ResourceStrings.GetString(802))
                    {
                        o.AddToCell2(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(1882)));
                        o.AddToCell2(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(1902)), 0, StringTable.ResourceStrings.GetString(1928), 1, 1);
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(7070))), 1, 1);
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(5686))), 1, 1);
                        if (list_xm != null && list_xm.Count > 0)
                        {
                            foreach (XmlNode node_tmp2 in list_xm)
                            {
                                XmlElement ele_tmp2 = (XmlElement)node_tmp2;
                                o.AddToCell2(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(1882)) + StringTable.ResourceStrings.GetString(5328) + ele_tmp2.GetAttribute(StringTable.ResourceStrings.GetString(1882)));
                                o.AddToCell2(ele_tmp2.GetAttribute(StringTable.ResourceStrings.GetString(1902)), 0, StringTable.ResourceStrings.GetString(1928), 1, 1);
                                o.AddToCell2_Right(PDFGenerate.ConvertJE(ele_tmp2.GetAttribute(StringTable.ResourceStrings.GetString(7070))), 1, 1);
                                o.AddToCell2_Right(PDFGenerate.ConvertJE(ele_tmp2.GetAttribute(StringTable.ResourceStrings.GetString(5686))), 1, 1);
                            }
                        }

                    }
                    else if (ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(6364)) == StringTable.ResourceStrings.GetString(938))
                    {

                        // Value 938 gives the element's own row, then a row with an empty first
                        // cell for each list_htgg element whose attribute 6364 contains resource
                        // 5328.
                        o.AddToCell2(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(1882)));
                        o.AddToCell2(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(1902)), 0, StringTable.ResourceStrings.GetString(1928), 1, 1);
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(7070))), 1, 1);
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(5686))), 1, 1);
                        if (list_htgg != null && list_htgg.Count > 0)
                        {
                            foreach (XmlNode node_tmp2 in list_htgg)
                            {
                                XmlElement ele_tmp2 = (XmlElement)node_tmp2;
                                if (ele_tmp2.GetAttribute(StringTable.ResourceStrings.GetString(6364)).Contains(StringTable.ResourceStrings.GetString(5328)))
                                {
                                    o.AddToCell2("");
                                    o.AddToCell2(ele_tmp2.GetAttribute(StringTable.ResourceStrings.GetString(1902)), 0, StringTable.ResourceStrings.GetString(1928), 1, 1);
                                    o.AddToCell2_Right(PDFGenerate.ConvertJE(ele_tmp2.GetAttribute(StringTable.ResourceStrings.GetString(7070))), 1, 1);
                                    o.AddToCell2_Right(PDFGenerate.ConvertJE(ele_tmp2.GetAttribute(StringTable.ResourceStrings.GetString(5686))), 1, 1);
                                }
                            }
                        }
                    }
                    else if (ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(6364)) == StringTable.ResourceStrings.GetString(1040))
                    {
                        // Value 1040 makes only three cell calls, the first with 1, 2 instead of
                        // 1, 1, and that cell shows zysmc minus its last character. zysmc holds
                        // names only from elements earlier in document order. Substring throws
                        // ArgumentOutOfRangeException if zysmc is empty.
                        o.AddToCell2(zysmc.Substring(0, zysmc.Length - 1), 1, 2);
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(7070))), 1, 1);
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(5686))), 1, 1);
                    }
                    else
                    {
                        // Any other value that passes the row filter gets one plain four-cell row.
                        o.AddToCell2(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(1882)));
                        o.AddToCell2(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(1902)), 0, StringTable.ResourceStrings.GetString(1928), 1, 1);
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(7070))), 1, 1);
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(ele_tmp.GetAttribute(StringTable.ResourceStrings.GetString(5686))), 1, 1);

                    }
                }
            }

            // The table is added after the loop, once all rows exist, and NewSectionPage then runs
            // on the finished section.
            o.AddInSection(table, se);
            o.NewSectionPage(se);
        }
}
}
