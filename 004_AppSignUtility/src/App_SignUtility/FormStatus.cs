// Written from its callers (FormMain): the small progress window. FormMain starts
// ShowFormDialog(message) on a worker thread while it fetches seals or pushes hashes, and closes it by setting
// DialogResult.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App_SignUtility
{
    public class FormStatus : Form
    {
        public Label labelMsg;
        private Form ownerForm;

        public FormStatus(Form owner)
        {
            ownerForm = owner;
            labelMsg = new Label();
            labelMsg.Dock = DockStyle.Fill;
            labelMsg.TextAlign = ContentAlignment.MiddleCenter;
            labelMsg.ForeColor = Color.White;
            Controls.Add(labelMsg);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = Color.FromArgb(51, 51, 51);
            Size = new Size(240, 50);
        }

        /// <summary>在主窗体中央模态显示提示(msg 为 string)，直到 DialogResult 被设置</summary>
        public void ShowFormDialog(object msg)
        {
            try
            {
                labelMsg.Text = msg as string ?? "";
                if (ownerForm != null)
                {
                    Location = new Point(ownerForm.Location.X + ownerForm.Width / 2 - Width / 2, ownerForm.Location.Y + ownerForm.Height / 2 - Height / 2);
                }
                ShowDialog();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }
    }
}
