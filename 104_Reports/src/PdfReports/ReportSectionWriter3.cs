/*
 * Writes one PDF section of fee rows for each Dwgc element of globalCache.doc_temp, using the
 * PDFGenerate helper. WriteCsfyjs picks the section title from Jsfs. For every Dwgc with a nonzero
 * TBJ_XMJE it writes a header block, the column headings from PDF_DORTAVO, and one row for each
 * Wzj whose SXLX is "1" to "20". Row amounts are sums of per-item values over the Dwgc's SingGczj
 * children, and rate values come from the XjWzjList of the Wzj matched by the last SingGczj's WH.
 * The static LeadingCode, MiddleCode and TrailingCode carry names from rows 17 to 19 into row 20,
 * so the order of Wzj elements matters and the values outlive a single call.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;
using Newtonsoft.Json.Linq;
using Alvorio.ZTB.Core;
using System.Data.Common;
using PdfWriterDialog;





namespace PdfReports
{
	/// <summary>
	/// Holds no instance state: everything is static, and the only state kept between calls is in
	/// the three string fields below.
	/// </summary>
	public class ReportSectionWriter3
	{
        
        /// <summary>
        /// Set from WZJ_NAME when a row with SXLX "17" is written, and read by the SXLX "20" row.
        /// Being static, it keeps its last value across Dwgc units and across calls until another
        /// "17" row overwrites it.
        /// </summary>
        public static string LeadingCode;
        /// <summary>
        /// Same lifetime and rules as LeadingCode, filled by the SXLX "18" row and placed on the
        /// second line of the SXLX "20" name cell.
        /// </summary>
        public static string MiddleCode;
        /// <summary>
        /// Same lifetime and rules as LeadingCode, filled by the SXLX "19" row and placed on the
        /// third line of the SXLX "20" name cell.
        /// </summary>
        public static string TrailingCode;
        /// <summary>
        /// Builds the whole section in a single pass. It adds the title paragraph, walks every
        /// Dwgc, accumulates per-unit totals from its SingGczj items, and emits one table row per
        /// matching Wzj. It finishes by adding tableHead to the section and starting a new section
        /// page. Jsfs only selects the title text: "1" gives the 预估表 title, and any other value,
        /// null included, gives the shorter title. Non-numeric amount attributes throw
        /// FormatException from Convert and abort the whole section.
        /// </summary>
        public static void WriteCsfyjs(PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs)
        {
            // Both branches below create the section with the same arguments, so sectionContent is
            // never null after the if/else, and the only difference between them is the paragraph
            // text.
            Section sectionContent = null;//第一章节
            if (Jsfs == "1")
            {
                // Jsfs is compared by exact string equality, so "01" or " 1" fall into the else
                // branch.
                sectionContent = pdfGenerate.CreateSection("填写清单标题", 1, globalCache.chap);
                pdfGenerate.SetFont("宋体", 18, 1);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "措施费预估表"), sectionContent);
            }
            else
            {
                sectionContent = pdfGenerate.CreateSection("填写清单标题", 1, globalCache.chap);
                pdfGenerate.SetFont("宋体", 18, 1);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "措施费"), sectionContent);
            }
            // Unit elements are visited in document order. Each one's output is written in full
            // before the next unit starts.
            XmlNodeList dwgcs = globalCache.doc_temp.SelectNodes("TbPrice/DwgcList/Dwgc");//执行单位工程序
            // With no units the loop below writes nothing. An empty phrase therefore goes straight
            // into the section, while tableHead is still added at the end as usual.
            if (dwgcs.Count == 0)
            {   //如果直接输出会出错：This cell has no content. In the interest of speed and memory consumtion you can't add a cell without content. If you really need an empty cell then add a Phrase.Empty.
                Phrase phrase = pdfGenerate.CreatePhrase("");
                Chunk chunk = pdfGenerate.CreateChunk("");
                pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), sectionContent);
            }
            //表头
            float[] widths = { 1f, 3f, 4f, 2f, 2f, 2f };
            // The six relative widths line up with the six headings written by PDF_DORTAVO: 1 for
            // 序号, 3 for 费用名称, 4 for 计算基数, and 2 each for 费率, 金额 and 备注, which is 14 parts in all.
            // The cell calls below go through pdfGenerate and never reference tableHead directly.
            PdfPTable tableHead = pdfGenerate.CreatePDFTable(6, widths);
            pdfGenerate.SetFont("宋体", 9);
            foreach (XmlNode dwgc in dwgcs)//生成
            {
                // These locals are redeclared inside the loop, so every rate and amount starts at
                // 0 for each unit and no total carries over from one unit to the next. Within each
                // group (JHKGRQ, SGQK, MYQK), the six FTHT values feed the rate column of six
                // rows.
                decimal FTHT_JHKGRQ_ZS = 0;
                decimal FTHT_JHKGRQ_RGF = 0;
                decimal FTHT_JHKGRQ_CLF = 0;
                decimal FTHT_JHKGRQ_JXF = 0;
                decimal FTHT_JHKGRQ_QTRGF = 0;
                decimal FTHT_JHKGRQ_QTZGF = 0;
                decimal FTHT_SGQK_ZS = 0;
                decimal FTHT_SGQK_RGF = 0;
                decimal FTHT_SGQK_CLF = 0;
                decimal FTHT_SGQK_JXF = 0;
                decimal FTHT_SGQK_QTRGF = 0;
                decimal FTHT_SGQK_QTZGF = 0;
                decimal FTHT_MYQK_ZS = 0;
                decimal FTHT_MYQK_RGF = 0;
                decimal FTHT_MYQK_CLF = 0;
                decimal FTHT_MYQK_JXF = 0;
                decimal FTHT_MYQK_QTRGF = 0;
                decimal FTHT_MYQK_QTZGF = 0;
                // dJe1 to dJe20 are the amount-column totals. Each one pairs with the SXLX row of
                // the same number.
                decimal dJe1 = 0;
                decimal dJe2 = 0;
                decimal dJe3 = 0;
                decimal dJe4 = 0;
                decimal dJe5 = 0;
                decimal dJe6 = 0;
                decimal dJe7 = 0;
                decimal dJe8 = 0;
                decimal dJe9 = 0;
                decimal dJe10 = 0;
                decimal dJe11 = 0;
                decimal dJe12 = 0;
                decimal dJe13 = 0;
                decimal dJe14 = 0;
                decimal dJe15 = 0;
                decimal dJe16 = 0;
                decimal dJe17 = 0;
                decimal dJe18 = 0;
                decimal dJe19 = 0;
                decimal dJe20 = 0;
                XmlElement xmlDwgc = (XmlElement)dwgc;
                double dJsl = Convert.ToDouble(xmlDwgc.GetAttribute("JSL") == "" ? "0" : xmlDwgc.GetAttribute("JSL"));
                // Both attributes are parsed before the check below. A non-numeric JSL or TBJ_XMJE
                // therefore throws even for a unit that would otherwise be skipped.
                double dTbjXmje = Convert.ToDouble(xmlDwgc.GetAttribute("TBJ_XMJE") == "" ? "0" : xmlDwgc.GetAttribute("TBJ_XMJE"));
                // A unit whose TBJ_XMJE is empty, missing or zero produces no output at all, not
                // even its header block or column headings.
                if (dTbjXmje != 0)
                {
                    pdfGenerate.SetFont("宋体", 9);
                    // The unit name comes from globalCache.strDwgcMC rather than from this Dwgc
                    // element, so every unit shows the same text here.
                    pdfGenerate.AddToCell2_NoBoard_Left("单位工程：" + globalCache.strDwgcMC, 1, 2);
                    pdfGenerate.AddToCell2_NoBoard_Left("专业工程：建筑工程", 1, 2);
                    pdfGenerate.AddToCell2_NoBoard_Left("", 1, 2);
                    // SUB_ID, JSL, WZJ_NAME and TBJ_XMJE are printed as raw attribute text. Only
                    // the 金额 line is passed through ConvertJE.
                    pdfGenerate.AddToCell2_NoBoard_Left("单位工程规模：" + xmlDwgc.GetAttribute("SUB_ID"), 1, 2);
                    pdfGenerate.AddToCell2_NoBoard_Left("工程数量：" + xmlDwgc.GetAttribute("JSL"), 1, 2);
                    pdfGenerate.AddToCell2_NoBoard_Left("", 1, 2);
                    pdfGenerate.AddToCell2_NoBoard_Left("投资总额：" + xmlDwgc.GetAttribute("WZJ_NAME"), 1, 2);
                    pdfGenerate.AddToCell2_NoBoard_Left("金额：" + PDFGenerate.ConvertJE(dJsl.ToString()), 1, 2);
                    pdfGenerate.AddToCell2_NoBoard_Left("其中暂估价：" + xmlDwgc.GetAttribute("TBJ_XMJE"), 1, 2);
                    // The column headings are written again for every printed unit, right after
                    // that unit's header block.
                    PDF_DORTAVO(pdfGenerate);
                    // i is 1-based so that it equals the SingGczj count on the last iteration.
                    // With a single item, that is the first iteration.
                    int i = 1;
                    foreach (XmlNode sGdczj in xmlDwgc.SelectNodes("SingGczj"))
                    {
                        XmlElement xmlGdczj = (XmlElement)sGdczj;
                        // The SelectNodes query is re-run on every pass just to read Count. It
                        // yields the same count each time, because the loop never changes the
                        // document.
                        if (i == xmlDwgc.SelectNodes("SingGczj").Count)
                        {
                            // Only the last SingGczj's WH is used for the rate lookup. If a unit
                            // has no SingGczj children, all eighteen FTHT values stay 0.
                            string xmlWzj = xmlGdczj.GetAttribute("WH");
                            // The XPath is built by string concatenation around WH. An empty WH
                            // searches for Wzj elements whose WH is the empty string.
                            XmlNode xmlWzjList = globalCache.doc_temp.SelectSingleNode("TbPrice/WzjList/Wzj[@WH='" + xmlWzj + "']/XjWzjList");
                            // When no Wzj matches or it has no XjWzjList, the rate values stay 0.
                            // ConvertFl then receives "0" for every rate row.
                            if (xmlWzjList != null)
                                foreach (XmlNode xmlWzjdz in xmlWzjList.ChildNodes)
                                {
                                    // The direct cast requires every child of XjWzjList to be an
                                    // element.
                                    var Wzjdz = (XmlElement)xmlWzjdz;
                                    // The name is matched exactly after ToLower, which leaves
                                    // these Chinese names unchanged. If several children carry the
                                    // same name, the last one wins. Each group (JHKGRQ,
                                    // SGQK, MYQK) takes the value from its own FTHT_..._JE
                                    // attribute. An empty or missing attribute gives 0, and
                                    // non-numeric text throws FormatException.
                                    if (Wzjdz.GetAttribute("WZJ_NAME").ToLower() == "银卡保证金") FTHT_JHKGRQ_ZS = Convert.ToDecimal(Wzjdz.GetAttribute("FTHT_JHKGRQ_JE") == "" ? "0" : Wzjdz.GetAttribute("FTHT_JHKGRQ_JE"));
                                    if (Wzjdz.GetAttribute("WZJ_NAME").ToLower() == "质量保证金") FTHT_JHKGRQ_RGF = Convert.ToDecimal(Wzjdz.GetAttribute("FTHT_JHKGRQ_JE") == "" ? "0" : Wzjdz.GetAttribute("FTHT_JHKGRQ_JE"));
                                    if (Wzjdz.GetAttribute("WZJ_NAME").ToLower() == "风险金") FTHT_JHKGRQ_CLF = Convert.ToDecimal(Wzjdz.GetAttribute("FTHT_JHKGRQ_JE") == "" ? "0" : Wzjdz.GetAttribute("FTHT_JHKGRQ_JE"));
                                    if (Wzjdz.GetAttribute("WZJ_NAME").ToLower() == "地方配套资金") FTHT_JHKGRQ_JXF = Convert.ToDecimal(Wzjdz.GetAttribute("FTHT_JHKGRQ_JE") == "" ? "0" : Wzjdz.GetAttribute("FTHT_JHKGRQ_JE"));
                                    if (Wzjdz.GetAttribute("WZJ_NAME").ToLower() == "道路建设费") FTHT_JHKGRQ_QTRGF = Convert.ToDecimal(Wzjdz.GetAttribute("FTHT_JHKGRQ_JE") == "" ? "0" : Wzjdz.GetAttribute("FTHT_JHKGRQ_JE"));
                                    if (Wzjdz.GetAttribute("WZJ_NAME").ToLower() == "河道修复费") FTHT_JHKGRQ_QTZGF = Convert.ToDecimal(Wzjdz.GetAttribute("FTHT_JHKGRQ_JE") == "" ? "0" : Wzjdz.GetAttribute("FTHT_JHKGRQ_JE"));
                                    // The same six names are matched again and fill the SGQK
                                    // group. This group feeds the rate cells of rows 8 to 13:
                                    // 银卡保证金 goes to row 8, 质量保证金 to row 9, and so on through 河道修复费
                                    // to row 13.
                                    if (Wzjdz.GetAttribute("WZJ_NAME").ToLower() == "银卡保证金") FTHT_SGQK_ZS = Convert.ToDecimal(Wzjdz.GetAttribute("FTHT_SGQK_JE") == "" ? "0" : Wzjdz.GetAttribute("FTHT_SGQK_JE"));
                                    if (Wzjdz.GetAttribute("WZJ_NAME").ToLower() == "质量保证金") FTHT_SGQK_RGF = Convert.ToDecimal(Wzjdz.GetAttribute("FTHT_SGQK_JE") == "" ? "0" : Wzjdz.GetAttribute("FTHT_SGQK_JE"));
                                    if (Wzjdz.GetAttribute("WZJ_NAME").ToLower() == "风险金") FTHT_SGQK_CLF = Convert.ToDecimal(Wzjdz.GetAttribute("FTHT_SGQK_JE") == "" ? "0" : Wzjdz.GetAttribute("FTHT_SGQK_JE"));
                                    if (Wzjdz.GetAttribute("WZJ_NAME").ToLower() == "地方配套资金") FTHT_SGQK_JXF = Convert.ToDecimal(Wzjdz.GetAttribute("FTHT_SGQK_JE") == "" ? "0" : Wzjdz.GetAttribute("FTHT_SGQK_JE"));
                                    if (Wzjdz.GetAttribute("WZJ_NAME").ToLower() == "道路建设费") FTHT_SGQK_QTRGF = Convert.ToDecimal(Wzjdz.GetAttribute("FTHT_SGQK_JE") == "" ? "0" : Wzjdz.GetAttribute("FTHT_SGQK_JE"));
                                    if (Wzjdz.GetAttribute("WZJ_NAME").ToLower() == "河道修复费") FTHT_SGQK_QTZGF = Convert.ToDecimal(Wzjdz.GetAttribute("FTHT_SGQK_JE") == "" ? "0" : Wzjdz.GetAttribute("FTHT_SGQK_JE"));
                                    // The MYQK group feeds rows 14 to 19 in the same name order.
                                    // Rows 1 to 6 take the JHKGRQ group set above, and row 7 takes
                                    // none.
                                    if (Wzjdz.GetAttribute("WZJ_NAME").ToLower() == "银卡保证金") FTHT_MYQK_ZS = Convert.ToDecimal(Wzjdz.GetAttribute("FTHT_MYQK_JE") == "" ? "0" : Wzjdz.GetAttribute("FTHT_MYQK_JE"));
                                    if (Wzjdz.GetAttribute("WZJ_NAME").ToLower() == "质量保证金") FTHT_MYQK_RGF = Convert.ToDecimal(Wzjdz.GetAttribute("FTHT_MYQK_JE") == "" ? "0" : Wzjdz.GetAttribute("FTHT_MYQK_JE"));
                                    if (Wzjdz.GetAttribute("WZJ_NAME").ToLower() == "风险金") FTHT_MYQK_CLF = Convert.ToDecimal(Wzjdz.GetAttribute("FTHT_MYQK_JE") == "" ? "0" : Wzjdz.GetAttribute("FTHT_MYQK_JE"));
                                    if (Wzjdz.GetAttribute("WZJ_NAME").ToLower() == "地方配套资金") FTHT_MYQK_JXF = Convert.ToDecimal(Wzjdz.GetAttribute("FTHT_MYQK_JE") == "" ? "0" : Wzjdz.GetAttribute("FTHT_MYQK_JE"));
                                    if (Wzjdz.GetAttribute("WZJ_NAME").ToLower() == "道路建设费") FTHT_MYQK_QTRGF = Convert.ToDecimal(Wzjdz.GetAttribute("FTHT_MYQK_JE") == "" ? "0" : Wzjdz.GetAttribute("FTHT_MYQK_JE"));
                                    if (Wzjdz.GetAttribute("WZJ_NAME").ToLower() == "河道修复费") FTHT_MYQK_QTZGF = Convert.ToDecimal(Wzjdz.GetAttribute("FTHT_MYQK_JE") == "" ? "0" : Wzjdz.GetAttribute("FTHT_MYQK_JE"));
                                }
                        }
                        // A missing or empty JSL gives a quantity of 0. Every amount from this
                        // item is then 0, except dJe20, which is not scaled by the quantity.
                        decimal dGcl = Convert.ToDecimal(xmlGdczj.GetAttribute("JSL") == "" ? "0" : xmlGdczj.GetAttribute("JSL"));
                        // Each item's product is rounded to 2 places, AwayFromZero, before it is
                        // added. For example, a price of 1.005 times a quantity of 3 gives 3.015,
                        // which becomes 3.02. Two such items total 6.04, where rounding the raw
                        // sum 6.03 once would give 6.03.
                        dJe1 = dJe1 + Math.Round(Convert.ToDecimal(xmlGdczj.GetAttribute("TBJ_XZBZGC_DJ") == "" ? "0" : xmlGdczj.GetAttribute("TBJ_XZBZGC_DJ")) * dGcl, 2, MidpointRounding.AwayFromZero);
                        dJe2 = dJe2 + Math.Round(Convert.ToDecimal(xmlGdczj.GetAttribute("JHKGRQ_TBJ_XMJE") == "" ? "0" : xmlGdczj.GetAttribute("JHKGRQ_TBJ_XMJE")) * dGcl, 2, MidpointRounding.AwayFromZero);
                        dJe3 = dJe3 + Math.Round(Convert.ToDecimal(xmlGdczj.GetAttribute("JHKGRQ_TBJ_XZBZGC_DJ") == "" ? "0" : xmlGdczj.GetAttribute("JHKGRQ_TBJ_XZBZGC_DJ")) * dGcl, 2, MidpointRounding.AwayFromZero);
                        // dJe4 adds four attributes first, then multiplies by the quantity, then
                        // rounds. Prices of 1, 2, 0.5 and 0.25 with a quantity of 2 give (3.75) ×
                        // 2 = 7.50.
                        dJe4 = dJe4 + Math.Round((Convert.ToDecimal(xmlGdczj.GetAttribute("TBJ_XFXJ") == "" ? "0" : xmlGdczj.GetAttribute("TBJ_XFXJ")) + Convert.ToDecimal(xmlGdczj.GetAttribute("TBJ_WMJ") == "" ? "0" : xmlGdczj.GetAttribute("TBJ_WMJ")) + Convert.ToDecimal(xmlGdczj.GetAttribute("TBJ_AQWMJ") == "" ? "0" : xmlGdczj.GetAttribute("TBJ_AQWMJ")) + Convert.ToDecimal(xmlGdczj.GetAttribute("DORTAVO_FY4") == "" ? "0" : xmlGdczj.GetAttribute("DORTAVO_FY4"))) * dGcl, 2, MidpointRounding.AwayFromZero);
                        dJe5 = dJe5 + Math.Round(Convert.ToDecimal(xmlGdczj.GetAttribute("JHKGRQ_TBJ_XMJE_XJ_ZGJ") == "" ? "0" : xmlGdczj.GetAttribute("JHKGRQ_TBJ_XMJE_XJ_ZGJ")) * dGcl, 2, MidpointRounding.AwayFromZero);
                        dJe6 = dJe6 + Math.Round(Convert.ToDecimal(xmlGdczj.GetAttribute("JHKGRQ_TBJ_QDXXXXXCB_AQSGCS_ZLFWCD_JSFF_JSL") == "" ? "0" : xmlGdczj.GetAttribute("JHKGRQ_TBJ_QDXXXXXCB_AQSGCS_ZLFWCD_JSFF_JSL")) * dGcl, 2, MidpointRounding.AwayFromZero);
                        // dJe7 uses the same three SGQK attributes that feed dJe8, dJe9 and dJe10,
                        // but rounds their combined product only once. It can therefore differ by
                        // a cent from dJe8 + dJe9 + dJe10. For example, three values of 0.005 with
                        // a quantity of 1 give 0.02 here, but 0.01 each, or 0.03 in total, across
                        // the three rows.
                        dJe7 = dJe7 + Math.Round((Convert.ToDecimal(xmlGdczj.GetAttribute("SGQK_TBJ_XMJE_XJ_ZGJ") == "" ? "0" : xmlGdczj.GetAttribute("SGQK_TBJ_XMJE_XJ_ZGJ")) + Convert.ToDecimal(xmlGdczj.GetAttribute("SGQK_TBJ_QDXXXXXCB_AQSGCS_ZLFWCD_JSFF_JSL") == "" ? "0" : xmlGdczj.GetAttribute("SGQK_TBJ_QDXXXXXCB_AQSGCS_ZLFWCD_JSFF_JSL")) + Convert.ToDecimal(xmlGdczj.GetAttribute("SGQK_TBJ_XMJE") == "" ? "0" : xmlGdczj.GetAttribute("SGQK_TBJ_XMJE"))) * dGcl, 2, MidpointRounding.AwayFromZero);
                        dJe8 = dJe8 + Math.Round(Convert.ToDecimal(xmlGdczj.GetAttribute("SGQK_TBJ_XMJE_XJ_ZGJ") == "" ? "0" : xmlGdczj.GetAttribute("SGQK_TBJ_XMJE_XJ_ZGJ")) * dGcl, 2, MidpointRounding.AwayFromZero);
                        dJe9 = dJe9 + Math.Round(Convert.ToDecimal(xmlGdczj.GetAttribute("SGQK_TBJ_QDXXXXXCB_AQSGCS_ZLFWCD_JSFF_JSL") == "" ? "0" : xmlGdczj.GetAttribute("SGQK_TBJ_QDXXXXXCB_AQSGCS_ZLFWCD_JSFF_JSL")) * dGcl, 2, MidpointRounding.AwayFromZero);
                        dJe10 = dJe10 + Math.Round(Convert.ToDecimal(xmlGdczj.GetAttribute("SGQK_TBJ_XMJE") == "" ? "0" : xmlGdczj.GetAttribute("SGQK_TBJ_XMJE")) * dGcl, 2, MidpointRounding.AwayFromZero);
                        dJe11 = dJe11 + Math.Round(Convert.ToDecimal(xmlGdczj.GetAttribute("MYQK_TBJ_XMJE_XJ_ZGJ") == "" ? "0" : xmlGdczj.GetAttribute("MYQK_TBJ_XMJE_XJ_ZGJ")) * dGcl, 2, MidpointRounding.AwayFromZero);
                        dJe12 = dJe12 + Math.Round(Convert.ToDecimal(xmlGdczj.GetAttribute("MYQK_TBJ_QDXXXXXCB_AQSGCS_ZLFWCD_JSFF_JSL") == "" ? "0" : xmlGdczj.GetAttribute("MYQK_TBJ_QDXXXXXCB_AQSGCS_ZLFWCD_JSFF_JSL")) * dGcl, 2, MidpointRounding.AwayFromZero);
                        dJe13 = dJe13 + Math.Round(Convert.ToDecimal(xmlGdczj.GetAttribute("MYQK_TBJ_XMJE") == "" ? "0" : xmlGdczj.GetAttribute("MYQK_TBJ_XMJE")) * dGcl, 2, MidpointRounding.AwayFromZero);
                        dJe14 = dJe14 + Math.Round(Convert.ToDecimal(xmlGdczj.GetAttribute("DORTAVO_FY14") == "" ? "0" : xmlGdczj.GetAttribute("DORTAVO_FY14")) * dGcl, 2, MidpointRounding.AwayFromZero);
                        dJe15 = dJe15 + Math.Round(Convert.ToDecimal(xmlGdczj.GetAttribute("DORTAVO_FY15") == "" ? "0" : xmlGdczj.GetAttribute("DORTAVO_FY15")) * dGcl, 2, MidpointRounding.AwayFromZero);
                        dJe16 = dJe16 + Math.Round(Convert.ToDecimal(xmlGdczj.GetAttribute("DORTAVO_FY16") == "" ? "0" : xmlGdczj.GetAttribute("DORTAVO_FY16")) * dGcl, 2, MidpointRounding.AwayFromZero);
                        dJe17 = dJe17 + Math.Round(Convert.ToDecimal(xmlGdczj.GetAttribute("DORTAVO_FY17") == "" ? "0" : xmlGdczj.GetAttribute("DORTAVO_FY17")) * dGcl, 2, MidpointRounding.AwayFromZero);
                        dJe18 = dJe18 + Math.Round(Convert.ToDecimal(xmlGdczj.GetAttribute("DORTAVO_FY18") == "" ? "0" : xmlGdczj.GetAttribute("DORTAVO_FY18")) * dGcl, 2, MidpointRounding.AwayFromZero);
                        dJe19 = dJe19 + Math.Round(Convert.ToDecimal(xmlGdczj.GetAttribute("DORTAVO_FY19") == "" ? "0" : xmlGdczj.GetAttribute("DORTAVO_FY19")) * dGcl, 2, MidpointRounding.AwayFromZero);
                        // Unlike the other amounts, this value is not multiplied by dGcl, so it is
                        // the rounded sum of the raw DORTAVO_FY20 values.
                        dJe20 = dJe20 + Math.Round(Convert.ToDecimal(xmlGdczj.GetAttribute("DORTAVO_FY20") == "" ? "0" : xmlGdczj.GetAttribute("DORTAVO_FY20")), 2, MidpointRounding.AwayFromZero);
                        // i is advanced only at the end of the loop body, so the last-item test
                        // above compares the 1-based position of the current item.
                        i++;
                    }
                    // Every Wzj in the document is read for every printed unit. Row order follows
                    // document order, not SXLX, and a repeated SXLX value prints its row again
                    // with the same totals.
                    XmlNodeList SingGczj = globalCache.doc_temp.SelectNodes("TbPrice/WzjList/Wzj");
                    if (SingGczj != null)
                        foreach (XmlNode xmlWzj in SingGczj)
                        {
                            var Wzj = (XmlElement)xmlWzj;
                            // Entries whose SXLX is exactly "所占比例" are skipped. After that, only
                            // the exact strings "1" to "20" produce a row, and any other value,
                            // including an empty one, produces nothing.
                            if (Wzj.GetAttribute("SXLX") != "所占比例")
                            {
                                if (Wzj.GetAttribute("SXLX") == "1")
                                {
                                    // Each row writes six cells in heading order: the SXLX number,
                                    // WZJ_NAME, FLV under 计算基数, the FTHT rate through ConvertFl
                                    // under 费率, the rounded total through ConvertJE under 金额, and
                                    // the unit's TBJ_XZBZGC_DJ under 备注.
                                    pdfGenerate.AddToCell2("1");
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("WZJ_NAME"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("FLV"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(FTHT_JHKGRQ_ZS.ToString()), 1, 1);
                                    // The totals are already sums of 2-place values, so this
                                    // second Math.Round leaves them unchanged. For example, 3.02 +
                                    // 3.02 stays 6.04.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dJe1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(xmlDwgc.GetAttribute("TBJ_XZBZGC_DJ"));
                                }
                                else if (Wzj.GetAttribute("SXLX") == "2")
                                {
                                    pdfGenerate.AddToCell2("2");
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("WZJ_NAME"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("FLV"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(FTHT_JHKGRQ_RGF.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dJe2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(xmlDwgc.GetAttribute("TBJ_XZBZGC_DJ"));
                                }
                                else if (Wzj.GetAttribute("SXLX") == "3")
                                {
                                    pdfGenerate.AddToCell2("3");
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("WZJ_NAME"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("FLV"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(FTHT_JHKGRQ_CLF.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dJe3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(xmlDwgc.GetAttribute("TBJ_XZBZGC_DJ"));
                                }
                                else if (Wzj.GetAttribute("SXLX") == "4")
                                {
                                    pdfGenerate.AddToCell2("4");
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("WZJ_NAME"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("FLV"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(FTHT_JHKGRQ_JXF.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dJe4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(xmlDwgc.GetAttribute("TBJ_XZBZGC_DJ"));
                                }
                                else if (Wzj.GetAttribute("SXLX") == "5")
                                {
                                    pdfGenerate.AddToCell2("5");
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("WZJ_NAME"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("FLV"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(FTHT_JHKGRQ_QTRGF.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dJe5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(xmlDwgc.GetAttribute("TBJ_XZBZGC_DJ"));
                                }
                                else if (Wzj.GetAttribute("SXLX") == "6")
                                {
                                    pdfGenerate.AddToCell2("6");
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("WZJ_NAME"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("FLV"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(FTHT_JHKGRQ_QTZGF.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dJe6, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(xmlDwgc.GetAttribute("TBJ_XZBZGC_DJ"));
                                }
                                else if (Wzj.GetAttribute("SXLX") == "7")
                                {
                                    pdfGenerate.AddToCell2("7");
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("WZJ_NAME"), 1, 1);
                                    // Row 7 has no rate value from XjWzjList. It writes fixed
                                    // placeholder text into both the 计算基数 and 费率 cells instead of
                                    // FLV and an FTHT value.
                                    pdfGenerate.AddToCell2_Left("填写计算基数", 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl("填写百分比"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dJe7, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(xmlDwgc.GetAttribute("TBJ_XZBZGC_DJ"));
                                }
                                else if (Wzj.GetAttribute("SXLX") == "8")
                                {
                                    pdfGenerate.AddToCell2("8");
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("WZJ_NAME"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("FLV"), 1, 1);
                                    // From row 8 on, the rate values switch from the JHKGRQ group
                                    // to the SGQK group, starting again at the 银卡保证金 value.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(FTHT_SGQK_ZS.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dJe8, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(xmlDwgc.GetAttribute("TBJ_XZBZGC_DJ"));
                                }
                                else if (Wzj.GetAttribute("SXLX") == "9")
                                {
                                    pdfGenerate.AddToCell2("9");
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("WZJ_NAME"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("FLV"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(FTHT_SGQK_RGF.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dJe9, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(xmlDwgc.GetAttribute("TBJ_XZBZGC_DJ"));
                                }
                                else if (Wzj.GetAttribute("SXLX") == "10")
                                {
                                    pdfGenerate.AddToCell2("10");
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("WZJ_NAME"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("FLV"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(FTHT_SGQK_CLF.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dJe10, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(xmlDwgc.GetAttribute("TBJ_XZBZGC_DJ"));
                                }
                                else if (Wzj.GetAttribute("SXLX") == "11")
                                {
                                    pdfGenerate.AddToCell2("11");
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("WZJ_NAME"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("FLV"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(FTHT_SGQK_JXF.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dJe11, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(xmlDwgc.GetAttribute("TBJ_XZBZGC_DJ"));
                                }
                                else if (Wzj.GetAttribute("SXLX") == "12")
                                {
                                    pdfGenerate.AddToCell2("12");
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("WZJ_NAME"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("FLV"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(FTHT_SGQK_QTRGF.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dJe12, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(xmlDwgc.GetAttribute("TBJ_XZBZGC_DJ"));
                                }
                                else if (Wzj.GetAttribute("SXLX") == "13")
                                {
                                    pdfGenerate.AddToCell2("13");
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("WZJ_NAME"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("FLV"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(FTHT_SGQK_QTZGF.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dJe13, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(xmlDwgc.GetAttribute("TBJ_XZBZGC_DJ"));
                                }
                                else if (Wzj.GetAttribute("SXLX") == "14")
                                {
                                    pdfGenerate.AddToCell2("14");
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("WZJ_NAME"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("FLV"), 1, 1);
                                    // Rows 14 to 19 take their rates from the MYQK group. Their
                                    // amounts come from the DORTAVO_FY14 to DORTAVO_FY19 sums
                                    // rather than from MYQK attributes, which feed dJe11 to dJe13.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(FTHT_MYQK_ZS.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dJe14, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(xmlDwgc.GetAttribute("TBJ_XZBZGC_DJ"));
                                }
                                else if (Wzj.GetAttribute("SXLX") == "15")
                                {
                                    pdfGenerate.AddToCell2("15");
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("WZJ_NAME"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("FLV"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(FTHT_MYQK_RGF.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dJe15, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(xmlDwgc.GetAttribute("TBJ_XZBZGC_DJ"));
                                }
                                else if (Wzj.GetAttribute("SXLX") == "16")
                                {
                                    pdfGenerate.AddToCell2("16");
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("WZJ_NAME"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("FLV"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(FTHT_MYQK_CLF.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dJe16, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(xmlDwgc.GetAttribute("TBJ_XZBZGC_DJ"));
                                }
                                else if (Wzj.GetAttribute("SXLX") == "17")
                                {
                                    // The name is stored before the row is written, so that a
                                    // later SXLX "20" row in the same or a following unit or call
                                    // can repeat it.
                                    LeadingCode = Wzj.GetAttribute("WZJ_NAME").ToString();
                                    pdfGenerate.AddToCell2("17");
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("WZJ_NAME"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("FLV"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(FTHT_MYQK_JXF.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dJe17, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(xmlDwgc.GetAttribute("TBJ_XZBZGC_DJ"));
                                }
                                else if (Wzj.GetAttribute("SXLX") == "18")
                                {
                                    MiddleCode = Wzj.GetAttribute("WZJ_NAME").ToString();
                                    pdfGenerate.AddToCell2("18");
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("WZJ_NAME"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("FLV"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(FTHT_MYQK_QTRGF.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dJe18, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(xmlDwgc.GetAttribute("TBJ_XZBZGC_DJ"));
                                }
                                else if (Wzj.GetAttribute("SXLX") == "19")
                                {
                                    TrailingCode = Wzj.GetAttribute("WZJ_NAME").ToString();
                                    pdfGenerate.AddToCell2("19");
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("WZJ_NAME"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(Wzj.GetAttribute("FLV"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(FTHT_MYQK_QTZGF.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dJe19, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(xmlDwgc.GetAttribute("TBJ_XZBZGC_DJ"));
                                }
                                else if (Wzj.GetAttribute("SXLX") == "20")
                                {
                                    // Row 20 writes five cells rather than six. Its first call
                                    // passes (1, 2), like the header-block calls, and no separate
                                    // SXLX number cell is written.
                                    pdfGenerate.AddToCell2("防汛物资管理方案", 1, 2);
                                    // The three static names are joined with CRLF into a
                                    // three-line cell. If row 20 is reached before any 17, 18 or
                                    // 19 row has ever run, the null fields concatenate as empty
                                    // lines. Otherwise it shows whatever names were stored last,
                                    // even from an earlier unit or call.
                                    pdfGenerate.AddToCell2_Left(LeadingCode + "\r\n" + MiddleCode + "\r\n" + TrailingCode, 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl("填写百分比"), 1, 1);
                                    // dJe20 is the rounded sum of raw DORTAVO_FY20 values, not
                                    // scaled by quantity. For example, values of 10.004 and 5.006
                                    // round to 10.00 and 5.01, giving 15.01.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dJe20, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(xmlDwgc.GetAttribute("TBJ_XZBZGC_DJ"));
                                }
                            }
                        }
                }
            }
            // tableHead is added to the section once, after every unit has been processed. It is
            // added even when no unit was printed.
            pdfGenerate.AddInSection(tableHead, sectionContent);
            // The section is closed off with a new page through NewSectionPage. This must come
            // after the table is added, so that the table lands in this section.
            pdfGenerate.NewSectionPage(sectionContent);
        }
        /// <summary>
        /// Writes the six column headings at font size 9, in the order that each data row fills its
        /// cells. It is called once per printed unit, between the header block and the fee rows,
        /// and the helper is passed in as o.
        /// </summary>
        private static void PDF_DORTAVO(PDFGenerate o)
        {
            o.SetFont("宋体", 9);
            o.AddToCell2(@"序号");
            o.AddToCell2(@"费用名称");
            o.AddToCell2(@"计算基数");
            o.AddToCell2(@"费率（%）");
            o.AddToCell2(@"金额（元）");
            o.AddToCell2(@"备注");
        }
    }
}
