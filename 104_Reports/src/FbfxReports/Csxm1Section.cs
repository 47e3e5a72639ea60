/*
 * Adds a section under globalCache.chap with a centred title, a 标段 line built as
 * strDwgcMC(strDwgcBH), and a two-column table of sequence number and NAME. The rows are the
 * LISTDETAILNAME elements marked ISEND='1' anywhere under MATERIALLIST. The recursive ReadXmlNode
 * gathers them into a list, and they are numbered from 1 in that order. The table goes into the
 * section only after all rows are added, and NewSectionPage follows it.
 */
using Alvorio;
using System.Xml;
using System.Xml.XPath;
using ElvaLio;

using iTextSharp.text;
using iTextSharp.text.pdf;
 
using Alvorio.ZTB.Core; 

namespace FbfxReports
{
    /// <summary>
    /// 投标总价材料清单
    /// </summary>
    public class Csxm1Section
    {
        static PdfPTable CreateTable1(PDFGenerate pdfGenerate)
        {
            // Bold 9-point is set before the header cells, and the caller switches back to regular
            // 9 for the body.
            pdfGenerate.SetFont(PDFGenerate.BaseFont_SIMHEI, 9, Font.BOLD);
            // Column widths are relative, giving a 1:6 split.
            float[] widths = new float[2] { 1f, 6f };
            PdfPTable datatable = pdfGenerate.CreatePDFTable(2, widths);
            // HeaderRows = 1 makes iTextSharp repeat the header row on each page the table spans.
            datatable.HeaderRows = 1;
            // No table is passed to AddToCell2, so these cells are placed by pdfGenerate's own
            // state; keep them right after CreatePDFTable.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("编制说明");
            return datatable;
        }
        /// <summary>
        /// 向PDF中写入投标总价材料清单
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteCsxm1(PDFGenerate pdfGenerate,  GlobalCache globalCache)
        {
            Section sec = pdfGenerate.CreateSection("|投标总价材料清单|", 1, globalCache.chap);

            pdfGenerate.SetFont(PDFGenerate.BaseFont_SIMHEI, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "投标总价材料清单"), sec);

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
            // Deeper end nodes come first: for MATERIALLIST > A > B(ISEND='1') with C(ISEND='1')
            // beside A, B is row 1 and C is row 2.
            ReadXmlNode(xmlNodes, xmlNode);

            int iXh = 1;
            XmlNode xXmlNode = null;
            foreach (XmlNode xmlNode1 in xmlNodes)
            {
                XmlNode xNode1 = null;
                if (xmlNode1.ParentNode != null && xmlNode1.ParentNode.Name == "LISTDETAILNAME")
                {
                    if (xmlNode1.ParentNode.ParentNode != null && xmlNode1.ParentNode.ParentNode.Name == "LISTDETAILNAME")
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
                    xXmlNode =  xNode1;
                }

                XmlElement xmlElem = (XmlElement)xmlNode1;
                // Post-increment numbers the rows 1, 2, 3 in list order, whatever each node's
                // depth.
                pdfGenerate.AddToCell2(iXh++.ToString());
                pdfGenerate.AddToCell2_Left(xmlElem.GetAttribute("NAME"), 1, 1);


            }
            pdfGenerate.AddInSection(datatable, sec);
            pdfGenerate.NewSectionPage(sec);
        }


        /// <summary>
        /// Recursion goes into every LISTDETAILNAME child, ISEND='1' ones too, so an end node's own
        /// end children are listed before it.
        /// </summary>
        private static void ReadXmlNode(System.Collections.ArrayList xmlNodes, XmlNode parentXmlNode)
        {
            XmlNodeList listNodes = parentXmlNode.SelectNodes("LISTDETAILNAME");
            foreach (XmlNode tempXmlNode in listNodes)
            {
                ReadXmlNode(xmlNodes, tempXmlNode);
            }

            // This searches only the direct children, so each ISEND='1' node is added once, by
            // its parent.
            XmlNodeList endNodes = parentXmlNode.SelectNodes("LISTDETAILNAME[@ISEND='1']");
            foreach (XmlNode tempXmlNode in endNodes)
            {
                xmlNodes.Add(tempXmlNode);
            }
        } 
    }
}
