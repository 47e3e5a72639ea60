/*
 * Writes a PDF section summarizing contract prices per comChild element, ending with a total row.
 * Each element becomes a seven-cell row showing its sequence, project name, process name and cbje
 * amount, with the last three cells left empty. The cbje values are summed as the rows are
 * written. The total is rounded and printed under the amount column, then the table is placed in
 * the section and a new page is started.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Data.SQLite;

namespace Reports
{
  public   class ZygcSectionWriter
    {
        /// <summary>
        /// 生成专用工程专业承包价汇总表
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteZygcSection(PDFGenerate pdfGenerate,
                                     PdfWriterDialog.GlobalCache globalCache)
        {

            Section section1 = pdfGenerate.CreateSection("专用工程专业承包价汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont(SystemFinalStatic.FONT_STSONG, 18f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "专用工程专业承包价汇总表"), section1);

            pdfGenerate.SetFont(SystemFinalStatic.FONT_STSONG, 9f);
            Phrase pseDwmz = pdfGenerate.CreatePhrase("单位（子单位）名称:");
            Chunk chkDwmz = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "       " + globalCache.strDwgcBH + "                  ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pseDwmz, chkDwmz), section1);

            PdfPTable table = CreateTable(pdfGenerate);

            XmlNodeList nodeNodeList = globalCache.doc_temp.SelectNodes("xml/sectionScope/sectionInfo/comChildSs/comChild");
            decimal heji;
            heji = 0;

            for (int i = 0; i < nodeNodeList.Count; i++)
            {
                XmlNode node = nodeNodeList[i];
                XmlElement ele = (XmlElement)node;


                // gxh is printed as stored, so the numbering comes from the data rather than from
                // the loop index.
                pdfGenerate.AddToCell2(ele.GetAttribute("gxh"));
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("gcmc"));
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("gylrmc"));
                // An empty cbje adds 0 to the sum, but the amount cell still passes the raw empty
                // text to ConvertJE.
                heji += Convert.ToDecimal(ele.GetAttribute("cbje") == "" ? "0" : ele.GetAttribute("cbje"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("cbje")));
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left("");
            }
            // The label spans the first three columns so the total lands under the fourth, the
            // amount column. Three blank cells then complete the seven.
            pdfGenerate.AddToCell2("合  计", 1, 3);
            // The sum is rounded to two places away from zero, so 10.005 becomes 10.01 before
            // ConvertJE formats it.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(heji, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(table, section1);
            pdfGenerate.NewSectionPage(section1);
        }



        /// <summary>
        /// 专用工程专业承包价汇总表表头
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private static PdfPTable CreateTable(PDFGenerate o)
        {
            o.SetFont(SystemFinalStatic.FONT_STSONG, 9f);
            // The relative widths sum to 15, so the sequence column gets 1/15 of the table width.
            float[] widths = new float[] { 1, 3, 3, 2, 2, 2, 2 };
            PdfPTable table = o.CreatePDFTable(7, widths);
            table.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("工程名称");
            o.AddToCell2("工艺流程");
            o.AddToCell2("专业承包价");
            o.AddToCell2("专业甲供材料价");
            o.AddToCell2("专业乙供材料价");
            o.AddToCell2("备注");
            return table;
        }
    }
}
