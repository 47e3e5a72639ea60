/*
 * Renders a bill-of-quantities section into a PDF. The rows come from the XML document held in
 * GlobalCache.doc_temp. WriteDrawingSection adds a title and a project-name line to a new section.
 * It then asks wstb_tcs_qdb_w for a twelve-column table with a header row. Next it walks the
 * root's children and writes one twelve-cell row per list entry, each followed by rows for that
 * entry's ITEMINFODETAIL children. The filled table is appended to the section last, then a
 * section page break is issued.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace TB
{
    public class tCSQD_New_20
    {
        /// <summary>
        /// Builds the empty table with its header in bold 9-point type and returns it. The header
        /// cells go through pdfGenerate rather than straight to pdftb, so the call order here is
        /// their left-to-right order. The four cost sub-columns sit in a nested four-column table
        /// under a spanning "合价(元)" cell.
        /// </summary>
        private static PdfPTable wstb_tcs_qdb_w(PDFGenerate pdfGenerate, GlobalCache global)
        {
            float[] widths;
            PdfPTable pdftb;
            PdfPCell cell;
            pdfGenerate.SetFont("宋体", 9, iTextSharp.text.Font.BOLD);
            // Twelve relative widths, one per column. Every data row written by
            // WriteDrawingSection adds exactly twelve cells, so changing this count means changing
            // those rows too.
            widths = new float[] { 1f, 4f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            pdftb = pdfGenerate.CreatePDFTable(12, widths);
            // Marks the first row as the header, which iTextSharp repeats on each page the table
            // spans.
            pdftb.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("清单项目编码");
            pdfGenerate.AddToCell2("清单编码");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("单价(元)");
            pdfGenerate.AddToCell2("合价(元)");
            pdfGenerate.AddToCell2("备注");
            widths = new float[] { 2f, 2f, 2f, 2f };
            PdfPTable pdftb2 = pdfGenerate.CreatePDFTable(widths);
            cell = pdfGenerate.CreateCell2("合价(元)", 1, 4);
            pdftb2.AddCell(cell);
            pdftb2.AddCell(pdfGenerate.CreateCell2("合计"));
            pdftb2.AddCell(pdfGenerate.CreateCell2("人工费"));
            pdftb2.AddCell(pdfGenerate.CreateCell2("材料费"));
            pdftb2.AddCell(pdfGenerate.CreateCell2("机械费"));
            pdfGenerate.AddToCell2(pdftb2, 1, 4);
            pdfGenerate.AddToCell2("备注");

            return pdftb;
        }
        /// <summary>
        /// 编制一个分部分项工程量清单
        /// </summary>
        public static void WriteDrawingSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Section section;

            XmlElement xe;
            XmlElement xe_hzqd;
            section = pdfGenerate.CreateSection("编制一个分部分项工程量清单", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "编制一个分部分项工程量清单"), section);
            pdfGenerate.SetFont("宋体", 9);
            iTextSharp.text.Phrase ph1 = pdfGenerate.CreatePhrase("单项工程名称：");
            // The project name and the quoted section number are put on two lines inside the same
            // chunk.
            iTextSharp.text.Chunk ch1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "\n" + "标段：（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph1, ch1), section);

            // The helper leaves the font bold, so the next line resets it to regular 9-point
            // before any data cells are written.
            PdfPTable pdftb2 = wstb_tcs_qdb_w(pdfGenerate, globalCache);
            pdfGenerate.SetFont("宋体", 9);
            XmlNode DOC_ROOT = globalCache.doc_temp.SelectSingleNode("TenderProjectPackageUnit/");
            // Every child of the root is cast to XmlElement, so the root must hold only elements.
            // The cast throws on text or comment nodes.
            foreach (XmlNode node in DOC_ROOT.ChildNodes)
            {
                xe = (XmlElement)node;
                // An "Item" element is only a wrapper: its own children are the list rows. Any
                // other element is itself a row and goes to the else branch.
                if (node.LocalName == "Item")
                {
                    foreach (XmlNode node2 in node.ChildNodes)
                    {
                        // Each row writes its cells in header order. The name is left-aligned, and
                        // the money and quantity fields go through ConvertJE right-aligned.
                        xe_hzqd = (XmlElement)node2;
                        pdfGenerate.AddToCell2(xe_hzqd.GetAttribute("SEQUENCE_NUMBER"));
                        pdfGenerate.AddToCell2(xe_hzqd.GetAttribute("CODING"));
                        pdfGenerate.AddToCell2_Left(xe_hzqd.GetAttribute("BID_SECTION_NAME"));
                        pdfGenerate.AddToCell2(xe_hzqd.GetAttribute("MEASUREMENT_UNIT"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_hzqd.GetAttribute("QUANTITIES")));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_hzqd.GetAttribute("TOTAL_PRICE")));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_hzqd.GetAttribute("RENG_GONG_FEI")));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_hzqd.GetAttribute("CAI_LIAO_FEI")));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_hzqd.GetAttribute("JI_XIE_FEI")));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_hzqd.GetAttribute("SHEBEI_FEI")));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_hzqd.GetAttribute("ZHUOCUO_FEI")));
                        // The quantity field may hold non-numeric text. It is passed to ConvertJE
                        // only when double.TryParse accepts it; otherwise the raw string is shown.
                        // For example, "12.5" is formatted, while a dash stays a dash. The parsed
                        // value xs itself is not used.
                        string numericString = xe_hzqd.GetAttribute("GONG_CHENG_YONG_LIANG");
                        double xs = 0;
                        if (double.TryParse(numericString, out xs))
                        {
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(numericString));
                        }
                        else
                        {
                            pdfGenerate.AddToCell2_Right(numericString);
                        }
                        // Detail rows follow their parent row directly, so each parent is
                        // immediately followed by its breakdown in the printed table.
                        foreach (XmlNode node3 in node2.SelectNodes("ITEMINFODETAIL/"))
                        {
                            XmlElement xe_gj = (XmlElement)node3;
                            // A detail row's number joins the parent's number and its own. A
                            // parent numbered 3 with a detail numbered 2 prints as "3.2".
                            pdfGenerate.AddToCell2(xe_hzqd.GetAttribute("SEQUENCE_NUMBER") + "." + xe_gj.GetAttribute("SEQUENCE_NUMBER"));
                            // Detail rows show NAME in the column where parent rows show CODING.
                            pdfGenerate.AddToCell2(xe_gj.GetAttribute("NAME"));
                            pdfGenerate.AddToCell2_Left(xe_gj.GetAttribute("BID_SECTION_NAME"));
                            pdfGenerate.AddToCell2(xe_gj.GetAttribute("MEASUREMENT_UNIT"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_gj.GetAttribute("QUANTITIES")));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_gj.GetAttribute("TOTAL_PRICE")));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_gj.GetAttribute("RENG_GONG_FEI")));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_gj.GetAttribute("CAI_LIAO_FEI")));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_gj.GetAttribute("JI_XIE_FEI")));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_gj.GetAttribute("SHEBEI_FEI")));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_gj.GetAttribute("ZHUOCUO_FEI")));
                            numericString = xe_gj.GetAttribute("GONG_CHENG_YONG_LIANG");
                            xs = 0;
                            if (double.TryParse(numericString, out xs))
                            {
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(numericString));
                            }
                            else
                            {
                                pdfGenerate.AddToCell2_Right(numericString);
                            }
                        }

                    }
                    
                }
                else
                {
                    // Same twelve-cell layout as a row inside an Item wrapper, but read from the
                    // root child itself.
                    pdfGenerate.AddToCell2(xe.GetAttribute("SEQUENCE_NUMBER"));
                    pdfGenerate.AddToCell2(xe.GetAttribute("CODING"));
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("BID_SECTION_NAME"));
                    pdfGenerate.AddToCell2(xe.GetAttribute("MEASUREMENT_UNIT"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("QUANTITIES")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("TOTAL_PRICE")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("RENG_GONG_FEI")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("CAI_LIAO_FEI")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("JI_XIE_FEI")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("SHEBEI_FEI")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("ZHUOCUO_FEI")));
                    string numericString = xe.GetAttribute("GONG_CHENG_YONG_LIANG");
                    double xs = 0;
                    if (double.TryParse(numericString, out xs))
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(numericString));
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right(numericString);
                    }
                    // Details here are selected under the root child, mirroring the Item branch,
                    // where they are selected under each wrapped row.
                    foreach (XmlNode node3 in node.SelectNodes("ITEMINFODETAIL/"))
                    {
                        XmlElement xe_gj = (XmlElement)node3;
                        // Numbered as parent.detail, so parent 7 with detail 1 prints "7.1".
                        pdfGenerate.AddToCell2(xe.GetAttribute("SEQUENCE_NUMBER") + "." + xe_gj.GetAttribute("SEQUENCE_NUMBER"));
                        pdfGenerate.AddToCell2(xe_gj.GetAttribute("NAME"));
                        pdfGenerate.AddToCell2_Left(xe_gj.GetAttribute("BID_SECTION_NAME"));
                        pdfGenerate.AddToCell2(xe_gj.GetAttribute("MEASUREMENT_UNIT"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_gj.GetAttribute("QUANTITIES")));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_gj.GetAttribute("TOTAL_PRICE")));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_gj.GetAttribute("RENG_GONG_FEI")));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_gj.GetAttribute("CAI_LIAO_FEI")));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_gj.GetAttribute("JI_XIE_FEI")));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_gj.GetAttribute("SHEBEI_FEI")));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_gj.GetAttribute("ZHUOCUO_FEI")));
                        numericString = xe_gj.GetAttribute("GONG_CHENG_YONG_LIANG");
                        xs = 0;
                        if (double.TryParse(numericString, out xs))
                        {
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(numericString));
                        }
                        else
                        {
                            pdfGenerate.AddToCell2_Right(numericString);
                        }
                    }
                }
            }
            // The table is added to the section only after every row is written, so all rows land
            // in this one table.
            pdfGenerate.AddInSection(pdftb2, section);
            // Starts a new page after this section, so the next section begins on a fresh page.
            pdfGenerate.NewSectionPage(section);
        }
    }
}
