// Own code of TorveRex.Pro written for the build: the home-page function settings that AllFuncsByTypeForm_CY and
// _RM open. Written from those callers: it lists the functions of the module kind (all kinds when
// none is set), checks the ones the user has pinned to the home page, and on OK saves the checked
// ones through the platform service; the callers then rebuild their pinned lists.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.Entity;
using TalreNex.Controls;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Service;

namespace TorveRex.Pro.ProForm
{
    public class frmHomeFuncsSetting : BaseForm
    {
        private CheckedListBox lstFuncs;
        private BlueButton btnOK;
        private WhiteGrayButton btnCancel;

        /// <summary>The module kind whose functions are set (EpModule.ModuleType); empty: all.</summary>
        public string ModuleType { get; set; } = "";

        public frmHomeFuncsSetting()
        {
            this.Size = new System.Drawing.Size(460, 520);
            lstFuncs = new CheckedListBox { Name = "lstFuncs", Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "ModuleName" };
            Panel panButton = new Panel { Name = "panButton", Dock = DockStyle.Bottom, Height = 50 };
            btnOK = new BlueButton { Name = "btnOK", Text = "确定", Size = new System.Drawing.Size(80, 30), Location = new System.Drawing.Point(250, 10) };
            btnCancel = new WhiteGrayButton { Name = "btnCancel", Text = "取消", Size = new System.Drawing.Size(80, 30), Location = new System.Drawing.Point(345, 10) };
            btnOK.Click += btnOK_Click;
            btnCancel.Click += (s, e) => this.DialogResult = DialogResult.Cancel;
            panButton.Controls.Add(btnOK);
            panButton.Controls.Add(btnCancel);
            this.mainPanel.Controls.Add(lstFuncs);
            this.mainPanel.Controls.Add(panButton);
            this.Load += frmHomeFuncsSetting_Load;
        }

        private Service_Platform NewService()
        {
            return new Service_Platform(new Dictionary<string, object>()
            {
                { "userid", AdvanceTBGlobalInfo.gUser.UserGuid },
                { "moudletype", ModuleType }
            });
        }

        private void frmHomeFuncsSetting_Load(object sender, EventArgs e)
        {
            List<EpModule> modules = TBContext == null ? new List<EpModule>() : TBContext.AllModuleList.Where(m => string.IsNullOrEmpty(ModuleType) || m.ModuleType == ModuleType).ToList();
            HashSet<string> pinned = new HashSet<string>(NewService().GetHomepageAppConfigWithDefault().Select(a => a.applicationguid));
            lstFuncs.Items.Clear();
            foreach (EpModule module in modules)
            {
                lstFuncs.Items.Add(module, pinned.Contains(module.applicationGuid));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            List<string> guids = lstFuncs.CheckedItems.Cast<EpModule>().Select(m => m.applicationGuid).ToList();
            if (!NewService().SaveHomepageAppConfig(guids))
            {
                MsgBox.ShowError("首页功能保存失败，请检查网络！");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
