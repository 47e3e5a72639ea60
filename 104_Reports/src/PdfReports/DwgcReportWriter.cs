/*
 * Builds one PDF section with a unit-project summary table from the XML held in
 * globalCache.doc_temp. WriteDWGC creates the section, adds a title and an intro phrase followed
 * by globalCache.strDwgcMC, gets a four-column table from CreateTable, then walks each
 * UnitProject/Project/project element and emits cells on the shared pdfGenerate object according
 * to the element's type attribute. Some types add detail rows taken from ledger or summary nodes
 * elsewhere in the document. A closing row carries a label built from project names plus the
 * management-fee values, after which the table joins the section and a new section page starts.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Xml;

namespace PdfReports
{
    public partial class DwgcReportWriter
    {
        /// <summary>
        /// Builds the table with relative column widths 1:5:2:2, so of ten width units the second
        /// column gets half; HeaderRows = 1 makes iTextSharp repeat the first row when the table
        /// spills onto another page.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            float[] 
                widths = { 1, 5 , 2 , 2   };
            PdfPTable 
                table = pdfGenerate.CreatePDFTable(4, widths);
            table.HeaderRows = 1;
            pdfGenerate.SetFont(string.Empty, 9, 1);
            pdfGenerate.AddToCell2(( BaseColor.BLACK).ToString());
            pdfGenerate.AddToCell2( (Element.ALIGN_LEFT).ToString());
            pdfGenerate.AddToCell2( (Element.ALIGN_RIGHT).ToString());
            pdfGenerate.AddToCell2( (Element.ALIGN_RIGHT).ToString());
            return table;
        }
        public static void WriteDWGC(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.
                Section
                section = pdfGenerate.CreateSection(("单位工程总计表"), 1, globalCache.chap);
            pdfGenerate.SetFont(string.Empty, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ("单位工程总计表")), section);
            pdfGenerate.SetFont(string.Empty, 9);
            iTextSharp.text.
                Phrase
                phrase = pdfGenerate.CreatePhrase(("本次报表反映被审核单位工程的具体数量和金额。"));
            iTextSharp.text.
                Chunk
                chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC  );
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable 
                table = CreateTable(pdfGenerate);
            pdfGenerate.SetFont(string.Empty, 9);
            // Both stay 0 unless a project of the management-fee type is found, and they are what
            // the closing row prints.
            double managementAmount = 0;
            double managementExtent = 0;
            // These suffix counters are never reset between elements, so a second design-fee
            // project continues after the first (rows 1 and 2, then 3 and 4).
            int designIndex=1,estimateIndex =1;
            // Leading spaces plus the total word; branches append project names so the label names
            // what the table covers, e.g. design "A" then materials "B" gives "...A-B-".
            string totalLabel = (
                    ("               合计")
                );
            XmlNodeList nodes=
                    globalCache.doc_temp.SelectNodes(    ("UnitProject/Project/project"));
            // Each branch writes its cells in multiples of four, matching the four columns; an
            // element whose type matches no branch produces no row.
            foreach (XmlNode node in nodes)
            {
                XmlElement element = (XmlElement)node;
                if (element.GetAttribute(("type")) == ("设计费"))
                {
                    pdfGenerate.AddToCell2(element.GetAttribute(  ("eName")));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(  ("unit")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(  ("amount"))));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(("extent"))));
                    // Reassigning nodes does not disturb the outer foreach, which keeps the
                    // enumerator of the original list.
                    nodes=
                        globalCache.doc_temp.SelectNodes(("UnitProject/Project/project/Ledger1"));
                    // Fresh per design element, yet the XPath below covers Ledger1 nodes of every
                    // project, not just the current element.
                    decimal directCost = 0, measureCost = 0;
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        XmlNode ledgerNode = nodes[i];
                        XmlElement ledgerElement = (XmlElement)ledgerNode;
                        // An empty amount counts as 0, while any other non-numeric text makes
                        // Convert.ToDecimal throw and aborts the whole report.
                        directCost += Convert.ToDecimal((ledgerElement.GetAttribute(  "amount") == "" ? "0" : ledgerElement.GetAttribute(  "amount")));
                    }
                    pdfGenerate.AddToCell2(element.GetAttribute(("eName"))+("设一") + (designIndex++));
                    pdfGenerate.AddToCell2_Left(("直接费（元）"));
                    // Decimal rounding is exact here, so a sum of 12.345 prints as 12.35 under
                    // AwayFromZero rather than banker's 12.34.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(directCost, 2, MidpointRounding.AwayFromZero).ToString()));
                    pdfGenerate.AddToCell2(  (""));
                    // Same pattern as the direct cost, but summing ProjectSummary amounts; this
                    // second detail row also increments designIndex.
                    nodes=
                        globalCache.doc_temp.SelectNodes(("UnitProject/Project/project/ProjectSummary"));
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        XmlNode ledgerNode = nodes[i];
                        XmlElement ledgerElement = (XmlElement)ledgerNode;
                        measureCost += Convert.ToDecimal((ledgerElement.GetAttribute(  "amount") == "" ? "0" : ledgerElement.GetAttribute(  "amount")));
                    }
                    pdfGenerate.AddToCell2(element.GetAttribute(("eName"))+("设一") + (designIndex++));
                    pdfGenerate.AddToCell2_Left(("措施费（元）"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(measureCost, 2, MidpointRounding.AwayFromZero).ToString()));
                    // Unlike the direct-cost row, whose last cell is empty, the measure row
                    // repeats the parent element's extent.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(  ("extent") )));
                    totalLabel = totalLabel + element.GetAttribute(("eName")).ToString() +   ("-");
                }
                else if (element.GetAttribute(("type")) == ("估算费"))
                {
                    pdfGenerate.AddToCell2(element.GetAttribute(  ("eName")));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(  ("unit")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(  ("amount"))));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(  ("extent"))));
                    // Ledger2 sits directly under Project, so these ledgers are shared by all
                    // estimate-fee elements and are listed again for each one.
                    XmlNodeList ledgers = globalCache.doc_temp.SelectNodes(("UnitProject/Project/Ledger2"));
                    foreach (XmlNode ledgerNode in ledgers)
                    {
                        XmlElement ledger = (XmlElement)ledgerNode;
                        // Ledgers with no type, or with one of the five excluded type values, are
                        // skipped without consuming an estimateIndex number.
                        if(!string.IsNullOrEmpty(ledger.GetAttribute(("type"))) && 
                            ledger.GetAttribute(("type")) != ("无") &&
                            ledger.GetAttribute(("type")) != ("其他") &&
                            ledger.GetAttribute(("type")) != ("拱棚运输费") &&
                            ledger.GetAttribute(("type")) != ("拱棚安装拆卸费") &&
                            ledger.GetAttribute(("type")) != ("拱棚搭设")
                            )
                        {
                            pdfGenerate.AddToCell2(element.GetAttribute(("eName"))+("设一") + (estimateIndex++));
                            pdfGenerate.AddToCell2_Left(("* ")+ ledger.GetAttribute(("unit")));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ledger.GetAttribute(  ("amount"))));
                            pdfGenerate.AddToCell2("");
                        }
                    }
                    totalLabel = totalLabel + element.GetAttribute(("eName")).ToString() +   ("-");
                }
                else if (element.GetAttribute(("type")) == ("材料")  )
                {
                    pdfGenerate.AddToCell2(element.GetAttribute(  ("eName")));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(  ("unit")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(  ("amount"))));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(  ("extent"))));
                    totalLabel = totalLabel + element.GetAttribute(("eName")).ToString() +   ("-");
                }
                else if (element.GetAttribute(("type")) == ("拱棚"))
                {
                    pdfGenerate.AddToCell2(element.GetAttribute(  ("eName")));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(  ("unit")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(  ("amount"))));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(  ("extent"))));
                    // A local counter restarts at 1 for every shed element, unlike the design and
                    // estimate counters.
                    int i = 1;
                    // No type filter here: every Ledger2 gets a row, including those the estimate
                    // branch skips.
                    nodes = globalCache.doc_temp.SelectNodes(("UnitProject/Project/Ledger2"));
                    foreach (XmlNode shedNode in nodes)
                    {
                        XmlElement shed = (XmlElement)shedNode;
                        pdfGenerate.AddToCell2(element.GetAttribute(("eName"))+("设一") + (i++));
                        pdfGenerate.AddToCell2_Left("* "+shed.GetAttribute(("unit")));
                        double itemPriceSum = 0;
                        // Every child must be an element; a text or comment child would fail the
                        // cast and throw.
                        foreach (XmlNode childNode in shedNode.ChildNodes)
                        {
                            XmlElement child = (XmlElement)childNode;
                            // Summed as double, with empty prices taken as 0; the sum fills the
                            // fourth column while the ledger's own amount fills the third.
                            itemPriceSum += Convert.ToDouble(child.GetAttribute(  ("ItemPrice")) == "" ? "0" : child.GetAttribute(  ("ItemPrice")));
                        }
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(shed.GetAttribute(  ("amount"))));
                        
                        pdfGenerate.AddToCell2_Right(
                            PDFGenerate.ConvertJE(Math.Round(itemPriceSum, 2, MidpointRounding.AwayFromZero).ToString()));
                    }
                    totalLabel = totalLabel + element.GetAttribute(("eName")).ToString() +   ("-");
                }
                else if (element.GetAttribute(("type")) == ("机械费明细表"))
                {
                    pdfGenerate.AddToCell2(element.GetAttribute(  ("eName")));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(  ("unit")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(  ("amount"))));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(  ("extent"))));
                    // No trailing dash is appended here, so a name added after this one runs
                    // straight on.
                    totalLabel += element.GetAttribute(("eName")).ToString();
                }
                else if (element.GetAttribute(("type")) == ("金属门窗工程明细表"))
                {
                    pdfGenerate.AddToCell2(element.GetAttribute(  ("eName")));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(  ("unit")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(  ("amount"))));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(  ("extent"))));
                    totalLabel = totalLabel + element.GetAttribute(("eName")).ToString() +   ("-");
                }
                else if (element.GetAttribute(("type")) == ("铝合金门窗工程明细表")  || element.GetAttribute(("type")) == ("门窗"))
                {
                    pdfGenerate.AddToCell2(element.GetAttribute(  ("eName")));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(  ("unit")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(  ("amount"))));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(  ("extent"))));
                }
                else if (element.GetAttribute(("type")) == ("项目建设管理费"))
                {
                    // Only stored, never written as a row; if several such projects exist, the
                    // last one wins.
                    managementAmount = Convert.ToDouble(element.GetAttribute(  ("amount")) == "" ? "0" : element.GetAttribute(  ("amount")));
                    managementExtent = Convert.ToDouble(element.GetAttribute(  ("extent")) == "" ? "0" : element.GetAttribute(  ("extent")));
                }
            }
            // The closing row reports the management-fee amount and extent as read, not a sum of
            // the rows above.
            pdfGenerate.AddToCell2(totalLabel, 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(managementAmount, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(managementExtent, 2, MidpointRounding.AwayFromZero).ToString()));
            // The table is attached only after all cells are added, then the section is closed
            // onto a new page.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
