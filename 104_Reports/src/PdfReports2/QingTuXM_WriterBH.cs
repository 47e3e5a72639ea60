/*
 * Renders four report sections into a PDF, each built the same way from records in
 * globalCache.doc_temp. Each public Write method creates a section under globalCache.chap and adds
 * a large title and a caption with the project and bid-section names. It then calls its class's
 * MakeTitle to start a table with a header row and walks the XPath-selected elements, adding one
 * row of cells per element. Finally it appends a footer row, places the table in the section and
 * calls NewSectionPage. The PDFGenerate object carries the current font and receives cells without
 * a table argument, so the order of the SetFont, CreatePDFTable and AddToCell calls decides where
 * each value lands and how it looks. Three of the sections also sum an amount attribute and show
 * the rounded total in the footer.
 */
using Alvorio.ZTB.Core;
using System;
using System.Xml;
using ElvaLio;

namespace PdfReports2
{
    public class ProjectCostSection
    {
        /// <summary>
        /// Starts a five-column table and fills its header row. The widths are relative: out of a
        /// total of 12, the first column gets 1/12 and the second 4/12. Callers add their rows
        /// right after this returns, because cells are written through pdfGenerate rather than put
        /// into table1 directly.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable MakeTitle(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(DorraVoConst.FONT_TYPE, 9);
            float[] widths1 = new float[] { 1, 4, 2, 2, 3 };
            iTextSharp.text.pdf.PdfPTable table1 = pdfGenerate.CreatePDFTable(5, widths1);
            // One header row means iTextSharp repeats this first row at the top of each page the
            // table runs onto.
            table1.HeaderRows = 1;
            //添加表格头
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程量清单名称");
            pdfGenerate.AddToCell2("分包项目名称");
            pdfGenerate.AddToCell2("分包比例");
            pdfGenerate.AddToCell2("合计（元）");
            return table1;
        }

