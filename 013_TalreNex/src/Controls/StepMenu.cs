using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Entities;

namespace TalreNex.Controls
{
    /// <summary>
    /// Row of step buttons (written from its callers): RefreshStepPanel shows
    /// the steps; a click selects a step (SelStepNum = its display type, SelNaviGroup = its group)
    /// and raises StepClick. The current step is drawn white on blue, done steps green, others grey.
    /// </summary>
    public class StepMenu : DSkinUserControl
    {
        public event EventHandler StepClick;

        /// <summary>Display type of the selected step.</summary>
        public string SelStepNum { get; set; }
        /// <summary>Inner tag of the selected step.</summary>
        public string SelStepInfo { get; set; }
        public int SelNaviGroup { get; set; }
        public List<StepInfo> Steps { get; set; }

        public void RefreshStepPanel(List<StepInfo> steps)
        {
            Steps = steps;
            DUIControls.Clear();
            if (steps == null) return;
            int x = 0;
            foreach (StepInfo step in steps)
            {
                DuiButton btn = new DuiButton { Text = step.NaviStepItemsName, Tag = step, Size = new Size(140, Math.Max(24, Height - 4)), Location = new Point(x, 2) };
                bool current = step.NaviStepDisplayType == SelStepNum;
                btn.BaseColor = current ? Color.FromArgb(46, 108, 249) : Color.Transparent;
                btn.ForeColor = current ? Color.White : step.NaviStepState == StepInfo.StepState.Finished || step.NaviStepState == StepInfo.StepState.Over ? Color.FromArgb(56, 173, 139) : Color.FromArgb(117, 141, 172);
                btn.MouseClick += Step_MouseClick;
                DUIControls.Add(btn);
                x += btn.Width + 4;
            }
            Invalidate();
        }

        /// <summary>Selects the step with display type <paramref name="selStepNum"/> as a click would.</summary>
        public void SelectStepItem(string selStepNum)
        {
            StepInfo step = Steps == null ? null : Steps.Find(s => s.NaviStepDisplayType == selStepNum);
            if (step != null) Select(step);
        }

        private void Step_MouseClick(object sender, DuiMouseEventArgs e)
        {
            Select((StepInfo)((DuiBaseControl)sender).Tag);
        }

        private void Select(StepInfo step)
        {
            SelStepNum = step.NaviStepDisplayType;
            int group;
            if (int.TryParse(step.NaviStepGroup, out group)) SelNaviGroup = group;
            StepClick?.Invoke(this, EventArgs.Empty);
            RefreshStepPanel(Steps);
        }
    }

    /// <summary>
    /// Progress window of long jobs (written from its callers): the caller sets
    /// Title, Msg, Percent, the steps (FinshState, an enum type whose values are the steps),
    /// CurrentStep and State, then calls Process to show them.
    /// </summary>
    public class ProcessState : DSkin.Forms.DSkinForm
    {
        private readonly DSkinLabel lblTitle = new DSkinLabel { Dock = DockStyle.Top, Height = 36, TextAlign = ContentAlignment.MiddleLeft };
        private readonly DSkinLabel lblSteps = new DSkinLabel { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        private readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Bottom, Height = 16 };
        private readonly DSkinLabel lblMsg = new DSkinLabel { Dock = DockStyle.Bottom, Height = 28, TextAlign = ContentAlignment.MiddleLeft };

        public ProcessState()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(480, 180);
            BackColor = Color.White;
            Padding = new Padding(12);
            Controls.Add(lblSteps);
            Controls.Add(lblMsg);
            Controls.Add(bar);
            Controls.Add(lblTitle);
        }

        public string Title { get; set; }
        public string Msg { get; set; }
        public int Percent { get; set; }
        /// <summary>Enum type whose values are the steps shown.</summary>
        public Type FinshState { get; set; }
        public int CurrentStep { get; set; }
        public bool State { get; set; }
        public string themeType { get; set; }

        /// <summary>Shows the current title, message, percentage and steps (done steps marked ✔, the current one ▶).</summary>
        public void Process()
        {
            lblTitle.Text = Title;
            lblMsg.Text = Msg;
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Percent));
            if (FinshState != null && FinshState.IsEnum)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (object v in Enum.GetValues(FinshState))
                {
                    int n = Convert.ToInt32(v);
                    sb.Append(n < CurrentStep ? "✔ " : n == CurrentStep ? "▶ " : "   ").Append(Enum.GetName(FinshState, v)).Append("    ");
                }
                lblSteps.Text = sb.ToString();
            }
            Refresh();
        }
    }
}
