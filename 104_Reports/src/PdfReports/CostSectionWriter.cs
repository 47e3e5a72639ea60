/*
 * Renders a bid-opening summary as one PDF section: a bold title, a project-name line, and an
 * 8-column table built from an XML project document. CreateTitle builds the table and its header
 * row, and WriteJrg then appends the body rows through the shared pdfGenerate helper. The font is
 * set on pdfGenerate rather than passed to each cell, so the order of the SetFont calls decides
 * how the following text looks. Rows come only from ProjectUnit children whose PackageName is 壹.
 * Their Packet children with one of three names become headed groups with a subtotal row, other
 * children become single numbered rows, and a grand-total row closes the table before it is
 * attached to the section.
 */
namespace PdfReports
{
    #region << CostSectionWriter >>

    /// <summary>
    /// 开标一览表 PDF 输出
    /// </summary>
    public class CostSectionWriter
    {
        /// <summary>
        /// 创建表头
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateTitle(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            // 设置字体，字体大小
            pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFGenerate.FontName_HEITI, 9);

            // These are relative widths for the 8 columns, 17 parts in all. The name column gets 4
            // parts, about 24% of the width, the number column gets 1, and each other column gets
            // 2.
            float[] widths = {1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f};
            iTextSharp.text.pdf.PdfPTable pdfTable = pdfGenerate.CreatePDFTable(8, widths);
            // Marks the first row as a header, which iTextSharp repeats at the top of each page
            // when the table breaks across pages.
            pdfTable.HeaderRows = 1;
            // These six cells fill columns 1 to 6. A single nested table fills the last two
            // columns below.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("投标单位名称");
            pdfGenerate.AddToCell2("价格1");
            pdfGenerate.AddToCell2("价格2");
            pdfGenerate.AddToCell2("价格3");
            pdfGenerate.AddToCell2("价格4");

            // The nested table splits the last two outer columns into a small grid: a top cell
            // spanning both columns sits over two sub-headings. This gives a grouped heading
            // without adding a second outer header row.
            float[] widths1 = {2f, 2f};
            iTextSharp.text.pdf.PdfPTable pdfTableInner = pdfGenerate.CreatePDFTable(widths1);
            pdfTableInner.AddCell(pdfGenerate.CreateCell2("其他内容", 1, 2));
            pdfTableInner.AddCell(pdfGenerate.CreateCell2("是否合理"));
            pdfTableInner.AddCell(pdfGenerate.CreateCell2("是否建议超概"));

            // 设置PdfPCell的列跨
            pdfGenerate.AddToCell2(pdfTableInner, 1, 2);
            // Only the header row is filled here. Callers must append body rows that each add up
            // to exactly 8 columns, or the grid shifts.
            return pdfTable;
        }

