/*
 * Builds a PDF table with one row per unit entry found under the GSB node, followed by a totals
 * row. WriteDwhz gets the header table from CreatePriceTitle and gathers the ZZYXHZ entries
 * through getdanweige. For each entry it loads that unit's file into globalCache before reading
 * its figures. The helpers sumZjf, sumAq, jsZgj and jsZygzgj walk the loaded XML and leave their
 * results in the four static decimals, so each row needs its reset first, then the helper call,
 * then the cell write.
 */
using System;
using System.Collections;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports3
{
    public class SummaryReportWriter2
    {
        /// <summary>
        /// These hold the per-unit results of the tree walks. sumAq adds to m_decCxje, while the
        /// other three are overwritten only when a match is found. All four must therefore be
        /// zeroed before each unit, or one unit's values carry into the next row.
        /// </summary>
        static decimal m_decZJF, m_decCxje, m_decGxfy, m_decZxje;

        /// <summary>
        /// The widths 1,5,3,2,2,2 line up with the three plain header cells followed by the three
        /// equal columns of the nested table. HeaderRows = 1 makes iTextSharp repeat the first row
        /// on each new page.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable[] CreatePriceTitle(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(SysFont.GetFont(SysFont.SimHei), 9);
            float[] fa = new float[6] { 1, 5, 3, 2, 2, 2 };
            PdfPTable ptblTitle = pdfGenerate.CreatePDFTable(6, fa);
            ptblTitle.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("单项工程名称");
            pdfGenerate.AddToCell2("金额（元）");
            fa = new float[3] { 2, 2, 2 };
            PdfPTable ptblChild = pdfGenerate.CreatePDFTable(fa);
            ptblChild.AddCell(pdfGenerate.CreateCell2("其中：", 1, 3));
            ptblChild.AddCell(pdfGenerate.CreateCell2("暂估价"));
            ptblChild.AddCell(pdfGenerate.CreateCell2("专业工程暂估价"));
            ptblChild.AddCell(pdfGenerate.CreateCell2("安全文明施工费"));
            pdfGenerate.AddToCell2(ptblChild, 1, 3);
            return new PdfPTable[1] { ptblTitle };
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDwhz(PDFGenerate pdfGenerate, GlobalCache globalCache, string strFolderPath)
        {
            Chapter ch = pdfGenerate.CreateChapter("单位工程费汇总表");
            pdfGenerate.SetFont(SysFont.GetFont(SysFont.SimHei), 18, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "单位工程费汇总表"), ch);
            pdfGenerate.SetFont(SysFont.GetFont(SysFont.SimHei), 9);
            Phrase pa = pdfGenerate.CreatePhrase("项目名称：");
            Chunk ck = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(pa, ck), ch);

            PdfPTable[] ptbl = CreatePriceTitle(pdfGenerate);
            ArrayList danweige = new ArrayList();
            // pParent and xlJECombo are read here, before the loop calls InitXML for each unit's
            // file. They are used only in the totals row after the loop.
            XmlNode gsbThhz = globalCache.ReadNode("GSB");
            XmlElement pParent = (XmlElement)gsbThhz;
            XmlNode bljd = globalCache.ReadNode("GD-BL|TZ");
            XmlElement xlJECombo = (XmlElement)bljd;
            // danweige is filled in document order, and the row numbers from i follow that order.
            getdanweige(danweige, gsbThhz);
            decimal decYgjHz11 = 0;
            int i = 1;
            foreach (XmlNode n5 in danweige)
            {
                XmlElement p = (XmlElement)n5;
                pdfGenerate.AddToCell2((i++).ToString());
                pdfGenerate.AddToCell2_Left(p.GetAttribute("mc"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(p.GetAttribute("bhsjhj")), 1, 1);
                // The path joins the folder and FullName with a backslash. The reads for this row
                // all come after this load.
                globalCache.InitXML(strFolderPath + "\\" + p.GetAttribute("FullName"));
                m_decZJF = 0;
                m_decCxje = 0;
                m_decGxfy = 0;
                m_decZxje = 0;
                decimal gcdlf = 0;

                XmlNodeList xNodeList = globalCache.ReadNodes("ljbxx");
                foreach (XmlElement xml3 in xNodeList)
                {
                    // The utype match ignores case, and an empty bhsjhj counts as 0. For example,
                    // entries "100" and "" give gcdlf = 100.
                    if (xml3.GetAttribute("utype").ToLower() == "yq_renpin")
                    {
                        gcdlf += Convert.ToDecimal(xml3.GetAttribute("bhsjhj") == "" ? "0" : xml3.GetAttribute("bhsjhj"));
                    }
                }
                XmlNode nodZjf = globalCache.ReadNode("ExportFeeData_IPB");//增加费
                sumZjf(nodZjf);
                XmlNode nodAq = globalCache.ReadNode("CALC_PROGRAM/FEE");//安全文明施工费
                sumAq(nodAq);
                // The cell shows gcdlf + m_decZJF − m_decCxje, rounded to two places away from
                // zero. For example, 1000 + 200.005 − 50 = 1150.005 shows as 1150.01.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gcdlf + m_decZJF - m_decCxje, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                XmlNode nodzgj = globalCache.ReadNode("TZHJ_ZGJF");//暂估价
                jsZgj(nodzgj);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(m_decGxfy, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                XmlNode nodzyzgj = globalCache.ReadNode("ZY_BLJD");//专业暂估价
                jsZygzgj(nodzyzgj);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(m_decZxje, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // The unrounded value is summed here and rounded once, in the totals row. Two rows
                // of 0.005 each show 0.01 apiece, but their total shows 0.01.
                decYgjHz11 += gcdlf + m_decZJF - m_decCxje;


            }

            // The totals row holds a blank label cell, then GSB's own bhsjhj, the accumulated
            // column, and OutCheng and OutCheng2 from GD-BL|TZ. The last two are not sums of the
            // rows' last two columns.
            pdfGenerate.AddToCell2("", 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(pParent.GetAttribute("bhsjhj")), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decYgjHz11, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xlJECombo.GetAttribute("OutCheng")), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xlJECombo.GetAttribute("OutCheng2")), 1, 1);
            pdfGenerate.AddInChapter(ptbl[0], ch);
            pdfGenerate.AddInChapter(ch, true);
        }

        /// <summary>
        /// getdanweige only appends to o and never clears it. WriteDwhz calls it once, on GSB, with
        /// a new list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void getdanweige(ArrayList o, XmlNode iNd)
        {
            XmlNodeList o_child = iNd.ChildNodes;
            for (int i = 0; i < o_child.Count; i++)
            {
                // Text or comment children give null here and are skipped.
                XmlElement p = o_child[i] as XmlElement;
                if (p == null) continue;
                // GCZ_ZENTATEC groups are walked recursively; the ZZYXHZ leaves are collected in
                // document order, which sets the row numbering.
                if (p.LocalName == "GCZ_ZENTATEC")
                {
                    getdanweige(o, o_child[i]);
                }
                else if (p.LocalName == "ZZYXHZ")
                {
                    o.Add(o_child[i]);
                }
            }
        }

        //专业暂估价
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        static void jsZygzgj(XmlNode iNd)
        {
            // Only SUBALLJB children are examined, and the walk descends into each one that does
            // not match. The UType comparison is case-sensitive. A break ends only the current
            // level, so a match in a later sibling overwrites a value found deeper; the latest
            // match visited wins.
            XmlNodeList o_child = iNd.SelectNodes("SUBALLJB");
            foreach (XmlNode n in o_child)
            {
                XmlElement p = n as XmlElement;
                if (p.GetAttribute("UType") == "zygzgj")
                {
                    m_decZxje = Convert.ToDecimal(p.GetAttribute("bhsjhj") == "" ? "0" : p.GetAttribute("bhsjhj"));
                    break;
                }
                jsZygzgj(n);
            }
        }

        //暂估价
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        static void jsZgj(XmlNode iNd)
        {
            XmlNodeList o_child = iNd.ChildNodes;
            for (int i = 0; i < o_child.Count; i++)
            {
                XmlElement node = o_child[i] as XmlElement;
                if (node == null) continue;
                // Only ZJBF elements are searched deeper when their Name does not match. ZCF
                // elements are checked by Name but not descended into.
                if (node.LocalName == "ZJBF")
                {
                    if (node.GetAttribute("Name") == "增加费合计")
                    {
                        m_decGxfy = Convert.ToDecimal(node.GetAttribute("bhsjhj") == "" ? "0" : node.GetAttribute("bhsjhj"));
                        break;
                    }
                    // A match found inside this recursion does not stop this loop. A later sibling
                    // named 增加费合计 replaces the value.
                    jsZgj(o_child[i]);
                }
                else if (node.LocalName == "ZCF")
                {
                    if (node.GetAttribute("Name") == "增加费合计")
                    {
                        m_decGxfy = Convert.ToDecimal(node.GetAttribute("bhsjhj") == "" ? "0" : node.GetAttribute("bhsjhj"));
                        break;
                    }
                }
            }
        }

        //安全文明施工
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void sumAq(XmlNode iNd)
        {
            // Non-element children are walked too. Their LocalName, such as "#text", matches
            // neither branch, so they add nothing.
            XmlNodeList o_child = iNd.ChildNodes;
            for (int i = 0; i < o_child.Count; i++)
            {
                XmlNode n = o_child[i];
                // ZJBF groups are walked at any depth. Each ZCF found adds the Calc of its first
                // FEENODE child.
                if (n.LocalName == "ZJBF")
                {
                    sumAq(n);
                }
                else if (n.LocalName == "ZCF")
                {
                    XmlNode nodFee = n.SelectSingleNode("FEENODE");
                    if (nodFee != null)
                    {
                        XmlElement node = (XmlElement)nodFee;
                        // A ZCF without FEENODE adds nothing, and an empty Calc adds 0.
                        m_decCxje += Convert.ToDecimal(node.GetAttribute("Calc") == "" ? "0" : node.GetAttribute("Calc"));
                    }
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void sumZjf(XmlNode iNd)
        {
            // This uses the same search as jsZygzgj, over Type children with PrintType "Invoice2".
            // The latest match visited sets m_decZJF, and a unit with no match keeps the 0 from
            // the per-row reset.
            XmlNodeList o_child = iNd.SelectNodes("Type");
            foreach (XmlNode n in o_child)
            {
                XmlElement p = n as XmlElement;
                if (p.GetAttribute("PrintType") == "Invoice2")
                {
                    m_decZJF = Convert.ToDecimal(p.GetAttribute("bhsjhj") == "" ? "0" : p.GetAttribute("bhsjhj"));
                    break;
                }
                sumZjf(n);
            }
        }
    }
}
