/*
 * Builds one PDF section of per-project price tables from the cached XML document. WriteReport
 * opens the section with a title and walks the children of Data/合同部分/评标总表/表, going one level into
 * 合同项目 groups, and hands each project element to Write1. Write1 writes the project heading cells,
 * then WriteHeaderRow's twelve captions, then one row per 材料信息 child, then a total row. All cells
 * go through the shared PDFGenerate instance, and the font each call sets stays in effect for the
 * calls that follow.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;

using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;

using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

namespace PdfReports2
{
    public partial class PdfSectionWriter
    {
        /// <summary>
        /// Writes one caption cell, in 9-point Arial, for each of the twelve columns declared in
        /// WriteReport.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void WriteHeaderRow(PDFGenerate o)
        {
            o.SetFont(Consts.arial, 9);
            o.AddToCell2("单项工程名称");
            o.AddToCell2("单位工程名称");
            o.AddToCell2("材料名称");
            o.AddToCell2("排序号");
            o.AddToCell2("规格型号及标准");
            o.AddToCell2("单位数量");
            o.AddToCell2("投标单价");
            o.AddToCell2("投标合价");
            o.AddToCell2("计价单价");
            o.AddToCell2("计价合价");
            o.AddToCell2("差价单价");
            o.AddToCell2("差价合价");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReport(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            // The section is numbered 1 and hangs under the chapter held in globalCache.chap.
            Section chap = pdfGenerate.CreateSection("合同价合计表", 1, globalCache.chap);
            pdfGenerate.SetFont(Consts.arial, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "合同价合计表"), chap);
            pdfGenerate.SetFont(Consts.arial, 9);
            // Widths are relative and sum to 24, so the material-name column gets 3/24, one eighth
            // of the table width.
            float[] cellswith = { 1f, 2f, 3f,2f,2f,2f,2f,2f,2f,2f,2f,2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(12, cellswith);
            XmlNode node = globalCache.doc_temp.SelectSingleNode("Data/合同部分/评标总表/表");
            // Children are handled in document order. A 合同项目 node is expanded only to its direct
            // children, so any deeper grouping is passed to Write1 as a single project.
            foreach (XmlNode item in node.ChildNodes)
            {
                if (item.LocalName == "合同项目")
                {
                    foreach (XmlNode node1 in item.ChildNodes)
                    {
                        Write1(node1,pdfGenerate,globalCache);
                    }
                }
                else
                {
                    Write1(item, pdfGenerate, globalCache);
                }
            }
            pdfGenerate.AddInSection(table, chap);
            pdfGenerate.NewSectionPage(chap);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Write1(XmlNode dataNode, PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            // The cast needs every visited node to be an element. A text or comment child would
            // throw InvalidCastException here.
            XmlElement gcxm = (XmlElement)dataNode;
            // GetAttribute returns an empty string for a missing attribute, so missing and blank
            // values both become 0. Non-numeric text throws FormatException, and parsing follows
            // the current culture.
            double tbhj = Convert.ToDouble(gcxm.GetAttribute("tbhj")==""?"0": gcxm.GetAttribute("tbhj"));
            double jjhj = Convert.ToDouble(gcxm.GetAttribute("jjhj") == "" ? "0" : gcxm.GetAttribute("jjhj"));
            //写入标题部分
            pdfGenerate.AddToCell2_NoBoard_Left("标段（项目）名称：" + globalCache.strDwgcMC + "\r\n" + "标段（项目）编号：" + globalCache.strDwgcBH + "\r\n",  1, 8);
            // Together with the preceding cell, each pair of trailing arguments (8 and 4) adds up
            // to the twelve table columns, so the six heading cells fill three rows.
            pdfGenerate.AddToCell2_NoBoard_Left("表3-3-2 项目名称：" + gcxm.GetAttribute("sgysgcxm"), 1, 4);
            pdfGenerate.AddToCell2_NoBoard_Left("单位工程名称：" + gcxm.GetAttribute("dwgcmc"), 1, 8);
            pdfGenerate.AddToCell2_NoBoard_Left("投标价合计金额（小写）：" + PDFGenerate.ConvertJE(gcxm.GetAttribute("jjhj")), 1, 4);
            pdfGenerate.AddToCell2_NoBoard_Left("合同价合计金额（小写）：" + gcxm.GetAttribute("hj"), 1, 8);
            pdfGenerate.AddToCell2_NoBoard_Left("计价价合计金额（小写）："+ PDFGenerate.ConvertJE(Math.Round(tbhj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 4);
            //draw table 
            WriteHeaderRow(pdfGenerate);
            // Sequence number shown in the first cell of each material row, restarting at 1 for
            // every project.
            int num = 1;
            // These are declared outside the loop and reassigned on both branches for every row,
            // so no value carries over from a previous material.
            double tbdj = 0, tbhj1 = 0, jjdj = 0, jjhj1 = 0, cjdj = 0, cjhj = 0, zjhj = 0;
            // SelectNodes returns an empty list when nothing matches. A project with no materials
            // therefore gets only the captions and the total row.
            if (gcxm.SelectNodes("材料信息") != null)
            {
                foreach (XmlNode item in gcxm.SelectNodes("材料信息"))
                {
                    XmlElement xe = (XmlElement)item;
                    pdfGenerate.AddToCell2((num++).ToString());
                    pdfGenerate.AddToCell2(xe.GetAttribute("dwgcmc"));
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("hj"),1,1);
                    pdfGenerate.AddToCell2(xe.GetAttribute("sgysgcxm"));
                    double sl = Convert.ToDouble(xe.GetAttribute("jjhj") == "" ? "0" : xe.GetAttribute("jjhj"));
                    double xjdj = Convert.ToDouble(xe.GetAttribute("小计单价") == "" ? "0" : xe.GetAttribute("小计单价"));
                    double sgdj = Convert.ToDouble(xe.GetAttribute("施工单价") == "" ? "0" : xe.GetAttribute("施工单价"));
                    double sbjz = Convert.ToDouble(xe.GetAttribute("设备价值") == "" ? "0" : xe.GetAttribute("设备价值"));
                    double bfj = Convert.ToDouble(xe.GetAttribute("不费率价") == "" ? "0" : xe.GetAttribute("不费率价"));
                    double bfl = Convert.ToDouble(xe.GetAttribute("暂估价") == "" ? "0" : xe.GetAttribute("暂估价"));
                    // This attribute name is looked up in the string table by id instead of being
                    // written as a literal like the others.
                    string qtjName = StringResources.StringTable.kq4RYwmW3S(4112);
                    double qtj = Convert.ToDouble(xe.GetAttribute(qtjName) == "" ? "0" : xe.GetAttribute(qtjName));
                    double zgj = Convert.ToDouble(xe.GetAttribute("tbhj") == "" ? "0" : xe.GetAttribute("tbhj"));
                    // Each price is scaled by the project's jjhj over the material's own jjhj. For
                    // example, 小计单价 10, project jjhj 200 and material jjhj 50 give 10 × 200 / 50 =
                    // 40.
                    if (sl != 0)
                    {
                        tbdj = xjdj * jjhj / sl;
                        tbhj1 = sgdj * jjhj / sl;
                        jjdj = sbjz * jjhj / sl;
                        jjhj1 =bfj*jjhj/sl;
                        cjdj = bfl * jjhj / sl;
                        cjhj = qtj * jjhj / sl;
                        zjhj = zgj * jjhj / sl;
                    }
                    else
                    {
                        // Double division by zero would yield Infinity or NaN rather than throw,
                        // so zeros are printed instead.
                        tbdj = 0;
                        tbhj1 = 0;
                        jjdj = 0;
                        jjhj1 = 0;
                        cjdj = 0;
                        cjhj = 0;
                        zjhj = 0;
                    }
                    
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("jjhj")),1, 1);
                    // AwayFromZero rounds an exact midpoint upward in magnitude, so 1.125 is
                    // printed from 1.13.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(tbdj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(tbhj1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jjdj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jjhj1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(cjdj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(cjhj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zjhj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
            }
            // With the one-column amount cell that follows, this 11-column label completes a
            // twelve-column row. The amount is the project's tbhj attribute as stored, not a sum
            // of the rows above.
            pdfGenerate.AddToCell2("合计",1, 11);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(gcxm.GetAttribute("tbhj")), 1, 1);
        }
    }
}
