// Own code of LorroLin written for the build: the members of the evaluation-method view (PBBF) that 030's (alreto) and
// 061's (lorvenia) views use. Written from those subclasses: the preliminary-review rows (dtcbps) shown
// one review type at a time through the radio list, the pass rates of each review read from PBBFSet, the
// scoring way (PFLX) and number of evaluators (PWS) shown per review, and the detail lists.
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using Alvorio.Controls.EpRadioButtonList;

namespace LorroLin.ViewZBFile
{
    public partial class PBBF
    {
        /// <summary>The area of the tender file (AreaName of XiangMuInfo).</summary>
        protected string DQInfo;
        /// <summary>Pass rates of the reviews, as PBBFSet gives them.</summary>
        protected string TechPassRate, TechAllPassRate, EconPassRate, EconAllPassRate, ZhPassRate, ZhAllPassRate, QTPassRate, QTAllPassRate;
        /// <summary>Preliminary-review rows (XH, LX the review type, PFDMC, PSBZ, NodeDetail).</summary>
        protected DataTable dtcbps;
        /// <summary>The preliminary-review types; the checked one filters dtcbps.</summary>
        protected EpRadioButtonList epRadioButtonList1 = new EpRadioButtonList { Name = "epRadioButtonList1", Dock = DockStyle.Top, Height = 28 };
        /// <summary>Caption and value of each review's pass rate (economic, technical, overall, other).</summary>
        protected Label lbljjb3 = new Label(), lbljjb31 = new Label(), lbljsb3 = new Label(), lbljsb31 = new Label(),
            lblzhb3 = new Label(), lblzhb31 = new Label(), lblqt3 = new Label(), lblqt31 = new Label();

        /// <summary>Puts the type list on the preliminary-review page; checking a type shows its rows.</summary>
        private void AddPSTypeList()
        {
            tabPage2.Controls.Add(epRadioButtonList1);
            epRadioButtonList1.ValueChanged -= EpRadioButtonList1_ValueChanged;
            epRadioButtonList1.ValueChanged += EpRadioButtonList1_ValueChanged;
        }

        private void EpRadioButtonList1_ValueChanged(object sender, EventArgs e)
        {
            if (dtcbps != null && !string.IsNullOrEmpty(epRadioButtonList1.Value))
            {
                dtcbps.DefaultView.RowFilter = "LX=" + epRadioButtonList1.Value;
            }
        }

        /// <summary>
        /// The name of review type LX: from Remark ("code:name;..."), else economic "1", technical "2",
        /// overall "3", other "9", else the code itself.
        /// </summary>
        protected virtual string GetRadioButton(string LX, string Remark)
        {
            foreach (string pair in (Remark ?? "").Split(';'))
            {
                string[] parts = pair.Split(':');
                if (parts.Length > 1 && parts[0].Trim() == LX)
                {
                    return parts[1].Trim();
                }
            }
            switch (LX)
            {
                case "1": return "经济标评审";
                case "2": return "技术标评审";
                case "3": return "综合标评审";
                case "9": return "其他评审";
                default: return LX;
            }
        }

        /// <summary>The scoring way of a review (PFLX "0" deduction, "1" scoring as 031 notes; "2" pass/fail, chosen).</summary>
        protected virtual string ChangePSJG(string PFLX)
        {
            switch (PFLX)
            {
                case "0": return "扣分制";
                case "1": return "打分制";
                case "2": return "合格制";
                default: return PFLX;
            }
        }

        /// <summary>How a review's results are summed up: over PWS evaluators ("" when the review has no way or count).</summary>
        protected virtual string ChangePSHZJG(string PFLX, string PWS)
        {
            if (string.IsNullOrEmpty(PFLX) || string.IsNullOrEmpty(PWS))
            {
                return "";
            }
            return "评委人数：" + PWS;
        }

        /// <summary>
        /// Shows review index's labels (1 economic, 2 technical, 3 overall, 4 other) only as far as the
        /// file fills them: the way, the evaluators and the pass rate.
        /// </summary>
        protected virtual void LblVisible(int index, string PFLX, string PWS)
        {
            Label way, sum, rateCaption, rate;
            string passRate, allPassRate;
            switch (index)
            {
                case 1: way = lbljjb11; sum = lbljjb21; rateCaption = lbljjb3; rate = lbljjb31; passRate = EconPassRate; allPassRate = EconAllPassRate; break;
                case 2: way = lbljsb11; sum = lbljsb21; rateCaption = lbljsb3; rate = lbljsb31; passRate = TechPassRate; allPassRate = TechAllPassRate; break;
                case 3: way = lblzhb11; sum = lblzhb21; rateCaption = lblzhb3; rate = lblzhb31; passRate = ZhPassRate; allPassRate = ZhAllPassRate; break;
                default: way = lblqt11; sum = lblqt21; rateCaption = lblqt3; rate = lblqt31; passRate = QTPassRate; allPassRate = QTAllPassRate; break;
            }
            way.Visible = !string.IsNullOrEmpty(PFLX);
            sum.Visible = way.Visible && !string.IsNullOrEmpty(PWS);
            bool hasRate = !string.IsNullOrEmpty(passRate) || !string.IsNullOrEmpty(allPassRate);
            rateCaption.Text = "通过率：";
            rate.Text = string.IsNullOrEmpty(allPassRate) ? passRate : passRate + " / " + allPassRate;
            rateCaption.Visible = rate.Visible = hasRate;
        }

        /// <summary>The scoring items at xpath, one row each: their attributes, xh2 (Xh as a number) and NodeDetail, in Xh order.</summary>
        protected virtual DataTable GetPBBFTable(XmlDocument doc, string xpath)
        {
            DataTable table = Items(doc, xpath);
            table.Columns.Add("xh2", typeof(double));
            table.Columns.Add("NodeDetail");
            XmlNodeList nodes = doc.SelectNodes(xpath);
            for (int i = 0; i < nodes.Count; i++)
            {
                double xh;
                double.TryParse(GetNodeAttribValue(nodes[i], "Xh", ""), out xh);
                table.Rows[i]["xh2"] = xh;
                table.Rows[i]["NodeDetail"] = nodes[i].OuterXml;
            }
            table.DefaultView.Sort = "xh2";
            return table;
        }
    }
}
