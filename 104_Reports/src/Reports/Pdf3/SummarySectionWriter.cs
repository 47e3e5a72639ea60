/*
 * Builds the project total-price summary chapter of a PDF report: a titled section with the
 * project number and name, then a three-column table of row number, caption and amount.
 * WriteSummarySection scans the fee Property elements. It writes a headline row for each of the
 * three Names it recognizes, and after the second and third it lists breakdown rows read from the
 * temporary document in globalCache. Only the headline amounts are summed into the closing total
 * row. Fonts and cells all go through the shared pdfGenerate object, so call order decides which
 * font each cell gets and where it lands.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace Reports.Pdf3
{
    public class SummarySectionWriter
    {
        /// <summary>
        /// Creates the three-column table with relative widths 2:4:3 and writes its header cells in
        /// the 9-point style set here. That font stays active after return.
        /// </summary>
        private static PdfPTable CreateGSTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9, 1);
            float[] hightArray = new float[] { 2, 4, 3 };
            PdfPTable table = pdfGenerate.CreatePDFTable(3, hightArray);

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("评估内容");
            pdfGenerate.AddToCell2("投资（万元）");
            return table;
        }


        public static void WriteSummarySection(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            // The heading paragraph uses 18 points; the font then drops to 9 for the spacer
            // paragraphs and the number and name lines.
            Section section = pdfGenerate.CreateSection("工程项目总价汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程项目总价汇总表"), section);
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程项目编号：" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程项目名称：" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);

            PdfPTable table = CreateGSTable(pdfGenerate);
            // Resets the font left active by CreateGSTable so the data rows do not keep the header
            // style.
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);

            // Rows follow the document order of these Property elements, not the 1-2-3 order of
            // the labels. A Name that occurs twice writes its rows twice and is counted twice in
            // the total.
            XmlNodeList node_list = globalCache.ReadNodes("//Fee/Datas/GroupBlock/Property");
            decimal total_price = 0;
            foreach (XmlNode node in node_list)
            {
                XmlElement element = (XmlElement)node;
                if (element.GetAttribute("Name") == "1.1")
                {
                    pdfGenerate.AddToCell2("1：");
                    pdfGenerate.AddToCell2_Left("一、建设相关费用", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Value")), 1, 1);
                    // An empty Value counts as 0; a non-empty value that is not a decimal number
                    // makes Convert.ToDecimal throw. The headline amount is displayed unrounded,
                    // as stored.
                    total_price += Convert.ToDecimal(element.GetAttribute("Value") == "" ? "0" : element.GetAttribute("Value"));
                }
                if (element.GetAttribute("Name") == "2.5")
                {
                    pdfGenerate.AddToCell2("2：");
                    pdfGenerate.AddToCell2_Left("二、工程费用", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Value")), 1, 1);
                    total_price += Convert.ToDecimal(element.GetAttribute("Value") == "" ? "0" : element.GetAttribute("Value"));

                    // The breakdown is read from the temporary document, not the one searched at
                    // the top. Its rows are only displayed and never add to total_price.
                    XmlNode gcfy_node = globalCache.ReadNode_Temp("//GroupBlock[@Name='2']");
                    foreach(XmlNode temp_node in gcfy_node.ChildNodes)
                    {
                        XmlElement temp_element = (XmlElement)temp_node;
                        // A nested GroupBlock shows its own Value, then one row per child using
                        // that child's Fee. Any other child shows its own Fee. Both are rounded to
                        // two places away from zero, so 12.345 becomes 12.35.
                        if (temp_element.LocalName == "GroupBlock")
                        {
                            pdfGenerate.AddToCell2(temp_element.GetAttribute("Name"));
                            pdfGenerate.AddToCell2_Left(temp_element.GetAttribute("Caption"), 1, 1);
                            decimal temp = Convert.ToDecimal(temp_element.GetAttribute("Value") == "" ? "0" : temp_element.GetAttribute("Value"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(temp, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            foreach (XmlElement temp1_element in temp_node.ChildNodes)
                            {
                                pdfGenerate.AddToCell2(temp1_element.GetAttribute("Name"));
                                pdfGenerate.AddToCell2_Left(temp1_element.GetAttribute("Caption"), 1, 1);
                                temp = Convert.ToDecimal(temp1_element.GetAttribute("Fee") == "" ? "0" : temp1_element.GetAttribute("Fee"));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(temp, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            }
                        }
                        else
                        {
                            pdfGenerate.AddToCell2(temp_element.GetAttribute("Name"));
                            pdfGenerate.AddToCell2_Left(temp_element.GetAttribute("Caption"), 1, 1);
                            decimal temp = Convert.ToDecimal(temp_element.GetAttribute("Fee") == "" ? "0" : temp_element.GetAttribute("Fee"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(temp, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        }
                    }
                }
                if (element.GetAttribute("Name") == "3.5")
                {
                    pdfGenerate.AddToCell2("3：");
                    pdfGenerate.AddToCell2_Left("三、预备费", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Value")), 1, 1);
                    total_price += Convert.ToDecimal(element.GetAttribute("Value") == "" ? "0" : element.GetAttribute("Value"));

                    XmlNodeList node_list_temp = globalCache.doc_temp.SelectNodes("//GroupBlock[@Name='3']/GroupBlock");
                    int i = 1;
                    foreach (XmlNode node_temp in node_list_temp)
                    {
                        XmlElement element_temp = (XmlElement)node_temp;
                        // Groups whose Caption is "0" are skipped and use no number, so captions
                        // A, 0, B are numbered 1 and 2.
                        if (element_temp.GetAttribute("Caption") != "0")
                        {
                            pdfGenerate.AddToCell2((i++).ToString());
                            pdfGenerate.AddToCell2_Left(element_temp.GetAttribute("Caption"), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element_temp.GetAttribute("Value")), 1, 1);
                        }
                    }
                }
            }
            // The total row has an empty number cell. For example, headline amounts 10.5, 200.125
            // and 5 sum to 215.625, which is shown as 215.63.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("总价/万元", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total_price, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is attached only after every row is written, and the section's new page
            // follows it.
            pdfGenerate.AddInSection(table, section);

            pdfGenerate.NewSectionPage(section);
        }
    }
}
