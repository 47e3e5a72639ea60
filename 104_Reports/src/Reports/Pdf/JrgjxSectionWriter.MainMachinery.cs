/*
 * Writes the machinery-cost section: a heading, a construction-unit line, then a six-column table
 * whose rows come from the XML tree in globalCache.doc_temp. WriteJrgjx walks the CATEGORY
 * children of Root, takes their CHILDREN elements marked SUBTOTAL2, and turns each child of those
 * into one table row. The SUM attributes of these rows are added into a running total, which is
 * written in the last row. CreateTableJXFHeader must run before any row cells are added, because
 * it starts the table that those cells fill.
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
    /// 主要机械费
    /// </summary>
    public partial class JrgjxSectionWriter
    {
        /// <summary>
        /// 主要机械费头部
        /// </summary>
        private static PdfPTable CreateTableJXFHeader(PDFGenerate o)
        {
            o.SetFont(ZTBChapterSet.TableTitleFont, 10f, 1);
            // Of the 17 width units, the name column gets 5 and the rate and quantity columns get
            // 3 each.
            float[] widths = { 2f, 5f, 2f, 3f, 3f, 2f };
            PdfPTable TableJXFHeader = o.CreatePDFTable(6, widths);
            TableJXFHeader.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("名称");
            o.AddToCell2("单位");
            o.AddToCell2("定额综合台班单价");
            o.AddToCell2("定额数量（台班）");
            o.AddToCell2("金额");
            return TableJXFHeader;
        }
        /// <summary>
        /// 生成主要机械费
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void WriteJrgjx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section sec = pdfGenerate.CreateSection("计入工程机械费", 1, globalCache.chap);
            pdfGenerate.SetFont(ZTBChapterSet.TableTitleFont, 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "计入工程机械费"), sec);
            pdfGenerate.SetFont(ZTBChapterSet.TableTitleFont, 12f, 1);
            Phrase jsdwPhrase = pdfGenerate.CreatePhrase("建设单位");
            pdfGenerate.SetFont(ZTBChapterSet.TableTitleFont, 12f);
            Chunk dwChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(jsdwPhrase, dwChunk), sec);
            PdfPTable tableJXFHeader = CreateTableJXFHeader(pdfGenerate);
            pdfGenerate.SetFont(ZTBChapterSet.TableTitleFont, 10f);
            // If doc_temp has no Root element, SelectSingleNode returns null and the loop below
            // throws.
            XmlNode xmlRoot = globalCache.doc_temp.SelectSingleNode("Root");
            // This total covers the SUM of every matching row across all CATEGORY groups, not just
            // one group.
            double d13 = 0;
            foreach (XmlNode xmlNode in xmlRoot.ChildNodes)
            {
                // Each child of Root is cast to XmlElement, so a comment or text node at this
                // level throws InvalidCastException.
                XmlElement xeNode = (XmlElement)xmlNode;
                
                if (xeNode.GetAttribute("NODETYPE") == "CATEGORY")
                {
                    // The path selects only direct children named CHILDREN; deeper CHILDREN
                    // elements are not visited.
                    foreach (XmlElement node in xmlNode.SelectNodes("./CHILDREN"))
                    {
                        if (node.GetAttribute("NODETYPE") == "SUBTOTAL2")
                        {
                            //工程机械费

                            foreach (XmlElement node_2 in node.ChildNodes)
                            {
                                pdfGenerate.AddToCell2(node_2.GetAttribute("XUHAO"));
                                pdfGenerate.AddToCell2_Left(node_2.GetAttribute("DEVICENAME"), 1, 1);
                                pdfGenerate.AddToCell2(node_2.GetAttribute("UNIT"));
                                // An empty DANWEI counts as 0; any other non-numeric text makes
                                // double.Parse throw, and parsing follows the current culture.
                                double d_DANWEI = double.Parse(node_2.GetAttribute("DANWEI") == "" ? "0" : node_2.GetAttribute("DANWEI"));
                                // The unit price is rounded to three places before formatting,
                                // e.g. 12.34567 becomes 12.346.
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d_DANWEI, 3).ToString()), 1, 1);
                                // NUM and SUM are passed on as given in the XML, with no rounding.
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node_2.GetAttribute("NUM")), 1, 1);
                                // An empty SUM adds 0 to the total, but its cell is still built
                                // from the empty attribute string.
                                d13 += double.Parse(node_2.GetAttribute("SUM") == "" ? "0" : node_2.GetAttribute("SUM"));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node_2.GetAttribute("SUM")), 1, 1);

                            }
                        }
                    }
                }
            }
            // Spanning five columns, the label and the one total cell together fill the six-column
            // row.
            pdfGenerate.AddToCell2("合计", 1, 5);
            
            // The total is rounded to two places, e.g. 10.004 + 2.1 gives 12.104, shown as 12.1,
            // and unlike the row amounts it is not passed through ConvertJE.
            pdfGenerate.AddToCell2_Right(Math.Round(d13, 2).ToString(), 1, 1);
            pdfGenerate.AddInSection(tableJXFHeader, sec);
            pdfGenerate.NewSectionPage(sec);
        }
    }
}
