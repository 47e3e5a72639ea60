/*
 * Renders one project's score-template nodes as an eleven-column table inside a new chapter.
 * BuildChapter reads the project name from the in/PB92ScoreTempReport node into CallBack.strXMMC
 * and writes a title and a project-name line. It then builds the header through CreateHeaderTable
 * and appends one eleven-cell row per PB92ScoreNodeStandard child. Finally it places the table in
 * the chapter and adds the chapter to the document.
 */
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Qingbiao;
using Alvorio.ZTB.Core;

namespace ChapterReport
{
    class ChapterBuilder
    {
        #region 表格包括标题

        #region 表格总标题
        private static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate sjsqgr)
        {
            sjsqgr.SetFont("黑体", 9);
            //动态生成表格
            float[] widths = { 1f, 2f, 4f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = sjsqgr.CreatePDFTable(11, widths);
            table.HeaderRows = 1; //表示第一行是标题，每一页都要重复显示
            sjsqgr.AddToCell2("序号");
            sjsqgr.AddToCell2("节点名称");
            sjsqgr.AddToCell2("结点说明");
            sjsqgr.AddToCell2("评审方式");
            sjsqgr.AddToCell2("权重分值");
            sjsqgr.AddToCell2("当前设置分值");
            sjsqgr.AddToCell2("单位");
            sjsqgr.AddToCell2("基准价");
            sjsqgr.AddToCell2("当前设置价格");
            sjsqgr.AddToCell2("项目类型");
            sjsqgr.AddToCell2("操作模式");
            return table;
        }
        #endregion
        #region 表格内容
        /// <summary>
        /// CallBack.strXMMC is written here and also read by ItemReportBuilder.BuildItemsSection.
        /// </summary>
        public static void BuildChapter(Alvorio.ZTB.Core.PDFGenerate sjsqgr, ElvaLio.GlobalCache CallBack)
        {
            XmlNode node = CallBack.ReadNode("in/PB92ScoreTempReport");
            // The cast assumes the node read is an element; if projectname is missing,
            // GetAttribute returns an empty string, so the project line prints with no name.
            CallBack.strXMMC = ((XmlElement)node).GetAttribute("projectname");
            #region 插入列表
            Chapter chap = sjsqgr.CreateChapter("评审要素：");
            sjsqgr.SetFont("黑体", 18,1);
            sjsqgr.AddInChapter(sjsqgr.CreateParagraph(1, "评审要素编制"), chap);
            sjsqgr.SetFont("宋体", 9);
            Phrase phrase;
            Chunk chunk;
            phrase = sjsqgr.CreatePhrase("项目名称：");
            chunk = sjsqgr.CreateChunk(CallBack.strXMMC);
            sjsqgr.AddInChapter(sjsqgr.AddChunk(phrase, chunk), chap);
            PdfPTable table = CreateHeaderTable(sjsqgr);
            XmlNodeList jidianList = CallBack.ReadNodes("in/PB92ScoreTempReport/PB92ScoreNodeStandard");
            // Each node adds exactly eleven cells in header order, so its row lines up with the
            // eleven columns; for example, three nodes add thirty-three cells after the header
            // row.
            for (int i = 0; i < jidianList.Count; i++)
            {
                XmlElement el = (XmlElement)jidianList[i];
                sjsqgr.AddToCell2(el.GetAttribute("id"));
                sjsqgr.AddToCell2_Left(el.GetAttribute("scoreuse"),1,1);
                sjsqgr.AddToCell2_Left(el.GetAttribute("descriptionuse"), 1, 1);
                sjsqgr.AddToCell2(el.GetAttribute("scoremode"));
                sjsqgr.AddToCell2_Right(el.GetAttribute("maxscore"), 1, 1);
                // Only nodescore goes through ConvertJE before display; maxscore is printed as
                // read.
                sjsqgr.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(el.GetAttribute("nodescore")), 1, 1);
                sjsqgr.AddToCell2_Left(el.GetAttribute("scoreunit"), 1, 1);
                sjsqgr.AddToCell2_Left(el.GetAttribute("ctrlprices"), 1, 1);
                sjsqgr.AddToCell2_Left(el.GetAttribute("bidevaluatingmethod"), 1, 1);
                sjsqgr.AddToCell2_Left(el.GetAttribute("serialnumber"), 1, 1);//项目类型
                sjsqgr.AddToCell2_Left(el.GetAttribute("optionname"), 1, 1);

            }
            sjsqgr.AddInSection(table, chap);
            // The chapter reaches the document only after the table has been placed in it, so
            // every row is already written.
            sjsqgr.AddInChapter(chap, true);
            #endregion
        }
        #endregion
        #endregion
    }
}
