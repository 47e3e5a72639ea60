/*
 * Builds one section of a PDF report: a titled section holding an intro line and an eleven-column
 * table whose rows come from elements of globalCache.doc_temp. WriteFbrCl creates the section and
 * calls CreateHeaderTable for the header row. It then groups the selected XML elements by one
 * attribute and writes up to two groups in a fixed order, each as a heading row, one numbered row
 * per element and a subtotal row, followed by a grand-total row. The cell calls take no table
 * argument, so rows go to whichever table pdfGenerate is building, and the table joins the section
 * only after its last cell. globalCache supplies the parent chapter, the intro text parts and the
 * source document.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Xml;
using System.Data.Common;

using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.PingBiao.QingBiao;

namespace TB
{
    public class tFBR_New_11 
    {
        
        /// <summary>
        /// Creates the table that WriteFbrCl fills and writes its single header row, so it must run
        /// before any body cell is added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 9f, 1);
            float[] y = null;
            // The width array has eleven entries, one per column, and its length must stay equal
            // to the column count passed to CreatePDFTable and to the number of header cells
            // below.
            y = new float[]{1f, 4f, 2f, 1f, 2f, 2f, 2f, 2f, 2f, 2f, 2f};
            PdfPTable t = pdfGenerate.CreatePDFTable(11, y);
            // With HeaderRows set to 1, iTextSharp repeats the first row at the top of each page
            // when the table breaks across pages.
            t.HeaderRows = 1;
            // These eleven cells fill the first row in column order; every later row in WriteFbrCl
            // also writes exactly eleven cells to stay aligned with them.
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(2178));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69364));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69376));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(4204));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(4212));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69390));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69406));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69422));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69436));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69450));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(4440));
            return t;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]        
        public static void WriteFbrCl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // The section is created under globalCache.chap, and everything below is placed into
            // it; it is closed with a new page at the end.
            Section sec = pdfGenerate.CreateSection(Resources.StringLookup.GetString(19836), 1, globalCache.chap);
            pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.StringLookup.GetString(19836)), sec);
            pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 9);
            Phrase ph = pdfGenerate.CreatePhrase(Resources.StringLookup.GetString(2300));
            // The chunk joins two globalCache values with fixed text between them and is appended
            // to the phrase to form the intro line.
            Chunk ch = pdfGenerate.CreateChunk(globalCache.strDwgcMC + Resources.StringLookup.GetString(2314) + globalCache.strDwgcBH + Resources.StringLookup.GetString(2320));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, ch), sec);
            // The header table is created here, after the intro text, but added to the section
            // only once all body rows are written.
            PdfPTable pdfPTable_0 = CreateHeaderTable(pdfGenerate, globalCache);
            // The header used a different font call, so the body font is set again before any data
            // cell.
            pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 9);
 
            // Selected nodes are bucketed by one attribute value; the list keeps document order
            // within each bucket.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(Resources.StringLookup.GetString(69464));
            Dictionary<string, List<XmlNode>> dictionary = new Dictionary<string, List<XmlNode>>();
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                // The cast assumes the query selects only elements; any other node type would
                // throw InvalidCastException here.
                XmlElement xmlElement = (XmlElement)xmlNode;
                // GetAttribute returns an empty string for a missing attribute, so such elements
                // share one bucket under the key "".
                if (!dictionary.ContainsKey(xmlElement.GetAttribute(Resources.StringLookup.GetString(4484))))
                {
                    dictionary.Add(xmlElement.GetAttribute(Resources.StringLookup.GetString(4484)), new List<XmlNode>());
                }
                List<XmlNode> list = dictionary[xmlElement.GetAttribute(Resources.StringLookup.GetString(4484))];
                list.Add(xmlNode);
            }
            // Grand total, built from the unrounded subtotals of the groups that are printed.
            decimal num = new decimal(0);
            // Keys are unique, so this loop prints the matching group at most once, and any key
            // other than the two tested here is never printed.
            foreach (string text in dictionary.Keys)
            {
                if (text == Resources.StringLookup.GetString(2730))
                {
                    // Group heading row: the key, a label and nine blanks make eleven cells.
                    pdfGenerate.AddToCell2(Resources.StringLookup.GetString(2730));
                    pdfGenerate.AddToCell2_Left(Resources.StringLookup.GetString(67276), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    int num2 = 1;
                    decimal num3 = new decimal(0);
                    foreach (XmlNode xmlNode2 in dictionary[text])
                    {
                        XmlElement xmlElement = (XmlElement)xmlNode2;
                        // Row numbers restart at 1 in each group and are appended to a prefix,
                        // giving the prefix followed by 1, 2, 3 and so on.
                        pdfGenerate.AddToCell2(Resources.StringLookup.GetString(2796) + num2);
                        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(Resources.StringLookup.GetString(2744)), 1, 1);
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute(Resources.StringLookup.GetString(8772)));
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute(Resources.StringLookup.GetString(4246)));
                        // Cells five to seven are right-aligned and passed through ConvertJE; the
                        // seventh column is the one summed below.
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute(Resources.StringLookup.GetString(2372))), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute(Resources.StringLookup.GetString(4254))), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute(Resources.StringLookup.GetString(4262))), 1, 1);
                        // An empty amount is replaced by a fallback string before conversion; any
                        // other non-numeric value makes Convert.ToDecimal throw FormatException,
                        // and parsing follows the current culture.
                        num3 += System.Convert.ToDecimal(xmlElement.GetAttribute(Resources.StringLookup.GetString(4262)) == "" ? Resources.StringLookup.GetString(2380) : xmlElement.GetAttribute(Resources.StringLookup.GetString(4262)));
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute(Resources.StringLookup.GetString(14404)));
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute(Resources.StringLookup.GetString(14428)));
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute(Resources.StringLookup.GetString(14452)));
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute(Resources.StringLookup.GetString(5122)));
                        num2++;
                    }
                    // Subtotal row: its amount sits in the seventh cell, under the summed column,
                    // with blanks in the rest.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(Resources.StringLookup.GetString(67284));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Rounding is to two places away from zero, so 12.345 prints as 12.35 and
                    // -12.345 as -12.35.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(num3, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // The unrounded subtotal is added, so subtotals of 1.005 and 2.005 print as
                    // 1.01 and 2.01 while the grand total 3.010 prints as 3.01.
                    num += num3;
                }
            }
            // The second group is always written after the first, whatever order its elements had
            // in the document.
            foreach (string text2 in dictionary.Keys)
            {
                if (text2 == Resources.StringLookup.GetString(2648))
                {
                    pdfGenerate.AddToCell2(Resources.StringLookup.GetString(2648));
                    pdfGenerate.AddToCell2_Left(Resources.StringLookup.GetString(67300), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    int num4 = 1;
                    decimal num5 = new decimal(0);
                    foreach (XmlNode xmlNode3 in dictionary[text2])
                    {
                        XmlElement xmlElement = (XmlElement)xmlNode3;
                        // Same row layout as the first group, but the row numbers use a different
                        // prefix.
                        pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69516) + num4);
                        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(Resources.StringLookup.GetString(2744)), 1, 1);
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute(Resources.StringLookup.GetString(8772)));
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute(Resources.StringLookup.GetString(4246)));
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute(Resources.StringLookup.GetString(2372))), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute(Resources.StringLookup.GetString(4254))), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute(Resources.StringLookup.GetString(4262))), 1, 1);
                        num5 += System.Convert.ToDecimal(xmlElement.GetAttribute(Resources.StringLookup.GetString(4262)) == "" ? Resources.StringLookup.GetString(2380) : xmlElement.GetAttribute(Resources.StringLookup.GetString(4262)));
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute(Resources.StringLookup.GetString(14404)));
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute(Resources.StringLookup.GetString(14428)));
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute(Resources.StringLookup.GetString(14452)));
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute(Resources.StringLookup.GetString(5122)));
                        num4++;
                    }
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(Resources.StringLookup.GetString(67284));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(num5, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    num += num5;
                }
            }
            // The grand-total row is written even when neither group exists, in which case it
            // shows zero.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(3116));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(num, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Adding the table only now means it goes into the section complete, after the last
            // total row.
            pdfGenerate.AddInSection(pdfPTable_0, sec);
            // Ends the section with a page break, so the next output starts on a new page.
            pdfGenerate.NewSectionPage(sec);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tFBR_New_11()
        {
            // Each new instance runs Bootstrap.Initializer.Initialize before anything else.
            Bootstrap.Initializer.Initialize();
        }
    }
}
