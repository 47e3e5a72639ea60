/*
 * Builds a bid chapter that lists goods in a PDF table, using the XML in globalCache.doc_temp.
 * WriteJrg opens a section and writes a title and a project/package line. It then gets a
 * seven-column table with its header row from GetTableStyle and fills it through the same
 * pdfGenerate object. AddToCell2 takes no table argument, so each row is simply the next seven
 * cell calls, and a missing or extra call shifts every later cell. Each top-level element tagged
 * D, LC or CS adds a heading row, one row per child and a subtotal row, and a grand-total row
 * closes the table before it is placed in the section.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;
using Alvorio.ZTB.Core.Data;
using Alvorio.ZTB.Core.Model;
using Alvorio.PingBiao.QingBiao.Pingbiao;

namespace TB
{
    public class tJRG_New_11
    {
         
        #region 表格样式
        private static PdfPTable GetTableStyle(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(TELLANOCreater.TimesFont, 9, 1); 
            // These are relative widths that add up to 13, so the second column gets 3/13 of the
            // table width and the first and fourth columns get 1/13 each.
            float[] floats = new float[] { 1f, 3f, 2f, 1f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(7, floats);
            // iTextSharp repeats the first row, the seven labels below, at the top of every page
            // the table spans.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("耗材名称");
            pdfGenerate.AddToCell2("规格型号");
            pdfGenerate.AddToCell2("包装");
            // The line breaks stack this label one character per line.
            pdfGenerate.AddToCell2("计\r\n量\r\n单\r\n位");
            pdfGenerate.AddToCell2("投标总价");
            pdfGenerate.AddToCell2("备注");
            return table;
        }
        #endregion

        #region  设置连续编号
        /// <summary> 设置连续编号 </summary>
        public static void WriteJrg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)//数据封装 小列表
        {
            XmlNodeList xmlnodelist_ele_info;
            // The chapter number comes from globalCache.chap, and the title, the project line and
            // the finished table are all added to s.
            Section s = pdfGenerate.CreateSection("第十一章  投标货物一览表", 1, globalCache.chap);
            pdfGenerate.SetFont(TELLANOCreater.TimesFont, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "第十一章  投标货物一览表"), s);
            pdfGenerate.SetFont(TELLANOCreater.TimesFont, 9);
            Phrase ph = pdfGenerate.CreatePhrase("项目/包号：");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "/" + globalCache.strDwgcBH + "");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, c), s);
            PdfPTable tb = GetTableStyle(pdfGenerate);
            // GetTableStyle set the font with an extra argument for the header, so the body rows
            // reset it here before any data cell is written.
            pdfGenerate.SetFont(TELLANOCreater.TimesFont, 9);
            // The path "/ele_root/*" matches each child element of the document element, one per
            // group.
            xmlnodelist_ele_info = globalCache.doc_temp.SelectNodes("/ele_root/*");
            // number counts only groups that match one of the three tags, and totalprice adds up
            // their group-level zj values.
            int number = 1;
            decimal totalprice = 0;
            for (int i = 0; i < xmlnodelist_ele_info.Count; i++)//遍历每一个ele_root
            {
                XmlNode xmlnod_ele_name = xmlnodelist_ele_info[i];
                XmlElement xele_root = (XmlElement)xmlnod_ele_name;

                // GetAttribute returns an empty string for a missing attribute, so an element with
                // no tag or any other tag matches no branch: it adds no rows, does not advance
                // number and adds nothing to the total. The three branches are identical, so a
                // change to one must be repeated in the other two.
                if (xele_root.GetAttribute("tag").ToString() == "D")
                {
                    // The heading row has the group number, the group name and five blank cells,
                    // which makes the seven columns.
                    pdfGenerate.AddToCell2(number.ToString());
                    pdfGenerate.AddToCell2_Left(xele_root.GetAttribute("value"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    pdfGenerate.AddToCell2("");
                    int i2 = 1;
                    foreach (XmlNode xnode in xmlnod_ele_name.ChildNodes)
                    {
                        // The cast needs every child node to be an element, and a comment or text
                        // child throws InvalidCastException.
                        XmlElement xe = (XmlElement)xnode;

                        //序
                        pdfGenerate.AddToCell2(number + "." + (i2++).ToString());
                        pdfGenerate.AddToCell2_Left(xe.GetAttribute("value"), 1, 1);//耗材名称 
                        pdfGenerate.AddToCell2("");//规格型号 
                        pdfGenerate.AddToCell2(xe.GetAttribute("dw"));//包装 
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("num_value")), 1, 1);//数量 
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("bj")), 1, 1);//价格 
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zj")), 1, 1);//投标总报价 
                    }
                    // The subtotal row shows the group's own zj attribute, not a sum of its
                    // children's zj values, so the two can differ.
                    pdfGenerate.AddToCell2("");//序号 
                    pdfGenerate.AddToCell2("投标总价");//耗材名称 
                    pdfGenerate.AddToCell2("");//规格型号 
                    pdfGenerate.AddToCell2("");//包装 
                    pdfGenerate.AddToCell2("");//计量单位 
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xele_root.GetAttribute("zj")), 1, 1);//投标总报价 
                    // An empty zj counts as 0, and a non-numeric one makes Convert.ToDecimal throw
                    // FormatException under the current culture. For example, groups with zj
                    // "100.5", "" and "20.255" leave totalprice at 120.755.
                    totalprice += Convert.ToDecimal((xele_root.GetAttribute("zj") == "" ? "0" : xele_root.GetAttribute("zj")));
                    number++;
                }
                else if (xele_root.GetAttribute("tag").ToString() == "LC")
                {
                    pdfGenerate.AddToCell2(number.ToString());
                    pdfGenerate.AddToCell2_Left(xele_root.GetAttribute("value").ToString(), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    pdfGenerate.AddToCell2("");
                    int i2 = 1;
                    foreach (XmlNode xnode in xmlnod_ele_name.ChildNodes)
                    {
                        XmlElement xe = (XmlElement)xnode;

                        //序
                        pdfGenerate.AddToCell2(number + "." + (i2++).ToString());
                        pdfGenerate.AddToCell2_Left(xe.GetAttribute("value"), 1, 1);//耗材名称 
                        pdfGenerate.AddToCell2("");//规格型号 
                        pdfGenerate.AddToCell2(xe.GetAttribute("dw"));//包装 
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("num_value")), 1, 1);//数量 
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("bj")), 1, 1);//价格 
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zj")), 1, 1);//投标总报价 
                    }
                    pdfGenerate.AddToCell2("");//序号 
                    pdfGenerate.AddToCell2("投标总价");//耗材名称 
                    pdfGenerate.AddToCell2("");//规格型号 
                    pdfGenerate.AddToCell2("");//包装 
                    pdfGenerate.AddToCell2("");//计量单位 
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xele_root.GetAttribute("zj")), 1, 1);//投标总报价 
                    // The total is updated the same way as in the D branch.
                    totalprice += Convert.ToDecimal((xele_root.GetAttribute("zj") == "" ? "0" : xele_root.GetAttribute("zj")));
                    number++;
                }
                else if (xele_root.GetAttribute("tag").ToString() == "CS")
                {
                    pdfGenerate.AddToCell2(number.ToString());
                    pdfGenerate.AddToCell2_Left(xele_root.GetAttribute("value").ToString(), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    pdfGenerate.AddToCell2("");
                    int i2 = 1;
                    foreach (XmlNode xnode in xmlnod_ele_name.ChildNodes)
                    {
                        XmlElement xe = (XmlElement)xnode;

                        //序
                        pdfGenerate.AddToCell2(number + "." + (i2++).ToString());
                        pdfGenerate.AddToCell2_Left(xe.GetAttribute("value"), 1, 1);//耗材名称 
                        pdfGenerate.AddToCell2("");//规格型号 
                        pdfGenerate.AddToCell2(xe.GetAttribute("dw"));//包装 
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("num_value")), 1, 1);//数量 
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("bj")), 1, 1);//价格 
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zj")), 1, 1);//投标总报价 
                    }
                    pdfGenerate.AddToCell2("");//序号 
                    pdfGenerate.AddToCell2("投标总价");//耗材名称 
                    pdfGenerate.AddToCell2("");//规格型号 
                    pdfGenerate.AddToCell2("");//包装 
                    pdfGenerate.AddToCell2("");//计量单位 
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xele_root.GetAttribute("zj")), 1, 1);//投标总报价 

                    // The total is updated the same way as in the D branch.
                    totalprice += Convert.ToDecimal((xele_root.GetAttribute("zj") == "" ? "0" : xele_root.GetAttribute("zj")));
                    number++;
                }

            }

            // The grand-total row follows the seven-cell layout, with its amount in the last
            // column.
            pdfGenerate.AddToCell2("");//序号 
            pdfGenerate.AddToCell2("总计");//耗材名称 
            pdfGenerate.AddToCell2("");//规格型号 
            pdfGenerate.AddToCell2("");//包装 
            pdfGenerate.AddToCell2("");//计量单位 
            pdfGenerate.AddToCell2("");
            // Rounding is half away from zero to two places, so 120.755 becomes 120.76. With no
            // matching groups the row shows the formatted 0.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalprice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//投标总报价 
            // The table is added only after every row has been written, so the section receives
            // the complete table.
            pdfGenerate.AddInSection(tb, s);
            pdfGenerate.NewSectionPage(s);
        }
        #endregion
    }
}
