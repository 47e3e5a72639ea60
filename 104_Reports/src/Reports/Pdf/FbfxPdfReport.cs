/*
 * Builds one PDF section that lists items from an XML tree as a ten-column table, then ends it
 * with a bidder signature line and an address line. WriteFbfx writes the section title and the
 * project heading, gets the table from CreateHeaderTable, and has WriteRows fill it by walking the
 * node tree recursively. WriteRows uses HasDetailDescendant to decide which group nodes get a row,
 * and SumTotals to compute that row's two totals from the details beneath it. The AddToCell2 calls
 * take no table argument, so the code depends on pdfGenerate keeping the table being filled and
 * the current font between calls.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Pdf
{
    public class FbfxPdfReport
    {
        /// <summary>
        /// Emits ten column slots: five single cells, two nested tables of two columns each, and
        /// the remark cell (5 + 2 + 2 + 1 = 10). The header therefore fills exactly one row, and
        /// HeaderRows = 1 repeats that row on each page. Keep the slot count at ten when editing,
        /// or later rows shift.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private static PdfPTable CreateHeaderTable(global::Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("首体", 10f, 1);  //设置字体
            //表单
            float[] widths = new float[] { 3f, 4f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            // AddToCell2 is never given headerTable, so these header cells, and the rows WriteRows
            // adds later, reach it only through pdfGenerate's own state.
            PdfPTable headerTable = pdfGenerate.CreatePDFTable(10, widths);
            headerTable.HeaderRows = 1;  //重复表头

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目编码");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程数量");

            //合价
            widths = new float[] { 2f, 2f };
            PdfPTable subTable = pdfGenerate.CreatePDFTable(widths);
            subTable.AddCell(pdfGenerate.CreateCell2("合价", 1, 2));
            subTable.AddCell(pdfGenerate.CreateCell2("元"));
            subTable.AddCell(pdfGenerate.CreateCell2("分"));
            // The 1, 2 arguments give this nested table two of the ten header columns, which the
            // ten-slot count above requires.
            pdfGenerate.AddToCell2(subTable, 1, 2);
            //单价
            widths = new float[] { 2f, 2f };
            subTable = pdfGenerate.CreatePDFTable(widths);
            subTable.AddCell(pdfGenerate.CreateCell2("单价", 1, 2));
            subTable.AddCell(pdfGenerate.CreateCell2("元"));
            subTable.AddCell(pdfGenerate.CreateCell2("分"));

            pdfGenerate.AddToCell2(subTable, 1, 2);
            pdfGenerate.AddToCell2("备注");
            return headerTable;
        }

        /// <summary>
        /// Steps run in this order: title, blank line, project line, blank line, then the table.
        /// WriteRows adds its data rows before the signature and address rows are appended. The
        /// table goes into the section only at the end, and NewSectionPage is called on that
        /// section after it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFbfx(global::Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string FileType) //子目
        {
            Section fbfxSection = pdfGenerate.CreateSection(XmlNodeName.FBFX, 1, globalCache.chap);
            pdfGenerate.SetFont("首体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, XmlNodeName.FBFX), fbfxSection);  //章节的标题

            pdfGenerate.SetFont("首体", 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, WenJuan.TB.KongGe_4), fbfxSection);  //加个空行
            Paragraph paragraph;
            paragraph = new Paragraph();
            paragraph.Add(new Chunk("项目名称：", pdfGenerate.SetFont("首体", 9f)));
            Chunk projectChunk;
            projectChunk = new Chunk(globalCache.strXMMC + " ", pdfGenerate.SetFont("首体", 9f));
            projectChunk.SetUnderline(0.1f, -2f);
            paragraph.Add(projectChunk);
            paragraph.Add(new Chunk("      分部工程名称：", pdfGenerate.SetFont("首体", 9f)));
            Chunk unitProjectChunk;
            unitProjectChunk = new Chunk(globalCache.strDwgcMC + " ", pdfGenerate.SetFont("首体", 9f));
            unitProjectChunk.SetUnderline(0.1f, -2f);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(paragraph, unitProjectChunk), fbfxSection);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, WenJuan.TB.KongGe_4), fbfxSection);  //加个空行

            //表头
            PdfPTable table = CreateHeaderTable(pdfGenerate);

            pdfGenerate.SetFont("首体", 9f);

            // SelectSingleNode returns null when the path matches nothing, and WriteRows reads
            // node.ChildNodes straight away, so doc_temp must contain this node.
            XmlNode node = globalCache.doc_temp.SelectSingleNode(TzWenJuan.TB.TZ9_XMDCB_TBGS);
            WriteRows(pdfGenerate, globalCache, node);

            string tbfy_xmdm = "";
            // Only this exact FileType string selects the first label text; any other value,
            // including null, takes the second.
            if (FileType == "Z3B42f4be") tbfy_xmdm = TzWenJuan.TB.TZ9_XMDCB_TBGS_TBFY.Z3B42d1e9db8981145;
            else tbfy_xmdm = TzWenJuan.TB.TZ9_XMDCB_TBGS_TBFY.Z3B42dc9d1ebcc3069;

            paragraph = new Paragraph();
            paragraph.Add(new Chunk(tbfy_xmdm, pdfGenerate.SetFont("首体", 9f)));

            Chunk bidderChunk = new Chunk(globalCache.strTBDW + "  ", pdfGenerate.SetFont("首体", 9f));  //全局变量
            bidderChunk.SetUnderline(0.1f, -2f);
            paragraph.Add(bidderChunk);
            paragraph.Add(new Chunk("（盖单位印章）", pdfGenerate.SetFont("首体", 9f)));

            // With Colspan 10 and no border, the signature becomes a plain line across the whole
            // table width, placed after the last data row.
            PdfPCell SignCell = new PdfPCell(paragraph);
            SignCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
            SignCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            SignCell.Rowspan = 1;
            SignCell.Colspan = 10;
            SignCell.PaddingTop = 5.0f;
            SignCell.PaddingBottom = 5.0f;
            SignCell.Border = PdfPCell.NO_BORDER;
            table.AddCell(SignCell);


            pdfGenerate.SetFont("首体", 9f);

            //单位行
            paragraph = new Paragraph();

            // The address in TbrDFSS is split at the first 省, 市 and 公司 into three underlined
            // blanks. For "A省BC市D公司": pos = 1, pos2 = 4, pos3 = 6, giving sheng "A", shi =
            // Substring(2, 2) = "BC" and xian = Substring(5, 1) = "D". TbrDFSS must not be null,
            // because IndexOf is called on it directly.
            int pos = globalCache.TbrDFSS.IndexOf("省");
            int pos2 = globalCache.TbrDFSS.IndexOf("市");
            int pos3 = globalCache.TbrDFSS.IndexOf("公司");
            string sheng = pos < 0 ? "" : globalCache.TbrDFSS.Substring(0, pos);
            Chunk cksheng = new Chunk("  " + sheng + "  ", pdfGenerate.SetFont("首体", 9f)); //省
            cksheng.SetUnderline(0.1f, -2f);
            paragraph.Add(cksheng);  //全局变量
            paragraph.Add(new Chunk("省", pdfGenerate.SetFont("首体", 9f)));


            // A missing 市, or one before 省 (pos2 <= pos), leaves shi empty. With no 省 (pos = -1),
            // the city text starts at index 0.
            string shi = pos2 <= pos ? "" : globalCache.TbrDFSS.Substring(pos + 1, pos2 - pos - 1);
            Chunk ckshi = new Chunk("  " + shi + "  ", pdfGenerate.SetFont("首体", 9f));  //市
            ckshi.SetUnderline(0.1f, -2f);
            paragraph.Add(ckshi);  //全局变量

            paragraph.Add(new Chunk("市", pdfGenerate.SetFont("首体", 9f)));

            // A missing 公司 leaves xian empty. With no 市 (pos2 = -1), the county text runs from
            // index 0 up to 公司, so the province part is included.
            string xian = pos3 <= pos2 ? "" : globalCache.TbrDFSS.Substring(pos2 + 1, pos3 - pos2 - 1);
            Chunk ckxian = new Chunk("  " + xian + "  ", pdfGenerate.SetFont("首体", 9f));  //县
            ckxian.SetUnderline(0.1f, -2f);
            paragraph.Add(ckxian);  //全局变量

            paragraph.Add(new Chunk("公司", pdfGenerate.SetFont("首体", 9f)));
            SignCell = new PdfPCell(paragraph);
            SignCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
            SignCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            SignCell.Rowspan = 1;
            SignCell.Colspan = 10;
            SignCell.PaddingTop = 5.0f;
            SignCell.PaddingBottom = 5.0f;
            SignCell.Border = PdfPCell.NO_BORDER;
            table.AddCell(SignCell);

            // The table is added only after the signature and address rows, so the section
            // receives it complete.
            pdfGenerate.AddInSection(table, fbfxSection);  //表格
            pdfGenerate.NewSectionPage(fbfxSection);
        }

        /// <summary>
        /// Walks node's children in document order and writes exactly ten cells per row, so each
        /// fills one table row. Group nodes (tb_xmdcb_gs) are always recursed into, whether or not
        /// they get a row, so nested groups print after their parent's summary row. Detail nodes
        /// are not descended.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteRows(global::Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlNode node)
        {

            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.LocalName == XmlNodeName.tb_xmdcb_gs)
                {
                    XmlElement element = (XmlElement)child;
                    // A group gets a summary row when it is itself marked fbfx or when some
                    // descendant is an fbfx detail. Groups with neither print nothing but are
                    // still recursed into.
                    if (element.GetAttribute(XmlNodeName.ssflx) == XmlNodeName.fbfx || HasDetailDescendant(child))
                    {
                        decimal adjustedTotal, finalTotal;
                        adjustedTotal = 0;
                        finalTotal = 0;
                        // The totals start at zero for each group and collect every nested fbfx
                        // detail, so a parent's sums include its subgroups' sums.
                        SumTotals(child, ref adjustedTotal, ref finalTotal);

                        pdfGenerate.AddToCell2(element.GetAttribute(WenJuan.XR_BDNR_FBFX.xmdm));
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(element.GetAttribute(WenJuan.XR_BDNR_FBFX.projectName), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        // Each total is rounded to two places away from zero before ConvertJE
                        // formats it: 12.345 becomes 12.35 and -0.005 becomes -0.01. The two sums
                        // land in the same columns as each detail row's Rb212262542a8f160d and
                        // Rb212262542a8f160e values.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(adjustedTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(finalTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Left(element.GetAttribute(WenJuan.XR_BDNR_FBFXZMX.bz), 1, 1);
                    }
                    WriteRows(pdfGenerate, globalCache, child);//因分部分项工程项目可嵌套
                }
                else if (child.LocalName == XmlNodeName.tb_xmdcb_gs_zmx)
                {
                    XmlElement element = (XmlElement)child;
                    if (element.GetAttribute(XmlNodeName.ssflx) == XmlNodeName.fbfx)
                    {
                        pdfGenerate.AddToCell2(element.GetAttribute(WenJuan.xmdm));
                        pdfGenerate.AddToCell2(element.GetAttribute(WenJuan.xmmc));
                        // The optional attribute texts are appended to nr in this order, with no
                        // separator between them.
                        string strnr = element.GetAttribute(WenJuan.nr);
                        if (!string.IsNullOrEmpty(element.GetAttribute(WenJuan.nr_wzgflx_01)))
                        {
                            strnr += element.GetAttribute(WenJuan.nr_wzgflx_01);
                        }
                        if (!string.IsNullOrEmpty(element.GetAttribute(WenJuan.TZ2bb37a2f902a)))
                        {
                            strnr += element.GetAttribute(WenJuan.TZ2bb37a2f902a);
                        }
                        pdfGenerate.AddToCell2_Left(strnr, 1, 1);

                        pdfGenerate.AddToCell2(element.GetAttribute(WenJuan.dw));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(WenJuan.gcl)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(WenJuan.Rb2121541e63059b)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(WenJuan.Rb212262542a8f160c)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(WenJuan.Rb212262542a8f160d)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(WenJuan.Rb212262542a8f160e)), 1, 1);

                        pdfGenerate.AddToCell2_Left(element.GetAttribute(WenJuan.XR_BDNR_FBFXZMX.bz), 1, 1);
                    }
                }
            }
        }
        /// <summary>
        /// Searches depth-first through every child element, not only group nodes, and returns true
        /// at the first tb_xmdcb_gs_zmx marked fbfx. A node with no children yields false. The cast
        /// expects every child to be an element.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected static bool HasDetailDescendant(XmlNode node)
        {
            foreach (XmlNode nodechild in node.ChildNodes)
            {
                string ssflx = ((XmlElement)nodechild).GetAttribute(XmlNodeName.ssflx);
                if (nodechild.LocalName == XmlNodeName.tb_xmdcb_gs_zmx && ssflx == XmlNodeName.fbfx) return true;
                else
                {
                    if (HasDetailDescendant(nodechild)) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds the two amounts of each fbfx detail found directly under node or under nested
        /// tb_xmdcb_gs groups. Children with other names are neither summed nor searched. Results
        /// accumulate into the caller's ref variables, so callers must reset them first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void SumTotals(XmlNode node, ref decimal adjustedTotal, ref decimal finalTotal)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.LocalName == XmlNodeName.tb_xmdcb_gs)
                {
                    SumTotals(child, ref adjustedTotal, ref finalTotal);//遍历递归--分部分项工程项目可嵌套
                }
                else if (child.LocalName == XmlNodeName.tb_xmdcb_gs_zmx) //子目
                {
                    XmlElement element = (XmlElement)child;
                    if (element.GetAttribute(XmlNodeName.ssflx) == XmlNodeName.fbfx)
                    {
                        // An empty or absent attribute counts as 0, so details holding "10.5" and
                        // "" add 10.5. Any other text goes through Convert.ToDecimal with the
                        // current culture and throws FormatException if it does not parse.
                        adjustedTotal += Convert.ToDecimal(element.GetAttribute(WenJuan.Rb212262542a8f160d) == "" ? "0" : element.GetAttribute(WenJuan.Rb212262542a8f160d));//调整合价
                        finalTotal += Convert.ToDecimal(element.GetAttribute(WenJuan.Rb212262542a8f160e) == "" ? "0" : element.GetAttribute(WenJuan.Rb212262542a8f160e));//最终合价
                    }
                }
            }
        }

    }
}
