/*
 * Builds the "六、报价因素" section of a PDF report from the XML in globalCache.doc_temp. WriteDWGC
 * opens the section and writes a heading and the bidder-name line. It then starts a six-column
 * table through CreateTable6CL and runs ReadNode_Temp twice to sum COMPOSITE_PRICE values into the
 * static decSumZhongJi field, which WriteDWGC zeroes and reads around each pass. Next it collects
 * two names from NODECOLLECTION elements and writes one row for each FLOWDATA child whose
 * tdunituserid matches a branch of its if/else chain. The finished table goes into the section,
 * which then gets a section page break, and the cells land in place only because of the order of
 * calls on pdfGenerate.
 */
using Alvorio.ZTB.Core;
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;

namespace PdfReports
{
    /// <summary>
    /// Has only static members, so the class keeps no per-instance state; the one value shared
    /// between its methods is decSumZhongJi.
    /// </summary>
    public class DwgcPdfWriter
    {
        /// <summary>
        /// Running total that ReadNode_Temp adds into and never resets itself; being static, it
        /// keeps its value between calls, so WriteDWGC copies it out after each pass and zeroes it
        /// before the next.
        /// </summary>
        private static decimal decSumZhongJi;

        /// <summary>
        /// 获取表头6栏
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable6CL(PDFGenerate pdfGenerate)
        {
            // Holds one width per column, six entries to match the column count passed to
            // CreatePDFTable; the two must change together.
            float[] arrayWidths = new float[] { 2, 4, 4, 2, 2, 2 };
            var myTable = pdfGenerate.CreatePDFTable(6, arrayWidths);
            // Makes the first row a header row, which iTextSharp repeats at the top of each page
            // when the table runs over a page; that first row is the six cells added below, so
            // they must be added before any data row.
            myTable.HeaderRows = 1;
            // Header and data cells share this font, since no other SetFont call comes between
            // here and the rows written in WriteDWGC.
            pdfGenerate.SetFont("宋体", 9f);
            // The cell calls name no table, so they fill the table most recently created, left to
            // right in column order.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("投标人单位");
            pdfGenerate.AddToCell2("法定代表人（负责人）");
            pdfGenerate.AddToCell2("报价（元）");
            pdfGenerate.AddToCell2("BIDWINTDPRICE");
            pdfGenerate.AddToCell2("质量标准");
            return myTable;
        }

        /// <summary>
        /// Writes the whole section in order: title, bidder line, table header, the two price
        /// totals, the collected names, the data rows, then the page break. It needs doc_temp to
        /// contain an ITEM_GROUPS element and a FLOWDATA element, because SelectSingleNode returns
        /// null when nothing matches and both results are walked without a check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDWGC(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // The same title text serves as the section title passed to CreateSection and, just
            // below, as an 18-point bold paragraph inside the section.
            var sectionMain = pdfGenerate.CreateSection("六、报价因素", 1, globalCache.chap);
            {
                pdfGenerate.SetFont("宋体", 18f, Font.BOLD);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "六、报价因素"), sectionMain);
                // Drops back to 9 points so the bidder line and every table cell after it use the
                // body size.
                pdfGenerate.SetFont("宋体", 9f);
                // The label phrase and a chunk holding globalCache.strDwgcMC are joined by
                // AddChunk and added to the section as a single line.
                var para1 = pdfGenerate.CreatePhrase("  投标人（单位名称）：");
                var para1_c1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
                pdfGenerate.AddInSection(pdfGenerate.AddChunk(para1, para1_c1), sectionMain);
                // The table is created before the summing passes and rows are added later, so no
                // other cell call may run in between.
                var table0 = CreateTable6CL(pdfGenerate);
                // decSumZJWGC is printed only in the sixth cell of the row written for one id with
                // label 4, and decSumGCDJF only in the row labelled 14; both start at zero and are
                // filled by the two passes below.
                decimal decSumZJWGC = 0;
                decimal decSumGCDJF = 0;
                //统计总金额，临时
                var tempNode = globalCache.doc_temp.SelectSingleNode("//ITEM_GROUPS");
                // decSumZhongJi is set to 0 before summing, since an earlier call may have
                // stopped partway and left an amount in it.
                decSumZhongJi = 0;
                // SelectSingleNode returns the first ITEM_GROUPS in document order, and
                // ReadNode_Temp descends into any ITEM_GROUPS nested under it, so their prices
                // count in this first total too.
                ReadNode_Temp(pdfGenerate, tempNode);
                // The total must be copied out here, because the second pass adds into the same
                // static field and would otherwise mix both sums.
                decSumZJWGC = decSumZhongJi;
                decSumZhongJi = 0;
                // The second pass starts from the node that globalCache.ReadNode_Temp returns for
                // the path //ITEM_GROUP/ITEM_GROUPS, and its sum becomes decSumGCDJF.
                tempNode = globalCache.ReadNode_Temp("//ITEM_GROUP/ITEM_GROUPS");
                ReadNode_Temp(pdfGenerate,tempNode);
                decSumGCDJF = decSumZhongJi;

