/*
 * Builds one PDF section that holds a four-column table of rows read from the cached XML document.
 * WriteDWGCNew creates the section and its title and calls CreateHeaderTable for the header row.
 * It then walks the selected nodes and uses each element's type attribute to decide whether to
 * write a numbered row, numbered child rows, a computed subtotal, or only to capture the totals.
 * Cells are written through pdfGenerate without naming the table, so the order of the SetFont and
 * cell calls fixes the layout. A closing row with the collected row numbers and the two totals
 * ends the table before it is added and a new page begins.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Xml;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace DwgcReports
{
    public partial class DwgcReportWriter
    {
        /// <summary>
        /// Creates the four-column table with relative widths 1:5:2:2, so the second column gets
        /// half of the 10 width units. It then writes the four header cells. Setting HeaderRows to
        /// 1 makes iTextSharp repeat that first row on every page the table spans. This must run
        /// before any body cell is written, because the header cells have to be the first four
        /// added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate o) { float[] widths = new float[] { 1, 5, 2f, 2f }; PdfPTable table = o.CreatePDFTable(4, widths); table.HeaderRows = 1; o.SetFont(Resources.StringTable.GetString(320), 9, 1); o.AddToCell2(Resources.StringTable.GetString(328)); o.AddToCell2(Resources.StringTable.GetString(130768)); o.AddToCell2(Resources.StringTable.GetString(610)); o.AddToCell2(Resources.StringTable.GetString(136224)); return table; }
        /// <summary>
        /// Writes the whole section in one pass over globalCache.doc_temp, using globalCache.chap
        /// for the section number and strDwgcMC and strDwgcBH for the caption line. The table only
        /// reaches the section at the end, so an exception part-way through leaves the section
        /// without its table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDWGCNew(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            // The same string is used for the section title and for the large paragraph below it.
            Section section = pdfGenerate.CreateSection(Resources.StringTable.GetString(178146), 1, globalCache.chap);
            pdfGenerate.SetFont(Resources.StringTable.GetString(320), 18, 1);
            // The font is switched back to size 9 after the title, so the caption phrase and chunk
            // use the smaller size.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.StringTable.GetString(178146)), section); pdfGenerate.SetFont(Resources.StringTable.GetString(320), 9);
            Phrase phrase = pdfGenerate.CreatePhrase(Resources.StringTable.GetString(516));
            // The caption joins the name and the number, each followed by a fixed separator
            // string.
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + Resources.StringTable.GetString(84) + globalCache.strDwgcBH + Resources.StringTable.GetString(90));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section); PdfPTable table = CreateHeaderTable(pdfGenerate);
            // summary collects the row numbers of the counted rows, and the closing row prints it.
            // index numbers the top-level rows and advances only when a row is written. Nodes
            // whose type matches no branch add no row and leave index unchanged.
            pdfGenerate.SetFont(Resources.StringTable.GetString(320), 9); string summary = ""; decimal column3Total = 0; decimal column4Total = 0; int index = 1; int subIndex = 1; XmlNodeList nodes = globalCache.doc_temp.SelectNodes(Resources.StringTable.GetString(136282)); foreach (XmlNode node in nodes)
            {
                // subIndex is reset for each top-level node, so child numbering restarts at 1
                // under every parent.
                subIndex = 1; XmlElement element = (XmlElement)node; if (element.GetAttribute(Resources.StringTable.GetString(5384)) == Resources.StringTable.GetString(1142))
                {
                    // Only this branch appends the bare index to summary. The other counted
                    // branches put a separator before their index. Each row has four cells: the
                    // number, the left-aligned name, and two amounts formatted by ConvertJE.
                    summary += index.ToString(); pdfGenerate.AddToCell2(index.ToString()); pdfGenerate.AddToCell2_Left(element.GetAttribute(Resources.StringTable.GetString(1068)), 1, 1); pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringTable.GetString(5982))), 1, 1); pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringTable.GetString(128206))), 1, 1); XmlNodeList childNodes = globalCache.doc_temp.SelectNodes(Resources.StringTable.GetString(136322)); foreach (XmlNode childNode in childNodes)
                    {
                        // The child query runs on the whole document rather than on the current
                        // element, so the same children are listed whichever element led here.
                        // Child numbers join the parent index and subIndex with a separator, for
                        // example 2, separator, 1. The name is prefixed with a fixed string.
                        XmlElement child = (XmlElement)childNode; pdfGenerate.AddToCell2(index.ToString() + Resources.StringTable.GetString(9282) + (subIndex++).ToString()); pdfGenerate.AddToCell2_Left(Resources.StringTable.GetString(15526) + child.GetAttribute(Resources.StringTable.GetString(1068)), 1, 1); pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(child.GetAttribute(Resources.StringTable.GetString(5982))), 1, 1); pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(child.GetAttribute(Resources.StringTable.GetString(128206))), 1, 1);
                    } index++;
                }
                else if (element.GetAttribute(Resources.StringTable.GetString(5384)) == Resources.StringTable.GetString(4310))
                {
                    // This branch matches the one above, except that its children leave the fourth
                    // column as an empty right-aligned cell.
                    summary = summary + Resources.StringTable.GetString(136358) + index.ToString(); pdfGenerate.AddToCell2(index.ToString()); pdfGenerate.AddToCell2_Left(element.GetAttribute(Resources.StringTable.GetString(1068)), 1, 1); pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringTable.GetString(5982))), 1, 1); pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringTable.GetString(128206))), 1, 1); XmlNodeList childNodes = globalCache.doc_temp.SelectNodes(Resources.StringTable.GetString(136364)); foreach (XmlNode childNode in childNodes)
                    {
                        XmlElement child = (XmlElement)childNode; pdfGenerate.AddToCell2(index.ToString() + Resources.StringTable.GetString(9282) + (subIndex++).ToString()); pdfGenerate.AddToCell2_Left(Resources.StringTable.GetString(15526) + child.GetAttribute(Resources.StringTable.GetString(1068)), 1, 1); pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(child.GetAttribute(Resources.StringTable.GetString(5982))), 1, 1); pdfGenerate.AddToCell2_Right("", 1, 1);
                    } index++;
                }
                else if (element.GetAttribute(Resources.StringTable.GetString(5384)) == Resources.StringTable.GetString(5162))
                {
                    summary = summary + Resources.StringTable.GetString(136358) + index.ToString(); pdfGenerate.AddToCell2(index.ToString()); pdfGenerate.AddToCell2_Left(element.GetAttribute(Resources.StringTable.GetString(1068)), 1, 1); pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringTable.GetString(5982))), 1, 1); pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringTable.GetString(128206))), 1, 1); XmlNodeList childNodes = globalCache.doc_temp.SelectNodes(Resources.StringTable.GetString(5942)); foreach (XmlNode childNode in childNodes)
                    {
                        // Here the empty fourth cell goes through plain AddToCell2, not the
                        // right-aligned variant.
                        XmlElement child = (XmlElement)childNode; pdfGenerate.AddToCell2(index.ToString() + Resources.StringTable.GetString(9282) + (subIndex++).ToString()); pdfGenerate.AddToCell2_Left(Resources.StringTable.GetString(15526) + child.GetAttribute(Resources.StringTable.GetString(1068)), 1, 1); pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(child.GetAttribute(Resources.StringTable.GetString(5982))), 1, 1); pdfGenerate.AddToCell2("");
                    } index++;
                }
                else if (element.GetAttribute(Resources.StringTable.GetString(5384)) == Resources.StringTable.GetString(5142))
                {
                    // Children are not listed one by one here. They are sorted by type into a
                    // summed subtotal and a single named extra row, and the two rows are written
                    // after the loop with subIndex 1 and 2.
                    summary = summary + Resources.StringTable.GetString(136358) + index.ToString(); pdfGenerate.AddToCell2(index.ToString()); pdfGenerate.AddToCell2_Left(element.GetAttribute(Resources.StringTable.GetString(1068)), 1, 1); pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringTable.GetString(5982))), 1, 1); pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringTable.GetString(128206))), 1, 1); decimal subTotal = 0; string otherName = ""; string otherValue = ""; XmlNodeList childNodes = globalCache.doc_temp.SelectNodes(Resources.StringTable.GetString(136414)); foreach (XmlNode childNode in childNodes)
                    {
                        // Four child type values count toward subTotal. Children of any other
                        // type, except the one handled below, are ignored.
                        XmlElement child = (XmlElement)childNode; if (child.GetAttribute(Resources.StringTable.GetString(5384)) == Resources.StringTable.GetString(9260) || child.GetAttribute(Resources.StringTable.GetString(5384)) == Resources.StringTable.GetString(11628) || child.GetAttribute(Resources.StringTable.GetString(5384)) == Resources.StringTable.GetString(11704) || child.GetAttribute(Resources.StringTable.GetString(5384)) == Resources.StringTable.GetString(12182))
                        {
                            // An empty amount is replaced by a fixed string before conversion. Any
                            // other text that Convert.ToDecimal cannot parse throws and stops the
                            // whole report.
                            subTotal += Convert.ToDecimal(child.GetAttribute(Resources.StringTable.GetString(5982)) == "" ? Resources.StringTable.GetString(688) : child.GetAttribute(Resources.StringTable.GetString(5982)));
                        }
                        else if (child.GetAttribute(Resources.StringTable.GetString(5384)) == Resources.StringTable.GetString(130988))
                        {
                            // If several children have this type, the last one wins. If none do,
                            // the extra row is written with an empty name and amount. The subtotal
                            // row is rounded to 2 places away from zero, so 12.345 prints as
                            // 12.35.
                            otherName = child.GetAttribute(Resources.StringTable.GetString(1068)); otherValue = child.GetAttribute(Resources.StringTable.GetString(5982));
                        }
                    } pdfGenerate.AddToCell2(index.ToString() + Resources.StringTable.GetString(9282) + (subIndex++).ToString()); pdfGenerate.AddToCell2_Left(Resources.StringTable.GetString(130998), 1, 1); pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(subTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1); pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2(index.ToString() + Resources.StringTable.GetString(9282) + (subIndex++).ToString()); pdfGenerate.AddToCell2_Left(otherName, 1, 1); pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(otherValue), 1, 1); pdfGenerate.AddToCell2(""); index++;
                }
                else if (element.GetAttribute(Resources.StringTable.GetString(5384)) == Resources.StringTable.GetString(5192))
                {
                    // This row and the next kind add a numbered row to summary but write no child
                    // rows.
                    summary = summary + Resources.StringTable.GetString(136358) + index.ToString(); pdfGenerate.AddToCell2(index.ToString()); pdfGenerate.AddToCell2_Left(element.GetAttribute(Resources.StringTable.GetString(1068)), 1, 1); pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringTable.GetString(5982))), 1, 1); pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringTable.GetString(128206))), 1, 1); index++;
                }
                else if (element.GetAttribute(Resources.StringTable.GetString(5384)) == Resources.StringTable.GetString(37960))
                {
                    summary = summary + Resources.StringTable.GetString(136358) + index.ToString(); pdfGenerate.AddToCell2(index.ToString()); pdfGenerate.AddToCell2_Left(element.GetAttribute(Resources.StringTable.GetString(1068)), 1, 1); pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringTable.GetString(5982))), 1, 1); pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringTable.GetString(128206))), 1, 1); index++;
                }
                else if (element.GetAttribute(Resources.StringTable.GetString(5384)) == Resources.StringTable.GetString(136458))
                {
                    // This row is numbered and advances index, but its number is not added to
                    // summary.
                    pdfGenerate.AddToCell2(index.ToString()); pdfGenerate.AddToCell2_Left(element.GetAttribute(Resources.StringTable.GetString(1068)), 1, 1); pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringTable.GetString(5982))), 1, 1); pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringTable.GetString(128206))), 1, 1); index++;
                }
                else if (element.GetAttribute(Resources.StringTable.GetString(5384)) == Resources.StringTable.GetString(11840))
                {
                    // This node writes no row and does not advance index. It only supplies the two
                    // totals for the closing row, and a later node of the same type overwrites
                    // them. The closing row's first cell must cover two columns so that, with the
                    // two amount cells, the row fills all four columns.
                    column3Total = Convert.ToDecimal(element.GetAttribute(Resources.StringTable.GetString(5982)) == "" ? Resources.StringTable.GetString(688) : element.GetAttribute(Resources.StringTable.GetString(5982))); column4Total = Convert.ToDecimal(element.GetAttribute(Resources.StringTable.GetString(128206)) == "" ? Resources.StringTable.GetString(688) : element.GetAttribute(Resources.StringTable.GetString(128206)));
                }
            } pdfGenerate.AddToCell2(Resources.StringTable.GetString(136464) + summary, 1, 2); pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(column3Total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1); pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(column4Total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1); pdfGenerate.AddInSection(table, section); pdfGenerate.NewSectionPage(section);
        }
    }
}
