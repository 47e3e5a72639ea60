/*
 * Builds one PDF section of a bid report from the ZBSEC elements under /GDXLTEMP/ZBQD in
 * globalCache.doc_temp. WriteDWGC writes a title and a line carrying strDwgcMC and strDwgcBH, gets
 * a three-column table from GenerateDwgcHeader, then walks the ZBSEC elements in document order.
 * For each element it writes a number, name and amount row, plus nested child rows for two section
 * kinds and a closing total row. Cells go through pdfGenerate rather than straight to the table
 * object, and the table enters the section only after all rows are written.
 */
namespace DwgcReports
{
    using System;
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using System.Runtime.CompilerServices;
    using ElvaLio;
    using System.Xml;

    public partial class DwgcReportWriter
    {
        /// <summary>
        /// Column widths 1:5:2 give the middle (name) column most of the width, and HeaderRows = 1
        /// makes the three label cells added next the header row that iTextSharp repeats on each
        /// page the table spans.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable GenerateDwgcHeader(PDFGenerate pdfGenerate)
        {
            float[] widths = new float[] { 1f, 5f, 2f };
            PdfPTable pdfTable = pdfGenerate.CreatePDFTable(3, widths);
            pdfTable.HeaderRows = 1;
            pdfGenerate.SetFont("宋体", 10f, 1);
            pdfGenerate.AddToCell2(StringTable.Get(1322));
            pdfGenerate.AddToCell2(StringTable.Get(16232));
            pdfGenerate.AddToCell2(StringTable.Get(3472));
            return pdfTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDWGC(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The same title string names the section and is printed as its 18-point heading.
            Section section = pdfGenerate.CreateSection("报价件清总报价", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "报价件清总报价"), section);
            pdfGenerate.SetFont("宋体", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("            ");
            Chunk chunk = pdfGenerate.CreateChunk($"{globalCache.strDwgcMC}  项目编号：{globalCache.strDwgcBH}  单位：   ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable pdfTable = GenerateDwgcHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9f);
            // dZBJ takes the parsed amount of the row just written, and iQDH is the running number
            // for top-level rows. dZXJ collects the numbers of rows named in the total, so matches
            // at rows 2 and 5 give "2+5".
            decimal dZBJ = 0;
            int iQDH = 1;
            string dZXJ = "";
            XmlNodeList lstZBQD = globalCache.doc_temp.SelectNodes("/GDXLTEMP/ZBQD/ZBSEC");
            foreach (XmlElement xmlElement1 in lstZBQD)
            {
                string strSection = xmlElement1.GetAttribute("SECTION");
                // Elements whose SECTION equals string 6428 write no row and leave iQDH unchanged.
                if (strSection != StringTable.Get(6428))
                {
                    // For these section kinds the current iQDH is joined to dZXJ before the row is
                    // written, so the recorded number is the one this element's row would use.
                    if (strSection == StringTable.Get(1846) || strSection == "GCFY" || strSection == "F-03SECTION-GC"
                        || strSection == "F-03SECTION-JCCEFY" || strSection == StringTable.Get(5132)
                        || strSection == StringTable.Get(6410) || strSection == StringTable.Get(6422)
                        || strSection == StringTable.Get(6484))
                    {
                        if (dZXJ == "")
                            dZXJ = iQDH.ToString();
                        else
                            dZXJ = dZXJ + "+" + iQDH;
                    }

                    if (strSection != "RESULT")
                    {
                        // A ZD with '>' after its first character already holds a nested number
                        // such as "3>1" and is printed as is, without advancing iQDH. A ZD that
                        // starts with '>' passes neither test, so no row is written for it.
                        if (xmlElement1.GetAttribute("ZD").IndexOf(">") > 0)
                        {
                            pdfGenerate.AddToCell2(xmlElement1.GetAttribute("ZD"));
                            pdfGenerate.AddToCell2_Left(xmlElement1.GetAttribute("GCLMC"), 1, 1);
                            // Empty QDHJJE parses as 0, while other non-numeric text makes
                            // Convert.ToDecimal throw a FormatException.
                            dZBJ = Convert.ToDecimal((xmlElement1.GetAttribute("QDHJJE") == string.Empty) ? "0" : xmlElement1.GetAttribute("QDHJJE"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute("QDHJJE")), 1, 1);
                        }
                        else if (xmlElement1.GetAttribute("ZD").IndexOf(">") < 0)
                        {
                            pdfGenerate.AddToCell2(iQDH.ToString());
                            pdfGenerate.AddToCell2_Left(xmlElement1.GetAttribute("GCLMC"), 1, 1);
                            dZBJ = Convert.ToDecimal((xmlElement1.GetAttribute("QDHJJE") == string.Empty) ? "0" : xmlElement1.GetAttribute("QDHJJE"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute("QDHJJE")), 1, 1);
                            // After the parent row, the GC section adds child rows numbered iQDH>k
                            // from 1, such as "4>1" and "4>2", before iQDH advances.
                            if (strSection == "F-03SECTION-GC")
                            {
                                XmlNodeList lstGCFY = globalCache.doc_temp.SelectNodes("/GDXLTEMP/ZBQD/ZBSEC");
                                int k = 1;
                                foreach (XmlElement xmlElement2 in lstGCFY)
                                {
                                    // GetAttribute returns an empty string when SECTION_FIRST is
                                    // absent, so elements without that attribute are listed as
                                    // children too.
                                    if (xmlElement2.GetAttribute("SECTION_FIRST") != "GCFY" && xmlElement2.GetAttribute("SECTION_FIRST") != "RESULT")
                                    {
                                        pdfGenerate.AddToCell2(iQDH + ">" + k++);
                                        pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("GCLMC"), 1, 1);
                                        dZBJ = Convert.ToDecimal((xmlElement2.GetAttribute("QDHJJE") == string.Empty) ? "0" : xmlElement2.GetAttribute("QDHJJE"));
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("QDHJJE")), 1, 1);
                                    }
                                }
                            }
                            else if (strSection == "F-03SECTION-JCCEFY")
                            {
                                // XPath names are case-sensitive, so this selects ZBsec elements,
                                // not the ZBSEC elements walked above. Those whose SECTION
                                // contains the JCCEFY marker become children numbered iQDH>j.
                                XmlNodeList lstJCFY = globalCache.doc_temp.SelectNodes("/GDXLTEMP/ZBQD/ZBsec");
                                int j = 1;
                                foreach (XmlElement xmlElement3 in lstJCFY)
                                {
                                    string str3 = xmlElement3.GetAttribute("SECTION");
                                    if (str3.Contains("F-03SECTION-JCCEFY"))
                                    {
                                        pdfGenerate.AddToCell2(iQDH + ">" + j++);
                                        pdfGenerate.AddToCell2_Left(xmlElement3.GetAttribute("GCLMC"), 1, 1);
                                        dZBJ = Convert.ToDecimal((xmlElement3.GetAttribute("QDHJJE") == string.Empty) ? "0" : xmlElement3.GetAttribute("QDHJJE"));
                                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("QDHJJE")), 1, 1);
                                    }
                                }
                            }
                            // Only rows numbered from iQDH advance it, so rows that print their
                            // own ZD number leave the sequence unchanged.
                            iQDH++;
                        }
                    }
                    else
                    {
                        // The RESULT element becomes the total row. It takes the next number, and
                        // its label is the total text followed by dZXJ, for example "1+3". Its
                        // amount comes from RESULT's own QDHJJE, not from summing the rows above.
                        pdfGenerate.AddToCell2((iQDH++).ToString());
                        pdfGenerate.AddToCell2_Left("合    计" + dZXJ, 1, 1);
                        dZBJ = Convert.ToDecimal((xmlElement1.GetAttribute("QDHJJE") == string.Empty) ? "0" : xmlElement1.GetAttribute("QDHJJE"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute("QDHJJE")), 1, 1);
                    }
                }
            }
            // Every row is in place before the table enters the section, and the section then ends
            // with a new page.
            pdfGenerate.AddInSection(pdfTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
