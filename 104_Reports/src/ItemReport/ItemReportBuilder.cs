/*
 * Builds the outside-expert opinion section: a heading, a project line, a seven-column issue table
 * and a total row. BuildItemsSection walks CallBack.doc_temp through AddNestedItems. That method
 * writes a row for each CC element and then descends into it, and writes a row for each
 * EvaluateParticularItemIssue_zjlslz element without descending. Any other element is skipped
 * along with its children. The counter p is passed by reference, so numbering stays continuous
 * across recursion levels.
 */
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Qingbiao;
using Alvorio.ZTB.Core;

namespace ItemReport
{
    class ItemReportBuilder
    {
        #region 表格包括标题

        #region 表格总标题
        private static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate sjsqgr)
        {
            sjsqgr.SetFont("黑体", 9);
            // Seven relative widths for seven columns, with the problem column twice as wide as
            // the rest.
            float[] widths = { 2f, 4f, 2f, 2f, 2f, 2f, 2f};
            PdfPTable table = sjsqgr.CreatePDFTable(7, widths);
            table.HeaderRows = 1; //表示第一行是标题，每一页都要重复显示
            sjsqgr.AddToCell2("对象");
            sjsqgr.AddToCell2("存在问题");
            sjsqgr.AddToCell2("专家联审意见");
            sjsqgr.AddToCell2("专业(公司内部)会审意见");
            sjsqgr.AddToCell2("评标专家论证意见");
            sjsqgr.AddToCell2("重要程度");
            sjsqgr.AddToCell2("采纳情况");
   

            return table;
        }
        #endregion
        #region 表格内容
        //专业初审和专家联审的问题
        private static void AddItemRow(Alvorio.ZTB.Core.PDFGenerate sjsqgr, System.Xml.XmlElement kui, int p)
        {
            // Rows use 宋体 9, the same size as the header's 黑体 9.
            sjsqgr.SetFont("宋体", 9);
            sjsqgr.AddToCell2(kui.GetAttribute("co"));
            sjsqgr.AddToCell2_Left(kui.GetAttribute("no"),1,1);
            sjsqgr.AddToCell2(kui.GetAttribute("yijianyuan"));           
            // Only the three opinion cells take p and a column index (3, 4, 5) in their calls;
            // their values are col3, col4 and col5 formatted by ConvertF2.
            sjsqgr.AddToCell2(ElvaLio.Common.ConvertF2(kui.GetAttribute("col3")), p, 3, 1, 1, 1, 2);
            sjsqgr.AddToCell2(ElvaLio.Common.ConvertF2(kui.GetAttribute("col4")), p, 4, 1, 1, 2, 2);
            sjsqgr.AddToCell2(ElvaLio.Common.ConvertF2(kui.GetAttribute("col5")), p, 5, 1, 1, 2, 2);
            // HasAttribute is checked because GetAttribute returns an empty string, not null, for
            // a missing attribute, so without evaluatecaiNa the cell falls back to col.
            string a = (kui.HasAttribute("evaluatecaiNa")) ? kui.GetAttribute("evaluatecaiNa") : kui.GetAttribute("col"); //评审专家起草最终意见
            sjsqgr.AddToCell2_Left(a,1,1);      
        }
        #endregion
        #region 合计
        /// <summary>
        /// Writes the total row: the 合计 label, the col value formatted by ConvertF2, and an empty
        /// final cell.
        /// </summary>
        private static void AddTotalRow(Alvorio.ZTB.Core.PDFGenerate sjsqgr, System.Xml.XmlElement kui, int p)
        {
            sjsqgr.SetFont("宋体", 9);
            sjsqgr.AddToCell2("合计",1,5);
            sjsqgr.AddToCell2(ElvaLio.Common.ConvertF2(kui.GetAttribute("col")));
            sjsqgr.AddToCell2("");      
        }
        #endregion
        #endregion



        #region 移动的代码
        public static void BuildItemsSection(Alvorio.ZTB.Core.PDFGenerate sjsqgr, ElvaLio.GlobalCache CallBack)
        {
            
            int p = 1;
            Section SubSec = sjsqgr.CreateSection("校外专家评标专家论证意见", 1, CallBack.chap);
            sjsqgr.SetFont("黑体", 18,1);
            sjsqgr.AddInSection(sjsqgr.CreateParagraph(1, "校外专家评标专家论证意见"), SubSec);
                
            sjsqgr.SetFont("宋体", 9);
            Phrase phrase;
            Chunk chunk;
            phrase = sjsqgr.CreatePhrase("项目名称：");
            // The project code and name are separated by four spaces and followed by an empty pair
            // of brackets.
            chunk=sjsqgr.CreateChunk(CallBack.strXMBH+"    "+CallBack.strXMMC+"()");
            sjsqgr.AddInSection(sjsqgr.AddChunk(phrase, chunk), SubSec);
            PdfPTable table = CreateHeaderTable(sjsqgr);
            // Because p is shared by reference, a CC with two issue children takes numbers 1, 2
            // and 3, and its next sibling starts at 4.
            AddNestedItems(CallBack.doc_temp.DocumentElement, sjsqgr, ref p, ref table, ref SubSec);
            XmlNode node = CallBack.ReadNode("in/PBZJSH020107PINGBIAO/@all");
            AddTotalRow(sjsqgr,(XmlElement)node,p);
            sjsqgr.AddInSection(table, SubSec);
            sjsqgr.AddInChapter(CallBack.chap, true);
            
        }
        /// <summary>
        /// Depth-first: a CC row is written before its descendants, so each parent precedes its
        /// nested issues in the table.
        /// </summary>
        public static void AddNestedItems(XmlNode nodes, Alvorio.ZTB.Core.PDFGenerate sjsqgr, ref int p, ref PdfPTable table, ref Section SubSec)
        {

            foreach (XmlNode node in nodes.ChildNodes)
            {
                if (node.LocalName == "CC")
                {
                    AddItemRow(sjsqgr, (XmlElement)node, p);
                    p++;
                    AddNestedItems(node, sjsqgr, ref p, ref table, ref SubSec);
                }
                // Issue elements are treated as leaves, and their children are never visited.
                if (node.LocalName == "EvaluateParticularItemIssue_zjlslz")
                {
                    AddItemRow(sjsqgr, (XmlElement)node, p);
                    p++;
                }
            }
        }
        #endregion
    }
}
