/*
 * Builds one PDF section holding a table of contracts and their amounts, read from the
 * "/Plan/Contracts" node of the cached temporary document. The table is filled through calls on
 * the shared generator that take no table argument, first by CreateHeaderTable, then once per row,
 * then by a closing totals row. Direct "Contract" children give one row for each
 * "GeneralSettleList" element. "ContractPackage" children are walked recursively, one row per
 * descendant. The static counters and totals are shared by every row writer and are reset only at
 * the start of WriteCsxm1, so the helpers depend on that reset having run first.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports2
{
    /// <summary>
    /// Holds report-wide state in static fields, so two reports built at the same time in one
    /// process would share the same row number and totals.
    /// </summary>
    public class DetailTablePage
    {
        /// <summary>
        /// Running sum of the "Yszje" values. It is written out after rounding in the totals row.
        /// </summary>
        private static decimal totalPrice = default(decimal);

        private static decimal totalPrice_YS = default(decimal);

        private static decimal totalPrice_ZG = default(decimal);

        private static decimal totalPrice_HT = default(decimal);

        /// <summary>
        /// Next row number. It is post-incremented by every row writer, so rows from plain
        /// contracts and from packages share one sequence starting at 1.
        /// </summary>
        private static int count = 1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGen)
        {
            pdfGen.SetFont(GlobalApp.FONT_KAI, 9f, 1);
            // Ten column widths with four leading text columns; the remaining six match the nested
            // header table built below.
            float[] widths = new float[10] { 1f, 2f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable tb = pdfGen.CreatePDFTable(10, widths);
            // In iTextSharp, HeaderRows = 1 makes the first row repeat at the top of every page
            // the table breaks onto.
            tb.HeaderRows = 1;
            pdfGen.AddToCell2("序号");
            pdfGen.AddToCell2("施工单位");
            pdfGen.AddToCell2("合同编号");
            pdfGen.AddToCell2("合同名称");
            // The nested table has six equal columns. Three group titles are created with extra
            // arguments 1, 2, and each is followed by a pair of previous-batch and current-batch
            // labels.
            widths = new float[6] { 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable tb2 = pdfGen.CreatePDFTable(widths);
            tb2.AddCell(pdfGen.CreateCell2("合同累计付款", 1, 2));
            tb2.AddCell(pdfGen.CreateCell2("本次确认付款工程量", 1, 2));
            tb2.AddCell(pdfGen.CreateCell2("本次确认付款金额", 1, 2));
            tb2.AddCell(pdfGen.CreateCell2("上批次工程量"));
            tb2.AddCell(pdfGen.CreateCell2("本次工程量"));
            tb2.AddCell(pdfGen.CreateCell2("上批次工程量"));
            tb2.AddCell(pdfGen.CreateCell2("本次工程量"));
            tb2.AddCell(pdfGen.CreateCell2("上批次工程量"));
            tb2.AddCell(pdfGen.CreateCell2("本次工程量"));
            pdfGen.AddToCell2(tb2, 1, 6);
            return tb;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The same title string serves as the section name and, in the 18-point bold font set
            // next, as the visible heading.
            Section xj9SectionIn = pdfGenerate.CreateSection("工程实体工程量完成情况确认表", 1, globalCache.chap);
            pdfGenerate.SetFont(GlobalApp.FONT_KAI, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程实体工程量完成情况确认表"), xj9SectionIn);
            pdfGenerate.SetFont(GlobalApp.FONT_KAI, 9f);
            ProjectInfoWriter.SectionAddText1(globalCache.strDwgcMC, globalCache.strDXGCMC, pdfGenerate, xj9SectionIn);
            PdfPTable pdfTable = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(GlobalApp.FONT_KAI, 9f);
            // The totals and the row counter must be reset here, because the static fields keep
            // their values from any earlier report in the same process.
            totalPrice_HT = default(decimal);
            totalPrice = default(decimal);
            totalPrice_YS = default(decimal);
            totalPrice_ZG = default(decimal);
            count = 1;
            XmlNode xmlNode = globalCache.ReadNode_Temp("/Plan/Contracts");
            // The foreach casts each child to XmlElement, so a text or comment child of the
            // Contracts node would throw InvalidCastException. Children with other names are
            // skipped.
            foreach (XmlElement childNode in xmlNode.ChildNodes)
            {
                if (childNode.LocalName == "ContractPackage")
                {
                    ContractPackage(pdfGenerate, childNode);
                    continue;
                }
                if (childNode.LocalName == "Contract")
                {
                    foreach (XmlElement item in childNode.SelectNodes("GeneralSettleList"))
                    {
                        // GetAttribute returns "" for a missing attribute. Each read turns that
                        // into "0" before conversion, so an absent amount shows as zero.
                        decimal yszje = PDFCommon.ToDecimal(item.GetAttribute("Yszje") == "" ? "0" : item.GetAttribute("Yszje"), decimal.Zero);
                        decimal yszjeZ = PDFCommon.ToDecimal(item.GetAttribute("YszjeZ") == "" ? "0" : item.GetAttribute("YszjeZ"), decimal.Zero);
                        decimal yszjeF = PDFCommon.ToDecimal(item.GetAttribute("YszjeF") == "" ? "0" : item.GetAttribute("YszjeF"), decimal.Zero);
                        decimal cqshgcl = PDFCommon.ToDecimal(item.GetAttribute("Cqshgcl") == "" ? "0" : item.GetAttribute("Cqshgcl"), decimal.Zero);
                        decimal syHtje = PDFCommon.ToDecimal(item.GetAttribute("SyHtje") == "" ? "0" : item.GetAttribute("SyHtje"), decimal.Zero);
                        decimal syHtjeZ = PDFCommon.ToDecimal(item.GetAttribute("SyHtjeZ") == "" ? "0" : item.GetAttribute("SyHtjeZ"), decimal.Zero);
                        decimal gclhxje = PDFCommon.ToDecimal(item.GetAttribute("gclhxje") == "" ? "0" : item.GetAttribute("gclhxje"), decimal.Zero);
                        pdfGenerate.AddToCell2((count++).ToString());
                        pdfGenerate.AddToCell2(item.GetAttribute("SGDW"));
                        pdfGenerate.AddToCell2_Left(item.GetAttribute("HTMC"));
                        // Here the first amount column comes from "gclhxje", while package rows
                        // fill the same column from "HTWCGCL".
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(gclhxje.ToString()));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cqshgcl.ToString()));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(yszje.ToString()));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(syHtje.ToString()));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(yszjeZ.ToString()));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(syHtjeZ.ToString()));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(yszjeF.ToString()));
                        // Rows from plain contracts are always added to the totals, with no
                        // contract-code check like the one package rows go through.
                        totalPrice += yszje;
                        totalPrice_YS += yszjeZ;
                        totalPrice_ZG += yszjeF;
                        totalPrice_HT += gclhxje;
                    }
                }
            }
            pdfGenerate.AddToCell2("合计：", 1, 3);
            // Rounding away from zero turns 12.345 into 12.35, where the default banker's rounding
            // would give 12.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalPrice_HT, 2, MidpointRounding.AwayFromZero).ToString()));
            // Blank cells sit under the columns that have no total, so each total stays under its
            // own amount column.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalPrice, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalPrice_YS, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalPrice_ZG, 2, MidpointRounding.AwayFromZero).ToString()));

            // The table is added to the section only after all its rows and the totals row exist.
            // The section then ends with a page break.
            pdfGenerate.AddInSection(pdfTable, xj9SectionIn);
            pdfGenerate.NewSectionPage(xj9SectionIn);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ContractPackage(PDFGenerate pdfGen, XmlNode node)
        {
            // Walks the tree depth-first in pre-order: each child gets its row before its own
            // children are visited, so nested entries follow their parent at any depth.
            foreach (XmlNode childNode in node.ChildNodes)
            {
                WriteContractRow(pdfGen, childNode);
                DetailTablePage.ContractPackage(pdfGen, childNode);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteContractRow(PDFGenerate pdfGen, XmlNode childNode)
        {
            // The cast needs every descendant of a package to be an element. A text or comment
            // node would throw InvalidCastException.
            XmlElement xmlElement = (XmlElement)childNode;
            decimal yszje = PDFCommon.ToDecimal((xmlElement.GetAttribute("Yszje") == "" ? "0" : xmlElement.GetAttribute("Yszje")), decimal.Zero);
            decimal yszjeZ = PDFCommon.ToDecimal((xmlElement.GetAttribute("YszjeZ") == "" ? "0" : xmlElement.GetAttribute("YszjeZ")), decimal.Zero);
            decimal yszjeF = PDFCommon.ToDecimal((xmlElement.GetAttribute("YszjeF") == "" ? "0" : xmlElement.GetAttribute("YszjeF")), decimal.Zero);
            decimal cqshgcl = PDFCommon.ToDecimal((xmlElement.GetAttribute("Cqshgcl") == "" ? "0" : xmlElement.GetAttribute("Cqshgcl")), decimal.Zero);
            decimal syHtje = PDFCommon.ToDecimal((xmlElement.GetAttribute("SyHtje") == "" ? "0" : xmlElement.GetAttribute("SyHtje")), decimal.Zero);
            decimal syHtjeZ = PDFCommon.ToDecimal((xmlElement.GetAttribute("SyHtjeZ") == "" ? "0" : xmlElement.GetAttribute("SyHtjeZ")), decimal.Zero);
            decimal htwcgcl = PDFCommon.ToDecimal((xmlElement.GetAttribute("HTWCGCL") == "" ? "0" : xmlElement.GetAttribute("HTWCGCL")), decimal.Zero);
            pdfGen.AddToCell2((count++).ToString());
            pdfGen.AddToCell2(xmlElement.GetAttribute("SGDW"));
            pdfGen.AddToCell2_Left(xmlElement.GetAttribute("HTMC"));
            pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(htwcgcl.ToString()));
            pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(cqshgcl.ToString()));
            pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(yszje.ToString()));
            pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(syHtje.ToString()));
            pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(yszjeZ.ToString()));
            pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(syHtjeZ.ToString()));
            pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(yszjeF.ToString()));
            string contractCode = xmlElement.GetAttribute("HTBZBH");
            // Only codes without a dot count toward the totals. "3" is added, "3.1" is listed but
            // not summed, and an empty or missing code is not summed either.
            if (!string.IsNullOrEmpty(contractCode) && contractCode.IndexOf('.') == -1)
            {
                totalPrice += yszje;
                totalPrice_YS += yszjeZ;
                totalPrice_ZG += yszjeF;
                totalPrice_HT += htwcgcl;
            }
        }
    }
}
