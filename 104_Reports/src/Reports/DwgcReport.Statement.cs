/*
 * Builds the 工程对账单 section of a PDF report. It writes a titled section and a unit-name line, then
 * fills a four-column table (序号, 内容, 合计, 项目合计) row by row from Control elements in
 * globalCache.doc_temp. WriteDWGC drives all output and adds rows through pdfGenerate in a fixed
 * order: bidding rows, deduction detail from getPD, reward rows, payitem and reject rows, 下浮取费
 * rows, then charge, sub, 规费 and tax rows, and a closing 小计 row. The static fields carry running
 * totals between WriteDWGC and the recursive helpers getPD and getSubTotal2, so those helpers rely
 * on WriteDWGC's resets having run first. Amounts come from "amount" attributes, and an empty or
 * missing attribute counts as 0.
 */
using System;
using System.Collections;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports
{
    public partial class DwgcReport
    {
        #region 工程对账单

        /// <summary>
        /// 页眉
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private static PdfPTable CreatePageHead(PDFGenerate o)
        {
            // Relative widths 1:5:2:2 give the 内容 column half the table width. HeaderRows = 1
            // makes the first row, the four titles added here, repeat on every page the table
            // spans.
            float[] widthsTable = { 1f, 5f, 2f, 2f };
            PdfPTable pdfPTableCZFQDD1 = o.CreatePDFTable(4, widthsTable);
            pdfPTableCZFQDD1.HeaderRows = 1;
            o.SetFont("simfang.ttf", 9.0f);
            o.AddToCell2("序号");
            o.AddToCell2("内容");
            o.AddToCell2("合计");
            o.AddToCell2("项目合计");

            return pdfPTableCZFQDD1;
        }

        /// <summary>
        /// Running totals shared by WriteDWGC, getPD and getSubTotal2. Because they are static they
        /// keep their values between calls, so WriteDWGC resets subTotal, TotalHeJi and countP at
        /// its start and sets subSubTotal2 just before getPD runs.
        /// </summary>
        static decimal subTotal = 0;
        static decimal subSubTotal2 = 0;
        static decimal TotalHeJi = 0;
        static decimal countP = 0;

        /// <summary>
        /// Writes the statement as a new section under globalCache.chap. Every table row is added
        /// through pdfGenerate calls, and ptDWGC is handed to the section only after the last row.
        /// Top-level rows are numbered by iXh, and child rows by iXh-iQj, iXh-subSubTotal2 or the
        /// fixed 1-i from getPD.
        /// </summary>
        public static void WriteDWGC(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section sectionDWGC = pdfGenerate.CreateSection("工程对账单", 1, globalCache.chap);
            pdfGenerate.SetFont("simfang.ttf", 18.0f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "工程对账单"), sectionDWGC);
            pdfGenerate.SetFont("simfang.ttf", 9.0f);
            Phrase ph = pdfGenerate.CreatePhrase("单位工程名称：");
            // The name and bid number are joined into one chunk after the 单位工程名称 label, so name A
            // and number B print as A(招标编号：B).
            Chunk ch1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(招标编号：" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, ch1), sectionDWGC);

            PdfPTable ptDWGC = CreatePageHead(pdfGenerate);
            // iXh is not advanced inside the bidding, deduction or reward loops, so all of those
            // rows carry 1 or a 1-n number.
            int iXh = 1;
            int iQj = 1;
            decimal zj = 0;
            subTotal = 0;
            TotalHeJi = 0;
            countP = 0;
            // The XPath matches every Control with fieldname bdg_bidding anywhere in the document.
            // This same node set is scanned four times below, each pass picking its rows by
            // tablenameen or tablename, and rows keep document order within a pass.
            foreach (XmlNode item in globalCache.doc_temp.SelectNodes("//Control[@fieldname='bdg_bidding']"))
            {
                XmlElement bb_xe = (XmlElement)item;
                if (bb_xe.GetAttribute("tablenameen") == "bdg_bidding")
                {
                    // An empty amount is read as "0". Any other text goes to Convert.ToDecimal,
                    // which parses with the current culture and throws FormatException if the text
                    // is not a number.
                    zj = Convert.ToDecimal((bb_xe.GetAttribute("amount") == "") ? "0" : bb_xe.GetAttribute("amount"));
                    subTotal += zj;
                    pdfGenerate.AddToCell2(iXh.ToString());
                    pdfGenerate.AddToCell2_Left(bb_xe.GetAttribute("tablename"), 1, 1);
                    // Rounding to two places away from zero turns 12.345 into 12.35 and -12.345
                    // into -12.35 before ConvertJE formats the text.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zj, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    //汇总计算
                    countP = 0;
                    // The scan does not depend on the current bidding row, so every bidding row
                    // shows the same countP.
                    foreach (XmlNode itemH in globalCache.doc_temp.SelectNodes("//Control[@fieldnameen='attachment']"))
                    {
                        foreach (XmlNode childItem in itemH.ChildNodes)
                        {
                            XmlElement childElement = (XmlElement)childItem;
                            if (childElement.LocalName == "重要说明" || childElement.LocalName == "其他说明")
                            {
                                // countP is reset for each bidding row, so it holds the sum of the
                                // 重要说明 and 其他说明 amounts.
                                countP += Convert.ToDecimal((childElement.GetAttribute("amount") == "") ? "0" : childElement.GetAttribute("amount"));
                            }
                        }
                    }
                    // The fourth column shows this countP. The closing 小计 row shows the
                    // same countP again.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(countP, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
            }

            #region 费用统计页扣款
            // yjsl totals every 预决算扣款 child amount across all attachment controls. It appears in
            // the fourth column of each reward row and is never added to subTotal.
            decimal yjsl = 0;
            // SelectSingleNode returns only the first Control whose controlname is 预决算扣款, so any
            // further such control gets no detail rows.
            XmlNode xnK = globalCache.doc_temp.SelectSingleNode("//Control[@controlname='预决算扣款']");
            ArrayList subTotalList = new ArrayList();
            // getPD is called with the node from SelectSingleNode only when a 预决算扣款 control
            // exists. Without one, the reward rows below number from 1, as after an empty control.
            subSubTotal2 = 1;
            if (xnK != null)
                getPD(pdfGenerate, globalCache, subTotalList, xnK);

            //扣款预决算
            foreach (XmlNode ctrl_temp in globalCache.doc_temp.SelectNodes("//Control[@fieldnameen='attachment']"))
            {
                foreach (XmlNode zjHmElement in ctrl_temp.ChildNodes)
                {
                    XmlElement zjHmAttach_xe = (XmlElement)zjHmElement;
                    if (zjHmAttach_xe.LocalName == "预决算扣款")
                    {
                        yjsl += Convert.ToDecimal((zjHmAttach_xe.GetAttribute("amount") == "") ? "0" : zjHmAttach_xe.GetAttribute("amount"));
                    }
                }
            }
            #endregion

            #region 费用统计页奖励
            //奖励
            foreach (XmlNode ctrl_temp in globalCache.doc_temp.SelectNodes("//Control[@fieldnameen='attachment']"))
            {
                foreach (XmlNode zjHmElement in ctrl_temp.ChildNodes)
                {
                    XmlElement zjHmAttach_xe = (XmlElement)zjHmElement;
                    // Every 奖励 child gives one row, and subSubTotal2 is not advanced here. Two
                    // rewards after two top-level deduction rows therefore both read 1-3. Reward
                    // amounts are not added to subTotal.
                    if (zjHmAttach_xe.LocalName == "奖励")
                    {
                        zj = Convert.ToDecimal((zjHmAttach_xe.GetAttribute("amount") == "") ? "0" : zjHmAttach_xe.GetAttribute("amount"));
                        // The sub-number is subSubTotal2, the number after the last top-level
                        // deduction row (1 when there is none).
                        pdfGenerate.AddToCell2(iXh.ToString() + "-" + subSubTotal2.ToString());
                        pdfGenerate.AddToCell2_Left("预决算扣款", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zj, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(yjsl, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    }
                }
            }
            #endregion

            // Payitem rows are numbered 2, and reject rows get 3 after the next increment.
            iXh++;

            foreach (XmlNode item in globalCache.doc_temp.SelectNodes("//Control[@fieldname='bdg_bidding']"))
            {
                XmlElement react_xe = (XmlElement)item;
                // Payitem and reject amounts count toward subTotal, and their fourth column is
                // left blank.
                if (react_xe.GetAttribute("tablenameen") == "bdg_payitem")
                {
                    zj = Convert.ToDecimal((react_xe.GetAttribute("amount") == "") ? "0" : react_xe.GetAttribute("amount"));
                    subTotal += zj;
                    pdfGenerate.AddToCell2(iXh.ToString());
                    pdfGenerate.AddToCell2_Left(react_xe.GetAttribute("tablename"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zj, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
            }
            iXh++;
            foreach (XmlNode item in globalCache.doc_temp.SelectNodes("//Control[@fieldname='bdg_bidding']"))
            {
                XmlElement react_xe = (XmlElement)item;
                if (react_xe.GetAttribute("tablenameen") == "bdg_reject")
                {
                    zj = Convert.ToDecimal((react_xe.GetAttribute("amount") == "") ? "0" : react_xe.GetAttribute("amount"));
                    subTotal += zj;
                    pdfGenerate.AddToCell2(iXh.ToString());
                    pdfGenerate.AddToCell2_Left(react_xe.GetAttribute("tablename"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zj, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
            }
            iQj = 1;
            // All 下浮取费 controls share one iQj count, so a second control continues the numbering
            // of the first. Their rows sit under iXh 3, and none of their amounts reach subTotal.
            foreach (XmlNode item in globalCache.doc_temp.SelectNodes("//Control[@controlname='下浮取费']"))
            {
                foreach (XmlNode childItem in item.ChildNodes)
                {
                    XmlElement xmlits = (XmlElement)childItem;
                    if (xmlits.LocalName == "小计")
                    {
                        // getSubTotal2 only adds to TotalHeJi, so it is reset before each 小计
                        // entry.
                        TotalHeJi = 0;
                        // getSubTotal2 is passed the whole 下浮取费 control, not the 小计 child.
                        // TotalHeJi is therefore the sum of the amounts of every descendant of
                        // that control, the 小计 and 合计 entries included.
                        getSubTotal2(pdfGenerate, globalCache, subTotalList, item);
                        // iQj++ is postfix, so the first child row reads "n-1". iQj is reset
                        // before this loop and again before the bdg_charge rows, so each block
                        // numbers from 1.
                        pdfGenerate.AddToCell2((iXh).ToString() + "-" + iQj++);
                        pdfGenerate.AddToCell2_Left("奖惩扣款小计", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(TotalHeJi, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    else if (xmlits.LocalName == "合计")
                    {
                        // A 合计 row prints the entry's own amount, not a computed sum.
                        zj = Convert.ToDecimal((xmlits.GetAttribute("amount") == "") ? "0" : xmlits.GetAttribute("amount"));
                        pdfGenerate.AddToCell2((iXh).ToString() + "-" + iQj++);
                        pdfGenerate.AddToCell2_Left("奖惩扣款合计", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zj, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    else
                    {
                        // Any other child becomes a row labelled with its element name after a
                        // dash, using its own amount.
                        zj = Convert.ToDecimal((xmlits.GetAttribute("amount") == "") ? "0" : xmlits.GetAttribute("amount"));
                        pdfGenerate.AddToCell2((iXh).ToString() + "-" + iQj++);
                        pdfGenerate.AddToCell2_Left("——" + xmlits.LocalName, 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zj, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                }
            }

            // Group 4 starts here, with iQj back at 1 for the bdg_sub rows.
            iXh++;
            iQj = 1;
            // The checks below are separate ifs, so one element that matches more than one of them
            // emits several rows. bdg_charge, 规费 and bdg_tax amounts go into subTotal, but
            // bdg_sub, bdg_sub2 and bdg_sub3 amounts do not.
            foreach (XmlNode item in globalCache.doc_temp.SelectNodes("//Control[@fieldname='bdg_bidding']"))
            {
                XmlElement xe = (XmlElement)item;
                if (xe.GetAttribute("tablenameen") == "bdg_charge")
                {
                    zj = Convert.ToDecimal((xe.GetAttribute("amount") == "") ? "0" : xe.GetAttribute("amount"));
                    subTotal += zj;
                    pdfGenerate.AddToCell2(iXh.ToString());
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("tablename"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zj, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
                if (xe.GetAttribute("tablenameen") == "bdg_sub")
                {
                    zj = Convert.ToDecimal((xe.GetAttribute("amount") == "") ? "0" : xe.GetAttribute("amount"));
                    pdfGenerate.AddToCell2(iXh.ToString() + "-" + iQj++);
                    pdfGenerate.AddToCell2_Left("——" + xe.GetAttribute("tablename"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zj, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
                if (xe.GetAttribute("tablenameen") == "bdg_sub2")
                {
                    zj = Convert.ToDecimal((xe.GetAttribute("amount") == "") ? "0" : xe.GetAttribute("amount"));
                    pdfGenerate.AddToCell2(iXh.ToString() + "-" + iQj++);
                    pdfGenerate.AddToCell2_Left("——" + xe.GetAttribute("tablename"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zj, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
                if (xe.GetAttribute("tablenameen") == "bdg_sub3")
                {
                    zj = Convert.ToDecimal((xe.GetAttribute("amount") == "") ? "0" : xe.GetAttribute("amount"));
                    pdfGenerate.AddToCell2(iXh.ToString() + "-" + iQj++);
                    pdfGenerate.AddToCell2_Left("——" + xe.GetAttribute("tablename"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zj, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
                if (xe.GetAttribute("tablename") == "规费")
                {
                    zj = Convert.ToDecimal((xe.GetAttribute("amount") == "") ? "0" : xe.GetAttribute("amount"));
                    subTotal += zj;
                    // The prefix increment gives 规费 and bdg_tax rows their own top-level numbers.
                    // Sub rows that come after them take the new iXh while iQj keeps counting. In
                    // document order, charge, sub, sub2, 规费, tax read 4, 4-1, 4-2, 5, 6.
                    pdfGenerate.AddToCell2((++iXh).ToString());
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("tablename"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zj, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
                if (xe.GetAttribute("tablenameen") == "bdg_tax")
                {
                    zj = Convert.ToDecimal((xe.GetAttribute("amount") == "") ? "0" : xe.GetAttribute("amount"));
                    subTotal += zj;
                    pdfGenerate.AddToCell2((++iXh).ToString());
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("tablename"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zj, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }

            }
            //小计
            pdfGenerate.AddToCell2("小计", 1, 2);
            // subTotal holds only the bdg_bidding, bdg_payitem, bdg_reject, bdg_charge, 规费 and
            // bdg_tax amounts added above.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subTotal, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(countP, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // The table joins the section only now, once every row is in it.
            pdfGenerate.AddInSection(ptDWGC, sectionDWGC);
            pdfGenerate.NewSectionPage(sectionDWGC);
        }


        /// <summary>
        /// 输出扣款明细
        /// </summary>
        /// <param name="o"></param>
        /// <param name="s"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private static void getPD(PDFGenerate o, ElvaLio.GlobalCache s, ArrayList x, XmlNode y)
        {

            // iIndexPDCB is always 1, so every detail row reads 1-i, and each recursive call
            // starts its own i at 1. A control with children A and B, where A has child C, prints
            // 1-1 A, 1-1 C, 1-2 B.
            int iIndexPDCB = 1;
            int i = 1;
            // The loop emits rows and recurses after each row, so nested children follow their
            // parent row.

            foreach (XmlNode childItemPD in y.SelectNodes("child::node()"))
            {
                // child::node() selects every child node, and the direct cast requires each one to
                // be an XmlElement. A text or comment child throws InvalidCastException.
                XmlElement childElementPDCB = (XmlElement)childItemPD;

                // The row label is the child's controlname attribute, not its element name.
                o.AddToCell2(iIndexPDCB.ToString() + "-" + i++);
                o.AddToCell2_Left("——" + childElementPDCB.GetAttribute("controlname"), 1, 1);
                decimal rbssl = Convert.ToDecimal((childElementPDCB.GetAttribute("amount") == "") ? "0" : childElementPDCB.GetAttribute("amount"));
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rbssl, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                o.AddToCell2_Right("", 1, 1);
                getPD(o, s, x, childItemPD);
            }
            // Nested calls also write subSubTotal2, but the outermost call writes last. The final
            // value is therefore one more than the number of top-level children: 3 in the A, B
            // example, or 1 when there are none.
            subSubTotal2 = i;
        }
        /// <summary>
        /// 计算小计
        /// </summary>
        /// <param name="o"></param>
        /// <param name="s"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private static void getSubTotal2(PDFGenerate o, ElvaLio.GlobalCache s, ArrayList x, XmlNode y)
        {
            // The loop adds each child amount and recurses into that child, so every descendant
            // amount is added once.
            foreach (XmlNode childItemPD in y.SelectNodes("child::node()"))
            {
                XmlElement childElementPDCB = (XmlElement)childItemPD;
                // No rows are written here, only sums. Amounts are added at every depth, so A=5
                // with child C=2 and sibling B=3 adds 10 to TotalHeJi. The same element-only rule
                // on child nodes applies as in getPD.
                TotalHeJi += Convert.ToDecimal((childElementPDCB.GetAttribute("amount") == "") ? "0" : childElementPDCB.GetAttribute("amount"));
                getSubTotal2(o, s, x, childItemPD);
            }


        }

        #endregion
    }
}
