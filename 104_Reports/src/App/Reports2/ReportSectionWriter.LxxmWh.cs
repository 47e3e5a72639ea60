/*
 * Builds a PDF section holding one fee table whose rows come from the children of
 * /Business/tLXXM_WH in the cached XML. CreateFeeTable sets the 9-point font and writes the header
 * row. WriteLxxm_WH then writes body rows cell by cell through the same PDFGenerate, so each row
 * must supply its seven cells in column order. Children named lxxm_wh_fypsze are groups whose own
 * children become rows, followed by a numbered subtotal row; any other child is one row. Each
 * row's totalSum feeds the grand total in the closing row.
 */
namespace App.Reports2 {
    using System;
    using System.Runtime.CompilerServices;
    using System.Xml;
    using Alvorio.PingBiao.QingBiao;
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using ElvaLio;

    public partial class ReportSectionWriter {
        /// <summary>
        /// The font name comes from the resource string table by index and is used for every font
        /// size set in this file.
        /// </summary>
        private static string FontName() {
            return global::Resources.StringTable.kuuppCnvBT(320);
        }

        /// <summary>
        /// Creates the seven-column fee table with relative widths 1:4:2:2:2:2:2. HeaderRows = 1
        /// makes iTextSharp repeat the header row when the table breaks across pages. The fee-type
        /// captions sit in a two-column nested table added as one header cell. The table is
        /// returned unattached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateFeeTable(PDFGenerate pdfGenerate) {
            pdfGenerate.SetFont(FontName(), 9f);
            var widths = new float[] { 1f, 4f , 2f, 2f, 2f, 2f, 2f };
            var table = pdfGenerate.CreatePDFTable(7, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目（费用）名称");
            pdfGenerate.AddToCell2("费用金额");
            widths = new float[] { 2f, 2f};
            var subTable = pdfGenerate.CreatePDFTable(widths);
            subTable.AddCell(pdfGenerate.CreateCell2("劳务费",1,2));
            subTable.AddCell(pdfGenerate.CreateCell2("技术服务费"));
            subTable.AddCell(pdfGenerate.CreateCell2("技术使用费"));
            pdfGenerate.AddToCell2(subTable,1,2);
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("备注");
            return table;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportSectionWriter() {}

        /// <summary>
        /// Needs globalCache.chap to be set, because the section is created under it. Writes an
        /// 18-point title, a line naming strDwgcMC with its package number strDwgcBH, the fee
        /// table, and then a new page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteLxxm_WH(PDFGenerate pdfGenerate, GlobalCache globalCache) {
            Section section = pdfGenerate.CreateSection("工程和服务质量保证金履约担保", 1, globalCache.chap);
            pdfGenerate.SetFont(FontName(), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程和服务质量保证金履约担保"), section);
            pdfGenerate.SetFont(FontName(), 9f);
            Phrase pHR = pdfGenerate.CreatePhrase("接受委托人：");
            Chunk chk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（包号:" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pHR, chk), section);
            var pCI = CreateFeeTable(pdfGenerate);
            var xmlNode = globalCache.ReadNode_Temp("/Business/tLXXM_WH");
            decimal jeSUM3;
            jeSUM3 = 0;
            decimal groupSum;
            groupSum = 0;
            int groupIndex = 1;
            // Each child is cast to XmlElement, so a child node that isn't an element makes the
            // cast throw.
            foreach (XmlNode item in xmlNode.ChildNodes) {
                var xmlElement = (XmlElement)item;
                if (item.LocalName == "lxxm_wh_fypsze") {
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("lawNameDS"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("lawAge"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("caseCaused"), 1, 1);
                    // Reset for each group so its subtotal covers only that group's children; for
                    // example, children with totalSum 100 and 50.5 give 150.5.
                    groupSum = 0;
                    foreach (XmlNode childNode in item.ChildNodes) {
                        var childElement = (XmlElement)childNode;
                        pdfGenerate.AddToCell2(childElement.GetAttribute("lawNameDS"));
                        pdfGenerate.AddToCell2_Left(childElement.GetAttribute("lawAge"), 1, 1);
                        pdfGenerate.AddToCell2(childElement.GetAttribute("caseNum"));
                        // An empty sumDS counts as 0, and other non-numeric text makes Convert
                        // throw. The value is rounded to three places away from zero for display
                        // only, while sumDS23 and totalSum are shown as given.
                        var sumValue = Convert.ToDouble(childElement.GetAttribute("sumDS")=="" ? "0" : childElement.GetAttribute("sumDS"));
                        groupSum += Convert.ToDecimal(childElement.GetAttribute("totalSum") == "" ? "0" : childElement.GetAttribute("totalSum"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sumValue, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("sumDS23")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("totalSum")), 1, 1);
                        pdfGenerate.AddToCell2_Left(childElement.GetAttribute("caseCaused"), 1, 1);
                    }

                    // Each group gets a numeral label cell, keeping the seven-column row aligned.
                    pdfGenerate.AddToCell2("(" + groupIndex + ")");

                    pdfGenerate.AddToCell2("劳动使用费复杂性系数");
                    pdfGenerate.AddToCell2("1.0");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Grouped children reach the grand total only through groupSum, and the group
                    // element's own totalSum is never read.
                    jeSUM3 += groupSum;
                    // Math.Round with two places and no mode uses banker's rounding, so a subtotal
                    // of 10.125 shows as 10.12, while the grand total rounds away from zero and
                    // would show 10.13.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(groupSum, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    groupIndex++;
                } else {
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("lawNameDS"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("lawAge"), 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("caseNum"));
                    var itemSumValue = Convert.ToDouble(xmlElement.GetAttribute("sumDS") == "" ? "0" : xmlElement.GetAttribute("sumDS"));
                    // Ungrouped rows add their totalSum straight into the grand total, with an
                    // empty value counted as 0.
                    jeSUM3 += Convert.ToDecimal(xmlElement.GetAttribute("totalSum") == "" ? "0" : xmlElement.GetAttribute("totalSum"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(itemSumValue, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("sumDS23")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("totalSum")), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("caseCaused"), 1, 1);
                }
            }

            pdfGenerate.AddToCell2("合计金额(小写)");
            pdfGenerate.AddToCell2("￥");
            pdfGenerate.AddToCell2("1.0");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jeSUM3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            // The table joins the section only after every row is written.
            pdfGenerate.AddInSection(pCI, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
