/*
 * Writes a report section with a bold title, a caption line built from globalCache fields, and an
 * eight-column table whose header ends in a nested two-level cell. After the header, the children
 * of one node read through globalCache.ReadNode_Temp are scanned three times. Each pass picks
 * children with one element name, writes a label row and one row per grandchild, then writes a
 * subtotal row. The three passes fix the order of the categories in the output, whatever the order
 * of the children in the XML. A final total row is written even when the node is missing, and it
 * is then the only row after the header.
 */
using System;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.Windows.Forms;


namespace PdfReports2
{
    /// <summary>
    /// 甲乙供表格
    /// </summary>
    public partial class JrgSectionWriter
    {
        /// <summary>
        /// Widths 1,4,2,2,2,2,2,2 share 17 parts across eight columns. Six title cells fill the
        /// first six columns. The last two columns are covered by a nested two-column table added
        /// with a column span of 2, so the header row totals 8. Inside that table, the first cell
        /// spans both columns as the top line, and the next two cells sit beneath it, one per
        /// column. HeaderRows = 1 repeats this whole row on each page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.Strings.Get(872), 9);
            float[] arWidth = new float[] { 1, 4, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(8, arWidth);
            table.HeaderRows=1;
            pdfGenerate.AddToCell2(StringResources.Strings.Get(13370));
            pdfGenerate.AddToCell2(StringResources.Strings.Get(888));
            pdfGenerate.AddToCell2(StringResources.Strings.Get(1390));
            pdfGenerate.AddToCell2(StringResources.Strings.Get(13378));
            pdfGenerate.AddToCell2(StringResources.Strings.Get(13390));
            pdfGenerate.AddToCell2(StringResources.Strings.Get(13402));
            arWidth = new float[] { 2, 2 };
            PdfPTable t_jbbf = pdfGenerate.CreatePDFTable(arWidth);
            t_jbbf.AddCell(pdfGenerate.CreateCell2(StringResources.Strings.Get(2870),1,2));
            t_jbbf.AddCell(pdfGenerate.CreateCell2(StringResources.Strings.Get(13420)));
            t_jbbf.AddCell(pdfGenerate.CreateCell2(StringResources.Strings.Get(13428)));
            pdfGenerate.AddToCell2(t_jbbf,1,2);
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteJrg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringResources.Strings.Get(13436), 1, globalCache.chap);
            // The font switches to 18-point bold only for the title paragraph. It goes back to 9
            // points before the caption and the table cells are created.
            pdfGenerate.SetFont(StringResources.Strings.Get(872), 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.Strings.Get(13436)), section);
            pdfGenerate.SetFont(StringResources.Strings.Get(872), 9);
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.Strings.Get(944));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.Strings.Get(7796) + globalCache.strDwgcBH + StringResources.Strings.Get(7802));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            PdfPTable table = CreateHeaderTable(pdfGenerate);

            // This can be null. In that case all three category passes and their subtotal rows are
            // skipped.
            XmlNode node = globalCache.ReadNode_Temp(StringResources.Strings.Get(13536));

            if (node != null)
            {
                // First pass: only children whose LocalName matches string 6956 produce rows.
                // Every child is cast to XmlElement before the name test, so a non-element child
                // such as a comment throws InvalidCastException in each pass.
                foreach (XmlNode itemNode in node.ChildNodes)
                {
                    XmlElement itemElement = (XmlElement)itemNode;
                    #region 分组诊断
                    if (itemElement.LocalName == StringResources.Strings.Get(6956))
                    {
                        // Category label row: a fixed marker in column 1, the category text in
                        // column 2, and six blank cells to complete the eight columns.
                        pdfGenerate.AddToCell2(StringResources.Strings.Get(1428));
                        pdfGenerate.AddToCell2_Left(StringResources.Strings.Get(6956),1,1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");

                        #region 清单诊断
                        // One eight-cell row per grandchild. Columns 1 to 3 hold attribute values,
                        // and column 4 holds the amount formatted by PDFGenerate.ConvertJE and
                        // right-aligned. The other four cells are blank. An empty amount attribute
                        // is replaced by string 1874 before Convert.ToDecimal, and a non-numeric
                        // value makes ToDecimal throw FormatException, which stops the whole
                        // section.
                        foreach (XmlNode node_sub in itemNode.ChildNodes)
                        {
                            XmlElement retElement_sub = (XmlElement)node_sub;
                            pdfGenerate.AddToCell2(retElement_sub.GetAttribute(StringResources.Strings.Get(880)));
                            pdfGenerate.AddToCell2_Left(retElement_sub.GetAttribute(StringResources.Strings.Get(1382)), 1, 1);
                            pdfGenerate.AddToCell2(retElement_sub.GetAttribute(StringResources.Strings.Get(1390)));
                            decimal jbbf = Convert.ToDecimal(retElement_sub.GetAttribute(StringResources.Strings.Get(13378)) == "" ? StringResources.Strings.Get(1874) : retElement_sub.GetAttribute(StringResources.Strings.Get(13378)));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(retElement_sub.GetAttribute(StringResources.Strings.Get(13378))), 1, 1);
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2("");
                        }
                        #endregion

                    }
                    #endregion
                }
                // Subtotal row for this pass: the label spans six columns, then two cells complete
                // the row. It is written even when no child matched.
                pdfGenerate.AddToCell2(StringResources.Strings.Get(13496),1,6);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2("");


                // Second pass over the same children, now matching string 13566. The label row and
                // item rows use the same layout as the first pass.
                foreach (XmlNode itemNode in node.ChildNodes)
                {
                    XmlElement itemElement = (XmlElement)itemNode;
                    #region 材料诊断
                    if (itemElement.LocalName == StringResources.Strings.Get(13566))
                    {
                        pdfGenerate.AddToCell2(StringResources.Strings.Get(1458));
                        pdfGenerate.AddToCell2_Left(StringResources.Strings.Get(13566),1,1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");

                        #region 清单诊断
                        foreach (XmlNode node_sub in itemNode.ChildNodes)
                        {
                            XmlElement retElement_sub = (XmlElement)node_sub;
                            pdfGenerate.AddToCell2(retElement_sub.GetAttribute(StringResources.Strings.Get(880)));
                            pdfGenerate.AddToCell2_Left(retElement_sub.GetAttribute(StringResources.Strings.Get(1382)), 1, 1);
                            pdfGenerate.AddToCell2(retElement_sub.GetAttribute(StringResources.Strings.Get(1390)));
                            decimal jbbf = Convert.ToDecimal(retElement_sub.GetAttribute(StringResources.Strings.Get(13378)) == "" ? StringResources.Strings.Get(1874) : retElement_sub.GetAttribute(StringResources.Strings.Get(13378)));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(retElement_sub.GetAttribute(StringResources.Strings.Get(13378))), 1, 1);
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2("");
                        }
                        #endregion

                    }
                    #endregion
                }
                pdfGenerate.AddToCell2(StringResources.Strings.Get(13508),1,6);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2("");

                // Third pass, matching string 13574, with the same eight-cell layout.
                foreach (XmlNode itemNode in node.ChildNodes)
                {
                    XmlElement itemElement = (XmlElement)itemNode;
                    #region 设备诊断
                    if (itemElement.LocalName == StringResources.Strings.Get(13574))
                    {
                        pdfGenerate.AddToCell2(StringResources.Strings.Get(1488));
                        pdfGenerate.AddToCell2_Left(StringResources.Strings.Get(13582),1,1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");

                        #region 清单诊断
                        foreach (XmlNode node_sub in itemNode.ChildNodes)
                        {
                            XmlElement retElement_sub = (XmlElement)node_sub;
                            pdfGenerate.AddToCell2(retElement_sub.GetAttribute(StringResources.Strings.Get(880)));
                            pdfGenerate.AddToCell2_Left(retElement_sub.GetAttribute(StringResources.Strings.Get(1382)), 1, 1);
                            pdfGenerate.AddToCell2(retElement_sub.GetAttribute(StringResources.Strings.Get(1390)));
                            decimal jbbf = Convert.ToDecimal(retElement_sub.GetAttribute(StringResources.Strings.Get(13378)) == "" ? StringResources.Strings.Get(1874) : retElement_sub.GetAttribute(StringResources.Strings.Get(13378)));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(retElement_sub.GetAttribute(StringResources.Strings.Get(13378))), 1, 1);
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2("");
                        }
                        #endregion

                    }
                    #endregion

                }
                pdfGenerate.AddToCell2(StringResources.Strings.Get(13520),1,6);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2("");
            }

            // This closing row sits outside the null check, so it appears in every case. It uses
            // the same 6 + 1 + 1 column layout as the subtotals.
            pdfGenerate.AddToCell2(StringResources.Strings.Get(10456),1,6);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2("");


            pdfGenerate.AddInSection(table, section);

            pdfGenerate.NewSectionPage(section);
        }

    }
}
