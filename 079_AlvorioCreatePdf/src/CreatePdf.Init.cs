/*
 * Turns configuration-driven report definitions into iTextSharp tables and prepares the fee
 * summary that a section row reports. SetQdFyhz works on a 分部工程小计 row. It reads rates from the
 * item pricing data of the row's last child and sums amounts over all children. It then writes
 * rate, amount and Bz into copies of the unit summary rows, and sets totals on the section row
 * itself. WriteReport_Infinite walks a DataConfig tree recursively. The top level fetches rows
 * from the unit project, while nested "grid" rows fetch their rows from the current row and write
 * into the same table.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic;
namespace Alvorio.CreatePdf
{
    public partial class CreatePdf : ICreatePdf, IInit
    {
        private DataCommon datacommon = new DataCommon();
        /// <summary>
        /// Maps a string key to a function that computes a float from a PositionInfo.
        /// </summary>
        private Dictionary<string, Func<PositionInfo, float>> dicPositionFuns = new Dictionary<string, Func<PositionInfo, float>>();


        public CreatePdf()
        {

        }


        /// <summary>
        /// A unit summary row as a row of its own, for a section or item to fill: its type, level,
        /// number parser and fields, copied.
        /// </summary>
        private static QingBiaoData SummaryRowCopy(QingBiaoData row)
        {
            return new QingBiaoData(row.DataType) { Level = row.Level, str2decimal = row.str2decimal, DicData = new Dictionary<string, string>(row.DicData) };
        }

        /// <summary>
        /// Does nothing unless the row is a 分部工程小计. Each child needs the DicData keys Zjf, Qfrgf,
        /// Qtclf, Qfjxf, Gcpwf, Zgjyjf, Ghjf, Zfgjj, Aqsczrx, Shbxf, Jafy_Sqzj and Fjs, because a
        /// missing key throws. Each of these values must be empty or parse with Convert.ToDecimal
        /// in the current culture. The section row needs "Bz" whenever it has summary rows.
        /// </summary>
        private void SetQdFyhz(Dwgc gc, QingBiaoData data)
        {
            // The section gets its own copies of the filtered ListDwhz rows, so the rates, totals and
            // Bz written below stay out of the unit summary and out of other sections' rows. They
            // are attached on the first call only (that call sets QdFl below); a repeat call fills
            // the same copies again.
            if (data.DataType == EnumDataType.分部工程小计)
            {
                if (!data.DicData.ContainsKey("QdFl"))
                    data.OtherChildren.AddRange(gc.ListDwhz.Where(o =>
            o.Fylb != "6" && o.Fylb != "7" && o.Fylb != "8" && o.Fylb != "2.3" && o.Fylb != "2.3.1")
                        .Select(SummaryRowCopy));

                // These hold rates (Fl) read from the last child's pricing breakdown. A fee code
                // that does not appear there leaves its rate at 0.
                decimal jf = 0;
                decimal rgf = 0;
                decimal qfrgf = 0;
                decimal clf = 0;
                decimal jxf = 0;
                decimal qfjxf = 0;
                decimal glf = 0;
                decimal lr = 0;
                decimal gf = 0;
                decimal gcpwf = 0;
                decimal zgjyjf = 0;
                decimal ghjf = 0;
                decimal zfgjj = 0;
                decimal aqsczrx = 0;
                decimal shbxf = 0;
                decimal jafy = 0;
                decimal xxse = 0;
                decimal fjs = 0;
                // These hold amounts summed over every child. The bzhj names pair with fee
                // categories as follows: 2 management, 3 profit, 4 Gf, 6 Jafy_Sqzj, 7 the sum of
                // those three, 8 Sj, 9 Fjs, 10 the children's Hj.
                decimal zjfhj = 0m, rgfhj = 0m, qfrgfhj = 0m, clfhj = 0m,
                     jxfhj = 0m, qfjxfhj = 0m, gcpwfhj = 0m, zgjyjfhj = 0m,
                     ghjfhj = 0m, zfgjjhj = 0m, aqsczrxhj = 0m, shbxfhj = 0m,
                     bzhj2 = 0m, bzhj3 = 0m, bzhj4 = 0m,
                     bzhj6 = 0m, bzhj7 = 0m, bzhj8 = 0m,
                     bzhj9 = 0m, bzhj10 = 0m;
                // The counter is 1-based, so index equals Children.Count only on the last child.
                // If there are no children, every rate and total stays 0.
                int index = 1;
                foreach (var de in data.Children)
                {
                    if (index == data.Children.Count)
                    {
                        // If several ListJjcx entries share the child's JjcxId, or one Fydm
                        // appears more than once, the last rate read wins. Fydm is compared in
                        // lower case, so "ZJF" and "zjf" both set jf, and codes not listed are
                        // ignored. Each rcj must carry a "Fydm" entry.
                        foreach (var rcjfb in gc.ListJjcx.Where(o => o.JjcxId == de.JjcxId))
                        {
                            foreach (var rcj in rcjfb.Children)
                            {
                                switch (rcj.DicData["Fydm"].ToLower())
                                {
                                    case "zjf":
                                        jf = rcj.Fl;
                                        break;
                                    case "rgf":
                                        rgf = rcj.Fl;
                                        break;
                                    case "qfrgf":
                                        qfrgf = rcj.Fl;
                                        break;
                                    case "clf":
                                        clf = rcj.Fl;
                                        break;
                                    case "jxf":
                                        jxf = rcj.Fl;
                                        break;
                                    case "qfjxf":
                                        qfjxf = rcj.Fl;
                                        break;
                                    case "glf":
                                        glf = rcj.Fl;
                                        break;
                                    case "lr":
                                        lr = rcj.Fl;
                                        break;
                                    case "gf":
                                        gf = rcj.Fl;
                                        break;
                                    case "gcpwf":
                                        gcpwf = rcj.Fl;
                                        break;
                                    case "zgjyjf":
                                        zgjyjf = rcj.Fl;
                                        break;
                                    case "ghjf":
                                        ghjf = rcj.Fl;
                                        break;
                                    case "zfgjj":
                                        zfgjj = rcj.Fl;
                                        break;
                                    case "aqsczrx":
                                        aqsczrx = rcj.Fl;
                                        break;
                                    case "shbxf":
                                        shbxf = rcj.Fl;
                                        break;
                                    case "jafy":
                                        jafy = rcj.Fl;
                                        break;
                                    case "xxse":
                                        xxse = rcj.Fl;
                                        break;
                                    case "fjs":
                                        fjs = rcj.Fl;
                                        break;

                                }
                            }
                        }

                    }


                    // Each child adds its value times Sl, and the product passes through Round2
                    // before it is added. The total is therefore the sum of per-child results, not
                    // a rounding of the raw sum. An empty string counts as 0. For example, Zjf
                    // "10" with Sl 3 adds Round2(30).
                    zjfhj += ((de.DicData["Zjf"] == "" ? 0 : Convert.ToDecimal(de.DicData["Zjf"])) * de.Sl).Round2();
                    rgfhj += (de.Rgf * de.Sl).Round2();
                    qfrgfhj += ((de.DicData["Qfrgf"] == "" ? 0 : Convert.ToDecimal(de.DicData["Qfrgf"])) * de.Sl).Round2();
                    // The material amount combines Fcf, Qtclf, Zcf and Sbf before multiplying by
                    // Sl.
                    clfhj += ((de.Fcf + (de.DicData["Qtclf"] == "" ? 0 : Convert.ToDecimal(de.DicData["Qtclf"])) + de.Zcf + de.Sbf) * de.Sl).Round2();
                    jxfhj += (de.Jxf * de.Sl).Round2();
                    qfjxfhj += ((de.DicData["Qfjxf"] == "" ? 0 : Convert.ToDecimal(de.DicData["Qfjxf"])) * de.Sl).Round2();
                    // bzhj7 rounds the combined Glf+Lr+Gf per child, so it can differ from
                    // bzhj2+bzhj3+bzhj4, which round each fee separately.
                    bzhj7 += ((de.Glf + de.Lr + de.Gf) * de.Sl).Round2();
                    bzhj2 += (de.Glf * de.Sl).Round2();
                    bzhj3 += (de.Lr * de.Sl).Round2();
                    bzhj4 += (de.Gf * de.Sl).Round2();
                    gcpwfhj += ((de.DicData["Gcpwf"] == "" ? 0 : Convert.ToDecimal(de.DicData["Gcpwf"])) * de.Sl).Round2();
                    zgjyjfhj += ((de.DicData["Zgjyjf"] == "" ? 0 : Convert.ToDecimal(de.DicData["Zgjyjf"])) * de.Sl).Round2();
                    ghjfhj += ((de.DicData["Ghjf"] == "" ? 0 : Convert.ToDecimal(de.DicData["Ghjf"])) * de.Sl).Round2();
                    zfgjjhj += ((de.DicData["Zfgjj"] == "" ? 0 : Convert.ToDecimal(de.DicData["Zfgjj"])) * de.Sl).Round2();
                    aqsczrxhj += ((de.DicData["Aqsczrx"] == "" ? 0 : Convert.ToDecimal(de.DicData["Aqsczrx"])) * de.Sl).Round2();
                    shbxfhj += ((de.DicData["Shbxf"] == "" ? 0 : Convert.ToDecimal(de.DicData["Shbxf"])) * de.Sl).Round2();
                    bzhj6 += ((de.DicData["Jafy_Sqzj"] == "" ? 0 : Convert.ToDecimal(de.DicData["Jafy_Sqzj"])) * de.Sl).Round2();
                    bzhj8 += (de.Sj * de.Sl).Round2();
                    bzhj9 += ((de.DicData["Fjs"] == "" ? 0 : Convert.ToDecimal(de.DicData["Fjs"])) * de.Sl).Round2();
                    // Hj is added without multiplying by Sl. This total becomes the section's
                    // QdHj.
                    bzhj10 += (de.Hj).Round2();
                    index++;
                }


                // These collect the Mc of the summary rows with Fylb "3", "4" and "5". They are
                // joined into QdJsjc, and any that is absent leaves an empty part, giving "++"
                // when all three are missing.
                string str1 = "", str2 = "", str3 = "";

                foreach (QingBiaoData cur in data.OtherChildren)
                {
                    // This is read for every summary row, so a section with summary rows but no
                    // "Bz" key throws here.
                    string bz2 = data.DicData["Bz"];
                    // Each matched row gets its rate in Fl and its amount in Hj, so a repeat call
                    // refreshes both. Bz is added only when absent, so the first value is kept.
                    // Fylb "9" and any code not listed are left unchanged.
                    switch (cur.Fylb)
                    {
                        case "1":
                            cur.DicData["Fl"] = jf.ToString();
                            cur.DicData["Hj"] = zjfhj.ToString();
                            if (!cur.DicData.ContainsKey("Bz"))
                                cur.DicData.Add("Bz", bz2);
                            break;
                        case "1.1":
                            cur.DicData["Fl"] = rgf.ToString();
                            cur.DicData["Hj"] = rgfhj.ToString();
                            if (!cur.DicData.ContainsKey("Bz"))
                                cur.DicData.Add("Bz", bz2);
                            break;
                        case "1.1.1":
                            cur.DicData["Fl"] = qfrgf.ToString();
                            cur.DicData["Hj"] = qfrgfhj.ToString();
                            if (!cur.DicData.ContainsKey("Bz"))
                                cur.DicData.Add("Bz", bz2);
                            break;
                        case "1.2":
                            cur.DicData["Fl"] = clf.ToString();
                            cur.DicData["Hj"] = clfhj.ToString();
                            if (!cur.DicData.ContainsKey("Bz"))
                                cur.DicData.Add("Bz", bz2);
                            break;
                        case "1.3":
                            cur.DicData["Fl"] = jxf.ToString();
                            cur.DicData["Hj"] = jxfhj.ToString();
                            if (!cur.DicData.ContainsKey("Bz"))
                                cur.DicData.Add("Bz", bz2);
                            break;
                        case "1.3.1":
                            cur.DicData["Fl"] = qfjxf.ToString();
                            cur.DicData["Hj"] = qfjxfhj.ToString();
                            if (!cur.DicData.ContainsKey("Bz"))
                                cur.DicData.Add("Bz", bz2);
                            break;
                        case "2":
                            // The combined-fee row always shows rate 100 and a fixed basis text,
                            // and its amount is bzhj7.
                            cur.DicData["Fl"] = "100";
                            cur.DicData["Jsjc"] = "管理费+利润+规费";
                            cur.DicData["Hj"] = bzhj7.ToString();
                            if (!cur.DicData.ContainsKey("Bz"))
                                cur.DicData.Add("Bz", bz2);
                            break;
                        case "2.1":
                            cur.DicData["Fl"] = glf.ToString();
                            cur.DicData["Hj"] = bzhj2.ToString();
                            if (!cur.DicData.ContainsKey("Bz"))
                                cur.DicData.Add("Bz", bz2);
                            break;
                        case "2.2":
                            cur.DicData["Fl"] = lr.ToString();
                            cur.DicData["Hj"] = bzhj3.ToString();
                            if (!cur.DicData.ContainsKey("Bz"))
                                cur.DicData.Add("Bz", bz2);
                            break;
                        case "2.4":
                            cur.DicData["Fl"] = gf.ToString();
                            cur.DicData["Hj"] = bzhj4.ToString();
                            if (!cur.DicData.ContainsKey("Bz"))
                                cur.DicData.Add("Bz", bz2);
                            break;
                        case "2.4.1":
                            cur.DicData["Fl"] = gcpwf.ToString();
                            cur.DicData["Hj"] = gcpwfhj.ToString();
                            if (!cur.DicData.ContainsKey("Bz"))
                                cur.DicData.Add("Bz", bz2);
                            break;
                        case "2.4.2":
                            cur.DicData["Fl"] = zgjyjf.ToString();
                            cur.DicData["Hj"] = zgjyjfhj.ToString();
                            if (!cur.DicData.ContainsKey("Bz"))
                                cur.DicData.Add("Bz", bz2);
                            break;
                        case "2.4.3":
                            cur.DicData["Fl"] = ghjf.ToString();
                            cur.DicData["Hj"] = ghjfhj.ToString();
                            if (!cur.DicData.ContainsKey("Bz"))
                                cur.DicData.Add("Bz", bz2);
                            break;
                        case "2.4.4":
                            cur.DicData["Fl"] = zfgjj.ToString();
                            cur.DicData["Hj"] = zfgjjhj.ToString();
                            if (!cur.DicData.ContainsKey("Bz"))
                                cur.DicData.Add("Bz", bz2);
                            break;
                        case "2.4.5":
                            cur.DicData["Fl"] = aqsczrx.ToString();
                            cur.DicData["Hj"] = aqsczrxhj.ToString();
                            if (!cur.DicData.ContainsKey("Bz"))
                                cur.DicData.Add("Bz", bz2);
                            break;
                        case "2.4.6":
                            cur.DicData["Fl"] = shbxf.ToString();
                            cur.DicData["Hj"] = shbxfhj.ToString();
                            if (!cur.DicData.ContainsKey("Bz"))
                                cur.DicData.Add("Bz", bz2);
                            break;
                        case "3":
                            // Mc is kept before the values are written so that QdJsjc can name
                            // this row.
                            str1 = cur.Mc;
                            cur.DicData["Fl"] = jafy.ToString();
                            cur.DicData["Hj"] = bzhj6.ToString();
                            if (!cur.DicData.ContainsKey("Bz"))
                                cur.DicData.Add("Bz", bz2);
                            break;
                        case "4":
                            str2 = cur.Mc;
                            cur.DicData["Fl"] = xxse.ToString();
                            cur.DicData["Hj"] = bzhj8.ToString();
                            if (!cur.DicData.ContainsKey("Bz"))
                                cur.DicData.Add("Bz", bz2);
                            break;
                        case "5":
                            str3 = cur.Mc;
                            cur.DicData["Fl"] = fjs.ToString();
                            cur.DicData["Hj"] = bzhj9.ToString();
                            if (!cur.DicData.ContainsKey("Bz"))
                                cur.DicData.Add("Bz", bz2);
                            break;
                        case "9":
                            break;
                    }
                }
                // QdJsjc, QdHj and QdFl are added only when missing. On a repeat call they keep
                // their first values, while the summary copies above are refilled.
                if (!data.DicData.ContainsKey("QdJsjc"))
                {
                    data.DicData.Add("QdJsjc", str1 + "+" + str2 + "+" + str3);
                }
                if (!data.DicData.ContainsKey("QdHj"))
                {
                    data.DicData.Add("QdHj", bzhj10.ToString());
                }
                // QdFl is also the marker that stops the summary copies from being attached twice.
                if (!data.DicData.ContainsKey("QdFl"))
                {
                    data.DicData.Add("QdFl", "100");
                }

            }


        }

        /// <summary>
        /// Returns false as soon as a column binding or cell string yields null. Cells and tables
        /// written before that point stay as they are. At level 0, rows come from the unit project.
        /// At deeper levels they come from curdata, unless the config's DataContext is "gc". Nested
        /// calls add their cells to intable rather than to the section.
        /// </summary>
        private bool WriteReport_Infinite(Section section, PdfCommon pdfCommon, Dwgc gc, DataConfig cfg_xml, int level = 0, QingBiaoData curdata = null, PdfPTable intable = null)
        {

            int rowindex = 0;

            List<QingBiaoData> datalist = null;
            // Any config at level 0 uses gc as the data source, whatever its DataContext.
            if (level == 0)
                datalist = GetList(gc, cfg_xml.ItemSource, null);
            else
            {
                string v = null;

                if (cfg_xml.DicData.TryGetValue("DataContext", out v) && v == "gc")
                {
                    datalist = GetList(gc, cfg_xml.ItemSource, null);
                }
                else
                {
                    datalist = GetList(curdata, cfg_xml.ItemSource, gc);
                }
            }
            bool hasheader = false;
            PdfPTable table = intable;
            foreach (QingBiaoData dr in datalist)
            {
                // A simple config at level 0 builds one table, or reuses the one passed in, for
                // every row and adds it once after the loop. A non-simple config at level 0 builds
                // and adds a new table per row. At deeper levels the caller's table is used as is.
                if (cfg_xml.isSimple)
                {
                    if (level == 0 && table == null)
                        table = GetTable(pdfCommon, cfg_xml, false);
                }
                else
                {
                    if (level == 0)
                        table = GetTable(pdfCommon, cfg_xml, false);
                }

                // The header is written once per call, on the first row. A nested grid therefore
                // puts its header into the parent's table just before its first data cells.
                if (!hasheader)
                {
                    CreateHeaderNew(pdfCommon, cfg_xml, table);
                    hasheader = true;
                }
                // Sub-table columns and columns without a "Data" binding are left out, and each
                // remaining column adds one cell per row.
                foreach (DataConfig column in cfg_xml.Columns.Where(s => !s.isSubTable && s.DicData.ContainsKey("Data")).ToList())//子列表不能在这里加入
                {
                    string str = GetBindStr(dr, column); ;
                    if (str == null)
                        return false;

                    pdfCommon.AddToCell(table, str, 1, column.ColSpan, column.hAlign, column.vAlign, column.AutoFont, column.CellBorder);
                }

                foreach (DataConfig dc in cfg_xml.Rows)
                {

                    // rowindex starts at 0 in every call, and ResetAutoNumber may change it by
                    // reference for each row config before that config is written.
                    ResetAutoNumber(dc, "ResetAutoNumber", ref rowindex);
                    // A null isEnable means the row config always applies to the current data row.
                    if (dc.isEnable == null || dc.isEnable(dr))
                    {
                        // The recursion passes the current row as the new data context and
                        // level+1, so the nested call neither creates nor adds a table itself.
                        if (dc.DataType == "grid")
                            WriteReport_Infinite(section, pdfCommon, gc, dc, level + 1, dr, table);
                        else
                        {
                            string datastr = "";
                            string v = null;
                            // A row config can read from the unit project instead of the current
                            // row by setting DataContext to "gc".
                            if (dc.DicData.TryGetValue("DataContext", out v) && v == "gc")
                            {
                                datastr = GetDataString(gc, dc);
                            }
                            else
                            {
                                datastr = GetDataString(dr, dc);
                            }
                            if (datastr == null)
                                return false;
                            // Row and column spans are worked out from the data row and config
                            // together, so one config can span differently per row.
                            int rowspan = GetDataRowSpan(dr, dc);
                            int colspan = GetDataColSpan(dr, dc);
                            pdfCommon.AddToCell(table, datastr, rowspan, colspan, dc.hAlign, dc.vAlign, dc.AutoFont, dc.CellBorder);
                        }
                    }

                }
                // A non-simple table is complete after one data row, so it goes into the section
                // at once.
                if (level == 0 && !cfg_xml.isSimple)
                {
                    pdfCommon.AddInSection(table, section);
                }
            }

            if (level == 0 && table != null && cfg_xml.isSimple)
            {
                pdfCommon.AddInSection(table, section);
            }
            // When there are no data rows, a table holding only the header is still produced, and
            // at level 0 it is added to the section.
            if (!hasheader)
            {
                if (table == null)
                    table = GetTable(pdfCommon, cfg_xml, false);
                CreateHeaderNew(pdfCommon, cfg_xml, table);
                hasheader = true;
                if (level == 0)
                {
                    pdfCommon.AddInSection(table, section);
                }
            }
            return true;
        }

        /// <summary>
        /// Uses the same table choice as the row loop of WriteReport_Infinite: a simple config at
        /// level 0 creates a table only when none exists, and a non-simple config at level 0 always
        /// creates one.
        /// </summary>
        private void GetTableEx(DataConfig cfg_xml, PdfPTable table, PdfCommon pdfCommon, int level)
        {
            if (cfg_xml.isSimple)
            {
                if (level == 0 && table == null)
                    table = GetTable(pdfCommon, cfg_xml, false);
            }
            else
            {
                if (level == 0)
                    table = GetTable(pdfCommon, cfg_xml, false);
            }
        }
    }
}
