/*
 * Builds the bill-of-quantities chapter of a PDF report from the project XML. WriteDWGC opens a
 * section with a heading and the project name, then creates a four-column table. AddFBFXList walks
 * the division and item tree depth-first, and each node is written as one row through the shared
 * pdfGenerate. Division rows are followed by their QD item rows from AddFBFXQDList, and measures
 * rows take a total from ReadextractItem. The static totals in otherje and zentatec carry state
 * between these methods, so WriteDWGC must run before the walk reads them.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Xml;

namespace PdfReports3
{
    public class DwgcAltReport
    {
        /// <summary>
        /// These are static fields, so they are shared by every call and every thread. zentatec is
        /// zeroed at the start of each WriteDWGC, and otherje before each measures row.
        /// </summary>
        static decimal otherje = 0;

        /// <summary>
        /// Accumulates each division's summary amount and each measures row's total across the
        /// whole recursive walk.
        /// </summary>
        static decimal zentatec = 0;

        static PdfPTable CreateDwgcTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // These are relative widths, 1:5:2:2 out of 10, so the name column takes half the
            // table width.
            float[] DWGCTableSizes = { 1f, 5f, 2f, 2f };
            PdfPTable logTable = pdfGenerate.CreatePDFTable(4, DWGCTableSizes);
            // With HeaderRows set to 1, iTextSharp repeats the first row at the top of every page
            // the table spans.
            logTable.HeaderRows = 1;
            pdfGenerate.SetFont(globalCache.font5, 9);


            // There is one header cell per column: number, name, unit price and total price.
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
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(xmmcPhrase, xmmcChunk), section1);
            
            PdfPTable ganvasTable = CreateDwgcTable(pdfGenerate, globalCache);
            // Resetting here keeps a second report from starting with the totals left over from an
            // earlier call.
            zentatec = 0;
            XmlNode FBFXList = globalCache.ReadNode(XMLMacro.Item(XMLMacro.tFBFXList));
            // Rows are written in document order: each node's row comes before its nested rows.
            AddFBFXList(pdfGenerate, globalCache, FBFXList);
            // The table is placed in the section only after the full walk has written every row.
            pdfGenerate.AddInSection(ganvasTable, section1);
            //章节换页
            pdfGenerate.NewSectionPage(section1);
        }      

        /// <summary>
        /// Handles each FBFX child of the given node by its type attribute: division, measures,
        /// other items, or any other value. It then recurses into that child, so nested FBFX nodes
        /// follow their parent's row, and for divisions they also follow its QD rows.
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
                    // A division row shows the node's own je and then its summary node's je.
                    pdfGenerate.AddToCell2(FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.xh)));
                    pdfGenerate.AddToCell2_Left(FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.mc)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.je))));
                    //汇总部分分项
                    // The summary node comes from the current division, so each division row
                    // prints its own total.
                    XmlNode fbNode = FBFX.SelectSingleNode(XMLMacro.Item(XMLMacro.GCLKBTZHXX));
                    // A division needs a summary child; if it has none, fbXmlElement is null and
                    // the GetAttribute call below throws NullReferenceException.
                    XmlElement fbXmlElement = (XmlElement)fbNode;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fbXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.je))));
                    // An empty je counts as 0. Any other text is parsed with the current culture,
                    // and text that is not numeric throws FormatException.
                    zentatec += Convert.ToDecimal(fbXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.je)) == "" ? "0" : fbXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.je)));
                    //汇总分部分项中 清单计算式
                    AddFBFXQDList(pdfGenerate, FBFX);
                }
                //如果是措施项目
                else if (FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.Type)) == XMLMacro.Item(XMLMacro.tCS))
                {
                    // otherje is reset here because ReadextractItem only adds to it.
                    otherje = 0;
                    //获取措施项目的费用总计
                    XmlNode ExtractItemList = globalCache.ReadNode(XMLMacro.Item(XMLMacro.tCSXMWLFClist));
                    // The list comes from globalCache and not from this node, so every measures
                    // row sums the same whole list.
                    ReadextractItem(ExtractItemList);
                    pdfGenerate.AddToCell2(FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.xh)));
                    pdfGenerate.AddToCell2_Left(FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.mc)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.je))));
                    // For example, if otherje is 100.005 the cell shows 100.01, while zentatec
                    // gains 100.005.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(otherje, 2, MidpointRounding.AwayFromZero).ToString()));
                    // Together with the division rows, this leaves zentatec as the running grand
                    // total. It takes the unrounded otherje, while the cell above shows the value
                    // rounded to two places.
                    zentatec += otherje;

                }
                // 其他项目  
                else if (FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.Type)) == XMLMacro.Item(XMLMacro.tQTXM))
                {
                    decimal Sum = 0;
                    XmlNodeList QTXMList = globalCache.ReadNodes(XMLMacro.Item(XMLMacro.tQTXMList));
                    foreach (XmlElement QTXM in QTXMList)
                    {
                        // The attribute is lowercased before the comparison, so its capitalisation
                        // in the XML does not matter as long as the macro value is lowercase.
                        if (QTXM.GetAttribute(XMLMacro.Item(XMLMacro.iJE)).ToLower() == XMLMacro.Item(XMLMacro.istrue))
                        {
                            // Empty amounts count as 0, so an item flagged true with no je adds
                            // nothing.
                            Sum += Convert.ToDecimal(QTXM.GetAttribute(XMLMacro.Item(XMLMacro.je)) == "" ? "0" : QTXM.GetAttribute(XMLMacro.Item(XMLMacro.je)));
                        }
                    }
                    // This three-argument overload writes the name in place of the separate number
                    // and name cells used by the other branches.
                    pdfGenerate.AddToCell2(FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.mc)), 1, 2);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.je))));
                    // This sum appears only in its own row and is not added to zentatec.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Sum, 2, MidpointRounding.AwayFromZero).ToString()));
                }
               
                else
                {
                    pdfGenerate.AddToCell2(FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.xh)));
                    pdfGenerate.AddToCell2_Left(FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.mc)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(FBFXXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.je))));
                    // The empty string fills the fourth cell, so this row writes four cells like
                    // the other branches.
                    pdfGenerate.AddToCell2_Right("");
                }
                //继续遍历查找分项节点
                AddFBFXList(pdfGenerate, globalCache, FBFX);
            }
        }

        /// <summary>
        /// For each QD child this writes number, name, je and the summary je, then recurses, so
        /// nested QD items appear directly below their parent item.
        /// </summary>
        private static void AddFBFXQDList(PDFGenerate pdfGenerate, XmlNode FBFX)
        {
            //遍历FBFX

            foreach (XmlNode QDList in FBFX.SelectNodes(XMLMacro.Item(XMLMacro.QD)))
            {
                XmlElement QDXmlElement = (XmlElement)QDList;
                pdfGenerate.AddToCell2(QDXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.xh)));
                pdfGenerate.AddToCell2_Left(QDXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.mc)));                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(QDXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.je))));
                // Each QD needs a summary child, or the GetAttribute call below throws on null.
                XmlNode zhxxNode = QDList.SelectSingleNode(XMLMacro.Item(XMLMacro.GCLKBTZHXX));
                XmlElement zhxxXmlElement = (XmlElement)zhxxNode;
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zhxxXmlElement.GetAttribute(XMLMacro.Item(XMLMacro.je))));
                AddFBFXQDList(pdfGenerate, QDList);
            }
        }

        /// <summary>
        /// Sums into otherje the summary je of every charge sub-item, descending through QD nodes
        /// at any depth. Child nodes of any other name are skipped, as are sub-items that have no
        /// summary node.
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
