/*
 * Builds a PDF chapter holding a twelve-column summary table read from XML in the GlobalCache. The
 * chapter has a title, a labelled line with globalCache.strXMMC, a header row from
 * CreateSummaryTable, one row per section node, a totals row and two footer rows. WriteDwhz_WH
 * drives everything. For each section it sums eight attribute-keyed categories from the section's
 * direct item list and calls AccumulateItems to sum two more amounts from a nested tree.
 * AccumulateItems reports back only through four static decimal fields, so WriteDwhz_WH must zero
 * the section pair before each call and the total pair before the loop, and read them right after.
 */
#pragma warning disable 1591

using System;

namespace App.Reports2
{
    /// <summary>
    /// Holds only static members; its four decimal fields carry running amounts from
    /// AccumulateItems to WriteDwhz_WH and are shared by every call in the process.
    /// </summary>
    public  class PdfSummaryWriter
    {
        /// <summary>
        /// Creates the twelve-column table and fills its header row, returning the table for
        /// WriteDwhz_WH to fill with data rows. Widths are relative: the array sums to 24, so the
        /// first column gets 1/24 of the width, the second 3/24 and each other column 2/24.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable CreateSummaryTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            #region section
            // Sets the 9-point body font before any header cell is added.
            pdfGenerate.SetFont(Resources.StringTable.kuuppCnvBT(320), 9f);
            #endregion
            #region local.float[] Define
            float[] widths = new float[] { 1f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            #endregion
            iTextSharp.text.pdf.PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(12, widths);
            #region expression R6c - md#5B6C1F5A3D83273353E4E655B88FC86E
            // With HeaderRows set to 1, iTextSharp repeats the first row at the top of each page
            // when the table breaks across pages, so that first row must be exactly the header
            // built below.
            pdfPTable.HeaderRows = 1;
            #endregion
            #region expression R6c - md#4FC34F1FE7A51498CF09DC2DA196CE55
            // These header cell calls pass no table argument, so they fill the table through
            // pdfGenerate. Cells go in left to right, and a row is complete only once its spans
            // cover all twelve columns.
            pdfGenerate.AddToCell2(Resources.StringTable.kuuppCnvBT(328));
            #endregion
            #region expression R6c - md#2A6C51B7B013DDA794AEEA6E5D9043CC
            pdfGenerate.AddToCell2(Resources.StringTable.kuuppCnvBT(129912));
            #endregion
            #region expression R6c - md#BEFE6E730E39AE6183EDEC944F82BB9A
            pdfGenerate.AddToCell2(Resources.StringTable.kuuppCnvBT(139596));
            #endregion
            #region local.float[] Define
            // Six equal relative widths for the nested table that forms the middle part of the
            // header.
            widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };
            #endregion
            // Built separately with its own cells and later placed as a single cell of the outer
            // header row.
            iTextSharp.text.pdf.PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(widths);
            // The ten nested cells, with their span arguments, must tile the six-column grid
            // exactly; changing one span means rebalancing the others, or later cells shift into
            // the wrong row.
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(Resources.StringTable.kuuppCnvBT(139620), 1, 3));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(Resources.StringTable.kuuppCnvBT(139634), 1, 3));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(Resources.StringTable.kuuppCnvBT(16728), 2, 1));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(Resources.StringTable.kuuppCnvBT(4074), 1, 2));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(Resources.StringTable.kuuppCnvBT(16728), 2, 1));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(Resources.StringTable.kuuppCnvBT(4074), 1, 2));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(Resources.StringTable.kuuppCnvBT(128514)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(Resources.StringTable.kuuppCnvBT(139648)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(Resources.StringTable.kuuppCnvBT(139672)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(Resources.StringTable.kuuppCnvBT(139690)));
            // Three cells precede this one and three follow, so the nested table must occupy the
            // remaining six of the twelve outer columns.
            pdfGenerate.AddToCell2(pdfPTable2, 1, 6);
            pdfGenerate.AddToCell2(Resources.StringTable.kuuppCnvBT(139706));
            pdfGenerate.AddToCell2(Resources.StringTable.kuuppCnvBT(139720));
            pdfGenerate.AddToCell2(Resources.StringTable.kuuppCnvBT(16886));
            // Returns the table with only its header row filled; data rows are appended later by
            // WriteDwhz_WH.
            return pdfPTable;
        }

        /// <summary>
        /// Writes the whole summary chapter: the title and labelled line, the header table, one row
        /// per section with eight category sums plus two amounts from AccumulateItems, a totals row
        /// and a date footer. XML load failures, a missing expected child node or a non-numeric
        /// amount attribute throw and stop the write before the chapter is added.
        /// </summary>
        public static void WriteDwhz_WH( Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            #region expression R6c - md#13027E259FBCF8F67740BC2ECE689453
            iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter(Resources.StringTable.kuuppCnvBT(128404));
            #endregion
            #region section
            // Title font at 18 points with style argument 1; the next SetFont drops back to 9
            // points for the body.
            pdfGenerate.SetFont(Resources.StringTable.kuuppCnvBT(320), 18f, 1);
            #endregion
            #region expression R6c - md#AF34F01BDA26DE30BD74F562A75D9027
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, Resources.StringTable.kuuppCnvBT(128404)), chapter);
            #endregion
            #region section
            pdfGenerate.SetFont(Resources.StringTable.kuuppCnvBT(320), 9f);
            #endregion
            #region local.iTextSharp.text.Phrase Define
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(Resources.StringTable.kuuppCnvBT(134578));
            #endregion
            #region local.iTextSharp.text.Chunk Define
            iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            #endregion
            #region expression R6c - md#B0285AD5C56B16E7E3563E8BC5FAC697
            // The phrase label and the strXMMC chunk are joined into one line placed under the
            // title.
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter);
            #endregion
            // Called after the 9-point font is set, so the header cells use the body font.
            iTextSharp.text.pdf.PdfPTable pdfPTable = CreateSummaryTable(pdfGenerate);
            #region local.System.Xml.XPath.XPathDocument Define
            // The string constructor of XPathDocument loads from a URI, so strXml is read as a
            // path or URI here, not as XML text. This document is used only to choose the query
            // prefix below.
            System.Xml.XPath.XPathDocument xpathDocument = new System.Xml.XPath.XPathDocument(globalCache.strXml);
            #endregion
            #region local.System.Xml.XPath.XPathNavigator Define
            System.Xml.XPath.XPathNavigator xpathNavigator = xpathDocument.CreateNavigator();
            #endregion
            #region local.string Define
            string strQueryString_SFCXQJYS = "";
            #endregion
            #region local.System.Xml.XPath.XPathNodeIterator Define
            System.Xml.XPath.XPathNodeIterator xpathNodeIterator = xpathNavigator.Select(Resources.StringTable.kuuppCnvBT(1796));
            #endregion
            #region if
            // If the first query finds any node, it becomes the prefix for the section query;
            // otherwise the alternative query is used. Either way the prefix is joined with
            // another table string and passed to ReadNodes.
            if (xpathNodeIterator.Count > 0)
            {
                #region section
                strQueryString_SFCXQJYS = Resources.StringTable.kuuppCnvBT(1796);
                #endregion
            }
            #endregion
            #region else
            else
            {
                #region section
                strQueryString_SFCXQJYS = Resources.StringTable.kuuppCnvBT(1846);
                #endregion
            }
            #endregion
            #region section
            // Totals built by AccumulateItems across all sections must start at zero for each
            // chapter, since the static fields keep their values from any earlier call.
            totalAmount = default(decimal);
            #endregion
            #region section
            totalExtraAmount = default(decimal);
            #endregion
            #region local.System.Xml.XmlNodeList Define
            System.Xml.XmlNodeList xmlNodeList = globalCache.ReadNodes(strQueryString_SFCXQJYS + Resources.StringTable.kuuppCnvBT(35872));
            #endregion
            // Row sequence number shown in the first column, starting at 1 and post-incremented
            // per section, so the rows read 1, 2, 3.
            int num = 1;
            #region local.decimal Define
            // sum1 to sum8 are grand totals for the eight categories across all sections; value1
            // to value8 hold the same categories for the current section only.
            decimal sum1 = default(decimal);
            decimal sum2 = default(decimal);
            decimal sum3 = default(decimal);
            decimal sum4 = default(decimal);
            decimal sum5 = default(decimal);
            decimal sum6 = default(decimal);
            decimal sum7 = default(decimal);
            decimal sum8 = default(decimal);
            decimal value1 = default(decimal);
            decimal value2 = default(decimal);
            decimal value3 = default(decimal);
            decimal value4 = default(decimal);
            decimal value5 = default(decimal);
            decimal value6 = default(decimal);
            decimal value7 = default(decimal);
            decimal value8 = default(decimal);
            #endregion
            foreach (System.Xml.XmlNode sectionNode in xmlNodeList)
            {
                // The per-section values restart at zero for each section, while the sums keep
                // growing.
                value1 = value2 = value3 = value4 = value5 = value6 = value7 = value8 = default(decimal);
                #region local.System.Xml.XmlElement Define
                System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)sectionNode;
                #endregion
                #region foreach
                // Enumerates the child nodes of the one node this query selects. If the query
                // finds nothing, the foreach gets null and throws, and any child that is not an
                // element fails the cast below.
                foreach (System.Xml.XmlNode xmlNode in xmlElement.SelectSingleNode(Resources.StringTable.kuuppCnvBT(136702)))
                {
                    #region local.System.Xml.XmlElement Define
                    System.Xml.XmlElement xmlElement2 = (System.Xml.XmlElement)xmlNode;
                    #endregion
                    #region if
                    // Each item's attribute is compared with eight table values in turn, and only
                    // the first match counts; an item matching none adds nothing. An empty amount
                    // attribute is replaced by a table value before Convert.ToDecimal, which
                    // parses with the current culture and throws on text that is not a number.
                    // Example: items of 10.5 and 4.25 in this category give value1 14.75 and add
                    // 14.75 to sum1.
                    if (xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(7082)) == Resources.StringTable.kuuppCnvBT(4310))
                    {
                        decimal amount = Convert.ToDecimal((xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)) == "") ? Resources.StringTable.kuuppCnvBT(688) : xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)));
                        value1 += amount;
                        sum1 = sum1 + amount;
                    }
                    #endregion
                    #region elseif
                    else if (xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(7082)) == Resources.StringTable.kuuppCnvBT(5142))
                    {
                        decimal amount = Convert.ToDecimal((xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)) == "") ? Resources.StringTable.kuuppCnvBT(688) : xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)));
                        value2 += amount;
                        sum2 = sum2 + amount;
                    }
                    #endregion
                    #region elseif
                    else if (xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(7082)) == Resources.StringTable.kuuppCnvBT(5162))
                    {
                        decimal amount = Convert.ToDecimal((xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)) == "") ? Resources.StringTable.kuuppCnvBT(688) : xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)));
                        value3 += amount;
                        sum3 = sum3 + amount;
                    }
                    #endregion
                    #region elseif
                    else if (xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(7082)) == Resources.StringTable.kuuppCnvBT(37994))
                    {
                        decimal amount = Convert.ToDecimal((xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)) == "") ? Resources.StringTable.kuuppCnvBT(688) : xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)));
                        value4 += amount;
                        sum4 = sum4 + amount;
                    }
                    #endregion
                    #region elseif
                    else if (xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(7082)) == Resources.StringTable.kuuppCnvBT(38004))
                    {
                        decimal amount = Convert.ToDecimal((xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)) == "") ? Resources.StringTable.kuuppCnvBT(688) : xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)));
                        value5 += amount;
                        sum5 = sum5 + amount;
                    }
                    #endregion
                    #region elseif
                    else if (xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(7082)) == Resources.StringTable.kuuppCnvBT(5192))
                    {
                        decimal amount = Convert.ToDecimal((xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)) == "") ? Resources.StringTable.kuuppCnvBT(688) : xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)));
                        value6 += amount;
                        sum6 = sum6 + amount;
                    }
                    #endregion
                    #region elseif
                    else if (xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(7082)) == Resources.StringTable.kuuppCnvBT(11840))
                    {
                        decimal amount = Convert.ToDecimal((xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)) == "") ? Resources.StringTable.kuuppCnvBT(688) : xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)));
                        value7 += amount;
                        sum7 = sum7 + amount;
                    }
                    #endregion
                    #region elseif
                    else if (xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(7082)) == Resources.StringTable.kuuppCnvBT(1142))
                    {
                        decimal amount = Convert.ToDecimal((xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)) == "") ? Resources.StringTable.kuuppCnvBT(688) : xmlElement2.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)));
                        value8 += amount;
                        sum8 = sum8 + amount;
                    }
                    #endregion
                }
                #endregion
                #region section
                // Zeroed just before AccumulateItems, so the row shows only this section's nested
                // amounts.
                sectionAmount = default(decimal);
                #endregion
                #region section
                sectionExtraAmount = default(decimal);
                #endregion
                #region local.System.Xml.XmlNode Define
                // Root of the nested tree walked by AccumulateItems; if this query finds nothing,
                // the node is null and the walk throws.
                System.Xml.XmlNode xmlNode2 = sectionNode.SelectSingleNode(Resources.StringTable.kuuppCnvBT(136848));
                #endregion
                #region local.System.Collections.ArrayList Define
                System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
                #endregion
                // Adds into sectionAmount, sectionExtraAmount, totalAmount and totalExtraAmount
                // through the static fields and returns nothing. The section pair must therefore
                // be read after this call and before the next section resets it.
                AccumulateItems(pdfGenerate, globalCache, arrayList, xmlNode2);
                #region expression R6c - md#6EEFD98235AC9E6A34B56E857629EA39
                // The row's twelve cells follow in column order: the number, the left-aligned name
                // attribute, value1, value2, the two nested amounts, then value3 to value8.
                pdfGenerate.AddToCell2(num++.ToString());
                #endregion
                #region section
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(Resources.StringTable.kuuppCnvBT(1884)), 1, 1);
                #endregion
                #region section
                // Rounds to two places with MidpointRounding.AwayFromZero: 2.345 becomes 2.35 and
                // -2.345 becomes -2.35, where the default banker's rounding would give 2.34 and
                // -2.34.
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(value1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                #endregion
                #region section
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(value2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                #endregion
                #region section
                // The nested amounts fill columns five and six, between value2 and value3.
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sectionAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                #endregion
                #region section
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sectionExtraAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                #endregion
                #region section
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(value3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                #endregion
                #region section
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(value4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                #endregion
                #region section
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(value5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                #endregion
                #region section
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(value6, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                #endregion
                #region section
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(value7, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                #endregion
                #region section
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(value8, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                #endregion
            }
            #region expression R6c - md#C55932CC7EB2A720F4D070E2D195E267
            // The totals row has an empty first cell, a label, then totals in the same column
            // order as the section rows. Each total is rounded once from the unrounded sum, so it
            // can differ from the displayed rows: two rows of 0.005 each show 0.01, while their
            // total of 0.010 also shows 0.01.
            pdfGenerate.AddToCell2("");
            #endregion
            #region expression R6c - md#AC547392DF54495F1362E67B69DEADEB
            pdfGenerate.AddToCell2(Resources.StringTable.kuuppCnvBT(1134));
            #endregion
            #region expression R6c - md#3CFB2E08E03D5C1FCC61EBCAFD16224B
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            #endregion
            #region expression R6c - md#2A29E9B9CE9BCF82A12ED75A23E96491
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            #endregion
            #region expression R6c - md#B6155077DB49B383C6F085860F75374A
            // totalAmount and totalExtraAmount were built up inside AccumulateItems over all
            // sections.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(totalAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            #endregion
            #region expression R6c - md#3C094FAE2E29B42E9DE9F29C5EC73379
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(totalExtraAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            #endregion
            #region expression R6c - md#15ADE5CF0C3C6864AB55939DF1EEE500
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            #endregion
            #region expression R6c - md#D4A3FA829CEBB7BD9D8A14402D77102A
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            #endregion
            #region expression R6c - md#66EECF695D4C7A40241316A25B658776
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            #endregion
            #region expression R6c - md#826731798B21B6684A2425ED60AB03B8
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum6, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            #endregion
            #region expression R6c - md#29943EADC2DA0AB0091BC8B94DA2A3A2
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum7, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            #endregion
            #region expression R6c - md#DCEC116D406D33A8D5E5F248B11E117C
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum8, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            #endregion
            #region expression R6c - md#E1FE821822CB011152563C50E7997C09
            // Each of the two footer rows pairs an empty borderless cell with a borderless
            // left-aligned cell whose last span argument is 11, keeping the row at twelve columns.
            pdfGenerate.AddToCell2_NoBoard("");
            #endregion
            #region expression R6c - md#2ABFEC8DFA5A9C205A664A02C3309CFE
            pdfGenerate.AddToCell2_NoBoard_Left(Resources.StringTable.kuuppCnvBT(134650), 1, 11);
            #endregion
            #region local.string Define
            // The current date as a long date string in the current culture, shown in the second
            // footer row.
            string text = string.Format(DateTime.Now.ToLongDateString());
            #endregion
            #region expression R6c - md#9E371179A5D0D2510939D5164E20127C
            pdfGenerate.AddToCell2_NoBoard("");
            #endregion
            #region expression R6c - md#8FC45C0E7B39C90597CDAD0609D143E0
            pdfGenerate.AddToCell2_NoBoard_Left(text, 1, 11);
            #endregion
            #region expression R6c - md#087D200B3F473D30A2350528233DDFD3
            // The table goes into the chapter only after every row, the totals and the footer are
            // filled.
            pdfGenerate.AddInChapter(pdfPTable, chapter);
            #endregion
            #region md - md#A50BCFEAF0897AF61F1CECDF7A8B9B81
            // Adds the finished chapter through pdfGenerate with the flag true; nothing is added
            // to this chapter after this call.
            pdfGenerate.AddInChapter(chapter, true);
            #endregion
        }

        /// <summary>
        /// Walks a nested tree depth-first. It first recurses into the nodes selected by one query,
        /// then sums amounts on the item nodes that another query selects at the current level.
        /// Results go only into the static fields. y must not be null, or the first SelectNodes
        /// call throws.
        /// </summary>
        private static void AccumulateItems(Alvorio.ZTB.Core.PDFGenerate o, PdfWriterDialog.GlobalCache s, System.Collections.ArrayList x, System.Xml.XmlNode y)
        {
            // Child levels are handled before this level's items; since only sums are kept, the
            // order does not change the result. Recursion depth follows the nesting depth of the
            // XML.
            foreach (System.Xml.XmlNode node in y.SelectNodes(Resources.StringTable.kuuppCnvBT(3358)))
            {
                AccumulateItems(o, s, x, node);
            }

            foreach (System.Xml.XmlNode xmlNode in y.SelectNodes(Resources.StringTable.kuuppCnvBT(3386)))
            {
                #region local.System.Xml.XmlElement Define
                System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)xmlNode;
                #endregion
                #region if
                // By De Morgan, this is true when the attribute equals any one of four table
                // values: the keys that the section loop counts as value8, value1, value2 and
                // value3. Those amounts go to sectionAmount and totalAmount. Example: items of 100
                // and 20.5 under such keys add 120.5 to both fields.
                if (!(!(xmlElement.GetAttribute(Resources.StringTable.kuuppCnvBT(7082)) == Resources.StringTable.kuuppCnvBT(1142)) && !(xmlElement.GetAttribute(Resources.StringTable.kuuppCnvBT(7082)) == Resources.StringTable.kuuppCnvBT(4310)) && !(xmlElement.GetAttribute(Resources.StringTable.kuuppCnvBT(7082)) == Resources.StringTable.kuuppCnvBT(5142))) || xmlElement.GetAttribute(Resources.StringTable.kuuppCnvBT(7082)) == Resources.StringTable.kuuppCnvBT(5162))
                {
                    #region section
                    // Empty amount attributes take the table default, as in the section loop; the
                    // same text is parsed twice, once for each field.
                    sectionAmount += Convert.ToDecimal((xmlElement.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)) == "") ? Resources.StringTable.kuuppCnvBT(688) : xmlElement.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)));
                    #endregion
                    #region section
                    totalAmount += Convert.ToDecimal((xmlElement.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)) == "") ? Resources.StringTable.kuuppCnvBT(688) : xmlElement.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)));
                    #endregion
                }
                #endregion
                #region elseif
                else if (xmlElement.GetAttribute(Resources.StringTable.kuuppCnvBT(7082)) == Resources.StringTable.kuuppCnvBT(5192))
                {
                    #region section
                    // Only the key that the section loop counts as value6 reaches this branch; any
                    // other key adds nothing here.
                    sectionExtraAmount += Convert.ToDecimal((xmlElement.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)) == "") ? Resources.StringTable.kuuppCnvBT(688) : xmlElement.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)));
                    #endregion
                    #region section
                    totalExtraAmount += Convert.ToDecimal((xmlElement.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)) == "") ? Resources.StringTable.kuuppCnvBT(688) : xmlElement.GetAttribute(Resources.StringTable.kuuppCnvBT(5900)));
                    #endregion
                }
                #endregion
            }
        }

        /// <summary>
        /// Starts all four fields at zero; WriteDwhz_WH zeroes them again before use, so values
        /// left from one call do not carry into a new chapter.
        /// </summary>
        static PdfSummaryWriter()
        {
            sectionAmount = 0m;
            totalAmount = 0m;
            sectionExtraAmount = 0m;
            totalExtraAmount = 0m;
        }

        /// <summary>
        /// Nested amount for the current section, zeroed for each section by WriteDwhz_WH and
        /// increased by AccumulateItems.
        /// </summary>
        private static decimal sectionAmount;

        /// <summary>
        /// Nested amount over all sections of one write, zeroed once before the section loop and
        /// shown in the totals row.
        /// </summary>
        private static decimal totalAmount;

        /// <summary>
        /// Nested extra amount for the current section, fed only by the single key handled in the
        /// else branch of AccumulateItems.
        /// </summary>
        private static decimal sectionExtraAmount;

        /// <summary>
        /// Nested extra amount over all sections of one write, zeroed once before the section loop
        /// and shown in the totals row.
        /// </summary>
        private static decimal totalExtraAmount;
    }
}

#pragma warning restore 1591
