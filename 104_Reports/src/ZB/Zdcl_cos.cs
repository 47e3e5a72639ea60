/*
 * Writes the section for the bid-evaluation designated materials table (评标指定材料表): an 18-point
 * title, the project code and name line, and an eleven-column table whose header row repeats
 * across pages. TableHeader builds the table and its captions through the shared PDFGenerate, and
 * WriteZdcl_New adds the table to the section as TableHeader returns it.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using ElvaLio;
using iTextSharp.text;

using iTextSharp.text.pdf;

namespace ZB
{
    class Zdcl_cos
    {
        //指定材料表>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9f);

            // There are 11 widths and 11 header cells, matching the column count passed in;
            // headers and widths must stay in step.
            float[] arrWidth = new float[] { 1F, 2F, 3F, 2F, 1F, 2F, 2F, 2F, 4F, 2F, 2F };
            // The widths sum to 23. 产地、品牌(名)、颜色 is the widest column at 4/23, and 序号 and 单位 are
            // the narrowest at 1/23.
            PdfPTable table = pdfGenerate.CreatePDFTable(11, arrWidth);
            table.HeaderRows = 1;//等于1时，首行设置为表头行,当遇到分页时，下一页会自动加上

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("材料编码");
            pdfGenerate.AddToCell2("材料名称");
            pdfGenerate.AddToCell2("型号规格");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("单价(元)");
            pdfGenerate.AddToCell2("控制价(元)");
            pdfGenerate.AddToCell2("厂家");
            pdfGenerate.AddToCell2("产地、品牌(名)、颜色");
            pdfGenerate.AddToCell2("质量要求");
            pdfGenerate.AddToCell2("备注");


            return table;
        }
        public static void WriteZdcl_New(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlDocument xmlDanWeiGCDoc)
        {
            Section section = pdfGenerate.CreateSection("评标指定材料表", 1, globalCache.chap);

            //写标题
            pdfGenerate.SetFont("宋体", 18f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "评标指定材料表"), section);

            pdfGenerate.SetFont("宋体", 9f);
            //写表头

            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            // The project line reads as the code followed by the name in square brackets.
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcBH + "[" + globalCache.strDwgcMC + "]");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);


            PdfPTable table = Zdcl_cos.TableHeader(pdfGenerate);

           
            // The table goes into the section before NewSectionPage is called on it.
            pdfGenerate.AddInSection(table, section);

            pdfGenerate.NewSectionPage(section);
        }

    }
}
