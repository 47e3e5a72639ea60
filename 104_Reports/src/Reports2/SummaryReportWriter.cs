/*
 * Builds one PDF chapter with a five-column fee table, read from /Root/QtGroup in globalCache's
 * temporary XML, and ends it with a rounded grand total. WriteQtxm writes the heading and the
 * strDwgcMC/strDwgcBH line, then calls WriteTableQTXM for the table and its header row. It then
 * walks the group's children, writing one five-cell row per recognised element through pdfGenerate
 * in call order. Amounts from top-level fee rows and from FeeGroup children are summed into a
 * decimal, while rows nested under BdTjtzFee are shown but not summed. The total row closes the
 * table before it is added to the section.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace Reports2
{
    public class SummaryReportWriter
    {
        //渲染标书前同信明细表
        private static PdfPTable WriteTableQTXM(PDFGenerate o)
        {
            o.SetFont(ZBCommon.song, 9);

            // Relative widths summing to 12; the name column takes 4 of them and the remark column
            // takes 3.
            float[] colWidth = new float[] { 1, 4, 2, 2, 3 };
            PdfPTable table = o.CreatePDFTable(5, colWidth);

            // The single header row repeats at the top of each page the table runs onto.
            table.HeaderRows = 1;

            // Exactly five header cells, one per column, so the first data row starts on a fresh
            // row.
            o.AddToCell2("序号");
            o.AddToCell2("名称");
            o.AddToCell2("金额");
            o.AddToCell2("收费编码");
            o.AddToCell2("备注");

            return table;
        }

        //创建标书前同信明细表章节
        public static void WriteQtxm(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section intro = pdfGenerate.CreateSection("标书前同信明细表", 1, globalCache.chap);
            pdfGenerate.SetFont(ZBCommon.song, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "标书前同信明细表"), intro);

            pdfGenerate.SetFont(ZBCommon.song, 9);
            Phrase phrase = pdfGenerate.CreatePhrase("(单位盖章)");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), intro);

            // This call must come before the loop, which relies on the header row already filling
            // the first five cells.
            PdfPTable table = WriteTableQTXM(pdfGenerate);

            // Running total kept as a decimal, so sums such as 0.1 + 0.2 come out as exactly 0.3.
            decimal qttotal = 0;

            // Enumerating an XmlNode walks its child nodes, and each child is cast to XmlElement,
            // so all of them must be elements. Names not matched by a branch below add no row and
            // nothing to the total.
            XmlNode nodes_Qt = globalCache.ReadNode_Temp("/Root/QtGroup");
            foreach (XmlNode node in nodes_Qt)
            {
                XmlElement ele_Qt = (XmlElement)node;
                if (ele_Qt.LocalName == "SectionFee")
                {
                    // Row layout: number, the literal element name as the label, the amount, an
                    // empty code cell, and the remark, giving five cells.
                    pdfGenerate.AddToCell2(ele_Qt.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left("SectionFee", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele_Qt.GetAttribute("je")), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(ele_Qt.GetAttribute("备注"), 1, 1);

                    // Only an empty je counts as 0. Any other text must parse as a decimal under
                    // the current culture, or Convert.ToDecimal throws FormatException.
                    decimal je1 = Convert.ToDecimal(ele_Qt.GetAttribute("je") == "" ? "0" : ele_Qt.GetAttribute("je"));
                    qttotal += je1;
                }
                else if (ele_Qt.LocalName == "BdTjtzFee")
                {
                    pdfGenerate.AddToCell2(ele_Qt.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left("BdTjtzFee", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele_Qt.GetAttribute("je")), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(ele_Qt.GetAttribute("备注"), 1, 1);
                    decimal je1 = Convert.ToDecimal(ele_Qt.GetAttribute("je") == "" ? "0" : ele_Qt.GetAttribute("je"));
                    qttotal += je1;

                    // Nested rows are written directly after their parent row. None of their
                    // amounts reach qttotal, so only the parent's je is counted.
                    foreach (XmlNode node1 in ele_Qt.ChildNodes)
                    {
                        XmlElement ele_tjtz = (XmlElement)node1;
                        if (ele_tjtz.LocalName == "TjtzSectionFee")
                        {
                            pdfGenerate.AddToCell2(ele_tjtz.GetAttribute("序号"));
                            pdfGenerate.AddToCell2_Left("TjtzSectionFee", 1, 1);
                            // TjtzSectionFee and TjtzTypeFee rows leave the amount cell empty;
                            // only TjtzSectionGroupFee shows an amount.
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2_Left(ele_tjtz.GetAttribute("备注"), 1, 1);
                        }
                        else if (ele_tjtz.LocalName == "TjtzSectionGroupFee")
                        {
                            pdfGenerate.AddToCell2(ele_tjtz.GetAttribute("序号"));
                            pdfGenerate.AddToCell2_Left("TjtzSectionGroupFee", 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele_tjtz.GetAttribute("je")), 1, 1);
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2_Left(ele_tjtz.GetAttribute("备注"), 1, 1);
                        }
                        else if (ele_tjtz.LocalName == "TjtzTypeFee")
                        {
                            pdfGenerate.AddToCell2(ele_tjtz.GetAttribute("序号"));
                            pdfGenerate.AddToCell2_Left("TjtzTypeFee", 1, 1);
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2_Left(ele_tjtz.GetAttribute("备注"), 1, 1);
                        }
                    }
                }
                else if (ele_Qt.LocalName == "FbFee")
                {
                    // FbFee, and SectionGroupFee below, are handled exactly like SectionFee, both
                    // for the row and for the total.
                    pdfGenerate.AddToCell2(ele_Qt.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left("FbFee", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele_Qt.GetAttribute("je")), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(ele_Qt.GetAttribute("备注"), 1, 1);
                    decimal je1 = Convert.ToDecimal(ele_Qt.GetAttribute("je") == "" ? "0" : ele_Qt.GetAttribute("je"));
                    qttotal += je1;
                }
                else if (ele_Qt.LocalName == "SectionGroupFee")
                {
                    pdfGenerate.AddToCell2(ele_Qt.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left("SectionGroupFee", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele_Qt.GetAttribute("je")), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(ele_Qt.GetAttribute("备注"), 1, 1);
                    decimal je1 = Convert.ToDecimal(ele_Qt.GetAttribute("je") == "" ? "0" : ele_Qt.GetAttribute("je"));
                    qttotal += je1;
                }
                else if (ele_Qt.LocalName == "FeeGroup")
                {
                    // The group gets no row of its own. Each child becomes a row labelled by its
                    // fbmc attribute, and the child's je is added to the total.
                    foreach (XmlNode nodeFee in ele_Qt.ChildNodes)
                    {
                        XmlElement ele_Fee = (XmlElement)nodeFee;
                        pdfGenerate.AddToCell2(ele_Fee.GetAttribute("序号"));
                        pdfGenerate.AddToCell2_Left(ele_Fee.GetAttribute("fbmc"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele_Fee.GetAttribute("je")), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(ele_Fee.GetAttribute("备注"), 1, 1);
                        decimal je1 = Convert.ToDecimal(ele_Fee.GetAttribute("je") == "" ? "0" : ele_Fee.GetAttribute("je"));
                        qttotal += je1;
                    }
                }
            }

            // The label spans two columns, followed by amount, code and remark cells, so 2 + 1 + 1
            // + 1 = 5.
            pdfGenerate.AddToCell2("总计", 1, 2);
            // Rounds half away from zero to two places: 10 + 0.125 = 10.125 is shown as 10.13,
            // where MidpointRounding.ToEven would give 10.12.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qttotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            // The table is attached only once it holds every row, including the total.
            pdfGenerate.AddInSection(table, intro);
            pdfGenerate.NewSectionPage(intro);
        }
    }
}
