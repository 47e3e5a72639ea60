/*
 * Builds a PDF chapter that tabulates supplier quotes read from the project XML held by
 * globalCache. Both writers follow the same path: they write a centered title and the project
 * name, then build the six-column header with CreateTableTitle33. Next they pick the supplier
 * XPath by scanning the XML at globalCache.strXml and walk each pricedetail element under the
 * selected supplier node, summing its children's prices into per-row and grand totals. Each
 * supplier becomes one row, and a final row carries the four grand totals before the table is
 * placed in the chapter. WriteDxhz33 counts JGHZB and JGHZB_Appendix category entries and rounds
 * to two places, while WriteDxhz counts only the first JGHZB entry per child and writes unrounded
 * values.
 */
using System;
using System.Data.SqlClient;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;
namespace Reports
{
    public partial class SummaryReportWriter
    {
        /// <summary>
        /// Returns the six-column table with only its header filled. Width ratios 1:5:3:3:3:3 sum
        /// to 18, so the supplier-name column gets 5/18 of the width and each price column gets
        /// 3/18. HeaderRows = 1 makes iTextSharp repeat the first row when the table breaks across
        /// pages.
        /// </summary>
        private static PdfPTable CreateTableTitle33(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.STSONG_LIGHT, 9);
            float[] widths = { 1f, 5f, 3f, 3f, 3f, 3f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            // These cells go through pdfGenerate rather than through table, so they, and the rows
            // the writers add later the same way, rely on state held inside pdfGenerate.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("供应商名称");
            pdfGenerate.AddToCell2("报价汇总");

            // The price heading is a nested three-column table of equal widths, filled directly
            // with AddCell. It holds the 总价 heading followed by three sub-headings that line up
            // with the last three data columns the writers add.
            widths = new float[3] { 2f, 2f, 2f };

            PdfPTable child = pdfGenerate.CreatePDFTable(widths);
            child.AddCell(pdfGenerate.CreateCell2("总价（人民币）", 1, 3));
            child.AddCell(pdfGenerate.CreateCell2("商务标报价（人民币）"));
            child.AddCell(pdfGenerate.CreateCell2("技术标报价（人民币）"));
            child.AddCell(pdfGenerate.CreateCell2("附加报价（人民币）"));

            // The nested table is added after the first three header cells, so the price headings
            // follow 序号, 供应商名称 and 报价汇总.
            pdfGenerate.AddToCell2(child, 1, 3);

            return table;
        }
        /// <summary>
        /// Writes the quote table, rounding every computed value to two decimal places.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDxhz33(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

            // SetFont changes pdfGenerate's current font, so the 18-point bold title must be
            // written before switching back to the 9-point font used by the project line and the
            // table.
            Chapter chapter0 = pdfGenerate.CreateChapter("报价复合评审报价分析表");

            pdfGenerate.SetFont(BaseFont.STSONG_LIGHT, 18, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "报价复合评审报价分析表"), chapter0);

            pdfGenerate.SetFont(BaseFont.STSONG_LIGHT, 9);

