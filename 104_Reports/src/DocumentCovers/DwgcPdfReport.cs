/*
 * Builds one section of a PDF report: a numbered four-column table of names and amounts taken from
 * an XML document, closed by a totals row. WriteDWGC writes the section heading lines and calls
 * CreateTable for the header row. It then walks the direct children of one selected node and
 * writes a row for each record; records with the matching element name also get rows for their
 * children and grandchildren. The font set on pdfGenerate and the order of cell calls are shared
 * state: each call writes the next cell in the current font, so rows stay aligned only while every
 * record writes exactly four cells. Two decimal totals build up during the walk and are rounded
 * into the last row before the table goes into the section.
 */
namespace DocumentCovers
{
    using Resources;
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriterDialog;
    using System;
    using System.Runtime.CompilerServices;
    using System.Xml;

    /// <summary>
    /// Holds no state of its own; every value lives in pdfGenerate, globalCache or the locals of
    /// WriteDWGC.
    /// </summary>
    public class DwgcPdfReport
    {
        /// <summary>
        /// Sets the header font (size 9, style flag 1) and creates a four-column table with
        /// relative widths 1:5:2:2, so the name column takes 5 of 10 parts, half the width. It
        /// marks the first row as the header, which iTextSharp repeats on each page, and writes the
        /// four header cells. These must be the first four cells written after CreatePDFTable for
        /// HeaderRows = 1 to cover them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont(StringTable.qaGh0bsgZP(0x30), 9f, 1);
            float[] widths = new float[] { 1f, 5f, 2f, 2f };
            PdfPTable t = pdfGenerate.CreatePDFTable(4, widths);
            t.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringTable.qaGh0bsgZP(0x38));
            pdfGenerate.AddToCell2(StringTable.qaGh0bsgZP(0x190ea));
            pdfGenerate.AddToCell2(StringTable.qaGh0bsgZP(0xbfc));
            pdfGenerate.AddToCell2(StringTable.qaGh0bsgZP(0x190f6));
            return t;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDWGC(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlDocument xmlDanWeiGCDoc)
        {
            // The section is built from the title string and globalCache.chap; the same title is
            // then written at size 18 as its first paragraph.
            Section Chap0 = pdfGenerate.CreateSection(StringTable.qaGh0bsgZP(0x1910c), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.qaGh0bsgZP(0x30), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.qaGh0bsgZP(0x1910c)), Chap0);
            // Drops back to size 9 for the body line under the heading.
            pdfGenerate.SetFont(StringTable.qaGh0bsgZP(0x30), 9f);
            Phrase p0 = pdfGenerate.CreatePhrase(StringTable.qaGh0bsgZP(0xec));
            // Combines strDwgcBH and strDwgcMC from the cache, joined and closed by fixed strings,
            // and appends them to the phrase p0 as one chunk.
            Chunk c1 = pdfGenerate.CreateChunk(globalCache.strDwgcBH + StringTable.qaGh0bsgZP(0x15e4) + globalCache.strDwgcMC + StringTable.qaGh0bsgZP(0x2792));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p0, c1), Chap0);
            PdfPTable t = CreateTable(pdfGenerate, globalCache);
            // CreateTable left the header font (style flag 1) active; resetting it here keeps the
            // body cells in plain size 9.
            pdfGenerate.SetFont(StringTable.qaGh0bsgZP(0x30), 9f);
            // Root of the walk; only its direct child nodes become top-level rows.
            XmlNode xmlNodeDWGC = xmlDanWeiGCDoc.SelectSingleNode(StringTable.qaGh0bsgZP(0x1a474));
            // iGCNum is the running top-level row number shared by every branch below. The four
            // str*JC strings keep the row number of the last record of each recognised type for
            // the totals label, and they stay empty when that type never occurs.
            int iGCNum = 0;
            string strGDJC = "";
            string strZSJC = "";
            string strSBJC = "";
            string strLYJC = "";
            // dDWBHSJ sums the main amount of records whose type is in the list tested after the
            // branches; dDWBHSJ_ZSF sums extra amounts read from two document-wide nodes.
            decimal dDWBHSJ = 0;
            decimal dDWBHSJ_ZSF = 0;

            foreach (XmlNode xmlNode in xmlNodeDWGC.ChildNodes)
            {
                // Only children with this element name get their nested rows written; other
                // children go to the else branch, which writes the same row but no nested rows.
                if (xmlNode.LocalName == StringTable.qaGh0bsgZP(0x1a4ac))
                {
                    XmlElement xmlDWGC = (XmlElement) xmlNode;
                    // The type attribute picks the branch. Each branch writes four cells: number,
                    // left-aligned name, right-aligned amount, and either an extra amount or an
                    // empty cell.
                    if (xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x36ce))
                    {
                        PDFGenerate htmlParser = pdfGenerate;
                        int idx = ++iGCNum;

                        htmlParser.AddToCell2(idx.ToString());
                        strGDJC = iGCNum.ToString();
                        pdfGenerate.AddToCell2_Left(xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x263e)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x486e))), 1, 1);
                        // The extra amount comes from a node selected on the whole document, not
                        // from this record, so every record of this type shows and adds the same
                        // value. For example, two such records with an extra amount of 50 add 100
                        // to dDWBHSJ_ZSF.
                        XmlNode xmlZSF = xmlDanWeiGCDoc.SelectSingleNode(StringTable.qaGh0bsgZP(0x1a4da));
                        if (xmlZSF != null)
                        {
                            XmlElement xmlElementZSF = (XmlElement) xmlZSF;
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElementZSF.GetAttribute(StringTable.qaGh0bsgZP(0x1a54e))), 1, 1);
                            // GetAttribute returns an empty string for a missing attribute, and
                            // Convert.ToDecimal throws on that, so the node must carry a numeric
                            // value here.
                            dDWBHSJ_ZSF += Convert.ToDecimal(xmlElementZSF.GetAttribute(StringTable.qaGh0bsgZP(0x1a54e)));
                        }
                        else
                        {
                            // An empty fourth cell keeps the row at four cells when the node is
                            // absent.
                            pdfGenerate.AddToCell2("");
                        }
                    }
                    else if (xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x3814))
                    {
                        PDFGenerate generate2 = pdfGenerate;
                        int idx = ++iGCNum;

                        generate2.AddToCell2(idx.ToString());
                        strZSJC = iGCNum.ToString();
                        pdfGenerate.AddToCell2_Left(xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x263e)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x486e))), 1, 1);
                        // Same lookup as the first branch but on a different node. Its value also
                        // goes into dDWBHSJ_ZSF, so that total combines both nodes.
                        XmlNode xmlSB = xmlDanWeiGCDoc.SelectSingleNode(StringTable.qaGh0bsgZP(0x1a564));
                        if (xmlSB != null)
                        {
                            XmlElement xmlElementSB = (XmlElement) xmlSB;
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElementSB.GetAttribute(StringTable.qaGh0bsgZP(0x1a54e))), 1, 1);
                            dDWBHSJ_ZSF += Convert.ToDecimal(xmlElementSB.GetAttribute(StringTable.qaGh0bsgZP(0x1a54e)));
                        }
                        else
                        {
                            pdfGenerate.AddToCell2("");
                        }
                    }
                    else if (xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x3b36))
                    {
                        PDFGenerate generate3 = pdfGenerate;
                        int idx = ++iGCNum;

                        generate3.AddToCell2(idx.ToString());
                        strSBJC = iGCNum.ToString();
                        pdfGenerate.AddToCell2_Left(xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x263e)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x486e))), 1, 1);
                        // This type has no extra-amount lookup; the empty cell completes the row.
                        pdfGenerate.AddToCell2("");
                    }
                    else if ((xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x3c8c)) || (xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x1a5bc)) || (xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x1a5ce)))
                    {
                        // Three type values share this branch and all write into strLYJC, so the
                        // last record with any of them sets the label part.
                        PDFGenerate generate4 = pdfGenerate;
                        int idx = ++iGCNum;

                        generate4.AddToCell2(idx.ToString());
                        strLYJC = iGCNum.ToString();
                        pdfGenerate.AddToCell2_Left(xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x263e)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x486e))), 1, 1);
                        pdfGenerate.AddToCell2("");
                    }
                    else
                    {
                        // Unrecognised types still get a numbered row but update none of the
                        // str*JC strings.
                        PDFGenerate generate5 = pdfGenerate;
                        int idx = ++iGCNum;

                        generate5.AddToCell2(idx.ToString());
                        pdfGenerate.AddToCell2_Left(xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x263e)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x486e))), 1, 1);
                        pdfGenerate.AddToCell2("");
                    }
                    // The sum covers the three single types, the three shared ones and one more
                    // value that has no branch of its own. A record with that value is shown by
                    // the generic branch yet still counted, while other types show an amount that
                    // stays out of the total.
                    if ((xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x36ce)) || (xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x3814)) || (xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x3b36)) || (xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x3c7c)) || (xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x3c8c)) || (xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x1a5bc)) || (xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x1a5ce)))
                    {
                        // The amount must parse as a decimal, as with the extra amounts above.
                        dDWBHSJ += Convert.ToDecimal(xmlDWGC.GetAttribute(StringTable.qaGh0bsgZP(0x486e)));
                    }
                    // iBLINum restarts at zero for each top-level record, so child numbers are
                    // local: the second child of row 3 is numbered 3, separator, 2.
                    int iBLINum = 0;
                    foreach (XmlNode xmlBLI in xmlDWGC.ChildNodes)
                    {
                        // The cast expects every child of the record to be an element.
                        XmlElement xmlElement2 = (XmlElement) xmlBLI;
                        PDFGenerate generate6 = pdfGenerate;
                        int num3 = ++iBLINum;

                        generate6.AddToCell2(string.Concat(iGCNum, StringTable.qaGh0bsgZP(0x6e4), num3));
                        pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(StringTable.qaGh0bsgZP(0x263e)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringTable.qaGh0bsgZP(0x486e))), 1, 1);
                        pdfGenerate.AddToCell2("");
                        // Grandchild numbers restart for each child and carry three parts. For row
                        // 3, child 2, the first grandchild gets 3, separator, 2, separator, 1.
                        int iBLIKNum = 0;
                        foreach (XmlNode xmlBLII in xmlBLI.ChildNodes)
                        {
                            XmlElement xmlElement3 = (XmlElement) xmlBLII;
                            // ++iBLIKNum is evaluated while the array is built, so the count
                            // advances before it is written and the first grandchild shows 1.
                            pdfGenerate.AddToCell2(string.Concat(new object[] { iGCNum, StringTable.qaGh0bsgZP(0x6e4), iBLINum, StringTable.qaGh0bsgZP(0x6e4), ++iBLIKNum }));
                            pdfGenerate.AddToCell2_Left(xmlElement3.GetAttribute(StringTable.qaGh0bsgZP(0x263e)), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(StringTable.qaGh0bsgZP(0x486e))), 1, 1);
                            pdfGenerate.AddToCell2("");
                        }
                    }
                }
                else
                {
                    // Same type branches and sum as above, but no nested rows. A change to one
                    // branch has to be repeated in the other for both kinds of record to render
                    // alike.
                    XmlElement xmlDanWeiGC = (XmlElement) xmlNode;
                    if (xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x36ce))
                    {
                        PDFGenerate generate7 = pdfGenerate;
                        int idx = ++iGCNum;

                        generate7.AddToCell2(idx.ToString());
                        strGDJC = iGCNum.ToString();
                        pdfGenerate.AddToCell2_Left(xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x263e)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x486e))), 1, 1);
                        XmlNode xmlZSF = xmlDanWeiGCDoc.SelectSingleNode(StringTable.qaGh0bsgZP(0x1a4da));
                        if (xmlZSF != null)
                        {
                            XmlElement xmlElementZSF1 = (XmlElement) xmlZSF;
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElementZSF1.GetAttribute(StringTable.qaGh0bsgZP(0x1a54e))), 1, 1);
                            dDWBHSJ_ZSF += Convert.ToDecimal(xmlElementZSF1.GetAttribute(StringTable.qaGh0bsgZP(0x1a54e)));
                        }
                        else
                        {
                            pdfGenerate.AddToCell2("");
                        }
                    }
                    else if (xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x3814))
                    {
                        PDFGenerate generate8 = pdfGenerate;
                        int idx = ++iGCNum;

                        generate8.AddToCell2(idx.ToString());
                        strZSJC = iGCNum.ToString();
                        pdfGenerate.AddToCell2_Left(xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x263e)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x486e))), 1, 1);
                        XmlNode xmlSB = xmlDanWeiGCDoc.SelectSingleNode(StringTable.qaGh0bsgZP(0x1a564));
                        if (xmlSB != null)
                        {
                            XmlElement xmlElementZSF1 = (XmlElement) xmlSB;
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElementZSF1.GetAttribute(StringTable.qaGh0bsgZP(0x1a54e))), 1, 1);
                            dDWBHSJ_ZSF += Convert.ToDecimal(xmlElementZSF1.GetAttribute(StringTable.qaGh0bsgZP(0x1a54e)));
                        }
                        else
                        {
                            pdfGenerate.AddToCell2("");
                        }
                    }
                    else if (xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x3b36))
                    {
                        PDFGenerate generate9 = pdfGenerate;
                        int idx = ++iGCNum;

                        generate9.AddToCell2(idx.ToString());
                        strSBJC = iGCNum.ToString();
                        pdfGenerate.AddToCell2_Left(xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x263e)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x486e))), 1, 1);
                        pdfGenerate.AddToCell2("");
                    }
                    else if ((xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x3c8c)) || (xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x1a5bc)) || (xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x1a5ce)))
                    {
                        PDFGenerate generate10 = pdfGenerate;
                        int idx = ++iGCNum;

                        generate10.AddToCell2(idx.ToString());
                        strLYJC = iGCNum.ToString();
                        pdfGenerate.AddToCell2_Left(xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x263e)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x486e))), 1, 1);
                        pdfGenerate.AddToCell2("");
                    }
                    else
                    {
                        PDFGenerate generate11 = pdfGenerate;
                        int idx = ++iGCNum;

                        generate11.AddToCell2(idx.ToString());
                        pdfGenerate.AddToCell2_Left(xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x263e)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x486e))), 1, 1);
                        pdfGenerate.AddToCell2("");
                    }
                    if ((xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x36ce)) || (xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x3814)) || (xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x3b36)) || (xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x3c7c)) || (xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x3c8c)) || (xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x1a5bc)) || (xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x2632)) == StringTable.qaGh0bsgZP(0x1a5ce)))
                    {
                        dDWBHSJ += Convert.ToDecimal(xmlDanWeiGC.GetAttribute(StringTable.qaGh0bsgZP(0x486e)));
                    }
                }
            }
            // The totals row starts with a label made of a fixed prefix and the remembered row
            // numbers of the four types, joined by separators; a part is empty where its type was
            // absent. The label cell passes 1, 2 where body cells pass 1, 1, and the two totals
            // follow it.
            pdfGenerate.AddToCell2(StringTable.qaGh0bsgZP(0x1a5da) + strGDJC + StringTable.qaGh0bsgZP(0x503c) + strZSJC + StringTable.qaGh0bsgZP(0x503c) + strSBJC + StringTable.qaGh0bsgZP(0x503c) + strLYJC, 1, 2);
            // Rounds to two places with midpoints away from zero before formatting: 12.345 becomes
            // 12.35 and -12.345 becomes -12.35, where the default to-even rounding would give
            // 12.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dDWBHSJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dDWBHSJ_ZSF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table goes into the section only after the totals row, so every row is in place
            // when it is added.
            pdfGenerate.AddInSection(t, Chap0);
            pdfGenerate.NewSectionPage(Chap0);
        }
    }
}
