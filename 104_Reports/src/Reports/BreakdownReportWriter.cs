/*
 * Renders a fee breakdown with iTextSharp as one PDF section that holds a single ten-column table,
 * built through a PDF generator object. WriteFbfx gets the header rows from CreateHeaderTable,
 * then fills the table in two passes. The first pass covers every item found under one root node
 * of the XML document. The second covers a filtered set of items under another root node. The Walk
 * helpers flatten the nested XML into lists, depth first, and the writer groups each list by
 * category, writing a header row before each group and a subtotal row after it.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections;
using System.Xml;

namespace Reports
{
    /// <summary>
    /// Apart from its two static total fields, the class holds no state, and only WriteFbfx reads
    /// or writes those fields.
    /// </summary>
    public class BreakdownReportWriter
    {
        /// <summary>
        /// Grand total of each listed item's total attribute, the value shown in the item's eighth
        /// column. It is reset only at the start of WriteFbfx and keeps growing through both
        /// passes, so the last row of the report shows both parts together.
        /// </summary>
        static Decimal Heji_21;
        /// <summary>
        /// Grand total of the amounts read from each item's optional child node, adding 0 for items
        /// that lack one. Like Heji_21, it spans both passes.
        /// </summary>
        static Decimal Heji_28;
        /// <summary>
        /// Sets the 9-point body font and creates the ten-column table with HeaderRows = 1, which
        /// makes iTextSharp repeat the first row on each new page. The cell calls take no table
        /// argument, so their order alone decides which column each heading takes. Six plain cells
        /// come first, then a nested four-column table is added with the pair 1, 4, and together
        /// they fill the ten widths.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate o)
        {
            o.SetFont(Resources.StringTable.qaGh0bsgZP(48), 9);
            // These are relative widths that sum to 21 units. A 3f column therefore gets 3/21 of
            // the table width and a 1f column gets 1/21.
            float[] widths = new float[] { 1f, 3f, 3f, 3f, 1f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table1 = o.CreatePDFTable(10, widths);
            table1.HeaderRows = 1;
            PdfPCell cell = o.AddToCell2(Resources.StringTable.qaGh0bsgZP(56));
            o.AddToCell2(Resources.StringTable.qaGh0bsgZP(64));
            o.AddToCell2(Resources.StringTable.qaGh0bsgZP(76));
            o.AddToCell2(Resources.StringTable.qaGh0bsgZP(16808));
            o.AddToCell2(Resources.StringTable.qaGh0bsgZP(88));
            o.AddToCell2(Resources.StringTable.qaGh0bsgZP(16824));
            widths = new float[] { 2f, 2f, 2f, 2f };
            {
                PdfPTable table = o.CreatePDFTable(widths);
                table.AddCell(o.CreateCell2(Resources.StringTable.qaGh0bsgZP(16834), 1, 4));
                table.AddCell(o.CreateCell2(Resources.StringTable.qaGh0bsgZP(9654), 2, 1));
                table.AddCell(o.CreateCell2(Resources.StringTable.qaGh0bsgZP(16852), 2, 1));
                table.AddCell(o.CreateCell2(Resources.StringTable.qaGh0bsgZP(16864), 1, 1));
                table.AddCell(o.CreateCell2(Resources.StringTable.qaGh0bsgZP(16658), 2, 1));
                table.AddCell(o.CreateCell2(Resources.StringTable.qaGh0bsgZP(16648), 1, 1));
                o.AddToCell2(table, 1, 4);
            }

            return table1;
        }
        /// <summary>
        /// Writes the whole section: a title, a line built from the cached code and name, then the
        /// table rows in order. Every row is ten columns, and the second number passed with a cell
        /// is its column span. For example, a category header is 1 + 1 + 2 + 3 + 1 + 1 + 1 = 10.
        /// Both root nodes must exist in the document, because the walk helpers call SelectNodes on
        /// the node they are given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFbfx(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlDocument xmlDanWeiGCDoc)
        {
            Section sectionFirst = pdfGenerate.CreateSection(Resources.StringTable.qaGh0bsgZP(16872), 1, globalCache.chap);
            pdfGenerate.SetFont(Resources.StringTable.qaGh0bsgZP(48), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.StringTable.qaGh0bsgZP(16872)), sectionFirst);
            // The size goes back to 9 points after the 18-point title and before the phrase and
            // table text are created.
            pdfGenerate.SetFont(Resources.StringTable.qaGh0bsgZP(48), 9);
            Phrase phrase = pdfGenerate.CreatePhrase(Resources.StringTable.qaGh0bsgZP(236));
            Chunk ck = pdfGenerate.CreateChunk(globalCache.strDwgcBH + Resources.StringTable.qaGh0bsgZP(5604) + globalCache.strDwgcMC + Resources.StringTable.qaGh0bsgZP(10130));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, ck), sectionFirst);
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            int idx = 1;
            // Flattens the first root into a list of items, ordered depth first by the walk
            // helper.
            XmlNode xnroot = xmlDanWeiGCDoc.SelectSingleNode(Resources.StringTable.qaGh0bsgZP(16914));
            ArrayList al = new ArrayList();
            WalkInFYFXGSLB(al, xnroot);
            // The static totals must be cleared here, or they would carry amounts over from an
            // earlier call. The per-group subtotals are locals and start at 0.
            Heji_21 = 0;
            Heji_28 = 0;
            Decimal Heji_Row1 = 0;
            Decimal Heji_Row2 = 0;
            // sFbfxmc holds the name of the open category, used for its subtotal label. bxj is
            // true from the moment a category header is written until its subtotal row is written.
            string sFbfxmc = "";
            bool bxj = false;
            XmlNode xnLastFbfx = null;
            foreach (XmlNode xn in al)
            {
                XmlNode xnfbfx = null;
                // An item's category is its parent when the parent has the category element name.
                // When the grandparent matches as well, the grandparent is used instead. Anything
                // deeper resolves two levels up, not to the topmost category.
                if (xn.ParentNode != null && xn.ParentNode.Name == Resources.StringTable.qaGh0bsgZP(13910))
                {
                    if (xn.ParentNode.ParentNode != null && xn.ParentNode.ParentNode.Name == Resources.StringTable.qaGh0bsgZP(13910))
                        xnfbfx = xn.ParentNode.ParentNode;
                    else
                        xnfbfx = xn.ParentNode;
                }
                else
                {
                    xnfbfx = null;
                }
                // Groups are detected by node identity between consecutive items. Take C1 holding
                // C2 (items a, b) and a direct item c: a and b resolve to C1 through their
                // grandparent, and c resolves to C1 through its parent. One header and one
                // subtotal then cover all three. With C1 > C2 > C3, items in C3 resolve to C2
                // while items placed directly in C2 resolve to C1, so they form separate groups.
                if (xnLastFbfx != xnfbfx)
                {
                    xnLastFbfx = xnfbfx;
                    // No subtotal is written before the first category header. The flag
                    // becomes true only after a header has been written, and any change of
                    // category, also to items outside any category, first closes the open one.
                    if (bxj)
                    {
                        //增加小计
                        pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
                        pdfGenerate.AddToCell2_Left(sFbfxmc + Resources.StringTable.qaGh0bsgZP(1594), 1, 1);
                        pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(Heji_Row1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(Heji_Row2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
                        Heji_Row1 = 0;
                        Heji_Row2 = 0;
                        bxj = false;
                    }
                    // A null category means the item sits outside any category. No header row is
                    // written for it, though its amounts still go into the grand totals.
                    if (xnLastFbfx != null)
                    {
                        //显示费用类别
                        pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
                        // The category node must carry the code, name and total attributes. The
                        // Attributes indexer returns null for a missing attribute, so reading
                        // .Value would then throw.
                        pdfGenerate.AddToCell2(xnLastFbfx.Attributes[Resources.StringTable.qaGh0bsgZP(13990)].Value);
                        pdfGenerate.AddToCell2_Left(xnLastFbfx.Attributes[Resources.StringTable.qaGh0bsgZP(9790)].Value, 1, 2);
                        pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
                        // The header shows the category's own stored total. The subtotal row
                        // written when the group closes shows the sum of the item totals.
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xnLastFbfx.Attributes[Resources.StringTable.qaGh0bsgZP(18542)].Value), 1, 1);
                        pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
                        pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
                        sFbfxmc = xnLastFbfx.Attributes[Resources.StringTable.qaGh0bsgZP(9790)].Value;
                        bxj = true;
                    }
                }
                XmlElement xe = (XmlElement)xn;
                // The sequence number is used and then incremented. Detail rows below do not
                // consume numbers.
                pdfGenerate.AddToCell2((idx++).ToString());
                pdfGenerate.AddToCell2(xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(13990)));
                pdfGenerate.AddToCell2_Left(xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(9790)), 1, 1);//费用名称
                pdfGenerate.AddToCell2(xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(9802)), 0, Resources.StringTable.qaGh0bsgZP(16992), 1, 1);//计算基础或基础功能说明
                pdfGenerate.AddToCell2(xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(9814)), 1, Resources.StringTable.qaGh0bsgZP(16992), 1, 1);//费率（％）
                Decimal dtmpje = Convert.ToDecimal(((xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(9826)) == "") ? Resources.StringTable.qaGh0bsgZP(2338) : xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(9826))));
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(9826))), 1, 1);//基数
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(10358))), 1, 1);//费率（元）
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(18542))), 1, 1);//合计（元）
                // If the optional child node is present, it fills the ninth column and supplies
                // sbjje. Without it, that cell is blank and 0 is added to the amount totals.
                XmlNode xnsbf = xn.SelectSingleNode(Resources.StringTable.qaGh0bsgZP(109348));
                Decimal sbjje = 0;
                if (xnsbf != null)
                {
                    XmlElement xe1 = (XmlElement)xnsbf;
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe1.GetAttribute(Resources.StringTable.qaGh0bsgZP(107854))), 1, 1);//金额
                    sbjje = Convert.ToDecimal(((xe1.GetAttribute(Resources.StringTable.qaGh0bsgZP(107854)) == "") ? Resources.StringTable.qaGh0bsgZP(2338) : xe1.GetAttribute(Resources.StringTable.qaGh0bsgZP(107854))));
                }
                else
                {
                    pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));//金额
                }
                // The tenth column shows the item's extra attribute only when its flag attribute
                // equals the table string. Otherwise ConvertJE is given an empty string.
                if (xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(17064)) == Resources.StringTable.qaGh0bsgZP(3496))
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(17078))), 1, 1);
                else
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(""), 1, 1);
                //增加计算小计
                Heji_28 += sbjje;
                Heji_Row2 += sbjje;
                // An empty total attribute is replaced by a table string before conversion.
                // Non-empty text that is not a decimal in the current culture makes
                // Convert.ToDecimal throw FormatException and stops the report. The same value
                // feeds both the grand total and the group subtotal.
                Heji_21 += Convert.ToDecimal(((xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(18542)) == "") ? Resources.StringTable.qaGh0bsgZP(2338) : xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(18542))));
                Heji_Row1 += Convert.ToDecimal(((xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(18542)) == "") ? Resources.StringTable.qaGh0bsgZP(2338) : xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(18542))));
                //输出报价明细
                ArrayList al2 = new ArrayList();
                // Detail rows are written right under their item, with a blank number cell, and
                // are added to no total.
                WalkInFYFXBJMX(al2, xn);
                foreach (XmlNode x1 in al2)
                {
                    XmlElement xe1 = (XmlElement)x1;
                    pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
                    pdfGenerate.AddToCell2(xe1.GetAttribute(Resources.StringTable.qaGh0bsgZP(13990)));
                    pdfGenerate.AddToCell2_Left(xe1.GetAttribute(Resources.StringTable.qaGh0bsgZP(9790)), 1, 1);//费用名称
                    pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(xe1.GetAttribute(Resources.StringTable.qaGh0bsgZP(9814)));
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe1.GetAttribute(Resources.StringTable.qaGh0bsgZP(9826))), 1, 1);//基数
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe1.GetAttribute(Resources.StringTable.qaGh0bsgZP(10358))), 1, 1);//费率（元）
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe1.GetAttribute(Resources.StringTable.qaGh0bsgZP(18542))), 1, 1);//合计（元）
                    pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));//金额
                    pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));//含税价
                }
            }
            // The loop writes a subtotal only when the category changes, so the last open group is
            // closed here.
            if (xnLastFbfx != null)
            {
                //增加小计
                pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
                pdfGenerate.AddToCell2_Left(sFbfxmc + Resources.StringTable.qaGh0bsgZP(1594), 1, 1);
                pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
                // AwayFromZero rounds 1234.565 to 1234.57 and -0.005 to -0.01. The default
                // banker's rounding would give 1234.56 for the first.
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(Heji_Row1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(Heji_Row2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
            }
            //增加合计
            pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
            pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(14040), 1, 2);
            pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(Heji_21, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(Heji_28, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
            pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(17100), 1, 2);
            pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
            pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
            pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
            pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
            pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
            pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));

            //单位工程费用
            Heji_Row1 = 0;
            Heji_Row2 = 0;
            // The group subtotals restart for the second pass, but Heji_21 and Heji_28 keep
            // growing. Heji_moneyRow1 and Heji_moneyRow2 sum this pass alone.
            Decimal Heji_moneyRow1 = 0;
            Decimal Heji_moneyRow2 = 0;
            // The second root is walked with a filter, so only items whose type attribute matches
            // one of two table strings are listed.
            XmlNode xnOut = xmlDanWeiGCDoc.SelectSingleNode(Resources.StringTable.qaGh0bsgZP(13860));
            ArrayList alOut = new ArrayList();
            WalkInFYFXGSLB2(alOut, xnOut);
            // A subtotal left open by the first pass has already been written above, so no group
            // is open at this point. sFbfxmc keeps its old label until the first header of this
            // pass replaces it.
            bxj = false;
            // Starting at null means the first categorized item always writes a header. Leading
            // uncategorized items write none.
            XmlNode xnLastXmFbfx = null;
            foreach (XmlNode xn in alOut)
            {
                XmlNode xnfbfx = null;
                // Categories are resolved exactly as in the first pass, parent or grandparent.
                if (xn.ParentNode != null && xn.ParentNode.Name == Resources.StringTable.qaGh0bsgZP(13910))
                {
                    if (xn.ParentNode.ParentNode != null && xn.ParentNode.ParentNode.Name == Resources.StringTable.qaGh0bsgZP(13910))
                        xnfbfx = xn.ParentNode.ParentNode;
                    else
                        xnfbfx = xn.ParentNode;
                }
                else
                {
                    xnfbfx = null;
                }
                if (xnLastXmFbfx != xnfbfx)
                {
                    xnLastXmFbfx = xnfbfx;
                    // As above, any change of category first closes the open one.
                    if (bxj)
                    {
                        //增加小计
                        pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
                        pdfGenerate.AddToCell2_Left(sFbfxmc + Resources.StringTable.qaGh0bsgZP(1594), 1, 1);
                        pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(Heji_Row1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(Heji_Row2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
                        Heji_Row1 = 0;
                        Heji_Row2 = 0;
                        bxj = false;
                    }
                    if (xnLastXmFbfx != null)
                    {
                        //显示费用类别
                        pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
                        pdfGenerate.AddToCell2(xnLastXmFbfx.Attributes[Resources.StringTable.qaGh0bsgZP(13990)].Value);
                        pdfGenerate.AddToCell2_Left(xnLastXmFbfx.Attributes[Resources.StringTable.qaGh0bsgZP(9790)].Value, 1, 2);
                        pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xnLastXmFbfx.Attributes[Resources.StringTable.qaGh0bsgZP(18542)].Value), 1, 1);
                        pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
                        pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
                        sFbfxmc = xnLastXmFbfx.Attributes[Resources.StringTable.qaGh0bsgZP(9790)].Value;
                        bxj = true;
                    }
                }
                XmlElement xe = (XmlElement)xn;
                // idx carries on from the first pass. If the first pass listed 12 items, the first
                // item here is number 13.
                pdfGenerate.AddToCell2((idx++).ToString());
                pdfGenerate.AddToCell2(xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(13990)));
                pdfGenerate.AddToCell2_Left(xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(9790)), 1, 1);//费用名称
                pdfGenerate.AddToCell2(xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(9802)), 0, Resources.StringTable.qaGh0bsgZP(16992), 1, 1);//计算基础或基础功能说明
                pdfGenerate.AddToCell2(xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(9814)), 1, Resources.StringTable.qaGh0bsgZP(16992), 1, 1);//费率（％）
                Decimal fl = Convert.ToDecimal(((xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(9826)) == "") ? Resources.StringTable.qaGh0bsgZP(2338) : xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(9826))));
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(9826))), 1, 1);//基数
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(10358))), 1, 1);//费率（元）
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(18542))), 1, 1);//合计（元）
                // In this pass the child node's amount fills the ninth column and the tenth is
                // always blank. This pass has no flag-dependent column.
                XmlNode xnsbf = xn.SelectSingleNode(Resources.StringTable.qaGh0bsgZP(109348));
                Decimal sbjje = 0;
                if (xnsbf != null)
                {
                    XmlElement xe1 = (XmlElement)xnsbf;
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe1.GetAttribute(Resources.StringTable.qaGh0bsgZP(107854))), 1, 1);//含税价
                    pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));//倒算含税价
                    sbjje = Convert.ToDecimal(((xe1.GetAttribute(Resources.StringTable.qaGh0bsgZP(107854)) == "") ? Resources.StringTable.qaGh0bsgZP(2338) : xe1.GetAttribute(Resources.StringTable.qaGh0bsgZP(107854))));
                }
                else
                {
                    pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));//含税价,倒算含税价
                }
                //增加计算小计
                Heji_28 += sbjje;
                Heji_Row2 += sbjje;
                Heji_21 += Convert.ToDecimal(((xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(18542)) == "") ? Resources.StringTable.qaGh0bsgZP(2338) : xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(18542))));
                Heji_Row1 += Convert.ToDecimal(((xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(18542)) == "") ? Resources.StringTable.qaGh0bsgZP(2338) : xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(18542))));
                // These totals cover only the items listed in this pass.
                Heji_moneyRow2 += sbjje;
                Heji_moneyRow1 += Convert.ToDecimal(((xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(18542)) == "") ? Resources.StringTable.qaGh0bsgZP(2338) : xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(18542))));
                //输出报价明细
                ArrayList al2 = new ArrayList();
                WalkInFYFXBJMX(al2, xn);
                foreach (XmlNode x1 in al2)
                {
                    XmlElement xe1 = (XmlElement)x1;
                    pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
                    pdfGenerate.AddToCell2(xe1.GetAttribute(Resources.StringTable.qaGh0bsgZP(13990)));
                    pdfGenerate.AddToCell2_Left(xe1.GetAttribute(Resources.StringTable.qaGh0bsgZP(9790)), 1, 1);//费用名称
                    pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(xe1.GetAttribute(Resources.StringTable.qaGh0bsgZP(9814)));
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe1.GetAttribute(Resources.StringTable.qaGh0bsgZP(9826))), 1, 1);//基数
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe1.GetAttribute(Resources.StringTable.qaGh0bsgZP(10358))), 1, 1);//费率（元）
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe1.GetAttribute(Resources.StringTable.qaGh0bsgZP(18542))), 1, 1);//合计（元）
                    pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));//金额
                    pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));//含税价
                }
            }
            // Closes the last open group of this pass, because the loop writes subtotals only on a
            // category change.
            if (xnLastXmFbfx != null)
            {
                //增加小计
                pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
                pdfGenerate.AddToCell2_Left(sFbfxmc + Resources.StringTable.qaGh0bsgZP(1594), 1, 1);
                pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(Heji_Row1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(Heji_Row2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
            }
            //增加合计
            pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
            pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(17112), 1, 2);
            pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592)); pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(Heji_moneyRow1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(Heji_moneyRow2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
            pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1594), 1, 7);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(Heji_21, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(Heji_28, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1592));
            // The table joins the section only after every row has been written, and a new section
            // page follows it.
            pdfGenerate.AddInSection(table, sectionFirst);
            pdfGenerate.NewSectionPage(sectionFirst);
        }
        //递归
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WalkInFYFXGSLB(ArrayList al, XmlNode xn)
        {
            // Visits child categories first, recursively, and only then appends the current node's
            // own items. For C1 holding C2 (items a, b) and an item c, the list becomes a, b, c.
            // WriteFbfx relies on this order to keep a category's items adjacent.
            foreach (XmlNode xn1 in xn.SelectNodes(Resources.StringTable.qaGh0bsgZP(13910)))
            {
                WalkInFYFXGSLB(al, xn1);
            }
            foreach (XmlNode xn1 in xn.SelectNodes(Resources.StringTable.qaGh0bsgZP(13944)))
            {
                al.Add(xn1);
            }
        }
        //历遍父费用需要的节点集
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WalkInFYFXGSLB2(ArrayList al, XmlNode xn)
        {
            // Follows the same depth-first order as WalkInFYFXGSLB but keeps only items whose type
            // attribute equals one of the two table strings. Categories are still entered even if
            // they contain no matching items, and such categories add nothing.
            foreach (XmlNode xn1 in xn.SelectNodes(Resources.StringTable.qaGh0bsgZP(13910)))
            {
                WalkInFYFXGSLB2(al, xn1);
            }
            foreach (XmlNode xn1 in xn.SelectNodes(Resources.StringTable.qaGh0bsgZP(13944)))
            {
                XmlElement xe = (XmlElement)xn1;
                if (xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(13970)) == Resources.StringTable.qaGh0bsgZP(1704) || xe.GetAttribute(Resources.StringTable.qaGh0bsgZP(13970)) == Resources.StringTable.qaGh0bsgZP(306))
                {
                    al.Add(xn1);
                }
            }
        }
        //递归报价明细
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WalkInFYFXBJMX(ArrayList al, XmlNode xn)
        {
            // Descends the nested detail containers before appending the current node's own detail
            // rows, so the deepest details come first in the list and are printed first.
            foreach (XmlNode xn1 in xn.SelectNodes(Resources.StringTable.qaGh0bsgZP(109388)))//返回费用的报价明细
            {
                WalkInFYFXBJMX(al, xn1);
            }
            foreach (XmlNode xn1 in xn.SelectNodes(Resources.StringTable.qaGh0bsgZP(109414)))//返回所有的报价明细
            {
                al.Add(xn1);
            }
        }

    }
}
