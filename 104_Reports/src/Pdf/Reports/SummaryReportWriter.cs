/*
 * Builds three report sections for a PDF: a project cost list, a profit and foreign-exchange share
 * table, and a cost price table. Each one is a titled section with a project-name line and a
 * four-column table whose header comes from CreateHeaderTable. Every writer follows the same
 * order: create the section, write the 18-point title, return to 9 points, add the name
 * paragraphs, build the header, write the rows through pdfGenerate, then add the table and call
 * NewSectionPage. WriteGczj lists only the direct children of the node from globalCache.ReadNode,
 * while the two GenDate helpers search every nested unit.
 */
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text.pdf;
using System.Collections;
using iTextSharp.text;
using System.Windows.Forms;
using ElvaLio;

namespace Pdf.Reports
{
    public class SummaryReportWriter
    {
        /// <summary>
        /// Relative widths 2:4:2:2 give the content column 4/10 of the width. The header cells go
        /// through o, not through table, so callers write their data rows right after this call and
        /// reset the font that is set here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont("宋体", 9, 1);
            PdfPTable table = o.CreatePDFTable(4, new float[] { 2f, 4f, 2f, 2f });
            o.AddToCell2("单项工程名称");
            o.AddToCell2("工程内容");
            o.AddToCell2("全外资资金(美元)");
            o.AddToCell2("合计资金(元--美元)");
            return table;
        }

        /// <summary>
        /// 工程造价书
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteGczj(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("工程造价书", 1, globalCache.chap);

            // The size is switched to 18 before the title paragraph is created and back to 9
            // afterwards, so only the title uses the larger size.
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程造价书"), section);

            pdfGenerate.SetFont("宋体", 9);


            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "\n"), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称:" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "\n"), section);

            PdfPTable table = CreateHeaderTable(pdfGenerate);
            // Resets the body font, because CreateHeaderTable leaves its header font setting
            // active.
            pdfGenerate.SetFont("宋体", 9);

            XmlNode selectNode = globalCache.ReadNode("<unit type='xm' name='' dm='' content=''><unit type='dwgc' name='' dm='' content='' unitdm='HTDM'/></unit>");

            //根据xml生成分项
            foreach (XmlNode node in selectNode.ChildNodes)
            {
                // Only direct children become rows, and deeper units are not visited. Each row
                // fills four cells to match the header: the name, the left-aligned content, the zj
                // amount formatted by ConvertJE, and an empty combined-total cell.
                XmlElement element = (XmlElement)node;
                pdfGenerate.AddToCell2(element.GetAttribute("name"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("content"), 1, 1);
                pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(element.GetAttribute("zj")));
                pdfGenerate.AddToCell2("");
            }

            // The table joins the section only after every row has been written.
            pdfGenerate.AddInSection(table, section);

            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Uses the same layout as WriteGczj, but its rows come from GenDate_JZ, which searches the
        /// whole unit tree and reads zjmy instead of zj.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteSummaryByJz(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("利润外汇分成表", 1, globalCache.chap);

            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "利润外汇分成表"), section);

            pdfGenerate.SetFont("宋体", 9);


            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "\n"), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称:" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "\n"), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9);

            XmlNode selectNode = globalCache.ReadNode("<unit type='xm' name='' dm='' content=''><unit type='dwgc' name='' dm='' content='' unitdm='HTDM'/></unit>");
            ArrayList gclb = new ArrayList();
            //根据xml生成分项
            GenDate_JZ(pdfGenerate, globalCache, gclb, selectNode);

            pdfGenerate.AddInSection(table, section);

            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// 生成解值单元格
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void GenDate_JZ(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList gclb, XmlNode selectNode)
        {
            // Depth-first walk: each unit is tested and then its own units are visited, so a
            // matching parent's row comes before its descendants' rows. For example, a dwgc with
            // unitdm HTDM gets no row, but an I01 dwgc beneath it still gets one.
            foreach (XmlNode node in selectNode.SelectNodes("unit"))
            {
                XmlElement element = (XmlElement)node;
                // ParentNode is the node being searched, so when the node passed in is not named
                // unit, none of its direct children produce rows.
                if (element.GetAttribute("type") == "dwgc" && element.ParentNode.LocalName == "unit" && (element.GetAttribute("unitdm") == "I05010" || element.GetAttribute("unitdm") == "I01"))
                {
                    pdfGenerate.AddToCell2(element.GetAttribute("name"));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("content"), 1, 1);
                    pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(element.GetAttribute("zjmy")));
                    pdfGenerate.AddToCell2("");
                }
                GenDate_JZ(pdfGenerate, globalCache, gclb, node);
            }
        }

        /// <summary>
        /// 成本工程价格表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteGczj_AZ(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // Identical to WriteSummaryByJz apart from the title and the call to GenDate_AZ.
            Section section = pdfGenerate.CreateSection("成本工程价格表", 1, globalCache.chap);

            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "成本工程价格表"), section);

            pdfGenerate.SetFont("宋体", 9);


            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "\n"), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称:" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "\n"), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9);

            XmlNode selectNode = globalCache.ReadNode("<unit type='xm' name='' dm='' content=''><unit type='dwgc' name='' dm='' content='' unitdm='HTDM'/></unit>");
            ArrayList gclb = new ArrayList();
            //根据xml生成分项
            GenDate_AZ(pdfGenerate, globalCache, gclb, selectNode);

            pdfGenerate.AddInSection(table, section);

            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// 生成解值单元格
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void GenDate_AZ(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList gclb, XmlNode selectNode)
        {
            // Uses the same filter, cells and order as GenDate_JZ, so a change made to one does
            // not carry over to the other.
            foreach (XmlNode node in selectNode.SelectNodes("unit"))
            {
                XmlElement element = (XmlElement)node;
                if (element.GetAttribute("type") == "dwgc" && element.ParentNode.LocalName == "unit" && (element.GetAttribute("unitdm") == "I05010" || element.GetAttribute("unitdm") == "I01"))
                {
                    pdfGenerate.AddToCell2(element.GetAttribute("name"));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("content"), 1, 1);
                    pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(element.GetAttribute("zjmy")));
                    pdfGenerate.AddToCell2("");
                }
                GenDate_AZ(pdfGenerate, globalCache, gclb, node);
            }
        }
    }
}
