/*
 * Writes the 计日工材料 section of a PDF report from the fixed TJRG/TyGJZG_RGF node. It adds the titled
 * section and project name, then builds the six-column table. It walks three levels of XML:
 * children with ElementType "0", their List nodes with ElementType "计日工材料", and every element
 * under those, writing one row for each. A running total of W8 is added as a closing row before
 * the table joins the section and a new page starts.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using GALVEVAN.Common;
using Reports.Pdf;
using PdfWriterDialog2;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.Framework;
using System.Management;

namespace Reports.Pdf
{
    /// <summary>
    /// 计日工材料
    /// </summary>
    public class JrgclReport30
    {
        private static PdfPTable initTableHeader(PDFGenerate o)
        {
            o.SetFont("Microsoft YaHei UI", 9f, 1);
            float[] x = new float[6] { 2f, 5f, 2f, 2f, 2f, 2f };
            PdfPTable y = o.CreatePDFTable(6, x);
            y.HeaderRows = 1;
            o.AddToCell2("编号");
            o.AddToCell2("材料名称");
            o.AddToCell2("单位");
            o.AddToCell2("数量");
            o.AddToCell2("预算单价(元)");
            o.AddToCell2("预算金额(元)");
            return y;
        }


        /// <summary>
        /// 导出
        /// </summary>
        public static void WriteJrgcl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section o = pdfGenerate.CreateSection("三、计日工材料", 1, globalCache.chap);
            pdfGenerate.SetFont("Microsoft YaHei UI", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "三、计日工材料"), o);
            pdfGenerate.SetFont("Microsoft YaHei UI", 9f);
            Phrase s = pdfGenerate.CreatePhrase("建设项目名称： ");
            Chunk x = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(s, x), o);
            PdfPTable y = initTableHeader(pdfGenerate);
            pdfGenerate.SetFont("Microsoft YaHei UI", 9f);
            // The node must exist, because reading ChildNodes from null throws.
            XmlNode item = globalCache.doc_temp.SelectSingleNode("TJRG/TyGJZG_RGF");
            decimal num = 0m;
            foreach (XmlNode childNode in item.ChildNodes)
            {
                XmlElement node = (XmlElement)childNode;
                // Each top-level child is cast to XmlElement, so every child of the node is
                // expected to be an element.
                if (node.GetAttribute("ElementType") == "0")
                {
                    foreach (XmlElement childNode2 in childNode.SelectNodes("List"))
                    {
                        if (childNode2.GetAttribute("ElementType") == "计日工材料")
                        {
                            // The XmlElement loop variable casts each child, so only element
                            // children are expected here. Each one yields a row with RGF in the
                            // number column and workDayQTY, HeSuanAmount and W8 in the last three
                            // columns.
                            foreach (XmlElement childNode3 in childNode2.ChildNodes)
                            {
                                pdfGenerate.AddToCell2(childNode3.GetAttribute("RGF"));
                                pdfGenerate.AddToCell2_Left(childNode3.GetAttribute("CommonName"), 1, 1);
                                pdfGenerate.AddToCell2(childNode3.GetAttribute("UnitName"));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childNode3.GetAttribute("workDayQTY")));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childNode3.GetAttribute("HeSuanAmount")));
                                // The total sums W8, the same value shown in the amount column,
                                // with an empty value treated as 0. Non-numeric text makes
                                // decimal.Parse throw.
                                num += decimal.Parse((childNode3.GetAttribute("W8") == "") ? "0" : childNode3.GetAttribute("W8"));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childNode3.GetAttribute("W8")));
                            }
                        }
                    }
                }
            }
            // Five columns for the label plus one for the rounded total fill the six-column row. A
            // sum of 7.005 prints as 7.01 because midpoints round away from zero.
            pdfGenerate.AddToCell2("合价", 1, 5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddInSection(y, o);
            pdfGenerate.NewSectionPage(o);
        }
    }
}
