/*
 * Renders a quoted bill-of-quantities detail table into a section of a PDF report, using a
 * template XML tree held in the global cache. Each public writer adds a centred title and a
 * project line, gets a four-column table from CreateTableHeader, and then walks every top-level
 * 'ZTBFBFX_DXDE' node in document order. For each node it writes one four-cell row, plus rows for
 * its 'ZTBFBFX_DXDE_XMB' children, with the layout chosen by the node's FieldName. A closing row
 * carries a joined label and the totals from the 总计 node, and then the table goes into the
 * section, which ends with a new page.
 */
using System;
using System.Xml;
using System.Runtime.CompilerServices;
using TBBase.Data;
using TBBase.Utility;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2
{
    public partial class DwgcReport
    {
        /// <summary>
        /// Labels each row with the node's own FieldValue. For each 区段合计 node it computes a zone
        /// subtotal from the node's children instead of listing them. Its closing totals are
        /// rounded to two places.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDWGCNew(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            // The section is created at level 1 under the chapter held in globalCache.chap, so the
            // chapter must already exist when this runs.
            var section_appmaterial = pdfGenerate.CreateSection("工程量清单报价明细表", 1, globalCache.chap);

            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "工程量清单报价明细表"), section_appmaterial);

            pdfGenerate.SetFont("宋体", 9);
            var phraseProject = pdfGenerate.CreatePhrase("工程项目：");
            // Project name and section number come from the cache; the spaces inside the literal
            // only pad the printed line.
            var chunkProject = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "          标   段：" + globalCache.strDwgcBH + "  分包供货范围：");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phraseProject, chunkProject), section_appmaterial);


            // The table must exist before any body cell is written, because rows are added through
            // pdfGenerate calls that take no table argument. The finished table is placed in the
            // section only at the end.
            PdfPTable pdfptable_appmaterial = CreateTableHeader(pdfGenerate);
            //清单报价明细表，取得合计文本
            pdfGenerate.SetFont("宋体", 9);
            // Collects the FieldValue of each listed node, joined by "-", for the closing 投标总价
            // row. For example, 单项工程 "A" then 单位工程 "B" gives "A-B". If the first node is not a
            // 单项工程 the text starts with "-".
            string strHejiText = "";
            // Both stay 0 unless a 总计 node is found, in which case the closing row shows zero
            // amounts.
            decimal htpriceSum = 0, qtpriceSum = 0;

            int seq = 1;
            // The leading // searches the whole document, so matching nodes at any depth under a
            // TemplateXmlInfo are visited in document order.
            XmlNodeList xnl_source1 = globalCache.doc_temp.SelectNodes(@"//Children/TemplateXmlInfo//Children[@Name='ZTBFBFX_DXDE']");

            foreach (XmlNode xn_Source1 in xnl_source1)
            {
                // Child numbering restarts at 1 for every top-level node. Each branch reuses this
                // counter for that node's child and extra rows.
                seq = 1;
                XmlElement xe_Source = (XmlElement)xn_Source1;

                // FieldName holds the enum member's integer value as text, so each branch compares
                // against that number converted to a string. A node whose FieldName matches no
                // branch writes no row.
                if (xe_Source.GetAttribute(DBColumn.FieldName) == Convert.ToString((int)template_field_name.单项工程))//单项工程
                {
                    // Only this branch appends without a leading "-", so a 单项工程 placed first gives
                    // the label no leading dash.
                    strHejiText += xe_Source.GetAttribute(DBColumn.FieldValue);
                    // Each row is four cells in header order: code, name, owner price and
                    // subcontract price.
                    pdfGenerate.AddToCell2(xe_Source.GetAttribute(DBColumn.FieldValue));
                    pdfGenerate.AddToCell2_Left(xe_Source.GetAttribute(DBColumn.FieldCode), 1, 1);                    
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute(DBColumn.FieldPrice)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute("FieldQTPrice")), 1, 1);

                    // This query runs relative to xe_Source.
                    XmlNodeList xnl_subject = xe_Source.SelectNodes("Children[@Name='ZTBFBFX_DXDE_XMB']");
                    foreach (XmlNode xn_subject in xnl_subject)
                    {
                        var xe_subject = (XmlElement)xn_subject;
                        // Child code is the parent's FieldValue plus the running counter, e.g.
                        // "A-1", "A-2".
                        pdfGenerate.AddToCell2(xe_Source.GetAttribute(DBColumn.FieldValue) + "-" + (seq++));
                        pdfGenerate.AddToCell2_Left("   " + xe_subject.GetAttribute(DBColumn.FieldCode), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_subject.GetAttribute(DBColumn.FieldPrice)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_subject.GetAttribute("FieldQTPrice")), 1, 1);
                    }
                }
                else if (xe_Source.GetAttribute(DBColumn.FieldName) == Convert.ToString((int)template_field_name.单位工程))//单位工程
                {
                    // Same four-cell row as the 单项工程 branch. The difference is in the child rows
                    // below, which leave the subcontract price empty.
                    strHejiText = strHejiText + "-" + xe_Source.GetAttribute(DBColumn.FieldValue);

                    pdfGenerate.AddToCell2(xe_Source.GetAttribute(DBColumn.FieldValue));
                    pdfGenerate.AddToCell2_Left(xe_Source.GetAttribute(DBColumn.FieldCode), 1, 1);                   
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute(DBColumn.FieldPrice)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute("FieldQTPrice")), 1, 1);
                    
                    XmlNodeList xnl_subject = xe_Source.SelectNodes("Children[@Name='ZTBFBFX_DXDE_XMB']");
                    foreach (XmlNode xn_subject in xnl_subject)
                    {
                        var xe_subject = (XmlElement)xn_subject;
                        pdfGenerate.AddToCell2(xe_Source.GetAttribute(DBColumn.FieldValue) + "-" + (seq++));
                        pdfGenerate.AddToCell2_Left("   " + xe_subject.GetAttribute(DBColumn.FieldCode), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_subject.GetAttribute(DBColumn.FieldPrice)), 1, 1);
                        // Child rows of a 单位工程 show only the owner price; the fourth cell is
                        // written empty so the row still has four cells.
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                }
                else if (xe_Source.GetAttribute(DBColumn.FieldName) == Convert.ToString((int)template_field_name.区段)) //区段
                {
                    strHejiText = strHejiText + "-" + xe_Source.GetAttribute(DBColumn.FieldValue);

                    pdfGenerate.AddToCell2(xe_Source.GetAttribute(DBColumn.FieldValue));
                    pdfGenerate.AddToCell2_Left(xe_Source.GetAttribute(DBColumn.FieldCode), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute(DBColumn.FieldPrice)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute("FieldQTPrice")), 1, 1);
                    
                    XmlNodeList xnl_subject = xe_Source.SelectNodes("Children[@Name='ZTBFBFX_DXDE_XMB']");
                    foreach (XmlNode xn_subject in xnl_subject)
                    {
                        var xe_subject = (XmlElement)xn_subject;
                        pdfGenerate.AddToCell2(xe_Source.GetAttribute(DBColumn.FieldValue) + "-" + (seq++));
                        pdfGenerate.AddToCell2_Left("   " + xe_subject.GetAttribute(DBColumn.FieldCode), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_subject.GetAttribute(DBColumn.FieldPrice)), 1, 1);
                        // Empty fourth cell keeps the four-column row complete; the subcontract
                        // price is not shown for zone children.
                        pdfGenerate.AddToCell2("");
                    }
                }
                else if (xe_Source.GetAttribute(DBColumn.FieldName) == Convert.ToString((int)template_field_name.区段合计)) //区段合计
                {

                    strHejiText = strHejiText + "-" + xe_Source.GetAttribute(DBColumn.FieldValue);

                    pdfGenerate.AddToCell2(xe_Source.GetAttribute(DBColumn.FieldValue));
                    pdfGenerate.AddToCell2_Left(xe_Source.GetAttribute(DBColumn.FieldCode), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute(DBColumn.FieldPrice)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute("FieldQTPrice")), 1, 1);
                    
                    // Running owner's-price subtotal for this zone. It adds the matching
                    // children of this row.
                    decimal decSubQD = 0;

                    // Name and price of the child rows that are echoed after the subtotal. These
                    // are kept as raw strings, not summed.
                    string strSubQDMC = "";
                    string strSubQDMC_HT = "";
                    string strSubQDMCJine = "";
                    string strSubQDMCJine_HT = "";
                    // These flags decide whether the optional rows are written at all, so a zone
                    // lacking such a child gets no row for it.
                    bool isSubQDSeq = false;
                    bool isSubQDSeq_HT = false;

                    // The query starts at this row, so the subtotal and the two extra
                    // rows below draw on its children only.
                    XmlNodeList xnl_subject = xe_Source.SelectNodes("Children[@Name='ZTBFBFX_DXDE_XMB']");
                    foreach (XmlNode xn_subject in xnl_subject)
                    {
                        var xe_subject = (XmlElement)xn_subject;
                        // Matched children are summed into the subtotal but are not listed one by
                        // one. The literal "0" is also accepted as a FieldName here.
                        if (xe_subject.GetAttribute(DBColumn.FieldName) == Convert.ToString((int)template_field_name.分部分项)
                              || xe_subject.GetAttribute(DBColumn.FieldName) == Convert.ToString((int)template_field_name.经济措施)
                             || xe_subject.GetAttribute(DBColumn.FieldName) == Convert.ToString((int)template_field_name.分部分项增值)
                             || xe_subject.GetAttribute(DBColumn.FieldName) == Convert.ToString((int)template_field_name.其它项目)
                             || xe_subject.GetAttribute(DBColumn.FieldName) == "0")
                        {
                            // An empty price counts as 0, so prices "100.5", "" and "20.25" give
                            // 120.75. A non-numeric price makes Convert.ToDecimal throw a
                            // FormatException, which ends the whole report.
                            decSubQD = decSubQD + Convert.ToDecimal(((xe_subject.GetAttribute(DBColumn.FieldPrice) == "") ? "0" : xe_subject.GetAttribute(DBColumn.FieldPrice)));
                        }
                        else if (xe_subject.GetAttribute(DBColumn.FieldName) == Convert.ToString((int)template_field_name.kchdwysbxsd))
                        {
                            // If several children carry this FieldName, the last one in document
                            // order wins.
                            strSubQDMC = xe_subject.GetAttribute(DBColumn.FieldCode);
                            strSubQDMCJine = xe_subject.GetAttribute(DBColumn.FieldPrice);
                            isSubQDSeq = true;
                        }
                        else if (xe_subject.GetAttribute(DBColumn.FieldName) == Convert.ToString((int)template_field_name.chdwyfbxsd))
                        {
                            // Same last-one-wins rule as above, tracked separately from the other
                            // optional row.
                            strSubQDMC_HT = xe_subject.GetAttribute(DBColumn.FieldCode);
                            strSubQDMCJine_HT = xe_subject.GetAttribute(DBColumn.FieldPrice);
                            isSubQDSeq_HT = true;
                        }
                    }
                    // The subtotal row continues the shared counter, so it gets the next child
                    // number after any earlier rows of this node.
                    pdfGenerate.AddToCell2(xe_Source.GetAttribute(DBColumn.FieldValue) + "-" + (seq++));
                    pdfGenerate.AddToCell2_Left("区段合计", 1, 1);
                    // Rounded half away from zero to two places, so 12.345 prints from "12.35".
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decSubQD, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");

                    // Written only when a matching child was seen; it comes after the subtotal and
                    // before the other optional row.
                    if (isSubQDSeq)
                    {
                        pdfGenerate.AddToCell2(xe_Source.GetAttribute(DBColumn.FieldValue) + "-" + (seq++));
                        pdfGenerate.AddToCell2_Left(strSubQDMC, 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(strSubQDMCJine), 1, 1);
                        pdfGenerate.AddToCell2("");
                    }

                    if (isSubQDSeq_HT)
                    {
                        pdfGenerate.AddToCell2(xe_Source.GetAttribute(DBColumn.FieldValue) + "-" + (seq++));
                        pdfGenerate.AddToCell2_Left(strSubQDMC_HT, 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(strSubQDMCJine_HT), 1, 1);
                        pdfGenerate.AddToCell2("");
                    }
                }
                else if (xe_Source.GetAttribute(DBColumn.FieldName) == Convert.ToString((int)template_field_name.单项合计))//单项合计
                {
                    strHejiText = strHejiText + "-" + xe_Source.GetAttribute(DBColumn.FieldValue);

                    // Subtotal nodes get a single row with no child rows.
                    pdfGenerate.AddToCell2(xe_Source.GetAttribute(DBColumn.FieldValue));
                    pdfGenerate.AddToCell2_Left(xe_Source.GetAttribute(DBColumn.FieldCode), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute(DBColumn.FieldPrice)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute("FieldQTPrice")), 1, 1);                    
                }
                else if (xe_Source.GetAttribute(DBColumn.FieldName) == Convert.ToString((int)template_field_name.单位合计))//单位合计
                {
                    strHejiText = strHejiText + "-" + xe_Source.GetAttribute(DBColumn.FieldValue);

                    pdfGenerate.AddToCell2(xe_Source.GetAttribute(DBColumn.FieldValue));
                    pdfGenerate.AddToCell2_Left(xe_Source.GetAttribute(DBColumn.FieldCode), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute(DBColumn.FieldPrice)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute("FieldQTPrice")), 1, 1);                   
                }
                else if (xe_Source.GetAttribute(DBColumn.FieldName) == Convert.ToString((int)template_field_name.总计))
                {
                    // 总计 adds no table row; it only supplies the closing totals. If several 总计
                    // nodes exist, the last one overwrites the earlier ones.
                    htpriceSum = Convert.ToDecimal((xe_Source.GetAttribute(DBColumn.FieldPrice) == "") ? "0" : xe_Source.GetAttribute(DBColumn.FieldPrice));
                    qtpriceSum = Convert.ToDecimal((xe_Source.GetAttribute("FieldQTPrice") == "") ? "0" : xe_Source.GetAttribute("FieldQTPrice"));
                }
            }
            // Label cell plus the joined text, e.g. "投标总价 A-B-C". It is added with arguments 1, 2
            // so that, with the two amount cells, it fills the four-column row.
            pdfGenerate.AddToCell2("投标总价 " + strHejiText, 1, 2);
            // Both totals are rounded to two places here, half away from zero.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(htpriceSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qtpriceSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table goes into the section only after every row is added, and the section is
            // then ended with a new page.
            pdfGenerate.AddInSection(pdfptable_appmaterial, section_appmaterial);
            pdfGenerate.NewSectionPage(section_appmaterial);
        }


        /// <summary>
        /// Same layout as WriteDWGCNew, but rows are numbered by a running counter instead of each
        /// node's FieldValue. 其它文本 nodes are listed as well. The closing totals are not rounded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDWGC(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            var section_appmaterial = pdfGenerate.CreateSection("工程量清单报价明细表", 1, globalCache.chap);

            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "工程量清单报价明细表"), section_appmaterial);

            pdfGenerate.SetFont("宋体", 9);
            var phraseProject = pdfGenerate.CreatePhrase("工程项目：");
            var chunkProject = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "          标   段：" + globalCache.strDwgcBH + "  分包供货范围：");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phraseProject, chunkProject), section_appmaterial);


            PdfPTable pdfptable_appmaterial = CreateTableHeader(pdfGenerate);
            //清单报价明细表，取得合计文本
            pdfGenerate.SetFont("宋体", 9);
            string strHejiText = "";
            decimal htpriceSum = 0, qtpriceSum = 0;

            // seqAll numbers the top-level rows 1, 2, 3…. It never resets and goes up once after
            // each listed node; 总计 does not count.
            int seq = 1, seqAll = 1;
            XmlNodeList xnl_source1 = globalCache.doc_temp.SelectNodes(@"//Children/TemplateXmlInfo//Children[@Name='ZTBFBFX_DXDE']");

            foreach (XmlNode xn_Source1 in xnl_source1)
            {
                seq = 1;
                XmlElement xe_Source = (XmlElement)xn_Source1;

                if (xe_Source.GetAttribute(DBColumn.FieldName) == Convert.ToString((int)template_field_name.单项工程))//单项工程
                {
                    // The label is built from counter values. For example, 单项工程, 单位工程 and 区段 in
                    // that order give "1-2-3".
                    strHejiText += seqAll.ToString();

                    pdfGenerate.AddToCell2(seqAll.ToString());
                    pdfGenerate.AddToCell2_Left(xe_Source.GetAttribute(DBColumn.FieldCode), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute(DBColumn.FieldPrice)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute("FieldQTPrice")), 1, 1);

                    XmlNodeList xnl_subject = xe_Source.SelectNodes("Children[@Name='ZTBFBFX_DXDE_XMB']");
                    foreach (XmlNode xn_subject in xnl_subject)
                    {
                        var xe_subject = (XmlElement)xn_subject;

                        // Child codes combine the parent's number with seq. The second child of
                        // row 2 prints "2-2".
                        pdfGenerate.AddToCell2(seqAll.ToString() + "-" + (seq++));
                        pdfGenerate.AddToCell2_Left("   " + xe_subject.GetAttribute(DBColumn.FieldCode), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_subject.GetAttribute(DBColumn.FieldPrice)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_subject.GetAttribute("FieldQTPrice")), 1, 1);
                    }
                    // Incremented after the children so that they share their parent's number.
                    seqAll++;
                }
                else if (xe_Source.GetAttribute(DBColumn.FieldName) == Convert.ToString((int)template_field_name.单位工程))//单位工程
                {
                    strHejiText = strHejiText + "-" + seqAll.ToString();

                    pdfGenerate.AddToCell2(seqAll.ToString());
                    pdfGenerate.AddToCell2_Left(xe_Source.GetAttribute(DBColumn.FieldCode), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute(DBColumn.FieldPrice)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute("FieldQTPrice")), 1, 1);

                    XmlNodeList xnl_subject = xe_Source.SelectNodes("Children[@Name='ZTBFBFX_DXDE_XMB']");
                    foreach (XmlNode xn_subject in xnl_subject)
                    {
                        var xe_subject = (XmlElement)xn_subject;
                        pdfGenerate.AddToCell2(seqAll.ToString() + "-" + (seq++));
                        pdfGenerate.AddToCell2_Left("   " + xe_subject.GetAttribute(DBColumn.FieldCode), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_subject.GetAttribute(DBColumn.FieldPrice)), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    seqAll++;
                }
                else if (xe_Source.GetAttribute(DBColumn.FieldName) == Convert.ToString((int)template_field_name.区段)) //区段
                {
                    strHejiText = strHejiText + "-" + seqAll.ToString();

                    pdfGenerate.AddToCell2(seqAll.ToString());
                    pdfGenerate.AddToCell2_Left(xe_Source.GetAttribute(DBColumn.FieldCode), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute(DBColumn.FieldPrice)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute("FieldQTPrice")), 1, 1);

                    XmlNodeList xnl_subject = xe_Source.SelectNodes("Children[@Name='ZTBFBFX_DXDE_XMB']");
                    foreach (XmlNode xn_subject in xnl_subject)
                    {
                        var xe_subject = (XmlElement)xn_subject;
                        pdfGenerate.AddToCell2(seqAll.ToString() + "-" + (seq++));
                        pdfGenerate.AddToCell2_Left("   " + xe_subject.GetAttribute(DBColumn.FieldCode), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_subject.GetAttribute(DBColumn.FieldPrice)), 1, 1);
                        pdfGenerate.AddToCell2("");
                    }
                    seqAll++;
                }
                else if (xe_Source.GetAttribute(DBColumn.FieldName) == Convert.ToString((int)template_field_name.区段合计)) //区段合计
                {

                    strHejiText = strHejiText + "-" + seqAll.ToString();

                    pdfGenerate.AddToCell2(seqAll.ToString());
                    pdfGenerate.AddToCell2_Left(xe_Source.GetAttribute(DBColumn.FieldCode), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute(DBColumn.FieldPrice)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute("FieldQTPrice")), 1, 1);

                    // Unlike WriteDWGCNew, no subtotal is computed here. Only 分部分项 and 经济措施 nodes
                    // are listed, and they are taken from this row's children.
                    var xnl_subjects = xe_Source.SelectNodes("Children[@Name='ZTBFBFX_DXDE_XMB']");
                    // The children are walked in document order; any FieldName other than the two
                    // below is skipped silently.
                    foreach (XmlNode xn_subject in xnl_subjects)
                    {
                        var xe_subject = (XmlElement)xn_subject;
                        if (xe_subject.GetAttribute(DBColumn.FieldName) == Convert.ToString((int)template_field_name.分部分项)
                            || xe_subject.GetAttribute(DBColumn.FieldName) == Convert.ToString((int)template_field_name.经济措施))
                        {
                            // Only listed children consume a seq number, so the numbers stay
                            // consecutive when other children are skipped.
                            pdfGenerate.AddToCell2(seqAll.ToString() + "-" + (seq++));
                            pdfGenerate.AddToCell2_Left("   " + xe_subject.GetAttribute(DBColumn.FieldCode), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_subject.GetAttribute(DBColumn.FieldPrice)), 1, 1);
                            pdfGenerate.AddToCell2("");
                        }
                    }
                    seqAll++;
                }
                else if (xe_Source.GetAttribute(DBColumn.FieldName) == Convert.ToString((int)template_field_name.单项合计))//单项合计
                {
                    strHejiText = strHejiText + "-" + seqAll.ToString();

                    pdfGenerate.AddToCell2(seqAll.ToString());
                    pdfGenerate.AddToCell2_Left(xe_Source.GetAttribute(DBColumn.FieldCode), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute(DBColumn.FieldPrice)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute("FieldQTPrice")), 1, 1);
                    seqAll++;
                }
                else if (xe_Source.GetAttribute(DBColumn.FieldName) == Convert.ToString((int)template_field_name.单位合计))//单位合计
                {
                    strHejiText = strHejiText + "-" + seqAll.ToString();

                    pdfGenerate.AddToCell2(seqAll.ToString());
                    pdfGenerate.AddToCell2_Left(xe_Source.GetAttribute(DBColumn.FieldCode), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute(DBColumn.FieldPrice)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute("FieldQTPrice")), 1, 1);
                    seqAll++;
                }
                else if (xe_Source.GetAttribute(DBColumn.FieldName) == Convert.ToString((int)template_field_name.其它文本))
                {
                    // 其它文本 gets a numbered row and takes up a seqAll value but adds nothing to the
                    // closing label. After 1, 2, 3, 其它文本, 单项合计, the label reads "1-2-3-5".
                    pdfGenerate.AddToCell2(seqAll.ToString());
                    pdfGenerate.AddToCell2_Left(xe_Source.GetAttribute(DBColumn.FieldCode), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute(DBColumn.FieldPrice)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Source.GetAttribute("FieldQTPrice")), 1, 1);
                    seqAll++;
                }
                else if (xe_Source.GetAttribute(DBColumn.FieldName) == Convert.ToString((int)template_field_name.总计))
                {
                    // As in WriteDWGCNew, an empty value becomes 0, and a non-numeric value throws
                    // a FormatException.
                    htpriceSum = Convert.ToDecimal((xe_Source.GetAttribute(DBColumn.FieldPrice) == "") ? "0" : xe_Source.GetAttribute(DBColumn.FieldPrice));
                    qtpriceSum = Convert.ToDecimal((xe_Source.GetAttribute("FieldQTPrice") == "") ? "0" : xe_Source.GetAttribute("FieldQTPrice"));
                }
            }
            pdfGenerate.AddToCell2("投标总价 " + strHejiText, 1, 2);
            // Not rounded: the decimal keeps the scale it was parsed with, so "12.3456" is passed
            // on with four decimal places.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(htpriceSum.ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(qtpriceSum.ToString()), 1, 1);
            pdfGenerate.AddInSection(pdfptable_appmaterial, section_appmaterial);
            pdfGenerate.NewSectionPage(section_appmaterial);
        }

        /// <summary>
        /// Creates the four-column table and writes its bold header cells. The body font is left to
        /// the caller, which must reset it before adding rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTableHeader(PDFGenerate pdfGenerate)
        {
            // Relative widths 1:5:2:2; the name column gets half of the table width.
            float[] arrWidths = { 1f, 5f, 2f, 2f };
            PdfPTable pTable_temp = pdfGenerate.CreatePDFTable(4, arrWidths);
            // Marks the first row as a header, which iTextSharp repeats at the top of each page
            // when the table splits.
            pTable_temp.HeaderRows = 1;

            pdfGenerate.SetFont("宋体", 9, Font.BOLD);
            pdfGenerate.AddToCell2("工程代码");
            pdfGenerate.AddToCell2("项目名称");                       
            pdfGenerate.AddToCell2("发包价格（元）");
            pdfGenerate.AddToCell2("分包价格");
            return pTable_temp;
        }
    }
}
