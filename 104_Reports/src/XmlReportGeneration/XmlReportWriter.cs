//system
using System;
using System.Xml;
using System.Runtime.CompilerServices;

//ztb
using Alvorio.ZTB.Core;

namespace XmlReportGeneration
{
    /// <summary>
    /// Builds one PDF report section that lists the rpt_gcyg rows of the current project as a
    /// table, starting a new page with a repeated header whenever the table runs past the page.
    /// </summary>
    class XmlReportWriter
    {

        /// <summary>
        /// Makes a five-column table whose row 0 holds the header captions; it leaves the font at
        /// 黑体 10 bold, so callers set the body font again after every call.
        /// </summary>
        static iTextSharp.text.Table CreateHeaderTable(PDFGenerate o)
        {
            #region 初始化
            o.SetFont("黑体", 10, 1);

            float[] widths = new float[] { 1, 4, 2, 2, 3 };
            iTextSharp.text.Table table = o.CreateTable(5, widths);

            o.AddToCell("序号", 0, 0, 1, 1, 1);
            o.AddToCell("工程量清单项目名称", 0, 1, 1, 1, 1);
            o.AddToCell("计量单位", 0, 2, 1, 1, 1);
            o.AddToCell("工程量", 0, 3, 1, 1, 1);
            o.AddToCell("企业综合单价", 0, 4, 1, 1, 1);
            #endregion

            return table;
        }


        /// <summary>
        /// Copies five attributes of one XML row into columns 0–4 of the given table row;
        /// GetAttribute returns an empty string for a missing attribute, so that cell stays blank.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void AddRow(PDFGenerate o, XmlElement element, int rowIndex)
        {

            o.AddToCell(element.GetAttribute("SubID"), rowIndex, 0, 1, 1, 1, 1);
            o.AddToCell(element.GetAttribute("NR"), rowIndex, 1, 1, 1, 0, 1);
            o.AddToCell(element.GetAttribute("DW"), rowIndex, 2, 1, 1, 0, 1);
            o.AddToCell(element.GetAttribute("GCL"), rowIndex, 3, 1, 1, 2, 1);
            o.AddToCell(element.GetAttribute("QYZHDJ"), rowIndex, 4, 1, 1, 0, 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddXmlItemSection(PDFGenerate o, ElvaLio.GlobalCache cache)
        {
            XmlNode nodeSub;
            int rowIndex = 1;


            iTextSharp.text.Section section =
            o.CreateSection("2.2 本工程预估费用构成（上报网上系统部分）", 1, cache.chap);

            o.SetFont("黑体", 16, 1);
            o.AddInSection(o.CreateParagraph(1, "工程预估费用构成"), section);

            o.SetFont("黑体", 12, 1);
            iTextSharp.text.Phrase label =
                o.CreatePhrase("工程编号：");

            #region 下一级节标题
            o.SetFont("黑体", 12f);
            iTextSharp.text.Chunk projectChunk =
                o.CreateChunk(cache.strDwgcMC
              + "（" + cache.strDwgcBH + "）");
            o.AddInSection(o.AddChunk(label, projectChunk), section);
            #endregion

            iTextSharp.text.Table table = CreateHeaderTable(o);
            o.SetFont("仿宋_GB2312", 11);

            // A null project number becomes empty and single quotes are doubled for the SQL
            // literal, so A'1 is sent as A''1.
            string projectKey = (cache.strDwgcBH ?? string.Empty).Replace("'", "''");
            nodeSub = DataAccess.ReportQueries.GetXmlNode(cache, "select * from rpt_gcyg where LBID='" + projectKey + "' order by SubID");

            // Threshold handed to FitPage: 50 until the first page break, 10 after it.
            int fitpageparam = 50;
            foreach (XmlNode child in nodeSub.ChildNodes)
            {
                
                #region 表格内容
                
                AddRow(o, (XmlElement)child, rowIndex);
                rowIndex++;


                // When the new row does not fit, it is removed, the filled table goes into the
                // section, and on a new page the same row becomes row 1 of a fresh table, since
                // row 0 is the header.
                if (o.FitPage(fitpageparam) == false)
                {
                    fitpageparam = 10;
                    o.DeleteLastRow();
                    rowIndex = 1;
                    o.AddInSection(table, section);
                    o.NewPage();
                    table = CreateHeaderTable(o);
                    o.SetFont("仿宋_GB2312", 11);
                    AddRow(o, (XmlElement)child, rowIndex);
                    rowIndex++;
                }
                #endregion
            }
            // Adds the last table, which holds only the header when the query returned no child
            // nodes.
            o.AddInSection(table, section);
            o.NewSectionPage(section);
        }
    }
}
