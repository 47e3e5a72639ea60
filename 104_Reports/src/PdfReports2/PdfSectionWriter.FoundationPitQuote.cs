/*
 * Builds the foundation-pit support quote section of a PDF report from the ZjzbFX_TJ_BJB node of
 * the cached XML document. WriteReportSection creates the section, a title, a project-name line, a
 * 16-column table and its header row, then calls four writers in a fixed order: JKZJ, HTZQJ,
 * JKJDFF_HTZQJ, then JKJDFF. The header row and the writers' cells are all emitted through
 * AddToCell2 calls on one PDFGenerate instance, so call order decides where each cell lands. Each
 * writer emits label cells, then for each id looks up a child element and prints one of its
 * attributes as a right-aligned amount, or an empty cell when the element is absent.
 */
using PdfWriterDialog;
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;

namespace PdfReports2
{
    public partial class PdfSectionWriter
    {
        /// <summary>
        /// 基坑支护工程报价表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteReportSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // When this node is absent the method returns before creating the section, so no title
            // or table appears at all; each sub-writer repeats its own lookup later.
            XmlNode gcbj = globalCache.doc_temp.SelectSingleNode("/Collection/ZjzbFX_TJ_BJB");
            if (gcbj == null)
                return;

            // The section hangs under globalCache.chap and must exist before the AddInSection
            // calls that fill it with the title, subtitle and table.
            Section sec_ZjzbFX_TJ = pdfGenerate.CreateSection("基坑支护工程报价表", 1, globalCache.chap);

            //标题
            pdfGenerate.SetFont("黑体", 18, 1);
            // Built right after the 18-point SetFont call above; swapping the two lines would
            // build the title before that font call is made.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "基坑支护工程报价表"), sec_ZjzbFX_TJ);

            //子标题
            pdfGenerate.SetFont("黑体", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC + ""), sec_ZjzbFX_TJ);

            // Sixteen relative widths, one per column of BJTable; the second is 1f against 2f
            // elsewhere, so that column gets 1/31 of the width and every other column gets 2/31.
            float[] widths1 ={2f,1f,2f,2f,2f,2f,2f,
                              2f,2f,2f,2f,2f,2f,2f,2f,2f};
            // BJTable gets no cells directly in this method; the AddToCell2 calls below and in the
            // writers go through pdfGenerate, and BJTable is only handed to the section after
            // every writer has run.
            PdfPTable BJTable = pdfGenerate.CreatePDFTable(16, widths1);


