/*
 * Renders the 对单汇总表 section of a PDF: a bold title, the unit project name, and an eight-column
 * table built by MakeTable0002. WriteDxhz writes one row for each lb under /pingbiaofile/xmjcb and
 * one row for each of its children, matching each child to its bq entry in /pingbiaofile/bqzb by
 * uid. It finishes with a totals row. The font and the table being filled live on pdfGenerate, so
 * SetFont and CreatePDFTable must come before the cells they govern.
 */
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Xml;

namespace App.Reports
{
    public partial class SummaryReportWriter
    {
        /// <summary>
        /// Creates the table and writes its header; AddToCell2 takes no table, so the cells go into
        /// the table CreatePDFTable just made inside pdfGenerate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable MakeTable0002(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont, 9);
            // Relative widths summing to 16, so the name column gets 3/16 of the width; the array
            // length must equal the column count of 8.
            float[] widths = new float[] { 1, 3, 2, 2, 2, 2, 2, 2 };
            PdfPTable dataTable = pdfGenerate.CreatePDFTable(8, widths);
            // The second span values of the first five cells (1, 1, 1, 4, 1) add up to the eight
            // columns; the four plain cells after them fill the second header row.
            pdfGenerate.AddToCell2("序号", 2, 1);
            pdfGenerate.AddToCell2("子目录名称", 2, 1);
            pdfGenerate.AddToCell2("总计", 2, 1);
            pdfGenerate.AddToCell2("规费", 1, 4);
            pdfGenerate.AddToCell2("标准/市场比", 2, 1);
            pdfGenerate.AddToCell2("投标价（不含税）");
            pdfGenerate.AddToCell2("社会保险费");
            pdfGenerate.AddToCell2("住房公积金");
            pdfGenerate.AddToCell2("备注");
            return dataTable;
        }

