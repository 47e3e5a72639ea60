/*
 * Builds a PDF section holding a title, a project name line and a three-column table, with one row
 * per data row whose state attribute is '1' and a closing total row. WriteQtxm creates the section
 * under globalCache.chap and gets the table with its header from tabJE. It then adds cells through
 * pdfGenerate in row order, three per row, and keeps a running sum of the amount attribute. Each
 * SetFont call sets the font for the items created after it.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using log4net;
using Alvorio.PingBiao.QingBiao;

using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Runtime.CompilerServices;
namespace App.Reports2
{
    public class BudgetReport
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
		static PdfPTable tabJE(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(1, 9f, Font.BOLD);
            float[] widths = { 1f, 4f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(3, widths);
            // Marks the first row as a header, which iTextSharp repeats when the table spans
            // several pages.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("资格预审文件编码");
            pdfGenerate.AddToCell2("数量（份）");
            pdfGenerate.AddToCell2("金額");

            return table;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteQtxm(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            XmlNodeList nodeList;
            Section section = pdfGenerate.CreateSection("包裝規格明細表", 1, globalCache.chap);

            pdfGenerate.SetFont(1, 18f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "包裝規格明細表"), section);

            pdfGenerate.SetFont(1, 9f);
            Phrase pZtmc = pdfGenerate.CreatePhrase("項目名稱：");
            Chunk cZTMC = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（項目編號：" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pZtmc, cZTMC), section);

            PdfPTable table = tabJE(pdfGenerate);
            pdfGenerate.SetFont(1, 9f);
            // Rows with any other state value are left out of both the table and the total.
            nodeList = globalCache.doc_temp.SelectNodes("/datalist/row[@state='1']");
            decimal iTotal = 0;
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlElement child = (XmlElement)nodeList[i];


                pdfGenerate.AddToCell2(child.GetAttribute("E_08C913E0BEABF0ADF31FFA525D0F6E6B"));
                pdfGenerate.AddToCell2_Left(child.GetAttribute("E_5E9E032934DC631A9C2A03F7A99FEA05"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(child.GetAttribute("E_42E78EF1567020A95DEE2BDBEBA39BFF")), 1, 1);
                // An empty amount counts as 0, while a non-numeric value makes Convert.ToDecimal
                // throw a FormatException.
                iTotal += Convert.ToDecimal(child.GetAttribute("E_42E78EF1567020A95DEE2BDBEBA39BFF") == "" ? "0" : child.GetAttribute("E_42E78EF1567020A95DEE2BDBEBA39BFF"));
            }

            pdfGenerate.AddToCell2("合計金額", 1, 2);
            // Rounding away from zero turns 10.005 into 10.01, where banker's rounding would give
            // 10.00.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(iTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // The table goes into the section only after every row and the total have been added.
            pdfGenerate.AddInSection(table, section);

            pdfGenerate.NewSectionPage(section);
        }
    }
}
