/*
 * Renders one PDF section listing qualifying div1 items from the cached XML as a seven-column
 * table. AddDrawingSection writes the title and project line, builds the header, resets the shared
 * row counter and looks up a start node. AddItemRows then walks that node, numbering rows through
 * the static index field. A missing start node ends the call before the table is added, and a
 * start node that fails the attribute check yields a header-only table.
 */
using System;
using System.Xml;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using System.Collections;
using System.Data.SQLite;
using System.Windows.Forms;

namespace PdfSectionReports
{
   internal  class SummaryReportSection
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(PDFGenerate o , ElvaLio.GlobalCache p)
        {
            o.SetFont(o.TianBaoSong, 9,Font.BOLD);
            float[] widths = new float[] { 1,6,2f,2f,2f,2f,2f };
            PdfPTable pTable = o.CreatePDFTable(7, widths);
            pTable.HeaderRows = 1;
            o.AddToCell2("序");
            o.AddToCell2("项目名称");
            o.AddToCell2("单位");
            o.AddToCell2("单价");
            o.AddToCell2("综合单价");
            o.AddToCell2("材料价");
            o.AddToCell2("确定合价");
            return pTable;
        }
        /// <summary>
        /// Next serial number, shared by every recursive AddItemRows call; reset to 1 at the start
        /// of each section.
        /// </summary>
        static int index = 1;
     
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddDrawingSection(PDFGenerate o , ElvaLio.GlobalCache p)
        {
            Section section = o.CreateSection("清单 分部分项工程量清单：一般土建工程(未计价表)", 1, p.chap);
            o.SetFont(o.TianBaoSong, 18,Font.BOLD);
            o.AddInSection(o.CreateParagraph(1, "清单 分部分项工程量清单：一般土建工程(未计价表)"), section);

            o.SetFont(o.TianBaoSong, 9);
            Phrase tPhrase = o.CreatePhrase("1.工程名称：");
            Chunk tChunk = o.CreateChunk(p.strDwgcMC + "  " + p.strDwgcBH + "  "); 
            o.AddInSection(o.AddChunk(tPhrase, tChunk), section);

            PdfPTable table = CreateHeaderTable(o , p);
            o.SetFont(o.TianBaoSong, 9);
            index = 1;
            // The start node and the attribute test below use keys resolved through the string
            // table.
            XmlNode nd = p.ReadNode_Temp(Resources.StringTable.hkmrKMsFhw(87364));
            if (nd == null)
                return;
            ArrayList mb = new ArrayList();
            XmlElement nd_Ele = (XmlElement)nd;
            if (nd_Ele.GetAttribute(Resources.StringTable.hkmrKMsFhw(4446)) == Resources.StringTable.hkmrKMsFhw(1882))
            {
                AddItemRows(o, p, mb, nd);
            }
            o.AddInSection(table, section);
            o.NewSectionPage(section);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void AddItemRows(PDFGenerate o, ElvaLio.GlobalCache p, ArrayList mb, XmlNode nd)
        {
            // Descends into xmxx children first, so rows from nested nodes print before this
            // node's own div1 rows. For a node with one xmxx child holding two matches and one
            // match of its own, the numbers run 1 and 2 for the child and 3 for the node.
            foreach (XmlNode nd_c in nd.SelectNodes("xmxx"))
            {
                AddItemRows(o, p, mb, nd_c);
            }

            // Only direct div1 children are checked; htLevel 1 with dwggState 2 makes a row.
            foreach (XmlNode nd_c in nd.SelectNodes("div1"))
            {
                XmlElement nd_c_Ele = (XmlElement)nd_c;
                if (nd_c_Ele.GetAttribute("htLevel") == "1" && nd_c_Ele.GetAttribute("dwggState") == "2")
                {

                    // Post-increment: the first row shows 1 and leaves index at 2.
                    o.AddToCell2((index++).ToString());
                    o.AddToCell2_Left(nd_c_Ele.GetAttribute("dwggmc"), 1, 1);
                    o.AddToCell2(nd_c_Ele.GetAttribute("dwggdw"));
                    decimal jttjs = Convert.ToDecimal(nd_c_Ele.GetAttribute("dwggdj") == "" ? "0" : nd_c_Ele.GetAttribute("dwggdj"));
                    // Seven cells per row: dwggdj fills both the unit price and composite price
                    // columns, dwggsbj the material price, and the confirmed total stays blank.
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(nd_c_Ele.GetAttribute("dwggdj")), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(nd_c_Ele.GetAttribute("dwggdj")), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(nd_c_Ele.GetAttribute("dwggsbj")), 1, 1);
                    o.AddToCell2_Left("", 1, 1);
                }
            }
        }
    }
}
