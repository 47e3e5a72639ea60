/*
 * Builds the 主材设备表 section: a title, unit project code and name lines, and a six-column table
 * listing material sections from globalCache.doc_temp. CreateHeaders makes the table and header
 * row, and WriteTbzxcg fills it with one six-cell row per selected section. Selection keeps
 * top-level sections of type merge whose ItemName is zczb and whose AttributeName is not 人工和材料. A
 * list of already printed No values ensures each No appears once across both ways a row can be
 * written.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using PdfWriterDialog;

namespace Reporting.Pdf
{
    public partial class ItemListSection
    {
        private const string FontName = "STSONG";

        #region 生成主材设备表
        /// <summary>
        /// 创建 主材设备表 表格头 
        /// </summary>
        private static PdfPTable CreateHeaders(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(FontName, 9);
            // Relative widths total 19; the item code column gets 5/19 of the width and the four
            // after it get 3/19 each.
            float[] aWidths = { 2f, 5f, 3f, 3f, 3f, 3f };
            PdfPTable headerTable = pdfGenerate.CreatePDFTable(6, aWidths);
            // iTextSharp repeats the header row at the top of each page the table continues onto.
            headerTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目简码");
            pdfGenerate.AddToCell2("	项目名称");
            pdfGenerate.AddToCell2("规格型号");
            pdfGenerate.AddToCell2("	暂估单价(元)");
            pdfGenerate.AddToCell2("备注（主材要求）");
            return headerTable;
        }

        /// <summary >
        /// 写 主材设备表 表格 
        /// </summary>
        public static void WriteTbzxcg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section cProjectInfoSection = pdfGenerate.CreateSection("主材设备表", 1, globalCache.chap);
            //标题 
            pdfGenerate.SetFont(FontName, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主材设备表"), cProjectInfoSection);
            // Drops to 9 point for the unit project lines; the 18-point font set above applies
            // only to the title paragraph.
            pdfGenerate.SetFont(FontName,9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "单位工程名称："), cProjectInfoSection);
            // The code and name come from globalCache.strDwgcBH and strDwgcMC.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "单位工程编码："+globalCache.strDwgcBH), cProjectInfoSection);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "单位工程名称："+globalCache.strDwgcMC), cProjectInfoSection);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "单位工程名称："), cProjectInfoSection);
            //创建表头 
            PdfPTable table = CreateHeaders(pdfGenerate);
            
            // Sets 9 point again after CreateHeaders so the body cells use that size.
            pdfGenerate.SetFont(FontName, 9);
            // Only the top-level Section elements are visited here; nested sections are reached
            // through the children lookup below.
            XmlNodeList list = globalCache.doc_temp.SelectNodes("/Project/SectionList/Section");
            // Holds every No already printed; this keeps each No to one row even when several
            // parents point at it.
            List<string> nos = new List<string>();
            int ii = 1;
            foreach (XmlNode nodeTemp in list)
            {
                XmlElement itemTemp = (XmlElement)nodeTemp;
                
                // ItemName and AttributeName are compared case-insensitively through ToLower,
                // while ItemType must match merge exactly.
                if (itemTemp.GetAttribute("ItemType") == "merge" && itemTemp.GetAttribute("ItemName").ToLower() == "zczb" && itemTemp.GetAttribute("AttributeName").ToLower() != "人工和材料")
                {
                    XmlNodeList ZCList = nodeTemp.SelectNodes("SectionList/Section");
                    // A leaf section prints itself. A matching section with no children whose No
                    // is already listed falls to the else branch, where the empty child list adds
                    // nothing.
                    if (ZCList.Count == 0 && !nos.Contains(itemTemp.GetAttribute("No")))
                    {
                        nos.Add(itemTemp.GetAttribute("No"));
                        pdfGenerate.AddToCell2((ii++).ToString());
                        pdfGenerate.AddToCell2(itemTemp.GetAttribute("Code"));
                        pdfGenerate.AddToCell2(itemTemp.GetAttribute("ItemName"));
                        pdfGenerate.AddToCell2(itemTemp.GetAttribute("AttributeName"));
                        pdfGenerate.AddToCell2_Right(itemTemp.GetAttribute("OriginalContent"), 1, 1);
                        pdfGenerate.AddToCell2_Left(itemTemp.GetAttribute("StandardContent"), 1, 1);
                    }
                    else
                    {
                        foreach (XmlElement ZCItem in ZCList)
                        {
                            // Each child is resolved by scanning the whole top-level list for a
                            // section with the same No. Cost grows as children times top-level
                            // sections.
                            foreach (XmlElement ZBItem in list)
                            {
                                string csno = ZCItem.GetAttribute("No");
                                // Example: a parent whose children have No 5 and 7 yields rows for
                                // the top-level sections numbered 5 and 7, each once, numbered
                                // with the next ii values.
                                if (csno == ZBItem.GetAttribute("No") && !nos.Contains(csno))
                                {
                                    
                                    nos.Add(ZCItem.GetAttribute("No"));
                                    
                                        pdfGenerate.AddToCell2((ii++).ToString());
                                        // The row is filled from the matched top-level section
                                        // ZBItem, not from the child ZCItem.
                                        pdfGenerate.AddToCell2(ZBItem.GetAttribute("Code"));
                                        pdfGenerate.AddToCell2(ZBItem.GetAttribute("ItemName"));
                                        pdfGenerate.AddToCell2(ZBItem.GetAttribute("AttributeName"));
                                        pdfGenerate.AddToCell2_Right(ZBItem.GetAttribute("OriginalContent"), 1, 1);
                                        pdfGenerate.AddToCell2_Left(ZBItem.GetAttribute("StandardContent"), 1, 1);
                                    
                                  
                                }
                            }
                        }
                    }
                }
            }
            // The filled table is added to the section, then NewSectionPage is called for it.
            pdfGenerate.AddInSection(table, cProjectInfoSection);
            pdfGenerate.NewSectionPage(cProjectInfoSection);
        }
        #endregion
    }
}