            // The third arguments of this header row's cells sum to 1+2+1+6+5+1 = 16, matching the
            // 16 columns passed to CreatePDFTable; changing one span without another shifts every
            // later cell.
            pdfGenerate.AddToCell2("工程造价（元）", 12, 1);

            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1730), 1, 2);

            pdfGenerate.AddToCell2("基坑支护", 1, 1);
            // A six-column nested table: its heading cell spans all six columns, so the six cost
            // labels below fill a second line, and the whole table is then placed as one cell with
            // third argument 6.
            PdfPTable innertable7 = pdfGenerate.CreatePDFTable(new float[] { 2f, 2f, 2f, 2f, 2f, 2f });
            innertable7.AddCell(pdfGenerate.CreateCell2("基坑支护＋基坑安全监测", 1, 6));
            innertable7.AddCell(pdfGenerate.CreateCell2("人工费"));
            innertable7.AddCell(pdfGenerate.CreateCell2("材料费"));
            innertable7.AddCell(pdfGenerate.CreateCell2("施工机具使用费"));
            innertable7.AddCell(pdfGenerate.CreateCell2("企业管理费"));
            innertable7.AddCell(pdfGenerate.CreateCell2("利润"));
            innertable7.AddCell(pdfGenerate.CreateCell2("合计"));
            pdfGenerate.AddToCell2(innertable7, 1, 6);

            // The same variable now holds a new five-column nested table with one spanning heading
            // over five labels; the earlier table was already placed, so reusing the name does not
            // affect it.
            innertable7 = pdfGenerate.CreatePDFTable(new float[] { 2f, 2f, 2f, 2f, 2f });
            innertable7.AddCell(pdfGenerate.CreateCell2("分部分项小计", 1, 5));
            innertable7.AddCell(pdfGenerate.CreateCell2("人工费"));
            innertable7.AddCell(pdfGenerate.CreateCell2("材料费"));
            innertable7.AddCell(pdfGenerate.CreateCell2("施工机具使用费"));
            innertable7.AddCell(pdfGenerate.CreateCell2("企业管理费"));
            innertable7.AddCell(pdfGenerate.CreateCell2("利润"));
            pdfGenerate.AddToCell2(innertable7, 1, 5);

            // A one-column nested table stacks its heading above the single total label.
            innertable7 = pdfGenerate.CreatePDFTable(new float[] { 2f });
            innertable7.AddCell(pdfGenerate.CreateCell2("措施项目小计", 1, 1));
            innertable7.AddCell(pdfGenerate.CreateCell2("合计"));
            pdfGenerate.AddToCell2(innertable7, 1, 1);

            // The writers run in this order because each appends its cells right after the
            // previous writer's last cell; reordering them reorders the table's rows.
            WriteZjzbFX_TJ_GCZJ_JKZJ(pdfGenerate, globalCache);
            WriteZjzbFX_TJ_GCZJ_HTZQJ(pdfGenerate, globalCache);
            WriteZjzbFX_TJ_GCZJ_JKJDFF_HTZQJ(pdfGenerate, globalCache);
            WriteZjzbFX_TJ_GCZJ_JKJDFF(pdfGenerate, globalCache);
            // Added only now so the table holds every cell from the header row and all four
            // writers.
            pdfGenerate.AddInSection(BJTable, sec_ZjzbFX_TJ);
            // Called after the table is added, so the page break follows the finished table.
            pdfGenerate.NewSectionPage(sec_ZjzbFX_TJ);
        }

        //工程造价—基坑支护
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void WriteZjzbFX_TJ_GCZJ_JKZJ(PDFGenerate o, GlobalCache s)
        {
            // Splitting on commas yields two ids, "GCZJ_JKZJ" and "Item1", so each of the three
            // rows below is one label cell plus two value cells.
            string strids = "GCZJ_JKZJ,Item1";
            string[] ids = strids.Split(new char[] { ',' });
            // Unlike the other writers, this one checks for the node before writing any cell, so
            // an absent node leaves nothing from it in the table.
            XmlNode xnSectionToInsert = s.doc_temp.SelectSingleNode("/Collection/ZjzbFX_TJ_BJB");
            if (xnSectionToInsert == null)
                return;

            // Three rows follow with the same shape: a label with third argument 2, then one value
            // per id in id order; each row queries the same child elements again.
            o.AddToCell2("工程量", 1, 2);
            for (int i = 0; i < ids.Length; i++)
            {
                // The XPath is the looked-up prefix joined with the id; the cast to XmlElement
                // throws InvalidCastException if the match is some other node type.
                XmlElement myElement = (XmlElement)xnSectionToInsert.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + ids[i]);
                if (myElement == null)
                {
                    // An empty cell stands in for the missing element so the later cells keep
                    // their columns.
                    o.AddToCell2_Right("", 1, 1);
                }
                else
                {
                    // GetAttribute returns an empty string both when the attribute is missing and
                    // when it is empty, and both become "0" before ConvertJE; a present element
                    // therefore prints a formatted zero, while a missing element prints a blank.
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(myElement.GetAttribute("tzgzrgf") == "" ? "0" : myElement.GetAttribute("tzgzrgf")), 1, 1);
                }
            }

            o.AddToCell2("金额（元）", 1, 2);
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement myElement = (XmlElement)xnSectionToInsert.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + ids[i]);
                if (myElement == null)
                {
                    o.AddToCell2_Right("", 1, 1);
                }
                else
                {
                    // Same rule as the row above, reading the gljs attribute.
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(myElement.GetAttribute("gljs") == "" ? "0" : myElement.GetAttribute("gljs")), 1, 1);
                }
            }

            // The same lookup key serves the row label here, and the key 116298 below is read
            // twice, once for the emptiness test and once for the value.
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(302422), 1, 2);
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement myElement = (XmlElement)xnSectionToInsert.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + ids[i]);
                if (myElement == null)
                {
                    o.AddToCell2_Right("", 1, 1);
                }
                else
                {
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(myElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(116298)) == "" ? "0" : myElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(116298))), 1, 1);
                }
            }

        }



        //工程造价—合同暂取价
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void WriteZjzbFX_TJ_GCZJ_HTZQJ(PDFGenerate o, GlobalCache s)
        {
            // These label cells are written before the node check, so they appear even if the
            // method returns early; their third arguments sum to 2+6+2+2+3 = 15.
            o.AddToCell2("基坑支护＋基坑安全监测", 1, 2);
            o.AddToCell2("分部分项人工费");
            o.AddToCell2("分部分项材料费");
            o.AddToCell2("分部分项施工机具使用费");
            o.AddToCell2("分部分项企业管理费");
            o.AddToCell2("分部分项利润");
            o.AddToCell2("分部分项合计");
            o.AddToCell2("措施项目合计", 1, 2);
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(307582), 1, 2);
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(307602));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(307616));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(307630));
            // A single id, so each of the next three rows is a label plus one value cell.
            string strids = "HTZQJ";
            string[] ids = strids.Split(new char[] { ',' });
            XmlNode xnSectionToInsert = s.doc_temp.SelectSingleNode("/Collection/ZjzbFX_TJ_BJB");
            // Returning here leaves the label cells above in the table without the value rows
            // after them.
            if (xnSectionToInsert == null)
                return;

            // Same three-row pattern as in WriteZjzbFX_TJ_GCZJ_JKZJ, with the value cells' spans
            // decided by the index test.
            o.AddToCell2("工程量", 1, 2);
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement myElement = (XmlElement)xnSectionToInsert.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + ids[i]);
                if (myElement == null)
                {
                    o.AddToCell2_Right("", 1, (i == 6 || i == 7) ? 2 : 1);
                }
                else
                {
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(myElement.GetAttribute("tzgzrgf") == "" ? "0" : myElement.GetAttribute("tzgzrgf")), 1, (i == 6 || i == 7) ? 2 : 1);
                }
            }

            o.AddToCell2("金额（元）", 1, 2);
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement myElement = (XmlElement)xnSectionToInsert.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + ids[i]);
                if (myElement == null)
                {
                    o.AddToCell2_Right("", 1, (i == 6 || i == 7) ? 2 : 1);
                }
                else
                {
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(myElement.GetAttribute("gljs") == "" ? "0" : myElement.GetAttribute("gljs")), 1, (i == 6 || i == 7) ? 2 : 1);
                }
            }

            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(302422), 1, 2);
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement myElement = (XmlElement)xnSectionToInsert.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + ids[i]);
                if (myElement == null)
                {
                    o.AddToCell2_Right("", 1, (i == 6 || i == 7) ? 2 : 1);
                }
                else
                {
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(myElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(116298)) == "" ? "0" : myElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(116298))), 1, (i == 6 || i == 7) ? 2 : 1);
                }
            }

            // A second label block with the same layout as the first, its third arguments again
            // summing to 2+6+2+2+3 = 15.
            o.AddToCell2("基坑支护＋基坑安全监测", 1, 2);
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(307886));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(307898));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(307918));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(307934));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(307948));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(307964));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(307976), 1, 2);
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308000), 1, 2);
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308034));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308050));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(6542));
            // The id list now comes from a lookup and is split on commas; the node fetched above
            // is reused, and it is already known to be present because an absent node returned
            // earlier.
            strids = ResourceStrings.StringLookup.h7PEFl2pO6(308066);
            ids = strids.Split(new char[] { ',' });

            // These three rows use the new id list and the same attributes as the first three
            // rows: tzgzrgf, gljs, then the looked-up one.
            o.AddToCell2("工程量", 1, 2);
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement myElement = (XmlElement)xnSectionToInsert.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + ids[i]);
                if (myElement == null)
                {
                    // The values at index 6 and 7 get third argument 2 and all others 1; for
                    // example, ten ids give 8×1 + 2×2 = 12 columns after the label.
                    o.AddToCell2_Right("", 1, (i == 6 || i == 7) ? 2 : 1);
                }
                else
                {
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(myElement.GetAttribute("tzgzrgf") == "" ? "0" : myElement.GetAttribute("tzgzrgf")), 1, (i == 6 || i == 7) ? 2 : 1);
                }
            }

            o.AddToCell2("金额（元）", 1, 2);
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement myElement = (XmlElement)xnSectionToInsert.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + ids[i]);
                if (myElement == null)
                {
                    o.AddToCell2_Right("", 1, (i == 6 || i == 7) ? 2 : 1);
                }
                else
                {
                    // Same span rule as the row above, reading gljs.
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(myElement.GetAttribute("gljs") == "" ? "0" : myElement.GetAttribute("gljs")), 1, (i == 6 || i == 7) ? 2 : 1);
                }
            }

            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(302422), 1, 2);
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement myElement = (XmlElement)xnSectionToInsert.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + ids[i]);
                if (myElement == null)
                {
                    o.AddToCell2_Right("", 1, (i == 6 || i == 7) ? 2 : 1);
                }
                else
                {
                    // Same span rule again, reading the attribute named by key 116298.
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(myElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(116298)) == "" ? "0" : myElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(116298))), 1, (i == 6 || i == 7) ? 2 : 1);
                }
            }
        }

        //工程造价--基坑监测费用
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void WriteZjzbFX_TJ_GCZJ_JKJDFF(PDFGenerate o, GlobalCache s)
        {
            // The first cell is (3,1), followed by a label row whose third arguments sum to 2 + 11
            // + 2 = 15.
            o.AddToCell2("基坑监测费用", 3, 1);

            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1730), 1, 2);
            o.AddToCell2("分部分项人工费");
            o.AddToCell2("分部分项材料费");
            o.AddToCell2("分部分项施工机具使用费");
            o.AddToCell2("分部分项企业管理费");
            o.AddToCell2("分部分项利润");
            o.AddToCell2("分部分项合计");
            o.AddToCell2("措施项目合计");
            o.AddToCell2("其他项目合计");
            o.AddToCell2("规费");
            o.AddToCell2("税金");
            o.AddToCell2("工程造价");
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(309130), 1, 2);

            // One id, so each of the two rows below is a label plus a single value cell.
            string strids = "GCZJ_JKJDFF";
            string[] ids = strids.Split(new char[] { ',' });
            XmlNode xnSectionToInsert = s.doc_temp.SelectSingleNode("/Collection/ZjzbFX_TJ_BJB");
            // Labels are already written at this point, so an early return leaves them in the
            // table without their values.
            if (xnSectionToInsert == null)
                return;

            // The same looked-up string, key 127902, is both this row's label and the name of the
            // attribute read below.
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(127902), 1, 2);
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement myElement = (XmlElement)xnSectionToInsert.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + ids[i]);
                if (myElement == null)
                {
                    o.AddToCell2_Right("", 1, (i == 11) ? 2 : 1);
                }
                else
                {
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(myElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(127902)) == "" ? "0" : myElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(127902))), 1, (i == 11) ? 2 : 1);
                }
            }

            // Key 124460 likewise names both this row's label and the attribute it reads.
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(124460), 1, 2);
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement myElement = (XmlElement)xnSectionToInsert.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + ids[i]);
                if (myElement == null)
                {
                    o.AddToCell2_Right("", 1, (i == 11) ? 2 : 1);
                }
                else
                {
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(myElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(124460)) == "" ? "0" : myElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(124460))), 1, (i == 11) ? 2 : 1);
                }
            }
        }

        //工程造价--基坑监测费--合同暂取价
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void WriteZjzbFX_TJ_GCZJ_JKJDFF_HTZQJ(PDFGenerate o, GlobalCache s)
        {
            // The first cell is (6,1), followed by a label row whose third arguments sum to 2 + 13
            // = 15.
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308234), 6, 1);
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1730), 1, 2);
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305160));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(305182));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308268));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308286));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308302));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308318));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308336));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308352));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308368));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308384));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308402));
            o.AddToCell2("分部分项施工机具使用费");
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308434));
            // The XPath comes from a lookup rather than the literal BJB path the other writers
            // use, so this check does not depend on the caller's own check; the labels above are
            // written either way.
            XmlNode xnSectionToInsert = s.doc_temp.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(308452));
            if (xnSectionToInsert == null)
                return;

            // The ids come from a looked-up comma-separated string, so the number of value cells
            // per row depends on that string.
            string strids = ResourceStrings.StringLookup.h7PEFl2pO6(308522);
            string[] ids = strids.Split(new char[] { ',' });

            // Two rows follow, keyed by 124448 and 124460; every value cell has third argument 1,
            // with no index-based widening.
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(124448), 1, 2);
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement myElement = (XmlElement)xnSectionToInsert.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + ids[i]);
                if (myElement == null)
                {
                    // Empty placeholder keeps the row's column count when the element is missing.
                    o.AddToCell2_Right("", 1, 1);
                }
                else
                {
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(myElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(124448)) == "" ? "0" : myElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(124448))), 1, 1);
                }
            }

            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(124460), 1, 2);
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement myElement = (XmlElement)xnSectionToInsert.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + ids[i]);
                if (myElement == null)
                {
                    o.AddToCell2_Right("", 1, 1);
                }
                else
                {
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(myElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(124460)) == "" ? "0" : myElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(124460))), 1, 1);
                }
            }

            // A second label block for the next id list, again 2 + 13 = 15 by third argument.
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1730), 1, 2);
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308630));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308646));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308664));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308684));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308704));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308718));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308732));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308752));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308770));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308788));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308808));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308828));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(308848));
            // The ids are replaced by a second looked-up list, while the node found above is
            // reused for the remaining rows.
            strids = ResourceStrings.StringLookup.h7PEFl2pO6(308870);
            ids = strids.Split(new char[] { ',' });

            // The label and attribute keys repeat those of the first block, so both id groups
            // print the same two attributes.
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(124448), 1, 2);
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement myElement = (XmlElement)xnSectionToInsert.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + ids[i]);
                if (myElement == null)
                {
                    o.AddToCell2_Right("", 1, 1);
                }
                else
                {
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(myElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(124448)) == "" ? "0" : myElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(124448))), 1, 1);
                }
            }

            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(124460), 1, 2);
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement myElement = (XmlElement)xnSectionToInsert.SelectSingleNode(ResourceStrings.StringLookup.h7PEFl2pO6(302390) + ids[i]);
                if (myElement == null)
                {
                    o.AddToCell2_Right("", 1, 1);
                }
                else
                {
                    // An empty or missing attribute still prints a formatted "0", so only a
                    // missing element leaves a blank cell in this last row.
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(myElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(124460)) == "" ? "0" : myElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(124460))), 1, 1);
                }
            }
        }
    }
}
