// Written from its callers (OldQingDanPlug; 103's QBProgress): shows a run's
// progress on the host form's bar and labels, and switches the form when the run ends.
using System;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.Forms;

namespace Alvorio.QB.QingBiaoCommon
{
    public class FormControlShow
    {
        /// <summary>Sets the bar to percent (0-100) and the labels to the step text and "n%"; absent controls are skipped.</summary>
        public void SetProgressBar(DSkinProgressBar bar, DSkinLabel msgLb, DSkinLabel percentLb, int percent, string stepName)
        {
            percent = Math.Max(0, Math.Min(100, percent));
            if (bar != null) OnUI(bar, () => bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, percent)));
            if (msgLb != null) OnUI(msgLb, () => msgLb.Text = stepName);
            if (percentLb != null) OnUI(percentLb, () => percentLb.Text = percent + "%");
        }

        /// <summary>state 1: the run is over, the progress form closes with OK.</summary>
        public void SetFormShow(DSkinForm form, int state)
        {
            if (form == null || state != 1) return;
            OnUI(form, () => { form.DialogResult = DialogResult.OK; form.Close(); });
        }

        private static void OnUI(Control c, Action a)
        {
            if (c.IsHandleCreated && c.InvokeRequired) c.Invoke(a); else a();
        }
    }
}
