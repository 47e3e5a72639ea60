#if !NETFRAMEWORK
#nullable disable
#endif
using System.Runtime.CompilerServices;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
namespace Reports.Pdf
{
    public class DwgcPdfWriter
    {
        /// <summary>
        /// 创建"单位工程"表格
        /// </summary>
        /// <param name="o">PDFGenerate对象</param>
        /// <returns>"综合取费表"表格</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable ShowTableDWGC(PDFGenerate o)
        {
            //"综合取费表"表格
            float[] aWidths = new float[4] { 1f, 2f, 3f, 2f };
            PdfPTable t = o.CreatePDFTable(4, aWidths);
            t.HeaderRows = 1;
            o.SetFont("宋体", 9, 1);
            o.AddToCell2("安全文明施工费");
            o.AddToCell2("计算基数");
            o.AddToCell2("费率(%)");
            o.AddToCell2("金额(元)");
            return t;
        }
        /// <summary>
        /// 写 "单位工程" 章节
        /// </summary>
        /// <param name="pdfGenerate">PDFGenerate对象</param>
        /// <param name="globalCache">数据缓存</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDWGC(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            //"单位工程汇总表"章节
            Section node = pdfGenerate.CreateSection("单位工程费用汇总表", 1, globalCache.chap);

            //生成章节标题
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单位工程费用汇总表"), node);

            //插入 单位工程 信息
            pdfGenerate.SetFont("宋体", 9);
            Phrase cPh = pdfGenerate.CreatePhrase("单位工程名称：");
            Chunk cCk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "                      " + globalCache.strDwgcBH + "                    ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(cPh, cCk), node);

            //插入"综合取费表"表格头
            PdfPTable dy = ShowTableDWGC(pdfGenerate);

            //生成"综合取费表"显示数据
            pdfGenerate.SetFont("宋体", 9);
            XmlNodeList _nodes = globalCache.doc_temp.SelectNodes("/treatFee/item");
            foreach (System.Xml.XmlNode oItem in _nodes)
            {
                System.Xml.XmlElement oItemEle = (System.Xml.XmlElement)oItem;
                pdfGenerate.AddToCell2(oItemEle.GetAttribute("安全文明施工费"));
                pdfGenerate.AddToCell2_Left(oItemEle.GetAttribute("计算基数"), 1, 1);
                pdfGenerate.AddToCell2_Left(oItemEle.GetAttribute("Rate"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(oItemEle.GetAttribute("金额(元)")), 1, 1);
            }

            //把内容写入"单位工程费用汇总表"章节
            pdfGenerate.AddInSection(dy, node);
            pdfGenerate.NewSectionPage(node);
        }
    }
}
