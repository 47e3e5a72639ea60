/*
 * Renders the unit-project fee table. WriteDWGC adds a sub-section under globalCache.chap with a
 * title and a unit-name line, creates a four-column table through CreateUnitTable, and writes rows
 * for each 暂估价 node of doc_temp. When a node's 默认函数 is "1", its child rows come first and the
 * node's own row follows. One counter numbers every row across all nodes.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace Reports.Pdf
{
    /// <summary>
    /// 单位工程
    /// </summary>
    public class DwgcReportWriter
    {
        #region Private Method 单位工程表格
        
        /// <summary>
        /// 单位工程表格
        /// </summary>
        /// <param name="o">PDF展示对象</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateUnitTable(PDFGenerate o)
        {
            // These are relative widths for the four columns, and the header row holds exactly
            // four cells.
            float[] header = { 1, 2, 3, 2 };

            PdfPTable table = o.CreatePDFTable(4, header); //创建表格
           
            // The first row repeats as the header when the table spans pages, and it is written in
            // the bold font set next.
            table.HeaderRows = 1;
            o.SetFont("宋体", 10, iTextSharp.text.Font.BOLD); //前面创造字体、格式

            o.AddToCell2("序号"); //创建单元格内容，使用o.addtocell；否则使用table.addtocell
            o.AddToCell2("分部分项名称及简述");
            o.AddToCell2("咨询意见");
            o.AddToCell2("金额（元）[造价控制指标不含暂估价]");

           

            return table;
        }
        #endregion
        /// <summary>
        /// 编制清单
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDWGC(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //创建section，一级标题
            Section chap = pdfGenerate.CreateSection("（二）单位工程费计算表", 1, globalCache.chap);

            //节内部内容
            pdfGenerate.SetFont("黑体", 16, iTextSharp.text.Font.BOLD);

            #region 标题
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "（二）单位工程费计算表"), chap); //创建标题
            #endregion
            //单位工程
            pdfGenerate.SetFont("黑体", 12, iTextSharp.text.Font.BOLD);
            Phrase unitphrase = pdfGenerate.CreatePhrase("单位工程名称："); //前面创造字体、格式

            pdfGenerate.SetFont("宋体", 12);

            Chunk unitchunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "       (编号：" + globalCache.strDwgcBH + ")");

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(unitphrase, unitchunk), chap);

            #region 表格
            PdfPTable table = CreateUnitTable(pdfGenerate);

            // The font returns to regular weight before the data rows, after the bold header.
            pdfGenerate.SetFont("宋体", 10);
            // The row number is shared by child rows and parent rows. A first node with two
            // children yields rows 1 and 2, then its own row 3, and the next node continues at 4.
            int i = 1;
            System.Xml.XmlNodeList xnl = globalCache.doc_temp.SelectNodes("关键信息/约定约束/网董计算表/计价清单汇总/暂估价")
               ;
            foreach (System.Xml.XmlNode tempNode in xnl)
            {
                System.Xml.XmlElement _tempele = (System.Xml.XmlElement)tempNode;
                    // Nodes with any other value, or with no such attribute, get only their own
                    // summary row.
                    if (_tempele.GetAttribute("默认函数") == "1")
                {
                    // Each child is cast to XmlElement, so a non-element child would throw
                    // InvalidCastException.
                    foreach (System.Xml.XmlNode xn in tempNode.ChildNodes)
                    {
                        System.Xml.XmlElement ele = (System.Xml.XmlElement)xn;
                        pdfGenerate.AddToCell2((i++).ToString());
                        // A child row fills the four columns with its number, 工程或费用名称, 分部工程名称 and
                        // the converted total.
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("工程或费用名称"), 1, 1);
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("分部工程名称"), 1, 1 );
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("工程结算总价")), 1, 1);
                    }
                }

                pdfGenerate.AddToCell2((i++).ToString());
                // The name spans two columns, so the parent row still fills four columns with only
                // three cells.
                pdfGenerate.AddToCell2_Left(_tempele.GetAttribute("分部工程名称"), 1, 2);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_tempele.GetAttribute("工程结算总价")), 1, 1);
            }

            pdfGenerate.AddInSection(table, chap);

            #endregion

            pdfGenerate.NewSectionPage(chap);

        }
    }
}