        /// <summary>
        /// Builds the section from XML_BUSINESS_ITEM records, with a summed JE total in the footer.
        /// </summary>
        public static void WriteQtxm(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            iTextSharp.text.Paragraph pt;
            iTextSharp.text.pdf.PdfPTable table;
            iTextSharp.text.Phrase ph;
            iTextSharp.text.Chunk ck;

            iTextSharp.text.Section _section = pdfGenerate.CreateSection("清特项目", 1, globalCache.chap);
            // The font is state held by pdfGenerate. The 18-point setting applies to the title
            // paragraph made next, and it is set back to 9 before the caption and table.
            pdfGenerate.SetFont(DorraVoConst.FONT_TYPE, 18, 1);
            pt = pdfGenerate.CreateParagraph(1, "清特项目");
            pdfGenerate.AddInSection(pt, _section);

            //放置一个表格
            pdfGenerate.SetFont(DorraVoConst.FONT_TYPE, 9);
            ph = pdfGenerate.CreatePhrase(DorraVoConst.PROJECT_NAME);
            // The caption text is the project name and number from globalCache, a line break, then
            // the fixed bid-section name.
            ck = pdfGenerate.CreateChunk(globalCache.strDwgcMC + " 标段项目编号：" + globalCache.strDwgcBH + "\r\n标段（包）:" + DorraVoConst.SECTION_NAME);//项目名称
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, ck), _section);

            table = MakeTitle(pdfGenerate);
            
            XmlNodeList trItemList = globalCache.doc_temp.SelectNodes(DorraVoConst.XML_BUSINESS_ITEM);
            // new decimal() is zero. It collects the amounts for the footer total.
            decimal dec = new decimal();
            // Each element yields five cells, one per column, so each record fills exactly one
            // row: number, list name, amount, an empty cell and the QRY text.
            for (int j = 0; j < trItemList.Count; j++)
            {
                XmlNode trNode = trItemList[j];
                XmlElement trElement = (XmlElement)trNode;
                pdfGenerate.AddToCell2(trElement.GetAttribute("XH"));
                pdfGenerate.AddToCell2_Left(trElement.GetAttribute("QDMC"), 1, 1);
                // Rows whose ISZHXM contains this fixed value are shown but left out of the total.
                // An empty JE counts as 0, while a non-numeric JE makes Convert.ToDecimal throw
                // and stops the report. For example, JE values "12.5", "" and "3.255" sum to
                // 15.755.
                if (trElement.GetAttribute("ISZHXM").IndexOf("1575719360") < 0) //合价累加
                {
                    dec += Convert.ToDecimal(trElement.GetAttribute("JE") == "" ? "0" : trElement.GetAttribute("JE"));
                }
                // For this exact ISZHXM value the amount cell is left blank, though its JE was
                // still added to dec above if it passed that check.
                if (trElement.GetAttribute("ISZHXM") == "1575719686")
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                else
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(trElement.GetAttribute("JE")), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(trElement.GetAttribute("QRY"), 1, 1);
            }

            // Footer row: the label with its span arguments plus three more cells. Read with the 2
            // as a column span, this fills the five columns.
            pdfGenerate.AddToCell2("合计", 1, 2);
            // Rounds to two places with halves going away from zero, so the 15.755 sum above
            // prints as 15.76 after ConvertJE formats it.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(dec, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            // The table joins the section only after every row is written, and the new page that
            // follows keeps the next section from sharing this page.
            pdfGenerate.AddInSection(table, _section);
            pdfGenerate.NewSectionPage(_section);

        }
    }

    public class ReceiptItemSection
    {
        /// <summary>
        /// Seven-column header for the receipt-item table. The widths 1,4,2,2,2,2,2 are relative
        /// shares of 15.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable MakeTitle(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(DorraVoConst.FONT_TYPE, 9);
            float[] widths1 = new float[] { 1, 4, 2, 2, 2, 2, 2 };
            iTextSharp.text.pdf.PdfPTable table1 = pdfGenerate.CreatePDFTable(7, widths1);
            table1.HeaderRows = 1;
            //添加表格头
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项 目 名 称");
            pdfGenerate.AddToCell2("金额(元)");
            pdfGenerate.AddToCell2("可竞争费用(元)");
            pdfGenerate.AddToCell2("分包比例");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("备 注");
            return table1;
        }

        /// <summary>
        /// Same title, caption and table steps as WriteQtxm, but reads XML_BUSINESS_ITEM_01 records
        /// and keeps no running total.
        /// </summary>
        public static void WriteReceiptSection(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            XmlNodeList trItemList;
            iTextSharp.text.Paragraph pt;
            iTextSharp.text.pdf.PdfPTable table;
            iTextSharp.text.Phrase ph;
            iTextSharp.text.Chunk ck;

            iTextSharp.text.Section _section = pdfGenerate.CreateSection("暂列专业服务费", 1, globalCache.chap);
            pdfGenerate.SetFont(DorraVoConst.FONT_TYPE, 18, 1);
            pt = pdfGenerate.CreateParagraph(1, "暂列专业服务费");
            pdfGenerate.AddInSection(pt, _section);

            //放置一个表格
            pdfGenerate.SetFont(DorraVoConst.FONT_TYPE, 9);
            ph = pdfGenerate.CreatePhrase(DorraVoConst.PROJECT_NAME);
            ck = pdfGenerate.CreateChunk(globalCache.strDwgcMC + " 标段项目编号：" + globalCache.strDwgcBH + "\r\n标段（包）:" + DorraVoConst.SECTION_NAME);//项目名称
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, ck), _section);

            table = MakeTitle(pdfGenerate);

            // Each element gives seven cells. JE is formatted by ConvertJE and right aligned, JJS1
            // and JJS2 are shown as stored, and the last two cells are left empty.
            trItemList = globalCache.doc_temp.SelectNodes(DorraVoConst.XML_BUSINESS_ITEM_01);
            for (int j = 0; j < trItemList.Count; j++)
            {
                XmlNode trNode = trItemList[j];
                XmlElement trElement = (XmlElement)trNode;
                pdfGenerate.AddToCell2(trElement.GetAttribute("XH"));
                pdfGenerate.AddToCell2_Left(trElement.GetAttribute("QDMC"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(trElement.GetAttribute("JE")), 1, 1);
                pdfGenerate.AddToCell2_Left(trElement.GetAttribute("JJS1"), 1, 1);
                pdfGenerate.AddToCell2_Left(trElement.GetAttribute("JJS2"), 1, 1);
                pdfGenerate.AddToCell2_Left("", 1, 1);
                pdfGenerate.AddToCell2_Left("", 1, 1);
            }
            // Footer row of seven cells: an empty first cell, the label under the name column and
            // five empty cells, so no amount is printed.
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);

            pdfGenerate.AddInSection(table, _section);
            pdfGenerate.NewSectionPage(_section);

        }
    }

    public class AmountSummarySection
    {
        /// <summary>
        /// Five-column header for the provisional-sum table, using the same relative widths as
        /// ProjectCostSection.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable MakeTitle(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(DorraVoConst.FONT_TYPE, 9);
            float[] widths1 = new float[] { 1, 4, 2, 2, 3 };
            iTextSharp.text.pdf.PdfPTable table1 = pdfGenerate.CreatePDFTable(5, widths1);
            table1.HeaderRows = 1;
            //添加表格头
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("暂列清单名称");
            pdfGenerate.AddToCell2("预算金额（元）");
            pdfGenerate.AddToCell2("备注");
            pdfGenerate.AddToCell2("合计（元）");
            return table1;
        }

        /// <summary>
        /// Reads XML_BUSINESS_ITEM_02 records and totals their HJ attribute rather than JE.
        /// </summary>
        public static void WriteZlje(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            XmlNodeList trItemList;
            iTextSharp.text.Paragraph pt;
            iTextSharp.text.pdf.PdfPTable table;
            iTextSharp.text.Phrase ph;
            iTextSharp.text.Chunk ck;

            iTextSharp.text.Section _section = pdfGenerate.CreateSection("暂列金额报价表", 1, globalCache.chap);
            pdfGenerate.SetFont(DorraVoConst.FONT_TYPE, 18, 1);
            pt = pdfGenerate.CreateParagraph(1, "暂列金额报价表");
            pdfGenerate.AddInSection(pt, _section);

            //放置一个表格
            pdfGenerate.SetFont(DorraVoConst.FONT_TYPE, 9);
            ph = pdfGenerate.CreatePhrase(DorraVoConst.PROJECT_NAME);
            ck = pdfGenerate.CreateChunk(globalCache.strDwgcMC + " 标段项目编号：" + globalCache.strDwgcBH + "\r\n标段（包）:" + DorraVoConst.SECTION_NAME);//项目名称
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, ck), _section);

            table = MakeTitle(pdfGenerate);

            // Each element gives five cells. YSJE goes through AddToCell2 unformatted, while HJ is
            // passed through ConvertJE and is also what the footer total sums.
            trItemList = globalCache.doc_temp.SelectNodes(DorraVoConst.XML_BUSINESS_ITEM_02);
            decimal dec = new decimal();
            for (int j = 0; j < trItemList.Count; j++)
            {
                XmlNode trNode = trItemList[j];
                XmlElement trElement = (XmlElement)trNode;
                pdfGenerate.AddToCell2(trElement.GetAttribute("XH"));
                pdfGenerate.AddToCell2_Left(trElement.GetAttribute("QDMC"), 1, 1);
                pdfGenerate.AddToCell2(trElement.GetAttribute("YSJE"));
                // An empty HJ counts as 0, and any other text must parse as a decimal or
                // Convert.ToDecimal throws. Every record counts here, with no ISZHXM filter like
                // the one in ProjectCostSection.
                dec += Convert.ToDecimal(trElement.GetAttribute("HJ") == "" ? "0" : trElement.GetAttribute("HJ"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(trElement.GetAttribute("HJ")), 1, 1);
                pdfGenerate.AddToCell2_Left(trElement.GetAttribute("QRY"), 1, 1);
            }


            // Read with the 3 as a column span, the label plus the total and one empty cell fill
            // the five columns.
            pdfGenerate.AddToCell2("合计", 1, 3);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(dec, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            

            pdfGenerate.AddInSection(table, _section);
            pdfGenerate.NewSectionPage(_section);

        }
    }

    public class LaborCostSection
    {
        private static iTextSharp.text.pdf.PdfPTable MakeTitle(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(DorraVoConst.FONT_TYPE, 9);
            // Seven columns with widths summing to 15, giving the two descriptive columns 3/15
            // each.
            float[] widths1 = new float[] { 1, 3, 3, 2, 2, 2, 2 };
            iTextSharp.text.pdf.PdfPTable table1 = pdfGenerate.CreatePDFTable(7, widths1);
            table1.HeaderRows = 1;
            //添加表格头
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("专业分类");
            pdfGenerate.AddToCell2("项目特征描述");
            pdfGenerate.AddToCell2("预算暂定价格(元)");
            pdfGenerate.AddToCell2("认可价格(元)");
            pdfGenerate.AddToCell2("认可价格(元)");
            pdfGenerate.AddToCell2("备注");
            return table1;
        }

        /// <summary>
        /// Reads XML_BUSINESS_ITEM_03 records and sums JE for every one of them.
        /// </summary>
        public static void WriteLaborSection(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            XmlNodeList trItemList;
            iTextSharp.text.Paragraph pt;
            iTextSharp.text.pdf.PdfPTable table;
            iTextSharp.text.Phrase ph;
            iTextSharp.text.Chunk ck;

            iTextSharp.text.Section _section = pdfGenerate.CreateSection("暂估材料、设备类表", 1, globalCache.chap);
            pdfGenerate.SetFont(DorraVoConst.FONT_TYPE, 18, 1);
            pt = pdfGenerate.CreateParagraph(1, "暂估材料、设备类表");
            pdfGenerate.AddInSection(pt, _section);

            //放置一个表格
            pdfGenerate.SetFont(DorraVoConst.FONT_TYPE, 9);
            ph = pdfGenerate.CreatePhrase(DorraVoConst.PROJECT_NAME);
            ck = pdfGenerate.CreateChunk(globalCache.strDwgcMC + " 标段项目编号：" + globalCache.strDwgcBH + "\r\n标段（包）:" + DorraVoConst.SECTION_NAME);//项目名称
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, ck), _section);

            table = MakeTitle(pdfGenerate);

            trItemList = globalCache.doc_temp.SelectNodes(DorraVoConst.XML_BUSINESS_ITEM_03);
            decimal dec = new decimal();
            // Seven cells per element: number, name, XMTZ, the JE amount, two empty cells and QRY.
            // JE also feeds dec, with an empty value counting as 0.
            for (int j = 0; j < trItemList.Count; j++)
            {
                XmlNode trNode = trItemList[j];
                XmlElement trElement = (XmlElement)trNode;
                pdfGenerate.AddToCell2(trElement.GetAttribute("XH"));
                pdfGenerate.AddToCell2_Left(trElement.GetAttribute("QDMC"), 1, 1);
                pdfGenerate.AddToCell2_Left(trElement.GetAttribute("XMTZ"), 1, 1);
                dec += Convert.ToDecimal(trElement.GetAttribute("JE") == "" ? "0" : trElement.GetAttribute("JE"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(trElement.GetAttribute("JE")), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(trElement.GetAttribute("QRY"), 1, 1);
            }

            // Footer: the label, spanning 3 if read as a column span, then the rounded total and
            // three empty cells to reach seven columns.
            pdfGenerate.AddToCell2("合计", 1, 3);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(dec, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            // Same closing order as the other sections: the finished table goes into the section,
            // then a new page.
            pdfGenerate.AddInSection(table, _section);
            pdfGenerate.NewSectionPage(_section);

        }
    }

}
