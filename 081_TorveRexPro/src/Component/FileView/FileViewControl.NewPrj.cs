// Own code of TorveRex.Pro written for the build: the viewer's "new project" handler that the area viewers override
// (061 lorvenia FileViewControl checks the area first): it opens the new-project module (M_NewFile) in
// the home window, as the home desks' new-project button does. The button is made on first use, hidden,
// left of the export button (the areas show it for the files they can make a project of).
using System;
using AlvorioWinLib.Common.Entity;
using AlvorioWinLib.Common.Enum;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Pro.Component.FileView
{
    public partial class FileViewControl
    {
        TalreNex.Controls.BlueButton newPrjButton;

        protected TalreNex.Controls.BlueButton btnNewPrj
        {
            get
            {
                if (newPrjButton == null)
                {
                    newPrjButton = new TalreNex.Controls.BlueButton { Name = "btnNewPrj", Text = "新建工程", Visible = false, Size = btnExportSingle.Size, Anchor = btnExportSingle.Anchor };
                    newPrjButton.Location = new System.Drawing.Point(btnExportSingle.Left - btnExportSingle.Width - 10, btnExportSingle.Top);
                    newPrjButton.Click += btnNewPrj_Click;
                    panButton.Controls.Add(newPrjButton);
                }
                return newPrjButton;
            }
        }

        protected virtual void btnNewPrj_Click(object sender, EventArgs e)
        {
            EpModule item = new EpModule();
            item.ModuleCode = "M_NewFile";
            item.AssemblyName_Form = "LorroLin";
            item.FullClassName_Form = "LorroLin.frmNew";
            item.ModuleName = "新建工程";
            item.Target = FormTarget.SubModal;
            item.IfVIP = BasicDB.Instance.IfProjectCheckVip;
            frmHomeBase?.DoItemClick(item);
        }
    }
}
