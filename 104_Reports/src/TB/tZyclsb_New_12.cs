/*
 * Builds the "自有材料设备" chapter of a PDF report from the ClsbDetail nodes in globalCache.doc_temp.
 * WriteZyclsb adds a title and project line to a new section and gets a nine-column table from
 * CreateTable. It groups the detail nodes by their 明细类别 attribute, then writes a static-settlement
 * group and a dynamic-settlement group. Each group has a heading row, numbered detail rows and a
 * subtotal row. AddToCell2 is never given a table, so these rows rely on pdfGenerate keeping the
 * table from CreatePDFTable as its current target until the table is added to the section.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;

namespace TB
{
    //自有材料设备
    public class tZyclsb_New_12
    {
        /// <summary>
        /// Creates the table and writes one header cell per column; HeaderRows = 1 makes iTextSharp
        /// repeat that row on each page the table spans.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont(globalCache.baseFont, 9, 1);
            // Relative widths, one per column and summing to 18, so the 规格型号 and 特征 columns each
            // get 3/18, one sixth of the width.
            float[] widths = new float[] { 1, 2, 3, 3, 1, 2, 2, 2, 2 };
            PdfPTable oTable = pdfGenerate.CreatePDFTable(9, widths);
            oTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("材料设备名称");
            pdfGenerate.AddToCell2("规格型号");
            pdfGenerate.AddToCell2("特征");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("单价(元)");
            pdfGenerate.AddToCell2("合价(元)");
            pdfGenerate.AddToCell2("备注");
            return oTable;
        }

        public static void WriteZyclsb(PDFGenerate pdfGenerate, GlobalCache globalCache)//自有材料设备
        {
            // The section is numbered under globalCache.chap, and the table is added into it at
            // the end.
            Section chapSection = pdfGenerate.CreateSection("自有材料设备", 1, globalCache.chap);
            pdfGenerate.SetFont(globalCache.baseFont, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "自有材料设备"), chapSection);
            pdfGenerate.SetFont(globalCache.baseFont, 9);            
            Phrase Phrase1 = pdfGenerate.CreatePhrase("工程名称：");
            // Puts project name, section number and an empty preparer label on one line, separated
            // by full-width spaces.
            Chunk Chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "　　标段：" + globalCache.strDwgcBH + "　　编制人：");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(Phrase1, Chunk1), chapSection);

            PdfPTable oTable = CreateTable(pdfGenerate, globalCache);
            // CreateTable leaves its header font set, so the font is reset before the data rows.
            pdfGenerate.SetFont(globalCache.baseFont, 9);

            XmlNodeList Nodes = globalCache.doc_temp.SelectNodes("/Root/Details/ClsbDetail");

            // Keys are 明细类别 values, and each list keeps the nodes' document order.
            Dictionary<string, List<XmlNode>> xmlNodeGroup = new Dictionary<string, List<XmlNode>>();
            XmlElement Node;
            string strMXLB;
            foreach (XmlNode item in Nodes)
            {
                Node = (XmlElement)item;
                strMXLB = Node.GetAttribute("明细类别");
                // 暂估价 rows are filed under the dynamic-settlement group rather than kept as a
                // group of their own.
                if (strMXLB == "暂估价")
                    strMXLB = "承包人自有材料动态结算";
                if (!xmlNodeGroup.ContainsKey(strMXLB))
                {
                    xmlNodeGroup.Add(strMXLB, new List<XmlNode>());
                }
                xmlNodeGroup[strMXLB].Add(item);
            }
            // A group with no nodes writes nothing, not even its heading or subtotal row.
            if (xmlNodeGroup.ContainsKey("承包人自有材料静态结算"))
            {
                // The heading row fills all nine cells, with the group name in the first and third
                // columns.
                pdfGenerate.AddToCell2("承包人自有材料静态结算");
                pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2("承包人自有材料静态结算");
                pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2("");

                int iXh = 1;
                decimal deTotal = 0;
                foreach (XmlNode item in xmlNodeGroup["承包人自有材料静态结算"])
                {
                    Node = (XmlElement)item;

                    // Row numbers restart at 1 in each group and are led by a full-width space.
                    pdfGenerate.AddToCell2("　" + iXh.ToString());
                    pdfGenerate.AddToCell2(Node.GetAttribute("名称"));
                    pdfGenerate.AddToCell2_Left(Node.GetAttribute("规格型号"), 1, 1);
                    pdfGenerate.AddToCell2(Node.GetAttribute("特征"));
                    pdfGenerate.AddToCell2(Node.GetAttribute("单位"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Node.GetAttribute("工程量")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Node.GetAttribute("单价")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Node.GetAttribute("合价")), 1, 1);
                    // An empty 合价 counts as 0, but any other non-numeric text makes
                    // Convert.ToDecimal throw.
                    deTotal += Convert.ToDecimal(Node.GetAttribute("合价") == "" ? "0" : Node.GetAttribute("合价"));
                    //备注
                    pdfGenerate.AddToCell2_Left(Node.GetAttribute("备注"), 1, 1);

                    ++iXh;
                }

                pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2("本页小计"); pdfGenerate.AddToCell2("");
                // The subtotal sits in the eighth (合价) column, rounded away from zero, e.g. 12.345
                // becomes 12.35.
                pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(deTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1); pdfGenerate.AddToCell2("");
            }
            if (xmlNodeGroup.ContainsKey("承包人自有材料动态结算"))
            {
                pdfGenerate.AddToCell2("承包人自有材料动态结算");
                pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2("承包人自有材料动态结算");
                pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2("");
                int iXh = 1;
                decimal deTotal = 0;
                foreach (XmlNode item in xmlNodeGroup["承包人自有材料动态结算"])
                {
                    Node = (XmlElement)item;
                    pdfGenerate.AddToCell2("　" + iXh.ToString());
                    pdfGenerate.AddToCell2(Node.GetAttribute("名称"));
                    pdfGenerate.AddToCell2_Left(Node.GetAttribute("规格型号"), 1, 1);
                    pdfGenerate.AddToCell2(Node.GetAttribute("特征"));
                    pdfGenerate.AddToCell2(Node.GetAttribute("单位"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Node.GetAttribute("工程量")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Node.GetAttribute("单价")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Node.GetAttribute("合价")), 1, 1);

                    // Only nodes whose own attribute is 承包人自有材料动态结算 add to the subtotal. Rows
                    // remapped from 暂估价 are listed but not summed, e.g. rows of 100 and a 暂估价 row
                    // of 50 give a subtotal of 100.
                    if (Node.GetAttribute("明细类别") == "承包人自有材料动态结算")
                        deTotal += Convert.ToDecimal(Node.GetAttribute("合价") == "" ? "0" : Node.GetAttribute("合价"));
                    //备注
                    pdfGenerate.AddToCell2_Left(Node.GetAttribute("备注"), 1, 1);
                    ++iXh;
                }

                pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2("本页小计"); pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(deTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1); pdfGenerate.AddToCell2("");
            }
            // The table joins the section only after both groups are written, and the chapter then
            // ends with a page break.
            pdfGenerate.AddInSection(oTable, chapSection);
            pdfGenerate.NewSectionPage(chapSection);
        }
    }
}
