/*
 * Builds the PDF section with the unit project bid price summary table for a tender report, from
 * the XML document held in the global cache. Each FywjMx fee row is matched on its Fyxlb code and
 * becomes a four-column row: number, content, amount and provisional price. Codes 1, 2 and 3 also
 * add indented sub-rows from other branches of the same document. The cell calls take no table
 * argument, so TableHeader must create the table before any cell is added. The finished table is
 * placed in the section only after every row is written.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace TenderReports
{
    public class tDWGC_NanJing
    {
        /// <summary>
        /// Creates the four-column table and writes its header cells in a 10-point font. WriteDWGC
        /// then switches to 9 points for the data rows, so the header font must be set here, before
        /// those cells.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            // These are relative widths totalling 10, so the content column takes half the table
            // width and the number column a tenth.
            float[] widths = new float[]
			{
				1f,
				5f,
				2f,
				2f
			};
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(4, widths);
            // One header row makes iTextSharp repeat the column titles on each page the table runs
            // onto.
            pdfPTable.HeaderRows = 1;
            pdfGenerate.SetFont("宋体", 10f, 1);
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("汇总内容");
            pdfGenerate.AddToCell2("金额(元)");
            pdfGenerate.AddToCell2("其中:暂估价(元)");
            return pdfPTable;
        }

        /// <summary>
        /// Writes the whole summary section: the title, the project line, then one table row per
        /// recognised fee row in the order the fee rows appear in the XML. Fyxlb values not tested
        /// below add no row at all.
        /// </summary>
        public static void WriteDWGC(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("单位工程投标报价汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont("黑体", 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单位工程投标报价汇总表"), section);
            pdfGenerate.SetFont("黑体", 12f, 1);
            Phrase p = pdfGenerate.CreatePhrase("工程名称：");
            pdfGenerate.SetFont("楷体", 12f);

            // The project name is followed by its code in parentheses, e.g. name "A" and code "01"
            // give "A(01)".
            Chunk element_dwgc = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, element_dwgc), section);
            PdfPTable pdfPTable = tDWGC_NanJing.TableHeader(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9f);
            // Only the top-level branches consume a number. The code-6 total row does not, so the
            // rows are numbered 1, 2, 3 and so on, in document order.
            int num = 1;
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("Gcxx/Fywj/FywjMx");
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                XmlElement xmlElement = (XmlElement)xmlNode;
                if (xmlElement.GetAttribute("Fyxlb") == "1")//分部分项
                {
                    pdfGenerate.AddToCell2((num++).ToString());
                    pdfGenerate.AddToCell2_Left("分部分项工程量清单计价合计", 1, 1);
                    // An empty attribute is replaced with "0" because Convert.ToDecimal cannot
                    // parse an empty string; non-numeric text would still throw a FormatException.
                    decimal num2 = Convert.ToDecimal((xmlElement.GetAttribute("Je") == "") ? "0" : xmlElement.GetAttribute("Je"));
                    decimal num3 = Convert.ToDecimal((xmlElement.GetAttribute("Zgj") == "") ? "0" : xmlElement.GetAttribute("Zgj"));
                    // Math.Round on a decimal uses banker's rounding, so 1.005 becomes 1.00 while
                    // 1.015 becomes 1.02.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3, 2).ToString()), 1, 1);
                    // Each QdBt heading gets its own sub-row, labelled 1.1, 1.2 and so on. The
                    // "1." prefix is fixed text and does not follow num.
                    XmlNodeList xmlNodeList2 = globalCache.doc_temp.SelectNodes("Gcxx/Qdxm/QdBt");
                    int num4 = 1;
                    foreach (XmlNode xmlNode2 in xmlNodeList2)
                    {
                        XmlElement xmlElement2 = (XmlElement)xmlNode2;
                        pdfGenerate.AddToCell2("1." + num4.ToString());
                        pdfGenerate.AddToCell2_Left("  " + xmlElement2.GetAttribute("Mc"), 1, 1);
                        decimal d = new decimal(0);
                        decimal d2 = new decimal(0);
                        // The sub-row totals add up Zhhj and Zgj over every child, counting an
                        // empty value as 0. For example, children with Zhhj "100.5", "" and "20"
                        // give 120.5.
                        foreach (XmlNode xmlNode3 in xmlNode2.ChildNodes)
                        {
                            XmlElement xmlElement3 = (XmlElement)xmlNode3;
                            d += Convert.ToDecimal((xmlElement3.GetAttribute("Zhhj") == "") ? "0" : xmlElement3.GetAttribute("Zhhj"));
                            d2 += Convert.ToDecimal((xmlElement3.GetAttribute("Zgj") == "") ? "0" : xmlElement3.GetAttribute("Zgj"));
                        }
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2).ToString()), 1, 1);
                        num4++;
                    }
                }
                else if (xmlElement.GetAttribute("Fyxlb") == "2")//措施
                {
                    pdfGenerate.AddToCell2((num++).ToString());
                    pdfGenerate.AddToCell2_Left("措施项目清单计价合计", 1, 1);
                    decimal num5 = new decimal(0);
                    decimal num6 = new decimal(0);
                    num5 = Convert.ToDecimal((xmlElement.GetAttribute("Je") == "") ? "0" : xmlElement.GetAttribute("Je"));
                    num6 = Convert.ToDecimal((xmlElement.GetAttribute("Zgj") == "") ? "0" : xmlElement.GetAttribute("Zgj"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num5, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num6, 2).ToString()), 1, 1);
                    // The safety and civilised construction item is looked for both under Csxm1Bt
                    // headings and directly under Csxm1. A match in both places writes two rows
                    // labelled 2.1.
                    XmlNodeList xmlNodeList3 = globalCache.doc_temp.SelectNodes("Gcxx/Csxm/Csxm1/Csxm1Bt/Csxm1Mx");
                    foreach (XmlNode xmlNode4 in xmlNodeList3)
                    {
                        XmlElement xmlElement4 = (XmlElement)xmlNode4;
                        if (xmlElement4.GetAttribute("Xmlb") == "1")
                        {
                            pdfGenerate.AddToCell2("2.1");
                            pdfGenerate.AddToCell2_Left("    现场安全文明施工", 1, 1);
                            // This amount is passed to ConvertJE unrounded, with no substitution
                            // for an empty value, unlike the parent row above.
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("Je")), 1, 1);
                            // The empty cell fills the fourth column. Without it, the next row's
                            // cells would shift left by one column.
                            pdfGenerate.AddToCell2("");
                        }
                    }
                    xmlNodeList3 = globalCache.doc_temp.SelectNodes("Gcxx/Csxm/Csxm1/Csxm1Mx");
                    foreach (XmlNode xmlNode5 in xmlNodeList3)
                    {
                        XmlElement xmlElement5 = (XmlElement)xmlNode5;
                        if (xmlElement5.GetAttribute("Xmlb") == "1")
                        {
                            pdfGenerate.AddToCell2("2.1");
                            pdfGenerate.AddToCell2_Left("    现场安全文明施工", 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute("Je")), 1, 1);
                            pdfGenerate.AddToCell2("");
                        }
                    }
                }
                else if (xmlElement.GetAttribute("Fyxlb") == "3")
                {
                    pdfGenerate.AddToCell2((num++).ToString());
                    pdfGenerate.AddToCell2_Left("其他项目清单计价合计", 1, 1);
                    // The amount is used as given, and the provisional-price column is left blank
                    // for this branch.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Je")), 1, 1);
                    pdfGenerate.AddToCell2("");
                    // Xmlb is compared as exact text, so only "1", "2.2", "3" and "4" give rows
                    // 3.1 to 3.4. Any other value, such as "2", is skipped.
                    XmlNodeList xmlNodeList4 = globalCache.doc_temp.SelectNodes("Gcxx/Qtxm/QtxmMx");
                    foreach (XmlNode xmlNode6 in xmlNodeList4)
                    {
                        XmlElement xmlElement6 = (XmlElement)xmlNode6;
                        if (xmlElement6.GetAttribute("Xmlb") == "1")
                        {
                            pdfGenerate.AddToCell2("3.1");
                            pdfGenerate.AddToCell2_Left("  暂列金额", 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute("Je")), 1, 1);
                            pdfGenerate.AddToCell2("");
                        }
                        else if (xmlElement6.GetAttribute("Xmlb") == "2.2")
                        {
                            pdfGenerate.AddToCell2("3.2");
                            pdfGenerate.AddToCell2_Left("  专业工程暂估价", 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute("Je")), 1, 1);
                            pdfGenerate.AddToCell2("");
                        }
                        else if (xmlElement6.GetAttribute("Xmlb") == "3")
                        {
                            pdfGenerate.AddToCell2("3.3");
                            pdfGenerate.AddToCell2_Left("  计日工", 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute("Je")), 1, 1);
                            pdfGenerate.AddToCell2("");
                        }
                        else if (xmlElement6.GetAttribute("Xmlb") == "4")
                        {
                            pdfGenerate.AddToCell2("3.4");
                            pdfGenerate.AddToCell2_Left("  总承包服务费", 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute("Je")), 1, 1);
                            pdfGenerate.AddToCell2("");
                        }
                    }
                }
                else if (xmlElement.GetAttribute("Fyxlb") == "4")
                {
                    pdfGenerate.AddToCell2((num++).ToString());
                    // The fee and tax rows print both Je and Zgj unrounded and without converting
                    // empty values to 0.
                    pdfGenerate.AddToCell2_Left("规费", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Je")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Zgj")), 1, 1);
                }
                else if (xmlElement.GetAttribute("Fyxlb") == "5")
                {
                    pdfGenerate.AddToCell2((num++).ToString());
                    pdfGenerate.AddToCell2_Left("税金", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Je")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Zgj")), 1, 1);
                }
                else if (xmlElement.GetAttribute("Fyxlb") == "7")
                {
                    pdfGenerate.AddToCell2((num++).ToString());
                    // For codes 7, 8 and 9 the label comes from the row's own Mc attribute instead
                    // of fixed text.
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Je")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Zgj")), 1, 1);
                }
                else if (xmlElement.GetAttribute("Fyxlb") == "8")
                {
                    pdfGenerate.AddToCell2((num++).ToString());
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Je")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Zgj")), 1, 1);
                }
                else if (xmlElement.GetAttribute("Fyxlb") == "9")
                {
                    pdfGenerate.AddToCell2((num++).ToString());
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Je")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Zgj")), 1, 1);
                }
                else if (xmlElement.GetAttribute("Fyxlb") == "6")
                {
                    // The total row has one label cell plus two amount cells. To keep the row at
                    // four columns, the label must span the number and content columns. Its text
                    // is fixed and does not depend on how many numbered rows came before.
                    pdfGenerate.AddToCell2("投标报价合计=1+2+3+4+5", 1, 2);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Je")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Zgj")), 1, 1);
                }
            }
            // The table goes into the section only once all its rows are written. NewSectionPage
            // is then called on the section as the last step.
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
