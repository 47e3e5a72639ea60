/*
 * Builds the unit-project estimate chapter of a PDF report: a title, a project-name line from
 * globalCache.strXMMC, then a five-column table filled from the DWGC_GCSINFO/WT_DXRXX nodes of
 * globalCache. CreateTSMSTable supplies the table with its header, WriteDwhz_New16 appends one row
 * per node and then a total row, and only after all rows are in is the table put into the chapter
 * and the chapter added through pdfGenerate.
 */
using System;
using System.Xml;
using PdfWriterDialog;
using Alvorio.ZTB.Core;

namespace PdfReports
{
    /// <summary>
    /// 单位工程投资估算表
    /// </summary>
    ///
    ///
    /// 说明：
    /// 1、变量定义的位置：将每个section段内的变量定义在方法内，这样便于查看代码
    public class DwhzNewReportWriter
    {
        private static iTextSharp.text.pdf.PdfPTable CreateTSMSTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(xzdma.FONT_TABLE_CONTENT, 9);
            // Relative widths: the name column gets 5/15 of the table width, the serial column
            // 1/15 and each amount column 3/15.
            float[] ALL_MAX_LEN = { 1f, 5f, 3f, 3f, 3f };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(5, ALL_MAX_LEN);
            table.HeaderRows = 1;
            //表头数据
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("概算金额（万元）");
            // Headers for the two cost columns are built as a separate two-column table (a
            // grouping cell created with 1, 2, then the two headings) and handed to AddToCell2 as
            // one cell with 1, 2, beside the three plain headers.
            ALL_MAX_LEN = new float[] { 2, 2 };
            iTextSharp.text.pdf.PdfPTable table2 = pdfGenerate.CreatePDFTable(ALL_MAX_LEN);
            table2.AddCell(pdfGenerate.CreateCell2("其中", 1, 2));
            table2.AddCell(pdfGenerate.CreateCell2("建筑工程费（万元）"));
            table2.AddCell(pdfGenerate.CreateCell2("安装工程费（万元）"));

            pdfGenerate.AddToCell2(table2, 1, 2);


            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDwhz_New16(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //创建单位工程投资估算表
            iTextSharp.text.Chapter chap = pdfGenerate.CreateChapter("单位工程投资估算表");

            //创建标题，并添加内容
            pdfGenerate.SetFont(xzdma.FONT_TABLE_CONTENT, 18, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "单位工程投资估算表"), chap);
            pdfGenerate.SetFont(xzdma.FONT_TABLE_CONTENT, 9);
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chap);

            //建立第一个表
            iTextSharp.text.pdf.PdfPTable ts_table = CreateTSMSTable(pdfGenerate);

            //加条目数
            decimal hj;
            // Running totals start at zero, so with no nodes the table holds only its header and a
            // total row of zeros.
            hj = 0;
            decimal hj_jz;
            hj_jz = 0;
            decimal hj_az;
            hj_az = 0;
            int iSerial;
            iSerial = 1;

            System.Xml.XmlNodeList nodeList;
            nodeList = globalCache.ReadNodes("DWGC_GCSINFO/WT_DXRXX");
            //添加xml里的数据
            for (int i = 0; i < nodeList.Count; i++)
            {
                System.Xml.XmlNode node;
                node = nodeList[i];
                System.Xml.XmlElement xml_element = (XmlElement)node;
                pdfGenerate.AddToCell2((iSerial++).ToString());
                pdfGenerate.AddToCell2(xml_element.GetAttribute("COL1"), 0, xzdma.FONT_TABLE_CONTENT, 1, 1);
                decimal decGcfJe, decJzfje, decZcflje;
                // An empty or missing attribute counts as 0 (GetAttribute returns an empty string
                // for both); any other non-numeric text makes Convert.ToDecimal throw, and parsing
                // follows the current culture's number format.
                decGcfJe = System.Convert.ToDecimal(xml_element.GetAttribute("COL2") == "" ? "0" : xml_element.GetAttribute("COL2"));
                decJzfje = System.Convert.ToDecimal(xml_element.GetAttribute("COL3") == "" ? "0" : xml_element.GetAttribute("COL3"));
                decZcflje = System.Convert.ToDecimal(xml_element.GetAttribute("COL4") == "" ? "0" : xml_element.GetAttribute("COL4"));
                // Cells show the raw attribute text through ConvertJE, while the totals use the
                // parsed values.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xml_element.GetAttribute("COL2")), 1, 1);//金额
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xml_element.GetAttribute("COL3")), 1, 1);//建筑工程费（万元）
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xml_element.GetAttribute("COL4")), 1, 1);//安装工程费（万元）

                hj += (decGcfJe);
                hj_jz += (decJzfje);
                hj_az += (decZcflje);
            }
            //添加合计项
            pdfGenerate.AddToCell2("合计", 1, 2);
            // Totals are rounded to 2 places half away from zero, so a sum of 3.125 prints as 3.13
            // rather than the 3.12 that Math.Round's default half-to-even mode gives.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(hj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(hj_jz, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(hj_az, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            //增加表格到报告
            pdfGenerate.AddInChapter(ts_table, chap);

            pdfGenerate.AddInChapter(chap, true);

        }
    }
}
