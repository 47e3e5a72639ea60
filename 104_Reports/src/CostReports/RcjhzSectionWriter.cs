/*
 * Builds a PDF section of labour, material and machinery summary rows. It opens a chapter section
 * with a title and a unit-name line. It then builds a ten-column table whose header holds two
 * nested two-column price blocks, and appends one row per biaoInfo element from the cached XML.
 * Finally it places the table in the section and starts a new page. Header and data cells go
 * through the same run of PDFGenerate cell calls, so each row must add exactly ten cells to line
 * up with the header.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Data.SQLite;
using StringResources;

namespace CostReports
{
   public class RcjhzSectionWriter
    {
        /// <summary>
        /// 生成人材机汇总表
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteRcjhz(PDFGenerate pdfGenerate,
                                      PdfWriterDialog.GlobalCache globalCache)
        {

            Section section1 = pdfGenerate.CreateSection("人材机汇总表", 1, globalCache.chap);
            // Each SetFont call comes before the elements it is meant to style, so reordering
            // these calls changes which text gets which font.
            pdfGenerate.SetFont(SystemFinalStatic.FONT_HEITI, 16f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "人材机汇总表"), section1);

            pdfGenerate.SetFont(SystemFinalStatic.FONT_HEITI, 12f, Font.BOLD);
            Phrase pseDwmz = pdfGenerate.CreatePhrase("单位（子单位）名称:");
            pdfGenerate.SetFont(SystemFinalStatic.FONT_KAITI, 12f);
            // The name and number are joined by fixed runs of spaces for spacing on the line; if
            // either value is empty, the spaces are still printed.
            Chunk chkDwmz = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "       " + globalCache.strDwgcBH + "                  ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pseDwmz, chkDwmz), section1);

            // The header cells are added inside CreateTable in bold 10-point type; the font switch
            // below then makes the data rows 9-point.
            PdfPTable table = CreateTable(pdfGenerate, globalCache);



            pdfGenerate.SetFont(SystemFinalStatic.FONT_STSONG, 9f);
            //表格
            XmlNodeList nodelist = globalCache.doc_temp.SelectNodes("xml/sectionScope/sectionInfo/addInfo/biaoInfo");
            int xh = 0;
            foreach (XmlNode node in nodelist)
            {
               
                XmlElement ele = (XmlElement)node;
                // A row is skipped only when fxfbfx is one of the two part types and the second
                // attribute also matches the resource value. Every other row is printed, including
                // rows with no fxfbfx.
                if ((ele.GetAttribute("fxfbfx") == "分部分项" || ele.GetAttribute("fxfbfx") == "分部") && ele.GetAttribute(Strings.Get(15046)) == Strings.Get(4040))
                {
                    continue;
                }
                    // xh grows only for printed rows, so numbering stays continuous: if the second
                    // of three nodes is skipped, the printed rows are numbered 1 and 2.
                    pdfGenerate.AddToCell2((++xh).ToString());
                    pdfGenerate.AddToCell2(ele.GetAttribute("bh"));
                    pdfGenerate.AddToCell2(ele.GetAttribute("mc"));
                    pdfGenerate.AddToCell2(ele.GetAttribute("dw"));
                    // An empty or missing sl counts as 0, and any other text must parse as a
                    // decimal or Convert.ToDecimal throws. The value is rounded to three places
                    // away from zero, so 1.2345 becomes 1.235 before ConvertJE formats it.
                    decimal sl = Convert.ToDecimal(ele.GetAttribute("sl") == "" ? "0" : ele.GetAttribute("sl"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sl, 3, MidpointRounding.AwayFromZero).ToString()));
                    pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(ele.GetAttribute("dj")));
                    pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(ele.GetAttribute("hj")));

                    pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(ele.GetAttribute("dj")));
                    pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(ele.GetAttribute("hj")));
                    pdfGenerate.AddToCell2("");

            }


            pdfGenerate.AddInSection(table, section1);
            pdfGenerate.NewSectionPage(section1);
        }



        /// <summary>
        /// 人材机汇总表
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private static PdfPTable CreateTable(PDFGenerate o ,PdfWriterDialog.GlobalCache s)
        {
            o.SetFont(SystemFinalStatic.FONT_STSONG, 10f, 1);
            // The widths are relative and sum to 19, so the first column takes 1/19 of the table
            // width and the name column takes 3/19.
            float[] widths = new float[] { 1, 2, 3, 1, 2, 2, 2, 2, 2, 2 };
            PdfPTable outertable = o.CreatePDFTable(10, widths);
            // With HeaderRows set to 1, iTextSharp repeats the first row at the top of every page
            // the table runs onto.
            outertable.HeaderRows = 1;
            PdfPCell Cell1 = o.AddToCell2("序号");
            o.AddToCell2("编码");
            o.AddToCell2("名称");
            o.AddToCell2("单位");
            
            o.AddToCell2("数量");

            widths = new float[] { 2, 2 };
            PdfPTable tempTable1 = o.CreatePDFTable(widths);
            tempTable1.AddCell(o.CreateCell2("预算价", 1, 2));
            tempTable1.AddCell(o.CreateCell2(Strings.Get(11128)));
            tempTable1.AddCell(o.CreateCell2("合价"));
            // Each nested table fills one cell spanning two outer columns. Five plain cells, the
            // two two-column blocks and the remark cell make up the ten columns.
            o.AddToCell2(tempTable1,1,2);

            widths = new float[] { 2, 2 };
            PdfPTable tempTable2 = o.CreatePDFTable(widths);
            tempTable2.AddCell(o.CreateCell2("参考价", 1, 2));
            tempTable2.AddCell(o.CreateCell2(Strings.Get(11128)));
            tempTable2.AddCell(o.CreateCell2("合价"));
            o.AddToCell2(tempTable2, 1, 2);

            o.AddToCell2("备注");

            return outertable;

        }
    }
}