        /// <summary>
        /// 导出对单汇总表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDxhz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // Later elements take whatever font pdfGenerate last set, so the 18 bold title font is
            // reset to 9 before the name line.
            Chapter subCatalog = pdfGenerate.CreateChapter("对单汇总表");
            pdfGenerate.SetFont(BaseFont, 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "对单汇总表"), subCatalog);
            pdfGenerate.SetFont(BaseFont, 9);
            Phrase pahse = pdfGenerate.CreatePhrase("单位工程名称：");
            iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(pahse, chunk), subCatalog);
            PdfPTable t0002 = MakeTable0002(pdfGenerate);


            XmlNodeList lbNodes = globalCache.ReadNodes("/pingbiaofile/xmjcb/lb");
            int lbindex = 1;
            decimal ind1 = 0;
            foreach (XmlNode lbnode in lbNodes)
            {
                XmlElement lb = (XmlElement)lbnode;
                decimal dec1 = 0;
                // First pass: sums the zh of xl items tagged FBFX, QTXM or SBGC over all children,
                // so the lb row can be written before its child rows. Each child is cast to
                // XmlElement, so a non-element child such as a comment throws
                // InvalidCastException.
                foreach (XmlNode dlbnode in lbnode.ChildNodes)
                {
                    XmlElement dlb = (XmlElement)dlbnode;
                    XmlNode bq = globalCache.ReadNode(@"/pingbiaofile/bqzb/bq[@pid='" + dlb.GetAttribute("uid") + "']");
                    if (bq != null)
                    {
                        XmlNodeList xlList = bq.SelectNodes("xl");
                        foreach (XmlNode xlNode in xlList)
                        {
                            XmlElement xlElt = (XmlElement)xlNode;
                            if (xlElt.GetAttribute("xj") == "FBFX" || xlElt.GetAttribute("xj") == "QTXM" || xlElt.GetAttribute("xj") == "SBGC")
                                dec1 += Convert.ToDecimal(xlElt.GetAttribute("zh") == "" ? "0" : xlElt.GetAttribute("zh"));
                        }
                    }
                }

                // ind1 gets the unrounded dec1, so two rows of 0.005 each show 0.01 while the
                // totals row shows 0.01, not 0.02.
                ind1 += dec1;

                pdfGenerate.AddToCell2(lbindex.ToString());
                pdfGenerate.AddToCell2_Left(lb.GetAttribute("mc"), 1, 1);    //子目录名称
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(lb.GetAttribute("zb")), 1, 1);//总计
                // Rounding is away from zero, so 12.345 shows as 12.35.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//投标合计(含安全文明施工费)
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(lb.GetAttribute("shbxf")), 1, 1);//社会保险费
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(lb.GetAttribute("zfgjj")), 1, 1);//住房公积金
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(lb.GetAttribute("bzscbl")), 1, 1);//标准/市场比
                pdfGenerate.AddToCell2_Left(lb.GetAttribute("bz"), 1, 1);//备注

                int indexDlb = 1;
                // Second pass writes eight cells per child, labelled by lb number and child
                // number, e.g. "2-3" for the third child of the second lb.
                foreach (XmlNode dlbnode in lbnode.ChildNodes)
                {
                    XmlElement dlb = (XmlElement)dlbnode;
                    pdfGenerate.AddToCell2((lbindex + "-" + indexDlb++).ToString());
                    pdfGenerate.AddToCell2_Left(dlb.GetAttribute("mc"), 1, 1);    //子目录名称
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dlb.GetAttribute("zb")), 1, 1);//总计

                    XmlNode bq = globalCache.ReadNode(@"/pingbiaofile/bqzb/bq[@pid='" + dlb.GetAttribute("uid") + "']");
                    string sbbxf = "";
                    string zfgjj = "";
                    string bzscbl = "";
                    decimal dec2 = 0;
                    if (bq != null)
                    {
                        XmlNodeList xlList = bq.SelectNodes("xl");
                        // When a tag occurs more than once, the last one wins; a missing tag
                        // leaves an empty string.
                        foreach (XmlNode xlNode in xlList)
                        {
                            XmlElement xlElt = (XmlElement)xlNode;
                            if (xlElt.GetAttribute("xj") == "BZSCBL")
                            {
                                zfgjj = xlElt.GetAttribute("zh");
                            }
                            else if (xlElt.GetAttribute("xj") == "CBJ")
                            {
                                bzscbl = xlElt.GetAttribute("zh");
                            }
                            else if (xlElt.GetAttribute("xj") == "JGF")
                            {
                                sbbxf = xlElt.GetAttribute("zh");
                            }
                        }
                        // Repeats the first pass's tag filter for this child alone, so the child
                        // amounts add up to the lb row's figure before rounding.
                        XmlNodeList xlList2 = bq.SelectNodes("xl");
                        foreach (XmlNode xlNode in xlList2)
                        {
                            XmlElement xlElt = (XmlElement)xlNode;
                            if (xlElt.GetAttribute("xj") == "FBFX" || xlElt.GetAttribute("xj") == "QTXM" || xlElt.GetAttribute("xj") == "SBGC")
                                dec2 += Convert.ToDecimal(xlElt.GetAttribute("zh") == "" ? "0" : xlElt.GetAttribute("zh"));
                        }
                    }
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//投标合计(含安全文明施工费)
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(sbbxf), 1, 1);//社会保险费
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zfgjj), 1, 1);//住房公积金
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(bzscbl), 1, 1);//标准/市场比
                    // Keeps the row at eight cells so the next row starts in the first column.
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
                lbindex++;
            }

            // Both lookups must find a node; the casts pass null through, but the GetAttribute
            // calls below then throw NullReferenceException.
            XmlNode node11 = globalCache.ReadNode("/pingbiaofile/zhzb/lb/lb[@mc='分部分项及措施项目清单计价表']");
            XmlElement lb2 = (XmlElement)node11;
            XmlNode node111 = globalCache.ReadNode("/pingbiaofile/zhzb/lb/lb[@mc='单位工程造价']");
            XmlElement dwgczjelt = (XmlElement)node111;

            // Spans two columns in place of the index and name cells, so six more cells complete
            // the row.
            pdfGenerate.AddToCell2("", 1, 2);    //子目录名称
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(lb2.GetAttribute("zb")), 1, 1);//总计
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ind1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//投标合计(含安全文明施工费)
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dwgczjelt.GetAttribute("shbxf")), 1, 1);//社会保险费
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dwgczjelt.GetAttribute("zfgjj")), 1, 1);//住房公积金
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dwgczjelt.GetAttribute("bzscbl")), 1, 1);//标准/市场比
            pdfGenerate.AddToCell2_Right("", 1, 1);

            // The table is attached only after its last row has been written.
            pdfGenerate.AddInSection(t0002, subCatalog);
            pdfGenerate.AddInChapter(subCatalog, true);
        }
    }
}
