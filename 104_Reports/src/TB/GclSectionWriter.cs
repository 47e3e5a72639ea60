/*
 * Builds one PDF section: a title, a project-name line and a 12-column table whose body rows come
 * from the XML template held in globalCache.doc_temp. All fonts and cells go through the shared
 * PDFGenerate instance, so the order of SetFont and AddToCell2 calls decides both the styling and
 * which column each value lands in. WriteSection is the entry point. It calls CreateHeaderTable
 * first, then appends one 12-cell row per source element plus one per direct "unit" child, adds
 * the finished table to the section and then calls NewSectionPage.
 */
using System.Xml;
using System.Data.SqlTypes;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;

namespace TB
{
    /// <summary>
    /// Both methods are static and work only through the PDFGenerate and GlobalCache passed in.
    /// </summary>
    public class GclSectionWriter
    {
        //表头
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // Header labels use this size-9 font with style argument 1; WriteSection sets the font
            // again afterwards so data rows do not carry this style.
            pdfGenerate.SetFont(Alvorio.ZTB.Core.ExcelPdfParser.strFont, 9, 1);

            // Widths are relative. They total 27 parts (1 + 4 + 4 + nine 2s), so each of the two
            // wide text columns gets 4/27, about 15% of the table width.
            float[] widths = { 1, 4, 4, 2, 2, 2, 2, 2, 2, 2, 2, 2 };//总共12列
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(12, widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of every page the
            // table runs onto.
            table.HeaderRows = 1;


            // Cells are added through pdfGenerate, not through table, so they depend on the table
            // pdfGenerate tracks after CreatePDFTable. The row must fill 12 columns: these seven
            // cells, the nested table passed with 1, 4, and the last cell give 7 + 4 + 1 if the
            // nested cell covers four columns.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("部位位置");
            pdfGenerate.AddToCell2("工作内容");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("单价中准价");
            pdfGenerate.AddToCell2("本期完成总量");
            pdfGenerate.AddToCell2("合同综合单价");


            float[] subWidths = { 2, 2, 2, 2 };
            // Nested header for four amount columns: a heading cell created with 1, 4 above four
            // sub-labels, filled directly with subTable.AddCell.
            iTextSharp.text.pdf.PdfPTable subTable = pdfGenerate.CreatePDFTable(subWidths);

            subTable.AddCell(pdfGenerate.CreateCell2("截止本期累计已完成", 1, 4));
            subTable.AddCell(pdfGenerate.CreateCell2("截止上期累计完成额"));
            subTable.AddCell(pdfGenerate.CreateCell2("本期完成额"));
            subTable.AddCell(pdfGenerate.CreateCell2("累计总完成额"));
            subTable.AddCell(pdfGenerate.CreateCell2("备注"));

            // The whole nested table enters the main row as one cell, with the same 1, 4 arguments
            // that match its four sub-columns.
            pdfGenerate.AddToCell2(subTable, 1, 4);

            // Closes the twelfth column of the header row.
            pdfGenerate.AddToCell2("预留");

            return table;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteSection(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // The section is created under the chapter held in globalCache.chap, so that chapter
            // must already exist.
            iTextSharp.text.Section section = pdfGenerate.CreateSection("总合单价", 1, globalCache.chap);
            pdfGenerate.SetFont(Alvorio.ZTB.Core.ExcelPdfParser.strFont, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "总合单价"), section);
            pdfGenerate.SetFont(Alvorio.ZTB.Core.ExcelPdfParser.strFont, 9);

            iTextSharp.text.Phrase p = pdfGenerate.CreatePhrase("工程名称：");
            // globalCache.strDwgcMC and strDwgcBH are joined with fixed runs of spaces and a
            // suffix into one chunk, so their spacing on the line comes only from those literal
            // spaces.
            iTextSharp.text.Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "                                " + globalCache.strDwgcBH + "       标段");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), section);



            iTextSharp.text.pdf.PdfPTable pdfTable = CreateHeaderTable(pdfGenerate, globalCache);
            // Resets the size-9 font without style argument 1 after CreateHeaderTable, so the data
            // rows below are not drawn in the header style.
            pdfGenerate.SetFont(Alvorio.ZTB.Core.ExcelPdfParser.strFont, 9);
            // Only this one node is read. Each of its child nodes is either a "unit" wrapper or a
            // row element in its own right.
            System.Xml.XmlNode node = globalCache.doc_temp.SelectSingleNode("ztbfields/item/12/items");
            foreach (System.Xml.XmlNode n in node.ChildNodes)//子节点组
            {
                var Element = n as System.Xml.XmlElement;

                // A "unit" child is only a wrapper: its own attributes are not printed, only those
                // of its children.
                if (n.LocalName == "unit")//无多行分部分项
                {
                    foreach (System.Xml.XmlNode no in n.ChildNodes)//子节点组的单个节点
                    {
                        var eItem = no as System.Xml.XmlElement;

                        // Each row is twelve cells in header order; adding or dropping one shifts
                        // every later value into the wrong column. GetAttribute gives an empty
                        // string for a missing attribute, so absent values reach the cell or
                        // ConvertJE as empty strings.
                        pdfGenerate.AddToCell2(eItem.GetAttribute("serino"));
                        pdfGenerate.AddToCell2(eItem.GetAttribute("grange"));
                        pdfGenerate.AddToCell2_Left(eItem.GetAttribute("project"), 1, 1);
                        pdfGenerate.AddToCell2(eItem.GetAttribute("scalunit"));
                        // The seven amount columns pass through PDFGenerate.ConvertJE and are
                        // right-aligned.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eItem.GetAttribute("tsalerate")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eItem.GetAttribute("completepre")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eItem.GetAttribute("zuizjail")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eItem.GetAttribute("zuizjailafteramt")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eItem.GetAttribute("thisjailamt")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eItem.GetAttribute("prepaidamt")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eItem.GetAttribute("completetotalamt")), 1, 1);
                        // The remark column is right-aligned like the amounts but is printed as it
                        // stands, without ConvertJE.
                        pdfGenerate.AddToCell2_Right(eItem.GetAttribute("beizhu"), 1, 1);
                        // SelectNodes("unit") matches only direct child elements named unit, so
                        // sub-rows go just one level deep. Their number joins the parent's: parent
                        // serino 3 and child serino 2 print as 3.2.
                        foreach (System.Xml.XmlNode noo in no.SelectNodes("unit"))
                        {
                            var eItemUnitNodeE = noo as System.Xml.XmlElement;

                            pdfGenerate.AddToCell2(eItem.GetAttribute("serino") + "." + eItemUnitNodeE.GetAttribute("serino"));
                            pdfGenerate.AddToCell2(eItemUnitNodeE.GetAttribute("grange"));
                            pdfGenerate.AddToCell2_Left(eItemUnitNodeE.GetAttribute("project"), 1, 1);
                            pdfGenerate.AddToCell2(eItemUnitNodeE.GetAttribute("scalunit"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eItemUnitNodeE.GetAttribute("tsalerate")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eItemUnitNodeE.GetAttribute("completepre")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eItemUnitNodeE.GetAttribute("zuizjail")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eItemUnitNodeE.GetAttribute("zuizjailafteramt")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eItemUnitNodeE.GetAttribute("thisjailamt")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eItemUnitNodeE.GetAttribute("prepaidamt")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eItemUnitNodeE.GetAttribute("completetotalamt")), 1, 1);
                            pdfGenerate.AddToCell2_Right(eItemUnitNodeE.GetAttribute("beizhu"), 1, 1);
                        }
                    }
                }

                else//有多行分部分项
                {
                    // Here the child node itself is the row, printed with the same twelve columns
                    // as in the wrapper branch.
                    pdfGenerate.AddToCell2(Element.GetAttribute("serino"));
                    pdfGenerate.AddToCell2(Element.GetAttribute("grange"));
                    pdfGenerate.AddToCell2_Left(Element.GetAttribute("project"), 1, 1);
                    pdfGenerate.AddToCell2(Element.GetAttribute("scalunit"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Element.GetAttribute("tsalerate")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Element.GetAttribute("completepre")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Element.GetAttribute("zuizjail")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Element.GetAttribute("zuizjailafteramt")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Element.GetAttribute("thisjailamt")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Element.GetAttribute("prepaidamt")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Element.GetAttribute("completetotalamt")), 1, 1);
                    pdfGenerate.AddToCell2_Right(Element.GetAttribute("beizhu"), 1, 1);

                    // These are the same one-level sub-rows as above, numbered from this element's
                    // serino.
                    foreach (System.Xml.XmlNode no in n.SelectNodes("unit"))
                    {
                        var eItemUnitNodeE = no as System.Xml.XmlElement;
                        pdfGenerate.AddToCell2(Element.GetAttribute("serino") + "." + eItemUnitNodeE.GetAttribute("serino"));
                        pdfGenerate.AddToCell2(eItemUnitNodeE.GetAttribute("grange"));
                        pdfGenerate.AddToCell2_Left(eItemUnitNodeE.GetAttribute("project"), 1, 1);
                        pdfGenerate.AddToCell2(eItemUnitNodeE.GetAttribute("scalunit"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eItemUnitNodeE.GetAttribute("tsalerate")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eItemUnitNodeE.GetAttribute("completepre")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eItemUnitNodeE.GetAttribute("zuizjail")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eItemUnitNodeE.GetAttribute("zuizjailafteramt")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eItemUnitNodeE.GetAttribute("thisjailamt")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eItemUnitNodeE.GetAttribute("prepaidamt")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eItemUnitNodeE.GetAttribute("completetotalamt")), 1, 1);
                        pdfGenerate.AddToCell2_Right(eItemUnitNodeE.GetAttribute("beizhu"), 1, 1);
                    }
                }
            }

            // The table is added only after every row is in, so the section receives it complete.
            pdfGenerate.AddInSection(pdfTable, section);

            // NewSectionPage is called last, after the table is in the section.
            pdfGenerate.NewSectionPage(section);
        }
    }
}
