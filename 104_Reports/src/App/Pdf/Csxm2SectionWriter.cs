/*
 * Builds the basic bid-data section: a bold title, a line naming the tender section with its
 * number in parentheses, and a nine-column table with one row per child of TABLE/TPXM2_20 in the
 * temporary document, closed by a total row. getTable writes the header first. Each body row must
 * then push exactly nine cells through pdfGenerate in column order. The total sums TBMONEY over
 * all rows, but a row flagged IsPinBiao "1" is counted only when the temporary document has no
 * SUMBJB node with BPFlag -1.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;

namespace App.Pdf
{
    public class Csxm2SectionWriter
    {
        public static void WriteCsxm2(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section pSection = pdfGenerate.CreateSection("评标基本数据信息表", 1, globalCache.chap);

            pdfGenerate.SetFont("仿宋_GB2312", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "评标基本数据信息表"), pSection);

            pdfGenerate.SetFont("仿宋_GB2312", 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase("投标工程标段： ");
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), pSection);

            PdfPTable pdfpTable = getTable(pdfGenerate);

            decimal decBBPrice;
            decBBPrice = 0;


            // Child order gives the row order, while the serial column comes from the Number
            // attribute rather than the position.
            XmlNode xmlnode = globalCache.doc_temp.SelectSingleNode("TABLE/TPXM2_20");
            foreach (XmlNode xmlnode_user in xmlnode.ChildNodes)
            {
                XmlElement xmlelement = (XmlElement)xmlnode_user;

                // The code column shows the UserGUID attribute.
                pdfGenerate.AddToCell2(xmlelement.GetAttribute("Number"));
                pdfGenerate.AddToCell2(xmlelement.GetAttribute("UserGUID"));
                pdfGenerate.AddToCell2_Left(xmlelement.GetAttribute("TPRMC"), 1, 1);
                pdfGenerate.AddToCell2(""); //法定代表人
                // BPQONE goes through ConvertFl and TBMONEY through ConvertJE as raw text, so
                // unlike the total they are not rounded here.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlelement.GetAttribute("BPQONE")), 1, 1);

                if (xmlelement.GetAttribute("IsPinBiao").ToString() == "1")
                {
                    // This lookup does not depend on the current row, so its result is the same on
                    // every pass. For example, with bids of 100 (IsPinBiao 1) and 200 (IsPinBiao
                    // 0), the total is 300 without that node and 200 with it.
                    XmlNode xmlNode = globalCache.ReadNode_Temp("TABLE/SUMBJB[@BPFlag=-1]");
                    if (xmlNode == null)
                    {
                        // An empty TBMONEY adds 0, while non-numeric text makes Convert.ToDecimal
                        // throw.
                        decBBPrice += Convert.ToDecimal(xmlelement.GetAttribute("TBMONEY") == "" ? "0" : xmlelement.GetAttribute("TBMONEY"));
                    }
                }
                else
                {
                    decBBPrice += Convert.ToDecimal(xmlelement.GetAttribute("TBMONEY") == "" ? "0" : xmlelement.GetAttribute("TBMONEY"));
                }

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("TBMONEY")), 1, 1);

                pdfGenerate.AddToCell2(""); //内容预料
                pdfGenerate.AddToCell2(""); //等级调整
                pdfGenerate.AddToCell2_Left(xmlelement.GetAttribute("Note"), 1, 1);
            }
            // The label spans five columns, so the label, the total and three blanks fill nine
            // cells and the total sits under the 报价二 column.
            pdfGenerate.AddToCell2("合计：", 1, 5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decBBPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(pdfpTable, pSection);
            pdfGenerate.NewSectionPage(pSection);
        }

        private static PdfPTable getTable(PDFGenerate o)
        {
            o.SetFont("仿宋_GB2312", 9);
            // Nine relative widths, with the bidder-name column the widest at four parts.
            float[] widths = { 1, 2, 4f, 2, 2, 2, 2, 2, 2 };
            PdfPTable pdfpTable = o.CreatePDFTable(9, widths);
            pdfpTable.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("代码");
            o.AddToCell2("投标人");
            o.AddToCell2("法定代表人");
            o.AddToCell2("报价一");
            o.AddToCell2("报价二(元)");
            o.AddToCell2("内容预料");
            o.AddToCell2("等级调整");
            o.AddToCell2("备注");

            return pdfpTable;
        }

    }
}
