/*
 * Dialog that lets the user pick where a bid deposit is paid, or how it is handled, from a fixed
 * list of regions and deposit options. On load the list is bound and its first entry selected. OK
 * copies the chosen code and display text into the public fields and closes the dialog with
 * DialogResult.OK for the caller to read.
 */
using TorveRex.Bizlogic.@global;
using AlvorioWinLib.Common;
using System;
using System.Data;
using System.Windows.Forms;

namespace TorveRex.UI.RaldaRio
{
    public partial class frmBZJArea : TorveRex.BaseForm
    {
        /// <summary>
        /// Receives the Value column of the chosen row, such as "RaldaRio" or "NoCharge". AreaName0
        /// receives the displayed text.
        /// </summary>
        public string AreaName = "";
        public string AreaName0 = "";
        public frmBZJArea()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rows appear in the combo in the order they are added here, so the 苏州 entry with value
        /// RaldaRio is first and becomes the default selection on load.
        /// </summary>
        private void BindArea()
        {

            DataTable dt = new DataTable();
            dt.Columns.Add("Text");
            dt.Columns.Add("Value");
            DataRow dnewrow1 = dt.NewRow();
            dnewrow1[0] = "苏州";
            dnewrow1[1] = "RaldaRio";
            dt.Rows.Add(dnewrow1);
            DataRow dnewrow = dt.NewRow();
            dnewrow[0] = "吴江";
            dnewrow[1] = "DQWuJiang";
            dt.Rows.Add(dnewrow);
            DataRow dnewrow10 = dt.NewRow();
            dnewrow10[0] = "常熟";
            dnewrow10[1] = "DQChangShu";
            dt.Rows.Add(dnewrow10);
            DataRow dnewrow9 = dt.NewRow();
            dnewrow9[0] = "昆山";
            dnewrow9[1] = "DQKunShan";
            dt.Rows.Add(dnewrow9);
            DataRow dnewrow8 = dt.NewRow();
            dnewrow8[0] = "太仓";
            dnewrow8[1] = "DQTaiCang";
            dt.Rows.Add(dnewrow8);
            DataRow dnewrow7 = dt.NewRow();
            dnewrow7[0] = "alreto";
            dnewrow7[1] = "DQSytaVik";
            dt.Rows.Add(dnewrow7);
            DataRow dnewrow5 = dt.NewRow();
            dnewrow5[0] = "盛泽";
            dnewrow5[1] = "DQShengZe";
            dt.Rows.Add(dnewrow5);
            DataRow dnewrow2 = dt.NewRow();
            dnewrow2[0] = "电子保函";
            dnewrow2[1] = "DZBH";            
            dt.Rows.Add(dnewrow2);
            DataRow dnewrow3 = dt.NewRow();
            dnewrow3[0] = "苏州电子保函";
            dnewrow3[1] = "SZDZBH";
            dt.Rows.Add(dnewrow3);
            DataRow dnewrow4 = dt.NewRow();
            dnewrow4[0] = "政策免收";
            dnewrow4[1] = "NoCharge";
            dt.Rows.Add(dnewrow4);
            DataRow dnewrow6 = dt.NewRow();
            dnewrow6[0] = "项目无需缴纳保证金";
            dnewrow6[1] = "FreeCharge";
            dt.Rows.Add(dnewrow6);
            DataRow dnewrow11 = dt.NewRow();
            dnewrow11[0] = "招标人指定专用账户";
            dnewrow11[1] = "ZhiDingZH";
            dt.Rows.Add(dnewrow11);
            DataRow dnewrow12 = dt.NewRow();
            dnewrow12[0] = "现场提交纸质保函";
            dnewrow12[1] = "SPGLOnSite";           
            dt.Rows.Add(dnewrow12);

            // DisplayMember and ValueMember are set before DataSource, so the combo binds straight
            // to the Text and Value columns.
            cboArea.DisplayMember = "Text";
            cboArea.ValueMember = "Value";
            cboArea.DataSource = dt;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Because the list is a DropDownList and load selects index 0, SelectedValue holds a
            // Value string here, e.g. "NoCharge" for 政策免收, while Text holds the displayed caption.
            AreaName = cboArea.SelectedValue.ToString();
            AreaName0 = cboArea.Text;
            // Setting DialogResult on a form shown with ShowDialog closes it and returns OK.
            // Closing it any other way returns a different result and leaves both fields empty.
            DialogResult = DialogResult.OK;
        }

        private void frmBZJArea_Load(object sender, EventArgs e)
        {
            BindArea();
            cboArea.SelectedIndex = 0;
        }
    }
}
