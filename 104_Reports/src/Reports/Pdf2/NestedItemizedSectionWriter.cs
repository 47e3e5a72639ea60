/*
 * Renders a measure-items section whose four-column table flattens a nested XML tree of any depth
 * into rows, in document order. WriteCsxm writes the heading and unit-project lines and opens the
 * table. It then resets the static running total and hands the node from GlobalCache.ReadNode_Temp
 * to the recursive WriteProjectInfo. That method adds rows through the same PDFGenerate instance
 * and accumulates leaf amounts into the static field. Once the recursion returns, WriteCsxm
 * appends the total row from that field and places the table in the section.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace Reports.Pdf2
{
    public class NestedItemizedSectionWriter
    {
        /// <summary>
        /// A running total shared by WriteCsxm and every level of WriteProjectInfo's recursion.
        /// Being static, it outlives each call, so each section must reset it before filling.
        /// </summary>
        private static double sumFlValue = 0.0;

        /// <summary>
        /// 表头
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        static PdfPTable CreatTableHead(PDFGenerate o)
        {
            o.SetFont(N_ConstString.hehei, 9f);
            //                                     序号                              名称               金额         备注
            float[] widths = { 1f, 5f, 2f, 2f };

            PdfPTable contenttable = o.CreatePDFTable(4, widths);

            // Repeats the header row on every page the table spans.
            contenttable.HeaderRows = 1;

            o.AddToCell2(N_ConstString.Xh);
            o.AddToCell2(N_ConstString.csxm);
            o.AddToCell2(N_ConstString.je);
            o.AddToCell2(N_ConstString.bz);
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

            // Without this reset, a second report in the same process would start from the
            // previous section's total.
            sumFlValue = 0.0;

            XmlNode xnNew = globalCache.ReadNode_Temp(N_ConstString.csxm_xpath);

            WriteProjectInfo(pdfGenerate, globalCache, xnNew);

            pdfGenerate.AddToCell2(N_ConstString.zj, 1, 2);
            pdfGenerate.AddToCell2_Right(
                PDFGenerate.ConvertJE(Math.Round(sumFlValue, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(contenttable, sec);
            pdfGenerate.NewSectionPage(sec);
        }
        /// <summary>
        /// 计算汇总结果,自动填写
        /// </summary>
        /// <param name="o"></param>
        /// <param name="s"></param>
        /// <param name="xn"></param>
        static void WriteProjectInfo(PDFGenerate o, GlobalCache s, XmlNode xn)
        {
            // Group elements print their own row with an empty remark cell and then recurse into
            // their children. Every other element is a leaf row, so rows come out depth-first in
            // document order.
            foreach (XmlNode xnode in xn.ChildNodes)
            {
                XmlElement xe = (XmlElement)xnode;

                if (xe.LocalName == N_ConstString.csxm_node1)
                {
                    o.AddToCell2(xe.GetAttribute(N_ConstString.xh));
                    o.AddToCell2_Left(xe.GetAttribute(N_ConstString.flxm), 1, 1);
                    // Group amounts are printed as given, without rounding, and never summed. Only
                    // leaves count, so a group of 300 that holds a sub-group with leaves 50 and
                    // 150 plus a leaf of 100 totals 300.
                    o.AddToCell2_Right(
                        PDFGenerate.ConvertJE(xe.GetAttribute(N_ConstString.je)), 1, 1);
                    o.AddToCell2_Left("", 1, 1);
                    WriteProjectInfo(o, s, xnode);
                }
                else
                {
                    o.AddToCell2(xe.GetAttribute(N_ConstString.xh));
                    // The leaf name gets a labelled work-place suffix and then a labelled
                    // test-name suffix, each only when its attribute is non-empty. With WORKPLACE
                    // "A" and TESTNAME empty, only the work-place part is appended.
                    o.AddToCell2_Left(xe.GetAttribute(N_ConstString.flxm) +
                        (xe.GetAttribute("WORKPLACE") == "" ? "" : "工作地点：" + xe.GetAttribute("WORKPLACE")) +
                        (xe.GetAttribute("TESTNAME") == "" ? "" : "试验名称：" + xe.GetAttribute("TESTNAME"))
                        , 1, 1);
                    o.AddToCell2_Right(
                        PDFGenerate.ConvertJE(xe.GetAttribute(N_ConstString.je))
                        , 1, 1);
                    o.AddToCell2_Left(
                        xe.GetAttribute(N_ConstString.bz)
                        , 1, 1);
                    sumFlValue +=
                        Convert.ToDouble(xe.GetAttribute(N_ConstString.je) == "" ?
                        "0" : xe.GetAttribute(N_ConstString.je));
                }
            }
        }
    }
}
