/*
 * Writes one PDF chapter that tabulates cost figures for each element under
 * DataCollection/gcx/sgtj/bds in the cached project XML. Each of those elements gets a numbered
 * row, each of its child elements gets a numbered sub-row, and a final row holds the column
 * totals. WriteDxhz picks the chapter title from Jsfs, writes the project-name line, then gets the
 * thirteen-column table from CreateJedwmxTable, where Jsfs also picks the tax heading. Cells go
 * through the shared PDFGenerate object in strict left-to-right, row-by-row order, so each row has
 * to supply a full row of cells before the next starts. Only the parent rows feed the totals, and
 * the sub-rows are display only.
 */
using System;
using System.Xml;
using PdfWriterDialog;

using Alvorio.ZTB.Core;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports
{   
    public partial class SummaryReport
    {
        /// <summary>
        /// Builds and returns the table with its single header row, and the caller adds every data
        /// row. The relative widths are 1, 4, 3, 3 and then nine 2s, which sum to 29, so the second
        /// column takes 4/29 of the table width and the first takes 1/29. The header cells are
        /// created after the 9-point font is set, so they are drawn in that size.
        /// </summary>
        private static PdfPTable CreateJedwmxTable(PDFGenerate pdfGenerate,string Jsfs)
        {            
            pdfGenerate.SetFont(BaseFont.COURIER, 9);

            float[] widths = new float[] { 1f, 4f, 3f, 3f,2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(13, widths);
            // iTextSharp repeats the first row at the top of each page when the table runs over
            // pages. The whole header counts as one row because the cost headings are nested
            // inside table2 rather than added as a second row.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目编码");
            pdfGenerate.AddToCell2("分部分项工程项目名称");
            // Header cells fill in order, so this empty heading takes the fourth column.
            pdfGenerate.AddToCell2("");

            // The six cost headings sit in a nested six-column table: a title cell added with
            // arguments 1 and 6, then a row of six labels.
            float[] widths2 = new float[] {  2f, 2f, 2f,2f, 2f, 2f};
            PdfPTable table2 = pdfGenerate.CreatePDFTable(widths2);
            table2.AddCell(pdfGenerate.CreateCell2("分部(分项)工程费", 1, 6));
            table2.AddCell(pdfGenerate.CreateCell2("利润"));
            table2.AddCell(pdfGenerate.CreateCell2("综合费用"));
            table2.AddCell(pdfGenerate.CreateCell2("规费"));
            table2.AddCell(pdfGenerate.CreateCell2("安全生产文明施工费"));
            table2.AddCell(pdfGenerate.CreateCell2("腐蚀因素措施费"));
            table2.AddCell(pdfGenerate.CreateCell2("工料机小计"));
            // The nested table goes in as one header cell with arguments 1 and 6, the same pair
            // its own title uses. Three more headings follow it, giving 4 + 6 + 3 headings across
            // the thirteen columns.
            pdfGenerate.AddToCell2(table2,1,6);

            // Only the exact string "定额" selects 税金; any other Jsfs value, null included, shows
            // 增值税.
            if (Jsfs == "定额") pdfGenerate.AddToCell2("税金"); 
            else pdfGenerate.AddToCell2("增值税");
            pdfGenerate.AddToCell2("价格调整预备");
           pdfGenerate.AddToCell2("总造价");

           return table;
        }

        /// <summary>
        /// Appends the summary chapter to the generator in this order: a title chosen by Jsfs, the
        /// project-name line, then the table with parent rows, numbered child rows and a totals
        /// row. Each cell lands in the next free position, so adding or removing one value in any
        /// row shifts every later cell.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static void WriteDxhz(PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs)
        {
            Chapter chapter = null;
            if (Jsfs == "定额")
            {
                chapter = pdfGenerate.CreateChapter("单项工程造价汇总表");
                // The 18-point bold font is set just before the title paragraph is created. It is
                // switched back to 9 point below, so only the title uses it.
                pdfGenerate.SetFont(BaseFont.COURIER, 18, Font.BOLD);
                pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "单项工程造价汇总表"), chapter);
            }
            else
            {
                chapter = pdfGenerate.CreateChapter("价格清单工程量汇总表");
                pdfGenerate.SetFont(BaseFont.COURIER, 18, Font.BOLD);
                pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "价格清单工程量汇总表"), chapter);
            }

            //--------------------------------------------------------------------
            pdfGenerate.SetFont(BaseFont.COURIER, 9);
            Phrase p = pdfGenerate.CreatePhrase("工程名称: ");
            // strXMMC is concatenated as it is; a null value leaves only the unit suffix after the
            // label.
            Chunk c = pdfGenerate.CreateChunk(globalCache.strXMMC + "      单位：元");
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(p, c), chapter);

            
            //--------------------------------------------------------------------

            
            PdfPTable table = CreateJedwmxTable(pdfGenerate,Jsfs);
            int iIndex = 1;
            int iBdindex = 1;

            // These are running sums over parent rows only, and each is rounded once at the end,
            // not per row. The names do not follow column order: dcltotal holds bfbdf_glf_zhfy,
            // ZHJ holds col121, SJ holds col194 and ZZSJ holds cols091.
            decimal dcltotal = 0;
            decimal totalFb = 0;
            decimal LR = 0;
            decimal GGF = 0;
            decimal AQ = 0;
            decimal FSCS = 0;
            decimal GLJ = 0;
            decimal ZHJ = 0;
            decimal JGTZ = 0;
            decimal SJ = 0;
            decimal ZZSJ = 0;

            // Each node returned here is cast to XmlElement below, so the path has to select
            // elements. An empty list gives a table with just the header and a totals row built
            // from zero sums.
            XmlNodeList listN = globalCache.ReadNodes("DataCollection/gcx/sgtj/bds");

            foreach (XmlNode node in listN)
            {
                var element = (XmlElement)node;
                // iIndex numbers the parent rows 1, 2, 3 and so on. It advances only after the
                // child rows are written, so the children reuse their parent's number.
                pdfGenerate.AddToCell2(iIndex.ToString());
                pdfGenerate.AddToCell2_Left(element.GetAttribute("col09"), 1, 1);//分部名称

                // The parent row prints eleven attributes in this fixed order: cols063,
                // bfbdf_glf_fhj, bfbdf_glf_zhfy, cols077, col18, col116, col107, col121, col194,
                // col234, cols091. The child rows and the totals row keep the same order. A
                // missing attribute reaches ConvertJE as an empty string.
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute("cols063")), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute("bfbdf_glf_fhj")), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute("bfbdf_glf_zhfy")),1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute("cols077")), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute("col18")), 1, 1); //安全生产文明施工费
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute("col116")), 1, 1);//腐蚀因素措施费
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute("col107")), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute("col121")), 1, 1);

                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute("col194")), 1, 1); //增值费

                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute("col234")), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute("cols091")), 1, 1);                                             
                // Child numbering restarts for each parent, so the second child of parent 3 is
                // labelled 3.2.
                iBdindex = 1;
                foreach (XmlNode bdsNode in node.ChildNodes)
                {
                    // Every child node is cast to XmlElement, so a text or comment child would
                    // throw InvalidCastException.
                    var bdselement = (XmlElement)bdsNode;
                    pdfGenerate.AddToCell2(iIndex.ToString() + "." + iBdindex.ToString());
                    pdfGenerate.AddToCell2_Left(bdselement.GetAttribute("col09"), 1, 1);                    

                    // Every child cell reads the same attribute, cols063, from a different windowN
                    // sub-element. A missing windowN gives an empty cell. A windowN without
                    // cols063 makes Attributes["cols063"] null, and .Value then throws.
                    XmlNode bdsWindow0Node = bdselement.SelectSingleNode("window0");//分部分项

                    if (bdsWindow0Node != null)
                    {
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(bdsWindow0Node.Attributes["cols063"].Value), 1, 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("",1, 1);
                    }
                    XmlNode bdsWindow0Node1 = bdselement.SelectSingleNode("window1");//利润
                    if (bdsWindow0Node1 != null)
                    {
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(bdsWindow0Node1.Attributes["cols063"].Value), 1, 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    
                    XmlNode bdsWindow0Node2 = bdselement.SelectSingleNode("window2");//综合费用
                    if (bdsWindow0Node2 != null)
                    {
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(bdsWindow0Node2.Attributes["cols063"].Value), 1, 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    
                    XmlNode bdsWindow0Node3 = bdselement.SelectSingleNode("window3");//规费
                    if (bdsWindow0Node3 != null)
                    {
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(bdsWindow0Node3.Attributes["cols063"].Value), 1, 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    XmlNode bdsWindow0Node4 = bdselement.SelectSingleNode("window4");//安全
                    if (bdsWindow0Node4 != null)
                    {
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(bdsWindow0Node4.Attributes["cols063"].Value), 1, 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    XmlNode bdsWindow0Node5 = bdselement.SelectSingleNode("window5");//腐蚀因素措施费
                    if (bdsWindow0Node5 != null)
                    {
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(bdsWindow0Node5.Attributes["cols063"].Value), 1, 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    XmlNode bdsWindow0Node6 = bdselement.SelectSingleNode("window6");//工料机小计
                    if (bdsWindow0Node6 != null)
                    {
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(bdsWindow0Node6.Attributes["cols063"].Value), 1, 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    // window10 is read between window6 and window7 so the child row keeps the
                    // parent column order, where col121 follows col107.
                    XmlNode bdsWindow0Node10 = bdselement.SelectSingleNode("window10");
                    if (bdsWindow0Node10 != null)
                    {
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(bdsWindow0Node10.Attributes["cols063"].Value), 1, 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    XmlNode bdsWindow0Node7 = bdselement.SelectSingleNode("window7");//税金或增值税
                    if (bdsWindow0Node7 != null)
                    {
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(bdsWindow0Node7.Attributes["cols063"].Value), 1, 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }

                    XmlNode bdsWindow0Node8 = bdselement.SelectSingleNode("window8");//价格调整预备金
                    if (bdsWindow0Node8 != null)
                    {
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(bdsWindow0Node8.Attributes["cols063"].Value), 1, 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    XmlNode bdsWindow0Node9 = bdselement.SelectSingleNode("window9");//总价金额
                    if (bdsWindow0Node9 != null)
                    {
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(bdsWindow0Node9.Attributes["cols063"].Value), 1, 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    iBdindex++;
                }
                // Empty or missing attributes count as 0. Any other non-numeric text makes
                // Convert.ToDecimal throw FormatException, and the parse uses the current
                // culture's decimal separator. These values only feed the totals, since the parent
                // row above already printed the raw strings.
                decimal window0 = Convert.ToDecimal(element.GetAttribute("cols063") == "" ? "0" : element.GetAttribute("cols063"));
                decimal window1 = Convert.ToDecimal(element.GetAttribute("bfbdf_glf_fhj") == "" ? "0" : element.GetAttribute("bfbdf_glf_fhj"));
                decimal window2 = Convert.ToDecimal(element.GetAttribute("bfbdf_glf_zhfy") == "" ? "0" : element.GetAttribute("bfbdf_glf_zhfy"));
                decimal window3 = Convert.ToDecimal(element.GetAttribute("cols077") == "" ? "0" : element.GetAttribute("cols077"));
                decimal window4 = Convert.ToDecimal(element.GetAttribute("col18") == "" ? "0" : element.GetAttribute("col18"));
                decimal window5 = Convert.ToDecimal(element.GetAttribute("col116") == "" ? "0" : element.GetAttribute("col116"));
                decimal window6 = Convert.ToDecimal(element.GetAttribute("col107") == "" ? "0" : element.GetAttribute("col107"));
                decimal window10 = Convert.ToDecimal(element.GetAttribute("col121") == "" ? "0" : element.GetAttribute("col121"));
                decimal window7 = Convert.ToDecimal(element.GetAttribute("col194") == "" ? "0" : element.GetAttribute("col194"));
                decimal window8 = Convert.ToDecimal(element.GetAttribute("col234") == "" ? "0" : element.GetAttribute("col234"));
                decimal window9 = Convert.ToDecimal(element.GetAttribute("cols091") == "" ? "0" : element.GetAttribute("cols091"));

                // Child windowN values are never added here, so the totals row sums the parent
                // rows only.
                totalFb += window0;
                LR += window1;
                dcltotal += window2;
                GGF += window3;
                AQ += window4;
                FSCS += window5;
                GLJ += window6;
                ZHJ += window10;
                SJ += window7;
                JGTZ += window8;
                ZZSJ += window9;
                iIndex++;
            }

            // The label is added with arguments 1 and 2, standing in for the index and name cells
            // of a data row. The eleven totals follow in the data-row column order.
            pdfGenerate.AddToCell2("合 计", 1, 2);
            // AwayFromZero rounds a sum of 1234.565 to 1234.57, where the default banker's
            // rounding would give 1234.56. ToString then formats with the current culture before
            // ConvertJE receives the text.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalFb, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(LR, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dcltotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(GGF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(AQ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(FSCS, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(GLJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ZHJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(SJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(JGTZ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ZZSJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // The table is added to the chapter before the chapter itself is handed to the
            // generator, so the table appears inside it.
            pdfGenerate.AddInSection(table, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }
    }
}
