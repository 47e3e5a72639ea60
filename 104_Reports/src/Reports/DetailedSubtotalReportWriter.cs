/*
 * Builds a PDF chapter that summarises bidders for single projects: a title, the project name and
 * a six-column table with one row per TDXGC node read from the global cache, ended by a totals
 * row. CreatePdfPTable writes the header row through the generator, and WriteDxhz then adds body
 * cells through the same instance, so the calls must run in that order. Each row shows fee amounts
 * summed from the node's DWGCBQRH children next to the node's own QDJE plus ZGJE. Running totals
 * keep the unrounded values for the last row.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Reports
{
    public class DetailedSubtotalReportWriter
    {
        /// <summary>
        /// Writes the serial, bidder and amount labels, then a three-column nested table whose
        /// first cell spans its width above the three fee labels.
        /// </summary>
        static PdfPTable CreatePdfPTable(Alvorio.ZTB.Core.PDFGenerate pDFGenerate)
        {
            pDFGenerate.SetFont(Properties.Resources.strMINGTI, 9f);
            float[] widths = new float[]
            {
                1,
                5,
                3,
                3,
                3,
                3
            };
            PdfPTable table = pDFGenerate.CreatePDFTable(6, widths);
            // iTextSharp repeats this first row at the top of each page the table runs onto.
            table.HeaderRows = 1;

            pDFGenerate.AddToCell2("序号");
            pDFGenerate.AddToCell2("投标人");
            pDFGenerate.AddToCell2("暂列金额（单位：元）");
            widths = new float[] {2, 2, 2};
            PdfPTable nestTable = pDFGenerate.CreatePDFTable(widths);
            nestTable.AddCell(pDFGenerate.CreateCell2("其中：", 1, 3));
            nestTable.AddCell(pDFGenerate.CreateCell2("管理服务费"));
            nestTable.AddCell(pDFGenerate.CreateCell2("暂估价"));
            nestTable.AddCell(pDFGenerate.CreateCell2("不可预见费"));
            // Spanning three columns lets the header row fill all six columns.
            pDFGenerate.AddToCell2(nestTable, 1, 3);
            return table;
        }
        public static void WriteDxhz(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter("单项工程投标人汇总表");

            pdfGenerate.SetFont(Properties.Resources.strMINGTI, 18f, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "单项工程投标人汇总表"), chapter);

            pdfGenerate.SetFont(Properties.Resources.strMINGTI, 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("项目：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter);


            PdfPTable dwhztable = CreatePdfPTable(pdfGenerate);

            // With no nodes, the table holds only the header and a totals row built from zero
            // sums.
            XmlNodeList gcNodes = globalCache.ReadNodes(ClsGlobal.STRXMQMB + "TDXGCLB/TDXGC");
            decimal dGCZHJ = 0;
            decimal dGLF = 0;
            decimal dZGJ = 0;
            decimal dBKYJ = 0;
            int nSerialNum = 1;
            for (int i = 0; i < gcNodes.Count; i++)
            {
                XmlNode gcNode = gcNodes[i];
                decimal t1 = 0;
                decimal t2 = 0;
                decimal t3 = 0;
                decimal t4 = 0;
                XmlElement gcElement = (XmlElement) gcNode;
                pdfGenerate.AddToCell2((nSerialNum++).ToString());
                pdfGenerate.AddToCell2_Left(gcElement.GetAttribute("DWMC"), 1, 1);

                XmlNodeList nodes_1 = gcNode.SelectNodes("DWGCBQRH");
                // ZHJE values are added up by FYLXID, so two management-fee children of 100 and 50
                // give t1 = 150; other IDs are skipped. An empty or absent ZHJE is replaced by
                // ClsGlobal.STRZERO, since Convert.ToDecimal throws on an empty string.
                foreach (XmlNode node_1 in nodes_1)
                {
                    XmlElement xml_1 = (XmlElement) node_1;
                    if (xml_1.GetAttribute("FYLXID") == ClsGlobal.STR_ZLJE_FYLXID_GLF)
                    {//管理服务费
                        t1 += Convert.ToDecimal(xml_1.GetAttribute("ZHJE") == ""
                                                    ? ClsGlobal.STRZERO
                                                    : xml_1.GetAttribute("ZHJE"));
                    }
                    else if (xml_1.GetAttribute("FYLXID") == ClsGlobal.STR_ZLJE_FYLXID_ZZJ)
                    {//暂估价
                        t3 += Convert.ToDecimal(xml_1.GetAttribute("ZHJE") == ""
                                                    ? ClsGlobal.STRZERO
                                                    : xml_1.GetAttribute("ZHJE"));
                    }
                    if (xml_1.GetAttribute("FYLXID") == ClsGlobal.STR_ZLJE_FYLXID_BKYJ)
                    {//不可预见费
                        t4 += Convert.ToDecimal(xml_1.GetAttribute("ZHJE") == ""
                                                    ? ClsGlobal.STRZERO
                                                    : xml_1.GetAttribute("ZHJE"));
                    }
                }
                // t2 comes from the node itself, not its children: QDJE 1000 and ZGJE 200 give
                // 1200.
                t2 = Convert.ToDecimal(gcElement.GetAttribute("QDJE") == ""
                                           ? ClsGlobal.STRZERO
                                           : gcElement.GetAttribute("QDJE"))
                     + Convert.ToDecimal(gcElement.GetAttribute("ZGJE") == ""
                                             ? ClsGlobal.STRZERO
                                             : gcElement.GetAttribute("ZGJE"));
                // Cells fill left to right in call order, so the four amounts follow the name in
                // t1, t2, t3, t4 order. Rounding is half away from zero: 12.345 shows as 12.35.
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(t1,2,MidpointRounding.AwayFromZero).ToString()),1,1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(t2,2,MidpointRounding.AwayFromZero).ToString()),1,1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(t3,2,MidpointRounding.AwayFromZero).ToString()),1,1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(t4,2,MidpointRounding.AwayFromZero).ToString()),1,1);

                // Totals add unrounded values and round once: two rows of 0.005 each display 0.01,
                // yet their total is 0.01, not 0.02.
                dGCZHJ = dGCZHJ + t2;
                dGLF = dGLF + t1;
                dZGJ = dZGJ + t3;
                dBKYJ = dBKYJ + t4;
            }

            //合计
            pdfGenerate.AddToCell2("合 计", 1, 2);
            // The label cell above spans two columns in place of serial and name, leaving four
            // cells for these sums in the same order as the rows.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dGLF,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dGCZHJ,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dZGJ,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dBKYJ,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The chapter is handed over last, after the title, project line and table are in it.
            pdfGenerate.AddInSection(dwhztable, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }
    }
} //namespace Reports
