/*
 * Writes the bill-of-quantities chapter of a PDF report from the project XML. WriteDWGC adds a
 * section heading and the project name, creates a four-column table, and starts a depth-first walk
 * through AddFBFXList. That walk writes one row per division, measures or other-items node, adds
 * QD item rows under divisions through AddFBFXQDList, and gets measures totals from
 * ReadextractItem. The static calmerix and otherje carry the running totals between these methods.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Xml;
namespace PdfReports3
{
    public class DwgcReport
    {
        /// <summary>
        /// calmerix and otherje are static, so concurrent calls share them. WriteDWGC resets calmerix at
        /// its start.
        /// </summary>
        static decimal calmerix = 0;
        /// <summary>
        /// Holds the charge total that ReadextractItem builds for the current measures row.
        /// </summary>
        static decimal otherje = 0;
        static PdfPTable CreateDwgcTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The name column gets 5 of the 10 width units, and each amount column gets 2.
            float[] DWGCTableSizes = { 1f, 5f, 2f, 2f };
            PdfPTable logTable = pdfGenerate.CreatePDFTable(4, DWGCTableSizes);
            // The first row is repeated as the header whenever the table breaks across pages.
            logTable.HeaderRows = 1;
            pdfGenerate.SetFont(globalCache.font5, 9);
            // The header writes one label per column, in column order.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("分部分项名称");
            pdfGenerate.AddToCell2("单价(元)");
            pdfGenerate.AddToCell2("合价(元)");
            return logTable;
        }
        /// <summary>
        /// 工程量清单生成
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteDWGC(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //添加章节
            Section section1 = pdfGenerate.CreateSection("Ⅰ. 工程量清单报价表", 1, globalCache.chap);
            //添加本章正文....
            pdfGenerate.SetFont(globalCache.font5, 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "Ⅰ. 工程量清单报价表"), section1);

            //存入段落对象
            pdfGenerate.SetFont(globalCache.font5, 9);
            Phrase xmmcPhrase = pdfGenerate.CreatePhrase("项目名称：");
            Chunk xmmcChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(xmmcPhrase,xmmcChunk), section1);

            PdfPTable ganvasTable = CreateDwgcTable(pdfGenerate, globalCache);
            // Zeroed before the walk so each report's total starts from nothing.
            calmerix = 0;
            XmlNode FBFXList = globalCache.ReadNode(XMLMacro.Item(XMLMacro.tFBFXList));
            // The walk writes parent rows before their children, depth-first.
            AddFBFXList(pdfGenerate, globalCache, FBFXList);
            // The table joins the section only after every row has been written.
            pdfGenerate.AddInSection(ganvasTable, section1);
            //章节换页
            pdfGenerate.NewSectionPage(section1);
        }

        /// <summary>
        /// Branches on each FBFX child's type attribute to write one row. It then recurses into the
        /// child, so all nested FBFX rows follow their parent.
        /// </summary>
        private static void AddFBFXList(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode FBFXList)
        {
            //遍历FBFX
            foreach (XmlNode FBFX in FBFXList.SelectNodes(XMLMacro.Item(XMLMacro.FBFX)))
            {
                var FBFXXmlElement = (XmlElement)FBFX;
                //如果是分部
                if (FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.Type)) == XMLMacro.Item(XMLMacro.tFB))
                {
                    pdfGenerate.AddToCell2(FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.xh)));
                    pdfGenerate.AddToCell2_Left(FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.mc)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.je))));
                    //汇总部分分项
                    // The summary node is read from this division, so each division row shows its
                    // own total.
                    XmlNode fbNode = FBFX.SelectSingleNode(XMLMacro.Item(XMLMacro.GCLKBTZHXX));
                    // A division must have a summary child; otherwise fbXmlElement is null and the
                    // next GetAttribute throws.
                    XmlElement fbXmlElement = (XmlElement)fbNode;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fbXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.je))));
                    // An empty je adds 0. Other text is parsed with the current culture and throws
                    // FormatException if it is not numeric.
                    calmerix += Convert.ToDecimal(fbXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.je)) == "" ? "0" : fbXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.je)));
                    //汇总分部分项中 清单计算式
                    AddFBFXQDList(pdfGenerate, FBFX);
                }
                //如果是措施项目
                else if (FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.Type)) == XMLMacro.Item(XMLMacro.tCS))
                {
                    // The total must be cleared here because ReadextractItem only accumulates.
                    otherje = 0;
                    //获取措施项目的费用总计
                    XmlNode ExtractItemList = globalCache.ReadNode(XMLMacro.Item(XMLMacro.tCSXMWLFClist));
                    // It reads the global measures list rather than this node's children, so each
                    // measures row gets the same total.
                    ReadextractItem(ExtractItemList);
                    pdfGenerate.AddToCell2(FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.xh)));
                    pdfGenerate.AddToCell2_Left(FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.mc)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.je))));
                    // Rounded half away from zero to two places, so 12.345 shows as 12.35 and
                    // -12.345 as -12.35. calmerix below takes the unrounded value.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(otherje, 2, MidpointRounding.AwayFromZero).ToString()));
                    calmerix += otherje;

                }
                // 其他项目  
                else if (FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.Type)) == XMLMacro.Item(XMLMacro.tQTXM))
                {
                    decimal Sum = 0;
                    XmlNodeList QTXMList = globalCache.ReadNodes(XMLMacro.Item(XMLMacro.tQTXMList));
                    foreach (XmlElement QTXM in QTXMList)
                    {
                        // The lowercased flag must equal the macro value for the item's je to
                        // count.
                        if (QTXM.GetAttribute(XMLMacro.Item(XMLMacro.iJE)).ToLower() == XMLMacro.Item(XMLMacro.istrue))
                        {
                            Sum += Convert.ToDecimal(QTXM.GetAttribute(XMLMacro.Item(XMLMacro.je)) == "" ? "0" : QTXM.GetAttribute(XMLMacro.Item(XMLMacro.je)));
                        }
                    }
                    // This row uses the three-argument overload for its name instead of separate
                    // number and name cells.
                    pdfGenerate.AddToCell2(FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.mc)), 1, 2);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.je))));
                    // For example, flagged amounts of 10.125 and 5 give a Sum of 15.125, which is
                    // shown as 15.13.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Sum, 2, MidpointRounding.AwayFromZero).ToString()));
                }
                else
                {
                    pdfGenerate.AddToCell2(FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.xh)));
                    pdfGenerate.AddToCell2_Left(FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.mc)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.je))));
                    // A blank fourth cell keeps this row at four cells.
                    pdfGenerate.AddToCell2_Right("");
                }
                //继续遍历查找分项节点
                AddFBFXList(pdfGenerate, globalCache, FBFX);
            }
        }

        /// <summary>
        /// Writes a row for each QD child with its je and its summary je, then recurses so nested
        /// QD rows follow directly after.
        /// </summary>
        private static void AddFBFXQDList(PDFGenerate pdfGenerate, XmlNode FBFX)
        {
            //遍历FBFX

            foreach (XmlNode QDList in FBFX.SelectNodes(XMLMacro.Item(XMLMacro.QD)))
            {
                XmlElement QDXmlElement = (XmlElement)QDList;
                pdfGenerate.AddToCell2(QDXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.xh)));
                pdfGenerate.AddToCell2_Left(QDXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.mc)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(QDXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.je))));
                // A QD without a summary child makes zhxxXmlElement null, and the next line
                // throws.
                XmlNode zhxxNode = QDList.SelectSingleNode(XMLMacro.Item(XMLMacro.GCLKBTZHXX));
                XmlElement zhxxXmlElement = (XmlElement)zhxxNode;
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zhxxXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.je))));
                AddFBFXQDList(pdfGenerate, QDList);
            }
        }

        /// <summary>
        /// Recursively adds the summary je of each charge sub-item to otherje. It steps into QD
        /// children and ignores any other child name.
        /// </summary>
        private static void ReadextractItem(XmlNode DivideItems)
        {
            foreach (XmlNode DivideItem in DivideItems.ChildNodes)
            {

                if (DivideItem.LocalName == XMLMacro.Item(XMLMacro.QD))
                {
                    ReadextractItem(DivideItem);
                }
                else if (DivideItem.LocalName == XMLMacro.Item(XMLMacro.CongfigChargeSubItem))
                {
                    XmlNode zhxxNode = DivideItem.SelectSingleNode(XMLMacro.Item(XMLMacro.GCLKBTZHXX));
                    // Sub-items with no summary node are skipped and add nothing.
                    if (zhxxNode != null)
                    {
                        XmlElement zhxxXmlElement = (XmlElement)zhxxNode;
                        otherje += Convert.ToDecimal(zhxxXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.je)) == "" ? "0" : zhxxXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.je)));
                    }
                }
            }
        }


    }
}
