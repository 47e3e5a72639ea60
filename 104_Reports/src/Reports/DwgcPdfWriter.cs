/*
 * Builds one PDF section with a four-column table of sections (packages) and their budget and
 * control-price amounts, read from the XML held in globalCache.doc_temp. WriteDWGC writes the
 * heading and project line, gets the header row from writeDataTableTitle, then walks the DATA rows
 * and emits cells four at a time, so each row's cells must stay in column order. Level-20 rows are
 * followed by package sub-rows numbered through the shared static counter sub. Level-pn2 rows are
 * followed by fixed fee sub-rows. The level-10 row feeds the closing total row, and ReplaceXh
 * turns list markers into digits for sub-row numbers.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;

namespace Reports
{
    public class DwgcPdfWriter
    {
        /// <summary>
        /// Creates a table with four columns in width ratio 1:5:2:2 and writes the header cells.
        /// HeaderRows = 1 makes iTextSharp repeat the first row on each page the table spans. The
        /// cell calls pass no table, so the caller must add body cells in the same four-column
        /// order right after this returns.
        /// </summary>
        private static PdfPTable writeDataTableTitle(PDFGenerate pdfGenerate)
        {
            float[] array = new float[]
            {
                1f,
                5f,
                2f,
                2f
            };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(4, array);
            pdfPTable.HeaderRows = 1;
            pdfGenerate.SetFont("宋体", 9f);
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("标段（包）编号、名称");
            pdfGenerate.AddToCell2("预算金额");
            pdfGenerate.AddToCell2("招标（最高投标）控制价");
            return pdfPTable;
        }
        /// <summary>
        /// Sub-row counter for level-20 rows; WriteDWGC resets it to 1 on each call, and it is not
        /// reset between level-20 rows.
        /// </summary>
        public static int sub = 1;
        /// <summary>
        /// The table is filled first and only added to the section at the end, followed by a page
        /// break after the section.
        /// </summary>
        public static void WriteDWGC(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("修改后的标段（包）划分情况及投资估算（预算）金额", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "修改后的标段（包）划分情况及投资估算（预算）金额"), section);
            pdfGenerate.SetFont("宋体", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk elem = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "              招标项目编号：" + globalCache.strDwgcBH + "  ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, elem), section);
            PdfPTable table = writeDataTableTitle(pdfGenerate);
            // Only DATA elements directly under /DATA_ROOT/DATA_INFO are visited, in document
            // order, which is the order rows appear in the table.
            XmlNodeList xmlNodeList=globalCache.doc_temp.SelectNodes("/DATA_ROOT/DATA_INFO/DATA");
            // Because of this reset, numbering starts again at 1 on each call. Within one call it
            // runs on across rows: "(一)" with two packages gives 1.1 and 1.2, then "(二)" with one
            // package gives 2.3.
            DwgcPdfWriter.sub = 1;
            // Filled only from a level-10 row; if none exists, the total row shows an empty name
            // and zero amounts.
            string data_zdbh_zdmc = "";
            decimal data_yszj = 0;//预算总价
            decimal data_kzj = 0;//控制价
            foreach (XmlNode itemin in xmlNodeList)
            {
                XmlElement xmlElement = (XmlElement)itemin;

                // Every row other than level 10 yields exactly four cells: SER, name, budget and
                // control price.
                if (xmlElement.GetAttribute("DATA_CENGJI") != "10")
                {
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("SER"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("DATA_ZDBH_ZDMC"), 1, 1);
                    // Raw attribute text goes to ConvertJE unparsed here, unlike the totals, which
                    // are parsed to decimal first.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("DATA_YSZJ")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("DATA_KZJ")), 1, 1);
                    if (xmlElement.GetAttribute("DATA_CENGJI") == "20")
                    {
                        // The node fetched does not depend on the current row, so every level-20
                        // row lists the same PACKAGE children. Each child must be an element or
                        // the cast below throws.
                        XmlNode xmlNode = globalCache.ReadNode_Temp("PACKAGE");
                        foreach (XmlNode xmlNodebd in xmlNode.ChildNodes)
                        {
                            XmlElement xmlElementbd = (XmlElement)xmlNodebd;
                            if (xmlElement.GetAttribute("SER") == "")
                            {
                                pdfGenerate.AddToCell2("");
                            }
                            else
                            {
                                // Empty SER leaves the number cell blank and does not advance sub.
                                // Otherwise, for example, SER "(一)" with sub at 3 gives "1.3".
                                pdfGenerate.AddToCell2(ReplaceXh(xmlElement.GetAttribute("SER"))+"."+sub++);
                            }
                            pdfGenerate.AddToCell2_Left("  " + xmlElementbd.GetAttribute("PACKAGE_ZDMC"), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElementbd.GetAttribute("PACKAGE_YSZJ")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElementbd.GetAttribute("PACKAGE_KZJ")), 1, 1);

                        }
                    }
                    else if (xmlElement.GetAttribute("DATA_CENGJI") == "pn2")
                    {
                        // The first pn2 element anywhere in doc_temp is used; if pn2 is missing,
                        // xmlNode is null and the loop throws.
                        XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("//pn2");
                        foreach (XmlNode xmlNodebd in xmlNode.ChildNodes)
                        {
                            XmlElement xmlElementbd = (XmlElement)xmlNodebd;
                            // Each recognised child type gets a fixed suffix (.1, .2, .5, .6)
                            // instead of using sub, and the control-price cell is left blank.
                            // Children with other names add no row.
                            if (xmlElementbd.LocalName == "LEVEL_1")
                            {
                                if (xmlElement.GetAttribute("SER") == "")
                                {
                                    pdfGenerate.AddToCell2("");
                                }
                                else
                                {
                                    pdfGenerate.AddToCell2(ReplaceXh(xmlElement.GetAttribute("SER")) + ".1");
                                }
                                pdfGenerate.AddToCell2_Left("  " + "其他", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElementbd.GetAttribute("PACKAGE_YSZJ")), 1, 1);
                                pdfGenerate.AddToCell2("");
                            }
                            else if (xmlElementbd.LocalName == "JZGCFJSZC")
                            {
                                // Sums PACKAGE_YSZJ over all children of every ZJGCFJSZC child,
                                // counting an empty value as 0. For example, "1.005" and "" give
                                // 1.005.
                                decimal dd = 0;
                                foreach (XmlNode xmlElemengg in xmlElementbd.ChildNodes)
                                {
                                    XmlElement xmlElementbd2 = (XmlElement)xmlElemengg;
                                    if (xmlElementbd2.LocalName == "ZJGCFJSZC")
                                    {
                                        foreach (XmlNode xmlElemen in xmlElementbd2.ChildNodes)
                                        {
                                            XmlElement xmlElementbd3 = (XmlElement)xmlElemen;
                                            // Convert.ToDecimal uses the current culture and
                                            // throws FormatException on text that is not a number.
                                            dd += Convert.ToDecimal(xmlElementbd3.GetAttribute("PACKAGE_YSZJ") == "" ? "0" : xmlElementbd3.GetAttribute("PACKAGE_YSZJ"));
                                        }
                                    }
                                }
                                if (xmlElement.GetAttribute("SER") == "")
                                {
                                    pdfGenerate.AddToCell2("");
                                }
                                else
                                {
                                    pdfGenerate.AddToCell2(ReplaceXh(xmlElement.GetAttribute("SER")) + ".2");
                                }
                                pdfGenerate.AddToCell2_Left("  " + "安全生产费", 1, 1);
                                // AwayFromZero rounds 1.005 to 1.01, where the default banker's
                                // rounding would give 1.00.
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dd, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                pdfGenerate.AddToCell2("");
                            }
                            else if (xmlElementbd.LocalName == "YBJ")
                            {
                                if (xmlElement.GetAttribute("SER") == "")
                                {
                                    pdfGenerate.AddToCell2("");
                                }
                                else
                                {
                                    // The .5 and .6 suffixes are fixed labels, so a row may jump
                                    // from .2 to .5.
                                    pdfGenerate.AddToCell2(ReplaceXh(xmlElement.GetAttribute("SER")) + ".5");
                                }
                                pdfGenerate.AddToCell2_Left("  " + "预备金", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElementbd.GetAttribute("PACKAGE_YSZJ")), 1, 1);
                                pdfGenerate.AddToCell2("");
                            }
                            else if (xmlElementbd.LocalName == "SJ")
                            {
                                if (xmlElement.GetAttribute("SER") == "")
                                {
                                    pdfGenerate.AddToCell2("");
                                }
                                else
                                {
                                    pdfGenerate.AddToCell2(ReplaceXh(xmlElement.GetAttribute("SER")) + ".6");
                                }
                                pdfGenerate.AddToCell2_Left("  " + "设计费", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElementbd.GetAttribute("PACKAGE_YSZJ")), 1, 1);
                                pdfGenerate.AddToCell2("");
                            }
                        }
                    }
                }

                // Checked separately from the branch above, so a level-10 row only sets the totals
                // and adds no cells. If there are several level-10 rows, the last one wins.
                if (xmlElement.GetAttribute("DATA_CENGJI") == "10")
                {
                    data_zdbh_zdmc = xmlElement.GetAttribute("DATA_ZDBH_ZDMC");
                    // An empty attribute is turned into "0" before conversion; a missing attribute
                    // also gives "" from GetAttribute.
                    data_yszj = Convert.ToDecimal(xmlElement.GetAttribute("DATA_YSZJ") == "" ? "0" : xmlElement.GetAttribute("DATA_YSZJ"));
                    data_kzj = Convert.ToDecimal(xmlElement.GetAttribute("DATA_KZJ") == "" ? "0" : xmlElement.GetAttribute("DATA_KZJ"));
                }
            }
            // The label cell gets arguments 1, 2 where other cells use 1, 1, and only two amount
            // cells follow it in this last row.
            pdfGenerate.AddToCell2("  合计" + data_zdbh_zdmc, 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(data_yszj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(data_kzj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // All cells were added before this call, so the table goes into the section complete.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
        /// <summary>
        /// 替换序号
        /// </summary>
        /// <param name="xh">要替换的序号</param>
        /// <returns></returns>
        public static string ReplaceXh(string xh)
        {
            // Checks run in a fixed order and the first match wins: half-width Chinese numerals,
            // then full-width, then (1)–(4). "(5)" or any other text comes back unchanged, giving
            // numbers such as "(5).1".
            if (xh.Contains("(一)"))
            {
                return "1";
            }
            else if (xh.Contains("(二)"))
            {
                return "2";
            }
            else if (xh.Contains("(三)"))
            {
                return "3";
            }
            else if (xh.Contains("（一）"))
            {
                return "1";
            }
            else if (xh.Contains("（二）"))
            {
                return "2";
            }
            else if (xh.Contains("（三）"))
            {
                return "3";
            }else if (xh.Contains("(1)"))
            {
                return "1";
            }else if(xh.Contains("(2)"))
            {
                return "2";
            }else if (xh.Contains("(3)"))
            {
                return "3";
            }else if (xh.Contains("(4)"))
            {
                return "4";
            }
            else
                return xh;

        }
    }

}
