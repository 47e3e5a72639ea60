/*
 * Builds the E.29 PDF section that lists selected other-project fees from the cached unit-project
 * XML. WriteQtxm creates a titled section and gets a six-column table with a repeating header from
 * TableHeader. It then walks every 其他项目明细 node, writing one six-cell row for each of three
 * accepted 项目类别 values and summing their 金额. A total row follows, and the table is added to the
 * section before a new section page starts. Cells are added through pdfGenerate without passing
 * the table, so every row must supply exactly six cells in column order.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;
using Alvorio.PingBiao.QingBiao;

namespace TB
{
    internal class tBFQTXM_20DE
    {
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            // The 9-point font is set before any cell is created so the header cells use it. The
            // widths 1:4:3:2:2:2 are relative proportions of the six columns.
            pdfGenerate.SetFont("宋体", 9);
            float[] widths = new float[]
            {
                1f,
                4f,
                3f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, widths);
            // One header row means the first row repeats on each page the table spans.
            pdfPTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("计算基数");
            pdfGenerate.AddToCell2("费率(％)");
            pdfGenerate.AddToCell2("金额(元)");
            pdfGenerate.AddToCell2("备注");
            return pdfPTable;
        }

        public static void WriteQtxm(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("E.29：部分其他项目费计价表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "E.29：部分其他项目费计价表"), section);
            pdfGenerate.SetFont("宋体", 9);
            Phrase text = pdfGenerate.CreatePhrase("工程名称：");
            Chunk text2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(text, text2), section);
            PdfPTable pdfPTable = tBFQTXM_20DE.TableHeader(pdfGenerate);
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("单位工程/其他项目/其他项目明细");
            // num counts only emitted rows, so skipped nodes leave no gaps in the numbering.
            int num = 1;
            decimal d = 0m;
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode xn = xmlNodeList[i];
                XmlElement xmlElement = (XmlElement)xn;
                // Nodes with any other 项目类别 are ignored and add nothing to the total.
                if (xmlElement.GetAttribute("项目类别") == "优质工程增加费" || xmlElement.GetAttribute("项目类别") == "安全责任险、环境保护税")
                {
                    // An empty 金额 counts as 0, while a non-numeric value makes Convert.ToDecimal
                    // throw.
                    d += Convert.ToDecimal((xmlElement.GetAttribute("金额") == "") ? "0" : xmlElement.GetAttribute("金额"));
                    pdfGenerate.AddToCell2((num++).ToString());
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("项目名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("(分部分项工程费+措施项目费)", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute("费率")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("金额")), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("备注"), 1, 1);
                }
                else if (xmlElement.GetAttribute("项目类别") == "提前竣工措施增加费")
                {
                    d += Convert.ToDecimal((xmlElement.GetAttribute("金额") == "") ? "0" : xmlElement.GetAttribute("金额"));
                    pdfGenerate.AddToCell2((num++).ToString());
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("项目名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("(按合同约定)", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute("费率")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("金额")), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("备注"), 1, 1);
                }
            }
            // The blank cells keep the total row at six cells.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("合 计", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounding applies once to the sum, so amounts 1.005 and 2.12 give 3.125, which rounds
            // away from zero to 3.13.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
