/*
 * Writes a summary table of totals into a PDF section from an XML document. WriteDWGC_Zjht builds
 * a five-column table through CreateZjhtSummaryTable. It writes one block for each clmx element
 * and one for each section_list whose guid is "0". Each block has a bold title row, the item rows
 * and a set of breakdown rows. Item rows come from a recursive walk over nested xmx elements,
 * which WriteZjhtSummaryItem performs while also setting the static totalAmount. The caller resets
 * totalAmount before each walk and reads it straight after. CreateSummaryTable and
 * WriteSummaryItem write the same kind of rows in a four-column layout and do not touch
 * totalAmount.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2
{
    public partial class DwgcReportWriter
    {
        /// <summary>
        /// Shared by WriteDWGC_Zjht and WriteZjhtSummaryItem. The caller sets it to 0 before a
        /// section's walk, and each 暂估价 item overwrites it rather than adding to it. Afterward it
        /// holds the last such amount in document order, or 0 when the section has none.
        /// </summary>
        private static decimal totalAmount;

        private static PdfPTable CreateSummaryTable(PDFGenerate pDFGenerate)
        {
            // Relative column widths 1:5:2:2, so the name column takes half the table width.
            float[] array = new float[] { 1f, 5f, 2f, 2f };
            PdfPTable pdfPTable = pDFGenerate.CreatePDFTable(4, array);
            // With HeaderRows = 1, iTextSharp repeats the first row on every page the table spans.
            // The four bold cells added next through pDFGenerate form that row.
            pdfPTable.HeaderRows = 1;
            pDFGenerate.SetFont("宋", 9f, 1);
            pDFGenerate.AddToCell2("序号");
            pDFGenerate.AddToCell2("单项工程名称");
            pDFGenerate.AddToCell2("工程量清单合计人民币(元)");
            pDFGenerate.AddToCell2("备注");
            return pdfPTable;
        }


        /// <summary>
        /// Writes a row only when the type attribute is in the listed set, then recurses into the
        /// direct xmx children in document order, giving a pre-order walk. Children are visited
        /// even when the parent's type is not listed, so an unlisted grouping element still
        /// contributes its descendants.
        /// </summary>
        private static void WriteSummaryItem(PDFGenerate pDFGenerate, XmlElement item)
        {
            string[] array = new string[] { "分部分项", "措施项目", "其他项目", "规费", "税金", "暂估价" };
            if (Array.IndexOf<string>(array, item.GetAttribute("type")) >= 0)
            {
                // 暂估价 rows show a fixed label in place of the name attribute. Otherwise both
                // branches write the same four cells: number, label, amount and remark.
                if (item.GetAttribute("type") == "暂估价")
                {
                    pDFGenerate.SetFont("宋", 9f);
                    pDFGenerate.AddToCell2(item.GetAttribute("序号"));
                    pDFGenerate.AddToCell2_Left("工程暂估价", 1, 1);
                    pDFGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("bhs_je")), 1, 1);
                    pDFGenerate.AddToCell2_Left(item.GetAttribute("备注"), 1, 1);
                }
                else
                {
                    pDFGenerate.SetFont("宋", 9f);
                    pDFGenerate.AddToCell2(item.GetAttribute("序号"));
                    pDFGenerate.AddToCell2_Left(item.GetAttribute("name"), 1, 1);
                    pDFGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("bhs_je")), 1, 1);
                    pDFGenerate.AddToCell2_Left(item.GetAttribute("备注"), 1, 1);
                }
            }
            foreach (XmlElement item2 in item.SelectNodes("xmx"))
            {
                WriteSummaryItem(pDFGenerate, item2);
            }
        }

        private static PdfPTable CreateZjhtSummaryTable(PDFGenerate pDFGenerate)
        {
            // Five columns weighted 1:2:3:2:2. The name header spans the two middle columns, so
            // every row written against this table must fill five slots, with name cells spanning
            // two.
            float[] array = new float[] { 1f, 2f, 3f, 2f, 2f };
            PdfPTable pdfPTable = pDFGenerate.CreatePDFTable(5, array);
            pdfPTable.HeaderRows = 1;
            pDFGenerate.SetFont("宋", 9f, 1);
            pDFGenerate.AddToCell2("序号");
            pDFGenerate.AddToCell2("单项工程名称", 1, 2);
            pDFGenerate.AddToCell2("工程量清单合计人民币(元)");
            pDFGenerate.AddToCell2("备注");
            return pdfPTable;
        }

        public static void WriteDWGC_Zjht(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("工程量清单合价汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单合价汇总表"), section);
            pdfGenerate.SetFont("宋", 9f);
            // The project name from globalCache.strDwgcMC is appended as a chunk after the label,
            // inside one phrase.
            Phrase phrase = pdfGenerate.CreatePhrase("项目名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable pdfPTable = CreateZjhtSummaryTable(pdfGenerate);
            // Each clmx element yields one block, and its guid selects the matching section_list.
            // The guid is placed verbatim inside a single-quoted XPath literal, so a guid holding
            // a single quote makes SelectNodes throw an XPathException.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("//clmx");
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode xmlNode = xmlNodeList[i];
                XmlElement xmlElement = (XmlElement)xmlNode;
                pdfGenerate.SetFont("宋", 9f, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("name"), 1, 2);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // Must be reset here because WriteZjhtSummaryItem only assigns it on 暂估价 items.
                // Without the reset, a section without one would reuse the previous block's value.
                totalAmount = 0m;
                // Only direct xmx children are passed in; WriteZjhtSummaryItem descends into
                // deeper levels itself.
                foreach (XmlElement xmlElement2 in globalCache.doc_temp.SelectNodes("//section_list[@guid='" + xmlElement.GetAttribute("guid") + "']/xmx"))
                {
                    WriteZjhtSummaryItem(pdfGenerate, xmlElement2);
                }
                decimal dec = 0m;
                decimal dec2 = 0m;
                decimal dec3 = 0m;
                // Uses //xmx, so every nested level is summed, unlike the walk above. dec collects
                // 规费, dec2 collects 税金 and dec3 collects 分部分项 amounts. An empty bhs_je counts as
                // "0" instead of reaching ToDecimal, and other types are ignored.
                foreach (XmlElement xmlElement3 in globalCache.doc_temp.SelectNodes("//section_list[@guid='" + xmlElement.GetAttribute("guid") + "']//xmx"))
                {
                    XmlElement xmlElement4 = xmlElement3;
                    if (xmlElement4.GetAttribute("type") == "规费")
                    {
                        dec += PdfWriterDialog.GlobalCache.ToDecimal((xmlElement4.GetAttribute("bhs_je") == "") ? "0" : xmlElement4.GetAttribute("bhs_je"));
                    }
                    else if (xmlElement4.GetAttribute("type") == "税金")
                    {
                        dec2 += PdfWriterDialog.GlobalCache.ToDecimal((xmlElement4.GetAttribute("bhs_je") == "") ? "0" : xmlElement4.GetAttribute("bhs_je"));
                    }
                    else if (xmlElement4.GetAttribute("type") == "分部分项")
                    {
                        dec3 += PdfWriterDialog.GlobalCache.ToDecimal((xmlElement4.GetAttribute("bhs_je") == "") ? "0" : xmlElement4.GetAttribute("bhs_je"));
                    }
                }
                pdfGenerate.AddToCell2("其中：");
                pdfGenerate.AddToCell2_Left("分部分项工程费+措施项目费+其他:", 1, 2);
                // Example: totalAmount 1000, dec 50, dec3 300 and dec2 30 give 1000 − 50 − 300 −
                // 30 = 620. AwayFromZero rounds 2.345 to 2.35, where the default banker's rounding
                // would give 2.34.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalAmount - dec - dec3 - dec2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2("");
                // The 含: cell and the 规费 cell each span two rows, so this row uses five slots. The
                // next row's three cells (税金, amount, blank) then fill only the last three
                // columns.
                pdfGenerate.AddToCell2("含:", 2, 1);
                pdfGenerate.AddToCell2_Left("规费", 2, 1);
                pdfGenerate.AddToCell2_Left("其中:工伤保险费", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left("税金", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("工程暂估价");
                pdfGenerate.AddToCell2_Left("---", 1, 2);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2("");
            }
            // Blocks for section_list elements with guid "0" follow all clmx blocks, under the
            // fixed title 其他价格.
            xmlNodeList = globalCache.doc_temp.SelectNodes("//section_list");
            for (int j = 0; j < xmlNodeList.Count; j++)
            {
                XmlNode xmlNode2 = xmlNodeList[j];
                XmlElement xmlElement5 = (XmlElement)xmlNode2;
                if (xmlElement5.GetAttribute("guid") == "0")
                {
                    pdfGenerate.SetFont("宋", 9f, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("其他价格", 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    totalAmount = 0m;
                    // Every child node is cast to XmlElement, so a text or comment child would
                    // throw InvalidCastException. Unlike the clmx path, children of any element
                    // name are walked, not only xmx.
                    foreach (XmlNode xmlNode3 in xmlNode2.ChildNodes)
                    {
                        XmlElement xmlElement6 = (XmlElement)xmlNode3;
                        WriteZjhtSummaryItem(pdfGenerate, xmlElement6);
                    }
                    decimal dec4 = 0m;
                    decimal dec5 = 0m;
                    decimal dec6 = 0m;
                    // Concatenating the int 0 yields the literal '0'. The query is document-wide,
                    // so when several guid-"0" section_list elements exist, each block's sums
                    // cover all of them.
                    foreach (XmlElement xmlElement7 in globalCache.doc_temp.SelectNodes("//section_list[@guid='" + 0 + "']//xmx"))
                    {
                        XmlElement xmlElement8 = xmlElement7;
                        if (xmlElement8.GetAttribute("type") == "规费")
                        {
                            dec4 += PdfWriterDialog.GlobalCache.ToDecimal((xmlElement8.GetAttribute("bhs_je") == "") ? "0" : xmlElement8.GetAttribute("bhs_je"));
                        }
                        else if (xmlElement8.GetAttribute("type") == "税金")
                        {
                            dec5 += PdfWriterDialog.GlobalCache.ToDecimal((xmlElement8.GetAttribute("bhs_je") == "") ? "0" : xmlElement8.GetAttribute("bhs_je"));
                        }
                        else if (xmlElement8.GetAttribute("type") == "分部分项")
                        {
                            dec6 += PdfWriterDialog.GlobalCache.ToDecimal((xmlElement8.GetAttribute("bhs_je") == "") ? "0" : xmlElement8.GetAttribute("bhs_je"));
                        }
                    }
                    pdfGenerate.AddToCell2("其中：");
                    pdfGenerate.AddToCell2_Left("分部分项工程费+措施项目费+其他:", 1, 2);
                    // Same arithmetic as the clmx block: the last 暂估价 amount minus the 规费, 分部分项
                    // and 税金 sums, rounded to two places away from zero.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalAmount - dec4 - dec6 - dec5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("含:", 2, 1);
                    pdfGenerate.AddToCell2_Left("规费", 2, 1);
                    pdfGenerate.AddToCell2_Left("其中:工伤保险费", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("税金", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("工程暂估价");
                    pdfGenerate.AddToCell2_Left("---", 1, 2);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec6, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
            }
            // The table is added to the section only after every row is written, and a new page
            // follows the section.
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Five-column counterpart of WriteSummaryItem. Names span two columns to match
        /// CreateZjhtSummaryTable. 措施项目 items get no row of their own, though their xmx children
        /// are still walked. 暂估价 items also set totalAmount.
        /// </summary>
        private static void WriteZjhtSummaryItem(PDFGenerate pDFGenerate, XmlElement item)
        {
            string[] array = new string[] { "分部分项", "其他项目", "规费", "税金", "暂估价" };
            if (Array.IndexOf<string>(array, item.GetAttribute("type")) >= 0)
            {
                if (item.GetAttribute("type") == "暂估价")
                {
                    pDFGenerate.SetFont("宋", 9f);
                    pDFGenerate.AddToCell2(item.GetAttribute("序号"));
                    pDFGenerate.AddToCell2_Left("工程暂估价", 1, 2);
                    pDFGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("bhs_je")), 1, 1);
                    pDFGenerate.AddToCell2_Left(item.GetAttribute("备注"), 1, 1);
                    // Assignment, not accumulation: with two 暂估价 items of 100 and 40 in one walk,
                    // totalAmount ends at 40. An empty bhs_je sets it to 0.
                    totalAmount = PdfWriterDialog.GlobalCache.ToDecimal((item.GetAttribute("bhs_je") == "") ? "0" : item.GetAttribute("bhs_je"));
                }
                else
                {
                    pDFGenerate.SetFont("宋", 9f);
                    pDFGenerate.AddToCell2(item.GetAttribute("序号"));
                    pDFGenerate.AddToCell2_Left(item.GetAttribute("name"), 1, 2);
                    pDFGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("bhs_je")), 1, 1);
                    pDFGenerate.AddToCell2_Left(item.GetAttribute("备注"), 1, 1);
                }
            }
            // Recursion goes through direct xmx children only, so each nested item is visited once
            // per walk.
            foreach (XmlElement item2 in item.SelectNodes("xmx"))
            {
                WriteZjhtSummaryItem(pDFGenerate, item2);
            }
        }
    }
}
