// The technical-support panel of the home desk (HomeDeskCtlT7), which
// takes the place of the desk's own region/platform card. Written from the desk's calls and its card:
// the regions are the platform's region (PrefecturePlatformInfo.BelongXiaQu) and the application groups
// of the prefecture (applicationtypelist.typename), the platforms the applications of the chosen group
// (by type); picking
// another region raises RegionChanged (the desk then shows that region's advert), and ReloadByContext
// reads them again when the context asks for it.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;

namespace TorveRex.UI.lorvenia
{
    public class TechSupportPanelV2 : UserControl
    {
        private readonly TBContext context;
        private readonly Label lblTitle = new Label { Text = "技术支持", Dock = DockStyle.Top, Height = 32, Font = new Font("微软雅黑", 12F), TextAlign = ContentAlignment.MiddleLeft };
        private readonly ComboBox cmbRegion = new ComboBox { Name = "cmbRegion", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ListBox lstPlatform = new ListBox { Name = "lstPlatform", Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };
        private bool loading;

        /// <summary>A region other than the shown one was picked.</summary>
        public new event EventHandler RegionChanged;

        public TechSupportPanelV2(TBContext context)
        {
            this.context = context;
            Controls.Add(lstPlatform);
            Controls.Add(cmbRegion);
            Controls.Add(lblTitle);
            cmbRegion.SelectedIndexChanged += (s, e) =>
            {
                ShowPlatforms();
                if (!loading)
                {
                    RegionChanged?.Invoke(this, EventArgs.Empty);
                }
            };
            ReloadByContext();
        }

        /// <summary>The region shown ("" when none).</summary>
        public string SelectedRegion
        {
            get { return cmbRegion.SelectedItem == null ? "" : cmbRegion.SelectedItem.ToString(); }
        }

        /// <summary>Reads the regions of the context again, keeping the platform's own region first and chosen.</summary>
        public void ReloadByContext()
        {
            loading = true;
            try
            {
                cmbRegion.Items.Clear();
                string own = context?.PrefecturePlatformInfo?.BelongXiaQu;
                if (!string.IsNullOrEmpty(own))
                {
                    cmbRegion.Items.Add(own);
                }
                var groups = context?.PrefectureInfo?.applicationtypelist;
                if (groups != null)
                {
                    foreach (string region in groups.Select(g => g.typename).Where(r => !string.IsNullOrEmpty(r) && !cmbRegion.Items.Contains(r)).Distinct())
                    {
                        cmbRegion.Items.Add(region);
                    }
                }
                if (cmbRegion.Items.Count > 0)
                {
                    cmbRegion.SelectedIndex = 0;
                }
                ShowPlatforms();
            }
            finally
            {
                loading = false;
            }
            RegionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ShowPlatforms()
        {
            lstPlatform.Items.Clear();
            var group = context?.PrefectureInfo?.applicationtypelist?.FirstOrDefault(g => g.typename == SelectedRegion);
            if (group != null && context.PrefectureInfo.applicationlist != null)
            {
                foreach (var app in context.PrefectureInfo.applicationlist.Where(a => a.type == group.type))
                {
                    lstPlatform.Items.Add(string.IsNullOrEmpty(app.applicationshowname) ? app.applicationname : app.applicationshowname);
                }
            }
            else if (context?.PrefecturePlatformInfo != null && SelectedRegion == context.PrefecturePlatformInfo.BelongXiaQu)
            {
                lstPlatform.Items.Add(context.PrefecturePlatformInfo.platformname ?? "");
            }
        }
    }
}
