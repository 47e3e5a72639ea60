/*
 * Adds the 材料过标价 section. It has a title, the unit and project line, and a twelve-column table
 * listing each Root/CLZG/CLZG_Item of doc_temp, closed by a row with the rounded sum of the CLZG
 * attributes. CreateTableClzg builds the caption row, where the supplier and brand captions are
 * small two-column tables placed in outer cells that each take two columns. WriteClzg then writes
 * twelve cells per item, keeps a running total, and adds the table to the section before a new
 * page.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports2
{
    public class ItemListSection
    {
        #region WriteClzg
        /// <summary>
        /// The caption row is three single cells, four nested tables of two columns each, and 评标价.
        /// That makes 3 + 4 × 2 + 1 = 12, matching the width array.
        /// </summary>
        static PdfPTable CreateTableClzg(PDFGenerate o)
        {
            o.SetFont("宋体", 9);
            float[] ColumnsWidths2 = new float[] { 1f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable tb_Cx = o.CreatePDFTable(12, ColumnsWidths2);
            tb_Cx.HeaderRows = 1;

            o.AddToCell2("序号");
            o.AddToCell2("材料名称");
            o.AddToCell2("计量单位");
            PdfPTable t = null;
            float[] cs = new float[] { 2f, 2f };
            t = o.CreatePDFTable(cs);
            // Each nested table puts its caption across both of its columns, with two sub-captions
            // on the row below.
            t.AddCell(o.CreateCell2("供货方", 1, 2));
            t.AddCell(o.CreateCell2("供应量"));
            t.AddCell(o.CreateCell2("过标价"));
            o.AddToCell2(t, 1, 2);

            cs = new float[] { 2f, 2f };
            t = o.CreatePDFTable(cs);
            // The brand blocks carry fixed text, 2 and 100, rather than values read from the data.
            t.AddCell(o.CreateCell2("A品牌", 1, 2));
            t.AddCell(o.CreateCell2("2"));
            t.AddCell(o.CreateCell2("100"));
            o.AddToCell2(t, 1, 2);

            cs = new float[] { 2f, 2f };
            t = o.CreatePDFTable(cs);
            t.AddCell(o.CreateCell2("B品牌", 1, 2));
            t.AddCell(o.CreateCell2("2"));
            t.AddCell(o.CreateCell2("100"));
            o.AddToCell2(t, 1, 2);

            cs = new float[] { 2f, 2f };
            t = o.CreatePDFTable(cs);
            t.AddCell(o.CreateCell2("C品牌", 1, 2));
            t.AddCell(o.CreateCell2("2"));
            t.AddCell(o.CreateCell2("100"));
            o.AddToCell2(t, 1, 2);

            o.AddToCell2("评标价");

            return tb_Cx;
        }


        #region CLZG
        public static void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNodeList xmlNodelst;
            Section section_Clzg = pdfGenerate.CreateSection("材料过标价", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "材料过标价"), section_Clzg);
            pdfGenerate.SetFont("宋体", 9);

            Phrase pPhrase = pdfGenerate.CreatePhrase("单位名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "+工程编号：" + globalCache.strDwgcBH + "+工程名称");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pPhrase, chunk), section_Clzg);


            PdfPTable clzg = CreateTableClzg(pdfGenerate);
            Decimal count_total;
            count_total = 0;
            int i = 1;
            // If no item matches, the loop does not run and the table holds only the caption row
            // and the total row.
            xmlNodelst = globalCache.doc_temp.SelectNodes("Root/CLZG/CLZG_Item");
            for (int k = 0; k < xmlNodelst.Count; k++)
            {
                XmlNode node_Item = xmlNodelst[k];
                XmlElement item = (XmlElement)node_Item;
                pdfGenerate.AddToCell2((i++).ToString());
                // The second column joins XMMC and MC with a slash.
                pdfGenerate.AddToCell2_Left(item.GetAttribute("XMMC") + "/" + item.GetAttribute("MC"), 1, 1);
                pdfGenerate.AddToCell2(item.GetAttribute("JLDW"));
                Decimal j = Convert.ToDecimal(item.GetAttribute("JE") == "" ? "0" : item.GetAttribute("JE"));

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("JE")), 1, 1);
                pdfGenerate.AddToCell2("");
                // CLZG fills both the sixth and the seventh columns, and the seventh is the one
                // the total row lines up with.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("CLZG")), 1, 1);
                // An empty CLZG counts as 0. Any other text must parse as a decimal in the current
                // culture, or Convert.ToDecimal throws FormatException.
                count_total += Convert.ToDecimal(item.GetAttribute("CLZG") == "" ? "0" : item.GetAttribute("CLZG"));

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("CLZG")), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left("", 1, 1);
            }

            // 合计 spans three columns and three empty cells follow, so the total lands in column
            // seven.
            pdfGenerate.AddToCell2("合计：", 1, 3);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounding to 2 places away from zero turns a sum of 10.005 into 10.01, where the
            // default rounding to even would give 10.00.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(count_total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");


            pdfGenerate.AddInSection(clzg, section_Clzg);
            pdfGenerate.NewSectionPage(section_Clzg);
        #endregion
        }
        #endregion

    }
}
