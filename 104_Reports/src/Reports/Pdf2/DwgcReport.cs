/*
 * Renders one PDF section from the cached temp XML: a title, a name line, and a four-column table
 * built from BD_GLORG elements whose OBJECT_NAME is 'EVA_RESULT_QB'. WriteDWGC opens the section
 * and calls CreateDWGCTable for the header row. It then makes five passes over the same node list,
 * each picking fixed OBJECT_CODE values, so rows come out in a set order whatever their order in
 * the XML. One counter numbers rows across all passes, and a new page ends the section.
 */
using System;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;

using Alvorio.ZTB.Core;
using PdfWriterDialog2;
using Alvorio.ZTB.Core.DatabaseAccess;
using System.Xml;

namespace Reports.Pdf2
{
    public class DwgcReport
    {
        /// <summary>
        /// The header cells, like the body cells in WriteDWGC, are written through pdfGenerate with
        /// no table argument, which is why this runs before any row is added.
        /// </summary>
        private static PdfPTable CreateDWGCTable(PDFGenerate pdfGenerate)
        {
            float[] columWidths1 = new float[] { 1, 2, 3, 2};
            PdfPTable pdft = pdfGenerate.CreatePDFTable(4, columWidths1);
            // HeaderRows = 1 marks the first row as a header that iTextSharp repeats when the
            // table breaks across pages.
            pdft.HeaderRows = 1;
            pdfGenerate.SetFont(settings.GetConfigProperty("fonttype"), 9, 1);
            pdfGenerate.AddToCell2("구분");
            pdfGenerate.AddToCell2("누계금액(원)");
            pdfGenerate.AddToCell2("표준시장단가(원)");
            pdfGenerate.AddToCell2("누계금액합계(원)");
            return pdft;
        }
        #region WriteDWGC
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDWGC(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section daSection = pdfGenerate.CreateSection(PDFResource.GetString("PDFWriter.DWGCTitle"), 1, globalCache.chap);
            pdfGenerate.SetFont(settings.GetConfigProperty("fonttype"), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, PDFResource.GetString("PDFWriter.DWGCTitle")), daSection);            


            #region header
            pdfGenerate.SetFont(settings.GetConfigProperty("fonttype"), 9);
            Phrase phrase = pdfGenerate.CreatePhrase(PDFResource.GetString("PDFWriter.DWGCMC"));
            Chunk chkgcjb = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chkgcjb), daSection);
            #endregion
            PdfPTable table_content = CreateDWGCTable(pdfGenerate);


            pdfGenerate.SetFont(settings.GetConfigProperty("fonttype"), 9);
            // seqNo is shared by all five passes, so numbering never restarts; e.g. one Z.HA003
            // with a result, then Z.E001 and Z.E009, are numbered 1, 2 and 3.
            int seqNo = 1;



            // Every pass reads its children with SelectSingleNode(...).InnerText, so a matching
            // element without OBJECT_CODE, RESULT or DESCR throws a NullReferenceException. With
            // no matching elements the table holds only its header.
            XmlNodeList xnSheetList = globalCache.doc_temp.SelectNodes("/XDOC/BD_GLORG[@OBJECT_NAME='EVA_RESULT_QB']");

            foreach (XmlNode xn in xnSheetList)
            {
                XmlElement xe = (XmlElement)xn;
                String strOBJECT_CODE = xe.SelectSingleNode("OBJECT_CODE").InnerText;
                String strResult = xe.SelectSingleNode("RESULT").InnerText;
                // First pass: Z.HA003 entries that carry a RESULT, written as four single cells:
                // number, result, description and an empty amount.
                if (strOBJECT_CODE == "Z.HA003" && string.IsNullOrEmpty(strResult) == false)
                {                    
                    pdfGenerate.AddToCell2((seqNo++).ToString());                    
                    pdfGenerate.AddToCell2_Left(strResult, 1, 1);
                    pdfGenerate.AddToCell2_Left(xe.SelectSingleNode("DESCR").InnerText, 1, 1);
                    pdfGenerate.AddToCell2_Right("",1,1);
                }
            }
            foreach (XmlNode xn in xnSheetList)
            {
                XmlElement xe = (XmlElement)xn;
                String strOBJECT_CODE = xe.SelectSingleNode("OBJECT_CODE").InnerText;                
                // Second pass: the five listed codes, each written as a number, one description
                // cell with span argument 2 in place of the first pass's result and description
                // pair, and an empty amount.
                if (strOBJECT_CODE == "Z.E001" || strOBJECT_CODE == "Z.HA101" || strOBJECT_CODE == "Z.HA102" || strOBJECT_CODE == "Z.HA103" || strOBJECT_CODE == "Z.E009")
                {
                    pdfGenerate.AddToCell2((seqNo++).ToString());                    
                    pdfGenerate.AddToCell2_Left(xe.SelectSingleNode("DESCR").InnerText, 1, 2);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
            }

            foreach (XmlNode xn in xnSheetList)
            {
                XmlElement xe = (XmlElement)xn;
                String strOBJECT_CODE = xe.SelectSingleNode("OBJECT_CODE").InnerText;
                String strResult = xe.SelectSingleNode("RESULT").InnerText;

                // Third pass: Z.HA003 entries with an empty RESULT, which the first pass skipped,
                // so between them every Z.HA003 entry is written once.
                if (strOBJECT_CODE == "Z.HA003" && string.IsNullOrEmpty(strResult) == true)
                {                    
                    pdfGenerate.AddToCell2((seqNo++).ToString());                    
                    pdfGenerate.AddToCell2_Left(xe.SelectSingleNode("DESCR").InnerText, 1, 2);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
            }

            foreach (XmlNode xn in xnSheetList)
            {
                XmlElement xe = (XmlElement)xn;
                String strOBJECT_CODE = xe.SelectSingleNode("OBJECT_CODE").InnerText;                
                // The fourth and fifth passes put Z.HA110 rows before Z.HA104 rows, whatever their
                // order in the XML.
                if (strOBJECT_CODE == "Z.HA110")
                {
                    pdfGenerate.AddToCell2((seqNo++).ToString());                    
                    pdfGenerate.AddToCell2_Left(xe.SelectSingleNode("DESCR").InnerText, 1, 2);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
            }

            foreach (XmlNode xn in xnSheetList)
            {
                XmlElement xe = (XmlElement)xn;
                String strOBJECT_CODE = xe.SelectSingleNode("OBJECT_CODE").InnerText;                
                if (strOBJECT_CODE == "Z.HA104")
                {
                    pdfGenerate.AddToCell2((seqNo++).ToString());                    
                    pdfGenerate.AddToCell2_Left(xe.SelectSingleNode("DESCR").InnerText, 1, 2);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
            }

            pdfGenerate.AddInSection(table_content, daSection);

            pdfGenerate.NewSectionPage(daSection);
        }
        #endregion WriteDWGC
    }
}
