/*
 * Renders one report section: a heading, two lines with the unit project's number and name from
 * GlobalCache, then a four-column table of items that an XPath selects from globalCache.doc_temp.
 * CreatTableHead opens the table and writes its header through the PDFGenerate instance. WriteQtxm
 * then appends item rows and a closing total row through the same instance, so each cell lands in
 * the table in call order. Source rows whose flxm equals the total label are dropped, so the total
 * row written here is the only one.
 */
using Alvorio.ZTB.Core;

using System;
using System.Xml;

using iTextSharp.text;
using iTextSharp.text.pdf;

using PdfWriterDialog;

namespace App.Covers
{
    public class SummaryPageWriter
    {
        /// <summary>
        /// 表头
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        static PdfPTable CreatTableHead(PDFGenerate o)
        {
            o.SetFont(N_ConstString.hehei, 9f);
            //                                     序号                              名称               金额         备注
            float[] widths = {4f, 5f, 2f, 2f};

            // Header cells are added through the generator, not through contenttable, so this call
            // must come before the four AddToCell2 calls for them to land in this table.
            PdfPTable contenttable = o.CreatePDFTable(4, widths);

            o.AddToCell2(N_ConstString.Xh);
            o.AddToCell2(N_ConstString.csxm);
            o.AddToCell2(N_ConstString.je);
            o.AddToCell2(N_ConstString.bz);
            return contenttable;
        }
        public static void WriteQtxm(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section sec = pdfGenerate.CreateSection(N_ConstString.qtxm_Chinese, 1, globalCache.chap);

            pdfGenerate.SetFont(N_ConstString.hehei, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, N_ConstString.qtxm_Chinese), sec);

            pdfGenerate.SetFont(N_ConstString.hehei, 9f);
            pdfGenerate.AddInSection(
                pdfGenerate.CreateParagraph(0, N_ConstString.empty), sec);
            pdfGenerate.AddInSection(
                    pdfGenerate.CreateParagraph(0, N_ConstString.dwgcbh + globalCache.strDwgcBH), sec);
            pdfGenerate.AddInSection(
                    pdfGenerate.CreateParagraph(0, N_ConstString.dwgcmc + globalCache.strDwgcMC), sec);
            pdfGenerate.AddInSection(
                pdfGenerate.CreateParagraph(0, N_ConstString.empty), sec);

            PdfPTable contenttable = CreatTableHead(pdfGenerate);

            double sumDKValue = 0.0;

            XmlNodeList xnl = globalCache.doc_temp.SelectNodes(N_ConstString.qtxm_xpath);

            for (int i = 0; i < xnl.Count; ++i)
            {
                XmlElement xe = (XmlElement)xnl[i];

                // An element whose flxm matches the total label is left out entirely: it is
                // neither shown nor summed.
                if (xe.GetAttribute(N_ConstString.flxm) != N_ConstString.zj)
                {
                    if (xe.GetAttribute("ISOVERTABLE") == N_ConstString.one)
                    {
                        var v = xe.GetAttribute(N_ConstString.je);
                        sumDKValue += Convert.ToDouble(v == "" ? "0" : xe.GetAttribute(N_ConstString.je));
                    }

                    pdfGenerate.AddToCell2(xe.GetAttribute(N_ConstString.xh));
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute(N_ConstString.flxm), 1, 1);
                    pdfGenerate.AddToCell2_Right(
                        PDFGenerate.ConvertJE(
                        xe.GetAttribute(N_ConstString.je))
                        , 1, 1);
                    pdfGenerate.AddToCell2(xe.GetAttribute(N_ConstString.bz));
                }
            }
            //总计
            pdfGenerate.AddToCell2(N_ConstString.zj, 1, 2);
            // Rounds half away from zero to two places, so a sum of 0.125 prints from 0.13 rather
            // than the banker's-rounding 0.12.
            pdfGenerate.AddToCell2_Right(
                PDFGenerate.ConvertJE(
                Math.Round(sumDKValue, 2,MidpointRounding.AwayFromZero).ToString())
                , 1, 1);
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(contenttable, sec);
            pdfGenerate.NewSectionPage(sec);
        }
    }
}
