/*
 * Builds a budget summary chapter of a PDF report from an XML model held in globalCache.doc_temp,
 * in two near-identical forms, each with a public entry point and three private helpers. An entry
 * point stops unless /model/tables/JZJ_zonghe exists. It then opens a section, writes a title and
 * a contract line, creates a 16-column table, fills a fixed header band and calls its helpers in a
 * set order. Each helper writes fixed label cells, then for a hard-coded list of element names
 * writes one run of cells per attribute, read from that table's lastrow child. None of the
 * AddToCell2 calls takes a table argument, so the grid being filled is tracked inside pdfGenerate,
 * and the order of the calls across all helpers fixes where each value lands.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using Alvorio.ZTB.Core;

namespace PdfReports2
{
     public partial class SummaryReportWriter2
    {
        /// <summary>
        /// Writes the first form of the summary chapter. If JZJ_zonghe is absent it returns before
        /// creating a section, so no chapter, title or table appears at all; otherwise it ends by
        /// moving the section to a new page.
        /// </summary>
        public static void WriteSummarySection( PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // This node only gates the method and is not read further; the helpers query their own
            // table nodes.
            System.Xml.XmlNode xmlnode = globalCache.doc_temp.SelectSingleNode("/model/tables/JZJ_zonghe");
            if (xmlnode == null)
            {
                return;
            }
            // The chapter is created under globalCache.chap, so it nests in whatever section the
            // caller put there.
            Section chapter = pdfGenerate.CreateSection("家装家装总预算表",1,globalCache.chap);

            // The font is state held by pdfGenerate, since CreateParagraph takes no font argument.
            // The title is made at size 18 with style 1, and the font is then set back to size 9
            // for the contract line and everything after it.
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "家装总预算表"), chapter);
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同名称段：" +globalCache.strDwgcMC + "        第   页    共   页"), chapter);

            // These are relative column widths, and the 16 entries must match the 16 columns
            // passed to CreatePDFTable. They sum to 1 + 1 + 14 × 2 = 30, so each of the first two
            // columns gets 1/30 of the table width and each of the rest gets 2/30.
            float[] widths= { 1f,1f, 2f,2f,2f,2f,2f,2f,2f,2f,2f,2f,2f,2f,2f,2f};
            PdfPTable table = pdfGenerate.CreatePDFTable( 16, widths);
            // These header cells are the first ones emitted, so they take the top-left positions
            // of the grid; the spans passed here decide how many later cells fit on the same rows.
            pdfGenerate.AddToCell2("编制部分", 8, 1);
            pdfGenerate.AddToCell2("按家装标准费用表", 1, 2);
            pdfGenerate.AddToCell2("监理费（元）", 1,1);
            // A five-column nested table. Its first cell spans all five columns as a heading, and
            // the next five cells fill exactly one row beneath it.
            PdfPTable t1 = pdfGenerate.CreatePDFTable(new float[] { 2f, 2f, 2f, 2f,2f});
            t1.AddCell(pdfGenerate.CreateCell2("开放厨卫、护壁瓷片", 1, 5));
            t1.AddCell(pdfGenerate.CreateCell2("厨卫间"));
            t1.AddCell(pdfGenerate.CreateCell2("元"));
            t1.AddCell(pdfGenerate.CreateCell2("窗洞、.."));
            t1.AddCell(pdfGenerate.CreateCell2("米"));
            t1.AddCell(pdfGenerate.CreateCell2("元"));
            // The whole nested table is placed as a single cell of the outer grid with a span of
            // 5, so its inner layout does not change the outer cell count.
            pdfGenerate.AddToCell2(t1, 1, 5);

            // Reusing t1 is harmless because the previous nested table has already been handed to
            // AddToCell2; this one uses the same heading-plus-five-cells pattern.
            t1 = pdfGenerate.CreatePDFTable(new float[] { 2f, 2f, 2f, 2f, 2f});
            t1.AddCell(pdfGenerate.CreateCell2("完成项目指标", 1, 5));
            t1.AddCell(pdfGenerate.CreateCell2("贴锦砖"));
            t1.AddCell(pdfGenerate.CreateCell2("平方米"));
            t1.AddCell(pdfGenerate.CreateCell2("元。"));
            t1.AddCell(pdfGenerate.CreateCell2("天数总计"));
            t1.AddCell(pdfGenerate.CreateCell2("天"));
            pdfGenerate.AddToCell2(t1, 1, 5);
            // Each of the two cells spans both columns of this nested table, so the heading and
            // the note stack as two full-width rows.
            t1 = pdfGenerate.CreatePDFTable(new float[] { 2f, 2f });
            t1.AddCell(pdfGenerate.CreateCell2("广州市室内装饰行业家装项目收费指导价（2015 修订）。", 1, 2));
            t1.AddCell(pdfGenerate.CreateCell2("（注：预算总额按封顶价 元/平方米总建筑面积；预算总额已包含　改造、厨房改造、"
              + "卫生间改造、阳台改造、清理渣土的费用；表中涉及的工程量均为估计量工程量结算以实际施工情况确定)", 1, 2));
            pdfGenerate.AddToCell2(t1, 1, 2);

            // The three helpers must run in this order, after the header band. Each one appends
            // its cells right after the previous one, so reordering them would move whole blocks
            // of the grid.
            Write_JZYS_zhongyaogongzuo_YB(pdfGenerate, globalCache);
            Write_JZYSCailiao_YB(pdfGenerate, globalCache);
            Write_JZYSYanshou_YB(pdfGenerate, globalCache);
            // The table is added to the section only after every helper has emitted its cells.
            pdfGenerate.AddInSection(table, chapter);
            pdfGenerate.NewSectionPage(chapter);
        }
        /// <summary>
        /// Writes three rows over one fixed list of twelve elements under JZJ_wujin_zonghe/lastrow:
        /// the zde_new attribute, then gcl, then zde, each value formatted with ConvertJE. Unlike
        /// the other helpers, it emits nothing at all when the table node is missing.
        /// </summary>
        private static void Write_JZYS_zhongyaogongzuo_YB(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            System.Xml.XmlNode jzjLNode = globalCache.doc_temp.SelectSingleNode("/model/tables/JZJ_wujin_zonghe");

            if (jzjLNode == null)
            {
                return;
            }

            // The comma-separated element names fix the column order. All three loops split the
            // same list, so the value in column k of every row comes from the same element.
            string ids = "JZJ_f4588772_c870_46d5_9b2f_f19374bcc1c5,JZJ_e592b043_fee4_4228_9667_ebe9fca73973,JZJ_de9ae15f_0e01_4b12_9ac6_479b19ab2209,JZJ_1d4add8a_da4a_42df_86ae_e40d69793adc,JZJ_4f751c55_fc4e_4e19_8f35_3c09edf47243,JZJ_f32557f0_88f6_4800_ae47_1166dc990d83,JZJ_14725356_370c_4e78_8a69_9407f44dddd4,JZJ_29e6794a_5d83_47ea_801b_f60bf624ff00,JZJ_74e2ef69_f286_41a5_abf8_edf2c37b5879,JZJ_d16bf7be_2380_4860_9074_4fa23ddd658d,JZJ_82295be4_a1c6_4d8e_be19_ef2b017920bb,JZJ_d2792115_f6ed_41be_9d15_238fa74da627";
              string[] strIds = ids.Split(',');
              // The row label spans 2, and the values follow it in list order.
              pdfGenerate.AddToCell2("预算费用（元）", 1, 2);
              // The last element (i == 11) gets a span of 2 and every other element gets 1. With
              // 12 names, the values therefore use 11 × 1 + 2 = 13 units after the label's 2.
              for (int i = 0; i < strIds.Length; i++)
              {
                  // The path is relative to the table node, so it matches only a direct child
                  // element of its lastrow child that has this exact name.
                  XmlElement ele = (XmlElement)jzjLNode.SelectSingleNode("lastrow/" + strIds[i]);
                  // GetAttribute returns an empty string for a missing attribute, so a blank or
                  // absent zde_new prints as ConvertJE("0"). A missing element still emits an
                  // empty cell with the same span, so the following values keep their positions.
                  if (ele != null)
                      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("zde_new") == "" ? "0" : ele.GetAttribute("zde_new")), 1, i == 11 ? 2 :1);
                  else
                     pdfGenerate.AddToCell2_Right("", 1, i == 11 ? 2 : 1);
              }
              // This row repeats the previous loop exactly but reads the gcl attribute, so its
              // cells line up under the zde_new values.
              pdfGenerate.AddToCell2("客户预算工程量", 1, 2);
              for (int i = 0; i < strIds.Length; i++)
              {
                  XmlElement ele = (XmlElement)jzjLNode.SelectSingleNode("lastrow/" + strIds[i]);
                  if (ele != null)
                      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("gcl") == "" ? "0" : ele.GetAttribute("gcl")), 1, i == 11 ? 2 : 1);
                  else
                     pdfGenerate.AddToCell2_Right("", 1, i == 11 ? 2 : 1);
              }
              // Third pass over the same list reading zde; the empty-string-to-"0" rule and the
              // span of 2 on index 11 are the same as in the other two rows.
              pdfGenerate.AddToCell2("单位预算工程量价", 1, 2);
              for (int i = 0; i < strIds.Length; i++)
              {
                  XmlElement ele = (XmlElement)jzjLNode.SelectSingleNode("lastrow/" + strIds[i]);
                  if (ele != null)
                  {
                      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("zde") == "" ? "0" : ele.GetAttribute("zde")), 1, i == 11 ? 2 : 1);
                  }
                  else
                  {
                      pdfGenerate.AddToCell2_Right("", 1, i == 11 ? 2 : 1);
                  }
              }
        }
        /// <summary>
        /// Writes a fixed block of label cells, then three rows (dj, gcl, zde) over twenty elements
        /// of JZJ_wujin_zonghe/lastrow. The labels are emitted before the null check, so they
        /// appear even when the table node is missing and only the value rows are skipped.
        /// </summary>
        private static void Write_JZYSCailiao_YB(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            pdfGenerate.AddToCell2("完成工作项目", 1, 2);
            // This label uses the default AddToCell2 overload, while its neighbours pass explicit
            // spans of 1 and 2.
            pdfGenerate.AddToCell2("砖墙、加气混凝土隔墙体（砖尺寸：190mmX90mmX55mm）");
            pdfGenerate.AddToCell2("隔墙（非承重墙）（m）", 1, 2);
            pdfGenerate.AddToCell2("石膏板隔墙（m）", 1, 2);
            pdfGenerate.AddToCell2("铲除或拆除框架(m)", 1, 2);
            pdfGenerate.AddToCell2("拆除墙体(包括空调板等)(m³）", 1, 2);
            pdfGenerate.AddToCell2("墙体凿除涂料、块料面(部分)（m²）", 1, 2);
            pdfGenerate.AddToCell2("墙体墙面找平水泥砂浆（m²）", 1, 2);

            // Returning here leaves the labels already written, so the cells that follow in the
            // grid start right after them.
            XmlNode xmlnode = globalCache.doc_temp.SelectSingleNode("/model/tables/JZJ_wujin_zonghe");
            if (xmlnode == null)
            {
                return;
            }
            // Twenty element names; their order is the column order for all three rows below.
            string strIds = "JZJ_880cc235_b35e_47dd_813c_416960af848b,JZJ_ea1dc38a_0d24_4991_809c_eeb7041c90a0,JZJ_5fb8abe2_6d5b_4358_9d8b_d5b624943ddc,JZJ_d81c9d45_f6a5_4610_866f_ee3babd00f84,JZJ_75d742bf_8988_4415_bd74_2ad2123236ea,JZJ_9173f0f4_be80_4c35_9933_c16a39d27597,JZJ_dfc75aaa_07d5_4d42_9e73_d8bb2be3dc87,JZJ_07557028_c911_4040_8ae3_d81818dab11f,JZJ_e7890dd8_8395_4be8_a212_6cf81053c914,JZJ_849b3873_1db2_43e4_ba69_bb47a2a48e4a,JZJ_0abc5f26_3021_4204_ae11_80ff46b5b347,JZJ_ba18b57a_7aed_415d_98c3_d96998c48ec8,JZJ_f4b8d626_c3e3_4ee5_8c4c_a47fda0191ce,JZJ_182f53e2_be0b_4a9e_aade_0783a71ec5eb,JZJ_0bab9e06_8e57_4e44_8d0e_09fc3960ba41,JZJ_47927262_099d_432b_8a5c_6dcbe734e84b,JZJ_5d2e6fcb_f5cf_4f12_95c6_58a427104275,JZJ_e2f9c644_152b_4995_85c7_ac94e11a0219,JZJ_dcdfa5ad_ca6f_4df8_bb69_ea9a040ed22c,JZJ_cf64bd18_f406_4f88_baf4_5bfd89a13da2";
            string[] ids = strIds.Split(',');
            pdfGenerate.AddToCell2("单价", 1, 2);
            // Indices 1 through 6 get a span of 2 and the rest get 1. For 20 names that gives 14 ×
            // 1 + 6 × 2 = 26 units per row after the label.
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement ele = (XmlElement)xmlnode.SelectSingleNode("lastrow/" + ids[i]);
                // A missing element yields an empty cell with the same span as a present one, so
                // the three rows stay aligned column by column.
                if (ele != null)
                {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("dj") == "" ? "0" : ele.GetAttribute("dj")), 1, i == 1 || i == 2 || i == 3 || i == 4 || i == 5 || i == 6 ? 2 : 1);
                }
                else
                {
                    pdfGenerate.AddToCell2_Right("", 1, i == 1 || i == 2 || i == 3 || i == 4 || i == 5 || i == 6 ? 2 : 1);
                }
            }
            // Same list and the same span rule as the dj row, reading gcl instead.
            pdfGenerate.AddToCell2("客户预算工程量", 1, 2);
           
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement ele = (XmlElement)xmlnode.SelectSingleNode( "lastrow/" + ids[i]);
                if (ele != null)
                {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("gcl") == "" ? "0" : ele.GetAttribute("gcl")), 1, i == 1 || i == 2 || i == 3 || i == 4 || i == 5 || i == 6 ? 2 : 1);
                }
                else
                {
                    pdfGenerate.AddToCell2_Right("", 1, i == 1 || i == 2 || i == 3 || i == 4 || i == 5 || i == 6 ? 2 : 1);
                }
            }
            // Same list and span rule again, reading zde; each value goes through ConvertJE after
            // a blank is replaced with "0".
            pdfGenerate.AddToCell2("单位预算工程量价", 1, 2);
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement ele = (XmlElement)xmlnode.SelectSingleNode("lastrow/" + ids[i]);
                if (ele != null)
                {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("zde") == "" ? "0" : ele.GetAttribute("zde")), 1, i == 1 || i == 2 || i == 3 || i == 4 || i == 5 || i == 6 ? 2 : 1);
                }
                else
                {
                    pdfGenerate.AddToCell2_Right("", 1, i == 1 || i == 2 || i == 3 || i == 4 || i == 5 || i == 6 ? 2 : 1);
                }
            }
        }
        /// <summary>
        /// Writes two label-plus-values blocks from the JZJ_ys_jz_cl_13800800 table: five elements
        /// with dj and gcl rows, then a second label block and thirteen elements with dj and gcl
        /// rows. Both label blocks are emitted unconditionally, but the first is written before the
        /// null check.
        /// </summary>
        private static void Write_JZYSYanshou_YB(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // This label is the only one with 6 as its first span argument; every other label uses
            // 1 there.
            pdfGenerate.AddToCell2("中档配置（电线面板开关为西门子或施耐德）", 6, 1);
            pdfGenerate.AddToCell2("按家装标准费用表", 1, 2);
            pdfGenerate.AddToCell2("铝合金窗（m²）");
            pdfGenerate.AddToCell2("钢制窗（m²）");
            pdfGenerate.AddToCell2("铝压条门无锁（樘）");
            pdfGenerate.AddToCell2("钢制防盗门（含门锁）（m²）");
            pdfGenerate.AddToCell2("钢制防盗门大门用锁（把）");
            pdfGenerate.AddToCell2("铝合金窗配件(m²）");
            pdfGenerate.AddToCell2("厚度为10mm清玻璃(m²）");
            pdfGenerate.AddToCell2("双绞线网络布线(点)");
            pdfGenerate.AddToCell2("铲除或拆除 砖石 混凝土(m³）");
            pdfGenerate.AddToCell2("垃圾清运(m³）");
            pdfGenerate.AddToCell2("钢制窗（含安装费）（m²）");
            pdfGenerate.AddToCell2("厚度为5mm清玻璃(m²）");
            pdfGenerate.AddToCell2("墙体墙面找平水泥砂浆（m³）");
            pdfGenerate.AddToCell2("市场合理价格的PVC踢脚线（8元/m）");

            // Reads a different table node from the other helpers; if it is missing, only the
            // first label block has been written.
            System.Xml.XmlNode xmlnode = globalCache.doc_temp.SelectSingleNode("/model/tables/JZJ_ys_jz_cl_13800800");
            if (xmlnode == null)
            {
                return;
            }
            
            // Five names. Every value in this block has span 1, so each row uses 5 units after its
            // 2-unit label.
            string ids = "JZJ_35985ffd_1131_4c4e_8e39_1761bea05baa,JZJ_c8412b6a_a48c_446c_b2c5_4a8317903ad0,JZJ_206be481_174b_4bac_b03a_f6b280a1fb17,JZJ_5d48318a_cd46_40fe_81cc_b8c0960ec3a1,JZJ_8c1afea7_5edb_49fd_8f93_eb9af78034cc";
            
            string[] strIds = ids.Split(',');
            // The row labels are the attribute names themselves ("dj" and "gcl").
            pdfGenerate.AddToCell2("dj", 1, 2);
            
            for (int i = 0; i < strIds.Length; i++)
            {
                XmlElement ele = (XmlElement)xmlnode.SelectSingleNode("lastrow/" + strIds[i]);
                if (ele != null)
                {
                    // A blank dj becomes "0" before ConvertJE; a missing element gives an empty
                    // cell so the gcl row below stays aligned with this one.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("dj") == "" ? "0" : ele.GetAttribute("dj")), 1, 1);
                }
                else
                {
                    pdfGenerate.AddToCell2_Right("" , 1,1);
                }
            }
            // Second pass over the same five names, reading gcl with the same formatting.
            pdfGenerate.AddToCell2("gcl", 1, 2);
            for (int i = 0; i < strIds.Length; i++)
            {
                XmlElement ele = (XmlElement)xmlnode.SelectSingleNode("lastrow/" + strIds[i]);
                if (ele != null)
                {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("gcl") == "" ? "0" : ele.GetAttribute("gcl")), 1, 1);
                }
                else
                {
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
            }

            // The second label block runs only when the table node exists, because it comes after
            // the early return.
            pdfGenerate.AddToCell2("按家装标准费用表", 1, 2);
            pdfGenerate.AddToCell2("铝合金门(m²）");
            pdfGenerate.AddToCell2("60mm X 60mm 木龙骨木隔板(木作工程)(m²）");
            // This label spans 2, where the neighbouring labels in this block use the default
            // overload.
            pdfGenerate.AddToCell2("墙体钻孔(个）", 1, 2);
            pdfGenerate.AddToCell2("标准墙砖（300mmX300mm）(块)");
            pdfGenerate.AddToCell2("标准地砖（300mmX300mm）(块)");
            pdfGenerate.AddToCell2("不少于2.25mm铁板敲实(m²）");
            pdfGenerate.AddToCell2("标准涂料");
            pdfGenerate.AddToCell2("市场合理价格的地板（15.95元/平方米）");
            pdfGenerate.AddToCell2("市场合理价格的石膏线（20.5元/米）");
            pdfGenerate.AddToCell2("开关插座标准品牌为西门子或施耐德");
            pdfGenerate.AddToCell2("防滑坡度的地台");
            pdfGenerate.AddToCell2("防滑坡度的地台铺（地贴）木方（m²）");
            // The same variables are reused for a second list of thirteen names; from here on,
            // columns follow this new order.
            ids = "JZJ_bb70261b_ff7c_4952_aad4_f7c2dc535cb5,JZJ_ddc1af87_daac_441e_a52f_1ee106303caf,JZJ_d0c23ba0_a070_464f_8a0a_eb6cfe57576c,JZJ_dd39eab7_fe76_4aa5_ab85_90b87681b3ee,JZJ_424a4b83_c94b_4ea4_b2b5_4d69f232be70,JZJ_682678cf_0c21_4e00_81ff_3b3f77117d09,JZJ_c36af7ea_850c_4960_a0cc_0571dbea7b0b,JZJ_e9aee50a_fd18_46a6_bd30_7fced987baa1,JZJ_959eb163_12b4_4b21_a192_4d65e24d3eab,JZJ_a21318a4_4ef7_446b_923d_76a201c67aff,JZJ_4f137cf4_5a97_4cfc_99a3_0860ffaa3e95,JZJ_efb7c1ea_09b1_4374_b172_74a965e4420f,JZJ_06b6f5d9_eae9_4f47_94be_e77c69ed36da";
            strIds = ids.Split(',');
            pdfGenerate.AddToCell2("dj", 1, 2);
            // Index 11 gets span 2 and the others get 1, so thirteen names use 12 × 1 + 2 = 14
            // units after the label.
            for (int i = 0; i < strIds.Length; i++)
            {
                XmlElement ele = (XmlElement)xmlnode.SelectSingleNode("lastrow/" + strIds[i]);
                if (ele != null)
                {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("dj") == "" ? "0" : ele.GetAttribute("dj")), 1, i == 11 ? 2 : 1);
                }
                else
                {
                    pdfGenerate.AddToCell2_Right("", 1, i == 11 ? 2 : 1);
                }
            }
            // gcl row over the second list, with the same span rule as the dj row above.
            pdfGenerate.AddToCell2("gcl", 1, 2);
            for (int i = 0; i < strIds.Length; i++)
            {
                XmlElement ele = (XmlElement)xmlnode.SelectSingleNode("lastrow/" + strIds[i]);
                if (ele != null)
                {
                    // Here the gcl text is passed as stored, without ConvertJE, with only the
                    // blank-to-"0" substitution applied.
                    pdfGenerate.AddToCell2_Right(ele.GetAttribute("gcl")==""?"0":ele.GetAttribute("gcl"),  1, i == 11 ? 2 : 1);
                }
                else
                {
                    pdfGenerate.AddToCell2_Right("", 1 , i == 11 ? 2 : 1);
                }
            }
        }

        /// <summary>
        /// Writes the second form of the summary chapter. The gate node, page setup, 16-column
        /// widths and header band match WriteSummarySection; only the section and title text and
        /// the three helpers called differ.
        /// </summary>
        public static void WriteSummarySection2015(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {

            System.Xml.XmlNode xmlnode = globalCache.doc_temp.SelectSingleNode("/model/tables/JZJ_zonghe");
            if (xmlnode == null)
            {
                return;
            }
            // The section title is a separate argument from the paragraph below, so the two texts
            // can differ.
            Section chapter = pdfGenerate.CreateSection("广州市室内装饰行业家装项目收费指导价（2015 修订", 1, globalCache.chap);

            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "广州市室内装饰行业家装项目收费指导价（2015 修订)"), chapter);
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同名称段：" + globalCache.strDwgcMC + "        第   页    共   页"), chapter);

            // Same relative widths as the other form: the first two columns get 1/30 of the width
            // each and the other fourteen get 2/30 each.
            float[] widths = { 1f, 1f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(16, widths);
            pdfGenerate.AddToCell2("编制部分", 8, 1);
            pdfGenerate.AddToCell2("按家装标准费用表", 1, 2);
            pdfGenerate.AddToCell2("监理费（元）", 1, 1);
            PdfPTable t1 = pdfGenerate.CreatePDFTable(new float[] { 2f, 2f, 2f, 2f, 2f });
            t1.AddCell(pdfGenerate.CreateCell2("开放厨卫、护壁瓷片", 1, 5));
            t1.AddCell(pdfGenerate.CreateCell2("厨卫间"));
            t1.AddCell(pdfGenerate.CreateCell2("元"));
            t1.AddCell(pdfGenerate.CreateCell2("窗洞、.."));
            t1.AddCell(pdfGenerate.CreateCell2("米"));
            t1.AddCell(pdfGenerate.CreateCell2("元"));
            pdfGenerate.AddToCell2(t1, 1, 5);

            t1 = pdfGenerate.CreatePDFTable(new float[] { 2f, 2f, 2f, 2f, 2f });
            t1.AddCell(pdfGenerate.CreateCell2("完成项目指标", 1, 5));
            t1.AddCell(pdfGenerate.CreateCell2("贴锦砖"));
            t1.AddCell(pdfGenerate.CreateCell2("平方米"));
            t1.AddCell(pdfGenerate.CreateCell2("元。"));
            t1.AddCell(pdfGenerate.CreateCell2("天数总计"));
            t1.AddCell(pdfGenerate.CreateCell2("天"));
            pdfGenerate.AddToCell2(t1, 1, 5);
            // As in the first form, the two full-width cells stack as a heading and a note inside
            // a two-column nested table.
            t1 = pdfGenerate.CreatePDFTable(new float[] { 2f, 2f });
            t1.AddCell(pdfGenerate.CreateCell2("广州市室内装饰行业家装项目收费指导价（2015 修订）。", 1, 2));
            t1.AddCell(pdfGenerate.CreateCell2("（注：预算总额按封顶价 元/平方米总建筑面积；预算总额已包含　改造、厨房改造、"
               + "卫生间改造、阳台改造、清理渣土的费用；表中涉及的工程量均为估计量工程量结算以实际施工情况确定)", 1, 2));

            pdfGenerate.AddToCell2(t1, 1, 2);
            
            // These helpers append after the header band in this order, and the table is added to
            // the section only once all three have run.
            Write_JZYS_zhongyaogongzuo_2015(pdfGenerate, globalCache);
            Write_JZYSCailiao_2015(pdfGenerate, globalCache);
            Write_JZYSYanshou_2015(pdfGenerate, globalCache);

            pdfGenerate.AddInSection(table, chapter);
            pdfGenerate.NewSectionPage(chapter);


        }
        /// <summary>
        /// Same twelve elements and the same three attributes as the first form's matching helper,
        /// including the early return before any cell and the span of 2 on index 11.
        /// </summary>
        private static void Write_JZYS_zhongyaogongzuo_2015(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            XmlNode xmlnode = globalCache.doc_temp.SelectSingleNode("/model/tables/JZJ_wujin_zonghe");
            if (xmlnode == null)
            {
                return;
            }

            string strIds = "JZJ_f4588772_c870_46d5_9b2f_f19374bcc1c5,JZJ_e592b043_fee4_4228_9667_ebe9fca73973,JZJ_de9ae15f_0e01_4b12_9ac6_479b19ab2209,JZJ_1d4add8a_da4a_42df_86ae_e40d69793adc,JZJ_4f751c55_fc4e_4e19_8f35_3c09edf47243,JZJ_f32557f0_88f6_4800_ae47_1166dc990d83,JZJ_14725356_370c_4e78_8a69_9407f44dddd4,JZJ_29e6794a_5d83_47ea_801b_f60bf624ff00,JZJ_74e2ef69_f286_41a5_abf8_edf2c37b5879,JZJ_d16bf7be_2380_4860_9074_4fa23ddd658d,JZJ_82295be4_a1c6_4d8e_be19_ef2b017920bb,JZJ_d2792115_f6ed_41be_9d15_238fa74da627";
            string[] ids = strIds.Split(',');
            pdfGenerate.AddToCell2("预算费用（元）", 1, 2);
            for (int i = 0; i < ids.Length; i++) 
            {
                XmlElement ele = (XmlElement)xmlnode.SelectSingleNode("lastrow/" + ids[i]);
                if (ele != null)
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("zde_new") == "" ? "0" : ele.GetAttribute("zde_new")), 1, i == 11 ? 2 : 1);
                else
                    pdfGenerate.AddToCell2_Right("", 1, i == 11 ? 2 : 1);
            }
            pdfGenerate.AddToCell2("客户预算工程量", 1, 2);
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement ele = (XmlElement)xmlnode.SelectSingleNode("lastrow/" + ids[i]);
                if (ele != null)
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("gcl") == "" ? "0" : ele.GetAttribute("gcl")), 1, i == 11 ? 2 : 1);
                else
                    pdfGenerate.AddToCell2_Right("", 1, i == 11 ? 2 : 1);
            }
            pdfGenerate.AddToCell2("单位预算工程量价", 1, 2);
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement ele = (XmlElement)xmlnode.SelectSingleNode("lastrow/" + ids[i]);
                if (ele != null)
                {
                    // In this third row, zde is printed as stored, without ConvertJE, after a
                    // blank is replaced with "0".
                    pdfGenerate.AddToCell2_Right(ele.GetAttribute("zde") == "" ? "0" : ele.GetAttribute("zde"), 1, i == 11 ? 2 : 1);
                }
                else
                {
                    pdfGenerate.AddToCell2_Right("", 1, i == 11 ? 2 : 1);
                }
            }
           
        }
        /// <summary>
        /// Writes labels, then dj, gcl and zde rows for the first fourteen names of the first
        /// form's twenty-name list. The labels are written before the null check, so they remain
        /// even if the table node is absent.
        /// </summary>
        private static void Write_JZYSCailiao_2015(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            pdfGenerate.AddToCell2("完成工作项目", 1, 2);
            pdfGenerate.AddToCell2("砖墙、加气混凝土隔墙体（砖尺寸：190mmX90mmX55mm）");
            pdfGenerate.AddToCell2("隔墙（非承重墙）（m）", 1, 2);
            pdfGenerate.AddToCell2("石膏板隔墙（m)");
            pdfGenerate.AddToCell2("铲除或拆除框架(m³)");
            pdfGenerate.AddToCell2("铲除或拆除框架(m)", 1, 2);
            pdfGenerate.AddToCell2("拆除墙体(包括空调板等)(m³）", 1, 2);
            pdfGenerate.AddToCell2("墙体凿除涂料、块料面(部分)（m²）", 1, 2);
            pdfGenerate.AddToCell2("墙体墙面找平水泥砂浆（m²）", 1, 2);
            
            // The order of these names fixes the column order for all three rows.
            string strIds = "JZJ_880cc235_b35e_47dd_813c_416960af848b,JZJ_ea1dc38a_0d24_4991_809c_eeb7041c90a0,JZJ_5fb8abe2_6d5b_4358_9d8b_d5b624943ddc,JZJ_d81c9d45_f6a5_4610_866f_ee3babd00f84,JZJ_75d742bf_8988_4415_bd74_2ad2123236ea,JZJ_9173f0f4_be80_4c35_9933_c16a39d27597,JZJ_dfc75aaa_07d5_4d42_9e73_d8bb2be3dc87,JZJ_07557028_c911_4040_8ae3_d81818dab11f,JZJ_e7890dd8_8395_4be8_a212_6cf81053c914,JZJ_849b3873_1db2_43e4_ba69_bb47a2a48e4a,JZJ_0abc5f26_3021_4204_ae11_80ff46b5b347,JZJ_ba18b57a_7aed_415d_98c3_d96998c48ec8,JZJ_f4b8d626_c3e3_4ee5_8c4c_a47fda0191ce,JZJ_182f53e2_be0b_4a9e_aade_0783a71ec5eb";
            string[] ids = strIds.Split(',');
            // The list is split before this check, but nothing uses it if the method returns here.
            XmlNode xmlnode = globalCache.doc_temp.SelectSingleNode("/model/tables/JZJ_wujin_zonghe");
            if (xmlnode == null)
            {
                return;
            }
            pdfGenerate.AddToCell2("单价", 1, 2);
            
            // Indices 1, 4, 5, 6 and 7 get a span of 2. For fourteen names that gives 9 × 1 + 5 ×
            // 2 = 19 units per row after the label, a different layout from the first form's 26.
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement ele = (XmlElement)xmlnode.SelectSingleNode("lastrow/" + ids[i]);
                // A blank dj becomes "0" before formatting; a missing element still emits an empty
                // cell with the same span so later columns do not shift.
                if (ele != null)
                {
                    pdfGenerate.AddToCell2_Right(
                        PDFGenerate.ConvertJE(ele.GetAttribute("dj") == "" ? "0" : ele.GetAttribute("dj")),
                        1,
                        i == 1 || i == 4 || i == 5 || i == 6 || i == 7 ? 2 : 1);
                }
                else
                {
                    pdfGenerate.AddToCell2_Right("",
                        1, 
                        i == 1 || i == 4 || i == 5 || i == 6 || i == 7 ? 2 : 1);
                }
            }
            // gcl row with the same span rule, so each quantity sits under the matching dj value.
            pdfGenerate.AddToCell2("客户预算工程量", 1, 2);
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement ele = (XmlElement)xmlnode.SelectSingleNode( "lastrow/" + ids[i]);
                if (ele != null)
                {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("gcl") == "" ? "0" : ele.GetAttribute("gcl")),
                        1,
                        i == 1 || i == 4 || i == 5 || i == 6 || i == 7 ? 2 : 1);
                }
                else
                {
                    pdfGenerate.AddToCell2_Right("",
                        1,
                        i == 1 || i == 4 || i == 5 || i == 6 || i == 7 ? 2 : 1);
                }
            }
            // zde row with the same list and span rule, formatted through ConvertJE.
            pdfGenerate.AddToCell2("单位预算工程量价", 1, 2);
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement ele = (XmlElement)xmlnode.SelectSingleNode("lastrow/" + ids[i]);
                if (ele != null)
                {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("zde") == "" ? "0" : ele.GetAttribute("zde")),
                        1, 
                        i == 1 || i == 4 || i == 5 || i == 6 || i == 7 ? 2 : 1);
                }
                else
                {
                    pdfGenerate.AddToCell2_Right("", 
                        1, 
                        i == 1 || i == 4 || i == 5 || i == 6 || i == 7 ? 2 : 1);
                }
            }
        }
        /// <summary>
        /// Mirrors the first form's matching helper but reads JZJ_zonghe, the same node that gates
        /// the entry point, and its second block uses its own list of fourteen names with every
        /// value passed through ConvertJE.
        /// </summary>
        private static void Write_JZYSYanshou_2015(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            pdfGenerate.AddToCell2("中档配置（电线面板开关为西门子或施耐德）", 6, 1);
            pdfGenerate.AddToCell2("按家装标准费用表", 1, 2);
            pdfGenerate.AddToCell2("铝合金窗（m²）");
            pdfGenerate.AddToCell2("钢制窗（m²）");
            pdfGenerate.AddToCell2("铝压条门无锁（樘）");
            pdfGenerate.AddToCell2("钢制防盗门（含门锁）（m²）");
            pdfGenerate.AddToCell2("钢制防盗门大门用锁（把）");
            pdfGenerate.AddToCell2("铝合金窗配件(m²）");
            pdfGenerate.AddToCell2("厚度为10mm清玻璃(m²）");
            pdfGenerate.AddToCell2("双绞线网络布线(点)");
            pdfGenerate.AddToCell2("铲除或拆除 砖石 混凝土(m³）");
            pdfGenerate.AddToCell2("垃圾清运(m³）");
            pdfGenerate.AddToCell2("钢制窗（含安装费）（m²）");
            pdfGenerate.AddToCell2("厚度为5mm清玻璃(m²）");
            pdfGenerate.AddToCell2("墙体墙面找平水泥砂浆（m³）");
            pdfGenerate.AddToCell2("市场合理价格的PVC踢脚线（8元/m）");
            string strIds = "JZJ_35985ffd_1131_4c4e_8e39_1761bea05baa,JZJ_c8412b6a_a48c_446c_b2c5_4a8317903ad0,JZJ_206be481_174b_4bac_b03a_f6b280a1fb17,JZJ_5d48318a_cd46_40fe_81cc_b8c0960ec3a1,JZJ_8c1afea7_5edb_49fd_8f93_eb9af78034cc";
            string[] ids = strIds.Split(',');
            // Because the entry point already returned when this node was absent, this check can
            // only trigger if the document changes between the two lookups.
            XmlNode xmlnode = globalCache.doc_temp.SelectSingleNode("/model/tables/JZJ_zonghe");
            if (xmlnode == null)
            {
                return;
            }
            
            // Five names with span 1 each, so this row uses 5 units after its 2-unit label.
            pdfGenerate.AddToCell2("dj", 1, 2);
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement ele = (XmlElement)xmlnode.SelectSingleNode("lastrow/" + ids[i]);
                if (ele != null)
                {
                    pdfGenerate.AddToCell2_Right(
                        PDFGenerate.ConvertJE(ele.GetAttribute("dj") == "" ? "0" : ele.GetAttribute("dj")),
                        1, 
                        1);
                }
                else
                {
                    pdfGenerate.AddToCell2_Right("",
                        1, 
                        1);
                }
            }
            
            // gcl row over the same five names, aligned with the dj row above.
            pdfGenerate.AddToCell2("gcl", 1, 2);
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement ele = (XmlElement)xmlnode.SelectSingleNode("lastrow/" + ids[i]);
                if (ele != null)
                {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("gcl") == "" ? "0" : ele.GetAttribute("gcl")), 
                        1,
                        1);
                }
                else
                {
                    pdfGenerate.AddToCell2_Right("", 
                        1,
                        1);
                }
            }

            // The second label block is written only when the table node exists; here the final
            // label, not the drilling label, carries the span of 2.
            pdfGenerate.AddToCell2("按家装标准费用表", 1, 2);
            pdfGenerate.AddToCell2("铝合金门(m²）");
            pdfGenerate.AddToCell2("60mm X 60mm 木龙骨木隔板(木作工程)(m²）");
            pdfGenerate.AddToCell2("墙体钻孔(个）");
            pdfGenerate.AddToCell2("标准墙砖（300mmX300mm）(块)");
            pdfGenerate.AddToCell2("标准地砖（300mmX300mm）(块)");
            pdfGenerate.AddToCell2("不少于2.25mm铁板敲实(m²）");
            pdfGenerate.AddToCell2("标准涂料");
            pdfGenerate.AddToCell2("市场合理价格的地板（15.95元/平方米）");
            pdfGenerate.AddToCell2("市场合理价格的石膏线（20.5元/米）");
            pdfGenerate.AddToCell2("开关插座标准品牌为西门子或施耐德");
            pdfGenerate.AddToCell2("防滑坡度的地台");
            pdfGenerate.AddToCell2("防滑坡度的地台铺（地贴）木方（m）", 1, 2);
            // The variables are reused for fourteen names; these differ from the first form's
            // second list, so the columns draw on different elements.
            strIds = "JZJ_488509c9_9676_4de8_9a68_328cbfacf229,JZJ_2da0d08c_5d4d_468d_8d61_1e8d4ecd9bbb,JZJ_67e4c0a6_95a0_4470_9575_9a2af6d0e033,JZJ_da7e32ee_5912_4b80_9631_4c06ed192358,JZJ_561a2c15_43c4_4aa5_a8f2_c2828fa56a25,JZJ_df8c8393_1f63_42c1_9a9a_1124c57c865e,JZJ_628a1c35_b8d2_49ec_80bb_86eb4e532077,JZJ_bc26750e_06dc_4a9a_9a2a_d60e4ab344d8,JZJ_f2ed31de_4e67_494b_8dfe_b2afee9269a1,JZJ_42ec9c29_d58a_45cf_a25c_a82221b36faa,JZJ_06c6ba4a_04b3_4ffb_a78c_9ac58df2ebf0,JZJ_ca24e2a2_4c06_4dba_b4a5_1c31e362ed03,JZJ_faa935da_2632_4f1b_963f_7626154cc71f,JZJ_82bdfb59_0bb6_4a42_ac2c_dctts88d2abf";
            ids = strIds.Split(',');
            
            pdfGenerate.AddToCell2("dj", 1, 2);
            // Index 11 gets span 2 and the rest get 1, so fourteen names use 13 × 1 + 2 = 15 units
            // after the label.
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement element = (XmlElement)xmlnode.SelectSingleNode("lastrow/" + ids[i]);
                if (element != null)
                {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("dj") == "" ? "0" : element.GetAttribute("dj")),
                        1,
                        i == 11 ? 2 : 1);
                }
                else
                {
                    pdfGenerate.AddToCell2_Right("", 1, i == 11 ? 2 : 1);
                }
            }
            // Unlike the first form, this gcl row also goes through ConvertJE; blanks still become
            // "0" and missing elements still become empty cells with the same span.
            pdfGenerate.AddToCell2("gcl", 1, 2);
            for (int i = 0; i < ids.Length; i++)
            {
                XmlElement element = (XmlElement)xmlnode.SelectSingleNode("lastrow/" + ids[i]);
                if (element != null)
                {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("gcl") == "" ? "0" : element.GetAttribute("gcl")),
                        1, i == 11 ? 2 : 1);
                }
                else
                {
                    pdfGenerate.AddToCell2_Right("",
                        1, i == 11 ? 2 : 1);
                }
            }
        }
    }
}
