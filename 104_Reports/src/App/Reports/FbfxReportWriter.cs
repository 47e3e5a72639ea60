/*
 * Builds the 暂估价 table of the 清单 chapter in a PDF. WriteFbfx1 opens a section under
 * globalCache.chap and writes a title and a project-name line. It then gets an 11-column table
 * with its header from CreateFbfx1_18_Dlbm_Table and fills it from two XML sources held by the
 * cache: the children of RootData/xzqs and every RootData/zfqd node. Each parent element gives one
 * numbered row, and each child element with a CLDLBH gives one unnumbered row. A single counter
 * runs across both sources, so numbering continues from one to the other, and the table is placed
 * in the section only after all rows are written.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
namespace App.Reports
{
    /// <summary>
    /// 清单类报表生成类
    /// </summary>
    public partial class FbfxReportWriter
    {
        /// <summary>
        /// Builds only the header row: five single header cells plus a nested six-column table, so
        /// 5 + 6 = 11 matches the column count and the width array.
        /// </summary>
        private static PdfPTable CreateFbfx1_18_Dlbm_Table(Alvorio.ZTB.Core.PDFGenerate pdf, ElvaLio.GlobalCache temp)
        {
            pdf.SetFont("仿宋_GB2312", 9);
            // Relative widths for the eleven columns, 22 parts in total: 1 part for the sequence
            // column, 3 for the name column and 2 for each of the other nine.
            float[] width = { 1, 3, 2, 1, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdf.CreatePDFTable(11, width);
            // HeaderRows = 1 makes iTextSharp repeat the first row when the table breaks across
            // pages; the nested sub-header table sits inside that one row, so it repeats with it.
            table.HeaderRows = 1;
            //表头行开始
            pdf.AddToCell2("序号");
            // Header cells go through the generator, which is given no table here, while the
            // nested table below is filled with its own AddCell calls. The header order must match
            // the order of the data cells written in WriteFbfx1.
            pdf.AddToCell2("项目编号");

            pdf.AddToCell2("项目名称");
            pdf.AddToCell2("单位");
            pdf.AddToCell2("暂估价数量");

            // Six equal widths for the nested sub-header table, which takes the place of the last
            // six columns of the header row.
            width = new float[] { 2, 2, 2, 2, 2, 2 };
            PdfPTable table_nextrow = pdf.CreatePDFTable(width);
            // Takes the arguments 1 and 6, the same pair used when the nested table is placed into
            // the outer header.
            table_nextrow.AddCell(pdf.CreateCell2("暂估价", 1, 6));
            table_nextrow.AddCell(pdf.CreateCell2("单价"));
            table_nextrow.AddCell(pdf.CreateCell2("单价"));
            table_nextrow.AddCell(pdf.CreateCell2("单价"));
            table_nextrow.AddCell(pdf.CreateCell2("报价合价"));
            table_nextrow.AddCell(pdf.CreateCell2("单价"));
            table_nextrow.AddCell(pdf.CreateCell2("合价"));
            // The nested table goes in as one cell of the outer header row after the five plain
            // header cells, completing the eleven columns.
            pdf.AddToCell2(table_nextrow, 1, 6);
            // Returned with only the header; all data rows are added by WriteFbfx1.
            return table;
        }
        /// <summary>
        /// 生成清单章节的暂估价表PDF内容
        /// </summary>
        /// <param name="pdfGenerate">PDF格式生成对象</param>
        /// <param name="globalCache">全局缓存</param>
        public static void WriteFbfx1(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            //生成分部分项清单章节
            iTextSharp.text.Section chap = pdfGenerate.CreateSection("2 清    单", 1, globalCache.chap);
            // The title paragraph is created right after this 18pt bold SetFont. The font is
            // switched back to 9pt before the project-name line and the table are built.
            pdfGenerate.SetFont("微软雅黑", 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(
                 pdfGenerate.CreateParagraph(1, "2 清    单"),
                 chap);
            
            pdfGenerate.SetFont("仿宋_GB2312", 9);
            iTextSharp.text.Phrase phrase_Pre =
                pdfGenerate.CreatePhrase("工程名称：");
            iTextSharp.text.Chunk dwgc =
            pdfGenerate.CreateChunk(globalCache.strDwgcMC + " " + globalCache.strDwgcBH + " 暂估价");
            pdfGenerate.AddInSection(
                pdfGenerate.AddChunk(phrase_Pre, dwgc),
                chap);

            //生成表格               
            PdfPTable table = CreateFbfx1_18_Dlbm_Table(pdfGenerate, globalCache);
            //行政区
            var selectlist = globalCache.ReadNode_Temp("RootData/xzqs");
            decimal tzsl = 0;
            // Sequence number shared by the parent rows of both loops below. It is
            // post-incremented, so the first row shows 1, and child rows never advance it.
            int counter = 1;
            // Children of RootData/xzqs are handled by name: a zfqds element is only a container
            // and gets no row of its own, while any other element gets a row followed by its child
            // rows.
            foreach (XmlNode node in selectlist.ChildNodes)
            {
                // The cast requires every child to be an element; a comment or text node here
                // raises InvalidCastException.
                XmlElement ele = (XmlElement)node;
                //支付渠道
                if (node.LocalName == "zfqds")
                {
                    // Each child of the zfqds container is written as a numbered parent row, then
                    // its own children are scanned for child rows.
                    foreach (XmlNode subnode_zf in node.ChildNodes)
                    {
                        XmlElement subele_zf = (XmlElement)subnode_zf;
                        // Every row is eleven cells: four text cells (sequence, code, name, unit)
                        // and seven right-aligned amounts in the order ZFJE, ZSJ, ZFJE, ZJ, ZJ,
                        // ZFJE, ZJ. The same layout is repeated in all four row blocks, so any
                        // column change must be made in each of them.
                        pdfGenerate.AddToCell2(counter++.ToString()); //序号
                        pdfGenerate.AddToCell2(subele_zf.GetAttribute("CLZZBH")); //项目格式编号
                        pdfGenerate.AddToCell2(subele_zf.GetAttribute("MC"), 0, "", 1, 1); //行政区划名称
                        pdfGenerate.AddToCell2(subele_zf.GetAttribute(""), 1, "", 1, 1);
                        // An empty ZFJE is turned into "0" before conversion, but any other text
                        // that is not a valid decimal makes Convert.ToDecimal throw
                        // FormatException and stops the report.
                        tzsl = Convert.ToDecimal(subele_zf.GetAttribute("ZFJE") == "" ? "0" : subele_zf.GetAttribute("ZFJE")); //投资数量
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_zf.GetAttribute("ZFJE")), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_zf.GetAttribute("ZSJ")), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_zf.GetAttribute("ZFJE")), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_zf.GetAttribute("ZJ")), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_zf.GetAttribute("ZJ")), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_zf.GetAttribute("ZFJE")), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_zf.GetAttribute("ZJ")), 1, 1);
                        //子项
                        foreach (XmlNode subnode_sub in subnode_zf.ChildNodes)
                        {
                            XmlElement subele_sub = (XmlElement)subnode_sub;
                            // Only grandchildren with a non-empty CLDLBH become rows.
                            // XmlElement.GetAttribute returns an empty string for a missing
                            // attribute, so elements without CLDLBH are skipped.
                            if (subele_sub.GetAttribute("CLDLBH") != "")
                            {
                                // Child rows do not take their sequence cell from counter, so they
                                // leave the parent numbering unchanged.
                                pdfGenerate.AddToCell2(subele_sub.GetAttribute(""));//序号
                                pdfGenerate.AddToCell2(subele_sub.GetAttribute("CLDLBH")); //项目格式编号
                                // Child rows take their code from CLDLBH and their name from
                                // CLDLMC, whereas parent rows use CLZZBH and MC.
                                pdfGenerate.AddToCell2(subele_sub.GetAttribute("CLDLMC"), 0, "", 1, 1); //行政区划名称
                                pdfGenerate.AddToCell2(subele_sub.GetAttribute(""), 1, "", 1, 1);
                                tzsl = Convert.ToDecimal(subele_sub.GetAttribute("ZFJE") == "" ? "0" : subele_sub.GetAttribute("ZFJE")); //投资数量
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_sub.GetAttribute("ZFJE")), 1, 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_sub.GetAttribute("ZSJ")), 1, 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_sub.GetAttribute("ZFJE")), 1, 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_sub.GetAttribute("ZJ")), 1, 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_sub.GetAttribute("ZJ")), 1, 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_sub.GetAttribute("ZFJE")), 1, 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_sub.GetAttribute("ZJ")), 1, 1);
                            }
                        }
                    }
                }
                else
                {
                    // Non-container children of xzqs use the same parent-row layout as the zfqds
                    // children above.
                    pdfGenerate.AddToCell2(counter++.ToString()); //序号
                    pdfGenerate.AddToCell2(ele.GetAttribute("CLZZBH")); //项目格式编号
                    pdfGenerate.AddToCell2(ele.GetAttribute("MC"), 0, "", 1, 1); //行政区划名称
                    pdfGenerate.AddToCell2(ele.GetAttribute(""), 1, "", 1, 1);
                    tzsl = Convert.ToDecimal(ele.GetAttribute("ZFJE") == "" ? "0" : ele.GetAttribute("ZFJE")); //投资数量
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute("ZFJE")), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute("ZSJ")), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute("ZFJE")), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute("ZJ")), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute("ZJ")), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute("ZFJE")), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute("ZJ")), 1, 1);
                    //子项
                    foreach (XmlNode subnode_sub in node.ChildNodes)
                    {
                        XmlElement subele_sub = (XmlElement)subnode_sub;
                        // Same CLDLBH filter as in the container branch: grandchildren without a
                        // code are not written.
                        if (subele_sub.GetAttribute("CLDLBH") != "")
                        {
                            pdfGenerate.AddToCell2(subele_sub.GetAttribute(""));//序号
                            pdfGenerate.AddToCell2(subele_sub.GetAttribute("CLDLBH")); //项目格式编号
                            pdfGenerate.AddToCell2(subele_sub.GetAttribute("CLDLMC"), 0, "", 1, 1); //行政区划名称
                            pdfGenerate.AddToCell2(subele_sub.GetAttribute(""), 1, "", 1, 1);
                            tzsl = Convert.ToDecimal(subele_sub.GetAttribute("ZFJE") == "" ? "0" : subele_sub.GetAttribute("ZFJE")); //投资数量
                            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_sub.GetAttribute("ZFJE")), 1, 1);
                            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_sub.GetAttribute("ZSJ")), 1, 1);
                            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_sub.GetAttribute("ZFJE")), 1, 1);
                            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_sub.GetAttribute("ZJ")), 1, 1);
                            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_sub.GetAttribute("ZJ")), 1, 1);
                            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_sub.GetAttribute("ZFJE")), 1, 1);
                            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_sub.GetAttribute("ZJ")), 1, 1);
                        }
                    }
                }
            }
            // Second source: every zfqd element directly under RootData in doc_temp, selected by
            // XPath. If none match, SelectNodes returns an empty list and the loop writes nothing.
            var selectList_zrf = globalCache.doc_temp.SelectNodes("RootData/zfqd");
            // counter continues from the xzqs loop. For example, one zfqds holding two children,
            // one other xzqs child and three zfqd nodes give parent rows numbered 1–2, then 3,
            // then 4–6.
            for (int i = 0; i < selectList_zrf.Count; i++)
            {
                XmlNode node = selectList_zrf[i];
                XmlElement ele = (XmlElement)node;
                 
                // Parent row with the same eleven-cell layout, numbered from the shared counter.
                pdfGenerate.AddToCell2(counter++.ToString()); //序号
                pdfGenerate.AddToCell2(ele.GetAttribute("CLZZBH")); //项目格式编号
                pdfGenerate.AddToCell2(ele.GetAttribute("MC"), 0, "", 1, 1); //行政区划名称
                pdfGenerate.AddToCell2(ele.GetAttribute(""), 1, "", 1, 1);
                tzsl = Convert.ToDecimal(ele.GetAttribute("ZFJE") == "" ? "0" : ele.GetAttribute("ZFJE")); //投资数量
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute("ZFJE")), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute("ZSJ")), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute("ZFJE")), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute("ZJ")), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute("ZJ")), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute("ZFJE")), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute("ZJ")), 1, 1);

                //子项
                foreach (XmlNode subnode_sub in node.ChildNodes)
                {
                    XmlElement subele_sub = (XmlElement)subnode_sub;
                    // Child rows of a zfqd node follow the same CLDLBH rule and layout as the
                    // child rows in the xzqs loop.
                    if (subele_sub.GetAttribute("CLDLBH") != "")
                    {
                        pdfGenerate.AddToCell2(subele_sub.GetAttribute(""));//序号
                        pdfGenerate.AddToCell2(subele_sub.GetAttribute("CLDLBH")); //项目格式编号
                        pdfGenerate.AddToCell2(subele_sub.GetAttribute("CLDLMC"), 0, "", 1, 1); //行政区划名称
                        pdfGenerate.AddToCell2(subele_sub.GetAttribute(""), 1, "", 1, 1);
                        tzsl = Convert.ToDecimal(subele_sub.GetAttribute("ZFJE") == "" ? "0" : subele_sub.GetAttribute("ZFJE")); //投资数量
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_sub.GetAttribute("ZFJE")), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_sub.GetAttribute("ZSJ")), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_sub.GetAttribute("ZFJE")), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_sub.GetAttribute("ZJ")), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_sub.GetAttribute("ZJ")), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_sub.GetAttribute("ZFJE")), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(subele_sub.GetAttribute("ZJ")), 1, 1);
                    }
                }
            }
            //生成表格               
            pdfGenerate.AddInSection(
                table,
                chap);

            //当前章节输出完, 新开一页
            pdfGenerate.NewSectionPage(chap);
        }
    }
}
