/*
 * Builds a PDF section listing work items with unit and total control prices, fee breakdowns, tax
 * and totals, read from V_QD_GBQD elements in the cached XML document. WriteFbfx writes the title
 * and the project number and name, then gets the twelve-column table from CreateFbfxTable. It then
 * walks the children of the first V_QD_GBQD it finds. Each child group gets one heading row
 * carrying only its order number, outline code and SUMMONEY, and WriteChildRows flattens
 * everything beneath it into item rows. Every row is twelve consecutive cell calls on pdfGenerate,
 * matching the twelve widths.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections;
using System.Xml;

namespace Reports.Cost
{
    public class WorkItemReportWriter
    {
        private const string BaseFont_GB = "BaseFont_GB";

        /// <summary>
        /// 粉边废芯表格(Table)
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <returns></returns>
        private static PdfPTable CreateFbfxTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont_GB, 9);
            // These are relative widths, 28 parts in all: 3 parts for the order number, 5 for the
            // code, and 2 for each of the ten unit and money columns.
            float[] widths = new float[] { 3f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(12, widths);
            // Repeats this title row at the top of every page the table runs onto.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目编码");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("控制单价");
            pdfGenerate.AddToCell2("控制合价");
            pdfGenerate.AddToCell2("规费");
            pdfGenerate.AddToCell2("企业管理费");
            pdfGenerate.AddToCell2("安全文明施工费");
            pdfGenerate.AddToCell2("其他措施费");
            pdfGenerate.AddToCell2("税金");
            pdfGenerate.AddToCell2("总价");
            pdfGenerate.AddToCell2("合    计");
            return table;
        }

        /// <summary>
        /// 粉边废芯
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteFbfx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section sectFbfx = pdfGenerate.CreateSection("粉边废芯", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont_GB, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "粉边废芯"), sectFbfx);

            pdfGenerate.SetFont(BaseFont_GB, 9);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "                            "), sectFbfx);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程编号：" + globalCache.strDwgcBH), sectFbfx);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工 程 名 称：" + globalCache.strDwgcMC), sectFbfx);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "                            "), sectFbfx);

            PdfPTable table = CreateFbfxTable(pdfGenerate);

            pdfGenerate.SetFont(BaseFont_GB, 9);


            // The leading // finds V_QD_GBQD_INFO at any depth. SelectSingleNode keeps only the
            // first matching V_QD_GBQD, so any sibling V_QD_GBQD elements after it are not read.
            XmlNode xn1 = globalCache.doc_temp.SelectSingleNode("//V_QD_GBQD_INFO/V_QD_GBQD");
            ArrayList indexArr = new ArrayList();
            // The direct children decide the layout: a V_QD_GBQD child is a group, and any other
            // child is an item.
            foreach (XmlNode x in xn1.ChildNodes)
            {
                if (x.Name == "V_QD_GBQD")
                {
                    XmlElement xep = (XmlElement)x;
                    pdfGenerate.AddToCell2(xep.GetAttribute("ORDERNUM"));//序号
                    pdfGenerate.AddToCell2_Left(xep.GetAttribute("OUTLINECODE"), 1, 1);//分部工程费名称
                    // Ten empty cells fill the columns between the name and the last column,
                    // keeping the group row at twelve cells.
                    pdfGenerate.AddToCell2("");//单位
                    pdfGenerate.AddToCell2("");//控制单价
                    pdfGenerate.AddToCell2("");//控制合计
                    pdfGenerate.AddToCell2("");//规费
                    pdfGenerate.AddToCell2("");//企业管理费
                    pdfGenerate.AddToCell2("");//安全文明施工费
                    pdfGenerate.AddToCell2("");//其他措施费
                    pdfGenerate.AddToCell2("");//税金
                    pdfGenerate.AddToCell2("");//总价
                    pdfGenerate.AddToCell2_Right(xep.GetAttribute("SUMMONEY"), 1, 1);//中签价


                    // The group's descendants are written straight after its heading row, so its
                    // items appear beneath it in document order.
                    WriteChildRows(pdfGenerate, globalCache, indexArr, x);

                }
                else
                {
                    // An item directly under the top node is written with the same twelve
                    // attributes, in the same order, as the item rows in WriteChildRows.
                    XmlElement xep = (XmlElement)x;
                    pdfGenerate.AddToCell2(xep.GetAttribute("ORDERNUM"));//序号
                    pdfGenerate.AddToCell2_Left(xep.GetAttribute("OUTLINECODE"), 1, 1);//项目名称
                    pdfGenerate.AddToCell2(xep.GetAttribute("UNIT"));//单位
                    pdfGenerate.AddToCell2_Right(xep.GetAttribute("UNITMONEYCON"), 1, 1);//控制单价
                    pdfGenerate.AddToCell2_Right(xep.GetAttribute("HJPRICECON"), 1, 1);//控制合价
                    pdfGenerate.AddToCell2_Right(xep.GetAttribute("QTFY2"), 1, 1);//规费
                    pdfGenerate.AddToCell2_Right(xep.GetAttribute("QTFY"), 1, 1);//企业管理费
                    pdfGenerate.AddToCell2_Right(xep.GetAttribute("AQWMSGF"), 1, 1);//安全文明施工费
                    pdfGenerate.AddToCell2_Right(xep.GetAttribute("QTZJF"), 1, 1);//其他措施费
                    pdfGenerate.AddToCell2_Right(xep.GetAttribute("TAXMONEY"), 1, 1);//税金
                    pdfGenerate.AddToCell2_Right(xep.GetAttribute("TOTALPRICE"), 1, 1);//总价
                    pdfGenerate.AddToCell2_Right(xep.GetAttribute("SUMMONEY"), 1, 1);//中签价

                }

            }
            pdfGenerate.AddInSection(table, sectFbfx);
            pdfGenerate.NewSectionPage(sectFbfx);
        }
        /// <summary>
        /// 粉边废芯
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        private static void WriteChildRows(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, ArrayList indexArr, XmlNode xn1)
        {
            foreach (XmlNode x in xn1.ChildNodes)
            {
                if (x.Name == "V_QD_GBQD")
                {
                    WriteChildRows(pdfGenerate, globalCache, indexArr, x);
                }
                else
                {
                    XmlElement xep = (XmlElement)x;
                    pdfGenerate.AddToCell2(xep.GetAttribute("ORDERNUM"));//序号
                    pdfGenerate.AddToCell2_Left(xep.GetAttribute("OUTLINECODE"), 1, 1);//项目名称
                    pdfGenerate.AddToCell2(xep.GetAttribute("UNIT"));//单位
                    pdfGenerate.AddToCell2_Right(xep.GetAttribute("UNITMONEYCON"), 1, 1);//控制单价
                    pdfGenerate.AddToCell2_Right(xep.GetAttribute("HJPRICECON"), 1, 1);//控制合价
                    pdfGenerate.AddToCell2_Right(xep.GetAttribute("QTFY2"), 1, 1);//规费
                    pdfGenerate.AddToCell2_Right(xep.GetAttribute("QTFY"), 1, 1);//企业管理费
                    pdfGenerate.AddToCell2_Right(xep.GetAttribute("AQWMSGF"), 1, 1);//安全文明施工费
                    pdfGenerate.AddToCell2_Right(xep.GetAttribute("QTZJF"), 1, 1);//其他措施费
                    pdfGenerate.AddToCell2_Right(xep.GetAttribute("TAXMONEY"), 1, 1);//税金
                    pdfGenerate.AddToCell2_Right(xep.GetAttribute("TOTALPRICE"), 1, 1);//总价
                    pdfGenerate.AddToCell2_Right(xep.GetAttribute("SUMMONEY"), 1, 1);//中签价
                }
            }
        }

    }

}
