/*
 * Builds one PDF section that lists expert draws from a dictionary of XML rows. It writes a title,
 * the project number and name, and then a six-column table whose header comes from
 * CreateHeaderTable. Rows are filtered by attribute codes and numbered in the order the dictionary
 * yields its values. Cells are added through p rather than to the table directly, and fonts are
 * set on p before each group of cells, so the order of the SetFont, CreatePDFTable and AddToCell2
 * calls matters.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace DictionaryReportPages
{
    internal class DictionaryDrawingListPages
    {
        //(专家抽取)
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate p)
        {
            // Bold is set here for the header cells, and the caller resets the font to regular 9pt
            // afterwards so the data rows do not inherit bold.
            p.SetFont(FONT.SONG, 9f, iTextSharp.text.Font.BOLD);

            // There are six relative widths, one per header cell below, totalling 15 units, so
            // each data row must add exactly six cells.
            var ws = new float[]{ 2F, 4F, 3F, 2F, 2F, 2F };
            var table = p.CreatePDFTable(6, ws);
            p.AddToCell2("序号");
            p.AddToCell2("专家抽取方式");
            p.AddToCell2("专家抽取代码");
            p.AddToCell2("抽取时间");
            p.AddToCell2("专家人数");
            p.AddToCell2("放弃抽取专家人数");
            return table;
        }

        //(专家抽取)
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDictionaryDrawingList(PDFGenerate p, GlobalCache k, Dictionary<string, XmlNode> d)
        {
        	var section = p.CreateSection("专家抽取", 1, k.chap);
        	{
                p.SetFont(FONT.SONG, 18f, iTextSharp.text.Font.BOLD);
        		p.AddInSection(p.CreateParagraph(1, "专家抽取"), section);
                p.SetFont(FONT.SONG, 9f);
        		p.AddInSection(p.CreateParagraph(0, " "), section);		// add a empty row
        		p.AddInSection(p.CreateParagraph(0, "项目编号\t\t" + k.strDwgcBH), section);
        		p.AddInSection(p.CreateParagraph(0, "项目名称\t\t" + k.strDwgcMC), section);
        		p.AddInSection(p.CreateParagraph(0, " "), section);		// add a empty row
                var table = CreateHeaderTable(p);
                
                p.SetFont(FONT.SONG, 9f);
                // Serial numbers count only the rows that pass the filter, starting at 1 for this
                // section.
                int i = 1;
                foreach (var v in d.Values)
                {
                    var row = v as XmlElement;
                    // If the row has any DEFINE_ID child node, the Count == 0 test below excludes
                    // it.
                    var defineNodes = v.SelectNodes("DEFINE_ID");
                    // A row is listed only when RELATION_ID equals one code, SELECT_TYPE is none
                    // of three excluded codes, and no DEFINE_ID child exists. A missing attribute
                    // reads as an empty string, so such a row fails the RELATION_ID test.
                    if (row.GetAttribute("RELATION_ID") == "20029001" && row.GetAttribute("SELECT_TYPE") != "20044002" && row.GetAttribute("SELECT_TYPE") != "20044003" && row.GetAttribute("SELECT_TYPE") != "20044004" && defineNodes.Count == 0)
                    {
                        var type2 = row.GetAttribute("SELECT_TYPE_NAME");
                        p.AddToCell2((i++).ToString());
                        p.AddToCell2_Left(type2, 1, 1);
                        p.AddToCell2_Left(row.GetAttribute("SELECT_CODE"), 1, 1);
                        // For 船泊 rows, the time column shows today's date and the count is scaled
                        // down by 1000. Other rows show SELECT_TYPE and the raw SELECT_COUNT.
                        if (type2 == "船泊")
                        {
                            p.AddToCell2(DateTime.Now.ToString("yyyy-MM-dd"));
                            // An empty SELECT_COUNT becomes 0, while any other non-numeric text
                            // makes Convert.ToDecimal throw.
                            decimal countValue = Convert.ToDecimal(row.GetAttribute("SELECT_COUNT") == "" ? "0" : row.GetAttribute("SELECT_COUNT"));
                            // For example, a SELECT_COUNT of 12345 gives 12.345 and 2 gives 0.002.
                            // Rounding to three places, with midpoints away from zero, only
                            // changes inputs that have fractional parts.
                            p.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((countValue / 1000), 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        }
                        else
                        {
                            p.AddToCell2(row.GetAttribute("SELECT_TYPE"));
                            p.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("SELECT_COUNT")), 1, 1);
                        }
                        p.AddToCell2_Left(row.GetAttribute("ABANDON_COUNT"), 1, 1);
                    }
                }
                // The table is added after the loop so that the section receives it with all rows
                // filled.
                p.AddInSection(table, section);
                p.NewSectionPage(section);
           	}
        }
    }
}
