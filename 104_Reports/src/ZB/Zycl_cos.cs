/*
 * Produces the main materials and equipment price table section with the unit price column written
 * blank: a bold title, the project code and name, then a seven-column table with a repeating
 * header row. TableHeader makes the table and captions. WriteZycl_New then walks
 * LabourMaterialsEquipmentsMachinesSummary elements under UnitWorks, keeps those flagged as main
 * materials, and adds seven cells for each before the table is placed in the section.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using ElvaLio;
using iTextSharp.text;

using iTextSharp.text.pdf;

namespace ZB
{
    class Zycl_cos
    {
        #region 主要材料设备价格表
        //主要材料设备价格表>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {


            pdfGenerate.SetFont("宋体", 9f);

            // Relative widths summing to 19: the code, name and specification columns get 4/19
            // each.
            float[] arrWidth = new float[] { 1F, 4F, 4F, 4F, 1F, 2F, 2F };
            PdfPTable table = pdfGenerate.CreatePDFTable(7, arrWidth);
            table.HeaderRows = 1;//等于1时，首行设置为表头行,当遇到分页时，下一页会自动加上

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("材料设备编码");
            pdfGenerate.AddToCell2("材料设备名称");
            pdfGenerate.AddToCell2("品牌、厂家、规格、型号及主要技术参数");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("单价(元)");
            pdfGenerate.AddToCell2("备注");

            return table;
        }
        public static void WriteZycl_New(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlDocument xmlDanWeiGCDoc)
        {
            Section section = pdfGenerate.CreateSection("主要材料设备价格表", 1, globalCache.chap);

            //写标题
            pdfGenerate.SetFont("宋体", 18f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主要材料设备价格表"), section);

            pdfGenerate.SetFont("宋体", 9f);

            //写表头
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcBH + "[" + globalCache.strDwgcMC + "]");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);




            PdfPTable table = TableHeader(pdfGenerate);

            int nIndex = 1;
            //填充表身
            XmlNodeList labourNodeList = xmlDanWeiGCDoc.SelectNodes("UnitWorks/LabourMaterialsEquipmentsMachinesSummary");
            foreach (XmlNode xmlNode in labourNodeList)
            {
                XmlElement xmlEle = (XmlElement)xmlNode;

                // This compares against "true" exactly. "True" or an absent attribute (read as
                // empty) leaves the element out.
                if (xmlEle.GetAttribute("MainMaterial") == "true")
                {
                    // Serial numbers advance only for rows written, so they stay continuous when
                    // elements are filtered out.
                    pdfGenerate.AddToCell2((nIndex++).ToString());
                    pdfGenerate.AddToCell2(xmlEle.GetAttribute("Number"));
                    pdfGenerate.AddToCell2_Left(xmlEle.GetAttribute("Name"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlEle.GetAttribute("Supplier") + " " + xmlEle.GetAttribute("Specification"), 1, 1);
                    pdfGenerate.AddToCell2(xmlEle.GetAttribute("Unit"));
                    // This is an empty cell with no price read. It keeps the row at seven cells so
                    // the remark stays in the last column.
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlEle.GetAttribute("Remark"), 1, 1);
                }
            }
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
        #endregion

    }
}
