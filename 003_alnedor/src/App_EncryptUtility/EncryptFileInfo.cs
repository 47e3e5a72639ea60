// Written from its callers (FormMain, FileClassList.LoadJson): one row of the file list; it adds
// itself to the given control collection. step: 1 = not encrypted, 2 = encrypted, 3 = exported.
using System.Drawing;
using System.Windows.Forms;
using static GlobalParams;

namespace App_EncryptUtility
{
    public class EncryptFileInfo : UserControl
    {
        public EncFileInfo fileInfo;
        private Label labelName;
        private Label labelSize;

        public EncryptFileInfo(Control.ControlCollection controlCollection, EncFileInfo efi, int step)
        {
            fileInfo = efi;
            labelName = new Label();
            labelSize = new Label();
            Size = new Size(150, 60);
            Margin = new Padding(6);
            BackColor = Color.White;
            labelName.AutoEllipsis = true;
            labelName.Location = new Point(4, 6);
            labelName.Size = new Size(142, 20);
            labelName.Text = step == 1 ? efi.fileName : efi.fileName + ".enc";
            labelSize.ForeColor = Color.FromArgb(170, 170, 170);
            labelSize.Location = new Point(4, 32);
            labelSize.Size = new Size(142, 20);
            labelSize.Text = efi.fileSize;
            Controls.Add(labelName);
            Controls.Add(labelSize);
            new ToolTip().SetToolTip(labelName, step == 1 ? efi.fileOriPath : efi.fileEcodedPath);
            controlCollection.Add(this);
        }
    }
}
