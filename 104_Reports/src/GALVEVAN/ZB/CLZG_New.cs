/*
 * Writes the 材料主管 section of a PDF report: a bold heading, a line with the unit's name and number
 * taken from globalCache, then a seven-column table. WriteClzg sets up the section and the header
 * row, resets the shared static row counter, and, unless the root reports zero sub-items, hands
 * the /材料主管 node to writeDept. writeDept walks the tree recursively and emits one row for each
 * qualifying 合同备工备料 element. Header cells are added before writeDept runs, and the table is put
 * into the section only after every row has been written.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Xml;

using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace GALVEVAN.ZB
{
    /// <summary>
    /// 电子标书编写类
    /// </summary>
    public class CLZG_New
    {
        /// <summary>
        /// Static, so the count carries on through the recursive writeDept calls and between
        /// separate calls of WriteClzg unless it is reset.
        /// </summary>
        private static int rowNumber = 1;
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("STSONG", 10, Font.BOLD);
            float[] col_width = { 1f, 6f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(7, col_width);
            table.HeaderRows = 1;
            //表头
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("批准投资");
            pdfGenerate.AddToCell2("投资(万元)");
            pdfGenerate.AddToCell2("投资构成");
            pdfGenerate.AddToCell2("备注");

            return table;
        }

        public static void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section;
            section = pdfGenerate.CreateSection("材料主管", 1, globalCache.chap);
            pdfGenerate.SetFont("STSONG", 16, Font.BOLD);//section标题
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "材料主管"), section);

            pdfGenerate.SetFont("STSONG", 12, Font.BOLD);
            Phrase p = pdfGenerate.CreatePhrase("单位工程名称：");
            pdfGenerate.SetFont("STSONG", 12);
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "   编号：" + globalCache.strDwgcBH + " ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, chunk), section);

            PdfPTable table = CreateTable(pdfGenerate);

            pdfGenerate.SetFont("STSONG", 10);
            // Without this reset, a second report would continue numbering from where the previous
            // one stopped.
            rowNumber = 1;
            XmlNode xmlNode = globalCache.ReadNode_Temp("/材料主管");
            ArrayList list = new ArrayList ();
	    // A missing subxms_count attribute reads as "", which differs from "0", so rows are still
	    // written in that case.
	    XmlElement xmlTmp = (XmlElement)xmlNode;
            // Rows are written only when the root's subxms_count attribute is not "0".
            // Otherwise the table holds just the header.
            if (xmlTmp.GetAttribute("subxms_count") != "0")
            {
                //存在单位工程材料表
                writeDept(pdfGenerate, globalCache, list, xmlNode);
            }

            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
        /// <summary>
        /// Child groups are visited before this node's own items, so rows of nested units come
        /// ahead of the parent's rows. Each row adds seven cells to match the header.
        /// </summary>
        private static void writeDept(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList list, XmlNode xmlNode)
        {
            //递归存储基本情况的doc
            foreach (XmlNode xn in xmlNode.SelectNodes("子项目|子单位工程|子分部|子单位工程分类"))
            {
                writeDept(pdfGenerate, globalCache, list, xn);
            }
            //遍历该单位工程下的所有节
            foreach (XmlNode xn in xmlNode.SelectNodes("合同备工备料"))
            {
                XmlElement xe = (XmlElement)xn;
                // Only items with both flags equal to "1" become rows. Any other value, including
                // an absent attribute, skips the item without using up a row number.
                if (xe.GetAttribute("ormcl") == "1" && xe.GetAttribute("lrfa") == "1")
                {
                    pdfGenerate.AddToCell2((rowNumber++).ToString());
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("sjpfwh"),1,1);
                    pdfGenerate.AddToCell2(xe.GetAttribute("jldw"));
                    // An empty jglrtz counts as 0, while other non-numeric text makes double.Parse
                    // throw. The value is rounded to three decimals, so 12.34567 becomes 12.346
                    // before ConvertJE formats it.
                    double decTemp = double.Parse(xe.GetAttribute("jglrtz")==""?"0":xe.GetAttribute("jglrtz"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decTemp, 3).ToString()),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("bghtj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("wcgcl")), 1, 1);
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("bz"),1,1);
                }
            }
        }
    }
}
