/*
 * Builds the committee sign-in section of a PDF report with iTextSharp. WriteJrg creates a section
 * under the cached chapter, writes a title and a unit line, then gets a seven-column table with a
 * header row from createPingBiaoMessageTable. It walks the HY_JRPBSJ elements of the cached XML
 * document and, for each, writes a parent row, one row per child element and a closing row
 * carrying its OTIME, summing OTIME into a total that goes in a last row. Cells are added through
 * pdfGenerate in sequence, so every row must supply exactly seven cells to stay aligned.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

using System.Windows.Forms;
using System.Data.SqlClient;
using iTextSharp.text.html;
using System.Runtime.CompilerServices;


using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;

namespace TB
{
    /// <summary>
    /// Holds only static methods and no fields; all state arrives through the PDFGenerate and
    /// GlobalCache arguments.
    /// </summary>
    public class tJRG_New_12
    {
        #region 评标基本信息 MJAZ
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable createPingBiaoMessageTable(PDFGenerate pdfGenerate)
        {
            #region 宋体
            pdfGenerate.SetFont("宋体", 9, 1);
            // Relative widths summing to 13, so the first column gets 1/13 of the table width and
            // the name column 3/13.
            float[] arrWidths = { 1, 3, 2, 1, 2, 2, 2 };
            PdfPTable pdfPTable_SafetyfiledApproval = pdfGenerate.CreatePDFTable(7, arrWidths);
            // One header row tells iTextSharp to repeat the label row on each page the table
            // spans.
            pdfPTable_SafetyfiledApproval.HeaderRows = 1;


            // Seven labels, one per width entry; every body row below must fill the columns in
            // this same order.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("评委姓名");
            pdfGenerate.AddToCell2("资格证书编码");
            pdfGenerate.AddToCell2("工作单位");
            pdfGenerate.AddToCell2("本次签到时间");
            pdfGenerate.AddToCell2("签到次序");
            pdfGenerate.AddToCell2("评委类型");
            #endregion

            return pdfPTable_SafetyfiledApproval;
        }
        #endregion


        #region 进入评标室 JRG
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteJrg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            #region 宋体
            // The section is created at level 1 under the cached chapter, so it is numbered within
            // that chapter.
            iTextSharp.text.Section section_pingbiaoMessage = pdfGenerate.CreateSection("评标委员会成员签到情况表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "评标委员会成员签到情况表"), section_pingbiaoMessage);
            pdfGenerate.SetFont("宋体", 9);
            Phrase pg_pingbiaoMessage = pdfGenerate.CreatePhrase("单位名称：");
            // Full-width spaces pad the gap between the unit name and number, and trail after the
            // number, all within one chunk.
            Chunk chunk_pingbiaoMessage = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "　　　　　　　　　　　　　　　　" + globalCache.strDwgcBH + "　　　　　");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pg_pingbiaoMessage, chunk_pingbiaoMessage), section_pingbiaoMessage);
            #region 3 进入评标室 宋体
            PdfPTable myTable_pingbiaoMessage = createPingBiaoMessageTable(pdfGenerate);
            // Resets to size 9 without the third argument used for the header, so body cells don't
            // keep the header's font setting.
            pdfGenerate.SetFont("宋体", 9);

            // Only direct children of root named HY_JRPBSJ are read; with none, the table holds
            // just the header and a total row of 0.
            XmlNodeList arrPingbiaoRoomUsers = globalCache.doc_temp.SelectNodes("/root/HY_JRPBSJ");
            // A decimal accumulator keeps sums such as 0.1 + 0.2 exact before the final rounding.
            decimal dResult = 0;
            for (int i = 0; i < arrPingbiaoRoomUsers.Count; i++)
            {
                XmlNode xn = arrPingbiaoRoomUsers[i];
                XmlElement xe = (XmlElement)xn;

                // GetAttribute returns an empty string for a missing attribute, so an element
                // without PWLX, or with a value other than 1, 2 or 0, adds no rows and nothing to
                // the total.
                if (xe.GetAttribute("PWLX").ToString() == "1")
                {
                    // Parent row: QDCX, UserName, then five blanks, giving the seven cells a row
                    // needs.
                    pdfGenerate.AddToCell2(xe.GetAttribute("QDCX"));

                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("UserName"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    // Each child node is cast to XmlElement, so children are expected to be
                    // elements; each child row has seven cells, with QDCX both first and last.
                    foreach (XmlNode node in xn.ChildNodes)
                    {
                        XmlElement xe2 = (XmlElement)node;

                        pdfGenerate.AddToCell2(xe2.GetAttribute("QDCX"));

                        pdfGenerate.AddToCell2_Left(xe2.GetAttribute("UserName"), 1, 1);
                        pdfGenerate.AddToCell2_Left(xe2.GetAttribute("TZRSFZ"), 1, 1);

                        pdfGenerate.AddToCell2(xe2.GetAttribute("GZDW"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("JRZQTime")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("BDQDSJ")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("QDCX")), 1, 1);
                    }

                    // Closing row with the label in the name column and OTIME in the last; a
                    // parent with two children therefore yields four rows, 28 cells.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("评标委员会组长");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("OTIME")), 1, 1);
                    // An empty OTIME counts as 0; non-numeric text makes Convert.ToDecimal throw
                    // and stops the report.
                    dResult += Convert.ToDecimal(xe.GetAttribute("OTIME") == "" ? "0" : xe.GetAttribute("OTIME"));
                }
                else if (xe.GetAttribute("PWLX").ToString() == "2")
                {
                    pdfGenerate.AddToCell2(xe.GetAttribute("QDCX"));
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("UserName").ToString(), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    foreach (XmlNode node in xn.ChildNodes)
                    {
                        XmlElement xe2 = (XmlElement)node;
                        pdfGenerate.AddToCell2(xe2.GetAttribute("QDCX"));


                        pdfGenerate.AddToCell2_Left(xe2.GetAttribute("UserName"), 1, 1);
                        pdfGenerate.AddToCell2_Left(xe2.GetAttribute("TZRSFZ"), 1, 1);
                        pdfGenerate.AddToCell2(xe2.GetAttribute("GZDW"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("JRZQTime")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("BDQDSJ")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("QDCX")), 1, 1);
                    }

                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("评标委员会组长");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("OTIME")), 1, 1);
                    dResult += Convert.ToDecimal(xe.GetAttribute("OTIME") == "" ? "0" : xe.GetAttribute("OTIME"));
                }
                else if (xe.GetAttribute("PWLX").ToString() == "0")
                {
                    pdfGenerate.AddToCell2(xe.GetAttribute("QDCX"));
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("UserName").ToString(), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    foreach (XmlNode node in xn.ChildNodes)
                    {
                        XmlElement xe2 = (XmlElement)node;
                        pdfGenerate.AddToCell2(xe2.GetAttribute("QDCX"));


                        pdfGenerate.AddToCell2_Left(xe2.GetAttribute("UserName"), 1, 1);
                        pdfGenerate.AddToCell2_Left(xe2.GetAttribute("TZRSFZ"), 1, 1);
                        pdfGenerate.AddToCell2(xe2.GetAttribute("GZDW"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("JRZQTime")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("BDQDSJ")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("QDCX")), 1, 1);
                    }

                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("评标委员会组长");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("OTIME")), 1, 1);
                    dResult += Convert.ToDecimal(xe.GetAttribute("OTIME") == "" ? "0" : xe.GetAttribute("OTIME"));
                }

            }
            
            // Total row after the loop, in the same two-label, four-blank shape as each closing
            // row.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("评标委员会成员人数");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The sum is rounded to two places with midpoint away from zero; OTIME values 1.005
            // and 2 sum to 3.005, which becomes 3.01.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dResult, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // The table joins the section only after all rows are written, and the new page
            // follows, so later content starts on a fresh page.
            pdfGenerate.AddInSection(myTable_pingbiaoMessage, section_pingbiaoMessage);
            pdfGenerate.NewSectionPage(section_pingbiaoMessage);
            #endregion
            #endregion
        }

        #endregion
    }
}
