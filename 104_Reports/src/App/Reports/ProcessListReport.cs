/*
 * Writes the structural-materials section. It opens a titled section under globalCache.chap,
 * writes a line with the unit project name and number, and builds an eight-column table from CBK
 * elements under GBGEXX_CBK in globalCache.doc_temp. Only elements whose SFGC_C flag passes become
 * rows. For each row, FTZDJ, BHSHJ and a quantity-times-FTZDJ total are parsed as doubles, rounded
 * and formatted through ConvertJE. The table joins the section after the loop, and NewSectionPage
 * is called last.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace App.Reports
{
    public class ProcessListReport
    {
        /// <summary>
        /// Unlike the other two headers, this one gives the name and unit columns equal width and
        /// has no remark column. The last three headings are all price columns.
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("SimHei", 9f, 1);
            float[] widths = new float[]
			{
				1f,
				2f,
				5f,
				5f,
				2f,
				2f,
				2f,
				2f
			};
            PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("资源编码");
            pdfGenerate.AddToCell2("构件名称");
            pdfGenerate.AddToCell2("单    位");
            pdfGenerate.AddToCell2("数 量");
            pdfGenerate.AddToCell2("不含税单价(元)");
            pdfGenerate.AddToCell2("不含税价(元)");
            pdfGenerate.AddToCell2("不含税合价(元)");
            return table;
        }

        public static void WriteJgcl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("5 结构材料表", 1, globalCache.chap);
            pdfGenerate.SetFont("SimHei", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "5 结构材料表"), section);
            pdfGenerate.SetFont("SimHei", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("单位工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "\u3000\u3000" + globalCache.strDwgcBH + "\u3000\u3000第    页");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable pdfTable = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont("SimHei", 9f);
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("GBGEXX_CBK/CBK");
            // num counts only the rows written, so skipped elements leave no gaps. If the second
            // of three elements is skipped, the rows are numbered 1 and 2.
            int num = 1;
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlElement xmlElement = (XmlElement)xmlNodeList[i];
                // The flag test is an exact, case-sensitive comparison, so "true", "True" or a
                // missing attribute all leave the element out.
                if (xmlElement.GetAttribute("SFGC_C").Equals("TRUE"))
                {
                    pdfGenerate.AddToCell2(num++.ToString());
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("ZYBH"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("ZYMC"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("ZYDW"), 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("ZYSL"));
                    double num2 = System.Convert.ToDouble((xmlElement.GetAttribute("FTZDJ") == "") ? "0" : xmlElement.GetAttribute("FTZDJ"));
                    double num3 = System.Convert.ToDouble((xmlElement.GetAttribute("BHSHJ") == "") ? "0" : xmlElement.GetAttribute("BHSHJ"));
                    double num4 = System.Convert.ToDouble((xmlElement.GetAttribute("ZYSL") == "") ? "0" : xmlElement.GetAttribute("ZYSL"));
                    // The unit price is rounded to 3 places and BHSHJ to 2 before ConvertJE. For
                    // example, 1.2346 becomes 1.235 and 10.006 becomes 10.01.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 3).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3, 2).ToString()), 1, 1);
                    // The total uses the unrounded values, e.g. 1.2345 × 2.005 = 2.4752 rounds to
                    // 2.48. It can therefore differ from the product of the quantity and the rounded
                    // unit price shown in the row.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num4 * num2, 2).ToString()), 1, 1);
                }
            }
            pdfGenerate.AddInSection(pdfTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
