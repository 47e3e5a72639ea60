/*
 * Builds the concrete (mortar) mix-proportion material cost section of the PDF report from the
 * Rcjhz node held in globalCache. WritetHntpbcl writes the title and contract lines and gets a
 * 12-column table with a two-level header from TableHeader. It then writes one row per Rcjhz child
 * whose Pblb is "1" or "2", summing that child's PbZcMx quantities into per-material-class totals
 * found through a DataSet built from the same node. Cells are appended through pdfGenerate rather
 * than to the table object, so TableHeader must run before any data cell, and each SetFont must
 * come before the cells it styles.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace CYNONEX.TB
{
    public class tHntPbCl
    {
        /// <summary>
        /// globalCache is not read here. The serial column gets width weight 1 and the other eleven
        /// columns weight 2, matching the 12 columns passed to CreatePDFTable.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            pdfGenerate.SetFont("宋体", 10, 1);

            float[] widths = new float[] { 1f, 2, 2, 2, 2, 2, 2, 2, 2, 2,2,2};
            PdfPTable table = pdfGenerate.CreatePDFTable(12, widths);
            // HeaderRows = 1 makes iTextSharp repeat the header row on every page the table spans.
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("混凝土强度等级"); // 混凝土强度等级
            pdfGenerate.AddToCell2("水泥强度等级"); // 水泥强度等级
            pdfGenerate.AddToCell2("级配"); // 级配
            pdfGenerate.AddToCell2("水灰比"); // 水灰比

            // The four material columns use a nested table: a title cell spanning all four sits
            // above the cement, sand, stone and water sub-headings. Five single cells, this
            // four-wide block and three more cells add up to twelve.
            widths = new float[] { 2f, 2, 2, 2 };
            PdfPTable slsl = pdfGenerate.CreatePDFTable(widths);
            slsl.AddCell(pdfGenerate.CreateCell2("每立方米混凝土材料预算量", 1, 4));
            slsl.AddCell(pdfGenerate.CreateCell2("水泥(kg)"));
            slsl.AddCell(pdfGenerate.CreateCell2("砂(m3)"));
            slsl.AddCell(pdfGenerate.CreateCell2("石(m3)"));
            slsl.AddCell(pdfGenerate.CreateCell2("水(m3)"));

            // The nested table fills one cell that spans four columns of the outer table.
            pdfGenerate.AddToCell2(slsl, 1, 4);

            pdfGenerate.AddToCell2("单价\r(元/m3)");
            pdfGenerate.AddToCell2("补差\r(元/m3)");
            pdfGenerate.AddToCell2("备注");

            return table;
        }

        public static void WritetHntpbcl(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("混凝土（砂浆）配合比材料费表", 1, globalCache.chap);
            pdfGenerate.SetFont("黑体", 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "混凝土（砂浆）配合比材料费表"), section);

            pdfGenerate.SetFont("黑体", 12, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同编号：" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);

            PdfPTable table = TableHeader(pdfGenerate, globalCache);
            // Switches to the body font, since TableHeader left the header font active.
            pdfGenerate.SetFont("宋体", 10);

            // Per-row totals, one per material class code: sl for 1, ssl for 2, csl for 3, asl for
            // 4 and jsl for 5. They are zeroed again at the start of each row.
            double sl = 0;
            double asl = 0;
            double csl = 0;
            double jsl = 0;
            double ssl = 0;

            // The serial number rises only for rows that pass the Pblb filter, so skipped children
            // leave no gaps in the numbering.
            int num = 1;

            DataView dv = null;

            // The first table of this DataSet is the lookup from RcjId to the material class
            // column sclb. If the DataSet has no tables, dv stays null and the first PbZcMx lookup
            // throws.
            DataSet rcjtable = PDFCommon.ConvertXMLToDataSet(globalCache.ReadNode("/JingJiBiao/Gcxx/Rcjhz").OuterXml);
            if (rcjtable.Tables.Count > 0)
                dv = rcjtable.Tables[0].DefaultView;
            XmlNode node = globalCache.ReadNode("/JingJiBiao/Gcxx/Rcjhz");

            XmlNode pzcNode;
            string sclb = "";
            double slZ, djZ,zhdjZ;
            foreach (XmlElement categoryElement in node.ChildNodes)
            {
                // Only children with Pblb 1 or 2 become rows, and the others use no serial number.
                if (categoryElement.GetAttribute("Pblb") != "1" && categoryElement.GetAttribute("Pblb") != "2")
                    continue;

                pdfGenerate.AddToCell2(num++.ToString());
                pdfGenerate.AddToCell2_Left(categoryElement.GetAttribute("Hntdj"), 1, 1);
                pdfGenerate.AddToCell2_Left(categoryElement.GetAttribute("Sndj"), 1, 1);
                pdfGenerate.AddToCell2_Left(categoryElement.GetAttribute("Jp"), 1, 1);
                pdfGenerate.AddToCell2_Left(categoryElement.GetAttribute("Shb"), 1, 1);
                sl = 0;
                asl = 0;
                csl = 0;
                jsl = 0;
                ssl = 0;

                // The material, price, difference and remark cells are written only when the child
                // has a PbZc element.
                pzcNode = categoryElement.SelectSingleNode("PbZc");
                if (pzcNode != null)
                {
                    foreach (XmlElement element in categoryElement.SelectNodes("PbZc/PbZcMx"))
                    {
                        // Select returns the rows whose RcjId matches this detail, and the first
                        // row's sclb picks the bucket. No match throws IndexOutOfRangeException.
                        sclb = dv.Table.Select("RcjId='" + element.GetAttribute("RcjId") + "'")[0]["sclb"].ToString();
                        slZ = Convert.ToDouble(element.GetAttribute("Sl") == "" ? "0" : element.GetAttribute("Sl"));
                        // A class code other than 1 to 5 matches no case, so its quantity is not
                        // counted.
                        switch (sclb)
                        {
                            case "1":
                                sl += slZ;
                                break;
                            case "2":
                                ssl += slZ;
                                break;
                            case "3":
                                csl += slZ;
                                break;
                            case "4":
                                asl += slZ;
                                break;
                            case "5":
                                jsl += slZ;
                                break;
                        }
                    }
                    // Totals are rounded to three places with midpoints away from zero (0.12349
                    // becomes 0.123) and then passed through ConvertJE. In header order, the
                    // cement, sand, stone and water cells take sl, asl, csl and ssl.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(asl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(csl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ssl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                    // An empty Ysj or Dj is read as 0 for the difference calculation.
                    djZ = Convert.ToDouble(categoryElement.GetAttribute("Ysj") == "" ? "0" : categoryElement.GetAttribute("Ysj"));
                    zhdjZ = Convert.ToDouble(categoryElement.GetAttribute("Dj") == "" ? "0" : categoryElement.GetAttribute("Dj"));

                    // The unit price cell shows the raw Ysj text, not the parsed djZ.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(categoryElement.GetAttribute("Ysj")), 1, 1);
                    // The difference is Ysj minus Dj, rounded to two places: Ysj 320.5 and Dj 300
                    // give 20.5.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(djZ - zhdjZ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Left(PDFGenerate.ConvertJE(categoryElement.GetAttribute("Bz")), 1, 1);
                }
            }

            // The table is added to the section only after every row has been written.
            pdfGenerate.AddInSection(table, section);

            pdfGenerate.NewSectionPage(section);
        }
    }
}
