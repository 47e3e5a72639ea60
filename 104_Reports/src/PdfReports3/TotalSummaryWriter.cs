/*
 * Writes a section that lists contractor rows from the temp document as a five-column table and
 * closes it with a total row. Each TableItem under Root/Table_20181227115656TBKD adds five cells
 * in column order. Its F_SCHTJE amount is added to a running decimal sum, which is rounded and
 * printed in the final row.
 */
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using Alvorio.ZTB.DataBases;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog2;
using System;
using System.Data.OleDb;
using System.Xml;

namespace PdfReports3
{
    public class TotalSummaryWriter
    {
        private static readonly string XinYiSongTiJianTi = StringResources.StringTable.kq4RYwmW3S(0);

        private static PdfPTable CreatePDFTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(XinYiSongTiJianTi, 9, 1);
            float[] widths = { 1f, 3f, 3f,2f,2f };
            PdfPTable ptable = pdfGenerate.CreatePDFTable(5, widths);
            // iTextSharp repeats this single header row on each page the table spans.
            ptable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("施工单位");
            pdfGenerate.AddToCell2("工程名称");
            pdfGenerate.AddToCell2("合同金额");
            pdfGenerate.AddToCell2("备注");
            return ptable;
        }

        public static void WriteSummarySection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("主要工程承包单位", 1, globalCache.chap);
            pdfGenerate.SetFont(XinYiSongTiJianTi, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主要工程承包单位"), section);
            pdfGenerate.SetFont(XinYiSongTiJianTi, 9);
            Phrase phrase = pdfGenerate.CreatePhrase("招标单位：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.kq4RYwmW3S(122) + globalCache.strDwgcBH + StringResources.StringTable.kq4RYwmW3S(128));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            PdfPTable ptable = CreatePDFTable(pdfGenerate);
            pdfGenerate.SetFont(XinYiSongTiJianTi, 9);
            // The path is relative to the document, so it matches only when the root element is
            // named Root. When nothing matches, the list is empty and the total prints as 0.
            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes(@"Root/Table_20181227115656TBKD/TableItem");
            decimal jexhj;

            jexhj = 0;
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlNode childNode = nodeList[i];
                XmlElement childEle = (XmlElement)childNode;
                pdfGenerate.AddToCell2(childEle.GetAttribute("F_XH"));
                pdfGenerate.AddToCell2_Left(childEle.GetAttribute("F_SGDW"),1,1);
                pdfGenerate.AddToCell2_Left(childEle.GetAttribute("F_GCMC"),1,1);
                // An empty amount counts as 0. Any other text is parsed by Convert.ToDecimal using
                // the current culture and throws FormatException if it is not numeric. Row amounts
                // are summed without rounding.
                jexhj = jexhj + Convert.ToDecimal(childEle.GetAttribute("F_SCHTJE") == "" ? "0" : childEle.GetAttribute("F_SCHTJE"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childEle.GetAttribute("F_SCHTJE")),1,1);
                pdfGenerate.AddToCell2_Left(childEle.GetAttribute("F_BZ"),1,1);
            }
            // The label call passes 1 and 3. With the amount cell and the blank remark cell after
            // it, this completes the five-column grid.
            pdfGenerate.AddToCell2("合 计", 1, 3);
            // The total is rounded once, half away from zero. A sum of 10.005 prints from 10.01,
            // where the default banker's rounding would give 10.00.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jexhj, 2, MidpointRounding.AwayFromZero).ToString()),1,1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(ptable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
