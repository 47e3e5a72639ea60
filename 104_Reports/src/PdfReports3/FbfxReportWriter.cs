/*
 * Builds a PDF section holding one table of rows read from globalCache.doc_temp, in two layouts:
 * WriteFbfx fills an eight-column table and WriteFbfx_Zjht a seven-column one without the last
 * summary column. Each public writer adds a title and a name line and gets the header row from
 * Table_TzGs or Table_Gs. Then, for every item element, it writes a two-row heading, the matching
 * rows found by walking the tree from the root node (fillItem or fillItem_Zjht with
 * recursiveScanNode_bcl), a subtotal row, and the children of fbitem elements whose y121 equals
 * the item's A100 (recursiveScanNode_fbtz or its _Htgj twin). Rows never go into the table object
 * directly: every cell is passed in order through pdfGenerate's AddToCell2 calls, so each step
 * must emit a whole multiple of the column count or every later row shifts. The two static
 * counters are shared by all these methods and restarted for each item.
 */
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
namespace PdfReports3
{
    public class FbfxReportWriter
    {
        /// <summary>
        /// Running row number for the data rows that fillItem and fillItem_Zjht print. Both writers
        /// reset it to 1 at their start and again for each item block, so numbering restarts in
        /// every block.
        /// </summary>
        public static int QdRowNumber = 1;
        /// <summary>
        /// Running row number for the data rows of the fbitem walk. It is kept apart from
        /// QdRowNumber so the two lists in one block count independently, and it is reset at the
        /// same points.
        /// </summary>
        public static int CsRowNumber = 1;
        /// <summary>
        /// Starts the eight-column table and writes its single header row: five plain heading
        /// cells, then a nested three-column table that fills the last three columns. Widths
        /// {1,3,5,1,2,2,2,2} are relative, so the name column is five times as wide as the number
        /// column. Setting HeaderRows to 1 makes iTextSharp repeat this row on each page the table
        /// spans.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable Table_TzGs(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(Const.FONTNAME, 9, 1);
            float[] widths = new float[] { 1, 3, 5, 1, 2, 2, 2, 2 };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("编码");
            pdfGenerate.AddToCell2("分部分项工程量清单名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");
            // These widths are relative within the three columns the nested table covers. Its
            // first cell gets the arguments 1, 3 so it stands over the three sub-heading cells
            // beneath it.
            widths = new float[] { 2, 2, 2 };
            iTextSharp.text.pdf.PdfPTable summaryTable = pdfGenerate.CreatePDFTable(widths);
            summaryTable.AddCell(pdfGenerate.CreateCell2("综合单价", 1, 3));
            summaryTable.AddCell(pdfGenerate.CreateCell2("人工费"));
            summaryTable.AddCell(pdfGenerate.CreateCell2("材料费"));
            summaryTable.AddCell(pdfGenerate.CreateCell2("机械费"));
            // The arguments 1, 3 let the nested table take the three remaining columns, bringing
            // the header row to 5 + 3 = 8 cells.
            pdfGenerate.AddToCell2(summaryTable, 1, 3);
            return table;
        }
        /// <summary>
        /// Order matters: the title, name line and header row come first, and the table is attached
        /// to the section only after the final block, so it holds every row. Each step adds whole
        /// rows of eight: two heading rows (16 cells), the fillItem rows, one subtotal row, the
        /// fbitem rows, then 56 closing cells.
        /// </summary>
        public static void WriteFbfx(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // The counters are static and keep their values from any earlier report, so they are
            // reset here as well as per item.
            QdRowNumber = 1;
            CsRowNumber = 1;
            iTextSharp.text.Section Section_FbfxYG = pdfGenerate.CreateSection("分部分项工程和单价措施项目清单与计价表", 1, globalCache.chap);
            pdfGenerate.SetFont(Const.FONTNAME, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程和单价措施项目清单与计价表"), Section_FbfxYG);
            pdfGenerate.SetFont(Const.FONTNAME, 9);
            // The name line is a phrase built from a constant prefix and a label, with the unit
            // name from globalCache.strDwgcMC appended as a chunk.
            iTextSharp.text.Phrase strXmmc = pdfGenerate.CreatePhrase(Const.STR_YIJGYFB_INTERNET_MAKE_PB + "工程名称:");
            iTextSharp.text.Chunk strgcmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(strXmmc, strgcmc), Section_FbfxYG);
            iTextSharp.text.pdf.PdfPTable table = Table_TzGs(pdfGenerate);
            // root_temp is the starting node for every fillItem walk. fillItem tests only its
            // descendants, never root_temp itself.
            XmlNode root_temp = globalCache.ReadNode_Temp("//root");
            // //item selects every item element at any depth, in document order and nested ones
            // included. Each of them opens its own block keyed by its A100 value.
            XmlNodeList objlist = globalCache.doc_temp.SelectNodes("//item");
            foreach (XmlNode list in objlist)
            {
                // Restarting both counters here makes the 序号 column begin at 1 in every block.
                QdRowNumber = 1;
                CsRowNumber = 1;
                XmlElement item = (XmlElement)list;
                string a100 = item.GetAttribute("A100");
                // First heading row: the item's Z222 goes in the name column and the other seven
                // cells are blank.
                pdfGenerate.SetFont(Const.FONTNAME, 9, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(item.GetAttribute("Z222"), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // The first heading row ended with the previous blank. This blank and the next
                // open the second row, which carries 单位工程 and 全费用综合单价 in the name and unit
                // columns, followed by four blanks.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left("单位工程", 1, 1);
                pdfGenerate.AddToCell2("全费用综合单价");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // Prints every item whose A100 equals a100, with a group row for each node on the
                // way down to one. If several items share the same A100, all of them are printed
                // in this block, each with its own number.
                FbfxReportWriter.fillItem(pdfGenerate, globalCache, root_temp, a100);
                // Subtotal row of eight cells closing the item list.
                pdfGenerate.SetFont(Const.FONTNAME, 9, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left("小计", 1, 1);
                pdfGenerate.AddToCell2("全费用综合单价");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // a100 is placed between single quotes inside the XPath, so a value holding a
                // quote would make the expression fail to parse. The // form matches fbitem
                // elements at any depth.
                XmlNodeList fbList = globalCache.doc_temp.SelectNodes("//fbitem[@y121='" + a100 + "']");
                foreach (XmlNode fbnode in fbList)
                {
                    // Only the children of each matched fbitem are printed; the matched node's own
                    // attributes never appear.
                    FbfxReportWriter.recursiveScanNode_fbtz(pdfGenerate, globalCache, fbnode);
                }
            }
            // Closing block of 3 + 53 = 56 cells, which is seven full rows of eight. The first row
            // holds 合计 in the name column and the other six rows are blank.
            pdfGenerate.SetFont(Const.FONTNAME, 9);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The table joins the section only now, after its last row, so every row written above
            // is included.
            pdfGenerate.AddInSection(table, Section_FbfxYG);
            pdfGenerate.NewSectionPage(Section_FbfxYG);
        }
        /// <summary>
        /// Depth-first search below node for an item element whose A100 equals name; node itself is
        /// not tested. Is_Exist is only ever set to true, so once a match is found it stays true,
        /// even though break leaves only the loop at that depth and outer levels keep scanning.
        /// Callers must pass it in as false. Each child is cast to XmlElement, so the cast throws
        /// InvalidCastException on any other node type.
        /// </summary>
        private static void recursiveScanNode_bcl(XmlNode node, string name, ref bool Is_Exist)
        {
            foreach (XmlNode itemNode in node.ChildNodes)
            {
                XmlElement item = (XmlElement)itemNode;
                if (itemNode.LocalName == "item" && item.GetAttribute("A100") == name)
                {
                    Is_Exist = true;
                    break;
                }
                // The search goes on into a child that did not match, so a match found deeper
                // still sets the flag.
                recursiveScanNode_bcl(itemNode, name, ref Is_Exist);
            }
        }
        /// <summary>
        /// Walks the children of node. An item whose A100 equals name becomes an eight-cell data
        /// row. Any other child with such an item somewhere below it becomes an eight-cell group
        /// row, followed by a recursive call on that child. Children with no match below are
        /// skipped, and a matching item's own children are never visited. Example: root &gt; g
        /// (Z122 "01") &gt; item A100 "U1", called with "U1", writes g's group row, then the data
        /// row numbered 1, leaving QdRowNumber at 2.
        /// </summary>
        private static void fillItem(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlNode node, string name)
        {
            foreach (XmlNode itemNode in node.ChildNodes)
            {
                XmlElement item = (XmlElement)itemNode;
                // The else branch also covers item elements with a different A100. Such an item
                // still becomes a group row if a match sits beneath it.
                if (itemNode.LocalName == "item" && item.GetAttribute("A100") == name)
                {
                    pdfGenerate.SetFont(Const.FONTNAME, 9);
                    // Post-increment: the row shows the current number and the counter moves on
                    // for the next matching item.
                    pdfGenerate.AddToCell2((QdRowNumber++).ToString());
                    pdfGenerate.AddToCell2(item.GetAttribute("Z222"));
                    // The name cell joins Z221, a constant separator and Z10.
                    pdfGenerate.AddToCell2_Left(item.GetAttribute("Z221") + Const.STR_G_0A1_GCZYS_BZWZX_DY + item.GetAttribute("Z10"), 1, 1);
                    pdfGenerate.AddToCell2(item.GetAttribute("Z95"));
                    // Z94 is passed through PDFGenerate.ConvertJE and right-aligned in the
                    // quantity column; Z95 just before it fills the unit column.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(item.GetAttribute("Z94")), 1, 1);
                    // The three summary columns are written empty to keep the row at eight cells.
                    pdfGenerate.AddToCell2("");//人工费
                    pdfGenerate.AddToCell2("");//材料费
                    pdfGenerate.AddToCell2("");//机械费
                }
                else
                {
                    // The scan only ever sets the flag to true, so it must start false for each
                    // child.
                    bool result = false;
                    recursiveScanNode_bcl(itemNode, name, ref result);
                    if (result)
                    {
                        pdfGenerate.SetFont(Const.FONTNAME, 9, 1);
                        pdfGenerate.AddToCell2("");
                        // Group rows use Z122 for the code column, where data rows use Z222. They
                        // carry no number, so QdRowNumber is left unchanged.
                        pdfGenerate.AddToCell2(item.GetAttribute("Z122"));
                        pdfGenerate.AddToCell2_Left(item.GetAttribute("Z221"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                       

                        // Recursing repeats the same test one level down, so the subtree scan runs
                        // again at each level. Group rows come out in tree order, ahead of the
                        // items they lead to.
                        fillItem(pdfGenerate, globalCache, itemNode, name);
                    }
                }
            }
        }
        /// <summary>
        /// Writes every child of node. An fbitem child becomes an unnumbered eight-cell heading row
        /// with its Z221 and is then descended into, so its own children follow it. Any other child
        /// becomes an eight-cell data row numbered from CsRowNumber and laid out like fillItem's
        /// data rows. Example: an fbnode holding fbitem F (with child x) and then y writes F's
        /// heading, x as row 1, then y as row 2.
        /// </summary>
        private static void recursiveScanNode_fbtz(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlNode node)
        {
            foreach (XmlNode itemNode in node.ChildNodes)
            {
                // Each child is cast before its name is checked, so only element children are
                // expected here.
                XmlElement fbitem = (XmlElement)itemNode;
                if (itemNode.LocalName == "fbitem")
                {
                    pdfGenerate.SetFont(Const.FONTNAME, 9, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(fbitem.GetAttribute("Z221"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    
                    recursiveScanNode_fbtz(pdfGenerate, globalCache, itemNode);
                }
                else
                {
                    pdfGenerate.SetFont(Const.FONTNAME, 9);
                    // CsRowNumber is not reset when descending, so numbering runs on across nested
                    // fbitem groups within one block.
                    pdfGenerate.AddToCell2((CsRowNumber++).ToString());
                    pdfGenerate.AddToCell2(fbitem.GetAttribute("Z222"));
                    pdfGenerate.AddToCell2_Left(fbitem.GetAttribute("Z221") + Const.STR_G_0A1_GCZYS_BZWZX_DY + fbitem.GetAttribute("Z10"), 1, 1);
                    pdfGenerate.AddToCell2(fbitem.GetAttribute("Z95"));
                    pdfGenerate.SetFont(Const.FONTNAME, 9);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(fbitem.GetAttribute("Z94")), 1, 1);
                    pdfGenerate.AddToCell2("");//人工费
                    pdfGenerate.AddToCell2("");//材料费
                    pdfGenerate.AddToCell2("");//机械费
                }
            }
        }
        /// <summary>
        /// Seven-column counterpart of Table_TzGs. The nested summary table has two sub-heading
        /// cells and spans the last two columns, so the header row totals 5 + 2 = 7 cells.
        /// HeaderRows 1 repeats it on each page.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable Table_Gs(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(Const.FONTNAME, 9, 1);
            float[] widths = new float[] { 1, 3, 5, 1, 2, 2, 2 };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("编码");
            pdfGenerate.AddToCell2("分部分项工程量清单名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");
            widths = new float[] { 2, 2 };
            iTextSharp.text.pdf.PdfPTable summaryTable = pdfGenerate.CreatePDFTable(widths);
            summaryTable.AddCell(pdfGenerate.CreateCell2("综合单价", 1, 2));
            summaryTable.AddCell(pdfGenerate.CreateCell2("人工费"));
            summaryTable.AddCell(pdfGenerate.CreateCell2("材料费"));
            pdfGenerate.AddToCell2(summaryTable, 1, 2);
            return table;
        }
        /// <summary>
        /// Same flow as WriteFbfx, but over the seven-column table from Table_Gs and using
        /// fillItem_Zjht and recursiveScanNode_fbtz_Htgj, so every row has seven cells. Per item,
        /// the two heading rows take 14 cells and the subtotal 7; the closing block takes 49. All
        /// are multiples of seven.
        /// </summary>
        public static void WriteFbfx_Zjht(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            QdRowNumber = 1;
            CsRowNumber = 1;
            iTextSharp.text.Section Section_FbfxYG = pdfGenerate.CreateSection("分部分项工程和单价措施项目清单与计价表", 1, globalCache.chap);
            pdfGenerate.SetFont(Const.FONTNAME, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程和单价措施项目清单与计价表"), Section_FbfxYG);
            pdfGenerate.SetFont(Const.FONTNAME, 9);
            iTextSharp.text.Phrase strXmmc = pdfGenerate.CreatePhrase(Const.STR_YIJGYFB_INTERNET_MAKE_PB + "工程名称:");
            iTextSharp.text.Chunk strgcmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(strXmmc, strgcmc), Section_FbfxYG);
            // This writer must pair with Table_Gs: an eight-cell row from the other helpers would
            // shift every later row of the seven-column table.
            iTextSharp.text.pdf.PdfPTable table = Table_Gs(pdfGenerate);
            XmlNode root_temp = globalCache.ReadNode_Temp("//root");
            XmlNodeList objlist = globalCache.doc_temp.SelectNodes("//item");
            foreach (XmlNode list in objlist)
            {
                QdRowNumber = 1;
                CsRowNumber = 1;
                XmlElement item = (XmlElement)list;
                string a100 = item.GetAttribute("A100");
                pdfGenerate.SetFont(Const.FONTNAME, 9, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(item.GetAttribute("Z222"), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // The first heading row ended with the previous blank. This blank and the next
                // open the second row, with 单位工程, 全费用综合单价 and three blanks.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left("单位工程", 1, 1);
                pdfGenerate.AddToCell2("全费用综合单价");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                FbfxReportWriter.fillItem_Zjht(pdfGenerate, globalCache, root_temp, a100);
                pdfGenerate.SetFont(Const.FONTNAME, 9, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left("小计", 1, 1);
                pdfGenerate.AddToCell2("全费用综合单价");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // Same quoted XPath lookup as in WriteFbfx, so the same quote restriction applies
                // to a100.
                XmlNodeList fbList = globalCache.doc_temp.SelectNodes("//fbitem[@y121='" + a100 + "']");
                foreach (XmlNode fbnode in fbList)
                {
                    FbfxReportWriter.recursiveScanNode_fbtz_Htgj(pdfGenerate, globalCache, fbnode);
                }
            }
            // Closing block of 3 + 46 = 49 cells, which is seven rows of seven, with 合计 in the
            // first row's name column.
            pdfGenerate.SetFont(Const.FONTNAME, 9);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Attached after the last row, as in WriteFbfx, so the table is complete when it
            // enters the section.
            pdfGenerate.AddInSection(table, Section_FbfxYG);
            pdfGenerate.NewSectionPage(Section_FbfxYG);
        }
        /// <summary>
        /// Same walk as fillItem, but data and group rows have seven cells to match Table_Gs. It
        /// shares QdRowNumber with fillItem, and WriteFbfx_Zjht resets it before each block.
        /// </summary>
        private static void fillItem_Zjht(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlNode node, string name)
        {
            foreach (XmlNode itemNode in node.ChildNodes)
            {
                XmlElement item = (XmlElement)itemNode;
                if (itemNode.LocalName == "item" && item.GetAttribute("A100") == name)
                {
                    pdfGenerate.SetFont(Const.FONTNAME, 9);
                    pdfGenerate.AddToCell2((QdRowNumber++).ToString());
                    pdfGenerate.AddToCell2(item.GetAttribute("Z222"));
                    pdfGenerate.AddToCell2_Left(item.GetAttribute("Z221") + Const.STR_G_0A1_GCZYS_BZWZX_DY + item.GetAttribute("Z10"), 1, 1);
                    pdfGenerate.AddToCell2(item.GetAttribute("Z95"));
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(item.GetAttribute("Z94")), 1, 1);
                    pdfGenerate.AddToCell2("");//人工费
                    // Only two summary cells here, keeping the row at seven.
                    pdfGenerate.AddToCell2("");//材料费
                }
                else
                {
                    bool result = false;
                    recursiveScanNode_bcl(itemNode, name, ref result);
                    if (result)
                    {
                        // Group row: blank number, Z122, Z221 and four blanks, seven cells in all.
                        pdfGenerate.SetFont(Const.FONTNAME, 9, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2(item.GetAttribute("Z122"));
                        pdfGenerate.AddToCell2_Left(item.GetAttribute("Z221"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");


                        fillItem_Zjht(pdfGenerate, globalCache, itemNode, name);
                    }
                }
            }
        }
        /// <summary>
        /// Seven-cell twin of recursiveScanNode_fbtz. fbitem children become unnumbered heading
        /// rows followed by their own children; all other children become rows numbered from
        /// CsRowNumber.
        /// </summary>
        private static void recursiveScanNode_fbtz_Htgj(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlNode node)
        {
            foreach (XmlNode itemNode in node.ChildNodes)
            {
                XmlElement fbitem = (XmlElement)itemNode;
                if (itemNode.LocalName == "fbitem")
                {
                    pdfGenerate.SetFont(Const.FONTNAME, 9, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(fbitem.GetAttribute("Z221"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    recursiveScanNode_fbtz_Htgj(pdfGenerate, globalCache, itemNode);
                }
                else
                {
                    pdfGenerate.SetFont(Const.FONTNAME, 9);
                    // Numbering continues across nested groups within one block; only the writer's
                    // per-item reset restarts it.
                    pdfGenerate.AddToCell2((CsRowNumber++).ToString());
                    pdfGenerate.AddToCell2(fbitem.GetAttribute("Z222"));
                    pdfGenerate.AddToCell2_Left(fbitem.GetAttribute("Z221") + Const.STR_G_0A1_GCZYS_BZWZX_DY + fbitem.GetAttribute("Z10"), 1, 1);
                    pdfGenerate.AddToCell2(fbitem.GetAttribute("Z95"));
                    pdfGenerate.SetFont(Const.FONTNAME, 9);
                    // Z94 goes through ConvertJE and is right-aligned, as in the eight-column
                    // rows.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(fbitem.GetAttribute("Z94")), 1, 1);
                    pdfGenerate.AddToCell2("");//人工费
                    pdfGenerate.AddToCell2("");//材料费

                }
            }
        }
    }
}
