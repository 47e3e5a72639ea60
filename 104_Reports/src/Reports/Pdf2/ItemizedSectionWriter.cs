/*
 * Renders a measure-items section with the same heading and unit-project lines, followed by a
 * three-column table built from the children of one node returned by GlobalCache.ReadNode_Temp.
 * Each child named csxm_node1 is a group: its own row is printed, then one row for each child
 * element beneath it. CreatTableHead must run before any rows are added, because cells go through
 * the PDFGenerate instance in call order. The total row is appended last and sums only the rows
 * under groups, never the group amounts themselves.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace Reports.Pdf2
{
    public class ItemizedSectionWriter
    {
        /// <summary>
        /// 表头
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        static PdfPTable CreatTableHead(PDFGenerate o)
        {
            o.SetFont(N_ConstString.hehei, 9f);
            //                                     序号                              名称               金额         
            float[] widths = { 1f, 5f, 2f};

            PdfPTable contenttable = o.CreatePDFTable(3, widths);

            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of every page the
            // table spills onto.
            contenttable.HeaderRows = 1;

            o.AddToCell2(N_ConstString.Xh);
            o.AddToCell2(N_ConstString.csxm);
            o.AddToCell2(N_ConstString.je);
            return contenttable;
        }
        /// <summary>
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteCsxm(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section sec = pdfGenerate.CreateSection(N_ConstString.csxm_Chinese, 1, globalCache.chap);

            pdfGenerate.SetFont(N_ConstString.hehei, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, N_ConstString.csxm_Chinese), sec);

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

            XmlNode xn = globalCache.ReadNode_Temp(N_ConstString.csxm_xpath);

            foreach (XmlNode xnode in xn.ChildNodes)
            {
                XmlElement xe = (XmlElement)xnode;

                // Children with any other local name are skipped and add nothing to the table or
                // the total.
                if (xe.LocalName == N_ConstString.csxm_node1)
                {
                    pdfGenerate.AddToCell2(xe.GetAttribute(N_ConstString.xh));
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute(N_ConstString.flxm), 1, 1);
                    var v = xe.GetAttribute(N_ConstString.je);
                    // The group amount is printed but not added to sumDKValue, so a group of 300
                    // with members 100 and 200 gives a total of 300, not 600.
                    double dValue = Convert.ToDouble(v == "" ? "0" : xe.GetAttribute(N_ConstString.je));

                    pdfGenerate.AddToCell2_Right(
                        PDFGenerate.ConvertJE(Math.Round(dValue, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);


                    // Only one level below a group is read; elements nested deeper under a member
                    // are not printed.
                    foreach (XmlElement xe1 in xnode.ChildNodes)
                    {
                        pdfGenerate.AddToCell2(xe1.GetAttribute(N_ConstString.xh));
                        pdfGenerate.AddToCell2_Left(xe1.GetAttribute(N_ConstString.flxm), 1, 1);
                        double dValue1 = Convert.ToDouble(xe1.GetAttribute(N_ConstString.je) == "" ? "0" : xe1.GetAttribute(N_ConstString.je));
                        // Unrounded values are summed and only the final total is rounded, so two
                        // rows of 0.004 each print as 0.00 while the total prints 0.01.
                        sumDKValue += dValue1;
                        pdfGenerate.AddToCell2_Right(
                            PDFGenerate.ConvertJE(Math.Round(dValue1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    }
                }
            }

            //总计
            pdfGenerate.AddToCell2(N_ConstString.zj, 1, 2);
            pdfGenerate.AddToCell2_Right(
                PDFGenerate.ConvertJE(Math.Round(sumDKValue, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(contenttable, sec);
            pdfGenerate.NewSectionPage(sec);
        }
    }
}
