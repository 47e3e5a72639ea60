/*
 * Builds a PDF chapter containing a cost summary table: a header row, one numbered row per matched
 * Document element with eleven amount columns, a numbered sub-row for each of its child elements,
 * and a final totals row. WriteDxhz is the entry point. It writes the chapter title and project
 * name, calls CreateDxhzHeader to start a 13-column table, then adds cells one at a time through
 * the shared PDFGenerate object, so every row must supply exactly 13 cells in column order. The
 * Jsfs string picks both the chapter title and the label of one header column. Totals come only
 * from the top-level Document attributes A to K, never from the child rows.
 */
using System;

using System.Xml;
using Alvorio.ZTB.Core;

using iTextSharp.text;
using iTextSharp.text.pdf;

using Alvorio.PingBiao.QingBiao;

using PdfWriterDialog;

namespace PdfReports {
    /// <summary>
    /// Holds only static members apart from an empty constructor, so callers need no instance to
    /// produce the report.
    /// </summary>
    public class DxhzReport {
        /// <summary>
        /// Starts the table and fills its single header row; the caller keeps adding body cells
        /// through the same pdfGenerate, which is why the header must contribute exactly 13
        /// columns.
        /// </summary>
        static PdfPTable CreateDxhzHeader(PDFGenerate pdfGenerate, string Jsfs) {
            pdfGenerate.SetFont("黑体", 9);
            // Relative widths, one per column, summing to 29; the name column gets 4/29, about 14%
            // of the table width, and each of the nine narrow columns gets 2/29.
            float[] dxhzWidths = new float[] { 1, 4, 3, 3, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table1 = pdfGenerate.CreatePDFTable(13, dxhzWidths);
            // In iTextSharp the first row repeats at the top of each page when the table breaks
            // across pages; the nested sub-table keeps the whole two-level header inside that one
            // row.
            table1.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程或费用名称");
            pdfGenerate.AddToCell2("建筑工程费");
            pdfGenerate.AddToCell2("安装工程费");

            // The six-column sub-table holds a caption cell spanning all six columns on its first
            // row, then the six cost-component labels on its second.
            float[] subDxhzWidths = new float[] { 2, 2, 2, 2, 2, 2, };
            PdfPTable subTab_anzgcf = pdfGenerate.CreatePDFTable(subDxhzWidths);
            subTab_anzgcf.AddCell(pdfGenerate.CreateCell2("安装工程费", 1, 6));
            subTab_anzgcf.AddCell(pdfGenerate.CreateCell2("机械设备费"));
            subTab_anzgcf.AddCell(pdfGenerate.CreateCell2("安装费"));
            subTab_anzgcf.AddCell(pdfGenerate.CreateCell2("主材费"));
            subTab_anzgcf.AddCell(pdfGenerate.CreateCell2("设备费"));
            subTab_anzgcf.AddCell(pdfGenerate.CreateCell2("规费"));
            subTab_anzgcf.AddCell(pdfGenerate.CreateCell2("企业管理费"));

            // The nested table goes in as one cell spanning six columns, so the header totals 4 +
            // 6 + 3 = 13 columns, matching the widths array.
            pdfGenerate.AddToCell2(subTab_anzgcf, 1, 6);

            // Exact string match: any other value, including null, gets the alternative tax label,
            // and the chapter title in WriteDxhz uses the same test.
            if (Jsfs == "一般计税")
                pdfGenerate.AddToCell2("税金");
            else
                pdfGenerate.AddToCell2("土地增值税");
            pdfGenerate.AddToCell2("设备购置费");
            pdfGenerate.AddToCell2("总计");
            return table1;
        }
     	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public static void WriteDxhz(PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs) {
            Chapter ch_dxhz = null;
            if (Jsfs == "一般计税") {
                ch_dxhz = pdfGenerate.CreateChapter("单项工程造价汇总表");
                pdfGenerate.SetFont("黑体", 18, 1);
                pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "单项工程造价汇总表"), ch_dxhz);
            }
            else {
                ch_dxhz = pdfGenerate.CreateChapter("房地产开发项目单项工程造价汇总表");
                pdfGenerate.SetFont("黑体", 18, 1);
                pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "房地产开发项目单项工程造价汇总表"), ch_dxhz);
            }
            
            // Font is state on pdfGenerate, so it drops back to size 9 here to keep the 18-point
            // title size out of the project line and table cells.
            pdfGenerate.SetFont("黑体", 9);

            iTextSharp.text.Phrase pro_name = pdfGenerate.CreatePhrase("工程名称: ");
            // A trailing space is appended; if strXMMC is null, the concatenation still gives a
            // single space.
            iTextSharp.text.Chunk pro_value = pdfGenerate.CreateChunk(globalCache.strXMMC + " ");
            pdfGenerate.AddInChapter(
                pdfGenerate.AddChunk(pro_name, pro_value), ch_dxhz);

            PdfPTable tb_dxhz = CreateDxhzHeader(pdfGenerate, Jsfs);
            // n_dxhz numbers the parent rows from 1, and n_dxhz2 numbers the children within the
            // current parent.
            int n_dxhz = 1;
            int n_dxhz2 = 1;
            // One running total per top-level attribute, A through K, in the same order as the
            // eleven amount columns.
            decimal dxhzA = 0;
            decimal dxhzB = 0;
            decimal dxhzC = 0;
            decimal dxhzD = 0;
            decimal dxhzE = 0;
            decimal dxhzF = 0;
            decimal dxhzG = 0;
            decimal dxhzH = 0;
            decimal dxhzI = 0;
            decimal dxhzJ = 0;
            decimal dxhzK = 0;

            // Each matched node must be an element, because it is cast to XmlElement below.
            XmlNodeList dxhz_nodes = globalCache.ReadNodes(".//SubDocument/Document");
            foreach (XmlNode node_dxhz in dxhz_nodes) {
                XmlElement xe_dxhz = (XmlElement)node_dxhz;

                // Each parent row is number, name, then attributes A to K: 13 cells. GetAttribute
                // returns an empty string for a missing attribute, and that empty string is passed
                // to ConvertJE.
                pdfGenerate.AddToCell2(n_dxhz.ToString());
                pdfGenerate.AddToCell2_Left(xe_dxhz.GetAttribute("MC"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_dxhz.GetAttribute("A")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_dxhz.GetAttribute("B")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_dxhz.GetAttribute("C")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_dxhz.GetAttribute("D")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_dxhz.GetAttribute("E")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_dxhz.GetAttribute("F")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_dxhz.GetAttribute("G")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_dxhz.GetAttribute("H")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_dxhz.GetAttribute("I")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_dxhz.GetAttribute("J")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_dxhz.GetAttribute("K")), 1, 1);

                // Reset for each parent, so the second parent's children read 2.1, 2.2 and so on.
                n_dxhz2 = 1;
                // Every child node must be an element; a text or comment child makes the
                // XmlElement cast throw InvalidCastException.
                foreach (XmlNode node_dxhz2 in node_dxhz.ChildNodes) {
                    XmlElement xe_dxhz2 = (XmlElement)node_dxhz2;

                    pdfGenerate.AddToCell2(n_dxhz + "." + n_dxhz2.ToString());
                    pdfGenerate.AddToCell2_Left(xe_dxhz2.GetAttribute("MC"), 1, 1);

                    // Child amounts come from child elements in the order A, B, C, CD, CE, CF, D,
                    // E, F, H, I. Each value is that element's own A attribute, giving eleven
                    // cells after the number and name. An absent element yields an empty cell so
                    // later values stay in their columns. If an element exists but lacks an A
                    // attribute, the indexer returns null and .Value throws
                    // NullReferenceException.
                    XmlNode xe_A = xe_dxhz2.SelectSingleNode("A");
                    if (xe_A != null) {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_A.Attributes["A"].Value), 1, 1);
                    } else {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }

                    XmlNode xe_B = xe_dxhz2.SelectSingleNode("B");
                    if (xe_B != null) {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_B.Attributes["A"].Value), 1, 1);
                    } else {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }

                    XmlNode xe_C = xe_dxhz2.SelectSingleNode("C");
                    if (xe_C != null) {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_C.Attributes["A"].Value), 1, 1);
                    } else {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }

                    XmlNode xe_CD = xe_dxhz2.SelectSingleNode("CD");
                    if (xe_CD != null) {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_CD.Attributes["A"].Value), 1, 1);
                    } else {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }

                    XmlNode xe_CE = xe_dxhz2.SelectSingleNode("CE");
                    if (xe_CE != null) {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_CE.Attributes["A"].Value), 1, 1);
                    } else {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }

                    XmlNode xe_CF = xe_dxhz2.SelectSingleNode("CF");
                    if (xe_CF != null) {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_CF.Attributes["A"].Value), 1, 1);
                    } else {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }

                    XmlNode xe_D = xe_dxhz2.SelectSingleNode("D");
                    if (xe_D != null) {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_D.Attributes["A"].Value), 1, 1);
                    } else {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }

                    XmlNode xe_E = xe_dxhz2.SelectSingleNode("E");
                    if (xe_E != null) {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_E.Attributes["A"].Value), 1, 1);
                    } else {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }

                    XmlNode xe_F = xe_dxhz2.SelectSingleNode("F");
                    if (xe_F != null) {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_F.Attributes["A"].Value), 1, 1);
                    } else {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }

                    XmlNode xe_H = xe_dxhz2.SelectSingleNode("H");
                    if (xe_H != null) {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_H.Attributes["A"].Value), 1, 1);
                    } else {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }

                    XmlNode xe_I = xe_dxhz2.SelectSingleNode("I");
                    if (xe_I != null) {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_I.Attributes["A"].Value), 1, 1);
                    } else {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }

                    n_dxhz2++;
                }

                decimal dA;
                decimal dB;
                decimal dC;
                decimal dD;
                decimal dE;
                decimal dF;
                decimal dG;
                decimal dH;
                decimal dI;
                decimal dJ;
                decimal dK;

                // An empty attribute counts as 0. Convert.ToDecimal parses with the current
                // culture, so a non-numeric value throws FormatException and stops the whole
                // report.
                dA = Convert.ToDecimal(xe_dxhz.GetAttribute("A") == "" ? "0" : xe_dxhz.GetAttribute("A"));
                dB = Convert.ToDecimal(xe_dxhz.GetAttribute("B") == "" ? "0" : xe_dxhz.GetAttribute("B"));
                dC = Convert.ToDecimal(xe_dxhz.GetAttribute("C") == "" ? "0" : xe_dxhz.GetAttribute("C"));
                dD = Convert.ToDecimal(xe_dxhz.GetAttribute("D") == "" ? "0" : xe_dxhz.GetAttribute("D"));
                dE = Convert.ToDecimal(xe_dxhz.GetAttribute("E") == "" ? "0" : xe_dxhz.GetAttribute("E"));
                dF = Convert.ToDecimal(xe_dxhz.GetAttribute("F") == "" ? "0" : xe_dxhz.GetAttribute("F"));
                dG = Convert.ToDecimal(xe_dxhz.GetAttribute("G") == "" ? "0" : xe_dxhz.GetAttribute("G"));
                dH = Convert.ToDecimal(xe_dxhz.GetAttribute("H") == "" ? "0" : xe_dxhz.GetAttribute("H"));
                dI = Convert.ToDecimal(xe_dxhz.GetAttribute("I") == "" ? "0" : xe_dxhz.GetAttribute("I"));
                dJ = Convert.ToDecimal(xe_dxhz.GetAttribute("J") == "" ? "0" : xe_dxhz.GetAttribute("J"));
                dK = Convert.ToDecimal(xe_dxhz.GetAttribute("K") == "" ? "0" : xe_dxhz.GetAttribute("K"));

                // Only the parent's own attributes feed the totals, so child sub-rows are shown
                // but never summed a second time.
                dxhzA += dA;
                dxhzB += dB;
                dxhzC += dC;
                dxhzD += dD;
                dxhzE += dE;
                dxhzF += dF;
                dxhzG += dG;
                dxhzH += dH;
                dxhzI += dI;
                dxhzJ += dJ;
                dxhzK += dK;

                // Incremented after the children are written, so the children carry their parent's
                // number as a prefix.
                n_dxhz++;
            }

            // The blank cell spans the number and name columns, so it plus the eleven totals fills
            // the 13 columns.
            pdfGenerate.AddToCell2("", 1, 2);
            // Sums are rounded once, after accumulation, to 2 places with halves away from zero:
            // 10.125 becomes 10.13 rather than 10.12, and -0.005 becomes -0.01.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dxhzA, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dxhzB, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dxhzC, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dxhzD, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);            
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dxhzE, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dxhzF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dxhzG, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dxhzH, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dxhzI, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dxhzJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dxhzK, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);


            // The table is placed in the chapter only after the totals row, so it holds every row
            // when added; the chapter itself is then passed to pdfGenerate.
            pdfGenerate.AddInSection(tb_dxhz, ch_dxhz);
            pdfGenerate.AddInChapter(ch_dxhz, true);
        }
     	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public DxhzReport() {
        }
    }
}
