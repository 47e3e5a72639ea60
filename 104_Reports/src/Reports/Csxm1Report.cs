/*
 * Builds one PDF section that lists measure items from the cached ProjMeasureResult XML tree as a
 * five-column table with a total row. WriteCsxm1 opens the section and writes its title and
 * project-name lines. It then calls GetHead to start the table and GetProRVAs to flatten the tree
 * into a list, and writes one row per item while summing SubResultPrice. Fonts and cells all go
 * through the shared pdfGenerate, so the order of the calls decides which font and which table
 * each cell gets.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using System.Collections;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace Reports
{
    public class Csxm1Report
    {
        static PdfPTable GetHead(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(Constant.SimsunBase, 9, 1);
            // The relative widths add up to 13, so the name column gets 6/13 of the table width
            // and each of the three number columns gets 2/13.
            float[] headWidth = new float[5] { 1, 6, 2, 2, 2 };
            PdfPTable headTable = pdfGenerate.CreatePDFTable(5, headWidth);
            // One header row tells iTextSharp to repeat the first row on every page the table
            // spans.
            headTable.HeaderRows = 1;
            // Cells are written through pdfGenerate rather than on headTable itself, and the data
            // rows are written the same way later, so GetHead has to run before any row is added.
            pdfGenerate.AddToCell2(Constant.ID);
            pdfGenerate.AddToCell2(Constant.ResultName);
            pdfGenerate.AddToCell2(Constant.OldPrice);
            pdfGenerate.AddToCell2(Constant.Rate);
            pdfGenerate.AddToCell2(Constant.NowPrice);
            return headTable;
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section subSectionCs = pdfGenerate.CreateSection(Constant.ProjMeasureSub, 1, globalCache.chap);
            pdfGenerate.SetFont(Constant.SimsunBase, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Constant.ProjMeasureSub), subSectionCs);
            pdfGenerate.SetFont(Constant.SimsunBase, 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase(Constant.ProjName);
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + Constant.DwgcBH + globalCache.strDwgcBH + Constant.Dw);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), subSectionCs);
            PdfPTable headTable = GetHead(pdfGenerate);
            // GetHead left the font set with its extra style argument, so the font is reset here
            // before the data rows are written.
            pdfGenerate.SetFont(Constant.SimsunBase, 9);
            XmlNode csxmLvNode = globalCache.ReadNode_Temp(Constant.ProjMeasureResult);
            ArrayList array = new ArrayList();
            // Fills array with every item element under the node, in the order that GetProRVAs
            // walks the tree.
            GetProRVAs(array, csxmLvNode);
            double j = 0.0;
            double k = 0.0;
            int row = 1;
            XmlNode ParentNode = null;
            foreach (XmlNode childNode in array)
            {
                XmlNode codeReturn = null;
                if (childNode.ParentNode != null && childNode.ParentNode.Name == Constant.ProjMeasureResult)
                {
                    if (childNode.ParentNode.ParentNode != null && childNode.ParentNode.ParentNode.Name == Constant.ProjMeasureResult)
                    {
                        codeReturn = childNode.ParentNode.ParentNode;
                    }
                    else
                    {
                        codeReturn = childNode.ParentNode;
                    }
                }
                else
                {
                    codeReturn = null;
                }

                if (ParentNode != codeReturn)
                {
                    ParentNode = codeReturn;
                }
                XmlElement lv = (XmlElement)childNode;
                pdfGenerate.AddToCell2((row++).ToString());
                pdfGenerate.AddToCell2_Left(lv.GetAttribute(Constant.Name), 1, 1);
                double j1 = Convert.ToDouble(lv.GetAttribute(Constant.Rate) == "" ? "0" : lv.GetAttribute(Constant.Rate));
                double j3 = Convert.ToDouble(lv.GetAttribute(Constant.ChangdedPrice) == "" ? "0" : lv.GetAttribute(Constant.ChangdedPrice));
                k = Convert.ToDouble(lv.GetAttribute(Constant.SubResultPrice) == "" ? "0" : lv.GetAttribute(Constant.SubResultPrice));
                // AwayFromZero rounds an exact midpoint away from zero, so 0.125 rounded to two
                // places gives 0.13 rather than 0.12.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(j3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // The fraction is shown as a percentage to three decimals, so a rate of 0.0525
                // prints as 5.25.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round((j1 * 100), 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(k, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // The total adds unrounded values, so it can differ from the printed cells: two
                // rows of 1.004 print as 1.00 each but total 2.01.
                j += k;
            }
            // The label spans four columns, so together with the sum cell the total row fills all
            // five. With no items the total prints as 0.
            pdfGenerate.AddToCell2(Constant.Hj, 1, 4);
            pdfGenerate.AddToCell2_Right(Math.Round(j, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);
            pdfGenerate.AddInSection(headTable, subSectionCs);
            pdfGenerate.NewSectionPage(subSectionCs);
        }
        /// <summary>
        /// Walks the tree depth first and recurses into nested ProjMeasureResult nodes before
        /// adding the node's own ProjMeasureItem nodes, so deeper items come first: a root holding
        /// item a and a group holding item b gives [b, a]. The node passed in must not be null.
        /// </summary>
        static void GetProRVAs(ArrayList array, XmlNode node)
        {
            foreach (XmlNode item in node.SelectNodes(Constant.ProjMeasureResult))
            {
                GetProRVAs(array, item);
            }
            foreach (XmlNode item in node.SelectNodes(Constant.ProjMeasureItem))
            {
                array.Add(item);
            }
        }
    }
}
