/*
 * A date calculator form with two independent tools: the left half adds a positive whole number of
 * days to a plan start date and shows the finish date, and the right half subtracts two picked
 * dates and shows the day count. ShowLoad runs on Load. It sets the left panel to half the main
 * panel width and resets all three pickers to today with the time dropped. The SizeChanged handler
 * keeps the half-width split when the form is resized.
 */
using DSkin.Controls;
using TorveRex.UI;
using System;
using System.Windows.Forms;
using AlvorioWinLib.Common;

namespace TorveRex.Pro.ProForm
{
    public partial class frmCalulateDate : BaseForm
    {
        public frmCalulateDate()
        {
            InitializeComponent();
        }

        public override void ShowLoad()
        {
            pnlLContent.Width = Convert.ToInt32(mainPanel.Width * 0.5);
            PlanStratDate.selDate = (Convert.ToDateTime(DateTime.Now.ToShortDateString()));
            startDate.selDate = (Convert.ToDateTime(DateTime.Now.ToShortDateString()));
            endDate.selDate = (Convert.ToDateTime(DateTime.Now.ToShortDateString()));
        }
        private void frmCalulateDate_Load(object sender, EventArgs e)
        {
            ShowLoad();
        }

        private void mainPanel_SizeChanged(object sender, EventArgs e)
        {
            pnlLContent.Width = Convert.ToInt32(mainPanel.Width * 0.5);
        }

        private void frmCalulateDate_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private void btnCompletionTime_Click(object sender, EventArgs e)
        {
            // Checks run in this order: empty, more than four characters, not an int, not
            // positive. For example, "30" added to a start of 2021-03-10 gives 2021-04-09.
            if (string.IsNullOrEmpty(txtAllDuration.Text))
            {
                MsgBox.ShowInformation("请输入数字");
                return;
            }
            if (txtAllDuration.Text.Length > 4)
            {
                MsgBox.ShowInformation("请输入小于9999的数字");
                return;
            }
            int tempTime;
            DateTime tempDateTime;
            if (!int.TryParse(txtAllDuration.Text, out tempTime))
            {
                MsgBox.ShowInformation("请输入整数数字");
                return;
            }
            if (Convert.ToDouble(txtAllDuration.Text) <= 0)
            {
                MsgBox.ShowInformation("请输入整数数字");
                return;
            }
            tempDateTime = Convert.ToDateTime(PlanStratDate.selDate);
            txtCompletionTime.Text = tempDateTime.AddDays(Convert.ToDouble(txtAllDuration.Text)).ToString("yyyy-MM-dd");
        }

        private void btnDataSpan_Click(object sender, EventArgs e)
        {
            // The short-date string round trip drops the time part, so only whole days count. Both
            // selDate values must be set at this point.
            DateTime endTime = Convert.ToDateTime(endDate.selDate.Value.ToShortDateString());
            DateTime startTime = Convert.ToDateTime(startDate.selDate.Value.ToShortDateString());
            // Equal dates are also rejected, so the span shown is at least one day. For example,
            // 2021-03-01 to 2021-03-10 gives 9.
            if (endTime <= startTime)
            {
                MsgBox.ShowInformation("结束日期不能小于等于开始日期");
                return;
            }
            TimeSpan spendTime = endTime.Subtract(startTime);
            txtDataSpan.Text = "共计：" + Convert.ToString(spendTime.Days) + "天";
        }

    }

}
