/*
 * Builds a PDF section listing every child of "/Plan/Contracts" as one nine-column row. The header
 * comes first from CreateHeaderTable, then the rows go through the shared generator, then a totals
 * row. Only the contract completion amount "HTWCGCL" is totalled, and a row is left out of the
 * total when its remark is one of seven fixed strings. The running total and row index are locals,
 * so each call starts from zero.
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
    public class SummaryTablePage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGen)
        {
            pdfGen.SetFont(GlobalApp.FONT_KAI, 9f, 1);
            // Nine widths for nine header labels. Each data row below writes nine cells in the
            // same order.
            float[] widths = new float[9] { 1f, 3f, 3f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable tb = pdfGen.CreatePDFTable(9, widths);
            tb.HeaderRows = 1;
            pdfGen.AddToCell2("序号");
            pdfGen.AddToCell2("施工单位");
            pdfGen.AddToCell2("合同编号");
            pdfGen.AddToCell2("合同名称");
            pdfGen.AddToCell2("合同用款比例");
            pdfGen.AddToCell2("合同完成工程量");
            pdfGen.AddToCell2("累计确认工程量");
            pdfGen.AddToCell2("本次确认工程量");
            pdfGen.AddToCell2("备注");
            return tb;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section xj3SectionIn = pdfGenerate.CreateSection("工程施工合同用款确认表", 1, globalCache.chap);
            pdfGenerate.SetFont(GlobalApp.FONT_KAI, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程施工合同用款确认表"), xj3SectionIn);
            pdfGenerate.SetFont(GlobalApp.FONT_KAI, 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("建设单位(盖章):");
            // The ideographic spaces separate the unit name and number on the line after the stamp
            // label.
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "　　" + globalCache.strDwgcBH + "　　");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), xj3SectionIn);
            PdfPTable pdfTable = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(GlobalApp.FONT_KAI, 9f);
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("/Plan/Contracts");
            decimal total = default(decimal);
            int index = 0;
            // The index counts every child, including rows whose amount is left out of the total.
            // A non-element child would fail the XmlElement cast.
            foreach (XmlElement contract in xmlNode.ChildNodes)
            {
                index++;
                pdfGenerate.AddToCell2(index.ToString());
                pdfGenerate.AddToCell2(contract.GetAttribute("SGDW"));
                pdfGenerate.AddToCell2(contract.GetAttribute("ContractNo"));
                pdfGenerate.AddToCell2_Left(contract.GetAttribute("HTMC"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(contract.GetAttribute("HTYKBL")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(contract.GetAttribute("HTWCGCL")));
                // The three trailing columns are always left blank.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                string remark = contract.GetAttribute("BeiZhu");
                // Any other remark, including an empty or missing one, lets the amount count. With
                // amounts 100 and 50 where the second remark is "/", the total is 100 even though
                // both amounts are printed.
                if (remark != "/" && remark != "已没有未确认的工程量" && remark != "本期未确认工程量，确认款为零" && remark != "用款明细与合同不符，本期未确认工程量，确认款为零" && remark != "本期未完成实际工程量，按费用管理规定不能预付进度款。" && remark != "已超出合同支付比例控制线，本期按合同规定支付的进度款已达到对应的进度款比例，不再确认本期工程量，确认款为零。" && remark != "非本单位合同，确认款为零。")
                {
                    // Convert.ToDecimal parses with the current culture and throws FormatException
                    // on non-numeric text. Only an empty or missing attribute is mapped to "0".
                    total += Convert.ToDecimal(contract.GetAttribute("HTWCGCL") == "" ? "0" : contract.GetAttribute("HTWCGCL"));
                }
            }
            // The total cell lands under the completion-amount column, after the label. The three
            // blank cells after it fill the remaining columns.
            pdfGenerate.AddToCell2("合计：", 1, 5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(pdfTable, xj3SectionIn);
            pdfGenerate.NewSectionPage(xj3SectionIn);
        }
    }
}
