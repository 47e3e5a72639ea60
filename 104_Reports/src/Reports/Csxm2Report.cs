/*
 * Builds the PDF section for measure result items as a seven-column table that ends with a row
 * holding two totals. It reads the same cached ProjMeasureResult tree as the five-column report,
 * but it collects ProjMeasureResultItem elements instead. WriteCsxm2 writes the section title and
 * project line, then calls GetHead to start the table and GetProRVAs to gather the items in walk
 * order. It then writes each item's unit and four amounts while it keeps separate running sums of
 * SubResultPrice and SubSumPrice. Each cell goes through the shared pdfGenerate, so GetHead must
 * run before any row is added.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using System.Collections;
using iTextSharp.text.pdf;
using Microsoft.Win32;
using iTextSharp.text;
using ElvaLio;

namespace Reports
{
    public class Csxm2Report
    {
        static PdfPTable GetHead(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(Constant.SimsunBase, 9, 1);
            // The seven widths add up to 16, so the name column gets 5/16 of the width and each of
            // the other five data columns gets 2/16.
            float[] headWidth = new float[7] { 1, 5, 2, 2, 2, 2, 2 };
            PdfPTable headTable = pdfGenerate.CreatePDFTable(7, headWidth);
            headTable.HeaderRows = 1;
            pdfGenerate.AddToCell2(Constant.ID);
            pdfGenerate.AddToCell2(Constant.ResultName);
            pdfGenerate.AddToCell2(Constant.JL);
            pdfGenerate.AddToCell2(Constant.ProjMeasureHeaderRVA1);
            pdfGenerate.AddToCell2(Constant.FhQk);
            pdfGenerate.AddToCell2(Constant.ProjMeasureHeaderRVA2);

            // The last header cell is a one-column nested table that stacks two labels, one above
            // the other. It goes into the header row as a single cell, so the header still has
            // seven cells.
            float[] cellWidth = new float[1] { 2 };
            PdfPTable jyCell = pdfGenerate.CreatePDFTable(cellWidth);
            jyCell.AddCell(pdfGenerate.CreateCell2(Constant.JlyBz, 1, 1));
            jyCell.AddCell(pdfGenerate.CreateCell2(Constant.BZSZSY));
            pdfGenerate.AddToCell2(jyCell, 1, 1);
            return headTable;
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCsxm2(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section subSectionCs = pdfGenerate.CreateSection(Constant.ProjMeasureResultSub, 1, globalCache.chap);
            pdfGenerate.SetFont(Constant.SimsunBase, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Constant.ProjMeasureResultSub), subSectionCs);

            pdfGenerate.SetFont(Constant.SimsunBase, 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase(Constant.ProjName);
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + Constant.DwgcBH + globalCache.strDwgcBH + Constant.Dw);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), subSectionCs);
            PdfPTable headTable = GetHead(pdfGenerate);

            // This resets the font that GetHead changed for the header, so the rows are written in
            // 9-point text without its style argument.
            pdfGenerate.SetFont(Constant.SimsunBase, 9);
            XmlNode csxmLvNode = globalCache.ReadNode_Temp(Constant.ProjMeasureResult);
            ArrayList array = new ArrayList();
            GetProRVAs(array, csxmLvNode);
            double j = 0.0;
            double l = 0.0;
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
                // The unit is written as raw text, while each of the four amounts that follow
                // falls back to 0 when its attribute is empty or missing.
                pdfGenerate.AddToCell2(lv.GetAttribute(Constant.PzUnit));
                double j1 = Convert.ToDouble(lv.GetAttribute(Constant.Op) == "" ? "0" : lv.GetAttribute(Constant.Op));
                double j2 = Convert.ToDouble(lv.GetAttribute(Constant.SubTotalPrice) == "" ? "0" : lv.GetAttribute(Constant.SubTotalPrice));
                k = Convert.ToDouble(lv.GetAttribute(Constant.SubResultPrice) == "" ? "0" : lv.GetAttribute(Constant.SubResultPrice));
                double j4 = Convert.ToDouble(lv.GetAttribute(Constant.SubSumPrice) == "" ? "0" : lv.GetAttribute(Constant.SubSumPrice));
                // Op and SubTotalPrice keep three decimals and the two price columns keep two. For
                // example, 2.0005 shows as 2.001 and 3.125 shows as 3.13, because exact midpoints
                // round away from zero.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(j1, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(j2, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(k, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(j4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // The running sums use unrounded values, so a total can differ from the sum of the
                // printed cells by the rounding left in each row.
                j += k;
                l += j4;
            }
            // The label spans five columns, and the two total cells fill the sixth and seventh.
            // With no items, both totals come out as 0 before ConvertJE formats them.
            pdfGenerate.AddToCell2(Constant.Hj, 1, 5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(j, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(l, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
  
            pdfGenerate.AddInSection(headTable, subSectionCs);
            pdfGenerate.NewSectionPage(subSectionCs);

        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void GetProRVAs(ArrayList array, XmlNode node)
        {
            foreach (XmlNode item in node.SelectNodes(Constant.ProjMeasureResult))
            {
                GetProRVAs(array, item);
            }
            foreach (XmlNode item in node.SelectNodes(Constant.ProjMeasureResultItem))
            {
                array.Add(item);
            }
        }
    }
}
