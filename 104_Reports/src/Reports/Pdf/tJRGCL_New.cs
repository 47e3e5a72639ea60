/*
 * Writes the materials-cost section in the same shape as the machinery section: a heading, a
 * construction-unit line, and a six-column table filled from globalCache.doc_temp. WriteJrgcl
 * scans the CATEGORY children of Root for CHILDREN elements marked SUBTOTAL1. It writes one row
 * per child element and adds each SUM to a running total that closes the table. The header method
 * and the row loop share the generator's current table and font, so they must run in that order.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Xml;
using System.Runtime.CompilerServices;
using Alvorio.PingBiao.QingBiao;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace Reports.Pdf
{
    /// <summary>
    /// 计入工程材料费
    /// </summary>
    public class tJRGCL_New
    {
        /// <summary>
        /// 主要材料费头部
        /// </summary>
        private static PdfPTable CreateTableCLFHeader(PDFGenerate o)
        {
            o.SetFont(ZTBChapterSet.TableTitleFont, 10f, 1);
            // The name column gets 5 of the 15 width units, and the other five columns get 2 each.
            float[] widths = { 2f, 5f, 2f, 2f, 2f, 2f };
            PdfPTable TableCLFHeader = o.CreatePDFTable(6, widths);
            // Marking one header row makes iTextSharp repeat it on each page the table spans.
            TableCLFHeader.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("名称");
            o.AddToCell2("单位");
            o.AddToCell2("单价");
            o.AddToCell2("数量");
            o.AddToCell2("金额");
            return TableCLFHeader;
        }
        /// <summary>
        /// 生成主要材料费
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void WriteJrgcl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The section is attached to globalCache.chap, so that chapter must exist before the
            // call.
            Section sec = pdfGenerate.CreateSection("计入工程材料费", 1, globalCache.chap);
            pdfGenerate.SetFont(ZTBChapterSet.TableTitleFont, 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "计入工程材料费"), sec);
            pdfGenerate.SetFont(ZTBChapterSet.TableTitleFont, 12f, 1);
            Phrase jsdwPhrase = pdfGenerate.CreatePhrase("建设单位");
            pdfGenerate.SetFont(ZTBChapterSet.TableTitleFont, 12f);
            Chunk dwChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(jsdwPhrase, dwChunk), sec);
            PdfPTable tableCLFHeader = CreateTableCLFHeader(pdfGenerate);
            // The font is reset after the header so that the rows do not inherit the header
            // styling.
            pdfGenerate.SetFont(ZTBChapterSet.TableTitleFont, 10f);
            XmlNode xmlRoot = globalCache.doc_temp.SelectSingleNode("Root");
            double d13 = 0;
            foreach (XmlNode xmlNode in xmlRoot.ChildNodes)
            {
                XmlElement xeNode = (XmlElement)xmlNode;

                // Only CATEGORY elements are searched and other top-level nodes are skipped,
                // though each one must still be an element to pass the cast above.
                if (xeNode.GetAttribute("NODETYPE") == "CATEGORY")
                {
                    foreach (XmlElement node in xmlNode.SelectNodes("./CHILDREN"))
                    {
                        // SUBTOTAL1 picks the materials group, while the machinery section reads
                        // SUBTOTAL2 from the same tree.
                        if (node.GetAttribute("NODETYPE") == "SUBTOTAL1")
                        {
                            //工程材料取费

                            foreach (XmlElement node_2 in node.ChildNodes)
                            {
                                // Each row has six cells in header order: serial, left-aligned
                                // name and unit, then right-aligned price, quantity and amount.
                                pdfGenerate.AddToCell2(node_2.GetAttribute("XUHAO"));
                                pdfGenerate.AddToCell2_Left(node_2.GetAttribute("DEVICENAME"), 1, 1);
                                pdfGenerate.AddToCell2(node_2.GetAttribute("UNIT"));
                                // An empty DANWEI is read as 0, so a blank price reaches ConvertJE
                                // as "0" after rounding.
                                double d_DANWEI = double.Parse(node_2.GetAttribute("DANWEI") == "" ? "0" : node_2.GetAttribute("DANWEI"));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(d_DANWEI, 3).ToString()), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node_2.GetAttribute("NUM")), 1, 1);
                                // A row with no SUM adds nothing, while a non-numeric SUM throws
                                // FormatException and stops the whole section.
                                d13 += double.Parse(node_2.GetAttribute("SUM") == "" ? "0" : node_2.GetAttribute("SUM"));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node_2.GetAttribute("SUM")), 1, 1);

                            }
                        }
                    }
                }
            }
            pdfGenerate.AddToCell2("合计", 1, 5);
           
            // The total is rounded to two places, e.g. sums of 100.5 and 20.257 give 120.757,
            // which is shown as 120.76.
            pdfGenerate.AddToCell2_Right(Math.Round(d13, 2).ToString(), 1, 1);
            pdfGenerate.AddInSection(tableCLFHeader, sec);
            pdfGenerate.NewSectionPage(sec);
        }
    }
}
