/*
 * Writes a section listing the items of a dust pollution prevention fee. It writes a title and the
 * project name and code, then a seven-column table filled from the XML under Dwgcxx/Csxm/ZjCs in
 * globalCache.doc_temp. A child of ZjCs may add a category row. Each child of that child adds a
 * detail row, and its Hj value is summed into a total row at the end. The table is attached to the
 * section only after all rows are in, and a new page follows.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace TB
{
    class tYCFZ_New
    {


        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9f);
            float[] widths = new float[] { 2f, 4f, 2f, 2f, 2f, 2f ,2f};
            PdfPTable pdfTable = pdfGenerate.CreatePDFTable(7, widths);
            pdfTable.HeaderRows = 1;  
            pdfGenerate.AddToCell2("编码");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("单价");
            pdfGenerate.AddToCell2("合价");
            pdfGenerate.AddToCell2("备注");

            return pdfTable;
        }



        public static void WriteYcfz(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {

            Section section = pdfGenerate.CreateSection("扬尘污染防治措施增加费计取明细表", 1, globalCache.chap);

            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "扬尘污染防治措施增加费计取明细表"), section);
            pdfGenerate.SetFont("宋体", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            PdfPTable pdfTable = TableHeader(pdfGenerate);



            // If this path is absent, SelectSingleNode returns null and the loop below throws.
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("Dwgcxx/Csxm/ZjCs");

            decimal hj = 0;
            foreach (XmlNode csmlNode in xmlNode.ChildNodes)
            {

                // The casts here and below assume every child is an element. A comment or text
                // node would throw InvalidCastException.
                XmlElement csmlxmlElement = (XmlElement)csmlNode;
                // Only Xmlb values 1.3 through 1.8 produce a category row. The nested children are
                // listed whatever the Xmlb is.
                if (csmlxmlElement.GetAttribute("Xmlb") == "1.3"
                    || csmlxmlElement.GetAttribute("Xmlb") == "1.4"
                    || csmlxmlElement.GetAttribute("Xmlb") == "1.5"
                    || csmlxmlElement.GetAttribute("Xmlb") == "1.6"
                    || csmlxmlElement.GetAttribute("Xmlb") == "1.7" || csmlxmlElement.GetAttribute("Xmlb") == "1.8")
                {
                    // Substring(2) drops the leading "1.", so "1.5" is shown as "5".
                    pdfGenerate.AddToCell2(csmlxmlElement.GetAttribute("Xmlb").Substring(2));
                    pdfGenerate.AddToCell2_Left(csmlxmlElement.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2("项");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // The category amount comes from Solsatia and is not added to the total.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(csmlxmlElement.GetAttribute("Solsatia")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }

                foreach (XmlNode xmlNode2 in csmlNode.ChildNodes)
                {
                    XmlElement xmlElement2 = (XmlElement)xmlNode2;

                    // An empty Hj counts as 0, so Hj values "12.5", "" and "3" sum to 15.5. A
                    // non-numeric Hj makes Convert.ToDecimal throw.
                    hj += Convert.ToDecimal((xmlElement2.GetAttribute("Hj") == "" ? "0" : xmlElement2.GetAttribute("Hj")));

                    pdfGenerate.AddToCell2(xmlElement2.GetAttribute("Bm"));
                    pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2(xmlElement2.GetAttribute("Dw"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("Sl")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("Dj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("Hj")), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("Bz"), 1, 1);
                }
            }

            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The total is rounded to two places with halves going away from zero, so 10.005
            // becomes 10.01. The result is then formatted through ConvertJE.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(pdfTable, section);

            pdfGenerate.NewSectionPage(section);
        }


    }
}