                #region 参数获取
                // Both names start empty and stay empty when no NODECOLLECTION element of the
                // matching type exists; they stand in for the name attribute in the TDUNITMANAGER
                // and DesignInfor rows.
                String pbdwzbm = "";
                String xmjlName = "";
                XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("//FLOWDATA");
                // The absolute path returns only NODECOLLECTION elements that are direct children
                // of ROOT.
                var nodes = globalCache.doc_temp.SelectNodes("/ROOT/NODECOLLECTION");
                // The type attribute decides which name an element sets; if several elements share
                // a type, the last one in document order wins.
                foreach (XmlElement node in nodes)
                {
                    if ("TDUNITMANAGER".Equals(node.GetAttribute("type")))
                    {
                        pbdwzbm = node.GetAttribute("name");
                    }
                    else if ("DesignInfor".Equals(node.GetAttribute("type")))
                    {
                        xmjlName = node.GetAttribute("name");
                    }
                }
                #endregion

                // Rows come out in the order the children appear in FLOWDATA. The printed number
                // is fixed per branch rather than counted, so an absent child leaves its number
                // out, and a child whose tdunituserid matches no branch adds no cells.
                foreach (XmlNode item in xmlNode.ChildNodes)
                {
                    // The cast needs every child of FLOWDATA to be an element; a text or comment
                    // child throws InvalidCastException.
                    var item2 = (XmlElement)item;
                    // The comparisons run top to bottom and stop at the first match. Every branch
                    // but the last writes six cells: the label, guigedjmj, a fixed text, the name
                    // through ConvertFl, BIDWINTDPRICE through ConvertJE, and a sixth cell that is
                    // empty except in the two total rows.
                    if (item2.GetAttribute("tdunituserid") == "77637636-a235-4d6d-9f2d-55c8dc91c1fd")
                    {
                        pdfGenerate.AddToCell2("1");
                        pdfGenerate.AddToCell2_Left(item2.GetAttribute("guigedjmj"), 1, 1);
                        pdfGenerate.AddToCell2_Left("否", 1, 1);
                        // Text and amounts are right-aligned, while the first cell uses AddToCell2
                        // and the descriptive cells are left-aligned; every branch passes 1, 1 as
                        // the two integer arguments.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item2.GetAttribute("name")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                    else if (item2.GetAttribute("tdunituserid") == "03baf42e-42c6-4805-a719-aacc911d25ad")
                    {
                        pdfGenerate.AddToCell2("2");
                        pdfGenerate.AddToCell2_Left(item2.GetAttribute("guigedjmj"), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item2.GetAttribute("name")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                    else if (item2.GetAttribute("tdunituserid") == "ed935090-8365-4606-a66c-9e2c6ddd7bdc")
                    {
                        pdfGenerate.AddToCell2("3");
                        pdfGenerate.AddToCell2_Left(item2.GetAttribute("guigedjmj"), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item2.GetAttribute("name")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                    else if (item2.GetAttribute("tdunituserid") == "5eebc650-d970-421d-9a36-8bfefce65434")
                    {
                        pdfGenerate.AddToCell2("4");
                        pdfGenerate.AddToCell2_Left(item2.GetAttribute("guigedjmj"), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item2.GetAttribute("name")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        // Rounds to two places away from zero before formatting, so 1234.565
                        // becomes 1234.57 and 1234.564 becomes 1234.56, and ConvertJE then formats
                        // that string.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decSumZJWGC, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    }
                    else if (item2.GetAttribute("tdunituserid") == "4d8a2b42-fdf6-4ba8-b925-70eec0bc2dc3")
                    {
                        pdfGenerate.AddToCell2("5");
                        pdfGenerate.AddToCell2_Left(item2.GetAttribute("guigedjmj"), 1, 1);
                        pdfGenerate.AddToCell2_Left("taiguiycjy", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item2.GetAttribute("name")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                    else if (item2.GetAttribute("tdunituserid") == "3f24afac-e28b-4473-8c66-2cafa1553383")
                    {
                        pdfGenerate.AddToCell2("6");
                        pdfGenerate.AddToCell2_Left(item2.GetAttribute("guigedjmj"), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item2.GetAttribute("name")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                    else if (item2.GetAttribute("tdunituserid") == "56209ced-5244-4559-b261-4cd3c416d6f0")
                    {
                        pdfGenerate.AddToCell2("7");
                        pdfGenerate.AddToCell2_Left(item2.GetAttribute("guigedjmj"), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item2.GetAttribute("name")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                    else if (item2.GetAttribute("tdunituserid") == "169beaf9-3189-4f26-9904-c50122d6f225")
                    {
                        pdfGenerate.AddToCell2("8");
                        pdfGenerate.AddToCell2_Left(item2.GetAttribute("guigedjmj"), 1, 1);
                        pdfGenerate.AddToCell2_Left("否", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item2.GetAttribute("name")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                    else if (item2.GetAttribute("tdunituserid") == "b75260ec-327d-44b5-b544-f0cc2e40443f")
                    {
                        pdfGenerate.AddToCell2("9");
                        pdfGenerate.AddToCell2_Left(item2.GetAttribute("guigedjmj"), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item2.GetAttribute("name")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                    else if (item2.GetAttribute("tdunituserid") == "847443ed-c3cc-448f-98c1-15b123fcd9b8")
                    {
                        pdfGenerate.AddToCell2("10");
                        pdfGenerate.AddToCell2_Left(item2.GetAttribute("guigedjmj"), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item2.GetAttribute("name")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                    else if (item2.GetAttribute("tdunituserid") == "88b55693-2939-408c-8800-110185764d96")
                    {
                        pdfGenerate.AddToCell2("2");
                        pdfGenerate.AddToCell2_Left(item2.GetAttribute("guigedjmj"), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item2.GetAttribute("name")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                    else if (item2.GetAttribute("tdunituserid") == "e7c2ce0c-fbcf-42e8-8423-824ba2272dd3")
                    {
                        pdfGenerate.AddToCell2("3");
                        pdfGenerate.AddToCell2_Left(item2.GetAttribute("guigedjmj"), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item2.GetAttribute("name")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                    else if (item2.GetAttribute("tdunituserid") == "d90e125f-9012-4939-acc6-899f34e90bd7")
                    {
                        pdfGenerate.AddToCell2("13");
                        pdfGenerate.AddToCell2_Left(item2.GetAttribute("guigedjmj"), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item2.GetAttribute("name")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                    else if (item2.GetAttribute("tdunituserid") == "938f23dd-ee5a-4836-96c7-1ccecef68e2d")
                    {
                        pdfGenerate.AddToCell2("14");
                        pdfGenerate.AddToCell2_Left(item2.GetAttribute("guigedjmj"), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item2.GetAttribute("name")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        // Same rounding as the other total row, applied to the sum from the second
                        // pass.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decSumGCDJF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    }
                    else if (item2.GetAttribute("tdunituserid") == "b5278022-c783-4be2-8221-36396b5322c6")
                    {
                        pdfGenerate.AddToCell2("15");
                        pdfGenerate.AddToCell2_Left(item2.GetAttribute("guigedjmj"), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item2.GetAttribute("name")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                    else if (item2.GetAttribute("tdunituserid") == "122585b7-744f-42a0-9667-daa41ab12c44")
                    {
                        pdfGenerate.AddToCell2("4");
                        pdfGenerate.AddToCell2_Left(item2.GetAttribute("guigedjmj"), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item2.GetAttribute("name")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                    else if (item2.GetAttribute("tdunituserid") == "280e3aa5-935d-4504-baf0-d58585f531b2")
                    {
                        pdfGenerate.AddToCell2("6");
                        pdfGenerate.AddToCell2_Left(item2.GetAttribute("guigedjmj"), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item2.GetAttribute("name")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                    else if (item2.GetAttribute("tdunituserid") == "9969a735-a473-4d33-8132-4ea309e142f9")
                    {
                        pdfGenerate.AddToCell2("7");
                        pdfGenerate.AddToCell2_Left(item2.GetAttribute("guigedjmj"), 1, 1);
                        pdfGenerate.AddToCell2_Left("duiyingtafgh", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item2.GetAttribute("name")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                    else if (item2.GetAttribute("tdunituserid") == "TDUNITMANAGER")
                    {
                        // This branch and the DesignInfor one match a fixed word in tdunituserid
                        // rather than an id, and print the name collected from NODECOLLECTION in
                        // place of the child's own name attribute.
                        pdfGenerate.AddToCell2("8");
                        pdfGenerate.AddToCell2_Left(item2.GetAttribute("guigedjmj"), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(pbdwzbm), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                    else if (item2.GetAttribute("tdunituserid") == "DesignInfor")
                    {
                        pdfGenerate.AddToCell2("20");
                        pdfGenerate.AddToCell2_Left(item2.GetAttribute("guigedjmj"), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmjlName), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                    else if (item2.GetAttribute("tdunituserid") == "02c8e8ba-606e-4ddd-97ac-56cc6e06d3a2")
                    {
                        pdfGenerate.AddToCell2("21");
                        pdfGenerate.AddToCell2_Left(item2.GetAttribute("guigedjmj"), 1, 1);
                        pdfGenerate.AddToCell2_Left("duiyingtafgh", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item2.GetAttribute("name")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                    else if (item2.GetAttribute("tdunituserid") == "b65a363b-3bda-404b-b679-cb635d8f9bdd")
                    {
                        pdfGenerate.AddToCell2("22");
                        pdfGenerate.AddToCell2_Left(item2.GetAttribute("guigedjmj"), 1, 1);
                        pdfGenerate.AddToCell2_Left("duiyingtafgh", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item2.GetAttribute("name")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                    else if (item2.GetAttribute("tdunituserid") == "e96690a9-8790-4f68-81c3-360b4b47b97f")
                    {
                        pdfGenerate.AddToCell2("23");
                        pdfGenerate.AddToCell2_Left("guigedjmj", 1, 1);
                        pdfGenerate.AddToCell2_Left("22", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item2.GetAttribute("name")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                    else if (item2.GetAttribute("tdunituserid") == "eb935b12-8559-4ec4-bb7b-8671b2ae182e")
                    {
                        // This branch writes five cells, with its first call passing extra span
                        // arguments, so the row's fit into six columns depends on how AddToCell2
                        // applies them.
                        pdfGenerate.AddToCell2("24", 1, 2);
                        pdfGenerate.AddToCell2_Left("guigedjmj", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item2.GetAttribute("name")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("BIDWINTDPRICE")), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                }
                // Added only after the loop, so the section receives the table with all its rows
                // in place.
                pdfGenerate.AddInSection(table0, sectionMain);
                //分页
                pdfGenerate.NewSectionPage(sectionMain);
            }
        }

        /// <summary>
        /// 临时方法，统计金额
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ReadNode_Temp(PDFGenerate pdfGenerate, XmlNode tempNode)
        {
            // Every child of tempNode must be an element, because foreach casts each one to
            // XmlElement and any other node type throws InvalidCastException; tempNode itself must
            // not be null.
            foreach (XmlElement item in tempNode.ChildNodes)
            {
                // LocalName ignores any namespace prefix. A nested group is summed by recursion
                // into the same static field, so nesting depth produces no separate subtotal.
                if ("ITEM_GROUPS".Equals(item.LocalName))
                {
                    ReadNode_Temp(pdfGenerate, item);
                }
                else
                {
                    // A missing COMPOSITE_PRICE comes back from GetAttribute as an empty string
                    // and counts as 0. Any other text is parsed by Convert.ToDecimal under the
                    // current culture and throws FormatException if it is not a number. For
                    // example, children priced 12.5 and empty, plus a nested group holding 7, add
                    // 19.5.
                    decSumZhongJi = decSumZhongJi + Convert.ToDecimal(item.GetAttribute("COMPOSITE_PRICE") == "" ? "0" : item.GetAttribute("COMPOSITE_PRICE"));
                }
            }

        }
    }
}
