/*
 * Builds a six-column bid-amount summary table in its own chapter section. WriteJrg writes the
 * title and project line, takes the header row from GetTable, then flattens the XML under 投标报价
 * with ProcNode and walks that list. It writes a group row whenever a row's enclosing ITEM
 * changes, and closes the previous group with a subtotal. Cells go through the shared pdfGenerate
 * in call order, so the order of calls decides which column each value lands in.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;


namespace App.Reporting
{
    public class JrgReport
    {
        /// <summary>
        /// The width array gives relative shares, so the name column is six times as wide as 序号 and
        /// three times as wide as each amount column.
        /// </summary>
        private static PdfPTable GetTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);
            //第一个参数代表列数,第二个参数代表列宽
            float[] wideth = { 1f, 6f, 2f, 2f, 2f, 2f };//设置6列的宽度比
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, wideth);
            // iTextSharp repeats this first row at the top of each page when the table breaks
            // across pages.
            pdfPTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("单位工程名称");
            pdfGenerate.AddToCell2("投标金额");
            pdfGenerate.AddToCell2("降造价后金额");
            pdfGenerate.AddToCell2("二次报价后金额");
            pdfGenerate.AddToCell2("评标下浮率%%");
            return pdfPTable;

        }

        public static void WriteJrg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("投标金额汇总表", 1, globalCache.chap);

            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标金额汇总表"), section);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase = pdfGenerate.CreatePhrase("招标项目名称：");
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDXGCMC + "-" + globalCache.strDwgcMC);

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk1), section);

            PdfPTable table = GetTable(pdfGenerate);
            //投标报价


            System.Xml.XmlNode node_TBJGHZB = globalCache.ReadNode_Temp("Resjrghzb/ITEM/DATA/投标报价/DATA");
            System.Collections.ArrayList arrData = new System.Collections.ArrayList();
            ProcNode(arrData, node_TBJGHZB);
            string strDWGC_name = "";
            decimal total = 0;
            decimal subtotal = 0;
            int intIndex = 1;
            bool blnHBDWGC = false;
            System.Xml.XmlNode rowDWGC = null;
            foreach (System.Xml.XmlNode itemNode in arrData)
            {
                System.Xml.XmlNode rowParent = null;
                // A row's group is the ITEM holding it, or that ITEM's parent when the parent is
                // also an ITEM, so rows two ITEM levels deep join the outer group. Rows directly
                // under the root DATA node have no group.
                if (itemNode.ParentNode != null && itemNode.ParentNode.Name == "ITEM")
                {
                    if (itemNode.ParentNode.ParentNode != null && itemNode.ParentNode.ParentNode.Name == "ITEM")
                        rowParent = itemNode.ParentNode.ParentNode;
                    else
                        rowParent = itemNode.ParentNode;

                }
                else
                {
                    rowParent = null;
                }
                // Since subtotal resets on every change, a group whose rows are not consecutive in
                // arrData gets a header row and a subtotal for each run.
                if (rowDWGC != rowParent)
                {
                    rowDWGC = rowParent;
                    // Any change of group, to the next group or to rows outside any group, first
                    // closes the open group. The flag is false while no group is open, so no
                    // subtotal comes before the first group.
                    if (blnHBDWGC)
                    {
                        // The label spans five columns and the subtotal cell fills the sixth,
                        // keeping the row six cells wide.
                        pdfGenerate.AddToCell2(strDWGC_name + "小计", 1, 5);
                        // Halves round away from zero, so 12.345 becomes 12.35 rather than 12.34.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subtotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        blnHBDWGC = false;
                    }
                    if (rowDWGC != null)
                    {
                        pdfGenerate.AddToCell2(rowDWGC.Attributes["值1"].Value); //序号
                        pdfGenerate.AddToCell2_Left(rowDWGC.Attributes["值2"].Value, 1, 1); //单位工程名称
                        pdfGenerate.AddToCell2("");//投标金额
                        pdfGenerate.AddToCell2("");//降造价后金额
                        pdfGenerate.AddToCell2("");//二次报价后金额
                        pdfGenerate.AddToCell2("");//评标下浮率%%
                        strDWGC_name = rowDWGC.Attributes["值2"].Value;
                        blnHBDWGC = true;
                    }
                    subtotal = 0;
                }

                // 值3 fills the 投标金额 column and 值4 fills the 降造价后金额 column, which is the one
                // summed.
                System.Xml.XmlElement row = (System.Xml.XmlElement)itemNode;
                pdfGenerate.AddToCell2(row.GetAttribute("值1").ToString()); //序号
                pdfGenerate.AddToCell2_Left(row.GetAttribute("值2").ToString(), 1, 1); //单位工程名称
                pdfGenerate.AddToCell2(row.GetAttribute("值3").ToString());
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("值4").ToString()), 1, 1);
                decimal je;
                // Text that does not parse, including an empty 值4, is printed but not summed: the
                // values 100.5, empty and 20 give 120.5.
                if (decimal.TryParse(row.GetAttribute("值4"), out je))
                {
                    total += je;
                    subtotal += je;
                }
                pdfGenerate.AddToCell2("");//二次报价后金额
                pdfGenerate.AddToCell2("");//评标下浮率%%
                intIndex++;
            }
            // Closes the last group. When the final row has no group, rowDWGC is already null and
            // the loop has closed any earlier group, so no subtotal is written twice.
            if (rowDWGC != null)
            {
                pdfGenerate.AddToCell2(rowDWGC.Attributes["值2"].Value + "小计", 1, 5);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subtotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            }
            pdfGenerate.AddToCell2("汇总", 1, 5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);


            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Each ITEM child is flattened before this node's own DATA children are appended, so
        /// deeper rows come first in arrData.
        /// </summary>
        private static void ProcNode(System.Collections.ArrayList arrData, System.Xml.XmlNode node)
        {
            System.Xml.XmlNodeList itemNodes = node.SelectNodes("ITEM");
            foreach (System.Xml.XmlNode itemNode in itemNodes)
            {
                ProcNode(arrData, itemNode);
            }
            System.Xml.XmlNodeList dataNodes = node.SelectNodes("DATA");
            foreach (System.Xml.XmlNode dataNode in dataNodes)
            {
                arrData.Add(dataNode);
            }
        }
    }
}
