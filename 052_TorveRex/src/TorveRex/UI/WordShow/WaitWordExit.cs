// TorveRex.UI: WaitWordExit, the window the material forms show while the user
// edits a node's Word file (025 MeterialImport, 031, 061): it opens WordPath in its editor and closes
// once the editor has exited, so the caller then reads the saved file.
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TorveRex.UI.WordShow
{
    public class WaitWordExit : Form
    {
        private readonly Label lblTip = new Label { Dock = DockStyle.Fill, Text = "正在编辑文档，请保存并关闭文档后继续……", TextAlign = System.Drawing.ContentAlignment.MiddleCenter };

        /// <summary>The Word file edited.</summary>
        public string WordPath { get; set; }

        public WaitWordExit()
        {
            Text = "编辑文档";
            StartPosition = FormStartPosition.CenterScreen;
            Width = 360;
            Height = 120;
            Controls.Add(lblTip);
            Shown += (s, e) => Edit();
        }

        private async void Edit()
        {
            try
            {
                using (Process editor = Process.Start(new ProcessStartInfo(WordPath) { UseShellExecute = true }))
                {
                    if (editor != null)
                    {
                        await Task.Run(() => editor.WaitForExit());
                    }
                }
            }
            catch (Exception ex)
            {
                TorveRex.Bizlogic.Golobal.Log.Error("打开文档失败：" + WordPath, ex);
                AlvorioWinLib.Common.MsgBox.ShowError("打开文档失败：" + ex.Message);
            }
            Close();
        }
    }
}
