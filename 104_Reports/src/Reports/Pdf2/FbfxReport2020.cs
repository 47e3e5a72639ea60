/*
 * Renders grouped cost-item tables from BD_GLORG elements whose OBJECT_NAME is 'SZ2020TableRow',
 * which the code treats as a tree flattened in document order, each row holding its own
 * SZ2020_FBFX label and its parent's. WriteFbfx walks the rows with an index it shares by
 * reference with foreachCodeList. A row with CODE '0' whose parent is '0', '224' or its own label
 * opens a group, and foreachCodeList then consumes the rows below it. Each group gets its own
 * table from CreateFBFXTable, a total row and a new page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;

using Alvorio.ZTB.Core;
using PdfWriterDialog2;
using Alvorio.ZTB.Core.DatabaseAccess;
using System.Xml;

namespace Reports.Pdf2
{
    public class FbfxReport2020
    {
        /// <summary>
        /// Six-column table whose single header row is itself a nested table: a title cell holding
        /// code across all six columns, then six column labels, added to the outer table as one
        /// cell spanning six.
        /// </summary>
        private static PdfPTable CreateFBFXTable(PDFGenerate pdfGenerate, GlobalCache globalCache, String code)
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

            XmlNodeList xnSheetList = globalCache.doc_temp.SelectNodes("/XDOC/BD_GLORG[@OBJECT_NAME='SZ2020TableRow']");

            int indexNumber = 0;
            // indexNumber is advanced both here and inside foreachCodeList, so rows taken into a
            // group are not revisited; rows that neither open a group nor fall inside one are
            // passed over.
            while (indexNumber < xnSheetList.Count)
            {
                XmlNode xn = xnSheetList[indexNumber];
                indexNumber++;

                XmlElement xe = (XmlElement)xn;
                string parentLabel = xe.GetAttribute("PARENT_SZ2020_FBFX");
                string selfLabel = xe.GetAttribute("SZ2020_FBFX");
                string selfCode = xe.GetAttribute("CODE");
                if ((parentLabel == "0" && selfCode == "0") || (parentLabel == "224" && selfCode == "0") 
                     || parentLabel == selfLabel && selfCode == "0")
                {
                    PdfPTable table_content = CreateFBFXTable(pdfGenerate, globalCache, xe.GetAttribute("K"));
                    pdfGenerate.SetFont(settings.GetConfigProperty("fonttype"), 9);

                    ArrayList arrList = new ArrayList();
                    Stack<String> sk1 = new Stack<String>();
                    // A fresh stack for each group; on return indexNumber points at the first row
                    // outside the group.
                    foreachCodeList(xnSheetList, arrList, xe, ref indexNumber, sk1);                            
                    foreach (XmlNode xn1 in arrList)
                    {
                        XmlElement xe1 = (XmlElement)xn1;                          
                        
                        pdfGenerate.AddToCell2(xe1.GetAttribute("SZ2020_FBFX"));
                        
                        pdfGenerate.AddToCell2_Left(xe1.GetAttribute("K"), 1, 1);
                        pdfGenerate.AddToCell2(xe1.GetAttribute("GYL"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute("BZSG")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute("BZJX")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute("BZ")), 1, 1);
                    }
                    // Total row across all six columns, built from the group row's own K and BZ
                    // attributes rather than summed from the listed rows.
                    pdfGenerate.AddToCell2(xe.GetAttribute("K") + "fbfxech(hej)" + PDFGenerate.ConvertJE(xe.GetAttribute("BZ")) + "Ԫ", 1, 6);

                    pdfGenerate.AddInSection(table_content, daSection);
                    pdfGenerate.NewSectionPage(daSection);
                }
            }
            
            // With no rows at all the loop wrote nothing; this branch still ends the section with
            // NewSectionPage.
            if (xnSheetList.Count == 0)
            {
                PdfPTable table_content = CreateFBFXTable(pdfGenerate, globalCache, "");
                
                pdfGenerate.NewSectionPage(daSection);
            }


        }//end WriteFbfx()          

        /// <summary>
        /// Collects the descendants of xn1 that directly follow it, in pre-order. The stack holds
        /// the labels on the current ancestor path: a row whose parent is the current label is a
        /// child, so it is kept, pushed and becomes current; otherwise the top is popped and the
        /// same row is tried one level up. When a pop empties the stack, the row lies outside the
        /// subtree and the method returns without consuming it.
        /// </summary>
        static void foreachCodeList(XmlNodeList xnsheetlist, ArrayList arrList, XmlElement xn1, ref int index, Stack<String> sk1)
        {            
            String preselflabel = xn1.GetAttribute("SZ2020_FBFX");                        
            sk1.Push(preselflabel);
            int iCount = xnsheetlist.Count;
            while (index < iCount)
            {
                XmlNode xn2 = xnsheetlist[index];
                XmlElement xe2 = (XmlElement)xn2;                
                String selflabel = xe2.GetAttribute("SZ2020_FBFX");
                if (preselflabel == xe2.GetAttribute("PARENT_SZ2020_FBFX"))
                {
                    arrList.Add(xn2);
                    sk1.Push(selflabel);
                    preselflabel = selflabel;

                    index ++;
                }
                else
                {
                    // Example with xn1 labelled A and rows B (parent A), C (parent B), D (parent
                    // A), E (parent X): B and C are pushed; D pops C and B, then matches A; E pops
                    // D and A, so the method returns with arrList [B, C, D] and index at E.
                    if(sk1.Count > 0)
                    {
                        sk1.Pop();
                        if (sk1.Count == 0)
                            return;
                        preselflabel = sk1.Peek();

                    }
                    else
                        return;
                    
                }
            }
        }
        #endregion WriteFBFX
    }//end class
}
