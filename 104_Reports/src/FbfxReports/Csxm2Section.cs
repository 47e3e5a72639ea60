/*
 * Adds a section under globalCache.chap listing the LISTDETAILNAME elements marked ISEND='0' under
 * MATERIALLIST. The five-column table holds sequence number, NAME, TZ, UNIT and COUNT. It follows
 * the same steps as the material list section: title, 标段 line, header from CreateTable1, rows from
 * the recursive ReadXmlNode, then the table and NewSectionPage. COUNT is parsed as a double,
 * rounded to three places and passed through PDFGenerate.ConvertJE before it goes in a
 * right-aligned cell.
 */
using System;
using Alvorio;
using System.Xml;
using System.Xml.XPath;
using ElvaLio;

using iTextSharp.text;
using iTextSharp.text.pdf;
 
using Alvorio.ZTB.Core; 

namespace FbfxReports
{
    public class Csxm2Section
    {
        static PdfPTable CreateTable1(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(PDFGenerate.BaseFont_SIMHEI, 9, Font.BOLD);
            // Relative widths 1:4:4:2:2 over five columns, and HeaderRows = 1 repeats the header
            // row when the table breaks across pages.
            float[] widths = new float[5] { 1f, 4f, 4f, 2f, 2f};
            PdfPTable datatable = pdfGenerate.CreatePDFTable(5, widths);
            datatable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("规格型号");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量"); 
            return datatable;
        }

        public static void WriteCsxm2(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section sec = pdfGenerate.CreateSection("|编制投标价格所需工程量清单|", 1, globalCache.chap);

            pdfGenerate.SetFont(PDFGenerate.BaseFont_SIMHEI, 18, Font.BOLD); 
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "编制投标价格所需工程量清单"), sec);

            pdfGenerate.SetFont(PDFGenerate.BaseFont_SIMHEI, 9);
            //添加标段
            Phrase phProject = pdfGenerate.CreatePhrase("标段：");
            Chunk chProject = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phProject, chProject), sec);

            PdfPTable datatable = CreateTable1(pdfGenerate);

            pdfGenerate.SetFont(PDFGenerate.BaseFont_SIMHEI, 9);

            // A missing MATERIALLIST gives null here, and ReadXmlNode then throws on SelectNodes.
            XmlNode xmlNode = globalCache.ReadNode_Temp("//MATERIALLIST");
            System.Collections.ArrayList xmlNodes = new System.Collections.ArrayList(); 
            ReadXmlNode(xmlNodes, xmlNode);

            int iXh = 1;
            XmlNode xXmlNode = null;

            // Rows follow ReadXmlNode's order: for MATERIALLIST > A(ISEND='0') > B(ISEND='0'), B
            // is added while recursing into A, before A itself, so B is row 1 and A is row 2.
            foreach (XmlNode xmlNode1 in xmlNodes )
            { 
                XmlNode xNode1 = null;
                if (xmlNode1.ParentNode != null && xmlNode1.ParentNode.Name == "LISTDETAILNAME")
                {
                    if (xmlNode1.ParentNode.ParentNode != null && xmlNode1.ParentNode.ParentNode.Name=="LISTDETAILNAME")
                        xNode1 = xmlNode1.ParentNode.ParentNode;
                    else
                        xNode1 = xmlNode1.ParentNode;
                }
                else
                {
                    xNode1 = null;
                }
                if (xXmlNode != xNode1)
                {
                    xXmlNode = xNode1;
                }

                XmlElement xmlElem = (XmlElement)xmlNode1;
                pdfGenerate.AddToCell2(iXh++.ToString());
                pdfGenerate.AddToCell2_Left(xmlElem.GetAttribute("NAME"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElem.GetAttribute("TZ"), 1, 1);

                pdfGenerate.AddToCell2(xmlElem.GetAttribute("UNIT"));
                // A missing or empty COUNT becomes 0; any other text is parsed with the current
                // culture and throws FormatException if it is not a number.
                double iTemp = Convert.ToDouble(xmlElem.GetAttribute("COUNT") == "" ? "0" : xmlElem.GetAttribute("COUNT"));
                // Rounding keeps three decimals with halves away from zero, so 1.23456 becomes
                // 1.235, and ToString formats the result with the current culture.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(iTemp, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            }
            pdfGenerate.AddInSection(datatable, sec);
            pdfGenerate.NewSectionPage(sec);
        }



        /// <summary>
        /// Elements whose ISEND is absent or any value other than '0' are never listed, but the
        /// recursion still walks through them, so ISEND='0' nodes beneath them are found.
        /// </summary>
        private static void ReadXmlNode(System.Collections.ArrayList xmlNodes, XmlNode parentXmlNode)
        {
            XmlNodeList listNodes = parentXmlNode.SelectNodes("LISTDETAILNAME");
            foreach (XmlNode tempXmlNode in listNodes)
            {
                ReadXmlNode(xmlNodes, tempXmlNode);
            }

            // This searches only the direct children for ISEND='0' nodes; the recursion above
            // covers the deeper levels, so each node is added once.
            XmlNodeList endNodes = parentXmlNode.SelectNodes("LISTDETAILNAME[@ISEND='0']");
            foreach (XmlNode tempXmlNode in endNodes)
            { 
                xmlNodes.Add(tempXmlNode);
            }
        }
    }
}
