/*
 * Builds the single-project estimate chapter in the same layout as the unit-project chapter, but
 * from the DXGC_GCSINFO/WT_DXRXX nodes. Each node supplies a serial number, its COL1 name and its
 * COL2 amount, while its building and installation costs are summed from the COL3 and COL4
 * attributes of its child nodes. CreateTSMSTable supplies the five-column header, WriteDxhz_New16
 * adds the rows and a total row, and the finished table goes into the chapter before the chapter
 * is added through pdfGenerate.
 */
using System;
using System.Xml;
using PdfWriterDialog;
using Alvorio.ZTB.Core;

namespace PdfReports
{
    /// <summary>
    /// 单项工程投资估算表
    /// </summary>
    ///
    ///
    /// 说明：
    /// 1、变量定义的位置：将每个section段内的变量定义在方法内，这样便于查看代码
    public class DxhzNewReportWriter
    {
        private static iTextSharp.text.pdf.PdfPTable CreateTSMSTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(xzdma.FONT_TABLE_CONTENT, 9);
            float[] ALL_MAX_LEN = { 1f, 5f, 3f, 3f, 3f };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(5, ALL_MAX_LEN);
            table.HeaderRows = 1;
            //表头数据
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("单位工程名称");
            pdfGenerate.AddToCell2("概算金额（万元）");
            ALL_MAX_LEN = new float[] { 2, 2 };
            iTextSharp.text.pdf.PdfPTable table2 = pdfGenerate.CreatePDFTable(ALL_MAX_LEN);
            table2.AddCell(pdfGenerate.CreateCell2("其中", 1, 2));
            table2.AddCell(pdfGenerate.CreateCell2("建筑工程费（万元）"));
            table2.AddCell(pdfGenerate.CreateCell2("安装工程费（万元）"));

            pdfGenerate.AddToCell2(table2, 1, 2);


            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDxhz_New16(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //创建单项工程投资估算表
            iTextSharp.text.Chapter chap = pdfGenerate.CreateChapter("单项工程投资估算表");

            //创建标题，并添加内容
            pdfGenerate.SetFont(xzdma.FONT_TABLE_CONTENT, 18, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "单项工程投资估算表"), chap);
            pdfGenerate.SetFont(xzdma.FONT_TABLE_CONTENT, 9);
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chap);

            //建立第一个表
            iTextSharp.text.pdf.PdfPTable ts_table = CreateTSMSTable(pdfGenerate);

            //加条目数
            decimal hj;
            hj = 0;
            decimal hj_jz;
            hj_jz = 0;
            decimal hj_az;
            hj_az = 0;
            // These are declared outside the loop, so decJzfje and decZcflje must be reset for
            // each row; without the reset a row would also carry the child sums of every earlier
            // row.
            decimal decGcfJe, decJzfje, decZcflje;
            int iSerial;
            iSerial = 1;

            System.Xml.XmlNodeList nodeList;
            nodeList = globalCache.ReadNodes("DXGC_GCSINFO/WT_DXRXX");
            //添加xml里的数据
            for (int i = 0; i < nodeList.Count; i++)
            {
                System.Xml.XmlNode node;
                node = nodeList[i];
                System.Xml.XmlElement xml_element = (XmlElement)node;

                pdfGenerate.AddToCell2((iSerial++).ToString());
                pdfGenerate.AddToCell2(xml_element.GetAttribute("COL1"), 0, xzdma.FONT_TABLE_CONTENT, 1, 1);
                // An empty or missing COL2 counts as 0; non-numeric text makes Convert.ToDecimal
                // throw.
                decGcfJe = System.Convert.ToDecimal(xml_element.GetAttribute("COL2") == "" ? "0" : xml_element.GetAttribute("COL2"));
                decJzfje = 0;
                decZcflje = 0;
                // Every child node is cast to XmlElement, so a text, whitespace or comment child
                // makes the cast throw InvalidCastException; COL3 and COL4 on the row element
                // itself are not read. Example: children with COL3 of 1.005 and 2 sum to 3.005,
                // which rounds half away from zero to 3.01.
                foreach (System.Xml.XmlNode childNode in node.ChildNodes)
                {
                    System.Xml.XmlElement childXmlElemnet = (XmlElement)childNode;
                    decJzfje += System.Convert.ToDecimal(childXmlElemnet.GetAttribute("COL3") == "" ? "0" : childXmlElemnet.GetAttribute("COL3"));
                    decZcflje += System.Convert.ToDecimal(childXmlElemnet.GetAttribute("COL4") == "" ? "0" : childXmlElemnet.GetAttribute("COL4"));

                }


                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xml_element.GetAttribute("COL2")), 1, 1);//金额
                // Only the displayed value is rounded, and the unrounded sums go into hj_jz and
                // hj_az, so two rows of 0.005 each show 0.01 apiece while the total row shows
                // 0.01.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(decJzfje, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//建筑费
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(decZcflje, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//安装费
                hj += (decGcfJe);
                hj_jz += (decJzfje);
                hj_az += (decZcflje);
            }
            //添加合计项
            pdfGenerate.AddToCell2("合计", 1, 2);
            // Totals are rounded to 2 places half away from zero, like the per-row cost cells
            // above.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(hj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(hj_jz, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(hj_az, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);



            //增加表格到报告
            pdfGenerate.AddInSection(ts_table, chap);

            pdfGenerate.AddInChapter(chap, true);

        }
    }
}
