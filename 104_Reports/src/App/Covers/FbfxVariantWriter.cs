/*
 * Builds the same pricing-table section as the sbjd-based writer, but reads its tree from the
 * temporary node qdxmbmbneirongTemp through ReadNode_Temp. WriteFbfx writes the title and header
 * paragraphs and takes a nine-column table from PdfPTableCj. RecursiveSbjd then adds one row per
 * matching sbjd element while summing the hta of generated rows into the static math. A total row
 * passed through ConvertJE ends the table, then the table is added to the section and a new page
 * begins.
 */
using System;
using System.Collections;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace App.Covers
{
    public class FbfxVariantWriter
    {
        /// <summary>
        /// Static running total filled by RecursiveSbjd and read by WriteFbfx. It survives between
        /// calls, so the reset in WriteFbfx has to come before the walk.
        /// </summary>
        private static double math = 0;

        public static void WriteFbfx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            //章起始页
            Section chap00 = pdfGenerate.CreateSection("分部分项工程量清单计价表", 1, globalCache.chap);
            pdfGenerate.SetFont(PDFGenerate.BaseFont_STXihei, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程量清单计价表"), chap00);
            //页码
            pdfGenerate.SetFont(PDFGenerate.BaseFont_STXihei, 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "当前/总页（/）"), chap00);
            //格式化清表编号
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "清表编号：" + globalCache.strDwgcBH), chap00);
            //格式化工程名称
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), chap00);
            //页码
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "当前/总页（/）"), chap00);
            //明细表格
            PdfPTable ptcj = PdfPTableCj(pdfGenerate);


            pdfGenerate.SetFont(PDFGenerate.BaseFont_STXihei, 9);
            math = 0;
            //查询节点
            XmlNode sbjds = globalCache.ReadNode_Temp("qdxmbmbneirongTemp");
            ArrayList mingxibiaohang = new ArrayList();
            RecursiveSbjd(pdfGenerate, globalCache, mingxibiaohang, sbjds);


            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("本页小计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounded to 2 places away from zero, e.g. 3.125 becomes 3.13, then formatted by
            // ConvertJE like the row amounts.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(math, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(ptcj, chap00);

            pdfGenerate.NewSectionPage(chap00);
        }

        /// <summary>
        /// 明细表格
        /// </summary>
        private static PdfPTable PdfPTableCj(PDFGenerate o)
        {
            o.SetFont(PDFGenerate.BaseFont_STXihei, 9, 1);
            // Widths for nine columns; each data row and the total row adds exactly nine cells to
            // stay aligned.
            float[] headWidths = { 3f, 3f, 5f, 2f, 2f, 2f, 3f, 3f, 1f };
            PdfPTable table = o.CreatePDFTable(9, headWidths);
            // Marks the header row added below to repeat on every page the table spans.
            table.HeaderRows = 1;

            o.AddToCell2("项目编码");
            o.AddToCell2("项目名称");
            o.AddToCell2("项目特征");
            o.AddToCell2("计量单位");
            o.AddToCell2("工程量");
            o.AddToCell2("金额（元）");
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("备注");

            return table;
        }

        /// <summary>
        /// 明细行
        /// </summary>
        private static void RecursiveSbjd(PDFGenerate o, PdfWriterDialog.GlobalCache s, ArrayList myHangs, XmlNode xmlNode)
        {
            //加载非生成节点的分部分项
            foreach (XmlNode childXmlNode1 in xmlNode.SelectNodes("sbjd[@shengcheng!='1']"))
            {
                // An element with no shengcheng attribute fails both this selector and the
                // shengcheng='1' one, so neither loop writes it or its subtree.
                XmlElement childElem = (XmlElement)childXmlNode1;

                o.AddToCell2(childElem.GetAttribute("bh"));
                o.AddToCell2(childElem.GetAttribute("mc"));
                o.AddToCell2_Left(childElem.GetAttribute("jzgz"), 1, 1);
                // These rows show only code, name, features, the zhf amount and bzh. Unit,
                // quantity and price stay blank, and zhf is not added to the total.
                o.AddToCell2("");
                o.AddToCell2_Right("", 1, 1);
                o.AddToCell2_Right("", 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(childElem.GetAttribute("zhf")), 1, 1);

                o.AddToCell2(childElem.GetAttribute("bzh"));
                o.AddToCell2("");

                // Depth-first: each node's descendants are written right after it, before its next
                // sibling.
                RecursiveSbjd(o, s, myHangs, childXmlNode1);
            }


            //加载生成节点的分部分项
            foreach (XmlNode childXmlNode2 in xmlNode.SelectNodes("sbjd[@shengcheng='1']"))
            {
                // Generated rows follow all non-generated siblings and their subtrees, and their
                // own children are not visited.
                XmlElement childElem = (XmlElement)childXmlNode2;

                math += Convert.ToDouble(childElem.GetAttribute("hta") == "" ? "0" : childElem.GetAttribute("hta"));

                o.AddToCell2(childElem.GetAttribute("bh"));
                o.AddToCell2(childElem.GetAttribute("mc"));
                o.AddToCell2_Left(childElem.GetAttribute("jzgz") + " " + childElem.GetAttribute("txms") + " " + childElem.GetAttribute("qtms"), 1, 1);
                o.AddToCell2(childElem.GetAttribute("unit"));
                o.AddToCell2_Right(PDFGenerate.ConvertJE(childElem.GetAttribute("sl")), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(childElem.GetAttribute("dj")), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(childElem.GetAttribute("hta")), 1, 1);

                o.AddToCell2(childElem.GetAttribute("bzh"));
                o.AddToCell2(childElem.GetAttribute("bz"));
            }
        }
    }
}
