/*
 * Builds a PDF chapter that sums the fee items of a quote, read from XML, into fixed categories
 * and prints them as a four-column table. WriteDwhz reads every 报价列表/db_ys node from globalCache
 * and passes each one to LoadSummaryRows. That method maps the node's fee elements to rows tagged
 * with a category in yslyx and an amount string in ysjg. It also returns a per-node total through
 * its ref parameter. WriteDwhz adds the amounts into one running sum per category across all
 * nodes, then writes seventeen rows and places the table in the chapter.
 */
using System;
using System.Xml;
using System.Data;
using System.Data.SqlClient;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Data.SQLite;

namespace App.Pdf
{
    public class SummaryReportBuilder
    {
        /// <summary>
        /// Creates the table and writes its header row, and must run before any data cells are
        /// added. Cells go through pdfGenerate without naming the table, so the cell calls rely on
        /// pdfGenerate's current table being this one.
        /// </summary>
        static PdfPTable BuildTable(PDFGenerate pdfGenerate)
        {
            // Four relative widths, one per column, matching the column count passed below. The
            // first column gets 1/11 of the width and the fee-name and remark columns get 4/11
            // each.
            float[]  strCell= new float[]{1, 4,4,2};
            PdfPTable table = pdfGenerate.CreatePDFTable(4, strCell);
            // With HeaderRows set to 1, iTextSharp repeats the first row at the top of every page
            // the table spans.
            table.HeaderRows = 1;//第一行为固定行
            pdfGenerate.SetFont("STXINWEI", 9);
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("费用名称");
            pdfGenerate.AddToCell2("备注");
            pdfGenerate.AddToCell2("费用金额");
            return table;
        }
        /// <summary>
        /// Produces the unit summary chapter: a title, the project name, then a table with one row
        /// for each of the sixteen categories and a final total row. Every category row is printed
        /// even when its sum is zero.
        /// </summary>
        public static void WriteDwhz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {

            Chapter c = pdfGenerate.CreateChapter("单位汇总表");

            // SetFont changes the font for what is created after it, so each size change here must
            // come before the content it styles.
            pdfGenerate.SetFont("STXINWEI", 18, 1);//18号粗体
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "单位汇总表"), c);//段落
            pdfGenerate.SetFont("STXINWEI", 9);
            Phrase strA = pdfGenerate.CreatePhrase("项目名称：");
            Chunk strB = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(strA, strB), c);
            // Creating the table writes its 9-point header. The size-10 font set next applies only
            // to the data rows.
            PdfPTable area = BuildTable(pdfGenerate);
            pdfGenerate.SetFont("STXINWEI", 10);
            XmlNodeList db_ys = globalCache.ReadNodes("报价列表/db_ys");

            // This starting table is never read, because each loop pass replaces dt with the rows
            // of the current node.
            DataTable dt = new DataTable();
            // Each decimal holds one category's sum over all db_y nodes. Each category string
            // below adds into exactly one of these sums.
            decimal bzfy = 0.0M;
            decimal jlf = 0.0M;
            decimal tzsyf = 0.0M;
            decimal cjf = 0.0M;
            decimal bajndk = 0.0M;
            decimal xmgljcf = 0.0M;
            decimal ghsjf = 0.0M;
            decimal kcsjf = 0.0M;
            decimal sjf = 0.0M;
            decimal dtjcf = 0.0M;
            decimal dkdxhf = 0.0M;
            decimal jzrgf = 0.0M;
            decimal aqsgzyxteypjzf = 0.0M;
            decimal jlsddf = 0.0M;
            decimal yjgzrqyxxfy = 0.0M;
            decimal fwf = 0.0M;
            // hj is the grand total, but it is built only from the per-node totals LoadSummaryRows
            // returns, not from the category sums. For example, two nodes whose 设计费 values are 100
            // and 250 give hj = 350, whatever the other rows hold.
            decimal hj = 0.0M;
            foreach (XmlNode db_y in db_ys)
            {
                // Resetting to zero for each node matters: LoadSummaryRows changes this value only
                // when the node has a 设计费 element, so a node without one adds 0 to hj.
                decimal yhj_total = 0.0M;
                dt = LoadSummaryRows(db_y, ref yhj_total);
                foreach (DataRowView row in dt.DefaultView)
                {
                    decimal temp = 0.0M;
                    // If ysjg is empty or not a number in the current culture, TryParse sets temp
                    // to 0, so that row adds nothing.
                    Decimal.TryParse(row["ysjg"].ToString(), out temp);
                    // The yslyx strings must match the category names that LoadSummaryRows writes
                    // into column 0 exactly. A row whose category matches none of them is skipped
                    // silently.
                    if (row["yslyx"].ToString() == "编制费用")
                        bzfy += temp;
                    else if (row["yslyx"].ToString() == "建立费用")
                        jlf += temp;
                    else if (row["yslyx"].ToString() == "投资收益")
                        tzsyf += temp;
                    else if (row["yslyx"].ToString() == "初介费")
                        cjf += temp;
                    else if (row["yslyx"].ToString() == "备案拟登记")
                        bajndk += temp;
                    else if (row["yslyx"].ToString() == "项目管理咨询")
                        xmgljcf += temp;
                    else if (row["yslyx"].ToString() == "概算审计")
                        ghsjf += temp;
                    else if (row["yslyx"].ToString() == "分标费")
                        kcsjf += temp;
                    else if (row["yslyx"].ToString() == "结算审计")
                        sjf += temp;
                    else if (row["yslyx"].ToString() == "地图绘制")
                        dtjcf += temp;
                    else if (row["yslyx"].ToString() == "地块对象化")
                        dkdxhf += temp;
                    else if (row["yslyx"].ToString() == "监督费")
                        jzrgf += temp;
                    else if (row["yslyx"].ToString() == "代理服务费")
                        aqsgzyxteypjzf += temp;
                    else if (row["yslyx"].ToString() == "拍卖公告费")
                        jlsddf += temp;
                    else if (row["yslyx"].ToString() == "其他")
                        yjgzrqyxxfy += temp;
                    else if (row["yslyx"].ToString() == "服务费")
                        fwf += temp;
                }
                // This runs after the node's rows are read, so hj grows by one value per db_y
                // node.
                hj += yhj_total;
            }
            // Each row is four cells in column order: category, fixed fee name, empty remark, and
            // the amount formatted by ConvertJE from the decimal's string form. The fee-name text
            // is written here and not taken from the yy_ys column.
            pdfGenerate.AddToCell2("编制费用");
            pdfGenerate.AddToCell2_Left("外业费", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(bzfy.ToString()), 1, 1);

            pdfGenerate.AddToCell2("建立费用");
            pdfGenerate.AddToCell2_Left("内业费", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jlf.ToString()), 1, 1);


            pdfGenerate.AddToCell2("投资收益");
            pdfGenerate.AddToCell2_Left("咨询费", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tzsyf.ToString()), 1, 1);

            pdfGenerate.AddToCell2("初介费");
            pdfGenerate.AddToCell2_Left("运输费", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cjf.ToString()), 1, 1);

            pdfGenerate.AddToCell2("备案拟登记");
            pdfGenerate.AddToCell2_Left("交通费", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(bajndk.ToString()), 1, 1);

            pdfGenerate.AddToCell2("项目管理咨询");
            pdfGenerate.AddToCell2_Left("小计", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmgljcf.ToString()), 1, 1);


            pdfGenerate.AddToCell2("概算审计");
            pdfGenerate.AddToCell2_Left("概算审计费", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ghsjf.ToString()), 1, 1);

            pdfGenerate.AddToCell2("分标费");
            pdfGenerate.AddToCell2_Left("地籍调查费", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(kcsjf.ToString()), 1, 1);


            pdfGenerate.AddToCell2("结算审计");
            pdfGenerate.AddToCell2_Left("地籍测量费", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(sjf.ToString()), 1, 1);

            pdfGenerate.AddToCell2("地图绘制");
            pdfGenerate.AddToCell2_Left("权利审核和公告费", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dtjcf.ToString()), 1, 1);

            pdfGenerate.AddToCell2("地块对象化");
            pdfGenerate.AddToCell2_Left("野外踏勘费", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dkdxhf.ToString()), 1, 1);

            pdfGenerate.AddToCell2("监督费");
            pdfGenerate.AddToCell2_Left("建筑工程质量检测监督费", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jzrgf.ToString()), 1, 1);

            pdfGenerate.AddToCell2("代理服务费");
            pdfGenerate.AddToCell2_Left("安全生产责任制或特种设备聘请专家费", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(aqsgzyxteypjzf.ToString()), 1, 1);

            pdfGenerate.AddToCell2("拍卖公告费");
            pdfGenerate.AddToCell2_Left("交易大厅活动设备租赁服务费", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jlsddf.ToString()), 1, 1);

            pdfGenerate.AddToCell2("其他");
            pdfGenerate.AddToCell2_Left("印鉴、公示印鉴、鸣谢等相关费用", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(yjgzrqyxxfy.ToString()), 1, 1);

            pdfGenerate.AddToCell2("服务费");
            pdfGenerate.AddToCell2_Left("勘察设计费", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fwf.ToString()), 1, 1);

            // The total row leaves the first column empty and prints hj, which is not the sum of
            // the sixteen category amounts above.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("合计", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(hj.ToString()), 1, 1);

            // All rows have to be written before this point. The chapter is then passed to the
            // document only after the table is inside it.
            pdfGenerate.AddInSection(area, c);
            pdfGenerate.AddInChapter(c, true);

        }

        /// <summary>
        /// Turns one db_y node into rows with columns yslyx (category), yy_ys (fee name), bz
        /// (remark) and ysjg (amount). All columns are string-typed, since Columns.Add with only a
        /// name creates string columns. The node's 设计费 value is returned through hj, and that value
        /// replaces whatever the caller passed in.
        /// </summary>
        public static DataTable LoadSummaryRows(XmlNode node, ref decimal hj)
        {
            
            // First source: the l_bzfybd items under dx_bzfy. Each item is matched on its mc
            // attribute and carries its remark and amount in bz and e_yj.
            XmlNodeList list = node.SelectNodes("dx_bzfy/l_bzfybd");
            DataTable returnTable = new DataTable();
            returnTable.Columns.Add("yslyx");
            returnTable.Columns.Add("yy_ys");
            returnTable.Columns.Add("bz");
            returnTable.Columns.Add("ysjg");
            foreach (XmlNode item in list)
            {
                XmlElement element = (XmlElement)item;
                // A new row stays detached and is dropped unless one of the branches below adds
                // it, so an item with an unlisted mc produces no row.
                DataRow row = returnTable.NewRow();
                // 外业费 is tested separately from the chain that follows. Its name cannot equal any
                // later name, so each item still produces at most one row.
                if (element.GetAttribute("mc") == "外业费")
                {
                    row[0] = "编制费用";
                    row[1] = "外业费";
                    row[2] = element.GetAttribute("bz");
                    row[3] = element.GetAttribute("e_yj");
                    returnTable.Rows.Add(row);
                }
                if (element.GetAttribute("mc") == "内业费")
                {
                    row[0] = "建立费用";
                    row[1] = "内业费";
                    row[2] = element.GetAttribute("bz");
                    row[3] = element.GetAttribute("e_yj");
                    returnTable.Rows.Add(row);
                }
                else if (element.GetAttribute("mc") == "咨询费")
                {
                    row[0] = "投资收益";
                    row[1] = "咨询费";
                    row[2] = element.GetAttribute("bz");
                    row[3] = element.GetAttribute("e_yj");
                    returnTable.Rows.Add(row);
                }
                else if (element.GetAttribute("mc") == "运输费")
                {
                    row[0] = "初介费";
                    row[1] = "运输费";
                    row[2] = element.GetAttribute("bz");
                    row[3] = element.GetAttribute("e_yj");
                    returnTable.Rows.Add(row);
                }
                else if (element.GetAttribute("mc") == "概算审计费")
                {
                    row[0] = "概算审计";
                    row[1] = "概算审计费";
                    row[2] = element.GetAttribute("bz");
                    row[3] = element.GetAttribute("e_yj");
                    returnTable.Rows.Add(row);
                }
                else if (element.GetAttribute("mc") == "建筑工程质量检测监督费")
                {
                    row[0] = "监督费";
                    row[1] = "建筑工程质量检测监督费";
                    row[2] = element.GetAttribute("bz");
                    row[3] = element.GetAttribute("e_yj");
                    returnTable.Rows.Add(row);
                }
                else if (element.GetAttribute("mc") == "安全生产责任制或特种设备聘请专家费")
                {
                    row[0] = "代理服务费";
                    row[1] = "安全生产责任制或特种设备聘请专家费";
                    row[2] = element.GetAttribute("bz");
                    row[3] = element.GetAttribute("e_yj");
                    returnTable.Rows.Add(row);
                }
                else if (element.GetAttribute("mc") == "交易大厅活动设备租赁服务费")
                {
                    row[0] = "拍卖公告费";
                    row[1] = "交易大厅活动设备租赁服务费";
                    row[2] = element.GetAttribute("bz");
                    row[3] = element.GetAttribute("e_yj");
                    returnTable.Rows.Add(row);
                }
                else if (element.GetAttribute("mc") == "设计费")
                {
                    // 设计费 adds no row. Its amount goes straight into hj, so a later 设计费 item
                    // overwrites an earlier one, and a value that does not parse sets hj to 0.
                    decimal.TryParse(element.GetAttribute("e_yj"), out hj);
                }
                else if (element.GetAttribute("mc") == "印鉴、公示印鉴、鸣谢等相关费用")
                {
                    row[0] = "其他";
                    row[1] = "印鉴、公示印鉴、鸣谢等相关费用";
                    row[2] = element.GetAttribute("bz");
                    row[3] = element.GetAttribute("e_yj");
                    returnTable.Rows.Add(row);
                }
                else if (element.GetAttribute("mc") == "勘察设计费")
                {
                    row[0] = "服务费";
                    row[1] = "勘察设计费";
                    row[2] = element.GetAttribute("bz");
                    row[3] = element.GetAttribute("e_yj");
                    returnTable.Rows.Add(row);
                }
            }
            // Second source: the dx_bzfy elements themselves. Those with type 费用增减 each become one
            // 交通费 row with their raw e_yj. All others are summed into total.
            XmlNodeList bzfyhj = node.SelectNodes("dx_bzfy");
            decimal total = 0.0M;
            foreach (XmlNode item in bzfyhj)
            {
                XmlElement element = (XmlElement)item;
                if (element.GetAttribute("type") == "费用增减" )
                {
                    DataRow row = returnTable.NewRow();
                    row[0] = "备案拟登记";
                    row[1] = "交通费";
                    row[2] = "";                   
                    row[3] = element.GetAttribute("e_yj");
                    returnTable.Rows.Add(row);
                }
                else
                {
                    decimal temp = 0.0M;
                    // An e_yj that does not parse counts as 0 toward total.
                    decimal.TryParse(element.GetAttribute("e_yj"), out temp);
                    total += temp;
                }
            }
            // The 小计 row is added even when there are no dx_bzfy elements, with total 0. For
            // example, amounts 120 and 80 plus one 费用增减 element worth 30 give a 小计 of 200 and a
            // separate 交通费 row of 30.
            DataRow row1 = returnTable.NewRow();
            row1[0] = "项目管理咨询";
            row1[1] = "小计";
            row1[2] = "";
            // The decimal total is stored in a string column, so WriteDwhz parses it back with
            // TryParse like every other amount.
            row1[3] = total;
            returnTable.Rows.Add(row1);
            // Third source: the dx_ys elements, matched on their type attribute. Branch order
            // matters: any type containing "4" is taken first, and only an exact 地籍测量费 reaches the
            // second branch. The last two branches match by substring.
            XmlNodeList yys = node.SelectNodes("dx_ys");
            foreach (XmlNode item in yys)
            {
                XmlElement element = (XmlElement)item;
                DataRow row = returnTable.NewRow();
                if (element.GetAttribute("type").Contains("4"))
                {
                    row[0] = "分标费";
                    row[1] = "地籍调查费";
                    row[2] = "";
                    row[3] = element.GetAttribute("e_yj");
                    returnTable.Rows.Add(row);

                }
                else if (element.GetAttribute("type") == "地籍测量费")
                {
                    row[0] = "结算审计";
                    row[1] = "地籍测量费";
                    row[2] = "";
                    row[3] = element.GetAttribute("e_yj");
                    returnTable.Rows.Add(row);

                }
                else if (element.GetAttribute("type").Contains("权利审核和公告费"))
                {
                    row[0] = "地图绘制";
                    row[1] = "权利审核和公告费";
                    row[2] = "";
                    row[3] = element.GetAttribute("e_yj");
                    returnTable.Rows.Add(row);
                }
                else if (element.GetAttribute("type").Contains("野外踏勘费"))
                {
                    row[0] = "地块对象化";
                    row[1] = "野外踏勘费";
                    row[2] = "";
                    row[3] = element.GetAttribute("e_yj");
                    returnTable.Rows.Add(row);
                }
            }
            // Rows appear in source order: l_bzfybd items, then 交通费 rows, then the single 小计 row,
            // then dx_ys rows. WriteDwhz sums by category, so this order does not affect the
            // totals.
            return returnTable;
        }

    }
}
