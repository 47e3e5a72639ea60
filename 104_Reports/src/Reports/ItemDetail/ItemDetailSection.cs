/*
 * Builds a PDF section that summarizes material and equipment prices, one row per detail item.
 * AddItemDetails writes the title and project lines and gets a two-level header from
 * CreateHeaderTable. It then reads the first table of a DataSet built from the cached Data node.
 * For each row with FISDETAIL "1", it finds the Unit whose FRootGUID matches and sorts the amounts
 * of that Unit's read-only QDPrice children into four price values by the name of their DataSet
 * row. It then splits the unit's FNAME into name, specification and unit and writes an eleven-cell
 * row. CollectPriceNodes gathers QDPrice nodes from a Unit tree into a list.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System;
using System.Data;

namespace Reports.ItemDetail
{
    class ItemDetailSection
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache p)
        {

            o.SetFont(ElvaLio.FontType.BODY, 9f, 1);
            // Eleven relative widths: four leading columns, six price columns covered by the
            // nested table below, and one remark column.
            float[] widths = new float[]
            {
                1,
                4,
                3,
                2,
                2,
                2,
                2,
                2,
                2,
                2,
                2
            };

            PdfPTable pdfP = o.CreatePDFTable(11, widths);
            o.AddToCell2("序号");
            o.AddToCell2("主要材料和设备名称");
            o.AddToCell2("市场供应");
            o.AddToCell2("单位");

            widths = new float[]
            {
                2,
                2,
                2,
                2,
                2,
                2
            };
            // The nested table's first cell spans all six of its columns as a group title, and the
            // six labels after it form the second header level.
            PdfPTable priceTable = o.CreatePDFTable(widths);
            priceTable.AddCell(o.CreateCell2("价格确认上限（元）", 1, 6));
            priceTable.AddCell(o.CreateCell2("除去规费、税金"));
            priceTable.AddCell(o.CreateCell2("除去暂估价"));
            priceTable.AddCell(o.CreateCell2("含暂估价"));
            priceTable.AddCell(o.CreateCell2("下浮5%"));
            priceTable.AddCell(o.CreateCell2("下浮10%"));
            priceTable.AddCell(o.CreateCell2("下浮15%"));
            // The nested table enters the outer table as one cell spanning six columns, so with
            // the four labels before it and the remark after it the header fills all 11 columns.
            o.AddToCell2(priceTable, 1, 6);
            o.AddToCell2("备注");
            return pdfP;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddItemDetails(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache p)
        {
            Section sec = o.CreateSection("主要材料和设备价格汇总表", 1, p.chap);

            o.SetFont(ElvaLio.FontType.BODY, 18.0f, Font.BOLD);
            o.AddInSection(o.CreateParagraph(1, "主要材料和设备价格汇总表"), sec);
            o.SetFont(ElvaLio.FontType.BODY, 9.0f);
            o.AddInSection(o.CreateParagraph(0, "工程名称:            "), sec);
            o.AddInSection(o.CreateParagraph(0, "工程编号（标段名称）:    " + p.strDwgcBH), sec);
            o.AddInSection(o.CreateParagraph(0, "项目名称:            " + p.strDwgcMC), sec);
            o.AddInSection(o.CreateParagraph(0, "工程名称:            "), sec);
            PdfPTable detailTable = CreateHeaderTable(o, p);
            // The header was built with style 1, the value of iTextSharp's Font.BOLD; the font is
            // set back to plain 9pt before the data rows.
            o.SetFont(ElvaLio.FontType.BODY, 9.0f);
            DataSet dataSetXML = Alvorio.ZTB.Core.PDFCommon.ConvertXMLToDataSet(p.ReadNode("Data").OuterXml);
            DataTable dtMeasure = new DataTable();
            // dtMeasure stays an empty table when the XML yields no tables, so no rows are printed.
            if (dataSetXML.Tables.Count > 0)
            {
                dtMeasure = dataSetXML.Tables[0];
            }
            // These four totals are reset to zero for each material, so a missing price shows as
            // zero.
            Decimal dbJG = new Decimal(0.0);
            Decimal liusJG = new Decimal(0.0);
            Decimal otherJG = new Decimal(0.0);
            Decimal xsJG = new Decimal(0.0);
            int xh = 1;
            foreach (DataRow dr in dtMeasure.Rows)
            {
                string GUID = dr["FGUID"].ToString();
                string FIsDetail = dr["FISDETAIL"].ToString();
                System.Xml.XmlNode xNN = p.ReadNode("Unit[@FRootGUID='" + GUID + "']");
                System.Xml.XmlElement xeN = (System.Xml.XmlElement)xNN;
                // Only QDPrice children with FIsReadOnly "True" feed the price values. A unit with
                // none of them, or a row whose FISDETAIL is not "1", prints no row and does not
                // advance xh.
                System.Xml.XmlNodeList xnListN = xNN.SelectNodes("QDPrice[@FIsReadOnly='True']");
                if (xnListN.Count > 0 && FIsDetail == "1")
                {
                    dbJG = liusJG = otherJG = xsJG = new Decimal(0.0);
                    foreach (System.Xml.XmlElement xe in xnListN)
                    {
                        // The QDPrice FGUID is matched against FCodeAndClassLevel in the same
                        // DataTable. The FNAME of the first matching row decides which price value
                        // the amount goes to.
                        string FX = dtMeasure.Select("FCodeAndClassLevel='" + xe.GetAttribute("FGUID") + "'")[0]["FCOLUMNNAME"].ToString();
                        string FLY = dtMeasure.Select("FCodeAndClassLevel='" + xe.GetAttribute("FGUID") + "'")[0]["FNAME"].ToString();
                        // An empty FJE attribute counts as 0.
                        Decimal val = System.Convert.ToDecimal((xe.GetAttribute("FJE") == "" ? "0" : xe.GetAttribute("FJE")));
                        // The order of the tests matters: a name containing both "除去规费、税金" and
                        // "定额基价" lands in dbJG, because the first test wins. If several prices
                        // pass the same test, the last one read replaces the earlier value.
                        if (FLY.Contains("除去规费、税金"))
                        {
                            dbJG = val;
                        }
                        else if (FLY.Contains("含暂估价"))
                        {
                            otherJG = val;
                        }
                        else if (FLY.Contains("除去暂估价"))
                        {
                            liusJG = val;
                        }
                        else if (FLY.Contains("定额基价") && !FLY.Contains("除去规费、税金"))
                        {
                            xsJG = val;
                        }
                    }
                    // Example: FNAME "Bolt 规格型号：M8 单位kg" splits into three tokens, giving name
                    // "Bolt", xhStr "M8" and siz "kg". Splitting is on single spaces, so a run of
                    // spaces yields empty tokens, which match neither test. A later matching token
                    // overrides an earlier one.
                    string[] ms = xeN.GetAttribute("FNAME").ToString().Split(new char[]
                    {
                    ' '
                    });
                    string name = ms[0];
                    string xhStr = "";
                    string siz = "";
                    for (int i = 0; i < ms.Length; i++)
                    {
                        string value = ms[i];
                        if (value.Contains("规格型号："))
                        {
                            xhStr = value.Replace("规格型号：", "");
                        }
                        else if (value.Contains("单位"))
                        {
                            siz = value.Replace("单位", "");
                        }
                    }
                    // The eleven cells line up with the eleven header columns, with two of them
                    // written as empty strings.
                    o.AddToCell2((xh++).ToString());
                    o.AddToCell2_Left(name.Trim(), 1, 1);
                    o.AddToCell2_Left(xhStr.Trim(), 1, 1);
                    o.AddToCell2_Left(siz.Trim(), 1, 1);
                    o.AddToCell2_Right(dbJG.ToString(), 1, 1);
                    o.AddToCell2_Right(liusJG.ToString(), 1, 1);
                    o.AddToCell2_Right(otherJG.ToString(), 1, 1);
                    o.AddToCell2_Right("", 1, 1);
                    o.AddToCell2_Right("", 1, 1);
                    o.AddToCell2_Right(xsJG.ToString(), 1, 1);
                    o.AddToCell2_Right(xeN.GetAttribute("FSL"), 1, 1);
                }
            }
            o.AddInSection(detailTable, sec);
            o.NewSectionPage(sec);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void CollectPriceNodes(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache p, System.Collections.ArrayList list, System.Xml.XmlNode nd)
        {
            System.Xml.XmlNodeList xnl = nd.SelectNodes("Unit");
            foreach (System.Xml.XmlNode xn in xnl)
            {
                CollectPriceNodes(o, p, list, xn);
            }
            System.Xml.XmlNodeList xnListNn = nd.SelectNodes("QDPrice");
            foreach (System.Xml.XmlNode xnn in xnListNn)
            {
                list.Add(xnn);
            }
        }
    }
}
