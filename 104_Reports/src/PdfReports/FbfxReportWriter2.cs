/*
 * Builds the PDF section listing disqualified bids: a titled section with the project name, then a
 * nine-column table filled from three parts of the cached XML document in turn. Those parts are
 * the nested TuDataTable tree, the children of the 根rowsets node and each XiauDataTable element.
 * Every bid writes nine cells, and each of its DetailRow children writes nine more, through the
 * same pdfGenerate cell calls that follow the header made by CreateHeaderTable. Two static
 * decimals sum the total-price and SY_NHZbjfjy attributes across all three sources and are printed
 * in a closing total row before the table is placed in the section.
 */
using System;
using System.Collections;
using System.Xml;
using System.Data.SqlClient;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using Newtonsoft.Json;
using PdfWriterDialog;

namespace PdfReports
{
    public class FbfxReportWriter2
    {
        private static int g_ListOrder = 1;
        /// <summary>
        /// Running sum of the 投标报价（总价） attribute over every bid written by WriteFbfx and recursion.
        /// It is static, so it carries over between calls until WriteFbfx resets it before reading
        /// any data.
        /// </summary>
        private static decimal g_tenderCt = 0;
        /// <summary>
        /// Running sum of the SY_NHZbjfjy attribute, kept and reset the same way as g_tenderCt.
        /// </summary>
        private static decimal g_tenderCt1 = 0;
        private static decimal g_tenderCt2 = 0;

        /// <summary>
        /// Writes the section in a fixed order: heading and project line, header row, bid rows,
        /// total row, then the finished table into the section and a page break. The row cells have
        /// to come after CreateHeaderTable so that they follow its header cells.
        /// </summary>
        public static void WriteFbfx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            XmlNode nodeFbfx;
            XmlNodeList nodeFbfxBiaoDuans;

            // Creates a numbered first-level section under the chapter held in globalCache, with
            // the same title as its heading paragraph.
            Section secondChap = pdfGenerate.CreateSection("废标情况", 1, globalCache.chap);

