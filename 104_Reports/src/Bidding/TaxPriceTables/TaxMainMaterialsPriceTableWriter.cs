/*
 * Builds the main materials and equipment price table (主要材料设备价格表) as a PDF section: a bold title,
 * a project line, then a seven-column table whose header row repeats on each page. WriteZycl_New
 * calls TableHeader to create the table and its captions, then walks the summary elements of the
 * unit-works XML and adds one row for each element flagged as a main material. Font changes are
 * made on the shared PDFGenerate before the items they should style, and the table goes into the
 * section only after every row is filled.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using ElvaLio;
using iTextSharp.text;

using iTextSharp.text.pdf;

namespace Bidding.TaxPriceTables
{
    class TaxMainMaterialsPriceTableWriter
    {
        #region 主要材料设备价格表
        //主要材料设备价格表>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {


            pdfGenerate.SetFont("宋体", 9f);

            // Relative widths summing to 19, so each of the three text columns gets 4/19 of the
            // table width and the number and unit columns 1/19.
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
            // The project line reads as the code followed by the name in square brackets.
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcBH + "[" + globalCache.strDwgcMC + "]");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);


            PdfPTable table = TableHeader(pdfGenerate);


            int nIndex = 1;
            //填充表身
            XmlNodeList labourNodeList = xmlDanWeiGCDoc.SelectNodes("UnitWorks/LabourMaterialsEquipmentsMachinesSummary");
            foreach (XmlNode xmlNode in labourNodeList)
            {
                XmlElement xmlEle = (XmlElement)xmlNode;

                // Only the exact string "true" counts. A missing attribute gives an empty string,
                // and "True" also fails, so such elements get no row and no number.
                if (xmlEle.GetAttribute("MainMaterial") == "true")
                {
                    // The counter grows only for rows that are written, so elements flagged true,
                    // false, true are numbered 1 and 2.
                    pdfGenerate.AddToCell2((nIndex++).ToString());
                    pdfGenerate.AddToCell2(xmlEle.GetAttribute("Number"));
                    pdfGenerate.AddToCell2_Left(xmlEle.GetAttribute("Name"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlEle.GetAttribute("Supplier") + " " + xmlEle.GetAttribute("Specification"), 1, 1);
                    pdfGenerate.AddToCell2(xmlEle.GetAttribute("Unit"));
                    // This cannot be null here, because any element matched by the earlier path
                    // sits under a UnitWorks root.
                    XmlNode xmlDwgc = xmlDanWeiGCDoc.SelectSingleNode("UnitWorks");
                    XmlElement xmlDwgcEle = (XmlElement)xmlDwgc;
                    // TaxModel "1" shows the tax-exclusive price. Any other value, including an
                    // empty or missing attribute, shows the tax-inclusive one.
                    if (xmlDwgcEle.GetAttribute("TaxModel") == "1")
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEle.GetAttribute("NoTaxPrice")), 1, 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEle.GetAttribute("TaxPrice")), 1, 1);
                    }
                    
                    pdfGenerate.AddToCell2_Left(xmlEle.GetAttribute("Remark"), 1, 1);
                  


                }
            }
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
        #endregion

    }
}
