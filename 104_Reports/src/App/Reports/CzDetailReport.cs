/*
 * Builds one "费用明细" section of a PDF: a large title, a line naming the unit project and its
 * section number from globalCache, and a six-column table of the fee rows in globalCache.doc_temp
 * whose f_tzflx is "0". CreateTableHeader creates the table and its header row, then WriteJrgcl
 * appends one row per matching element and a closing total row. The current font and the table
 * being filled are held by pdfGenerate, so each SetFont and cell call affects whatever is created
 * after it.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace App.Reports
{
    public class CzDetailReport
    {
        /// <summary>
        /// 创建表头
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <returns></returns>
        private static PdfPTable CreateTableHeader(PDFGenerate pdfGenerate)
        {
            // Fonts are state on pdfGenerate, so this must come before the header cells it should
            // style.
            pdfGenerate.SetFont(PDFSetting.Instance.FontFamilyEn, 9, 1);
            float[] widths = { 2, 5, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            table.HeaderRows = 1;

            // AddToCell2 takes no table argument and fills the next free cell, so these six calls
            // make exactly one header row.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("费用项目名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("金额");
            pdfGenerate.AddToCell2("考核合格惩罚金额");
            pdfGenerate.AddToCell2("考核优秀奖励金额");

            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteJrgcl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section1 = pdfGenerate.CreateSection("费用明细", 1, globalCache.chap);
            pdfGenerate.SetFont(PDFSetting.Instance.FontFamilyEn, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "费用明细"), section1);
            pdfGenerate.SetFont(PDFSetting.Instance.FontFamilyEn, 9);

            Phrase phrTmp = pdfGenerate.CreatePhrase("单位工程：");
            Chunk chunTmp = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（标段编号：" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrTmp, chunTmp), section1);

            PdfPTable table = CzDetailReport.CreateTableHeader(pdfGenerate);
            // Resets the font so data rows are not drawn in the header font.
            pdfGenerate.SetFont(PDFSetting.Instance.FontFamilyEn, 9);
            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes("/project/f_file_body/row[@f_qdqdtabg = '里程碑实施增加的费用']");
            decimal je = 0.0m;
            foreach (XmlNode item in nodeList)
            {
                XmlElement item1 = (XmlElement)item;
                // GetAttribute returns an empty string for a missing attribute, so rows lacking
                // f_tzflx, or holding any value other than "0", produce no row.
                if (item1.GetAttribute("f_tzflx") == "0")
                {
                    pdfGenerate.AddToCell2(item1.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left(item1.GetAttribute("f_xmmc"));
                    pdfGenerate.AddToCell2(item1.GetAttribute("单位"));
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(item1.GetAttribute("金额")));
                    pdfGenerate.AddToCell2_Right("");
                    // The total is summed from 备注, not from the 金额 shown in the row; an empty 备注
                    // counts as 0 and a non-numeric one makes Convert.ToDecimal throw. For 备注
                    // values "12.5", "" and "7.5", je ends at 20.0.
                    je += Convert.ToDecimal((item1.GetAttribute("备注") == "" ? "0" : item1.GetAttribute("备注")));
                    pdfGenerate.AddToCell2_Right("");
                }
            }

            // The total row is written even when no row matched, showing je as 0.
            pdfGenerate.AddToCell2("合计:", 1, 5);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(je.ToString()));

            pdfGenerate.AddInSection(table, section1);
            pdfGenerate.NewSectionPage(section1);
        }
    }
}
