/*
 * Renders a measures bill-of-quantities section into a PDF. WriteSection opens a titled section,
 * creates a 12-column table, walks the children of the XML document held in globalCache.doc_temp,
 * and hands each item to WriteGclqdJSB_detail. That method writes the item's header rows, a
 * 12-cell heading row from writeTb1, one row per basic component, and a closing total row. The
 * table is added to the section and a new page is started only after every item has been written.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace PdfReports2
{
    public partial class TableSectionReport
    {
        /// <summary>
        /// Writes the 12 column headings, one cell each, in the same order as the cells that
        /// WriteGclqdJSB_detail writes for each component row.
        /// </summary>
        static void writeTb1(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BASE_TextFont, 9);
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("子目号");
            pdfGenerate.AddToCell2("子目名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("人工费");
            pdfGenerate.AddToCell2("材料费");
            pdfGenerate.AddToCell2("机械费");
            pdfGenerate.AddToCell2("制挥费");
            pdfGenerate.AddToCell2("企管费");
            pdfGenerate.AddToCell2("利润");
            pdfGenerate.AddToCell2("社保基金");
        }
        public static void WriteSection(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section section1_1f = pdfGenerate.CreateSection("措施项目工程量清单", 1, globalCache.chap);
            pdfGenerate.SetFont(BASE_TextFont, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "措施项目工程量清单"), section1_1f);
            pdfGenerate.SetFont(BASE_TextFont, 9);
            // The 12 weights match the 12 headings; the name column gets the largest share, 3 of
            // the total 24.
            float[] columnWidths = { 1f, 2f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable t1 = pdfGenerate.CreatePDFTable(12, columnWidths);

            // If the root element is not /tGCLQD1_EZhtb, SelectSingleNode returns null and the
            // loop below throws.
            XmlNode node_Detail = globalCache.doc_temp.SelectSingleNode("/tGCLQD1_EZhtb");
            foreach (XmlNode eNode in node_Detail.ChildNodes)
            {
                // Children of an extend element are flattened one level and written like direct
                // children; any other child is written as an item itself.
                if (eNode.LocalName == "extend")
                {
                    foreach (XmlNode eNode2 in eNode.ChildNodes)
                    {
                        WriteGclqdJSB_detail(eNode2, pdfGenerate, globalCache);
                    }
                }
                else
                {
                    WriteGclqdJSB_detail(eNode, pdfGenerate, globalCache);
                }
            }
            pdfGenerate.AddInSection(t1, section1_1f);
            pdfGenerate.NewSectionPage(section1_1f);
        }

        private static void WriteGclqdJSB_detail(XmlNode eNode, PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            // The cast needs every node passed in to be an element, so a text or comment child
            // here throws InvalidCastException.
            XmlElement item = (XmlElement)eNode;
            double dbMoney = Convert.ToDouble(item.GetAttribute("totalprice") == "" ? "0" : item.GetAttribute("totalprice"));//合价
            double dbJe = Convert.ToDouble(item.GetAttribute("quantity") == "" ? "0" : item.GetAttribute("quantity"));//工程量
            // Each header pair spans 8 and 4 cells, which adds up to one full 12-column row.
            pdfGenerate.AddToCell2_NoBoard_Left("单位工程名称：" + globalCache.strDwgcMC + "        标段：" + globalCache.strDwgcBH, 1, 8);
            pdfGenerate.AddToCell2_NoBoard_Left("子目号：" + item.GetAttribute("InnerCode"), 1, 4);
            pdfGenerate.AddToCell2_NoBoard_Left("子目名称：" + item.GetAttribute("Name"), 1, 8);
            pdfGenerate.AddToCell2_NoBoard_Left("单位：" + item.GetAttribute("unit"), 1, 4);
            pdfGenerate.AddToCell2_NoBoard_Left("工程量:" + PDFGenerate.ConvertJE(item.GetAttribute("quantity")), 1, 8);

            pdfGenerate.AddToCell2_NoBoard_Left("单价：" + PDFGenerate.ConvertJE(item.GetAttribute("totalprice")), 1, 4);
            writeTb1(pdfGenerate);
            // Row numbering starts again at 1 for each item.
            int intIndex = 1;

            double dbManPirce = 0;
            double dbMatPirce = 0;
            double dbMacPirce = 0;
            double dbSMFPirce = 0;
            double dbMFPirce = 0;
            double dbGLFPirce = 0;
            double dbLRPirce = 0;
            // SelectNodes gives an empty list when nothing matches, so an item with no basic
            // components gets only its header rows and the total row.
            if (item.SelectNodes("extend/g2_IEA/basic") != null)
            {
                foreach (XmlNode eNode2 in item.SelectNodes("extend/g2_IEA/basic"))
                {
                    XmlElement item2 = (XmlElement)eNode2;
                    pdfGenerate.AddToCell2((intIndex++).ToString());
                    pdfGenerate.AddToCell2(item2.GetAttribute("InnerCode"));
                    pdfGenerate.AddToCell2_Left(item2.GetAttribute("Name"), 1, 1);
                    pdfGenerate.AddToCell2(item2.GetAttribute("unit"));
                    double dbje = Convert.ToDouble(item2.GetAttribute("quantity") == "" ? "0" : item2.GetAttribute("quantity"));
                    double dbrgf = Convert.ToDouble(item2.GetAttribute("laborcostperunit") == "" ? "0" : item2.GetAttribute("laborcostperunit"));
                    double dbclf = Convert.ToDouble(item2.GetAttribute("materialcostperunit") == "" ? "0" : item2.GetAttribute("materialcostperunit"));
                    double dbjxf = Convert.ToDouble(item2.GetAttribute("machinecostperunit") == "" ? "0" : item2.GetAttribute("machinecostperunit"));
                    double dbzhf = Convert.ToDouble(item2.GetAttribute("commandcostperunit") == "" ? "0" : item2.GetAttribute("commandcostperunit"));
                    double dbqgf = Convert.ToDouble(item2.GetAttribute("companycostperunit") == "" ? "0" : item2.GetAttribute("companycostperunit"));
                    double dbly = Convert.ToDouble(item2.GetAttribute("profitperunit") == "" ? "0" : item2.GetAttribute("profitperunit"));
                    double dbsb = Convert.ToDouble(item2.GetAttribute("totalprice") == "" ? "0" : item2.GetAttribute("totalprice"));
                    // Each per-unit cost is scaled by the item quantity over the component
                    // quantity. For example, laborcostperunit 10, item quantity 50 and component
                    // quantity 20 give 10 * 50 / 20 = 25. A zero component quantity sets all seven
                    // values to 0 rather than dividing by zero.
                    if (dbje != 0)
                    {
                        dbManPirce = dbrgf * dbJe / dbje;
                        dbMatPirce = dbclf * dbJe / dbje;
                        dbMacPirce = dbjxf * dbJe / dbje;
                        dbSMFPirce = dbzhf * dbJe / dbje;
                        dbMFPirce = dbqgf * dbJe / dbje;
                        dbGLFPirce = dbly * dbJe / dbje;
                        // The component's totalprice, scaled the same way, fills the last column.
                        dbLRPirce = dbsb * dbJe / dbje;
                    }
                    else
                    {
                        dbManPirce = 0;
                        dbMatPirce = 0;
                        dbMacPirce = 0;
                        dbSMFPirce = 0;
                        dbMFPirce = 0;
                        dbGLFPirce = 0;
                        dbLRPirce = 0;
                    }
                    // The first four cells plus the quantity cell and the seven value cells make
                    // 12 cells, which fills one table row.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("quantity")), 1, 1);
                    // Values are rounded to two places with midpoints rounded away from zero, so
                    // 0.125 becomes 0.13 rather than the banker's 0.12.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dbManPirce, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dbMatPirce, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dbMacPirce, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dbSMFPirce, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dbMFPirce, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dbGLFPirce, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dbLRPirce, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
            }
            // The label spans 11 cells and the item's own totalprice fills the 12th. This total
            // comes from the item's attribute and is not a sum of the rows above.
            pdfGenerate.AddToCell2("合价：", 1, 11);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dbMoney, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        }
    }
}
