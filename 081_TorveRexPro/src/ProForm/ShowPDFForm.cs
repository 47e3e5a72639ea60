// Own code of TorveRex.Pro written for the build: ShowPDFForm, the PDF preview window of the quick menu's operation
// manual (OperationManual) and of the picture-to-PDF conversion (PicsConvertForm, which clears its list
// when the window answers OK). No part declares it; written from those callers: the file shown in the
// module forms' document pane (FileShowCtl), under the given title; with canSave the user can save a copy
// (the window then answers OK).
using System;
using System.IO;
using System.Windows.Forms;
using TorveRex.Bizlogic.Component;

namespace TorveRex.Pro.ProForm
{
    public class ShowPDFForm : Form
    {
        private readonly FileShowCtl fileShowCtl = new FileShowCtl { Dock = DockStyle.Fill, Name = "fileShowCtl" };
        private readonly string filePath;

        public ShowPDFForm(string filePath, string title, bool canSave)
        {
            this.filePath = filePath;
            this.Text = title;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Size = new System.Drawing.Size(900, 700);
            this.Controls.Add(fileShowCtl);
            if (canSave)
            {
                Button btnSave = new Button { Text = "保存", Dock = DockStyle.Bottom, Height = 36, Name = "btnSave" };
                btnSave.Click += BtnSave_Click;
                this.Controls.Add(btnSave);
            }
            this.Load += (s, e) => fileShowCtl.ShowFile(filePath);
            this.FormClosing += (s, e) => fileShowCtl.CloseFile();
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "PDF文件|*.pdf", FileName = Path.GetFileName(filePath) })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                File.Copy(filePath, dialog.FileName, true);
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