            //一级标题
            pdfGenerate.SetFont("黑体", 18.0f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "废标情况"), secondChap);
            pdfGenerate.SetFont("黑体", 9.0f);
            Phrase frm0 = pdfGenerate.CreatePhrase("项目名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(frm0, chunk), secondChap);

            // Building the header here means every AddToCell2 call below comes after it, at nine
            // cells per line of the table.
            PdfPTable tableQt = CreateHeaderTable(pdfGenerate, globalCache);

            //-----------------------------------------组装废标数据--------------------------------------------
            pdfGenerate.SetFont("黑体", 9.0f);
            // The totals are reset before any source is read, so a second call in the same process
            // does not add onto the previous report's sums.
            g_tenderCt = 0;
            g_tenderCt1 = 0;
            g_ListOrder = 1;
            //-----------------------------------废标记录-------------------------------------
            XmlNode nodeFbfxBiaoduanDanwei1 = globalCache.doc_temp.SelectSingleNode(@"Main/DataArea/TuDataTable");
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
            recursion(pdfGenerate, globalCache, arrayList, nodeFbfxBiaoduanDanwei1);
            nodeFbfx = globalCache.ReadNode_Temp(@"Main/DataArea/根rowsets");
            foreach (XmlNode node in nodeFbfx.ChildNodes)
            {
                XmlElement xElement = (XmlElement)node;
                // An empty attribute counts as 0, and any other text goes through
                // Convert.ToDecimal, so non-numeric text throws instead of being skipped. For
                // example, the values "100.5", "" and "200.255" over three rows sum to 300.755.
                g_tenderCt = g_tenderCt + Convert.ToDecimal(((xElement.GetAttribute("投标报价（总价）") == "") ? "0" : xElement.GetAttribute("投标报价（总价）")));
                g_tenderCt1 = g_tenderCt1 + Convert.ToDecimal(((xElement.GetAttribute("SY_NHZbjfjy") == "") ? "0" : xElement.GetAttribute("SY_NHZbjfjy")));
                // Nine cells per bid, in the header's column order. The four money columns go
                // through ConvertJE and are right-aligned.
                pdfGenerate.AddToCell2(xElement.GetAttribute("序号"));
                pdfGenerate.AddToCell2(xElement.GetAttribute("供应商名称"));
                pdfGenerate.AddToCell2_Left(xElement.GetAttribute("供应商地址"), 1, 1);
                pdfGenerate.AddToCell2_Left(xElement.GetAttribute("项目名称"), 1, 1);
                pdfGenerate.AddToCell2(xElement.GetAttribute("工期"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xElement.GetAttribute("投标价格")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xElement.GetAttribute("投标报价")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xElement.GetAttribute("投标报价（总价）")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xElement.GetAttribute("SY_NHZbjfjy")), 1, 1);
                // Each DetailRow under a bid becomes its own table line, with blank 序号 and 标段名称
                // cells and the 法定代表人 attribute in the 工期 column. Detail amounts are shown but are
                // not added to the totals.
                foreach (XmlNode detailNode in node.SelectNodes("DetailRow"))
                {
                    XmlElement detailElement = (XmlElement)detailNode;
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(detailElement.GetAttribute("DetailName"));
                    pdfGenerate.AddToCell2_Left(detailElement.GetAttribute("DetailAddress"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2(detailElement.GetAttribute("法定代表人"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("投标价格")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("投标报价")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("投标报价（总价）")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("SY_NHZbjfjy")), 1, 1);
                }
                g_ListOrder++;
            }
            // Third source: every XiauDataTable element directly under DataArea is one bid,
            // written exactly like the rowsets entries above.
            nodeFbfxBiaoDuans = globalCache.doc_temp.SelectNodes(@"Main/DataArea/XiauDataTable");
            foreach (XmlNode node in nodeFbfxBiaoDuans)
            {
                XmlElement xElement = (XmlElement)node;
                g_tenderCt = g_tenderCt + Convert.ToDecimal(((xElement.GetAttribute("投标报价（总价）") == "") ? "0" : xElement.GetAttribute("投标报价（总价）")));
                g_tenderCt1 = g_tenderCt1 + Convert.ToDecimal(((xElement.GetAttribute("SY_NHZbjfjy") == "") ? "0" : xElement.GetAttribute("SY_NHZbjfjy")));
                pdfGenerate.AddToCell2(xElement.GetAttribute("序号"));
                pdfGenerate.AddToCell2(xElement.GetAttribute("供应商名称"));
                pdfGenerate.AddToCell2_Left(xElement.GetAttribute("供应商地址"), 1, 1);
                pdfGenerate.AddToCell2_Left(xElement.GetAttribute("项目名称"), 1, 1);
                pdfGenerate.AddToCell2(xElement.GetAttribute("工期"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xElement.GetAttribute("投标价格")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xElement.GetAttribute("投标报价")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xElement.GetAttribute("投标报价（总价）")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xElement.GetAttribute("SY_NHZbjfjy")), 1, 1);
                foreach (XmlNode detailNode in node.SelectNodes("DetailRow"))
                {
                    XmlElement detailElement = (XmlElement)detailNode;
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(detailElement.GetAttribute("DetailName"));
                    pdfGenerate.AddToCell2_Left(detailElement.GetAttribute("DetailAddress"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2(detailElement.GetAttribute("法定代表人"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("投标价格")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("投标报价")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("投标报价（总价）")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("SY_NHZbjfjy")), 1, 1);
                }
                g_ListOrder++;
            }
            // The label cell gets a span of 7, so together with the two total cells after it the
            // line fills all nine columns. The totals then sit under the 投标报价（总价） and SY_NHZbjfjy
            // columns.
            pdfGenerate.AddToCell2("合计", 1, 7);
            // Rounded to two places with halves away from zero before formatting, so the 300.755
            // example prints from 300.76.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(g_tenderCt, 2, MidpointRounding.AwayFromZero).ToString()) , 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(g_tenderCt1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // The table joins the section only after the total row, so it carries every line
            // written above.
            pdfGenerate.AddInSection(tableQt, secondChap);
            pdfGenerate.NewSectionPage(secondChap);
            
            
        }
        //--------------------递归工具--------------------------------
        private static void recursion(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, ArrayList arr, XmlNode node)
        {
            // Visits the child elements of the given node. A "组" descends one level deeper with
            // the same table and totals, a "row" is written as a bid with its DetailRow lines, and
            // any other element name is passed over. The arr list is passed along unchanged.
            foreach (XmlElement xElement in node.ChildNodes)
            {
                if (xElement.LocalName == "组")
                {
                    recursion(pdfGenerate, globalCache, arr, xElement);
                }
                else if (xElement.LocalName == "row")
                {
                    XmlElement xElement2 = xElement;
                    // The same empty-as-zero rule as the flat loops applies here, so bids at any
                    // group depth count toward both totals.
                    g_tenderCt = g_tenderCt + Convert.ToDecimal(((xElement2.GetAttribute("投标报价（总价）") == "") ? "0" : xElement2.GetAttribute("投标报价（总价）")));
                    g_tenderCt1 = g_tenderCt1 + Convert.ToDecimal(((xElement2.GetAttribute("SY_NHZbjfjy") == "") ? "0" : xElement2.GetAttribute("SY_NHZbjfjy")));
                    pdfGenerate.AddToCell2(xElement2.GetAttribute("序号"));
                    pdfGenerate.AddToCell2(xElement2.GetAttribute("供应商名称"));
                    pdfGenerate.AddToCell2_Left(xElement2.GetAttribute("供应商地址"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xElement2.GetAttribute("项目名称"), 1, 1);
                    pdfGenerate.AddToCell2(xElement2.GetAttribute("工期"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xElement2.GetAttribute("投标价格")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xElement2.GetAttribute("投标报价")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xElement2.GetAttribute("投标报价（总价）")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xElement2.GetAttribute("SY_NHZbjfjy")), 1, 1);
                    foreach (XmlNode detailNode in xElement.SelectNodes("DetailRow"))
                    {
                        XmlElement detailElement = (XmlElement)detailNode;
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2(detailElement.GetAttribute("DetailName"));
                        pdfGenerate.AddToCell2_Left(detailElement.GetAttribute("DetailAddress"), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        pdfGenerate.AddToCell2(detailElement.GetAttribute("法定代表人"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("投标价格")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("投标报价")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("投标报价（总价）")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("SY_NHZbjfjy")), 1, 1);
                    }
                }

            }
        }

        //--------------------建表--------------------------------
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            pdfGenerate.SetFont("黑体", 9f);
            // Nine relative widths, which iText scales to the table width. For example, the
            // address column is four times as wide as 序号 or 工期.
            float[] columnWidths = { 1f, 3f, 4f, 2f, 1f, 2f, 2f, 2f, 2f };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(9, columnWidths);
            // With HeaderRows = 1, iText repeats the first row at the top of each page the table
            // runs onto.
            pdfPTable.HeaderRows = 1;                     

            // Six single cells take the first six columns, and the nested table below fills the
            // last three.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("供应商名称");
            pdfGenerate.AddToCell2("供应商地址");
            pdfGenerate.AddToCell2("标段名称");
            pdfGenerate.AddToCell2("工期");
            pdfGenerate.AddToCell2("投标价格");
            float[] nationalArray = { 2f, 2f, 2f };              //合并列 下级分成 
            // Three-column inner table: its first cell is given a span of 3 as a caption over the
            // three sub-headings that follow.
            PdfPTable tablenation = pdfGenerate.CreatePDFTable(nationalArray);  //合并列        

            tablenation.AddCell(pdfGenerate.CreateCell2("投标价格", 1, 3));
            tablenation.AddCell(pdfGenerate.CreateCell2("投标报价"));
            tablenation.AddCell(pdfGenerate.CreateCell2("经审核投标报价"));
            tablenation.AddCell(pdfGenerate.CreateCell2("备注"));

            // Placed with a span of 3, so the header row adds up to the nine columns declared for
            // the table.
            pdfGenerate.AddToCell2(tablenation, 1, 3);

            return pdfPTable;
        }
    }
}
