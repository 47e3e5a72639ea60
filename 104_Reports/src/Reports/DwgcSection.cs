/*
 * Adds a section under globalCache.chap titled 单位工程与单位CA证书, with a 标段 line and a three-column
 * table of XH, PROJECTNAME and CACODE. One row is written for every AQTB_CAList element anywhere
 * in globalCache.doc_temp, in document order. The table is then added to the section, followed by
 * NewSectionPage.
 */
using Alvorio;
using System.Xml;
using System.Xml.XPath;
using ElvaLio;
 
using iTextSharp.text;
using iTextSharp.text.pdf;
 
using Alvorio.ZTB.Core; 

namespace Reports
{
    /// <summary>
    /// 单位工程与单位CA证书
    /// </summary>
    public class DwgcSection
    {
        static PdfPTable CreateTable1(PDFGenerate pdfGenerate)
        {
            // Relative widths 1:5:2. The bold font is set after the table is created but before
            // the header cells, so the header text is bold.
            float[] widths = new float[3] { 1f, 5f, 2f };
            PdfPTable datatable = pdfGenerate.CreatePDFTable(3, widths);
            datatable.HeaderRows = 1;
            pdfGenerate.SetFont(PDFGenerate.BaseFont_SIMHEI, 9, Font.BOLD);
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程名称");
            pdfGenerate.AddToCell2("企业CA证书号");
            return datatable;
        }

        public static void WriteDWGC(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section sec = pdfGenerate.CreateSection("|单位工程与单位CA证书|", 1, globalCache.chap);
            pdfGenerate.SetFont(PDFGenerate.BaseFont_SIMHEI, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "单位工程与单位CA证书"), sec);

            pdfGenerate.SetFont(PDFGenerate.BaseFont_SIMHEI, 9 ); 
            //添加标段
            Phrase phProject = pdfGenerate.CreatePhrase("标段：");
            Chunk chProject = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phProject, chProject), sec);

            PdfPTable datatable = CreateTable1(pdfGenerate); 
            pdfGenerate.SetFont(PDFGenerate.BaseFont_SIMHEI, 9);
            // With no matching elements the list is empty, and the table has only its header row.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("//AQTB_CAList");
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                XmlElement xmlElem = (XmlElement)xmlNode;
                 
                // The sequence cell shows XH as stored rather than a counter, so gaps or repeats
                // in XH appear as they are, and a missing XH prints an empty cell.
                pdfGenerate.AddToCell2(xmlElem.GetAttribute("XH"));
                pdfGenerate.AddToCell2_Left(xmlElem.GetAttribute("PROJECTNAME"), 1, 1);
                // The certificate number is shown as stored and is right-aligned.
                pdfGenerate.AddToCell2_Right(xmlElem.GetAttribute("CACODE"), 1, 1);
           }
            pdfGenerate.AddInSection(datatable, sec); 
            pdfGenerate.NewSectionPage(sec);
 
        }
    }
}
