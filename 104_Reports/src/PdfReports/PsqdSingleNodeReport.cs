/*
 * Builds a budget-table section of a PDF report in three variants. Each variant reads item rows
 * from a cached XML document and writes them into an eight-column table. Each WritePsqd adds a
 * title and a project-name line, builds the header with PsqdTable, and resets its class's static
 * total and row counter. It then walks one or two XML subtrees with the recursive ProcessDYData
 * and, in two variants, a flat XPath list too. Every row written takes the next sequence number
 * and adds its amount to a running total, which closes the table as a rounded summary row before
 * the table goes into the section and a new page starts.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Newtonsoft.Json.Linq;
using System;
using System.Xml;

namespace PdfReports
{
    public class PsqdSingleNodeReport
    {
        /// <summary>
        /// Running sum of the amount column for the current WritePsqd call. It is static, so it is
        /// zeroed at the start of each call and read for the closing row.
        /// </summary>
        public static decimal AmountTotal=0;//合价之和
        /// <summary>
        /// Sequence number for the next data row. The recursive walk and the flat loop share it, so
        /// numbering runs on across both without restarting. WritePsqd resets it to 1.
        /// </summary>
        public static int NextRowNumber=1;

        //制作Psqd表
        public static void WritePsqd(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section tunnelexpertsection = pdfGenerate.CreateSection("表四 分项工程预算表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "表四 分项工程预算表"), tunnelexpertsection);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase = pdfGenerate.CreatePhrase("项目名称:");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), tunnelexpertsection);

            // The header cells are added here, so this must come before the row-writing calls
            // below, which fill the grid left to right, eight cells per row.
            PdfPTable table = PsqdTable(pdfGenerate);
            // Reset after the header and before any row; without this, the total and numbering of
            // an earlier report would carry over into this one.
            PsqdSingleNodeReport.AmountTotal = 0;
            PsqdSingleNodeReport.NextRowNumber = 1;

            XmlNode DYNode = globalCache.ReadNode_Temp("DuiYing");
            ProcessDYData(pdfGenerate, globalCache, DYNode);

            // Runs after the DuiYing walk, so these rows are numbered on from where it stopped.
            // The XPath matches div elements named 'Sl' anywhere in the document, in document
            // order.
            var slbox = globalCache.doc_temp.SelectNodes(".//div[@name='Sl']");

            foreach (XmlNode oxmlNode in slbox)
            {
                XmlElement xmlElement = (XmlElement)oxmlNode;
                // A missing attribute reads as an empty string and is skipped. The test ignores
                // case, so 'True' and 'TRUE' both count as visible.
                if (xmlElement.GetAttribute("visible").ToLower() != "true")
                    continue;
                pdfGenerate.AddToCell2(NextRowNumber++.ToString());
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("gczxDe"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("tzBm"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("fxgcmc"), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("dw"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("dj")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("sl")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("hj")), 1, 1);
                // An empty amount counts as zero. Any other text that is not a decimal makes
                // Convert.ToDecimal throw a FormatException and ends the report. For example, rows
                // with 10.5, '' and 2.25 sum to 12.75.
                PsqdSingleNodeReport.AmountTotal += Convert.ToDecimal(xmlElement.GetAttribute("hj") == "" ? "0" : xmlElement.GetAttribute("hj"));
            }

            // Closing row: the label spans seven columns and the total fills the eighth, matching
            // the eight cells of a data row.
            pdfGenerate.AddToCell2("预备费", 1, 7);
            // Rounded to two places with halves going away from zero, so 12.345 becomes 12.35 and
            // -0.125 becomes -0.13, before ConvertJE formats it.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(PsqdSingleNodeReport.AmountTotal, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // The table joins the section only after all rows and the closing total are in place.
            pdfGenerate.AddInSection(table, tunnelexpertsection);
            pdfGenerate.NewSectionPage(tunnelexpertsection);
        }
        //递归
        private static void ProcessDYData(PDFGenerate o, PdfWriterDialog.GlobalCache s, XmlNode x)
        {
            // Walks the children depth first, in document order. DYL elements are containers and
            // are descended into, and DYSub elements become rows. Any other child, including
            // anything nested inside a DYSub, is passed over.
            foreach (XmlNode xl in x.ChildNodes)
            {
                if (xl.LocalName == "DYL")
                {
                    ProcessDYData(o, s, xl);
                }
                else
                {
                    if (xl.LocalName == "DYSub")
                    {
                        XmlNode xmlNode = xl;
                        XmlElement xmlElement = (XmlElement)xmlNode;
                        // Hidden items are skipped before a row number is taken, so the numbering
                        // has no gaps.
                        if (xmlElement.GetAttribute("visible").ToLower() != "true")
                            continue;
                        o.AddToCell2(NextRowNumber++.ToString());
                        o.AddToCell2(xmlElement.GetAttribute("gczxDe"));
                        o.AddToCell2_Left(xmlElement.GetAttribute("tzBm"), 1, 1);
                        o.AddToCell2_Left(xmlElement.GetAttribute("fxgcmc"), 1, 1);
                        o.AddToCell2(xmlElement.GetAttribute("dw"));
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("dj")), 1, 1);
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("sl")), 1, 1);
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("hj")), 1, 1);
                        PsqdSingleNodeReport.AmountTotal += Convert.ToDecimal(xmlElement.GetAttribute("hj") == "" ? "0" : xmlElement.GetAttribute("hj"));
                    }
                }
            }
        }
        //表头
        private static PdfPTable PsqdTable(PDFGenerate o)
        {
            o.SetFont("宋体", 9);
            // Relative widths that sum to 16, so the third and fourth columns each get 3/16 of the
            // table width and the first and fifth 1/16.
            float[] headTableWidths = { 1, 2, 3, 3, 1, 2, 2, 2 };
            PdfPTable result = o.CreatePDFTable(8, headTableWidths);
            // One header row, which iTextSharp repeats at the top of each page the table breaks
            // onto.
            result.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("子目编码");
            o.AddToCell2("概算定额编号");
            o.AddToCell2("分项工程(定额子目)名称");
            o.AddToCell2("单位");
            o.AddToCell2("单价");
            // The last two columns of the header hold a nested two-column table. It is added with
            // a span of two so the header row still fills eight columns.
            float[] Col = { 2, 2 };
            PdfPTable table_mc = o.CreatePDFTable(Col);
            // 数量 spans both nested columns, so 金额 and 定额人工费 sit beneath it on a second line.
            table_mc.AddCell(o.CreateCell2("数量", 1, 2));
            table_mc.AddCell(o.CreateCell2("金额"));
            table_mc.AddCell(o.CreateCell2("定额人工费"));
            o.AddToCell2(table_mc, 1, 2);
            return result;
        }
    }

    /// <summary>
    /// Same table as the single-node report, but fed from two XML subtrees in turn instead of a
    /// subtree plus an XPath list.
    /// </summary>
    public class PsqdDualNodeReport
    {
        public static decimal AmountTotal = 0;//合价之和
        public static int NextRowNumber = 1;
        //制作Psqd表
        public static void WritePsqd(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section tunnelexpertsection = pdfGenerate.CreateSection("表四 分项工程预算表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "表四 分项工程预算表"), tunnelexpertsection);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase = pdfGenerate.CreatePhrase("项目名称:");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), tunnelexpertsection);

            PdfPTable table = PsqdTable(pdfGenerate);
            PsqdDualNodeReport.AmountTotal = 0;
            PsqdDualNodeReport.NextRowNumber = 1;

            XmlNode DYNode = globalCache.ReadNode_Temp("DuiYing");
            ProcessDYData(pdfGenerate, globalCache, DYNode);

            // Walked second, so its rows number on from the last DuiYing row and its amounts join
            // the same total before rounding.
            DYNode = globalCache.ReadNode_Temp("DYZZ");
            ProcessDYData(pdfGenerate, globalCache, DYNode);

            pdfGenerate.AddToCell2("预备费", 1, 7);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(PsqdDualNodeReport.AmountTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddInSection(table, tunnelexpertsection);
            pdfGenerate.NewSectionPage(tunnelexpertsection);
        }
        private static void ProcessDYData(PDFGenerate o, PdfWriterDialog.GlobalCache s, XmlNode x)
        {
            //dg
            foreach (XmlNode xl in x.ChildNodes)
            {
                // Same depth-first walk as the single-node version. Here dg elements are the
                // containers and visible tzb elements are the rows; other children are passed
                // over.
                if (xl.LocalName == "dg")
                {
                    ProcessDYData(o, s, xl);
                }
                else
                {
                    if (xl.LocalName == "tzb")
                    {

                        XmlElement xmlElement1 = (XmlElement)xl;
                        if (xmlElement1.GetAttribute("visible").ToLower() != "true")
                            continue;
                        o.AddToCell2(NextRowNumber++.ToString());
                        o.AddToCell2(xmlElement1.GetAttribute("gczxDe"));
                        o.AddToCell2_Left(xmlElement1.GetAttribute("tzBm"), 1, 1);
                        o.AddToCell2_Left(xmlElement1.GetAttribute("fxgcmc"), 1, 1);
                        o.AddToCell2(xmlElement1.GetAttribute("dw"));
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute("dj")), 1, 1);
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute("sl")), 1, 1);
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute("hj")), 1, 1);
                        PsqdDualNodeReport.AmountTotal += Convert.ToDecimal(xmlElement1.GetAttribute("hj") == "" ? "0" : xmlElement1.GetAttribute("hj"));
                    }
                }
            }
        }
        private static PdfPTable PsqdTable(PDFGenerate o)
        {
            o.SetFont("宋体", 9);
            float[] headTableWidths = { 1, 2, 3, 3, 1, 2, 2, 2 };
            PdfPTable result = o.CreatePDFTable(8, headTableWidths);
            result.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("子目编码");
            o.AddToCell2("概算定额编号");
            o.AddToCell2("分项工程(定额子目)名称");
            o.AddToCell2("单位");
            o.AddToCell2("单价");
            float[] Col = { 2, 2 };
            PdfPTable table_mc = o.CreatePDFTable(Col);
            table_mc.AddCell(o.CreateCell2("数量", 1, 2));
            table_mc.AddCell(o.CreateCell2("金额"));
            table_mc.AddCell(o.CreateCell2("定额人工费"));
            o.AddToCell2(table_mc, 1, 2);
            return result;
        }
    }

    /// <summary>
    /// Variant that appends '（束）' to the project name and picks rows by a 'select' flag rather than
    /// 'visible'. It reads differently named attributes for the same eight columns.
    /// </summary>
    public class PsqdFilteredReport
    {
        public static decimal AmountTotal = 0;//合价之和
        public static int NextRowNumber = 1;
        //制作Psqd表
        public static void WritePsqd(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string Jsfs)
        {

            Section tunnelexpertsection = pdfGenerate.CreateSection("表四 分项工程预算表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "表四 分项工程预算表"), tunnelexpertsection);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase = pdfGenerate.CreatePhrase("项目名称:");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "  （束）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), tunnelexpertsection);
            PdfPTable table = PsqdTable(pdfGenerate);
            PsqdFilteredReport.AmountTotal = 0;
            PsqdFilteredReport.NextRowNumber = 1;

            XmlNode DYNode = globalCache.ReadNode_Temp("DuiYing_Dortavo");
            ProcessDYData(pdfGenerate, globalCache, DYNode);

            // Rows from these divs follow the DuiYing_Dortavo rows in numbering and use their own
            // attribute names for the same columns.
            var slbox = globalCache.doc_temp.SelectNodes(".//div[@name='QmPz_DYgood']");
            foreach (XmlNode item in slbox)
            {
                XmlNode oxmlNode = item;
                XmlElement xmlElement = (XmlElement)oxmlNode;
                // Only items whose select attribute reads true, in any case, are listed. A missing
                // attribute reads as empty and counts as not selected.
                if (xmlElement.GetAttribute("select").ToLower() != "true")
                    continue;
                pdfGenerate.AddToCell2(NextRowNumber++.ToString());
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("ServiceID"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("GCDE"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("GETitleName"), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("JLDW"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("XMJE_DE")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("QmPz_des_Mount")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("totalPrice")), 1, 1);
                // Summed from totalPrice, the value shown in the last column. An empty value
                // counts as zero, and non-numeric text throws.
                PsqdFilteredReport.AmountTotal += Convert.ToDecimal(xmlElement.GetAttribute("totalPrice") == "" ? "0" : xmlElement.GetAttribute("totalPrice"));
            }

            pdfGenerate.AddToCell2("预备费", 1, 7);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(PsqdFilteredReport.AmountTotal, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddInSection(table, tunnelexpertsection);
            pdfGenerate.NewSectionPage(tunnelexpertsection);
        }
        private static void ProcessDYData(PDFGenerate o, PdfWriterDialog.GlobalCache s, XmlNode x)
        {
            foreach (XmlNode xl in x.ChildNodes)
            {
                // "DuiYing_Dortavo_Data" nodes are containers and are recursed into. Only "SLbox"
                // nodes become rows.
                if (xl.LocalName == "DuiYing_Dortavo_Data")
                {
                    ProcessDYData(o, s, xl);
                }
                else
                {
                    if (xl.LocalName == "SLbox")
                    {

                        XmlNode xmlNode = xl;
                        XmlElement xmlElement = (XmlElement)xmlNode;
                        // Same select test as the flat loop; unselected SLbox elements take no row
                        // number.
                        if (xmlElement.GetAttribute("select").ToLower() != "true")
                            continue;
                        o.AddToCell2(NextRowNumber++.ToString());
                        o.AddToCell2(xmlElement.GetAttribute("ServiceID_DortavoNew"));
                        o.AddToCell2_Left(xmlElement.GetAttribute("TDGCDE_DortavoNew"), 1, 1);
                        o.AddToCell2_Left(xmlElement.GetAttribute("Qz_gcName_DortavoNew"), 1, 1);
                        o.AddToCell2(xmlElement.GetAttribute("Qz_txName_DortavoNew"));
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Qz_Price_DortavoNew")), 1, 1);
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Qz_Mount_DortavoNew")), 1, 1);
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Qz_Total_DortavoNew")), 1, 1);
                        // Summed from "Qz_Total_DortavoNew", the same attribute shown in the amount
                        // column, so the closing row matches the listed amounts before rounding.
                        PsqdFilteredReport.AmountTotal += Convert.ToDecimal(xmlElement.GetAttribute("Qz_Total_DortavoNew") == "" ? "0" : xmlElement.GetAttribute("Qz_Total_DortavoNew"));
                    }
                }
            }
        }
        private static PdfPTable PsqdTable(PDFGenerate o)
        {

            o.SetFont("宋体", 9);
            float[] headTableWidths = { 1, 2, 3, 3, 1, 2, 2, 2 };

            PdfPTable result = o.CreatePDFTable(8, headTableWidths);
            result.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("子目编码");
            o.AddToCell2("概算定额编号");
            o.AddToCell2("分项工程(定额子目)名称");
            o.AddToCell2("单位");
            o.AddToCell2("单价");
            float[] Col = { 2, 2 };
            PdfPTable table_mc = o.CreatePDFTable(Col);
            table_mc.AddCell(o.CreateCell2("数量", 1, 2));
            table_mc.AddCell(o.CreateCell2("金额"));
            table_mc.AddCell(o.CreateCell2("定额人工费"));
            o.AddToCell2(table_mc, 1, 2);
            return result;
        }
    }
}
