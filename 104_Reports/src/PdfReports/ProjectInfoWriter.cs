/*
 * Writes chapter three of the PDF report, the tenderer's unit-project table. WriteCbrZjxx opens a
 * level-one section under globalCache.chap and adds two headings and a caption. It then adds the
 * nine-column header that BuildCbrzjxxTable lays out through the shared pdfGenerate. No data rows
 * are added, so only the header reaches the section.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.Data.OleDb;
namespace PdfReports
{
	public class ProjectInfoWriter
	{
		public ProjectInfoWriter()
		{

		}
        /// <summary>
        /// 构建承包人资质表格
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private static PdfPTable BuildCbrzjxxTable(Alvorio.ZTB.Core.PDFGenerate o)
        {
            o.SetFont("宋体", 9);
            // Nine relative widths match the nine header cells below, so the project-name column
            // is four times the sequence column.
            float[] widths = new float[] { 1f, 4, 2f, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = o.CreatePDFTable(9, widths);
            table.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("项目名称");
            o.AddToCell2("安全生产标准化等级");
            o.AddToCell2("批准文号");
            o.AddToCell2("批准时间");
            o.AddToCell2("生产经营活动范围");
            o.AddToCell2("安全生产许可证编号");
            o.AddToCell2("有效期至");
            o.AddToCell2("证书编号");
            return table;
        }

		/// <summary>
		/// 写单位工程资质
		/// </summary>
		/// <param name="pdfGenerate"></param>
		/// <param name="globalCache"></param>
		public static void WriteCbrZjxx(Alvorio.ZTB.Core.PDFGenerate pdfGenerate,PdfWriterDialog.GlobalCache globalCache ,XmlDocument xmlDanWeiGCDoc)
		{
			iTextSharp.text.Section section = pdfGenerate.CreateSection("三、投标人将施工的工程情况",1,globalCache.chap);

			// The 18-point font covers both heading paragraphs and is set back to 9 before the
			// caption and table.
			pdfGenerate.SetFont("宋体",18,1);//第3章
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,"3.1投标人承担准入范围内工程"),section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,"3.1.1投标人承担的单位工程"),section);

			pdfGenerate.SetFont("宋体",9);
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase("表3.1.1-1投标人承担单位工程情况表 单位：万元");
            iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcBH + " " + globalCache.strDwgcMC + "标段）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            //插入表头信息
            PdfPTable dwzjTable = ProjectInfoWriter.BuildCbrzjxxTable(pdfGenerate);
            pdfGenerate.AddInSection(dwzjTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
