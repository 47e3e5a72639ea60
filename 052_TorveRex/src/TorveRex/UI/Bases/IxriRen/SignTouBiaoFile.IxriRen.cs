// Members of the SignTouBiaoFile base (signing page) that 061's IxriRen.SignTouBiaoFile reaches, written from that caller.
using System;
using System.Data;
using System.Windows.Forms;
using TorveRex.Bizlogic.Component;
using TorveRex.Bizlogic.@global;

namespace TorveRex.UI.GenBiaoShu
{
    public partial class SignTouBiaoFile
    {
        /// <summary>A second, hidden pane in another PDF viewer (the area's InitExtFileShowCtl makes it).</summary>
        protected FileShowCtl basepdf2;
        /// <summary>The page's actions on the left (made by the first LeftFlowPanelAddControl).</summary>
        protected FlowLayoutPanel leftFlowPanel;

        /// <summary>Adds an action to the left panel: a button, or a link for ControlType.LabelLink.</summary>
        protected void LeftFlowPanelAddControl(string text, EventHandler click, TBContext.ControlType type = TBContext.ControlType.Button)
        {
            if (leftFlowPanel == null)
            {
                leftFlowPanel = new FlowLayoutPanel { Name = "leftFlowPanel", Dock = DockStyle.Left, AutoSize = true, FlowDirection = FlowDirection.TopDown };
                mainPanel.Controls.Add(leftFlowPanel);
            }
            Control c = type == TBContext.ControlType.LabelLink
                ? (Control)new LinkLabel { Text = text, AutoSize = true }
                : new Button { Text = text, AutoSize = true };
            c.Click += click;
            leftFlowPanel.Controls.Add(c);
        }

        /// <summary>Batch conversion: turns every node not yet made into its PDF, one by one.</summary>
        protected virtual void pConvert_Click(object sender, EventArgs e)
        {
            DataView dv = TBContext.ProjectFileInfo.GetListData(false);
            foreach (DataRowView row in dv)
            {
                if (row["DisplayType"].ToString() != "-1" && !TBContext.ProjectFileInfo.IsNodeComplete(row["RealName"].ToString(), row["FileCatalog"].ToString()))
                {
                    ConvertPDF(row["RealName"].ToString(), row["DisplayType"].ToString(), row["FileCatalog"].ToString());
                }
            }
            ShowGridData();
        }

        protected virtual void cvrtFrm_AfterSign(object sender, EventArgs e)
        {
            ShowGridData();
        }

        protected virtual void cvrtFrm_AfterDelSign(object sender, EventArgs e)
        {
            ShowGridData();
        }
    }
}
