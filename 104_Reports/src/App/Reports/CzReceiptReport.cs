/*
 * Writes a "费用明细" PDF section for the fee rows in globalCache.doc_temp whose f_tzflx is "1": a
 * title, the unit project name with its section number, then a six-column table. CreateTableHeader
 * lays out the columns and header row; WriteJrgjx fills one row per matching element and ends with
 * a total. Font and current table live in pdfGenerate, so the order of SetFont and cell calls
 * decides how each cell looks.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace App.Reports
{
    public class CzReceiptReport
    {
        /// <summary>
        /// 创建表头
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <returns></returns>
        private static PdfPTable CreateTableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(PDFSetting.Instance.FontFamilyEn, 9, 1);
            // Relative widths: the name column gets 5 parts, 月份 and 节省价款百分比 get 3 each.
            float[] widths = { 2, 5, 2, 3, 3, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            // iTextSharp repeats this first row at the top of each page the table spans.
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("费用项目名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("月份");
            pdfGenerate.AddToCell2("节省价款百分比");
            pdfGenerate.AddToCell2("考核优秀奖励金额");

            return table;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteJrgjx(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section1 = pdfGenerate.CreateSection("费用明细", 1, globalCache.chap);
            pdfGenerate.SetFont(PDFSetting.Instance.FontFamilyEn, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "费用明细"), section1);
            pdfGenerate.SetFont(PDFSetting.Instance.FontFamilyEn, 9);

            Phrase phrTmp = pdfGenerate.CreatePhrase("单位工程：");
            Chunk chunTmp = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（标段编号：" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrTmp, chunTmp), section1);

            // Cells are added through pdfGenerate, so the header must be built before any data
            // cell is added.
            PdfPTable table = CzReceiptReport.CreateTableHeader(pdfGenerate);
            pdfGenerate.SetFont(PDFSetting.Instance.FontFamilyEn, 9);
            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes("/project/f_file_body/row[@f_qdqdtabg = '里程碑实施增加的费用']");
            decimal je = 0.0m;
            foreach (XmlNode item in nodeList)
            {
                XmlElement item1 = (XmlElement)item;
                // Only value "1" is taken; a missing attribute reads as an empty string and is
                // skipped.
                if (item1.GetAttribute("f_tzflx") == "1")
                {
                    // Each data row is six cells in column order: serial, left-aligned name, unit,
                    // formatted 金额, then two empty cells.
                    pdfGenerate.AddToCell2(item1.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left(item1.GetAttribute("f_xmmc"));
                    pdfGenerate.AddToCell2(item1.GetAttribute("单位"));
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(item1.GetAttribute("金额")));
                    pdfGenerate.AddToCell2_Right("");
                    // The total sums 备注 rather than 金额; an empty value adds 0 and a non-numeric
                    // one throws. With 备注 "3" and "4.25", je becomes 7.25.
                    je += Convert.ToDecimal((item1.GetAttribute("备注") == "" ? "0" : item1.GetAttribute("备注")));
                    pdfGenerate.AddToCell2_Right("");
                }
            }

            pdfGenerate.AddToCell2("合计:", 1, 5);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(je.ToString()));


            // The table is placed in the section only after all rows, including the total, have
            // been added.
            pdfGenerate.AddInSection(table, section1);
            pdfGenerate.NewSectionPage(section1);
        }
    }
}
