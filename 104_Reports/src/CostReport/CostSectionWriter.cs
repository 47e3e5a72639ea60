/*
 * Writes one chapter section of a PDF report from the rows in the cached "base" XML.
 * WriteCostSection creates the section and its heading lines, then calls BuildTable for a
 * 15-column table whose header groups columns through two nested tables. It then walks the
 * children of base and sums quantity-times-rate products of each qualifying child's items into
 * land and fee categories. Each item's category, value and rate come from a DataSet built from the
 * same XML. The shared PDFGenerate object keeps the current font between calls, so the order of
 * SetFont and cell additions decides how the header and the rows look.
 */
namespace CostReport
{
    using System;
    using System.Data;
    using System.Xml;
    using iTextSharp.text;
    using iTextSharp.text.pdf;

    internal class CostSectionWriter
    {
        /// <summary>
        /// Header width: three single cells, a land block spanning 4 columns, a fee block spanning
        /// 7 and one final cell give 3 + 4 + 7 + 1 = 15, which matches the column count and the 15
        /// widths; the data rows later must add cells into the same 15 slots in order.
        /// </summary>
        private static PdfPTable BuildTable(Alvorio.ZTB.Core.PDFGenerate t)
        {
            t.SetFont("TimesNewRoman", 10, 1);
            float[] widths = new float[] { 1f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = t.CreatePDFTable(15, widths);
            // With HeaderRows set to 1, iTextSharp repeats the first row at the top of every page
            // the table runs onto.
            table.HeaderRows = 1;
            t.AddToCell2(StringResources.Lookup.JkRcU10aKX(102));
            t.AddToCell2(StringResources.Lookup.JkRcU10aKX(6364));
            t.AddToCell2(StringResources.Lookup.JkRcU10aKX(6618));

            widths = new float[] { 2f, 2f, 2f, 2f };
            PdfPTable landTable = t.CreatePDFTable(widths);
            // The first cell spans all four columns of the nested table, so it forms a title row
            // above the four sub-headings.
            landTable.AddCell(t.CreateCell2(StringResources.Lookup.JkRcU10aKX(6870), 1, 4));
            landTable.AddCell(t.CreateCell2(StringResources.Lookup.JkRcU10aKX(6884)));
            landTable.AddCell(t.CreateCell2(StringResources.Lookup.JkRcU10aKX(6894)));
            landTable.AddCell(t.CreateCell2(StringResources.Lookup.JkRcU10aKX(6904)));
            landTable.AddCell(t.CreateCell2(StringResources.Lookup.JkRcU10aKX(6914)));
            t.AddToCell2(landTable, 1, 4);

            widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable feeTable = t.CreatePDFTable(widths);
            // Same layout as the land block: a title spanning all 7 columns, then 7 sub-headings.
            feeTable.AddCell(t.CreateCell2(StringResources.Lookup.JkRcU10aKX(6922), 1, 7));
            feeTable.AddCell(t.CreateCell2(StringResources.Lookup.JkRcU10aKX(6936)));
            feeTable.AddCell(t.CreateCell2(StringResources.Lookup.JkRcU10aKX(6944)));
            feeTable.AddCell(t.CreateCell2(StringResources.Lookup.JkRcU10aKX(6952)));
            feeTable.AddCell(t.CreateCell2(StringResources.Lookup.JkRcU10aKX(6958)));
            feeTable.AddCell(t.CreateCell2(StringResources.Lookup.JkRcU10aKX(6966)));
            feeTable.AddCell(t.CreateCell2(StringResources.Lookup.JkRcU10aKX(6972)));
            feeTable.AddCell(t.CreateCell2(StringResources.Lookup.JkRcU10aKX(6914)));
            t.AddToCell2(feeTable, 1, 7);

            t.AddToCell2(StringResources.Lookup.JkRcU10aKX(1258));
            return table;
        }

        public static void WriteCostSection(Alvorio.ZTB.Core.PDFGenerate t, ElvaLio.GlobalCache cache)
        {
            Section section = t.CreateSection(StringResources.Lookup.JkRcU10aKX(6978), 1, cache.chap);
            t.SetFont("MicrosoftYaHei", 16, 1);
            t.AddInSection(t.CreateParagraph(1, StringResources.Lookup.JkRcU10aKX(6978)), section);

            t.SetFont("MicrosoftYaHei", 12, 1);

            Phrase phrase = t.CreatePhrase("项目名称：");
            Chunk c2 = t.CreateChunk(cache.strDwgcMC + "  投标编号：" + cache.strDwgcBH + "  法定代表人：");
            t.AddInSection(t.AddChunk(phrase, c2), section);

            PdfPTable table = CostSectionWriter.BuildTable(t);
            // t keeps the current font and BuildTable leaves its header font set, so this call
            // switches to size 10 for the data rows.
            t.SetFont("TimesNewRoman", 10);
            int num = 1;

            // The same base node is read twice: once to walk its elements here, and once through
            // OuterXml to build the DataSet that the item loop uses as a lookup table.
            XmlNode node = cache.ReadNode("base");
            double dlhj = 0;
            double zcqdlhj = 0;
            DataSet ds = Alvorio.ZTB.Core.PDFCommon.ConvertXMLToDataSet(cache.ReadNode("base").OuterXml);
            DataView dv = null;

            // dv stays null when the DataSet has no tables, and the item loop dereferences it, so
            // any row that reaches that loop needs at least one table.
            if (ds.Tables.Count > 0)
                dv = ds.Tables[0].DefaultView;

            foreach (XmlNode node2 in node.ChildNodes)
            {
                // The cast assumes every child of base is an element; a comment or text node
                // raises InvalidCastException.
                XmlElement element = (XmlElement)node2;
                // Only children with plug flx, XH 3 and subplug 0 become rows, and those whose txt
                // is either of the two fixed labels are left out.
                if ((((element.GetAttribute("plug") == "flx") && (element.GetAttribute("XH") == "3")) && ((element.GetAttribute("subplug") == "0") && (element.GetAttribute("txt") != "序号"))) && (element.GetAttribute("txt") != "合计"))
                {
                    // num only increments for rows that pass the filter, so the first column reads
                    // 1, 2, 3 without gaps.
                    t.AddToCell2((num++).ToString());
                    t.AddToCell2(element.GetAttribute("txt"));
                    t.AddToCell2_Left(element.GetAttribute("txt2"));

                    double num2 = Convert.ToDouble(((element.GetAttribute("CellValue3") == "") ? "0" : element.GetAttribute("CellValue3")));

                    // Each qualifying element needs an items child; otherwise SelectSingleNode
                    // returns null and the loop over its children fails.
                    XmlNode node3 = node2.SelectSingleNode("items");
                    // These sums are declared inside the row loop, so they start at zero for every
                    // row.
                    double NSlh = 0;
                    double NSdl = 0;
                    double NSshf = 0;
                    double NSzf = 0;

                    double SMzf = 0;
                    double SMglf = 0;
                    double SMjxf = 0;
                    double SMsbf = 0;
                    double SMcf = 0;

                    foreach (XmlNode node4 in node3.ChildNodes)
                    {
                        XmlElement element2 = (XmlElement)node4;
                        // The yjflx value is embedded in a DataTable filter expression, and
                        // doubling single quotes turns a'b into 'a''b' so the literal is not
                        // closed early. The same filter is used three times, to read the category,
                        // the value and the rate. Select must find a row, because [0] is read from
                        // its result.
                        string ss = dv.Table.Select("doc_id= '" + element2.GetAttribute("yjflx").Replace("'", "''") + "' ")[0]["doc_content"].ToString();
                        string ssv = dv.Table.Select("doc_id= '" + element2.GetAttribute("yjflx").Replace("'", "''") + "' ")[0]["doc_value"].ToString();

                        double num4 = Convert.ToDouble(((element2.GetAttribute("INPUT1") == "") ? "0" : element2.GetAttribute("INPUT1")));
                        // The rate is read from the matching DataSet row, not from the item
                        // element, and an empty value counts as 0.
                        string a = dv.Table.Select("doc_id= '" + element2.GetAttribute("yjflx").Replace("'", "''") + "' ")[0]["CellValue3"].ToString();
                        double num3 = Convert.ToDouble(a == "" ? "0" : a);
                        // Each category is quantity times rate, for example INPUT1 12.5 ×
                        // CellValue3 80 = 1000. Two case labels map to each variable. Each match
                        // adds, so the products of children in the same category are summed.
                        switch (ss)
                        {
                            case "6884":
                                NSlh += num4 * num3;
                                break;
                            case "其中：企业自建自用的工业用地":
                                NSlh += num4 * num3;
                                break;
                            case "6894":
                                NSdl += num4 * num3;
                                break;
                            case "其中：企业自建房产生产经营用地":
                                NSdl += num4 * num3;
                                break;
                            case "7270":
                                NSshf += num4 * num3;
                                break;
                            case "7284":
                                NSshf += num4 * num3;
                                break;
                            case "6958":
                                SMzf += num4 * num3;
                                break;
                            case "7308":
                                SMzf += num4 * num3;
                                break;
                            case "6944":
                                SMglf += num4 * num3;
                                break;
                            case "7326":
                                SMglf += num4 * num3;
                                break;
                            case "6952":
                                SMjxf += num4 * num3;
                                break;
                            case "7344":
                                SMjxf += num4 * num3;
                                break;
                            case "6966":
                                SMsbf += num4 * num3;
                                break;
                            case "7360":
                                SMsbf += num4 * num3;
                                break;
                            case "6972":
                                SMcf += num4 * num3;
                                break;
                            case "7376":
                                SMcf += num4 * num3;
                                break;
                        }
                        // NSzf is chosen by doc_value, not by doc_content, so a child can add to it
                        // in addition to one of the switch categories.
                        if (ssv == "7392")
                        {
                            NSzf += num4 * num3;
                        }
                    }
                    // zcqdlhj and dlhj are assigned, not accumulated, so they hold this row's
                    // totals; for example NSlh 1000, NSdl 200 and NSshf 50 give dlhj 1250.
                    zcqdlhj = NSzf + SMzf + SMglf + SMjxf + SMsbf + SMcf;
                    dlhj = NSlh + NSdl + NSshf;

                    // Math.Round uses the default to-even midpoint rule, so 0.125 becomes 0.12.
                    // The cells follow the header layout: four land cells, seven fee cells, then
                    // one grand total, filling the 12 slots after the three text cells.
                    t.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(NSlh,2).ToString()));
                    t.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(NSdl, 2).ToString()));
                    t.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(NSshf, 2).ToString()));
                    t.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dlhj, 2).ToString()));

                    t.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(NSzf, 2).ToString()));
                    t.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(SMglf, 2).ToString()));
                    t.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(SMjxf, 2).ToString()));
                    t.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(SMzf, 2).ToString()));
                    t.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(SMsbf, 2).ToString()));
                    t.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(SMcf, 2).ToString()));
                    t.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zcqdlhj, 2).ToString()));
                    // The grand total is rounded from the unrounded sums, so it can differ by a
                    // cent from adding up the displayed cells.
                    t.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round((dlhj + zcqdlhj), 2).ToString()));
                }
            }

            // The table is placed in the section only after every row has been added, and the
            // section then goes to NewSectionPage.
            t.AddInSection(table, section);
            t.NewSectionPage(section);
        }
    }
}
