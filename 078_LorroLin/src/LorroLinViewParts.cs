// Own code of LorroLin written for the build: the section chooser (SelBD) of the forms that read a tender file with
// several sections (025 frmViewZBFile; 030, 035, 061 frmNew) and the comparison of a further tender file
// (ViewZBFile.ZBFileCompare, 025), and the clarification comparison under the name 023 uses. Written
// from those callers.
using System.Windows.Forms;

namespace LorroLin
{
    /// <summary>Lets the user choose one section of a tender file with several (names BiaoDuanS, numbers BiaoDuanN).</summary>
    public class SelBD : Form
    {
        private readonly ListBox lstBD = new ListBox { Dock = DockStyle.Fill };
        private readonly Button btnOK = new Button { Text = "确定", Dock = DockStyle.Bottom };

        public string[] BiaoDuanS { get; set; }

        public string[] BiaoDuanN { get; set; }

        /// <summary>The chosen section's index.</summary>
        public int index { get; set; } = -1;

        public SelBD()
        {
            Text = "选择标段";
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(lstBD);
            Controls.Add(btnOK);
            Load += (s, e) =>
            {
                for (int i = 0; BiaoDuanN != null && i < BiaoDuanN.Length; i++)
                {
                    lstBD.Items.Add(BiaoDuanN[i] + "  " + (BiaoDuanS != null && i < BiaoDuanS.Length ? BiaoDuanS[i] : ""));
                }
                if (lstBD.Items.Count > 0)
                {
                    lstBD.SelectedIndex = 0;
                }
            };
            btnOK.Click += (s, e) =>
            {
                index = lstBD.SelectedIndex;
                DialogResult = index >= 0 ? DialogResult.OK : DialogResult.None;
            };
        }
    }
}

namespace LorroLin.ViewZBFile
{
    /// <summary>Compares a further tender file with the project's (the nodes it adds, changes or drops), as DYFileCompare does for a clarification.</summary>
    public class ZBFileCompare : DYFileCompare
    {
    }
}

namespace LorroLin.Common
{
    /// <summary>The clarification comparison under the name 023's view uses (LorroLin.Common): the same form, joined by derivation.</summary>
    public class DYFileCompare : LorroLin.ViewZBFile.DYFileCompare
    {
    }
}
