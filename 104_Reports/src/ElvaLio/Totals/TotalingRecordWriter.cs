/*
 * Renders a PDF section with a six-column fee and tax table for the unit-project elements in
 * globalCache.doc_temp, filling every column from element attributes and closing with a total of
 * the 税率 values. Each public method creates the section, adds the title and the lead-in built from
 * strDwgcMC and strDwgcBH, builds the header through NewCreateTable, writes one row per element,
 * then a note row whose last cell holds the rounded total, and attaches the table before
 * NewSectionPage. WriteFilteredRecords skips elements whose 方向 matches one of five values, and
 * only the rows it lists enter the total.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ElvaLio.Totals
{
    public class TotalingRecordWriter
    {
        /// <summary>
        /// Creates the table with the header row, adding cells through pdfGenerate in column order;
        /// the bold font it sets stays active until the caller resets it.
        /// </summary>
        private static PdfPTable NewCreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.STSONG_LIGHT, 9, iTextSharp.text.Font.BOLD);
            float[] fls = { 1f, 3f, 5f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, fls);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程类别");
            pdfGenerate.AddToCell2("单位工程名称");
            pdfGenerate.AddToCell2("取费表费率(%)");
            pdfGenerate.AddToCell2("纳税地点");
            pdfGenerate.AddToCell2("税率(%)");
            return table;
        }

        public static void WriteAllRecords(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("工程量清单取费一览表", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont.STSONG_LIGHT, 18, iTextSharp.text.Font.BOLD);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单取费一览表"), section);

            pdfGenerate.SetFont(BaseFont.STSONG_LIGHT, 9);
                        Phrase phrase = pdfGenerate.CreatePhrase("　本标价依据按照");
            Chunk chk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "　　(" + globalCache.strDwgcBH + ")　");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chk), section);


            PdfPTable table = NewCreateTable(pdfGenerate);
                        // Switches back to regular 9-point text so data rows are not bold like the
                        // header.
                        pdfGenerate.SetFont(BaseFont.STSONG_LIGHT, 9);
                        XmlNodeList nodes = globalCache.doc_temp.SelectNodes("投标总表/数据/单位工程列表/单位工程");
            int i = 1;
            // The sum uses the raw 税率 attribute text, not the ConvertJE display form, so cell
            // formatting does not affect the total.
            decimal sum = 0;
            for (int j = 0; j < nodes.Count; j++)
            {
                XmlNode node = nodes[j];
                XmlElement el = (XmlElement)node;
                pdfGenerate.AddToCell2(i++.ToString());
                pdfGenerate.AddToCell2(el.GetAttribute("工程类别"));
                pdfGenerate.AddToCell2_Left(el.GetAttribute("单位工程名称"), 1, 1);
                pdfGenerate.AddToCell2_Right(el.GetAttribute("纳税地点"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(el.GetAttribute("费率")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("税率")), 1, 1);
                // An empty attribute counts as 0; any other text must parse as a decimal under the
                // current culture, or Convert.ToDecimal throws FormatException and the section is
                // never added.
                sum += Convert.ToDecimal((el.GetAttribute("税率")) == "" ? "0" : el.GetAttribute("税率"));
            }
            // The note takes the arguments 1, 5, and the total cell after it fills the sixth
            // column, under 税率.
            pdfGenerate.AddToCell2("说明：工程量清单其他项目清单按照施标投[2012]29号文标准执行。", 1, 5);
            // Rounds to two places with halves away from zero, so 3.125 becomes 3.13 and -3.125
            // becomes -3.13, instead of banker's rounding.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table goes into the section only once the total row is complete, then the
            // section gets its new page.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
        public static void WriteFilteredRecords(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("工程量清单取费一览表", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont.STSONG_LIGHT, 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单取费一览表"), section);

            pdfGenerate.SetFont(BaseFont.STSONG_LIGHT, 9);
            Phrase phrase = pdfGenerate.CreatePhrase("　本标价依据按照");
            Chunk chk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "　　(" + globalCache.strDwgcBH + ")　");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chk), section);
            PdfPTable table = NewCreateTable(pdfGenerate);
            pdfGenerate.SetFont(BaseFont.STSONG_LIGHT, 9);
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes("投标总表/数据/单位工程列表/单位工程");
            int i = 1;
            // Only rows that pass the filter add to this sum, so the total matches the listed
            // rows.
            decimal sum = 0;
            for (int j = 0; j < nodes.Count; j++)
            {
                XmlNode node = nodes[j];
                XmlElement el = (XmlElement)node;
                string fx = el.GetAttribute("方向");
                // A missing 方向 attribute reads as an empty string, so the element is listed and
                // counted.
                if (fx != "特殊" && fx != "预制" && fx != "建筑材料" && fx != "预制成品" && fx != "材料款")
                {
                    pdfGenerate.AddToCell2(i++.ToString());
                    pdfGenerate.AddToCell2(el.GetAttribute("工程类别"));
                    pdfGenerate.AddToCell2_Left(el.GetAttribute("单位工程名称"), 1, 1);
                    pdfGenerate.AddToCell2_Right(el.GetAttribute("纳税地点"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(el.GetAttribute("费率")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("税率")), 1, 1);
                    sum += Convert.ToDecimal((el.GetAttribute("税率")) == "" ? "0" : el.GetAttribute("税率"));
                }
            }
            pdfGenerate.AddToCell2("说明：工程量清单其他项目清单按照施标投[2012]29号文标准执行。", 1, 5);
            // The rounded total covers only the rows this method listed, with the same
            // away-from-zero rounding.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
