/*
 * Builds a PDF chapter that summarises bidders for unit projects: a title, the project name and a
 * six-column table with one row per TDWGC node from the global cache, closed by a totals row. The
 * header comes from CreatePdfPTable and the body from WriteDwhz, both writing through one
 * generator instance, so the header must be made first. Each row takes fee amounts from the node's
 * TKCHZB children and a combined amount from the node's own QDJE and ZGJE attributes. The totals
 * row sums the unrounded row values.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Reports
{
    public class SubtotalReportWriter
    {
        static PdfPTable CreatePdfPTable(Alvorio.ZTB.Core.PDFGenerate pDFGenerate)
        {
            pDFGenerate.SetFont(Properties.Resources.strMINGTI, 9f);
            // The widths give the serial column 1 part and the bidder column 5, against 3 for the
            // amount label and 2 for each fee column.
            float[] widths = new float[]
            {
                1,
                5,
                3,
                2,
                2,
                2
            };
            PdfPTable table = pDFGenerate.CreatePDFTable(6, widths);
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
            // The nested table spans the last three outer columns, so together with the serial,
            // bidder and amount label cells the header row fills six.
            pDFGenerate.AddToCell2(nestTable, 1, 3);

            return table;
        }

        public static void WriteDwhz(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter("单位工程投标人汇总表");

            pdfGenerate.SetFont(Properties.Resources.strMINGTI, 18f, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "单位工程投标人汇总表"), chapter);

            pdfGenerate.SetFont(Properties.Resources.strMINGTI, 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("项目：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter);

            PdfPTable dwhztable = CreatePdfPTable(pdfGenerate);

            int nSerialNum = 1;
            // Each TDWGC node under the project root path yields one row, numbered from 1 by the
            // post-increment below.
            XmlNodeList gcNodes = globalCache.ReadNodes(ClsGlobal.STRXMQMB + "TDWGCLB/TDWGC");
            decimal dGCZHJ = 0;
            decimal dGLF = 0;
            decimal dZGJ = 0;
            decimal dBKYJ = 0;
            for (int i = 0; i < gcNodes.Count; i++)
            {
                XmlNode gcNode = gcNodes[i];
                XmlElement gcElement = (XmlElement)gcNode;
                // Per-node amounts start at zero, so a fee type with no matching child shows 0.
                decimal d1 = 0;decimal d2 = 0;decimal d3 = 0;decimal d4 = 0;
                pdfGenerate.AddToCell2((nSerialNum++).ToString());
                pdfGenerate.AddToCell2_Left(gcElement.GetAttribute("DWMC"), 1, 1);
                
                XmlNodeList nodes_glf = gcNode.SelectNodes("TKCHZB");
                // Each matching child overwrites its variable rather than adding to it, so two
                // management-fee children of 100 and 50 leave d1 = 50; other FYLXID values are
                // skipped.
                foreach (XmlNode node_glf in nodes_glf)
                {
                    XmlElement xml_glf = (XmlElement) node_glf;
                    if (xml_glf.GetAttribute("FYLXID") == ClsGlobal.STR_ZLJE_FYLXID_GLF)
                    {//管理服务费
                        // An empty or absent ZHJE becomes ClsGlobal.STRZERO because
                        // Convert.ToDecimal throws on an empty string; other non-numeric text
                        // still throws.
                        d1 = Convert.ToDecimal(xml_glf.GetAttribute("ZHJE") == ""
                                                   ? ClsGlobal.STRZERO
                                                   : xml_glf.GetAttribute("ZHJE"));
                    }
                    else if (xml_glf.GetAttribute("FYLXID") == ClsGlobal.STR_ZLJE_FYLXID_ZZJ)
                    {//暂估价
                        d3 = Convert.ToDecimal(xml_glf.GetAttribute("ZHJE") == ""
                                                   ? ClsGlobal.STRZERO
                                                   : xml_glf.GetAttribute("ZHJE"));
                    }
                    else if (xml_glf.GetAttribute("FYLXID") == ClsGlobal.STR_ZLJE_FYLXID_BKYJ)
                    {//不可预见费
                        d4 = Convert.ToDecimal(xml_glf.GetAttribute("ZHJE") == ""
                                                   ? ClsGlobal.STRZERO
                                                   : xml_glf.GetAttribute("ZHJE"));
                    }
                }
                //合计
                d2 = Convert.ToDecimal(gcElement.GetAttribute("QDJE") == ""
                                           ? ClsGlobal.STRZERO
                                           : gcElement.GetAttribute("QDJE"))
                     + Convert.ToDecimal(gcElement.GetAttribute("ZGJE") == ""
                                             ? ClsGlobal.STRZERO
                                             : gcElement.GetAttribute("ZGJE"));
                // Amounts follow the name in d1, d2, d3, d4 order and round half away from zero:
                // 2.665 shows as 2.67, where banker's rounding would give 2.66.
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(d1,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(d2,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(d3,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(d4,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // Totals use unrounded values: two rows of 1.004 each show 1.00, but their total
                // of 2.008 shows 2.01.
                dGCZHJ = dGCZHJ + d2;
                dGLF = dGLF + d1;
                dZGJ = dZGJ + d3;
                dBKYJ = dBKYJ + d4;
            }
            //合计
            pdfGenerate.AddToCell2("合 计", 1, 2);
            // The label cell spans two columns in place of serial and bidder, leaving four cells
            // for these sums.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dGLF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dGCZHJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dZGJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dBKYJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is added to the chapter before the chapter itself is handed over.
            pdfGenerate.AddInChapter(dwhztable, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }
    }
} //namespace Reports