            Phrase p = pdfGenerate.CreatePhrase("项目名称:");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(p, c), chapter0);

            PdfPTable table = CreateTableTitle33(pdfGenerate);

            // The absolute path is the default. If any element named projectbulletin appears
            // anywhere in the file, the relative path replaces it. The loop does not stop at a
            // match, so the whole document is read once before the price data is queried;
            // XmlReader.Create treats strXml as a file path or URI.
            string strPath = "/projectbulletin/supplier";

            using (XmlReader reader = XmlReader.Create(globalCache.strXml))
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        string name = reader.Name;
                        if (name.Equals("projectbulletin"))
                            strPath = "projectbulletin/supplier";
                    }
                }
                reader.Close();
            }

            // zztotalPrice sums the pricedetail totalprice attributes and zztotalPrice_sw matches
            // the per-row totalPrice. zztotalPrice_tw matches totalPrice_sw, and zztotalPrice_fz
            // matches totalPrice_tw, so each summary cell sits under the column it totals.
            decimal zztotalPrice = 0, zztotalPrice_sw = 0, zztotalPrice_tw = 0, zztotalPrice_fz = 0;

            XmlNode node = globalCache.ReadNode(strPath + "[@status='0']");

            // i counts only pricedetail children, so the 序号 column runs 1, 2, 3 without gaps even
            // when other child nodes are skipped.
            int i = 1;
            foreach (XmlNode xnode in node.ChildNodes)
            {
                if (xnode.LocalName == "pricedetail")
                {
                    XmlElement enode = (XmlElement)xnode;
                    decimal totalPrice = 0, totalPrice_sw = 0, totalPrice_tw = 0;

                    // GetAttribute returns an empty string for a missing attribute, which is
                    // mapped to 0. Any other non-numeric text makes decimal.Parse throw
                    // FormatException, and parsing follows the current culture's number format.
                    zztotalPrice += decimal.Parse((enode.GetAttribute("totalprice") == "" ? "0" : enode.GetAttribute("totalprice")));

                    // Each child of pricedetail must contain DecimalPrice, DecimalPrice_Appendix,
                    // category and DecimalPrice_Extra elements. If one is missing, the cast yields
                    // null and GetAttribute throws NullReferenceException.
                    foreach (XmlNode xnode_sw in xnode.ChildNodes) //商务
                    {
                        XmlNode xnode_sw_price = xnode_sw.SelectSingleNode("DecimalPrice");
                        XmlElement enode_sw_price = (XmlElement)xnode_sw_price;

                        decimal subtotalPrice_sw = decimal.Parse(enode_sw_price.GetAttribute("totalprice") == "" ? "0" : enode_sw_price.GetAttribute("totalprice"));

                        xnode_sw_price = xnode_sw.SelectSingleNode("DecimalPrice_Appendix");
                        enode_sw_price = (XmlElement)xnode_sw_price;

                        decimal subtotalPrice_sw_Appendix = decimal.Parse(enode_sw_price.GetAttribute("totalprice") == "" ? "0" : enode_sw_price.GetAttribute("totalprice"));

                        // With two children priced 100 + 20 and 50 + 0, totalPrice ends at 170;
                        // that value is written in the fourth column and also added to
                        // zztotalPrice_sw.
                        totalPrice += subtotalPrice_sw + subtotalPrice_sw_Appendix;
                        zztotalPrice_sw += (subtotalPrice_sw + subtotalPrice_sw_Appendix);

                        XmlNode xnode_sw_category = xnode_sw.SelectSingleNode("category");
                        // Every child of category is cast to XmlElement, so a comment or text node
                        // there throws InvalidCastException. Both JGHZB and JGHZB_Appendix entries
                        // are summed with no break, so entries of 10 and 15 give 25.
                        foreach (XmlNode xnode_sw_attachment in xnode_sw_category.ChildNodes)
                        {
                            XmlElement enode_sw_attachment = (XmlElement)xnode_sw_attachment;
                            if (enode_sw_attachment.GetAttribute("id") == "JGHZB" || enode_sw_attachment.GetAttribute("id") == "JGHZB_Appendix")
                            {
                                totalPrice_sw += decimal.Parse(enode_sw_attachment.GetAttribute("totalnum") == "" ? "0" : enode_sw_attachment.GetAttribute("totalnum"));
                                zztotalPrice_tw += decimal.Parse(enode_sw_attachment.GetAttribute("totalnum") == "" ? "0" : enode_sw_attachment.GetAttribute("totalnum"));
                            }
                        }

                        // The extra price feeds the sixth column through totalPrice_tw and the
                        // grand total through zztotalPrice_fz.
                        XmlNode xnode_sw_price_Extra = xnode_sw.SelectSingleNode("DecimalPrice_Extra");
                        XmlElement enode_sw_price_Extra = (XmlElement)xnode_sw_price_Extra;
                        totalPrice_tw += decimal.Parse(enode_sw_price_Extra.GetAttribute("totalprice") == "" ? "0" : enode_sw_price_Extra.GetAttribute("totalprice"));
                        zztotalPrice_fz += decimal.Parse(enode_sw_price_Extra.GetAttribute("totalprice") == "" ? "0" : enode_sw_price_Extra.GetAttribute("totalprice"));
                    }

                    // The third column passes the raw totalprice attribute string to ConvertJE,
                    // unparsed and unrounded, while zztotalPrice treated an empty one as 0.
                    // Math.Round(x, 2) uses banker's rounding, so 2.345 becomes 2.34 and 2.355
                    // becomes 2.36.
                    pdfGenerate.AddToCell2(i.ToString());//序号
                    pdfGenerate.AddToCell2_Left(enode.GetAttribute("name"));//供应商名称
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(enode.GetAttribute("totalprice")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalPrice, 2).ToString()));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalPrice_sw, 2).ToString()));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalPrice_tw, 2).ToString()));
                    i++;
                }
            }

            // The label and the four grand totals make up the last row of the table.
            pdfGenerate.AddToCell2("报价汇总", 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zztotalPrice, 2).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zztotalPrice_sw, 2).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zztotalPrice_tw, 2).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zztotalPrice_fz, 2).ToString()));

            // The table is attached to the chapter only after every row, including the summary,
            // has been added.
            pdfGenerate.AddInSection(table, chapter0);
            pdfGenerate.AddInChapter(chapter0,true);
        }
        /// <summary>
        /// Produces the same table as WriteDxhz33 from the same XML, with two differences in the
        /// loop: only category entries with id JGHZB count, and values are written without
        /// Math.Round.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDxhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

            Chapter chapter0 = pdfGenerate.CreateChapter("报价复合评审报价分析表");

            pdfGenerate.SetFont(BaseFont.STSONG_LIGHT, 18, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "报价复合评审报价分析表"), chapter0);

            pdfGenerate.SetFont(BaseFont.STSONG_LIGHT, 9);

            Phrase p = pdfGenerate.CreatePhrase("项目名称:");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(p, c), chapter0);

            PdfPTable table = CreateTableTitle33(pdfGenerate);

            string strPath = "/projectbulletin/supplier";

            // This uses the same path detection as WriteDxhz33: a full pass over the file chooses
            // between the absolute and relative supplier paths.
            using (XmlReader reader = XmlReader.Create(globalCache.strXml))
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        string name = reader.Name;
                        if (name.Equals("projectbulletin"))
                            strPath = "projectbulletin/supplier";
                    }
                }
                reader.Close();
            }

            decimal zztotalPrice = 0, zztotalPrice_sw = 0, zztotalPrice_tw = 0, zztotalPrice_fz = 0;

            XmlNode node = globalCache.ReadNode(strPath + "[@status='0']");

            int i = 1;
            foreach (XmlNode xnode in node.ChildNodes)
            {
                if (xnode.LocalName == "pricedetail")
                {
                    XmlElement enode = (XmlElement)xnode;
                    decimal totalPrice = 0, totalPrice_sw = 0, totalPrice_tw = 0;

                    zztotalPrice += decimal.Parse((enode.GetAttribute("totalprice") == "" ? "0" : enode.GetAttribute("totalprice")));

                    foreach (XmlNode xnode_sw in xnode.ChildNodes) //商务
                    {
                        XmlNode xnode_sw_price = xnode_sw.SelectSingleNode("DecimalPrice");
                        XmlElement enode_sw_price = (XmlElement)xnode_sw_price;

                        decimal subtotalPrice_sw = decimal.Parse(enode_sw_price.GetAttribute("totalprice") == "" ? "0" : enode_sw_price.GetAttribute("totalprice"));

                        xnode_sw_price = xnode_sw.SelectSingleNode("DecimalPrice_Appendix");
                        enode_sw_price = (XmlElement)xnode_sw_price;

                        decimal subtotalPrice_sw_Appendix = decimal.Parse(enode_sw_price.GetAttribute("totalprice") == "" ? "0" : enode_sw_price.GetAttribute("totalprice"));

                        totalPrice += subtotalPrice_sw + subtotalPrice_sw_Appendix;
                        zztotalPrice_sw += (subtotalPrice_sw + subtotalPrice_sw_Appendix);

                        XmlNode xnode_sw_category = xnode_sw.SelectSingleNode("category");
                        foreach (XmlNode xnode_sw_attachment in xnode_sw_category.ChildNodes)
                        {
                            XmlElement enode_sw_attachment = (XmlElement)xnode_sw_attachment;
                            // The break stops at the first JGHZB entry in each category, so
                            // entries of 10 and 15 add 10 here where WriteDxhz33 would add 25.
                            // JGHZB_Appendix entries are ignored.
                            if (enode_sw_attachment.GetAttribute("id") == "JGHZB")
                            {
                                totalPrice_sw += decimal.Parse(enode_sw_attachment.GetAttribute("totalnum") == "" ? "0" : enode_sw_attachment.GetAttribute("totalnum"));
                                zztotalPrice_tw += decimal.Parse(enode_sw_attachment.GetAttribute("totalnum") == "" ? "0" : enode_sw_attachment.GetAttribute("totalnum"));
                                break;
                            }
                        }
                        XmlNode xnode_sw_price_Extra = xnode_sw.SelectSingleNode("DecimalPrice_Extra");
                        XmlElement enode_sw_price_Extra = (XmlElement)xnode_sw_price_Extra;
                        totalPrice_tw += decimal.Parse(enode_sw_price_Extra.GetAttribute("totalprice") == "" ? "0" : enode_sw_price_Extra.GetAttribute("totalprice"));
                        zztotalPrice_fz += decimal.Parse(enode_sw_price_Extra.GetAttribute("totalprice") == "" ? "0" : enode_sw_price_Extra.GetAttribute("totalprice"));
                    }

                    pdfGenerate.AddToCell2(i.ToString());//序号
                    pdfGenerate.AddToCell2_Left(enode.GetAttribute("name"));//供应商名称
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(enode.GetAttribute("totalprice")));
                    // decimal.ToString keeps the scale of the parsed input, so a sum of 100.50 and
                    // 70.000 reaches ConvertJE as 170.500 rather than a two-place value.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(totalPrice.ToString()));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(totalPrice_sw.ToString()));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(totalPrice_tw.ToString()));
                    i++;
                }
            }

            // The grand totals are written unrounded, with the same column pairing as in
            // WriteDxhz33.
            pdfGenerate.AddToCell2("报价汇总", 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zztotalPrice.ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zztotalPrice_sw.ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zztotalPrice_tw.ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zztotalPrice_fz.ToString()));

            pdfGenerate.AddInSection(table, chapter0);
            pdfGenerate.AddInChapter(chapter0,true);
        }
    }
}
