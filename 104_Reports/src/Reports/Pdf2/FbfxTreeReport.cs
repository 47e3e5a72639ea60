/*
 * Renders the cost-item section from the single /XDOC/SZ30 node, where items are nested XML
 * elements rather than flat rows. Only when that node's CUR_YN attribute is '1' does WriteFbfx
 * build one table per FBFX child, fill it through the recursive foreachCodeList and close it with
 * a total row. One new page ends the whole section, whether or not any table was written.
 */
using System;
using System.Collections;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;

using Alvorio.ZTB.Core;
using PdfWriterDialog2;
using Alvorio.ZTB.Core.DatabaseAccess;
using System.Xml;

namespace Reports.Pdf2
{
    public class FbfxTreeReport
    {
        /// <summary>
        /// Same layout as in the 2020 report: a nested header table with the item name across all
        /// six columns above six column labels, used as the repeating header row.
        /// </summary>
        private static PdfPTable CreateFbfxTable(PDFGenerate pdfGenerate, String code)
        {
            pdfGenerate.SetFont(settings.GetConfigProperty("fonttype"), 9, 1);
            float[] columWidths1 = new float[] { 2, 5, 2, 2 , 2, 2};
            PdfPTable pdft = pdfGenerate.CreatePDFTable(6, columWidths1);
            pdft.HeaderRows = 1;
            columWidths1 = new float[] { 2, 5, 2, 2 , 2, 2};
            PdfPTable pdft_0 = pdfGenerate.CreatePDFTable(columWidths1);
            pdft_0.AddCell(pdfGenerate.CreateCell2(code , 1, 6));
             pdft_0.AddCell(pdfGenerate.CreateCell2("賣専恵撤"));
             pdft_0.AddCell(pdfGenerate.CreateCell2("k")); 
             pdft_0.AddCell(pdfGenerate.CreateCell2("fbf拿")); 
             pdft_0.AddCell(pdfGenerate.CreateCell2("gyl")); 
             pdft_0.AddCell(pdfGenerate.CreateCell2("標準寿禎肇sf")); 
             pdft_0.AddCell(pdfGenerate.CreateCell2("標準寿禎肇hej"));
 
             pdfGenerate.AddToCell2(pdft_0, 1, 6);
             return pdft;
        }               
        #region WriteFBFX
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section daSection = pdfGenerate.CreateSection(PDFResource.GetString("PDFWriter.FBFXTitle"), 1, globalCache.chap);
            pdfGenerate.SetFont(settings.GetConfigProperty("fonttype"), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, PDFResource.GetString("PDFWriter.FBFXTitle")), daSection);

            #region header
            pdfGenerate.SetFont(settings.GetConfigProperty("fonttype"), 9);
            Phrase phrase = pdfGenerate.CreatePhrase(PDFResource.GetString("PDFWriter.DWGCMC"));
            Chunk chkgcjb = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chkgcjb), daSection);
            #endregion

            // If ReadNode_Temp yields null, the cast gives null and the GetAttribute call below
            // throws a NullReferenceException.
            XmlNode xnSheetList = globalCache.ReadNode_Temp("/XDOC/SZ30");
            ArrayList arrList = new ArrayList();
         
            XmlElement xe = (XmlElement)xnSheetList;
            if (xe.GetAttribute("CUR_YN") == "1")
            {
                foreach (XmlNode xn in xnSheetList.SelectNodes("FBFX"))
                {
                    XmlElement xe1 = (XmlElement)xn;
                    PdfPTable table_content = CreateFbfxTable(pdfGenerate, xe1.GetAttribute("MC"));
                    // The total row added after the recursion uses whichever font was set last: 9
                    // once any FBFXMX row was written, 10 if the FBFX has none.
                    pdfGenerate.SetFont(settings.GetConfigProperty("fonttype"), 10);
                    foreachCodeList(pdfGenerate, globalCache, arrList, xn);
                    // The total comes from the FBFX element's own BZJ attribute, not from its
                    // rows.
                    pdfGenerate.AddToCell2(xe1.GetAttribute("MC") + "fbfxech(hej)" + PDFGenerate.ConvertJE(xe1.GetAttribute("BZJ")) + "Ԫ", 1, 6);
                    pdfGenerate.AddInSection(table_content, daSection);
                }
            }
            pdfGenerate.NewSectionPage(daSection);
        }

        /// <summary>
        /// Writes one row per FBFXMX child of xn1 and recurses into that child before moving on, so
        /// nested items follow their parent depth-first; e.g. FBFXMX a holding b, then a sibling c,
        /// gives rows a, b, c. Only BZ1 fills an amount column, and the last two columns stay
        /// empty.
        /// </summary>
        static void foreachCodeList(PDFGenerate pdfgenerate,GlobalCache globalCache, ArrayList arrList, XmlNode xn1)
        {
            foreach (XmlNode xn in xn1.SelectNodes("FBFXMX"))
            {
                pdfgenerate.SetFont(settings.GetConfigProperty("fonttype"), 9);
                XmlElement xe2 = (XmlElement)xn;                 
                pdfgenerate.AddToCell2(xe2.GetAttribute("KEY_CODE"));
                pdfgenerate.AddToCell2_Left(xe2.GetAttribute("MC"), 1, 1);
                pdfgenerate.AddToCell2(xe2.GetAttribute("GYL"));
                pdfgenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("BZ1")), 1, 1);
                pdfgenerate.AddToCell2_Right("", 1, 1);
                pdfgenerate.AddToCell2_Right("", 1, 1);
                foreachCodeList(pdfgenerate, globalCache, arrList, xn);
            }
        }                
        #endregion WriteFBFX
    }//end class
}
