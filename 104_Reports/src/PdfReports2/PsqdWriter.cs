/*
 * Produces the bill-of-quantities price summary: an eight-column table of Gclqd items whose Kglx
 * attribute is false, numbered in sequence and closed by the total of their Tbhj amounts.
 * WritePsqd first resets the static row counter and total. It then walks the Fb node tree through
 * WriteSectionItems, which recurses into Fbfx groups. Afterwards it scans every Gclqd in the
 * document and uses IsWrittenBySection to skip those the walk already printed. Both passes add to
 * the same static counter and total, so numbering carries across them and the total covers both.
 */
using System;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Xml;
using Newtonsoft.Json;

namespace PdfReports2
{
    public class PsqdWriter
    {
        /// <summary>
        /// Sum of the Tbhj values of every printed row, shared by both passes. Because it is
        /// static, it holds the previous report's value until WritePsqd resets it.
        /// </summary>
        public static decimal TotalAmount;

        /// <summary>
        /// Number given to the next printed row. The post-increment at each use means the first row
        /// shows 1 and the counter moves on to 2.
        /// </summary>
        public static int RowIndex = 1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9f);
            float[] widths = new float[]
            {
                1f,
                2f,
                3f,
                3f,
                1f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(8, widths);
            pdfPTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目编码");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("项目特征");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");
            // The six single header cells and this two-column nested table fill the eight columns.
            // The nested table's first cell spans both of its columns.
            widths = new float[]
            {
                2f,
                2f
            };
            PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(widths);
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("单价(元)", 1, 2));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("计价合价"));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2("投标报价"));
            pdfGenerate.AddToCell2(pdfPTable2, 1, 2);
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WritePsqd(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string Jsfs)
        {
            Section section = pdfGenerate.CreateSection("工程量清单报价汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单报价汇总表"), section);
            pdfGenerate.SetFont("宋体", 9f);
            Phrase element = pdfGenerate.CreatePhrase("工程名称：");
            Chunk element2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "金额单位：元");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(element, element2), section);
            PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);
            // Both resets must come before either pass. Without them, a second report would carry
            // on the numbering and sum from the previous one.
            PsqdWriter.TotalAmount = 0;
            PsqdWriter.RowIndex = 1;
            // This Fb node anchors the first pass and is also the node IsWrittenBySection compares
            // against. Both passes must therefore use this same reference.
            XmlNode xmlNode = globalCache.ReadNode_Temp("Root//Fb");
            PsqdWriter.WriteSectionItems(pdfGenerate, globalCache, xmlNode);
            // The second pass selects every Gclqd node in the document and skips those already
            // written under Fb, so each row is printed and summed once.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("Root//Gclqd");
            foreach (XmlNode xmlNode2 in xmlNodeList)
            {
                if (PsqdWriter.IsWrittenBySection(xmlNode2, xmlNode))
                {
                    continue;
                }
                XmlElement xmlElement = (XmlElement)xmlNode2;
                // Only a Kglx of false, in any letter case, is printed. A missing attribute reads
                // as an empty string, so that row is neither printed nor summed.
                if (xmlElement.GetAttribute("Kglx").ToLower() == "false")
                {
                    pdfGenerate.AddToCell2((PsqdWriter.RowIndex++).ToString());
                    // Rows outside the Fb tree take their code from Gcbh, while WriteSectionItems
                    // uses Fbbm.
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("Gcbh"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Gcmc"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Xmtz"), 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("Jldw"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Gcl")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Zhdj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Tbhj")), 1, 1);
                    // An empty Tbhj adds zero. Non-numeric text makes Convert.ToDecimal throw a
                    // FormatException.
                    PsqdWriter.TotalAmount += Convert.ToDecimal(xmlElement.GetAttribute("Tbhj") == "" ? "0" : xmlElement.GetAttribute("Tbhj"));
                }
            }
            // The label spans seven columns, so the total sits in the eighth, under the Tbhj
            // values.
            pdfGenerate.AddToCell2("合计", 1, 7);
            // AwayFromZero rounds midpoints up in magnitude. For example, rows of 1.005 and 2 sum
            // to 3.005, which prints from 3.01.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(PsqdWriter.TotalAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Climbs from the node's parent past any chain of Fbfx ancestors and checks whether the
        /// first non-Fbfx ancestor is sectionNode. This mirrors WriteSectionItems, which descends
        /// only through Fbfx children. For Fb/Fbfx/Fbfx/Gclqd the climb passes two Fbfx, reaches Fb
        /// and returns true. A Gclqd whose Fbfx chain sits under another node returns false and is
        /// left for the second pass.
        /// </summary>
        private static bool IsWrittenBySection(XmlNode node, XmlNode sectionNode)
        {
            XmlNode parent = node.ParentNode;
            while (parent != null && parent.LocalName == "Fbfx")
            {
                parent = parent.ParentNode;
            }
            return parent == sectionNode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteSectionItems(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlNode parentNode)
        {
            // Only direct children are examined, and children other than Fbfx and Gclqd are
            // ignored. Rows come out depth first in document order, so a group's items print where
            // the group sits.
            foreach (XmlNode xmlNode in parentNode.ChildNodes)
            {
                if (xmlNode.LocalName == "Fbfx")
                {
                    // Recursion covers Fbfx groups nested to any depth, and each level shares the
                    // static counter and total.
                    PsqdWriter.WriteSectionItems(pdfGenerate, globalCache, xmlNode);
                }
                else if (xmlNode.LocalName == "Gclqd")
                {
                    XmlElement xmlElement = (XmlElement)xmlNode;
                    if (xmlElement.GetAttribute("Kglx").ToLower() == "false")
                    {
                        pdfGenerate.AddToCell2((PsqdWriter.RowIndex++).ToString());
                        // This pass fills the code column from Fbbm rather than Gcbh.
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute("Fbbm"));
                        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Gcmc"), 1, 1);
                        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Xmtz"), 1, 1);
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute("Jldw"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Gcl")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Zhdj")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Tbhj")), 1, 1);
                        // Same empty-as-zero rule as the second pass, so both passes add to
                        // TotalAmount the same way.
                        PsqdWriter.TotalAmount += Convert.ToDecimal(xmlElement.GetAttribute("Tbhj") == "" ? "0" : xmlElement.GetAttribute("Tbhj"));
                    }
                }
            }
        }
    }
}
