using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports
{
    public class DetailPageWriter
    {
        /// <summary>
        /// Builds the nine-column bid price table with one header row.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(ElvaLio.ProjectConfig.GetInstance().FONT_Cgs, 9f);

            float[] widths = new float[]{1f, 3f, 3f, 3f, 2f, 2f, 2f, 2f, 2f};
            PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("推荐候选人排名及名称");
            pdfGenerate.AddToCell2("投标报价");
            pdfGenerate.AddToCell2("工程预算(结合信控)");
            pdfGenerate.AddToCell2("结算价(信控调愿)");
            pdfGenerate.AddToCell2("结算与预算的比例");
            pdfGenerate.AddToCell2("备注选现方式");
            pdfGenerate.AddToCell2("最低分费率区间在（±5%）以内，假定费率值为X，最低分费率为Y，请取X、Y中较低者作为费率值，但不得高于费率值±5%的上限（下限），即");
            pdfGenerate.AddToCell2("备");
            return table;
        }

        /// <summary>
        /// Writes each parent lot as a numbered row, its selected items as sub-rows numbered n.1,
        /// n.2 and so on, and then a grand total row.
        /// </summary>
        public static void WriteCsxm1(PDFGenerate pdfGenerate,  ElvaLio.GlobalCache globalCache)
        {
            Section section1 = pdfGenerate.CreateSection("投标报价表", 1, globalCache.chap);
            pdfGenerate.SetFont(ElvaLio.ProjectConfig.GetInstance().FONT_Cgs, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标报价表"), section1);
            pdfGenerate.SetFont(ElvaLio.ProjectConfig.GetInstance().FONT_Cgs, 9f);

            Phrase phrase1 = pdfGenerate.CreatePhrase("项目名称：");
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section1);
            PdfPTable table1 = CreateTable(pdfGenerate);

            XmlNode node = globalCache.ReadNode_Temp("//page[@flname=\"投标报价表\"]/node[@mc=\"费用总表\"]");

            List<XmlNode> xl = new List<XmlNode>();
            GetCSXM1_S3XLList(pdfGenerate, globalCache, xl, node);

            int index = 1;
            int height = 1;

            decimal totalAmount = 0;

            XmlNode lastXLSP = null;
            // Items are in the order the recursive collection gathered them, so items under one
            // lot are contiguous and a change of parent starts a new group.
            foreach (XmlNode t in xl)
            {
                XmlNode xlspNode = null;
                // Items without an xlsp parent get no group row and keep the previous group
                // number.
                if (t.ParentNode != null && t.ParentNode.Name == "xlsp")
                {
                    xlspNode = t.ParentNode;
                }
                else
                {
                    xlspNode = null;
                }

                if (lastXLSP != xlspNode)
                {
                    lastXLSP = xlspNode;
                    if (lastXLSP != null)
                    {
                        // The sub-number restarts for every new lot.
                        height = 1;

                        pdfGenerate.AddToCell2((index++).ToString());
                        pdfGenerate.AddToCell2(lastXLSP.Attributes["supplier"].Value);
                        // The bdtj cell spans two columns, so this group row holds nine columns
                        // from eight cells.
                        pdfGenerate.AddToCell2_Left(lastXLSP.Attributes["bdtj"].Value, 1, 2);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Right(lastXLSP.Attributes["ysje"].Value, 1, 1);
                        pdfGenerate.AddToCell2("");

                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                    }
                }

                XmlElement bdcsElement = (XmlElement)t;

                // index has already been advanced past the group row, so index - 1 is the current
                // group number.
                pdfGenerate.AddToCell2((index - 1) + "." + (height++));
                pdfGenerate.AddToCell2(bdcsElement.GetAttribute("casename"));
                pdfGenerate.AddToCell2_Left(bdcsElement.GetAttribute("bdtj"), 1, 1);

                // Each bdfy child adds three cells, so the row only fills nine columns when an
                // item has exactly one bdfy child.
                foreach (XmlNode bdcsNode in bdcsElement.ChildNodes)
                {
                    // The cast fails on child nodes that are not elements, such as comments or
                    // text.
                    XmlElement bdcsChildElement = (XmlElement)bdcsNode;
                    if (bdcsChildElement.LocalName == "bdfy")
                    {
                        pdfGenerate.AddToCell2_Left(bdcsChildElement.GetAttribute("bdfyName"), 1, 1);//名称
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(bdcsChildElement.GetAttribute("rate")), 1, 1);//费率
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(bdcsChildElement.GetAttribute("ysje")), 1, 1);//金额

                        // The grand total sums fee amounts only; the item price never enters it.
                        totalAmount += decimal.Parse(bdcsChildElement.GetAttribute("ysje"));
                    }
                }

                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(bdcsElement.GetAttribute("price"), 1, 1);
            }

            // The label spans five columns, so the total lands in the sixth column and three empty
            // cells complete the row.
            pdfGenerate.AddToCell2("合计", 1, 5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table1, section1);
            pdfGenerate.NewSectionPage(section1);
        }

        /// <summary>
        /// Collects selected bdcs nodes depth first, taking nested xlsp lots before this node's own
        /// items.
        /// </summary>
        private static void GetCSXM1_S3XLList(PDFGenerate pdfGenerate,  ElvaLio.GlobalCache gc,  List<XmlNode> xlList,  XmlNode parentNode)
        {
            foreach (XmlNode t in parentNode.SelectNodes("./xlsp"))
            {  
                GetCSXM1_S3XLList(pdfGenerate, gc, xlList, t);
            }

            foreach (XmlNode t in parentNode.SelectNodes("./bdcs"))
            {
                // Only items whose isSelect equals "1" are kept; a missing isSelect attribute
                // throws here.
                if (t.Attributes["isSelect"].Value == "1")
                {
                    xlList.Add(t);
                }
            }
        }
    }
}