        /// <summary>
        /// 输出开标一览表
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        /// <param name="xmlDanWeiGCDoc"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteJrg(
            Alvorio.ZTB.Core.PDFGenerate pdfGenerate,
            PdfWriterDialog.GlobalCache globalCache,
            System.Xml.XmlDocument xmlDanWeiGCDoc)
        {
            // 添加主标题

            iTextSharp.text.Section setMain = pdfGenerate.CreateSection("开标一览表", 1, globalCache.chap);
            pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFGenerate.FontName_HEITI, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "开标一览表"), setMain);

            // 添加说明文字
            pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFGenerate.FontName_HEITI, 9);

            iTextSharp.text.Phrase hbsm = pdfGenerate.CreatePhrase("项目名称：");
            // Joins code and name with full-width brackets. For example, strDwgcBH "A01" and
            // strDwgcMC "Office" give "A01（Office）".
            iTextSharp.text.Chunk hbsm1 = pdfGenerate.CreateChunk(globalCache.strDwgcBH + "（" + globalCache.strDwgcMC + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(hbsm, hbsm1), setMain);

            // PDF创建表头
            iTextSharp.text.pdf.PdfPTable pdfTable = CreateTitle(pdfGenerate);

            // Requires /ProjectXmlBody/ProjectUnit to exist. SelectSingleNode returns null when it
            // is absent, and reading ChildNodes then throws NullReferenceException.
            System.Xml.XmlNodeList unitNodeL =
                xmlDanWeiGCDoc.SelectSingleNode("/ProjectXmlBody/ProjectUnit").ChildNodes;
            // Running row number shared across all units and groups. It is reset to 1 only after a
            // Packet group, so plain rows continue from where the last row left it. For example,
            // two plain rows numbered 1 and 2, followed by a 建筑 group with three items, number
            // those items 3, 4 and 5, and the next plain row is 1 again.
            int i = 1;
            foreach (System.Xml.XmlNode unitNode in unitNodeL)
            {
                // The cast assumes every child is an element. A comment or text node among the
                // children throws InvalidCastException, and the same holds for the casts at each
                // level below.
                System.Xml.XmlElement xmlUnitGCelem = (System.Xml.XmlElement) unitNode;
                // GetAttribute returns an empty string for a missing attribute. A unit without
                // PackageName, or with any other value, therefore adds no rows.
                if (xmlUnitGCelem.GetAttribute("PackageName") == "壹")
                {
                    foreach (System.Xml.XmlNode gcNode in unitNode.ChildNodes)
                    {
                        System.Xml.XmlElement xmlGCelem = (System.Xml.XmlElement) gcNode;
                        // Packet children become groups. A Packet whose SubProjectName matches
                        // none of the three branches is skipped together with all its children.
                        if ((gcNode.LocalName == "Packet"))
                        {
                            // 建筑工程报价清单
                            if (xmlGCelem.GetAttribute("SubProjectName") == "建筑工程报价清单")
                            {
                                // 添加表标题
                                pdfGenerate.AddToCell2("1");
                                // The heading row is a fixed group number, the group name and six
                                // empty cells, 8 cells in all.
                                pdfGenerate.AddToCell2_Left(xmlGCelem.GetAttribute("SubProjectName"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");

                                // Each child of the Packet is one priced row: number, name,
                                // SubCBPrice as given, BulidingPrice formatted by ConvertJE and
                                // right-aligned, then four empty cells.
                                foreach (System.Xml.XmlNode gcGCNode in gcNode.ChildNodes)
                                {
                                    System.Xml.XmlElement xmlGCGCelem = (System.Xml.XmlElement) gcGCNode;
                                    pdfGenerate.AddToCell2("" + i++);
                                    pdfGenerate.AddToCell2_Left(xmlGCGCelem.GetAttribute("SubProjectName"), 1, 1);
                                    pdfGenerate.AddToCell2(xmlGCGCelem.GetAttribute("SubCBPrice"));
                                    pdfGenerate.AddToCell2_Right(
                                        Alvorio.ZTB.Core.PDFGenerate.ConvertJE(
                                            xmlGCGCelem.GetAttribute("BulidingPrice")), 1, 1);
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("");
                                }
                                // In the subtotal row the label spans six columns, and two empty
                                // cells make up the 8.
                                pdfGenerate.AddToCell2("建筑工程报价清单（明细）合计", 1, 6);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                // Resetting here makes the next group or plain row start again at
                                // 1.
                                i = 1;
                            }
                            // 安装工程报价清单
                            else if (xmlGCelem.GetAttribute("SubProjectName") == "安装工程报价清单")
                            {
                                // 添加表标题
                                pdfGenerate.AddToCell2("2");
                                pdfGenerate.AddToCell2_Left(xmlGCelem.GetAttribute("SubProjectName"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");

                                foreach (System.Xml.XmlNode gcGCNode in gcNode.ChildNodes)
                                {
                                    System.Xml.XmlElement xmlGCGCelem = (System.Xml.XmlElement) gcGCNode;
                                    pdfGenerate.AddToCell2("" + i++);
                                    pdfGenerate.AddToCell2_Left(xmlGCGCelem.GetAttribute("SubProjectName"), 1, 1);
                                    pdfGenerate.AddToCell2(xmlGCGCelem.GetAttribute("SubCBPrice"));
                                    pdfGenerate.AddToCell2_Right(
                                        Alvorio.ZTB.Core.PDFGenerate.ConvertJE(
                                            xmlGCGCelem.GetAttribute("BulidingPrice")), 1, 1);
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("");
                                }
                                pdfGenerate.AddToCell2("安装工程报价清单（明细）合计", 1, 6);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                i = 1;
                            }
                            // 市政工程报价清单
                            else if (xmlGCelem.GetAttribute("SubProjectName") == "市政工程报价清单")
                            {
                                // 添加表标题
                                pdfGenerate.AddToCell2("3");
                                pdfGenerate.AddToCell2_Left(xmlGCelem.GetAttribute("SubProjectName"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");

                                foreach (System.Xml.XmlNode gcGCNode in gcNode.ChildNodes)
                                {
                                    System.Xml.XmlElement xmlGCGCelem = (System.Xml.XmlElement) gcGCNode;
                                    pdfGenerate.AddToCell2("" + i++);
                                    pdfGenerate.AddToCell2_Left(xmlGCGCelem.GetAttribute("SubProjectName"), 1, 1);
                                    pdfGenerate.AddToCell2(xmlGCGCelem.GetAttribute("SubCBPrice"));
                                    pdfGenerate.AddToCell2_Right(
                                        Alvorio.ZTB.Core.PDFGenerate.ConvertJE(
                                            xmlGCGCelem.GetAttribute("BulidingPrice")), 1, 1);
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2("");
                                }
                                pdfGenerate.AddToCell2("市政工程报价单（明细）合计", 1, 6);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                i = 1;
                            }
                        }
                        else
                        {
                            // 添加表标题
                            pdfGenerate.AddToCell2("" + i++);
                            pdfGenerate.AddToCell2_Left(xmlGCelem.GetAttribute("SubProjectName"), 1, 1);
                            pdfGenerate.AddToCell2(xmlGCelem.GetAttribute("SubCBPrice"));
                            pdfGenerate.AddToCell2_Right(
                                Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlGCelem.GetAttribute("BulidingPrice")), 1, 1);
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2("");
                        }
                    }
                }
            }
            // The grand-total row closes the table after all units, using the same 6 + 2 layout as
            // the subtotals. It is written even when no unit matched, which leaves a table of
            // header and total only.
            pdfGenerate.AddToCell2("投标总价合计", 1, 6);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The table is attached only after every row has been added, so the section receives
            // the complete table.
            pdfGenerate.AddInSection(pdfTable, setMain);
            pdfGenerate.NewSectionPage(setMain);
        }
    }

    #endregion
}
